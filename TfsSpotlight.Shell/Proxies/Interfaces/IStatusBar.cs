/*
 * Status bar contract resolved through StructureMap. It shows an icon message that ClearMessage
 * removes, and progress that starts with a ProgressBarStyle and optional message and ends with
 * StopProgress. It also asks a question and returns the chosen DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;
using ProgressBarStyle = System.Windows.Forms.ProgressBarStyle;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces
{
    [PluginFamily]
    public interface IStatusBar
    {
        void SetMessage(string message, Image icon);

        void ClearMessage();

        void StartProgress(ProgressBarStyle style);

        void StartProgress(ProgressBarStyle style, string message);

        void StopProgress();

        DialogResult ShowQuestion(string question, MessageBoxButtons buttons);
    }
}
