/*
 * Wraps a WinForms ComboBox in a UserControl laid out left to right as an optional caption label,
 * a 16-pixel status icon, the combo and an optional unit label, and can swap the combo for a
 * read-only label. Child positions and widths are kept in int fields. On each Resize,
 * ControlResize shares the control's width among the visible parts in proportion to their minimum
 * widths, and UpdateControls copies the fields onto the children. The explicit position and width
 * setters act only while SuppressResize is true, which is also what stops ControlResize from
 * overwriting them. Most combo events and properties are forwarded, so callers can use the control
 * much like a ComboBox.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
#endregion
namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// The toolbox image is an embedded bitmap resolved against the assembly and namespace of the
    /// resfinder type.
    /// </summary>
    [ToolboxBitmap(typeof(resfinder), "DTG.DTGIntermediateComboBox.bmp")]
    public class DTGIntermediateComboBox : UserControl
    {
        /// <summary>
        /// creates a new instance of DTGIntermediateComboBox
        /// </summary>
        public DTGIntermediateComboBox()
        {
            // InitializeComponent builds the combo, icon box, tooltip and both labels and hooks
            // Resize, so from here on assigning Width or Height can run ControlResize.
            InitializeComponent();
            //to overcome the issue of toltip default height flickering
            this.Height = cboCtrl.Height;

            //Store the original colors
            if (lblTextRO != null)
            {
                clrBackColor = lblTextRO.BackColor;
                clrForeColor = lblTextRO.ForeColor;
            }
            else
            {
                clrBackColor = cboCtrl.BackColor;
                clrForeColor = cboCtrl.ForeColor;
            }
            //ReadOnly display
            Editable = true;
            blnVisibleLabel = true;
            blnVisibleUnit = true;
            blnEditable = true;
            objLblTextAlign = ContentAlignment.MiddleLeft;
            objUntTextAlign = ContentAlignment.MiddleLeft;
            picIconBox.Width = PIC_WIDTH;
            intWidthLblLabel = MIN_WIDTH_LBL;
            intWidthUnit = MIN_WIDTH_UNT;
            intWidthCombo = MIN_WIDTH_CMB;     
            picIconBox.Left = LEFT_SPACE;
            // The caption's left is still 0 here, so the icon goes to 0 + 6 + 45 = 51, the combo
            // to 51 + 8 + 16 = 75, the unit to 75 + 6 + 90 = 171, and the total width is 171 + 6 +
            // 15 = 192. These match the child locations set in InitializeComponent.
            picIconBox.Left = intLeftLblLabel + MID_SPACE + intWidthLblLabel;
            intLeftCombo = picIconBox.Left + MID_PIC + picIconBox.Width;
            intLeftUnit = intLeftCombo + 6 + intWidthCombo;
            // Assigning Width raises Resize; SuppressResize is still false here, so the handler's
            // ControlResize pass recomputes the layout proportionally from this width.
            this.Width = intLeftUnit + MID_SPACE + intWidthUnit;

            //Text Variable as 'None'
            enmParameterIcon = ComboParameterIcon.None;
        }
        #region Private variables

        /// <summary>
        /// Container created in InitializeComponent; the tooltip is added to it, and Dispose
        /// disposes it.
        /// </summary>
        IContainer components;
        private ComboBox cboCtrl;
        private PictureBox picIconBox;
        private ToolTip toolTip;
        private Label lblLabel;
        private Label lblUnit;
        /// <summary>
        /// Created by CreateInstance the first time an icon is set, then reused for every later
        /// icon lookup.
        /// </summary>
        IResourceServer rServer;
        /// <summary>
        /// Last colours assigned through BackColorControl and ForeColor; when there is no read-only
        /// label, the ForeColor getter returns clrForeColor.
        /// </summary>
        Color clrBackColor;
        Color clrForeColor;
        /// <summary>
        /// These flags track whether lblLabel and lblUnit exist; VisibleLabel and VisibleUnit
        /// create or destroy the labels to keep the two in step.
        /// </summary>
        private bool blnVisibleLabel;
        private bool blnVisibleUnit;
        private bool blnEditable;
        ContentAlignment objLblTextAlign;
        ContentAlignment objUntTextAlign;
        /// <summary>
        /// Layout state in pixels from the control's left edge; ControlResize and the position
        /// setters write these, and UpdateControls applies them to the child controls.
        /// </summary>
        private int intWidthCombo;
        private int intWidthUnit;
        private int intWidthLblLabel;
        int intLeftUnit;
        int intLeftLblLabel;
        int intLeftCombo;
        /// <summary>
        /// Read by SetIconToPictureBox; changing it does not redraw the icon already shown.
        /// </summary>
        private bool blnShowIcon = true;
        private string strTextToolTip;
        private string strIcnToolTip;
        private string strCaptionLabel;
        private string strCaptionUnit;
        /// <summary>
        /// When true, ControlResize returns without changes and the LeftUnit, LeftLabel, LeftCombo,
        /// WidthLabel, WidthUnit and ComboWidth setters may move children explicitly.
        /// </summary>
        Boolean blnSupressResize;
        //Added for readonly combo
        private string strTemp;
        //Parameter Icon
        ComboParameterIcon enmParameterIcon;
        /// <summary>
        /// Null while the control is editable; when present it sits in the combo's slot and takes
        /// over colour and text display.
        /// </summary>
        private Label lblTextRO;

        #endregion

        #region Private Constants

        /// <summary>
        /// Vertical offset of the combo inside the control.
        /// </summary>
        const int TOPSPACE = 0;
        /// <summary>
        /// Minimum widths of caption, unit and combo. ControlResize also uses them as weights, so
        /// with both labels shown, extra width splits 45:15:90, that is 30%, 10% and 60%.
        /// </summary>
        const int MIN_WIDTH_LBL = 45;
        const int MIN_WIDTH_UNT = 15;
        const int MIN_WIDTH_CMB = 90;
        /// <summary>
        /// The icon box is square, PIC_WIDTH on each side.
        /// </summary>
        const int PIC_WIDTH = 16;
        const int LEFT_SPACE = 0;
        const int RIGHT_SPACE = 0;
        /// <summary>
        /// MID_SPACE is the gap after the caption and before the unit label; MID_PIC is the gap
        /// between icon and combo.
        /// </summary>
        const int MID_SPACE = 6;
        const int MID_PIC = 8;

        #endregion

        #region Public Properties

        /// <summary>
        /// suppresses the automatic resizing of the inner controls
        /// </summary>
        [System.ComponentModel.Category("DTM-Combo")]
        [Browsable(true)]
        public bool SuppressResize
        {
            // Set this to true before using the position and width setters, which ignore values
            // while it is false. VisibleLabel and VisibleUnit clear it briefly and reflow either
            // way.
            get { return blnSupressResize; }
            set { blnSupressResize = value; }
        }

        /// <summary>
        /// Shown on hover over the combo and the read-only label, and over the caption and unit
        /// labels when their own text fits.
        /// </summary>
        [System.ComponentModel.Category("DTM-Combo")]
        [Browsable(true)]
        public string ToolTipText
        {
            get { return strTextToolTip; }
            set
            {
                strTextToolTip = value;
            }
        }

        /// <summary>
        /// Shown on hover over the icon box; when this is empty, the icon's tooltip is cleared
        /// instead.
        /// </summary>
        [System.ComponentModel.Category("DTM-Combo")]
        [Browsable(true)]
        public string ToolTipIcon
        {
            get { return strIcnToolTip; }
            set
            {
                strIcnToolTip = value;
            }
        }

        /// <summary>
        /// left position of the unit label
        /// </summary>
        [System.ComponentModel.Category("DTM-Unit")]
        [Browsable(true)]
        public int LeftUnit
        {
            get { return intLeftUnit; }
            set
            {
                // Ignored unless SuppressResize is true. The new left must be more than 6 pixels
                // right of the combo's left, and the control widens by the shift: with the combo
                // at 75 and the unit at 171, setting 200 adds 29 to Width. A rejected value leaves
                // the fields as they are, though UpdateControls still runs.
                if (blnSupressResize)
                {
                    int anOldLeft = intLeftUnit;
                    int anMinLeft = intLeftCombo + 6;
                    if (lblUnit != null && value > anMinLeft)
                    {
                        intLeftUnit = value;
                        // Changing Width raises Resize, but with SuppressResize true ControlResize
                        // returns at once, so the explicit position survives.
                        this.Width += value - anOldLeft;
                    }
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// left position of the caption label
        /// </summary>
        [System.ComponentModel.Category("DTM-Label")]
        [Browsable(true)]
        public int LeftLabel
        {
            get { return intLeftLblLabel; }
            set
            {
                if (blnSupressResize)
                {
                    int anOldLeftLbl = intLeftLblLabel;

                    if (lblLabel != null)
                    {
                        // Zero or negative values clamp to LEFT_SPACE.
                        if (value <= 0)
                            intLeftLblLabel = LEFT_SPACE;
                        else
                            intLeftLblLabel = value;

                        // Everything right of the caption moves with it: the control widens by the
                        // shift, then icon, combo and, if it exists, the unit label are placed
                        // after the caption with their usual gaps.
                        this.Width += intLeftLblLabel - anOldLeftLbl;
                        picIconBox.Left = intLeftLblLabel + MID_SPACE + intWidthLblLabel;
                        intLeftCombo = picIconBox.Left + MID_PIC + picIconBox.Width;
                        if (lblUnit != null)
                            intLeftUnit = intLeftCombo + intWidthCombo + MID_SPACE;
                    }
                    UpdateControls();
                }
            }
        }

        [System.ComponentModel.Category("DTM-Combo")]
        [Browsable(true)]
        public int LeftCombo
        {
            get { return intLeftCombo; }
            set
            {
                if (blnSupressResize)
                {
                    int anOldLeftCombo = intLeftCombo;

                    int anMinLeft;
                    // With the caption shown, the combo must stay right of caption, gap, icon and
                    // gap; with defaults that minimum is 0 + 6 + 45 + 16 + 8 = 75, so only values
                    // above 75 are accepted. With the caption hidden, any value above 0 is
                    // accepted.
                    if (blnVisibleLabel)
                        anMinLeft = intLeftLblLabel + MID_SPACE + intWidthLblLabel + picIconBox.Width + MID_PIC;
                    else
                        anMinLeft = 0;

                    if (value > anMinLeft)
                    {
                        this.Width += value - anOldLeftCombo;
                        intLeftCombo = value;
                        // The icon moves by the same delta, and the caption stretches to end
                        // MID_SPACE before it. From the defaults, setting 95 moves the icon to 71,
                        // widens the caption to 71 - 6 - 0 = 65, and puts the unit at 95 + 90 + 6
                        // = 191.
                        picIconBox.Left += value - anOldLeftCombo;
                        intWidthLblLabel = picIconBox.Left - MID_SPACE - intLeftLblLabel;
                        if (blnVisibleUnit)
                            intLeftUnit = intLeftCombo + intWidthCombo + MID_SPACE;
                    }
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// width of the caption label
        /// </summary>
        [System.ComponentModel.Category("DTM-Label")]
        [Browsable(true)]
        public int WidthLabel
        {
            get { return intWidthLblLabel; }
            set
            {
                // Acts only with SuppressResize true and an existing caption label. Unlike
                // ComboWidth, this setter enforces no minimum. The control's width changes by the
                // same amount, and icon, combo and unit are placed after the caption again.
                if (blnSupressResize && lblLabel != null)
                {
                    int anOldWidthLbl = intWidthLblLabel;
                    intWidthLblLabel = value;
                    this.Width += intWidthLblLabel - anOldWidthLbl;
                    picIconBox.Left = intLeftLblLabel + intWidthLblLabel + MID_SPACE;
                    intLeftCombo = picIconBox.Left + MID_PIC + picIconBox.Width;
                    intLeftUnit = intWidthCombo + MID_SPACE + intLeftCombo;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// width of the unit label
        /// </summary>
        [System.ComponentModel.Category("DTM-Unit")]
        [Browsable(true)]
        public int WidthUnit
        {
            get { return intWidthUnit; }
            set
            {
                // Acts only with SuppressResize true and an existing unit label. The icon goes
                // after the caption when it exists and to LEFT_SPACE when the caption is hidden;
                // the combo and unit positions are then rebuilt from the icon.
                if (blnSupressResize && lblUnit != null)
                {
                    Int32 anOldWidthUnt = intWidthUnit;
                    intWidthUnit = value;
                    this.Width += intWidthUnit - anOldWidthUnt;

                    if (lblLabel != null)
                        picIconBox.Left = intLeftLblLabel + intWidthLblLabel + MID_SPACE;
                    else if (blnVisibleLabel == false)
                        picIconBox.Left = LEFT_SPACE;

                    intLeftCombo = picIconBox.Left + MID_PIC + picIconBox.Width;
                    intLeftUnit = intWidthCombo + MID_SPACE + intLeftCombo;
                    UpdateControls();
                }
            }
        }

        [System.ComponentModel.Category("DTM-Combo")]
        [Browsable(true)]
        public int ComboWidth
        {
            get { return intWidthCombo; }
            set
            {
                if (blnSupressResize)
                {
                    Int32 anOldWidthCmb = intWidthCombo;

                    // Values of 90 or less clamp to MIN_WIDTH_CMB, so this setter can't make the
                    // combo narrower than 90; ControlResize can.
                    if (value <= MIN_WIDTH_CMB)
                        intWidthCombo = MIN_WIDTH_CMB;
                    else
                        intWidthCombo = value;

                    this.Width += intWidthCombo - anOldWidthCmb;
                    if (lblLabel != null)
                        picIconBox.Left = intLeftLblLabel + intWidthLblLabel + MID_SPACE;
                    else if (blnVisibleLabel == false)
                        picIconBox.Left = LEFT_SPACE;

                    intLeftCombo = picIconBox.Left + MID_PIC + picIconBox.Width;
                    intLeftUnit = intWidthCombo + MID_SPACE + intLeftCombo;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// displays/hides the caption label
        /// </summary>
        [System.ComponentModel.Category("DTM-Label")]
        [Browsable(true)]
        public bool VisibleLabel
        {
            get
            {
                return blnVisibleLabel;
            }
            set
            {
                // The work runs only on an actual change, so repeated assignments don't recreate
                // the label or raise the event again.
                bool blnTemp = false;
                if (value != blnVisibleLabel)
                {
                    blnVisibleLabel = value;
                    if (value)
                        AddLabel();
                    else
                        RemoveLabel();

                    // SuppressResize is cleared for this pass so the layout adapts to the label
                    // just added or removed, then the caller's setting is restored.
                    blnTemp = blnSupressResize;
                    blnSupressResize = false;
                    ControlResize();
                    blnSupressResize = blnTemp;
                    // Raised after the reflow, so handlers see the new positions.
                    OnVisibleLabelChanged(new EventArgs());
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
            get
            {
                return blnVisibleUnit;
            }
            set
            {
                bool blnTemp = false;
                if (value != blnVisibleUnit)
                {
                    blnVisibleUnit = value;
                    if (value)
                        AddUnit();
                    else
                        RemoveUnit();
                    blnTemp = blnSupressResize;
                    blnSupressResize = false;
                    ControlResize();
                    blnSupressResize = blnTemp;
                    OnVisibleUnitChanged(new EventArgs());
                }
            }
        }

        /// <summary>
        /// switches between the editable combo box and a read-only label
        /// </summary>
        [System.ComponentModel.Category("DTM-Combo")]
        [Browsable(true)]
        public bool Editable
        {
            get
            {
                return blnEditable;
            }
            set
            {
                // Each false assignment discards any existing read-only label and builds a fresh
                // one from the combo's current text; true removes it and shows the combo again.
                blnEditable = value;
                if (blnEditable == false)
                {
                    RemoveROLabel(false);
                    AddReadOnlyLable();
                }
                else
                {
                    RemoveROLabel(true);
                }
            }
        }

        /// <summary>
        /// sets the parameter icon
        /// </summary>
        [System.ComponentModel.Category("DTM-Combo")]
        [Browsable(true)]
        public ComboParameterIcon SetIcon
        {
            get
            {
                return enmParameterIcon;
            }
            set
            {
                // Off the UI thread, the update is queued with BeginInvoke and runs later, so
                // reading SetIcon right after the set can still return the previous value.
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

        /// <summary>
        /// alignment of the caption label text
        /// </summary>
        [System.ComponentModel.Category("DTM-Label")]
        [Browsable(true)] 
        public ContentAlignment AlignmentLabel
        {
            get
            {
                return objLblTextAlign;
            }
            set
            {
                // The value is kept even while the label is absent; AddLabel applies it when the
                // label is recreated.
                objLblTextAlign = value;
                if (lblLabel != null)
                    lblLabel.TextAlign = objLblTextAlign;
            }
        }

        /// <summary>
        /// alignment of the unit label text
        /// </summary>
        [System.ComponentModel.Category("DTM-Unit")]
        [Browsable(true)]
        public ContentAlignment AlignmentUnit
        {
            get
            {
                return objUntTextAlign;
            }
            set
            {
                objUntTextAlign = value;
                if (lblUnit != null)
                    lblUnit.TextAlign = objUntTextAlign;
            }
        }

        /// <summary>
        /// text of the caption label
        /// </summary>
        [System.ComponentModel.Category("DTM-Label")]
        [Browsable(true)]
        public string CaptionLabel
        {
            get
            {
                return strCaptionLabel;
            }
            set
            {
                // As with the alignment, the caption text is stored while the label is hidden and
                // applied by AddLabel when it comes back; CaptionUnit does the same through
                // AddUnit.
                strCaptionLabel = value;
                if (lblLabel != null && lblLabel != null)
                { lblLabel.Text = strCaptionLabel; lblLabel.TextAlign = objLblTextAlign; }
            }
        }

        /// <summary>
        /// text of the unit label
        /// </summary>
        [System.ComponentModel.Category("DTM-Unit")]
        [Browsable(true)]
        public string CaptionUnit
        {
            get
            {
                return strCaptionUnit;
            }
            set
            {
                strCaptionUnit = value;
                if (lblUnit != null)
                { lblUnit.Text = strCaptionUnit; lblUnit.TextAlign = objUntTextAlign; }
            }
        }

        #endregion

        #region Private fucntions

        /// <summary>
        ///sets  the appropriate icon of the control on the border
        /// </summary>
        /// <param name="icon">ParameterIcon type member value</param>
        private void SetIconToPictureBox(ComboParameterIcon icon)
        {
            Icon anIcon = null;
            // CreateInstance builds the resource server on the first call and reuses it
            // afterwards.
            if (!CreateInstance())
            {
                System.Diagnostics.Trace.WriteLine("Error occured while creating instance");
                return;
            }
            // With ShowIcon false the picture is cleared and enmParameterIcon is not updated, so
            // SetIcon keeps reporting the previous value.
            if (blnShowIcon == false)
            {
                picIconBox.Image = null;
                return;
            }

            enmParameterIcon = icon;
            // Modified, Insecure, Invalid and Refresh each load their icon from the resource
            // server by name at 16x16; None falls to the default case and the image is cleared
            // below.
            switch (icon)
            {
                case ComboParameterIcon.Modified:
                    anIcon = new Icon(rServer.GetIcon("value_is_changed_by_user"), new Size(16, 16));
                    break;
                case ComboParameterIcon.Insecure:
                    anIcon = new Icon(rServer.GetIcon("insecure_value"), new Size(16, 16));
                    break;
                case ComboParameterIcon.Invalid:
                    anIcon = new Icon(rServer.GetIcon("invalide_value"), new Size(16, 16));
                    break;
                case ComboParameterIcon.Refresh:
                    anIcon = new Icon(rServer.GetIcon("dynamic_value"), new Size(16, 16));
                    break;
                default:
                    anIcon = null;
                    break;
            }
            // ToBitmap turns the loaded icon into the Image the PictureBox displays.
            if (icon != ComboParameterIcon.None)
                picIconBox.Image = anIcon.ToBitmap();
            else
                picIconBox.Image = null;
        }

        /// <summary>
        /// create Instance of the resource server
        /// </summary>
        /// <returns></returns>
        private bool CreateInstance()
        {
            // rServer stays null only until the first call.
            if (rServer == null)
                rServer = new ResourceServer();
            return true;
        }

        /// <summary>
        /// Adds a ReadOnly label
        /// </summary>
        private void AddReadOnlyLable()
        {
            // The read-only label takes the combo's slot: same left and width, 4 pixels down, 13
            // pixels high, with an ellipsis for text that doesn't fit.
            lblTextRO= new Label();
            lblTextRO.Margin = new System.Windows.Forms.Padding(0);
            lblTextRO.Location = new System.Drawing.Point(cboCtrl.Location.X, 4);
            lblTextRO.AutoEllipsis = true;
            lblTextRO.Name = "lblTextRO";
            lblTextRO.AutoSize = false;
            lblTextRO.Size = new System.Drawing.Size(cboCtrl.Width, 13);
            // When the combo shows no text, the value last written through Text while read-only is
            // shown instead.
            if (String.IsNullOrEmpty(cboCtrl.Text)) { lblTextRO.Text = strTemp; } else { lblTextRO.Text = cboCtrl.Text; }
            lblTextRO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // The combo is hidden, not removed, so its items and selection remain and reappear
            // when Editable is set back to true.
            cboCtrl.Visible = false;
            lblTextRO.Visible = true;

            //TOOL TIP TEXT
            toolTip.SetToolTip(lblTextRO, strTextToolTip);
            // Clicks on the read-only label are raised as clicks on the whole control, like clicks
            // on the combo.
            lblTextRO.Click += new EventHandler(comboBoxCtrl_Click);
            lblTextRO.MouseHover += new EventHandler(lblLabelRO_MouseHover);
            MethodInvoker aInvokerLblDis; // anonymous delegate
            aInvokerLblDis = delegate() { this.Controls.Add(lblTextRO); };
            // Invoking the delegate runs it at once on the current thread; it does not marshal to
            // the UI thread.
            aInvokerLblDis.Invoke();
        }

        /// <summary>
        /// Adds a label only when Show label is true
        /// </summary>
        private void AddLabel()
        {
            // Recreates the caption label from the stored caption and alignment; VisibleLabel's
            // reflow right after this call replaces the initial size and position.
            lblLabel = new Label();
            lblLabel.Location = new System.Drawing.Point(LEFT_SPACE, 4);
            lblLabel.Margin = new System.Windows.Forms.Padding(0);
            lblLabel.Name = "lblLabel";
            lblLabel.Size = new System.Drawing.Size(MIN_WIDTH_LBL, 21);
            lblLabel.TabIndex = 2;
            lblLabel.Visible = true;
            lblLabel.TextAlign = objLblTextAlign;
            lblLabel.Text = strCaptionLabel;

            lblLabel.DoubleClick += new EventHandler(lblLabel_DoubleClick);
            lblLabel.MouseHover += new EventHandler(lblLabel_MouseHover);

            // invoker for Add label adiitoin to the controls
            MethodInvoker aInvokerLbl; // anonymous delegate
            aInvokerLbl = delegate() { this.Controls.Add(lblLabel); };
            aInvokerLbl.Invoke();
        }

        /// <summary>
        /// Removes a Label
        /// </summary>
        private void RemoveLabel()
        {
            // The field is set to null because the layout code treats a null label as hidden.
            this.Controls.Remove(lblLabel);
            lblLabel = null;
        }

        /// <summary>
        /// removes the unit text label from UI
        /// </summary>
        private void RemoveUnit()
        {
            this.Controls.Remove(lblUnit);
            lblUnit = null;
        }

        /// <summary>
        /// Adds the unit text label to UI
        /// </summary>
        private void AddUnit()
        {   
            // The x of 163 and the width are provisional; VisibleUnit's reflow places the label
            // right after this call.
            lblUnit = new Label();
            lblUnit.Location = new System.Drawing.Point(163, 4);
            lblUnit.Margin = new System.Windows.Forms.Padding(0);
            lblUnit.Name = "lblUnit";
            lblUnit.Size = new System.Drawing.Size(MIN_WIDTH_LBL, 21);
            lblUnit.TabIndex = 3;
            lblUnit.Visible = true;
            lblUnit.Text = strCaptionUnit;
            lblUnit.TextAlign = objUntTextAlign;

            lblUnit.DoubleClick += new EventHandler(lblUnit_DoubleClick);
            lblUnit.MouseHover += new EventHandler(lblUnit_MouseHover);
            // invoker for Add Unit adiitoin to the controls
            MethodInvoker aInvokerUnt; // anonymous delegate
            aInvokerUnt = delegate() { this.Controls.Add(lblUnit); };
            aInvokerUnt.Invoke();
        }

        /// <summary>
        /// Removes the ReadOnly label
        /// </summary>
        private void RemoveROLabel(Boolean ShowCombo)
        {
            // Editable passes false here so the combo stays hidden while the new read-only label
            // is built.
            this.Controls.Remove(lblTextRO);
            lblTextRO = null;
            if (ShowCombo == true) { cboCtrl.Visible = true; }
        }

        /// <summary>
        /// resizes the controls on the user control according to the change in the width of the control
        /// </summary>
        private void ControlResize()
        {
            // Runs on every Resize and on each visibility change. Each branch starts from the
            // minimum total width of the visible parts and gives every part a share of the
            // surplus, or deficit, in proportion to its minimum width.
            if (!blnSupressResize)
            {
                //Both Label and Units are Present
                if (lblLabel != null)
                {
                    if (lblUnit != null)
                    {
                        // With both labels, the minimum is 45 + 90 + 15 + 16 + 8 + 6 + 6 = 186. At
                        // Width 236 the surplus of 50 gives unit 15 + 5 = 20, caption 45 + 15 = 60
                        // and combo 90 + 30 = 120; the icon goes to 0 + 6 + 60 = 66, the combo to
                        // 66 + 16 + 8 = 90 and the unit to 90 + 120 + 6 = 216, and 216 + 20
                        // reaches 236 exactly.
                        int anMinTotalWidth = MIN_WIDTH_LBL + MIN_WIDTH_CMB + MIN_WIDTH_UNT + picIconBox.Width + (MID_PIC + MID_SPACE + MID_SPACE);
                        const float flMinTotal = (float)MIN_WIDTH_LBL + MIN_WIDTH_CMB + MIN_WIDTH_UNT;
                        float flRatioCmb = MIN_WIDTH_CMB / flMinTotal;
                        float flRatioLbl = MIN_WIDTH_LBL / flMinTotal;
                        float flRatioUnt = MIN_WIDTH_UNT / flMinTotal;
                        // Below 186 the surplus is negative and each part shrinks below its
                        // minimum; the int cast truncates toward zero, so Width 150 gives a unit
                        // width of 15 + (int)(-3.6) = 12.
                        intWidthUnit = (MIN_WIDTH_UNT) + (int)((this.Width - anMinTotalWidth) * flRatioUnt);
                        intWidthLblLabel = MIN_WIDTH_LBL + (int)((this.Width - anMinTotalWidth) * flRatioLbl);
                        intWidthCombo = MIN_WIDTH_CMB + (int)((this.Width - anMinTotalWidth) * flRatioCmb);

                        intLeftLblLabel = LEFT_SPACE;
                        picIconBox.Left = intLeftLblLabel + MID_SPACE + intWidthLblLabel;
                        intLeftCombo = picIconBox.Left + picIconBox.Width + MID_PIC;
                        intLeftUnit = intLeftCombo + intWidthCombo + MID_SPACE;
                    }
                        //Only Label is Present
                    else
                    {
                        // Caption only: the minimum is 0 + 45 + 90 + 16 + 8 + 6 = 165, and the
                        // surplus splits one third to the caption and two thirds to the combo.
                        int anMinTotalWidth = LEFT_SPACE + MIN_WIDTH_LBL + MIN_WIDTH_CMB + picIconBox.Width + MID_PIC + MID_SPACE;
                        const float flMinTotal = (float)MIN_WIDTH_LBL + MIN_WIDTH_CMB;
                        float flRatioCmb = MIN_WIDTH_CMB / flMinTotal;
                        float flRatioLbl = MIN_WIDTH_LBL / flMinTotal;
                        intWidthLblLabel = MIN_WIDTH_LBL + (int)((this.Width - anMinTotalWidth) * flRatioLbl); ;
                        intWidthCombo = MIN_WIDTH_CMB + (int)((this.Width - anMinTotalWidth) * flRatioCmb);

                        intLeftLblLabel = LEFT_SPACE;
                        picIconBox.Left = intLeftLblLabel + MID_SPACE + intWidthLblLabel;
                        intLeftCombo = picIconBox.Left + picIconBox.Width + MID_PIC;
                        // intLeftUnit is reset to 0 because there is no unit label to place.
                        intLeftUnit = 0;
                    }
                }
                    //Only Unit is Present
                else if (lblUnit != null)
                {
                    // Unit only: the minimum is 90 + 15 + 16 + 6 + 8 = 135, the surplus splits
                    // 90:15 between combo and unit, and the icon moves to the left edge.
                    int anMinTotalWidth = MIN_WIDTH_CMB + MIN_WIDTH_UNT + picIconBox.Width + MID_SPACE + MID_PIC;
                    const float flMinTotal = (float)MIN_WIDTH_CMB + MIN_WIDTH_UNT;
                    float flRatioCmb = MIN_WIDTH_CMB / flMinTotal;
                    float flRatioUnt = MIN_WIDTH_UNT / flMinTotal;
                    intWidthUnit = (MIN_WIDTH_UNT) + (int)((this.Width - anMinTotalWidth) * flRatioUnt);
                    intWidthCombo = MIN_WIDTH_CMB + (int)((this.Width - anMinTotalWidth) * flRatioCmb);

                    intLeftLblLabel = LEFT_SPACE;
                    picIconBox.Left = LEFT_SPACE;
                    intLeftCombo = picIconBox.Left + picIconBox.Width + MID_PIC;
                    intLeftUnit = intLeftCombo + intWidthCombo + MID_SPACE;
                }
                    //Neither Label nor Unit are Present
                else
                {
                    // The combo alone takes all the width except the icon and its gap, so the
                    // combo starts at x 24 and is Width - 24 wide.
                    int anMinTotalWidth = MIN_WIDTH_CMB + picIconBox.Width + MID_PIC;
                    intWidthCombo = MIN_WIDTH_CMB + (this.Width - anMinTotalWidth);
                    intLeftLblLabel = LEFT_SPACE;
                    picIconBox.Left = LEFT_SPACE;
                    intLeftCombo = picIconBox.Left + picIconBox.Width + MID_PIC;
                    intLeftUnit = LEFT_SPACE;
                }

                // Only this step touches the child controls; the branches above change fields
                // only.
                UpdateControls();
            }
        }

        /// <summary>
        /// Updates the lbel, combo, other moving controls
        /// </summary>
        private void UpdateControls()
        {
            // Each child is updated only if it currently exists, since the labels come and go with
            // VisibleLabel, VisibleUnit and Editable.
            if (lblLabel != null) { lblLabel.Left = intLeftLblLabel; lblLabel.Width = intWidthLblLabel; }
            if (lblUnit != null) { lblUnit.Left = intLeftUnit; lblUnit.Width = intWidthUnit; }
            // The combo's left and width come from the LeftCombo and ComboWidth getters, which
            // return intLeftCombo and intWidthCombo.
            if (cboCtrl != null) { this.Height = cboCtrl.Height; cboCtrl.Left = LeftCombo; cboCtrl.Width = ComboWidth; cboCtrl.Top = TOPSPACE; }
            // The read-only label follows the combo's slot, so switching Editable leaves the
            // layout unchanged.
            if (lblTextRO != null) { lblTextRO.Left = intLeftCombo; lblTextRO.Width = intWidthCombo; }
        }

        /// <summary>
        /// Checks the width of the control for the ToolTip
        /// </summary>
        /// <param name="objLabel"></param>
        /// <returns></returns>
        private bool CheckWidth(Label objLabel)
        {
            // Returns true when the label's text, measured with this control's font, plus 2 pixels
            // is wider than the label; for example, text measuring 50 in a 45-pixel label gives 52
            // > 45, so true.
            bool blnRetVal = false;
            Graphics anUsrGraph = objLabel.CreateGraphics();
            SizeF anLblSize = anUsrGraph.MeasureString(objLabel.Text, this.Font);
            SizeF anCtrlSize = objLabel.Size;
            if ((anLblSize.Width + 2) > anCtrlSize.Width)
            {
                blnRetVal = true;
            }
            // The Graphics from CreateGraphics is disposed here once measuring is done.
            anUsrGraph.Dispose();
            return blnRetVal;
        }
        #endregion
        #region Inherited Methods

        /// <summary>
        /// begins an update of the combo box
        /// </summary>
        public void BeginUpdate()
        {
            // BeginUpdate and EndUpdate are passed to the inner combo; pair them around bulk
            // changes to Items.
            cboCtrl.BeginUpdate();
        }

        /// <summary>
        /// ends an update of the combo box
        /// </summary>
        public void EndUpdate()
        {
            cboCtrl.EndUpdate();
        }

        /// <summary>
        /// finds the string in the combo box
        /// </summary>
        public int FindString(string subtextToFind, int startIndex)
        {
           // The search, selection and text helpers in this region call the same-named ComboBox
           // members on the inner combo and return their results unchanged.
           return cboCtrl.FindString(subtextToFind, startIndex);
        }

        /// <summary>
        /// finds the string in the combo box
        /// </summary>
        public int FindString(string subtextToFind)
        {
            return cboCtrl.FindString(subtextToFind);
        }

        /// <summary>
        /// gets the height of an item in the combo box
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int FetchItemHeight(int index)
        {
            return cboCtrl.GetItemHeight(index);
        }

        /// <summary>
        /// finds the exact string in the combo box
        /// </summary>
        /// <param name="subtextToFind"></param>
        /// <returns></returns>
        public int FindStringExact(string subtextToFind)
        {
            return cboCtrl.FindStringExact(subtextToFind);
        }

        /// <summary>
        /// finds the exact string in the combo box
        /// </summary>
        public int FindStringExact(string subtextToFind, int startIndex)
        {
            return cboCtrl.FindStringExact(subtextToFind, startIndex);
        }

        /// <summary>
        /// selects all text of the combo box
        /// </summary>
        public void SelectAll()
        {
            cboCtrl.SelectAll();
        }

        /// <summary>
        /// returns the string of the combo box
        /// </summary>
        public override string ToString()
        {
            // Returns the inner combo's string form, not the UserControl's.
            return cboCtrl.ToString();
        }

        /// <summary>
        /// selects a range of text in the combo box
        /// </summary>
        public void Select(Int32 start, Int32 length)
        {
            cboCtrl.Select( start, length);
        }

        /// <summary>
        /// resets the text of the combo box
        /// </summary>
        public override void ResetText()
        {
            cboCtrl.ResetText();
        }

        /// <summary>
        /// returns the text representation of an item
        /// </summary>
        public string GetItemText(object item)
        {
            return cboCtrl.GetItemText(item);
        }

        #endregion Inherited Methods

        #region Events

        /// <summary>
        /// event fired when the VisibleUnit property changes
        /// </summary>
        public event EventHandler VisibleUnitChanged;

        /// <summary>
        /// event fired when the VisibleLabel property changes
        /// </summary>
        public event EventHandler VisibleLabelChanged;
       

        #region ribbonmenu compatible events - May be ignored

        /// <summary>
        /// Each of these is raised with this control as sender when the matching event of the inner
        /// combo fires, through the On methods and handlers below.
        /// </summary>
        public event System.EventHandler DataSourceChanged;

        public event System.EventHandler DisplayMemberChanged;

        public event System.Windows.Forms.DrawItemEventHandler DrawItem;

        public event System.EventHandler DropDown;

        public event System.EventHandler DropDownClosed;

        public event System.EventHandler DropDownStyleChanged;

        public event System.Windows.Forms.ListControlConvertEventHandler Format;

        public event System.EventHandler FormatInfoChanged;

        public event System.EventHandler FormatStringChanged;

        public event System.EventHandler FormattingEnabledChanged;

        public event System.Windows.Forms.MeasureItemEventHandler MeasureItem;

        public event System.EventHandler SelectedIndexChanged;

        public event System.EventHandler SelectedValueChanged;

        public event System.EventHandler SelectionChangeCommitted;

        public event System.EventHandler TextChanged;

        public event System.EventHandler TextUpdate;

        public event System.EventHandler ValueMemberChanged;

        #endregion 

        /// <summary>
        /// Called from the VisibleLabel setter after a real change and its reflow;
        /// OnVisibleUnitChanged plays the same part for VisibleUnit.
        /// </summary>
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

        #region ribbonmenu compatible custom raise events methods

        /// <summary>
        /// These raise the public events above; the handlers further down call them when the inner
        /// combo fires.
        /// </summary>
        protected virtual void OnValueMemberChanged(System.EventArgs e)
        {
            if (ValueMemberChanged != null)
                ValueMemberChanged(this, e);
        }

        protected virtual void OnTextUpdate(System.EventArgs e)
        {
            if (TextUpdate != null)
                TextUpdate(this, e);
        }

        protected virtual void OnSelectionChangeCommitted(System.EventArgs e)
        {
            if (SelectionChangeCommitted != null)
                SelectionChangeCommitted(this, e);
        }

        protected virtual void OnSelectedValueChanged(System.EventArgs e)
        {
            if (SelectedValueChanged != null)
                SelectedValueChanged(this, e);
        }

        protected virtual void OnSelectedIndexChanged(System.EventArgs e)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }

        protected virtual void OnMeasureItem(System.Windows.Forms.MeasureItemEventArgs e)
        {
            if (MeasureItem != null)
                MeasureItem(this, e);
        }

        protected virtual void OnFormattingEnabledChanged(System.EventArgs e)
        {
            if (FormattingEnabledChanged != null)
                FormattingEnabledChanged(this, e);
        }

        protected virtual void OnFormatStringChanged(System.EventArgs e)
        {
            if (FormatStringChanged != null)
                FormatStringChanged(this, e);
        }

        protected virtual void OnFormatInfoChanged(System.EventArgs e)
        {
            if (FormatInfoChanged != null)
                FormatInfoChanged(this, e);
        }

        protected virtual void OnFormat(System.Windows.Forms.ListControlConvertEventArgs e)
        {
            if (Format != null)
                Format(this, e);
        }

        protected virtual void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            if (DrawItem != null)
                DrawItem(this, e);
        }

        protected virtual void OnDropDown(System.EventArgs e)
        {
            if (DropDown != null)
                DropDown(this, e);
        }

        protected virtual void OnDropDownClosed(System.EventArgs e)
        {
            if (DropDownClosed != null)
                DropDownClosed(this, e);
        }

        protected virtual void OnDropDownStyleChanged(System.EventArgs e)
        {
            if (DropDownStyleChanged != null)
                DropDownStyleChanged(this, e);
        }

        protected virtual void OnDataSourceChanged(System.EventArgs e)
        {
            if (DataSourceChanged != null)
                DataSourceChanged(this, e);
        }

        protected virtual void OnDisplayMemberChanged(System.EventArgs e)
        {
            if (DisplayMemberChanged != null)
                DisplayMemberChanged(this, e);
        }

        protected virtual void OnTextChanged(System.EventArgs e)
        {
            if (TextChanged != null)
                TextChanged(this, e);
        }

        #endregion

        #region ribbonmenu compatible custom eevent handlers

        /// <summary>
        /// Wired to the inner combo in InitializeComponent; each passes the combo's event args on
        /// unchanged.
        /// </summary>
        private void comboBoxCtrl_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            OnDrawItem(e);
        }

        private void comboBoxCtrl_DropDown(object sender, System.EventArgs e)
        {
            OnDropDown(e);
        }

        private void comboBoxCtrl_DropDownClosed(object sender, System.EventArgs e)
        {
            OnDropDownClosed(e);
        }

        private void comboBoxCtrl_DropDownStyleChanged(object sender, System.EventArgs e)
        {
            OnDropDownStyleChanged(e);
        }

        private void comboBoxCtrl_DisplayMemberChanged(object sender, System.EventArgs e)
        {
            OnDisplayMemberChanged(e);
        }

        private void comboBoxCtrl_DataSourceChanged(object sender, System.EventArgs e)
        {
            OnDataSourceChanged(e);
        }

        private void comboBoxCtrl_Format(object sender, System.Windows.Forms.ListControlConvertEventArgs e)
        {
            OnFormat(e);
        }

        private void comboBoxCtrl_FormatStringChanged(object sender, System.EventArgs e)
        {
            OnFormatStringChanged(e);
        }

        private void comboBoxCtrl_FormattingEnabledChanged(object sender, System.EventArgs e)
        {
            OnFormattingEnabledChanged(e);
        }

        private void comboBoxCtrl_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
        {
            OnMeasureItem(e);
        }

        private void comboBoxCtrl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            OnSelectedIndexChanged(e);
        }

        private void comboBoxCtrl_SelectedValueChanged(object sender, System.EventArgs e)
        {
            OnSelectedValueChanged(e);
        }

        private void comboBoxCtrl_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            OnSelectionChangeCommitted(e);
        }

        private void comboBoxCtrl_TextUpdate(object sender, System.EventArgs e)
        {
            OnTextUpdate(e);
        }

        private void comboBoxCtrl_ValueMemberChanged(object sender, System.EventArgs e)
        {
            OnValueMemberChanged(e);
        }

        #endregion

        #endregion

        #region Events Handler

        /// <summary>
        /// Keeps the control's height equal to the combo's whatever height the caller sets, then
        /// reflows the widths; ControlResize does nothing while SuppressResize is true.
        /// </summary>
        private void DTGComboBox_Resize(object sender, EventArgs e)
        {
            this.Height = cboCtrl.Height;
            ControlResize();
        }
        private void comboBoxCtrl_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }
        #region Tool tip text event Handling
        /// <summary>
        /// When the unit text is truncated, the tooltip shows the full text; otherwise ToolTipText
        /// is shown if set, and when it is empty any earlier tooltip on the label stays.
        /// </summary>
        private void lblUnit_MouseHover(object sender, EventArgs e)
        {
            if (CheckWidth(lblUnit) == true)
            {
                toolTip.SetToolTip(lblUnit, lblUnit.Text);
            }
            else
            {
                if (!string.IsNullOrEmpty(strTextToolTip))
                {
                    toolTip.SetToolTip((Control)sender, strTextToolTip);
                }
            }
        }
        /// <summary>
        /// Same rule as the unit label: full text when truncated, otherwise ToolTipText when it is
        /// set.
        /// </summary>
        private void lblLabel_MouseHover(object sender, EventArgs e)
        {
            if (CheckWidth(lblLabel) == true)
            {
                toolTip.SetToolTip(lblLabel, lblLabel.Text);
            }
            else
            {
                if (!string.IsNullOrEmpty(strTextToolTip))
                {
                    toolTip.SetToolTip((Control)sender, strTextToolTip);
                }
            }
        }        
        /// <summary>
        /// Reverse priority for the read-only label: ToolTipText wins, and the full text is shown
        /// only when no ToolTipText is set and the text is truncated.
        /// </summary>
        private void lblLabelRO_MouseHover(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(strTextToolTip))
            {
                toolTip.SetToolTip((Control)sender, strTextToolTip);
            }
            else
            {
                if (CheckWidth(lblTextRO) == true)
                {
                    toolTip.SetToolTip(lblTextRO, lblTextRO.Text);
                }
            }
        }
        /// <summary>
        /// When no icon tooltip is configured, an empty string is set, which clears any tooltip the
        /// icon had.
        /// </summary>
        private void picIcon_MouseHover(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(strIcnToolTip))
            {
                toolTip.SetToolTip((Control)sender, strIcnToolTip);
            }
            else
            {
                toolTip.SetToolTip((Control)sender, "");
            }

        }
        #endregion

        #region Mouse Control Events

        /// <summary>
        /// Mouse, key, focus and drag events of the inner combo, and clicks on the read-only label,
        /// are raised again as this control's own events, so handlers attached to the UserControl
        /// receive them.
        /// </summary>
        private void comboBoxCtrl_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }

        private void comboBoxCtrl_DragDrop(object sender, DragEventArgs e)
        {
            this.OnDragDrop(e);
        }

        private void comboBoxCtrl_DragEnter(object sender, DragEventArgs e)
        {
            this.OnDragEnter(e);

        }

        private void comboBoxCtrl_DragLeave(object sender, EventArgs e)
        {
            this.OnDragLeave(e);
        }

        private void comboBoxCtrl_DragOver(object sender, DragEventArgs e)
        {
            this.OnDragOver(e);
        }

        private void comboBoxCtrl_Enter(object sender, EventArgs e)
        {
            this.OnEnter(e);
        }

        private void comboBoxCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }

        private void comboBoxCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.OnKeyPress(e);
        }

        private void comboBoxCtrl_KeyUp(object sender, KeyEventArgs e)
        {
            this.OnKeyUp(e);
        }
        
        private void comboBoxCtrl_MouseClick(object sender, MouseEventArgs e)
        {
            this.OnMouseClick(e);
        }

        private void comboBoxCtrl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.OnMouseDoubleClick(e);
        }

        private void comboBoxCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void comboBoxCtrl_MouseEnter(object sender, EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        private void comboBoxCtrl_MouseHover(object sender, System.EventArgs e)
        {
            {
                // ToolTipText is assigned on every hover, even when it is null or empty, before
                // the hover is raised on the control.
                toolTip.SetToolTip((Control)sender, strTextToolTip);
                this.OnMouseHover(e);
            }
        }
        
        private void comboBoxCtrl_MouseLeave(object sender, EventArgs e)
        {
            this.OnMouseLeave(e);
        }

        private void comboBoxCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        private void comboBoxCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        /// <summary>
        /// Double-clicks on either label or on the icon are raised as a double-click on the whole
        /// control.
        /// </summary>
        private void lblUnit_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        private void lblLabel_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        private void picIconBox_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        #endregion
        #endregion
        #region Properties to be compatible with RibonMenu

        /// <summary>
        /// Unless noted otherwise, the properties in this region read and write the inner combo
        /// directly.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), Localizable(true),
        Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0," +
        "Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AutoCompleteStringCollection AutoCompleteCustomSource
        {
            // Getter only; callers fill the combo's own collection in place.
            get
            {
                return cboCtrl.AutoCompleteCustomSource;
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public AutoCompleteMode AutoCompleteMode
        {
            get
            {
                return cboCtrl.AutoCompleteMode;
            }
            set
            {
                cboCtrl.AutoCompleteMode = value;
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public AutoCompleteSource AutoCompleteSource
        {
            get
            {
                return cboCtrl.AutoCompleteSource;
            }
            set
            {
                cboCtrl.AutoCompleteSource = value;
            }
        }

        [Bindable(true)]
        public Color BackColorControl
        {
            get
            {
                // The colour belongs to whichever control currently shows the value: the read-only
                // label when it exists, otherwise the combo.
                if (lblTextRO != null)
                {
                    return lblTextRO.BackColor;
                }
                else
                {
                    return cboCtrl.BackColor;
                }
            }
            set
            {
                // Also stored in clrBackColor.
                clrBackColor = value;
                if (lblTextRO != null)
                    lblTextRO.BackColor = clrBackColor;
                else
                    cboCtrl.BackColor = clrBackColor;
            }
        }

        [DefaultValue(""), RefreshProperties(RefreshProperties.Repaint),
        AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get
            {
                return cboCtrl.DataSource;
            }
            set
            {
                cboCtrl.DataSource = value;
            }
        }

        public int DropDownHeight
        {
            get
            {
                return cboCtrl.DropDownHeight;
            }
            set
            {
                cboCtrl.DropDownHeight = value;
            }
        }

        public ComboBoxStyle DropDownStyle
        {
            get
            {
                return cboCtrl.DropDownStyle;
            }
            set
            {
                cboCtrl.DropDownStyle = value;
            }
        }

        public int DropDownWidth
        {
            get
            {
                return cboCtrl.DropDownWidth;
            }
            set
            {
                cboCtrl.DropDownWidth = value;
            }
        }

        [DefaultValue(""), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string DisplayMember
        {
            get
            {
                return cboCtrl.DisplayMember;
            }
            set
            {
                cboCtrl.DisplayMember = value;
            }
        }

        public DrawMode DrawMode
        {
            get
            {
                return cboCtrl.DrawMode;
            }
            set
            {
                cboCtrl.DrawMode = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(false)]
        public bool DroppedDown
        {
            get
            {
                return cboCtrl.DroppedDown;
            }
            set
            {
                cboCtrl.DroppedDown = value;
            }
        }

        [Localizable(true)]
        public FlatStyle FlatStyle
        {
            get
            {
                return cboCtrl.FlatStyle;
            }
            set
            {
                cboCtrl.FlatStyle = value;
            }
        }

        /// <summary>
        /// Reports whether the inner combo has focus.
        /// </summary>
        [Browsable(false)]
        public override bool Focused
        {
            get
            {
                return cboCtrl.Focused;
            }
        }

        public Color ForeColor
        {
            get
            {
                if (lblTextRO != null)
                {
                    return lblTextRO.ForeColor;
                }
                else
                {
                    // With no read-only label, this returns the stored colour rather than reading
                    // the combo.
                    return clrForeColor;
                }
            }
            set
            {
                clrForeColor = value;
                if (lblTextRO != null)
                    lblTextRO.ForeColor = value;
                else
                    cboCtrl.ForeColor = value;
            }
        }

        [DefaultValue(""), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public IFormatProvider FormatInfo
        {
            get
            {
                return cboCtrl.FormatInfo;
            }
            set
            {
                cboCtrl.FormatInfo = value;
            }
        }

        public bool FormattingEnabled
        {
            get
            {
                return cboCtrl.FormattingEnabled;
            }
            set
            {
                cboCtrl.FormattingEnabled = value;
            }
        }

        [Localizable(true)]
        public bool IntegralHeight
        {
            get
            {
                return cboCtrl.IntegralHeight;
            }
            set
            {
                cboCtrl.IntegralHeight = value;
            }
        }

        public int ItemHeight
        {
            get
            {
                return cboCtrl.ItemHeight;
            }
            set
            {
                cboCtrl.ItemHeight = value;
            }
        }

        [Browsable(false), Localizable(true), MergableProperty(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public ComboBox.ObjectCollection Items
        {
            get
            {
                // The combo's live collection is returned, so adding or removing items changes the
                // combo directly.
                return cboCtrl.Items;
            }
        }

        [Localizable(true)]
        public int MaxDropDownItems
        {
            get
            {
                return cboCtrl.MaxDropDownItems;
            }
            set
            {
                cboCtrl.MaxDropDownItems = value;
            }
        }

        [Localizable(true)]
        public int MaxLength
        {
            get
            {
                return cboCtrl.MaxLength;
            }
            set
            {
                cboCtrl.MaxLength = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public int PreferredHeight
        {
            get
            {
                return cboCtrl.PreferredHeight;
            }
        }

        [Browsable(false)]
        public int SelectedIndex
        {
            get
            {
                // An empty list always reports -1 without consulting the combo.
                if (cboCtrl.Items.Count > 0)
                {
                    return cboCtrl.SelectedIndex;
                }
                else
                {
                    return -1;
                }
            }
            set
            {
                // An out-of-range index is written to Trace with the parent's name instead of
                // being thrown to the caller.
                try
                {
                    cboCtrl.SelectedIndex = value;
                }
                catch (ArgumentOutOfRangeException objE)
                {
                    System.Diagnostics.Trace.WriteLine(this.Parent.Name + " Error occured in \"SelectedIndex \" properrty" + objE.StackTrace);
                }
            }
        }

        [Browsable(false), Bindable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public object SelectedItem
        {
            get
            {
                return cboCtrl.SelectedItem;
            }
            set
            {
                cboCtrl.SelectedItem = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public string SelectedText
        {
            get
            {
                return cboCtrl.SelectedText;
            }
            set
            {
                cboCtrl.SelectedText = value;
            }
        }

        [Browsable(false), Bindable(true)]
        public object SelectedValue
        {
            get
            {
                return cboCtrl.SelectedValue;
            }
            set
            {
                cboCtrl.SelectedValue = value;
            }
        }

        /// <summary>
        /// displays/hides the parameter icon
        /// </summary>
        [System.ComponentModel.Category("DTM")]
        [Browsable(true)]
        public bool ShowIcon
        {
            get
            {
                return blnShowIcon;
            }
            set
            {
                // Only later SetIcon calls see this; the icon already shown stays until SetIcon
                // runs again.
                blnShowIcon = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public int SelectionLength
        {
            get
            {
                return cboCtrl.SelectionLength;
            }
            set
            {
                cboCtrl.SelectionLength = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public int SelectionStart
        {
            get
            {
                return cboCtrl.SelectionStart;
            }
            set
            {
                cboCtrl.SelectionStart = value;
            }
        }

        public bool Sorted
        {
            get
            {
                return cboCtrl.Sorted;
            }
            set
            {
                cboCtrl.Sorted = value;
            }
        }

        [Browsable(false)]
        public override string Text
        {
            get
            {
                return cboCtrl.Text;
            }
            set
            {
                cboCtrl.Text = value;
                // While read-only, the text is mirrored into the visible label and kept in
                // strTemp, so a later read-only label can show it when the combo text is empty.
                if (lblTextRO != null) { lblTextRO.Text = value; strTemp = value; } //For read-only combo
            }
        }

        [DefaultValue(""), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueMember
        {
            get
            {
                return cboCtrl.ValueMember;
            }
            set
            {
                cboCtrl.ValueMember = value;
            }
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the tooltip created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cboCtrl = new System.Windows.Forms.ComboBox();
            this.picIconBox = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblLabel = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIconBox)).BeginInit();
            this.SuspendLayout();
            // 
            // cboCtrl
            // 
            this.cboCtrl.FormattingEnabled = true;
            this.cboCtrl.Location = new System.Drawing.Point(75, 0);
            this.cboCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.cboCtrl.Name = "cboCtrl";
            this.cboCtrl.Size = new System.Drawing.Size(MIN_WIDTH_CMB, 21);
            this.cboCtrl.TabIndex = 2;
            this.cboCtrl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.comboBoxCtrl_MouseDoubleClick);
            this.cboCtrl.DragEnter += new System.Windows.Forms.DragEventHandler(this.comboBoxCtrl_DragEnter);
            this.cboCtrl.MouseHover += new System.EventHandler(this.comboBoxCtrl_MouseHover);
            this.cboCtrl.DragDrop += new System.Windows.Forms.DragEventHandler(this.comboBoxCtrl_DragDrop);
            this.cboCtrl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.comboBoxCtrl_MouseClick);
            this.cboCtrl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxCtrl_DrawItem);
            this.cboCtrl.DropDownStyleChanged += new System.EventHandler(this.comboBoxCtrl_DropDownStyleChanged);
            this.cboCtrl.SelectionChangeCommitted += new System.EventHandler(this.comboBoxCtrl_SelectionChangeCommitted);
            this.cboCtrl.Enter += new System.EventHandler(this.comboBoxCtrl_Enter);
            this.cboCtrl.SelectedIndexChanged += new System.EventHandler(this.comboBoxCtrl_SelectedIndexChanged);
            this.cboCtrl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.comboBoxCtrl_MouseUp);
            this.cboCtrl.DragLeave += new System.EventHandler(this.comboBoxCtrl_DragLeave);
            this.cboCtrl.MouseEnter += new System.EventHandler(this.comboBoxCtrl_MouseEnter);
            this.cboCtrl.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.comboBoxCtrl_MeasureItem);
            this.cboCtrl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.comboBoxCtrl_MouseMove);
            this.cboCtrl.DataSourceChanged += new System.EventHandler(this.comboBoxCtrl_DataSourceChanged);
            this.cboCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBoxCtrl_MouseDown);
            this.cboCtrl.MouseLeave += new System.EventHandler(this.comboBoxCtrl_MouseLeave);
            this.cboCtrl.ValueMemberChanged += new System.EventHandler(this.comboBoxCtrl_ValueMemberChanged);
            this.cboCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxCtrl_KeyPress);
            this.cboCtrl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxCtrl_KeyUp);
            this.cboCtrl.TextChanged += new System.EventHandler(this.comboBoxCtrl_TextChanged);
            this.cboCtrl.DropDownClosed += new System.EventHandler(this.comboBoxCtrl_DropDownClosed);
            this.cboCtrl.SelectedValueChanged += new System.EventHandler(this.comboBoxCtrl_SelectedValueChanged);
            this.cboCtrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxCtrl_KeyDown);
            this.cboCtrl.TextUpdate += new System.EventHandler(this.comboBoxCtrl_TextUpdate);
            this.cboCtrl.DisplayMemberChanged += new System.EventHandler(this.comboBoxCtrl_DisplayMemberChanged);
            this.cboCtrl.DropDown += new System.EventHandler(this.comboBoxCtrl_DropDown);
            this.cboCtrl.FormattingEnabledChanged += new System.EventHandler(this.comboBoxCtrl_FormattingEnabledChanged);
            this.cboCtrl.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxCtrl_Format);
            this.cboCtrl.DragOver += new System.Windows.Forms.DragEventHandler(this.comboBoxCtrl_DragOver);
            this.cboCtrl.FormatStringChanged += new System.EventHandler(this.comboBoxCtrl_FormatStringChanged);
            this.cboCtrl.Click += new System.EventHandler(this.comboBoxCtrl_Click);
            // 
            // picIconBox
            // 
            this.picIconBox.Location = new System.Drawing.Point(51, 1);
            this.picIconBox.Margin = new System.Windows.Forms.Padding(0);
            this.picIconBox.Name = "picIconBox";
            this.picIconBox.Size = new System.Drawing.Size(PIC_WIDTH, PIC_WIDTH);
            this.picIconBox.TabIndex = 1;
            this.picIconBox.TabStop = false;
            this.picIconBox.DoubleClick += new System.EventHandler(this.picIconBox_DoubleClick);
            this.picIconBox.MouseHover += new System.EventHandler(this.picIcon_MouseHover);
            // 
            // lblLabel
            // 
            this.lblLabel.Location = new System.Drawing.Point(LEFT_SPACE, 4);
            this.lblLabel.Margin = new System.Windows.Forms.Padding(0);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(MIN_WIDTH_LBL, 13);
            this.lblLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblLabel.AutoEllipsis = true;
            this.lblLabel.TabIndex = 0;
            this.lblLabel.DoubleClick += new System.EventHandler(this.lblLabel_DoubleClick);
            this.lblLabel.MouseHover += new System.EventHandler(this.lblLabel_MouseHover);
            // 
            // lblUnit
            // 
            this.lblUnit.Location = new System.Drawing.Point(171, 4);
            this.lblUnit.Margin = new System.Windows.Forms.Padding(0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.AutoEllipsis = true;
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblUnit.Size = new System.Drawing.Size(46, 13);
            this.lblUnit.TabIndex = 3;
            this.lblUnit.DoubleClick += new System.EventHandler(this.lblUnit_DoubleClick);
            this.lblUnit.MouseHover += new System.EventHandler(this.lblUnit_MouseHover);
            // 
            // DTGIntermediateComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(lblUnit);
            this.Controls.Add(this.lblLabel);
            this.Controls.Add(this.picIconBox);
            this.Controls.Add(this.cboCtrl);
            this.Name = "DTGIntermediateComboBox";
            this.Size = new System.Drawing.Size(186, 21);
            this.Resize += DTGComboBox_Resize;
            ((System.ComponentModel.ISupportInitialize)(this.picIconBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
