namespace DRAVEVIO.DTM500.Library
{
    partial class Gauge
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
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ctlSlider = new DRAVEVIO.DTM500.Library.Slider();
            this.SuspendLayout();
            // 
            // ctlSlider
            // 
            this.ctlSlider.KnobLeft = 1F;
            this.ctlSlider.KnobWidth = 64F;
            this.ctlSlider.Location = new System.Drawing.Point(0, 0);
            this.ctlSlider.Margin = new System.Windows.Forms.Padding(0);
            this.ctlSlider.Name = "ctlSlider";
            this.ctlSlider.Size = new System.Drawing.Size(423, 67);
            this.ctlSlider.TabIndex = 0;
            // 
            // Gauge
            // 
            this.Controls.Add(this.ctlSlider);
            this.Name = "Gauge";
            this.Size = new System.Drawing.Size(429, 208);
            this.Resize += new System.EventHandler(this.Gauge_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Gauge_Paint);
            this.MouseHover += new System.EventHandler(this.Gauge_MouseHover);
            this.ResumeLayout(false);
        }

        #endregion

        private Slider ctlSlider;
    }
}
