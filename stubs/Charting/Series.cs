// Stand-in for System.Windows.Forms.DataVisualization.Charting: a series and its data points.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series
    {
        internal Chart Chart;
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();
        private SeriesChartType chartType = SeriesChartType.Column;

        public Series(string name)
        {
            Name = name;
            Points = new DataPointCollection(this);
        }

        public string Name { get; set; }
        public DataPointCollection Points { get; private set; }

        /// <summary>
        /// Name of the chart area the series belongs to; its 3D switch applies to the series.
        /// </summary>
        public string ChartArea { get; set; }
        public Color BorderColor { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }

        public SeriesChartType ChartType
        {
            get { return chartType; }
            set
            {
                chartType = value;
                Repaint();
            }
        }

        /// <summary>
        /// Custom drawing properties (e.g. "PieLabelStyle"); kept but not used by the drawing.
        /// </summary>
        public string this[string name]
        {
            get
            {
                string value;
                return customProperties.TryGetValue(name, out value) ? value : null;
            }
            set { customProperties[name] = value; }
        }

        internal void Repaint()
        {
            if (Chart != null)
                Chart.Repaint();
        }
    }

    public class DataPoint
    {
        internal Series Series;
        private Color color;

        public DataPoint()
        {
            YValues = new double[] { 0 };
        }

        public string Name { get; set; }
        public string AxisLabel { get; set; }

        /// <summary>
        /// Text drawn next to the point; AxisLabel is drawn when it is not set.
        /// </summary>
        public string Label { get; set; }
        public string ToolTip { get; set; }
        public double[] YValues { get; set; }

        /// <summary>
        /// Fill colour of the point; when empty the chart picks one by the point's position.
        /// </summary>
        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                Repaint();
            }
        }

        /// <summary>
        /// The X value only names a category here (points are drawn in order); the Y values are
        /// stored as numbers.
        /// </summary>
        public void SetValueXY(object xValue, params object[] yValue)
        {
            YValues = Array.ConvertAll(yValue, value => Convert.ToDouble(value));
            Repaint();
        }

        private void Repaint()
        {
            if (Series != null)
                Series.Repaint();
        }
    }
}
