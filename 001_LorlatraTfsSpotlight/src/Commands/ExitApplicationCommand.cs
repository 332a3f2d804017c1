using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Pluggable("cmd://application/exit")]
    [Author("Sample Author")]
    public class ExitApplicationCommand : ICommand
    {
        private IApplicationController ApplicationController { get; set; }
        private ITabsService TabsService { get; set; }
        private IServersPresenter ServersPresenter { get; set; }

        public ExitApplicationCommand(IApplicationController applicationController, ITabsService tabsService, IServersPresenter serversPresenter)
        {
            ApplicationController = applicationController;
            TabsService = tabsService;
            ServersPresenter = serversPresenter;
        }

        public void Execute()
        {
            // The layout is saved first, while tabs are still open, then tabs close before servers
            // disconnect.
            ApplicationController.SaveLayoutSate();
            TabsService.CloseAllTabs();
            ServersPresenter.HandleDisconnectAll();
            // Environment.Exit ends the process with code 0, so nothing after this line runs.
            System.Environment.Exit(0);
        }
    }
}
