using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Core of the trend control: constructor, fields, constants, registration and the toolbar
    /// actions that the other parts of DTGTrend use.
    /// </summary>
    public sealed partial class DTGTrend : UserControl, IRegUnregister, IContextHelp
    {
        #region Constants

        // Names of the toolbar items; also the tail of their tooltip resource ids.
        private const string LEFT = "Left";
        private const string RIGHT = "Right";
        private const string ZOOM_IN = "ZoomIn";
        private const string ZOOM_OUT = "ZoomOut";
        private const string PRINT = "Print";
        private const string HISTORY = "History";
        private const string AUTO_SCROLL = "AutoScroll";
        private const string COMPARE = "Compare";
        private const string LOAD = "Load";
        private const string TOOLTIP_PREFIX = "DTGTrend_";
        private const string TOOLTIP_OFF = "_Off";

        // Toolbar bitmaps, embedded as DRAVEVIO.DTM500.Library.<name>.
        private const string BMP_BACK = "Back.bmp";
        private const string BMP_FRONT = "Front.bmp";
        private const string BMP_ZOOM_IN = "ZoomIn.bmp";
        private const string BMP_ZOOM_OUT = "ZoomOut.bmp";
        private const string BMP_PRINT = "Print.bmp";
        private const string BMP_LOAD = "Load.bmp";
        private const string BMP_COMPARE = "Compare.bmp";
        private const string BMP_HISTORY_ON = "HistoryOn.bmp";
        private const string BMP_PAUSE = "Pause.bmp";
        private const string BMP_PLAY = "Play.bmp";

        // Text resource ids.
        private const string RES_ACCESS = "DTGTrend_Access";
        private const string RES_ACCESS_ERROR = "DTGTrend_AccessError";
        private const string RES_DTGTREND_CONFIG = "DTGTrend_Config";
        private const string RES_FILE_WRITE_ERROR = "DTGTrend_FileWriteError";
        private const string RES_LOAD_TREND = "DTGTrend_LoadTrend";
        private const string RES_LOG_FILE = "DTGTrend_LogFile";
        private const string RES_MINMAX = "DTGTrend_MinMax";
        private const string RES_MINMAX_RANGE = "DTGTrend_MinMaxRange";
        private const string RES_SAVE = "DTGTrend_Save";
        private const string RES_SAVE_PATH = "DTGTrend_SavePath";
        private const string LOADTREND = "DTGTrend_LoadTrend";
        private const string CSVFILES = "DTGTrend_CSVFiles";

        // Status icons, in the order FillImageList adds them (see Icons).
        private const string STATUS_GOOD = "device_ok";
        private const string RES_DEVICE_OFF_SPEC = "device_off_specification";
        private const string RES_DEVICE_UNDER_TEST = "device_under_test";
        private const string RES_DEVICE_MAINT_REQUIRED = "device_maintenance_required";
        private const string RES_DEVICE_FAILURE = "device_failure";

        /// <summary>
        /// First column of the log file header.
        /// </summary>
        private const string TIME = "Time";

        /// <summary>
        /// Trend configuration file below the installation root, used while strPath is not set.
        /// </summary>
        private const string TREND_CONFIG_FILE = @"XML\SVD-XML\Trend.xml";

        // X axis date formats. DATE_FMT_YEAR is also the format of the device time stamps.
        private const string DATE_FMT_MSEC = "HH:mm:ss.fff";
        private const string DATE_FMT_SEC = "HH:mm:ss";
        private const string DATE_FMT_MONTH = "MMM-dd HH:mm";
        private const string DATE_FMT_MONTH_DAY = "MMM-dd";
        private const string DATE_FMT_MON_YEAR = "MMM-yyyy";
        private const string DATE_FMT_YEAR = "dd/MM/yy HH:mm:ssfff";
        private const string DATE_FMT_YEAR_1 = "dd/MM/yy HH:mm:ss";

        // Time spans in seconds.
        private const int SECONDS_15 = 15;
        private const int MINUTE = 60;
        private const int HOUR = 3600;
        private const int DAY = 86400;
        private const int WEEK = 604800;
        private const int MONTH = 2592000;
        private const int YEAR = 33696000;

        /// <summary>
        /// Points dropped at 20000 points per curve (local time), and the point count at which
        /// 20000 points are dropped (device time).
        /// </summary>
        private const int TREND_CLEANUP = 10000;
        private const int FAST_TREND_LIMIT = 40000;

        /// <summary>
        /// A stored settings field that starts with this was never written.
        /// </summary>
        private const string INVALID_CHAR_CHECK_STRING = "\0";

        // Status code ranges, as in DTGBarGraph.
        private const int EXPANDED_BAD_MAX1 = 39;
        private const int EXPANDED_UNCERTAIN_MIN1 = 64;
        private const int EXPANDED_GOOD_MAX1 = 207;
        private const int EXPANDED_GOOD_MIN2 = 212;
        private const int EXPANDED_GOOD_MAX2 = 227;
        private const int CONDENSED_FAIL_VAL2 = 75;
        private const int CONDENSED_FAIL_MIN1 = 35;
        private const int CONDENSED_FUNCHK_MAX1 = 63;
        private const int CONDENSED_FUNCHK_MIN2 = 115;
        private const int CONDENSED_FUNCHK_MAX2 = 119;
        private const int CONDENSED_OUTOFSCOPE_MIN1 = 120;
        private const int CONDENSED_MAINT_MIN1 = 104;
        private const int CONDENSED_MAINT_MAX1 = 107;
        private const int CONDENSED_MAINT_MIN2 = 164;
        private const int CONDENSED_MAINT_MAX2 = 171;
        private const int CONDENSED_GOOD_MAX1 = 142;
        private const int CONDENSED_GOOD_MIN2 = 160;
        private const int CONDENSED_GOOD_MAX2 = 163;
        private const int CONDENSED_GOOD_MIN3 = 188;
        private const int CONDENSED_GOOD_MAX3 = 191;

        /// <summary>
        /// Indexes of the status icons in imlIcons.
        /// </summary>
        private enum Icons
        {
            Good = 0,
            OutOfScope = 1,
            FunCheck = 2,
            Maintenance = 3,
            Fail = 4
        }

        #endregion

        #region Designer Controls

        private System.ComponentModel.IContainer components;
        private ToolTip ttpTrend;
        private ToolTip toolTip1;
        private GroupBox grpTrendArea;
        private GroupBox groupBox1;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label lblFilePath;
        private Label lblPath;
        private CheckBox chkAutoSave;
        private Button btnPath;
        private ImageList imlIcons;
        private Timer tmrUpdate;

        #endregion

        #region Fields

        internal IResource objParent;
        private IAppletItemManager objAppletItemManager;
        private ICComDlg objComDlg = new ComDlg();
        private PrintDialog pdPrintDialog;
        private PrintPreviewDialog ppdPrintPreviewDlg;

        private bool blnAnalysisMode;
        private bool blnAutoScroll = true;
        private bool blnAutoScrollActive;
        private bool blnCanCompare;
        private bool blnCompareFileLoaded;
        private bool blnConfigurationChanged;
        private bool blnDrawGrid = true;
        private bool blnEnableAutoSave;
        private bool blnFastTrendCleanInProgress;
        private bool blnFileLoaded;
        private bool blnFirstCall = true;
        private bool blnInitializationInProcess;
        private bool blnIsFirstRecord = true;
        private bool blnLoading;
        private bool blnRecursion;
        private bool blnRegistered;
        private bool blnTimerEnabled;
        private bool blnTrendCleanInProgress;
        private bool blnblnRecursionPrint;
        internal bool blnWrongdateFormat;

        private ChartToolBarItem chTBItemCompare;
        private ChartToolBarItem chTBItemHistory;
        private ChartToolBarItem chTBItemAutoScroll;
        private ChartAxisLayout caxlayout1 = new ChartAxisLayout();
        private ChartAxisLayout caxlayout2 = new ChartAxisLayout();

        private Color clrBackColor = Color.FromArgb(216, 228, 248);
        private Color clrAreaColor = Color.White;
        private Color clrGridColor = Color.LightGray;
        private Color[] arrclrHistoryCurveColor = { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple };
        private Color[] arrclrCompareCurveColor = { Color.DarkRed, Color.DarkBlue, Color.DarkGreen, Color.Chocolate, Color.Indigo };

        /// <summary>
        /// Width of the visible time window in seconds, and the number of X axis intervals.
        /// </summary>
        private double dblTimeScope = 60;
        private int intXAxisIntervals = 6;

        private DateTime dtTimeOld;
        private DateTime dtStartTime;
        private DateTime dtEndTime = DateTime.Now;
        private DateTime dtHistoryStartTime;
        private DialogResult drResult = DialogResult.OK;

        private int intImageIndex1 = -1;
        private int intImageIndex2 = -1;
        private int intImageIndex3 = -1;
        private int intImageIndex4 = -1;
        private int intImageIndex5 = -1;
        /// <summary>
        /// 0 classifies the status codes expanded, any other value condensed.
        /// </summary>
        private int intStatusType;
        private int[] arrPrevComboIndex = { -1, -1, -1, -1, -1 };

        internal string strLogInstanceInfo;
        internal string strTimeValue;
        private string strObjectNameTrend = string.Empty;
        private string strSavePath = string.Empty;
        private string strLogFilename = string.Empty;
        private string strStartTime;
        private string strTrendLogFileName;
        private string[] arrstrCurveNames = new string[5];
        private string[] arrstrCompareCurves = new string[5];
        /// <summary>
        /// Latest value of each parameter while the device time stamps the points.
        /// </summary>
        private string[] m_CustomTimeValues;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the control with five curve rows; the configuration is read on Register.
        /// </summary>
        public DTGTrend()
        {
            intCurveCount = 5;
            intYAxisIntervals = 5;
            blnFirstLoad = true;
            arrclrCurveColor = new Color[] { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple };
            objCurrentCultureInfo = CultureInfo.CurrentCulture;
            objDlg = Dlg.GetInstance;
            objTrendView = new DTGTrendView();
            objTrendView.SetControlRef = this;
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Applet item that keeps the view settings (log path, auto save, curve rows).
        /// </summary>
        public string ObjectNameTrend
        {
            get { return strObjectNameTrend; }
            set { strObjectNameTrend = value; }
        }

        /// <summary>
        /// Set when the points are stamped with the device time instead of the local time.
        /// </summary>
        internal bool CustomTime
        {
            set { blnCustomTime = value; }
        }

        /// <summary>
        /// Folder of the trend log files.
        /// </summary>
        public string SavePath
        {
            get { return strSavePath; }
            set
            {
                strSavePath = value;
                lblPath.Text = value;
            }
        }

        /// <summary>
        /// Logs the curve values to the log file.
        /// </summary>
        public bool EnableAutoSave
        {
            get { return blnEnableAutoSave; }
            set { blnEnableAutoSave = value; }
        }

        /// <summary>
        /// Text added after the date in the log file name.
        /// </summary>
        public string LogFilename
        {
            get { return strLogFilename; }
            set { strLogFilename = value; }
        }

        #endregion

        #region Resources

        /// <summary>
        /// Gets the text of a resource id from the parent.
        /// </summary>
        internal string TextFromResource(string ResourceId)
        {
            string sTemp = string.Empty;
            try
            {
                if (this.objParent != null)
                {
                    sTemp = this.objParent.GetTextFromResource(ResourceId);
                }
            }
            catch (NullReferenceException caughtException)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, caughtException.Message + caughtException.StackTrace);
                return null;
            }
            return sTemp;
        }

        /// <summary>
        /// Sets the tooltip of a toolbar item; history and auto scroll show what a click does now.
        /// </summary>
        private void SetToolTip(ref ChartToolBarItem chartToolBarItem)
        {
            string strResourceId = TOOLTIP_PREFIX + chartToolBarItem.Name;
            if ((chartToolBarItem.Name == HISTORY && blnAnalysisMode) ||
                (chartToolBarItem.Name == AUTO_SCROLL && !blnAutoScrollActive))
            {
                strResourceId += TOOLTIP_OFF;
            }
            chartToolBarItem.ToolTip = TextFromResource(strResourceId);
        }

        #endregion

        #region Toolbar Actions

        /// <summary>
        /// Newest time of the trend: the last device time stamp in custom time mode, else now.
        /// </summary>
        private DateTime LatestTime()
        {
            DateTime dtTime;
            if (!blnCustomTime || string.IsNullOrEmpty(strTimeValue) ||
                !DateTime.TryParseExact(strTimeValue, DATE_FMT_YEAR, objCurrentCultureInfo, DateTimeStyles.None, out dtTime))
            {
                dtTime = DateTime.Now;
            }
            return dtTime;
        }

        /// <summary>
        /// Shows dblTimeScope seconds up to dtEndTime; while the live trend scrolls, up to now.
        /// </summary>
        private void ShowTimeWindow()
        {
            if (blnAutoScroll && !blnAnalysisMode)
            {
                dtEndTime = LatestTime();
            }
            SetDateTimeFormat();
            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtEndTime.AddSeconds(-dblTimeScope), dtEndTime, dblTimeScope / intXAxisIntervals, ChartDateTimeIntervalType.Seconds);
            chartControl1.Refresh();
        }

        /// <summary>
        /// Moves the window one interval back; the live trend stops scrolling.
        /// </summary>
        private void ScrollLeft()
        {
            if (blnAutoScroll && !blnAnalysisMode)
            {
                AutoScrollTrend();
                SetToolTip(ref chTBItemAutoScroll);
            }
            dtEndTime = dtEndTime.AddSeconds(-dblTimeScope / intXAxisIntervals);
            ShowTimeWindow();
        }

        /// <summary>
        /// Moves the window one interval forward; the live trend stops scrolling.
        /// </summary>
        private void ScrollRight()
        {
            if (blnAutoScroll && !blnAnalysisMode)
            {
                AutoScrollTrend();
                SetToolTip(ref chTBItemAutoScroll);
            }
            dtEndTime = dtEndTime.AddSeconds(dblTimeScope / intXAxisIntervals);
            ShowTimeWindow();
        }

        /// <summary>
        /// Halves the window, down to one second. While the device time scrolls the trend, the
        /// scale combo sets the window, so the next smaller scale is chosen.
        /// </summary>
        private void ZoomIn()
        {
            if (blnCustomTime && blnAutoScroll && !blnAnalysisMode)
            {
                if (cmbXAxisFormat.SelectedIndex > 0)
                {
                    cmbXAxisFormat.SelectedIndex--;
                }
                return;
            }
            if (dblTimeScope > 1)
            {
                dblTimeScope = dblTimeScope / 2;
            }
            ShowTimeWindow();
        }

        /// <summary>
        /// Doubles the window, up to a year; in device time mode the next larger scale.
        /// </summary>
        private void ZoomOut()
        {
            if (blnCustomTime && blnAutoScroll && !blnAnalysisMode)
            {
                if (cmbXAxisFormat.SelectedIndex < cmbXAxisFormat.Items.Count - 1)
                {
                    cmbXAxisFormat.SelectedIndex++;
                }
                return;
            }
            if (dblTimeScope < YEAR)
            {
                dblTimeScope = dblTimeScope * 2;
            }
            ShowTimeWindow();
        }

        /// <summary>
        /// Stops or restarts the scrolling of the live trend with its newest points.
        /// </summary>
        private void AutoScrollTrend()
        {
            blnAutoScrollActive = !blnAutoScrollActive;
            blnAutoScroll = blnAutoScrollActive;
            chTBItemAutoScroll.Image = new Bitmap(typeof(DTGTrend), blnAutoScrollActive ? BMP_PAUSE : BMP_PLAY);
            if (blnAutoScroll)
            {
                ShowTimeWindow();
            }
            else
            {
                dtEndTime = LatestTime();
                chartControl1.Refresh();
            }
        }

        /// <summary>
        /// Switches between the live trend and a trend log file loaded from disk.
        /// </summary>
        private void History()
        {
            if (!blnAnalysisMode)
            {
                blnAnalysisMode = true;
                ShowOnlyTrendArea();
                if (LoadDataFile())
                {
                    dtEndTime = dtHistoryStartTime.AddSeconds(dblTimeScope);
                    AddCompareButton();
                    return;
                }
                CancelZoom();
            }
            // Back to the live trend.
            blnAnalysisMode = false;
            blnCanCompare = false;
            RemoveCompareButton();
            ShowTrendValues();
            ResetCurves();
            InitPlotter();
            blnAutoScroll = blnAutoScrollActive;
        }

        /// <summary>
        /// Loads a second log file with the same curves next to the loaded one.
        /// </summary>
        private void Compare()
        {
            if (!blnFileLoaded || blnCompareFileLoaded)
            {
                return;
            }
            blnCanCompare = true;
            blnCompareFileLoaded = LoadDataFile();
            blnCanCompare = false;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Shows or hides curve 1 (series 0) like the other rows; its series keeps the primary Y
        /// axis, which is never removed.
        /// </summary>
        private void chkVisibleCurve1_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.chkVisibleCurve1.Checked == false)
                {
                    if (this.chkVisibleCurve2.Checked == false && this.chkVisibleCurve3.Checked == false &&
                        this.chkVisibleCurve4.Checked == false && this.chkVisibleCurve5.Checked == false)
                    {
                        //The 1st time always one curve must be visible or draggable
                        this.chkVisibleCurve1.Checked = true;
                        chartControl1.Series[0].Visible = true;
                        return;
                    }
                    if (blnAnalysisMode == false)
                    {
                        chartControl1.Series[0].Points.Clear();
                        chartControl1.Series[0].Visible = false;
                    }
                    this.cmbCurve1.Enabled = false;
                    this.dtgtxtMinRange1.Enabled = false;
                    this.dtgtxtMaxRange1.Enabled = false;
                    this.dtgtxtValue1.Enabled = false;
                    this.pictureBox1.Visible = false;
                }
                else
                {
                    this.cmbCurve1.Enabled = true;
                    this.dtgtxtMinRange1.Enabled = true;
                    this.dtgtxtMaxRange1.Enabled = true;
                    this.dtgtxtValue1.Enabled = true;
                    this.pictureBox1.Visible = true;
                    if (blnAnalysisMode == false)
                    {
                        chartControl1.Series[0].Visible = true;
                        double dblMin;
                        double.TryParse(this.dtgtxtMinRange1.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMin);
                        CheckNAN(ref dblMin);
                        this.chartControl1.Series[0].YAxis.Range.Min = dblMin;

                        double dblMax;
                        double.TryParse(this.dtgtxtMaxRange1.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMax);
                        CheckNAN(ref dblMax);
                        this.chartControl1.Series[0].YAxis.Range.Max = dblMax;
                        this.chartControl1.Series[0].YAxis.Range.Interval = (dblMax - dblMin) / intYAxisIntervals;
                        if (this.cmbCurve1.SelectedIndex != -1)
                            this.chartControl1.Series[0].YAxis.Title = arr_m_Unit[this.cmbCurve1.SelectedIndex];
                    }
                }
                blnConfigurationChanged = true;
            }
            catch (InvalidCastException castEx)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, castEx.Message + castEx.StackTrace);
            }
            catch (ArgumentException argEx)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, argEx.Message + argEx.StackTrace);
            }
            this.chartControl1.Refresh();
        }

        #endregion

        #region IRegUnregister Members

        /// <summary>
        /// Reads the trend configuration, fills the curve rows, builds the chart and registers the
        /// selected curves.
        /// </summary>
        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
            GeneralCodes enmRetVal = GeneralCodes.E_FAIL;
            if (blnRegistered)
            {
                ((IRegUnregister)this).UnRegister();
            }
            objAppletItemManager = clsAppletItemManager;
            objParent = Parent;
            blnInitializationInProcess = true;
            try
            {
                FillImageList();
                enmRetVal = objTrendView.RegisterControlItem(clsAppletItemManager);
                LoadCustomTimeCombo();
                if (string.IsNullOrEmpty(strPath))
                {
                    strPath = objDlg.GetInstallationRoot + TREND_CONFIG_FILE;
                }
                LoadXMLandConfigureTrend();
                this.cmbXAxisFormat.Visible = blnCustomTime;
                this.lblScale.Visible = blnCustomTime;
                SetWidth();
                FillCombobox();
                InitChart();
                InitPlotter();
                RegUnRegComboItems();
            }
            finally
            {
                blnInitializationInProcess = false;
            }
            blnRegistered = true;
            if (!objTrendView.blnDefaultSettings && !string.IsNullOrEmpty(objTrendView.strObjectData))
            {
                SetCurrentSettingsValues();
            }
            tmrValues.Start();
            return enmRetVal;
        }

        /// <summary>
        /// Saves the view settings and unregisters the curve rows, the curves and the view.
        /// </summary>
        GeneralCodes IRegUnregister.UnRegister()
        {
            GeneralCodes enmRetVal = GeneralCodes.E_FUNCTIONNOTSUPPORTED;
            if (!blnRegistered)
            {
                return enmRetVal;
            }
            tmrValues.Stop();
            tmrUpdate.Stop();
            GetCurrentSettingsValues();
            if (!string.IsNullOrEmpty(strObjectNameTrend))
            {
                objTrendView.UpdateViewSettings();
            }
            UnRegisterTrendControls();
            if (objTrendView.arlObjectItemCollection != null)
            {
                for (int intIndex = 0; intIndex < objTrendView.arlObjectItemCollection.Length; intIndex++)
                {
                    objTrendView.UnregisterTrendObject(intIndex);
                }
            }
            if (blnCustomTime)
            {
                objTrendView.UnregisterCustimeTimeObject();
            }
            enmRetVal = objTrendView.UnRegisterControlItem();
            blnRegistered = false;
            return enmRetVal;
        }

        /// <summary>
        /// Reloads the texts of the scale combo and of the toolbar tooltips.
        /// </summary>
        bool IRegUnregister.RefreshResourceString()
        {
            int intScaleIndex = cmbXAxisFormat.SelectedIndex;
            LoadCustomTimeCombo();
            cmbXAxisFormat.SelectedIndex = intScaleIndex;
            for (int intIndex = 0; intIndex < chartControl1.ToolBar.Items.Count; intIndex++)
            {
                ChartToolBarItem chartToolBarItem = chartControl1.ToolBar.Items[intIndex];
                SetToolTip(ref chartToolBarItem);
            }
            return true;
        }

        DataState IRegUnregister.ControlDataChanged()
        {
            return DataState.VALID_DATA_NOT_MODIFIED;
        }

        bool IRegUnregister.CommitParameterChange()
        {
            return true;
        }

        bool IRegUnregister.DiscardParameterChange()
        {
            return true;
        }

        #endregion

        #region IContextHelp Members

        int IContextHelp.ContextHelpID
        {
            get { return (int)CYSAVIK.Enum_HelpIdDefine.HID_TrendValues; }
        }

        #endregion
    }
}
