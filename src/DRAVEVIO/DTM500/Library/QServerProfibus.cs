/*
 * Implements the Profibus DP-V1 side of the queued communication server. It turns connect, read
 * and write calls into queued request objects, builds the FDT XML request documents, and parses
 * the XML answers from the frame into response objects. AbsConnectRequest, ReadWriteIORequest and
 * DerivedWriteIORequest queue work, and PrepareConnectReq and PrepareReadWriteIOReq build the
 * outgoing frames. The three FDT12 response handlers queue typed responses, which
 * HandleConnectResponse and TransactionResponseData deliver through CServerResponse before
 * removing the matched request. Address, CommReference and enmPendingRequest are shared between
 * these steps, so a connect must set CommReference before read, write or disconnect XML carries a
 * usable reference.
 */
using System;
using System.Globalization;
using System.Xml;
using DRAVEVIO.DTM500.Library.Data.Debugger;
using DRAVEVIO.DTM500.Library.Data;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Communication class used to communicate Profibus Precloned DTM.
    /// </summary>
    internal sealed class QServerProfibus : QServerBase
    {
        /// <summary>
        /// Written as the api attribute of every ConnectRequest and DisconnectRequest document
        /// built in CreateRequestXML.
        /// </summary>
        const byte FDT12_api = 0;

        /// <summary>
        /// Holds the bus address reported by the last connect response, which
        /// FDTHardwareScanIdentDocument returns; it is empty until a connect response has been
        /// parsed.
        /// </summary>
        ProfibusHardwareIdent DeviceInfoHardware;
        /// <summary>
        /// Set by PrepareReadWriteIOReq when a read or write frame is prepared, and read by
        /// FDT12_TransactionResponse to decide which negative response to queue when the answer
        /// cannot be parsed.
        /// </summary>
        PendingRequest enmPendingRequest;

        /// <summary>
        /// Default constructor. Instance members of this class are initialized.
        /// </summary>
        public QServerProfibus()
        {
            // Used as the component name in every trace message this instance writes.
            ComponenetName = "DTGCServerHART--> QServerProfibus";
            DeviceInfoHardware.IdAddress = String.Empty;
            enmPendingRequest = PendingRequest.REQ_NONE;
        }

        /// <summary>
        /// Queues a connect request and records the trimmed address used later in the
        /// ConnectRequest XML and in the bus address check of the connect response; returns S_OK if
        /// queued, otherwise the queue-full code.
        /// </summary>
        internal override GeneralCodes AbsConnectRequest(string AddressInfo, string[] DeviceInfo)
        {
            GeneralCodes iRet = 0;
            Int16[] Info = new Int16[DeviceInfo.Length];
            // A "0x" or "0X" marker selects hex parsing of the text after the first two
            // characters, so "0x1F" gives 31; short.Parse throws on invalid hex, while the decimal
            // branch leaves 0 when parsing fails.
            if ((DeviceInfo[0].Contains("0x")) || (DeviceInfo[0].Contains("0X")))
                Info[0] = short.Parse(DeviceInfo[0].Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            else
                Int16.TryParse(DeviceInfo[0], out Info[0]);

            ProfibusConnectData objConnectReq = new ProfibusConnectData();
            // NUL characters are trimmed from both ends because HandleConnectResponseFromFrame
            // compares this value with the busAddress in the response using plain string equality.
            Address = AddressInfo.Trim(new char[] { '\x0000' });
            UpdateTagInDisplay(FDTSystemTag + " - " + DeviceInfo[0]);

            //Queuing Connect Request
            objConnectReq.enmTransactionType = TransactionRequest.Connect;
            // When the TIMEOUT entry is missing or not an integer, TryParse leaves PollTimeout at
            // 0.
            int.TryParse(DataReaderInstance.GetValue("TIMEOUT"), out objConnectReq.PollTimeout);
            if (true == QueueRequestData(objConnectReq, QueueConstants.Connect_Segment))
                iRet = GeneralCodes.S_OK;
            else
                iRet = GeneralCodes.FDT_E_COMM_REQ_QUEUE_FULL;
            return iRet;
        }

        /// <summary>
        /// Maps the textual communication error reported by the frame to a result code; most known
        /// errors collapse to FDT_E_PROTOCOL and any unrecognised string gives E_FAIL.
        /// DisConnectInd is not changed here.
        /// </summary>
        internal override Int32 FDT12_MapCommErrors(string sCommError, ref bool DisConnectInd)
        {
            int hRes = 0;
            switch (sCommError)
            {
                case "abort":
                    hRes = (int)GeneralCodes.FDT_E_PROTOCOL;
                    break;
                case "busy":
                    hRes = (int)GeneralCodes.SQM_E_BUSY;
                    break;
                case "invalidCommunicationReference":
                    hRes = (int)GeneralCodes.FDT_E_COMM_REF_NOT_FOUND;
                    break;
                case "noConnection":
                    hRes = (int)GeneralCodes.FDT_E_PROTOCOL;
                    break;
                case "noParallelServices":
                    hRes = (int)GeneralCodes.FDT_E_PROTOCOL;
                    break;
                case "noPendingRequest":
                    hRes = (int)GeneralCodes.CSV_E_REQUEST_NOT_FOUND;
                    break;
                case "unknownError":
                    hRes = (int)GeneralCodes.FDT_E_PROTOCOL;
                    break;
                case "timeout":
                    hRes = (int)GeneralCodes.FDT_E_PROTOCOL;
                    break;
                case "dtmSpecific":
                    hRes = (int)GeneralCodes.FDT_E_PROTOCOL;
                    break;
                default:
                    hRes = (int)GeneralCodes.E_FAIL;
                    break;
            }
            return hRes;
        }

        /// <summary>
        /// Creates the namespace manager only once, from the first document's name table; the "fdt"
        /// prefix registered here is what the "//fdt:CommunicationData" query in
        /// FDT12_TransactionResponse resolves against.
        /// </summary>
        internal override void setSchemaCache(XmlDocument objDoc)
        {
            if (null == NamespaceManager)
            {
                NamespaceManager = new XmlNamespaceManager(objDoc.NameTable);
                NamespaceManager.AddNamespace("sDef", "x-schema:FDTProfibusDPV1CommunicationSchema.xml");
                NamespaceManager.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            }
        }
        
        /// <summary>
        /// Parses a ConnectResponse and queues a connect response object. If the invoke ID or the
        /// XML is rejected, it raises a disconnect indication and queues nothing. In every other
        /// case it queues the object as Connect_Pos with the result in hResult, and
        /// HandleConnectResponse branches on that value rather than on the response type.
        /// </summary>
        internal override void HandleConnectResponseFromFrame(string invokeId, string response, bool bParentInformation)
        {
            while (blnSyncRequestResponse) ;
            // Spins until blnSyncRequestResponse is cleared, so this handler does not run while
            // that flag is set.
            try
            {
                bool bPerformSchemaValidation = false;
                ProfibusConnectResponseType ConnectData = new ProfibusConnectResponseType();
                ConnectData.strInvokeID = invokeId;
                // Default three-byte response code, kept unless CheckErrorCode overwrites it from
                // the errorCode attribute of the response.
                ConnectData.Resp = new byte[3];
                ConnectData.Resp[0] = 0x80;
                ConnectData.Resp[1] = 0xC3;
                ConnectData.Resp[2] = 0x00;
                int iReturnCode = CheckInvokeId(invokeId);
                if (iReturnCode == 0)
                {
                    XmlNode oXmlElem = null;
                    iReturnCode = this.CheckResponse(response, "ConnectResponse", ref oXmlElem, false, ref bPerformSchemaValidation);
                    if (iReturnCode == 0)
                    {
                        WriteToDisplay("Connect", "Response", string.Empty);
                        string busAddress =
                            Helper.FDT12_GetAttributeValue(oXmlElem, "busAddress");
                        // Stored before any validation, so FDTHardwareScanIdentDocument reports
                        // the bus address even when the connect later fails.
                        DeviceInfoHardware.IdAddress = busAddress;
                        int[] iArray = DTGHelper.ByteArrToIntArr(ConnectData.Resp);
                        iReturnCode = CheckErrorCode(oXmlElem, ref iArray);
                        ConnectData.Resp = DTGHelper.IntArrToByteArr(iArray);
                        CommReference = Helper.FDT12_GetAttributeValue(oXmlElem,
                                                                    "communicationReference");
                        // The device must answer from the same bus address that was requested and
                        // must return a communication reference. Otherwise the result becomes
                        // CSV_E_INVALID_DEVICE_ID, replacing whatever CheckErrorCode returned.
                        if (busAddress == Address)
                        {
                            if (String.IsNullOrEmpty(CommReference))
                                iReturnCode = (int)GeneralCodes.CSV_E_INVALID_DEVICE_ID;
                        }
                        else
                            iReturnCode = (int)GeneralCodes.CSV_E_INVALID_DEVICE_ID;
                    }
                    else
                    {
                        // Invoke ID or response check failed: no response object is queued, so
                        // only the disconnect path informs the caller.
                        DisconnectRequestPro = true;
                        DisConnectIndication(true);
                        return;
                    }
                }
                else
                {
                    DisconnectRequestPro = true;
                    DisConnectIndication(true);
                    return;
                }
                ConnectData.hResult = iReturnCode;
                ConnectData.enmTransactionResponse = TransactionResponse.Connect_Pos;
                AddDataToResponseQueue(ConnectData);
                //Send AbortRequest if the connect failed but a communications reference was returned.
                if (iReturnCode != 0 && !String.IsNullOrEmpty(CommReference))
                {
                    AbortReq(true);
                }
            }
            catch (Exception Ex)
            {
                QServerBase.objDebugger.DTGTraceMessage(ComponenetName, Severity.Error, "Error in HandleConnectResponseFromFrame-" + Ex.Message + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns 0 when the errorCode attribute parses as hex zero. A non-zero code fills
        /// ResponseData from that attribute's bytes, padded to at least three elements. Any
        /// exception is traced and gives -1.
        /// </summary>
        static int CheckErrorCode(XmlNode objXmlElem, ref int[] ResponseData)
        {
            try
            {
                int iRet = -1;
                string strErrorCode = Helper.FDT12_GetAttributeValue(objXmlElem,
                                                   "errorCode");
                try
                {
                    // Hex parsing, so an attribute of "1A" gives 26; when parsing fails TryParse
                    // sets iRet to 0.
                    Int32.TryParse(strErrorCode, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out iRet);
                }
                catch (ArgumentException)
                {
                    iRet = -1;
                }
                if (iRet != 0)
                {
                    byte iLen = 0;
                    // The helper writes the errorCode bytes into ResponseData and their count into
                    // iLen; a true return turns the result into E_FAIL.
                    if (Helper.FDT12_XmlBinToByteArray(objXmlElem, "errorCode",
                                               ref ResponseData, ref iLen))
                                                   iRet = (int)GeneralCodes.E_FAIL;
 
	                // Callers read elements 0 to 2 of this array, so a shorter result is widened.
	                // For example, two bytes {a, b} become {a, b, 0}.
	                if (iLen < 3)
	                {
	                    int[] aChShortArray = new Int32[iLen];
	                    ResponseData.CopyTo(aChShortArray, 0);
	                    ResponseData = new int[3];
                            aChShortArray.CopyTo(ResponseData, 0);
	                }
                }
                return iRet;
            }
            catch (Exception Ex)
            {
                QServerBase.objDebugger.DTGTraceMessage("QServerProfibus", Severity.Error, "Error in CheckErrorCode-" + Ex.Message + Ex.StackTrace);
            }
            return -1;
        }

        /// <summary>
        /// Handles a read or write answer. It first tries to parse the response as ReadResponse
        /// and, failing that, as WriteResponse with schema validation turned on, and queues a
        /// positive response for whichever matches. When neither matches, or the invoke ID is
        /// rejected, it queues a negative response chosen by enmPendingRequest.
        /// </summary>
        internal override void FDT12_TransactionResponse(string invokeId, string response)
        {
            while (blnSyncRequestResponse) ;
            XmlNode oXmlElem = null;
            XmlNode CommDataElem = null;
            int iReturnCode=0;
            bool bPerformSchemaValidation = false;
            ProfibusDataExchangeResponsetype DataExchangeResp = new ProfibusDataExchangeResponsetype();
            // Slot and index default to 0xFF and Data to an empty array, so a negative response
            // still carries defined values.
            DataExchangeResp.Slot = 0xFF;
            DataExchangeResp.index = 0xFF;
            DataExchangeResp.Data = new Int32[0];
            DataExchangeResp.strInvokeID = invokeId;
            iReturnCode = CheckInvokeId(invokeId);
            if (iReturnCode == 0)
            {
                iReturnCode = this.CheckResponse(response, "ReadResponse", ref oXmlElem, true, ref bPerformSchemaValidation);
                if (iReturnCode == 0)
                {
                   // Convert.ToByte throws for text outside 0 to 255 or not numeric, and this
                   // method has no handler for that.
                   DataExchangeResp.Slot =Convert.ToByte(Helper.FDT12_GetAttributeValue(oXmlElem,
                                                  "slot"),
                                                CultureInfo.InvariantCulture);

                    DataExchangeResp.index =Convert.ToByte(Helper.FDT12_GetAttributeValue(oXmlElem,
                                                  "index"),
                                                CultureInfo.InvariantCulture);
                    iReturnCode = CheckErrorCode(oXmlElem, ref DataExchangeResp.Resp);
                    // The fdt prefix comes from the namespace manager created in setSchemaCache. A
                    // read response without CommunicationData is queued with an empty Data array.
                    CommDataElem = oXmlElem.SelectSingleNode("//fdt:CommunicationData", NamespaceManager);
                    if (null != CommDataElem)
                    {
                        string dataByteArray = Helper.FDT12_GetAttributeValue(CommDataElem, "byteArray");
                        WriteToDisplay("Read" + "(" + DataExchangeResp.Slot + " - " + DataExchangeResp.index + ")",
                            "Response", dataByteArray);
                        byte iLen = 0;
                        Helper.FDT12_XmlBinToByteArray(CommDataElem, "byteArray", ref DataExchangeResp.Data, ref iLen);
                        
                    }
                    DataExchangeResp.ErrorCode = iReturnCode;
                    DataExchangeResp.enmTransactionResponse = TransactionResponse.Read_Pos;
                    AddDataToResponseQueue(DataExchangeResp);
                    return;
                }
                else
                {
                    // Only the WriteResponse check runs with schema validation requested; the
                    // ReadResponse check above passes false.
                    bPerformSchemaValidation = true;
                    iReturnCode = this.CheckResponse(response, "WriteResponse", ref oXmlElem, true, ref bPerformSchemaValidation);
                    if (iReturnCode == 0)
                    {
                        DataExchangeResp.Slot = Convert.ToByte(Helper.FDT12_GetAttributeValue(oXmlElem,
                                                  "slot"), CultureInfo.InvariantCulture);
                        DataExchangeResp.index = Convert.ToByte(Helper.FDT12_GetAttributeValue(oXmlElem,
                                                "index"), CultureInfo.InvariantCulture);
                        iReturnCode = CheckErrorCode(oXmlElem, ref DataExchangeResp.Resp);
                        DataExchangeResp.ErrorCode = iReturnCode;
                        DataExchangeResp.enmTransactionResponse = TransactionResponse.Write_Pos;
                        WriteToDisplay("Write" + "(" + DataExchangeResp.Slot + " - " + DataExchangeResp.index + ")",
                            "Response", string.Empty);
                        AddDataToResponseQueue(DataExchangeResp);
                        return;
                    }
                }
            }
            // The iReturnCode here is the code from the last failing check, that is, CheckInvokeId
            // or the WriteResponse check.
            if (iReturnCode != 0)
            {
                // With no pending read or write, for example REQ_NONE, no response is queued at
                // all.
                switch (enmPendingRequest)
                {
                    case PendingRequest.REQ_READ:
                        DataExchangeResp.ErrorCode = Convert.ToInt32(iReturnCode);
                        DataExchangeResp.Resp = new int[3];
                        DataExchangeResp.Resp[0] = 0x80;
                        DataExchangeResp.Resp[1] = 0xA0;
                        DataExchangeResp.Resp[2] = 0xFF;
                        DataExchangeResp.enmTransactionResponse = TransactionResponse.Read_Neg;
                        AddDataToResponseQueue(DataExchangeResp);
                        break;
                    case PendingRequest.REQ_WRITE:
                        DataExchangeResp.ErrorCode = Convert.ToInt32(iReturnCode);
                        DataExchangeResp.Resp = new int[3];
                        DataExchangeResp.Resp[0] = 0x80;
                        DataExchangeResp.Resp[1] = 0xA1;
                        DataExchangeResp.Resp[2] = 0xFF;
                        DataExchangeResp.enmTransactionResponse = TransactionResponse.Write_Neg;
                        AddDataToResponseQueue(DataExchangeResp);
                        break;
                }
            }
            // The successful read and write paths return before this reset. The flag is therefore
            // cleared only here, and otherwise stays until the next PrepareReadWriteIOReq
            // overwrites it.
            enmPendingRequest = PendingRequest.REQ_NONE;
        }

        /// <summary>
        /// Parses a DisconnectResponse and always queues exactly one disconnect response:
        /// Disconnect_Pos when the errorCode attribute is hex zero, otherwise Disconnect_Neg. The
        /// communication reference is cleared whatever the outcome.
        /// </summary>
        internal override void FDT12_DisConnectResponse(string invokeId, string response)
        {
            try
            {
                XmlNode oXmlElem = null;
                bool bPerformSchemaValidation = false;
                int iReturnCode;
                ProfibusDisconnectResponseType DisconnectResp = new ProfibusDisconnectResponseType();
                DisconnectResp.strInvokeID = invokeId;

                iReturnCode = CheckInvokeId(invokeId);
                if (iReturnCode == 0)
                {
                    iReturnCode = this.CheckResponse(response, "DisconnectResponse", ref oXmlElem, true, ref bPerformSchemaValidation);
                    if (iReturnCode == 0)
                    {
                        iReturnCode = -1;
                        Int32.TryParse(Helper.FDT12_GetAttributeValue(oXmlElem,
                                                    "errorCode"),
                                                    NumberStyles.HexNumber, CultureInfo.InvariantCulture, out iReturnCode);
                    }
                }
                // Cleared for both outcomes, so any later Read, Write or Abort XML carries an
                // empty communicationReference until a new connect stores one.
                CommReference = string.Empty;
                if (iReturnCode == 0)
                {
                    WriteToDisplay("Disconnect", "Response", string.Empty);
                    DisconnectResp.enmTransactionResponse = TransactionResponse.Disconnect_Pos;
                    AddDataToResponseQueue(DisconnectResp);
                }
                if (iReturnCode != 0)
                {
                    DisconnectResp.enmTransactionResponse = TransactionResponse.Disconnect_Neg;
                    AddDataToResponseQueue(DisconnectResp);
                }
            }
            catch (Exception Ex)
            {
                QServerBase.objDebugger.DTGTraceMessage(ComponenetName, Severity.Error, "Error in FDT12_DisConnectResponse-" + Ex.Message + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds the request document for one transaction by string concatenation. When the parent
        /// DTM is FDT 1.21, every type except Connect gets a schemaVersion="1.21" attribute. Read
        /// and Write take the slot from sCmd[0] and the index from sCmd[1]. Unknown transaction
        /// types return an empty string.
        /// </summary>
        internal override string CreateRequestXML(TransactionRequest enmTransactionRequest, string[] sCmd, string sValue)
        {
            switch (enmTransactionRequest)
            {
                case TransactionRequest.Abort:
                    if (FDTVersionofParentDTM == SupportedFDTVersion.FDT121)
                    {
                        return "<?xml version=\"1.0\"?>" +
                        "<FDT xmlns=" + "\"" + "x-schema:FDTProfibusDPV1CommunicationSchema.xml"
                        + "\"" + " xmlns:fdt=\"" + "x-schema:FDTDataTypesSchema.xml" + "\""
                        + " schemaVersion = \"1.21\"" + ">" + "<Abort communicationReference=\"" + CommReference + "\"/>" +
                        "</FDT>";
                    }
                    else
                    {
                        return "<?xml version=\"1.0\"?>" +
                        "<FDT xmlns=" + "\"" + "x-schema:FDTProfibusDPV1CommunicationSchema.xml"
                        + "\"" + " xmlns:fdt=\"" + "x-schema:FDTDataTypesSchema.xml" + "\"" + ">" + "<Abort communicationReference=\"" + CommReference + "\"/>" +
    "</FDT>";
                    }
                    
                // Connect has a single form for every FDT version and carries only api and
                // busAddress, since no communication reference exists yet.
                case TransactionRequest.Connect:
                    return "<?xml version=\"1.0\"?>" +
                    "<FDT xmlns=" + "\"" + "x-schema:FDTProfibusDPV1CommunicationSchema.xml"
                        + "\"" + " xmlns:fdt=\"" + "x-schema:FDTDataTypesSchema.xml" + "\"" + "> " +
                    "<ConnectRequest api=" + "\"" + FDT12_api + "\"" + " busAddress=" + "\"" + Address + "\"" +
                    "  /> </FDT>";
                case TransactionRequest.Disconnect:
                    if (FDTVersionofParentDTM == SupportedFDTVersion.FDT121)
                    {
                        return "<?xml version=\"1.0\"?>" +
                        "<FDT xmlns=" + "\"" + "x-schema:FDTProfibusDPV1CommunicationSchema.xml"
                        + "\"" + " xmlns:fdt=\"" + "x-schema:FDTDataTypesSchema.xml" + "\"" + " schemaVersion = \"1.21\"" + "> " +
                        "<DisconnectRequest api=" + "\"" + FDT12_api + "\"" + " busAddress=" + "\"" + Address + "\"" +
                        " communicationReference=" + "\"" + CommReference + "\"" + "/>" + "</FDT>";
                    }
                    else
                    {
                        return "<?xml version=\"1.0\"?>" +
                        "<FDT xmlns=" + "\"" + "x-schema:FDTProfibusDPV1CommunicationSchema.xml"
                        + "\"" + " xmlns:fdt=\"" + "x-schema:FDTDataTypesSchema.xml" + "\"" + "> " +
                        "<DisconnectRequest api=" + "\"" + FDT12_api + "\"" + " busAddress=" + "\"" + Address + "\"" +
                        " communicationReference=" + "\"" + CommReference + "\"" + "/>" + "</FDT>";
                    }
                // For example, sCmd {"1", "47"} gives a ReadRequest with slot = "1" and index =
                // "47" plus the current CommReference.
                case TransactionRequest.Read:
                    if (FDTVersionofParentDTM == SupportedFDTVersion.FDT121)
                    {
                        return "<?xml version=\"1.0\"?>" +
                        "<FDT xmlns=" + "\"" + "x-schema:FDTProfibusDPV1CommunicationSchema.xml"
                        + "\"" + " xmlns:fdt=\"" + "x-schema:FDTDataTypesSchema.xml" + "\"" + " schemaVersion = \"1.21\"" + "> " +
                        "<ReadRequest slot = " + "\"" + sCmd[0] + "\"" + " index = " + "\"" + sCmd[1] + "\"" +
                        " communicationReference = " + "\"" + CommReference + "\"" + " />" + "</FDT>";
                    }
                    else
                    {
                        return "<?xml version=\"1.0\"?>" +
                        "<FDT xmlns=" + "\"" + "x-schema:FDTProfibusDPV1CommunicationSchema.xml"
                        + "\"" + " xmlns:fdt=\"" + "x-schema:FDTDataTypesSchema.xml" + "\"" + "> " +
                        "<ReadRequest slot = " + "\"" + sCmd[0] + "\"" + " index = " + "\"" + sCmd[1] + "\"" +
                        " communicationReference = " + "\"" + CommReference + "\"" + " />" + "</FDT>";
                    }

                // An empty or null sValue gives a WriteRequest with no CommunicationData element.
                // Otherwise sValue is written as the byteArray attribute exactly as given.
                case TransactionRequest.Write:
                    if (FDTVersionofParentDTM == SupportedFDTVersion.FDT121)
                    {
                        if (String.IsNullOrEmpty(sValue))
                        {
                            return "<?xml version=\"1.0\"?>" +
                            "<FDT xmlns=" + "\"" + "x-schema:FDTProfibusDPV1CommunicationSchema.xml"
                            + "\"" + " xmlns:fdt=\"" + "x-schema:FDTDataTypesSchema.xml" + "\"" + " schemaVersion = \"1.21\"" + ">" +
                            "<WriteRequest slot = " + "\"" + sCmd[0] + "\"" + " index = " + "\"" + sCmd[1] + "\"" +
                            " communicationReference=" + "\"" + CommReference + "\"" + ">" + "</WriteRequest>" +
                            "</FDT>";
                        }
                        else
                        {
                            return "<?xml version=\"1.0\"?>" +
                            "<FDT xmlns=" + "\"" + "x-schema:FDTProfibusDPV1CommunicationSchema.xml"
                            + "\"" + " xmlns:fdt=\"" + "x-schema:FDTDataTypesSchema.xml" + "\""  + " schemaVersion = \"1.21\"" + ">" +
                            "<WriteRequest slot = " + "\"" + sCmd[0] + "\"" + " index = " + "\"" + sCmd[1] + "\"" +
                            " communicationReference=" + "\"" + CommReference + "\"" + ">" + "<fdt:CommunicationData byteArray = " + "\"" +
                            sValue + "\"" + " />" + "</WriteRequest>" + "</FDT>";
                        }
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(sValue))
                        {
                            return "<?xml version=\"1.0\"?>" +
                            "<FDT xmlns=" + "\"" + "x-schema:FDTProfibusDPV1CommunicationSchema.xml"
                            + "\"" + " xmlns:fdt=\"" + "x-schema:FDTDataTypesSchema.xml" + "\"" + ">" +
                            "<WriteRequest slot = " + "\"" + sCmd[0] + "\"" + " index = " + "\"" + sCmd[1] + "\"" +
                            " communicationReference=" + "\"" + CommReference + "\"" + ">" + "</WriteRequest>" +
                            "</FDT>";
                        }
                        else
                        {
                            return "<?xml version=\"1.0\"?>" +
                            "<FDT xmlns=" + "\"" + "x-schema:FDTProfibusDPV1CommunicationSchema.xml"
                            + "\"" + " xmlns:fdt=\"" + "x-schema:FDTDataTypesSchema.xml" + "\"" + ">" +
                            "<WriteRequest slot = " + "\"" + sCmd[0] + "\"" + " index = " + "\"" + sCmd[1] + "\"" +
                            " communicationReference=" + "\"" + CommReference + "\"" + ">" + "<fdt:CommunicationData byteArray = " + "\"" +
                            sValue + "\"" + " />" + "</WriteRequest>" + "</FDT>";
                        }
                    }
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The string produced by ConnectRequestToFrame is stored as the request's strInvokeID,
        /// which GetItemRequest later matches against the invoke ID of the response. The framing
        /// result is returned unchanged.
        /// </summary>
        internal override int PrepareConnectReq(ref RequestData objData)
        {
            string ConnectXml = string.Empty;
            int iRet = ConnectRequestToFrame(ref ConnectXml);
            objData.strInvokeID = ConnectXml;
            if (iRet == (int)GeneralCodes.S_OK)
                return (int)GeneralCodes.S_OK;
            else
                return iRet;
        }

        internal override string GetProtocolId()
        {
            // Fixed protocol identifier string returned for this Profibus server.
            return ("036D1499-387B-11D4-86E1-00E0987270B9");
        }

        internal override string[] GetKeyParamList()
        {
            // The only key parameter this server exposes is DeviceId.
            string[] strList = new string[] { "DeviceId" };
            return strList;
        }

        /// <summary>
        /// Handles the read side of the IO interface and passes writes on to DerivedWriteIORequest.
        /// A read array is laid out as [0] = 0x5E, [1] = slot, [2] = index, [3] = expected length.
        /// For example, {0x5E, 1, 47, 10} queues a read of 10 bytes from slot 1, index 47.
        /// </summary>
        internal override GeneralCodes ReadWriteIORequest(ref int[] intArrayRequestStr, ref int TransActionNumber,
                                                                    TransactionRequest enmTransactionType)
        {
            if (enmTransactionType == TransactionRequest.Write)
            {
                return DerivedWriteIORequest(ref intArrayRequestStr, ref TransActionNumber);
            }
            ProfibusReadIOData oProfibusReadIOData = new ProfibusReadIOData();
            // byte.Parse requires Address to be a decimal value from 0 to 255, and throws
            // otherwise. Values from 0x7E up are refused with FDT_E_COMM_REF_NOT_FOUND before
            // anything is queued.
            if ((byte.Parse(Address, CultureInfo.InvariantCulture)) >= 0x7E)
                return GeneralCodes.FDT_E_COMM_REF_NOT_FOUND;
            GeneralCodes fdtCode;
            if (0x5E == intArrayRequestStr[0])
            {
                // The new transaction number is given to the caller through the ref parameter
                // before queueing, even if the queue then turns out to be full.
                TransActionNumber = oProfibusReadIOData.TransActionNumber = NewTransActionNumber;
                oProfibusReadIOData.enmTransactionType = TransactionRequest.Read;
                try
                {
                    // The int-to-byte casts keep only the low byte, so 300 becomes 44.
                    oProfibusReadIOData.Slot = (byte)intArrayRequestStr[1];
                    oProfibusReadIOData.index = (byte)intArrayRequestStr[2];
                    oProfibusReadIOData.DataLen = (byte)intArrayRequestStr[3];
                    if (!QueueRequestData(oProfibusReadIOData, QueueConstants.Request_Segment))
                        fdtCode = GeneralCodes.FDT_E_COMM_REQ_QUEUE_FULL;
                    else
                        fdtCode = GeneralCodes.S_OK;
                }
                catch (NullReferenceException)
                {
                    fdtCode = GeneralCodes.FDT_E_PROTOCOL;
                }
                catch (InvalidCastException)
                {
                    fdtCode = GeneralCodes.FDT_E_PROTOCOL;
                }
            }
            else
            {
                return GeneralCodes.CSV_E_INVALID_PARAMETER;
            }

            return fdtCode;
        }

        /// <summary>
        /// Queues a write from an array laid out as [0] = 0x5F, [1] = slot, [2] = index, [3] = data
        /// length, followed by the data. For example, {0x5F, 1, 47, 2, 0xAA, 0xBB} writes {0xAA,
        /// 0xBB} to slot 1, index 47. Unlike reads, no address range check is made here.
        /// </summary>
        internal GeneralCodes DerivedWriteIORequest(ref int[] intArrayRequestStr, ref int TransActionNumber)
        {
            ProfibusWriteIOData oProfibusWriteIOData = new ProfibusWriteIOData();
            GeneralCodes fdtCode;
            if (0x5F == intArrayRequestStr[0])
            {
                TransActionNumber = oProfibusWriteIOData.TransActionNumber = NewTransActionNumber;
                oProfibusWriteIOData.enmTransactionType = TransactionRequest.Write;
                try
                {
                    oProfibusWriteIOData.Slot = (byte)intArrayRequestStr[1];
                    oProfibusWriteIOData.index = (byte)intArrayRequestStr[2];
                    oProfibusWriteIOData.DataLen = (byte)intArrayRequestStr[3];
                    oProfibusWriteIOData.Data = new byte[oProfibusWriteIOData.DataLen];

                    // The whole request is converted, so the payload starts at element 4 of the
                    // converted array.
                    byte[] bArray = DTGHelper.IntArrToByteArr(intArrayRequestStr);
                    try
                    {
                        // A request shorter than 4 + DataLen elements makes Array.Copy throw
                        // ArgumentException. The write is then not queued and an error is returned.
                        Array.Copy(bArray, 4, oProfibusWriteIOData.Data, 0, oProfibusWriteIOData.Data.Length);
                    }
                    catch (ArgumentException)
                    {
                        return GeneralCodes.FDT_E_PROTOCOL;
                    }
                    if (!QueueRequestData(oProfibusWriteIOData, QueueConstants.Request_Segment))
                        fdtCode = GeneralCodes.FDT_E_COMM_REQ_QUEUE_FULL;
                    else
                        fdtCode = GeneralCodes.S_OK;
                }
                catch (NullReferenceException)
                {
                    fdtCode = GeneralCodes.FDT_E_PROTOCOL;
                }
                catch (InvalidCastException)
                {
                    fdtCode = GeneralCodes.FDT_E_PROTOCOL;
                }
            }
            else
            {
                return GeneralCodes.CSV_E_INVALID_PARAMETER;
            }
            return fdtCode;
        }

        /// <summary>
        /// Copies slot, index and length from the queued request into a frame request, builds the
        /// frame, and stores the result in strInvokeID for matching. bRead must match the actual
        /// request type, since the casts throw InvalidCastException otherwise.
        /// </summary>
        internal override Int32 PrepareReadWriteIOReq(ref RequestData objData, ref int iResult, bool bRead)
        {
            ProfibusFrameRequest objProfibusFrameRequest = new ProfibusFrameRequest();
            objProfibusFrameRequest.enmTransactionType = objData.enmTransactionType;
            byte[] Data = new byte[0];
            if(bRead)
            {
                objProfibusFrameRequest.DataLen = ((ProfibusReadIOData)objData).DataLen;
                objProfibusFrameRequest.index = ((ProfibusReadIOData)objData).index;
                objProfibusFrameRequest.slot = ((ProfibusReadIOData)objData).Slot;
                // Recorded so FDT12_TransactionResponse can build a Read_Neg response if the
                // answer cannot be parsed.
                enmPendingRequest = PendingRequest.REQ_READ;
            }
            else
            {
                objProfibusFrameRequest.DataLen = ((ProfibusWriteIOData)objData).DataLen;
                objProfibusFrameRequest.index = ((ProfibusWriteIOData)objData).index;
                objProfibusFrameRequest.slot = ((ProfibusWriteIOData)objData).Slot;
                enmPendingRequest = PendingRequest.REQ_WRITE;
                // Only writes carry a payload; reads pass an empty array.
                Data = ((ProfibusWriteIOData)objData).Data;
            }
            string strReq = String.Empty;
            int ret = DataExchangeRequestToFrame(objProfibusFrameRequest, Data, ref strReq);
            objData.strInvokeID = strReq;
            if (ret == (int)GeneralCodes.S_OK)
            {
                return ret = (int)GeneralCodes.S_OK;
            }
            else 
            {
                return ret;
            }
        }

        /// <summary>
        /// Delivers a queued connect response to CServerResponse and releases the matching request.
        /// It always returns S_OK, whatever the connect result.
        /// </summary>
        internal override Int32 HandleConnectResponse(ResponseData objResponseData)
        {
            string[] sParam = new string[2];
            byte[] hRespArr = new byte[4];
            ProfibusConnectResponseType objConnectResponse = (ProfibusConnectResponseType)objResponseData;
            Int32 iReturnCode = objConnectResponse.hResult;
            Int32 iLen =(int)GeneralCodes.S_OK;
            if (objConnectResponse.hResult != 0)
            {
                 // On failure the three response bytes from the frame handler are used; on success
                 // the array stays zero.
                 hRespArr[0] = objConnectResponse.Resp[0];
                 hRespArr[1] = objConnectResponse.Resp[1];
                 hRespArr[2] = objConnectResponse.Resp[2];
            }
            else {
                hRespArr[0] = 0;
                hRespArr[1] = 0;
                hRespArr[2] = 0;
            }
                
            RequestData objRequestData = GetItemRequest(objResponseData.strInvokeID);
            
            // Shifts the three bytes up one place and zeroes the first, so Resp {a, b, c} becomes
            // {0, a, b, c}.
            hRespArr[3] = hRespArr[2];
            hRespArr[2] = hRespArr[1];
            hRespArr[1] = hRespArr[0];
            hRespArr[0] = 0;
            if (iReturnCode == 0)
            {
                // Only the success path fills sParam[0], with the S_OK value as text. On failure
                // both entries stay null.
                sParam[0] = iLen.ToString(CultureInfo.InvariantCulture);
                int[] args = DTGHelper.ByteArrToIntArr(hRespArr);
                CServerResponse.ConnectResponse(Address, sParam, ref args, iReturnCode);
                UpdateStatusInDisplay("Connected");    
                ConnectFired = false;
                // An abort that was waiting for the connect to finish is promoted to an active
                // abort request. All three branches do this.
                if (AbortRequestedReady)
                {
                    AbortRequestedReady = false;
                    AbortRequested = true;
                }
            }
            else if (iReturnCode == (int)GeneralCodes.CSV_E_INVALID_DEVICE_ID)
            {
                int[] args = DTGHelper.ByteArrToIntArr(hRespArr);
                CServerResponse.ConnectResponse(Address, sParam, ref args, iReturnCode);
                ConnectFired = false;
                if (AbortRequestedReady)
                {
                    AbortRequestedReady = false;
                    AbortRequested = true;
                }
            }
            else
            {
                int[] args = DTGHelper.ByteArrToIntArr(hRespArr);
                CServerResponse.ConnectResponse(Address, sParam, ref args, iReturnCode);
                ConnectFired = false;
                if (AbortRequestedReady)
                {
                    AbortRequestedReady = false;
                    AbortRequested = true;
                }
            }
            // Runs for every outcome, so the connect request entry is always released.
            RemoveRequestItem(objRequestData);
            return (int)GeneralCodes.S_OK;
        }

        /// <summary>
        /// Only read and write requests carry a transaction number; every other request type gives
        /// -1.
        /// </summary>
        internal override int GetTransactionNumber(RequestData objDataType)
        {
            if (objDataType.enmTransactionType == TransactionRequest.Read)
                return((ProfibusReadIOData)objDataType).TransActionNumber;
            else if (objDataType.enmTransactionType == TransactionRequest.Write)
                return ((ProfibusWriteIOData)objDataType).TransActionNumber;

            return -1;
        }

        internal override void AbsSetAddressInfo(string FDT_Tag, string AddressInfo) { }

        internal override void AbsGetAddressInfo(ref string FDT_Tag, ref string AddressInfo) { }

        /// <summary>
        /// Resets strArr to two elements, slot and index, and returns them joined, for example "1 -
        /// 47". A request that is not a ProfibusFrameRequest leaves both entries null and returns
        /// an empty string.
        /// </summary>
        internal override string GetDataForExchange(FrameRequest reqData, ref string[] strArr)
        {
            strArr = new string[2];
            ProfibusFrameRequest objSendValue = reqData as ProfibusFrameRequest;
	        if (null == objSendValue)
	        {
	            return string.Empty;
	        }
            strArr[0] = objSendValue.slot.ToString(CultureInfo.InvariantCulture);
            strArr[1] = objSendValue.index.ToString(CultureInfo.InvariantCulture);
            return strArr[0] + " - " + strArr[1];
        }

        /// <summary>
        /// Routes positive and negative read and write responses to their handlers; any other
        /// response type is ignored.
        /// </summary>
        internal override void TransactionResponseData(ResponseData objResponseData)
        {
            if(objResponseData.enmTransactionResponse == TransactionResponse.Read_Pos ||
                objResponseData.enmTransactionResponse == TransactionResponse.Read_Neg)
            {
                this.GetReadIOResponseData(objResponseData);
                return;
            }
            if(objResponseData.enmTransactionResponse == TransactionResponse.Write_Pos ||
                objResponseData.enmTransactionResponse == TransactionResponse.Write_Neg)
            {
                this.GetWriteIOResponseData(objResponseData);
                return;
            }
        }

        /// <summary>
        /// Returns the bus address recorded by the last connect response, or an empty string before
        /// one has been parsed.
        /// </summary>
        internal override string FDTHardwareScanIdentDocument() 
        {
            return DeviceInfoHardware.IdAddress;
        } 

        /// <summary>
        /// Reports a write result as a four-element array whose element 0 is 0x5F. On success it
        /// holds the slot, index and length of the original request; on failure it holds the three
        /// error bytes shifted up one place.
        /// </summary>
        void GetWriteIOResponseData(ResponseData objResponseData)
        {
            ProfibusDataExchangeResponsetype objDataExchangeResp = 
                                   (ProfibusDataExchangeResponsetype) objResponseData;
            Int32 iReturnCode = objDataExchangeResp.ErrorCode;
            int[] hRespArr = new int[4];
            if (iReturnCode != 0)
            {
                hRespArr[0] = objDataExchangeResp.Resp[0];
                hRespArr[1] = objDataExchangeResp.Resp[1];
                hRespArr[2] = objDataExchangeResp.Resp[2];
            }
            ProfibusWriteIOData objRequestData = 
                                (ProfibusWriteIOData)GetItemRequest(objResponseData.strInvokeID);
            // If no request matches the invoke ID, nothing is reported and nothing is removed. If
            // the matching request is not a write request, the cast above throws.
            if (null == objRequestData)
            {
                return;
            }
            if (iReturnCode == 0)
            {
                hRespArr[1] = objRequestData.Slot;
                hRespArr[2] = objRequestData.index;
                hRespArr[3] = objRequestData.DataLen;
            }
            else
            {
                hRespArr[3] = hRespArr[2];
                hRespArr[2] = hRespArr[1];
                hRespArr[1] = hRespArr[0];
            }
            hRespArr[0] = 0x5F;
            CServerResponse.WriteResponse(objRequestData.TransActionNumber, iReturnCode, 4, ref hRespArr);
            RemoveRequestItem(objRequestData);
        }

        /// <summary>
        /// Reports a read result through a 256-element array whose first four elements carry 0x5E
        /// and either slot, index and data count, or the shifted error bytes. The payload goes
        /// separately in hDataArr. For example, a 10-byte read from slot 1, index 47 reports {0x5E,
        /// 1, 47, 10}.
        /// </summary>
        void GetReadIOResponseData(ResponseData objResponseData)
        {
            int[] hRespArr = new int[256];
            ProfibusDataExchangeResponsetype objDataExchangeResp =
                                   (ProfibusDataExchangeResponsetype)objResponseData;
            Int32 iLen = objDataExchangeResp.Data.Length;
            int[] hDataArr = objDataExchangeResp.Data;
            Int32 iReturnCode = objDataExchangeResp.ErrorCode;
            if (iReturnCode != 0)
            {
                hRespArr[0] = objDataExchangeResp.Resp[0];
                hRespArr[1] = objDataExchangeResp.Resp[1];
                hRespArr[2] = objDataExchangeResp.Resp[2];
            }
            ProfibusReadIOData objRequestData = (ProfibusReadIOData)GetItemRequest(objResponseData.strInvokeID);
            if (null == objRequestData)
            {
                return;
            }
            if (iReturnCode == 0)
            {
                hRespArr[1] = objRequestData.Slot;
                hRespArr[2] = objRequestData.index;
                hRespArr[3] = iLen;
            }
            else
            {
                hRespArr[3] = hRespArr[2];
                hRespArr[2] = hRespArr[1];
                hRespArr[1] = hRespArr[0];
                // A failed read reports zero data bytes even if Data holds elements.
                iLen = 0;
            }
            hRespArr[0] = 0x5E;
            // The (byte) cast keeps only the low byte of the data count, so a count of 256 or more
            // is reported modulo 256.
            CServerResponse.ReadResponse(objRequestData.TransActionNumber, iReturnCode, 4, ref hRespArr, (byte)iLen, ref hDataArr);
            RemoveRequestItem(objRequestData);
        }
    }
}
