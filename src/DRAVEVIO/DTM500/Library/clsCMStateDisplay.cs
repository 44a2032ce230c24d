/*
 * Fills a CM state form and shows it as a modal dialog. The constructor creates the form, and each
 * property setter keeps its value in a field and writes it into the form's controls. CMEvent
 * decides which of the three group boxes is visible and, for record errors, which action buttons
 * can be pressed. RefToDisplay gives the form the CMDisplayState its button handlers report to.
 * Set every property, RefToDisplay included, before ShowDisplay, because ShowDialog blocks and the
 * form only shows what was written beforehand.
 */
using System;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    public class clsCMStateDisplay
    {
        /// <summary>
        /// Created once per instance, so every setter below writes into the same form that
        /// ShowDisplay later opens.
        /// </summary>
        private frmCMStateDisplay fDisplay;             //!< Display Reference
        /// <summary>
        /// The getter returns this default value until ErrorCode is assigned.
        /// </summary>
        private RecordStateCode mErrorCode = new RecordStateCode();            //!< local var for ErrorCode
        private String strSequenceName = String.Empty;  //!< local var for SequenceName
        private String strRecordName = String.Empty;    //!< local var for RecordName
        private String strResponseCode = String.Empty;  //!< local var for ResponseCode

        /// <summary>
        /// Contructor clsCMStateDisplay
        /// </summary>
        public clsCMStateDisplay()
        {
            fDisplay = new frmCMStateDisplay();
        }
        /// <summary>
        /// property to set ErrorCode
        /// </summary>
        public RecordStateCode ErrorCode
        {
            set
            {
                // Stays empty when the value matches none of the six codes below, so such a code
                // clears the error label rather than leaving the designer text.
                String strErrorCode = String.Empty;
                mErrorCode = value;
                // The first two cases compare the ToString text of the codes; the remaining four
                // compare values with ==.
                if (value.ToString() == RecordStateCode.ReadDecodingError.ToString())
                {
                    strErrorCode = "ReadDecodingError";
                }
                else if (value.ToString() == RecordStateCode.WriteDecodingError.ToString())
                {
                    strErrorCode = "WriteDecodingError";
                }
                else if (value == RecordStateCode.ReadResponseReceive)
                {
                    strErrorCode = "ReadResponseReceive";
                }
                else if (value == RecordStateCode.WriteResponseReceive)
                {
                    strErrorCode = "WriteResponseReceive";
                }
                else if (value == RecordStateCode.ReadRequestError)
                {
                    strErrorCode = "ReadRequestError";
                }
                else if (value == RecordStateCode.WriteRequestError)
                {
                    strErrorCode = "WriteRequestError";
                }
                // The label gets only the matched name, for example "WriteRequestError"; the
                // number of the code itself is never shown.
                fDisplay.lblError.Text = strErrorCode;
            }
            get
            {
                return mErrorCode;
            }
        }
        /// <summary>
        /// property to set SequenceName in Sequence Label (NOT Group Box Label ! ! !)
        /// </summary>
        public String SequenceName
        {
            // The same name is copied into three labels, one in each group box, so it shows in
            // whichever group CMEvent makes visible.
            set
            {
                strSequenceName = value;
                fDisplay.lblSequencError.Text = value;
                fDisplay.lblSequence.Text = value;
                fDisplay.lblSequenceAdjust.Text = value;
            }
            get
            {
                return strSequenceName;
            }
        }
        /// <summary>
        /// property to set Record Name in Record Label (NOT Group Box Label ! ! !)
        /// </summary>
        public String RecordName
        {
            set
            {
                strRecordName = value;
                // Only the record error group shows the record name.
                fDisplay.lblRecord.Text = value;
            }
            get
            {
                return strRecordName;
            }
        }
        /// <summary>
        /// property to actualize Response Code in Textbox
        /// </summary>
        public String ResponseCode
        {
            set
            {
                strResponseCode = value;
                // The multiline text box in the record error group receives the response text
                // unchanged.
                fDisplay.txtResponse.Text = value;
            }
            get
            {
                return strResponseCode;
            }
        }
        /// <summary>
        /// property to set Event
        /// </summary>
        public EnmCMEvent CMEvent
        {
            // Write-only; the chosen event is not stored. For a record error all eight action
            // buttons are enabled, while the cyclic variant disables Abort and Abort & Save. The
            // adjust and start cases only swap group visibility and leave the buttons as they are.
            set
            {
                if (value == EnmCMEvent.CMEventRecordError)
                {
                    fDisplay.grpEventAdjustSequence.Visible = false;
                    fDisplay.grpEventRecordError.Visible = true;
                    fDisplay.grpEventStartSequence.Visible = false;
                    fDisplay.btnRepeat.Enabled = true;
                    fDisplay.btnRSave.Enabled = true;
                    fDisplay.btnIgnore.Enabled = true;
                    fDisplay.btnISave.Enabled = true;
                    fDisplay.btnError.Enabled = true;
                    fDisplay.btnESave.Enabled = true;
                    fDisplay.btnAbort.Enabled = true;
                    fDisplay.btnASave.Enabled = true;
                }
                else if (value == EnmCMEvent.CMEventRecordErrorCyclic)
                {
                    fDisplay.grpEventAdjustSequence.Visible = false;
                    fDisplay.grpEventRecordError.Visible = true;
                    fDisplay.grpEventStartSequence.Visible = false;
                    fDisplay.btnRepeat.Enabled = true;
                    fDisplay.btnRSave.Enabled = true;
                    fDisplay.btnIgnore.Enabled = true;
                    fDisplay.btnISave.Enabled = true;
                    fDisplay.btnError.Enabled = true;
                    fDisplay.btnESave.Enabled = true;
                    fDisplay.btnAbort.Enabled = false;
                    fDisplay.btnASave.Enabled = false;
                }
                else if (value == EnmCMEvent.CMEventSequenceAdjust)
                {
                    fDisplay.grpEventAdjustSequence.Visible = true;
                    fDisplay.grpEventRecordError.Visible = false;
                    fDisplay.grpEventStartSequence.Visible = false;
                }
                else if (value == EnmCMEvent.CMEventSequenceStart)
                {
                    fDisplay.grpEventAdjustSequence.Visible = false;
                    fDisplay.grpEventRecordError.Visible = false;
                    fDisplay.grpEventStartSequence.Visible = true;
                }
            }
        }

        /// <summary>
        /// property to get Reference to Display
        /// </summary>
        public CMDisplayState RefToDisplay
        {
            // Write-only; the instance is handed to the form, which keeps it and calls
            // RecordAction, AdjustAction or SequenceAction from its button handlers.
            set
            {
                fDisplay.setViewRef(ref value);
            }
        }

        /// <summary>
        /// Show Form
        /// </summary>
        public void ShowDisplay()
        {
            // Blocks the caller until the dialog ends; each button handler calls into
            // CMDisplayState before hiding the form.
            fDisplay.ShowDialog();
        }
    }
}
