namespace DRAVEVIO.DTM500.Library
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;


	/// <summary>
	/// Zoom dialog of the analog (DTGAnalogBase) and bar graph (DTGBarGraph) displays: the user
	/// enters the upper and lower range to show; OK switches the display into zoom mode.
	/// </summary>
	public class FormZoom : Form
	{
		internal Label lblHiScale;
		internal Label lblLoScale;
		internal TextBox txtHiScale;
		internal TextBox txtLoScale;
		internal Button cmdOK;
		internal Button cmdCancel;
		private Control objControl;

		public FormZoom()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The display that opened the dialog
		/// </summary>
		internal Control SetControlRef
		{
			set
			{
				this.objControl = value;
			}
		}

		/// <summary>
		/// Upper range as entered
		/// </summary>
		public string UpperRange
		{
			get
			{
				return this.txtHiScale.Text;
			}
		}

		/// <summary>
		/// Lower range as entered
		/// </summary>
		public string LowerRange
		{
			get
			{
				return this.txtLoScale.Text;
			}
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// The analog display reads UpperRange/LowerRange itself when its zoom state is set.
			DTGBarGraph objBarGraph = this.objControl as DTGBarGraph;
			if (objBarGraph != null)
			{
				objBarGraph.ZoomMaxValue = this.UpperRange;
				objBarGraph.ZoomMinValue = this.LowerRange;
				objBarGraph.ZoomState = true;
			}
			else if (this.objControl is DTGAnalogBase)
			{
				((DTGAnalogBase)this.objControl).ZoomState = true;
			}
			this.Close();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void InitializeComponent()
		{
			this.lblHiScale = new Label();
			this.lblLoScale = new Label();
			this.txtHiScale = new TextBox();
			this.txtLoScale = new TextBox();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			this.lblHiScale.Location = new Point(12, 15);
			this.lblHiScale.Size = new Size(110, 20);
			this.lblHiScale.Text = "Upper range";
			this.txtHiScale.Location = new Point(128, 12);
			this.txtHiScale.Size = new Size(120, 20);
			this.lblLoScale.Location = new Point(12, 45);
			this.lblLoScale.Size = new Size(110, 20);
			this.lblLoScale.Text = "Lower range";
			this.txtLoScale.Location = new Point(128, 42);
			this.txtLoScale.Size = new Size(120, 20);
			this.cmdOK.Location = new Point(92, 78);
			this.cmdOK.Size = new Size(75, 23);
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.Location = new Point(173, 78);
			this.cmdCancel.Size = new Size(75, 23);
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(262, 113);
			this.Controls.AddRange(new Control[] {this.lblHiScale, this.txtHiScale, this.lblLoScale,
				this.txtLoScale, this.cmdOK, this.cmdCancel});
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Range";
			this.ResumeLayout(false);
		}
	}
}
