using System;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    public partial class frmCMStateDisplay : Form
    {
        /// <summary>
        /// Used to report a false return from RecordAction.
        /// </summary>
        private IDlg objDlg;                  //!< Reference to Dialog
        /// <summary>
        /// Stays null until setViewRef runs, and every button handler dereferences it.
        /// </summary>
        private CMDisplayState iDisplay;        //!< Reference to Library Display

        public frmCMStateDisplay()
        {
            InitializeComponent();
            objDlg = new Dlg();
        }

        /// <summary>
        /// Repeat pressed in Record Error Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRepeat_Click(object sender, EventArgs e)
        {
            // False applies the action once without asking for a filter; the Save variants pass
            // true. It is passed by ref, but the value is not read afterwards.
            bool blnRepeatActionSaveFilter = false;
            if (!iDisplay.RecordAction(EnmErrorActionCode.EnmRepeat, ref blnRepeatActionSaveFilter))
            {
                // Any false return from RecordAction is reported with this text, whatever the flag
                // was.
                objDlg.DTGErrorMsg("DTGCMStateDisplay", SeverityLevel.Error, "Not able to save specified filter!");
            }
            // Hide keeps the form alive for reuse and ends the modal ShowDialog call in
            // clsCMStateDisplay.
            Hide();
        }
        /// <summary>
        /// Repeat and Save pressed in Record Error Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRSave_Click(object sender, EventArgs e)
        {
            // True asks RecordAction to store this choice as a filter as well as applying it.
            bool blnRepeatActionSaveFilter = true;
            if (!iDisplay.RecordAction(EnmErrorActionCode.EnmRepeat, ref blnRepeatActionSaveFilter))
            {
                objDlg.DTGErrorMsg("DTGCMStateDisplay", SeverityLevel.Error, "Not able to save specified filter!");
            }
            Hide();
        }
        /// <summary>
        /// Ignore pressed in Record Error Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIgnore_Click(object sender, EventArgs e)
        {
            bool blnIgnoreActionSaveFilter = false;
            if (!iDisplay.RecordAction(EnmErrorActionCode.EnmIgnore, ref blnIgnoreActionSaveFilter))
            {
                objDlg.DTGErrorMsg("DTGCMStateDisplay", SeverityLevel.Error, "Not able to save specified filter!");
            }
            Hide();
        }
        /// <summary>
        /// Ignore and Save pressed in Record Error Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnISave_Click(object sender, EventArgs e)
        {
            bool blnIgnoreActionSaveFilter = true;
            if (!iDisplay.RecordAction(EnmErrorActionCode.EnmIgnore, ref blnIgnoreActionSaveFilter))
            {
                objDlg.DTGErrorMsg("DTGCMStateDisplay", SeverityLevel.Error, "Not able to save specified filter!");
            }
            Hide();
        }
        /// <summary>
        /// Error pressed in Record Error Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnError_Click(object sender, EventArgs e)
        {
            bool blnErrActionSaveFilter = false;
            if (!iDisplay.RecordAction(EnmErrorActionCode.EnmError, ref blnErrActionSaveFilter))
            {
                objDlg.DTGErrorMsg("DTGCMStateDisplay", SeverityLevel.Error, "Not able to save specified filter!");
            }
            Hide();
        }
        /// <summary>
        /// Error and Save pressed in Record Error Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnESave_Click(object sender, EventArgs e)
        {
            bool blnErrActionSaveFilter = true;
            if (!iDisplay.RecordAction(EnmErrorActionCode.EnmError, ref blnErrActionSaveFilter))
            {
                MessageBox.Show("Not able to save specified filter!");
            }
            Hide();
        }
        /// <summary>
        /// Abort pressed in Record Error Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            bool blnAbortActionSaveFilter = false;
            if (!iDisplay.RecordAction(EnmErrorActionCode.EnmSequenceAbort, ref blnAbortActionSaveFilter))
            {
                objDlg.DTGErrorMsg("DTGCMStateDisplay", SeverityLevel.Error, "Not able to save specified filter!");
            }
            Hide();
        }
        /// <summary>
        /// Abort and Save pressed in Record Error Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnASave_Click(object sender, EventArgs e)
        {
            bool blnAbortActionSaveFilter = true;
            if (!iDisplay.RecordAction(EnmErrorActionCode.EnmSequenceAbort, ref blnAbortActionSaveFilter))
            {
                objDlg.DTGErrorMsg("DTGCMStateDisplay", SeverityLevel.Error, "Not able to save specified filter!");
            }
            Hide();
        }
        /// <summary>
        /// Start Adjust
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartAdjust_Click(object sender, EventArgs e)
        {
            // Adjust and sequence actions return no result, so the form hides unconditionally
            // after forwarding the choice.
            iDisplay.AdjustAction(EnmAdjustAction.EnmStartAdjust);
            Hide();
        }
        /// <summary>
        /// Abort Adjust
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAbortAdjust_Click(object sender, EventArgs e)
        {
            iDisplay.AdjustAction(EnmAdjustAction.EnmAbortAdjust);
            Hide();
        }
        /// <summary>
        /// Start Sequence
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartSequence_Click(object sender, EventArgs e)
        {
            // Start and abort map one-to-one to the two SequenceAction values; nothing else is
            // sent from the start group.
            iDisplay.SequenceAction(SequenceAction.StartSequence);
            Hide();
        }
        /// <summary>
        /// Abort Sequence
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAbortSequence_Click(object sender, EventArgs e)
        {
            iDisplay.SequenceAction(SequenceAction.AbortSequence);
            Hide();
        }
        /// <summary>
        /// Unloads this form
        /// </summary>
        /// <param name="Cancel"></param>
        private void Form_Unload(short Cancel)
        {
        }
        /// <summary>
        /// Uses by CMStateDispaly
        /// </summary>
        /// <param name="iRef"></param>
        internal void setViewRef(ref CMDisplayState iRef)
        {
            // Only the reference is stored; the ref modifier does not tie this field to the
            // caller's variable afterwards.
            iDisplay = iRef;
        }

    }
}
