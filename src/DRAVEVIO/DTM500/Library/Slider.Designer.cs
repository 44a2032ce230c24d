namespace DRAVEVIO.DTM500.Library
{
    partial class Slider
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ctlKnob = new DRAVEVIO.DTM500.Library.Knob();
            this.SuspendLayout();
            // 
            // ctlKnob
            // 
            this.ctlKnob.Location = new System.Drawing.Point(1, 3);
            this.ctlKnob.Margin = new System.Windows.Forms.Padding(0);
            this.ctlKnob.Name = "ctlKnob";
            this.ctlKnob.Size = new System.Drawing.Size(64, 61);
            this.ctlKnob.TabIndex = 0;
            // 
            // Slider
            // 
            this.Controls.Add(this.ctlKnob);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Slider";
            this.Size = new System.Drawing.Size(487, 67);
            this.Resize += new System.EventHandler(this.Slider_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Slider_Paint);
            this.ResumeLayout(false);
        }

        #endregion

        private Knob ctlKnob;
    }
}
