/*
 * One tab: its view control, its presenter, a Locked flag and caption setting and refreshing.
 */
using System.Windows.Forms;

namespace Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces
{
    public interface ITabStripItem
    {
        Control View { get; set; }

        ITabPresenter Presenter { get; set; }

        bool Locked { get; set; }

        void SetCaption(string caption);

        void RefreshCaption();
    }
}
