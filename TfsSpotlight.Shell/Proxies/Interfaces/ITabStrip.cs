/*
 * Tab strip contract implemented by TabStripProxy: tabs are added, removed and selected, and
 * AttachPresenter supplies the receiver of its events.
 */
namespace Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces
{
    public interface ITabStrip
    {
        int SelectedTabIndex { get; }

        int Count { get; }

        void SelectTab(int index);

        void AttachPresenter(ITabStripPresenter presenter);

        void AddTabAndActivate(ITabStripItem tab);

        void RemoveTab(ITabStripItem tab);

        void SelectTab(ITabStripItem tab);
    }
}
