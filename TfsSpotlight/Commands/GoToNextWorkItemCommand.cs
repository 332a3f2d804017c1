/*
 * Moves the selection in a query tab to the next work item: TabCommandBase, built with the tabs
 * service, hands an IQueryPresenter to SubExecute, which calls HandleSelectNextWorkItem on it.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Views.Query;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Pluggable("cmd://application/query/next")]
    [Author("Sample Author")]
    public class GoToNextWorkItemCommand : TabCommandBase<IQueryPresenter>
    {
        public GoToNextWorkItemCommand(ITabsService tabsService)
            : base(tabsService) { }

        protected override void SubExecute(IQueryPresenter presenter)
        {
            presenter.HandleSelectNextWorkItem();
        }
    }
}
