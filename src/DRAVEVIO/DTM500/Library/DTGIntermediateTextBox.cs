#region Using Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
#endregion
namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// One row made of a caption label, a status icon, a text box and a unit label, the text-box
    /// twin of DTGIntermediateComboBox. Without SuppressResize the row is shared out in proportion
    /// on every resize; with SuppressResize set, the Left and Width properties place the parts.
    /// The icon sits just left of the text box.
    /// </summary>
    public class DTGIntermediateTextBox : UserControl
    {
        /// <summary>
        /// creates a new instance of DTGIntermediateTextBox
        /// </summary>
        public DTGIntermediateTextBox()
        {
            InitializeComponent();
            blnVisibleLabel = true;
            blnVisibleUnit = true;
            // Default row as the proportional layout gives it at the minimum widths.
            intWidthLabel = MIN_WIDTH_LBL;
            intWidthText = MIN_WIDTH_TXT;
            intWidthUnit = MIN_WIDTH_UNT;
            intLeftText = LEFT_SPACE + MIN_WIDTH_LBL + MID_SPACE + PIC_WIDTH + MID_PIC;
            intLeftUnit = intLeftText + MIN_WIDTH_TXT + MID_SPACE;
            this.Size = new Size(intLeftUnit + MIN_WIDTH_UNT, txtCtrl.Height);
            //Text Variable as 'None'
            enmParameterIcon = ParameterIcon.None;
        }

        #region Private variables

        IContainer components;
        private TextBox txtCtrl;
        private PictureBox picIconBox;
        private ToolTip toolTip;
        private Label lblLabel;
        private Label lblUnit;
        IResourceServer rServer;
        private bool blnVisibleLabel;
        private bool blnVisibleUnit;
        private bool blnShowIcon = true;
        private bool blnSupressResize;
        private bool blnSpaceConstraint;
        private string strTextToolTip;
        private string strIcnToolTip;
        /// <summary>
        /// Positions and widths set through the layout properties; they are used while
        /// SuppressResize is true.
        /// </summary>
        private int intLeftLabel;
        private int intWidthLabel;
        private int intLeftText;
        private int intWidthText;
        private int intLeftUnit;
        private int intWidthUnit;
        //Parameter Icon
        ParameterIcon enmParameterIcon;
        private CultureInfo objCurrentCulture;

        #endregion

        #region Internal variables

        /// <summary>
        /// number of decimals the derived control formats numeric values with
        /// </summary>
        internal int intPrecision;
        /// <summary>
        /// set by the derived control for real and single data types
        /// </summary>
        internal bool blnNonInteger;

        #endregion

        #region Private Constants

        const int MIN_WIDTH_LBL = 45;
        const int MIN_WIDTH_UNT = 15;
        const int MIN_WIDTH_TXT = 90;
        const int PIC_WIDTH = 16;
        const int LEFT_SPACE = 0;
        /// <summary>
        /// Gap after the caption label and before the unit label.
        /// </summary>
        const int MID_SPACE = 6;
        /// <summary>
        /// Gap between the icon and the text box.
        /// </summary>
        const int MID_PIC = 8;
        /// <summary>
        /// An output current (mA) is shown with three decimals, as the digital display does.
        /// </summary>
        const int OUTPUT_CURRENT_PRECISION = 3;

        #endregion

        #region Public Properties

        /// <summary>
        /// suppresses the proportional resizing of the inner controls
        /// </summary>
        [System.ComponentModel.Category("DTM-Text")]
        [Browsable(true)]
        public bool SuppressResize
        {
            get { return blnSupressResize; }
            set { blnSupressResize = value; UpdateControls(); }
        }

        [System.ComponentModel.Category("DTM-Text")]
        [Browsable(true)]
        public string ToolTipText
        {
            get { return strTextToolTip; }
            set
            {
                strTextToolTip = value;
                toolTip.SetToolTip(txtCtrl, strTextToolTip);
            }
        }

        [System.ComponentModel.Category("DTM-Text")]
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

        [System.ComponentModel.Category("DTM-Label")]
        [Browsable(true)]
        public int LeftLabel
        {
            get { return intLeftLabel; }
            set { intLeftLabel = value; UpdateControls(); }
        }

        [System.ComponentModel.Category("DTM-Text")]
        [Browsable(true)]
        public int LeftText
        {
            get { return intLeftText; }
            set { intLeftText = value; UpdateControls(); }
        }

        [System.ComponentModel.Category("DTM-Unit")]
        [Browsable(true)]
        public int LeftUnit
        {
            get { return intLeftUnit; }
            set { intLeftUnit = value; UpdateControls(); }
        }

        [System.ComponentModel.Category("DTM-Label")]
        [Browsable(true)]
        public int WidthLabel
        {
            get { return intWidthLabel; }
            set { intWidthLabel = value; UpdateControls(); }
        }

        /// <summary>
        /// width of the text box; the unit label follows it at MID_SPACE
        /// </summary>
        [System.ComponentModel.Category("DTM-Text")]
        [Browsable(true)]
        public int TextWidth
        {
            get { return intWidthText; }
            set
            {
                intWidthText = value;
                intLeftUnit = intLeftText + intWidthText + MID_SPACE;
                UpdateControls();
            }
        }

        [System.ComponentModel.Category("DTM-Unit")]
        [Browsable(true)]
        public int WidthUnit
        {
            get { return intWidthUnit; }
            set { intWidthUnit = value; UpdateControls(); }
        }

        /// <summary>
        /// displays/hides the caption label
        /// </summary>
        [System.ComponentModel.Category("DTM-Label")]
        [Browsable(true)]
        public bool VisibleLabel
        {
            get { return blnVisibleLabel; }
            set
            {
                // Setting the current value again does nothing and raises no event.
                if (value != blnVisibleLabel)
                {
                    blnVisibleLabel = value;
                    UpdateControls();
                    OnVisibleLabelChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// displays/hides the unit label
        /// </summary>
        [System.ComponentModel.Category("DTM-Unit")]
        [Browsable(true)]
        public bool VisibleUnit
        {
            get { return blnVisibleUnit; }
            set
            {
                if (value != blnVisibleUnit)
                {
                    blnVisibleUnit = value;
                    UpdateControls();
                    OnVisibleUnitChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// displays/hides the parameter icon
        /// </summary>
        [System.ComponentModel.Category("DTM")]
        [Browsable(true)]
        public bool ShowIcon
        {
            get { return blnShowIcon; }
            // Takes effect on the next SetIcon; the current image is left as it is.
            set { blnShowIcon = value; }
        }

        /// <summary>
        /// sets the parameter icon
        /// </summary>
        [System.ComponentModel.Category("DTM-Text")]
        [Browsable(true)]
        public ParameterIcon SetIcon
        {
            get { return enmParameterIcon; }
            set
            {
                // The state is kept at once; only the picture is set on the UI thread.
                enmParameterIcon = value;
                if (this.InvokeRequired)
                {
                    MethodInvoker aInvoker;
                    aInvoker = delegate()
                    {
                        SetIconToPictureBox(value);
                    };
                    this.BeginInvoke(aInvoker);
                }
                else { SetIconToPictureBox(value); }
            }
        }

        [System.ComponentModel.Category("DTM-Label")]
        [Browsable(true)]
        public ContentAlignment AlignmentLabel
        {
            get { return lblLabel.TextAlign; }
            set { lblLabel.TextAlign = value; }
        }

        [System.ComponentModel.Category("DTM-Unit")]
        [Browsable(true)]
        public ContentAlignment AlignmentUnit
        {
            get { return lblUnit.TextAlign; }
            set { lblUnit.TextAlign = value; }
        }

        [System.ComponentModel.Category("DTM-Label")]
        [Browsable(true)]
        public string CaptionLabel
        {
            get { return lblLabel.Text; }
            set { lblLabel.Text = value; }
        }

        [System.ComponentModel.Category("DTM-Unit")]
        [Browsable(true)]
        public string CaptionUnit
        {
            get { return lblUnit.Text; }
            set { lblUnit.Text = value; }
        }

        /// <summary>
        /// background color of the text box
        /// </summary>
        [System.ComponentModel.Category("DTM-Text")]
        [Browsable(true)]
        public Color BackColorControl
        {
            get { return txtCtrl.BackColor; }
            set { txtCtrl.BackColor = value; }
        }

        /// <summary>
        /// number of decimals of numeric values
        /// </summary>
        [System.ComponentModel.Category("DTM-Text")]
        [Browsable(true)]
        public int SetPrecision
        {
            get { return intPrecision; }
            set { intPrecision = value; }
        }

        /// <summary>
        /// marks the value as an output current, shown with OUTPUT_CURRENT_PRECISION decimals
        /// </summary>
        [Browsable(false)]
        public bool OutputCurrent
        {
            set
            {
                if (value)
                {
                    intPrecision = OUTPUT_CURRENT_PRECISION;
                }
            }
        }

        [Browsable(false)]
        public override string Text
        {
            get { return txtCtrl.Text; }
            set { txtCtrl.Text = value; }
        }

        public bool ReadOnly
        {
            get { return txtCtrl.ReadOnly; }
            set { txtCtrl.ReadOnly = value; }
        }

        public bool AcceptsReturn
        {
            get { return txtCtrl.AcceptsReturn; }
            set { txtCtrl.AcceptsReturn = value; }
        }

        public AutoCompleteMode AutoCompleteMode
        {
            get { return txtCtrl.AutoCompleteMode; }
            set { txtCtrl.AutoCompleteMode = value; }
        }

        public AutoCompleteSource AutoCompleteSource
        {
            get { return txtCtrl.AutoCompleteSource; }
            set { txtCtrl.AutoCompleteSource = value; }
        }

        /// <summary>
        /// border of the text box (not of the whole row)
        /// </summary>
        public new BorderStyle BorderStyle
        {
            get { return txtCtrl.BorderStyle; }
            set { txtCtrl.BorderStyle = value; }
        }

        public CharacterCasing CharacterCasing
        {
            get { return txtCtrl.CharacterCasing; }
            set { txtCtrl.CharacterCasing = value; }
        }

        public bool HideSelection
        {
            get { return txtCtrl.HideSelection; }
            set { txtCtrl.HideSelection = value; }
        }

        public string[] Lines
        {
            get { return txtCtrl.Lines; }
            set { txtCtrl.Lines = value; }
        }

        public int MaxLength
        {
            get { return txtCtrl.MaxLength; }
            set { txtCtrl.MaxLength = value; }
        }

        public bool Multiline
        {
            get { return txtCtrl.Multiline; }
            set { txtCtrl.Multiline = value; }
        }

        public char PasswordChar
        {
            get { return txtCtrl.PasswordChar; }
            set { txtCtrl.PasswordChar = value; }
        }

        public ScrollBars ScrollBars
        {
            get { return txtCtrl.ScrollBars; }
            set { txtCtrl.ScrollBars = value; }
        }

        [Browsable(false)]
        public int SelectionStart
        {
            get { return txtCtrl.SelectionStart; }
            set { txtCtrl.SelectionStart = value; }
        }

        [Browsable(false)]
        public int SelectionLength
        {
            get { return txtCtrl.SelectionLength; }
            set { txtCtrl.SelectionLength = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get { return txtCtrl.TextAlign; }
            set { txtCtrl.TextAlign = value; }
        }

        public bool UseSystemPasswordChar
        {
            get { return txtCtrl.UseSystemPasswordChar; }
            set { txtCtrl.UseSystemPasswordChar = value; }
        }

        public bool WordWrap
        {
            get { return txtCtrl.WordWrap; }
            set { txtCtrl.WordWrap = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// With true, a row laid out by hand (SuppressResize) takes only the width its visible
        /// parts need.
        /// </summary>
        public void UseSpaceConstraint(bool value)
        {
            blnSpaceConstraint = value;
            UpdateControls();
        }

        /// <summary>
        /// culture of the values shown
        /// </summary>
        public void SetCurrentCulture(CultureInfo culture)
        {
            objCurrentCulture = culture;
        }

        #endregion

        #region Events

        public event EventHandler VisibleLabelChanged;
        public event EventHandler VisibleUnitChanged;

        protected virtual void OnVisibleLabelChanged(EventArgs e)
        {
            if (VisibleLabelChanged != null)
                VisibleLabelChanged(this, e);
        }

        protected virtual void OnVisibleUnitChanged(EventArgs e)
        {
            if (VisibleUnitChanged != null)
                VisibleUnitChanged(this, e);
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
            if (blnShowIcon == false || icon == ParameterIcon.None)
            {
                picIconBox.Image = null;
                return;
            }
            // Created on the first icon request and reused after that.
            if (rServer == null)
                rServer = new ResourceServer();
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
            }
            // An icon the resources lack clears the picture box.
            if (anIcon != null)
                picIconBox.Image = new Icon(anIcon, new Size(PIC_WIDTH, PIC_WIDTH)).ToBitmap();
            else
                picIconBox.Image = null;
        }

        /// <summary>
        /// Places the parts: by the layout properties while SuppressResize is set, otherwise in
        /// proportion to the width, as DTGIntermediateComboBox does. The proportional layout does
        /// not overwrite the layout properties.
        /// </summary>
        private void UpdateControls()
        {
            int anLeftLabel = intLeftLabel, anWidthLabel = intWidthLabel;
            int anLeftText = intLeftText, anWidthText = intWidthText;
            int anLeftUnit = intLeftUnit, anWidthUnit = intWidthUnit;
            if (!blnSupressResize)
            {
                // Only the width beyond the minimum is shared out, in the ratio of the minimum
                // widths of the visible parts. Without label and unit the text box takes all of
                // it, e.g. at width 372 it starts at 24 and is 348 wide.
                int anMinLbl = blnVisibleLabel ? MIN_WIDTH_LBL : 0;
                int anMinUnt = blnVisibleUnit ? MIN_WIDTH_UNT : 0;
                float flMinTotal = anMinLbl + MIN_WIDTH_TXT + anMinUnt;
                int anExtra = this.Width - (anMinLbl + MIN_WIDTH_TXT + anMinUnt + PIC_WIDTH + MID_PIC
                    + (blnVisibleLabel ? MID_SPACE : 0) + (blnVisibleUnit ? MID_SPACE : 0));
                anLeftLabel = LEFT_SPACE;
                anWidthLabel = anMinLbl + (int)(anExtra * anMinLbl / flMinTotal);
                anWidthText = MIN_WIDTH_TXT + (int)(anExtra * MIN_WIDTH_TXT / flMinTotal);
                anWidthUnit = anMinUnt + (int)(anExtra * anMinUnt / flMinTotal);
                anLeftText = (blnVisibleLabel ? anLeftLabel + anWidthLabel + MID_SPACE : LEFT_SPACE) + PIC_WIDTH + MID_PIC;
                anLeftUnit = anLeftText + anWidthText + MID_SPACE;
            }
            lblLabel.Visible = blnVisibleLabel;
            lblLabel.SetBounds(anLeftLabel, 0, Math.Max(0, anWidthLabel), this.Height);
            picIconBox.Location = new Point(Math.Max(0, anLeftText - MID_PIC - PIC_WIDTH), Math.Max(0, (txtCtrl.Height - PIC_WIDTH) / 2));
            txtCtrl.SetBounds(anLeftText, 0, Math.Max(0, anWidthText), txtCtrl.Height);
            lblUnit.Visible = blnVisibleUnit;
            lblUnit.SetBounds(anLeftUnit, 0, Math.Max(0, anWidthUnit), this.Height);
            if (blnSupressResize && blnSpaceConstraint)
            {
                int anRight = blnVisibleUnit ? anLeftUnit + anWidthUnit : anLeftText + anWidthText;
                if (this.Width != anRight)
                    this.Width = anRight;
            }
        }

        #endregion

        #region Events Handler

        private void DTGIntermediateTextBox_Resize(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void txtCtrl_TextChanged(object sender, EventArgs e)
        {
            this.OnTextChanged(e);
        }

        private void txtCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same arguments go on, so a handler's Handled or KeyChar acts on the text box.
            this.OnKeyPress(e);
        }

        private void txtCtrl_KeyDown(object sender, KeyEventArgs e)
        {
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
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtCtrl = new System.Windows.Forms.TextBox();
            this.picIconBox = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblLabel = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIconBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLabel
            // 
            this.lblLabel.Margin = new System.Windows.Forms.Padding(0);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.TabIndex = 0;
            this.lblLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picIconBox
            // 
            this.picIconBox.Margin = new System.Windows.Forms.Padding(0);
            this.picIconBox.Name = "picIconBox";
            this.picIconBox.Size = new System.Drawing.Size(PIC_WIDTH, PIC_WIDTH);
            this.picIconBox.TabIndex = 1;
            this.picIconBox.TabStop = false;
            // 
            // txtCtrl
            // 
            this.txtCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.txtCtrl.Name = "txtCtrl";
            this.txtCtrl.TabIndex = 2;
            this.txtCtrl.TextChanged += new System.EventHandler(this.txtCtrl_TextChanged);
            this.txtCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtrl_KeyPress);
            this.txtCtrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCtrl_KeyDown);
            // 
            // lblUnit
            // 
            this.lblUnit.Margin = new System.Windows.Forms.Padding(0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.TabIndex = 3;
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DTGIntermediateTextBox
            // 
            // The icon comes first, so it stays in front where it meets the caption label.
            this.Controls.Add(this.picIconBox);
            this.Controls.Add(this.lblLabel);
            this.Controls.Add(this.txtCtrl);
            this.Controls.Add(this.lblUnit);
            this.Name = "DTGIntermediateTextBox";
            this.Resize += new System.EventHandler(this.DTGIntermediateTextBox_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picIconBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
