namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Internal results of the CServer (QServerBase, QServerHART). C_NO_ERROR equals GeneralCodes.S_OK.
    /// </summary>
    internal enum eErrorCodes
    {
        C_NO_ERROR = 0,
        C_SEND_REQ_TO_FRAME_ERR = 1,
        C_AUTO_SCAN_REQ = 1,
        C_UNKNOWN_COMM_REF = 2,
        C_UNKNOWN_INVOKE_ID = 4,
        C_DISCONNECT_REQ_TO_FRAME_ERR = 5,
        C_SEND_RESP_TASK_ERR = 6,
        C_ABORT_FDT_REQ_RECVD = 7,
        C_OBJECT_NULL = 8
    }

    /// <summary>
    /// Request id of a failed send, and the three bytes of ICServerResponse.DisConnectIndication
    /// (locally generated, instance, reason: 2 = timeout, 4 = communication failed).
    /// </summary>
    internal enum FailureReason
    {
        CONNECT_REQ_FAILURE = 2,
        DEVICE_RESPONSE = 0,
        ABORT_REQ_RECEIVED = 1,
        READ_COMM_STATUS_INFO = 0,
        PRIMARY_VAR_MANIFUNC = 1,
        DEVICE_INIT_NOT_ACTIVATED = 1,
        DEVICE_NOT_COMMUNICATIVE = 2,
        COMMUNICATION_ERROR = 4
    }

    /// <summary>
    /// Kind of a queued request (QueueRequestData) and the number of entries a flush keeps.
    /// </summary>
    internal static class QueueConstants
    {
        internal const int Request_Segment = 0;
        internal const int Disconnect = 1;
        internal const int Connect = 2;
        internal const int Connect_Segment = Connect;
        internal const int PollingQueue = 1;
    }
}
