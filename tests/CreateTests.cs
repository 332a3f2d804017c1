/*
 * Holds SampleServerTest, the base that the create, chart and builds tests derive from, and the
 * tests of the create work item dialog. The base builds a Workbench for each test instance and
 * releases it in Dispose. It offers lookups over the sample server: its manager and projects, tree
 * nodes by text path, the active tab once idle, controls by type, and the data file's project
 * element. The create tests either run the create command or build the view and presenter
 * directly. They pick server, project and type in the dialog's three lists, then check the new
 * item, the Create button's state and the type remembered for each project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Controls;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.TFS;
using Lorlatra.TfsSpotlight.Views.CreateWorkItem;
using Lorlatra.TfsSpotlight.Views.Server;
using Lorlatra.TfsSpotlight.Views.Servers;
using Lorlatra.TfsSpotlight.Views.WorkItems;
using StructureMap;
using Xunit;

namespace Lorlatra.TfsSpotlight.Tests
{
    /// <summary>
    /// The sample server added to the Servers tree and connected for one test (the Workbench of the query
    /// tests), with the lookups the create, chart and builds tests use.
    /// </summary>
    public abstract class SampleServerTest : IDisposable
    {
        protected readonly AppFixture App;
        protected readonly IServerPresenter Server;
        protected readonly ITabsService Tabs;
        /// <summary>
        /// The workbench owns the server and tabs exposed as Server and Tabs. xUnit disposes the
        /// test after each test, which disposes the workbench.
        /// </summary>
        private readonly Workbench _bench;

        protected SampleServerTest(AppFixture app)
        {
            App = app;
            _bench = new Workbench(app);
            Server = _bench.Server;
            Tabs = _bench.Tabs;
        }

        public void Dispose()
        {
            _bench.Dispose();
        }

        protected ITfsServerManager Manager
        {
            // Looked up anew on each access through the repository, by the descriptor of this
            // test's server.
            get { return App.Resolve<ITfsServerRepository>().GetServer(Server.ServeDescriptor); }
        }

        protected ProjectDescriptor Project(string name)
        {
            return Manager.GetProjects().First(p => p.Name == name);
        }

        /// <summary>
        /// The node under the server's node reached by the texts.
        /// </summary>
        protected TreeNode Node(params string[] path)
        {
            // Aggregate starts at the server's node and, for each text, descends into the first
            // child with exactly that text. A missing text makes First throw. For example,
            // ("Spotlight", "Builds") reaches the Builds node under Spotlight.
            return App.Ui(() => path.Aggregate((TreeNode)Server.View, (node, text) => node.Nodes.Cast<TreeNode>().First(n => n.Text == text)));
        }

        protected void Select(TreeNode node)
        {
            App.Ui(() => node.TreeView.SelectedNode = node);
        }

        protected void Run(string command)
        {
            _bench.Run(command);
        }

        /// <summary>
        /// The active tab once it is a T that is not working.
        /// </summary>
        protected T ActiveTab<T>() where T : class, ITabPresenter
        {
            T tab = null;
            Assert.True(App.WaitUntil(() => (tab = Tabs.GetActiveTab<T>()) != null && !tab.IsWorking));
            return tab;
        }

        protected static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
        {
            // With no match given, every control of type T qualifies, so the first T in
            // Workbench.Find's order is returned, or null when there is none.
            return Workbench.Find<T>(root).FirstOrDefault(match ?? (c => true));
        }

        protected XElement DataFileProject(string name)
        {
            // The data file is loaded again on each call, so a test sees what the sample server
            // has written since, such as a saved item.
            return XDocument.Load(App.DataFile).Descendants("Project").First(p => (string)p.Attribute("name") == name);
        }
    }

    [Collection("App")]
    public class CreateTests : SampleServerTest
    {
        public CreateTests(AppFixture app) : base(app)
        {
        }

        [Fact]
        public void BugCreatedForTheSelectedProjectGetsANewIdWhenSaved()
        {
            // The largest id across every project in the data file; the new item's id must be one
            // above it.
            var lastId = DataFileProject("Spotlight").Parent.Descendants("WorkItem").Max(w => (int)w.Attribute("id"));
            Select(Node("Spotlight"));
            // Queued with BeginInvoke, so the test thread does not wait on the command that shows
            // the dialog. The dialog is then found among the open forms.
            App.App.ShellView.BeginInvoke(new MethodInvoker(() => App.Resolve<IMenuService>().RunCommand("cmd://application/create")));
            CreateWorkItemView dialog = null;
            Assert.True(App.WaitUntil(() => (dialog = Application.OpenForms.OfType<CreateWorkItemView>().FirstOrDefault(f => f.Visible)) != null));
            var lists = App.Ui(() => ListsOf(dialog));
            // The selected tree node preselects the server and the project in the first two lists.
            Assert.Equal(new[] { "Sample", "Spotlight" }, App.Ui(() => new[] { lists[0].Text, lists[1].Text }));

            App.Ui(() => lists[2].SelectedIndex = lists[2].FindStringExact("Bug"));
            App.Ui(() => CreateButton(dialog).PerformClick());
            var tab = ActiveTab<IStandaloneWorkItemPresenter>();
            Assert.False(App.Ui(() => dialog.Visible));
            var item = ItemOf(tab);
            // Before saving, the new item has id 0 and carries the chosen type and project.
            Assert.Equal(new object[] { 0, "Bug", "Spotlight" }, new object[] { item.Id, item.Type.Name, item.Project.Name });

            App.Ui(() =>
            {
                item.Title = "Created by the create dialog";
                item["System.AssignedTo"] = "developer";
            });
            // Once HandleSave returns, the tab's id and the data file are checked against the
            // saved item.
            tab.HandleSave();

            Assert.Equal(lastId + 1, tab.WorkItemId);
            var saved = DataFileProject("Spotlight").Elements("WorkItem").Single(w => (int)w.Attribute("id") == tab.WorkItemId);
            Assert.Equal("Bug", (string)saved.Attribute("type"));
            Assert.Contains(saved.Elements("Field"), f => f.Value == "Created by the create dialog");
        }

        [Fact]
        public void CreateIsEnabledOnlyWhileATypeIsChosen()
        {
            // With a null project, nothing is preselected, so the server is chosen by hand next.
            var dialog = Dialog(null).Item1;
            var lists = App.Ui(() => ListsOf(dialog));
            var create = App.Ui(() => CreateButton(dialog));
            App.Ui(() => dialog.SelectServer(Server.ServeDescriptor));
            Assert.False(App.Ui(() => create.Enabled));

            App.Ui(() => lists[1].SelectedIndex = lists[1].FindStringExact("Phoenix"));
            App.Ui(() => lists[2].SelectedIndex = lists[2].FindStringExact("Task"));
            Assert.True(App.Ui(() => create.Enabled));
            // Changing the project clears the chosen type, and Create is disabled again.
            App.Ui(() => lists[1].SelectedIndex = lists[1].FindStringExact("Spotlight"));
            Assert.Null(App.Ui(() => dialog.GetSelectedType()));
            Assert.False(App.Ui(() => create.Enabled));
        }

        [Fact]
        public void TheCreatedTypeComesBackForThatProjectOnly()
        {
            var phoenix = Dialog(Project("Phoenix"));
            var lists = App.Ui(() => ListsOf(phoenix.Item1));
            App.Ui(() => lists[2].SelectedIndex = lists[2].FindStringExact("Requirement"));
            // HandleCreate records the chosen type for Phoenix. The later dialogs for Phoenix and
            // Spotlight show that it is kept for that project only.
            App.Ui(() => phoenix.Item2.HandleCreate());

            var again = Dialog(Project("Phoenix")).Item1;
            Assert.Equal("Requirement", App.Ui(() => again.GetSelectedType().Name));
            var spotlight = Dialog(Project("Spotlight")).Item1;
            // Spotlight may have no type selected, so a null type is compared as null instead of
            // reading its Name.
            Assert.NotEqual("Requirement", App.Ui(() => spotlight.GetSelectedType() == null ? null : spotlight.GetSelectedType().Name));
        }

        /// <summary>
        /// A dialog (not shown) with its presenter, initialized with the project.
        /// </summary>
        private Tuple<CreateWorkItemView, ICreateWorkItemPresenter> Dialog(ProjectDescriptor project)
        {
            return App.Ui(() =>
            {
                var view = new CreateWorkItemView();
                // ObjectFactory.With supplies this view as the ICreateWorkItemView the presenter
                // is built with, so the test holds the very view the presenter drives.
                var presenter = ObjectFactory.With<ICreateWorkItemView>(view).GetInstance<ICreateWorkItemPresenter>();
                presenter.Initialize(project);
                return Tuple.Create(view, presenter);
            });
        }

        /// <summary>
        /// The server, project and type lists.
        /// </summary>
        private static List<ComboBox> ListsOf(Form dialog)
        {
            // Relies on Workbench.Find returning the combo boxes in server, project, type order.
            return Workbench.Find<ComboBox>(dialog).ToList();
        }

        /// <summary>
        /// The tab's new item once the tab shows it.
        /// </summary>
        private WorkItem ItemOf(IStandaloneWorkItemPresenter tab)
        {
            WorkItem item = null;
            // The item is read from the tab's work item form once the form is bound and the tab is
            // idle.
            Assert.True(App.WaitUntil(() => (item = Find<WorkItemFormControl>(tab.Control).Item) != null && !tab.IsWorking));
            return item;
        }

        private static Button CreateButton(Form dialog)
        {
            return Find<Button>(dialog, b => b.Text == "Create");
        }
    }
}
