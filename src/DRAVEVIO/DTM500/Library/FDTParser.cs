/*
 * Loads an SVD-XML file that Helper has first validated against the schema, finds its VIEWS,
 * PARAMETERS, CHANNELS and MODULS sections with namespace-qualified XPath, and copies each element
 * into the lists of one Fdt object. ParseFDTXML must run first. GetNumber and the indexed Get
 * methods only read those lists, so a caller asks GetNumber for a section's count and then fetches
 * entries 0 to count-1. The sections are parsed in a fixed order, and parsing stops at the first
 * section that fails. Failures come back as GeneralCodes values plus trace messages.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Parses the SVD-XML file to return the values for Identifier, Access, FdtApplicationIDs,
    /// FdtParameter and Fdt098ParameterIDs
    /// </summary>
    public sealed class FDTParser : IFDTParser
    {        
        #region Variables

        /// <summary>
        /// The document Helper loaded, taken on each ParseFDTXML call and queried by every Parse
        /// method.
        /// </summary>
        private XmlDocument objXMLdoc;
        /// <summary>
        /// Maps the SVD prefix used in the XPath queries; rebuilt on each parse against the current
        /// document's name table.
        /// </summary>
        private XmlNamespaceManager objXmlNamespaceManager;
        /// <summary>
        /// Holds every parsed entry; its lists are created once in the constructor and are only
        /// appended to, never cleared.
        /// </summary>
        private Fdt objFdtNodeData;
        /// <summary>
        /// Component tag passed to every trace message from this class.
        /// </summary>
        private string strComponentName = "DTGSVSupportNet - FDTParser";
        /// <summary>
        /// Owns schema validation and the loaded document; keeping one instance lets its same-file
        /// cache work across ParseFDTXML calls.
        /// </summary>
        private Helper objHelper;
        /// <summary>
        /// Fixed culture for int.Parse and Convert.ToBoolean, so numeric and boolean text is read
        /// the same way whatever the machine's regional settings are.
        /// </summary>
        private CultureInfo objCulture = new CultureInfo(1033);

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FDTParser()
        {
            // All five lists are created here and nowhere else, so GetNumber and the Get methods
            // can read Count before any parse and simply see zero.
            objHelper = new Helper();
            objFdtNodeData = new Fdt();

            objFdtNodeData.lstView = new List<View>();
            objFdtNodeData.lstParameter = new List<Parameter>();
            objFdtNodeData.lstModule = new List<Module>();
            objFdtNodeData.lstFdtParameter = new List<FDTParameter>();
            objFdtNodeData.lstChannel = new List<Channel>();
        }

        #endregion

        #region IFDTParser Interface members

        /// <summary>
        /// Parses the Fdt XML file.
        /// </summary>
        /// <param name="sXMLFileName">Filename.</param>
        /// <returns>Result.</returns>
        GeneralCodes IFDTParser.ParseFDTXML(string sXMLFileName)
        {
           // ValidateXML returns true at once for the file it last validated successfully.
           // Otherwise it reads the install path from the registry, checks the file against the
           // schema and reloads the document. Any failure there ends the parse before any list is
           // touched.
           if(objHelper.ValidateXML(sXMLFileName) == false)
           {
               return GeneralCodes.E_FAIL;
           }

           // Read only after a successful validation, when Helper has loaded the file into this
           // document; the XPath queries below run against it.
           objXMLdoc = objHelper.XMLDoc;

           // create universal name space to SVD Schema
           objXmlNamespaceManager = new XmlNamespaceManager(objXMLdoc.NameTable);

           // The XPath queries use the prefix SVD, so the section elements must be in this
           // namespace URI; a section outside it is not found and the parse fails.
           objXmlNamespaceManager.AddNamespace("SVD", "SVD-XMLSchema.xsd");

           // Parses the Views Node
           if (ParseViews() == false)
           {
               // Later sections are skipped on failure, and entries already added by earlier
               // sections stay in their lists.
               return GeneralCodes.E_FAIL;;
           }

           // Parses the Parameter Node
           if (ParseParameters() == false)
           {
               return GeneralCodes.E_FAIL;
           }

           // Parses the Channels Node
           if (ParseChannels() == false)
           {
               return GeneralCodes.E_FAIL;
           }

           // Parses the Modules Node
           if (ParseModules() == false)
           {
               return GeneralCodes.E_FAIL;
           }

           // Reached only when all four sections parsed. Because the lists are never cleared, a
           // second successful call on the same or another file appends a second set of entries
           // after the first, and GetNumber counts grow accordingly.
           return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Gets the number of occurrence of the given section.
        /// </summary>
        /// <param name="enmSection">Section.</param>
        /// <param name="iCount">Occurrence count.</param>
        /// <returns>Result.</returns>
        GeneralCodes IFDTParser.GetNumber(Section enmSection, out int iCount)
        {
            // -1 marks an unknown section; a known section with nothing parsed gives 0.
            iCount = -1;

            // Each section maps to one list of the shared Fdt. SecParameters and SecFdtParameters
            // both come from the PARAMETERS element, split by element name in ParseParameters.
            switch (enmSection)
            {
                case Section.SecViews:
                    iCount = objFdtNodeData.lstView.Count;
                    break;

                case Section.SecParameters:
                    iCount = objFdtNodeData.lstParameter.Count;
                    break;

                case Section.SecFdtParameters:
                    iCount = objFdtNodeData.lstFdtParameter.Count;
                    break;

                case Section.SecChannels:
                    iCount = objFdtNodeData.lstChannel.Count;
                    break;

                case Section.SecModuls:
                    iCount = objFdtNodeData.lstModule.Count;
                    break;

                // Any Section value without a case here, including an out-of-range cast, leaves
                // iCount at -1.
                default:
                    return GeneralCodes.E_INVALIDARG;
            }

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Gets the View parameters.
        /// </summary>
        /// <param name="iIndex">Node index.</param>
        /// <param name="sIdentifier">Object Identifier.</param>
        /// <param name="sAccess">Access.</param>
        /// <param name="enmFdtApplicationIDs">FdtApplicationIds.</param>
        /// <returns>Result.</returns>
        GeneralCodes IFDTParser.GetView(int iIndex, out string sIdentifier, out string sAccess, out FdtApplicationIDs enmFdtApplicationIDs)
        {
            // Outputs get defaults first because out parameters must be assigned on every path,
            // including the invalid-index return.
            sIdentifier = string.Empty;
            sAccess = string.Empty;
            enmFdtApplicationIDs = FdtApplicationIDs.None;

            // Valid indexes run from 0 to Count-1. With an empty list Count-1 is -1, so every
            // index is rejected. Example: 3 views accept 0, 1 and 2 and reject 3.
            if (iIndex < 0 || iIndex > (objFdtNodeData.lstView.Count - 1)) return GeneralCodes.E_INVALIDARG;

            sIdentifier = objFdtNodeData.lstView[iIndex].strIdentifier;
            sAccess = objFdtNodeData.lstView[iIndex].strAccess;
            // A bitwise OR of every token listed under FDTApplicationIDs for this view, built by
            // the ref overload of GetApplicationIds.
            enmFdtApplicationIDs = objFdtNodeData.lstView[iIndex].enmFdtApplicationIDs;

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Gets the Parameter parameters.
        /// </summary>
        /// <param name="iIndex">Node index.</param>
        /// <param name="sIdentifier">Object Identifier.</param>
        /// <param name="objParamData">Structure containing the parameter data.</param>
        /// <returns>Result.</returns>
        GeneralCodes IFDTParser.GetParameter(int iIndex, out string sIdentifier, out Parameter objParamData)
        {
            sIdentifier = string.Empty;
            // Returned as-is alongside E_INVALIDARG when the index is out of range.
            objParamData = new Parameter(0); 

            if (iIndex < 0 || iIndex > (objFdtNodeData.lstParameter.Count - 1)) return GeneralCodes.E_INVALIDARG;

            // sIdentifier repeats objParamData.strIdentifier.
            sIdentifier = objFdtNodeData.lstParameter[iIndex].strIdentifier;
            objParamData = objFdtNodeData.lstParameter[iIndex];

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Gets the FdtParameter parameters.
        /// </summary>
        /// <param name="iIndex">Node index.</param>
        /// <param name="sIdentifier">Object Identifier.</param>
        /// <param name="objFdtParamData">Structure containing the fdtParameter data.</param>
        /// <returns>Result.</returns>
        GeneralCodes IFDTParser.GetFdtParameter(int iIndex, out string sIdentifier, out FDTParameter objFdtParamData)
        {
            sIdentifier = string.Empty;
            objFdtParamData = new FDTParameter(0); 

            // Same bounds rule as GetView, applied to the FDTParameter list, which holds only
            // PARAMETERS children named FDTParameter.
            if (iIndex < 0 || iIndex > (objFdtNodeData.lstFdtParameter.Count - 1)) return GeneralCodes.E_INVALIDARG;

            sIdentifier = objFdtNodeData.lstFdtParameter[iIndex].strIdentifier;
            objFdtParamData = objFdtNodeData.lstFdtParameter[iIndex];

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Gets the Module parameters.
        /// </summary>
        /// <param name="iIndex">Node index.</param>
        /// <param name="sIdentifier">Object Identifier.</param>
        /// <param name="sModuleData">Module Data.</param>
        /// <returns>Result.</returns>
        GeneralCodes IFDTParser.GetModule(int iIndex, out string sIdentifier, out string[] sModuleData)
        {
            sIdentifier = string.Empty;
            // An empty array rather than null on the invalid-index path.
            sModuleData = new string[0]; 

            if (iIndex < 0 || iIndex > (objFdtNodeData.lstModule.Count - 1)) return GeneralCodes.E_INVALIDARG;

            sIdentifier = objFdtNodeData.lstModule[iIndex].strIdentifier;
            // The space-split tokens of the module's last m_value child; ParseModules shows how
            // the text is split.
            sModuleData = objFdtNodeData.lstModule[iIndex].strArrValues;

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Gets the Channel parameters.
        /// </summary>
        /// <param name="iIndex">Node index.</param>
        /// <param name="sIdentifier">Object Identifier.</param>
        /// <param name="sChannelData">Channel Data.</param>
        /// <returns>Result.</returns>
        GeneralCodes IFDTParser.GetChannel(int iIndex, out string sIdentifier, out string[] sChannelData)
        {
            sIdentifier = string.Empty;
            sChannelData = new string[0];

            if (iIndex < 0 || iIndex > (objFdtNodeData.lstChannel.Count - 1)) return GeneralCodes.E_INVALIDARG;

            sIdentifier = objFdtNodeData.lstChannel[iIndex].strIdentifier;
            // Tokens from the channel's m_value text, split on spaces as in ParseChannels.
            sChannelData = objFdtNodeData.lstChannel[iIndex].strArrValues;

            return GeneralCodes.S_OK;
        }

        #endregion

        #region Parse Private Methods

        /// <summary>
        /// Parse the module node and populates all the values.
        /// </summary>
        /// <returns>True/False.</returns>
        private bool ParseModules()
        {
            try
            {
                // Searches the whole document for the first MODULS element in the SVD namespace;
                // any later MODULS element is ignored.
                XmlNode moduleNode = objXMLdoc.SelectSingleNode("//SVD:MODULS", objXmlNamespaceManager);

                if (moduleNode == null)
                {
                    // REPORT DEBUG ERROR
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to find the Channels section in the SVD-XML file"); 
                    // A missing section is a failure, not an empty result; a present but empty
                    // MODULS element still returns true with no modules added.
                    return (false);
                }

                // take all available modules nodes from the XML file
                foreach (XmlNode modNode in moduleNode.ChildNodes)
                {
                    // Skips comment, whitespace and text nodes so only elements become modules;
                    // the element's name is not checked.
                    if (modNode.NodeType == XmlNodeType.Element)
                    {
                        Module module = new Module();

                        // An element with no Identifier attribute makes Attributes["Identifier"]
                        // null and throws NullReferenceException. The XmlException handler below
                        // does not catch it, so it propagates out of ParseFDTXML.
                        module.strIdentifier = modNode.Attributes["Identifier"].Value; // Get the Identifier
                                               
                        foreach (XmlNode argNode in modNode.ChildNodes)
                        {
                            // Only m_value children are read. Name is the qualified name, so a
                            // prefixed child does not match. With several m_value children the
                            // last one wins; with none, strArrValues keeps what new Module() gave
                            // it.
                            if (argNode.NodeType == XmlNodeType.Element && argNode.Name.Equals("m_value"))
                            {
                                // Trim strips outer whitespace of any kind, but the split is on
                                // the space character only, with empty entries dropped. Example: '
                                // 0A  1B 2C ' becomes ["0A", "1B", "2C"], while 'A\tB' stays one
                                // token.
                                string[] items = argNode.InnerText.Trim().Split(new char[] { ' ' },
                                    StringSplitOptions.RemoveEmptyEntries);

                                module.strArrValues = items;
                            }
                        }

                        // Added even when no m_value child was found.
                        objFdtNodeData.lstModule.Add(module);
                    }
                }
                return (true);
            }
            catch (XmlException ex)
            {
                // Logged and turned into false so ParseFDTXML can return E_FAIL; other exception
                // types are not caught in this method.
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, ex.Message + "\n" + ex.Source);
                return (false);
            }
        }

        /// <summary>
        /// Parse the parameter node and populates all the values.
        /// </summary>
        /// <returns>True/False.</returns>
        private bool ParseParameters()
        {
            try
            {
                // Both Parameter and FDTParameter entries sit under this one element, looked up
                // the same way as in ParseModules.
                XmlNode paraNode = objXMLdoc.SelectSingleNode("//SVD:PARAMETERS", objXmlNamespaceManager);

                if (paraNode == null)
                {
                    // REPORT DEBUG ERROR
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to find the Channels section in the SVD-XML file"); 
                    return (false);
                }

                // take all available parameter nodes from the XML file
                foreach (XmlNode prmNode in paraNode.ChildNodes)
                {
                    if (prmNode.NodeType == XmlNodeType.Element)
                    {
                        // Name is the qualified name, so this only matches children written
                        // without a prefix. Elements with other names are skipped without error.
                        if (prmNode.Name.Equals("Parameter"))
                        {
                            // Fields with no matching child keep the defaults from new
                            // Parameter().
                            Parameter paramStruct = new Parameter();

                            paramStruct.strIdentifier = prmNode.Attributes["Identifier"].Value;  // Get the Identifier

                            // Parse the Variable Declaration Nodes
                            foreach (XmlNode argNode in prmNode.ChildNodes)
                            {
                                if (argNode.NodeType == XmlNodeType.Element)
                                {
                                    // Child names not listed are ignored, and a repeated child
                                    // overwrites the earlier value.
                                    switch (argNode.Name)
                                    {
                                        case "m_index":
                                            // int.Parse throws FormatException on non-numeric text
                                            // and OverflowException on out-of-range text. Neither
                                            // is caught in this method, so both propagate out of
                                            // ParseFDTXML.
                                            paramStruct.intIndex = int.Parse(argNode.InnerText, objCulture);
                                            break;

                                        case "m_locked":
                                            // Accepts both boolean words and integers.
                                            // Convert.ToBoolean takes 'true' or 'false' in any
                                            // letter case; on FormatException the text is read as
                                            // an int, and any nonzero value is true. Example:
                                            // 'True' gives true, '0' gives false and '2' gives
                                            // true; text that is neither throws from int.Parse.
                                            try
                                            {
                                                paramStruct.blnLocked = Convert.ToBoolean(argNode.InnerText, objCulture);
                                            }
                                            catch (FormatException)
                                            {
                                                paramStruct.blnLocked = Convert.ToBoolean(int.Parse(argNode.InnerText), objCulture);
                                            }                                            
                                            break;

                                        case "m_ObjectType":
                                            // Unrecognised object-type text becomes
                                            // FDT_INVALID_BIT through the default of
                                            // GetFdtParameterId.
                                            paramStruct.enmFdt098ParameterIDs = GetFdtParameterId(argNode.InnerText);
                                            break;

                                        case "SVDObjectName":
                                            // The name, section and read/write sequences are kept
                                            // as raw InnerText, including any surrounding
                                            // whitespace.
                                            paramStruct.strName = argNode.InnerText;
                                            break;

                                        case "SVDObjectSection":
                                            paramStruct.strSection = argNode.InnerText;
                                            break;

                                        case "SVDSequenceRead":
                                            paramStruct.strRead = argNode.InnerText;
                                            break;

                                        case "SVDSequenceWrite":
                                            paramStruct.strWrite = argNode.InnerText;
                                            break;
                                    }
                                }
                            }

                            objFdtNodeData.lstParameter.Add(paramStruct);
                        }
                        else if (prmNode.Name.Equals("FDTParameter"))
                        {
                            // Reads the same m_index, m_locked and m_ObjectType children as
                            // Parameter, plus the flag, size, value and data-type children below.
                            FDTParameter fdtParamStruct = new FDTParameter();

                            fdtParamStruct.strIdentifier = prmNode.Attributes["Identifier"].Value;  // Get the Identifier

                            // Parse the Variable Declaration Nodes
                            foreach (XmlNode argNode in prmNode.ChildNodes)
                            {
                                if (argNode.NodeType == XmlNodeType.Element)
                                {
                                    switch (argNode.Name)
                                    {
                                        case "m_index":
                                            fdtParamStruct.intIndex = int.Parse(argNode.InnerText, objCulture);
                                            break;

                                        case "m_locked":
                                            try
                                            {
                                                fdtParamStruct.blnLocked = Convert.ToBoolean(argNode.InnerText, objCulture);
                                            }
                                            catch (FormatException)
                                            {
                                                fdtParamStruct.blnLocked = Convert.ToBoolean(int.Parse(argNode.InnerText), objCulture);
                                            }
                                            break;

                                        case "m_mandatory":
                                            // m_mandatory, m_private and m_protected use the same
                                            // word-then-integer fallback as m_locked.
                                            try
                                            {
                                                fdtParamStruct.blnMandatory = Convert.ToBoolean(argNode.InnerText, objCulture);
                                            }
                                            catch (FormatException)
                                            {
                                                fdtParamStruct.blnMandatory = Convert.ToBoolean(int.Parse(argNode.InnerText), objCulture);
                                            }
                                            break;

                                        case "m_ObjectType":
                                            fdtParamStruct.enmFdt098ParameterIDs = GetFdtParameterId(argNode.InnerText);
                                            break;

                                        case "m_private":
                                            try
                                            {
                                                fdtParamStruct.blnPrivate = Convert.ToBoolean(argNode.InnerText, objCulture);
                                            }
                                            catch (FormatException)
                                            {
                                                fdtParamStruct.blnPrivate = Convert.ToBoolean(int.Parse(argNode.InnerText), objCulture);
                                            }                                            
                                            break;

                                        case "m_protected":
                                            try
                                            {
                                                fdtParamStruct.blnProtected = Convert.ToBoolean(argNode.InnerText, objCulture);
                                            }
                                            catch (FormatException)
                                            {
                                                fdtParamStruct.blnProtected = Convert.ToBoolean(int.Parse(argNode.InnerText), objCulture);
                                            }
                                            break;

                                        case "m_size":
                                            // Parsed like m_index, with the same uncaught
                                            // FormatException and OverflowException on bad text.
                                            fdtParamStruct.intSize = int.Parse(argNode.InnerText, objCulture);
                                            break;

                                        case "m_value":
                                            // Unlike module and channel values, this value is kept
                                            // as one untrimmed string, not split into tokens.
                                            fdtParamStruct.strValue = argNode.InnerText;
                                            break;

                                        case "Value_DataType":
                                            // Stores the data-type name chosen by the string
                                            // overload of GetApplicationIds. Example: 'VT_UI2'
                                            // gives 'unsigned'.
                                            fdtParamStruct.strDataType = GetApplicationIds(argNode.InnerText);
                                            break;
                                    }
                                }
                            }

                            // Elements that are neither Parameter nor FDTParameter never reach an
                            // Add, so they count in neither section.
                            objFdtNodeData.lstFdtParameter.Add(fdtParamStruct);
                        }
                    }
                }

                return (true);
            }
            catch (XmlException ex)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, ex.Message + "\n" + ex.Source);
                return (false);
            }
        }

        /// <summary>
        /// Parse the channel node and populates all the values.
        /// </summary>
        /// <returns>True/False.</returns>
        private bool ParseChannels()
        {
            try
            {
                // Follows the same rules as ParseModules: the first CHANNELS element is used, each
                // element child becomes one Channel, and its values come from m_value.
                XmlNode channelNode = objXMLdoc.SelectSingleNode("//SVD:CHANNELS", objXmlNamespaceManager);

                if (channelNode == null)
                {
                    // REPORT DEBUG ERROR
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to find the Channels section in the SVD-XML file"); 
                    return (false);
                }

                // take all available channel nodes from the XML file
                foreach (XmlNode chaNode in channelNode.ChildNodes)
                {
                    if (chaNode.NodeType == XmlNodeType.Element)
                    {
                        Channel channel = new Channel();
                        // A missing Identifier attribute throws NullReferenceException out of this
                        // method, as in ParseModules.
                        channel.strIdentifier = chaNode.Attributes["Identifier"].Value; // Get the Identifier
                                               
                        foreach (XmlNode argNode in chaNode.ChildNodes)
                        {
                            if (argNode.NodeType == XmlNodeType.Element && argNode.Name.Equals("m_value"))
                            {
                                string[] items = argNode.InnerText.Trim().Split(new char[] { ' ' },
                                    StringSplitOptions.RemoveEmptyEntries);

                                channel.strArrValues = items;
                            }
                        }

                        objFdtNodeData.lstChannel.Add(channel);
                    }
                }
                return (true);
            }
            catch (XmlException ex)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, ex.Message + "\n" + ex.Source);
                return (false);
            }
        }

        /// <summary>
        /// Parse the view node and populates all the values. 
        /// </summary>
        /// <returns>True/False.</returns>
        private bool ParseViews()
        {
            try
            {
                // Views are the first section parsed, so a missing VIEWS element stops ParseFDTXML
                // before any other list is filled.
                XmlNode viewNode = objXMLdoc.SelectSingleNode("//SVD:VIEWS", objXmlNamespaceManager);

                if (viewNode == null)
                {
                    // REPORT DEBUG ERROR
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to find the View section in the SVD-XML file"); 
                    return (false);
                }

                // take all available view nodes from the XML file
                foreach (XmlNode structNode in viewNode.ChildNodes)
                {
                    if (structNode.NodeType == XmlNodeType.Element)
                    {
                        View omuView_Struct = new View();
                        omuView_Struct.strIdentifier = structNode.Attributes["Identifier"].Value; // Get the Identifier
                                               
                        // Parse the Variable Declaration Nodes
                        foreach (XmlNode argNode in structNode.ChildNodes)
                        {
                            // No NodeType test is needed here. Text, whitespace, comment and CDATA
                            // nodes have names starting with '#', so they never equal Access or
                            // FDTApplicationIDs.
                            if (argNode.Name.Equals("Access"))
                            {
                                // Access text is stored raw; with no Access child, strAccess keeps
                                // the View default.
                                omuView_Struct.strAccess = argNode.InnerText;
                            }
                            else if (argNode.Name.Equals("FDTApplicationIDs"))
                            {
                                // The view is passed by ref so the flags OR'd into it are in
                                // omuView_Struct when it is added below.
                                GetApplicationIds(ref omuView_Struct, argNode.InnerText);
                            }
                        }
                        objFdtNodeData.lstView.Add(omuView_Struct);
                    }
                            
                }

                return (true);
            }
            catch (XmlException ex)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, ex.Message + "\n" + ex.Source);
                return (false);
            }
        }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Gets the Applications Ids for the given string.
        /// </summary>
        /// <param name="omuView_Struct">FdtView to be updated.</param>
        /// <param name="sData">Application Id.</param>
        private static void GetApplicationIds(ref View omuView_Struct, string sData)
        {
            // The text is trimmed and split on spaces, and each token is mapped and OR'd into the
            // view's existing flags. Example: 'FDT_DIAGNOSIS FDT_OBSERVE' adds FDT_DIAGNOSIS |
            // FDT_OBSERVE. A second FDTApplicationIDs child adds to the first rather than
            // replacing it.
            string[] items = sData.Trim().Split(new char[] { ' ' },
                            StringSplitOptions.RemoveEmptyEntries);    
                    
            foreach (string item in items)
            {
                // An unknown token maps to FDT_MAIN_OPERATION, so it still sets that flag rather
                // than being dropped.
                omuView_Struct.enmFdtApplicationIDs |= GetFdtApplicationId(item);     
            }
        }

        /// <summary>
        /// Gets the data type for given string.
        /// </summary>        
        /// <param name="sVarType">Variant Data type.</param>
        /// <returns>Data type.</returns>
        private string GetApplicationIds(string sVarType)
        {
            // Exact, case-sensitive match on the whole text with no trimming, so ' VT_BOOL' or
            // 'vt_bool' fall to the default. VT_I1, VT_I2 and VT_I4 all give 'int', and the three
            // VT_UI types all give 'unsigned', so the width is not kept.
            switch (sVarType)
            {
                //Boolean 
                case "VT_BOOL":
                    return "byte";

                //String
                case "VT_BSTR":                
                    return "binary";

                //Integer/Short
                case "VT_I1":
                case "VT_I2":
                case "VT_I4":                
                    return "int";                

                //Unsigned Integer/Unsigned Short
                case "VT_UI1":
                case "VT_UI2":
                case "VT_UI4":                
                    return "unsigned";                
                    
                //any types other than above
                default:                    
                    // Every other token gives 'hexString'.
                    return "hexString";                
            }
        }        

        /// <summary>
        /// Gets the Fdt Application Ids.
        /// </summary>
        /// <param name="sApplicationId">Application Id.</param>
        /// <returns>Fdt AppId</returns>
        private static FdtApplicationIDs GetFdtApplicationId(string sApplicationId)
        {
            // Each case maps a token without underscores between words to the enum member that has
            // them, for example FDT_ONLINECOMPARE to FDT_ONLINE_COMPARE. Matching is exact and
            // case-sensitive.
            switch (sApplicationId)
            {
                case "FDT_ADJUSTSETVALUE":
                    return FdtApplicationIDs.FDT_ADJUST_SETVALUE;
                
                case "FDT_ASSETMANAGEMENT":
                    return FdtApplicationIDs.FDT_ASSET_MANAGEMENT;
                
                case "FDT_AUDITTRAIL":
                    return FdtApplicationIDs.FDT_AUDIT_TRAIL;
                
                case "FDT_CALIBRATION":
                    return FdtApplicationIDs.FDT_CALIBRATION;
                
                case "FDT_CONFIGURATION":
                    return FdtApplicationIDs.FDT_CONFIGURATION;                
                
                case "FDT_DIAGNOSIS":
                    return FdtApplicationIDs.FDT_DIAGNOSIS;
                
                case "FDT_FORCE":
                    return FdtApplicationIDs.FDT_FORCE;
                
                case "FDT_IDENTIFY":
                    return FdtApplicationIDs.FDT_IDENTIFY;
                
                case "FDT_MAINOPERATION":
                    return FdtApplicationIDs.FDT_MAIN_OPERATION;
                
                case "FDT_MANAGEMENT":
                    return FdtApplicationIDs.FDT_MANAGEMENT;
                
                case "FDT_NETWORKMANAGEMENT":
                    return FdtApplicationIDs.FDT_NETWORK_MANAGEMENT;
                
                case "FDT_OBSERVE":
                    return FdtApplicationIDs.FDT_OBSERVE;
                
                case "FDT_OFFLINECOMPARE":
                    return FdtApplicationIDs.FDT_OFFLINE_COMPARE;
                
                case "FDT_OFFLINEPARAMETERIZE":
                    return FdtApplicationIDs.FDT_OFFLINE_PARAMETERIZE;
                
                case "FDT_ONLINECOMPARE":
                    return FdtApplicationIDs.FDT_ONLINE_COMPARE;
                
                case "FDT_ONLINEPARAMETERIZE":
                    return FdtApplicationIDs.FDT_ONLINE_PARAMETERIZE;
                
                // Unknown tokens fall back to FDT_MAIN_OPERATION, the same value FDT_MAINOPERATION
                // gives, so the two cannot be told apart afterwards.
                default:
                    return FdtApplicationIDs.FDT_MAIN_OPERATION;                
            }
        }

        /// <summary>
        /// Gets the FDT parameter type.
        /// </summary>
        /// <param name="sParameterId">Parameter Id.</param>
        /// <returns>Parameter type enumeration.</returns>
        private static Fdt098ParameterIDs GetFdtParameterId(string sParameterId)
        {
            // Token names match the enum member names one to one. Matching is exact and
            // case-sensitive, and the InnerText passed in is not trimmed.
            switch (sParameterId)
            {
                case "FDT_INVALID_BIT": 
                    return Fdt098ParameterIDs.FDT_INVALID_BIT;
                
                case "FDT_INVALID_BIT_INV": 
                    return Fdt098ParameterIDs.FDT_INVALID_BIT_INV;
                
                case "FDT_SIMULATION_BIT": 
                    return Fdt098ParameterIDs.FDT_SIMULATION_BIT;
                
                case "FDT_SIMULATION_BIT_INV": 
                    return Fdt098ParameterIDs.FDT_SIMULATION_BIT_INV;
                
                case "FDT_SUV_BIT": 
                    return Fdt098ParameterIDs.FDT_SUV_BIT;
                
                case "FDT_SUV_BIT_INV": 
                    return Fdt098ParameterIDs.FDT_SUV_BIT_INV;
                
                case "FDT_SI_FLAG": 
                    return Fdt098ParameterIDs.FDT_SI_FLAG;
                
                case "FDT_STATION_TYPE": 
                    return Fdt098ParameterIDs.FDT_STATION_TYPE;
                
                case "FDT_STATION_STATUS": 
                    return Fdt098ParameterIDs.FDT_STATION_STATUS;
                
                case "FDT_WATCHDOG": 
                    return Fdt098ParameterIDs.FDT_WATCHDOG;
                
                case "FDT_MIN_TSDR": 
                    return Fdt098ParameterIDs.FDT_MIN_TSDR;
                
                case "FDT_MAX_TSDR": 
                    return Fdt098ParameterIDs.FDT_MAX_TSDR;
                
                case "FDT_GROUP_IDENT": 
                    return Fdt098ParameterIDs.FDT_GROUP_IDENT;
                
                case "FDT_USER_PRM_DATA": 
                    return Fdt098ParameterIDs.FDT_USER_PRM_DATA;
                                
                case "FDT_INPUTS_NUMBER": 
                    return Fdt098ParameterIDs.FDT_INPUTS_NUMBER;
                
                case "FDT_INPUTS_OFFSET": 
                    return Fdt098ParameterIDs.FDT_INPUTS_OFFSET;
                
                case "FDT_OUTPUTS_NUMBER": 
                    return Fdt098ParameterIDs.FDT_OUTPUTS_NUMBER;
                
                case "FDT_OUTPUTS_OFFSET": 
                    return Fdt098ParameterIDs.FDT_OUTPUTS_OFFSET;
                
                case "FDT_SLAVE_USER_DATA": 
                    return Fdt098ParameterIDs.FDT_SLAVE_USER_DATA;
                
                case "FDT_IDENT_NUMBER": 
                    return Fdt098ParameterIDs.FDT_IDENT_NUMBER;
                
                case "FDT_STATION_ADDRESS": 
                    return Fdt098ParameterIDs.FDT_STATION_ADDRESS;
                
                case "FDT_BAUDRATE": 
                    return Fdt098ParameterIDs.FDT_BAUDRATE;
                
                case "FDT_TSL": 
                    return Fdt098ParameterIDs.FDT_TSL;
                
                case "FDT_TQUI": 
                    return Fdt098ParameterIDs.FDT_TQUI;
                
                case "FDT_TSET": 
                    return Fdt098ParameterIDs.FDT_TSET;
                
                case "FDT_TTR": 
                    return Fdt098ParameterIDs.FDT_TTR;
                
                case "FDT_DELTA_TTR": 
                    return Fdt098ParameterIDs.FDT_DELTA_TTR;
                
                case "FDT_WDRATIO": 
                    return Fdt098ParameterIDs.FDT_WDRATIO;
                
                case "FDT_GAP_UPDATE": 
                    return Fdt098ParameterIDs.FDT_GAP_UPDATE;
                
                case "FDT_HSA": 
                    return Fdt098ParameterIDs.FDT_HSA;
                
                case "FDT_MAX_RETRY_LIMIT": 
                    return Fdt098ParameterIDs.FDT_MAX_RETRY_LIMIT;
                
                case "FDT_ERROR_ACTION_FLAG": 
                    return Fdt098ParameterIDs.FDT_ERROR_ACTION_FLAG;
                
                case "FDT_MIN_SLAVE_INTERVAL": 
                    return Fdt098ParameterIDs.FDT_MIN_SLAVE_INTERVAL;
                
                case "FDT_POLL_TIMEOUT": 
                    return Fdt098ParameterIDs.FDT_POLL_TIMEOUT;
                
                case "FDT_DATA_CONTROL_TIME": 
                    return Fdt098ParameterIDs.FDT_DATA_CONTROL_TIME;
                
                case "FDT_MASTER_CLASS2_NAME": 
                    return Fdt098ParameterIDs.FDT_MASTER_CLASS2_NAME;
                
                case "FDT_MASTER_USER_DATA": 
                    return Fdt098ParameterIDs.FDT_MASTER_USER_DATA;
                
                case "FDT_MODULE_ID": 
                    return Fdt098ParameterIDs.FDT_MODULE_ID;
                
                case "FDT_MODULE_REF": 
                    return Fdt098ParameterIDs.FDT_MODULE_REF;
                
                case "FDT_MODULE_TYPE_NAME": 
                    return Fdt098ParameterIDs.FDT_MODULE_TYPE_NAME;
                
                case "FDT_MODULE_CFG_DATA": 
                    return Fdt098ParameterIDs.FDT_MODULE_CFG_DATA;
                
                case "FDT_MODULE_SLOT": 
                    return Fdt098ParameterIDs.FDT_MODULE_SLOT;
                
                case "FDT_INPUT_SIGNAL": 
                    return Fdt098ParameterIDs.FDT_INPUT_SIGNAL;
                
                case "FDT_OUTPUT_SIGNAL": 
                    return Fdt098ParameterIDs.FDT_OUTPUT_SIGNAL;
                
                case "FDT_PARAMETER": 
                    return Fdt098ParameterIDs.FDT_PARAMETER;
                
                case "FDT_CHANNELNUMBER": 
                    return Fdt098ParameterIDs.FDT_CHANNELNUMBER;

                // Unknown text and FDT_INVALID_BIT both yield FDT_INVALID_BIT, so the result alone
                // cannot tell them apart.
                default:
                    return Fdt098ParameterIDs.FDT_INVALID_BIT;
            }

        }

        #endregion
    }
}
