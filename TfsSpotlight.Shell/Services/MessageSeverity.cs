/*
 * Severity tags for IMonitService messages, from None through Exception, including Retrieving and
 * Saving.
 */
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    [Author("Jane Doe")]
    public enum MessageSeverity
    {
        None,

        Information,

        Warning,

        Error,

        Retrieving,

        Saving,

        Exception
    }
}
