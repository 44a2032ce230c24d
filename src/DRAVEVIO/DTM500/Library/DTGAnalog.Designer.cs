namespace DRAVEVIO.DTM500.Library
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    sealed public partial class DTGAnalog : UserControl
    {
        private IContainer components;
        private GroupBox gbAnalog;
        private DTGLabelTextUnit dtgLTUcycleValue;
        private DTGAnalogBase dtgAnalogBase1;

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbAnalog = new System.Windows.Forms.GroupBox();
            this.dtgLTUcycleValue = new DTGLabelTextUnit();
            this.imglstIcons = new System.Windows.Forms.ImageList(this.components);
            this.dtgAnalogBase1 = new DRAVEVIO.DTM500.Library.DTGAnalogBase();
            this.gbAnalog.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAnalog
            // 
            this.gbAnalog.Controls.Add(this.dtgAnalogBase1);
            this.gbAnalog.Controls.Add(this.dtgLTUcycleValue);
            this.gbAnalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAnalog.Location = new System.Drawing.Point(0, 0);
            this.gbAnalog.Name = "gbAnalog";
            this.gbAnalog.Size = new System.Drawing.Size(247, 252);
            this.gbAnalog.TabIndex = 0;
            this.gbAnalog.TabStop = false;
            this.gbAnalog.Resize += new System.EventHandler(this.gbAnalog_Resize);
            // 
            // dtgLTUcycleValue
            // 
            this.dtgLTUcycleValue.AcceptsReturn = false;
            this.dtgLTUcycleValue.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtgLTUcycleValue.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtgLTUcycleValue.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.dtgLTUcycleValue.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.dtgLTUcycleValue.AutoSize = true;
            this.dtgLTUcycleValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dtgLTUcycleValue.BackColorControl = System.Drawing.SystemColors.Window;
            this.dtgLTUcycleValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtgLTUcycleValue.CaptionLabel = null;
            this.dtgLTUcycleValue.CaptionUnit = null;
            this.dtgLTUcycleValue.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.dtgLTUcycleValue.CycleTimeText = ((Int16)(0));
            this.dtgLTUcycleValue.CycleTimeUnit = ((Int16)(2));
            this.dtgLTUcycleValue.HideSelection = true;
            this.dtgLTUcycleValue.LabelTextId = "";
            this.dtgLTUcycleValue.LeftLabel = 8;
            this.dtgLTUcycleValue.LeftText = 24;
            this.dtgLTUcycleValue.LeftUnit = 243;
            this.dtgLTUcycleValue.Lines = new string[0];
            this.dtgLTUcycleValue.Location = new System.Drawing.Point(6, 223);
            this.dtgLTUcycleValue.MaxLength = 32767;
            this.dtgLTUcycleValue.MaxLimt = "";
            this.dtgLTUcycleValue.MinLimt = "";
            this.dtgLTUcycleValue.Multiline = false;
            this.dtgLTUcycleValue.Name = "dtgLTUcycleValue";
            this.dtgLTUcycleValue.ObjectNameDispVal = "";
            this.dtgLTUcycleValue.ObjectNameText = "";
            this.dtgLTUcycleValue.ObjectNameUnit = "";
            this.dtgLTUcycleValue.PasswordChar = '\0';
            this.dtgLTUcycleValue.ReadOnly = true;
            this.dtgLTUcycleValue.RegisterStatusText = false;
            this.dtgLTUcycleValue.RegisterStatusUnit = false;
            this.dtgLTUcycleValue.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dtgLTUcycleValue.SetIcon = DRAVEVIO.DTM500.Library.ParameterIcon.None;
            this.dtgLTUcycleValue.SetPrecision = 0;
            this.dtgLTUcycleValue.ShowIcon = true;
            this.dtgLTUcycleValue.Size = new System.Drawing.Size(280, 20);
            this.dtgLTUcycleValue.SuppressResize = true;
            this.dtgLTUcycleValue.TabIndex = 2;
            this.dtgLTUcycleValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dtgLTUcycleValue.TextWidth = 213;
            this.dtgLTUcycleValue.ToolTipIcon = null;
            this.dtgLTUcycleValue.ToolTipText = "";
            this.dtgLTUcycleValue.UnitTextId = "";
            this.dtgLTUcycleValue.UseSystemPasswordChar = false;
            this.dtgLTUcycleValue.VisibleLabel = false;
            this.dtgLTUcycleValue.VisibleUnit = true;
            this.dtgLTUcycleValue.WidthLabel = 72;
            this.dtgLTUcycleValue.WidthUnit = 36;
            this.dtgLTUcycleValue.WordWrap = true;
            // 
            // imglstIcons
            // 
            this.imglstIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imglstIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imglstIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dtgAnalogBase1
            // 
            this.dtgAnalogBase1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dtgAnalogBase1.CycleTimeValue = 0;
            this.dtgAnalogBase1.DevMaxValue = "10";
            this.dtgAnalogBase1.DevMinValue = "";
            this.dtgAnalogBase1.HiHiValue = "";
            this.dtgAnalogBase1.HIValue = "";
            this.dtgAnalogBase1.Location = new System.Drawing.Point(6, 13);
            this.dtgAnalogBase1.LoLoValue = "";
            this.dtgAnalogBase1.LOValue = "";
            this.dtgAnalogBase1.Name = "dtgAnalogBase1";
            this.dtgAnalogBase1.ObjectNameDisplay = "";
            this.dtgAnalogBase1.ObjectNameHiHiLim = "";
            this.dtgAnalogBase1.ObjectNameHiLim = "";
            this.dtgAnalogBase1.ObjectNameLoLim = "";
            this.dtgAnalogBase1.ObjectNameLoLoLim = "";
            this.dtgAnalogBase1.ObjectNameMax = "";
            this.dtgAnalogBase1.ObjectNameMin = "";
            this.dtgAnalogBase1.ObjectNameUnit = "";
            this.dtgAnalogBase1.ObjectNameValue = "";
            this.dtgAnalogBase1.Precision = 0;
            this.dtgAnalogBase1.Size = new System.Drawing.Size(203, 203);
            this.dtgAnalogBase1.TabIndex = 12;
            this.dtgAnalogBase1.ToolTipTextID = null;
            this.dtgAnalogBase1.Unit = "";
            this.dtgAnalogBase1.Value = "";
            this.dtgAnalogBase1.VisibleLimit = true;
            this.dtgAnalogBase1.ZoomMaxValue = "";
            this.dtgAnalogBase1.ZoomMinValue = "";
            // 
            // DTGAnalog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbAnalog);
            this.Name = "DTGAnalog";
            this.Size = new System.Drawing.Size(247, 252);
            this.gbAnalog.ResumeLayout(false);
            this.gbAnalog.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
