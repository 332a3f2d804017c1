// Stand-in for BSE.Windows.Forms: a collapsible panel with a caption (image, text, expand icon)
// drawn on a plain Windows Forms panel.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    public enum ColorScheme
    {
        Custom
    }

    public enum PanelStyle
    {
        Default
    }

    /// <summary>
    /// A panel with a caption row of CaptionHeight showing Image, Text and an expand icon. A click
    /// on the icon toggles Expand. Collapsed, a panel docked left or right shrinks to a strip
    /// CaptionHeight wide with the caption written downwards; any other panel shrinks to its
    /// caption row. The expanded size comes back on expanding. Child controls are laid out below
    /// the caption.
    /// </summary>
    public class Panel : System.Windows.Forms.Panel
    {
        private bool _expand = true;
        private int _captionHeight = 25;
        private Size _expandedSize;
        private Image _image;

        public Panel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            CaptionFont = new Font(SystemFonts.CaptionFont, FontStyle.Bold);
            CaptionForeColor = SystemColors.ActiveCaptionText;
            CollapsedCaptionForeColor = SystemColors.ActiveCaptionText;
            ColorCaptionGradientBegin = SystemColors.GradientActiveCaption;
            ColorCaptionGradientEnd = SystemColors.ActiveCaption;
            BorderColor = SystemColors.ControlDark;
            LinearGradientMode = LinearGradientMode.Vertical;
            ShowExpandIcon = true;
            _expandedSize = Size;
        }

        #region Style (kept; the ones drawn are marked)

        /// <summary>Drawn: the outer border.</summary>
        public Color BorderColor { get; set; }

        /// <summary>Drawn: the caption text.</summary>
        public Font CaptionFont { get; set; }

        /// <summary>Drawn: caption text and expand icon while expanded.</summary>
        public Color CaptionForeColor { get; set; }

        /// <summary>Drawn: caption text and expand icon while collapsed.</summary>
        public Color CollapsedCaptionForeColor { get; set; }

        /// <summary>Drawn: caption gradient start.</summary>
        public Color ColorCaptionGradientBegin { get; set; }

        /// <summary>Drawn: caption gradient end.</summary>
        public Color ColorCaptionGradientEnd { get; set; }

        public Color ColorCaptionGradientMiddle { get; set; }

        /// <summary>Drawn: content gradient start (when not empty).</summary>
        public Color ColorContentPanelGradientBegin { get; set; }

        /// <summary>Drawn: content gradient end (when not empty).</summary>
        public Color ColorContentPanelGradientEnd { get; set; }

        /// <summary>Drawn: direction of both gradients.</summary>
        public LinearGradientMode LinearGradientMode { get; set; }

        public Color CloseIconForeColor { get; set; }

        public Color InnerBorderColor { get; set; }

        public ColorScheme ColorScheme { get; set; }

        public PanelStyle PanelStyle { get; set; }

        public bool ShowTransparentBackground { get; set; }

        public bool ShowXPanderPanelProfessionalStyle { get; set; }

        #endregion

        public int CaptionHeight
        {
            get { return _captionHeight; }
            set { _captionHeight = value; PerformLayout(); Invalidate(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        public bool ShowExpandIcon { get; set; }

        public bool Expand
        {
            get { return _expand; }
            set
            {
                if (_expand == value)
                    return;

                _expand = value;
                // Collapsing: SetBoundsCore remembers the current size and swaps in the collapsed
                // one. Expanding: the remembered size comes back.
                Size size = _expand ? _expandedSize : Size;
                SetBoundsCore(Left, Top, size.Width, size.Height, BoundsSpecified.Size);
                PerformLayout();
                if (Parent != null)
                    Parent.PerformLayout();
                Invalidate();
            }
        }

        /// <summary>
        /// Below the caption and inside the border; empty while collapsed, so the content is
        /// hidden.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                if (!_expand)
                    return new Rectangle(1, _captionHeight, 0, 0);

                return new Rectangle(1, _captionHeight, Math.Max(0, ClientSize.Width - 2), Math.Max(0, ClientSize.Height - _captionHeight - 1));
            }
        }

        private bool IsSideDocked
        {
            get { return Dock == DockStyle.Left || Dock == DockStyle.Right; }
        }

        /// <summary>
        /// Remembers the expanded size, and holds a collapsed panel at its collapsed size: a size
        /// asked for while collapsed becomes the size to expand to. A size no larger than the
        /// collapsed one is never remembered.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (width > _captionHeight)
                _expandedSize.Width = width;
            if (height > _captionHeight)
                _expandedSize.Height = height;

            if (!_expand)
            {
                if (IsSideDocked)
                    width = _captionHeight;
                else
                    height = _captionHeight;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ShowExpandIcon && e.Button == MouseButtons.Left && GetExpandIconBounds().Contains(e.Location))
                Expand = !Expand;
        }

        /// <summary>
        /// At the right end of the caption row; at the top of a collapsed side strip.
        /// </summary>
        private Rectangle GetExpandIconBounds()
        {
            if (!_expand && IsSideDocked)
                return new Rectangle(0, 0, Width, _captionHeight);

            return new Rectangle(Width - _captionHeight, 0, _captionHeight, _captionHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (Width <= 0 || Height <= 0)
                return;

            bool vertical = !_expand && IsSideDocked;
            var caption = vertical ? new Rectangle(0, 0, Width, Height) : new Rectangle(0, 0, Width, _captionHeight);
            Rectangle content = DisplayRectangle;
            if (content.Width > 0 && content.Height > 0 && ColorContentPanelGradientBegin != Color.Empty)
            {
                using (var brush = new LinearGradientBrush(content, ColorContentPanelGradientBegin, ColorContentPanelGradientEnd, LinearGradientMode))
                {
                    g.FillRectangle(brush, content);
                }
            }
            // A collapsed caption is drawn light, in the content colors, for CollapsedCaptionForeColor.
            bool light = !_expand && ColorContentPanelGradientBegin != Color.Empty;
            using (var brush = new LinearGradientBrush(caption, light ? ColorContentPanelGradientBegin : ColorCaptionGradientBegin,
                light ? ColorContentPanelGradientEnd : ColorCaptionGradientEnd, vertical ? LinearGradientMode.Horizontal : LinearGradientMode))
            {
                g.FillRectangle(brush, caption);
            }

            Color fore = _expand ? CaptionForeColor : CollapsedCaptionForeColor;
            int iconSize = _captionHeight - 4;
            int textStart = 4;
            if (_image != null)
            {
                if (vertical)
                    g.DrawImage(_image, 2, _captionHeight + 2, iconSize, iconSize);
                else
                    g.DrawImage(_image, 4, 2, iconSize, iconSize);
                textStart += iconSize + 4;
            }

            if (vertical)
            {
                // Written downwards: turn the drawing a quarter clockwise about the strip's corner.
                GraphicsState state = g.Save();
                g.TranslateTransform(Width, 0);
                g.RotateTransform(90);
                var text = new Rectangle(_captionHeight + textStart, 0, Math.Max(0, Height - _captionHeight - textStart), Width);
                TextRenderer.DrawText(g, Text, CaptionFont, text, fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                g.Restore(state);
            }
            else
            {
                int textEnd = ShowExpandIcon ? Width - _captionHeight : Width - 4;
                var text = new Rectangle(textStart, 0, Math.Max(0, textEnd - textStart), _captionHeight);
                TextRenderer.DrawText(g, Text, CaptionFont, text, fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }

            if (ShowExpandIcon)
                DrawExpandIcon(g, GetExpandIconBounds(), fore);

            using (var pen = new Pen(BorderColor))
            {
                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        /// <summary>
        /// A chevron pointing the way the panel will go: up (or towards its docked edge) to
        /// collapse, down (or away from it) to expand.
        /// </summary>
        private void DrawExpandIcon(Graphics g, Rectangle bounds, Color color)
        {
            int cx = bounds.X + bounds.Width / 2;
            int cy = bounds.Y + bounds.Height / 2;
            const int s = 4;
            Point[] points;
            if (IsSideDocked)
            {
                bool pointLeft = _expand == (Dock == DockStyle.Left);
                int d = pointLeft ? -s / 2 : s / 2;
                points = new[] { new Point(cx - d, cy - s), new Point(cx + d, cy), new Point(cx - d, cy + s) };
            }
            else
            {
                int d = _expand ? -s / 2 : s / 2;
                points = new[] { new Point(cx - s, cy - d), new Point(cx, cy + d), new Point(cx + s, cy - d) };
            }
            using (var pen = new Pen(color, 2))
            {
                g.DrawLines(pen, points);
            }
        }
    }
}
