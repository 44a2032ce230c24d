using System;
using System.Collections.Generic;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// One sequence of the device description: runs its records one after the other through the
    /// record manager and shows its state, progress and control in the items
    /// "&amp;&amp;Sequence_State&amp;&amp;", "&amp;&amp;Sequence_Progress&amp;&amp;" and
    /// "&amp;&amp;Sequence_Control&amp;&amp;" + name.
    /// </summary>
    internal sealed class SequenceC : IItem
    {
        private string strSeqName = string.Empty;
        private DirectionTypeId enmDirection = DirectionTypeId.DirectionTypeId_None;
        private string[] strArrRecords = new string[0];
        private AppletItemManager objAppItemManager;
        private Applet objAppletRef;
        private int intStateHandle, intControlHandle, intProgressHandle;
        private int intState = (int)Sequence.SEQUENCE_STATE_READY;
        /// <summary>
        /// Records to run: index in the record manager, negative for a write.
        /// </summary>
        private List<int> lstSteps = new List<int>();
        private int intStep;
        private int intStepStateHandle = -1;
        private bool blnForce;

        internal AppletItemManager AppItemManager
        {
            set { objAppItemManager = value; }
        }

        internal string[] strArrRecordNames
        {
            get { return strArrRecords; }
            set { strArrRecords = value; }
        }

        internal int GetSequenceState()
        {
            return intState;
        }

        string IItem.ItemName
        {
            get { return strSeqName; }
        }

        GeneralCodes IItem.InitFromDDM(int iHandle)
        {
            return objAppItemManager.DDManagInstance.GetSequenceObjects(iHandle, out strSeqName, out enmDirection, out strArrRecords);
        }

        /// <summary>
        /// Registers the sequence manager (iViewHandle) at the control item with the user long
        /// 0x01 &lt;&lt; 24 | index, which the manager routes back to Notify. The placeholder at
        /// index 0 has no items.
        /// </summary>
        GeneralCodes IItem.SecondInit(int iIndex, int iViewHandle, Applet objApplet)
        {
            bool blnFound = false;
            objAppletRef = objApplet;
            if (strSeqName.Length == 0)
            {
                return GeneralCodes.S_OK;
            }
            GeneralCodes iResult = objAppItemManager.FindItemByName("&&Sequence_State&&" + strSeqName, out intStateHandle, ref blnFound);
            if (iResult == GeneralCodes.S_OK)
            {
                iResult = objAppItemManager.FindItemByName("&&Sequence_Progress&&" + strSeqName, out intProgressHandle, ref blnFound);
            }
            if (iResult == GeneralCodes.S_OK)
            {
                iResult = objApplet.AppletItemManagerInstance.fncRegisterViewAtAppletItem("&&Sequence_Control&&" + strSeqName, false, iViewHandle, ref intControlHandle, (0x01 << 24) | iIndex, 0);
            }
            return iResult;
        }

        /// <summary>
        /// Adjust takes the shadow values of all records over at once. Otherwise the state becomes
        /// the request of the sequence's direction; a view may answer on the control item with
        /// START or ABORT (the communication manager does), and if none does the records run now.
        /// </summary>
        internal GeneralCodes StartSequence(Applet objApplet, bool bAdjust, bool bForce)
        {
            objAppletRef = objApplet;
            blnForce = bForce;
            Sequence enmStart = bAdjust ? Sequence.SEQUENCE_STATE_ADJUST_ACTIVE : (enmDirection == DirectionTypeId.DirectionTypeId_Write) ? Sequence.SEQUENCE_STATE_WRITE_REQUEST
                : (enmDirection == DirectionTypeId.DirectionTypeId_Dyna) ? Sequence.SEQUENCE_STATE_DYNAMIC_REQUEST : Sequence.SEQUENCE_STATE_READ_REQUEST;
            // Active before the control reset: the manager routes that write back here and then
            // looks for the active sequence.
            intState = (int)enmStart;
            GeneralCodes iResult = objAppItemManager.PutUInt(intControlHandle, (int)Sequence.SEQUENCE_ACTION_DO_NOTHING, false, true, false);
            iResult = SetState(enmStart);
            if (bAdjust)
            {
                foreach (string sRecord in strArrRecords)
                {
                    int iRecord;
                    iResult = objAppletRef.RecordManagerInstance.FindItem(sRecord, out iRecord);
                    if (iRecord > 0)
                    {
                        iResult = ((Record)objAppletRef.RecordManagerInstance[iRecord]).Adjust();
                    }
                }
                return Finish();
            }
            if (intState == (int)enmStart)
            {
                iResult = Run();
            }
            return iResult;
        }

        /// <summary>
        /// A control value START runs a requested sequence, ABORT ends a running one. A state
        /// change of the record being run goes on with the next record once the record is ready
        /// again (a failed record is ready again when its error is handled).
        /// </summary>
        internal GeneralCodes Notify(Applet objApplet, int iItemHandle, int iUserlong)
        {
            int iValue = 0;
            if ((iUserlong >> 24) == 0x01)
            {
                GeneralCodes iResult = objAppItemManager.GetUIntIntern(intControlHandle, ref iValue, AccessIdx.VALUE_IDX, true);
                if (iValue == (int)Sequence.SEQUENCE_ACTION_START && (intState == (int)Sequence.SEQUENCE_STATE_READ_REQUEST
                    || intState == (int)Sequence.SEQUENCE_STATE_WRITE_REQUEST || intState == (int)Sequence.SEQUENCE_STATE_DYNAMIC_REQUEST))
                {
                    return Run();
                }
                if (iValue == (int)Sequence.SEQUENCE_ACTION_ABORT && intState != (int)Sequence.SEQUENCE_STATE_READY)
                {
                    return Finish();
                }
                return iResult;
            }
            if (iItemHandle == intStepStateHandle && intStepStateHandle > 0)
            {
                GeneralCodes iResult = objAppItemManager.GetUIntIntern(iItemHandle, ref iValue, AccessIdx.VALUE_IDX, true);
                if (iResult == GeneralCodes.S_OK && iValue == (int)RecordState.RECORD_STATE_READY)
                {
                    return NextStep();
                }
                return iResult;
            }
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// A read sequence reads every record. Otherwise a write record is written when it needs
        /// it (always when forced) and every other record is read; after the writes the records
        /// that read the written items' re-read objects are read.
        /// </summary>
        private GeneralCodes Run()
        {
            GeneralCodes iResult = GeneralCodes.S_OK;
            List<int> lstReRead = new List<int>();
            lstSteps.Clear();
            foreach (string sRecord in strArrRecords)
            {
                int iRecord;
                bool bNeeded = false, bIsWrite = false;
                string[] sArrReRead = new string[0];
                iResult = objAppletRef.RecordManagerInstance.FindItem(sRecord, out iRecord);
                if (iRecord < 1)
                {
                    continue;
                }
                if (enmDirection != DirectionTypeId.DirectionTypeId_Read)
                {
                    iResult = ((Record)objAppletRef.RecordManagerInstance[iRecord]).IsRecordNeedToWrite(blnForce, ref bNeeded, ref sArrReRead, ref bIsWrite);
                }
                if (!bIsWrite)
                {
                    lstSteps.Add(iRecord);
                }
                else if (bNeeded)
                {
                    lstSteps.Add(-iRecord);
                    foreach (string sItem in sArrReRead ?? new string[0])
                    {
                        int iReadRecord = objAppletRef.RecordManagerInstance.ReadRecordForAppletItem(sItem);
                        if (iReadRecord > 0 && !lstReRead.Contains(iReadRecord))
                        {
                            lstReRead.Add(iReadRecord);
                        }
                    }
                }
            }
            lstSteps.AddRange(lstReRead);
            SetState((enmDirection == DirectionTypeId.DirectionTypeId_Write) ? Sequence.SEQUENCE_STATE_WRITE_ACTIVE
                : (enmDirection == DirectionTypeId.DirectionTypeId_Dyna) ? Sequence.SEQUENCE_STATE_DYNAMIC_ACTIVE : Sequence.SEQUENCE_STATE_READ_ACTIVE);
            intStep = -1;
            return NextStep();
        }

        /// <summary>
        /// Reports the progress and asks the record manager for the next read (item handle -1) or
        /// write (-2) of a record, the way its poll timer does.
        /// </summary>
        private GeneralCodes NextStep()
        {
            bool blnFound = false;
            intStep++;
            GeneralCodes iResult = objAppItemManager.PutInt(intProgressHandle, (short)(lstSteps.Count == 0 ? 100 : intStep * 100 / lstSteps.Count), false, true, false);
            if (intStep >= lstSteps.Count)
            {
                return TakeOver() ? StartSequence(objAppletRef, true, blnForce) : Finish();
            }
            int iRecord = Math.Abs(lstSteps[intStep]);
            IItem objRecord = objAppletRef.RecordManagerInstance[iRecord];
            iResult = objAppItemManager.FindItemByName("&&Record_State&&" + objRecord.ItemName, out intStepStateHandle, ref blnFound);
            ((IView)objAppletRef.RecordManagerInstance).NotifyChanged((lstSteps[intStep] > 0) ? -1 : -2, true, 0, iRecord);
            return iResult;
        }

        /// <summary>
        /// The applet marks the start of an upload or download in "&amp;&amp;private&amp;&amp;UploadDownloadStarted";
        /// the mark is cleared at the end of the run, and an upload then takes the values read over
        /// (adjust), unless a single data access is running.
        /// </summary>
        private bool TakeOver()
        {
            bool blnFound = false, blnStarted = false;
            int iHandle;
            GeneralCodes iResult = objAppItemManager.FindItemByName("&&private&&UploadDownloadStarted", out iHandle, ref blnFound);
            if (!blnFound || objAppItemManager.GetBooleanIntern(iHandle, ref blnStarted, AccessIdx.VALUE_IDX, false) != GeneralCodes.S_OK || !blnStarted)
            {
                return false;
            }
            iResult = objAppItemManager.PutBoolean(iHandle, false, false, true);
            return enmDirection == DirectionTypeId.DirectionTypeId_Read && objAppletRef.objActiveSingleDataAccess == SingleDataAccessType.None;
        }

        /// <summary>
        /// Back to ready; the record manager's cyclic reading goes on.
        /// </summary>
        private GeneralCodes Finish()
        {
            intStepStateHandle = -1;
            GeneralCodes iResult = SetState(Sequence.SEQUENCE_STATE_READY);
            objAppletRef.RecordManagerInstance.CyclicEnable = true;
            return iResult;
        }

        private GeneralCodes SetState(Sequence enmState)
        {
            intState = (int)enmState;
            return objAppItemManager.PutUInt(intStateHandle, (int)enmState, false, true, false);
        }
    }
}
