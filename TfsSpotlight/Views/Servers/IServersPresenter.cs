/*
 * Coordinates the servers tree. Initialize returns its IServersView, the connect and disconnect
 * handlers act on the selected server or on all servers, and the GetSelected methods return the
 * current server, project, query or build. Servers are removed by ServerDescriptor but added as
 * IServerPresenter. One instance is shared through the singleton scope.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Views.Server;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Views.Servers
{
    [PluginFamily("ServersPresenter", Scope = InstanceScope.Singleton)]
    [Author( "Jan Nowak" )]
    public interface IServersPresenter
    {
        IServersView Initialize();
        void HandleConnectSelected();
        void HandleAutoConnect();
        void HandleDisconnectSelected();
        void HandleDisconnectAll();
        void InvalidateHandledCommands();
        Control ViewControl { get; }
        QueryDescriptor GetSelectedQuery();
		void HandleServerRemoved(ServerDescriptor serverDescriptor);
		void HandleServerAdded(IServerPresenter serverPresenter);
        IServerPresenter GetSelectedServer();
        BuildDescriptor GetSelectedBuild();
        ProjectDescriptor GetSelectedProject();
    }
}
