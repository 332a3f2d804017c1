/*
 * Keeps one server manager per distinct server. Each manager is made through the container the
 * first time its descriptor is asked for, then reused. Managers are matched by ServerDescriptor
 * equality, that is by URL ignoring case, and the list is guarded by a lock on itself. Each new
 * manager's Connected, Disconnected and ProjectsRetrieved events are raised again as the
 * repository's own events, with that manager as the argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;

namespace Lorlatra.TfsSpotlight.TFS
{
    /// <summary>
    /// Keeps one manager per server, created on first request, and passes on its connection events.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("TfsServerRepository")]
    public class TfsServerRepository : ITfsServerRepository
    {
        private readonly List<ITfsServerManager> _servers = new List<ITfsServerManager>();

        public event EventHandler<ServerEventArgs> ServerConnected;
        public event EventHandler<ServerEventArgs> ServerDisconnected;
        public event EventHandler<ServerEventArgs> ServerProjectsLoaded;

        public ITfsServerManager GetServer(ServerDescriptor serverDecriptor)
        {
            lock (_servers)
            {
                // A descriptor that differs only in name or start-up flag finds the existing
                // manager, which keeps the descriptor it was first given.
                var server = _servers.Find(s => s.ServerDescriptor.Equals(serverDecriptor));
                if (server != null)
                    return server;

                server = ObjectFactory.GetInstance<ITfsServerManager>();
                server.ServerDescriptor = serverDecriptor;
                // Each handler captures the local server, so every forwarded event names the
                // manager that raised it. This class never removes managers, so these
                // subscriptions last as long as the repository.
                server.Connected += (sender, e) => Raise(ServerConnected, server);
                server.Disconnected += (sender, e) => Raise(ServerDisconnected, server);
                server.ProjectsRetrieved += (sender, e) => Raise(ServerProjectsLoaded, server);
                _servers.Add(server);
                return server;
            }
        }

        /// <summary>
        /// Null for a URL no manager was asked for yet.
        /// </summary>
        public ITfsServerManager GetServer(string serverUrl)
        {
            // The URL stands in for the name only to build a descriptor, since the lookup compares
            // URLs alone, ignoring case.
            var serverDescriptor = new ServerDescriptor(serverUrl, serverUrl, false);
            return GetAllServers().FirstOrDefault(s => s.ServerDescriptor.Equals(serverDescriptor));
        }

        public IEnumerable<ITfsServerManager> GetConnectedServers()
        {
            // IsConnected is read outside the lock, on the copy that GetAllServers returns.
            return GetAllServers().Where(s => s.IsConnected).ToList();
        }

        public IEnumerable<ITfsServerManager> GetAllServers()
        {
            lock (_servers)
            {
                // This returns a copy, so callers can enumerate it while another thread adds a
                // manager.
                return _servers.ToList();
            }
        }

        private void Raise(EventHandler<ServerEventArgs> handler, ITfsServerManager server)
        {
            if (handler != null)
                handler(this, new ServerEventArgs(server));
        }
    }
}
