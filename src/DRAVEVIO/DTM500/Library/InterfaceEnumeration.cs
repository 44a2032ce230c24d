using System;
using System.Runtime.InteropServices;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Represents the supported applet item state.
    /// </summary>
    [Guid("61D1EDE7-7371-4892-8E9A-3CA34BEF684D")]
    public enum AppletItemState
    {
        /// <summary>
        /// The data is not in a dirty state.
        /// </summary>
        APPLETITEM_STATE_CLEAN = 0x0,
        /// <summary>
        /// The data is in a dirty state (primitive values have been changed).
        /// </summary>
        APPLETITEM_STATE_DIRTY = 0x1,
        /// <summary>
        /// The data source is the default.
        /// </summary>
        CURRENT_SOURCE_STATE_DEFAULT = 0x0,
        /// <summary>
        /// The data source is a file.
        /// </summary>
        CURRENT_SOURCE_STATE_FILE = 0x1,
        /// <summary>
        /// The data source is a device.
        /// </summary>
        CURRENT_SOURCE_STATE_DEVICE = 0x2,
        /// <summary>
        /// The state of the current data were changed.
        /// </summary>
        APPLETITEM_STATE_CHANGE_CURRENT_SOURCE = 0x4,
        /// <summary>
        /// Indicates the first moment, where the business rule needs to be informed.
        /// </summary>
        APPLETITEM_STATE_FIRST_NOTIFY = 0x8,
        /// <summary>
        /// Indicates that the business rule is suppressed temporarily.
        /// </summary>
        APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE = 0x10,
        /// <summary>
        /// Indicates that the put button is on.
        /// </summary>
        APPLETITEM_STATE_PUT_ENABLED = 0x20,
        /// <summary>
        /// The data are invalid.
        /// </summary>
        APPLETITEM_STATE_INVALID = 0x40,
        /// <summary>
        /// The data are protected.
        /// </summary>
        APPLETITEM_STATE_PROTECT = 0x80,
        /// <summary>
        /// The applet should be put to the device.
        /// </summary>
        APPLETITEM_STATE_DIRTY_TO_DEVICE = 0x100,
        /// <summary>
        /// The applet shoul be put to the file.
        /// </summary>
        APPLETITEM_STATE_DIRTY_TO_FILE = 0x200,
        APPLETITEM_STATE_SHADOW = 0x2,
    }

    /// <summary>
    /// Enumeration of state identifier of object values comparisons.
    /// </summary>
    public enum DatasetComparisonStatusFlag
    {
        /// <summary>
        /// The values are equal.
        /// </summary>
        equal = 0,
        /// <summary>
        /// The values are different from each other.
        /// </summary>
        notequal
    }

    /// <summary>
    /// Represents a parameter and its value of a dataset.
    /// </summary>
    public struct DatasetItem
    {
        /// <summary>
        /// Both strings are null in a default DatasetItem.
        /// </summary>
        public string Parameter;
        public string Value;
    }

    /// <summary>
    /// Represents the applet progress bar types.
    /// </summary>
    [Guid("968126E1-CB11-466E-9138-A9B3FE6CC9BD")]
    public enum AppletProgress
    {
        /// <summary>
        /// Objects.
        /// </summary>
        EVENT_TYPE_OBJECTS = 1,
        /// <summary>
        /// Records.
        /// </summary>
        EVENT_TYPE_RECORDS,
        /// <summary>
        /// Sequences.
        /// </summary>
        EVENT_TYPE_SEQUENCES
    }

    /// <summary>
    /// Represents the supported data types.
    /// </summary>
    [Guid("67A6EB0A-8918-4F7C-913D-0D90B7A63481")]
    public enum DataTypeId
    {
        /// <summary>
        /// Hart octets.
        /// </summary>
        DataTypeId_Octets = 0,
        /// <summary>
        /// Hart integer.
        /// </summary>
        DataTypeId_Int = 1,
        /// <summary>
        /// Hart unsigned integer.
        /// </summary>
        DataTypeId_UInt = 2,
        /// <summary>
        /// Hart binary coded decimal value.
        /// </summary>
        DataTypeId_BCD = 3,
        /// <summary>
        /// Hart 4-byte floating value format.
        /// </summary>
        DataTypeID_Float = 4,
        /// <summary>
        /// Hart string.
        /// </summary>
        DataTypeId_String = 5,
        /// <summary>
        /// Hart packed character octets.
        /// </summary>
        DataTypeId_PCA = 6,
        /// <summary>
        /// Hart date.
        /// </summary>
        DataTypeId_HartDate = 7,
        /// <summary>
        /// Hart boolean.
        /// </summary>
        DataTypeId_Boolean = 8,
        /// <summary>
        /// Hart 8-byte floating value format.
        /// </summary>
        DataTypeId_Double = 32,
        /// <summary>
        /// Undefined.
        /// </summary>
        DataTypeId_None = 64
    }

    /// <summary>
    /// Represents the supported byte orders.
    /// </summary>
    public enum Endian
    { 
        /// <summary>
        /// No endian.
        /// </summary>
        None = -1,
        /// <summary>
        /// High -> Low.
        /// </summary>
        HL = 0,
        /// <summary>
        /// Low -> High
        /// </summary>
        LH = 1
    }

    /// <summary>
    /// Represents the supported direction types.
    /// </summary>
    [Guid("B85A221F-705C-4717-8DA8-439F8B054E65")]
    public enum DirectionTypeId
    {
        /// <summary>
        /// Read request.
        /// </summary>
        DirectionTypeId_Read = 0,
        /// <summary>
        /// Write request.
        /// </summary>
        DirectionTypeId_Write,
        /// <summary>
        /// Combi request.
        /// </summary>
        DirectionTypeId_Dyna,
        /// <summary>
        /// Undefined value.
        /// </summary>
        DirectionTypeId_None = -1
    }

    /// <summary>
    /// Describes the priority of communication transactions by using numerical values.
    /// </summary>
    /// <remarks><para>
    /// This interface only defines the constant integers associated with the priority constants and these constants aren't used
    /// by the interface itself. Nevertheless it supplies a solid basis for synchronizing the device communication among one or more DTMs.
    /// </para>
    /// <para>
    /// The specifications also describe a priority range for the diagnostic and historic data. The ranges are provided so that
    /// the quality level of a timed measurement can be determined.</para>
    /// </remarks>
    public enum CommunicationPriority
    {
        /// <summary>
        /// Reserved for block transfer (only used by Comserv).
        /// </summary>
        HISTORIC_DATA = 2,
        /// <summary>
        /// Reserved for diagnostic purposes in devices which support this.
        /// </summary>
        DIAGNOSTIC_DATA = 3,
        /// <summary>
        /// Other data.
        /// </summary>
        OTHER_DATA = 4,
    }

    /// <summary>
    /// Describes the devices status flag.
    /// </summary>
    public enum DeviceStatusFlag
    {
        /// <summary>
        /// In case of devices status is okay.
        /// </summary>
        OK,
        /// <summary>
        /// In case of devices status is not okay.
        /// </summary>
        ERROR,
    }

    /// <summary>
    /// Describes the communication connect states.
    /// </summary>
    public enum ConnectStates
    {
        /// <summary>
        /// No connect to device was established.
        /// </summary>
        NotConnected,
        /// <summary>
        /// A connect to device is pending.
        /// </summary>
        Connecting,
        /// <summary>
        /// A connect to device was established.
        /// </summary>
        Connected,
        /// <summary>
        /// A disconnect from a device is pending.
        /// </summary>
        DisConnecting,
        ERROR = 4,
        NOT_INITIALIZED = 5,
    }

    /// <summary>
    /// Represents the supported flags.
    /// </summary>
    [Guid("9659B02B-3235-41F4-B2A6-1FF8EA4FACC6"), Flags]
    public enum Flags
    {
        /// <summary>
        /// Represents not flag.
        /// </summary>
        Flags_None = 0x0000,
        /// <summary>
        /// The data can be read.
        /// </summary>
        Flags_Read = 0x0001,
        /// <summary>
        /// The data can be written.
        /// </summary>
        Flags_Write = 0x0002,
        /// <summary>
        /// Access allowed in offline mode.
        /// </summary>
        Flags_Save = 0x0004,
        /// <summary>
        /// Data relevant for printing, calibration certificates for example.
        /// </summary>
        Flags_Print = 0x0008,
        /// <summary>
        /// Application data.
        /// </summary>
        Flags_Data = 0x0010,
        /// <summary>
        /// Access need reload allowed.
        /// </summary>
        Flags_ReLoad = 0x0020,
        /// <summary>
        /// Access requires Maintenance Access Level.
        /// </summary>
        Flags_Maintenance = 0x0040,
        /// <summary>
        /// Access requires OEM Service Access Level.
        /// </summary>
        Flags_OemService = 0x0080,
        /// <summary>
        /// Access requires OEM Service Observer Level.
        /// </summary>
        Flags_Observer = 0x0100,
        /// <summary>
        /// Access requires OEM Service Operator Level.
        /// </summary>
        Flags_Operator = 0x0200,
        /// <summary>
        /// Access requires OEM Service Planning Engineer Level.
        /// </summary>
        Flags_PlanningEngineer = 0x0400,
        /// <summary>
        /// Access requires OEM Service Parameterize Data Level.
        /// </summary>
        Flags_ParameterizeData = 0x0800,
        Flags_ParOutOfRange = 0x2000,
        Flags_PrivateAsync = 0x1000,
        Flags_ReadInternProtected = 0x4000,
    }

    /// <summary>
    /// Represents the supported format ids.
    /// </summary>
    [Guid("3049B395-0668-43DD-BAF2-1736227B9B6A")]
    public enum FormatId
    {
        /// <summary>
        /// Binary format.
        /// </summary>
        FormatID_Bin = 1,
        /// <summary>
        /// Decimal format.
        /// </summary>
        FormatID_Dec = 2,
        /// <summary>
        /// Hexadecimal format.
        /// </summary>
        FormatID_Hex = 3,
        /// <summary>
        /// Enumerate format.
        /// </summary>
        FormatID_Enum = 4,
        /// <summary>
        /// String format.
        /// </summary>
        FormatID_String = 5,
        /// <summary>
        /// VB format.
        /// </summary>
        FormatId_VB = 6,
		/// <summary>
		/// Undefined.
		/// </summary>
		FormatId_None = 0,
    }

    /// <summary>
    /// Represents the supported data state identifiers.
    /// </summary>
    [Guid("7BA86E66-D981-46ee-8356-33902B6EC95C")]
    public enum DataState
    {
        /// <summary>
        /// Represents value where data are valid but not modified.
        /// </summary>
        VALID_DATA_NOT_MODIFIED = 0x1,
        /// <summary>
        /// Represents value where data are invalid but modified.
        /// </summary>
        INVALID_DATA_MODIFIED = 0x2,
        /// <summary>
        /// Represents value where data are valid and modified.
        /// </summary>
        VALID_DATA_MODIFIED = 0x4,
        DS_REMOVED = 0x400,
    }

