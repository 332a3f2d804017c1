/*
 * Builds a fixed 360 by 140 borderless splash that is centred and kept off the taskbar. A large
 * bold name label fills it, and a smaller bold "BETA" label sits in a strip at the bottom, hidden
 * until ShowBeta turns it on.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lorlatra.TfsSpotlight.Shell
{
    /// <summary>
    /// A small borderless window with the application's name and, for a beta, "BETA".
    /// </summary>
    public class SplashScreenView : Form
    {
        private readonly Label _nameLabel;
        private readonly Label _betaLabel;

        public SplashScreenView()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 140);
            BackColor = Color.FromArgb(35, 88, 160);
            ForeColor = Color.White;

            _nameLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font.FontFamily, 20F, FontStyle.Bold) };
            _betaLabel = new Label { Dock = DockStyle.Bottom, Height = 36, TextAlign = ContentAlignment.TopCenter, Font = new Font(Font.FontFamily, 12F, FontStyle.Bold), Text = "BETA", Visible = false };

            // Docking lays out the last added control first, so the beta label takes its 36-pixel
            // bottom strip and the name label fills the rest.
            Controls.Add(_nameLabel);
            Controls.Add(_betaLabel);
        }

        public void SetApplicationName(string name)
        {
            _nameLabel.Text = name;
        }

        public void ShowBeta(bool isBeta)
        {
            _betaLabel.Visible = isBeta;
        }
    }
}
