// Stand-in for System.Windows.Forms.DataVisualization.Charting: the enumerations the chart view uses.
using System;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// These enums hold only the members in use, and their numbers can differ from the library's.
    /// </summary>
    public enum SeriesChartType
    {
        Bar,
        Column,
        Pie,
        Doughnut
    }

    public enum ChartValueType
    {
        Auto,
        String,
        Int32
    }

    public enum Docking
    {
        Top
    }

    public enum AxisEnabled
    {
        Auto,
        True,
        False
    }

    [Flags]
    public enum LabelAutoFitStyles
    {
        None = 0,
        IncreaseFont = 1,
        DecreaseFont = 2,
        LabelsAngleStep90 = 4,
        WordWrap = 8
    }

    public enum ChartDashStyle
    {
        NotSet,
        Solid
    }

    public enum BorderSkinStyle
    {
        None,
        Emboss
    }
}
