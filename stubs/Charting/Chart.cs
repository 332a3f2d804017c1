// Stand-in for System.Windows.Forms.DataVisualization.Charting: a plain chart control that draws its titles and the points of its series.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Draws the titles on top, then each series in its own band: a bar per point for Bar and
    /// Column, a slice per point for Pie and Doughnut, each with its label and value.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        /// <summary>
        /// Points without their own color take these in turn by index, wrapping after eight. The
        /// real Chart's default palette is BrightPastel, with other colors.
        /// </summary>
        private static readonly Color[] Palette =
        {
            Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed,
            Color.MediumPurple, Color.Goldenrod, Color.CadetBlue, Color.Peru
        };

        public Chart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            BorderlineColor = Color.Black;
            BorderlineWidth = 1;
            BorderSkin = new BorderSkin();
            ChartAreas = new ChartAreaCollection(this);
            Titles = new TitleCollection(this);
            Series = new SeriesCollection(this);
        }

        #region Properties

        public ChartAreaCollection ChartAreas { get; private set; }
        public TitleCollection Titles { get; private set; }
        public SeriesCollection Series { get; private set; }

        public Color BorderlineColor { get; set; }
        public ChartDashStyle BorderlineDashStyle { get; set; }
        public int BorderlineWidth { get; set; }
        /// <summary>
        /// Set once here and never read while drawing, so no skin frame appears. The real Chart
        /// draws the frame its SkinStyle selects.
        /// </summary>
        public BorderSkin BorderSkin { get; private set; }
        /// <summary>
        /// Stored only. Nothing here throws or catches by it, unlike the real Chart, where it hides
        /// non-critical errors.
        /// </summary>
        public bool SuppressExceptions { get; set; }

        #endregion

        #region ISupportInitialize

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Repaint();
        }

        #endregion

        /// <summary>
        /// Renders the chart at the control's size and writes it in the given format; a format
        /// with no encoder (e.g. Emf) is written as Png.
        /// </summary>
        public void SaveImage(Stream imageStream, ImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1)))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    Draw(graphics, new Rectangle(Point.Empty, bitmap.Size));

                bool hasEncoder = ImageCodecInfo.GetImageEncoders().Any(codec => codec.FormatID == format.Guid);
                bitmap.Save(imageStream, hasEncoder ? format : ImageFormat.Png);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        /// <summary>
        /// Elements call this when they change; safe from any thread.
        /// </summary>
        internal void Repaint()
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        #region Drawing

        private void Draw(Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush back = new SolidBrush(BackColor))
                g.FillRectangle(back, bounds);

            Rectangle area = Rectangle.Inflate(bounds, -8, -8);
            foreach (Title title in Titles)
            {
                Font font = title.Font ?? Font;
                int height = (int)Math.Ceiling(g.MeasureString(title.Text, font, Math.Max(area.Width, 1)).Height);
                using (Brush brush = new SolidBrush(title.ForeColor))
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
                    g.DrawString(title.Text, font, brush, new RectangleF(area.X, area.Y, area.Width, height), format);
                area = new Rectangle(area.X, area.Y + height + 4, area.Width, area.Height - height - 4);
            }

            if (Series.Count > 0 && area.Width > 0 && area.Height > 0)
            {
                // Every series gets an equal horizontal band of its own, whatever ChartArea it
                // names. The real Chart plots series of one area together on shared axes. For
                // example, a 300-pixel area with 3 series gives three 100-pixel bands.
                int bandHeight = area.Height / Series.Count;
                for (int i = 0; i < Series.Count; i++)
                {
                    Series series = Series[i];
                    Rectangle plot = new Rectangle(area.X, area.Y + i * bandHeight, area.Width, bandHeight);
                    ChartArea chartArea = ChartAreas.FirstOrDefault(a => a.Name == series.ChartArea) ?? ChartAreas.FirstOrDefault();
                    bool threeD = chartArea != null && chartArea.Area3DStyle.Enable3D;

                    if (series.Points.Count == 0)
                        continue;
                    if (series.ChartType == SeriesChartType.Pie || series.ChartType == SeriesChartType.Doughnut)
                        DrawPie(g, series, plot, threeD);
                    else
                        DrawBars(g, series, plot, threeD);
                }
            }

            if (BorderlineDashStyle != ChartDashStyle.NotSet && BorderlineWidth > 0)
            {
                using (Pen pen = new Pen(BorderlineColor, BorderlineWidth))
                {
                    int inset = BorderlineWidth / 2;
                    g.DrawRectangle(pen, bounds.X + inset, bounds.Y + inset,
                        bounds.Width - BorderlineWidth, bounds.Height - BorderlineWidth);
                }
            }
        }

        private void DrawBars(Graphics g, Series series, Rectangle plot, bool threeD)
        {
            bool horizontal = series.ChartType == SeriesChartType.Bar;
            int count = series.Points.Count;
            double max = Math.Max(series.Points.Max(p => ValueOf(p)), 0);
            if (max == 0)
                max = 1;
            float depth = threeD ? 8 : 0;
            int textHeight = Font.Height;

            using (Brush textBrush = new SolidBrush(ForeColor))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            using (StringFormat left = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center })
            {
                if (horizontal)
                {
                    // Labels in a column at the left, bars growing to the right, values after them.
                    float labelWidth = Math.Min(plot.Width / 3f, series.Points.Max(p => g.MeasureString(LabelOf(p), Font).Width) + 6);
                    float valueWidth = series.Points.Max(p => g.MeasureString(ValueText(p), Font).Width) + 6;
                    float baseX = plot.X + labelWidth;
                    float maxLength = Math.Max(plot.Right - valueWidth - depth - baseX, 1);
                    float slot = (float)plot.Height / count;
                    g.DrawLine(Pens.Gray, baseX, plot.Y, baseX, plot.Bottom);

                    for (int i = 0; i < count; i++)
                    {
                        DataPoint point = series.Points[i];
                        float thickness = Math.Max(slot * 0.6f - depth, 1);
                        // Negative values are drawn as zero-length bars, unlike the real Chart,
                        // whose bars for values below zero extend the other way from the axis.
                        float length = (float)(Math.Max(ValueOf(point), 0) / max * maxLength);
                        RectangleF bar = new RectangleF(baseX, plot.Y + i * slot + (slot - thickness + depth) / 2, length, thickness);
                        FillBar(g, series, point, i, bar, depth);

                        RectangleF row = new RectangleF(plot.X, plot.Y + i * slot, labelWidth - 4, slot);
                        g.DrawString(LabelOf(point), Font, textBrush, row, right);
                        g.DrawString(ValueText(point), Font, textBrush, new PointF(bar.Right + depth + 3, bar.Y + bar.Height / 2), left);
                    }
                }
                else
                {
                    // Bars standing on a base line, values above them, labels (two lines) below.
                    float baseY = plot.Bottom - 2 * textHeight - 2;
                    float top = plot.Y + textHeight + depth + 2;
                    float maxLength = Math.Max(baseY - top, 1);
                    float slot = (float)plot.Width / count;
                    g.DrawLine(Pens.Gray, plot.X, baseY, plot.Right, baseY);

                    for (int i = 0; i < count; i++)
                    {
                        DataPoint point = series.Points[i];
                        float thickness = Math.Max(slot * 0.6f - depth, 1);
                        float length = (float)(Math.Max(ValueOf(point), 0) / max * maxLength);
                        RectangleF bar = new RectangleF(plot.X + i * slot + (slot - thickness - depth) / 2, baseY - length, thickness, length);
                        FillBar(g, series, point, i, bar, depth);

                        // Values and labels are drawn for every point. The real Chart shows a
                        // point's value only when IsValueShownAsLabel or a label asks for it.
                        g.DrawString(ValueText(point), Font, textBrush, new RectangleF(plot.X + i * slot, bar.Y - depth - textHeight - 2, slot, textHeight), center);
                        g.DrawString(LabelOf(point), Font, textBrush, new RectangleF(plot.X + i * slot, baseY + 2, slot, 2 * textHeight), center);
                    }
                }
            }
        }

        private void FillBar(Graphics g, Series series, DataPoint point, int index, RectangleF bar, float depth)
        {
            Color color = ColorOf(point, index);
            if (depth > 0)
            {
                // The top and right faces of a box seen from above right.
                using (Brush dark = new SolidBrush(ControlPaint.Dark(color)))
                using (Brush light = new SolidBrush(ControlPaint.Light(color)))
                {
                    g.FillPolygon(light, new[]
                    {
                        new PointF(bar.X, bar.Y), new PointF(bar.X + depth, bar.Y - depth),
                        new PointF(bar.Right + depth, bar.Y - depth), new PointF(bar.Right, bar.Y)
                    });
                    g.FillPolygon(dark, new[]
                    {
                        new PointF(bar.Right, bar.Y), new PointF(bar.Right + depth, bar.Y - depth),
                        new PointF(bar.Right + depth, bar.Bottom - depth), new PointF(bar.Right, bar.Bottom)
                    });
                }
            }

            using (Brush brush = new SolidBrush(color))
                g.FillRectangle(brush, bar);
            if (!series.BorderColor.IsEmpty)
                using (Pen pen = new Pen(series.BorderColor))
                    g.DrawRectangle(pen, bar.X, bar.Y, bar.Width, bar.Height);
        }

        private void DrawPie(Graphics g, Series series, Rectangle plot, bool threeD)
        {
            double total = series.Points.Sum(p => Math.Max(ValueOf(p), 0));
            if (total <= 0)
                return;

            // Room is left around the pie for the labels drawn outside it.
            float diameter = Math.Min(plot.Width * 0.55f, plot.Height - 2 * Font.Height - 16);
            if (diameter <= 10)
                return;
            float height = threeD ? diameter * 0.6f : diameter;
            float depth = threeD ? diameter * 0.08f : 0;
            RectangleF pie = new RectangleF(plot.X + (plot.Width - diameter) / 2,
                                            plot.Y + (plot.Height - height - depth) / 2, diameter, height);
            bool doughnut = series.ChartType == SeriesChartType.Doughnut;

            float[] starts = new float[series.Points.Count];
            float[] sweeps = new float[series.Points.Count];
            float angle = -90;
            for (int i = 0; i < series.Points.Count; i++)
            {
                starts[i] = angle;
                sweeps[i] = (float)(Math.Max(ValueOf(series.Points[i]), 0) / total * 360);
                angle += sweeps[i];
            }

            // The side of a tilted pie: the slices drawn darker, stacked below the top.
            for (int step = (int)depth; step > 0; step--)
            {
                for (int i = 0; i < series.Points.Count; i++)
                {
                    using (Brush dark = new SolidBrush(ControlPaint.Dark(ColorOf(series.Points[i], i))))
                        g.FillPie(dark, pie.X, pie.Y + step, pie.Width, pie.Height, starts[i], sweeps[i]);
                }
            }

            using (Pen border = series.BorderColor.IsEmpty ? null : new Pen(series.BorderColor))
            {
                for (int i = 0; i < series.Points.Count; i++)
                {
                    if (sweeps[i] <= 0)
                        continue;
                    using (Brush brush = new SolidBrush(ColorOf(series.Points[i], i)))
                        g.FillPie(brush, pie.X, pie.Y, pie.Width, pie.Height, starts[i], sweeps[i]);
                    if (border != null)
                        g.DrawPie(border, pie.X, pie.Y, pie.Width, pie.Height, starts[i], sweeps[i]);
                }

                if (doughnut)
                {
                    RectangleF hole = RectangleF.Inflate(pie, -pie.Width / 4, -pie.Height / 4);
                    using (Brush back = new SolidBrush(BackColor))
                        g.FillEllipse(back, hole);
                    if (border != null)
                        g.DrawEllipse(border, hole);
                }
            }

            // Values inside the slices, labels outside them.
            float rx = pie.Width / 2;
            float ry = pie.Height / 2;
            PointF middle = new PointF(pie.X + rx, pie.Y + ry);
            float inner = doughnut ? 0.75f : 0.6f;
            using (Brush textBrush = new SolidBrush(ForeColor))
            using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center })
            {
                for (int i = 0; i < series.Points.Count; i++)
                {
                    if (sweeps[i] <= 0)
                        continue;
                    DataPoint point = series.Points[i];
                    double mid = (starts[i] + sweeps[i] / 2) * Math.PI / 180;
                    float cos = (float)Math.Cos(mid);
                    float sin = (float)Math.Sin(mid);

                    format.Alignment = StringAlignment.Center;
                    g.DrawString(ValueText(point), Font, textBrush,
                        new PointF(middle.X + cos * rx * inner, middle.Y + sin * ry * inner), format);

                    format.Alignment = cos >= 0 ? StringAlignment.Near : StringAlignment.Far;
                    float below = sin > 0 ? depth : 0;
                    g.DrawString(LabelOf(point), Font, textBrush,
                        new PointF(middle.X + cos * (rx + 8), middle.Y + sin * (ry + 8) + below), format);
                }
            }
        }

        private static double ValueOf(DataPoint point)
        {
            return point.YValues != null && point.YValues.Length > 0 ? point.YValues[0] : 0;
        }

        private static string ValueText(DataPoint point)
        {
            return ValueOf(point).ToString();
        }

        private static string LabelOf(DataPoint point)
        {
            // Label text is drawn as written. The real Chart also replaces keywords such as #VALY
            // in it.
            return point.Label ?? point.AxisLabel ?? string.Empty;
        }

        private static Color ColorOf(DataPoint point, int index)
        {
            return point.Color.IsEmpty ? Palette[index % Palette.Length] : point.Color;
        }

        #endregion
    }
}
