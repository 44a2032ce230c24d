using System;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Describes the EventArgs for raising the response code change event.
    /// </summary>
    public class RecordResponseEventArgs : EventArgs
    {
        /// <summary>
        /// The codes
        /// </summary>
        private Int32[] intarrCodes;

        /// <summary>
        /// Initializes a new instance of the RecordResponseEventArgs class.
        /// </summary>
        /// <param name="codes">The codes.</param>
        /// <param name="stateInfo">The state information.</param>
        /// <param name="shadow">if set to <c>true</c> [shadow].</param>
        public RecordResponseEventArgs(Int32[] codes, Int32 stateInfo, bool shadow)
        {
            // The array reference is stored without copying, so changes made through Codes are
            // seen by every handler of the same event.
            this.intarrCodes = codes;
            // StateInfo and Shadow are passed on unchanged from DTGRecord.RaiseEvent.
            this.intStateInfo = stateInfo;
            this.blnShadow = shadow;
        }

        /// <summary>
        /// Gets the codes.
        /// </summary>
        public Int32[] Codes
        {
            // Returns the same array the event was raised with; it is null only if the caller
            // passed null.
            get
            {
                return this.intarrCodes;
            }
        }

        /// <summary>
        /// State Information
        /// </summary>
        private Int32 intStateInfo;

        /// <summary>
        /// Gets the state information.
        /// </summary>
        public Int32 StateInfo
        {
            // Value given by the caller of RaiseEvent; this class does not interpret it.
            get
            {
                return this.intStateInfo;
            }
        }

        /// <summary>
        /// Define whether the value is shadow buffer or not
        /// </summary>
        private bool blnShadow;

        /// <summary>
        /// Gets a value indicating whether this <see cref="RecordResponseEventArgs"/> is shadow.
        /// </summary>
        /// <value>
        ///   <c>true</c> if shadow; otherwise, <c>false</c>.
        /// </value>
        public bool Shadow
        {
            // Read-only here, so a handler cannot change the flag seen by other handlers.
            get
            {
                return this.blnShadow;
            }
        }
    }
}
