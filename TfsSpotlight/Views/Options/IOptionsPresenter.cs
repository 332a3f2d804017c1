/*
 * A tab presenter for the options page, with handlers to discover, add and delete servers.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Options
{
    [Author("Jan Nowak")]
    [PluginFamily("OptionsPresenter")]
    public interface IOptionsPresenter : ITabPresenter
    {
        void Initialize();

        void HandleDiscoverServers();
        void HandleAddServer();
        void HandleDeleteServer();
    }
}
