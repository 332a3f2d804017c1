/*
 * Hands out ITfsServerManager objects by descriptor or by server URL and lists either all servers
 * or only the connected ones. It raises ServerEventArgs events for connecting, disconnecting and
 * loading projects. IsSingleton makes StructureMap share one repository.
 */
using System;
using System.Collections.Generic;
using Lorlatra.Common;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.TFS
{
    [PluginFamily("TfsServerRepository", IsSingleton = true)]
    [Author("Jan Nowak")]
    public interface ITfsServerRepository
    {
        ITfsServerManager GetServer(Data.ServerDescriptor serverDecriptor);

        event EventHandler<ServerEventArgs> ServerConnected;

        event EventHandler<ServerEventArgs> ServerDisconnected;

        IEnumerable<ITfsServerManager> GetConnectedServers();

        ITfsServerManager GetServer(string serverUrl);

        event EventHandler<ServerEventArgs> ServerProjectsLoaded;

        IEnumerable<ITfsServerManager> GetAllServers();
    }
}
