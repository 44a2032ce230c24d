// Stand-in for Syncfusion's WinForms chart (a paid library that can't be had here): only the members this program calls, drawn with GDI+.
using System;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public enum ChartAlignment { Near }

    public enum ChartAxesLayoutMode { SideBySide, Stacking }

    public enum ChartAxisRangeType { Auto, Set }

    public enum ChartColorPalette { Custom }

    public enum ChartDateTimeIntervalType { MilliSeconds, Seconds, Minutes, Hours, Days, Weeks, Months }

    public enum ChartDock { Bottom, Right }

    public enum ChartDockingFlags { None, Dockable }

    public enum ChartLabelIntersectAction { None, MultipleRows, Rotate, Stagger, Trim }

    public enum ChartLegendRepresentationType { None, Rectangle, RectangleWithTextInCenter, Combined }

    public enum ChartOrientation { Horizontal, Vertical }

    public enum ChartPlacement { Inside, Outside }

    public enum ChartPrintColorMode { CheckPrinter, UseChartSetting }

    // Custom: any place that is no data point.
    public enum ChartRegionType { Custom, DataPoint }

    public enum ChartSeriesType { Line, Column, Histogram }

    // None: no symbol (the stand-in's default).
    public enum ChartSymbolShape { None, Diamond }

    // Double: plain numbers (the stand-in's default).
    public enum ChartValueType { Double, DateTime }

    public delegate void ChartRegionMouseEventHandler(object sender, ChartRegionMouseEventArgs e);

    public class ChartRegion
    {
        internal ChartRegion(ChartRegionType type, int pointIndex)
        {
            Type = type;
            PointIndex = pointIndex;
        }

        public ChartRegionType Type { get; private set; }

        public int PointIndex { get; private set; }
    }

    public class ChartRegionMouseEventArgs : EventArgs
    {
        internal ChartRegionMouseEventArgs(ChartRegion region, Point point)
        {
            Region = region;
            Point = point;
        }

        public ChartRegion Region { get; private set; }

        public Point Point { get; private set; }
    }

    public class ChartMargins
    {
        internal readonly int Left, Top, Right, Bottom;

        public ChartMargins(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public class ChartCommand
    {
        private readonly Action<ChartControl> action;

        internal ChartCommand(Action<ChartControl> action)
        {
            this.action = action;
        }

        public void Execute(ChartControl chart, string parameter)
        {
            action(chart);
        }
    }

    public static class ChartCommands
    {
        // The stand-in keeps no zoom of its own, so resetting it only repaints the set ranges.
        public static ChartCommand ResetZooming
        {
            get { return new ChartCommand(c => c.Redraw(true)); }
        }
    }

    /// <summary>Colour and dash of an axis line or of grid lines.</summary>
    public class ChartLineInfo
    {
        internal ChartLineInfo(Color color)
        {
            ForeColor = color;
        }

        public Color ForeColor { get; set; }

        public System.Drawing.Drawing2D.DashStyle DashStyle { get; set; }
    }

    /// <summary>Border of the legend, toolbar or a title.</summary>
    public class ChartBorder
    {
        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }
    }
}
