////-------------------------------------------------------------------------------------
//// Task:
//// =====                                                                          
//// 
//// It is used to translate all the DTM Enumerator and interfaces. 
////                                                    
////-------------------------------------------------------------------------------------

using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Enumeration of the status information types. It can be either condensed or expanded.
    /// </summary>
    public enum enmStatusType : int
    {
        /// <summary>
        /// Expanded.
        /// </summary>
        Expanded = 0,
        /// <summary>
        /// Condensed.
        /// </summary>
        Condensed = 1
    };

    /// <summary>
    /// Enumeration of the Expanded status.
    /// </summary>
    public enum enmExpanded : int
    {
        /// <summary>
        /// Value of the parameter is OK.
        /// </summary>
        Good = 0,
        /// <summary>
        /// Value of the parameter is probably affected by technical problems.
        /// </summary>
        Uncertain = 2,
        /// <summary>
        /// Value of the parameter is not usable by reason of a failure.
        /// </summary>
        Bad = 4
    };

    /// <summary>
    /// Enumeration of the Condensed status.
    /// </summary>
    public enum enmCondensed : int
    {
        /// <summary>
        /// Value of the parameter is OK.
        /// </summary>
        Good = 0,
        /// <summary>
        /// Value of the parameter is probably accessed while checking.
        /// </summary>
        FunctionCheck = 1,
        /// <summary>
        /// The Value of the variable is outside the device specification.
        /// </summary>
        OutOfScope = 2,
        /// <summary>
        /// Value of the parameter is not usable by reason of a failure.
        /// </summary>
        Maintainance = 3,
        /// <summary>
        /// Value of the parameter is not usable by reason of a failure.
        /// </summary>
        Failure = 4
    };

    /// <summary>
    /// Enumeration of the status. It can be expanded and condensed.
    /// </summary>
    public enum enumStatus
    {
        /// <summary>
        /// Value of the parameter is OK.
        /// </summary>
        Good = 0,
        /// <summary>
        /// Value of the parameter is probably accessed while checking.
        /// </summary>
        FunctionCheck = 1,
        /// <summary>
        /// The Value of the variable is outside the device specification.
        /// </summary>
        OutOfScopeOrUncertain = 2,
        /// <summary>
        /// Value of the parameter is not usable by reason of a failure.
        /// </summary>
        Maintainance = 3,
        /// <summary>
        /// Value of the parameter is not usable by reason of a failure.
        /// </summary>
        FailureOrBad = 4
    };

    /// <summary>
    /// Enumeration of the view result. It can be either failure or success.
    /// </summary>
    [Guid("9F9C6F61-35AE-4775-985C-0DB72FC70D7A")]
    public enum ViewResult
    {
        /// <summary>
        /// Success.
        /// </summary>
        S_OK = 0,
        /// <summary>
        /// Fail.
        /// </summary>
        E_FAIL = 1
    };

    /// <summary>
    /// Defines whether it is Item or Device type
    /// </summary>
    public enum ItemListtype
    {
        /// <summary>
        /// Item type is Device (For example the DTM Information
        /// </summary>
        DEVICE,
        /// <summary>
        /// Item type is Device Instance
        /// </summary>
        INSTANCE
    }

    /// <summary>
    /// Defines Parameter type of a Device
    /// </summary>
    [Guid("A72C8DBC-34E5-440A-AA6D-707C8628718E")]
    public enum Limit
    {
        /// <summary>
        /// Only Limit_None is given a value; Limit_MinMax is 1 and Limit_Set is 2 by position. This
        /// type carries a Guid, so the numbers are part of its interface, and adding a member
        /// anywhere but at the end would renumber the rest.
        /// </summary>
        Limit_None = 0,
        Limit_MinMax,
        Limit_Set
    };

    /// <summary>
    /// Interface implemented by each plugin to execute the main operations
    /// </summary>
    public interface IRegUnregister
    {
        /// <summary>
        /// Register the different for view component.
        /// </summary>
        /// <param name="clsAppletItemManager">View component that holds all the 
        /// needed information like identifier, Constructed template object etc.</param>
        /// <param name="Parent">Resource Calss</param>
        /// <returns>Result of the registration method</returns>
        GeneralCodes Register(IAppletItemManager clsAppletItemManager, IResource Parent);
        /// <summary>
        /// it will be used for closing and destroying the PropertyPages
        /// </summary>
        /// <returns>Result of the registration method</returns>
        GeneralCodes UnRegister();
        /// <summary>
        /// it will be used to refresh the resource
        /// </summary>
        /// <returns>Result of the registration method</returns>
        bool RefreshResourceString();
        /// <summary>
        /// Notifing from BaseUserControl
        /// </summary>
        /// <returns>Result of Data State</returns>
        DataState ControlDataChanged();
        /// <summary>
        /// Commit function invoked from PropertyPagesPage.
        /// </summary>
        /// <returns>Result of the commit method</returns>
        bool CommitParameterChange();
        /// <summary>
        /// Discard function invoked from PropertyPagesPage.
        /// </summary>
        /// <returns>Result of the discard method</returns>
        bool DiscardParameterChange();
    }
    /// <summary>
    /// Inteface implemented by each plugin to access the resources.
    /// </summary>
    public interface IResource
    {
        /// <summary>
        /// Fetches the text from resource files according to the Resource Identifier.
        /// </summary>
        /// <param name="ResourceId">Resource Identifier like LNG_TEXT_GenViewName</param>
        /// <returns>Fetched Text from the xml file according to the Resource Identifier</returns>
        string GetTextFromResource(string ResourceId);
        /// <summary>
        /// Fetches the image from the project folder.
        /// </summary>
        /// <param name="ResourceId">Image path and file name.</param>
        /// <returns>Fetched image from the project folder.</returns>
        Image GetImageFromResource(string ResourceId);
        /// <summary>
        /// Fetches the icon from the project folder.
        /// </summary>
        /// <param name="ResourceId">Icon path and file name.</param>
        /// <returns>Fetched icon from the project folder.</returns>
        Icon GetIconFromResource(string ResourceId);
        /// <summary>
        /// Raises an audit trail event for a changed variable.
        /// </summary>
        /// <param name="ParameterName">Variable Name</param>
        /// <param name="ChangedFrom">Previous value</param>
        /// <param name="ChangedTo">New value</param>
        void PerformAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo);
        /// <summary>
        /// Fetches the property of Launch From MDI 
        /// </summary>
        bool IsLaunchedfromMDI
        {
            // The property has only a setter, so callers can set the flag but cannot read it back
            // through this interface.
            set;
        }
        /// <summary>
        /// Update Parameter Data State
        /// </summary>
        /// <param name="ObjectName">Variable Name</param>
        /// <param name="ParameterState">State Of Variable</param>
        void UpdateParameterDataState(string ObjectName, DataState ParameterState);
        /// <summary>
        /// A method to set a variable if Easy setup is triggered
        /// </summary>
        void IsLaunchedFromEasySetUp();
        /// <summary>
        /// A method that is called on next button click for the controls in Easy setup
        /// </summary>
        void NextClickedinEasySetup(ref int NextControlIndex, ref bool IsLastControl, ref bool IsError);

    }

    /// <summary>
    /// Interface implemented by the view component.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("9C3A2A88-5829-4F84-94D8-A35E7F7BC52A")]
    public interface IView
    {
        /// <summary>
        /// Destroys the view.
        /// </summary>
        [DispId(1610809347)]
        ViewResult Destroy();
        /// <summary>
        /// Hides the view.
        /// </summary>
        [DispId(1610809346)]
        ViewResult Hide();
        /// <summary>
        /// Notifies the view about a changed applet item.
        /// </summary>
        [DispId(1610809348)]
        ViewResult NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong);
        /// <summary>
        /// Sets the Applet Item Manager reference.
        /// </summary>
        [DispId(1610809344)]
        ViewResult SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager);
        /// <summary>
        /// Shows the view.
        /// </summary>
        [DispId(1610809345)]
        ViewResult Show();
    }

    /// <summary>
    /// Because this enum carries a Guid, its numbers are a shared contract and should not be
    /// reordered.
    /// </summary>
    [Guid("101E3E76-3140-4B55-84C4-FF8358E90055")]
    public enum SV4USER
    {
        /// <summary>
        /// The roles are numbered 0 to 3 in order, from observer up to planning engineer.
        /// </summary>
        OBSERVER = 0,
        OPERATOR = 1,
        MAINTENANCE = 2,
        PLANNINGENGINEER = 3,
        ADMINISTRATOR = 4,
    }
    [Guid("42520025-E88E-4B37-BA09-3EE01745E109")]
    public enum SV4COLOR
    {
        /// <summary>
        /// Many members share a value, so one colour cannot be traced back to its name. Changing a
        /// single role's colour means giving that member its own value. Every _FORE entry here is
        /// -2147483640, which is 0x80000008 as a signed int.
        /// </summary>
        WRITEONLYTOFILE_FORE = (-2147483640),
        READWRITE_FORE = (-2147483640),
        STD_FORE = (-2147483640),
        READONLY_FORE = (-2147483640),
        READCYCLE_FORE = (-2147483640),
        STATUS_FORE = (-2147483640),
        INITIALISATIONFAILED_FORE = (-2147483640),
        /// <summary>
        /// The positive values fit in 24 bits, for example 16777215 = 0xFFFFFF and 255 = 0x0000FF.
        /// The byte order they assume is set by whatever code converts them, not by this enum.
        /// </summary>
        WRITEONLYTOFILE_BACK = 14737632,
        INITIALISATIONFAILED_BACK = 255,
        ERROR_BACK = 255,
        BARGRAPHHIHI_BACK = 255,
        BARGRAPHLOLO_BACK = 255,
        ERROR_FORE = 255,
        NOTINITIALIZE_FORE = 8421504,
        NOTINITIALIZE_BACK = 8421504,
        BARGRAPHMID_BACK = 8454016,
        BARGRAPHSTD_BACK = 8454016,
        OK_BACK = 8454016,
        OK_FORE = 8454016,
        BARGRAPHLO_BACK = 8454143,
        BARGRAPHHI_BACK = 8454143,
        READONLY_BACK = 8454143,
        READCYCLE_BACK = 12648447,
        VALUECHANGE_FORE = 16711680,
        STATUS_BACK = 16711680,
        VALUECHANGE_BACK = 16777215,
        READWRITE_BACK = 16777215,
        STD_BACK = 16777215
    }

    public struct ObserveObject_struct
    {
        public string DisplaySVDObject;
        public string EnableObject;
        public string EnableSVDObject;
        public string GraphTypeSVDObject;
        public string HiHiLimitSVDObject;
        public string HiLimitSVDObject;
        public string LoLimitSVDObject;
        public string LoLoLimitSVDObject;
        public string MaxSVDObject;
        public string MinSVDObject;
        /// <summary>
        /// Order is a short, so it only holds values from -32768 to 32767.
        /// </summary>
        public short Order;
        public string StatusSVDObject;
        public string UnitSVDObject;
        public string ValueSVDObject;
        public string DisplaySVDObjectValue;
        /// <summary>
        /// A default struct has Precision 0 and IsOutputCurrent false.
        /// </summary>
        public int Precision;
        public bool IsOutputCurrent;
    };

    /// <summary>
    /// Generic collection fields such as List&lt;T&gt; cannot be exposed to COM, which is why these
    /// structs are kept COM-invisible.
    /// </summary>
    [ComVisible(false)]
    public struct MainMenus
    {
        public string strIdentifer;
        public MenuLevel enmMenuLevel;
        /// <summary>
        /// This is a struct holding a list reference. default(MainMenus) has a null list, and
        /// copying the struct shares one list between the copies.
        /// </summary>
        public List<MainMenuItemField> lstMainMenuItemField;
    };
    public struct MainMenuItemField
    {
        public string strIdentifer;
        /// <summary>
        /// intMode is a plain int with no range set here.
        /// </summary>
        public int intMode;
    };
    [ComVisible(false)]
    public struct ObserveObjects
    {
        public Int16 shOrder;
        /// <summary>
        /// This field starts null in a default struct, and copies of the struct share the same
        /// dictionary.
        /// </summary>
        public Dictionary<string, string> objDictObserveObjects;
    };

    [ComVisible(false)]
    public struct IdentifySVDObjectField
    {
        public string strName;
        public string strText;
        /// <summary>
        /// Like the other string fields in these structs, this one is null until assigned.
        /// </summary>
        public string strSVDObjectName;
        public string strType;
    }

    [ComVisible(false)]
    public struct View
    {
        public string strIdentifier;
        public string strAccess;
        /// <summary>
        /// The default for this field is whatever FdtApplicationIDs member has the value 0.
        /// </summary>
        public FdtApplicationIDs enmFdtApplicationIDs;

    };


    [ComVisible(false)]
    public struct MenuItem
    {
        public string strIdentifier;
        /// <summary>
        /// As with ObserveObjects, the dictionary starts null and is shared by copies of the
        /// struct.
        /// </summary>
        public Dictionary<string, string> objDictMenuItem;
    };
   
    public struct StatusInformation
    {
        public int index;
        public string name;
        public string description;
    };
    public struct RecordStructureField
    {
        public string strObjectIdentifier;
        public int intObjectConst;
        /// <summary>
        /// Byte and bit offsets are plain ints; nothing here limits their range.
        /// </summary>
        public int intByteOffset;
        public int intBitOffset;
        public Endian enmEndian;
    };
    public enum Protocol
    {
        /// <summary>
        /// None is 2 and stands for any protocol outside HART and PROFIBUS, not for the absence of
        /// one.
        /// </summary>
        HART = 0,
        PROFIBUS = 1,
        /// <summary>
        /// Other Communication protocol which is not fdt standard
        /// </summary>
        None = 2
    };

    public enum OEMService
    {
        /// <summary>
        /// The states are numbered 0 to 3; NOT_SUPPORTED is 0, so a default value reads as not
        /// supported.
        /// </summary>
        OEMSERVICE_STATE_NOT_SUPPORTED = 0,
        OEMSERVICE_STATE_SUPPORTED = 1,
        OEMSERVICE_STATE_REQUESTED = 2,
        OEMSERVICE_STATE_ACCEPTED = 3
    };

    public enum TraceLvl		// PRQA S 2213 
    {
        /// <summary>
        /// No member is 0 and 5 to 9 are skipped, so default(TraceLvl) and values such as 5 are
        /// valid ints but have no name.
        /// </summary>
        TRC_ERROR = 1,
        TRC_WARNING = 2,
        TRC_INFO = 3,
        TRC_INFO_DB = 4,
        TRC_TF_COMMUNICATION = 10,
        TRC_TF_CHANNEL_ASSIGNMENT = 11
    };

    [Guid("81E8EFEB-56D7-40F0-A44B-B77435D31265")]
    public enum ParseMethod
    {
        /// <summary>
        /// The values run 0 to 3 by position. Put new members at the end so existing numbers stay
        /// the same.
        /// </summary>
        ParseMethod_ShortApplet = 0,
        ParseMethod_LongApplet,
        ParseMethod_ShortCServer,
        ParseMethod_LongCServer
    }

    [Guid("0C1D344B-CA3D-4BE8-A15A-122CFD48AAEF")]
    public enum MenuTypeId
    {
        MenuTypeId_Root = 0,
        MenuTypeId_Sub
    }
    public enum MenuLevel
    {
        /// <summary>
        /// None is 0, so a new MainMenus has enmMenuLevel None until it is set.
        /// </summary>
        None,
        Root,
        Sub
    }

    [Guid("FFF2F8DE-E0D6-408C-A0F1-E6C9B8FDD1BA")]
    public enum RecordTypeId
    {
        /// <summary>
        /// Only Static is set to 0; DynaRead is 1 and DynaWrite is 2 by position.
        /// </summary>
        RecordTypeId_Static = 0,
        RecordTypeId_DynaRead,
        RecordTypeId_DynaWrite
    }

    [Guid("8B790A62-9239-424E-B57F-DCDB41BE8AC2")]
    public enum RecordState
    {
        CONNECT_STATE_NOT_CONNECTED = 0,
        CONNECT_STATE_CONNECTING = 1,
        CONNECT_STATE_CONNECTED = 2,
        CONNECT_STATE_DISCONNECTING = 3,
        /// <summary>
        /// Several names share a value: CONNECT_STATE_NOT_CONNECTED, RECORD_ACTION_DO_NOTHING and
        /// RECORD_STATE_READY are all 0, and RECORD_STATE_READING equals RECORD_ACTION_ERROR_RESP
        /// at 4. So ToString or Enum.GetName cannot tell which meaning a value had, and one switch
        /// cannot list two names with the same value.
        /// </summary>
        RECORD_ACTION_DO_NOTHING = 0,
        RECORD_ACTION_REPEAT_RESPONSE = 1,
        RECORD_ACTION_IGNORE = 2,
        RECORD_ACTION_ERROR_RESP = 4,
        RECORD_STATE_READY = 0,
        RECORD_STATE_READING = 4,
        RECORD_STATE_WRITING = 8,
        RECORD_STATE_RESPONSE_RECEIVE_READ = 0x10,
        RECORD_STATE_RESPONSE_RECEIVE_WRITE = 0x20,
        RECORD_ACTION_READ_REQ = 0x1,
        RECORD_ACTION_WRITE_REQ = 0x2,
        /// <summary>
        /// Each failure state is a response bit plus a low bit. For example, 0x11 is 0x10 | 0x01,
        /// 0x12 is 0x10 | 0x02 and 0x21 is 0x20 | 0x01. Tests like (state &amp; 0x10) != 0
        /// therefore also match these failure states.
        /// </summary>
        RECORD_STATE_READ_REQUEST_FAIL = 0x11,
        RECORD_STATE_WRITE_REQUEST_FAIL = 0x21,
        RECORD_STATE_READ_DECODE_PROBLEM = 0x12,
        RECORD_STATE_WRITE_DECODE_PROBLEM = 0x22
    }
    [Guid("60621FE1-D04E-4440-BF36-82A998B1A59C")]
    public enum Sequence
    {
        /// <summary>
        /// The states are single bits from 0x1 to 0x2000, so several can be held at once with | and
        /// tested with &amp;. The enum has no [Flags] attribute, so ToString of a combination such
        /// as 0x41 gives the number, not the names.
        /// </summary>
        SEQUENCE_STATE_READY = 0,
        SEQUENCE_STATE_WRITE_REQUEST = 1,
        SEQUENCE_STATE_READ_REQUEST = 2,
        SEQUENCE_STATE_CYCLIC_STOP_4WRITE = 4,
        SEQUENCE_STATE_CYCLIC_STOP_4READ = 8,
        SEQUENCE_STATE_CYCLIC_STOP_4ADJUST = 0x10,
        SEQUENCE_STATE_WRITE_ACTIVE = 0x20,
        SEQUENCE_STATE_READ_ACTIVE = 0x40,
        SEQUENCE_STATE_ADJUST_ACTIVE = 0x80,
        SEQUENCE_STATE_CYCLIC_STOP_4DYNAMIC = 0x100,
        SEQUENCE_STATE_DYNAMIC_REQUEST = 0x200,
        SEQUENCE_STATE_DYNAMIC_ACTIVE = 0x400,
        SEQUENCE_STATE_READ_SUSPEND = 0x0800,
        SEQUENCE_STATE_WRITE_SUSPEND = 0x1000,
        SEQUENCE_STATE_DYNAMIC_SUSPEND = 0x2000,
        /// <summary>
        /// Action values reuse the state bits: START = 1 = WRITE_REQUEST, ABORT = 2 = READ_REQUEST,
        /// SUSPEND = 4 = CYCLIC_STOP_4WRITE. Actions must not be stored in the same variable as
        /// states.
        /// </summary>
        SEQUENCE_ACTION_DO_NOTHING = 0,
        SEQUENCE_ACTION_START = 1,
        SEQUENCE_ACTION_ABORT = 2,
        SEQUENCE_ACTION_SUSPEND = 4,
        SEQUENCE_STATE_CONNECT_SUSPEND = 0x4000,
        SEQUENCE_STATE_NONE = 0x8000,
    }

    [Guid("334611FE-BDEA-4025-ABF1-F4F640BC1A0D")]
    public enum Section
    {
        /// <summary>
        /// SecViews is 0 and None is 5 by position. Unlike MenuLevel, the default value here is
        /// SecViews, not None.
        /// </summary>
        SecViews,
        SecParameters,
        SecFdtParameters,
        SecChannels,
        SecModuls,
        None
    }
    /// <summary>
    /// It is used to define the type of Communication FDT standards or other standard
    /// </summary>
    [Guid("0CBE1DFF-F333-4c3c-B8DD-C00576DD4E15")]
    public enum SupportedFDTVersion
    {				// PRQA S 2217

        /// <summary>
        /// This communication is used is fdt 1.2 version
        /// </summary>
        FDT12 = 1,
        /// <summary>
        /// This communication is used is fdt 1.2 addendum version
        /// </summary>
        FDT12_Addendum = 2,
        /// <summary>
        /// This communication is used is fdt 1.2.1 version
        /// </summary>
        FDT121 = 3,
        FDT11 = 0,
        FDT121SR2 = 4,
    };


    public enum SingleDataAccessType
    {				// PRQA S 2217

        /// <summary>
        /// None is 0, so a default or unset value reads as None.
        /// </summary>
        None = 0,
        Instance_Read = 1,
        Instance_Write = 2,
        Device_Read = 3,
        Device_Write = 4,

    };
}
