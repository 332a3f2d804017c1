/*
 * Drives the search box. Initialize attaches the view, registers the go-to command as active while
 * any server is connected, and re-checks it whenever a server connects or disconnects.
 * HandleExecute, also reached by Enter, makes sure a connected server is chosen. It then runs the
 * go-to command for a positive number, or the title search when a project is chosen. The drop-down
 * menu is rebuilt from the connected servers each time it opens. A click stores the server and
 * project in SelectedServer and SelectedProject and writes them into the box.
 */
using System.Linq;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.TFS;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.GoToWorkItem
{
    /// <summary>
    /// The Search box: a number opens that work item, other text searches titles, on the server and
    /// project chosen in the drop-down (the first connected ones until the user chooses).
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("GoToWorkItemPresenter")]
    public class GoToWorkItemPresenter : IGoToWorkItemPresenter
    {
        private IGoToWorkItemView View { get; set; }
        private ITfsServerRepository TfsServerRepository { get; set; }
        private IMenuService MenuService { get; set; }

        public GoToWorkItemPresenter(IGoToWorkItemView view, ITfsServerRepository tfsServerRepository, IMenuService menuService)
        {
            View = view;
            TfsServerRepository = tfsServerRepository;
            MenuService = menuService;
        }

        /// <summary>
        /// Null until a server is chosen, and reset to null when no server is connected at execute
        /// time.
        /// </summary>
        public ServerDescriptor SelectedServer { get; private set; }

        public ProjectDescriptor SelectedProject { get; private set; }

        public string SearchString
        {
            // Missing text counts as empty, and surrounding spaces are dropped before any parsing.
            get { return (View.GetTextBoxText() ?? string.Empty).Trim(); }
        }

        /// <summary>
        /// 0 when the text is not a number.
        /// </summary>
        public int WorkItemId
        {
            get
            {
                int id;
                // Examples: " 42 " gives 42 and "+5" gives 5. "0", "-3", "abc" and a number too
                // big for an int all give 0.
                return int.TryParse(SearchString, out id) && id > 0 ? id : 0;
            }
        }

        public int ServersCount
        {
            // Counted anew on every read from the repository's current connections.
            get { return TfsServerRepository.GetConnectedServers().Count(); }
        }

        /// <summary>
        /// The box is enabled while a server is connected.
        /// </summary>
        public void Initialize()
        {
            View.AttachPresenter(this);
            // The activator is evaluated whenever commands are invalidated for this context, which
            // the two handlers below trigger.
            MenuService.RegisterCommandActivator("cmd://application/goToWorkItem").Context(this).Activator(() => ServersCount > 0).Commit();
            TfsServerRepository.ServerConnected += (sender, e) => MenuService.InvalidateCommands(this);
            TfsServerRepository.ServerDisconnected += (sender, e) => MenuService.InvalidateCommands(this);
        }

        public void Focus()
        {
            View.SetFocusToWorkItemIdTextBox();
        }

        public void HandleKeyDown(Keys key)
        {
            // Other keys are left to the text box.
            if (key == Keys.Enter) HandleExecute();
        }

        public void HandleExecute()
        {
            // An empty box runs nothing.
            if (SearchString.Length == 0) return;

            // A server is chosen before branching, so the first search works even if the drop-down
            // was never opened.
            ChooseConnectedServer();
            if (SelectedServer == null) return;

            // A number always wins, even with no project chosen. A title search needs a project.
            if (WorkItemId > 0)
                MenuService.RunCommand("cmd://application/goToWorkItem");
            else if (SelectedProject != null)
                MenuService.RunCommand("cmd://application/searchByTitle");
        }

        /// <summary>
        /// One item per connected server with its projects below; a click chooses it.
        /// </summary>
        public void HandleDropDownOpening()
        {
            // Rebuilt on every opening, so the menu follows servers that connected or disconnected
            // since the last time.
            View.ClearDropDownItems();

            foreach (var manager in TfsServerRepository.GetConnectedServers())
            {
                var server = manager.ServerDescriptor;
                // Each server's projects are read once per opening and captured by its click
                // handlers.
                var projects = manager.GetProjects();
                var serverItem = new ToolStripMenuItem(server.Name) { Checked = Equals(server, SelectedServer) };
                // A server click keeps the current project when it is one of this server's
                // projects, by Equals. Otherwise it takes the first project, or null when the
                // server has none.
                serverItem.Click += (sender, e) => Choose(server, projects.Contains(SelectedProject) ? SelectedProject : projects.FirstOrDefault());

                foreach (var project in projects)
                {
                    // A per-iteration local for the click handler. Before C# 5, the foreach
                    // variable was shared by every iteration's closure.
                    var chosen = project;
                    var projectItem = new ToolStripMenuItem(project.Name) { Checked = Equals(project, SelectedProject) };
                    projectItem.Click += (sender, e) => Choose(server, chosen);
                    serverItem.DropDownItems.Add(projectItem);
                }

                View.AddDropDownItem(serverItem);
            }
        }

        private void Choose(ServerDescriptor server, ProjectDescriptor project)
        {
            SelectedServer = server;
            SelectedProject = project;
            // Example: server "Main" with project "Web" shows "Main / Web"; with no project it
            // shows just "Main".
            View.SetContent(project == null ? server.Name : server.Name + " / " + project.Name);
        }

        /// <summary>
        /// Keeps the choice while its server is connected, else takes the first connected server.
        /// </summary>
        private void ChooseConnectedServer()
        {
            var managers = TfsServerRepository.GetConnectedServers().ToList();
            // The check compares descriptors with Equals. The chosen project is kept as it is.
            if (SelectedServer != null && managers.Any(m => Equals(m.ServerDescriptor, SelectedServer))) return;

            var manager = managers.FirstOrDefault();
            // Cleared first, so with no connected server HandleExecute stops. SelectedProject and
            // the box text keep their old values.
            SelectedServer = null;
            if (manager != null) Choose(manager.ServerDescriptor, manager.GetProjects().FirstOrDefault());
        }
    }
}
