/*
 * Singleton service that saves an object of any type under a file name and loads it back by that
 * name.
 */
using Lorlatra.Common;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Services.Interfaces
{
    [PluginFamily("IsolatedStorageService", Scope = InstanceScope.Singleton)]
    [Author("Jane Doe")]
    public interface IIsolatedStorageService
    {
        void Save<T>(T entity, string fileName);

        T Load<T>(string fileName);
    }
}
