namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;
    using Jigfdt.Fdt100;

    /// <summary>
    /// This interface provides methods for the IDTM COM Layer to implement to get data
    /// from the upper layer to the COM Layer.
    /// </summary>
    [Guid("667E3539-3F75-38BD-821C-AAEBDDD64C8F")]
    public interface IFDTManagerCallback
    {
        /// <summary>
        /// This method is called to inform the Dataset Changed event to the Upper Layer.
        /// </summary>
        /// <returns>True.</returns>
        bool InvokeSVAppletRegisterView(ref IView sActiveXControlView, string InvokeId, string functionCall);

        /// <summary>
        /// Releases the reference handed out by FetchStartAlwaysView.
        /// </summary>
        bool ReleaseStartAlwaysViewRef();
        /// <summary>
        /// This method is used to inform the DTM Context UI that the required parameter is changed.
        /// </summary>       
        /// <returns>Flag indicating the action being done.</returns>
        bool OnItemListChanged(ItemListtype type);

        /// <summary>
        /// Variable events are recorded between Start and EndAuditTrailTransaction; each
        /// transaction must be ended.
        /// </summary>
        void StartAuditTrailTransaction(string EventDescription);

        void ProcessAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo);

        void EndAuditTrailTransaction();

        /// <summary>
        /// Returns the dataset verification interface implemented by the upper layer.
        /// </summary>
        IDTMStartAlwaysCallback FetchStartAlwaysView();

        IAppletItemManager FetchAppletItemmanager();

        /// <summary>
        /// Component and view names come back by reference; the bool reports whether the function
        /// call was resolved.
        /// </summary>
        bool GetFunctionCallParameters(string functioncall, ref string ComponentName, ref string ViewName);

        bool NormalSequenceRequest(string invokeId, string SequenceName);
    }
}
