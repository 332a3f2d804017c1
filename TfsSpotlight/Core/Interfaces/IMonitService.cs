/*
 * Status reporting: a message with its severity, plus an indeterminate progress indicator that is
 * started and stopped.
 */
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Core.Interfaces
{
    [Author("Sample Author")]
    public interface IMonitService
    {
        void ClearStatusMessage();

        void SetStatusMessage(string message, MessageSeverity severity);

        void StartUnknownProgress();

        void StopProgress();
    }
}
