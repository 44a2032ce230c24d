using System;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
    #region DTM enumerations and delegates
    /// <summary> FdtAlarm Types
    /// 
    /// </summary>
    enum FdtAlarmTypes
    {

        HIGH,
        HIGH_HIGH,
        LOW,
        LOW_LOW

    }

    /// <summary> Parameter Ids of mandatory dataset parameters
    /// 
    /// </summary>
    enum FdtParameterId
    {
        /// <summary>
        /// Members are not in numeric order (43 comes before 41), so reading them in order of
        /// declaration says nothing about their values.
        /// </summary>
        NONE = 0,
        FDT_INPUT_SIGNAL = 43,
        FDT_MODULE_CFG_DATA = 41,
        FDT_MODULE_ID = 38,
        FDT_MODULE_SLOT = 42,
        FDT_MODULE_TYPE_NAME = 40,
        FDT_OUTPUT_SIGNAL = 44,
        FDT_NETWORK_PARTICIPANT_NUMBER = 49,
        FDT_BUS_MASTER_CONFIGURATION_PART = 50,

        /// <summary>
        /// Ids from 2001 on sit in a separate block from the 38 to 50 group; a new id must not
        /// reuse a value from either block.
        /// </summary>
        FDT_MODULE_SELECTION_LIST = 2001,
        FDT_MODULE_CONFIGURATION = 2002,
        FDT_MODULE_USER_PRM = 2003,
        FDT_UNIT_SIGNAL = 2004,
        FDT_UNIT_RANGE = 2005,
        FDT_UPPER_RANGE = 2006,
        FDT_LOWER_RANGE = 2007,
        FDT_HIGH_ALARM = 2008,
        FDT_HIGH_HIGH_ALARM = 2009,
        FDT_LOW_ALARM = 2010,
        FDT_LOW_LOW_ALARM = 2011,
        FDT_SUBSTITUTE_TYPE = 2012,
        FDT_SUBSTITUTE_VALUE = 2013,
        //missing in 1/99
        FDT_FRAME_APPLICATION_TAG = 2014

    }

    /// <summary> Parameter Ids for AuditTrailEvents
    /// 
    /// </summary>
    enum AuditTrailEvent
    {
        /// <summary>
        /// The members after the first count up from 1, so AuditTrailDeviceStatusEvent is 3.
        /// </summary>
        AuditTrailFunctionEvent = 1,
        AuditTrailVariableEvent,
        AuditTrailDeviceStatusEvent

    }

    /// <summary> Status Values which can be reported by ProtocolDtm_IdtmEvents_OnStatus
    /// 
    /// </summary>
    enum DtmStatus
    {
        /// <summary>
        /// These values cross the frame/DTM boundary as plain integers, so reordering or inserting
        /// members changes what the other side receives.
        /// </summary>
        DtmIsConfigured = 1,
        DtmIsCommunicationSet,
        DtmIsDestroyed,
        DtmIsExistingCreated,
        DtmIsGoingOnline,
        DtmIsGoingOffline,
        DtmIsGoingZombie,
        DtmIsNewCreated,
        DtmIsNewEnabled,
        DtmIsOnline,
        DtmIsRunning,
        /// <summary>
        /// DtmIsUp is pinned to 0 and DtmIsZombie to 12; the others count up from DtmIsConfigured =
        /// 1, so DtmIsRunning ends at 11. Inserting a member before DtmIsRunning shifts every later
        /// implicit value.
        /// </summary>
        DtmIsUp = 0,
        DtmIsZombie = 12,
        DtmIsTypical = 13,
    }

    /// <summary> FDT Parameter Ids for Audit Trail
    /// 
    /// </summary>
    enum AuditTrailStatus
    {
        NotSupported,
        AlreadyActive,
        StartedSuccessfully,
        CouldNotStart

    }

    /// <summary> Status Values for Functions (not Applet)
    /// 
    /// </summary>
    enum FunctionStatus
    {
        INACTIVE,
        ACTIVE

    }

    /// <summary> Status of the "meaning-menu" in the PB "TreeView"
    /// 
    /// </summary>
    enum MenuStatusMasks
    {
        /// <summary>
        /// Each member is a single bit, so a status can combine several flags with bitwise OR and
        /// be tested with AND, e.g. IsVisible | IsChecked = 0x05.
        /// </summary>
        IsVisible = 0x01,
        IsActive = 0x02,
        IsChecked = 0x04,
        IsEnabledforEasySetup = 0x08

    }

    /// <summary> Operation phases of an FDT Frame
    /// 
    /// </summary>
    enum FdtOperationPhases
    {
        FdtNoOperationPhase,
        FdtEngineering,
        FdtCommissioning,
        FdtRuntime
    }

    /// <summary> Standard FDT Functions
    /// 
    /// </summary>
    enum FdtStdFunctions
    {
        /// <summary>
        /// Starting at -1 makes fdtInvalidApplication 0 and fdtAdjustSetValue 1; every later member
        /// is positional, so new members belong at the end.
        /// </summary>
        fdtFunctionNA = -1,
        fdtInvalidApplication,
        fdtAdjustSetValue,
        fdtAssetManagement,
        fdtAuditTrail,
        fdtConfiguration,
        fdtDiagnosis,
        fdtForce,
        fdtManagement,
        fdtObserve,
        fdtOfflineCompare,
        fdtOfflineParameterize,
        fdtOnlineCompare,
        fdtOnlineParameterize,
        fdtIdentify,
        fdtCalibration,
        fdtMainOperation,
        fdtNetworkManagement,
        fdtNumberOfStdFunctions = 17,
    }

    /// <summary> IdtmEvents_OnStatus: user levels
    /// 
    /// </summary>
    enum FdtUserLevel
    {
        UserObserve,
        UserOperate,
        UserMaintenance,
        UserPlanningEngineer

    }

    /// <summary> Watch Dog functions
    /// </summary>
    enum FdtTimeouts
    {
        fdtSaveRequest,
        fdtPrepareToRelease
    }

    /// <summary> Watch Dog delegate
    /// </summary>
    internal delegate FdtTimeouts WatchdogDelegate(FdtTimeouts TimeoutType, int Interval);

    /// <summary> Node types
    /// </summary>
    enum NodeType
    {
        Root,
        Sub
    }

    /// <summary> Result of a sequence
    /// </summary>
    enum SequenceResult
    {
        False = 0,
        True = 1,
        /// <summary>
        /// Value 2 is not defined, so casting an integer result straight into this enum can produce
        /// a value with no name.
        /// </summary>
        DatasetLock_Failed = 3
    }

    /// <summary> Version of the FDT Frame
    /// </summary>
    internal struct FrameVersion
    {
        public SupportedFDTVersion FdtVersion;
        public int major;
        public int minor;
        public int release;
        public int build;
    }

    /// <summary> IDtmApplication is always used for DTM functions 
    ///   called from TreeView context menu in the PB.
    ///   It is sufficient to call this key function.
    ///   The other dispatch interfaces are then added dynamically.
    ///   PDP Version 1.0: DTM and FDT Frame share the common interfaces DTM and Functions
    /// </summary>
    enum FdtInterfaceFunctionIds
    {
        // interface IDtm
        IDtmPrepareToRelease = 0,

        // interface IDtmEvents
        IDtmEventsOnParameterChanged = 1,
        IDtmEventsOnFunctionChanged = 2,
        IDtmEventsOnPreparedToRelease = 3,
        IDtmEventsOnPreparedToReleaseCommunication = 4,
        /// <summary>
        /// Value 5 is skipped, and so is 7 before the online-state group, so these ids are not
        /// contiguous.
        /// </summary>
        IDtmApplication_ExitApplication = 6,  // we issue PDM10_CloseForm

        // IDtmEvents::OnOnlineStateChanged
        // 
        IDtmEventsOnOnlineStateChanged_Online = 8,
        IDtmEventsOnOnlineStateChanged_CommunicationSet = 9,
        IDtmEventsOnOnlineStateChanged_GoingOnline = 10,
        IDtmEventsOnOnlineStateChanged_GoingOffline = 11
    }

    /// <summary> IDtmApplication_Connect flags (Applet context) 
    ///  Common FDT and DTM flags and key values (IDtmApplication used in contect menu)
    ///  static (no dispatch interface), not version dependent
    /// </summary>
    enum AppletFunctionIds
    {
        // IDtmApplication
        IdAppletFunction_Connect = 1,
        IdAppletFunction_DisConnect = 2,
        // IDtmApplication: fnCCLoseForm is used from Context menu
        // (DTM), closes the DeviceFrame (dialog)
        IdAppletFunction_fncCloseForm = 3,
        // IIdtmApplication_fncForceSequence
        IdAppletFunction_fncForceSequence = 4,

        // formerly in IIdtmFrame, IIFdtFrameIdentification
        // IDtmApplication: fncStartForm and fncDispatchCommand 
        // are used by connect method; 
        // these 3 functions use the config item ApplicationContext;
        // they are accompanied of version interfaces 1.x
        IdAppletFunction_fncStartForm = 6,
        /// <summary>
        /// Implicit value, one more than fncStartForm, so 7; it fills the gap before
        /// LoadFromDataBase = 8.
        /// </summary>
        idAppletFunction_fncStartView,
        // IDtmApplication: datasets
        IdAppletFunction_LoadFromDataBase = 8,
        IdAppletFunction_LoadFromDevice = 9,
        IdAppletFunction_SaveToDataBase = 10,
        IdAppletFunction_SaveToDevice = 11,
        // 12: not used (EDDL only, int32)

        // IDtmApplication: StartSequence
        // This function is used to create a communication dialog 
        // e.g. to identify the HW, inished flag should be set;
        // it may call SetValue or GetValue directly, and may call 
        // parameter functions like LoadFromDevice.
        IdAppletFunction_StartSequence = 13,

        // IDtmApplication: identification, surrogates
        IdAppletFunction_fncStartControl = 14,
        IdAppletFunction_fncConfigureModules = 15,
        IdAppletFunction_fncEasySetup = 16

    }
    #endregion

}
