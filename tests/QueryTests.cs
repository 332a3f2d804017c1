/*
 * Tests that drive the running program through the shared AppFixture, with every touch of controls
 * or services marshalled to its UI thread. xUnit builds a new QueryTests for each test, so each
 * test gets its own Workbench. The Workbench connects the sample server in its constructor; the
 * test then runs stored queries by command strings and polls grids, forms, tool strip buttons, the
 * status bar and the data file. Disposing the Workbench closes the tabs, removes the server and
 * restores the data file and the history, so the next test starts from the same state in the one
 * shared program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Query;
using Lorlatra.TfsSpotlight.Views.Server;
using Lorlatra.TfsSpotlight.Views.Servers;
using Lorlatra.TfsSpotlight.Views.WorkItemHistory;
using Microsoft.TeamFoundation.WorkItemTracking.Controls;
using Xunit;

namespace Lorlatra.TfsSpotlight.Tests
{
    /// <summary>
    /// Query tabs: a stored query run from the Servers tree, its rows, the selected item's form, saves,
    /// moving and the layout kept per query.
    /// </summary>
    [Collection("App")]
    public class QueryTests : IDisposable
    {
        private readonly AppFixture _app;
        private readonly Workbench _bench;

        /// <summary>
        /// Runs before each test, so the server is connected before any test body uses `_bench`.
        /// </summary>
        public QueryTests(AppFixture app)
        {
            _app = app;
            _bench = new Workbench(app);
        }

        public void Dispose()
        {
            _bench.Dispose();
        }

        [Fact]
        public void RunQueryShowsItsRowsAndCountAndFillsTheFormWithTheFirst()
        {
            var query = RunQuery("Spotlight", "All Work Items");

            // The counts and the header come from the sample data file the fixture copied; the
            // header's description carries the row count as text.
            Assert.Equal(7, _app.Ui(() => Grid(query).RowCount));
            Assert.Contains(_app.Ui(() => Headers(query)), h => h.Values.Heading == "All Work Items" && h.Values.Description == "7 work items");
            Assert.Equal(new[] { "ID", "Work Item Type", "Title", "State", "Assigned To" }, _app.Ui(() => Grid(query).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray()));
            // Running a query with rows selects the first row, item 1 here, and loads it into the
            // form.
            Assert.Equal(1, query.SelectedWorkItemId);
            Assert.Equal(1, _app.Ui(() => Form(query).Item.Id));
        }

        [Fact]
        public void EditAndSaveWritesTheValueToTheServer()
        {
            var query = RunQuery("Spotlight", "All Work Items");

            _app.Ui(() => Form(query).Item.Title = "Edited in the form");
            // The dirty flag and the Save button's enabled state are polled instead of read once,
            // and the save runs only after both hold.
            Assert.True(_app.WaitUntil(() => Dirty(query) && _bench.Enabled("cmd://application/tab/save")));
            _bench.Run("cmd://application/tab/save");

            // The save writes into the fixture's copy of the data file; the new title is looked
            // for as element text between `>` and `<`.
            Assert.True(_app.WaitUntil(() => !Dirty(query) && File.ReadAllText(_app.DataFile).Contains(">Edited in the form<")));
        }

        [Fact]
        public void SaveAllSavesEveryDirtyItem()
        {
            var query = RunQuery("Spotlight", "Active Bugs");
            // Both edits go to the result rows directly, not through the form, so the test calls
            // the change handler itself; saveAll then has two dirty items to write.
            _app.Ui(() =>
            {
                query.DataSource.Result[0].Title = "First edited bug";
                query.DataSource.Result[1].Title = "Second edited bug";
                query.HandleWorkItemDataChanged();
            });
            _bench.Run("cmd://application/query/saveAll");

            Assert.True(_app.WaitUntil(() => !Dirty(query)));
            var data = File.ReadAllText(_app.DataFile);
            Assert.Contains(">First edited bug<", data);
            Assert.Contains(">Second edited bug<", data);
        }

        [Fact]
        public void InvalidWiqlShowsTheValidationMessageInsteadOfResults()
        {
            // RunQuery still returns for this query because its wait accepts an empty grid.
            var query = RunQuery("Spotlight", "Items by Iteration");

            // The heading quotes the query's name and mentions `invalid`; no data source is set
            // and the grid stays empty.
            Assert.True(_app.WaitUntil(() => Headers(query).Any(h => h.Values.Heading.Contains("\"Items by Iteration\"") && h.Values.Heading.Contains("invalid"))));
            Assert.Null(query.DataSource);
            Assert.Equal(0, _app.Ui(() => Grid(query).RowCount));
        }

        [Fact]
        public void RequiredFieldLeftEmptyIsRefusedAndTheItemStaysDirty()
        {
            var query = RunQuery("Spotlight", "All Work Items");
            // A snapshot of the file, so the test can show the refused save wrote nothing.
            var before = File.ReadAllText(_app.DataFile);

            _app.Ui(() => Form(query).Item.Title = string.Empty);
            Assert.True(_app.WaitUntil(() => _bench.Enabled("cmd://application/tab/save")));
            _bench.Run("cmd://application/tab/save");

            Assert.True(_app.WaitUntil(() => _bench.Status().Contains("'Title' cannot be empty")));
            Assert.True(Dirty(query));
            Assert.Equal(before, File.ReadAllText(_app.DataFile));
        }

        [Fact]
        public void NextAtTheLastRowStays()
        {
            var query = RunQuery("Spotlight", "Active Bugs");
            _bench.Run("cmd://application/query/next");
            // One Next from the first row reaches item 5, and Next is then disabled, so 5 is the
            // last row.
            Assert.True(_app.WaitUntil(() => query.SelectedWorkItemId == 5 && !_bench.Enabled("cmd://application/query/next")));

            // The handler is called directly, past the disabled button; the selection must stay on
            // item 5.
            _app.Ui(() => query.HandleSelectNextWorkItem());

            Assert.Equal(5, query.SelectedWorkItemId);
            Assert.True(_app.WaitUntil(() => Shows(query, 5) && _bench.Enabled("cmd://application/query/prevoius")));
        }

        [Fact]
        public void TheSplitterIsKeptPerQuery()
        {
            var first = RunQuery("Spotlight", "All Work Items");
            // The distance is set and the tab closed, so the layout is stored against this query.
            _app.Ui(() => Splitter(first).SplitterDistance = 123);
            _bench.Close((ITabPresenter)first);

            var other = RunQuery("Spotlight", "Active Bugs");
            // A different query must not pick up 123, while reopening the first query restores it.
            Assert.NotEqual(123, _app.Ui(() => Splitter(other).SplitterDistance));
            var again = RunQuery("Spotlight", "All Work Items");
            Assert.Equal(123, _app.Ui(() => Splitter(again).SplitterDistance));
        }

        /// <summary>
        /// Runs the stored query from its node in the Servers tree, waits for its rows and, when it has
        /// some, for the first row's item to be loaded into the form.
        /// </summary>
        private IQueryPresenter RunQuery(string project, string name)
        {
            // The query node is found under its project node, under the server node, and selected,
            // because the run command acts on the tree's selection.
            _app.Ui(() =>
            {
                var projectNode = _bench.Node.Nodes.Cast<TreeNode>().First(n => n.Text == project);
                _bench.Node.TreeView.SelectedNode = projectNode.Nodes.Cast<TreeNode>().First(n => n.Text == name);
            });
            _bench.Run("cmd://application/query/run");
            // Assigned inside the polled condition, so the last tab read is the one returned.
            IQueryPresenter query = null;
            // The progress picture shows until the first run ends.
            Assert.True(_app.WaitUntil(() => (query = _bench.Tabs.GetActiveTab<IQueryPresenter>()) != null && query.Query.Name == name &&
                                             !Workbench.Find<PictureBox>(query).Single().Visible && !query.IsWorking &&
                                             (Grid(query).RowCount == 0 || Shows(query, query.SelectedWorkItemId))));
            return query;
        }

        /// <summary>
        /// The form shows the item and its load has ended: the status bar no longer says it is loading
        /// (the load re-evaluates the commands and clears the status bar on a pool thread last).
        /// </summary>
        private bool Shows(IQueryPresenter query, int id)
        {
            var item = Form(query).Item;
            // An item of the right id is not enough: the status bar must also have stopped saying
            // it is loading.
            return item != null && item.Id == id && !_bench.Status().Contains("Loading work item");
        }

        private static bool Dirty(IQueryPresenter query)
        {
            return ((ITabPresenter)query).IsDirty;
        }

        private static WorkItemResultGrid Grid(IQueryPresenter query)
        {
            // `Single` makes the helper fail if a tab holds no grid or more than one; the form and
            // splitter helpers work the same way.
            return Workbench.Find<WorkItemResultGrid>(query).Single();
        }

        private static WorkItemFormControl Form(IQueryPresenter query)
        {
            return Workbench.Find<WorkItemFormControl>(query).Single();
        }

        private static KryptonSplitContainer Splitter(IQueryPresenter query)
        {
            return Workbench.Find<KryptonSplitContainer>(query).Single();
        }

        private static List<KryptonHeader> Headers(IQueryPresenter query)
        {
            return Workbench.Find<KryptonHeader>(query).ToList();
        }
    }

    /// <summary>
    /// The sample server connected through the Servers tree for one test, and the shell's parts the
    /// query and work item tests look at. Disposing closes the tabs (answering No), removes the server
    /// and restores the data file and the history.
    /// </summary>
    internal sealed class Workbench : IDisposable
    {
        private readonly AppFixture _app;
        private readonly string _data;
        private readonly List<HistoryEntry> _history;

        public Workbench(AppFixture app)
        {
            _app = app;
            // Snapshots taken before the test runs, which Dispose writes back.
            _data = File.ReadAllText(app.DataFile);
            _history = app.Resolve<IHistoryService>().GetHistory().Entries.ToList();
            // On the UI thread: a server presenter is created for the sample address, added to the
            // Servers tree and selected, so the connect command acts on it.
            Server = app.Ui(() =>
            {
                var server = app.Resolve<IServerPresenter>();
                server.Initialize(new ServerDescriptor("Sample", "http://localhost:8080/tfs", false));
                app.Resolve<IServersPresenter>().HandleServerAdded(server);
                var node = (TreeNode)server.View;
                node.TreeView.SelectedNode = node;
                return server;
            });
            Run("cmd://application/connect");
            // Connected means the server node has two children and the presenter can disconnect.
            Assert.True(app.WaitUntil(() => Node.Nodes.Count == 2 && Server.CanDisconnect));
        }

        public IServerPresenter Server { get; private set; }

        public TreeNode Node
        {
            get { return (TreeNode)Server.View; }
        }

        public ITabsService Tabs
        {
            get { return _app.Resolve<ITabsService>(); }
        }

        public void Run(string command)
        {
            // Commands are run by their string id through the menu service on the UI thread.
            _app.Ui(() => _app.Resolve<IMenuService>().RunCommand(command));
        }

        /// <summary>
        /// The enabled state of the command's button on the main tool strip.
        /// </summary>
        public bool Enabled(string command)
        {
            // Looks up tool strip items whose Name equals the command id, searching top-level
            // items only; `First` fails if no strip has such a button.
            return _app.Ui(() => Find<ToolStrip>(_app.App.ShellView).SelectMany(t => t.Items.Find(command, false)).First().Enabled);
        }

        public string Status()
        {
            // All status strip texts joined with spaces, so tests can look for a message in any
            // item.
            return _app.Ui(() => string.Join(" ", Find<StatusStrip>(_app.App.ShellView).SelectMany(s => s.Items.Cast<ToolStripItem>()).Select(i => i.Text)));
        }

        public void Close(ITabPresenter tab)
        {
            _app.Ui(() => Tabs.CloseTab(tab));
        }

        public void Dispose()
        {
            // Each tab's background work is waited for before it is closed; with no answers
            // queued, any question shown on closing is answered No.
            foreach (var tab in _app.Ui(() => Tabs.GetTabs(t => true)))
            {
                tab.WaitTillTheEndOfTheWork();
                Close(tab);
            }
            _app.Ui(() => _app.Resolve<IServersPresenter>().HandleServerRemoved(Server.ServeDescriptor));
            // The data file is put back only after the tabs and the server are gone.
            File.WriteAllText(_app.DataFile, _data);

            // The refreshes of the items this test opened have ended once the list shows the history; the
            // restored one is shown on the window's thread, so that no refresh outlives the window.
            var history = _app.Resolve<IHistoryService>();
            var list = (ListBox)_app.Resolve<IHistoryView>();
            // Waits until the history list shows exactly the service's entries, in the same order,
            // before the history is touched.
            Assert.True(_app.WaitUntil(() => list.Items.Cast<HistoryEntryItem>().Select(i => i.HistoryEntry.Id).SequenceEqual(history.GetHistory().Entries.Select(e => e.Id))));
            history.ClearHistory();
            // The saved entries are registered from last to first, the reverse of the order
            // GetHistory returned them.
            for (var i = _history.Count - 1; i >= 0; i--)
                history.RegisterOperation(_history[i]);
            // The list is refreshed on the window's thread once the entries are back.
            _app.Ui(() => _app.Resolve<IHistoryPresenter>().HandleRefresh());
        }

        /// <summary>
        /// The controls of the type within a control or a tab's view.
        /// </summary>
        public static IEnumerable<T> Find<T>(object view) where T : Control
        {
            // Takes either a control or a tab presenter, whose Control is searched; anything else
            // fails the cast.
            var control = view as Control ?? ((ITabPresenter)view).Control;
            // Depth-first: each matching child comes before its own descendants; the starting
            // control itself is never returned.
            foreach (Control child in control.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (var inner in Find<T>(child)) yield return inner;
            }
        }
    }
}
