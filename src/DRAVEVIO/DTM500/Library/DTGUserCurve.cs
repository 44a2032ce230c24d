/*
 * Shows one editable X/Y line series in a chart that the user can fill with a straight default
 * line, load from or save to a semicolon-separated text file, or change through a dialog, and
 * links the points to applet parameters through a helper object once registered. Points come in
 * through Let_UserCurveX/Let_UserCurveY and the active count through Let_TabActNo, each tagged
 * with an EnumInput source. Applet input updates only the chart. Change input updates the chart
 * and, while bl_m_RegisterStatus is set, forwards to objmyClass. User input applies only when
 * unregistered and the curve is free. Buttons and chart toolbar items share one path: the
 * operation methods click the buttons, the click handlers raise the public events, then the
 * built-in action runs. IRegUnregister.Register must run before the combo-backed interface calls;
 * it sets the resource parent, reads settings from the description, registers the combo and the
 * helper, and rebuilds the toolbar.
 */
using DRAVEVIO.DTM500.Debugger.Helper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Summary description for DTGUserCurve.
    /// </summary>
    public sealed partial class DTGUserCurve : UserControl, IRegUnregister, IContextHelp
    {
        /// <summary>
        /// One trace helper shared by every instance. Most caught exceptions in this control are
        /// written to it as informational messages and then swallowed, so failures show up only in
        /// the trace, not as errors to the caller.
        /// </summary>
        internal static DTGDebuggerHelper objDebugger = DTGDebuggerHelper.GetInstance;
        /// <summary>
        /// State codes handed to PrintState as int. For the error cases, the member name's
        /// ToString() is also the resource id passed to TextFromResource, so renaming a member
        /// changes which text is looked up.
        /// </summary>
        private enum IDS
        {
            /// <summary>
            /// IDS_BLANK is 0 and the remaining members follow as 1 to 5 in declaration order.
            /// Dirty and RegisterStatus rely on IDS_BLANK and IDS_DIRTY to set and clear the state
            /// label.
            /// </summary>
            IDS_BLANK = 0,
            IDS_FILTER,
            IDS_MSG_ERROR_READ,
            IDS_MSG_ERROR_WRITE,
            IDS_ERROR_REGISTER,
            IDS_DIRTY
        }
        #region Constants
        //local default property values
        const String str_m_def_ObjectNameX = null;
        /// <summary>
        /// Defaults copied into the fields by UserControl_InitProperties. A null object name means
        /// no parameter is bound until a host page or RegisterFromDescription supplies one.
        /// </summary>
        const String str_m_def_ObjectNameY = null;       
        const String str_m_def_ObjectNameTabActNo = null;
        /// <summary>
        /// Default table bounds. With TabMaxNo 2, NewUser_Curve produces only the start and end
        /// points, because its interpolation loop runs for i from 1 up to TabMaxNo - 2 and is
        /// skipped here.
        /// </summary>
        const Int32 int_m_def_TabMinNo = 1;
        const Int32 int_m_def_TabMaxNo = 2;
        const Boolean bl_m_def_FixedStart = true;
        const Boolean bl_m_def_FixedEnd = true;
        /// <summary>
        /// Default end points kept as strings and parsed with objCurrentCultureInfo when used.
        /// Start (0,0) and end (1,1) give a straight rising line from the origin.
        /// </summary>
        const String str_m_def_DefaultStartX = "0";
        const String str_m_def_DefaultStartY = "0";
        const String str_m_def_DefaultEndX = "1";
        const String str_m_def_DefaultEndY = "1";
        const Boolean bl_m_def_Dirty = false;
        const Int32 int_m_def_CaptionID = -1;
        const Int32 int_m_def_File_Version = 1;
        const String str_m_def_ObjectNameUserCurve = null;
        /// <summary>
        /// A field with an initializer, not a constant. While it is false, the public operation
        /// methods do nothing, and applet and user writes to points and user writes to the count
        /// are ignored. Change-input writes still go through.
        /// </summary>
        internal bool bl_m_FreeCurve = true;
        /// <summary>
        /// Default display formats for X and Y. In this class they are only stored and returned
        /// through FormatX and FormatY.
        /// </summary>
        const String str_m_def_FormatX = "####0";
        const String str_m_def_FormatY = "####0.00";
        const bool bl_m_def_TRUE = true;
        const bool bl_m_def_FALSE = false;
        #endregion //local default property values

        #region Member Variables
        //local property varaiables
        private bool blnComboLoaded;
        /// <summary>
        /// Resource id that LoadStrings looks up for the outer frame caption. Null or an id that
        /// resolves to nothing leaves the current frame text.
        /// </summary>
        private string strCaptionID;
        String str_m_ObjectNameUserCurve;
        /// <summary>
        /// Format String for Displaying X values
        /// </summary>
        String str_m_FormatX;
        /// <summary>
        /// Format String for Displaying Y values
        /// </summary>
        String str_m_FormatY;
        /// <summary>
        /// A Boolean value that determines whether the
        /// User control should be visible
        /// </summary>
        internal Boolean bl_m_VisibleUserInterface;
        /// <summary>
        /// Scratch position of the '&amp;' character, used only inside SetToolTip.
        /// </summary>
        private int intIndex;
        /// <summary>
        /// Created by Register and set to null by UnRegister. The Change action shows it modally
        /// only while it is set, so Change does nothing outside registration.
        /// </summary>
        private FormChangeUserCurve m_frmChangeUserCurve;
        /// <summary>
        /// Alias of m_Equation, refreshed right before use by RefreshCurve and the combo handler,
        /// and set to null by UnRegister.
        /// </summary>
        private ClsEquationMng objEquation;
        /// <summary>
        /// Parameter link created by Register, which also points it back at this control. It is
        /// null before Register and after UnRegister. The change-input paths call it only when
        /// bl_m_RegisterStatus is true, and GetUserCurvePoints calls it when the chart is empty.
        /// </summary>
        internal ClsDTGUserCurv objmyClass;
        /// <summary>
        /// Set through the internal RegisterStatus property. While true, change-input writes
        /// forward to objmyClass and user-input writes to points and the count are ignored.
        /// </summary>
        internal Boolean bl_m_RegisterStatus;
        /// <summary>
        /// True after Register succeeds and false after UnRegister. In design mode
        /// InitializeControl hides the Operations group while it is false.
        /// </summary>
        private Boolean bl_m_Register;
        /// <summary>
        /// Dialog singleton that Register obtains and gives the applet item manager.
        /// </summary>
        internal IDlg objDlg;
        internal ClsEquationMng m_Equation;
        /// <summary>
        /// Resource source passed in by IRegUnregister.Register. Until it is set, TextFromResource
        /// returns empty strings, so every localized text keeps its designer value.
        /// </summary>
        private IResource objParent;
        #region Member Variables
        /// <summary>
        /// Toolbar items created once per control. InitChart gives them names and images,
        /// AddToolBar puts them on the chart toolbar, and ToolBar_ItemClick dispatches on the Name,
        /// so each name here must match a case in that switch.
        /// </summary>
        private Syncfusion.Windows.Forms.Chart.ChartToolBarItem chTBItemZoomIn = new Syncfusion.Windows.Forms.Chart.ChartToolBarItem();
        private Syncfusion.Windows.Forms.Chart.ChartToolBarItem chTBItemZoomOut = new Syncfusion.Windows.Forms.Chart.ChartToolBarItem();
        private Syncfusion.Windows.Forms.Chart.ChartToolBarItem chTBItemSave = new Syncfusion.Windows.Forms.Chart.ChartToolBarItem();
        private Syncfusion.Windows.Forms.Chart.ChartToolBarItem chTBItemPrint = new Syncfusion.Windows.Forms.Chart.ChartToolBarItem();
        private Syncfusion.Windows.Forms.Chart.ChartToolBarItem chTBItemLoad = new Syncfusion.Windows.Forms.Chart.ChartToolBarItem();
        private Syncfusion.Windows.Forms.Chart.ChartToolBarItem chTBItemChangeCurve = new Syncfusion.Windows.Forms.Chart.ChartToolBarItem();
        private Syncfusion.Windows.Forms.Chart.ChartToolBarItem chTBItemNewCurve = new Syncfusion.Windows.Forms.Chart.ChartToolBarItem();
        private Syncfusion.Windows.Forms.Chart.ChartToolBarItem chTBItemReadCurve = new Syncfusion.Windows.Forms.Chart.ChartToolBarItem();
        private Syncfusion.Windows.Forms.Chart.ChartToolBarItem chTBItemWriteCurve = new Syncfusion.Windows.Forms.Chart.ChartToolBarItem();
        #endregion
        /// <summary>
        /// Holds the chart's print document for the preview dialog opened from the toolbar Print
        /// item.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printPreviewDocument;
        /// <summary>
        /// Toolbar index of the item most recently added by AddToolBar. SetToolTip reads it, so it
        /// must be set immediately before each SetToolTip call.
        /// </summary>
        private int index;
        /// <summary>
        /// Visible and enabled settings remembered by the VisibleCmd* and EnableCmd* setters.
        /// AddToolBar adds a toolbar item only when both its flags are true. They start false, and
        /// UserControl_InitProperties sets the buttons directly without touching them, so a toolbar
        /// item appears only after the host sets both of its properties.
        /// </summary>
        private bool blnReadVisible;
        private bool blnReadEnable;
        private bool blnWriteVisible ;
        private bool blnWriteEnable;
        private bool blnSaveVisible;
        private bool blnSaveEnable;
        private bool blnNewCurveVisible;
        private bool blnNewCurveEnable;
        private bool blnChangeCurveVisible;
        private bool blnChangeCurveEnable;
        private bool blnLoadCurveVisible;
        private bool blnLoadCurveEnable;
        /// <summary>
        /// Culture used for every number parse and format in this control. RefreshResourceString
        /// replaces it with one built from the applet's country code, so the text written to and
        /// read from curve files follows whichever culture is current at that moment.
        /// </summary>
        internal System.Globalization.CultureInfo objCurrentCultureInfo = new System.Globalization.CultureInfo(1033);
        /// <summary>
        /// The combo seen through its IRegUnregister interface. It is set in
        /// IRegUnregister.Register and used by the commit, discard and data-changed calls, so those
        /// calls need registration to have run first.
        /// </summary>
        private IRegUnregister objCycleValue;
        private string str_m_ObjectNameX;
        private string str_m_ObjectNameY;
        private string str_m_ObjectNameTabActNo;
        /// <summary>
        /// Lower table bound; in this class it is only validated by TabMinNo and stored.
        /// </summary>
        private int int_m_TabMinNo;
        /// <summary>
        /// Upper table bound. It caps Let_TabActNo and sets the number of points NewUser_Curve
        /// creates and the number LoadUser_Curve forwards.
        /// </summary>
        internal Int32 int_m_TabMaxNo;
        private bool bl_m_FixedStart;
        private bool bl_m_FixedEnd;
        private string str_m_DefaultStartX;
        private string str_m_DefaultStartY;
        private string str_m_DefaultEndX;
        private string str_m_DefaultEndY;
        private bool bl_m_Dirty;

        /// <summary>
        /// Active point count exposed as Count. It starts equal to TabMaxNo and is changed by
        /// Let_TabActNo, DisplayUserCurve and ClearCurve.
        /// </summary>
        private int int_m_TabActNo;
        #endregion // Member Variables

        #region Constructor overload
        /// <summary>
        /// Constructor default
        /// </summary>
        public DTGUserCurve()
        {
            // Must run first: every later step touches the buttons, group box and chart that it
            // creates.
            InitializeComponent();
            // Mono draws no caption on a button lower than 22 pixels; the designer's are 21.
            foreach (Control button in gbOperations.Controls)
                button.Height = Math.Max(button.Height, 23);
            // The equation manager exists from construction. Register later gives it this control
            // as CtrlRef.
            m_Equation = new ClsEquationMng();
            // Defaults are applied before InitChart, which then makes sure series 0 exists. Every
            // point method indexes Series[0] directly.
            UserControl_InitProperties();
            // Also prepares the toolbar items, which AddToolBar puts on the chart only during
            // registration.
            InitChart();
        }
        #endregion

        /// <summary>
        /// Handles clicks on the chart toolbar items attached in AddToolBar by switching on the
        /// item Name set in InitChart. Drive and printer exceptions are traced; any other exception
        /// leaves this handler.
        /// </summary>
        private void ToolBar_ItemClick(object sender, EventArgs e)
        {
            // Declared outside the try so the catch blocks can reach the dialog.
            PrintPreviewDialog printPreviewDialog = null;
            try
            {
                ChartToolBarItem _button = sender as ChartToolBarItem;
                // Toolbar actions reuse the public operation methods, so they get the same
                // FreeCurve check and the same events as the buttons.
                switch (_button.Name)
                {
                    case "ZoomIn":
                        ZoomIn();
                        break;
                    case "ZoomOut":
                        ZoomOut();
                        break;
                    case "Save":
                        SaveCurve();
                        break;
                    case "Print":
                        // Shows the chart's own PrintDocument in a modal preview with a fixed 3D
                        // border.
                        printPreviewDocument = chartControl1.PrintDocument;
                        printPreviewDialog = new PrintPreviewDialog();
                        printPreviewDialog.Document = printPreviewDocument;
                        printPreviewDialog.FormBorderStyle = FormBorderStyle.Fixed3D;
                        printPreviewDialog.ShowDialog();
                        break;
                    case "Load":
                        LoadCurve();
                        break;
                    case "ChangeCurve":
                        ChangeCurve();
                        break;
                    case "NewCurve":
                        NewCurve();
                        break;
                    case "ReadCurve":
                        ReadCurve();
                        break;
                    case "WriteCurve":
                        WriteCurve();
                        break;
                    // Unknown item names are ignored.
                    default:
                        break;
                }
            }
            catch (DriveNotFoundException driveEx)
            {
                // Drive and printer errors are only traced and the click ends quietly.
                objDebugger.DTGTraceMessage(
                    this.Name,
                    Severity.Informational,
                    driveEx.Message + driveEx.StackTrace);
                printPreviewDialog.Dispose();
            }
            catch (InvalidPrinterException printEx)
            {
                objDebugger.DTGTraceMessage(
                    this.Name,
                    Severity.Informational,
                    printEx.Message + printEx.StackTrace);
                printPreviewDialog.Dispose();
            }
        }

        //Event declaration
        #region Event Declarations

        public event EventHandler WriteUserCurve = null;


        /// <summary>
        /// Raised by cmdChangeCrv_Click before the change dialog is shown. Subscribers cannot
        /// cancel the dialog.
        /// </summary>
        public event EventHandler ChangeUserCurve = null;

 
        /// <summary>
        /// Raised by cmdLoadCrv_Click before the open-file dialog and the reload of the curve.
        /// </summary>
        public event EventHandler LoadUserCurve = null;

 
        /// <summary>
        /// Raised by cmdNewCrv_Click before the default straight curve replaces the points.
        /// </summary>
        public event EventHandler NewUserCurve = null;

  
        /// <summary>
        /// Raised by cmdSaveCrv_Click before the save-file dialog.
        /// </summary>
        public event EventHandler SaveUserCurve = null;


        /// <summary>
        /// Read and Write have no built-in action. Their subscribers, such as the ones
        /// RegisterFromDescription adds, are the whole operation.
        /// </summary>
        public event EventHandler ReadUserCurve = null;

     
        /// <summary>
        /// Raised by the DTGUserControl_* handlers below with this control as sender and the
        /// original event arguments.
        /// </summary>
        public event EventHandler CtrlClick = null;
        

        public event EventHandler CtrlDblClick = null;


        public event EventHandler CtrlKeyDown = null;


        public event EventHandler CtrlKeyPress = null;
    

        public event EventHandler CtrlKeyUp = null;


        public event EventHandler CtrlMouseDown = null;


        public event EventHandler CtrlMouseMove = null;
   

        public event EventHandler CtrlMouseUp = null;
        #endregion //Event Declarations

        #region "UserCurve Operations"
        /// <summary>
        /// Runs the same path as clicking the Change button, through PerformClick. Nothing happens
        /// when FreeCurve is false, and PerformClick clicks only a button that can be selected, so
        /// a hidden or disabled Change button blocks the toolbar action as well.
        /// </summary>
        public void ChangeCurve()
        {
            if (this.bl_m_FreeCurve == true)
            {
                cmdChangeCrv.PerformClick();
            }
        }
        /// <summary>
        /// Subscribers run first, then InitializeUserCurve. CancelDisplay is a local that stays
        /// false, so subscribers cannot stop the built-in action.
        /// </summary>
        private void cmdChangeCrv_Click(object sender, EventArgs e)
        {
            bool CancelDisplay = false;

            if (ChangeUserCurve != null)
            {
                ChangeUserCurve(this, e);

            }
            if (!CancelDisplay)
            {
                InitializeUserCurve(EnumAction.EnmChange);
            }
        }
        /// <summary>
        /// Toolbar and external entry for Load; like ChangeCurve it relies on the button being
        /// clickable and FreeCurve being true.
        /// </summary>
        public void LoadCurve()
        {
            if (this.bl_m_FreeCurve == true)
            {
                cmdLoadCrv.PerformClick();
            }
        }
        /// <summary>
        /// Load subscribers run before the file dialog, so they see the points as they were before
        /// loading.
        /// </summary>
        private void cmdLoadCrv_Click(object sender, EventArgs e)
        {
            bool CancelDisplay = false;

            if (LoadUserCurve != null)
            {
                LoadUserCurve(this, e);

            }
            if (!CancelDisplay)
            {
                InitializeUserCurve(EnumAction.EnmLoad);
            }
        }

        /// <summary>
        /// Private, so only the toolbar NewCurve item reaches it besides the button itself.
        /// </summary>
        private void NewCurve()
        {
            if (this.bl_m_FreeCurve == true)
            {
                cmdNewCrv.PerformClick();
            }
        }
        /// <summary>
        /// Subscribers see the old points; the default curve is built afterwards.
        /// </summary>
        private void cmdNewCrv_Click(object sender, EventArgs e)
        {
            bool CancelDisplay = false;

            if (NewUserCurve != null)
            {
                NewUserCurve(this, e);

            }
            if (!CancelDisplay)
            {
                InitializeUserCurve(EnumAction.EnmNew);
            }
        }

        /// <summary>
        /// Public entry that clicks Read when the curve is free.
        /// </summary>
        public void ReadCurve()
        {
            if (this.bl_m_FreeCurve == true)
            {
                cmdReadCrv.PerformClick();
            }
        }
        /// <summary>
        /// With no subscriber a Read click does nothing.
        /// </summary>
        private void cmdReadCrv_Click(object sender, EventArgs e)
        {
            if (ReadUserCurve != null)
                ReadUserCurve(this, e);
        }

        /// <summary>
        /// Public entry that clicks Save when the curve is free.
        /// </summary>
        public void SaveCurve()
        {
            if (this.bl_m_FreeCurve == true)
            {
                cmdSaveCrv.PerformClick();
            }
        }
        /// <summary>
        /// Save runs SaveUser_Curve after the subscribers; it leaves the dirty flag as it is.
        /// </summary>
        private void cmdSaveCrv_Click(object sender, EventArgs e)
        {
            bool CancelDisplay = false;

            if (SaveUserCurve != null)
            {
                SaveUserCurve(this, e);

            }
            if (!CancelDisplay)
            {
                InitializeUserCurve(EnumAction.EnmSave);
            }
        }

        /// <summary>
        /// Public entry that clicks Write when the curve is free.
        /// </summary>
        public void WriteCurve()
        {
            if (this.bl_m_FreeCurve == true)
            {
                cmdWriteCrv.PerformClick();
            }
        }
        /// <summary>
        /// With no subscriber a Write click does nothing.
        /// </summary>
        private void cmdWriteCrv_Click(object sender, EventArgs e)
        {
            if (WriteUserCurve != null)
                WriteUserCurve(this, e);
        }
        #endregion

        #region "UserControl Events"
        /// <summary>
        /// Triggers the control click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTGUserControl_Click(object sender, EventArgs e)
        {
            // Re-raises the click for subscribers of CtrlClick, passing this control instead of
            // the inner sender.
            if (CtrlClick != null)
                CtrlClick(this, e);
        }

        /// <summary>
        /// Triggers the control double click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTGUserControl_DoubleClick(object sender, EventArgs e)
        {
            // Same forwarding pattern for double clicks.
            if (CtrlDblClick != null)
                CtrlDblClick(this, e);
        }

        /// <summary>
        /// Triggers the keydown event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTGUserControl_KeyDown(object sender, EventArgs e)
        {
            // Key events are forwarded with plain EventArgs, so subscribers need to cast to read
            // key data.
            if (CtrlKeyDown != null)
                CtrlKeyDown(this, e);
        }

        /// <summary>
        /// Triggers the keypress event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTGUserControl_KeyPress(object sender, EventArgs e)
        {
            if (CtrlKeyPress != null)
                CtrlKeyPress(this, e);
        }

        /// <summary>
        /// Triggers the keyup event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTGUserControl_KeyUp(object sender, EventArgs e)
        {
            if (CtrlKeyUp != null)
                CtrlKeyUp(this, e);
        }

        /// <summary>
        /// Triggers the mouse down event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTGUserControl_MouseDown(object sender, EventArgs e)
        {
            // Mouse events are forwarded the same way; the event arguments are passed on
            // unchanged.
            if (CtrlMouseDown != null)
                CtrlMouseDown(this, e);
        }

        /// <summary>
        /// Triggers the mouse move event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTGUserControl_MouseMove(object sender, EventArgs e)
        {
            if (CtrlMouseMove != null)
                CtrlMouseMove(this, e);
        }

        /// <summary>
        /// Triggers the mouse up event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTGUserControl_MouseUp(object sender, EventArgs e)
        {
            if (CtrlMouseUp != null)
                CtrlMouseUp(this, e);
        }
        #endregion

        #region Public Property Variables

        /// <summary>
        /// A string value to specify X axis data format
        /// <example><c>private void MyControl_FormatX(System.Object,System.EventArgs)
        ///</c>
        ///<para>MyControl.FormatX = <c>"####0"</c>;</para>
        /// </example>
        /// </summary>
        [Category("DTGFreeCurve"),
        Browsable(true)]
        public String FormatX
        {
            get
            {
                return str_m_FormatX;
            }
            set
            {
                // Stored as given without checking the format string.
                str_m_FormatX = value;
            }
        }

        /// <summary>
        /// A string value to specify Y axis data format
        /// <example><c>private void MyControl_FormatY(System.Object,System.EventArgs)
        ///</c>
        ///<para>MyControl.FormatY = <c>"####0.00"</c>;</para>
        /// </example>
        /// </summary>
        [Category("DTGFreeCurve"),
        Browsable(true)]
        public String FormatY
        {
            get
            {
                return str_m_FormatY;
            }
            set
            {
                // Stored as given without checking the format string.
                str_m_FormatY = value;
            }
        }

        /// <summary>
        /// Returns or sets if the USERCURVE is free, ie. it can be built using 
        /// the applet component or not.
        /// <example><c>private void MyControl_FreeCurve(System.Object,System.EventArgs)
        ///</c>
        ///This example specifies that the user curve is not built using the applet
        ///<para>MyControl.FreeCurve = <c>False</c>;</para>
        /// </example>
        /// </summary>
        [Browsable(false)]
        public Boolean FreeCurve
        {
            get
            {
                return bl_m_FreeCurve;
            }
            set
            {
                bl_m_FreeCurve = value;
                // The Operations group follows FreeCurve only while the user interface is visible,
                // so setting FreeCurve to true cannot reveal a group hidden through
                // VisibleUserInterface.
                if (bl_m_VisibleUserInterface)
                {
                    gbOperations.Visible = value;
                }
            }
        }

        /// <summary>
        /// Enables the read user curve button
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean EnableCmdReadCrv
        {
            get
            {
                return cmdReadCrv.Enabled;
            }
            set
            {
                // The flag is kept for AddToolBar as well as applied to the button. The getter
                // reads the button, so getter and flag can differ, for example after
                // UserControl_InitProperties enables the buttons without touching the flags.
                blnReadEnable = value;
                cmdReadCrv.Enabled = value;
            }

        }

        /// <summary>
        /// Enables the Write user curve button
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean EnableCmdWriteCrv
        {
            get
            {
                return cmdWriteCrv.Enabled;
            }
            set
            {
                blnWriteEnable = value;
                // Same pairing of flag and button as EnableCmdReadCrv; the Write toolbar item
                // depends on this flag.
                cmdWriteCrv.Enabled = value;
            }

        }

        /// <summary>
        /// Enables the SaveUser curve button.
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean EnableCmdSaveCrv
        {
            get
            {
                return cmdSaveCrv.Enabled;
            }
            set
            {
                blnSaveEnable = value;
                // Same pairing of flag and button; the Save toolbar item depends on this flag.
                cmdSaveCrv.Enabled = value;
            }
        }

        /// <summary>
        /// Enables the Load User curve button.
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean EnableCmdLoadCrv
        {
            get
            {
                return cmdLoadCrv.Enabled;
            }
            set
            {
                blnLoadCurveEnable = value;
                // Same pairing of flag and button; the Load toolbar item depends on this flag.
                cmdLoadCrv.Enabled = value;
            }

        }

        /// <summary>
        /// Enables the New curve button.
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean EnableCmdNewCrv
        {
            get
            {
                return cmdNewCrv.Enabled;
            }
            set
            {
                blnNewCurveEnable = value;
                // Same pairing of flag and button; the New toolbar item depends on this flag.
                cmdNewCrv.Enabled = value;
            }
        }

        /// <summary>
        /// Enables change user curve button
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean EnableCmdChangeCrv
        {
            get
            {
                return cmdChangeCrv.Enabled;
            }
            set
            {
                blnChangeCurveEnable = value;
                // Same pairing of flag and button; the Change toolbar item depends on this flag.
                cmdChangeCrv.Enabled = value;
            }
        }

        /// <summary>
        /// Properties visible, enabled for the Buttons in GUI
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean VisibleCmdReadCrv
        {
            get
            {
                // The Visible getter reports false whenever a parent such as the Operations group
                // is hidden, even when this button's own setting is true; the stored flag keeps
                // the value that was set.
                return cmdReadCrv.Visible;
            }
            set
            {
                blnReadVisible = value;
                // Sets both the flag for AddToolBar and the button itself.
                cmdReadCrv.Visible = value;
            }
        }

        /// <summary>
        /// Returns or sets the write user curve button visibility
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean VisibleCmdWriteCrv
        {
            get
            {
                return cmdWriteCrv.Visible;
            }
            set
            {
                blnWriteVisible = value;
                cmdWriteCrv.Visible = value;
            }
        }

        /// <summary>
        /// Visibility of the Save User curve button
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean VisibleCmdSaveCrv
        {
            get
            {
                return cmdSaveCrv.Visible;
            }
            set
            {
                blnSaveVisible = value;
                // Sets both the flag for AddToolBar and the button itself.
                cmdSaveCrv.Visible = value;
            }
        }

        /// <summary>
        /// Visibility of the Load user Curve Button
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean VisibleCmdLoadCrv
        {
            get
            {
                return cmdLoadCrv.Visible;
            }
            set
            {
                blnLoadCurveVisible = value;
                cmdLoadCrv.Visible = value;
            }
        }

        /// <summary>
        /// Visibility of the New curve button
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean VisibleCmdNewCrv
        {
            get
            {
                return cmdNewCrv.Visible;
            }
            set
            {
                blnNewCurveVisible = value;
                // Sets both the flag for AddToolBar and the button itself.
                cmdNewCrv.Visible = value;
            }
        }

        /// <summary>
        /// Visibilty of the change user curve button
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean VisibleCmdChangeCrv
        {
            get
            {
                return cmdChangeCrv.Visible;
            }
            set
            {
                blnChangeCurveVisible = value;
                cmdChangeCrv.Visible = value;
            }
        }

        /// <summary>
        /// Visibility of the user interface
        /// <example><c>private void MyControl_Visible(System.Object,System.EventArgs)
        ///</c>
        ///This example Sets the USERCurve control to be invisible, can
        ///be used by the applet <c>VisibleUserInterface = False 
        ///</c>
        /// </example>
        /// </summary>
        [Category("DTGUser"),
        Browsable(true)]
        public Boolean VisibleUserInterface
        {
            get
            {
                return bl_m_VisibleUserInterface;
            }
            set
            {
                // Shows or hides the whole Operations group. Register and UnRegister change the
                // field without touching the group, and AssignProps applies it later.
                bl_m_VisibleUserInterface = value;
                gbOperations.Visible = bl_m_VisibleUserInterface;
            }
        }

        /// <summary>
        /// The User Curve combo box object name
        /// <example><c>private void MyControl_ObjectNameUserCurve(System.Object,System.EventArgs)
        ///</c>
        ///<para>MyControl.ObjectNameUserCurve = <c>"ParaObjectName"</c>;</para>
        /// </example>
        /// </summary>
        [Browsable(true),
        Category("DTGFixedCurve")]
        public string ObjectNameUserCurve
        {
            get
            {
                return str_m_ObjectNameUserCurve;
            }
            set
            {
                // Any non-empty name shows the combo and its label; null or empty hides both.
                // Register binds the combo only when this name is non-empty.
                if ( String.IsNullOrEmpty(value) == false )
                {
                    cmb.Visible = true;
                    lbl.Visible = true;
                }
                else
                {
                    cmb.Visible = false;
                    lbl.Visible = false;
                }
                str_m_ObjectNameUserCurve = value;
            }
        }

        /// <summary>
        /// Read-only access to the equation manager created in the constructor; the instance is
        /// never replaced.
        /// </summary>
        public ClsEquationMng Equation 
        { 
            get 
            { 
                return  m_Equation;
            }
        }
        
        /// <summary>
        /// Re-selects the manager's current equation code, passing true as the second argument,
        /// whereas the combo handler passes false.
        /// </summary>
        public void RefreshCurve()
        {
            objEquation = this.m_Equation;
            if (objEquation != null)
            {
                objEquation.frndSelectEquation(Convert.ToInt32(objEquation.EquationCode), true);
            }
        }

        /// <summary>
        /// Plain storage. RegisterFromDescription fills all three object names from the description
        /// only when this one is empty, so setting it before registration keeps the host's names.
        /// </summary>
        [Browsable(true),
        Category("DTGFreeCurve")]
        public string ObjectNameX
        {
            get
            {
                return str_m_ObjectNameX;
            }
            set
            {
                str_m_ObjectNameX = value;
            }
        }

        [Browsable(true),
        Category("DTGFreeCurve")]
        public string ObjectNameY
        {
            get
            {
                return str_m_ObjectNameY;
            }
            set
            {
                // Plain storage; see ObjectNameX for when the description overwrites it.
                str_m_ObjectNameY = value;
            }
        }

        /// <summary>
        /// Used to register the Active Tab number parameter
        /// ToolTipText="Enter parameter registered for Count property">
        /// </summary>
        [Category("DTGFreeCurve"),
        Browsable(true)]
        public string ObjectNameTabActNo
        {
            get
            {
                return str_m_ObjectNameTabActNo;
            }
            set
            {
                // Plain storage; see ObjectNameX for when the description overwrites it.
                str_m_ObjectNameTabActNo = value;
            }
        }

        /// <summary>
        /// Minimum number of table members
        /// </summary>
        [Browsable(true),
        Category("DTGFreeCurve")]
        public int TabMinNo
        {
            get
            {
                return int_m_TabMinNo;
            }
            set
            {
                // Accepts 1 to 65535, since 2^16 is 65536 and excluded; other values such as 0 or
                // 70000 are ignored and the old value kept. TabMinNo is not compared with
                // TabMaxNo.
                if ((value >= 1) && (value < Math.Pow(2, 16)))
                {
                    int_m_TabMinNo = value;
                }
            }
        }

        /// <summary>
        /// Maximum number of table members
        /// </summary>
        [Browsable(true),
        Category("DTGFreeCurve")]
        public int TabMaxNo
        {
            get
            {
                return int_m_TabMaxNo;
            }
            set
            {
                // Same range rule as TabMinNo. Changing it does not trim existing chart points or
                // the current count; it takes effect at the next New, Load or count change.
                if ((value >= 1) && (value < Math.Pow(2, 16)))
                {
                    int_m_TabMaxNo = value;
                }
            }
        }

        /// <summary>
        /// If TRUE, the start point in the free curve
        /// editing, will always have constant x value
        /// </summary>
        [Category("DTGFreeCurve"),
        Browsable(true)]
        public bool FixedStart
        {
            get
            {
                return bl_m_FixedStart;
            }
            set
            {
                bl_m_FixedStart = value;
            }
        }

        /// <summary>
        /// If TRUE, the end point in the free curve
        /// editing, will always have constant x value
        /// </summary>
        [Category("DTGFreeCurve"),
        Browsable(true)]
        public bool FixedEnd
        {
            get
            {
                return bl_m_FixedEnd;
            }
            set
            {
                bl_m_FixedEnd = value;
            }
        }

        /// <summary>
        /// Default start x coordinate
        /// </summary>
        [Category("DTGFreeCurve"),
        Browsable(true)]
        public String DefaultStartX
        {

            get
            {
                return str_m_DefaultStartX;
            }
            set
            {
                double dblValue;
                // A value that does not parse with NumberStyles.Any in objCurrentCultureInfo is
                // ignored and the old string kept. An accepted value is stored as typed, not
                // reformatted, and is parsed again with the culture that is current when it is
                // used.
                if (Double.TryParse(value, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo, out dblValue) == true)
                {
                    str_m_DefaultStartX = value;
                }
            }
        }

        /// <summary>
        /// Default start y coordinate
        /// </summary>
        [Category("DTGFreeCurve"),
        Browsable(true)]
        public String DefaultStartY
        {
            get
            {
                return str_m_DefaultStartY;
            }
            set
            {
                double dblValue = 0;
                // Same rule as DefaultStartX: unparsable text is ignored.
                if (Double.TryParse(value, System.Globalization.NumberStyles.Any, objCurrentCultureInfo, out dblValue) == true)
                {
                    str_m_DefaultStartY = value;
                }
            }
        }

        /// <summary>
        /// Default end x coordinate
        /// </summary>
        [Category("DTGFreeCurve"),
        Browsable(true)]
        public String DefaultEndX
        {

            get
            {
                return str_m_DefaultEndX;
            }
            set
            {
                double dblValue = 0;
                // Same rule as DefaultStartX: unparsable text is ignored.
                if (Double.TryParse(value, System.Globalization.NumberStyles.Any, objCurrentCultureInfo, out dblValue) == true)
                {
                    str_m_DefaultEndX = value;
                }
            }
        }

        /// <summary>
        /// Default end y coordinate
        /// </summary>
        [Category("DTGFreeCurve"),
        Browsable(true)]
        public String DefaultEndY
        {
            get
            {
                return str_m_DefaultEndY;
            }
            set
            {
                Double dblValue = 0;
                // Same rule as DefaultStartX: unparsable text is ignored.
                if (Double.TryParse(value, System.Globalization.NumberStyles.Any, objCurrentCultureInfo, out dblValue) == true)
                {
                    str_m_DefaultEndY = value;
                }
            }
        }

        /// <summary>
        /// The setter updates lblState before storing: true shows '*', false clears it. Code that
        /// assigns bl_m_Dirty directly, as InitializeUserCurve does, leaves the label unchanged.
        /// </summary>
        internal bool Dirty
        {
            get
            {
                return bl_m_Dirty;
            }
            set
            {
                if (value)
                {
                    PrintState((int)IDS.IDS_DIRTY);
                }
                else
                {
                    PrintState((int)IDS.IDS_BLANK);
                }
                bl_m_Dirty = value;
            }
        }

        /// <summary>
        /// Only stores the id; LoadStrings reads it, so the frame caption changes only when
        /// LoadStrings next runs.
        /// </summary>
        public String CaptionId
        {
            get
            {
                return strCaptionID;
            }
            set
            {
                strCaptionID = value;
            }

        }
        /// <summary>
        /// Writes the frame text directly. A later LoadStrings replaces it if CaptionId resolves to
        /// a text.
        /// </summary>
        public String UserCurveCaption
        {
            get
            {
                return Frame1.Text;
            }

            set
            {
                Frame1.Text = value;
            }
        }

        /// <summary>
        /// Setting either value clears the state label, including a '*' left by Dirty.
        /// </summary>
        internal bool RegisterStatus
        {
            set
            {
                bl_m_RegisterStatus = value;
                this.PrintState((int)IDS.IDS_BLANK);
            }

            get
            {
                return bl_m_RegisterStatus;
            }
        }

        /// <summary>
        /// Get returns the active count. Set goes through the user-input path, so it takes effect
        /// only when unregistered, free, and at most TabMaxNo.
        /// </summary>
        [Browsable(false)]
        public int Count
        {
            get
            {
                return Get_TabActNo();

            }
            set
            {
                Let_TabActNo(EnumInput.EnmInputUser, value);
            }
        }
        #endregion

        #region "Initialising Properties"

        /// <summary>
        /// Resets every property field to its constant default, enables and shows the six buttons,
        /// and applies the values through InitializeControl. The active count starts equal to
        /// TabMaxNo, which is 2 by default.
        /// </summary>
        private void UserControl_InitProperties()
        {

            // Initialise Property Values.

            str_m_ObjectNameX = str_m_def_ObjectNameX;
            str_m_ObjectNameY = str_m_def_ObjectNameY;
            str_m_ObjectNameTabActNo = str_m_def_ObjectNameTabActNo;
            int_m_TabMinNo = int_m_def_TabMinNo;
            int_m_TabMaxNo = int_m_def_TabMaxNo;
            // Must follow the TabMaxNo assignment above, since it copies that value.
            int_m_TabActNo = int_m_TabMaxNo;

            bl_m_FixedStart = bl_m_def_FixedStart;
            bl_m_FixedEnd = bl_m_def_FixedEnd;
            str_m_DefaultStartX = str_m_def_DefaultStartX;
            str_m_DefaultStartY = str_m_def_DefaultStartY;
            str_m_DefaultEndX = str_m_def_DefaultEndX;
            str_m_DefaultEndY = str_m_def_DefaultEndY;
            bl_m_Dirty = bl_m_def_Dirty;

            str_m_ObjectNameUserCurve = str_m_def_ObjectNameUserCurve;
            str_m_FormatX = str_m_def_FormatX;
            str_m_FormatY = str_m_def_FormatY;
            bl_m_VisibleUserInterface = true;

            cmdReadCrv.Enabled = true;
            cmdWriteCrv.Enabled = true;
            cmdLoadCrv.Enabled = true;
            cmdSaveCrv.Enabled = true;
            cmdNewCrv.Enabled = true;
            cmdChangeCrv.Enabled = true;
            cmdReadCrv.Visible = true;
            cmdWriteCrv.Visible = true;
            cmdLoadCrv.Visible = true;
            cmdSaveCrv.Visible = true;
            cmdNewCrv.Visible = true;
            cmdChangeCrv.Visible = true;
            // Runs last so the setters it calls see the defaults just assigned.
            InitializeControl();
        }

        #endregion

        #region Private Procedure

        /// <summary>
        /// Re-applies stored values through the property setters so their side effects run: combo
        /// and label visibility, the Operations group, and the FreeCurve check.
        /// </summary>
        private void InitializeControl()
        {
            if (this.DesignMode)
            {
                // In design mode the Operations group stays hidden until registration.
                if (!bl_m_Register)
                {
                    gbOperations.Visible = false;
                }
                LoadStrings();

            }
            // With the default null name this hides the combo and its label.
            ObjectNameUserCurve = str_m_ObjectNameUserCurve;
            VisibleUserInterface = bl_m_VisibleUserInterface;
            // Runs after VisibleUserInterface so the FreeCurve setter sees the final visibility
            // flag.
            FreeCurve = bl_m_FreeCurve;
            FormatX = str_m_FormatX;
            FormatY = str_m_FormatY;
        }

        /// <summary>
        /// Prepares series 0 and the toolbar items. It adds a line series only when the chart has
        /// none, so calling it again keeps existing points. The images are loaded from embedded
        /// resources found by name next to the DTGUserCurve type.
        /// </summary>
        internal void InitChart()
        {
            chartControl1.ShowToolbar = true;
            chartControl1.EnableXZooming = true;
            chartControl1.EnableYZooming = true;
            if (!(chartControl1.Series.Count > 0))
            { chartControl1.Series.Add(chartControl1.Model.NewSeries("", ChartSeriesType.Line)); }
            chartControl1.Series[0].Type = ChartSeriesType.Line;
            chartControl1.PrimaryXAxis.DrawGrid = true;
            chartControl1.PrimaryXAxis.GridLineType.ForeColor = Color.Black;
            chartControl1.PrimaryYAxis.DrawGrid = true;
            chartControl1.PrimaryYAxis.GridLineType.ForeColor = Color.Black;
            // Y starts at 0 to 100. Applet writes only widen it, and DisplayUserCurve resets it to
            // the data.
            chartControl1.Series[0].YAxis.Range.Min = 0;
            chartControl1.Series[0].YAxis.Range.Max = 100;
            chTBItemZoomIn.Name = "ZoomIn";
            chTBItemZoomIn.Image = new Bitmap(typeof(DTGUserCurve), "ZoomIn.bmp");
            chTBItemZoomOut.Name = "ZoomOut";
            chTBItemZoomOut.Image = new Bitmap(typeof(DTGUserCurve), "ZoomOut.bmp");
            chTBItemSave.Name = "Save";
            chTBItemSave.Image = new Bitmap(typeof(DTGUserCurve), "Save.bmp");
            chTBItemPrint.Name = "Print";
            chTBItemPrint.Image = new Bitmap(typeof(DTGUserCurve), "Print.bmp");
            chTBItemLoad.Name = "Load";
            chTBItemLoad.Image = new Bitmap(typeof(DTGUserCurve), "Load.bmp");
            chTBItemChangeCurve.Name = "ChangeCurve";
            chTBItemChangeCurve.Image = new Bitmap(typeof(DTGUserCurve), "Change.bmp");
            chTBItemNewCurve.Name = "NewCurve";
            chTBItemNewCurve.Image = new Bitmap(typeof(DTGUserCurve), "New.bmp");
            chTBItemReadCurve.Name = "ReadCurve";
            chTBItemReadCurve.Image = new Bitmap(typeof(DTGUserCurve), "Read.bmp");
            chTBItemWriteCurve.Name = "WriteCurve";
            chTBItemWriteCurve.Image = new Bitmap(typeof(DTGUserCurve), "Write.bmp");
        }

        /// <summary>
        /// Looks up the text, removes the first '&amp;' only, and sets it as the tooltip of the
        /// item at index, which the caller sets just before. For example '&amp;Zoom in' becomes
        /// 'Zoom in'. Without a resource parent the tooltip becomes empty.
        /// </summary>
        private void SetToolTip(string resourceID)
        {
            string stringValue = TextFromResource(resourceID);
            intIndex = stringValue.IndexOf('&');
            if (intIndex >= 0)
                stringValue = stringValue.Remove(intIndex, 1);
            chartControl1.ToolBar.Items[index].ToolTip = stringValue;
        }

        /// <summary>
        /// Multiplies min and max of series 0's axes by 1.1 and keeps the same number of intervals.
        /// For example X 0..10 with 5 intervals becomes 0..11 with interval 2.2; a negative min
        /// moves further down.
        /// </summary>
        private void ZoomOut()
        {
            int num;
            for (int index = 0; index < 1; index++)
            {
                // The interval count is read before min and max change and reused for the new
                // interval width.
                num = chartControl1.Series[index].XAxis.Range.NumberOfIntervals;
                chartControl1.Series[index].XAxis.Range.Min = (chartControl1.Series[index].XAxis.Range.Min) * 1.1;
                chartControl1.Series[index].XAxis.Range.Max = (chartControl1.Series[index].XAxis.Range.Max) * 1.1;
                chartControl1.Series[index].XAxis.Range.Interval = (chartControl1.Series[index].XAxis.Range.Max - chartControl1.Series[index].XAxis.Range.Min) / num;
                num = chartControl1.Series[index].YAxis.Range.NumberOfIntervals;
                chartControl1.Series[index].YAxis.Range.Min = (chartControl1.Series[index].YAxis.Range.Min) * 1.1;
                chartControl1.Series[index].YAxis.Range.Max = (chartControl1.Series[index].YAxis.Range.Max) * 1.1;
                chartControl1.Series[index].YAxis.Range.Interval = (chartControl1.Series[index].YAxis.Range.Max - chartControl1.Series[index].YAxis.Range.Min) / num;
            }
        }

        /// <summary>
        /// Multiplies min and max of every series' axes by 0.9. Scaling is about zero, not about
        /// the centre: 0..10 becomes 0..9 with 5 intervals of 1.8, while 100..110 becomes 90..99.
        /// </summary>
        private void ZoomIn()
        {
            int num;
            for (int index = 0; index < chartControl1.Series.Count; index++)
            {
                num = chartControl1.Series[index].XAxis.Range.NumberOfIntervals;
                chartControl1.Series[index].XAxis.Range.Min = (chartControl1.Series[index].XAxis.Range.Min) * 0.9;
                chartControl1.Series[index].XAxis.Range.Max = (chartControl1.Series[index].XAxis.Range.Max) * 0.9;
                chartControl1.Series[index].XAxis.Range.Interval = (chartControl1.Series[index].XAxis.Range.Max - chartControl1.Series[index].XAxis.Range.Min) / num;
                num = chartControl1.Series[index].YAxis.Range.NumberOfIntervals;
                chartControl1.Series[index].YAxis.Range.Min = (chartControl1.Series[index].YAxis.Range.Min) * 0.9;
                chartControl1.Series[index].YAxis.Range.Max = (chartControl1.Series[index].YAxis.Range.Max) * 0.9;
                chartControl1.Series[index].YAxis.Range.Interval = (chartControl1.Series[index].YAxis.Range.Max - chartControl1.Series[index].YAxis.Range.Min) / num;
            }
        }

        /// <summary>
        /// Sets or gets the Y value of a point in the User Curve
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string Get_UserCurveY(int index)
        {
            // An index at or beyond the point count returns "0" instead of throwing; the value is
            // formatted with objCurrentCultureInfo.
            if (index < chartControl1.Series[0].Points.Count)
            {
                return chartControl1.Series[0].Points[index].YValues[0].ToString(objCurrentCultureInfo);
            }
            return "0";
        }

        /// <summary>
        /// Writes the Y value at index, padding series 0 with (0,0) points when needed; the source
        /// decides whether the write applies and where it goes. A failed parse leaves dblValue 0,
        /// since TryParse sets its output to 0 on failure, so unreadable text writes 0.
        /// </summary>
        public void Let_UserCurveY(int index, EnumInput inputFrom, string new_Point)
        {
            string stringValue;
            double dblValue = 0;

            stringValue = new_Point;
            int intCountInChart = 0;
            switch (inputFrom)
            {
                case EnumInput.EnmInputApplet:
                    if (bl_m_FreeCurve)
                    {
                        Double.TryParse(stringValue, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblValue);
                        intCountInChart = chartControl1.Series[0].Points.Count;
                        if (chartControl1.Series[0].Points.Count <= index)
                        {
                            // Pads from the current count up to index inclusive: with 3 points and
                            // index 5 the loop runs for counter 0 to 2, adding 3 points so index 5
                            // exists.
                            for (int counter = 0; counter <= index - intCountInChart; counter++)
                                chartControl1.Series[0].Points.Add(0, 0);
                        }
                        chartControl1.Series[0].Points[index].YValues[0] = dblValue;

                        // Applet values only widen the Y range, then the interval is set to a
                        // fifth of it. For example a 0..100 range and a value of 120 give 0..120
                        // with interval 24.
                        if (chartControl1.Series[0].YAxis.Range.Min > dblValue)
                        {
                            chartControl1.Series[0].YAxis.Range.Min = dblValue;
                        }

                        if (chartControl1.Series[0].YAxis.Range.Max < dblValue)
                        {
                            chartControl1.Series[0].YAxis.Range.Max = dblValue;
                        }
                        chartControl1.Series[0].YAxis.Range.Interval = (chartControl1.Series[0].YAxis.Range.Max - chartControl1.Series[0].YAxis.Range.Min) / 5;
                    }
                    break;
                // Used by NewUser_Curve and LoadUser_Curve. Unlike the applet path it ignores
                // FreeCurve and leaves the axis ranges unchanged.
                case EnumInput.EnmInputChange:
                    Double.TryParse(stringValue, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblValue);
                    intCountInChart = chartControl1.Series[0].Points.Count;
                    if (chartControl1.Series[0].Points.Count <= index)
                    {
                        for (int counter = 0; counter <= index - intCountInChart; counter++)
                            chartControl1.Series[0].Points.Add(0, 0);
                    }
                    // Y is written to the chart when it differs from the value there and, as X, is
                    // forwarded to objmyClass on every change call while registered.
                    if (dblValue != chartControl1.Series[0].Points[index].YValues[0])
                    {
                        chartControl1.Series[0].Points[index].YValues[0] = dblValue;
                    }
                        if (bl_m_RegisterStatus)//register status
                        {
                            objmyClass.Let_UserCurveY(index, stringValue);
                        }
                    break;
                // Ignored while registered or when the curve is not free. Unlike the X user path,
                // it does not change the count.
                case EnumInput.EnmInputUser:
                    if ((!bl_m_RegisterStatus) && (bl_m_FreeCurve))
                    {
                        Double.TryParse(stringValue, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblValue);
                        intCountInChart = chartControl1.Series[0].Points.Count;
                        if (chartControl1.Series[0].Points.Count <= index)
                        {
                            for (int counter = 0; counter <= index - intCountInChart; counter++)
                                chartControl1.Series[0].Points.Add(0, 0);
                        }
                        if (dblValue != chartControl1.Series[0].Points[index].YValues[0])
                        {
                            chartControl1.Series[0].Points[index].YValues[0] = dblValue;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the Y point
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public float Get_YPoint(int index)
        {
            // Goes through the string form, so an out-of-range index or unparsable text gives 0.
            float Value = 0;
            float.TryParse(this.Get_UserCurveY(index), System.Globalization.NumberStyles.Any, objCurrentCultureInfo, out Value);
            return Value;
        }

        /// <summary>
        /// Sets the Y point
        /// </summary>
        /// <param name="index"></param>
        /// <param name="vNewValue"></param>
        public void Let_YPoint(int index, float vNewValue)
        {
            // Formats with the same culture that Let_UserCurveY parses with, so the value comes
            // back unchanged; it uses the user path.
            this.Let_UserCurveY(index, EnumInput.EnmInputUser, vNewValue.ToString(objCurrentCultureInfo));
        }

        /// <summary>
        /// Returns the X point
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public float Get_XPoint(int index)
        {
            float Value = 0;
            float.TryParse(this.Get_UserCurveX(index), System.Globalization.NumberStyles.Any, objCurrentCultureInfo, out Value);
            // Same round trip as Get_YPoint, for X.
            return Value;
        }

        /// <summary>
        /// Sets the X point
        /// </summary>
        /// <param name="index"></param>
        /// <param name="vNewValue"></param>
        public void Let_XPoint(int index, float vNewValue)
        {
            // Uses the user path, which also sets Count to index + 1.
            this.Let_UserCurveX(index, EnumInput.EnmInputUser, vNewValue.ToString(objCurrentCultureInfo));
        }

        internal string Get_UserCurveX(int index)
        {
            if (index < chartControl1.Series[0].Points.Count)
            {
                // An index at or beyond the point count returns "0"; the value is formatted with
                // objCurrentCultureInfo.
                return chartControl1.Series[0].Points[index].X.ToString(objCurrentCultureInfo);
            }
            return "0";
        }

        /// <summary>
        /// Counterpart of Let_UserCurveY for X values, with the same three sources and the same
        /// padding with (0,0) points.
        /// </summary>
        internal void Let_UserCurveX(int index, EnumInput inputFrom, string new_Point)
        {
            string stringValue;
            double dblValue = 0;

            stringValue = new_Point;
            int intCountInChart = 0;
            switch (inputFrom)
            {
                case EnumInput.EnmInputApplet:
                    if (bl_m_FreeCurve)
                    {
                        Double.TryParse(stringValue, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblValue);
                        intCountInChart = chartControl1.Series[0].Points.Count;
                        if (chartControl1.Series[0].Points.Count <= index)
                        {
                            for (int counter = 0; counter <= index - intCountInChart; counter++)
                                chartControl1.Series[0].Points.Add(0, 0);
                        }
                        chartControl1.Series[0].Points[index].X = dblValue;
                        if (chartControl1.Series[0].XAxis.Range.Min > dblValue)
                        {
                            chartControl1.Series[0].XAxis.Range.Min = dblValue;
                        }
                        if (chartControl1.Series[0].XAxis.Range.Max < dblValue)
                        {
                            chartControl1.Series[0].XAxis.Range.Max = dblValue;
                        }
                        // As for Y: an X range of 0..1 and a value of 2 give 0..2 with interval
                        // 0.4.
                        chartControl1.Series[0].XAxis.Range.Interval = (chartControl1.Series[0].XAxis.Range.Max - chartControl1.Series[0].XAxis.Range.Min) / 5;
                    }
                    break;
                case EnumInput.EnmInputChange:
                    Double.TryParse(stringValue, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblValue);
                    intCountInChart = chartControl1.Series[0].Points.Count;
                    if (chartControl1.Series[0].Points.Count <= index)
                    {
                        for (int counter = 0; counter <= index - intCountInChart; counter++)
                            chartControl1.Series[0].Points.Add(0, 0);
                    }
                    // Change input rewrites X only when it differs and, while registered, forwards
                    // the original string, not the parsed number, to the helper.
                    if (dblValue != chartControl1.Series[0].Points[index].X)
                    {
                        chartControl1.Series[0].Points[index].X = dblValue;
                    }
                    if (bl_m_RegisterStatus )
                    {
                        objmyClass.Let_UserCurveX(index, stringValue);
                    }

                    break;
                case EnumInput.EnmInputUser:
                    if ((!bl_m_RegisterStatus) && (bl_m_FreeCurve))
                    {
                        Double.TryParse(stringValue, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblValue);
                        intCountInChart = chartControl1.Series[0].Points.Count;
                        if (chartControl1.Series[0].Points.Count <= index)
                        {
                            for (int counter = 0; counter <= index - intCountInChart; counter++)
                                chartControl1.Series[0].Points.Add(0, 0);
                        }
                        if (dblValue != chartControl1.Series[0].Points[index].X)
                        {
                            chartControl1.Series[0].Points[index].X = dblValue;
                        }
                        // Goes through the user path of Let_TabActNo. Writing X at index 4 makes
                        // the count 5, or leaves it unchanged when 5 exceeds TabMaxNo; writing a
                        // lower index lowers the count.
                        Count = index + 1;
                    }
                    break;
            }
        }

        /// <summary>
        /// Trigerrred when the Count property [TabActNo] is set or read
        /// </summary>
        /// <returns></returns>
        internal int Get_TabActNo()
        {
            // Returns the local count; it does not ask the helper.
            return int_m_TabActNo;
        }

        /// <summary>
        /// Values above TabMaxNo are dropped for every source and the current count returned. There
        /// is no lower bound, so 0 or a negative count passes. Returns the count after the call.
        /// </summary>
        internal int Let_TabActNo(EnumInput inputFrom, int new_Number)
        {
            if (new_Number <= int_m_TabMaxNo)
            {
                switch (inputFrom)
                {
                    case EnumInput.EnmInputApplet:
                        int_m_TabActNo = new_Number;
                        break;
                    case EnumInput.EnmInputChange:
                        int_m_TabActNo = new_Number;
                        if (this.bl_m_RegisterStatus) //register status
                        {
                            // Writes to the helper only when its count differs, so repeating a
                            // value sends nothing.
                            if (objmyClass.Get_TabActNo() != new_Number)
                            {
                                objmyClass.Let_TabActNo(new_Number);
                            }
                        }
                        break;
                    case EnumInput.EnmInputUser:
                        // User input changes the count only when unregistered and free.
                        if ((!bl_m_RegisterStatus) && (bl_m_FreeCurve))
                        {
                            int_m_TabActNo = new_Number;
                        }
                        break;
                }
            }
            return int_m_TabActNo;
        }

        /// <summary>
        /// Displays User Curve when user selects a user defined/predefined curve
        /// </summary>
        /// <param name="dispArr"></param>
        public void DisplayUserCurve(double[][] dispArr)
        {
            // Replaces series 0 with dispArr, where dispArr[0] holds X and dispArr[1] Y of the
            // same length, sets the count to that length without checking TabMaxNo, and fits both
            // axes to the data with 5 intervals. For example X {0,2,4} and Y {1,3,2} give X 0..4
            // with interval 0.8 and Y 1..3 with interval 0.4.
            try
            {
                if (dispArr != null)
                {
                    // An empty X array gives lLast -1; the count becomes 0, the points are
                    // cleared, and reading dispArr[0][0] then throws the IndexOutOfRangeException
                    // traced below.
                    int lLast = dispArr[0].Length - 1;
                    int_m_TabActNo = lLast + 1;
                    chartControl1.Series[0].Points.Clear();
                    // The ranges are seeded from the first point and then widened, so old ranges
                    // are discarded.
                    chartControl1.Series[0].XAxis.Range.Min = dispArr[0][0];
                    chartControl1.Series[0].XAxis.Range.Max = dispArr[0][0];
                    chartControl1.Series[0].YAxis.Range.Min = dispArr[1][0];
                    chartControl1.Series[0].YAxis.Range.Max = dispArr[1][0];
                    for (int i = 0; i <= lLast; i++)
                    {
                        chartControl1.Series[0].Points.Add(dispArr[0][i], dispArr[1][i]);
                        if (chartControl1.Series[0].XAxis.Range.Min > dispArr[0][i])
                        {
                            chartControl1.Series[0].XAxis.Range.Min = dispArr[0][i];
                        }
                        if (chartControl1.Series[0].XAxis.Range.Max < dispArr[0][i])
                        {
                            chartControl1.Series[0].XAxis.Range.Max = dispArr[0][i];
                        }

                        if (chartControl1.Series[0].YAxis.Range.Min > dispArr[1][i])
                        {
                            chartControl1.Series[0].YAxis.Range.Min = dispArr[1][i];
                        }
                        if (chartControl1.Series[0].YAxis.Range.Max < dispArr[1][i])
                        {
                            chartControl1.Series[0].YAxis.Range.Max = dispArr[1][i];
                        }
                    }
                    // When all X values are equal the interval is 0.
                    chartControl1.Series[0].XAxis.Range.Interval = (chartControl1.Series[0].XAxis.Range.Max - chartControl1.Series[0].XAxis.Range.Min) / 5;
                    chartControl1.Series[0].YAxis.Range.Interval = (chartControl1.Series[0].YAxis.Range.Max - chartControl1.Series[0].YAxis.Range.Min) / 5;
                }
            }
            catch (IndexOutOfRangeException exception)
            {
                // A Y array shorter than X ends here, after the points added so far.
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);
            }
        }

        /// <summary>
        /// Returns the matrix containing the X and Y values of a user curve
        /// </summary>
        /// <param name="DispArr"></param>
        /// <param name="fromApplet"></param>
        internal void GetUserCurvePoints(ref double[][] DispArr, bool fromApplet)
        {
            // When fromApplet is false, builds a 2×N array from the chart, or from the helper when
            // the chart is empty; when fromApplet is true, DispArr is left as passed. With an
            // empty chart and a helper count of 0, DispArr also keeps the caller's value.
            try
            {
                if (!fromApplet)
                {
                    int intCountInChart = chartControl1.Series[0].Points.Count;
                    if (intCountInChart > 0)
                    {
                        DispArr = new double[2][];
                        DispArr[0] = new double[intCountInChart];
                        DispArr[1] = new double[intCountInChart];

                        for (int i = 0; i < intCountInChart; i++)
                        {
                            DispArr[0][i] = Convert.ToDouble(chartControl1.Series[0].Points[i].X);
                            DispArr[1][i] = Convert.ToDouble(chartControl1.Series[0].Points[i].YValues[0]);
                        }
                    }
                    else
                    {
                        // An empty chart with objmyClass null throws NullReferenceException here,
                        // which is traced below.
                        intCountInChart = (int)objmyClass.Get_TabActNo();
                        if (intCountInChart > 0)
                        {
                            double dblXValue = 0.0;
                            double dblYValue = 0.0;

                            DispArr = new double[2][];
                            DispArr[0] = new double[intCountInChart];
                            DispArr[1] = new double[intCountInChart];

                            for (int i = 0; i < intCountInChart; i++)
                            {
                                // A value that fails to parse is stored as 0.
                                double.TryParse(objmyClass.Get_UserCurveX(i), System.Globalization.NumberStyles.Any, objCurrentCultureInfo, out dblXValue);
                                double.TryParse(objmyClass.Get_UserCurveY(i), System.Globalization.NumberStyles.Any, objCurrentCultureInfo, out dblYValue);
                                DispArr[0][i] = dblXValue;
                                DispArr[1][i] = dblYValue;
                            }                            
                        }
                    }
                }
            }
            catch (NullReferenceException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);
            }
        }

        /// <summary>
        /// Reports the combo's visibility, which ObjectNameUserCurve and MakeVisible set; the
        /// getter is also false while a parent is hidden.
        /// </summary>
        internal Boolean RegisterObjectNameUserCurve()
        {
            return this.cmb.Visible;
        }

        /// <summary>
        /// Runs the built-in part of New, Load, Save and Change after the click handlers have
        /// raised their events.
        /// </summary>
        private void InitializeUserCurve(EnumAction Action)
        {

            switch (Action)
            {
                case EnumAction.EnmNew:
                    NewUser_Curve();
                    // Sets the field, not the Dirty property, so lblState does not change here.
                    bl_m_Dirty = true;
                    break;
                case EnumAction.EnmLoad:
                    LoadUser_Curve();
                    bl_m_Dirty =  true;
                    break;
                case EnumAction.EnmSave:
                    SaveUser_Curve();
                    break;
                case EnumAction.EnmChange:
                    FormChangeUserCurve objChangeUserCurve = new DRAVEVIO.DTM500.Library.FormChangeUserCurve();
                    // The dialog exists only between Register and UnRegister; outside that window
                    // Change does nothing.
                    if (m_frmChangeUserCurve != null)
                    {
                        m_frmChangeUserCurve.ShowDialog();
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds a straight line of TabMaxNo points from DefaultStart to DefaultEnd through the
        /// change path, so each point also reaches the helper while registered. For example start
        /// (0,0), end (1,1) and TabMaxNo 5 give spacing 0.25 and points 0, 0.25, 0.50, 0.75 and 1.
        /// </summary>
        private void NewUser_Curve()
        {
            int i;
            double XDistance;
            double YDistance;
            double x_Value = 0;
            double y_Value = 0;
            //chart cleanup
            chartControl1.Series[0].Points.Clear();
            // The count is set before the points, so the helper gets the new count first.
            this.Let_TabActNo(EnumInput.EnmInputChange, this.int_m_TabMaxNo);
            string Xval;
            string Yval;
            double Endx = 0;
            double Endy = 0;
            double Startx = 0;
            double Starty = 0;

            double.TryParse(this.DefaultEndX, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo, out Endx);

            double.TryParse(this.DefaultEndY, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo, out Endy);

            double.TryParse(this.DefaultStartX, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo, out Startx);

            double.TryParse(this.DefaultStartY, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo, out Starty);
            x_Value = Startx;
            y_Value = Starty;
            // With TabMaxNo 1 the spacing is infinite but never used: the loop is skipped and the
            // end values overwrite point 0.
            XDistance = ((Endx - Startx) / (this.int_m_TabMaxNo - 1));
            YDistance = (Endy - Starty) / (this.int_m_TabMaxNo - 1);
            this.Let_UserCurveX(0, EnumInput.EnmInputChange, this.DefaultStartX);
            this.Let_UserCurveY(0, EnumInput.EnmInputChange, this.DefaultStartY);

            for (i = 1; i < this.int_m_TabMaxNo - 1; i++)
            {
                x_Value = x_Value + (XDistance);
                // Inner points are rounded to two decimals with group separators. A spacing of 1/3
                // stores "0.33" and "0.67", and 1234.5 becomes "1,234.50" in cultures that group
                // by comma. NumberStyles.Any accepts the separators when parsing back. Start and
                // end keep their full strings.
                Xval = String.Format(this.objCurrentCultureInfo, "{0:#,###0.00}", x_Value);
                y_Value = y_Value + (YDistance);
                Yval = String.Format(this.objCurrentCultureInfo, "{0:#,###0.00}", y_Value);
                this.Let_UserCurveX(i, EnumInput.EnmInputChange, Xval);
                this.Let_UserCurveY(i, EnumInput.EnmInputChange, Yval);
            }
            // The last index is TabMaxNo - 1, so exactly TabMaxNo points exist after New.
            this.Let_UserCurveX(this.int_m_TabMaxNo - 1, EnumInput.EnmInputChange, this.DefaultEndX);
            this.Let_UserCurveY(this.int_m_TabMaxNo - 1, EnumInput.EnmInputChange, this.DefaultEndY);
        }

        /// <summary>
        /// Reads a file into the chart through Load_Curve, copies the chart points into an array,
        /// and resends up to TabMaxNo of them through the change path so the helper gets them.
        /// </summary>
        private void LoadUser_Curve()
        {
            try
            {
                Int32 Header = 0;
                Int32 intNumChartEntries = 0;
                double[][] arrChartPoints = null;
                // A cancelled or failed load returns without touching the count or the helper.
                if (Load_Curve() == false)
                    return;
                // A file with only the header leaves arrChartPoints null and Header 0, so
                // intNumChartEntries becomes -1, the count becomes 0 and the copy loop is skipped.
                if (chartControl1.Series[0].Points.Count > 0)
                {
                    arrChartPoints = new double[2][];
                    arrChartPoints[0] = new double[chartControl1.Series[0].Points.Count];
                    arrChartPoints[1] = new double[chartControl1.Series[0].Points.Count];

                    for (int i = 0; i < chartControl1.Series[0].Points.Count; i++)
                    {
                        arrChartPoints[0][i] = Convert.ToDouble(chartControl1.Series[0].Points[i].X);
                        arrChartPoints[1][i] = Convert.ToDouble(chartControl1.Series[0].Points[i].YValues[0]);
                    }
                    Header = chartControl1.Series[0].Points.Count;
                }
                // A file with 10 points and TabMaxNo 5 sends entries 0 to 4 and an active count
                // of 5. The chart keeps all 10 loaded points.
                if (Header > this.int_m_TabMaxNo)
                {
                    intNumChartEntries = (this.int_m_TabMaxNo) - 1;
                }
                else
                {
                    intNumChartEntries = Header - 1;
                }

                // The count goes out before the points, as in NewUser_Curve.
                this.Let_TabActNo(EnumInput.EnmInputChange, intNumChartEntries + 1);
                for (int i = 0; i <= intNumChartEntries; i++)
                {
                    this.Let_UserCurveX(i, EnumInput.EnmInputChange, arrChartPoints[0][i].ToString(objCurrentCultureInfo));
                    this.Let_UserCurveY(i, EnumInput.EnmInputChange, arrChartPoints[1][i].ToString(objCurrentCultureInfo));
                }
            }
            catch (IndexOutOfRangeException )
            {
            }
        }

        /// <summary>
        /// Shows an open dialog and reads a file whose first line starts with the field UserCurve,
        /// then one x;y pair per line up to the first empty line or end of file. Series 0 is
        /// cleared only after the header is accepted. Returns false on cancel, a wrong header or
        /// any caught exception.
        /// </summary>
        private Boolean Load_Curve()
        {
            string filePath = "";                                      
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                // Title and filter come from resources, so without a resource parent both are
                // empty.
                openFileDialog1.Title = TextFromResource("DTGUserCurve_LoadTrend");
                openFileDialog1.Filter = TextFromResource("DTGUserCurve_CSVFiles");
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.RestoreDirectory = true;

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    filePath = openFileDialog1.FileName;
                }
                if (string.IsNullOrEmpty(filePath))
                    return false;

                string strContents;
                string[] strLine;
                char[] cSeparator = new char[] { Convert.ToChar(";") };

                // The StreamReader takes over the stream and closes it when the using block ends,
                // including the early return on a wrong header.
                FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                using (StreamReader objFileContent = new StreamReader(fs))
                {
                    // An empty file returns null here, Split then throws NullReferenceException,
                    // and the method returns false.
                    strContents = objFileContent.ReadLine();
                    strLine = strContents.Split(cSeparator);

                    // Only the first field counts, so a header line such as "UserCurve;extra" is
                    // accepted.
                    if (strLine[0] != "UserCurve")
                        return false;
                    strContents = objFileContent.ReadLine();
                    chartControl1.Series[0].Points.Clear();

                    double x;
                    double y;

                    // Reading stops at the first empty line, so a blank line in the middle drops
                    // the rest. Files written by SaveUser_Curve end in an empty line, which ends
                    // the loop here.
                    while (String.IsNullOrEmpty(strContents) == false)
                    {
                        strLine = strContents.Split(cSeparator);

                        Double.TryParse(strLine[0], System.Globalization.NumberStyles.Any, objCurrentCultureInfo, out x);
                        // A line without ';' has no second field and throws
                        // IndexOutOfRangeException, after earlier points were already added; the
                        // method then returns false. Unparsable numbers become 0.
                        Double.TryParse(strLine[1], System.Globalization.NumberStyles.Any, objCurrentCultureInfo, out y);
                        chartControl1.Series[0].Points.Add(x, y);
                        strContents = objFileContent.ReadLine();
                    }
                }
                return true;
            }
            catch (NullReferenceException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);
                return false;
            }
            catch (UnauthorizedAccessException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);

                return false;
            }
            catch (IOException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);
                return false;
            }
            catch (IndexOutOfRangeException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);
                return false;
            }
            catch (ArgumentException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Writes UserCurve, then one x;y line per chart point formatted with
        /// objCurrentCultureInfo, the layout Load_Curve reads. For example points (0,0) and (0.5,1)
        /// write "UserCurve\n0;0\n0.5;1\n" plus the line end WriteLine adds. Returns false on
        /// cancel or a caught exception; InitializeUserCurve ignores the return value.
        /// </summary>
        private Boolean SaveUser_Curve()
        {
            #region Variable Declaration
            string strFile = "";
            string strRow = string.Empty;
            string strColum = string.Empty;
            string strComma = ";";
            StringBuilder builder = new StringBuilder();

            #endregion
#pragma warning disable
            try
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = TextFromResource("DTGUserCurve_SaveTrend");
                saveFileDialog1.Filter = TextFromResource("DTGUserCurve_CSVFiles");
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.RestoreDirectory = true;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    strFile = saveFileDialog1.FileName;
                }

                if (string.IsNullOrEmpty(strFile))
                    return false;

                strColum = "UserCurve";
                // Lines end with "\n" only, whatever the platform's line end.
                strRow = strRow + strColum + "\n";
                builder.Append(strRow);

                int Count = chartControl1.Series[0].Points.Count;
                ChartPoint pPoint;
                for (int i = 0; i < Count; i++)
                {
                    pPoint = chartControl1.Series[0].Points[i];
                    //Value
                    strColum = pPoint.X.ToString(objCurrentCultureInfo) + strComma + pPoint.YValues[0].ToString(objCurrentCultureInfo);
                    builder.Append(strColum);
                    builder.Append("\n");
                    // strRow is rebuilt from the builder after each point, so after the loop it
                    // holds the header and every point. With no points it stays the header line.
                    strRow = builder.ToString();
                }
                // The StreamWriter(string) constructor overwrites an existing file.
                StreamWriter objFileContent = new StreamWriter(strFile);
                objFileContent.WriteLine(strRow);
                objFileContent.Close();
                return true;
            }
            catch (NullReferenceException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);
                return false;
            }
            catch (UnauthorizedAccessException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);
                return false;
            }
            catch (IOException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);
                return false;
            }
            catch (IndexOutOfRangeException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);
                return false;
            }
            catch (ArgumentException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);
                return false;
            }
