/*
 * Keeps the applet's sequences in a list whose slot 0 is a placeholder, plus a dictionary from
 * upper-cased name to list index. AddOneEntryToEnd appends one sequence from a DD handle, keeping
 * only the record names the record manager knows. Setting AppletInstance registers this manager as
 * a view with the item manager. SecondInit then subscribes that view to every record's
 * &&Record_State&& item with the tag 0x02<<24. NotifyChanged routes a change by the top byte of
 * its userlong, either to a sequence chosen by index or to the active sequence. StartSequence lets
 * only one sequence be active at a time.
 */
using System;
using System.Collections.Generic;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Manages the sequences of the applet.
    /// </summary>
    internal sealed class SequenceManager : Manager, IView
    {
        /// <summary>
        /// View handle from SetAppletItemManagRef; it is passed to each item's SecondInit and used
        /// when registering for record state items.
        /// </summary>
        private int intViewHandle;
        /// <summary>
        /// Index of the running sequence. It starts at 0 and is -1 after a search that finds none;
        /// values of 0 or less mean no active sequence.
        /// </summary>
        private int intActiveSequenceIdx;
        private Applet objAppletReference;
        private List<SequenceC> lstSequenceItems;
        /// <summary>
        /// Keys are upper-cased names, so lookups ignore case; values are indexes into
        /// lstSequenceItems.
        /// </summary>
        private Dictionary<string, int> objDictHandleNameCol;
        /// <summary>
        /// Pending sequence data keyed by upper-cased name, paired with lstSeqName, which keeps the
        /// order; ProcessNext removes entries from both.
        /// </summary>
        private Dictionary<string, SequenceData> lstSequences = new Dictionary<string, SequenceData>();
        private List<string> lstSeqName = new List<string>();
        private AppletItemManager objAppItemManger;
        string strComponentName = "DTGSVApplet - SequenceManager";

        internal SequenceManager()
        {
            lstSequenceItems = new List<SequenceC>();
            // index 0 not used to enable a check for <> 0
            this.lstSequenceItems.Add(new SequenceC());
            this.objDictHandleNameCol = new Dictionary<string, int>();
        }

        /// <summary>
        /// A name that is not found still returns S_OK with iIndex set to -1, so callers must test
        /// the index, not the code.
        /// </summary>
        internal override GeneralCodes FindItem(string sItemName, out int iIndex)
        {
            iIndex = -1;
            try
            {
                if (!objDictHandleNameCol.TryGetValue(sItemName.ToUpper(), out iIndex))
                {
                    iIndex = -1;
                    return GeneralCodes.S_OK;
                }
                return GeneralCodes.S_OK;
            }
            catch (ArgumentNullException)
            {
                return GeneralCodes.E_UNEXPECTED;
            }
        }

        /// <summary>
        /// Holds one sequence name with its adjust and force flags.
        /// </summary>
        internal class SequenceData
        {
            internal string strSeqName;
            internal bool blnAdjust;
            internal bool blnForce;
            internal SequenceData(string sSequenceName, bool bAdjust, bool bForce)
            {
                this.blnAdjust = bAdjust;
                this.blnForce = bForce;
                this.strSeqName = sSequenceName;
            }
        }

        /// <summary>
        /// The item manager must exist on the given applet before this is set, because the view
        /// registration happens inside the setter.
        /// </summary>
        internal override Applet AppletInstance
        {
            set
            {
                objAppletReference = value;
                objAppletReference.AppletItemManagerInstance.fncRegisterView(this);
            }
        }

        /// <summary>
        /// The setter replaces the item at an existing index and appends at the end. It keys the
        /// dictionary by the upper-case ItemName, as FindItem uses.
        /// </summary>
        internal override IItem this[int iIndex]
        {
            // Index 0 returns the placeholder sequence created in the constructor.
            get
            {
                return (lstSequenceItems[iIndex]);
            }
            set
            {
                if (iIndex < this.lstSequenceItems.Count)
                {
                    this.lstSequenceItems[iIndex] = ((SequenceC)value);
                }
                else
                {
                    // List.Insert accepts an index only up to Count, so this branch appends only
                    // when iIndex equals Count; a larger index throws ArgumentOutOfRangeException.
                    this.lstSequenceItems.Insert(iIndex, ((SequenceC)value));
                }
                this.objDictHandleNameCol[value.ItemName.ToUpper()] = iIndex;
            }
        }

        /// <summary>
        /// Runs SecondInit on every list item, the placeholder at index 0 included, and stops at
        /// the first failure. It then walks all DD RECORD entries and registers this view for each
        /// record's state item. The returned code is the result of the last registration.
        /// </summary>
        internal override GeneralCodes SecondInit()
        {
            GeneralCodes iResult;
            iResult = GeneralCodes.E_UNEXPECTED;
            try
            {
                Int32 iCnt;
                IItem objItem;

                for (iCnt = 0; iCnt < this.lstSequenceItems.Count; iCnt++)
                {
                    objItem = this.lstSequenceItems[iCnt];
                    iResult = objItem.SecondInit(iCnt, this.intViewHandle, this.objAppletReference);
                    if (iResult != GeneralCodes.S_OK)
                    {
                        return iResult;
                    }
                }
                int intNumEntries = 0, intNumOfEntries = 0;
                string sEntryname = string.Empty;
                int[] intVariables = new int[0];
                List<RecordStructureField> structFields = null;
                int[] intParameters= new int[0];
                Int32 DDMhandle = 0;

                IDDManager objDDManag = objAppItemManger.DDManagInstance;
                iResult = objDDManag.NumberOfEntries("RECORD", out intNumOfEntries);
                iResult = objDDManag.GetFirstEntryHandle("RECORD", out DDMhandle);
                // Post-decrement runs the body once per record. For example, with 3 records the
                // body sees the count as 2, 1 and 0, and GetNextEntryHandle is called only twice,
                // so the walk never steps past the last record.
                while (intNumOfEntries-- > 0) 
                {
                    // get the info about the record  
                    // find the entry 
                    iResult = objDDManag.GetStaticRecordData(DDMhandle, out sEntryname, out intNumEntries, out intParameters,  out intVariables, out intVariables, out structFields);

                    // The tag 0x02<<24, which is 0x02000000, makes NotifyChanged send record state
                    // changes to the active sequence.
                    iResult = this.objAppletReference.AppletItemManagerInstance.fncRegisterViewAtAppletItem("&&Record_State&&" + sEntryname, false, this.intViewHandle, ref intNumEntries, (0x02 << 24), 0);
                    if (intNumOfEntries > 0) 
                    {
                        iResult = objDDManag.GetNextEntryHandle(ref DDMhandle);
                    }
                }
            }
            catch (InvalidCastException)
            {
                return GeneralCodes.E_UNEXPECTED;
            }
            catch (NullReferenceException)
            {
                return GeneralCodes.E_UNEXPECTED;
            }
            catch (IndexOutOfRangeException)
            {
                return GeneralCodes.E_UNEXPECTED;
            }
            return iResult;
        }

        /// <summary>
        /// Empties the list, including the index-0 placeholder.
        /// </summary>
        internal override void Destroy()
        {
            this.lstSequenceItems.Clear();
        }

        /// <summary>
        /// Includes the placeholder, so it is one more than the number of real sequences.
        /// </summary>
        internal override int ItemCount
        {
            get
            {
                return this.lstSequenceItems.Count;
            }
        }

        /// <summary>
        /// The record manager must already be loaded, because each referenced record name is
        /// checked there; InitializeApplet loads records before sequences. A duplicate sequence
        /// name makes Dictionary.Add throw ArgumentException, which is returned as E_UNEXPECTED.
        /// </summary>
        internal override GeneralCodes AddOneEntryToEnd(Int32 iDdmHandle)
        {
            try
            {
                IItem objItem = new SequenceC();
                ((SequenceC)objItem).AppItemManager = objAppItemManger;
                // The InitFromDDM result is what this method returns on success; the steps below
                // run whatever it was.
                GeneralCodes iResult = objItem.InitFromDDM(iDdmHandle);
                Int32 iHandle;
                bool blnNotConfigurable = false;
                List<string> arrRecordName;
                string sCurRecordName;

                arrRecordName = new List<string>();
                for (int i = 0;i<((SequenceC)objItem).strArrRecordNames.Length;i++)
                {
                    sCurRecordName = ((SequenceC)objItem).strArrRecordNames[i];
                    this.objAppletReference.RecordManagerInstance.FindItem(sCurRecordName, out iHandle);
                    // A handle below 1 counts as an unknown record.
                    if(iHandle < 1)
                    {
                        blnNotConfigurable = true;
                    }
                    else
                    {
                        arrRecordName.Add(sCurRecordName);
                    }
                }
                // Rebuilds the name array with only the known records, in their original order;
                // for example, A, B, C with B unknown becomes A, C.
                if(blnNotConfigurable)
                {
                    ((SequenceC)objItem).strArrRecordNames = new string[arrRecordName.Count];
                    arrRecordName.CopyTo(((SequenceC)objItem).strArrRecordNames, 0);
                }
                this.lstSequenceItems.Add(((SequenceC)objItem));
                objDictHandleNameCol.Add(objItem.ItemName.ToUpper(), this.lstSequenceItems.Count - 1);
                return iResult;
            }
            catch (NullReferenceException)
            {
                return GeneralCodes.E_UNEXPECTED;
            }
            catch (ArgumentNullException)
            {
                return GeneralCodes.E_UNEXPECTED;
            }
            catch (ArgumentException)
            {
                return GeneralCodes.E_UNEXPECTED;
            }
        }

        #region IViewMembers

        ViewResult IView.Destroy()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Notifications with any bit of 0x0C set in lStateInfo are ignored. A top byte of 0x01
        /// forwards to the sequence whose index is in the low 24 bits, so 0x01000003 goes to
        /// sequence 3. A top byte of 0x02 goes to the active sequence. Only E_UNEXPECTED becomes
        /// E_FAIL; other codes are reported as S_OK.
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            GeneralCodes iResult = GeneralCodes.S_OK;
            if (((lStateInfo & 0x0C)==0))
            {
                switch ((lUserlong & (0xFF << 24)))
                {
                    case (0x01 << 24):
                        {
                            iResult = this.lstSequenceItems[lUserlong & 0xFFFFFF].Notify(this.objAppletReference, lAppletItemHandle, lUserlong);
                            intActiveSequenceIdx = SearchActiveSequenceHandle(false);
                            break;
                        }
                    case (0x02 << 24):
                        {
                            if (intActiveSequenceIdx > 0)
                            {
                                // idx keeps the notified index, so the READY check below reads
                                // that same sequence even if intActiveSequenceIdx changes during
                                // Notify.
                                Int32 idx = intActiveSequenceIdx;
                                iResult = this.lstSequenceItems[intActiveSequenceIdx].Notify(this.objAppletReference, lAppletItemHandle, lUserlong);
                                if (lstSequenceItems[idx].GetSequenceState() == (Int32)Sequence.SEQUENCE_STATE_READY)
                                {
                                    intActiveSequenceIdx = SearchActiveSequenceHandle(false);
                                }
                            }
                            break;
                        }
                }
            }
            if (iResult == GeneralCodes.E_UNEXPECTED)
            {
                return ViewResult.E_FAIL;
            }
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Only the view handle is kept; the item manager reference is not stored.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletIItemManager)
        {
            intViewHandle = lViewHandle;
            return ViewResult.S_OK;
        }

        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }

        #endregion

        internal AppletItemManager AppItemManager
        {
            set
            {
                objAppItemManger = value;
            }
        }

        /// <summary>
        /// If the current active index still has a state above 0, it is returned at once, whatever
        /// bWithSuspended is. Otherwise slots 1 to Count-1 are scanned and the last matching index
        /// wins, with -1 when none match.
        /// </summary>
        internal Int32 SearchActiveSequenceHandle(bool bWithSuspended)
        {
            if ((0 < this.intActiveSequenceIdx) && this.lstSequenceItems[this.intActiveSequenceIdx].GetSequenceState() > 0)
            {
                return this.intActiveSequenceIdx;
            }
            else
            {
                Int32 iRetrunIdx = -1;
                Int32 i;
                Int32 iSeqState;
                Int32 iCount;
                SequenceManager ObjMan = (this);
                iCount = ObjMan.lstSequenceItems.Count - 1;
                for (i = 1; i <= iCount; i++)
                {
                    iSeqState = ObjMan.lstSequenceItems[i].GetSequenceState();
                    switch (iSeqState)
                    {
                        case ((Int32)DRAVEVIO.DTM500.Library.Sequence.SEQUENCE_STATE_READY):
                            break;
                        case ((Int32)DRAVEVIO.DTM500.Library.Sequence.SEQUENCE_STATE_CONNECT_SUSPEND):
                            if (bWithSuspended)
                            {
                                iRetrunIdx = i;
                            }
                            break;
                        case ((Int32)DRAVEVIO.DTM500.Library.Sequence.SEQUENCE_STATE_WRITE_SUSPEND):
                            if (bWithSuspended)
                            {
                                iRetrunIdx = i;
                            }
                            break;
                        case ((Int32)DRAVEVIO.DTM500.Library.Sequence.SEQUENCE_STATE_READ_SUSPEND):
                            if (bWithSuspended)
                            {
                                iRetrunIdx = i;
                            }
                            break;
                        // A state caught by an earlier case label never reaches this test. For
                        // others, x & (x-1) is 0 only for a single set bit: 0x10 & 0x0F gives 0,
                        // so it counts as active, while 0x30 & 0x2F gives 0x20, so it does not.
                        default:
                            // every single-bit state up to 0x400 is an active state
                            if ((iSeqState > 0) && (iSeqState <= 0x400) && ((iSeqState & (iSeqState - 1)) == 0))
                            {
                                iRetrunIdx = i;
                            }
                            break;
                    }
                }
                return iRetrunIdx;
            }
        }

        /// <summary>
        /// The name is upper-cased so it matches the keys in both collections.
        /// </summary>
        internal void ProcessNext(string sSequenceName)
        {
            if (this.lstSequences.ContainsKey(sSequenceName.ToUpper()))
            {
                this.lstSequences.Remove(sSequenceName.ToUpper());
                this.lstSeqName.Remove(sSequenceName.ToUpper());
            }
            if (this.lstSeqName.Count > 0)
            {
                string strStartSeq = this.lstSeqName[0];
                SequenceData objSeqData;
                objSeqData = this.lstSequences[strStartSeq];
            }
        }

        /// <summary>
        /// Returns SQM_E_ITEM_NOT_EXIST for an unknown name and SQM_E_BUSY while another sequence
        /// is active; in either case no state changes. Otherwise it turns off the record manager's
        /// TimerOp and CyclicEnable flags and flushes the CServer queue unless in adjust mode,
        /// overwriting that result. It then runs the sequence.
        /// </summary>
        internal GeneralCodes StartSequence(string sSequenceName, bool bAdjust, bool bForce)
        {
            Int32 iHandle=0;
            GeneralCodes iResult;
            iResult = this.FindItem(sSequenceName, out iHandle);
            if (iHandle > -1)
            {
                Int32 iSeqHandleInProgress;
                iSeqHandleInProgress = SearchActiveSequenceHandle(false);
                if (iSeqHandleInProgress > 0)
                {
                    // Another sequence is in progress
                    return GeneralCodes.SQM_E_BUSY;
                }
                else
                {
                    this.objAppletReference.RecordManagerInstance.TimerOp = false;
                    objAppletReference.RecordManagerInstance.CyclicEnable = false;
                    if (!bAdjust)
                    {
                        // flush queue of cserver
                        iResult = objAppletReference.RecordManagerInstance.FlushCServerQueue();
                    }
                    // Set before the start, so record state notifications that arrive while the
                    // sequence starts go to it.
                    this.intActiveSequenceIdx = iHandle;
                    // No sequence in progress, we execute it
                    iResult = this.lstSequenceItems[iHandle].StartSequence(objAppletReference, bAdjust, bForce);
                    // A search after the start clears the active index if the sequence did not
                    // stay active.
                    intActiveSequenceIdx = SearchActiveSequenceHandle(false);
                }
            }
            else
            {
                // sequence not found
                iResult = GeneralCodes.SQM_E_ITEM_NOT_EXIST;
            }
            return iResult;
        }

        /// <summary>
        /// AppletInstance must be set first, because its reference is passed to the base Manager
        /// along with the "SEQUENCE" entry type.
        /// </summary>
        internal GeneralCodes InitFromDDM()
        {
            return InitFromDDM("SEQUENCE", objAppletReference);
        }
    }
}
