// Stand-in for System.Windows.Forms.DataVisualization.Charting: chart areas, titles, border skin and the element collections.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A chart area; the stand-in draws every series in one plot, so only the 3D switch of the
    /// series' area changes the drawing.
    /// </summary>
    public class ChartArea
    {
        internal Chart Chart;

        public ChartArea()
        {
            AxisX = new Axis();
            Area3DStyle = new ChartArea3DStyle(this);
        }

        public string Name { get; set; }
        public Axis AxisX { get; private set; }
        public ChartArea3DStyle Area3DStyle { get; private set; }
    }

    public class ChartArea3DStyle
    {
        private readonly ChartArea area;
        private bool enable3D;

        internal ChartArea3DStyle(ChartArea area)
        {
            this.area = area;
        }

        public bool Enable3D
        {
            get { return enable3D; }
            set
            {
                enable3D = value;
                if (area.Chart != null)
                    area.Chart.Repaint();
            }
        }
    }

    /// <summary>
    /// Axis settings are kept but not drawn (the stand-in draws no axis labels).
    /// </summary>
    public class Axis
    {
        /// <summary>
        /// Starts false here, whereas the library's axis fits its labels automatically by default.
        /// </summary>
        public bool IsLabelAutoFit { get; set; }
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public AxisEnabled Enabled { get; set; }
    }

    public class Title
    {
        public Title(string text, Docking docking, Font font, Color color)
        {
            Text = text;
            Docking = docking;
            Font = font;
            ForeColor = color;
        }

        public string Text { get; set; }
        public Docking Docking { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
    }

    public class BorderSkin
    {
        public int BorderWidth { get; set; }
        public BorderSkinStyle SkinStyle { get; set; }
    }

    /// <summary>
    /// A list that tells its owner when an item comes or goes, so the chart repaints.
    /// </summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        private readonly Action<T, bool> attach;
        private readonly Action changed;

        internal ChartElementCollection(Action<T, bool> attach, Action changed)
        {
            this.attach = attach;
            this.changed = changed;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            attach(item, true);
            changed();
        }

        protected override void SetItem(int index, T item)
        {
            attach(this[index], false);
            base.SetItem(index, item);
            attach(item, true);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            attach(this[index], false);
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
                attach(item, false);
            base.ClearItems();
            changed();
        }
    }

    public class ChartAreaCollection : ChartElementCollection<ChartArea>
    {
        /// <summary>
        /// Names are not checked here, while the library's chart area and series collections throw
        /// when an item is added whose name is already in the collection.
        /// </summary>
        internal ChartAreaCollection(Chart chart)
            : base((area, on) => area.Chart = on ? chart : null, chart.Repaint)
        {
        }
    }

    public class TitleCollection : ChartElementCollection<Title>
    {
        internal TitleCollection(Chart chart)
            : base((title, on) => { }, chart.Repaint)
        {
        }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        internal SeriesCollection(Chart chart)
            : base((series, on) => series.Chart = on ? chart : null, chart.Repaint)
        {
        }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        internal DataPointCollection(Series series)
            : base((point, on) => point.Series = on ? series : null, series.Repaint)
        {
        }
    }
}
