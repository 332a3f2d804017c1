using StructureMap;

namespace Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces
{
    /// <summary>
    /// The main window's Krypton manager (the look of the Krypton controls).
    /// </summary>
    [PluginFamily]
    public interface IKryptonManager
    {
    }
}
