/*
 * A tab presenter for builds, set up from a BuildDescriptor, the type the servers view and
 * presenter return as the selected build.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Builds
{
    [PluginFamily("BuildsPresenter")]
    [Author( "Jan Nowak" )]
    public interface IBuildsPresenter : ITabPresenter
    {
        void Initialize(BuildDescriptor buildDescriptor);
    }
}