/// <summary>
/// Represents the result code of the FDT interface.
/// </summary>
    /// <remarks>
    ///This enumeration describes result codes that can be returned by methods
    ///of the FDT interface within the HResult result. Negative Values indicate
    ///a wide range of failure codes where technical failure or some internal state
    ///conflict occurred. Positive value indicate an execution success of the
    ///corresponding method whereas some arising exception can be handled by the
    ///FDT applet for further investigation.
    /// </remarks>
    [Guid("0DC504B6-9994-45CA-A7A6-DC82CB9C88A9"), Flags]
    public enum GeneralCodes
    {
        /// <summary>
        ///Unspecified Error
        /// </summary>
        E_FAIL = -2147467259,

        /// <summary>
        ///Error reading, writing or handling the requested data such as
        ///invalid data type related to the specific object or internal error
        ///within a component.
        /// </summary>
        FDT_E_DATA_FAIL = -2147209215,

        /// <summary>
        ///Unable to write data as this data is locked.
        /// </summary>
        FDT_E_DATA_LOCKED = -2147209214,

        /// <summary>
        ///Data is protected and cannot be read.
        /// </summary>
        FDT_E_DATA_PROTECTED = -2147209213,

        /// <summary>
        ///Data is not unique.
        /// </summary>
        FDT_E_DATA_DUPLICATE = -2147209212,

        /// <summary>
        ///Already "In Group" while trying to go to a group.
        /// </summary>
        FDT_E_DATA_NESTED_GROUP = -2147209211,

        /// <summary>
        ///After getting PRIMITIVE, was not at a Parameter or was at Group.
        /// </summary>
        FDT_E_DATA_NO_PARAMETER = -2147209210,

        /// <summary>
        ///After last primitive at top level.
        /// </summary>
        FDT_E_DATA_NO_GROUP = -2147209209,

        /// <summary>
        ///Invalid name for GROUP, PARAMETER or PCA.
        /// </summary>
        FDT_INVALID_NAME = -2147209208,

        /// <summary>
        ///Out of memory.
        /// </summary>
        E_OUTOFMEMORY = -2147024882,

        /// <summary>
        ///Invalid args.
        /// </summary>
        E_INVALIDARG = -2147024809,

        /// <summary>
        ///File could not be opened.
        /// </summary>
        E_COULDNOTOPENFILE = -2143289344,

        /// <summary>
        ///Function not supported.
        /// </summary>
        E_FUNCTIONNOTSUPPORTED = -2143289343,

        /// <summary>
        ///No kernel instance available.
        /// </summary>
        KER_E_1 = -2143223808,

        /// <summary>
        ///No more DTM project DBs available.
        /// </summary>
        KER_E_2 = -2143223807,

        /// <summary>
        /// Unlabelled codes in each group are consecutive after the group's first value, e.g.
        /// KER_E_1 at -2143223808 and KER_E_3 two higher.
        /// </summary>
        KER_E_3 = -2143223806,

        KER_E_4 = -2143223805,

        KER_E_5 = -2143223804,

        /// <summary>
        ///No DB instance binding to applet.
        /// </summary>
        APP_E_NO_DB_INSTANCE_AVAILABLE = -2143158272,

        /// <summary>
        /// APP_E_1 is one above APP_E_NO_DB_INSTANCE_AVAILABLE, continuing that group's sequence.
        /// </summary>
        APP_E_1 = -2143158271,

        APP_E_2 = -2143158270,

        APP_E_3 = -2143158269,

        APP_E_4 = -2143158268,

        APP_E_5 = -2143158267,

        /// <summary>
        /// The VIW group starts 65536 above the APP group (-2143158272 + 65536 = -2143092736); each
        /// group in this enum follows that spacing.
        /// </summary>
        VIW_E_1 = -2143092736,

        VIW_E_2 = -2143092735,

        VIW_E_3 = -2143092734,

        VIW_E_4 = -2143092733,

        VIW_E_5 = -2143092732,

        /// <summary>
        ///Cannot find item in AIM buffer.
        /// </summary>
        AIM_E_ITEM_NOT_EXIST = -2143027200,

        /// <summary>
        ///AIM numbers of access failed exceeded.
        /// </summary>
        AIM_E_RETRY_LIMIT_EXEEDED = -2143027199,

        /// <summary>
        ///Cannot save data from AIM Buffer to DB.
        /// </summary>
        AIM_E_SAVE2DB = -2143027198,

        /// <summary>
        ///Cannot load data from DB to AIM Buffer.
        /// </summary>
        AIM_E_LOADFROMDB = -2143027197,

        /// <summary>
        /// AIM_E_2 follows AIM_E_LOADFROMDB by one; no AIM_E_1 is defined.
        /// </summary>
        AIM_E_2 = -2143027196,

        AIM_E_3 = -2143027195,

        AIM_E_4 = -2143027194,

        AIM_E_5 = -2143027193,

        AIM_E_6 = -2143027192,

        /// <summary>
        ///Invalid buffer size.
        /// </summary>
        AIT_E_INVALID_BUFF_SIZE = -2142961664,

        /// <summary>
        ///Invalid format for the data type.
        /// </summary>
        AIT_E_INVALID_TYPE = -2142961663,

        /// <summary>
        ///Invalid data value.
        /// </summary>
        AIT_E_INVALID_DATA = -2142961662,

        /// <summary>
        ///Buffer size insufficient.
        /// </summary>
        AIT_E_INVALID_DATA_SIZE = -2142961661,

        /// <summary>
        ///Available buffer is empty.
        /// </summary>
        AIT_E_NO_DATA_AVAILABLE = -2142961660,

        /// <summary>
        ///Target index out of range.
        /// </summary>
        AIT_E_OUT_OF_RANGE = -2142961659,

        /// <summary>
        ///Access to the information item denied.
        /// </summary>
        AIT_E_ACCESS_DENIED = -2142961658,

        /// <summary>
        /// AIT_E_1 follows AIT_E_ACCESS_DENIED by one.
        /// </summary>
        AIT_E_1 = -2142961657,

        AIT_E_2 = -2142961656,

        AIT_E_3 = -2142961655,

        AIT_E_4 = -2142961654,

        AIT_E_5 = -2142961653,

        /// <summary>
        ///Parser error.
        /// </summary>
        DDM_E_PARSER = -2142896128,

        /// <summary>
        ///Project not initialized.
        /// </summary>
        DDM_E_NOINIT = -2142896127,

        /// <summary>
        ///Option not available.
        /// </summary>
        DDM_E_OPT_NA = -2142896126,

        /// <summary>
        ///Wrong XML for type.
        /// </summary>
        DDM_E_WRONG_TYPE = -2142896125,

        /// <summary>
        ///Error while reading INI, copying/overwriting machine resources.
        /// </summary>
        DDM_E_IDENT_INI = -2142896124,

        /// <summary>
        ///Could not call PREPRO.
        /// </summary>
        DDM_E_COULDNOTEXEPREPRO = -2142896123,

        /// <summary>
        ///Error executing PREPRO.
        /// </summary>
        DDM_E_PREPRO = -2142896122,

        /// <summary>
        /// DDM_E_1 follows DDM_E_PREPRO by one.
        /// </summary>
        DDM_E_1 = -2142896121,

        DDM_E_2 = -2142896120,

        DDM_E_3 = -2142896119,

        DDM_E_4 = -2142896118,

        DDM_E_5 = -2142896117,

        /// <summary>
        ///OPERATION OK.
        /// </summary>
        CSV_OK = -2142830592,

        /// <summary>
        ///Controller error.
        /// </summary>
        CSV_E_CONTROLLER = -2142830591,

        /// <summary>
        ///Master Loader error.
        /// </summary>
        CSV_E_LOADER = -2142830590,

        /// <summary>
        ///User Abort.
        /// </summary>
        CSV_E_USER_ABORT = -2142830589,

        /// <summary>
        ///CSV-Init not successfully.
        /// </summary>
        CSV_E_NO_INIT = -2142830588,

        /// <summary>
        ///No FieldMap for the requested Default Device Type available.
        /// </summary>
        CSV_E_FMAP_NOT_AVAILABLE = -2142830587,

        /// <summary>
        ///One of the parameters has an invalid value.
        /// </summary>
        CSV_E_INVALID_PARAMETER = -2142830582,

        /// <summary>
        ///Datatype does not match expected value.
        /// </summary>
        CSV_E_INVALID_DATA_TYPE = -2142830581,

        /// <summary>
        ///One function parameter is missing (e.g. IN- or OUT-datatype).
        /// </summary>
        CSV_E_MISSING_PARAMETER = -2142830580,

        /// <summary>
        ///Function is not implemented for the requested command or command number.
        /// </summary>
        CSV_E_INVALID_FUNCTION_CODE = -2142830579,

        /// <summary>
        ///Requested request not found in the transaction.
        /// </summary>
        CSV_E_REQUEST_NOT_FOUND = -2142830578,

        /// <summary>
        ///Try to connect more than one time (not allowed).
        /// </summary>
        CSV_E_DUPLICATE_CONNECT = -2142830572,

        /// <summary>
        ///Device ID not compatible with protocol.
        /// </summary>
        CSV_E_INVALID_DEVICE_ID = -2142830571,

        /// <summary>
        /// There is a gap: CSV_E_1 is 12 above CSV_E_INVALID_DEVICE_ID, not one.
        /// </summary>
        CSV_E_1 = -2142830559,

        CSV_E_2 = -2142830558,

        CSV_E_3 = -2142830557,

        CSV_E_4 = -2142830556,

        CSV_E_5 = -2142830555,

        /// <summary>
        /// This sits 1024 above CSV_OK (-2142830592 + 1024).
        /// </summary>
        CSV_E_FNC_NOT_SUPPORTED = -2142829568,

        /// <summary>
        /// The RCM group starts 65536 above the CSV group.
        /// </summary>
        RCM_E_NO_CSERVER_AVAILABLE = -2142765056,

        RCM_E_1 = -2142765055,

        RCM_E_2 = -2142765054,

        RCM_E_3 = -2142765053,

        RCM_E_4 = -2142765052,

        RCM_E_5 = -2142765051,

        /// <summary>
        /// The REC group starts 65536 above RCM.
        /// </summary>
        REC_E_1 = -2142699520,

        REC_E_2 = -2142699519,

        REC_E_3 = -2142699518,

        REC_E_4 = -2142699517,

        REC_E_5 = -2142699516,

        /// <summary>
        ///Requested sequence not initialised.
        /// </summary>
        SQM_E_ITEM_NOT_EXIST = -2142633984,

        /// <summary>
        ///Communication Interface in use.
        /// </summary>
        SQM_E_BUSY = -2142633983,

        /// <summary>
        ///Not necessary to perform requested sequence.
        /// </summary>
        SQM_E_NOT_NEEDED = -2142633982,

        /// <summary>
        /// SQM_E_1 follows SQM_E_NOT_NEEDED by one.
        /// </summary>
        SQM_E_1 = -2142633981,

        SQM_E_2 = -2142633980,

        SQM_E_3 = -2142633979,

        SQM_E_4 = -2142633978,

        SQM_E_5 = -2142633977,

        /// <summary>
        /// The SEQ group starts 65536 above SQM.
        /// </summary>
        SEQ_E_1 = -2142568448,

        SEQ_E_2 = -2142568447,

        SEQ_E_3 = -2142568446,

        SEQ_E_4 = -2142568445,

        SEQ_E_5 = -2142568444,

        /// <summary>
        ///COM errors with E_FACILITY + 1024.
        /// </summary>
        FACILITY_VB6_BASE = -2142502912,

        /// <summary>
        /// FACILITY_OTHER starts 65536 above FACILITY_VB6_BASE.
        /// </summary>
        FACILITY_OTHER_E_1 = -2142437376,

        FACILITY_OTHER_E_2 = -2142437375,

        FACILITY_OTHER_E_3 = -2142437374,

        FACILITY_OTHER_E_4 = -2142437373,

        FACILITY_OTHER_E_5 = -2142437372,

        /// <summary>
        ///OK
        /// </summary>
        S_OK = 0,

        /// <summary>
        /// The enum carries the Flags attribute, yet its members are not single bits; combining
        /// them with | gives meaningless values.
        /// </summary>
        S_FALSE = 1,

        /// <summary>
        /// Positive success codes carry the same condition as the negative FDT_E_DATA_LOCKED and
        /// FDT_E_DATA_PROTECTED, but the call still counts as successful.
        /// </summary>
        FDT_S_DATA_LOCKED = 274433,

        FDT_S_DATA_PROTECTED = 274434,
        E_HANDLE = unchecked((int)0x80070006),
        E_POINTER = unchecked((int)0x80004003),
        E_UNEXPECTED = unchecked((int)0x8000FFFF),
        FDT_E_COMM_NO_CONNECTION = unchecked((int)0x80470008),
        FDT_E_COMM_REF_NOT_FOUND = unchecked((int)0x80470007),
        FDT_E_COMM_REQ_QUEUE_FULL = unchecked((int)0x80470009),
        FDT_E_PROTOCOL = unchecked((int)0x80470006),
    }


    /// <summary>
    /// Represents the protocol specific FDT parameter enumeration.
    /// </summary>
    [ComVisible(false), Flags]
    public enum Fdt098ParameterIDs
    {
        /// <summary>
        /// Despite the Flags attribute, members are consecutive integers from 1, not bits, so they
        /// must be compared with == and never combined.
        /// </summary>
        None = 0,
        FDT_INVALID_BIT = 1,
        /// <summary>
        /// Each member is one more than the previous: INVALID_BIT_INV is 2 and CHANNELNUMBER is 46.
        /// </summary>
        FDT_INVALID_BIT_INV,
        FDT_SIMULATION_BIT,
        FDT_SIMULATION_BIT_INV,
        FDT_SUV_BIT,
        FDT_SUV_BIT_INV,
        FDT_SI_FLAG,
        FDT_STATION_TYPE,
        FDT_STATION_STATUS,
        FDT_WATCHDOG,
        FDT_MIN_TSDR,
        FDT_MAX_TSDR,
        FDT_GROUP_IDENT,
        FDT_USER_PRM_DATA,
        FDT_INPUTS_NUMBER,
        FDT_INPUTS_OFFSET,
        FDT_OUTPUTS_NUMBER,
        FDT_OUTPUTS_OFFSET,
        FDT_SLAVE_USER_DATA,
        FDT_IDENT_NUMBER,
        FDT_STATION_ADDRESS,
        FDT_BAUDRATE,
        FDT_TSL,
        FDT_TQUI,
        FDT_TSET,
        FDT_TTR,
        FDT_DELTA_TTR,
        FDT_WDRATIO,
        FDT_GAP_UPDATE,
        FDT_HSA,
        FDT_MAX_RETRY_LIMIT,
        FDT_ERROR_ACTION_FLAG,
        FDT_MIN_SLAVE_INTERVAL,
        FDT_POLL_TIMEOUT,
        FDT_DATA_CONTROL_TIME,
        FDT_MASTER_CLASS2_NAME,
        FDT_MASTER_USER_DATA,
        FDT_MODULE_ID,
        FDT_MODULE_REF,
        FDT_MODULE_TYPE_NAME,
        FDT_MODULE_CFG_DATA,
        FDT_MODULE_SLOT,
        FDT_INPUT_SIGNAL,
        FDT_OUTPUT_SIGNAL,
        FDT_PARAMETER,
        FDT_CHANNELNUMBER
    }

    /// <summary>
    /// Represents the supported FDT application identifiers.
    /// </summary>
    [Flags]
    public enum FdtApplicationIDs
    {
        /// <summary>
        /// These members are distinct bits and can be combined; 0x00000001 is not used.
        /// </summary>
        None                        = 0x00000000,
        FDT_ADJUST_SETVALUE         = 0x00000002,
        FDT_ASSET_MANAGEMENT        = 0x00000004,
        FDT_AUDIT_TRAIL             = 0x00000008,
        FDT_CONFIGURATION           = 0x00000010,
        FDT_DIAGNOSIS               = 0x00000020,
        FDT_FORCE                   = 0x00000040,
        FDT_MANAGEMENT              = 0x00000080,
        FDT_OBSERVE                 = 0x00000100,
        FDT_OFFLINE_COMPARE         = 0x00000200,
        FDT_OFFLINE_PARAMETERIZE    = 0x00000400,
        FDT_ONLINE_COMPARE          = 0x00000800,
        FDT_ONLINE_PARAMETERIZE     = 0x00001000,
        FDT_IDENTIFY                = 0x00002000,
        FDT_CALIBRATION             = 0x00004000,
        FDT_MAIN_OPERATION          = 0x00008000,
        FDT_NETWORK_MANAGEMENT      = 0x00010000,
        App_FDT_ENGINEERING = 0x40000,
        App_FDT_OFFLINE_EXECUTE = 0x80000,
        App_FDT_ONLINE_EXECUTE = 0x20000,
    }

    /// <summary>
    /// Represents the steps, upload and download texts of an easy setup.
    /// </summary>
    public struct EasySetupNode
    {
        /// <summary>
        /// All three strings are null in a default EasySetupNode.
        /// </summary>
        public string strSteps;
        public string strUpload;
        public string strDownload;
    }
}
