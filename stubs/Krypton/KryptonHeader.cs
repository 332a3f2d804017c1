// Stand-in for ComponentFactory.Krypton.Toolkit: a header bar (image, heading, description and
// clickable button specs) and a header group, drawn on plain Windows Forms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Only three styles exist in this stub, while the Krypton enum also has others, such as
    /// DockActive, Form and Calendar.
    /// </summary>
    public enum HeaderStyle
    {
        Primary,
        Secondary,
        DockInactive
    }

    /// <summary>
    /// The content of a header; every change repaints the header.
    /// </summary>
    public class HeaderValues
    {
        private readonly Control _owner;
        private string _heading = string.Empty;
        private string _description = string.Empty;
        private Image _image;

        public HeaderValues(Control owner)
        {
            _owner = owner;
        }

        public string Heading
        {
            get { return _heading; }
            set { _heading = value ?? string.Empty; _owner.Invalidate(); }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value ?? string.Empty; _owner.Invalidate(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; _owner.Invalidate(); }
        }
    }

    /// <summary>
    /// A button shown at the right end of a header.
    /// </summary>
    public class ButtonSpecAny
    {
        public string Text { get; set; }

        public event EventHandler Click;

        internal void PerformClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Only Add exists in this stub, while the Krypton collection is a full list that can also
    /// count, index and remove specs.
    /// </summary>
    public class ButtonSpecCollection
    {
        private readonly KryptonHeader _owner;

        internal ButtonSpecCollection(KryptonHeader owner)
        {
            _owner = owner;
        }

        public void Add(ButtonSpecAny spec)
        {
            _owner.AddButton(spec);
        }
    }

    /// <summary>
    /// A one-line bar: gradient background by HeaderStyle, then image, bold heading and
    /// description from left to right; button specs are real buttons docked at the right.
    /// </summary>
    public class KryptonHeader : Control
    {
        private HeaderStyle _headerStyle = HeaderStyle.Primary;

        public KryptonHeader()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Values = new HeaderValues(this);
            ButtonSpecs = new ButtonSpecCollection(this);
            Padding = new Padding(2);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HeaderValues Values { get; private set; }

        public ButtonSpecCollection ButtonSpecs { get; private set; }

        public HeaderStyle HeaderStyle
        {
            get { return _headerStyle; }
            set { _headerStyle = value; Invalidate(); }
        }

        protected override Size DefaultSize
        {
            get { return new Size(200, 26); }
        }

        internal void AddButton(ButtonSpecAny spec)
        {
            // Each spec becomes a flat Windows Forms button that copies Text once, so changing the
            // spec's Text after Add leaves the button as it was; Krypton draws specs inside the
            // header itself and follows later changes to them.
            var button = new Button { Text = spec.Text, Dock = DockStyle.Right, AutoSize = true, FlatStyle = FlatStyle.Flat };
            button.Click += delegate { spec.PerformClick(); };
            Controls.Add(button);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = ClientRectangle;
            if (bounds.Width == 0 || bounds.Height == 0)
                return;

            Color back1, back2, fore;
            // Colors are fixed per style in this stub, while Krypton takes them from the current
            // palette.
            switch (HeaderStyle)
            {
                case HeaderStyle.Primary:
                    back1 = Color.FromArgb(84, 141, 212); back2 = Color.FromArgb(35, 88, 160); fore = Color.White;
                    break;
                case HeaderStyle.Secondary:
                    back1 = Color.FromArgb(227, 239, 255); back2 = Color.FromArgb(190, 213, 243); fore = Color.FromArgb(21, 66, 139);
                    break;
                default:
                    back1 = Color.FromArgb(242, 242, 242); back2 = Color.FromArgb(214, 214, 214); fore = Color.Black;
                    break;
            }

            using (var brush = new LinearGradientBrush(bounds, back1, back2, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, bounds);
            }
            using (var pen = new Pen(ControlPaint.Dark(back2)))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, bounds.Width - 1, bounds.Height - 1);
            }

            int x = 4;
            Image image = Values.Image;
            if (image != null)
            {
                int height = Math.Min(image.Height, bounds.Height - 4);
                int width = image.Height == 0 ? 0 : image.Width * height / image.Height;
                e.Graphics.DrawImage(image, x, (bounds.Height - height) / 2, width, height);
                x += width + 4;
            }

            const TextFormatFlags flags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter |
                                          TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, Values.Heading, bold, new Rectangle(x, 0, Math.Max(0, bounds.Width - x), bounds.Height), fore, flags);
                if (Values.Heading.Length > 0)
                    x += TextRenderer.MeasureText(e.Graphics, Values.Heading, bold, Size.Empty, flags).Width + 6;
            }
            TextRenderer.DrawText(e.Graphics, Values.Description, Font, new Rectangle(x, 0, Math.Max(0, bounds.Width - x), bounds.Height), fore, flags);
        }
    }

    /// <summary>
    /// A primary header on top, an optional secondary header at the bottom and a panel between.
    /// </summary>
    public class KryptonHeaderGroup : Control, ISupportInitialize
    {
        private readonly KryptonHeader _primary = new KryptonHeader { Dock = DockStyle.Top };
        private readonly KryptonHeader _secondary = new KryptonHeader { Dock = DockStyle.Bottom, HeaderStyle = HeaderStyle.Secondary };
        private bool _headerVisibleSecondary = true;

        public KryptonHeaderGroup()
        {
            Panel = new KryptonPanel { Dock = DockStyle.Fill };
            // The fill panel goes first (front of the z-order) so it is docked after the headers.
            Controls.Add(Panel);
            Controls.Add(_secondary);
            Controls.Add(_primary);
        }

        public KryptonPanel Panel { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HeaderValues ValuesPrimary
        {
            get { return _primary.Values; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HeaderValues ValuesSecondary
        {
            get { return _secondary.Values; }
        }

        public HeaderStyle HeaderStylePrimary
        {
            get { return _primary.HeaderStyle; }
            set { _primary.HeaderStyle = value; }
        }

        public HeaderStyle HeaderStyleSecondary
        {
            get { return _secondary.HeaderStyle; }
            set { _secondary.HeaderStyle = value; }
        }

        public bool HeaderVisibleSecondary
        {
            get { return _headerVisibleSecondary; }
            set { _headerVisibleSecondary = value; _secondary.Visible = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
