using System;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Describes the EventArgs for raising the sequence progress change event.
    /// </summary>
    public class SequenceProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Holds Sequence Progress
        /// </summary>
        private int intProgress;

        /// <summary>
        /// Gets the progress.
        /// </summary>
        public int Progress
        {
            // The value comes from Convert.ToInt16 in RaiseEvent, so it always lies between -32768
            // and 32767.
            get
            {
                return this.intProgress;
            }
        }

        /// <summary>
        /// Stat Information
        /// </summary>
        private Int32 intStateInfo;

        /// <summary>
        /// Gets the state information.
        /// </summary>
        public Int32 StateInfo
        {
            // Passed on from DTGSequence.RaiseEvent without change.
            get
            {
                return this.intStateInfo;
            }
        }

        /// <summary>
        /// Shadow or Not.
        /// </summary>
        private bool blnShadow;

        /// <summary>
        /// Gets a value indicating whether this <see cref="SequenceProgressEventArgs"/> is shadow.
        /// </summary>
        /// <value>
        ///   <c>true</c> if shadow; otherwise, <c>false</c>.
        /// </value>
        public bool Shadow
        {
            // Read-only, so it cannot be changed by one handler for the next.
            get
            {
                return this.blnShadow;
            }
        }

        /// <summary>
        /// Initializes a new instance of the SequenceProgressEventArgs class.
        /// </summary>
        /// <param name="progress">The progress.</param>
        /// <param name="stateInfo">The state information.</param>
        /// <param name="shadow">if set to <c>true</c> [shadow].</param>
        public SequenceProgressEventArgs(int progress, Int32 stateInfo, bool shadow)
        {
            // The arguments are stored as given; no range check is made.
            this.intProgress = progress;
            this.intStateInfo = stateInfo;
            this.blnShadow = shadow;
        }
    }
}
