/*
 * Carries the manager of the server whose state changed. ServerDescriptor is read from that
 * manager on each access, so it reflects the manager's current descriptor.
 */
using System;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;

namespace Lorlatra.TfsSpotlight.TFS
{
    /// <summary>
    /// The server whose state changed.
    /// </summary>
    [Author("Jan Nowak")]
    public class ServerEventArgs : EventArgs
    {
        public ITfsServerManager Server { get; private set; }

        public ServerDescriptor ServerDescriptor
        {
            get { return Server.ServerDescriptor; }
        }

        public ServerEventArgs(ITfsServerManager server)
        {
            Server = server;
        }
    }
}
