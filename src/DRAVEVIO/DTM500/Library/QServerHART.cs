using System;
using System.Xml;
using DRAVEVIO.DTM500.Library;
using System.Globalization;


namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// This class provides functions and methods that are specific to HART protocol
	/// </summary>
	internal sealed class QServerHART : QServerBase
	{
		#region '=== [Local Variables] ================================================='

		//=== [ Values read from the XML document ] ===============================
		private string strTagName;
		private string strPollAddr;
		HARTHardwareIdent DeviceInfoHardware = new HARTHardwareIdent();

		private CSV_DeviceInfoType devInfo;
		#endregion

		#region '=== [Constructor] ===================================================='

		/// <summary>
		/// Initializes a new instance of the <see cref="T:QServerHART"/> class.
		/// Assigns User Defined Name for debug messages
		/// </summary>
		public QServerHART()
		{
			ComponenetName = "DTGCServerHART--> QServerHART";
		}
		#endregion
		#region '=== [Methods] =======================================================' 

		/// <summary>
		/// Parent DTM (QServerBase)  calls this method to Process 
		/// intial Connect
		/// This method can me called once the server is completey set up
		/// </summary>
		/// <param name="sAddressInfo">string Containing HAC_LONG_HEADER_Type</param>
		/// <param name="deviceInfo">string[] Containing DeviceInfo of the DTM</param>
		/// <returns>returns GeneralCodes</returns>
		internal override GeneralCodes AbsConnectRequest(string sAddressInfo, string[] DeviceInfo)
		{
			GeneralCodes FDTCommunicationResult = GeneralCodes.S_OK;
			short[] VendorDeviceId = new short[DeviceInfo.Length];

			// A "0x" or "0X" anywhere selects hex parsing, but Substring(2) assumes the prefix is
			// at the start.
			if (DeviceInfo[0].Contains("0x") || DeviceInfo[0].Contains("0X"))
			{
				VendorDeviceId[0] = Int16.Parse(DeviceInfo[0].Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);

			}
			else
			{
				VendorDeviceId[0] = Int16.Parse(DeviceInfo[0], CultureInfo.InvariantCulture);
			}

			if (DeviceInfo[1].Contains("0x") || DeviceInfo[1].Contains("0X"))
			{
				VendorDeviceId[1] = Int16.Parse(DeviceInfo[1].Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);

			}
			else
			{
				VendorDeviceId[1] = Int16.Parse(DeviceInfo[1], CultureInfo.InvariantCulture);
			}

			// The expected identity stored here is compared against the device's reply in
			// GetConnectResponseData.
			devInfo.VendorID = VendorDeviceId[0];
			devInfo.DeviceID = VendorDeviceId[1];

			RequestData reqData = new RequestData();
			reqData.enmTransactionType = TransactionRequest.Connect;
			Address = sAddressInfo;
			UpdateTagInDisplay(FDTSystemTag + " - " + DeviceInfo[1]);			
			WriteToDisplay("Connect", "Queued", String.Empty);
			// A full queue is the only failure reported here. The connect outcome itself arrives
			// later through the response path.
			if (QueueRequestData(reqData, 2))
			{
				FDTCommunicationResult = GeneralCodes.S_OK;
			}
			else
			{
				FDTCommunicationResult = GeneralCodes.FDT_E_COMM_REQ_QUEUE_FULL;
			}
			return FDTCommunicationResult;
		}

		/// <summary>
		/// Formats CommunicationError to FDT1.2 compliant XML document
		/// </summary>		
		/// <param name = "sCommErrror">string indicating the description of the Communication Error;</param>
		/// <param name = "DisconnectInd">DataIsUpdated</param>
		/// <returns>FDT Communication Error Code; name="CommunicationErrors"</returns>
		internal override int FDT12_MapCommErrors(string sCommError, ref bool DisConnectInd)
		{
			int iCommunicationResult = 0;
			// The flag is cleared first so that only the cases below that set it request a
			// disconnect.
			DisConnectInd = false;

			switch (sCommError)
			{
				// HART specific error mapping
				case "abort":
					iCommunicationResult = (int)GeneralCodes.FDT_E_PROTOCOL;
					DisConnectInd = true;
					break;
				case "busy":
					iCommunicationResult = (int)GeneralCodes.SQM_E_BUSY;
					break;
				case "invalidCommunicationReference":
					iCommunicationResult = (int)GeneralCodes.FDT_E_COMM_REF_NOT_FOUND;
					DisConnectInd = true;
					break;
				case "noConnection":
					iCommunicationResult = (int)GeneralCodes.FDT_E_COMM_NO_CONNECTION;
					DisConnectInd = true;
					break;
				case "noParallelServices":
					iCommunicationResult = (int)GeneralCodes.FDT_E_PROTOCOL;
					break;
				case "noPendingRequest":
					iCommunicationResult = (int)GeneralCodes.CSV_E_REQUEST_NOT_FOUND;
					break;
				// (E) respective device non-conformance... fdtV1.21 35.20.3.7 Table 172
				case "unknownError":
					iCommunicationResult = (int)GeneralCodes.FDT_E_PROTOCOL;
					break;
				case "timeout":
					iCommunicationResult = (int)GeneralCodes.FDT_E_PROTOCOL;
					DisConnectInd = true;
					break;
				case "dtmSpecific":
					iCommunicationResult = (int)GeneralCodes.FDT_E_PROTOCOL;
					break;
				case "sequenceTimeExpired":
					iCommunicationResult = (int)GeneralCodes.FDT_E_PROTOCOL;
					break;
				// This (E) is default
				// (E) respective device non-conformance... fdtV1.21 35.20.3.7 Table 172
				default:
					// Unknown error strings are treated as fatal and also request a disconnect.
					iCommunicationResult = (int)GeneralCodes.FDT_E_PROTOCOL;
					DisConnectInd = true;
					break;
			}
			return iCommunicationResult;
		}

		/// <summary>
		/// Parses the xml document received from CommServer to CKFDTServer
		/// </summary>
		/// <param name="invokeId">invokeId from CommServer</param>
		/// <param name="response">response xml document</param>
		/// <param name="bParentInformation">bParentInformation, if true daemon doesnt exist </param>
		/// <returns></returns>
		internal override void HandleConnectResponseFromFrame(string invokeId, string response, bool bParentInformation)
		{
			// Use this to Work around multithreading calls.

			do
			{

			} while(blnSyncRequestResponse == true);

			// The preceding loop spins until another thread clears blnSyncRequestResponse, so
			// parsing never overlaps a synchronous exchange.
			try
			{
				HARTConnectResponseType FDT12_ConnectResponseType = new HARTConnectResponseType();
				XmlNode DocumentElement = null;
				int FDTCommunicationResult = CheckInvokeId(invokeId);

				if (FDTCommunicationResult == Convert.ToInt32(GeneralCodes.S_OK, CultureInfo.InvariantCulture))
				{
					bool bAttributeCommRef = false;
					FDTCommunicationResult = CheckResponse(response, "ConnectResponse", ref DocumentElement, false, ref bAttributeCommRef);
                    if (FDTCommunicationResult == Convert.ToInt32(GeneralCodes.S_OK, CultureInfo.InvariantCulture))
					{
						WriteToDisplay("Connect", "Response", String.Empty);
						FDT12_ConnectResponseType.strInvokeID = invokeId;
						FDT12_ConnectResponseType.strTagName = Helper.FDT12_GetAttributeValue(DocumentElement, "fdt:tag");
						
						// The tag returned by the channel replaces the cached tag and is used in
						// later connect requests and the scan identification.
						if (FDT12_ConnectResponseType.strTagName != strTagName)
						{
							strTagName = FDT12_ConnectResponseType.strTagName;
						}

						CommReference = Helper.FDT12_GetAttributeValue(DocumentElement, "communicationReference");
                        XmlNode devNode = DocumentElement.SelectSingleNode("//sDef:ShortAddress", NamespaceManager);
						if (devNode != null)
						{
							string strpollAddr = Helper.FDT12_GetAttributeValue(devNode, "shortAddress");
							// The polling address from the reply updates both the cached address
							// and the hardware identity.
							if (strpollAddr != strPollAddr)
							{
								strPollAddr = strpollAddr;
								DeviceInfoHardware.IdAddress=strpollAddr;
							}
						}

						FDT12_ConnectResponseType.enmTransactionResponse = TransactionResponse.Connect_Pos;
						AddDataToResponseQueue(FDT12_ConnectResponseType);						
					}
				}

				// A failed connect is answered negatively. If a communication reference was
				// already assigned, the link is aborted as well.
				if (FDTCommunicationResult != Convert.ToInt32(GeneralCodes.S_OK, CultureInfo.InvariantCulture))
				{
					SendConnectResponseNeg(invokeId);
					if (string.IsNullOrEmpty(CommReference)==false)
					{
						AbortReq(true);
					}					
				}
			}
			catch (Exception Ex)
			{
				objDebugger.DTGTraceMessage(ComponenetName, Severity.Error,"Error in HandleConnectResponseFromFrame-" + Ex.Message + Ex.StackTrace);
			}
		}

		/// <summary>
		/// Sends negative Connect response to parent
		/// </summary>
		/// <param name="invokeId">string</param>
		private void SendConnectResponseNeg(string invokeId)
		{
			HARTReadWriteResponsetype responseData = new HARTReadWriteResponsetype();
			responseData.cmd = 13;
			responseData.DataLen = 0;
			responseData.RespData[0] = 0;
			responseData.RespData[1] = 0;
			responseData.iResult = Convert.ToInt32(GeneralCodes.FDT_E_PROTOCOL,CultureInfo.InvariantCulture);
			responseData.strInvokeID = invokeId;
			responseData.enmTransactionResponse = TransactionResponse.Connect_Neg;
			AddDataToResponseQueue(responseData);			
		}


		/// <summary>
		/// Parses the xml document received from CommServer to CKFDTServer
		/// </summary>
		/// <param name="invokeId">string</param>
		/// <param name="response">string</param>
		internal override void FDT12_TransactionResponse(string invokeId, string response)
		{
			// Busy-waits on blnSyncRequestResponse, as in the connect reply handler.
			do
			{

			} while(blnSyncRequestResponse == true);

			HARTReadWriteResponsetype FDT12_DataExchangeResponseData = new HARTReadWriteResponsetype();
			FDT12_DataExchangeResponseData.DataLen = 0;
			// These defaults apply when no Status or CommunicationData node is parsed: command
			// 255, status 0x80, no data.
			FDT12_DataExchangeResponseData.RespData[0] = 0x80;
			FDT12_DataExchangeResponseData.RespData[1] = 0;
			FDT12_DataExchangeResponseData.cmd = 255;
			FDT12_DataExchangeResponseData.strInvokeID = invokeId;
			int FDTCommunicationResult = CheckInvokeId(invokeId);
			
			bool bAttributeAbort=false;
			bool bReceivedResponse = false;
			XmlNode DocumentElement = null;
			XmlNode respInfo;
					

			if (FDTCommunicationResult == Convert.ToInt32(GeneralCodes.S_OK, CultureInfo.InvariantCulture))
			{
                FDTCommunicationResult = CheckResponse(response, "DataExchangeResponse", ref DocumentElement, true, ref bAttributeAbort);
                if (FDTCommunicationResult == Convert.ToInt32(GeneralCodes.S_OK, CultureInfo.InvariantCulture))
				{
					bReceivedResponse = true;
					FDT12_DataExchangeResponseData.cmd = (Convert.ToByte(Helper.FDT12_GetAttributeValue(DocumentElement, "commandNumber"),CultureInfo.InvariantCulture));
                    respInfo = DocumentElement.SelectSingleNode("//sDef:Status", NamespaceManager);
					if (respInfo != null)
					{
						// RespData[1] carries the device status. RespData[0] comes from
						// CommunicationStatus if present, otherwise from CommandResponse.
						FDT12_DataExchangeResponseData.RespData[1] = Convert.ToInt32(Helper.FDT12_GetAttributeValue(respInfo, "deviceStatus"),CultureInfo.InvariantCulture);
                        respInfo = DocumentElement.SelectSingleNode("//sDef:Status//sDef:CommunicationStatus", NamespaceManager);
						if (respInfo != null)
						{
							FDT12_DataExchangeResponseData.RespData[0] = Convert.ToInt32(Helper.FDT12_GetAttributeValue(respInfo, "value"),CultureInfo.InvariantCulture);
							// The 0x80 bit marks RespData[0] as a communication-status byte rather
							// than a command response. Convert.ToByte throws if the parsed value
							// exceeds 255.
							FDT12_DataExchangeResponseData.RespData[0] = Convert.ToByte(FDT12_DataExchangeResponseData.RespData[0] | 0x80);
						}
						else
						{
                            respInfo = DocumentElement.SelectSingleNode("//sDef:Status//sDef:CommandResponse", NamespaceManager);
							if (respInfo != null)
							{
								FDT12_DataExchangeResponseData.RespData[0] = Convert.ToInt32(Helper.FDT12_GetAttributeValue(respInfo, "value"),CultureInfo.InvariantCulture);
							}
						}
					}

                    respInfo = DocumentElement.SelectSingleNode("//fdt:CommunicationData", NamespaceManager);
					if (respInfo != null)
					{
						string sRxData = Helper.FDT12_GetAttributeValue(respInfo, "byteArray");
						TransactionRequest rQService = GetItemServiceID(FDT12_DataExchangeResponseData.strInvokeID);
						if (rQService == TransactionRequest.Read)
						{
							WriteToDisplay("Read(" + FDT12_DataExchangeResponseData.cmd.ToString(CultureInfo.InvariantCulture) + ")",
								"Response", sRxData);
						}
						else if (rQService == TransactionRequest.Write)
						{
							WriteToDisplay("Write(" + FDT12_DataExchangeResponseData.cmd.ToString(CultureInfo.InvariantCulture) + ")",
								"Response", sRxData);
						}
						Helper.FDT12_XmlBinToByteArray(respInfo, "byteArray", ref FDT12_DataExchangeResponseData.Data, ref FDT12_DataExchangeResponseData.DataLen);
					}
				}

				if (bReceivedResponse == true)
				{
					FDT12_DataExchangeResponseData.iResult = FDTCommunicationResult;
					if (FDTCommunicationResult == Convert.ToInt32(GeneralCodes.S_OK,CultureInfo.InvariantCulture))
					{
						FDT12_DataExchangeResponseData.enmTransactionResponse = TransactionResponse.Read_Pos;
						AddDataToResponseQueue(FDT12_DataExchangeResponseData);
					}
					else
					{
						SendTransactionResponseNeg(FDT12_DataExchangeResponseData);
						if (bAttributeAbort)
						{
							DisConnectIndication();
						}
					}
				}
				else // busy, noConnection and every other failure are answered too, so the request does not hang
				{
					SendTransactionResponseNeg(FDT12_DataExchangeResponseData);
					if (bAttributeAbort)
					{
						DisConnectIndication();
					}
				}
			}
		}

		/// <summary>
		/// Sends negative ReadWrite response to parent
		/// </summary>
		/// <param name="FDT12_DataExchangeResponseData">HARTReadWriteResponsetype</param>
		private void SendTransactionResponseNeg(HARTReadWriteResponsetype FDT12_DataExchangeResponseData)
		{
			try
			{
				// The command number is taken from the original request, so the cast requires the
				// pending item to be a read or write request.
				FDT12_DataExchangeResponseData.cmd = ((HARTReadWriteRequestData)GetItemRequest(FDT12_DataExchangeResponseData.strInvokeID)).cmd;
				FDT12_DataExchangeResponseData.DataLen = 0;
				FDT12_DataExchangeResponseData.RespData[0] = 0;
				FDT12_DataExchangeResponseData.RespData[1] = 0;
				FDT12_DataExchangeResponseData.iResult = Convert.ToInt32(GeneralCodes.FDT_E_PROTOCOL,CultureInfo.InvariantCulture);
				FDT12_DataExchangeResponseData.enmTransactionResponse = TransactionResponse.Read_Neg;
				AddDataToResponseQueue(FDT12_DataExchangeResponseData);
			}
			catch (Exception Ex)
			{
				objDebugger.DTGTraceMessage(ComponenetName, Severity.Error, "SendTransactionResponseNeg-" + Ex.Message + Ex.StackTrace);
			}
		}

		/// <summary>
		/// Parses the xml document received from CommServer to CKFDTServer
		/// </summary>
		/// <param name="invokeId">invokeId from CommServer</param>
		/// <param name="response">response xml document</param>				
		internal override void FDT12_DisConnectResponse(string invokeId, string response)
		{
			try
			{
				ResponseData respData = new ResponseData();
				respData.strInvokeID = invokeId;

				int FDT12_CommunicationResult = CheckInvokeId(invokeId);

				if (FDT12_CommunicationResult == Convert.ToInt32(GeneralCodes.S_OK,CultureInfo.InvariantCulture))
				{
					XmlNode DocumentElement = null;
					bool bAttributeAbort = false;
					FDT12_CommunicationResult = CheckResponse(response, "DisconnectResponse", ref DocumentElement, true, ref bAttributeAbort);

					// The reference is cleared once the invoke id matches, whether or not the
					// disconnect reply is positive.
					CommReference = string.Empty;

					if (FDT12_CommunicationResult == Convert.ToInt32(GeneralCodes.S_OK,CultureInfo.InvariantCulture))
					{
						WriteToDisplay("Disconnect", "Response", String.Empty);
						respData.enmTransactionResponse = TransactionResponse.Disconnect_Pos;
						AddDataToResponseQueue(respData);						
					}
				}

				if (FDT12_CommunicationResult != Convert.ToInt32(GeneralCodes.S_OK,CultureInfo.InvariantCulture))
				{
					respData.enmTransactionResponse = TransactionResponse.Disconnect_Neg;
					AddDataToResponseQueue(respData);
				}
			}
			catch (Exception Ex)
			{
				objDebugger.DTGTraceMessage(ComponenetName, Severity.Error, "Error in FDT12_DisConnectResponse-" + Ex.Message + Ex.StackTrace);
			}
		}

		/// <summary>
		/// Prepares Xml Data to be sent to CommServer
		/// </summary>
		/// <param name="enmTransactionRequest"></param>
		/// <param name="sCmd"></param>
		/// <param name="sData"></param>
		/// <returns></returns>
		internal override string CreateRequestXML(TransactionRequest enmTransactionRequest, string[] sCmd, string sData)
		{
			string connectResponse;
			string prmMaster;
			string longframerequired;
			string requestXml;
			switch (enmTransactionRequest)
			{
				case TransactionRequest.Abort:
					// creating abort request
					if (FDTVersionofParentDTM == SupportedFDTVersion.FDT121)
					{
						return "<?xml version=\"1.0\"?>"
							+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\" schemaVersion = \"1.21\"><Abort communicationReference=\"" + CommReference + "\"/></FDT>";    
					}
					else
					{
						return "<?xml version=\"1.0\"?>"
							+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"><Abort communicationReference=\"" + CommReference + "\"/></FDT>";   
					}
					
				case TransactionRequest.Connect:
					prmMaster = DataReaderInstance.GetValue("Driver_MasterType");
					// Anything other than "1", including a missing value, is sent as "0".
					prmMaster = prmMaster == "1" ? "1" : "0";
					longframerequired = DataReaderInstance.GetValue("longFrameRequired");
					longframerequired = longframerequired == "1" ? "1" : "0";
					connectResponse = "<?xml version=\"1.0\"?>"
					+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">"
					+ "<ConnectRequest fdt:tag=\"" + strTagName + "\" preambleCount=\"" + DataReaderInstance.GetValue("Driver_PreambleCount")
					+ "\" primaryMaster=\"" + prmMaster + "\" longFrameRequired=\"" + longframerequired + "\"> <ShortAddress shortAddress=\"" + strPollAddr + "\"  /> </ConnectRequest> </FDT>";
					return connectResponse;

				case TransactionRequest.Disconnect:
					// creating disconnect request
					if (FDTVersionofParentDTM == SupportedFDTVersion.FDT121)
					{
						return "<?xml version=\"1.0\"?>"
							+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\" schemaVersion = \"1.21\"><DisconnectRequest communicationReference=\"" + CommReference + "\" /> </FDT>";    
					}
					else
					{
						return "<?xml version=\"1.0\"?>"
							+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"><DisconnectRequest communicationReference=\"" + CommReference + "\" /> </FDT>";   
					}

				case TransactionRequest.Read:
					//creating read request
					if (FDTVersionofParentDTM == SupportedFDTVersion.FDT121)
					{
						if (string.IsNullOrEmpty(sData))
						{
							requestXml = "<?xml version=\"1.0\"?>"
							+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\" schemaVersion = \"1.21\"><DataExchangeRequest commandNumber=\"" + sCmd[0] + "\" communicationReference=\"" + CommReference
							+ "\"></DataExchangeRequest></FDT>";							
						}
						else
						{
							requestXml = "<?xml version=\"1.0\"?>"
							+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\" schemaVersion = \"1.21\"><DataExchangeRequest commandNumber=\"" + sCmd[0] + "\" communicationReference=\"" + CommReference
							+ "\"><fdt:CommunicationData byteArray=\"" + sData + "\"/></DataExchangeRequest></FDT>";							
						}
					}
					else
					{
						if (string.IsNullOrEmpty(sData))
						{
							requestXml = "<?xml version=\"1.0\"?>"
							+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"><DataExchangeRequest commandNumber=\"" + sCmd[0] + "\" communicationReference=\"" + CommReference
							+ "\"></DataExchangeRequest></FDT>";
						}
						else
						{
							requestXml = "<?xml version=\"1.0\"?>"
							+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"><DataExchangeRequest commandNumber=\"" + sCmd[0] + "\" communicationReference=\"" + CommReference
							+ "\"><fdt:CommunicationData byteArray=\"" + sData + "\"/></DataExchangeRequest></FDT>";
						}
					}
					return requestXml;
				case TransactionRequest.Write:
					//creating write request
					if (FDTVersionofParentDTM == SupportedFDTVersion.FDT121)
					{
						if (string.IsNullOrEmpty(sData))
						{
							requestXml = "<?xml version=\"1.0\"?>"
							+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\" schemaVersion = \"1.21\"><DataExchangeRequest commandNumber=\"" + sCmd[0] + "\" communicationReference=\"" + CommReference
							+ "\"></DataExchangeRequest></FDT>";							
						}
						else
						{
							requestXml = "<?xml version=\"1.0\"?>"
							+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\" schemaVersion = \"1.21\"><DataExchangeRequest commandNumber=\"" + sCmd[0] + "\" communicationReference=\"" + CommReference
							+ "\"><fdt:CommunicationData byteArray=\"" + sData + "\"/></DataExchangeRequest></FDT>";														
						}
					}
					else
					{
						if (string.IsNullOrEmpty(sData))
						{
							requestXml = "<?xml version=\"1.0\"?>"
							+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"><DataExchangeRequest commandNumber=\"" + sCmd[0] + "\" communicationReference=\"" + CommReference
							+ "\"></DataExchangeRequest></FDT>";
						}
						else
						{
							requestXml = "<?xml version=\"1.0\"?>"
							+ "<FDT xmlns=\"x-schema:FDTHARTCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"><DataExchangeRequest commandNumber=\"" + sCmd[0] + "\" communicationReference=\"" + CommReference
							+ "\"><fdt:CommunicationData byteArray=\"" + sData + "\"/></DataExchangeRequest></FDT>";
						}
					}
					return requestXml;
				default:
					return String.Empty;
			}
		}

		/// <summary>
		/// Returns protocol id
		/// </summary>
		/// <returns>string containing the HART protocol id</returns>
		internal override string GetProtocolId()
		{
			return "036D1498-387B-11D4-86E1-00E0987270B9";
		}

		/// <summary>
		/// Prepare Connect Request data
		/// </summary>
		/// <param name="objData">RequestData passed as reference</param>
		/// <returns>short</returns>
		internal override int PrepareConnectReq(ref RequestData objData)
		{
			short reqId = 0;
			byte[] Data = new byte[0];
			string sAddress = string.Empty;

			HartFrameRequest lhart = new HartFrameRequest();

			// get the addressing mode			
			Byte.TryParse(DataReaderInstance.GetValue("Driver_AddressMode"), out lhart.addr.AddrToTake);
			byte res;
			if(lhart.addr.AddrToTake == 1)
			{
				// short addressing
				res = 0;
                // In short addressing, polling addresses of 16 and above are rejected with request
                // id 0 and nothing is sent. A non-numeric Address skips this check.
                if (byte.TryParse(Address, out res) && res >= 16)
                {                
                    return 0;
                }
                lhart.cmd = 0;
                lhart.DataLen = 0;
                Data = new byte[0];
			}
			else
			{
				// longaddressing
				lhart.cmd = 11;
				sAddress = Address;
				lhart.DataLen = 6;
				// The long address is padded with spaces to 8 characters before conversion. The
				// resulting frame is always declared as 6 data bytes.
				if(sAddress.Length <8) sAddress = sAddress + new string(' ', 8-sAddress.Length );
				Data = DTGHelper.ConvertStringToPCA( sAddress);
			}
			string invokeID = string.Empty;
            HART_SENDREQUEST(lhart, Data, ref reqId, objData.enmTransactionType, ref invokeID);   
			objData.strInvokeID = invokeID;
			return reqId;
		}

		/// <summary>
		/// This method prepares the data to be sent to Commserver
		/// </summary>
		/// <param name="reqData">HartFrameRequest</param>         
        /// <param name = "Data">byte[]</param>
		/// <param name="RequestID">cmdQualifier,will be passed as reference and will be a short</param>	
		/// <param name = "iServiceId">object indicating the HART messages supported;</param>
        private void HART_SENDREQUEST(HartFrameRequest reqData, byte[] Data, ref short RequestID, TransactionRequest iServiceId, ref string sInvokeID)
        {
            int iResult = 0;
            switch (iServiceId)
            {
                case TransactionRequest.Connect:
                    iResult = ConnectRequestToFrame(ref sInvokeID);
                    break;
                case TransactionRequest.Read:
                case TransactionRequest.Write:
                    iResult = DataExchangeRequestToFrame(reqData, Data, ref sInvokeID);
                    break;
                case TransactionRequest.Disconnect:
                    break;
                case TransactionRequest.Abort:
                    break;
            }

			// The request id is 2 only when the frame call returned 1, otherwise 1. Disconnect and
			// Abort never call the frame, so they always get 1.
			RequestID = 1;
            if (iResult == 1)
            {
                RequestID = 2;
            }
            // The last request id is stored for matching in TransactionResponseData.
            FDT12_RequestID = RequestID;
        }

		/// <summary>
		/// Implements GetKeyParamList interface for
		/// CKSServerHART IS14908Server
		/// </summary>
		/// <returns>string[]</returns>
		internal override string[] GetKeyParamList()
		{
			string[] sHartKeyParamList = new string[2];  //VendorId,DeviceId
			sHartKeyParamList[0] = "VendorId";
			sHartKeyParamList[1] = "DeviceId";
			return sHartKeyParamList;
		}


		/// <summary>
		/// Return Response to ReadIO/ WriteIO Request 
		/// </summary>
		/// <param name="TransActionNumber">ref int</param>
		/// <param name="intArrayRequestStr">ref int[]</param>
		/// <param name="enmTransactionType"> TransactionRequest.Read/TransactionRequest.Write </param>
		/// <returns>GeneralCodes </returns>
		internal override GeneralCodes ReadWriteIORequest(ref int[] intArrayRequestStr, ref int TransActionNumber, TransactionRequest enmTransactionType)
		{
			int lintCount;
			HARTReadWriteRequestData objData = new HARTReadWriteRequestData();

			if (enmTransactionType == TransactionRequest.Read)
			{
				objData.enmTransactionType = TransactionRequest.Read;
			}
			else
			{
				objData.enmTransactionType = TransactionRequest.Write;
			}

			// The transaction number is returned to the caller before queueing, even if the queue
			// is full.
			TransActionNumber = objData.TransActionNumber = NewTransActionNumber;
			GeneralCodes iResult;
			try
			{
				// Convert.ToByte throws OverflowException for values outside 0-255. That and short
				// arrays map to FDT_E_COMM_INVALID_REQ_REF below.
				objData.cmd = Convert.ToByte(intArrayRequestStr[0]);
				objData.DataLen = Convert.ToByte(intArrayRequestStr[1]);
				if (objData.DataLen > 0)
				{
					objData.Data = new byte[objData.DataLen];
					// The caller's array is laid out as [0] command, [1] length, then the data
					// bytes. For example, length 3 copies indices 2, 3 and 4.
					for (lintCount = 1; lintCount <= objData.DataLen; lintCount++)
					{
						objData.Data[lintCount - 1] = (byte)(intArrayRequestStr[1 + lintCount]);
					}
				}
				else
				{
					objData.Data = new byte[0];
				}

				if (objData.enmTransactionType == TransactionRequest.Read)
				{
					WriteToDisplay("Read(" + objData.cmd.ToString(CultureInfo.InvariantCulture) + ")", "Queued", "");
				}
				else
				{
					WriteToDisplay("Write(" + objData.cmd.ToString(CultureInfo.InvariantCulture) + ")", "Queued", "");
				}


				// Read and write are queued with 0 as the second argument, connect with 2.
				if (!QueueRequestData(objData, 0))
				{
					iResult = GeneralCodes.FDT_E_COMM_REQ_QUEUE_FULL;
				}
				else
				{
					iResult = GeneralCodes.S_OK;
				}
			}
			catch (OverflowException)
			{
				iResult = GeneralCodes.CSV_E_INVALID_PARAMETER;
			}

			catch (FormatException)
			{
				iResult = GeneralCodes.CSV_E_INVALID_PARAMETER;
			}
			catch (ArgumentException)
			{
				iResult = GeneralCodes.CSV_E_INVALID_PARAMETER;
			}
			catch (NullReferenceException)
			{
				iResult = GeneralCodes.CSV_E_INVALID_PARAMETER;
			}
			catch (IndexOutOfRangeException)
			{
				iResult = GeneralCodes.CSV_E_INVALID_PARAMETER;
			}
			return iResult;
		}

		/// <summary>
		/// Processes the Read Write Request
		/// This methods prepares the send data and send to Comm Server
		/// </summary>   
		/// <param name = "objData">Refernce to Base class object containing all data-related to ReadWrite Request</param>       
		/// <param name = "iResult">Returns the the Response code</param>
		/// <param name = "bRead">Indicates Type of Request </param>
		/// <returns>short</returns>
		internal override int PrepareReadWriteIOReq(ref RequestData objData, ref int iResult, bool bRead)
		{
			short reqId = 0;
			// convert request data here       
			HARTReadWriteRequestData lHartDataType = (HARTReadWriteRequestData)objData;
			HartFrameRequest lhart = new HartFrameRequest();
			lhart.enmTransactionType = lHartDataType.enmTransactionType;
			byte[] Data = null;
			string sAddress = string.Empty;
			 
			// Long Address is used for layer communication
			lhart.addr.AddrToTake = 2;   // 1 - Short, 2 - Long

			// Convert common parameters to layer-specific
			lhart.cmd = lHartDataType.cmd;
			if (bRead)
			{
				lhart.DataLen = 0;

				// A read with no data still sends a one-byte buffer. A write with DataLen 0 sends
				// null.
				Data = new byte[1];
				switch (lhart.cmd)
				{
					// Command 11 is always sent with the stored Address as payload, ignoring any
					// caller data.
					case 11:
						sAddress = Address;
						lhart.DataLen = 6;
						if (sAddress.Length < 8) sAddress = sAddress + new string(' ', 8 - sAddress.Length);
						Data = DTGHelper.ConvertStringToPCA(sAddress);
						break;
					default:
						// Otherwise, data is moved as-it-is
						lhart.DataLen = lHartDataType.DataLen;
						if (lhart.DataLen > 0)
						{
							Data = new byte[lHartDataType.DataLen];
							lHartDataType.Data.CopyTo(Data, 0);
						}
						break;
				}
			}
			else
			{
				// Otherwise, data is moved as-it-is
				lhart.DataLen = lHartDataType.DataLen;
				if (lhart.DataLen > 0)
				{
					Data = new byte[lHartDataType.DataLen];
					lHartDataType.Data.CopyTo(Data, 0);
				}
			}
			string invokeId = string.Empty;
			HART_SENDREQUEST(lhart, Data, ref reqId, lHartDataType.enmTransactionType, ref invokeId);
			objData.strInvokeID = invokeId;
			return reqId;
		}

		/// <summary>
		/// Handle the pending Connect Request from queue
		/// This methods prepares the send data and send to Comm Server
		/// </summary>
		/// <param name="objResponseData">ResponseData passed as reference</param>
		/// <returns></returns>
		internal override int HandleConnectResponse(ResponseData objResponseData)
		{
			HartFrameRequest lhart = new HartFrameRequest();
			lhart.cmd = 0;
			lhart.DataLen = 0;
			byte[] Data = new byte[0];
			string sInvokeID = string.Empty;
			RequestData objReqData = GetItemRequest(objResponseData.strInvokeID);
			lhart.enmTransactionType = TransactionRequest.Read; 
			int iResult = DataExchangeRequestToFrame(lhart, Data, ref sInvokeID);
			// Return values: FDT_S_OK when the frame was sent and no abort is pending, 3 when an
			// abort response is pending, and 1 otherwise. In the last two cases the queued request
			// takes the new invoke id.
			if (iResult == 1 && !blnAbortResponse)
			{
				RemoveRequestItem(objReqData);
				// After a successful send, the request is removed and a disconnect indication
				// follows.
				DisConnectIndication(true);
				return (int)GeneralCodes.S_OK;
			}
			else if (blnAbortResponse)
			{
				ReplaceInvokeId(objReqData.strInvokeID, sInvokeID);
				CurrentRequest = objReqData;
				return 3;
			}
			else
			{
				ResetTimer();
				ReplaceInvokeId(objReqData.strInvokeID, sInvokeID);
				CurrentRequest = objReqData;
				return 1;
			}
		}

		/// <summary>
		/// This Method converts incoming Request Data to RequestBase class depending upon protocol used
		/// </summary>
		/// <param name="reqData">requestbase class adrress</param>
		/// <param name="Data">request data as sent by Dtm</param>		
		/// <param name="iServiceID">service id of the request</param>		
		/// <param name="oResponseData">Response Data returned when the Receive request event is fired.</param>
		/// <returns></returns>
		private static int HART_RECEIVEREQUEST(ref HartFrameRequest reqData,ref int[] Data, TransactionRequest iServiceID,  ResponseData oResponseData)
		{
            int Iret = (int)GeneralCodes.S_OK;
			switch (iServiceID)
			{
				case TransactionRequest.Read:
				case TransactionRequest.Write:
				case TransactionRequest.Connect:
                    Iret = DataExchangeRes(oResponseData, ref reqData, ref Data);
					break;
				case TransactionRequest.Disconnect:
					break;
				case TransactionRequest.Abort:
					break;
				default:
					break;
			}
            return Iret;

		}

		/// <summary>
		/// Utility Function
		/// </summary>
		/// <param name="oResponseData">the response data</param>
		/// <param name="reqData">The request data</param>
		/// <param name="Data">The device response (reference only)</param>
		/// <returns>returns int</returns>
		private static int DataExchangeRes(ResponseData oResponseData, ref HartFrameRequest reqData, ref int[] Data)
		{
			HARTReadWriteResponsetype HARTdataType = (HARTReadWriteResponsetype)oResponseData;
			// pass data, if any
			if (HARTdataType.DataLen > 0)
			{
				// Data refers to the response's own array, not a copy.
				Data = HARTdataType.Data;
			}
			else
			{
				Data = null;
			}
			reqData.cmd = HARTdataType.cmd;
			reqData.DataLen = HARTdataType.DataLen;
			reqData.ResponseCode1 = (byte)HARTdataType.RespData[0];
			reqData.ResponseCode2 = (byte)HARTdataType.RespData[1];
			return HARTdataType.iResult;
		}

		/// <summary>
		/// This Function returns Response  to Duty Polling Request 
		/// </summary>
		/// <param name="oRequestData">RequestData</param>              
		/// <param name="reqID">short</param>
		/// <param name="iResult">returned int</param>
		/// <param name="oReqDataType">the request data class well convert to data specific request</param>
		/// <param name="Data">The device response (reference only)</param>
		/// <returns></returns>
		internal void GetReadWriteResponseData(RequestData oRequestData, short reqID, int iResult,FrameRequest oReqDataType, int[] Data)
		{            
			//converting base class reqdatatype to hartcmd type
			HartFrameRequest lhartFrameRequest = (HartFrameRequest)oReqDataType;
			
			// Encapsulate HART error codes with odd reponse codes
			short[] Codes = new short[2];
			Codes[0] = lhartFrameRequest.ResponseCode1;
			Codes[1] = lhartFrameRequest.ResponseCode2;
			HARTReadWriteRequestData objReadWriteData = (HARTReadWriteRequestData)oRequestData;

			int ResultCode = 0;
			// Only manage filtered requests
			if (objReadWriteData.enmTransactionType == TransactionRequest.Read || objReadWriteData.enmTransactionType == TransactionRequest.Write)
			{
                // Only the reply whose request id matches the stored ReqId is reported. Any other
                // reply is dropped without an answer.
                if (reqID == objReadWriteData.ReqId)
                {
                    int[] RespData;
                    byte NumRespBytes;

                    // The three response bytes are always the command number followed by the two
                    // HART response codes.
                    RespData = new int[3];
                    NumRespBytes = 3;
                    RespData[0] = lhartFrameRequest.cmd;
                    RespData[1] = Codes[0];
                    RespData[2] = Codes[1];

                    if (Codes[0] != 0 || Codes[1] != 0)
                    {
                        // Read_Neg * 256 lands in bits 8-15, and the 0xFF0000 mask keeps only bits
                        // 16-23 of the sum. The negative response number therefore reaches the
                        // result only through a carry.
                        ResultCode = Convert.ToInt32(GeneralCodes.CSV_OK + (int)TransactionResponse.Read_Neg * 256,CultureInfo.InvariantCulture) & 0xFF0000;
                    }
					// Check Comm service result cause
					ResultCode = iResult == 0 ? ResultCode : iResult;    
                    switch (objReadWriteData.enmTransactionType)
                    {
                        case TransactionRequest.Read:
                            CServerResponse.ReadResponse(objReadWriteData.TransActionNumber, ResultCode,
                                    NumRespBytes, ref RespData, (byte)lhartFrameRequest.DataLen, ref Data);
                            break;
                        case TransactionRequest.Write:
							CServerResponse.WriteResponse(objReadWriteData.TransActionNumber, ResultCode, NumRespBytes, ref RespData);
							break;
						default:
							break;
					}                    
                }
			}
        }

        /// <summary>
        /// This Function returns Response  to Duty Polling Request 
        /// </summary>
        /// <param name="oRequestData">RequestData</param>              
        /// <param name="reqID">short</param>
        /// <param name="iResult">returned int</param>
        /// <param name="oReqDataType">the request data class well convert to data specific request</param>
        /// <param name="Data">The device response (reference only)</param>
        /// <returns></returns>
        internal void GetConnectResponseData(RequestData oRequestData, short reqID, int iResult, FrameRequest oReqDataType, int[] Data)
		{                        
			HartFrameRequest lhartFrameRequest = (HartFrameRequest)oReqDataType;
			// Encapsulate HART error codes with odd reponse codes
			short[] Codes = new short[2];
			Codes[0] = lhartFrameRequest.ResponseCode1;
            Codes[1] = lhartFrameRequest.ResponseCode2;

			lhartFrameRequest.enmTransactionType = oRequestData.enmTransactionType;

            if (lhartFrameRequest.DataLen > 0)
            {
                // Data is widened to DataLen with trailing zeros, so index reads up to DataLen - 1
                // stay inside the array. A DataLen of 0 or less sends an empty array upward.
                if (lhartFrameRequest.DataLen > Data.Length)
                {
                    int[] RecdData = new int[Data.Length];
                    Data.CopyTo(RecdData, 0);
                    Data = new int[lhartFrameRequest.DataLen];
                    System.Array.Copy(RecdData, Data, RecdData.Length);
                }
            }
            else
            {
                Data = new int[0];
            }              
            if(oRequestData.enmTransactionType == TransactionRequest.Connect && reqID == oRequestData.ReqId)
            {
                string[] DeviceSignature;
                DeviceSignature = new string[2];
                DeviceSignature[0] = "0";
                DeviceSignature[1] = "0";
				// Data[11] is the highest index read below, so fewer than 12 bytes, or a failed
				// result, skips identity decoding and reports the "0","0" signature.
				if(iResult == (int)GeneralCodes.S_OK && lhartFrameRequest.DataLen >=12)
                {
                    CSV_DeviceInfoType tmpdevInfo;
                    tmpdevInfo = new CSV_DeviceInfoType();
                    tmpdevInfo.VendorID = (short)Data[1];                    
                    tmpdevInfo.DeviceID = (short)Data[2];
					tmpdevInfo.SWRev = (byte)Data[6];                    
                    // Dividing by 8 keeps the upper five bits of the byte, e.g. 0x2B (43) gives 5.
                    tmpdevInfo.HWRev = (byte)(Data[7] / 8);
                    DeviceInfoHardware.DevFlg = (byte)Data[8];
                    DeviceInfoHardware.DevCmdRevLvl = (byte)Data[5];                                        
                    // Three bytes form a big-endian 24-bit serial number, e.g. 0x01, 0x02, 0x03
                    // give 1*65536 + 2*256 + 3 = 66051.
                    tmpdevInfo.SerialNumber = Data[9]*65536 + Data[10]*256 + Data[11];
                    DeviceSignature[0] = Convert.ToString(tmpdevInfo.VendorID, CultureInfo.InvariantCulture);
                    DeviceSignature[1] = Convert.ToString(tmpdevInfo.DeviceID, CultureInfo.InvariantCulture);

                    // The connect is accepted when the device reports the vendor and device IDs
                    // given to AbsConnectRequest, or when both expected IDs are 0, which accepts
                    // any device.
                    if( ((tmpdevInfo.VendorID == devInfo.VendorID) && (tmpdevInfo.DeviceID == devInfo.DeviceID)) 
                        || ( devInfo.VendorID == 0 && devInfo.DeviceID == 0 ) )
					{
						CServerResponse.ConnectResponse(Address, DeviceSignature, ref Data, iResult);
						ConnectFired = false;
						// A pending abort request is promoted only after the connect has finished.
						// Every branch of the connect reply does this, so none can leave
						// AbortRequestedReady set.
						if (AbortRequestedReady)
						{
							AbortRequestedReady = false;
							AbortRequested = true;
						}

						UpdateStatusInDisplay("Connected");

					}
					else
					{
						ConnectFired = false;
						if (AbortRequestedReady)
						{
							AbortRequestedReady = false;
							AbortRequested = true;
						}

						// On an identity mismatch the connection is aborted first, and the DTM
						// still gets the reported signature so it can see which device answered.
						AbortReq(false); // false: the queued connect is answered once, below

                        CServerResponse.ConnectResponse(Address, DeviceSignature, ref Data, (int)GeneralCodes.CSV_E_INVALID_DEVICE_ID);						
					}
                }
                else
                {
					ConnectFired = false;
					if (AbortRequestedReady)
					{
						AbortRequestedReady = false;
						AbortRequested = true;
					}

                    //send the response up to the DTM
                    CServerResponse.ConnectResponse(Address, DeviceSignature, ref Data, iResult);
                }
            }
		}

        /// <summary>
        /// Fetches Data Specific for Protocol Based on serviceId
        /// </summary>
        /// <param name="oResponseData">the response data</param>
        /// <param name="serviceId">TransactionRequest enum</param>    
        /// <param name="oRequestDataType">the request data class well convert to data specific request </param>    
        /// <param name="Data">The device response (reference only) </param>    
        /// <returns>int</returns>
		internal int HARTResponse(ResponseData oResponseData,TransactionRequest serviceId,ref FrameRequest oRequestDataType, ref int[] Data)
		{
            //converting basedata type to HARTfrmameReq DataType
            HartFrameRequest  HARTdataType= new HartFrameRequest();
            // TransactionRequest.None is used when no pending request matches the invoke id.
            HARTdataType.enmTransactionType = (GetItemRequest(oResponseData.strInvokeID) != null) ? GetItemRequest(oResponseData.strInvokeID).enmTransactionType : TransactionRequest.None; 
			// 256 entries is the default receive buffer. DataExchangeRes replaces it with the
			// response array when there is data, or with null.
			Data = new int[256];
			int iret  = HART_RECEIVEREQUEST(ref HARTdataType, ref Data, serviceId, oResponseData);				            
            oRequestDataType = HARTdataType;
            return iret;
		}

		/// <summary>
		/// Extracts transactionNumber from DataType
		/// </summary>
		/// <param name="objDataType">DataType for which transaction number is required</param>
		/// <returns>transactionNumber as int</returns>
		internal override int GetTransactionNumber(RequestData objDataType)
		{
			return ((HARTReadWriteRequestData)objDataType).TransActionNumber;
		}

		/// <summary>
		/// server Specific method set any non-protocol Specific address info
		/// protocol specific address Info is sent with each transaction
		/// </summary>
		/// <param name="FDT_Tag">FDT TagName Identifier of the current DTM</param>
		/// <param name="AddressInfo">Protocol specific address Info</param>
		internal override void AbsSetAddressInfo(string FDT_Tag, string AddressInfo)
		{
			// Trailing and leading NUL characters from fixed-size buffers are removed from the
			// tag.
			strTagName = FDT_Tag.Trim(new Char[] { '\0' });

			byte tempVal = 0;
			if (Byte.TryParse(AddressInfo, out tempVal))
			{
				// A byte is never negative. Values 248-255 parse but leave the previous polling
				// address unchanged, while non-numeric input resets it to "0".
				if (tempVal >= 0 && tempVal <= 247)
				{
					strPollAddr = tempVal.ToString(CultureInfo.InvariantCulture);
				}
			}
			else
			{
				strPollAddr = "0";
			}			
		}

		/// <summary>
		/// Method to return address info stored in XML Files
		/// </summary>
		/// <param name="FDT_Tag">ref string</param>
		/// <param name="AddressInfo">ref string</param>		
		internal override void AbsGetAddressInfo(ref string  FDT_Tag,ref string AddressInfo)
		{
			FDT_Tag = strTagName;
			AddressInfo = strPollAddr;
		}

		/// <summary>
		/// Returns command id in string form
		/// in variable SendString along with the request command id
		/// </summary>
		/// <param name="reqData">FrameRequest</param>
		/// <param name="strArr">returns couple data of commands with respect to hart protocol that are sent</param>
		/// <returns>string</returns>
		internal override string GetDataForExchange(FrameRequest reqData, ref string[] strArr)
		{
			strArr = new string[1];
            // Only the command number is exchanged for HART, so the array always has exactly one
            // entry.
            strArr[0] = ((HartFrameRequest)reqData).cmd.ToString(CultureInfo.InvariantCulture);
			return strArr[0];
		}

		/// <summary>
		/// Handles the response packet from ReceiveRequest
		/// Handle only read, write, and connect HART types
		/// </summary>
		/// <param name = "oResponseData">Packet from ReceiveRequest WITHOUT ANY UI EVENT dispatching</param>
		internal override void TransactionResponseData(ResponseData oResponseData)
		{
			try
			{
				TransactionRequest protID = GetItemServiceID(oResponseData.strInvokeID);
                // Data and oRequestData are filled by HARTResponse before the per-service
                // handling.
                int[] Data = null;
				FrameRequest oRequestData = null;
				int iResult = HARTResponse(oResponseData,protID,ref oRequestData, ref Data);
                switch (protID)
                {
					case TransactionRequest.Connect:
						// Each reply is reported before its request is removed, because the report
						// looks the request up by invoke id.
						GetConnectResponseData(GetItemRequest(oResponseData.strInvokeID),FDT12_RequestID, iResult,oRequestData, Data);
						RemoveRequestItem(GetItemRequest(oResponseData.strInvokeID));
						break;
					case TransactionRequest.Read:
						GetReadWriteResponseData(GetItemRequest(oResponseData.strInvokeID), FDT12_RequestID, iResult, oRequestData, Data);
						RemoveRequestItem(GetItemRequest(oResponseData.strInvokeID));
						break;
					case TransactionRequest.Write:
						GetReadWriteResponseData(GetItemRequest(oResponseData.strInvokeID), FDT12_RequestID, iResult, oRequestData, Data);
						RemoveRequestItem(GetItemRequest(oResponseData.strInvokeID));
						break;
					default:
						break;
				}                            
			}
			catch (Exception Ex)
			{
				objDebugger.DTGTraceMessage(ComponenetName, Severity.Error, "Error in TransactionResponseData-" + Ex.Message + Ex.StackTrace);
			}

		}

		/// <summary>
		/// Implements the interface setSchemaCache
		/// </summary>
		/// <param name="objDoc">request xml document</param>
		internal override void setSchemaCache(XmlDocument objDoc)
		{
			// The namespace manager is built only once, from the first document's name table.
			// Later documents reuse its prefixes.
			if (NamespaceManager == null)
			{
				NamespaceManager = new XmlNamespaceManager(objDoc.NameTable);
				NamespaceManager.AddNamespace("sDef", "x-schema:FDTHARTCommunicationSchema.xml");
				NamespaceManager.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
			}
		}
	    /// <summary>
	    /// This method formats the required device information, 
	    /// to scan ident response to FDT1.2 compliant XML scan ident document
	    /// </summary>
	    /// <returns></returns>
	    internal override string FDTHardwareScanIdentDocument()
		{
            XmlNode element = null;
			XmlDocument lobjDeviceInfoDoc = null;
			string strScanIdent = string.Empty;
            string strEmptyScanIdent = "<?xml version=\"1.0\"?>"
                                       + "<FDT><ScanIdentification> <IdAddress shortAddress=\"\"/><IdBusProtocol busProtocol=\"\"/><IdBusProtocolVersion universalCommandRevisionLevel=\"\"/><IdManufacturer manufacturerIdentificationCode=\"\"/><IdTypeID deviceTypeID=\"\"/><IdSoftwareRevision softwareRevision=\"\"/><IdHardwareRevision hardwareRevision=\"\"/><IdTag tag=\"\"/><IdSerialNumber deviceID=\"\"/><DeviceCommandRevisionLevel deviceCommandRevisionLevel=\"\"/><DeviceFlag deviceFlag=\"\"/><ManufacturerSpecficExtension  manufacturerSpecificExtension=\"\"/></ScanIdentification></FDT>";
			try
			{
				lobjDeviceInfoDoc.LoadXml(strEmptyScanIdent);
				element = lobjDeviceInfoDoc.GetElementsByTagName("ScanIdentification").Item(0);

				if (element != null)
				{
					element.Attributes.GetNamedItem("IdBusProtocol").Value = "HART";
					lobjDeviceInfoDoc.Attributes.GetNamedItem("IdAddress").Value = DeviceInfoHardware.IdAddress;
					element.Attributes.GetNamedItem("IdBusProtocolVersion").Value = "5";
					element.Attributes.GetNamedItem("IdManufacturer").Value = devInfo.VendorID.ToString(CultureInfo.InvariantCulture);
					element.Attributes.GetNamedItem("IdTypeID").Value = devInfo.DeviceID.ToString(CultureInfo.InvariantCulture);
					element.Attributes.GetNamedItem("IdSoftwareRevision").Value = devInfo.SWRev.ToString(CultureInfo.InvariantCulture);
					element.Attributes.GetNamedItem("IdHardwareRevision").Value = devInfo.HWRev.ToString(CultureInfo.InvariantCulture);
					element.Attributes.GetNamedItem("IdSerialNumber").Value = devInfo.SerialNumber.ToString(CultureInfo.InvariantCulture);
					element.Attributes.GetNamedItem("IdTag").Value = strTagName;
					element.Attributes.GetNamedItem("DeviceCommandRevisionLevel").Value = DeviceInfoHardware.DevCmdRevLvl.ToString(CultureInfo.InvariantCulture);
					element.Attributes.GetNamedItem("DeviceFlag").Value = DeviceInfoHardware.DevFlg.ToString(CultureInfo.InvariantCulture);
					element.Attributes.GetNamedItem("ManufacturerSpecificExtension").Value = devInfo.VendorID.ToString(CultureInfo.InvariantCulture);
					strEmptyScanIdent = lobjDeviceInfoDoc.OuterXml;
					strScanIdent = strEmptyScanIdent;
				}
			}
			catch (XmlException)
			{
				strScanIdent = "<?xml version=\"1.0\"?>"
				+ "<FDT><ScanIdentification> <fdt:CommunicationError communicationError=\"abort\" errorCode=\"000000\" descriptor=\"No connection to device.\"/></ScanIdentification></FDT>";
			}
			catch(NullReferenceException)
			{
				strScanIdent = "<?xml version=\"1.0\"?>"
				+ "<FDT><ScanIdentification> <fdt:CommunicationError communicationError=\"abort\" errorCode=\"000000\" descriptor=\"No connection to device.\"/></ScanIdentification></FDT>";
			}
			return strScanIdent;
		}
		#endregion

	}
}
