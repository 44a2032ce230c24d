/*
 * A user control that pairs a checkbox for enabling observation of one parameter with a labelled
 * combo box for choosing its graph type. LoadObserValue binds both child controls to the object
 * names in an ObserveObject_struct and registers them with the applet item manager. Unregister and
 * DiscardParameterChange later act on the same two children, checkbox first, through the shared
 * objRegUnreg field. Checkbox changes are passed on as CheckChanged. Combo changes are passed on
 * as SelectionChanged only when the combo's numeric value actually differs from the last one seen.
 * SetValues and GetValues move the check state and combo index in and out for Cancel and OK
 * handling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// One observable parameter: a checkbox to enable observation and a combobox to select the graph type
    /// </summary>
    public class DTGObserveParam: UserControl
    {
        #region EventHandlers

        public event EventHandler SelectionChanged;

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            // With no subscribers the event field is null, so the change is dropped silently.
            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }

        public event EventHandler CheckChanged;

        protected virtual void OnCheckChanged(EventArgs e)
        {
            if (CheckChanged != null)
                CheckChanged(this, e);
        }

        /// <summary>
        /// This handler is attached only inside LoadObserValue, so CheckChanged cannot fire for
        /// checkbox changes made before that call.
        /// </summary>
        private void dtgCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            OnCheckChanged(e);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// intialize components
        /// add eventhandler for selection changed
        /// </summary>
        public DTGObserveParam()
        {
            InitializeComponent();
            // Unlike the checkbox handler, the combo handler is attached at construction, so combo
            // changes are tracked even before LoadObserValue runs.
            this.dtgLblCmbUnit1.SelectedIndexChanged += new EventHandler(dtgLblCmbUnit1_SelectedIndexChanged);
            // This replaces the designer's ComboWidth of 134 with 90.
            this.dtgLblCmbUnit1.ComboWidth = 90;
            this.dtgLblCmbUnit1.DropDownWidth = 90;
        }

        private void dtgLblCmbUnit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value is compared, not the index. Both fields start at 0, so a first selection
            // whose ComboValue is 0 raises nothing. Selecting 2 raises the event once, and
            // selecting 2 again raises nothing.
            dblComboValue = dtgLblCmbUnit1.ComboValue;
            if (dblOldComboValue != dblComboValue)
            {
                dblOldComboValue = dblComboValue;
                OnSelectionChanged(e);
            }
        }

       
        #endregion

        #region properties
        /// <summary>
        /// Gets combobox value
        /// </summary>
        internal int GetComboValue
        {
            get
            {
                // This returns the same converted value as GraphType.
                return Convert.ToInt32(dtgLblCmbUnit1.ComboValue);
            }
        }

        /// <summary>
        /// Gets ObserveParam property
        /// </summary>
        internal ObserveObject_struct ObserveParam
        {
            get
            {
                // This holds the struct passed to the last LoadObserValue call, or the default
                // struct before any load.
                return observeParam;
            }
        }

        /// <summary>
        /// This property is used to check the value of ischecked property of checkbox
        /// </summary>
        internal bool IsChecked
        {
            get
            {
                return dtgCheckBox1.Checked;
            }
            set
            {
                dtgCheckBox1.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption of the parameter
        /// </summary>

        internal string ParamName
        {
            get
            {
                return this.dtgLblCmbUnit1.CaptionLabel;
            }
            set
            {
                this.dtgLblCmbUnit1.CaptionLabel = value;
            }
        }
        internal int GraphType
        {
            get
            {
                return Convert.ToInt32(this.dtgLblCmbUnit1.ComboValue);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// load values for userselection checkbox and combobox and register them
        /// </summary>
        /// <param name="observeObject">Pass ObserveObject_struct</param>
        /// <param name="myAppletItemManager">Pass IApplet variable</param>
        /// <param name="parent">Pass paret resource interface</param>
        internal void LoadObserValue(ObserveObject_struct observeObject, IAppletItemManager myAppletItemManager, IResource parent)
        {
            // The struct is kept so ObserveParam can hand it back to callers later.
            observeParam = observeObject;

            //load value for checkbox
            this.dtgCheckBox1.ObjectNameCheck = observeObject.EnableSVDObject;
            this.dtgCheckBox1.ShowIcon = false;
            this.dtgCheckBox1.CheckedChanged += new System.EventHandler(this.dtgCheckBox1_CheckedChanged);


            //load value for combobox
            this.dtgLblCmbUnit1.ObjectNameCombo = observeObject.GraphTypeSVDObject;
            this.dtgLblCmbUnit1.ShowIcon = false;

            // objRegUnreg is reused as a cursor. The checkbox is registered before the combo box,
            // each against the same manager and parent resource.
            objRegUnreg = dtgCheckBox1;
            objRegUnreg.Register(myAppletItemManager,parent);

            objRegUnreg = dtgLblCmbUnit1;
            objRegUnreg.Register(myAppletItemManager,parent);
        }

        /// <summary>
        /// Sets checkbox#1 checkstate and combo selectedindex on Cancel button click
        /// </summary>
        /// <param name="checkState">pass bool checkstate of checkbox#1</param>
        /// <param name="comboIndex">pass int combo selected index</param>
        internal void SetValues(bool checkState, int comboIndex)
        {

            objRegUnreg = dtgCheckBox1;

            this.dtgCheckBox1.Checked = checkState;

            objRegUnreg = dtgLblCmbUnit1;

            this.dtgLblCmbUnit1.SelectedIndex = comboIndex;
        }

        /// <summary>
        /// Gets checkbox#1 and combo values to be Saved on Ok button click
        /// </summary>
        /// <param name="checkState">pass out checkbox#1 checkstate</param>
        /// <param name="comboIndex">pass out combo selected index</param>

        internal void GetValues(out bool checkState, out int comboIndex)
        {
            // The combo's index is returned rather than its value, matching what SetValues takes
            // back on Cancel.
            checkState = this.dtgCheckBox1.Checked;

            comboIndex = this.dtgLblCmbUnit1.SelectedIndex;
        }

        /// <summary>
        /// Unregister controls
        /// </summary>
        internal void Unregister()
        {
            objRegUnreg = dtgCheckBox1;
            // Both children are unregistered in the same order in which LoadObserValue registered
            // them.
            objRegUnreg.UnRegister();

            objRegUnreg = dtgLblCmbUnit1;
            objRegUnreg.UnRegister();
        }

        /// <summary>
        /// For undo operation to get back actual value
        /// </summary>
        internal void DiscardParameterChange()
        {
            objRegUnreg = dtgCheckBox1;
            // Each child reverts its own pending change, so checkbox and combo are restored
            // independently.
            objRegUnreg.DiscardParameterChange();

            objRegUnreg = dtgLblCmbUnit1;
            objRegUnreg.DiscardParameterChange();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only if the designer created
            // it.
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
            this.dtgLblCmbUnit1 = new DTGLblCmbUnit();
            this.dtgCheckBox1 = new DTGCheckBox();
            this.SuspendLayout();
            // 
            // dtgLblCmbUnit1
            // 
            this.dtgLblCmbUnit1.AlignmentLabel = ContentAlignment.MiddleLeft;
            this.dtgLblCmbUnit1.AlignmentUnit = ContentAlignment.MiddleLeft;
            this.dtgLblCmbUnit1.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.dtgLblCmbUnit1.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.dtgLblCmbUnit1.BackColorControl = SystemColors.Window;
            this.dtgLblCmbUnit1.CaptionLabel = null;
            this.dtgLblCmbUnit1.CaptionUnit = null;
            this.dtgLblCmbUnit1.ComboWidth = 134;
            this.dtgLblCmbUnit1.CycleTimeCombo = 0;
            this.dtgLblCmbUnit1.DataSource = null;
            this.dtgLblCmbUnit1.DrawMode = DrawMode.Normal;
            this.dtgLblCmbUnit1.DropDownHeight = 106;
            this.dtgLblCmbUnit1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dtgLblCmbUnit1.DropDownWidth = 90;
            this.dtgLblCmbUnit1.Editable = true;
            this.dtgLblCmbUnit1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.dtgLblCmbUnit1.FormatInfo = null;
            this.dtgLblCmbUnit1.FormattingEnabled = true;
            this.dtgLblCmbUnit1.IntegralHeight = true;
            this.dtgLblCmbUnit1.ItemHeight = 13;
            this.dtgLblCmbUnit1.LabelTextId = "";
            this.dtgLblCmbUnit1.LeftCombo = 140;
            this.dtgLblCmbUnit1.LeftLabel = 0;
            this.dtgLblCmbUnit1.LeftUnit = 280;
            this.dtgLblCmbUnit1.Location = new System.Drawing.Point(20, 0);
            this.dtgLblCmbUnit1.Margin = new System.Windows.Forms.Padding(0);
            this.dtgLblCmbUnit1.MaxDropDownItems = 8;
            this.dtgLblCmbUnit1.MaxLength = 0;
            this.dtgLblCmbUnit1.Name = "dtgLblCmbUnit1";
            this.dtgLblCmbUnit1.ObjectNameCombo = "";
            this.dtgLblCmbUnit1.ObjectNameUnit = "Unit";
            this.dtgLblCmbUnit1.RegisterStatusCombo = false;
            this.dtgLblCmbUnit1.RegisterStatusUnit = false;
            this.dtgLblCmbUnit1.SelectedIndex = -1;
            this.dtgLblCmbUnit1.SelectedItem = null;
            this.dtgLblCmbUnit1.SelectedValue = null;
            this.dtgLblCmbUnit1.SetIcon = ComboParameterIcon.None;
            this.dtgLblCmbUnit1.ShowIcon = true;
            this.dtgLblCmbUnit1.Size = new System.Drawing.Size(274, 21);
            this.dtgLblCmbUnit1.Sorted = false;
            this.dtgLblCmbUnit1.SuppressResize = true;
            this.dtgLblCmbUnit1.TabIndex = 2;
            this.dtgLblCmbUnit1.ToolTipIcon = null;
            this.dtgLblCmbUnit1.ToolTipText = "";
            this.dtgLblCmbUnit1.UnitTextId = "";
            this.dtgLblCmbUnit1.VisibleLabel = true;
            this.dtgLblCmbUnit1.VisibleUnit = false;
            this.dtgLblCmbUnit1.WidthLabel = 110;
            this.dtgLblCmbUnit1.WidthUnit = 19;
            // 
            // dtgCheckBox1
            // 
            this.dtgCheckBox1.Appearance = System.Windows.Forms.Appearance.Normal;
            this.dtgCheckBox1.CaptionTextID = "";
            this.dtgCheckBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtgCheckBox1.CheckBoxText = "";
            this.dtgCheckBox1.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.dtgCheckBox1.CycleTimeCheck = 0;
            this.dtgCheckBox1.Image = null;
            this.dtgCheckBox1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dtgCheckBox1.ImageList = null;
            this.dtgCheckBox1.Location = new System.Drawing.Point(-22, 4);
            this.dtgCheckBox1.Margin = new System.Windows.Forms.Padding(0);
            this.dtgCheckBox1.Name = "dtgCheckBox1";
            this.dtgCheckBox1.ObjectNameCheck = "";
            this.dtgCheckBox1.RegisterStatus = false;
            this.dtgCheckBox1.SetIcon = ParameterIcon.None;
            this.dtgCheckBox1.ShowIcon = true;
            this.dtgCheckBox1.Size = new System.Drawing.Size(38, 14);
            this.dtgCheckBox1.TabIndex = 0;
            this.dtgCheckBox1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtgCheckBox1.ToolTipIcon = null;
            this.dtgCheckBox1.ToolTipText = "";
            // 
            // DTGObserveParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dtgLblCmbUnit1);
            this.Controls.Add(this.dtgCheckBox1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DTGObserveParam";
            this.Size = new System.Drawing.Size(254, 22);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// This checkbox is bound to the enable object name and reports its state through
        /// IsChecked.
        /// </summary>
        DTGCheckBox dtgCheckBox1;
        /// <summary>
        /// This combo box is bound to the graph type object name. Its caption is ParamName and its
        /// value is GraphType.
        /// </summary>
        private DTGLblCmbUnit dtgLblCmbUnit1;

        private System.ComponentModel.IContainer components;
        
        #endregion

        ObserveObject_struct observeParam;

        /// <summary>
        /// This points at whichever child was assigned last and has no meaning between calls.
        /// </summary>
        IRegUnregister objRegUnreg;

        double dblComboValue = 0;
        /// <summary>
        /// This is the last combo value that raised SelectionChanged, starting at 0.
        /// </summary>
        double dblOldComboValue = 0;
    }
}
