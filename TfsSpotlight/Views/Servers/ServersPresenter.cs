/*
 * Manages the list of server presenters behind the servers tree. Initialize loads the model, hooks
 * each server's ServerStatusChanged to InvalidateHandledCommands, gives the list to the view and
 * registers the command activators, most of which ask the server of the selected node. The connect
 * and disconnect handlers forward to the selected server or to each matching one. Adding or
 * removing a server keeps the model list, the event hookup and the tree nodes in step. The
 * selection getters forward to the view.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Server;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Servers
{
    /// <summary>
    /// The servers tree: the server commands follow its selection and act on the selected server;
    /// View builds needs a build type selected.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("ServersPresenter")]
    public class ServersPresenter : IServersPresenter
    {
        private IServersView View { get; set; }
        private IServersModel Model { get; set; }
        private IMenuService MenuService { get; set; }

        public ServersPresenter(IServersView view, IServersModel model, IMenuService menuService)
        {
            View = view;
            Model = model;
            MenuService = menuService;
        }

        public IServersView Initialize()
        {
            View.AttachPresenter(this);
            Model.Load();
            // Hooked before the view shows the servers, so status changes from the first connect
            // on re-evaluate the commands.
            Model.DataSource.ForEach(s => s.ServerStatusChanged += InvalidateHandledCommands);
            View.DataSource = Model.DataSource;

            RegisterActivator("cmd://application/connect", s => s.CanConnect);
            RegisterActivator("cmd://application/disconnect", s => s.CanDisconnect);
            RegisterActivator("cmd://application/reconnect", s => s.CanReconnect);
            RegisterActivator("cmd://application/server/refreshProjects", s => s.CanRefreshProjects);
            // openBuild needs no selected server, only a build descriptor on the selected node or
            // above it.
            MenuService.RegisterCommandActivator("cmd://application/server/openBuild")
                .Context(this)
                .Activator(() => GetSelectedBuild() != null)
                .Commit();
            return View;
        }

        public Control ViewControl
        {
            get { return View as Control; }
        }

        public void HandleConnectSelected()
        {
            var server = GetSelectedServer();
            if (server != null)
                server.HandleConnect();
        }

        /// <summary>
        /// Connects, one after another, the servers marked to connect at startup.
        /// </summary>
        public void HandleAutoConnect()
        {
            // The filtered list is copied first; each server then connects in turn on the calling
            // thread, and one already connected is skipped by its own HandleAutoConnect.
            foreach (var server in Model.DataSource.Where(s => s.ServeDescriptor.ConnectAtStartup).ToList())
                server.HandleAutoConnect();
        }

        public void HandleDisconnectSelected()
        {
            var server = GetSelectedServer();
            if (server != null)
                server.HandleDisconnect();
        }

        public void HandleDisconnectAll()
        {
            // Servers whose connection was lost are disconnected as well.
            foreach (var server in Model.DataSource.Where(s => s.IsConnected || s.IsConnectionLost).ToList())
                server.HandleDisconnect();
        }

        /// <summary>
        /// A double click on a query node runs it.
        /// </summary>
        public void HandleRunQuery()
        {
            MenuService.RunCommand("cmd://application/query/run");
        }

        public void InvalidateHandledCommands()
        {
            MenuService.InvalidateCommands(this);
        }

        public void HandleServerRemoved(ServerDescriptor serverDescriptor)
        {
            // Equals compares URLs only; the name tells apart two entries of one server.
            var server = Model.DataSource.Find(s => s.ServeDescriptor.Equals(serverDescriptor) && s.ServeDescriptor.Name == serverDescriptor.Name);
            if (server == null)
                return;

            // Unhooked before the disconnect, so the removed server's status change no longer
            // reaches the commands; they are asked once at the end instead.
            server.ServerStatusChanged -= InvalidateHandledCommands;
            server.HandleDisconnect();
            Model.DataSource.Remove(server);
            // The cast holds for server views that are tree nodes, as ServerView is.
            View.RemoveServerNode((TreeNode)server.View);
            InvalidateHandledCommands();
        }

        public void HandleServerAdded(IServerPresenter serverPresenter)
        {
            // Hooked before the server joins the list, as Initialize does; the commands are not
            // asked again here.
            serverPresenter.ServerStatusChanged += InvalidateHandledCommands;
            Model.DataSource.Add(serverPresenter);
            View.AddServerNode((TreeNode)serverPresenter.View);
        }

        public IServerPresenter GetSelectedServer()
        {
            return View.GetSelectedServer();
        }

        public QueryDescriptor GetSelectedQuery()
        {
            return View.GetSelectedQuery();
        }

        public BuildDescriptor GetSelectedBuild()
        {
            return View.GetSelectedBuild();
        }

        public ProjectDescriptor GetSelectedProject()
        {
            return View.GetSelectedProject();
        }

        private void RegisterActivator(string command, Func<IServerPresenter, bool> activator)
        {
            MenuService.RegisterCommandActivator(command)
                .Context(this)
                .Activator(() =>
                               {
                                   var server = GetSelectedServer();
                                   // A command is off whenever no server is selected, before its
                                   // own condition is asked.
                                   return server != null && activator(server);
                               })
                .Commit();
        }
    }
}
