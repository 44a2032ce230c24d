/*
 * Holds the shared constant values for the HART and Profibus communication code. These are driver
 * status codes, addressing selectors, connection states, communication type codes, XML namespaces,
 * element and attribute names, XPath fragments, user interface strings and trace file paths. Other
 * classes read them by name, so a changed value changes every place that reads it. XML names and
 * XPath fragments are case-sensitive, so they must match the XML exactly.
 */
using System;
using System.Collections.Generic;

namespace DRAVEVIO.DTM500.Library
{
   /// <summary>
   /// The class is internal and has only a private constructor, so it is not meant to be
   /// instantiated; every member is a const read as Constants.NAME.
   /// </summary>
   internal class Constants
    {
       // HART Driver Error Constants
        internal const byte MAX_HART_ADDRESS = 16;
        /// <summary>
        /// Apart from HDRV_OK, each driver error code is a distinct single bit (1, 2, 4 … 16384),
        /// so codes can be OR'ed together without overlap. 16384 is 2^14, the highest bit that
        /// still gives a positive Int16, and 32768 would not fit in Int16.
        /// </summary>
        internal const Int16 HDRV_OK = 0;
        internal const Int16 HDRV_NOREGISTRATION = 1;		    // "Unregister" Request without previous "Register"
        internal const Int16 HDRV_UNKNOWNREGISTRATION = 2;      // 'hMaster' didn't occur at registration
        internal const Int16 HDRV_WRONGMASTERTYPE = 4;		    // MasterType not supported
        internal const Int16 HDRV_BAUDRATENOTSUPPORTED = 8;	    // specified Baudrate not supported
        internal const Int16 HDRV_PREAMBLECOUNTOUTOFLIMITS = 16;// specified PreambleCount not supported
        internal const Int16 HDRV_SENDRETRYCOUNTSOUTOFLIMITS = 32;    // specified SendRetryCount not supported
        internal const Int16 HDRV_TOMANYSENDSPENDING = 64;			// reject the request when this limit will exceed
        internal const Int16 HDRV_UNKNOWNREQUEST = 128;			    // 'hRequest' didn't occur 
        internal const Int16 HDRV_MOREDEVICESTHENLISTCOUNT = 256;	// More Devices then ListCount -> rest will be ignored.
        internal const Int16 HDRV_NODATATAVAILABLE = 512;			// No Data available
        internal const Int16 HDRV_UNKNOWNQUEUE = 1024;			    // received 'QueueReference' not exist
        internal const Int16 HDRV_UNKNOWNADDRESS = 2048;			// AddressType not supported, ...
        internal const Int16 HDRV_UNKNOWNCOMPORT = 4096;			// ComPort in HKLM not avaliable
        internal const Int16 HDRV_UNKNOWNBAUDRATE = 8192;			// BAUDRATE in HKLM not supported
        internal const Int16 HDRV_COMMUNCATIONFAILED = 16384;	    // Communication failed
        // HART Driver addressing mode
        internal const byte HDRV_SHORTADDRESS = 1;            // Short address
        /// <summary>
        /// The two addressing selectors are bytes, 1 for short and 2 for long, unlike the Int16
        /// error codes above.
        /// </summary>
        internal const byte HDRV_LONGADDRESS = 2;            // Long address
        // HART Long Frame Format
        internal const Int16 HDRV_STRORERECEIVED = 1;			//  IsSent

        // Profibus Driver Error Constants
        internal const byte CSV_SLAVEADDR_DEFAULT = 126;
        internal const byte CSV_DPV1_READ = 94;
        internal const byte CSV_DPV1_WRITE = 95;
        // DPV1_State
        internal const int CSV_STAT_DISCONNECTING = 5;         // Disconnecting from device
        internal const byte CSV_STAT_DISCONNECTED = 1;
        internal const byte CSV_STAT_CONNECTING = 2;
        internal const byte CSV_STAT_CONNECTED = 3;           // Connected with device                                   
        internal const byte CSV_STAT_UNCHANGED = 0;
        // DPV1_ErrorStatus:
        internal const int CSV_E_COM_FAILED = 4;               // Communication failed
        internal const int CSV_E_TIMEOUT = 2;                 // Communication timeout occured
        internal const int CSV_E_DISCONNECTED = 1;            // No connection to the device
        /* 
           Communication Type
        */
        internal const int CSV_COM_DPV1 = 0x0100;      // 256
        internal const int CSV_COM_HART = 0x0200;      // 512
        internal const int CSV_COM_FF   = 0x0300;      // 768
        internal const int CSV_COM_FDT9801 = 0x0010;   // 16
        internal const int CSV_COM_FDT12 = 0x0020;     // 32

