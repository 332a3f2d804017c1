/*
 * Asks the active tab's presenter to save through HandleSave; when the active tab is not an
 * ITabPresenter, TabCommandBase skips the call.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Pluggable("cmd://application/tab/save")]
    [Author("Jan Nowak")]
    public class SaveTabCommand : TabCommandBase<ITabPresenter>
    {
        public SaveTabCommand(ITabsService tabsService)
            : base(tabsService) { }

        protected override void SubExecute(ITabPresenter presenter)
        {
            presenter.HandleSave();
        }
    }
}
