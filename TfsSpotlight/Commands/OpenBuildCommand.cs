/*
 * Takes the build type selected in the Servers tree and opens a builds tab for it. The presenter
 * is taken from the container and initialized with that build type before the tabs service opens
 * it.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Builds;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    /// <summary>
    /// Opens the builds of the build type selected in the Servers tree in a tab.
    /// </summary>
    [Pluggable("cmd://application/server/openBuild")]
    [Author("Jan Nowak")]
    public class OpenBuildCommand : ICommand
    {
        private IServersPresenter ServersPresenter { get; set; }
        private ITabsService TabsService { get; set; }

        public OpenBuildCommand(IServersPresenter serversPresenter, ITabsService tabsService)
        {
            ServersPresenter = serversPresenter;
            TabsService = tabsService;
        }

        public void Execute()
        {
            var build = ServersPresenter.GetSelectedBuild();
            // Without a selected build type, no presenter is created and nothing opens.
            if (build == null) return;

            var presenter = ObjectFactory.GetInstance<IBuildsPresenter>();
            presenter.Initialize(build);
            TabsService.OpenTab(presenter);
        }
    }
}
