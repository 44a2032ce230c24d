using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// This control is used to display list of observe objects along with a graph for the selected object.
    /// Parameter and its value to be displayed on a graph here is FIXED.
    /// The x axis of the graph represents time and the y axis represents a FIXED parameter.
    /// </summary>
    public sealed class Observe : UserControl, IResource, IRegUnregister, IView
    {
        /// <summary>
        /// Resource key RES_OBSERVE_VALUE_SELECTION
        /// </summary>
        private const string RES_OBSERVE_VALUE_SELECTION = "OBSERVE_VALUE_SELECTION";

        /// <summary>
        /// Resource key RES_OBSERVE_VALUE_MONITOR
        /// </summary>
        private const string RES_OBSERVE_VALUE_MONITOR = "OBSERVE_VALUE_MONITOR";

        /// <summary>
        /// A Int32 maximum height to display GroupBox along with 2 parameter
        /// </summary>
        private const Int32 HEIGHT_MAX_TWO_PARAMS = 52;

        /// <summary>
        /// A Int32 maximum height to display GroupBox along with 4 parameter
        /// </summary>
        private const Int32 HEIGHT_MAX_FOUR_PARAMS = 78;

        /// <summary>
        /// A Int32 maximum height to display GroupBox along with greater than 4 parameter
        /// </summary>
        private const Int32 HEIGHT_GT_FOUR_PARAMS = 104;

        /// <summary>
        /// A character that represents parameter seperator
        /// </summary>
        private const char PARAM_SEPERATOR_CHAR = '#';

        /// <summary>
        /// A character that represents item seperator
        /// </summary>
        private const char ITEM_SEPERATOR_CHAR = '%';

        /// <summary>
        /// A string that represents parameter seperator
        /// </summary>
        private const string PARAM_SEPERATOR_STRING = "#";

        /// <summary>
        /// A string that represents item seperator
        /// </summary>
        private const string ITEM_SEPERATOR_STRING = "%";

        /// <summary>
        /// A character that represents State with '1'
        /// </summary>
        private const string CHECKED_STATE = "1";

        /// <summary>
        /// A character that represents State with '0'
        /// </summary>
        private const string UNCHECKED_STATE = "0";

        #region Designer Field(s)
        private IContainer components = null;
        private GroupBox gbxMonitorControls;
        private GroupBox gbxParamSelect;
        private TableLayoutPanel tableLayoutPanel2;
        private DTGLblCmbUnit dtgLblCmbUnit2;
        private DTGLabel dtgLabel2;
        private Panel pnlParamSelect;
        private Panel pnlMonitorControls;
        #endregion

        #region Private Field(s)
        /// <summary>
        /// Array to store list of objects to be listed in the panelSelectObserveParam
        /// </summary>
        private ObserveObject_struct[] observeObjects;

        /// <summary>
        /// An Interface slAppletITemManager to store reference of IAppletITemManager
        /// </summary>
        private IAppletItemManager objAppletItemManager;

        /// <summary>
        /// A boolean that indicates whether controls are loaded or not
        /// </summary>
        private Boolean blnLoaded;

        /// <summary>
        /// An Interface objResource to store reference of the IResource. 
        /// This provides token to resolve resource dependencies.
        /// </summary>
        private IResource objResource;

        /// <summary>
        /// A refrence to retrieve method and properties of MonitorHelper class.
        /// </summary>
        private MonitorHelper objHelper;

        /// <summary>
        /// A refrence to retrieve method and properties of MonitorHelper class.
        /// </summary>
        private MonitorHelper objHelperReInit;

        /// <summary>
        /// A Int32 to store status type of units(Iron or Steel)
        /// </summary>
        private Int32 intStatusType;

        /// <summary>
        ///  A boolean  if default settings are used or not.
        /// </summary>
        private Boolean blnDefaultSettings;

        /// <summary>
        /// A boolean to indicate that no observe object name is set.
        /// </summary>
        private Boolean blnNoObserveObject;

        /// <summary>
        /// A string to store object data
        /// </summary>
        private String strObjectData;

        /// <summary>
        /// A string to store observe object name
        /// </summary>
        private String strObjectNameObserve;

        /// <summary>
        /// Indicates Observe control is filtering or not.
        /// </summary>
        private Boolean blnFilter = false;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        public Observe()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent, so the designer's own size
            // assignment does not run it.
            this.Resize += new EventHandler(Observe_Resize);
        }

        private void Observe_Resize(object sender, EventArgs e)
        {
            // The monitor box takes the remaining height less a 20-pixel margin. Setting Width
            // below raises Resize again, but the width is then 626, so it does not recurse
            // further.
            gbxMonitorControls.Height = this.Height - gbxParamSelect.Height - 20;
            if (this.Width < 626)
            {
                this.Width = 626;
            }
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbxMonitorControls = new GroupBox();
            this.pnlMonitorControls = new Panel();
            this.gbxParamSelect = new GroupBox();
            this.pnlParamSelect = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.dtgLblCmbUnit2 = new DTGLblCmbUnit();
            this.dtgLabel2 = new DTGLabel();
            this.gbxMonitorControls.SuspendLayout();
            this.gbxParamSelect.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxMonitorControls
            // 
            this.gbxMonitorControls.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbxMonitorControls.BackColor = Color.FromArgb(240, 240, 240);
            this.gbxMonitorControls.Controls.Add(this.pnlMonitorControls);
            this.gbxMonitorControls.Location = new Point(17, 90);
            this.gbxMonitorControls.Margin = new Padding(0);
            this.gbxMonitorControls.Name = "gbxMonitorControls";
            this.gbxMonitorControls.Padding = new Padding(0);
            this.gbxMonitorControls.Size = new Size(555, 327);
            this.gbxMonitorControls.TabIndex = 1;
            this.gbxMonitorControls.TabStop = false;
            this.gbxMonitorControls.Text = "OBSERVE_MONITOR";
            // 
            // pnlMonitorControls
            // 
            this.pnlMonitorControls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlMonitorControls.AutoScroll = true;
            this.pnlMonitorControls.Location = new Point(2, 15);
            this.pnlMonitorControls.Margin = new Padding(0);
            this.pnlMonitorControls.Name = "pnlMonitorControls";
            this.pnlMonitorControls.Size = new Size(549, 306);
            this.pnlMonitorControls.TabIndex = 1;
            // 
            // gbxParamSelect
            // 
            this.gbxParamSelect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbxParamSelect.BackColor = Color.FromArgb(240, 240, 240);
            this.gbxParamSelect.Controls.Add(this.pnlParamSelect);
            this.gbxParamSelect.Location = new Point(17, 11);
            this.gbxParamSelect.Margin = new Padding(0);
            this.gbxParamSelect.Name = "gbxParamSelect";
            this.gbxParamSelect.Size = new Size(555, 76);
            this.gbxParamSelect.TabIndex = 0;
            this.gbxParamSelect.TabStop = false;
            this.gbxParamSelect.Text = "OBSERVE_VALUES";
            // 
            // pnlParamSelect
            // 
            this.pnlParamSelect.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlParamSelect.AutoScroll = true;
            this.pnlParamSelect.Location = new Point(2, 15);
            this.pnlParamSelect.Margin = new Padding(0);
            this.pnlParamSelect.Name = "pnlParamSelect";
            this.pnlParamSelect.Size = new Size(549, 56);
            this.pnlParamSelect.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.dtgLblCmbUnit2, 2, 0);
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new Size(200, 100);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // dtgLblCmbUnit2
            // 
            this.dtgLblCmbUnit2.AlignmentLabel = ContentAlignment.MiddleLeft;
            this.dtgLblCmbUnit2.AlignmentUnit = ContentAlignment.MiddleLeft;
            this.dtgLblCmbUnit2.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.dtgLblCmbUnit2.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.dtgLblCmbUnit2.BackColorControl = SystemColors.Window;
            this.dtgLblCmbUnit2.CaptionLabel = null;
            this.dtgLblCmbUnit2.CaptionUnit = null;
            this.dtgLblCmbUnit2.ComboWidth = 55;
            this.dtgLblCmbUnit2.CycleTimeCombo = 0;
            this.dtgLblCmbUnit2.DataSource = null;
            this.dtgLblCmbUnit2.Dock = DockStyle.Fill;
            this.dtgLblCmbUnit2.DrawMode = DrawMode.Normal;
            this.dtgLblCmbUnit2.DropDownHeight = 106;
            this.dtgLblCmbUnit2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dtgLblCmbUnit2.DropDownWidth = 95;
            this.dtgLblCmbUnit2.Editable = true;
            this.dtgLblCmbUnit2.FlatStyle = FlatStyle.Standard;
            this.dtgLblCmbUnit2.FormatInfo = null;
            this.dtgLblCmbUnit2.FormattingEnabled = true;
            this.dtgLblCmbUnit2.IntegralHeight = true;
            this.dtgLblCmbUnit2.ItemHeight = 13;
            this.dtgLblCmbUnit2.LabelTextId = "";
            this.dtgLblCmbUnit2.LeftCombo = 24;
            this.dtgLblCmbUnit2.LeftLabel = 0;
            this.dtgLblCmbUnit2.LeftUnit = 85;
            this.dtgLblCmbUnit2.Location = new Point(103, 3);
            this.dtgLblCmbUnit2.MaxDropDownItems = 8;
            this.dtgLblCmbUnit2.MaxLength = 0;
            this.dtgLblCmbUnit2.Name = "dtgLblCmbUnit2";
            this.dtgLblCmbUnit2.ObjectNameCombo = "";
            this.dtgLblCmbUnit2.ObjectNameUnit = "";
            this.dtgLblCmbUnit2.RegisterStatusCombo = false;
            this.dtgLblCmbUnit2.RegisterStatusUnit = false;
            this.dtgLblCmbUnit2.SelectedIndex = -1;
            this.dtgLblCmbUnit2.SelectedItem = null;
            this.dtgLblCmbUnit2.SelectedValue = null;
            this.dtgLblCmbUnit2.SetIcon = ComboParameterIcon.None;
            this.dtgLblCmbUnit2.ShowIcon = true;
            this.dtgLblCmbUnit2.Size = new Size(94, 21);
            this.dtgLblCmbUnit2.Sorted = false;
            this.dtgLblCmbUnit2.SuppressResize = false;
            this.dtgLblCmbUnit2.TabIndex = 2;
            this.dtgLblCmbUnit2.ToolTipIcon = null;
            this.dtgLblCmbUnit2.ToolTipText = "";
            this.dtgLblCmbUnit2.UnitTextId = "";
            this.dtgLblCmbUnit2.VisibleLabel = false;
            this.dtgLblCmbUnit2.VisibleUnit = true;
            this.dtgLblCmbUnit2.WidthLabel = 18;
            this.dtgLblCmbUnit2.WidthUnit = 10;
            // 
            // dtgLabel2
            // 
            this.dtgLabel2.AutoSize = true;
            this.dtgLabel2.Caption = "dtgLabel2";
            this.dtgLabel2.Dock = DockStyle.Fill;
            this.dtgLabel2.LabelTextID = "";
            this.dtgLabel2.Location = new Point(11, 0);
            this.dtgLabel2.Name = "dtgLabel2";
            this.dtgLabel2.ObjectNameLabel = "";
            this.dtgLabel2.SetPrecision = 0;
            this.dtgLabel2.Size = new Size(6, 14);
            this.dtgLabel2.TabIndex = 2;
            this.dtgLabel2.Text = "dtgLabel2";
            this.dtgLabel2.ToolTipTextID = "";
            // 
            // Observe
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(240, 240, 240);
            this.Controls.Add(this.gbxParamSelect);
            this.Controls.Add(this.gbxMonitorControls);
            this.Margin = new Padding(0);
            this.Name = "Observe";
            this.Size = new Size(589, 430);
            this.gbxMonitorControls.ResumeLayout(false);
            this.gbxParamSelect.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region public Method(s)
        /// <summary>
        /// A public method to initialize parameters to Observe control.
        /// </summary>
        public void Init(IAppletItemManager appManager, IResource alwaysView, ObserveObject_struct[] observeParams)
        {
            if (alwaysView == null)
            {
                return;
            }
            // This overload marks the control as filtering, which makes Register skip restoring
            // the stored selections.
            blnFilter = true;
            objAppletItemManager = appManager;
            objResource = alwaysView;
            gbxParamSelect.Text = objResource.GetTextFromResource(RES_OBSERVE_VALUE_SELECTION);
            gbxMonitorControls.Text = objResource.GetTextFromResource(RES_OBSERVE_VALUE_MONITOR);
            // The controls are copied into a separate list first, because removing them while
            // enumerating pnlParamSelect.Controls itself would break the enumeration.
            ArrayList list = new ArrayList(pnlParamSelect.Controls);
            if (list.Count != 0)
            {
                foreach (Control control in list)
                {
                    pnlParamSelect.Controls.Remove(control);
                }
            }

            // The caller's array is kept by reference. A null array throws in
            // AdjustGroupBoxHeight.
            observeObjects = observeParams;
            AdjustGroupBoxHeight();
        }

        /// <summary>
        /// A public method to initialize parameters to Observe control.
        /// </summary>
        public void Init(IAppletItemManager appManager, IResource alwaysView)
        {
            if (appManager == null)
            {
                return;
            }
            if (alwaysView == null)
            {
                return;
            }
            objAppletItemManager = appManager;
            objResource = alwaysView;
            IDDManager devDescMgr = appManager.DDManagInst;
            gbxParamSelect.Text = objResource.GetTextFromResource(RES_OBSERVE_VALUE_SELECTION);
            gbxMonitorControls.Text = objResource.GetTextFromResource(RES_OBSERVE_VALUE_MONITOR);
            ArrayList list = new ArrayList(pnlParamSelect.Controls);
            if (list.Count != 0)
            {
                foreach (Control control in list)
                {
                    pnlParamSelect.Controls.Remove(control);
                }
            }
            List<ObserveObjects> observeObject;
            devDescMgr.GetObserveObjects(out observeObject);
            // The array is sized to the object count and filled by Order, not by list position.
            // Every slot is filled only when the orders are exactly 1..Count with no repeats.
            observeObjects = new ObserveObject_struct[observeObject.Count];
			foreach (ObserveObjects curObserveObject in observeObject)
            {
                ObserveObject_struct newobserveObjStruct = new ObserveObject_struct();

                // These keys are read with no ContainsKey check, unlike ObjectEnable,
                // ObjectNameDisplayValue, Precision and IsOutputCurrent. Every observe object is
                // therefore expected to carry them.
                newobserveObjStruct.DisplaySVDObject = curObserveObject.objDictObserveObjects["ObjectNameDisplay"].ToString();
                if (curObserveObject.objDictObserveObjects.ContainsKey("ObjectEnable"))
                {
                    newobserveObjStruct.EnableObject = curObserveObject.objDictObserveObjects["ObjectEnable"].ToString();
                }
                else
                {
                    newobserveObjStruct.EnableObject = string.Empty;
                }
                newobserveObjStruct.EnableSVDObject = curObserveObject.objDictObserveObjects["ObjectNameEnable"].ToString();
                newobserveObjStruct.GraphTypeSVDObject = curObserveObject.objDictObserveObjects["ObjectNameGraphType"].ToString();
                newobserveObjStruct.HiHiLimitSVDObject = curObserveObject.objDictObserveObjects["ObjectNameHiHiLimit"].ToString();
                newobserveObjStruct.HiLimitSVDObject = curObserveObject.objDictObserveObjects["ObjectNameHiLimit"].ToString();
                newobserveObjStruct.LoLimitSVDObject = curObserveObject.objDictObserveObjects["ObjectNameLoLimit"].ToString();
                newobserveObjStruct.LoLoLimitSVDObject = curObserveObject.objDictObserveObjects["ObjectNameLoLoLimit"].ToString();
                newobserveObjStruct.MaxSVDObject = curObserveObject.objDictObserveObjects["ObjectNameMax"].ToString();
                newobserveObjStruct.MinSVDObject = curObserveObject.objDictObserveObjects["ObjectNameMin"].ToString();
                newobserveObjStruct.Order = curObserveObject.shOrder;
                newobserveObjStruct.StatusSVDObject = curObserveObject.objDictObserveObjects["ObjectNameStatus"].ToString();
                newobserveObjStruct.UnitSVDObject = curObserveObject.objDictObserveObjects["ObjectNameUnit"].ToString();
                newobserveObjStruct.ValueSVDObject = curObserveObject.objDictObserveObjects["ObjectNameValue"].ToString();
                if (curObserveObject.objDictObserveObjects.ContainsKey("ObjectNameDisplayValue"))
                {
                    newobserveObjStruct.DisplaySVDObjectValue = curObserveObject.objDictObserveObjects["ObjectNameDisplayValue"].ToString();
                }
                else
                {
                    newobserveObjStruct.DisplaySVDObjectValue = string.Empty;
                }
                if (curObserveObject.objDictObserveObjects.ContainsKey("Precision"))
                {
                    // If the text does not parse, TryParse sets Precision to 0, the same as when
                    // the key is absent.
                    int.TryParse(curObserveObject.objDictObserveObjects["Precision"].ToString(), out newobserveObjStruct.Precision);
                }
                else
                {
                    newobserveObjStruct.Precision = 0;
                }

                try
                {
                    if (curObserveObject.objDictObserveObjects.ContainsKey("IsOutputCurrent"))
                    {
                        // The text is parsed as an integer: "0" gives false and any other number
                        // gives true. Non-numeric text raises FormatException, which is caught
                        // below and gives false.
                        newobserveObjStruct.IsOutputCurrent = Convert.ToBoolean(Int32.Parse(curObserveObject.objDictObserveObjects["IsOutputCurrent"]));
                    }
                    else
                    {
                        newobserveObjStruct.IsOutputCurrent = false;
                    }
                }
                catch (FormatException)
                {
                    newobserveObjStruct.IsOutputCurrent = false;
                }
                // Order is 1-based, so an object with Order n lands in slot n-1. For example,
                // orders 1, 2 and 3 fill slots 0, 1 and 2. An order of 0 or above the object count
                // throws IndexOutOfRangeException. A repeated order overwrites the earlier entry
                // and leaves another slot holding a default struct.
                observeObjects[curObserveObject.shOrder - 1] = newobserveObjStruct;
            }
            AdjustGroupBoxHeight();
        }

        /// <summary>
        /// A public method to set Monitor helper status.
        /// </summary>
        public void SetStatusType(Int32 statusType)
        {
            intStatusType = statusType;
        }
        #endregion

        #region Private Method(s)
        /// <summary>
        /// A private method to Adjust GroupBox Height according to the number of observe objects.
        /// </summary>
        private void AdjustGroupBoxHeight()
        {
            Int32 observeObjectCount = observeObjects.Length;
            // The heights match rows of two controls: one row up to 2 objects, two rows up to 4,
            // and three rows beyond that. Zero objects also get the one-row height.
            if (observeObjectCount <= 2)
            {
                gbxParamSelect.Height = HEIGHT_MAX_TWO_PARAMS;
            }
            else if (observeObjectCount <= 4)
            {
                gbxParamSelect.Height = HEIGHT_MAX_FOUR_PARAMS;
            }
            else if (observeObjectCount > 4)
            {
                gbxParamSelect.Height = HEIGHT_GT_FOUR_PARAMS;
            }
            // The monitor group box sits 15 pixels below the selection box. With 5 objects the
            // selection height is 104, so the monitor box starts at y 119.
            gbxMonitorControls.Location = new System.Drawing.Point(18, gbxParamSelect.Height + 15);
        }

        /// <summary>
        /// A private method to Unregister controls.
        /// </summary>
        private void UnregisterControls()
        {

            if (pnlParamSelect.Controls.Count != 0)
            {
                foreach (Control control in pnlParamSelect.Controls)
                {
                    // The panel is expected to hold only DTGObserveParam controls. Init removes
                    // any others, and any other control type would throw InvalidCastException
                    // here.
                    DTGObserveParam dtgControl = (DTGObserveParam)control;
                    dtgControl.Unregister();
                }
            }

            if (objHelperReInit != null)
            {
                objHelperReInit.UnregisterControls();
            }

            objAppletItemManager.fncUnRegisterView(this);
            if (objHelper != null)
            {
                objHelper.UnregisterControls();
                objHelper.Dispose();
            }
        }

        /// <summary>
        /// Load Observe Value Panel
        /// </summary>
        /// <param name="appManager">Application Item Manager</param>
        /// <param name="parent">Observe control used to get the theme images from the resource file</param>
        private void LoadObserveValuePanel(IAppletItemManager appManager, IResource parent)
        {
            Int32 startingLocationX = 0;
            Int32 startingLocationY = 2;
            Boolean firstCol = true;
            // This is the x position of the right column. For the designer width of 549: (549 -
            // 25) / 2 + 8 = 262 + 8 = 270.
            Int32 secondColPosition = (pnlMonitorControls.Width - 25) / 2 + 8;
            foreach (ObserveObject_struct observeObj in observeObjects)
            {
                MethodInvoker updateUI = null;
                DTGObserveParam dtgObserveParam = new DTGObserveParam();
                dtgObserveParam.ParamName = GetTextFromResource(observeObj.DisplaySVDObject);
                dtgObserveParam.IsChecked = false;
                dtgObserveParam.LoadObserValue(observeObj, appManager, parent);
                // The controls fill two columns row by row, with startingLocationX counting the
                // completed rows. Each row is 28 pixels below the last, so the third object goes
                // to x 4, y 2 + 1 * 28 = 30.
                if (firstCol)
                {
                    startingLocationY = 2 + (startingLocationX * 28);
                    dtgObserveParam.Location = new System.Drawing.Point(4, startingLocationY);
                    firstCol = false;
                }
                else
                {
                    // A row scaled wider than the designer's (another system font) would cover the right row's check box.
                    Int32 secondColControlY = Math.Max(secondColPosition, dtgObserveParam.Width + 12);
                    dtgObserveParam.Location = new System.Drawing.Point(secondColControlY, startingLocationY);
                    firstCol = true;
                    startingLocationX++;
                }

                // Off the UI thread the add is posted with BeginInvoke, so the control may not be
                // in the panel yet when this method returns. Posted adds run in order, which keeps
                // the position pairing used when settings are saved and restored.
                if (InvokeRequired)
                {
                    updateUI = (delegate()
                    {
                        pnlParamSelect.Controls.Add(dtgObserveParam);
                    });
                    BeginInvoke(updateUI);
                }
                else
                {
                    pnlParamSelect.Controls.Add(dtgObserveParam);
                }
                dtgObserveParam.SelectionChanged += new EventHandler(dtgObserveParam_OnSelectionChanged);
                dtgObserveParam.CheckChanged += new EventHandler(dtgObserveParam_OnCheckChanged);
            }
        }

        /// <summary>
        /// Occurs when the Check Value was changed.
        /// </summary>
        /// <param name="sender">Object of the parameter.</param>
        /// <param name="e">Event arguments.</param>
        private void dtgObserveParam_OnCheckChanged(object sender, EventArgs e)
        {
            DTGObserveParam selectedControl = (DTGObserveParam)sender;
            // Checking an item while its combo value is 4 does not redraw. Unchecking it, or
            // checking it with any other combo value, does.
            if (selectedControl.GetComboValue == 4 && selectedControl.IsChecked)
            {
                return;
            }
            MethodInvoker updateUI = null;
            if (InvokeRequired)
            {
                updateUI = (delegate()
                {
                    ReInitialize();
                });
                BeginInvoke(updateUI);
            }
            else
            {
                ReInitialize();
            }
        }

        /// <summary>
        /// Occurs when the Selection has been changed.
        /// </summary>
        /// <param name="sender">Object of the parameter.</param>
        /// <param name="e">Event arguments.</param>
        private void dtgObserveParam_OnSelectionChanged(object sender, EventArgs e)
        {
            DTGObserveParam selectedControl = (DTGObserveParam)sender;
            // Changing the display type of an unchecked item does not redraw.
            if(!selectedControl.IsChecked)
            {
                return;
            }
            MethodInvoker updateUI = null;
            if (InvokeRequired)
            {
                updateUI = (delegate()
                {
                    ReInitialize();
                });
                BeginInvoke(updateUI);
            }
            else
            {
                ReInitialize();
            }
        }

        /// <summary>
        /// Method to check whether graphs have to be loaded or not and load graph accordingly.
        /// </summary>
        private void ReInitialize()
        {
            // Before Register has finished, nothing is redrawn. Each later call builds a new
            // MonitorHelper and replaces the one held in objHelperReInit.
            if (blnLoaded)
            {
                if (objHelperReInit != null)
                {
                    objHelperReInit.UnregisterControls();
                    objHelperReInit.Dispose();
                }
                objHelperReInit = new MonitorHelper(pnlMonitorControls, pnlParamSelect, objResource, objAppletItemManager, objResource);
                objHelperReInit.SetStatusType(intStatusType);
                objHelperReInit.DrawGraph();
            }
        }
        #endregion

        #region public property(ies)

        /// <summary>
        /// A public string property to set ObjectNameObserve.
        /// </summary>
        public string ObjectNameObserve
        {
            get { return strObjectNameObserve; }
            set
            {
                strObjectNameObserve = value;
                // The flag is only ever set here, never cleared, so a later non-empty name leaves
                // saving and restoring turned off.
                if (string.IsNullOrEmpty(strObjectNameObserve))
                {
                    blnNoObserveObject = true;
                }
            }
        }
        #endregion
        #region IResource Implementation
        Icon IResource.GetIconFromResource(String ResourceId)
        {
            if (objResource != null)
            {
                return objResource.GetIconFromResource(ResourceId);
            }
            return null;
        }

        Image IResource.GetImageFromResource(String ResourceId)
        {
            if (objResource != null)
            {
                return objResource.GetImageFromResource(ResourceId);
            }
            return null;
        }

        /// <summary>
        /// A method to handle Easy Setup Event.
        /// This method has not been called or implemented here.
        /// </summary>
        void IResource.IsLaunchedFromEasySetUp()
        {
        }

        /// <summary>
        /// A method to get text from the resources.
        /// </summary>
        public String GetTextFromResource(String ResourceId)
        {
            if (objResource != null)
            {
                return objResource.GetTextFromResource(ResourceId);
            }
            // With no resource provider the key itself is returned. In that case
            // LoadObserveValuePanel shows the raw resource ids as parameter names.
            return ResourceId;
        }

        /// <summary>
        /// A method to check whether control is launched form MDI.
        /// This method has not been called or implemented here.
        /// </summary>
        Boolean IResource.IsLaunchedfromMDI
        {
            set
            {
            }
        }

        /// <summary>
        /// A method to perform the audit trail variable event.
        /// This method has not been implemented here.
        /// </summary>
        void IResource.PerformAuditTrailVariableEvent(String ParameterName, String ChangedFrom, String ChangedTo)
        {
        }

        /// <summary>
        /// A method to Update Parameter Data State.
        /// This method has not been called or implemented here.
        /// </summary>
        void IResource.UpdateParameterDataState(String ObjectName, DataState ParameterState)
        {
        }

        /// <summary>
        /// A method to handle Next button Click in Easy Setup Event.
        /// This method has not been called or implemented here.
        /// </summary>
        void IResource.NextClickedinEasySetup(ref Int32 NextControlIndex, ref Boolean IsLastControl, ref Boolean IsError)
        {
        }

        /// <summary>
        /// A method to indicate parameter changes are commited successfully.
        /// This method has not been called or implemented here.
        /// </summary>
        /// <returns>Returns TRUE, if the changes are commited succesfully else returns FALSE</returns>
        Boolean IRegUnregister.CommitParameterChange()
        {
            return true;
        }

        /// <summary>
        /// A method to check whether data has been changed.
        /// This method has not been called or implemented here.
        /// </summary>
        /// <returns>Returns Enum DataState.VALID_DATA_NOT_MODIFIED</returns>
        DataState IRegUnregister.ControlDataChanged()
        {
            return DataState.VALID_DATA_NOT_MODIFIED;
        }

        /// <summary>
        /// A method to discard parameter changes.
        /// This method has not been called or implemented here.
        /// </summary>
        /// <returns>Returns TRUE, if the control succesfully discards the changed parameter data else returns FALSE</returns>
        Boolean IRegUnregister.DiscardParameterChange()
        {
            return true;
        }

        /// <summary>
        /// A method to refresh string resources.
        /// This method has not been called or implemented here.
        /// </summary>
        /// <returns>Returns TRUE, if the control succesfully refresh the strings from resource file else returns FALSE</returns>
        Boolean IRegUnregister.RefreshResourceString()
        {
            return true;
        }
        #endregion

        #region IRegUnregister Implementation
        /// <summary>
        /// A method to Register the control.
        /// </summary>
        /// <param name="clsAppletItemManager">IAppletITemManager</param>
        /// <param name="Parent">Observe control used to get the theme images from the resource file</param>
		/// <returns>GeneralCodes</returns>
        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
            objAppletItemManager = clsAppletItemManager;
            objResource = Parent;
            if (observeObjects == null)
            {
                // Opened as a page, with no host that calls Init or sets the settings object: both
                // come from the description.
                Init(clsAppletItemManager, Parent);
                string objectNameObserve;
                clsAppletItemManager.DDManagInst.GetGeneralString("ObjectNameObserve", out objectNameObserve);
                ObjectNameObserve = objectNameObserve;
            }
			objAppletItemManager.fncRegisterView(this);
            LoadObserveValuePanel(objAppletItemManager, objResource);
            objHelper = new MonitorHelper(pnlMonitorControls, pnlParamSelect, objResource, objAppletItemManager, objResource);
            // Stored settings are restored only when an observe object name was set, stored (not
            // default) settings were reported through NotifyChanged, and the filtering Init
            // overload was not used.
            if (!blnNoObserveObject && !blnDefaultSettings && !blnFilter)
            {
                // A malformed stored string must not stop registration. On any exception the
                // controls keep the unchecked state set in LoadObserveValuePanel.
                try
                {
                    SetCurrentSettingsValues();
                }
                catch (Exception)
                {
                }
            }
            // The first graph is drawn after settings are restored, so it reflects the restored
            // checks.
            objHelper.DrawGraph();
            // blnLoaded becomes true only after the first DrawGraph. Until then ReInitialize does
            // nothing, so check or selection events raised while restoring settings do not start a
            // second redraw.
            blnLoaded = true;
            Refresh();
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// A method to Unregister the control.
        /// Saves the current settings, discards parameter changes and unregisters the controls.
        /// </summary>
        /// <returns>GeneralCodes</returns>
        GeneralCodes IRegUnregister.UnRegister()
        {
            // The selections are saved before DiscardParamterChangesOfControls and
            // UnregisterControls run, so they are read from the live controls.
            if (!blnDefaultSettings && !blnNoObserveObject)
            {
                GetCurrentSettingsValues();
            }
            DiscardParamterChangesOfControls();
            UnregisterControls();
            return GeneralCodes.S_OK;
        }
        #endregion

        #region Private Method(s)
        private void SetCurrentSettingsValues()
        {
            if (string.IsNullOrEmpty(strObjectData))
            {
                return;
            }
            Int32 currentCount = 0;
            char[] paramSeperatorChar = new char[] { PARAM_SEPERATOR_CHAR };
            char[] itemSeperatorChar = new char[] { ITEM_SEPERATOR_CHAR };
            // The stored format is written by GetCurrentSettingsValues, e.g. "#1%2#0%0##" for two
            // controls. RemoveEmptyEntries drops the empty pieces around the extra '#' characters,
            // leaving one entry per control: "1%2" and "0%0".
            string[] controlValues = strObjectData.Split(paramSeperatorChar, StringSplitOptions.RemoveEmptyEntries);
            string itemChecked = string.Empty;
            string itemSelected = string.Empty;
            for (Int32 index = 0; index < controlValues.Length; index++)
            {
                // An entry starting with two NUL characters is blanked. It then splits into no
                // items and is skipped below, but it still uses up its position, so later entries
                // stay paired with the right controls.
                if (controlValues[index].StartsWith("\0\0", StringComparison.Ordinal))
                {
                    controlValues[index] = string.Empty;
                }
            }
            if (pnlParamSelect.Controls.Count != 0)
            {
                foreach (Control control in pnlParamSelect.Controls)
                {
                    DTGObserveParam dtgControl = (DTGObserveParam)control;
                    // Entries are paired with controls by position in pnlParamSelect.Controls. If
                    // there are fewer entries than controls, the method returns at the first
                    // control and nothing is restored. Entries beyond the control count are
                    // ignored.
                    if (controlValues.Length >= pnlParamSelect.Controls.Count)
                    {
                        string[] itemValues = controlValues[currentCount].Split(itemSeperatorChar, StringSplitOptions.RemoveEmptyEntries);
                        if (itemValues.Length > 1)
                        {
                            itemChecked = itemValues[0];
                            itemSelected = itemValues[1];
                            // "0" gives unchecked and any other number gives checked. Non-numeric
                            // text throws here, and Register swallows that exception.
                            dtgControl.SetValues(Convert.ToBoolean(Convert.ToSByte(itemChecked)), Convert.ToInt32(itemSelected));
                        }
                        currentCount++;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Get current setting values of controls in string format and save it the settings file.
        /// </summary>
        private void GetCurrentSettingsValues()
        {
            StringBuilder builder = new StringBuilder();
            if (pnlParamSelect.Controls.Count != 0)
            {
                // The leading '#', the '#' after each entry and the extra '#' at the end are all
                // dropped again when the string is split on load.
                builder.Append(PARAM_SEPERATOR_STRING);
                foreach (Control control in pnlParamSelect.Controls)
                {
                    DTGObserveParam dtgControl = (DTGObserveParam)control;
                    Boolean isChecked;
                    Int32 comboSelValue;
                    dtgControl.GetValues(out isChecked, out comboSelValue);
                    if (isChecked)
                    {
                        builder.Append(CHECKED_STATE);
                    }
                    else
                    {
                        builder.Append(UNCHECKED_STATE);
                    }
                    builder.Append(ITEM_SEPERATOR_STRING);
                    builder.Append(comboSelValue);
                    builder.Append(PARAM_SEPERATOR_STRING);
                }
                builder.Append(PARAM_SEPERATOR_STRING);
                // The string is written to the item registered in SetAppletItemManagRef and then
                // persisted.
                objAppletItemManager.fncPutStringValue(intObserveDataHdl, builder.ToString());
                objAppletItemManager.fncSaveParameterToDataBase(intObserveDataHdl);
            }
        }

        /// <summary>
        /// A method to discard the parameter changes of the controls.
        /// </summary>
        private void DiscardParamterChangesOfControls()
        {
            if (pnlParamSelect.Controls.Count != 0)
            {
                foreach (Control control in pnlParamSelect.Controls)
                {
                    DTGObserveParam dtgControl = (DTGObserveParam)control;
                    dtgControl.DiscardParameterChange();
                }
            }
        }
        #endregion
        #region IView Implementation
        // In order to decouple the GUI from the System Views concept we declared this interface
        //
        //We use this field to remember the view handle so we can use it when attaching to other
        private Int32 intViewSettingsHdl = -1;
        private Int32 intObserveDataHdl = -1;
        //objects

        ViewResult IView.Destroy()
        {
            //Free all allocations that are related to the view handle
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            //Need to hide this view
            return ViewResult.S_OK;
        }


        //Needs to be overriden for each view separately
        ViewResult IView.NotifyChanged(Int32 lAppletItemHandle, Boolean bShadowValue, Int32 lStateInfo, Int32 lUserlong)
        {
            // Only a change to the default-settings item is handled. The stored selection string
            // is read when that flag is false, and Register later applies it.
            if (lAppletItemHandle == intViewSettingsHdl)
            {
                GeneralCodes successCode = objAppletItemManager.fncGetBooleanValue(intViewSettingsHdl, ref blnDefaultSettings);
                if (successCode == GeneralCodes.S_OK)
                {
                    if (!blnDefaultSettings)
                    {
                        successCode = objAppletItemManager.fncGetAsString(intObserveDataHdl, ref strObjectData, false);
                    }
                }
            }
            return ViewResult.S_OK;
        }

        ViewResult IView.SetAppletItemManagRef(Int32 lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            if (!string.IsNullOrEmpty(strObjectNameObserve))
            {
                // The default-settings item is registered only after the observe data item
                // registered successfully. With an empty name, or if registration fails, both
                // handles stay -1.
                GeneralCodes successCode = objAppletItemManager.fncRegisterViewAtAppletItem(strObjectNameObserve, false, lViewHandle, ref intObserveDataHdl, 0, 0);
                if (successCode == GeneralCodes.S_OK)
                {
                    successCode = objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&UseDefaultSettings", false, lViewHandle, ref intViewSettingsHdl, 0, 0);
                }
            }
            return ViewResult.S_OK;
        }

        ViewResult IView.Show()
        {
            //Need to Show this view
            return ViewResult.S_OK;
        }

        #endregion
    }
}
