/*
 * Runs named applet sequences such as UPLOAD and DOWNLOAD and reports their end through
 * FunctionSequence_Done. SetAppletItemManagRef registers the connect and dataset-status items and
 * looks up the no-valid-dataset handle. ProcessSequence then checks that the sequence's control
 * and state items exist, starts or forces the sequence while retrying if the applet is busy, and
 * registers the state and progress items. NotifyChanged dispatches on the user value given at
 * registration: state changes decide when the sequence is done, progress goes to the dispatcher,
 * and a dropped connection aborts. Notifications are ignored until ProcessSequence enables them
 * and after Abort disables them.
 */
using System.Windows.Forms;

using DRAVEVIO.DTM500.Library;
using System.Threading;

namespace GaldeFen
{
    internal sealed class clsFunctionSequence : IView
    {
        #region // Registering AppletItems for User defined Values (UserValue) //

        // * respected by 'DTM500'

        private const bool LOGONVALUE = false;
        /// <summary>
        /// A notification whose state info has any of these bits set, or that carries a shadow
        /// value, changes neither progress nor completion.
        /// </summary>
        private const int  MASK       = 0x0000001C;

        /// <summary>
        /// User values passed at registration; NotifyChanged receives the same number in lUserlong
        /// and switches on it.
        /// </summary>
        private const int USR_CONNECT = 0x08;

        // for getting new derived datasets from library (internal usage after each HART adjust)
        private const int USR_DATA_SET_STATUS = 0x09;

        // for sequence supervision:
        private const int USR_SEQ_STATE    = 0x0A;
        private const int USR_SEQ_RESULT   = 0x0B;
        private const int USR_SEQ_PROGRESS = 0x0C;
        private const int USR_SEQ_CONTROL  = 0x0D;

        #endregion

        private IAppletItemManager objAppletItemManager;

        private string strSequenceIdentifier = string.Empty;
        #region // AppletItem handles //
        /// <summary>
        /// Handle of this view, given by the manager and used for every registration and
        /// unregistration.
        /// </summary>
        private int intViewHdl        = -1;

        /// <summary>
        /// Item handles stay -1 until registration or lookup assigns them; ViewHelper_Register sets
        /// -1 again on failure.
        /// </summary>
        private int intConnectHdl             = -1;
        private int intSequenceStateHdl       = -1;
        private int intSequenceControlHdl     = -1;
        private int intSequenceProgressHdl    = -1;
        private int intNoValidDatasetHdl      = -1;
        private int intDataSetStatusHdl       = -1;

        #endregion

        /// <summary>
        /// Last state read from the sequence state item; a failed read counts as Ready.
        /// </summary>
        private Sequence enmSeqState = Sequence.SEQUENCE_STATE_READY;

        private enum SequenceStatus
        {
            SEQ_PENDING,
            SEQ_READY,
            SEQ_ABORTED
        }

        // Events
        public event FunctionSequenceEventHandler FunctionSequence_Done;
        private static Debugging objDebugging = Debugging.GetInstance;

        // TkDispatcher (Tk status interface)
        private clsTkDispatcher objClsTkDispatcher;
        internal clsTkDispatcher TkDispatcher
        {
            set { objClsTkDispatcher = value; }
        }

        // DataSetStatus (DSTATUS)
        private int intDataSetStatus;
        internal int DataSetStatus
        {
            get { return intDataSetStatus; }
        }

        // NoValidDataset (Bool)
        internal bool NoValidDataset
        {
            // Starts from true, so true is returned unless the boolean read replaces it.
            get
            {
              bool retValue = true;
              objAppletItemManager.fncGetBooleanValue(intNoValidDatasetHdl, ref retValue);
              return retValue;
            }
            set
            {
                objAppletItemManager.fncPutBooleanValue(intNoValidDatasetHdl, value);
            }
        }

        // Sequence (FunctionMan <--> ASP-Framwork) 
        internal string SequenceName
        {
            // The name given to the last ProcessSequence call. It also forms the item names, for
            // example "&&Sequence_State&&UPLOAD".
            get
            {
                return strSequenceIdentifier;
            }
        }

