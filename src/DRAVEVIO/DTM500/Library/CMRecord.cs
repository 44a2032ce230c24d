using System;
using System.Globalization;
using System.Collections;
using DRAVEVIO.DTM500.Debugger;


namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// This class contains the Record
    /// </summary>
    /// <history>
    ///   <table>
    ///     <item>
    ///       <term>Date</term>
    ///       <description>Name and Description</description>
    ///     </item>
    ///     <item>
    ///       <term>291002</term>
    ///       <description>
    ///       Created.
    ///       </description>
    ///     </item>
    ///   </table>
    /// </history>
    public sealed class CMRecord : IView, IDisposable
    {
        #region Attributes

        /// <summary>
        /// Set by SetSequenceRef; every applet item call goes through it, so that must be called
        /// before RegisterRecord.
        /// </summary>
        private IAppletItemManager objAppletRef;

        /// <summary>
        /// Handles filled in by the applet manager during registration; zero means not registered.
        /// </summary>
        private int intViewHdl;
        private int intStateHdl;
        private int intResponseHdl;
        private int intResponseControlHdl;

        /// <summary>
        ///Flagg to indicate if the object is disposed
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// Used for getting debug and trace 
        /// service.
        /// </summary>
        private const string strComponentName = "CMRecord";

        /// <summary>
        /// Record name; it is appended to the applet item names and used as the RecordName key in
        /// the filter file.
        /// </summary>
        private string strRecordName = string.Empty;

        /// <summary>
        /// Sequence that owns this record
        /// </summary>
        private CMSequence objSequence;

        /// <summary>
        /// Is the record active
        /// </summary>
        private bool blnRecordActive;


        /// <summary>
        /// Record filters
        /// </summary>
        private ArrayList objHashRecordFilter;

        #endregion



        #region Constructors and destructors

        /// <summary>
        /// The record is usable only after SetSequenceRef and then RegisterRecord.
        /// </summary>
        public CMRecord()
        {
        }

        #endregion

        #region Methods

        #region IView Members

        ViewResult IView.Destroy()
        {
            //Not in use, but this member must be implemented since IView is an interface
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            //Not in use, but this member must be implemented since IView is an interface
            return ViewResult.S_OK;
        }

        /// <summary>
        /// The shadow value and user long arguments are ignored; only state changes of this
        /// record's state item count.
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle,
                                       bool bShadowValue,
                                       int lStateInfo,
                                       int lUserlong)
        {
            //Verify that its this object that is notified and that the job has started
            if (lAppletItemHandle == intStateHdl && blnRecordActive
                && ((lStateInfo & Convert.ToInt32(AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE 
                | AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY, CultureInfo.CurrentCulture)) == 0))
            {
                GetStateInfo();
            }

            return ViewResult.S_OK;
        }

        ViewResult IView.SetAppletItemManagRef(int lViewHandle,
                                               IAppletItemManager clsAppletItemManager)
        {
            // The manager reference passed in is not kept; only the view handle is stored, and
            // RegisterRecord tests it for a non-zero value.
            intViewHdl = lViewHandle;
            return ViewResult.S_OK;
        }

        ViewResult IView.Show()
        {
            //Not in use, but this member must be implemented since IView is an interface
            return ViewResult.S_OK;
        }

        #endregion

        /// <summary>
        /// Set reference to the "mother" sequence.
        /// </summary>
        /// <param name="sequenceRef">Sequence that owns this record</param>
        /// <param name="appletRef">This applet referance.</param>
        internal void SetSequenceRef(CMSequence sequenceRef, ref IAppletItemManager appletRef)
        {
            // The applet reference is stored as given; the ref argument is not written back.
            this.objSequence = sequenceRef;
            this.objAppletRef = appletRef;
        }

        /// <summary>
        /// Register the record AppletItems.
        /// </summary>
        /// <param name="sRecordName">The name of the record.</param>
        /// <returns>GeneralCodes. 0 = Success, 0x80004005 = Fail. AppletItem registration.</returns>
        internal GeneralCodes RegisterRecord(string sRecordName)
        {
            // Fails unless all three handles came back non-zero and every item registration
            // succeeded.
            GeneralCodes retVal = GeneralCodes.E_FAIL;
            GeneralCodes retVal2 = GeneralCodes.S_OK;

            this.strRecordName = sRecordName;

            try
            {
                //--------------
                //Register the view and the applet items needed
                retVal = objAppletRef.fncRegisterView(this);

                // fncRegisterView sets intViewHdl through SetAppletItemManagRef; zero means the
                // view was not registered, so no items are registered.
                if (intViewHdl != 0)
                {
                    retVal2 = objAppletRef.fncRegisterViewAtAppletItem(@"&&Record_State&&" + strRecordName,
                                                                       false,
                                                                       intViewHdl,
                                                                       ref intStateHdl,
                                                                       0,
                                                                       0);

                    // Results are OR-combined so any failure code from the three registrations
                    // survives into retVal2.
                    retVal2 = retVal2 | objAppletRef.fncRegisterViewAtAppletItem(@"&&Record_Response&&" + strRecordName,
                                                                                 false,
                                                                                 intViewHdl,
                                                                                 ref intResponseHdl,
                                                                                 0,
                                                                                 0);

                    retVal2 = retVal2 | objAppletRef.fncRegisterViewAtAppletItem(@"&&Record_Response_Control&&" + strRecordName,
                                                                                 false,
                                                                                 intViewHdl,
                                                                                 ref intResponseControlHdl,
                                                                                 0,
                                                                                 0);
                    // Registers and then at once unregisters the state and response control items,
                    // so the record starts inactive until EnableRecord is called; the response
                    // item stays registered.
                    DisableRecord();

                    //Add stored error codes.
                    AddFilterFromFile();
                }


                if (intStateHdl != 0 && intResponseHdl != 0 && intResponseControlHdl != 0 && retVal2 == GeneralCodes.S_OK)
                {
                    // The fncRegisterView result is replaced only on full success; otherwise it is
                    // returned as is.
                    retVal = GeneralCodes.S_OK;
                }

                return retVal;
            }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMRecord.strComponentName, 
                    Severity.Error, e.Message + " : " + e.StackTrace);
            }

            return retVal;
        }

        /// <summary>
        /// Enable the record. 
        /// </summary>
        /// <returns>GeneralCodes. 0 = Success, 0x80004005 = Fail. 
        /// Registration of AppletItem or failure in try.cath clause.</returns>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>311002</term>
        ///       <description>EnableRecord
        ///       Enable record = register record Response Control 
        ///       and record state.
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        internal GeneralCodes EnableRecord()
        {
            // Re-registers the two items removed by DisableRecord. The response item is left as
            // RegisterRecord registered it.
            GeneralCodes retVal = GeneralCodes.E_FAIL;

            try
            {
                //--------------

                retVal = objAppletRef.fncRegisterViewAtAppletItem(@"&&Record_Response_Control&&" + strRecordName,
                                                                  false,
                                                                  intViewHdl,
                                                                  ref intResponseControlHdl,
                                                                  0,
                                                                  0);

                retVal = retVal | objAppletRef.fncRegisterViewAtAppletItem(@"&&Record_State&&" + strRecordName,
                                                                           false,
                                                                           intViewHdl,
                                                                           ref intStateHdl,
                                                                           0,
                                                                           0);
                // The record is marked active even when a registration failed, so NotifyChanged
                // can act on a partly enabled record.
                blnRecordActive = true;

                return retVal;
            }
            catch (NullReferenceException e)
            {
                //VSTFS bug 2692
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMRecord.strComponentName,  
                    Severity.Error, e.Message + " : " + e.StackTrace);
                return retVal;
            }
        }

        /// <summary>
        /// Disable the record data.
        /// </summary>
        internal void DisableRecord()
        {
            // Turning off the state item stops the state notifications; the response item stays
            // registered so the record can be enabled again.
            try
            {
                objAppletRef.fncUnRegisterViewAtAppletItem(intViewHdl, intStateHdl, false);
                objAppletRef.fncUnRegisterViewAtAppletItem(intViewHdl, intResponseControlHdl, false);

                blnRecordActive = false;
            }
            catch (NullReferenceException e)
            {
                //VSTFS bug 2692
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMRecord.strComponentName, 
                 Severity.Error, e.Message + " : " + e.StackTrace);
            }
        }

        /// <summary>
        /// Unregister the record.
        /// </summary>
        internal void UnRegisterRecord()
        {
            // Unlike DisableRecord this also drops the response item and the view, and it has no
            // catch, so a null reference is thrown to the caller.
            objAppletRef.fncUnRegisterViewAtAppletItem(intViewHdl, intStateHdl, false);
            objAppletRef.fncUnRegisterViewAtAppletItem(intViewHdl, intResponseHdl, false);
            objAppletRef.fncUnRegisterViewAtAppletItem(intViewHdl, intResponseControlHdl, false);

            objAppletRef.fncUnRegisterView(this);
        }

        /// <summary>
        /// Add a record filter. If the item exist 
        /// already return error
        /// </summary>
        /// <param name="sResponseCode">Filter string. Example: "*OxOB"</param>
        /// <param name="errorCode">The error code.</param>
        /// <param name="doAction">What action to do when the error occures.</param>
        /// <param name="bSaveFilter">True = save filter or not false = do not save filter</param>
        /// <returns>GeneralCodes. 0 = Success, 0x80004005 = Fail.
        /// If filter already exists then return fail.</returns>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>311002</term>
        ///       <description>AddFilter2Record
        ///       
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        internal GeneralCodes AddFilter2Record(ref string sResponseCode,
                                               ref RecordStateCode errorCode,
                                               ref EnmErrorActionCode doAction,
                                               bool bSaveFilter)
        {
            // A filter that already exists with the same response code and error code is not added
            // again and the call returns failure.
            GeneralCodes retVal = GeneralCodes.E_FAIL;
            CMFilterItem objFilterRec;
            int intEnumRetVal = 0;

            intEnumRetVal = GetFilter(sResponseCode, errorCode);

            //Only add a new item if it doesnt exist
            if (intEnumRetVal == -1)
            {
                //Enter the data in to the list
                if (objHashRecordFilter == null)
                {
                    // The list is created lazily and set back to null by DeleteFilterFromRecord
                    // when it empties, so every reader checks for null.
                    objHashRecordFilter = new ArrayList();
                }

                objFilterRec = new CMFilterItem();

                objFilterRec.ResponseCode = sResponseCode;
                objFilterRec.ErrorCode = (int)errorCode;
                objFilterRec.ErrorActionCode = (int)doAction;

                objHashRecordFilter.Add(objFilterRec);

                retVal = GeneralCodes.S_OK;

                // Only new filters are written to file; a duplicate returns before any file
                // access.
                if (bSaveFilter && !string.IsNullOrEmpty(objSequence.FileFilterName))
                {
                    if (objSequence.HelpCls.OpenXML(objSequence.FileFilterName))
                    {
                        objSequence.HelpCls.SaveFilterToFile(strRecordName,
                                                             sResponseCode, 
                                                             (int)errorCode,
                                                             (int)doAction);
                        objSequence.HelpCls.CloseXML();
                    }
                    else
                    {
                        // The filter stays in memory even when the file cannot be opened, so
                        // memory and file can differ.
                        retVal = GeneralCodes.E_FAIL;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Delete the supplied filter from the 
        /// internal object
        /// </summary>
        /// <param name="ResponseCode">Filter string. Example: "*OxOB"</param>
        /// <param name="errorCode">The error code.</param>
        /// <param name="doAction">What action to do when the error occures.</param>
        /// <param name="SaveFilter">True = save filter or not false = do not save filter</param>
        /// <returns>GeneralCodes. 0 = Success, 0x80004005 = Fail.
        /// Filter not in the list of filters or failure to 
        /// open the xml file then return failure.</returns>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>311002</term>
        ///       <description>Delete the supplied filter from the 
        ///                    internal object
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        internal GeneralCodes DeleteFilterFromRecord(ref string ResponseCode,
                                                     ref RecordStateCode errorCode,
                                                     ref EnmErrorActionCode doAction,
                                                     ref bool SaveFilter)
        {
            // A missing filter gives failure, but the file delete below still runs.
            GeneralCodes retVal = GeneralCodes.E_FAIL;
            int intFilterNo = 0;

            intFilterNo = GetFilter(ResponseCode, errorCode);

            //If -1 then the item doesnt exist = no need to remove
            if (intFilterNo != -1)
            {
                //Remove the supplied item
                objHashRecordFilter.RemoveAt(intFilterNo);
                retVal = GeneralCodes.S_OK;
            }

            if (SaveFilter && !string.IsNullOrEmpty(objSequence.FileFilterName))
            {
                if (objSequence.HelpCls.OpenXML(objSequence.FileFilterName))
                {
                    int dCheck1 = (int)doAction;
                    int terrorCode = (int)errorCode;
                    // The action code is not used in the lookup: the file is searched by record
                    // name, response code and error code, the last one compared with the
                    // DoActionNo attribute.
                    objSequence.HelpCls.DeleteFilterFromFile(strRecordName, ResponseCode, terrorCode);

                    // The ref arguments are written back with the same values, so callers see no
                    // change.
                    doAction = (EnmErrorActionCode)dCheck1;
                    errorCode = (RecordStateCode)terrorCode;
                    objSequence.HelpCls.CloseXML();
                }
                else
                {
                    retVal = GeneralCodes.E_FAIL;
                }
            }

            // An empty list is set to null, matching the state before any filter was added.
            if (objHashRecordFilter != null && objHashRecordFilter.Count == 0)
            {
                objHashRecordFilter = null;
            }
            return retVal;
        }

        /// <summary>
        /// Method to support adding filters that are stored in a file.
        /// </summary>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>050903</term> 
        ///       <description>New implementation.
        ///       Store response codes to memory if succeeded.
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        private void AddFilterFromFile()
        {
            // Reads this record's filters from the XML file and adds them to memory without saving
            // them again.
            CMFilterItem objFilterRec;
            int intCounter = 0;
            string sResponseCode = string.Empty;

            if (!string.IsNullOrEmpty(objSequence.FileFilterName))
            {
                ArrayList objTempArray = new ArrayList();
                if (objSequence.HelpCls.OpenXML(objSequence.FileFilterName))
                {
                    if (objSequence.HelpCls.GetFilterFromFile(strRecordName, objTempArray))
                    {
                        for (intCounter = 0; intCounter < objTempArray.Count; intCounter++)
                        {
                            objFilterRec = (CMFilterItem)objTempArray[intCounter];

                            sResponseCode = objFilterRec.ResponseCode;
                            RecordStateCode edumRecord = (RecordStateCode)objFilterRec.ErrorCode;
                            EnmErrorActionCode edumParameter = (EnmErrorActionCode)objFilterRec.ErrorActionCode;

                            // The false argument stops the file from being rewritten while it is
                            // still open for reading.
                            AddFilter2Record(ref sResponseCode, ref edumRecord, ref edumParameter, false);
                        }
                    }
                    // The document is closed whether the read succeeded or not.
                    objSequence.HelpCls.CloseXML();
                }
            }
        }

        /// <summary>
        /// Check if the response code is for this record type.
        /// </summary>
        /// <param name="ResponseCode">Returned response code.</param>
        /// <param name="ActionCode">What to do if response code is a match.</param>
        /// <param name="ErrorCode">Error code ()</param>
        /// <returns>True if succeeded</returns>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>191002</term>
        ///       <description>Search4Filter
        ///       Search for a filter otherwise send the response code as is 
        ///       without any action.
        ///       
        ///       </description>
        ///     </item>
        ///     <item>
        ///       <term>050903</term> 
        ///       <description>Search the response code using the filters.
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        private bool Search4Filter(ref string ResponseCode,
                                   ref EnmErrorActionCode ActionCode,
                                   RecordStateCode ErrorCode)
        {
            // Looks for a stored filter with the same error code whose pattern matches the current
            // response. On a match the response code is emptied and the filter's action is
            // returned.
            GeneralCodes dumRetVal = GeneralCodes.E_FAIL;
            CMFilterItem objHashFilter = null;
            int[] responseCode = new int[0];
            // One slot per response element. The array is reused for every filter, so values that
            // one parse does not overwrite come from the previous filter.
            string[] responseFilter = new string[MCM.NOOFRESPONSECODES];
            int count = 0;
            bool matchFilter = false;


            try
            {
                //Get response code
                dumRetVal = objAppletRef.fncGetOctetsValue(intResponseHdl, ref responseCode);

                // The response is copied into an array of exactly NOOFRESPONSECODES so its size
                // equals the filter's. Missing values stay zero when fewer were returned, and
                // values beyond the limit are dropped.
                int[] _localResponseCode = (int[])responseCode.Clone();
                responseCode = new int[MCM.NOOFRESPONSECODES];
                Array.Copy(_localResponseCode, responseCode, Math.Min(_localResponseCode.Length, MCM.NOOFRESPONSECODES));

                if (objHashRecordFilter != null && dumRetVal == GeneralCodes.S_OK)
                {
                    //Look for a match in all filters
                    for (count = 0; count < objHashRecordFilter.Count; count++)
                    {
                        objHashFilter = (CMFilterItem)objHashRecordFilter[count];

                        // Only filters stored with the same record state code are tried; the first
                        // match wins.
                        if ((int)ErrorCode == objHashFilter.ErrorCode)
                        {
                            // The parse result is not checked, so a filter that fails to parse is
                            // still matched using whatever the array holds.
                            MCM.ConvertString2StringAr(objHashFilter.ResponseCode, responseFilter);

                            if (MCM.MatchFilter(responseCode, responseFilter))
                            {
                                matchFilter = true;
                                break;
                            }
                        }
                    }
                }

                if (matchFilter)
                {
                    //return an empty response code
                    ResponseCode = string.Empty;
                    // objHashFilter is the filter that matched, because the loop breaks on it.
                    ActionCode = (EnmErrorActionCode)(objHashFilter.ErrorActionCode);
                }
                else
                {
                    //Get the response code as string
                    dumRetVal = objAppletRef.fncGetAsString(intResponseHdl, ref ResponseCode, false);
                    // Cut to the NOOFRESPONSECODES values a filter holds.
                    MCM.CutString(ref ResponseCode, MCM.NOOFRESPONSECODES - 1);
                }

                return matchFilter;
            }
            catch (NullReferenceException e)
            {
                //VSTS bug 2692
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMRecord.strComponentName,  
                    Severity.Error, e.Message + " : " + e.StackTrace);
            }

            return matchFilter;
        }

        /// <summary>
        /// Check if the filter exist already.
        /// </summary>
        /// <param name="ResponseCode">Filter string. Example: "*OxOB"</param>
        /// <param name="ErrorCode">The error code.</param>
        /// <returns>-1 = the filter was not found. 
        /// Any other number is the location of the found filter.</returns>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>311002</term>
        ///       <description>Check if the filter exist already
        ///                   -1 = the filter was not found 
        ///                         any other number is the location of the found filter
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        private int GetFilter(string ResponseCode, RecordStateCode ErrorCode)
        {
            int retVal = -1;
            CMFilterItem objFilterRec;
            int count = 0;

            if (objHashRecordFilter != null)
            {
                for (count = 0; count < objHashRecordFilter.Count; count++)
                {
                    objFilterRec = (CMFilterItem)objHashRecordFilter[count];

                    if ((int)ErrorCode == objFilterRec.ErrorCode && ResponseCode == objFilterRec.ResponseCode)
                    {
                        retVal = count;
                        return retVal;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Get the result of the recording
        /// </summary>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>191002</term>
        ///       <description>Get the notify changed shadow value, set in the applet 
        ///       ==> CMSequence.TransitionProgMem
        ///       </description>
        ///     </item>
        ///     <item>
        ///       <term>091002</term>
        ///       <description>
        ///       Get state info notification, set in the applet 
        ///       - if the record is recording.
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        private void GetStateInfo()
        {
            //work variables
            double results = 0.0;
            // action stays EnmNone unless a filter or the sequence supplies another, and EnmNone
            // puts nothing to the response control item.
            string ResponseCode = string.Empty;
            EnmErrorActionCode action = EnmErrorActionCode.EnmNone;

            try
            {
            //--------------

            //Get state from AI
            objAppletRef.fncGetUIntValue(intStateHdl, ref results);

            //Convert result into one of the RecordState enums
            RecordState resultCode = (RecordState)((int)results);

            //Check the value we got and act accordingly
            switch ((int)results)
            {
                // Every recording state, success, busy or failure, goes through filtering and an
                // action; other states are ignored.
                case (int)RecordState.RECORD_STATE_RESPONSE_RECEIVE_READ:
                case (int)RecordState.RECORD_STATE_RESPONSE_RECEIVE_WRITE:
                case (int)RecordState.RECORD_STATE_READ_REQUEST_FAIL:

                case (int)RecordState.RECORD_STATE_WRITE_REQUEST_FAIL:
                case (int)RecordState.RECORD_STATE_READ_DECODE_PROBLEM:
                case (int)RecordState.RECORD_STATE_WRITE_DECODE_PROBLEM:
                    {
                        //Trace print this event.
                        MCM.objDTGDebuggerHelper.DTGTraceMessage(CMRecord.strComponentName, Severity.Informational,
                            "Record State is now " + resultCode.ToString() + " in " + this.strRecordName);
                                               
                        // A matched filter decides the action; otherwise the sequence logs the
                        // response and picks the action.
                        if (!Search4Filter(ref ResponseCode, ref action, (RecordStateCode)((int)results)))
                        {
                            //Log it and let the Sequence handle this record
                            action = objSequence.RecordError(ref ResponseCode, ref this.strRecordName, 
                                                                        (RecordStateCode)((int)results));
                        }

                        //Action to take when the Record is done.  
                        DoRecordAction(ref action);
                        break;
                    }
                //--------------
            }
        }
            catch (NullReferenceException e)
            {
                //VSTS bug 2692
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMRecord.strComponentName, 
                    Severity.Error, e.Message + " : " + e.StackTrace);
            }
        }

        /// <summary>
        /// Decide what to do with the record
        /// </summary>
        /// <param name="Action">What to do, Stop, continue etc.. See 
        /// EnmErrorActionCode for the different actions</param>
        private void DoRecordAction(ref EnmErrorActionCode Action)
        {
            //Reset the record
            try
            {
                // Each action writes one response control value to the applet; EnmSequenceAbort
                // also tells the sequence to abort before terminating.
                switch (Action)
                {
                    case EnmErrorActionCode.EnmRepeat:
                        //Retry command
                        objAppletRef.fncPutUIntValue(intResponseControlHdl, (double)RecordState.RECORD_ACTION_REPEAT_RESPONSE);
                        break;
                    case EnmErrorActionCode.EnmIgnore:
                        //Ignore Error code
                        objAppletRef.fncPutUIntValue(intResponseControlHdl, (double)RecordState.RECORD_ACTION_IGNORE);
                        break;
                    case EnmErrorActionCode.EnmError:
                        //Terminate Sequence
                        objAppletRef.fncPutUIntValue(intResponseControlHdl, (double)RecordState.RECORD_ACTION_ERROR_RESP);
                        break;
                    case EnmErrorActionCode.EnmSequenceAbort:
                        //End Sequence
                        objSequence.SequenceAbort();
                        objAppletRef.fncPutUIntValue(intResponseControlHdl, (double)RecordState.RECORD_ACTION_ERROR_RESP);
                        break;
                    //--------------
                }
            }
            catch (NullReferenceException e)
            {
                //VSTS bug 2692
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMRecord.strComponentName, 
                    Severity.Error, e.Message + " : " + e.StackTrace);
            }
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Return's the record's name.
        /// </summary>
        internal string RecordName
        {
            get
            {
                return strRecordName;
            }
        }
        #endregion Properties


        #region IDisposable Members

        /// <summary>
        /// Dispose class release all resources
        /// </summary>
        public void Dispose()
        {
            //Call the dispose method specifying that it called from outside
            //and therefor we can clean all managed resources also.
            Dispose(true);
            //Make sure the system don't ccall the Finalize method
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose all class variables.
        /// </summary>
        /// <param name="disposing">True if called from outside else false if called internally.</param>
        private void Dispose(bool disposing)
        {
            // Only drops the references; nothing is unregistered from the applet manager, so
            // UnRegisterRecord must run first.
            if (!isDisposed)
            {
                if (disposing)
                {
                    //Set all variables to null
                    objAppletRef = null;
                    objSequence = null;
                }
            }
            // The flag is set on every call, so a second call does nothing.
            isDisposed = true;
        }

        #endregion
    }       
}
