/*
 * Saves the work items of a query tab: TabCommandBase, given the tabs service, hands an
 * IQueryPresenter to SubExecute, which calls its HandleSaveAll.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Views.Query;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Pluggable("cmd://application/query/saveAll")]
    [Author("Sample Author")]
    public class SaveAllCommand : TabCommandBase<IQueryPresenter>
    {
        public SaveAllCommand(ITabsService tabsService)
            : base(tabsService) { }

        protected override void SubExecute(IQueryPresenter presenter)
        {
            presenter.HandleSaveAll();
        }
    }
}
