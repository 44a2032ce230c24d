namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Constants used in the implementation of the DTM500 Integeration and Connector components.
    /// </summary>
    public static class GlobalConstants
    {
        #region AppletItems_FDT_Parent_Handling

        /// <summary>
        /// The name to be used when setting and getting the UploadDownloadStarted AppletItem
        /// (/private/UploadDownloadStarted)
        /// </summary>
        public const string PRIV_APPLETITEM_UPLOAD_DOWNLOAD_STARTED = "&&private&&UploadDownloadStarted";

        /// <summary>
        /// The name to be used when setting and getting the PRINT_FILE AppletItem (/private/PRINT_FILE)
        /// </summary>
        public const string PRIV_APPLETITEM_PRINTFILE = "&&private&&PRINT_FILE";

        /// <summary>
        /// The name to be used when setting and getting the OEM_ACCESS AppletItem (/private/OEM_ACCESS)
        /// </summary>
        public const string PRIV_APPLETITEM_OEMACESS = "&&private&&OEM_ACCESS";

        /// <summary>
        /// The name to be used when setting and getting the SERVICE_ACCESS AppletItem (/private/SERVICE_ACCESS)
        /// </summary>
        public const string PRIV_APPLETITEM_SERVICEACESS = "&&private&&SERVICE_ACCESS";

        /// <summary>
        /// The name to be used when setting and getting the FDT_Operation AppletItem (/private/FDT/FDT_Operation)
        /// </summary>
        public const string PRIV_APPLETITEM_FDT_FDTOPERATION = "&&private_FDT&&FDT_Operation";

        /// <summary>
        /// The name to be used when setting and getting the EastSetup_StartUpGUI AppletItem 
        /// (/private/EastSetup_StartUpGUI)
        /// </summary>
        public const string PRIV_APPLETITEM_EASYSETUP_STARTUPGUI = "&&private&&EastSetup_StartUpGUI";

        /// <summary>
        /// The name to be used when setting and getting the FDT_InvokeId AppletItem (/private/FDT/FDT_InvokeId)
        /// </summary>
        public const string PRIV_APPLETITEM_FDT_FDTINVOKEID = "&&private_FDT&&FDT_InvokeId";

        /// <summary>
        /// The name to be used when setting and getting the ActiveX_Viewname AppletItem 
        /// (/private/Fdt/ActiveX_Viewname)
        /// </summary>
        public const string PRIV_APPLETITEM_FDT_ACTIVEXVIEWNAME = "&&private_FDT&&ActiveX_Viewname";

        /// <summary>
        /// The name to be used when setting and getting the Connect AppletItem (/private/Connect)
        /// </summary>
        public const string PRIV_APPLETITEM_CONNECT = "&&private&&Connect";

        /// <summary>
        /// The name to be used when setting and getting the ConnectState AppletItem (/private/ConnectState)
        /// </summary>
        public const string PRIV_APPLETITEM_CONNECTSTATE = "&&private&&ConnectState";

        /// <summary>
        /// The name to be used when setting and getting the CurrentSource AppletItem (/private/CurrentSource)
        /// </summary>
        public const string PRIV_APPLETITEM_CURRENTSOURCE = "&&private&&CurrentSource";

        /// <summary>
        /// The name to be used when setting and getting the Dirty AppletItem (/private/Dirty)
        /// </summary>
        public const string PRIV_APPLETITEM_DIRTY = "&&private&&Dirty";

        /// <summary>
        /// The name to be used when setting and getting the UserLevel AppletItem (/private/UserLevel)
        /// </summary>
        public const string PRIV_APPLETITEM_USERLEVEL = "&&private&&UserLevel";

        /// <summary>
        /// The name to be used when setting and getting the ViewGotFocus AppletItem (/private/ViewGotFocus)
        /// </summary>
        public const string PRIV_APPLETITEM_VIEWGOTFOCUS = "&&private&&ViewGotFocus";

        #endregion

        #region AppletItems_FDT_Child_Handling

        /// <summary>
        /// The name to be used when setting and getting the Address AppletItem (/private/Pm/Address)
        /// </summary>
        public const string PRIV_APPLETITEM_PM_ADDRESS = "&&private_PM&&Address";

        /// <summary>
        /// The name to be used when setting and getting the TagName AppletItem (/private/Pm/TagName)
        /// </summary>
        public const string PRIV_APPLETITEM_PM_TAGNAME = "&&private_PM&&TagName";

        /// <summary>
        /// The name to be used when setting and getting the Descriptor AppletItem (/private/Pm/Descriptor)
        /// </summary>
        public const string PRIV_APPLETITEM_PM_DESCRIPTOR = "&&private_PM&&Descriptor";

        /// <summary>
        /// The name to be used when setting and getting the FileName AppletItem (/private/Pm/FileName)
        /// </summary>
        public const string PRIV_APPLETITEM_PM_FILENAME = "&&private_PM&&FileName";

        /// <summary>
        /// The name to be used when setting and getting the CountryCode AppletItem (/private/CountryCode)
        /// </summary>
        public const string PRIV_APPLETITEM_COUNTRYCODE = "&&private&&CountryCode";

        /// <summary>
        /// The name to be used when setting and getting the DeviceID AppletItem (/private/Pm/DeviceID)
        /// </summary>
        public const string PRIV_APPLETITEM_PM_DEVICEID = "&&private_PM&&DeviceID";

        /// <summary>
        /// The name to be used when setting and getting the VendorID AppletItem (/private/Pm/VendorID)
        /// </summary>
        public const string PRIV_APPLETITEM_PM_VENDORID = "&&private_PM&&VendorID";

        /// <summary>
        /// The name to be used when setting and getting the SVDPath AppletItem (/private/Pm/SVDPath)
        /// </summary>
        public const string PRIV_APPLETITEM_PM_SVDPATH = "&&private_PM&&SVDPath";

        /// <summary>
        /// The name to be used when setting and getting the ActiveForms AppletItem (/private/Fdt/ActiveForms)
        /// </summary>
        public const string PRIV_APPLETITEM_FDT_ACTIVEFORMS = "&&private_FDT&&ActiveForms";

        /// <summary>
        /// The name to be used when setting and getting the EngineeringContext AppletItem
        /// (/private/Fdt/EngineeringContext)
        /// </summary>
        public const string PRIV_APPLETITEM_FDT_ENGINEERINGCONTEXT = "&&private_FDT&&EngineeringContext";

        /// <summary>
        /// The name to be used when setting and getting the OEMService AppletItem (/private/OEMService)
        /// </summary>
        public const string PRIV_APPLETITEM_OEMSERVICE = "&&private&&OEMService";

        /// <summary>
        /// The name to be used when setting and getting the Pwd AppletItem (/private/Pwd)
        /// </summary>
        public const string PRIV_APPLETITEM_PWD = "&&private&&Pwd";

        #endregion

        #region AppletItems_Fdt_Handling

        /// <summary>
        /// The name to be used when setting and getting the Message AppletItem (/private/Message)
        /// </summary>
        public const string PRIV_APPLETITEM_MESSAGE = "&&private&&Message";

        /// <summary>
        /// The name to be used when setting and getting the Fdt/Locked AppletItem (/private/Fdt/Locked)
        /// </summary>
        public const string PRIV_APPLETITEM_FDT_LOCKED = "&&private_Fdt&&Locked";

        /// <summary>
        /// The name to be used when setting and getting the Fdt/ErrorMessage AppletItem /private/Fdt/ErrorMessage.
        /// </summary>
        public const string PRIV_APPLETITEM_FDT_ERRORMESSAGE = "&&private_Fdt&&ErrorMessage";

        /// <summary>
        /// The name to be used when setting and getting the Fdt/InstanceRelatedPath AppletItem.
        /// /private/Fdt/InstanceRelatedPath
        /// </summary>
        public const string PRIV_APPLETITEM_FDT_INSTANCERELATEDPATH = "&&private_Fdt&&InstanceRelatedPath";

        /// <summary>
        /// The name to be used when setting and getting the Fdt/PrivateDialogEnabled AppletItem.
        /// /private/Fdt/PrivateDialogEnabled
        /// </summary>
        public const string PRIV_APPLETITEM_FDT_PRIVATEDIALOGENABLED = "&&private_Fdt&&PrivateDialogEnabled";

        /// <summary>
        /// The name to be used when setting and getting the Fdt/UserMessage AppletItem.
        /// /private/Fdt/UserMessage
        /// </summary>
        public const string PRIV_APPLETITEM_FDT_USERMESSAGE = "&&private_Fdt&&UserMessage";

        #endregion

        #region AppletItems_Tree_Handling

        /// <summary>
        /// The name to be used when setting and getting the FDT/PRIV_APPLETITEM_FDT_XMLSCHEMAPATH AppletItem.
        /// </summary>
        public const string PRIV_APPLETITEM_FDT_XMLSCHEMAPATH = "&&private_FDT&&XMLSchemaPath";
        #endregion

        #region other AppletItems

        /// <summary>
        /// The name to be used when setting and getting the Import AppletItem(/private/Import)
        /// </summary>
        public const string PRIV_APPLETITEM_Import = "&&private&&ImportActive";

        /// <summary>
        /// The name to be used when setting and getting the SystemGUILabel AppletItem(/private/SystemGUILabel)
        /// </summary>
        public const string PRIV_APPLETITEM_SYSTEMGUILABEL = "&&private&&SystemGUILabel";

        /// <summary>
        /// The name to be used when setting and getting the modifiedInDevice AppletItem(/private/FDT/modifiedInDevice)
        /// </summary>
        public const string PRIV_APPLETITEM_FDT_MODIFIEDINDEVICE = "&&private_FDT&&modifiedInDevice";

        /// <summary>
        /// The name to be used when setting and getting the DiagnosisStatus AppletItem (/private/DiagnosisStatus)
        /// </summary>
        public const string PRIV_APPLETITEM_DIAGNOSISSTATUS = "&&private&&DiagnosisStatus";

        /// <summary>
        /// The name to be used when setting and getting the DiagnosisDescription AppletItem 
        /// (/private/DiagnosisDescription)
        /// </summary>
        public const string PRIV_APPLETITEM_DIAGNOSISDESCRIPTION = "&&private&&DiagnosisDescription";

        /// <summary>
        /// The name to be used when setting and getting the DatasetStatus AppletItem. (/private/DatasetStatus)
        /// </summary>
        public const string PRIV_APPLETITEM_DATASETSTATUS = "&&private&&DatasetStatus";

        /// <summary>
        /// The name to be used when setting and getting the DTMResourceNameSpace AppletItem. 
        /// (/private/DTMResourceNameSpace)
        /// </summary>
        public const string PRIV_APPLETITEM_DTMRESOURCENAMESPACE = "&&private&&DTMResourceNameSpace";

        /// <summary>
        /// The name to be used when setting and getting the WriteProtectionStatus AppletItem 
        /// (/private/WriteProtectionStatus)
        /// </summary>
        public const string PRIV_APPLETITEM_WRITEPROTECTIONSTATUS = "&&private&&WriteProtectionStatus";

        /// <summary>
        /// The name of a parameter to report that the data in the DDU screen is invalid.
        /// </summary>
        public const string PRIV_APPLETITEM_VOID = "&&private&&Void";

        /// <summary>
        /// The name to be used when setting and getting the DataModified AppletItem. (/private/DataModified)
        /// </summary>        
        public const string PRIV_APPLETITEM_DATA_MODIFIED = "&&private&&DataModified";

        /// <summary>
        /// The name to be used when setting and getting the DataInvalid AppletItem. (/private/DataInvalid)
        /// </summary>
        public const string PRIV_APPLETITEM_DATA_INVALID = "&&private&&DataInvalid";

        /// <summary>
        /// The name to be used when setting and getting the DataInsecure AppletItem. (/private/DataInsecure)
        /// </summary>
        public const string PRIV_APPLETITEM_DATA_INSECURE = "&&private&&DataInsecure";

        #endregion

        #region FDT_ActiveX_Handling_Constants

        /// <summary>
        /// The name of an operation for the ActiveX opening(createView).
        /// </summary>
        public const string FDT_OPEN_ACTIVEX = "IFdtActiveX::OpenActiveXControlRequest";

        /// <summary>
        /// The name of an operation for the ActiveX opening dialog.
        /// </summary>
        public const string FDT_OPEN_DIALOG_ACTIVEX = "IFdtActiveX::OpenDialogActiveXControlRequest";
        
        /// <summary>
        /// The name of an operation for the ActiveX closing(destroyView).
        /// </summary>
        public const string FDT_CLOSE_ACTIVEX = "IFdtActiveX::CloseActiveXControlRequest";

        /// <summary>
        /// The name used for communication with the business logic concerning expanded status.
        /// </summary>
        public const string PRIV_APPLETITEM_BMCP_DATA = "&&private&&BMCP_DATA";

        /// <summary>
        /// The name used for communication with the business logic concerning channel status.
        /// </summary>
        public const string PRIV_APPLETITEM_BMCP_CRC_DATA = "&&private&&BMCP_CRC_DATA";

        /// <summary>
        /// The name to be used when setting and getting the channel name AppletItem.
        /// This one is the ofline name (assuming offline information is available).
        /// </summary>
        public const string PRIV_APPLETITEM_PB_CHANNEL_NAME = "&&private_PB&&ChannelName";

        /// <summary>
        /// The name to be used when setting and getting the channel status AppletItem.
        /// Only for HW Service.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_STATUSCHANNEL = "&&private_PB&&StatusChannel";

        /// <summary>
        /// The name to be used when setting and getting the visibility of settings in the Service GUi.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_ProtectedByChannelAssignment = "&&private_PB&&ProtectedByChannelAssignment";

        /// <summary>
        /// The name to be used when setting and getting the range upper AppletItem.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_CHANNEL_RANGEUPPER = "&&private_PB&&CHANNEL_RangeUpper";

        /// <summary>
        /// The name to be used when setting and getting the range lower AppletItem.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_CHANNEL_RANGELOWER = "&&private_PB&&CHANNEL_RangeLower";

        /// <summary>
        /// The name to be used when setting and getting the range unit AppletItem.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_CHANNEL_RANGEUNIT = "&&private_PB&&CHANNEL_RangeUnit";

        /// <summary>
        /// The name to be used when setting and getting the the bit position AppletItem.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_DPADDRESS_BITPOSITION = "&&private_PB&&DPAddress_BitPosition";

        /// <summary>
        /// The name to be used when setting and getting the bit length of the status AppletItem.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_DPADDRESS_BITLENGTH = "&&private_PB&&DPAddress_BitLength";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_HWI_ProtocolVariant = "&&private&&PBHWIProtocolVariant";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_HWI_IdTypeID = "&&private&&PBHWIIdTypeID";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_HWI_ManufacturerExtn = "&&private&&PBHWIManufacturerExtn";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_HWI_CommunicationError = "&&private&&PBHWICommunicationError";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_HWI_SwRevisionPA = "&&private&&PBHWISwRevisionPA";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_HWI_HwRevisionPA = "&&private&&PBHWIHwRevisionPA";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_HWI_PBHWIProfileRev = "&&private&&PBHWIProfileRev";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_HWI_DeviceManID = "&&private&&PBHWIDeviceManID";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_HWI_DeviceID = "&&private&&PBHWIDeviceID";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_HWI_ProfileType = "&&private&&PBHWIProfileType";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_HWI_IdSerial = "&&private&&PBHWIIdSerial";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_PB_HWI_IdTag = "&&private&&PBHWIIdTag";

        /// <summary>
        /// The name of an internal setting in the HW interface.
        /// </summary>
        public const string PRIV_APPLETITEM_COMM_ERR_CAUSE = "&&private&&CommErrorCause";

        /// <summary>
        /// To store the selected navigation node in the AppletItem manager.
        /// </summary>
        public const string PRIV_APPLETITEM_NAVIGATIONNODESELECTED = "&&private&&NavigationNodeSelected";

        /// <summary>
        /// To store the invalid node in the AppletItem manager.
        /// </summary>
        public const string PRIV_APPLETITEM_INVALIDMODIFIEDSTATENODE = "&&private&&InvalidModifiedStateNode";

        /// <summary>
        /// To store the ValidModifiedState node in the AppletItem manager.
        /// </summary>
        public const string PRIV_APPLETITEM_VALIDMODIFIEDSTATENODE = "&&&&private&&ValidModifiedStateNode";

        /// <summary>
        /// To store the ValidNotModifiedState node in the AppletItem manager.
        /// </summary>
        public const string PRIV_APPLETITEM_VALIDNOTMODIFIEDSTATENODE = "&&private&&ValidNotmodifiedStateNode";
        #endregion

        /// <summary>
        /// The name to be used when setting and getting the PreparetoReleaseComm AppletItem 
        /// (/private/PreparetoReleaseComm)
        /// </summary>
        public const string PRIV_APPLETITEM_PREPARE_TO_RELEASE_COMM = "&&private&&PreparetoReleaseComm";

        /// <summary>
        /// The name to be used when setting and getting the PreparetoRelease AppletItem (/private/PreparetoRelease)
        /// </summary>
        public const string PRIV_APPLETITEM_PREPARE_TO_RELEASE = "&&private&&PreparetoRelease";

        /// <summary>
        /// The name to be used when setting and getting the GSDFile AppletItem (/private/GSDFile)
        /// </summary>
        public const string PRIV_APPLETITEM_GSDFILE = "&&private&&GSDFile";

        /// <summary>
        /// The name to be used when setting and getting the ImportActive AppletItem (/private/ImportActive)
        /// </summary>
        public const string PRIV_APPLETITEM_IMPORT_ACTIVE = "&&private&&ImportActive";

        /// <summary>
        /// The name to be used when setting and getting the SaveToDatabaseActive AppletItem 
        /// (/private/SaveToDatabaseActive)
        /// </summary>
        public const string PRIV_APPLETITEM_SAVE_TO_DATABASE_ACTIVE = "&&private&&SaveToDatabaseActive";

        /// <summary>
        /// The name to be used when setting and getting the UseDefaultSettings AppletItem 
        /// (/private/UseDefaultSettings)
        /// </summary>
        public const string PRIV_APPLETITEM_USE_DEFAULT_SETTINGS = "&&private&&UseDefaultSettings";

        /// <summary>
        /// The name to be used when setting and getting the ParametersModified AppletItem (/private/ParametersModified)
        /// </summary>
        public const string PRIV_APPLETITEM_PARAMETERS_MODIFIED = "&&private&&ParametersModified";

        /// <summary>
        /// The name to be used when setting and getting the EasySetup_UploadInvokeID AppletItem 
        /// (/private/EasySetup_UploadInvokeID)
        /// </summary>
        public const string PRIV_APPLETITEM_EASYSETUP_UPLOAD_INVOKEID = "&&private&&EasySetup_UploadInvokeID";

        /// <summary>
        /// The name to be used when setting and getting the EasySetup_DownloadInvokeID AppletItem 
        /// (/private/EasySetup_DownloadInvokeID)
        /// </summary>
        public const string PRIV_APPLETITEM_EASYSETUP_DOWNLOAD_INVOKEID = "&&private&&EasySetup_DownloadInvokeID";

        /// <summary>
        /// The name to be used when setting and getting the EasySetup_SeqCompletedInvokeID AppletItem
        /// (/private/EasySetup_SeqCompletedInvokeID)
        /// </summary>
        public const string PRIV_APPLETITEM_EASYSETUP_SEQCOMPLETED_INVOKEID = "&&private&&EasySetup_SeqCompletedInvokeID";

        /// <summary>
        /// The name to be used when setting and getting the EasySetup_SeqCompletedResult AppletItem 
        /// (/private/EasySetup_SeqCompletedResult)
        /// </summary>
        public const string PRIV_APPLETITEM_EASYSETUP_SEQCOMPLETED_RESULT = "&&private&&EasySetup_SeqCompletedResult";

        /// <summary>
        /// The name to be used when setting and getting the GUItoLoad AppletItem (/private/GUItoLoad)
        /// </summary>
        public const string PRIV_APPLETITEM_GUI_TO_LOAD = "&&private&&GUItoLoad";

        /// <summary>
        /// The name of an AppletItem used to store the communications active status.
        /// </summary>
        public const string PRIV_APPLETITEM_COMMUNICATION_ACTIVE = "&&private&&CommunicationActive";

        /// <summary>
        /// The name of an applet item used to indicate no valid dataset in Master Reset
        /// </summary>
        public const string PRIV_APPLETITEM_NO_VALID_DATASET = "&&private&&NoValidDataset";

        /// <summary>The name to be used when setting and getting the TrendLogPath AppletItem.
        /// trending.
        /// (/private/TrendLogPath)</summary>
        public const string PRIV_APPLETITEM_TRENDLOGPATH = "&&private&&TrendLogPath";

        /// <summary>The name to be used when setting and getting the TrendInstanceTime AppletItem. This is 
        /// the datetime of the current run
        /// trending.
        /// (/private/TrendInstanceTime)</summary>
        public const string PRIV_APPLETITEM_TRENDINSTANCETIME = "&&private&&TrendInstanceTime";

        /// <summary>The name to be used when setting and getting the TrendAutoLogEnabled AppletItem. This is 
        /// a flag to release the temperature log manager into automatic mode
        /// trending.
        /// (/private/TrendAutoLogEnabled)</summary>
        public const string PRIV_APPLETITEM_TRENDAUTOLOGENABLED = "&&private&&TrendAutoLogEnabled";

        /// <summary>The name to be used when setting and getting the PROFIBUSStatusEncoding. This is 
        /// either set to Condensed/Expanded
        /// trending.
        /// (/private/PROFIBUSStatusEncoding)</summary>
        public const string PRIV_APPLETITEM_PROFIBUSSTATUSENCODING = "&&private&&PROFIBUSStatusEncoding";

        /// <summary>The name to be used when setting and getting the PROFIBUS_CondensedStatus. This is a 
        /// boolean value that gives the state of 
        /// trending.
        /// (PROFIBUS_CondensedStatus)</summary>
        public const string PRIV_APPLETITEM_PROFIBUSCONDENSEDSTATUS = "&&private&&PROFIBUSCondensedStatus";

        /// <summary>The name to be used when setting and getting the PROFIBUS_ExpandedStatus. This is a 
        /// boolean value that gives the state of 
        /// trending.
        /// (PROFIBUS_ExpandedStatus)</summary>
        public const string PRIV_APPLETITEM_PROFIBUSEXPANDEDSTATUS = "&&private&&PROFIBUSExpandedStatus";

        /// <summary>
        /// The name used to store the default number of modules (in integer ) 
        /// </summary>
        public const string PRIV_APPLETITEM_PAMODULESDEFAULT = "&&private&&PAModulesDefault";

        /// <summary>
        /// The name used to store the number of modules (in integer) indicating the number of modules currently
        /// selected.
        /// </summary>
        public const string PRIV_APPLETITEM_PAMODULESSELECTED = "&&private&&PAModulesSelected";

        /// <summary>
        /// The name used to store whether the modules are mutually exclusive or not.
        /// Range of the value stored along with this appletitem will be
        /// 1-> Modules are mutually exclusive
        /// 2-> Modules are not mutually exclusive
        /// </summary>
        public const string PRIV_APPLETITEM_PAMODULESAREMUTUALLYEXCLUSIVE = "&&private&&PAModulesAreMutuallyExclusive";

        /// <summary>
        /// The name used to store whether all the modules needs to be selected.
        /// Range of the value stored along with this appletitem will be
        /// 1-> All modules needs to be selected.
        /// 2-> Not all modules needs to be select.
        /// </summary>
        public const string PRIV_APPLETITEM_PAMODULESALLMUSTBESELECTED = "&&private&&PAModulesAllMustbeSelected";

        /// <summary>
        /// The name used to store the number of modules that needs to be selected.
        /// </summary>
        public const string PRIV_APPLETITEM_NOOFPAMODULESTOBESELECTED = "&&private&&NoofPAModulestobeSelected";

        /// <summary>
        /// The MENU item name in the XML file
        /// </summary>
        public const string SVD_MAINMENU = "MENU";

        /// <summary>
        /// The MENUITEM item name in the XML file
        /// </summary>
        public const string SVD_MENUITEM = "MENUITEM";

        /// <summary>
        /// The RECORD item name in the XML file.
        /// </summary>
        public const string SVD_RECORD = "RECORD";

        /// <summary>
        /// The SEQUENCE item name in the XML file.
        /// </summary>
        public const string SVD_SEQUENCE = "SEQUENCE";

        /// <summary>
        /// The OBJECT item name in the XML file.
        /// </summary>
        public const string SVD_OBJECT = "OBJECT";

        /// <summary>
        /// The ENUMERATION item name in the XML file.
        /// </summary>
        public const string SVD_ENUMERATION = "ENUMERATION";

        /// <summary>
        /// The AddDevInfo item name in the XML file
        /// </summary>
        public const string SVD_IDEN_ADDDEVINFO = "AddDevInfo";

        /// <summary>
        /// The Device item name in the XML file
        /// </summary>
        public const string SVD_IDEN_DEVICE = "Device";

        /// <summary>
        /// The MeasPnt item name in the XML file
        /// </summary>
        public const string SVD_IDEN_MEASPNT = "MeasPnt";

        /// <summary>
        /// The Optional item name in the XML file
        /// </summary>
        public const string SVD_IDEN_OPTIONAL = "Optional";

        /// <summary>
        /// The Caption attribute in the XML file
        /// </summary>
        public const string SVD_CAPTION = "Caption";

        /// <summary>
        /// The Statustext attribute in the XML file
        /// </summary>
        public const string SVD_STATUSTEXT = "Statustext";

        /// <summary>
        /// The FunctionName attribute in the XML file
        /// </summary>
        public const string SVD_FUNCTIONNAME = "FunctionName";

        /// <summary>
        /// The Sections attribute in the XML file
        /// </summary>
        public const string SVD_SECTIONS = "Sections";

        /// <summary>
        /// The Flags attribute in the XML file
        /// </summary>
        public const string SVD_FLAGS = "Flags";

        /// <summary>
        /// The Identifier attribute in the XML file
        /// </summary>
        public const string SVD_IDENTIFIER = "Identifier";

        /// <summary>
        /// The Helpfile attribute in the XML file
        /// </summary>
        public const string SVD_GEN_HELPFILE = "HelpFile";

        /// <summary>
        /// The ObjectNameDisplay attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_DISPLAYSVDOBJECT = "ObjectNameDisplay";

        /// <summary>
        /// The ObjectEnable attribute in the XML file.
        /// </summary>
        public const string SVD_OBSERVE_ENABLEOBJECT = "ObjectEnable";

        /// <summary>
        /// The ObjectNameEnable attribute in the XML file.
        /// </summary>
        public const string SVD_OBSERVE_ENABLESVDOBJECT = "ObjectNameEnable";

        /// <summary>
        /// The ObjectNameGraphType attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_GRAPHTYPESVDOBJECT = "ObjectNameGraphType";

        /// <summary>
        /// The ObjectNameHiHiLimit attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_HIHILIMITSVDOBJECT = "ObjectNameHiHiLimit";

        /// <summary>
        /// The ObjectNameHiLimit attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_HILIMITSVDOBJECT = "ObjectNameHiLimit";

        /// <summary>
        /// The ObjectNameLoLimit attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_LOLIMITSVDOBJECT = "ObjectNameLoLimit";

        /// <summary>
        /// The ObjectNameLoLoLimit attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_LOLOLIMITSVDOBJECT = "ObjectNameLoLoLimit";

        /// <summary>
        /// The ObjectNameMax attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_MAXSVDOBJECT = "ObjectNameMax";

        /// <summary>
        /// The ObjectNameMin attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_MINSVDOBJECT = "ObjectNameMin";

        /// <summary>
        /// The Order attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_ORDER = "Order";

        /// <summary>
        /// The ObjectNameStatus attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_STATUSSVDOBJECT = "ObjectNameStatus";

        /// <summary>
        /// The ObjectNameUnit attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_UNITSVDOBJECT = "ObjectNameUnit";

        /// <summary>
        /// The ObjectNameValue attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_VALUESVDOBJECT = "ObjectNameValue";

        /// <summary>
        /// The ObjectNameDisplayValue attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_DISPLAYSVDOBJECTVALUE = "ObjectNameDisplayValue";

        /// <summary>
        /// The Precision attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_PRECISION = "Precision";

        /// <summary>
        /// The ObjectNameIsOutputCurrent attribute in the XML file
        /// </summary>
        public const string SVD_OBSERVE_ISOUTPUTCURRENT = "IsOutputCurrent";

        /// <summary>
        /// The debug window registry item.
        /// </summary>
        public const string REGISTRY_RESOURCE = "HKLM_SW_DRAVEVIO_DTM500";

        /// <summary>
        /// The severity threshold level for storing debug messages into the registry. The dlgBase class will erase
        /// this item from the registry when it is declared.
        /// </summary>
        public const string REGISTRY_DEBUG_SEVERITY = "DTGDlg_SEVERITYLEVEL_THRESHOLD";

        #region Device Constant Manager Items

        /// <summary>
        /// Each constant being requested from the Device Constant Manager must be prefixed with this item.
        /// </summary>
        public const string ENUM_PREFIX = "&&Enum&&";

        /// <summary>
        /// Each menu state being requested from the Device Constant Manager must be prefixed with this item.
        /// </summary>
        public const string MENU_STATE_PREFIX = "&&Menu_State&&";

        /// <summary>
        /// Each limit being requested from the Device Constant Manager must be prefixed with this item.
        /// </summary>
        public const string OBJECT_LIMIT_PREFIX = "&&ObjectLimit&&";

        /// <summary>
        /// Each current source limit being requested from the Device Constant Manager must be prefixed with this item.
        /// </summary>
        public const string CURRENT_LIMIT_MIN_PREFIX = "&&CurrentLimitMin&&";

        /// <summary>
        /// Each current source limit being requested from the Device Constant Manager must be prefixed with this item.
        /// </summary>
        public const string CURRENT_LIMIT_MAX_PREFIX = "&&CurrentLimitMax&&";

        /// <summary>
        /// Each record state being requested from the Device Constant Manager must be prefixed with this item.
        /// </summary>
        public const string RECORD_STATE_PREFIX = "&&Record_State&&";

        /// <summary>
        /// Each record response being requested from the Device Constant Manager must be prefixed with this item.
        /// </summary>
        public const string RECORD_RESPONSE_PREFIX = "&&Record_Response&&";

        /// <summary>
        /// Each record response contol constant being requested from the Device Constant Manager must be prefixed with
        /// this item.
        /// </summary>
        public const string RECORD_RESPONSE_CONTROL_PREFIX = "&&Record_Response_Control&&";

        /// <summary>
        /// Each Sequence state being requested from the Device Constant Manager must be prefixed with this item.
        /// </summary>
        public const string SEQUENCE_STATE_PREFIX = "&&Sequence_State&&";

        /// <summary>
        /// Each Sequence constant being requested from the Device Constant Manager must be prefixed with this item.
        /// </summary>
        public const string SEQUENCE_CONTROL_PREFIX = "&&Sequence_Control&&";

        /// <summary>
        /// Each Sequence progress constant being requested from the Device Constant Manager must be prefixed with this item.
        /// </summary>
        public const string SEQUENCE_PROGRESS_PREFIX = "&&Sequence_Progress&&";

        /// <summary>
        /// The name of the DTMLib == DTM500, DTM900, DTM1000
        /// </summary>
        public const string DTM500_PRODUCT_NAME = "DRAVEVIO DTM500";

        /// <summary>
        /// The descriptor name of the DTM library.
        /// </summary>
        public const string DTM500_LIBRARY_DESCRIPTOR = "DRAVEVIO DTM500 Library";

        /// <summary>
        /// The vendor of the product.
        /// </summary>
        public const string DTM500_PRODUCT_VENDOR = "DRAVEVIO";
        #endregion

        #region Device Manager // HANDLER.CS

        /// <summary>
        /// The name of the menu state when the menu is showing the connect & disconnect options. This state will be
        /// used when attempting to connect to the device.
        /// </summary>
        public const string MENUSTATE_CONNECT = "&&Menu_State&&Connect";

        /// <summary>
        /// The name of the menu state when the menu is showing the disconnect option. This state indicates that the
        /// device is connected.
        /// </summary>
        public const string MENUSTATE_DISCONNECT = "&&Menu_State&&Disconnect";
        
        /// <summary>
        /// The name of the menu state when the menu is showing the main operation options. This state indicates
        /// that the device is now connected.
        /// </summary>
        public const string MENUSTATE_MAINOPERATION = "&&Menu_State&&MainOperation";
        
        /// <summary>
        /// The name of the menu state when the menu is showing the configure options. This state indicates
        /// that the device is now connected.
        /// </summary>
        public const string MENUSTATE_CONFIGUREMODULES = "&&Menu_State&&ConfigureModules";

        /// <summary>
        /// The name of the menu state when the menu is showing the easysetup options. This state indicates
        /// that the wizard is active.
        /// </summary>
        public const string MENUSTATE_EASYSETUP = "&&Menu_State&&EasySetup";

        /// <summary>
        /// The name of the menu state when the menu is showing the data source options. This state indicates
        /// that the device is not connected.
        /// </summary>
        public const string MENUSTATE_DATASOURCE = "&&Menu_State&&DataSource";

        /// <summary>
        /// The name of the menu state when the menu is showing the data source options. This state indicates
        /// that the device is not connected.
        /// </summary>
        public const string MENUSTATE_DATASOURCE_OFFLINE = "&&Menu_State&&DataSource_Offline";

        /// <summary>
        /// The name of the menu state when the menu is showing the data source options. This state indicates
        /// that the device is connected.
        /// </summary>
        public const string MENUSTATE_DATASOURCE_ONLINE = "&&Menu_State&&DataSource_Online";

        /// <summary>
        /// The name of the menu state when the menu is showing the load from device option. This state indicates
        /// that the device is connected.
        /// </summary>
        public const string MENUSTATE_LOADFROMDEVICE = "&&Menu_State&&LoadFromDevice";

        /// <summary>
        /// The name of the menu state when the menu is showing the save to device option. This state indicates
        /// that the device is connected.
        /// </summary>
        public const string MENUSTATE_SAVETODEVICE = "&&Menu_State&&SaveToDevice";

        /// <summary>
        /// The name of the menu state when the menu is showing the save to file option. This state indicates
        /// that the device is connected.
        /// </summary>
        public const string MENUSTATE_SAVETOFILE = "&&Menu_State&&SaveToFile";

        /// <summary>
        /// The name of the menu state when the menu is showing the identification option. This state indicates
        /// that the device is connected.
        /// </summary>
        public const string MENUSTATE_IDENTIFICATION = "&&Menu_State&&Identification";

        /// <summary>
        /// The name of the menu state when the menu is showing the print option. This state indicates
        /// that the device is connected.
        /// </summary>
        public const string MENUSTATE_PRINT = "&&Menu_State&&Print";

        /// <summary>
        /// The name of the menu state when the menu is showing the save to database option. This state indicates
        /// that the device is connected.
        /// </summary>
        public const string MENUSTATE_SAVETODATABASE = "&&Menu_State&&SaveToDataBase";
        
        /// <summary>
        /// The name of the menu state when the menu is showing the load from database option. This state indicates
        /// that the device is connected.
        /// </summary>
        public const string MENUSTATE_LOADFROMDATABASE = "&&Menu_State&&LoadFromDataBase";

        /// <summary>
        /// The name of the menu state when the menu is showing the resets option. This state indicates
        /// that the device is connected.
        /// </summary>
        public const string MENUSTATE_RESETS = "&&Menu_State&&Resets";

        #endregion
    }
}
