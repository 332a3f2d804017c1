using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    /// <summary>
    /// Shows or hides the history side bar, as projects/toggle does the servers one.
    /// </summary>
    [Pluggable("cmd://application/history/toggle")]
    [Author("Sample Author")]
    public class ToggleHistoryPaneCommand : ICommand
    {
        public void Execute()
        {
            ObjectFactory.GetNamedInstance<ISideBar>("Right").Toggle();
        }
    }
}
