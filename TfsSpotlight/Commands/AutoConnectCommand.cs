/*
 * Command that, when executed, asks the injected servers presenter to handle automatic connection.
 * The presenter's HandleAutoConnect does all the work, so this class keeps no state beyond that
 * reference.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Author("Jan Nowak")]
    [Pluggable("cmd://application/autoconnect")]
    public class AutoConnectCommand:ICommand
    {
        private IServersPresenter ServersPresenter { get; set; }

        public AutoConnectCommand(IServersPresenter serversPresenter)
        {
            ServersPresenter = serversPresenter;
        }

        public void Execute()
        {
            ServersPresenter.HandleAutoConnect();
        }
    }
}
