/*
 * Adapts the client library's server object to ITeamFoundationServer by forwarding each member to
 * it. Authentication state and the user name come straight from the server. Each Get method asks
 * the server for a service by type and casts the result to that type. Dispose releases the wrapped
 * server, so the wrapper must not be used after it.
 */
using Microsoft.TeamFoundation.Build.Common;
using Microsoft.TeamFoundation.Build.Proxy;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using StructureMap;

namespace Lorlatra.TfsSpotlight.TFS
{
    /// <summary>
    /// One server of the client; each store is the service the client keeps for it.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("TeamFoundationServer")]
    public class TeamFoundationServerWrapper : ITeamFoundationServer
    {
        private readonly TeamFoundationServer _server;

        public TeamFoundationServerWrapper(TeamFoundationServer server)
        {
            _server = server;
        }

        public void Authenticate()
        {
            _server.Authenticate();
        }

        public bool HasAuthenticated
        {
            get { return _server.HasAuthenticated; }
        }

        public string UserName
        {
            // This is read from the server's AuthenticatedUserName.
            get { return _server.AuthenticatedUserName; }
        }

        public WorkItemStore GetWorkItemStore()
        {
            // The direct cast throws InvalidCastException if the server returns a service of
            // another type, and a null service casts to null. The other Get methods behave the
            // same way.
            return (WorkItemStore)_server.GetService(typeof(WorkItemStore));
        }

        public void Dispose()
        {
            // TfsServerManager reaches this through DisposeServer when it disconnects, reconnects
            // or connects again.
            _server.Dispose();
        }

        public BuildStore GetBuildStore()
        {
            return (BuildStore)_server.GetService(typeof(BuildStore));
        }

        public VersionControlServer GetVersionControlServer()
        {
            return (VersionControlServer)_server.GetService(typeof(VersionControlServer));
        }

        public ICommonStructureService GetStructureService()
        {
            return (ICommonStructureService)_server.GetService(typeof(ICommonStructureService));
        }

        public BuildController GetBuildController()
        {
            return (BuildController)_server.GetService(typeof(BuildController));
        }

        public IBuildAgent GetBuildAgent()
        {
            return (IBuildAgent)_server.GetService(typeof(IBuildAgent));
        }
    }
}
