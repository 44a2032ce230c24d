using System;

namespace GaldeFen
{
    /// <summary>
    /// Every HART Command callback function creates an object of this class including all needed information. This class is also used as the response object.
    /// </summary>
    internal sealed class clsGatewayHARTService
    {
        /// <summary>
        /// Holds zero until the callback sets it; nothing in this class checks the value.
        /// </summary>
        private int intTransactionCode;
        private ResponseTypes enmResponseType;
        private byte bytCommandNo;
        private string strRequestTelegram;
        /// <summary>
        /// Defaults to false, so a request is not handled locally unless the gateway sets this.
        /// </summary>
        private bool blnHandleLocally;
        /// <summary>
        /// Defaults to false, so a service object counts as invalid until the gateway sets this
        /// after its check.
        /// </summary>
        private bool blnContentValid;
        private Debugging objDebugging = Debugging.GetInstance;

        /// <summary>
        /// Set only by callback
        /// </summary>
        internal int TransactionCode
        {
            // The setter traces every value it is given, so each assignment of a transaction code
            // appears in the debug trace, including repeated ones.
            set { objDebugging.TraceMessage(DRAVEVIO.DTM500.Library.TraceLvl.TRC_INFO, "HART Service: TAN = " + value.ToString()); intTransactionCode = value; }
            get { return intTransactionCode; }
        }
        
        /// <summary>
        /// If set to Dataecchange: Gateway must send ReadRequestReceived() with ResponseType 'WriteResponse' ASAP.
        /// </summary>
        internal ResponseTypes ResponseType
        {
            set 
            { 
                enmResponseType = value; 
                // The switch has no effect yet; the value is stored before it, so any per-type
                // handling added here sees the new value already in place.
                switch (value)
                {
                    case ResponseTypes.ReadResponse:
                        break;
                    case ResponseTypes.DataExchangeResponse: 
                        break;
                    case ResponseTypes.WriteResponse: 
                        break;
                }
            }
            get { return enmResponseType; }
        }
        
        /// <summary>
        /// To be set by DTM HART Data Type handler. Gateway can filter out commands it serves specially
        /// </summary>
        internal byte CommandNo
        {
            set { bytCommandNo = value; }
            get { return bytCommandNo; }
        }
        
        /// <summary>
        /// contains the request data to be sent to connected field device. Has to be set by Gateway when ResponseType is 'DataExchange'
        /// </summary>
        internal string RequestTelegram
        {
            set { strRequestTelegram = value; }
            get { return strRequestTelegram; }
        }
        
        /// <summary>
        /// Gateway sets this to "true" if the DTM HART Data Type handler was able to interpret the request and to create the response. In this case you don't need to send it the fieldbus.
        /// Otherwise set this to "FALSE!
        /// </summary>
        internal bool HandleLocal
        {
            set { blnHandleLocally = value; }
            get { return blnHandleLocally; }
        }
        
        /// <summary>
        /// The gateway is asked to check the content of the task object: Checks TAN and length inconsistencies "true": correct, "false": error
        /// </summary>
        internal bool ContentValid
        { 
            set { blnContentValid = value; }
            get { return blnContentValid; }    
        }

        public clsGatewayHARTService()
        {
        }
        
    }
}
