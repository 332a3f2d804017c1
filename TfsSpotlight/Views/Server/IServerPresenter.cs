/*
 * One server node's presenter connects, disconnects, reconnects and refreshes projects, and
 * exposes a Can flag for each action along with the state flags. ServerStatusChanged is a
 * MethodInvoker, so its handlers get no sender or event arguments.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using StructureMap;
using Lorlatra.TfsSpotlight.Data;

namespace Lorlatra.TfsSpotlight.Views.Server
{
    [Author("Jan Nowak")]
    [PluginFamily("ServerPresenter")]
    public interface IServerPresenter
    {
        void Initialize(ServerDescriptor serverDescriptor);

        void HandleConnect();
        bool CanConnect { get; }
        bool CanDisconnect { get; }
        bool IsConnected { get; }
        IServerView View { get; }
        ServerDescriptor ServeDescriptor { get; }
        bool IsConnectionLost { get; }
        bool CanReconnect { get; }
        bool CanRefreshProjects { get; }

        void HandleAutoConnect();
        void HandleDisconnect();
        event MethodInvoker ServerStatusChanged;
        void HandleRefreshProjects();
        void HandleReconnect();
    }
}
