namespace DRAVEVIO.DTM500.Library
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Syncfusion.Drawing;
    using Syncfusion.Windows.Forms.Chart;
    using DRAVEVIO.DTM500.Library.Debugger;

    #endregion  // Using Directives

    /// <summary>
    /// The class used for Online Trending, which acts as a wrapper around the chart control.
    /// </summary>
    public sealed partial class DTGTrend : UserControl, IRegUnregister, IContextHelp
    {
        #region UI Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem saveItem = new
                       Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem copyItem = new
                       Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem printItem = new
                       Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem printpreviewItem = new
                       Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem();

            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(DTGTrend));

            this.ttpTrend = new System.Windows.Forms.ToolTip(this.components);

            this.tmrValues = new System.Windows.Forms.Timer(this.components);

            this.grpTrendArea = new System.Windows.Forms.GroupBox();

            this.lblScale = new System.Windows.Forms.Label();
            this.cmbXAxisFormat = new System.Windows.Forms.ComboBox();
            this.chartControl1 = new Syncfusion.Windows.Forms.Chart.ChartControl();
            this.picCurve1Color = new System.Windows.Forms.PictureBox();
            this.picCurve2Color = new System.Windows.Forms.PictureBox();
            this.picCurve3Color = new System.Windows.Forms.PictureBox();
            this.grpTrendValues = new System.Windows.Forms.GroupBox();
            pictureBox5 = new System.Windows.Forms.PictureBox();
            pictureBox4 = new System.Windows.Forms.PictureBox();
            pictureBox3 = new System.Windows.Forms.PictureBox();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            lblFilePath = new System.Windows.Forms.Label();
            chkAutoSave = new System.Windows.Forms.CheckBox();
            btnPath = new System.Windows.Forms.Button();
            lblPath = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            dtgtxtMinRange1 = new DTGLabelTextUnit();
            dtgtxtMaxRange1 = new DTGLabelTextUnit();
            dtgtxtValue1 = new DTGLabelTextUnit();
            dtgtxtMaxRange5 = new DTGLabelTextUnit();
            dtgtxtMaxRange4 = new DTGLabelTextUnit();
            dtgtxtMaxRange3 = new DTGLabelTextUnit();
            dtgtxtMaxRange2 = new DTGLabelTextUnit();
            dtgtxtMinRange5 = new DTGLabelTextUnit();
            dtgtxtMinRange4 = new DTGLabelTextUnit();
            dtgtxtMinRange3 = new DTGLabelTextUnit();
            dtgtxtMinRange2 = new DTGLabelTextUnit();
            dtgtxtValue5 = new DTGLabelTextUnit();
            dtgtxtValue4 = new DTGLabelTextUnit();
            dtgtxtValue3 = new DTGLabelTextUnit();
            dtgtxtValue2 = new DTGLabelTextUnit();
            cmbCurve5 = new System.Windows.Forms.ComboBox();
            cmbCurve4 = new System.Windows.Forms.ComboBox();
            cmbCurve3 = new System.Windows.Forms.ComboBox();
            cmbCurve2 = new System.Windows.Forms.ComboBox();
            cmbCurve1 = new System.Windows.Forms.ComboBox();
            picCurve5Color = new System.Windows.Forms.PictureBox();
            picCurve4Color = new System.Windows.Forms.PictureBox();
            chkVisibleCurve5 = new System.Windows.Forms.CheckBox();
            chkVisibleCurve4 = new System.Windows.Forms.CheckBox();
            chkVisibleCurve3 = new System.Windows.Forms.CheckBox();
            chkVisibleCurve2 = new System.Windows.Forms.CheckBox();
            chkVisibleCurve1 = new System.Windows.Forms.CheckBox();
            this.imlIcons = new System.Windows.Forms.ImageList(this.components);
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grpTrendArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCurve1Color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCurve2Color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCurve3Color)).BeginInit();
            this.grpTrendValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(picCurve5Color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picCurve4Color)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrValues
            // 
            this.tmrValues.Tick += new System.EventHandler(this.TimerValues_Tick);
            // 
            // grpTrendArea
            // 
            this.grpTrendArea.Controls.Add(this.lblScale);
            this.grpTrendArea.Controls.Add(this.cmbXAxisFormat);
            this.grpTrendArea.Controls.Add(this.chartControl1);
            this.grpTrendArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTrendArea.Location = new System.Drawing.Point(0, 193);
            this.grpTrendArea.Name = "grpTrendArea";
            this.grpTrendArea.Size = new System.Drawing.Size(566, 237);
            this.grpTrendArea.TabIndex = 6;
            this.grpTrendArea.TabStop = false;
            this.grpTrendArea.Text = "Trend area";
            // 
            // lblScale
            // 
            this.lblScale.AutoSize = true;
            this.lblScale.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
            this.lblScale.Location = new System.Drawing.Point(180, 19);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(41, 13);
            this.lblScale.TabIndex = 137;
            this.lblScale.Text = "label11";
            this.lblScale.Visible = false;
            // 
            // cmbXAxisFormat
            // 
            this.cmbXAxisFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbXAxisFormat.FormattingEnabled = true;
            this.cmbXAxisFormat.Location = new System.Drawing.Point(245, 16);
            this.cmbXAxisFormat.Name = "cmbXAxisFormat";
            this.cmbXAxisFormat.Size = new System.Drawing.Size(90, 21);
            this.cmbXAxisFormat.TabIndex = 28;
            this.cmbXAxisFormat.Visible = false;
            this.cmbXAxisFormat.SelectedIndexChanged += new System.EventHandler(this.cmbXAxisFormat_SelectedIndexChanged);
            // 
            // chartControl1
            // 
            this.chartControl1.BackInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(216, 228, 248));
            this.chartControl1.ChartArea.BackInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(216, 228, 248));
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.EnableXZooming = true;
            this.chartControl1.EnableYZooming = true;
            this.chartControl1.Legend.Location = new System.Drawing.Point(10, 180);
            this.chartControl1.Legend.Orientation = Syncfusion.Windows.Forms.Chart.ChartOrientation.Horizontal;
            this.chartControl1.Legend.Position = Syncfusion.Windows.Forms.Chart.ChartDock.Bottom;
            this.chartControl1.Legend.RepresentationType = Syncfusion.Windows.Forms.Chart.ChartLegendRepresentationType.RectangleWithTextInCenter;
            this.chartControl1.LegendsPlacement = Syncfusion.Windows.Forms.Chart.ChartPlacement.Outside;
            this.chartControl1.Location = new System.Drawing.Point(3, 16);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.ShowToolbar = true;
            this.chartControl1.Size = new System.Drawing.Size(560, 218);
            this.chartControl1.TabIndex = 24;
            this.chartControl1.Title.Name = "Default";
            this.chartControl1.ToolBar.AutoSize = false;
            this.chartControl1.ToolBar.Behavior = Syncfusion.Windows.Forms.Chart.ChartDockingFlags.None;
            this.chartControl1.ToolBar.ButtonSize = new System.Drawing.Size(26, 26);
            this.chartControl1.ToolBar.Items.Add(saveItem);
            this.chartControl1.ToolBar.Items.Add(copyItem);
            this.chartControl1.ToolBar.Items.Add(printItem);
            this.chartControl1.ToolBar.Items.Add(printpreviewItem);
            this.chartControl1.ToolBar.Size = new System.Drawing.Size(200, 28);
            this.chartControl1.ToolBar.Visible = true;
            //
            // picCurve1Color
            //
            this.picCurve1Color.Location = new System.Drawing.Point(51, 56);
            this.picCurve1Color.Name = "picCurve1Color";
            this.picCurve1Color.Size = new System.Drawing.Size(16, 21);
            this.picCurve1Color.TabIndex = 5;
            this.picCurve1Color.TabStop = false;
            // 
            // picCurve2Color
            // 
            this.picCurve2Color.Location = new System.Drawing.Point(51, 84);
            this.picCurve2Color.Name = "picCurve2Color";
            this.picCurve2Color.Size = new System.Drawing.Size(16, 21);
            this.picCurve2Color.TabIndex = 6;
            this.picCurve2Color.TabStop = false;
            // 
            // picCurve3Color
            // 
            this.picCurve3Color.Location = new System.Drawing.Point(51, 110);
            this.picCurve3Color.Name = "picCurve3Color";
            this.picCurve3Color.Size = new System.Drawing.Size(16, 21);
            this.picCurve3Color.TabIndex = 7;
            this.picCurve3Color.TabStop = false;
            // 
            // grpTrendValues
            // 
            this.grpTrendValues.Controls.Add(pictureBox5);
            this.grpTrendValues.Controls.Add(pictureBox4);
            this.grpTrendValues.Controls.Add(pictureBox3);
            this.grpTrendValues.Controls.Add(pictureBox2);
            this.grpTrendValues.Controls.Add(pictureBox1);
            this.grpTrendValues.Controls.Add(groupBox1);
            this.grpTrendValues.Controls.Add(label10);
            this.grpTrendValues.Controls.Add(label9);
            this.grpTrendValues.Controls.Add(label8);
            this.grpTrendValues.Controls.Add(label7);
            this.grpTrendValues.Controls.Add(label6);
            this.grpTrendValues.Controls.Add(label5);
            this.grpTrendValues.Controls.Add(label4);
            this.grpTrendValues.Controls.Add(label3);
            this.grpTrendValues.Controls.Add(label2);
            this.grpTrendValues.Controls.Add(label1);
            this.grpTrendValues.Controls.Add(dtgtxtMinRange1);
            this.grpTrendValues.Controls.Add(dtgtxtMaxRange1);
            this.grpTrendValues.Controls.Add(dtgtxtValue1);
            this.grpTrendValues.Controls.Add(dtgtxtMaxRange5);
            this.grpTrendValues.Controls.Add(dtgtxtMaxRange4);
            this.grpTrendValues.Controls.Add(dtgtxtMaxRange3);
            this.grpTrendValues.Controls.Add(dtgtxtMaxRange2);
            this.grpTrendValues.Controls.Add(dtgtxtMinRange5);
            this.grpTrendValues.Controls.Add(dtgtxtMinRange4);
            this.grpTrendValues.Controls.Add(dtgtxtMinRange3);
            this.grpTrendValues.Controls.Add(dtgtxtMinRange2);
            this.grpTrendValues.Controls.Add(dtgtxtValue5);
            this.grpTrendValues.Controls.Add(dtgtxtValue4);
            this.grpTrendValues.Controls.Add(dtgtxtValue3);
            this.grpTrendValues.Controls.Add(dtgtxtValue2);
            this.grpTrendValues.Controls.Add(cmbCurve5);
            this.grpTrendValues.Controls.Add(cmbCurve4);
            this.grpTrendValues.Controls.Add(cmbCurve3);
            this.grpTrendValues.Controls.Add(cmbCurve2);
            this.grpTrendValues.Controls.Add(cmbCurve1);
            this.grpTrendValues.Controls.Add(picCurve5Color);
            this.grpTrendValues.Controls.Add(picCurve4Color);
            this.grpTrendValues.Controls.Add(picCurve3Color);
            this.grpTrendValues.Controls.Add(picCurve2Color);
            this.grpTrendValues.Controls.Add(picCurve1Color);
            this.grpTrendValues.Controls.Add(chkVisibleCurve5);
            this.grpTrendValues.Controls.Add(chkVisibleCurve4);
            this.grpTrendValues.Controls.Add(chkVisibleCurve3);
            this.grpTrendValues.Controls.Add(chkVisibleCurve2);
            this.grpTrendValues.Controls.Add(chkVisibleCurve1);
            this.grpTrendValues.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpTrendValues.Location = new System.Drawing.Point(0, 0);
            this.grpTrendValues.Name = "grpTrendValues";
            this.grpTrendValues.Size = new System.Drawing.Size(566, 193);
            this.grpTrendValues.TabIndex = 5;
            this.grpTrendValues.TabStop = false;
            this.grpTrendValues.Text = "Trend values";
            //
            // pictureBox5
            //
            pictureBox5.Location = new System.Drawing.Point(411, 166);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new System.Drawing.Size(25, 22);
            pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox5.TabIndex = 119;
            pictureBox5.TabStop = false;
            pictureBox5.MouseEnter += new System.EventHandler(this.pictureBox5_MouseEnter);
            //
            // pictureBox4
            //
            pictureBox4.Location = new System.Drawing.Point(411, 139);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new System.Drawing.Size(25, 22);
            pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox4.TabIndex = 120;
            pictureBox4.TabStop = false;
            pictureBox4.MouseEnter += new System.EventHandler(this.pictureBox4_MouseEnter);
            //
            // pictureBox3
            //
            pictureBox3.Location = new System.Drawing.Point(411, 111);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(25, 22);
            pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox3.TabIndex = 118;
            pictureBox3.TabStop = false;
            pictureBox3.MouseEnter += new System.EventHandler(this.pictureBox3_MouseEnter);
            //
            // pictureBox2
            //
            pictureBox2.Location = new System.Drawing.Point(411, 85);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(25, 22);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 117;
            pictureBox2.TabStop = false;
            pictureBox2.MouseEnter += new System.EventHandler(this.pictureBox2_MouseEnter);
            //
            // pictureBox1
            //
            pictureBox1.Location = new System.Drawing.Point(411, 57);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(25, 22);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 116;
            pictureBox1.TabStop = false;
            pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lblFilePath);
            groupBox1.Controls.Add(chkAutoSave);
            groupBox1.Controls.Add(btnPath);
            groupBox1.Controls.Add(lblPath);
            groupBox1.Location = new System.Drawing.Point(26, 14);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(586, 40);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Log";
            //
            // lblFilePath
            //
            lblFilePath.AutoSize = true;
            lblFilePath.Location = new System.Drawing.Point(32, 15);
            lblFilePath.Name = "lblFilePath";
            lblFilePath.Size = new System.Drawing.Size(45, 13);
            lblFilePath.TabIndex = 83;
            lblFilePath.Text = "FilePath";
            //
            // chkAutoSave
            //
            chkAutoSave.AutoSize = true;
            chkAutoSave.Location = new System.Drawing.Point(439, 11);
            chkAutoSave.Name = "chkAutoSave";
            chkAutoSave.Size = new System.Drawing.Size(76, 17);
            chkAutoSave.TabIndex = 2;
            chkAutoSave.Text = "Auto Save";
            chkAutoSave.UseVisualStyleBackColor = true;
            chkAutoSave.CheckedChanged += new System.EventHandler(this.chAutoSave_CheckedChanged);
            //
            // btnPath
            //
            btnPath.Location = new System.Drawing.Point(398, 11);
            btnPath.Name = "btnPath";
            btnPath.Size = new System.Drawing.Size(25, 20);
            btnPath.TabIndex = 1;
            btnPath.Text = "...";
            btnPath.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            btnPath.UseVisualStyleBackColor = true;
            btnPath.Click += new System.EventHandler(this.btnPath_Click);
            btnPath.MouseHover += new System.EventHandler(this.btnPath_MouseHover);
            //
            // lblPath
            //
            lblPath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblPath.Location = new System.Drawing.Point(83, 14);
            lblPath.Name = "lblPath";
            lblPath.Size = new System.Drawing.Size(298, 16);
            lblPath.TabIndex = 84;
            // 
            // label10
            // 
            label10.Image = ((System.Drawing.Image)resources.GetObject("label10.Image"));
            label10.Location = new System.Drawing.Point(541, 167);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(20, 20);
            label10.TabIndex = 65;
            // 
            // label9
            // 
            label9.Image = ((System.Drawing.Image)resources.GetObject("label9.Image"));
            label9.Location = new System.Drawing.Point(541, 140);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(20, 20);
            label9.TabIndex = 64;
            // 
            // label8
            // 
            label8.Image = ((System.Drawing.Image)resources.GetObject("label8.Image"));
            label8.Location = new System.Drawing.Point(541, 113);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(20, 20);
            label8.TabIndex = 63;
            // 
            // label7
            // 
            label7.Image = ((System.Drawing.Image)resources.GetObject("label7.Image"));
            label7.Location = new System.Drawing.Point(540, 85);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(20, 20);
            label7.TabIndex = 62;
            // 
            // label6
            // 
            label6.Image = ((System.Drawing.Image)resources.GetObject("label6.Image"));
            label6.Location = new System.Drawing.Point(540, 57);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(20, 20);
            label6.TabIndex = 61;
            // 
            // label5
            // 
            label5.Image = ((System.Drawing.Image)resources.GetObject("label5.Image"));
            label5.Location = new System.Drawing.Point(451, 168);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(23, 21);
            label5.TabIndex = 60;
            // 
            // label4
            // 
            label4.Image = ((System.Drawing.Image)resources.GetObject("label4.Image"));
            label4.Location = new System.Drawing.Point(451, 143);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(23, 21);
            label4.TabIndex = 59;
            // 
            // label3
            // 
            label3.Image = ((System.Drawing.Image)resources.GetObject("label3.Image"));
            label3.Location = new System.Drawing.Point(451, 116);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(23, 21);
            label3.TabIndex = 58;
            // 
            // label2
            // 
            label2.Image = ((System.Drawing.Image)resources.GetObject("label2.Image"));
            label2.Location = new System.Drawing.Point(451, 87);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(23, 21);
            label2.TabIndex = 42;
            // 
            // label1
            // 
            label1.Image = ((System.Drawing.Image)resources.GetObject("label1.Image"));
            label1.Location = new System.Drawing.Point(451, 59);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(23, 21);
            label1.TabIndex = 41;
            // 
            // dtgtxtMinRange1
            // 
            dtgtxtMinRange1.AcceptsReturn = false;
            dtgtxtMinRange1.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMinRange1.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMinRange1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtMinRange1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtMinRange1.AutoSize = true;
            dtgtxtMinRange1.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtMinRange1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtMinRange1.CaptionLabel = null;
            dtgtxtMinRange1.CaptionUnit = null;
            dtgtxtMinRange1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtMinRange1.CycleTimeText = ((short)(0));
            dtgtxtMinRange1.CycleTimeUnit = ((short)(0));
            dtgtxtMinRange1.HideSelection = true;
            dtgtxtMinRange1.LabelTextId = "";
            dtgtxtMinRange1.LeftLabel = ((short)(0));
            dtgtxtMinRange1.LeftText = ((short)(24));
            dtgtxtMinRange1.LeftUnit = ((short)(0));
            dtgtxtMinRange1.Lines = new string[] {
        "dtgLabelTextUnit1"};
            dtgtxtMinRange1.Location = new System.Drawing.Point(451, 59);
            dtgtxtMinRange1.MaxLength = 32767;
            dtgtxtMinRange1.MaxLimt = "";
            dtgtxtMinRange1.MinLimt = "";
            dtgtxtMinRange1.Multiline = false;
            dtgtxtMinRange1.Name = "dtgtxtMinRange1";
            dtgtxtMinRange1.ObjectNameDispVal = "";
            dtgtxtMinRange1.ObjectNameText = "";
            dtgtxtMinRange1.ObjectNameUnit = "Unit";
            dtgtxtMinRange1.PasswordChar = '\0';
            dtgtxtMinRange1.ReadOnly = false;
            dtgtxtMinRange1.RegisterStatusText = false;
            dtgtxtMinRange1.RegisterStatusUnit = false;
            dtgtxtMinRange1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtMinRange1.SetIcon = ParameterIcon.None;
            dtgtxtMinRange1.SetPrecision = 0;
            dtgtxtMinRange1.ShowIcon = false;
            dtgtxtMinRange1.Size = new System.Drawing.Size(69, 20);
            dtgtxtMinRange1.SuppressResize = false;
            dtgtxtMinRange1.TabIndex = 3;
            dtgtxtMinRange1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtMinRange1.TextWidth = 45;
            dtgtxtMinRange1.ToolTipIcon = null;
            dtgtxtMinRange1.ToolTipText = null;
            dtgtxtMinRange1.UnitTextId = "";
            dtgtxtMinRange1.UseSystemPasswordChar = false;
            dtgtxtMinRange1.VisibleLabel = false;
            dtgtxtMinRange1.VisibleUnit = false;
            dtgtxtMinRange1.WidthLabel = 13;
            dtgtxtMinRange1.WidthUnit = 8;
            dtgtxtMinRange1.WordWrap = false;
            dtgtxtMinRange1.Leave += new System.EventHandler(this.dtgtxtMinRange1_Leave);
            // 
            // dtgtxtMaxRange1
            // 
            dtgtxtMaxRange1.AcceptsReturn = false;
            dtgtxtMaxRange1.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMaxRange1.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMaxRange1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtMaxRange1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtMaxRange1.AutoSize = true;
            dtgtxtMaxRange1.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtMaxRange1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtMaxRange1.CaptionLabel = null;
            dtgtxtMaxRange1.CaptionUnit = null;
            dtgtxtMaxRange1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtMaxRange1.CycleTimeText = ((short)(0));
            dtgtxtMaxRange1.CycleTimeUnit = ((short)(0));
            dtgtxtMaxRange1.HideSelection = true;
            dtgtxtMaxRange1.LabelTextId = "";
            dtgtxtMaxRange1.LeftLabel = ((short)(0));
            dtgtxtMaxRange1.LeftText = ((short)(24));
            dtgtxtMaxRange1.LeftUnit = ((short)(0));
            dtgtxtMaxRange1.Lines = new string[] {
        "dtgLabelTextUnit3"};
            dtgtxtMaxRange1.Location = new System.Drawing.Point(542, 57);
            dtgtxtMaxRange1.MaxLength = 32767;
            dtgtxtMaxRange1.MaxLimt = "";
            dtgtxtMaxRange1.MinLimt = "";
            dtgtxtMaxRange1.Multiline = false;
            dtgtxtMaxRange1.Name = "dtgtxtMaxRange1";
            dtgtxtMaxRange1.ObjectNameDispVal = "";
            dtgtxtMaxRange1.ObjectNameText = "";
            dtgtxtMaxRange1.ObjectNameUnit = "Unit";
            dtgtxtMaxRange1.PasswordChar = '\0';
            dtgtxtMaxRange1.ReadOnly = false;
            dtgtxtMaxRange1.RegisterStatusText = false;
            dtgtxtMaxRange1.RegisterStatusUnit = false;
            dtgtxtMaxRange1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtMaxRange1.SetIcon = ParameterIcon.None;
            dtgtxtMaxRange1.SetPrecision = 0;
            dtgtxtMaxRange1.ShowIcon = false;
            dtgtxtMaxRange1.Size = new System.Drawing.Size(70, 20);
            dtgtxtMaxRange1.SuppressResize = false;
            dtgtxtMaxRange1.TabIndex = 4;
            dtgtxtMaxRange1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtMaxRange1.TextWidth = 46;
            dtgtxtMaxRange1.ToolTipIcon = null;
            dtgtxtMaxRange1.ToolTipText = "";
            dtgtxtMaxRange1.UnitTextId = "";
            dtgtxtMaxRange1.UseSystemPasswordChar = false;
            dtgtxtMaxRange1.VisibleLabel = false;
            dtgtxtMaxRange1.VisibleUnit = false;
            dtgtxtMaxRange1.WidthLabel = 13;
            dtgtxtMaxRange1.WidthUnit = 8;
            dtgtxtMaxRange1.WordWrap = false;
            dtgtxtMaxRange1.Leave += new System.EventHandler(this.dtgtxtMaxRange1_Leave);
            // 
            // dtgtxtValue1
            // 
            dtgtxtValue1.AcceptsReturn = false;
            dtgtxtValue1.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtValue1.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtValue1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtValue1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtValue1.AutoSize = true;
            dtgtxtValue1.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtValue1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtValue1.CaptionLabel = null;
            dtgtxtValue1.CaptionUnit = "";
            dtgtxtValue1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtValue1.CycleTimeText = ((short)(-1));
            dtgtxtValue1.CycleTimeUnit = ((short)(0));
            dtgtxtValue1.HideSelection = true;
            dtgtxtValue1.LabelTextId = "";
            dtgtxtValue1.LeftLabel = ((short)(0));
            dtgtxtValue1.LeftText = ((short)(24));
            dtgtxtValue1.LeftUnit = 38534;
            dtgtxtValue1.Lines = new string[] {
        "dtgLabelTextUnit1"};
            dtgtxtValue1.Location = new System.Drawing.Point(258, 57);
            dtgtxtValue1.MaxLength = 32767;
            dtgtxtValue1.MaxLimt = "";
            dtgtxtValue1.MinLimt = "";
            dtgtxtValue1.Multiline = false;
            dtgtxtValue1.Name = "dtgtxtValue1";
            dtgtxtValue1.ObjectNameDispVal = "";
            dtgtxtValue1.ObjectNameText = "";
            dtgtxtValue1.ObjectNameUnit = "Unit";
            dtgtxtValue1.PasswordChar = '\0';
            dtgtxtValue1.ReadOnly = false;
            dtgtxtValue1.RegisterStatusText = false;
            dtgtxtValue1.RegisterStatusUnit = false;
            dtgtxtValue1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtValue1.SetIcon = ParameterIcon.None;
            dtgtxtValue1.SetPrecision = 0;
            dtgtxtValue1.ShowIcon = true;
            dtgtxtValue1.Size = new System.Drawing.Size(38580, 20);
            dtgtxtValue1.SuppressResize = true;
            dtgtxtValue1.TabIndex = 2;
            dtgtxtValue1.TabStop = false;
            dtgtxtValue1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtValue1.TextWidth = 38504;
            dtgtxtValue1.ToolTipIcon = null;
            dtgtxtValue1.ToolTipText = "";
            dtgtxtValue1.UnitTextId = "";
            dtgtxtValue1.UseSystemPasswordChar = false;
            dtgtxtValue1.VisibleLabel = false;
            dtgtxtValue1.VisibleUnit = true;
            dtgtxtValue1.WidthLabel = 12041;
            dtgtxtValue1.WidthUnit = 45;
            dtgtxtValue1.WordWrap = false;
            // 
            // dtgtxtMaxRange5
            // 
            dtgtxtMaxRange5.AcceptsReturn = false;
            dtgtxtMaxRange5.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMaxRange5.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMaxRange5.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtMaxRange5.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtMaxRange5.AutoSize = true;
            dtgtxtMaxRange5.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtMaxRange5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtMaxRange5.CaptionLabel = null;
            dtgtxtMaxRange5.CaptionUnit = null;
            dtgtxtMaxRange5.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtMaxRange5.CycleTimeText = ((short)(0));
            dtgtxtMaxRange5.CycleTimeUnit = ((short)(0));
            dtgtxtMaxRange5.HideSelection = true;
            dtgtxtMaxRange5.LabelTextId = "";
            dtgtxtMaxRange5.LeftLabel = ((short)(0));
            dtgtxtMaxRange5.LeftText = ((short)(24));
            dtgtxtMaxRange5.LeftUnit = ((short)(0));
            dtgtxtMaxRange5.Lines = new string[] {
        "dtgtxtMaxRange5"};
            dtgtxtMaxRange5.Location = new System.Drawing.Point(543, 166);
            dtgtxtMaxRange5.MaxLength = 32767;
            dtgtxtMaxRange5.MaxLimt = "";
            dtgtxtMaxRange5.MinLimt = "";
            dtgtxtMaxRange5.Multiline = false;
            dtgtxtMaxRange5.Name = "dtgtxtMaxRange5";
            dtgtxtMaxRange5.ObjectNameDispVal = "";
            dtgtxtMaxRange5.ObjectNameText = "";
            dtgtxtMaxRange5.ObjectNameUnit = "Unit";
            dtgtxtMaxRange5.PasswordChar = '\0';
            dtgtxtMaxRange5.ReadOnly = false;
            dtgtxtMaxRange5.RegisterStatusText = false;
            dtgtxtMaxRange5.RegisterStatusUnit = false;
            dtgtxtMaxRange5.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtMaxRange5.SetIcon = ParameterIcon.None;
            dtgtxtMaxRange5.SetPrecision = 0;
            dtgtxtMaxRange5.ShowIcon = false;
            dtgtxtMaxRange5.Size = new System.Drawing.Size(69, 20);
            dtgtxtMaxRange5.SuppressResize = false;
            dtgtxtMaxRange5.TabIndex = 26;
            dtgtxtMaxRange5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtMaxRange5.TextWidth = 45;
            dtgtxtMaxRange5.ToolTipIcon = null;
            dtgtxtMaxRange5.ToolTipText = null;
            dtgtxtMaxRange5.UnitTextId = "";
            dtgtxtMaxRange5.UseSystemPasswordChar = false;
            dtgtxtMaxRange5.VisibleLabel = false;
            dtgtxtMaxRange5.VisibleUnit = false;
            dtgtxtMaxRange5.WidthLabel = 13;
            dtgtxtMaxRange5.WidthUnit = 8;
            dtgtxtMaxRange5.WordWrap = false;
            dtgtxtMaxRange5.Leave += new System.EventHandler(this.dtgtxtMaxRange5_Leave);
            // 
            // dtgtxtMaxRange4
            // 
            dtgtxtMaxRange4.AcceptsReturn = false;
            dtgtxtMaxRange4.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMaxRange4.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMaxRange4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtMaxRange4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtMaxRange4.AutoSize = true;
            dtgtxtMaxRange4.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtMaxRange4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtMaxRange4.CaptionLabel = null;
            dtgtxtMaxRange4.CaptionUnit = null;
            dtgtxtMaxRange4.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtMaxRange4.CycleTimeText = ((short)(0));
            dtgtxtMaxRange4.CycleTimeUnit = ((short)(0));
            dtgtxtMaxRange4.HideSelection = true;
            dtgtxtMaxRange4.LabelTextId = "";
            dtgtxtMaxRange4.LeftLabel = ((short)(0));
            dtgtxtMaxRange4.LeftText = ((short)(24));
            dtgtxtMaxRange4.LeftUnit = ((short)(0));
            dtgtxtMaxRange4.Lines = new string[] {
        "dtgtxtMaxRange4"};
            dtgtxtMaxRange4.Location = new System.Drawing.Point(543, 139);
            dtgtxtMaxRange4.MaxLength = 32767;
            dtgtxtMaxRange4.MaxLimt = "";
            dtgtxtMaxRange4.MinLimt = "";
            dtgtxtMaxRange4.Multiline = false;
            dtgtxtMaxRange4.Name = "dtgtxtMaxRange4";
            dtgtxtMaxRange4.ObjectNameDispVal = "";
            dtgtxtMaxRange4.ObjectNameText = "";
            dtgtxtMaxRange4.ObjectNameUnit = "Unit";
            dtgtxtMaxRange4.PasswordChar = '\0';
            dtgtxtMaxRange4.ReadOnly = false;
            dtgtxtMaxRange4.RegisterStatusText = false;
            dtgtxtMaxRange4.RegisterStatusUnit = false;
            dtgtxtMaxRange4.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtMaxRange4.SetIcon = ParameterIcon.None;
            dtgtxtMaxRange4.SetPrecision = 0;
            dtgtxtMaxRange4.ShowIcon = false;
            dtgtxtMaxRange4.Size = new System.Drawing.Size(69, 20);
            dtgtxtMaxRange4.SuppressResize = false;
            dtgtxtMaxRange4.TabIndex = 18;
            dtgtxtMaxRange4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtMaxRange4.TextWidth = 45;
            dtgtxtMaxRange4.ToolTipIcon = null;
            dtgtxtMaxRange4.ToolTipText = null;
            dtgtxtMaxRange4.UnitTextId = "";
            dtgtxtMaxRange4.UseSystemPasswordChar = false;
            dtgtxtMaxRange4.VisibleLabel = false;
            dtgtxtMaxRange4.VisibleUnit = false;
            dtgtxtMaxRange4.WidthLabel = 13;
            dtgtxtMaxRange4.WidthUnit = 8;
            dtgtxtMaxRange4.WordWrap = false;
            dtgtxtMaxRange4.Leave += new System.EventHandler(this.dtgtxtMaxRange4_Leave);
            // 
            // dtgtxtMaxRange3
            // 
            dtgtxtMaxRange3.AcceptsReturn = false;
            dtgtxtMaxRange3.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMaxRange3.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMaxRange3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtMaxRange3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtMaxRange3.AutoSize = true;
            dtgtxtMaxRange3.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtMaxRange3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtMaxRange3.CaptionLabel = null;
            dtgtxtMaxRange3.CaptionUnit = null;
            dtgtxtMaxRange3.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtMaxRange3.CycleTimeText = ((short)(0));
            dtgtxtMaxRange3.CycleTimeUnit = ((short)(0));
            dtgtxtMaxRange3.HideSelection = true;
            dtgtxtMaxRange3.LabelTextId = "";
            dtgtxtMaxRange3.LeftLabel = ((short)(0));
            dtgtxtMaxRange3.LeftText = ((short)(24));
            dtgtxtMaxRange3.LeftUnit = ((short)(0));
            dtgtxtMaxRange3.Lines = new string[] {
        "dtgtxtMaxRange3"};
            dtgtxtMaxRange3.Location = new System.Drawing.Point(543, 111);
            dtgtxtMaxRange3.MaxLength = 32767;
            dtgtxtMaxRange3.MaxLimt = "";
            dtgtxtMaxRange3.MinLimt = "";
            dtgtxtMaxRange3.Multiline = false;
            dtgtxtMaxRange3.Name = "dtgtxtMaxRange3";
            dtgtxtMaxRange3.ObjectNameDispVal = "";
            dtgtxtMaxRange3.ObjectNameText = "";
            dtgtxtMaxRange3.ObjectNameUnit = "Unit";
            dtgtxtMaxRange3.PasswordChar = '\0';
            dtgtxtMaxRange3.ReadOnly = false;
            dtgtxtMaxRange3.RegisterStatusText = false;
            dtgtxtMaxRange3.RegisterStatusUnit = false;
            dtgtxtMaxRange3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtMaxRange3.SetIcon = ParameterIcon.None;
            dtgtxtMaxRange3.SetPrecision = 0;
            dtgtxtMaxRange3.ShowIcon = false;
            dtgtxtMaxRange3.Size = new System.Drawing.Size(69, 20);
            dtgtxtMaxRange3.SuppressResize = false;
            dtgtxtMaxRange3.TabIndex = 13;
            dtgtxtMaxRange3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtMaxRange3.TextWidth = 45;
            dtgtxtMaxRange3.ToolTipIcon = null;
            dtgtxtMaxRange3.ToolTipText = null;
            dtgtxtMaxRange3.UnitTextId = "";
            dtgtxtMaxRange3.UseSystemPasswordChar = false;
            dtgtxtMaxRange3.VisibleLabel = false;
            dtgtxtMaxRange3.VisibleUnit = false;
            dtgtxtMaxRange3.WidthLabel = 13;
            dtgtxtMaxRange3.WidthUnit = 8;
            dtgtxtMaxRange3.WordWrap = false;
            dtgtxtMaxRange3.Leave += new System.EventHandler(this.dtgtxtMaxRange3_Leave);
            // 
            // dtgtxtMaxRange2
            // 
            dtgtxtMaxRange2.AcceptsReturn = false;
            dtgtxtMaxRange2.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMaxRange2.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMaxRange2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtMaxRange2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtMaxRange2.AutoSize = true;
            dtgtxtMaxRange2.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtMaxRange2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtMaxRange2.CaptionLabel = null;
            dtgtxtMaxRange2.CaptionUnit = null;
            dtgtxtMaxRange2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtMaxRange2.CycleTimeText = ((short)(0));
            dtgtxtMaxRange2.CycleTimeUnit = ((short)(0));
            dtgtxtMaxRange2.HideSelection = true;
            dtgtxtMaxRange2.LabelTextId = "";
            dtgtxtMaxRange2.LeftLabel = ((short)(0));
            dtgtxtMaxRange2.LeftText = ((short)(24));
            dtgtxtMaxRange2.LeftUnit = ((short)(0));
            dtgtxtMaxRange2.Lines = new string[] {
        "dtgtxtMaxRange2"};
            dtgtxtMaxRange2.Location = new System.Drawing.Point(543, 85);
            dtgtxtMaxRange2.MaxLength = 32767;
            dtgtxtMaxRange2.MaxLimt = "";
            dtgtxtMaxRange2.MinLimt = "";
            dtgtxtMaxRange2.Multiline = false;
            dtgtxtMaxRange2.Name = "dtgtxtMaxRange2";
            dtgtxtMaxRange2.ObjectNameDispVal = "";
            dtgtxtMaxRange2.ObjectNameText = "";
            dtgtxtMaxRange2.ObjectNameUnit = "Unit";
            dtgtxtMaxRange2.PasswordChar = '\0';
            dtgtxtMaxRange2.ReadOnly = false;
            dtgtxtMaxRange2.RegisterStatusText = false;
            dtgtxtMaxRange2.RegisterStatusUnit = false;
            dtgtxtMaxRange2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtMaxRange2.SetIcon = ParameterIcon.None;
            dtgtxtMaxRange2.SetPrecision = 0;
            dtgtxtMaxRange2.ShowIcon = false;
            dtgtxtMaxRange2.Size = new System.Drawing.Size(69, 20);
            dtgtxtMaxRange2.SuppressResize = false;
            dtgtxtMaxRange2.TabIndex = 9;
            dtgtxtMaxRange2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtMaxRange2.TextWidth = 45;
            dtgtxtMaxRange2.ToolTipIcon = null;
            dtgtxtMaxRange2.ToolTipText = null;
            dtgtxtMaxRange2.UnitTextId = "";
            dtgtxtMaxRange2.UseSystemPasswordChar = false;
            dtgtxtMaxRange2.VisibleLabel = false;
            dtgtxtMaxRange2.VisibleUnit = false;
            dtgtxtMaxRange2.WidthLabel = 13;
            dtgtxtMaxRange2.WidthUnit = 8;
            dtgtxtMaxRange2.WordWrap = false;
            dtgtxtMaxRange2.Leave += new System.EventHandler(this.dtgtxtMaxRange2_Leave);
            // 
            // dtgtxtMinRange5
            // 
            dtgtxtMinRange5.AcceptsReturn = false;
            dtgtxtMinRange5.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMinRange5.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMinRange5.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtMinRange5.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtMinRange5.AutoSize = true;
            dtgtxtMinRange5.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtMinRange5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtMinRange5.CaptionLabel = null;
            dtgtxtMinRange5.CaptionUnit = null;
            dtgtxtMinRange5.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtMinRange5.CycleTimeText = ((short)(0));
            dtgtxtMinRange5.CycleTimeUnit = ((short)(0));
            dtgtxtMinRange5.HideSelection = true;
            dtgtxtMinRange5.LabelTextId = "";
            dtgtxtMinRange5.LeftLabel = ((short)(0));
            dtgtxtMinRange5.LeftText = ((short)(24));
            dtgtxtMinRange5.LeftUnit = ((short)(0));
            dtgtxtMinRange5.Lines = new string[] {
        "dtgtxtMinRange5"};
            dtgtxtMinRange5.Location = new System.Drawing.Point(451, 168);
            dtgtxtMinRange5.MaxLength = 32767;
            dtgtxtMinRange5.MaxLimt = "";
            dtgtxtMinRange5.MinLimt = "";
            dtgtxtMinRange5.Multiline = false;
            dtgtxtMinRange5.Name = "dtgtxtMinRange5";
            dtgtxtMinRange5.ObjectNameDispVal = "";
            dtgtxtMinRange5.ObjectNameText = "";
            dtgtxtMinRange5.ObjectNameUnit = "Unit";
            dtgtxtMinRange5.PasswordChar = '\0';
            dtgtxtMinRange5.ReadOnly = false;
            dtgtxtMinRange5.RegisterStatusText = false;
            dtgtxtMinRange5.RegisterStatusUnit = false;
            dtgtxtMinRange5.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtMinRange5.SetIcon = ParameterIcon.None;
            dtgtxtMinRange5.SetPrecision = 0;
            dtgtxtMinRange5.ShowIcon = false;
            dtgtxtMinRange5.Size = new System.Drawing.Size(69, 20);
            dtgtxtMinRange5.SuppressResize = false;
            dtgtxtMinRange5.TabIndex = 22;
            dtgtxtMinRange5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtMinRange5.TextWidth = 45;
            dtgtxtMinRange5.ToolTipIcon = null;
            dtgtxtMinRange5.ToolTipText = null;
            dtgtxtMinRange5.UnitTextId = "";
            dtgtxtMinRange5.UseSystemPasswordChar = false;
            dtgtxtMinRange5.VisibleLabel = false;
            dtgtxtMinRange5.VisibleUnit = false;
            dtgtxtMinRange5.WidthLabel = 13;
            dtgtxtMinRange5.WidthUnit = 8;
            dtgtxtMinRange5.WordWrap = false;
            dtgtxtMinRange5.Leave += new System.EventHandler(this.dtgtxtMinRange5_Leave);
            // 
            // dtgtxtMinRange4
            // 
            dtgtxtMinRange4.AcceptsReturn = false;
            dtgtxtMinRange4.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMinRange4.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMinRange4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtMinRange4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtMinRange4.AutoSize = true;
            dtgtxtMinRange4.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtMinRange4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtMinRange4.CaptionLabel = null;
            dtgtxtMinRange4.CaptionUnit = null;
            dtgtxtMinRange4.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtMinRange4.CycleTimeText = ((short)(0));
            dtgtxtMinRange4.CycleTimeUnit = ((short)(0));
            dtgtxtMinRange4.HideSelection = true;
            dtgtxtMinRange4.LabelTextId = "";
            dtgtxtMinRange4.LeftLabel = ((short)(0));
            dtgtxtMinRange4.LeftText = ((short)(24));
            dtgtxtMinRange4.LeftUnit = ((short)(0));
            dtgtxtMinRange4.Lines = new string[] {
        "dtgtxtMinRange4"};
            dtgtxtMinRange4.Location = new System.Drawing.Point(451, 141);
            dtgtxtMinRange4.MaxLength = 32767;
            dtgtxtMinRange4.MaxLimt = "";
            dtgtxtMinRange4.MinLimt = "";
            dtgtxtMinRange4.Multiline = false;
            dtgtxtMinRange4.Name = "dtgtxtMinRange4";
            dtgtxtMinRange4.ObjectNameDispVal = "";
            dtgtxtMinRange4.ObjectNameText = "";
            dtgtxtMinRange4.ObjectNameUnit = "Unit";
            dtgtxtMinRange4.PasswordChar = '\0';
            dtgtxtMinRange4.ReadOnly = false;
            dtgtxtMinRange4.RegisterStatusText = false;
            dtgtxtMinRange4.RegisterStatusUnit = false;
            dtgtxtMinRange4.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtMinRange4.SetIcon = ParameterIcon.None;
            dtgtxtMinRange4.SetPrecision = 0;
            dtgtxtMinRange4.ShowIcon = false;
            dtgtxtMinRange4.Size = new System.Drawing.Size(69, 20);
            dtgtxtMinRange4.SuppressResize = false;
            dtgtxtMinRange4.TabIndex = 17;
            dtgtxtMinRange4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtMinRange4.TextWidth = 45;
            dtgtxtMinRange4.ToolTipIcon = null;
            dtgtxtMinRange4.ToolTipText = null;
            dtgtxtMinRange4.UnitTextId = "";
            dtgtxtMinRange4.UseSystemPasswordChar = false;
            dtgtxtMinRange4.VisibleLabel = false;
            dtgtxtMinRange4.VisibleUnit = false;
            dtgtxtMinRange4.WidthLabel = 13;
            dtgtxtMinRange4.WidthUnit = 8;
            dtgtxtMinRange4.WordWrap = false;
            dtgtxtMinRange4.Leave += new System.EventHandler(this.dtgtxtMinRange4_Leave);
            // 
            // dtgtxtMinRange3
            // 
            dtgtxtMinRange3.AcceptsReturn = false;
            dtgtxtMinRange3.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMinRange3.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMinRange3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtMinRange3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtMinRange3.AutoSize = true;
            dtgtxtMinRange3.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtMinRange3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtMinRange3.CaptionLabel = null;
            dtgtxtMinRange3.CaptionUnit = null;
            dtgtxtMinRange3.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtMinRange3.CycleTimeText = ((short)(0));
            dtgtxtMinRange3.CycleTimeUnit = ((short)(0));
            dtgtxtMinRange3.HideSelection = true;
            dtgtxtMinRange3.LabelTextId = "";
            dtgtxtMinRange3.LeftLabel = ((short)(0));
            dtgtxtMinRange3.LeftText = ((short)(24));
            dtgtxtMinRange3.LeftUnit = ((short)(0));
            dtgtxtMinRange3.Lines = new string[] {
        "dtgtxtMinRange3"};
            dtgtxtMinRange3.Location = new System.Drawing.Point(451, 113);
            dtgtxtMinRange3.MaxLength = 32767;
            dtgtxtMinRange3.MaxLimt = "";
            dtgtxtMinRange3.MinLimt = "";
            dtgtxtMinRange3.Multiline = false;
            dtgtxtMinRange3.Name = "dtgtxtMinRange3";
            dtgtxtMinRange3.ObjectNameDispVal = "";
            dtgtxtMinRange3.ObjectNameText = "";
            dtgtxtMinRange3.ObjectNameUnit = "Unit";
            dtgtxtMinRange3.PasswordChar = '\0';
            dtgtxtMinRange3.ReadOnly = false;
            dtgtxtMinRange3.RegisterStatusText = false;
            dtgtxtMinRange3.RegisterStatusUnit = false;
            dtgtxtMinRange3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtMinRange3.SetIcon = ParameterIcon.None;
            dtgtxtMinRange3.SetPrecision = 0;
            dtgtxtMinRange3.ShowIcon = false;
            dtgtxtMinRange3.Size = new System.Drawing.Size(69, 20);
            dtgtxtMinRange3.SuppressResize = false;
            dtgtxtMinRange3.TabIndex = 13;
            dtgtxtMinRange3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtMinRange3.TextWidth = 45;
            dtgtxtMinRange3.ToolTipIcon = null;
            dtgtxtMinRange3.ToolTipText = null;
            dtgtxtMinRange3.UnitTextId = "";
            dtgtxtMinRange3.UseSystemPasswordChar = false;
            dtgtxtMinRange3.VisibleLabel = false;
            dtgtxtMinRange3.VisibleUnit = false;
            dtgtxtMinRange3.WidthLabel = 13;
            dtgtxtMinRange3.WidthUnit = 8;
            dtgtxtMinRange3.WordWrap = false;
            dtgtxtMinRange3.Leave += new System.EventHandler(this.dtgtxtMinRange3_Leave);
            // 
            // dtgtxtMinRange2
            // 
            dtgtxtMinRange2.AcceptsReturn = false;
            dtgtxtMinRange2.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMinRange2.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtMinRange2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtMinRange2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtMinRange2.AutoSize = true;
            dtgtxtMinRange2.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtMinRange2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtMinRange2.CaptionLabel = null;
            dtgtxtMinRange2.CaptionUnit = null;
            dtgtxtMinRange2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtMinRange2.CycleTimeText = ((short)(0));
            dtgtxtMinRange2.CycleTimeUnit = ((short)(0));
            dtgtxtMinRange2.HideSelection = true;
            dtgtxtMinRange2.LabelTextId = "";
            dtgtxtMinRange2.LeftLabel = ((short)(0));
            dtgtxtMinRange2.LeftText = ((short)(24));
            dtgtxtMinRange2.LeftUnit = ((short)(0));
            dtgtxtMinRange2.Lines = new string[] {
        "dtgtxtMinRange2"};
            dtgtxtMinRange2.Location = new System.Drawing.Point(451, 87);
            dtgtxtMinRange2.MaxLength = 32767;
            dtgtxtMinRange2.MaxLimt = "";
            dtgtxtMinRange2.MinLimt = "";
            dtgtxtMinRange2.Multiline = false;
            dtgtxtMinRange2.Name = "dtgtxtMinRange2";
            dtgtxtMinRange2.ObjectNameDispVal = "";
            dtgtxtMinRange2.ObjectNameText = "";
            dtgtxtMinRange2.ObjectNameUnit = "Unit";
            dtgtxtMinRange2.PasswordChar = '\0';
            dtgtxtMinRange2.ReadOnly = false;
            dtgtxtMinRange2.RegisterStatusText = false;
            dtgtxtMinRange2.RegisterStatusUnit = false;
            dtgtxtMinRange2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtMinRange2.SetIcon = ParameterIcon.None;
            dtgtxtMinRange2.SetPrecision = 0;
            dtgtxtMinRange2.ShowIcon = false;
            dtgtxtMinRange2.Size = new System.Drawing.Size(69, 20);
            dtgtxtMinRange2.SuppressResize = false;
            dtgtxtMinRange2.TabIndex = 8;
            dtgtxtMinRange2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtMinRange2.TextWidth = 45;
            dtgtxtMinRange2.ToolTipIcon = null;
            dtgtxtMinRange2.ToolTipText = null;
            dtgtxtMinRange2.UnitTextId = "";
            dtgtxtMinRange2.UseSystemPasswordChar = false;
            dtgtxtMinRange2.VisibleLabel = false;
            dtgtxtMinRange2.VisibleUnit = false;
            dtgtxtMinRange2.WidthLabel = 13;
            dtgtxtMinRange2.WidthUnit = 8;
            dtgtxtMinRange2.WordWrap = false;
            dtgtxtMinRange2.Leave += new System.EventHandler(this.dtgtxtMinRange2_Leave);
            // 
            // dtgtxtValue5
            // 
            dtgtxtValue5.AcceptsReturn = false;
            dtgtxtValue5.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtValue5.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtValue5.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtValue5.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtValue5.AutoSize = true;
            dtgtxtValue5.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtValue5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtValue5.CaptionLabel = null;
            dtgtxtValue5.CaptionUnit = null;
            dtgtxtValue5.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtValue5.CycleTimeText = ((short)(-1));
            dtgtxtValue5.CycleTimeUnit = ((short)(0));
            dtgtxtValue5.HideSelection = true;
            dtgtxtValue5.LabelTextId = "";
            dtgtxtValue5.LeftLabel = ((short)(0));
            dtgtxtValue5.LeftText = ((short)(24));
            dtgtxtValue5.LeftUnit = 38534;
            dtgtxtValue5.Lines = new string[] {
        "dtgtxtValue5"};
            dtgtxtValue5.Location = new System.Drawing.Point(258, 166);
            dtgtxtValue5.MaxLength = 32767;
            dtgtxtValue5.MaxLimt = "";
            dtgtxtValue5.MinLimt = "";
            dtgtxtValue5.Multiline = false;
            dtgtxtValue5.Name = "dtgtxtValue5";
            dtgtxtValue5.ObjectNameDispVal = "";
            dtgtxtValue5.ObjectNameText = "";
            dtgtxtValue5.ObjectNameUnit = "Unit";
            dtgtxtValue5.PasswordChar = '\0';
            dtgtxtValue5.ReadOnly = false;
            dtgtxtValue5.RegisterStatusText = false;
            dtgtxtValue5.RegisterStatusUnit = false;
            dtgtxtValue5.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtValue5.SetIcon = ParameterIcon.None;
            dtgtxtValue5.SetPrecision = 0;
            dtgtxtValue5.ShowIcon = true;
            dtgtxtValue5.Size = new System.Drawing.Size(38580, 20);
            dtgtxtValue5.SuppressResize = true;
            dtgtxtValue5.TabIndex = 21;
            dtgtxtValue5.TabStop = false;
            dtgtxtValue5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtValue5.TextWidth = 38504;
            dtgtxtValue5.ToolTipIcon = null;
            dtgtxtValue5.ToolTipText = null;
            dtgtxtValue5.UnitTextId = "";
            dtgtxtValue5.UseSystemPasswordChar = false;
            dtgtxtValue5.VisibleLabel = false;
            dtgtxtValue5.VisibleUnit = true;
            dtgtxtValue5.WidthLabel = 12041;
            dtgtxtValue5.WidthUnit = 45;
            dtgtxtValue5.WordWrap = false;
            // 
            // dtgtxtValue4
            // 
            dtgtxtValue4.AcceptsReturn = false;
            dtgtxtValue4.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtValue4.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtValue4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtValue4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtValue4.AutoSize = true;
            dtgtxtValue4.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtValue4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtValue4.CaptionLabel = null;
            dtgtxtValue4.CaptionUnit = null;
            dtgtxtValue4.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtValue4.CycleTimeText = ((short)(-1));
            dtgtxtValue4.CycleTimeUnit = ((short)(0));
            dtgtxtValue4.HideSelection = true;
            dtgtxtValue4.LabelTextId = "";
            dtgtxtValue4.LeftLabel = ((short)(0));
            dtgtxtValue4.LeftText = ((short)(24));
            dtgtxtValue4.LeftUnit = 38534;
            dtgtxtValue4.Lines = new string[] {
        "dtgtxtValue4"};
            dtgtxtValue4.Location = new System.Drawing.Point(258, 139);
            dtgtxtValue4.MaxLength = 32767;
            dtgtxtValue4.MaxLimt = "";
            dtgtxtValue4.MinLimt = "";
            dtgtxtValue4.Multiline = false;
            dtgtxtValue4.Name = "dtgtxtValue4";
            dtgtxtValue4.ObjectNameDispVal = "";
            dtgtxtValue4.ObjectNameText = "";
            dtgtxtValue4.ObjectNameUnit = "Unit";
            dtgtxtValue4.PasswordChar = '\0';
            dtgtxtValue4.ReadOnly = false;
            dtgtxtValue4.RegisterStatusText = false;
            dtgtxtValue4.RegisterStatusUnit = false;
            dtgtxtValue4.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtValue4.SetIcon = ParameterIcon.None;
            dtgtxtValue4.SetPrecision = 0;
            dtgtxtValue4.ShowIcon = true;
            dtgtxtValue4.Size = new System.Drawing.Size(38580, 20);
            dtgtxtValue4.SuppressResize = true;
            dtgtxtValue4.TabIndex = 16;
            dtgtxtValue4.TabStop = false;
            dtgtxtValue4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtValue4.TextWidth = 38504;
            dtgtxtValue4.ToolTipIcon = null;
            dtgtxtValue4.ToolTipText = null;
            dtgtxtValue4.UnitTextId = "";
            dtgtxtValue4.UseSystemPasswordChar = false;
            dtgtxtValue4.VisibleLabel = false;
            dtgtxtValue4.VisibleUnit = true;
            dtgtxtValue4.WidthLabel = 12041;
            dtgtxtValue4.WidthUnit = 45;
            dtgtxtValue4.WordWrap = false;
            // 
            // dtgtxtValue3
            // 
            dtgtxtValue3.AcceptsReturn = false;
            dtgtxtValue3.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtValue3.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtValue3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtValue3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtValue3.AutoSize = true;
            dtgtxtValue3.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtValue3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtValue3.CaptionLabel = null;
            dtgtxtValue3.CaptionUnit = null;
            dtgtxtValue3.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtValue3.CycleTimeText = ((short)(-1));
            dtgtxtValue3.CycleTimeUnit = ((short)(0));
            dtgtxtValue3.HideSelection = true;
            dtgtxtValue3.LabelTextId = "";
            dtgtxtValue3.LeftLabel = ((short)(0));
            dtgtxtValue3.LeftText = ((short)(24));
            dtgtxtValue3.LeftUnit = 38534;
            dtgtxtValue3.Lines = new string[] {
        "dtgtxtValue3"};
            dtgtxtValue3.Location = new System.Drawing.Point(258, 111);
            dtgtxtValue3.MaxLength = 32767;
            dtgtxtValue3.MaxLimt = "";
            dtgtxtValue3.MinLimt = "";
            dtgtxtValue3.Multiline = false;
            dtgtxtValue3.Name = "dtgtxtValue3";
            dtgtxtValue3.ObjectNameDispVal = "";
            dtgtxtValue3.ObjectNameText = "";
            dtgtxtValue3.ObjectNameUnit = "Unit";
            dtgtxtValue3.PasswordChar = '\0';
            dtgtxtValue3.ReadOnly = false;
            dtgtxtValue3.RegisterStatusText = false;
            dtgtxtValue3.RegisterStatusUnit = false;
            dtgtxtValue3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtValue3.SetIcon = ParameterIcon.None;
            dtgtxtValue3.SetPrecision = 0;
            dtgtxtValue3.ShowIcon = true;
            dtgtxtValue3.Size = new System.Drawing.Size(38580, 20);
            dtgtxtValue3.SuppressResize = true;
            dtgtxtValue3.TabIndex = 12;
            dtgtxtValue3.TabStop = false;
            dtgtxtValue3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtValue3.TextWidth = 38504;
            dtgtxtValue3.ToolTipIcon = null;
            dtgtxtValue3.ToolTipText = null;
            dtgtxtValue3.UnitTextId = "";
            dtgtxtValue3.UseSystemPasswordChar = false;
            dtgtxtValue3.VisibleLabel = false;
            dtgtxtValue3.VisibleUnit = true;
            dtgtxtValue3.WidthLabel = 12041;
            dtgtxtValue3.WidthUnit = 45;
            dtgtxtValue3.WordWrap = false;
            // 
            // dtgtxtValue2
            // 
            dtgtxtValue2.AcceptsReturn = false;
            dtgtxtValue2.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtValue2.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            dtgtxtValue2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            dtgtxtValue2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            dtgtxtValue2.AutoSize = true;
            dtgtxtValue2.BackColorControl = System.Drawing.SystemColors.Window;
            dtgtxtValue2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dtgtxtValue2.CaptionLabel = null;
            dtgtxtValue2.CaptionUnit = null;
            dtgtxtValue2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            dtgtxtValue2.CycleTimeText = ((short)(-1));
            dtgtxtValue2.CycleTimeUnit = ((short)(0));
            dtgtxtValue2.HideSelection = true;
            dtgtxtValue2.LabelTextId = "";
            dtgtxtValue2.LeftLabel = ((short)(0));
            dtgtxtValue2.LeftText = ((short)(24));
            dtgtxtValue2.LeftUnit = 38534;
            dtgtxtValue2.Lines = new string[] {
        "dtgtxtValue2"};
            dtgtxtValue2.Location = new System.Drawing.Point(258, 85);
            dtgtxtValue2.MaxLength = 32767;
            dtgtxtValue2.MaxLimt = "";
            dtgtxtValue2.MinLimt = "";
            dtgtxtValue2.Multiline = false;
            dtgtxtValue2.Name = "dtgtxtValue2";
            dtgtxtValue2.ObjectNameDispVal = "";
            dtgtxtValue2.ObjectNameText = "";
            dtgtxtValue2.ObjectNameUnit = "Unit";
            dtgtxtValue2.PasswordChar = '\0';
            dtgtxtValue2.ReadOnly = false;
            dtgtxtValue2.RegisterStatusText = false;
            dtgtxtValue2.RegisterStatusUnit = false;
            dtgtxtValue2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            dtgtxtValue2.SetIcon = ParameterIcon.None;
            dtgtxtValue2.SetPrecision = 0;
            dtgtxtValue2.ShowIcon = true;
            dtgtxtValue2.Size = new System.Drawing.Size(38580, 20);
            dtgtxtValue2.SuppressResize = true;
            dtgtxtValue2.TabIndex = 7;
            dtgtxtValue2.TabStop = false;
            dtgtxtValue2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            dtgtxtValue2.TextWidth = 38504;
            dtgtxtValue2.ToolTipIcon = null;
            dtgtxtValue2.ToolTipText = null;
            dtgtxtValue2.UnitTextId = "";
            dtgtxtValue2.UseSystemPasswordChar = false;
            dtgtxtValue2.VisibleLabel = false;
            dtgtxtValue2.VisibleUnit = true;
            dtgtxtValue2.WidthLabel = 12041;
            dtgtxtValue2.WidthUnit = 45;
            dtgtxtValue2.WordWrap = false;
            // 
            // cmbCurve5
            // 
            cmbCurve5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCurve5.DropDownWidth = 150;
            cmbCurve5.FormattingEnabled = true;
            cmbCurve5.Location = new System.Drawing.Point(77, 165);
            cmbCurve5.Name = "cmbCurve5";
            cmbCurve5.Size = new System.Drawing.Size(170, 21);
            cmbCurve5.TabIndex = 20;
            cmbCurve5.Tag = "1";
            cmbCurve5.MouseHover += new System.EventHandler(this.cmbCurve5_MouseHover);
            cmbCurve5.EnabledChanged += new System.EventHandler(this.cmbCurve5_EnabledChanged);
            cmbCurve5.SelectedIndexChanged += new System.EventHandler(this.cmbCurve5_SelectedIndexChanged);
            // 
            // cmbCurve4
            // 
            cmbCurve4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCurve4.DropDownWidth = 150;
            cmbCurve4.FormattingEnabled = true;
            cmbCurve4.Location = new System.Drawing.Point(77, 138);
            cmbCurve4.Name = "cmbCurve4";
            cmbCurve4.Size = new System.Drawing.Size(170, 21);
            cmbCurve4.TabIndex = 15;
            cmbCurve4.Tag = "1";
            cmbCurve4.MouseHover += new System.EventHandler(this.cmbCurve4_MouseHover);
            cmbCurve4.EnabledChanged += new System.EventHandler(this.cmbCurve4_EnabledChanged);
            cmbCurve4.SelectedIndexChanged += new System.EventHandler(this.cmbCurve4_SelectedIndexChanged);
            // 
            // cmbCurve3
            // 
            cmbCurve3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCurve3.DropDownWidth = 150;
            cmbCurve3.FormattingEnabled = true;
            cmbCurve3.Location = new System.Drawing.Point(77, 110);
            cmbCurve3.Name = "cmbCurve3";
            cmbCurve3.Size = new System.Drawing.Size(170, 21);
            cmbCurve3.TabIndex = 11;
            cmbCurve3.Tag = "1";
            cmbCurve3.MouseHover += new System.EventHandler(this.cmbCurve3_MouseHover);
            cmbCurve3.EnabledChanged += new System.EventHandler(this.cmbCurve3_EnabledChanged);
            cmbCurve3.SelectedIndexChanged += new System.EventHandler(this.cmbCurve3_SelectedIndexChanged);
            // 
            // cmbCurve2
            // 
            cmbCurve2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCurve2.DropDownWidth = 150;
            cmbCurve2.FormattingEnabled = true;
            cmbCurve2.Location = new System.Drawing.Point(77, 84);
            cmbCurve2.Name = "cmbCurve2";
            cmbCurve2.Size = new System.Drawing.Size(170, 21);
            cmbCurve2.TabIndex = 6;
            cmbCurve2.Tag = "1";
            cmbCurve2.MouseHover += new System.EventHandler(this.cmbCurve2_MouseHover);
            cmbCurve2.EnabledChanged += new System.EventHandler(this.cmbCurve2_EnabledChanged);
            cmbCurve2.SelectedIndexChanged += new System.EventHandler(this.cmbCurve2_SelectedIndexChanged);
            // 
            // cmbCurve1
            // 
            cmbCurve1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCurve1.DropDownWidth = 150;
            cmbCurve1.FormattingEnabled = true;
            cmbCurve1.Location = new System.Drawing.Point(77, 56);
            cmbCurve1.Name = "cmbCurve1";
            cmbCurve1.Size = new System.Drawing.Size(170, 21);
            cmbCurve1.TabIndex = 1;
            cmbCurve1.Tag = "1";
            cmbCurve1.MouseHover += new System.EventHandler(this.cmbCurve1_MouseHover);
            cmbCurve1.EnabledChanged += new System.EventHandler(this.cmbCurve1_EnabledChanged);
            cmbCurve1.SelectedIndexChanged += new System.EventHandler(this.cmbCurve1_SelectedIndexChanged);
            // 
            // picCurve5Color
            // 
            picCurve5Color.Location = new System.Drawing.Point(51, 165);
            picCurve5Color.Name = "picCurve5Color";
            picCurve5Color.Size = new System.Drawing.Size(16, 21);
            picCurve5Color.TabIndex = 9;
            picCurve5Color.TabStop = false;
            // 
            // picCurve4Color
            // 
            picCurve4Color.Location = new System.Drawing.Point(51, 138);
            picCurve4Color.Name = "picCurve4Color";
            picCurve4Color.Size = new System.Drawing.Size(16, 21);
            picCurve4Color.TabIndex = 8;
            picCurve4Color.TabStop = false;
            // 
            // chkVisibleCurve5
            // 
            chkVisibleCurve5.AutoSize = true;
            chkVisibleCurve5.Location = new System.Drawing.Point(25, 165);
            chkVisibleCurve5.Name = "chkVisibleCurve5";
            chkVisibleCurve5.Size = new System.Drawing.Size(15, 14);
            chkVisibleCurve5.TabIndex = 19;
            chkVisibleCurve5.UseVisualStyleBackColor = true;
            chkVisibleCurve5.Click += new System.EventHandler(this.chkVisibleCurve5_Click);
            // 
            // chkVisibleCurve4
            // 
            chkVisibleCurve4.AutoSize = true;
            chkVisibleCurve4.Location = new System.Drawing.Point(25, 138);
            chkVisibleCurve4.Name = "chkVisibleCurve4";
            chkVisibleCurve4.Size = new System.Drawing.Size(15, 14);
            chkVisibleCurve4.TabIndex = 14;
            chkVisibleCurve4.UseVisualStyleBackColor = true;
            chkVisibleCurve4.Click += new System.EventHandler(this.chkVisibleCurve4_Click);
            // 
            // chkVisibleCurve3
            // 
            chkVisibleCurve3.AutoSize = true;
            chkVisibleCurve3.Location = new System.Drawing.Point(25, 110);
            chkVisibleCurve3.Name = "chkVisibleCurve3";
            chkVisibleCurve3.Size = new System.Drawing.Size(15, 14);
            chkVisibleCurve3.TabIndex = 10;
            chkVisibleCurve3.UseVisualStyleBackColor = true;
            chkVisibleCurve3.Click += new System.EventHandler(this.chkVisibleCurve3_Click);
            // 
            // chkVisibleCurve2
            // 
            chkVisibleCurve2.AutoSize = true;
            chkVisibleCurve2.Location = new System.Drawing.Point(25, 84);
            chkVisibleCurve2.Name = "chkVisibleCurve2";
            chkVisibleCurve2.Size = new System.Drawing.Size(15, 14);
            chkVisibleCurve2.TabIndex = 5;
            chkVisibleCurve2.UseVisualStyleBackColor = true;
            chkVisibleCurve2.Click += new System.EventHandler(this.chkVisibleCurve2_Click);
            // 
            // chkVisibleCurve1
            // 
            chkVisibleCurve1.AutoSize = true;
            chkVisibleCurve1.Location = new System.Drawing.Point(25, 56);
            chkVisibleCurve1.Name = "chkVisibleCurve1";
            chkVisibleCurve1.Size = new System.Drawing.Size(15, 14);
            chkVisibleCurve1.TabIndex = 0;
            chkVisibleCurve1.UseVisualStyleBackColor = true;
            chkVisibleCurve1.Click += new System.EventHandler(this.chkVisibleCurve1_Click);
            // 
            // imlIcons
            // 
            this.imlIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imlIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imlIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 3000;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            //
            // DTGTrend
            //
            this.Controls.Add(this.grpTrendArea);
            this.Controls.Add(this.grpTrendValues);
            this.Name = DTGTrend.COMPONENTNAME;
            this.Size = new System.Drawing.Size(566, 430);
            this.grpTrendArea.ResumeLayout(false);
            this.grpTrendArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCurve1Color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCurve2Color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCurve3Color)).EndInit();
            this.grpTrendValues.ResumeLayout(false);
            this.grpTrendValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(picCurve5Color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picCurve4Color)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion  // UI Designer Generated Code


    }
}
