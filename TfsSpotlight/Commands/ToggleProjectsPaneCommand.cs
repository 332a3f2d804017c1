/*
 * Shows or hides the projects pane by resolving the side bar registered in StructureMap under the
 * name "Left" and calling Toggle on it.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Pluggable("cmd://application/projects/toggle")]
    [Author("Sample Author")]
    public class ToggleProjectsPaneCommand : ICommand
    {
        public void Execute()
        {
            var leftPane = ObjectFactory.GetNamedInstance<ISideBar>("Left");
            leftPane.Toggle();
        }
    }
}
