using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Pluggable("cmd://application/restart")]
    [Author("Sample Author")]
    public class RestartApplicationCommand : ICommand
    {
        public void Execute()
        {
        }
    }
}
