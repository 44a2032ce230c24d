// Stand-in for Syncfusion's WinForms chart (a paid library that can't be had here): only the members this program calls, drawn with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    /// <summary>
    /// Keeps series, axes, legend, titles and toolbar, and paints them: the series as lines, columns
    /// or histogram bins scaled to their axes (an axis left on RangeType Auto takes its range from
    /// the points).
    /// </summary>
    public class ChartControl : Control
    {
        private static readonly Color[] defaultPalette =
        {
            Color.RoyalBlue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal, Color.Brown, Color.Magenta
        };

        private readonly ToolTip toolTip = new ToolTip();
        // What the last paint drew where, for the mouse.
        private List<KeyValuePair<ChartToolBarItem, Rectangle>> toolBarRects = new List<KeyValuePair<ChartToolBarItem, Rectangle>>();
        private readonly List<KeyValuePair<ChartSeries, Rectangle>> legendBoxes = new List<KeyValuePair<ChartSeries, Rectangle>>();
        private readonly List<KeyValuePair<int, PointF>> pointHits = new List<KeyValuePair<int, PointF>>();
        private ChartToolBarItem pressedItem, hoveredItem;
        private Point mouseDownAt;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            PrimaryXAxis = new ChartAxis();
            PrimaryYAxis = new ChartAxis { Orientation = ChartOrientation.Vertical };
            Axes = new ChartAxisCollection();
            Axes.Add(PrimaryXAxis);
            Axes.Add(PrimaryYAxis);
            BorderAppearance = new ChartBorderAppearance();
            ChartArea = new ChartArea(this);
            CustomPalette = new Color[0];
            CustomPoints = new ChartCustomPointCollection();
            ElementsSpacing = 5;
            Legend = new ChartLegend();
            Model = new ChartModel();
            PrintDocument = new ChartPrintDocument(this);
            Series = new ChartSeriesCollection(this);
            ShowLegend = true;
            Title = new ChartTitle();
            Titles = new ChartTitleCollection();
            ToolBar = new ChartToolBar();
        }

        public event ChartRegionMouseEventHandler ChartRegionClick;
        public event ChartRegionMouseEventHandler ChartRegionMouseDown;
        public event ChartRegionMouseEventHandler ChartRegionMouseMove;
        public event ChartRegionMouseEventHandler ChartRegionMouseUp;

        public bool AddRandomSeries { get; set; }

        public ChartAxisCollection Axes { get; private set; }

        public BrushInfo BackInterior { get; set; }

        public ChartBorderAppearance BorderAppearance { get; private set; }

        public ChartArea ChartArea { get; private set; }

        public ChartMargins ChartAreaMargins { get; set; }

        /// <summary>Fill of the plot area.</summary>
        public BrushInfo ChartInterior { get; set; }

        /// <summary>Colours of series that have no Style.Interior, in series order.</summary>
        public Color[] CustomPalette { get; set; }

        public ChartCustomPointCollection CustomPoints { get; private set; }

        public int ElementsSpacing { get; set; }

        /// <summary>
        /// The zoom switches are stored but never read in this stub, which doesn't zoom at all;
        /// Syncfusion lets the user zoom the axes when they are on.
        /// </summary>
        public bool EnableXZooming { get; set; }

        public bool EnableYZooming { get; set; }

        public ChartLegend Legend { get; private set; }

        public ChartDock LegendPosition
        {
            get { return Legend.Position; }
            set { Legend.Position = value; }
        }

        public ChartPlacement LegendsPlacement { get; set; }

        public ChartModel Model { get; private set; }

        public ChartColorPalette Palette { get; set; }

        public ChartAxis PrimaryXAxis { get; private set; }

        public ChartAxis PrimaryYAxis { get; private set; }

        public ChartPrintColorMode PrintColorMode
        {
            get { return PrintDocument.ColorMode; }
            set { PrintDocument.ColorMode = value; }
        }

        public ChartPrintDocument PrintDocument { get; private set; }

        public ChartSeriesCollection Series { get; private set; }

        public bool ShowLegend { get; set; }

        public bool ShowToolbar { get; set; }

        public bool ShowToolTips { get; set; }

        public float Spacing { get; set; }

        public float SpacingBetweenSeries { get; set; }

        public StringAlignment TextAlignment { get; set; }

        public ChartTitle Title { get; private set; }

        public ChartTitleCollection Titles { get; private set; }

        public ChartToolBar ToolBar { get; private set; }

        public Keys ZoomDown { get; set; }

        public Keys ZoomIn { get; set; }

        public Keys ZoomLeft { get; set; }

        public Keys ZoomOut { get; set; }

        public Keys ZoomRight { get; set; }

        public Keys ZoomUp { get; set; }

        public void Redraw(bool now)
        {
            if (now)
                Refresh();
            else
                Invalidate();
        }

        /// <summary>Points, series or an axis range changed: repaint (from any thread).</summary>
        internal void DataChanged()
        {
            if (!IsHandleCreated || IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mouseDownAt = e.Location;
            pressedItem = ItemAt(e.Location);
            if (pressedItem != null)
                return;
            foreach (KeyValuePair<ChartSeries, Rectangle> box in legendBoxes)
            {
                if (box.Value.Contains(e.Location))
                {
                    box.Key.Visible = !box.Key.Visible;
                    Invalidate();
                    return;
                }
            }
            Raise(ChartRegionMouseDown, e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ChartToolBarItem item = ItemAt(e.Location);
            if (item != hoveredItem)
            {
                hoveredItem = item;
                toolTip.SetToolTip(this, item != null ? item.ToolTip : null);
                Invalidate();
            }
            if (item == null)
                Raise(ChartRegionMouseMove, e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (pressedItem != null)
            {
                ChartToolBarItem item = pressedItem;
                pressedItem = null;
                if (ItemAt(e.Location) == item && !(item is ChartToolBarSplitter))
                    ToolBar.RaiseItemClick(item);
                return;
            }
            Raise(ChartRegionMouseUp, e.Location);
            // A press and release at one place (not a drag) is a click.
            if (Math.Abs(e.X - mouseDownAt.X) <= 3 && Math.Abs(e.Y - mouseDownAt.Y) <= 3)
                Raise(ChartRegionClick, e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hoveredItem != null)
            {
                hoveredItem = null;
                Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }

        private ChartToolBarItem ItemAt(Point location)
        {
            foreach (KeyValuePair<ChartToolBarItem, Rectangle> rect in toolBarRects)
                if (rect.Value.Contains(location))
                    return rect.Key;
            return null;
        }

        private void Raise(ChartRegionMouseEventHandler handler, Point location)
        {
            if (handler == null)
                return;
            // The nearest drawn point within 6 pixels is a data point region; anywhere else is Custom.
            int index = -1;
            double best = 36;
            foreach (KeyValuePair<int, PointF> hit in pointHits)
            {
                double dx = hit.Value.X - location.X, dy = hit.Value.Y - location.Y;
                if (dx * dx + dy * dy <= best)
                {
                    best = dx * dx + dy * dy;
                    index = hit.Key;
                }
            }
            ChartRegion region = new ChartRegion(index >= 0 ? ChartRegionType.DataPoint : ChartRegionType.Custom, index);
            handler(this, new ChartRegionMouseEventArgs(region, location));
        }

        internal Color SeriesColor(ChartSeries series, int index)
        {
            if (series.Style.Interior != null)
                return series.Style.Interior.Color;
            Color[] palette = CustomPalette != null && CustomPalette.Length > 0 ? CustomPalette : defaultPalette;
            return palette[index % palette.Length];
        }

        /// <summary>Paints the chart into bounds; on screen it also notes where toolbar, legend and points are.</summary>
        internal void Draw(Graphics g, Rectangle bounds, bool screen)
        {
            int gap = Math.Max(0, ElementsSpacing);
            Font font = Font;
            using (Brush back = new SolidBrush(BackInterior != null ? BackInterior.Color : BackColor))
                g.FillRectangle(back, bounds);
            if (screen)
            {
                toolBarRects.Clear();
                legendBoxes.Clear();
                pointHits.Clear();
            }
            int top = bounds.Top + gap;
            if (screen && ShowToolbar && ToolBar.Visible)
            {
                Rectangle barBounds;
                toolBarRects = ToolBar.Layout(g, font, bounds.Location, out barBounds);
                DrawToolBar(g, font, barBounds);
                top = Math.Max(top, barBounds.Bottom + gap);
            }

            // Titles: the chart's Title (its text, else the control's Text), then the others.
            List<ChartTitle> titles = new List<ChartTitle> { Title };
            foreach (ChartTitle title in Titles.list)
                if (!titles.Contains(title))
                    titles.Add(title);
            using (Font titleFont = new Font(font.FontFamily, font.Size + 2, FontStyle.Bold))
            {
                foreach (ChartTitle title in titles)
                {
                    string text = title == Title && string.IsNullOrEmpty(title.Text) ? Text : title.Text;
                    if (string.IsNullOrEmpty(text))
                        continue;
                    Size size = Size.Ceiling(g.MeasureString(text, titleFont));
                    Rectangle rect = new Rectangle(bounds.Left + gap, top, size.Width + 4, size.Height + 2);
                    if (!title.Border.BackColor.IsEmpty)
                        using (Brush brush = new SolidBrush(title.Border.BackColor))
                            g.FillRectangle(brush, rect);
                    if (!title.Border.ForeColor.IsEmpty)
                        using (Pen pen = new Pen(title.Border.ForeColor))
                            g.DrawRectangle(pen, rect);
                    using (Brush brush = new SolidBrush(title.ForeColor.IsEmpty ? ForeColor : title.ForeColor))
                        g.DrawString(text, titleFont, brush, rect.Left + 2, rect.Top + 1);
                    top = rect.Bottom + gap;
                }
            }

            Rectangle area = new Rectangle(bounds.Left + gap, top, bounds.Width - 2 * gap, bounds.Bottom - gap - top);

            // Legend: reserve its place when it stands outside the chart area.
            List<ChartSeries> legendSeries = new List<ChartSeries>();
            foreach (ChartSeries series in Series)
                if (series.Visible || Legend.VisibleCheckBox)
                    legendSeries.Add(series);
            Font legendFont = Legend.Font ?? font;
            Size legendSize = Size.Empty;
            bool showLegend = ShowLegend && Legend.Visible && legendSeries.Count > 0;
            if (showLegend)
            {
                legendSize = LegendSize(g, legendFont, legendSeries);
                if (LegendsPlacement == ChartPlacement.Outside && Legend.Position == ChartDock.Right)
                    area.Width -= legendSize.Width + gap;
                else if (LegendsPlacement == ChartPlacement.Outside)
                    area.Height -= legendSize.Height + gap;
            }
            Rectangle outer = area;
            if (ChartAreaMargins != null)
                area = Rectangle.FromLTRB(area.Left + ChartAreaMargins.Left, area.Top + ChartAreaMargins.Top,
                    area.Right - ChartAreaMargins.Right, area.Bottom - ChartAreaMargins.Bottom);
            if (area.Width > 20 && area.Height > 20)
                DrawArea(g, font, area, screen);
            if (showLegend)
            {
                Rectangle plot = ChartArea.PlotBounds;
                Point at;
                // Only ChartDock.Right is placed at the side here; every other Position, Left and
                // Top included, puts the legend below the chart. Syncfusion docks the legend on
                // the side that Position names.
                if (LegendsPlacement == ChartPlacement.Outside && Legend.Position == ChartDock.Right)
                    at = new Point(outer.Right + gap, outer.Top + (outer.Height - legendSize.Height) / 2);
                else if (LegendsPlacement == ChartPlacement.Outside)
                    at = new Point(outer.Left + (outer.Width - legendSize.Width) / 2, outer.Bottom + gap);
                else if (Legend.Position == ChartDock.Right)
                    at = new Point(plot.Right - legendSize.Width - 4, plot.Top + 4);
                else
                    at = new Point(plot.Left + (plot.Width - legendSize.Width) / 2, plot.Bottom - legendSize.Height - 4);
                DrawLegend(g, legendFont, new Rectangle(at, legendSize), legendSeries, screen);
            }
        }

        private void DrawToolBar(Graphics g, Font font, Rectangle barBounds)
        {
            using (Brush back = new SolidBrush(ToolBar.BackColor))
                g.FillRectangle(back, barBounds);
            using (Pen border = new Pen(ToolBar.Border.ForeColor))
                g.DrawRectangle(border, barBounds);
            foreach (KeyValuePair<ChartToolBarItem, Rectangle> rect in toolBarRects)
            {
                Rectangle r = rect.Value;
                if (rect.Key is ChartToolBarSplitter)
                {
                    g.DrawLine(SystemPens.ControlDark, r.Left + r.Width / 2, r.Top + 2, r.Left + r.Width / 2, r.Bottom - 2);
                    continue;
                }
                if (rect.Key == hoveredItem)
                    ControlPaint.DrawBorder3D(g, r, rect.Key == pressedItem ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
                if (rect.Key.Image != null)
                {
                    int side = Math.Min(r.Width, r.Height) - 6;
                    g.DrawImage(rect.Key.Image, r.Left + (r.Width - side) / 2, r.Top + (r.Height - side) / 2, side, side);
                }
                else
                {
                    TextRenderer.DrawText(g, rect.Key.Caption, font, r, ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }

        private static void Extent(ref double min, ref double max, double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return;
            min = Math.Min(min, value);
            max = Math.Max(max, value);
        }

        /// <summary>The X range a histogram series counts over: its set axis range, else its values' span.</summary>
        private static void HistogramRange(ChartSeries series, ChartPoint[] points, out double min, out double max)
        {
            if (series.XAxis.RangeType == ChartAxisRangeType.Set)
            {
                min = series.XAxis.Range.Min;
                max = series.XAxis.Range.Max;
                return;
            }
            min = double.MaxValue;
            max = double.MinValue;
            foreach (ChartPoint point in points)
                Extent(ref min, ref max, point.YValues[0]);
        }

        /// <summary>Smallest step between two X values of the series (1 when there is none).</summary>
        private static double ColumnStep(ChartPoint[] points)
        {
            List<double> xs = new List<double>();
            foreach (ChartPoint point in points)
                xs.Add(point.X);
            xs.Sort();
            double step = double.MaxValue;
            for (int i = 1; i < xs.Count; i++)
                if (xs[i] > xs[i - 1])
                    step = Math.Min(step, xs[i] - xs[i - 1]);
            return step == double.MaxValue ? 1 : step;
        }

        private void DrawArea(Graphics g, Font font, Rectangle area, bool screen)
        {
            List<ChartSeries> visible = new List<ChartSeries>();
            foreach (ChartSeries series in Series)
                if (series.Visible)
                    visible.Add(series);
            List<ChartAxis> xAxes = new List<ChartAxis>(), yAxes = new List<ChartAxis>();
            foreach (ChartAxis axis in Axes.list)
                (axis.Orientation == ChartOrientation.Vertical ? yAxes : xAxes).Add(axis);
            if (!xAxes.Contains(PrimaryXAxis))
                xAxes.Insert(0, PrimaryXAxis);
            foreach (ChartSeries series in visible)
                if (!yAxes.Contains(series.YAxis))
                    yAxes.Add(series.YAxis);

            // Points are read once, so that adds from other threads don't upset a paint.
            Dictionary<ChartSeries, ChartPoint[]> points = new Dictionary<ChartSeries, ChartPoint[]>();
            foreach (ChartSeries series in visible)
                points[series] = series.Points.Snapshot();

            // Automatic ranges from the points of the visible series on each axis.
            List<ChartAxis> all = new List<ChartAxis>(xAxes);
            all.AddRange(yAxes);
            foreach (ChartAxis axis in all)
            {
                axis.Chart = this;
                if (axis.RangeType != ChartAxisRangeType.Auto)
                    continue;
                double min = double.MaxValue, max = double.MinValue;
                foreach (ChartSeries series in visible)
                {
                    bool onX = series.XAxis == axis, onY = series.YAxis == axis;
                    ChartPoint[] pts = points[series];
                    if ((!onX && !onY) || pts.Length == 0)
                        continue;
                    if (series.Type == ChartSeriesType.Histogram)
                    {
                        double hMin, hMax;
                        HistogramRange(series, pts, out hMin, out hMax);
                        if (onX)
                        {
                            Extent(ref min, ref max, hMin);
                            Extent(ref min, ref max, hMax);
                        }
                        if (onY)
                        {
                            Extent(ref min, ref max, 0);
                            foreach (int count in series.HistogramBins(hMin, hMax))
                                Extent(ref min, ref max, count);
                        }
                        continue;
                    }
                    double half = series.Type == ChartSeriesType.Column ? ColumnStep(pts) / 2 : 0;
                    foreach (ChartPoint point in pts)
                    {
                        if (onX)
                        {
                            Extent(ref min, ref max, point.X - half);
                            Extent(ref min, ref max, point.X + half);
                        }
                        if (onY)
                            Extent(ref min, ref max, point.YValues[0]);
                    }
                    if (onY && series.Type == ChartSeriesType.Column)
                        Extent(ref min, ref max, 0);
                }
                if (min <= max)
                    axis.SetAutoRange(min, max);
            }

            // Y axes: one band for all, or one band per axis layout when they are stacked.
            List<List<ChartAxis>> bands = new List<List<ChartAxis>>();
            List<ChartAxis> unplaced = new List<ChartAxis>(yAxes);
            if (ChartArea.YAxesLayoutMode == ChartAxesLayoutMode.Stacking)
            {
                foreach (ChartAxisLayout layout in ChartArea.YLayouts.list)
                {
                    List<ChartAxis> band = new List<ChartAxis>();
                    foreach (ChartAxis axis in layout.Axes.list)
                        if (unplaced.Remove(axis))
                            band.Add(axis);
                    if (band.Count > 0)
                        bands.Add(band);
                }
            }
            if (unplaced.Count > 0)
                bands.Insert(0, unplaced);

            int lineHeight = (int)Math.Ceiling(g.MeasureString("0", font).Height);
            Dictionary<ChartAxis, int> widths = new Dictionary<ChartAxis, int>();
            int left = 0;
            foreach (List<ChartAxis> band in bands)
            {
                int sum = 0;
                foreach (ChartAxis axis in band)
                {
                    Font axisFont = axis.Font ?? font;
                    int width = 0;
                    foreach (double tick in axis.Ticks())
                        width = Math.Max(width, (int)Math.Ceiling(g.MeasureString(axis.FormatLabel(tick), axisFont).Width));
                    widths[axis] = width + 8 + (string.IsNullOrEmpty(axis.Title) ? 0 : lineHeight + 2);
                    sum += widths[axis];
                }
                left = Math.Max(left, sum);
            }
            Dictionary<ChartAxis, int> heights = new Dictionary<ChartAxis, int>();
            int bottom = 0, right = lineHeight;
            foreach (ChartAxis axis in xAxes)
            {
                Font axisFont = axis.Font ?? font;
                int height = lineHeight;
                List<double> ticks = axis.Ticks();
                if (!axis.LabelRotate && ticks.Count > 0)
                    right = Math.Max(right, (int)g.MeasureString(axis.FormatLabel(ticks[ticks.Count - 1]), axisFont).Width / 2 + 2);
                if (axis.LabelRotate)
                {
                    double angle = axis.LabelRotateAngle * Math.PI / 180;
                    foreach (double tick in ticks)
                    {
                        SizeF size = g.MeasureString(axis.FormatLabel(tick), axisFont);
                        height = Math.Max(height, (int)Math.Ceiling(Math.Abs(size.Width * Math.Sin(angle)) + Math.Abs(size.Height * Math.Cos(angle))));
                    }
                }
                heights[axis] = height + 8 + (string.IsNullOrEmpty(axis.Title) ? 0 : lineHeight + 2);
                bottom += heights[axis];
            }
            Rectangle plot = Rectangle.FromLTRB(area.Left + left, area.Top + lineHeight / 2, area.Right - right, area.Bottom - bottom);
            ChartArea.PlotBounds = plot;

            if (ChartArea.BackInterior != null)
                using (Brush brush = new SolidBrush(ChartArea.BackInterior.Color))
                    g.FillRectangle(brush, area);
            if (ChartArea.BorderStyle != BorderStyle.None)
                using (Pen pen = new Pen(ChartArea.BorderColor.IsEmpty ? Color.Gray : ChartArea.BorderColor))
                    g.DrawRectangle(pen, area.Left, area.Top, area.Width - 1, area.Height - 1);
            if (plot.Width < 10 || plot.Height < 10)
                return;
            using (Brush brush = new SolidBrush(ChartInterior != null ? ChartInterior.Color : Color.White))
                g.FillRectangle(brush, plot);

            // Place the axes.
            int y = plot.Bottom;
            foreach (ChartAxis axis in xAxes)
            {
                axis.PixelStart = plot.Left;
                axis.PixelLength = plot.Width;
                axis.Location = new PointF(plot.Left, y);
                y += heights[axis];
            }
            Dictionary<ChartAxis, Rectangle> bandOf = new Dictionary<ChartAxis, Rectangle>();
            int spacing = bands.Count > 1 ? Math.Max(0, ChartArea.YLayouts.Spacing) : 0;
            int bandHeight = (plot.Height - spacing * (bands.Count - 1)) / Math.Max(1, bands.Count);
            for (int b = 0; b < bands.Count; b++)
            {
                Rectangle band = new Rectangle(plot.Left, plot.Top + b * (bandHeight + spacing), plot.Width, bandHeight);
                int x = plot.Left;
                foreach (ChartAxis axis in bands[b])
                {
                    axis.PixelStart = band.Bottom;
                    axis.PixelLength = band.Height;
                    axis.Location = new PointF(x, band.Top);
                    bandOf[axis] = band;
                    x -= widths[axis];
                }
            }

            // Grid lines.
            foreach (ChartAxis axis in all)
            {
                if (!axis.DrawGrid || (axis.Orientation == ChartOrientation.Vertical && !bandOf.ContainsKey(axis)))
                    continue;
                using (Pen pen = new Pen(axis.GridLineType.ForeColor) { DashStyle = axis.GridLineType.DashStyle })
                {
                    foreach (double tick in axis.Ticks())
                    {
                        float p = axis.ToPixel(tick);
                        if (axis.Orientation == ChartOrientation.Vertical)
                            g.DrawLine(pen, plot.Left, p, plot.Right, p);
                        else
                            g.DrawLine(pen, p, plot.Top, p, plot.Bottom);
                    }
                }
            }

            // Series.
            int columns = 0, column = 0;
            foreach (ChartSeries series in visible)
                if (series.Type == ChartSeriesType.Column)
                    columns++;
            SmoothingMode smoothing = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            for (int s = 0; s < visible.Count; s++)
            {
                ChartSeries series = visible[s];
                ChartPoint[] pts = points[series];
                Rectangle band;
                if (pts.Length == 0 || !bandOf.TryGetValue(series.YAxis, out band))
                    continue;
                Color color = SeriesColor(series, Series.list.IndexOf(series));
                ChartAxis xAxis = series.XAxis, yAxis = series.YAxis;
                g.SetClip(band);
                // Any series type other than Histogram and Column is drawn as a polyline in this
                // stub; Syncfusion gives types such as Area, Bar or Pie their own rendering.
                if (series.Type == ChartSeriesType.Histogram)
                {
                    double min, max;
                    HistogramRange(series, pts, out min, out max);
                    int[] bins = series.HistogramBins(min, max);
                    double width = (max - min) / bins.Length;
                    using (Brush brush = new SolidBrush(color))
                    {
                        for (int i = 0; i < bins.Length; i++)
                        {
                            float x0 = xAxis.ToPixel(min + i * width), x1 = xAxis.ToPixel(min + (i + 1) * width);
                            float y0 = yAxis.ToPixel(Math.Max(0, yAxis.Range.Min)), y1 = yAxis.ToPixel(bins[i]);
                            RectangleF rect = RectangleF.FromLTRB(x0, Math.Min(y0, y1), x1, Math.Max(y0, y1));
                            g.FillRectangle(brush, rect);
                            g.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width, rect.Height);
                        }
                    }
                }
                else if (series.Type == ChartSeriesType.Column)
                {
                    float step = Math.Abs(xAxis.ToPixel(xAxis.Range.Min + ColumnStep(pts)) - xAxis.ToPixel(xAxis.Range.Min));
                    float width = Math.Max(1, step * 0.8f / columns);
                    float zero = yAxis.ToPixel(Math.Min(Math.Max(0, yAxis.Range.Min), yAxis.Range.Max));
                    using (Brush brush = new SolidBrush(color))
                    {
                        for (int i = 0; i < pts.Length; i++)
                        {
                            float x = xAxis.ToPixel(pts[i].X) - step * 0.4f + column * width, top = yAxis.ToPixel(pts[i].YValues[0]);
                            g.FillRectangle(brush, x, Math.Min(top, zero), width, Math.Abs(zero - top));
                            if (screen)
                                pointHits.Add(new KeyValuePair<int, PointF>(i, new PointF(x + width / 2, top)));
                        }
                    }
                    column++;
                }
                else
                {
                    List<PointF> line = new List<PointF>();
                    for (int i = 0; i < pts.Length; i++)
                    {
                        PointF p = new PointF(xAxis.ToPixel(pts[i].X), yAxis.ToPixel(pts[i].YValues[0]));
                        line.Add(p);
                        if (screen)
                            pointHits.Add(new KeyValuePair<int, PointF>(i, p));
                    }
                    if (series.Style.DisplayShadow && line.Count > 1)
                    {
                        using (Pen shadow = new Pen(Color.FromArgb(70, Color.Black), series.Style.Border.Width))
                        {
                            g.TranslateTransform(2, 2);
                            g.DrawLines(shadow, line.ToArray());
                            g.TranslateTransform(-2, -2);
                        }
                    }
                    using (Pen pen = new Pen(color, Math.Max(1, series.Style.Border.Width)))
                    {
                        if (line.Count > 1)
                            g.DrawLines(pen, line.ToArray());
                        else
                            g.DrawEllipse(pen, line[0].X - 2, line[0].Y - 2, 4, 4);
                    }
                }
                // Diamond is the only symbol shape drawn here; any other Shape draws no symbol,
                // where Syncfusion also draws shapes such as circles, squares and triangles.
                if (series.Style.Symbol.Shape == ChartSymbolShape.Diamond)
                {
                    Color fill = series.Style.Symbol.Color.IsEmpty ? color : series.Style.Symbol.Color;
                    using (Brush brush = new SolidBrush(fill))
                    using (Pen pen = new Pen(series.Style.Symbol.Border.Color))
                    {
                        foreach (ChartPoint point in pts)
                        {
                            float x = xAxis.ToPixel(point.X), py = yAxis.ToPixel(point.YValues[0]);
                            PointF[] diamond = { new PointF(x, py - 5), new PointF(x + 5, py), new PointF(x, py + 5), new PointF(x - 5, py) };
                            g.FillPolygon(brush, diamond);
                            if (!series.Style.Symbol.Border.Color.IsEmpty)
                                g.DrawPolygon(pen, diamond);
                        }
                    }
                }
                g.ResetClip();
            }
            g.SmoothingMode = smoothing;

            // Axis lines, ticks, labels and titles.
            foreach (ChartAxis axis in all)
            {
                if (axis.Orientation == ChartOrientation.Vertical && !bandOf.ContainsKey(axis))
                    continue;
                DrawAxis(g, axis.Font ?? font, axis, axis.Orientation == ChartOrientation.Vertical ? bandOf[axis] : plot,
                    axis.Orientation == ChartOrientation.Vertical ? widths[axis] : heights[axis], lineHeight);
            }
        }

        private static void DrawAxis(Graphics g, Font font, ChartAxis axis, Rectangle span, int room, int lineHeight)
        {
            bool vertical = axis.Orientation == ChartOrientation.Vertical;
            float at = vertical ? axis.Location.X : axis.Location.Y;
            using (Pen line = new Pen(axis.LineType.ForeColor) { DashStyle = axis.LineType.DashStyle })
            {
                if (vertical)
                    g.DrawLine(line, at, span.Top, at, span.Bottom);
                else
                    g.DrawLine(line, span.Left, at, span.Right, at);
            }
            using (Pen tickPen = new Pen(axis.TickColor))
            using (Brush labelBrush = new SolidBrush(axis.ForeColor))
            {
                foreach (double tick in axis.Ticks())
                {
                    float p = axis.ToPixel(tick);
                    string label = axis.FormatLabel(tick);
                    SizeF size = g.MeasureString(label, font);
                    if (vertical)
                    {
                        g.DrawLine(tickPen, at - 4, p, at, p);
                        g.DrawString(label, font, labelBrush, at - 6 - size.Width, p - size.Height / 2);
                    }
                    else
                    {
                        g.DrawLine(tickPen, p, at, p, at + 4);
                        if (axis.LabelRotate)
                        {
                            GraphicsState state = g.Save();
                            g.TranslateTransform(p, at + 6);
                            g.RotateTransform(axis.LabelRotateAngle);
                            g.DrawString(label, font, labelBrush, 0, -size.Height / 2);
                            g.Restore(state);
                        }
                        else
                        {
                            g.DrawString(label, font, labelBrush, p - size.Width / 2, at + 6);
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(axis.Title))
                return;
            using (Brush titleBrush = new SolidBrush(axis.TitleColor))
            using (StringFormat format = new StringFormat { Alignment = axis.TitleAlignment })
            {
                if (vertical)
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(at - room, span.Bottom);
                    g.RotateTransform(-90);
                    g.DrawString(axis.Title, font, titleBrush, new RectangleF(0, 0, span.Height, lineHeight + 2), format);
                    g.Restore(state);
                }
                else
                {
                    g.DrawString(axis.Title, font, titleBrush, new RectangleF(span.Left, at + room - lineHeight - 2, span.Width, lineHeight + 2), format);
                }
            }
        }

        private Size LegendSize(Graphics g, Font font, List<ChartSeries> legendSeries)
        {
            int lineHeight = (int)Math.Ceiling(g.MeasureString("0", font).Height);
            int width = 0, height = 0;
            foreach (ChartSeries series in legendSeries)
            {
                int item = LegendMarkWidth(lineHeight) + (int)Math.Ceiling(g.MeasureString(series.LegendText ?? string.Empty, font).Width);
                if (Legend.Orientation == ChartOrientation.Horizontal)
                {
                    width += item + 10;
                    height = lineHeight;
                }
                else
                {
                    width = Math.Max(width, item);
                    height += lineHeight + 2;
                }
            }
            return new Size(width + 8, height + 6);
        }

        private int LegendMarkWidth(int lineHeight)
        {
            return (Legend.VisibleCheckBox ? lineHeight + 2 : 0)
                + (Legend.RepresentationType == ChartLegendRepresentationType.None ? 0 : 2 * lineHeight + 4);
        }

        private void DrawLegend(Graphics g, Font font, Rectangle rect, List<ChartSeries> legendSeries, bool screen)
        {
            int lineHeight = (int)Math.Ceiling(g.MeasureString("0", font).Height);
            if (!Legend.Border.ForeColor.IsEmpty)
                using (Pen pen = new Pen(Legend.Border.ForeColor))
                    g.DrawRectangle(pen, rect);
            int x = rect.Left + 4, y = rect.Top + 3;
            using (Brush text = new SolidBrush(Legend.ForeColor.IsEmpty ? ForeColor : Legend.ForeColor))
            {
                foreach (ChartSeries series in legendSeries)
                {
                    int left = x;
                    if (Legend.VisibleCheckBox)
                    {
                        Rectangle box = new Rectangle(left, y + 1, lineHeight - 2, lineHeight - 2);
                        ControlPaint.DrawCheckBox(g, box, series.Visible ? ButtonState.Checked : ButtonState.Normal);
                        if (screen)
                            legendBoxes.Add(new KeyValuePair<ChartSeries, Rectangle>(series, box));
                        left += lineHeight + 2;
                    }
                    Color color = SeriesColor(series, Series.list.IndexOf(series));
                    if (Legend.RepresentationType != ChartLegendRepresentationType.None)
                    {
                        using (Brush brush = new SolidBrush(color))
                        using (Pen pen = new Pen(color, 2))
                        {
                            if (Legend.RepresentationType == ChartLegendRepresentationType.Combined)
                            {
                                g.DrawLine(pen, left, y + lineHeight / 2, left + 2 * lineHeight, y + lineHeight / 2);
                                g.FillRectangle(brush, left + lineHeight - 3, y + lineHeight / 2 - 3, 6, 6);
                            }
                            else
                            {
                                g.FillRectangle(brush, left, y + 2, 2 * lineHeight, lineHeight - 4);
                            }
                        }
                        left += 2 * lineHeight + 4;
                    }
                    string label = series.LegendText ?? string.Empty;
                    g.DrawString(label, font, text, left, y);
                    if (Legend.Orientation == ChartOrientation.Horizontal)
                        x = left + (int)Math.Ceiling(g.MeasureString(label, font).Width) + 10;
                    else
                        y += lineHeight + 2;
                }
            }
        }
    }

    public class ChartArea
    {
        private readonly ChartControl chart;

        internal ChartArea(ChartControl chart)
        {
            this.chart = chart;
            YLayouts = new ChartAxisLayoutCollection();
        }

        public BrushInfo BackInterior { get; set; }

        public Color BorderColor { get; set; }

        public BorderStyle BorderStyle { get; set; }

        public ChartAxesLayoutMode YAxesLayoutMode { get; set; }

        public ChartAxisLayoutCollection YLayouts { get; private set; }

        /// <summary>Where the last paint put the plot.</summary>
        internal Rectangle PlotBounds { get; set; }

        /// <summary>The values of the primary axes at a point of the control.</summary>
        public ChartPoint GetValueByPoint(Point point)
        {
            return new ChartPoint(chart.PrimaryXAxis.FromPixel(point.X), chart.PrimaryYAxis.FromPixel(point.Y));
        }
    }

    public class ChartLegend
    {
        internal ChartLegend()
        {
            Border = new ChartBorder();
            Orientation = ChartOrientation.Vertical;
            Position = ChartDock.Right;
            RepresentationType = ChartLegendRepresentationType.Rectangle;
            Visible = true;
        }

        public ChartBorder Border { get; private set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public Point Location { get; set; }

        public ChartOrientation Orientation { get; set; }

        public ChartDock Position { get; set; }

        public ChartLegendRepresentationType RepresentationType { get; set; }

        public RightToLeft RightToLeft { get; set; }

        public bool Visible { get; set; }

        /// <summary>Shows a check box per series that switches the series on and off.</summary>
        public bool VisibleCheckBox { get; set; }
    }

    public class ChartTitle
    {
        public ChartTitle()
        {
            Border = new ChartBorder();
        }

        /// <summary>
        /// Stored but ignored by this stub, which always draws titles at the left of the chart;
        /// Syncfusion aligns a title by this value.
        /// </summary>
        public ChartAlignment Alignment { get; set; }

        public ChartBorder Border { get; private set; }

        public Color ForeColor { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }
    }

    public class ChartTitleCollection
    {
        internal readonly List<ChartTitle> list = new List<ChartTitle>();

        public ChartTitle this[int index]
        {
            get { return list[index]; }
        }

        public void Add(ChartTitle title)
        {
            list.Add(title);
        }
    }

    public class ChartBorderAppearance
    {
        public Color BaseColor { get; set; }
    }

    public class ChartCustomPoint
    {
        public ChartCustomPoint()
        {
            Font = new ChartFontInfo();
        }

        public ChartFontInfo Font { get; private set; }

        public int PointIndex { get; set; }

        public int SeriesIndex { get; set; }

        public double XValue { get; set; }

        public double YValue { get; set; }
    }

    public class ChartFontInfo
    {
        public string Facename { get; set; }
    }

    public class ChartCustomPointCollection
    {
        private readonly List<ChartCustomPoint> list = new List<ChartCustomPoint>();

        /// <summary>
        /// Custom points are only collected here and never painted, whereas Syncfusion draws them
        /// on the chart.
        /// </summary>
        public void Add(ChartCustomPoint point)
        {
            list.Add(point);
        }
    }

    /// <summary>Prints the chart on one page, inside the margins.</summary>
    public class ChartPrintDocument : PrintDocument
    {
        private readonly ChartControl chart;

        internal ChartPrintDocument(ChartControl chart)
        {
            this.chart = chart;
        }

        /// <summary>
        /// Stored only: OnPrintPage paints with the screen colours whatever the mode, while
        /// Syncfusion can, for example, print in grayscale.
        /// </summary>
        public ChartPrintColorMode ColorMode { get; set; }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            chart.Draw(e.Graphics, e.MarginBounds, false);
            base.OnPrintPage(e);
        }
    }
}
