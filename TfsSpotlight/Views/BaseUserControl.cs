/*
 * Shows a dismissible message bar, with an error, warning or info icon, docked at the top of
 * derived controls. The bar is built once, added to Controls to show a message and removed to hide
 * it. Calls from other threads are re-run on the UI thread through Invoke.
 */
using System;
using System.Windows.Forms;
using Lorlatra.Common;
using ComponentFactory.Krypton.Toolkit;

namespace Lorlatra.TfsSpotlight.Views {
	[Author("Alex Example")]
	public class BaseUserControl : UserControl, IBaseControl {

		/// <summary>
		/// Reused for every message, and shown or hidden by adding it to or removing it from
		/// Controls.
		/// </summary>
		private readonly KryptonHeader _monitBar;

		protected BaseUserControl() {
			_monitBar = new KryptonHeader {
				Dock = DockStyle.Top,
				Values = { Heading = string.Empty, Description = string.Empty },
				HeaderStyle = HeaderStyle.DockInactive
			};

			var close = new ButtonSpecAny { Text = "Close" };
			close.Click += CloseClickHandler;

			_monitBar.ButtonSpecs.Add(close);
		}

		private void CloseClickHandler(object sender, EventArgs e) {
			HideMessage();
		}

		public void HideMessage() {
			if (InvokeRequired) {
				Invoke(new MethodInvoker(HideMessage));
				return;
			}
			Controls.Remove(_monitBar);
		}

		public void ShowError(string message) {
			ShowMessage(message, Properties.Resources.Error);
		}

		public void ShowWarning(string message) {
			ShowMessage(message, Properties.Resources.Warning);
		}

		public void ShowInfo(string message) {
			ShowMessage(message, Properties.Resources.Information);
		}

		private void ShowMessage(string message, System.Drawing.Image icon) {
			if (InvokeRequired) {
				Invoke(new MethodInvoker(() => ShowMessage(message, icon)));
				return;
			}
			_monitBar.Values.Image = icon;
			_monitBar.Values.Heading = message;
			// A later message only replaces the icon and heading of a bar already shown, so the
			// bar is never added twice.
			if (!Controls.Contains(_monitBar)) {
				Controls.Add(_monitBar);
			}
		}
	}
}
