/*
 * Dialog that edits the digital display's settings as a grid whose rows are settings and whose
 * columns are entries. Column 0 lists the setting names and each later column holds one entry's
 * values. The grid loads from the static DTGDynDigital.dsDigital dataset when that has a table,
 * otherwise from the display's ColumnNames and DefProperty defaults. OK rebuilds that dataset and
 * the display's DynaPropertyList from the grid, and Cancel closes without writing. Because
 * dsDigital is static, every digital display reads and writes the same table.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System;
    using System.Data;
    using System.Reflection;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmPropPage : System.Windows.Forms.Form
    {
        #region Conditional Symbols
        /// <summary>
        /// Upper bound on grid columns, the label column included, so at most 19 entries;
        /// cmdAddRow_Click stops adding at this count.
        /// </summary>
        const int MAX_COLS = 20; 
        #endregion
        #region Controls
        public System.Windows.Forms.Button btnDeleteRow;
        private System.Windows.Forms.Button btnAddRow;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView grdDigital;
        #endregion

        /// <summary>
        /// Source of the localized button captions; it must be assigned before ButtonNames runs.
        /// </summary>
        private IResourceServer objReServer;
        private DTGDynDigital dtgDynDigital1;
        /// <summary>
        /// Created with the form, before the constructor body, so the catch blocks in
        /// InitializePropertyPage can report through it.
        /// </summary>
        internal Dlg objDlg=new Dlg();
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
        /// Captions set here are replaced by ButtonNames; AllowUserToAddRows is off, so entry
        /// columns come only from the Add and Delete buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnDeleteRow = new System.Windows.Forms.Button();
            this.btnAddRow = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grdDigital = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grdDigital).BeginInit();
            this.SuspendLayout();
            //
            // btnDeleteRow
            //
            this.btnDeleteRow.Location = new System.Drawing.Point(2, 56);
            this.btnDeleteRow.Name = "btnDeleteRow";
            this.btnDeleteRow.Size = new System.Drawing.Size(81, 26);
            this.btnDeleteRow.TabIndex = 4;
            this.btnDeleteRow.Text = "&Delete Row";
            this.btnDeleteRow.Click += new System.EventHandler(this.cmdDeleteRow_Click_1);
            //
            // btnAddRow
            //
            this.btnAddRow.Location = new System.Drawing.Point(2, 12);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(81, 26);
            this.btnAddRow.TabIndex = 3;
            this.btnAddRow.Text = "&Add Row";
            this.btnAddRow.Click += new System.EventHandler(this.cmdAddRow_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(140, 22);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 20);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(58, 22);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(67, 20);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Location = new System.Drawing.Point(210, 316);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(257, 63);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            //
            // grdDigital
            //
            this.grdDigital.AllowUserToAddRows = false;
            this.grdDigital.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDigital.Location = new System.Drawing.Point(91, 0);
            this.grdDigital.Name = "grdDigital";
            this.grdDigital.Size = new System.Drawing.Size(585, 310);
            this.grdDigital.TabIndex = 12;
            this.grdDigital.CellEndEdit += new DataGridViewCellEventHandler(DGVDigital_CellEndEdit);
            //
            // frmPropPage
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 387);
            this.Controls.Add(this.grdDigital);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnDeleteRow);
            this.Controls.Add(this.btnAddRow);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPropPage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Property Page";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.grdDigital).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;//Required by designer
        /// <summary>
        /// Default value per setting, read with the same index as strColumnsNames, so it must be at
        /// least as long.
        /// </summary>
        private string[] strDefPropArray = null;//String array to store defult values
        private string[] strColumnsNames = null;
        /// <summary>
        /// Returned by the editor after the dialog closes; starts at 1.
        /// </summary>
        public int intResult = 1;//Integer Variable
        /// <summary>
        /// Order matters: InitializeComponent must create the controls and objReServer must be set
        /// before ButtonNames, and both arrays must be loaded before InitializePropertyPage reads
        /// them. A null display throws at the DefProperty read, outside any catch.
        /// </summary>
        public frmPropPage(DTGDynDigital objDTGDigital)
        {
            dtgDynDigital1 = objDTGDigital;
            //
            //Required for Windows Form Designer support
            //
            InitializeComponent();
            strDefPropArray = dtgDynDigital1.DefProperty;
            strColumnsNames = dtgDynDigital1.ColumnNames;
            objReServer = new ResourceServer();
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
        /// With no table in the shared dataset it builds two columns, labels plus one entry of
        /// defaults, one row per name, so 15 names give 15 rows; otherwise AssignValue copies the
        /// saved table. Only NullReferenceException is reported here, and other exceptions reach
        /// the caller.
        /// </summary>
        private void InitializePropertyPage()
        {
            int intCounter = 0;
            try
            {
                if (DTGDynDigital.dsDigital.Tables.Count == 0)
                {
                    grdDigital.Refresh();
                    grdDigital.ColumnCount = 2;
                    grdDigital.RowHeadersVisible = false;
                    grdDigital.RowCount = strColumnsNames.Length;
                    grdDigital.Columns[0].HeaderText = "Property";
                    grdDigital.Columns[0].ReadOnly = true;
                    grdDigital.Columns[0].Width = 120;
                    grdDigital.Columns[1].HeaderText = "1";
                    for (intCounter = 0; intCounter <= strColumnsNames.Length - 1; intCounter++)
                    {
                        grdDigital[0, intCounter].Value = strColumnsNames[intCounter];
                        grdDigital[1, intCounter].Value = strDefPropArray[intCounter];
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
        /// Rebuilds the shared dataset and property list from scratch on every OK: old tables and
        /// entries are dropped, and a table named New is added. Each grid column becomes one string
        /// column named by its index. Column 0, the label column, is included, so the first list
        /// entry and table column hold the setting names.
        /// </summary>
        private void ClosePropertyPage()
        {
            int intColBack = 0;
            int intColFore = 0;
            bool boolFlag = false;

            DTGDynDigital.dsDigital.Tables.Clear();
            dtgDynDigital1.DynaPropertyList.Clear();
            DTGDynDigital.dsDigital.Tables.Add("New");
            for (intColBack = 0; intColBack <= grdDigital.ColumnCount - 1; intColBack++)
            {
                DTGDynProperties objDynaProperties;
                try
                {
                    objDynaProperties = new DTGDynProperties();
                    // Rows 0 to 14 are read by fixed index, so the grid needs at least 15 rows. A
                    // null cell throws, the catch reports it and that column is left out of
                    // DynaPropertyList, yet its cells are still copied into the table below.
                    objDynaProperties.CaptionID = grdDigital[intColBack, 0].Value.ToString();
                    objDynaProperties.ObjectNameValue = grdDigital[intColBack, 1].Value.ToString();
                    objDynaProperties.ObjectNameStatus = grdDigital[intColBack, 2].Value.ToString();
                    objDynaProperties.ObjectNameUnit = grdDigital[intColBack, 3].Value.ToString();
                    objDynaProperties.ObjectNameMin = grdDigital[intColBack, 4].Value.ToString();
                    objDynaProperties.ObjectNameMax = grdDigital[intColBack, 5].Value.ToString();
                    objDynaProperties.ObjectNameLoLim = grdDigital[intColBack, 6].Value.ToString();
                    objDynaProperties.ObjectNameLoLoLim = grdDigital[intColBack, 7].Value.ToString();
                    objDynaProperties.ObjectNameHiLim = grdDigital[intColBack, 8].Value.ToString();
                    objDynaProperties.ObjectNameHiHiLim = grdDigital[intColBack, 9].Value.ToString();
                    objDynaProperties.EnableCycleValue = grdDigital[intColBack, 10].Value.ToString();
                    objDynaProperties.CycleTimeValue = grdDigital[intColBack, 11].Value.ToString();
                    objDynaProperties.ToolTipTextID = grdDigital[intColBack, 12].Value.ToString();
                    objDynaProperties.FormatValue = grdDigital[intColBack, 13].Value.ToString();
                    objDynaProperties.VisibleLimit = grdDigital[intColBack, 14].Value.ToString();
                    dtgDynDigital1.DynaPropertyList.Add(objDynaProperties);
                }
                catch (NullReferenceException exc)
                {
                    objDlg.DTGErrorMsg(this.Name, SeverityLevel.Critical, exc.Message);
                }

                // Example: a grid of 3 columns and 15 rows gives table columns "0", "1" and "2"
                // with 15 rows.
                DTGDynDigital.dsDigital.Tables[0].Columns.Add(intColBack.ToString(), Type.GetType("System.String"));
                for (intColFore = 0; intColFore <= grdDigital.RowCount - 1; intColFore++)
                {
                    // Rows are created only on the first column pass; the 1 is a placeholder
                    // overwritten on the next line, and later columns fill the same rows.
                    if (!boolFlag)
                        DTGDynDigital.dsDigital.Tables[0].Rows.Add(new Object[] { 1 });
                    DTGDynDigital.dsDigital.Tables[0].Rows[intColFore][intColBack] = grdDigital[intColBack, intColFore].Value;
                }
                boolFlag = true;
            }
        }
        #endregion
        #region Assigning value to DataGridView
        /// <summary>
        /// Sizes the grid to the saved table and copies it cell by cell. Column 0 is relabelled
        /// Property on every pass, so the headers end as Property, 1, 2 and so on, but a
        /// single-column table leaves its header as 0.
        /// </summary>
        private void AssignValue()
        {
            int intCol = 0;
            int intRow = 0;
            grdDigital.Refresh();
            // The table needs at least one column, since Columns[0] is used right after sizing.
            grdDigital.ColumnCount = DTGDynDigital.dsDigital.Tables[0].Columns.Count;
            grdDigital.RowCount = DTGDynDigital.dsDigital.Tables[0].Rows.Count;
            grdDigital.RowHeadersVisible = false;
            grdDigital.Columns[0].ReadOnly = true;
            grdDigital.Columns[0].Width = 120;
            for (intCol = 0; intCol <= DTGDynDigital.dsDigital.Tables[0].Columns.Count - 1; intCol++)
            {
                grdDigital.Columns[0].HeaderText = "Property";
                grdDigital.Columns[intCol].HeaderText = intCol.ToString();
                for (intRow = 0; intRow <= DTGDynDigital.dsDigital.Tables[0].Rows.Count - 1; intRow++)
                {
                    grdDigital[intCol, intRow].Value = DTGDynDigital.dsDigital.Tables[0].Rows[intRow][intCol];
                }
            }

        }
        #endregion
        /// <summary>
        /// Writes PropertyValue into the named property of the display by reflection, reads it back
        /// and reports whether it matches. A Boolean read-back is compared as a number, true as 1
        /// and false as 0. An unknown name makes GetProperty return null, and the resulting
        /// NullReferenceException is reported and yields false.
        /// </summary>
        private bool CheckValue(string PropertyName, string PropertyValue)
        {
            object objObject = dtgDynDigital1;
            try
            {
                Type objType;
                objType = objObject.GetType();
                PropertyInfo objInfo = objType.GetProperty(PropertyName);
                objInfo.SetValue(objObject, PropertyValue, null);
                object objRetVal = objInfo.GetValue(objObject, null);
                if (objRetVal.GetType().Name == "Boolean")
                {
                    if (Convert.ToDouble(objRetVal) == Convert.ToDouble(PropertyValue))//to make property true
                        return true;
                }
                else
                {
                    if (Convert.ToString(objRetVal) == PropertyValue)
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
        #region Event Handlers
        /// <summary>
        /// Appends one entry column of defaults and names it by its index: with 3 columns the new
        /// one is index 3, named "3". Only as many rows as strColumnsNames has are filled.
        /// </summary>
        private void cmdAddRow_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (grdDigital.ColumnCount < MAX_COLS)
                {
                    grdDigital.ColumnCount = grdDigital.ColumnCount + 1;
                    for (int intCounter = 0; intCounter <= strColumnsNames.Length - 1; intCounter++)
                    {
                        grdDigital[grdDigital.ColumnCount - 1, intCounter].Value = strDefPropArray[intCounter];
                    }
                    grdDigital.Columns[grdDigital.ColumnCount - 1].Name = Convert.ToString(grdDigital.ColumnCount - 1);
                }
            }
            catch (NullReferenceException exc)
            {
                objDlg.DTGErrorMsg(this.Name, SeverityLevel.Critical, exc.Message);
            }
        }

        /// <summary>
        /// Removes the last entry column but keeps the label column and at least one entry.
        /// </summary>
        private void cmdDeleteRow_Click_1(object sender, System.EventArgs e)
        {
            if (grdDigital.ColumnCount > 2)
            {
                grdDigital.Columns.RemoveAt(grdDigital.Columns.Count - 1);
            }

        }

        /// <summary>
        /// Closes without touching the shared dataset, so grid edits are discarded.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves the grid into the shared dataset and property list first, then closes.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            ClosePropertyPage();
            Close();
        }

        /// <summary>
        /// Reads the edited cell and its row label into locals; a null value in either cell throws
        /// here.
        /// </summary>
        private void DGVDigital_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string strPropVal = grdDigital[e.ColumnIndex, e.RowIndex].Value.ToString();
            string strColVal = grdDigital[0, e.RowIndex].Value.ToString();
        }
        #endregion
    }
}
