namespace DRAVEVIO.DTM500.Library
{
  partial class DTGIdentify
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DTGIdentify));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.panelMainApp = new System.Windows.Forms.Panel();
      this.groupBoxOptional = new System.Windows.Forms.GroupBox();
      this.groupBoxMeasPt = new System.Windows.Forms.GroupBox();
      this.dtgLabelLongTag = new System.Windows.Forms.Label();
      this.dtgLTUlongTag = new DTGLabelTextUnit();
      this.dtgLabelTextUnitFinalAssem = new DTGLabelTextUnit();
      this.dtgLabelDescLb = new System.Windows.Forms.Label();
      this.dtgLabelMessLb = new System.Windows.Forms.Label();
      this.dtgLabelDateLb = new System.Windows.Forms.Label();
      this.dtgLabelCommLb = new System.Windows.Forms.Label();
      this.dtgLabelwrtProtection = new DTGLabel();
      this.dtgLabelWrtLb = new System.Windows.Forms.Label();
      this.dtgLabelAddress = new DTGLabel();
      this.dtgLabelAddLb = new System.Windows.Forms.Label();
      this.dtgLabelTextUnitDate = new DTGLabelTextUnit();
      this.dtgLabelTextUnitCommTag = new DTGLabelTextUnit();
      this.dtgLabelTextUnitDesc = new DTGLabelTextUnit();
      this.dtgLabelTextUnitMesg = new DTGLabelTextUnit();
      this.dtgLabelFinalAssNrLb = new System.Windows.Forms.Label();
      this.groupBoxAddDevRev = new System.Windows.Forms.GroupBox();
      this.dtgLabelHWRevision = new DTGLabel();
      this.dtgLabelSWRevision = new DTGLabel();
      this.dtgLabelHwRevLb = new System.Windows.Forms.Label();
      this.dtgLabelSwRevLb = new System.Windows.Forms.Label();
      this.groupBoxDevice = new System.Windows.Forms.GroupBox();
      this.dtgLblPB_FWRev = new DTGLabel();
      this.dtgLblPB_FWRev_lb = new DTGLabel();
      this.dtgLblPB_HWRev = new DTGLabel();
      this.dtgLblPB_HWRev_lb = new DTGLabel();
      this.dtgLabelHartRevision = new DTGLabel();
      this.dtgLabelMfr = new DTGLabel();
      this.dtgLabelDevRevision = new DTGLabel();
      this.dtgLabelDevType = new DTGLabel();
      this.dtgLabelDevSerialNo = new DTGLabel();
      this.dtgLabelOptional = new DTGLabel();
      this.dtgLabelDevId = new DTGLabel();
      this.dtgLabelHrtLb = new System.Windows.Forms.Label();
      this.dtgLabelMfLb = new System.Windows.Forms.Label();
      this.dtgLabelDevReLb = new System.Windows.Forms.Label();
      this.dtgLabelDevTyLb = new System.Windows.Forms.Label();
      this.dtgLabelDevSerLb = new System.Windows.Forms.Label();
      this.dtgLabelOpLb = new System.Windows.Forms.Label();
      this.dtgLabelDevIdLb = new System.Windows.Forms.Label();
      this.grpWarning = new System.Windows.Forms.GroupBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.pnlWarn = new System.Windows.Forms.Panel();
      this.lblWarning = new System.Windows.Forms.Label();
      this.dtgButtonControl1 = new DTGButtonControl();
      this.panelWindowName = new System.Windows.Forms.Panel();
      this.lblWindowName = new System.Windows.Forms.Label();
      this.panelStatus = new System.Windows.Forms.Panel();
      this.dtgStatusBar1 = new DTGStatusBar();
      this.tblLPMain = new System.Windows.Forms.TableLayoutPanel();
      this.dtgHeaderBar1 = new DTGHeaderBar();
      this.dtgCtrlItemHandler1 = new DTGCtrlItemHandler();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.tableLayoutPanel1.SuspendLayout();
      this.panelMainApp.SuspendLayout();
      this.groupBoxMeasPt.SuspendLayout();
      this.groupBoxAddDevRev.SuspendLayout();
      this.groupBoxDevice.SuspendLayout();
      this.grpWarning.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.pnlWarn.SuspendLayout();
      this.panelWindowName.SuspendLayout();
      this.panelStatus.SuspendLayout();
      this.tblLPMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AutoScroll = true;
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.panelMainApp, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.dtgButtonControl1, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.panelWindowName, 0, 0);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 117);
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(678, 561);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // panelMainApp
      // 
      this.panelMainApp.AutoScroll = true;
      this.panelMainApp.AutoScrollMargin = new System.Drawing.Size(0, 16);
      this.panelMainApp.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
      this.panelMainApp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelMainApp.Controls.Add(this.groupBoxOptional);
      this.panelMainApp.Controls.Add(this.groupBoxMeasPt);
      this.panelMainApp.Controls.Add(this.groupBoxAddDevRev);
      this.panelMainApp.Controls.Add(this.groupBoxDevice);
      this.panelMainApp.Controls.Add(this.grpWarning);
      this.panelMainApp.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelMainApp.Location = new System.Drawing.Point(0, 29);
      this.panelMainApp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.panelMainApp.Name = "panelMainApp";
      this.panelMainApp.Size = new System.Drawing.Size(678, 495);
      this.panelMainApp.TabIndex = 0;
      // 
      // groupBoxOptional
      // 
      this.groupBoxOptional.Location = new System.Drawing.Point(17, 398);
      this.groupBoxOptional.Margin = new System.Windows.Forms.Padding(0);
      this.groupBoxOptional.Name = "groupBoxOptional";
      this.groupBoxOptional.Size = new System.Drawing.Size(504, 73);
      this.groupBoxOptional.TabIndex = 3;
      this.groupBoxOptional.TabStop = false;
      this.groupBoxOptional.Text = "Optional";
      // 
      // groupBoxMeasPt
      // 
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelLongTag);
      this.groupBoxMeasPt.Controls.Add(this.dtgLTUlongTag);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelTextUnitFinalAssem);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelDescLb);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelMessLb);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelDateLb);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelCommLb);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelwrtProtection);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelWrtLb);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelAddress);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelAddLb);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelTextUnitDate);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelTextUnitCommTag);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelTextUnitDesc);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelTextUnitMesg);
      this.groupBoxMeasPt.Controls.Add(this.dtgLabelFinalAssNrLb);
      this.groupBoxMeasPt.Location = new System.Drawing.Point(17, 216);
      this.groupBoxMeasPt.Margin = new System.Windows.Forms.Padding(0);
      this.groupBoxMeasPt.Name = "groupBoxMeasPt";
      this.groupBoxMeasPt.Padding = new System.Windows.Forms.Padding(0);
      this.groupBoxMeasPt.Size = new System.Drawing.Size(504, 182);
      this.groupBoxMeasPt.TabIndex = 2;
      this.groupBoxMeasPt.TabStop = false;
      this.groupBoxMeasPt.Text = "Measuring Point";
      // 
      // dtgLabelLongTag
      // 
      this.dtgLabelLongTag.AutoEllipsis = true;
      this.dtgLabelLongTag.AutoSize = true;
      this.dtgLabelLongTag.Location = new System.Drawing.Point(8, 101);
      this.dtgLabelLongTag.Name = "dtgLabelLongTag";
      this.dtgLabelLongTag.Size = new System.Drawing.Size(50, 13);
      this.dtgLabelLongTag.TabIndex = 10;
      this.dtgLabelLongTag.Text = "LongTag";
      // 
      // dtgLTUlongTag
      // 
      this.dtgLTUlongTag.AcceptsReturn = false;
      this.dtgLTUlongTag.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLTUlongTag.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLTUlongTag.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
      this.dtgLTUlongTag.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
      this.dtgLTUlongTag.AutoSize = true;
      this.dtgLTUlongTag.BackColorControl = System.Drawing.SystemColors.Window;
      this.dtgLTUlongTag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dtgLTUlongTag.CaptionLabel = null;
      this.dtgLTUlongTag.CaptionUnit = null;
      this.dtgLTUlongTag.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.dtgLTUlongTag.CycleTimeText = ((short)(0));
      this.dtgLTUlongTag.CycleTimeUnit = ((short)(0));
      this.dtgLTUlongTag.HideSelection = true;
      this.dtgLTUlongTag.LabelTextId = "";
      this.dtgLTUlongTag.LeftLabel = 0;
      this.dtgLTUlongTag.LeftText = 24;
      this.dtgLTUlongTag.LeftUnit = 0;
      this.dtgLTUlongTag.Lines = new string[0];
      this.dtgLTUlongTag.Location = new System.Drawing.Point(120, 97);
      this.dtgLTUlongTag.MaxLength = 32767;
      this.dtgLTUlongTag.MaxLimt = "";
      this.dtgLTUlongTag.MinLimt = "";
      this.dtgLTUlongTag.Multiline = false;
      this.dtgLTUlongTag.Name = "dtgLTUlongTag";
      this.dtgLTUlongTag.ObjectNameDispVal = "";
      this.dtgLTUlongTag.ObjectNameText = "";
      this.dtgLTUlongTag.ObjectNameUnit = "Unit";
      this.dtgLTUlongTag.PasswordChar = '\0';
      this.dtgLTUlongTag.ReadOnly = false;
      this.dtgLTUlongTag.RegisterStatusText = false;
      this.dtgLTUlongTag.RegisterStatusUnit = false;
      this.dtgLTUlongTag.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.dtgLTUlongTag.SetIcon = ParameterIcon.None;
      this.dtgLTUlongTag.SetPrecision = 0;
      this.dtgLTUlongTag.ShowIcon = true;
      this.dtgLTUlongTag.Size = new System.Drawing.Size(372, 20);
      this.dtgLTUlongTag.SuppressResize = false;
      this.dtgLTUlongTag.TabIndex = 11;
      this.dtgLTUlongTag.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.dtgLTUlongTag.TextWidth = 348;
      this.dtgLTUlongTag.ToolTipIcon = null;
      this.dtgLTUlongTag.ToolTipText = null;
      this.dtgLTUlongTag.UnitTextId = "";
      this.dtgLTUlongTag.UseSystemPasswordChar = false;
      this.dtgLTUlongTag.VisibleLabel = false;
      this.dtgLTUlongTag.VisibleUnit = false;
      this.dtgLTUlongTag.WidthLabel = 126;
      this.dtgLTUlongTag.WidthUnit = 68;
      this.dtgLTUlongTag.WordWrap = true;
      // 
      // dtgLabelTextUnitFinalAssem
      // 
      this.dtgLabelTextUnitFinalAssem.AcceptsReturn = false;
      this.dtgLabelTextUnitFinalAssem.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLabelTextUnitFinalAssem.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLabelTextUnitFinalAssem.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
      this.dtgLabelTextUnitFinalAssem.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
      this.dtgLabelTextUnitFinalAssem.AutoSize = true;
      this.dtgLabelTextUnitFinalAssem.BackColorControl = System.Drawing.SystemColors.Window;
      this.dtgLabelTextUnitFinalAssem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dtgLabelTextUnitFinalAssem.CaptionLabel = null;
      this.dtgLabelTextUnitFinalAssem.CaptionUnit = null;
      this.dtgLabelTextUnitFinalAssem.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.dtgLabelTextUnitFinalAssem.CycleTimeText = ((short)(0));
      this.dtgLabelTextUnitFinalAssem.CycleTimeUnit = ((short)(0));
      this.dtgLabelTextUnitFinalAssem.HideSelection = true;
      this.dtgLabelTextUnitFinalAssem.LabelTextId = "";
      this.dtgLabelTextUnitFinalAssem.LeftLabel = 0;
      this.dtgLabelTextUnitFinalAssem.LeftText = 24;
      this.dtgLabelTextUnitFinalAssem.LeftUnit = 0;
      this.dtgLabelTextUnitFinalAssem.Lines = new string[0];
      this.dtgLabelTextUnitFinalAssem.Location = new System.Drawing.Point(373, 68);
      this.dtgLabelTextUnitFinalAssem.MaxLength = 32767;
      this.dtgLabelTextUnitFinalAssem.MaxLimt = "";
      this.dtgLabelTextUnitFinalAssem.MinLimt = "";
      this.dtgLabelTextUnitFinalAssem.Multiline = false;
      this.dtgLabelTextUnitFinalAssem.Name = "dtgLabelTextUnitFinalAssem";
      this.dtgLabelTextUnitFinalAssem.ObjectNameDispVal = "";
      this.dtgLabelTextUnitFinalAssem.ObjectNameText = "";
      this.dtgLabelTextUnitFinalAssem.ObjectNameUnit = "Unit";
      this.dtgLabelTextUnitFinalAssem.PasswordChar = '\0';
      this.dtgLabelTextUnitFinalAssem.ReadOnly = false;
      this.dtgLabelTextUnitFinalAssem.RegisterStatusText = false;
      this.dtgLabelTextUnitFinalAssem.RegisterStatusUnit = false;
      this.dtgLabelTextUnitFinalAssem.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.dtgLabelTextUnitFinalAssem.SetIcon = ParameterIcon.None;
      this.dtgLabelTextUnitFinalAssem.SetPrecision = 0;
      this.dtgLabelTextUnitFinalAssem.ShowIcon = true;
      this.dtgLabelTextUnitFinalAssem.Size = new System.Drawing.Size(119, 20);
      this.dtgLabelTextUnitFinalAssem.SuppressResize = false;
      this.dtgLabelTextUnitFinalAssem.TabIndex = 9;
      this.dtgLabelTextUnitFinalAssem.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.dtgLabelTextUnitFinalAssem.TextWidth = 95;
      this.dtgLabelTextUnitFinalAssem.ToolTipIcon = null;
      this.dtgLabelTextUnitFinalAssem.ToolTipText = null;
      this.dtgLabelTextUnitFinalAssem.UnitTextId = "";
      this.dtgLabelTextUnitFinalAssem.UseSystemPasswordChar = false;
      this.dtgLabelTextUnitFinalAssem.VisibleLabel = false;
      this.dtgLabelTextUnitFinalAssem.VisibleUnit = false;
      this.dtgLabelTextUnitFinalAssem.WidthLabel = 32;
      this.dtgLabelTextUnitFinalAssem.WidthUnit = 17;
      this.dtgLabelTextUnitFinalAssem.WordWrap = true;
      // 
      // dtgLabelDescLb
      // 
      this.dtgLabelDescLb.AutoSize = true;
      this.dtgLabelDescLb.Location = new System.Drawing.Point(8, 127);
      this.dtgLabelDescLb.Name = "dtgLabelDescLb";
      this.dtgLabelDescLb.Size = new System.Drawing.Size(60, 13);
      this.dtgLabelDescLb.TabIndex = 12;
      this.dtgLabelDescLb.Text = "Description";
      // 
      // dtgLabelMessLb
      // 
      this.dtgLabelMessLb.AutoSize = true;
      this.dtgLabelMessLb.Location = new System.Drawing.Point(8, 153);
      this.dtgLabelMessLb.Name = "dtgLabelMessLb";
      this.dtgLabelMessLb.Size = new System.Drawing.Size(50, 13);
      this.dtgLabelMessLb.TabIndex = 14;
      this.dtgLabelMessLb.Text = "Message";
      // 
      // dtgLabelDateLb
      // 
      this.dtgLabelDateLb.AutoSize = true;
      this.dtgLabelDateLb.Location = new System.Drawing.Point(8, 49);
      this.dtgLabelDateLb.Name = "dtgLabelDateLb";
      this.dtgLabelDateLb.Size = new System.Drawing.Size(30, 13);
      this.dtgLabelDateLb.TabIndex = 4;
      this.dtgLabelDateLb.Text = "Date";
      this.dtgLabelDateLb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // dtgLabelCommLb
      // 
      this.dtgLabelCommLb.AutoSize = true;
      this.dtgLabelCommLb.Location = new System.Drawing.Point(8, 75);
      this.dtgLabelCommLb.Name = "dtgLabelCommLb";
      this.dtgLabelCommLb.Size = new System.Drawing.Size(101, 13);
      this.dtgLabelCommLb.TabIndex = 6;
      this.dtgLabelCommLb.Text = "Communication Tag";
      this.dtgLabelCommLb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // dtgLabelwrtProtection
      // 
      this.dtgLabelwrtProtection.AutoSize = true;
      this.dtgLabelwrtProtection.Caption = "Yes";
      this.dtgLabelwrtProtection.LabelTextID = "";
      this.dtgLabelwrtProtection.Location = new System.Drawing.Point(395, 23);
      this.dtgLabelwrtProtection.Name = "dtgLabelwrtProtection";
      this.dtgLabelwrtProtection.ObjectNameLabel = "";
      this.dtgLabelwrtProtection.SetPrecision = 0;
      this.dtgLabelwrtProtection.Size = new System.Drawing.Size(25, 13);
      this.dtgLabelwrtProtection.TabIndex = 3;
      this.dtgLabelwrtProtection.Text = "Yes";
      this.dtgLabelwrtProtection.ToolTipTextID = "";
      this.dtgLabelwrtProtection.Visible = false;
      // 
      // dtgLabelWrtLb
      // 
      this.dtgLabelWrtLb.AutoSize = true;
      this.dtgLabelWrtLb.Location = new System.Drawing.Point(257, 23);
      this.dtgLabelWrtLb.Name = "dtgLabelWrtLb";
      this.dtgLabelWrtLb.Size = new System.Drawing.Size(83, 13);
      this.dtgLabelWrtLb.TabIndex = 2;
      this.dtgLabelWrtLb.Text = "Write Protection";
      this.dtgLabelWrtLb.Visible = false;
      // 
      // dtgLabelAddress
      // 
      this.dtgLabelAddress.Caption = "0";
      this.dtgLabelAddress.LabelTextID = "";
      this.dtgLabelAddress.Location = new System.Drawing.Point(142, 23);
      this.dtgLabelAddress.Name = "dtgLabelAddress";
      this.dtgLabelAddress.ObjectNameLabel = "&&private_PM&&Address";
      this.dtgLabelAddress.SetPrecision = 0;
      this.dtgLabelAddress.Size = new System.Drawing.Size(40, 13);
      this.dtgLabelAddress.TabIndex = 1;
      this.dtgLabelAddress.Text = "0";
      this.dtgLabelAddress.ToolTipTextID = "TOOLTIP_ADDRESS";
      // 
      // dtgLabelAddLb
      // 
      this.dtgLabelAddLb.AutoSize = true;
      this.dtgLabelAddLb.Location = new System.Drawing.Point(8, 23);
      this.dtgLabelAddLb.Name = "dtgLabelAddLb";
      this.dtgLabelAddLb.Size = new System.Drawing.Size(45, 13);
      this.dtgLabelAddLb.TabIndex = 0;
      this.dtgLabelAddLb.Text = "Address";
      // 
      // dtgLabelTextUnitDate
      // 
      this.dtgLabelTextUnitDate.AcceptsReturn = false;
      this.dtgLabelTextUnitDate.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLabelTextUnitDate.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLabelTextUnitDate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
      this.dtgLabelTextUnitDate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
      this.dtgLabelTextUnitDate.AutoSize = true;
      this.dtgLabelTextUnitDate.BackColorControl = System.Drawing.SystemColors.Window;
      this.dtgLabelTextUnitDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dtgLabelTextUnitDate.CaptionLabel = null;
      this.dtgLabelTextUnitDate.CaptionUnit = null;
      this.dtgLabelTextUnitDate.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.dtgLabelTextUnitDate.CycleTimeText = ((short)(0));
      this.dtgLabelTextUnitDate.CycleTimeUnit = ((short)(0));
      this.dtgLabelTextUnitDate.HideSelection = true;
      this.dtgLabelTextUnitDate.LabelTextId = "";
      this.dtgLabelTextUnitDate.LeftLabel = 0;
      this.dtgLabelTextUnitDate.LeftText = 24;
      this.dtgLabelTextUnitDate.LeftUnit = 0;
      this.dtgLabelTextUnitDate.Lines = new string[0];
      this.dtgLabelTextUnitDate.Location = new System.Drawing.Point(120, 45);
      this.dtgLabelTextUnitDate.MaxLength = 32767;
      this.dtgLabelTextUnitDate.MaxLimt = "";
      this.dtgLabelTextUnitDate.MinLimt = "";
      this.dtgLabelTextUnitDate.Multiline = false;
      this.dtgLabelTextUnitDate.Name = "dtgLabelTextUnitDate";
      this.dtgLabelTextUnitDate.ObjectNameDispVal = "";
      this.dtgLabelTextUnitDate.ObjectNameText = "";
      this.dtgLabelTextUnitDate.ObjectNameUnit = "";
      this.dtgLabelTextUnitDate.PasswordChar = '\0';
      this.dtgLabelTextUnitDate.ReadOnly = false;
      this.dtgLabelTextUnitDate.RegisterStatusText = false;
      this.dtgLabelTextUnitDate.RegisterStatusUnit = false;
      this.dtgLabelTextUnitDate.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.dtgLabelTextUnitDate.SetIcon = ParameterIcon.None;
      this.dtgLabelTextUnitDate.SetPrecision = 0;
      this.dtgLabelTextUnitDate.ShowIcon = true;
      this.dtgLabelTextUnitDate.Size = new System.Drawing.Size(119, 20);
      this.dtgLabelTextUnitDate.SuppressResize = false;
      this.dtgLabelTextUnitDate.TabIndex = 5;
      this.dtgLabelTextUnitDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.dtgLabelTextUnitDate.TextWidth = 95;
      this.dtgLabelTextUnitDate.ToolTipIcon = null;
      this.dtgLabelTextUnitDate.ToolTipText = null;
      this.dtgLabelTextUnitDate.UnitTextId = "";
      this.dtgLabelTextUnitDate.UseSystemPasswordChar = false;
      this.dtgLabelTextUnitDate.VisibleLabel = false;
      this.dtgLabelTextUnitDate.VisibleUnit = false;
      this.dtgLabelTextUnitDate.WidthLabel = 32;
      this.dtgLabelTextUnitDate.WidthUnit = 17;
      this.dtgLabelTextUnitDate.WordWrap = true;
      // 
      // dtgLabelTextUnitCommTag
      // 
      this.dtgLabelTextUnitCommTag.AcceptsReturn = false;
      this.dtgLabelTextUnitCommTag.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLabelTextUnitCommTag.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLabelTextUnitCommTag.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
      this.dtgLabelTextUnitCommTag.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
      this.dtgLabelTextUnitCommTag.AutoSize = true;
      this.dtgLabelTextUnitCommTag.BackColorControl = System.Drawing.SystemColors.Window;
      this.dtgLabelTextUnitCommTag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dtgLabelTextUnitCommTag.CaptionLabel = null;
      this.dtgLabelTextUnitCommTag.CaptionUnit = null;
      this.dtgLabelTextUnitCommTag.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.dtgLabelTextUnitCommTag.CycleTimeText = ((short)(0));
      this.dtgLabelTextUnitCommTag.CycleTimeUnit = ((short)(0));
      this.dtgLabelTextUnitCommTag.HideSelection = true;
      this.dtgLabelTextUnitCommTag.LabelTextId = "";
      this.dtgLabelTextUnitCommTag.LeftLabel = 0;
      this.dtgLabelTextUnitCommTag.LeftText = 24;
      this.dtgLabelTextUnitCommTag.LeftUnit = 0;
      this.dtgLabelTextUnitCommTag.Lines = new string[0];
      this.dtgLabelTextUnitCommTag.Location = new System.Drawing.Point(120, 71);
      this.dtgLabelTextUnitCommTag.MaxLength = 32767;
      this.dtgLabelTextUnitCommTag.MaxLimt = "";
      this.dtgLabelTextUnitCommTag.MinLimt = "";
      this.dtgLabelTextUnitCommTag.Multiline = false;
      this.dtgLabelTextUnitCommTag.Name = "dtgLabelTextUnitCommTag";
      this.dtgLabelTextUnitCommTag.ObjectNameDispVal = "";
      this.dtgLabelTextUnitCommTag.ObjectNameText = "";
      this.dtgLabelTextUnitCommTag.ObjectNameUnit = "Unit";
      this.dtgLabelTextUnitCommTag.PasswordChar = '\0';
      this.dtgLabelTextUnitCommTag.ReadOnly = false;
      this.dtgLabelTextUnitCommTag.RegisterStatusText = false;
      this.dtgLabelTextUnitCommTag.RegisterStatusUnit = false;
      this.dtgLabelTextUnitCommTag.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.dtgLabelTextUnitCommTag.SetIcon = ParameterIcon.None;
      this.dtgLabelTextUnitCommTag.SetPrecision = 0;
      this.dtgLabelTextUnitCommTag.ShowIcon = true;
      this.dtgLabelTextUnitCommTag.Size = new System.Drawing.Size(119, 20);
      this.dtgLabelTextUnitCommTag.SuppressResize = false;
      this.dtgLabelTextUnitCommTag.TabIndex = 7;
      this.dtgLabelTextUnitCommTag.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.dtgLabelTextUnitCommTag.TextWidth = 95;
      this.dtgLabelTextUnitCommTag.ToolTipIcon = null;
      this.dtgLabelTextUnitCommTag.ToolTipText = null;
      this.dtgLabelTextUnitCommTag.UnitTextId = "";
      this.dtgLabelTextUnitCommTag.UseSystemPasswordChar = false;
      this.dtgLabelTextUnitCommTag.VisibleLabel = false;
      this.dtgLabelTextUnitCommTag.VisibleUnit = false;
      this.dtgLabelTextUnitCommTag.WidthLabel = 32;
      this.dtgLabelTextUnitCommTag.WidthUnit = 17;
      this.dtgLabelTextUnitCommTag.WordWrap = true;
      // 
      // dtgLabelTextUnitDesc
      // 
      this.dtgLabelTextUnitDesc.AcceptsReturn = false;
      this.dtgLabelTextUnitDesc.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLabelTextUnitDesc.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLabelTextUnitDesc.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
      this.dtgLabelTextUnitDesc.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
      this.dtgLabelTextUnitDesc.AutoSize = true;
      this.dtgLabelTextUnitDesc.BackColorControl = System.Drawing.SystemColors.Window;
      this.dtgLabelTextUnitDesc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dtgLabelTextUnitDesc.CaptionLabel = null;
      this.dtgLabelTextUnitDesc.CaptionUnit = null;
      this.dtgLabelTextUnitDesc.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.dtgLabelTextUnitDesc.CycleTimeText = ((short)(0));
      this.dtgLabelTextUnitDesc.CycleTimeUnit = ((short)(0));
      this.dtgLabelTextUnitDesc.HideSelection = true;
      this.dtgLabelTextUnitDesc.LabelTextId = "";
      this.dtgLabelTextUnitDesc.LeftLabel = 0;
      this.dtgLabelTextUnitDesc.LeftText = 24;
      this.dtgLabelTextUnitDesc.LeftUnit = 0;
      this.dtgLabelTextUnitDesc.Lines = new string[0];
      this.dtgLabelTextUnitDesc.Location = new System.Drawing.Point(120, 123);
      this.dtgLabelTextUnitDesc.MaxLength = 32767;
      this.dtgLabelTextUnitDesc.MaxLimt = "";
      this.dtgLabelTextUnitDesc.MinLimt = "";
      this.dtgLabelTextUnitDesc.Multiline = false;
      this.dtgLabelTextUnitDesc.Name = "dtgLabelTextUnitDesc";
      this.dtgLabelTextUnitDesc.ObjectNameDispVal = "";
      this.dtgLabelTextUnitDesc.ObjectNameText = "";
      this.dtgLabelTextUnitDesc.ObjectNameUnit = "Unit";
      this.dtgLabelTextUnitDesc.PasswordChar = '\0';
      this.dtgLabelTextUnitDesc.ReadOnly = false;
      this.dtgLabelTextUnitDesc.RegisterStatusText = false;
      this.dtgLabelTextUnitDesc.RegisterStatusUnit = false;
      this.dtgLabelTextUnitDesc.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.dtgLabelTextUnitDesc.SetIcon = ParameterIcon.None;
      this.dtgLabelTextUnitDesc.SetPrecision = 0;
      this.dtgLabelTextUnitDesc.ShowIcon = true;
      this.dtgLabelTextUnitDesc.Size = new System.Drawing.Size(372, 20);
      this.dtgLabelTextUnitDesc.SuppressResize = false;
      this.dtgLabelTextUnitDesc.TabIndex = 13;
      this.dtgLabelTextUnitDesc.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.dtgLabelTextUnitDesc.TextWidth = 348;
      this.dtgLabelTextUnitDesc.ToolTipIcon = null;
      this.dtgLabelTextUnitDesc.ToolTipText = null;
      this.dtgLabelTextUnitDesc.UnitTextId = "";
      this.dtgLabelTextUnitDesc.UseSystemPasswordChar = false;
      this.dtgLabelTextUnitDesc.VisibleLabel = false;
      this.dtgLabelTextUnitDesc.VisibleUnit = false;
      this.dtgLabelTextUnitDesc.WidthLabel = 126;
      this.dtgLabelTextUnitDesc.WidthUnit = 68;
      this.dtgLabelTextUnitDesc.WordWrap = true;
      // 
      // dtgLabelTextUnitMesg
      // 
      this.dtgLabelTextUnitMesg.AcceptsReturn = false;
      this.dtgLabelTextUnitMesg.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLabelTextUnitMesg.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLabelTextUnitMesg.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
      this.dtgLabelTextUnitMesg.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
      this.dtgLabelTextUnitMesg.AutoSize = true;
      this.dtgLabelTextUnitMesg.BackColorControl = System.Drawing.SystemColors.Window;
      this.dtgLabelTextUnitMesg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dtgLabelTextUnitMesg.CaptionLabel = null;
      this.dtgLabelTextUnitMesg.CaptionUnit = null;
      this.dtgLabelTextUnitMesg.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.dtgLabelTextUnitMesg.CycleTimeText = ((short)(0));
      this.dtgLabelTextUnitMesg.CycleTimeUnit = ((short)(0));
      this.dtgLabelTextUnitMesg.HideSelection = true;
      this.dtgLabelTextUnitMesg.LabelTextId = "";
      this.dtgLabelTextUnitMesg.LeftLabel = 0;
      this.dtgLabelTextUnitMesg.LeftText = 24;
      this.dtgLabelTextUnitMesg.LeftUnit = 0;
      this.dtgLabelTextUnitMesg.Lines = new string[0];
      this.dtgLabelTextUnitMesg.Location = new System.Drawing.Point(120, 149);
      this.dtgLabelTextUnitMesg.MaxLength = 32767;
      this.dtgLabelTextUnitMesg.MaxLimt = "";
      this.dtgLabelTextUnitMesg.MinLimt = "";
      this.dtgLabelTextUnitMesg.Multiline = false;
      this.dtgLabelTextUnitMesg.Name = "dtgLabelTextUnitMesg";
      this.dtgLabelTextUnitMesg.ObjectNameDispVal = "";
      this.dtgLabelTextUnitMesg.ObjectNameText = "";
      this.dtgLabelTextUnitMesg.ObjectNameUnit = "Unit";
      this.dtgLabelTextUnitMesg.PasswordChar = '\0';
      this.dtgLabelTextUnitMesg.ReadOnly = false;
      this.dtgLabelTextUnitMesg.RegisterStatusText = false;
      this.dtgLabelTextUnitMesg.RegisterStatusUnit = false;
      this.dtgLabelTextUnitMesg.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.dtgLabelTextUnitMesg.SetIcon = ParameterIcon.None;
      this.dtgLabelTextUnitMesg.SetPrecision = 0;
      this.dtgLabelTextUnitMesg.ShowIcon = true;
      this.dtgLabelTextUnitMesg.Size = new System.Drawing.Size(372, 20);
      this.dtgLabelTextUnitMesg.SuppressResize = false;
      this.dtgLabelTextUnitMesg.TabIndex = 15;
      this.dtgLabelTextUnitMesg.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.dtgLabelTextUnitMesg.TextWidth = 348;
      this.dtgLabelTextUnitMesg.ToolTipIcon = null;
      this.dtgLabelTextUnitMesg.ToolTipText = null;
      this.dtgLabelTextUnitMesg.UnitTextId = "";
      this.dtgLabelTextUnitMesg.UseSystemPasswordChar = false;
      this.dtgLabelTextUnitMesg.VisibleLabel = false;
      this.dtgLabelTextUnitMesg.VisibleUnit = false;
      this.dtgLabelTextUnitMesg.WidthLabel = 126;
      this.dtgLabelTextUnitMesg.WidthUnit = 68;
      this.dtgLabelTextUnitMesg.WordWrap = true;
      // 
      // dtgLabelFinalAssNrLb
      // 
      this.dtgLabelFinalAssNrLb.AutoEllipsis = true;
      this.dtgLabelFinalAssNrLb.Location = new System.Drawing.Point(257, 68);
      this.dtgLabelFinalAssNrLb.Name = "dtgLabelFinalAssNrLb";
      this.dtgLabelFinalAssNrLb.Size = new System.Drawing.Size(136, 20);
      this.dtgLabelFinalAssNrLb.TabIndex = 8;
      this.dtgLabelFinalAssNrLb.Text = "Final Assembly Number";
      this.dtgLabelFinalAssNrLb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.dtgLabelFinalAssNrLb.MouseEnter += new System.EventHandler(this.dtgLabelFinalAssNrLb_MouseEnter);
      // 
      // groupBoxAddDevRev
      // 
      this.groupBoxAddDevRev.Controls.Add(this.dtgLabelHWRevision);
      this.groupBoxAddDevRev.Controls.Add(this.dtgLabelSWRevision);
      this.groupBoxAddDevRev.Controls.Add(this.dtgLabelHwRevLb);
      this.groupBoxAddDevRev.Controls.Add(this.dtgLabelSwRevLb);
      this.groupBoxAddDevRev.Location = new System.Drawing.Point(17, 148);
      this.groupBoxAddDevRev.Margin = new System.Windows.Forms.Padding(0);
      this.groupBoxAddDevRev.Name = "groupBoxAddDevRev";
      this.groupBoxAddDevRev.Padding = new System.Windows.Forms.Padding(0);
      this.groupBoxAddDevRev.Size = new System.Drawing.Size(504, 65);
      this.groupBoxAddDevRev.TabIndex = 1;
      this.groupBoxAddDevRev.TabStop = false;
      this.groupBoxAddDevRev.Text = "Additional Device revision";
      // 
      // dtgLabelHWRevision
      // 
      this.dtgLabelHWRevision.AutoSize = true;
      this.dtgLabelHWRevision.Caption = "00.00.00";
      this.dtgLabelHWRevision.LabelTextID = "";
      this.dtgLabelHWRevision.Location = new System.Drawing.Point(142, 20);
      this.dtgLabelHWRevision.Name = "dtgLabelHWRevision";
      this.dtgLabelHWRevision.ObjectNameLabel = "";
      this.dtgLabelHWRevision.SetPrecision = 0;
      this.dtgLabelHWRevision.Size = new System.Drawing.Size(49, 13);
      this.dtgLabelHWRevision.TabIndex = 1;
      this.dtgLabelHWRevision.Text = "00.00.00";
      this.dtgLabelHWRevision.ToolTipTextID = "";
      // 
      // dtgLabelSWRevision
      // 
      this.dtgLabelSWRevision.AutoSize = true;
      this.dtgLabelSWRevision.Caption = "00.00.00";
      this.dtgLabelSWRevision.LabelTextID = "";
      this.dtgLabelSWRevision.Location = new System.Drawing.Point(142, 42);
      this.dtgLabelSWRevision.Name = "dtgLabelSWRevision";
      this.dtgLabelSWRevision.ObjectNameLabel = "";
      this.dtgLabelSWRevision.SetPrecision = 0;
      this.dtgLabelSWRevision.Size = new System.Drawing.Size(49, 13);
      this.dtgLabelSWRevision.TabIndex = 3;
      this.dtgLabelSWRevision.Text = "00.00.00";
      this.dtgLabelSWRevision.ToolTipTextID = "";
      // 
      // dtgLabelHwRevLb
      // 
      this.dtgLabelHwRevLb.AutoSize = true;
      this.dtgLabelHwRevLb.Location = new System.Drawing.Point(7, 20);
      this.dtgLabelHwRevLb.Name = "dtgLabelHwRevLb";
      this.dtgLabelHwRevLb.Size = new System.Drawing.Size(92, 13);
      this.dtgLabelHwRevLb.TabIndex = 0;
      this.dtgLabelHwRevLb.Text = "Hardware revision";
      // 
      // dtgLabelSwRevLb
      // 
      this.dtgLabelSwRevLb.AutoSize = true;
      this.dtgLabelSwRevLb.Location = new System.Drawing.Point(7, 42);
      this.dtgLabelSwRevLb.Name = "dtgLabelSwRevLb";
      this.dtgLabelSwRevLb.Size = new System.Drawing.Size(88, 13);
      this.dtgLabelSwRevLb.TabIndex = 2;
      this.dtgLabelSwRevLb.Text = "Software revision";
      // 
      // groupBoxDevice
      // 
      this.groupBoxDevice.Controls.Add(this.dtgLblPB_FWRev);
      this.groupBoxDevice.Controls.Add(this.dtgLblPB_FWRev_lb);
      this.groupBoxDevice.Controls.Add(this.dtgLblPB_HWRev);
      this.groupBoxDevice.Controls.Add(this.dtgLblPB_HWRev_lb);
      this.groupBoxDevice.Controls.Add(this.dtgLabelHartRevision);
      this.groupBoxDevice.Controls.Add(this.dtgLabelMfr);
      this.groupBoxDevice.Controls.Add(this.dtgLabelDevRevision);
      this.groupBoxDevice.Controls.Add(this.dtgLabelDevType);
      this.groupBoxDevice.Controls.Add(this.dtgLabelDevSerialNo);
      this.groupBoxDevice.Controls.Add(this.dtgLabelOptional);
      this.groupBoxDevice.Controls.Add(this.dtgLabelDevId);
      this.groupBoxDevice.Controls.Add(this.dtgLabelHrtLb);
      this.groupBoxDevice.Controls.Add(this.dtgLabelMfLb);
      this.groupBoxDevice.Controls.Add(this.dtgLabelDevReLb);
      this.groupBoxDevice.Controls.Add(this.dtgLabelDevTyLb);
      this.groupBoxDevice.Controls.Add(this.dtgLabelDevSerLb);
      this.groupBoxDevice.Controls.Add(this.dtgLabelOpLb);
      this.groupBoxDevice.Controls.Add(this.dtgLabelDevIdLb);
      this.groupBoxDevice.Location = new System.Drawing.Point(17, 11);
      this.groupBoxDevice.Margin = new System.Windows.Forms.Padding(0);
      this.groupBoxDevice.Name = "groupBoxDevice";
      this.groupBoxDevice.Size = new System.Drawing.Size(504, 134);
      this.groupBoxDevice.TabIndex = 0;
      this.groupBoxDevice.TabStop = false;
      this.groupBoxDevice.Text = "Device";
      // 
      // dtgLblPB_FWRev
      // 
      this.dtgLblPB_FWRev.AutoSize = true;
      this.dtgLblPB_FWRev.Caption = "0.0.0";
      this.dtgLblPB_FWRev.LabelTextID = "";
      this.dtgLblPB_FWRev.Location = new System.Drawing.Point(143, 89);
      this.dtgLblPB_FWRev.Name = "dtgLblPB_FWRev";
      this.dtgLblPB_FWRev.ObjectNameLabel = "";
      this.dtgLblPB_FWRev.SetPrecision = 0;
      this.dtgLblPB_FWRev.Size = new System.Drawing.Size(31, 13);
      this.dtgLblPB_FWRev.TabIndex = 7;
      this.dtgLblPB_FWRev.Text = "0.0.0";
      this.dtgLblPB_FWRev.ToolTipTextID = "";
      // 
      // dtgLblPB_FWRev_lb
      // 
      this.dtgLblPB_FWRev_lb.AutoSize = true;
      this.dtgLblPB_FWRev_lb.Caption = "Firmware revision:";
      this.dtgLblPB_FWRev_lb.LabelTextID = "";
      this.dtgLblPB_FWRev_lb.Location = new System.Drawing.Point(8, 89);
      this.dtgLblPB_FWRev_lb.Name = "dtgLblPB_FWRev_lb";
      this.dtgLblPB_FWRev_lb.ObjectNameLabel = "";
      this.dtgLblPB_FWRev_lb.SetPrecision = 0;
      this.dtgLblPB_FWRev_lb.Size = new System.Drawing.Size(91, 13);
      this.dtgLblPB_FWRev_lb.TabIndex = 6;
      this.dtgLblPB_FWRev_lb.Text = "Firmware revision:";
      this.dtgLblPB_FWRev_lb.ToolTipTextID = "";
      // 
      // dtgLblPB_HWRev
      // 
      this.dtgLblPB_HWRev.AutoSize = true;
      this.dtgLblPB_HWRev.Caption = "0.0.0";
      this.dtgLblPB_HWRev.LabelTextID = "";
      this.dtgLblPB_HWRev.Location = new System.Drawing.Point(143, 67);
      this.dtgLblPB_HWRev.Name = "dtgLblPB_HWRev";
      this.dtgLblPB_HWRev.ObjectNameLabel = "";
      this.dtgLblPB_HWRev.SetPrecision = 0;
      this.dtgLblPB_HWRev.Size = new System.Drawing.Size(31, 13);
      this.dtgLblPB_HWRev.TabIndex = 5;
      this.dtgLblPB_HWRev.Text = "0.0.0";
      this.dtgLblPB_HWRev.ToolTipTextID = "";
      // 
      // dtgLblPB_HWRev_lb
      // 
      this.dtgLblPB_HWRev_lb.AutoSize = true;
      this.dtgLblPB_HWRev_lb.Caption = "Hardware revision:";
      this.dtgLblPB_HWRev_lb.LabelTextID = "";
      this.dtgLblPB_HWRev_lb.Location = new System.Drawing.Point(8, 67);
      this.dtgLblPB_HWRev_lb.Name = "dtgLblPB_HWRev_lb";
      this.dtgLblPB_HWRev_lb.ObjectNameLabel = "";
      this.dtgLblPB_HWRev_lb.SetPrecision = 0;
      this.dtgLblPB_HWRev_lb.Size = new System.Drawing.Size(95, 13);
      this.dtgLblPB_HWRev_lb.TabIndex = 4;
      this.dtgLblPB_HWRev_lb.Text = "Hardware revision:";
      this.dtgLblPB_HWRev_lb.ToolTipTextID = "";
      // 
      // dtgLabelHartRevision
      // 
      this.dtgLabelHartRevision.AutoSize = true;
      this.dtgLabelHartRevision.Caption = "01";
      this.dtgLabelHartRevision.LabelTextID = "";
      this.dtgLabelHartRevision.Location = new System.Drawing.Point(395, 89);
      this.dtgLabelHartRevision.Name = "dtgLabelHartRevision";
      this.dtgLabelHartRevision.ObjectNameLabel = "";
      this.dtgLabelHartRevision.SetPrecision = 0;
      this.dtgLabelHartRevision.Size = new System.Drawing.Size(19, 13);
      this.dtgLabelHartRevision.TabIndex = 15;
      this.dtgLabelHartRevision.Text = "01";
      this.dtgLabelHartRevision.ToolTipTextID = "";
      // 
      // dtgLabelMfr
      // 
      this.dtgLabelMfr.AutoSize = true;
      this.dtgLabelMfr.Caption = "DRAVEVIO";
      this.dtgLabelMfr.LabelTextID = "";
      this.dtgLabelMfr.Location = new System.Drawing.Point(143, 23);
      this.dtgLabelMfr.Name = "dtgLabelMfr";
      this.dtgLabelMfr.ObjectNameLabel = "";
      this.dtgLabelMfr.SetPrecision = 0;
      this.dtgLabelMfr.Size = new System.Drawing.Size(28, 13);
      this.dtgLabelMfr.TabIndex = 1;
      this.dtgLabelMfr.Text = "DRAVEVIO";
      this.dtgLabelMfr.ToolTipTextID = "";
      // 
      // dtgLabelDevRevision
      // 
      this.dtgLabelDevRevision.AutoSize = true;
      this.dtgLabelDevRevision.Caption = "01";
      this.dtgLabelDevRevision.LabelTextID = "";
      this.dtgLabelDevRevision.Location = new System.Drawing.Point(395, 67);
      this.dtgLabelDevRevision.Name = "dtgLabelDevRevision";
      this.dtgLabelDevRevision.ObjectNameLabel = "";
      this.dtgLabelDevRevision.SetPrecision = 0;
      this.dtgLabelDevRevision.Size = new System.Drawing.Size(19, 13);
      this.dtgLabelDevRevision.TabIndex = 13;
      this.dtgLabelDevRevision.Text = "01";
      this.dtgLabelDevRevision.ToolTipTextID = "";
      // 
      // dtgLabelDevType
      // 
      this.dtgLabelDevType.AutoSize = true;
      this.dtgLabelDevType.Caption = "Device Type";
      this.dtgLabelDevType.LabelTextID = "";
      this.dtgLabelDevType.Location = new System.Drawing.Point(143, 45);
      this.dtgLabelDevType.Name = "dtgLabelDevType";
      this.dtgLabelDevType.ObjectNameLabel = "";
      this.dtgLabelDevType.SetPrecision = 0;
      this.dtgLabelDevType.Size = new System.Drawing.Size(68, 13);
      this.dtgLabelDevType.TabIndex = 3;
      this.dtgLabelDevType.Text = "Device Type";
      this.dtgLabelDevType.ToolTipTextID = "";
      // 
      // dtgLabelDevSerialNo
      // 
      this.dtgLabelDevSerialNo.AutoSize = true;
      this.dtgLabelDevSerialNo.Caption = "00";
      this.dtgLabelDevSerialNo.LabelTextID = "";
      this.dtgLabelDevSerialNo.Location = new System.Drawing.Point(395, 45);
      this.dtgLabelDevSerialNo.Name = "dtgLabelDevSerialNo";
      this.dtgLabelDevSerialNo.ObjectNameLabel = "";
      this.dtgLabelDevSerialNo.SetPrecision = 0;
      this.dtgLabelDevSerialNo.Size = new System.Drawing.Size(19, 13);
      this.dtgLabelDevSerialNo.TabIndex = 11;
      this.dtgLabelDevSerialNo.Text = "00";
      this.dtgLabelDevSerialNo.ToolTipTextID = "";
      // 
      // dtgLabelOptional
      // 
      this.dtgLabelOptional.AutoSize = true;
      this.dtgLabelOptional.Caption = "Optional";
      this.dtgLabelOptional.LabelTextID = "";
      this.dtgLabelOptional.Location = new System.Drawing.Point(142, 111);
      this.dtgLabelOptional.Name = "dtgLabelOptional";
      this.dtgLabelOptional.ObjectNameLabel = "";
      this.dtgLabelOptional.SetPrecision = 0;
      this.dtgLabelOptional.Size = new System.Drawing.Size(46, 13);
      this.dtgLabelOptional.TabIndex = 17;
      this.dtgLabelOptional.Text = "Optional";
      this.dtgLabelOptional.ToolTipTextID = "";
      // 
      // dtgLabelDevId
      // 
      this.dtgLabelDevId.AutoSize = true;
      this.dtgLabelDevId.Caption = "0x";
      this.dtgLabelDevId.LabelTextID = "";
      this.dtgLabelDevId.Location = new System.Drawing.Point(395, 23);
      this.dtgLabelDevId.Name = "dtgLabelDevId";
      this.dtgLabelDevId.ObjectNameLabel = "";
      this.dtgLabelDevId.SetPrecision = 0;
      this.dtgLabelDevId.Size = new System.Drawing.Size(18, 13);
      this.dtgLabelDevId.TabIndex = 9;
      this.dtgLabelDevId.Text = "0x";
      this.dtgLabelDevId.ToolTipTextID = "";
      // 
      // dtgLabelHrtLb
      // 
      this.dtgLabelHrtLb.AutoSize = true;
      this.dtgLabelHrtLb.Location = new System.Drawing.Point(258, 89);
      this.dtgLabelHrtLb.Name = "dtgLabelHrtLb";
      this.dtgLabelHrtLb.Size = new System.Drawing.Size(81, 13);
      this.dtgLabelHrtLb.TabIndex = 14;
      this.dtgLabelHrtLb.Text = "HART Revision";
      // 
      // dtgLabelMfLb
      // 
      this.dtgLabelMfLb.AutoSize = true;
      this.dtgLabelMfLb.Location = new System.Drawing.Point(8, 23);
      this.dtgLabelMfLb.Name = "dtgLabelMfLb";
      this.dtgLabelMfLb.Size = new System.Drawing.Size(70, 13);
      this.dtgLabelMfLb.TabIndex = 0;
      this.dtgLabelMfLb.Text = "Manufacturer";
      // 
      // dtgLabelDevReLb
      // 
      this.dtgLabelDevReLb.AutoSize = true;
      this.dtgLabelDevReLb.Location = new System.Drawing.Point(258, 67);
      this.dtgLabelDevReLb.Name = "dtgLabelDevReLb";
      this.dtgLabelDevReLb.Size = new System.Drawing.Size(85, 13);
      this.dtgLabelDevReLb.TabIndex = 12;
      this.dtgLabelDevReLb.Text = "Device Revision";
      // 
      // dtgLabelDevTyLb
      // 
      this.dtgLabelDevTyLb.AutoSize = true;
      this.dtgLabelDevTyLb.Location = new System.Drawing.Point(8, 45);
      this.dtgLabelDevTyLb.Name = "dtgLabelDevTyLb";
      this.dtgLabelDevTyLb.Size = new System.Drawing.Size(68, 13);
      this.dtgLabelDevTyLb.TabIndex = 2;
      this.dtgLabelDevTyLb.Text = "Device Type";
      // 
      // dtgLabelDevSerLb
      // 
      this.dtgLabelDevSerLb.AutoSize = true;
      this.dtgLabelDevSerLb.Location = new System.Drawing.Point(258, 45);
      this.dtgLabelDevSerLb.Name = "dtgLabelDevSerLb";
      this.dtgLabelDevSerLb.Size = new System.Drawing.Size(90, 13);
      this.dtgLabelDevSerLb.TabIndex = 10;
      this.dtgLabelDevSerLb.Text = "Device Serial No.";
      // 
      // dtgLabelOpLb
      // 
      this.dtgLabelOpLb.AutoSize = true;
      this.dtgLabelOpLb.Location = new System.Drawing.Point(8, 111);
      this.dtgLabelOpLb.Name = "dtgLabelOpLb";
      this.dtgLabelOpLb.Size = new System.Drawing.Size(58, 13);
      this.dtgLabelOpLb.TabIndex = 16;
      this.dtgLabelOpLb.Text = "<Optional>";
      // 
      // dtgLabelDevIdLb
      // 
      this.dtgLabelDevIdLb.AutoSize = true;
      this.dtgLabelDevIdLb.Location = new System.Drawing.Point(258, 23);
      this.dtgLabelDevIdLb.Name = "dtgLabelDevIdLb";
      this.dtgLabelDevIdLb.Size = new System.Drawing.Size(55, 13);
      this.dtgLabelDevIdLb.TabIndex = 8;
      this.dtgLabelDevIdLb.Text = "Device ID";
      // 
      // grpWarning
      // 
      this.grpWarning.Controls.Add(this.pictureBox1);
      this.grpWarning.Controls.Add(this.pnlWarn);
      this.grpWarning.Location = new System.Drawing.Point(17, 11);
      this.grpWarning.Margin = new System.Windows.Forms.Padding(0);
      this.grpWarning.Name = "grpWarning";
      this.grpWarning.Padding = new System.Windows.Forms.Padding(0);
      this.grpWarning.Size = new System.Drawing.Size(504, 75);
      this.grpWarning.TabIndex = 18;
      this.grpWarning.TabStop = false;
      this.grpWarning.Text = "Warning";
      // 
      // pictureBox1
      // 
      this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(3, 16);
      this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(48, 48);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox1.TabIndex = 1;
      this.pictureBox1.TabStop = false;
      // 
      // pnlWarn
      // 
      this.pnlWarn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlWarn.AutoScroll = true;
      this.pnlWarn.Controls.Add(this.lblWarning);
      this.pnlWarn.Location = new System.Drawing.Point(56, 16);
      this.pnlWarn.Margin = new System.Windows.Forms.Padding(0);
      this.pnlWarn.Name = "pnlWarn";
      this.pnlWarn.Size = new System.Drawing.Size(446, 57);
      this.pnlWarn.TabIndex = 2;
      // 
      // lblWarning
      // 
      this.lblWarning.AutoSize = true;
      this.lblWarning.Location = new System.Drawing.Point(0, 0);
      this.lblWarning.Margin = new System.Windows.Forms.Padding(0);
      this.lblWarning.MaximumSize = new System.Drawing.Size(442, 0);
      this.lblWarning.Name = "lblWarning";
      this.lblWarning.Size = new System.Drawing.Size(0, 13);
      this.lblWarning.TabIndex = 0;
      // 
      // dtgButtonControl1
      // 
      this.dtgButtonControl1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
      this.dtgButtonControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dtgButtonControl1.Button1Enabled = true;
      this.dtgButtonControl1.Button1Text = "DTGBUTTONCONTROL_OK";
      this.dtgButtonControl1.Button2Enabled = true;
      this.dtgButtonControl1.Button2Text = "DTGBUTTONCONTROL_CANCEL";
      this.dtgButtonControl1.Button3Enabled = true;
      this.dtgButtonControl1.Button3Text = "DTGBUTTONCONTROL_APPLY";
      this.dtgButtonControl1.Button4Enabled = false;
      this.dtgButtonControl1.Button4Text = "DTGBUTTONCONTROL_CLOSE";
      this.dtgButtonControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dtgButtonControl1.Location = new System.Drawing.Point(0, 528);
      this.dtgButtonControl1.Margin = new System.Windows.Forms.Padding(0);
      this.dtgButtonControl1.Name = "dtgButtonControl1";
      this.dtgButtonControl1.ShowButton1 = true;
      this.dtgButtonControl1.ShowButton2 = true;
      this.dtgButtonControl1.ShowButton3 = true;
      this.dtgButtonControl1.ShowButton4 = false;
      this.dtgButtonControl1.Size = new System.Drawing.Size(678, 33);
      this.dtgButtonControl1.TabIndex = 1;
      // 
      // panelWindowName
      // 
      this.panelWindowName.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
      this.panelWindowName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelWindowName.Controls.Add(this.lblWindowName);
      this.panelWindowName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelWindowName.Location = new System.Drawing.Point(0, 0);
      this.panelWindowName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.panelWindowName.Name = "panelWindowName";
      this.panelWindowName.Size = new System.Drawing.Size(678, 25);
      this.panelWindowName.TabIndex = 2;
      // 
      // lblWindowName
      // 
      this.lblWindowName.AutoSize = true;
      this.lblWindowName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblWindowName.Location = new System.Drawing.Point(20, 3);
      this.lblWindowName.Name = "lblWindowName";
      this.lblWindowName.Size = new System.Drawing.Size(112, 16);
      this.lblWindowName.TabIndex = 0;
      this.lblWindowName.Text = "Identificationnn";
      // 
      // panelStatus
      // 
      this.panelStatus.BackColor = System.Drawing.SystemColors.Control;
      this.panelStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelStatus.Controls.Add(this.dtgStatusBar1);
      this.panelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelStatus.Location = new System.Drawing.Point(0, 682);
      this.panelStatus.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
      this.panelStatus.Name = "panelStatus";
      this.panelStatus.Size = new System.Drawing.Size(678, 22);
      this.panelStatus.TabIndex = 1;
      // 
      // dtgStatusBar1
      // 
      this.dtgStatusBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtgStatusBar1.BackgroundImage")));
      this.dtgStatusBar1.ChangeDirectOnDevice = false;
      this.dtgStatusBar1.CommunicationActive = false;
      this.dtgStatusBar1.CommunicationInProgress = false;
      this.dtgStatusBar1.ConnectionState = ConnectionState.Unknown;
      this.dtgStatusBar1.CustomSequenceRegiser = false;
      this.dtgStatusBar1.DataSetSource = DataSource.InitialDataSet;
      this.dtgStatusBar1.DeviceDiagnosisStatus = DeviceDiagnosisStatus.OutputSignaValid;
      this.dtgStatusBar1.DirectMode = false;
      this.dtgStatusBar1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dtgStatusBar1.InstanceDataSet = InstanceDataSet.InitialDataSet;
      this.dtgStatusBar1.IsCommunicationSet = false;
      this.dtgStatusBar1.Location = new System.Drawing.Point(0, 0);
      this.dtgStatusBar1.Margin = new System.Windows.Forms.Padding(0);
      this.dtgStatusBar1.Name = "dtgStatusBar1";
      this.dtgStatusBar1.ProgressBarMaximum = 100;
      this.dtgStatusBar1.ProgressBarMinimum = 0;
      this.dtgStatusBar1.ProgressBarValue = 0;
      this.dtgStatusBar1.SequenceObjects = new string[0];
      this.dtgStatusBar1.Size = new System.Drawing.Size(676, 44);
      this.dtgStatusBar1.TabIndex = 0;
      this.dtgStatusBar1.UserRole = "";
      // 
      // tblLPMain
      // 
      this.tblLPMain.AutoScroll = true;
      this.tblLPMain.ColumnCount = 1;
      this.tblLPMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tblLPMain.Controls.Add(this.tableLayoutPanel1, 0, 1);
      this.tblLPMain.Controls.Add(this.panelStatus, 0, 2);
      this.tblLPMain.Controls.Add(this.dtgHeaderBar1, 0, 0);
      this.tblLPMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tblLPMain.Location = new System.Drawing.Point(0, 0);
      this.tblLPMain.Margin = new System.Windows.Forms.Padding(0);
      this.tblLPMain.Name = "tblLPMain";
      this.tblLPMain.RowCount = 3;
      this.tblLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 117F));
      this.tblLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tblLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.tblLPMain.Size = new System.Drawing.Size(678, 704);
      this.tblLPMain.TabIndex = 7;
      // 
      // dtgHeaderBar1
      // 
      this.dtgHeaderBar1.BackColor = System.Drawing.Color.White;
      this.dtgHeaderBar1.CheckDataBase = false;
      this.dtgHeaderBar1.CheckDevice = false;
      this.dtgHeaderBar1.CheckFromDevice = false;
      this.dtgHeaderBar1.CheckIdentificationButton = true;
      this.dtgHeaderBar1.CheckNavigationButton = false;
      this.dtgHeaderBar1.CheckToDevice = false;
      this.dtgHeaderBar1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dtgHeaderBar1.EnableButtonAdjustSetValue = false;
      this.dtgHeaderBar1.EnableButtonCalibration = false;
      this.dtgHeaderBar1.EnableButtonDataBase = true;
      this.dtgHeaderBar1.EnableButtonDevice = false;
      this.dtgHeaderBar1.EnableButtonDevReset = false;
      this.dtgHeaderBar1.EnableButtonDiagnosis = false;
      this.dtgHeaderBar1.EnableButtonLoadFromDatabase = false;
      this.dtgHeaderBar1.EnableButtonNew = false;
      this.dtgHeaderBar1.EnableButtonObserve = false;
      this.dtgHeaderBar1.EnableButtonOptions = false;
      this.dtgHeaderBar1.EnableButtonSaveToDatabase = true;
      this.dtgHeaderBar1.EnableButtonSimulation = false;
      this.dtgHeaderBar1.EnableButtonTrend = false;
      this.dtgHeaderBar1.EnableEditMenus = true;
      this.dtgHeaderBar1.EnableFromDeviceButton = true;
      this.dtgHeaderBar1.EnableIdentificationButton = true;
      this.dtgHeaderBar1.EnableNavigationButton = false;
      this.dtgHeaderBar1.EnableSepratorFirst = true;
      this.dtgHeaderBar1.EnableSepratorSecond = true;
      this.dtgHeaderBar1.EnableToDeviceButton = true;
      this.dtgHeaderBar1.Location = new System.Drawing.Point(0, 0);
      this.dtgHeaderBar1.Margin = new System.Windows.Forms.Padding(0);
      this.dtgHeaderBar1.Name = "dtgHeaderBar1";
      this.dtgHeaderBar1.ShowMenuAndIdent = false;
      this.dtgHeaderBar1.ShowMenuAndTool = false;
      this.dtgHeaderBar1.ShowOnlyMenuBar = false;
      this.dtgHeaderBar1.ShowOnlyToolBar = false;
      this.dtgHeaderBar1.Size = new System.Drawing.Size(678, 117);
      this.dtgHeaderBar1.TabIndex = 0;
      this.dtgHeaderBar1.ToolTipFromDevice = "DTM_Tooltip_FromDevicePartial";
      this.dtgHeaderBar1.ToolTipHelpButton = "DTM_Tooltip_Help";
      this.dtgHeaderBar1.ToolTipHideIdentification = "DTM_Tooltip_Show_Hide_Identification";
      this.dtgHeaderBar1.ToolTipHideNavigation = "DTM_Tooltip_Show_Hide_Navigation";
      this.dtgHeaderBar1.ToolTipLoadFromDatabase = "DTM_Tooltip_LoadFromDatabase";
      this.dtgHeaderBar1.ToolTipNew = "DTM_Tooltip_New";
      this.dtgHeaderBar1.ToolTipPrintButton = "DTM_Tooltip_Print";
      this.dtgHeaderBar1.ToolTipSaveToDatabase = "DTM_Tooltip_SaveToDatabase";
      this.dtgHeaderBar1.ToolTipTextAdjustSetVal = "DTM_Tooltip_AdjustSet";
      this.dtgHeaderBar1.ToolTipTextCalibration = "DTM_Tooltip_Calibration";
      this.dtgHeaderBar1.ToolTipTextDataBase = "DTM_Tooltip_DataSource_Database";
      this.dtgHeaderBar1.ToolTipTextDesc = "DTM_Tooltip_Desc";
      this.dtgHeaderBar1.ToolTipTextDescValue = "DTM_Tooltip_DescVal";
      this.dtgHeaderBar1.ToolTipTextDevice = "DTM_Tooltip_Device";
      this.dtgHeaderBar1.ToolTipTextDeviceDataSet = "DTM_Tooltip_DataSource_Device";
      this.dtgHeaderBar1.ToolTipTextDeviceReset = "DTM_Tooltip_DevReset";
      this.dtgHeaderBar1.ToolTipTextDeviceValue = "DTM_Tooltip_DeviceVal";
      this.dtgHeaderBar1.ToolTipTextDiagnosis = "DTM_Tooltip_Diagnosis";
      this.dtgHeaderBar1.ToolTipTextObserve = "DTM_Tooltip_Observe";
      this.dtgHeaderBar1.ToolTipTextOptionButton = "DTM_Tooltip_OptionButton";
      this.dtgHeaderBar1.ToolTipTextSimulation = "DTM_Tooltip_Simulation";
      this.dtgHeaderBar1.ToolTipTextTag = "DTM_Tooltip_Tag";
      this.dtgHeaderBar1.ToolTipTextTagValue = "DTM_Tooltip_TagValue";
      this.dtgHeaderBar1.ToolTipTextTrend = "DTM_Tooltip_Trend";
      this.dtgHeaderBar1.ToolTipToDevice = "DTM_Tooltip_ToDevicePartial";
      this.dtgHeaderBar1.VisibleButtonAdjustSetValue = false;
      this.dtgHeaderBar1.VisibleButtonCalibration = false;
      this.dtgHeaderBar1.VisibleButtonDataBase = true;
      this.dtgHeaderBar1.VisibleButtonDevice = true;
      this.dtgHeaderBar1.VisibleButtonDevReset = false;
      this.dtgHeaderBar1.VisibleButtonDiagnosis = false;
      this.dtgHeaderBar1.VisibleButtonFromDevice = true;
      this.dtgHeaderBar1.VisibleButtonLoadFromDatabase = false;
      this.dtgHeaderBar1.VisibleButtonNew = false;
      this.dtgHeaderBar1.VisibleButtonObserve = false;
      this.dtgHeaderBar1.VisibleButtonOptions = false;
      this.dtgHeaderBar1.VisibleButtonSaveToDatabase = false;
      this.dtgHeaderBar1.VisibleButtonSimulation = false;
      this.dtgHeaderBar1.VisibleButtonToDevice = true;
      this.dtgHeaderBar1.VisibleButtonTrend = false;
      this.dtgHeaderBar1.VisibleSepratorFirst = false;
      this.dtgHeaderBar1.VisibleSepratorSecond = false;
      // 
      // dtgCtrlItemHandler1
      // 
      this.dtgCtrlItemHandler1.BackColor = System.Drawing.Color.Azure;
      this.dtgCtrlItemHandler1.Location = new System.Drawing.Point(73, 126);
      this.dtgCtrlItemHandler1.Name = "dtgCtrlItemHandler1";
      this.dtgCtrlItemHandler1.RegisterStatus = false;
      this.dtgCtrlItemHandler1.Size = new System.Drawing.Size(63, 71);
      this.dtgCtrlItemHandler1.TabIndex = 8;
      this.dtgCtrlItemHandler1.Visible = false;
      // 
      // imageList1
      // 
      this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // DTGIdentify
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.tblLPMain);
      this.Controls.Add(this.dtgCtrlItemHandler1);
      this.Name = "DTGIdentify";
      this.Size = new System.Drawing.Size(678, 704);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.panelMainApp.ResumeLayout(false);
      this.groupBoxMeasPt.ResumeLayout(false);
      this.groupBoxMeasPt.PerformLayout();
      this.groupBoxAddDevRev.ResumeLayout(false);
      this.groupBoxAddDevRev.PerformLayout();
      this.groupBoxDevice.ResumeLayout(false);
      this.groupBoxDevice.PerformLayout();
      this.grpWarning.ResumeLayout(false);
      this.grpWarning.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.pnlWarn.ResumeLayout(false);
      this.pnlWarn.PerformLayout();
      this.panelWindowName.ResumeLayout(false);
      this.panelWindowName.PerformLayout();
      this.panelStatus.ResumeLayout(false);
      this.tblLPMain.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Panel panelMainApp;
    private System.Windows.Forms.Panel panelStatus;
    private DTGStatusBar dtgStatusBar1;
    private System.Windows.Forms.TableLayoutPanel tblLPMain;
    private DTGHeaderBar dtgHeaderBar1;
    private DTGCtrlItemHandler dtgCtrlItemHandler1;
    private System.Windows.Forms.ImageList imageList1;
    internal System.Windows.Forms.GroupBox groupBoxOptional;
    internal System.Windows.Forms.GroupBox groupBoxMeasPt;
    internal System.Windows.Forms.Label dtgLabelDescLb;
    internal System.Windows.Forms.Label dtgLabelMessLb;
    internal DTGLabelTextUnit dtgLabelTextUnitMesg;
    internal DTGLabelTextUnit dtgLabelTextUnitDesc;
    internal DTGLabelTextUnit dtgLabelTextUnitFinalAssem;
    internal DTGLabelTextUnit dtgLabelTextUnitCommTag;
    internal System.Windows.Forms.Label dtgLabelDateLb;
    internal System.Windows.Forms.Label dtgLabelCommLb;
    internal System.Windows.Forms.Label dtgLabelFinalAssNrLb;
    internal DTGLabelTextUnit dtgLabelTextUnitDate;
    internal DTGLabel dtgLabelAddress;
    internal DTGLabel dtgLabelwrtProtection;
    internal System.Windows.Forms.Label dtgLabelAddLb;
    internal System.Windows.Forms.Label dtgLabelWrtLb;
    internal System.Windows.Forms.GroupBox groupBoxAddDevRev;
    internal System.Windows.Forms.Label dtgLabelHwRevLb;
    internal System.Windows.Forms.Label dtgLabelSwRevLb;
    internal System.Windows.Forms.GroupBox groupBoxDevice;
    internal DTGLabel dtgLabelHartRevision;
    internal DTGLabel dtgLabelMfr;
    internal DTGLabel dtgLabelDevRevision;
    internal DTGLabel dtgLabelDevType;
    internal DTGLabel dtgLabelDevSerialNo;
    internal DTGLabel dtgLabelOptional;
    internal DTGLabel dtgLabelDevId;
    internal System.Windows.Forms.Label dtgLabelHrtLb;
    internal System.Windows.Forms.Label dtgLabelMfLb;
    internal System.Windows.Forms.Label dtgLabelDevReLb;
    internal System.Windows.Forms.Label dtgLabelDevTyLb;
    internal System.Windows.Forms.Label dtgLabelDevSerLb;
    internal System.Windows.Forms.Label dtgLabelOpLb;
    internal System.Windows.Forms.Label dtgLabelDevIdLb;
    private DTGButtonControl dtgButtonControl1;
    private System.Windows.Forms.Panel panelWindowName;
    private System.Windows.Forms.Label lblWindowName;
    internal DTGLabel dtgLabelHWRevision;
    internal DTGLabel dtgLabelSWRevision;
    private System.Windows.Forms.ToolTip toolTip1;
    private DTGLabel dtgLblPB_HWRev;
    private DTGLabel dtgLblPB_HWRev_lb;
    private DTGLabel dtgLblPB_FWRev;
    private DTGLabel dtgLblPB_FWRev_lb;
    private System.Windows.Forms.GroupBox grpWarning;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label lblWarning;
    private System.Windows.Forms.Panel pnlWarn;
    internal System.Windows.Forms.Label dtgLabelLongTag;
    internal DTGLabelTextUnit dtgLTUlongTag;
  }
}
