/*
 * A notification strip for Windows Forms that shows a message beside an information icon, with an
 * optional progress bar and optional proceed and cancel links, over a vertical orange gradient.
 * Show stores the message and a proceed callback. The callback stays stored until Hide or the
 * cancel link clears it, and it runs on every click of the proceed link. SetProgress drives the
 * progress bar on its own, apart from Show and Hide.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Properties;

namespace Lorlatra.TfsSpotlight.Views {
    [Author("John Doe")]
    public class MonitPanel : UserControl {
        private MethodInvoker _proceedHandler;
        private IContainer components;
        private LinkLabel llCancel;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblMessage;
        private LinkLabel llProceed;
        private PictureBox pictureBox1;
        private ProgressBar pbProgress;


        [Browsable( true )]
        public string Message {
            get {
                return lblMessage.Text;
            }
            set {
                lblMessage.Text= value;
                }
            }

        /// <summary>
        ///     Creates a new instance of MonitPanel class.
        /// </summary>
        public MonitPanel() {
            InitializeComponent();
            }


        /// <summary>
        /// The gradient spans the whole ClientRectangle, but only the clip area is filled, so a
        /// partial repaint keeps the same colour at each height. The dark grey border is drawn
        /// afterwards, on top.
        /// </summary>
        protected override void OnPaintBackground( PaintEventArgs e ) {
            base.OnPaintBackground( e );
            using( var brush= new LinearGradientBrush( ClientRectangle,
               Color.FromArgb( 252, 221, 126 ),
               Color.FromArgb( 255, 170, 49 ),
               LinearGradientMode.Vertical )
               ) {
                e.Graphics.FillRectangle( brush, e.ClipRectangle );
                }

            e.Graphics.DrawRectangle( Pens.DarkGray, ClientRectangle );
            }

        /// <summary>
        /// Cancelling goes through Hide, so it also clears the message and drops the stored
        /// callback.
        /// </summary>
        private void HandleCancelClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
            Hide();
            }

        /// <summary>
        ///     Shows the panel with specified message and depending on
        ///     handler either with or without "proceed" option.
        /// </summary>
        /// <param name="message">Message to be displayed.</param>
        /// <param name="proceedHandler">Handler invoked when user decides to proceed or null.</param>
        public void Show( string message, MethodInvoker proceedHandler ) {
            Message= message;
            _proceedHandler= proceedHandler;
            Visible= true;
            // Both links depend on the callback: when it is null, neither the proceed link nor the
            // cancel link is shown.
            llProceed.Visible= !( proceedHandler == null );
            llCancel.Visible= !( proceedHandler == null );
            }

        /// <summary>
        ///     Hides the panel.
        /// </summary>
        public void Hide() {
            Message= string.Empty;
            Visible= false;
            _proceedHandler= null;
            }

        /// <summary>
        /// The panel is not hidden here; it stays visible after the callback runs.
        /// </summary>
        private void HandleProceedClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
            if( _proceedHandler != null ) {
                _proceedHandler.Invoke();
                }
            }

        /// <summary>
        ///     Sets the progress bar progress in percents.
        /// </summary>
        /// <param name="progress">Progress in percents. If the value is not within 0-100 range
        /// the control will be hidden.</param>
        public void SetProgress( int progress ) {
            // The bar shows only when the value is strictly between 0 and 100, so 0 and 100 both
            // hide it. The value is still clamped, e.g. 150 becomes Maximum and -5 becomes
            // Minimum.
            pbProgress.Visible= ( progress > 0 ) && ( progress < 100 );
            pbProgress.Value= Math.Max( pbProgress.Minimum, Math.Min( pbProgress.Maximum, progress ) );
            }

        protected override void Dispose( bool disposing ) {
            if( disposing && components != null ) {
                components.Dispose();
                }
            base.Dispose( disposing );
            }

        /// <summary>
        /// The table puts the icon in column 0, the message in 1, the progress bar in 2, proceed in
        /// 4 and cancel in 5. Layout stays suspended while resources are applied.
        /// </summary>
        private void InitializeComponent() {
            var resources= new ComponentResourceManager( typeof( MonitPanel ) );
            llCancel= new LinkLabel();
            tableLayoutPanel1= new TableLayoutPanel();
            lblMessage= new Label();
            llProceed= new LinkLabel();
            pictureBox1= new PictureBox();
            pbProgress= new ProgressBar();
            tableLayoutPanel1.SuspendLayout();
            ( ( ISupportInitialize )pictureBox1 ).BeginInit();
            SuspendLayout();
            resources.ApplyResources( llCancel, "llCancel" );
            llCancel.LinkColor= Color.FromArgb( 64, 64, 64 );
            llCancel.Name= "llCancel";
            llCancel.TabStop= true;
            llCancel.LinkClicked+= HandleCancelClicked;
            tableLayoutPanel1.BackColor= Color.Transparent;
            resources.ApplyResources( tableLayoutPanel1, "tableLayoutPanel1" );
            tableLayoutPanel1.Controls.Add( llCancel, 5, 0 );
            tableLayoutPanel1.Controls.Add( lblMessage, 1, 0 );
            tableLayoutPanel1.Controls.Add( llProceed, 4, 0 );
            tableLayoutPanel1.Controls.Add( pictureBox1, 0, 0 );
            tableLayoutPanel1.Controls.Add( pbProgress, 2, 0 );
            tableLayoutPanel1.Name= "tableLayoutPanel1";
            resources.ApplyResources( lblMessage, "lblMessage" );
            lblMessage.AutoEllipsis= true;
            lblMessage.ForeColor= Color.FromArgb( 64, 64, 64 );
            lblMessage.Name= "lblMessage";
            resources.ApplyResources( llProceed, "llProceed" );
            llProceed.LinkColor= Color.FromArgb( 64, 64, 64 );
            llProceed.Name= "llProceed";
            llProceed.TabStop= true;
            llProceed.LinkClicked+= HandleProceedClicked;
            pictureBox1.Image= Resources.Information;
            resources.ApplyResources( pictureBox1, "pictureBox1" );
            pictureBox1.Name= "pictureBox1";
            pictureBox1.TabStop= false;
            resources.ApplyResources( pbProgress, "pbProgress" );
            pbProgress.Name= "pbProgress";
            resources.ApplyResources( this, "$this" );
            AutoScaleMode= AutoScaleMode.Font;
            Controls.Add( tableLayoutPanel1 );
            Name= "MonitPanel";
            tableLayoutPanel1.ResumeLayout( false );
            tableLayoutPanel1.PerformLayout();
            ( ( ISupportInitialize )pictureBox1 ).EndInit();
            ResumeLayout( false );
            }
        }
    }
