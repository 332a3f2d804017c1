/*
 * Container-resolved menu strip wrapper that clears all items and exposes visibility, implemented
 * by MenuStripProxy.
 */
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces
{
    [PluginFamily]
    public interface IMenuStrip
    {
        void Clear();

        bool Visible { get; set; }
    }
}
