/*
 * Container-resolved command unit with a single parameterless Execute.
 */
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Services.Interfaces
{
    [PluginFamily]
    public interface ICommand
    {
        void Execute();
    }
}
