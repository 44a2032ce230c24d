using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GaldeFen
{
    /// <summary>
    /// Generic form interface
    /// </summary>
	internal sealed class frmGeneric : System.Windows.Forms.Form
	{
		#region Private Members

        internal Jigfdt.Fdt100.IDtmActiveXControl objDTMActiveX;
        private string strFuncName;
        private string strCaption;
        private string strInvokeId;
        private bool blnShallRelease;
        private System.ComponentModel.IContainer components = null;
        private Publics objPublics = Publics.Instance;

        #endregion

        #region Constructor

        public frmGeneric()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        internal string FunctionName
        {
            set { strFuncName = value; }
        }

        internal string FunctionCaption
        {
            get { return strCaption; }
            set { strCaption = value; }
        }

        #endregion

        #region Methods

        public void Init(string strInvokeId, Jigfdt.Fdt100.IDtmActiveXControl objDTMActiveX)
        {
            this.objDTMActiveX = objDTMActiveX;
            this.strInvokeId = strInvokeId;
            blnShallRelease = true;
            this.MinimumSize = new Size(260, 100);
        }

        internal void CloseFormExplicitly()
        {
            if (objDTMActiveX != null)
            {
                if (blnShallRelease)
                {
                    blnShallRelease = false;
                    objDTMActiveX.PrepareToRelease();
                }
            }
            if (objPublics.objMDIForm != null)
                objPublics.objMDIForm.UpdateTreeBolNode(strFuncName, strCaption);
        }

        public bool ExitActiveX()
        {
            if (objDTMActiveX == null)
                return true;

            blnShallRelease = false;
            if (objDTMActiveX.PrepareToRelease())
            {
                objDTMActiveX = null;
                Close();
                return true;
            }
            blnShallRelease = true;
            return false;
        }

        #endregion

        #region Event Handlers

        private void frmGeneric_Load(object sender, EventArgs e)
        {
            ShowIcon = false;
            ShowIcon = true;
        }

        private void frmGeneric_Resize(object sender, EventArgs e)
        {
            if (this.Controls.Count > 0)
            {
                this.Controls[0].Height = this.Height - 33;
                this.Controls[0].Width = this.Width - 10;
            }
        }

        private void frmGeneric_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (objDTMActiveX != null)
                {
                    if (blnShallRelease)
                    {
                        blnShallRelease = false;
                        if (!objDTMActiveX.PrepareToRelease())
                        {
                            blnShallRelease = true;
                            e.Cancel = true;
                            return;
                        }
                        else
                            this.Hide();
                    }
                }
                else
                {
                    this.Hide();
                }
                if (objPublics.objMDIForm != null)
                    objPublics.objMDIForm.UpdateTreeBolNode(strFuncName, strCaption);
                this.Parent = null;
            }
            catch (NullReferenceException)
            {
            }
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGeneric));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 281);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmGeneric";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmGeneric";
            this.Load += new System.EventHandler(this.frmGeneric_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGeneric_FormClosing);
            this.Resize += new System.EventHandler(this.frmGeneric_Resize);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
