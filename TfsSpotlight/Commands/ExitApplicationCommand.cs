/*
 * Ends the application in a fixed order: it saves the layout state, closes every tab, disconnects
 * all servers, disposes the main form and then exits the process with code 0. All four
 * collaborators arrive through the constructor, and the Pluggable key names this command for
 * lookup through StructureMap.
 */
using System.Windows.Forms;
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
        private Form MainForm { get; set; }

        public ExitApplicationCommand(IApplicationController applicationController, ITabsService tabsService, IServersPresenter serversPresenter, Form mainForm)
        {
            ApplicationController = applicationController;
            TabsService = tabsService;
            ServersPresenter = serversPresenter;
            MainForm = mainForm;
        }

        public void Execute()
        {
            ApplicationController.SaveLayoutSate();
            TabsService.CloseAllTabs();
            ServersPresenter.HandleDisconnectAll();
            // Disposed here, on its own thread: Mono's finalizers would otherwise dispose its tool
            // strip's text box while the process ends, and fail.
            MainForm.Dispose();
            // Environment.Exit ends the process at once with code 0, so control never returns to
            // the message loop that Program started with Application.Run.
            System.Environment.Exit(0);
        }
    }
}
