/*
 * Runs one frame-initiated device operation at a time: download, upload, single-item read or
 * write, a forced named sequence, or a hardware scan. Each entry point records the caller's invoke
 * id and which completion to report, then calls Xload. Xload creates and registers a sequence
 * object, takes the EWAR lock count for write-type functions, and connects the device if needed.
 * When the device is already connected the work starts at once; otherwise Connect_Done_Callback
 * starts it with the stored function and sequence names. Sequence completion, connect failure and
 * start failure all end in Respond, which clears the work stack, calls the matching dispatcher
 * finish handler and destroys the request objects.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;
using DRAVEVIO.DTM500.Library;


namespace GaldeFen
{
    /// <summary>
    /// Starts and supervises the function sequences of a communication module.
    /// </summary>
    internal sealed class clsSequenceManager
    {
        #region WorkStack

        /// <summary>
        /// Shared singletons for tracing and for the applet, event manager and dialog helpers;
        /// Instance_Destroy nulls both.
        /// </summary>
        private Debugging objDebugging = Debugging.GetInstance;
        private Publics objPublics = Publics.Instance;

        /// <summary>
        /// Dispatcher that receives every finish event and owns the EWAR counter. It must be set
        /// through TkDispatcher before any request, since every start and respond path dereferences
        /// it.
        /// </summary>
        private clsTkDispatcher objClsTkDispatcher;
        /// <summary>
        /// Sequence object of the running request; created in Xload, aborted by CancelAction and
        /// destroyed by Respond or Instance_Destroy_Internally.
        /// </summary>
        private clsFunctionSequence objSequence;
        /// <summary>
        /// Connect object of the running request; it exists only once Xload has passed the sequence
        /// registration and the lock step.
        /// </summary>
        private clsFunctionConnect objConnect;
        /// <summary>
        /// Ident document returned by the hardware scan, or empty after a failed scan; it is set
        /// before the scan's finish handler is called.
        /// </summary>
        internal String strHardwareIdentificationResult;

        /// <summary>
        /// Chooses which dispatcher finish handler Respond calls; each start method sets it before
        /// calling Xload.
        /// </summary>
        private SeqRespEventSelector enmResponseEvent = SeqRespEventSelector.None;
        /// <summary>
        /// Busy flag and id of the running request. Empty means idle, and every start method
        /// refuses to start while it holds a value.
        /// </summary>
        private string strInvokeId = String.Empty;
        /// <summary>
        /// Function and sequence names kept for the deferred start after an asynchronous connect;
        /// they are set only on that path.
        /// </summary>
        private string strFunctionName = String.Empty;
        private string strSequenceName = String.Empty;
        /// <summary>
        /// Connection state captured when the request's connect object was registered.
        /// CONNECT_STATE_CONNECTED means the link was already open, so neither Respond nor
        /// CancelAction disconnects it.
        /// </summary>
        private DRAVEVIO.DTM500.Library.RecordState objConnectState;
        #endregion

        /// <summary>
        /// Completion kinds; each value other than None maps to one dispatcher finish handler in
        /// Respond.
        /// </summary>
        private enum SeqRespEventSelector : int
        {
            None = 0,
            RespUploadFinished = 1,
            RespDownloadFinished = 2,
            RespSingleDeviceReadFinished = 3,
            RespSingleDeviceWriteFinished = 4,
            RespHardwareIdentification = 5,
            RespNormalSequence = 6,
        }

        #region FDT Interfaces

        #region IDtmOnlineParameterHelper

        /// <summary>A reference to the instance of the Token Dispatcher class.</summary>
        internal clsTkDispatcher TkDispatcher
        {
            // Write-only: there is no getter, so the dispatcher is read only through the field.
            set { objClsTkDispatcher = value; }
        }


        /// <summary>Get the current running InvokeId.</summary>
        internal string InvokeId
        {
            // Empty while no request runs.
            get { return strInvokeId; }
        }

        #endregion

        #region IDtmOnlineParameter

        /// <summary>
        /// Starts a download to the device and returns the caller's invoke id with "True" or
        /// "False". "True" means only that the sequence or its connect was started; the outcome
        /// arrives later through the download finished handler. If another request is running, it
        /// returns "False" without touching the work stack.
        /// </summary>
        internal string[] IDtmOnlineParameter_DownloadRequest(string InvokeId, string ParameterPath)
        {
            bool bolContinue = false;
            string[] strResult = new string[2];

            // The id and event are stored before Xload because Xload may answer synchronously
            // through Respond, which reads both.
            if (strInvokeId.Equals(""))
            {
                // Save values to work stack
                strInvokeId = InvokeId;
                enmResponseEvent = SeqRespEventSelector.RespDownloadFinished;

                // Start download sequence
                bolContinue = IDtmOnlineParameterHelper_Xload("SAVETODEVICE", "");

                // On failure reset work stack
                if (!bolContinue)
                {
                    strInvokeId = "";
                    enmResponseEvent = SeqRespEventSelector.None;
                }
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmOnlineParameter::DownloadRequest: Another " + "sequence started by frame application is already running");

            // The caller's id is returned even when the request was refused, so the frame can
            // match the answer.
            strResult[0] = InvokeId;
            strResult[1] = bolContinue.ToString();

            return strResult;
        }

        /// <summary>
        /// Upload counterpart of the download request; the result arrives through the upload
        /// finished handler. For uploads, Xload neither checks nor increments the EWAR count.
        /// </summary>
        internal string[] IDtmOnlineParameter_UploadRequest(string InvokeId, string ParameterPath)
        {
            bool bolContinue = false;
            string[] strResult = new string[2];

            if (strInvokeId.Equals(""))
            {
                // Save values to work stack
                strInvokeId = InvokeId;
                enmResponseEvent = SeqRespEventSelector.RespUploadFinished;

                // Start upload sequence
                bolContinue = IDtmOnlineParameterHelper_Xload("LOADFROMDEVICE", "");

                // On failure reset work stack
                if (!bolContinue)
                {
                    strInvokeId = "";
                    enmResponseEvent = SeqRespEventSelector.None;
                }
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmOnlineParameter::UploadRequest: Another sequence started by frame application is already running");

            strResult[0] = InvokeId;
            strResult[1] = bolContinue.ToString();

            return strResult;
        }

        /// <summary>
        /// Cancels the running request when the id matches, case-insensitively. It closes a
        /// connection only if this request opened it, aborts the sequence, returns the EWAR count
        /// and clears the busy flag. Returns true on a match and false otherwise; the event manager
        /// is told OnDone in both cases.
        /// </summary>
        internal bool IDtmOnlineParameter_CancelAction(string InvokeId)
        {
            bool bolContinue = false;

            // With no request running, an empty id matches the empty busy flag, so the call
            // returns true and does nothing else.
            if (InvokeId.Equals(strInvokeId, StringComparison.InvariantCultureIgnoreCase))
            {
                if (objConnect != null)
                {
                    // Disconnect only if not connected when the sequence started
                    if (objConnectState != DRAVEVIO.DTM500.Library.RecordState.CONNECT_STATE_CONNECTED)
                    {
                        objConnect.Disconnect();
                        if (objConnect != null) objConnect.Instance_Destroy();
                        objConnect = null;
                    }
                }

                // The busy flag is cleared only inside this branch; a matching cancel with no
                // sequence object leaves it set.
                if (objSequence != null)
                {
                    // Determine if it was an upload not a download
                    bool bolUpload = objSequence.SequenceName.Equals("Upload", StringComparison.InvariantCultureIgnoreCase);

                    // Abort sequence
                    objSequence.Abort();
                    objClsTkDispatcher.DtmEvent_OnProgress(100, "Aborting Sequence...");

                    // Xload does not increment the count for an upload, so an upload decrements
                    // only when the count is zero or less; other sequences decrement
                    // unconditionally.
                    if (bolUpload)
                    {
                        if (objClsTkDispatcher.objEWAR.CurrentEWARValue <= 0)
                            objClsTkDispatcher.objEWAR.DecrementEWAR("Cancel Sequence - Upload");
                    }
                    else
                        objClsTkDispatcher.objEWAR.DecrementEWAR("Cancel Sequence");
                    objSequence = null;

                    strInvokeId = "";
                }
                bolContinue = true;
            }
            else
            {
                // Report the error here
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmOnlineParameter::CancelAction: ");
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Invoke ID mismatch!");
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Requested Invoke Id:" + InvokeId);
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Current   Invoke Id:" + strInvokeId);
            }

            // Uncheck last display update 
            objPublics.objEventManager.OnDone();

            return bolContinue;
        }

        /// <summary>
        /// Starts a named sequence through FNCFORCESEQUENCE; an empty name fails in the start
        /// helper with E_INVALIDARG. Any exception is traced, and the result array is returned as
        /// built so far, so its entries may still be null.
        /// </summary>
        internal string[] IDtmOnlineParameter_StartSequenceRequest(string InvokeId, string SequenceName)
        {
            bool bolContinue = false;
            string[] strResult = new string[2];
            try
            {
                if (strInvokeId.Equals(""))
                {
                    // Save values to work stack
                    strInvokeId = InvokeId;
                    enmResponseEvent = SeqRespEventSelector.RespNormalSequence;

                    // Start sequence
                    // Work Stack strFunctionName and strSequenceName are updated in this call.
                    bolContinue = IDtmOnlineParameterHelper_Xload("FNCFORCESEQUENCE", SequenceName);

                    // On failure reset work stack
                    if (!bolContinue)
                    {
                        strInvokeId = "";
                        enmResponseEvent = SeqRespEventSelector.None;
                    }
                }
                else
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                        "IDtmOnlineParameter::StartSequenceRequest: Another sequence started by FDTManager is already running");
                }

                strResult[0] = InvokeId;
                strResult[1] = bolContinue.ToString();

                return strResult;
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, not the exception message.
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Exception in  IDtmOnlineParameter_StartSequenceRequest " + ex.StackTrace);
                return strResult;
            }
        }
        #endregion

        #region IDtmSingleDeviceDataAccess

        /// <summary>
        /// Returns the single-device item list as XML text, with no busy-flag check. The file path
        /// comes from a private FDT variable. Its install-path token is expanded, the file is
        /// loaded into the dispatcher's shared document and its OuterXml is returned. An unset
        /// variable, an empty path or a missing file gives an empty second entry.
        /// </summary>
        internal string[] IDtmSingleDeviceDataAccess_ItemListRequest(string InvokeId, string ItemSelectionList)
        {
            string strDataFile= string.Empty;
            string[] strResult = new string[2];
            strResult[0] = InvokeId;
            strResult[1] = "";

            //Gives the file name of the singleDataaccess
            if (objClsTkDispatcher.DataManagerInstance.XML_FdtVariable_Read("&&private_Wrapper&&SingleDeviceDataAccessfile", ref strDataFile))
            {
                // Example: a stored path "$InstalledPath$\Items.xml" becomes the installation
                // root's full path followed directly by "Items.xml".
                DirectoryInfo DirInfo = new DirectoryInfo(objPublics.objDlg.GetInstallationRoot);
                // Replaces the install-path token with the installation folder's full path.
                strDataFile = strDataFile.Replace("$InstalledPath$\\", DirInfo.FullName);

                if (!strDataFile.Equals(string.Empty))
                {
                    if (File.Exists(strDataFile))
                    {
                        objClsTkDispatcher.objXmlDocSingleDeviceDataAccessInfo = new XmlDocument();
                        objClsTkDispatcher.objXmlDocSingleDeviceDataAccessInfo.Load(strDataFile);
                        strResult[1] = objClsTkDispatcher.objXmlDocSingleDeviceDataAccessInfo.OuterXml;
                    }
                }
            }

            return strResult;
        }

        /// <summary>
        /// Starts a single-item read, run as an upload with the applet's single-access mode set to
        /// Device_Read; the result arrives through the single-device read finished handler.
        /// </summary>
        internal string[] IDtmSingleDeviceDataAccess_ReadRequest(string InvokeId, string ParameterPath)
        {
            bool bolContinue = false;
            string[] strResult = new string[2];

            if (strInvokeId.Equals(""))
            {
                // Save values to work stack
                strInvokeId = InvokeId;
                enmResponseEvent = SeqRespEventSelector.RespSingleDeviceReadFinished;

                // Start read sequence
                bolContinue = IDtmOnlineParameterHelper_Xload("DIRECT_LOADFROMDEVICE", "");

                // On failure reset work stack
                if (!bolContinue)
                {
                    strInvokeId = "";
                    enmResponseEvent = SeqRespEventSelector.None;
                }
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess::ReadRequest: Another sequence started by frame application is already running");

            strResult[0] = InvokeId;
            strResult[1] = bolContinue.ToString();

            return strResult;
        }

        /// <summary>
        /// Starts a single-item write, run as a download after the dispatcher prepares the data
        /// record; the result arrives through the write finished handler as a SequenceResult.
        /// </summary>
        internal string[] IDtmSingleDeviceDataAccess_WriteRequest(string InvokeId, string ParameterPath)
        {
            bool bolContinue = false;
            string[] strResult = new string[2];

            if (strInvokeId.Equals(""))
            {
                // Save values to work stack
                strInvokeId = InvokeId;
                enmResponseEvent = SeqRespEventSelector.RespSingleDeviceWriteFinished;

                // Start write sequence
                bolContinue = IDtmOnlineParameterHelper_Xload("DIRECT_SAVETODEVICE", "");

                // On failure reset work stack
                if (!bolContinue)
                {
                    strInvokeId = "";
                    enmResponseEvent = SeqRespEventSelector.None;
                }
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess::WriteRequest: Another sequence started by frame application is already running");

            strResult[0] = InvokeId;
            strResult[1] = bolContinue.ToString();

            return strResult;
        }
        #endregion
        #region IDtmHardwareIdentification

        /// <summary>
        /// Starts a hardware scan. Once connected, the scan is answered inside the start helper: on
        /// success, strHardwareIdentificationResult holds the ident document before the finish
        /// handler runs. Returns only whether the start succeeded, with no invoke-id array.
        /// </summary>
        internal bool IDtmHardwareIdentification_ScanHardwareRequest(String InvokeId, String Request)
        {
            bool bolContinue = false;

            if (strInvokeId.Equals(""))
            {
                // Save values to work stack
                strInvokeId = InvokeId;
                enmResponseEvent = SeqRespEventSelector.RespHardwareIdentification;

                // Start hardware scan
                bolContinue = IDtmOnlineParameterHelper_Xload("READFROMCSERVER", "");

                // On failure reset work stack
                if (!bolContinue)
                {
                    strInvokeId = "";
                    enmResponseEvent = SeqRespEventSelector.None;
                }
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmHardwareIdentification_ScanHardwareRequest::ReadRequest: Another sequence started by frame application is already running");

            return bolContinue;
        }

        #endregion

        #region Destruction

        /// <summary>
        /// Final teardown. Besides the request objects, it drops the dispatcher and the singletons,
        /// so no method may be called afterwards.
        /// </summary>
        internal void Instance_Destroy()
        {
            // Clear references
            if (objSequence != null) objSequence.Instance_Destroy();
            if (objConnect != null) objConnect.Instance_Destroy();
            
            objSequence = null;
            objConnect = null;
            objClsTkDispatcher = null;
            objDebugging = null;
            objPublics = null;
        }

        /// <summary>
        /// Releases only the request objects after a failed start. The dispatcher and singletons
        /// are kept, so the manager can accept the next request.
        /// </summary>
        private void Instance_Destroy_Internally()
        {
            // Clear references
            if (objSequence != null) objSequence.Instance_Destroy();
            if (objConnect != null) objConnect.Instance_Destroy();

            objSequence = null;
            objConnect = null;
        }
        #endregion

        #endregion

        #region IDtmOnlineParameterHelper
        /// <summary>
        /// Only one request runs at a time, and strInvokeId is the busy flag. It is copied and
        /// cleared before the frame is notified, so a new request issued from inside a frame
        /// callback is accepted; the request's sequence and connect objects are taken over the
        /// same way, so the clean-up below does not release the new request's ones.
        /// </summary>
        private void IDtmOnlineParameterHelper_Respond(bool blnSuccess)
        {
            // The locals shadow the fields, so from here on the unqualified names refer to the
            // captured request, not to the fields.
            string strInvokeId;
            // Save work stack
            strInvokeId = this.strInvokeId;
            clsFunctionSequence objSequence = this.objSequence;
            clsFunctionConnect objConnect = this.objConnect;
            DRAVEVIO.DTM500.Library.RecordState objConnectState = this.objConnectState;
            // Reset work stack
            this.strInvokeId = "";
            this.objSequence = null;
            this.objConnect = null;

            // Determine the correct response
            switch (enmResponseEvent)
            {
                case SeqRespEventSelector.RespDownloadFinished:  // Download complete
                    objClsTkDispatcher.privMgrSequence_OnDownloadFinished(strInvokeId, blnSuccess);
                    // Download and upload close a connection only if this manager opened it; a
                    // request answered before its connect object exists opened none.
                    // enmResponseEvent is reset only on that branch.
                    if (objConnect != null && objConnectState!= DRAVEVIO.DTM500.Library.RecordState.CONNECT_STATE_CONNECTED) //Disconnect only if not connected when sequence starts
                    {
                        enmResponseEvent = SeqRespEventSelector.None;
                        objConnect.Disconnect();
                    }
                    break;
                case SeqRespEventSelector.RespUploadFinished:    // Upload complete
                    objClsTkDispatcher.privMgrSequence_OnUploadFinished(strInvokeId, blnSuccess);
                    if (objConnect != null && objConnectState != DRAVEVIO.DTM500.Library.RecordState.CONNECT_STATE_CONNECTED) //Disconnect only if not connected when sequence starts
                    {
                        enmResponseEvent = SeqRespEventSelector.None;
                        objConnect.Disconnect();
                    }
                    break;
                case SeqRespEventSelector.RespSingleDeviceReadFinished: // Read single device data
                    objClsTkDispatcher.privMgrSequence_OnSingleDeviceDataReadFinished(strInvokeId, blnSuccess);
                    break;
				case SeqRespEventSelector.RespSingleDeviceWriteFinished:// Write single device data
                    // Write completion is reported as a SequenceResult: True or False here. Xload
                    // reports DatasetLock_Failed directly when the write cannot start.
                    SequenceResult SeqResult = (blnSuccess ? SequenceResult.True : SequenceResult.False);
                    objClsTkDispatcher.privMgrSequence_OnSingleDeviceDataWriteFinished(strInvokeId, SeqResult);
                    break;
                case SeqRespEventSelector.RespHardwareIdentification:   // Device Identification completed
                    objClsTkDispatcher.privMgrSequence_OnHardwareIdentificationFinished(strInvokeId, blnSuccess);
                    break;
                case SeqRespEventSelector.RespNormalSequence:                  // Normal sequence complete
                    objClsTkDispatcher.privMgrSequence_OnNormalSequenceFinished(strInvokeId, blnSuccess);
                    break;
            }

            // Clean up
            if (objSequence != null)
            {
                // Destroyed only after the finish handler has returned, so the objects are still
                // intact while it runs.
                objSequence.Instance_Destroy();
                objSequence = null;
            }
            if (objConnect != null)
            {
                objConnect.Instance_Destroy();
                objConnect = null;
            }
        }

        /// <summary>
        /// Starts the work named by strFunctionName on the sequence object created earlier and
        /// returns S_OK on a successful start. The final result comes later via
        /// Sequence_Done_Callback, except for READFROMCSERVER, which answers before returning.
        /// Unknown names give E_FAIL.
        /// </summary>
        private GeneralCodes IDtmOnlineParameterHelper_StartSequence(string strFunctionName, string strSequenceName)
        {
            // Do initialisations here
            GeneralCodes intError = GeneralCodes.E_FAIL;

            switch (strFunctionName)
            {
                // Reuses the sequence object from Xload; a new one is created and wired to
                // Sequence_Done_Callback only when the field is null.
                case "FNCFORCESEQUENCE":
                    // Write back the sequence names
                    if (strSequenceName != "")
                    {
                        // Run the sequence
                        if (objSequence == null)
                        {
                            objSequence = new clsFunctionSequence();
                            objSequence.TkDispatcher = objClsTkDispatcher;
                            objSequence.FunctionSequence_Done += Sequence_Done_Callback;
                        }

                        intError = objSequence.ForceSequence(strSequenceName);
                    }
                    else
                        intError = GeneralCodes.E_INVALIDARG;

                    break;
                case "STARTSEQUENCE":
                    if (strSequenceName != "")
                        intError = objSequence.StartSequence(strSequenceName);
                    else
                        intError = GeneralCodes.E_INVALIDARG;
                    break;
                case "LOADFROMDEVICE":
                    intError = objSequence.Upload();
                    break;
                case "SAVETODEVICE":
                    intError = objSequence.Download();
                    break;
                case "DIRECT_LOADFROMDEVICE":
                    // Set mode
                    objPublics.objApplet.ActiveSingleDataAccess = SingleDataAccessType.Device_Read;

                    // Start the sequence
                    intError = objSequence.Upload();
                    break;
                case "DIRECT_SAVETODEVICE":
                    // Set mode
                    objPublics.objApplet.ActiveSingleDataAccess = SingleDataAccessType.Device_Write;

                    // Prepare DTM DataRecord for downloading
                    if (objClsTkDispatcher.Perform_DirectSaveToDevice())
                    {
                        // Start the sequence
                        intError = objSequence.Download();
                    }
                    else
                    {
                        // The mode is set back to None, so a failed preparation leaves no
                        // single-write mode behind.
                        objPublics.objApplet.ActiveSingleDataAccess = SingleDataAccessType.None;
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, " StartAlwaysView.VerifyDatasetandUpdateforSingleDataAccess failed during " + strFunctionName);
                        intError = GeneralCodes.E_FAIL;
                    }
                    break;
                // The scan runs no sequence: it fetches the ident document from the dispatcher and
                // answers the frame here, so the request is finished before this method returns.
                case "READFROMCSERVER":
                    string strIdent = "";
                    intError = objClsTkDispatcher.GetFDTHardwareScanIdentDoc(ref strIdent);
                    if (intError == GeneralCodes.S_OK)
                    {
                        strHardwareIdentificationResult = strIdent;

                        // Set work stack internally
                        IDtmOnlineParameterHelper_Respond(true);
                    }
                    else
                    {
                        strHardwareIdentificationResult = "";
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Failure on privMgrCServer.GetFDTHardwareScanIdentDocument" + intError.ToString());
                        // intError is forced to E_FAIL, so Xload sees a failed start whatever code
                        // the dispatcher returned.
                        IDtmOnlineParameterHelper_Respond(false);
                        intError = GeneralCodes.E_FAIL;
                    }
                    break;
                default:
                    intError = GeneralCodes.E_FAIL;
                    break;
            }

            return intError;
        }
        #endregion

        #region IDtmOnlineParameterHelper

        /// <summary>
        /// Common start path for every request. The write-type functions SAVETODEVICE and
        /// DIRECT_SAVETODEVICE require the EWAR count to be zero or more and increment it; the
        /// others bypass both steps. It then registers the sequence and connect objects as views
        /// and either starts at once or connects first. Returns true when the work was started or
        /// deferred to the connect callback. On false, the frame has already been answered and the
        /// request objects are released.
        /// </summary>
        bool IDtmOnlineParameterHelper_Xload(string FunctionName, string SequenceName)
        {
            bool returnValue = false;
            bool G_EWAR_Status=false;
            bool bolEwarIncremented = false;

            // Example: READFROMCSERVER gives true without reading the count; SAVETODEVICE with a
            // count of -1 gives false and goes straight to the error report below.
            if( FunctionName == "DIRECT_LOADFROMDEVICE" || FunctionName == "READFROMCSERVER" || FunctionName == "LOADFROMDEVICE" || FunctionName == "FNCFORCESEQUENCE")
                G_EWAR_Status=true;
            else
                G_EWAR_Status=(objClsTkDispatcher.objEWAR.CurrentEWARValue >= 0);   // this app is master

            if (G_EWAR_Status)
            {
                // Register function sequence as a view
                objSequence = new clsFunctionSequence();
                objSequence.TkDispatcher = objClsTkDispatcher;
                objSequence.FunctionSequence_Done += Sequence_Done_Callback;

                // If registration fails, bolEwarIncremented stays false, so the error block below
                // answers the frame.
                if (GeneralCodes.S_OK == objPublics.objApplet.AppletItemManagerInstance.fncRegisterView(objSequence))
                {
                    if (FunctionName.Equals("SAVETODEVICE"))
                    {
                        // Status values above Valid count as unusable for a download. The frame is
                        // answered here and the method returns early, before any EWAR increment.
                        if (objSequence.DataSetStatus > (int)DRAVEVIO.DTM500.Library.DatasetStatus.Valid)
                        {
                            // Dataset is invalid for downloading
                            objClsTkDispatcher.Throw_ErrorMessage_to_FrameApp("IDtmOnlineParameterHelper_Xload failed for : " + FunctionName + ". The Instance dataset is not valid for download.");
                            IDtmOnlineParameterHelper_Respond(false);
                            Instance_Destroy_Internally();
                            returnValue = false;
                            return returnValue;
                        }
                    }

                    // If the download and upload function has started the EWAR process and we are the master increment EWAR.
                    if (FunctionName == "DIRECT_LOADFROMDEVICE" || FunctionName == "READFROMCSERVER" || FunctionName == "LOADFROMDEVICE" || FunctionName == "FNCFORCESEQUENCE")
                        bolEwarIncremented = true;
                    else
                        bolEwarIncremented = objClsTkDispatcher.objEWAR.IncrementEWAR("IDtmOnlineParameterHelper_Xload for : " + FunctionName);
                    // A failed increment skips the connect step; the error block below reports it.
                    if (bolEwarIncremented)
                    {
                        // Register function connect as a view
                        objConnect = new clsFunctionConnect();
                        objConnect.TkDispatcher = objClsTkDispatcher;

                        if (GeneralCodes.S_OK == objPublics.objApplet.AppletItemManagerInstance.fncRegisterView(objConnect))
                        {
                            // Captured before connecting, so completion and cancel can tell
                            // whether this request opened the link.
                            objConnectState = objConnect.ConnectState();
                            // When not yet connected, the result comes back only through
                            // Connect_Done_Callback, so true here means only that connecting was
                            // started.
                            if (objConnect.ConnectState() != DRAVEVIO.DTM500.Library.RecordState.CONNECT_STATE_CONNECTED)
                            {
                                #region start function sequence
                                // Connecting does not work synchronously in this environment,
                                // trigger callback routine first
                                objConnect.FunctionConnect_Done += Connect_Done_Callback;
                                objConnect.Connect();

                                // Save function parameters to internal variables in case connecting succeeds
                                this.strFunctionName = FunctionName;
                                this.strSequenceName = SequenceName;
                                returnValue = true;
                                #endregion
                            }
                            else
                            {
                                objConnectState = objConnect.ConnectState();
                                // Start sequence directly
                                GeneralCodes intError = IDtmOnlineParameterHelper_StartSequence(FunctionName, SequenceName);

                                if (intError == GeneralCodes.S_OK)
                                    returnValue = true;
                                else
                                {
                                    // On a failed start, single write and single read are answered
                                    // by the response below alone. Upload and forced sequence
                                    // took no lock and do nothing here. Every other function, such
                                    // as download or scan, gives its lock count back.
                                    switch (FunctionName)
                                    {
                                        case "DIRECT_SAVETODEVICE":
                                        case "DIRECT_LOADFROMDEVICE":
                                        case "LOADFROMDEVICE":
                                        case "FNCFORCESEQUENCE":
                                            break;
                                        default:
                                            objClsTkDispatcher.objEWAR.DecrementEWAR("IDtmOnlineParameterHelper_Xload ");
                                            break;
                                    }
                                    // Both branches answer with failure; only a code other than
                                    // FDT_E_COMM_NO_CONNECTION is traced.
                                    if (intError == GeneralCodes.FDT_E_COMM_NO_CONNECTION)  //this means the dtg error handling is not popped up.
                                        IDtmOnlineParameterHelper_Respond(false);
                                    else
                                    {
                                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Return from Start Sequence is :" + intError.ToString());
                                        IDtmOnlineParameterHelper_Respond(false);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The frame is answered with a failure, whose handling gives back the
                            // lock count a download or single write took above.
                            IDtmOnlineParameterHelper_Respond(false);
                        }
                    }
                }
            }

            // Reached when the EWAR check, the sequence registration or the EWAR increment failed;
            // none of these has answered the frame yet.
            if ((!G_EWAR_Status) || (!bolEwarIncremented))
            {
                // The sequence window handling is not finished -
                // reset the values here and send an error to the
                // host application
                objClsTkDispatcher.Throw_ErrorMessage_to_FrameApp("IDtmOnlineParameterHelper_Xload failed for : " + FunctionName);

                if (FunctionName.Equals("DIRECT_SAVETODEVICE"))
                {
                    // A single write is answered with DatasetLock_Failed directly through the
                    // dispatcher instead of Respond, so the busy flag is left for the caller's
                    // failure reset to clear.
                    objClsTkDispatcher.privMgrSequence_OnSingleDeviceDataWriteFinished(strInvokeId, SequenceResult.DatasetLock_Failed);
                }
                else
                    IDtmOnlineParameterHelper_Respond(false);
            }

            // Free resources
            if(returnValue == false)
                    Instance_Destroy_Internally();

            return returnValue;
        }
        #endregion

        #region Connect and Sequence done helpers
        /// <summary>
        /// Runs when the asynchronous connect started in Xload ends. On a connection it starts the
        /// stored function; otherwise it shows the localized connection-aborted message and answers
        /// with failure.
        /// </summary>
        private void Connect_Done_Callback(GeneralCodes LastError)
        {
            objPublics.objEventManager.OnDoneAsync();

            if (objConnect.ConnectState() == DRAVEVIO.DTM500.Library.RecordState.CONNECT_STATE_CONNECTED)
            {
                // Now the engineering instance objects are available - start sequence
                AsyncHelperDelegate del = new AsyncHelperDelegate(AsyncHelper_DoAsyncOperation);
                // Invoke runs the delegate synchronously on this thread; the target does not use
                // its argument.
                del.Invoke(1);
            }
            else
            {
                objClsTkDispatcher.DtmEvent_OnErrorMessage(objPublics.Toolkit_LoadResString("Connection_Aborted"));
                IDtmOnlineParameterHelper_Respond(false);
            }
        }
        /// <summary>
        /// Maps the sequence's final code to the boolean answer: S_OK is success, and any other
        /// code is failure.
        /// </summary>
        private void Sequence_Done_Callback(GeneralCodes LastError)
        {
            if (LastError == GeneralCodes.S_OK)
                IDtmOnlineParameterHelper_Respond(true);
            else
                IDtmOnlineParameterHelper_Respond(false);
        }
        /// <summary>
        /// Starts the function and sequence saved by Xload. A failed start answers the frame at
        /// once, while a successful one is answered later by Sequence_Done_Callback.
        /// </summary>
        private void AsyncHelper_DoAsyncOperation(int intAsyncFunction)
        {
            Thread.Sleep(10);

            // Start the stored function and sequence
            GeneralCodes intError = IDtmOnlineParameterHelper_StartSequence(strFunctionName, strSequenceName);

            if (intError != GeneralCodes.S_OK) IDtmOnlineParameterHelper_Respond(false);
        }
        #endregion

    }
}
