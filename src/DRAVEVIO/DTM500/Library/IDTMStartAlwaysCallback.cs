namespace DRAVEVIO.DTM500.Library
{
    using Jigfdt.Fdt100;

    /// <summary>
    /// This interface provides methods for the IDTM COM Layer to implement to set and get
    /// the verification status of the datasets.
    /// </summary>
    public interface IDTMStartAlwaysCallback
    {
        /// <summary>
        /// Sets if the dataset is changed to be downloaded to the device or not
        /// </summary>
        /// <returns>Bool <b>True</b> if the dataset needs to be downloaded to the device. <b>False</b> if the dataset doesn't need to be sent to the device.</returns>
        bool VerifyDataset();

        /// <summary>
        /// This method will get a all complete dataset items from Communication provided they are not blocked by user from retrieving them.
        /// When download is initiated from DD. i.e datasetnames is null
        /// </summary>
        /// <param name="Dataset">parameters to be download.</param>
        bool FetchDatasetforDiagnosisComparison(ref DatasetItem[] Dataset);

        /// <summary>
        /// This method will download/Forced download correponding communication arrays when DTM_SINGLEDATA has been invoked.
        /// </summary>
        /// <param name="Dataset">ParametersList </param>
        /// <param name="StatusInfo">Response from Communication with Error/SUccess in downloading.</param>
        /// <returns>Success/Required actions.</returns>
        bool VerifyDatasetandUpdateforSingleDataAccess(ref DatasetItem[] Dataset, ref StatusInformation[] StatusInfo, SingleDataAccessType Type);

        /// <summary>
        /// This method will get the latest dataset comparison status.        
        /// </summary>
        /// <returns>DatasetComparisonStatusFlag stated above.</returns>
        bool CompareOnlineDiagnosisDataset(ref DatasetComparisonStatusFlag Status, ref StatusInformation[] StatusInfo);

        /// <summary>
        /// This method will get the latest online device status.        
        /// </summary>
        /// <returns>DeviceStatusFlags stated above.</returns>
        bool GetOnlineDeviceStatus(ref DeviceStatusFlag Status, ref StatusInformation[] StatusInfo);

        /// <summary>
        /// This method will get a all complete dataset items from Communication provided they are not blocked by user from retrieving them.
        /// Also it will ovewrite the items which are marked for overwrite and items from frewsh flag.
        /// When DTM_SINGLEDATA is invoked Only selected parameter only is read. 
        /// </summary>
        bool FetchDatasetforSingleDataAccess(ref DatasetItem[] Dataset, SingleDataAccessType Type);

        /// <summary>
        /// This methods provides the Dataset file path and Fdt Ident file path.
        /// </summary>
        bool Initialize(IFDTManagerCallback fDTManagerCallback);
    }
}
