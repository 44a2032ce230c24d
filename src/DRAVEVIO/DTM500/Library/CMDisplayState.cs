using System;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Receives the operator's choices from frmCMStateDisplay; its instance is handed in through
    /// clsCMStateDisplay.RefToDisplay. A CM without a record error subscriber asks through it.
    /// </summary>
    public class CMDisplayState
    {
        private CM objCM;
        private CMRecordErrorEventArgs objRecordError;

        /// <summary>
        /// Shows the record error of the sending CM in the CM state display; the button pressed
        /// becomes the event's DoAction.
        /// </summary>
        internal void ShowRecordError(object sender, CMRecordErrorEventArgs e)
        {
            objCM = (CM)sender;
            objRecordError = e;
            clsCMStateDisplay objDisplay = new clsCMStateDisplay();
            objDisplay.SequenceName = objCM.SequenceName;
            objDisplay.RecordName = objCM.RecordName;
            objDisplay.ResponseCode = objCM.ResponseCode;
            objDisplay.ErrorCode = e.ErrorCode;
            objDisplay.CMEvent = EnmCMEvent.CMEventRecordError;
            objDisplay.RefToDisplay = this;
            objDisplay.ShowDisplay();
        }

        /// <summary>
        /// Record Action 
        /// </summary>
        /// <param name="new_Action"></param>
        /// <returns></returns>
        public bool RecordAction(EnmErrorActionCode new_Action, ref bool SaveFilter)
        {
            // The form treats a false return as a failed filter save and shows an error message.
            objRecordError.DoAction = new_Action;
            bool bReturnValue = !SaveFilter || objCM.AddFilter2Record(objCM.RecordName, objCM.ResponseCode, objRecordError.ErrorCode, new_Action, true) == GeneralCodes.S_OK;
            return bReturnValue;
        }
        /// <summary>
        /// Sequence Action
        /// </summary>
        /// <param name="new_Action"></param>
        public void SequenceAction(SequenceAction new_Action)
        {
        }
        /// <summary>
        /// Adjust Action
        /// </summary>
        /// <param name="new_Action"></param>
        public void AdjustAction(EnmAdjustAction new_Action)
        {
        }
    }
}
