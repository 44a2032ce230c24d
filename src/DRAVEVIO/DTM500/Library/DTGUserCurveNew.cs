using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using System.Globalization;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;

using System.Collections.Generic;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Represents a user control which provides functionality to get free or fixed
    /// user curves from/to the device.
    /// </summary>    
    public sealed class DTGUserCurveNew : UserControl, IRegUnregister, IContextHelp
    {
        private GroupBox gbUserCurve;
        private Panel pnlCombo;
        private ComboBox cmbCurveType;
        private Panel pnlDataGrid;
        private Label lblRowCounter;
        private DataGridView dgvDataGrid;
        private Panel pnlChart;
        private Label lblCurveStatus;
        internal ChartControl chartControl1;
        private DTGLblCmbUnit dtgcboCurveType_Temp;
        private ImageList imageList1;
        private DataGridViewTextBoxColumn xValue;
        private DataGridViewTextBoxColumn yValue;
        private IContainer components = null;

        private ClsEquationMngNew objEquation;
        internal ClsDTGUserCurveNew objmyClass;
        private IResourceServer objResourceServer;
        private IRegUnregister objCycleValue;
        private IResource objParent;
        private ICComDlg objComDlg;
        private IDlg objDlg;
        internal ClsEquationMngNew objEquationMng;
        /// <summary>
        /// False until Register has filled the curve combo. Until then, hidden combo selections are
        /// only remembered.
        /// </summary>
        private bool blnComboLoaded;
        internal string strObjectNameFixedCurves;
        private bool blnReadEnable;
        private bool blnWriteEnable;
        private bool blnReadWriteVisibleInFixedMode;
        private bool blnManualInput;
        /// <summary>
        /// Selection of the hidden combo seen before loading finished. Register applies it
        /// afterwards.
        /// </summary>
        private int intSelectedIndex;
        internal string strObjectNameX;
        internal string strObjectNameY;
        internal string strObjectNamePointCount;
        private bool blnXduplicatesAllowed;
        private double dblXValueMin;
        private double dblYValueMin;
        /// <summary>
        /// Cell text at edit start, put back when the edited text does not parse.
        /// </summary>
        private string strCellValue;
        private int intLinearIndex;
        /// <summary>
        /// Set while the grid is cleared or sorted in code, so RowsRemoved and the nested
        /// BeginPrint do not react to those changes.
        /// </summary>
        private bool blnRecursion;
        private bool blnDownloadDisabled;
        private bool blnUploadEnabled;
        private int intHelpContextID;
        /// <summary>
        /// Tells handlers of WriteUserCurve and ReadUserCurve which transfer is running. Only one
        /// of the two flags is set at a time.
        /// </summary>
        internal bool blnWriteInProgress;
        internal bool blnReadInProgress;
        internal SV4USER enmUserLevels;
        private bool blnAllowReadWrite;
        private bool blnIsDragging;
        private ChartRegion crCurrentRegion;
        /// <summary>
        /// (0,0) means no point is selected.
        /// </summary>
        private Point ptSelectedDataPoint;
        /// <summary>
        /// True only between opening the preview and its first BeginPrint.
        /// </summary>
        private bool blnPreviewLoading;

        /// <summary>
        /// Used for all cell parsing and formatting. RefreshResourceString replaces it with the
        /// device's country code.
        /// </summary>
        internal CultureInfo objCurrentCultureInfo = new CultureInfo(0x0409);
        internal CultureInfo objDefaultCultureInfo = new CultureInfo(0x0409);

        internal static DTGDebuggerHelper objDebugger = DTGDebuggerHelper.GetInstance;

        internal bool blnfreeCurve = true;
        private bool blnFirstValueInCell = true;
        private bool blnNoSeparator = true;
        internal int intMaxNoOfRows = 22;
        private bool blnMaxRowsAlwaysNeeded = true;
        private double dblXValueMax = 100;
        private double dblYValueMax = 100;
        private string strXaxisTitle = "X";
        private string strYaxisTitle = "Y";
        /// <summary>
        /// Indexed as [curve slot][0 = X, 1 = Y][point]. Slot k belongs to combo entry k + 1.
        /// </summary>
        internal double[][][] arrdblFreeCurveValues = new double[2][][];
        /// <summary>
        /// Only true after the last validation passed. Gates WriteCurveToDevice.
        /// </summary>
        private bool blnCurveReadyForDownload = true;
        internal ConnectStates enmConnectStatus = ConnectStates.NotConnected;
        private EnumCurveBehaviour enmCurveBehavior = EnumCurveBehaviour.MonotonicStrictlyIncreasing;
        private EnumFreeCurveStartupMode enmCurveStartMode = EnumFreeCurveStartupMode.ManualInput;
        internal EnumCurveMode enmCurvemode = EnumCurveMode.FreeCurveMode;
        private ChartSeriesType cstActualType = ChartSeriesType.Line;
        private PrintDialog pdPrintDialog = new PrintDialog();
        private PageSettings psPageSettings = new PageSettings();
        private PrintPreviewDialog ppdPrintPreviewDlg = new PrintPreviewDialog();
        private ChartToolBarItem chartToolBarSaveItem = new ChartToolBarItem();
        private ChartToolBarSplitter chartToolBarSplitter1 = new ChartToolBarSplitter();
        private ChartToolBarItem chartToolBarPrintItem = new ChartToolBarItem();
        private ChartToolBarSplitter chartToolBarSplitter2 = new ChartToolBarSplitter();
        private ChartToolBarItem chartToolBarReadItem = new ChartToolBarItem();
        private ChartToolBarItem chartToolBarWriteItem = new ChartToolBarItem();
        private ChartToolBarSplitter chartToolBarSplitter3 = new ChartToolBarSplitter();
        private ChartToolBarItem chartToolBarResetItem = new ChartToolBarItem();
        private ChartToolBarItem chartToolBarLoadItem = new ChartToolBarItem();

        /// <summary>
        /// This constructor is to create an object of the class <see cref="DTGUserCurveNew"/>.
        /// </summary>
        public DTGUserCurveNew()
        {
            // FormToolbar names the items before SetToolBar adds them. ToolBar_ItemClick depends
            // on those names.
            InitializeComponent();
            objResourceServer = new ResourceServer();
            objComDlg = new ComDlg();
            objEquationMng = new ClsEquationMngNew();
            FormToolbar();
            SetToolBar();
            LoadFromResourceFile();
            InitChartControl();
            objDlg = Dlg.GetInstance;
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            ChartCustomPoint chartCustomPoint1 = new ChartCustomPoint();
            ChartCustomPoint chartCustomPoint2 = new ChartCustomPoint();
            ChartSeries chartSeries1 = new ChartSeries();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DTGUserCurveNew));
            this.gbUserCurve = new GroupBox();
            this.pnlCombo = new Panel();
            this.cmbCurveType = new ComboBox();
            this.pnlDataGrid = new Panel();
            this.dtgcboCurveType_Temp = new DTGLblCmbUnit();
            this.lblRowCounter = new Label();
            this.dgvDataGrid = new DataGridView();
            this.xValue = new DataGridViewTextBoxColumn();
            this.yValue = new DataGridViewTextBoxColumn();
            this.pnlChart = new Panel();
            this.lblCurveStatus = new Label();
            this.chartControl1 = new ChartControl();
            this.imageList1 = new ImageList(this.components);
            this.gbUserCurve.SuspendLayout();
            this.pnlCombo.SuspendLayout();
            this.pnlDataGrid.SuspendLayout();
            ((ISupportInitialize)(this.dgvDataGrid)).BeginInit();
            this.pnlChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbUserCurve
            // 
            this.gbUserCurve.BackColor = Color.FromArgb(240, 240, 240);
            this.gbUserCurve.Controls.Add(this.pnlCombo);
            this.gbUserCurve.Controls.Add(this.pnlDataGrid);
            this.gbUserCurve.Controls.Add(this.pnlChart);
            this.gbUserCurve.Dock = DockStyle.Fill;
            this.gbUserCurve.Location = new Point(0, 0);
            this.gbUserCurve.Name = "gbUserCurve";
            this.gbUserCurve.RightToLeft = RightToLeft.No;
            this.gbUserCurve.Size = new Size(575, 390);
            this.gbUserCurve.TabIndex = 5;
            this.gbUserCurve.TabStop = false;
            this.gbUserCurve.Text = "UserCurve";
            // 
            // pnlCombo
            // 
            this.pnlCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnlCombo.BackColor = Color.FromArgb(224, 224, 224);
            this.pnlCombo.Controls.Add(this.cmbCurveType);
            this.pnlCombo.Location = new Point(425, 16);
            this.pnlCombo.Name = "pnlCombo";
            this.pnlCombo.Size = new Size(145, 28);
            this.pnlCombo.TabIndex = 21;
            // 
            // cmbCurveType
            // 
            this.cmbCurveType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCurveType.DropDownWidth = 134;
            this.cmbCurveType.FormattingEnabled = true;
            this.cmbCurveType.Location = new Point(7, 3);
            this.cmbCurveType.Name = "cmbCurveType";
            this.cmbCurveType.Size = new Size(136, 21);
            this.cmbCurveType.TabIndex = 20;
            this.cmbCurveType.EnabledChanged += new EventHandler(this.cmbCurveType_EnabledChanged);
            this.cmbCurveType.SelectedIndexChanged += new EventHandler(this.cmbCurveType_SelectedIndexChanged);
            // 
            // pnlDataGrid
            // 
            this.pnlDataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.pnlDataGrid.Controls.Add(this.dtgcboCurveType_Temp);
            this.pnlDataGrid.Controls.Add(this.lblRowCounter);
            this.pnlDataGrid.Controls.Add(this.dgvDataGrid);
            this.pnlDataGrid.Location = new Point(430, 47);
            this.pnlDataGrid.Name = "pnlDataGrid";
            this.pnlDataGrid.Size = new Size(142, 337);
            this.pnlDataGrid.TabIndex = 17;
            // 
            // dtgcboCurveType_Temp
            // 
            this.dtgcboCurveType_Temp.AlignmentLabel = ContentAlignment.MiddleLeft;
            this.dtgcboCurveType_Temp.AlignmentUnit = ContentAlignment.MiddleLeft;
            this.dtgcboCurveType_Temp.AutoCompleteMode = AutoCompleteMode.None;
            this.dtgcboCurveType_Temp.AutoCompleteSource = AutoCompleteSource.None;
            this.dtgcboCurveType_Temp.BackColorControl = SystemColors.Window;
            this.dtgcboCurveType_Temp.CaptionLabel = null;
            this.dtgcboCurveType_Temp.CaptionUnit = null;
            this.dtgcboCurveType_Temp.ComboWidth = -15;
            this.dtgcboCurveType_Temp.CycleTimeCombo = 0;
            this.dtgcboCurveType_Temp.DataSource = null;
            this.dtgcboCurveType_Temp.DrawMode = DrawMode.Normal;
            this.dtgcboCurveType_Temp.DropDownHeight = 106;
            this.dtgcboCurveType_Temp.DropDownStyle = ComboBoxStyle.DropDown;
            this.dtgcboCurveType_Temp.DropDownWidth = 20;
            this.dtgcboCurveType_Temp.Editable = true;
            this.dtgcboCurveType_Temp.FlatStyle = FlatStyle.Standard;
            this.dtgcboCurveType_Temp.FormatInfo = null;
            this.dtgcboCurveType_Temp.FormattingEnabled = true;
            this.dtgcboCurveType_Temp.IntegralHeight = true;
            this.dtgcboCurveType_Temp.ItemHeight = 13;
            this.dtgcboCurveType_Temp.LabelTextId = "";
            this.dtgcboCurveType_Temp.LeftCombo = 23;
            this.dtgcboCurveType_Temp.LeftLabel = 0;
            this.dtgcboCurveType_Temp.LeftUnit = 14;
            this.dtgcboCurveType_Temp.Location = new Point(24, 95);
            this.dtgcboCurveType_Temp.MaxDropDownItems = 8;
            this.dtgcboCurveType_Temp.MaxLength = 0;
            this.dtgcboCurveType_Temp.Name = "dtgcboCurveType_Temp";
            this.dtgcboCurveType_Temp.ObjectNameCombo = "";
            this.dtgcboCurveType_Temp.ObjectNameUnit = "Unit";
            this.dtgcboCurveType_Temp.RegisterStatusCombo = false;
            this.dtgcboCurveType_Temp.RegisterStatusUnit = false;
            this.dtgcboCurveType_Temp.SelectedIndex = -1;
            this.dtgcboCurveType_Temp.SelectedItem = null;
            this.dtgcboCurveType_Temp.SelectedValue = null;
            this.dtgcboCurveType_Temp.SetIcon = ComboParameterIcon.None;
            this.dtgcboCurveType_Temp.ShowIcon = true;
            this.dtgcboCurveType_Temp.Size = new Size(10, 21);
            this.dtgcboCurveType_Temp.Sorted = false;
            this.dtgcboCurveType_Temp.SuppressResize = false;
            this.dtgcboCurveType_Temp.TabIndex = 2;
            this.dtgcboCurveType_Temp.ToolTipIcon = null;
            this.dtgcboCurveType_Temp.ToolTipText = "";
            this.dtgcboCurveType_Temp.UnitTextId = "";
            this.dtgcboCurveType_Temp.Visible = false;
            this.dtgcboCurveType_Temp.VisibleLabel = true;
            this.dtgcboCurveType_Temp.VisibleUnit = true;
            this.dtgcboCurveType_Temp.WidthLabel = -7;
            this.dtgcboCurveType_Temp.WidthUnit = -2;
            this.dtgcboCurveType_Temp.SelectedIndexChanged += new EventHandler(this.cmbCurveType_Temp_SelectedIndexChanged);
            // 
            // lblRowCounter
            // 
            this.lblRowCounter.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblRowCounter.AutoSize = true;
            this.lblRowCounter.BackColor = Color.FromArgb(240, 240, 240);
            this.lblRowCounter.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblRowCounter.ForeColor = Color.Maroon;
            this.lblRowCounter.Location = new Point(30, 319);
            this.lblRowCounter.Name = "lblRowCounter";
            this.lblRowCounter.Size = new Size(70, 13);
            this.lblRowCounter.TabIndex = 21;
            this.lblRowCounter.Text = "Rows [0/0]";
            // 
            // dgvDataGrid
            // 
            this.dgvDataGrid.AllowUserToResizeColumns = false;
            this.dgvDataGrid.AllowUserToResizeRows = false;
            this.dgvDataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.dgvDataGrid.BackgroundColor = Color.FromArgb(240, 240, 240);
            this.dgvDataGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(170, 170, 170);
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataGrid.Columns.AddRange(new DataGridViewColumn[] { this.xValue, this.yValue });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvDataGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDataGrid.GridColor = Color.FromArgb(64, 64, 64);
            this.dgvDataGrid.Location = new Point(2, 3);
            this.dgvDataGrid.MultiSelect = false;
            this.dgvDataGrid.Name = "dgvDataGrid";
            this.dgvDataGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(170, 170, 170);
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDataGrid.RowHeadersVisible = false;
            this.dgvDataGrid.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgvDataGrid.RowTemplate.DefaultCellStyle.Format = "N2";
            this.dgvDataGrid.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dgvDataGrid.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvDataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDataGrid.Size = new Size(136, 305);
            this.dgvDataGrid.TabIndex = 19;
            this.dgvDataGrid.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGrid_CellBeginEdit);
            this.dgvDataGrid.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvDataGrid_RowsAdded);
            this.dgvDataGrid.CellEndEdit += new DataGridViewCellEventHandler(this.dataGrid_CellEndEdit);
            this.dgvDataGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dataGrid_EditingControlShowing);
            this.dgvDataGrid.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dataGrid_RowsRemoved);
            // 
            // xValue
            // 
            this.xValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle4.Format = "N4";
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle4.SelectionForeColor = Color.FromArgb(64, 64, 64);
            this.xValue.DefaultCellStyle = dataGridViewCellStyle4;
            this.xValue.HeaderText = "X-Value";
            this.xValue.Name = "xValue";
            this.xValue.Resizable = DataGridViewTriState.False;
            this.xValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // yValue
            // 
            this.yValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle5.Format = "N4";
            dataGridViewCellStyle5.NullValue = null;
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle5.SelectionForeColor = Color.FromArgb(64, 64, 64);
            this.yValue.DefaultCellStyle = dataGridViewCellStyle5;
            this.yValue.HeaderText = "Y-Value";
            this.yValue.Name = "yValue";
            this.yValue.Resizable = DataGridViewTriState.False;
            this.yValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // pnlChart
            // 
            this.pnlChart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlChart.Controls.Add(this.lblCurveStatus);
            this.pnlChart.Controls.Add(this.chartControl1);
            this.pnlChart.Location = new Point(6, 16);
            this.pnlChart.Name = "pnlChart";
            this.pnlChart.Size = new Size(420, 371);
            this.pnlChart.TabIndex = 0;
            // 
            // lblCurveStatus
            // 
            this.lblCurveStatus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblCurveStatus.AutoSize = true;
            this.lblCurveStatus.BackColor = Color.FromArgb(224, 224, 224);
            this.lblCurveStatus.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCurveStatus.ForeColor = Color.Maroon;
            this.lblCurveStatus.Location = new Point(163, 5);
            this.lblCurveStatus.Name = "lblCurveStatus";
            this.lblCurveStatus.Size = new Size(197, 15);
            this.lblCurveStatus.TabIndex = 22;
            this.lblCurveStatus.Text = "Curve not ready for download.";
            this.lblCurveStatus.Resize += new EventHandler(this.DTGUserCurve_Resize);
            // 
            // chartControl1
            // 
            this.chartControl1.AddRandomSeries = false;
            this.chartControl1.BackInterior = new BrushInfo(Color.FromArgb(240, 240, 240));
            this.chartControl1.ChartArea.BackInterior = new BrushInfo(Color.Gainsboro);
            this.chartControl1.ChartArea.BorderColor = Color.Gray;
            this.chartControl1.ChartArea.BorderStyle = BorderStyle.FixedSingle;
            this.chartControl1.ChartInterior = new BrushInfo(Color.FromArgb(170, 170, 170));
            this.chartControl1.CustomPalette = new Color[] { Color.FromArgb(128, 255, 128) };
            chartCustomPoint1.Font.Facename = "Microsoft Sans Serif";
            chartCustomPoint1.PointIndex = 1;
            chartCustomPoint1.SeriesIndex = 1;
            chartCustomPoint1.XValue = 20;
            chartCustomPoint1.YValue = 50.234;
            chartCustomPoint2.Font.Facename = "Microsoft Sans Serif";
            chartCustomPoint2.PointIndex = 2;
            chartCustomPoint2.SeriesIndex = 2;
            chartCustomPoint2.XValue = 35;
            chartCustomPoint2.YValue = 23.533;
            this.chartControl1.CustomPoints.Add(chartCustomPoint1);
            this.chartControl1.CustomPoints.Add(chartCustomPoint2);
            this.chartControl1.Dock = DockStyle.Fill;
            this.chartControl1.ElementsSpacing = 5;
            this.chartControl1.ForeColor = Color.FromArgb(64, 64, 64);
            this.chartControl1.Legend.Font = new Font("Verdana", 10F);
            this.chartControl1.Legend.ForeColor = Color.FromArgb(64, 64, 64);
            this.chartControl1.Legend.Location = new Point(185, 31);
            this.chartControl1.Legend.RepresentationType = ChartLegendRepresentationType.Rectangle;
            this.chartControl1.Legend.RightToLeft = RightToLeft.No;
            this.chartControl1.Legend.Visible = false;
            this.chartControl1.Legend.VisibleCheckBox = true;
            this.chartControl1.LegendsPlacement = ChartPlacement.Outside;
            this.chartControl1.Location = new Point(0, 0);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.Palette = ChartColorPalette.Custom;
            this.chartControl1.PrimaryXAxis.GridLineType.DashStyle = DashStyle.Dash;
            this.chartControl1.PrimaryXAxis.GridLineType.ForeColor = Color.FromArgb(255, 255, 255);
            this.chartControl1.PrimaryXAxis.LabelIntersectAction = ChartLabelIntersectAction.Rotate;
            this.chartControl1.PrimaryXAxis.LineType.ForeColor = Color.FromArgb(255, 255, 255);
            this.chartControl1.PrimaryXAxis.TickColor = Color.FromArgb(255, 255, 255);
            this.chartControl1.PrimaryXAxis.Title = "X Axis Title";
            this.chartControl1.PrimaryXAxis.TitleAlignment = StringAlignment.Far;
            this.chartControl1.PrimaryXAxis.TitleColor = Color.FromArgb(64, 64, 64);
            this.chartControl1.PrimaryYAxis.ForceZero = true;
            this.chartControl1.PrimaryYAxis.GridLineType.DashStyle = DashStyle.Dash;
            this.chartControl1.PrimaryYAxis.GridLineType.ForeColor = Color.FromArgb(255, 255, 255);
            this.chartControl1.PrimaryYAxis.LineType.ForeColor = Color.FromArgb(255, 255, 255);
            this.chartControl1.PrimaryYAxis.TickColor = Color.FromArgb(255, 255, 255);
            this.chartControl1.PrimaryYAxis.Title = "Y Axis title";
            this.chartControl1.PrimaryYAxis.TitleAlignment = StringAlignment.Far;
            this.chartControl1.PrimaryYAxis.TitleColor = Color.FromArgb(64, 64, 64);
            this.chartControl1.PrintDocument.ColorMode = ChartPrintColorMode.UseChartSetting;
            chartSeries1.Name = "Default1";
            chartSeries1.Style.Border.Width = 2F;
            chartSeries1.Style.DisplayShadow = true;
            chartSeries1.Text = "Default1";
            chartSeries1.Type = ChartSeriesType.Line;
            this.chartControl1.Series.Add(chartSeries1);
            this.chartControl1.ShowToolbar = true;
            this.chartControl1.Size = new Size(420, 371);
            this.chartControl1.TabIndex = 16;
            this.chartControl1.TextAlignment = StringAlignment.Near;
            this.chartControl1.Title.Alignment = ChartAlignment.Near;
            this.chartControl1.Title.ForeColor = Color.FromArgb(64, 64, 64);
            this.chartControl1.Title.Name = "Default";
            this.chartControl1.ToolBar.BackColor = Color.FromArgb(224, 224, 224);
            this.chartControl1.ToolBar.Behavior = ChartDockingFlags.Dockable;
            this.chartControl1.ToolBar.Border.ForeColor = Color.FromArgb(224, 224, 224);
            this.chartControl1.ToolBar.Visible = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "printer.ico");
            // 
            // DTGUserCurveNew
            // 
            this.Controls.Add(this.gbUserCurve);
            this.Name = "DTGUserCurveNew";
            this.Size = new Size(575, 390);
            this.Resize += new EventHandler(this.DTGUserCurve_Resize);
            this.gbUserCurve.ResumeLayout(false);
            this.pnlCombo.ResumeLayout(false);
            this.pnlDataGrid.ResumeLayout(false);
            this.pnlDataGrid.PerformLayout();
            ((ISupportInitialize)(this.dgvDataGrid)).EndInit();
            this.pnlChart.ResumeLayout(false);
            this.pnlChart.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        /// <summary>
        /// This event occurs when the user clicks on the Write button in the toolbar 
        /// of the user curve component.
        /// </summary>
        public event EventHandler WriteUserCurve;

        /// <summary>
        /// This event occurs when the user clicks on the Read button in the toolbar 
        /// of the user curve component.
        /// </summary>
        public event EventHandler ReadUserCurve;

        /// <summary>
        /// Handles the EnabledChanged event of the cmbCurveType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmbCurveType_EnabledChanged(object sender, EventArgs e)
        {
            // The chart and grid follow the combo's enabled state. Read and Write get their icons
            // back only if their own flags allow it.
            ComboBox cmbTemp = (ComboBox)sender;
            chartControl1.Enabled = cmbTemp.Enabled;
            dgvDataGrid.Enabled = cmbTemp.Enabled;
            if (cmbTemp.Enabled)
            {
                chartToolBarLoadItem.Image = objResourceServer.GetImage("LoadFromCSV");
                chartToolBarSaveItem.Image = objResourceServer.GetImage("SaveToCSV");
                chartToolBarResetItem.Image = objResourceServer.GetIcon("device_failure").ToBitmap();
                chartToolBarPrintItem.Image = objResourceServer.GetImage("PrintHS");

                if (blnUploadEnabled)
                    chartToolBarReadItem.Image = objResourceServer.GetIcon("load values from device").ToBitmap();
                if (!blnDownloadDisabled)
                    chartToolBarWriteItem.Image = objResourceServer.GetIcon("store values to device").ToBitmap();
            }
            else
            {
                chartToolBarLoadItem.Image = objResourceServer.GetImage("DisableLoadFromCSV");
                chartToolBarSaveItem.Image = objResourceServer.GetImage("DisableSaveToCSV");
                chartToolBarResetItem.Image = objResourceServer.GetImage("DisableReset");
                chartToolBarPrintItem.Image = objResourceServer.GetImage("DisablePrint");
                chartToolBarReadItem.Image = objResourceServer.GetImage("ReadDisable");
                chartToolBarWriteItem.Image = objResourceServer.GetImage("WriteDisable");
            }
            chartControl1.Refresh();
            chartControl1.Invalidate(true);
        }

        /// <summary>
        /// Handles the ItemClick event of the ToolBar.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ToolBar_ItemClick(object sender, EventArgs e)
        {
            try
            {
                ChartToolBarItem chartToolBarItem = sender as ChartToolBarItem;
                // These cases must match the Name values set in FormToolbar.
                switch (chartToolBarItem.Name)
                {
                    case "Save":
                        SaveUserCurveToFile();
                        break;

                    case "Print":
                        ShowPreviewAndPrint();
                        break;

                    case "Load":
                        LoadCurveFromfile();
                        break;

                    case "ReadCurve":
                        ReadCurveFromDevice();
                        break;

                    case "WriteCurve":
                        WriteCurveToDevice();
                        break;

                    case "Reset":
                        ResetCurveandChart();
                        // With a preset selected, Reset returns to manual input. That selection
                        // change runs ResetCurveandChart once more.
                        if ((!blnManualInput) && (enmCurvemode == EnumCurveMode.FreeCurveMode))
                            this.cmbCurveType.SelectedIndex = 0;
                        break;
                }
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the dtgcboCurveType_Temp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmbCurveType_Temp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Until Register has loaded the combo, only the index is kept. Register applies it to
            // cmbCurveType afterwards.
            if (!blnComboLoaded)
            {
                intSelectedIndex = dtgcboCurveType_Temp.SelectedIndex;
                return;
            }

            // The hidden combo bound to the device owns the item list, so the visible combo's
            // items are replaced on every selection change.
            object[] myArray = new object[dtgcboCurveType_Temp.Items.Count];
            dtgcboCurveType_Temp.Items.CopyTo(myArray, 0);
            cmbCurveType.Items.Clear();
            cmbCurveType.Items.AddRange(myArray);

            if (enmCurvemode == EnumCurveMode.FixedCurveMode)
            {
                if (dtgcboCurveType_Temp.SelectedIndex > -1)
                    this.cmbCurveType.SelectedIndex = dtgcboCurveType_Temp.SelectedIndex;
            }

            objEquation = objEquationMng;
            if (objEquation != null)
            {
                if (dtgcboCurveType_Temp.SelectedIndex >= 0)
                {
                    // ComboValue is taken as the equation code to draw. Nothing is drawn while no
                    // item is selected.
                    objEquation.DrawSelectEquation(Convert.ToInt32(dtgcboCurveType_Temp.ComboValue), false);
                }
            }

        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbCurveType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmbCurveType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In fixed mode the selection is passed to the hidden combo. Its handler then reloads
            // the items and draws the equation.
            if (enmCurvemode == EnumCurveMode.FixedCurveMode)
            {
                if (this.cmbCurveType.SelectedIndex > -1)
                    this.dtgcboCurveType_Temp.SelectedIndex = this.cmbCurveType.SelectedIndex;
            }
            else
            {
                // Index 0 is manual input: the grid and chart are emptied, and writing stays
                // disabled until rows are added.
                if (this.cmbCurveType.SelectedIndex == 0)
                {
                    blnManualInput = true;
                    ResetCurveandChart();
                }
                else
                {
                    blnManualInput = false;
                    ResetCurveandChart();
                    // A preset always has points, so writing is allowed again right after the
                    // reset disabled it.
                    blnDownloadDisabled = false;
                    // Combo index 0 is manual input, so preset k is stored in
                    // arrdblFreeCurveValues[k - 1]. Example: "Linear" at index 1 reads slot 0.
                    DisplayLinearCurve(arrdblFreeCurveValues, this.cmbCurveType.SelectedIndex - 1);
                    ValidateValuesOfGrid();
                }
            }
        }

        /// <summary>
        /// Handles the EditingControlShowing event of the dataGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewEditingControlShowingEventArgs"/> instance containing the event data.</param>
        private void dataGrid_EditingControlShowing(object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            // Remove an existing event-handler, if present, to avoid 
            // adding multiple handlers when the editing control is reused.
            dgvDataGrid.EditingControl.KeyPress -= new KeyPressEventHandler(dataGrid_KeyPress);

            // Add the event handler. 
            dgvDataGrid.EditingControl.KeyPress += new KeyPressEventHandler(dataGrid_KeyPress);
        }

        /// <summary>
        /// Handles the RowsAdded event of the dgvDataGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewRowsAddedEventArgs"/> instance containing the event data.</param>
        private void dgvDataGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DataGridView dataGrid = (DataGridView)sender;
            // A second row means at least one real point exists, so writing is allowed again and
            // the toolbar is refreshed for the user level and connection.
            if (dataGrid.RowCount > 1)
            {
                blnDownloadDisabled = false;
                UpdateItemsOnUserLevelAndConnectStatus();
            }

            // Same counting as in dataGrid_RowsRemoved: an empty last row is the user-add row and
            // is left out of the count.
            if (dataGrid[0, dataGrid.RowCount - 1].Value != null)
                lblRowCounter.Text = GetTextFromResource("DTGUserCurve_Rows") + "[" + dataGrid.RowCount + "/" + intMaxNoOfRows + "]";
            else
                lblRowCounter.Text = GetTextFromResource("DTGUserCurve_Rows") + "[" + (dataGrid.RowCount - 1) + "/" + intMaxNoOfRows + "]";
            // The counter turns red when the count breaks the rule ValidateValuesOfGrid applies:
            // not exactly intMaxNoOfRows when that is required, or more than intMaxNoOfRows.
            if ((blnMaxRowsAlwaysNeeded && dataGrid.RowCount - 1 != intMaxNoOfRows) || dataGrid.RowCount - 1 > intMaxNoOfRows)
                lblRowCounter.ForeColor = Color.DarkRed;
            else
                lblRowCounter.ForeColor = Color.DarkSeaGreen;
        }

        //this iscalled when we edit the value in a cell
        /// <summary>
        /// Handles the CellBeginEdit event of the dataGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellCancelEventArgs"/> instance containing the event data.</param>
        private void dataGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // If the new cell is null, strCellValue still holds the text of the last cell that had
            // a value.
            DataGridView dataGrid = (DataGridView)sender;
            //stores the value at the beginning used to revert to it when the user enters invalid values
            if (dataGrid[e.ColumnIndex, e.RowIndex].Value != null)
                strCellValue = dataGrid[e.ColumnIndex, e.RowIndex].Value.ToString();

        }

        // Handles the Resize event of the DTGUserCurve control.
        private void DTGUserCurve_Resize(object sender, EventArgs e)
        {
            // Adjusts the minimum size of the design
            if (this.Width < 575) this.Width = 575;
            if (this.Height < 390) this.Height = 390;
        }

        /// <summary>
        /// Handles the ChartRegionMouseDown event of the chartControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Syncfusion.Windows.Forms.Chart.ChartRegionMouseEventArgs"/> instance containing the event data.</param>
        //this is called when we select a data point with the mouse, we need to know that in
        //order to drag it or delete it if it is the case
        private void chartControl_ChartRegionMouseDown(object sender, ChartRegionMouseEventArgs e)
        {
            if (!blnfreeCurve && enmCurvemode == EnumCurveMode.FixedCurveMode)
                return;
            // An empty point (0,0) means nothing is selected, and
            // chartControl_ChartRegionMouseMove then resets the cursor.
            ptSelectedDataPoint = new Point();
            if (e.Region.Type == ChartRegionType.DataPoint)
            {
                ptSelectedDataPoint = e.Point;
                crCurrentRegion = e.Region;
                blnIsDragging = true;
                this.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Handles the ChartRegionMouseUp event of the chartControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Syncfusion.Windows.Forms.Chart.ChartRegionMouseEventArgs"/> instance containing the event data.</param>
        private void chartControl_ChartRegionMouseUp(object sender, ChartRegionMouseEventArgs e)
        {
            if (!blnfreeCurve && enmCurvemode == EnumCurveMode.FixedCurveMode)
                return;
            if (blnIsDragging && crCurrentRegion != null)
            {
                // Converts the mouse-up pixel position into data coordinates. The point moves on
                // both axes and may pass its neighbours.
                double yTemp = chartControl1.ChartArea.GetValueByPoint(e.Point).YValues[0];
                double xTemp = chartControl1.ChartArea.GetValueByPoint(e.Point).X;

                chartControl1.Series[0].Points[crCurrentRegion.PointIndex].YValues[0] = yTemp;
                chartControl1.Series[0].Points[crCurrentRegion.PointIndex].X = xTemp;

                this.Cursor = Cursors.Default;
                crCurrentRegion = null;

                chartControl1.Redraw(true);
                // UpdateDataGrid re-sorts by X, so a point dragged past a neighbour gets a new row
                // position.
                UpdateDataGrid();
                chartControl1.Refresh();
            }
        }

        /// <summary>
        /// Handles the ChartRegionMouseMove event of the chartControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Syncfusion.Windows.Forms.Chart.ChartRegionMouseEventArgs"/> instance containing the event data.</param>
        //this is called when we move the mouse in the chart
        private void chartControl_ChartRegionMouseMove(object sender, ChartRegionMouseEventArgs e)
        {
            //we allow that we have a user curve mode but we have a fixed curve in the combobox
            if (!blnfreeCurve && enmCurvemode == EnumCurveMode.FixedCurveMode)
                return;

            if (e.Region.Type == ChartRegionType.DataPoint)
            {
                //enable the possibility of dragging a point that is selected
                blnIsDragging = true;
                this.Cursor = Cursors.Hand;
            }
            else
            {
                //to reset the came back to normal from Hand if we are not dragging
                //alert!! this happens evene when we have a release brfore a full drag
                if (ptSelectedDataPoint.X == 0 && ptSelectedDataPoint.Y == 0)
                    this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the ChartRegionClick event of the chartControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Syncfusion.Windows.Forms.Chart.ChartRegionMouseEventArgs"/> instance containing the event data.</param>
        private void chartControl_ChartRegionClick(object sender, ChartRegionMouseEventArgs e)
        {
            if (!blnfreeCurve && enmCurvemode == EnumCurveMode.FixedCurveMode)
                return;
            if (e.Region.Type == ChartRegionType.Custom)
            {
                blnIsDragging = false;
                this.Cursor = Cursors.Default;
            }
        }

        //this gets called when we first edit and change a cell
        //AND also when the user changes a char, but pressed caps lock
        /// <summary>
        /// Handles the CellEndEdit event of the dataGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            DataGridView dataGrid = (DataGridView)sender;

            if (dataGrid[e.ColumnIndex, e.RowIndex].Value == null)
            {
            }
            else
            {
                try
                {
                    //if they didnt enter a value it was getting passed on to the applet
                    //as a null - so set it to 0.00
                    if (dataGrid[1, dataGrid.CurrentCellAddress.Y].Value == null)
                        dataGrid[1, dataGrid.CurrentCellAddress.Y].Value = "0.00".ToString(objCurrentCultureInfo);
                    // Neither coordinate may be left empty once the other has a value, so the
                    // missing one is set to zero.
                    if (dataGrid[0, dataGrid.CurrentCellAddress.Y].Value == null)
                        dataGrid[0, dataGrid.CurrentCellAddress.Y].Value = "0.00".ToString(objCurrentCultureInfo);

                    string strInputValue = dataGrid[e.ColumnIndex, e.RowIndex].Value.ToString();
                    double dblCellValue;
                    // The text is parsed with objCurrentCultureInfo. Valid input is rewritten in
                    // that culture's format. Invalid input goes back to the text saved in
                    // dataGrid_CellBeginEdit.
                    if (double.TryParse(strInputValue, NumberStyles.Number, objCurrentCultureInfo.NumberFormat, out dblCellValue))
                    {

                        strInputValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strInputValue, 2);
                        dataGrid.CurrentCell.Value = strInputValue;
                    }
                    else
                        dataGrid[e.ColumnIndex, e.RowIndex].Value = strCellValue;
                    // The whole chart series is rebuilt from the grid, so chart point i matches
                    // grid row i again.
                    FillChart();
                    if (blnDownloadDisabled)
                        blnDownloadDisabled = false;

                    //delay just validation till sorting because I saw the event
                    //firing twice whenever I hit tab or arrow up/down
                    if (dataGrid.RowCount > 2)
                        SortGrid();
                    else
                        ValidateValuesOfGrid();
                }
                catch (NullReferenceException nfe)
                {
                    objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
                }
                catch (IndexOutOfRangeException iore)
                {
                    objDebugger.DTGTraceMessage(this.Name, Severity.Error, iore.Message + iore.StackTrace);
                }
                catch (ArgumentOutOfRangeException aore)
                {
                    objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
                }
            }
        }

        /// <summary>
        /// Handles the RowsRemoved event of the dataGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewRowsRemovedEventArgs"/> instance containing the event data.</param>
        private void dataGrid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // RowsRemoved is raised by Rows.Clear and by Sort. Those callers set blnRecursion, so
            // only rows the user deletes reach the code below.
            if (blnRecursion)
                return;

            DataGridView dataGrid = (DataGridView)sender;
            try
            {
                if (dataGrid.Rows.Count > 0)
                {
                    // Removing the point at the same index keeps chart point i paired with grid
                    // row i.
                    chartControl1.Series[0].Points.RemoveAt(e.RowIndex);
                    SortGrid();
                }

                // If the last row is empty it is the user-add row, so it is not counted. Example:
                // 23 rows with an empty last row shows "[22/22]".
                if (dataGrid[0, dataGrid.RowCount - 1].Value != null)
                    lblRowCounter.Text = GetTextFromResource("DTGUserCurve_Rows") + "[" + dataGrid.RowCount + "/" + intMaxNoOfRows + "]";
                else
                    lblRowCounter.Text = GetTextFromResource("DTGUserCurve_Rows") + "[" + (dataGrid.RowCount - 1) + "/" + intMaxNoOfRows + "]";

                // Only the user-add row is left, so there is nothing to write.
                if (dataGrid.RowCount <= 1)
                {
                    chartToolBarWriteItem.Image = objResourceServer.GetImage("WriteDisable");
                    blnDownloadDisabled = true;
                }
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
            catch (IndexOutOfRangeException iore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, iore.Message + iore.StackTrace);
            }
            catch (ArgumentOutOfRangeException aore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
            }
        }

        /// <summary>
        /// Handles the KeyPress event of the dataGrid control.
        /// This does not let people type anything other than numbers/plus/period into the cell
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void dataGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // An empty cell is a fresh start, so a minus sign and one separator are allowed
                // again.
                if (string.IsNullOrEmpty(dgvDataGrid.CurrentCell.EditedFormattedValue.ToString()))
                {
                    blnFirstValueInCell = true;
                    blnNoSeparator = true;
                }

                // Every non-digit is rejected first. The switch below lets back in only backspace
                // (8), tab (9), '.' (46), ',' (44) and '-' (45).
                if (e.KeyChar < '0' || e.KeyChar > '9') e.Handled = true;
                switch (System.Convert.ToInt32(e.KeyChar))
                {
                    case 8:
                        {
                            e.Handled = false; //backspace is ok
                            break;
                        }

                    case 9:
                        {
                            // Tab on the last row appends a row. If the row being left was still
                            // empty, it gets zeros in both cells and a (0,0) chart point, which
                            // keeps grid rows and chart points the same in number.
                            if (dgvDataGrid.CurrentCell.RowIndex == dgvDataGrid.RowCount - 1)
                            {
                                dgvDataGrid.Rows.Add();
                                if (dgvDataGrid[0, dgvDataGrid.CurrentCell.RowIndex - 1].Value == null)
                                {
                                    dgvDataGrid[0, dgvDataGrid.CurrentCell.RowIndex - 1].Value = "0.00".ToString(objCurrentCultureInfo);
                                    dgvDataGrid[1, dgvDataGrid.CurrentCell.RowIndex - 1].Value = "0.00".ToString(objCurrentCultureInfo);
                                    chartControl1.Series[0].Points.Add(0, 0);
                                }
                                dgvDataGrid[0, dgvDataGrid.RowCount - 1].Selected = true;
                            }
                            break;
                        }

                    case 46:
                    case 44:
                        {
                            // If the separator was deleted from the text, one may be typed again.
                            // Either '.' or ',' counts, so a cell never gets two separators.
                            if (!dgvDataGrid.CurrentCell.EditedFormattedValue.ToString().Contains(",") && !dgvDataGrid.CurrentCell.EditedFormattedValue.ToString().Contains("."))
                            {
                                blnNoSeparator = true;
                            }
                            //Make sure that a decimal point isnt displayed twice
                            if (blnNoSeparator)
                            {
                                e.Handled = false;
                                blnNoSeparator = false;
                            }
                            else
                            {
                                e.Handled = true;
                            }
                            break;
                        }
                    // A minus sign is accepted only before any digit. The flag is cleared once a
                    // digit has been typed.
                    case 45:
                        {
                            //Make sure that a negative sign is only the first char
                            if (blnFirstValueInCell)
                            {
                                e.Handled = false;
                                blnFirstValueInCell = false;
                            }
                            else
                            {
                                e.Handled = true;
                            }
                            break;
                        }
                }

                //if the user is just editing a cell, there is no negative sign, etc
                //add the 48-57 check so we know that there are decimals, plus signs, etc
                if (System.Convert.ToInt32(e.KeyChar) >= 48 && System.Convert.ToInt32(e.KeyChar) <= 57)
                    blnFirstValueInCell = false;
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
        }

        #region CommonProperties
        // Sets/Gets the maximum number of rows to be displayed in the datagrid.
        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        [Description("gets/sets the max no of rows in the datagrid")]
        public int MaxNoOfRows
        {
            get
            {
                return intMaxNoOfRows;
            }
            set
            {
                intMaxNoOfRows = value;
            }
        }

        //sets whether the rows allowed in the datagrid is constant or not
        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        [Description("gets/sets the if max no of rows in the datagrid is constant")]
        public bool MaxNoOfRowsNeeded
        {
            get
            {
                return blnMaxRowsAlwaysNeeded;
            }
            set
            {
                blnMaxRowsAlwaysNeeded = value;
                // With no fixed row count required, the counter is shown as fine until the next
                // validation.
                if (!blnMaxRowsAlwaysNeeded)
                    lblRowCounter.ForeColor = Color.DarkSeaGreen;
            }
        }

        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        [Description("gets/sets the max of X value")]
        public double X_MaxValue
        {
            get
            {
                return dblXValueMax;
            }
            set
            {
                dblXValueMax = value;
            }
        }

        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        [Description("gets/sets the min of X value")]
        public double X_MinValue
        {
            get
            {
                return dblXValueMin;
            }
            set
            {
                dblXValueMin = value;
            }
        }

        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        [Description("gets/sets the max of Y value")]
        public double Y_MaxValue
        {
            get
            {
                return dblYValueMax;
            }
            set
            {
                dblYValueMax = value;
            }
        }

        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        [Description("gets/sets the min of Y value")]
        public double Y_MinValue
        {
            get
            {
                return dblYValueMin;
            }
            set
            {
                dblYValueMin = value;
            }
        }

        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        [Description("gets/sets the if X duplicates are allowed")]
        public bool X_DuplicatesAllowed
        {
            get
            {
                return blnXduplicatesAllowed;
            }
            set
            {
                blnXduplicatesAllowed = value;
            }
        }

        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        [Description("gets/sets the curve behaviour")]
        public EnumCurveBehaviour Y_CurveBehaviour
        {
            get
            {
                return enmCurveBehavior;
            }
            set
            {
                enmCurveBehavior = value;
            }
        }

        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        [Description("gets/sets the curve startup mode")]
        public EnumFreeCurveStartupMode FreeCurveStartupMode
        {
            get
            {
                return enmCurveStartMode;
            }
            set
            {
                enmCurveStartMode = value;
            }
        }

        [Category("DTGUserCurve-General")]
        [Browsable(true)]
        [Description("gets/sets the curve mode")]
        public EnumCurveMode CurveMode
        {
            get
            {
                return enmCurvemode;
            }
            set
            {
                enmCurvemode = value;
                // Switches the layout and toolbar right away. Register sets the mode again from
                // ObjectNameFixedCurves.
                if (enmCurvemode == EnumCurveMode.FixedCurveMode)
                    SetFixedCurveMode();
                else
                    SetFreeCurveMode();
            }
        }

        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        [Description("gets/sets the X axis title")]
        public string X_AxisTitle
        {
            get
            {
                return strXaxisTitle;
            }
            set
            {
                strXaxisTitle = value;
            }
        }

        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        [Description("gets/sets the Y axis title")]
        public string Y_AxisTitle
        {
            get
            {
                return strYaxisTitle;
            }
            set
            {
                strYaxisTitle = value;
            }
        }

        #endregion CommonProperties

        #region Free Curve Mode Properties
        [Category("DTGUserCurve-ToolBar")]
        [Browsable(true)]
        [Description("Enable/Disable the Read button in toolbar")]
        public bool EnableReadCmdItem
        {
            get
            {
                return blnReadEnable;
            }
            set
            {
                blnReadEnable = value;
                EnableDisableReadWriteItems(blnReadEnable);
            }
        }

        [Category("DTGUserCurve-ToolBar")]
        [Browsable(true)]
        [Description("Enable/Disable the write button in toolbar")]
        public bool EnableWriteCmdItem
        {
            get
            {
                return blnWriteEnable;
            }
            set
            {
                blnWriteEnable = value;
                EnableDisableReadWriteItems(blnWriteEnable);
            }
        }

        #endregion Free Curve Mode Properties

        #region Fixed Curve Mode Properties

        [Category("DTGUserCurve-FixedCurve")]
        [Browsable(true)]
        [Description("show/hide the ReadWrite buttons in toolbar for fixed curves")]
        public bool VisibleReadWriteCmdItems
        {
            get
            {
                return blnReadWriteVisibleInFixedMode;
            }
            set
            {
                blnReadWriteVisibleInFixedMode = value;
                SetToolBar();
            }
        }

        [Category("DTGUserCurve-FixedCurve")]
        [Browsable(true)]
        [Description("Object for the fixed curves")]
        public string ObjectNameFixedCurves
        {
            get
            {
                return strObjectNameFixedCurves;
            }
            set
            {
                strObjectNameFixedCurves = value;
            }
        }

        #endregion Fixed Curve Mode Properties

        #region Access to equation mgr
        /// <summary>
        /// Gets the Equation Manager object for the control.
        /// </summary>
        /// <value>The equation.</value>
        [Browsable(false)]
        public ClsEquationMngNew Equation
        {
            get { return objEquationMng; }
        }
        #endregion Access to equation mgr

        #region AppletItem details

        /// <summary>
        /// Name of an object in the SVD, which represents the x points of the free user curve
        /// </summary>
        [Description("Name of an object in the SVD, which represents the x points of the free user curve")]
        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        public string ObjectNameX
        {
            get
            {
                return strObjectNameX;
            }
            set
            {
                strObjectNameX = value;
            }
        }
        /// <summary>
        /// Name of an object in the SVD, which represents the y points of the free user curve
        /// </summary>
        [Description("Name of an object in the SVD, which represents the y points of the free user curve")]
        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        public string ObjectNameY
        {
            get
            {
                return strObjectNameY;
            }
            set
            {
                strObjectNameY = value;
            }
        }
        /// <summary>
        /// Name of an object in the SVD, which represents the actualy number of valid 
        /// points of the free user curve.
        /// </summary>
        [Description("Name of an object in the SVD, which represents the actualy number of valid points of the free user curve.")]
        [Category("DTGUserCurve-FreeCurve")]
        [Browsable(true)]
        public string ObjectNamePointCount
        {
            get
            {
                return strObjectNamePointCount;
            }
            set
            {
                strObjectNamePointCount = value;
            }
        }
        #endregion AppletItem details

        #region Display Control Properties
        /// <summary>
        /// set/get the caption of the UserCurve
        /// </summary>
        [Browsable(true)]
        [Category("DTGUserCurve-General")]
        [Description("get/set the caption of the UserCurve")]
        public string UserCurveCaptionID
        {
            get
            {
                return gbUserCurve.Text;
            }
            set
            {
                gbUserCurve.Text = value;
            }
        }
        #endregion Display Control Properties

        #region Implementation

        private void EnableDisableReadWriteItems(bool enable)
        {
            if (enable)
            {
                // Both EnableReadCmdItem and EnableWriteCmdItem call this, so either property
                // switches the Read and Write items together.
                chartToolBarReadItem.Image = objResourceServer.GetIcon("load values from device").ToBitmap();
                blnUploadEnabled = true;
                chartToolBarWriteItem.Image = objResourceServer.GetIcon("store values to device").ToBitmap();
            }
            else
            {
                chartToolBarReadItem.Image = objResourceServer.GetImage("ReadDisable");
                blnUploadEnabled = false;
                chartToolBarWriteItem.Image = objResourceServer.GetImage("WriteDisable");
            }
            // While writing is disabled, the Write item keeps its disabled image even when enabled
            // here.
            if (blnDownloadDisabled)
                chartToolBarWriteItem.Image = objResourceServer.GetImage("WriteDisable");

            chartControl1.Refresh();
        }

        internal void CreateLinearCurve()
        {
            // Writes the linear curve into the slot at intLinearIndex, then advances the index.
            // Combo entry "Linear" (index 1) maps to slot 0 only if this runs before any
            // AddCurveTemplate call.
            this.arrdblFreeCurveValues[intLinearIndex] = new double[2][];
            this.arrdblFreeCurveValues[intLinearIndex][0] = new double[intMaxNoOfRows];
            this.arrdblFreeCurveValues[intLinearIndex][1] = new double[intMaxNoOfRows];

            double step_x, step_y, xValue, yValue;
            xValue = dblXValueMin;
            yValue = dblYValueMin;
            // Example with the defaults 0..100 and 22 rows: step = 100 / 21 ≈ 4.762, giving points
            // (0,0), (4.762,4.762) … (100,100). With one row the divisor is zero, and double
            // division gives Infinity or NaN instead of throwing.
            step_x = (dblXValueMax - dblXValueMin) / (intMaxNoOfRows - 1);
            step_y = (dblYValueMax - dblYValueMin) / (intMaxNoOfRows - 1);

            for (int i = 0; i < intMaxNoOfRows; i++)
            {
                this.arrdblFreeCurveValues[intLinearIndex][0][i] = xValue;
                xValue += step_x;
                this.arrdblFreeCurveValues[intLinearIndex][1][i] = yValue;
                yValue += step_y;
            }
            // The next template goes into the slot after this one. Combo index k + 1 corresponds
            // to array slot k.
            intLinearIndex++;
        }

        ///<summary>
        ///This allows you to add a custom curve to the drop down - 
        ///Use this when you are creating applets
        ///So for eg. you could say motor ramp-up, motor-startup, motor ramp-down, etc
        ///This function asssumes you know all the co-ordinates of the chart ahead of time
        ///so that you can specify a curve that is monotonically increasing/decreasing etc
        ///</summary>
        ///<param name="curveName">Method for the UserCurve Manager to remember which curve was selected</param>
        /// <param name="curveData">Array of doubles passed to the UserCurve Manager - this will be used to plug in the values</param>
        public void AddCurveTemplate(string curveName, double[][] curveData)
        {
            //we need to get the curves and add them to the drop down
            if (curveData != null)
            {
                int noOfPoints = 0;
                try
                {
                    // Templates are taken only in free curve mode. Call this after Register:
                    // LoadCurveTypeCombo clears the combo items, and Register's CreateLinearCurve
                    // takes the current slot.
                    if (enmCurvemode == EnumCurveMode.FreeCurveMode)
                    {
                        //add the name to the drop down
                        double[][][] tempArray = new double[arrdblFreeCurveValues.Length][][];
                        // The array grows by one slot per template. Existing curves keep their
                        // slots, so the combo indexes already handed out stay valid.
                        arrdblFreeCurveValues.CopyTo(tempArray, 0);
                        arrdblFreeCurveValues = new double[arrdblFreeCurveValues.Length + 1][][];
                        tempArray.CopyTo(arrdblFreeCurveValues, 0);

                        //Add to the combo box
                        cmbCurveType.Items.Add(GetTextFromResource(curveName));
                        AdjustDropDownWidth();

                        // curveData[0] holds the X values and curveData[1] the Y values. Both must
                        // have the same length. DisplayLinearCurve later reads intMaxNoOfRows
                        // points, so a template needs at least that many.
                        noOfPoints = curveData[0].Length;

                        arrdblFreeCurveValues[intLinearIndex] = new double[2][];
                        arrdblFreeCurveValues[intLinearIndex][0] = new double[noOfPoints];
                        arrdblFreeCurveValues[intLinearIndex][1] = new double[noOfPoints];

                        //curveData will have x-points and y-points

                        //ok, now assign them to arrdblFreeCurveValeus[intLinearIndex][0][ currval ]
                        for (int currval = 0; currval <= curveData[0].GetUpperBound(0); currval++)
                        {
                            //we have the same number of x and y points
                            this.arrdblFreeCurveValues[intLinearIndex][0][currval] = curveData[0][currval];
                            this.arrdblFreeCurveValues[intLinearIndex][1][currval] = curveData[1][currval];
                        }
                        intLinearIndex++;
                    }
                }
                catch (NullReferenceException nfe)
                {
                    objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
                }
                catch (IndexOutOfRangeException iore)
                {
                    objDebugger.DTGTraceMessage(this.Name, Severity.Error, iore.Message + iore.StackTrace);
                }
                catch (ArgumentOutOfRangeException aore)
                {
                    objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
                }
            }
        }


        /// <summary>
        /// This function displays the preview of the curve and gives options to 
        /// either cancel these options or continue with the printing process
        /// </summary>
        private void ShowPreviewAndPrint()
        {
            this.pdPrintDialog = new System.Windows.Forms.PrintDialog();//disabuse it of its previous invocations
            this.psPageSettings = new System.Drawing.Printing.PageSettings();
            this.ppdPrintPreviewDlg = new System.Windows.Forms.PrintPreviewDialog();
            try
            {
                // A free curve prints the chart and the value grid. A fixed curve prints the chart
                // only.
                if (blnfreeCurve)
                {
                    //create a new printDocument and attach it the the PrintDialog
                    //the circular references are something the dialog makes to the printDocument
                    //and to itself
                    PrintGridDocument prtDoc = new PrintGridDocument(this.dgvDataGrid);
                    prtDoc.DocumentName = GetTextFromResource("DTGUserCurve_ValueGrid");

                    MultiPrintDocument multidoc = new MultiPrintDocument(new PrintDocument[] { chartControl1.PrintDocument, prtDoc });

                    multidoc.DefaultPageSettings = this.psPageSettings;
                    //PrintDialog will use MultiPrintDocument's Print which in turn will print all the
                    //printDocuments that were contained within it
                    this.pdPrintDialog.Document = multidoc;
                }
                else
                {
                    //we want to print only the curve
                    //create a new printDocument and attach it the the PrintDialog
                    //the circular references are something the dialog makes to the printDocument
                    //and to itself
                    MultiPrintDocument multidoc = new MultiPrintDocument(new PrintDocument[] { chartControl1.PrintDocument });
                    multidoc.DefaultPageSettings = this.psPageSettings;
                    this.pdPrintDialog.Document = multidoc;
                }

                chartControl1.PrintDocument.DocumentName = GetTextFromResource(gbUserCurve.Text);
                this.ppdPrintPreviewDlg.Document = this.pdPrintDialog.Document;

                this.ppdPrintPreviewDlg.Document.BeginPrint -= new PrintEventHandler(Document_BeginPrint);
                this.ppdPrintPreviewDlg.Document.BeginPrint += new PrintEventHandler(Document_BeginPrint);
                // Marks the next BeginPrint as the preview rendering, which must not be redirected
                // to the print dialog.
                blnPreviewLoading = true;
                this.ppdPrintPreviewDlg.ShowDialog();

            }
            catch (DriveNotFoundException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, exception.Message + exception.StackTrace);
            }
            catch (InvalidPrinterException exception1)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, exception1.Message + exception1.StackTrace);
            }
            catch (IOException io)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, io.Message + io.StackTrace);
            }
            catch (InvalidOperationException ie)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ie.Message + ie.StackTrace);
            }
            finally
            {
                // The dialogs are disposed after each use, which is why new ones are created at
                // the top of this method.
                ppdPrintPreviewDlg.Dispose();
                pdPrintDialog.Dispose();
                // Reset even if printing threw, so later grid events are not ignored.
                blnRecursion = false;
            }
        }

        /// <summary>
        /// Handles the BeginPrint event of the Document control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Drawing.Printing.PrintEventArgs"/> instance containing the event data.</param>
        private void Document_BeginPrint(object sender, PrintEventArgs e)
        {
            if (blnRecursion)
                return;

            // Printing from the preview reaches this point with blnPreviewLoading false. That
            // print is cancelled and run again through the print dialog, so the user can choose a
            // printer. When the preview first renders, the flag is still true from
            // ShowPreviewAndPrint, so that pass goes through and clears it.
            if (!blnPreviewLoading)
            {
                e.Cancel = true;
                if (this.pdPrintDialog.ShowDialog() == DialogResult.OK)
                {
                    // Print() raises BeginPrint again on the same document. blnRecursion lets that
                    // nested call through instead of cancelling it and opening another dialog.
                    blnRecursion = true;
                    this.pdPrintDialog.Document.Print();
                    blnRecursion = false;
                }
            }
            // Cleared on every pass, so only the first render after ShowDialog counts as preview
            // loading.
            blnPreviewLoading = false;
        }

        /// <summary>
        /// Updates the values of the DataGrid corresponding to the points in the Chart.
        /// </summary>        
        private void UpdateDataGrid()
        {
            try
            {
                if (chartControl1.Series.Count > 0)
                {
                    ChartSeries chartSeries = chartControl1.Series[0];
                    // Rows.Clear raises RowsRemoved. Without blnRecursion, that handler would
                    // remove chart points while the grid is being rebuilt from those same points.
                    blnRecursion = true;
                    this.dgvDataGrid.Rows.Clear();
                    blnRecursion = false;
                    // The grid is rebuilt from the chart, so after a drag, a CSV load or a device
                    // read the chart series is the source of truth. The user-add row stays below
                    // these rows.
                    this.dgvDataGrid.Rows.Add(chartSeries.Points.Count);

                    for (int i = 0; i < chartSeries.Points.Count; i++)
                    {
                        // The grid, UpdateAppletValues and the CSV file all use the same RoundStep
                        // call with a 0.005 step, so all three show the same figures.
                        dgvDataGrid[0, i].Value = RoundStep(chartSeries.Points[i].X, 0.005);
                        dgvDataGrid[1, i].Value = RoundStep(chartSeries.Points[i].YValues[0], 0.005);
                    }

                    // RowCount includes the empty user-add row, so more than 2 means at least two
                    // data rows to sort. SortGrid ends in ValidateValuesOfGrid, so both branches
                    // validate.
                    if (dgvDataGrid.RowCount > 2)
                    {
                        // When called from another thread, sorting and validation are queued to
                        // the UI thread and run after this method returns.
                        if (this.InvokeRequired)
                            this.BeginInvoke(new MethodInvoker(SortGrid));
                        else
                            SortGrid();
                    }
                    else
                    {
                        if (this.InvokeRequired)
                            this.BeginInvoke(new MethodInvoker(ValidateValuesOfGrid));
                        else
                            ValidateValuesOfGrid();
                    }
                }
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
            catch (IndexOutOfRangeException iore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, iore.Message + iore.StackTrace);
            }
            catch (ArgumentOutOfRangeException aore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
            }

        }

        /// <summary>
        /// Updates the device/simulated variables with the points in the chart
        /// </summary>        
        private void UpdateAppletValues()
        {
            try
            {
                if (chartControl1.Series.Count > 0)
                {
                    ChartSeries chartSeries = chartControl1.Series[0];
                    double dblXVal;
                    double dblYVal;
                    for (int i = 0; i < chartSeries.Points.Count; i++)
                    {
                        dblXVal = RoundStep(chartSeries.Points[i].X, 0.005);
                        dblYVal = RoundStep(chartSeries.Points[i].YValues[0], 0.005);

                        // Point i goes to item index i. The point count is not written here.
                        objmyClass.SetItemValueX(i, dblXVal.ToString(this.objCurrentCultureInfo));
                        objmyClass.SetItemValueY(i, dblYVal.ToString(this.objCurrentCultureInfo));
                    }
                }
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
            catch (IndexOutOfRangeException iore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, iore.Message + iore.StackTrace);
            }
            catch (ArgumentOutOfRangeException aore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
            }


        }


        /// <summary>
        /// Removes all series from chartControl1 and Setups a new Line chart 
        /// </summary>        
        internal void ResetChartSeries()
        {
            chartControl1.Series.Clear();
            AddNewSeries();
        }

        /// <summary>
        /// Fills data into the Chart from the DataGrid
        /// </summary>        
        private void FillChart()
        {
            try
            {
                if (dgvDataGrid.Rows.Count > 0 && chartControl1.Series.Count > 0)
                {
                    // The series is rebuilt from scratch. Rows missing either value are skipped,
                    // and text that fails to parse gives 0.
                    chartControl1.Series[0].Points.Clear();
                    double dblX, dblY;
                    ChartPoint chrtPoint;
                    for (int i = 0; i < dgvDataGrid.Rows.Count; i++)
                    {
                        if (dgvDataGrid[0, i].Value != null && dgvDataGrid[1, i].Value != null)
                        {
                            dblX = ParseCellValue(dgvDataGrid[0, i].Value);
                            dblY = ParseCellValue(dgvDataGrid[1, i].Value);
                            chrtPoint = new ChartPoint(dblX, dblY);
                            chartControl1.Series[0].Points.Add(chrtPoint);
                        }
                    }
                }
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
            catch (IndexOutOfRangeException iore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, iore.Message + iore.StackTrace);
            }
            catch (ArgumentOutOfRangeException aore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
            }

        }

        /// <summary>
        /// Adds a new line series
        /// </summary>        
        internal void AddNewSeries()
        {
            ChartSeries myseries = new ChartSeries("Short");
            // cstActualType is Line, so every recreated series is a line with diamond symbols.
            // ValidateValuesOfGrid recolours the symbols.
            myseries.Type = this.cstActualType;
            myseries.Style.Border.Width = 2F;

            myseries.Style.Symbol.Shape = ChartSymbolShape.Diamond;
            myseries.Style.Symbol.Color = Color.Green;
            myseries.Style.Symbol.Border.Color = Color.Transparent;

            chartControl1.Series.Add(myseries);
        }

        /// <summary>
        /// Custom sorting of the data grid - by x-axis value
        /// </summary>        
        private void SortGrid()
        {
            try
            {
                //cast values as double
                int intRowCount = dgvDataGrid.RowCount;
                // Cells hold culture-formatted strings, which would sort as text ("10.00" before
                // "9.00"). Converting them to double first makes the sort order 9 before 10.
                for (int i = 0; i < intRowCount; i++)
                {
                    for (int j = 0; j <= 1; j++)
                    {
                        if (dgvDataGrid[j, i].Value != null)
                            dgvDataGrid[j, i].Value = Convert.ToDouble(dgvDataGrid[j, i].Value, objCurrentCultureInfo.NumberFormat);
                    }
                }

                //if we dont set recursion, we go into a tight loop doing sort after row is removed etc
                //same thing in row_added - since that events cascades down to the sort function
                blnRecursion = true;
                // Sort moves rows by removing and re-adding them, which would run RowsRemoved and
                // its nested SortGrid. blnRecursion blocks that loop.
                dgvDataGrid.Sort(dgvDataGrid.Columns[0], ListSortDirection.Ascending);
                blnRecursion = false;

                //reset the values to culture-specific format
                for (int i = 0; i < intRowCount; i++)
                {
                    // Values go back to strings in objCurrentCultureInfo format, so cell edits and
                    // parsing keep working with that culture.
                    for (int j = 0; j <= 1; j++)
                    {
                        if (dgvDataGrid[j, i].Value != null)
                            dgvDataGrid[j, i].Value = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, Convert.ToString(dgvDataGrid[j, i].Value, objCurrentCultureInfo), 2);
                    }
                }

            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
            catch (ArgumentOutOfRangeException aore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
            }
            catch (InvalidOperationException ioe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ioe.Message + ioe.StackTrace);
            }
            finally
            {
                blnRecursion = false; //so that if there is a recursion in the function,
                //we make sure we come back here and allow the edits to take effect
            }
            // This runs even when sorting threw, so cell colours and the ready flag always match
            // the current grid.
            ValidateValuesOfGrid();
        }

        /// <summary>
        /// Validation per the selection of EnumCurveBehaviour
        /// whether it is monotonically increasing, etc
        /// </summary>        
        private void ValidateValuesOfGrid()
        {
            try
            {
                //just for the validation instead of looking for multi-d subscripts
                ArrayList gridValues = new ArrayList();
                double dblX, dblY;

                if (dgvDataGrid.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvDataGrid.Rows.Count; i++)
                    {
                        if (dgvDataGrid[0, i].Value != null && dgvDataGrid[1, i].Value != null)
                        {
                            dblX = ParseCellValue(dgvDataGrid[0, i].Value);
                            dblY = ParseCellValue(dgvDataGrid[1, i].Value);
                            GridDataPoint dp = new GridDataPoint(dblX, dblY);
                            gridValues.Add(dp);
                        }
                    }
                }

                // The curve starts out ready, and any rule below can clear the flag.
                // WriteCurveToDevice refuses to write while it is false.
                blnCurveReadyForDownload = true;

                switch (enmCurveBehavior)
                {
                    case EnumCurveBehaviour.MonotonicIncreasing:
                        {
                            // Rows are compared pairwise in grid order, which is ascending X after
                            // SortGrid. Only the second point of a failing pair is marked.
                            // Example: Y = 1, 3, 3 fails here only under the strictly increasing
                            // rules, and the third row is marked.
                            for (int i = 0; i < gridValues.Count - 1; i++)
                            {
                                if (((GridDataPoint)gridValues[i]).dblValueY > ((GridDataPoint)gridValues[i + 1]).dblValueY)
                                {
                                    ((GridDataPoint)gridValues[i + 1]).blnYValueIssue = true;
                                    ((GridDataPoint)gridValues[i + 1]).strTooltipY = GetTextFromResource("DTGUserCurve_NotMonotonic_Incr");
                                    blnCurveReadyForDownload = false;
                                }
                            }
                            break;
                        }

                    case EnumCurveBehaviour.MonotonicDecreasing:
                        {
                            for (int i = 0; i < gridValues.Count - 1; i++)
                            {
                                if (((GridDataPoint)gridValues[i]).dblValueY < ((GridDataPoint)gridValues[i + 1]).dblValueY)
                                {
                                    ((GridDataPoint)gridValues[i + 1]).blnYValueIssue = true;
                                    ((GridDataPoint)gridValues[i + 1]).strTooltipY = GetTextFromResource("DTGUserCurve_NotMonotonic_Decr");
                                    blnCurveReadyForDownload = false;
                                }
                            }
                            break;
                        }

                    case EnumCurveBehaviour.MonotonicStrictlyDecreasing:
                        {
                            for (int i = 0; i < gridValues.Count - 1; i++)
                            {
                                if (((GridDataPoint)gridValues[i]).dblValueY <= ((GridDataPoint)gridValues[i + 1]).dblValueY)
                                {
                                    ((GridDataPoint)gridValues[i + 1]).blnYValueIssue = true;
                                    ((GridDataPoint)gridValues[i + 1]).strTooltipY = GetTextFromResource("DTGUserCurve_NotMonotonic_StrDecr");
                                    blnCurveReadyForDownload = false;
                                }
                            }
                            break;
                        }

                    case EnumCurveBehaviour.MonotonicStrictlyIncreasing:
                        {
                            for (int i = 0; i < gridValues.Count - 1; i++)
                            {
                                if (((GridDataPoint)gridValues[i]).dblValueY >= ((GridDataPoint)gridValues[i + 1]).dblValueY)
                                {
                                    ((GridDataPoint)gridValues[i + 1]).blnYValueIssue = true;
                                    ((GridDataPoint)gridValues[i + 1]).strTooltipY = GetTextFromResource("DTGUserCurve_NotMonotonic_StrIncr");
                                    blnCurveReadyForDownload = false;
                                }
                            }
                            break;
                        }
                }

                //no issue if set to allow duplicates in x-axis else validate with this check
                if (!blnXduplicatesAllowed)
                {
                    // Only neighbouring rows are compared, which finds every duplicate X only
                    // because the grid is sorted by X first. Example: X = 5, 5 marks the second
                    // row.
                    for (int i = 0; i < gridValues.Count - 1; i++)
                    {
                        if (((GridDataPoint)gridValues[i]).dblValueX == ((GridDataPoint)gridValues[i + 1]).dblValueX)
                        {
                            ((GridDataPoint)gridValues[i + 1]).blnXValueIssue = true;
                            ((GridDataPoint)gridValues[i + 1]).strTooltipX = GetTextFromResource("DTGUserCurve_X_Dup_Val");
                            blnCurveReadyForDownload = false;

                        }
                    }
                }


                //here validations for ranges may be given as custom attributes
                //this has not been brought out into an abstract or virtual class because values should be clearly mentioned
                //to avoid mistakes and tweaking values later
                for (int i = 0; i <= gridValues.Count - 1; i++)
                {
                    // Limits are inclusive: a value equal to the min or max passes. Defaults are
                    // 0..100 for both axes.
                    if (((GridDataPoint)gridValues[i]).dblValueY > dblYValueMax || ((GridDataPoint)gridValues[i]).dblValueY < dblYValueMin)
                    {
                        ((GridDataPoint)gridValues[i]).blnYValueIssue = true;
                        ((GridDataPoint)gridValues[i]).strTooltipY = GetTextFromResource("DTGUserCurve_YValue_Out_Limits");
                        blnCurveReadyForDownload = false;
                    }
                    if (((GridDataPoint)gridValues[i]).dblValueX > dblXValueMax || ((GridDataPoint)gridValues[i]).dblValueX < dblXValueMin)
                    {
                        ((GridDataPoint)gridValues[i]).blnXValueIssue = true;
                        ((GridDataPoint)gridValues[i]).strTooltipX = GetTextFromResource("DTGUserCurve_XValue_Out_Limits");
                        blnCurveReadyForDownload = false;
                    }
                }

                //adding this color conditioning here after all the checks
                for (int i = 0; i < gridValues.Count; i++)
                {
                    // Colouring runs after all checks, so one cell can carry several failures, and
                    // its tooltip shows the last message assigned.
                    if (((GridDataPoint)gridValues[i]).blnXValueIssue == true)
                    {
                        dgvDataGrid[0, i].Style.BackColor = Color.DarkRed;
                        dgvDataGrid[0, i].Style.ForeColor = Color.White;
                        dgvDataGrid[0, i].ToolTipText = ((GridDataPoint)gridValues[i]).strTooltipX;
                    }
                    else
                    {
                        dgvDataGrid[0, i].Style.BackColor = Color.White;
                        dgvDataGrid[0, i].Style.ForeColor = Color.Black;
                        dgvDataGrid[0, i].ToolTipText = string.Empty;
                    }


                    if (((GridDataPoint)gridValues[i]).blnYValueIssue == true)
                    {
                        dgvDataGrid[1, i].Style.BackColor = Color.DarkRed;
                        dgvDataGrid[1, i].Style.ForeColor = Color.White;
                        dgvDataGrid[1, i].ToolTipText = ((GridDataPoint)gridValues[i]).strTooltipY;
                    }
                    else
                    {
                        dgvDataGrid[1, i].Style.BackColor = Color.White;
                        dgvDataGrid[1, i].Style.ForeColor = Color.Black;
                        dgvDataGrid[1, i].ToolTipText = string.Empty;
                    }
                }

                // When MaxNoOfRowsNeeded is set, the curve needs exactly intMaxNoOfRows points (22
                // by default). Otherwise any count up to that maximum is accepted.
                if ((blnMaxRowsAlwaysNeeded && (gridValues.Count != intMaxNoOfRows)) || (gridValues.Count > intMaxNoOfRows))
                    blnCurveReadyForDownload = false;

                if (blnCurveReadyForDownload)
                {
                    lblCurveStatus.Text = GetTextFromResource("DTGUserCurve_Curve_Ready");
                    lblCurveStatus.ForeColor = Color.DarkSeaGreen;
                    if (chartControl1.Series.Count > 0)
                        chartControl1.Series[0].Style.Symbol.Color = Color.Green;
                }
                else
                {
                    lblCurveStatus.Text = GetTextFromResource("DTGUserCurve_Curve_NotReady");
                    lblCurveStatus.ForeColor = Color.DarkRed;
                    // Marks a not-ready curve on the chart by giving the symbols a
                    // semi-transparent red instead of green.
                    if (chartControl1.Series.Count > 0)
                        chartControl1.Series[0].Style.Symbol.Color = Color.FromArgb(175, 199, 23, 33);
                }
                if ((blnMaxRowsAlwaysNeeded && (gridValues.Count != intMaxNoOfRows)) || (gridValues.Count > intMaxNoOfRows))
                    lblRowCounter.ForeColor = Color.DarkRed;
                else
                    lblRowCounter.ForeColor = Color.DarkSeaGreen;
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
            catch (ArgumentOutOfRangeException aore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
            }
        }

        /// <summary>
        /// Round the given double value in the multiple of a given step
        /// </summary>
        /// <param name="d">double point to be rounded</param>
        /// <param name="step">step in which to round</param>
        /// <returns>rounded double value</returns>
        private static double RoundStep(double d, double step)
        {
            return Math.Round((d / step) + step) * step;
        }

        /// <summary>
        /// Reads a grid cell value as double. Text is parsed with objCurrentCultureInfo and gives
        /// 0 when it does not parse.
        /// </summary>
        private double ParseCellValue(object value)
        {
            if (value is double)
                return (double)value;
            double dblValue;
            double.TryParse(value.ToString(), NumberStyles.Number, objCurrentCultureInfo.NumberFormat, out dblValue);
            return dblValue;
        }

        internal void SetFreeCurveMode()
        {
            this.pnlDataGrid.BringToFront();
            // The chart panel takes the width left beside the grid panel, with a 7-pixel gap.
            this.pnlChart.Width = this.Width - this.pnlDataGrid.Width - 7;
            this.pnlChart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            chartControl1.Dock = DockStyle.Fill;

            blnfreeCurve = true;
            lblCurveStatus.Visible = true;

            SetToolBar();
        }

        internal void SetFixedCurveMode()
        {
            this.pnlDataGrid.SendToBack();
            pnlChart.Dock = DockStyle.Fill;

            blnfreeCurve = false;
            lblCurveStatus.Visible = false;

            SetToolBar();
        }



        /// <summary>
        /// Refreshes the control
        /// </summary>
        public override void Refresh()
        {
            // A free curve has no equation to redraw, only to repaint: Mono calls Refresh on every
            // change of Enabled (each modal dialog disables the form).
            if (enmCurvemode == EnumCurveMode.FreeCurveMode)
            {
                base.Refresh();
                return;
            }
            // DrawSelectEquation is always run on the UI thread. From another thread it is queued,
            // not awaited.
            objEquation = objEquationMng;
            if (objEquation != null)
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker method = delegate()
                    {
                        objEquation.DrawSelectEquation(Convert.ToInt32(objEquation.EquationCode), true);
                    };
                    BeginInvoke(method);
                }
                else
                {
                    objEquation.DrawSelectEquation(Convert.ToInt32(objEquation.EquationCode), true);
                }
            }
        }

        /// <summary>
        /// Reads from the device and updates data in the control.
        /// </summary>        
        private void ReadCurveFromDevice()
        {
            // Reading needs a connection and a user level that
            // UpdateItemsOnUserLevelAndConnectStatus accepts. The toolbar click alone is not
            // enough.
            if (enmConnectStatus == ConnectStates.Connected && blnAllowReadWrite)
            {
                blnWriteInProgress = false;
                blnReadInProgress = true;
                if (enmCurvemode == EnumCurveMode.FreeCurveMode)
                {
                    //test case - if there is content in the grid, we reset only when we get a 
                    //different curve - to understand this, try it with an example curve
                    //and click read, change values, click read again
                    this.cmbCurveType.SelectedIndex = 0;
                    // Rows.Count includes the user-add row, so the grid is reset only when it
                    // holds at least one point.
                    if (dgvDataGrid.Rows.Count > 1)
                        ResetCurveandChart();
                }
                // The event carries null arguments. The curve itself arrives later through
                // DisplayUserCurve or SetUserCurveX/SetUserCurveY.
                if (ReadUserCurve != null)
                    ReadUserCurve(this, null);
            }

        }

        /// <summary>
        /// Writes the data in the control to the device.
        /// </summary>        
        private void WriteCurveToDevice()
        {

            // Writing additionally needs a curve that passed ValidateValuesOfGrid.
            if (enmConnectStatus == ConnectStates.Connected && blnAllowReadWrite && blnCurveReadyForDownload)
            {
                blnWriteInProgress = true;
                blnReadInProgress = false;
                // In free mode the chart points are pushed to the device items before the event is
                // raised, so handlers see the values from the grid.
                if (blnfreeCurve)
                    UpdateAppletValues();
                if (WriteUserCurve != null)
                    WriteUserCurve(this, null);
            }
        }

        /// <summary>
        /// Resets the values in control back to the previous values
        /// </summary>        
        private void ResetCurveandChart()
        {
            // The series is cleared, then removed and recreated by AddNewSeries, so symbol colours
            // go back to the defaults.
            if (chartControl1.Series.VisibleCount > 0)
                chartControl1.Series[0].Points.Clear();
            // A reset always leaves exactly one empty row in the grid. Clear runs under
            // blnRecursion, so RowsRemoved does not touch the chart.
            if (dgvDataGrid.Rows.Count > 0)
            {
                blnRecursion = true;
                dgvDataGrid.Rows.Clear();
                blnRecursion = false;
            }
            else
                dgvDataGrid.Rows.Add(); //reset always has atleast one row
            if (chartControl1.Series.Count > 0)
                chartControl1.Series.Clear();

            chartToolBarWriteItem.Image = objResourceServer.GetImage("WriteDisable");
            blnDownloadDisabled = true;
            AddNewSeries();

            lblCurveStatus.Text = GetTextFromResource("DTGUserCurve_Curve_NotReady");
            lblCurveStatus.ForeColor = Color.DarkRed;
            // An empty curve is never ready for download, whatever the validation said before.
            blnCurveReadyForDownload = false;
        }

        /// <summary>
        /// Clears the curve.
        /// </summary>
        public void ClearCurve()
        {
            // Nothing happens unless a visible series exists.
            if (chartControl1.Series.VisibleCount > 0)
            {
                chartControl1.Series[0].Points.Clear();
                chartControl1.Series.Clear();
                AddNewSeries();
            }
        }


        /// <summary>
        /// Clears the values for the equation - a patch function - so that the curve does not try anything weird
        /// including exceptions
        /// this is to be used when the user has panels open on which a test is started
        /// we fire events for all the custom applets being listened to by the 
        /// autotuning manager applet - so the data in the free curves has fixed curve
        /// numerators that are wrong (from previous fixed curves), so the fixed mode can do some convoluted stuff
        /// </summary>
        public void ClearEquations()
        {
            if (objEquationMng == null)
                return;
            // Each collection is cleared only if it exists and has entries.
            if ((objEquationMng.objEquation != null) && (objEquationMng.objEquation.EquationParts != null) &&
                   (objEquationMng.objEquation.EquationParts.Count > 0))
                objEquationMng.objEquation.EquationParts.Clear();
            if ((objEquationMng.htFixedEquations != null) && (objEquationMng.htFixedEquations.Count > 0))
                objEquationMng.htFixedEquations.Clear();
        }

        internal void LoadCurveTypeCombo()
        {
            // Free mode lists "manual input" at 0 and "Linear" at 1. Templates follow in the order
            // AddCurveTemplate is called.
            cmbCurveType.Items.Clear();
            try
            {
                if (enmCurvemode == EnumCurveMode.FixedCurveMode)
                {
                    //assume that we already have a valid handle for the control id
                    for (int i = 0; i < dtgcboCurveType_Temp.Items.Count; i++)
                        cmbCurveType.Items.Add(dtgcboCurveType_Temp.Items[i]);
                    AdjustDropDownWidth();
                }
                else
                {
                    cmbCurveType.Items.Add(GetTextFromResource("DTGUserCurve_ManualInput"));
                    cmbCurveType.Items.Add(GetTextFromResource("DTGUserCurve_Linear"));

                    //so it defaults to whatever is the startup mode, linear or otherwise
                    switch (enmCurveStartMode)
                    {
                        case EnumFreeCurveStartupMode.ManualInput:
                            // Setting SelectedIndex raises cmbCurveType_SelectedIndexChanged right
                            // away.
                            cmbCurveType.SelectedIndex = 0;
                            blnDownloadDisabled = true; //update even while linear
                            break;
                        case EnumFreeCurveStartupMode.Linear:
                            // This displays slot 0, so CreateLinearCurve must have run first, as
                            // it does in Register.
                            cmbCurveType.SelectedIndex = 1;
                            blnDownloadDisabled = false;
                            break;
                    }
                    AdjustDropDownWidth();
                }
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
            catch (IndexOutOfRangeException iore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, iore.Message + iore.StackTrace);
            }
            catch (ArgumentOutOfRangeException aore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
            }
            catch (ArgumentException aore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
            }
        }

        /// <summary>
        /// Adjust the drop down width of data combo box
        /// </summary>
        private void AdjustDropDownWidth()
        {
            int width;
            Graphics g = cmbCurveType.CreateGraphics();
            Font font = cmbCurveType.Font;
            int vertScrollBarWidth =
                (cmbCurveType.Items.Count > cmbCurveType.MaxDropDownItems) ? System.Windows.Forms.SystemInformation.VerticalScrollBarWidth : 0;

            // The drop-down only ever grows, to fit the widest item plus a scroll bar when the
            // list scrolls. Each item is cast to string, so every item must be a string.
            foreach (string s in cmbCurveType.Items)
            {
                width = (int)g.MeasureString(s, font).Width + vertScrollBarWidth;
                if (cmbCurveType.DropDownWidth < width)
                    cmbCurveType.DropDownWidth = width;
            }
        }

        internal void UpdateItemsOnUserLevelAndConnectStatus()
        {
            // Reading and writing are allowed only at ASSET_OPERATE or ASSET_TUNE while connected.
            if ((enmUserLevels == SV4USER.OPERATOR || enmUserLevels == SV4USER.MAINTENANCE) &&
                        enmConnectStatus == ConnectStates.Connected)
            {
                blnAllowReadWrite = true;
                EnableDisableReadWriteItems(true);
            }
            else
            {
                blnAllowReadWrite = false;
                EnableDisableReadWriteItems(false);
            }
        }


        /// <summary>
        /// Subscribe to events for the chart control
        /// </summary>
        internal void InitChartControl()
        {
            chartControl1.ChartRegionMouseMove += new ChartRegionMouseEventHandler(chartControl_ChartRegionMouseMove);
            chartControl1.ChartRegionMouseDown += new ChartRegionMouseEventHandler(chartControl_ChartRegionMouseDown);
            chartControl1.ChartRegionMouseUp += new ChartRegionMouseEventHandler(chartControl_ChartRegionMouseUp);
            chartControl1.ChartRegionClick += new ChartRegionMouseEventHandler(chartControl_ChartRegionClick);

            //this is an added check to avoid multiple subscriptions to the same event registering itself more than once
            //which would cause a bug when you remove it only once and the event keeps firing
            chartControl1.ToolBar.ItemClick -= new EventHandler(ToolBar_ItemClick);
            chartControl1.ToolBar.ItemClick += new EventHandler(ToolBar_ItemClick);

            dgvDataGrid.KeyPress += new KeyPressEventHandler(dataGrid_KeyPress);
            chartControl1.PrintColorMode = ChartPrintColorMode.UseChartSetting;
            chartControl1.ShowToolbar = true;
        }

        private void SetToolBar()
        {
            // SetToolBar runs on every mode or property change, so the items are cleared before
            // re-adding to avoid duplicates.
            if (chartControl1.ToolBar.Items.Count > 0)
                chartControl1.ToolBar.Items.Clear();

            // Fixed mode shows Print only, plus Read and Write when VisibleReadWriteCmdItems is
            // set. Load, Save and Reset exist only in free mode.
            if (!blnfreeCurve)
            {
                this.chartControl1.ToolBar.Items.Add(this.chartToolBarPrintItem);

                if (blnReadWriteVisibleInFixedMode)
                {
                    this.chartControl1.ToolBar.Items.Add(this.chartToolBarSplitter1);
                    this.chartControl1.ToolBar.Items.Add(this.chartToolBarReadItem);
                    this.chartControl1.ToolBar.Items.Add(this.chartToolBarWriteItem);
                }
            }
            else
            {
                this.chartControl1.ToolBar.Items.Add(this.chartToolBarLoadItem);
                this.chartControl1.ToolBar.Items.Add(this.chartToolBarSaveItem);
                this.chartControl1.ToolBar.Items.Add(this.chartToolBarSplitter1);
                this.chartControl1.ToolBar.Items.Add(this.chartToolBarPrintItem);
                this.chartControl1.ToolBar.Items.Add(this.chartToolBarSplitter2);
                this.chartControl1.ToolBar.Items.Add(this.chartToolBarReadItem);
                this.chartControl1.ToolBar.Items.Add(this.chartToolBarWriteItem);
                this.chartControl1.ToolBar.Items.Add(this.chartToolBarSplitter3);
                this.chartControl1.ToolBar.Items.Add(this.chartToolBarResetItem);

            }

            chartControl1.ToolBar.ShowGrip = false;
            chartControl1.ToolBar.Visible = true;
        }

        /// <summary>
        /// Sets up small images in chart toolbar & ToolTip text - expects 16X16 pixels
        /// </summary>        
        private void FormToolbar()
        {
            try
            {
                chartToolBarLoadItem.Image = this.objResourceServer.GetImage("LoadFromCSV");
                chartToolBarLoadItem.ToolTip = GetToolTip("DTGUserCurve_Load"); //"Load curve from CSV file";
                chartToolBarLoadItem.Name = ("Load");

                chartToolBarSaveItem.Image = this.objResourceServer.GetImage("SaveToCSV");
                chartToolBarSaveItem.ToolTip = GetToolTip("DTGUserCurve_Save");
                chartToolBarSaveItem.Name = ("Save");

                chartToolBarReadItem.Image = objResourceServer.GetIcon("load values from device").ToBitmap();
                chartToolBarReadItem.ToolTip = GetToolTip("DTGUserCurve_Read"); //"Read curve from device";
                chartToolBarReadItem.Name = ("ReadCurve");

                chartToolBarWriteItem.Image = objResourceServer.GetIcon("store values to device").ToBitmap();
                chartToolBarWriteItem.ToolTip = GetToolTip("DTGUserCurve_Write"); //"Write curve to device";
                chartToolBarWriteItem.Name = ("WriteCurve");

                chartToolBarResetItem.Image = objResourceServer.GetIcon("device_failure").ToBitmap();
                chartToolBarResetItem.ToolTip = GetToolTip("DTGUserCurve_Reset");
                chartToolBarResetItem.Name = ("Reset");

                //SpecTool says that preview needs to happen when the Print button is pressed (to avoid multiple buttons)
                chartToolBarPrintItem.Image = this.objResourceServer.GetImage("PrintHS");
                chartToolBarPrintItem.ToolTip = GetToolTip("DTGUserCurve_Print");
                chartToolBarPrintItem.Name = ("Print");
                // Images depend on user level and connection, so they are updated after the
                // defaults above are set.
                UpdateItemsOnUserLevelAndConnectStatus();
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
        }

        private string GetToolTip(string resourceID)
        {
            string returnStr = string.Empty;
            returnStr = GetTextFromResource(resourceID);
            //tooltips dont show the mnemonic ampersand
            int index = returnStr.IndexOf('&');
            // Only the first '&' is removed. Example: "&Load" becomes "Load".
            if (index >= 0)
                returnStr = returnStr.Remove(index, 1);
            return returnStr;

        }


        /// <summary>
        /// Gets the user curve Y value at the specified index
        /// </summary>
        /// <param name="index">index for the value to be retrieved.</param>
        /// <returns>The requested user curve Y value.</returns>
        private string GetUserCurveY(int index)
        {
            // Past the last point this returns null, while GetUserCurveX returns an empty string.
            // Both make GetYPoint and GetXPoint return 0.
            if (index < chartControl1.Series[0].Points.Count)
                return (chartControl1.Series[0].Points[index].YValues[0].ToString(this.objCurrentCultureInfo));
            else
                return null;
        }

        /// <summary>
        /// Sets user curve Y value at the specified index
        /// </summary>
        /// <param name="index">index for the value to be set.</param>
        /// <param name="strNewPoint">new Y value.</param>
        internal void SetUserCurveY(int index, string strNewPoint)
        {
            string strNP; double dblPVal = 0;
            strNP = strNewPoint;

            try
            {
                // Fixed curves are drawn from the equation manager, so point edits are ignored
                // there.
                if (blnfreeCurve)
                {
                    double.TryParse(strNP, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblPVal);
                    // The other coordinate is taken from the existing point at this index. It is 0
                    // when there is none.
                    ChartPoint chrtPoint = new ChartPoint(GetXPoint(index), dblPVal);
                    //for programmatic interface we dont want to force the point to be entered
                    //we just need to make sure its added if it was not there
                    if (chartControl1.Series[0].Points.Count > index)
                    {
                        // An existing point is replaced in place. An index past the end appends
                        // instead, so a later index can land at a lower position. Example: index 5
                        // with 2 points becomes point 2.
                        chartControl1.Series[0].Points.RemoveAt(index);
                        chartControl1.Series[0].Points.Insert(index, chrtPoint);
                    }
                    else
                        chartControl1.Series[0].Points.Add(chrtPoint);
                    // EndInvoke blocks until the grid has been rebuilt on the UI thread, so the
                    // caller sees the updated grid.
                    if (this.InvokeRequired)
                    {
                        IAsyncResult res = this.BeginInvoke(new MethodInvoker(UpdateDataGrid));
                        this.EndInvoke(res);
                    }
                    else
                        UpdateDataGrid();
                }
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
            catch (IndexOutOfRangeException iore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, iore.Message + iore.StackTrace);
            }
            catch (ArgumentOutOfRangeException aore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
            }
        }

        /// <summary>
        /// Gets type float for the requested user curve Y value.
        /// </summary>
        /// <param name="index">index for the value to be retrieved.</param>
        /// <returns>user curve Y value at the specifed index.</returns>
        public float GetYPoint(int index)
        {
            float temp = 0;
            float.TryParse(GetUserCurveY(index), NumberStyles.Any, objCurrentCultureInfo, out temp);
            return temp;
        }

        /// <summary>
        /// Gets type float for the requested user curve X value.
        /// </summary>
        /// <param name="index">index for the value to be retrieved.</param>
        /// <returns>user curve X value at the specifed index.</returns>
        public float GetXPoint(int index)
        {
            float temp = 0;
            float.TryParse(GetUserCurveX(index), NumberStyles.Any, objCurrentCultureInfo, out temp);
            return temp;
        }

        /// <summary>
        /// Gets the user curve X value at the specified index
        /// </summary>
        /// <param name="index">index for the value to be retrieved.</param>
        /// <returns>The requested user curve X value.</returns>
        internal string GetUserCurveX(int index)
        {
            if (index < chartControl1.Series[0].Points.Count)
                return (chartControl1.Series[0].Points[index].X.ToString(this.objCurrentCultureInfo));
            else
                return string.Empty;
        }

        /// <summary>
        /// Sets user curve X value at the specified index
        /// </summary>
        /// <param name="index">index for the value to be set.</param>
        /// <param name="strNewPoint">new X value.</param>
        internal void SetUserCurveX(int index, string strNewPoint)
        {
            string strNP; double dblPVal = 0;
            strNP = strNewPoint;

            try
            {
                if (blnfreeCurve)
                {
                    double.TryParse(strNP, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblPVal);
                    // Mirrors SetUserCurveY: the Y value of the point already at this index is
                    // kept.
                    ChartPoint chrtPoint = new ChartPoint(dblPVal, GetYPoint(index));
                    //for programmatic interface we dont want to force the point to be entered
                    //we just need to make sure its added if it was not there
                    if (chartControl1.Series[0].Points.Count > index)
                    {
                        chartControl1.Series[0].Points.RemoveAt(index);
                        chartControl1.Series[0].Points.Insert(index, chrtPoint);
                    }
                    else
                        chartControl1.Series[0].Points.Add(chrtPoint);
                    if (this.InvokeRequired)
                    {
                        IAsyncResult res = this.BeginInvoke(new MethodInvoker(UpdateDataGrid));
                        this.EndInvoke(res);
                    }
                    else
                        UpdateDataGrid();
                }
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
            catch (IndexOutOfRangeException iore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, iore.Message + iore.StackTrace);
            }
            catch (ArgumentOutOfRangeException aore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
            }

        }

        /// <summary>
        /// Renders different linear curves
        /// </summary>
        /// <param name="linearCurves">Collection of different linear curves.</param>
        /// <param name="index">index of required linear curve.</param>
        internal void DisplayLinearCurve(double[][][] linearCurves, int index)
        {
            try
            {
                // A preset slot must exist and hold at least intMaxNoOfRows points.
                if (linearCurves != null && linearCurves[index] != null)
                {
                    if (chartControl1.Series.VisibleCount > 0)
                        chartControl1.Series[0].Points.Clear();
                    else
                        AddNewSeries();

                    for (int i = 0; i < this.intMaxNoOfRows; i++)
                        chartControl1.Series[0].Points.Add(linearCurves[index][0][i], linearCurves[index][1][i]);

                    if (this.InvokeRequired)
                    {
                        MethodInvoker method = delegate()
                        {
                            UpdateDataGrid();
                        };
                        BeginInvoke(method);
                    }
                    else
                        UpdateDataGrid();
                }
            }
            catch (IndexOutOfRangeException iore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, iore.Message + iore.StackTrace);
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
            catch (ArgumentOutOfRangeException aore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
            }
        }

        /// <summary>
        /// Displays data points of ApplAutoTune object in user curve control
        /// </summary>
        /// <param name="displayPoints">curve points.</param>
        public void DisplayUserCurve(double[][] displayPoints)
        {
            try
            {
                if (displayPoints != null)
                {

                    if (chartControl1.Series.VisibleCount > 0)
                        chartControl1.Series[0].Points.Clear();
                    else
                        AddNewSeries();

                    // displayPoints[0] holds X and displayPoints[1] holds Y, both of the same
                    // length. The chart is replaced, not appended to.
                    for (int i = 0; i < displayPoints[0].Length; i++)
                        chartControl1.Series[0].Points.Add(displayPoints[0][i], displayPoints[1][i]);

                    // Fixed mode has no visible grid, so only the chart is updated.
                    if (blnfreeCurve)
                        UpdateDataGrid(); //just update the data grid here instead of updating at the caller's pleasure

                }
            }
            catch (IndexOutOfRangeException iore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, iore.Message + iore.StackTrace);
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
            catch (ArgumentOutOfRangeException aore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, aore.Message + aore.StackTrace);
            }
        }

        /// <summary>
        /// Gets the points from chart
        /// </summary>   
        /// <param name="displayPoints">Required chart points coordinates</param>     
        internal void GetPointsFromChart(ref double[][] displayPoints)
        {
            try
            {

                int intChartPointsCount = chartControl1.Series[0].Points.Count;
                // With an empty chart, displayPoints is left exactly as the caller passed it.
                if (intChartPointsCount > 0)
                {
                    displayPoints = new double[2][];
                    displayPoints[0] = new double[intChartPointsCount];
                    displayPoints[1] = new double[intChartPointsCount];
                    for (int i = 0; i < intChartPointsCount; i++)
                    {
                        displayPoints[0][i] = chartControl1.Series[0].Points[i].X;
                        displayPoints[1][i] = chartControl1.Series[0].Points[i].YValues[0];
                    }

                }
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
            }
            catch (IndexOutOfRangeException iore)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, iore.Message + iore.StackTrace);
            }
        }

        /// <summary>
        /// Loads a csv file and io reads the data points onto the control
        /// </summary>        
        private void LoadCurveFromfile()
        {
            string strFileName = string.Empty; //full pathname for the csv file
            try
            {
                //this is populating the save dialog with the values given by the user
                //these values are alt-codes (&) and all for the print dialog so if we have
                //any alt codes and hotkeys, we kind of need to purge them
                this.objComDlg.Title = GetTextFromResource("DTGUserCurve_LoadTrend");
                this.objComDlg.Filter = GetTextFromResource("DTGUserCurve_CSVFiles");
                this.objComDlg.CheckPathExistsOnLoad = true;
                this.objComDlg.CheckFileExistsOnLoad = true;

                DialogResult myResult = (DialogResult)this.objComDlg.ShowOpenFileDialog();
                if (myResult == DialogResult.OK) strFileName = this.objComDlg.FileName;
                if (string.IsNullOrEmpty(strFileName)) return;

                //not validating read or write success here because we actually have a string here
                //which leads to more validation for assignment in the FileStream

                string strESRead;
                string[] strESValues;
                // ';' separates the fields, so a comma decimal separator in the values does not
                // clash with it.
                char[] strESSplitString = { ';' };

                using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    StreamReader sr = new StreamReader(fs);

                    strESRead = sr.ReadLine();
                    strESValues = strESRead.Split(strESSplitString);
                    // Only the first field of the first line is checked, so "UserCurve;x" is also
                    // accepted.
                    if (strESValues[0] != "UserCurve")
                    {
                        objDlg.DTGMessageBox(GetTextFromResource("DTG_LOAD_FILE_FAILED"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.DefaultDesktopOnly, GetTextFromResource("DTG_INVALID_FILE"), "", 0);
                        return;
                    }
                    //the control went to blank when the field was written with a blank
                    //i added this so that user curves are preserved after saving when the fixed curve is selected - 
                    //auto curve autotuning is this way : see a fixed curve where you are comparing performance of user curves

                    strESRead = sr.ReadLine();
                    // Switching from a preset to manual input first makes sure the file's points
                    // replace the preset's points.
                    if (!blnManualInput && enmCurvemode == EnumCurveMode.FreeCurveMode)
                        this.cmbCurveType.SelectedIndex = 0;

                    if (chartControl1.Series.VisibleCount > 0)
                        chartControl1.Series[0].Points.Clear();
                    else
                        AddNewSeries();

                    // Reading stops at the first empty line or at end of file. The trailing empty
                    // line that SaveUserCurveToFile writes ends the loop.
                    while (!string.IsNullOrEmpty(strESRead))
                    {
                        strESValues = strESRead.Split(strESSplitString, StringSplitOptions.RemoveEmptyEntries);
                        double dblX = 0;
                        // A field that fails to parse or is missing becomes 0.
                        if (strESValues.Length > 0)
                            double.TryParse(strESValues[0], NumberStyles.Any, objCurrentCultureInfo, out dblX);
                        double dblY = 0;
                        if (strESValues.Length > 1)
                            double.TryParse(strESValues[1], NumberStyles.Any, objCurrentCultureInfo, out dblY);

                        chartControl1.Series[0].Points.Add(dblX, dblY);
                        strESRead = sr.ReadLine();
                    }
                    // The grid is rebuilt from the loaded chart points, then sorted and validated.
                    UpdateDataGrid();
                }
            }
            catch (FileNotFoundException fnfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, fnfe.Message + fnfe.StackTrace);
                objDlg.DTGMessageBox(GetTextFromResource("DTG_LOAD_FILE_FAILED"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly, "", "", 0);
            }
            catch (FieldAccessException fae)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, fae.Message + fae.StackTrace);
                objDlg.DTGMessageBox(GetTextFromResource("DTG_LOAD_FILE_FAILED"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly, "", "", 0);
            }
            catch (FileLoadException fle)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, fle.Message + fle.StackTrace);
                objDlg.DTGMessageBox(GetTextFromResource("DTG_LOAD_FILE_FAILED"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly, "", "", 0);
            }
            catch (IOException ioe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ioe.Message + ioe.StackTrace);
                objDlg.DTGMessageBox(GetTextFromResource("DTG_LOAD_FILE_FAILED"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly, "", "", 0);
            }
        }

        ///<summary>
        ///function to save user curves to a file 
        /// </summary>
        private void SaveUserCurveToFile()
        {
            string strFileName = string.Empty; //full pathname for the csv file
            string strESStore = string.Empty;
            string strESWrite = string.Empty;
            StringBuilder strESSb = new StringBuilder();
            
            try
            {
                //this is populating the save dialog with the values given by the user
                //these values are alt-codes (&) and all for the print dialog so if we have
                //any alt codes and hotkeys, we kind of need to purge them
                this.objComDlg.Title = GetTextFromResource("DTGUserCurve_SaveTrend");
                this.objComDlg.Filter = GetTextFromResource("DTGUserCurve_CSVFiles");
                this.objComDlg.CheckFileExists = false;
                this.objComDlg.CheckPathExists = true;
                this.objComDlg.DefaultExt = ".CSV";
                this.objComDlg.AddExtension = true;

                DialogResult myResult = (DialogResult)this.objComDlg.ShowSaveFileDialog();
                if (myResult == DialogResult.OK) strFileName = this.objComDlg.FileName; //ok - got the required info
                if (myResult != DialogResult.OK || string.IsNullOrEmpty(strFileName)) return; //something weird in the saveFileDialog

                //not validating read or write success here because we actually have a string here
                //which leads to more validation for assignment in the FileStream
                using (StreamWriter sw = new StreamWriter(strFileName))
                {
                    // File layout: a "UserCurve" header line, then one "x;y" line per chart point,
                    // both values rounded with RoundStep.
                    strESStore = "UserCurve"; //identification - this was added
                    strESWrite += strESStore + "\n";
                    strESSb.Append(strESWrite);

                    ChartSeries series = chartControl1.Series[0];
                    int intCount = series.Points.Count;
                    for (int i = 0; i < intCount; i++)
                    {
                        ChartPoint cp = series.Points[i];
                        strESStore = RoundStep(cp.X, 0.005).ToString(objCurrentCultureInfo) + ";" + RoundStep(cp.YValues[0], 0.005).ToString(objCurrentCultureInfo);
                        strESSb.Append(strESStore);
                        strESSb.Append("\n");
                        strESWrite = strESSb.ToString();
                    }
                    // With no points, strESWrite still holds only the header line. WriteLine adds
                    // one more line break at the end.
                    sw.WriteLine(strESWrite);
                }
            }
            catch (FileNotFoundException fnfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, fnfe.Message + fnfe.StackTrace);
            }
            catch (FieldAccessException fae)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, fae.Message + fae.StackTrace);
            }
            catch (FileLoadException fle)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, fle.Message + fle.StackTrace);
            }
            catch (IOException ioe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ioe.Message + ioe.StackTrace);
            }
        }


        #endregion Implementation

        #region Register/UnRegister
        /// <summary>
        /// This function is used to register the user control with ADK.
        /// </summary>
        /// <param name="clsAppletItemManager">This parameter points to an object 
        /// that implements the IAppletItemManager interface. The ADK method customCtrl_CreateControl
        /// provides this argument for all controls added to an applet at design time automatically. 
        /// This object must be used for any registration of the control to ADK.</param>
        /// <returns><see cref="GeneralCodes"/>.</returns>
        public GeneralCodes Register(IAppletItemManager clsAppletItemManager)
        {
            try
            {
                GeneralCodes resultCode = GeneralCodes.E_FAIL;
                // Calling Register again first releases the previous registration.
                if (objmyClass != null)
                    resultCode = UnRegister();
                objmyClass = new ClsDTGUserCurveNew();
                objmyClass.objUserCurve = this;
                objEquationMng.CtrlRef = this;
                resultCode = objmyClass.RegisterControlItem(clsAppletItemManager);
                if (resultCode != GeneralCodes.S_OK)
                    return GeneralCodes.E_FAIL;
                // A non-empty ObjectNameFixedCurves switches to fixed mode. The hidden combo is
                // bound to that object and supplies the curve list.
                if (!string.IsNullOrEmpty(strObjectNameFixedCurves))
                {
                    enmCurvemode = EnumCurveMode.FixedCurveMode;
                    blnfreeCurve = false;
                    dtgcboCurveType_Temp.ObjectNameCombo = strObjectNameFixedCurves;
                    IRegUnregister objComboReg = dtgcboCurveType_Temp;
                    if (objComboReg.Register(clsAppletItemManager, objParent) == GeneralCodes.S_OK)
                        LoadCurveTypeCombo(); //load only if curves are available in the dtgcbocurvetype control
                    // From now on, selection changes in the hidden combo copy their items into
                    // cmbCurveType.
                    blnComboLoaded = true;
                    dtgcboCurveType_Temp.SelectedIndex = -1;
                    // Applies the index remembered while the combo was still loading.
                    this.cmbCurveType.SelectedIndex = intSelectedIndex;
                }
                else
                {
                    enmCurvemode = EnumCurveMode.FreeCurveMode;
                    blnfreeCurve = true;
                    // The linear curve must take its slot before LoadCurveTypeCombo selects
                    // "Linear".
                    CreateLinearCurve();
                    LoadCurveTypeCombo();
                }
                // Toolbar images depend on user level and connection state, which are known only
                // after registration.
                FormToolbar();
                return GeneralCodes.S_OK;
            }
            catch (NullReferenceException nfe)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nfe.Message + nfe.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// This function unregisters a user control from ADK. This means that no notifications and
        /// status changes are received anymore. This function also makes sure that all memory allocated
        /// for this user control is freed immediately.
        /// </summary>
        /// <returns><see cref="GeneralCodes"/>.</returns>
        public GeneralCodes UnRegister()
        {
            GeneralCodes resultCode = GeneralCodes.E_FAIL;
            if (objmyClass != null)
            {
                resultCode = objmyClass.UnRegisterControlItem();
                objmyClass = null;
            }
            // The hidden combo was registered only in fixed mode, so it is unregistered only then.
            if (!string.IsNullOrEmpty(strObjectNameFixedCurves))
            {
                IRegUnregister objUnreg = dtgcboCurveType_Temp;
                objUnreg.UnRegister();
            }
            if (objEquation != null)
                objEquation = null;
            return resultCode;
        }

        /// <summary>
        /// Gets textual Id from resource file.
        /// </summary>
        /// <param name="ResourceId">Requires textual Id</param>
        /// <returns>text placed in the resource file, else retruns empty id</returns>
        internal string GetTextFromResource(string ResourceId)
        {
            string resourceName = ResourceId;
            // With no parent resource, the id itself is returned. Texts keep their ids until
            // IRegUnregister.Register supplies objParent.
            if (!string.IsNullOrEmpty(ResourceId))
            {
                if (objParent != null)
                    resourceName = objParent.GetTextFromResource(ResourceId);
            }

            return resourceName;
        }

        private void LoadFromResourceFile()
        {
            string tempResource;
            // Called from the constructor with objParent still null and again after registration.
            // Each call re-resolves the current ids.
            tempResource = GetTextFromResource(strXaxisTitle);
            if (!string.IsNullOrEmpty(tempResource))
                chartControl1.PrimaryXAxis.Title = tempResource;
            tempResource = GetTextFromResource(strYaxisTitle);
            if (!string.IsNullOrEmpty(tempResource))
                chartControl1.PrimaryYAxis.Title = tempResource;

            tempResource = GetTextFromResource(gbUserCurve.Text);
            if (!string.IsNullOrEmpty(tempResource))
                gbUserCurve.Text = tempResource;
            tempResource = GetTextFromResource("DTGUserCurve_Curve_NotReady");
            if (!string.IsNullOrEmpty(tempResource))
                lblCurveStatus.Text = tempResource;


            tempResource = GetTextFromResource("DTGUserCurve_X_Value");
            if (!string.IsNullOrEmpty(tempResource))
                dgvDataGrid.Columns[0].HeaderText = tempResource;

            tempResource = GetTextFromResource("DTGUserCurve_Y_Value");
            if (!string.IsNullOrEmpty(tempResource))
                dgvDataGrid.Columns[1].HeaderText = tempResource;
        }

        #endregion Register/UnRegister

        #region IContextHelp Members
        /// <summary>
        /// Property to set and get the HelpContextID value to user interface
        /// </summary>
        public int HelpContextID
        {
            get
            {
                return intHelpContextID;
            }
            set
            {
                intHelpContextID = value;
            }
        }

        int IContextHelp.ContextHelpID
        {
            get
            {
                return HelpContextID;
            }
        }
        #endregion

        #region IRegUnregister Members

        bool IRegUnregister.CommitParameterChange()
        {
            if (objCycleValue != null)
                return objCycleValue.CommitParameterChange();
            else return true;
        }

        DataState IRegUnregister.ControlDataChanged()
        {
            if (objCycleValue != null)
                return objCycleValue.ControlDataChanged();
            else
                return DataState.VALID_DATA_NOT_MODIFIED;
        }

        bool IRegUnregister.DiscardParameterChange()
        {
            if (objCycleValue != null)
                return objCycleValue.DiscardParameterChange();
            else return true;
        }

        bool IRegUnregister.RefreshResourceString()
        {
            if (this.objmyClass == null)
                return false;
            GeneralCodes resultCode = GeneralCodes.E_FUNCTIONNOTSUPPORTED;
            // The device's country code becomes the culture for parsing and formatting all values.
            // It is unchanged if the read fails.
            resultCode = objmyClass.objAppletManager.GetUIntValue(objmyClass.intPrivCountryCodeHdl, ref objmyClass.intCountryCode);
            if (resultCode == GeneralCodes.S_OK)
            {
                this.objCurrentCultureInfo = new CultureInfo(objmyClass.intCountryCode);
            }
            LoadFromResourceFile();
            return true;
        }

        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
            GeneralCodes resultCode = GeneralCodes.E_FAIL;
            // objParent must be set before LoadFromResourceFile so that resource texts can be
            // resolved.
            objParent = Parent;
            RegisterFromDescription(clsAppletItemManager);
            LoadFromResourceFile();
            // Parameter commit, discard and change checks are passed to the hidden combo.
            objCycleValue = dtgcboCurveType_Temp;
            resultCode = objCycleValue.Register(clsAppletItemManager, Parent);
            // Register touches controls, so when called off the UI thread it runs there and this
            // thread waits for it.
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate()
                {
                    this.Register(clsAppletItemManager);
                };
                IAsyncResult result = this.BeginInvoke(method);
                this.EndInvoke(result);
            }
            else
            {
                resultCode = this.Register(clsAppletItemManager);
            }

            return resultCode;
        }

        GeneralCodes IRegUnregister.UnRegister()
        {
            GeneralCodes resultCode = GeneralCodes.E_FAIL;
            // The hidden combo is unregistered here as well as in UnRegister when fixed curves are
            // set.
            if (objCycleValue != null)
                objCycleValue.UnRegister();
            resultCode = UnRegister();
            return resultCode;
        }
        #endregion

        #region Host page settings from the description
        /// <summary>
        /// The main window opens this control without a host page, so the settings a host page's
        /// designer would make come from the description's GENERAL entry DTGUserCurveNew
        /// (ObjectNameX, ObjectNameY, ObjectNamePointCount, MaxNoOfRows), and Read and Write start
        /// its ReadSequence and WriteSequence. A host page that sets the object names keeps its own.
        /// </summary>
        private void RegisterFromDescription(IAppletItemManager clsAppletItemManager)
        {
            if (!string.IsNullOrEmpty(strObjectNameX))
                return;
            IDDManager ddManager = clsAppletItemManager.DDManagInst;
            string strMaxNoOfRows, strReadSequence, strWriteSequence;
            ddManager.GetGeneralString("DTGUserCurveNew_ObjectNameX", out strObjectNameX);
            ddManager.GetGeneralString("DTGUserCurveNew_ObjectNameY", out strObjectNameY);
            ddManager.GetGeneralString("DTGUserCurveNew_ObjectNamePointCount", out strObjectNamePointCount);
            if (ddManager.GetGeneralString("DTGUserCurveNew_MaxNoOfRows", out strMaxNoOfRows) == GeneralCodes.S_OK)
                intMaxNoOfRows = Convert.ToInt32(strMaxNoOfRows, CultureInfo.InvariantCulture);
            ddManager.GetGeneralString("DTGUserCurveNew_ReadSequence", out strReadSequence);
            ddManager.GetGeneralString("DTGUserCurveNew_WriteSequence", out strWriteSequence);
            // As the pages with a read sequence do: a communication manager takes the values read into
            // the items (adjust), so the curve is shown as the device holds it.
            CM objReadCM = new CM();
            objReadCM.Initialize(clsAppletItemManager, strReadSequence, "", false);
            Disposed += delegate { objReadCM.Instance_Destroy(); };
            ReadUserCurve += delegate { StartSequence(clsAppletItemManager, strReadSequence); };
            WriteUserCurve += delegate { StartSequence(clsAppletItemManager, strWriteSequence); };
        }

        private void StartSequence(IAppletItemManager clsAppletItemManager, string sequence)
        {
            GeneralCodes result = clsAppletItemManager.prpApplet.StartSequence(sequence);
            if (result != GeneralCodes.S_OK)
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, "Sequence " + sequence + " not started: " + result);
        }
        #endregion
    }
}
