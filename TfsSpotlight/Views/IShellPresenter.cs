/*
 * Presenter for the main window: startup, saving the layout, shown and closing events, closing,
 * restarting, and running keyboard shortcuts.
 */
using System.Windows.Forms;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public interface IShellPresenter
    {
        void Initialize();

        void HandleSaveShellLayout();
        void HandleShellShown();
        void HandleShellClosing();
        void HandleClose();
        void HandleRestart();
        void HandleRunShortcut(Keys shortcut);
    }
}
