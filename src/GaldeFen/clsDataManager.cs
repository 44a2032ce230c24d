using System;
using System.Collections;
using System.Text;
using System.Xml;

namespace GaldeFen
{
    using DRAVEVIO.DTM500.Library;
    using DTGComGsdParser;
    using Jigfdt.Fdt100;

    /// <summary>
    /// One object acts both as the applet-item view for this instance's private items and as the
    /// host-facing variable store. TkDispatcher must be set, and InitNew or Load_From_PropertyBag
    /// must run, before most other members. Those calls fill objXmlDataCache, the Fdt tables and
    /// the item handles that nearly every other member reads.
    /// </summary>
    internal sealed class clsDataManager : IView, IFbInstanceData
    {
        private const string NAME_XML_FILE_PARAMETERS = "XMLfileParameters";
        private const string NAME_XML_FILE_CHANNEL = "XMLfileChannel";
        /// <summary>
        /// Wrapper element names inside the multi-user change set. IDtmMultiUser_Parameters_Add
        /// wraps a parameter document in ChangedParameters and a channel document in
        /// ChangedChannel, and the readers find them again by these names.
        /// </summary>
        private const string NAME_TAG_PARAMETERS = "ChangedParameters";
        private const string NAME_TAG_CHANNEL = "ChangedChannel";
        /// <summary>
        /// Root element of the change set built by IDtmMultiUser_Parameters_Add. It is created
        /// without a namespace, so the plain-name query there finds it.
        /// </summary>
        private const string NAME_ROOT = "DTM";
        /// <summary>
        /// Element that carries the whole cache as escaped text in an export document. Import,
        /// verification and the imported-variable lookup search for it first in the export
        /// namespace, then without one.
        /// </summary>
        private const string NAME_TAG_IMPEXP_PARAMETERS = "DTMParameter";
        private const string NAME_TAG_IMPEXP_CHANNEL = "ChannelParameterData";

        private const string NAME_DTM_DEVICE = "DtmDevice";
        private const string NAME_DTM_EXPORTED_VARIABLES = "ExportedVariables";
        /// <summary>
        /// The "fdt:" prefix is part of this name, so CreateElement must be given the FDT data
        /// types namespace along with it, as InitNew does.
        /// </summary>
        private const string NAME_DTM_VARIABLES = "fdt:DtmVariables";
        private const string NAME_DTM_BUSINFORMATION = "BusInformation";
        private const string NAME_DTM_SLAVEADDRESS = "SlaveAddress";
        private const string NAME_DTM_MASTER_SLAVE_BUS = "MasterSlaveBus";
        /// <summary>
        /// Default PA bus address that InitNew writes into MasterSlaveBus. A host document or the
        /// view can change it later through XML_DeviceAddress.
        /// </summary>
        private const string DEFAULT_SLAVE_BUS_ADDRESS = "126";

        /// <summary>
        /// These ids are compared with the busCategory attribute of the first fdt:BusCategory in
        /// the cache. PA1 and PA2 get PA handling: MasterSlaveBus, BMCP, modules and channels. HART
        /// and FF get a SlaveAddress element, and any other id gets no bus information.
        /// </summary>
        private const string PROTOCOLID_PA1 = "036D1497-387B-11D4-86E1-00E0987270B9";
        private const string PROTOCOLID_PA2 = "036D1499-387B-11D4-86E1-00E0987270B9";
        private const string PROTOCOLID_HART = "036D1498-387B-11D4-86E1-00E0987270B9";
        private const string PROTOCOLID_FF = "59629A40-285F-11DB-A98B-0800200C9A66";

        /// <summary>
        /// User ids passed with each item registration in SetAppletItemManagRef. NotifyChanged
        /// receives them back as lUserlong and switches on them, so each id must stay unique among
        /// the registered items.
        /// </summary>
        private const int USR_TAGNAME = 1;
        private const int USR_DIRTY = 2;
        private const int USR_DIAGNOSIS_STATUS = 3;
        private const int USR_DIAGNOSIS_DESCRIPTION = 4;
        private const int USR_GSDFILE = 5;
        private const int USR_IMPORT_ACTIVE = 6;
        private const int USR_TREND_LOG_PATH = 7;
        private const int USR_TREND_AUTOLOG_ENABLED = 8;
        private const int USR_TREND_INSTANCE_TIME = 9;
        private const int USR_PA_CONDENSED_STATUS = 10;

        private const int MASK_CURR_SOURCE_AND_SUP_BUSINESS_RULE = 20;

        private IAppletItemManager privAppletItemManager;
        private clsTkDispatcher privClsTkDispatcher;
        private Deployment privDeployment;
        private GsdParser privGSDParser;
        /// <summary>
        /// One "0"/"1" flag per module entry of the Fdt file. Instance_SetupFdtTypes allocates it
        /// and sets every entry to "0". IDtmParameterExt_UpdateModules sets matched entries to "1"
        /// and joins the array into strPAModulesSelected.
        /// </summary>
        private string[] arrSelected = null;
        /// <summary>
        /// Stays -1 if GetItemHandle finds no PAModulesSelected item, and in that case the stored
        /// selection string is not read at registration.
        /// </summary>
        private int intPAModulesSelectedHdl = -1;
        private string strPAModulesSelected;
        /// <summary>
        /// Name of the user recorded by IFdtEvents_OnLockDataSet. Empty means nobody is recorded,
        /// and then any user may unlock.
        /// </summary>
        private string strUserWhoHasLockedDataSet = string.Empty;
        private clsDataManagerDataItem privItemModuleCfg;
        private clsDataManagerDataItem privItemModuleSelection;
        private Debugging privObjDebugging;
        private XMLHelper privObjXMLHelper;
        private Publics privObjPublics;
        /// <summary>
        /// The DTM parameter document that this class reads and writes. InitNew,
        /// Instance_SetupDataCache and GetParameters replace it with a new object, while import and
        /// its failure path reload it in place. Code that holds an older reference therefore sees
        /// the reloads but not the replacements.
        /// </summary>
        internal XmlDocument objXmlDataCache;
        /// <summary>
        /// Multi-user change set. Save_To_PropertyBag clears it and refills it from the current
        /// data, while IFdtEvents_OnParameterChanged replaces it with another user's set. Null
        /// means no changes are collected.
        /// </summary>
        private XmlDocument privateXMLChangedData;
        /// <summary>
        /// Non-null only while an import runs. While it is set, XML_FdtVariable_Read looks here
        /// first for every variable except the private wrapper file names.
        /// </summary>
        private XmlDocument privateXMLImportExportData;
        /// <summary>
        /// Every module object built from the Fdt file whose setup succeeded, in file order.
        /// privConfiguredModules holds the subset that matched module nodes in the cache.
        /// </summary>
        private ArrayList privFdtModules;
        /// <summary>
        /// Parameter items keyed by name. Instance_SetupFdtTypes fills it from the plain parameter
        /// section and from the per-module and per-channel Fdt parameters, then passes it by ref
        /// into each channel and module setup.
        /// </summary>
        private Hashtable privFdtParameters;
        private Hashtable privFdtChannels;
        /// <summary>
        /// Last diagnosis status and description that NotifyChanged recorded. New view values are
        /// compared against this pair, so an audit event is raised only when one of the two
        /// differs.
        /// </summary>
        private string privDeviceDiagnosisStatus = DeviceDiagnosisStatus.OutputSignaValid.ToString();
        private string privDeviceDiagnosisDesc = string.Empty;
        private string strTrendInstanceTime = string.Empty;
        private string strTrendLogEnabled = string.Empty;
        private string strTrendLogPath = string.Empty;
        /// <summary>
        /// Tag that InitNew writes into DtmDevice once the DTM has loaded. When the applet item
        /// manager instance exists, InitNew first replaces it with the host's DefaultTag string.
        /// </summary>
        private string privDefaultTag = "DRAVEVIO DTM500/ - ";
        /// <summary>
        /// GSD path taken from the GSDFile applet item, with NULs trimmed. When non-empty it wins
        /// over the stored private GSD variable in BMCP building and in the device type lookup;
        /// empty means no override.
        /// </summary>
        private string strAlternateGSDFile = string.Empty;
        /// <summary>
        /// View handle given by the applet item manager in SetAppletItemManagRef. Every
        /// fncRegisterViewAtAppletItem call passes it, so it must be stored before those
        /// registrations run.
        /// </summary>
        private int privViewHdl;
        /// <summary>
        /// Item handles filled in SetAppletItemManagRef. The address, lock and BMCP handles come
        /// from GetItemHandle; the others come from registration, which sets them to -1 on failure.
        /// </summary>
        private int intAddressItemHdl;
        private int intDirtyHdl;
        private int intFdtLockedItemHdl;
        private int intTagNameHdl;
        private int intDeviceDiagnosisStatusHdl;
        private int intDeviceDiagnosisDescHdl;
        private int intImportActiveHdl;
        private int intBMCPDataHdl;

        private int intTrendLogPathHdl;
        private int intTrendInstanceTimeHdl;
        private int intTrendAutoLogEnabledHdl;
        /// <summary>
        /// Condensed status flag from the PROFIBUSCondensedStatus item. BMCP_GetSlavePrmBuffer uses
        /// it to force the fifth value of the Index 3 extension constant to 1 or 0.
        /// </summary>
        private bool blnPACondensedStatus = false;
        /// <summary>
        /// Modules matched to module nodes in the cache, in the order the nodes are found. BMCP
        /// user data, channel lists, InternalTopology and the protected check all follow this list.
        /// It is null after IDtmParameterExt_UpdateModules finds no module nodes in the cache.
        /// </summary>
        private ArrayList privConfiguredModules;

        /// <summary>
        /// Mirror of the ImportActive item, set through NotifyChanged. CloseInstance and
        /// WriteParameterInfo clear the item when this is true; they do not reset this field
        /// directly.
        /// </summary>
        private bool blnIsImportActive;

        /// <summary>
        /// Device type ids and GSD text that IDtmParameter_Update_DeviceTypeInfo sets and
        /// CreateBaseXmlForDocumentation reads. They stay null until that method finds a
        /// DtmDeviceType element.
        /// </summary>
        private string strGsdContents = null;
        private string strDeviceId = null;
        private string strVendorId = null;
        private string strClassificationId = null;
        /// <summary>
        /// Cached protocol id. XML_GetProtocolId looks it up again for as long as this stays empty.
        /// </summary>
        private string strProtocolId = string.Empty;
        private string strDeviceTypeName = string.Empty;
        /// <summary>
        /// Last tag and address read from or written to the cache. The setters compare against
        /// these, so a value equal to the last known one is not written again.
        /// </summary>
        private string strTagname = string.Empty;
        private string strAddress = string.Empty;

        /// <summary>
        /// Only the shared helper instances and an empty module list are set up here. InitNew or
        /// Load_From_PropertyBag, together with SetAppletItemManagRef, create the cache, GSD
        /// parser, Fdt tables and item handles later. The dispatcher arrives through TkDispatcher.
        /// </summary>
        public clsDataManager()
        {
            privObjPublics = Publics.Instance;
            privObjDebugging = Debugging.GetInstance;
            privObjXMLHelper = XMLHelper.Instance;
            privDeployment = new Deployment();
            privConfiguredModules = new ArrayList();
        }

        /// <summary>
        /// Must be set before InitNew, Load_From_PropertyBag, diagnosis changes or tag writes,
        /// because all of them call the dispatcher. Instance_SetupFdtTypes hands the same
        /// dispatcher to every channel and module it creates.
        /// </summary>
        internal clsTkDispatcher TkDispatcher { set { privClsTkDispatcher = value; } }

        #region IView members

        /// <summary>
        /// Runs when this object registers as a view. The address, lock and BMCP items are only
        /// looked up, so their changes do not come back through NotifyChanged. The remaining items
        /// are registered with a user id that lets NotifyChanged tell them apart. Of the lookup
        /// results, only the one for BMCP_DATA is checked.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            privAppletItemManager = clsAppletItemManager;
            privViewHdl = lViewHandle;
            int iDummy = -1;

            // bus address
            GeneralCodes fncResult = privAppletItemManager.GetItemHandle("&&private_PM&&Address", out intAddressItemHdl);

            // fdt lock item
            fncResult = privAppletItemManager.GetItemHandle("&&private_Fdt&&Locked", out intFdtLockedItemHdl);


