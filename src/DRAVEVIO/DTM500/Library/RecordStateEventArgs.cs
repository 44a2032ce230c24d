using System;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Describes the EventArgs for raising the State change event.
    /// </summary>
    public class RecordStateEventArgs : EventArgs
    {
        #region Private Memberes
        /// <summary>
        /// Variable to hold the state.
        /// </summary>
        private RecordState objState;

        /// <summary>
        /// Variable to hold whether the value comes from the shadow buffer.
        /// </summary>
        private bool blnShadow = false;

        /// <summary>
        /// Variable to hold the state information.
        /// </summary>
        private Int32 intStateInfo;
        #endregion Private Memberes
        #region Public Properties
        /// <summary>
        /// Property to get the state of the instance.
        /// </summary>
        public RecordState State
        {
            get
            {
                return objState;
            }
        }

        /// <summary>
        /// Passes on the stateInfo given to DTGRecord.RaiseEvent without change.
        /// </summary>
        public Int32 StateInfo
        {
            get
            {
                return intStateInfo;
            }
        }

        /// <summary>
        /// Unlike the other event argument classes, this one lets a handler change Shadow, and
        /// later handlers of the same event see the change.
        /// </summary>
        public bool Shadow
        {
            get { return blnShadow; }
            set { blnShadow = value; }
        }
        #endregion Public Properties
        #region Constructor
        /// <summary>
        /// Constructor of RecordStateEventArgs
        /// </summary>
        /// <param name="state">state</param>
        /// <param name="stateInfo">state Information</param>
        /// <param name="shadow">if set to <c>true</c> [shadow].</param>
        public RecordStateEventArgs(RecordState state, Int32 stateInfo, bool shadow)
        {
            // All values are captured once at construction; only Shadow can change afterwards.
            objState = state;
            intStateInfo = stateInfo;
            this.blnShadow = shadow;
        }
        #endregion Constructor
    }
}
