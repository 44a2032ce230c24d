using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    #region Class
    [System.Drawing.ToolboxBitmap(typeof(resfinder), "DRAVEVIO.DTM500.Library.DTGDyna.bmp")]
    public class DTGDynDigital : UserControl, IRegUnregister
    {
        #region Definition Constants

        private const int CB_SETDROPPEDWIDTH = 352;
        private const int m_def_Enabled = 0;//Normal

        public static DataSet dsDigital = new DataSet();
        private DataSet dsOwnDigital = new DataSet();

        private const string SV4TYP = "&&SV4CONTROL&&";
        private const int MIN_DIF = 10;
        private const int MAX_PROP = 14;

        #endregion

        #region Definition private members

        private System.ComponentModel.IContainer components;

        //COM clients requesting service from COM servers
        private IResourceServer objReServer;
        private IResource objParent;

        //Controls
        internal Dlg objDlg;

        private string strGetTextFromResource;
        private GroupBox grpDigital;
        private DTGDigital dtgDigital1;
        private IRegUnregister objDigital;
        private int intResult;

        System.Windows.Forms.ToolTip toolTip = null;
        String strTextToolTip;

        #endregion
        #region Definition public members

        private System.Windows.Forms.ComboBox cmbDigital = null;
        
        private System.Windows.Forms.Label lblSel = null;

        private string[] strDefProperty = new string[MAX_PROP + 1];
        private string[] strDefColumns = new string[MAX_PROP + 1];

        private int intOldValueCombo = 0;

        private IAppletItemManager objMyAppletItemManager = null;

        private ArrayList arrDynaPropertyList = new ArrayList(20);

        #endregion

        #region Constructor

        public DTGDynDigital()
        {
            // The most recently constructed instance is the one stored in this static field.
            clsPropDigital.objDTGDynDigital = this;

            InitializeComponent();
            objDlg = new Dlg();

            objReServer = new ResourceServer();

            InitializeProperties();

            Enabled = true;
            cmbDigital.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Regular);

            lblSel.Text = objReServer.GetString("DTGDyna_Selection");
        }

        #endregion
        #region Destructor

        #endregion
        #region Methods for private GUI handling

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmbDigital = new System.Windows.Forms.ComboBox();
            this.lblSel = new System.Windows.Forms.Label();
            this.grpDigital = new System.Windows.Forms.GroupBox();
            this.dtgDigital1 = new DTGDigital();
            this.grpDigital.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbDigital
            // 
            this.cmbDigital.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDigital.Location = new System.Drawing.Point(8, 129);
            this.cmbDigital.Name = "cmbDigital";
            this.cmbDigital.Size = new System.Drawing.Size(150, 21);
            this.cmbDigital.TabIndex = 1;
            this.cmbDigital.SelectedIndexChanged += new System.EventHandler(this.Combo1_Click);
            this.cmbDigital.Click += new System.EventHandler(this.Combo1_Click);
            // 
            // lblSel
            // 
            this.lblSel.Location = new System.Drawing.Point(20, 108);
            this.lblSel.Name = "lblSel";
            this.lblSel.Size = new System.Drawing.Size(65, 17);
            this.lblSel.TabIndex = 4;
            this.lblSel.Text = "&Selection";
            // 
            // grpDigital
            // 
            this.grpDigital.Controls.Add(this.cmbDigital);
            this.grpDigital.Controls.Add(this.lblSel);
            this.grpDigital.Controls.Add(this.dtgDigital1);
            this.grpDigital.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDigital.Location = new System.Drawing.Point(0, 0);
            this.grpDigital.Name = "grpDigital";
            this.grpDigital.Size = new System.Drawing.Size(379, 156);
            this.grpDigital.TabIndex = 7;
            this.grpDigital.TabStop = false;
            this.grpDigital.MouseHover += new System.EventHandler(this.grpDigital_MouseHover);
            // 
            // dtgDigital1
            // 
            this.dtgDigital1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dtgDigital1.CaptionID = "";
            this.dtgDigital1.CycleTimeValue = ((short)(1));
            this.dtgDigital1.DevMaxValue = "";
            this.dtgDigital1.DevMinValue = "";
            this.dtgDigital1.DigitalCaption = "Indicator borders";
            this.dtgDigital1.EnableCycleValue = true;
            this.dtgDigital1.FormatValue = "###UUUUUUUUUU";
            this.dtgDigital1.HiHiValue = "";
            this.dtgDigital1.HiValue = "";
            this.dtgDigital1.Location = new System.Drawing.Point(9, 10);
            this.dtgDigital1.LoLoValue = "";
            this.dtgDigital1.LoValue = "";
            this.dtgDigital1.Name = "dtgDigital1";
            this.dtgDigital1.ObjectNameHiHiLim = "";
            this.dtgDigital1.ObjectNameHiLim = "";
            this.dtgDigital1.ObjectNameLoLim = "";
            this.dtgDigital1.ObjectNameLoLoLim = "";
            this.dtgDigital1.ObjectNameMax = "";
            this.dtgDigital1.ObjectNameMin = "";
            this.dtgDigital1.ObjectNameStatus = "";
            this.dtgDigital1.ObjectNameUnit = "";
            this.dtgDigital1.ObjectNameValue = "";
            this.dtgDigital1.RegisterStatus = false;
            this.dtgDigital1.Size = new System.Drawing.Size(366, 75);
            this.dtgDigital1.Status = "";
            this.dtgDigital1.StatusType = DRAVEVIO.DTM500.Library.enmStatusType.Expanded;
            this.dtgDigital1.TabIndex = 6;
            this.dtgDigital1.ToolTipTextID = "";
            this.dtgDigital1.Unit = "";
            this.dtgDigital1.Value = "0";
            this.dtgDigital1.VisibleLimit = true;
            // 
            // DTGDynDigital
            // 
            this.Controls.Add(this.grpDigital);
            this.Name = "DTGDynDigital";
            this.Size = new System.Drawing.Size(379, 156);
            this.Load += new System.EventHandler(this.DTGDynDigital_Load);
            this.Resize += new System.EventHandler(this.DTGDynDigital_Resize);
            this.grpDigital.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void AutoWidthComboBox()
        {
            try
            {
                double dblMaxWidth = 100;
                System.Drawing.Graphics g = this.CreateGraphics();

                for (int i = 0; i < cmbDigital.Items.Count; i++)
                {
                    // The text is measured through Text, so each item is selected in turn. Every
                    // selection raises SelectedIndexChanged.
                    cmbDigital.SelectedIndex = i;
                    System.Drawing.SizeF s = g.MeasureString(cmbDigital.Text, cmbDigital.Font);
                    if (dblMaxWidth < s.Width)
                    {
                        // Width starts at 100 and grows to the widest text plus 10; the +20 below
                        // adds room for the drop-down button. A widest text of 150 gives 180, and
                        // all shorter texts give 120.
                        dblMaxWidth = (s.Width + 10);
                    }
                }

                //Resize the width of the combo dependent on the string
                cmbDigital.Width = Convert.ToInt32(dblMaxWidth + 20);
                return;
            }
            catch (NullReferenceException exc)
            {
                objDlg.DTGErrorMsg(Name, SeverityLevel.Alert, exc.Message);
            }
        }

        private void FillCombo()
        {
            #region Methods

            try
            {
            // (start - index = 1)  column 0 is "-1"  caption to display for cmd button
            // so index 1 will cover the first two chars so we can display 3-9 columns in the combobox

                int intRow = 0;
                dsDigital = dsOwnDigital;

                if (dsDigital.Tables.Count > 0)
                {
                    intRow = 1;

                    // Despite its name, intRow walks columns here. Column 0 is never offered, so
                    // combo index i maps to column i + 1, matching New_Index + 1 in RegisterNew.
                    while (intRow <= (dsDigital.Tables[0].Columns.Count - 1))
                    {
                        cmbDigital.Items.Add(TextFromID(dsDigital.Tables[0].Rows[0][intRow].ToString()));
                        intRow++;
                    }

                    // More than one column means at least one selectable set exists.
                    if (dsDigital.Tables[0].Columns.Count > 1)
                    {
                        // intOldValueCombo is still 0 at this point, so the SelectedIndexChanged
                        // raised here does nothing in Combo1_Click, and the first set is applied
                        // by the explicit call below.
                        cmbDigital.SelectedIndex = 0;

                        RegisterNew(cmbDigital.SelectedIndex);
                    }
                    else
                    {
                        cmbDigital.SelectedIndex = -1;
                    }

                    intOldValueCombo = cmbDigital.SelectedIndex;

                    AutoWidthComboBox();
                }

                // This replaces the caption set in the constructor, and it is empty while no
                // parent is registered.
                lblSel.Text = TextFromID("DTGDyna_Selection");
            }

            catch (NullReferenceException exc)
            {
                objDlg.DTGErrorMsg(Name, SeverityLevel.Alert, exc.Message);
            }
            #endregion

        }
        private void Combo1_Click(object _sender, EventArgs _e1)
        {
            #region Methods

                // Click and SelectedIndexChanged both arrive here. This check keeps a click on the
                // already selected set from unregistering and reapplying it.
                if (intOldValueCombo != cmbDigital.SelectedIndex)
                {
                    intOldValueCombo = (short)cmbDigital.SelectedIndex;


                        // -1 means nothing is selected, and there is no column to read for it.
                        if(cmbDigital.SelectedIndex != (-1))
                        {
                            RegisterNew(cmbDigital.SelectedIndex);
                        }
                }
            #endregion

        }


        private void RegisterNew(int New_Index)
        {
            #region Methods

            try
            {
                int intRow = 0;
                dsDigital = dsOwnDigital;

                objDigital = dtgDigital1;
                // The reading is unregistered before its object names change. It is registered
                // again only once both a manager and a parent have been supplied through
                // IRegUnregister.Register.
                objDigital.UnRegister();

                Type objType = null;
                PropertyInfo objPropInfo = null;

                while (intRow <= dsDigital.Tables[0].Rows.Count - 1)
                {
                    objType = dtgDigital1.GetType();

                    // Each row names its target property in column 0, so the first
                    // DynaPropertyList entry must carry DTGDigital property names rather than
                    // values. An unknown name leaves objPropInfo null, and the
                    // NullReferenceException skips the remaining rows and the Register call below.
                    objPropInfo = objType.GetProperty(dsDigital.Tables[0].Rows[intRow][0].ToString());
                    if (dsDigital.Tables[0].Rows[intRow][0].ToString() == "CycleTimeValue")
                    {
                        objPropInfo.SetValue(dtgDigital1, Convert.ToInt16(dsDigital.Tables[0].Rows[intRow][New_Index + 1]), null);
                    }
                    else if (dsDigital.Tables[0].Rows[intRow][0].ToString() == "VisibleLimit")
                    {
                        // Any non-zero number counts as true, so the default "-1" turns the limits
                        // on and "0" turns them off.
                        if (Convert.ToInt16(dsDigital.Tables[0].Rows[intRow][New_Index + 1]) == 0)
                        {
                            objPropInfo.SetValue(dtgDigital1, false, null);
                        }
                        else
                        {
                            objPropInfo.SetValue(dtgDigital1, true, null);
                        }
                    }
                    else if (dsDigital.Tables[0].Rows[intRow][0].ToString() == "EnableCycleValue")
                    {
                        if (Convert.ToInt16(dsDigital.Tables[0].Rows[intRow][New_Index + 1]) == 0)
                        {
                            objPropInfo.SetValue(dtgDigital1, false, null);
                        }
                        else
                        {
                            objPropInfo.SetValue(dtgDigital1, true, null);
                        }
                    }
                    else if (dsDigital.Tables[0].Rows[intRow][0].ToString() == "CaptionID")
                    {
                        PropertyInfo objPropInfo1 = objType.GetProperty("DigitalCaption");
                        objPropInfo1.SetValue(dtgDigital1, TextFromID(dsDigital.Tables[0].Rows[intRow][New_Index + 1].ToString()), null);
                    }
                    else
                    {
                        objPropInfo.SetValue(dtgDigital1, dsDigital.Tables[0].Rows[intRow][New_Index + 1], null);
                    }

                    intRow++;
                }


                if ((objMyAppletItemManager != null) && (objParent != null))
                    objDigital.Register(objMyAppletItemManager, objParent);

                // Marshals the relayout onto the UI thread when called from another thread.
                if (this.InvokeRequired)
                {
                    MethodInvoker del1 = new MethodInvoker(() =>
                    {
                        ControlResize();
                    }
                  );
                    BeginInvoke(del1);
                }
                else
                {
                    ControlResize();
                }
            }
            catch (NullReferenceException exc)
            {
                if (objDlg != null) objDlg.DTGErrorMsg(Name, SeverityLevel.Alert, exc.Message); 
            }
            catch (IndexOutOfRangeException exc1)
            {
                if (objDlg != null) objDlg.DTGErrorMsg(Name, SeverityLevel.Alert, exc1.Message);
            }

            #endregion

        }

        private void InitializeProperties()
        {
            #region Methods

            // The index order must match the row order written in DTGDynDigital_Load and the
            // defaults in FillArray.
            strDefColumns[0] = "CaptionID";
            strDefColumns[1] = "ObjectNameValue";
            strDefColumns[2] = "ObjectNameStatus";
            strDefColumns[3] = "ObjectNameUnit";
            strDefColumns[4] = "ObjectNameMin";
            strDefColumns[5] = "ObjectNameMax";
            strDefColumns[6] = "ObjectNameLoLim";
            strDefColumns[7] = "ObjectNameLoLoLim";
            strDefColumns[8] = "ObjectNameHiLim";
            strDefColumns[9] = "ObjectNameHiHiLim";
            strDefColumns[10] = "EnableCycleValue";
            strDefColumns[11] = "CycleTimeValue";
            strDefColumns[12] = "ToolTipTextID";
            strDefColumns[13] = "FormatValue";
            strDefColumns[14] = "VisibleLimit";
         
            FillArray();

            #endregion
        }

        private void FillArray()
        {
            #region Methods

            // The entry at each index is the default for the column of the same index in
            // strDefColumns. "-1" in the flag rows reads as true in RegisterNew.
            strDefProperty[0] = "-1";
            strDefProperty[1] = "";
            strDefProperty[2] = "";
            strDefProperty[3] = "";
            strDefProperty[4] = "";
            strDefProperty[5] = "";
            strDefProperty[6] = "";
            strDefProperty[7] = "";
            strDefProperty[8] = "";
            strDefProperty[9] = "";
            strDefProperty[10] = "1";
            strDefProperty[11] = "1";
            strDefProperty[12] = "-1";
            strDefProperty[13] = "###UUUUUUUUUU";
            strDefProperty[14] = "-1";

            #endregion
        }
        private void Initialize()
        {
            intOldValueCombo = -1;
        }

        private string TextFromID(string Index)
        {
            #region Function handling
            string objText = string.Empty;

            // An empty string is returned while no parent is registered, so captions filled before
            // Register appear blank.
            if ((!String.IsNullOrEmpty(Index)) && (objParent != null))
            {
                objText = objParent.GetTextFromResource(Index);
            }

            return objText;
            #endregion
        }

        private void DTGDynDigital_Resize(object sender, System.EventArgs e)
        {
            // Marshals the relayout onto the UI thread when called from another thread.
            if (this.InvokeRequired)
            {
                MethodInvoker del1 = new MethodInvoker(() =>
                {
                    ControlResize();
                }
              );
                BeginInvoke(del1);
            }
            else
            {
                ControlResize();
            }
        }

        private void ControlResize()
        {
            dtgDigital1.Top = 0;
            dtgDigital1.Left = 0;
            dtgDigital1.Width = this.Width;
            // This uses the label's current Top before moving it, so the layout is stable: with
            // the label at 108, the reading gets height 98, the label returns to 108 and the combo
            // sits at 125.
            dtgDigital1.Height = lblSel.Top - MIN_DIF;

            lblSel.Top = dtgDigital1.Height + MIN_DIF;
            lblSel.Left = 8;

            cmbDigital.Top = lblSel.Top + lblSel.Height;
            cmbDigital.Left = lblSel.Left;
        }

        #endregion
        #region Event handler

        private void DTGDynDigital_Load(object sender, System.EventArgs e)
        {
            #region Methods


            try
            {

                // The table is rebuilt from DynaPropertyList on every Load: rows are properties in
                // strDefColumns order (15 = MAX_PROP + 1) and columns are entries. dsDigital is
                // static, so each instance keeps its own set in dsOwnDigital and puts it back into
                // dsDigital before reading from it.
                dsDigital = new DataSet();
                dsOwnDigital = dsDigital;

                if (arrDynaPropertyList.Count > 0)
                {
                    dsDigital.Clear();

                    if (dsDigital.Tables.Count == 0)
                    {
                        DataTable dataTable1 = new DataTable();
                        dsDigital.Tables.Add(dataTable1);

                    }

                    int intRow = 0;


                    while (intRow < 15)
                    {
                        dsDigital.Tables[0].Rows.Add();
                        intRow++;
                    }

                    int intCol = 0;

                    while (intCol < arrDynaPropertyList.Count)
                    {
                        // One string column is added per list entry, named by its index ("0", "1",
                        // ...).
                        if (dsDigital.Tables[0].Columns.Count < (arrDynaPropertyList.Count))
                            dsDigital.Tables[0].Columns.Add(intCol.ToString(), Type.GetType("System.String"));

                        DTGDynProperties objDynaProp = new DTGDynProperties();

                        objDynaProp = (DTGDynProperties)arrDynaPropertyList[intCol];

                        dsDigital.Tables[0].Rows[0][intCol] = objDynaProp.CaptionID;
                        dsDigital.Tables[0].Rows[1][intCol] = objDynaProp.ObjectNameValue;
                        dsDigital.Tables[0].Rows[2][intCol] = objDynaProp.ObjectNameStatus;
                        dsDigital.Tables[0].Rows[3][intCol] = objDynaProp.ObjectNameUnit;
                        dsDigital.Tables[0].Rows[4][intCol] = objDynaProp.ObjectNameMin;
                        dsDigital.Tables[0].Rows[5][intCol] = objDynaProp.ObjectNameMax;
                        dsDigital.Tables[0].Rows[6][intCol] = objDynaProp.ObjectNameLoLim;
                        dsDigital.Tables[0].Rows[7][intCol] = objDynaProp.ObjectNameLoLoLim;
                        dsDigital.Tables[0].Rows[8][intCol] = objDynaProp.ObjectNameHiLim;
                        dsDigital.Tables[0].Rows[9][intCol] = objDynaProp.ObjectNameHiHiLim;
                        dsDigital.Tables[0].Rows[10][intCol] = objDynaProp.EnableCycleValue;
                        dsDigital.Tables[0].Rows[11][intCol] = objDynaProp.CycleTimeValue;
                        dsDigital.Tables[0].Rows[12][intCol] = objDynaProp.ToolTipTextID;

                        dsDigital.Tables[0].Rows[13][intCol] = objDynaProp.FormatValue;
                        dsDigital.Tables[0].Rows[14][intCol] = objDynaProp.VisibleLimit;

                        intCol++;
                    }
                }

                FillCombo();
            }
            catch (NullReferenceException exc)
            {
                objDlg.DTGErrorMsg(Name, SeverityLevel.Alert, exc.Message);
            }
            #endregion

        }
        #endregion
        #region Properties

        #region Position sensitive properties

        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Browsable(false)]
        public ArrayList DynaPropertyList
        {
            get { return arrDynaPropertyList; }
            set
            {
                // A null value is ignored, so Load can always read Count.
                if (value != null)
                {
                    arrDynaPropertyList = value;
                }
            }
        }


        [System.ComponentModel.Browsable(true)]
        public String ToolTipTextId
        {
            get { return strTextToolTip; }
            set { strTextToolTip = value; }
        }
        #endregion

        #region IRegUnregister

        [System.ComponentModel.Category("Property Page")]
        [System.ComponentModel.Description("Property Pages")]
        [System.ComponentModel.Editor(typeof(clsPropPagesDigital), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Object PropertyPages
        {
            get { return intResult; }
            // The designer value must be an int, otherwise the cast throws.
            set { intResult = (int)value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string[] ColumnNames
        {
            get { return strDefColumns; }
        }

        public string Typ
        {
            get { return SV4TYP; }
        }

        [System.ComponentModel.Browsable(false)]
        public string[] DefProperty
        {
            get { return strDefProperty; }
        }

        public string GetTextFromResource
        {
            get { return strGetTextFromResource; }
            // The translated text is stored, not the key. The value is ignored when null or when
            // no parent is registered.
            set { if (!(value == null) && (objParent != null)) { strGetTextFromResource = objParent.GetTextFromResource(value.ToString()); } }
        }

        #endregion

        #endregion
        #region Members of IRegUnregister

        /// <summary>
        /// This stores only the manager; the parent needed for texts and re-registration comes
        /// through the IRegUnregister overload.
        /// </summary>
        public GeneralCodes Register(IAppletItemManager clsAppletItemManager)
        {
            #region Function handling
            objMyAppletItemManager = clsAppletItemManager;

            return 0;
            #endregion
        }

        public GeneralCodes UnRegister()
        {
            #region Function handling

            // objDigital is assigned only in RegisterNew.
            if (objDigital == null)
                return 0;
            return objDigital.UnRegister();
            #endregion
        }

        #endregion
        #region Utilities

        private string LoadResString(string strResourceName)
        {
            #region Methods

            string strResourceString = "";

            try
            {
                if (objParent != null)
                {
                    strResourceString = objParent.GetTextFromResource(strResourceName);
                }
            }
            catch (NullReferenceException exc)
            {
                objDlg.DTGErrorMsg(Name, SeverityLevel.Alert, exc.Message);
            }

            return strResourceString;

            #endregion
        }
        #endregion

        #region Members of IRegUnregister

        bool IRegUnregister.CommitParameterChange()
        {
            return true;
        }

        DataState IRegUnregister.ControlDataChanged()
        {
            DataState retVal;

            // This control holds no editable parameters, so it always reports no change.
            retVal = DataState.VALID_DATA_NOT_MODIFIED;

            return retVal;
        }

        bool IRegUnregister.RefreshResourceString()
        {
            return true;
        }

        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource parent)
        {
            objMyAppletItemManager = clsAppletItemManager;
            // The parent must be set before RegisterNew or TextFromID can reach resources.
            objParent = parent;
            DTGDynSets.Fill(arrDynaPropertyList, strDefColumns, strDefProperty, clsAppletItemManager);

            return this.Register(clsAppletItemManager);
        }

        GeneralCodes IRegUnregister.UnRegister()
        {
            return UnRegister();
        }

        bool IRegUnregister.DiscardParameterChange()
        {
            return true;
        }

        private void grpDigital_MouseHover(object sender, System.EventArgs e)
        {
            // ToolTipTextId is a resource key, looked up again on each hover.
            if (!String.IsNullOrEmpty(strTextToolTip))
                toolTip.SetToolTip((Control)sender, this.LoadResString(strTextToolTip));
        }
        #endregion
    }
    #endregion
}
#if REPEATED_CLASS // built from src/resfinder.cs
class resfinder { }
#endif
