/*
 * Command plugged into StructureMap under a command address. It refreshes the active tab by asking
 * the tabs service for its presenter and calling HandleRefresh on it.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Author("John Doe")]
	[Pluggable("cmd://application/tab/refresh")]
    public class RefreshQueryCommand : ICommand
    {
		private ITabsService TabsService { get; set; }

        public RefreshQueryCommand(ITabsService tabsService)
        {
        	TabsService = tabsService;
        }

        public void Execute()
        {
            var tab = TabsService.GetActiveTab<ITabPresenter>();
			// When there is no active tab presenter, the command does nothing.
			if (tab != null)
				tab.HandleRefresh();
        }
    }
}
