/*
 * Singleton user-notification service. It shows status messages tagged with a MessageSeverity, an
 * indeterminate progress indicator, and questions that return a DialogResult. It also shows a
 * banner with ShowMonitMessage, which HideMonitMessage removes.
 */
using System.Windows.Forms;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Services.Interfaces
{
    [PluginFamily("MonitService", Scope = InstanceScope.Singleton)]
    public interface IMonitService
    {
        void ClearStatusMessage();

        void ShowStatusMessage(string message, MessageSeverity severity);

        void StartUnknownProgress();

        void StopProgress();

        DialogResult ShowQuestion(string question, MessageBoxButtons buttons);

        /// <summary>
        /// This variant carries a proceedHandler delegate along with the banner text.
        /// </summary>
        void ShowMonitMessage(string message, MethodInvoker proceedHandler);

        void HideMonitMessage();

        /// <summary>
        /// Shows a plain information banner, with nothing to proceed to.
        /// </summary>
        void ShowMonitMessage(string message);

        /// <summary>
        /// This variant tags the banner text with a MessageSeverity instead of a handler.
        /// </summary>
        void ShowMonitMessage(string message, MessageSeverity severity);
    }
}
