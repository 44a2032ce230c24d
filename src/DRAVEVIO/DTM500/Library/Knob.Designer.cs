namespace DRAVEVIO.DTM500.Library
{
    partial class Knob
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
            this.btnKnob = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnKnob
            // 
            this.btnKnob.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnKnob.Location = new System.Drawing.Point(0, 0);
            this.btnKnob.Margin = new System.Windows.Forms.Padding(0);
            this.btnKnob.Name = "btnKnob";
            this.btnKnob.Size = new System.Drawing.Size(320, 240);
            this.btnKnob.TabIndex = 0;
            this.btnKnob.TabStop = false;
            this.btnKnob.UseVisualStyleBackColor = true;
            this.btnKnob.Resize += new System.EventHandler(this.btnKnob_Resize);
            this.btnKnob.Paint += new System.Windows.Forms.PaintEventHandler(this.btnKnob_Paint);
            // 
            // Knob
            // 
            this.Controls.Add(this.btnKnob);
            this.Name = "Knob";
            this.Size = new System.Drawing.Size(320, 240);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnKnob;
    }
}
