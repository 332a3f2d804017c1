/*
 * A notice bar painted with a vertical gradient that shows an icon, a message, a progress bar and
 * optional proceed and cancel links, laid out in one table row. Show sets the message and the
 * proceed handler and makes the bar visible. The proceed link runs that handler, and the cancel
 * link calls this class's Hide, which clears both and hides the bar. SetProgress shows or hides
 * the progress bar independently of the message.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Properties;

namespace Lorlatra.TfsSpotlight.Controls
{
	[Author("Jan Example")]
	public class MonitPanel : UserControl
	{
		private IContainer components;
		private LinkLabel llCancel;
		private TableLayoutPanel tableLayoutPanel1;
		private Label lblMessage;
		private LinkLabel llProceed;
		private PictureBox pictureBox1;
		private ProgressBar pbProgress;
		/// <summary>
		/// Set by Show and cleared by Hide; the proceed link runs it while it is set.
		/// </summary>
		private MethodInvoker _proceedHandler;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region [ DESIGNER ]

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(MonitPanel));
			llCancel = new LinkLabel();
			tableLayoutPanel1 = new TableLayoutPanel();
			lblMessage = new Label();
			llProceed = new LinkLabel();
			pictureBox1 = new PictureBox();
			pbProgress = new ProgressBar();
			tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)pictureBox1).BeginInit();
			SuspendLayout();
			// 
			// llCancel
			// 
			resources.ApplyResources(llCancel, "llCancel");
			llCancel.LinkColor = Color.FromArgb(64, 64, 64);
			llCancel.Name = "llCancel";
			llCancel.TabStop = true;
			llCancel.LinkClicked += HandleCancelClicked;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.BackColor = Color.Transparent;
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(llCancel, 5, 0);
			tableLayoutPanel1.Controls.Add(lblMessage, 1, 0);
			tableLayoutPanel1.Controls.Add(llProceed, 4, 0);
			tableLayoutPanel1.Controls.Add(pictureBox1, 0, 0);
			tableLayoutPanel1.Controls.Add(pbProgress, 2, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// lblMessage
			// 
			resources.ApplyResources(lblMessage, "lblMessage");
			lblMessage.AutoEllipsis = true;
			lblMessage.ForeColor = Color.FromArgb(64, 64, 64);
			lblMessage.Name = "lblMessage";
			// 
			// llProceed
			// 
			resources.ApplyResources(llProceed, "llProceed");
			llProceed.LinkColor = Color.FromArgb(64, 64, 64);
			llProceed.Name = "llProceed";
			llProceed.TabStop = true;
			llProceed.LinkClicked += HandleProceedClicked;
			// 
			// pictureBox1
			// 
			pictureBox1.Image = Resources.Information;
			resources.ApplyResources(pictureBox1, "pictureBox1");
			pictureBox1.Name = "pictureBox1";
			pictureBox1.TabStop = false;
			// 
			// pbProgress
			// 
			resources.ApplyResources(pbProgress, "pbProgress");
			pbProgress.Name = "pbProgress";
			// 
			// MonitPanel
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel1);
			Name = "MonitPanel";
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)pictureBox1).EndInit();
			ResumeLayout(false);
		}

		#endregion

		#region [ CTORS ]

		public MonitPanel()
		{
			InitializeComponent();
		} 

		#endregion

		[Browsable(true)]
		public string Message
		{
			get { return lblMessage.Text; }
			set { lblMessage.Text = value; }
		}

		#region [ PAINTING ]

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			// The brush spans the whole client area while only the clip rectangle is filled, so a
			// partial repaint keeps the gradient aligned with the rest of the bar.
			using(var br = new LinearGradientBrush(ClientRectangle,
				Color.FromArgb(252, 221, 126),
				Color.FromArgb(255, 170, 49),
				LinearGradientMode.Vertical))
			{
				e.Graphics.FillRectangle(br, e.ClipRectangle);
			}
			e.Graphics.DrawRectangle(Pens.DarkGray, ClientRectangle);
		}

		#endregion

		#region [ APIS ]
		private void HandleCancelClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Binds to this class's Hide rather than Control.Hide, so the message and handler are
			// cleared too.
			Hide();
		}
		/// <summary>
		/// A null handler gives a plain notice with neither the proceed nor the cancel link.
		/// </summary>
		public void Show(string message, MethodInvoker proceedHandler)
		{
			Message = message;
			_proceedHandler = proceedHandler;
			Visible = true;
			llProceed.Visible = (proceedHandler != null);
			llCancel.Visible = (proceedHandler != null);
		}
		/// <summary>
		/// This hides Control.Hide, so calls through a Control reference skip clearing the message
		/// and handler.
		/// </summary>
		public void Hide()
		{
			Message = string.Empty;
			Visible = false;
			_proceedHandler = null;
		}
		private void HandleProceedClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The handler stays set after running, so each click runs it again until Hide.
			if(_proceedHandler != null)
			{
				_proceedHandler();
			}
		}

		/// <summary>
		/// Progress strictly between 0 and 100 shows the bar, and 0 or 100 hides it. Value is still
		/// assigned, so anything outside the bar's Minimum..Maximum throws.
		/// </summary>
		public void SetProgress(int progress)
		{
			pbProgress.Visible = (progress > 0) && (progress < 100);
			pbProgress.Value = progress;
		}
		#endregion
	}
}
