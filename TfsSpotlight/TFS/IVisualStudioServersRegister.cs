/*
 * Returns server names as a string array from one shared, singleton-scoped instance.
 */
using Lorlatra.Common;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.TFS
{
    [Author("Jan Nowak")]
    [PluginFamily("VisualStudioServersRegister", Scope = InstanceScope.Singleton)]
    public interface IVisualStudioServersRegister
    {
        string[] GetServerNames();
    }
}
