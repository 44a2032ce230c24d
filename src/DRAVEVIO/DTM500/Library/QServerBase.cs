using System;
using System.Collections.Generic;
using System.Xml;
using System.Threading;
using System.Text;
using System.Net.Sockets;
using System.Globalization;
using System.Media;
#region References
using DRAVEVIO.DTM500.Library;
using Jigfdt.Fdt100;
#endregion

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// QServerBase class that contains the common functionality to communicate to the device.
    /// This replaces the previous version of the CServer COM object .The hart protocol component is derived from this clas
    /// </summary>
    public abstract class QServerBase : ICServerRequest, IFdtCommunicationEvents, IFdtCommunicationEvents2, IDisposable
    {
        #region Member variables

        private string strComponenetName = "DTGCServerHART-->" + " QServerBase";
        private string strAddressInfo;                              //AddressInfo for the Frame
        private SupportedFDTVersion enmFDTVersionofFrame;           //FDT version used by Frame
        private SupportedFDTVersion enmFDTVersionofParentDTM;       //FDT version of Parent DTM
        private string strSvdFileName;                              //contains the name of xml schema definition file
        private string strFDTSystemTag;                             //Contains the system tag of parent DTM
        private IFdtCommunication objIFdtCommunication;             // IFdtCommunication object for communication among DTMs 
        private XmlNamespaceManager objNameSpaceManager;            //XmlNameSpace manager tp be used for Xpath operations like node search
        private short shFDT12_RequestID = 0;
        private string strCommReference = string.Empty;
        private bool blnConnectFired = false;
        private bool blnAbortRequested = false;
        private bool blnAbortRequestedReady = false;

        protected bool blnAbortResponse = false;
        protected bool blnSyncRequestResponse = false;// Added in order to handle request ASYNC or SYNC 
        // to Frame on different connection protocols
        private DataReader objDataReader;
        private ICServerResponse objICServerResponse;
        private RequestData objCurrentRequest;
        private bool blnDisconnectRequestPro = false;
        private Dictionary<string, RequestData> objRequestCollection;

        private int intTransActionNumber = 0;
        private int intPollInterval = 5000; //5 Seconds

        private List<RequestData> objReqQueue;
        private List<ResponseData> objResponseQueue;

        private Display objDisplay;
        private System.Timers.Timer objTimer;
        private static int intFlusingOn;
        private string[] strArrLock = { "1", "2" };
        private bool blnRequestIsInProgress = false;
        private bool blnDisposed;
        private bool blnConnectPermitted=false;
        protected static DTGDebuggerHelper objDebugger = DTGDebuggerHelper.GetInstance;
        #endregion Member Variables

        #region Delegates
        private delegate void AddRequestEntryHandler(DateTime dt,
                string sCommand,
                string sType,
                string sData);

        private delegate void ProcessQueueHandler();

        private delegate void ProcessResponseQueueHandler(string invokeId, string response, bool value);

        private delegate void ProcessAbortHandler(string commRef);

        private delegate void ProcessTransactionResponseQueueHandler(string invokeId, string response);
        #endregion Delegates

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        protected QServerBase()
        {
            objReqQueue = new List<RequestData>();
            objResponseQueue = new List<ResponseData>();
            objRequestCollection = new Dictionary<string, RequestData>();
            return ;
        }
        #endregion Constructor

        #region Properties and Getters
        protected SupportedFDTVersion FDTVersionofParentDTM
        {
            get { return enmFDTVersionofParentDTM; }
            set { enmFDTVersionofParentDTM = value; }
        }

        protected bool AbortRequestedReady
        {
            get { return blnAbortRequestedReady; }
            set { blnAbortRequestedReady = value; }
        }

        protected bool AbortRequested
        {
            get{return blnAbortRequested;}
            set{blnAbortRequested = value;}
        }

        /// <summary>
        /// Connect Fired
        /// </summary>
        protected bool ConnectFired
        {
            get { return blnConnectFired; }
            set { blnConnectFired = value; }
        }

        /// <summary>
        /// Get the ICServer Reference
        /// </summary>
        protected ICServerResponse CServerResponse
        {
            get { return objICServerResponse; }
        }

        protected DataReader DataReaderInstance
        {
            get{return objDataReader;}
        }

        protected bool DisconnectRequestPro
        {
            set{  blnDisconnectRequestPro= value;}
        }

        protected RequestData CurrentRequest
        {
            get { return objCurrentRequest; }
            set { objCurrentRequest = value; }
        }

        protected short FDT12_RequestID
        {
            get { return shFDT12_RequestID; }
            set { shFDT12_RequestID = value; }
        }

        protected string ComponenetName
        {
            get { return strComponenetName; }
            set { strComponenetName = value; }
        }

        /// <summary>
        /// Returns the current system tag
        /// </summary>
        protected string FDTSystemTag
        {
            get { return strFDTSystemTag; }
            set { strFDTSystemTag = value; }
        }

        /// <summary>
        /// Returns the FDT FdtCommunication interface of Master DTM
        /// This interface enables the communication between different FRAME instances
        /// </summary>
        protected IFdtCommunication FdtCommunication
        {
            get { return objIFdtCommunication; }
        }

        /// <summary>
        ///To get the Name space manager for XML paser XPATH queries
        /// </summary>
        protected XmlNamespaceManager NamespaceManager
        {
            get{return objNameSpaceManager;}
            set{ objNameSpaceManager = value; }
        }

        /// <summary>
        /// Returns the Address String for Frame
        /// </summary>
        protected string Address
        {
            get { return strAddressInfo; }
            set { strAddressInfo = value; }
        }

        protected string CommReference
        {
            get { return strCommReference; }
            set { strCommReference = value; }
        }
        #endregion Properties and getters

        #region Public Member Functions
        /// <summary>
        ///  Method which is used to abstract the user and switch the upper layer application 
        /// code independently of the underlying  physical / Transport layer 
        /// </summary>
        /// <param name="ClientIF">Instance from the Upper layer Client </param>
        /// <param name="KeyParamList">List of parameters used to identify uniquely each instance</param>
        /// <returns></returns>
        public GeneralCodes AddClient(ICServerResponse ClientIF,
                    ref string[] KeyParamList)
        {
            objICServerResponse = ClientIF;
            KeyParamList = GetKeyParamList();
            return GeneralCodes.S_OK;
        }
        /// <summary>
        /// Cancel the Request with the transaction number
        /// </summary>
        /// <param name="TransActionNumber"></param>
        /// <returns></returns>
        public GeneralCodes Cancel(int TransActionNumber)
        {
            return CancelQueueEntry(TransActionNumber);
        }
        /// <summary>
        /// This method builds the connect request XML and sends Connect Request to FDT FRAME
        /// </summary>
        /// <param name="AddressInfo"></param>
        /// <param name="DeviceInfo"></param>
        /// <returns></returns>
        public GeneralCodes ConnectRequest(string AddressInfo,
                                                string[] DeviceInfo)
        {
            // A new connect lifts the refusal left by an earlier abort response.
            blnAbortResponse = false;
            return AbsConnectRequest(AddressInfo, DeviceInfo);
        }

        /// <summary>
        /// Clients with queued requests are sent failure responses before the window and the timer
        /// are released. Disposal exceptions are swallowed so teardown always completes.
        /// </summary>
        public void Destroy()
        {
            try
            {
                EmptyQueue(0);
                UpdateCountInDisplay("0");
                objResponseQueue.Clear();
                if (objDisplay != null)
                {
                    objDisplay.Close();
                    objDisplay.Dispose();
                }
                if (objTimer != null)
                {
                    objTimer.Stop();
                    objTimer.Dispose();
                }
            }
            catch (NullReferenceException nex)
            {
                //Intentionally handled
            }
            catch (ObjectDisposedException oex)
            {
                //Intentionally handled
            }
                    
         
        }

        /// <summary>
        /// To abort the request if user has initiated a Connect request
        /// and wishes to stop the request.
        /// This will abort the ongoing request and empty the Queue
        /// </summary>
        /// <returns></returns>
        public GeneralCodes Abort()
        {
           // The request object is queued as an Abort entry whichever flag is set below.
           RequestData objData = new RequestData();
            /*
             * Connect and Abort are asynchronous 
             * transactions, thus when Upper Layer requests
             * connect then abort is received before connect 
             * is finished then communication is asynchronously
             * disconnected using DisConnectRequest().
             * But if abort request is received before connect
             * then additional DisconnectRequest is not made
             */
                if (blnConnectFired == true)
                {
                    // With a connect outstanding, the abort waits for it (AbortRequestedReady);
                    // otherwise StartQueue runs it at once through AbortRequested.
                    blnAbortRequestedReady = true;
                }
                else
                {
                    blnAbortRequested = true;
                }
            objData.enmTransactionType = TransactionRequest.Abort;
            if (QueueRequestData(objData, QueueConstants.Disconnect))
            {
                return GeneralCodes.S_OK;
            }
            else
            {
                return GeneralCodes.FDT_E_COMM_REQ_QUEUE_FULL;
            }
 
        }

        /// <summary>
        /// Used to disconnect the communication and close the comm port
        /// </summary>
        /// <returns></returns>
        public GeneralCodes DisConnectRequest()
        {
            RequestData objData = new RequestData();
            objData.enmTransactionType = TransactionRequest.Disconnect;
            if (QueueRequestData(objData, QueueConstants.Disconnect))
            {
                return GeneralCodes.S_OK;
            }
            else
            {
                return GeneralCodes.FDT_E_COMM_REQ_QUEUE_FULL;
            }
        }

        /// <summary>
        /// FlushCServerQueue a
        /// </summary>
        /// <returns></returns>
        public GeneralCodes FlushCServerQueue()
        {
            // Flags the flush for every instance while the queue is trimmed down to
            // QueueConstants.PollingQueue entries.
            Interlocked.Exchange(ref intFlusingOn, 1);
            EmptyQueue(QueueConstants.PollingQueue);
            Interlocked.Exchange(ref intFlusingOn, 0);
            UpdateCountInDisplay(objReqQueue.Count.ToString(CultureInfo.InvariantCulture));

            return GeneralCodes.S_OK;
        }
        /// <summary>
        /// ReadIORequest is implemented by COMM channel for HART Burst Mode Reading 
        /// </summary>
        /// <param name="intArrayRequestStr"></param>
        /// <param name="TransActionNumber"></param>
        /// <returns></returns>
        public GeneralCodes ReadIORequest(ref int[] intArrayRequestStr,
                                          ref int TransActionNumber)
        {
            return ReadWriteIORequest(ref intArrayRequestStr,
                                     ref TransActionNumber,
                                     TransactionRequest.Read);
        }

        /// <summary>
        /// WriteIORequest is implemented by COMM channel
        /// </summary>
        /// <param name="intArrayRequestStr"></param>
        /// <param name="TransActionNumber"></param>
        /// <returns></returns>
        public GeneralCodes WriteIORequest(ref int[] intArrayRequestStr,
                                    ref int TransActionNumber)
        {
            return ReadWriteIORequest(ref intArrayRequestStr,
                                    ref TransActionNumber,
                                    TransactionRequest.Write);
        }

        /// <summary>
        /// Initializes the SVD file provided and parameterfile to be used with Frame 
        /// and reads the required values
        /// </summary>
        /// <param name="sSVDFileName"></param>
        /// <param name="sParameterFileName"></param>
        /// <param name="sInitString"></param>
        /// <returns></returns>
        public GeneralCodes fncInit(string sSVDFileName,
                               string sParameterFileName,
                               SupportedFDTVersion sInitString)
        {
            strSvdFileName = sSVDFileName;
            strFDTSystemTag = sParameterFileName;
            enmFDTVersionofFrame = sInitString;
            objDataReader = new DataReader(strSvdFileName);
            // A missing or non-numeric Poll_Interval falls back to 5000 ms. The value is used only
            // when the timer is first created.
            if (!int.TryParse(objDataReader.GetValue("Poll_Interval"),NumberStyles.Any,CultureInfo.InvariantCulture
                , out intPollInterval))
            {
                intPollInterval = 5000;
            }

            // Boolean.Parse throws unless XMLLogFile holds "True" or "False" in any letter case.
            Helper.blnXMLLogAllowed = Boolean.Parse(objDataReader.GetValue("XMLLogFile"));

            int intDisplayValue = 0;
            // The traffic window is created only when Display_Window parses to exactly 1.
            if (int.TryParse(objDataReader.GetValue("Display_Window"),NumberStyles.Any,CultureInfo.InvariantCulture,out intDisplayValue) &&
                intDisplayValue == 1)
            {
                objDisplay = new Display();
                objDisplay.Show();
                UpdateTagInDisplay(strFDTSystemTag);
            }
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// To get AddressInfo and FDT_Tag bt passing the reference
        /// </summary>
        /// <param name="FDT_Tag"></param>
        /// <param name="AddressInfo"></param>
        public void GetAddressInfo(ref string FDT_Tag,
                                   ref string AddressInfo)
        {
            AbsGetAddressInfo(ref FDT_Tag, ref AddressInfo);
        }

        /// <summary>
        /// Remove the client from the list of registered client for this ICServer Session
        /// </summary>
        /// <returns></returns>
        public GeneralCodes RemoveClient()
        {
            // Removing the client aborts and clears everything it had queued.
            AbortReq(true);
            UpdateCountInDisplay("0");
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Set the value of Addressinfo
        /// </summary>
        /// <param name="FDT_Tag"></param>
        /// <param name="AddressInfo"></param>
        public void SetAddressInfo(string FDT_Tag, string AddressInfo)
        {
            AbsSetAddressInfo(FDT_Tag, AddressInfo);
        }

        /// <summary>
        /// Set the FDT Communication object
        /// </summary>
        /// <param name="communication"></param>
        /// <returns></returns>
        public GeneralCodes SetCommunication(IFdtCommunication communication)
        {
            objIFdtCommunication = communication;
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method is used by the Master DTM to send the FDT XSD Schema
        /// location to the client so that it can use this schema to validate the
        /// XML documents that it receives from the FDT Communication object.
        /// </summary>
        /// <param name="XMLSchemaPath"></param>
        public void SetSchemaPath(string XMLSchemaPath)
        {
        }

        #endregion 

        #region Abstract methods
        internal abstract string[] GetKeyParamList();
        internal abstract int GetTransactionNumber(RequestData objDataType);
        internal abstract void AbsSetAddressInfo(string FDT_Tag, string AddressInfo);
        internal abstract void AbsGetAddressInfo(ref string FDT_Tag, ref string AddressInfo);
        internal abstract GeneralCodes ReadWriteIORequest(ref int[] intArrayRequestStr,
                                 ref int TransActionNumber,
                                 TransactionRequest enmTransactionType);
        internal abstract string GetProtocolId();
        internal abstract string CreateRequestXML(TransactionRequest enmTransactionRequest,
                                    string[] sCmd,
                                    string sValue);
        internal abstract GeneralCodes AbsConnectRequest(string AddressInfo,
                                    string[] DeviceInfo);
        internal abstract void FDT12_DisConnectResponse(string invokeId, string response);

        internal abstract void FDT12_TransactionResponse(string invokeId, string response);

        internal abstract int FDT12_MapCommErrors(string sCommError,
                                                ref bool DisConnectInd);

        internal abstract void HandleConnectResponseFromFrame(string invokeId, string response, bool bParentInformation);

        internal abstract string GetDataForExchange(FrameRequest reqData, ref string[] strArr);

        internal abstract int HandleConnectResponse(ResponseData oResponseData);

        internal abstract void TransactionResponseData(ResponseData oResponseData);

        internal abstract int PrepareReadWriteIOReq(ref RequestData objData,
                                                    ref int iResult,
                                                    bool bRead);

        internal abstract int PrepareConnectReq(ref RequestData objData);

        internal abstract string FDTHardwareScanIdentDocument();

        internal abstract void setSchemaCache(XmlDocument objDoc);

        #endregion Abstract Methods
        public string GetFDTHardwareScanIdentDocument() 
        {
            return this.FDTHardwareScanIdentDocument();
        }
        #region Protected Member Functions

        /// <summary>
        /// Empties Queue where queue has more than intLimit values
        /// </summary>
        /// <param name="intLimit"></param>
        private void EmptyQueue(int intLimit)
        {
            int[] iResult = new int[4];
            string[] straResponse = new string[2];
            // Walks from the last entry down to index intLimit, so entries below intLimit are
            // kept; 0 empties the whole queue, and a queue no longer than intLimit is left
            // untouched.
            for (int i = objReqQueue.Count - 1; i >= intLimit; i--)
            {
                try
                {
                    // Connect, Read and Write entries get a failure response so the client is not
                    // left waiting; Abort and Disconnect entries are dropped without a callback.
                    switch (objReqQueue[i].enmTransactionType)
                    {
                        case TransactionRequest.Connect:
                            objICServerResponse.ConnectResponse(strAddressInfo,
                                straResponse, ref iResult, 1);
                            break;
                        case TransactionRequest.Read:
                            objICServerResponse.ReadResponse(
                                GetTransactionNumber(objReqQueue[i]), 1,
                                0, ref iResult, 0, ref iResult);
                            break;
                        case TransactionRequest.Write:
                            objICServerResponse.WriteResponse(
                                GetTransactionNumber(objReqQueue[i]), 1, 0, ref iResult);
                            break;
                    }

                    try
                    {
                        // The client callback above can shrink the queue, so index i may now be
                        // past the end; the step back keeps the removal inside the list.
                        if (i < objReqQueue.Count)
                        {
                            objReqQueue.RemoveAt(i);
                        }
                        else
                        {
                            i--;
                            objReqQueue.RemoveAt(i);
                        }
                        // The queue is being drained, so no request counts as in progress any
                        // more; this lets StartQueue dispatch again.
                        blnRequestIsInProgress = false;
                    }
                    catch (IndexOutOfRangeException iorex)
                    {
                        //intentionally handled
                    }
                    catch (ArgumentOutOfRangeException aoex)
                    {
                        //intentionally handled
                    }
                    
                
                }
                catch (IndexOutOfRangeException iorex)
                {
                    //intentionally handled
                }
                catch (ArgumentOutOfRangeException aoex)
                {
                    //intentionally handled
                }
 
            }
        }

        /// <summary>
        /// To reset the Timeout timers
        /// </summary>
        protected void ResetTimer()
        {
            // The timer is created on first use with the interval read in fncInit. Stop then Start
            // restarts the full interval, and it keeps firing every interval until stopped.
            if (objTimer == null)
            {
                objTimer = new System.Timers.Timer();
                objTimer.Elapsed += new System.Timers.ElapsedEventHandler(TimeOut);
                objTimer.Interval = intPollInterval;
            }
            objTimer.Stop();
            objTimer.Start();
        }

        /// <summary>
        /// Event Handler for Request Timeout of 5 seconds
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeOut(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer keeps running between requests, so elapsed events with nothing in progress
            // are ignored.
            if (blnRequestIsInProgress)
            {
                SendRequestTimeout();
            }
        }

      

        /// <summary>
        /// The loop returns straight after Remove, so the list is never enumerated after it has
        /// changed. Only Read and Write entries can be cancelled.
        /// </summary>
        private GeneralCodes CancelQueueEntry(int TransActionNumber)
        {
            foreach (RequestData objReqData in objReqQueue)
            {
                if ((objReqData.enmTransactionType == TransactionRequest.Read) ||
                        (objReqData.enmTransactionType == TransactionRequest.Write))
                {
                    if (GetTransactionNumber(objReqData) == TransActionNumber)
                    {
                        lock (strArrLock) { objReqQueue.Remove(objReqData); }
                        UpdateCountInDisplay(objReqQueue.Count.ToString(CultureInfo.InvariantCulture));
                        return GeneralCodes.S_OK;
                    }
                }
            }
            return GeneralCodes.CSV_E_REQUEST_NOT_FOUND;
        }

        private RequestData GetAbortRequest()
        {
            foreach (RequestData objReqData in objReqQueue)
            {
                if (objReqData.enmTransactionType == TransactionRequest.Abort)
                {
                    return objReqData;
                }
            }
            return null;
        }

        /// <summary>
        /// Decides whether to dispatch the next request; called after every enqueue and after every
        /// processed response.
        /// </summary>
        private void StartQueue()
        {
            //flushingOn
            if (Equals(intFlusingOn, 1))
                return;//In the middle of a cache flush, so don't process queue

            // An abort that came before any connect is run at once on the calling thread, ahead of
            // the in-progress check.
            if (blnAbortRequested == true && blnConnectFired == false)
            {
                StartProcessingRequestQueue();
            }
            else if ((objReqQueue.Count > 0) && (blnRequestIsInProgress == false)
                && (blnConnectFired == false))
            {
                // Normal dispatch is queued to the thread pool (Mono aborts in Delegate.BeginInvoke). Nothing
                // is dispatched while a request is in progress or a connect is outstanding.
                ProcessQueueHandler objHandler =
                    new ProcessQueueHandler(StartProcessingRequestQueue);
                ThreadPool.QueueUserWorkItem(delegate { objHandler(); });
            }
            /* Need to stop the OS timers for 5 seconds timeout after the 
          * purging of the last request queue entry and response to the application
         */
            if (objReqQueue.Count == 0)
            {
                objTimer.Stop();
            }
        }

        /// <summary>
        /// Ends the async dispatch so its resources are freed; dispatch failures are already
        /// handled inside the call.
        /// </summary>
        private void ProcessOver(IAsyncResult result)
        {
            try
            {
                ProcessQueueHandler objHandler = result.AsyncState as ProcessQueueHandler;
                //End Invokation and release the handle
                objHandler.EndInvoke(result);
            }
            catch (InvalidOperationException iox)
            {
                //Intentionally handled
            }
            catch (ArgumentException aeX)
            {
                //Intentionally handled
            }
            catch (System.Reflection.TargetException tex)
            {
                //Intentionally handled
            }
        }

        private void ResponseProcessDone(IAsyncResult Result)
        {
            try
            {
                ProcessTransactionResponseQueueHandler objHandler = Result.AsyncState
                  as ProcessTransactionResponseQueueHandler;
                objHandler.EndInvoke(Result);
            }
            catch (Exception e)
            {
                //Intentionally Handled
            }
        }

        /// <summary>
        /// Sends the head request, or the queued Abort entry when an abort is pending, to the
        /// parent component. Runs under the strArrLock monitor, so only one dispatch runs at a
        /// time.
        /// </summary>
        private void StartProcessingRequestQueue()
        {
            string[] strToSend;
            int iResult = 0;

            try
            {


                Monitor.Enter(strArrLock);



                if (objReqQueue.Count <= 0)
                {
                    return;
                }
                // Cleared first so a pending abort with no Abort entry in the queue leaves
                // objCurrentRequest null.
                objCurrentRequest = null;
                if (blnAbortRequested == true)
                {
                    objCurrentRequest = GetAbortRequest();
                }
                else
                {
                    objCurrentRequest = objReqQueue[0];
                }
                
                // Set after an abort: queued entries other than Connect are discarded until a
                // Connect reaches the head, and that Connect clears the flag.
                if(blnConnectPermitted == true)
                {
                    if(objReqQueue[0].enmTransactionType != TransactionRequest.Connect)
                    {
                        objReqQueue.Remove(objCurrentRequest);
                        if (objReqQueue.Count == 0)
                        {
                            return;
                        }
                        else
                        {
                            StartQueue();
                        }
                        return; // the removed entry is not dispatched below
                    }
                    else
                    {
                        blnConnectPermitted = false;
                    }
                }

                // Marked in progress and the timer restarted before the request goes out, so a
                // response or a timeout arriving at once finds the right state.
                blnRequestIsInProgress = true;
                ResetTimer();
                switch (objCurrentRequest.enmTransactionType)
                {
                    case TransactionRequest.Connect:
                        // blnSyncRequestResponse stays true while a request is being prepared and
                        // sent, so subclasses can tell that a response arrived during the send
                        // call.
                        blnSyncRequestResponse = true;
                        objCurrentRequest.ReqId =
                                  PrepareConnectReq(ref objCurrentRequest);
                        if (objCurrentRequest.ReqId == (short)FailureReason.CONNECT_REQ_FAILURE)
                        {
                            DisConnectIndication(true);
                            blnSyncRequestResponse = false;
                            return;
                        }
                        // The prepared request, now carrying its ReqId and invoke id, is written
                        // back to the queue head, and the invoke id is registered so the response
                        // can be matched to it. Dictionary.Add throws on a duplicate id, which the
                        // catch below absorbs.
                        objReqQueue[0] = objCurrentRequest;
                        objRequestCollection.Add(objCurrentRequest.strInvokeID,
                                                 objCurrentRequest);
                        blnSyncRequestResponse = false;
                        return;

                    case TransactionRequest.Disconnect:
                        objCurrentRequest.ReqId = DisConnectReq(ref objCurrentRequest);
                        if (objCurrentRequest.ReqId != (short)eErrorCodes.C_NO_ERROR)
                        {
                            DisConnectIndication(true);
                            return;
                        }
                        else
                        {
                            objReqQueue[0] = objCurrentRequest;
                            objRequestCollection.Add(objCurrentRequest.strInvokeID,
                                                     objCurrentRequest);
                        }
                        return;

                    case TransactionRequest.Abort:
                        // Abort clears the whole queue and sends Abort to the parent. It then
                        // re-runs StartQueue with blnConnectPermitted set, so a later Connect can
                        // still be processed.
                        AbortReq(true);
                        UpdateCountInDisplay("0");
                        blnRequestIsInProgress = false;
                        objTimer.Stop();
                        blnAbortRequested = false;

                        blnConnectPermitted = true; // to facilitate connect request
                        StartQueue();
                        //ScanIdent after abort from UI was returning error because the queue
                        //was not having values, so to make sure connect is possible
                        //connect check condition is explicitly made true after abort.
              
                        return;

                    case TransactionRequest.Read:
                        blnSyncRequestResponse = true;
                        objCurrentRequest.ReqId =
                                  PrepareReadWriteIOReq(ref objCurrentRequest, ref iResult, true);
                        if (objCurrentRequest.ReqId == (short)FailureReason.CONNECT_REQ_FAILURE)
                        {
                            DisConnectIndication(true);
                            return;
                        }
                        objReqQueue[0] = objCurrentRequest;
                        objRequestCollection.Add(objCurrentRequest.strInvokeID,
                                                 objCurrentRequest);
                        blnSyncRequestResponse = false;
                        return;

                    case TransactionRequest.Write:
                        blnSyncRequestResponse = true;
                        objCurrentRequest.ReqId =
                                   PrepareReadWriteIOReq(ref objCurrentRequest, ref iResult, false);
                        if (objCurrentRequest.ReqId == (short)FailureReason.CONNECT_REQ_FAILURE)
                        {
                            DisConnectIndication(true);
                            return;
                        }
                        objReqQueue[0] = objCurrentRequest;
                        objRequestCollection.Add(objCurrentRequest.strInvokeID,
                                                 objCurrentRequest);
                        blnSyncRequestResponse = false;
                        return;
                    // Any other transaction type is not sent: the in-progress mark and the timer
                    // are undone.
                    default:
                        blnRequestIsInProgress = false;
                        objTimer.Stop();
                        return;
                }
            }
            catch(Exception ex)
            {
                // Any failure during dispatch only resets the sync flag; the lock is still
                // released in finally.
                blnSyncRequestResponse = false;
            }
            finally
            {
                Monitor.Exit(strArrLock);
            }
        }

        /// <summary>
        /// Compared without regard to case, using the current thread culture; any difference gives
        /// C_UNKNOWN_COMM_REF.
        /// </summary>
        private short FDT12_CheckCommunicationReference(string sCommunicationReference)
        {
            if (string.Compare(strCommReference, sCommunicationReference, true,
                Thread.CurrentThread.CurrentCulture) != 0)
            {
                return (short)eErrorCodes.C_UNKNOWN_COMM_REF;
            }
            return (short)eErrorCodes.C_NO_ERROR;
        }

        private int ReadCommunicationReference(XmlNode ElemResponse)
        {
            string sCommunicationReference =
                         Helper.FDT12_GetAttributeValue(ElemResponse, "communicationReference");
            return FDT12_CheckCommunicationReference(sCommunicationReference);
        }

        /// <summary>
        /// Sends a Disconnect only while a communication object and a reference exist. The invoke
        /// id is written into the request before the call, so a quick response can be matched to
        /// it.
        /// </summary>
        private int DisConnectReq(ref RequestData objRequestData)
        {
            bool bReturn = false;
            if (objIFdtCommunication != null && !string.IsNullOrEmpty(strCommReference))
            {
                string sInvokeId = Guid.NewGuid().ToString();
                string xmlRequest = CreateRequestXML(TransactionRequest.Disconnect,
                                           new string[0], string.Empty);
                objRequestData.strInvokeID = sInvokeId;
                try
                {
                    bReturn = objIFdtCommunication.DisconnectRequest(sInvokeId, xmlRequest);
                    Helper.XMLDumper(xmlRequest, "Disconnect_" + sInvokeId);
                }
                catch (NullReferenceException nrex)
                {
                    //Intentionally handled
                    bReturn = false;
                }
                catch (System.Runtime.InteropServices.COMException cex)
                {
                    //Intentionally handled
                    bReturn = false;
                }
                catch (System.Reflection.TargetException tex)
                {
                    //Intentionally handled
                    bReturn = false;
                }
                catch (System.InvalidOperationException ioex)
                {
                    //Intentionally handled 
                    bReturn = false;
                }
                catch (System.Runtime.InteropServices.InvalidComObjectException icex)
                {
                    //Intentionally handled
                    bReturn = false;
                }
            }
            if (bReturn == false)
            {
                return (short)eErrorCodes.C_DISCONNECT_REQ_TO_FRAME_ERR;
            }
            return (short)eErrorCodes.C_NO_ERROR;
        }

        /// <summary>
        /// Works on the newest response. Negative Read/Write, Disconnect_Neg and Abort responses
        /// leave the queue as is; the other cases remove index 0.
        /// </summary>
        private void StartProcessingResponseQueue()
        {
            ResponseData objResponseData =
                            objResponseQueue[objResponseQueue.Count - 1];

            switch (objResponseData.enmTransactionResponse)
            {
                case TransactionResponse.Abort:
                    /*
                     * Play Beep sound incase of abort also
                     */
                    System.Media.SystemSounds.Beep.Play();
                    break;

                case TransactionResponse.Connect_Pos:
                    int iReturn = HandleConnectResponse(objResponseData);
                    objResponseQueue.RemoveAt(0);
                    // An auto-scan result returns before the in-progress flag and the timer are
                    // reset, so the current request stays open.
                    if (iReturn == (int)eErrorCodes.C_AUTO_SCAN_REQ)
                        return;
                    break;
                case TransactionResponse.Connect_Neg:
                    TransactionResponseData(objResponseData);
                    objResponseQueue.RemoveAt(0);
                    break;

                case TransactionResponse.Disconnect_Pos:
                    HandleDisConnectResponse(objResponseData);
                    objResponseQueue.RemoveAt(0);
                    break;

                case TransactionResponse.Disconnect_Neg:
                    DisConnectIndication();
                    break;

                case TransactionResponse.Read_Pos:
                case TransactionResponse.Write_Pos:
                    TransactionResponseData(objResponseData);
                    objResponseQueue.RemoveAt(0);
                    break;

                case TransactionResponse.Read_Neg:
                case TransactionResponse.Write_Neg:
                    TransactionResponseData(objResponseData);
                    break;
            }
            // Every other path frees the channel and stops the timer, then tries the next queued
            // request.
            blnRequestIsInProgress = false;
            objTimer.Stop();
            StartQueue();
       
        }

        /// <summary>
        /// Only a disconnect response that matches a registered request reaches the client and
        /// removes that request.
        /// </summary>
        private void HandleDisConnectResponse(ResponseData objResponseData)
        {
            RequestData objReqData = GetItemRequest(objResponseData.strInvokeID);
            if (objReqData != null)
            {
                objICServerResponse.DisConnectResponse();
                UpdateStatusInDisplay("Disconnected");
                lock (strArrLock) { objReqQueue.Remove(objReqData); }
                UpdateCountInDisplay(objReqQueue.Count.ToString(CultureInfo.InvariantCulture));
            }
        }

        private void HandleAbortResponseFromFrame(string communicationReference)
        {
            // Abort notices carrying another communication reference are ignored.
            if (FDT12_CheckCommunicationReference(communicationReference) == (int)eErrorCodes.C_NO_ERROR)
            {
                // Recorded before the indication so QueueRequestData refuses new requests during
                // and after the disconnect.
                blnAbortResponse = true;
                DisConnectIndication(false);

                blnRequestIsInProgress = false;
            }
        }
        #endregion Protected functions


        #region Internal Sub
        /// <summary>
        /// Guarded so Destroy runs once, however often Dispose is called.
        /// </summary>
        private void Dispose(bool blnDisposing)
        {
            if (blnDisposed)
                return;
            blnDisposed = true;
                Destroy();
        }

        /// <summary>
        /// Abort Request sent by either ADO or HART
        /// </summary>
        protected void SendRequestTimeout()
        {
            // Called from the timer thread when the poll interval passes with a request still in
            // progress.
            try
            {
                //Timer can elapse in case where let's say reg timeout is 130 sec 
                //and Time is 5 sec. In this case Timer will elapse after expiry
                //of 5 sec and give NPE and IOORE in queue as there is nothing
                //in queue to process.
                //To avoid this check and Timer kept 5 sec only (instead of registry)
                //and reduce the repeated timer calls.
                //Exception are intentionally handled
                if (objReqQueue.Count == 0)
                {
                    return;
                }

                // For a pending Connect, Read or Write: if disconnect processing was flagged,
                // every waiting client is failed first. A current request with ReqId 0 is treated
                // as not yet sent and does not time out.
                if ((objReqQueue[0].enmTransactionType != TransactionRequest.Disconnect) &&
                    (objReqQueue[0].enmTransactionType != TransactionRequest.Abort))
                {
                    if (blnDisconnectRequestPro == true)
                    {
                        /*Request Processing is going on and till now no response
                         *therefore empty the queue
                         */
                        EmptyQueue(0);
                        blnRequestIsInProgress = false;
                        blnDisconnectRequestPro = false;
                    }
                    if (objCurrentRequest.ReqId == 0)
                    {
                        return;
                    }
                }
                // Abort is sent to the parent only when the parent has not already reported an
                // abort; otherwise only the stale communication reference is dropped.
                if (blnAbortResponse == false)
                {
                    AbortReq(true);
                }
                else
                {
                    strCommReference = string.Empty;
                }
                Byte byDeviceReply = (byte)FailureReason.ABORT_REQ_RECEIVED;
                Byte byDeviceStatus = (byte)FailureReason.PRIMARY_VAR_MANIFUNC;
                Byte byResult = (byte)FailureReason.DEVICE_NOT_COMMUNICATIVE;
                int intCommError = 0;
                try
                {
                    // The client is told the device is not communicative, and the connect state is
                    // reset so a new connect can be dispatched.
                    objICServerResponse.DisConnectIndication(byDeviceReply, byDeviceStatus,
                                                           byResult, intCommError);
                    blnRequestIsInProgress = false;
                    if (objTimer != null)
                    {
                        objTimer.Stop();
                    }
                    UpdateStatusInDisplay("Disconnected");
                    if (blnConnectFired == true)
                    {
                        blnConnectFired = false;
                    }
                }
                catch (NullReferenceException nex)
                {
                    //Intentionally handled
                }
                catch (ObjectDisposedException oex)
                {
                    //Intentionally handled
                }
                catch (Exception e)
                {
                    //Intentionally handled
                }
            }
            catch (NullReferenceException nex)
            {
                //Intentionally handled
            }
            catch (IndexOutOfRangeException iorex)
            {
                //Intentionally handled
            }
        }

        protected void DisConnectIndication()
        {
            DisConnectIndication(false);
        }

        /// <summary>
        /// Tells the client the link is gone and fails everything still queued. blnAction true
        /// reports DEVICE_INIT_NOT_ACTIVATED, used when a request could not be prepared; false
        /// reports COMMUNICATION_ERROR.
        /// </summary>
        protected void DisConnectIndication(bool blnAction)
        {
            Byte byDeviceReply = (byte)FailureReason.DEVICE_RESPONSE;
            Byte byDeviceStatus = (byte)FailureReason.READ_COMM_STATUS_INFO;
            Byte byResult = (byte)FailureReason.DEVICE_INIT_NOT_ACTIVATED;

            if (blnAction == false)
            {
                byResult = (byte)FailureReason.COMMUNICATION_ERROR;
            }
            int intCommError = 0;
            objICServerResponse.DisConnectIndication(byDeviceReply,
                byDeviceStatus, byResult, intCommError);
            UpdateStatusInDisplay("Disconnected");
            if (objTimer != null)
            {
                objTimer.Stop();
            }
            if (blnConnectFired == true)
            {
                blnConnectFired = false;
            }
            // Runs last, so the client has the disconnect indication before the failure responses
            // for queued entries.
            EmptyQueue(0);
        }

        /// <summary>
        /// TO get the service ID of the transaction
        /// </summary>
        /// <param name="sInvokeId"></param>
        /// <returns></returns>
        protected TransactionRequest GetItemServiceID(string sInvokeId)
        {
            if (GetItemRequest(sInvokeId) != null)
            {
                return GetItemRequest(sInvokeId).enmTransactionType;
            }
            return TransactionRequest.None;
        }

        /// <summary>
        /// To get the request data from Request queue using the InvokeID
        /// </summary>
        /// <param name="sInvokeId"></param>
        /// <returns></returns>
        protected RequestData GetItemRequest(string sInvokeId)
        {
            if (objRequestCollection.ContainsKey(sInvokeId))
            {
                return objRequestCollection[sInvokeId];
            }
            return null;
        }

        /// <summary>
        /// To cleanup all the completed Request from the queue
        /// </summary>
        /// <param name="objReqData"></param>
        protected void RemoveRequestItem(RequestData objReqData)
        {
            // Also removes the invoke id mapping, so a late response for this request no longer
            // matches.
            if (objReqQueue.Contains(objReqData))
            {
                lock (strArrLock) { objReqQueue.Remove(objReqData); }
                UpdateCountInDisplay(objReqQueue.Count.ToString(CultureInfo.InvariantCulture));
                if (objRequestCollection.ContainsKey(objReqData.strInvokeID))
                {
                    objRequestCollection.Remove(objReqData.strInvokeID);
                }
            }
        }

        /// <summary>
        /// To check if right InvokeID is sent with the Response from the 
        /// Parent DTm
        /// This function is used to verify if the DTm has responded to wrong Request
        /// </summary>
        /// <param name="sInvokeId"></param>
        /// <returns></returns>
        protected short CheckInvokeId(string sInvokeId)
        {
            // Any invoke id not registered by a sent request is reported as unknown.
            if (objRequestCollection.ContainsKey(sInvokeId))
            {
                return (short)eErrorCodes.C_NO_ERROR;
            }
            return (short)eErrorCodes.C_UNKNOWN_INVOKE_ID;
        }

        /// <summary>
        /// To Queue the Request sent by Upper layer 
        /// </summary>
        /// <param name="objRequestData"></param>
        /// <param name="iID"></param>
        /// <returns></returns>
        protected bool QueueRequestData(RequestData objRequestData, int iID)
        {
            if (blnAbortResponse == true)
            {
                return false;
            }
            try
            {
                lock (strArrLock)
                {
                    objReqQueue.Add(objRequestData);
                }
                UpdateCountInDisplay(objReqQueue.Count.ToString(CultureInfo.InvariantCulture));
                switch (iID)
                {
                    case QueueConstants.Connect:
                        UpdateStatusInDisplay("Connecting");
                        break;
                    //We don't need to do this for read or write, as status will become ready when
                    //both channel's request & response are completed
                    case QueueConstants.Disconnect:
                        UpdateStatusInDisplay("Disconnecting");
                        break;
                }
                StartQueue();
                return true;
            }
            catch (NullReferenceException nex)
            {
                //Intentionally handled
                return false;
            }
        }

        /// <summary>
        /// Attribtute to increment the Transaction number
        /// </summary>
        protected int NewTransActionNumber
        {
            // Counts 1, 2, … up to Int32.MaxValue - 1, then starts at 1 again; Int32.MaxValue
            // itself and 0 are never returned, so the value cannot overflow.
            get
            {
                intTransActionNumber++;
                if (intTransActionNumber == Int32.MaxValue)
                {
                    intTransActionNumber = 1;
                }
                return intTransActionNumber;
            }
        }

        /// <summary>
        /// To check the Response.
        /// This function verifies if the response received from DTM is according to the schema
        /// of the FDT Frame
        /// </summary>
        /// <param name="sResponse"></param>
        /// <param name="sTypeResponse"></param>
        /// <param name="elementResponse"></param>
        /// <param name="bCheckCommunicationReference"></param>
        /// <param name="bDisConnectInd"></param>
        /// <returns></returns>
        protected int CheckResponse(string sResponse, string sTypeResponse,
                                ref XmlNode elementResponse, bool bCheckCommunicationReference,
                                ref bool bDisConnectInd)
        {
            int iReturn = (int)eErrorCodes.C_SEND_RESP_TASK_ERR;//Default error
            bDisConnectInd = false;
            XmlDocument docXMLResponse = new XmlDocument();
            docXMLResponse.LoadXml(sResponse);
            setSchemaCache(docXMLResponse);
            elementResponse = docXMLResponse.SelectSingleNode("//sDef:FDT/sDef:" + sTypeResponse,
                                                                objNameSpaceManager);
            if (elementResponse != null)
            {
                iReturn = (int)eErrorCodes.C_NO_ERROR;
                if (bCheckCommunicationReference)
                {
                    // With the element present, the result depends only on whether its
                    // communicationReference matches the stored one.
                    iReturn = ReadCommunicationReference(elementResponse);
                }
            }
            else
            {
                XmlNode ElemTemp = docXMLResponse.SelectSingleNode("//fdt:CommunicationError",
                                                            objNameSpaceManager);
                if (ElemTemp != null)
                {
                    iReturn = FDT12_MapCommErrors(Helper.FDT12_GetAttributeValue(ElemTemp,
                           "communicationError"), ref bDisConnectInd);
                }
                else
                {
                    ElemTemp = docXMLResponse.SelectSingleNode("//sDef:Abort",
                                                        objNameSpaceManager);
                    if (ElemTemp != null)
                    {
                        // An Abort element in place of the expected response also asks the caller
                        // to indicate a disconnect.
                        iReturn = (int)eErrorCodes.C_ABORT_FDT_REQ_RECVD;
                        bDisConnectInd = true;
                    }
                }
            }
            return iReturn;
        }

        /// <summary>
        /// To Queue the Response from the DTM and process it
        /// </summary>
        /// <param name="objResponseData"></param>
        protected void AddDataToResponseQueue(ResponseData objResponseData)
        {
            objResponseQueue.Add(objResponseData);
            StartProcessingResponseQueue();
        }

        /// <summary>
        /// Abort request 
        /// 
        /// <para>  Abort used  to abort the ongoing request
        /// canceling waiting for a response to be returned. 
        /// It aborts the current  waiting transaction( it is used to stop all 
        /// uncompleted transactions before a connection is 
        /// disconnected) at the server. 
        /// This will abort the ongoing request and empty the Queue
        /// Abort service is used by the ADO to abort a previous unfinished transaction.
        /// Used internally when a Transport channel times out
        /// </para>
         
        /// </summary>
        /// <param name="blnClearQueue"></param>
        protected void AbortReq(bool blnClearQueue)
        {
            if (blnClearQueue == true)
            {
                // Clearing first fails all waiting clients before the parent is told to abort.
                EmptyQueue(0);
            }
            if (objIFdtCommunication != null && !string.IsNullOrEmpty(strCommReference))
            {
                String strRequestDoc = CreateRequestXML(TransactionRequest.Abort,
                                          new string[0], string.Empty);

                try
                {
                    objIFdtCommunication.Abort(strRequestDoc);
                    Helper.XMLDumper(strRequestDoc, "Abort");
                    WriteToDisplay("Abort", "Request", string.Empty);
                }
                catch (NullReferenceException nrex)
                {
                    //Intentionally handled
                }
                catch (System.Runtime.InteropServices.COMException cex)
                {
                    //Intentionally handled
                }
                catch (System.Reflection.TargetException tex)
                {
                    //Intentionally handled
                }
                catch (System.InvalidOperationException ioex)
                {
                    //Intentionally handled 
                }
                catch (System.Runtime.InteropServices.InvalidComObjectException icex)
                {
                    //Intentionally handled
                }
                strCommReference = string.Empty;
            }
        }

        /// <summary>
        /// To exchange data with parent DTM. This function is used
        /// to send Read/Write data request to the Parent DTM
        /// </summary>
        /// <param name="objFrameRequest"></param>
        /// <param name="bytArrData"></param>
        /// <param name="sInvokeId"></param>
        /// <returns></returns>
        protected int DataExchangeRequestToFrame(FrameRequest objFrameRequest,
                                        byte[] bytArrData, ref string sInvokeId)
        {
            bool bReturn = false;
            // Without a communication object or an established reference nothing is sent, and the
            // send error is returned.
            if (objIFdtCommunication != null && !string.IsNullOrEmpty(strCommReference))
            {
                sInvokeId = Guid.NewGuid().ToString();
                string[] strParameter = null;
                String strDataForExchange = GetDataForExchange(objFrameRequest, ref strParameter);

                StringBuilder sbData = new StringBuilder();
                string strInData = string.Empty;

                if ((objFrameRequest.DataLen > 0) && (bytArrData != null))
                {
                    for (int iCount = 0; iCount < bytArrData.Length; iCount++)
                    {
                        sbData.Append(Helper.HexCode(bytArrData[iCount]));
                    }
                }

                string strData = sbData.ToString();
                strInData = CreateRequestXML(objFrameRequest.enmTransactionType,
                                        strParameter, strData);
                try
                {
                   

                    bReturn = objIFdtCommunication.TransactionRequest(sInvokeId, strInData);
                    Helper.XMLDumper(strInData, "Request_" + sInvokeId);

                    if (objFrameRequest.enmTransactionType == TransactionRequest.Read)
                    {
                        WriteToDisplay("Read(" + strDataForExchange + ")", "Request", strData);
                    }
                    else if (objFrameRequest.enmTransactionType == TransactionRequest.Write)
                    {
                        WriteToDisplay("Write(" + strDataForExchange + ")", "Request", strData);
                    }
                }
                catch (NullReferenceException nrex)
                {
                    //Intentionally handled
                    bReturn = false;
                }
                catch (System.Runtime.InteropServices.COMException cex)
                {
                    //Intentionally handled
                    bReturn = false;
                }
                catch (System.Reflection.TargetException tex)
                {
                    //Intentionally handled
                    bReturn = false;
                }
                catch (System.InvalidOperationException ioex)
                {
                    //Intentionally handled 
                    bReturn = false;
                }
                catch (System.Runtime.InteropServices.InvalidComObjectException icex)
                {
                    //Intentionally handled
                    bReturn = false;
                }
            }
            if (bReturn)
            {
                // If the parent already reported an abort, a response is not expected, so the
                // request is not marked in progress and the timeout will not fire for it.
                if (blnAbortResponse == true)
                {
                    blnRequestIsInProgress = false;
                }
                else
                {
                    blnRequestIsInProgress = true;
                }
                return (int)eErrorCodes.C_NO_ERROR;
            }
            return (int)eErrorCodes.C_SEND_REQ_TO_FRAME_ERR;
        }

        /// <summary>
        /// To print the data on display window provided by FDT framework
        /// </summary>
        /// <param name="sCommandInfo"></param>
        /// <param name="sType"></param>
        /// <param name="sData"></param>
        protected void WriteToDisplay(string sCommandInfo, string sType, string sData)
        {
            if (null != objDisplay)
            {
                // The display is a Windows Forms window; calls from other threads are queued to
                // its UI thread instead of touching the control directly.
                if (objDisplay.InvokeRequired == true)
                {
                    AddRequestEntryHandler delegateHandler = new AddRequestEntryHandler(objDisplay.AddRequestEntry);
                    objDisplay.BeginInvoke(delegateHandler, new Object[] { DateTime.Now, sCommandInfo, sType, sData });
                }
                else
                {
                    objDisplay.AddRequestEntry(DateTime.Now, sCommandInfo, sType, sData);
                }
            }
        }

        /// <summary>
        /// To print the status of the communication
        /// </summary>
        /// <param name="sStatus"></param>
        protected void UpdateStatusInDisplay(string sStatus)
        {
            if (null != objDisplay)
            {
                objDisplay.UpdateStatus(sStatus);
            }
        }


        /// <summary>
        /// To print the Request count in Display Window
        /// </summary>
        /// <param name="sNumber"></param>
        protected void UpdateCountInDisplay(string sNumber)
        {
            if (null != objDisplay)
            {
                objDisplay.UpdateCount(sNumber);
            }
        }

        /// <summary>
        /// To Update the System Tag of instatnce in Display Window
        /// </summary>
        /// <param name="sTag"></param>
        protected void UpdateTagInDisplay(string sTag)
        {
            if (null != objDisplay)
            {
                objDisplay.UpdateTag(sTag);
            }
        }

        /// <summary>
        /// To send the Connect reques to DTM
        /// </summary>
        /// <param name="sInvokeId"></param>
        /// <returns></returns>
        protected int ConnectRequestToFrame(ref string sInvokeId)
        {
            bool bReturn = false;
            if (objIFdtCommunication != null)
            {
                string strProtocolId;
                strProtocolId = GetProtocolId();
                String strData = CreateRequestXML(TransactionRequest.Connect,
                                          new string[0], string.Empty);
                sInvokeId = Guid.NewGuid().ToString();
                strCommReference = string.Empty;

                try
                {
                    // Set before the call because the parent can raise the connect response while
                    // ConnectRequest is still running, and StartQueue must already see a connect
                    // as outstanding.
                    blnConnectFired = true;
                    bReturn = objIFdtCommunication.ConnectRequest(
                            this, sInvokeId,
                            strProtocolId, strData);
                    Helper.XMLDumper(strData, "Request_" + sInvokeId);
                    WriteToDisplay("Connect", "Request", string.Empty);
                    if (bReturn)
                    {
                        blnConnectFired = true;
                    }
                }
                catch (NullReferenceException nrex)
                {
                    //Intentionally handled
                    bReturn = false;
                }
                catch (System.Runtime.InteropServices.COMException cex)
                {
                    //Intentionally handled
                    bReturn = false;
                }
                catch (System.Reflection.TargetException tex)
                {
                    //Intentionally handled
                    bReturn = false;
                }
                catch (System.InvalidOperationException ioex)
                {
                    //Intentionally handled 
                    bReturn = false;
                }
                catch (System.Runtime.InteropServices.InvalidComObjectException icex)
                {
                    //Intentionally handled
                    bReturn = false;
                }
            }
            else
            {
                return (int)eErrorCodes.C_OBJECT_NULL;
            }
            if (bReturn)
            {
                // C_OBJECT_NULL means no communication object was set; C_SEND_REQ_TO_FRAME_ERR
                // covers a false return or a caught COM or interop failure.
                blnRequestIsInProgress = true;
                return (int)eErrorCodes.C_NO_ERROR;
            }
            return (int)eErrorCodes.C_SEND_REQ_TO_FRAME_ERR;
        }

        /// <summary>
        /// To replace the Invokeid in the queue with new invoke id
        /// </summary>
        /// <param name="sOldInvokeId"></param>
        /// <param name="sNewInvokeId"></param>
        protected void ReplaceInvokeId(string sOldInvokeId, string sNewInvokeId)
        {
            // The entry is stored under the new id before the old key is removed, so lookups by
            // either id work until the swap ends.
            if (objRequestCollection.ContainsKey(sOldInvokeId))
            {
                RequestData objReqData = objRequestCollection[sOldInvokeId];
                objRequestCollection[sNewInvokeId] = objReqData;
                objRequestCollection.Remove(sOldInvokeId);
            }
        }
        #endregion Internal Sub

        #region FDT12_Interface_Implementation

        #region C To frame EventHandler Implementation
        /// <summary>
        /// Connect response event
        /// </summary>
        /// <param name="invokeId"></param>
        /// <param name="parentInformation"></param>
        /// <param name="response"></param>
        public void OnConnectResponse2(string invokeId, string parentInformation, string response)
        {

            // A frame that supports FDT 1.2 and raises this event makes the parent treat as 1.2;
            // otherwise it is treated as 1.1.
            if (enmFDTVersionofFrame == SupportedFDTVersion.FDT12)
            {
                FDTVersionofParentDTM = SupportedFDTVersion.FDT12;
            }
            else
            {
                FDTVersionofParentDTM = SupportedFDTVersion.FDT11;
            }

            Helper.XMLDumper(response, "Response_" + invokeId);
            // Unlike OnConnectResponse this runs on the caller's thread, so the response is
            // handled before the event returns.
            HandleConnectResponseFromFrame(invokeId, response, true);

            return;
        }

        /// <summary>
        /// Abort Response event
        /// </summary>
        /// <param name="communicationReference"></param>
        public void OnAbort(string communicationReference)
        {
            ProcessAbortHandler objHandler = new ProcessAbortHandler(HandleAbortResponseFromFrame);
            // Handled on a thread-pool thread so the parent's callback returns at once.
            objHandler.BeginInvoke(communicationReference, null, null);
        }

        /// <summary>
        /// Connect response event
        /// </summary>
        /// <param name="invokeId"></param>
        /// <param name="response"></param>
        public void OnConnectResponse(string invokeId, string response)
        {
            FDTVersionofParentDTM = SupportedFDTVersion.FDT11;

            Helper.XMLDumper(response, "Response_" + invokeId);

            ProcessResponseQueueHandler objHandler = new ProcessResponseQueueHandler(HandleConnectResponseFromFrame);
            // FDT 1.1 connect responses are handled on a thread-pool thread without parent
            // information.
            objHandler.BeginInvoke(invokeId, response, false, null, null);
        }

        /// <summary>
        /// Disconnect Response event
        /// </summary>
        /// <param name="invokeId"></param>
        /// <param name="response"></param>
        public void OnDisconnectResponse(string invokeId, string response)
        {
            Helper.XMLDumper(response, "Response_" + invokeId);
            FDT12_DisConnectResponse(invokeId, response);
        }

        /// <summary>
        /// Transaction response event
        /// </summary>
        /// <param name="invokeId"></param>
        /// <param name="response"></param>
        public void OnTransactionResponse(string invokeId, string response)
        {
            Helper.XMLDumper(response, "Response_" + invokeId);

            ProcessTransactionResponseQueueHandler objHandler = new ProcessTransactionResponseQueueHandler(FDT12_TransactionResponse);
            // Handled on a thread-pool thread; ResponseProcessDone ends the call and swallows its
            // exceptions.
            objHandler.BeginInvoke(invokeId, response,
                   new AsyncCallback(ResponseProcessDone), objHandler);
        }
        #endregion Client To Frame EventHandler Implementation

        public GeneralCodes MenuSetBusAddr()
        {
            return GeneralCodes.S_OK;
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
