/*
 * Sits between an FDT applet and the CSERVER communication server. It implements both the request
 * interface the applet calls and the response interface the server calls back. Applet requests are
 * checked against the connection state, recorded under the transaction number (TAN) the server
 * hands back, and forwarded. Server responses are passed to the applet and then used to drop the
 * record and to react to link-loss codes. For one protocol id, a successful connect is held back
 * until the gateway's own command 13 read returns, and only then does the applet get its
 * ConnectResponse. Instance_Setup must run first and TkDispatcher must be set before error or
 * connect paths run; failures go through retry helpers that sleep and, after ten tries per
 * counter, tear the link down.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
    /// <summary>
    /// Implements and connects to FDT ICServerRequest interface
    /// </summary>
    /// <remarks>
    /// The gateway acts as a mediator between the applet and CSERVER.
    /// Works with FDT 100, capable of supporting both FDT 100 and 120,
    /// thru the FDT defined mediator implementation (interfaces).
    /// </remarks>
    internal sealed class clsGatewayHART : ICServerRequest, ICServerResponse
    {
        /// <summary>
        /// View object whose Address and TagName are exchanged with the server and handed to the
        /// applet in ConnectResponse; created in Instance_Setup and released in Detach.
        /// </summary>
        private clsView objViewDTM;
        /// <summary>
        /// Shared singleton used for the applet reference (SetCServer) and for loading message
        /// texts such as "Connection_Aborted".
        /// </summary>
        private Publics objPublics = Publics.Instance;
        /// <summary>
        /// Backing field for ConnectionProgress; writing through the property also moves
        /// enmConnectStatus, writing this field directly does not.
        /// </summary>
        private ConnectProgress enmConnectProgress;
        /// <summary>
        /// Retry budget per counter in ErrorRetry: ten sleeps, then the handlers give up.
        /// </summary>
        const int MAX_RETRY = 10;

        #region Internal helper classes

        /// <summary>
        /// AddressMode used in Addressdialog
        /// </summary>
        private enum AddressMode
        {
            /// <summary>
            /// Not referenced elsewhere in this class.
            /// </summary>
            enmMode_PollAddress = 1,
            enmMode_Tag = 2
        };

        /// <summary>
        /// Possible communication level error code, set by CSERVER
        /// </summary>
        private enum CommErrors
        {
            /// <summary>
            /// Server result codes, cast straight from hResult; a value not listed here still casts
            /// and is simply not matched by any case in HandleResponse.
            /// </summary>
            COM_ERR_OK = 0x0,
            COM_ERR_NOREGISTRATION = 0x1,
            COM_ERR_UNKNOWNREGISTRATION = 0x2,
            COM_ERR_WRONGMASTERTYPE = 0x4,
            COM_ERR_BAUDRATEnotSUPPORTED = 0x8,
            COM_ERR_PREAMBLECOUNToutofLIMITS = 0x10,
            COM_ERR_SENDRETRYCOUNToutofLimits = 0x20,
            COM_ERR_tomanySENDSPENDING = 0x40,
            COM_ERR_UNKNOWNREQUEST = 0x80,
            COM_ERR_MOREDEVICESthanLISTCOUNT = 0x100,
            COM_ERR_NODataAVAILABLE = 0x200,
            COM_ERR_UNKNOWNQUEUE = 0x400,
            COM_ERR_UNKNOWNCOMPORT = 0x1000,
            COM_ERR_UNKNOWNBAUDRATE = 0x2000,
            COM_ERR_COMMUNICATIONFAILED = 0x4000,
            COM_ERR_MOREDATAthanLISTCOUNT = 0x8000,
            /// <summary>
            /// Command_13_Res compares against the same value as a plain number, so a device error
            /// response still counts as an answer there.
            /// </summary>
            COM_ERR_ERROR_RESPONSE = 0x470000,
            /// <summary>
            /// unchecked is needed because 0x80470015 is above int.MaxValue; the member ends up
            /// negative, matching a negative hResult passed in ConnectResponse.
            /// </summary>
            COM_ERR_INVALID_DEVICE = unchecked((int)0x80470015)
        };

        /// <summary>
        /// Progress level of the connection
        /// </summary>
        private enum ConnectProgress
        {
            /// <summary>
            /// Off changes no connection status in the setter; callers that need NOT_CONNECTED set
            /// it themselves.
            /// </summary>
            Off = 0,
            Connect = 1,
            ReadTag = 2,
            Connected = 3,
            /// <summary>
            /// Failed is the only negative stage and maps to CONNECT_STATE_NOT_CONNECTED in the
            /// setter.
            /// </summary>
            Failed = -1
        };

        #endregion Internal helper classes

        /// <summary>
        /// Separate counters for ErrorHandlerApplet and ErrorHandlerCServer; ErrorRetry increments
        /// them and nothing in this class resets them, so the ten retries are spent over the
        /// object's lifetime.
        /// </summary>
        private int  intRetryCountforApplet = 0;
        private int intRetryCountforCServer = 0;

        /// <summary>
        /// The object is not usable until Instance_Setup has created the pending-request table and
        /// stored the server.
        /// </summary>
        public clsGatewayHART() { }

        # region Var dec

        /// <summary>
        /// Interface to CSERVER
        /// </summary>
        private ICServerResponse objAppletRespIf;
        /// <summary>
        /// Downstream server link; null before Instance_Setup and after Detach, and most request
        /// methods return 0x80004005 when it is null. The applet link above is set in AddClient and
        /// cleared by Detach or an exhausted ErrorHandlerApplet.
        /// </summary>
        private ICServerRequest objCServer;

        /// <summary>
        /// Connection request progress flag
        /// </summary>
        private ConnectProgress ConnectionProgress
        {
            get { return enmConnectProgress; }
            set
            {
                // Stored before the switch so the new stage is already visible to anything the
                // switch calls.
                enmConnectProgress = value;
                // Connect sets CONNECTING, ReadTag sets CONNECTED (which unlocks applet IO),
                // Failed sets NOT_CONNECTED; Connected changes no status but hands the stored
                // connect result to the applet.
                switch (value)
                {
                    case ConnectProgress.Off:
                        {
                            break;
                        }
                    case ConnectProgress.Connect:
                        {
                            enmConnectStatus = RecordState.CONNECT_STATE_CONNECTING;
                            break;
                        }
                    case ConnectProgress.Connected:
                        {
                            // A copy of the server's bytes is kept so that, after the applet call,
                            // the start of the stored array is overwritten with them again; e.g.
                            // server bytes {1,2,3} changed by the applet to {9,9,9} are {1,2,3}
                            // again after the copy back.
                            byte[] byteTemp = new byte[arrbytConnect_RespData.GetLength(0)];
                            arrbytConnect_RespData.CopyTo(byteTemp, 0);
                            int[] arrIntTemp = DTGHelper.ByteArrToIntArr(arrbytConnect_RespData);
                            // Uses the address set by SetAddressInfoDtm, the device info from
                            // ConnectRequest and the hResult saved in ConnectResponse;
                            // arrbytConnect_RespData is only assigned in ConnectResponse, so this
                            // case relies on that having run.
                            objAppletRespIf.ConnectResponse(objViewDTM.Address, arrStrDeviceInfo, ref arrIntTemp, (int)enmConnectRespRetVal);
                            arrbytConnect_RespData = DTGHelper.IntArrToByteArr(arrIntTemp);
                            byteTemp.CopyTo(arrbytConnect_RespData, 0);
                            break;
                        }
                    case ConnectProgress.ReadTag:
                        {
                            enmConnectStatus = RecordState.CONNECT_STATE_CONNECTED;
                            break;
                        }
                    case ConnectProgress.Failed:
                        {
                            enmConnectStatus = RecordState.CONNECT_STATE_NOT_CONNECTED;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Connection status flag
        /// </summary>
        private RecordState enmConnectStatus = RecordState.CONNECT_STATE_DISCONNECTING;

        /// <summary>
        /// Trace internal errors
        /// </summary>
        private Debugging objDebugging = Debugging.GetInstance;

        /// <summary>
        /// Client instance flag
        /// </summary>
        private object objClientID;

        /// <summary>
        /// Result and response data of the ConnectResponse from CSERVER
        /// </summary>
        private GeneralCodes enmConnectRespRetVal;
        /// <summary>
        /// Byte form of the server's RespData, held so the applet can be given it later when a
        /// command 13 reply completes the connect.
        /// </summary>
        private byte[] arrbytConnect_RespData;

        /// <summary>
        /// Connect state information
        /// </summary>
        private string[] arrStrDeviceInfo;
        private string strConnectionInfo;

        // Pending ReadIO/WriteIO requests
        private Dictionary<string, clsGatewayHARTService> dicPendingRequests;

        // Local request.
        private clsGatewayHARTService objServiceSemaphore;
        /// <summary>
        /// Used for error messages and, in ConnectResponse, for the protocol id; must be assigned
        /// through TkDispatcher before those paths run.
        /// </summary>
        private clsTkDispatcher objClsTkDispatcher;
        internal clsTkDispatcher TkDispatcher
        {
            set { objClsTkDispatcher = value; }
        }

        readonly private string strReadLock = string.Empty;

        #endregion

        #region Private helper methods

        /// <summary>
        /// To check if the IORequest's from Applet should be locked, and not
        /// sent to Cserver
        /// </summary>
        private bool IsIORequestLocked
        {
            get
            {
                // Applet IO is accepted only with a server attached and status CONNECTED; since
                // ConnectionProgress = ReadTag already sets CONNECTED, applet IO is accepted while
                // the command 13 read is still outstanding.
                return objCServer == null || enmConnectStatus != RecordState.CONNECT_STATE_CONNECTED;
            }
        }

        /// <summary>
        /// Check if the applet is valid, i.e.client stub not destroyed
        /// </summary>
        private bool IsClientValid
        {
            get
            {
                // True once AddClient has stored an applet response interface, until Detach or an
                // exhausted ErrorHandlerApplet clears it.
                return !(objAppletRespIf == null);
            }
        }

        /// <summary>
        /// Below the limit it increments the counter, blocks the calling thread for WaitMs and
        /// returns true; e.g. counter 9 becomes 10 after the sleep and true is returned, while
        /// counter 10 returns false at once without sleeping.
        /// </summary>
        private bool ErrorRetry(int WaitMs, ref int RetryCounter)
        {
            bool retVal = false;

            if (RetryCounter < MAX_RETRY)
            {
                RetryCounter++;
                System.Threading.Thread.Sleep(WaitMs);
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// True means the caller may treat the failure as retried; false once ten retries are used,
        /// after which the applet link is dropped.
        /// </summary>
        private bool ErrorHandlerApplet()
        {
            bool retVal = false;

            try
            {
                // Waits 117 ms per retry on the applet counter.
                if (ErrorRetry(117, ref intRetryCountforApplet)) retVal = true;
                else
                {
                    retVal = false;
                    if (objClientID != null)
                    {
                        // Dropping the link makes IsClientValid false, so later server responses
                        // are no longer forwarded; this only happens when objClientID is set.
                        objAppletRespIf = null;
                        // The server is aborted only while a connection exists or is being made or
                        // ended; an Abort result of 0 shows the "Connection_Aborted" message.
                        if (enmConnectStatus == RecordState.CONNECT_STATE_CONNECTED ||
                            enmConnectStatus == RecordState.CONNECT_STATE_CONNECTING ||
                            enmConnectStatus == RecordState.CONNECT_STATE_DISCONNECTING)
                            if (objCServer.Abort() == 0) objClsTkDispatcher.DtmEvent_OnErrorMessage(objPublics.Toolkit_LoadResString("Connection_Aborted"));
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here is passed to the server handler; if that one has also run out
                // of retries, objClientID is cleared.
                if (!ErrorHandlerCServer())
                    objClientID = null;
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message + " " + ex.StackTrace);
            }

            return retVal;
        }

        /// <summary>
        /// When retries run out, pending requests are failed back only while ConnectedIdle, and a
        /// disconnect indication with E_FAIL is sent to the applet link, if one is set, unless the
        /// status is already Disconnected.
        /// </summary>
        private bool ErrorHandlerCServer()
        {
            bool retVal = false;

            try
            {
                // Waits 113 ms per retry on its own counter, independent of the applet counter.
                if (ErrorRetry(113, ref intRetryCountforCServer)) retVal = true;
                else
                {
                    retVal = false;

                    if (IsClientValid)
                    {
                        if (enmConnectStatus == RecordState.CONNECT_STATE_CONNECTED)
                        {
                            // Pending applet requests are answered with E_FAIL only while
                            // CONNECTED; in other states they are left in the table.
                            ServiceRemoveAll();
                        }
                    }

                    // The connection status itself is not changed here; callers needing
                    // NOT_CONNECTED set it after the call.
                    if (enmConnectStatus != RecordState.CONNECT_STATE_NOT_CONNECTED && IsClientValid)
                        objAppletRespIf.DisConnectIndication(0, 0, 0, unchecked((int)GeneralCodes.E_FAIL));
                }
            }
            catch (Exception ex)
            {
                if (!ErrorHandlerCServer())
                    objClientID = null;
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message + " " + ex.StackTrace);
            }

            return retVal;
        }
        #endregion

        #region private data access methods

        /// <summary>
        /// Concatenates the values of a part of the byte array into a string
        /// </summary>
        /// <param name="pBytes">Array containing the data</param>
        /// <param name="iStart">Index position in the data to start</param>
        /// <param name="iStop">Index position in the data to end</param>
        /// <returns>String representation of the data received</returns>
        private string ByteArrayToString(ref byte[] pBytes, int iStart, int iStop)
        {
            // Appends the decimal text of each byte with no separator, stop index included; e.g.
            // {13,0} over 0..1 gives "130", and {1,30} gives the same text.
            string sRet = string.Empty;
            for (int i = iStart; i <= iStop; i++)
            {
                sRet += pBytes.GetValue(i);
            }
            return sRet;
        }

        #endregion

        #region Local Service
        /// <summary>
        /// Sends a request made by the gateway itself; the record is flagged HandleLocal so
        /// ReadResponse handles the reply instead of forwarding it to the applet.
        /// </summary>
        private bool ExecuteLocalRequest(ref byte[] Protocol)
        {
            int iTAN = 0;
            GeneralCodes ErrorCode;

            // The record goes into the shared setup slot objServiceSemaphore, replacing whatever
            // is there, because the TAN needed to store it is only known after the server call.
            ServiceSetup(ref Protocol, ResponseTypes.ReadResponse, true, ref objServiceSemaphore);
            int[] xn = DTGHelper.ByteArrToIntArr(Protocol);
            // Request local info.
            ErrorCode = objCServer.ReadIORequest(ref xn, ref iTAN);
            // This bypasses IsIORequestLocked, so it works while the status is still CONNECTING,
            // as in ConnectResponse.
            if (ErrorCode == GeneralCodes.S_OK)
                ServiceAdd(ref objServiceSemaphore, iTAN);
            else
            {
                ServiceDestroy(ref objServiceSemaphore);
                // Any result other than S_OK is turned into 0x80004005, so the method returns
                // false.
                ErrorCode = unchecked((GeneralCodes)0x80004005);
            }

            return (ErrorCode == GeneralCodes.S_OK);
        }

        /// <summary>
        /// Returns false when the server refuses the read; ConnectResponse then aborts and fails
        /// the connect.
        /// </summary>
        private bool Command_13_Req()
        {
            byte[] byteProtocol = new byte[2];
            byteProtocol[0] = 13;       // Command #13
            byteProtocol[1] = 0;        // No data
            return ExecuteLocalRequest(ref byteProtocol);
        }

        /// <summary>
        /// Decides whether the reply to the gateway's own command 13 read completes a connect that
        /// is waiting in the ReadTag stage.
        /// </summary>
        private void Command_13_Res(byte DataLen, ref byte[] Data, byte respLen, ref byte[] Resp, GeneralCodes ComResult)
        {
            if (ComResult == GeneralCodes.S_OK || (int)ComResult == 0x470000)
            {
                // A data length of 21 moves to Connected from any stage, so a command 13 read
                // started by SetAddressInfo also sends the applet a fresh ConnectResponse.
                if (DataLen == 21)
                {
                    ConnectionProgress = ConnectProgress.Connected;
                }
                else if (ConnectionProgress == ConnectProgress.ReadTag)
                    if ((byte)Resp.GetValue(1) == 0x40) ConnectionProgress = ConnectProgress.Connected;
            }
            else
            {
                // A failed read matters only while waiting in ReadTag; Failed sets NOT_CONNECTED,
                // which locks applet IO again, and the setter sends the applet nothing.
                if (ConnectionProgress == ConnectProgress.ReadTag) ConnectionProgress = ConnectProgress.Failed;
            }
        }
        #endregion

        #region Transaction control
        /// <summary>
        /// Runs after a response has been given to the applet: drops the pending record for the TAN
        /// and, for the three link-loss codes, aborts the server and tells the applet the
        /// connection is gone.
        /// </summary>
        private void HandleResponse(CommErrors ComResult, int TransactionCode, byte respLen, ref byte[] Resp, byte DataLen, ref object Data)
        {
            byte[] protocolActual = new byte[2];
            byte len;
            clsGatewayHARTService itemRemoved = null;

            if (IsClientValid)
            {
                if (Data != null || DataLen == 0)
                {
                    protocolActual[0] = 0;
                    protocolActual[1] = 0;
                    len = 0;
                }
                else
                {
                    protocolActual = (byte[])Data;
                    len = DataLen;
                }

                // The record is dropped for every result code, errors included, so a TAN is
                // answered at most once through this path.
                ServiceRemove(TransactionCode, ref itemRemoved);

                switch (ComResult)
                {
                    // The device answered, even if with an error, so no connection handling is
                    // needed.
                    case CommErrors.COM_ERR_OK:
                    case CommErrors.COM_ERR_ERROR_RESPONSE:
                        {
                            break;
                        }
                    case CommErrors.COM_ERR_NODataAVAILABLE:
                    case CommErrors.COM_ERR_COMMUNICATIONFAILED:
                    case CommErrors.COM_ERR_MOREDATAthanLISTCOUNT:
                        {
                            // The status before the error is saved because it is overwritten next
                            // and still decides which cleanup runs.
                            RecordState enmLastSavedConnectStatus = enmConnectStatus;
                            enmConnectStatus = RecordState.CONNECT_STATE_NOT_CONNECTED;
                            if (objCServer.Abort() == 0)
                                objClsTkDispatcher.DtmEvent_OnErrorMessage(objPublics.Toolkit_LoadResString("Connection_Aborted"));

                            switch (enmLastSavedConnectStatus)
                            {
                                case RecordState.CONNECT_STATE_CONNECTING:
                                case RecordState.CONNECT_STATE_CONNECTED:
                                case RecordState.CONNECT_STATE_DISCONNECTING:
                                    {
                                        // Off is set only when a connect was under way; since Off
                                        // changes no status, the NOT_CONNECTED set above stays.
                                        if (enmLastSavedConnectStatus == RecordState.CONNECT_STATE_CONNECTING)
                                            ConnectionProgress = ConnectProgress.Off;
                                        // The applet gets E_FAIL, then every pending applet
                                        // request is answered with E_FAIL by ServiceRemoveAll.
                                        objAppletRespIf.DisConnectIndication(0, 0, 0, unchecked((int)GeneralCodes.E_FAIL));
                                        ServiceRemoveAll();
                                        break;
                                    }
                                // Reached when the status was already NOT_CONNECTED; the
                                // disconnect detail sent here is the server's code instead of
                                // E_FAIL.
                                default:
                                    {
                                        // Status is already NOT_CONNECTED from above, so the
                                        // re-saved value is NOT_CONNECTED and the final test takes
                                        // its else branch, setting progress Off.
                                        enmLastSavedConnectStatus = enmConnectStatus;
                                        enmConnectStatus = RecordState.CONNECT_STATE_NOT_CONNECTED;
                                        if (objCServer.Abort() == 0)
                                            objClsTkDispatcher.DtmEvent_OnErrorMessage(objPublics.Toolkit_LoadResString("Connection_Aborted"));

                                        objAppletRespIf.DisConnectIndication(0, 0, 0, (int)ComResult);

                                        if (enmLastSavedConnectStatus == RecordState.CONNECT_STATE_CONNECTED || enmLastSavedConnectStatus == RecordState.CONNECT_STATE_DISCONNECTING)
                                            ServiceRemoveAll();
                                        else
                                            ConnectionProgress = ConnectProgress.Off;
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Overload for responses that carry a data length but no data object.
        /// </summary>
        private void HandleResponse(CommErrors ComResult, int TransactionCode, byte respLen, ref byte[] Resp, byte DataLen)
        {
            object Data = null;
            HandleResponse(ComResult, TransactionCode, respLen, ref Resp, DataLen, ref Data);
        }

        /// <summary>
        /// Overload for a data object with the length taken as 0.
        /// </summary>
        private void HandleResponse(CommErrors ComResult, int TransactionCode, byte respLen, ref byte[] Resp, ref object Data)
        {
            HandleResponse(ComResult, TransactionCode, respLen, ref Resp, 0, ref Data);
        }

        /// <summary>
        /// Overload for write responses, which have neither data nor data length.
        /// </summary>
        private void HandleResponse(CommErrors ComResult, int TransactionCode, byte respLen, ref byte[] Resp)
        {
            object Data = null;
            HandleResponse(ComResult, TransactionCode, respLen, ref Resp, 0, ref Data);
        }
        #endregion

        #region Diverse helpers
        /// <summary>
        /// Only nulls the caller's reference; a record already stored in the table stays there.
        /// </summary>
        private void ServiceDestroy(ref clsGatewayHARTService ServiceItem)
        {
            ServiceItem = null;
        }

        /// <summary>
        /// Serivce Key generator used to map an Instance data to a TAN
        /// </summary>
        /// <param name="Tan"></param>
        /// <returns></returns>
        private string ServiceKey(int Tan)
        {
            // Nine-digit zero-padded key; e.g. TAN 42 gives "TAN000000042" and TAN -1 gives
            // "TAN-000000001".
            return "TAN" + Tan.ToString("000000000");
        }

        /// <summary>
        /// Replaces ServiceItem with a fresh record: first byte as command number, whole telegram
        /// as text, TAN -1 until ServiceAdd sets it. An empty array has upper bound -1, so the
        /// command number is left unset and the telegram is empty.
        /// </summary>
        private void ServiceSetup(ref byte[] Protocol, ResponseTypes ResponseType, bool LocalService, ref clsGatewayHARTService ServiceItem)
        {
            int indFirst = Protocol.GetLowerBound(0);

            ServiceItem = new clsGatewayHARTService();

            if (Protocol.GetUpperBound(0) >= 0)
            {
                ServiceItem.CommandNo = (byte)Protocol.GetValue(indFirst);
                ServiceItem.RequestTelegram = ByteArrayToString(ref Protocol,
                                                                indFirst,
                                                                Protocol.GetUpperBound(0));
            }
            else
                ServiceItem.RequestTelegram = string.Empty;

            ServiceItem.ResponseType = ResponseType;
            ServiceItem.TransactionCode = -1;

            // ContentValid is always true here, so ServiceAdd stores every record built by this
            // method.
            ServiceItem.ContentValid = true;
            ServiceItem.HandleLocal = LocalService;
        }

        /// <summary>
        /// Stamps the TAN, stores the record under ServiceKey(TAN) and empties the slot; a TAN
        /// already pending makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private void ServiceAdd(ref clsGatewayHARTService ServiceItem, int TransactionCode)
        {
            ServiceItem.TransactionCode = TransactionCode;
            string sKey = ServiceKey(TransactionCode);
            if (ServiceItem.ContentValid)
                dicPendingRequests.Add(sKey, ServiceItem);

            // The table keeps the record; clearing the slot frees it for the next request setup.
            ServiceDestroy(ref ServiceItem);
        }

        /// <summary>
        /// Finds the record by scanning for a matching TAN and removes the first match; the removed
        /// record is not returned, and ServiceItem is nulled only when no match exists.
        /// </summary>
        private void ServiceRemove(int TransActionNumber, ref clsGatewayHARTService ServiceItem)
        {
            string sKey = null;
            if (ServiceExists(TransActionNumber, ref sKey))
            {
                dicPendingRequests.Remove(sKey);
            }
            else
            {
                if (ServiceItem != null)
                    ServiceDestroy(ref ServiceItem);
            }
        }

        /// <summary>
        /// Linear scan comparing each record's TransactionCode; stops at the first match and leaves
        /// Key unchanged when none is found.
        /// </summary>
        private bool ServiceExists(int TransActionNumber, ref string Key)
        {
            clsGatewayHARTService item = new clsGatewayHARTService();
            bool bRet = false;
            System.Collections.IDictionaryEnumerator iter
                = dicPendingRequests.GetEnumerator();
            while (iter.MoveNext())
            {
                item = (clsGatewayHARTService)iter.Value;
                if (item.TransactionCode == TransActionNumber)
                {
                    Key = iter.Key.ToString();
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Leaves ServiceItem as the caller set it when the TAN is not pending, so ReadResponse can
        /// apply its own fallback.
        /// </summary>
        private bool ServiceGet(int TransActionNumber, ref clsGatewayHARTService ServiceItem)
        {
            string msKey = string.Empty;
            bool bRet = false;

            if (ServiceExists(TransActionNumber, ref msKey))
            {
                ServiceItem = dicPendingRequests[msKey];
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Answers every pending applet request with E_FAIL through the response call matching its
        /// type, then empties the table.
        /// </summary>
        private void ServiceRemoveAll()
        {
            if (dicPendingRequests.Count > 0)
            {
                int count;
                byte[] byteInputSend = new byte[2];
                byte[] byteOutputSend = new byte[3];
                clsGatewayHARTService item = new clsGatewayHARTService();
                // Every failure reply uses a three-byte response of command number, 0x80, 0 and an
                // empty two-byte data block, with lengths 3 and 0.
                byteOutputSend[0] = 0; byteOutputSend[1] = 0x80; byteOutputSend[2] = 0;
                byteInputSend[0] = 0; byteInputSend[1] = 0;

                // The setup slot is cleared too, so a record between setup and ServiceAdd is
                // discarded.
                ServiceDestroy(ref objServiceSemaphore);

                System.Collections.IDictionaryEnumerator iter
                    = dicPendingRequests.GetEnumerator();
                while (iter.MoveNext())
                {
                    item = (clsGatewayHARTService)iter.Value;
                    // Checked per item; if the applet link is gone, the records are just dropped
                    // by Clear.
                    if (IsClientValid)
                    {
                        // Local records, such as command 13 reads, have no applet waiting and are
                        // dropped without a reply.
                        if (!item.HandleLocal)
                        {
                            byteOutputSend[0] = item.CommandNo;
                            count = item.TransactionCode;
                            int[] x = DTGHelper.ByteArrToIntArr(byteOutputSend);
                            int[] y = DTGHelper.ByteArrToIntArr(byteInputSend);
                            switch (item.ResponseType)
                            {
                                case ResponseTypes.ReadResponse:
                                    {
                                        objAppletRespIf.ReadResponse(count, unchecked((int)GeneralCodes.E_FAIL),
                                                                         3, ref x, 0, ref y);
                                        break;
                                    }
                                case ResponseTypes.WriteResponse:
                                    {
                                        objAppletRespIf.WriteResponse(count, unchecked((int)GeneralCodes.E_FAIL), 3, ref x);
                                        break;
                                    }
                                case ResponseTypes.DataExchangeResponse:
                                    {
                                        objAppletRespIf.DataExchangeResponse(count, unchecked((int)GeneralCodes.E_FAIL),
                                                                            3, ref x,
                                                                            0, ref y);
                                        break;
                                    }
                            }
                            // Converted back after each call, so any change the applet makes to
                            // the arrays carries into the next item, except the command byte,
                            // which is set per item.
                            byteOutputSend = DTGHelper.IntArrToByteArr(x);
                            byteInputSend = DTGHelper.IntArrToByteArr(y);
                        }
                    }
                }
                // Cleared only after the loop, as a Dictionary cannot be changed while it is being
                // enumerated.
                dicPendingRequests.Clear();
            }
        }
        #endregion

        #region HART Specific
        /// <summary>
        /// Decodes a 6-bit packed ASCII string into a proper string.
        /// </summary>
        /// <param name="sSrc">
        /// string containg 6-bit packed Ascii
        /// </param>
        /// <param name="iSrcLen">The length of the <paramref name="sSrc"/></param>
        /// <param name="sDst">Not used</param>
        /// <returns>Returns the sring decoded from <paramref name="sSrc"/> </returns>
        private string fncUnpackAscii(string sSrc, int iSrcLen, string sDst)
        {
            // Starts the count at 0 and caps output at 1000 characters; a false result from the
            // decoder gives " ", an exception here gives "".
            string sRet = "                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                        ";
            int x = 0, y = 1000;
            try
            {
                // x comes back as the number of decoded characters, and the decoded text is cut to
                // that length and trimmed.
                if (fncUnpackAscii(ref sSrc, iSrcLen, ref sRet, ref x, y))
                    return sRet.Substring(0, x).Trim();
                return " ";
            }
            catch (Exception exp)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error occured while calling Win32 Dll :" + exp.Message + " - " + exp.StackTrace);
                return "";
            }
        }


        /// <summary>
        /// Unpacks each group of three source characters into four 6-bit values. Values below 32
        /// get 64 ('@') added, so 0 becomes '@' and 1 becomes 'A', while 32 to 63 stay as they are.
        /// </summary>
        private bool fncUnpackAscii(ref string strSrc, int SrcLen, ref string strDst, ref int DstLen, int MaxLen)
        {
            char[] cSrc = new char[SrcLen];
            char[] cDst = new char[MaxLen];

            try
            {
                int len = 0, dsti = 0, srci = 0;
                cSrc = strSrc.ToCharArray();
                // Only whole three-character groups are decoded; e.g. SrcLen 8 gives len 6, two
                // groups and eight output characters, and the last two source characters are
                // ignored.
                len = SrcLen - (SrcLen % 3);
                while (len > 0)
                {
                    // The first value is the top six bits of the first source character; the next
                    // ones combine shifted bits of neighbouring characters, each masked to 0x3F.
                    cDst[dsti] = (char)(((cSrc[srci] >> 2) & 0x3F));
                    if (cDst[dsti] < ' ') cDst[dsti] += '@';
                    // DstLen counts every character written; reaching MaxLen returns true at once,
                    // without assigning strDst.
                    if (++DstLen >= MaxLen) return true;
                    cDst[dsti + 1] = (char)((((cSrc[srci]) << 4) & 0x3F) | ((cSrc[srci + 1] >> 4) & 0x3F));
                    if (cDst[dsti + 1] < ' ') cDst[dsti + 1] += '@';
                    if (++DstLen >= MaxLen) return true;
                    cDst[dsti + 2] = (char)((((cSrc[srci + 1]) << 2) & 0x3F) | ((cSrc[srci + 2] >> 6) & 0x3F));
                    if (cDst[dsti + 2] < ' ') cDst[dsti + 2] += '@';
                    if (++DstLen >= MaxLen) return true;
                    cDst[dsti + 3] = (char)(((cSrc[srci + 2]) & 0x3F));
                    if (cDst[dsti + 3] < ' ') cDst[dsti + 3] += '@';
                    if (++DstLen >= MaxLen) return true;

                    dsti = dsti + 4;
                    srci = srci + 3;
                    len = len - 3;
                } // while...

                // On a normal finish strDst holds exactly DstLen characters; since the buffer is
                // filled from index 0, callers must pass DstLen as 0, as the wrapper does.
                strDst = new string(cDst, 0, DstLen);
                return true;

            }
            catch (Exception exp)
            {
                // An exception, e.g. SrcLen longer than the string, is traced and gives false,
                // which the wrapper turns into " ".
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " : " + exp.StackTrace);
                return false;
            }
        }

        #endregion

        #region ICServerRequest Interface
        // It could happen that the FDT2.0 applet calls ICServerRequest IF methods, where it is still
        // marked not compatible.So these will always be there (as these are coming from the applet side).
        // Hence for the FDT1.0 version, there shall not be a IClientRequest interface visible.
        /// <summary>
        /// Methods to hook-up the View and Controler parts of the Applet
        /// During the instantiation of the gateway, it attaches to the Applet,
        /// via the instance <c>objCServer</c> pointing to CSERVER <paramref name="extCServer"/>.
        /// And then it talks to Applet via its <c>ICServerRequest</c> interface.
        /// During this process, FDT Server DTM is not involved, as opposed to FDT2.0
        /// mechanism.
        /// </summary>
        /// <param name="extCServer">Contains information required by CSERVER, that the
        /// FDT2.0 Server DTM had already providided, required for CSERVER to be functional</param>
        /// <returns>Result of gateway initialisation and data exchange methods</returns>
        internal GeneralCodes Instance_Setup(ICServerRequest extCServer)
        {
            // The pending-request table exists only from here on, so every other member that
            // touches it needs this method to have run first.
            this.dicPendingRequests = new Dictionary<string, clsGatewayHARTService>();
            this.objCServer = extCServer;
            GeneralCodes retVal = default(GeneralCodes);

            // 1. Instantiate the View backbone of the Applet
            this.objViewDTM = new clsView();
            // A view that fails to set up is only traced; setup continues with it.
            if (!this.objViewDTM.Instance_Setup(this.objPublics.objApplet.AppletItemManagerInstance))
            {
                this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "ICServerRequest clsViewDTM instance could not be setup");
            }

            // 2. Try setting-up ICServerRequest in the applet
            ICServerRequest appletCServerObj = this;
            // Registers the gateway as the applet's server, so applet requests come through the
            // ICServerRequest methods below; the applet's result is returned unchanged.
            retVal = objPublics.objApplet.SetCServer(appletCServerObj);
            return retVal;
        }

        internal void Instance_Destroy()
        {
            // Detach runs first, while the table still exists, so pending requests can still be
            // answered; afterwards the table is null and the gateway needs a new Instance_Setup.
            Detach();

            this.dicPendingRequests.Clear();
            this.dicPendingRequests = null;
            this.objClientID = null;
            this.objClsTkDispatcher = null;

            this.objDebugging = null;
            this.objServiceSemaphore = null;
            this.objPublics = null;
        }

        /// <summary>
        /// Stores the applet's response interface, then registers the gateway itself with the
        /// server, so every server callback passes through the ICServerResponse methods here.
        /// </summary>
        GeneralCodes ICServerRequest.AddClient
            (ICServerResponse ClientIF, ref string[] KeyParamList)
        {
            GeneralCodes retVal = GeneralCodes.S_OK;
            try
            {
                if (this.objCServer == null)
                    retVal = unchecked((GeneralCodes)0x80004005);
                else
                {
                    // Save client interface.
                    this.objAppletRespIf = ClientIF;

                    // Try calling downstream
                    ICServerResponse itfLink = this;
                    retVal = this.objCServer.AddClient(itfLink, ref KeyParamList);
                    // Status becomes NOT_CONNECTED whatever the server returned; ConnectRequest
                    // needs this, as the initial DISCONNECTING status makes it refuse.
                    this.enmConnectStatus = RecordState.CONNECT_STATE_NOT_CONNECTED;
                }
            }
            catch (Exception exp)
            {
                this.objClientID = null;
                // When retries are spent, the failure code is returned and the handler runs again,
                // going straight to its exhausted branch since the counter stays at ten.
                if (!ErrorHandlerCServer())
                {
                    retVal = unchecked((GeneralCodes)0x80004005);
                    ErrorHandlerCServer();
                }
                this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
            }
            return (retVal);
        }


        /// <summary>
        /// Forwards the removal, then resets the connection state and answers pending requests with
        /// E_FAIL while the applet link still exists; a failure with no retries left detaches
        /// completely.
        /// </summary>
        GeneralCodes ICServerRequest.RemoveClient()
        {
            GeneralCodes retVal = GeneralCodes.S_OK;

            try
            {
                if (this.objCServer == null)
                    retVal = unchecked((GeneralCodes)0x80004005);
                else
                {
                    retVal = this.objCServer.RemoveClient();

                    this.objClientID = null;
                    this.enmConnectStatus = RecordState.CONNECT_STATE_NOT_CONNECTED;
                    ConnectionProgress = ConnectProgress.Off;
                    ServiceRemoveAll();
                }
            }
            catch (Exception exp)
            {
                if (!ErrorHandlerCServer())
                {
                    Detach();
                    retVal = unchecked((GeneralCodes)0x80004005);
                }
                this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
            }

            return retVal;
        }


        /// <summary>
        /// Only NOT_CONNECTED starts a connect; a second request while CONNECTING returns S_OK
        /// without sending, while CONNECTED, DISCONNECTING or no server return 0x80004005.
        /// </summary>
        GeneralCodes ICServerRequest.ConnectRequest(string AddressInfo, string[] DeviceInfo)
        {
            var retVal = unchecked((GeneralCodes)0x80004005);
            bool bRead = true;
            if (this.objCServer == null)
            {
                retVal = unchecked((GeneralCodes)0x80004005);
                bRead = false;
            }
            else if (this.enmConnectStatus == RecordState.CONNECT_STATE_CONNECTING)
            {
                retVal = GeneralCodes.S_OK;
                bRead = false;
            }
            else if (this.enmConnectStatus == RecordState.CONNECT_STATE_DISCONNECTING || this.enmConnectStatus == RecordState.CONNECT_STATE_CONNECTED)
            {
                retVal = unchecked((GeneralCodes)0x80004005);
                bRead = false;
            }

            if (bRead)
            { // Clean out result display
                // Device info is kept so the later ConnectResponse to the applet can return it.
                this.arrStrDeviceInfo = DeviceInfo;
                this.strConnectionInfo = string.Empty;

                try
                {
                    // The view's tag and address are pushed to the server before the connect
                    // request goes out.
                    SetAddressInfoCSV();
                    retVal = this.objCServer.ConnectRequest("DEVICE-1", this.arrStrDeviceInfo);
                }
                catch (Exception exp)
                {
                    if (!ErrorHandlerCServer()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }

                // S_OK moves progress to Connect (CONNECTING); any other result, including a
                // caught exception, moves it to Failed (NOT_CONNECTED).
                if (retVal == GeneralCodes.S_OK)
                {
                    ConnectionProgress = ConnectProgress.Connect;
                    enmConnectStatus = RecordState.CONNECT_STATE_CONNECTING;
                }
                else ConnectionProgress = ConnectProgress.Failed;
            }
            return retVal;
        }

        /// <summary>
        /// CONNECTING or CONNECTED forwards the disconnect and enters DISCONNECTING; a repeat while
        /// DISCONNECTING aborts locally and tells the applet E_FAIL; NOT_CONNECTED returns
        /// 0x80004005.
        /// </summary>
        GeneralCodes ICServerRequest.DisConnectRequest()
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (objCServer == null) retVal = unchecked((GeneralCodes)0x80004005);
            else
            {
                try
                {
                    switch (this.enmConnectStatus)
                    {
                        case RecordState.CONNECT_STATE_CONNECTING:
                        case RecordState.CONNECT_STATE_CONNECTED:
                            {
                                retVal = this.objCServer.DisConnectRequest();
                                enmConnectStatus = RecordState.CONNECT_STATE_DISCONNECTING;
                                break;
                            }
                        case RecordState.CONNECT_STATE_DISCONNECTING:
                            {
                                if (this.objCServer.Abort() == 0)
                                    objClsTkDispatcher.DtmEvent_OnErrorMessage(objPublics.Toolkit_LoadResString("Connection_Aborted"));
                                enmConnectStatus = RecordState.CONNECT_STATE_NOT_CONNECTED;
                                retVal = GeneralCodes.S_OK;
                                objAppletRespIf.DisConnectIndication(0, 0, 0, unchecked((int)GeneralCodes.E_FAIL));
                                break;
                            }
                    }
                }
                catch (Exception exp)
                {
                    if (!ErrorHandlerCServer()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }
                // Progress is reset whenever a server is attached, even if the disconnect failed.
                ConnectionProgress = ConnectProgress.Off;
            }
            return retVal;
        }

        /// <summary>
        /// Resets progress and status before aborting the server, and always reports S_OK unless an
        /// exception is caught.
        /// </summary>
        GeneralCodes ICServerRequest.Abort()
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (this.objCServer == null) retVal = unchecked((GeneralCodes)0x80004005);
            else
            {
                try
                {
                    ConnectionProgress = ConnectProgress.Off;
                    RecordState enmTemp = this.enmConnectStatus;
                    enmConnectStatus = RecordState.CONNECT_STATE_NOT_CONNECTED;
                    if (this.objCServer.Abort() == 0)
                        objClsTkDispatcher.DtmEvent_OnErrorMessage(objPublics.Toolkit_LoadResString("Connection_Aborted"));
                    // Reset the gateway-service session queue
                    if (enmTemp == RecordState.CONNECT_STATE_CONNECTED)
                    {
                        ServiceRemoveAll();
                    }
                    retVal = GeneralCodes.S_OK;
                }
                catch (Exception exp)
                {
                    if (!ErrorHandlerCServer()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }
            }
            return retVal;
        }

        /// <summary>
        /// The local record is dropped before the server is asked to cancel, whatever the server
        /// answers; if the TAN is not pending, the setup slot is cleared instead.
        /// </summary>
        GeneralCodes ICServerRequest.Cancel(int TransActionNumber)
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (this.objCServer == null) retVal = unchecked((GeneralCodes)0x80004005);
            else
            {
                try
                {
                    ServiceRemove(TransActionNumber, ref this.objServiceSemaphore);
                    retVal = objCServer.Cancel(TransActionNumber);
                }
                catch (Exception exp)
                {
                    if (!ErrorHandlerCServer()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Refused unless IsIORequestLocked allows it; the request is recorded in the setup slot,
        /// forwarded, and then stored under the TAN the server returns, or discarded on failure.
        /// </summary>
        GeneralCodes ICServerRequest.ReadIORequest
            (ref int[] RequestStr, ref int TransActionNumber)
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (this.IsIORequestLocked) retVal = unchecked((GeneralCodes)0x80004005);
            else
            {
                try
                {
                    byte[] byteSprotocol = DTGHelper.IntArrToByteArr(RequestStr);
                    ServiceSetup(ref byteSprotocol, ResponseTypes.ReadResponse, false, ref this.objServiceSemaphore);
                    retVal = this.objCServer.ReadIORequest(ref RequestStr, ref TransActionNumber);
                }
                catch (Exception exp)
                {
                    // -1 tells the applet no TAN was issued when the server call threw.
                    TransActionNumber = -1;
                    if (!ErrorHandlerCServer()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }

                if (retVal == GeneralCodes.S_OK)
                    ServiceAdd(ref this.objServiceSemaphore, TransActionNumber);
                else
                    ServiceDestroy(ref this.objServiceSemaphore);
            }

            return retVal;
        }

        /// <summary>
        /// Same flow as ReadIORequest, but recorded as WriteResponse, so ServiceRemoveAll answers
        /// it with WriteResponse.
        /// </summary>
        GeneralCodes ICServerRequest.WriteIORequest
                            (ref int[] RequestStr, ref int TransActionNumber)
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (IsIORequestLocked) retVal = unchecked((GeneralCodes)0x80004005);
            else
            {
                // Conversion and setup run outside the try, so exceptions from them reach the
                // applet.
                byte[] byteSprotocol = DTGHelper.IntArrToByteArr(RequestStr);
                ServiceSetup(ref byteSprotocol, ResponseTypes.WriteResponse, false, ref this.objServiceSemaphore);
                try
                {
                    retVal = objCServer.WriteIORequest(ref RequestStr, ref TransActionNumber);
                }
                catch (Exception exp)
                {
                    TransActionNumber = -1;
                    if (!ErrorHandlerCServer()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }

                if (retVal == GeneralCodes.S_OK)
                    ServiceAdd(ref this.objServiceSemaphore, TransActionNumber);
                else
                    ServiceDestroy(ref this.objServiceSemaphore);
            }

            return retVal;
        }

        /// <summary>
        /// Always returns 0x80004005; this gateway takes no init call.
        /// </summary>
        GeneralCodes ICServerRequest.fncInit(string sSVDFileName, string sParameterFileName, SupportedFDTVersion sInitString)
        {
            return unchecked((GeneralCodes)0x80004005);
        }

        /// <summary>
        /// Does nothing; teardown goes through Instance_Destroy.
        /// </summary>
        void ICServerRequest.Destroy()
        {
        }

        /// <summary>
        /// Pass-through to the server, with the usual null check and retry handling.
        /// </summary>
        GeneralCodes ICServerRequest.MenuSetBusAddr()
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (objCServer == null) retVal = unchecked((GeneralCodes)0x80004005);
            else
            {
                try
                {
                    retVal = this.objCServer.MenuSetBusAddr();
                }
                catch (Exception exp)
                {
                    if (!ErrorHandlerCServer()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the server's document, or "" when no server is attached or the call throws.
        /// </summary>
        string ICServerRequest.GetFDTHardwareScanIdentDocument()
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            string strDocument = "";
            if (objCServer != null)
            {
                try
                {
                    strDocument = this.objCServer.GetFDTHardwareScanIdentDocument();
                }
                catch (Exception exp)
                {
                    strDocument = "";
                    if (!ErrorHandlerCServer()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }
            }
            return strDocument;
        }

        /// <summary>
        /// Pass-through to the server's queue flush.
        /// </summary>
        GeneralCodes ICServerRequest.FlushCServerQueue()
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (objCServer == null)
            {
                retVal = unchecked((GeneralCodes)0x80004005);
            }
            else
            {
                try
                {
                    retVal = this.objCServer.FlushCServerQueue();
                }
                catch (Exception exp)
                {
                    if (!ErrorHandlerCServer()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }
            }
            return retVal;
        }
        #endregion

        #region ICServerResponse Interface
        /// <summary>
        /// Server's answer to ConnectRequest. For one protocol id it checks the answer and starts a
        /// command 13 read, holding back the applet's ConnectResponse; for any other protocol it
        /// completes the connect at once.
        /// </summary>
        GeneralCodes ICServerResponse.ConnectResponse
                (string AddressInfo, object DeviceInfo, ref int[] RespData, int hResult)
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (IsClientValid)
            {
                CommErrors ComResult = (CommErrors)hResult;
                bool bIssueDisConnectInd = false;
                // Result and bytes are stored so ConnectionProgress = Connected can pass them to
                // the applet later.
                arrbytConnect_RespData = DTGHelper.IntArrToByteArr(RespData);
                enmConnectRespRetVal = (GeneralCodes)hResult;

                int iLength;
                try
                {
                    // If the length cannot be read it is taken as 0, which fails the connect under
                    // the checked protocol.
                    iLength = RespData.GetLength(0);
                }
                catch (Exception exp)
                {
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " : " + exp.StackTrace);
                    iLength = 0;
                }
                // Check received ConnectResponse.
                if (objClsTkDispatcher.DataManagerInstance.XML_GetProtocolId == "036D1498-387B-11D4-86E1-00E0987270B9")
                {
                    // Needs an OK result and at least 12 response values; anything else fails the
                    // connect.
                    if (ComResult == CommErrors.COM_ERR_OK && iLength >= 12)
                    {
                        // The server's address is copied into the view first, so the applet's
                        // ConnectResponse carries it.
                        SetAddressInfoDtm();

                        // If the read cannot be sent the server is aborted and the connect fails;
                        // if it is sent, progress moves to ReadTag (status CONNECTED) and
                        // Command_13_Res completes the connect later.
                        if (!Command_13_Req())
                        {
                            if (objCServer != null)
                            {
                                try
                                {
                                    objCServer.Abort();
                                }
                                catch (Exception exp)
                                {
                                    if (!ErrorHandlerApplet()) retVal = unchecked((GeneralCodes)0x80004005);
                                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                                }
                            }
                            bIssueDisConnectInd = true;
                        }
                        else ConnectionProgress = ConnectProgress.ReadTag;

                    } // iLength
                    else
                    {
                        bIssueDisConnectInd = true;
                        // Only the invalid-device code shows a message; other failures reach the
                        // applet only through its ConnectResponse.
                        if (ComResult == CommErrors.COM_ERR_INVALID_DEVICE)
                            objClsTkDispatcher.DtmEvent_OnErrorMessage(objPublics.Toolkit_LoadResString("Wrong_DeviceType_Connected"));
                    }
                }
                else
                {
                    // ReadTag sets CONNECTED first, because the Connected stage sets no status
                    // itself, then Connected hands the result to the applet.
                    ConnectionProgress = ConnectProgress.ReadTag;
                    ConnectionProgress = ConnectProgress.Connected;
                }
                // Tell applet connection failed.
                if (bIssueDisConnectInd)
                {
                    // Failed sets Disconnected before the applet gets the server result as its
                    // ConnectResponse; a result of OK becomes a failure, as the connect failed.
                    ConnectionProgress = ConnectProgress.Failed;
                    enmConnectStatus = RecordState.CONNECT_STATE_NOT_CONNECTED;
                    if (enmConnectRespRetVal == GeneralCodes.S_OK) enmConnectRespRetVal = GeneralCodes.E_FAIL;
                    try
                    {
                        // Changes the applet makes to the response array are copied back into the
                        // stored bytes.
                        int[] xx = DTGHelper.ByteArrToIntArr(arrbytConnect_RespData);
                        objAppletRespIf.ConnectResponse(objViewDTM.Address, arrStrDeviceInfo, ref xx, (int)enmConnectRespRetVal);
                        arrbytConnect_RespData = DTGHelper.IntArrToByteArr(xx);
                    }
                    catch (Exception exp)
                    {
                        if (!ErrorHandlerApplet()) retVal = unchecked((GeneralCodes)0x80004005);
                        this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                    }
                }

                // The server is told S_OK whenever an applet link exists, whatever the connect
                // outcome; failures are reported to the applet.
                retVal = GeneralCodes.S_OK;
            }
            return retVal;
        }

        /// <summary>
        /// Forwards to the applet first, then lets HandleResponse drop the record and handle
        /// link-loss codes; the applet's result is returned.
        /// </summary>
        GeneralCodes ICServerResponse.DataExchangeResponse
                            (int TransActionNumber, int hResult,
                             byte RespLen, ref int[] RespData, byte DataLen, ref int[] Data)
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (IsClientValid)
            {
                try
                {
                    retVal = objAppletRespIf.DataExchangeResponse(TransActionNumber, hResult, RespLen, ref RespData, DataLen, ref Data);
                    object objData = Data;
                    byte[] bytedata = DTGHelper.IntArrToByteArr(RespData);
                    HandleResponse(
                        (CommErrors)hResult, TransActionNumber,
                        RespLen, ref bytedata,
                        DataLen, ref objData);
                    // Data comes back as the same array, since HandleResponse only reads its data
                    // argument.
                    Data = (int[])objData;
                }
                catch (Exception exp)
                {
                    if (!ErrorHandlerApplet()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Local state is reset before the applet is told, so from then on the gateway refuses IO;
        /// pending requests are answered with E_FAIL afterwards.
        /// </summary>
        GeneralCodes ICServerResponse.DisConnectIndication
                        (byte locally_generated, byte instance, byte reason, int detail)
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (IsClientValid)
            {
                try
                {
                    RecordState x;
                    x = enmConnectStatus;
                    enmConnectStatus = RecordState.CONNECT_STATE_NOT_CONNECTED;
                    ConnectionProgress = ConnectProgress.Off;
                    retVal = this.objAppletRespIf.DisConnectIndication(locally_generated, instance, reason, detail);
                    ServiceRemoveAll();
                }
                catch (Exception exp)
                {
                    if (!ErrorHandlerApplet()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Forwards the response; the state reset and the E_FAIL replies run outside the try, so
        /// they happen even if the applet call throws.
        /// </summary>
        GeneralCodes ICServerResponse.DisConnectResponse()
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (IsClientValid)
            {
                try
                {
                    retVal = this.objAppletRespIf.DisConnectResponse();
                }
                catch (Exception exp)
                {
                    if (!ErrorHandlerApplet()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }
                ConnectionProgress = ConnectProgress.Off;
                enmConnectStatus = RecordState.CONNECT_STATE_NOT_CONNECTED;
                ServiceRemoveAll();
            }
            return retVal;
        }

        /// <summary>
        /// Finds the record for the TAN; local command 13 replies go to Command_13_Res, all others
        /// to the applet, and both then pass through HandleResponse.
        /// </summary>
        GeneralCodes ICServerResponse.ReadResponse
                        (int TransActionNumber, int hResult,
                         byte RespLen, ref int[] RespData, byte DataLen, ref int[] Data)
        {
            GeneralCodes retVal = GeneralCodes.S_OK;

            clsGatewayHARTService TargetItem = new clsGatewayHARTService();

            if (IsClientValid)
            {
                try
                {
                    // A TAN not in the table falls back to whatever record is still in the setup
                    // slot.
                    if (!ServiceGet(TransActionNumber, ref TargetItem)) TargetItem = this.objServiceSemaphore;
                    // With no record at all, the response is neither forwarded nor handled.
                    if (TargetItem != null)
                    {
                        byte[] objbytei;
                        byte[] objbyte;
                        if (TargetItem.HandleLocal)
                        {
                            // Local records for commands other than 13 are neither handled nor
                            // forwarded.
                            if (TargetItem.CommandNo == 13)
                            {
                                objbytei = DTGHelper.IntArrToByteArr(Data);
                                objbyte = DTGHelper.IntArrToByteArr(RespData);
                                Command_13_Res(DataLen, ref objbytei, RespLen, ref objbyte, (GeneralCodes)hResult);
                            }
                        }
                        else
                        {
                            retVal = objAppletRespIf.ReadResponse(TransActionNumber, hResult, RespLen, ref RespData, DataLen, ref Data);
                        }
                        object _data = Data;
                        byte[] byteExcpetion = DTGHelper.IntArrToByteArr(RespData);
                        // Drops the record and handles link-loss codes for local and forwarded
                        // replies alike.
                        HandleResponse((CommErrors)hResult, TransActionNumber,
                                        RespLen, ref byteExcpetion,
                                        DataLen, ref _data);
                        Data = (int[])_data;
                    }
                }
                catch (Exception exp)
                {
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                    // Once applet retries are spent, the error goes back to the server as a new
                    // Exception carrying the original text.
                    if (!ErrorHandlerApplet()) throw (new Exception(exp.ToString()));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Copies the server's address into the view and starts a command 13 read, whose reply
        /// arrives through ReadResponse and Command_13_Res.
        /// </summary>
        GeneralCodes ICServerResponse.SetAddressInfo(string AddressInfo)
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (IsClientValid)
            {
                try
                {
                    SetAddressInfoDtm();
                    Command_13_Req();
                }
                catch (Exception exp)
                {
                    if (!ErrorHandlerApplet()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                }
            }
            return retVal;
        }


        /// <summary>
        /// Forwards to the applet, then lets HandleResponse drop the record; the catch returns
        /// right after tracing.
        /// </summary>
        GeneralCodes ICServerResponse.WriteResponse
                            (int TransActionNumber, int hResult, byte RespLen, ref int[] RespData)
        {
            GeneralCodes retVal = unchecked((GeneralCodes)0x80004005);
            if (IsClientValid)
            {
                try
                {
                    retVal = objAppletRespIf.WriteResponse(TransActionNumber, hResult, RespLen, ref RespData);
                    byte[] byteData = DTGHelper.IntArrToByteArr(RespData);
                    HandleResponse((CommErrors)hResult, TransActionNumber, RespLen, ref byteData);

                }
                catch (Exception exp)
                {
                    if (!ErrorHandlerApplet()) retVal = unchecked((GeneralCodes)0x80004005);
                    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + " " + exp.StackTrace);
                    return retVal;
                }
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// These pass-throughs have no null check, so with no server attached they throw
        /// NullReferenceException.
        /// </summary>
        void ICServerRequest.GetAddressInfo(ref string FDT_Tag, ref string AddressInfo)
        {
            this.objCServer.GetAddressInfo(ref FDT_Tag, ref AddressInfo);
        }


        void ICServerRequest.SetAddressInfo(string FDT_Tag, string AddressInfo)
        {
            this.objCServer.SetAddressInfo(FDT_Tag, AddressInfo);
        }


        GeneralCodes ICServerRequest.SetCommunication(Jigfdt.Fdt100.IFdtCommunication communication)
        {
            return this.objCServer.SetCommunication(communication);
        }


        void ICServerRequest.SetSchemaPath(string XMLSchemaPath)
        {
            this.objCServer.SetSchemaPath(XMLSchemaPath);
        }


        /// <summary>
        /// Pushes the view's tag and address to the server; used before a connect request.
        /// </summary>
        private void SetAddressInfoCSV()
        {
            objCServer.SetAddressInfo(objViewDTM.TagName, objViewDTM.Address);
        }
        /// <summary>
        /// Pulls the address from the server into the view; the tag read alongside is not kept.
        /// </summary>
        private void SetAddressInfoDtm()
        {
            string strTag = string.Empty;
            string strAddress = string.Empty;
            objCServer.GetAddressInfo(ref strTag, ref strAddress);
            objViewDTM.Address = strAddress;
        }

        /// <summary>
        /// Ends any connection with the applet, unregisters from the applet and server, and always
        /// drops the view, server and applet references.
        /// </summary>
        private void Detach()
        {
            if (IsClientValid)
            {
                // The saved status decides the cleanup, as the status is reset before the abort.
                RecordState currConnectStatus = this.enmConnectStatus;
                enmConnectStatus = RecordState.CONNECT_STATE_NOT_CONNECTED;
                ConnectionProgress = ConnectProgress.Off;
                if (currConnectStatus == RecordState.CONNECT_STATE_CONNECTED ||
                    currConnectStatus == RecordState.CONNECT_STATE_DISCONNECTING)
                {
                    // CONNECTED or DISCONNECTING: abort, tell the applet E_FAIL, then answer
                    // pending requests while the applet link still exists.
                    if (this.objCServer.Abort() == 0)
                        objClsTkDispatcher.DtmEvent_OnErrorMessage(objPublics.Toolkit_LoadResString("Connection_Aborted"));
                    objAppletRespIf.DisConnectIndication(
                        0, 0,
                        0, unchecked((int)GeneralCodes.E_FAIL));
                    ServiceRemoveAll();
                }
                else if (currConnectStatus == RecordState.CONNECT_STATE_CONNECTING)
                {
                    // CONNECTING: abort and tell the applet, without answering pending requests.
                    if (this.objCServer.Abort() == 0)
                        objClsTkDispatcher.DtmEvent_OnErrorMessage(objPublics.Toolkit_LoadResString("Connection_Aborted"));
                    objAppletRespIf.DisConnectIndication(
                        0, 0,
                        0, unchecked((int)GeneralCodes.E_FAIL));
                }
                // Unregisters the gateway from the applet before the server client is removed.
                objPublics.objApplet.SetCServer(null);
                // The server's RemoveClient is called only when objClientID is set.
                if (this.objClientID != null) this.objCServer.RemoveClient();
                this.objClientID = null;
                this.objViewDTM.Instance_Destroy();
            }
            // These references are cleared whether or not an applet was attached.
            this.objViewDTM = null;
            this.objCServer = null;
            this.objAppletRespIf = null;
        }
    }
}
