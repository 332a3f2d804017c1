/*
 * Wraps a server descriptor as an owner-drawn list box entry for editing server settings. Name,
 * Url and ConnectAtStartup read and write straight through to the wrapped descriptor and call
 * OnPropertyChanged with their own names, so edits change the descriptor itself. The constructor
 * runs Validate on the initial values. Measure gives every entry a fixed height, and Draw paints a
 * palette gradient, two text lines, a divider and a startup icon inside that height.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Data;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using ComponentFactory.Krypton.Toolkit;
using Lorlatra.TfsSpotlight.Properties;

namespace Lorlatra.TfsSpotlight.Views.Options
{
	public class ServerSettingsItem : BaseEntity<ServerSettingsItem>, IListBoxItem
	{
		public ServerDescriptor ServerDescriptor { get; private set; }

		/// <summary>
		/// The validator requires at least one character and sets no upper limit.
		/// </summary>
		[StringLengthValidator(1, RangeBoundaryType.Inclusive, 0, RangeBoundaryType.Ignore, MessageTemplate = "Podaj nazwę serwera")]
		public string Name 
		{
			get { return ServerDescriptor.Name; }
			set { ServerDescriptor.Name = value; OnPropertyChanged("Name"); }
		}

		public string Url
		{
			get { return ServerDescriptor.Url; }
			set { ServerDescriptor.Url = value; OnPropertyChanged("Url"); }
		}

		public bool ConnectAtStartup
		{
			get { return ServerDescriptor.ConnectAtStartup; }
			set { ServerDescriptor.ConnectAtStartup = value; OnPropertyChanged("ConnectAtStartup"); }
		}



		public ServerSettingsItem(ServerDescriptor serverDescriptor)
		{
			ServerDescriptor = serverDescriptor;
			Validate();
		}

		public Size Measure(MeasureItemEventArgs e)
		{
			// A height of 32 pixels leaves room for text lines at offsets 0 and 15 and for the
			// divider on the bottom pixel row.
			return new Size(e.ItemWidth, 32);
		}

		public void Draw(DrawItemEventArgs e)
		{
			// Empty bounds draw nothing. This also avoids building a LinearGradientBrush over a
			// zero-sized rectangle, which throws.
			if ((e.Bounds.Width == 0) || (e.Bounds.Height == 0))
				return;

			IPalette palette = KryptonManager.CurrentGlobalPalette;

			// Select correct color table entries based on the current state
			PaletteBackStyle backStyle = PaletteBackStyle.PanelClient;

			// Selected entries take the palette's Pressed colours and the others its Normal
			// colours, each as a vertical gradient over the full bounds.
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				using (LinearGradientBrush backBrush =
					new LinearGradientBrush(e.Bounds,
											palette.GetBackColor1(backStyle, PaletteState.Pressed),
											palette.GetBackColor2(backStyle, PaletteState.Pressed),
											LinearGradientMode.Vertical))
				{
					// Draw background
					e.Graphics.FillRectangle(backBrush, e.Bounds);
				}
			}
			else
			{
				using (LinearGradientBrush backBrush =
					new LinearGradientBrush(e.Bounds,
											palette.GetBackColor1(backStyle, PaletteState.Normal),
											palette.GetBackColor2(backStyle, PaletteState.Normal),
											LinearGradientMode.Vertical))
				{
					// Draw background
					e.Graphics.FillRectangle(backBrush, e.Bounds);
				}
			}

			// Draw text
			TextRenderer.DrawText(e.Graphics, Name, e.Font, new Point(e.Bounds.Left, e.Bounds.Top), Color.Black);
			// The URL is drawn 15 pixels below the name, inside the 32-pixel height from Measure.
			TextRenderer.DrawText(e.Graphics, Url, e.Font, new Point(e.Bounds.Left, e.Bounds.Top + 15), Color.Black);

			// Draw divider line
			e.Graphics.DrawLine(Pens.Black, new Point(e.Bounds.Left, e.Bounds.Bottom - 1), new Point(e.Bounds.Right, e.Bounds.Bottom - 1));

			// The icon sits 20 pixels in from the right edge. The off icon is offset by one more
			// pixel right and down than the on icon.
			if(ConnectAtStartup)
				e.Graphics.DrawImage(Resources.ConnectAtStartupOn, e.Bounds.Right - 20, e.Bounds.Top + 2);
			else
				e.Graphics.DrawImage(Resources.ConnectAtStartupOff, e.Bounds.Right - 20 + 1, e.Bounds.Top + 2 + 1);
		}

		public void HandleDoubleClick(MouseEventArgs e)
		{
		}
	}
}