            // BMCP Data private
            fncResult = privAppletItemManager.GetItemHandle("&&private&&BMCP_DATA", out intBMCPDataHdl);
            if (fncResult == GeneralCodes.S_OK)
            {
                // BMCP_DATA is reset to "0000" on every registration. BMCP_UpdateFromDTM later
                // lets this item's content override the merged BMCP.
                string strTemp = "0000";
                if (GeneralCodes.S_OK != privAppletItemManager.fncPutStringValue(intBMCPDataHdl, strTemp))
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                  "Writing AppletItem >>&&private&&BMCP_DATA<< failed!");
                }
            }

            // Handle -1 means the item is missing; the selection string is read only when it
            // exists.
            fncResult = privAppletItemManager.GetItemHandle("&&private&&PAModulesSelected", out intPAModulesSelectedHdl);
            if (intPAModulesSelectedHdl != -1)
                privAppletItemManager.fncGetStringValue(intPAModulesSelectedHdl, ref strPAModulesSelected);

            // privViewHdl must already be set, because registration passes it. Handles that fail
            // registration are set to -1.
            ViewHelper_Register("&&private_PM&&TagName", ref intTagNameHdl, USR_TAGNAME);
            ViewHelper_Register("&&private&&Dirty", ref intDirtyHdl, USR_DIRTY);
            ViewHelper_Register("&&private&&DiagnosisStatus", ref intDeviceDiagnosisStatusHdl,
                                USR_DIAGNOSIS_STATUS);
            ViewHelper_Register("&&private&&DiagnosisDescription", ref intDeviceDiagnosisDescHdl,
                                USR_DIAGNOSIS_DESCRIPTION);
            // These handles are not kept. Changes arrive through NotifyChanged with the user id.
            ViewHelper_Register("&&private&&GSDFile", ref iDummy, USR_GSDFILE);
            ViewHelper_Register("&&private&&ImportActive", ref intImportActiveHdl, USR_IMPORT_ACTIVE);
            ViewHelper_Register("&&private&&TrendLogPath", ref intTrendLogPathHdl, USR_TREND_LOG_PATH);
            ViewHelper_Register("&&private&&TrendAutoLogEnabled", ref intTrendAutoLogEnabledHdl,
                                USR_TREND_AUTOLOG_ENABLED);
            ViewHelper_Register("&&private&&TrendInstanceTime", ref intTrendInstanceTimeHdl,
                                USR_TREND_INSTANCE_TIME);
            ViewHelper_Register("&&private&&PROFIBUSCondensedStatus", ref iDummy, USR_PA_CONDENSED_STATUS);

            return ViewResult.S_OK;
        }

        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Runs for each change of a registered item. The GSD file, import flag and condensed
        /// status items only update fields here; their effect shows at the next BMCP build or host
        /// call. bShadowValue is not read.
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            #region NotifyChanged Variable declarations

            GeneralCodes fncResult;
            string strName;
            string strMemoText;

            #endregion

            if (privAppletItemManager == null)
            {
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "clsDataManager: privAppletItemManager Is null");
                return ViewResult.E_FAIL;
            }
            // The GSD file, import flag and condensed status are taken whatever the state bits
            // are. The other items run business rules only when neither state bit 4 nor bit 16 is
            // set (mask 20 = 0x14).
            switch (lUserlong)
            {
                case USR_GSDFILE:
                    // fncGetAsString reads the item as text, and NUL characters at either end are
                    // trimmed afterwards. An item holding only NULs therefore counts as no
                    // alternate GSD file.
                    fncResult = privAppletItemManager.fncGetAsString(lAppletItemHandle, ref strAlternateGSDFile, false);

                    strAlternateGSDFile = strAlternateGSDFile.Trim('\0');
                    break;
                case USR_IMPORT_ACTIVE:
                    // The flag is only stored here. CloseInstance and WriteParameterInfo read it
                    // to decide whether to clear the ImportActive item.
                    privAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref blnIsImportActive);
                    break;
                case USR_PA_CONDENSED_STATUS:
                    // The flag is only stored here. The next BMCP_GetSlavePrmBuffer call uses it,
                    // so the BMCP changes only when it is rebuilt.
                    privAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref blnPACondensedStatus);
                    break;
                default:
                    if ((lStateInfo & MASK_CURR_SOURCE_AND_SUP_BUSINESS_RULE) == 0)
                    {
                        switch (lUserlong)
                        {
                            case USR_DIRTY:
                                // The dirty item sets the FDT storage and data set states
                                // according to the DTM status; see ViewBr_DirtyStatus.
                                ViewBr_DirtyStatus();
                                break;
                            case USR_DIAGNOSIS_STATUS:
                            case USR_DIAGNOSIS_DESCRIPTION:
                                // Both items are read fresh whichever of the two changed, so
                                // status and description are compared as one pair. For example, if
                                // only the description changes from "" to "x", the stored status
                                // is rewritten with the same value and one event carries both.
                                string strStatus = ViewHelper_DeviceDiagnosisStatus;
                                strMemoText = ViewHelper_DeviceDiagnosisDescription;
                                if (strStatus.Equals(string.Empty) && strMemoText.Equals(string.Empty))
                                    return ViewResult.S_OK;

                                // The audit event is sent only when status or description actually
                                // changed. An empty status with an empty description is ignored
                                // earlier.
                                if (!strStatus.Equals(privDeviceDiagnosisStatus) ||
                                    !strMemoText.Equals(privDeviceDiagnosisDesc))
                                {
                                    privDeviceDiagnosisStatus = strStatus;
                                    privDeviceDiagnosisDesc = strMemoText;

                                    var auditTrailStatus = AuditTrailStatus.NotSupported;
                                    // A transaction that reports any other status produces no
                                    // event. The dispatcher must already be set at this point.
                                    auditTrailStatus = privClsTkDispatcher.DtmAuditTrailEvent_OnStartTransaction();
                                    if (auditTrailStatus == AuditTrailStatus.StartedSuccessfully ||
                                        auditTrailStatus == AuditTrailStatus.AlreadyActive)
                                    {
                                        // The event XML is built from the stored fields, which now
                                        // match the view values.
                                        var auditTrailXml = privObjXMLHelper.Create_AuditTrail_DeviceStatusEventXml(
                                            privDeviceDiagnosisDesc, privDeviceDiagnosisStatus);
                                        privClsTkDispatcher.DtmAuditTrailEvent_OnAuditTrailEvent(auditTrailXml);
                                    }
                                    // The transaction is closed only if this call opened it. With
                                    // AlreadyActive it belongs to another caller and stays open.
                                    if (auditTrailStatus == AuditTrailStatus.StartedSuccessfully)
                                        privClsTkDispatcher.DtmAuditTrailEvent_OnEndTransaction();
                                }
                                break;
                            case USR_TREND_AUTOLOG_ENABLED:
                                // The three trend values are only copied into their fields here.
                                // SaveTrendPrivateDataToDataset later writes the non-empty ones
                                // into the cache as private variables.
                                ViewHelper_GetTrendAutoLogEnabled();
                                break;
                            case USR_TREND_INSTANCE_TIME:
                                ViewHelper_GetTrendInstanceTime();
                                break;
                            case USR_TREND_LOG_PATH:
                                ViewHelper_GetTrendLogPath();
                                break;
                            case USR_TAGNAME:
                                // fetch tagname from applet item
                                strName = string.Empty;
                                // ReadTagname trims NULs, so a padded view tag still compares
                                // equal to the cached one.
                                ViewHelper_ReadTagname(ref strName);

                                // The XML setter refuses to change the tag in the created and
                                // new-enabled states. The second comparison therefore fires the
                                // parameter-changed event only when the tag really reached the
                                // data cache.
                                if (strName != XML_DeviceTagName)
                                {
                                    // This writes the view's address as well as its tag into the
                                    // cache, each only when it is non-empty.
                                    IDtmParameterExt_UpdateInstanceData();

                                    if (strName == XML_DeviceTagName)
                                        privClsTkDispatcher.privAsyncHelper_IDtmEvents_OnParameterChanged();
                                }

                                break;
                        }
                    }
                    break;
            }
            return ViewResult.S_OK;
        }

        /// <summary>
        /// The manager is cleared before Instance_Destroy runs, so that method skips its
        /// fncUnRegisterView call on this path and only releases the data.
        /// </summary>
        ViewResult IView.Destroy()
        {
            privAppletItemManager = null;
            Instance_Destroy();
            return ViewResult.S_OK;
        }

        #endregion IView members

        #region IFbInstanceData members

        /// <summary>
        /// Closing an instance only ends an active import flag; the cache and tables stay as they
        /// are.
        /// </summary>
        void IFbInstanceData.CloseInstance(IFdtContext Context, string InstanceID)
        {
            if (blnIsImportActive)
                ViewHelper_SetImportActiveStatus(false);
        }

        /// <summary>
        /// Deleting, writing by value and fncC2VBString are not offered. Each throws an Exception
        /// whose message is the name of E_FUNCTIONNOTSUPPORTED.
        /// </summary>
        void IFbInstanceData.DeleteParameter(IFdtContext Context, string InstanceID, string FdtName)
        {
            throw new Exception(GeneralCodes.E_FUNCTIONNOTSUPPORTED.ToString());
        }

        void IFbInstanceData.OpenInstance(IFdtContext Context, string InstanceID, ref string sConnection)
        {
            // do nothing
        }

        /// <summary>
        /// Returns the Display string of the named Fdt variable, taking an imported value first
        /// while an import runs. The only name with a fallback is "TAG", which is retried as "tag";
        /// any other miss throws ItemNotFoundException.
        /// </summary>
        object IFbInstanceData.ReadParameter(IFdtContext Context, string InstanceID, string Name)
        {
            string strValue = null;

            if (XML_FdtVariable_Read(Name, ref strValue))
                return strValue;

            // Host callers may ask for "TAG", while the stored variable may be lower case; both
            // names are tried before giving up.
            if (Name == "TAG")
            {
                Name = "tag";
                if (XML_FdtVariable_Read(Name, ref strValue))
                    return strValue;

                throw new ItemNotFoundException(GeneralCodes.AIM_E_ITEM_NOT_EXIST.ToString());
            }
            throw new ItemNotFoundException(GeneralCodes.AIM_E_ITEM_NOT_EXIST.ToString());
        }

        void IFbInstanceData.WriteParameter(IFdtContext Context, string InstanceID, string Name, object ParameterValue)
        {
            throw new Exception(GeneralCodes.E_FUNCTIONNOTSUPPORTED.ToString());
        }

        /// <summary>
        /// This is the path hosts use to write. The parameter's name and value become a DtmVariable
        /// whose Display element holds the value in its string attribute; the variable is created
        /// if it is missing.
        /// </summary>
        void IFbInstanceData.WriteParameterInfo(IFdtContext Context, string InstanceID, IFdtParameter Parameter)
        {
            // Any parameter write from the host ends an active import, just like closing the
            // instance.
            if (blnIsImportActive) {
                ViewHelper_SetImportActiveStatus(false);
            }
            if (null != Parameter)
                XML_FdtVariable_Write(Parameter.mName, Parameter.mValue);
        }

        string IFbInstanceData.fncC2VBString(ref object cstring)
        {
            throw new Exception(GeneralCodes.E_FUNCTIONNOTSUPPORTED.ToString());
        }

        #endregion IFbInstanceData members

        #region BMCP manipulation functions

        /// <summary>
        /// Offset is 1-based and four hex characters are read, giving a 16-bit value. For example,
        /// "001A..." read at offset 1 gives 26. It returns 0 for an empty string, offset 0, or
        /// fewer than four characters left: with a length of 10, offset 7 is read but offset 8 is
        /// not.
        /// </summary>
        internal int BMCP_GetItemLen(string BMCPString, int Offset)
        {
            int fncResult = 0;
            string strTemp = string.Empty;

            if (BMCPString.Length == 0)
                return 0;

            if (Offset == 0)
                return 0;

            if ((Offset + 3) > BMCPString.Length)
                return 0;

            // Substring turns the 1-based Offset into a 0-based start with Offset - 1.
            // Convert.ToInt32 with base 16 throws FormatException for non-hex text, and this
            // method does not catch it.
            strTemp = BMCPString.Substring(Offset - 1, 4);

            fncResult = Convert.ToInt32(strTemp, 16);
            return fncResult;
        }

        /// <summary>
        /// The GSD path comes from the alternate file named through the applet item if that is set,
        /// otherwise from the stored private variable. The Cfg and UserPrm data of the configured
        /// modules are appended in list order after the GSD Prm data.
        /// </summary>
        private void BMCP_GetSlaveData(ref string ConfigString, ref string ParamString)
        {
            // from slave GSD file => configurator
            string strTemp = string.Empty;
            int Prm_Data_Len = 0;
            byte SlotIndex = 1;

            if (strAlternateGSDFile != string.Empty)
                strTemp = strAlternateGSDFile;
            else
                XML_FdtVariable_Read("&&private_Wrapper&&GSDfile", ref strTemp);

            // On success the GSD result replaces ParamString, so the modules' user data always
            // follows the GSD Prm data. On a parse failure ParamString keeps what the caller
            // passed: empty from BMCP_Init, null from BMCP_UpdateFromDTM, which string
            // concatenation treats as empty.
            BMCP_GetSlaveParameterFromGSD(strTemp, ref ParamString, ref Prm_Data_Len);

            // here we check the configured modules
            if (privConfiguredModules != null)
            {
                if (privConfiguredModules.Count > 0)
                {
                    foreach (clsDataManagerModule objModule in privConfiguredModules)
                    {
                        for (; SlotIndex < objModule.Module_Slot; SlotIndex++)
                        {
                        }
                        // byte.Parse throws for a slot above 255.
                        SlotIndex = byte.Parse(objModule.Module_Slot.ToString());
                        // Module Cfg and user prm strings are appended as plain hex text without
                        // length words of their own. BMCP_Init and BMCP_UpdateFromDTM add the
                        // block length words afterwards.
                        ConfigString = ConfigString + objModule.Module_CfgData;
                        ParamString = ParamString + objModule.Module_UserPrm;

                    }
                }
            }
        }

        /// <summary>
        /// The parser is created once and kept. It is also what Gsd_GetItemAs* and BMCP_Init read
        /// from afterwards, so it must run before them. A parse error or load failure leaves
        /// Prm_Data_String unchanged and Prm_Data_Len at 0.
        /// </summary>
        private void BMCP_GetSlaveParameterFromGSD(string GsdFilePath, ref string Prm_Data_String, ref int Prm_Data_Len)
        {
            int iCnt;
            byte[] arrPrmData = null;

            Prm_Data_Len = 0;
            try
            {
                if (privGSDParser == null)
                    privGSDParser = new GsdParserClass();

                // parseGsdFile runs on every BMCP build, so later item reads reflect the most
                // recently parsed file.
                if (0 != privGSDParser.parseGsdFile(GsdFilePath))
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Invalid GSD file : " + GsdFilePath);
                    return;
                }
            }
            catch (Exception objError)
            {
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Loading COMGSDPARSER failed! : " + objError.Message);
                return;
            }

            // The buffer comes back as bytes plus a length. A length of 0 makes the result below
            // an empty string.
            BMCP_GetSlavePrmBuffer(ref Prm_Data_Len, ref arrPrmData);

            // Convert array into string....
            if (Prm_Data_Len > 0)
            {
                StringBuilder objStrBuilder = new StringBuilder();
                for (iCnt = 0; iCnt < Prm_Data_Len; iCnt++)
                {
                    // Later code halves these hex strings to count bytes, so each byte must appear
                    // here as two characters.
                    objStrBuilder.Append(privObjPublics.Convert_xmlHexByte((byte)arrPrmData.GetValue(iCnt)));
                }

                Prm_Data_String = objStrBuilder.ToString();
            }
            else
                Prm_Data_String = string.Empty;
        }

        /// <summary>
        /// This concatenates every Ext_User_Prm_Data_Const array in GSD order, then appends
        /// USER_PRM_DATA. Any value outside 0..255 raises OverflowException in the byte conversion,
        /// which yields Length 0 and a null buffer.
        /// </summary>
        private void BMCP_GetSlavePrmBuffer(ref int Length, ref byte[] arrbytPrm)
        {

            GsdItem objItem;
            GsdItem[] arrItems;
            int upper;
            int lower;
            int[] intprm = null;
            int prmlen = 0;
            int[] intprmtemp = null;
            int prmlentemp = 0;

            arrbytPrm = null;
            // Max_User_Prm_Data_Len only acts as a switch. When it is present and positive the
            // extension constants are gathered, but their actual count comes from the arrays, not
            // from this value.
            objItem = privGSDParser.getItem("Max_User_Prm_Data_Len");

            if(objItem != null)
            {
                prmlen = objItem.IntValue;
                if (prmlen > 0)
                {
                    // getItems returns every Ext_User_Prm_Data_Const entry, and they are
                    // concatenated in the order returned.
                    arrItems = privGSDParser.getItems("Ext_User_Prm_Data_Const");
                    if (arrItems != null)
                    {
                        for (int i = 0; i < arrItems.Length; i++)
                        {
                            objItem = arrItems[i];
                            if (objItem != null)
                            {
                                if(intprm == null)
                                {
                                    intprm = objItem.IntValues;
                                    // For the constant with Index 3 and five values, the fifth
                                    // value carries the condensed status flag and is forced to 1
                                    // or 0 from the PROFIBUSCondensedStatus applet item. This
                                    // happens whatever the GSD holds.
                                    if (objItem.Index == 3)
                                    {
                                        if (objItem.IntValues.Length == 5)
                                        {
                                            if (blnPACondensedStatus)
                                            {
                                                intprm[4] = 1;
                                                
                                            }
                                            else
                                            {
                                                intprm[4] = 0;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Grow-and-append: the earlier values keep their positions and
                                    // the new item follows. For example, lengths 3 and 5 give 8
                                    // values.
                                    int[] tempLenData = (int[])intprm.Clone();
                                    // The new array is sized for the old values plus the new
                                    // item's values, and the old values are copied back to its
                                    // start.
                                    intprm = new int[intprm.GetLength(0) + objItem.IntValues.Length];
                                    tempLenData.CopyTo(intprm, 0);
                                    int[] intValues = objItem.IntValues;
                                    if (objItem.Index == 3)
                                    {
                                        if (objItem.IntValues.Length == 5)
                                        {
                                            if (blnPACondensedStatus)
                                            {
                                                intValues[4] = 1;
                                            }
                                            else
                                            {
                                                intValues[4] = 0;
                                            }
                                        }
                                    }

                                    for (int j = 0; j < intValues.Length; j++)
                                    {
                                        // New values are written after the old ones, at offset
                                        // tempLenData.Length + j.
                                        intprm[tempLenData.GetLength(0) + j] = intValues[j];
                                    }
                                }
                            }
                            else
                            {
                                // A null entry only resets prmlen. Values already gathered stay in
                                // intprm, but the check below then needs the USER_PRM_DATA part to
                                // produce a buffer.
                                prmlen = 0;
                            }
                        }
                    }
                }
                else
                {
                    prmlen = 0;
                }
            }

            // USER_PRM_DATA counts only when USER_PRM_DATA_LEN is present and positive. The number
            // of bytes then taken comes from the USER_PRM_DATA array itself, not from the length
            // item.
            objItem = privGSDParser.getItem("USER_PRM_DATA_LEN");

            if (objItem != null)
            {
                prmlentemp = objItem.IntValue;
                if(prmlentemp > 0)
                {
                    objItem = privGSDParser.getItem("USER_PRM_DATA");
                    if(objItem != null)
                        intprmtemp = objItem.IntValues;
                    else
                        prmlentemp = 0;
                }
                else
                    prmlentemp = 0;
            }

            // && binds tighter than ||, so either source alone is enough. Both parts are sized
            // into one buffer, extension constants first.
            if (prmlen > 0 && intprm != null && intprm.Length > 0 || prmlentemp > 0 && intprmtemp.Length > 0)
            {
                int j = 0;
                // Both parts are sized in whenever they are non-null. For example, 3 extension
                // values and 4 user values give a 7-byte buffer, with the extension values at 0..2
                // and the user values at 3..6.
                int intLen = intprm == null ? 0 : intprm.Length;
                intLen += intprmtemp == null ? 0 : intprmtemp.Length;
                arrbytPrm = new byte[intLen];

                 // Fill in number values...
                if (intprm != null && intprm.Length > 0)
                {
                    lower = intprm.GetLowerBound(0);
                    upper = intprm.GetUpperBound(0);

                    for (int i = lower; i <= upper; i++)
                    {
                        try
                        {
                            // j runs across both loops, so the second part continues right after
                            // the first.
                            arrbytPrm.SetValue(System.Convert.ToByte(intprm.GetValue(i)), j++);
                        }
                        catch (OverflowException)
                        {
                            Length = 0;
                            arrbytPrm = null;
                            return;
                        }
                    }
                }

                if (intprmtemp != null && intprmtemp.Length > 0)
                {
                    lower = intprmtemp.GetLowerBound(0);
                    upper = intprmtemp.GetUpperBound(0);

                    for (int i = lower; i <= upper; i++)
                    {
                        try
                        {
                            arrbytPrm.SetValue(System.Convert.ToByte(intprmtemp.GetValue(i)), j++);
                        }
                        catch (OverflowException)
                        {
                            Length = 0;
                            arrbytPrm = null;
                            return;
                        }
                    }
                }


                // Length is the full buffer size, and it is set only after every value has
                // converted.
                Length = arrbytPrm.Length;
            }
            else
                Length = 0;
        }

        /// <summary>
        /// Builds a complete bus master configuration part as hex text: a 16-byte header, the
        /// User_Prm block, the Cfg block, then the GAP and SAP length words. BMCP_GetSlaveData runs
        /// first because it parses the GSD that every Gsd_GetItem* call below reads. Any exception
        /// yields the all-zero fallback instead of a partial string.
        /// </summary>
        private string BMCP_Init()
        {
            try
            {
                int fncResult;

                string strTemp = string.Empty;
                string strConfig = string.Empty;
                string strParam = string.Empty;
                int ExtendedDiagLen = 0;
                int ConfigDataLen = 0;
                bool blnIsFound = false;

                // Both strings start empty, so they end up as the GSD Prm data plus module user
                // data, and the module Cfg data alone.
                BMCP_GetSlaveData(ref strConfig, ref strParam);

                if (strConfig.Length == 0)
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error: Configuration is empty");

                // The Cfg block length word counts the Cfg bytes plus its own 2 bytes. For
                // example, config "A1B2" is 2 bytes, so it becomes "0004A1B2" and ConfigDataLen is
                // 4.
                strConfig = BMCP_LengthWord((strConfig.Length / 2) + 2) + strConfig;
                // ConfigDataLen counts the Cfg bytes plus the length word itself, which matches
                // the value just written.
                ConfigDataLen = strConfig.Length / 2;

                if (strParam.Length == 0)
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error: Parameter is empty");

                // The Prm block length is the Prm bytes, plus 2 for its length word, plus the 7
                // fixed bytes built on the next lines (4 zero bytes, 2 Ident_Number bytes, 1 zero
                // byte). For example, 5 Prm bytes give 14.
                ExtendedDiagLen = (strParam.Length / 2) + 2 + 7;

                // Gsd_GetItemAsNumber returns -1 when the item or the parser is missing; in that
                // case four zero digits stand in for the 2-byte ident.
                strTemp = Gsd_GetItemAsNumber("Ident_Number") == -1 ? "0000" : Gsd_GetItemAsNumber("Ident_Number").ToString("X4");
                // The Prm block is a length word, 4 zero bytes, the 2-byte Ident_Number, 1 zero
                // byte, then the prm bytes. For example, Ident_Number 0x1234 and prm "AB" give
                // "000A" + "00000000" + "1234" + "00" + "AB", where 10 = 1 + 2 + 7.
                strParam = BMCP_LengthWord(ExtendedDiagLen) + "00000000" + strTemp + "00" + strParam;

                // get values of GSD file item, for help check beneath function
                string strSalveFlags = BMCP_GetDataForSlFlag("00");

                // This builds an 8-digit binary string, most significant bit first, with sync in
                // bit 5 and freeze in bit 4. For example, sync 1 and freeze 0 give "00100000",
                // which is 0x20. A missing item yields "-1", so the base-2 conversion throws and
                // the outer catch returns the all-zero fallback.
                strTemp = "00" + Gsd_GetItemAsNumber("Sync_Mode_supp").ToString() + Gsd_GetItemAsNumber("Freeze_Mode_supp").ToString() + "0000";
                // Convert.ToInt32 with base 2 parses the digit string, and the value is then
                // written as hex with at least two digits.
                int temp = System.Convert.ToInt32(strTemp, 2);
                strTemp = temp.ToString("X2");

                // Each diagnostic item defaults to "00" when missing; otherwise it is written in
                // hex with at least two digits.
                string strMax_Diag_Data_Len = Gsd_GetItemAsString("Max_Diag_Data_Len", "00", true);
                // Alarm_Type_Supp takes the value of the first of these items that the GSD holds,
                // not a combination of them.
                string strAlarm_Type_Supp = Gsd_GetItemAsString(new string[] {"Diagnostic_Alarm_supp",
		                "Process_Alarm_supp",
                        "Pull_Plug_Alarm_supp",
                        "Status_Alarm_supp",
                        "Updata_Alarm_supp",
                        "Manufacturer_Specific_Alarm_supp",
                        "Alarm_Type_Mode_supp"} , "00", true);

                // This overload reports through blnIsFound whether Max_Data_Len exists, so the
                // fallback below runs only when it is absent.
                string strMax_Data_Len = Gsd_GetItemAsString("Max_Data_Len", "00", true, ref blnIsFound);

                if (!blnIsFound)
                {
                    // The fallback takes the decimal C1_Max_Data_Len and adds 4 before writing it
                    // as hex. For example, 240 becomes 244, written "F4".
                    strMax_Data_Len = Gsd_GetItemAsString("C1_Max_Data_Len", "00", false);
                    // When C1_Max_Data_Len is absent as well, its "00" default parses as 0 and the
                    // result is "04".
                    strMax_Data_Len = (int.Parse(strMax_Data_Len) + 4).ToString("X2");
                }

                string strDiag_Update_Delay = Gsd_GetItemAsString("Diag_Update_Delay", "00", true);
                string strAlarm_Sequence_Mode_Count = Gsd_GetItemAsString("Alarm_Sequence_Mode_Count", "00", true);

                // The header is 16 bytes: length word 2, slave flags 1, zero 1, five diagnostic
                // items 1 each, reserved 1 and 6 zero bytes. The total also counts the Prm and Cfg
                // blocks and the 2-byte GAP and SAP words. This only holds while every item
                // appended below is exactly two hex digits, so a GSD value above 0xFF would shift
                // every later offset.
                int BMCP_Length = 16 + ExtendedDiagLen + ConfigDataLen + 2 + 2; // length of this string, 2 bytes GAP_Length word, 2 bytes SAP_List_Length
                // The builder starts with the overall length word. For example, 1 prm byte and
                // config "A1B2" give 16 + 10 + 4 + 2 + 2 = 34, written "0022".
                StringBuilder objStrBuilder = new StringBuilder(BMCP_LengthWord(BMCP_Length));

                objStrBuilder.Append(strSalveFlags);
                objStrBuilder.Append("00");

                // add diagnostic infos here
                objStrBuilder.Append(strMax_Diag_Data_Len);  // Max_Diag_Data_Len
                objStrBuilder.Append(strAlarm_Type_Supp);    // Alarm_Type_Supp
                objStrBuilder.Append(strMax_Data_Len);  // Max_Data_Len
                objStrBuilder.Append(strDiag_Update_Delay);  // Diag_Update_Delay
                objStrBuilder.Append(strAlarm_Sequence_Mode_Count);  // Alarm_Sequence_Mode_Count

                objStrBuilder.Append("00"); // Reserved by Profibus (must be set to 0)
                objStrBuilder.Append("000000000000");  // down to end of these 16 bytes must be 0 - last 5 bytes to start User_Prm_data

                // The blocks follow the header in this order: Prm block, Cfg block, GAP word, SAP
                // word. BMCP_UpdateFromDTM depends on this order when it locates the Cfg block and
                // the tail.
                objStrBuilder.Append(strParam);
                objStrBuilder.Append(strConfig);
                // GAP and SAP each hold only their own 2-byte length word, so both are written as
                // "0002".
                objStrBuilder.Append(BMCP_LengthWord(2));  // GAP length
                objStrBuilder.Append(BMCP_LengthWord(2));  // SAP length

                strConfig = objStrBuilder.ToString();
                // The finished string is traced byte by byte before it is returned.
                BMCP_Trace(ref strConfig);
                return strConfig;
            }
            catch (Exception)
            {
                // The fallback is 20 zero bytes. Any exception while building, including base-2
                // conversion errors from the flag strings, ends up here.
                return "0000000000000000000000000000000000000000";
            }
        }

        /// <summary>
        /// This builds the slave flag byte from eight binary digits, most significant first. For
        /// example, Fail_Safe 1 and DPV1_Slave 1 give "00100100", which is 0x24. Values are taken
        /// in decimal, so a GSD value other than 0 or 1 makes the string invalid. A non-binary
        /// digit raises FormatException, which is not caught here and falls through to BMCP_Init's
        /// catch.
        /// </summary>
        private string BMCP_GetDataForSlFlag(string Sl_Flag)
        {

            StringBuilder strbldr = new StringBuilder();

            // Digits are appended most significant first, so Device_Active lands in bit 7 and the
            // last reserved digit in bit 0.
            strbldr.Append("0"); // Device_Active
            strbldr.Append("0"); // First_Cfg_downloaded
            // The first of these two names that exists in the GSD wins.
            strbldr.Append(Gsd_GetItemAsString(new string[] {"Fail_Safe", "Fail_Safe_Required"}, "0", false)); // Fail_Safe
            strbldr.Append(Gsd_GetItemAsString("Publisher_supp", "0", false)); // Publisher
            strbldr.Append(Gsd_GetItemAsString("DPV1_Slave", "0", false)); // DPV1_Slave
            strbldr.Append(Gsd_GetItemAsString("DPV1_Data_Types", "0", false)); // DPV1_Data_Types
            strbldr.Append(Gsd_GetItemAsString("Extra_Alarm_SAP_supp", "0", false)); // Extra_Alarm_SAP_supp
            strbldr.Append("0"); // Reserved by Profibus (must be 0)

            try
            {
                string strResult = "";
                var temp = System.Convert.ToInt32(strbldr.ToString(), 2);
                strResult = temp.ToString("X2");
                return strResult;
            }
            catch (OverflowException)
            {
                return Sl_Flag;
            }
        }

        /// <summary>
        /// This writes a length as two bytes, high byte first. For example, 300 becomes "01" + "2C"
        /// = "012C". Bits above 16 are dropped, so 65536 becomes "0000".
        /// </summary>
        private string BMCP_LengthWord(int LongVal)
        {
            string strTemp;
            int intTemp;
            byte bytTemp;

            intTemp = LongVal / 256;
            bytTemp = (byte)(intTemp & 0xFF);
            strTemp = privObjPublics.Convert_xmlHexByte(bytTemp);
            bytTemp = (byte)(LongVal & 0xFF);
            strTemp = strTemp + privObjPublics.Convert_xmlHexByte(bytTemp);

            return strTemp;
        }

        /// <summary>
        /// Writes the BMCP to the debug trace, eight bytes per line, with each line labelled by its
        /// byte range. For example, 20 bytes give lines for bytes 0..7 and 8..15, then a last
        /// partial line labelled 16..23 that holds bytes 16..19. The string is only read, although
        /// it is passed by ref.
        /// </summary>
        private void BMCP_Trace(ref string BMCP)
        {
            string strText = string.Empty;
            int i;
            int No_of_lines;

            // No_of_lines is the index of the last whole byte, so an odd trailing character is not
            // traced.
            No_of_lines = (BMCP.Length / 2) - 1;

            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Bus Master Configuration Part data:");

            for (i = 0; i <= No_of_lines; i++)
            {
                if ((i % 8) == 0)
                {
                    var temp = i + 8 - 1;
                    strText = "Byte " + i.ToString("D3") + ".." + temp.ToString("D3") + " :";
                    strText = strText + (BMCP.Substring(i * 2, 2)) + ", ";
                }
                else
                {
                    strText = strText + (BMCP.Substring(i * 2, 2)) + ", ";
                    if (((i + 1) % 8) == 0)
                    {
                        privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, strText);
                        strText = "";
                    }
                }
            }
            if (strText != "")
                privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, strText);
        }

        /// <summary>
        /// Rebuilds an existing BMCP so that its User_Prm and Cfg blocks match the current GSD and
        /// configured modules. The header bytes, the 7 fixed Prm bytes and the GAP/SAP tail come
        /// from BMCPCurrent; the prm data and the Cfg block are built afresh. BMCPCurrent must hold
        /// a full BMCP, because shorter text makes the Substring calls throw.
        /// </summary>
        private void BMCP_UpdateFromDTM(ref string BMCPCurrent)
        {
            string strConfigSection = string.Empty;
            string strPA1 = null;
            string strPA2 = null;
            string strPA1Merged;
            string strPA2Merged;
            string strTemp = string.Empty;

            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Execute clsDataManager::BMCP_UpdateFromDTM");

            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Current BMCP:" + BMCPCurrent);

            // Characters 4..31 are header bytes 2..15, the part after the overall length word.
            // They are kept as they are; only the length word is recomputed at the end.
            strPA1Merged = BMCPCurrent.Substring(4, 28);
            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "BMCP P1:" + strPA1Merged);

            // strConfigSection starts empty and strPA1 starts null. They receive the module Cfg
            // data, and the GSD Prm data plus module user data.
            BMCP_GetSlaveData(ref strConfigSection, ref strPA1);

            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Slave data:" + strPA1 + ", " + strConfigSection);
            // The Cfg length word counts the Cfg bytes plus its own 2, the same rule as in
            // BMCP_Init.
            strConfigSection = BMCP_LengthWord((strConfigSection.Length / 2) + 2) + strConfigSection;

            // ok here we get the configured modules user parameters and adding it to the existing one...
            // the data is retrieved from the privConfiguredModules module(s)...

            strPA2 = (BMCPCurrent.Substring(36, 14) + strPA1);
            // The new length word counts its own 2 bytes. For example, 7 fixed bytes plus 5 Prm
            // bytes gives 14, written as "000E".
            strPA2 = BMCP_LengthWord((strPA2.Length / 2) + 2) + strPA2;
            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Merged Prm_data:" + strPA2);

            // This reads the length word at hex position 33 (1-based), which is the word just
            // after the 16-byte header: the User_Prm block length in bytes. Doubling it gives hex
            // characters, so the next read lands on the Cfg block length word. For example, a
            // block of 14 bytes gives 28 characters and the next read at 33 + 28 = 61.
            int diaglenbyte = 2 * BMCP_GetItemLen(BMCPCurrent, 33);
            int gaplenbyte = 2 * BMCP_GetItemLen(BMCPCurrent, 33 + diaglenbyte);

            // The 28 header characters plus the 4-character overall length word make 32
            // characters. Adding the Prm and Cfg block lengths points just past the Cfg block, at
            // the GAP/SAP tail that is carried over unchanged.
            int skipbyte = strPA1Merged.Length + 4;
            // For example, a Prm block of 14 bytes (28 characters) and a Cfg block of 4 bytes (8
            // characters) put the tail at 28 + 8 + 32 = 68.
            strPA1 = BMCPCurrent.Substring(diaglenbyte + gaplenbyte + skipbyte);
            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "BCMP P2: " + strPA1);

            // The merged body is header bytes 2..15, the new Prm block, the new Cfg block, then
            // the old tail.
            strPA2Merged = strPA1Merged + strPA2 + strConfigSection + strPA1;

            // The overall length word also counts itself: the merged body bytes + 2.
            BMCPCurrent = BMCP_LengthWord((strPA2Merged.Length / 2) + 2) + strPA2Merged;
            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Merged BMCP:" + BMCPCurrent);

            // If the BMCP_DATA applet item can be read and holds no NUL character, its content
            // replaces the merged result completely. That includes the "0000" written to it during
            // view registration.
            if (GeneralCodes.S_OK != privAppletItemManager.fncGetStringValue(intBMCPDataHdl, ref strTemp))
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                              "Reading AppletItem >>&&private&&BMCP_DATA<< failed!");
            else
            {
                if (!strTemp.Contains("\0"))
                {
                    BMCPCurrent = strTemp;
                    privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Retrieved from DTM, BMCP:" + BMCPCurrent);
                }
            }
        }

        #endregion BMCP manipulation functions

        #region channel specific functions: 2521/DP implementation

        /// <summary>
        /// Never returns null, because an empty list is created when the field is null. A later
        /// IDtmParameterExt_UpdateModules call can still set the field back to null.
        /// </summary>
        internal ArrayList Data_ConfiguredModules
        {
            get
            {
                if (privConfiguredModules == null)
                    privConfiguredModules = new ArrayList();

                return privConfiguredModules;
            }
        }

        /// <summary>
        /// Null until Instance_SetupFdtTypes finds both channels and module entries in the Fdt
        /// file.
        /// </summary>
        internal ArrayList Data_FdtModules
        {
            get { return privFdtModules; }
        }

        /// <summary>
        /// Null until Instance_SetupFdtTypes finds at least one channel entry.
        /// </summary>
        internal Hashtable Data_FdtChannels
        {
            get { return privFdtChannels; }
        }

        /// <summary>
        /// Recreated by every Instance_SetupFdtTypes call. The channels and modules built in that
        /// call receive it by ref during their setup.
        /// </summary>
        internal Hashtable Data_FdtParameters
        {
            get { return privFdtParameters; }
        }

        /// <summary>
        /// Set by Instance_SetupFdtTypes when the Fdt file has the module configuration or
        /// selection parameter; null otherwise.
        /// </summary>
        internal clsDataManagerDataItem Data_ItemModuleCfg
        {
            get { return privItemModuleCfg; }
        }

        internal clsDataManagerDataItem Data_ItemModuleSelection
        {
            get { return privItemModuleSelection; }
        }

        /// <summary>
        /// Returns the current cache object. After GetParameters or SetupDataCache replace it,
        /// earlier results of this property still point at the old document.
        /// </summary>
        public XmlDocument XMLDataCache
        {
            get { return objXmlDataCache; }
        }

        #endregion channel specific functions: 2521/DP implementation

        #region Private Access p'ties

        /// <summary>
        /// Both read the FDT element's storageState or dataSetState attribute. They return
        /// "Undefined" when there is no cache or no FDT element.
        /// </summary>
        internal string IDtmParameterExt_StateStorage
        {
            get { return GetParameterState(true); }
        }

        internal string IDtmParameterExt_StateDataset
        {
            get { return GetParameterState(false); }
        }

        #endregion Private Access p'ties

        #region Parameter Data functions

        /// <summary>
        /// The steps run in this order: build a fresh cache from the device type, write the private
        /// wrapper variables, load the DTM from the SVD file, build the Fdt types, then fill tag,
        /// address and BMCP. Fdt types need the loaded DTM, and the BMCP needs the GSD parser and
        /// modules, so the order matters. It returns false when the device type is not in the
        /// catalogue or the DTM fails to load.
        /// </summary>
        internal bool IDtmParameterExt_InitNew(string DeviceTypeXml, string FdtTag)
        {
            bool blnResult = false;
            string strSVDFile = null;
            string strGSDFile = null;
            string strDeviceIdentFile = null;
            string strSingleInstanceDataAccessFile = null;
            string strSingleDeviceDataAccessFile = null;
            string strQuery;
            XmlElement objElemDtmDevice = null;
            XmlElement objElemBusInfo = null;
            XmlElement objElemBusdata = null;
            XmlElement objElemDevtype = null;
            XmlElement objElemExportedVariables = null;
            XmlElement objElemDTM = null;
            XmlElement objElemDtmVariables = null;
            XmlDocument objXMLDocument = null;
            XmlDocument objDevTypeXMLDoc = new XmlDocument();
            // LoadXml throws XmlException for malformed device type text, and this method does not
            // catch it.
            objDevTypeXMLDoc.LoadXml(DeviceTypeXml);

            if (privObjXMLHelper.Load_XmlDoc(ref objDevTypeXMLDoc, ref objXMLDocument))
            {
                strQuery = "//fdt:DtmDeviceType";
                // The dtmi, fdt and appId prefixes are bound for the device type query, but only
                // fdt is used in it.
                XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXMLDocument.NameTable);
                objNamespaceMgr.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml" );
                objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                objNamespaceMgr.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");
                objElemDevtype = (XmlElement)objXMLDocument.SelectSingleNode(strQuery, objNamespaceMgr);
                if (objElemDevtype != null)
                {
                    // The catalogue lookup fills all five file paths through ref. A device type
                    // that is not in the catalogue ends initialisation with false.
                    if (privDeployment.Check_DeviceType_in_DeviceCatalogue(ref objElemDevtype, ref strSVDFile,
                                                                           ref strGSDFile, ref strDeviceIdentFile,
                                                                           ref strSingleInstanceDataAccessFile,
                                                                           ref strSingleDeviceDataAccessFile))
                    {

                        // Create_XMLDom_Fdt provides the new cache document and its root element
                        // objElemDTM, and every element built below ends up under that root.
                        privObjXMLHelper.Create_XMLDom_Fdt(ref objXmlDataCache, ref objElemDTM);

                        if (objXmlDataCache != null)
                        {
                            privObjXMLHelper.Set_XmlNameSpace(ref objElemDTM, "", "x-schema:DTMParameterSchema.xml");
                            privObjXMLHelper.Set_XmlNameSpace(ref objElemDTM, "fdt",
                                                              "x-schema:FDTDataTypesSchema.xml");

                            // A new data set starts as transient/default. Save_To_PropertyBag
                            // later sets persistent/validModified before it returns the data.
                            IDtmParameterExt_SetParameterStates("transient", "default");

                            // ImportNode copies the device type element into the cache's document;
                            // AppendChild only accepts nodes owned by that document.
                            XmlNode importedElement = objXmlDataCache.ImportNode(objElemDevtype, true);
                            objElemDTM.AppendChild(importedElement);

                            objElemDtmDevice = objXmlDataCache.CreateElement(NAME_DTM_DEVICE);
                            // FdtTag is only a first value. Once the DTM loads, the tag attribute
                            // is set to privDefaultTag.
                            objElemDtmDevice.SetAttribute("tag", "x-schema:FDTDataTypesSchema.xml", FdtTag);

                            objElemExportedVariables =
                                objXmlDataCache.CreateElement(NAME_DTM_EXPORTED_VARIABLES);
                            // XML_FdtVariable_Write adds every variable under this DtmVariables
                            // element, named Parameters. It is therefore put into the tree before
                            // the writes below.
                            objElemDtmVariables = objXmlDataCache.CreateElement(NAME_DTM_VARIABLES,
                                                                                    "x-schema:FDTDataTypesSchema.xml");
                            objElemDtmVariables.SetAttribute("name", "Parameters");

                            // The protocol id is read from BusCategories and cached for the life
                            // of the instance. The device type must therefore be appended before
                            // this first read.
                            string protocolid = XML_GetProtocolId;
                            switch (protocolid)
                            {
                                case PROTOCOLID_FF:
                                case PROTOCOLID_HART:
                                    objElemBusInfo = objXmlDataCache.CreateElement(NAME_DTM_BUSINFORMATION);
                                    objElemBusdata = objXmlDataCache.CreateElement(NAME_DTM_SLAVEADDRESS);
                                    // HART and FF get a slave address of 0. PA gets bus address
                                    // 126 and a "0000" BMCP placeholder that
                                    // IDtmParameterExt_InsertBMCP replaces later.
                                    objElemBusdata.SetAttribute("slaveAddress", "0");
                                    objElemBusInfo.AppendChild(objElemBusdata);
                                    objElemDtmDevice.AppendChild(objElemBusInfo);
                                    break;
                                case PROTOCOLID_PA1:
                                case PROTOCOLID_PA2:
                                    objElemBusInfo = objXmlDataCache.CreateElement(NAME_DTM_BUSINFORMATION);
                                    objElemBusdata = objXmlDataCache.CreateElement(NAME_DTM_MASTER_SLAVE_BUS);
                                    objElemBusdata.SetAttribute("busAddress", DEFAULT_SLAVE_BUS_ADDRESS);
                                    objElemBusdata.SetAttribute("busMasterConfigurationPart", "0000");
                                    objElemBusInfo.AppendChild(objElemBusdata);
                                    objElemDtmDevice.AppendChild(objElemBusInfo);
                                    break;
                                default:
                                    privObjDebugging.TraceMessage(TraceLvl.TRC_WARNING,
                                                                  "no protocol specific bus information to add");
                                    break;
                            }

                            objElemExportedVariables.AppendChild(objElemDtmVariables);
                            objElemDtmDevice.AppendChild(objElemExportedVariables);
                            objElemDTM.AppendChild(objElemDtmDevice);

                            // The SVD, device ident and data access paths are written
                            // unconditionally; the GSD path is written only when the catalogue
                            // gave one.
                            XML_FdtVariable_Write("&&private_Wrapper&&SVDfile", strSVDFile);

                            if (strGSDFile != null)
                                XML_FdtVariable_Write("&&private_Wrapper&&GSDfile", strGSDFile);

                            // The alternate GSD takes effect only for this local value. The stored
                            // private variable keeps the catalogue GSD.
                            if (strAlternateGSDFile != string.Empty)
                                strGSDFile = strAlternateGSDFile;


                            XML_FdtVariable_Write("&&private_Wrapper&&DeviceIdentfile", strDeviceIdentFile);

                            XML_FdtVariable_Write("&&private_Wrapper&&SingleInstanceDataAccessfile",
                                                  strSingleInstanceDataAccessFile);
                            XML_FdtVariable_Write("&&private_Wrapper&&SingleDeviceDataAccessfile",
                                                  strSingleDeviceDataAccessFile);

                            // Only non-empty trend fields are written. In a fresh instance those
                            // are the values already received through NotifyChanged.
                            SaveTrendPrivateDataToDataset();

                            privObjXMLHelper.XML_Trace(ref objXmlDataCache, "InitNewData");
                            blnResult = true;
                        }
                    }
                    else
                    {
                        privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                      "IDtmParameter_InitNew: Device type identification failed!");
                    }
                }
                else
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                  "IDtmParameter_InitNew: Missing element: fdt:DtmDeviceType");
                }
            }
            else
            {
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                              "IDtmParameter_InitNew: XML file fault for DeviceType");
            }
            // This second part runs only when the cache was built, and DtmLoad uses the SVD path
            // from the catalogue.
            if (blnResult)
            {
                IDtmParameterExt_SetParameterStates("transient", "default");
                if (privClsTkDispatcher.DtmLoad(strSVDFile))
                {
                    // Instance_SetupFdtTypes reads the Fdt file parser after DtmLoad and builds
                    // fresh parameter, channel and module tables.
                    Instance_SetupFdtTypes();

                    strQuery = "//dtmpara:DtmDevice";

                    if (privObjPublics.objApplet.AppletItemManagerInstance != null)
                    {
                        // The host's DefaultTag string, if available, overrides the built-in
                        // default tag.
                        privObjPublics.objApplet.AppletItemManagerInstance.DDManagInst.GetGeneralString("DefaultTag",
                                                                                                        out
                                                                                                            privDefaultTag);
                    }

                    // The result of Set_XmlAttribute is overwritten below, so only the success of
                    // DtmLoad decides the return value.
                    blnResult = privObjXMLHelper.Set_XmlAttribute(ref objXmlDataCache, strQuery,
                                                                  "tag", privDefaultTag);
                    privObjXMLHelper.XML_Trace(ref objXmlDataCache, "InitNewData_DefaultTag");
                    // UpdateObjects below writes through item handles, so it runs after the view
                    // is registered.
                    privObjPublics.objApplet.AppletItemManagerInstance.fncRegisterView(this);
                    // In the running state the XML_DeviceTagName setter accepts changes; in the
                    // created and new-enabled states it ignores them.
                    privClsTkDispatcher.DtmStatus = DtmStatus.DtmIsRunning;

                    IDtmParameterExt_UpdateObjects();
                    // A fresh PA cache holds the "0000" placeholder, so InsertBMCP builds a full
                    // BMCP through BMCP_Init here.
                    IDtmParameterExt_InsertBMCP();

                    blnResult = true;
                }
                else
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmParameter_InitNew: Loading DTM failed!");
                    blnResult = false;
                }
            }

            return blnResult;
        }

        /// <summary>
        /// An attribute of at most 4 characters is only the "0000" placeholder from InitNew, so a
        /// full BMCP is built. Anything longer is merged with the current slave data instead.
        /// </summary>
        internal void IDtmParameterExt_InsertBMCP()
        {
            string busMasterConfigurationPart = string.Empty;
            XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
            objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
            objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

            string strQuery = "//dtmpara:MasterSlaveBus";
            // Caches for HART or FF have no MasterSlaveBus, so nothing changes for them.
            XmlElement objElemBusdata = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);

            if (objElemBusdata == null)
            {
                // This is a fallback for caches where MasterSlaveBus has no namespace.
                strQuery = "//MasterSlaveBus";
                objElemBusdata = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);
            }

            if (objElemBusdata != null)
            {
                busMasterConfigurationPart = privObjXMLHelper.Fetch_XmlAttributeValue(objElemBusdata, "busMasterConfigurationPart");

                // For example, "0000" has 4 characters and is replaced by a new BMCP, while a
                // 100-character BMCP is merged through BMCP_UpdateFromDTM.
                if (busMasterConfigurationPart.Length <= 4)
                    busMasterConfigurationPart = BMCP_Init();
                else
                    BMCP_UpdateFromDTM(ref busMasterConfigurationPart);

                // The attribute is set on whichever element the two queries found.
                objElemBusdata.SetAttribute("busMasterConfigurationPart", busMasterConfigurationPart);
            }
        }

        /// <summary>
        /// For PA the internal topology is removed and rebuilt from the configured modules, so
        /// stale modules are not returned.
        /// </summary>
        internal XmlDocument IDtmParameterExt_GetParameters(string parameterPath)
        {
            // Tag and address are pulled from the view into the cache first, so the returned
            // document reflects the view.
            IDtmParameterExt_UpdateInstanceData();
            var protocolId = XML_GetProtocolId;

            if (protocolId == PROTOCOLID_PA1 || protocolId == PROTOCOLID_PA2)
            {
                // The device type ids and GSD text are refreshed and attached to DtmDeviceType
                // before the modules add their data.
                IDtmParameter_Update_DeviceTypeInfo();

                //Delete internal topology if any
                var nameSpaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
                nameSpaceMgr.AddNamespace("dtmi", "x-schema:DTMParameterSchema.xml");
                nameSpaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                var strquery = "/dtmi:FDT/dtmi:DtmDevice/dtmi:InternalTopology";
                var strList = objXmlDataCache.SelectSingleNode(strquery, nameSpaceMgr);
                if (strList != null)
                {
                    strList.ParentNode.RemoveChild(strList);
                }

                if (privConfiguredModules != null)
                {
                    if (privConfiguredModules.Count > 0)
                    {
                        foreach (clsDataManagerModule objModule in privConfiguredModules)
                        {
                            // Each configured module writes its data into the cache, in list
                            // order. The document is passed by ref, so the field sees any document
                            // a module assigns.
                            objModule.IDtmParameter_GetModuleData(ref objXmlDataCache);
                        }
                    }
                }
            }
            
            // The cache is round-tripped through its text form to strip empty default-namespace
            // declarations and the repeated fdt prefix on DtmDeviceType. Reloading the text checks
            // that it still parses.
            var xmlstr = objXmlDataCache.OuterXml;
            var tempXML = new XmlDocument();
            // The schema set is carried over to the reparsed document.
            tempXML.Schemas = objXmlDataCache.Schemas;
            try
            {
                // This first parse only checks the unrepaired text; the replacements are applied
                // after it succeeds.
                tempXML.LoadXml(xmlstr);
                privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Repairing XML Data cache");
                xmlstr = xmlstr.Replace("xmlns=\"\"", "");
                xmlstr = xmlstr.Replace("<fdt:DtmDeviceType xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"",
                                        "<fdt:DtmDeviceType");

                tempXML.LoadXml(xmlstr);
                privObjXMLHelper.XML_Trace(ref tempXML, "TestReplace_1");
                // The cache becomes a new object here, and older references keep the previous
                // document.
                objXmlDataCache = tempXML;
            }
            catch (XmlException errormsg)
            {
                // Reached when the cache text does not reparse as it is; the same repair is then
                // tried once more.
                privObjXMLHelper.Handle_XMLException("XML Data cache", ref errormsg);

                xmlstr = xmlstr.Replace("xmlns=\"\"", "");
                xmlstr = xmlstr.Replace("<fdt:DtmDeviceType xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"",
                                        "<fdt:DtmDeviceType");
                try
                {
                    tempXML.LoadXml(xmlstr);
                }
                catch (XmlException errormsg2)
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "XML Data chache still invalid!");
                    privObjXMLHelper.Handle_XMLException("XML Data cache", ref errormsg2);
                    privObjXMLHelper.XML_Trace(ref objXmlDataCache, "InvalidCache");
                }
                privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Writeback repaired XML Cache");
                objXmlDataCache = tempXML;
            }

            privObjXMLHelper.XML_Trace(ref objXmlDataCache, "Parameters");

            return objXmlDataCache;
        }

        /// <summary>
        /// The trend data is restored to the view before the GSD is resolved. For PA a GSD path is
        /// needed as well unless an alternate one is set. Both paths are rebased onto the current
        /// installation root.
        /// </summary>
        private bool IDtmParameterExt_GetDeviceType(ref string SVDfile, ref string GSDfile)
        {
            bool blnResult = false;

            if (objXmlDataCache != null)
            {
                // The SVD read decides the result. For non-PA protocols GSDfile is left as passed
                // in, and both paths are still rebased below.
                blnResult = XML_FdtVariable_Read("&&private_Wrapper&&SVDfile", ref SVDfile);

                // The trend values are restored from the loaded cache into their fields, then
                // pushed into the view items.
                FetchTrendPrivateDataFromDataset();
                ViewHelper_WriteTrendPrivateData();
                string prottype = XML_GetProtocolId;
                if (prottype == PROTOCOLID_PA1 || prottype == PROTOCOLID_PA2)
                {
                    if (strAlternateGSDFile != string.Empty)
                        GSDfile = strAlternateGSDFile;
                    else
                        blnResult = blnResult && XML_FdtVariable_Read("&&private_Wrapper&&GSDfile", ref GSDfile);
                }
            }

            if (blnResult)
            {
                IDtmParameterExt_GetDeviceTypePath(ref GSDfile);
                IDtmParameterExt_GetDeviceTypePath(ref SVDfile);
            }

            return blnResult;
        }

        /// <summary>
        /// IndexOf returns -1 when the marker is missing, so the whole path is appended to the
        /// root. A marker at position 0 leaves the path unchanged. For example,
        /// "C:\Old\XML\SVD-XML\a.xml" becomes the root + "XML\SVD-XML\a.xml".
        /// </summary>
        private void IDtmParameterExt_GetDeviceTypePath(ref string FilePath)
        {
            int iPos = 0;

            if (string.IsNullOrEmpty(FilePath))
                return;

            iPos = FilePath.IndexOf(@"\XML\SVD-XML");
            if (iPos != 0)
            {
                var installationRoot = privObjPublics.objDlg.GetInstallationRoot;
                // Substring(iPos + 1) drops the marker's leading backslash; with iPos at -1 it
                // keeps the whole path.
                string strTrimmedPath = FilePath.Substring(iPos + 1);
                FilePath = installationRoot + strTrimmedPath;
            }
        }

        /// <summary>
        /// Replaces the cache with the given document and pushes its tag and address into the view.
        /// ParameterPath is not read. When the load fails, the old cache stays and the view is not
        /// touched.
        /// </summary>
        private bool IDtmParameterExt_LoadParameters(string ParameterPath, XmlDocument FdtXmlDocument)
        {

            bool blnResult = Instance_SetupDataCache(FdtXmlDocument);

            if (blnResult)
                IDtmParameterExt_UpdateObjects();

            return blnResult;
        }

        /// <summary>
        /// The incoming DtmVariables replace the cached ones. The bus information is handled as
        /// PROFIBUS when MasterSlaveBus is present, otherwise as HART when SlaveAddress is present.
        /// The tag is copied last and succeeds only if the bus part succeeded. The view is
        /// refreshed in every case.
        /// </summary>
        internal bool IDtmParameterExt_SetParameters(string ParameterPath, XmlDocument FdtXmlDocument)
        {
            bool blnResult = false;
            XmlDocument objDocTmp = new XmlDocument();
            XmlElement objElemSource = null;
            XmlElement objElemBusInfo = null;
            XmlElement objElemBusdata = null;
            string strQuery = null;

            // The host document is loaded into objDocTmp. The reads below come from that document,
            // and the writes go to the cache.
            blnResult = privObjXMLHelper.Load_XmlDoc(ref FdtXmlDocument, ref objDocTmp);
            privObjXMLHelper.XML_Trace(ref objDocTmp, "IDtmParameterExt_SetParameters");

            if (blnResult)
            {
                strQuery = "//fdt:DtmVariables";
                XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objDocTmp.NameTable);
                objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                objElemSource = (XmlElement)objDocTmp.SelectSingleNode(strQuery, objNamespaceMgr);
                if (objElemSource != null)
                {
                    // keep data consistent with Profile_1.2 stuff
                    strQuery = "//fdt:DtmVariables";
                    XmlNamespaceManager objNamespaceMgrTmp = new XmlNamespaceManager(objXmlDataCache.NameTable);
                    objNamespaceMgrTmp.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                    objNamespaceMgrTmp.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                    objNamespaceMgrTmp.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");
                    XmlNode objRootDtmVariables =
                        objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgrTmp);
                    if (objRootDtmVariables != null)
                    {
                        XmlNode objImportElement = objXmlDataCache.ImportNode(objElemSource, true);
                        XmlNode objParentOfDtmVariables = objRootDtmVariables.ParentNode;
                        // ReplaceChild keeps the position of DtmVariables under its parent, and
                        // the imported copy belongs to the cache document.
                        objParentOfDtmVariables.ReplaceChild(objImportElement, objRootDtmVariables);
                    }
                    else
                    {
                        strQuery = "//ExportedVariables";
                        XmlNode objExVar = (XmlElement)objDocTmp.SelectSingleNode(strQuery, objNamespaceMgr);
                        if (objExVar != null)
                            objExVar.AppendChild(objElemSource);
                        else
                            privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,"IDtmParameterExt_SetParameters -- Exported Variables Node is missing - SOMETHING IS REALLY WRONG..");
                    }
                }
                else
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,
                                                  "objElemBusInfo - Exported variable list is empty");
                }

                strQuery = "//dtmpara:BusInformation";
                objElemBusInfo =
                    (XmlElement)objDocTmp.SelectSingleNode(strQuery, objNamespaceMgr);
                if (objElemBusInfo != null)
                {
                    // An XPath starting with "//" searches the whole document, not only the
                    // BusInformation element.
                    objElemBusdata =
                        (XmlElement)objElemBusInfo.SelectSingleNode("//dtmpara:MasterSlaveBus", objNamespaceMgr);

                    if (objElemBusdata != null)
                    {
                        // The PROFIBUS path merges the host's BMCP and copies busAddress.
                        blnResult = IDtmParameterExt_SetParameters_PROFIBUS(ref objDocTmp);
                    }
                    else
                    {
                        objElemBusdata =
                            (XmlElement)objElemBusInfo.SelectSingleNode("//dtmpara:SlaveAddress", objNamespaceMgr);

                        if (objElemBusdata != null)
                        {
                            // The HART path copies only slaveAddress.
                            blnResult = IDtmParameterExt_SetParameters_HART(ref objDocTmp);
                        }
                        else
                        {
                            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,
                                                          "IDtmParameterExt_SetParameters - objElemBusdata Is null");
                        }
                    }
                }
                else
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,
                                                  "IDtmParameterExt_SetParameters - objElemBusInfo Is null");
                }

                strQuery = "//dtmpara:DtmDevice";
                // Without bus data, blnResult still holds the load result, so the tag is copied in
                // that case too. The same DtmDevice query is used on both documents.
                blnResult = blnResult &&
                            privObjXMLHelper.Copy_XmlAttribute(ref objDocTmp, ref objXmlDataCache, strQuery, "fdt:tag");
            }

            // The view is refreshed from the cache even when loading the host document failed.
            IDtmParameterExt_UpdateObjects();

            return blnResult;
        }

        /// <summary>
        /// Copies slaveAddress from the host document's SlaveAddress element to the cache's, using
        /// the same query on both.
        /// </summary>
        private bool IDtmParameterExt_SetParameters_HART(ref XmlDocument XmlDoc)
        {
            const string strQuery = "//dtmpara:SlaveAddress";
            return privObjXMLHelper.Copy_XmlAttribute(ref XmlDoc, ref objXmlDataCache, strQuery, "slaveAddress");
        }

        /// <summary>
        /// The incoming BMCP is merged with the current slave data and written into the cache.
        /// busAddress is then copied. This assumes the cache holds a MasterSlaveBus element.
        /// </summary>
        private bool IDtmParameterExt_SetParameters_PROFIBUS(ref XmlDocument XmlDoc)
        {
            bool blnCopyOk = false;
            XmlElement objElemBusdata = null;
            XmlElement objElemBusdataTmp = null;
            string strDocMasterSlaveBusBusMasterConfigurationPart = "";
            string strPrivMasterSlaveBusBusMasterConfigurationPart = "";

            string strQuery = "//dtmpara:MasterSlaveBus";

            XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(XmlDoc.NameTable);
            objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
            objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

            // The host document is searched only with the namespace-qualified query.
            objElemBusdata = (XmlElement)XmlDoc.SelectSingleNode(strQuery, objNamespaceMgr);
            if (objElemBusdata != null)
                strDocMasterSlaveBusBusMasterConfigurationPart = privObjXMLHelper.Fetch_XmlAttributeValue(objElemBusdata, "busMasterConfigurationPart");

            strQuery = "//MasterSlaveBus";

            XmlNamespaceManager objNamespaceMgrTmp = new XmlNamespaceManager(objXmlDataCache.NameTable);
            objNamespaceMgrTmp.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
            objNamespaceMgrTmp.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

            // The cache is searched unqualified first and then qualified, the reverse of the order
            // in IDtmParameterExt_InsertBMCP.
            objElemBusdataTmp =
                (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgrTmp);

            if (objElemBusdataTmp == null)
            {
                strQuery = "//dtmpara:MasterSlaveBus";

                XmlNamespaceManager objNamespaceMgrTmp2 = new XmlNamespaceManager(objXmlDataCache.NameTable);
                objNamespaceMgrTmp2.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                objNamespaceMgrTmp2.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                objElemBusdataTmp =
                    (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgrTmp2);
            }
            if (objElemBusdataTmp != null)
                strPrivMasterSlaveBusBusMasterConfigurationPart =
                    privObjXMLHelper.Fetch_XmlAttributeValue(objElemBusdataTmp, "busMasterConfigurationPart");

            // The host's BMCP text is the base for the merge: header and tail come from it, while
            // Prm data and Cfg come from the GSD and the configured modules.
            BMCP_UpdateFromDTM(ref strDocMasterSlaveBusBusMasterConfigurationPart);

            objElemBusdataTmp.SetAttribute("busMasterConfigurationPart",strDocMasterSlaveBusBusMasterConfigurationPart);

            // The return value reflects only the busAddress copy.
            blnCopyOk = privObjXMLHelper.Copy_XmlAttribute(ref XmlDoc, ref objXmlDataCache, "//dtmpara:MasterSlaveBus", "busAddress");

            return blnCopyOk;
        }

        /// <summary>
        /// An empty argument leaves that attribute unchanged. Both attributes live in the
        /// FDTDataTypes namespace.
        /// </summary>
        internal void IDtmParameterExt_SetParameterStates(string StorageState, string DataSetState)
        {
            // Setting states of Parameters in the private data cache, then returning them as part of the parameters as required by IDtm...

            string strQuery = "//dtmpara:FDT";

            XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
            objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
            objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

            XmlElement dtmElement = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);

            if (dtmElement == null)
            {
                strQuery = "//FDT";
                dtmElement = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);
            }

            if (dtmElement != null)
            {
                // Empty arguments are skipped, so a caller can change one state alone.
                if (StorageState.Length != 0)
                    dtmElement.SetAttribute("storageState", "x-schema:FDTDataTypesSchema.xml", StorageState);

                if (DataSetState.Length != 0)
                    dtmElement.SetAttribute("dataSetState", "x-schema:FDTDataTypesSchema.xml", DataSetState);
            }
            else
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Element is empty in  IDtmParameterExt_SetParameterStates");
        }

        /// <summary>
        /// Only the unqualified FDT query is tried here, unlike
        /// IDtmParameterExt_SetParameterStates, which tries the namespace first.
        /// </summary>
        internal void IDtmParameterExt_SetModifiedinDeviceState(bool Modified)
        {
            const string strQuery = "//FDT";

            XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
            objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
            objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

            XmlElement objElemBaseFdt = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);
            if (objElemBaseFdt != null)
            {
                // This is written as "TRUE" or "FALSE".
                objElemBaseFdt.SetAttribute("modifiedInDevice",
                                            "x-schema:FDTDataTypesSchema.xml", Modified.ToString().ToUpper());
            }
        }

        /// <summary>
        /// Does the same bus and tag transfer as IDtmParameterExt_SetParameters, without replacing
        /// DtmVariables. The import path calls it for frame requests with the imported parameter
        /// document.
        /// </summary>
        private bool IDtmParameterExt_UpdateBusInformationandTag(XmlDocument FdtXmlDocument)
        {
            bool blnResult = false;
            XmlDocument xmlFdtDoc = new XmlDocument();
            XmlElement objElemBusInfo = null;
            XmlElement objElemBusdata = null;

            blnResult = privObjXMLHelper.Load_XmlDoc(ref FdtXmlDocument, ref xmlFdtDoc);
            if (blnResult)
            {
                string strQuery = "//dtmpara:BusInformation";

                XmlNamespaceManager objNamespaceMgrTmp = new XmlNamespaceManager(xmlFdtDoc.NameTable);
                objNamespaceMgrTmp.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                objNamespaceMgrTmp.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                objElemBusInfo =
                    (XmlElement)xmlFdtDoc.SelectSingleNode(strQuery, objNamespaceMgrTmp);
                if (objElemBusInfo != null)
                {
                    objElemBusdata =
                        (XmlElement)objElemBusInfo.SelectSingleNode("//dtmpara:MasterSlaveBus", objNamespaceMgrTmp);
                    if (objElemBusdata != null)
                    {
                        blnResult = IDtmParameterExt_SetParameters_PROFIBUS(ref xmlFdtDoc);
                    }
                    else
                    {
                        objElemBusdata =
                            (XmlElement)objElemBusInfo.SelectSingleNode("//dtmpara:SlaveAddress", objNamespaceMgrTmp);
                        if (objElemBusdata != null)
                        {
                            blnResult = IDtmParameterExt_SetParameters_HART(ref xmlFdtDoc);
                        }
                        else
                        {
                            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,
                                                          "IDtmParameterExt_UpdateBusInformationandTag - objElemBusdata Is null");
                        }
                    }
                }
                else
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,
                                                  "IDtmParameterExt_UpdateBusInformationandTag - objElemBusInfo Is null");
                }

                strQuery = "//dtmpara:DtmDevice";

                blnResult = blnResult &&
                            privObjXMLHelper.Copy_XmlAttribute(ref xmlFdtDoc, ref objXmlDataCache, strQuery, "fdt:tag");
            }
            IDtmParameterExt_UpdateObjects();
            return blnResult;
        }

        /// <summary>
        /// Data flows from the view into the XML here; IDtmParameterExt_UpdateObjects pushes it the
        /// other way. Empty view values never overwrite the XML.
        /// </summary>
        private void IDtmParameterExt_UpdateInstanceData()
        {
            string strData = "";
            ViewHelper_ReadAddress(ref strData);
            if (strData.Length != 0)
                XML_DeviceAddress = strData;

            ViewHelper_ReadTagname(ref strData);
            if (strData.Length != 0)
                XML_DeviceTagName = strData;

        }

        /// <summary>
        /// Reads the three ids from DtmDeviceType into the fields that
        /// CreateBaseXmlForDocumentation also uses. It then attaches the GSD text that the
        /// deployment returns for those ids as deviceTypeInformation, or nothing when the
        /// deployment returns null.
        /// </summary>
        private void IDtmParameter_Update_DeviceTypeInfo()
        {
            XmlNamespaceManager objNamespaceMgrTmp = new XmlNamespaceManager(objXmlDataCache.NameTable);
            objNamespaceMgrTmp.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml"  );
            objNamespaceMgrTmp.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            objNamespaceMgrTmp.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");

            const string strQuery = "//fdt:DtmDeviceType";

            var objDevType = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgrTmp);

            if (objDevType != null)
            {
                strDeviceId = privObjXMLHelper.Fetch_XmlAttributeValue(objDevType, "deviceTypeId");
                strVendorId = privObjXMLHelper.Fetch_XmlAttributeValue(objDevType, "manufacturerId");
                strClassificationId = privObjXMLHelper.Fetch_XmlAttributeValue(objDevType, "classificationId");
                if ((strDeviceId != null) && (strVendorId != null) && (strClassificationId != null))
                {
                    strGsdContents = privDeployment.Fetch_GSDFileContents(strVendorId, strDeviceId, strClassificationId);

                    if (strGsdContents != null)
                    {
                        objDevType.SetAttribute("deviceTypeInformation", strGsdContents);
                    }
                }
            }
        }

        /// <summary>
        /// Each module node in the cache is offered to every Fdt module; those that accept it
        /// become configured. arrSelected follows privFdtModules order and is only ever set to "1"
        /// here. For example, three modules with the second matched give "0|1|0". With no module
        /// nodes, privConfiguredModules stays null.
        /// </summary>
        private void IDtmParameterExt_UpdateModules()
        {
            privConfiguredModules = null;
            if (privFdtModules != null)
            {
                int ModuleCount;
                // The module query comes from the helper, and each node it selects is one
                // configured module entry in the cache.
                string queryformodule = privObjXMLHelper.Fetch_QueryforModule();
                
                XmlElement objElemModule = null;
                XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
                objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml" );
                objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                XmlNodeList objNodeList = objXmlDataCache.SelectNodes(queryformodule, objNamespaceMgr);

                if (objNodeList != null)
                {
                    ModuleCount = objNodeList.Count;
                    if (ModuleCount > 0)
                    {
                        privConfiguredModules = new ArrayList();
                        for (int i = 0; i <= ModuleCount - 1; i++)
                        {
                            objElemModule = (XmlElement)objNodeList.Item(i);
                            int ndx = 0;
                            foreach (clsDataManagerModule obj in privFdtModules)
                            {
                                // Every module is tried against every node. The list therefore
                                // follows node order and, within one node, privFdtModules order.
                                if (obj.IDtmParameter_SetModuleData(ref objElemModule, objXmlDataCache))
                                {
                                    privConfiguredModules.Add(obj);
                                    // A matched module updates its channels, which
                                    // IDtmChannel_GetChannels collects afterwards.
                                    obj.ModuleCfg_UpdateChannels();
                                    arrSelected[ndx] = "1";
                                }
                                ndx++;
                            }
                        }

                        // The joined flags go to the PAModulesSelected item only when at least one
                        // module node exists.
                        strPAModulesSelected = string.Join("|", arrSelected);
                        if (GeneralCodes.S_OK != privAppletItemManager.fncPutStringValue(intPAModulesSelectedHdl, strPAModulesSelected))
                        {
                            privObjDebugging.TraceMessage(TraceLvl.TRC_WARNING, "Unable to write the Selected modules");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the cache's address and tag into the view items. Empty values are skipped, so an
        /// empty cache value never blanks the view.
        /// </summary>
        private void IDtmParameterExt_UpdateObjects()
        {
            string strAddressPrmData = XML_DeviceAddress;
            if (strAddressPrmData.Length != 0)
                ViewHelper_WriteAddress(strAddressPrmData);

            string strTagNicknamePrmData = XML_DeviceTagName;
            if (strTagNicknamePrmData.Length != 0)
                ViewHelper_WriteTagname(strTagNicknamePrmData);

        }

        #endregion Parameter Data functions

        #region Multi User Data functions

        /// <summary>
        /// Changed data is collected under a DTM root. A document with FDTChannelType is wrapped as
        /// ChangedChannel, one with DtmDeviceType as ChangedParameters, and anything else is
        /// dropped. Channel documents are read with the channel schema namespace.
        /// </summary>
        private void IDtmMultiUser_Parameters_Add(XmlDocument ChangedData, string XmlTag)
        {
            XmlDocument objXMLDoc = new XmlDocument();
            XmlElement objNewParent = null;
            XmlElement xmlData = null;
            XmlElement objRootTarget = null;

            // Initialize data storage
            if (privateXMLChangedData == null)
            {
                // The change set is created on first use, with processing instructions and a DTM
                // root element.
                privateXMLChangedData = new XmlDocument();
                privObjXMLHelper.Add_XmlProcessingInstructions( ref privateXMLChangedData );

                objRootTarget = privateXMLChangedData.CreateElement(NAME_ROOT);
                privateXMLChangedData.AppendChild(objRootTarget);
            }

            if (privateXMLChangedData != null)
            {
                string strQuery = "//dtmi:FDT";

                XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXMLDoc.NameTable);

                // The dtmi prefix is bound to the channel schema for channel documents and to the
                // parameter schema otherwise, so dtmi:FDT only matches a document of the expected
                // kind.
                if (XmlTag.Equals(NAME_TAG_CHANNEL))
                {
                    objNamespaceMgr.AddNamespace("dtmi", "x-schema:FDTProfibusChannelParameterSchema.xml" );
                    objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                }
                else
                {
                    objNamespaceMgr.AddNamespace("dtmi", "x-schema:DTMParameterSchema.xml" );
                    objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                }

                // The root has no namespace, so the plain name finds it.
                objRootTarget = (XmlElement)privateXMLChangedData.SelectSingleNode(NAME_ROOT);

                if (privObjXMLHelper.Load_XmlDoc(ref ChangedData, ref objXMLDoc))
                {
                    // Get root element of source document
                    xmlData = (XmlElement)objXMLDoc.SelectSingleNode(strQuery, objNamespaceMgr);
                    if (xmlData != null)
                    {

                        // A channel wrapper is chosen when FDT has an FDTChannelType child, and a
                        // parameter wrapper when it has a DtmDeviceType child. A document with
                        // neither is not added.
                        objNewParent =
                            (XmlElement)xmlData.SelectSingleNode("dtmi:FDTChannelType", objNamespaceMgr);

                        if (objNewParent != null)
                        {
                            // FDTChannelType element found, update to whole channel element
                            objNewParent = privateXMLChangedData.CreateElement(NAME_TAG_CHANNEL);
                        }
                        else
                        {
                            objNewParent =
                                (XmlElement)xmlData.SelectSingleNode("fdt:DtmDeviceType", objNamespaceMgr);
                            if (objNewParent != null)
                                objNewParent = privateXMLChangedData.CreateElement(NAME_TAG_PARAMETERS);
                        }

                        if (objNewParent != null)
                        {
                            // The whole FDT element is imported into the change set, wrapped, and
                            // appended under the root.
                            objNewParent.AppendChild(privateXMLChangedData.ImportNode(xmlData, true));
                            objRootTarget.AppendChild(objNewParent);
                        }
                    }
                }
                else
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Invalid XML document containing changed data");
            }
        }

        /// <summary>
        /// Returns null until a save has collected changes.
        /// </summary>
        internal XmlDocument IDtmMultiUser_Parameters_GetAll
        {
            get
            {
                if (privateXMLChangedData != null)
                {
                    privObjXMLHelper.XML_Trace(ref privateXMLChangedData, NAME_TAG_PARAMETERS);
                    return privateXMLChangedData;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Counts ChangedChannel wrappers anywhere in the change set, and returns 0 when nothing is
        /// collected.
        /// </summary>
        private int IDtmMultiUser_Parameters_ChannelCnt
        {
            get
            {
                if (privateXMLChangedData != null)
                {
                    var objNodeList = privateXMLChangedData.SelectNodes("//" + NAME_TAG_CHANNEL);
                    return objNodeList.Count;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Returns a new document holding the FDT element of the Index-th ChangedChannel. Returns
        /// null when nothing is collected or Index is past the end.
        /// </summary>
        private XmlDocument IDtmMultiUser_Parameters_ChannelData(int Index)
        {
            XmlDocument objDoc = null;

            if (privateXMLChangedData != null)
            {
                // local-name() matches FDT whatever namespace it carries.
                const string queryForSelectFdtNode = ".//*[local-name()='FDT']";

                XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(privateXMLChangedData.NameTable);
                objNamespaceMgr.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml" );
                objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                objNamespaceMgr.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");

                var objList = privateXMLChangedData.SelectNodes("//" + NAME_TAG_CHANNEL, objNamespaceMgr);
                if (Index < objList.Count)
                {
                    XmlElement objFdtNodeParent = (XmlElement)objList.Item(Index).SelectSingleNode(queryForSelectFdtNode, objNamespaceMgr);

                    objDoc = new XmlDocument();
                    privObjXMLHelper.Add_XmlProcessingInstructions( ref objDoc );
                    objDoc.AppendChild(objDoc.ImportNode(objFdtNodeParent, true));
                }
            }
            return objDoc;
        }
        /// <summary>
        /// This takes the first child of the first ChangedParameters element. That element must
        /// exist, or the access fails.
        /// </summary>
        private XmlDocument IDtmMultiUser_Parameters_Data
        {
            get
            {
                if (privateXMLChangedData != null)
                {
                    XmlDocument objDoc = new XmlDocument();
                    privObjXMLHelper.Add_XmlProcessingInstructions(ref objDoc);
                    string queryForSelectFdtParameter = "//" + NAME_TAG_PARAMETERS;
                    var objParameters =
                        (XmlElement)privateXMLChangedData.SelectSingleNode(queryForSelectFdtParameter);
                    var objParameter = (XmlElement)objParameters.FirstChild;

                    
                    XmlNode importedNode = objDoc.ImportNode(objParameter, true);
                    objDoc.AppendChild(importedNode);
                    return objDoc;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// The list is rebuilt on the next save or change event.
        /// </summary>
        private void IDtmMultiUser_Parameters_ClearAll()
        {
            if (privateXMLChangedData != null)
            {
                privateXMLChangedData.RemoveAll();
                privateXMLChangedData = null;
            }
        }

        #endregion Multi User Data functions

        #region Import Data functions

        /// <summary>
        /// Does the same extraction as IDtmMultiUser_Parameters_ChannelData on the import data.
        /// Returns null when no import data is held or Index is past the end.
        /// </summary>
        private XmlDocument IDtmImport_Parameters_ChannelData(int Index)
        {
            XmlDocument objDoc = null;

            if (privateXMLImportExportData != null)
            {
                const string queryForSelectFdtNode = ".//*[local-name()='FDT']";

                XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(privateXMLImportExportData.NameTable);
                objNamespaceMgr.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml" );
                objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                objNamespaceMgr.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");



                var objList = privateXMLImportExportData.SelectNodes("//" + NAME_TAG_CHANNEL, objNamespaceMgr);
                if (Index < objList.Count)
                {
                    var objFdtNodeParent = (XmlElement)objList.Item(Index).SelectSingleNode(queryForSelectFdtNode, objNamespaceMgr);

                    objDoc = new XmlDocument();
                    privObjXMLHelper.Add_XmlProcessingInstructions(ref objDoc);
                    objDoc.AppendChild(objDoc.ImportNode(objFdtNodeParent, true));
                }
            }
            return objDoc;
        }

        /// <summary>
        /// Counts ChangedChannel elements in the import data. Documents built by IDtmExport_Data
        /// carry the cache only as text, so this gives 0 for them.
        /// </summary>
        private int IDtmImport_Parameters_ChannelCnt
        {
            get
            {
                if (privateXMLImportExportData != null)
                {
                    var objNodeList = privateXMLImportExportData.SelectNodes("//" + NAME_TAG_CHANNEL);
                    return objNodeList.Count;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// The parameters are stored as escaped XML text, so they are parsed from InnerText.
        /// Returns an empty document when missing.
        /// </summary>
        private XmlDocument IDtmImport_Parameters_Data
        {
            get
            {
                var objDoc = new XmlDocument();
                if (privateXMLImportExportData != null)
                {
                    var objNamespaceMgr = new XmlNamespaceManager(privateXMLImportExportData.NameTable);
                    objNamespaceMgr.AddNamespace("Import", "DTMExportSchema.xsd");
                    var objParameters = (XmlElement)privateXMLImportExportData.SelectSingleNode("//Import:" +NAME_TAG_IMPEXP_PARAMETERS, objNamespaceMgr);

                    if (objParameters == null)
                    {
                        objParameters = (XmlElement)privateXMLImportExportData.SelectSingleNode("//" +NAME_TAG_IMPEXP_PARAMETERS, objNamespaceMgr);
                    }

                    if (objParameters == null)
                        privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                      "Parameters not available in Imported XML!");
                    else
                    {
                        // LoadXml throws XmlException when the text is not well formed, and this
                        // getter does not catch it.
                        objDoc.LoadXml(objParameters.InnerText);
                        if (objDoc != null)
                            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,
                                                          "Parameters available in Imported XML!");
                        else
                            privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                          "Parameters not available in Imported XML!");
                    }
                }
                return objDoc;
            }
        }

        /// <summary>
        /// The cache text is backed up first and restored if verification fails. After a successful
        /// import the import data is cleared, so variable reads stop preferring the imported
        /// values.
        /// </summary>
        internal bool IDtmImport_VerifyandImportXML(string ImportXmlString, bool RequestFromFrame)
        {
            var objXmlImported = new XmlDocument();
            // Malformed import text throws here, before the backup is taken.
            objXmlImported.LoadXml(ImportXmlString);
            privObjXMLHelper.XML_Trace(ref objXmlImported, "IDtmImportExport_Import");

            // The backup is the cache text, which is reloaded into the same document object on
            // failure.
            var XmlBackupString = objXmlDataCache.OuterXml;

            if (IDtmImport_VerifyXML(objXmlImported))
            {
                IDtmImport_Data(objXmlImported, RequestFromFrame);
                IDtmImportExport_Parameters_ClearAll();
                return true;
            }
            objXmlDataCache.LoadXml(XmlBackupString);
            privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                          "IDtmImportExport.Import() : Failed - Restored backup cache");
            return false;
        }

        /// <summary>
        /// Checks that the import holds a DTMParameter whose escaped text parses to a parameter
        /// document. Its DtmDeviceType must match this cache's by vendor and classification. Any
        /// missing part gives false and a trace.
        /// </summary>
        private bool IDtmImport_VerifyXML(XmlDocument ImportedXmlDoc)
        {
            var blnResult = false;
            if (ImportedXmlDoc != null)
            {
                var objNamespaceMgr = new XmlNamespaceManager(ImportedXmlDoc.NameTable);
                objNamespaceMgr.AddNamespace("Import", "DTMExportSchema.xsd");
                XmlElement importedelement = (XmlElement)ImportedXmlDoc.SelectSingleNode("//Import:DTMParameter", objNamespaceMgr);
                if (importedelement == null)
                {
                    importedelement = (XmlElement)ImportedXmlDoc.SelectSingleNode("//DTMParameter", objNamespaceMgr);
                }
                if (importedelement == null)
                {
                        privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Imported XML does not have element : DTMParameter");
                        return false;
                }

                XmlDocument objXmlDoc = new XmlDocument();

                privObjXMLHelper.Add_XmlProcessingInstructions( ref objXmlDoc );

                // The DTMParameter text is parsed as XML. Malformed text throws XmlException,
                // which this method does not catch.
                objXmlDoc.LoadXml(importedelement.InnerText);
                
                XmlNamespaceManager objNamespaceMgrTmp = new XmlNamespaceManager(objXmlDoc.NameTable);
                objNamespaceMgrTmp.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                objNamespaceMgrTmp.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                var objElemDeviceTypeImported =  (XmlElement) objXmlDoc.SelectSingleNode("//fdt:DtmDeviceType", objNamespaceMgrTmp);

                if (objElemDeviceTypeImported != null)
                {
                    string DevtypeId = "", vendorId = "", classificationId = "";
                    if (privDeployment.Fetch_DeviceType_Criteria(objElemDeviceTypeImported, ref classificationId, ref vendorId, ref DevtypeId))
                    {
                        var objNamespaceMgr1 = new XmlNamespaceManager(objXmlDataCache.NameTable);
                        objNamespaceMgr1.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                        objNamespaceMgr1.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                        var objElemDeviceTypeInDTM = (XmlElement)objXmlDataCache.SelectSingleNode("//fdt:DtmDeviceType", objNamespaceMgr1);
                        if (objElemDeviceTypeInDTM != null)
                        {
                            string Devtypedtm = "", vendorIddtm = "", classIddtm = "";
                                if (privDeployment.Fetch_DeviceType_Criteria(objElemDeviceTypeInDTM, ref classIddtm, ref vendorIddtm, ref Devtypedtm))
                                {
                                    // Only vendor and classification are compared, and only the
                                    // imported side is trimmed. The device type id is not checked.
                                    if (vendorId.Trim() == vendorIddtm && classificationId.Trim() == classIddtm )
                                        {
                                            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,
                                                                          "Imported XML is valid and of correct device type");
                                            blnResult = true; 
                                        }
                                    else
                                        privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Imported XML is for the Different device type! Data cannot be imported...");
                                }
                        }
                        else privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "privateXMLDataCache does not contain fdt device type element");
                    }
                }
                else
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Imported XML does not contain fdt device type element");
            }
            else
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Imported XML is empty");

            return blnResult;
        }

        /// <summary>
        /// While privateXMLImportExportData is set, XML_FdtVariable_Read takes imported values
        /// first, except the private wrapper file variables. Channels are paired with the imported
        /// channel documents by index, and extra documents are ignored. The cache text is restored
        /// once modules and channels are set. Bus information and tag are taken over only for frame
        /// requests.
        /// </summary>
        private void IDtmImport_Data(XmlDocument ImportedXmlDoc, bool RequestFromFrame)
        {
            var objDoc = new XmlDocument();
            // From here on privateXMLImportExportData is set, so every variable read below prefers
            // imported values.
            if (privObjXMLHelper.Load_XmlDoc(ref ImportedXmlDoc, ref privateXMLImportExportData))
            {
                // The cache text is saved because IDtmParameterExt_LoadParameters replaces the
                // cache with the imported parameters.
                var strBackupPrivData = objXmlDataCache.OuterXml;

                objDoc = IDtmImport_Parameters_Data;
                // LoadParameters swaps in the imported document and pushes its tag and address to
                // the view. UpdateModules then matches modules against that document.
                IDtmParameterExt_LoadParameters("FDT", objDoc);
                IDtmParameterExt_UpdateModules();
                var intChannels = IDtmImport_Parameters_ChannelCnt;
                if (intChannels > 0)
                {
                    ArrayList objChannels = IDtmChannel_GetChannels();
                    if (objChannels != null)
                    {
                        clsDataManagerChannel objFdtChannel = null;
                        for (var i = 0; i <= intChannels - 1; i++)
                        {
                            objDoc = IDtmImport_Parameters_ChannelData(i);
                            if (i < objChannels.Count)
                            {
                                objFdtChannel = (clsDataManagerChannel)objChannels[i];
                                // Channel i gets the i-th imported channel document, and channels
                                // beyond the imported count keep their data.
                                objFdtChannel.IFdtChannelExt_SetChannelParameters("FDT", "", objDoc, false);
                            }
                        }
                    }
                }
                // Reloading the saved text puts the previous cache content back into the current
                // document object. By then the modules and channels have taken the imported
                // values.
                objXmlDataCache.LoadXml(strBackupPrivData);

                if (RequestFromFrame)
                {
                     // IDtmImport_Parameters_Data parses the imported parameters again for the bus
                     // and tag transfer.
                     IDtmParameterExt_UpdateBusInformationandTag(IDtmImport_Parameters_Data);
                }

                privObjPublics.objApplet.LoadFromDatabase(null);
            

            }
        }

        /// <summary>
        /// The cache is saved to the database first. Its whole XML is then stored as escaped text
        /// inside DTMParameter, which is the form the import reads back through InnerText.
        /// </summary>
        internal bool IDtmExport_Data(ref string ExportDataString)
        {
            // Import data is cleared first, so the save reads only the cache's own values.
            IDtmImportExport_Parameters_ClearAll();

            // The cache is saved to the database before its text is taken.
            privObjPublics.objApplet.SaveToDatabase("");

            privObjXMLHelper.XML_Trace(ref objXmlDataCache, "Exporting");
            string strData = objXmlDataCache.OuterXml;

            var objExpDoc = new XmlDocument();
            privObjXMLHelper.Add_XmlProcessingInstructions( ref objExpDoc );
            // The wrapper and DTMParameter are created in the DTMExportSchema.xsd namespace, which
            // the import searches first.
            var objWrapperNode = objExpDoc.CreateNode(XmlNodeType.Element, "DTMExportSchema", "DTMExportSchema.xsd");

            var objFdtParaNode = objExpDoc.CreateElement(NAME_TAG_IMPEXP_PARAMETERS, "DTMExportSchema.xsd");
            // Setting InnerText escapes the XML text, so the cache is carried as a string and read
            // back through InnerText.
            objFdtParaNode.InnerText = strData;

            objWrapperNode.AppendChild(objFdtParaNode);
            objExpDoc.AppendChild(objWrapperNode);

            ExportDataString = objExpDoc.OuterXml;

            return true;
        }

        /// <summary>
        /// Clears and drops the import data, after which XML_FdtVariable_Read reads only the cache.
        /// </summary>
        private void IDtmImportExport_Parameters_ClearAll()
        {
            if (privateXMLImportExportData != null)
            {
                privateXMLImportExportData.RemoveAll();
                privateXMLImportExportData = null;
            }
        }

        #endregion Import Data functions

        #region IDtmEvents functions

        /// <summary>
        /// Records the locking user and sets the lock item. A second lock overwrites the recorded
        /// user.
        /// </summary>
        internal void IFdtEvents_OnLockDataSet(string UserName)
        {
            strUserWhoHasLockedDataSet = UserName;
            
            ViewHelper_WriteLockStatus(true);
            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " Fram Frame Application: Data set locked by : " +
                                                             ((UserName.Length > 0) ? UserName : "Unknown user"));
        }

        internal void IFdtEvents_OnUnlockDataSet(string UserName)
        {
            // Unlock is accepted from the user who locked, or from anyone when no locker is
            // recorded.
            if (strUserWhoHasLockedDataSet == UserName || strUserWhoHasLockedDataSet.Equals(""))
            {
                ViewHelper_WriteLockStatus(false);
                // Unlocking clears the item and the recorded user, so the next unlock is accepted
                // from anyone.
                if (!strUserWhoHasLockedDataSet.Equals(""))
                    strUserWhoHasLockedDataSet = "";
            }
            else
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                            "Unlocking data set not allowed for: " + UserName);
        }

        /// <summary>
        /// This applies another user's saved change set the same way an import does, but leaves the
        /// cache as loaded.
        /// </summary>
        internal void IFdtEvents_OnParameterChanged(XmlDocument ChangedDataXmlDoc)
        {
            // Load_XmlDoc puts the other user's change set into privateXMLChangedData, replacing
            // what this instance collected itself.
            if (privObjXMLHelper.Load_XmlDoc(ref ChangedDataXmlDoc, ref privateXMLChangedData))
            {
                XmlDocument objDoc = new XmlDocument();
                objDoc = IDtmMultiUser_Parameters_Data;
                // The changed parameters replace the cache, and then modules and channels take the
                // changed values by index.
                IDtmParameterExt_LoadParameters("FDT", objDoc);
                IDtmParameterExt_UpdateModules();
                var intChannels = IDtmMultiUser_Parameters_ChannelCnt;
                if (intChannels > 0)
                {
                    ArrayList objChannels = IDtmChannel_GetChannels();
                    if (objChannels != null)
                    {
                        clsDataManagerChannel objFdtChannel = null;
                        for (var i = 0; i <= intChannels - 1; i++)
                        {
                            objDoc = IDtmMultiUser_Parameters_ChannelData(i);
                            if (i < objChannels.Count)
                            {
                                objFdtChannel = (clsDataManagerChannel)objChannels[i];
                                objFdtChannel.IFdtChannelExt_SetChannelParameters("FDT", "", objDoc, false);
                            }
                        }
                    }
                }
                privObjPublics.objApplet.LoadFromDatabase(null);
            }
        }

        #endregion IDtmEvents functions

        #region Instance data functions SetupDataCache, SetupDeviceType, SetupFdtTypes

        /// <summary>
        /// Loads the given document into a new object and makes it the cache only on success; on
        /// failure the old cache stays.
        /// </summary>
        private bool Instance_SetupDataCache(XmlDocument FdtXmlDoc)
        {
            XmlDocument objTmpDoc = null;
            bool blnResult = privObjXMLHelper.Load_XmlDoc(ref FdtXmlDoc, ref objTmpDoc);
            if (blnResult)
                objXmlDataCache = objTmpDoc;
            return blnResult;
        }

        /// <summary>
        /// The sections are built in order: parameters, then channels (which reference parameters),
        /// then modules (which reference both). Modules are built only when channels exist.
        /// Hashtable.Add throws on a duplicate key in any section.
        /// </summary>
        private void Instance_SetupFdtTypes()
        {
            clsDataManagerDataItem objDataItem;

            string strKey = null;
            string[] strValues = new string[]{};
            string[] strProps = new string[]{};
            int intCount = 0;
            int intCnt = 0;

            // set up fdt parammeters
            privFdtParameters = new Hashtable();
            // GetNumber gives the entry count of a section, and the entries are then read by index
            // from 0 to count-1.
            privObjPublics.objFdtFileParser.GetNumber(Section.SecParameters, out intCount);

            if (intCount > 0)
            {
                for (intCnt = 0; intCnt <= intCount - 1; intCnt++)
                {
                    Parameter objParam = new Parameter();
                    privObjPublics.objFdtFileParser.GetParameter(intCnt, out strKey, out objParam);
                    objDataItem = new clsDataManagerDataItem();
                    objDataItem.Init_Parameter(strKey, ref objParam);
                    // Hashtable.Add throws ArgumentException on a duplicate key, so each parameter
                    // name must be unique.
                    privFdtParameters.Add(strKey, objDataItem);
                }

            }

            privObjPublics.objFdtFileParser.GetNumber(Section.SecFdtParameters, out intCount);

            if (intCount > 0)
            {
                for (intCnt = 0; intCnt <= intCount - 1; intCnt++)
                {
                    FDTParameter objParam = new FDTParameter();
                    privObjPublics.objFdtFileParser.GetFdtParameter(intCnt, out strKey, out objParam);
                    objDataItem = new clsDataManagerDataItem();
                    objDataItem.Init_FdtParameter(strKey, ref objParam);

                    // Only the module configuration and selection items get their own fields. The
                    // listed per-module and per-channel ids join the parameter table, and all
                    // other Fdt parameters are discarded.
                    switch (objDataItem.DataItem_Meaning)
                    {
                        case FdtParameterId.FDT_MODULE_CONFIGURATION:
                            privItemModuleCfg = objDataItem;
                            break;
                        case FdtParameterId.FDT_MODULE_SELECTION_LIST:
                            privItemModuleSelection = objDataItem;
                            break;
                        case FdtParameterId.FDT_MODULE_ID:
                        case FdtParameterId.FDT_MODULE_TYPE_NAME:
                        case FdtParameterId.FDT_MODULE_CFG_DATA:
                        case FdtParameterId.FDT_MODULE_SLOT:
                        case FdtParameterId.FDT_INPUT_SIGNAL:
                        case FdtParameterId.FDT_OUTPUT_SIGNAL:
                        case FdtParameterId.FDT_MODULE_USER_PRM:
                        case FdtParameterId.FDT_UNIT_SIGNAL:
                        case FdtParameterId.FDT_UNIT_RANGE:
                        case FdtParameterId.FDT_UPPER_RANGE:
                        case FdtParameterId.FDT_LOWER_RANGE:
                        case FdtParameterId.FDT_HIGH_ALARM:
                        case FdtParameterId.FDT_HIGH_HIGH_ALARM:
                        case FdtParameterId.FDT_LOW_ALARM:
                        case FdtParameterId.FDT_LOW_LOW_ALARM:
                        case FdtParameterId.FDT_SUBSTITUTE_TYPE:
                        case FdtParameterId.FDT_SUBSTITUTE_VALUE:
                        case FdtParameterId.FDT_FRAME_APPLICATION_TAG:
                            privFdtParameters.Add(strKey, objDataItem);
                            break;
                        default:
                            objDataItem = null;
                            break;
                    }
                }
            }

            // set up fdt channels
            privObjPublics.objFdtFileParser.GetNumber(Section.SecChannels, out intCount);

            if (intCount > 0)
            {
                // The table is created only when the Fdt file lists channels. Otherwise the field
                // keeps its previous value, which is null on a first setup.
                privFdtChannels = new Hashtable();
                for (intCnt = 0; intCnt <= intCount - 1; intCnt++)
                {
                    privObjPublics.objFdtFileParser.GetChannel(intCnt, out strKey, out strProps);
                    strValues = new string[strProps.Length];
                    // The properties are copied into a new array before setup, which takes them by
                    // ref.
                    strProps.CopyTo(strValues, 0);

                    clsDataManagerChannel objFdtChannel = new clsDataManagerChannel();
                    objFdtChannel.TkDispatcher = privClsTkDispatcher;

                    // Only channels whose setup succeeds are added.
                    if (objFdtChannel.Instance_Setup(ref strKey, ref strValues, ref privFdtParameters))
                        privFdtChannels.Add(strKey, objFdtChannel);
                }
            }

            // set up fdt modules
            if (privFdtChannels != null)
            {
                if (privFdtChannels.Count > 0)
                {
                    privObjPublics.objFdtFileParser.GetNumber(Section.SecModuls, out intCount);

                    if (intCount > 0)
                    {
                        privFdtModules = new ArrayList();
                        // arrSelected gets one slot per module entry of the Fdt file.
                        arrSelected = new string[intCount];


                        for (intCnt = 0; intCnt <= intCount - 1; intCnt++)
                        {
                            privObjPublics.objFdtFileParser.GetModule(intCnt, out strKey, out strProps);

                            strValues = new string[strProps.Length];
                            strProps.CopyTo(strValues, 0);

                            var objFdtModule = new clsDataManagerModule();
                            objFdtModule.TkDispatcher = privClsTkDispatcher;

                            // Modules receive the parameter and channel tables by ref, and only
                            // those whose setup succeeds are added.
                            if (objFdtModule.Instance_Setup(ref strKey, ref strValues, ref privFdtParameters, ref privFdtChannels))
                                privFdtModules.Add(objFdtModule);

                            // Each entry starts at "0" for every module index, including modules
                            // whose setup failed and were not added.
                            arrSelected[intCnt] = "0";
                        }
                    }
                }
            }
        }

        #endregion Instance data functions SetupDataCache, SetupDeviceType, SetupFdtTypes

        #region Instance data functions Destroy, Save_To_PropertyBag, Load_From_PropertyBag

        /// <summary>
        /// The view is unregistered first so no NotifyChanged arrives during teardown. The other
        /// objects are released after it.
        /// </summary>
        private void Instance_Destroy()
        {
            clsDataManagerDataItem objDataItemTmp;
            clsDataManagerChannel objFdtChannelTmp;
            if (privAppletItemManager != null)
            {
                privAppletItemManager.fncUnRegisterView(this );
                privAppletItemManager = null;
            }
            // Configured modules are a subset of privFdtModules, so dropping this list is enough;
            // each module is destroyed once, below.
            privConfiguredModules = null;

            if (privFdtModules != null)
            {
                foreach (clsDataManagerModule objFdtModule in privFdtModules)
                {
                    objFdtModule.Instance_Destroy();
                }
                privFdtModules = null;
            }

            if (privFdtChannels != null)
            {
                IDictionaryEnumerator objFdtChannelTmpEnum = privFdtChannels.GetEnumerator();
                while (objFdtChannelTmpEnum.MoveNext())
                {
                    objFdtChannelTmp = (clsDataManagerChannel)objFdtChannelTmpEnum.Value;
                    objFdtChannelTmp.Instance_Destroy();
                }

                privFdtChannels = null;
            }

            if (privFdtParameters != null)
            {
                IDictionaryEnumerator objFdtItemTmpEnum = privFdtParameters.GetEnumerator();
                while (objFdtItemTmpEnum.MoveNext())
                {
                    objDataItemTmp = (clsDataManagerDataItem)objFdtItemTmpEnum.Value;
                    // Each parameter item is handed to Destroy_Item by ref through a local.
                    privObjPublics.Destroy_Item(ref objDataItemTmp);
                }

                privFdtParameters = null;
            }

            // The module configuration and selection items are not in privFdtParameters, so they
            // are destroyed separately.
            privObjPublics.Destroy_Item(ref privItemModuleCfg);
            privObjPublics.Destroy_Item(ref privItemModuleSelection);

            // After this, members that use the helpers, cache or dispatcher find them null, since
            // nothing here recreates them.
            objXmlDataCache = null;
            privateXMLChangedData = null;
            privateXMLImportExportData = null;

            privObjXMLHelper = null;
            privClsTkDispatcher = null;
            privObjDebugging = null;
            privDeployment = null;
            privGSDParser = null;
            privItemModuleCfg = null;
            privItemModuleSelection = null;
            privObjPublics = null;
        }

        /// <summary>
        /// The multi-user change list is rebuilt on every save from the current parameters and
        /// channels. It stays empty while the DTM is going zombie. Returns false when there is no
        /// channel collection, which is always the case for non-PA protocols.
        /// </summary>
        internal bool Save_To_PropertyBag(ref clsDataBag PropBag)
        {
            // A new bag is created and returned through the ref parameter, replacing the caller's
            // reference.
            PropBag = new clsDataBag();

            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Save_To_PropertyBag - Begin ... " );

            // The change set is cleared so that it holds only what this save collects.
            IDtmMultiUser_Parameters_ClearAll();

            // set current states
            IDtmParameterExt_SetParameterStates("persistent", "validModified");

            // The states are set just before this call, so the returned document carries
            // persistent/validModified. GetParameters also pulls tag and address from the view
            // and, for PA, rebuilds the module topology.
            XmlDocument xmlData = IDtmParameterExt_GetParameters("FDT");

            PropBag.XMLParameterData = xmlData;

            // While the DTM is going zombie the bag is still filled, but no change set is
            // collected.
            if( ! ( privClsTkDispatcher.DtmStatus == DtmStatus.DtmIsGoingZombie ) )
                IDtmMultiUser_Parameters_Add(xmlData, NAME_TAG_PARAMETERS);

            ArrayList objChannels = IDtmChannel_GetChannels();
            PropBag.ChannelCount = 0;

            if (objChannels != null)
            {
                IFdtChannel objFdtChannel;
                XmlDocument xmlChanneldata = new XmlDocument();

                PropBag.ChannelCount = objChannels.Count;
                if (PropBag.ChannelCount > 0)
                {
                    for (int intCnt = 0; intCnt < PropBag.ChannelCount; intCnt++)
                    {
                        // An enumerator over range (intCnt, 1) yields exactly one channel.
                        IEnumerator objChannelEnum = objChannels.GetEnumerator(intCnt, 1);
                        while (objChannelEnum.MoveNext())
                        {
                            // Each channel returns its own parameter XML as text for the current
                            // protocol id.
                            objFdtChannel = (IFdtChannel)objChannelEnum.Current;

                            // The same XmlDocument is reloaded for each channel.
                            xmlChanneldata.LoadXml(objFdtChannel.GetChannelParameters("FDT", XML_GetProtocolId));
                            if( ! ( privClsTkDispatcher.DtmStatus == DtmStatus.DtmIsGoingZombie ) )
                                IDtmMultiUser_Parameters_Add(xmlChanneldata, NAME_TAG_CHANNEL);

                            // Channel data is stored under index intCnt. Load_From_PropertyBag
                            // reads it back by the same index, in GetChannels order.
                            PropBag.Set_XMLChannelData(intCnt, xmlChanneldata);
                        }
                    }

                    privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Save_To_PropertyBag: ... Done!" );
                }
                else
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Save_To_PropertyBag:... Done! - Number of Channels = 0");
                }
                return true;
            }
            privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Save_To_PropertyBag: Channel collection = null" );
            return false;
        }

        /// <summary>
        /// The order is cache, device type, states, DTM load, Fdt types, view registration, then
        /// view objects, modules and channels. Channel data is matched by bag index to the order of
        /// GetChannels. Once the DTM is loaded this returns true even without channels.
        /// </summary>
        internal bool Load_From_PropertyBag(clsDataBag PropBag)
        {
            string strSVDFile = string.Empty;
            string strGSDFile = string.Empty;
            bool blnResult = false;

            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Load_From_PropertyBag - Begin ... ");

            // The bag's parameter document becomes the cache only if it loads.
            if (Instance_SetupDataCache(PropBag.XMLParameterData))
            {
                // GetDeviceType also restores the trend values into the view items before DtmLoad
                // runs.
                if (IDtmParameterExt_GetDeviceType(ref strSVDFile, ref strGSDFile))
                {
                    IDtmParameterExt_SetParameterStates("persistent", "allDataLoaded");
                    if (privClsTkDispatcher.DtmLoad(strSVDFile))
                    {
                        blnResult = true;
                        // In the existing-created state the XML_DeviceTagName setter ignores
                        // changes, so the loaded tag stays as stored.
                        privClsTkDispatcher.DtmStatus = DtmStatus.DtmIsExistingCreated;

                        Instance_SetupFdtTypes();

                        privObjPublics.objApplet.AppletItemManagerInstance.fncRegisterView(this );

                        IDtmParameterExt_UpdateObjects();

                        // Modules must be matched before GetChannels, because channels are
                        // collected only from configured modules.
                        IDtmParameterExt_UpdateModules();

                        ArrayList objChannels = IDtmChannel_GetChannels();
                        if (objChannels != null)
                        {
                            if (objChannels.Count > 0)
                            {
                                int i = 0;

                                clsDataManagerChannel objFdtChannel;
                                foreach (clsDataManagerChannel objFdtChannelTmp in objChannels)
                                {
                                    objFdtChannel = objFdtChannelTmp;
                                    // Bag index i follows GetChannels order, which is the order
                                    // Save_To_PropertyBag stored the channels in.
                                    if (
                                        !objFdtChannel.IFdtChannelExt_SetChannelParameters("FDT", XML_GetProtocolId,
                                                                                           PropBag.Get_XMLChannelData(i),
                                                                                           false))
                                    {
                                        privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                                      "Load_From_PropertyBag: SetChannelparameters failed!");
                                    }
                                    i += 1 ;
                                }

                                privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Load_From_PropertyBag: Done !!");
                            }
                            else
                            {
                                 privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,
                                                      "Load_From_PropertyBag: Done !! - Number of Channels = 0");
                                return true;
                            }
                        }
                        else
                            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,
                                                          "Load_From_PropertyBag: Channel collection = null");
                    }
                    else
                        privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Load_From_PropertyBag: DTM didn//t load!");
                }
                else
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                  "Load_From_PropertyBag: Device type not identified!");
            }
            else
                privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Load_From_PropertyBag: Parameters not loaded!");

            return blnResult;
        }

        #endregion Instance data functions Destroy, Save_To_PropertyBag, Load_From_PropertyBag

        #region Helper functions

        /// <summary>
        /// Channels exist only for PA, collected from configured modules in list order. Otherwise
        /// the result is null, and it is also null when no module is configured.
        /// </summary>
        internal ArrayList IDtmChannel_GetChannels()
        {
            ArrayList objArrayChannels = null;
            var CurrProtocol = XML_GetProtocolId;

            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Inside IDtmChannel_GetChannels");

            if (CurrProtocol == PROTOCOLID_PA1 || CurrProtocol == PROTOCOLID_PA2)
            {
                if (privConfiguredModules != null)
                {
                    if (privConfiguredModules.Count > 0)
                    {
                        objArrayChannels = new ArrayList();
                        // Channels are added module by module in configured-module order; within a
                        // module they follow the enumeration order of Module_Channels.
                        foreach (clsDataManagerModule objModule in privConfiguredModules)
                        {
                            var enumerator = (IDictionaryEnumerator)objModule.Module_Channels.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                objArrayChannels.Add(enumerator.Value);
                            }
                        }
                        privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,
                                           "returning from IDtmChannel_GetChannels - Channel count = " +
                                           objArrayChannels.Count);
                    }
                }
                else
                    privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,
                                                  "returning from IDtmChannel_GetChannels - privConfiguredModules is nulll");
            }

            return objArrayChannels;
        }
        #endregion Helper functions

        #region View functions

        /// <summary>
        /// A failed read counts as unlocked.
        /// </summary>
        internal bool ViewHelper_StatusLocked
        {
            get
            {
                bool blnStateLocked = false;
                if (GeneralCodes.S_OK != privAppletItemManager.fncGetBooleanValue(intFdtLockedItemHdl, ref blnStateLocked))
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                  "Reading AppletItem >>&&private_Fdt&&Locked<< failed!");
                    blnStateLocked = false;
                }
                return blnStateLocked;
            }
        }

        /// <summary>
        /// Only the item is written; the flag field follows when NotifyChanged reports the change.
        /// </summary>
        internal void ViewHelper_SetImportActiveStatus(bool IsActive)
        {
            if (GeneralCodes.S_OK != privAppletItemManager.fncPutBooleanValue(intImportActiveHdl, IsActive))
            {
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                              "Writing AppletItem >>&&private&&ImportActive<< failed!");
            }
        }

        /// <summary>
        /// The title is formatted as "[address] tag: ..., device type name".
        /// </summary>
        internal string MessageBoxTitle
        {
            get
            {
                string sDevTypeName = XML_DeviceTypeName;
                return "[" + XML_DeviceAddress + "] " + XML_DeviceTagName + ": DRAVEVIO, " + sDevTypeName;
            }
        }

        /// <summary>
        /// True when any configured module is protected, and false when no module is configured.
        /// </summary>
        internal bool ModulesProtected
        {
            get
            {
                bool blnResult = false;
                if (privConfiguredModules != null)
                {
                    if (privConfiguredModules.Count > 0)
                    {
                        foreach (clsDataManagerModule objModule in privConfiguredModules)
                        {
                            blnResult = blnResult || objModule.Module_Protected;
                        }
                    }
                }
                return blnResult;
            }
        }
        #endregion View functions

        /// <summary>
        /// Builds the root of a documentation document from a fixed skeleton plus the device ids
        /// and GSD text held in fields. Those fields are set by
        /// IDtmParameter_Update_DeviceTypeInfo, which GetParameters calls for PA devices.
        /// </summary>
        internal void CreateBaseXmlForDocumentation( ref XmlDocument objBaseXmlDoc )
        {
            string strXmlString = "<?xml version=\"1.0\"?><?xml-stylesheet type=\"text/xsl\" href=\"DTMDocumentationStyle.xsl\"?><FDT xmlns=\"x-schema:DTMDocumentationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\" xmlns:dtmi=\"x-schema:DTMInformationSchema.xml\" title=\"Documentation for Print\"></FDT>";
            // LoadXml replaces whatever the passed document held.
            objBaseXmlDoc.LoadXml(strXmlString);
            XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objBaseXmlDoc.NameTable);
            objNamespaceMgr.AddNamespace("dtmDocumentation", "x-schema:DTMDocumentationSchema.xml");
            objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            objNamespaceMgr.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml");

            // The FDT element is in the documentation namespace, so the query must use the bound
            // prefix.
            XmlElement objElemBaseFdt = (XmlElement)objBaseXmlDoc.SelectSingleNode("//dtmDocumentation:FDT", objNamespaceMgr);
            if (objElemBaseFdt != null)
            {
                objElemBaseFdt.SetAttribute("classificationId", "x-schema:FDTDataTypesSchema.xml", strClassificationId);
                objElemBaseFdt.SetAttribute("manufacturerId", "x-schema:FDTDataTypesSchema.xml", strVendorId);
                objElemBaseFdt.SetAttribute("deviceTypeId", "x-schema:FDTDataTypesSchema.xml", strDeviceId);
                objElemBaseFdt.SetAttribute("deviceTypeInformation", "x-schema:DTMInformationSchema.xml", strGsdContents);
                objElemBaseFdt.SetAttribute("descriptor", "x-schema:FDTDataTypesSchema.xml", "DRAVEVIO DTM500 Library");
                objElemBaseFdt.SetAttribute("date", "x-schema:FDTDataTypesSchema.xml", "2011-03-18");

                XmlElement objElemVersionInfo = objBaseXmlDoc.CreateElement("fdt:VersionInformation", "x-schema:FDTDataTypesSchema.xml");
                objElemVersionInfo.SetAttribute("name", "DRAVEVIO DTM500");
                objElemVersionInfo.SetAttribute("descriptor", "DRAVEVIO DTM500 Library");
                objElemVersionInfo.SetAttribute("vendor", "DRAVEVIO");
                objElemVersionInfo.SetAttribute("version",privObjPublics.strLibraryVersion);
                objElemVersionInfo.SetAttribute("date", "2011-03-18");
                objElemBaseFdt.AppendChild(objElemVersionInfo);

                // DocumentVariables is created in the documentation namespace without a prefix,
                // which matches the root's default namespace.
                XmlElement objElemDocData = objBaseXmlDoc.CreateElement("", "DocumentVariables", "x-schema:DTMDocumentationSchema.xml");
                objElemDocData.SetAttribute("name", "x-schema:FDTDataTypesSchema.xml", "TestfordtmInspector");
                objElemBaseFdt.AppendChild(objElemDocData);
            }
        }
        /// <summary>
        /// Only the last SupportedLanguages element found is returned, and its children must all be
        /// elements. Returns null when there is none.
        /// </summary>
        internal string[] GetSupportedLanguages()
        {
            string[] strLanguageIds = null;

            string strQuery = "//fdt:DtmDeviceType";
            XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
            objNamespaceMgr.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml" );
            objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            objNamespaceMgr.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");
            var xmlDeviceTypeNode = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);

            if (xmlDeviceTypeNode != null)
            {
                // GetElementsByTagName matches the qualified name literally, so only elements
                // written with the fdt prefix are found. Each match replaces the array, leaving
                // the last one.
                XmlNodeList objNodeListLanguagesTag = objXmlDataCache.GetElementsByTagName("fdt:SupportedLanguages");
                if (objNodeListLanguagesTag != null)
                {
                    int i;
                    foreach (XmlNode objNode in objNodeListLanguagesTag)
                    {
                        strLanguageIds = new string[objNode.ChildNodes.Count];
                        i = 0;
                        foreach (XmlNode objChildNode in objNode)
                        {
                            strLanguageIds[i++] = ((XmlElement)objChildNode).GetAttribute("languageId");
                        }

                    }

                }

            }
            else
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,"GetSupportedLanguages - Missing XML Node - No supported languages found");

            
            return strLanguageIds;
            
        }

        #region Fdt parameters functions

        /// <summary>
        /// Returns "Undefined" without a cache or FDT element, and an empty string when the
        /// attribute is missing.
        /// </summary>
        private string GetParameterState(bool IsStorageState)
        {
            // Fetching states of Parameters from the private data cache, to return them as part of the parameters as required by IDtm...
            string returnResult = "Undefined";
            XmlElement dtmElement = null;
            if (objXmlDataCache != null)
            {
                string strQuery = "//dtmpara:FDT";

                XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
                objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                dtmElement = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);


                if (dtmElement == null)
                {
                    strQuery = "//FDT";
                    dtmElement = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);
                }

                if (dtmElement != null) {
                    if (IsStorageState)
                        returnResult = dtmElement.GetAttribute("storageState", "x-schema:FDTDataTypesSchema.xml");
                    else
                        returnResult = dtmElement.GetAttribute("dataSetState", "x-schema:FDTDataTypesSchema.xml");
                }
                else
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Parser contents corrupt, unable to find element FDT");
            }
            else
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "privateXMLDataCache Is null");

            return returnResult;
        }

        #endregion Fdt parameters functions

        #region PDM trend info

        /// <summary>
        /// Each missing variable sets its field to empty through XML_FdtVariable_Read.
        /// </summary>
        private void FetchTrendPrivateDataFromDataset()
        {
            XML_FdtVariable_Read("&&private&&TrendAutoLogEnabled", ref strTrendLogEnabled);
            XML_FdtVariable_Read("&&private&&TrendInstanceTime", ref strTrendInstanceTime);
            XML_FdtVariable_Read("&&private&&TrendLogPath", ref strTrendLogPath);
        }

        /// <summary>
        /// Only non-empty values are written, so existing stored values are never cleared.
        /// </summary>
        private void SaveTrendPrivateDataToDataset()
        {
            if (!string.IsNullOrEmpty(strTrendLogEnabled))
                XML_FdtVariable_Write("&&private&&TrendAutoLogEnabled", strTrendLogEnabled);
            if (!string.IsNullOrEmpty(strTrendInstanceTime))
                XML_FdtVariable_Write("&&private&&TrendInstanceTime", strTrendInstanceTime);
            if (!string.IsNullOrEmpty(strTrendLogPath))
                XML_FdtVariable_Write("&&private&&TrendLogPath", strTrendLogPath);
        }

        #endregion PDM trend info

        #region View Helper functions

        /// <summary>
        /// When the view reports dirty, the FDT states follow the DTM status: new-enabled gives
        /// transient/default, and any other status gives persistent/allDataLoaded. A clean view
        /// changes nothing.
        /// </summary>
        private void ViewBr_DirtyStatus()
        {
            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,"ViewBr_DirtyStatus " );
            if (ViewHelper_StatusDirty)
            {
                privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "ViewBr_DirtyStatus-dtmstatus--> " + privClsTkDispatcher.DtmStatus.ToString());
                if (privClsTkDispatcher.DtmStatus == DtmStatus.DtmIsNewEnabled)
                {
                    IDtmParameterExt_SetParameterStates("transient", "default");
                    privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "ViewBr_DirtyStatus - Transient/Modified");
                }
                else
                {
                    IDtmParameterExt_SetParameterStates("persistent", "allDataLoaded");

                    privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "ViewBr_DirtyStatus - Persistent/Saved");
                }
            }
            else
                privObjDebugging.TraceMessage(TraceLvl.TRC_INFO_DB,"ViewBr_DirtyStatus - Saved");
        }

        private bool ViewHelper_StatusDirty
        {
            get
            {
                bool isDirty = false;
                // A failed read counts as dirty.
                if (GeneralCodes.S_OK != privAppletItemManager.fncGetBooleanValue(intDirtyHdl, ref isDirty))
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                  "Reading AppletItem >>&&private&&Dirty<< failed!");
                    isDirty = true;
                }
                return isDirty;
            }
        }

        private String ViewHelper_DeviceDiagnosisStatus
        {
            get
            {
                var localDataItem = 0;
                // A failed read leaves 0, which is reported as that enum value.
                if (GeneralCodes.S_OK != privAppletItemManager.GetUIntValue(intDeviceDiagnosisStatusHdl, ref localDataItem))
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                  "Reading AppletItem >>&&private&&DiagnosisStatus<< failed!");
                }
                // An integer that has no enum name prints as its number.
                return ((DeviceDiagnosisStatus) localDataItem).ToString();
            }
        }

        private String ViewHelper_DeviceDiagnosisDescription
        {
            get
            {
                string localDataItem = string.Empty;
                if (GeneralCodes.S_OK !=
                    privAppletItemManager.fncGetStringValue(intDeviceDiagnosisDescHdl, ref localDataItem))
                {
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                  "Reading AppletItem >>&&private&&DiagnosisDescription<< failed!");
                }
                // NUL padding is trimmed from both ends.
                return localDataItem.Trim('\0');
            }
        }

        private void ViewHelper_WriteAddress(String Address)
        {
            if (GeneralCodes.S_OK !=
                privAppletItemManager.fncPutValueAsString(intAddressItemHdl, Address))
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                              "Writing AppletItem >>&&private_PM&&Address<< failed!");
        }

        /// <summary>
        /// Address must be non-null on entry, because Trim runs even after a failed read.
        /// </summary>
        private void ViewHelper_ReadAddress(ref string Address)
        {

            if (GeneralCodes.S_OK !=
                privAppletItemManager.fncGetAsString(intAddressItemHdl, ref Address, false))
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                              "Reading AppletItem >>&&private_PM&&Address<< failed!");
            Address = Address.Trim('\0');
        }

        /// <summary>
        /// Only non-empty values are pushed to the view.
        /// </summary>
        private void ViewHelper_WriteTrendPrivateData()
        {
            if (!string.IsNullOrEmpty(strTrendLogEnabled))
            {
                if (GeneralCodes.S_OK !=
                    privAppletItemManager.fncPutValueAsString(intTrendAutoLogEnabledHdl, strTrendLogEnabled))
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                  "Writing AppletItem >>&&private&&TrendAutoLogEnabled<< failed!");
            }

            if (!string.IsNullOrEmpty(strTrendLogPath))
            {
                if (GeneralCodes.S_OK !=
                    privAppletItemManager.fncPutValueAsString(intTrendLogPathHdl, strTrendLogPath))
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                  "Writing AppletItem >>&&private&&TrendLogPath<< failed!");
            }

            if (!string.IsNullOrEmpty(strTrendInstanceTime))
            {
                if (GeneralCodes.S_OK !=
                    privAppletItemManager.fncPutValueAsString(intTrendInstanceTimeHdl, strTrendInstanceTime))
                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                  "Writing AppletItem >>&&private&&TrendInstanceTime<< failed!");
            }
        }

        /// <summary>
        /// The item's string goes straight into the trend field that SaveTrendPrivateDataToDataset
        /// reads.
        /// </summary>
        private void ViewHelper_GetTrendAutoLogEnabled()
        {
            if (GeneralCodes.S_OK !=
                privAppletItemManager.fncGetStringValue(intTrendAutoLogEnabledHdl, ref strTrendLogEnabled))
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                              "Reading AppletItem >>&&private&&TrendAutoLogEnabled<< failed!");
        }

        private void ViewHelper_GetTrendLogPath()
        {
            if (GeneralCodes.S_OK !=
                privAppletItemManager.fncGetStringValue(intTrendLogPathHdl, ref strTrendLogPath))
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                              "Reading AppletItem >>&&private&&TrendLogPath<< failed!");
        }

        private void ViewHelper_GetTrendInstanceTime()
        {
            if (GeneralCodes.S_OK !=
                privAppletItemManager.fncGetStringValue(intTrendInstanceTimeHdl, ref strTrendInstanceTime))
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                              "Reading AppletItem >>&&private&&TrendInstanceTime<< failed!");
        }

        private void ViewHelper_WriteTagname(String TagName)
        {
            if (GeneralCodes.S_OK !=
                privAppletItemManager.fncPutValueAsString(intTagNameHdl, TagName))
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                              "Writing AppletItem >>&&private_PM&&TagName<< failed!");
        }

        private void ViewHelper_ReadTagname(ref string TagName)
        {
            if (GeneralCodes.S_OK !=
                privAppletItemManager.fncGetAsString(intTagNameHdl, ref TagName, false))
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                              "Reading AppletItem >>&&private_PM&&TagName<< failed!");
            TagName = TagName.Trim('\0');
        }

        private void ViewHelper_WriteLockStatus(bool IsLocked)
        {
            if (GeneralCodes.S_OK !=
                privAppletItemManager.fncPutBooleanValue(intFdtLockedItemHdl, IsLocked))
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                              "Writing AppletItem >>&&private_Fdt&&Locked<< failed!");
        }

        /// <summary>
        /// Registers this view for change notification on the named item under UserId. The handle
        /// comes back through ref, or -1 on failure.
        /// </summary>
        private void ViewHelper_Register(String AppletItemName, ref int AppletItemHandle, int UserId)
        {
            if (GeneralCodes.S_OK !=
                privAppletItemManager.fncRegisterViewAtAppletItem(AppletItemName, false, privViewHdl,
                                                                  ref AppletItemHandle, UserId, 0))
            {
                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                              "Registration for AppletItem >>" + AppletItemName + "<< failed!");
                AppletItemHandle = -1;
            }
        }

        #endregion View Helper functions

        #region GSD file functions

        /// <summary>
        /// Returns -1 when the parser or the item is missing.
        /// </summary>
        private int Gsd_GetItemAsNumber(string ItemName)
        {
            int fncResult = -1;
            if (privGSDParser != null)
            {
                GsdItem objGsdItem;
                objGsdItem = privGSDParser.getItem(ItemName);

                if (objGsdItem != null)
                {
                    fncResult = objGsdItem.IntValue;
                }
            }
            return fncResult;
        }

        /// <summary>
        /// The first name present wins. HexFormat gives two or more hex digits, otherwise decimal.
        /// </summary>
        private string Gsd_GetItemAsString(string[] ItemName, string ReferenceValue, bool HexFormat)
        {
            // ReferenceValue is returned when the parser is missing or none of the names exist.
            // For example, the value 10 gives "0A" in hex and "10" in decimal.
            string fncResult = ReferenceValue;
            if (privGSDParser != null)
            {
                GsdItem objGsdItem = null;
                foreach (string item in ItemName)
                {
                    objGsdItem = privGSDParser.getItem(item);
                    if (objGsdItem != null)
                    {
                        if (HexFormat)
                            fncResult = objGsdItem.IntValue.ToString("X2");
                        else
                            fncResult = objGsdItem.IntValue.ToString();
                        break;
                    }
                }
            }
            return fncResult;
        }

        /// <summary>
        /// Does the same lookup as the four-argument overload and discards the found flag.
        /// </summary>
        private string Gsd_GetItemAsString(string ItemName, string ReferenceValue, bool HexFormat)
        {
            bool blnDummy = false;
            return Gsd_GetItemAsString(ItemName, ReferenceValue, HexFormat, ref blnDummy);
        }

        /// <summary>
        /// IsFound is only ever set to true, so the caller must initialise it to false.
        /// </summary>
        private string Gsd_GetItemAsString(string ItemName, string ReferenceValue, bool HexFormat, ref bool IsFound)
        {
            string fncResult = ReferenceValue;
            if (privGSDParser != null)
            {
                GsdItem objGsdItem;
                objGsdItem = privGSDParser.getItem(ItemName);

                if (objGsdItem != null)
                {
                    if (HexFormat)
                        fncResult = objGsdItem.IntValue.ToString("X2");
                    else
                        fncResult = objGsdItem.IntValue.ToString();
                    IsFound = true;
                }
            }
            return fncResult;
        }

        #endregion GSD file functions

        #region XML file functions

        private String XML_fdt_DtmVariables_QueryString
        {
            get
            {
                return "//fdt:DtmVariables";
            }
        }

        /// <summary>
        /// Selects the first DtmVariables element in the cache; the cache must exist.
        /// </summary>
        private XmlElement XML_fdt_DtmVariables_Select
        {
            get
            {
                XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
                objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                var objDtmVariableElement = (XmlElement)objXmlDataCache.SelectSingleNode(XML_fdt_DtmVariables_QueryString, objNamespaceMgr);

                return objDtmVariableElement;
            }
        }

        /// <summary>
        /// Reparses the imported DTMParameter text on each call and returns its first DtmVariables.
        /// Returns null when there is no import data or no such element.
        /// </summary>
        private XmlElement Xml_Imported_fdt_DtmVariables_Select
        {
            get
            {
                if (privateXMLImportExportData == null)
                    return null;

                var objNamespaceMgr = new XmlNamespaceManager(privateXMLImportExportData.NameTable);
                objNamespaceMgr.AddNamespace("Import", "DTMExportSchema.xsd");

                var objParameters = (XmlElement)privateXMLImportExportData.SelectSingleNode("//Import:DTMParameter", objNamespaceMgr);

                if (objParameters == null)
                    objParameters = (XmlElement)privateXMLImportExportData.SelectSingleNode("//DTMParameter", objNamespaceMgr);


                if (objParameters == null)
                    return null;

                var objDoc = new XmlDocument();
                objDoc.LoadXml(objParameters.InnerText);

                if (objDoc == null)
                    return null;

                var objNamespaceMgrTmp = new XmlNamespaceManager(objDoc.NameTable);
                objNamespaceMgrTmp.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml" );
                objNamespaceMgrTmp.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                objNamespaceMgrTmp.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");

                var objDtmVariableElement = (XmlElement)objDoc.SelectSingleNode(XML_fdt_DtmVariables_QueryString, objNamespaceMgrTmp);

                return objDtmVariableElement;
            }
        }

        /// <summary>
        /// Builds a query for the Display element under the named DtmVariable, with the name passed
        /// through Fetch_in_DoubleQuotes.
        /// </summary>
        private string XML_FdtVariable_QueryString(string VariableName)
        {
            return "//fdt:DtmVariables/fdt:DtmVariable[@name=" + privObjXMLHelper.Fetch_in_DoubleQuotes(VariableName) + "]/fdt:Value/fdt:Display";
        }

        private XmlElement XML_FdtVariable_Select(string VariableName)
        {
            XmlElement objVariableElement = null;

            var objParent = XML_fdt_DtmVariables_Select;
            if (objParent == null)
                privObjDebugging.TraceMessage(TraceLvl.TRC_WARNING,
                                        "Unable to find Element: " + XML_fdt_DtmVariables_QueryString);
            else
            {
                XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
                objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml" );
                objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                string strQuery = XML_FdtVariable_QueryString(VariableName);
                // The query starts with "//", so it searches the whole cache document, not only
                // below objParent.
                objVariableElement = (XmlElement)objParent.SelectSingleNode(strQuery, objNamespaceMgr);
                if (objVariableElement == null)
                    privObjDebugging.TraceMessage(TraceLvl.TRC_INFO, "Unable to find Variable: " + VariableName);
            }

            return objVariableElement;
        }

        private XmlElement XML_Imported_FdtVariable_Select(string VariableName)
        {
            XmlElement objImportVariableElement = null;

            XmlElement objParent = Xml_Imported_fdt_DtmVariables_Select;
            if (objParent != null)
            {
                XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(privateXMLImportExportData.NameTable);
                objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                string strQuery = XML_FdtVariable_QueryString(VariableName);
                // The same query runs against the parsed import document, also starting from its
                // root.
                objImportVariableElement = (XmlElement)objParent.SelectSingleNode(strQuery, objNamespaceMgr);
            }

            return objImportVariableElement;
        }

        /// <summary>
        /// An imported value wins over the cache, except for the private wrapper file variables, so
        /// an import never redirects the device description files. On a miss the value is set to an
        /// empty string.
        /// </summary>
        internal bool XML_FdtVariable_Read(String VariablesName, ref string VariablesValue)
        {
            XmlElement objVariableElement = XML_Imported_FdtVariable_Select(VariablesName);
            if (objVariableElement != null)
            {
                if (AllowedtoImport(VariablesName) == true)
                {
                    // The value is the Display element's "string" attribute.
                    VariablesValue = privObjXMLHelper.Fetch_XmlAttributeValue(objVariableElement, "string");
                    return true;
                }
                else
                    objVariableElement = null;
            }

            if (objVariableElement == null)
            {
                objVariableElement = XML_FdtVariable_Select(VariablesName);
                if (objVariableElement != null)
                {
                    VariablesValue = privObjXMLHelper.Fetch_XmlAttributeValue(objVariableElement, "string");
                    return true;
                }
                VariablesValue = "";
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns false for the five private wrapper file names and true for every other name.
        /// </summary>
        private bool AllowedtoImport(string VariablesName)
        {
            switch (VariablesName)
            {
                case "&&private_Wrapper&&GSDfile":
                case "&&private_Wrapper&&SVDfile":
                case "&&private_Wrapper&&DeviceIdentfile":
                case "&&private_Wrapper&&SingleInstanceDataAccessfile":
                case "&&private_Wrapper&&SingleDeviceDataAccessfile":
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A missing variable is created as DtmVariable/Value/Display. DtmVariables must already
        /// exist in the cache.
        /// </summary>
        private void XML_FdtVariable_Write(String VariablesName, string VariablesValue)
        {
            privObjDebugging.TraceMessage(TraceLvl.TRC_INFO,"XML_FdtVariable_Write: " + VariablesName + ", " + VariablesValue);
            XmlElement objVariableElement = XML_FdtVariable_Select(VariablesName);
            if (objVariableElement == null)
            {
                objVariableElement = objXmlDataCache.CreateElement("fdt:Display", "x-schema:FDTDataTypesSchema.xml");
                XmlElement objParent = XML_fdt_DtmVariables_Select;
                XmlElement child = objXmlDataCache.CreateElement("fdt:DtmVariable", "x-schema:FDTDataTypesSchema.xml");
                child.SetAttribute("name", VariablesName);
                XmlElement child2 = objXmlDataCache.CreateElement("fdt:Value", "x-schema:FDTDataTypesSchema.xml");
                objParent.AppendChild(child);
                child.AppendChild(child2);
                child2.AppendChild(objVariableElement);
            }
            // The same SetAttribute call serves both a new and an existing Display element.
            objVariableElement.SetAttribute("string", VariablesValue);
        }
        #endregion XML file functions

        #region private string XML properties

        internal string XML_GetProtocolId
        {
            get
            {
                // Only a non-empty result is effectively cached; an empty one is looked up again
                // next time. Only the first BusCategory counts.
                if(string.IsNullOrEmpty(strProtocolId))
                {
                    string strResult = string.Empty;
                    string strQuery = "//fdt:BusCategories";
                    XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);

                    objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                    objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                    XmlElement objElemBusCategories =
                        (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);

                    if (objElemBusCategories != null)
                    {
                        XmlNodeList objNodeListBusCategory = objElemBusCategories.SelectNodes("fdt:BusCategory", objNamespaceMgr);

                        if (objNodeListBusCategory != null)
                        {
                            if (objNodeListBusCategory.Count > 0)
                            {
                                XmlAttribute objAttrBusCategory = null;

                                try
                                {
                                    // Only the busCategory attribute of the first BusCategory is
                                    // read.
                                    objAttrBusCategory =
                                        (XmlAttribute)objNodeListBusCategory.Item(0).Attributes.GetNamedItem("busCategory");
                                }
                                catch (Exception eException)
                                {
                                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, eException.ToString());
                                    privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                                  "nodeBusCategories.Item(0) does not exist!");
                                    objAttrBusCategory = null;
                                }

                                if (objAttrBusCategory != null)
                                    strResult = objAttrBusCategory.Value;
                            }
                            else
                                privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR,
                                                              "Length of list fdt:BusCategory = 0");
                        }
                        else
                            privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "No elements named fdt:BusCategory");
                    }
                    else
                        privObjDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Selecting element fdt:BusCategories failed!");

                    if (strResult.Length == 0)
                        privObjXMLHelper.XML_Trace(ref objXmlDataCache, "ERROR_BUSCATEGORY");
                    // An empty result is stored too, and the emptiness check above treats it as
                    // not cached.
                    strProtocolId = strResult;
                }
                

                return strProtocolId;
            }
        }

        /// <summary>
        /// Read from the name attribute of the first VersionInformation and kept once non-empty.
        /// Without a cache or a match it stays empty.
        /// </summary>
        private string XML_DeviceTypeName
        {
            get
            {
                if (string.IsNullOrEmpty(strDeviceTypeName))
                {
                    if (objXmlDataCache != null)
                    {
                        string strQuery = "//fdt:VersionInformation";

                        XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
                        objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                        objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                        XmlElement objElemDevtype =
                            (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);

                        if (objElemDevtype != null)
                        {
                            strDeviceTypeName = privObjXMLHelper.Fetch_XmlAttributeValue(objElemDevtype, "name");
                        }
                    }
                }
                return strDeviceTypeName;
            }
           
        }
       /// <summary>
       /// The tag is the fdt:tag attribute of DtmDevice, read by qualified name. Without a cache or
       /// a DtmDevice element, the last known value is returned.
       /// </summary>
       internal string XML_DeviceTagName
        {
            get
            {
                if (objXmlDataCache != null)
                {
                    const string strQuery = "//dtmpara:DtmDevice";

                    XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
                    objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                    objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                    var objElemTagName =
                        (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);

                    if (objElemTagName != null)
                        strTagname = objElemTagName.GetAttribute("fdt:tag");
                }
                else
                    return strTagname;

                return strTagname;
            }
           set
           {
               // The change is skipped in the created and new-enabled states, so the cached tag
               // stays as it was.
               if ( !strTagname.Equals( value ))
               {
                   const string strQuery = "//dtmpara:DtmDevice";

                   XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
                   objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                   objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                   var objElemTagName =
                       (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);
                   if (objElemTagName != null)
                   {
                       // The attribute and strTagname change only outside the existing-created,
                       // new-created and new-enabled states.
                       switch (privClsTkDispatcher.DtmStatus)
                       {
                           case DtmStatus.DtmIsExistingCreated:
                           case DtmStatus.DtmIsNewCreated:
                           case DtmStatus.DtmIsNewEnabled:
                               break;
                           default:
                               objElemTagName.SetAttribute("fdt:tag", value);
                               strTagname = value;
                               break;
                       }
                   }
               }
           }
        }

       /// <summary>
       /// SlaveAddress (HART/FF) is preferred; otherwise busAddress of MasterSlaveBus is used,
       /// unqualified first.
       /// </summary>
       private string XML_DeviceAddress
       {
           // A read also refreshes strAddress; when no element matches, strAddress keeps its last
           // value.
           get
           {
               if (objXmlDataCache != null)
               {
                   string strQuery = "//dtmpara:SlaveAddress";

                   XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
                   objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                   objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                   var objElement = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);

                   if (objElement != null)
                       strAddress = objElement.GetAttribute("slaveAddress");


                   else
                   {
                       strQuery = "//MasterSlaveBus";

                       objElement = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);
                       if (objElement == null)
                       {
                           strQuery = "//dtmpara:MasterSlaveBus";
                           objElement = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);
                       }

                       if (objElement != null)
                           strAddress = objElement.GetAttribute("busAddress");
                   }
               }
               else
                   return strAddress;

               return strAddress;
           }
           set
           {
               // strAddress is updated only when an element takes the value, so a set that finds
               // no element is tried again on the next set with the same value.
               if ( !strAddress.Equals( value ))
               {
                   string strQuery = "//dtmpara:SlaveAddress";
               
                   XmlNamespaceManager objNamespaceMgr = new XmlNamespaceManager(objXmlDataCache.NameTable);
                   objNamespaceMgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
                   objNamespaceMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                   var objElement = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);

                   if (objElement != null)
                   {
                       objElement.SetAttribute("slaveAddress", value);
                       strAddress = value;
                   }


                   else
                   {
                       strQuery = "//MasterSlaveBus";

                       objElement = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);
                       if (objElement == null)
                       {
                           strQuery = "//dtmpara:MasterSlaveBus";
                           objElement = (XmlElement)objXmlDataCache.SelectSingleNode(strQuery, objNamespaceMgr);
                       }

                       if (objElement != null)
                       {
                           objElement.SetAttribute("busAddress", value);
                           strAddress = value;
                       }
                   }
               }
           }
        }
        #endregion
    }
}
