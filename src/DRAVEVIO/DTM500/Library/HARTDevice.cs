/*
 * Defines the data holders used for HART exchanges: device identification, address choice, frame
 * requests with their response codes, and the connect and read/write request and response records.
 * The frame, connect and read/write classes extend FrameRequest, ResponseData or RequestData.
 */
namespace DRAVEVIO.DTM500.Library
{
    internal class HARTHardwareIdent
    {
        internal CSV_DeviceInfoType deviceInfor;
        internal byte DevFlg;
        internal byte DevCmdRevLvl;
        internal string IdAddress;       
        public HARTHardwareIdent()
        {
            deviceInfor = new CSV_DeviceInfoType();
            IdAddress = string.Empty;        
        }
    }

    internal class HartDrvAddrType
    {
        internal byte AddrToTake;

        internal HartDrvAddrType()
        {
        }
    }

    internal class HartFrameRequest : FrameRequest
    {
        internal byte cmd;		        // the command number of the request
        internal byte ResponseCode1;	// If the corresponding response has been send here is the primary Response Code
        internal byte ResponseCode2;	// If the corresponding response has been send here is the secondary Response Code
        internal HartDrvAddrType addr;

        internal HartFrameRequest()
        {
            // Creating addr here means a new frame request never has a null address holder.
            addr = new HartDrvAddrType();
        }
    }

    #region "Request Defination at Driver"  
    
    internal class HARTConnectResponseType : ResponseData
    {
        internal string strTagName;

        internal HARTConnectResponseType()
        {
            strTagName =  string.Empty;
        }
    }

    #endregion

    #region "READ_21" AND "Write23"
    internal class HARTReadWriteResponsetype : ResponseData
    {
        internal byte cmd;
        internal byte DataLen;
        internal int[] Data;
        internal int[] RespData;
        internal int iResult;

        internal HARTReadWriteResponsetype()
        {
            // Data starts as an empty array and RespData always starts with exactly two elements.
            Data = new int[0];
            RespData = new int[2];
        }
    }

    internal class HARTReadWriteRequestData : RequestData
    {
        internal int TransActionNumber;
        internal byte cmd;
        internal byte DataLen;
        internal byte[] Data;

        public HARTReadWriteRequestData()
        {                   
        }
    }
    #endregion
}