        private Sequence SeqControlValue
        {
            // A failed read yields the enum value 0 instead of a control action.
            get
            {
              int iValue = 0;
              if (objAppletItemManager.GetUIntValue(intSequenceControlHdl, ref iValue) == GeneralCodes.S_OK)
                return (Sequence)iValue;
              else
                return 0;
            }
            set
            {
                objAppletItemManager.PutUIntValue(intSequenceControlHdl, (int)value, false);
            }
        }

        /// <summary>
        /// Set when the sequence enters a request or adjust state, and cleared once it reaches a
        /// read, write or dynamic active state. While it is set, Ready alone does not complete the
        /// sequence.
        /// </summary>
        private bool blnNeed2Wait4Adjust;
        private SequenceStatus SequenceCompleted
        {
            // Only Ready and Aborted raise Done, with S_OK and the user-abort code respectively;
            // Pending raises nothing.
            set
            {
                if (value == SequenceStatus.SEQ_READY)
                {
                    if (FunctionSequence_Done != null) FunctionSequence_Done(GeneralCodes.S_OK);
                }
                else if (value == SequenceStatus.SEQ_ABORTED)
                {
                    if (FunctionSequence_Done != null) FunctionSequence_Done(GeneralCodes.CSV_E_USER_ABORT);
                }
            }
        }

        /// <summary>
        /// Gate for NotifyChanged, set by ProcessSequence and cleared by Abort.
        /// </summary>
        private bool blnIsEnabled    = false;

        #region //FDT-3.0//

        /// <summary>
        /// The connect and dataset-status items are registered with their user values. The
        /// no-valid-dataset item is only looked up, so it is read and written but sends no
        /// notifications here.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
          objAppletItemManager = clsAppletItemManager;
          intViewHdl        = lViewHandle;

          ViewHelper_Register("&&private&&Connect",           ref intConnectHdl,          USR_CONNECT);
          ViewHelper_Register("&&private&&DatasetStatus",     ref intDataSetStatusHdl     ,USR_DATA_SET_STATUS);

          objAppletItemManager.GetItemHandle("&&private&&NoValidDataset",  out intNoValidDatasetHdl);

