using DRAVEVIO.DTM500.Library;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace DRAVEVIO.DTM500.Library
{
    #region DTG_HeaderBar
    /// <summary>
    /// This is a custom control, which extends the Windows.Forms.UserControl
    /// This Custom control implements the registration and view interface.
    /// This control shows manybasic background information about the device.
    /// This control is from the DTM500 common part.
    /// </summary>

    public sealed partial class DTGHeaderBar
    {
        #region private declarations
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelDRAVEVIOLogo;
        private System.Windows.Forms.PictureBox picBoxDRAVEVIO;
        private System.Windows.Forms.Panel panelDevDetails;
        private System.Windows.Forms.Label lblTag;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblDev;
        private System.Windows.Forms.Panel panelDevLogo;
        private System.Windows.Forms.PictureBox picBoxDTM;
        private System.Windows.Forms.Panel panelMenuBar;
        private System.Windows.Forms.ToolStripMenuItem dTMDevDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMImpFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMExpFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMPrintToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMCloseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMEditToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMCutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMCopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMPasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMIdentficationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMNavigationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMToolBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMViewSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMUsDftStngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMUsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMUsCrtnStngAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMDevDocToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMHelpDTMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMAboutToolStripMenuItem;
        private System.Windows.Forms.Panel panelToolBar;

        private System.Windows.Forms.ToolStripButton tsBtnFromDev;
        private System.Windows.Forms.ToolStripButton tsBtnToDevice;
        private System.Windows.Forms.ToolStripButton tsBtnHelp;
        private System.Windows.Forms.ToolStripButton tsBtnPrint;
        private System.Windows.Forms.ToolStripButton tsBtnHideIdent;
        private System.Windows.Forms.ToolStripButton tsBtnHideNav;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStrip toolStrip;
        private DTGLabel lblDevVal;
        private DTGLabel lblDesVal;
        private DTGLabel lblTagVal;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbDB;
        private System.Windows.Forms.ToolStripButton tsbDev;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorFirst;
        private System.Windows.Forms.ToolStripButton tsbObserve;
        private System.Windows.Forms.ToolStripButton tsbTrend;
        private System.Windows.Forms.ToolStripButton tsbAdjustSetValue;
        private System.Windows.Forms.ToolStripButton tsbDiagnose;
        private System.Windows.Forms.ToolStripButton tsbSimulation;
        private System.Windows.Forms.ToolStripButton tsbClaibration;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSecond;
        private System.Windows.Forms.ToolStripButton tsbDevRSet;
        private System.Windows.Forms.ToolStripButton tsbOption;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip;

        private System.Windows.Forms.ToolStripMenuItem dTMNewToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsBtnNew;
        private System.Windows.Forms.ToolStripButton tsBtnLoadFromDatabase;
        private System.Windows.Forms.ToolStripButton tsBtnSaveToDatabase;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem dTMLoadFromDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dTMSaveToDatabaseToolStripMenuItem;
        #endregion
      
        #region Component Designer generated code


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DTGHeaderBar));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelDRAVEVIOLogo = new System.Windows.Forms.Panel();
            this.picBoxDRAVEVIO = new System.Windows.Forms.PictureBox();
            this.panelDevDetails = new System.Windows.Forms.Panel();
            this.lblTagVal = new DRAVEVIO.DTM500.Library.DTGLabel();
            this.lblDesVal = new DRAVEVIO.DTM500.Library.DTGLabel();
            this.lblDevVal = new DRAVEVIO.DTM500.Library.DTGLabel();
            this.lblTag = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblDev = new System.Windows.Forms.Label();
            this.panelDevLogo = new System.Windows.Forms.Panel();
            this.picBoxDTM = new System.Windows.Forms.PictureBox();
            this.panelMenuBar = new System.Windows.Forms.Panel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.dTMDevDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMImpFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMExpFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMLoadFromDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMSaveToDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMPrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMCloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMCutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMPasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMIdentficationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMNavigationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMToolBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMViewSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMUsDftStngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMUsCrtnStngAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMDevDocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMHelpDTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dTMAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelToolBar = new System.Windows.Forms.Panel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsBtnNew = new System.Windows.Forms.ToolStripButton();
            this.tsBtnLoadFromDatabase = new System.Windows.Forms.ToolStripButton();
            this.tsBtnSaveToDatabase = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnHideNav = new System.Windows.Forms.ToolStripButton();
            this.tsBtnHideIdent = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDB = new System.Windows.Forms.ToolStripButton();
            this.tsbDev = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnFromDev = new System.Windows.Forms.ToolStripButton();
            this.tsBtnToDevice = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbObserve = new System.Windows.Forms.ToolStripButton();
            this.tsbTrend = new System.Windows.Forms.ToolStripButton();
            this.tsbAdjustSetValue = new System.Windows.Forms.ToolStripButton();
            this.tsbClaibration = new System.Windows.Forms.ToolStripButton();
            this.tsbSimulation = new System.Windows.Forms.ToolStripButton();
            this.tsbDiagnose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorSecond = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOption = new System.Windows.Forms.ToolStripButton();
            this.tsbDevRSet = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorFirst = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnHelp = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelDRAVEVIOLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDRAVEVIO)).BeginInit();
            this.panelDevDetails.SuspendLayout();
            this.panelDevLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDTM)).BeginInit();
            this.panelMenuBar.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.panelToolBar.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel1.Controls.Add(this.panelDRAVEVIOLogo, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelDevDetails, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelDevLogo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelMenuBar, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelToolBar, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(743, 127);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // panelDRAVEVIOLogo
            // 
            this.panelDRAVEVIOLogo.BackColor = System.Drawing.SystemColors.Control;
            this.panelDRAVEVIOLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelDRAVEVIOLogo.BackgroundImage")));
            this.panelDRAVEVIOLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDRAVEVIOLogo.Controls.Add(this.picBoxDRAVEVIO);
            this.panelDRAVEVIOLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDRAVEVIOLogo.Location = new System.Drawing.Point(670, 0);
            this.panelDRAVEVIOLogo.Margin = new System.Windows.Forms.Padding(2, 0, 0, 4);
            this.panelDRAVEVIOLogo.Name = "panelDRAVEVIOLogo";
            this.panelDRAVEVIOLogo.Size = new System.Drawing.Size(73, 55);
            this.panelDRAVEVIOLogo.TabIndex = 0;
            // 
            // picBoxDRAVEVIO
            // 
            this.picBoxDRAVEVIO.BackColor = System.Drawing.Color.Transparent;
            this.picBoxDRAVEVIO.Location = new System.Drawing.Point(9, 8);
            this.picBoxDRAVEVIO.Name = "picBoxDRAVEVIO";
            this.picBoxDRAVEVIO.Size = new System.Drawing.Size(54, 39);
            this.picBoxDRAVEVIO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxDRAVEVIO.TabIndex = 0;
            this.picBoxDRAVEVIO.TabStop = false;
            this.picBoxDRAVEVIO.Click += new System.EventHandler(this.pictureBox1_Click);
            this.picBoxDRAVEVIO.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            this.picBoxDRAVEVIO.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            // 
            // panelDevDetails
            // 
            this.panelDevDetails.BackColor = System.Drawing.SystemColors.Control;
            this.panelDevDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelDevDetails.BackgroundImage")));
            this.panelDevDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDevDetails.Controls.Add(this.lblTagVal);
            this.panelDevDetails.Controls.Add(this.lblDesVal);
            this.panelDevDetails.Controls.Add(this.lblDevVal);
            this.panelDevDetails.Controls.Add(this.lblTag);
            this.panelDevDetails.Controls.Add(this.lblDesc);
            this.panelDevDetails.Controls.Add(this.lblDev);
            this.panelDevDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDevDetails.Location = new System.Drawing.Point(88, 0);
            this.panelDevDetails.Margin = new System.Windows.Forms.Padding(2, 0, 2, 4);
            this.panelDevDetails.Name = "panelDevDetails";
            this.panelDevDetails.Size = new System.Drawing.Size(578, 55);
            this.panelDevDetails.TabIndex = 1;
            // 
            // lblTagVal
            // 
            this.lblTagVal.AutoSize = true;
            this.lblTagVal.BackColor = System.Drawing.Color.Transparent;
            this.lblTagVal.Caption = "<Tag>";
            this.lblTagVal.LabelTextID = "";
            this.lblTagVal.Location = new System.Drawing.Point(183, 35);
            this.lblTagVal.Name = "lblTagVal";
            this.lblTagVal.ObjectNameLabel = "";
            this.lblTagVal.SetPrecision = 0;
            this.lblTagVal.Size = new System.Drawing.Size(38, 13);
            this.lblTagVal.TabIndex = 8;
            this.lblTagVal.Text = "<Tag>";
            this.lblTagVal.ToolTipTextID = "";
            this.lblTagVal.MouseEnter += new System.EventHandler(this.lblTagVal_MouseEnter);
            // 
            // lblDesVal
            // 
            this.lblDesVal.AutoSize = true;
            this.lblDesVal.BackColor = System.Drawing.Color.Transparent;
            this.lblDesVal.Caption = "<Description>";
            this.lblDesVal.LabelTextID = "";
            this.lblDesVal.Location = new System.Drawing.Point(183, 20);
            this.lblDesVal.Name = "lblDesVal";
            this.lblDesVal.ObjectNameLabel = "";
            this.lblDesVal.SetPrecision = 0;
            this.lblDesVal.Size = new System.Drawing.Size(72, 13);
            this.lblDesVal.TabIndex = 7;
            this.lblDesVal.Text = "<Description>";
            this.lblDesVal.ToolTipTextID = "";
            this.lblDesVal.MouseEnter += new System.EventHandler(this.lblDesVal_MouseEnter);
            // 
            // lblDevVal
            // 
            this.lblDevVal.AutoSize = true;
            this.lblDevVal.BackColor = System.Drawing.Color.Transparent;
            this.lblDevVal.Caption = "<Device>";
            this.lblDevVal.LabelTextID = "";
            this.lblDevVal.Location = new System.Drawing.Point(184, 4);
            this.lblDevVal.Name = "lblDevVal";
            this.lblDevVal.ObjectNameLabel = "";
            this.lblDevVal.SetPrecision = 0;
            this.lblDevVal.Size = new System.Drawing.Size(53, 13);
            this.lblDevVal.TabIndex = 6;
            this.lblDevVal.Text = "<Device>";
            this.lblDevVal.ToolTipTextID = "";
            this.lblDevVal.MouseEnter += new System.EventHandler(this.lblDevVal_MouseEnter);
            // 
            // lblTag
            // 
            this.lblTag.AutoSize = true;
            this.lblTag.BackColor = System.Drawing.Color.Transparent;
            this.lblTag.Location = new System.Drawing.Point(39, 35);
            this.lblTag.Margin = new System.Windows.Forms.Padding(0);
            this.lblTag.Name = "lblTag";
            this.lblTag.Size = new System.Drawing.Size(61, 13);
            this.lblTag.TabIndex = 2;
            this.lblTag.Text = "Comm. Tag";
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblDesc.Location = new System.Drawing.Point(39, 20);
            this.lblDesc.Margin = new System.Windows.Forms.Padding(0);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(60, 13);
            this.lblDesc.TabIndex = 1;
            this.lblDesc.Text = "Description";
            // 
            // lblDev
            // 
            this.lblDev.AutoSize = true;
            this.lblDev.BackColor = System.Drawing.Color.Transparent;
            this.lblDev.Location = new System.Drawing.Point(40, 5);
            this.lblDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblDev.Name = "lblDev";
            this.lblDev.Size = new System.Drawing.Size(41, 13);
            this.lblDev.TabIndex = 0;
            this.lblDev.Text = "Device";
            // 
            // panelDevLogo
            // 
            this.panelDevLogo.BackColor = System.Drawing.SystemColors.Control;
            this.panelDevLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelDevLogo.BackgroundImage")));
            this.panelDevLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDevLogo.Controls.Add(this.picBoxDTM);
            this.panelDevLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDevLogo.Location = new System.Drawing.Point(0, 0);
            this.panelDevLogo.Margin = new System.Windows.Forms.Padding(0, 0, 2, 4);
            this.panelDevLogo.Name = "panelDevLogo";
            this.panelDevLogo.Size = new System.Drawing.Size(84, 55);
            this.panelDevLogo.TabIndex = 2;
            // 
            // picBoxDTM
            // 
            this.picBoxDTM.BackColor = System.Drawing.Color.Transparent;
            this.picBoxDTM.Location = new System.Drawing.Point(4, 2);
            this.picBoxDTM.Name = "picBoxDTM";
            this.picBoxDTM.Size = new System.Drawing.Size(78, 51);
            this.picBoxDTM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxDTM.TabIndex = 1;
            this.picBoxDTM.TabStop = false;
            this.picBoxDTM.Click += new System.EventHandler(this.picBoxDTM_Click);
            this.picBoxDTM.MouseEnter += new System.EventHandler(this.picBoxDTM_MouseEnter);
            this.picBoxDTM.MouseLeave += new System.EventHandler(this.picBoxDTM_MouseLeave);
            // 
            // panelMenuBar
            // 
            this.panelMenuBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.panelMenuBar, 3);
            this.panelMenuBar.Controls.Add(this.menuStrip);
            this.panelMenuBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMenuBar.Location = new System.Drawing.Point(0, 59);
            this.panelMenuBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.panelMenuBar.Name = "panelMenuBar";
            this.panelMenuBar.Size = new System.Drawing.Size(743, 25);
            this.panelMenuBar.TabIndex = 3;
            // 
            // menuStrip
            // 
            this.menuStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuStrip.BackgroundImage")));
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dTMDevDataToolStripMenuItem,
            this.dTMEditToolStripMenuItem,
            this.dTMViewToolStripMenuItem,
            this.dTMHelpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(741, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // dTMDevDataToolStripMenuItem
            // 
            this.dTMDevDataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dTMNewToolStripMenuItem,
            this.dTMImpFileToolStripMenuItem,
            this.dTMExpFileToolStripMenuItem,
            this.dTMLoadFromDatabaseToolStripMenuItem,
            this.dTMSaveToDatabaseToolStripMenuItem,
            this.dTMPrintToolStripMenuItem,
            this.dTMCloseToolStripMenuItem});
            this.dTMDevDataToolStripMenuItem.Name = "dTMDevDataToolStripMenuItem";
            this.dTMDevDataToolStripMenuItem.Size = new System.Drawing.Size(88, 20);
            this.dTMDevDataToolStripMenuItem.Text = "DTM_DevData";
            // 
            // dTMNewToolStripMenuItem
            // 
            this.dTMNewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dTMNewToolStripMenuItem.Image")));
            this.dTMNewToolStripMenuItem.Name = "dTMNewToolStripMenuItem";
            this.dTMNewToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.dTMNewToolStripMenuItem.Text = "DTM_New";
            // 
            // dTMImpFileToolStripMenuItem
            // 
            this.dTMImpFileToolStripMenuItem.Name = "dTMImpFileToolStripMenuItem";
            this.dTMImpFileToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.dTMImpFileToolStripMenuItem.Text = "DTM_ImpFile";
            // 
            // dTMExpFileToolStripMenuItem
            // 
            this.dTMExpFileToolStripMenuItem.Name = "dTMExpFileToolStripMenuItem";
            this.dTMExpFileToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.dTMExpFileToolStripMenuItem.Text = "DTM_ExpFile";
            // 
            // dTMLoadFromDatabaseToolStripMenuItem
            // 
            this.dTMLoadFromDatabaseToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dTMLoadFromDatabaseToolStripMenuItem.Image")));
            this.dTMLoadFromDatabaseToolStripMenuItem.Name = "dTMLoadFromDatabaseToolStripMenuItem";
            this.dTMLoadFromDatabaseToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.dTMLoadFromDatabaseToolStripMenuItem.Text = "DTM_LoadFromDatabase";
            // 
            // dTMSaveToDatabaseToolStripMenuItem
            // 
            this.dTMSaveToDatabaseToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dTMSaveToDatabaseToolStripMenuItem.Image")));
            this.dTMSaveToDatabaseToolStripMenuItem.Name = "dTMSaveToDatabaseToolStripMenuItem";
            this.dTMSaveToDatabaseToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.dTMSaveToDatabaseToolStripMenuItem.Text = "DTM_SaveToDatabase";
            // 
            // dTMPrintToolStripMenuItem
            // 
            this.dTMPrintToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dTMPrintToolStripMenuItem.Image")));
            this.dTMPrintToolStripMenuItem.Name = "dTMPrintToolStripMenuItem";
            this.dTMPrintToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.dTMPrintToolStripMenuItem.Text = "DTM_Print";
            // 
            // dTMCloseToolStripMenuItem
            // 
            this.dTMCloseToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dTMCloseToolStripMenuItem.Image")));
            this.dTMCloseToolStripMenuItem.Name = "dTMCloseToolStripMenuItem";
            this.dTMCloseToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.dTMCloseToolStripMenuItem.Text = "DTM_Close";
            // 
            // dTMEditToolStripMenuItem
            // 
            this.dTMEditToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dTMCutToolStripMenuItem,
            this.dTMCopyToolStripMenuItem,
            this.dTMPasteToolStripMenuItem});
            this.dTMEditToolStripMenuItem.Name = "dTMEditToolStripMenuItem";
            this.dTMEditToolStripMenuItem.Size = new System.Drawing.Size(64, 20);
            this.dTMEditToolStripMenuItem.Text = "DTM_Edit";
            // 
            // dTMCutToolStripMenuItem
            // 
            this.dTMCutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dTMCutToolStripMenuItem.Image")));
            this.dTMCutToolStripMenuItem.Name = "dTMCutToolStripMenuItem";
            this.dTMCutToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.dTMCutToolStripMenuItem.Text = "DTM_Cut";
            this.dTMCutToolStripMenuItem.Click += new System.EventHandler(this.dTMCutToolStripMenuItem_Click);
            // 
            // dTMCopyToolStripMenuItem
            // 
            this.dTMCopyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dTMCopyToolStripMenuItem.Image")));
            this.dTMCopyToolStripMenuItem.Name = "dTMCopyToolStripMenuItem";
            this.dTMCopyToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.dTMCopyToolStripMenuItem.Text = "DTM_Copy";
            this.dTMCopyToolStripMenuItem.Click += new System.EventHandler(this.dTMCopyToolStripMenuItem_Click);
            // 
            // dTMPasteToolStripMenuItem
            // 
            this.dTMPasteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dTMPasteToolStripMenuItem.Image")));
            this.dTMPasteToolStripMenuItem.Name = "dTMPasteToolStripMenuItem";
            this.dTMPasteToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.dTMPasteToolStripMenuItem.Text = "DTM_Paste";
            this.dTMPasteToolStripMenuItem.Click += new System.EventHandler(this.dTMPasteToolStripMenuItem_Click);
            // 
            // dTMViewToolStripMenuItem
            // 
            this.dTMViewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dTMIdentficationToolStripMenuItem,
            this.dTMNavigationToolStripMenuItem,
            this.dTMToolBarToolStripMenuItem,
            this.dTMViewSettingToolStripMenuItem});
            this.dTMViewToolStripMenuItem.Name = "dTMViewToolStripMenuItem";
            this.dTMViewToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.dTMViewToolStripMenuItem.Text = "DTM_View";
            // 
            // dTMIdentficationToolStripMenuItem
            // 
            this.dTMIdentficationToolStripMenuItem.CheckOnClick = true;
            this.dTMIdentficationToolStripMenuItem.Name = "dTMIdentficationToolStripMenuItem";
            this.dTMIdentficationToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.dTMIdentficationToolStripMenuItem.Text = "DTM_Identfication";
            // 
            // dTMNavigationToolStripMenuItem
            // 
            this.dTMNavigationToolStripMenuItem.CheckOnClick = true;
            this.dTMNavigationToolStripMenuItem.Name = "dTMNavigationToolStripMenuItem";
            this.dTMNavigationToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.dTMNavigationToolStripMenuItem.Text = "DTM_Naviagation";
            // 
            // dTMToolBarToolStripMenuItem
            // 
            this.dTMToolBarToolStripMenuItem.CheckOnClick = true;
            this.dTMToolBarToolStripMenuItem.Name = "dTMToolBarToolStripMenuItem";
            this.dTMToolBarToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.dTMToolBarToolStripMenuItem.Text = "DTM_ToolBar";
            // 
            // dTMViewSettingToolStripMenuItem
            // 
            this.dTMViewSettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dTMUsDftStngToolStripMenuItem,
            this.dTMUsToolStripMenuItem,
            this.dTMUsCrtnStngAllToolStripMenuItem});
            this.dTMViewSettingToolStripMenuItem.Name = "dTMViewSettingToolStripMenuItem";
            this.dTMViewSettingToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.dTMViewSettingToolStripMenuItem.Text = "DTM_ViewSetting";
            // 
            // dTMUsDftStngToolStripMenuItem
            // 
            this.dTMUsDftStngToolStripMenuItem.Name = "dTMUsDftStngToolStripMenuItem";
            this.dTMUsDftStngToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.dTMUsDftStngToolStripMenuItem.Text = "DTM_UsDftStng";
            // 
            // dTMUsToolStripMenuItem
            // 
            this.dTMUsToolStripMenuItem.Name = "dTMUsToolStripMenuItem";
            this.dTMUsToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.dTMUsToolStripMenuItem.Text = "DTM_UsCrntStng";
            // 
            // dTMUsCrtnStngAllToolStripMenuItem
            // 
            this.dTMUsCrtnStngAllToolStripMenuItem.Name = "dTMUsCrtnStngAllToolStripMenuItem";
            this.dTMUsCrtnStngAllToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.dTMUsCrtnStngAllToolStripMenuItem.Text = "DTM_UsCrntStngAll";
            // 
            // dTMHelpToolStripMenuItem
            // 
            this.dTMHelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dTMDevDocToolStripMenuItem,
            this.dTMHelpDTMToolStripMenuItem,
            this.dTMAboutToolStripMenuItem});
            this.dTMHelpToolStripMenuItem.Name = "dTMHelpToolStripMenuItem";
            this.dTMHelpToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.dTMHelpToolStripMenuItem.Text = "DTM_Help";
            // 
            // dTMDevDocToolStripMenuItem
            // 
            this.dTMDevDocToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dTMDevDocToolStripMenuItem.Image")));
            this.dTMDevDocToolStripMenuItem.Name = "dTMDevDocToolStripMenuItem";
            this.dTMDevDocToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.dTMDevDocToolStripMenuItem.Text = "DTM_DevDoc";
            // 
            // dTMHelpDTMToolStripMenuItem
            // 
            this.dTMHelpDTMToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dTMHelpDTMToolStripMenuItem.Image")));
            this.dTMHelpDTMToolStripMenuItem.Name = "dTMHelpDTMToolStripMenuItem";
            this.dTMHelpDTMToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.dTMHelpDTMToolStripMenuItem.Text = "DTM_HelpDTM";
            // 
            // dTMAboutToolStripMenuItem
            // 
            this.dTMAboutToolStripMenuItem.Name = "dTMAboutToolStripMenuItem";
            this.dTMAboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.dTMAboutToolStripMenuItem.Text = "DTM_About";
            // 
            // panelToolBar
            // 
            this.panelToolBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.panelToolBar, 3);
            this.panelToolBar.Controls.Add(this.toolStrip);
            this.panelToolBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelToolBar.Location = new System.Drawing.Point(0, 88);
            this.panelToolBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.panelToolBar.Name = "panelToolBar";
            this.panelToolBar.Size = new System.Drawing.Size(743, 35);
            this.panelToolBar.TabIndex = 0;
            // 
            // toolStrip
            // 
            this.toolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStrip.BackgroundImage")));
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnNew,
            this.tsBtnLoadFromDatabase,
            this.tsBtnSaveToDatabase,
            this.toolStripSeparator5,
            this.tsBtnHideNav,
            this.tsBtnHideIdent,
            this.toolStripSeparator3,
            this.tsbDB,
            this.tsbDev,
            this.toolStripSeparator1,
            this.tsBtnFromDev,
            this.tsBtnToDevice,
            this.toolStripSeparator2,
            this.tsbObserve,
            this.tsbTrend,
            this.tsbAdjustSetValue,
            this.tsbClaibration,
            this.tsbSimulation,
            this.tsbDiagnose,
            this.toolStripSeparatorSecond,
            this.tsbOption,
            this.tsbDevRSet,
            this.toolStripSeparatorFirst,
            this.tsBtnPrint,
            this.toolStripSeparator4,
            this.tsBtnHelp});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(741, 33);
            this.toolStrip.TabIndex = 0;
            // 
            // tsBtnNew
            // 
            this.tsBtnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnNew.Name = "tsBtnNew";
            this.tsBtnNew.Size = new System.Drawing.Size(23, 30);
            this.tsBtnNew.Tag = "New";
            this.tsBtnNew.Visible = false;
            this.tsBtnNew.Click += new System.EventHandler(this.tsBtnNew_Click);
            this.tsBtnNew.MouseEnter += new System.EventHandler(this.tsBtnNew_MouseEnter);
            // 
            // tsBtnLoadFromDatabase
            // 
            this.tsBtnLoadFromDatabase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnLoadFromDatabase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnLoadFromDatabase.Name = "tsBtnLoadFromDatabase";
            this.tsBtnLoadFromDatabase.Size = new System.Drawing.Size(23, 30);
            this.tsBtnLoadFromDatabase.Tag = "DTM_LoadFDB";
            this.tsBtnLoadFromDatabase.Visible = false;
            this.tsBtnLoadFromDatabase.Click += new System.EventHandler(this.tsBtnLoadFromDatabase_Click);
            this.tsBtnLoadFromDatabase.MouseEnter += new System.EventHandler(this.tsBtnLoadFromDatabase_MouseEnter);
            // 
            // tsBtnSaveToDatabase
            // 
            this.tsBtnSaveToDatabase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnSaveToDatabase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnSaveToDatabase.Name = "tsBtnSaveToDatabase";
            this.tsBtnSaveToDatabase.Size = new System.Drawing.Size(23, 30);
            this.tsBtnSaveToDatabase.Tag = "DTM_SaveToDB";
            this.tsBtnSaveToDatabase.Visible = false;
            this.tsBtnSaveToDatabase.Click += new System.EventHandler(this.tsBtnSaveToDatabase_Click);
            this.tsBtnSaveToDatabase.MouseEnter += new System.EventHandler(this.tsBtnSaveToDatabase_MouseEnter);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 33);
            this.toolStripSeparator5.Visible = false;
            // 
            // tsBtnHideNav
            // 
            this.tsBtnHideNav.CheckOnClick = true;
            this.tsBtnHideNav.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnHideNav.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnHideNav.Name = "tsBtnHideNav";
            this.tsBtnHideNav.Size = new System.Drawing.Size(23, 30);
            this.tsBtnHideNav.Tag = "Hide Navigation";
            this.tsBtnHideNav.Click += new System.EventHandler(this.tsBtnHideNav_Click);
            this.tsBtnHideNav.MouseEnter += new System.EventHandler(this.tsBtnHideNav_MouseEnter);
            // 
            // tsBtnHideIdent
            // 
            this.tsBtnHideIdent.CheckOnClick = true;
            this.tsBtnHideIdent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnHideIdent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnHideIdent.Name = "tsBtnHideIdent";
            this.tsBtnHideIdent.Size = new System.Drawing.Size(23, 30);
            this.tsBtnHideIdent.Tag = "Show Navigation";
            this.tsBtnHideIdent.Click += new System.EventHandler(this.tsBtnHideIdent_Click);
            this.tsBtnHideIdent.MouseEnter += new System.EventHandler(this.tsBtnHideIdent_MouseEnter);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 33);
            // 
            // tsbDB
            // 
            this.tsbDB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDB.Name = "tsbDB";
            this.tsbDB.Size = new System.Drawing.Size(23, 30);
            this.tsbDB.Tag = "DTM_DATA_SOURCE_OFFLINE";
            this.tsbDB.Click += new System.EventHandler(this.tsbDB_Click);
            this.tsbDB.MouseEnter += new System.EventHandler(this.tsbDB_MouseEnter);
            // 
            // tsbDev
            // 
            this.tsbDev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDev.Name = "tsbDev";
            this.tsbDev.Size = new System.Drawing.Size(23, 30);
            this.tsbDev.Tag = "DTM_DATA_SOURCE_ONLINE";
            this.tsbDev.Click += new System.EventHandler(this.tsbDev_Click);
            this.tsbDev.MouseEnter += new System.EventHandler(this.tsbDev_MouseEnter);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
            // 
            // tsBtnFromDev
            // 
            this.tsBtnFromDev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnFromDev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnFromDev.Name = "tsBtnFromDev";
            this.tsBtnFromDev.Size = new System.Drawing.Size(23, 30);
            this.tsBtnFromDev.Tag = "DTM_LoadFDev";
            this.tsBtnFromDev.Click += new System.EventHandler(this.tsBtnFromDev_Click);
            this.tsBtnFromDev.MouseEnter += new System.EventHandler(this.tsBtnFromDev_MouseEnter);
            // 
            // tsBtnToDevice
            // 
            this.tsBtnToDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnToDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnToDevice.Name = "tsBtnToDevice";
            this.tsBtnToDevice.Size = new System.Drawing.Size(23, 30);
            this.tsBtnToDevice.Tag = "DTM_StoreTDev";
            this.tsBtnToDevice.Click += new System.EventHandler(this.tsBtnToDevice_Click);
            this.tsBtnToDevice.MouseEnter += new System.EventHandler(this.tsBtnToDevice_MouseEnter);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 33);
            // 
            // tsbObserve
            // 
            this.tsbObserve.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbObserve.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbObserve.Name = "tsbObserve";
            this.tsbObserve.Size = new System.Drawing.Size(23, 30);
            this.tsbObserve.Tag = "DTM_OPERATE";
            this.tsbObserve.Click += new System.EventHandler(this.tsbObserve_Click);
            this.tsbObserve.MouseEnter += new System.EventHandler(this.tsbObserve_MouseEnter);
            // 
            // tsbTrend
            // 
            this.tsbTrend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTrend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTrend.Name = "tsbTrend";
            this.tsbTrend.Size = new System.Drawing.Size(23, 30);
            this.tsbTrend.Tag = "DTM_TREND";
            this.tsbTrend.Click += new System.EventHandler(this.tsbTrend_Click);
            this.tsbTrend.MouseEnter += new System.EventHandler(this.tsbTrend_MouseEnter);
            // 
            // tsbAdjustSetValue
            // 
            this.tsbAdjustSetValue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAdjustSetValue.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdjustSetValue.Name = "tsbAdjustSetValue";
            this.tsbAdjustSetValue.Size = new System.Drawing.Size(23, 30);
            this.tsbAdjustSetValue.Tag = "DTM_ADJUST_SET_VALUE";
            this.tsbAdjustSetValue.Click += new System.EventHandler(this.tsbAdjustSetValue_Click);
            this.tsbAdjustSetValue.MouseEnter += new System.EventHandler(this.tsbAdjustSetValue_MouseEnter);
            // 
            // tsbClaibration
            // 
            this.tsbClaibration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClaibration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClaibration.Name = "tsbClaibration";
            this.tsbClaibration.Size = new System.Drawing.Size(23, 30);
            this.tsbClaibration.Tag = "DTM_CALIBRATION";
            this.tsbClaibration.Click += new System.EventHandler(this.tsbClaibration_Click);
            this.tsbClaibration.MouseEnter += new System.EventHandler(this.tsbClaibration_MouseEnter);
            // 
            // tsbSimulation
            // 
            this.tsbSimulation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSimulation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSimulation.Name = "tsbSimulation";
            this.tsbSimulation.Size = new System.Drawing.Size(23, 30);
            this.tsbSimulation.Tag = "DTM_Simulation";
            this.tsbSimulation.Click += new System.EventHandler(this.tsbSimulation_Click);
            this.tsbSimulation.MouseEnter += new System.EventHandler(this.tsbSimulation_MouseEnter);
            // 
            // tsbDiagnose
            // 
            this.tsbDiagnose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDiagnose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDiagnose.Name = "tsbDiagnose";
            this.tsbDiagnose.Size = new System.Drawing.Size(23, 30);
            this.tsbDiagnose.Tag = "DTM_DIAGNOSIS";
            this.tsbDiagnose.Click += new System.EventHandler(this.tsbDiagnose_Click);
            this.tsbDiagnose.MouseEnter += new System.EventHandler(this.tsbDiagnose_MouseEnter);
            // 
            // toolStripSeparatorSecond
            // 
            this.toolStripSeparatorSecond.Name = "toolStripSeparatorSecond";
            this.toolStripSeparatorSecond.Size = new System.Drawing.Size(6, 33);
            // 
            // tsbOption
            // 
            this.tsbOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOption.Name = "tsbOption";
            this.tsbOption.Size = new System.Drawing.Size(23, 30);
            this.tsbOption.Tag = "DTM_EASYSETUP_MENU";
            this.tsbOption.Visible = false;
            this.tsbOption.Click += new System.EventHandler(this.tsbOption_Click);
            this.tsbOption.MouseEnter += new System.EventHandler(this.tsbOption_MouseEnter);
            // 
            // tsbDevRSet
            // 
            this.tsbDevRSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDevRSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDevRSet.Name = "tsbDevRSet";
            this.tsbDevRSet.Size = new System.Drawing.Size(23, 30);
            this.tsbDevRSet.Tag = "DTM_RESET";
            this.tsbDevRSet.Click += new System.EventHandler(this.tsbDevRSet_Click);
            this.tsbDevRSet.MouseEnter += new System.EventHandler(this.tsbDevRSet_MouseEnter);
            // 
            // toolStripSeparatorFirst
            // 
            this.toolStripSeparatorFirst.Name = "toolStripSeparatorFirst";
            this.toolStripSeparatorFirst.Size = new System.Drawing.Size(6, 33);
            // 
            // tsBtnPrint
            // 
            this.tsBtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnPrint.Name = "tsBtnPrint";
            this.tsBtnPrint.Size = new System.Drawing.Size(23, 30);
            this.tsBtnPrint.Tag = "DTM_PRINT";
            this.tsBtnPrint.Click += new System.EventHandler(this.tsBtnPrint_Click);
            this.tsBtnPrint.MouseEnter += new System.EventHandler(this.tsBtnPrint_MouseEnter);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 33);
            // 
            // tsBtnHelp
            // 
            this.tsBtnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnHelp.Name = "tsBtnHelp";
            this.tsBtnHelp.Size = new System.Drawing.Size(23, 30);
            this.tsBtnHelp.Tag = "DTM_HELP";
            this.tsBtnHelp.Click += new System.EventHandler(this.tsBtnHelp_Click);
            this.tsBtnHelp.MouseEnter += new System.EventHandler(this.tsBtnHelp_MouseEnter);
            // 
            // DTGHeaderBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DTGHeaderBar";
            this.Size = new System.Drawing.Size(743, 127);
            this.Resize += new System.EventHandler(this.dtgHeaderBar_Resize);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelDRAVEVIOLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDRAVEVIO)).EndInit();
            this.panelDevDetails.ResumeLayout(false);
            this.panelDevDetails.PerformLayout();
            this.panelDevLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDTM)).EndInit();
            this.panelMenuBar.ResumeLayout(false);
            this.panelMenuBar.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panelToolBar.ResumeLayout(false);
            this.panelToolBar.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }



        #endregion

    }

    #endregion DTG_HeaderBar

}
