/*
 * Wraps a Krypton header as an IKryptonHeader banner, sending every change of heading, image or
 * visibility through a ControlInvoker built on the header. The banner starts hidden, ShowMessage
 * fills it and shows it, and Hide hides it again. Clicks on the header are re-raised from the
 * proxy.
 */
using System;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell.Proxies
{
    public class KryptonHeaderProxy : IKryptonHeader
    {
        #region Fields

        private readonly KryptonHeader _kryptonHeader;
        private readonly ControlInvoker _headerInvoker;

        #endregion Fields

        #region Constructors

        public KryptonHeaderProxy(KryptonHeader kryptonHeader)
        {
            _kryptonHeader = kryptonHeader;
            // Must exist before the Hide call at the end of the constructor, which runs through
            // it.
            _headerInvoker = new ControlInvoker(kryptonHeader);
            // Re-raises the click with the proxy, not the header, as sender; with no subscribers
            // nothing happens.
            _kryptonHeader.Click += (sender, e) =>
            {
                if (Click != null) Click(this, e);
            };

            Hide();
        }

        #endregion Constructors

        #region Implementation of IKryptonHeader

        public event EventHandler Click;

        /// <summary>
        /// Only the heading changes, so an image set earlier by the two-argument overload stays
        /// shown.
        /// </summary>
        public void ShowMessage(string message)
        {
            _headerInvoker.RunInControlsThread(() =>
            {
                _kryptonHeader.Values.Heading = message;
                _kryptonHeader.Visible = true;
            });
        }

        public void Hide()
        {
            _headerInvoker.RunInControlsThread(() => _kryptonHeader.Visible = false);
        }

        public void ShowMessage(string message, Image image)
        {
            _headerInvoker.RunInControlsThread(() =>
            {
                _kryptonHeader.Values.Heading = message;
                _kryptonHeader.Values.Image = image;
                _kryptonHeader.Visible = true;
            });
        }

        #endregion Implementation of IKryptonHeader
    }
}
