// Stand-in for Syncfusion's WinForms chart (a paid library that can't be had here): only the members this program calls, drawn with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartAxis
    {
        private ChartDateTimeRange dateTimeRange;

        // Where the last paint put this axis: pixel start and length along it.
        internal float PixelStart, PixelLength;

        // The chart that last painted this axis; it repaints when the range changes.
        internal ChartControl Chart;

        public ChartAxis()
        {
            Range = new ChartAxisRange(this);
            DesiredIntervals = 5;
            DrawGrid = true;
            ForeColor = Color.Black;
            GridLineType = new ChartLineInfo(Color.Gray);
            LineType = new ChartLineInfo(Color.Black);
            MinorGridLineType = new ChartLineInfo(Color.LightGray);
            TickColor = Color.Black;
            TitleAlignment = StringAlignment.Center;
            TitleColor = Color.Black;
        }

        public string DateTimeFormat { get; set; }

        /// <summary>Sets the range to the given dates (kept as OLE automation dates, like DateTime points).</summary>
        public ChartDateTimeRange DateTimeRange
        {
            get { return dateTimeRange; }
            set
            {
                dateTimeRange = value;
                Range.Min = value.From.ToOADate();
                Range.Max = value.To.ToOADate();
                Range.Interval = value.IntervalInDays;
            }
        }

        public int DesiredIntervals { get; set; }

        public bool DrawGrid { get; set; }

        public Font Font { get; set; }

        public bool ForceZero { get; set; }

        public Color ForeColor { get; set; }

        public ChartLineInfo GridLineType { get; private set; }

        /// <summary>
        /// Kept but never read in this stub, so tick labels that collide are drawn over one
        /// another; Syncfusion uses this setting to deal with overlapping labels, for example by
        /// rotating or wrapping them.
        /// </summary>
        public ChartLabelIntersectAction LabelIntersectAction { get; set; }

        public bool LabelRotate { get; set; }

        public int LabelRotateAngle { get; set; }

        public ChartLineInfo LineType { get; private set; }

        public PointF Location { get; internal set; }

        public ChartLineInfo MinorGridLineType { get; private set; }

        public ChartOrientation Orientation { get; set; }

        public ChartAxisRange Range { get; private set; }

        public ChartAxisRangeType RangeType { get; set; }

        public Color TickColor { get; set; }

        public string Title { get; set; }

        public StringAlignment TitleAlignment { get; set; }

        public Color TitleColor { get; set; }

        public ChartValueType ValueType { get; set; }

        internal void RangeChanged()
        {
            RangeType = ChartAxisRangeType.Set;
            if (Chart != null)
                Chart.DataChanged();
        }

        internal string FormatLabel(double value)
        {
            if (ValueType == ChartValueType.DateTime)
                return DateTime.FromOADate(value).ToString(string.IsNullOrEmpty(DateTimeFormat) ? "g" : DateTimeFormat);
            return Math.Round(value, 10).ToString("0.####");
        }

        /// <summary>The tick values from Min to Max (at most 200).</summary>
        internal List<double> Ticks()
        {
            List<double> ticks = new List<double>();
            double min = Range.Min, max = Range.Max, step = Range.Interval;
            if (!(step > 0) || double.IsInfinity(step) || (max - min) / step > 200)
                step = (max - min) / Math.Max(1, DesiredIntervals);
            if (!(step > 0))
                return ticks;
            for (int i = 0; min + i * step <= max + step * 1e-6 && i <= 200; i++)
                ticks.Add(min + i * step);
            return ticks;
        }

        /// <summary>Sets an automatic range around the data, on round numbers unless it holds dates.</summary>
        internal void SetAutoRange(double min, double max)
        {
            if (double.IsInfinity(min) || double.IsNaN(min) || double.IsInfinity(max) || double.IsNaN(max))
            {
                min = 0;
                max = 10;
            }
            if (ForceZero)
            {
                min = Math.Min(min, 0);
                max = Math.Max(max, 0);
            }
            if (max <= min)
            {
                min -= 1;
                max += 1;
            }
            int intervals = Math.Max(1, DesiredIntervals);
            double step = (max - min) / intervals;
            if (ValueType != ChartValueType.DateTime)
            {
                double magnitude = Math.Pow(10, Math.Floor(Math.Log10(step)));
                foreach (double factor in new double[] { 1, 2, 5, 10 })
                {
                    if (magnitude * factor >= step * (1 - 1e-9))
                    {
                        step = magnitude * factor;
                        break;
                    }
                }
                min = Math.Floor(min / step + 1e-9) * step;
                max = Math.Ceiling(max / step - 1e-9) * step;
            }
            Range.SetAll(min, max, step);
        }

        /// <summary>Pixel of a value on this axis, after the last paint's layout.</summary>
        internal float ToPixel(double value)
        {
            double span = Range.Max - Range.Min;
            double fraction = span > 0 ? (value - Range.Min) / span : 0;
            float offset = (float)Math.Max(-1e6, Math.Min(1e6, fraction * PixelLength));
            return Orientation == ChartOrientation.Vertical ? PixelStart - offset : PixelStart + offset;
        }

        internal double FromPixel(float pixel)
        {
            if (PixelLength <= 0)
                return Range.Min;
            float offset = Orientation == ChartOrientation.Vertical ? PixelStart - pixel : pixel - PixelStart;
            return Range.Min + offset / PixelLength * (Range.Max - Range.Min);
        }
    }

    /// <summary>Min, Max and Interval of an axis; setting one of them fixes the range (RangeType Set) and repaints.</summary>
    public class ChartAxisRange
    {
        private readonly ChartAxis axis;
        private double min, max = 10, interval = 2;

        internal ChartAxisRange(ChartAxis axis)
        {
            this.axis = axis;
        }

        public double Min
        {
            get { return min; }
            set { min = value; axis.RangeChanged(); }
        }

        public double Max
        {
            get { return max; }
            set { max = value; axis.RangeChanged(); }
        }

        public double Interval
        {
            get { return interval; }
            set { interval = value; axis.RangeChanged(); }
        }

        public int NumberOfIntervals
        {
            get { return interval > 0 ? (int)Math.Round((max - min) / interval) : 0; }
        }

        internal void SetAll(double min, double max, double interval)
        {
            this.min = min;
            this.max = max;
            this.interval = interval;
        }
    }

    public class ChartDateTimeRange
    {
        internal readonly DateTime From, To;
        internal readonly double IntervalInDays;

        public ChartDateTimeRange(DateTime from, DateTime to, double interval, ChartDateTimeIntervalType type)
        {
            From = from;
            To = to;
            double days;
            switch (type)
            {
                case ChartDateTimeIntervalType.MilliSeconds: days = 1.0 / 86400000; break;
                case ChartDateTimeIntervalType.Seconds: days = 1.0 / 86400; break;
                case ChartDateTimeIntervalType.Minutes: days = 1.0 / 1440; break;
                case ChartDateTimeIntervalType.Hours: days = 1.0 / 24; break;
                case ChartDateTimeIntervalType.Weeks: days = 7; break;
                case ChartDateTimeIntervalType.Months: days = 30.44; break;
                default: days = 1; break;
            }
            IntervalInDays = interval * days;
        }
    }

    public class ChartAxisCollection
    {
        internal readonly List<ChartAxis> list = new List<ChartAxis>();

        public int Count
        {
            get { return list.Count; }
        }

        public ChartAxis this[int index]
        {
            get { return list[index]; }
        }

        public int Add(ChartAxis axis)
        {
            list.Add(axis);
            return list.Count - 1;
        }

        public void Remove(ChartAxis axis)
        {
            list.Remove(axis);
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public void Clear()
        {
            list.Clear();
        }
    }

    /// <summary>A group of Y axes that shares one band of the chart area when the axes are stacked.</summary>
    public class ChartAxisLayout
    {
        public ChartAxisLayout()
        {
            Axes = new ChartAxisCollection();
        }

        public ChartAxisCollection Axes { get; private set; }
    }

    public class ChartAxisLayoutCollection
    {
        internal readonly List<ChartAxisLayout> list = new List<ChartAxisLayout>();

        /// <summary>Pixels between two stacked bands.</summary>
        public int Spacing { get; set; }

        public void Add(ChartAxisLayout layout)
        {
            list.Add(layout);
        }

        public int IndexOf(ChartAxisLayout layout)
        {
            return list.IndexOf(layout);
        }

        public void Remove(ChartAxisLayout layout)
        {
            list.Remove(layout);
        }
    }
}
