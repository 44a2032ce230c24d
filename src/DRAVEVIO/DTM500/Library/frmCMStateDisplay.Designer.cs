namespace DRAVEVIO.DTM500.Library
{
    partial class frmCMStateDisplay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpEventAdjustSequence = new System.Windows.Forms.GroupBox();
            this.btnAbortAdjust = new System.Windows.Forms.Button();
            this.lblSequenceAdjust = new System.Windows.Forms.Label();
            this.btnStartAdjust = new System.Windows.Forms.Button();
            this.lblSequenzAdjust = new System.Windows.Forms.Label();
            this.grpEventRecordError = new System.Windows.Forms.GroupBox();
            this.lblDoAction = new System.Windows.Forms.Label();
            this.btnASave = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnESave = new System.Windows.Forms.Button();
            this.btnISave = new System.Windows.Forms.Button();
            this.btnRSave = new System.Windows.Forms.Button();
            this.btnError = new System.Windows.Forms.Button();
            this.btnIgnore = new System.Windows.Forms.Button();
            this.btnRepeat = new System.Windows.Forms.Button();
            this.txtResponse = new System.Windows.Forms.TextBox();
            this.lblResponseCode = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.lblErrorCode = new System.Windows.Forms.Label();
            this.lblSequencError = new System.Windows.Forms.Label();
            this.lblRecordName = new System.Windows.Forms.Label();
            this.lblRecord = new System.Windows.Forms.Label();
            this.lblSequenzNameError = new System.Windows.Forms.Label();
            this.grpEventStartSequence = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAbortSequence = new System.Windows.Forms.Button();
            this.btnStartSequence = new System.Windows.Forms.Button();
            this.lblSequence = new System.Windows.Forms.Label();
            this.lblSequenzName = new System.Windows.Forms.Label();
            this.grpEventAdjustSequence.SuspendLayout();
            this.grpEventRecordError.SuspendLayout();
            this.grpEventStartSequence.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpEventAdjustSequence
            // 
            this.grpEventAdjustSequence.Controls.Add(this.btnAbortAdjust);
            this.grpEventAdjustSequence.Controls.Add(this.lblSequenceAdjust);
            this.grpEventAdjustSequence.Controls.Add(this.btnStartAdjust);
            this.grpEventAdjustSequence.Controls.Add(this.lblSequenzAdjust);
            this.grpEventAdjustSequence.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.grpEventAdjustSequence.Location = new System.Drawing.Point(12, 15);
            this.grpEventAdjustSequence.Name = "grpEventAdjustSequence";
            this.grpEventAdjustSequence.Size = new System.Drawing.Size(539, 91);
            this.grpEventAdjustSequence.TabIndex = 1;
            this.grpEventAdjustSequence.TabStop = false;
            this.grpEventAdjustSequence.Text = "Start Adjust ?";
            // 
            // btnAbortAdjust
            // 
            this.btnAbortAdjust.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAbortAdjust.Location = new System.Drawing.Point(225, 51);
            this.btnAbortAdjust.Name = "btnAbortAdjust";
            this.btnAbortAdjust.Size = new System.Drawing.Size(79, 28);
            this.btnAbortAdjust.TabIndex = 6;
            this.btnAbortAdjust.Text = "Abort";
            this.btnAbortAdjust.UseVisualStyleBackColor = true;
            this.btnAbortAdjust.Click += new System.EventHandler(this.btnAbortAdjust_Click);
            // 
            // lblSequenceAdjust
            // 
            this.lblSequenceAdjust.AutoSize = true;
            this.lblSequenceAdjust.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSequenceAdjust.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSequenceAdjust.ForeColor = System.Drawing.Color.Red;
            this.lblSequenceAdjust.Location = new System.Drawing.Point(117, 18);
            this.lblSequenceAdjust.Name = "lblSequenceAdjust";
            this.lblSequenceAdjust.Size = new System.Drawing.Size(394, 18);
            this.lblSequenceAdjust.TabIndex = 4;
            this.lblSequenceAdjust.Text = "Sequence........................................";
            // 
            // btnStartAdjust
            // 
            this.btnStartAdjust.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnStartAdjust.Location = new System.Drawing.Point(119, 51);
            this.btnStartAdjust.Name = "btnStartAdjust";
            this.btnStartAdjust.Size = new System.Drawing.Size(77, 28);
            this.btnStartAdjust.TabIndex = 5;
            this.btnStartAdjust.Text = "Start";
            this.btnStartAdjust.UseVisualStyleBackColor = true;
            this.btnStartAdjust.Click += new System.EventHandler(this.btnStartAdjust_Click);
            // 
            // lblSequenzAdjust
            // 
            this.lblSequenzAdjust.AutoSize = true;
            this.lblSequenzAdjust.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSequenzAdjust.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSequenzAdjust.Location = new System.Drawing.Point(6, 18);
            this.lblSequenzAdjust.Name = "lblSequenzAdjust";
            this.lblSequenzAdjust.Size = new System.Drawing.Size(98, 18);
            this.lblSequenzAdjust.TabIndex = 3;
            this.lblSequenzAdjust.Text = "SequenzName";
            // 
            // grpEventRecordError
            // 
            this.grpEventRecordError.Controls.Add(this.lblDoAction);
            this.grpEventRecordError.Controls.Add(this.btnASave);
            this.grpEventRecordError.Controls.Add(this.btnAbort);
            this.grpEventRecordError.Controls.Add(this.btnESave);
            this.grpEventRecordError.Controls.Add(this.btnISave);
            this.grpEventRecordError.Controls.Add(this.btnRSave);
            this.grpEventRecordError.Controls.Add(this.btnError);
            this.grpEventRecordError.Controls.Add(this.btnIgnore);
            this.grpEventRecordError.Controls.Add(this.btnRepeat);
            this.grpEventRecordError.Controls.Add(this.txtResponse);
            this.grpEventRecordError.Controls.Add(this.lblResponseCode);
            this.grpEventRecordError.Controls.Add(this.lblError);
            this.grpEventRecordError.Controls.Add(this.lblErrorCode);
            this.grpEventRecordError.Controls.Add(this.lblSequencError);
            this.grpEventRecordError.Controls.Add(this.lblRecordName);
            this.grpEventRecordError.Controls.Add(this.lblRecord);
            this.grpEventRecordError.Controls.Add(this.lblSequenzNameError);
            this.grpEventRecordError.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.grpEventRecordError.Location = new System.Drawing.Point(12, 117);
            this.grpEventRecordError.Name = "grpEventRecordError";
            this.grpEventRecordError.Size = new System.Drawing.Size(539, 316);
            this.grpEventRecordError.TabIndex = 2;
            this.grpEventRecordError.TabStop = false;
            this.grpEventRecordError.Text = "Record Error";
            // 
            // lblDoAction
            // 
            this.lblDoAction.AllowDrop = true;
            this.lblDoAction.Anchor = System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left
                | System.Windows.Forms.AnchorStyles.Right;
            this.lblDoAction.AutoSize = true;
            this.lblDoAction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDoAction.Location = new System.Drawing.Point(0, 219);
            this.lblDoAction.Name = "lblDoAction";
            this.lblDoAction.Size = new System.Drawing.Size(87, 23);
            this.lblDoAction.TabIndex = 21;
            this.lblDoAction.Text = " DoAction ";
            this.lblDoAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDoAction.UseCompatibleTextRendering = true;
            // 
            // btnASave
            // 
            this.btnASave.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnASave.Location = new System.Drawing.Point(431, 261);
            this.btnASave.Name = "btnASave";
            this.btnASave.Size = new System.Drawing.Size(100, 28);
            this.btnASave.TabIndex = 20;
            this.btnASave.Text = "A&bort && Save";
            this.btnASave.UseVisualStyleBackColor = true;
            this.btnASave.Click += new System.EventHandler(this.btnASave_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAbort.Location = new System.Drawing.Point(431, 215);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(100, 28);
            this.btnAbort.TabIndex = 19;
            this.btnAbort.Text = "Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnESave
            // 
            this.btnESave.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnESave.Location = new System.Drawing.Point(310, 261);
            this.btnESave.Name = "btnESave";
            this.btnESave.Size = new System.Drawing.Size(107, 28);
            this.btnESave.TabIndex = 18;
            this.btnESave.Text = "Err&or && Save";
            this.btnESave.UseVisualStyleBackColor = true;
            this.btnESave.Click += new System.EventHandler(this.btnESave_Click);
            // 
            // btnISave
            // 
            this.btnISave.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnISave.Location = new System.Drawing.Point(194, 261);
            this.btnISave.Name = "btnISave";
            this.btnISave.Size = new System.Drawing.Size(107, 28);
            this.btnISave.TabIndex = 17;
            this.btnISave.Text = "I&gnore && Save";
            this.btnISave.UseVisualStyleBackColor = true;
            this.btnISave.Click += new System.EventHandler(this.btnISave_Click);
            // 
            // btnRSave
            // 
            this.btnRSave.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnRSave.Location = new System.Drawing.Point(81, 261);
            this.btnRSave.Name = "btnRSave";
            this.btnRSave.Size = new System.Drawing.Size(107, 28);
            this.btnRSave.TabIndex = 16;
            this.btnRSave.Text = "Re&peat && Save";
            this.btnRSave.UseVisualStyleBackColor = true;
            this.btnRSave.Click += new System.EventHandler(this.btnRSave_Click);
            // 
            // btnError
            // 
            this.btnError.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnError.Location = new System.Drawing.Point(317, 215);
            this.btnError.Name = "btnError";
            this.btnError.Size = new System.Drawing.Size(100, 28);
            this.btnError.TabIndex = 15;
            this.btnError.Text = "Error";
            this.btnError.UseVisualStyleBackColor = true;
            this.btnError.Click += new System.EventHandler(this.btnError_Click);
            // 
            // btnIgnore
            // 
            this.btnIgnore.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnIgnore.Location = new System.Drawing.Point(192, 215);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(100, 28);
            this.btnIgnore.TabIndex = 14;
            this.btnIgnore.Text = "Ignore";
            this.btnIgnore.UseVisualStyleBackColor = true;
            this.btnIgnore.Click += new System.EventHandler(this.btnIgnore_Click);
            // 
            // btnRepeat
            // 
            this.btnRepeat.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnRepeat.Location = new System.Drawing.Point(81, 215);
            this.btnRepeat.Name = "btnRepeat";
            this.btnRepeat.Size = new System.Drawing.Size(107, 28);
            this.btnRepeat.TabIndex = 13;
            this.btnRepeat.Text = "&Repeat";
            this.btnRepeat.UseVisualStyleBackColor = true;
            this.btnRepeat.Click += new System.EventHandler(this.btnRepeat_Click);
            // 
            // txtResponse
            // 
            this.txtResponse.Location = new System.Drawing.Point(120, 114);
            this.txtResponse.Multiline = true;
            this.txtResponse.Name = "txtResponse";
            this.txtResponse.Size = new System.Drawing.Size(391, 95);
            this.txtResponse.TabIndex = 12;
            // 
            // lblResponseCode
            // 
            this.lblResponseCode.AutoSize = true;
            this.lblResponseCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblResponseCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblResponseCode.Location = new System.Drawing.Point(6, 112);
            this.lblResponseCode.Name = "lblResponseCode";
            this.lblResponseCode.Size = new System.Drawing.Size(106, 18);
            this.lblResponseCode.TabIndex = 11;
            this.lblResponseCode.Text = "ResponseCode";
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblError.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(117, 82);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(394, 18);
            this.lblError.TabIndex = 10;
            this.lblError.Text = "Sequence........................................";
            // 
            // lblErrorCode
            // 
            this.lblErrorCode.AutoSize = true;
            this.lblErrorCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblErrorCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblErrorCode.Location = new System.Drawing.Point(6, 82);
            this.lblErrorCode.Name = "lblErrorCode";
            this.lblErrorCode.Size = new System.Drawing.Size(82, 18);
            this.lblErrorCode.TabIndex = 9;
            this.lblErrorCode.Text = "ErrorCode";
            // 
            // lblSequencError
            // 
            this.lblSequencError.AutoSize = true;
            this.lblSequencError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSequencError.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSequencError.ForeColor = System.Drawing.Color.Red;
            this.lblSequencError.Location = new System.Drawing.Point(117, 25);
            this.lblSequencError.Name = "lblSequencError";
            this.lblSequencError.Size = new System.Drawing.Size(394, 18);
            this.lblSequencError.TabIndex = 8;
            this.lblSequencError.Text = "Sequence........................................";
            // 
            // lblRecordName
            // 
            this.lblRecordName.AutoSize = true;
            this.lblRecordName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRecordName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblRecordName.Location = new System.Drawing.Point(6, 54);
            this.lblRecordName.Name = "lblRecordName";
            this.lblRecordName.Size = new System.Drawing.Size(90, 18);
            this.lblRecordName.TabIndex = 7;
            this.lblRecordName.Text = "RecordName";
            // 
            // lblRecord
            // 
            this.lblRecord.AutoSize = true;
            this.lblRecord.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRecord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblRecord.ForeColor = System.Drawing.Color.Red;
            this.lblRecord.Location = new System.Drawing.Point(117, 54);
            this.lblRecord.Name = "lblRecord";
            this.lblRecord.Size = new System.Drawing.Size(394, 18);
            this.lblRecord.TabIndex = 6;
            this.lblRecord.Text = "Sequence........................................";
            // 
            // lblSequenzNameError
            // 
            this.lblSequenzNameError.AutoSize = true;
            this.lblSequenzNameError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSequenzNameError.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSequenzNameError.Location = new System.Drawing.Point(6, 25);
            this.lblSequenzNameError.Name = "lblSequenzNameError";
            this.lblSequenzNameError.Size = new System.Drawing.Size(98, 18);
            this.lblSequenzNameError.TabIndex = 5;
            this.lblSequenzNameError.Text = "SequenzName";
            // 
            // grpEventStartSequence
            // 
            this.grpEventStartSequence.Controls.Add(this.panel1);
            this.grpEventStartSequence.Controls.Add(this.lblSequence);
            this.grpEventStartSequence.Controls.Add(this.lblSequenzName);
            this.grpEventStartSequence.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.grpEventStartSequence.Location = new System.Drawing.Point(576, 5);
            this.grpEventStartSequence.Name = "grpEventStartSequence";
            this.grpEventStartSequence.Size = new System.Drawing.Size(134, 191);
            this.grpEventStartSequence.TabIndex = 3;
            this.grpEventStartSequence.TabStop = false;
            this.grpEventStartSequence.Text = "Start Adjust ?";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAbortSequence);
            this.panel1.Controls.Add(this.btnStartSequence);
            this.panel1.Location = new System.Drawing.Point(14, 75);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(526, 80);
            this.panel1.TabIndex = 4;
            // 
            // btnAbortSequence
            // 
            this.btnAbortSequence.Location = new System.Drawing.Point(277, 22);
            this.btnAbortSequence.Name = "btnAbortSequence";
            this.btnAbortSequence.Size = new System.Drawing.Size(105, 28);
            this.btnAbortSequence.TabIndex = 3;
            this.btnAbortSequence.Text = "Abort";
            this.btnAbortSequence.UseVisualStyleBackColor = true;
            this.btnAbortSequence.Click += new System.EventHandler(this.btnAbortSequence_Click);
            // 
            // btnStartSequence
            // 
            this.btnStartSequence.Location = new System.Drawing.Point(144, 22);
            this.btnStartSequence.Name = "btnStartSequence";
            this.btnStartSequence.Size = new System.Drawing.Size(105, 28);
            this.btnStartSequence.TabIndex = 2;
            this.btnStartSequence.Text = "Start";
            this.btnStartSequence.UseVisualStyleBackColor = true;
            this.btnStartSequence.Click += new System.EventHandler(this.btnStartSequence_Click);
            // 
            // lblSequence
            // 
            this.lblSequence.AutoSize = true;
            this.lblSequence.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSequence.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSequence.ForeColor = System.Drawing.Color.Red;
            this.lblSequence.Location = new System.Drawing.Point(119, 31);
            this.lblSequence.Name = "lblSequence";
            this.lblSequence.Size = new System.Drawing.Size(394, 18);
            this.lblSequence.TabIndex = 1;
            this.lblSequence.Text = "Sequence........................................";
            // 
            // lblSequenzName
            // 
            this.lblSequenzName.AutoSize = true;
            this.lblSequenzName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSequenzName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSequenzName.Location = new System.Drawing.Point(14, 31);
            this.lblSequenzName.Name = "lblSequenzName";
            this.lblSequenzName.Size = new System.Drawing.Size(98, 18);
            this.lblSequenzName.TabIndex = 0;
            this.lblSequenzName.Text = "SequenzName";
            // 
            // frmCMStateDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(722, 520);
            this.Controls.Add(this.grpEventStartSequence);
            this.Controls.Add(this.grpEventRecordError);
            this.Controls.Add(this.grpEventAdjustSequence);
            this.MaximizeBox = false;
            this.Name = "frmCMStateDisplay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CMStateDisplay";
            this.grpEventAdjustSequence.ResumeLayout(false);
            this.grpEventAdjustSequence.PerformLayout();
            this.grpEventRecordError.ResumeLayout(false);
            this.grpEventRecordError.PerformLayout();
            this.grpEventStartSequence.ResumeLayout(false);
            this.grpEventStartSequence.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Label lblDoAction;
        public System.Windows.Forms.GroupBox grpEventAdjustSequence;
        public System.Windows.Forms.GroupBox grpEventRecordError;
        public System.Windows.Forms.Button btnAbortAdjust;
        public System.Windows.Forms.Label lblSequenceAdjust;
        public System.Windows.Forms.Button btnStartAdjust;
        public System.Windows.Forms.Label lblSequenzAdjust;
        public System.Windows.Forms.TextBox txtResponse;
        public System.Windows.Forms.Label lblResponseCode;
        public System.Windows.Forms.Label lblError;
        public System.Windows.Forms.Label lblErrorCode;
        public System.Windows.Forms.Label lblSequencError;
        public System.Windows.Forms.Label lblRecordName;
        public System.Windows.Forms.Label lblRecord;
        public System.Windows.Forms.Label lblSequenzNameError;
        public System.Windows.Forms.Button btnASave;
        public System.Windows.Forms.Button btnAbort;
        public System.Windows.Forms.Button btnESave;
        public System.Windows.Forms.Button btnISave;
        public System.Windows.Forms.Button btnRSave;
        public System.Windows.Forms.Button btnError;
        public System.Windows.Forms.Button btnIgnore;
        public System.Windows.Forms.Button btnRepeat;
        public System.Windows.Forms.GroupBox grpEventStartSequence;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Button btnAbortSequence;
        public System.Windows.Forms.Button btnStartSequence;
        public System.Windows.Forms.Label lblSequence;
        public System.Windows.Forms.Label lblSequenzName;
    }
}
