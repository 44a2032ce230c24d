// Stand-in for Syncfusion's WinForms chart (a paid library that can't be had here): only the members this program calls, drawn with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartSeries
    {
        internal ChartControl Chart;
        private ChartAxis yAxis;

        public ChartSeries() : this(string.Empty)
        {
        }

        public ChartSeries(string name) : this(name, ChartSeriesType.Line)
        {
        }

        public ChartSeries(string name, ChartSeriesType type)
        {
            Name = name;
            Type = type;
            Visible = true;
            NumberOfHistogramIntervals = 10;
            Points = new ChartPointCollection(this);
            Style = new ChartSeriesStyle();
        }

        public ChartAxis ActualYAxis
        {
            get { return YAxis; }
        }

        public string Name { get; set; }

        /// <summary>Number of bins a Histogram series counts its Y values into.</summary>
        public int NumberOfHistogramIntervals { get; set; }

        public ChartPointCollection Points { get; private set; }

        public ChartSeriesStyle Style { get; private set; }

        public string Text { get; set; }

        public ChartSeriesType Type { get; set; }

        public bool Visible { get; set; }

        /// <summary>The chart's primary X axis once the series is on a chart.</summary>
        public ChartAxis XAxis
        {
            get { return Chart != null ? Chart.PrimaryXAxis : null; }
        }

        public ChartAxis YAxis
        {
            get { return yAxis ?? (Chart != null ? Chart.PrimaryYAxis : null); }
            set { yAxis = value; }
        }

        internal string LegendText
        {
            get { return string.IsNullOrEmpty(Text) ? Name : Text; }
        }

        /// <summary>
        /// Counts the Y values into NumberOfHistogramIntervals equal bins from min to max (a value
        /// equal to max goes to the last bin; values outside are not counted).
        /// </summary>
        internal int[] HistogramBins(double min, double max)
        {
            int[] bins = new int[Math.Max(1, NumberOfHistogramIntervals)];
            if (!(max > min))
                return bins;
            foreach (ChartPoint point in Points.Snapshot())
            {
                double value = point.YValues[0];
                if (value < min || value > max)
                    continue;
                int bin = (int)((value - min) / (max - min) * bins.Length);
                bins[Math.Min(bin, bins.Length - 1)]++;
            }
            return bins;
        }
    }

    public class ChartPoint
    {
        // The collection that holds this point; it repaints the chart when a value changes.
        internal ChartPointCollection Owner;
        private double x;

        public ChartPoint(double x, double y) : this(x, new double[] { y })
        {
        }

        internal ChartPoint(double x, double[] yValues)
        {
            X = x;
            YValues = new ChartPointValues(this, yValues);
        }

        /// <summary>The X value; a date is kept as its OLE automation date.</summary>
        public double X
        {
            get { return x; }
            set { x = value; Changed(); }
        }

        public ChartPointValues YValues { get; private set; }

        internal void Changed()
        {
            if (Owner != null)
                Owner.Changed();
        }
    }

    /// <summary>The Y values of a point; setting one repaints the chart.</summary>
    public class ChartPointValues
    {
        private readonly ChartPoint point;
        private readonly double[] values;

        internal ChartPointValues(ChartPoint point, double[] values)
        {
            this.point = point;
            this.values = values;
        }

        public double this[int index]
        {
            get { return values[index]; }
            set { values[index] = value; point.Changed(); }
        }
    }

    public class ChartPointCollection : IEnumerable<ChartPoint>
    {
        private readonly List<ChartPoint> list = new List<ChartPoint>();
        private readonly ChartSeries series;

        internal ChartPointCollection(ChartSeries series)
        {
            this.series = series;
        }

        public int Count
        {
            get { lock (list) return list.Count; }
        }

        public ChartPoint this[int index]
        {
            get { lock (list) return list[index]; }
        }

        public void Add(double x, double y)
        {
            Add(new ChartPoint(x, y));
        }

        public void Add(DateTime x, double y)
        {
            Add(new ChartPoint(x.ToOADate(), y));
        }

        public void Add(double x, double[] yValues)
        {
            Add(new ChartPoint(x, yValues));
        }

        public void Add(ChartPoint point)
        {
            point.Owner = this;
            lock (list) list.Add(point);
            Changed();
        }

        public void Insert(int index, ChartPoint point)
        {
            point.Owner = this;
            lock (list) list.Insert(index, point);
            Changed();
        }

        public void RemoveAt(int index)
        {
            lock (list) list.RemoveAt(index);
            Changed();
        }

        public void Clear()
        {
            lock (list) list.Clear();
            Changed();
        }

        public IEnumerator<ChartPoint> GetEnumerator()
        {
            return ((IEnumerable<ChartPoint>)Snapshot()).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal ChartPoint[] Snapshot()
        {
            lock (list) return list.ToArray();
        }

        internal void Changed()
        {
            if (series.Chart != null)
                series.Chart.DataChanged();
        }
    }

    public class ChartSeriesCollection : IEnumerable<ChartSeries>
    {
        internal readonly List<ChartSeries> list = new List<ChartSeries>();
        private readonly ChartControl chart;

        internal ChartSeriesCollection(ChartControl chart)
        {
            this.chart = chart;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public int VisibleCount
        {
            get { return list.FindAll(s => s.Visible).Count; }
        }

        public ChartSeries this[int index]
        {
            get { return list[index]; }
        }

        public void Add(ChartSeries series)
        {
            series.Chart = chart;
            list.Add(series);
            chart.DataChanged();
        }

        public void RemoveAt(int index)
        {
            list[index].Chart = null;
            list.RemoveAt(index);
            chart.DataChanged();
        }

        public void Clear()
        {
            foreach (ChartSeries series in list)
                series.Chart = null;
            list.Clear();
            chart.DataChanged();
        }

        public IEnumerator<ChartSeries> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public class ChartSeriesStyle
    {
        internal ChartSeriesStyle()
        {
            Border = new ChartSeriesBorder();
            Symbol = new ChartSymbol();
        }

        /// <summary>Colour of the line or columns; the chart's palette when not set.</summary>
        public BrushInfo Interior { get; set; }

        public ChartSeriesBorder Border { get; private set; }

        public bool DisplayShadow { get; set; }

        public ChartSymbol Symbol { get; private set; }
    }

    public class ChartSeriesBorder
    {
        internal ChartSeriesBorder()
        {
            Width = 1F;
        }

        /// <summary>Width of the series' line.</summary>
        public float Width { get; set; }
    }

    public class ChartSymbol
    {
        internal ChartSymbol()
        {
            Border = new ChartSymbolBorder();
        }

        public ChartSymbolShape Shape { get; set; }

        public Color Color { get; set; }

        public ChartSymbolBorder Border { get; private set; }
    }

    public class ChartSymbolBorder
    {
        public Color Color { get; set; }
    }

    public class ChartModel
    {
        public ChartSeries NewSeries(string name, ChartSeriesType type)
        {
            return new ChartSeries(name, type);
        }
    }
}
