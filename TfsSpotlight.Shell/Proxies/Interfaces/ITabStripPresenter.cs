/*
 * Singleton StructureMap plugin named TabStripPresenter. It receives tab closing, selection
 * changes and wheel scrolling, which TabStripProxy sends as -1 or +1.
 */
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces
{
    [PluginFamily("TabStripPresenter", Scope = InstanceScope.Singleton)]
    public interface ITabStripPresenter
    {
        void Initialize();

        void HandleTabClosing(ITabStripItem tab);

        void HandleSelectedTabChanged(ITabStripItem tab);

        void HandleTabScrolled(int direction);
    }
}
