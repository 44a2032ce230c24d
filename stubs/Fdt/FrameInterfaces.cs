// Stand-in for the FDT 1.2 interop types of the frame application, which can't be had here: only the members the DTM implements or calls.
namespace Jigfdt.Fdt100
{
    // Implemented by the frame (the container handed to IDtm.Environment / IDtm2.Environment2) and called by the DTM.
    public interface IFdtContainer
    {
        string GetXmlSchemaPath();
        bool LockDataSet(string systemTag);
        bool SaveRequest(string systemTag);
        bool UnlockDataSet(string systemTag);
    }

    public interface IDtmEvents
    {
        void OnApplicationClosed(string invokeId);
        void OnDownloadFinished(string invokeId, bool success);
        void OnErrorMessage(string systemTag, string errorMessage);
        void OnFunctionChanged(string systemTag);
        void OnInvokedFunctionFinished(string invokeId, bool success);
        void OnOnlineStateChanged(string systemTag, bool onlineState);
        void OnParameterChanged(string systemTag, string parameter);
        void OnPreparedToRelease(string systemTag);
        void OnPreparedToReleaseCommunication(string systemTag);
        void OnProgress(string systemTag, string title, short percent, bool show);
        void OnUploadFinished(string invokeId, bool success);
    }

    public interface IDtmEvents2
    {
        void OnStateChanged(string systemTag, string dtmState);
    }

    public interface IDtmAuditTrailEvents
    {
        void OnAuditTrailEvent(string systemTag, string auditTrailEntry);
        bool OnEndTransaction(string systemTag);
        bool OnStartTransaction(string systemTag);
    }

    public interface IDtmScanEvents
    {
        void OnScanHardwareResponse(string invokeId, string response);
    }

    public interface IDtmSingleDeviceDataAccessEvents
    {
        void OnDeviceItemListChanged(string systemTag);
        void OnItemListResponse(string invokeId, string response);
        void OnReadResponse(string invokeId, string response);
        void OnWriteResponse(string invokeId, string response);
    }

    public interface IDtmSingleInstanceDataAccessEvents
    {
        void OnInstanceItemListChanged(string systemTag);
    }

    public interface IFdtTopology
    {
        object GetDtmForSystemTag(string systemTag);
        bool ReleaseDtmForSystemTag(string systemTag);
    }

    // Also implemented by the DTM's own main window (GaldeFen.MDIForm).
    public interface IFdtActiveX
    {
        bool CloseActiveXControlRequest(string invokeId);
        bool OpenActiveXControlRequest(string systemTag, string functionCall);
    }

    public interface IFdtActiveX2
    {
        bool CloseChannelActiveXControlRequest(string invokeId);
        bool OpenChannelActiveXControlRequest(string channelPath, string functionCall);
        bool OpenDialogActiveXControlRequest(string systemTag, string functionCall);
        bool OpenDialogChannelActiveXControlRequest(string channelPath, string functionCall);
    }

    public interface IFdtBulkData
    {
        string GetInstanceRelatedPath(string systemTag);
    }

    public interface IFdtDialog
    {
        string UserDialog(string systemTag, string userMessage);
    }

    // The frame's communication channel, handed to IDtm.SetCommunication.
    public interface IFdtCommunication
    {
        void Abort(string communicationReference);
        bool ConnectRequest(IFdtCommunicationEvents callBack, string invokeId, string protocolId, string request);
        bool DisconnectRequest(string invokeId, string request);
        bool TransactionRequest(string invokeId, string request);
    }
}
