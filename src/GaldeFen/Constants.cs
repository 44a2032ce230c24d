/*
 * Collects the library's fixed values in one sealed class whose members are all internal const
 * fields. These cover view and help identifiers, file, folder and search-pattern names, FDT
 * function and applet function tokens, and operation-phase names. They also cover schema file
 * names and the x-schema namespace strings built from them, namespace prefixes, XML attribute and
 * element names, data type identifiers, attribute values, result codes, component category GUID
 * strings and project variable names. Each const is a compile-time value, so any code that reads
 * one gets the literal compiled into it, and an edit here takes effect there only after that code
 * is rebuilt. Members are read through the type name, with no instance. The only values computed
 * from other members are the namespace strings, which the compiler joins from a fixed prefix and a
 * schema file name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GaldeFen
{
    /// <summary>
    /// This class is to save the constants which is used in this library.
    /// </summary>
    sealed class Constants
    {
        #region Constants - Main Information

        /// <summary>
        /// Current FDTManager Version. 
        /// This definition has to be changed regarding the Library Version-Control-Directions.
        /// </summary>
        internal const string DTM_LIBRARY_VERSION = "5.0.17.25";   // Big changed: not compatible --> most left; middle right: download; most right: internal
                                                                                 // +1 etc. if something has been changed
        /// <summary>
        ///  Date when this version was created. DO NOT FORGET TO CHANGE THIS.
        /// </summary>
        internal const string DTM_LIBRARY_DATE = "2011-03-18";

        #endregion Constants - Main Information

        #region Constants - Name of views that are used in MDIParent.

        /// <summary>
        /// Name of the mainoperation view.
        /// If you change the name or add a new name, you have to change them in DTGEdit.
        /// </summary>
        internal const string MAIN_OPERATION_VIEW = "GaldeFen.MDIView";

        /// <summary>
        /// Name of the identify view. You should not change this name, because FDTDTMHost uses this constant.
        /// </summary>        
        internal const string IDENTIFY_VIEW = "DRAVEVIO.DTM500.Library.DTGIdentify";

        /// <summary>
        /// Name of the easysetup view. You should not change this name, because FDTDTMHost uses this constant.
        /// </summary> 
        internal const string EASY_SETUP_VIEW = "GaldeFen.EasySetup";

        /// <summary>
        /// Name of the print view. You should not change this name, because FDTDTMHost uses this constant.        
        /// </summary>
        internal const string PRINT_VIEW = "DRAVEVIO.DTM500.Library.DTMPrintView";

        /// <summary>
        /// Name of the about view. You should not change this name, because FDTDTMHost uses this constant.
        /// </summary>
        internal const string ABOUT_VIEW = "DRAVEVIO.DTM500.Library.DTGAbout";

        #endregion Constants - Name of views that are used in MDIParent.

        #region Constants - HelpId

        /// <summary>
        /// HelpId of MDI
        /// </summary>
        internal const string MDI_HELPID = "MDI_HELPID";

        /// <summary>
        /// HelpId of EasySetup
        /// </summary>
        internal const string EASY_SETUP_HELPID = "EASY_SETUP_HELPID";

        /// <summary>
        /// HelpId of Configure Modules in Profibus DPV1
        /// </summary>
        internal const string PROFIBUS_CONFIGURE_MODULES_HELPID = "PROFIBUS_CONFIGURE_MODULES_HELPID";

        #endregion Constants - HelpId

        #region Constants - Informationen about Device Information

        #region Constants - Definitions concerning the devices located in the XML-DeviceCatalogue

        /// <summary>
        /// Object that contains all necessary data for starting DTMs (Better would be an array, because you can access all data faster).
        /// </summary>
        internal const string NAME_DEVICECATALOGUE_XML = "DEVICECATALOGUE.XML";

        #endregion Constants - Definitions concerning the devices located in the XML-DeviceCatalogue

        /// <summary>
        /// Name of DTMs Icon file - Icon when the device is not identified.
        /// </summary>
        internal const string NAME_DEVICEDEFAULT_ICON = "DTM.ICO";
        
        /// <summary>
        /// Name of DTMs Icon file - If the device is identified.
        /// </summary>
        internal const string NAME_DEVICE_ICON = "dev.ico";

        /// <summary>
        /// Icon file name kept beside the identified and unidentified device icons. Its value is
        /// lower case like dev.ico, while the default icon name is upper case. Windows file lookups
        /// ignore case by default, so the difference matters only where these names are compared as
        /// strings with an ordinal, case-sensitive comparison.
        /// </summary>
        internal const string NAME_DEVICEDIAG_ICON = "devdiag.ico";    

        #endregion Constants - Informationen about Device Information

        #region Constants - General Path of files

        /// <summary>
        /// Path to the trace folder, where the trace file is generated
        /// </summary>
        internal const string FDT_TRACE_PATH = @"XML\FDT-TRACE";

        /// <summary>
        /// Name of the FDT-Driver Path
        /// </summary>
        internal const string NAME_FDTMANAGERPATH = @"\Library\FDT\";

        /// <summary>
        /// Name of the FDT-Information file
        /// </summary>
        internal const string NAME_DEVICETYPEINFOPATH = @"\XML\FDT\";

        /// <summary>
        /// Verbatim string, so each backslash is a literal separator. Unlike
        /// NAME_DEVICETYPEINFOPATH it has no leading backslash, and unlike FDT_TRACE_PATH it ends
        /// in one. A base folder ending in a separator, then this value, then a file name gives
        /// base\XML\SVD-XML\file with no extra separator needed; joined to a base without a
        /// trailing backslash, the folder names would run together.
        /// </summary>
        internal const string NAME_SVDPATH = @"XML\SVD-XML\";
        /// <summary>
        /// Name of the installed path
        /// </summary>
        internal const string NAME_DEVICETYPEINFO_INSTALLED_PATH = @"$InstalledPath$\";

        /// <summary>
        /// Name of the Device Type Information file
        /// </summary>
        internal const string NAME_DEVICETYPEINFO_SEARCH_PATTERN = @"*Information.xml";


        /// <summary>
        /// A bare token kept among the path constants. It holds no separator or wildcard, so it is
        /// not itself a path or a search pattern, and matches against it are exact unless the
        /// caller picks a case-insensitive comparison.
        /// </summary>
        internal const string NAME_NOLOCK="noLock";

        #endregion Constants - General Path of files

        #region Constants - Constants for Resource File

        /// <summary>
        /// Name of the resources folder
        /// </summary>
        internal const string RESOURCE_FOLDERNAME = "Resources";

        /// <summary>
        /// Namespace of the resource manager
        /// </summary>
        internal const string RESOURCE_NAMESPACE = "ResourceNameSpace";

        /// <summary>
        /// Extension of the resources file
        /// </summary>
        internal const string RESOURCE_FILEEXTENSION = "resources";

        /// <summary>
        /// First of four key strings kept in the resource region. Each value is a single word with
        /// no separator or prefix, so a case-sensitive lookup needs the exact casing shown, for
        /// example VendorId rather than vendorId.
        /// </summary>
        internal const string VENDOR_ID                 = "VendorId";
        /// <summary>
        /// Paired with VENDOR_ID; the two values differ only in their first word, VendorId against
        /// DeviceId.
        /// </summary>
        internal const string DEVICE_ID                 = "DeviceId";
        /// <summary>
        /// Software release key. Its value SWRelease and the hardware key HWRelease on the next
        /// line differ only in their first letter.
        /// </summary>
        internal const string SW_RELEASE                = "SWRelease";
        /// <summary>
        /// Last of the four keys. All four are const strings, so a caller can use them as case
        /// labels in a switch over key names.
        /// </summary>
        internal const string HW_RELEASE                = "HWRelease";

        #endregion Constants - Constants for Resource File

        #region Constants - Constants for Data Source

        /// <summary>
        /// Declared as short, so a comparison with an int variable widens this value implicitly.
        /// Zero is assigned to neither data source, so a zero-initialised short field matches
        /// neither this constant nor DATASOURCE_DEVICE.
        /// </summary>
        internal const short DATASOURCE_DATABASE = 1;	//!< Data is taken from database
        /// <summary>
        /// Distinct in value from DATASOURCE_DATABASE, so a switch on a short data-source field can
        /// list both as cases without a duplicate-label error.
        /// </summary>
        internal const short DATASOURCE_DEVICE = 2;	//!< Data is taken from device

        #endregion Constants - Constants for Data Source

        #region Constants - Constants for Receive Function State Notification
        /// <summary> Polling Interval of Receive Function State Notification
        /// </summary>
        internal const int TIMER_FUNCTION_CHANGED_INTERVAL = 1000;
        /// <summary> Polling Interval of Receive Function State Notification
        /// </summary>
        internal const int TIMER_UPDATE_FUNCTION_LIST_INTERVAL = 1500;
        #endregion Constants - Constants for Receive Function State Notification
        
        #region Constants - Constants for Functionname
        /// <summary>
        /// Functionname of commisioning.fdtAdjustSetValue
        /// </summary> 
        internal const string name_FDTAdjustSetValue        = "fdtAdjustSetValue";
        /// <summary>
        /// Functionname of commisioning.fdtAssetManagement
        /// </summary> 
        internal const string name_FDTAssetManagement        = "fdtAssetManagement";
        /// <summary>
        /// Functionname of commisioning.fdtAuditTrail
        /// </summary> 
        internal const string name_FDTAuditTrail             = "fdtAuditTrail";
        
        /// <summary>
        /// Functionname of commisioning.fdtConfiguration
        /// </summary> 
        internal const string name_FDTConfiguration          = "fdtConfiguration";
        /// <summary>
        /// Functionname of commisioning.fdtDiagnosis
        /// </summary> 
        internal const string name_FDTDiagnosis              = "fdtDiagnosis";
        /// <summary>
        /// Functionname of commisioning.fdtForce
        /// </summary> 
        internal const string name_FDTForce                  = "fdtForce";
        /// <summary>
        /// Functionname of commisioning.fdtManagement
        /// </summary> 
        internal const string name_FDTManagement             = "fdtManagement";
        /// <summary>
        /// Functionname of commisioning.fdtObserve
        /// </summary> 
        internal const string name_FDTObserve                = "fdtObserve";
        /// <summary>
        /// Functionname of commisioning.fdtOfflineCompare
        /// </summary> 
        internal const string name_FDTOfflineCompare         = "fdtOfflineCompare";
        /// <summary>
        /// Functionname of commisioning.fdtOfflineParameterize
        /// </summary> 
        internal const string name_FDTOfflineParameterize    = "fdtOfflineParameterize";
        /// <summary>
        /// Functionname of commisioning.fdtOnlineCompare
        /// </summary> 
        internal const string name_FDTOnlineCompare          = "fdtOnlineCompare";

        /// <summary>
        /// Functionname of commisioning.fdtOnlineParameterize
        /// </summary> 
        internal const string name_FDTOnlineParameterize     = "fdtOnlineParameterize";
        /// <summary>
        /// Functionname of commisioning.fdtIdentify
        /// </summary> 
        internal const string name_FDTIdentify               = "fdtIdentify";
        /// <summary>
        /// Functionname of commisioning.fdtCalibration
        /// </summary> 
        internal const string name_FDTCalibration           = "fdtCalibration";
        /// <summary>
        /// Functionname of engineering.fdtMainOperation  (main operation view)
        /// </summary> 
        internal const string name_FDTMainOperation           = "fdtMainOperation";
        /// <summary>
        /// Functionname of engineering.fdtNetworkManagement (MDI view)
        /// </summary> 
        internal const string name_FDTNetworkManagement           = "fdtNetworkManagement";

        #endregion Constants - Constants for Functionname

        #region Constants - Constants for NameAttribute of Applet Function
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_Connect                   = "CONNECT";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_DisConnect                = "DISCONNECT";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_fncCloseForm    = "FNCCLOSEFORM";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_fncForceSequence            = "FNCFORCESEQUENCE";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_fncStartForm        = "FNCSTARTFORM";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_fncStartView      = "STARTVIEW";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_LoadFromDataBase              = "LOADFROMDATABASE";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_LoadFromDevice                = "LOADFROMDEVICE";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_SaveToDataBase                = "SAVETODATABASE";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_SaveToDevice                  = "SAVETODEVICE";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_StartSequence             = "STARTSEQUENCE";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_fncStartControl = "FNCSTARTCONTROL";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_fncConfigureModules = "FNCCONFIGUREMODULES";
        /// <summary>
        /// Name attribute of Navigator Applet Function
        /// </summary>
        internal const string NameAppletFunction_DirectSaveToDevice="DIRECT_SAVETODEVICE";
        /// <summary>
        /// Counterpart of NameAppletFunction_DirectSaveToDevice. Both values put an underscore
        /// after DIRECT, while the plain load and save tokens above have none, so
        /// DIRECT_LOADFROMDEVICE and LOADFROMDEVICE never compare equal.
        /// </summary>
        internal const string NameAppletFunction_DirectLoadfromDevice="DIRECT_LOADFROMDEVICE";
        /// <summary>
        /// The value is READFROMCSERVER, not a word taken from the constant name, so a lookup
        /// through this constant matches only that token. A text search for the value will not find
        /// the constant name, and a search for the name will not find the value.
        /// </summary>
        internal const string NameAppletFunction_HardwareIdentification ="READFROMCSERVER";
        /// <summary>
        /// The value FNCSTARTEASYSETUPCONTROL begins with the same FNCSTART stem as FNCSTARTFORM
        /// and FNCSTARTCONTROL above. Matching on that prefix would catch all three; exact
        /// comparison keeps them apart.
        /// </summary>
        internal const string NameAppletFunction_fncEasySetup = "FNCSTARTEASYSETUPCONTROL";


        #endregion Constants - Constants for NameAttribute of Applet Function


        #region Constants - Constants for FDT Phase
        /// <summary>
        /// DTM_PHASE_COMMISSIONING
        /// </summary>
        internal const string NAME_FDT_COMMISSIONING="commissioning";
        /// <summary>
        /// DTM_PHASE_ENGINEERING
        /// </summary>
        internal const string NAME_FDT_ENGINEERING="engineering";
        /// <summary>
        /// DTM_PHASE_RUNTIME
        /// </summary>
        internal const string NAME_FDT_RUNTIME="runtime";
        /// <summary>
        /// DTM_PHASE_NOTSUPPORTED
        /// </summary>
        internal const string NAME_FDT_NOTSUPPORTED="notSupported";
        #endregion Constants - Constants for FDT Phase

        #region Constants - FDT Schema Name

        /// <summary>
        /// Token for Schema begin
        /// </summary>
        internal const string name_xschema                                     = "x-schema";
        /// <summary>
        /// Token for xmlns
        /// </summary>
        internal const string name_XMLNS                                       = "xmlns";

        /// <summary>
        /// Schema file for application ids. Both name_XMLNS_APPID and name_XMLNS_FDTAPPID below are
        /// built from this one file name, so editing it changes both.
        /// </summary>
        internal const string name_SCHEMA_FILE_APPID                           = "FDTApplicationIdSchema.xml";
        internal const string name_SCHEMA_FILE_ENVR                            = "DTMEnvironmentSchema.xml";
        internal const string name_SCHEMA_FILE_DTMI                            = "DTMInitSchema.xml";
        /// <summary>
        /// Each schema file constant here is a bare file name without a folder, and most end in
        /// .xml. A namespace string below is derived from most of them by putting x-schema and a
        /// colon in front.
        /// </summary>
        internal const string name_SCHEMA_FILE_DTMINFO                         = "DTMInformationSchema.xml";
        internal const string name_SCHEMA_FILE_DTMPARA                         = "DTMParameterSchema.xml";
        internal const string name_SCHEMA_FILE_FDT                             = "FDTDataTypesSchema.xml";
        /// <summary>
        /// Its derived namespace constant is name_XMLNS_FDTPBCHANNEL, which the compiler resolves
        /// to x-schema:FDTProfibusChannelParameterSchema.xml.
        /// </summary>
        internal const string name_SCHEMA_FILE_FDTPBCHANNEL                    = "FDTProfibusChannelParameterSchema.xml";
        internal const string name_SCHEMA_FILE_FUNC                            = "DTMFunctionsSchema.xml";
        internal const string name_SCHEMA_FILE_FUNC_CALL                       = "DTMFunctionCallSchema.xml";
        internal const string name_SCHEMA_FILE_OPS                             = "FDTOperationPhaseSchema.xml";
        internal const string name_SCHEMA_FILE_USER                            = "FDTUserInformationSchema.xml";
        internal const string name_SCHEMA_FILE_USER_MSG                        = "FDTUserMessageSchema.xml";
        internal const string name_SCHEMA_FILE_ONLINE_COMPARE                  = "DTMOnlineCompareSchema.xml";
        internal const string name_SCHEMA_FILE_DEVICE_STATUS                   = "DTMDeviceStatusSchema.xml";
        internal const string name_SCHEMA_FILE_DTM_ITEM_LIST                   = "DTMItemListSchema.xml";
        internal const string name_SCHEMA_FILE_DTM_STATE                       = "DTMStateSchema.xml";
        internal const string name_SCHEMA_FILE_DTM_AUDIT_TRAIL                 = "DTMAuditTrailSchema.xml";
        internal const string name_SCHEMA_FILE_DTM_SYSTEM_GUI_LABEL            = "DTMSystemGuiLabelSchema.xml";
        internal const string name_SCHEMA_FILE_DTM_DOCUMENTATION               = "DTMDocumentationSchema.xml";
        /// <summary>
        /// Unlike most entries in this group, this file name has no extension, and the namespace
        /// built from it has none either: it resolves to x-schema:FDTHARTDeviceTypeIdentSchema.
        /// </summary>
        internal const string name_SCHEMA_FILE_FDT_HART_DEVICETYPE_IDENT       = "FDTHARTDeviceTypeIdentSchema";
        internal const string name_SCHEMA_FILE_FDT_HART_IDENT                  = "FDTHARTIdentSchema";
        /// <summary>
        /// Also without an extension, so name_XMLNS_DTM_IDENT resolves to exactly
        /// x-schema:DTMIdentSchema.
        /// </summary>
        internal const string name_SCHEMA_FILE_DTM_IDENT                       = "DTMIdentSchema";
        /// <summary>
        /// Ends in .xsd, while the other schema names end in .xml or have no extension, so a search
        /// pattern such as *.xml would not match this file.
        /// </summary>
        internal const string name_SCHEMA_FILE_DTM_EXPORT                      = "DTMExportSchema.xsd";
		/// <summary>
		/// Indented with tabs instead of spaces, which has no effect; the value feeds
		/// name_XMLNS_FDTHART below.
		/// </summary>
		internal const string name_SCHEMA_FILE_FDTHART						   = "FDTHARTCommunicationSchema.xml";

        /// <summary>
        /// The compiler joins the literal x-schema and colon with the file name, giving the single
        /// constant x-schema:FDTApplicationIdSchema.xml. The prefix here repeats name_xschema plus
        /// a colon as literal text instead of referencing it, so changing name_xschema alone leaves
        /// every namespace string in this group unchanged.
        /// </summary>
        internal const string name_XMLNS_APPID                                 = "x-schema:" + name_SCHEMA_FILE_APPID;
        internal const string name_XMLNS_DTMENVR                               = "x-schema:" + name_SCHEMA_FILE_ENVR;
        internal const string name_XMLNS_DTMI                                  = "x-schema:" + name_SCHEMA_FILE_DTMI;
        internal const string name_XMLNS_DTMINFO                               = "x-schema:" + name_SCHEMA_FILE_DTMINFO;
        internal const string name_XMLNS_DTMPARA                               = "x-schema:" + name_SCHEMA_FILE_DTMPARA;
        internal const string name_XMLNS_FDT                                   = "x-schema:" + name_SCHEMA_FILE_FDT;
        /// <summary>
        /// Built from the same file constant as name_XMLNS_APPID, so the two constants hold
        /// identical strings and any comparison treats them as the same namespace.
        /// </summary>
        internal const string name_XMLNS_FDTAPPID                              = "x-schema:" + name_SCHEMA_FILE_APPID;
        internal const string name_XMLNS_FDTPBCHANNEL                          = "x-schema:" + name_SCHEMA_FILE_FDTPBCHANNEL;
        internal const string name_XMLNS_FUNC                                  = "x-schema:" + name_SCHEMA_FILE_FUNC;
        internal const string name_XMLNS_FUNC_CALL                             = "x-schema:" + name_SCHEMA_FILE_FUNC_CALL;
        internal const string name_XMLNS_OPS                                   = "x-schema:" + name_SCHEMA_FILE_OPS;
        internal const string name_XMLNS_USER                                  = "x-schema:" + name_SCHEMA_FILE_USER;
        /// <summary>
        /// Resolves to x-schema:FDTUserMessageSchema.xml. Because both parts are const, the joined
        /// value can go wherever C# requires a constant, such as a case label or an attribute
        /// argument.
        /// </summary>
        internal const string name_XMLNS_USER_MSG                              = "x-schema:" + name_SCHEMA_FILE_USER_MSG;
        internal const string name_XMLNS_ONLINE_COMPARE                        = "x-schema:" + name_SCHEMA_FILE_ONLINE_COMPARE;
        internal const string name_XMLNS_DEVICE_STATUS                         = "x-schema:" + name_SCHEMA_FILE_DEVICE_STATUS;
        internal const string name_XMLNS_DTM_ITEM_LIST                         = "x-schema:" + name_SCHEMA_FILE_DTM_ITEM_LIST;
        internal const string name_XMLNS_DTM_STATE                             = "x-schema:" + name_SCHEMA_FILE_DTM_STATE;
        internal const string name_XMLNS_DTM_AUDIT_TRAIL                       = "x-schema:" + name_SCHEMA_FILE_DTM_AUDIT_TRAIL;
        internal const string name_XMLNS_DTM_SYSTEM_GUI_LABEL                  = "x-schema:" + name_SCHEMA_FILE_DTM_SYSTEM_GUI_LABEL;
        internal const string name_XMLNS_DTM_DOCUMENTATION                     = "x-schema:" + name_SCHEMA_FILE_DTM_DOCUMENTATION;
        /// <summary>
        /// Resolves to x-schema:FDTHARTDeviceTypeIdentSchema with no extension, because its file
        /// constant has none.
        /// </summary>
        internal const string name_XMLNS_FDT_HART_DEVICETYPE_IDENT             = "x-schema:" + name_SCHEMA_FILE_FDT_HART_DEVICETYPE_IDENT;
        internal const string name_XMLNS_FDT_HART_IDENT                        = "x-schema:" + name_SCHEMA_FILE_FDT_HART_IDENT;
        internal const string name_XMLNS_DTM_IDENT                             = "x-schema:" + name_SCHEMA_FILE_DTM_IDENT;
		/// <summary>
		/// Resolves to x-schema:FDTHARTCommunicationSchema.xml; it is tab-indented like its file
		/// constant above.
		/// </summary>
		internal const string name_XMLNS_FDTHART							   = "x-schema:" + name_SCHEMA_FILE_FDTHART;

        #endregion Constants - FDT Schema Name

        #region Constants - FDT Schema Namespace Prefixes

        /// <summary>
        /// XML prefixes are case-sensitive, and this group mixes casing. Most are lower case or
        /// lower camel case, but DevId, SystemGuiLabel and DTMExportSchema start with a capital, so
        /// each must be used exactly as written.
        /// </summary>
        internal const string prefix_XMLNS_APPID                               = "appId"; 
        internal const string prefix_XMLNS_DTMENVR                             = "dtmenv";
        /// <summary>
        /// Starts with a capital letter, unlike most prefixes here, so devid would be a different
        /// prefix.
        /// </summary>
        internal const string prefix_XMLNS_DEVID                               = "DevId";
        internal const string prefix_XMLNS_DTMI                                = "dtmi"; 
        internal const string prefix_XMLNS_HART_IDENT                          = "hartident";
        internal const string prefix_XMLNS_PROFIBUS_IDENT                      = "profibusident";
        internal const string prefix_XMLNS_DTMIDENT                            = "dtmident";
        internal const string prefix_XMLNS_DTMINFO                             = "dtminfo";
        internal const string prefix_XMLNS_DTMPARA                             = "dtmpara";
        /// <summary>
        /// The qualified attribute and element names further down contain fdt and a colon as
        /// literal text instead of referencing this constant. Changing this value alone would leave
        /// names such as fdt:id and fdt:DtmVariable on the old prefix.
        /// </summary>
        internal const string prefix_XMLNS_FDT                                 = "fdt";
        /// <summary>
        /// Matches the prefix written into name_XML_ELEM_fdt_FrameVersion, whose value is
        /// fdtvers:FDTVersion, so the two must change together.
        /// </summary>
        internal const string prefix_XMLNS_FDTVERS                             = "fdtvers"; 
        /// <summary>
        /// Differs from prefix_XMLNS_APPID only by the leading fdt. The namespace strings
        /// name_XMLNS_APPID and name_XMLNS_FDTAPPID are equal, though.
        /// </summary>
        internal const string prefix_XMLNS_FDTAPPID                            = "fdtappId";
        internal const string prefix_XMLNS_FDTHART                             = "fdthart";
        internal const string prefix_XMLNS_FDTHARTCHANNEL                      = "fdthartchannel";
        internal const string prefix_XMLNS_FDTHARTDEVICE                       = "fdthartdevice";
        internal const string prefix_XMLNS_FDTPBCHANNEL                        = "fdtpbchannel";
        internal const string prefix_XMLNS_FDTPROFIDEVICE                      = "fdtprofidevice";
        /// <summary>
        /// Matches the prefix inside name_XML_ATTR_func_functionId, which is fixed there as the
        /// literal func:functionId.
        /// </summary>
        internal const string prefix_XMLNS_FUNC                                = "func";
        /// <summary>
        /// Matches the prefix inside name_XML_ATTR_ops_OperationPhase, which is fixed there as the
        /// literal ops:operationPhase.
        /// </summary>
        internal const string prefix_XMLNS_OPS                                 = "ops";
        internal const string prefix_XMLNS_FUNC_CALL                           = "funccall";
        internal const string prefix_XMLNS_USER                                = "user";
        internal const string prefix_XMLNS_USER_MSG                            = "usermsg";
        internal const string prefix_XMLNS_DTM_ITEM_LIST                       = "itemlist";
        internal const string prefix_XMLNS_DTM_STATE                           = "dtmstate";
        internal const string prefix_XMLNS_DTM_AUDIT_TRAIL                     = "audittrail";
        /// <summary>
        /// Capitalised like DevId. An XML prefix is matched exactly, so systemGuiLabel would not
        /// bind to the same declaration.
        /// </summary>
        internal const string prefix_XMLNS_DTM_SYSTEM_GUI_LABEL                = "SystemGuiLabel";
        internal const string prefix_XMLNS_DTM_DOCUMENTATION                   = "dtmDocumentation";
        /// <summary>
        /// Equal to the file name in name_SCHEMA_FILE_DTM_EXPORT without its .xsd extension.
        /// </summary>
        internal const string prefix_XMLNS_DTM_EXPORT                          = "DTMExportSchema";

        #endregion Constants - FDT Schema Namespace Prefixes

        #region Constants - FDT XML Attributes

        /// <summary>
        /// Attribute names in this group are mostly unqualified local names. Where an fdt-prefixed
        /// twin exists, a lookup by qualified name with the prefixed form matches only where the
        /// document binds the namespace to the prefix fdt; the bare form matches only an unprefixed
        /// name.
        /// </summary>
        internal const string name_XML_ATTR_alarmType                          = "alarmType";
        internal const string name_XML_ATTR_applicationId                      = "applicationId";
        internal const string name_XML_ATTR_bitLength                          = "bitLength";
        internal const string name_XML_ATTR_bitPosition                        = "bitPosition";
        internal const string name_XML_ATTR_busAddress                         = "busAddress";
        internal const string name_XML_ATTR_busCategory                        = "busCategory";
        internal const string name_XML_ATTR_busMasterConfigurationPart         = "busMasterConfigurationPart";
        internal const string name_XML_ATTR_build                              = "build";
        internal const string name_XML_ATTR_classificationId                   = "classificationId";
        internal const string name_XML_ATTR_configurationData                  = "configurationData";
        /// <summary>
        /// The same literal as XML_FdtDataType_Id_date. One is an attribute name and the other a
        /// data type identifier, so a search by value finds both.
        /// </summary>
        internal const string name_XML_ATTR_date                               = "date";
        internal const string name_XML_ATTR_descriptor                         = "descriptor";
        internal const string name_XML_ATTR_display                            = "display";
        internal const string name_XML_ATTR_deviceGraphicState                 = "deviceGraphicState";
        internal const string name_XML_ATTR_deviceTypeId                       = "deviceTypeId";
        internal const string name_XML_ATTR_deviceTypeInformation              = "deviceTypeInformation";
        /// <summary>
        /// Qualified twin of name_XML_ATTR_dataSetState on the next line. The fdt part is literal
        /// text here, not built from prefix_XMLNS_FDT.
        /// </summary>
        internal const string name_XML_ATTR_fdt_dataSetState                   = "fdt:dataSetState";
        internal const string name_XML_ATTR_dataSetState                       = "dataSetState";
        internal const string name_XML_ATTR_fdt_dataType                       = "fdt:dataType";
        /// <summary>
        /// Bare local name; its qualified twin fdt:id follows. An attribute written as fdt:id has
        /// the qualified name fdt:id, so a qualified-name match on id alone does not find it.
        /// </summary>
        internal const string name_XML_ATTR_id                                 = "id";
        internal const string name_XML_ATTR_fdt_id                             = "fdt:id";
        internal const string name_XML_ATTR_fdt_name                           = "fdt:name";
        internal const string name_XML_ATTR_readAccess                         = "readAccess";
        internal const string name_XML_ATTR_fdt_readAccess                     = "fdt:readAccess";
        internal const string name_XML_ATTR_signalType                         = "signalType";
        internal const string name_XML_ATTR_fdt_signalType                     = "fdt:signalType";
        internal const string name_XML_ATTR_fdt_staticValue                    = "fdt:staticValue";
        internal const string name_XML_ATTR_fdt_storageState                   = "fdt:storageState";
        internal const string name_XML_ATTR_storageState                       = "storageState";
        internal const string name_XML_ATTR_modifiedInDevice                   = "modifiedInDevice";
        internal const string name_XML_ATTR_fdt_tag                            = "fdt:tag";
        internal const string name_XML_ATTR_writeAccess                        = "writeAccess";
        internal const string name_XML_ATTR_fdt_writeAccess                    = "fdt:writeAccess";
        internal const string name_XML_ATTR_frameApplicationTag                = "frameApplicationTag";
        internal const string name_XML_ATTR_functionId                         = "functionId";
        internal const string name_XML_ATTR_hasGUI                             = "hasGUI";
        internal const string name_XML_ATTR_printable                          = "printable";
        internal const string name_XML_ATTR_help                               = "help";
        internal const string name_XML_ATTR_idref                              = "idref";
        /// <summary>
        /// The same literal as XML_FdtDataType_Id_index, used here as an attribute name.
        /// </summary>
        internal const string name_XML_ATTR_index                              = "index";
        internal const string name_XML_ATTR_label                              = "label";
        internal const string name_XML_ATTR_languageId                         = "languageId";
        internal const string name_XML_ATTR_major                              = "major";
        internal const string name_XML_ATTR_manufacturerId                     = "manufacturerId";
        internal const string name_XML_ATTR_minor                              = "minor";
        internal const string name_XML_ATTR_moduleId                           = "moduleId";
        internal const string name_XML_ATTR_moduleTypeId                       = "moduleTypeId";
        /// <summary>
        /// Bare form of fdt:name above. Both have the local name name, one unqualified and one
        /// qualified.
        /// </summary>
        internal const string name_XML_ATTR_name                               = "name";
        internal const string name_XML_ATTR_number                             = "number";
        internal const string name_XML_ATTR_path                               = "path";
        internal const string name_XML_ATTR_protectedByChannelAssignment       = "protectedByChannelAssignment";
        internal const string name_XML_ATTR_release                            = "release";
        internal const string name_XML_ATTR_slaveAddress                       = "slaveAddress";
        internal const string name_XML_ATTR_slot                               = "slot";
        internal const string name_XML_ATTR_staticValue                        = "staticValue";
        /// <summary>
        /// The same literal as XML_Type_Id_string. The role depends on where the constant is used,
        /// not on its value.
        /// </summary>
        internal const string name_XML_ATTR_string                             = "string";
        internal const string name_XML_ATTR_substituteType                     = "substituteType";
        internal const string name_XML_ATTR_vendor                             = "vendor";
        internal const string name_XML_ATTR_version                            = "version";

        /// <summary>
        /// The func prefix is fixed in the literal and matches prefix_XMLNS_FUNC. The unqualified
        /// counterpart is name_XML_ATTR_functionId.
        /// </summary>
        internal const string name_XML_ATTR_func_functionId                    = "func:functionId";
        internal const string name_XML_ATTR_operationPhase                     = "operationPhase";
        /// <summary>
        /// Prefixed form of name_XML_ATTR_operationPhase, with the literal ops prefix matching
        /// prefix_XMLNS_OPS.
        /// </summary>
        internal const string name_XML_ATTR_ops_OperationPhase                 = "ops:operationPhase";
        /// <summary>
        /// The value is statusFlag in lower camel case; the capitals in the constant name do not
        /// carry into the string.
        /// </summary>
        internal const string name_XML_ATTR_Status_Flag                        = "statusFlag";
        /// <summary>
        /// Differs from the element name CommunicationError only in its first letter. XML names are
        /// case-sensitive, so exact comparison never confuses the attribute with the element.
        /// </summary>
        internal const string name_XML_ATTR_communicationError                 = "communicationError";
        internal const string name_XML_ATTR_tag                                = "tag";
        /// <summary>
        /// The same literal as XML_FdtDataType_Id_time.
        /// </summary>
        internal const string name_XML_ATTR_time                               = "time";
        internal const string name_XML_ATTR_qualityBits                        = "qualityBits";
        internal const string name_XML_ATTR_dataType                           = "dataType";
        internal const string name_XML_ATTR_binData                            = "binData";
        /// <summary>
        /// Differs from the element name ItemErrorDescription only in case, the same split as
        /// communicationError and CommunicationError.
        /// </summary>
        internal const string name_XML_ATTR_itemErrorDescription               = "itemErrorDescription";
        internal const string name_XML_ATTR_dtmStateMachine                    = "dtmStateMachine";
        /// <summary>
        /// Tab-aligned; the value is statusChannel with a lower-case s.
        /// </summary>
        internal const string name_XML_ATTR_StatusChannel					   = "statusChannel";

        #endregion

        #region Constants - FDT XML Elements

        /// <summary>
        /// Element names in this group start with a capital letter, unlike most attribute names. So
        /// an attribute and an element that share a word, such as communicationError and
        /// CommunicationError, differ in case only.
        /// </summary>
        internal const string name_XML_ELEM_ApplicationId                      = "ApplicationId";
        internal const string name_XML_ELEM_AuditTrailEvent                    = "AuditTrailEvent";
        internal const string name_XML_ELEM_AuditTrailFunctionEvent            = "AuditTrailFunctionEvent";
        internal const string name_XML_ELEM_AuditTrailVariableEvent            = "AuditTrailVariableEvent";
        internal const string name_XML_ELEM_AuditTrailVariable                 = "AuditTrailVariable";
        internal const string name_XML_ELEM_AuditTrailDeviceStatusEvent        = "AuditTrailDeviceStatusEvent";
        internal const string name_XML_ELEM_ChangedFrom                        = "ChangedFrom";
        internal const string name_XML_ELEM_ChangedTo                          = "ChangedTo";
        internal const string name_XML_ELEM_BusInformation                     = "BusInformation";
        internal const string name_XML_ELEM_Display                            = "Display";
        /// <summary>
        /// Singular element name. The plural container DtmVariables follows, and both have
        /// fdt-prefixed twins further down.
        /// </summary>
        internal const string name_XML_ELEM_DtmVariable                        = "DtmVariable";
        internal const string name_XML_ELEM_DtmVariables                       = "DtmVariables";
        internal const string name_XML_ELEM_DpAddress                          = "DpAddress";
        internal const string name_XML_ELEM_DtmDevice                          = "DtmDevice";
        internal const string name_XML_ELEM_DtmDeviceTypes                     = "DtmDeviceTypes";
        internal const string name_XML_ELEM_DtmInfo                            = "DtmInfo";
        internal const string name_XML_ELEM_DocumentVariables                  = "DocumentVariables";
        internal const string name_XML_ELEM_DocumentVariable                   = "DocumentVariable";
        internal const string name_XML_ELEM_DTMStyleForCompleteDocument        = "DTMStyleForCompleteDocument";
        internal const string name_XML_ELEM_ExportedVariables                  = "ExportedVariables";
        internal const string name_XML_ELEM_Function                           = "Function";
        internal const string name_XML_ELEM_Functions                          = "Functions";
        /// <summary>
        /// The upper-case element name FDT differs from the lower-case prefix fdt. Names and
        /// prefixes are compared exactly, so they do not collide.
        /// </summary>
        internal const string name_XML_ELEM_FDT                                = "FDT";
        /// <summary>
        /// The value is FDTChannel; refer to the constant by its exact identifier as declared here.
        /// </summary>
        internal const string name_XML_ELEM_FDTChannnel                        = "FDTChannel";
        internal const string name_XML_ELEM_FDTChannelType                     = "FDTChannelType";
        /// <summary>
        /// The same local name appears inside name_XML_ELEM_fdt_FrameVersion, but there it is
        /// qualified with the prefix fdtvers.
        /// </summary>
        internal const string name_XML_ELEM_FDTVersion                         = "FDTVersion";
        internal const string name_XML_ELEM_InternalChannel                    = "InternalChannel";
        internal const string name_XML_ELEM_InternalTopology                   = "InternalTopology";
        internal const string name_XML_ELEM_MasterSlaveBus                     = "MasterSlaveBus";
        internal const string name_XML_ELEM_Module                             = "Module";
        internal const string name_XML_ELEM_SlaveAddress                       = "SlaveAddress";
        internal const string name_XML_ELEM_StandardFunction                   = "StandardFunction";
        internal const string name_XML_ELEM_StandardFunctions                  = "StandardFunctions";
        internal const string name_XML_ELEM_Value                              = "Value";
        internal const string name_XML_ELEM_Parameters                         = "Parameters";
        /// <summary>
        /// Unprefixed form; name_XML_ELEM_fdt_FDTFunctionCall holds the same local name qualified
        /// with fdt.
        /// </summary>
        internal const string name_XML_ELEM_FDTFunctionCall                    = "FDTFunctionCall";
        internal const string name_XML_ELEM_CompareResult                      = "CompareResult";
        internal const string name_XML_ELEM_CommunicationError                 = "CommunicationError";
        internal const string name_XML_ELEM_StatusInformation                  = "StatusInformation";
        internal const string name_XML_ELEM_EnumeratorEntry                    = "EnumeratorEntry";
        internal const string name_XML_ELEM_DtmDeviceStatus                    = "DtmDeviceStatus";
        /// <summary>
        /// The value ends in a capital L, SelectionList, while the constant name ends in a
        /// lower-case l. The string, not the identifier, decides what matches.
        /// </summary>
        internal const string name_XML_ELEM_DtmItemSelectionlist               = "DtmItemSelectionList";
        internal const string name_XML_ELEM_DtmItemSelection                   = "DtmItemSelection";
        internal const string name_XML_ELEM_DtmItem                            = "DtmItem";
        /// <summary>
        /// Same pattern as DtmItemSelectionlist: the value is DtmItemList with a capital L.
        /// </summary>
        internal const string name_XML_ELEM_DtmItemlist                        = "DtmItemList";
        internal const string name_XML_ELEM_DtmItemInfo                        = "DtmItemInfo";
        /// <summary>
        /// The value is DtmItemInfoList, again with a capital L.
        /// </summary>
        internal const string name_XML_ELEM_DtmItemInfolist                    = "DtmItemInfoList";
        internal const string name_XML_ELEM_TimeStamp                          = "TimeStamp";
        internal const string name_XML_ELEM_Quality                            = "Quality";
        internal const string name_XML_ELEM_Variant                            = "Variant";
        internal const string name_XML_ELEM_StringData                         = "StringData";
        internal const string name_XML_ELEM_NumberData                         = "NumberData";
        internal const string name_XML_ELEM_TimeData                           = "TimeData";
        internal const string name_XML_ELEM_EnumeratorVariable                 = "EnumeratorVariable";
        internal const string name_XML_ELEM_BitEnumeratorVariable              = "BitEnumeratorVariable";
        /// <summary>
        /// Each Variable element name here joins a type word to Variable, for example
        /// BinaryVariable and StructuredVariable. These are distinct strings from the data type
        /// identifiers binary and structured further down.
        /// </summary>
        internal const string name_XML_ELEM_BinaryVariable                     = "BinaryVariable";
        internal const string name_XML_ELEM_StructuredVariable                 = "StructuredVariable";
        internal const string name_XML_ELEM_ItemError                          = "ItemError";
        internal const string name_XML_ELEM_ItemErrorDescription               = "ItemErrorDescription";
        /// <summary>
        /// The element names PreviousState and CurrentState follow this one. Nothing in these
        /// strings enforces how the elements nest.
        /// </summary>
        internal const string name_XML_ELEM_DtmStateTransition                 = "DtmStateTransition";
        internal const string name_XML_ELEM_PreviousState                      = "PreviousState";
        internal const string name_XML_ELEM_CurrentState                       = "CurrentState";
        internal const string name_XML_ELEM_DataSetFormats                     = "DataSetFormats";
        internal const string name_XML_ELEM_VersionInformation                 = "VersionInformation";
        internal const string name_XML_ELEM_DTMParameter                       = "DTMParameter";
        internal const string name_XML_ELEM_ChannelReferences                  = "ChannelReferences";
        internal const string name_XML_ELEM_ChannelReference                   = "ChannelReference";

        /// <summary>
        /// Unprefixed counterpart of fdt:SupportedLanguages. A qualified-name lookup with one form
        /// does not find an element written in the other.
        /// </summary>
        internal const string name_XML_ELEM_SupportedLanguages                 = "SupportedLanguages";
        internal const string name_XML_ELEM_LanguageId                         = "LanguageId";

        /// <summary>
        /// Every value from here to the end of the group carries fdt as a literal prefix, except
        /// name_XML_ELEM_fdt_FrameVersion, which carries fdtvers.
        /// </summary>
        internal const string name_XML_ELEM_fdt_Alarm                          = "fdt:Alarm";
        internal const string name_XML_ELEM_fdt_Alarms                         = "fdt:Alarms";
        internal const string name_XML_ELEM_fdt_BusCategories                  = "fdt:BusCategories";
        internal const string name_XML_ELEM_fdt_BusCategory                    = "fdt:BusCategory";
        internal const string name_XML_ELEM_fdt_ChannelReferences              = "fdt:ChannelReferences";
        internal const string name_XML_ELEM_fdt_ChannelReference               = "fdt:ChannelReference";
        internal const string name_XML_ELEM_fdt_DeviceIcon                     = "fdt:DeviceIcon";
        internal const string name_XML_ELEM_fdt_Display                        = "fdt:Display";
        /// <summary>
        /// Despite the fdt in the constant name, the value is fdtvers:FDTVersion, so it matches
        /// only elements written with the prefix fdtvers. Its local name is the same as the value
        /// of name_XML_ELEM_FDTVersion.
        /// </summary>
        internal const string name_XML_ELEM_fdt_FrameVersion                   = "fdtvers:FDTVersion";
        internal const string name_XML_ELEM_fdt_DtmDeviceType                  = "fdt:DtmDeviceType";
        internal const string name_XML_ELEM_fdt_DtmVariable                    = "fdt:DtmVariable";
        internal const string name_XML_ELEM_fdt_DtmVariables                   = "fdt:DtmVariables";
        internal const string name_XML_ELEM_fdt_EnumeratorEntries              = "fdt:EnumeratorEntries";
        internal const string name_XML_ELEM_fdt_EnumeratorVariable             = "fdt:EnumeratorVariable";
        internal const string name_XML_ELEM_fdt_LanguageId                     = "fdt:LanguageId";
        /// <summary>
        /// Lower bound element, named alongside fdt:UpperRange, fdt:Range and fdt:Ranges. The
        /// strings alone impose no order between the two bounds.
        /// </summary>
        internal const string name_XML_ELEM_fdt_LowerRange                     = "fdt:LowerRange";
        internal const string name_XML_ELEM_fdt_NumberData                     = "fdt:NumberData";
        internal const string name_XML_ELEM_fdt_Range                          = "fdt:Range";
        internal const string name_XML_ELEM_fdt_Ranges                         = "fdt:Ranges";
        internal const string name_XML_ELEM_fdt_StaticValue                    = "fdt:StaticValue";
        internal const string name_XML_ELEM_fdt_SubstituteValue                = "fdt:SubstituteValue";
        internal const string name_XML_ELEM_fdt_SubstituteType                 = "fdt:SubstituteType";
        internal const string name_XML_ELEM_fdt_SupportedLanguages             = "fdt:SupportedLanguages";
        internal const string name_XML_ELEM_fdt_Unit                           = "fdt:Unit";
        internal const string name_XML_ELEM_fdt_UpperRange                     = "fdt:UpperRange";
        internal const string name_XML_ELEM_fdt_Value                          = "fdt:Value";
        internal const string name_XML_ELEM_fdt_Variable                       = "fdt:Variable";
        internal const string name_XML_ELEM_fdt_Variant                        = "fdt:Variant";
        internal const string name_XML_ELEM_fdt_VersionInformation             = "fdt:VersionInformation";
        /// <summary>
        /// Qualified twin of name_XML_ELEM_FDTFunctionCall.
        /// </summary>
        internal const string name_XML_ELEM_fdt_FDTFunctionCall                = "fdt:FDTFunctionCall";
        internal const string name_XML_ELEM_fdt_StatusInformation              = "fdt:StatusInformation";
        internal const string name_XML_ELEM_fdt_EnumeratorEntry                = "fdt:EnumeratorEntry";
        /// <summary>
        /// Like its unprefixed twin, the value ends in List with a capital L.
        /// </summary>
        internal const string name_XML_ELEM_fdt_DtmItemSelectionlist           = "fdt:DtmItemSelectionList";
        internal const string name_XML_ELEM_fdt_DtmItemSelection               = "fdt:DtmItemSelection";
        internal const string name_XML_ELEM_fdt_DtmItem                        = "fdt:DtmItem";
        internal const string name_XML_ELEM_fdt_DtmItemlist                    = "fdt:DtmItemList";
        internal const string name_XML_ELEM_fdt_DtmItemInfo                    = "fdt:DtmItemInfo";
        internal const string name_XML_ELEM_fdt_DtmItemInfolist                = "fdt:DtmItemInfoList";
        /// <summary>
        /// Qualified twin of name_XML_ELEM_DataSetFormats.
        /// </summary>
        internal const string name_XML_ELEM_fdt_DataSetFormats                 = "fdt:DataSetFormats";

        #endregion

        #region Constants - FDT XML Types

        /// <summary>
        /// FDT data type identifiers in lower camel case. Several share their literal with other
        /// constants: date, time and index are also attribute names, and float is also an XML type
        /// identifier.
        /// </summary>
        internal const string XML_FdtDataType_Id_ascii                         = "ascii";
        internal const string XML_FdtDataType_Id_binary                        = "binary";
        internal const string XML_FdtDataType_Id_bitEnumerator                 = "bitEnumerator";
        internal const string XML_FdtDataType_Id_bitString                     = "bitString";
        internal const string XML_FdtDataType_Id_byte                          = "byte";
        internal const string XML_FdtDataType_Id_date                          = "date";
        internal const string XML_FdtDataType_Id_dateAndTime                   = "dateAndTime";
        internal const string XML_FdtDataType_Id_double                        = "double";
        /// <summary>
        /// The same literal as ClassID_dtmSpecific, used once as a data type identifier and once as
        /// a class identifier.
        /// </summary>
        internal const string XML_FdtDataType_Id_dtmSpecific                   = "dtmSpecific";
        internal const string XML_FdtDataType_Id_duration                      = "duration";
        internal const string XML_FdtDataType_Id_enumerator                    = "enumerator";
        /// <summary>
        /// The same literal as XML_Type_Id_float.
        /// </summary>
        internal const string XML_FdtDataType_Id_float                         = "float";
        internal const string XML_FdtDataType_Id_hexString                     = "hexString";
        internal const string XML_FdtDataType_Id_index                         = "index";
        internal const string XML_FdtDataType_Id_int                           = "int";
        internal const string XML_FdtDataType_Id_packedAscii                   = "packedAscii";
        internal const string XML_FdtDataType_Id_password                      = "password";
        internal const string XML_FdtDataType_Id_structured                    = "structured";
        internal const string XML_FdtDataType_Id_time                          = "time";
        internal const string XML_FdtDataType_Id_unsigned                      = "unsigned";

        /// <summary>
        /// These identifiers follow the XDR data type names used with x-schema namespaces: boolean,
        /// bin.hex, float, i1 to i4, string, and ui1 to ui4.
        /// </summary>
        internal const string XML_Type_Id_boolean                              = "boolean";
        /// <summary>
        /// Names binary data written as hexadecimal digits, two digits per byte, so three bytes
        /// become six characters. The value contains a dot, unlike the other type names.
        /// </summary>
        internal const string XML_Type_Id_binhex                               = "bin.hex";
        internal const string XML_Type_Id_float                                = "float";
        /// <summary>
        /// In these type names the digit is the size in bytes. i1 is a signed 8-bit integer with
        /// range -128 to 127, i2 is 16-bit and i4 is 32-bit.
        /// </summary>
        internal const string XML_Type_Id_i1                                   = "i1";
        internal const string XML_Type_Id_i2                                   = "i2";
        internal const string XML_Type_Id_i4                                   = "i4";
        internal const string XML_Type_Id_string                               = "string";
        /// <summary>
        /// Unsigned one-byte type with range 0 to 255. ui2 widens the range to 0 to 65535, and ui4
        /// to 0 to 4294967295.
        /// </summary>
        internal const string XML_Type_Id_ui1                                  = "ui1";
        internal const string XML_Type_Id_ui2                                  = "ui2";
        internal const string XML_Type_Id_ui4                                  = "ui4";

        #endregion

        #region Constants - FDT XML Attribute Values

        // Data Set State
        internal const string DataSetState_DEFAULT                             = "default";
        /// <summary>
        /// Data set state values. default is on the line above, and these three are lower camel
        /// case, so validModified and ValidModified are different values.
        /// </summary>
        internal const string DataSetState_VALID_MODIFIED                      = "validModified";
        internal const string DataSetState_INVALID_MODIFIED                    = "invalidModified";
        /// <summary>
        /// The last data set state value in the group.
        /// </summary>
        internal const string DataSetState_ALL_DATA_LOADED                     = "allDataLoaded";

        // Storage State
        internal const string StorageState_PERSISTENT                          = "persistent";
        /// <summary>
        /// The second of the two storage state values, beside persistent.
        /// </summary>
        internal const string StorageState_TRANSIENT                           = "transient";

        // FDT Class ID
        internal const string ClassID_dtmSpecific                              = "dtmSpecific";  
        /// <summary>
        /// Class identifier values are lower camel case words. The group opens with dtmSpecific,
        /// which shares its literal with XML_FdtDataType_Id_dtmSpecific.
        /// </summary>
        internal const string ClassID_universal                                = "universal";      
        internal const string ClassID_analyser                                 = "analyser";
        internal const string ClassID_remoteIO                                 = "remoteIO";
        internal const string ClassID_analogCombinedIO                         = "analogCombinedIO";
        internal const string ClassID_digitalCombinedIO                        = "digitalCombinedIO";
        internal const string ClassID_recorder                                 = "recorder";
        internal const string ClassID_controller                               = "controller";
        internal const string ClassID_angle                                    = "angle";
        internal const string ClassID_limitSwitch                              = "limitSwitch";
        internal const string ClassID_converter                                = "converter";
        internal const string ClassID_motor                                    = "motor";
        internal const string ClassID_switchboard                              = "switchboard";
        internal const string ClassID_circuitBreaker                           = "circuitBreaker";
        internal const string ClassID_powerMonitoring                          = "powerMonitoring";
        internal const string ClassID_distributionPanel                        = "distributionPanel";
        internal const string ClassID_contactor                                = "contactor";
        internal const string ClassID_protectionStarter                        = "protectionStarter";
        internal const string ClassID_softStarter                              = "softStarter";
        internal const string ClassID_drive                                    = "drive";
        internal const string ClassID_axisControl                              = "axisControl";
        internal const string ClassID_motorControlCenter                       = "motorControlCenter";
        internal const string ClassID_controlValve                             = "controlValve";
        internal const string ClassID_electrical                               = "electrical";
        internal const string ClassID_density                                  = "density";
        internal const string ClassID_quality                                  = "quality";
        /// <summary>
        /// Multi-word identifiers such as this one are written as a single camel-cased token with
        /// no separators.
        /// </summary>
        internal const string ClassID_speedOrRotaryFrequency                   = "speedOrRotaryFrequency";
        internal const string ClassID_radiation                                = "radiation";
        internal const string ClassID_weightMass                               = "weightMass";
        internal const string ClassID_distanceOrPositionPresence               = "distanceOrPositionPresence";
        internal const string ClassID_pushButton                               = "pushButton";
        internal const string ClassID_joystick                                 = "joystick";
        internal const string ClassID_keypad                                   = "keypad";
        internal const string ClassID_pilotLight                               = "pilotLight";
        internal const string ClassID_stackLight                               = "stackLight";
        internal const string ClassID_display                                  = "display";
        internal const string ClassID_combinedButtonsAndLights                 = "combinedButtonsAndLights";
        internal const string ClassID_operatorStation                          = "operatorStation";
        internal const string ClassID_generalInput                             = "generalInput";
        internal const string ClassID_generalOutput                            = "generalOutput";
        internal const string ClassID_combinedInputOutput                      = "combinedInputOutput";
        internal const string ClassID_relay                                    = "relay";
        internal const string ClassID_timer                                    = "timer";
        internal const string ClassID_scanner                                  = "scanner";
        /// <summary>
        /// The last class identifier. Each value in this group is distinct, so an exact comparison
        /// selects at most one of them.
        /// </summary>
        internal const string ClassID_programmableController                   = "programmableController";

        // XML Value for Bool Equivalent
        internal const string value_XML_TRUE                                   = "1";
        /// <summary>
        /// The XML Schema boolean type accepts 1 and 0 as well as true and false. These constants
        /// use the digit forms, so comparing with this string does not match a value written as
        /// false.
        /// </summary>
        internal const string value_XML_FALSE                                  = "0";

        #endregion

        #region Constants - Constants for releasehandle

        /// <summary>
        /// Unexpected error
        /// </summary>
        internal const long E_UNEXPECTED        = 0x8000FFFF;

        /// <summary>
        /// Not implemented
        /// </summary>
        internal const long E_NOTIMPL           = 0x80004001;
        
        /// <summary>
        /// Out of memory
        /// </summary>
        internal const long E_OUTOFMEMORY       = 0x8007000E;

        /// <summary>
        /// Operation successful
        /// </summary>
        internal const long S_OK                = 0;

        /// <summary>
        /// No Error
        /// </summary>
        internal const long S_FALSE             = 1;

        #endregion Constants - Constants for releasehandle

        #region Constants - FDT GUID

        /// <summary>
        ///  FDT DeviceTypeManager Component Category
        /// </summary>
        /// <remarks>
        /// This GUID used for Component Category to identify the DeviceType Manager.<br/>
        /// for further explanation see:<a href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/com/html/9a43d913-b1b5-44e7-b3d8-dcb5b9b26036.asp">Component Categories</a>
        /// </remarks>
        internal const string CATID_FDT_DTM                          = "036D1490-387B-11D4-86E1-00E0987270B9";

        /// <summary>
        ///  FDT Device Component Category
        /// </summary>
        internal const string CATID_FDT_DEVICE                       = "036D1491-387B-11D4-86E1-00E0987270B9";

        /// <summary>
        ///  FDT_CATID_MODULE Component Category
        /// </summary>
        internal const string CATID_FDT_MODULE                       = "036D1492-387B-11D4-86E1-00E0987270B9";

        /// <summary>
        ///  FDT_CATID_BTM Component Category
        /// </summary>
        internal const string CATID_FDT_BTM                          = "036D1690-387B-11D4-86E1-00E0987270B9";
        // Channel Component Category
        internal const string CATID_FDT_CHANNEL                      = "036D1493-387B-11D4-86E1-00E0987270B9";

        // Communication Component Category
        internal const string CATID_FDT_COMMUNICATION                = "036D1494-387B-11D4-86E1-00E0987270B9";

        // Presentation ActiveX Control Component Category
        internal const string CATID_FDT_PRESENTATIONACTIVEXCONTROL   = "036D1495-387B-11D4-86E1-00E0987270B9";

        // Presentation Component Category
        internal const string CATID_FDT_PRESENTATION                 = "036D1496-387B-11D4-86E1-00E0987270B9";

        // PROFIBUS DPV0 Component Category
        internal const string CATID_FDT_PROFIBUS_DPV0                = "036D1497-387B-11D4-86E1-00E0987270B9";

        // HART Component Category
        internal const string CATID_FDT_HART                         = "036D1498-387B-11D4-86E1-00E0987270B9";

        // PROFIBUS DPV1 Component Category
        internal const string CATID_FDT_PROFIBUS_DPV1                = "036D1499-387B-11D4-86E1-00E0987270B9";

        // MODBUS serial Component Category
        internal const string CATID_FDT_MODBUS_SERIAL                = "59629A40-285F-11DB-A98B-0800200C9A66";

        // MODBUS TCP Component Category
        internal const string CATID_FDT_MODBUS_TCP                   = "59629A41-285F-11DB-A98B-0800200C9A66";

        #endregion

        #region Constants - FDT Project Tree Variable Name

        /// <summary>
        /// All five values begin with the same literal prefix, which is not a constant of its own,
        /// so any change to the prefix must be repeated in each one.
        /// </summary>
        internal const string name_FDT_Var_GSDfile                             = "&&private_Wrapper&&GSDfile";
        /// <summary>
        /// Differs from the GSD name only in the last word after the shared prefix.
        /// </summary>
        internal const string name_FDT_Var_SVDfile                             = "&&private_Wrapper&&SVDfile";
        /// <summary>
        /// Same shared prefix, ending in DeviceIdentfile.
        /// </summary>
        internal const string name_FDT_Var_DeviceIdentfile                     = "&&private_Wrapper&&DeviceIdentfile";
		/// <summary>
		/// Tab-indented. The value shares the prefix and the word DataAccessfile with the next
		/// constant.
		/// </summary>
		internal const string name_FDT_Var_SingleInstanceDataAccessfile        = "&&private_Wrapper&&SingleInstanceDataAccessfile";
        /// <summary>
        /// If one of these strings is written by hand into XML markup, each ampersand must appear
        /// as &amp;amp;. An XML writing API escapes it when the string is passed as text or as an
        /// attribute value.
        /// </summary>
        internal const string name_FDT_Var_SingleDeviceDataAccessfile          = "&&private_Wrapper&&SingleDeviceDataAccessfile";
		#endregion Constants - FDT Project Tree Variable Name
    }
}
