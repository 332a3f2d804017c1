using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Views.ChartView
{
    /// <summary>
    /// The chart of the chart tab. With SuppressExceptions set, a paint that fails (e.g. at a size
    /// too small to lay the chart out) leaves the control blank instead of reaching the
    /// unhandled exception dialog on every repaint.
    /// </summary>
    [Author("Jan Nowak")]
    public class SafeChart : Chart
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch (Exception)
            {
                if (!SuppressExceptions)
                    throw;
                e.Graphics.Clear(BackColor);
            }
        }
    }
}
