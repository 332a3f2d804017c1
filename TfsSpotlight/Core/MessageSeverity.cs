/*
 * Kinds of status message, covering problems as well as retrieving and saving in progress.
 */
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Core
{
    [Author("Sample Author")]
    public enum MessageSeverity
    {
        Information,
        Warning,
        Error,
        Retrieving,
        Saving,
    }
}
