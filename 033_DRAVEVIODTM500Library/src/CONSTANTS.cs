/*
 * Holds the fixed names, codes and letters the library shares: six integer codes, single-letter
 * char flags, element and attribute names used in SVD XML, fieldbus parameter and theme keys,
 * registry and schema file locations, and the names of data and variant types. Every member is an
 * internal compile-time constant, so code elsewhere in the assembly gets the value copied into it
 * when it is compiled. Most string members are compared with or joined to text read at run time.
 * Matches are case-sensitive, so the exact spelling and casing of each value is part of the rule a
 * maintainer must keep.
 */
using System;
using System.Linq;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Static class with only const members, so it cannot be instantiated and holds no state that
    /// could change. The six integer codes above (1000, 2000, 3000, 5000, 6000, 8000) are all
    /// distinct, so a value taken from one of them never equals another. Note that ENUM is an int
    /// while CONST_ENUM further down is the string "Enum"; C# names are case-sensitive, so they are
    /// separate members.
    /// </summary>
    internal static class CONSTANTS
    {
        /// <summary>
        /// MAIN-MENU
        /// </summary>
        internal const int MAINMENU = 1000;
        /// <summary>
        /// SUB-MENU
        /// </summary>
        internal const int MENUITEM = 2000;
        /// <summary>
        /// ENUM
        /// </summary>
        internal const int ENUM = 3000;
        /// <summary>
        /// RECORD
        /// </summary>
        internal const int RECORD = 5000;
        /// <summary>
        /// SEQUENCE
        /// </summary>
        internal const int SEQUENCE = 6000;
        /// <summary>
        /// OBJECT
        /// </summary>
        internal const int OBJECT = 8000;

        // char consts
        internal const char CONST_CHAR_R = 'R';         /* Reads data from device */
        /// <summary>
        /// Together with CONST_CHAR_R above, this block holds twelve distinct uppercase letters, so
        /// one char picks out one entry. Being char constants, they compare against a char such as
        /// s[i], not against a one-letter string.
        /// </summary>
        internal const char CONST_CHAR_W = 'W';         /* Writes data to device */
        internal const char CONST_CHAR_S = 'S';         /* Stores data to device */
        internal const char CONST_CHAR_P = 'P';         /* Prints */
        internal const char CONST_CHAR_D = 'D';         /* Downloads parameters to device */
        internal const char CONST_CHAR_M = 'M';         /* Maintenance User Group */
        internal const char CONST_CHAR_O = 'O';         /* Oem User Group */
        internal const char CONST_CHAR_B = 'B';         /* Observer User Group */
        internal const char CONST_CHAR_T = 'T';         /* Operator User Group */
        internal const char CONST_CHAR_E = 'E';         /* Planning Engineer User Group */
        internal const char CONST_CHAR_Z = 'Z';         /* Compact Dataset  Access */
        /// <summary>
        /// Holds the same 'L' as CONSTcHAR_LONG further down, so either name compares equal to the
        /// same character.
        /// </summary>
        internal const char CONST_CHAR_L = 'L';         /*-Swap low bytes with high bytes (little endian conversion) of numbers */


        // string consts

        internal const string CONST_SPACE = " ";

        /*----------------------------------------------------------------------------------
         * SVD schema keys common only
         *----------------------------------------------------------------------------------*/

        /* SVD tool tag names */
        internal const string CONST_GENERAL = "GENERAL";

        /// <summary>
        /// These three names are in mixed case; the default ordinal string comparison in C# is
        /// case-sensitive, so "easysetup" or "EASYSETUP" would not equal them.
        /// </summary>
        internal const string CONST_IDENTIFYOBJECTS = "IdentifyObjects";
        internal const string CONST_EASYSETUP = "EasySetup";
        internal const string CONST_OBSERVEOBJECTS = "ObserveObjects";

        /* type Menus for New Sqites Based SVD Schema */
        internal const string CONST_MENUS = "MENUS";
        /// <summary>
        /// "MENU" is a prefix of both CONST_MENUS and CONST_MENUITEM, so a StartsWith("MENU") test
        /// would accept all three; only an exact comparison tells them apart.
        /// </summary>
        internal const string CONST_MENU = "MENU";
        internal const string CONST_MENUITEM = "MENUITEM";
        internal const string CONST_ROOT = "Root";
        internal const string CONST_SUB = "Sub";

        /// <summary>
        /// Joining two names with this underscore reproduces several constants here: "Fields" + "_"
        /// + "In" gives CONST_FIELDS_IN, and "Value" + "_" + "DataType" gives CONST_VALUEDATATYPE.
        /// </summary>
        internal const string GENERAL_DELIMITOR = "_";
        internal const string CONST_TEXT = "Text";
        internal const string CONST_NAME = "Name";
        internal const string CONST_SVDOBJECTNAME = "SVDObjectName";

        /* type Fields for New Sqites Based SVD Schema */
        internal const string CONST_TYPE = "Type";
        internal const string CONST_IDENTIFIER = "Identifier";


        internal const string CONST_STEPS = "Steps";
        internal const string CONST_MODE = "Mode";
        internal const string CONST_ORDER = "Order";

        /// <summary>
        /// CONST_READSEQUENCE ("ReadSequence") and CONST_READ ("READ") differ in both text and
        /// case, so neither matches where the other is expected; the same holds for the WRITE pair.
        /// </summary>
        internal const string CONST_READSEQUENCE = "ReadSequence";
        internal const string CONST_WRITESEQUENCE = "WriteSequence";
        internal const string CONST_READ = "READ";
        internal const string CONST_WRITE = "WRITE";

        /// <summary>
        /// The plural names are all uppercase, while the singular forms below ("Sequence",
        /// "Records", "Record") are mixed case. "SEQUENCES" and "Sequence" are therefore never
        /// equal, even ignoring the final letter.
        /// </summary>
        internal const string CONST_SEQUENCES = "SEQUENCES";
        internal const string CONST_RECORDS = "RECORDS";

        internal const string CONST_SMALLSEQUENCE = "Sequence";
        internal const string CONST_SEQRECORDS = "Records";
        internal const string CONST_SMALLRECORD = "Record";

        internal const string CONST_DATALENGTH = "DataLength";
        internal const string CONST_FIELDS = "Fields";
        /// <summary>
        /// CONST_DYNARECORD and CONST_DYNASEQUENCE share the "Dyna" prefix but end in the
        /// mixed-case singular words, matching the casing of CONST_SMALLRECORD and
        /// CONST_SMALLSEQUENCE rather than the uppercase plurals.
        /// </summary>
        internal const string CONST_DYNARECORD = "DynaRecord";

        internal const string CONST_DYNASEQUENCE = "DynaSequence";

        /// <summary>
        /// Each of these equals CONST_FIELDS plus GENERAL_DELIMITOR plus "In" or "Out", so the base
        /// name and the suffixed names differ only after the underscore.
        /// </summary>
        internal const string CONST_FIELDS_IN = "Fields_In";
        internal const string CONST_FIELDS_OUT = "Fields_Out";
        internal const string CONST_READREQUEST = "ReadRequest";
        internal const string CONST_WRITEREQUEST = "WriteRequest";

        /// <summary>
        /// These two names differ only in "Byte" versus "Bit", so a check on just the "Offset"
        /// ending cannot tell them apart.
        /// </summary>
        internal const string CONST_BYTEOFFSET = "ByteOffset";
        internal const string CONST_BITOFFSET = "BitOffset";

        /// <summary>
        /// CONST_LH and CONST_HL contain the same two letters in opposite order, so any comparison
        /// must match the exact order.
        /// </summary>
        internal const string CONST_ENDIAN = "Endian";
        internal const string CONST_LH = "LH";
        internal const string CONST_HL = "HL";

        /* type Objects */
        internal const string CONST_DYNAMIC = "DYNAMIC";

        /// <summary>
        /// CONST_OBJECTS is the uppercase plural "OBJECTS"; CONST_OBJECTSMAL is the mixed-case
        /// singular "Object", following the same split as the SEQUENCES and RECORDS names.
        /// </summary>
        internal const string CONST_OBJECTS = "OBJECTS";
        internal const string CONST_OBJECTSMAL = "Object";
        internal const string CONST_DATATYPE = "DataType";
        internal const string CONST_LENGTH = "Length";
        internal const string CONST_FORMAT = "Format";
        internal const string CONST_ENUMREF = "EnumRef";
        internal const string CONST_DEFAULT = "Default";
        internal const string CONST_HELPINDEX = "HelpIndex";
        internal const string CONST_CONVERTOFFSET = "ConvertOffset";
        internal const string CONST_CONVERTFACTOR = "ConvertFactor";
        /// <summary>
        /// CONST_REREAD keeps an inner capital R ("ReRead"), so "Reread" would not match under a
        /// case-sensitive comparison.
        /// </summary>
        internal const string CONST_REREAD = "ReRead";


        /* type ViewProperties */
        internal const string CONST_LABEL = "Label";
        internal const string CONST_UNIT = "Unit";
        internal const string CONST_LIMIT = "Limit";
        internal const string CONST_VALUE = "Value";
        /// <summary>
        /// CONST_VALUEMIN and CONST_VALUEMAX both begin with the text of CONST_VALUE, so a prefix
        /// test on "Value" accepts all three.
        /// </summary>
        internal const string CONST_VALUEMIN = "ValueMin";
        internal const string CONST_VALUEMAX = "ValueMax";
        internal const string CONST_SET = "Set";


        internal const string CONST_MODULS = "MODULS";

        /// <summary>
        /// The names starting with "m_" are all lowercase after the prefix except CONST_MOBJECTTYPE
        /// ("m_ObjectType"), whose capitals must be kept for an exact match.
        /// </summary>
        internal const string CONST_MVALUE = "m_value";

        internal const string CONST_VIEWS = "VIEWS";

        internal const string CONST_CHANNELS = "CHANNELS";
        internal const string CONST_PARAMETERS = "PARAMETERS";
        internal const string CONST_ACCESS = "Access";
        internal const string CONST_FDTAPPLICATIONIDS = "FDTApplicationIDs";
        /// <summary>
        /// Equals CONST_VALUE + GENERAL_DELIMITOR + CONST_DATATYPE, that is "Value" + "_" +
        /// "DataType".
        /// </summary>
        internal const string CONST_VALUEDATATYPE = "Value_DataType";
        internal const string CONST_MSIZE = "m_size";
        internal const string CONST_MPROTECTED = "m_protected";
        internal const string CONST_MPRIVATE = "m_private";
        internal const string CONST_MOBJECTTYPE = "m_ObjectType";
        internal const string CONST_MMANDATORY = "m_mandatory";
        internal const string CONST_MLOCKED = "m_locked";
        internal const string CONST_MINDEX = "m_index";
        /// <summary>
        /// "FDTParameter" has no underscore and differs from CONST_FDT_PARAMETER ("FDT_PARAMETER")
        /// and from CONST_PARAMETERS ("PARAMETERS"), so these three keys never compare equal.
        /// </summary>
        internal const string CONST_FDTPARAMETER = "FDTParameter";
        internal const string CONST_SVDSEQUENCEWRITE = "SVDSequenceWrite";
        internal const string CONST_SVDSEQUENCEREAD = "SVDSequenceRead";
        internal const string CONST_SVDOBJECTSECTION = "SVDObjectSection";
        internal const string CONST_PARAMETER = "Parameter";
        /// <summary>
        /// Generic Consts used across all the protocols
        /// </summary>
        internal const string CONST_FDT_INVALID_BIT = "FDT_INVALID_BIT";
        /// <summary>
        /// Each name ending in "_INV" is its base name plus "_INV", for example "FDT_INVALID_BIT"
        /// and "FDT_INVALID_BIT_INV". A prefix test on the base name therefore also accepts the
        /// _INV form.
        /// </summary>
        internal const string CONST_FDT_INVALID_BIT_INV = "FDT_INVALID_BIT_INV";
        internal const string CONST_FDT_SIMULATION_BIT = "FDT_SIMULATION_BIT";
        internal const string CONST_FDT_SIMULATION_BIT_INV = "FDT_SIMULATION_BIT_INV";
        internal const string CONST_FDT_STATION_ADDRESS = "FDT_STATION_ADDRESS";
        internal const string CONST_FDT_IDENT_NUMBER = "FDT_IDENT_NUMBER";
        internal const string CONST_FDT_SLAVE_USER_DATA = "FDT_SLAVE_USER_DATA";
        internal const string CONST_FDT_OUTPUTS_OFFSET = "FDT_OUTPUTS_OFFSET";
        internal const string CONST_FDT_OUTPUTS_NUMBER = "FDT_OUTPUTS_NUMBER";
        internal const string CONST_FDT_INPUTS_OFFSET = "FDT_INPUTS_OFFSET";
        internal const string CONST_FDT_INPUTS_NUMBER = "FDT_INPUTS_NUMBER";
        /// <summary>
        /// Consts used by Profibus
        /// </summary>
        internal const string CONST_FDT_USER_PRM_DATA = "FDT_USER_PRM_DATA";
        /// <summary>
        /// Like the other fieldbus keys, these are uppercase words joined by underscores and start
        /// with "FDT_". CONST_FDT_SUV_BIT_INV again extends CONST_FDT_SUV_BIT with "_INV".
        /// </summary>
        internal const string CONST_FDT_GROUP_IDENT = "FDT_GROUP_IDENT";
        internal const string CONST_FDT_MAX_TSDR = "FDT_MAX_TSDR";
        internal const string CONST_FDT_MIN_TSDR = "FDT_MIN_TSDR";
        internal const string CONST_FDT_WATCHDOG = "FDT_WATCHDOG";
        internal const string CONST_FDT_STATION_STATUS = "FDT_STATION_STATUS";
        internal const string CONST_FDT_STATION_TYPE = "FDT_STATION_TYPE";
        internal const string CONST_FDT_SI_FLAG = "FDT_SI_FLAG";
        internal const string CONST_FDT_SUV_BIT_INV = "FDT_SUV_BIT_INV";
        internal const string CONST_FDT_SUV_BIT = "FDT_SUV_BIT";
        internal const string CONST_FDT_BAUDRATE = "FDT_BAUDRATE";
        internal const string CONST_FDT_TSL = "FDT_TSL";
        internal const string CONST_FDT_TQUI = "FDT_TQUI";
        internal const string CONST_FDT_TSET = "FDT_TSET";
        internal const string CONST_FDT_TTR = "FDT_TTR";
        internal const string CONST_FDT_DELTA_TTR = "FDT_DELTA_TTR";
        internal const string CONST_FDT_WDRATIO = "FDT_WDRATIO";
        internal const string CONST_FDT_GAP_UPDATE = "FDT_GAP_UPDATE";
        internal const string CONST_FDT_HSA = "FDT_HSA";
        internal const string CONST_FDT_MAX_RETRY_LIMIT = "FDT_MAX_RETRY_LIMIT";
        internal const string CONST_FDT_ERROR_ACTION_FLAG = "FDT_ERROR_ACTION_FLAG";
        internal const string CONST_FDT_MIN_SLAVE_INTERVAL = "FDT_MIN_SLAVE_INTERVAL";
        internal const string CONST_FDT_POLL_TIMEOUT = "FDT_POLL_TIMEOUT";
        internal const string CONST_FDT_DATA_CONTROL_TIME = "FDT_DATA_CONTROL_TIME";
        /// <summary>
        /// Consts used by ControlNet
        /// </summary>
        internal const string CONST_FDT_MASTER_CLASS2_NAME = "FDT_MASTER_CLASS2_NAME";
        /// <summary>
        /// CONST_FDT_MODULE_ID, CONST_FDT_MODULE_REF and the other module keys all share the
        /// "FDT_MODULE_" prefix, so only the full string separates them.
        /// </summary>
        internal const string CONST_FDT_MASTER_USER_DATA = "FDT_MASTER_USER_DATA";
        internal const string CONST_FDT_MODULE_ID = "FDT_MODULE_ID";
        internal const string CONST_FDT_MODULE_REF = "FDT_MODULE_REF";
        internal const string CONST_FDT_MODULE_TYPE_NAME = "FDT_MODULE_TYPE_NAME";
        internal const string CONST_FDT_MODULE_CFG_DATA = "FDT_MODULE_CFG_DATA";
        internal const string CONST_FDT_MODULE_SLOT = "FDT_MODULE_SLOT";
        /// <summary>
        /// Consts used by Ethernet
        /// </summary>
        internal const string CONST_FDT_INPUT_SIGNAL = "FDT_INPUT_SIGNAL";
        internal const string CONST_FDT_OUTPUT_SIGNAL = "FDT_OUTPUT_SIGNAL";
        internal const string CONST_FDT_PARAMETER = "FDT_PARAMETER";
        /// <summary>
        /// Consts used by Devicenet
        /// </summary>
        internal const string CONST_FDT_CHANNELNUMBER = "FDT_CHANNELNUMBER";
        internal const string CONST_FDT_ADJUSTSETVALUE = "FDT_ADJUSTSETVALUE";
        /// <summary>
        /// Themes
        /// </summary>
        internal const string CONST_FDT_ASSETMANAGEMENT = "FDT_ASSETMANAGEMENT";
        internal const string CONST_FDT_AUDITTRAIL = "FDT_AUDITTRAIL";
        internal const string CONST_FDT_CALIBRATION = "FDT_CALIBRATION";
        internal const string CONST_FDT_CONFIGURATION = "FDT_CONFIGURATION";
        internal const string CONST_FDT_DIAGNOSIS = "FDT_DIAGNOSIS";
        internal const string CONST_FDT_FORCE = "FDT_FORCE";
        internal const string CONST_FDT_IDENTIFY = "FDT_IDENTIFY";
        internal const string CONST_FDT_MAINOPERATION = "FDT_MAINOPERATION";
        internal const string CONST_FDT_MANAGEMENT = "FDT_MANAGEMENT";
        internal const string CONST_FDT_NETWORKMANAGEMENT = "FDT_NETWORKMANAGEMENT";
        internal const string CONST_FDT_OBSERVE = "FDT_OBSERVE";
        internal const string CONST_FDT_OFFLINECOMPARE = "FDT_OFFLINECOMPARE";
        internal const string CONST_FDT_OFFLINEPARAMETERIZE = "FDT_OFFLINEPARAMETERIZE";
        internal const string CONST_FDT_ONLINEPARAMETERIZE = "FDT_ONLINEPARAMETERIZE";
        internal const string CONST_FDT_ONLINECOMPARE = "FDT_ONLINECOMPARE";

        /// <summary>
        /// Equals AMPAMP + "OEMServiceState" + AMPAMP. Wrapping the name in "&amp;&amp;" on both
        /// sides keeps it distinct from the plain word.
        /// </summary>
        internal const string NAMEOEMSERVICESTATE = "&&OEMServiceState&&";
        internal const string AMPAMP = "&&";

        // CONSTCHAR consts
        internal const char CONSTCHAR_SPACE = ' ';         /* Space character */
        /// <summary>
        /// This block repeats letters from the CONST_CHAR_ group: 'R', 'W', 'S', 'P', 'D', 'M',
        /// 'O', 'B', 'T', 'E' and 'Z' each appear under both names and compare equal.
        /// CONSTCHAR_SPACE is a char, while CONST_SPACE is a string, so they are not
        /// interchangeable without conversion.
        /// </summary>
        internal const char CONSTCHAR_READ = 'R';          /* Reads data from device */
        internal const char CONSTCHAR_WRITE = 'W';         /* Writes data to device */
        internal const char CONSTCHAR_SAVE = 'S';         /* Stores data to device */
        internal const char CONSTCHAR_PRINT = 'P';        /* Prints */
        internal const char CONSTCHAR_PARAMETERIZE = 'D';       /* Downloads parameters to device */
        /// <summary>
        /// The lowercase c in CONSTcHAR_LONG is part of the name and must be written as shown. Its
        /// value 'L' is the same as CONST_CHAR_L.
        /// </summary>
        internal const char CONSTcHAR_LONG = 'L';          /* Used to convert big endien to little endien and vice verse, i.e reverse byte order */
        internal const char CONSTCHAR_MAINTENECE = 'M';    /* Maintenance User Group */
        internal const char CONSTCHAR_OEM = 'O';           /* Oem User Group */
        internal const char CONSTCHAR_OBSERVER = 'B';      /* Observer User Group */
        internal const char CONSTCHAR_OPERATOR = 'T';      /* Operator User Group */
        internal const char CONSTCHAR_PLANNINGENGG = 'E';   /* Planning Engineer User Group */
        internal const char CONSTCHAR_COMPDATASET = 'Z';    /* Compact Dataset */

        /* Interface Parent */
        internal const string CONST_INTERFACEPARENT_SETADDRESSSUPPORT = "InterfaceParent_SetAddressSupport";
        /// <summary>
        /// Several of these names equal CONST_INTERFACEPARENT plus "_" plus a suffix, for example
        /// "InterfaceParent" + "_" + "MaxPDULength". The InterfaceChild names follow the same
        /// pattern.
        /// </summary>
        internal const string CONST_INTERFACEPARENT = "InterfaceParent";
        internal const string CONST_COM_DPV1 = "COM_DPV1";
        internal const string CONST_ENABLEBEEP = "EnableBeep";
        internal const string CONST_SVDLANGUAGEVERSION = "SVDLanguageVersion";
        internal const string CONST_DEFAULTCOUNTRYCODE = "DefaultCountryCode";
        internal const string CONST_INTERFACECHILD_MAXCONNECT = "InterfaceChild_MaxConnect";
        internal const string CONST_INTERFACECHILD_NAME = "InterfaceChild_Name";
        internal const string CONST_INTERFACEPARENT_MAXPDULENGTH = "InterfaceParent_MaxPDULength";
        internal const string CONST_INTERFACEPARENT_SENDTIMEOUT = "InterfaceParent_SendTimeOut";
        internal const string CONST_INTERFACEPARENT_SUPPORTEDBAUDRATES = "InterfaceParent_SupportedBaudrates";

        // registery related consts
        internal const string DTM500SUBKEY = @"Software\DRAVEVIO\DRAVEVIO DTM500";
        /// <summary>
        /// Verbatim @ strings keep the backslashes literally. DTM500SUBKEY is a registry subkey
        /// path, and DTM500INSTALLPATH is the value name read under that subkey.
        /// </summary>
        internal const string DTM500INSTALLPATH = @"InstalledPath";
        /// <summary>
        /// Ends with a backslash, so appending DTM500SVDSCHEMAFILE directly gives
        /// "XML\SVD-Xml\SVDSchema.xsd" with no extra separator needed.
        /// </summary>
        internal const string DTM500SVDSCHEMAPATH = @"XML\SVD-Xml\";
        internal const string DTM500SVDSCHEMAFILE = "SVDSchema.xsd";
        /// <summary>
        /// "SVD-XMLSchema.xsd" is a different string from DTM500SVDSCHEMAFILE ("SVDSchema.xsd"), so
        /// the two cannot substitute for each other.
        /// </summary>
        internal const string SCHEMAFILENAMESPACE = "SVD-XMLSchema.xsd";
        internal const string SVDNAMESPACE = "SVD";
        /// <summary>
        /// Has the form of an XPath descendant step with the "SVD" prefix of SVDNAMESPACE. For
        /// example, "//SVD:" + CONST_MENUS gives "//SVD:MENUS", which in XPath selects every MENUS
        /// element in that namespace anywhere in the document. The prefix must be bound to a
        /// namespace before such a query can run.
        /// </summary>
        internal const string XMLTAG_SVDNAMESPCAE = "//SVD:";

        // FDTDataType 
        internal const string XML_FdtDataType_Id_binary = "binary";
        /// <summary>
        /// These data-type ids are all lowercase except the inner capital of "hexString". They are
        /// separate from the capitalised format names below.
        /// </summary>
        internal const string XML_FdtDataType_Id_byte = "byte";
        internal const string XML_FdtDataType_Id_int = "int";
        internal const string XML_FdtDataType_Id_unsigned = "unsigned";
        internal const string XML_FdtDataType_Id_hexString = "hexString";

        internal const string CONST_BIN = "Bin";
        internal const string CONST_DEC = "Dec";
        internal const string CONST_ENUM = "Enum";
        internal const string CONST_HEX = "Hex";
        internal const string CONST_STRING = "String";
        internal const string CONST_BCD = "BCD";
        internal const string CONST_BOOLEAN = "Boolean";
        internal const string CONST_FLOAT = "Float";
        internal const string CONST_HARTDATE = "HartDate";
        /// <summary>
        /// CONST_INT ("Int") and XML_FdtDataType_Id_int ("int") differ only in case, so a
        /// case-sensitive comparison keeps them apart.
        /// </summary>
        internal const string CONST_INT = "Int";
        internal const string CONST_OCTETS = "Octets";
        internal const string CONST_PCA = "PCA";
        internal const string CONST_UINT = "UInt";
        internal const string CONST_DOUBLE = "Double";


        /// <summary>
        /// These hold the names of OLE Automation VARTYPE members as text, not their numeric codes,
        /// so they match strings such as "VT_I4" and not integer variant types.
        /// </summary>
        internal const string VTTYPES_VT_BOOL = "VT_BOOL";
        internal const string VTTYPES_VT_BSTR = "VT_BSTR";
        internal const string VTTYPES_VT_I1 = "VT_I1";
        internal const string VTTYPES_VT_I2 = "VT_I2";
        internal const string VTTYPES_VT_I4 = "VT_I4";
        internal const string VTTYPES_VT_UI1 = "VT_UI1";
        internal const string VTTYPES_VT_UI2 = "VT_UI2";
        internal const string VTTYPES_VT_UI4 = "VT_UI4";
    }
}
