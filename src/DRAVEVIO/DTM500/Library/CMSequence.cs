/*
 * Connects one named sequence, or in cyclic mode every SEQUENCE and RECORD entry of the data
 * dictionary, to the applet item manager and to the CM object that owns the state machine.
 * RegisterSequence subscribes this view to a Connect item and either to State, Control and
 * Progress items or to every sequence State item, fills a hashtable of CMRecord objects and sets
 * CM.CMState. SetCMRef must run first, since registration, notifications and actions dereference
 * objAppItemMgr and objCM. Change notifications enter through IView.NotifyChanged, which routes by
 * handle to readers that turn item values into DoSequenceAction calls. Those calls enable or
 * disable records, write the Control item, move CMState and report states to CM.
 * UnRegisterSequence, reached from Destroy and from failed registration, releases records and
 * subscriptions in mode-specific order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Implements the manager's IView callbacks. One instance runs either an ordinary sequence or,
    /// when blnCycle is set, the cyclic set of all sequences; the flag picks the registration,
    /// notification and unregistration paths.
    /// </summary>
    public sealed class CMSequence : IView
    {
        /// <summary>
        /// Component tag passed with every trace message this class writes.
        /// </summary>
        private const string COMPONENT_NAME = "CMSequence";
        /// <summary>
        /// Mask for state bits 4 and 8. A notify with either bit set counts as a first notification
        /// and is skipped by the State and Progress branches of NotifyChanged; e.g. lStateInfo 8
        /// gives 8 &amp; 12 = 8, so nothing is read.
        /// </summary>
        private const int FLAGS_FIRSTNOTIFY_CHANGESOURCE = 12;

        /// <summary>
        /// Manager reference. It comes from SetCMRef, not from SetAppletItemManagRef, is null until
        /// then and is set to null again by Destroy.
        /// </summary>
        private IAppletItemManager objAppItemMgr;
        /// <summary>
        /// Maps record name to CMRecord. RegisterRecords or RegisterRecordsAsCycle fills it, and
        /// each unregister routine sets it to null, so code that may run after unregistering checks
        /// for null first.
        /// </summary>
        private Hashtable objHashRecord;
        /// <summary>
        /// Cyclic mode only: maps sequence name to the boxed int handle of that sequence's State
        /// item, kept so UnregisterSequencesAsCycle can drop each subscription.
        /// </summary>
        private Hashtable objHashSequence;
        private CMHelp objHelp;
        /// <summary>
        /// Sequence name used to build the State, Control and Progress item names; RegisterRecords
        /// can overwrite it through the out parameter of GetSequenceObjects.
        /// </summary>
        private string strSequenceName = string.Empty;
        /// <summary>
        /// Full path of the filter file, or empty. Only the FileFilterName setter writes it.
        /// </summary>
        private string strFilterName = string.Empty;
        /// <summary>
        /// View handle given by the manager; RegisterSequence goes on only when it is nonzero.
        /// </summary>
        private int intViewHdl;
        /// <summary>
        /// Handle of the State item in ordinary mode; zero until registration fills it by ref.
        /// </summary>
        private int intStateHdl;
        /// <summary>
        /// Handle of the Control item. This class writes 1 to start and 2 to abort, and a 2 read
        /// from it is taken as an outside abort request.
        /// </summary>
        private int intControlHdl;
        /// <summary>
        /// Handle of the Progress item; its value is passed on to CM by GetProgressInfo.
        /// </summary>
        private int intProgressHdl;
        /// <summary>
        /// Handle of the Connect item, used in both modes; NotifyChanged tests it before anything
        /// else.
        /// </summary>
        private int intConnectHdl;
        /// <summary>
        /// CM object that holds CMState and receives every reported sequence state, progress value
        /// and record error.
        /// </summary>
        private CM objCM;
        /// <summary>
        /// True after the Connect item reads 2, false after it reads 0; other values leave it
        /// unchanged.
        /// </summary>
        private bool blnConnected;
        /// <summary>
        /// Set by RegisterSequence; also picks which unregister path UnRegisterSequence takes.
        /// </summary>
        private bool blnCycle;
        /// <summary>
        /// Gate for every notification except Connect. RegisterSequence sets it on success and
        /// EnableSequence sets it to the requested state.
        /// </summary>
        private bool blnSequenceActive;
        /// <summary>
        /// Set just before this class writes the abort value to Control, so the echoed notify is
        /// not read as an outside abort.
        /// </summary>
        private bool blnIsAbortfromInside;
        /// <summary>
        /// Pending abort requested through the Control item; RecordError consumes and clears it.
        /// </summary>
        private bool blnAbort;

        public CMSequence()
        {
            // Only the helper is created here; references come from SetCMRef and handles from
            // RegisterSequence.
            this.objHelp = new CMHelp();
        }

        /// <summary>
        /// Stores only the view handle; the manager argument is not kept, so objAppItemMgr must
        /// still come from SetCMRef.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            //store viewhandle for this root
            this.intViewHdl = lViewHandle;
            return (ViewResult)GeneralCodes.S_OK;
        }

        /// <summary>
        /// Routes a change by handle. Connect notifies are handled in any state; all others are
        /// dropped unless blnSequenceActive is set. The result is always S_OK, so failures reach CM
        /// through FncSequenceState rather than the manager.
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            //get changed state and update object vars
            if (lAppletItemHandle == this.intConnectHdl)
            {
                // Updates blnConnected and may report a lost connection to CM through Reset.
                GetConnectInfo();
            }
            else if (this.blnSequenceActive)
            {
                //Ignore notify while waiting for reinitialisation
                if (lAppletItemHandle == this.intStateHdl)
                {
                    //do not handle NotifyChange for FirstNotifyofView & FirstNotifyOfChangeSource
                    //&blnConnected=0 => ignore notify on shutdown
                    if (!this.blnConnected)
                    {
                        // Rereads the connection flag so the state handling below chooses
                        // correctly between starting and aborting on a request.
                        GetConnectInfo();
                    }

                    // Example: lStateInfo 4, 8 or 12 makes the AND nonzero and the state is not
                    // read; 0 or 1 gives zero and it is read.
                    if ((lStateInfo & CMSequence.FLAGS_FIRSTNOTIFY_CHANGESOURCE) == 0)
                    {
                        //get sequence state
                        if (GetStateInfo() != GeneralCodes.S_OK)
                        {
                            //sequence not initialised anymore
                            this.objCM.FncSequenceState(SequenceState.EnmInitialisationFailed);
                        }
                    }
                }
                else if (lAppletItemHandle == this.intProgressHdl)
                {
                    //do not handle NotifyChange for FirstNotifyofView & FirstNotifyOfChangeSource
                    if ((lStateInfo & CMSequence.FLAGS_FIRSTNOTIFY_CHANGESOURCE) == 0)
                    {
                        //get Processstate of sequence activity
                        GetProgressInfo();
                    }
                }
                else if (lAppletItemHandle == this.intControlHdl)
                {
                    //avoid reception of notifychange to exit twice
                    if (!this.blnIsAbortfromInside)
                    {
                        int intControl = 0;
                        // Control value 2 is the same abort code DoActionAbort writes; any other
                        // value clears a pending abort, so a later write can withdraw an earlier
                        // request.
                        this.objAppItemMgr.GetUIntValue(this.intControlHdl, ref intControl);
                        if (intControl == 2)
                        {
                            //abort sequence
                            this.blnAbort = true;
                        }
                        else
                        {
                            this.blnAbort = false;
                        }
                    }
                    //reinit internal flag
                    else
                    {
                        // This notify is the echo of the internal abort write; clearing the flag
                        // lets the next Control change be read normally.
                        this.blnIsAbortfromInside = false;
                    }
                }
                else
                {
                    // Only bit 4 is tested here, not the full mask. In cyclic mode this branch
                    // receives the per-sequence State handles stored in objHashSequence;
                    // lAppletItemHandle names which one changed.
                    if ((lStateInfo & 4) == 0)
                    {
                        //listening to cyclic state
                        if (GetStateInfoCycle(ref lAppletItemHandle) != GeneralCodes.S_OK)
                        {
                            // A non-S_OK result from the cyclic handler is reported to CM the same
                            // way as in ordinary mode.
                            this.objCM.FncSequenceState(SequenceState.EnmInitialisationFailed);
                        }
                    }
                }
            }
            return (ViewResult)GeneralCodes.S_OK;
        }

        /// <summary>
        /// No visible UI; Show and Hide just report success.
        /// </summary>
        ViewResult IView.Show()
        {
            return (ViewResult)GeneralCodes.S_OK;
        }

        ViewResult IView.Hide()
        {
            return (ViewResult)GeneralCodes.S_OK;
        }

        /// <summary>
        /// Unsubscribes first because UnRegisterSequence still uses objAppItemMgr; the references
        /// are cleared afterwards, so HelpCls returns null from here on.
        /// </summary>
        ViewResult IView.Destroy()
        {
            UnRegisterSequence();
            this.objHelp = null;
            this.objAppItemMgr = null;
            this.objCM = null;
            return (ViewResult)GeneralCodes.S_OK;
        }

        /// <summary>
        /// Exposes the helper created in the constructor to other classes of the assembly.
        /// </summary>
        internal CMHelp HelpCls
        {
            get { return this.objHelp; }
        }

        public string FileFilterName
        {
            // A non-empty name reads the SVD directory from the manager and stores directory, name
            // and ".flt" joined by Path.Combine; e.g. directory "D" and name "abc" give
            // Path.Combine("D", "abc.flt"). An empty or null name is stored as given. Needs
            // objAppItemMgr, so SetCMRef must come first.
            set
            {
                //add default path of responsefile when file only
                strFilterName = value;
                if (!string.IsNullOrEmpty(strFilterName))
                {
                    int hndl;
                    GeneralCodes rc;
                    string dirSVD = string.Empty;

                    rc = objAppItemMgr.GetItemHandle(@"&&private_PM&&SVDPath", out hndl);
                    // rc carries the first failure past the second check, so the read runs only
                    // after the handle lookup succeeded.
                    if (rc == GeneralCodes.S_OK)
                    {
                        rc = objAppItemMgr.fncGetAsString(hndl, ref dirSVD, false);
                    }
                    if (rc == GeneralCodes.S_OK)
                    {
                        // Path.Combine returns the second part as is when it is rooted, so a name
                        // already holding a full path keeps that path, with ".flt" appended.
                        strFilterName = Path.Combine(dirSVD, strFilterName + ".flt");
                    }
                    else
                    {
                        // On a failed lookup or read the name becomes empty, which the getter then
                        // returns.
                        strFilterName = "";
                    }
                }
            }
            get
            {
                //return current filtername
                return strFilterName;
            }
        }

        /// <summary>
        /// Must be called before RegisterSequence or the FileFilterName setter; the manager comes
        /// by ref, but only the reference is stored.
        /// </summary>
        internal void SetCMRef(CM CMRef, ref IAppletItemManager AppletRef)
        {
            //store some references
            this.objCM = CMRef;
            this.objAppItemMgr = AppletRef;
        }

        /// <summary>
        /// Registers this view and all items for one sequence, or for the cyclic set when Cycle is
        /// true, then sets CMState to the matching wait state. Returns S_OK only when every step
        /// succeeded; any failure runs UnRegisterSequence and leaves blnSequenceActive false. The
        /// sequence name is stored before registration so item names can be built from it.
        /// </summary>
        internal GeneralCodes RegisterSequence(String SequenceName, String FilterName, Boolean Cycle)
        {
            // rc stays E_FAIL until the end, so every early failure, including the caught
            // exception, returns E_FAIL.
            GeneralCodes rc = GeneralCodes.E_FAIL;
            this.blnCycle = Cycle;
            strSequenceName = SequenceName;


            // Only NullReferenceException is caught, e.g. when SetCMRef has not run; other
            // exceptions pass to the caller.
            try
            {
                // To register View wiith appletmanager and get view handle
                GeneralCodes regstate = objAppItemMgr.fncRegisterView(this);

                // A zero view handle counts as a failure even if fncRegisterView returned S_OK.
                if ((regstate == GeneralCodes.S_OK) && (intViewHdl != 0))
                {
                    //Connection is a randomly entry making interrogation point in CM-library
                    //for alive of Eplan.
                    //FilterName should only be initalised if entry of such a type exist
                    FileFilterName = FilterName;
                    // Result of the Connect subscription is the base that the ordinary branch
                    // extends with |=, while the cyclic branch overwrites it.
                    regstate = objAppItemMgr.fncRegisterViewAtAppletItem("&&private&&Connect", false,
                                                                    intViewHdl, ref intConnectHdl, 0, 3);

                    // Nothing is registered beyond Connect unless the manager filled in a Connect
                    // handle.
                    if (intConnectHdl != 0)
                    {
                        //in case of ordinary sequnescme
                        if (blnCycle == false)
                        {
                            //register !State!, !Control! and !Progress! entries of sebuence
                            regstate |= objAppItemMgr.fncRegisterViewAtAppletItem("&&Sequence_State&&" + strSequenceName, false,
                                                                    intViewHdl, ref intStateHdl, 0, 0);
                            // Each result is OR-ed into regstate, so a single failing subscription
                            // fails the test below; all three handles must also be nonzero.
                            regstate |= objAppItemMgr.fncRegisterViewAtAppletItem("&&Sequence_Control&&" + strSequenceName, false,
                                                                    intViewHdl, ref intControlHdl, 0, 0);
                            regstate |= objAppItemMgr.fncRegisterViewAtAppletItem("&&Sequence_Progress&&" + strSequenceName, false,
                                                                    intViewHdl, ref intProgressHdl, 0, 0);

                            if ((regstate == GeneralCodes.S_OK) && (intStateHdl != 0) && (intControlHdl != 0) && (intProgressHdl != 0))
                            {
                                //register RECORDs of sequence
                                regstate = RegisterRecords();
                                if (regstate == GeneralCodes.S_OK)
                                {
                                    //hope initialising is OK
                                    this.objCM.CMState = CMState.WaitForStartSequence;
                                }
                            }
                        }
                        else
                        {
                            //register RECORDs of all sequences
                            regstate = RegisterRecordsAsCycle();
                            if (regstate == GeneralCodes.S_OK)
                            {
                                //register SEQUENCEs of all sequences
                                regstate = RegisterSequencesAsCycle();
                                if (regstate == GeneralCodes.S_OK)
                                {
                                    //hope initialising is OK
                                    this.objCM.CMState = CMState.WaitForCyclicCom;
                                }
                            }
                        }
                    }
                }

                // Cleanup covers partial work too, e.g. Connect and State already subscribed when
                // Control failed.
                if (regstate != GeneralCodes.S_OK)
                {
                    //clenup in case of errors
                    UnRegisterSequence();
                }
                else
                {
                    //set parameters in case off succesfull registration
                    rc = GeneralCodes.S_OK;
                    // Opens the gate in NotifyChanged for State, Control, Progress and cyclic
                    // notifies.
                    this.blnSequenceActive = true;
                }
                return rc;
            }
            catch (NullReferenceException e)
            {
                // Logged and returned as E_FAIL; blnSequenceActive stays false.
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMSequence.COMPONENT_NAME, Severity.Error, e.Message + " : " + e.StackTrace);
                return rc;
            }
        }

        /// <summary>
        /// Drops subscriptions in the reverse of registration: records first, then sequence items,
        /// then Connect and the view itself. The null checks let it run after objAppItemMgr was
        /// cleared, e.g. when Destroy follows a failed registration.
        /// </summary>
        internal void UnRegisterSequence()
        {
            
            try
            {
                if (!blnCycle)
                {
                    // Unregister all related records of this sequence
                    UnregisterRecords();

                    if (objAppItemMgr != null) {
                        // Unregister the view from entry !State! of Sequence
                        objAppItemMgr.fncUnRegisterViewAtAppletItem(intViewHdl, intStateHdl, false);

                        // Unregister the view from entry !Control! of Sequence
                        objAppItemMgr.fncUnRegisterViewAtAppletItem(intViewHdl, intControlHdl, false);

                        // Unregister the view from entry !Progress! of Sequence
                        objAppItemMgr.fncUnRegisterViewAtAppletItem(intViewHdl, intProgressHdl, false);
                    }
                }
                else
                {
                    // UnRegister all related records as cyclic
                    UnregisterRecordsAsCycle();

                    // UnRegister all related sequences as cyclic
                    UnregisterSequencesAsCycle();
                }

                // Connect and the view are released last, after the item subscriptions that depend
                // on the view handle.
                if (objAppItemMgr != null) { 
                    // Unregister the view from entry Cm-library !Connect!
                    objAppItemMgr.fncUnRegisterViewAtAppletItem(intViewHdl, intConnectHdl, false);

                    // Unregister the view itself from appletitemmanager
                    objAppItemMgr.fncUnRegisterView(this);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Toggles a registered sequence without rebuilding it. Ordinary mode drops or restores the
        /// Control and Progress subscriptions while State stays subscribed; cyclic mode starts or
        /// stops the record cycle through DoSequenceAction. blnSequenceActive always follows
        /// EnableState, so it decides whether NotifyChanged handles further notifies.
        /// </summary>
        internal GeneralCodes EnableSequence(bool EnableState)
        {
            GeneralCodes rc = GeneralCodes.E_FAIL;
            GeneralCodes regstate = GeneralCodes.S_OK;

            try
            {
                // Mode is fixed by RegisterSequence; this method does not change it.
                if (blnCycle == false){
                    //if true enable sequence as ordinary sequence
                    if (EnableState == true)
                    {
                        //reregister !Control! and !Progress! entries of sebuence
                        regstate = objAppItemMgr.fncRegisterViewAtAppletItem("&&Sequence_Control&&" + strSequenceName, false,
                                                        intViewHdl, ref intControlHdl, 0, 0);
                        // Both results are OR-ed so either failing subscription shows in the
                        // return value.
                        regstate |= objAppItemMgr.fncRegisterViewAtAppletItem("&&Sequence_Progress&&" + strSequenceName, false,
                                                        intViewHdl, ref intProgressHdl, 0, 0);
                        // WaitForStartSequence lets the next State request start the sequence.
                        this.objCM.CMState = CMState.WaitForStartSequence;
                    }
                    else
                    {
                        //unregister !Control! and !Progress! entries of sebuence
                        objAppItemMgr.fncUnRegisterViewAtAppletItem(intViewHdl, intControlHdl, false);
                        // The handle fields keep their old values after unsubscribing; enabling
                        // again fills them anew by ref.
                        objAppItemMgr.fncUnRegisterViewAtAppletItem(intViewHdl, intProgressHdl, false);
                        // InitializeCM makes GetStateInfo ignore start requests, since those
                        // require WaitForStartSequence.
                        this.objCM.CMState = CMState.InitializeCM;
                    }
                }
                //else : enable sequence as cycle/cyclicsequence 
                else
                {
                    if(EnableState == true)
                    {
                        //Start cyclic reading 
                        regstate = DoSequenceAction(DoActionSequence.DoActionStartCycle);
                        // DoActionStartCycle enables every record before this state is set.
                        this.objCM.CMState = CMState.WaitForCyclicCom;
                    }
                    else
                    {
                        //Stop cycling reading
                        regstate = DoSequenceAction(DoActionSequence.DoActionStopCycle);
                        // DoActionStopCycle disables every record before this state is set.
                        this.objCM.CMState = CMState.InitializeCM;
                    }
                }
                rc = regstate;
                this.blnSequenceActive = EnableState;

                return rc;
            }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMSequence.COMPONENT_NAME, Severity.Error, e.Message + " : " + e.StackTrace);
                return rc;
            }
        }

        /// <summary>
        /// Adds one filter to registered records. Returns E_FAIL when no records exist or
        /// ValidateFilter rejects the values. With RecordName "*" each record is called and the
        /// results are OR-ed; e.g. three records all returning S_OK give S_OK. With a name, the
        /// result of the matching record becomes the return, and a name that matches no record
        /// returns S_OK.
        /// </summary>
        internal GeneralCodes AddFilter2Record(ref String RecordName, ref String ResponseCode, 
                                                ref RecordStateCode ErrorCode, ref EnmErrorActionCode DoAction, Boolean SaveFilter)
        {
            GeneralCodes rc = GeneralCodes.E_FAIL;
            CMRecord RecordCls;
            GeneralCodes frc = GeneralCodes.E_FAIL;

            //Add filters for record(s) to filterlist
            //validate parameters
            if (objHashRecord != null && ValidateFilter(ref ResponseCode, ref ErrorCode, ref DoAction)) {

                //all records are initialised
                frc = GeneralCodes.S_OK;

                //searc valid record and add filter
                IDictionaryEnumerator idictRecord = objHashRecord.GetEnumerator();
                while (idictRecord.MoveNext())
                {
                    // Records are matched by their RecordName property, not by the hashtable key.
                    RecordCls = (CMRecord)idictRecord.Value;

			        //In case of "*"-filter, add filters to all records
			        if (RecordName == "*")
			        {
				        // frc started at S_OK, so any record returning a non-S_OK code marks the
				        // whole "*" call.
				        frc |= RecordCls.AddFilter2Record(ref ResponseCode, ref ErrorCode, ref DoAction, SaveFilter);
			        }
			        else
			        {
                        if (RecordCls.RecordName == RecordName)
                        {
                            //In case of assigned filter, add filters to specific record
                            frc = RecordCls.AddFilter2Record(ref ResponseCode, ref ErrorCode, ref DoAction, SaveFilter);
                        }
			        }
                }  
                rc = frc;
            }
            return rc;
        }

        /// <summary>
        /// Removes a filter from registered records; returns E_FAIL when no records exist. With "*"
        /// the loop ends at the first record whose delete returns E_FAIL and that E_FAIL is
        /// returned, leaving later records untouched.
        /// </summary>
        internal GeneralCodes DeleteFilterFromRecord(ref String RecordName, ref String ResponseCode, ref RecordStateCode ErrorCode,
                                                                ref EnmErrorActionCode DoAction, ref Boolean SaveFilter)
        {
            GeneralCodes rc = GeneralCodes.S_OK;
            rc = GeneralCodes.E_FAIL;

            //delete selected filters from filterlist and save filterlist to specific file
            if (objHashRecord != null)
            {
                 CMRecord RecordCls;
                //search valid record and delete filter
                IDictionaryEnumerator idictRecord = objHashRecord.GetEnumerator();
                while (idictRecord.MoveNext())
                {
                    RecordCls = (CMRecord)idictRecord.Value;

                    //In case of "*"-filter, delete filter from all records 
                    if (RecordName == "*")
                    {
                        if (RecordCls.DeleteFilterFromRecord(ref ResponseCode, ref ErrorCode, ref DoAction, ref SaveFilter) == GeneralCodes.E_FAIL)
                        {
                            //Exit loop when filterlist is empty
                            //Set return code as such
                            return rc;
                        }
                    }
                    else
                    {
                        if (RecordCls.RecordName == RecordName)
                        {
                            //In case of assigned filter, delete filter from specific record
                            rc = RecordCls.DeleteFilterFromRecord(ref ResponseCode, ref ErrorCode, ref DoAction, ref SaveFilter);
                        }
                    }
                }
                rc = GeneralCodes.S_OK;
            }
            return rc;

        }

        /// <summary>
        /// Decides the action after a record error. While disconnected CM is not asked and the
        /// answer is abort. A pending outside abort overrides CM's answer and is cleared, so it
        /// affects one error only; e.g. CM answers EnmRepeat while blnAbort is set, the result is
        /// EnmSequenceAbort, and the next error gets CM's answer again.
        /// </summary>
        internal EnmErrorActionCode RecordError(ref String ResponseCode, ref String RecordName, RecordStateCode ErrorCode)
        {
            //handle errors occured in the records of this sequence
            EnmErrorActionCode rc;

            if (this.blnConnected)
            {
                rc = this.objCM.FncRecordError(ref ResponseCode, ref RecordName, ref ErrorCode);
            }
            else
            {
                rc = EnmErrorActionCode.EnmSequenceAbort;
            }

            if (this.blnAbort)
            {
                rc = EnmErrorActionCode.EnmSequenceAbort;
                this.blnAbort = false;
            }
            return rc;
        }

        /// <summary>
        /// Writes the abort code to Control through DoActionAbort, which marks the write as
        /// internal first.
        /// </summary>
        internal GeneralCodes SequenceAbort()
        {
            return DoSequenceAction(DoActionSequence.DoActionAbort);
        }

        //Private Member
        private GeneralCodes GetStateInfo()
        {
            GeneralCodes rc = GeneralCodes.S_OK;
            double dblValue = 0.0;
            Sequence enmSeqState;
            SequenceAction SeqAct = SequenceAction.None;
            EnmAdjustAction AdjustStart = EnmAdjustAction.EnmNone;

            try
            {
                rc = objAppItemMgr.fncGetUIntValue(intStateHdl, ref dblValue);
                if (rc == 0)
                {
                    //get and clear sequence state
                    enmSeqState = (Sequence)(int)dblValue;

                    //do action depending on state info and current state of CM-library
                    switch (enmSeqState)
                    {
                        case Sequence.SEQUENCE_STATE_READY:
                        {
                            //DoActionReady
                            //stop state loop
                            switch (this.objCM.CMState)
                            {
                                case CMState.ReadActive:
                                    MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                        "SEQUENCE_STATE_READY_FOR_ADJUST " + strSequenceName);
                                    // If CM chooses adjust, Ready is not reported yet. Trace:
                                    // ReadActive, Ready read, adjust chosen, CMState becomes
                                    // AdjustActive; the next Ready read then takes the
                                    // AdjustActive case and finishes with DoActionReady.
                                    AdjustStart = this.objCM.FncStartAdjust();
                                    if (AdjustStart == EnmAdjustAction.EnmStartAdjust)
                                    {
                                        rc = DoSequenceAction(DoActionSequence.DoActionAdjust);
                                    }
                                    else
                                    {
                                        rc = DoSequenceAction(DoActionSequence.DoActionReady);
                                        this.objCM.FncSequenceState(SequenceState.EnmReady);
                                    }
                                    break;

                                // Second Ready after an adjust; this one ends the sequence.
                                case CMState.AdjustActive:
                                    MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                        "SEQUENCE_STATE_READY_READING        " + strSequenceName);
                                    rc = DoSequenceAction(DoActionSequence.DoActionReady);
                                    this.objCM.FncSequenceState(SequenceState.EnmReady);
                                    break;

                                case CMState.WriteActive:
                                    MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                        "SEQUENCE_STATE_READY_WRITING        " + strSequenceName);
                                    rc = DoSequenceAction(DoActionSequence.DoActionReady);
                                    this.objCM.FncSequenceState(SequenceState.EnmReady);
                                    break;

                                case CMState.DynamicActive:
                                    MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                        "SEQUENCE_STATE_READY_DYNAMIC        " + strSequenceName);
                                    AdjustStart = this.objCM.FncStartAdjust();
                                    if (AdjustStart == EnmAdjustAction.EnmStartAdjust)
                                    {
                                        rc = DoSequenceAction(DoActionSequence.DoActionAdjust);
                                    }
                                    else
                                    {
                                        rc = DoSequenceAction(DoActionSequence.DoActionReady);
                                        this.objCM.FncSequenceState(SequenceState.EnmReady);
                                    }
                                    break;

                                default:
                                    MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                        "SEQUENCE_STATE_READY                " + strSequenceName);
                                    rc = DoSequenceAction(DoActionSequence.DoActionReady);
                                    this.objCM.FncSequenceState(SequenceState.EnmReady);
                                    break;
                            }
                            break;
                        }
                        // A request starts only when connected and CM is in WaitForStartSequence;
                        // in any other CM state it is ignored and rc stays S_OK. The
                        // SequenceAction from FncStartSequence is cast to DoActionSequence by
                        // numeric value, so the two enums must share their numbering.
                        case Sequence.SEQUENCE_STATE_WRITE_REQUEST:
                        {
                            //DoActionStart
                            //start a new sequence 
                            if (blnConnected)
                            {
                                //ensure that no active sequence is running before starting new sequence
                                if (this.objCM.CMState == CMState.WaitForStartSequence)
                                {
                                    MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                        "SEQUENCE_STATE_WRITE_REQUEST " + strSequenceName);
                                    SeqAct = this.objCM.FncStartSequence();
                                    rc = DoSequenceAction((DoActionSequence)SeqAct);
                                }
                            }
                            else
                            {
                                // Disconnected: the request is answered with an abort written to
                                // Control.
                                rc = DoSequenceAction(DoActionSequence.DoActionAbort);
                            }
                            break;
                        }
                        case Sequence.SEQUENCE_STATE_READ_REQUEST:
                        {
                            //DoActionStart
                            if (blnConnected)
                            {
                                //ensure that no active sequence is running before starting new sequence
                                if (this.objCM.CMState == CMState.WaitForStartSequence)
                                {
                                    MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                        "SEQUENCE_STATE_READ_REQUEST         " + strSequenceName);
                                    SeqAct = this.objCM.FncStartSequence();
                                    rc = DoSequenceAction((DoActionSequence)SeqAct);
                                }
                            }
                            else
                            {
                                rc = DoSequenceAction(DoActionSequence.DoActionAbort);
                            }
                            break;
                        }
                        case Sequence.SEQUENCE_STATE_DYNAMIC_REQUEST:
                        {
                            //DoActionStart
                            if (blnConnected)
                            {
                                //ensure that no active sequence is running before starting new sequence
                                if (this.objCM.CMState == CMState.WaitForStartSequence)
                                {
                                    MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                        "SEQUENCE_STATE_DYNAMIC_REQUEST      " + strSequenceName);
                                    SeqAct = this.objCM.FncStartSequence();
                                    rc = DoSequenceAction((DoActionSequence)SeqAct);
                                }
                            }
                            else
                            {
                                rc = DoSequenceAction((DoActionSequence)SeqAct);
                            }
                            break;
                        }
                        // The cyclic stop values are only traced in ordinary mode; CMState and
                        // records are left as they are.
                        case Sequence.SEQUENCE_STATE_CYCLIC_STOP_4DYNAMIC:
                        {
                            //forbidden for ordinary sequences
                            MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                "SEQUENCE_STATE_CYCLIC_STOP_4DYNAMIC " + strSequenceName);
                            break;
                        }
                        case Sequence.SEQUENCE_STATE_CYCLIC_STOP_4WRITE:
                        {
                            //forbidden for ordinary sequences
                            MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                "SEQUENCE_STATE_CYCLIC_STOP_4WRITE   " + strSequenceName);
                            break;
                        }
                        case Sequence.SEQUENCE_STATE_CYCLIC_STOP_4READ:
                        {
                            //forbidden for ordinary sequences
                            MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                "SEQUENCE_STATE_CYCLIC_STOP_4READ    " + strSequenceName);
                            break;
                        }
                        case Sequence.SEQUENCE_STATE_CYCLIC_STOP_4ADJUST:
                        {
                            //forbidden for ordinary sequences
                            MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                "SEQUENCE_STATE_CYCLIC_STOP_4ADJUST  " + strSequenceName);
                            break;
                        }
                        // CMState is set to WriteActive before CM is told, so a later Ready report
                        // can decide its branch from it.
                        case Sequence.SEQUENCE_STATE_WRITE_ACTIVE:
                        {
                            MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                "SEQUENCE_STATE_WRITE_ACTIVE         " + strSequenceName);
                            rc = DoSequenceAction(DoActionSequence.DoActionWriteActive);
                            //last update the eplan delivered status to win-app
                            this.objCM.FncSequenceState(SequenceState.EnmWriting);
                            break;
                        }
                        case Sequence.SEQUENCE_STATE_READ_ACTIVE:
                        {
                            MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                "SEQUENCE_STATE_READ_ACTIVE          " + strSequenceName);
                            rc = DoSequenceAction(DoActionSequence.DoActionReadActive);
                            //last update the eplan delivered status to win-app
                            this.objCM.FncSequenceState(SequenceState.EnmReading);
                            break;
                        }
                        case Sequence.SEQUENCE_STATE_DYNAMIC_ACTIVE:
                        {
                            MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                "SEQUENCE_STATE_DYNAMIC_ACTIVE       " + strSequenceName);
                            rc = DoSequenceAction(DoActionSequence.DoActionDynamicActive);
                            //last update the eplan delivered status to win-app
                            this.objCM.FncSequenceState(SequenceState.EnmDynamic);
                            break;
                        }
                        // Only traced: DoActionAdjust already set AdjustActive when the adjust was
                        // started.
                        case Sequence.SEQUENCE_STATE_ADJUST_ACTIVE:
                        {
                            MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                "SEQUENCE_STATE_ADJUST_ACTIVE        " + strSequenceName);
                            break;
                        }
                        default:
                            // An unknown value is traced and rc keeps the successful read result.
                            MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error,
                                "Invalid switch case in GetStateInfo()");
                            break;
                    }
                }
                return rc;
            }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, e.Message + " : " + e.StackTrace);
                return rc;
            }
        }

        /// <summary>
        /// Handles one cyclic sequence State item, whose handle comes by ref from NotifyChanged and
        /// is only read. Start is honoured only in WaitForCyclicCom and stop only in CyclicCom, so
        /// repeated start or stop reports do nothing. CYCLIC_STOP_4DYNAMIC is not among the stop
        /// cases and reaches the default trace.
        /// </summary>
        private GeneralCodes GetStateInfoCycle(ref int SequenceStateHdl)
        {
            //handle actual state reported by cyclic sequence state
            GeneralCodes rc = GeneralCodes.S_OK;
            double dblValue = 0.0;
            Sequence SequenceState;

            try
            {
                // Same double read and int truncation as GetStateInfo, but on the handle that
                // changed.
                rc = objAppItemMgr.fncGetUIntValue(SequenceStateHdl, ref dblValue);

                if (rc == 0)
                {
                    //get and clear sequence state                
                    SequenceState = (Sequence)(int)dblValue;

                    switch (SequenceState)
                    {
                        case Sequence.SEQUENCE_ACTION_START:
                        {
                            //start cyclic sequence caused by Eplan
                            if (this.objCM.CMState == CMState.WaitForCyclicCom)
                            {
                                MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                    "SEQUENCE_STATE_START" + strSequenceName);
                                rc = DoSequenceAction(DoActionSequence.DoActionStartCycle);
                            }
                            break;
                        }
                        case Sequence.SEQUENCE_STATE_CYCLIC_STOP_4WRITE:
                        //fall through
                        case Sequence.SEQUENCE_STATE_CYCLIC_STOP_4READ:
                        //fall through
                        case Sequence.SEQUENCE_STATE_CYCLIC_STOP_4ADJUST:
                        {
                            //stop cyclic sequence caused by Eplan
                            if (this.objCM.CMState == CMState.CyclicCom)
                            {
                                MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                    "SEQUENCE_STATE_STOP                 " + strSequenceName);
                                // Stop disables all records and puts CMState back to
                                // WaitForCyclicCom, ready for the next start.
                                rc = DoSequenceAction(DoActionSequence.DoActionStopCycle);
                            }
                            break;
                        }
                        default:
                            MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Informational,
                                "Invalid switch case in GetStateInfoCycle()");
                            break;
                    }
                }
                return rc;
            }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, e.Message + " : " + e.StackTrace);
                return rc;
            }
        }

        /// <summary>
        /// Reads the Connect item and updates blnConnected. Returns the read result, or E_FAIL on a
        /// caught exception, though NotifyChanged does not use it.
        /// </summary>
        private GeneralCodes GetConnectInfo()
        {
            //Get the state of Connection entry
            try
            {
                GeneralCodes rc = GeneralCodes.S_OK;
                //int that has to be acquired from appletitemmanger
                int dblValue = 0;

                // Read as int through GetUIntValue, unlike the double read of the State item.
                // Value 2 sets the flag, 0 clears it, and other values leave it unchanged.
                rc = objAppItemMgr.GetUIntValue(this.intConnectHdl, ref dblValue);
                if (dblValue == 2)
                {
                    blnConnected = true;
                }
                else if (dblValue == 0)
                {
                    blnConnected = false;
                    //The below conditions are used to control resetting of sequence
                    if ((objCM.CMState != CMState.WaitForStartSequence)
                        || (objCM.CMState != CMState.WaitForCyclicCom)
                        || (objCM.CMState != CMState.AdjustActive)
                        || (objCM.CMState != CMState.InitializeCM))
                    {
                        // Reset only reports the lost connection to CM; handles, records and
                        // CMState are left as they are.
                        Reset();
                    }
                }
                return rc;
            }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, e.Message + " : " + e.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Reads the Progress item and passes it to CM. pro starts at 0 and is handed to CM even
        /// when the read does not succeed.
        /// </summary>
        private GeneralCodes GetProgressInfo()
        {
            //get Processstate of sequence activity and convert to CMState
            int pro = 0;
            GeneralCodes rc = GeneralCodes.E_FAIL;
            try
            {
                rc = objAppItemMgr.fncGetIntValue(intProgressHdl, ref pro);
                objCM.FncProgressState(ref pro);
                return rc;
            }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, e.Message + " : " + e.StackTrace);
                return rc;
            }
        }

        /// <summary>
        /// Performs one action and updates CMState, records and the Control item to match. Results
        /// of record enables and Control writes are OR-ed into rc; record disables are not checked.
        /// Unknown actions are traced and return S_OK.
        /// </summary>
        private GeneralCodes DoSequenceAction(DoActionSequence Action)
        {
            //react on the actual state of sequence taking the actual state
            //and generating right actions depending on state transition
            GeneralCodes rc = GeneralCodes.S_OK;
            IDictionaryEnumerator iEnum;

            try
            {
                switch (Action)
                {
                    case DoActionSequence.DoActionReady:
                    {
                        //Task1:Disable all Records of this sequence
                        //after getting ready report from checksum
                        iEnum = this.objHashRecord.GetEnumerator();
                        // Each record of the hashtable is disabled, whether registered by this
                        // sequence or, in cyclic mode, by all sequences.
                        while (iEnum.MoveNext()) {
                            ((CMRecord)iEnum.Value).DisableRecord();
                        }
                        // WaitForStartSequence is the state GetStateInfo needs before it accepts
                        // the next request.
                        this.objCM.CMState = CMState.WaitForStartSequence;
                        break;
                    }

                    case DoActionSequence.DoActionAbort:
                    {
                        //abort sequence or adjust
                        this.blnIsAbortfromInside = true;
                        // Value 2 is the abort code NotifyChanged checks for; the flag is set
                        // before the write so the echoed notify clears the flag instead of setting
                        // blnAbort.
                        rc = objAppItemMgr.PutUIntValue(this.intControlHdl, 2, false);
                        break;
                    }

                    case DoActionSequence.DoActionAdjust:
                    {
                        //Start Adjust Sequence confirmed in ready state => star Adjust
                        this.objCM.CMState = CMState.AdjustActive;

                        // Trigger the Adjust function
                        rc = objAppItemMgr.prpApplet.StartAdjust(strSequenceName);
                        break;
                    }

                    case DoActionSequence.DoActionStart:
                    {
                        //put CMLib into pre-start state
                        this.objCM.CMState = CMState.PreStartSequence;

                        //Task1:enable records before setting state start
                        iEnum = this.objHashRecord.GetEnumerator();
                        while (iEnum.MoveNext()) {
                            rc |= ((CMRecord)iEnum.Value).EnableRecord();
                        }
                        // StartSequence is set only after every record was enabled, and before the
                        // start value 1 is written to Control.
                        this.objCM.CMState = CMState.StartSequence;

                        //Task3 :start checksum
                        rc |= objAppItemMgr.PutUIntValue(this.intControlHdl, 1, false);
                        break;
                    }

                    case DoActionSequence.DoActionDynamicActive:
                    {
                        // STatus DymanicActive of Checksum is nittified.
                        // works like STATUS_STATE_WRITE_ACTIVE atm for optional state machine of CM-lib
                        this.objCM.CMState = CMState.DynamicActive;
                        break;
                    }

                    case DoActionSequence.DoActionWriteActive:
                    {
                        // STatus WriteActive of Checksum is nittified.
                        this.objCM.CMState = CMState.WriteActive;
                        break;
                    }

                    case DoActionSequence.DoActionReadActive:
                    {
                        // STatus Readctive of Checksum is nittified.
                        this.objCM.CMState = CMState.ReadActive;
                        break;
                    }

                    case DoActionSequence.DoActionStartCycle:
                    {
                        //Task Records should be enabled in case of cyclicsequence Read/Write
                        iEnum = this.objHashRecord.GetEnumerator();
                        // Cyclic start enables each record; any record failure shows in rc, but
                        // CMState is still set to CyclicCom.
                        while (iEnum.MoveNext()) {
                            rc |= ((CMRecord)iEnum.Value).EnableRecord();
                        }
                        this.objCM.CMState = CMState.CyclicCom;
                        break;
                    }

                    case DoActionSequence.DoActionStopCycle:
                    {
                        //Task Records should be disabled in case of cyclicsequence Read/Write
                        iEnum = this.objHashRecord.GetEnumerator();
                        while (iEnum.MoveNext()) {
                            ((CMRecord)iEnum.Value).DisableRecord();
                        }
                        // WaitForCyclicCom makes GetStateInfoCycle accept the next start report.
                        this.objCM.CMState = CMState.WaitForCyclicCom;
                        break;
                    }

                    default:
                        MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error,
                                "Invalid switch case in DoSequenceAction()");
                        break;
                }
                return rc;
            }
            catch (NullReferenceException e)
            {
                object dlgInstance = Dlg.GetInstance;
                MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, e.Message + " : " + e.StackTrace);
                return rc;
            }
        }

        /// <summary>
        /// Reports a lost connection to CM without touching subscriptions or records.
        /// </summary>
        private void Reset()
        {
             
            // Send the Eplan State to Windows (Refresh_State is done in NotifyChange of WinAppInterface)
            this.objCM.FncSequenceState(SequenceState.EnmConnectionFailed);
        }

        /// <summary>
        /// Unregisters every record and sets objHashRecord to null, so a second call does nothing.
        /// RegisterRecords also calls it to roll back a partial registration.
        /// </summary>
        private void UnregisterRecords()
        {
            //Task : Unregister all Records of this sequence
            if (this.objHashRecord != null)
            {
                //Unregister all records from current sequence
                IDictionaryEnumerator idictRecord = this.objHashRecord.GetEnumerator();
                while (idictRecord.MoveNext()) {
                    ((CMRecord)idictRecord.Value).UnRegisterRecord();
                }
                //release data from hash
                this.objHashRecord.Clear();
                this.objHashRecord = null;
            }
        }

        /// <summary>
        /// Builds objHashRecord from the record list the data dictionary gives for this sequence. A
        /// record enters the hash before it is registered, so a duplicate name in the list makes
        /// Hashtable.Add throw ArgumentException and is skipped. The first failed registration
        /// unregisters all records, sets the hash to null and returns that code. An empty list
        /// yields an empty hash and S_OK.
        /// </summary>
        private GeneralCodes RegisterRecords()
        {
            //Task : Register all Records of this sequence

            GeneralCodes rc = GeneralCodes.S_OK;
            GeneralCodes retdd = GeneralCodes.S_OK;
            CMRecord objCMRec;
            string[] strRecordList = null;
            DirectionTypeId eDir = 0;
            int recind = 0;

            try
            {
                //create hast that containing all record of this sequence
                this.objHashRecord = new Hashtable();

                //get dd tables
                IDDManager dditm = objAppItemMgr.DDManagInst;

                //get record names
                retdd = dditm.GetSequenceObjects(strSequenceName, out strSequenceName, out eDir, out strRecordList);
                if (retdd == GeneralCodes.S_OK)
                {
                    //get handle from dd of selected entry
                    for(recind=0;recind<strRecordList.Length;recind++)
                    {
                        //for all Records of this sequence
                        objCMRec = new CMRecord();

                        //store record in hashlist, if already existing go for next one
                        try
                        {
                            this.objHashRecord.Add(strRecordList[recind], objCMRec);
                        }
                        catch (ArgumentException)
                        {
                            objCMRec = null;
                            continue;
                        }

                        //store references of row and affiliated sequence in record class
                        objCMRec.SetSequenceRef(this, ref this.objAppItemMgr);

                        //Register Record
                        retdd = objCMRec.RegisterRecord(strRecordList[recind]);
                        if (retdd != GeneralCodes.S_OK)
                        {
                            //cleanup
                            UnregisterRecords();
                            // UnregisterRecords set objHashRecord to null, so leaving the loop
                            // here prevents any further use of it in this call.
                            break;
                        }
                    }
                }

                if (retdd != GeneralCodes.S_OK)
                {
                    MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error,
                        "Error register records of sequence !");
                    rc = retdd;
                }

                return rc;
            }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, e.Message + " : " + e.StackTrace);
                return rc;
            }
        }

        /// <summary>
        /// Same cleanup as UnregisterRecords, used on the cyclic path.
        /// </summary>
        private void UnregisterRecordsAsCycle()
        {
            //Task : Unregister all records of all sequences that are in cyclic mode
            if (this.objHashRecord != null)
            {
                //Unregister all records from current sequence
                IDictionaryEnumerator idictRecord = this.objHashRecord.GetEnumerator();
                while (idictRecord.MoveNext()) {
                    ((CMRecord)idictRecord.Value).UnRegisterRecord();
                }
                //release data from hash
                this.objHashRecord.Clear();
                this.objHashRecord = null;
            }
        }

        /// <summary>
        /// Walks all RECORD entries of the data dictionary by first and next handles while NUM_ENTS
        /// counts down; e.g. NUM_ENTS 3 handles the first entry, then two more as the count drops
        /// from 3 to 2 to 1. A record enters the hash only after it registered. The first failing
        /// call ends the walk and becomes the result, while records already registered stay in the
        /// hash.
        /// </summary>
        private GeneralCodes RegisterRecordsAsCycle()
        {
            //Task : Register all records of all sequences that are in cyclic mode
            IDDManager pDDMan = objAppItemMgr.DDManagInst;
            GeneralCodes retval = GeneralCodes.S_OK;
            GeneralCodes retdd;
            CMRecord objCMRec;
            String strRecordName = String.Empty;
            int intRecordHdl = 0;
            int NUM_ENTS = 0;

            try
            {
                //create hast that containing all record of all cyclic sequences
                this.objHashRecord = new Hashtable();

                //get record names
                retdd = pDDMan.NumberOfEntries("RECORD", out NUM_ENTS);
                if (retdd == GeneralCodes.S_OK)
                {
                    retdd = pDDMan.GetFirstEntryHandle("RECORD", out intRecordHdl);
                }
                if (retdd == GeneralCodes.S_OK)
                {
                    retdd = pDDMan.GetEntryName(intRecordHdl, out strRecordName);
                }

                if (retdd == GeneralCodes.S_OK)
                {
                    //for all Records of this sequence
                    objCMRec = new CMRecord();

                    //store references of row and affiliated sequence in record class
                    objCMRec.SetSequenceRef(this, ref this.objAppItemMgr);

                    //Register Record
                    retdd = objCMRec.RegisterRecord(strRecordName);
                    if (retdd == GeneralCodes.S_OK)
                    {
                        // Setting objCMRec to null only drops the local reference; the hash keeps
                        // the record.
                        this.objHashRecord.Add(strRecordName, objCMRec);
                        objCMRec = null;
                    }
                    //process rest of entities
                    while ((NUM_ENTS > 1) && (retdd == GeneralCodes.S_OK))
                    {
                        NUM_ENTS--;
                        retdd = pDDMan.GetNextEntryHandle(ref intRecordHdl);
                        if (retdd == GeneralCodes.S_OK)
                        {
                            retdd = pDDMan.GetEntryName(intRecordHdl, out strRecordName);
                        }
                        if (retdd == GeneralCodes.S_OK)
                        {
                            //for all Records of this sequence
                            objCMRec = new CMRecord();

                            //store references of row and affiliated sequence in record class
                            objCMRec.SetSequenceRef(this, ref this.objAppItemMgr);

                            //Register Record
                            retdd = objCMRec.RegisterRecord(strRecordName);
                            if (retdd == GeneralCodes.S_OK)
                            {
                                this.objHashRecord.Add(strRecordName, objCMRec);
                                objCMRec = null;
                            }
                        }
                    }
                }

                // Any failure code from the walk is logged and returned; RegisterSequence then
                // unregisters what was already registered.
                if (retdd != 0)
                {
                    MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error,
                        "Error register records of all sequences !");
                    retval = retdd;
                }

                return retval;
            }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, e.Message + " : " + e.StackTrace);
                return retval;
            }
        }

        /// <summary>
        /// Called from UnRegisterSequence after UnregisterRecordsAsCycle has set objHashRecord to
        /// null, so there the record block is skipped and only the sequence State subscriptions are
        /// dropped. MCM.TerminateCyclic runs on every call, even with nothing registered.
        /// </summary>
        private void UnregisterSequencesAsCycle()
        {
            //Task : Unregister all sequences that are in cyclic mode
            int iHdl = 0;

            if (this.objHashRecord != null)
            {
                //Unregister all records from current sequence
                IDictionaryEnumerator idictRecord = this.objHashRecord.GetEnumerator();
                while (idictRecord.MoveNext()) {
                    ((CMRecord)idictRecord.Value).UnRegisterRecord();
                }
                //release data from hash
                this.objHashRecord.Clear();
                this.objHashRecord = null;
            }

            if (this.objHashSequence != null)
            {
                //Unregister all sequences
                IDictionaryEnumerator idictSeq = this.objHashSequence.GetEnumerator();
                while (idictSeq.MoveNext()) {
                    // Unboxes the handle stored by RegisterSequencesAsCycle.
                    iHdl = (int) idictSeq.Value;
                    objAppItemMgr.fncUnRegisterViewAtAppletItem(intViewHdl, iHdl, false);
                }

                //release data from hash
                this.objHashSequence.Clear();
                this.objHashSequence = null;
            }
            MCM.TerminateCyclic();
        }

        /// <summary>
        /// Subscribes this view to the State item of every SEQUENCE entry, walking first and next
        /// handles with the same countdown as RegisterRecordsAsCycle. The local strSequenceName
        /// hides the field, so the field keeps the name passed to RegisterSequence. Each handle
        /// arrives in intSequenceWrapper; Hashtable.Add boxes the int, so each stored value is a
        /// copy and reusing the variable for the next entry leaves earlier values unchanged.
        /// </summary>
        private GeneralCodes RegisterSequencesAsCycle()
        {
            //Task : Register all sequences that are in cyclic mode
            IDDManager pDDMan = objAppItemMgr.DDManagInst;
            GeneralCodes retval = GeneralCodes.S_OK;
            GeneralCodes retdd;
            string strSequenceName = string.Empty;
            int intSequenceHdl = 0;
            int NUM_ENTS = 0;
            int intSequenceWrapper = 0;

            try             
            {
                    //for all Records of this sequence
                retdd = pDDMan.NumberOfEntries("SEQUENCE", out NUM_ENTS);
                if (retdd == GeneralCodes.S_OK)
                    {
                        //get Handle                
                    retdd = pDDMan.GetFirstEntryHandle("SEQUENCE", out intSequenceHdl);
                    }
                if (retdd == GeneralCodes.S_OK)
                    {            
                        //get the Name
                    retdd = pDDMan.GetEntryName(intSequenceHdl, out strSequenceName);
                    }
                if (retdd == GeneralCodes.S_OK)
                    {
                    // The hash is created only after the first name was read; if the count, handle
                    // or name call fails it stays null, which UnregisterSequencesAsCycle handles.
                    this.objHashSequence = new Hashtable();
                        //register AppletItem
                    retdd = objAppItemMgr.fncRegisterViewAtAppletItem("&&Sequence_State&&" + strSequenceName, false,
                                                                            intViewHdl, ref intSequenceWrapper, 0, 0);
                        if (retdd == GeneralCodes.S_OK)
                        {
                        this.objHashSequence.Add(strSequenceName, intSequenceWrapper);
                        }
                    //process rest of Entities
                    while ((NUM_ENTS > 1) && ((retdd == GeneralCodes.S_OK)) )
                        {
                            NUM_ENTS--;
                            retdd = pDDMan.GetNextEntryHandle(ref intSequenceHdl);
                            if (retdd == GeneralCodes.S_OK)
                            {
                                retdd = pDDMan.GetEntryName(intSequenceHdl, out strSequenceName);

                            }
                            if (retdd == GeneralCodes.S_OK)
                            {
                                //register AppletItem
                                retdd = objAppItemMgr.fncRegisterViewAtAppletItem("&&Sequence_State&&" + strSequenceName, false,
                                                                            intViewHdl, ref intSequenceWrapper, 0, 0);
                            
                                if (retdd == GeneralCodes.S_OK)
                                {
                                this.objHashSequence.Add(strSequenceName, intSequenceWrapper);
                            }
                        }
                    }
                }

                // The first failing call stops the walk; its code is logged and returned, and
                // subscriptions already made stay in objHashSequence for cleanup.
                if (retdd != 0)
                {
                    MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Error registering all sequences !");
                    retval = retdd;
                }

                return retval;
            }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, e.Message + " : " + e.StackTrace);
                return retval;
            }
        }

        /// <summary>
        /// Accepts a filter only when MCM.ConvertString2StringAr accepts the response code into a
        /// 252-slot array, ErrorCode is one of six read or write codes and DoAction is one of four
        /// actions. The array is discarded after the check; only the true or false result is used.
        /// </summary>
        private static bool ValidateFilter(ref string ResponseCode, ref RecordStateCode ErrorCode, ref EnmErrorActionCode DoAction)
        {
            //task :Validate filter information
            string[] respsarray = new string[252];
            //validate ResponseCode
            if (!MCM.ConvertString2StringAr(ResponseCode, respsarray))
            {
                return false;
            }
            //validate error code
            if ((ErrorCode != RecordStateCode.ReadDecodingError) 
                && (ErrorCode != RecordStateCode.ReadRequestError)
                && (ErrorCode != RecordStateCode.ReadResponseReceive) 
                && (ErrorCode != RecordStateCode.WriteDecodingError)
                && (ErrorCode != RecordStateCode.WriteRequestError) 
                && (ErrorCode != RecordStateCode.WriteResponseReceive))
            {
                return false;
            }
            //validate errorAction code
            if ((DoAction != EnmErrorActionCode.EnmError) 
                && (DoAction != EnmErrorActionCode.EnmIgnore)
                && (DoAction != EnmErrorActionCode.EnmRepeat) 
                && (DoAction != EnmErrorActionCode.EnmSequenceAbort))
            {
                return false;
            }
            return true;
        }
    }
}
