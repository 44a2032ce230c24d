/*
 * Implements a WinForms status bar control on a single StatusStrip. It shows connection state,
 * data source, instance data set, parameter data state, direct mode, device diagnosis, user role,
 * a progress bar and a cancel-sequence button. Callers set public properties, usually from worker
 * threads; most setters marshal onto the UI thread with BeginInvoke. An Update method then picks
 * an icon from the resource server, writes the label text and caches tooltip text, which the mouse
 * handlers copy onto the label. Texts load from the control's own ResourceServer at construction
 * and reload from the parent once Register or RefreshResourceString runs. Register stores the
 * parent form or control and creates the view that cancel clicks go to, so cursor changes and
 * cancelling depend on it having run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Sealed user control that also implements IRegUnregister, so a host can register it with an
    /// applet item manager and push resource text into it.
    /// </summary>
    [ToolboxBitmap(typeof(resBitMap), "DRAVEVIO.DTM500.Library.DTGIcon.bmp")]
    public sealed class DTGStatusBar : UserControl, IRegUnregister
    {
        #region Variables

        #region Designer
        /// <summary>
        /// Designer container; Dispose releases it, and with it the image list that was created
        /// inside it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip stsStrip;
        private System.Windows.Forms.ToolStripStatusLabel tssLblConnState;
        private System.Windows.Forms.ToolStripStatusLabel tssLblDataSetStatus;
        private System.Windows.Forms.ToolStripStatusLabel tssLblInstanceDataSet;
        private System.Windows.Forms.ToolStripStatusLabel tssLblDataStatus;
        private System.Windows.Forms.ToolStripStatusLabel tssLblDirectMode;
        private System.Windows.Forms.ToolStripStatusLabel tssLblDeviceDignosisStatus;
        private System.Windows.Forms.ToolStripStatusLabel tssLblUserRole;
        private System.Windows.Forms.ToolStripProgressBar tsProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel tssLblCommInProg;
        private System.Windows.Forms.ToolStripStatusLabel tssLblDataSource;
        private System.Windows.Forms.ToolStripStatusLabel tssLblCancelSequence;
        /// <summary>
        /// Holds the cancel-sequence images. Index 0 is shown while the progress bar sits at its
        /// minimum and index 1 while a sequence runs, as chosen in UpdateProgressValue.
        /// </summary>
        private System.Windows.Forms.ImageList imglstSeqAction;
        #endregion

        #region ResourceString
        /// <summary>
        /// Layout constants used only by ResizeStausStrip: pixels kept free at the strip's right
        /// edge, the fixed width of icon-only labels, and the extra width the progress bar gets
        /// over a computed label width.
        /// </summary>
        const int MIN_TOOLSTRIP_RIGHT = 35;
        const int MIN_SMALL_TOOLSTRIP_LABEL_WIDTH = 30;
        const int DIFF_PROGRESSBAR_LABEL = 20;
        /// <summary>
        /// Raw role key last passed to UserRole; it is looked up as a resource key to get the shown
        /// text kept in strUserLevel.
        /// </summary>
        private string strUserRole = string.Empty;
        /// <summary>
        /// Fields ending in TlText cache the tooltip each label should show; the Update methods
        /// write them and the mouse handlers copy them onto the labels.
        /// </summary>
        private string strConnectionStateTlText = string.Empty;
        private string strDataSourceTlText = string.Empty;
        private string strInstanceDataSetTlText = string.Empty;
        private string strDirectModeTlText = string.Empty;
        /// <summary>
        /// Internal rather than private, so other code in the assembly can read or overwrite the
        /// diagnosis tooltip text.
        /// </summary>
        internal string strDeviceDiagnosisStatusTlText = string.Empty;
        private string strUserRoleTlText = string.Empty;
        private string strDataStateTlText = string.Empty;
        private string strComunicationInProgressTlText = string.Empty;
        private string strProgressBarTlText = string.Empty;

        /// <summary>
        /// Localized in-progress text; copied into strComunicationInProgressTlText only while the
        /// in-progress toggle is on.
        /// </summary>
        private string strComunicationInProgress = String.Empty;

        /// <summary>
        /// Keys passed to objResServer.GetIcon for the connection-state label, chosen per state in
        /// UpdateConnectionState.
        /// </summary>
        const string IML_CONNECTIONSTATUS_CONNECT = "connect";
        const string IML_CONNECTIONSTATUS_CONNECTED = "connected";
        const string IML_CONNECTIONSTATUS_ENDCONN = "end_connection";
        const string IML_CONNECTIONSTATUS_NOCONN = "no_connection";
        const string IML_CONNECTIONSTATUS_DISCONNECTING = "DISCONNECTING";
        const string imLConnectionStatus_CommProb = "communication_problems";
        const string IML_CONNECTIONSTATUS_STANDBY = "STAND_BY";

        /// <summary>
        /// Localized label texts for each connection state, filled by InitializeStrings and again
        /// by InitializeStringfromParent.
        /// </summary>
        private string strConnectionState_Disconnected = string.Empty;
        private string strConnectionState_Connected = string.Empty;
        private string strConnectionState_Connecting = string.Empty;
        private string strConnectionState_Disconnecting = string.Empty;
        private string strConnectionState_DisconnDistrb = string.Empty;
        private string strConnectionState_Standby = String.Empty;

        /// <summary>
        /// Tooltip texts matching the connection states above; UpdateConnectionState copies the
        /// chosen one into strConnectionStateTlText.
        /// </summary>
        private string strConnectionState_Disconnected_Tooltip = string.Empty;
        private string strConnectionState_Connected_Tooltip = string.Empty;
        private string strConnectionState_Connecting_Tooltip = string.Empty;
        private string strConnectionState_Disconnecting_Tooltip = string.Empty;
        private string strConnectionState_DisconnDistrb_Tooltip = string.Empty;
        private string strConnectionState_Standby_Tooltip = String.Empty;

        private const string IML_DATASET_UNEQUAL_DEVICE = "DATASET_UNEQUAL_DEVICE";

        /// <summary>
        /// Label texts for the data source; the combined DataSource cases join two of them with " /
        /// ".
        /// </summary>
        private string strDataSetStatus_DataSet = string.Empty;
        private string strDataSetStatus_DataSetLocked = string.Empty;
        private string strDataSetStatus_Device = string.Empty;
        private string strDataSetStatus_DeviceLocked = string.Empty;

        /// <summary>
        /// Data source tooltips, loaded only in InitializeStrings; InitializeStringfromParent
        /// leaves these as the own resource server supplied them.
        /// </summary>
        private string strTlpDataSetStatus_DataSet = string.Empty;
        private string strTlpDataSetStatus_DataSetLocked = string.Empty;
        private string strTlpDataSetStatus_Device = string.Empty;
        private string strTlpDataSetStatus_DeviceLocked = string.Empty;

        /// <summary>
        /// Tooltip texts for the two modified instance data set states shown by
        /// UpdateInstanceDataSet.
        /// </summary>
        private string strInstDataSet_ValidModified = string.Empty;
        private string strInstDataSet_InValidModified = string.Empty;

        private const string IML_OTHERS_INVLDVAL = "invalide_value";

        /// <summary>
        /// Direct mode tooltip text shown by UpdateDirectMode; strChgDirctOnDev is loaded by both
        /// string loaders but not shown by any label here.
        /// </summary>
        private string strDirctMode_DM = string.Empty;
        private string strChgDirctOnDev = string.Empty;

        private const string IML_OTHERS_DEVFAIL = "device_failure";
        private const string IML_OTHERS_DEVUTST = "device_under_test";
        private const string IML_OTHERS_DEVOFFSPEC = "device_off_specification";
        private const string IML_OTHERS_DEVMNTRQD = "device_maintenance_required";
        private const string IML_OTHERS_DEVOK = "device_ok";
        private const string IML_OTHERS_DGNDACTVD = "diagnosis_deactivated";

        private const string IML_OTHERS_DIRECTMODE = "Direct_Mode";
        private const string IML_OTHERS_DIRECTONDEV = "direct_on_device";

        private const string IML_DATASET_VALFRMDB = "values_from_database";
        private const string IML_DATASET_VALFRMDBPASS = "values_with_password";

        private const string IML_DATASET_VALFRMDVC = "values_from_device";
        private const string IML_DATASET_VALFRMDVCPASS = "values_from_device_with_password";

        /// <summary>
        /// Tooltip texts for each device diagnosis state, chosen in UpdateDeviceDignosisStatus.
        /// </summary>
        private string strDDS_Fail = string.Empty;
        private string strDDS_FunctionalCheck = string.Empty;
        private string strDDS_OffSepc = string.Empty;
        private string strDDS_MaintReqd = string.Empty;
        private string strDDS_OutputSglValid = string.Empty;
        private string strDDS_DgnDeActvd = string.Empty;

        /// <summary>
        /// strProgressBar is loaded in both string loaders, but the tooltip shown on the progress
        /// bar comes from strProgressBarTlText instead.
        /// </summary>
        private string strProgressBar = String.Empty;
        private string strUserLevel = String.Empty;
        /// <summary>
        /// Backing array for SequenceObjects; it starts empty, so the getter returns null only if a
        /// caller assigns null.
        /// </summary>
        private string[] arrStrOptions = new string[0];

        /// <summary>
        /// Resource key read on each hover of the cancel label while cancelling is enabled.
        /// </summary>
        private const string RES_ABORT_SEQUENCE = "ABORT_SEQUENCE";

        /// <summary>
        /// Tooltip texts for the parameter data state icon, chosen in UpdateDataStateIcon.
        /// </summary>
        private string strToolTipInsecureValue = string.Empty;
        private string strToolTipInvalidValue = string.Empty;
        private string strToolTipModifiedValue = string.Empty;

        #endregion

        #region others
        /// <summary>
        /// One debugger helper shared by every instance; the catch blocks use it to trace the
        /// exception message and stack trace under the control's Name.
        /// </summary>
        internal static DTGDebuggerHelper objDebugger = DTGDebuggerHelper.GetInstance;

        /// <summary>
        /// Icon keys for UpdateDataStateIcon; internal so other classes in the assembly can use the
        /// same keys.
        /// </summary>
        internal const string ICO_INVALIDE_VALUE = "invalide_value";
        internal const string ICO_INSECURE_VALUE = "insecure_value";
        internal const string ICO_VALUE_CHANGED_BY_USER = "value_is_changed_by_user";

        /// <summary>
        /// Set through IsCommunicationSet. When true, a Disconnected state redrawn by
        /// UpdateCommunicationSet is shown as stand-by instead.
        /// </summary>
        private bool blnCommunicationSet = false;
        /// <summary>
        /// Register stores the parent here when it is a Form. UpdateGUIs changes only this form's
        /// cursor, so with a UserControl parent the cursor is left alone.
        /// </summary>
        private Form objParentForm;
        /// <summary>
        /// Set only when the registered parent is not a Form but a UserControl; SetControlEnabled
        /// reads it.
        /// </summary>
        private UserControl objParentControl;
        /// <summary>
        /// Parent resource source from Register. While it is null, InitializeStringfromParent does
        /// nothing, UpdateUserRole keeps the previous text and UpdateProgressValue skips
        /// EnableDisableControls.
        /// </summary>
        private IResource objParent;
        private IResourceServer objResServer;
        /// <summary>
        /// View created by Register. A non-null value marks the control as registered, and cancel
        /// clicks are forwarded to it.
        /// </summary>
        private DTGStatusBarView objView;
        /// <summary>
        /// Gate for the cancel label: true only while the progress bar is above its minimum, as set
        /// by UpdateProgressValue.
        /// </summary>
        private bool blnEnableCancelSeq = false;

        /// <summary>
        /// Backing flag of CommunicationInProgress; the button click handlers also write it
        /// directly.
        /// </summary>
        private bool blnStatusToggle = false;
        /// <summary>
        /// While true, writes to CommunicationInProgress are ignored, so the in-progress icon stays
        /// on; changed only through UpdateCommunicationActive.
        /// </summary>
        private bool blnCommunicationActive = false;
        /// <summary>
        /// State fields returned by the property getters. For the marshalled setters they change
        /// only when the UI thread runs the queued update.
        /// </summary>
        private ConnectionState enmConnectionState;
        private DataSource enmDataSource;
        private InstanceDataSet enmInstanceDataSet;
        /// <summary>
        /// Written by the DirectMode setter before marshalling, unlike the other state fields.
        /// </summary>
        private bool blnDirectMode = false;
        private DeviceDiagnosisStatus enmDeviceDiagnosisStatus;
        private bool blnDirectOnDevice = false;

        /// <summary>
        /// Backing field for CustomSequenceRegiser; this class reads it only in that getter.
        /// </summary>
        private bool blnCustomSequenceRegiser;
        #endregion

        #endregion

        #region Enums
        /// <summary>
        /// Selects the icon and tooltip in UpdateDataStateIcon; None and any value not listed clear
        /// both.
        /// </summary>
        public enum ParameterStatusIcon
        {
            Modified = 0,
            Invalid = 1,
            Insecure = 2,
            None = 3,
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the designer items first so the labels exist, then creates the resource server
        /// before InitializeStrings needs it. Initial states are written straight to the fields
        /// without running the Update methods, so no icons are drawn until the first property
        /// assignment. The Unknown connection state also keeps UpdateConnectionState from drawing
        /// anything. The data source label stays hidden until a combined DataSource is shown, and
        /// the control height follows the strip. A NullReferenceException during setup is traced
        /// rather than thrown, leaving a partly set up control.
        /// </summary>
        public DTGStatusBar()
        {
            try
            {
                InitializeComponent();

                objResServer = new ResourceServer();
                InitializeStrings();

                stsStrip.ShowItemToolTips = true;

                enmConnectionState = ConnectionState.Unknown;
                enmDataSource = DataSource.InitialDataSet;
                enmInstanceDataSet = InstanceDataSet.InitialDataSet;
                enmDeviceDiagnosisStatus = DeviceDiagnosisStatus.DiagnosisDEActivated;
                tssLblDataSource.Visible = false;
                this.Height = stsStrip.Height;
            }
            catch (NullReferenceException ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message + ex.StackTrace);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Managed components are released only when called through Dispose, not from the
        /// finalizer; the base class then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The order of Items.AddRange gives the left-to-right order on
        /// the flow-layout strip. Labels have fixed sizes with AutoSize off so ResizeStausStrip
        /// controls their widths. Most labels hook MouseMove, so their tooltips are refreshed on
        /// every move; the cancel label uses MouseHover and Click. Resizing the strip recomputes
        /// label widths, and resizing the control snaps its height back to the strip's.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DTGStatusBar));
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.tssLblConnState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLblCommInProg = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLblDataSource = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLblDataSetStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLblInstanceDataSet = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLblDataStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLblDirectMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLblDeviceDignosisStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLblUserRole = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tssLblCancelSequence = new System.Windows.Forms.ToolStripStatusLabel();
            this.imglstSeqAction = new System.Windows.Forms.ImageList(this.components);
            this.stsStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // stsStrip
            // 
            this.stsStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stsStrip.BackgroundImage")));
            this.stsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssLblConnState,
            this.tssLblCommInProg,
            this.tssLblDataSource,
            this.tssLblDataSetStatus,
            this.tssLblInstanceDataSet,
            this.tssLblDataStatus,
            this.tssLblDirectMode,
            this.tssLblDeviceDignosisStatus,
            this.tssLblUserRole,
            this.tsProgressBar,
            this.tssLblCancelSequence});
            this.stsStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.stsStrip.Location = new System.Drawing.Point(0, 0);
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.Size = new System.Drawing.Size(805, 22);
            this.stsStrip.TabIndex = 0;
            this.stsStrip.Text = "statusStrip1";
            this.stsStrip.Resize += new System.EventHandler(this.statusStrip_Resize);
            // 
            // tssLblConnState
            // 
            this.tssLblConnState.AutoSize = false;
            this.tssLblConnState.BackColor = System.Drawing.Color.Transparent;
            this.tssLblConnState.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tssLblConnState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssLblConnState.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tssLblConnState.Name = "tssLblConnState";
            this.tssLblConnState.Size = new System.Drawing.Size(105, 17);
            this.tssLblConnState.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tssLblConnState_MouseHover);
            // 
            // tssLblCommInProg
            // 
            this.tssLblCommInProg.AutoSize = false;
            this.tssLblCommInProg.BackColor = System.Drawing.Color.Transparent;
            this.tssLblCommInProg.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssLblCommInProg.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssLblCommInProg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tssLblCommInProg.Name = "tssLblCommInProg";
            this.tssLblCommInProg.Size = new System.Drawing.Size(MIN_SMALL_TOOLSTRIP_LABEL_WIDTH, 17);
            this.tssLblCommInProg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tssLblCommInProg_MouseHover);
            // 
            // tssLblDataSource
            // 
            this.tssLblDataSource.AutoSize = false;
            this.tssLblDataSource.BackColor = System.Drawing.Color.Transparent;
            this.tssLblDataSource.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tssLblDataSource.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssLblDataSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tssLblDataSource.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tssLblDataSource.Name = "tssLblDataSource";
            this.tssLblDataSource.Size = new System.Drawing.Size(MIN_SMALL_TOOLSTRIP_LABEL_WIDTH, 17);
            // 
            // tssLblDataSetStatus
            // 
            this.tssLblDataSetStatus.AutoSize = false;
            this.tssLblDataSetStatus.BackColor = System.Drawing.Color.Transparent;
            this.tssLblDataSetStatus.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tssLblDataSetStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssLblDataSetStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tssLblDataSetStatus.Name = "tssLblDataSetStatus";
            this.tssLblDataSetStatus.Size = new System.Drawing.Size(185, 17);
            this.tssLblDataSetStatus.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tssLblDataSetStatus_MouseHover);
            // 
            // tssLblInstanceDataSet
            // 
            this.tssLblInstanceDataSet.AutoSize = false;
            this.tssLblInstanceDataSet.BackColor = System.Drawing.Color.Transparent;
            this.tssLblInstanceDataSet.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssLblInstanceDataSet.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssLblInstanceDataSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tssLblInstanceDataSet.Name = "tssLblInstanceDataSet";
            this.tssLblInstanceDataSet.Size = new System.Drawing.Size(MIN_SMALL_TOOLSTRIP_LABEL_WIDTH, 17);
            this.tssLblInstanceDataSet.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tssLblInstanceDataSet_MouseHover);
            // 
            // tssLblDataStatus
            // 
            this.tssLblDataStatus.AutoSize = false;
            this.tssLblDataStatus.BackColor = System.Drawing.Color.Transparent;
            this.tssLblDataStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssLblDataStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssLblDataStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tssLblDataStatus.Name = "tssLblDataStatus";
            this.tssLblDataStatus.Size = new System.Drawing.Size(MIN_SMALL_TOOLSTRIP_LABEL_WIDTH, 17);
            this.tssLblDataStatus.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tssLblDirectOnDevice_MouseHover);
            // 
            // tssLblDirectMode
            // 
            this.tssLblDirectMode.AutoSize = false;
            this.tssLblDirectMode.BackColor = System.Drawing.Color.Transparent;
            this.tssLblDirectMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tssLblDirectMode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssLblDirectMode.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssLblDirectMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tssLblDirectMode.Name = "tssLblDirectMode";
            this.tssLblDirectMode.Size = new System.Drawing.Size(MIN_SMALL_TOOLSTRIP_LABEL_WIDTH, 17);
            this.tssLblDirectMode.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tssLblDirectMode_MouseHover);
            // 
            // tssLblDeviceDignosisStatus
            // 
            this.tssLblDeviceDignosisStatus.AutoSize = false;
            this.tssLblDeviceDignosisStatus.BackColor = System.Drawing.Color.Transparent;
            this.tssLblDeviceDignosisStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssLblDeviceDignosisStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssLblDeviceDignosisStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tssLblDeviceDignosisStatus.Name = "tssLblDeviceDignosisStatus";
            this.tssLblDeviceDignosisStatus.Size = new System.Drawing.Size(MIN_SMALL_TOOLSTRIP_LABEL_WIDTH, 17);
            this.tssLblDeviceDignosisStatus.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tssLblDeviceDignosisStatus_MouseHover);
            // 
            // tssLblUserRole
            // 
            this.tssLblUserRole.AutoSize = false;
            this.tssLblUserRole.BackColor = System.Drawing.Color.Transparent;
            this.tssLblUserRole.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssLblUserRole.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssLblUserRole.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tssLblUserRole.Name = "tssLblUserRole";
            this.tssLblUserRole.Size = new System.Drawing.Size(125, 17);
            this.tssLblUserRole.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tssLblUserRole_MouseHover);
            // 
            // tsProgressBar
            // 
            this.tsProgressBar.AutoSize = false;
            this.tsProgressBar.ForeColor = System.Drawing.Color.Green;
            this.tsProgressBar.Name = "tsProgressBar";
            this.tsProgressBar.Size = new System.Drawing.Size(140, 16);
            this.tsProgressBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tsProgressBar_MouseHover);
            // 
            // tssLblCancelSequence
            // 
            this.tssLblCancelSequence.AutoSize = false;
            this.tssLblCancelSequence.BackColor = System.Drawing.Color.Transparent;
            this.tssLblCancelSequence.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tssLblCancelSequence.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.tssLblCancelSequence.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
            this.tssLblCancelSequence.Image = global::DRAVEVIO.DTM500.Library.Properties.Resources.Cancel_INACTIVE;
            this.tssLblCancelSequence.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tssLblCancelSequence.Name = "tssLblCancelSequence";
            this.tssLblCancelSequence.Size = new System.Drawing.Size(19, 17);
            this.tssLblCancelSequence.MouseHover += new System.EventHandler(this.tssLblCancelSequence_MouseHover);
            this.tssLblCancelSequence.Click += new System.EventHandler(this.tssLblCancelSequence_Click);
            // 
            // imglstSeqAction
            // 
            this.imglstSeqAction.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstSeqAction.ImageStream")));
            this.imglstSeqAction.TransparentColor = System.Drawing.Color.Transparent;
            this.imglstSeqAction.Images.SetKeyName(0, "");
            this.imglstSeqAction.Images.SetKeyName(1, "Cancel_AKTIVE.ico");
            // 
            // DTGStatusBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.stsStrip);
            this.Name = "DTGStatusBar";
            this.Size = new System.Drawing.Size(805, 22);
            this.Resize += new System.EventHandler(this.DTGStatusBar_Resize);
            this.stsStrip.ResumeLayout(false);
            this.stsStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Loads every label and tooltip text from the control's own ResourceServer. This is the
        /// only place that loads the TLP_ data source tooltips, the user role tooltip, the three
        /// data state tooltips and the progress bar tooltip. A NullReferenceException from the
        /// resource server stops loading at that point and is traced; the remaining strings keep
        /// their earlier values.
        /// </summary>
        private void InitializeStrings()
        {
            try
            {
                strComunicationInProgress = objResServer.GetString(DTGConstants.strComunicationInProgress);

                strConnectionState_Standby = objResServer.GetString(DTGConstants.strConnectionState_StandBy);
                strConnectionState_Disconnected = objResServer.GetString(DTGConstants.strConnectionState_Disconnected);
                strConnectionState_Connected = objResServer.GetString(DTGConstants.strConnectionState_Connected);
                strConnectionState_Connecting = objResServer.GetString(DTGConstants.strConnectionState_Connecting);
                strConnectionState_Disconnecting = objResServer.GetString(DTGConstants.strConnectionState_Disconnecting);
                strConnectionState_DisconnDistrb = objResServer.GetString(DTGConstants.strConnectionState_DisconnDistrb);

                strConnectionState_Standby_Tooltip = objResServer.GetString(DTGConstants.strConnectionState_StandBy_Tooltip);
                strConnectionState_Disconnected_Tooltip = objResServer.GetString(DTGConstants.strConnectionState_Disconnected_Tooltip);
                strConnectionState_Connected_Tooltip = objResServer.GetString(DTGConstants.strConnectionState_Connected_Tooltip);
                strConnectionState_Connecting_Tooltip = objResServer.GetString(DTGConstants.strConnectionState_Connecting_Tooltip);
                strConnectionState_Disconnecting_Tooltip = objResServer.GetString(DTGConstants.strConnectionState_Disconnecting_Tooltip);
                strConnectionState_DisconnDistrb_Tooltip = objResServer.GetString(DTGConstants.strConnectionState_DisconnDistrb_Tooltip);

                strDataSetStatus_DataSet = objResServer.GetString("DATA_SOURCE_DATASET");
                strDataSetStatus_DataSetLocked = objResServer.GetString("DATASET_LOCKED");
                strDataSetStatus_Device = objResServer.GetString("DATA_SOURCE_DEVICE");
                strDataSetStatus_DeviceLocked = objResServer.GetString("DEVICE_LOCKED");

                strTlpDataSetStatus_DataSet = objResServer.GetString("TLP_DATA_SOURCE_DATASET");
                strTlpDataSetStatus_DataSetLocked = objResServer.GetString("TLP_DATASET_LOCKED");
                strTlpDataSetStatus_Device = objResServer.GetString("TLP_DATA_SOURCE_DEVICE");
                strTlpDataSetStatus_DeviceLocked = objResServer.GetString("TLP_DEVICE_LOCKED");

                strInstDataSet_ValidModified = objResServer.GetString(DTGConstants.strInstDataSet_ValidModified);
                strInstDataSet_InValidModified = objResServer.GetString(DTGConstants.strInstDataSet_InValidModified);

                strChgDirctOnDev = objResServer.GetString(DTGConstants.strChgDirctOnDev);
                strDirctMode_DM = objResServer.GetString(DTGConstants.strDirctMode_DM);
                strDDS_Fail = objResServer.GetString(DTGConstants.strDDS_Fail);
                strDDS_FunctionalCheck = objResServer.GetString(DTGConstants.strDDS_FunctionalCheck);
                strDDS_OffSepc = objResServer.GetString(DTGConstants.strDDS_OffSepc);
                strDDS_MaintReqd = objResServer.GetString(DTGConstants.strDDS_MaintReqd);
                strDDS_OutputSglValid = objResServer.GetString(DTGConstants.strDDS_OutputSglValid);
                strDDS_DgnDeActvd = objResServer.GetString(DTGConstants.strDDS_DgnDeActvd);

                strProgressBar = objResServer.GetString(DTGConstants.strProgressBar);
                strUserLevel = objResServer.GetString(strUserRole);

                //RDALM00275948
                strUserRoleTlText = objResServer.GetString("USER_ROLE");

                //RDALM00291814
                strToolTipInsecureValue = objResServer.GetString("DTM_Tooltip_Insecure");
                strToolTipInvalidValue = objResServer.GetString("DTM_Tooltip_Invalid");
                strToolTipModifiedValue = objResServer.GetString("DTM_Tooltip_Modified");

                strProgressBarTlText = objResServer.GetString("TLP_PROGRESSBAR");

            }
            catch (NullReferenceException ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reloads the shared label and tooltip texts from the registered parent, replacing what
        /// InitializeStrings loaded; Register and RefreshResourceString call it. Without a parent
        /// it returns at once. It does not touch the data source, user role, data state or progress
        /// tooltips, which keep their ResourceServer text. Only fields change here: labels already
        /// drawn keep their old text until the next Update call writes them.
        /// </summary>
        private void InitializeStringfromParent()
        {
            try
            {
                if (objParent == null)
                    return;

                strComunicationInProgress = objParent.GetTextFromResource(DTGConstants.strComunicationInProgress);

                strConnectionState_Standby = objParent.GetTextFromResource(DTGConstants.strConnectionState_StandBy);
                strConnectionState_Disconnected = objParent.GetTextFromResource(DTGConstants.strConnectionState_Disconnected);
                strConnectionState_Connected = objParent.GetTextFromResource(DTGConstants.strConnectionState_Connected);
                strConnectionState_Connecting = objParent.GetTextFromResource(DTGConstants.strConnectionState_Connecting);
                strConnectionState_Disconnecting = objParent.GetTextFromResource(DTGConstants.strConnectionState_Disconnecting);
                strConnectionState_DisconnDistrb = objParent.GetTextFromResource(DTGConstants.strConnectionState_DisconnDistrb);

                strConnectionState_Standby_Tooltip = objParent.GetTextFromResource(DTGConstants.strConnectionState_StandBy_Tooltip);
                strConnectionState_Disconnected_Tooltip = objParent.GetTextFromResource(DTGConstants.strConnectionState_Disconnected_Tooltip);
                strConnectionState_Connected_Tooltip = objParent.GetTextFromResource(DTGConstants.strConnectionState_Connected_Tooltip);
                strConnectionState_Connecting_Tooltip = objParent.GetTextFromResource(DTGConstants.strConnectionState_Connecting_Tooltip);
                strConnectionState_Disconnecting_Tooltip = objParent.GetTextFromResource(DTGConstants.strConnectionState_Disconnecting_Tooltip);
                strConnectionState_DisconnDistrb_Tooltip = objParent.GetTextFromResource(DTGConstants.strConnectionState_DisconnDistrb_Tooltip);

                strDataSetStatus_DataSet = objParent.GetTextFromResource("DATA_SOURCE_DATASET");
                strDataSetStatus_DataSetLocked = objParent.GetTextFromResource("DATASET_LOCKED");
                strDataSetStatus_Device = objParent.GetTextFromResource("DATA_SOURCE_DEVICE");
                strDataSetStatus_DeviceLocked = objParent.GetTextFromResource("DEVICE_LOCKED");

                strInstDataSet_ValidModified = objParent.GetTextFromResource(DTGConstants.strInstDataSet_ValidModified);
                strInstDataSet_InValidModified = objParent.GetTextFromResource(DTGConstants.strInstDataSet_InValidModified);

                strChgDirctOnDev = objParent.GetTextFromResource(DTGConstants.strChgDirctOnDev);
                strDirctMode_DM = objParent.GetTextFromResource(DTGConstants.strDirctMode_DM);
                strDDS_Fail = objParent.GetTextFromResource(DTGConstants.strDDS_Fail);
                strDDS_FunctionalCheck = objParent.GetTextFromResource(DTGConstants.strDDS_FunctionalCheck);
                strDDS_OffSepc = objParent.GetTextFromResource(DTGConstants.strDDS_OffSepc);
                strDDS_MaintReqd = objParent.GetTextFromResource(DTGConstants.strDDS_MaintReqd);
                strDDS_OutputSglValid = objParent.GetTextFromResource(DTGConstants.strDDS_OutputSglValid);
                strDDS_DgnDeActvd = objParent.GetTextFromResource(DTGConstants.strDDS_DgnDeActvd);

                strProgressBar = objParent.GetTextFromResource(DTGConstants.strProgressBar);
                // strUserLevel takes the parent's text for the current role key, but
                // tssLblUserRole.Text stays as it was until UserRole is set again.
                strUserLevel = objParent.GetTextFromResource(strUserRole);
            }
            catch (NullReferenceException ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message + ex.StackTrace);
            }
        }
        #endregion

        #region events
        #region Delegates
        /// <summary>
        /// Signature that EnableDisableControls uses to queue UpdateGUIs onto the UI thread with
        /// BeginInvoke.
        /// </summary>
        public delegate void Boolfunction(bool bValue);

        internal delegate void SetProgresBarIsCommunicationSet(bool value);

        internal delegate void SetProgressBarCommunicationActive(bool value);
        internal delegate void SetProgressBarConnectState(ConnectionState connState);
        internal delegate void SetProgressBarDataSetStatus(DataSource source);

        internal delegate void SetProgressBarInstanceDataSet(InstanceDataSet dataSet);

        internal delegate void SetProgressBarDataStateIcon(ParameterStatusIcon icon);

        internal delegate void SetProgressBarDeviceDiagnosisStatus(DeviceDiagnosisStatus diagStatus);

        internal delegate void SetProgresBarUserRole(string role);
        internal delegate void SetProgresBarValue(int value);

        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Designer-visible flag that is only stored and returned.
        /// </summary>
        [Browsable(true)]
        public bool CustomSequenceRegiser
        {
            get
            {
                return this.blnCustomSequenceRegiser;
            }
            set
            {
                blnCustomSequenceRegiser = value;
            }
        }

        /// <summary>
        /// The designer edits this list with the standard string array editor; the array is stored
        /// and returned as given.
        /// </summary>
        [Category("DTM-StatusBar"),
        Editor("System.Windows.Forms.Design.StringArrayEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
         Browsable(true)]
        public string[] SequenceObjects
        {
            get
            {
                return arrStrOptions;
            }
            set
            {
                arrStrOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets true if communication in progress icon
        /// should be toggled. Sets false if communication in progress
        /// icon should not be toggled.
        /// </summary>
        [Category("DTM-StatusBar")]
        public bool CommunicationInProgress
        {
            get
            {
                return blnStatusToggle;
            }
            // Ignored entirely while CommunicationActive is true, which keeps the icon on during
            // active communication. Otherwise true shows the CommunicationInProgress resource
            // image and enables its tooltip, and false clears both. Unlike most setters here, it
            // is not wrapped in BeginInvoke, so the label is written on the calling thread.
            set
            {
                if (!(CommunicationActive))
                {
                    blnStatusToggle = value;
                    if (blnStatusToggle)
                    {
                        tssLblCommInProg.Image = Library.Properties.Resources.CommunicationInProgress;
                        strComunicationInProgressTlText = strComunicationInProgress;
                    }
                    else
                    {
                        tssLblCommInProg.Image = null;
                        strComunicationInProgressTlText = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets true if communication is active
        /// </summary>
        [Category("DTM-StatusBar")]
        public bool CommunicationActive
        {
            get
            {
                return blnCommunicationActive;
            }
            // Marshalled with BeginInvoke, so from a worker thread the call returns before the
            // flag changes, and the getter can still return the old value.
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.UpdateCommunicationActive(value);
                    }));
                }
                else
                {
                    this.UpdateCommunicationActive(value);
                }
            }
        }

      
        /// <summary>
        /// Gets or sets the status whether communication settings set or not
        /// </summary>
        [Category("DTM-StatusBar")]
        public bool IsCommunicationSet
        {
            get
            {
                return blnCommunicationSet;
            }
            // Queues UpdateCommunicationSet, which also redraws the connection state with
            // connectChanged false, so a Disconnected state can switch to stand-by.
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.UpdateCommunicationSet(value);
                    }));
                }
                else
                {
                    this.UpdateCommunicationSet(value);
                }
            }
        }

        /// <summary>
        /// To set or get the connection state
        /// </summary>
        [Category("DTM-StatusBar")]
        public ConnectionState ConnectionState
        {
            get
            {
                return enmConnectionState;
            }
            // The field is assigned inside CallUpdateConnectionState. After a set from a worker
            // thread, the getter reports the previous state until the UI thread has run the queued
            // call.
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.CallUpdateConnectionState(value);
                    }));
                }
                else
                {
                    this.CallUpdateConnectionState(value);
                }
            }
        }

        /// <summary>
        /// To set or get the data set source
        /// </summary>
        [Category("DTM-StatusBar")]
        public DataSource DataSetSource
        {
            get
            {
                return enmDataSource;
            }
            // UpdateDataSetStatus stores the value even when no resource server exists; the labels
            // change only when one does.
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.UpdateDataSetStatus(value);
                    }));
                }
                else
                {
                    this.UpdateDataSetStatus(value);
                }
            }
        }

        /// <summary>
        /// To set or get the instance dataset of dtm in online mode
        /// </summary>
        [Category("DTM-StatusBar")]
        public InstanceDataSet InstanceDataSet
        {
            get
            {
                return enmInstanceDataSet;
            }
            // The field is written in CallUpdateInstanceDataSet on the UI thread, so the getter
            // may lag a set made from a worker thread.
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.CallUpdateInstanceDataSet(value);
                    }));
                }
                else
                {
                    this.CallUpdateInstanceDataSet(value);
                }
            }
        }

        [Category("DTM-StatusBar")]
        public String UserRole
        {
            get
            {
                return strUserRole;
            }
            // The role string is stored as a resource key; UpdateUserRole looks it up through the
            // parent, so before Register the label keeps its previous text.
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.UpdateUserRole(value);
                    }));
                }
                else
                {
                    this.UpdateUserRole(value);
                }
            }
        }

        /// <summary>
        /// To set or get the change direct on device
        /// </summary>
        [Category("DTM-StatusBar")]
        public bool ChangeDirectOnDevice
        {
            get
            {
                return blnDirectOnDevice;
            }
            // Only stores the flag; no label is redrawn by this setter.
            set
            {
                blnDirectOnDevice = value;
            }
        }

        /// <summary>
        /// To set or get the direct mode
        /// </summary>
        [Category("DTM-StatusBar")]
        public bool DirectMode
        {
            get
            {
                return blnDirectMode;
            }
            // The field is set before marshalling, so the getter reflects the new value at once.
            // The queued update reads the field when it runs, so two quick sets both draw the
            // latest value.
            set
            {
                blnDirectMode = value;

                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.UpdateDirectMode(blnDirectMode);
                    }));
                }
                else
                {
                    this.UpdateDirectMode(blnDirectMode);
                }
            }
        }

        /// <summary>
        /// To set or get the device diagnosis status 
        /// </summary>
        [Category("DTM-StatusBar")]
        public DeviceDiagnosisStatus DeviceDiagnosisStatus
        {
            get
            {
                return enmDeviceDiagnosisStatus;
            }
            // Both branches go through CallUpdateDeviceDignosisStatus, which stores the state and
            // then redraws the icon and tooltip.
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.CallUpdateDeviceDignosisStatus(value);
                    }));
                }
                else
                {
                    CallUpdateDeviceDignosisStatus(value);
                }
            }
        }

        /// <summary>
        /// To set or get the progress bar maximum size
        /// </summary>
        [Category("DTM-ProgressBar"),
         Browsable(true)]
        public int ProgressBarMaximum
        {
            get
            {
                return this.tsProgressBar.Maximum;
            }
            // From a worker thread the bar is changed later on the UI thread; the getter reads the
            // bar directly, so it may lag such a set.
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.tsProgressBar.Maximum = value;
                    }));
                }
                else
                {
                    this.tsProgressBar.Maximum = value;
                }

            }
        }

        /// <summary>
        /// To set or get the progress bar minimum size
        /// </summary>
        [Category("DTM-ProgressBar"),
         Browsable(true)]
        public int ProgressBarMinimum
        {
            get
            {
                return this.tsProgressBar.Minimum;
            }
            // Same marshalling as ProgressBarMaximum; the getter reads the bar directly.
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.tsProgressBar.Minimum = value;
                    }));
                }
                else
                {
                    this.tsProgressBar.Minimum = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the progress bar value
        /// </summary>
        [Browsable(false)]
        public int ProgressBarValue
        {
            // Returns 0 if reading the bar throws NullReferenceException.
            get
            {
                try
                {
                    return this.tsProgressBar.Value;
                }
                catch (NullReferenceException)
                {
                    return 0;
                }
            }
            // Unlike the other setters, BeginInvoke is followed by EndInvoke. A worker thread
            // therefore waits until the UI thread has applied the value, and an exception thrown
            // by the queued call is rethrown to that thread by EndInvoke.
            set
            {
                if (this.InvokeRequired)
                {
                    IAsyncResult result = this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.UpdateProgressValue(value);
                    }));
                    this.EndInvoke(result);
                }
                else
                {
                    this.UpdateProgressValue(value);
                }
            }
        }
        #endregion
        #region methods
        /// <summary>
        /// Repeating the current value does nothing. Switching on leaves the active flag false
        /// while CommunicationInProgress is written, because that setter ignores writes while
        /// active. The flag is raised afterwards, so later writes of false are ignored and the icon
        /// stays on. Switching off lowers the flag first so the icon can be cleared.
        /// EnableDisableControls may then switch the icon back on if the progress bar is still
        /// above its minimum.
        /// </summary>
        internal void UpdateCommunicationActive(bool value)
        {
            if (blnCommunicationActive == value)
                return;
            if (value)
            {
                blnCommunicationActive = false;
                CommunicationInProgress = value;
                blnCommunicationActive = value;
            }
            else
            {
                blnCommunicationActive = value;
                CommunicationInProgress = value;
                EnableDisableControls();
            }
        }

        /// <summary>
        /// Stores the value first, because UpdateInstanceDataSet reads the field rather than taking
        /// a parameter.
        /// </summary>
        internal void CallUpdateInstanceDataSet(InstanceDataSet dataSet)
        {
            enmInstanceDataSet = dataSet;
            UpdateInstanceDataSet();
        }

        /// <summary>
        /// Stores the state, then redraws from the stored field; called on the UI thread by the
        /// DeviceDiagnosisStatus setter.
        /// </summary>
        internal void CallUpdateDeviceDignosisStatus(DeviceDiagnosisStatus diagStatus)
        {
            enmDeviceDiagnosisStatus = diagStatus;
            UpdateDeviceDignosisStatus(enmDeviceDiagnosisStatus);
        }
             
        /// <summary>
        /// Passes connectChanged as false, which is the only path where Disconnected can be shown
        /// as stand-by.
        /// </summary>
        internal void UpdateCommunicationSet(bool value)
        {
            blnCommunicationSet = value;
            UpdateConnectionState(false);
        }

        /// <summary>
        /// To update the parameter status icon
        /// </summary>
        /// <param name="parameterStatus"></param>
        internal void UpdateDataStateIcon(ParameterStatusIcon parameterStatus)
        {
            // Icons are loaded from the resource server at 16x16 on the calling thread, and the
            // tooltip field is written there too; only the label assignment is marshalled. For
            // None, or any unlisted value, the icon stays null and SetDataStateIcon clears the
            // label image.
            Icon objImage = null;
            strDataStateTlText = string.Empty;
            switch (parameterStatus)
            {
                case ParameterStatusIcon.Insecure:
                    objImage = new System.Drawing.Icon(objResServer.GetIcon(ICO_INSECURE_VALUE), new System.Drawing.Size(16, 16));
                    strDataStateTlText = strToolTipInsecureValue;
                    break;

                case ParameterStatusIcon.Invalid:
                    objImage = new System.Drawing.Icon(objResServer.GetIcon(ICO_INVALIDE_VALUE), new System.Drawing.Size(16, 16));
                    strDataStateTlText = strToolTipInvalidValue;
                    break;

                case ParameterStatusIcon.Modified:
                    objImage = new System.Drawing.Icon(objResServer.GetIcon(ICO_VALUE_CHANGED_BY_USER), new System.Drawing.Size(16, 16));
                    strDataStateTlText = strToolTipModifiedValue;
                    break;

                case ParameterStatusIcon.None:
                default:
                    strDataStateTlText = string.Empty;
                    break;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate()
                {
                    this.SetDataStateIcon(objImage);
                }));
            }
            else
            {
                this.SetDataStateIcon(objImage);
            }
        }

        /// <summary>
        /// Converts to a bitmap because ToolStrip items take an Image, not an Icon; null clears the
        /// label.
        /// </summary>
        private void SetDataStateIcon(Icon objImage)
        {
            if (objImage != null)            
                this.tssLblDataStatus.Image = objImage.ToBitmap();
            else
                tssLblDataStatus.Image = null;
        }
        #region Update Functions
        /// <summary>
        /// While the bar is at 0, any value other than 1 is dropped, so a run must start with 1.
        /// For example, at 0, setting 5 does nothing, while setting 1 and then 5 moves the bar to
        /// 5. Returning to the minimum shows the idle cancel image and disables cancelling; any
        /// other value shows the active image and enables it. A value outside Minimum to Maximum
        /// makes the bar throw ArgumentOutOfRangeException, which these catches do not handle.
        /// </summary>
        internal void UpdateProgressValue(int iValue)
        {
            try
            {
                if (tsProgressBar.Value == 0 && iValue != 1)
                {
                    return;
                }
                tsProgressBar.Value = iValue;

                if (tsProgressBar.Value == tsProgressBar.Minimum)
                {
                    this.tssLblCancelSequence.Image = this.imglstSeqAction.Images[0];
                    this.blnEnableCancelSeq = false;
                }
                else                
                {
                    this.blnEnableCancelSeq = true;
                    this.tssLblCancelSequence.Image = this.imglstSeqAction.Images[1];
                }
                

                // Cursor handling is skipped while the control is hidden or unregistered; the
                // value and cancel image above are already updated.
                if (this.Visible && objParent != null)
                {
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new MethodInvoker(delegate()
                        {
                            EnableDisableControls();
                        }));

                    }
                    else
                    {
                        EnableDisableControls();
                    }
                }
            }
            catch (NullReferenceException)
            {
                // Recovery for a missing item or an image list without two entries: the
                // in-progress icon is cleared and the default cursor restored.
                this.CommunicationInProgress = false;
                UpdateGUIs(true);
            }
            catch (IndexOutOfRangeException)
            {
                this.CommunicationInProgress = false;
                UpdateGUIs(true);
            }
        }

        /// <summary>
        /// Treats the control as busy when the bar is above its minimum or communication is active.
        /// Busy turns the in-progress icon on and asks for a wait cursor; idle turns it off and
        /// restores the default cursor. Writing CommunicationInProgress has no effect while
        /// communication is active. UpdateGUIs is queued with BeginInvoke when this runs off the UI
        /// thread.
        /// </summary>
        private void EnableDisableControls()
        {
            if (tsProgressBar.Value > tsProgressBar.Minimum || blnCommunicationActive == true)
            {
                CommunicationInProgress = true;
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new DTGStatusBar.Boolfunction(UpdateGUIs), false);
                }
                else
                {
                    UpdateGUIs(false);
                }
            }
            else
            {
                CommunicationInProgress = false;
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new DTGStatusBar.Boolfunction(UpdateGUIs), true);
                }
                else
                {
                    UpdateGUIs(true);
                }
            }
        }

        /// <summary>
        /// Does nothing without a resource server. Deactivated diagnosis takes an image from
        /// GetImage directly; the other known states load a 16x16 icon and convert it. An unlisted
        /// value clears the image but leaves the previous text in strDeviceDiagnosisStatusTlText.
        /// </summary>
        private void UpdateDeviceDignosisStatus(DeviceDiagnosisStatus mDeviceDiagnosisStatus)
        {
            try
            {
                if (objResServer != null)
                {
                    Icon objImage = null;
                    switch (mDeviceDiagnosisStatus)
                    {
                        case DeviceDiagnosisStatus.DiagnosisDEActivated:
                            tssLblDeviceDignosisStatus.Image = objResServer.GetImage(IML_OTHERS_DGNDACTVD);
                            strDeviceDiagnosisStatusTlText = strDDS_DgnDeActvd;
                            break;

                        case DeviceDiagnosisStatus.Failure:
                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_OTHERS_DEVFAIL), new System.Drawing.Size(16, 16));
                            tssLblDeviceDignosisStatus.Image = objImage.ToBitmap();
                            strDeviceDiagnosisStatusTlText = strDDS_Fail;
                            break;

                        case DeviceDiagnosisStatus.FunctionalCheck:
                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_OTHERS_DEVUTST), new System.Drawing.Size(16, 16));
                            tssLblDeviceDignosisStatus.Image = objImage.ToBitmap();
                            strDeviceDiagnosisStatusTlText = strDDS_FunctionalCheck;
                            break;

                        case DeviceDiagnosisStatus.MaintenanceRequired:
                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_OTHERS_DEVMNTRQD), new System.Drawing.Size(16, 16));
                            tssLblDeviceDignosisStatus.Image = objImage.ToBitmap();
                            strDeviceDiagnosisStatusTlText = strDDS_MaintReqd;
                            break;

                        case DeviceDiagnosisStatus.OffSpecification:
                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_OTHERS_DEVOFFSPEC), new System.Drawing.Size(16, 16));
                            tssLblDeviceDignosisStatus.Image = objImage.ToBitmap();
                            strDeviceDiagnosisStatusTlText = strDDS_OffSepc;
                            break;

                        case DeviceDiagnosisStatus.OutputSignaValid:
                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_OTHERS_DEVOK), new System.Drawing.Size(16, 16));
                            tssLblDeviceDignosisStatus.Image = objImage.ToBitmap();
                            strDeviceDiagnosisStatusTlText = strDDS_OutputSglValid;
                            break;

                        default:
                            tssLblDeviceDignosisStatus.Image = null;
                            break;
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows the direct mode icon and tooltip only when the flag is set and a resource server
        /// exists; otherwise both are cleared.
        /// </summary>
        private void UpdateDirectMode(bool mDirectMode)
        {
            try
            {
                if (mDirectMode == true && objResServer != null)
                {
                    Icon objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_OTHERS_DIRECTMODE), new System.Drawing.Size(16, 16));

                    this.tssLblDirectMode.Image = objImage.ToBitmap();
                    strDirectModeTlText = strDirctMode_DM;
                }
                else
                {
                    tssLblDirectMode.Image = null;
                    strDirectModeTlText = string.Empty;
                }
            }
            catch (NullReferenceException ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Always passes connectChanged as true, so an explicit Disconnected shows the plain
        /// disconnected text even when communication is set.
        /// </summary>
        internal void CallUpdateConnectionState(ConnectionState connState)
        {
            enmConnectionState = connState;
            UpdateConnectionState(true);
        }

        /// <summary>
        /// Without a parent, strUserLevel is not refreshed, so the label keeps showing the text of
        /// an earlier role.
        /// </summary>
        internal void UpdateUserRole(string role)
        {
            strUserRole = role;
            if (objParent != null)
                strUserLevel = objParent.GetTextFromResource(strUserRole);

            tssLblUserRole.Text = strUserLevel;
        }

        private void UpdateDirectOnDevice(bool bDirectOnDevice)
        {
        }

        /// <summary>
        /// Reads enmInstanceDataSet as set by CallUpdateInstanceDataSet. ValidModified and
        /// InvalidModified get an icon and tooltip, and every other value clears both. Nothing
        /// happens without a resource server.
        /// </summary>
        private void UpdateInstanceDataSet()
        {
            try
            {
                if (objResServer != null)
                {
                    Icon objImage = null;
                    switch (enmInstanceDataSet)
                    {
                        case InstanceDataSet.ValidModified:
                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_UNEQUAL_DEVICE), new System.Drawing.Size(16, 16));
                            tssLblInstanceDataSet.Image = objImage.ToBitmap();
                            strInstanceDataSetTlText = strInstDataSet_ValidModified;
                            break;

                        case InstanceDataSet.InvalidModified:
                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_OTHERS_INVLDVAL), new System.Drawing.Size(16, 16));
                            tssLblInstanceDataSet.Image = objImage.ToBitmap();
                            strInstanceDataSetTlText = strInstDataSet_InValidModified;
                            break;

                        default:
                            tssLblInstanceDataSet.Image = null;
                            strInstanceDataSetTlText = string.Empty;
                            break;
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Single sources show their text with one icon centered in tssLblDataSetStatus and hide
        /// tssLblDataSource. The four combined sources join the data set and device texts with " /
        /// ". They show the device icon in tssLblDataSource and the data set icon left-aligned in
        /// tssLblDataSetStatus. For example, DataSetLocked_Device pairs the values_from_device icon
        /// with the values_with_password icon. Combined cases always use the plain device tooltip.
        /// The default case clears text and tooltip but keeps the last image.
        /// </summary>
        internal void UpdateDataSetStatus(DataSource source)
        {
            try
            {
                enmDataSource = source;
                if (objResServer != null)
                {
                    Icon objImage = null;
                    switch (enmDataSource)
                    {
                        case DataSource.DataSet:
                            this.tssLblDataSetStatus.Text = strDataSetStatus_DataSet;
                            strDataSourceTlText = strTlpDataSetStatus_DataSet;
                            this.tssLblDataSource.Visible = false;
                            this.tssLblDataSetStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_VALFRMDB), new System.Drawing.Size(16, 16));
                            tssLblDataSetStatus.Image = objImage.ToBitmap();
                            break;

                        case DataSource.DataSet_Locked:
                            this.tssLblDataSetStatus.Text = strDataSetStatus_DataSetLocked;
                            strDataSourceTlText = strTlpDataSetStatus_DataSetLocked;
                            this.tssLblDataSetStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            this.tssLblDataSource.Visible = false;

                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_VALFRMDBPASS), new System.Drawing.Size(16, 16));
                            tssLblDataSetStatus.Image = objImage.ToBitmap();
                            break;
                        case DataSource.Device:
                            this.tssLblDataSetStatus.Text = strDataSetStatus_Device;
                            strDataSourceTlText = strTlpDataSetStatus_Device;
                            this.tssLblDataSetStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            this.tssLblDataSource.Visible = false;

                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_VALFRMDVC), new System.Drawing.Size(16, 16));
                            tssLblDataSetStatus.Image = objImage.ToBitmap();
                            break;

                        case DataSource.Device_Locked:
                            this.tssLblDataSetStatus.Text = strDataSetStatus_DeviceLocked;
                            strDataSourceTlText = strTlpDataSetStatus_DeviceLocked;
                            this.tssLblDataSetStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            this.tssLblDataSource.Visible = false;

                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_VALFRMDVCPASS), new System.Drawing.Size(16, 16));
                            tssLblDataSetStatus.Image = objImage.ToBitmap();
                            break;

                        case DataSource.DataSet_Device:
                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_VALFRMDVC), new System.Drawing.Size(16, 16));
                            tssLblDataSetStatus.Text = strDataSetStatus_DataSet + " / " + strDataSetStatus_Device;
                            this.tssLblDataSource.Visible = true;
                            this.tssLblDataSetStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            strDataSourceTlText = strTlpDataSetStatus_Device;
                            tssLblDataSource.Image = objImage.ToBitmap();

                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_VALFRMDB), new System.Drawing.Size(16, 16));
                            tssLblDataSetStatus.Image = objImage.ToBitmap();
                            break;

                        case DataSource.DataSet_DeviceLocked:
                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_VALFRMDVCPASS), new System.Drawing.Size(16, 16));
                            this.tssLblDataSetStatus.Text = strDataSetStatus_DataSet + " / " + strDataSetStatus_DeviceLocked;
                            this.tssLblDataSetStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            this.tssLblDataSource.Visible = true;
                            strDataSourceTlText = strTlpDataSetStatus_Device;
                            tssLblDataSource.Image = objImage.ToBitmap();

                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_VALFRMDB), new System.Drawing.Size(16, 16));
                            tssLblDataSetStatus.Image = objImage.ToBitmap();
                            break;

                        case DataSource.DataSetLocked_Device:
                            this.tssLblDataSetStatus.Text = strDataSetStatus_DataSetLocked + " / " + strDataSetStatus_Device;
                            this.tssLblDataSource.Visible = true;
                            this.tssLblDataSetStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            strDataSourceTlText = strTlpDataSetStatus_Device;

                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_VALFRMDVC), new System.Drawing.Size(16, 16));
                            tssLblDataSource.Image = objImage.ToBitmap();

                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_VALFRMDBPASS), new System.Drawing.Size(16, 16));
                            tssLblDataSetStatus.Image = objImage.ToBitmap();
                            break;

                        case DataSource.DataSetLocked_DeviceLocked:
                            this.tssLblDataSetStatus.Text = strDataSetStatus_DataSetLocked + " / " + strDataSetStatus_DeviceLocked;
                            this.tssLblDataSource.Visible = true;
                            this.tssLblDataSetStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            strDataSourceTlText = strTlpDataSetStatus_Device;

                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_VALFRMDVCPASS), new System.Drawing.Size(16, 16));
                            tssLblDataSource.Image = objImage.ToBitmap();

                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_DATASET_VALFRMDBPASS), new System.Drawing.Size(16, 16));
                            tssLblDataSetStatus.Image = objImage.ToBitmap();
                            break;

                        default:
                            this.tssLblDataSetStatus.Text = string.Empty;
                            this.tssLblDataSource.Visible = false;
                            this.tssLblDataSetStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            strDataSourceTlText = string.Empty;
                            break;
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Draws nothing while the state is Unknown or no resource server exists, so the initial
        /// Unknown leaves the label blank. connectChanged is false from UpdateCommunicationSet and
        /// true from CallUpdateConnectionState. Each state picks a text, a tooltip and a 16x16
        /// icon. Disconnected and Disconnected_Disturbed also clear the in-progress icon unless
        /// communication is active. Connecting and Disconnecting ask UpdateGUIs for a wait cursor,
        /// and every other state asks for the default cursor.
        /// </summary>
        private void UpdateConnectionState(bool connectChanged)
        {
            try
            {
                if (enmConnectionState != ConnectionState.Unknown && objResServer != null)
                {
                    Icon objImage = null;
                    switch (enmConnectionState)
                    {
                        case ConnectionState.Connected:
                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_CONNECTIONSTATUS_CONNECTED), new System.Drawing.Size(16, 16));
                            this.tssLblConnState.Text = strConnectionState_Connected;
                            strConnectionStateTlText = strConnectionState_Connected_Tooltip;
                            break;

                        case ConnectionState.Disconnected:
                            // Example: with the state already Disconnected, setting
                            // IsCommunicationSet to true shows stand-by, while a later
                            // ConnectionState = Disconnected shows the disconnected text again.
                            if (!connectChanged && blnCommunicationSet)
                            {
                                this.tssLblConnState.Text = strConnectionState_Standby;
                                objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_CONNECTIONSTATUS_STANDBY), new System.Drawing.Size(16, 16));
                                strConnectionStateTlText = strConnectionState_Standby_Tooltip;
                                CommunicationInProgress = false;
                            }
                            else
                            {
                                this.tssLblConnState.Text = strConnectionState_Disconnected;

                                objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_CONNECTIONSTATUS_NOCONN), new System.Drawing.Size(16, 16));
                                strConnectionStateTlText = strConnectionState_Disconnected_Tooltip;
                                CommunicationInProgress = false;
                            }
                            break;

                        case ConnectionState.Connecting:
                            this.tssLblConnState.Text = strConnectionState_Connecting;

                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_CONNECTIONSTATUS_CONNECT), new System.Drawing.Size(16, 16));
                            strConnectionStateTlText = strConnectionState_Connecting_Tooltip;
                            break;

                        case ConnectionState.Disconnecting:
                            this.tssLblConnState.Text = strConnectionState_Disconnecting;

                            objImage = new System.Drawing.Icon(objResServer.GetIcon(IML_CONNECTIONSTATUS_DISCONNECTING), new System.Drawing.Size(16, 16));
                            strConnectionStateTlText = strConnectionState_Disconnecting_Tooltip;
                            break;

                        case ConnectionState.Disconnected_Disturbed:
                            this.tssLblConnState.Text = strConnectionState_DisconnDistrb;

                            objImage = new System.Drawing.Icon(objResServer.GetIcon(imLConnectionStatus_CommProb), new System.Drawing.Size(16, 16));
                            strConnectionStateTlText = strConnectionState_DisconnDistrb_Tooltip;
                            CommunicationInProgress = false;
                            break;

                        default:
                            tssLblConnState.Text = string.Empty;
                            strConnectionStateTlText = string.Empty;
                            objImage = null;
                            break;
                    }

                    if (objImage != null)
                        this.tssLblConnState.Image = objImage.ToBitmap();
                    else
                        this.tssLblConnState.Image = null;


                    if (enmConnectionState == ConnectionState.Connecting || enmConnectionState == ConnectionState.Disconnecting)
                    { 
                        UpdateGUIs(false); 
                    }
                    else
                    { 
                        UpdateGUIs(true); 
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Only changes the cursor of a parent Form; with no Form parent it does nothing. The
        /// cursor is written only when it differs, and the write is queued through this control
        /// when the form needs invoking.
        /// </summary>
        private void UpdateGUIs(bool IsEnabled)
        {
            if (objParentForm != null)
            {
                Cursor objCursor;
                if (IsEnabled)
                {
                    objCursor = Cursors.Default;
                }
                else
                {
                    objCursor = Cursors.WaitCursor;
                }
                if (objParentForm.Cursor != objCursor)
                {
                    if (objParentForm.InvokeRequired)
                    {
                        this.BeginInvoke(new MethodInvoker(delegate()
                        {
                            objParentForm.Cursor = objCursor;
                        }));
                    }
                    else
                    {
                        objParentForm.Cursor = objCursor;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// To resize the status strip labels
        /// </summary>
        private void ResizeStausStrip()
        {
            try
            {
                // Widths follow from the strip width. Five icon labels are reserved, or six when a
                // combined DataSource shows tssLblDataSource. With a strip 805 wide and five
                // labels, 805 - (5*30 + 35 + 20) = 600, and a quarter of that is 150. The
                // connection label then gets 130, the data set label 190 and the progress bar 170.
                // With six labels, 805 - 235 = 570, and integer division gives 142, so the widths
                // are 122, 182 and 162. The icon labels all end at 30.
                int SmallLabelWidth, PBMaximumWidth;
                int iLabelCount = 0;

                switch (enmDataSource)
                {
                    case DataSource.DataSetLocked_Device:
                    case DataSource.DataSet_Device:
                    case DataSource.DataSetLocked_DeviceLocked:
                    case DataSource.DataSet_DeviceLocked:
                        iLabelCount++;
                        this.tssLblDataSource.Visible = true;
                        this.tssLblDataSource.Width = MIN_SMALL_TOOLSTRIP_LABEL_WIDTH;
                        break;
                    default:
                        this.tssLblDataSource.Visible = false;
                        break;
                }

                iLabelCount = iLabelCount + 5;

                int smallMaxLabelWidth = this.stsStrip.Width - ((iLabelCount * MIN_SMALL_TOOLSTRIP_LABEL_WIDTH) + MIN_TOOLSTRIP_RIGHT + DIFF_PROGRESSBAR_LABEL);

                SmallLabelWidth = smallMaxLabelWidth / 4;
                PBMaximumWidth = SmallLabelWidth + DIFF_PROGRESSBAR_LABEL;

                this.tssLblConnState.Width = SmallLabelWidth - DIFF_PROGRESSBAR_LABEL;
                this.tssLblDataSetStatus.Width = SmallLabelWidth + 40;
                this.tssLblInstanceDataSet.Width = SmallLabelWidth;
                this.tsProgressBar.Width = PBMaximumWidth;

                tssLblCommInProg.Width = MIN_SMALL_TOOLSTRIP_LABEL_WIDTH;
                tssLblInstanceDataSet.Width = MIN_SMALL_TOOLSTRIP_LABEL_WIDTH;
                tssLblDataStatus.Width = MIN_SMALL_TOOLSTRIP_LABEL_WIDTH;
                tssLblDirectMode.Width = MIN_SMALL_TOOLSTRIP_LABEL_WIDTH;
                tssLblDeviceDignosisStatus.Width = MIN_SMALL_TOOLSTRIP_LABEL_WIDTH;
            }
            catch (NullReferenceException ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Lets SetControlEnabled queue itself onto the control's own thread.
        /// </summary>
        private delegate void SetControlEnabledCallback(Control oControl, bool Enabled);

        /// <summary>
        /// To enable / disable the control
        /// </summary>
        /// <param name="ControlObj"></param>
        /// <param name="Enabled"></param>
        private void SetControlEnabled(Control ControlObj, bool Enabled)
        {
            // Re-enters through BeginInvoke when called off the control's thread. On the UI thread
            // it needs objParentControl, which Register sets for a UserControl parent. Children
            // are enabled or disabled only when the parent's cursor actually changes. Any child
            // whose Name contains "dtgStatusBar" is skipped, so the status bar itself stays
            // enabled.
            if (ControlObj.InvokeRequired)
            {
                SetControlEnabledCallback d = new SetControlEnabledCallback(SetControlEnabled);
                ControlObj.BeginInvoke(d, new object[] { ControlObj, Enabled });
            }
            else
            {
                Cursor objCursor;

                if (Enabled == true)
                    objCursor = Cursors.Default;
                else
                    objCursor = Cursors.WaitCursor;

                if (objParentControl.Cursor != objCursor)
                {
                    objParentControl.Cursor = objCursor;
                    if (objParentControl.Controls != null)
                    {
                        for (int icntr = 0; icntr < objParentControl.Controls.Count; icntr++)
                        {
                            if (objParentControl.Controls[icntr].Name.Contains("dtgStatusBar") == false)
                                objParentControl.Controls[icntr].Enabled = Enabled;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets every public property named Enabled, compared case-insensitively, through
        /// reflection; a type with no such property is left unchanged.
        /// </summary>
        private void SetControlEnabledProperty(Control ControlObj, bool IsEnabled)
        {
            Type controlType = ControlObj.GetType();

            System.Reflection.PropertyInfo[] arrProperty = controlType.GetProperties();

            foreach (System.Reflection.PropertyInfo objPropertyItem in arrProperty)
            {
                if (objPropertyItem.Name.Equals("Enabled", StringComparison.InvariantCultureIgnoreCase) == true)
                {
                    objPropertyItem.SetValue(ControlObj, IsEnabled, null);
                }
            }
        }
        #endregion

        #region methods for IRegunregister
        /// <summary>
        /// Nothing to commit for the status bar, so success is reported; DiscardParameterChange
        /// does the same.
        /// </summary>
        bool IRegUnregister.CommitParameterChange()
        {
            return true;
        }

        /// <summary>
        /// Always reports valid, unmodified data, so the status bar never marks its host as
        /// changed.
        /// </summary>
        DataState IRegUnregister.ControlDataChanged()
        {
            return DataState.VALID_DATA_NOT_MODIFIED;
        }

        /// <summary>
        /// Reloads texts from the parent; with no registered parent nothing changes, but true is
        /// still returned.
        /// </summary>
        bool IRegUnregister.RefreshResourceString()
        {
            InitializeStringfromParent();
            return true;
        }

        /// <summary>
        /// A Tag equal to "2" skips registration and returns S_OK without touching any state. The
        /// parent is stored before the strings are reloaded from it, because
        /// InitializeStringfromParent reads objParent. The view receives a reference back to this
        /// control, and its registration result is returned. Any exception is traced and rethrown,
        /// as its inner exception when it has one.
        /// </summary>
        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
            if (this.Tag != null)
            {
                if (this.Tag.Equals("2") == true)
                    return GeneralCodes.S_OK;
            }

            GeneralCodes enumResult = (GeneralCodes)(unchecked((int)0x80004005));

            try
            {
                // A previous view is released first, so one control holds at most one registered
                // view.
                if (objView != null)
                    UnRegister();

                objParent = Parent;

                InitializeStringfromParent();
                // A Form parent gets cursor changes from UpdateGUIs. Any other parent is tried as
                // a UserControl, and objParentForm becomes null in that case.
                objParentForm = objParent as System.Windows.Forms.Form;
                if (objParentForm == null)
                {
                    objParentControl = objParent as System.Windows.Forms.UserControl;
                }
                objView = new DTGStatusBarView();
                objView.SetControlRef = this;
                enumResult = objView.RegisterControlItem(clsAppletItemManager);
            }
            catch (Exception ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message + ex.StackTrace);
                if (ex.InnerException != null)
                    throw ex.InnerException;
                // A bare throw keeps the original stack trace when there is no inner exception.
                throw;
            }
            return enumResult;
        }

        GeneralCodes IRegUnregister.UnRegister()
        {
            return UnRegister();
        }

        bool IRegUnregister.DiscardParameterChange()
        {
            return true;
        }

        /// <summary>
        /// Tag "2" again short-circuits with S_OK. Without a view, the code built from 0x80004005
        /// is returned unchanged. Otherwise the view's result is returned and the reference
        /// dropped, which disables cancel clicks until the next Register. objParent, objParentForm
        /// and objParentControl stay set.
        /// </summary>
        private GeneralCodes UnRegister()
        {
            if (this.Tag != null)
            {
                if (this.Tag.Equals("2") == true)
                    return GeneralCodes.S_OK;
            }

            GeneralCodes enResult = (GeneralCodes)(unchecked((int)0x80004005));
            if (objView != null)
            {
                enResult = objView.UnRegisterControlItem();
            }
            try
            {
                if (objView != null)
                    objView = null;
            }
            catch (NullReferenceException ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message + ex.StackTrace);
            }

            return enResult;
        }
        #endregion
        #region events for handling mouse hover events like tooltip and also normal events
        #region Comman events
        /// <summary>
        /// Any change of strip size recomputes the label widths.
        /// </summary>
        private void statusStrip_Resize(object sender, EventArgs e)
        {
            ResizeStausStrip();
        }

        /// <summary>
        /// Resizing the control snaps its height back to the strip's; only the width follows the
        /// host.
        /// </summary>
        private void DTGStatusBar_Resize(object sender, EventArgs e)
        {
            this.Height = stsStrip.Height;
        }
        #endregion

        #region Toolstrip lable Mouse Hover Events

        /// <summary>
        /// Wired to MouseMove. AutoToolTip is turned off so that ToolTipText, not the label text,
        /// is shown, and the tooltip cached by UpdateConnectionState is copied in.
        /// </summary>
        private void tssLblConnState_MouseHover(object sender, EventArgs e)
        {
            tssLblConnState.AutoToolTip = false;
            if (this.strConnectionStateTlText != null)
                this.tssLblConnState.ToolTipText = strConnectionStateTlText;
        }

        /// <summary>
        /// The cached text is empty while the toggle is off, so no tooltip is shown then.
        /// </summary>
        private void tssLblCommInProg_MouseHover(object sender, EventArgs e)
        {
            tssLblCommInProg.AutoToolTip = false;
            if (this.strComunicationInProgressTlText != null)
                this.tssLblCommInProg.ToolTipText = strComunicationInProgressTlText;
        }

        /// <summary>
        /// Shows the tooltip chosen by UpdateDataSetStatus; combined sources show the device
        /// tooltip.
        /// </summary>
        private void tssLblDataSetStatus_MouseHover(object sender, EventArgs e)
        {
            tssLblDataSetStatus.AutoToolTip = false;
            if (this.strDataSourceTlText != null)
                this.tssLblDataSetStatus.ToolTipText = strDataSourceTlText;
        }

        /// <summary>
        /// Shows the tooltip chosen by UpdateInstanceDataSet, which is empty for unmodified states.
        /// </summary>
        private void tssLblInstanceDataSet_MouseHover(object sender, EventArgs e)
        {
            tssLblInstanceDataSet.AutoToolTip = false;
            if (this.strInstanceDataSetTlText != null)
                this.tssLblInstanceDataSet.ToolTipText = strInstanceDataSetTlText;
        }

        /// <summary>
        /// This is the MouseMove handler of tssLblDataStatus; it shows the tooltip set by
        /// UpdateDataStateIcon.
        /// </summary>
        private void tssLblDirectOnDevice_MouseHover(object sender, EventArgs e)
        {
            tssLblDataStatus.AutoToolTip = false;
            if (this.strDataStateTlText != null)
                this.tssLblDataStatus.ToolTipText = strDataStateTlText;
        }

        /// <summary>
        /// Shows the direct mode tooltip, which UpdateDirectMode empties when direct mode is off.
        /// </summary>
        private void tssLblDirectMode_MouseHover(object sender, EventArgs e)
        {
            tssLblDirectMode.AutoToolTip = false;
            if (this.strDirectModeTlText != null)
                this.tssLblDirectMode.ToolTipText = strDirectModeTlText;
        }

        /// <summary>
        /// Shows the cached diagnosis tooltip, which keeps the previous text for an unlisted
        /// status.
        /// </summary>
        private void tssLblDeviceDignosisStatus_MouseHover(object sender, EventArgs e)
        {
            tssLblDeviceDignosisStatus.AutoToolTip = false;
            if (this.strDeviceDiagnosisStatusTlText != null)
                this.tssLblDeviceDignosisStatus.ToolTipText = strDeviceDiagnosisStatusTlText;
        }

        /// <summary>
        /// The tooltip is the fixed USER_ROLE text from InitializeStrings; the role itself is the
        /// label text.
        /// </summary>
        private void tssLblUserRole_MouseHover(object sender, EventArgs e)
        {
            tssLblUserRole.AutoToolTip = false;
            //RDALM00275948
            if (this.strUserRoleTlText != null)
                this.tssLblUserRole.ToolTipText = strUserRoleTlText;
        }

        /// <summary>
        /// Shows the progress tooltip only while the bar is above zero.
        /// </summary>
        private void tsProgressBar_MouseHover(object sender, EventArgs e)
        {
            if (tsProgressBar.Value > 0)
                tsProgressBar.ToolTipText = strProgressBarTlText;
            else
                tsProgressBar.ToolTipText = string.Empty;
        }

        private void tssLblCancelSequence_Click(object sender, EventArgs e)
        {
            // Clicks do nothing until UpdateProgressValue has moved the bar off its minimum, nor
            // while no view is registered.
            if (this.blnEnableCancelSeq == true && this.objView != null)
                this.objView.CancelSequence();
        }

        /// <summary>
        /// Reads the abort text from the resource server on each hover while cancelling is enabled;
        /// hovering the idle button shows no tooltip.
        /// </summary>
        private void tssLblCancelSequence_MouseHover(object sender, EventArgs e)
        {
            this.tssLblCancelSequence.AutoToolTip = false;
            if (blnEnableCancelSeq == true)               
                this.tssLblCancelSequence.ToolTipText = this.objResServer.GetString(RES_ABORT_SEQUENCE);
            else
                this.tssLblCancelSequence.ToolTipText = string.Empty;
        }
        #endregion

        /// <summary>
        /// Events raised by the button click handlers below; each raiser checks for subscribers
        /// before invoking.
        /// </summary>
        public event EventHandler OkButtonClick = null;

        public event EventHandler CloseButtonClick = null;

        public event EventHandler CancelButtonClick = null;

        public event EventHandler ApplyButtonClick = null;

        /// <summary>
        /// Clears the CommunicationInProgress backing flag directly, without changing the icon or
        /// tooltip, before raising OkButtonClick.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            this.blnStatusToggle = false;
            OnOkButtonClicked(e);
        }

        /// <summary>
        /// Sets the backing flag to true directly, so CommunicationInProgress then reads true while
        /// the icon stays unchanged.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.blnStatusToggle = true;
            OnCancelButtonClicked(e);
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            OnApplyButtonClicked(e);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            OnCloseButtonClicked(e);
        }

        /// <summary>
        /// Raises the event with this control as sender; nothing happens without subscribers.
        /// </summary>
        private void OnOkButtonClicked(EventArgs e)
        {
            if (this.OkButtonClick != null)
            {
                this.OkButtonClick(this, e);
            }
        }

        private void OnCloseButtonClicked(EventArgs e)
        {
            if (this.CloseButtonClick != null)
            {
                this.CloseButtonClick(this, e);
            }
        }

        private void OnCancelButtonClicked(EventArgs e)
        {
            if (this.CancelButtonClick != null)
            {
                this.CancelButtonClick(this, e);
            }
        }

        private void OnApplyButtonClicked(EventArgs e)
        {
            if (this.ApplyButtonClick != null)
            {
                this.ApplyButtonClick(this, e);
            }
        }
        #endregion
    }
}
