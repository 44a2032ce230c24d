/*
 * Binds the status bar control to applet items by registering for change notifications on named
 * items, each tagged with a numeric user code. NotifyChanged dispatches on that code, reads the
 * item value and pushes the result to the control, using BeginInvoke whenever the caller is not on
 * the control's thread. State is shared across notifications: the data-source value and lock flag
 * are combined in ChangeDataSource, a stored communication-error cause turns a later disconnect
 * into a disturbed one, and the current sequence name and control handle read during progress
 * updates are what CancelSequence aborts. The control reference must be set before
 * SetAppletItemManagRef runs, because Register_Sequence_Progress reads it.
 */
#region using directives
using System;
#endregion

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// A Field Device Tool (FDT) view facilitates the interaction with the data belonging to 
    /// a FDT applet item.
    /// </summary>
    internal class DTGStatusBarView : IView
    {
        #region Constants
        /// <summary>
        /// User codes passed at registration and handed back as lUserlong in NotifyChanged, so each
        /// code must be distinct to select the right case.
        /// </summary>
        private const int USR_CONNECT_STATUS = 11;
        private const int USR_CURRENTSOURCE = 12;
        private const int USR_USERLEVEL = 13;
        private const int USR_FDT_MODIFIED_IN_DEVICE = 14;
        private const int USR_DIAGNOSIS_STATUS = 15;
        private const int USR_DIAGNOSIS_DESCRIPTION = 16;
        private const int USR_TAG = 17;
        private const int USR_FDT_LOCKED = 18;
        private const int USR_COMM_ERR_CAUSE = 19;
        private const int USR_PARAMETERS_MODIFIED = 20;
        private const int USR_SEQUENCE_PROGRESS = 21;
        private const int USR_COMMUNICATION_ACTIVE = 22;
        private const int USR_MENUSTATE_CONNECT_STATUS = 23;
        private const int USR_SEQUENCE_STATE = 25;
        #endregion

        #region Variables
        /// <summary>
        /// Set once the view registers for the current sequence's state item and cleared when that
        /// sequence reports READY, so at most one state registration is made per run.
        /// </summary>
        private bool blnSeqStateRegistered = false;
        private bool blnSeqStarted = false;
        /// <summary>
        /// Last progress percentage read; the READY handler compares it with the bar maximum to
        /// decide whether to reset the bar.
        /// </summary>
        private int intCurrSeqProgress = 0;
        /// <summary>
        /// Destroyed and re-initialised on every CancelSequence call.
        /// </summary>
        private CM objCM = new CM();
        private DTGStatusBar objDtgStatusBar;
        private IAppletItemManager objAppletItemManager;
        private int intViewHdl;
        /// <summary>
        /// -1 marks that no level has been shown yet, so the first user-level notification updates
        /// the control.
        /// </summary>
        private int intLastUserLevel = -1;
        /// <summary>
        /// Handle of the "&amp;&amp;Sequence_Control&amp;&amp;" item for the sequence last seen in
        /// a progress notification, which CancelSequence writes the abort request to.
        /// </summary>
        private int intCurSeqCtrlItemHdl;
        /// <summary>
        /// intDataSet holds the data-source code (0, 1 or 2) mapped in ChangeDataSource;
        /// intDiagnosisStatus caches the last pushed diagnosis value and is reset to 0 when the
        /// connection is not Connected.
        /// </summary>
        private int intSequenceCount = 0, intDiagnosisStatus = 0, intDataSet = 0;
        private string[] arrSequenceNames;
        private string strCurSequence;
        /// <summary>
        /// A non-empty value makes a later connection value of 0 show as Disconnected_Disturbed
        /// instead of a plain disconnect.
        /// </summary>
        private string strCommErrCause = string.Empty;
        private bool blnFDTLocked = false;
        /// <summary>
        /// Filled with the progress item's previous value when progress reaches the maximum, so a
        /// repeated maximum is not pushed again.
        /// </summary>
        private int intPrevProgressValue = 0;
        private int intDataModifiedHandle;
        private int intDataInvalidHandle;
        private int intDataInsecureHandle;
        #endregion

        #region Properties

        /// <summary>
        /// Set the reference to control.
        /// </summary>
        internal DTGStatusBar SetControlRef
        {
            // Write-only; almost every notification handler and Register_Sequence_Progress
            // dereference this reference.
            set { objDtgStatusBar = value; }
        }

        #endregion

        #region IView method definitions

        /// <summary>
        /// Invoked from the IAPPLET during the initialization operation, registers the IView.
        /// </summary>
        /// <param name="lViewHandle">View handle.</param>
        /// <param name="clsAppletItemManager">Applet item manager class.</param>
        /// <returns>Type of view result.</returns>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            this.intViewHdl = lViewHandle;
            this.objAppletItemManager = clsAppletItemManager;
            // One variable receives every registration handle and is overwritten each time; no
            // handle is kept, because NotifyChanged gets the item handle as a parameter.
            int intTempItemHandle = -1;

            //Register data set source change event
            ViewHelper_Register("&&private&&CurrentSource", ref intTempItemHandle, USR_CURRENTSOURCE);
            //Register user role event
            ViewHelper_Register("&&private&&UserLevel", ref intTempItemHandle, USR_USERLEVEL);
            //Register device connection status event
            ViewHelper_Register("&&private&&Connect", ref intTempItemHandle, USR_CONNECT_STATUS);
            //Register communication execution event
            ViewHelper_Register("&&Menu_State&&Connect", ref intTempItemHandle, USR_MENUSTATE_CONNECT_STATUS);
            //Register status bar event to capture change direct on device
            ViewHelper_Register("&&private_FDT&&modifiedInDevice", ref intTempItemHandle, USR_FDT_MODIFIED_IN_DEVICE);
            //Handler to handle device diagnosis event
            ViewHelper_Register("&&private&&DiagnosisStatus", ref intTempItemHandle, USR_DIAGNOSIS_STATUS);
            // The description only sets tooltip text on the control, while the status item above
            // selects the diagnosis level.
            ViewHelper_Register("&&private&&DiagnosisDescription", ref intTempItemHandle, USR_DIAGNOSIS_DESCRIPTION);
            //Register the status bar event to capture fdt data locking mechanism
            ViewHelper_Register("&&private_Fdt&&Locked", ref intTempItemHandle, USR_FDT_LOCKED);
            //Register the status bar event to capture communication error cause when applet in Communication failure state
            ViewHelper_Register("&&private&&CommErrorCause", ref intTempItemHandle, USR_COMM_ERR_CAUSE);
            //Register the status bar event to capture when parameters modified and reset
            ViewHelper_Register("&&private&&ParametersModified", ref intTempItemHandle, USR_PARAMETERS_MODIFIED);
            //Register the status bar event to capture Communication is Active State
            ViewHelper_Register("&&private&&CommunicationActive", ref intTempItemHandle, USR_COMMUNICATION_ACTIVE);

            // The tag item is registered with 10 as the last argument, where every other
            // registration passes GeneralCodes.S_OK.
            if (this.objAppletItemManager.fncRegisterViewAtAppletItem("tag", true, intViewHdl, ref intTempItemHandle, USR_TAG, 10) != GeneralCodes.S_OK)
            {
                //VFE uses DTM_tag.xml which is different parameter with 500FDN uses tag.xml.   So, we need to try register to VFE tag
                this.objAppletItemManager.fncRegisterViewAtAppletItem("TAG", true, intViewHdl, ref intTempItemHandle, USR_TAG, 10);
            }

            //Register all the sequence progress
            Register_Sequence_Progress();

            // Returns S_OK even when some registrations failed, because ViewHelper_Register does
            // not pass failures on.
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Updates a view's value if a desired Field Device Device (FDD) item value has been 
        /// updated by the applet.
        /// </summary>
        /// <param name="lAppletItemHandle">Applet item handle.</param>
        /// <param name="bShadowValue">Shadow value.</param>
        /// <param name="lStateInfo">State information.</param>
        /// <param name="lUserlong">The registered user parameter.</param>
        /// <returns>Returns the OK reply result, otherwise an appropriate error result.</returns>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            // A NullReferenceException anywhere in the dispatch is swallowed, for example when the
            // control reference was never set, and the method still returns S_OK.
            try
            {
                int intTemp = 0;
                GeneralCodes eGeneralCode = new GeneralCodes();
                switch (lUserlong)
                {
                    // Both the source and the lock notifications update only their own field and
                    // then call ChangeDataSource, which combines the two, so either may arrive
                    // first.
                    case USR_CURRENTSOURCE:
                        eGeneralCode = objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intDataSet);
                        if (eGeneralCode == GeneralCodes.S_OK)
                        {
                            ChangeDataSource();
                        }
                        break;

                    case USR_FDT_LOCKED:
                        eGeneralCode = objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref blnFDTLocked);
                        if (eGeneralCode == GeneralCodes.S_OK)
                        {
                            ChangeDataSource();
                        }
                        break;

                    // The role key is the strUserLevel prefix plus the level number, for example
                    // level 2 gives "DTGStatusBar_User_2", and it is pushed only when the level
                    // differs from the last one shown.
                    case USR_USERLEVEL:
                        eGeneralCode = objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intTemp);
                        if (this.intLastUserLevel != intTemp)
                        {
                            // When InvokeRequired is true, BeginInvoke queues the update onto the
                            // control's thread and returns without waiting; otherwise the property
                            // is set directly. Most cases below follow this same pattern.
                            if (objDtgStatusBar.InvokeRequired == true)
                            {
                                objDtgStatusBar.BeginInvoke(new DTGStatusBar.SetProgresBarUserRole(
                                    objDtgStatusBar.UpdateUserRole), new object[] { DTGConstants.strUserLevel + intTemp.ToString() });
                            }
                            else
                            {
                                objDtgStatusBar.UserRole = DTGConstants.strUserLevel + intTemp.ToString();
                            }
                            // Recorded right away, even though a queued BeginInvoke update may not
                            // have run yet.
                            this.intLastUserLevel = intTemp;
                        }
                        break;

                    case USR_MENUSTATE_CONNECT_STATUS:

                        eGeneralCode = objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intTemp);
                        if (eGeneralCode == GeneralCodes.S_OK)
                        {
                            bool blnIsCommSet = false;

                            // Tests the bit of value 2 in the menu-state value, so 3 or 2 sets the
                            // flag and 1 or 0 clears it.
                            if ((intTemp & 2) != 0)   // Cancel button Enabled
                            {
                                blnIsCommSet = true;
                            }
                            else
                            {
                                blnIsCommSet = false;
                            }

                            if (objDtgStatusBar.InvokeRequired == true)
                            {
                                objDtgStatusBar.BeginInvoke(new DTGStatusBar.SetProgresBarIsCommunicationSet(
                                    objDtgStatusBar.UpdateCommunicationSet), new object[] { blnIsCommSet });
                            }
                            else
                            {
                                objDtgStatusBar.IsCommunicationSet = blnIsCommSet;
                            }
                        }
                        break;

                    case USR_CONNECT_STATUS:
                    {
                        // The braces give this case its own scope for intOldTemp and
                        // eConnectState.
                        int intOldTemp = 0;
                        ConnectionState eConnectState = ConnectionState.Unknown;

                        eGeneralCode = objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intTemp);

                        if (eGeneralCode == GeneralCodes.S_OK)
                        {
                            eGeneralCode = objAppletItemManager.GetUIntOldValue(lAppletItemHandle, ref intOldTemp);

                            // A stored error cause with a value of 0 becomes
                            // Disconnected_Disturbed. Any other value is cast directly, so the
                            // item's numbering must match ConnectionState.
                            if (strCommErrCause.Length > 0 && intTemp == 0)
                            {
                                eConnectState = ConnectionState.Disconnected_Disturbed;
                            }
                            else
                            {
                                eConnectState = (ConnectionState)intTemp;
                            }
                        }
                        else
                        {
                            // A failed read still pushes Unknown to the control, which also
                            // triggers the reset below.
                            eConnectState = ConnectionState.Unknown;
                        }

                        if (objDtgStatusBar.InvokeRequired == true)
                        {
                            objDtgStatusBar.BeginInvoke(new DTGStatusBar.SetProgressBarConnectState(
                                objDtgStatusBar.CallUpdateConnectionState), new object[] { eConnectState });
                        }
                        else
                        {
                            objDtgStatusBar.ConnectionState = eConnectState;
                        }

                        // Any state other than Connected, Unknown included, clears the cached
                        // diagnosis to 0, shows diagnosis as deactivated and zeroes the progress
                        // bar. After a reconnect, the next diagnosis notification is pushed only
                        // if its value is non-zero.
                        if (eConnectState != ConnectionState.Connected)
                        {
                            this.intDiagnosisStatus = 0;
                            if (objDtgStatusBar.InvokeRequired == true)
                            {
                                objDtgStatusBar.BeginInvoke(new DTGStatusBar.SetProgressBarDeviceDiagnosisStatus(
                                    objDtgStatusBar.CallUpdateDeviceDignosisStatus), new object[] { DeviceDiagnosisStatus.DiagnosisDEActivated });

                                objDtgStatusBar.BeginInvoke(new DTGStatusBar.SetProgresBarValue(
                                    objDtgStatusBar.UpdateProgressValue), new object[] { 0 });
                            }
                            else
                            {

                                objDtgStatusBar.DeviceDiagnosisStatus = DeviceDiagnosisStatus.DiagnosisDEActivated;

                                objDtgStatusBar.ProgressBarValue = 0;
                            }
                        }
                    }
                        break;

                    case USR_DIAGNOSIS_DESCRIPTION:
                        // Embedded NUL characters are removed; a value that is empty afterwards
                        // leaves the existing tooltip text untouched. The text is assigned to the
                        // control field directly, without BeginInvoke.
                        string strTmp = string.Empty;
                        eGeneralCode = objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref strTmp);
                        if (eGeneralCode == GeneralCodes.S_OK)
                        {
                            strTmp = strTmp.Replace("\0", "");
                            if (strTmp.Length > 0)
                            {
                                objDtgStatusBar.strDeviceDiagnosisStatusTlText = strTmp;
                            }
                        }
                        break;

                    case USR_DIAGNOSIS_STATUS:
                        // Get the diagnosis status
                        eGeneralCode = objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intTemp);
                        // The raw value is cast to DeviceDiagnosisStatus and pushed only when it
                        // differs from the cached value, so repeated notifications of the same
                        // status cause no update.
                        if (eGeneralCode == GeneralCodes.S_OK)
                        {
                            if (intTemp != this.intDiagnosisStatus)
                            {
                                this.intDiagnosisStatus = intTemp;
                                if (objDtgStatusBar.InvokeRequired == true)
                                {
                                    objDtgStatusBar.BeginInvoke(new DTGStatusBar.SetProgressBarDeviceDiagnosisStatus(
                                        objDtgStatusBar.CallUpdateDeviceDignosisStatus), new object[] { (DeviceDiagnosisStatus)intTemp });
                                }
                                else
                                {
                                    objDtgStatusBar.DeviceDiagnosisStatus = (DeviceDiagnosisStatus)intTemp;
                                }
                            }
                        }
                        break;

                    case USR_FDT_MODIFIED_IN_DEVICE:
                        bool blnIsChangeDirectonDevice = false;
                        eGeneralCode = objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref blnIsChangeDirectonDevice);
                        if (eGeneralCode == GeneralCodes.S_OK)
                        {
                            // Assigned directly on the calling thread, without the InvokeRequired
                            // check used elsewhere.
                            objDtgStatusBar.ChangeDirectOnDevice = blnIsChangeDirectonDevice;
                        }
                        break;

                    case USR_COMM_ERR_CAUSE:
                        // Notifications whose state info has the bit of value 8 set are ignored
                        // here and in both sequence cases. NULs become spaces and the result is
                        // trimmed, so an all-NUL value clears the cause. The cause only affects
                        // connection notifications that arrive after it.
                        if ((lStateInfo & 8) == 0)
                        {
                            objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref this.strCommErrCause);
                            strCommErrCause = strCommErrCause.Replace('\0', ' ').Trim();
                        }
                        break;

                    case USR_PARAMETERS_MODIFIED:
                        bool blnIsModified = false;
                        InstanceDataSet instanceDataSet = InstanceDataSet.InitialDataSet;
                        eGeneralCode = objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref blnIsModified);
                        if (eGeneralCode == GeneralCodes.S_OK)
                        {
                            // A true value shows ValidModified and false returns to
                            // InitialDataSet; this case picks no other InstanceDataSet value.
                            if (blnIsModified)
                            {
                                instanceDataSet = InstanceDataSet.ValidModified;
                            }
                            else
                            {
                                instanceDataSet = InstanceDataSet.InitialDataSet;
                            }

                            if (objDtgStatusBar.InvokeRequired == true)
                            {
                                objDtgStatusBar.BeginInvoke(new DTGStatusBar.SetProgressBarInstanceDataSet(
                                    objDtgStatusBar.CallUpdateInstanceDataSet), new object[] { instanceDataSet });
                            }
                            else
                            {
                                objDtgStatusBar.InstanceDataSet = instanceDataSet;
                            }
                        }
                        break;

                    case USR_COMMUNICATION_ACTIVE:
                        bool blnCommunicationActive = false;
                        eGeneralCode = objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref blnCommunicationActive);
                        if (eGeneralCode == GeneralCodes.S_OK)
                        {
                            // Pushes the active flag through the same BeginInvoke-or-direct path
                            // as the other cases.
                            if (objDtgStatusBar.InvokeRequired == true)
                            {
                                objDtgStatusBar.BeginInvoke(new DTGStatusBar.SetProgressBarCommunicationActive(
                                    objDtgStatusBar.UpdateCommunicationActive), new object[] { blnCommunicationActive });
                            }
                            else
                            {
                                objDtgStatusBar.CommunicationActive = blnCommunicationActive;
                            }
                        }
                        break;

                    //Handling the sequence state
                    case USR_SEQUENCE_STATE:
                        // This item is registered only while a sequence runs, from the progress
                        // case below. A value that cannot be read stays -1 before the cast to
                        // Sequence.
                        if ((lStateInfo & 8) == 0)
                        {
                            int intCurrState = -1;
                            objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intCurrState);
                            Sequence eSeqState = (Sequence)intCurrState;
                            if (eSeqState == Sequence.SEQUENCE_STATE_READY)
                            {
                                // On READY the view unregisters from the state item and clears the
                                // flag, so the next run of a sequence can register again.
                                this.objAppletItemManager.fncUnRegisterViewAtAppletItem(this.intViewHdl, lAppletItemHandle, false);
                                blnSeqStateRegistered = false;
                                // The bar is reset only when the last progress read was the
                                // maximum. The queued path sends 0, while the direct path uses
                                // ProgressBarMinimum.
                                if (intCurrSeqProgress == objDtgStatusBar.ProgressBarMaximum)
                                {
                                    if (objDtgStatusBar.InvokeRequired)
                                    {
                                        objDtgStatusBar.BeginInvoke(new DTGStatusBar.SetProgresBarValue(objDtgStatusBar.UpdateProgressValue), new object[] { 0 });
                                    }
                                    else
                                    {
                                        objDtgStatusBar.ProgressBarValue = objDtgStatusBar.ProgressBarMinimum;
                                    }
                                }
                            }
                        }
                        break;

                    //Handle the Sequence Progess Change
                    case USR_SEQUENCE_PROGRESS:
                        {
                           
                            // Progress items are registered as "&&Sequence_Progress&&" followed by
                            // the sequence name, so stripping that prefix's length gives the name
                            // back. For example, "&&Sequence_Progress&&Calib" gives "Calib", and
                            // the control handle is then looked up for
                            // "&&Sequence_Control&&Calib".
                            if ((lStateInfo & 8) == 0)
                            {
                                string strAINameWithPath = string.Empty;
                                //Get the sequence name
                                eGeneralCode = objAppletItemManager.GetItemName(lAppletItemHandle, out strAINameWithPath);

                                if (eGeneralCode == GeneralCodes.S_OK)
                                {
                                    strAINameWithPath = strAINameWithPath.Substring("&&Sequence_Progress&&".Length);
                                    if (!strAINameWithPath.Equals(this.strCurSequence))
                                    {
                                        this.strCurSequence = strAINameWithPath;
                                        strAINameWithPath = "&&Sequence_Control&&" + this.strCurSequence;
                                        eGeneralCode = objAppletItemManager.GetItemHandle(strAINameWithPath, out intCurSeqCtrlItemHdl);
                                    }
                                }

                                // Captured before the new value is read so the two can be compared
                                // below.
                                int intShownProgressValue = objDtgStatusBar.ProgressBarValue;
                                // -1 when the read fails, as set in ViewGet_SequenceProgress.
                                intCurrSeqProgress = ViewGet_SequenceProgress(lAppletItemHandle);
                                
                                #region Sequence state registration
                                // Registers for the sequence's state item once, when progress lies
                                // strictly between 0 and 100, so 0, 100 and -1 never trigger it.
                                // The registration uses the name taken from the current
                                // notification.
                                if (!blnSeqStateRegistered && intCurrSeqProgress > 0 && intCurrSeqProgress < 100)
                                {
                                    int intResult = -1;
                                    blnSeqStateRegistered = true;
                                    strAINameWithPath = "&&Sequence_State&&" + this.strCurSequence;
                                    eGeneralCode = this.objAppletItemManager.fncRegisterViewAtAppletItem(
                                        strAINameWithPath, false, this.intViewHdl, ref intResult, USR_SEQUENCE_STATE, (short)GeneralCodes.S_OK);
                                }
                                #endregion

                                // At the maximum, the item's own previous value is compared
                                // instead of the shown value, so a maximum that was already
                                // reported is not pushed again. After a push, the notifying thread
                                // sleeps 100 ms.
                                if (intCurrSeqProgress == objDtgStatusBar.ProgressBarMaximum)
                                {
                                    objAppletItemManager.fncGetIntOldValue(lAppletItemHandle, ref intPrevProgressValue);
                                    if (intPrevProgressValue != intCurrSeqProgress)
                                    {
                                        if (objDtgStatusBar.InvokeRequired == true)
                                        {
                                            objDtgStatusBar.BeginInvoke(new DTGStatusBar.SetProgresBarValue(objDtgStatusBar.UpdateProgressValue), new object[] { intCurrSeqProgress });

                                        }
                                        else
                                        {
                                            objDtgStatusBar.ProgressBarValue = intCurrSeqProgress;
                                        }

                                        System.Threading.Thread.Sleep(100);
                                    }
                                }
                                else if (intShownProgressValue != intCurrSeqProgress)
                                {
                                    if (objDtgStatusBar.InvokeRequired == true)
                                    {
                                        objDtgStatusBar.BeginInvoke(new DTGStatusBar.SetProgresBarValue(objDtgStatusBar.UpdateProgressValue), new object[] { intCurrSeqProgress });
                                    }
                                    else
                                    {
                                        objDtgStatusBar.ProgressBarValue = intCurrSeqProgress;
                                    }
                                }

                            }
                        }
                        break;
                }
            }
            catch (NullReferenceException)
            {

            }
            // Every path returns S_OK, whether the notification was handled, ignored or ended by a
            // swallowed exception.
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Shows the view.
        /// </summary>
        /// <returns>Result.</returns>
        ViewResult IView.Show()
        {
            // Returns S_OK and does nothing; the same holds for Hide and Destroy below.
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Hides the view.
        /// </summary>
        /// <returns>Result.</returns>
        ViewResult IView.Hide()
        {
            // Returns S_OK without changing the control.
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Destroys the view.
        /// </summary>
        /// <returns>Result.</returns>
        ViewResult IView.Destroy()
        {
            // Does not unregister anything; unregistration goes through UnRegisterControlItem.
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Handling the abort functionality for the sequence.
        /// </summary>
        internal void CancelSequence()
        {
            // Any previous CM instance is destroyed and re-initialised for strCurSequence, the
            // sequence named by the most recent progress notification, before the abort is written
            // to intCurSeqCtrlItemHdl.
            objCM.Instance_Destroy();
            GeneralCodes eResult = objCM.Initialize(this.objAppletItemManager, this.strCurSequence, "", false);
            objCM.Enabled = true;

            // Each call adds another handler; objCM_RecordError removes one handler each time the
            // event is raised.
            objCM.RecordError += new EventHandler<CMRecordErrorEventArgs>(objCM_RecordError);
            if (eResult == GeneralCodes.S_OK)
            {
                #region Begin - Sequence handling
                // 2 requests the sequence abort
                GeneralCodes iResult = this.objAppletItemManager.PutUIntValue(intCurSeqCtrlItemHdl, 2, false);
                #endregion End - Sequence handling

                // A failed abort write is traced with the sequence name and the result code.
                if (iResult != GeneralCodes.S_OK)
                {
                    DTGStatusBar.objDebugger.DTGTraceMessage(objDtgStatusBar.Name, Severity.Error, "Error Cancelling Sequence " + this.strCurSequence + " Reason: " + iResult.ToString());
                    return;
                }
            }
            else
            {
                // When CM initialisation fails, no abort value is written and only the trace is
                // made.
                DTGStatusBar.objDebugger.DTGTraceMessage(objDtgStatusBar.Name, Severity.Error, "Error Cancelling Sequence " + this.strCurSequence + " Reason: " +  eResult.ToString());
            }
        }

        /// <summary>
        /// Register the status bar with Applet framework.
        /// </summary>
        /// <param name="clsAppletItemManager">Applet item manager class.</param>
        internal GeneralCodes RegisterControlItem(IAppletItemManager clsAppletItemManager)
        {
            // The manager is stored before the view registers, so UnRegisterControlItem can use it
            // later.
            objAppletItemManager = clsAppletItemManager;
            return objAppletItemManager.fncRegisterView(this);
        }

        /// <summary>
        /// Unregister the status bar with Applet Manager.
        /// </summary>
        internal GeneralCodes UnRegisterControlItem()
        {
            // Returns E_FAIL when no manager was ever stored.
            if (this.objAppletItemManager != null)
            {
                return this.objAppletItemManager.fncUnRegisterView(this);
            }
            return GeneralCodes.E_FAIL;
        }

        /// <summary>
        /// Register the sequence progress handle with applet
        /// </summary>
        private void Register_Sequence_Progress()
        {
            // Names come from the DD manager's "SEQUENCE" entries unless the control provides its
            // own list. Each name then gets its progress item registered. The handle variable is
            // used both for enumeration and as the registration out value.
            int intSeqProgressHdl = 0;
            int count = 0;
            bool blnBulitInSeqFound = false;
            // When a custom list is in use but SequenceObjects is empty, no names are gathered and
            // intSequenceCount keeps its earlier value.
            if (!objDtgStatusBar.CustomSequenceRegiser)
            {
                var clsDDManag = objAppletItemManager.DDManagInst;

                //Get the total sequence count
                GeneralCodes eGeneralCode = clsDDManag.NumberOfEntries("SEQUENCE", out intSequenceCount);

                // If the entry count cannot be read, the count becomes 0 and nothing is
                // registered.
                if (eGeneralCode == GeneralCodes.S_OK)
                {
                    //Get the first Sequence handle
                    eGeneralCode = clsDDManag.GetFirstEntryHandle("SEQUENCE", out intSeqProgressHdl);
                    if (eGeneralCode == GeneralCodes.S_OK)
                    {
                        //Store the sequece name in strign array
                        this.arrSequenceNames = new string[intSequenceCount];
                        // A name that cannot be read is blanked and its slot goes to the next
                        // name read; the count is lowered and the array is marked for trimming.
                        eGeneralCode = clsDDManag.GetEntryName(intSeqProgressHdl, out this.arrSequenceNames[count]);

                        //Remove all the Fault Method related handling
                        if (eGeneralCode != GeneralCodes.S_OK)
                        {
                            this.arrSequenceNames[count--] = string.Empty;
                            intSequenceCount--;
                            blnBulitInSeqFound = true;
                        }

                        //While there is still entries left, continue to loop
                        //NOTE: The DDM manager numbering scheme can somtimes not reconcile with the actual number of names returned, hence the check if "GetEntryName" is valid
                        while (count < (intSequenceCount - 1))
                        {
                            //Get the next sequence handle
                            eGeneralCode = clsDDManag.GetNextEntryHandle(ref intSeqProgressHdl);

                            // If GetNextEntryHandle fails, no entry is left: the count is lowered
                            // to the names read so far, which ends the loop.
                            if (eGeneralCode == GeneralCodes.S_OK)
                            {
                                //Increment the array count and store the sequence name
                                eGeneralCode = clsDDManag.GetEntryName(intSeqProgressHdl, out arrSequenceNames[++count]);
                                // Worked case: 4 entries reported, with names A, an unreadable
                                // one, B and C. A goes to slot 0, the failure blanks slot 1 and
                                // lowers the total to 3, then B takes slot 1 and C slot 2, and the
                                // loop ends at count 2 with a total of 3.
                                if (eGeneralCode != GeneralCodes.S_OK)
                                {
                                    //Go back one step for the array counter to be aligned with the intSequenceCount
                                    count--;

                                    this.arrSequenceNames[count + 1] = string.Empty;
                                    intSequenceCount--;
                                    blnBulitInSeqFound = true;
                                }
                            }
                            else
                            {
                                intSequenceCount = count + 1;
                            }
                        }
                    }
                    else
                    {
                        // Without a first entry handle there is nothing to enumerate, so no
                        // progress items are registered.
                        this.intSequenceCount = 0;
                    }
                }
                else
                {
                    this.intSequenceCount = 0;
                }
            }
            else if (objDtgStatusBar.SequenceObjects.Length > 0)
            {
                // The control's array is used as given, and its length becomes the count.
                this.arrSequenceNames = objDtgStatusBar.SequenceObjects;
                intSequenceCount = arrSequenceNames.Length;
            }

            if (intSequenceCount > 0)
            {
                // The array is cut to the first intSequenceCount names only after a name failure.
                // When enumeration stops early without one, trailing null slots stay, but the loop
                // below stops at intSequenceCount.
                if (blnBulitInSeqFound == true)
                {
                    string[] arrWithbuiltIn7All = (string[])this.arrSequenceNames.Clone();
                    this.arrSequenceNames = new string[intSequenceCount];
                    Array.Copy(arrWithbuiltIn7All, this.arrSequenceNames, intSequenceCount);
                }

                string strAINameWithPath = string.Empty;
                count = 0;
                while (count < intSequenceCount)
                {
                    // Every progress item shares one user code, so NotifyChanged recovers the
                    // sequence from the item name instead.
                    strAINameWithPath = "&&Sequence_Progress&&" + this.arrSequenceNames[count];
                    ViewHelper_Register(strAINameWithPath, ref intSeqProgressHdl, USR_SEQUENCE_PROGRESS);
                    count++;
                }
            }
        }


        /// <summary>
        /// Helper function to call function registers the View in the AppletItemMapping.
        /// Registration not succesful is OK because not available items (such as alarms)
        /// are still reported if they become available later on.
        /// </summary>
        /// <param name="strAppletItemName">Applet item name.</param>
        /// <param name="intHandle">Item handle.</param>
        /// <param name="UserDefinedHdl">Registered user parameter.</param>
        private void ViewHelper_Register(string strAppletItemName, ref int intHandle, int UserDefinedHdl)
        {
            // On failure the handle is set to -1; the callers shown here do not read it
            // afterwards.
            if (objAppletItemManager.fncRegisterViewAtAppletItem(strAppletItemName, false, intViewHdl, ref intHandle, UserDefinedHdl, (short)GeneralCodes.S_OK) != GeneralCodes.S_OK)
            {
                intHandle = -1;
            }
        }

        /// <summary>
        /// Gets Sequence Progress value.
        /// </summary>
        /// <param name="SeqProgressHdl">Sequence item Handle</param>
        /// <returns>Sequence Progress Value</returns>
        private int ViewGet_SequenceProgress(int SeqProgressHdl)
        {
            int intPercentage = 0;

            // A failed read returns -1. The progress case then neither registers a state item nor
            // treats the value as the maximum.
            if (objAppletItemManager.fncGetIntValue(SeqProgressHdl, ref intPercentage) != GeneralCodes.S_OK)
            {
                intPercentage = -1;  // means Down or errors.
            }

            return intPercentage;
        }

        /// <summary>
        /// Changes the data source.
        /// </summary>
        private void ChangeDataSource()
        {
            DataSource dataSource = DataSource.InitialDataSet;
            // 0 maps to InitialDataSet and ignores the lock flag, 1 maps to DataSet or
            // DataSet_Locked, and 2 maps to Device or Device_Locked. Any other value keeps
            // InitialDataSet. For example, a source of 2 with the lock set shows Device_Locked.
            switch (this.intDataSet)
            {
                case 0: dataSource = DataSource.InitialDataSet;
                    break;

                case 1:
                    if (this.blnFDTLocked)
                    {
                        dataSource = DataSource.DataSet_Locked;
                    }
                    else
                    {
                        dataSource = DataSource.DataSet;
                    }
                    break;

                case 2: 
                    if (this.blnFDTLocked)
                    {
                        dataSource = DataSource.Device_Locked;
                    }
                    else
                    {
                        dataSource = DataSource.Device;
                    }
                    break;
            }

            // Queued onto the control's thread when needed, like the other updates.
            if (objDtgStatusBar.InvokeRequired == true)
            {
                objDtgStatusBar.BeginInvoke(new DTGStatusBar.SetProgressBarDataSetStatus(
                    objDtgStatusBar.UpdateDataSetStatus), new object[] { dataSource });
            }
            else
            {
                objDtgStatusBar.DataSetSource = dataSource;
            }
        }

        /// <summary>
        /// Handle the record error event.
        /// </summary>
        /// <param name="sender">Reference to the sender object.</param>
        /// <param name="e">Instance of <c>CMRecordErrorEventArgs type.</c></param>
        private void objCM_RecordError(object sender, CMRecordErrorEventArgs e)
        {
            // The handler detaches itself on the first error raised and does not read the event
            // arguments.
            this.objCM.RecordError -= new EventHandler<CMRecordErrorEventArgs>(objCM_RecordError);
        }
        #endregion
    }
}