#pragma warning restore
        }

        /// <summary>
        /// Maps a state code to lblState: blank clears it, dirty shows '*', and the error codes
        /// show a resource text when one is found and otherwise leave the label as it is. Codes not
        /// listed, such as IDS_FILTER, change nothing.
        /// </summary>
        private void PrintState(int New_State)
        {
            String stringText;
            switch (New_State)
            {
                case (int)IDS.IDS_ERROR_REGISTER:
                    stringText = TextFromResource(IDS.IDS_ERROR_REGISTER.ToString());
                    if (!String.IsNullOrEmpty(stringText))
                        this.lblState.Text = stringText;
                    break;
                case (int)IDS.IDS_MSG_ERROR_READ:
                    stringText = TextFromResource(IDS.IDS_ERROR_REGISTER.ToString());
                    if (!String.IsNullOrEmpty(stringText))
                        this.lblState.Text = stringText;
                    break;
                case (int)IDS.IDS_MSG_ERROR_WRITE:
                    stringText = TextFromResource(IDS.IDS_MSG_ERROR_WRITE.ToString());
                    if (!String.IsNullOrEmpty(stringText))
                        this.lblState.Text = stringText;
                    break;
                case (int)IDS.IDS_BLANK:
                    this.lblState.Text = string.Empty;
                    break;
                case (int)IDS.IDS_DIRTY:
                    this.lblState.Text = "*";
                    break;
            }

        }

        /// <summary>
        /// Enforces at least 300 by 400 by resizing the control, which raises Resize again, then
        /// sizes the frame and chart from the height. For example at height 500 the frame gets 405
        /// and the chart 355.
        /// </summary>
        private void ControlResize()
        {

            if (this.Width < 300)
                this.Width = 300;
            if (this.Height < 400)
                this.Height = 400;
            Frame1.Height = this.Height - 95;
            chartControl1.Top = Frame1.Top + 30;
            chartControl1.Width = Frame1.Width - 10;
            chartControl1.Height = Frame1.Height - 50;
            chartControl1.Left = Frame1.Left + 5;
        }
        #endregion //Private Procedure
           
        #region Interfaces

        #region DTGUserCurve Interface functions
        /// <summary>
        /// Binds the control to an applet: drops an earlier helper, creates a new ClsDTGUserCurv
        /// pointing back here, connects the equation manager and change form, registers the
        /// parameters, then binds the combo and rebuilds the toolbar. UI work is queued with
        /// BeginInvoke when called off the UI thread, so it may finish after Register returns.
        /// </summary>
        public GeneralCodes Register(IAppletItemManager clsAppletItemManager)
        {
            try
            {
                GeneralCodes lInitReturn = GeneralCodes.E_FAIL;
                objDlg = Dlg.GetInstance;
                objDlg.AppletItemMngRef = clsAppletItemManager;
                if (objmyClass != null)
                {
                    // Re-registering calls UnRegister first, which also clears the form, flags and
                    // combo binding before the new objects are made.
                    lInitReturn = this.UnRegister();
                }

                objmyClass = new ClsDTGUserCurv();
                objmyClass.objmyControl = this;

                m_Equation.CtrlRef = this;
                m_frmChangeUserCurve=new FormChangeUserCurve();
                m_frmChangeUserCurve.SetControlRef = this;

                lInitReturn = objmyClass.RegisterControlItem(clsAppletItemManager);

                // On failure it returns before the combo, flags and toolbar are set, while
                // objmyClass and the form stay assigned.
                if (lInitReturn != GeneralCodes.S_OK)
                    return GeneralCodes.E_FAIL;

                if (!string.IsNullOrEmpty(str_m_ObjectNameUserCurve))
                {
                    cmb.ObjectNameCombo = str_m_ObjectNameUserCurve;
                    IRegUnregister objLocal=cmb;
                    if (objLocal.Register(clsAppletItemManager, objParent) == GeneralCodes.S_OK)
                    {
                        // The combo is shown only when its own registration succeeds.
                        if(InvokeRequired)
                            BeginInvoke(new MethodInvoker(this.MakeVisible));
                        else
                        MakeVisible();
                    }
                }
                bl_m_Register = true;
                bl_m_VisibleUserInterface = true;
                if (bl_m_RegisterStatus)
                {
                    // When the status is already set, the count is taken from the helper through
                    // the applet path, which accepts it only up to TabMaxNo.
                    this.Let_TabActNo(EnumInput.EnmInputApplet, (int)objmyClass.Get_TabActNo());
                }
                // From now on a combo selection selects an equation instead of only storing the
                // code.
                blnComboLoaded = true;
                if(InvokeRequired)
                    BeginInvoke(new MethodInvoker(AddToolBar));
                else
                AddToolBar();
                // Only a NullReferenceException is caught; any other exception leaves Register.
                return GeneralCodes.S_OK;
            }
            catch (NullReferenceException exception)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Informational, exception.Message + exception.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Releases the helper and the combo binding and clears the form, the equation alias and
        /// both flags. It returns the helper's result, or E_FAIL when there was no helper. The
        /// chart points stay.
        /// </summary>
        public GeneralCodes UnRegister()
        {
            GeneralCodes lInitReturn = GeneralCodes.E_FAIL;
            if (objmyClass != null)
            {
                lInitReturn = objmyClass.UnRegisterControlItem();
                objmyClass = null;
            }

            if (!string.IsNullOrEmpty(str_m_ObjectNameUserCurve))
            {
                IRegUnregister objLocal = cmb;
                objLocal.UnRegister();
            }
            objEquation = null;
            m_frmChangeUserCurve = null;
            bl_m_Register = false;
            bl_m_VisibleUserInterface = false;

            return lInitReturn;
        }

        /// <summary>
        /// Returns an empty string for a null or empty id or before a resource parent is set.
        /// Callers treat empty as "keep the current text".
        /// </summary>
        internal string TextFromResource(string ResourceId)
        {
            string textString = String.Empty;
            if (!String.IsNullOrEmpty(ResourceId))
            {
                if (objParent != null)
                {
                    textString = objParent.GetTextFromResource(ResourceId);
                }
            }
            return textString;
        }

        /// <summary>
        /// Loads the localized texts of the control.
        /// </summary>
        void LoadStrings()
        {
            // Each text replaces the current one only when the lookup gives something, so this can
            // run before registration without blanking labels. The Curve resource names the
            // Operations group, and CaptionId names the outer frame.
            String stringText;
            stringText = TextFromResource("DTGUserCurve_Read");
            if(!String.IsNullOrEmpty(stringText))
                cmdReadCrv.Text = stringText;
            stringText = TextFromResource("DTGUserCurve_Write");
            if (!String.IsNullOrEmpty(stringText))
                cmdWriteCrv.Text = stringText;
            stringText = TextFromResource("DTGUserCurve_Load");
            if (!String.IsNullOrEmpty(stringText))
                cmdLoadCrv.Text = stringText;
            stringText = TextFromResource("DTGUserCurve_Save");
            if (!String.IsNullOrEmpty(stringText))
                cmdSaveCrv.Text = stringText;
            stringText = TextFromResource("DTGUserCurve_New");
            if (!String.IsNullOrEmpty(stringText))
                cmdNewCrv.Text = stringText;
            stringText = TextFromResource("DTGUserCurve_Change");
            if (!String.IsNullOrEmpty(stringText))
                cmdChangeCrv.Text = stringText;
            stringText = TextFromResource("DTGUserCurve_CurveType");
            if (!String.IsNullOrEmpty(stringText))
                lbl.Text = stringText;
            stringText = TextFromResource("DTGUserCurve_Curve");
            if (!String.IsNullOrEmpty(stringText))
                gbOperations.Text = stringText;
            stringText = TextFromResource(this.CaptionId);
            if (!String.IsNullOrEmpty(stringText))
                Frame1.Text = stringText;
            stringText = TextFromResource("DTGUserCurve_X");
            if (!String.IsNullOrEmpty(stringText))
                this.Label1.Text = stringText;
            stringText = TextFromResource("DTGUserCurve_Y");
            if (!String.IsNullOrEmpty(stringText))
                this.Label2.Text = stringText;
        }
        #endregion

        #region Contexthelp
        private int intHelpContextID;
        /// <summary>
        /// Stored help id, exposed to the help system through IContextHelp.ContextHelpID.
        /// </summary>
        public int HelpContextID
        {
            get
            {
                return intHelpContextID;
            }
            set
            {
                this.intHelpContextID = value;
            }
        }
        int IContextHelp.ContextHelpID
        {
            get
            {
                return this.HelpContextID;
            }
        }
        #endregion

        #region IRegUnregister
        Boolean IRegUnregister.CommitParameterChange()
        {
            // Delegates to the combo stored in IRegUnregister.Register and always reports true.
            this.objCycleValue.CommitParameterChange();
            return true;
        }

        DataState IRegUnregister.ControlDataChanged()
        {
            // The combo's data state is returned as the state of the whole control.
            DataState lReturn = this.objCycleValue.ControlDataChanged();
            return lReturn;
        }

        Boolean IRegUnregister.DiscardParameterChange()
        {
            // Delegates to the combo and always reports true.
            this.objCycleValue.DiscardParameterChange();
            return true;
        }

        /// <summary>
        /// Reads the applet's country code into the helper; on success rebuilds
        /// objCurrentCultureInfo from it, which changes how every later number is parsed and
        /// formatted, then reloads the texts. Returns false only when no helper exists.
        /// </summary>
        Boolean IRegUnregister.RefreshResourceString()
        {
            if (this.objmyClass == null)
                return false;
            else
            {
                GeneralCodes lReturn = GeneralCodes.E_FAIL;
                lReturn=objmyClass.myAppletRef.GetUIntValue(
                    objmyClass.intPrivCountryCodeHdl, ref objmyClass.intCountryCode);
                if (lReturn == GeneralCodes.S_OK)
                {
                    objCurrentCultureInfo = new System.Globalization.CultureInfo(objmyClass.intCountryCode);
                    
                }
                LoadStrings();
                return true;
            }
        }

        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
             // The resource parent is set first so that the texts loaded next can resolve.
             this.objParent = Parent;
            // Fills the object names, TabMaxNo and the read and write handlers from the
            // description, unless ObjectNameX is already set.
            RegisterFromDescription(clsAppletItemManager);
             this.LoadStrings();
            objCycleValue = this.cmb;
            // The combo's result is overwritten by the next line, so only the main Register result
            // is returned.
            GeneralCodes lReturn = objCycleValue.Register(clsAppletItemManager, Parent);
            lReturn = this.Register(clsAppletItemManager);
            return lReturn;
        }

        GeneralCodes IRegUnregister.UnRegister()
        {
            // The combo is released first, then UnRegister clears the rest.
            if (this.objCycleValue != null)
                this.objCycleValue.UnRegister();
            GeneralCodes lInitReturn = this.UnRegister();
            return lInitReturn;
        }
        #endregion

        #endregion //Interfaces

        private void DTGUserCurve_Resize(object sender, EventArgs e)
        {
            // Every resize re-applies the minimum size and layout.
            ControlResize();
        }

        public void ClearCurve()
        {
            // Empties series 0 and sets the count to 2 directly, bypassing Let_TabActNo and the
            // helper.
            this.chartControl1.Series[0].Points.Clear();
            this.int_m_TabActNo = 2;
        }

        /// <summary>
        /// Before registration finishes, a selection only stores the combo's value as the active
        /// equation code. Afterwards a valid selection, index 0 or more, makes the equation manager
        /// select that equation with false as the second argument.
        /// </summary>
        private void cmb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (blnComboLoaded == false)
            {
                Equation.int_ActEqCode = Convert.ToInt32(cmb.ComboValue);
            }
            else
            {
                this.objEquation = this.m_Equation;
                if (objEquation != null)
                {
                    if (cmb.SelectedIndex >= 0)
                    {                        
                        objEquation.frndSelectEquation(Convert.ToInt32(cmb.ComboValue), false);
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the toolbar, dropping the designer's items: zoom in, zoom out and print always,
        /// then read, write, load, save, new and change only when both their visible and enable
        /// flags are true, in that order. Each tooltip is set right after its item is added,
        /// because SetToolTip reads index.
        /// </summary>
        internal void AddToolBar()
        {
            chartControl1.ToolBar.Items.Clear();
            chartControl1.ToolBar.Items.Add(this.chTBItemZoomIn);
            index = chartControl1.ToolBar.Items.IndexOf(this.chTBItemZoomIn);
            SetToolTip("DTGUserCurve_ZoomIn");
            chartControl1.ToolBar.Items.Add(this.chTBItemZoomOut);
            index = chartControl1.ToolBar.Items.IndexOf(this.chTBItemZoomOut);
            SetToolTip("DTGUserCurve_ZoomOut");
            chartControl1.ToolBar.Items.Add(this.chTBItemPrint);
            index = chartControl1.ToolBar.Items.IndexOf(this.chTBItemPrint);
            SetToolTip("DTGUserCurve_Print");
            if (blnReadVisible && blnReadEnable)
            {
                chartControl1.ToolBar.Items.Add(this.chTBItemReadCurve);
                index = chartControl1.ToolBar.Items.IndexOf(this.chTBItemReadCurve);
                SetToolTip("DTGUserCurve_Read");
            }
            if (blnWriteEnable && blnWriteVisible)
            {
                chartControl1.ToolBar.Items.Add(this.chTBItemWriteCurve);
                index = chartControl1.ToolBar.Items.IndexOf(this.chTBItemWriteCurve);
                SetToolTip("DTGUserCurve_Write");
            }
            if (blnLoadCurveVisible && blnLoadCurveEnable)
            {
                chartControl1.ToolBar.Items.Add(this.chTBItemLoad);
                index = chartControl1.ToolBar.Items.IndexOf(this.chTBItemLoad);
                SetToolTip("DTGUserCurve_Load");
            }
            if (blnSaveEnable && blnSaveVisible)
            {
                chartControl1.ToolBar.Items.Add(this.chTBItemSave);
                index = chartControl1.ToolBar.Items.IndexOf(this.chTBItemSave);
                SetToolTip("DTGUserCurve_Save");
            }
            if (blnNewCurveEnable && blnNewCurveVisible)
            {
                chartControl1.ToolBar.Items.Add(this.chTBItemNewCurve);
                index = chartControl1.ToolBar.Items.IndexOf(this.chTBItemNewCurve);
                SetToolTip("DTGUserCurve_New");
            }
            if (blnChangeCurveEnable && blnChangeCurveVisible)
            {
                chartControl1.ToolBar.Items.Add(this.chTBItemChangeCurve);
                index = chartControl1.ToolBar.Items.IndexOf(this.chTBItemChangeCurve);
                SetToolTip("DTGUserCurve_Change");
            }
            // Removing before adding keeps a single handler when AddToolBar runs again.
            chartControl1.ToolBar.ItemClick -= new EventHandler(ToolBar_ItemClick);
            chartControl1.ToolBar.ItemClick += new EventHandler(ToolBar_ItemClick);

            // Intervals become a fifth of the current ranges, for example 20 for the default Y
            // range of 0 to 100.
            chartControl1.Series[0].XAxis.Range.Interval = (chartControl1.Series[0].XAxis.Range.Max - chartControl1.Series[0].XAxis.Range.Min) / 5;
            chartControl1.Series[0].YAxis.Range.Interval = (chartControl1.Series[0].YAxis.Range.Max - chartControl1.Series[0].YAxis.Range.Min) / 5;
        }

        /// <summary>
        /// Clears the state label and shows the Operations group when the interface is meant to be
        /// visible; it never hides the group.
        /// </summary>
        internal void AssignProps()
        {
            this.PrintState((int)IDS.IDS_BLANK);
            if (bl_m_VisibleUserInterface)
            {
                gbOperations.Visible = true;
            }
        }

        public void AssignProperties()
        {
            // Queued to the UI thread when called from another thread.
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(this.AssignProps));
            else
            AssignProps();
        }

        internal void MakeVisible()
        {
            // Shows the combo and its label, as ObjectNameUserCurve does for a non-empty name.
            this.cmb.Visible = true;
            this.lbl.Visible = true;
        }

        private void DTGUserCurve_SizeChanged(object sender, EventArgs e)
        {
            // Places the toolbar 20 pixels right of the last axis's X location, keeping its Y.
            int xLocationStart = (int)chartControl1.Axes[chartControl1.Axes.Count - 1].Location.X + 20;
            chartControl1.ToolBar.Location = new Point(xLocationStart, chartControl1.ToolBar.Location.Y);
        }

        #region Host page settings from the description
        /// <summary>
        /// The main window opens this control without a host page, so the settings a host page's
        /// designer would make come from the description's GENERAL entry DTGUserCurve (ObjectNameX,
        /// ObjectNameY, ObjectNameTabActNo, TabMaxNo), and Read and Write start its ReadSequence and
        /// WriteSequence. A host page that sets the object names keeps its own settings and handlers.
        /// </summary>
        private void RegisterFromDescription(IAppletItemManager clsAppletItemManager)
        {
            // Only ObjectNameX is tested, so when X is empty the description also replaces any Y
            // and tab-count names a host has set.
            if (!string.IsNullOrEmpty(str_m_ObjectNameX))
                return;
            IDDManager ddManager = clsAppletItemManager.DDManagInst;
            string strTabMaxNo, strReadSequence, strWriteSequence;
            ddManager.GetGeneralString("DTGUserCurve_ObjectNameX", out str_m_ObjectNameX);
            ddManager.GetGeneralString("DTGUserCurve_ObjectNameY", out str_m_ObjectNameY);
            ddManager.GetGeneralString("DTGUserCurve_ObjectNameTabActNo", out str_m_ObjectNameTabActNo);
            // Set through the TabMaxNo property, so out-of-range values are ignored; a value that
            // is not a whole number makes Convert.ToInt32 throw out of registration.
            if (ddManager.GetGeneralString("DTGUserCurve_TabMaxNo", out strTabMaxNo) == GeneralCodes.S_OK)
                TabMaxNo = Convert.ToInt32(strTabMaxNo, System.Globalization.CultureInfo.InvariantCulture);
            ddManager.GetGeneralString("DTGUserCurve_ReadSequence", out strReadSequence);
            ddManager.GetGeneralString("DTGUserCurve_WriteSequence", out strWriteSequence);
            // As the pages with a read sequence do: a communication manager takes the values read into
            // the items (adjust), so the curve is shown as the device holds it.
            CM objReadCM = new CM();
            objReadCM.Initialize(clsAppletItemManager, strReadSequence, "", false);
            // The read manager lives as long as the control and is destroyed when the control is
            // disposed.
            Disposed += delegate { objReadCM.Instance_Destroy(); };
            // Each registration that reaches here adds another manager and another pair of
            // handlers, which capture the item manager and the sequence names.
            ReadUserCurve += delegate { StartSequence(clsAppletItemManager, strReadSequence); };
            WriteUserCurve += delegate { StartSequence(clsAppletItemManager, strWriteSequence); };
        }

        private void StartSequence(IAppletItemManager clsAppletItemManager, string sequence)
        {
            // A sequence that does not start is traced as an error; nothing is thrown to the
            // caller.
            GeneralCodes result = clsAppletItemManager.prpApplet.StartSequence(sequence);
            if (result != GeneralCodes.S_OK)
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, "Sequence " + sequence + " not started: " + result);
        }
        #endregion
    }
}
