using System.Drawing;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell.Proxies
{
    /// <summary>
    /// A status strip with a message label (text and icon) and a progress bar, used through the
    /// strip's UI thread. The progress bar shows only while progress runs.
    /// </summary>
    public class StatusBarProxy : IStatusBar
    {
        #region Fields

        private readonly StatusStrip _statusStrip;
        private readonly ToolStripStatusLabel _messageLabel;
        private readonly ToolStripProgressBar _progressBar;
        private readonly ControlInvoker _statusInvoker;

        #endregion Fields

        #region Constructors

        public StatusBarProxy(StatusStrip statusStrip, ToolStripStatusLabel messageLabel, ToolStripProgressBar progressBar)
        {
            _statusStrip = statusStrip;
            _messageLabel = messageLabel;
            _progressBar = progressBar;
            _statusInvoker = new ControlInvoker(statusStrip);

            _progressBar.Visible = false;
        }

        #endregion Constructors

        #region Implementation of IStatusBar

        public void SetMessage(string message, Image icon)
        {
            _statusInvoker.RunInControlsThread(() =>
            {
                _messageLabel.Text = message;
                _messageLabel.Image = icon;
            });
        }

        public void ClearMessage()
        {
            SetMessage(string.Empty, null);
        }

        public void StartProgress(ProgressBarStyle style)
        {
            _statusInvoker.RunInControlsThread(() =>
            {
                _progressBar.Style = style;
                _progressBar.Visible = true;
            });
        }

        /// <summary>
        /// The message keeps the icon shown before.
        /// </summary>
        public void StartProgress(ProgressBarStyle style, string message)
        {
            StartProgress(style);
            _statusInvoker.RunInControlsThread(() => _messageLabel.Text = message);
        }

        public void StopProgress()
        {
            _statusInvoker.RunInControlsThread(() => _progressBar.Visible = false);
        }

        /// <summary>
        /// A message box over the main window, shown on the UI thread; blocks until answered.
        /// </summary>
        public DialogResult ShowQuestion(string question, MessageBoxButtons buttons)
        {
            return _statusInvoker.RunAndReturnInControlsThread(() =>
            {
                var owner = _statusStrip.FindForm();
                return MessageBox.Show(owner, question, owner != null ? owner.Text : string.Empty, buttons, MessageBoxIcon.Question);
            });
        }

        #endregion Implementation of IStatusBar
    }
}
