using System;
using System.Runtime.InteropServices;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Provides specialized <see cref="EventArgs"/> for the applet progress bar.
    /// </summary>
    [ComVisible(false)]
    public class EventProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Contains the applet type whose progress should be updated.
        /// </summary>
        private AppletProgress enmAppletProgress;

        /// <summary>
        /// Contains the progress value.
        /// </summary>
        private int intValue;

        /// <summary>
        /// Gets or sets the applet type whose progress should be updated
        /// </summary>
        public AppletProgress AppletType
        {
            // Plain field access; no range checking on the applet type.
            get
            {
                return enmAppletProgress;
            }
            set
            {
                enmAppletProgress = value;
            }
        }

        /// <summary>
        /// Gets or sets the new progress value.
        /// </summary>
        public int Value
        {
            // The value is stored as given: no clamping, so negative or out-of-range values pass
            // through.
            get
            {
                return intValue;
            }
            set
            {
                intValue = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="enmValue">The applet type whose progress should be updated.</param>
        /// <param name="iValue">The new progress value.</param>
        public EventProgressEventArgs(AppletProgress enmValue, int iValue)
        {
            // Both values are stored unchecked; an AppletProgress value outside 1 to 3 is
            // accepted, because enum casts are not validated.
            enmAppletProgress = enmValue;
            intValue = iValue;
        }
    }
}
