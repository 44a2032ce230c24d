using System;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Receives the operator's choices from frmCMStateDisplay; its instance is handed in through
    /// clsCMStateDisplay.RefToDisplay.
    /// </summary>
    public class CMDisplayState
    {

        /// <summary>
        /// Record Action 
        /// </summary>
        /// <param name="new_Action"></param>
        /// <returns></returns>
        public bool RecordAction(EnmErrorActionCode new_Action, ref bool SaveFilter)
        {
            // The form treats a false return as a failed filter save and shows an error message.
            bool bReturnValue = false;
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