        /* 
         Communication Subtype
        */
        internal const int CSV_HartFDT12 = 0x1212;     // 4626

        /* 
         Transaction Number
        */
        internal const int CSV_MIN_TAN = 1;             // Minimum value for the Transaction Number

        /* XML NameSpaces  */
        internal const string XML_NS_HART = "x-schema:FDTHARTCommunicationSchema.xml";
        /// <summary>
        /// XML namespace matching is an exact string comparison, so these schema strings must be
        /// identical to the ones declared in the exchanged documents.
        /// </summary>
        internal const string XML_NS_FDTDATATYPE = "x-schema:FDTDataTypesSchema.xml";
        internal const string XML_NS_PROFIBUS = "x-schema:FDTProfibusDPV1CommunicationSchema.xml";

        /* FDT Request and Response strings  */
        internal const string FDT = "fdt";
        internal const string Default = "sDef";
        /// <summary>
        /// Display.UpdateConnectState compares its status text case-insensitively with CONNECTED
        /// (green) and DISCONNECTED (red), and any other text is gray, so editing these two strings
        /// changes the label colouring.
        /// </summary>
        internal const string DISCONNECTED = "Disconnected";
        internal const string CONNECTED = "Connected";
        internal const string COM_STATUS = "Communication Status - ";
        /// <summary>
        /// "hh" is the 12-hour clock with no AM/PM marker, and "ffff" keeps four fractional digits.
        /// For example, 14:05:09.123456 is displayed as 02:05:09.1234.
        /// </summary>
        internal const string TIME_STMAP_FORMAT = "hh:mm:ss.ffff";
        /// <summary>
        /// Display shows STOP_RECORDING while recording is on and START_RECORDING while it is off.
        /// </summary>
        internal const string STOP_RECORDING = "Stop Recording";
        internal const string START_RECORDING = "Start Recording";
        internal const string ABORT = "Abort";
        internal const string REQUEST = "Request";
        internal const string QUEUED = "Queued";
        internal const string RESPONSE = "Response";
        internal const string CONNECT = "Connect";
        internal const string CONNECTING = "Connecting";
        internal const string DISCONNECTING = "Disconnecting";
        internal const string DISCONNECT = "Disconnect";
        /* XML string FDT_COMERROR ="fdt:CommunicationError" */
        internal const string FDT_COMERROR = "//fdt:CommunicationError";
        internal const string FDT_COMMDATA = "//fdt:CommunicationData";
        /* XML string ATTRIB_COMMUNICATIONERROR ="communicationError" */
        internal const string ATTRIB_COMMUNICATIONERROR = "communicationError";
        //    Attribute for FDT_COMMDATA
        internal const string ATTRIB_COMMUNICATIONREFERENCE = "communicationReference";
        /* XML string ATTRIB_SHORTADDRESS ="shortAddress" */
        internal const string ATTRIB_SHORTADDRESS = "shortAddress";
        /// <summary>
        /// Helper.FDT12_GetAttributeValue looks up attributes by their exact name, and returns null
        /// when the attribute is missing.
        /// </summary>
        internal const string ATTRIB_COMMANDNUMBER = "commandNumber";
        internal const string ATTRIB_DEVSTATUS = "deviceStatus";
        internal const string ATTRIB_VALUE = "value";
        internal const string ATTRIB_BYTEARRAY = "byteArray";
        internal const string ATTRIB_DATAEXCHANGERESPONSE = "DataExchangeResponse";
        internal const string ATTRIB_CONNECTRESPONSE = "ConnectResponse";
        internal const string ATTRIB_BUSADDRESS = "busAddress";
        internal const string ATTRIB_ERRORCODE = "errorCode";
        internal const string ATTRIB_READRESPONSE = "ReadResponse";
        internal const string ATTRIB_WRITERESPONSE = "WriteResponse";
        internal const string ATTRIB_DISCONNECTRESPONSE = "DisconnectResponse";
        internal const string ATTRIB_SLOT = "slot";
        internal const string ATTRIB_INDEX = "index";
        /// <summary>
        /// These fragments build XPath strings by concatenation. For example, DOUBLE_FORWARDS_SLASH
        /// + FDT + FDT_STATUS gives "//fdt:Status", the same shape as FDT_COMERROR.
        /// </summary>
        internal const string DOUBLE_FORWARDS_SLASH = "//";
        internal const string NODE_ABORT = ":Abort";
        internal const string NAMESPACE_FDT = ":FDT/";
        internal const string SEMICOLUMN = ":";
        internal const string STARTCOUNT = "0";
        internal const string FDT_SHORTADDR = ":ShortAddress";
        internal const string FDT_STATUS = ":Status";
        internal const string FDT_CMDRESPONSE = ":CommandResponse";
        internal const string FDT_COMSTATUS = ":CommunicationStatus";
        internal const string FDT_TAG = "fdt:tag";
        internal const string DEV_ID = "DeviceId";
        internal const string VENDOR_ID = "VendorId";