          return ViewResult.S_OK;
        }

        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int iStateInfo, int lUserlong)
        {
            if (objAppletItemManager == null)
            {
                return ViewResult.E_FAIL;
            }

            // While disabled, every notification returns S_OK with no effect.
            if (blnIsEnabled == false)
            {
                return ViewResult.S_OK;
            }

            switch (lUserlong)
            {
                #region //Case USR_CONNECT//
                case USR_CONNECT:
                    int iValue = 0;
                    if (objAppletItemManager != null)
                    {
                        if (objAppletItemManager.GetUIntValue(intConnectHdl, ref iValue) != GeneralCodes.S_OK)
                        {
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Reading AppletItem >>&&private&&Connect<< failed!");
                            iValue = 0;
                        }
                    }

                    // Not connected, or an unreadable connect item, aborts the sequence once a
                    // sequence state handle has been set.
                    if (iValue == 0)
                    {
                        if (intSequenceStateHdl != -1)
                            SequenceCompleted = SequenceStatus.SEQ_ABORTED;
                    }

                    return ViewResult.S_OK;
                #endregion

                #region //Case USR_DATA_SET_STATUS//
                case USR_DATA_SET_STATUS:
                    // Caches the value behind DataSetStatus; the result of the read is not
                    // checked.
                    objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intDataSetStatus);
                break;
                #endregion

                #region //Case USR_SEQ_PROGRESS//
                case USR_SEQ_PROGRESS:
                    // Progress goes to the dispatcher only when the dispatcher is set and the
                    // value can be read.
                    if ((MASK & iStateInfo) == 0 && !bShadowValue)
                    {
                        int iProgessStat = 0;
                        if (GeneralCodes.S_OK == objAppletItemManager.fncGetIntValue(intSequenceProgressHdl, ref iProgessStat))
                        {
                            if (objClsTkDispatcher != null)
                            {
                                objClsTkDispatcher.DtmEvent_OnProgress(iProgessStat, "Data_Transmission_Active_");
                            }
                        }
                    }
                break;
                #endregion

                #region //Case USR_SEQ_STATE//
                // Reads the new state and updates the wait flag on every notification, masked ones
                // included, so a request seen in a masked notification still makes the next Ready
                // wait.
                case USR_SEQ_STATE:
                    int iSeqState = 0;
                    if (GeneralCodes.S_OK == objAppletItemManager.GetUIntValue(lAppletItemHandle, ref iSeqState))
                    {
                        enmSeqState = (Sequence)iSeqState; 
                    }
                    else 
                        enmSeqState = Sequence.SEQUENCE_STATE_READY;

                    // States not listed leave the wait flag as it was.
                    switch (enmSeqState)
                    {
                        case Sequence.SEQUENCE_STATE_READ_REQUEST     :
                        case Sequence.SEQUENCE_STATE_WRITE_REQUEST:
                        case Sequence.SEQUENCE_STATE_ADJUST_ACTIVE   :
                            blnNeed2Wait4Adjust = true;
                        break;
                        case Sequence.SEQUENCE_STATE_READ_ACTIVE     :
                        case Sequence.SEQUENCE_STATE_WRITE_ACTIVE   :
                        case Sequence.SEQUENCE_STATE_DYNAMIC_ACTIVE   :
                            blnNeed2Wait4Adjust = false;
                        break;
                    }

                    if ((MASK & iStateInfo) == 0 && !bShadowValue)
                    {
                        // Any state other than Ready marks the sequence pending, which raises
                        // nothing.
                        if (enmSeqState == Sequence.SEQUENCE_STATE_READY)
                        {
                            // With the control item registered, an abort written there turns Ready
                            // into an abort. If registration fails, Ready is judged by the wait
                            // flag alone.
                            if (ViewResult.S_OK == RegisterSeqControl())
                            {
                                if (SeqControlValue == Sequence.SEQUENCE_ACTION_ABORT)
                                    SequenceCompleted = SequenceStatus.SEQ_ABORTED;
                                else
                                {
                                    if (!blnNeed2Wait4Adjust)
                                        SequenceCompleted = SequenceStatus.SEQ_READY;
                                    else
                                    {
                                      // While waiting, Ready completes only if the previous value
                                      // was adjust active or read request. Worked example:
                                      // READ_REQUEST then READY completes, because the old value
                                      // is READ_REQUEST; WRITE_REQUEST then READY does not
                                      // complete.
                                      double dValue = 0;
                                      GeneralCodes retVal = objAppletItemManager.fncGetUIntOldValue(lAppletItemHandle, ref dValue);
                                      if (retVal == GeneralCodes.S_OK)
                                      {
                                        if (dValue == (double)Sequence.SEQUENCE_STATE_ADJUST_ACTIVE || dValue == (double)Sequence.SEQUENCE_STATE_READ_REQUEST)
                                        {
                                          blnNeed2Wait4Adjust = false;
                                          SequenceCompleted = SequenceStatus.SEQ_READY;
                                        }
                                      }
                                    }
                                }
                            }
                            else
                            {
                                if (!blnNeed2Wait4Adjust)
                                    SequenceCompleted = SequenceStatus.SEQ_READY;
                                else
                                {
                                  double dValue = 0;
                                  GeneralCodes retVal = objAppletItemManager.fncGetUIntOldValue(lAppletItemHandle, ref dValue);
                                  if (retVal == GeneralCodes.S_OK)
                                    if (dValue == (double)Sequence.SEQUENCE_STATE_ADJUST_ACTIVE || dValue == (double)Sequence.SEQUENCE_STATE_READ_REQUEST)
                                    {
                                      blnNeed2Wait4Adjust = false;
                                      SequenceCompleted = SequenceStatus.SEQ_READY;
                                    }
                                }
                            }
                        }
                        else
                        {
                            SequenceCompleted = SequenceStatus.SEQ_PENDING;
                        }
                    }
                break;
                #endregion
            }                    

            return ViewResult.S_OK;
        }

        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Destroy()
        {
            return ViewResult.S_OK;
        }
        #endregion

        #region // Private Helper Functions // //

        #region //ViewHelper Functions//
        /// <summary>
        /// Registers at the state item named after the current sequence, under USR_SEQ_STATE.
        /// </summary>
        private ViewResult RegisterSeqState()
        {
            if (objAppletItemManager == null)
                return ViewResult.E_FAIL;

            if (GeneralCodes.S_OK != 
                objAppletItemManager.fncRegisterViewAtAppletItem("&&Sequence_State&&" + strSequenceIdentifier,false, intViewHdl, ref intSequenceStateHdl, USR_SEQ_STATE, 0)
                ) return ViewResult.E_FAIL;

            return ViewResult.S_OK;
        }

        /// <summary>
        /// Removing the state item also removes the progress item, so both end together.
        /// </summary>
        private void UnRegisterSeqState()
        {
            objAppletItemManager.fncUnRegisterViewAtAppletItem(intViewHdl, intSequenceStateHdl,false);
            UnRegisterSequenceProgress();
        }

        /// <summary>
        /// Registers at the control item of the current sequence; ProcessSequence also uses this as
        /// an existence check.
        /// </summary>
        private ViewResult RegisterSeqControl()
        {
            if (objAppletItemManager == null)
                return ViewResult.E_FAIL;

            if (GeneralCodes.S_OK ==
                objAppletItemManager.fncRegisterViewAtAppletItem("&&Sequence_Control&&" + strSequenceIdentifier, false, intViewHdl, ref intSequenceControlHdl, USR_SEQ_CONTROL, 0)
                )
            {
                return ViewResult.S_OK;
            }
            return ViewResult.E_FAIL;
        }

        private void UnRegisterSeqControl()
        {
          if (objAppletItemManager != null)
            objAppletItemManager.fncUnRegisterViewAtAppletItem(intViewHdl, intSequenceControlHdl, false);
        }
        #endregion


        /// <summary>
        /// With a dispatcher whose dialogs are disabled, no progress item is registered and E_FAIL
        /// is returned; without a dispatcher, registration still goes ahead. The manager's result
        /// is cast to ViewResult.
        /// </summary>
        private ViewResult RegisterSequenceProgress()
        {
          ViewResult retVal = ViewResult.E_FAIL;

          if (objClsTkDispatcher != null)
            if (!objClsTkDispatcher.DtmDialogsEnabled)
              return retVal;

            if (objAppletItemManager == null)
                return retVal;

            retVal = (ViewResult)objAppletItemManager.fncRegisterViewAtAppletItem(
              "&&Sequence_Progress&&" + strSequenceIdentifier, false, intViewHdl, ref intSequenceProgressHdl, USR_SEQ_PROGRESS, 0);

            return retVal;
        }

        private ViewResult UnRegisterSequenceProgress()
        {
            if (objAppletItemManager == null)
                return ViewResult.E_FAIL;

            if( objAppletItemManager.fncUnRegisterViewAtAppletItem(intViewHdl, intSequenceProgressHdl, false) == (int)ViewResult.E_FAIL )
                return ViewResult.E_FAIL;

            return ViewResult.S_OK;
        }

        #endregion

        #region // Functions called by TkDriver // //
        /// <summary>
        /// Forced and plain starts differ only in the applet call that ProcessSequence makes.
        /// </summary>
        internal GeneralCodes ForceSequence(string sName)
        {
            return ProcessSequence(sName, true);
        }

        internal GeneralCodes StartSequence(string sName)
        {
            return ProcessSequence(sName, false);
        }

        /// <summary>
        /// On a successful start the dataset is marked valid at once, before the sequence has
        /// finished.
        /// </summary>
        internal GeneralCodes Upload()
        {
            GeneralCodes retVal = ProcessSequence("UPLOAD", false);

            if (retVal == GeneralCodes.S_OK)
            {
                NoValidDataset = false;
            }

            return retVal;
        }        
       
        /// <summary>
        /// Download always forces its sequence.
        /// </summary>
        internal GeneralCodes Download()
        {
            return ProcessSequence("DOWNLOAD", true);
        }

        /// <summary>
        /// Disabling first keeps the notifications caused by the abort from raising Done. The abort
        /// action is then written to the control item and the view is unregistered.
        /// </summary>
        internal void Abort()
        {
            blnIsEnabled = false;
            RegisterSeqControl();
            SeqControlValue = Sequence.SEQUENCE_ACTION_ABORT;
            Instance_Destroy();
        }

        /// <summary>
        /// Unregisters the whole view and then the progress item; without a manager, neither step
        /// does anything.
        /// </summary>
        internal void Instance_Destroy()
        {
            if (objAppletItemManager != null)
                objAppletItemManager.fncUnRegisterView(this);

            UnRegisterSequenceProgress();
        }   
         
        // Helper (Sequence Control)
        private GeneralCodes ProcessSequence(string SequenceName, bool Forced)
        {
            GeneralCodes retVal;
            int i = 0;

            // Notifications are enabled before any check, so they are handled even when the
            // sequence turns out not to exist.
            blnIsEnabled = true;
            strSequenceIdentifier = SequenceName;

            // Registering and at once unregistering the control item, and then the state item,
            // checks that both exist for this name. If either fails, SQM_E_ITEM_NOT_EXIST is
            // returned and nothing is started.
            retVal = (GeneralCodes)RegisterSeqControl();
            UnRegisterSeqControl();

            if (retVal != GeneralCodes.S_OK)
                return GeneralCodes.SQM_E_ITEM_NOT_EXIST;

            retVal = (GeneralCodes)RegisterSeqState();
            UnRegisterSeqState();

            if (retVal != GeneralCodes.S_OK)
                return GeneralCodes.SQM_E_ITEM_NOT_EXIST;

            retVal = GeneralCodes.SQM_E_BUSY;

            // Retries while the applet is busy. Worked example: attempts run with i from 0, and
            // each busy result sleeps 1 s on the calling thread. The 31st busy attempt, at i 30,
            // unregisters the state item and returns SQM_E_BUSY after about 30 s.
            while (retVal == GeneralCodes.SQM_E_BUSY)
            {
                if (objAppletItemManager == null)
                {
                    return GeneralCodes.E_FAIL;
                }
                if (Forced)
                    retVal = objAppletItemManager.prpApplet.ForceSequence(SequenceName);
                else
                    retVal = objAppletItemManager.prpApplet.StartSequence(SequenceName);

                if (retVal == GeneralCodes.SQM_E_BUSY)
                {
                    if (i == 30 )
                    {
                        UnRegisterSeqState();
                        return GeneralCodes.SQM_E_BUSY;
                    }
                    Thread.Sleep(1000);
                    ++i;
                }
                else
                {
                    // Any non-busy result, success or error, registers the state item and ends the
                    // loop; an error is returned with that registration left in place.
                    RegisterSeqState();
                }
            }

            if (retVal != GeneralCodes.S_OK)
            {
                return retVal;
            }
            // Progress is registered only after a successful start.
            RegisterSequenceProgress();

            return retVal;
        }

        // Helper (Register AppletItem)
        private void ViewHelper_Register(string AppletItemName, ref int AppletItemHandle, int UserValue)
        {
            // Failures are traced and the handle set to -1, so callers can test it.
            if (GeneralCodes.S_OK !=
              objAppletItemManager.fncRegisterViewAtAppletItem(AppletItemName, false, intViewHdl, ref AppletItemHandle, UserValue, 0)
            )
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Registering AppletItem >>" + AppletItemName + "<< failed!");
                AppletItemHandle = -1;
            }
        }

        #endregion
    }
}
