/*
 * Forwards execution to the servers presenter's HandleConnectSelected. The menu service creates it
 * from the container under its Pluggable name, and the presenter comes in through the constructor.
 */
namespace Lorlatra.TfsSpotlight.Commands.Servers
{
    using StructureMap;

    using TfsSpotlight.Shell.Services.Interfaces;

    using TfsSpotlight.Views.Servers;

    using Lorlatra.Common;

    /// <summary>
    /// próbuje aktualnie zaznaczonego w drzewie serwera
    /// </summary>
    [Author("Jane Doe")]
    [Pluggable("cmd://application/connect")]
    public class ConnectCommand : ICommand
    {
        private IServersPresenter ServersPresenter
        {
            get;
            set;
        }

        public ConnectCommand(IServersPresenter serversPresenter)
        {
            ServersPresenter = serversPresenter;
        }

        public void Execute()
        {
            ServersPresenter.HandleConnectSelected();
        }
    }
}
