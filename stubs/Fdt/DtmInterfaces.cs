// Stand-in for the FDT 1.2 interop types of the frame application, which can't be had here: only the members the DTM implements or calls.
using System.Collections;

namespace Jigfdt.Fdt100
{
    // Implemented by the DTM (GaldeFen.clsTkDispatcher) and called by the frame.
    public interface IDtm
    {
        bool Config(string userInfo);
        bool Environment(string systemTag, IFdtContainer container);
        string GetFunctions(string operationState);
        bool InitNew(string deviceType);
        bool InvokeFunctionRequest(string invokeId, string functionCall);
        bool PrepareToDelete();
        bool PrepareToRelease();
        bool PrepareToReleaseCommunication();
        bool PrivateDialogEnabled(bool enabled);
        bool ReleaseCommunication();
        bool SetCommunication(IFdtCommunication communication);
        bool SetLanguage(int languageId);
    }

    public interface IDtm2
    {
        bool Environment2(string systemTag, IFdtContainer container, string frameInfo);
        bool SetSystemGuiLabel(string systemGuiLabel);
    }

    public interface IDtmActiveXInformation
    {
        string GetActiveXGuid(string functionCall);
        string GetActiveXProgId(string functionCall);
    }

    public interface IDtmApplication
    {
        bool ExitApplication(string invokeId);
        bool StartApplication(string invokeId, string functionCall, string windowTitle);
    }

    public interface IDtmChannel
    {
        IFdtChannelCollection GetChannels();
    }

    public interface IDtmDiagnosis
    {
        bool Compare();
        bool InitCompare(string systemTag);
        bool ReleaseCompare();
        bool Verify();
    }

    public interface IDtmDocumentation
    {
        string GetDocumentation(string functionCall);
    }

    public interface IDtmHardwareIdentification
    {
        bool CancelAction(string invokeId);
        bool ScanHardwareRequest(string invokeId, string request);
    }

    public interface IDtmImportExport
    {
        bool Export(System.Runtime.InteropServices.UCOMIStream stream);
    }

    public interface IDtmInformation
    {
        string GetInformation();
    }

    public interface IDtmInformation2
    {
        string GetDeviceIdentificationInformation(string request, string protocolId);
    }

    public interface IDtmOnlineDiagnosis
    {
        string Compare();
        string GetDeviceStatus();
    }

    public interface IDtmOnlineParameter
    {
        bool CancelAction(string invokeId);
        bool DownloadRequest(string invokeId, string parameterPath);
        bool UploadRequest(string invokeId, string parameterPath);
    }

    public interface IDtmParameter
    {
        string GetParameters(string parameterPath);
        bool SetParameters(string parameterPath, string xmlDocument);
    }

    public interface IDtmSingleDeviceDataAccess
    {
        bool CancelRequest(string invokeId);
        void ItemListRequest(string invokeId);
        void ReadRequest(string invokeId, string itemSelectionList);
        void WriteRequest(string invokeId, string itemList);
    }

    public interface IDtmSingleInstanceDataAccess
    {
        string GetItemList();
        string Read(string itemSelectionList);
        string Write(string itemList);
    }

    public interface IFdtCommunicationEvents
    {
        void OnAbort(string communicationReference);
        void OnConnectResponse(string invokeId, string response);
        void OnDisconnectResponse(string invokeId, string response);
        void OnTransactionResponse(string invokeId, string response);
    }

    public interface IFdtCommunicationEvents2
    {
        void OnConnectResponse2(string invokeId, string parentInformation, string response);
    }

    public interface IFdtEvents
    {
        void OnChildParameterChanged(string systemTag);
        void OnLockDataSet(string systemTag, string userName);
        void OnParameterChanged(string systemTag, string parameter);
        bool OnUnlockDataSet(string systemTag, string userName);
    }

    // Implemented by the DTM's views and pages; the frame or the DTM's own window hosts them.
    public interface IDtmActiveXControl
    {
        bool Init(string invokeId, string functionCall, IDtm dtm);
        bool PrepareToRelease();
    }

    public interface IFdtChannel
    {
        string GetChannelParameters(string parameterPath, string protocolId);
        string GetChannelPath();
        bool SetChannelParameters(string parameterPath, string protocolId, string channelParameterXml);
    }

    public interface IFdtChannelCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        IFdtChannel get_Item(ref object pvarIndex);
    }
}
