/*
 * When a query tab is active, opens that tab's selected work item in a new standalone work item
 * tab on the query's server.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Query;
using Lorlatra.TfsSpotlight.Views.WorkItems;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    /// <summary>
    /// Opens the query tab's selected work item in its own tab.
    /// </summary>
    [Pluggable("cmd://application/query/openWorkItem")]
    [Author("Jan Nowak")]
    public class OpenWorkItemCommand : TabCommandBase<IQueryPresenter>
    {
        public OpenWorkItemCommand(ITabsService tabsService)
            : base(tabsService) { }

        protected override void SubExecute(IQueryPresenter presenter)
        {
            // Ids of zero or below open no tab and create no presenter; when any other kind of tab
            // is active, the base class never calls this method.
            if (presenter.SelectedWorkItemId <= 0) return;

            var workItemPresenter = ObjectFactory.GetInstance<IStandaloneWorkItemPresenter>();
            workItemPresenter.Initialize(presenter.SelectedWorkItemId, presenter.Server);
            TabsService.OpenTab(workItemPresenter);
        }
    }
}
