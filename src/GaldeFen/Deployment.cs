/*
 * Builds and maintains an XML device catalogue on disk and answers queries against it, so that the
 * file paths for each device type can be found from its manufacturer, device type and
 * classification ids. Refesh_DeviceCatalogue rebuilds the catalogue from every "*Information.xml"
 * under the installation root, fills the ids from each entry's SVD file, saves it, and then
 * registers the bus categories found. The lookup methods each reload the catalogue through
 * Load_DeviceCatalogue, which creates it first if it is missing, and then run the XPath built by
 * Create_DeviceType_IdentificationQuery. Fetch_DtmInformationXml turns the catalogue into the
 * document handed to the frame: SVD data, GSD file contents, icons and language ids go in, and the
 * internal file-path element comes out. The field strSVDFileName is shared state: callers set it
 * before Fetch_GeneralSectionEntries reads it, so these calls must run in that order.
 */
using System;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using System.Globalization;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
    /// <summary>
    /// This  file is used for deployment of the XMl files like SVD file, GSD file PDL file, UDC file, UDT File,DTM infromation file with respect to device type - classification id - manufacturerId
    /// without knowing the complete path location of these files in local system.
    /// </summary>
    sealed class Deployment
    {
        // <sumary> Device catalogue is used to store all the data  regarding the file path locations , of files such as SVD file , GSD file, DeviceIDentification File, and SingleInstance DataAccess File, SingleDevice DataAccess File with respect to device type - classification id - manufacturerId. </sumary>
        #region Constants 
        private const string NAME_REGISTRYNAME = "GaldeFen.clsTkDispatcher";
        /// <summary>
        /// ProgId that Update_FDT_CategoryIDs resolves to a CLSID, whose "Implemented Categories"
        /// registry key it then edits.
        /// </summary>
        private const string NAME_COMWRAPPER_REGISTRYNAME = "DTGFDTManager.clsTkDispatcher";
	    /// <summary>
	    /// Path of the SVD file that Fetch_GeneralSectionEntries reads. Fetch_DtmInformationXml,
	    /// Fetch_GSDFileContents and Refesh_DeviceCatalogue assign it from a catalogue entry just
	    /// before it is needed, so its value always belongs to the entry that was handled last.
	    /// </summary>
	    private string strSVDFileName = string.Empty;

        //XMl ATTRIBUTES
        private const string NAME_XML_ATTR_SVDFILE = "svdFile";
        private const string NAME_XML_ATTR_GSDFILE = "gsdFile";
        private const string NAME_XML_ATTR_DEVICEIDENTFILE = "DeviceIdentFile";
        private const string NAME_XML_ATTR_SINGLEINSTANCEDATAACCESSFILE = "SingleInstanceDataAccessFile";
        private const string NAME_XML_ATTR_SINGLEDEVICEDATAACCESSFILE = "SingleDeviceDataAccessFile";
        //XML ELEMENTS
        private const string NAME_XML_ELEM_FDT_DTK_DDFILES = "fdt:DTK_DDFiles";
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Shared singletons for tracing, installation and frame settings, and XML helper routines.
        /// Every method here goes through them.
        /// </summary>
        private Debugging objDebugging = Debugging.GetInstance;
        private Publics objPublics = Publics.Instance;
        private XMLHelper objXMLHelper = XMLHelper.Instance;
        #endregion


        #region private methods

        /// <summary>
        /// Writes a new, empty catalogue to Library\FDT\DEVICECATALOGUE.XML under the installation
        /// root. The file holds a DtmInfo element with the FDT version, library version information
        /// and an empty DtmDeviceTypes container. Both ref arguments are replaced.
        /// </summary>
        private void Create_DeviceCatalogue(ref XmlDocument XmlDoc, ref XmlNode XmlDeviceTypesNode)
        {
            XmlElement XmlElemDtmInfo = null;
            XmlElement XmlElemDocRoot = null;
            XmlElement XmlElemFdtVersion = null;
            XmlElement XmlElemVersionInformation = null;



            objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Creating Device catalogue...");
            // The helper creates the document and its root element. Creation counts as successful
            // only if XmlDoc is non-null afterwards.
            objXMLHelper.Create_XMLDom_Fdt(ref XmlDoc, ref XmlElemDocRoot);
            if (XmlDoc != null)
            {
                objXMLHelper.Set_XmlNameSpace(ref XmlElemDocRoot, "", "x-schema:DTMInformationSchema.xml");
                objXMLHelper.Set_XmlNameSpace(ref XmlElemDocRoot, "fdt", "x-schema:FDTDataTypesSchema.xml");

                // CreateElement with no namespace puts DtmInfo, FDTVersion and DtmDeviceTypes in
                // the empty namespace. When the root declares a default namespace, serializing
                // these elements writes xmlns="" on them.
                XmlDeviceTypesNode = XmlDoc.CreateElement("DtmDeviceTypes");

                XmlElemDtmInfo = XmlDoc.CreateElement("DtmInfo");
                XmlElemFdtVersion = XmlDoc.CreateElement("FDTVersion");
                XmlElemVersionInformation = XmlDoc.CreateElement("fdt:VersionInformation", "x-schema:FDTDataTypesSchema.xml");


                XmlElemFdtVersion.SetAttribute("major", "1");
                XmlElemFdtVersion.SetAttribute("minor", "2");
                XmlElemFdtVersion.SetAttribute("release", "1");
                XmlElemVersionInformation.SetAttribute("name", "DRAVEVIO DTM500");
                XmlElemVersionInformation.SetAttribute("descriptor", "DRAVEVIO DTM500 Library");
                XmlElemVersionInformation.SetAttribute("vendor", "DRAVEVIO");
                XmlElemVersionInformation.SetAttribute("version", objPublics.strLibraryVersion);
                XmlElemVersionInformation.SetAttribute("date", "2011-03-18");


                XmlElemDtmInfo.AppendChild(XmlElemFdtVersion);
                XmlElemDtmInfo.AppendChild(XmlElemVersionInformation);
                XmlElemDtmInfo.AppendChild(XmlDeviceTypesNode);

                XmlElemDocRoot.AppendChild(XmlElemDtmInfo);


                string strindevicecatalog = XmlDoc.OuterXml;
                // Removing the xmlns="" markers and reparsing moves the unprefixed elements into
                // the root's default namespace (DTMInformationSchema). Load_DeviceCatalogue relies
                // on this to find DtmDeviceTypes with the dtmi prefix. Without the step, the query
                // would return nothing.
                strindevicecatalog = strindevicecatalog.Replace("xmlns=\"\"", "");

                // After this reload, the XmlDeviceTypesNode handed back by reference belongs to
                // the discarded tree. Load_DeviceCatalogue re-selects it from the saved file.
                XmlDoc.LoadXml(strindevicecatalog);

                XmlDoc.Save(objPublics.objDlg.GetInstallationRoot + "\\Library\\FDT\\DEVICECATALOGUE.XML");
            }

        }

        /// <summary>
        /// Loads the catalogue from disk into a fresh XmlDocument and returns its DtmDeviceTypes
        /// element by reference, creating the file first if it is absent. The version information
        /// is refreshed in memory only, and is written back only when a caller saves the document.
        /// The node stays null if the element is not found or the XML is malformed.
        /// </summary>
        private void Load_DeviceCatalogue(ref XmlDocument XmlDoc, ref XmlNode XmlDeviceTypesNode)
        {
            
            XmlDeviceTypesNode = null;
            // A new document is assigned before anything else, so callers get a non-null XmlDoc
            // even when loading fails. On failure it is simply empty.
            XmlDoc = new XmlDocument();
            //Check for the DEVICECATALOGUE.XML file , if not exists, crete the file.
            if (!File.Exists(objPublics.objDlg.GetInstallationRoot + "\\Library\\FDT\\DEVICECATALOGUE.XML"))
            {
                // Create_DeviceCatalogue fills XmlDoc, but the Load below replaces that content by
                // reading back the file it has just saved.
                Create_DeviceCatalogue(ref XmlDoc, ref XmlDeviceTypesNode);
            } 

            objDebugging.TraceMessage( TraceLvl.TRC_INFO_DB, "Loading Device catalogue..." + objPublics.objDlg.GetInstallationRoot + "\\Library\\FDT\\DEVICECATALOGUE.XML");
            try
            {
                // Only XmlException is caught below. A missing or locked file raises an IO
                // exception, which reaches the caller.
                XmlDoc.Load(objPublics.objDlg.GetInstallationRoot + "\\Library\\FDT\\DEVICECATALOGUE.XML");

               
                XmlNamespaceManager NSMgr = new XmlNamespaceManager(XmlDoc.NameTable);
                NSMgr.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml");
                NSMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                string strXPath = "//fdt:VersionInformation";
                // The library version is stamped onto the VersionInformation element each time the
                // catalogue is loaded, so an older file picks up the running library's version.
                XmlElement XmlElemDTMInformation = (XmlElement)XmlDoc.SelectSingleNode(strXPath, NSMgr);
                if (XmlElemDTMInformation != null)
                {                    
                    XmlElemDTMInformation.SetAttribute("version", objPublics.strLibraryVersion);
                    XmlElemDTMInformation.SetAttribute("date", "2011-03-18");
                }
 
                strXPath = "//dtmi:DtmDeviceTypes";
                // The dtmi prefix maps to the default namespace that Create_DeviceCatalogue moved
                // the container into.
                XmlDeviceTypesNode = XmlDoc.SelectSingleNode(strXPath, NSMgr);
                if (XmlDeviceTypesNode == null) objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Device catalogue failure: Element DtmDeviceTypes not found!");
            }
            catch (XmlException e)
            {
                // Malformed catalogue XML is handed to the helper, and the method then returns
                // with XmlDeviceTypesNode still null.
                objXMLHelper.Handle_XMLException("DEVICECATALOGUE.XML", ref e);
            }
        }

        private string Create_DeviceType_IdentificationQuery(string ManufacturerId,
                                                             string DeviceTypeId, string ClassificationId)
        {
            bool bWantLeadingConjunction = false;
            string XPath = "//fdt:DtmDeviceType[";
            string conjunction;

            // bWantLeadingConjunction records whether a condition has already been written, so "
            // and " goes only between conditions.
            if (!ManufacturerId.Equals(""))
            {
                XPath = XPath + "@manufacturerId=" + objXMLHelper.Fetch_in_DoubleQuotes(ManufacturerId);
                bWantLeadingConjunction = true;
            }
            if (!DeviceTypeId.Equals(""))
            {
                conjunction = bWantLeadingConjunction ? " and @" : "@";
                XPath = XPath + conjunction + "deviceTypeId=" + objXMLHelper.Fetch_in_DoubleQuotes(DeviceTypeId);
                bWantLeadingConjunction = true;
            }
            //The classificationId is only part of the query if the frame version is FDT 1.2.1 SR2.
            if (objPublics.objFrameVersion.FdtVersion != SupportedFDTVersion.FDT121SR2)
            {
                // On any other frame version, FetchClassificationIdforFrameFDTVersion may have
                // rewritten the stored classificationId to "dtmSpecific". Dropping it from the
                // query keeps those entries matchable.
                ClassificationId = "";
            }
            if (!ClassificationId.Equals(""))
            {
                conjunction = bWantLeadingConjunction ? " and @" : "@";
                XPath = XPath + conjunction + "classificationId=" + objXMLHelper.Fetch_in_DoubleQuotes(ClassificationId);
            }
            // Closes the predicate opened on the first line of the XPath.
            XPath = XPath + "]";
            return XPath;
        }

        /// <summary>
        /// This function fetches the Classificationid based upon the version of the frame and returns the same.
        /// The barriers are as under, for the FDT frame version less than 1.2.1 SR2, the ClassificationId are generic entities of the type remoteIO for ex: protectionStarter.
        /// This function returns the Classification Id as dtmSpecific
        /// For all other VendorId entries the ClassificationId is same and there is no impact.
        /// </summary>
        /// <param name="ClassificationId">Interger</param>
        /// <returns>Classification Id</returns>
        private string FetchClassificationIdforFrameFDTVersion(string ClassificationId)
        {
            // On an FDT121SR2 frame the id is returned unchanged. On other frames, each listed
            // generic id maps to "dtmSpecific" (for example, "motor" becomes "dtmSpecific"), and
            // any id not listed, such as "dtmSpecific" itself, passes through unchanged.
            if (objPublics.objFrameVersion.FdtVersion != SupportedFDTVersion.FDT121SR2)
            {
                switch (ClassificationId)
                {

                    case "analogCombinedIO":
                    case "analyser":
                    case "angle":
                    case "axisControl":
                    case "circuitBreaker":
                    case "combinedButtonsAndLights":
                    case "combinedInputOutput":
                    case "contactor":
                    case "controller":
                    case "controlValve":
                    case "converter":
                    case "density":
                    case "digitalCombinedIO":
                    case "display":
                    case "distanceOrPositionPresence":
                    case "distributionPanel":
                    case "drive":
                    case "electrical":
                    case "generalInput":
                    case "generalOutput":
                    case "joystick":
                    case "keypad":
                    case "limitSwitch":
                    case "motor":
                    case "motorControlCenter":
                    case "operatorStation":
                    case "pilotLight":
                    case "powerMonitoring":
                    case "programmableController":
                    case "protectionStarter":
                    case "pushButton":
                    case "quality":
                    case "radiation":
                    case "recorder":
                    case "relay":
                    case "remoteIO":
                    case "scanner":
                    case "softStarter":
                    case "speedOrRotaryFrequency":
                    case "stackLight":
                    case "switchboard":
                    case "timer":
                    case "universal":
                    case "weightMass":
                        ClassificationId = "dtmSpecific";
                        break;
                }
            }
            return ClassificationId;
        }

        /// <summary>
        /// Parses the SVD file named by strSVDFileName and returns its VendorId, DeviceId and
        /// ResourceNameSpace general entries through the ref arguments. Callers must set that field
        /// first. If parsing fails, the status is returned and the ref arguments keep the values
        /// they came in with.
        /// </summary>
        private GeneralCodes Fetch_GeneralSectionEntries(ref string VendorId, ref string DeviceTypeId, 
                                                       ref string ResourceNamespace)
        {
            IDDManager objSVDParser = new DRAVEVIO.DTM500.Library.SVDParser();
            string errMsg = string.Empty;

            // The error message from the parser is received but not used here. Only the status
            // code decides the outcome.
            GeneralCodes eRetval = objSVDParser.ReadSVDFile(ParseMethod.ParseMethod_ShortCServer, strSVDFileName, out errMsg);
            if (eRetval == GeneralCodes.S_OK)
            {
                objSVDParser.GetGeneralString("VendorId", out VendorId);
                objSVDParser.GetGeneralString("DeviceId", out DeviceTypeId);

                objSVDParser.GetGeneralString("ResourceNameSpace", out ResourceNamespace);
                objSVDParser = null;
                
            }
            return eRetval;
        }

        /// <summary>
        /// Finds the languages a device's resources are installed in and returns their LCIDs as
        /// strings. Each resource file in Resources is named
        /// "&lt;ResourceNameSpace&gt;.&lt;ll&gt;-&lt;CC&gt;.resources", with the namespace taken
        /// from the SVD file. As a side effect, the SVD VendorId and DeviceId are passed back
        /// through the ref arguments. Example: files for de-DE and en-US give {"1031", "1033"}.
        /// </summary>
        private string[] Fetch_SupportedLanguages(ref string VendorId, ref string DeviceTypeId)
        {
            string ResourceName = string.Empty;
            // This three-slot array is what the method returns if the SVD read fails or the
            // Resources folder does not exist.
            string[] strLangCodes = new string[3];
            string strResourceFilesWithName = string.Empty;
            string strFileWithCulture = string.Empty;

            string dtmInstallationPath = objPublics.objDlg.GetInstallationRoot;
            int iCount = 0;

            //Fetching ResourceNameSpace,VendorID and Device type id from SVD File is a general thing.. so can used this function.
            GeneralCodes eRetcode = Fetch_GeneralSectionEntries(ref VendorId, ref DeviceTypeId, ref ResourceName);

            if (eRetcode == GeneralCodes.S_OK)
            {
                // The wildcard pattern pre-filters the directory listing. The regular expression
                // below then requires exactly two lower-case letters, a hyphen and two upper-case
                // letters before ".resources".
                strResourceFilesWithName = ResourceName + ".*-*.resources";
                dtmInstallationPath = dtmInstallationPath + "/Resources";

                if (Directory.Exists(dtmInstallationPath))
                {
                    string[] strFileswithresources = Directory.GetFileSystemEntries(dtmInstallationPath, strResourceFilesWithName);
                    // The array is sized to the number of directory entries. The first valid
                    // culture replaces it with a one-element array, so after any match the result
                    // holds only the LCIDs found.
                    strLangCodes = new string[strFileswithresources.Length];

                    foreach (string strFile in strFileswithresources)
                    {
                        // The resource namespace is inserted into the pattern as it stands. The
                        // match is a search within the full path, so the folder part of the path
                        // does not prevent a match.
                        Match objRegMatch = Regex.Match(strFile, ResourceName + @".[a-z][a-z]-[A-Z][A-Z].resources");

                        if (objRegMatch.Success)
                        {
                            // This takes the five characters after the resource namespace and its
                            // dot in the file's own name. For "...\Resources\Dev.de-DE.resources" it
                            // yields "de-DE", whose LCID is 1031, whatever dots the namespace or the
                            // folders in the path hold.
                            string strFileName = Path.GetFileName(strFile);
                            strFileWithCulture = strFileName.Substring(ResourceName.Length + 1, 5);
                            try
                            {
                                CultureInfo culture = new CultureInfo(strFileWithCulture);
                                // Grows the result by one slot, copying the earlier LCIDs across.
                                // With iCount 1, an array of 2 is made, slot 0 is copied, and the
                                // new LCID goes into slot 1.
                                string[] tabAddResult = new string[iCount + 1];
                                if (strLangCodes != null) Array.Copy(strLangCodes, tabAddResult, Math.Min(strLangCodes.Length, tabAddResult.Length));
                                strLangCodes = tabAddResult;
                                strLangCodes[iCount] = culture.LCID.ToString();
                                iCount++;

                            }
                            catch (ArgumentOutOfRangeException ew)
                            {
                                // A name too short for the five-character cut, or a culture name
                                // .NET does not know, is traced, and that file is skipped. The
                                // remaining files are still processed.
                                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ew.Message + ew.TargetSite);
                            }
                            catch (ArgumentException ev)
                            {
                                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ev.Message + ev.TargetSite);
                            }
                        }
                    }
                }
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error loading SVD file : " + strSVDFileName);
            
            // The returned array may be empty or hold unset entries, depending on which branches
            // were taken above.
            return strLangCodes;
        }

        /// <summary>
        /// This function mainly fetches the language specific GSD file in case a GSD filename is specified in the DTMInformation file.
        /// If the GSD file name is not specified, GSD specific language file is not fetched and the default GSD file is returned.
        /// </summary>
        /// <param name="DefaultGSDFilewithPath">Default GSD file Name specified in the DTMInfromation file.</param>
        /// <returns>Language specific GSD Filename or the Default GSd file name</returns>
        private string Fetch_CultureSpecific_GSDFile(string DefaultGSDFilewithPath)
        {
            string GSDfilename = string.Empty;
            string GSDFile = string.Empty;
            string[] filenames = null;


            // strDirectoryPath is the folder of the default GSD file. The language-specific file
            // is looked for only in that same folder.
            string strDirectoryPath = Path.GetDirectoryName(DefaultGSDFilewithPath);
            //Checking here whether the GSD path is a valid one.
            if (DefaultGSDFilewithPath.Contains("."))
            {
                // Takes the name between the last backslash and the last dot. For
                // "C:\Gsd\dev01.gsd" this gives "dev01". Without a dot in the path, the name stays
                // empty.
                GSDfilename = DefaultGSDFilewithPath.Substring((DefaultGSDFilewithPath.LastIndexOf("\\") + 1), (DefaultGSDFilewithPath.LastIndexOf(".") - DefaultGSDFilewithPath.LastIndexOf("\\") - 1));
            }
            if (Directory.Exists(strDirectoryPath))
            {
                // Resolve Language Specific folder
                CultureInfo culture = new CultureInfo(objPublics.CountryCode);
                // The UI culture comes from objPublics.CountryCode. A value that CultureInfo
                // rejects throws here, because this method has no catch.
                string lang = culture.TwoLetterISOLanguageName;
                string strlanguagespecificGSDFile = string.Empty;

                //We need to fetch the ISO lanuage code to fetch the corresponding language extension for gsd.
                switch (lang)
                {
                    // Maps the two-letter language to a GSD extension: en→.gse, de→.gsd, es→.gss,
                    // it→.gsi, fr→.gsf, pt→.gsp. Any other language falls back to .gsd. For
                    // "fr-FR" the candidate is "C:\Gsd\dev01.gsf".
                    case "en":
                        strlanguagespecificGSDFile = strDirectoryPath + "\\" + GSDfilename + ".gse";
                        break;
                    case "de":
                        strlanguagespecificGSDFile = strDirectoryPath + "\\" + GSDfilename + ".gsd";
                        break;
                    case "es":
                        strlanguagespecificGSDFile = strDirectoryPath + "\\" + GSDfilename + ".gss";
                        break;
                    case "it":
                        strlanguagespecificGSDFile = strDirectoryPath + "\\" + GSDfilename + ".gsi";
                        break;
                    case "fr":
                        strlanguagespecificGSDFile = strDirectoryPath + "\\" + GSDfilename + ".gsf";
                        break;
                    case "pt":
                        strlanguagespecificGSDFile = strDirectoryPath + "\\" + GSDfilename + ".gsp";
                        break;
                    default:
                        strlanguagespecificGSDFile = strDirectoryPath + "\\" + GSDfilename + ".gsd";
                        break;
                }
                // The candidate is used only if it exists on disk.
                if (File.Exists(strlanguagespecificGSDFile))
                {                   
                    filenames = new string[] { strlanguagespecificGSDFile };
                }
                
            }
           // Otherwise the path from the catalogue is returned unchanged, even if that file does
           // not exist.
           if (filenames != null) 
            {
                //Currently there is no dependency on language code of the device name itself. So can return the individual entry.
                GSDFile =  filenames[0];
                return GSDFile;
            }
            else return DefaultGSDFilewithPath;
            
        }

        /// <summary>
        /// Loads the device identification template and writes the device's ids and revisions into
        /// its placeholder attributes. The protocol id decides which set of attributes is filled.
        /// It returns the resulting XML text, or "" when the template file is missing.
        /// </summary>
        private string Fetch_DeviceIdentificationXML(string DeviceIdentFile, string ManufacturerId,
                                                     string DeviceTypeId, string SoftwareVersion, string HardwareVersion,string ProtocolId)
        {
            if (File.Exists(DeviceIdentFile))
            {
                XmlDocument objDevIdentXML = new XmlDocument();
                objDevIdentXML.Load(DeviceIdentFile);
                // The placeholders are replaced as plain text in the serialized XML. Only
                // attributes whose value is exactly "0", written with the prefix and double quotes
                // used in the Replace calls, are changed; a template that uses other prefixes or
                // values is left as it is.
                string xmlString = objDevIdentXML.OuterXml;
                // HART template: manufacturer id, device type id, and software and hardware
                // revisions. The hardware attribute name is matched exactly as it is spelled here.
                if (ProtocolId == "036D1498-387B-11D4-86E1-00E0987270B9") //HART protocol ID
                {
                    xmlString = xmlString.Replace("hartident:manufacturerIdentificationCode=\"0\"", "hartident:manufacturerIdentificationCode=\"" + ManufacturerId + "\"");
                    xmlString = xmlString.Replace("hartident:deviceTypeID=\"0\"", "hartident:deviceTypeID=\"" + DeviceTypeId + "\"");
                    xmlString = xmlString.Replace("hartident:softwareRevision=\"0\"", "hartident:softwareRevision=\"" + SoftwareVersion + "\"");
                    xmlString = xmlString.Replace("hartident:hardwarewareRevision=\"0\"", "hartident:hardwarewareRevision=\"" + HardwareVersion + "\"");
                }
                else if (ProtocolId == "036D1497-387B-11D4-86E1-00E0987270B9" || ProtocolId == "036D1499-387B-11D4-86E1-00E0987270B9") //DPV0 and DVP1 protocol IDs
                {
                    // The two PROFIBUS protocol ids share one template layout. The manufacturer id
                    // fills both manufacturer_id and device_man_id, and the revisions also fill
                    // the PA variants.
                    xmlString = xmlString.Replace("profibusident:manufacturer_id=\"0\"", "profibusident:manufacturer_id=\"" + ManufacturerId + "\"");
                    xmlString = xmlString.Replace("profibusident:softwareRevision=\"0\"", "profibusident:softwareRevision=\"" + SoftwareVersion + "\"");
                    xmlString = xmlString.Replace("profibusident:hardwareRevision=\"0\"", "profibusident:hardwareRevision=\"" + HardwareVersion + "\"");
                    xmlString = xmlString.Replace("profibusident:device_man_id=\"0\"", "profibusident:device_man_id=\"" + ManufacturerId + "\"");
                    xmlString = xmlString.Replace("profibusident:device_id=\"0\"", "profibusident:device_id=\"" + DeviceTypeId + "\"");
                    xmlString = xmlString.Replace("profibusident:softwareRevisionPA=\"0\"", "profibusident:softwareRevisionPA=\"" + SoftwareVersion + "\"");
                    xmlString = xmlString.Replace("profibusident:hardwareRevisionPA=\"0\"", "profibusident:hardwareRevisionPA=\"" + HardwareVersion + "\"");
                }
                // Reparsing checks that the substituted values still form well-formed XML. Content
                // that does not parse throws an XmlException here, which is not caught in this
                // method.
                objDevIdentXML.LoadXml(xmlString);
                objXMLHelper.XML_Trace(ref objDevIdentXML, "DeviceIdentInfo");
                return objDevIdentXML.OuterXml;
            }
            else
                return "";

        }

        /// <summary>
        /// Makes the three bus-category subkeys under the component's Implemented Categories key
        /// match the flags. A true flag creates that category's GUID subkey, and a false flag
        /// deletes it if present. If the CLSID key cannot be opened, nothing changes.
        /// </summary>
        private void Update_FDT_CategoryIDs(Boolean HART, Boolean DPV0, Boolean DPV1)
        {

            // The CLSID is looked up from the ProgId and wrapped in braces to form the registry
            // path.
            string Clsid = objPublics.Get_GUID_From_ProgId(NAME_COMWRAPPER_REGISTRYNAME);
            // The key is opened writable under HKEY_CLASSES_ROOT. Without write access to that
            // key, this call throws.
            RegistryKey rootkey = Registry.ClassesRoot.OpenSubKey("CLSID\\{" + Clsid + "}\\Implemented Categories", true);

            //Read FDT region of registry and create and delete based on CMIF XML /
            if (rootkey != null)
            {
                // CreateSubKey opens the subkey if it already exists, so repeating a refresh does
                // not fail.
                if (HART) rootkey.CreateSubKey("{036D1498-387B-11D4-86E1-00E0987270B9}");
                else
                {
                    // Checking that the subkey exists before DeleteSubKey avoids the exception
                    // that DeleteSubKey(string) throws for a missing subkey. The probe handle is
                    // closed before the delete.
                    RegistryKey hartRegKey = rootkey.OpenSubKey("{036D1498-387B-11D4-86E1-00E0987270B9}");
                    if (hartRegKey != null)
                    {
                        hartRegKey.Close();
                        rootkey.DeleteSubKey("{036D1498-387B-11D4-86E1-00E0987270B9}");
                    }

                }
                RegistryKey dpv0RegKey = null;
                if (DPV0) rootkey.CreateSubKey("{036D1497-387B-11D4-86E1-00E0987270B9}");
                else
                {
                    dpv0RegKey = rootkey.OpenSubKey("{036D1497-387B-11D4-86E1-00E0987270B9}");
                    if (dpv0RegKey != null)
                    {
                        dpv0RegKey.Close();
                        rootkey.DeleteSubKey("{036D1497-387B-11D4-86E1-00E0987270B9}");
                    }

                }
                RegistryKey dpv1RegKey = null;
                if (DPV1) rootkey.CreateSubKey("{036D1499-387B-11D4-86E1-00E0987270B9}");
                else
                {
                    dpv1RegKey = rootkey.OpenSubKey("{036D1499-387B-11D4-86E1-00E0987270B9}");
                    if (dpv1RegKey != null)
                    {
                        dpv1RegKey.Close();
                        rootkey.DeleteSubKey("{036D1499-387B-11D4-86E1-00E0987270B9}");
                    }

                }
                // Only the parent key is closed here.
                rootkey.Close();
            }

        }
        #endregion


        #region public methods

        /// <summary>
        /// This function is used to fetch the DTMInformation.xml which containing device catalogue data with all the file names with path extracted.
        /// </summary>
        /// <returns>XmlDocument</returns>
        internal XmlDocument Fetch_DtmInformationXml()
        {
            // Produces the DTM information document for the frame from the saved catalogue. For
            // each device type entry, it reads the SVD for ids and languages, embeds the GSD file
            // contents, adds icons and language ids, and strips the internal DTK_DDFiles element.
            // It returns null if any entry lacks that element or if no document was loaded.
            int iCounter;
            int iChildCounter;
            XmlDocument XmlDtmDoc = null;
            XmlNode XmlChildDevTypeNode = null;
            XmlNode XmlTmpNode = null;
            XmlElement XmlElemDeviceType = null;
            XmlElement XmlElemDTKDDFileNode = null;
            XmlElement XmlElemDataSetFormat = null;
            XmlElement XmlElemDeviceIcon = null;



            string strNormalIconPath;
            string strDeviceIconPath;
            string strDiagIconPath;
            string strTmp = "";
            string dev_GsdFile = "";
            string dev_classId = "";
            string dev_VendorId = "";
            Boolean bClassicFDTVersion = false;

            // Load Device Catalogue            
            Load_DeviceCatalogue(ref XmlDtmDoc, ref XmlChildDevTypeNode);
            if (XmlDtmDoc == null)
                return null;

            // The icon paths join "Resources\" straight onto the installation root string, so they
            // depend on that root ending in a separator.
            strNormalIconPath = objPublics.objDlg.GetInstallationRoot + "Resources\\";
            if (!strNormalIconPath.Equals("")) strNormalIconPath += "DTM.ICO";
            strDeviceIconPath = objPublics.objDlg.GetInstallationRoot + "Resources\\";
            if (!strDeviceIconPath.Equals("")) strDeviceIconPath += "dev.ico";
            strDiagIconPath = objPublics.objDlg.GetInstallationRoot + "Resources\\";
            if (!strDiagIconPath.Equals("")) strDiagIconPath += "devdiag.ico";

            // These prefixes must match the namespace URIs used in the catalogue, because every
            // XPath below resolves through this manager.
            XmlNamespaceManager NSMgr = new XmlNamespaceManager(XmlDtmDoc.NameTable);
            NSMgr.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml");
            NSMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            NSMgr.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");

            //This check is done because SingleInstanceResource schema into FDT121 version, created this issue. The core component of host expects all the Schema into  
            //1.2.0 version only else it will throw errors while loading this xml.This shows that the core component of Host is directly using the hardcoded namespace for loading
            //xml documents intead of referring to the list of names in the actual FDT specification. Also the folder path was hardcoded here. 
            if ((int)(objPublics.objFrameVersion.FdtVersion) < 3)
            {
                // The int value of the frame-version enum decides whether the classic format
                // applies. In that format, DataSetFormats is dropped and the release and build
                // attributes are removed from FDTVersion.
                bClassicFDTVersion = true;
            }


            if (XmlChildDevTypeNode != null)
            {
                // Data reset 
                for (iCounter = (XmlChildDevTypeNode.ChildNodes.Count - 1); iCounter >= 0; iCounter--)
                {
                    // Device types are visited from last to first. The same index iCounter is
                    // later used to pick this entry's SupportedLanguages element.
                    XmlTmpNode = XmlChildDevTypeNode.ChildNodes.Item(iCounter);
                    XmlElemDTKDDFileNode = (XmlElement)XmlTmpNode.SelectSingleNode(NAME_XML_ELEM_FDT_DTK_DDFILES, NSMgr);
                    // Setting strSVDFileName here is what makes the next call,
                    // Fetch_SupportedLanguages, read this entry's SVD file.
                    if (XmlElemDTKDDFileNode != null) strSVDFileName = objXMLHelper.Fetch_XmlAttributeValue(XmlElemDTKDDFileNode, NAME_XML_ATTR_SVDFILE);
                    else
                    {
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Invalid DTMInformation file. !!! Aborting device catalogue update...");
                        return null;
                    }
                    

                    string VendorId = "";
                    string DeviceTypeId = "";
                    // Fetch_SupportedLanguages also returns the SVD VendorId and DeviceId. These,
                    // not the catalogue attributes, are used to look up the GSD file below.
                    string[] SupportedLangLCIDList = Fetch_SupportedLanguages(ref VendorId, ref DeviceTypeId);
                    objPublics.Convert_Long0xToXmlDec(ref VendorId);
                    objPublics.Convert_Long0xToXmlDec(ref DeviceTypeId);

                    XmlElemDeviceType = (XmlElement)XmlTmpNode;
                    if (XmlTmpNode != null)
                    {
                        dev_VendorId = VendorId;
                        // Despite its name, dev_GsdFile holds the device type id. It is passed as
                        // the DeviceTypeId argument of Fetch_GSDFileContents.
                        dev_GsdFile = DeviceTypeId;
                        dev_classId = objXMLHelper.Fetch_XmlAttributeValue(XmlElemDeviceType, "classificationId"); //Fetch ClassificationId
                        // The remapped classification is written back onto the entry. The lookup
                        // below still matches, because on a non-SR2 frame the query leaves out the
                        // classification.
                        dev_classId = FetchClassificationIdforFrameFDTVersion(dev_classId);
                        XmlElemDeviceType.SetAttribute("classificationId", dev_classId);
                        if ((dev_GsdFile != null) && (dev_VendorId != null) && (dev_classId != null))
                        {
                            // Fetch_GSDFileContents reloads the catalogue from disk and overwrites
                            // strSVDFileName. It returns null when no GSD file is found, and the
                            // attribute is then left as it was.
                            strTmp = Fetch_GSDFileContents(dev_VendorId, dev_GsdFile, dev_classId);
                            if (strTmp != null)
                            {
                                // Replace GSD-File name with GSD-File content
                                XmlElemDeviceType.SetAttribute("deviceTypeInformation", strTmp);
                                XmlTmpNode = XmlElemDeviceType;
                            }
                        }
                    }
                    
                    // Walking the children backwards lets RemoveChild run without shifting the
                    // indexes still to be visited.
                    for (iChildCounter = (XmlTmpNode.ChildNodes.Count - 1); iChildCounter >= 0; iChildCounter--)
                    {
                        if (XmlTmpNode.ChildNodes.Item(iChildCounter).Name == NAME_XML_ELEM_FDT_DTK_DDFILES)
                        {
                            // DTK_DDFiles holds the local file paths. It is removed, so the
                            // document returned to the frame does not carry them.
                            XmlTmpNode.RemoveChild(XmlTmpNode.ChildNodes.Item(iChildCounter));

                        }
                        else if (XmlTmpNode.ChildNodes.Item(iChildCounter).Name == "fdt:DataSetFormats")
                        {
                            XmlElemDataSetFormat = (XmlElement)XmlTmpNode.ChildNodes.Item(iChildCounter);
                            //This check is done because the host expects "DataSetFormats" with the wrong namespace path as "x-schema"
                            //instead of "x-ns".. This shows that the core component of host FDT121 is not enough configured against the
                            //actual specification.So we are removing "DataSetFormats" from the 1.2.1, and generating intentionally.
                            if (bClassicFDTVersion)
                            {
                                // In the classic format, DataSetFormats is removed and the
                                // reference cleared, so the icons below are appended at the end
                                // instead of being inserted before it.
                                XmlTmpNode.RemoveChild(XmlTmpNode.ChildNodes.Item(iChildCounter));
                                XmlElemDataSetFormat = null;
                            }
                        }
                    }
                   
                    
                    //Set Normal Icon
                    if (!strNormalIconPath.Equals(""))
                    {
                        XmlElemDeviceIcon = XmlDtmDoc.CreateElement("fdt:DeviceIcon", "x-schema:FDTDataTypesSchema.xml");
                        XmlElemDeviceIcon.SetAttribute("path", strNormalIconPath);
                        XmlElemDeviceIcon.RemoveAttribute("xmlns");
                        // When DataSetFormats is kept, each icon is inserted before it, so the
                        // icons come ahead of it in the element's children.
                        if (XmlElemDataSetFormat != null) XmlTmpNode.InsertBefore(XmlElemDeviceIcon, XmlElemDataSetFormat);
                        else XmlTmpNode.AppendChild(XmlElemDeviceIcon);
                    }

                    // Only FDT121SR2 frames get the extra device and diagnosis icons, each tagged
                    // with its deviceGraphicState.
                    if (objPublics.objFrameVersion.FdtVersion == SupportedFDTVersion.FDT121SR2)
                    {
                        XmlElemDeviceIcon = XmlDtmDoc.CreateElement("fdt:DeviceIcon", "x-schema:FDTDataTypesSchema.xml");
                        XmlElemDeviceIcon.SetAttribute("deviceGraphicState", "device");
                        XmlElemDeviceIcon.SetAttribute("path", strDeviceIconPath);
                        XmlElemDeviceIcon.RemoveAttribute("xmlns");
                        if (XmlElemDataSetFormat != null) XmlTmpNode.InsertBefore(XmlElemDeviceIcon, XmlElemDataSetFormat);
                        else XmlTmpNode.AppendChild(XmlElemDeviceIcon);

                        XmlElemDeviceIcon = null;
                        XmlElemDeviceIcon = XmlDtmDoc.CreateElement("fdt:DeviceIcon", "x-schema:FDTDataTypesSchema.xml");
                        XmlElemDeviceIcon.SetAttribute("deviceGraphicState", "diagnosis");
                        //Set the diagnosis icon
                        XmlElemDeviceIcon.SetAttribute("path", strDiagIconPath);

                        XmlElemDeviceIcon.RemoveAttribute("xmlns");
                        if (XmlElemDataSetFormat != null) XmlTmpNode.InsertBefore(XmlElemDeviceIcon, XmlElemDataSetFormat);
                        else XmlTmpNode.AppendChild(XmlElemDeviceIcon);
                    }

                    // Set the supported languages
                    XmlNodeList xnList = XmlDtmDoc.GetElementsByTagName("fdt:SupportedLanguages");
                    // RemoveAll clears both the existing language entries and any attributes of
                    // the SupportedLanguages element. The entry at position iCounter in the
                    // document-wide list is the one rebuilt.
                    xnList[iCounter].RemoveAll();
                    foreach (string strLCIDCode in SupportedLangLCIDList)
                    {
                        XmlElement xeLangSupport = XmlDtmDoc.CreateElement("fdt:LanguageId", "x-schema:FDTDataTypesSchema.xml");
                        xeLangSupport.SetAttribute("languageId", strLCIDCode);
                        xeLangSupport.RemoveAttribute("xmlns");
                        xnList[iCounter].AppendChild(xeLangSupport);
                    }

                }
            }
            //this string is created to remove xmlns="" created because of [Resolving Marshal error message : DMT Information XML namespace definition issue]
            StringBuilder stBuildDtmInfoDtls = new StringBuilder(XmlDtmDoc.OuterXml);
            // Elements created above with only a prefixed name can be written with xmlns="".
            // Removing those markers and the bare "<DeviceIcon" form before reparsing makes the
            // text parse with the fdt prefix intended.
            stBuildDtmInfoDtls = stBuildDtmInfoDtls.Replace("xmlns=\"\"", "");
            stBuildDtmInfoDtls = stBuildDtmInfoDtls.Replace("<DeviceIcon", "<fdt:DeviceIcon");
            

            // The reparsed document replaces all nodes referenced earlier. NSMgr still works
            // because LoadXml keeps the same NameTable.
            XmlDtmDoc.LoadXml(stBuildDtmInfoDtls.ToString());
            if (bClassicFDTVersion)
            {
                if ((int)(objPublics.objFrameVersion.FdtVersion) < 3)
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Frame Version is less than FDT121");
                }
                string strFdtVersionPath = "//dtmi:FDTVersion";
                XmlElement XmlElmFrameVersion = (XmlElement)XmlDtmDoc.SelectSingleNode(strFdtVersionPath, NSMgr);
                if (XmlElmFrameVersion != null)
                {
                    // In the classic format, FDTVersion keeps only its major and minor attributes.
                    // Removing an attribute that is absent, such as build, has no effect.
                    XmlElmFrameVersion.RemoveAttribute("release");
                   XmlElmFrameVersion.RemoveAttribute("build");
                }
            }

            objXMLHelper.XML_Trace(ref XmlDtmDoc, "DTMInformation");
            return XmlDtmDoc;
        }

        /// <summary>
        /// This function checks the device catalogue, if the entries are present. if the entry is not present it suggests the entry is no dtm based entry
        ///and if the entries are present it returns the paths of xml files for that particular device type.
        /// </summary>
        /// <param name="DeviceTypeXmlElem">XmlElement</param>
        /// <param name="SVDfile">String</param>
        /// <param name="GSDfile">String </param>
        /// <param name="DeviceIdentFile"> String </param>
        /// <param name="SingleInstanceDataAccessFile">String</param>
        /// <param name="SingleDeviceDataAccessFile"> String </param>
        /// <returns></returns>
        internal Boolean Check_DeviceType_in_DeviceCatalogue(ref XmlElement DeviceTypeXmlElem, ref string SVDfile,
                                                                ref string GSDfile, ref string DeviceIdentFile,
                                                                ref string SingleInstanceDataAccessFile,ref string SingleDeviceDataAccessFile)
        {
            // Returns true and fills the five file paths only when a catalogue entry matches the
            // ids on DeviceTypeXmlElem and, if several match, the user picks one. On false, the
            // ref strings are left unchanged.
            Boolean bRetval = false;
            string ClassificationId = "";
            string DeviceTypeId = "";
            string ManufacturerId = "";

            XmlDocument XmlDtmDoc = null;
            XmlNode XmlDevTypeNode = null;

            // The three ids come from attributes on the passed element. Empty ids are simply left
            // out of the query.
            if (Fetch_DeviceType_Criteria(DeviceTypeXmlElem, ref ManufacturerId, ref DeviceTypeId, ref ClassificationId))
            {
                Load_DeviceCatalogue(ref XmlDtmDoc, ref XmlDevTypeNode);
                if ((XmlDevTypeNode != null) && (XmlDtmDoc != null))
                {
                    // Uses the same query as Fetch_GSDFileContents and
                    // Fetch_Protocol_Specific_DeviceIdentificationXml, so all three treat the
                    // classification in the same way for the frame version.
                    string XMLQuery = this.Create_DeviceType_IdentificationQuery(ManufacturerId, DeviceTypeId, ClassificationId);
                    XmlNamespaceManager NSMgr = new XmlNamespaceManager(XmlDtmDoc.NameTable);
                    NSMgr.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml");
                    NSMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                    NSMgr.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");
					
					XmlNodeList Nodelist = XmlDevTypeNode.SelectNodes(XMLQuery, NSMgr);
                    if (Nodelist.Count == 0)
                    {
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Check_DeviceType_in_DeviceCatalogue: Device type not found!");
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Classification Id = " + ClassificationId);
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Device Type Id    = " + DeviceTypeId);
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Manufacturer Id   = " + ManufacturerId);
                    }
                    else
                    {
                        int index = -1;
                        // With more than one match, a modal dialog lists the candidates. A
                        // SelectionIndex of -1 means nothing was chosen, and the method then
                        // returns false.
                        if (Nodelist.Count > 1)
                        {
                            frmSelectDTM DTMSelectorFrm = new frmSelectDTM();
                            DTMSelectorFrm.DeviceTypes = Nodelist;
                            DTMSelectorFrm.ShowDialog();
                            index = DTMSelectorFrm.SelectionIndex;
                            DTMSelectorFrm.Dispose();
                            DTMSelectorFrm = null;
                        }
                        else index = 0;

                        if (index != -1)
                        {
                            XmlElement XmlDevTypeElem = (XmlElement)Nodelist.Item(index);
                            XmlElement XmlDTKDDFileNode = (XmlElement)XmlDevTypeElem.SelectSingleNode(NAME_XML_ELEM_FDT_DTK_DDFILES, NSMgr);

                            // All five paths are attributes of the chosen entry's DTK_DDFiles
                            // child. Any attribute that is absent yields whatever
                            // Fetch_XmlAttributeValue returns for it.
                            SVDfile = objXMLHelper.Fetch_XmlAttributeValue(XmlDTKDDFileNode, NAME_XML_ATTR_SVDFILE);
                            GSDfile = objXMLHelper.Fetch_XmlAttributeValue(XmlDTKDDFileNode, NAME_XML_ATTR_GSDFILE);
                            DeviceIdentFile = objXMLHelper.Fetch_XmlAttributeValue(XmlDTKDDFileNode, NAME_XML_ATTR_DEVICEIDENTFILE);
                            SingleInstanceDataAccessFile = objXMLHelper.Fetch_XmlAttributeValue(XmlDTKDDFileNode, NAME_XML_ATTR_SINGLEINSTANCEDATAACCESSFILE);
                            SingleDeviceDataAccessFile = objXMLHelper.Fetch_XmlAttributeValue(XmlDTKDDFileNode, NAME_XML_ATTR_SINGLEDEVICEDATAACCESSFILE);

                            bRetval = true;
                        }
                    }


                }
            }
            return bRetval;
        }

        /// <summary>
        /// This function prepares a query based on required device type, from the Device catalogue and the queried element is fetched, from
        /// this element we fetch the GSD file and uses it to extract the contents in it.
        /// </summary>
        /// <param name="ManufacturerId">string</param>
        /// <param name="DeviceTypeId">string</param>
        /// <param name="ClassificationId">string</param>
        /// <returns>string</returns>
        internal string Fetch_GSDFileContents(string ManufacturerId, string DeviceTypeId, string ClassificationId)
        {
            // Stays null unless a matching entry with a GSD attribute is found and the resolved
            // file exists.
            string strGsdFileContents = null;

            XmlDocument XmlDtmDoc = null;
            XmlNode XmlDevTypeNode = null;

            // Reloads the catalogue from disk on each call. When called from
            // Fetch_DtmInformationXml, this means it reads the saved file, not the document being
            // edited there.
            Load_DeviceCatalogue(ref XmlDtmDoc, ref XmlDevTypeNode);


            XmlNamespaceManager NSMgr = new XmlNamespaceManager(XmlDtmDoc.NameTable);
            NSMgr.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml");
            NSMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            NSMgr.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");


            if (XmlDevTypeNode != null)
            {
                string XMLQuery = this.Create_DeviceType_IdentificationQuery(ManufacturerId, DeviceTypeId, ClassificationId);
                // The same query as Check_DeviceType_in_DeviceCatalogue, but only the first match
                // is used, with no selection dialog. Ids the catalogue lacks give no element, and
                // so null.
                XmlElement XmlDevTypeElem = (XmlElement)XmlDevTypeNode.SelectSingleNode(XMLQuery, NSMgr);
                XmlElement XmlDTKDDFileNode = (XmlDevTypeElem == null) ? null : (XmlElement)XmlDevTypeElem.SelectSingleNode(NAME_XML_ELEM_FDT_DTK_DDFILES, NSMgr);

                if (XmlDTKDDFileNode != null)
                {
                    string strGSDFilename = objXMLHelper.Fetch_XmlAttributeValue(XmlDTKDDFileNode, NAME_XML_ATTR_GSDFILE);
                    // This overwrites the shared strSVDFileName with the matched entry's SVD path.
                    strSVDFileName = objXMLHelper.Fetch_XmlAttributeValue(XmlDTKDDFileNode, NAME_XML_ATTR_SVDFILE);
                    if (!string.IsNullOrEmpty(strGSDFilename))
                    {
                        // Switches to the GSD file for the UI language when that file exists in
                        // the same folder.
                        strGSDFilename = Fetch_CultureSpecific_GSDFile(strGSDFilename);
                    
                        if (File.Exists(strGSDFilename))
                        {
                            // Reads the whole file as text with StreamReader's default encoding
                            // detection. The text is returned as it is.
                            StreamReader objReadFile = new StreamReader(strGSDFilename);
                            strGsdFileContents = objReadFile.ReadToEnd();
                            objReadFile.Close();
                        }
                    }
                }


            }

            return strGsdFileContents;
        }

        internal Boolean Fetch_DeviceType_Criteria(XmlElement XmlElemDeviceType, ref string ManufacturerId,
                                                    ref string DeviceTypeId, ref string ClassificationId)
        {
            // Stays false if the element is null or reading an attribute throws an XmlException.
            // In that case the ref ids may be partly filled.
            Boolean bRetval = false;

            if (XmlElemDeviceType != null)
            {
                try
                {
                    // The ids are read in this order. An exception on a later one leaves the
                    // earlier ones already set.
                    ClassificationId = objXMLHelper.Fetch_XmlAttributeValue(XmlElemDeviceType, "classificationId");
                    DeviceTypeId = objXMLHelper.Fetch_XmlAttributeValue(XmlElemDeviceType, "deviceTypeId");
                    ManufacturerId = objXMLHelper.Fetch_XmlAttributeValue(XmlElemDeviceType, "manufacturerId");
                    bRetval = true;
                }
                catch (XmlException e)
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Fetch_DeviceType_Criteria - " + e.Message + " : " + e.StackTrace);
                }
            }
            else objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Fetch_DeviceType_Criteria: Elementfdt:DtmDeviceType not found!");

            return bRetval;
        }

        /// <summary>
        /// This function mainly reads the DeviceInformation.xml file in every directory and uses it to refresh the Devicecatalog by taking 
        /// latest DTM based entries into account. All the path locations containing files SVD. GSD , etc are extracted and written in the Devicecatalog.
        /// </summary>
        ///<exception cref="IOException">For an IO error while saving DEVICECATALOGUE.</exception>
        internal void Refesh_DeviceCatalogue()
        {
            // Rebuilds the catalogue's device types from the "*Information.xml" files under
            // XML\FDT in the installation root. Paths are expanded and ids are taken from each SVD
            // file. The catalogue is then saved and the registered bus categories updated. If any
            // entry lacks DTK_DDFiles, it returns without saving, and the file on disk is left as
            // it was.
            XmlDocument XmlDevCat = null;
            XmlNode XmlChildNode = null;
            string[] sFilePath = null;

            int iDTMInfoXMLCounter = 0;
            int iChildNodeCount = 0;

            objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Refreshing Device Catalogue...");

            //Load the device catalogue
            Load_DeviceCatalogue(ref XmlDevCat, ref XmlChildNode);
            string strXPath = "//dtmi:DtmDeviceTypes";

            // The manager is built on the catalogue's NameTable, but it is also used below on
            // nodes imported into the catalogue. It is not used on the per-file documents.
            XmlNamespaceManager NSMgr = new XmlNamespaceManager(XmlDevCat.NameTable);
            NSMgr.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml");
            NSMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            NSMgr.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");

            if (XmlChildNode == null) objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Device catalogue is empty. DtmDeviceTypes not found!");
            else
            {
                // Data reset   
                while (iChildNodeCount < XmlDevCat.SelectNodes(strXPath, NSMgr).Count)
                {
                    // RemoveAll empties each DtmDeviceTypes container, removing both children and
                    // attributes. The selection is re-run on each pass, and the container element
                    // itself stays in place to receive the new entries.
                    XmlDevCat.SelectNodes(strXPath, NSMgr).Item(iChildNodeCount).RemoveAll();
                    iChildNodeCount++;
                }
            }





            // If the folder is missing, sFilePath stays null, the loop below does not run, and an
            // emptied catalogue is saved.
            if (Directory.Exists(objPublics.objDlg.GetInstallationRoot + "\\XML\\FDT\\"))
                sFilePath = Directory.GetFiles(objPublics.objDlg.GetInstallationRoot + "\\XML\\FDT\\", "*Information.xml");


            XmlDocument XmltmpDoc = new XmlDocument();
            XmlElement XmlElemDocRoot = null;

            // The FDT document shell is replaced by each Load below. Only the XmlDocument object
            // is reused.
            objXMLHelper.Create_XMLDom_Fdt(ref XmltmpDoc, ref XmlElemDocRoot);

            strXPath = "//fdt:DtmDeviceType";
            string devcat = "";
            iDTMInfoXMLCounter = 0;
            // Each file is loaded and all its DtmDeviceType elements, found anywhere in the file,
            // are appended in document order.
            for (; sFilePath != null && iDTMInfoXMLCounter <= (sFilePath.Length - 1); iDTMInfoXMLCounter++)
            {
                XmltmpDoc.Load(sFilePath[iDTMInfoXMLCounter]);

                XmlNamespaceManager NSMgrTmp = new XmlNamespaceManager(XmltmpDoc.NameTable);
                NSMgrTmp.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml");
                NSMgrTmp.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                NSMgrTmp.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");

                iChildNodeCount = 0;
                for (; iChildNodeCount < XmltmpDoc.SelectNodes(strXPath, NSMgrTmp).Count; iChildNodeCount++)
                {
                    XmlNode objNode, objNew;
                    objNode = XmltmpDoc.SelectNodes(strXPath, NSMgrTmp).Item(iChildNodeCount);
                    // ImportNode with deep set to true copies the entry into the catalogue's
                    // document, so it can be appended to XmlChildNode.
                    objNew = XmlDevCat.ImportNode(objNode, true);

                    devcat = "";
                    devcat = objNew.InnerXml;

                    DirectoryInfo objInstalledPath = new DirectoryInfo(objPublics.objDlg.GetInstallationRoot);

                    // The "$InstalledPath$\" token in the entry's markup becomes the installation
                    // root's full path. For example, "$InstalledPath$\XML\dev.svd" becomes the
                    // root path followed by "XML\dev.svd". Setting InnerXml reparses the text.
                    devcat = devcat.Replace("$InstalledPath$\\", objInstalledPath.FullName);
                    objNew.InnerXml = devcat;
                    XmlElement XmlElementDeletion = (XmlElement)objNew.SelectSingleNode(NAME_XML_ELEM_FDT_DTK_DDFILES, NSMgr);
                    // This entry's SVD path must be in strSVDFileName before
                    // Fetch_GeneralSectionEntries runs.
                    if (XmlElementDeletion != null) strSVDFileName = objXMLHelper.Fetch_XmlAttributeValue(XmlElementDeletion, NAME_XML_ATTR_SVDFILE);
                    else
                    {
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Invalid DTMInformation file. !!! Aborting device catalogue update...");
                        // The early return leaves the catalogue file unsaved and the registry
                        // unchanged.
                        return;
                    }

                    //The vendor and device Id are taken from the SVD file rather than the DTM Infromation file.
                    string VendorId = "";
                    string DeviceTypeId = "";
                    string ResourceNamespace = "";

                    // The status is not checked. If the SVD read fails, the ids stay "" and are
                    // written as empty attributes.
                    Fetch_GeneralSectionEntries(ref VendorId, ref DeviceTypeId, ref ResourceNamespace);

                    objPublics.Convert_Long0xToXmlDec(ref VendorId);
                    objPublics.Convert_Long0xToXmlDec(ref DeviceTypeId);


                    XmlElement objEditedNode;
                    objEditedNode = (XmlElement)objNew;
                    // The SVD values overwrite any manufacturerId and deviceTypeId that the
                    // information file supplied. This keeps the catalogue in step with the query
                    // keys used by the lookup methods.
                    objEditedNode.SetAttribute("manufacturerId", VendorId);
                    objEditedNode.SetAttribute("deviceTypeId", DeviceTypeId);

                    objNew = objEditedNode;
                    XmlChildNode.AppendChild(objNew);

                }
            }

            string strLibofDEVICECATELOGUE = objPublics.objDlg.GetInstallationRoot + "\\Library\\FDT\\DEVICECATALOGUE.XML";
            try
            {
                // The read-only attribute is cleared first, because XmlDocument.Save cannot
                // overwrite a read-only file.
                if (File.Exists(strLibofDEVICECATELOGUE))
                {
                    File.SetAttributes(strLibofDEVICECATELOGUE, FileAttributes.Normal);
                }
                XmlDevCat.Save(strLibofDEVICECATELOGUE);
                Boolean HART = false, DPV0 = false, DPV1 = false; 
                // Bus categories are detected by an exact text search of the serialized catalogue.
                // The element must appear with the fdt prefix and only the busCategory attribute,
                // in double quotes, for a match.
                if (XmlDevCat.OuterXml.Contains("<fdt:BusCategory busCategory=\"036D1498-387B-11D4-86E1-00E0987270B9\">"))
                    HART = true;
                if (XmlDevCat.OuterXml.Contains("<fdt:BusCategory busCategory=\"036D1497-387B-11D4-86E1-00E0987270B9\">"))
                    DPV0 = true;
                if (XmlDevCat.OuterXml.Contains("<fdt:BusCategory busCategory=\"036D1499-387B-11D4-86E1-00E0987270B9\">"))
                    DPV1 = true;

                // The registry is updated only after a successful save. Only IOException is caught
                // here, so registry or access errors reach the caller.
                this.Update_FDT_CategoryIDs(HART, DPV0, DPV1);
            }
            catch (IOException ex)
            {
                // A failed save is traced, and the registry is not touched.
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Device catalogue not saved : " + ex.StackTrace);
            }
        }


        /// <summary>
        /// This function does the following tasks.
        /// 1) The device type is extracted by using the sCmdLne arguments passed I.E Manufacturer-ID and Device Type ID-sCmdLne[0].  
        /// 2) The device tyoe node is searched from the device catalog XML by passing the xpath "//fdt:DtmDeviceType[@is 
        ///     equal to this ]".If the device type node is found, the revision information is fetched from the commandlines 
        ///     sCmdLne[1] and sCmdLne[2] and it is sent as a string along with Manufacturier Id and device type Id to protocol
        /// and based on the protocol id the device ident xml is created. 
        /// </summary>
        /// <param name="ManufacturerId">string</param>
        /// <param name="DeviceTypeId">string</param>
        /// <param name="ClassificationId">string</param>
        /// <param name="ProtocolId">string</param>
        /// <returns>String</returns>
        internal string Fetch_Protocol_Specific_DeviceIdentificationXml(string ManufacturerId, string DeviceTypeId,
                                                                        string ClassificationId, string ProtocolId)
        {
            // Returns the filled device identification XML for the matched device type, or "" if
            // there is no match, the SVD read fails, or the identification template is missing.
            string strDeviceIdentXML = string.Empty;

            XmlDocument XmlDevCat = null;
            XmlNode XmlChildNode = null;

            // The lookup uses the same query and classification rules as the other catalogue
            // lookups.
            Load_DeviceCatalogue(ref XmlDevCat, ref XmlChildNode);

            XmlNamespaceManager NSMgr = new XmlNamespaceManager(XmlDevCat.NameTable);
            NSMgr.AddNamespace("dtmi", "x-schema:DTMInformationSchema.xml");
            NSMgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            NSMgr.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");

            if (XmlChildNode != null)
            {
                string strXMLQuery = this.Create_DeviceType_IdentificationQuery(ManufacturerId, DeviceTypeId, ClassificationId);
                XmlElement XmlDevTypeElem = (XmlElement)XmlChildNode.SelectSingleNode(strXMLQuery, NSMgr);
                // A device type the catalogue lacks gives no element, and so the empty string.
                XmlElement XmlDTKDDFileNode = (XmlDevTypeElem == null) ? null : (XmlElement)XmlDevTypeElem.SelectSingleNode(NAME_XML_ELEM_FDT_DTK_DDFILES, NSMgr);

                if (XmlDTKDDFileNode != null)
                {
                    string strRevManID = "", strRevDevID = "", strRevSWRel = "", strRevHWRel = "";
                    string SVDFilewithpath = objXMLHelper.Fetch_XmlAttributeValue(XmlDTKDDFileNode, NAME_XML_ATTR_SVDFILE);
                    // When no applet item manager exists, the SVD file is parsed here. Otherwise
                    // the ids and revisions come from the DD manager that is already loaded, not
                    // from the SVD file on disk.
                    if (objPublics.objApplet.AppletItemManagerInstance == null)
                    {
                        IDDManager objSVDParser = new DRAVEVIO.DTM500.Library.SVDParser();
						string errMsg = string.Empty;
                        objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Reading SVDFile :" + SVDFilewithpath);
                        // Parsing with ParseMethod_ShortCServer. A failure is traced and ends the
                        // method with "".
                        GeneralCodes eRetval = objSVDParser.ReadSVDFile(ParseMethod.ParseMethod_ShortCServer, SVDFilewithpath, out errMsg);
                        objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "return :" + eRetval.ToString());

                        if (eRetval != GeneralCodes.S_OK)
                        {
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error Reading SVDFile :" + SVDFilewithpath);

                            return "";
                        }

                        // The ids and both revisions all come from the SVD general section. The
                        // caller's ManufacturerId and DeviceTypeId serve only to find the
                        // catalogue entry.
                        objSVDParser.GetGeneralString("VendorId", out strRevManID);
                        objSVDParser.GetGeneralString("DeviceId", out strRevDevID);
                        objSVDParser.GetGeneralString("SWRelease", out strRevSWRel);
                        objSVDParser.GetGeneralString("HWRelease", out strRevHWRel);
                        objSVDParser = null;
                    }
                    else
                    {
                        objPublics.objApplet.AppletItemManagerInstance.DDManagInst.GetGeneralString("VendorId", out strRevManID);
                        objPublics.objApplet.AppletItemManagerInstance.DDManagInst.GetGeneralString("DeviceId", out strRevDevID);
                        objPublics.objApplet.AppletItemManagerInstance.DDManagInst.GetGeneralString("SWRelease", out strRevSWRel);
                        objPublics.objApplet.AppletItemManagerInstance.DDManagInst.GetGeneralString("HWRelease", out strRevHWRel);
                    }

                    // Only the two ids pass through Convert_Long0xToXmlDec. The SWRelease and
                    // HWRelease strings are used as they were read.
                    objPublics.Convert_Long0xToXmlDec(ref strRevManID);
                    objPublics.Convert_Long0xToXmlDec(ref strRevDevID);

                    string strDeviceIdentfile = objXMLHelper.Fetch_XmlAttributeValue(XmlDTKDDFileNode, NAME_XML_ATTR_DEVICEIDENTFILE);

                    DirectoryInfo objInstalledPath = new DirectoryInfo(objPublics.objDlg.GetInstallationRoot);

                    // The same "$InstalledPath$\" expansion as in Refesh_DeviceCatalogue, applied
                    // to the identification template path.
                    strDeviceIdentfile = strDeviceIdentfile.Replace("$InstalledPath$\\", objInstalledPath.FullName);

                    if (strDeviceIdentfile != null)
                    {
                        // The protocol id chooses which placeholder set
                        // Fetch_DeviceIdentificationXML fills. A protocol id outside the HART and
                        // PROFIBUS ids returns the template unchanged.
                        strDeviceIdentXML = this.Fetch_DeviceIdentificationXML(strDeviceIdentfile,
                                                                                strRevManID, strRevDevID,
                                                                                strRevSWRel, strRevHWRel, ProtocolId);
                    }
                }
            }

            // Still the empty string from the start of the method if no catalogue entry or
            // DTK_DDFiles element was found.
            return strDeviceIdentXML;
        }
        #endregion


    }
}
