/*
 * Container access: resolve an instance by type, or a named instance by type and name.
 */
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Services.Interfaces
{
    [PluginFamily("ObjectFactory")]
    public interface IObjectFactory
    {
        T GetInstance<T>();

        T GetNamedInstance<T>(string name);
    }
}
