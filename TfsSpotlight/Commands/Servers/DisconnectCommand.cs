/*
 * Passes straight to the Servers presenter's HandleDisconnectSelected, so finding the selected
 * server, and any check for there being none, are left to that method.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands.Servers
{
    /// <summary>
    /// Disconnects the server selected in the tree.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("cmd://application/disconnect")]
    public class DisconnectCommand : ICommand
    {
        private IServersPresenter ServersPresenter { get; set; }

        public DisconnectCommand(IServersPresenter serversPresenter)
        {
            ServersPresenter = serversPresenter;
        }

        public void Execute()
        {
            ServersPresenter.HandleDisconnectSelected();
        }
    }
}
