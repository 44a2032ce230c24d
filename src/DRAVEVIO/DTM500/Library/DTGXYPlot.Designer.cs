using System;
using System.Drawing.Printing;

namespace DRAVEVIO.DTM500.Library
{
    partial class DTGXYPlot
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            Syncfusion.Windows.Forms.Chart.ChartSeries chartSeries1 = new Syncfusion.Windows.Forms.Chart.ChartSeries();
            Syncfusion.Windows.Forms.Chart.ChartSeries chartSeries2 = new Syncfusion.Windows.Forms.Chart.ChartSeries();
            Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem chartToolBarSaveItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem chartToolBarCopyItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem chartToolBarPrintItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem chartToolBarPrintPreviewItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarSplitter chartToolBarSplitter1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarSplitter();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPaletteItem chartToolBarPaletteItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarPaletteItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarStyleItem chartToolBarStyleItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarStyleItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarTypeItem chartToolBarTypeItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarTypeItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarSeries3DItem chartToolBarSeries3DItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarSeries3DItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarShowLegendItem chartToolBarShowLegendItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarShowLegendItem();


            this.chartControl1 = new Syncfusion.Windows.Forms.Chart.ChartControl();
            this.chartTitle1 = new Syncfusion.Windows.Forms.Chart.ChartTitle();
            this.chartControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartControl1
            // 
            this.chartControl1.BackInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))))); ;
            this.chartControl1.BorderAppearance.BaseColor = System.Drawing.Color.FromArgb(132, 132, 132);
            this.chartControl1.ChartArea.BackInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Gainsboro);
            this.chartControl1.ChartArea.BorderColor = System.Drawing.Color.Gray;
            this.chartControl1.ChartArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.chartControl1.ChartInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(170, 170, 170));
            this.chartControl1.CustomPalette = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(255, 128, 128),
            System.Drawing.Color.FromArgb(255, 192, 128),
            System.Drawing.Color.FromArgb(255, 255, 128),
            System.Drawing.Color.FromArgb(128, 255, 128),
            System.Drawing.Color.FromArgb(128, 255, 255),
            System.Drawing.Color.FromArgb(128, 128, 255)};
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.ElementsSpacing = 1;
            this.chartControl1.EnableXZooming = true;
            this.chartControl1.EnableYZooming = true;
            this.chartControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartControl1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64); ;
            this.chartControl1.Legend.Border.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64); ;
            this.chartControl1.Legend.Location = new System.Drawing.Point(525, 64);
            this.chartControl1.Legend.RepresentationType = Syncfusion.Windows.Forms.Chart.ChartLegendRepresentationType.Combined;
            this.chartControl1.Legend.VisibleCheckBox = true;
            this.chartControl1.LegendsPlacement = Syncfusion.Windows.Forms.Chart.ChartPlacement.Inside;
            this.chartControl1.Location = new System.Drawing.Point(0, 0);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.PrimaryXAxis.GridLineType.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.chartControl1.PrimaryXAxis.GridLineType.ForeColor = System.Drawing.Color.White;
            this.chartControl1.PrimaryXAxis.LabelIntersectAction = Syncfusion.Windows.Forms.Chart.ChartLabelIntersectAction.Trim;
            this.chartControl1.PrimaryXAxis.LineType.ForeColor = System.Drawing.Color.White;
            this.chartControl1.PrimaryXAxis.Title = "X Axis Title";
            this.chartControl1.PrimaryXAxis.TitleAlignment = System.Drawing.StringAlignment.Far;
            this.chartControl1.PrimaryXAxis.TitleColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chartControl1.PrimaryYAxis.ForceZero = true;
            this.chartControl1.PrimaryYAxis.GridLineType.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.chartControl1.PrimaryYAxis.GridLineType.ForeColor = System.Drawing.Color.White;
            this.chartControl1.PrimaryYAxis.LineType.ForeColor = System.Drawing.Color.White;
            this.chartControl1.PrimaryYAxis.MinorGridLineType.ForeColor = System.Drawing.Color.White;
            this.chartControl1.PrimaryYAxis.Title = "Y Axis Title";
            this.chartControl1.PrimaryYAxis.TitleAlignment = System.Drawing.StringAlignment.Far;
            this.chartControl1.PrimaryYAxis.TitleColor = System.Drawing.Color.FromArgb(64, 64, 64);
            // 
            // 
            // 
            chartSeries1.Name = "Default0";
            chartSeries1.Points.Add(1.0D, 15.0D);
            chartSeries1.Points.Add(2.0D, 20.0D);
            chartSeries1.Points.Add(3.0D, 30.0D);
            chartSeries1.Points.Add(4.0D, 45.0D);
            chartSeries1.Points.Add(5.0D, 65.0D);
            chartSeries1.Points.Add(6.0D, 70.0D);
            chartSeries1.Points.Add(7.0D, 75.0D);
            chartSeries1.Style.Border.Width = 2F;
            chartSeries1.Style.DisplayShadow = true;
            chartSeries1.Text = "Default0";
            chartSeries1.Type = Syncfusion.Windows.Forms.Chart.ChartSeriesType.Line;
            // 
            // 
            // 
            chartSeries2.Name = "Default1";
            chartSeries2.Points.Add(1.0D, 45.0D);
            chartSeries2.Points.Add(2.0D, 52.0D);
            chartSeries2.Points.Add(3.0D, 62.0D);
            chartSeries2.Points.Add(4.0D, 55.0D);
            chartSeries2.Points.Add(5.0D, 50.0D);
            chartSeries2.Points.Add(6.0D, 45.0D);
            chartSeries2.Points.Add(7.0D, 30.0D);
            chartSeries2.Style.Border.Width = 2F;
            chartSeries2.Style.DisplayShadow = true;
            chartSeries2.Text = "Default1";
            chartSeries2.Type = Syncfusion.Windows.Forms.Chart.ChartSeriesType.Line;
            this.chartControl1.Series.Add(chartSeries1);
            this.chartControl1.Series.Add(chartSeries2);
            this.chartControl1.ShowToolbar = true;
            this.chartControl1.ShowToolTips = true;
            this.chartControl1.Size = new System.Drawing.Size(622, 420);
            this.chartControl1.TabIndex = 1;
            this.chartControl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.chartControl1.Title.Alignment = Syncfusion.Windows.Forms.Chart.ChartAlignment.Near;
            this.chartControl1.Title.Name = "Default";
            this.chartControl1.Titles.Add(chartTitle1);
            this.chartControl1.ToolBar.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.chartControl1.ToolBar.Behavior = Syncfusion.Windows.Forms.Chart.ChartDockingFlags.Dockable;
            this.chartControl1.ToolBar.Border.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.chartControl1.ToolBar.Items.Add(chartToolBarSaveItem1);
            this.chartControl1.ToolBar.Items.Add(chartToolBarCopyItem1);
            this.chartControl1.ToolBar.Items.Add(chartToolBarPrintItem1);
            this.chartControl1.ToolBar.Items.Add(chartToolBarPrintPreviewItem1);
            this.chartControl1.ToolBar.Items.Add(chartToolBarSplitter1);
            this.chartControl1.ToolBar.Items.Add(chartToolBarPaletteItem1);
            this.chartControl1.ToolBar.Items.Add(chartToolBarStyleItem1);
            this.chartControl1.ToolBar.Items.Add(chartToolBarTypeItem1);
            this.chartControl1.ToolBar.Items.Add(chartToolBarSeries3DItem1);
            this.chartControl1.ToolBar.Items.Add(chartToolBarShowLegendItem1);
            this.chartControl1.ToolBar.Visible = true;
            this.chartControl1.ZoomDown = System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Back;
            this.chartControl1.ZoomIn = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.F17;
            this.chartControl1.ZoomLeft = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
            this.chartControl1.ZoomOut = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.F17;
            this.chartControl1.ZoomRight = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
            this.chartControl1.ZoomUp = System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;

            this.chartTitle1.Alignment = Syncfusion.Windows.Forms.Chart.ChartAlignment.Near;
            this.chartTitle1.Border.BackColor = System.Drawing.Color.Transparent;
            this.chartTitle1.Border.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64); ;
            this.chartTitle1.Name = "chartTitle1";
            this.chartTitle1.Text = "chartTitle1";

            // 
            // DTGXYPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.Controls.Add(this.chartControl1);
            this.Name = "DTGXYPlot";
            this.Size = new System.Drawing.Size(622, 420);
            this.Resize += new System.EventHandler(this.DTGXYPlot_Resize);
            this.chartControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        public event EventHandler ReadCurveFromDevice;
        private string strChartTitle = string.Empty;
        private bool blnVisibleChartTitle = true;
        private string strTemp = string.Empty;
        private System.Drawing.Color clrTemp = System.Drawing.Color.FromArgb(240, 240, 240);
        private String strControlName = "DTGXYPlot";
        private int intCountryCode = 1033;
        private Syncfusion.Windows.Forms.Chart.ChartToolBarItem chartToolBarSaveItem = new Syncfusion.Windows.Forms.Chart.ChartToolBarItem();
        private Syncfusion.Windows.Forms.Chart.ChartToolBarSplitter chartToolBarSplitter1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarSplitter();
        private Syncfusion.Windows.Forms.Chart.ChartToolBarItem chartToolBarPrintItem = new Syncfusion.Windows.Forms.Chart.ChartToolBarItem();
        private Syncfusion.Windows.Forms.Chart.ChartToolBarItem chartToolBarReadItem = new Syncfusion.Windows.Forms.Chart.ChartToolBarItem();
        private Syncfusion.Windows.Forms.Chart.ChartControl chartControl1;
        private Syncfusion.Windows.Forms.Chart.ChartTitle chartTitle1;
    }
}
