namespace GaldeFen
{
    sealed partial class EasySetup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasySetup));
            this.dtgCtrlItemHandler1 = new DRAVEVIO.DTM500.Library.DTGCtrlItemHandler();
            this.pnlTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlHostArea = new System.Windows.Forms.Panel();
            this.lblUploadDownload = new System.Windows.Forms.Label();
            this.dtgEasySetupButtons = new DRAVEVIO.DTM500.Library.DTGButtonControl();
            this.dtgStatusBar1 = new DRAVEVIO.DTM500.Library.DTGStatusBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlTableLayout.SuspendLayout();
            this.pnlHostArea.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtgCtrlItemHandler1
            // 
            this.dtgCtrlItemHandler1.BackColor = System.Drawing.Color.Azure;
            this.dtgCtrlItemHandler1.Location = new System.Drawing.Point(4, 516);
            this.dtgCtrlItemHandler1.Name = "dtgCtrlItemHandler1";
            this.dtgCtrlItemHandler1.RegisterStatus = false;
            this.dtgCtrlItemHandler1.Size = new System.Drawing.Size(63, 61);
            this.dtgCtrlItemHandler1.TabIndex = 6;
            this.dtgCtrlItemHandler1.Visible = false;
            // 
            // pnlTableLayout
            // 
            this.pnlTableLayout.ColumnCount = 1;
            this.pnlTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlTableLayout.Controls.Add(this.pnlHostArea, 0, 0);
            this.pnlTableLayout.Controls.Add(this.dtgEasySetupButtons, 0, 1);
            this.pnlTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTableLayout.Location = new System.Drawing.Point(0, 0);
            this.pnlTableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTableLayout.Name = "tableLayoutPanel1";
            this.pnlTableLayout.RowCount = 2;
            this.pnlTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.pnlTableLayout.Size = new System.Drawing.Size(860, 364);
            this.pnlTableLayout.TabIndex = 10;
            // 
            // hostArea
            // 
            this.pnlHostArea.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlHostArea.AutoScroll = true;
            this.pnlHostArea.BackColor = System.Drawing.Color.Transparent;
            this.pnlHostArea.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostArea.BackgroundImage")));
            this.pnlHostArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlHostArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHostArea.Controls.Add(this.lblUploadDownload);
            this.pnlHostArea.Location = new System.Drawing.Point(0, 0);
            this.pnlHostArea.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHostArea.Name = "hostArea";
            this.pnlHostArea.Size = new System.Drawing.Size(860, 327);
            this.pnlHostArea.TabIndex = 12;
            // 
            // lblUploadDownload
            // 
            this.lblUploadDownload.AutoSize = true;
            this.lblUploadDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUploadDownload.Location = new System.Drawing.Point(298, 147);
            this.lblUploadDownload.Name = "lblUploadDownload";
            this.lblUploadDownload.Size = new System.Drawing.Size(246, 24);
            this.lblUploadDownload.TabIndex = 0;
            this.lblUploadDownload.Text = "Upload in Progress.. pls wait";
            // 
            // easySetupButtons
            // 
            this.dtgEasySetupButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dtgEasySetupButtons.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("easySetupButtons.BackgroundImage")));
            this.dtgEasySetupButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dtgEasySetupButtons.Button1Enabled = true;
            this.dtgEasySetupButtons.Button1Text = "Previous";
            this.dtgEasySetupButtons.Button2Enabled = true;
            this.dtgEasySetupButtons.Button2Text = "Finish_Next";
            this.dtgEasySetupButtons.Button3Enabled = true;
            this.dtgEasySetupButtons.Button3Text = "Cancel";
            this.dtgEasySetupButtons.Button4Enabled = false;
            this.dtgEasySetupButtons.Button4Text = "Next";
            this.dtgEasySetupButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dtgEasySetupButtons.Location = new System.Drawing.Point(0, 331);
            this.dtgEasySetupButtons.Margin = new System.Windows.Forms.Padding(0);
            this.dtgEasySetupButtons.Name = "easySetupButtons";
            this.dtgEasySetupButtons.ShowButton1 = true;
            this.dtgEasySetupButtons.ShowButton2 = true;
            this.dtgEasySetupButtons.ShowButton3 = true;
            this.dtgEasySetupButtons.ShowButton4 = false;
            this.dtgEasySetupButtons.Size = new System.Drawing.Size(860, 33);
            this.dtgEasySetupButtons.TabIndex = 11;
            // 
            // dtgStatusBar1
            // 
            this.dtgStatusBar1.BackColor = System.Drawing.SystemColors.Control;
            this.dtgStatusBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtgStatusBar1.BackgroundImage")));
            this.dtgStatusBar1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dtgStatusBar1.ChangeDirectOnDevice = false;
            this.dtgStatusBar1.CommunicationActive = false;
            this.dtgStatusBar1.CommunicationInProgress = false;
            this.dtgStatusBar1.ConnectionState = DRAVEVIO.DTM500.Library.ConnectionState.Unknown;
            this.dtgStatusBar1.CustomSequenceRegiser = false;
            this.dtgStatusBar1.DataSetSource = DRAVEVIO.DTM500.Library.DataSource.InitialDataSet;
            this.dtgStatusBar1.DeviceDiagnosisStatus = DRAVEVIO.DTM500.Library.DeviceDiagnosisStatus.DiagnosisDEActivated;
            this.dtgStatusBar1.DirectMode = false;
            this.dtgStatusBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dtgStatusBar1.InstanceDataSet = DRAVEVIO.DTM500.Library.InstanceDataSet.InitialDataSet;
            this.dtgStatusBar1.Location = new System.Drawing.Point(0, 0);
            this.dtgStatusBar1.Margin = new System.Windows.Forms.Padding(0);
            this.dtgStatusBar1.Name = "dtgStatusBar1";
            this.dtgStatusBar1.ProgressBarMaximum = 100;
            this.dtgStatusBar1.ProgressBarMinimum = 0;
            this.dtgStatusBar1.ProgressBarValue = 0;
            this.dtgStatusBar1.SequenceObjects = new string[0];
            this.dtgStatusBar1.Size = new System.Drawing.Size(860, 22);
            this.dtgStatusBar1.TabIndex = 10;
            this.dtgStatusBar1.UserRole = "";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlTableLayout);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dtgStatusBar1);
            this.splitContainer1.Panel2MinSize = 22;
            this.splitContainer1.Size = new System.Drawing.Size(860, 390);
            this.splitContainer1.SplitterDistance = 364;
            this.splitContainer1.TabIndex = 0;
            // 
            // EasySetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.dtgCtrlItemHandler1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EasySetup";
            this.Size = new System.Drawing.Size(860, 390);
            this.pnlTableLayout.ResumeLayout(false);
            this.pnlHostArea.ResumeLayout(false);
            this.pnlHostArea.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private DRAVEVIO.DTM500.Library.DTGCtrlItemHandler dtgCtrlItemHandler1;
        private System.Windows.Forms.TableLayoutPanel pnlTableLayout;
        private System.Windows.Forms.Panel pnlHostArea;
        private DRAVEVIO.DTM500.Library.DTGButtonControl dtgEasySetupButtons;
        private DRAVEVIO.DTM500.Library.DTGStatusBar dtgStatusBar1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblUploadDownload;
    }
}
