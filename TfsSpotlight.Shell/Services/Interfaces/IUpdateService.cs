/*
 * Singleton service resolved as UpdateService with a single CheckForUpdates operation.
 */
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Services.Interfaces
{
    [PluginFamily("UpdateService", Scope = InstanceScope.Singleton)]
    public interface IUpdateService
    {
        void CheckForUpdates();
    }
}
