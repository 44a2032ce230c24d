/*
 * Shows a window that logs communication entries in a grid and displays the current connection
 * state and queue count. UpdateTag, UpdateStatus and UpdateCount can be called from any thread:
 * when they are off the UI thread they post their work with BeginInvoke and return before it runs.
 * AddRequestEntry writes to the grid directly with no such check. The row counter intSerialNum is
 * shared by AddRequestEntry and the Clear button.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// This class creates a form to display the communication status with the tag and a form.
    /// </summary>
    /// <example>
    /// Display FRMCOMMSTATUS = new Display();
    /// FRMCOMMSTATUS.Show();
    /// .....
    /// FRMCOMMSTATUS.UpdateTag(sTag);
    /// .....
    /// FRMCOMMSTATUS.AddRequestEntry(DateTime.Now, "Profibus", "Queued",strRead[1]);
    /// .....
    /// FRMCOMMSTATUS.UpdateStatus(Constants.DISCONNECTED);
    /// </example>
    public partial class Display : Form
    {
        /// <summary>
        /// This function initializes the form.
        /// </summary>
        public Display()
        {
            this.InitializeComponent();
            // Sets the status label's text and its red colour from the start.
            this.UpdateConnectState(Constants.DISCONNECTED);
        }
    
        /// <summary>
        /// This is the number the next logged row will show. It advances only after a row is filled
        /// in, and Clear resets it to 1.
        /// </summary>
        int intSerialNum = 1;

        internal void UpdateTag(string sTag)
        {
            // BeginInvoke is asynchronous, so off the UI thread the title may change after this
            // method has already returned.
            if (this.InvokeRequired)
            {
                MethodInvoker updateDelegate = delegate
                {
                    UpdateTagState(sTag);
                };
                this.BeginInvoke(updateDelegate);
                return;
            }
            UpdateTagState(sTag);
        }

        private void UpdateTagState(string sTag)
        {
            this.Text = Constants.COM_STATUS + sTag;                    
        }

        /// <summary>
        /// This function add a request with the needed details. 
        /// </summary>
        /// <param name="dt">Time stamp details.</param>
        /// <param name="sCommand">Command to be sent.</param>
        /// <param name="sType">Type of the transaction. Allowed types include "Queued", "Response" and any other UI string</param>
        /// <param name="sData">Data format in text format to be updated in the display.</param>
        internal void AddRequestEntry(DateTime dt,string sCommand, string sType,string sData)
        {
            try
            {
                // While recording is off, entries are dropped and the counter does not advance, so
                // numbering continues without gaps when recording resumes.
                if (!chkRecord.Checked)
                    return;
                int RowNumber = dataGridView1.Rows.Add();
                // Cell indexes 0 to 4 follow the designer's column order: No, Time Stamp, Command,
                // Status, Data.
                dataGridView1.Rows[RowNumber].Cells[0].Value = intSerialNum.ToString(CultureInfo.InvariantCulture);
                dataGridView1.Rows[RowNumber].Cells[1].Value = dt.ToString(Constants.TIME_STMAP_FORMAT,CultureInfo.InvariantCulture);
                dataGridView1.Rows[RowNumber].Cells[2].Value = sCommand;
                dataGridView1.Rows[RowNumber].Cells[3].Value = sType;
                dataGridView1.Rows[RowNumber].Cells[4].Value = sData;
                if (chkScroll.Checked)
                {
                    dataGridView1.FirstDisplayedScrollingRowIndex = RowNumber;
                }
                // The counter is incremented last, so if an earlier step throws, the swallowed
                // exception leaves the number unused.
                intSerialNum++;
            }
            catch (Exception)
            {
            }
        }
     
        internal void UpdateStatus(string sStatus)
        {
            // The check is done on the label itself. The work is posted to the thread that owns
            // the label.
            if (lblDisconnectStateValue.InvokeRequired)
            {
                MethodInvoker updateDelegate = delegate
                {
                    UpdateConnectState(sStatus);
                };
                lblDisconnectStateValue.BeginInvoke(updateDelegate);
                return;
            }
            UpdateConnectState(sStatus);               
        }
        
        internal void UpdateCount(string sNumber)
        {
            if (lblQueueCountValue.InvokeRequired)
            {
                MethodInvoker updateDelegate = delegate
                {
                    lblQueueCountValue.Text = sNumber;
                };
                lblQueueCountValue.BeginInvoke(updateDelegate);
                return;
            }
            lblQueueCountValue.Text = sNumber;
        }

        private void UpdateConnectState(string sStatus)
        {
            lblDisconnectStateValue.Text =  sStatus;
            // The comparison ignores case. For example, "connected" turns green, "DISCONNECTED"
            // turns red and "Connecting" turns gray.
            if (string.Compare(sStatus,Constants.CONNECTED,true, Thread.CurrentThread.CurrentCulture)==0)
                lblDisconnectStateValue.ForeColor = System.Drawing.Color.Green;
            else if (string.Compare(sStatus, Constants.DISCONNECTED,true, Thread.CurrentThread.CurrentCulture)==0)
                lblDisconnectStateValue.ForeColor = System.Drawing.Color.Red;
            else
                lblDisconnectStateValue.ForeColor = System.Drawing.Color.Gray;
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Cuts the grid down to one row rather than zero and restarts numbering at 1.
            dataGridView1.RowCount = 1;
            intSerialNum = 1;
        }
 
        /// <summary>
        /// The button text names the action a click would take: while recording is on it reads
        /// "Stop Recording".
        /// </summary>
        private void chkRecord_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkRecord.Checked)
            {
                chkRecord.Text = Constants.STOP_RECORDING ;
            }
            else
            {
                chkRecord.Text = Constants.START_RECORDING;
            }
        }
    }
}
