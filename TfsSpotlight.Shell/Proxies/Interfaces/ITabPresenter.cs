/*
 * Presenter behind one tab. It supplies the hosted Control and caption and links back to its
 * ITabStripItem. It receives activation, deactivation, close, refresh, save, load, lock and unlock
 * calls. IsWorking and WaitTillTheEndOfTheWork expose its ongoing work, and IsEqualTo compares it
 * with another presenter.
 */
using System.Windows.Forms;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces
{
    [Author("Jane Doe")]
    public interface ITabPresenter
    {
        Control Control { get; }

        bool IsWorking { get; }

        void HandleActivation();

        void HandleDeactivation();

        void HandleClose();

        void HandleRefresh();

        void HandleSave();

        void HandleLoad();

        ITabStripItem Tab { get; set; }

        bool IsEqualTo(ITabPresenter presenter);

        bool IsDirty { get; }

        string GetCaption();

        void WaitTillTheEndOfTheWork();

        void HandleLock();

        void HandleUnLock();
    }
}
