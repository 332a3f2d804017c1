/*
 * Eleven node and message icons for the servers tree; None comes first and is the zero default.
 */
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Views.Servers
{
    [Author("Jan Nowak")]
    public enum ServersNodeIcon
    {
        None,
        ServerConnected,
        ServerNotConnected,
        Project,
        Query,
        Error,
        Information,
        Warning,
        ServerConnectionLost,
        Builds,
        BuildType
    }
}
