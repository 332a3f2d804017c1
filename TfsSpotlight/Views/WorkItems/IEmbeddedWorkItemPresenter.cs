/*
 * A work item tab embedded in a query. Initialize takes the server and the parent IQueryPresenter,
 * and HandleLoad takes the WorkItem to show. The view and its handled commands can be enabled,
 * disabled or invalidated.
 */
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Views.Query;
using StructureMap;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;

namespace Lorlatra.TfsSpotlight.Views.WorkItems
{
    [PluginFamily("EmbeddedWorkItemPresenter")]
    [Author("Jan Nowak")]
    public interface IEmbeddedWorkItemPresenter : ITabPresenter
    {
        void Initialize(ServerDescriptor server, IQueryPresenter parent);

        void EnableView();
        void DisableView();
        void HandleLoad(WorkItem dataSource);

        void InvalidateHandledCommands();

        void DisableHandledCommands();
    }
}
