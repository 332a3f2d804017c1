/*
 * Drives one server node from the server manager that the repository returns for its descriptor.
 * Initialize subscribes the node to the manager's connecting, connected, project-retrieval, error,
 * disconnected and connection-lost events, which set the node's info line and icon. The connect,
 * reconnect, disconnect and refresh handlers go through Run, whose finally raises
 * ServerStatusChanged so the tree can ask its commands again. Projects are listed only while
 * connected, each through a new project presenter from the object factory. Initialize must run
 * before any other member, since the Can and Is properties read the manager.
 */
using System;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.TFS;
using Lorlatra.TfsSpotlight.Views.Project;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Server
{
    /// <summary>
    /// One server node over the server's shared manager; the projects are loaded after it connects.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("ServerPresenter")]
    public class ServerPresenter : IServerPresenter
    {
        private ITfsServerManager Server { get; set; }
        private ITfsServerRepository ServerRepository { get; set; }
        private IMenuService MenuService { get; set; }
        private IObjectFactory ObjectFactory { get; set; }

        public IServerView View { get; private set; }
        public ServerDescriptor ServeDescriptor { get; private set; }
        public event MethodInvoker ServerStatusChanged;

        public ServerPresenter(IServerView view, ITfsServerRepository serverRepository, IMenuService menuService, IObjectFactory objectFactory)
        {
            View = view;
            ServerRepository = serverRepository;
            MenuService = menuService;
            ObjectFactory = objectFactory;
        }

        public void Initialize(ServerDescriptor serverDescriptor)
        {
            ServeDescriptor = serverDescriptor;
            Server = ServerRepository.GetServer(serverDescriptor);

            View.AttachPresenter(this);
            View.SetText(serverDescriptor.Name);
            View.ToolTipText = serverDescriptor.Url;
            View.ContextMenu = MenuService.GetContextMenu("contextMenu://server");
            // The first icon reflects the manager's current state, which may already be connected
            // when this node is created.
            View.SetIcon(IsConnected ? ServersNodeIcon.ServerConnected : ServersNodeIcon.ServerNotConnected);

            Server.Connecting += (sender, e) => View.ShowInfo(String.Format(Messages.MsgConnecting, ServeDescriptor.Name), ServersNodeIcon.Information);
            Server.Connected += HandleServerConnected;
            Server.RetrievingProjects += (sender, e) => View.ShowInfo(String.Format(Messages.MsgRetrievingProjects, ServeDescriptor.Name), ServersNodeIcon.Information);
            Server.ProjectsRetrieved += (sender, e) => View.HideInfo();
            Server.Error += (sender, e) => View.ShowInfo(e.GetException().Message, ServersNodeIcon.Error);
            Server.Disconnected += HandleServerDisconnected;
            // A lost connection leaves the projects in place; it only swaps the icon and raises
            // ServerStatusChanged, so the reconnect command can be asked again.
            Server.ConnectionLost += (sender, e) =>
                                         {
                                             View.SetIcon(ServersNodeIcon.ServerConnectionLost);
                                             OnServerStatusChanged();
                                         };
        }

        public bool CanConnect
        {
            // While the manager is working, every connection command is off: connected and working
            // gives false for disconnect, reconnect and refresh alike.
            get { return !IsConnected && !Server.IsWorking; }
        }

        public bool CanDisconnect
        {
            get { return IsConnected && !Server.IsWorking; }
        }

        public bool IsConnected
        {
            get { return Server.IsConnected; }
        }

        public bool IsConnectionLost
        {
            get { return Server.IsConnectionLost; }
        }

        public bool CanReconnect
        {
            // Reconnect is allowed both on a live connection and on a lost one.
            get { return (IsConnected || IsConnectionLost) && !Server.IsWorking; }
        }

        public bool CanRefreshProjects
        {
            get { return CanDisconnect; }
        }

        public void HandleConnect()
        {
            Run(() =>
                    {
                        // If Connect throws, LoadProjects is skipped, but Run still raises
                        // ServerStatusChanged.
                        Server.Connect();
                        LoadProjects();
                    });
        }

        /// <summary>
        /// Unlike a connect asked by the user, a server already connected is left silently.
        /// </summary>
        public void HandleAutoConnect()
        {
            if (!IsConnected)
                HandleConnect();
        }

        public void HandleDisconnect()
        {
            Run(Server.Disconnect);
        }

        public void HandleRefreshProjects()
        {
            Run(LoadProjects);
        }

        public void HandleReconnect()
        {
            Run(() =>
                    {
                        Server.Reconnect();
                        LoadProjects();
                    });
        }

        private void HandleServerConnected(object sender, EventArgs e)
        {
            View.HideInfo();
            View.SetIcon(ServersNodeIcon.ServerConnected);
        }

        private void HandleServerDisconnected(object sender, EventArgs e)
        {
            View.ClearProjects();
            View.HideInfo();
            View.SetIcon(ServersNodeIcon.ServerNotConnected);
        }

        private void LoadProjects()
        {
            // A manager that is not connected leaves the current project nodes in place.
            if (!IsConnected)
                return;

            // Projects are fetched before the old nodes are cleared, so a GetProjects that throws
            // leaves the previous list shown.
            var projects = Server.GetProjects();
            View.ClearProjects();
            foreach (var project in projects)
            {
                // Each project gets its own presenter and view node.
                View.AddProject(ObjectFactory.GetInstance<IProjectPresenter>().Initialize(project));
            }
        }

        /// <summary>
        /// The commands are asked again once the call has ended, whatever its outcome.
        /// </summary>
        private void Run(Action action)
        {
            try
            {
                action();
            }
            finally
            {
                // Raised on success and on failure alike, before any exception leaves Run.
                OnServerStatusChanged();
            }
        }

        private void OnServerStatusChanged()
        {
            // With no subscriber the event is skipped instead of invoking null.
            if (ServerStatusChanged != null)
                ServerStatusChanged();
        }
    }
}
