namespace DRAVEVIO.DTM500.Library
{
    public class FrameRequest
    {
        internal short DataLen;                                                 // length of data after header 
        internal TransactionRequest enmTransactionType;                         // type of transaction
    }//class

    internal class ProfibusFrameRequest : FrameRequest
    {
        internal short slot;                                                    // slot number
        internal short index;                                                   // index number
    }//class

    
    public class ResponseData                                                   // base response type
    {
        internal TransactionResponse        enmTransactionResponse;
        internal string                     strInvokeID;                        // invokeID used in interface calls
    } //class Response



    internal class ProfibusDataExchangeResponsetype : ResponseData
    {
        /// <summary>
        /// Slot and index are bytes here, while ProfibusFrameRequest keeps them as short, so values
        /// must be narrowed to fit 0 to 255 when copied across.
        /// </summary>
        internal byte   Slot;
        internal byte   index;
        internal int    ErrorCode;
        internal int[]  Data;
        internal int[]  Resp;

        internal ProfibusDataExchangeResponsetype()
        {
            // Data and Resp start as empty arrays rather than null, so code reading a response
            // that carried no payload can take Length and loop without a null check.
            Data = new int[0];
            Resp = new int[0];
        }
    }//class ProfibusDataExchangeResponsetype
    
    internal class ProfibusConnectResponseType : ResponseData
    {
        internal int hResult;
        /// <summary>
        /// Response
        /// </summary>
        internal byte[] Resp;

        internal ProfibusConnectResponseType()
        {
            // Resp starts empty, not null, so a connect response with no payload still has a
            // usable array.
            Resp = new byte[0];
        }
    }//class ProfibusConnectResponseType


    internal class ProfibusDisconnectResponseType : ResponseData
    {
    }//class ProfibusDisconnectResponseType

    
    public class RequestData                                                    // base request type
    {
        internal TransactionRequest enmTransactionType;                         // type of transaction
        internal int                ReqId;                                      // request id
        internal string             strInvokeID;                                // invokeID used in interface calls
    } //class RequestData


    /// <summary>
    /// Empty base that groups the Profibus request types under RequestData.
    /// </summary>
    internal class ProfibusData : RequestData
    { } //class ProfibusData


    internal class ProfibusConnectData : ProfibusData
    {
        internal int                PollTimeout;
    }//class ProfibusConnectData

    internal class ProfibusReadIOData : ProfibusData
    {
        internal int        TransActionNumber;
        internal byte       Slot;
        internal byte       index;
        /// <summary>
        /// DataLen is a byte, so a single read can request at most 255 bytes.
        /// </summary>
        internal byte       DataLen;
    }//class ProfibusReadIOData

    internal class ProfibusWriteIOData : ProfibusData
    {
        internal int        TransActionNumber;
        internal byte       Slot;
        internal byte       index;
        internal byte       DataLen;
        internal byte[]     Data;
        
        internal ProfibusWriteIOData()
        {
            // Data starts empty, not null, so a write request built without a payload has zero
            // bytes to send instead of a null array.
            Data = new byte[0];
        }
    }//class ProfibusWriteIOData

}//namespace
