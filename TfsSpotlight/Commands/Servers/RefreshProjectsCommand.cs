/*
 * Gets the server selected in the Servers tree and asks it to reload its projects. Unlike the
 * disconnect command, this one makes the check for no selection itself and does nothing then.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands.Servers
{
    /// <summary>
    /// Loads the projects of the server selected in the tree again.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("cmd://application/server/refreshProjects")]
    public class RefreshProjectsCommand : ICommand
    {
        private IServersPresenter ServersPresenter { get; set; }

        public RefreshProjectsCommand(IServersPresenter serversPresenter)
        {
            ServersPresenter = serversPresenter;
        }

        public void Execute()
        {
            var server = ServersPresenter.GetSelectedServer();
            if (server != null)
                server.HandleRefreshProjects();
        }
    }
}
