/*
 * Shows a device's join status as a hosted WinForms user control: one checked label per status
 * bit, plus a status icon. The host first calls Init, which stores the manager callback, the
 * always-view used for texts and culture, and the applet item manager. It then calls
 * SetAppletItemManagRef, which registers the Join_Status item, a dummy image item and three
 * private items, subscribes to culture changes and localizes the texts. Value changes arrive
 * through NotifyChanged, are moved to the UI thread and are decoded bit by bit in NotifyChange,
 * which also closes the view when a prepare-to-release item turns true. Destroy and
 * PrepareToRelease both end in Cleanup, which releases the shared references once and unregisters
 * the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Jigfdt.Fdt100;
using DRAVEVIO.DTM500.Library;

namespace CYSAVIK
{
    /// <summary>
    /// User control for Join Mode
    /// </summary>
    public sealed class JoinMode : UserControl, IView, IResource, IDtmActiveXControl, IContextHelp
    {

        /// <summary>
        /// Constant to store the component name
        /// </summary>
        private const string strComponentName = "EasySetup - NetworkSettings";

        /// <summary>
        /// Join_Status values
        /// </summary>
        private const int intJoinStat_0 = 0;       //--> Not yet initialized
        /// <summary>
        /// The bits fall into three groups that NotifyChange maps to an icon state: 1, 2 and 4 give
        /// state 1 (not connected), 8 through 128 give state 2 (connecting), and 256 through 1024
        /// give state 3 (connected); 0 has no bit and leaves the state at 0.
        /// </summary>
        private const int intJoinStat_1 = 1;       //--> The device is not connected to any network 
        private const int intJoinStat_2 = 2;       //--> The device could not find any network to join 
        private const int intJoinStat_4 = 4;       //--> The device was refused to join the intended network 
        private const int intJoinStat_8 = 8;       //--> Tager Selection Mode (Explicit_Router)  
        private const int intJoinStat_16 = 16;     //--> Tager Selection Mode (Join_Device)
        private const int intJoinStat_32 = 32;     //--> Tager Selection Mode (Gateway) 
        private const int intJoinStat_64 = 64;     //--> Tager Selection Mode (Gateway) 
        private const int intJoinStat_128 = 128;   //--> Tager Selection Mode (Explicit_Device) 
        private const int intJoinStat_256 = 256;    //--> Device is connected in Join or Explicit_Device mode
        private const int intJoinStat_512 = 512;    //--> Device is connected in Explicit_Router mode
        private const int intJoinStat_1024 = 1024;  //--> Device is connected in Gateway Mode

        /// <summary>
        /// DTM debugger object
        /// </summary> 
        internal DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;

        /// <summary>
        /// Stores reference of FDT Manager interface
        /// </summary>
        private IFDTManagerCallback objFDTManagerRef;

        /// <summary>
        /// Stores reference of Startalways interface
        /// </summary>
        private IAlwaysView objAlwaysView;

        /// <summary>
        /// Stores reference of Dlg interface
        /// </summary>
        private IDlg objDlg;

        /// <summary>
        /// Object of class config applet items
        /// </summary>
        private DTGSVItems objSvItems;

        /// <summary>
        /// Invoke ID of the DTM
        /// </summary>
        private string strInvokeID;

        /// <summary>
        /// whether the instance is disposed or not
        /// </summary>
        private bool blnDisposed;

        /// <summary>
        /// Stores whether user control is launched from Easy Setup
        /// </summary>
        private bool blnIsLaunchedfromEasySetup;

        /// <summary>
        /// Window title based on measurement type selection
        /// </summary>
        string strDisplay;

        /// <summary>
        /// Stores the current culture object
        /// </summary>
        System.Globalization.CultureInfo objCurrentCulture;

        /// <summary>
        /// Stores the handle of the dummy Join_Status image item
        /// </summary>
        private int intJoinStatusImageDummy = -1;

        /// <summary>
        /// Stores reference of IView interface
        /// </summary>
        IView objIView;

        /// <summary>
        /// Stores reference of IAppletItemManager interface
        /// </summary>
        IAppletItemManager objAppManager;

        /// <summary>
        /// Stores reference of IDlgHelp interface
        /// </summary>
        IDlgHelp objHelp;

        /// <summary>
        /// Constructor
        /// </summary>
        public JoinMode()
        {
            // Builds the controls before the help handler is attached, so all child controls exist
            // when the handler can first fire.
            InitializeComponent();
            objHelp = new DlgHelp();
            // Help is wired to this control so that the help request is served from this class;
            // the handler needs objSvItems and objAlwaysView, which exist only after Init and
            // SetAppletItemManagRef.
            this.HelpRequested += new HelpEventHandler(onHelpRequested);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private DTGCtrlItemHandler dtgCtrlItemHandler1;
        private DTGLabel lblWindowName;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox grpJoinkeys;
        private System.Windows.Forms.Label lblJoinStatus;
        private DTGLabelTextUnit cboNetworkSrchTime;
        private DTGLblCmbUnit cboInterval;
        private System.Windows.Forms.PictureBox picJoinStatus;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Each CustomLabelControl carries the Join_Status bit value in its name suffix, and
        /// NotifyChange checks exactly the control whose suffix matches a set bit; _1 sits at the
        /// top of the group box, above _2.
        /// </summary>
        private CustomLabelControl objCustomLabelControl_2;
        private CustomLabelControl objCustomLabelControl_4;
        private CustomLabelControl objCustomLabelControl_8;
        private CustomLabelControl objCustomLabelControl_16;
        private CustomLabelControl objCustomLabelControl_32;
        private CustomLabelControl objCustomLabelControl_64;
        private CustomLabelControl objCustomLabelControl_128;
        private CustomLabelControl objCustomLabelControl_256;
        private CustomLabelControl objCustomLabelControl_512;
        private CustomLabelControl objCustomLabelControl_1024;
        private CustomLabelControl objCustomLabelControl_1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the FDT-side references and the applet
            // item registration are released by Cleanup, which runs from Destroy or
            // PrepareToRelease instead.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the header panel and the status group; the Text values set here are resource
        /// keys that ApplyResources later replaces with localized strings, and the imageList1 order
        /// (not connected, connecting, connected, insecure) is what NotifyChange indexes by 0 to 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JoinMode));
            this.dtgCtrlItemHandler1 = new DTGCtrlItemHandler();
            this.lblWindowName = new DTGLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.grpJoinkeys = new System.Windows.Forms.GroupBox();
            this.objCustomLabelControl_2 = new CustomLabelControl();
            this.objCustomLabelControl_4 = new CustomLabelControl();
            this.objCustomLabelControl_8 = new CustomLabelControl();
            this.objCustomLabelControl_16 = new CustomLabelControl();
            this.objCustomLabelControl_32 = new CustomLabelControl();
            this.objCustomLabelControl_64 = new CustomLabelControl();
            this.objCustomLabelControl_128 = new CustomLabelControl();
            this.objCustomLabelControl_256 = new CustomLabelControl();
            this.objCustomLabelControl_512 = new CustomLabelControl();
            this.objCustomLabelControl_1024 = new CustomLabelControl();
            this.objCustomLabelControl_1 = new CustomLabelControl();
            this.lblJoinStatus = new System.Windows.Forms.Label();
            this.cboNetworkSrchTime = new DTGLabelTextUnit();
            this.cboInterval = new DTGLblCmbUnit();
            this.picJoinStatus = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.grpJoinkeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picJoinStatus)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtgCtrlItemHandler1
            // 
            this.dtgCtrlItemHandler1.Location = new System.Drawing.Point(19, 73);
            this.dtgCtrlItemHandler1.Name = "dtgCtrlItemHandler1";
            this.dtgCtrlItemHandler1.RegisterStatus = false;
            this.dtgCtrlItemHandler1.Size = new System.Drawing.Size(28, 18);
            this.dtgCtrlItemHandler1.TabIndex = 4;
            this.dtgCtrlItemHandler1.Visible = false;
            // 
            // lblWindowName
            // 
            this.lblWindowName.Caption = "EASYSETUP_DIFF_PRES_MEASURE";
            this.lblWindowName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWindowName.LabelTextID = "";
            this.lblWindowName.Location = new System.Drawing.Point(4, 3);
            this.lblWindowName.Name = "lblWindowName";
            this.lblWindowName.ObjectNameLabel = "";
            this.lblWindowName.SetPrecision = 0;
            this.lblWindowName.Size = new System.Drawing.Size(535, 17);
            this.lblWindowName.TabIndex = 2;
            this.lblWindowName.Text = "EASYSETUP_DIFF_PRES_MEASURE";
            this.lblWindowName.ToolTipTextID = "";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.lblWindowName);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(544, 25);
            this.panel3.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(10, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.grpJoinkeys);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 29);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(544, 297);
            this.panel5.TabIndex = 7;
            // 
            // grpJoinkeys
            // 
            this.grpJoinkeys.Controls.Add(this.objCustomLabelControl_2);
            this.grpJoinkeys.Controls.Add(this.objCustomLabelControl_4);
            this.grpJoinkeys.Controls.Add(this.objCustomLabelControl_8);
            this.grpJoinkeys.Controls.Add(this.objCustomLabelControl_16);
            this.grpJoinkeys.Controls.Add(this.objCustomLabelControl_32);
            this.grpJoinkeys.Controls.Add(this.objCustomLabelControl_64);
            this.grpJoinkeys.Controls.Add(this.objCustomLabelControl_128);
            this.grpJoinkeys.Controls.Add(this.objCustomLabelControl_256);
            this.grpJoinkeys.Controls.Add(this.objCustomLabelControl_512);
            this.grpJoinkeys.Controls.Add(this.objCustomLabelControl_1024);
            this.grpJoinkeys.Controls.Add(this.objCustomLabelControl_1);
            this.grpJoinkeys.Controls.Add(this.lblJoinStatus);
            this.grpJoinkeys.Controls.Add(this.cboNetworkSrchTime);
            this.grpJoinkeys.Controls.Add(this.cboInterval);
            this.grpJoinkeys.Controls.Add(this.picJoinStatus);
            this.grpJoinkeys.Location = new System.Drawing.Point(13, 3);
            this.grpJoinkeys.Name = "grpJoinkeys";
            this.grpJoinkeys.Size = new System.Drawing.Size(469, 285);
            this.grpJoinkeys.TabIndex = 17;
            this.grpJoinkeys.TabStop = false;
            this.grpJoinkeys.Text = "EasySetup_MODE_STATUS";
            // 
            // objCustomLabelControl_2
            // 
            this.objCustomLabelControl_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.objCustomLabelControl_2.Location = new System.Drawing.Point(168, 57);
            this.objCustomLabelControl_2.Name = "objCustomLabelControl_2";
            this.objCustomLabelControl_2.Size = new System.Drawing.Size(273, 19);
            this.objCustomLabelControl_2.TabIndex = 41;
            // 
            // objCustomLabelControl_4
            // 
            this.objCustomLabelControl_4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.objCustomLabelControl_4.Location = new System.Drawing.Point(168, 77);
            this.objCustomLabelControl_4.Name = "objCustomLabelControl_4";
            this.objCustomLabelControl_4.Size = new System.Drawing.Size(273, 19);
            this.objCustomLabelControl_4.TabIndex = 40;
            // 
            // objCustomLabelControl_8
            // 
            this.objCustomLabelControl_8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.objCustomLabelControl_8.Location = new System.Drawing.Point(168, 97);
            this.objCustomLabelControl_8.Name = "objCustomLabelControl_8";
            this.objCustomLabelControl_8.Size = new System.Drawing.Size(273, 19);
            this.objCustomLabelControl_8.TabIndex = 39;
            // 
            // objCustomLabelControl_16
            // 
            this.objCustomLabelControl_16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.objCustomLabelControl_16.Location = new System.Drawing.Point(168, 117);
            this.objCustomLabelControl_16.Name = "objCustomLabelControl_16";
            this.objCustomLabelControl_16.Size = new System.Drawing.Size(273, 19);
            this.objCustomLabelControl_16.TabIndex = 38;
            // 
            // objCustomLabelControl_32
            // 
            this.objCustomLabelControl_32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.objCustomLabelControl_32.Location = new System.Drawing.Point(168, 138);
            this.objCustomLabelControl_32.Name = "objCustomLabelControl_32";
            this.objCustomLabelControl_32.Size = new System.Drawing.Size(273, 19);
            this.objCustomLabelControl_32.TabIndex = 37;
            // 
            // objCustomLabelControl_64
            // 
            this.objCustomLabelControl_64.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.objCustomLabelControl_64.Location = new System.Drawing.Point(168, 158);
            this.objCustomLabelControl_64.Name = "objCustomLabelControl_64";
            this.objCustomLabelControl_64.Size = new System.Drawing.Size(273, 19);
            this.objCustomLabelControl_64.TabIndex = 36;
            // 
            // objCustomLabelControl_128
            // 
            this.objCustomLabelControl_128.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.objCustomLabelControl_128.Location = new System.Drawing.Point(168, 178);
            this.objCustomLabelControl_128.Name = "objCustomLabelControl_128";
            this.objCustomLabelControl_128.Size = new System.Drawing.Size(273, 19);
            this.objCustomLabelControl_128.TabIndex = 35;
            // 
            // objCustomLabelControl_256
            // 
            this.objCustomLabelControl_256.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.objCustomLabelControl_256.Location = new System.Drawing.Point(168, 198);
            this.objCustomLabelControl_256.Name = "objCustomLabelControl_256";
            this.objCustomLabelControl_256.Size = new System.Drawing.Size(273, 19);
            this.objCustomLabelControl_256.TabIndex = 34;
            // 
            // objCustomLabelControl_512
            // 
            this.objCustomLabelControl_512.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.objCustomLabelControl_512.Location = new System.Drawing.Point(168, 218);
            this.objCustomLabelControl_512.Name = "objCustomLabelControl_512";
            this.objCustomLabelControl_512.Size = new System.Drawing.Size(273, 19);
            this.objCustomLabelControl_512.TabIndex = 33;
            // 
            // objCustomLabelControl_1024
            // 
            this.objCustomLabelControl_1024.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.objCustomLabelControl_1024.Location = new System.Drawing.Point(168, 237);
            this.objCustomLabelControl_1024.Name = "objCustomLabelControl_1024";
            this.objCustomLabelControl_1024.Size = new System.Drawing.Size(273, 19);
            this.objCustomLabelControl_1024.TabIndex = 32;
            // 
            // objCustomLabelControl_1
            // 
            this.objCustomLabelControl_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.objCustomLabelControl_1.Location = new System.Drawing.Point(168, 38);
            this.objCustomLabelControl_1.Name = "objCustomLabelControl_1";
            this.objCustomLabelControl_1.Size = new System.Drawing.Size(273, 19);
            this.objCustomLabelControl_1.TabIndex = 31;
            // 
            // lblJoinStatus
            // 
            this.lblJoinStatus.AutoSize = true;
            this.lblJoinStatus.Location = new System.Drawing.Point(6, 42);
            this.lblJoinStatus.Name = "lblJoinStatus";
            this.lblJoinStatus.Size = new System.Drawing.Size(122, 13);
            this.lblJoinStatus.TabIndex = 16;
            this.lblJoinStatus.Text = "PRM_JOIN_STATUS_1";
            // 
            // cboNetworkSrchTime
            // 
            this.cboNetworkSrchTime.AcceptsReturn = false;
            this.cboNetworkSrchTime.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            this.cboNetworkSrchTime.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            this.cboNetworkSrchTime.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.cboNetworkSrchTime.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.cboNetworkSrchTime.AutoSize = true;
            this.cboNetworkSrchTime.BackColorControl = System.Drawing.SystemColors.Window;
            this.cboNetworkSrchTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.cboNetworkSrchTime.CaptionLabel = "PRM_NETWORK_SRCH_TIME";
            this.cboNetworkSrchTime.CaptionUnit = "Sec";
            this.cboNetworkSrchTime.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cboNetworkSrchTime.CycleTimeText = ((short)(0));
            this.cboNetworkSrchTime.CycleTimeUnit = ((short)(0));
            this.cboNetworkSrchTime.HideSelection = true;
            this.cboNetworkSrchTime.LabelTextId = "PRM_NETWORK_SRCH_TIME";
            this.cboNetworkSrchTime.LeftLabel = 0;
            this.cboNetworkSrchTime.LeftText = 165;
            this.cboNetworkSrchTime.LeftUnit = 417;
            this.cboNetworkSrchTime.Lines = new string[0];
            this.cboNetworkSrchTime.Location = new System.Drawing.Point(6, 260);
            this.cboNetworkSrchTime.MaxLength = 32767;
            this.cboNetworkSrchTime.MaxLimt = "";
            this.cboNetworkSrchTime.MinLimt = "";
            this.cboNetworkSrchTime.Multiline = false;
            this.cboNetworkSrchTime.Name = "cboNetworkSrchTime";
            this.cboNetworkSrchTime.ObjectNameDispVal = "";
            this.cboNetworkSrchTime.ObjectNameText = "Network_Search_Timer";
            this.cboNetworkSrchTime.ObjectNameUnit = "Unit";
            this.cboNetworkSrchTime.PasswordChar = '\0';
            this.cboNetworkSrchTime.ReadOnly = false;
            this.cboNetworkSrchTime.RegisterStatusText = false;
            this.cboNetworkSrchTime.RegisterStatusUnit = false;
            this.cboNetworkSrchTime.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.cboNetworkSrchTime.SetIcon = ParameterIcon.None;
            this.cboNetworkSrchTime.SetPrecision = 0;
            this.cboNetworkSrchTime.ShowIcon = true;
            this.cboNetworkSrchTime.Size = new System.Drawing.Size(458, 20);
            this.cboNetworkSrchTime.SuppressResize = true;
            this.cboNetworkSrchTime.TabIndex = 4;
            this.cboNetworkSrchTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.cboNetworkSrchTime.TextWidth = 246;
            this.cboNetworkSrchTime.ToolTipIcon = null;
            this.cboNetworkSrchTime.ToolTipText = "";
            this.cboNetworkSrchTime.UnitTextId = "Sec";
            this.cboNetworkSrchTime.UseSystemPasswordChar = false;
            this.cboNetworkSrchTime.Visible = false;
            this.cboNetworkSrchTime.VisibleLabel = true;
            this.cboNetworkSrchTime.VisibleUnit = true;
            this.cboNetworkSrchTime.WidthLabel = 135;
            this.cboNetworkSrchTime.WidthUnit = 40;
            this.cboNetworkSrchTime.WordWrap = true;
            // 
            // cboInterval
            // 
            this.cboInterval.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            this.cboInterval.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            this.cboInterval.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.cboInterval.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.cboInterval.BackColorControl = System.Drawing.SystemColors.Window;
            this.cboInterval.CaptionLabel = "PRM_JOIN_MODE_1";
            this.cboInterval.CaptionUnit = null;
            this.cboInterval.ComboWidth = 271;
            this.cboInterval.CycleTimeCombo = 0;
            this.cboInterval.DataSource = null;
            this.cboInterval.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.cboInterval.DropDownHeight = 106;
            this.cboInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInterval.DropDownWidth = 120;
            this.cboInterval.Editable = true;
            this.cboInterval.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cboInterval.FormatInfo = null;
            this.cboInterval.FormattingEnabled = true;
            this.cboInterval.IntegralHeight = true;
            this.cboInterval.ItemHeight = 13;
            this.cboInterval.LabelTextId = "PRM_JOIN_MODE_1";
            this.cboInterval.LeftCombo = 165;
            this.cboInterval.LeftLabel = 0;
            this.cboInterval.LeftUnit = 442;
            this.cboInterval.Location = new System.Drawing.Point(5, 16);
            this.cboInterval.MaxDropDownItems = 8;
            this.cboInterval.MaxLength = 0;
            this.cboInterval.Name = "cboInterval";
            this.cboInterval.ObjectNameCombo = "Join_Mode";
            this.cboInterval.ObjectNameUnit = "Unit";
            this.cboInterval.RegisterStatusCombo = false;
            this.cboInterval.RegisterStatusUnit = false;
            this.cboInterval.SelectedIndex = -1;
            this.cboInterval.SelectedItem = null;
            this.cboInterval.SelectedValue = null;
            this.cboInterval.SetIcon = ComboParameterIcon.None;
            this.cboInterval.ShowIcon = true;
            this.cboInterval.Size = new System.Drawing.Size(437, 21);
            this.cboInterval.Sorted = false;
            this.cboInterval.SuppressResize = true;
            this.cboInterval.TabIndex = 2;
            this.cboInterval.ToolTipIcon = null;
            this.cboInterval.ToolTipText = "TOOLTIP_INTERVAL";
            this.cboInterval.UnitTextId = "";
            this.cboInterval.VisibleLabel = true;
            this.cboInterval.VisibleUnit = false;
            this.cboInterval.WidthLabel = 135;
            this.cboInterval.WidthUnit = 40;
            // 
            // picJoinStatus
            // 
            this.picJoinStatus.InitialImage = global::CYSAVIK.Properties.Resources.about;
            this.picJoinStatus.Location = new System.Drawing.Point(146, 41);
            this.picJoinStatus.Name = "picJoinStatus";
            this.picJoinStatus.Size = new System.Drawing.Size(20, 20);
            this.picJoinStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picJoinStatus.TabIndex = 12;
            this.picJoinStatus.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel5, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(544, 326);
            this.tableLayoutPanel3.TabIndex = 15;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "NotConnected.ico");
            this.imageList1.Images.SetKeyName(1, "Connecting.ico");
            this.imageList1.Images.SetKeyName(2, "Connected.ico");
            this.imageList1.Images.SetKeyName(3, "insecure value.ico");
            // 
            // JoinMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.dtgCtrlItemHandler1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "JoinMode";
            this.Size = new System.Drawing.Size(544, 326);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.grpJoinkeys.ResumeLayout(false);
            this.grpJoinkeys.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picJoinStatus)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Runs during COM registration of the assembly and writes the ActiveX keys under this
        /// type's CLSID in HKEY_CLASSES_ROOT.
        /// </summary>
        [ComVisible(false)]
        [ComRegisterFunction]
        private static void RegisterFunction(Type type)
        {
            // Only SecurityException is swallowed, so a registration without rights to the classes
            // root passes silently while other failures still reach the registering tool.
            try
            {
                // The key is opened writable because the following CreateSubKey and SetValue calls
                // add entries beneath it.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\{" + type.GUID.ToString() + @"}", true);
                key.CreateSubKey("Control");
                key.CreateSubKey(@"Implemented Categories\{40FC6ED4-2438-11CF-A3DB-080036F12502}");
                key.CreateSubKey("MiscStatus").SetValue("", "131457");
                // The "B" format writes the type library GUID wrapped in braces, the form the
                // CLSID key path above also uses.
                key.CreateSubKey("TypeLib").SetValue("", System.Runtime.InteropServices.Marshal.GetTypeLibGuidForAssembly(type.Assembly).ToString(@"B"));
                System.Globalization.CultureInfo currentCulture = System.Globalization.CultureInfo.InvariantCulture;
                Version v = type.Assembly.GetName().Version;
                key.CreateSubKey("Version").SetValue(string.Empty, v.Major.ToString(currentCulture) + @"." + v.Minor.ToString(currentCulture));

                // Closes the handle opened above; the subkeys created in between stay in the
                // registry.
                key.Close();

            }
            catch (System.Security.SecurityException)
            {
                //Eating exception 
            }
        }

        /// <summary>
        /// Runs during COM unregistration and removes the whole CLSID subtree that RegisterFunction
        /// filled.
        /// </summary>
        [ComVisible(false)]
        [ComUnregisterFunction]
        private static void Unregisterfunction(Type type)
        {
            try
            {
                // DeleteSubKeyTree throws ArgumentException when the key does not exist, which the
                // second catch absorbs, so unregistering an already removed control stays quiet.
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\{" + type.GUID.ToString() + @"}");
            }
            catch (System.Security.SecurityException)
            {
                //Eating exception since there is nothing that can be done
            }
            catch (ArgumentException)
            {
            }

        }

        /// <summary>
        /// Uncheck all combnation
        /// </summary>
        private void UncheckAll()
        {
            // Clears every status label, so that after a new Join_Status value only the bits
            // present in that value are shown as checked.
            objCustomLabelControl_1.Checked = false;
            objCustomLabelControl_2.Checked = false;
            objCustomLabelControl_4.Checked = false;
            objCustomLabelControl_8.Checked = false;
            objCustomLabelControl_16.Checked = false;
            objCustomLabelControl_32.Checked = false;
            objCustomLabelControl_64.Checked = false;
            objCustomLabelControl_128.Checked = false;
            objCustomLabelControl_256.Checked = false;
            objCustomLabelControl_512.Checked = false;
            objCustomLabelControl_1024.Checked = false;
        }

        /// <summary>
        /// Applies language resource files to controls
        /// </summary>  
        private void ApplyResources()
        {
            // The culture is rebuilt on every call, so after a culture change the bool conversion
            // in NotifyChange uses the new number format.
            objCurrentCulture = new System.Globalization.CultureInfo(objAlwaysView.GetCountryCode);
            // The title combines two resource strings with " - ", for example "<Easy Setup text> -
            // <Join Mode text>", and replaces the designer key on lblWindowName.
            strDisplay = objAlwaysView.LoadResString("RES_EASYSETUP") + " - " + objAlwaysView.LoadResString("EasySetup_JOIN_MODE");
            lblWindowName.Text = strDisplay;

            //Apply time unit combo resources
            this.cboInterval.ComboWidth = 250;
            // Sets both widths to 250, overriding the 271 combo width from InitializeComponent so
            // the combo and its drop-down list have the same width.
            this.cboInterval.DropDownWidth = 250;
            grpJoinkeys.Text = objAlwaysView.LoadResString("EasySetup_MODE_STATUS");

            //Apply resource for the check boxes
            lblJoinStatus.Text = objAlwaysView.LoadResString(lblJoinStatus.Text);
            // Each label's resource key ends in the same bit value as its control name, keeping
            // text and bit aligned for NotifyChange.
            objCustomLabelControl_1.Text = objAlwaysView.LoadResString("ENM_JOINSTATUS_1");
            objCustomLabelControl_2.Text = objAlwaysView.LoadResString("ENM_JOINSTATUS_2");
            objCustomLabelControl_4.Text = objAlwaysView.LoadResString("ENM_JOINSTATUS_4");
            objCustomLabelControl_8.Text = objAlwaysView.LoadResString("ENM_JOINSTATUS_8");
            objCustomLabelControl_16.Text = objAlwaysView.LoadResString("ENM_JOINSTATUS_16");
            objCustomLabelControl_32.Text = objAlwaysView.LoadResString("ENM_JOINSTATUS_32");
            objCustomLabelControl_64.Text = objAlwaysView.LoadResString("ENM_JOINSTATUS_64");
            objCustomLabelControl_128.Text = objAlwaysView.LoadResString("ENM_JOINSTATUS_128");
            objCustomLabelControl_256.Text = objAlwaysView.LoadResString("ENM_JOINSTATUS_256");
            objCustomLabelControl_512.Text = objAlwaysView.LoadResString("ENM_JOINSTATUS_512");
            // Requires objAlwaysView; before Init or after Cleanup it is null and this method
            // throws NullReferenceException, which the SetAppletItemManagRef caller catches.
            objCustomLabelControl_1024.Text = objAlwaysView.LoadResString("ENM_JOINSTATUS_1024");
        }

        #region Cleanup Updates

        /// <summary>
        /// To ensure that the valid objects are only used in the cleaning the memory
        /// </summary>
        private void Cleanup()
        {
            // Both Destroy and PrepareToRelease call this, so it may run twice; the guard makes
            // the second pass leave the references alone.
            try
            {
                // The early return still runs the finally block, but objSvItems is already null
                // after the first pass, so nothing is unregistered twice.
                if (this.blnDisposed == true)
                {
                    return;
                }
                if (dtgCtrlItemHandler1 != null)
                {
                    // Pairs with the Register call made in SetAppletItemManagRef.
                    this.dtgCtrlItemHandler1.UnRegister();
                }
                // Dropping the callback means PerformAuditTrailVariableEvent cannot forward after
                // cleanup.
                objFDTManagerRef = null;
                // The culture handler goes before the view reference, so a later culture change
                // no longer reaches this released control.
                if (objAlwaysView != null)
                {
                    objAlwaysView.OnCultureChanged -= new System.EventHandler<CustomEventArgs>(objAlwaysView_OnCultureChanged);
                }
                // After this, the IResource lookups return null instead of loading resources.
                objAlwaysView = null;
                dtgCtrlItemHandler1 = null;
                // Set before objDlg is cleared; PrepareToRelease reads this flag to skip
                // CloseActivex once cleanup has run.
                blnDisposed = true;
                objDlg = null;
            }
            catch (System.NullReferenceException ex)
            {
                // Only NullReferenceException is caught; if it occurs before blnDisposed is set, a
                // later call runs the release steps again.
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, @"Exception:" + ex.Message + ex.StackTrace);
            }
            finally
            {
                // The finally block unregisters the view from the applet item manager and disposes
                // the item set even when the try block failed, so the manager stops notifying this
                // control.
                if (objSvItems != null)
                {
                    objSvItems.AppletItemManager.fncUnRegisterView(this);
                    objSvItems.Dispose();
                    objSvItems = null;
                }
            }
        }

        #endregion

        #endregion

        #region IView Members

        /// <summary>
        /// Called by the FDT Manager before the control is deleted
        /// </summary> 
        ViewResult IView.Destroy()
        {
            // Releases all references before the host deletes the control; the result is S_OK even
            // when Cleanup caught an exception.
            Cleanup();
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Called by the FDT Manager to request the closing of the view
        /// </summary>
        ViewResult IView.Hide()
        {
            // Hiding needs no work here; the control keeps its registrations until Destroy.
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Called by the FDT Manager to inform the view that one of the registered ApplerITems has changed its value
        /// </summary>
        /// <param name="lAppletItemHandle">Interger specifing the appletitem for which notification is given</param>
        /// <param name="bShadowValue">Boolean indicating if the shadow value is read</param>
        /// <param name="lStateInfo">Integer spec</param>
        /// <param name="lUserlong">Integer specifying the value set by the user.</param>
        ViewResult IView.NotifyChanged(Int32 lAppletItemHandle, bool bShadowValue, Int32 lStateInfo, Int32 lUserlong)
        {
            // The host may call from a thread other than the UI thread; BeginInvoke queues
            // NotifyChange without waiting, so the S_OK below is returned before the change is
            // processed and any E_FAIL from NotifyChange is lost.
            if (this.InvokeRequired)
            {
                // The lambda captures the three arguments, so the queued call sees the values of
                // this notification even if later ones arrive first.
                this.BeginInvoke(new MethodInvoker(() => { NotifyChange(lAppletItemHandle, lStateInfo, lUserlong); }));
            }
            else
            {
                // On the UI thread the change is handled at once, but its result is still replaced
                // by S_OK.
                NotifyChange(lAppletItemHandle, lStateInfo, lUserlong);
            }
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Function that sends notification to the DTM applet items
        /// </summary>    
        ViewResult NotifyChange(Int32 lAppletItemHandle, Int32 lStateInfo, Int32 lUserlong)
        {
            // Decodes a Join_Status value into checked labels and an icon state, then looks the
            // handle up among the private items to react to a prepare-to-release request.
            try
            {
                // A zero state info ends the notification before any value is read or any control
                // changes.
                if (lStateInfo == 0)  //Giving Base state info is out of order 
                {
                    return ViewResult.E_FAIL;
                }
                // Join_Status is recognized by the variable ID that SetAppletItemManagRef passed
                // when registering it, not by its handle.
                if (lUserlong == (int)DRAVEVIO.DTM500.Library.VariableIDs.CONFIG_VIDJOINSTATUS)
                {
                    double dbvalueJoinStatus = -1;
                    // The value arrives as a double and is truncated to a long for the bit tests;
                    // if the read does not set it, -1 stays and has every bit set.
                    objAppManager.fncGetUInt(lAppletItemHandle, ref dbvalueJoinStatus, true);
                    long intvalueJoinStatus = (long)dbvalueJoinStatus;
                    // Clears the old picture of bits first, so a bit that has dropped out of the
                    // value is no longer shown.
                    UncheckAll();
                    // Each set bit below overwrites this state, and the tests run from the lowest
                    // bit up, so the highest set group wins: for 10 (bits 2 and 8) bit 2 gives 1,
                    // bit 8 then gives 2, labels _2 and _8 are checked and the connecting icon is
                    // shown.
                    long intElapseTimeStatus = 0;

                    // Masking keeps only this bit, so the test holds whatever other bits are set;
                    // 258 (256 + 2) checks both _2 and _256.
                    if (intJoinStat_1 == (intvalueJoinStatus & intJoinStat_1))
                    {
                        intElapseTimeStatus = 1;
                        objCustomLabelControl_1.Checked = true;
                    }

                    if (intJoinStat_2 == (intvalueJoinStatus & intJoinStat_2))
                    {
                        intElapseTimeStatus = 1;
                        objCustomLabelControl_2.Checked = true;
                    }
                    if (intJoinStat_4 == (intvalueJoinStatus & intJoinStat_4))
                    {
                        intElapseTimeStatus = 1;
                        objCustomLabelControl_4.Checked = true;
                    }

                    if (intJoinStat_8 == (intvalueJoinStatus & intJoinStat_8))
                    {
                        intElapseTimeStatus = 2;
                        objCustomLabelControl_8.Checked = true;
                    }
                    if (intJoinStat_16 == (intvalueJoinStatus & intJoinStat_16))
                    {
                        intElapseTimeStatus = 2;
                        objCustomLabelControl_16.Checked = true;
                    }

                    if (intJoinStat_32 == (intvalueJoinStatus & intJoinStat_32))
                    {
                        intElapseTimeStatus = 2;
                        objCustomLabelControl_32.Checked = true;
                    }
                    if (intJoinStat_64 == (intvalueJoinStatus & intJoinStat_64))
                    {
                        intElapseTimeStatus = 2;
                        objCustomLabelControl_64.Checked = true;
                    }
                    if (intJoinStat_128 == (intvalueJoinStatus & intJoinStat_128))
                    {
                        intElapseTimeStatus = 2;
                        objCustomLabelControl_128.Checked = true;
                    }

                    // The connected bits come last, so any of 256, 512 or 1024 sets state 3
                    // regardless of lower bits in the same value.
                    if (intJoinStat_256 == (intvalueJoinStatus & intJoinStat_256))
                    {
                        intElapseTimeStatus = 3;
                        objCustomLabelControl_256.Checked = true;
                    }
                    if (intJoinStat_512 == (intvalueJoinStatus & intJoinStat_512))
                    {
                        intElapseTimeStatus = 3;
                        objCustomLabelControl_512.Checked = true;
                    }

                    if (intJoinStat_1024 == (intvalueJoinStatus & intJoinStat_1024))
                    {
                        intElapseTimeStatus = 3;
                        objCustomLabelControl_1024.Checked = true;
                    }

                    // Publishes the derived state 0 to 3 through the handle filled when the dummy
                    // image item was registered; before that registration the handle is still -1.
                    objAppManager.fncPutUIntValue(intJoinStatusImageDummy, intElapseTimeStatus);

                    // The state chooses an index into imageList1, whose order was fixed in
                    // InitializeComponent.
                    switch (intElapseTimeStatus)
                    {
                        case 0: //Not yet initialized
                            // With no bit set, the labels are cleared again and the picture box
                            // keeps whatever icon it showed before.
                            UncheckAll();
                            break;
                        case 1: //Not connected
                            picJoinStatus.Image = imageList1.Images[0];
                            break;
                        case 2: //Connecting
                            picJoinStatus.Image = imageList1.Images[1];
                            break;
                        case 3:  //Conneced
                            picJoinStatus.Image = imageList1.Images[2];
                            break;
                        default:  //Insecure 
                            picJoinStatus.Image = imageList1.Images[3];
                            break;
                    }
                }

                // Before SetAppletItemManagRef or after Cleanup the item set is null, so the
                // prepare-to-release check cannot run and E_FAIL is returned, even though any
                // Join_Status update above has already been applied.
                if (objSvItems == null)
                {
                    return ViewResult.E_FAIL;
                }

                // Only handles of items registered through objSvItems are found; any other handle
                // gives E_FAIL here.
                DTGSVItem objSVItem = objSvItems.GetItemByHandle(lAppletItemHandle);
                if (objSVItem == null)
                {
                    return ViewResult.E_FAIL;
                }

                // Reads the item's current value so both prepare-to-release items can be treated
                // the same way below.
                Object objValue = objSvItems.GetItemCurrentValue(objSVItem);
                switch (objSVItem.ItemName)
                {
                    case "&&private&&PreparetoRelease":
                    case "&&private&&PreparetoReleaseComm":

                        // Converts the value with the culture built in ApplyResources or
                        // SetAppletItemManagRef; a nonzero UInt gives true.
                        bool blnPerpareToRelease = System.Convert.ToBoolean(objValue, objCurrentCulture.NumberFormat);
                        if (blnPerpareToRelease == true)
                        {
                            // Closes the ActiveX view under the invoke ID that Init stored on
                            // success.
                            objSvItems.CloseActivex(strInvokeID);
                        }
                        break;
                }

                // S_OK is returned for every recognized handle, whether or not the item needed any
                // action.
                return ViewResult.S_OK;

            }
            catch (System.NullReferenceException ex)
            {
                // Init stores objDlg only later in SetAppletItemManagRef, so the singleton is
                // fetched here when a notification fails first.
                if (objDlg == null)
                {
                    objDlg = Dlg.GetInstance;
                }
                // Shows the exception text and stack as a critical message; the notification then
                // reports failure.
                objDlg.DTGErrorMsg(strComponentName, SeverityLevel.Critical, ex.Message + ex.StackTrace);
                return ViewResult.E_FAIL;
            }
        }

        /// <summary>
        /// Called by the FDT Manager to give a reference of the AppletItemManager to the control
        /// </summary>
        /// <param name="lViewHandle">Integer specifying the view</param>
        /// <param name="clsAppletItemManager">Integer specifying the AppletItemManager</param>
        ViewResult IView.SetAppletItemManagRef(Int32 lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            // Must follow Init, which sets objAlwaysView; if it is still null the next lines throw
            // and the catch below returns E_FAIL.
            try
            {
                // Starts as failure so that every early return below reports E_FAIL unless all
                // registrations succeed.
                ViewResult enmViewResult = ViewResult.E_FAIL;

                objCurrentCulture = new System.Globalization.CultureInfo(objAlwaysView.GetCountryCode);

                // The item set is bound to this view handle; NotifyChange, onHelpRequested and
                // Cleanup all depend on it.
                objSvItems = new DTGSVItems(clsAppletItemManager, lViewHandle);
                if (objSvItems == null)
                {
                    return ViewResult.E_FAIL;
                }

                //Call IResource method
                dtgCtrlItemHandler1.Register(clsAppletItemManager, this);

                //Get the instance of the singleton Dlg class 
                objDlg = Dlg.GetInstance;

                //Registered Join Status parameter with FDT
                int lngAppletItemHandle = -1;
                // Registers Join_Status with the variable ID that NotifyChange later compares
                // lUserlong against; the handle it returns is not kept.
                clsAppletItemManager.fncRegisterViewAtAppletItem("Join_Status", true, lViewHandle, ref lngAppletItemHandle, (ushort)VariableIDs.CONFIG_VIDJOINSTATUS, (short)ParameterIcon.None);


                //Registered Join Status dummy parameter with FDT
                clsAppletItemManager.fncRegisterViewAtAppletItem("Dummy_Join_Status_Image", false, lViewHandle, ref intJoinStatusImageDummy, (ushort)VariableIDs.CONFIG_VIDDUMMYJOINIMAGE, (short)ParameterIcon.Insecure);

                //Subscribe to OnCultureChange event
                try
                {
                    // Subscribing here lets a later culture change rerun ApplyResources; Cleanup
                    // removes this handler.
                    objAlwaysView.OnCultureChanged += new System.EventHandler<CustomEventArgs>(objAlwaysView_OnCultureChanged);
                }
                catch (System.Threading.ThreadAbortException)
                {
                    //RegisetrEvent as ThreadAbort Exception is raised during Invoke of this method within FDM
                    this.BeginInvoke(new MethodInvoker(RegisterEvent));
                }

                // If the FDT items cannot be registered, the method returns before the private
                // items are registered and before ApplyResources, so the labels keep their
                // designer keys.
                if (!objSvItems.RegisterFDTItems())
                {
                    return enmViewResult;
                }

                // All three private registrations are attempted even after one fails; any failure
                // is traced and turns the final result into E_FAIL.
                bool blnSucceed = true;

                //Register SV applet item
                if (objSvItems.Register(DataTypeId.DataTypeId_UInt, "&&private&&CurrentSource", false, DTGSVItemType.OBJECT) == null)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Failed to Register PRIV_APPLETITEM_CURRENTSOURCE");
                    blnSucceed = false;
                }

                if (objSvItems.Register(DataTypeId.DataTypeId_UInt, "&&private&&PreparetoRelease", false, DTGSVItemType.OBJECT) == null)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Failed to Register PRIV_APPLETITEM_PREPARE_TO_RELEASE");
                    blnSucceed = false;
                }

                if (objSvItems.Register(DataTypeId.DataTypeId_UInt, "&&private&&PreparetoReleaseComm", false, DTGSVItemType.OBJECT) == null)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Failed to Register PRIV_APPLETITEM_PREPARE_TO_RELEASE_COMM");
                    blnSucceed = false;
                }

                // ApplyResources writes control texts, so it is moved to the UI thread when called
                // from another; queued that way, it may run after this method returns.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(ApplyResources));
                }
                else
                {
                    ApplyResources();
                }

                // Resources are applied even when a private registration failed; only the returned
                // result reflects the failure.
                if (blnSucceed == true)
                {
                    enmViewResult = ViewResult.S_OK;
                }
                return enmViewResult;
            }
            catch (System.NullReferenceException ex)
            {
                if (objDlg == null)
                {
                    objDlg = Dlg.GetInstance;
                }
                objDlg.DTGErrorMsg(strComponentName, SeverityLevel.Critical, ex.Message + ex.StackTrace);
                return ViewResult.E_FAIL;
            }
        }

        /// <summary>
        /// Called by the FDT Manager in the case of a view refresh
        /// </summary>
        ViewResult IView.Show()
        {
            // A refresh needs no work here, since values arrive through NotifyChanged.
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Provides the registration for culture change
        /// </summary>
        private void RegisterEvent()
        {
            // Queued from SetAppletItemManagRef when the direct subscription was interrupted, so
            // it runs later on the UI thread.
            objAlwaysView.OnCultureChanged += new System.EventHandler<CustomEventArgs>(objAlwaysView_OnCultureChanged);
        }

        /// <summary>
        /// Occurs when the culture is changed by user
        /// </summary>
        /// <param name="sender">object containing the method</param>
        /// <param name="e">object that contains the culture information</param>
        void objAlwaysView_OnCultureChanged(object sender, CustomEventArgs e)
        {
            // Runs on the thread that raised the event and rewrites every localized text and the
            // culture field.
            ApplyResources();
        }

        #endregion

        #region IResource Members

        /// <summary>
        /// Activates the calling of the "NEXT" button press event
        /// </summary>
        /// <param name="NextControlIndex">Index for the next userdefined control</param>
        /// <param name="IsLastControl">Specifies whether the control is the last control</param>
        /// <param name="IsError">Specifies on error</param>
        void IResource.NextClickedinEasySetup(ref int NextControlIndex, ref bool IsLastControl, ref bool IsError)
        {
            // Always reports index 4 as next and marks this control as the last one; IsError is
            // left as the caller passed it.
            NextControlIndex = 4;
            IsLastControl = true;
        }

        /// <summary>
        /// Returns the language resource String messages
        /// </summary>
        /// <param name="ResourceId">stores the language resource ID</param>
        /// <returns>Language specific String messages</returns>
        string IResource.GetTextFromResource(string ResourceId)
        {
            // Returns null before Init and after Cleanup, when no view is bound.
            if (objAlwaysView == null)
            {
                return null;
            }
            return objAlwaysView.LoadResString(ResourceId);
        }

        /// <summary>
        /// Called by the parent control from the FDT Manager
        /// </summary> 
        bool IResource.IsLaunchedfromMDI
        {
            // The value is ignored; only IsLaunchedFromEasySetUp changes how this control closes.
            set
            {
            }
        }

        /// <summary>
        /// Triggers Audit Trail Generation
        /// </summary> 

        void IResource.PerformAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo)
        {
            // Forwards to the manager callback set in Init; before Init or after Cleanup the
            // reference is null.
            objFDTManagerRef.ProcessAuditTrailVariableEvent(ParameterName, ChangedFrom, ChangedTo);
        }

        /// <summary>
        /// Updates the Parameter Data State
        /// </summary> 
        void IResource.UpdateParameterDataState(string parameterName, DataState parameterState)
        {
            //Not implemented
        }

        /// <summary>
        /// Function to return icon corresponding to a resource id
        /// </summary>
        System.Drawing.Icon IResource.GetIconFromResource(string resourceId)
        {
            if (objAlwaysView == null)
            {
                return null;
            }
            // The always-view returns the resource untyped and the cast to Icon is made here.
            return (System.Drawing.Icon)objAlwaysView.LoadResIcon(resourceId);
        }

        /// <summary>
        /// Function to return bitmap corresponding to a resource id
        /// </summary>
        System.Drawing.Image IResource.GetImageFromResource(string resourceId)
        {
            if (objAlwaysView == null)
            {
                return null;
            }
            // Same lookup as the icon case, cast to Image instead.
            return (System.Drawing.Image)objAlwaysView.LoadResImage(resourceId);
        }

        /// <summary>
        /// Method to indicate that user control has been launched from easy setup
        /// </summary>
        void IResource.IsLaunchedFromEasySetUp()
        {
            // Read by PrepareToRelease, which closes the ActiveX view only for an Easy Setup
            // launch.
            blnIsLaunchedfromEasySetup = true;
        }

        #endregion

        #region IActiveXControl Members

        /// <summary>
        /// Set parameters to communicate with the FDT interfaces
        /// </summary> 
        bool IDtmActiveXControl.Init(String invokeId, String functionCall, IDtm dtm)
        {
            try
            {
                // Without a DTM nothing can be bound, so Init fails before touching any field.
                if (dtm == null)
                {
                    return false;
                }

                // The as-cast yields null when the DTM does not implement the callback, and the
                // next call then throws into the NullReferenceException handler.
                objFDTManagerRef = dtm as IFDTManagerCallback;
                bool blnRegister = false;
                // The always-view fetched here serves resources, the country code and culture
                // change events for the lifetime of the control.
                IDTMStartAlwaysCallback iStartAlways = objFDTManagerRef.FetchStartAlwaysView();
                objAlwaysView = (IAlwaysView)iStartAlways;
                // The interface is stored in a field because the registration calls take it by
                // ref.
                objIView = this;

                // A false result means the host refused the view, and Init stops before fetching
                // the applet item manager.
                blnRegister = objFDTManagerRef.InvokeSVAppletRegisterView(ref objIView, invokeId, functionCall);
                if (blnRegister == false)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Returning since not registered.");
                    return false;
                }

                objAppManager = objFDTManagerRef.FetchAppletItemmanager();
                // The form is started by its full type name string, which has to match this
                // class's namespace and name.
                GeneralCodes retVal = objAppManager.fncStartFormbyRef(ref objIView, "CYSAVIK.JoinMode");
                if (retVal != GeneralCodes.S_OK)
                {
                    return false;
                }
                // The invoke ID is stored only on full success; CloseActivex later uses it to
                // close this view.
                strInvokeID = invokeId;
                return true;
            }
            catch (System.NullReferenceException ex)
            {
                // Reports the failure and returns false, so the host sees the Init as failed.
                CloseOnError(ex);
                return false;
            }
        }

        /// <summary>
        /// Closes on error
        /// </summary>
        /// <param name="ex">NullReferenceExpection</param>
        private void CloseOnError(System.NullReferenceException ex)
        {
            // Init fails before SetAppletItemManagRef has set objDlg, and, when dtm is not the
            // manager callback, before objAlwaysView is set: the message then stays in the trace,
            // and the host reports the failed Init.
            if (objDlg == null)
                objDlg = Dlg.GetInstance;
            // The localized error dialog is shown only when the always-view exists, since its
            // texts come from there.
            if (objAlwaysView != null)
                objDlg.DTGErrorMsg(objAlwaysView.LoadResString("DTM_DIAGNOSIS"), SeverityLevel.Error, objAlwaysView.LoadResString("DTM_FATAL_ERROR"));
            // Message and stack trace are traced separately whether or not the dialog was shown.
            objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, @"Exception:" + ex.Message);
            objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, @"Stack Trace :" + ex.StackTrace);
        }

        #endregion

        #region IActiveXControlWabc Members

        /// <summary>
        /// Prepares to release the Easy Setup
        /// </summary> 
        bool IDtmActiveXControl.PrepareToRelease()
        {
            // The ActiveX view is closed only for the Easy Setup launch. This needs objSvItems,
            // which exists only between SetAppletItemManagRef and Cleanup, so after Destroy has
            // run Cleanup it is skipped.
            if (blnIsLaunchedfromEasySetup == true && !blnDisposed)
            {
                // CloseActivex runs before Cleanup because Cleanup disposes objSvItems and sets it
                // to null.
                objSvItems.CloseActivex(strInvokeID);
            }
            // Runs even when the view was not closed above, so every release path ends with the
            // references dropped.
            Cleanup();
            // Always reports readiness to release, including when Cleanup caught an exception.
            return true;
        }

        #endregion

        #region Others

        /// <summary>
        /// Context Sensitive help ID  
        /// </summary>
        int IContextHelp.ContextHelpID
        {
            get
            {
                // Fixed help context ID returned to the host for this view.
                return 1049;
            }
        }

        /// <summary>
        /// Event handler for  the main window help request
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="hlpevent">Help Event arguments</param>
        private void onHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                // Before SetAppletItemManagRef or after Cleanup, objSvItems is null; the
                // NullReferenceException is caught below and only traced.
                string strPath = objSvItems.FetchHelpFileName();
                // The country code is converted to an integer for the help call, while the culture
                // code paths pass it to CultureInfo as is.
                objHelp.ShowHelp(this, System.Convert.ToInt32(objAlwaysView.GetCountryCode), strPath);
            }
            catch (System.IO.IOException ex)
            {
                // A missing or unreadable help file is traced and no help is shown.
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, @"Exception:" + ex.Message);
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, @"Stack Trace :" + ex.StackTrace);
            }
            catch (System.NullReferenceException ex)
            {
                // Null references from an unbound view are traced, so a help press never leaves
                // this handler with an exception.
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, @"Exception:" + ex.Message);
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, @"Stack Trace :" + ex.StackTrace);
            }
        }

        #endregion

    }
}
