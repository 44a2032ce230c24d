using System.ComponentModel;
using Telerik.WinControls.UI ;
using System;
using System.Windows.Forms;
namespace GaldeFen
{
    partial class ConfigureModule
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureModule));
            Telerik.WinControls.UI.RadTreeNode radTreeNode1 = new Telerik.WinControls.UI.RadTreeNode();
            Telerik.WinControls.UI.RadTreeNode radTreeNode2 = new Telerik.WinControls.UI.RadTreeNode();
            this.scNavApp = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radTreeView1 = new Telerik.WinControls.UI.RadTreeView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelMainApp = new System.Windows.Forms.Panel();
            this.gbxWarning = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.gbxPAStatusENC = new System.Windows.Forms.GroupBox();
            this.picCondensedStatus = new System.Windows.Forms.PictureBox();
            this.rdCondensedStatus = new System.Windows.Forms.RadioButton();
            this.picExpandedStatus = new System.Windows.Forms.PictureBox();
            this.rdExpandedStatus = new System.Windows.Forms.RadioButton();
            this.gbxModuleSelection = new System.Windows.Forms.GroupBox();
            this.dtgButtonControl1 = new DRAVEVIO.DTM500.Library.DTGButtonControl();
            this.panelWindowName = new System.Windows.Forms.Panel();
            this.lblWindowName = new System.Windows.Forms.Label();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.dtgStatusBar1 = new DRAVEVIO.DTM500.Library.DTGStatusBar();
            this.tblLPMain = new System.Windows.Forms.TableLayoutPanel();
            this.dtgHeaderBar1 = new DRAVEVIO.DTM500.Library.DTGHeaderBar();
            this.dtgCtrlItemHandler1 = new DRAVEVIO.DTM500.Library.DTGCtrlItemHandler();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.scNavApp.Panel1.SuspendLayout();
            this.scNavApp.Panel2.SuspendLayout();
            this.scNavApp.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radTreeView1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelMainApp.SuspendLayout();
            this.gbxWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbxPAStatusENC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCondensedStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExpandedStatus)).BeginInit();
            this.panelWindowName.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.tblLPMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // scNavApp
            // 
            this.scNavApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scNavApp.Location = new System.Drawing.Point(0, 117);
            this.scNavApp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.scNavApp.Name = "scNavApp";
            // 
            // scNavApp.Panel1
            // 
            this.scNavApp.Panel1.Controls.Add(this.panel1);
            // 
            // scNavApp.Panel2
            // 
            this.scNavApp.Panel2.AutoScroll = true;
            this.scNavApp.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.scNavApp.Size = new System.Drawing.Size(678, 561);
            this.scNavApp.SplitterDistance = 131;
            this.scNavApp.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.radTreeView1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(131, 561);
            this.panel1.TabIndex = 2;
            // 
            // radTreeView1
            // 
            this.radTreeView1.AccessibleName = "RadTreeView";
            this.radTreeView1.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.radTreeView1.AllowDefaultContextMenu = false;
            this.radTreeView1.BackColor = System.Drawing.Color.Transparent;
            this.radTreeView1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radTreeView1.BackgroundImage")));
            this.radTreeView1.Cursor = System.Windows.Forms.Cursors.Default;
            this.radTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radTreeView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radTreeView1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radTreeView1.Location = new System.Drawing.Point(0, 0);
            this.radTreeView1.Margin = new System.Windows.Forms.Padding(0);
            this.radTreeView1.Name = "radTreeView1";
            radTreeNode2.Expanded = true;
            radTreeNode1.Text = "Node2";
            radTreeNode2.Nodes.Add(radTreeNode1);
            radTreeNode2.Text = "Node1";
            this.radTreeView1.Nodes.AddRange(new Telerik.WinControls.UI.RadTreeNode[] {
            radTreeNode2});
            this.radTreeView1.ShowLines = true;
            this.radTreeView1.Size = new System.Drawing.Size(129, 559);
            this.radTreeView1.TabIndex = 0;
            this.radTreeView1.Text = "radTreeView1";
            this.radTreeView1.ThemeName = "ApplicationDefault";
            this.radTreeView1.TreeViewStructure = resources.GetString("radTreeView1.TreeViewStructure");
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
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(543, 561);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panelMainApp
            // 
            this.panelMainApp.AutoScroll = true;
            this.panelMainApp.AutoScrollMargin = new System.Drawing.Size(0, 16);
            this.panelMainApp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panelMainApp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMainApp.Controls.Add(this.gbxWarning);
            this.panelMainApp.Controls.Add(this.gbxPAStatusENC);
            this.panelMainApp.Controls.Add(this.gbxModuleSelection);
            this.panelMainApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainApp.Location = new System.Drawing.Point(0, 29);
            this.panelMainApp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.panelMainApp.Name = "panelMainApp";
            this.panelMainApp.Size = new System.Drawing.Size(543, 495);
            this.panelMainApp.TabIndex = 0;
            // 
            // gbxWarning
            // 
            this.gbxWarning.Controls.Add(this.pictureBox1);
            this.gbxWarning.Controls.Add(this.lblInfo);
            this.gbxWarning.Location = new System.Drawing.Point(17, 333);
            this.gbxWarning.Name = "gbxWarning";
            this.gbxWarning.Size = new System.Drawing.Size(504, 68);
            this.gbxWarning.TabIndex = 2;
            this.gbxWarning.TabStop = false;
            this.gbxWarning.Text = "DTM_DataSetWarningTitle";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::GaldeFen.Properties.Resources.device_off_specification;
            this.pictureBox1.Location = new System.Drawing.Point(10, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(52, 19);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(430, 41);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Condensed Status";
            // 
            // gbxPAStatusENC
            // 
            this.gbxPAStatusENC.Controls.Add(this.picCondensedStatus);
            this.gbxPAStatusENC.Controls.Add(this.rdCondensedStatus);
            this.gbxPAStatusENC.Controls.Add(this.picExpandedStatus);
            this.gbxPAStatusENC.Controls.Add(this.rdExpandedStatus);
            this.gbxPAStatusENC.Location = new System.Drawing.Point(17, 260);
            this.gbxPAStatusENC.Name = "gbxPAStatusENC";
            this.gbxPAStatusENC.Size = new System.Drawing.Size(504, 66);
            this.gbxPAStatusENC.TabIndex = 1;
            this.gbxPAStatusENC.TabStop = false;
            this.gbxPAStatusENC.Text = "DTG_PA_STATUS_ENCODING";
            // 
            // picCondensedStatus
            // 
            this.picCondensedStatus.Location = new System.Drawing.Point(10, 44);
            this.picCondensedStatus.Name = "picCondensedStatus";
            this.picCondensedStatus.Size = new System.Drawing.Size(16, 16);
            this.picCondensedStatus.TabIndex = 4;
            this.picCondensedStatus.TabStop = false;
            // 
            // rdCondensedStatus
            // 
            this.rdCondensedStatus.AutoSize = true;
            this.rdCondensedStatus.Location = new System.Drawing.Point(36, 43);
            this.rdCondensedStatus.Name = "rdCondensedStatus";
            this.rdCondensedStatus.Size = new System.Drawing.Size(112, 17);
            this.rdCondensedStatus.TabIndex = 3;
            this.rdCondensedStatus.TabStop = true;
            this.rdCondensedStatus.Text = "Condensed Status";
            this.rdCondensedStatus.UseVisualStyleBackColor = true;
            // 
            // picExpandedStatus
            // 
            this.picExpandedStatus.Location = new System.Drawing.Point(10, 21);
            this.picExpandedStatus.Name = "picExpandedStatus";
            this.picExpandedStatus.Size = new System.Drawing.Size(16, 16);
            this.picExpandedStatus.TabIndex = 2;
            this.picExpandedStatus.TabStop = false;
            // 
            // rdExpandedStatus
            // 
            this.rdExpandedStatus.AutoSize = true;
            this.rdExpandedStatus.Location = new System.Drawing.Point(36, 20);
            this.rdExpandedStatus.Name = "rdExpandedStatus";
            this.rdExpandedStatus.Size = new System.Drawing.Size(106, 17);
            this.rdExpandedStatus.TabIndex = 0;
            this.rdExpandedStatus.TabStop = true;
            this.rdExpandedStatus.Text = "Expanded Status";
            this.rdExpandedStatus.UseVisualStyleBackColor = true;
            // 
            // gbxModuleSelection
            // 
            this.gbxModuleSelection.Location = new System.Drawing.Point(17, 11);
            this.gbxModuleSelection.Name = "gbxModuleSelection";
            this.gbxModuleSelection.Size = new System.Drawing.Size(504, 243);
            this.gbxModuleSelection.TabIndex = 0;
            this.gbxModuleSelection.TabStop = false;
            this.gbxModuleSelection.Text = "DTG_MODULE_SELECTION";
            // 
            // dtgButtonControl1
            // 
            this.dtgButtonControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dtgButtonControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dtgButtonControl1.Button1Enabled = true;
            this.dtgButtonControl1.Button1Text = "DTGBUTTONCONTROL_OK";
            this.dtgButtonControl1.Button2Enabled = true;
            this.dtgButtonControl1.Button2Text = "DTGBUTTONCONTROL_CANCEL";
            this.dtgButtonControl1.Button3Enabled = true;
            this.dtgButtonControl1.Button3Text = "DTGBUTTONCONTROL_APPLY";
            this.dtgButtonControl1.Button4Enabled = true;
            this.dtgButtonControl1.Button4Text = "DTGBUTTONCONTROL_CLOSE";
            this.dtgButtonControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgButtonControl1.Location = new System.Drawing.Point(0, 528);
            this.dtgButtonControl1.Margin = new System.Windows.Forms.Padding(0);
            this.dtgButtonControl1.Name = "dtgButtonControl1";
            this.dtgButtonControl1.ShowButton1 = true;
            this.dtgButtonControl1.ShowButton2 = true;
            this.dtgButtonControl1.ShowButton3 = true;
            this.dtgButtonControl1.ShowButton4 = true;
            this.dtgButtonControl1.Size = new System.Drawing.Size(543, 33);
            this.dtgButtonControl1.TabIndex = 1;
            this.dtgButtonControl1.Button4Click += new System.EventHandler(this.Close_ButtonClick);
            this.dtgButtonControl1.Button1Click += new System.EventHandler(this.OK_ButtonClick);
            this.dtgButtonControl1.Button2Click += new System.EventHandler(this.Cancel_ButtonClick);
            this.dtgButtonControl1.Button3Click += new System.EventHandler(this.Apply_ButtonClick);
            // 
            // panelWindowName
            // 
            this.panelWindowName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panelWindowName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWindowName.Controls.Add(this.lblWindowName);
            this.panelWindowName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWindowName.Location = new System.Drawing.Point(0, 0);
            this.panelWindowName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.panelWindowName.Name = "panelWindowName";
            this.panelWindowName.Size = new System.Drawing.Size(543, 25);
            this.panelWindowName.TabIndex = 2;
            // 
            // lblWindowName
            // 
            this.lblWindowName.AutoSize = true;
            this.lblWindowName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWindowName.Location = new System.Drawing.Point(20, 3);
            this.lblWindowName.Name = "lblWindowName";
            this.lblWindowName.Size = new System.Drawing.Size(157, 16);
            this.lblWindowName.TabIndex = 0;
            this.lblWindowName.Text = "DTGConfigureModule";
            // 
            // panelStatus
            // 
            this.panelStatus.BackColor = System.Drawing.SystemColors.Control;
            this.panelStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStatus.Controls.Add(this.dtgStatusBar1);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStatus.Location = new System.Drawing.Point(0, 682);
            this.panelStatus.Margin = new System.Windows.Forms.Padding(0);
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
            this.dtgStatusBar1.ConnectionState = DRAVEVIO.DTM500.Library.ConnectionState.Unknown;
            this.dtgStatusBar1.CustomSequenceRegiser = false;
            this.dtgStatusBar1.DataSetSource = DRAVEVIO.DTM500.Library.DataSource.InitialDataSet;
            this.dtgStatusBar1.DeviceDiagnosisStatus = DRAVEVIO.DTM500.Library.DeviceDiagnosisStatus.OutputSignaValid;
            this.dtgStatusBar1.DirectMode = false;
            this.dtgStatusBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgStatusBar1.InstanceDataSet = DRAVEVIO.DTM500.Library.InstanceDataSet.InitialDataSet;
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
            this.tblLPMain.Controls.Add(this.scNavApp, 0, 1);
            this.tblLPMain.Controls.Add(this.panelStatus, 0, 2);
            this.tblLPMain.Controls.Add(this.dtgHeaderBar1, 0, 0);
            this.tblLPMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLPMain.Location = new System.Drawing.Point(0, 0);
            this.tblLPMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblLPMain.Name = "tblLPMain";
            this.tblLPMain.RowCount = 3;
            this.tblLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tblLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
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
            this.dtgHeaderBar1.EnableNavigationButton = true;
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
            this.dtgHeaderBar1.VisibleButtonDataBase = false;
            this.dtgHeaderBar1.VisibleButtonDevice = false;
            this.dtgHeaderBar1.VisibleButtonDevReset = false;
            this.dtgHeaderBar1.VisibleButtonDiagnosis = false;
            this.dtgHeaderBar1.VisibleButtonFromDevice = false;
            this.dtgHeaderBar1.VisibleButtonLoadFromDatabase = false;
            this.dtgHeaderBar1.VisibleButtonNew = false;
            this.dtgHeaderBar1.VisibleButtonObserve = false;
            this.dtgHeaderBar1.VisibleButtonOptions = false;
            this.dtgHeaderBar1.VisibleButtonSaveToDatabase = false;
            this.dtgHeaderBar1.VisibleButtonSimulation = false;
            this.dtgHeaderBar1.VisibleButtonToDevice = false;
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
            // ConfigureModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tblLPMain);
            this.Controls.Add(this.dtgCtrlItemHandler1);
            this.Name = "ConfigureModule";
            this.Size = new System.Drawing.Size(678, 704);
            this.scNavApp.Panel1.ResumeLayout(false);
            this.scNavApp.Panel2.ResumeLayout(false);
            this.scNavApp.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radTreeView1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelMainApp.ResumeLayout(false);
            this.gbxWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbxPAStatusENC.ResumeLayout(false);
            this.gbxPAStatusENC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCondensedStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExpandedStatus)).EndInit();
            this.panelWindowName.ResumeLayout(false);
            this.panelWindowName.PerformLayout();
            this.panelStatus.ResumeLayout(false);
            this.tblLPMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DRAVEVIO.DTM500.Library.DTGStatusBar dtgStatusBar1;
        private System.Windows.Forms.TableLayoutPanel tblLPMain;
        private DRAVEVIO.DTM500.Library.DTGHeaderBar dtgHeaderBar1;
        private DRAVEVIO.DTM500.Library.DTGCtrlItemHandler dtgCtrlItemHandler1;
        private System.Windows.Forms.ImageList imageList1;
        private DRAVEVIO.DTM500.Library.DTGButtonControl dtgButtonControl1;
        private SplitContainer scNavApp;
        private Panel panel1;
        private Panel panelMainApp;
        private Panel panelWindowName;
        private Label lblWindowName;
        private Panel panelStatus;
        private RadTreeView radTreeView1;
        private ToolTip toolTip;
        private GroupBox gbxModuleSelection;
        private GroupBox gbxWarning;
        private GroupBox gbxPAStatusENC;
        private Label lblInfo;
        private PictureBox pictureBox1;
        private RadioButton rdExpandedStatus;
        private PictureBox picCondensedStatus;
        private RadioButton rdCondensedStatus;
        private PictureBox picExpandedStatus;
        private TableLayoutPanel tableLayoutPanel1;

    }
}
