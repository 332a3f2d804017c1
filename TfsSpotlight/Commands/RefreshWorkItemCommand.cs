/*
 * When the active tab is a query tab, asks it to refresh its work item; with any other tab active,
 * the base class does nothing.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Query;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Pluggable("cmd://application/workitem/refresh")]
    [Author("Jan Nowak")]
    public class RefreshWorkItemCommand : TabCommandBase<IQueryPresenter>
    {
        public RefreshWorkItemCommand(ITabsService tabsService)
            : base(tabsService) { }

        protected override void SubExecute(IQueryPresenter presenter)
        {
            presenter.HandleRefreshWorkItem();
        }
    }
}
