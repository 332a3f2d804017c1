/*
 * A standalone work item tab, set up from either a work item id or an already loaded WorkItem on a
 * given server; it also exposes the work item id and project info.
 */
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;

namespace Lorlatra.TfsSpotlight.Views.WorkItems
{
    [PluginFamily("StandaloneWorkItemPresenter")]
    [Author("Jan Nowak")]
    public interface IStandaloneWorkItemPresenter : IWorkItemInfo, ITabPresenter, IProjectInfo
    {
        void Initialize(int workItemId, ServerDescriptor server);
        void Initialize(WorkItem workItem, ServerDescriptor server);
    }
}
