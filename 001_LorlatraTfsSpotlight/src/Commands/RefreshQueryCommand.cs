using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Core.Interfaces;
using Lorlatra.TfsSpotlight.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Author("John Doe")]
	[Pluggable("cmd://application/query/refresh")]
    public class RefreshQueryCommand : TfsSpotlight.Interfaces.ICommand
    {
		private ITabsService TabsService { get; set; }

        public RefreshQueryCommand(ITabsService tabsService)
        {
        	TabsService = tabsService;
        }

        public void Execute()
        {
            // With no active tab nothing is refreshed; the command does nothing rather than fail.
            var tab = TabsService.GetActiveTab();
			if (tab != null)
				tab.HandleRefresh();
        }
    }
}
