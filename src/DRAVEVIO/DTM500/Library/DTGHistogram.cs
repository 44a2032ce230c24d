/*
 * Wraps a single Syncfusion ChartControl in a user control that shows one histogram series. The
 * constructor creates that series at index 0 and applies the default gray backgrounds and blue
 * bins. AddPoint, SetXAxis, SetYAxis and the series-related properties all reach it through
 * Series[0], so it must exist before they run. Back, area and series colors are kept in fields so
 * their getters return the last value set, while grid and label getters read back from the chart's
 * axes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;
using Syncfusion.Drawing;

namespace DRAVEVIO.DTM500.Library
{
	public partial class DTGHistogram : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Syncfusion.Windows.Forms.Chart.ChartControl chartControl1;
		/// <summary>
		/// Starting bin count given to the series in the constructor; SetXAxis changes the series'
		/// count but never updates this field.
		/// </summary>
		private int intIntervals = 10;
		private Color clrBackColor = Color.Gray;
		private Color clrAreaColor = Color.Gray;
		private Color clrSeriesColor = Color.Blue;

		public DTGHistogram()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Background color
			chartControl1.ChartArea.BackInterior = new BrushInfo(PatternStyle.Solid, clrBackColor, clrBackColor);
			chartControl1.BackInterior = new BrushInfo(PatternStyle.Solid, clrBackColor, clrBackColor);

			// Area color
			chartControl1.ChartInterior = new BrushInfo(PatternStyle.Solid, clrAreaColor, clrAreaColor);

			// Series
			chartControl1.Series.Add( new ChartSeries("Series1", ChartSeriesType.Histogram));
			chartControl1.Series[0].Type = ChartSeriesType.Histogram;
			chartControl1.Series[0].NumberOfHistogramIntervals = intIntervals;

			// Tooblar
			chartControl1.ShowToolbar = false;

			// Legend
			chartControl1.ShowLegend = false;

			// Spacing between bins
			chartControl1.Spacing = -1000.0f;

			// Color of series (bins)
			chartControl1.Series[0].Style.Interior = new BrushInfo(clrSeriesColor);

		}

		public void AddPoint(double pointX, double pointY)
		{
			// The point goes into series 0, then the chart's Text is overwritten with the current
			// time before the redraw, so every added point changes the control's text.
			chartControl1.Series[0].Points.Add(pointX, pointY);
			chartControl1.Text = System.DateTime.Now.ToString();
			chartControl1.Refresh();
		}

		public void SetXAxis(string axisName, double min, double max, int intervals)
		{
			// Here the intervals argument sets both the bin count and, below, the tick step.
			chartControl1.Series[0].NumberOfHistogramIntervals = intervals;
			chartControl1.Series[0].XAxis.RangeType = ChartAxisRangeType.Set;
			chartControl1.Series[0].XAxis.Range.Min = min;
			chartControl1.Series[0].XAxis.Range.Max = max;
			// Tick step spreads the set range evenly over the bins, e.g. min 0, max 100, intervals
			// 10 gives a step of 10.
			chartControl1.Series[0].XAxis.Range.Interval = (max-min)/intervals;
			chartControl1.SpacingBetweenSeries = 0.0f; // no spacing between bins
			// Axes
			chartControl1.PrimaryXAxis.Title = axisName;
			chartControl1.Refresh();
		}

		public void SetYAxis(string axisName, double min, double max, int intervals)
		{
			chartControl1.Series[0].YAxis.RangeType = ChartAxisRangeType.Set;
			chartControl1.Series[0].YAxis.Range.Min = min;
			chartControl1.Series[0].YAxis.Range.Max = max;
			// Unlike SetXAxis, intervals here only sets the tick step, e.g. 0 to 50 with 5 gives
			// 10; the bin count is untouched.
			chartControl1.Series[0].YAxis.Range.Interval = (max-min)/intervals;
			chartControl1.SpacingBetweenSeries = 0.0f; // no spacing between bins
			// Axes
			chartControl1.PrimaryYAxis.Title = axisName;
			chartControl1.Refresh();
		}
		#region Properties

		public bool DrawGrid
		{
			get
			{
				// Reads only the X axis; the setter writes both axes the same value.
				return chartControl1.PrimaryXAxis.DrawGrid;
			}
			set
			{
				chartControl1.PrimaryXAxis.DrawGrid = value;  
				chartControl1.PrimaryYAxis.DrawGrid = value;  
				chartControl1.Refresh();
			}
		}

		public Color GridColor
		{
			get
			{
				// Reads only the Y axis; the setter keeps both axes equal.
				return chartControl1.PrimaryYAxis.GridLineType.ForeColor;  
			}
			set
			{
				chartControl1.PrimaryXAxis.GridLineType.ForeColor = value;  
				chartControl1.PrimaryYAxis.GridLineType.ForeColor = value;  
				chartControl1.Refresh();
			}
		}
		
		public Color ChartBackColor
		{
			get
			{ 
				return clrBackColor; 
			}
			set
			{
				// Also sets the control's BackColor, which the constructor leaves alone.
				chartControl1.BackColor = value;
				chartControl1.ChartArea.BackInterior = new BrushInfo(PatternStyle.Solid, value, value);
				chartControl1.BackInterior = new BrushInfo(PatternStyle.Solid, value, value);
				chartControl1.Refresh();
				// Stored after the redraw; the getter returns this field rather than asking the
				// chart.
				clrBackColor = value;
			}
		}

		public Color AreaColor
		{
			get
			{
				return clrAreaColor;
			}

			set
			{
				chartControl1.ChartInterior = new BrushInfo(PatternStyle.Solid, value, value);
				chartControl1.Refresh();
				clrAreaColor = value;
			}
		}

		public Color LabelColor
		{
			get
			{
				return chartControl1.PrimaryXAxis.ForeColor;
			}

			set
			{
				// No Refresh follows, so the new label color appears on the next repaint.
				chartControl1.PrimaryXAxis.ForeColor = value;
				chartControl1.PrimaryYAxis.ForeColor = value;
			}
		}

		public Color SeriesColor
		{
			get
			{
				return clrSeriesColor;
			}

			set
			{
				// Also without Refresh, so bins change color on the next repaint.
				chartControl1.Series[0].Style.Interior = new BrushInfo(value);
				clrSeriesColor = value;
			}
		}
		#endregion
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Release the resources
			if( disposing )
			{
				// Nothing in this class assigns components, so it stays null here.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chartControl1 = new Syncfusion.Windows.Forms.Chart.ChartControl();
			this.SuspendLayout();
			// 
			// chartControl1
			// 
			this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartControl1.Legend.Font = new System.Drawing.Font("Verdana", 10F);
			this.chartControl1.Legend.Location = new System.Drawing.Point(416, 75);
			this.chartControl1.Legend.RepresentationType = Syncfusion.Windows.Forms.Chart.ChartLegendRepresentationType.None;
			this.chartControl1.Location = new System.Drawing.Point(0, 0);
			this.chartControl1.Name = "chartControl1";
			this.chartControl1.Size = new System.Drawing.Size(537, 343);
			this.chartControl1.TabIndex = 0;
			this.chartControl1.Text = "chartControl1";
			this.chartControl1.Title.Name = "Default";
			this.chartControl1.Titles.Add(this.chartControl1.Title);
			this.chartControl1.ToolBar.Behavior = Syncfusion.Windows.Forms.Chart.ChartDockingFlags.None;
			this.chartControl1.ToolBar.Items.Add(new Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem());
			this.chartControl1.ToolBar.Items.Add(new Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem());
			this.chartControl1.ToolBar.Items.Add(new Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem());
			this.chartControl1.ToolBar.Items.Add(new Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem());
			// 
			// DTGHistogram
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chartControl1);
			this.Name = "DTGHistogram";
			this.Size = new System.Drawing.Size(537, 343);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
