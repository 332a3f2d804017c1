using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Pluggable("cmd://application/restart")]
    [Author("Sample Author")]
    public class RestartApplicationCommand : ICommand
    {
        private IApplicationController ApplicationController { get; set; }

        public RestartApplicationCommand(IApplicationController applicationController)
        {
            ApplicationController = applicationController;
        }

        public void Execute()
        {
            // Unlike the exit command, this does not save the layout, close tabs or disconnect
            // servers first.
            ApplicationController.RestartApplication();
        }
    }
}
