/*
 * A fixed-size dialog listing dataset files in lstDDTMFiles, which callers fill and read because
 * the list is internal. On Load the title and button captions come from Publics resource strings.
 * Enter and Escape press OK and Cancel through AcceptButton and CancelButton, closing the dialog
 * when it is shown modally.
 */
using System;
using System.Windows.Forms;

namespace GaldeFen
{
    /// <summary>
    /// Lets the user pick one of the predefined datasets (.ddtm files) listed in lstDDTMFiles.
    /// OK ends the dialog with DialogResult.Yes, Cancel with DialogResult.Cancel.
    /// </summary>
    internal sealed class frmDataSetSelection : System.Windows.Forms.Form
    {
        internal System.Windows.Forms.ListBox lstDDTMFiles;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private Publics objPublics = Publics.Instance;

        public frmDataSetSelection()
        {
            InitializeComponent();
        }

        private void frmDataSetSelection_Load(object sender, EventArgs e)
        {
            this.Text = objPublics.Toolkit_LoadResString("DTM_DataSetTitle");
            btnOk.Text = objPublics.Toolkit_LoadResString("OK");
            btnCancel.Text = objPublics.Toolkit_LoadResString("Cancel");
        }

        private void InitializeComponent()
        {
            this.lstDDTMFiles = new System.Windows.Forms.ListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lstDDTMFiles.Location = new System.Drawing.Point(12, 12);
            this.lstDDTMFiles.Size = new System.Drawing.Size(268, 160);
            this.lstDDTMFiles.TabIndex = 0;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnOk.Location = new System.Drawing.Point(124, 182);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 182);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 217);
            this.Controls.Add(this.lstDDTMFiles);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmDataSetSelection_Load);
            this.ResumeLayout(false);
        }
    }
}
