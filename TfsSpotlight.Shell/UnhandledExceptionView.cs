/*
 * Builds a fixed error dialog with the message in bold at the top, the details in a read-only,
 * unwrapped, scrollable box, and a single Close button that both Enter and Escape press and that
 * closes the dialog with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lorlatra.TfsSpotlight.Shell
{
    /// <summary>
    /// A dialog with an exception's message and its details.
    /// </summary>
    public class UnhandledExceptionView : Form
    {
        private readonly Label _messageLabel;
        private readonly TextBox _detailsTextBox;

        public UnhandledExceptionView()
        {
            Text = "Unexpected error";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 340);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            _messageLabel = new Label { Dock = DockStyle.Top, Height = 48, Padding = new Padding(8), Font = new Font(Font, FontStyle.Bold) };
            _detailsTextBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
            var closeButton = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

            // The fill control is added first, then the bottom one, then the top one, so the
            // button and label take their strips before the text box fills what is left.
            Controls.Add(_detailsTextBox);
            Controls.Add(closeButton);
            Controls.Add(_messageLabel);
            AcceptButton = closeButton;
            CancelButton = closeButton;
        }

        /// <summary>
        /// Shown modally on the dialog's own thread.
        /// </summary>
        public void ShowException(string message, string details)
        {
            // A call from another thread is moved onto the thread that owns the handle, and Invoke
            // blocks the caller until the dialog closes.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ShowException(message, details)));
                return;
            }

            _messageLabel.Text = message;
            _detailsTextBox.Text = details;
            ShowDialog();
        }
    }
}
