using System;
using System.Globalization;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Change dialog of the user curve (DTGUserCurve): the points of the free curve are typed in a
    /// table of TabMinNo to TabMaxNo rows. OK writes them through the control's change path, so a
    /// registered control passes them on to the device items.
    /// </summary>
    public partial class FormChangeUserCurve : Form
    {
        private DTGUserCurve objControl;

        public FormChangeUserCurve()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The user curve control that opened the dialog
        /// </summary>
        internal DTGUserCurve SetControlRef
        {
            set
            {
                objControl = value;
            }
        }

        /// <summary>
        /// The control keeps one dialog from Register to UnRegister, so the table is filled from
        /// the control every time the dialog is shown.
        /// </summary>
        private void FormChangeUserCurve_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible || objControl == null)
                return;
            LoadStrings();
            int count = objControl.Count;
            nudCount.Minimum = Math.Min(objControl.TabMinNo, objControl.TabMaxNo);
            nudCount.Maximum = objControl.TabMaxNo;
            dgvPoints.Rows.Clear();
            for (int i = 0; i < count; i++)
            {
                dgvPoints.Rows.Add(objControl.Get_UserCurveX(i), objControl.Get_UserCurveY(i));
            }
            nudCount.Value = Math.Max(nudCount.Minimum, Math.Min(count, nudCount.Maximum));
            SetRowCount((int)nudCount.Value);
        }

        private void nudCount_ValueChanged(object sender, EventArgs e)
        {
            SetRowCount((int)nudCount.Value);
        }

        /// <summary>
        /// With FixedEnd the last row stays the end point, so rows are added and removed before
        /// it. A new row starts as a copy of the row before it.
        /// </summary>
        private void SetRowCount(int count)
        {
            int at;
            while (dgvPoints.Rows.Count < count)
            {
                at = (objControl.FixedEnd && dgvPoints.Rows.Count > 0) ? dgvPoints.Rows.Count - 1 : dgvPoints.Rows.Count;
                if (at > 0)
                    dgvPoints.Rows.Insert(at, dgvPoints.Rows[at - 1].Cells[0].Value, dgvPoints.Rows[at - 1].Cells[1].Value);
                else
                    dgvPoints.Rows.Insert(at, "0", "0");
            }
            while (dgvPoints.Rows.Count > count)
            {
                at = (objControl.FixedEnd && count > 0) ? dgvPoints.Rows.Count - 2 : dgvPoints.Rows.Count - 1;
                dgvPoints.Rows.RemoveAt(at);
            }
            // FixedStart and FixedEnd keep the X value of the first and the last point.
            for (int i = 0; i < dgvPoints.Rows.Count; i++)
            {
                dgvPoints.Rows[i].Cells[0].ReadOnly = (i == 0 && objControl.FixedStart) || (i == dgvPoints.Rows.Count - 1 && objControl.FixedEnd);
            }
        }

        /// <summary>
        /// Every value must be a number in the control's culture; otherwise the cell is selected, a
        /// message is shown and the dialog stays open.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            dgvPoints.EndEdit();
            int count = dgvPoints.Rows.Count;
            double[][] points = new double[2][];
            points[0] = new double[count];
            points[1] = new double[count];
            for (int i = 0; i < count; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    if (!double.TryParse(Convert.ToString(dgvPoints.Rows[i].Cells[j].Value, objControl.objCurrentCultureInfo), NumberStyles.Any, objControl.objCurrentCultureInfo, out points[j][i]))
                    {
                        RefuseCell(i, j, "DTM_Tooltip_Invalid");
                        return;
                    }
                }
            }
            objControl.Let_TabActNo(EnumInput.EnmInputChange, count);
            for (int i = 0; i < count; i++)
            {
                objControl.Let_UserCurveX(i, EnumInput.EnmInputChange, points[0][i].ToString(objControl.objCurrentCultureInfo));
                objControl.Let_UserCurveY(i, EnumInput.EnmInputChange, points[1][i].ToString(objControl.objCurrentCultureInfo));
            }
            // Redrawn from the table, which also fits the axes to the new points.
            if (count > 0)
                objControl.DisplayUserCurve(points);
            objControl.Dirty = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void RefuseCell(int row, int column, string resourceId)
        {
            dgvPoints.CurrentCell = dgvPoints.Rows[row].Cells[column];
            objControl.objDlg.DTGMessageBox(objControl.TextFromResource(resourceId), MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button1, 0, this.Text);
        }

        /// <summary>
        /// Same rule as the control: a text that is not found keeps the designer text.
        /// </summary>
        private void LoadStrings()
        {
            String stringText;
            stringText = objControl.TextFromResource("DTGUserCurve_Change");
            if (!String.IsNullOrEmpty(stringText))
                this.Text = stringText.Replace("&", "");
            stringText = objControl.TextFromResource("DTGUserCurve_X");
            if (!String.IsNullOrEmpty(stringText))
                colX.HeaderText = stringText;
            stringText = objControl.TextFromResource("DTGUserCurve_Y");
            if (!String.IsNullOrEmpty(stringText))
                colY.HeaderText = stringText;
            stringText = objControl.TextFromResource("DTGUserCurve_Rows");
            if (!String.IsNullOrEmpty(stringText))
                lblCount.Text = stringText;
        }
    }
}
