/*
 * Mirrors the next-item command: TabCommandBase hands an IQueryPresenter to SubExecute, which asks
 * it to select the previous work item through HandleSelectPreviousWorkItem.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Query;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Pluggable("cmd://application/query/prevoius")]
    [Author("Sample Author")]
    public class GoToPrevoiusWorkItemCommand : TabCommandBase<IQueryPresenter>
    {
        public GoToPrevoiusWorkItemCommand(ITabsService tabsService)
            : base(tabsService) { }

        protected override void SubExecute(IQueryPresenter presenter)
        {
            presenter.HandleSelectPreviousWorkItem();
        }
    }
}
