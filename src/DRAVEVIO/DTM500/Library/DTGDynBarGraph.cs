/*
 * Hosts one bar graph and a selection list that switch the graph among several stored property
 * sets. When the control loads, each entry of DynaPropertyList becomes a column of a 16-row table,
 * with rows in the order of ColumnNames. FillCombo lists columns 1 onward by caption, and
 * RegisterNew copies the chosen column onto the inner graph by reflection, taking property names
 * from column 0. Until IRegUnregister.Register supplies the parent and item manager, captions
 * resolve to empty text and the inner graph is not re-registered after a switch. At design time,
 * the PropertyPages entry opens a modal property-page form through clsPropPagesBarGraph.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
	[ToolboxBitmap(typeof(resIcon), "DRAVEVIO.DTM500.Library.DTGDyna.bmp")]
	public class DTGDynBarGraph : System.Windows.Forms.UserControl, IRegUnregister
	{
		#region Declarations
		private const int CB_SETDROPPEDWIDTH = 352;
		private const string SV4TYP = "&&SV4CONTROL&&";
		/// <summary>
		/// Serves both as the 10-pixel gap in ControlResize and as row index 10 (EnableCycleValue)
		/// in the load table.
		/// </summary>
		private const int MIN_DIF = 10;
		/// <summary>
		/// Number of properties per set: the table gets this many rows, and the name and default
		/// arrays get one spare slot beyond it.
		/// </summary>
		private const int MAX_PROP = 16;
		public static DataSet dsBarGraph = new DataSet();
		private DataSet dsOwnBarGraph = new DataSet();
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ToolTip toolTip = null;
		private IResourceServer objReServer;
		internal Dlg objDlg;
		public GroupBox grpBargraph;
		#endregion
		#region Controls
		private DTGBarGraph dtgBarGraph1;
		public ComboBox cmbBarGraph = null;
		private IRegUnregister objBarGraph;
		private string strGetTextFromResource, strTextToolTip;
		private int intResult = 0;
		public Label lblSel = null;
		private string[] strDefProperty = new string[MAX_PROP + 1];
		private string[] strDefColumns = new string[MAX_PROP + 1];
		/// <summary>
		/// Last index handled by Combo1_Click; the guard there skips events that report an
		/// unchanged selection.
		/// </summary>
		private int intOldValueCombo = 0;

		private IResource objParent = null;
		private IAppletItemManager objMyAppletItemManager = null;
		/// <summary>
		/// The Load handler casts each entry to DTGDynProperties and writes it as one column of the
		/// table.
		/// </summary>
		private ArrayList arrDynaPropertyList = new ArrayList(MAX_PROP + 4);
		public enum enmDisplayMode { DisplayAsBeam, DisplayAsNeedle };

		#endregion

		#region ConstructorDestructor
		public DTGDynBarGraph()
		{			
			InitializeComponent();
			objDlg = new Dlg();
			// The design-time editor opens its dialog for the selected instance, or for the one in
			// this static field (the most recently constructed) when its context names none.
			clsPropBargraph.objDTGDynBarGraph = this;

			// Init properties

			this.InitializeProperties();
			this.Enabled = true;
			this.cmbBarGraph.Font = new Font(this.Font, FontStyle.Regular);

			objReServer = new ResourceServer();
			lblSel.Text = objReServer.GetString("DTGDyna_Selection");
		}

		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	
		#region Designercode
		/// <summary>
		/// Required method for Designer support - do not modify

		/// the contents of this method with the code editor.

		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmbBarGraph = new System.Windows.Forms.ComboBox();
            this.lblSel = new System.Windows.Forms.Label();
            this.dtgBarGraph1 = new DTGBarGraph();
            this.grpBargraph = new System.Windows.Forms.GroupBox();
            this.grpBargraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbBarGraph
            // 
            this.cmbBarGraph.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBarGraph.Location = new System.Drawing.Point(8, 158);
            this.cmbBarGraph.Name = "cmbBarGraph";
            this.cmbBarGraph.Size = new System.Drawing.Size(150, 21);
            this.cmbBarGraph.TabIndex = 1;
            this.cmbBarGraph.SelectedIndexChanged += new System.EventHandler(this.Combo1_Click);
            this.cmbBarGraph.Click += new System.EventHandler(this.Combo1_Click);
            // 
            // lblSel
            // 
            this.lblSel.Location = new System.Drawing.Point(6, 135);
            this.lblSel.Name = "lblSel";
            this.lblSel.Size = new System.Drawing.Size(65, 17);
            this.lblSel.TabIndex = 2;
            this.lblSel.Text = "&Selection";
            // 
            // dtgBarGraph1
            // 
            this.dtgBarGraph1.BarGraphCaption = "Indicator borders";
            this.dtgBarGraph1.CaptionID = "";
            this.dtgBarGraph1.CycleTimeValue = ((short)(1));
            this.dtgBarGraph1.DevMaxValue = "100";
            this.dtgBarGraph1.DevMinValue = "0";
            this.dtgBarGraph1.DisplayMode = DTGBarGraph.EnumDisplayMode.DisplayAsBeam;
            this.dtgBarGraph1.EnableCycleValue = true;
            this.dtgBarGraph1.HiHiValue = "";
            this.dtgBarGraph1.HiValue = "";
            this.dtgBarGraph1.Location = new System.Drawing.Point(9, 10);
            this.dtgBarGraph1.LoLoValue = "";
            this.dtgBarGraph1.LoValue = "";
            this.dtgBarGraph1.Name = "dtgBarGraph1";
            this.dtgBarGraph1.NeedleWidth = 30;
            this.dtgBarGraph1.ObjectNameHiHiLim = "";
            this.dtgBarGraph1.ObjectNameHiLim = "";
            this.dtgBarGraph1.ObjectNameLoLim = "";
            this.dtgBarGraph1.ObjectNameLoLoLim = "";
            this.dtgBarGraph1.ObjectNameMax = "";
            this.dtgBarGraph1.ObjectNameMin = "";
            this.dtgBarGraph1.ObjectNameStatus = "";
            this.dtgBarGraph1.ObjectNameUnit = "";
            this.dtgBarGraph1.ObjectNameValue = "";
            this.dtgBarGraph1.RegisterStatus = false;
            this.dtgBarGraph1.Size = new System.Drawing.Size(373, 116);
            this.dtgBarGraph1.Status = "";
            this.dtgBarGraph1.StatusType = DRAVEVIO.DTM500.Library.enmStatusType.Expanded;
            this.dtgBarGraph1.TabIndex = 3;
            this.dtgBarGraph1.ToolTipTextID = "";
            this.dtgBarGraph1.Unit = "";
            this.dtgBarGraph1.Value = "0";
            this.dtgBarGraph1.VisibleLimit = true;
            this.dtgBarGraph1.VisiblePercent = true;
            this.dtgBarGraph1.VisibleScale = true;
            this.dtgBarGraph1.VisibleValue = true;
            this.dtgBarGraph1.VisibleZoom = true;
            this.dtgBarGraph1.ZeroPoint = DTGBarGraph.EnumZeroPoint.ZeroOnMinValue;
            this.dtgBarGraph1.ZeroValue = "0";
            this.dtgBarGraph1.ZoomMaxValue = "";
            this.dtgBarGraph1.ZoomMinValue = "";
            this.dtgBarGraph1.ZoomState = false;
            // 
            // grpBargraph
            // 
            this.grpBargraph.Controls.Add(this.dtgBarGraph1);
            this.grpBargraph.Controls.Add(this.lblSel);
            this.grpBargraph.Controls.Add(this.cmbBarGraph);
            this.grpBargraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBargraph.Location = new System.Drawing.Point(0, 0);
            this.grpBargraph.Name = "grpBargraph";
            this.grpBargraph.Size = new System.Drawing.Size(388, 194);
            this.grpBargraph.TabIndex = 4;
            this.grpBargraph.TabStop = false;
            this.grpBargraph.MouseHover += new System.EventHandler(this.grpBargraph_MouseHover);
            // 
            // DTGDynBarGraph
            // 
            this.Controls.Add(this.grpBargraph);
            this.Name = "DTGDynBarGraph";
            this.Size = new System.Drawing.Size(388, 194);
            this.Load += new System.EventHandler(this.DTGDynBarGraph_Load);
            this.Resize += new System.EventHandler(this.DTGDynBarGraph_Resize);
            this.grpBargraph.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Eventhandling
		private void DTGDynBarGraph_Load(object sender, System.EventArgs e)
		{
            try
            {
                // dsBarGraph is static, so each instance keeps its own set in dsOwnBarGraph and
                // puts it back into dsBarGraph before reading from it.
                dsBarGraph = new DataSet();
                dsOwnBarGraph = dsBarGraph;
                // With no property sets the table is never created, so FillCombo adds no items and
                // only sets the label.
                if (arrDynaPropertyList.Count > 0)
                {
                    dsBarGraph.Clear();
                    if (dsBarGraph.Tables.Count == 0)
                    {
                        DataTable myTable = new DataTable();
                        dsBarGraph.Tables.Add(myTable);
                    }
                    // One row per property, in the order of ColumnNames; row r of column j holds
                    // property r of entry j.
                    for (int i = 0; i < MAX_PROP; i++)
                    {
                        dsBarGraph.Tables[0].Rows.Add();
                    }
                    for (int j = 0; j < arrDynaPropertyList.Count; j++)
                    {
                        // Columns are named by their index ("0", "1", ...) and are added only
                        // until there is one per list entry.
                        if (dsBarGraph.Tables[0].Columns.Count < arrDynaPropertyList.Count)
                        {
                            dsBarGraph.Tables[0].Columns.Add(j.ToString(), Type.GetType("System.String"));
                        }
                        DTGDynProperties objPropInit = new DTGDynProperties();
                        objPropInit = (DTGDynProperties)arrDynaPropertyList[j];
                        dsBarGraph.Tables[0].Rows[0][j] = objPropInit.CaptionID;
                        dsBarGraph.Tables[0].Rows[1][j] = objPropInit.ObjectNameValue;
                        dsBarGraph.Tables[0].Rows[2][j] = objPropInit.ObjectNameStatus;
                        dsBarGraph.Tables[0].Rows[3][j] = objPropInit.ObjectNameUnit;
                        dsBarGraph.Tables[0].Rows[4][j] = objPropInit.ObjectNameMin;
                        dsBarGraph.Tables[0].Rows[5][j] = objPropInit.ObjectNameMax;
                        dsBarGraph.Tables[0].Rows[6][j] = objPropInit.ObjectNameLoLim;
                        dsBarGraph.Tables[0].Rows[7][j] = objPropInit.ObjectNameLoLoLim;
                        dsBarGraph.Tables[0].Rows[8][j] = objPropInit.ObjectNameHiLim;
                        dsBarGraph.Tables[0].Rows[9][j] = objPropInit.ObjectNameHiHiLim;
                        dsBarGraph.Tables[0].Rows[MIN_DIF][j] = objPropInit.EnableCycleValue;
                        dsBarGraph.Tables[0].Rows[11][j] = objPropInit.CycleTimeValue;
                        dsBarGraph.Tables[0].Rows[12][j] = objPropInit.ToolTipTextID;
                        dsBarGraph.Tables[0].Rows[13][j] = objPropInit.ZeroPoint;
                        dsBarGraph.Tables[0].Rows[14][j] = objPropInit.ZeroValue;
                        dsBarGraph.Tables[0].Rows[15][j] = objPropInit.DisplayMode;
                    }
                }
                FillCombo();
            }
            catch (NullReferenceException)
            {
            }
		}

		/// <summary>
		/// Sizes the combo box to its widest item by selecting each item in turn and measuring its
		/// text. Each selection raises SelectedIndexChanged, so Combo1_Click calls RegisterNew for
		/// every item, and the last item stays selected. Example: items 80 and 150 pixels wide
		/// leave the floor of 100 alone, then raise it to 160, giving a width of 180.
		/// </summary>
		private void AutoWidthComboBox()
		{
			try
			{
				double intLen = 100;
				Graphics g = this.CreateGraphics();	
			
				for (int i = 0; i < this.cmbBarGraph.Items.Count; i ++)
				{
					this.cmbBarGraph.SelectedIndex = i;
					SizeF size = g.MeasureString(this.cmbBarGraph.Text, this.cmbBarGraph.Font);
					if (intLen < size.Width)
					{
						intLen = size.Width + 10;
					}
				}
			
				this.cmbBarGraph.Width = Convert.ToInt32(intLen + 20);
			} 
			catch ( NullReferenceException)
			{
			}
		}

        private void FillCombo()
        {
            try
            {
                int intIndex = 0;
                dsBarGraph = dsOwnBarGraph;
                if (dsBarGraph.Tables.Count > 0)
                {
                    // Starts at column 1, so combo index k maps to table column k+1, the same
                    // offset RegisterNew uses.
                    for (intIndex = 1; intIndex <= dsBarGraph.Tables[0].Columns.Count - 1; intIndex++)
                    {
                        cmbBarGraph.Items.Add(TextFromID(dsBarGraph.Tables[0].Rows[0][intIndex].ToString()));
                    }
                    // Selects the first set only when a column besides column 0 exists; otherwise
                    // nothing is selected.
                    if (dsBarGraph.Tables[0].Columns.Count > 1)
                    {
                        cmbBarGraph.SelectedIndex = 0;
                        RegisterNew(cmbBarGraph.SelectedIndex);
                    }
                    else { cmbBarGraph.SelectedIndex = -1; }
                    // Recorded before AutoWidthComboBox, which moves the selection again.
                    intOldValueCombo = cmbBarGraph.SelectedIndex;
                    AutoWidthComboBox();
                }
                // Replaces the text set in the constructor with the parent's resource text, which
                // is empty while no parent is set.
                lblSel.Text = TextFromID("DTGDyna_Selection");
            }
            catch (NullReferenceException ex)
            {
                objDlg.DTGErrorMsg(this.Name, SeverityLevel.Critical, ex.Message + "\n" + ex.StackTrace+
                    "Fill Combo ");
            }
        }

		/// <summary>
		/// Wired to both Click and SelectedIndexChanged. Comparing with intOldValueCombo keeps a
		/// click without a new selection from re-applying the same set, and index -1 (a cleared
		/// list) is ignored.
		/// </summary>
		private void Combo1_Click(object _sender, System.EventArgs _e1)
		{
            if (intOldValueCombo != cmbBarGraph.SelectedIndex)
            {
                intOldValueCombo = (short)cmbBarGraph.SelectedIndex;
                if (cmbBarGraph.SelectedIndex != -1)
                {
                    RegisterNew(cmbBarGraph.SelectedIndex);
                }
            }
		}
        
		/// <summary>
		/// Applies property set New_Index to the inner graph. It unregisters the graph, copies each
		/// row's value from column New_Index+1 onto the property named in column 0 of that row,
		/// re-registers, and lays the control out again. Example: New_Index 0 reads column 1, the
		/// first column after the name column.
		/// </summary>
		private void RegisterNew(int New_Index)
		{
            try
            {
                int intIndex = 0;
                dsBarGraph = dsOwnBarGraph;
                objBarGraph = dtgBarGraph1;

                objBarGraph.UnRegister();
                Type typInfo = null;
                System.Reflection.PropertyInfo myPropInfo = null;
                for (intIndex = 0; intIndex <= dsBarGraph.Tables[0].Rows.Count - 1; intIndex++)
                {
                    typInfo = dtgBarGraph1.GetType();
                    // GetProperty returns null for a name the graph lacks, and the SetValue call
                    // then throws the NullReferenceException handled below.
                    myPropInfo = typInfo.GetProperty(dsBarGraph.Tables[0].Rows[intIndex][0].ToString());

                    // These two values are stored as text and converted to Int16 before
                    // assignment.
                    if (dsBarGraph.Tables[0].Rows[intIndex][0].ToString() == "CycleTimeValue" | dsBarGraph.Tables[0].Rows[intIndex][0].ToString() == "ZeroPoint")
                    {
                        myPropInfo.SetValue(dtgBarGraph1, Convert.ToInt16(dsBarGraph.Tables[0].Rows[intIndex][New_Index + 1]), null);
                    }
                    else if (dsBarGraph.Tables[0].Rows[intIndex][0].ToString() == "DisplayMode")
                    {
                        // Any text other than the two mode names leaves DisplayMode unchanged.
                        if (dsBarGraph.Tables[0].Rows[intIndex][New_Index + 1].ToString() == "DisplayAsBeam")
                        {
                            myPropInfo.SetValue(dtgBarGraph1, DTGBarGraph.EnumDisplayMode.DisplayAsBeam, null);
                        }
                        else if (dsBarGraph.Tables[0].Rows[intIndex][New_Index + 1].ToString() == "DisplayAsNeedle")
                        {
                            myPropInfo.SetValue(dtgBarGraph1, DTGBarGraph.EnumDisplayMode.DisplayAsNeedle, null);
                        }
                    }
                    else if (dsBarGraph.Tables[0].Rows[intIndex][0].ToString() == "EnableCycleValue")
                    {
                        // Zero turns the cyclic value off; any other number turns it on.
                        if (Convert.ToInt16(dsBarGraph.Tables[0].Rows[intIndex][New_Index + 1]) == 0)
                        {
                            myPropInfo.SetValue(dtgBarGraph1, false, null);
                        }
                        else
                        {
                            myPropInfo.SetValue(dtgBarGraph1, true, null);
                        }
                    }
                    else if (dsBarGraph.Tables[0].Rows[intIndex][0].ToString() == "CaptionID")
                    {
                        // The row holds a resource ID, so the looked-up text goes to
                        // BarGraphCaption rather than to the CaptionID property.
                        System.Reflection.PropertyInfo myPropInfo2 = typInfo.GetProperty("BarGraphCaption");
                        myPropInfo2.SetValue(dtgBarGraph1, TextFromID(dsBarGraph.Tables[0].Rows[intIndex][New_Index + 1].ToString()), null);
                    }
                    else
                    {
                        myPropInfo.SetValue(dtgBarGraph1, dsBarGraph.Tables[0].Rows[intIndex][New_Index + 1], null);
                    }
                }

                // Re-registration needs both the item manager from Register and the parent from
                // IRegUnregister.Register.
                if (objMyAppletItemManager != null && objParent != null)
                    objBarGraph.Register(objMyAppletItemManager, objParent);

                // Layout must run on the thread that owns the control, so calls from another
                // thread post it with BeginInvoke.
                if (InvokeRequired)
                {
                    MethodInvoker objDelReg = delegate()
                    {
                        ControlResize();
                    };
                    BeginInvoke(objDelReg);
                }
                else
                {
                    ControlResize();
                }
            }
            catch (NullReferenceException ex)
            {
                if (objDlg != null) objDlg.DTGErrorMsg(this.Name, SeverityLevel.Critical, ex.Message);
            }
            catch (IndexOutOfRangeException ex1)
            {
                if (objDlg != null) objDlg.DTGErrorMsg(this.Name, SeverityLevel.Critical, ex1.Message);
            }
		}
        
        
		/// <summary>
		/// Fills ColumnNames with the 16 property names, in the same order as the rows Load writes,
		/// then fills the matching defaults; slot 16 of each array stays null.
		/// </summary>
		private void InitializeProperties()
		{
			// Initialize table for bar graphs
			Array.Copy(new[]
			{"CaptionID", 
			"ObjectNameValue", 
			"ObjectNameStatus", 
			"ObjectNameUnit", 
			"ObjectNameMin", 
			"ObjectNameMax", 
			"ObjectNameLoLim", 
			"ObjectNameLoLoLim", 
			"ObjectNameHiLim", 
			"ObjectNameHiHiLim", 
			"EnableCycleValue", 
			"CycleTimeValue", 
			"ToolTipTextID", 
			"ZeroPoint", 
			"ZeroValue", 
			"DisplayMode"}, strDefColumns, MAX_PROP);
			FillArray();
		}

		/// <summary>
		/// Defaults line up index by index with strDefColumns.
		/// </summary>
		private void FillArray()
		{
			Array.Copy(new[]
			{"-1", //CaptionID
			"", //ObjectNameValue
			"", //ObjectNameStatus
			"", //ObjectNameUnit
			"", //ObjectNameMin
			"", //ObjectNameMax
			"", //ObjectNameLoLim
			"", //ObjectNameLoLoLim
			"", //ObjectNameHiLim
			"", //ObjectNameHiHiLim
			"1", //EnableCycleValue
			"1", //CycleTimeValue
			"-1", //ToolTipTextID
			"1", //ZeroPoint
			"0", //ZeroValue						
			"DisplayAsBeam"}, strDefProperty, MAX_PROP);
		}

		private void Initialize()
		{
			
			// -1 marks no selection, so any real index chosen next counts as a change.
			intOldValueCombo = -1;
		}

		/// <summary>
		/// Same thread handling as at the end of RegisterNew.
		/// </summary>
		private void DTGDynBarGraph_Resize(object sender, System.EventArgs e)
		{
			if (InvokeRequired)
			{
				MethodInvoker objDelReg = delegate()
				{
					ControlResize();
				};
				BeginInvoke(objDelReg);
			}
			else
			{
				ControlResize();
			}
		}

		/// <summary>
		/// Places the graph at the top-left at full control width, the label 5 pixels below it, and
		/// the combo 20 pixels below the label's top at x 10. Example: a graph height of 116 gives
		/// label top 121 and combo top 141. The label copies the combo's Left before the combo
		/// moves, so it lines up at 10 from the second call on.
		/// </summary>
		private void ControlResize()
		{
			dtgBarGraph1.Top = 0;
			dtgBarGraph1.Left = 0;
			dtgBarGraph1.Width = this.Width;

			lblSel.Top = dtgBarGraph1.Height + 5;
			lblSel.Left = cmbBarGraph.Left;
			cmbBarGraph.Top = lblSel.Top + MIN_DIF + MIN_DIF;
			cmbBarGraph.Left = MIN_DIF;
		}
		#endregion

		#region CustomMethods
		/// <summary>
		/// Returns the resource text for an ID, or an empty string when the ID is empty or no
		/// parent is known yet.
		/// </summary>
		private string TextFromID(string Index)
		{
			string result = string.Empty;
			if (!(string.IsNullOrEmpty(Index) | objParent == null))
			{
				result = objParent.GetTextFromResource(Index);
			}
			return result;
		}
		/// <summary>
		/// Only stores the item manager for later use by RegisterNew, and always reports S_OK.
		/// </summary>
		public GeneralCodes Register(IAppletItemManager clsAppletItemManager)
		{
			objMyAppletItemManager = clsAppletItemManager;
			return GeneralCodes.S_OK;
		}
		/// <summary>
		/// Empties the selection list, then unregisters the inner graph if RegisterNew has already
		/// bound it.
		/// </summary>
		public GeneralCodes UnRegister()
		{
			cmbBarGraph.Items.Clear();
			if (objBarGraph == null) return GeneralCodes.S_OK;
			return objBarGraph.UnRegister();			
		}

		/// <summary>
		/// Empty override, so calling Refresh on this control does nothing instead of the base
		/// repaint.
		/// </summary>
		public override void Refresh()
		{
		}

		/// <summary>
		/// Same lookup as TextFromID, used for the tooltip text.
		/// </summary>
		private string LoadResString(string strResourceName)
		{
            string functionReturnValue = "";
            try
            {
                if (objParent != null)
                {
                    functionReturnValue = objParent.GetTextFromResource(strResourceName);
                }
            }
            catch (NullReferenceException ex)
            {
                objDlg.DTGErrorMsg(this.Name, SeverityLevel.Critical, ex.Message);
            }
            return functionReturnValue;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Serialized by content so the designer writes out the list items; assigning null is
		/// ignored.
		/// </summary>
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content), Browsable(false)]
		public System.Collections.ArrayList DynaPropertyList
		{
			get { return this.arrDynaPropertyList; }
			set {
				if (!(value == null | object.ReferenceEquals(value, null))) {
					this.arrDynaPropertyList = value; }
			}
		}

		/// <summary>
		/// Its value is whatever the property-page form reports through clsPropPagesBarGraph.
		/// </summary>
		[System.ComponentModel.Category("Property Page"), System.ComponentModel.Description("Property Pages"), System.ComponentModel.Browsable(true), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content), Editor(typeof(clsPropPagesBarGraph), typeof(UITypeEditor))]
		public int PropertyPages
		{
			get { return intResult; }
			set { intResult = value; }
		}

		[Browsable(false)]
		public string[] ColumnNames
		{
			get { return strDefColumns; }
		}

		public string Typ
		{
			get { return SV4TYP; }
		}

		[Browsable(false)]
		public string[] DefProperty
		{
			get { return strDefProperty; }
		}


		/// <summary>
		/// Setting an ID stores its resolved text, which the getter returns; nothing changes when
		/// the ID is empty or no parent is set.
		/// </summary>
		public string GetTextFromResource
		{
			get	{ return strGetTextFromResource;}
			set	{ if (!(string.IsNullOrEmpty(value) | objParent == null))
				{
					this.strGetTextFromResource = objParent.GetTextFromResource(value.ToString());} }
		}

		/// <summary>
		/// Holds a resource ID; the text is looked up only when the mouse hovers.
		/// </summary>
		[Browsable(true)]
		public string ToolTipTextId
		{
			get { return strTextToolTip; }
			set	{ strTextToolTip = value; }
		}
		#endregion

		#region IRegUnreg
		bool IRegUnregister.CommitParameterChange()
		{
			return true;
		}

		DataState IRegUnregister.ControlDataChanged()
		{
			// Always reports INVALID_DATA_MODIFIED.
			DataState result = DataState.INVALID_DATA_MODIFIED;
			return result;
		}

		bool IRegUnregister.RefreshResourceString()
		{
			return true;
		}

		/// <summary>
		/// Records the parent for text lookups and lets DTGDynSets.Fill populate DynaPropertyList
		/// from the column names and defaults. It then stores the item manager.
		/// </summary>
		GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource parent)
		{
			objParent = parent;
			DTGDynSets.Fill(arrDynaPropertyList, strDefColumns, strDefProperty, clsAppletItemManager);
			return this.Register(clsAppletItemManager);
		}

		GeneralCodes IRegUnregister.UnRegister()
		{
			return this.UnRegister();
		}

		bool IRegUnregister.DiscardParameterChange()
		{
			return true;
		}
		#endregion

		#region Tooltip handle

		/// <summary>
		/// Shows the resource text for ToolTipTextId on the hovered control; no tooltip is set
		/// while the ID is empty.
		/// </summary>
		private void grpBargraph_MouseHover(object sender, System.EventArgs e)
		{
			if (!string.IsNullOrEmpty(strTextToolTip))
				toolTip.SetToolTip((Control)sender, this.LoadResString(strTextToolTip));
		}
		#endregion
	}
}

/// <summary>
/// Empty type whose assembly is where the ToolboxBitmap attribute looks for the bitmap resource.
/// </summary>
internal class resIcon
{
	public resIcon()
	{
	}
}

namespace DRAVEVIO.DTM500.Library
{
	using System.Windows.Forms.Design;
	using System.Windows.Forms;
	using System.Drawing.Design;
	using System.ComponentModel;
	
    /// <summary>
    /// Holds the fallback instance set by the DTGDynBarGraph constructor.
    /// </summary>
    public static class clsPropBargraph
    {
        public static DTGDynBarGraph objDTGDynBarGraph = null;
    }

	public class clsPropPagesBarGraph : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Opens the property-page form for the edited instance and returns the form's intResult as
		/// the new PropertyPages value. Without an editor service it returns null and shows
		/// nothing.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			frmPropPagesBarGraph objPropPages = new frmPropPagesBarGraph(context != null && context.Instance is DTGDynBarGraph ? (DTGDynBarGraph)context.Instance : clsPropBargraph.objDTGDynBarGraph);

			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)
				provider.GetService(typeof(IWindowsFormsEditorService));

			if (edSvc == null)
				return null;

            edSvc.ShowDialog(objPropPages);
			return objPropPages.intResult;
		}
	}//end class
}//end namespace

namespace DRAVEVIO.DTM500.Library
{
	using System.Collections;
	
    /// <summary>
    /// Values start at 1, so no member has the value 0.
    /// </summary>
    public enum enmZeroPoint
    {
        ZeroOnMinValue = 1,
        ZeroOnZeroValue = 2,
        ZeroOnMaxValue = 3
    }
} //end of root namespace
