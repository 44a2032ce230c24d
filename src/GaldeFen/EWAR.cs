/*
 * Keeps a nested count of holders of the container's data-set lock, which is reached through the
 * dispatcher. The first IncrementEWAR takes the lock, later calls only count, and the
 * DecrementEWAR that brings the count from 1 to 0 starts the unlock. If the lock cannot be taken,
 * SetDTMWait sets the count to -1, a wait state. In that state increments succeed without locking,
 * and decrements can start a disconnect. SetDTMReady puts the count back to 0. TkDispatcher must
 * be set before any method that uses it.
 */
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
    internal sealed class EWAR
    {
        /// <summary>
        /// Lock depth: 0 means not locked, a positive value is the number of nested holders, and -1
        /// is the wait state set by SetDTMWait.
        /// </summary>
        private int intEWARLockCount = 0;
        /// <summary>
        /// Raised on every IncrementEWAR call, including failed lock attempts and calls made in the
        /// wait state.
        /// </summary>
        private int intActiveOperationsCount = 0;
        private Debugging objDebugging = Debugging.GetInstance;
        clsTkDispatcher objClsTkDispatcher;

        internal clsTkDispatcher TkDispatcher
        {
            set { this.objClsTkDispatcher = value; }
        }

        internal int CurrentEWARValue
        {
            get { return intEWARLockCount; }
        }


        internal bool IncrementEWAR(string CallingFrom)
        {
            intActiveOperationsCount++;
            bool blnRetVal = false;

            // Only the first caller locks; for example, three nested increments give a count of 3
            // but make one lock call.
            if (intEWARLockCount == 0)
            {
                blnRetVal = objClsTkDispatcher.FdtContainer_LockDataSet();
                if (blnRetVal)
                {
                    intEWARLockCount++;
                    return true;
                }
                else
                {
                    // A failed lock leaves the count at -1 and returns false, while the
                    // active-operation count stays raised.
                    this.SetDTMWait();
                    return false;
                }
                
            }
            else if (intEWARLockCount > 0)
            {
                intEWARLockCount++;
                return true;
            }
            else
            {
                // Reached only with a negative count, so in the wait state the call succeeds
                // without touching the lock.
                return true;
            }

        }

        internal bool DecrementEWAR(string CallingFrom)
        {
            // Last holder: the unlock is started, its result is returned and the count goes back
            // to 0.
            if (intEWARLockCount == 1)
            {

                bool blnRetVal = false;

                blnRetVal = objClsTkDispatcher.FdtContainer_UnlockDataSet_Start();

                intEWARLockCount--;
                intActiveOperationsCount--;

                return blnRetVal;

            }
            else if (intEWARLockCount > 0)
            {
                intEWARLockCount--;
                intActiveOperationsCount--;
                return true;
            }
            else
            {
                //decrement only when EWARLock count was -1
                if (intEWARLockCount == -1)
                intActiveOperationsCount--;

                if (intActiveOperationsCount <= 0)
                {
                    //remember this should only be called when the active operation count = 0
                    //If you were the last object to exit out, then call disconnect
                    objClsTkDispatcher.FdtContainer_Disconnect_Start();
                }
                // Reached only when the count is 0 or negative.
                return false;
            }
        }

        internal bool SetDTMReady()
        {
            // Resets the count to 0 whatever it was before, which also leaves the wait state.
            intEWARLockCount = 0;
            objClsTkDispatcher.DtmEvent_OnFunctionChanged();
            return true;
        }


        internal bool SetDTMWait()
        {
            if (intEWARLockCount > 0)
                objDebugging.TraceMessage(TraceLvl.TRC_WARNING, "SetDTMWait: Status mismatch current lock status is > 0");

            // From here on, IncrementEWAR succeeds without locking until SetDTMReady runs.
            intEWARLockCount = -1;
            objClsTkDispatcher.DataManagerInstance.IDtmParameterExt_SetParameterStates(
                "persistent", "allDataLoaded");

            objClsTkDispatcher.DtmEvent_OnFunctionChanged();
            return true;
        }
    }
}
