/*
 * Gets the server selected in the Servers tree and asks that server to reconnect itself; with no
 * server selected the command does nothing.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands.Servers
{
    /// <summary>
    /// Connects the server selected in the tree again.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("cmd://application/reconnect")]
    public class ReconnectCommand : ICommand
    {
        private IServersPresenter ServersPresenter { get; set; }

        public ReconnectCommand(IServersPresenter serversPresenter)
        {
            ServersPresenter = serversPresenter;
        }

        public void Execute()
        {
            var server = ServersPresenter.GetSelectedServer();
            if (server != null)
                server.HandleReconnect();
        }
    }
}
