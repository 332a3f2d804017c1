/*
 * Contract for working with Team Foundation servers: connecting per ServerDescriptor, checking and
 * dropping connections, listing a server's projects, running a stored query, and fetching or
 * saving work items.
 */
using System.Collections.Generic;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;

namespace Lorlatra.TfsSpotlight.TFS
{
    [Author("Jan Kowalski")]
    public interface ITfsService
    {
        void Connect(ServerDescriptor server);

        void DisconnectAll();

        bool IsConnected(ServerDescriptor server);

        List<ProjectDescriptor> GetProjects(ServerDescriptor server);
        
        QueryResult RunQuery(QueryDescriptor query);

        WorkItem GetWorkItem(int id, ServerDescriptor server);

        void SaveWorkItems(List<WorkItem> workItems, ServerDescriptor server);
    }
}
