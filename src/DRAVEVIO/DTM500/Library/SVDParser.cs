using System ;
using System.Collections.Generic ;
using System.Xml ;
using System.Globalization ;
using System.Diagnostics ;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Provides a means to for a DTM application to initialize an SVDParser.
    /// </summary>
    public sealed partial class SVDParser : IDDManager
    {
        #region Variables

        private string strComponentName = "DTGSVSupport - SVDParser";

        // database
        /// <summary>
        /// This Dictionary holds key-value pairs for General Section Node data of the SVD file.
        /// </summary>
        private Dictionary<string, string> objGeneralNodeData;
        /// <summary>
        /// This List holds IdentifyNode objects for Identify Section Node data of the SVD file.
        /// </summary>
        private List<IdentifyNode> objIdentifyNodeData;
        /// <summary>
        /// This object represents the SVD file is being loaded into an XmlDocument.
        /// It provides a read-only, in-memory representation of the XML document.
        /// This in-memory cache of the document allows applications to navigate the
        /// tree quickly and to move around nodes freely.
        /// </summary>
        private XmlDocument objXMLdoc;

        /// <summary>
        /// This object is an XmlNamespaceManagerObject. It represets a table storing used
        /// for resolving namespaces. It stores the prefix and namespace pairs used for
        /// resolving namespaces. This XmlNamespaceManager object is created and the XML
        /// namespaces prefixes are stored in the NameTable. You can query to find the
        /// number of namespaces in scope, add/remove namespaces, and find the namespace URI
        /// for a given prefix,and push and pop namespace scopes using this object.
        /// </summary>
        private XmlNamespaceManager objXmlNamespaceManager;
        /// <summary>
        /// This EasySetupNode object represents all data of SVD(XML) file in EasySetup Section Node.
        /// </summary>
        private EasySetupNode objEasySetupNodeData;
        /// <summary>
        /// This List holds ObserveObjects objects for Observe Section Node of the SVD file.
        /// </summary>
        private List<ObserveObjects> objObserveObjectsNodeData;
        /// <summary>
        /// This List holds MenuItem objects for Menus Item Section Node of the SVD file.
        /// </summary>
        private List<MenuItem> objMenuItemsData;
        /// <summary>
        /// This List holds MainMenus objects for Main Menus Node of the SVD file.
        /// </summary>
        private List<MainMenus> objMainMenuData;
        /// <summary>
        /// This List holds ObjectNode objects for Object Section Node of the SVD file.
        /// </summary>
        private List<ObjectNode> objSVDObjectsData;
        /// <summary>
        /// This List holds EnumRefNode objects of Enumerations Section Node of the SVD file.
        /// </summary>
        private List<EnumRefNode> objEnumerationData;
        /// <summary>
        /// This List holds RecordNode objects of Records Section Node of the SVD file.
        /// </summary>
        private List<RecordNode> objRecordsNodeData;
        /// <summary>
        /// This List holds SequenceNode objects of Sequences Section Node of the SVD file.
        /// </summary>
        private List<SequenceNode> objSequencesNodeData;
        /// <summary>
        /// This contains the warning type in case reading of SVD file is not well.
        /// </summary>
        private string strWarningData;
        /// <summary>
        /// This object represents key-value pairs for Objects used in the SVD file.
        /// </summary>

        private Dictionary<string, int> objDictHandleNameColl;
        /// <summary>
        /// This List holds all the Device objects for Identify section of the SVD file.
        /// </summary>
        private List<string> lstDeviceObjects;
        /// <summary>
        /// This boolean value true specifies SVD data read completed.
        /// </summary>
        private bool blnReadSVDFileOK;
        /// <summary>
        /// This Helper object consists of all the common methods and variables.
        /// </summary>
        private Helper objHelper;

        /// <summary>
        /// This CultureInfo holds the culture information.
        /// </summary>
        private CultureInfo objCulture = new CultureInfo(1033);

        #endregion

        #region SVD Parser

        /// <summary>
        /// This constructor initializes all objects of SVDParser class.
        /// </summary>
        public SVDParser()
        {

            // All collections are created here so queries never meet null lists, even before a
            // file is read. Before a read they still return E_UNEXPECTED.
            objHelper = new Helper();
            objGeneralNodeData = new Dictionary<string, string>();
            objIdentifyNodeData = new List<IdentifyNode>();
            objObserveObjectsNodeData = new List<ObserveObjects>();
            objMenuItemsData = new List<MenuItem>();
            objMainMenuData = new List<MainMenus>();
            objSVDObjectsData = new List<ObjectNode>();
            objEnumerationData = new List<EnumRefNode>();
            objRecordsNodeData = new List<RecordNode>();
            objSequencesNodeData = new List<SequenceNode>();
            objDictHandleNameColl = new Dictionary<string, int>();
            strWarningData = String.Empty;
            lstDeviceObjects = new List<string>();
        }

        /// <summary>
        /// Gets a value indicating whether this item is a device object. It will
        /// check whether the given Identifier is a device object is in the List lstDeviceObjects.
        /// </summary>
        /// <param name="sIdentifier">The variable or object identifier.</param>
        /// <returns>End with a true if it is a device object.
        /// false otherwise.</returns>
        bool IDDManager.IsDeviceObject(string sIdentifier)
        {
            // The comparison is exact and case-sensitive, using List.Contains.
            if(lstDeviceObjects.Contains(sIdentifier))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gets any warning as to why an Identify node may not be allowed in an System Management Device file. This
        /// warning is vendor specific.
        /// </summary>
        /// <param name="sWarningType">This holds the warning type.</param>
        /// <returns>This returns true if sWarningType exists.
        /// false otherwise.</returns>
        bool IDDManager.GetWarningData(out string sWarningType)
        {
            // The warning text is always returned, even when the result is false.
            sWarningType = strWarningData;

            if (String.IsNullOrEmpty(strWarningData))
            {
                return false;
            }
            else
            {
                return true ;
            }
        }

        /// <summary>
        /// This method analyzes the SVD file based an analysis method, defined in the enumeration ParseMethod.
        /// </summary>
        /// <param name="enmParseMethod">Analysis method for reading and interpreting the SVD file.</param>
        /// <param name="sFileName">Name and path of the SVD file.</param>
        /// <param name="sErrorMessage">Error message for display in case function GeneralCodes is negative.</param>
        /// <returns>This returns GeneralCodes of the ValidateXML method of the Helper class.</returns>
        GeneralCodes IDDManager.ReadSVDFile(ParseMethod enmParseMethod, string sFileName, out string sErrorMessage)
        {

            sErrorMessage = String.Empty;

            // Validation loads the file into Helper. The loaded document is taken from Helper only
            // after validation succeeds.
            if (!objHelper.ValidateXML(sFileName))
            {
                return GeneralCodes.DDM_E_PARSER;
            }
            else
            {
                objXMLdoc = objHelper.XMLDoc;
            }

            // The namespace manager must be built on the document's own NameTable. The "SVD"
            // prefix it registers is what later XPath queries use to resolve nodes in the schema
            // namespace.
            objXmlNamespaceManager = new XmlNamespaceManager(objXMLdoc.NameTable);
            objXmlNamespaceManager.AddNamespace("SVD", "SVD-XMLSchema.xsd");


            // Sections are parsed in a fixed order and the first failure aborts the load with
            // FILE_LOAD_ERROR. In that case blnReadSVDFileOK stays false, so every query method
            // returns E_UNEXPECTED.
            if (!ParseGeneralNode())
            {
                return GeneralCodes.DDM_E_PARSER;
            }

            if (!ParseIdentifyNode())
            {
                return GeneralCodes.DDM_E_PARSER;
            }

            if (!ParseEasySetupNode())
            {
                return GeneralCodes.DDM_E_PARSER;
            }

            if (!ParseObserveObjectsNode())
            {
                return GeneralCodes.DDM_E_PARSER;
            }

            if (!ParseMenusNode())
            {
                return GeneralCodes.DDM_E_PARSER;
            }

            // Objects are parsed for both eParseAll and eParseObjectsOnly. Records and sequences
            // are parsed only for eParseAll, so with eParseObjectsOnly the record and sequence
            // handle ranges stay empty.
            if ((enmParseMethod == ParseMethod.ParseMethod_LongApplet) ||
                (enmParseMethod == ParseMethod.ParseMethod_ShortApplet))
            {
                if (!ParseObjects())
                {
                    return GeneralCodes.DDM_E_PARSER;
                }
            }

            if (enmParseMethod == ParseMethod.ParseMethod_LongApplet)
            {

                if (!ParseRecords())
                {
                    return GeneralCodes.DDM_E_PARSER;
                }

                if (!ParseSequences())
                {
                    return GeneralCodes.DDM_E_PARSER;
                }

            }

            // Private objects are added after all file sections, and in every parse mode. This
            // keeps their handles after the ones read from the file.
            if (!AddPrivateObject())
            {
                return GeneralCodes.DDM_E_PARSER;
            }

            // The additional private objects are added only in objects-only mode.
            if (enmParseMethod ==
                ParseMethod.ParseMethod_ShortApplet)
            {
                if (!AddAdditionalPrivateObject())
                {
                    return GeneralCodes.DDM_E_PARSER;
                }
            }

            // The flag is set only after every selected step has succeeded. All query methods test
            // it first.
            blnReadSVDFileOK = true;

            // The XML document is released once parsing is done. All queries are then answered
            // from the cached lists and dictionaries alone.
            objXMLdoc = null;
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method provides the information of an SMDS (System  Management Device States) structure.
        /// </summary>
        /// <param name="iHandle">The handle of the SMD State Sequence variable.</param>
        /// <param name="sIdentifier">Name of the corresponding SMDS structure.</param>
        /// <param name="enmDirectionType">It is used for Observe only.</param>
        /// <param name="sArrRecords">It is a string list of all Record variables contained in the SMDS structure.
        /// This sequence record must be loaded also.</param>
        /// <returns>This returns GeneralCodes.eOK if the SMDS structure is extracted sucesfully.
        /// GeneralCodes.eBadParameter if an invalid iHandle specified.</returns>
        GeneralCodes IDDManager.GetSequenceObjects(int iHandle, out string sIdentifier, out DirectionTypeId enmDirectionType, out String[] sArrRecords)
        {

            sIdentifier = String.Empty ;
            enmDirectionType = DirectionTypeId.DirectionTypeId_None;
            sArrRecords = new String[0];

            // Unlike the other queries, this method checks the read flag before the handle range.
            // The effect is the same: an unread file gives E_UNEXPECTED.
            if (blnReadSVDFileOK)
            {
                // Sequence handles start at 6000 and map one-to-one onto objSequencesNodeData by
                // subtracting 6000. For example, with 3 sequences the valid handles are 6000, 6001
                // and 6002, and 6003 is rejected.
                if (iHandle >= 6000 && iHandle < 6000 + objSequencesNodeData.Count)
                {
                    sIdentifier = objSequencesNodeData[iHandle - 6000].strIdentifier;
                    enmDirectionType = objSequencesNodeData[iHandle - 6000].enmDirectionTypeId;
                    sArrRecords = objSequencesNodeData[iHandle - 6000].strArrObject;
                    return GeneralCodes.S_OK;
                }
                else
                {
                    return GeneralCodes.E_INVALIDARG;
                }

            }
            else
            {
                return GeneralCodes.E_UNEXPECTED;
            }
        }

        /// <summary>
        /// This method queries General Section Node data in the SVD file
        /// and searches for the entry specified and returns a string value.
        /// </summary>
        /// <param name="sEntry">Entry or item in General Section Node to be queried.</param>
        /// <param name="sValue">This holds the value. Value is in quotation marks. If there is no value,
        /// empty quotation marks are given.</param>
        /// <returns>This returns GeneralCodes.S_OK if the General Section Node data has been read successfully.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred that the SVD file was not read successfully.</returns>
        GeneralCodes IDDManager.GetGeneralString(string sEntry, out string sValue)
        {
            sValue = String.Empty;
            return GetGeneralString(sEntry, ref sValue);
        }

        /// <summary>
        /// This method queries General Section Node data in the SVD file
        /// and searches for the entry specified and returns a filename.
        /// </summary>
        /// <param name="sEntry">Entry or item in General Section Node to be queried.</param>
        /// <param name="sValue">This holds the value. Value contais a filename.</param>
        /// <returns>This returns GeneralCodes.S_OK if the General Section Node data has stored succesfully.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred that the SVD file was not read successfully.</returns>
        GeneralCodes IDDManager.GetGeneralFilename(string sEntry, out string sValue)
        {
            sValue = String.Empty;
            return GetGeneralString(sEntry, ref sValue);
        }

        /// <summary>
        /// This method queries General Section Node data in the SVD file
        /// and searches for the entry specified and returns a Boolean value.
        /// </summary>
        /// <param name="sEntry">Entry or item in General Section Node to be queried.</param>
        /// <param name="bValue">This holds the boolean value.
        /// true if the entry exists and its value is greater than 0.
        /// false otherwise.</param>
        /// <returns>This returns GeneralCodes.S_OK if the General Section Node data has been read successfully.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred that the SVD file was not read successfully.
        /// GeneralCodes.eBadParameter if no valid entry was found in the General section.</returns>
        GeneralCodes IDDManager.GetGeneralBoolean(string sEntry, out bool bValue)
        {
            bValue = false;

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            int iValue = -1 ;
            string sValue = String.Empty;

            // The SetAddressSupport entry is answered only when InterfaceParent is COM_DPV1,
            // compared case-insensitively. Otherwise the result is E_NOTSUPPORTED. A missing value
            // after that check is treated as a file error rather than a bad parameter.
            if (String.Compare("InterfaceParent_SetAddressSupport",
                sEntry, true, objCulture) == 0)
            {

                GetGeneralString("InterfaceParent", ref sValue);

                if (String.IsNullOrEmpty(sValue))
                {
                    return GeneralCodes.DDM_E_OPT_NA;
                }

                if (String.Compare(sValue, "COM_DPV1", true, objCulture) != 0)
                {
                    return GeneralCodes.DDM_E_OPT_NA;
                }

                GetGeneralString("InterfaceParent_SetAddressSupport", ref sValue);

                if (String.IsNullOrEmpty(sValue))
                {
                    return GeneralCodes.DDM_E_PARSER;
                }

            }
            else if (String.Compare("EnableBeep", sEntry) == 0)
            {

                GetGeneralString("EnableBeep", ref sValue);

                if (String.IsNullOrEmpty(sValue))
                {
                    return GeneralCodes.DDM_E_PARSER;
                }

            }
            else
            {
                return GeneralCodes.E_INVALIDARG;
            }

            try
            {
                // Only ArgumentNullException and FormatException are caught here. An out-of-range
                // number such as "99999999999" raises OverflowException, which is not caught and
                // propagates to the caller.
                iValue = int.Parse(sValue,objCulture);
            }
            catch (ArgumentNullException objArgNullEx)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, " Error while parsing the value in GetGeneralBoolean " + objArgNullEx.Message + "\n" + objArgNullEx.StackTrace);
                return GeneralCodes.DDM_E_PARSER;
            }
            catch (FormatException objFormatEx)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, " Error while parsing the value in GetGeneralBoolean " + objFormatEx.Message + "\n" + objFormatEx.StackTrace);
                return GeneralCodes.DDM_E_PARSER;
            }

            // Any positive integer counts as true. For example, "2" gives true, while "0" and "-1"
            // give false.
            bValue = iValue > 0;

            return GeneralCodes.S_OK;
        }

        /// <summary>
        ///  This method queries General Section Node data in the SVD file
        ///  and searches for the entry specified and returns an integer value.
        /// </summary>
        /// <param name="sEntry">Entry or item in General Section Node to be queried.</param>
        /// <param name="iValue">This holds the integer value (UInt). If no valid value is contained in the
        /// specified entry, -1 is returned.</param>
        /// <returns>This returns GeneralCodes.eOK if the General Section Node data has been read successfully.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred that the SVD file was not read successfully.
        /// GeneralCodes.eBadParameter if no value was found for the entry.</returns>
        GeneralCodes IDDManager.GetGeneralUInt(string sEntry, out int iValue)
        {

            iValue = -1;

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            string sValue = String.Empty;

            // The entry names in this switch are matched case-sensitively. An entry not listed
            // leaves sValue empty, so it ends as E_BADPARAM.
            switch (sEntry)
            {

                case "SVDLanguageVersion":
                case "DefaultCountryCode":

                    GetGeneralString(sEntry,
                        ref sValue);

                    break;

                case "InterfaceChild_MaxConnect":

                    // MaxConnect is reported only when a child interface name exists, which is the
                    // same test IsCServer uses.
                    GetGeneralString("InterfaceChild_Name", ref sValue);

                    if (String.IsNullOrEmpty(sValue))
                    {
                        return GeneralCodes.DDM_E_OPT_NA;
                    }

                    GetGeneralString("InterfaceChild_MaxConnect", ref sValue);

                    break;

                case "InterfaceParent_MaxPDULength":

                    GetGeneralString("InterfaceParent", ref sValue);

                    if (String.IsNullOrEmpty(sValue))
                    {
                        return GeneralCodes.DDM_E_OPT_NA;
                    }

                    // The COM_DPV1 tests in this method are case-sensitive, unlike the one in
                    // GetGeneralBoolean.
                    if (String.Compare(sValue, "COM_DPV1") != 0)
                    {
                        return GeneralCodes.DDM_E_OPT_NA;
                    }

                    GetGeneralString("InterfaceParent_MaxPDULength", ref sValue);

                    break;

                case "InterfaceParent_SendTimeOut":

                    GetGeneralString("InterfaceParent", ref sValue);

                    if (String.IsNullOrEmpty(sValue))
                    {
                        return GeneralCodes.DDM_E_OPT_NA;
                    }

                    if (String.Compare(sValue, "COM_DPV1") != 0)
                    {
                        return GeneralCodes.DDM_E_OPT_NA;
                    }

                    GetGeneralString("InterfaceParent_SendTimeOut", ref sValue);

                    break;

            }

            // For the simple entries, this check is also what turns a missing key into E_BADPARAM.
            if (String.IsNullOrEmpty(sValue))
            {
                return GeneralCodes.E_INVALIDARG;
            }

            try
            {
                // Parsing returns a signed int despite the UInt name. A negative text such as "-5"
                // therefore parses successfully and is returned unchanged.
                iValue = int.Parse(sValue,objCulture);
            }
            catch (ArgumentNullException objArgNullEx)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Error While parsing the string in GetGeneralUInt" +  objArgNullEx.Message + "\n" + objArgNullEx.StackTrace);
                return GeneralCodes.DDM_E_PARSER;
            }
            catch (FormatException objFormatEx)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Error While parsing the string in GetGeneralUInt" + objFormatEx.Message + "\n" + objFormatEx.StackTrace);
                return GeneralCodes.DDM_E_PARSER;
            }
            catch (OverflowException objOverflowEx)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Error While parsing the string in GetGeneralUInt" + objOverflowEx.Message + "\n" + objOverflowEx.StackTrace);
                return GeneralCodes.DDM_E_PARSER;
            }

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method queries General Section Node data in the SVD file
        /// and searches for the entry specified and returns an integer array.
        /// </summary>
        /// <param name="sEntry">Entry or item in General Section Node to be queried.</param>
        /// <param name="iArrValue">This holds the integer array of values. Values are available in the
        /// specified order. Values are separated by blanks.</param>
        /// <returns>This returns GeneralCodes.S_OK if the General Section Node data has been read successfully.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred that the SVD file was not read successfully.
        /// GeneralCodes.eBadParameter if no valid entry was found in the General Section.</returns>
        GeneralCodes IDDManager.GetGeneralUIntList(string sEntry, out int[] iArrValue)
        {

            iArrValue = new int[0];

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            // Only the supported-baudrates entry is recognized here, and its name is matched
            // case-insensitively.
            if (String.Compare("InterfaceParent_SupportedBaudrates", sEntry, true, objCulture) == 0)
            {

                string sValue = String.Empty;

                GetGeneralString("InterfaceParent", ref sValue);

                if (String.IsNullOrEmpty(sValue))
                {
                    return GeneralCodes.DDM_E_OPT_NA;
                }

                if (String.Compare(sValue, "COM_DPV1") != 0)
                {
                    return GeneralCodes.DDM_E_OPT_NA;
                }

                GetGeneralString("InterfaceParent_SupportedBaudrates", ref sValue);

                if (String.IsNullOrEmpty(sValue))
                {
                    return GeneralCodes.DDM_E_PARSER;
                }

                // Values are split on single spaces and empty pieces are dropped. For example,
                // "9600  19200 45450" gives three values. Tabs are not treated as separators, so a
                // tab-separated list fails to parse.
                string[] sArr = sValue.Split(new char[]{ ' ' }, StringSplitOptions.RemoveEmptyEntries);

                int i = sArr.Length;

                iArrValue = new int[i];

                try
                {
                    // A parse failure partway through returns an error, and iArrValue is left
                    // partly filled with zeros after the bad entry.
                    for (int j = 0; j < i; j++)
                    {
                        iArrValue[j] = int.Parse(sArr[j],objCulture);
                    }
                }
                catch (ArgumentNullException objArgNullEx)
                {
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Error While parsing the string in GetGeneralUIntList" + objArgNullEx.Message + "\n" + objArgNullEx.StackTrace);
                    return GeneralCodes.DDM_E_PARSER;
                }
                catch (FormatException objFormatEx)
                {
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Error While parsing the string in GetGeneralUIntList" + objFormatEx.Message + "\n" + objFormatEx.StackTrace);
                    return GeneralCodes.DDM_E_PARSER;
                }
                catch (OverflowException objOverflowEx)
                {
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Error While parsing the string in GetGeneralUIntList" + objOverflowEx.Message + "\n" + objOverflowEx.StackTrace);
                    return GeneralCodes.DDM_E_PARSER;
                }

            }
            else
            {
                return GeneralCodes.E_INVALIDARG;
            }
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method queries General Section Node data in the SVD file
        /// and searches for the entry specified and returns a Boolean value.
        /// If "InterfaceChild_Name" entry at General section is empty, the device is a device client,
        /// if not, the device is a server.
        /// </summary>
        /// <param name="bValue">This holds the boolean value.
        /// true if the "InterfaceChild_Name" entry is not empty.
        /// false otherwise.</param>
        /// <returns>This returns GeneralCodes.S_OK if the General Section Node data has been read successfully.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred
        /// that the SVD file was not read successfully.</returns>
        GeneralCodes IDDManager.IsCServer(out bool bValue)
        {

            bValue = false;

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            string sValue = String.Empty;

            GetGeneralString("InterfaceChild_Name",
                ref sValue);

            if (String.IsNullOrEmpty(sValue))
            {
                bValue = false;
            }
            else
            {
                bValue = true;
            }

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method queries General Section Node data in the SVD file
        /// and searches for the entry specified and returns a Boolean value.
        /// If "InterfaceChild_Name" entry at General section is empty, the device is a device client,
        /// if not, the device is a server.
        /// </summary>
        /// <param name="bValue">This holds the boolean value.
        /// true if the "InterfaceChild_Name" entry is empty.
        /// false otherwise.</param>
        /// <returns>This returns GeneralCodes.eOK if the General Section Node data has been read successfully.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred that the SVD file was not read successfully.</returns>
        GeneralCodes IDDManager.IsDevice(out bool bValue)
        {

            bValue = false;

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            string sValue = String.Empty;

            GetGeneralString("InterfaceChild_Name",
                ref sValue);

            if (String.IsNullOrEmpty(sValue))
            {
                bValue = true;
            }
            else
            {
                bValue = false;
            }

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method provides items of a menu from AddDevInfo menu at MenuItems Section Node of the SVD file.
        /// </summary>
        /// <param name="iHandle">This is the handle of menu item.</param>
        /// <param name="sIdentifier">This is the identifier the corresponding menu.</param>
        /// <param name="sCaption">This holds label displayed for the menu item.</param>
        /// <param name="sStatusText">This holds brief description of the function
        /// of the menu item. This text appears, for example, in a status line on right-clicking.</param>
        /// <param name="sFunctionName">This holds the identifier of function executed on
        /// activating the menu item. It refers to the Identifier attribute of a function.</param>
        /// <param name="enmFlags">This holds flags to define the behavior of the menu item.</param>
        /// <param name="sSections">It holds the section references under Sections tag of the Menu Item node.
        ///  If sections are not defined under Sections tag of Menu Item Node about the Corresponding Menu Item Identifier,
        ///  SVD handler function returns GeneralCodes.eOk with sSections as empty string.</param>
        ///<returns>This returns GeneralCodes.eOK if the MenuItem section has been successfully stored.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.
        /// GeneralCodes.eBadParameter if an invalid iHandle is supplied.</returns>
        GeneralCodes IDDManager.GetMenuItemData(int iHandle, out string sIdentifier, out string sCaption, out string sStatusText, out string sFunctionName, out Flags enmFlags, out string sSections)
        {

            sIdentifier = String.Empty;
            sCaption = String.Empty;
            sStatusText = String.Empty;
            sFunctionName = String.Empty;
            enmFlags = 0;
            sSections = String.Empty;


            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            // Menu item handles occupy 2000 up to 2000 + count - 1 and index objMenuItemsData
            // after subtracting 2000. Anything outside that band is refused before any list access
            // can throw.
            if (iHandle < 2000 || iHandle >= 2000 + objMenuItemsData.Count)
            {
                return GeneralCodes.E_INVALIDARG;
            }

            int iIndex = iHandle - 2000;

            sIdentifier = objMenuItemsData[iIndex].strIdentifier;
            // Caption, Statustext, FunctionName and Flags are read with the indexer, so a menu
            // item dictionary missing any of them throws KeyNotFoundException. Sections is the
            // only key that is allowed to be absent.
            sCaption = objMenuItemsData[iIndex].objDictMenuItem["Caption"];
            sStatusText = objMenuItemsData[iIndex].objDictMenuItem["Statustext"];
            sFunctionName = objMenuItemsData[iIndex].objDictMenuItem["FunctionName"];

            try
            {
                sSections = objMenuItemsData[iIndex].objDictMenuItem["Sections"];
            }
            catch (KeyNotFoundException)
            {
                sSections = String.Empty;
            }
            // Flags text is converted through GetFlags each time this method is called, not
            // cached.
            enmFlags = GetFlags(objMenuItemsData[iIndex].objDictMenuItem["Flags"]);

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method provides the menu item information contains of a main menu and
        /// retrieves data about a main menu.
        /// </summary>
        /// <param name="iHandle">This is the handle of the menu item.</param>
        /// <param name="sIdentifier">This is the identifier of the menu item's main menu.</param>
        /// <param name="enmType">This is the main menu type.(Local or Protected)</param>
        /// <param name="lstMainMenuItemField">This holds the main menu item information in lstMainMenuItemField.</param>
        /// <returns>This returns GeneralCodes.eOK if the MainMenuItemField section has been successfully extracted.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.
        /// GeneralCodes.eBadParameter if an invalid iHandle is specified.</returns>
        GeneralCodes IDDManager.GetMenuData(int iHandle, out string sIdentifier, out MenuLevel enmType, out List<MainMenuItemField> lstMainMenuItemField)
        {

            sIdentifier = String.Empty;
            enmType = 0;
            lstMainMenuItemField = new List<MainMenuItemField>();

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            // Main menu handles start at 1000. For example, with 4 main menus the valid handles
            // are 1000 to 1003, and handle 1002 reads index 2.
            if (iHandle < 1000 || iHandle >= 1000 + objMainMenuData.Count)
            {
                return GeneralCodes.E_INVALIDARG;
            }

            int iIndex = iHandle - 1000;

            sIdentifier = objMainMenuData[iIndex].strIdentifer;
            enmType = objMainMenuData[iIndex].enmMenuLevel;
            // The returned list is the stored instance, so changes made by the caller also change
            // the parser's own data. The same holds for the arrays and lists handed out by the
            // other getters.
            lstMainMenuItemField = objMainMenuData[iIndex].lstMainMenuItemField;

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method provides data type information of a variable.
        /// </summary>
        /// <param name="iHandle">This holds the handle of a VARIABLE_REF to an observe-only object
        /// to be queried (e.g. PRIMARY_VALUE).</param>
        /// <param name="sIdentifier">This holds the Identifier of the object.</param>
        /// <param name="enmTypeID">It holds the data type of the object.</param>
        /// <param name="iTypeData">This holds the data length(Specified by DataLength attribute)
        /// of a string object in number of bytes.</param>
        /// <param name="enmFormatID">This holds the data format.</param>
        /// <param name="sFormatData">This holds the contents of the Format attribute.
        /// It usually defines the number of digits and decimal places to be displayed.
        /// The value may be empty if no EnumerationRef is contained.</param>
        /// <returns>This returns GeneralCodes.eOK if the DataType information has been extracted.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.
        /// GeneralCodes.eBadParameter if an invalid iHandle is specified.</returns>
        GeneralCodes IDDManager.GetObjectDataTypeInfo(int iHandle, out string sIdentifier, out DataTypeId enmTypeID, out int iTypeData, out FormatId enmFormatID, out string sFormatData)
        {

            sIdentifier = String.Empty;
            iTypeData = -1;
            enmTypeID = DataTypeId.DataTypeId_None;
            enmFormatID = FormatId.FormatId_None;
            sFormatData = String.Empty;

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            // Object handles start at 8000 and index objSVDObjectsData. Every object query in this
            // class uses the same 8000 base and the same bounds test, so the base must stay in
            // step everywhere.
            if (iHandle < 8000 || iHandle >= 8000 + objSVDObjectsData.Count)
            {
                return GeneralCodes.E_INVALIDARG;
            }

            int iIndex = iHandle - 8000;

            sIdentifier = objSVDObjectsData[iIndex].strIdentifier;
            enmTypeID = objSVDObjectsData[iIndex].enmDataTypeId;
            iTypeData = objSVDObjectsData[iIndex].intDataLength;
            enmFormatID = objSVDObjectsData[iIndex].enmFormatId;
            sFormatData = objSVDObjectsData[iIndex].strFormatData;

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method provides the allowed range of values enclosed by the Limits attribute of the
        /// Object element of an SDD (System Device Description) file for variable object.
        /// </summary>
        /// <param name="iHandle">This holds the handle of a VARIABLE_REF (MIN_VALUE_REF, MAX_VALUE_REF) object to be queried.</param>
        /// <param name="enmLimit">This holds the limits type.(NoLimit, TypeLimit, AllowedValues)</param>
        /// <param name="dblLimitMinDouble">This indicates the lower allowed value if enmLimit is of Float Type.</param>
        /// <param name="dblLimitMaxDouble">This indicates the upper allowed value if enmLimit is of Float Type.</param>
        /// <param name="dblLimitIncrementDouble">This is the increment vaue described within MinValue or MaxValue of the Limit tag.</param>
        /// <param name="iLimitMinInt">This indicates the lower allowed value if enmLimit is of Int Type.</param>
        /// <param name="iLimitMaxInt">This indicates the upper allowed value if enmLimit is of Int Type.</param>
        /// <param name="iLimitIncrementInt">This is the increment vaue described within MinValue or MaxValue of the Limit tag.</param>
        /// <param name="iArrLimitSetInt">It is a string list of all single allowed values.</param>
        /// <param name="dblArrLimitSetDouble">It is a string list of all single allowed values.</param>
        /// <param name="SortOrderinSVD">It indicates for SVD Limit set whether it is in ascending order or not.true if ascending and false otherwise.</param>
        /// <returns>This returns GeneralCodes.eOK if the data limits have been extracted.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.
        /// GeneralCodes.eBadParameter if an invalid iHandle is specified.</returns>
        GeneralCodes IDDManager.GetObjectDataLimits(int iHandle, out Limit enmLimit, out double dblLimitMinDouble, out double dblLimitMaxDouble, out double dblLimitIncrementDouble, out int iLimitMinInt, out int iLimitMaxInt, out int iLimitIncrementInt, out int[] iArrLimitSetInt, out double[] dblArrLimitSetDouble, out bool SortOrderinSVD)
        {

            enmLimit = 0;
            iLimitIncrementInt = -1;
            dblLimitIncrementDouble = -1;
            iLimitMaxInt = -1;
            dblLimitMaxDouble = -1;
            iLimitMinInt = -1;
            dblLimitMinDouble = -1;
            iArrLimitSetInt = new int[0];
            dblArrLimitSetDouble = new double[0];
            SortOrderinSVD = false;

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            if (iHandle < 8000 || iHandle >= 8000 + objSVDObjectsData.Count)
            {
                return GeneralCodes.E_INVALIDARG;
            }

            int iIndex = iHandle - 8000;

            enmLimit = objSVDObjectsData[iIndex].enmLimit;

            // Limits are returned only for TypeLimit and AllowedValues. Any other limit kind
            // returns OK with all outputs still at -1 or empty.
            switch (enmLimit)
            {
                case Limit.Limit_MinMax:

                    DataTypeId enmDataTypeId = objSVDObjectsData[iIndex].enmDataTypeId;

                    switch (enmDataTypeId)
                    {
                        case DataTypeId.DataTypeId_Int:
                        case DataTypeId.DataTypeId_UInt:

                            iLimitMaxInt = objSVDObjectsData[iIndex].intMaxLimit;
                            iLimitMinInt = objSVDObjectsData[iIndex].intMinLimit;
                            iLimitIncrementInt = objSVDObjectsData[iIndex].intLimitIncrement;
                            break;

                        case DataTypeId.DataTypeID_Float:
                        case DataTypeId.DataTypeId_Double:

                            dblLimitMaxDouble = objSVDObjectsData[iIndex].dblMaxLimit;
                            dblLimitMinDouble = objSVDObjectsData[iIndex].dblMinLimit;
                            dblLimitIncrementDouble = objSVDObjectsData[iIndex].dblLimitIncrement;
                            break;

                        default:
                            // A type limit on a data type that is neither numeric integer nor
                            // floating point is reported as a load error.
                            return GeneralCodes.DDM_E_PARSER;
                    }
                    break;

                case Limit.Limit_Set:

                    enmDataTypeId = objSVDObjectsData[iIndex].enmDataTypeId;
                    // The sort-order flag is meaningful only for allowed-value sets and stays
                    // false for other limit kinds.
                    SortOrderinSVD = objSVDObjectsData[iIndex].blnOrder;

                    switch (enmDataTypeId)
                    {
                        case DataTypeId.DataTypeId_Int:
                        case DataTypeId.DataTypeId_UInt:

                            iArrLimitSetInt = objSVDObjectsData[iIndex].intArrLimitSet;
                            break;

                        case DataTypeId.DataTypeID_Float:
                        case DataTypeId.DataTypeId_Double:

                            dblArrLimitSetDouble = objSVDObjectsData[iIndex].dblArrLimitSet;
                            break;

                        default:
                            return GeneralCodes.DDM_E_PARSER;
                    }
                    break;
                default:
                    break;
            }

            return GeneralCodes.S_OK;

        }

        /// <summary>
        /// This method provides the default value of a numeric object according to its data type.
        /// </summary>
        /// <param name="iHandle">This holds the handle of a VARIABLE_REF object to be queried.</param>
        /// <param name="iDefaultInt">This holds the default value of the object if it is of following data type:
        /// eInteger,eUInteger or eEnumerated.</param>
        /// <param name="sDefaultString">This holds the default value of the object if it is of following
        /// data type: eString.</param>
        /// <param name="dblDefaultDouble">This holds the default value of the object if it is of following
        /// data type: eFloat,eDouble.</param>
        /// <param name="bytArrDefaultByteList">This is a byte list for byte array containing a HART Time or OctetString.</param>
        /// <param name="blnDefaultBoolean">This is a boolean list for boolean value.</param>
        /// <param name="bytArrDefaultHartDate">This is a byte list for Hart Date.</param>
        /// <returns>This returns GeneralCodes.eOK if the DefaultValue has been extracted.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.
        /// GeneralCodes.eBadParameter if an invalid iHandle is specified.</returns>
        GeneralCodes IDDManager.GetObjectDataDefault(int iHandle, out int iDefaultInt, out string sDefaultString, out double dblDefaultDouble, out byte[] bytArrDefaultByteList, out bool blnDefaultBoolean, out byte[] bytArrDefaultHartDate)
        {

            iDefaultInt = 0;
            sDefaultString = String.Empty;
            dblDefaultDouble = 0;
            bytArrDefaultByteList = new byte[0];
            blnDefaultBoolean = false;
            bytArrDefaultHartDate = new byte[0];

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            if (iHandle < 8000 || iHandle >= 8000 + objSVDObjectsData.Count)
            {
                return GeneralCodes.E_INVALIDARG;
            }

            int iIndex = iHandle - 8000;

            // Only the output that matches the object's data type is filled; all other outputs
            // keep their neutral defaults. An unlisted type returns E_INVALIDTYPE, with every
            // output still at those defaults.
            switch (objSVDObjectsData[iIndex].enmDataTypeId)
            {

                case DataTypeId.DataTypeId_Octets:
                case DataTypeId.DataTypeId_PCA: // packed ASCII has a byte-list default, like octets

                    bytArrDefaultByteList = objSVDObjectsData[iIndex].bytArrDefaultByteList;
                    break;

                case DataTypeId.DataTypeId_Boolean:

                    blnDefaultBoolean = objSVDObjectsData[iIndex].blnDefault;
                    break;

                case DataTypeId.DataTypeId_Int:
                case DataTypeId.DataTypeId_UInt:
                case DataTypeId.DataTypeId_BCD:

                    iDefaultInt = objSVDObjectsData[iIndex].intDefault;
                    break;

                case DataTypeId.DataTypeID_Float:

                    dblDefaultDouble = objSVDObjectsData[iIndex].dblDefault;
                    break;

                case DataTypeId.DataTypeId_Double:

                    dblDefaultDouble = objSVDObjectsData[iIndex].dblDefault;
                    break;

                case DataTypeId.DataTypeId_String:

                    sDefaultString = objSVDObjectsData[iIndex].strDefault;
                    break;

                case DataTypeId.DataTypeId_HartDate:

                    bytArrDefaultHartDate = objSVDObjectsData[iIndex].bytArrDefaultHartDate;
                    break;

                default:
                    return GeneralCodes.DDM_E_WRONG_TYPE;
            }

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method provides all data of an object that is not covered by particular method.
        /// </summary>
        /// <param name="iHandle">This holds the handle of a VARIABLE_REF object to be queried.</param>
        /// <param name="enmFlags">This holds all flags coming along with that object.</param>
        /// <param name="dblConvertOffset">This holds the offset value if the variable used for unit conversion.</param>
        /// <param name="dblConvertFactor">This holds the factor if this particular variable is used for unit conversion.</param>
        /// <param name="sHelpIndex">This holds the help index of the corresponding object.</param>
        /// <param name="sArrReRead">It is a string list of zero, one, or ore Record IDs, that must be re-read if that variable is modified.</param>
        /// <param name="sUnitObject">It holds the identifier of unit variable if it exists.</param>
        /// <returns>This returns GeneralCodes.eOK if the ObjectDataRest has been extracted.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.
        /// GeneralCodes.eBadParameter if an invalid iHandle is specified.</returns>
        GeneralCodes IDDManager.GetObjectDataRest(int iHandle, out Flags enmFlags, out double dblConvertOffset, out double dblConvertFactor, out string sHelpIndex, out String[] sArrReRead, out String sUnitObject)
        {

            enmFlags = 0;
            // Until a valid object is found, the conversion factor and offset report -1 as a "no
            // value" marker.
            dblConvertFactor = -1;
            dblConvertOffset = -1;
            sHelpIndex = String.Empty;
            sArrReRead = new String[0];
            sUnitObject = String.Empty;

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            if (iHandle < 8000 || iHandle >= 8000 + objSVDObjectsData.Count)
            {
                return GeneralCodes.E_INVALIDARG;
            }

            int iIndex = iHandle - 8000;

            enmFlags = objSVDObjectsData[iIndex].enmFlags;
            dblConvertOffset = objSVDObjectsData[iIndex].dblConvertOffset;
            dblConvertFactor = objSVDObjectsData[iIndex].dblConvertFactor;
            sHelpIndex = objSVDObjectsData[iIndex].strHelpIndex;
            sArrReRead = objSVDObjectsData[iIndex].strArrReRead;
            sUnitObject = objSVDObjectsData[iIndex].strUnitObject;

            return GeneralCodes.S_OK;
        }


        /// <summary>
        /// This method retrieves the contents of the Label attribute of the corresponding Object element.
        /// </summary>
        /// <param name="iHandle">This holds the handle of a VARIABLE_REF object to be queried.</param>
        /// <param name="sLabel">This holds the Contents of the Label attribute of the Object node.</param>
        /// <returns>This returns GeneralCodes.eOK if the Label attribute has been extracted.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.
        /// GeneralCodes.eBadParameter if an invalid iHandle is specified.</returns>
        GeneralCodes IDDManager.GetObjectDataLabel(int iHandle, out string sLabel)
        {
            sLabel = String.Empty;

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            if (iHandle < 8000 || iHandle >= 8000 + objSVDObjectsData.Count)
            {
                return GeneralCodes.E_INVALIDARG;
            }

            int iIndex = iHandle - 8000;

            sLabel = objSVDObjectsData[iIndex].strLabel;

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method retrieves all Items contains in Protect tag of the Object node.
        /// </summary>
        /// <param name="iHandle">Handle of the variable to be queried.</param>
        /// <param name="sArrProtItems">This holds the Items under the Protect tag.</param>
        /// <returns>This returns GeneralCodes.eOK if then SVD entry has been extracted.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.
        /// GeneralCodes.eBadParameter if an invalid handle is specified.</returns>
        GeneralCodes IDDManager.GetObjectProtectItems(int iHandle, out string[] sArrProtItems)
        {
            sArrProtItems = new string[0];

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            if (iHandle < 8000 || iHandle >= 8000 + objSVDObjectsData.Count)
            {
                return GeneralCodes.E_INVALIDARG;
            }

            int iIndex = iHandle - 8000;

            sArrProtItems = objSVDObjectsData[iIndex].strArrProtectItems;

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method provides the valuelist and its corresponding enumeration
        /// item belongs to a particular enumeration variable.
        /// </summary>
        /// <param name="iHandle">This holds the handle of ENUMERATION_REF element to be queried.</param>
        /// <param name="sIdentifier">This holds the identifier of an Enumration Reference object node.</param>
        /// <param name="Entry">This holds a Dictionary containing information about the valid values of a HART ENUMERATION.
        /// The handle is used for extracting that information.
        /// The handle is an integer starting at 3000 for all enumerations, incremented for each enumeration.</param>
        /// <returns>This returns GeneralCodes.eOK if the EnumerationEntry has been extracted.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.
        /// GeneralCodes.eBadParameter if an invalid iHandle is specified.</returns>
        GeneralCodes IDDManager.GetEnumerationData(int iHandle, out string sIdentifier, out Dictionary<int, string> Entry)
        {

            sIdentifier = String.Empty;
            Entry = new Dictionary<int, string>();

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            // Enumeration handles start at 3000. For example, handle 3005 reads index 5 of
            // objEnumerationData when at least 6 enumerations were parsed.
            if (iHandle < 3000 || iHandle >= 3000 + objEnumerationData.Count)
            {
                return GeneralCodes.E_INVALIDARG;
            }

            int iIndex = iHandle - 3000;

            sIdentifier = objEnumerationData[iIndex].strIdentifer;
            Entry = objEnumerationData[iIndex].objDictEnumeration;

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method provides the information gotten from Identify data within
        /// the SVD file .It contains of entries such as Manufacturer, DeviceName, HartDirectory,
        /// and DeviceRevision of Identify Node.
        /// </summary>
        /// <param name="sEntryType">This holds the indication of what identify node is queried
        /// (AddDevInfo, Device, MeasPnt or Optional).</param>
        /// <param name="sIdentifier">This holds identifier attribute of a particular Identify node.</param>
        /// <param name="lstIdentifySVDObjectField">This holds a List of <IdentifySVDObjectField> structures.</param>
        /// <returns>This returns GeneralCodes.eOK if the Identify section has been read and analysed.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.
        /// An error code if an unknown sEntryType is specified.</returns>
        GeneralCodes IDDManager.GetIdentify(string sEntryType, out string sIdentifier, out List<IdentifySVDObjectField> lstIdentifySVDObjectField)
        {

            sIdentifier = String.Empty;
            lstIdentifySVDObjectField = new List<IdentifySVDObjectField>();

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            switch (sEntryType)
            {
                case "AddDevInfo":
                    // Identify entries are reached by fixed position: AddDevInfo is 0, Device is
                    // 1, MeasPnt is 2 and Optional is 3. This assumes ParseIdentifyNode always
                    // fills at least four entries in that order; fewer entries makes this indexing
                    // throw.
                    lstIdentifySVDObjectField = objIdentifyNodeData[0].lstIdentifySVDObjectField;
                    sIdentifier = objIdentifyNodeData[0].strText;
                    break;

                case "Device":
                    lstIdentifySVDObjectField = objIdentifyNodeData[1].lstIdentifySVDObjectField;
                    sIdentifier = objIdentifyNodeData[1].strText;
                    break;

                case "MeasPnt":
                    lstIdentifySVDObjectField = objIdentifyNodeData[2].lstIdentifySVDObjectField;
                    sIdentifier = objIdentifyNodeData[2].strText;
                    break;

                case "Optional":
                    lstIdentifySVDObjectField = objIdentifyNodeData[3].lstIdentifySVDObjectField;
                    sIdentifier = objIdentifyNodeData[3].strText;
                    break;

                default:
                    return GeneralCodes.DDM_E_WRONG_TYPE;
            }

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method provides the data captured in a record including helper menu of the SVD file.
        /// </summary>
        /// <param name="sSteps">This contains the EasySetup data from SVD file.</param>
        /// <param name="sUpload">This holds the record associated with a particular upload action.</param>
        /// <param name="sDownload">This holds the record associated with a particular download action.</param>
        /// <returns>This returns GeneralCodes.eOK if the EasySetup section has been extracted.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.</returns>
        GeneralCodes IDDManager.GetEasySetup(ref string sSteps, out string sUpload, out string sDownload)
        {
            sUpload = String.Empty;
            sDownload = String.Empty;

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            // sSteps is passed by ref, so on E_UNEXPECTED the caller's original value is left
            // unchanged. This method has no handle range; it reads the single EasySetup node.
            sSteps = objEasySetupNodeData.strSteps;
            sUpload = objEasySetupNodeData.strUpload;
            sDownload = objEasySetupNodeData.strDownload;

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method provides a list of Observe objects. The sequence defined in the SVD file is conserved
        /// in the list of Observe objects.
        /// </summary>
        /// <param name="lstObserveObjects">This holds the List of structure <ObserveConfObjects>.
        /// This is the list of observe object identifiers required to be placed within a table (usually "Cockpit View").</param>
        /// <returns>This returns GeneralCodes.eOK if the ObserveObjects section has been extracted.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.</returns>
        GeneralCodes IDDManager.GetObserveObjects(out List<ObserveObjects> lstObserveObjects)
        {
            lstObserveObjects = new List<ObserveObjects>();

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            // The returned list is the internal one, and it keeps the order in which the file
            // lists the observe objects.
            lstObserveObjects = objObserveObjectsNodeData;

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method provides information for a static record. It extracts the field structure
        /// shared by all records (static or dynamic) from static record node.
        /// </summary>
        /// <param name="iHandle">This holds the handle of a static record to be queried.</param>
        /// <param name="sIdentifier">This holds the identifier of a static record corresponding to the Identifier attribute of the Static node.</param>
        /// <param name="iDataLength">This holds the length of the shared data area at the corresponding Device Variables,
        /// i.e. length of the DataArea.</param>
        /// <param name="iArrReadRequest">It is a string list of Zero, One, or more Method Identifiers,
        /// that create a read request list.When reading static record,the list of methods have to be executed
        /// in order to determine which other records need to be read.</param>
        /// <param name="iArrWriteRequestBeforeField">This list holds Zero, One, or more Method identifiers,
        /// to be executed before writing the record to the device.</param>
        /// <param name="iArrWriteRequestAfterField">This is a string list of holding Zero, One or more method identifiers,
        /// to be executed after a record is written to the field device.</param>
        /// <param name="lstRecordStructureField">This list holds Field Structure of a Record.
        /// Defines the structure of the shared data area (Data Area) using Fields. A Data Area can be used for a static
        /// record or a dynamic record. This record node is mandatory. The maximal size of the Data Area is restricted to
        /// the size of the largest record that can be handled by the protocol used. Structural rules are as follows:
        /// Ascending offsets are required to enable a faster access to the Data Area. The length of following fields
        /// is restricted and has to be taken into account during evaluation of the other fields:Double, Float, Enumeration,
        /// Int, UInt, Boolean, and Duration.</param>
        /// <returns>This returns GeneraCodes.eOK if the Static Record section has been extracted.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.
        /// GeneralCodes.eBadParameter if an invalid iHandle is specified.
        /// An error code if the record of corresponding iHandle is not a static record.</returns>
        GeneralCodes IDDManager.GetStaticRecordData(int iHandle, out string sIdentifier, out int iDataLength, out int[] iArrReadRequest, out int[] iArrWriteRequestBeforeField, out int[] iArrWriteRequestAfterField, out List<RecordStructureField> lstRecordStructureField)
        {

            sIdentifier = String.Empty;
            iDataLength = -1;
            iArrReadRequest = new int[0];
            iArrWriteRequestBeforeField = new int[0];
            iArrWriteRequestAfterField = new int[0];
            lstRecordStructureField = new List<RecordStructureField>();

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            // Record handles start at 5000 and share one list for static, dynamic and command
            // records. This method additionally rejects any record that is not static.
            if (iHandle < 5000 || iHandle >= 5000 + objRecordsNodeData.Count)
            {
                return GeneralCodes.E_INVALIDARG;
            }

            int iIndex = iHandle - 5000;

            if (objRecordsNodeData[iIndex].enmRecordTypeId != RecordTypeId.RecordTypeId_Static)
            {
                return GeneralCodes.DDM_E_WRONG_TYPE;
            }

            sIdentifier = objRecordsNodeData[iIndex].strIdentifier;
            iDataLength = objRecordsNodeData[iIndex].intDataLength;
            iArrReadRequest = objRecordsNodeData[iIndex].intArrReadRequest;
            iArrWriteRequestBeforeField = objRecordsNodeData[iIndex].intArrWriteRequestBeforeField;
            iArrWriteRequestAfterField = objRecordsNodeData[iIndex].intArrWriteRequestAfterField;
            lstRecordStructureField = objRecordsNodeData[iIndex].lstFields;

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This method provides the Visualization record modes associated with the
        /// record node and extracts a Record within the SVD file.
        /// </summary>
        /// <param name="iHandle">This holds the handle of a dynamic record to be queried.</param>
        /// <param name="enmRecrordTypeId">It holds the type of record whether it is of
        /// eStaticRecord, eDynamicRecord or eCommandRecord.</param>
        /// <param name="sIdentifier">It holds the identifier of a record corresponding to the Identifier attribute of the Record node.</param>
        /// <param name="iDataLength">This holds the length of the shared data area at the corresponding Device Variables,
        /// i.e. length of the DataArea.</param>
        /// <param name="iArrReadRequest">This is a string list of cantraining Zero, One or more Method Identifiers
        /// that create a read request list. When reading static record, the list of methods have to be executed in order
        /// to determine which other records need to be read. It applies to static records. It must not applie to any
        /// other records (see below).</param>
        /// <param name="iArrReadRequestBeforeField">This is a string list of containing Zero, One, or more method identifiers
        /// to be executed after the record is read and before fields are set using contents of Field children.</param>
        /// <param name="iArrReadRequestAfterField">This List contains Zero, One, or more method idetifiers, to be executed after the record
        /// is read and fields are set using contents of Field children.</param>
        /// <param name="iArrWriteRequest">This holds Zero, One, or more method identifiers, that create a write request list.
        /// When writing a static record, the list of methods have to be executed in order to determine
        /// which other records need to be read/written. When writing a dynamic record, the list of methods
        /// have to be executed in order to determine which other records in addition to the ones defined
        /// in WriteRecords need to be read.
        /// </param>
        /// <param name="iArrWriteRequestBeforeField">This is a string list holding Zero, One, or more method identifiers,
        /// to be executed before writing the record to the field device.</param>
        /// <param name="iArrWriteRequestAfterField">This is a string list of holding Zero, One or more method identifiers,
        /// to be executed after a record is written to the field device.</param>
        /// <param name="lstRecordStructureField">This list holds RecordStructureField objects containing of Field Structure of a Record.
        /// Defines the structure of the shared data area (Data Area) using Fields. A Data Area can be used for a static
        /// record or a dynamic record. This record node is mandatory. The maximal size of the Data Area is restricted to
        /// the size of the largest record that can be handled by the protocol used. Structural rules are as follows:
        /// Ascending offsets are required to enable a faster access to the Data Area. The length of following fields
        /// is restricted and has to be taken into account during evaluation of the other fields:Double, Float, Enumeration,
        /// Int, UInt, Boolean, and Duration.</param>
        /// <param name="lstRecordStructureFieldIn">This list holds RecordStructureField objects containing of LoopBackStructure Field Structure of a Record.
        /// Data area specifying request fields.So the same as for record fields applies here with the only difference that the
        /// Field Identifier is only required for a LoopBack command. If so, the Identifier attribute of the corresponding
        /// variable Field is placed at the request record and an empty response record is defined.</param>
        /// <param name="lstRecordStructureFieldOut">This list holds RecordStructureField objects containing of LoopBackStructure Field Structure of a Record.
        /// Data area specifying reply fields. Same as for record fields. See the description for fields above.</param>
        /// <returns>This returns GeneraCodes.eOK if the Dynamic Record section has been extracted.
        /// GeneralCodes.eUnexpected if an aborting SVD error has occurred.
        /// GeneralCodes.eBadParameter if an invalid iHandle is specified.</returns>
        GeneralCodes IDDManager.GetRecordData(int iHandle, out RecordTypeId enmRecrordTypeId, out string sIdentifier, out int iDataLength, out int[] iArrReadRequest, out int[] iArrReadRequestBeforeField, out int[] iArrReadRequestAfterField, out int[] iArrWriteRequest, out int[] iArrWriteRequestBeforeField, out int[] iArrWriteRequestAfterField, out List<RecordStructureField> lstRecordStructureField, out List<RecordStructureField> lstRecordStructureFieldIn, out List<RecordStructureField> lstRecordStructureFieldOut)
        {
            enmRecrordTypeId = RecordTypeId.RecordTypeId_Static;
            sIdentifier = String.Empty;
            iDataLength = -1;
            iArrReadRequest = new int[0];
            iArrReadRequestBeforeField = new int[0];
            iArrReadRequestAfterField = new int[0];
            iArrWriteRequest = new int[0];
            iArrWriteRequestBeforeField = new int[0];
            iArrWriteRequestAfterField = new int[0];
            lstRecordStructureField = new List<RecordStructureField>();
            lstRecordStructureFieldIn = new List<RecordStructureField>();
            lstRecordStructureFieldOut = new List<RecordStructureField>();

            if (!blnReadSVDFileOK)
            {
                return GeneralCodes.E_UNEXPECTED;
            }

            // Record handles use the same 5000 base as GetStaticRecordData, but this method
            // returns every record type.
            if (iHandle < 5000 || iHandle >= 5000 + objRecordsNodeData.Count)
            {
                return GeneralCodes.E_INVALIDARG;
            }

            int iIndex = iHandle - 5000;

            // The record type is returned first so the caller can tell which of the request arrays
            // apply to this record.
            enmRecrordTypeId = objRecordsNodeData[iIndex].enmRecordTypeId;
            sIdentifier = objRecordsNodeData[iIndex].strIdentifier;
            iDataLength = objRecordsNodeData[iIndex].intDataLength;

            iArrReadRequest = objRecordsNodeData[iIndex].intArrReadRequest;

            iArrReadRequestBeforeField = objRecordsNodeData[iIndex].intArrReadRequestBeforeField;

            iArrReadRequestAfterField = objRecordsNodeData[iIndex].intArrReadRequestAfterField;

            iArrWriteRequest = objRecordsNodeData[iIndex].intArrWriteRequest;

            iArrWriteRequestBeforeField = objRecordsNodeData[iIndex].intArrWriteRequestBeforeField;

            iArrWriteRequestAfterField = objRecordsNodeData[iIndex].intArrWriteRequestAfterField;

            lstRecordStructureField = objRecordsNodeData[iIndex].lstFields;

            // The In and Out field lists describe the request and reply data areas. They are
            // returned for every record type, and are presumably empty for records that have none.
            lstRecordStructureFieldIn = objRecordsNodeData[iIndex].lstFieldsIn;
            lstRecordStructureFieldOut = objRecordsNodeData[iIndex].lstFieldsOut;

            return GeneralCodes.S_OK;
        }
        #endregion

    }
}
