/*
 * Dialog that lets the user choose one of several device-type XML elements. The caller must set
 * DeviceTypes before the form loads. The setter fills the list from each element's first child and
 * preselects entry 0. On Load, the form localizes its captions, hides Cancel and moves OK into its
 * place. It then calls lst_Click, which shows the selected element's manufacturer, device type and
 * classification attributes. After the dialog closes, SelectionIndex gives the chosen position in
 * the same node list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace GaldeFen
{
    internal sealed class frmSelectDTM : System.Windows.Forms.Form
    {

        #region Private Members

        /// <summary>
        /// Kept so list box positions map back to the same XML elements.
        /// </summary>
        private XmlNodeList objDeviceTypeXmlList;
        /// <summary>
        /// Holds -1 when no entry is chosen, otherwise the list box index.
        /// </summary>
        private int intSelectedDeviceType;
        private System.Windows.Forms.GroupBox grpMain;
        private System.Windows.Forms.GroupBox grpDvcTypId;
        private System.Windows.Forms.ListBox lstDeviceTypes;
        private System.Windows.Forms.GroupBox grpDevCategory;
        private System.Windows.Forms.GroupBox grpDevTypInfo;
        private System.Windows.Forms.GroupBox grpManuId;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblDevCategory;
        private System.Windows.Forms.Label lblDevTypInfo;
        private System.Windows.Forms.Label lblManuId;
        private System.Windows.Forms.GroupBox grpWarning;
        private System.Windows.Forms.Label label1;
        Publics objPublics = Publics.Instance;
        XMLHelper objXMLHelper = XMLHelper.Instance;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor
        
        /// <summary>
        /// constructor
        /// </summary>
        public frmSelectDTM()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        internal int SelectionIndex
        {
            get { return intSelectedDeviceType; }
        }

        internal XmlNodeList DeviceTypes
        {
            set
            {
                // Only the selection is cleared. Items added by an earlier set stay in the list.
                lstDeviceTypes.ClearSelected();
                objDeviceTypeXmlList = value;
                for (int index = 0; index <= value.Count - 1; index++)
                {
                    XmlElement deviceTypeElement = (XmlElement)value[index];
                    // The display name is read from the element's first child, which must be an
                    // element or the cast throws.
                    string strName = objXMLHelper.Fetch_XmlAttributeValue((XmlElement)deviceTypeElement.FirstChild, "name");
                    lstDeviceTypes.Items.Add(strName);
                }
                // The list needs at least one entry, because SelectedIndex 0 on an empty list
                // throws.
                lstDeviceTypes.SelectedIndex = 0;
            }
        }

        #endregion

        #region Event Handlers

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // -1 tells the caller that nothing was chosen.
            intSelectedDeviceType = -1;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmSelectDTM_Load(object sender, EventArgs e)
        {
            intSelectedDeviceType = -1;
            grpManuId.Text = objPublics.Toolkit_LoadResString("Manufacture_Id");
            grpDevTypInfo.Text = objPublics.Toolkit_LoadResString("Device_Type_Info");
            grpDevCategory.Text = objPublics.Toolkit_LoadResString("Device_Category");
            grpDvcTypId.Text = objPublics.Toolkit_LoadResString("Device_Type_Ids");
            btnCancel.Text = objPublics.Toolkit_LoadResString("Cancel");
            btnOk.Text = objPublics.Toolkit_LoadResString("OK");
            this.Text = objPublics.Toolkit_LoadResString("Select_Device_Type");
            // OK starts disabled and takes Cancel's spot while Cancel is hidden. The lst_Click
            // call below enables OK again.
            btnOk.Enabled = false;
            btnOk.Location = btnCancel.Location;
            btnCancel.Visible = false;
            // Shows the details of preselected entry 0. This fails if DeviceTypes was not set
            // first.
            lst_Click(sender, e);
        }

        private void lst_Click(object sender, EventArgs e)
        {
            // Each click replaces the stored choice with the list's current index.
            intSelectedDeviceType = lstDeviceTypes.SelectedIndex;
            XmlElement deviceTypeElement = (XmlElement)objDeviceTypeXmlList[intSelectedDeviceType];
            // These attributes come from the device-type element itself, not from the first child
            // that supplied the list name.
            lblManuId.Text = objXMLHelper.Fetch_XmlAttributeValue(deviceTypeElement, "manufacturerId");
            lblDevTypInfo.Text = objXMLHelper.Fetch_XmlAttributeValue(deviceTypeElement, "deviceTypeId");
            lblDevCategory.Text = objXMLHelper.Fetch_XmlAttributeValue(deviceTypeElement, "classificationId");
            btnOk.Enabled = true;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the fixed dialog. Load replaces most captions set here with resource strings,
        /// but the warning group and its label keep the text given here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectDTM));
            this.grpMain = new System.Windows.Forms.GroupBox();
            this.grpWarning = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpDvcTypId = new System.Windows.Forms.GroupBox();
            this.lstDeviceTypes = new System.Windows.Forms.ListBox();
            this.grpDevCategory = new System.Windows.Forms.GroupBox();
            this.lblDevCategory = new System.Windows.Forms.Label();
            this.grpDevTypInfo = new System.Windows.Forms.GroupBox();
            this.lblDevTypInfo = new System.Windows.Forms.Label();
            this.grpManuId = new System.Windows.Forms.GroupBox();
            this.lblManuId = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpMain.SuspendLayout();
            this.grpWarning.SuspendLayout();
            this.grpDvcTypId.SuspendLayout();
            this.grpDevCategory.SuspendLayout();
            this.grpDevTypInfo.SuspendLayout();
            this.grpManuId.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpMain
            // 
            this.grpMain.Controls.Add(this.grpWarning);
            this.grpMain.Controls.Add(this.grpDvcTypId);
            this.grpMain.Controls.Add(this.grpDevCategory);
            this.grpMain.Controls.Add(this.grpDevTypInfo);
            this.grpMain.Controls.Add(this.grpManuId);
            this.grpMain.Controls.Add(this.btnOk);
            this.grpMain.Controls.Add(this.btnCancel);
            this.grpMain.Location = new System.Drawing.Point(3, 3);
            this.grpMain.Name = "grpMain";
            this.grpMain.Size = new System.Drawing.Size(523, 300);
            this.grpMain.TabIndex = 7;
            this.grpMain.TabStop = false;
            // 
            // grpWarning
            // 
            this.grpWarning.Controls.Add(this.label1);
            this.grpWarning.Location = new System.Drawing.Point(9, 19);
            this.grpWarning.Name = "grpWarning";
            this.grpWarning.Size = new System.Drawing.Size(505, 79);
            this.grpWarning.TabIndex = 16;
            this.grpWarning.TabStop = false;
            this.grpWarning.Text = "Warning";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(401, 36);
            this.label1.TabIndex = 0;
            this.label1.Text = "You have more than one Device Type with the same DeviceTypeId. Please select a Device Type to proceed";
            // 
            // grpDvcTypId
            // 
            this.grpDvcTypId.Controls.Add(this.lstDeviceTypes);
            this.grpDvcTypId.Location = new System.Drawing.Point(9, 104);
            this.grpDvcTypId.Name = "grpDvcTypId";
            this.grpDvcTypId.Size = new System.Drawing.Size(313, 185);
            this.grpDvcTypId.TabIndex = 18;
            this.grpDvcTypId.TabStop = false;
            this.grpDvcTypId.Text = "Device Type Ids";
            // 
            // lstDeviceTypes
            // 
            this.lstDeviceTypes.FormattingEnabled = true;
            this.lstDeviceTypes.Location = new System.Drawing.Point(6, 16);
            this.lstDeviceTypes.Name = "lstDeviceTypes";
            this.lstDeviceTypes.Size = new System.Drawing.Size(301, 160);
            this.lstDeviceTypes.TabIndex = 0;
            this.lstDeviceTypes.Click += new System.EventHandler(this.lst_Click);
            // 
            // grpDevCategory
            // 
            this.grpDevCategory.Controls.Add(this.lblDevCategory);
            this.grpDevCategory.Location = new System.Drawing.Point(328, 207);
            this.grpDevCategory.Name = "grpDevCategory";
            this.grpDevCategory.Size = new System.Drawing.Size(184, 42);
            this.grpDevCategory.TabIndex = 17;
            this.grpDevCategory.TabStop = false;
            this.grpDevCategory.Text = "Devcie Category";
            // 
            // lblDevCategory
            // 
            this.lblDevCategory.Location = new System.Drawing.Point(6, 16);
            this.lblDevCategory.Name = "lblDevCategory";
            this.lblDevCategory.Size = new System.Drawing.Size(165, 18);
            this.lblDevCategory.TabIndex = 20;
            // 
            // grpDevTypInfo
            // 
            this.grpDevTypInfo.Controls.Add(this.lblDevTypInfo);
            this.grpDevTypInfo.Location = new System.Drawing.Point(328, 156);
            this.grpDevTypInfo.Name = "grpDevTypInfo";
            this.grpDevTypInfo.Size = new System.Drawing.Size(184, 42);
            this.grpDevTypInfo.TabIndex = 16;
            this.grpDevTypInfo.TabStop = false;
            this.grpDevTypInfo.Text = "Device Type Information";
            // 
            // lblDevTypInfo
            // 
            this.lblDevTypInfo.Location = new System.Drawing.Point(6, 16);
            this.lblDevTypInfo.Name = "lblDevTypInfo";
            this.lblDevTypInfo.Size = new System.Drawing.Size(165, 18);
            this.lblDevTypInfo.TabIndex = 19;
            // 
            // grpManuId
            // 
            this.grpManuId.Controls.Add(this.lblManuId);
            this.grpManuId.Location = new System.Drawing.Point(328, 105);
            this.grpManuId.Name = "grpManuId";
            this.grpManuId.Size = new System.Drawing.Size(184, 42);
            this.grpManuId.TabIndex = 15;
            this.grpManuId.TabStop = false;
            this.grpManuId.Text = "Manufacturer Id";
            // 
            // lblManuId
            // 
            this.lblManuId.Location = new System.Drawing.Point(11, 17);
            this.lblManuId.Name = "lblManuId";
            this.lblManuId.Size = new System.Drawing.Size(165, 18);
            this.lblManuId.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(340, 265);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 23);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(431, 265);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmSelectDTM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 308);
            this.Controls.Add(this.grpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSelectDTM";
            this.Text = "frmSelectDTM";
            this.Load += new System.EventHandler(this.frmSelectDTM_Load);
            this.grpMain.ResumeLayout(false);
            this.grpWarning.ResumeLayout(false);
            this.grpDvcTypId.ResumeLayout(false);
            this.grpDevCategory.ResumeLayout(false);
            this.grpDevTypInfo.ResumeLayout(false);
            this.grpManuId.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
