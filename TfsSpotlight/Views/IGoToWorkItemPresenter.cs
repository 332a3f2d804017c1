/*
 * Presenter for opening a work item by id. It keeps a list of servers to choose from, exposes the
 * typed id and the chosen server, and handles execute and key presses.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public interface IGoToWorkItemPresenter
    {
        int WorkItemId { get; }
        ServerDescriptor SelectedServer { get; }
        int Count { get; }

        void Initialize();
        void AddServer(ServerDescriptor server);
        void RemoveServer(ServerDescriptor server);
        void ClearServers();
        void Focus();
        void HandleExecute();
        void HandleKeyDown(Keys key);
    }
}
