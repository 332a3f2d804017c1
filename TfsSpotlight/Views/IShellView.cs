/*
 * Main window view. It wires its commands and hands out or applies a ShellLayoutState, so the
 * layout can be saved and restored.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public interface IShellView
    {
        void AttachPresenter(IShellPresenter presenter);
        void WireCommands();
        ShellLayoutState GetCurrentLayoutState();
        void ApplyLayoutState(ShellLayoutState layoutState);
    }
}
