using System;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Describes the EventArgs for raising the sequence state change event.
    /// </summary>
    public class SequenceStateEventArgs : EventArgs
    {
        /// <summary>
        /// Variable to hold the state.
        /// </summary>
        private Sequence objSeqState;

        /// <summary>
        /// Sequence state.
        /// </summary>
        public Sequence SeqState
        {
            // Set once in the constructor and read-only afterwards.
            get
            {
                return this.objSeqState;
            }
        }

        /// <summary>
        /// Invocation
        /// </summary>
        private Int32 intStateInfo;

        /// <summary>
        /// Holds Method Invocation information.
        /// </summary>
        public Int32 StateInfo
        {
            // Passed on from DTGSequence.RaiseEvent without being interpreted.
            get
            {
                return this.intStateInfo;
            }
        }

        /// <summary>
        /// Shadow or Not.
        /// </summary>
        private bool blnShadow = false;

        /// <summary>
        /// Gets a value indicating whether this <see cref="SequenceStateEventArgs"/> is shadow.
        /// </summary>
        /// <value>
        ///   <c>true</c> if shadow; otherwise, <c>false</c>.
        /// </value>
        public bool Shadow
        {
            // Read-only, so every handler of the same event sees the same flag.
            get
            {
                return this.blnShadow;
            }
        }

        /// <summary>
        /// Initializes a new instance of the SequenceStateEventArgs class.
        /// </summary>
        /// <param name="seqState">State of the sequence.</param>
        /// <param name="stateInfo">The state information.</param>
        /// <param name="shadow">if set to <c>true</c> [shadow].</param>
        public SequenceStateEventArgs(Sequence seqState, Int32 stateInfo, bool shadow)
        {
            // All three values are fixed at construction; the class has no setters.
            this.objSeqState = seqState;
            this.intStateInfo = stateInfo;
            this.blnShadow = shadow;
        }
    }
}
