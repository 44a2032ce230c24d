/*
 * Dialog that edits the bar graph's settings as a grid whose rows are settings and whose columns
 * are entries, column 0 holding the setting names. It loads from the static
 * DTGDynBarGraph.dsBarGraph dataset when that has a table, otherwise from the control's
 * ColumnNames and DefProperty. OK replaces that dataset and the control's DynaPropertyList with
 * the grid contents, mapping rows 0 to 15 onto DTGDynProperties, and Cancel closes without saving.
 * Every bar graph shares dsBarGraph because it is static. Helper holds one static resource server
 * for the type as a whole.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System;
    using System.Data;
    using System.Reflection;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmPropPagesBarGraph : System.Windows.Forms.Form
    {
        #region Conditional Symbols
        /// <summary>
        /// Maximum grid columns including the label column, so up to 19 entries.
        /// </summary>
        const int MAX_COLS = 20;
        #endregion
        #region Controls
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnDeleteRow;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnAddRow;
        private System.Windows.Forms.DataGridView grdBarGraph;
        #endregion
        #region Declarations
        /// <summary>
        /// Assigned first in the constructor, before ButtonNames reads it.
        /// </summary>
        private IResourceServer objReServer;
        /// <summary>
        /// Assigned in the constructor before InitializePropertyPage, whose catch block reports
        /// through it.
        /// </summary>
        internal Dlg objDlg;
        private DTGDynBarGraph dtgDynBarGraph1;
        #endregion
        #region Dispose
        protected override void Dispose( bool disposing )
        {
            if( disposing &&( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
        #region Designer generated code
        /// <summary>
        /// Captions set here are overwritten by ButtonNames; with AllowUserToAddRows off, entry
        /// columns change only through the Add and Delete buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDeleteRow = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnAddRow = new System.Windows.Forms.Button();
            this.grdBarGraph = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grdBarGraph).BeginInit();
            this.SuspendLayout();
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(140, 22);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 24);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(43, 22);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(81, 24);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Location = new System.Drawing.Point(282, 356);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(257, 71);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            //
            // btnDeleteRow
            //
            this.btnDeleteRow.Location = new System.Drawing.Point(1, 46);
            this.btnDeleteRow.Name = "btnDeleteRow";
            this.btnDeleteRow.Size = new System.Drawing.Size(81, 26);
            this.btnDeleteRow.TabIndex = 13;
            this.btnDeleteRow.Text = "&Delete Row";
            this.btnDeleteRow.Click += new System.EventHandler(this.cmdDeleteRow_Click);
            //
            // btnAddRow
            //
            this.btnAddRow.Location = new System.Drawing.Point(1, 2);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(81, 26);
            this.btnAddRow.TabIndex = 12;
            this.btnAddRow.Text = "&Add Row";
            this.btnAddRow.Click += new System.EventHandler(this.cmdAddRow_Click);
            //
            // grdBarGraph
            //
            this.grdBarGraph.AllowUserToAddRows = false;
            this.grdBarGraph.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdBarGraph.Location = new System.Drawing.Point(88, 8);
            this.grdBarGraph.Name = "grdBarGraph";
            this.grdBarGraph.Size = new System.Drawing.Size(634, 329);
            this.grdBarGraph.TabIndex = 17;
            this.grdBarGraph.CellEndEdit +=new DataGridViewCellEventHandler(DGVBarGraph_CellEndEdit);
            //
            // frmPropPagesBarGraph
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(821, 433);
            this.Controls.Add(this.grdBarGraph);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnDeleteRow);
            this.Controls.Add(this.btnAddRow);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPropPagesBarGraph";
            this.Text = "BarGraph : Property Page";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.grdBarGraph).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components = null;//Required by designer
        /// <summary>
        /// Default per setting, indexed like strColumnsNames and needing at least as many items.
        /// </summary>
        private string[] strDefPropArray = null;//String array to store defult values
        private string[] strColumnsNames = null;
        /// <summary>
        /// Handed back by the editor once the dialog closes; starts at 1.
        /// </summary>
        public int intResult = 1;//Integer Variable

        /// <summary>
        /// Order: the resource server and control are stored, the controls are created, the default
        /// and name arrays are read, the dialog helper is made, captions are localized, and only
        /// then is the grid filled. A null control throws at the DefProperty read, outside any
        /// catch.
        /// </summary>
        public frmPropPagesBarGraph(DTGDynBarGraph objDTGBargraph)
        {
            objReServer = new ResourceServer();
            dtgDynBarGraph1 = objDTGBargraph;
            //
            //Required for Windows Form Designer support
            //
            InitializeComponent();
            strDefPropArray = dtgDynBarGraph1.DefProperty;
            strColumnsNames = dtgDynBarGraph1.ColumnNames;
            objDlg = new Dlg();
            ButtonNames();
            
            //
            //Add any constructor code after InitializeComponent call
            //
            InitializePropertyPage();
        }

        private void ButtonNames()
        {
            btnAddRow.Text = objReServer.GetString("DTGDyna_AddRow");
            btnCancel.Text = objReServer.GetString("DTGDyna_Cancel");
            btnDeleteRow.Text = objReServer.GetString("DTGDyna_DeleteRow");
            btnOK.Text = objReServer.GetString("DTGDyna_ok");
        }
 #region Initializing PropertyPage
        /// <summary>
        /// An empty shared dataset gives two columns, labels plus one entry of defaults, one row
        /// per name; otherwise AssignValue copies the saved table. Only NullReferenceException is
        /// reported.
        /// </summary>
        private void InitializePropertyPage()
        {
            int intCounter = 0;
            try
            {
                if (DTGDynBarGraph.dsBarGraph.Tables.Count == 0)
                {
                    grdBarGraph.Refresh();
                    grdBarGraph.ColumnCount = 2;
                    grdBarGraph.RowHeadersVisible = false;
                    grdBarGraph.RowCount = strColumnsNames.Length;
                    grdBarGraph.Columns[0].HeaderText = "Property";
                    grdBarGraph.Columns[0].ReadOnly = true;
                    grdBarGraph.Columns[0].Width = 120;
                    grdBarGraph.Columns[1].HeaderText = "1";
                    for (intCounter = 0; intCounter <= strColumnsNames.Length - 1; intCounter++)
                    {
                        grdBarGraph[0, intCounter].Value = strColumnsNames[intCounter];
                        grdBarGraph[1, intCounter].Value = strDefPropArray[intCounter];
                    }

                }
                else
                {
                    AssignValue();
                }
            }
            catch (NullReferenceException exc)
            {
                objDlg.DTGErrorMsg(this.Name, SeverityLevel.Critical, exc.Message);
            }
        }
 #endregion
 #region On Close Property Page

        /// <summary>
        /// Drops the shared tables and property list and rebuilds both from every grid column,
        /// including column 0 with the labels, so the first list entry holds the names. Table
        /// columns are strings named "0", "1" and so on.
        /// </summary>
        private void ClosePropertyPage()
        {
            int intColBack = 0;
            int intColFore = 0;
            bool boolFlag = false;

            DTGDynBarGraph.dsBarGraph.Tables.Clear();
            dtgDynBarGraph1.DynaPropertyList.Clear();
            DTGDynBarGraph.dsBarGraph.Tables.Add("New");
            for (intColBack = 0; intColBack <= grdBarGraph.ColumnCount - 1; intColBack++)
            {
                DTGDynProperties objDynaProperties;
                try
                {
                    objDynaProperties = new DTGDynProperties();
                    // Rows 0 to 15 are read by fixed index, so the grid needs at least 16 rows. A
                    // null cell throws, the catch reports it and skips that column's list entry,
                    // yet its cells still reach the table.
                    objDynaProperties.CaptionID = grdBarGraph[intColBack, 0].Value.ToString() ;
                    objDynaProperties.ObjectNameValue = grdBarGraph[intColBack, 1].Value.ToString() ;
                    objDynaProperties.ObjectNameStatus = grdBarGraph[intColBack, 2].Value.ToString() ;
                    objDynaProperties.ObjectNameUnit = grdBarGraph[intColBack, 3].Value.ToString() ;
                    objDynaProperties.ObjectNameMin = grdBarGraph[intColBack, 4].Value.ToString() ;
                    objDynaProperties.ObjectNameMax = grdBarGraph[intColBack, 5].Value.ToString() ;
                    objDynaProperties.ObjectNameLoLim = grdBarGraph[intColBack, 6].Value.ToString() ;
                    objDynaProperties.ObjectNameLoLoLim = grdBarGraph[intColBack, 7].Value.ToString() ;
                    objDynaProperties.ObjectNameHiLim = grdBarGraph[intColBack, 8].Value.ToString() ;
                    objDynaProperties.ObjectNameHiHiLim = grdBarGraph[intColBack, 9].Value.ToString() ;
                    objDynaProperties.EnableCycleValue = grdBarGraph[intColBack, 10].Value.ToString() ;
                    objDynaProperties.CycleTimeValue = grdBarGraph[intColBack, 11].Value.ToString() ;
                    objDynaProperties.ToolTipTextID = grdBarGraph[intColBack, 12].Value.ToString() ;
                    objDynaProperties.ZeroPoint = grdBarGraph[intColBack, 13].Value.ToString() ;
                    objDynaProperties.ZeroValue = grdBarGraph[intColBack, 14].Value.ToString() ;
                    objDynaProperties.DisplayMode = grdBarGraph[intColBack, 15].Value.ToString() ;
                    dtgDynBarGraph1.DynaPropertyList.Add(objDynaProperties);
                }
                catch (NullReferenceException exc)
                {
                    objDlg.DTGErrorMsg(this.Name, SeverityLevel.Critical, exc.Message);
                }

                // Example: 4 grid columns and 16 rows give table columns "0" to "3" with 16 rows.
                DTGDynBarGraph.dsBarGraph.Tables[0].Columns.Add(intColBack.ToString(), Type.GetType("System.String"));
                for (intColFore = 0; intColFore <= grdBarGraph.RowCount - 1; intColFore++)
                {
                    // Rows are added only on the first column; the 1 is a placeholder overwritten
                    // at once, and later columns write into the same rows.
                    if (!boolFlag)
                        DTGDynBarGraph.dsBarGraph.Tables[0].Rows.Add(new Object[] { 1 });
                    DTGDynBarGraph.dsBarGraph.Tables[0].Rows[intColFore][intColBack] = grdBarGraph[intColBack, intColFore].Value;
                }
                boolFlag = true;
            }
        }
 #endregion
 #region Assigning value to DataGridView
        /// <summary>
        /// Sets the named property of the bar graph by reflection and checks the value read back.
        /// Boolean results are compared as numbers through double.Parse, so PropertyValue must be
        /// numeric text such as "1" for true. Non-numeric text raises FormatException, which this
        /// catch does not handle. A missing property name is reported and returns false.
        /// </summary>
        private bool CheckValue(string PropertyName,string PropertyValue)
        {
            object objObject=dtgDynBarGraph1;
            try
            {
                Type objType;
                objType = objObject.GetType();
                PropertyInfo objInfo = objType.GetProperty(PropertyName);
                objInfo.SetValue(objObject, PropertyValue, null);
                object objRetVal = objInfo.GetValue(objObject, null);
                if (objRetVal.GetType().Name=="Boolean")
                {
                    if (Convert.ToDouble(objRetVal) == double.Parse(PropertyValue))//to make property true
                        return true;
                }
                else
                {
                    if (objRetVal.ToString() == PropertyValue)
                        return true;
                }
                return false;
            }
            catch (NullReferenceException exc)
            {
                objDlg.DTGErrorMsg(this.Name, SeverityLevel.Critical, exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Copies the saved table into a grid of the same size. Column 0's header is reset to
        /// Property on each pass, so it ends as Property unless the table has one column, where it
        /// ends as 0.
        /// </summary>
        private void AssignValue()
        {
            int intCol = 0;
            int intRow = 0;
            grdBarGraph.Refresh();
            grdBarGraph.ColumnCount = DTGDynBarGraph.dsBarGraph.Tables[0].Columns.Count;
            grdBarGraph.RowCount = DTGDynBarGraph.dsBarGraph.Tables[0].Rows.Count;
            grdBarGraph.RowHeadersVisible = false;
            grdBarGraph.Columns[0].ReadOnly = true;
            grdBarGraph.Columns[0].Width = 120;
            for (intCol = 0; intCol <= DTGDynBarGraph.dsBarGraph.Tables[0].Columns.Count - 1; intCol++)
            {
                grdBarGraph.Columns[0].HeaderText = "Property";
                grdBarGraph.Columns[intCol].HeaderText = intCol.ToString();
                for (intRow = 0; intRow <= DTGDynBarGraph.dsBarGraph.Tables[0].Rows.Count - 1; intRow++)
                {
                    grdBarGraph[intCol, intRow].Value = DTGDynBarGraph.dsBarGraph.Tables[0].Rows[intRow][intCol];
                }
            }

        }

        #endregion
        #region Event Handlers
        /// <summary>
        /// Closes without writing, so grid edits are lost.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The grid is saved to the shared dataset and property list before the form closes.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            ClosePropertyPage();
            Close();
        }
        /// <summary>
        /// Adds a column of defaults named by its new index while fewer than MAX_COLS exist; unlike
        /// the digital page, nothing here is caught.
        /// </summary>
        private void cmdAddRow_Click(object sender, System.EventArgs e)
        {
            if (grdBarGraph.ColumnCount < MAX_COLS) 
            {
                grdBarGraph.ColumnCount=grdBarGraph.ColumnCount + 1;
                for (int intCounter = 0; intCounter <= strColumnsNames.Length - 1; intCounter++)
                {
                    grdBarGraph[grdBarGraph.ColumnCount - 1, intCounter].Value = strDefPropArray[intCounter];
                }
                grdBarGraph.Columns[grdBarGraph.ColumnCount - 1].Name = Convert.ToString(grdBarGraph.ColumnCount - 1);
            }
        }

        /// <summary>
        /// Keeps the label column and at least one entry column.
        /// </summary>
        private void cmdDeleteRow_Click(object sender, System.EventArgs e)
        {
            if (grdBarGraph.ColumnCount > 2)
            {
                grdBarGraph.Columns.RemoveAt(grdBarGraph.Columns.Count - 1);
            }
        }

        /// <summary>
        /// Reads the edited cell and its row label into locals; a null value in either cell throws
        /// here.
        /// </summary>
        private void DGVBarGraph_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string strPropVal = grdBarGraph[e.ColumnIndex,e.RowIndex].Value.ToString();
            string strColVal = grdBarGraph[0,e.RowIndex].Value.ToString();
        }
        #endregion
    }

    internal partial class Helper
    {
        /// <summary>
        /// One static resource server shared through Helper, separate from the instance each form
        /// creates.
        /// </summary>
        internal static IResourceServer objReServer = new ResourceServer();
    }
}