        // DTGDlg Debug Constants
        internal const string XML_DISPLAY_WINDOW = "Display_Window";
        /// <summary>
        /// DataReader stores each child element of the root under its exact element name, so a key
        /// must match case-sensitively. A missing key comes back as an empty string, not an
        /// exception.
        /// </summary>
        internal const string XML_POLL_INTERVAL = "Poll_Interval";
        internal const string XML_LOG = "XMLLogFile";
        internal const string TITLE_SEPERATOR = " - ";
        internal const string XML_TIMEOUT = "TIMEOUT";

        internal const string XML_DRIVER_MASTERTYPE = "Driver_MasterType";
        internal const string XML_LONGFRAMEREQUIRED = "longFrameRequired";
        internal const string XML_DRIVER_ADDRESSMODE = "Driver_AddressMode";
        // HART Hardware Identification Constants
        internal const string HARDWARE_IDENT_SCANIDENTIFICATION = "ScanIdentification";
        internal const string HARDWARE_IDENT_IDBUSPROTOCOL = "IdBusProtocol";
        internal const string HARDWARE_IDENT_IDADDRESS = "IdAddress";
        internal const string HARDWARE_IDENT_IDBUSPROTOCOLVERSION = "IdBusProtocolVersion";
        internal const string HARDWARE_IDENT_IDMANUFACTURER = "IdManufacturer";
        internal const string HARDWARE_IDENT_IDTYPEID = "IdTypeID";
        internal const string HARDWARE_IDENT_IDSOFTWAREREVISION = "IdSoftwareRevision";
        internal const string HARDWARE_IDENT_IDHARDWAREREVISION = "IdHardwareRevision";
        internal const string HARDWARE_IDENT_IDSERIALNUMBER = "IdSerialNumber";
        internal const string HARDWARE_IDENT_IDTAG = "IdTag";
        internal const string HARDWARE_IDENT_DEVICECOMMANDREVISIONLEVEL = "DeviceCommandRevisionLevel";
        internal const string HARDWARE_IDENT_DEVICEFLAG = "DeviceFlag";
        internal const string HARDWARE_IDENT_MANUFACTURERSPECIFICEXTENSION = "ManufacturerSpecificExtension";
        /// <summary>
        /// The protocol version is stored as the string "5", not as a number.
        /// </summary>
        internal const string HARDWARE_IDENT_PROTOCOL_VERSION = "5";
        internal const string HARDWARE_IDENT_PROTOCOL_NAME = "HART";
        // FDT COMMUNICATION ERROR TYPES
        internal const string COMERR_ABORT = "abort";
        internal const string COMERR_BUSY = "busy";
        internal const string COMERR_INVALIDCOMMUNICATIONREFERENCE = "invalidCommunicationReference";
        internal const string COMERR_NOCONNECTION = "noConnection";
        internal const string COMERR_NOPARALLELSERVICES = "noParallelServices";
        internal const string COMERR_NOPENDINGREQUEST = "noPendingRequest";
        internal const string COMERR_UNKNOWNERROR = "unknownError";
        internal const string COMERR_TIMEOUT = "timeout";
        internal const string COMERR_DTMSPECIFIC = "dtmSpecific";
        internal const string COMERR_SEQUENCETIMEEXPIRED = "sequenceTimeExpired";
        /// <summary>
        /// Helper.XMLDumper appends this relative folder directly to the installation root and then
        /// adds TRACE_FOLDER_FILENAME, name and ".txt", giving root +
        /// XML\FDT-Trace\DTGCServer_&lt;name&gt;.txt. The root therefore has to end with a path
        /// separator.
        /// </summary>
        internal const string TRACE_FOLDER = @"XML\FDT-Trace";
        internal const string TRACE_FOLDER_FILENAME = @"\DTGCServer_";

        /* List PROTOCOL type to be used with REQUEST */       
        internal const string HART_PROTOCOL_ID = "036D1498-387B-11D4-86E1-00E0987270B9";
        internal const string PROFIBUS_PROTOCOL_ID = "036D1499-387B-11D4-86E1-00E0987270B9";

        /// <summary>
        /// The private constructor stops code outside the class from creating an instance.
        /// </summary>
        private Constants()
        {
        }
   }
}
