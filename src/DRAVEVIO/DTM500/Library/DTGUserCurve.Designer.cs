namespace DRAVEVIO.DTM500.Library
{
    partial class DTGUserCurve
    {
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
            Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem chartToolBarSaveItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem chartToolBarCopyItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem chartToolBarPrintItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem chartToolBarPrintPreviewItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem();
            this.Frame1 = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chartControl1 = new Syncfusion.Windows.Forms.Chart.ChartControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl = new System.Windows.Forms.Label();
            this.cmb = new DTGLblCmbUnit();
            this.gbOperations = new System.Windows.Forms.GroupBox();
            this.cmdChangeCrv = new System.Windows.Forms.Button();
            this.cmdNewCrv = new System.Windows.Forms.Button();
            this.cmdLoadCrv = new System.Windows.Forms.Button();
            this.cmdSaveCrv = new System.Windows.Forms.Button();
            this.cmdWriteCrv = new System.Windows.Forms.Button();
            this.cmdReadCrv = new System.Windows.Forms.Button();
            this.lblState = new System.Windows.Forms.Label();
            this.Frame1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbOperations.SuspendLayout();
            this.SuspendLayout();
            // 
            // Frame1
            // 
            this.Frame1.Controls.Add(this.panel3);
            this.Frame1.Controls.Add(this.panel2);
            this.Frame1.Controls.Add(this.panel1);
            this.Frame1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Frame1.Location = new System.Drawing.Point(0, 0);
            this.Frame1.Name = "Frame1";
            this.Frame1.Size = new System.Drawing.Size(300, 313);
            this.Frame1.TabIndex = 7;
            this.Frame1.TabStop = false;
            this.Frame1.Text = "UserCurve";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.Label2);
            this.panel3.Controls.Add(this.Label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(3, 284);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(294, 26);
            this.panel3.TabIndex = 18;
            // 
            // Label2
            // 
            this.Label2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.Location = new System.Drawing.Point(18, 4);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(17, 19);
            this.Label2.TabIndex = 19;
            this.Label2.Text = "Y";
            // 
            // Label1
            // 
            this.Label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.Label1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(253, 4);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(13, 17);
            this.Label1.TabIndex = 18;
            this.Label1.Text = "X";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.chartControl1);
            this.panel2.Location = new System.Drawing.Point(3, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(294, 236);
            this.panel2.TabIndex = 15;
            // 
            // chartControl1
            // 
            this.chartControl1.ChartAreaMargins = new Syncfusion.Windows.Forms.Chart.ChartMargins(0, 10, 10, 0);
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.Legend.Font = new System.Drawing.Font("Verdana", 10F);
            this.chartControl1.Legend.Location = new System.Drawing.Point(204, 155);
            this.chartControl1.Legend.RepresentationType = Syncfusion.Windows.Forms.Chart.ChartLegendRepresentationType.Rectangle;
            this.chartControl1.Legend.Visible = false;
            this.chartControl1.Location = new System.Drawing.Point(0, 0);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.ShowToolbar = true;
            this.chartControl1.Size = new System.Drawing.Size(294, 236);
            this.chartControl1.TabIndex = 14;
            this.chartControl1.Title.Name = "Default";
            this.chartControl1.ToolBar.Behavior = Syncfusion.Windows.Forms.Chart.ChartDockingFlags.None;
            this.chartControl1.ToolBar.ButtonSize = new System.Drawing.Size(26, 26);
            this.chartControl1.ToolBar.Items.Add(chartToolBarSaveItem1);
            this.chartControl1.ToolBar.Items.Add(chartToolBarCopyItem1);
            this.chartControl1.ToolBar.Items.Add(chartToolBarPrintItem1);
            this.chartControl1.ToolBar.Items.Add(chartToolBarPrintPreviewItem1);
            this.chartControl1.ToolBar.Visible = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl);
            this.panel1.Controls.Add(this.cmb);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(294, 26);
            this.panel1.TabIndex = 19;
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Location = new System.Drawing.Point(3, 6);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(76, 13);
            this.lbl.TabIndex = 8;
            this.lbl.Text = "&Usercurvetype";
            this.lbl.Visible = false;
            // 
            // cmb
            // 
            this.cmb.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmb.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmb.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmb.BackColorControl = System.Drawing.SystemColors.Window;
            this.cmb.CaptionLabel = null;
            this.cmb.CaptionUnit = null;
            this.cmb.ComboWidth = 215;
            this.cmb.CycleTimeCombo = 0;
            this.cmb.DataSource = null;
            this.cmb.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.cmb.DropDownHeight = 106;
            this.cmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb.DropDownWidth = 71;
            this.cmb.Editable = true;
            this.cmb.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmb.FormatInfo = null;
            this.cmb.FormattingEnabled = true;
            this.cmb.IntegralHeight = true;
            this.cmb.ItemHeight = 13;
            this.cmb.LabelTextId = "";
            this.cmb.LeftCombo = 24;
            this.cmb.LeftLabel = 0;
            this.cmb.LeftUnit = 0;
            this.cmb.Location = new System.Drawing.Point(52, 2);
            this.cmb.MaxDropDownItems = 8;
            this.cmb.MaxLength = 0;
            this.cmb.Name = "cmb";
            this.cmb.ObjectNameCombo = "";
            this.cmb.ObjectNameUnit = "";
            this.cmb.RegisterStatusCombo = false;
            this.cmb.RegisterStatusUnit = false;
            this.cmb.SelectedIndex = -1;
            this.cmb.SelectedItem = null;
            this.cmb.SelectedValue = null;
            this.cmb.SetIcon = ComboParameterIcon.None;
            this.cmb.ShowIcon = true;
            this.cmb.Size = new System.Drawing.Size(239, 21);
            this.cmb.Sorted = false;
            this.cmb.SuppressResize = false;
            this.cmb.TabIndex = 0;
            this.cmb.ToolTipIcon = null;
            this.cmb.ToolTipText = null;
            this.cmb.UnitTextId = "";
            this.cmb.VisibleLabel = false;
            this.cmb.VisibleUnit = false;
            this.cmb.WidthLabel = 48;
            this.cmb.WidthUnit = 23;
            this.cmb.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // gbOperations
            // 
            this.gbOperations.Controls.Add(this.cmdChangeCrv);
            this.gbOperations.Controls.Add(this.cmdNewCrv);
            this.gbOperations.Controls.Add(this.cmdLoadCrv);
            this.gbOperations.Controls.Add(this.cmdSaveCrv);
            this.gbOperations.Controls.Add(this.cmdWriteCrv);
            this.gbOperations.Controls.Add(this.cmdReadCrv);
            this.gbOperations.Controls.Add(this.lblState);
            this.gbOperations.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbOperations.Location = new System.Drawing.Point(0, 313);
            this.gbOperations.Name = "gbOperations";
            this.gbOperations.Size = new System.Drawing.Size(300, 87);
            this.gbOperations.TabIndex = 0;
            this.gbOperations.TabStop = false;
            this.gbOperations.Text = "Operations";
            // 
            // cmdChangeCrv
            // 
            this.cmdChangeCrv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdChangeCrv.Location = new System.Drawing.Point(184, 50);
            this.cmdChangeCrv.Name = "cmdChangeCrv";
            this.cmdChangeCrv.Size = new System.Drawing.Size(71, 21);
            this.cmdChangeCrv.TabIndex = 6;
            this.cmdChangeCrv.Text = "&Change";
            this.cmdChangeCrv.Click += new System.EventHandler(this.cmdChangeCrv_Click);
            // 
            // cmdNewCrv
            // 
            this.cmdNewCrv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNewCrv.Location = new System.Drawing.Point(184, 16);
            this.cmdNewCrv.Name = "cmdNewCrv";
            this.cmdNewCrv.Size = new System.Drawing.Size(71, 21);
            this.cmdNewCrv.TabIndex = 5;
            this.cmdNewCrv.Text = "&New";
            this.cmdNewCrv.Click += new System.EventHandler(this.cmdNewCrv_Click);
            // 
            // cmdLoadCrv
            // 
            this.cmdLoadCrv.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmdLoadCrv.Location = new System.Drawing.Point(98, 16);
            this.cmdLoadCrv.Name = "cmdLoadCrv";
            this.cmdLoadCrv.Size = new System.Drawing.Size(71, 21);
            this.cmdLoadCrv.TabIndex = 3;
            this.cmdLoadCrv.Text = "&Load";
            this.cmdLoadCrv.Click += new System.EventHandler(this.cmdLoadCrv_Click);
            // 
            // cmdSaveCrv
            // 
            this.cmdSaveCrv.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmdSaveCrv.Location = new System.Drawing.Point(98, 50);
            this.cmdSaveCrv.Name = "cmdSaveCrv";
            this.cmdSaveCrv.Size = new System.Drawing.Size(71, 21);
            this.cmdSaveCrv.TabIndex = 4;
            this.cmdSaveCrv.Text = "S&ave";
            this.cmdSaveCrv.Click += new System.EventHandler(this.cmdSaveCrv_Click);
            // 
            // cmdWriteCrv
            // 
            this.cmdWriteCrv.Location = new System.Drawing.Point(11, 50);
            this.cmdWriteCrv.Name = "cmdWriteCrv";
            this.cmdWriteCrv.Size = new System.Drawing.Size(71, 21);
            this.cmdWriteCrv.TabIndex = 2;
            this.cmdWriteCrv.Text = "&Write";
            this.cmdWriteCrv.Click += new System.EventHandler(this.cmdWriteCrv_Click);
            // 
            // cmdReadCrv
            // 
            this.cmdReadCrv.Location = new System.Drawing.Point(11, 16);
            this.cmdReadCrv.Name = "cmdReadCrv";
            this.cmdReadCrv.Size = new System.Drawing.Size(71, 21);
            this.cmdReadCrv.TabIndex = 1;
            this.cmdReadCrv.Text = "&Read";
            this.cmdReadCrv.Click += new System.EventHandler(this.cmdReadCrv_Click);
            // 
            // lblState
            // 
            this.lblState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblState.ForeColor = System.Drawing.Color.Blue;
            this.lblState.Location = new System.Drawing.Point(271, 16);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(23, 21);
            this.lblState.TabIndex = 10;
            this.lblState.Text = "*";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DTGUserCurve
            // 
            this.Controls.Add(this.Frame1);
            this.Controls.Add(this.gbOperations);
            this.Name = "DTGUserCurve";
            this.Size = new System.Drawing.Size(300, 400);
            this.Resize += new System.EventHandler(this.DTGUserCurve_Resize);
            this.SizeChanged += new System.EventHandler(this.DTGUserCurve_SizeChanged);
            this.Frame1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbOperations.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Local Variables
        private System.Windows.Forms.GroupBox Frame1;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.GroupBox gbOperations;        
        private System.Windows.Forms.Button cmdChangeCrv;        
        private System.Windows.Forms.Button cmdNewCrv;   
        private System.Windows.Forms.Button cmdLoadCrv;     
        private System.Windows.Forms.Button cmdSaveCrv;  
        private System.Windows.Forms.Button cmdWriteCrv;  
        private System.Windows.Forms.Button cmdReadCrv;
        private System.Windows.Forms.Label lblState;
        #endregion
        private DTGLblCmbUnit cmb;
        private System.ComponentModel.IContainer components;
        internal Syncfusion.Windows.Forms.Chart.ChartControl chartControl1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Label Label1;


    }
}
