/*
 * A WinForms panel that shows wired-link diagnostics for a device attached to an adapter: packet
 * counters, two I/O status flags and sub-device identity fields. The constructor builds the layout
 * and then narrows the text columns. ApplyDWiredResources must be called with a non-null view
 * before UpdateIOstatus, UpdateValues or either button handler runs, because all of them use the
 * stored objAlwaysView. The host pushes values in through UpdateValues and UpdateIOstatus. The two
 * buttons start named sequences through the same view and trace the outcome.
 */
using DRAVEVIO.DTM500.Library;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
namespace CYSAVIK
{
	public class Dwired : UserControl
	{
		internal DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;
		private const string strComponentName = "EVTAREN WL HART Diagnosis-Hart Connection";
		private IContainer components;
		private GroupBox grpCommunication;
		private GroupBox grpIOstatus;
		private GroupBox grpSubInfo;
		private Button butResetCounter;
		private Label lblDetectedDevice;
		private Button butResetMapping;
		private CustomLabelControl objDWDuplicate;
		private CustomLabelControl objDWListchanged;
		private DTGLabelTextUnit dtgNamurStatus;
		private DTGLabelTextUnit dtgLostCounter;
		private DTGLabelTextUnit dtgLabelTextUnit4;
		private DTGLabelTextUnit dtgLabelTextUnit5;
		private DTGLabelTextUnit dtgLabelTextUnit6;
		private DTGLabelTextUnit dtgLabelTextUnit7;
		private DTGLabelTextUnit dtgLabelTextUnit8;
		private DTGLabel dtgLabel1;
		private Label lblSTX;
		private Label lblACK;
		private Label lblCaptionACK;
		private Label lblCaptionSTX;
		private ToolTip toolTip1;
		private IAlwaysView objAlwaysView;
		internal CultureInfo objCurrentCultureInfo;
		/// <summary>
		/// Holds the result of the latest StartSequence call from either button handler.
		/// </summary>
		private GeneralCodes retCode;
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new Container();
			this.grpCommunication = new GroupBox();
			this.lblCaptionSTX = new Label();
			this.lblCaptionACK = new Label();
			this.lblACK = new Label();
			this.lblSTX = new Label();
			this.dtgLostCounter = new DTGLabelTextUnit();
			this.dtgNamurStatus = new DTGLabelTextUnit();
			this.butResetCounter = new Button();
			this.grpIOstatus = new GroupBox();
			this.dtgLabel1 = new DTGLabel();
			this.lblDetectedDevice = new Label();
			this.butResetMapping = new Button();
			this.objDWDuplicate = new CustomLabelControl();
			this.objDWListchanged = new CustomLabelControl();
			this.grpSubInfo = new GroupBox();
			this.dtgLabelTextUnit5 = new DTGLabelTextUnit();
			this.dtgLabelTextUnit8 = new DTGLabelTextUnit();
			this.dtgLabelTextUnit7 = new DTGLabelTextUnit();
			this.dtgLabelTextUnit6 = new DTGLabelTextUnit();
			this.dtgLabelTextUnit4 = new DTGLabelTextUnit();
			this.toolTip1 = new ToolTip(this.components);
			this.grpCommunication.SuspendLayout();
			this.grpIOstatus.SuspendLayout();
			this.grpSubInfo.SuspendLayout();
			base.SuspendLayout();
			this.grpCommunication.Controls.Add(this.lblCaptionSTX);
			this.grpCommunication.Controls.Add(this.lblCaptionACK);
			this.grpCommunication.Controls.Add(this.lblACK);
			this.grpCommunication.Controls.Add(this.lblSTX);
			this.grpCommunication.Controls.Add(this.dtgLostCounter);
			this.grpCommunication.Controls.Add(this.dtgNamurStatus);
			this.grpCommunication.Controls.Add(this.butResetCounter);
			this.grpCommunication.Location = new System.Drawing.Point(17, 12);
			this.grpCommunication.Name = "grpCommunication";
			this.grpCommunication.Size = new System.Drawing.Size(355, 135);
			this.grpCommunication.TabIndex = 0;
			this.grpCommunication.TabStop = false;
			this.grpCommunication.Text = "DWIRED_COMMUNICATION";
			this.lblCaptionSTX.AutoSize = true;
			this.lblCaptionSTX.Location = new System.Drawing.Point(9, 37);
			this.lblCaptionSTX.Name = "lblCaptionSTX";
			this.lblCaptionSTX.Size = new System.Drawing.Size(53, 13);
			this.lblCaptionSTX.TabIndex = 8;
			this.lblCaptionSTX.Text = "DW_STX";
			this.toolTip1.SetToolTip(this.lblCaptionSTX, "Packets transmitted to attached device");
			this.lblCaptionACK.AutoSize = true;
			this.lblCaptionACK.Location = new System.Drawing.Point(9, 55);
			this.lblCaptionACK.Name = "lblCaptionACK";
			this.lblCaptionACK.Size = new System.Drawing.Size(53, 13);
			this.lblCaptionACK.TabIndex = 7;
			this.lblCaptionACK.Text = "DW_ACK";
			this.toolTip1.SetToolTip(this.lblCaptionACK, "Packets received from attached device");
			this.lblACK.AutoSize = true;
			this.lblACK.Location = new System.Drawing.Point(198, 58);
			this.lblACK.Name = "lblACK";
			this.lblACK.Size = new System.Drawing.Size(13, 13);
			this.lblACK.TabIndex = 6;
			this.lblACK.Text = "0";
			this.toolTip1.SetToolTip(this.lblACK, "Packets received from attached device");
			this.lblSTX.AutoSize = true;
			this.lblSTX.Location = new System.Drawing.Point(198, 39);
			this.lblSTX.Name = "lblSTX";
			this.lblSTX.Size = new System.Drawing.Size(13, 13);
			this.lblSTX.TabIndex = 5;
			this.lblSTX.Text = "3";
			this.toolTip1.SetToolTip(this.lblSTX, "Packets transmitted to attached device");
			this.dtgLostCounter.AcceptsReturn = false;
			this.dtgLostCounter.AlignmentLabel = ContentAlignment.MiddleLeft;
			this.dtgLostCounter.AlignmentUnit = ContentAlignment.MiddleLeft;
			this.dtgLostCounter.AutoCompleteMode = AutoCompleteMode.None;
			this.dtgLostCounter.AutoCompleteSource = AutoCompleteSource.None;
			this.dtgLostCounter.AutoSize = true;
			this.dtgLostCounter.BackColorControl = SystemColors.Window;
			this.dtgLostCounter.BorderStyle = BorderStyle.Fixed3D;
			this.dtgLostCounter.CaptionLabel = "DW_LOSTCOUNTER";
			this.dtgLostCounter.CaptionUnit = null;
			this.dtgLostCounter.CharacterCasing = CharacterCasing.Normal;
			this.dtgLostCounter.CycleTimeText = 3;
			this.dtgLostCounter.CycleTimeUnit = 0;
			this.dtgLostCounter.HideSelection = true;
			this.dtgLostCounter.LabelTextId = "DW_LOSTCOUNTER";
			this.dtgLostCounter.LeftLabel = 0;
			this.dtgLostCounter.LeftText = 190;
			this.dtgLostCounter.LeftUnit = 518;
			this.dtgLostCounter.Lines = new string[0];
			this.dtgLostCounter.Location = new System.Drawing.Point(8, 75);
			this.dtgLostCounter.MaxLength = 25;
			this.dtgLostCounter.MaxLimt = "";
			this.dtgLostCounter.MinLimt = "";
			this.dtgLostCounter.Multiline = false;
			this.dtgLostCounter.Name = "dtgLostCounter";
			this.dtgLostCounter.ObjectNameDispVal = "";
			this.dtgLostCounter.ObjectNameText = "instrument_conn_lost_cnt";
			this.dtgLostCounter.ObjectNameUnit = "";
			this.dtgLostCounter.PasswordChar = '\0';
			this.dtgLostCounter.ReadOnly = false;
			this.dtgLostCounter.RegisterStatusText = false;
			this.dtgLostCounter.RegisterStatusUnit = false;
			this.dtgLostCounter.ScrollBars = ScrollBars.Both;
			this.dtgLostCounter.SetIcon = ParameterIcon.Invalid;
			this.dtgLostCounter.SetPrecision = 0;
			this.dtgLostCounter.ShowIcon = false;
			this.dtgLostCounter.Size = new System.Drawing.Size(513, 20);
			this.dtgLostCounter.SuppressResize = true;
			this.dtgLostCounter.TabIndex = 5;
			this.dtgLostCounter.TextAlign = HorizontalAlignment.Left;
			this.dtgLostCounter.TextWidth = 322;
			this.dtgLostCounter.ToolTipIcon = null;
			this.dtgLostCounter.ToolTipText = "TSub_device_lost_counter";
			this.dtgLostCounter.UnitTextId = "";
			this.dtgLostCounter.UseSystemPasswordChar = false;
			this.dtgLostCounter.VisibleLabel = true;
			this.dtgLostCounter.VisibleUnit = false;
			this.dtgLostCounter.WidthLabel = 160;
			this.dtgLostCounter.WidthUnit = 59;
			this.dtgLostCounter.WordWrap = true;
			this.dtgNamurStatus.AcceptsReturn = false;
			this.dtgNamurStatus.AlignmentLabel = ContentAlignment.MiddleLeft;
			this.dtgNamurStatus.AlignmentUnit = ContentAlignment.MiddleLeft;
			this.dtgNamurStatus.AutoCompleteMode = AutoCompleteMode.None;
			this.dtgNamurStatus.AutoCompleteSource = AutoCompleteSource.None;
			this.dtgNamurStatus.AutoSize = true;
			this.dtgNamurStatus.BackColorControl = SystemColors.Window;
			this.dtgNamurStatus.BorderStyle = BorderStyle.Fixed3D;
			this.dtgNamurStatus.CaptionLabel = "DW_CommunicationQuality";
			this.dtgNamurStatus.CaptionUnit = "";
			this.dtgNamurStatus.CharacterCasing = CharacterCasing.Normal;
			this.dtgNamurStatus.CycleTimeText = 3;
			this.dtgNamurStatus.CycleTimeUnit = 0;
			this.dtgNamurStatus.HideSelection = true;
			this.dtgNamurStatus.LabelTextId = "DW_CommunicationQuality";
			this.dtgNamurStatus.LeftLabel = 0;
			this.dtgNamurStatus.LeftText = 190;
			this.dtgNamurStatus.LeftUnit = 256;
			this.dtgNamurStatus.Lines = new string[0];
			this.dtgNamurStatus.Location = new System.Drawing.Point(8, 15);
			this.dtgNamurStatus.MaxLength = 25;
			this.dtgNamurStatus.MaxLimt = "";
			this.dtgNamurStatus.MinLimt = "";
			this.dtgNamurStatus.Multiline = false;
			this.dtgNamurStatus.Name = "dtgNamurStatus";
			this.dtgNamurStatus.ObjectNameDispVal = "";
			this.dtgNamurStatus.ObjectNameText = "Instrument_Comm_Quality";
			this.dtgNamurStatus.ObjectNameUnit = "";
			this.dtgNamurStatus.PasswordChar = '\0';
			this.dtgNamurStatus.ReadOnly = false;
			this.dtgNamurStatus.RegisterStatusText = false;
			this.dtgNamurStatus.RegisterStatusUnit = false;
			this.dtgNamurStatus.ScrollBars = ScrollBars.Both;
			this.dtgNamurStatus.SetIcon = ParameterIcon.Invalid;
			this.dtgNamurStatus.SetPrecision = 0;
			this.dtgNamurStatus.ShowIcon = false;
			this.dtgNamurStatus.Size = new System.Drawing.Size(276, 20);
			this.dtgNamurStatus.SuppressResize = true;
			this.dtgNamurStatus.TabIndex = 5;
			this.dtgNamurStatus.TextAlign = HorizontalAlignment.Left;
			this.dtgNamurStatus.TextWidth = 60;
			this.dtgNamurStatus.ToolTipIcon = null;
			this.dtgNamurStatus.ToolTipText = "";
			this.dtgNamurStatus.UnitTextId = "";
			this.dtgNamurStatus.UseSystemPasswordChar = false;
			this.dtgNamurStatus.VisibleLabel = true;
			this.dtgNamurStatus.VisibleUnit = true;
			this.dtgNamurStatus.WidthLabel = 160;
			this.dtgNamurStatus.WidthUnit = 20;
			this.dtgNamurStatus.WordWrap = true;
			this.butResetCounter.Location = new System.Drawing.Point(9, 103);
			this.butResetCounter.Name = "butResetCounter";
			this.butResetCounter.Size = new System.Drawing.Size(198, 23);
			this.butResetCounter.TabIndex = 4;
			this.butResetCounter.Text = "DW_RESETCOUNTER";
			this.toolTip1.SetToolTip(this.butResetCounter, "Date when a host has reset the Sub device lost counter");
			this.butResetCounter.UseVisualStyleBackColor = true;
			this.butResetCounter.Click += new EventHandler(this.butResetCounter_Click);
			this.grpIOstatus.Controls.Add(this.dtgLabel1);
			this.grpIOstatus.Controls.Add(this.lblDetectedDevice);
			this.grpIOstatus.Controls.Add(this.butResetMapping);
			this.grpIOstatus.Controls.Add(this.objDWDuplicate);
			this.grpIOstatus.Controls.Add(this.objDWListchanged);
			this.grpIOstatus.Location = new System.Drawing.Point(17, 152);
			this.grpIOstatus.Name = "grpIOstatus";
			this.grpIOstatus.Size = new System.Drawing.Size(355, 110);
			this.grpIOstatus.TabIndex = 1;
			this.grpIOstatus.TabStop = false;
			this.grpIOstatus.Text = "DWIRED_IOSTATUS";
			this.dtgLabel1.AutoSize = true;
			this.dtgLabel1.Caption = "dtgLabel1";
			this.dtgLabel1.LabelTextID = "";
			this.dtgLabel1.Location = new System.Drawing.Point(196, 62);
			this.dtgLabel1.Name = "dtgLabel1";
			this.dtgLabel1.ObjectNameLabel = "devices_detected";
			this.dtgLabel1.SetPrecision = 0;
			this.dtgLabel1.Size = new System.Drawing.Size(54, 13);
			this.dtgLabel1.TabIndex = 10;
			this.dtgLabel1.Text = "dtgLabel1";
			this.dtgLabel1.ToolTipTextID = "";
			this.dtgLabel1.MouseHover += new EventHandler(this.lblDetectedDevice_MouseHover);
			this.lblDetectedDevice.AutoSize = true;
			this.lblDetectedDevice.Location = new System.Drawing.Point(8, 62);
			this.lblDetectedDevice.Name = "lblDetectedDevice";
			this.lblDetectedDevice.Size = new System.Drawing.Size(106, 13);
			this.lblDetectedDevice.TabIndex = 6;
			this.lblDetectedDevice.Text = "SD_DeviceDetected";
			this.toolTip1.SetToolTip(this.lblDetectedDevice, "Indicates, that a secondary master (e.g. hand held) has been detected by the adapter on the wired HART interface");
			this.lblDetectedDevice.MouseHover += new EventHandler(this.lblDetectedDevice_MouseHover);
			this.butResetMapping.Location = new System.Drawing.Point(8, 81);
			this.butResetMapping.Name = "butResetMapping";
			this.butResetMapping.Size = new System.Drawing.Size(198, 24);
			this.butResetMapping.TabIndex = 5;
			this.butResetMapping.Text = "DW_RESETMAPPING";
			this.toolTip1.SetToolTip(this.butResetMapping, "This method forces the sub-device mapping information to be re-read from the field device for all supported burst and event messages.");
			this.butResetMapping.UseVisualStyleBackColor = true;
			this.butResetMapping.Click += new EventHandler(this.butResetMapping_Click);
			this.objDWDuplicate.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.objDWDuplicate.Location = new System.Drawing.Point(8, 38);
			this.objDWDuplicate.Name = "objDWDuplicate";
			this.objDWDuplicate.Size = new System.Drawing.Size(273, 26);
			this.objDWDuplicate.TabIndex = 1;
			this.objDWListchanged.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.objDWListchanged.Location = new System.Drawing.Point(8, 17);
			this.objDWListchanged.Name = "objDWListchanged";
			this.objDWListchanged.Size = new System.Drawing.Size(273, 24);
			this.objDWListchanged.TabIndex = 0;
			this.grpSubInfo.Controls.Add(this.dtgLabelTextUnit5);
			this.grpSubInfo.Controls.Add(this.dtgLabelTextUnit8);
			this.grpSubInfo.Controls.Add(this.dtgLabelTextUnit7);
			this.grpSubInfo.Controls.Add(this.dtgLabelTextUnit6);
			this.grpSubInfo.Controls.Add(this.dtgLabelTextUnit4);
			this.grpSubInfo.Location = new System.Drawing.Point(17, 266);
			this.grpSubInfo.Name = "grpSubInfo";
			this.grpSubInfo.Size = new System.Drawing.Size(355, 129);
			this.grpSubInfo.TabIndex = 2;
			this.grpSubInfo.TabStop = false;
			this.grpSubInfo.Text = "DWIRED_SubInfo";
			this.dtgLabelTextUnit5.AcceptsReturn = false;
			this.dtgLabelTextUnit5.AlignmentLabel = ContentAlignment.MiddleLeft;
			this.dtgLabelTextUnit5.AlignmentUnit = ContentAlignment.MiddleLeft;
			this.dtgLabelTextUnit5.AutoCompleteMode = AutoCompleteMode.None;
			this.dtgLabelTextUnit5.AutoCompleteSource = AutoCompleteSource.None;
			this.dtgLabelTextUnit5.AutoSize = true;
			this.dtgLabelTextUnit5.BackColorControl = SystemColors.Window;
			this.dtgLabelTextUnit5.BorderStyle = BorderStyle.Fixed3D;
			this.dtgLabelTextUnit5.CaptionLabel = "DW_SDLONGTAG";
			this.dtgLabelTextUnit5.CaptionUnit = null;
			this.dtgLabelTextUnit5.CharacterCasing = CharacterCasing.Normal;
			this.dtgLabelTextUnit5.CycleTimeText = 0;
			this.dtgLabelTextUnit5.CycleTimeUnit = 0;
			this.dtgLabelTextUnit5.HideSelection = true;
			this.dtgLabelTextUnit5.LabelTextId = "DW_SDLONGTAG";
			this.dtgLabelTextUnit5.LeftLabel = 0;
			this.dtgLabelTextUnit5.LeftText = 190;
			this.dtgLabelTextUnit5.LeftUnit = 448;
			this.dtgLabelTextUnit5.Lines = new string[0];
			this.dtgLabelTextUnit5.Location = new System.Drawing.Point(8, 95);
			this.dtgLabelTextUnit5.MaxLength = 25;
			this.dtgLabelTextUnit5.MaxLimt = "";
			this.dtgLabelTextUnit5.MinLimt = "";
			this.dtgLabelTextUnit5.Multiline = false;
			this.dtgLabelTextUnit5.Name = "dtgLabelTextUnit5";
			this.dtgLabelTextUnit5.ObjectNameDispVal = "";
			this.dtgLabelTextUnit5.ObjectNameText = "sd_long_tag";
			this.dtgLabelTextUnit5.ObjectNameUnit = "";
			this.dtgLabelTextUnit5.PasswordChar = '\0';
			this.dtgLabelTextUnit5.ReadOnly = false;
			this.dtgLabelTextUnit5.RegisterStatusText = false;
			this.dtgLabelTextUnit5.RegisterStatusUnit = false;
			this.dtgLabelTextUnit5.ScrollBars = ScrollBars.Both;
			this.dtgLabelTextUnit5.SetIcon = ParameterIcon.Invalid;
			this.dtgLabelTextUnit5.SetPrecision = 0;
			this.dtgLabelTextUnit5.ShowIcon = false;
			this.dtgLabelTextUnit5.Size = new System.Drawing.Size(442, 20);
			this.dtgLabelTextUnit5.SuppressResize = true;
			this.dtgLabelTextUnit5.TabIndex = 5;
			this.dtgLabelTextUnit5.TextAlign = HorizontalAlignment.Left;
			this.dtgLabelTextUnit5.TextWidth = 252;
			this.dtgLabelTextUnit5.ToolTipIcon = null;
			this.dtgLabelTextUnit5.ToolTipText = "Tag of device attached to adapter.";
			this.dtgLabelTextUnit5.UnitTextId = "";
			this.dtgLabelTextUnit5.UseSystemPasswordChar = false;
			this.dtgLabelTextUnit5.VisibleLabel = true;
			this.dtgLabelTextUnit5.VisibleUnit = false;
			this.dtgLabelTextUnit5.WidthLabel = 160;
			this.dtgLabelTextUnit5.WidthUnit = 49;
			this.dtgLabelTextUnit5.WordWrap = true;
			this.dtgLabelTextUnit8.AcceptsReturn = false;
			this.dtgLabelTextUnit8.AlignmentLabel = ContentAlignment.MiddleLeft;
			this.dtgLabelTextUnit8.AlignmentUnit = ContentAlignment.MiddleLeft;
			this.dtgLabelTextUnit8.AutoCompleteMode = AutoCompleteMode.None;
			this.dtgLabelTextUnit8.AutoCompleteSource = AutoCompleteSource.None;
			this.dtgLabelTextUnit8.AutoSize = true;
			this.dtgLabelTextUnit8.BackColorControl = SystemColors.Window;
			this.dtgLabelTextUnit8.BorderStyle = BorderStyle.Fixed3D;
			this.dtgLabelTextUnit8.CaptionLabel = "DW_SDHARTREV";
			this.dtgLabelTextUnit8.CaptionUnit = null;
			this.dtgLabelTextUnit8.CharacterCasing = CharacterCasing.Normal;
			this.dtgLabelTextUnit8.CycleTimeText = 0;
			this.dtgLabelTextUnit8.CycleTimeUnit = 0;
			this.dtgLabelTextUnit8.HideSelection = true;
			this.dtgLabelTextUnit8.LabelTextId = "DW_SDHARTREV";
			this.dtgLabelTextUnit8.LeftLabel = 0;
			this.dtgLabelTextUnit8.LeftText = 190;
			this.dtgLabelTextUnit8.LeftUnit = 448;
			this.dtgLabelTextUnit8.Lines = new string[0];
			this.dtgLabelTextUnit8.Location = new System.Drawing.Point(8, 75);
			this.dtgLabelTextUnit8.MaxLength = 25;
			this.dtgLabelTextUnit8.MaxLimt = "";
			this.dtgLabelTextUnit8.MinLimt = "";
			this.dtgLabelTextUnit8.Multiline = false;
			this.dtgLabelTextUnit8.Name = "dtgLabelTextUnit8";
			this.dtgLabelTextUnit8.ObjectNameDispVal = "";
			this.dtgLabelTextUnit8.ObjectNameText = "sd_uni_cmd_rev";
			this.dtgLabelTextUnit8.ObjectNameUnit = "";
			this.dtgLabelTextUnit8.PasswordChar = '\0';
			this.dtgLabelTextUnit8.ReadOnly = false;
			this.dtgLabelTextUnit8.RegisterStatusText = false;
			this.dtgLabelTextUnit8.RegisterStatusUnit = false;
			this.dtgLabelTextUnit8.ScrollBars = ScrollBars.Both;
			this.dtgLabelTextUnit8.SetIcon = ParameterIcon.Invalid;
			this.dtgLabelTextUnit8.SetPrecision = 0;
			this.dtgLabelTextUnit8.ShowIcon = false;
			this.dtgLabelTextUnit8.Size = new System.Drawing.Size(442, 20);
			this.dtgLabelTextUnit8.SuppressResize = true;
			this.dtgLabelTextUnit8.TabIndex = 5;
			this.dtgLabelTextUnit8.TextAlign = HorizontalAlignment.Left;
			this.dtgLabelTextUnit8.TextWidth = 252;
			this.dtgLabelTextUnit8.ToolTipIcon = null;
			this.dtgLabelTextUnit8.ToolTipText = "HART revision suported by attached device.";
			this.dtgLabelTextUnit8.UnitTextId = "";
			this.dtgLabelTextUnit8.UseSystemPasswordChar = false;
			this.dtgLabelTextUnit8.VisibleLabel = true;
			this.dtgLabelTextUnit8.VisibleUnit = false;
			this.dtgLabelTextUnit8.WidthLabel = 160;
			this.dtgLabelTextUnit8.WidthUnit = 49;
			this.dtgLabelTextUnit8.WordWrap = true;
			this.dtgLabelTextUnit7.AcceptsReturn = false;
			this.dtgLabelTextUnit7.AlignmentLabel = ContentAlignment.MiddleLeft;
			this.dtgLabelTextUnit7.AlignmentUnit = ContentAlignment.MiddleLeft;
			this.dtgLabelTextUnit7.AutoCompleteMode = AutoCompleteMode.None;
			this.dtgLabelTextUnit7.AutoCompleteSource = AutoCompleteSource.None;
			this.dtgLabelTextUnit7.AutoSize = true;
			this.dtgLabelTextUnit7.BackColorControl = SystemColors.Window;
			this.dtgLabelTextUnit7.BorderStyle = BorderStyle.Fixed3D;
			this.dtgLabelTextUnit7.CaptionLabel = "DW_SDDEVID";
			this.dtgLabelTextUnit7.CaptionUnit = null;
			this.dtgLabelTextUnit7.CharacterCasing = CharacterCasing.Normal;
			this.dtgLabelTextUnit7.CycleTimeText = 0;
			this.dtgLabelTextUnit7.CycleTimeUnit = 0;
			this.dtgLabelTextUnit7.HideSelection = true;
			this.dtgLabelTextUnit7.LabelTextId = "DW_SDDEVID";
			this.dtgLabelTextUnit7.LeftLabel = 0;
			this.dtgLabelTextUnit7.LeftText = 190;
			this.dtgLabelTextUnit7.LeftUnit = 448;
			this.dtgLabelTextUnit7.Lines = new string[0];
			this.dtgLabelTextUnit7.Location = new System.Drawing.Point(8, 55);
			this.dtgLabelTextUnit7.MaxLength = 25;
			this.dtgLabelTextUnit7.MaxLimt = "";
			this.dtgLabelTextUnit7.MinLimt = "";
			this.dtgLabelTextUnit7.Multiline = false;
			this.dtgLabelTextUnit7.Name = "dtgLabelTextUnit7";
			this.dtgLabelTextUnit7.ObjectNameDispVal = "";
			this.dtgLabelTextUnit7.ObjectNameText = "sd_dev_id";
			this.dtgLabelTextUnit7.ObjectNameUnit = "";
			this.dtgLabelTextUnit7.PasswordChar = '\0';
			this.dtgLabelTextUnit7.ReadOnly = false;
			this.dtgLabelTextUnit7.RegisterStatusText = false;
			this.dtgLabelTextUnit7.RegisterStatusUnit = false;
			this.dtgLabelTextUnit7.ScrollBars = ScrollBars.Both;
			this.dtgLabelTextUnit7.SetIcon = ParameterIcon.Invalid;
			this.dtgLabelTextUnit7.SetPrecision = 0;
			this.dtgLabelTextUnit7.ShowIcon = false;
			this.dtgLabelTextUnit7.Size = new System.Drawing.Size(442, 20);
			this.dtgLabelTextUnit7.SuppressResize = true;
			this.dtgLabelTextUnit7.TabIndex = 5;
			this.dtgLabelTextUnit7.TextAlign = HorizontalAlignment.Left;
			this.dtgLabelTextUnit7.TextWidth = 252;
			this.dtgLabelTextUnit7.ToolTipIcon = null;
			this.dtgLabelTextUnit7.ToolTipText = "Device ID of device attached to adapter.";
			this.dtgLabelTextUnit7.UnitTextId = "";
			this.dtgLabelTextUnit7.UseSystemPasswordChar = false;
			this.dtgLabelTextUnit7.VisibleLabel = true;
			this.dtgLabelTextUnit7.VisibleUnit = false;
			this.dtgLabelTextUnit7.WidthLabel = 160;
			this.dtgLabelTextUnit7.WidthUnit = 49;
			this.dtgLabelTextUnit7.WordWrap = true;
			this.dtgLabelTextUnit6.AcceptsReturn = false;
			this.dtgLabelTextUnit6.AlignmentLabel = ContentAlignment.MiddleLeft;
			this.dtgLabelTextUnit6.AlignmentUnit = ContentAlignment.MiddleLeft;
			this.dtgLabelTextUnit6.AutoCompleteMode = AutoCompleteMode.None;
			this.dtgLabelTextUnit6.AutoCompleteSource = AutoCompleteSource.None;
			this.dtgLabelTextUnit6.AutoSize = true;
			this.dtgLabelTextUnit6.BackColorControl = SystemColors.Window;
			this.dtgLabelTextUnit6.BorderStyle = BorderStyle.Fixed3D;
			this.dtgLabelTextUnit6.CaptionLabel = "IDENTIFY_DEVICE";
			this.dtgLabelTextUnit6.CaptionUnit = null;
			this.dtgLabelTextUnit6.CharacterCasing = CharacterCasing.Normal;
			this.dtgLabelTextUnit6.CycleTimeText = 0;
			this.dtgLabelTextUnit6.CycleTimeUnit = 0;
			this.dtgLabelTextUnit6.HideSelection = true;
			this.dtgLabelTextUnit6.LabelTextId = "IDENTIFY_DEVICE";
			this.dtgLabelTextUnit6.LeftLabel = 0;
			this.dtgLabelTextUnit6.LeftText = 190;
			this.dtgLabelTextUnit6.LeftUnit = 448;
			this.dtgLabelTextUnit6.Lines = new string[0];
			this.dtgLabelTextUnit6.Location = new System.Drawing.Point(8, 35);
			this.dtgLabelTextUnit6.MaxLength = 25;
			this.dtgLabelTextUnit6.MaxLimt = "";
			this.dtgLabelTextUnit6.MinLimt = "";
			this.dtgLabelTextUnit6.Multiline = false;
			this.dtgLabelTextUnit6.Name = "dtgLabelTextUnit6";
			this.dtgLabelTextUnit6.ObjectNameDispVal = "";
			this.dtgLabelTextUnit6.ObjectNameText = "sd_expanded_dev_type";
			this.dtgLabelTextUnit6.ObjectNameUnit = "";
			this.dtgLabelTextUnit6.PasswordChar = '\0';
			this.dtgLabelTextUnit6.ReadOnly = false;
			this.dtgLabelTextUnit6.RegisterStatusText = false;
			this.dtgLabelTextUnit6.RegisterStatusUnit = false;
			this.dtgLabelTextUnit6.ScrollBars = ScrollBars.Both;
			this.dtgLabelTextUnit6.SetIcon = ParameterIcon.Invalid;
			this.dtgLabelTextUnit6.SetPrecision = 0;
			this.dtgLabelTextUnit6.ShowIcon = false;
			this.dtgLabelTextUnit6.Size = new System.Drawing.Size(442, 20);
			this.dtgLabelTextUnit6.SuppressResize = true;
			this.dtgLabelTextUnit6.TabIndex = 5;
			this.dtgLabelTextUnit6.TextAlign = HorizontalAlignment.Left;
			this.dtgLabelTextUnit6.TextWidth = 252;
			this.dtgLabelTextUnit6.ToolTipIcon = null;
			this.dtgLabelTextUnit6.ToolTipText = "Device type of device attached to adapter.";
			this.dtgLabelTextUnit6.UnitTextId = "";
			this.dtgLabelTextUnit6.UseSystemPasswordChar = false;
			this.dtgLabelTextUnit6.VisibleLabel = true;
			this.dtgLabelTextUnit6.VisibleUnit = false;
			this.dtgLabelTextUnit6.WidthLabel = 160;
			this.dtgLabelTextUnit6.WidthUnit = 49;
			this.dtgLabelTextUnit6.WordWrap = true;
			this.dtgLabelTextUnit4.AcceptsReturn = false;
			this.dtgLabelTextUnit4.AlignmentLabel = ContentAlignment.MiddleLeft;
			this.dtgLabelTextUnit4.AlignmentUnit = ContentAlignment.MiddleLeft;
			this.dtgLabelTextUnit4.AutoCompleteMode = AutoCompleteMode.None;
			this.dtgLabelTextUnit4.AutoCompleteSource = AutoCompleteSource.None;
			this.dtgLabelTextUnit4.AutoSize = true;
			this.dtgLabelTextUnit4.BackColorControl = SystemColors.Window;
			this.dtgLabelTextUnit4.BorderStyle = BorderStyle.Fixed3D;
			this.dtgLabelTextUnit4.CaptionLabel = "DW_SDMFRID";
			this.dtgLabelTextUnit4.CaptionUnit = null;
			this.dtgLabelTextUnit4.CharacterCasing = CharacterCasing.Normal;
			this.dtgLabelTextUnit4.CycleTimeText = 0;
			this.dtgLabelTextUnit4.CycleTimeUnit = 0;
			this.dtgLabelTextUnit4.HideSelection = true;
			this.dtgLabelTextUnit4.LabelTextId = "DW_SDMFRID";
			this.dtgLabelTextUnit4.LeftLabel = 0;
			this.dtgLabelTextUnit4.LeftText = 190;
			this.dtgLabelTextUnit4.LeftUnit = 434;
			this.dtgLabelTextUnit4.Lines = new string[0];
			this.dtgLabelTextUnit4.Location = new System.Drawing.Point(8, 15);
			this.dtgLabelTextUnit4.MaxLength = 25;
			this.dtgLabelTextUnit4.MaxLimt = "";
			this.dtgLabelTextUnit4.MinLimt = "";
			this.dtgLabelTextUnit4.Multiline = false;
			this.dtgLabelTextUnit4.Name = "dtgLabelTextUnit4";
			this.dtgLabelTextUnit4.ObjectNameDispVal = "";
			this.dtgLabelTextUnit4.ObjectNameText = "sd_manufacture_id";
			this.dtgLabelTextUnit4.ObjectNameUnit = "";
			this.dtgLabelTextUnit4.PasswordChar = '\0';
			this.dtgLabelTextUnit4.ReadOnly = false;
			this.dtgLabelTextUnit4.RegisterStatusText = false;
			this.dtgLabelTextUnit4.RegisterStatusUnit = false;
			this.dtgLabelTextUnit4.ScrollBars = ScrollBars.Both;
			this.dtgLabelTextUnit4.SetIcon = ParameterIcon.Invalid;
			this.dtgLabelTextUnit4.SetPrecision = 1;
			this.dtgLabelTextUnit4.ShowIcon = false;
			this.dtgLabelTextUnit4.Size = new System.Drawing.Size(429, 20);
			this.dtgLabelTextUnit4.SuppressResize = true;
			this.dtgLabelTextUnit4.TabIndex = 5;
			this.dtgLabelTextUnit4.TextAlign = HorizontalAlignment.Left;
			this.dtgLabelTextUnit4.TextWidth = 238;
			this.dtgLabelTextUnit4.ToolTipIcon = null;
			this.dtgLabelTextUnit4.ToolTipText = "Manufacture ID of device attached to adapter.";
			this.dtgLabelTextUnit4.UnitTextId = "";
			this.dtgLabelTextUnit4.UseSystemPasswordChar = false;
			this.dtgLabelTextUnit4.VisibleLabel = true;
			this.dtgLabelTextUnit4.VisibleUnit = false;
			this.dtgLabelTextUnit4.WidthLabel = 160;
			this.dtgLabelTextUnit4.WidthUnit = 47;
			this.dtgLabelTextUnit4.WordWrap = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.grpSubInfo);
			base.Controls.Add(this.grpIOstatus);
			base.Controls.Add(this.grpCommunication);
			base.Name = "Dwired";
			base.Size = new System.Drawing.Size(385, 411);
			this.grpCommunication.ResumeLayout(false);
			this.grpCommunication.PerformLayout();
			this.grpIOstatus.ResumeLayout(false);
			this.grpIOstatus.PerformLayout();
			this.grpSubInfo.ResumeLayout(false);
			this.grpSubInfo.PerformLayout();
			base.ResumeLayout(false);
		}
		public Dwired()
		{
			this.InitializeComponent();
			// Overrides the designer widths (for example 322 for the lost counter and 238 for
			// manufacturer ID) with 130. This has to follow InitializeComponent, since the
			// controls do not exist before it.
			this.dtgLabelTextUnit4.TextWidth = 130;
			this.dtgLabelTextUnit6.TextWidth = 130;
			this.dtgLabelTextUnit7.TextWidth = 130;
			this.dtgLabelTextUnit8.TextWidth = 130;
			this.dtgLabelTextUnit5.TextWidth = 130;
			this.dtgLostCounter.TextWidth = 130;
		}
		public void ApplyDWiredResources(IAlwaysView objAlwaysView)
		{
			// With a null view nothing is stored and the designer's resource keys stay as
			// captions, so later calls that use objAlwaysView would fail.
			if (objAlwaysView != null)
			{
				this.objAlwaysView = objAlwaysView;
				this.grpCommunication.Text = objAlwaysView.LoadResString("DWIRED_COMMUNICATION");
				this.butResetCounter.Text = objAlwaysView.LoadResString("DW_RESETCOUNTER");
				this.grpIOstatus.Text = objAlwaysView.LoadResString("DWIRED_IOSTATUS");
				this.objDWDuplicate.Text = objAlwaysView.LoadResString("SD_Duplicate");
				this.objDWListchanged.Text = objAlwaysView.LoadResString("SD_ListChanged");
				this.lblDetectedDevice.Text = objAlwaysView.LoadResString("SD_DeviceDetected");
				this.butResetMapping.Text = objAlwaysView.LoadResString("DW_RESETMAPPING");
				this.grpSubInfo.Text = objAlwaysView.LoadResString("DWIRED_SubInfo");
				this.lblCaptionACK.Text = objAlwaysView.LoadResString("DW_ACK");
				this.lblCaptionSTX.Text = objAlwaysView.LoadResString("DW_STX");
			}
		}
		internal void UpdateIOstatus(object objValue)
		{
			// The culture is rebuilt from the view's country code on every update.
			this.objCurrentCultureInfo = new CultureInfo(this.objAlwaysView.GetCountryCode);
			// Bit 0 of the byte sets the list-changed box and bit 1 sets the duplicate box. For
			// example, 3 checks both, and 2 checks only duplicate.
			this.objDWListchanged.Checked = Convert.ToBoolean(Convert.ToByte(objValue, this.objCurrentCultureInfo) & 1);
			this.objDWDuplicate.Checked = Convert.ToBoolean(Convert.ToByte(objValue, this.objCurrentCultureInfo) & 2);
		}
		internal void UpdateValues(string p, object objValue)
		{
			this.objCurrentCultureInfo = new CultureInfo(this.objAlwaysView.GetCountryCode);
			string text = p;
			if (text != null)
			{
				// Only these two parameter names are handled; any other name, or null, leaves both
				// labels unchanged.
				if (!(text == "stat_STX_cnt"))
				{
					if (!(text == "stat_ACK_cnt"))
					{
						return;
					}
					this.lblACK.Text = Convert.ToString(objValue, this.objCurrentCultureInfo);
				}
				else
				{
					this.lblSTX.Text = Convert.ToString(objValue, this.objCurrentCultureInfo);
				}
			}
		}
		private void lblDetectedDevice_MouseHover(object sender, EventArgs e)
		{
			// Both the caption label and dtgLabel1 route their hover here, and this replaces
			// whatever tooltip the hovered control had.
			string toolTip = "1st detected device is Adapter itself.";
			this.toolTip1.SetToolTip((Control)sender, toolTip);
		}
		private void butResetMapping_Click(object sender, EventArgs e)
		{
			// Any code other than S_OK is traced with the code appended and the method returns
			// early; success is traced too.
			this.retCode = this.objAlwaysView.StartSequence("Download_DeviceMapping", true, false);
			if (this.retCode != GeneralCodes.S_OK)
			{
				this.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, " Error starting Sequence Download_DeviceMapping\nReason: " + this.retCode);
				return;
			}
			this.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Started Sequence Download_DeviceMapping succesfully");
		}
		private void butResetCounter_Click(object sender, EventArgs e)
		{
			// Follows the same start-and-trace pattern as the mapping reset, but starts the
			// counter-reset sequence.
			this.retCode = this.objAlwaysView.StartSequence("Download_Resetcounter", true, false);
			if (this.retCode != GeneralCodes.S_OK)
			{
				this.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, " Error starting Sequence Download_Resetcounter\nReason: " + this.retCode);
				return;
			}
			this.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Started Sequence Download_Resetcounter succesfully");
		}
	}
}
