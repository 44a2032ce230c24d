using System.Linq;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Enumeration for the connection state to device
    /// </summary>
    public enum ConnectionState
    {
        /// <summary>
        /// Connecting to Device
        /// </summary>
        Connecting=1,
        /// <summary>
        /// Connected to Device
        /// </summary>
        Connected=2,
        /// <summary>
        /// Disconnecting from device
        /// </summary>
        Disconnecting=3,
        /// <summary>
        /// Device disconnected
        /// </summary>
        Disconnected=0,

        /// <summary>
        /// Values are fixed numbers rather than declaration order, so Disconnected is 0 and is the
        /// default of an unset field.
        /// </summary>
        Disconnected_Disturbed=4,
        /// <summary>
        /// Unknown is 5, after every defined link state, so new states must take numbers above it
        /// or reuse none.
        /// </summary>
        Unknown=5,
    }
    /// <summary>
    /// Enumeration represent the source of the connected device
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Initial dataset
        /// </summary>
        InitialDataSet=0,
        /// <summary>
        /// Each value combines whether data comes from the data set, the device or both, with a
        /// locked flag per side.
        /// </summary>
        DataSet=1,
        Device=2,
        DataSet_Locked=3,
        Device_Locked=4,
        DataSet_Device=5,
        DataSetLocked_Device=6,
        DataSetLocked_DeviceLocked=7,
        /// <summary>
        /// Numbers are not ordered by meaning: DataSet_DeviceLocked is 8, after
        /// DataSetLocked_DeviceLocked.
        /// </summary>
        DataSet_DeviceLocked=8,
    }

    /// <summary>
    /// Enumeration represent the status of device diagnosis
    /// </summary>
    public enum DeviceDiagnosisStatus
    {
        // Diagnosis De - Activated
        DiagnosisDEActivated = 0,

        // Failure
        Failure,

        // Function Check
        FunctionalCheck,

        // Off Specification
        OffSpecification,

        // Maintenance Required
        MaintenanceRequired,

        //Output Signal Valid
        OutputSignaValid
    }

    /// <summary>
    /// No explicit values, so AllDataLoaded is 0 and is the default; reordering members changes
    /// stored numbers.
    /// </summary>
    public enum InstanceDataSet
    {
        /// <summary>
        /// All the parameters Loaded Successfully from the device.
        /// </summary>
        AllDataLoaded,
        /// <summary>
        /// The parameters which are successfully read from the device are modified by the user.
        /// </summary>
        ValidModified,
        /// <summary>
        /// The parameters which are not successfully to be downloaded to the device are modified by user
        /// </summary>
        InvalidModified,
        /// <summary>
        /// The parameters which are not updated from the device
        /// </summary>
        InitialDataSet
    }
}
