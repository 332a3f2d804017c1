/*
 * Adapts a WinForms MenuStrip to IMenuStrip, sending each operation through a ControlInvoker
 * created over the same strip.
 */
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell.Proxies
{
    public class MenuStripProxy : IMenuStrip
    {
        #region Fields

        private readonly MenuStrip _menuStrip;
        private readonly ControlInvoker _menuInvoker;

        #endregion Fields

        #region Constructors

        public MenuStripProxy(MenuStrip menuStrip)
        {
            _menuStrip = menuStrip;
            _menuInvoker = new ControlInvoker(menuStrip);
        }

        #endregion Constructors

        #region Implementation of IMenuStrip

        public void Clear()
        {
            _menuInvoker.RunInControlsThread(() => _menuStrip.Items.Clear());
        }

        public bool Visible
        {
            // The getter uses RunAndReturnInControlsThread so the Visible value comes back to the
            // caller; the setter needs no result and uses RunInControlsThread.
            get { return _menuInvoker.RunAndReturnInControlsThread(() => _menuStrip.Visible); }
            set { _menuInvoker.RunInControlsThread(() => _menuStrip.Visible = value); }
        }

        #endregion Implementation of IMenuStrip
    }
}
