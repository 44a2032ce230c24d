/*
 * Builds a single-row control from a 16-pixel picture box at the left and a check box 22 pixels
 * in, and passes most check-box properties straight through to the inner check box. The icon comes
 * from an enum: SetIcon stores it and, on the UI thread, looks up a matching icon in a
 * ResourceServer created on first use and scales it to 16 by 16. The inner check box's
 * CheckedChanged, Click and KeyDown are raised again from this control, so handlers attach to the
 * control rather than to its parts. Resizing keeps the check box filling the width to the right of
 * the icon.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
#endregion
namespace DTGIntermediateCheckBox
{
    /// <summary>
    /// One row made of a status icon and a check box, the check-box twin of
    /// DTGIntermediateComboBox. The icon sits at the left edge and the check box starts
    /// PIC_WIDTH + MID_PIC pixels to its right.
    /// </summary>
    public class DTGIntermediateCheckBox : UserControl
    {
        /// <summary>
        /// creates a new instance of DTGIntermediateCheckBox
        /// </summary>
        public DTGIntermediateCheckBox()
        {
            // InitializeComponent must run first, because the properties and handlers reach into
            // chkCtrl, picIconBox and toolTip. Writing the field instead of SetIcon leaves the
            // picture empty and loads no icon here.
            InitializeComponent();
            //Text Variable as 'None'
            enmParameterIcon = ParameterIcon.None;
        }

        #region Private variables

        IContainer components;
        private CheckBox chkCtrl;
        private PictureBox picIconBox;
        private ToolTip toolTip;
        /// <summary>
        /// Null until the first icon lookup made with ShowIcon on, then kept for every later
        /// lookup.
        /// </summary>
        IResourceServer rServer;
        private bool blnShowIcon = true;
        private string strTextToolTip;
        private string strIcnToolTip;
        //Parameter Icon
        ParameterIcon enmParameterIcon;

        #endregion

        #region Private Constants

        /// <summary>
        /// Side of the square picture box and of the bitmap each icon is scaled to; together with
        /// MID_PIC it puts the check box at x = 22.
        /// </summary>
        const int PIC_WIDTH = 16;
        /// <summary>
        /// Gap between the icon and the check box.
        /// </summary>
        const int MID_PIC = 6;

        #endregion

        #region Public Properties

        [System.ComponentModel.Category("DTM-Check")]
        [Browsable(true)]
        public string ToolTipText
        {
            get { return strTextToolTip; }
            set
            {
                strTextToolTip = value;
                // Attached to the inner check box only, so it shows while the pointer is over the
                // check box, not over the icon.
                toolTip.SetToolTip(chkCtrl, strTextToolTip);
            }
        }

        [System.ComponentModel.Category("DTM-Check")]
        [Browsable(true)]
        public string ToolTipIcon
        {
            get { return strIcnToolTip; }
            set
            {
                strIcnToolTip = value;
                toolTip.SetToolTip(picIconBox, strIcnToolTip);
            }
        }

        /// <summary>
        /// text shown beside the check box
        /// </summary>
        [System.ComponentModel.Category("DTM-Check")]
        [Browsable(true)]
        public string CheckBoxText
        {
            get { return chkCtrl.Text; }
            set { chkCtrl.Text = value; }
        }

        [Browsable(false)]
        public override string Text
        {
            get { return chkCtrl.Text; }
            set { chkCtrl.Text = value; }
        }

        /// <summary>
        /// displays/hides the parameter icon
        /// </summary>
        [System.ComponentModel.Category("DTM")]
        [Browsable(true)]
        public bool ShowIcon
        {
            get { return blnShowIcon; }
            // Only stores the flag: the picture is redrawn at the next SetIcon, so switching it
            // off leaves a shown icon in place until then.
            set { blnShowIcon = value; }
        }

        /// <summary>
        /// sets the parameter icon
        /// </summary>
        [System.ComponentModel.Category("DTM-Check")]
        [Browsable(true)]
        public ParameterIcon SetIcon
        {
            get
            {
                return enmParameterIcon;
            }
            set
            {
                // The state is kept at once; only the picture is set on the UI thread.
                enmParameterIcon = value;
                // Off the UI thread the picture update is queued with BeginInvoke and the setter
                // returns at once, so the getter already gives the new value before the picture
                // changes.
                if (this.InvokeRequired)
                {
                    MethodInvoker aInvoker;
                    aInvoker = delegate()
                    {
                        // Draws the captured value, not the field; queued calls run in order, so
                        // the picture ends at the last value set.
                        SetIconToPictureBox(value);
                    };
                    this.BeginInvoke(aInvoker);
                }
                else { SetIconToPictureBox(value); }
            }
        }

        [Bindable(true), DefaultValue(false)]
        public bool Checked
        {
            get { return chkCtrl.Checked; }
            set { chkCtrl.Checked = value; }
        }

        [Bindable(true), DefaultValue(CheckState.Unchecked)]
        public CheckState CheckState
        {
            get { return chkCtrl.CheckState; }
            set { chkCtrl.CheckState = value; }
        }

        public Appearance Appearance
        {
            get { return chkCtrl.Appearance; }
            set { chkCtrl.Appearance = value; }
        }

        public ContentAlignment CheckAlign
        {
            get { return chkCtrl.CheckAlign; }
            set { chkCtrl.CheckAlign = value; }
        }

        public ContentAlignment TextAlign
        {
            get { return chkCtrl.TextAlign; }
            set { chkCtrl.TextAlign = value; }
        }

        public Image Image
        {
            get { return chkCtrl.Image; }
            set { chkCtrl.Image = value; }
        }

        public ContentAlignment ImageAlign
        {
            get { return chkCtrl.ImageAlign; }
            set { chkCtrl.ImageAlign = value; }
        }

        public ImageList ImageList
        {
            get { return chkCtrl.ImageList; }
            set { chkCtrl.ImageList = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised with this control as sender when the inner check box changes its state.
        /// </summary>
        public event EventHandler CheckedChanged;

        protected virtual void OnCheckedChanged(EventArgs e)
        {
            if (CheckedChanged != null)
                CheckedChanged(this, e);
        }

        #endregion

        #region Private fucntions

        /// <summary>
        ///sets  the appropriate icon of the control on the border
        /// </summary>
        /// <param name="icon">ParameterIcon type member value</param>
        private void SetIconToPictureBox(ParameterIcon icon)
        {
            Icon anIcon = null;
            if (blnShowIcon == false)
            {
                picIconBox.Image = null;
                return;
            }
            if (rServer == null)
                rServer = new ResourceServer();
            // None falls to the default branch; each other value names a resource key, passed as
            // written.
            switch (icon)
            {
                case ParameterIcon.Modified:
                    anIcon = rServer.GetIcon("value_is_changed_by_user");
                    break;
                case ParameterIcon.Insecure:
                    anIcon = rServer.GetIcon("insecure_value");
                    break;
                case ParameterIcon.Invalid:
                    anIcon = rServer.GetIcon("invalide_value");
                    break;
                case ParameterIcon.Refresh:
                    anIcon = rServer.GetIcon("dynamic_value");
                    break;
                default:
                    anIcon = null;
                    break;
            }
            // None, or an icon the resources lack, clears the picture box.
            if (anIcon != null)
                picIconBox.Image = new Icon(anIcon, new Size(PIC_WIDTH, PIC_WIDTH)).ToBitmap();
            else
                picIconBox.Image = null;
        }

        #endregion

        #region Events Handler

        private void DTGCheckBox_Resize(object sender, EventArgs e)
        {
            // Gives the check box whatever is left to the right of the icon, never less than zero.
            // With the designer width of 112, 112 - 22 = 90, the check box's first width; a
            // control 15 wide gives 0.
            chkCtrl.Size = new Size(Math.Max(0, this.Width - chkCtrl.Left), this.Height);
        }

        private void chkCtrl_CheckedChanged(object sender, EventArgs e)
        {
            // Goes through the virtual OnCheckedChanged, so a subclass overriding it can act
            // before or instead of raising CheckedChanged.
            OnCheckedChanged(e);
        }

        private void chkCtrl_Click(object sender, EventArgs e)
        {
            // Only the check box's clicks reach here; a click on the icon does not raise this
            // control's Click.
            this.OnClick(e);
        }

        private void chkCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys go to the focused inner check box, so this control's KeyDown subscribers get
            // the same arguments through here.
            this.OnKeyDown(e);
        }

        #endregion

        #region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns toolTip, so disposing it drops both tooltips; the child controls
                // are disposed by base.Dispose.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkCtrl = new System.Windows.Forms.CheckBox();
            this.picIconBox = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picIconBox)).BeginInit();
            this.SuspendLayout();
            // 
            // chkCtrl
            // 
            this.chkCtrl.Location = new System.Drawing.Point(PIC_WIDTH + MID_PIC, 0);
            this.chkCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.chkCtrl.Name = "chkCtrl";
            this.chkCtrl.Size = new System.Drawing.Size(90, 17);
            this.chkCtrl.TabIndex = 1;
            this.chkCtrl.CheckedChanged += new System.EventHandler(this.chkCtrl_CheckedChanged);
            this.chkCtrl.Click += new System.EventHandler(this.chkCtrl_Click);
            this.chkCtrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkCtrl_KeyDown);
            // 
            // picIconBox
            // 
            this.picIconBox.Location = new System.Drawing.Point(0, 0);
            this.picIconBox.Margin = new System.Windows.Forms.Padding(0);
            this.picIconBox.Name = "picIconBox";
            this.picIconBox.Size = new System.Drawing.Size(PIC_WIDTH, PIC_WIDTH);
            this.picIconBox.TabIndex = 0;
            this.picIconBox.TabStop = false;
            // 
            // DTGIntermediateCheckBox
            // 
            this.Controls.Add(this.picIconBox);
            this.Controls.Add(this.chkCtrl);
            this.Name = "DTGIntermediateCheckBox";
            this.Size = new System.Drawing.Size(PIC_WIDTH + MID_PIC + 90, 17);
            this.Resize += DTGCheckBox_Resize;
            ((System.ComponentModel.ISupportInitialize)(this.picIconBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
