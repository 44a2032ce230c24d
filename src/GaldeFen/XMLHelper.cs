/*
 * Builds and reads the XML documents used for audit-trail events, state transitions, function
 * menus, documentation, diagnosis results and item lists of parameter values. Most builders start
 * from Create_XMLDom_Fdt, which makes a fresh document with an xml processing instruction and an
 * FDT root, and then call Set_XmlNameSpace to declare the schema references on that root before
 * appending content. The item-list readers and writer look up each item in a master document of
 * DtmItemInfo entries, matched by fdt:id when reading and by fdt:name when writing. Values move
 * between typed data elements and strings through the paired mappings in Fetch_DataType and
 * Fetch_DataValue. Most failures are reported through the shared Debugging trace and a false, null
 * or empty result, and the one shared helper is reached through Instance.
 */
namespace GaldeFen
{
    using DRAVEVIO.DTM500.Library;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Schema;

    /// <summary>
    /// Singleton helper; the private constructor means callers must go through Instance, so the
    /// trace flag below is shared by every caller in the process.
    /// </summary>
    public sealed class XMLHelper
    {
        /// <summary>
        /// Cleared by XML_Trace the first time the trace folder is missing and never set again, so
        /// creating the folder later has no effect until a new instance exists.
        /// </summary>
        private bool blnXmlTracePossible = true;
        private static XMLHelper objXMLHelper;
        /// <summary>
        /// Shared trace and utility objects, fetched once when the singleton is built.
        /// </summary>
        private Debugging objDebugging = Debugging.GetInstance;
        private Publics objPublics = Publics.Instance;

        private XMLHelper()
        {
        }

        /// <summary>
        /// Maps true to "1" and false to "0", the flag format used by the Status attributes in
        /// Create_FunctionStatus_XmlElement.
        /// </summary>
        internal string Convert_Boolean_to_Status(bool BoolValue)
        {
            if (BoolValue)
            {
                return "1";
            }
            return "0";
        }

        /// <summary>
        /// Inverse of Convert_Boolean_to_Status: "1" gives true and "0" gives false. Null or any
        /// other text, such as "true" or " 1", is traced and also gives false, so a false result
        /// does not tell a valid "0" apart from bad input.
        /// </summary>
        internal bool Convert_Status_to_Boolean(string Status)
        {
            string str;
            if (((str = Status) != null) && ((str == "1") || (str == "0")))
            {
                return (Status == "1");
            }
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "XML bool needs to be '1'/'0' ");
            return false;
        }

        /// <summary>
        /// Builds the shared skeleton for every audit-trail document: FDT root, default namespace
        /// set to the audit-trail schema, fdt prefix declared, and one AuditTrailEvent child whose
        /// descriptor attribute is placed in the data-types namespace. The event element is created
        /// without a namespace, which is why the builders below can find it with an unprefixed
        /// XPath.
        /// </summary>
        internal XmlDocument Create_AuditTrail_BaseXml(string EventDescription)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = null;
            this.Create_XMLDom_Fdt(ref doc, ref root);
            this.Set_XmlNameSpace(ref root, "", "x-schema:DTMAuditTrailSchema.xml");
            this.Set_XmlNameSpace(ref root, "fdt", "x-schema:FDTDataTypesSchema.xml");
            new XmlNamespaceManager(doc.NameTable).AddNamespace("audittrail", "x-schema:DTMAuditTrailSchema.xml");
            new XmlNamespaceManager(doc.NameTable).AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            XmlElement element = doc.CreateElement("AuditTrailEvent");
            element.SetAttribute("descriptor", "x-schema:FDTDataTypesSchema.xml", EventDescription);
            root.AppendChild(element);
            return doc;
        }

        /// <summary>
        /// Adds an AuditTrailDeviceStatusEvent carrying the status flag under the event element
        /// made by Create_AuditTrail_BaseXml.
        /// </summary>
        internal XmlDocument Create_AuditTrail_DeviceStatusEventXml(string EventDescription, string DeviceStatus)
        {
            XmlDocument doc = this.Create_AuditTrail_BaseXml(EventDescription);
            XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
            manager.AddNamespace("audittrail", "x-schema:DTMAuditTrailSchema.xml");
            manager.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            // The query has no prefix, so under XPath rules it matches only no-namespace elements,
            // which is how the base builder created AuditTrailEvent.
            XmlElement element = (XmlElement) doc.SelectSingleNode("//AuditTrailEvent", manager);
            if (element != null)
            {
                XmlElement statusEvent = doc.CreateElement("AuditTrailDeviceStatusEvent");
                statusEvent.SetAttribute("statusFlag", "x-schema:FDTDataTypesSchema.xml", DeviceStatus);
                element.AppendChild(statusEvent);
                return doc;
            }
            // Reached only if the event element was not found; the bare base document is still
            // returned, so callers cannot tell this case from success by the return value.
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Error creating Audit Trail xml document");
            return doc;
        }

        /// <summary>
        /// Same pattern as the device-status builder, but the child is an AuditTrailFunctionEvent
        /// whose display attribute names the function.
        /// </summary>
        internal XmlDocument Create_AuditTrail_FunctionEventXml(string EventDescription, string FunctionDisplayName)
        {
            XmlDocument doc = this.Create_AuditTrail_BaseXml(EventDescription);
            XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
            manager.AddNamespace("audittrail", "x-schema:DTMAuditTrailSchema.xml");
            manager.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            XmlElement element = (XmlElement) doc.SelectSingleNode("//AuditTrailEvent", manager);
            if (element != null)
            {
                XmlElement functionEvent = doc.CreateElement("AuditTrailFunctionEvent");
                functionEvent.SetAttribute("display", "x-schema:FDTDataTypesSchema.xml", FunctionDisplayName);
                element.AppendChild(functionEvent);
                return doc;
            }
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Error creating Audit Trail xml document");
            return doc;
        }

        /// <summary>
        /// Records a parameter change as AuditTrailVariableEvent with ChangedFrom and ChangedTo
        /// children, each holding an AuditTrailVariable with the display value. The document is
        /// returned through the ref argument, which is replaced even when false is returned; the
        /// event description is fixed to "Parameter Update".
        /// </summary>
        internal bool Create_AuditTrail_VariableEventXml(ref XmlDocument AuditTrailXmlDoc, string VariableName, string OldValue, string NewValue)
        {
            AuditTrailXmlDoc = this.Create_AuditTrail_BaseXml("Parameter Update");
            XmlNamespaceManager manager = new XmlNamespaceManager(AuditTrailXmlDoc.NameTable);
            manager.AddNamespace("audittrail", "x-schema:DTMAuditTrailSchema.xml");
            manager.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            XmlElement element = (XmlElement) AuditTrailXmlDoc.SelectSingleNode("//AuditTrailEvent", manager);
            if (element != null)
            {
                XmlElement variableEvent = AuditTrailXmlDoc.CreateElement("AuditTrailVariableEvent");
                XmlElement changedFrom = AuditTrailXmlDoc.CreateElement("ChangedFrom");
                XmlElement oldVariable = AuditTrailXmlDoc.CreateElement("AuditTrailVariable");
                variableEvent.SetAttribute("name", "x-schema:FDTDataTypesSchema.xml", VariableName);
                // new char[1] holds a single '\0', so TrimEnd strips trailing NUL characters only;
                // for example "12.5\0\0" becomes "12.5". OldValue and NewValue must not be null.
                oldVariable.SetAttribute("display", "x-schema:FDTDataTypesSchema.xml", OldValue.TrimEnd(new char[1]));
                changedFrom.AppendChild(oldVariable);
                variableEvent.AppendChild(changedFrom);
                XmlElement changedTo = AuditTrailXmlDoc.CreateElement("ChangedTo");
                XmlElement newVariable = AuditTrailXmlDoc.CreateElement("AuditTrailVariable");
                newVariable.SetAttribute("display", "x-schema:FDTDataTypesSchema.xml", NewValue.TrimEnd(new char[1]));
                changedTo.AppendChild(newVariable);
                variableEvent.AppendChild(changedTo);
                element.AppendChild(variableEvent);
                return true;
            }
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Error creating Audit Trail xml document");
            return false;
        }

        /// <summary>
        /// Fills the DocumentVariables element of a documentation document with one
        /// DocumentVariable per child of the required-XML root, then writes a trace copy. The
        /// passed document is changed in place and also returned. Malformed required XML makes
        /// LoadXml throw XmlException, which is caught and turns the result into null.
        /// </summary>
        internal XmlDocument Create_DTMDocumentationXml(XmlDocument DocumentationXml, string RequiredXMLforfunctionId, string XslforfunctionId)
        {
            try
            {
                XmlElement fdtElement;
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(DocumentationXml.NameTable);
                nsmgr.AddNamespace("dtmDocumentation", "x-schema:DTMDocumentationSchema.xml");
                nsmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                nsmgr.AddNamespace("dtminfo", "x-schema:DTMInformationSchema.xml");
                if ((fdtElement = (XmlElement) DocumentationXml.SelectSingleNode("//dtmDocumentation:FDT", nsmgr)) != null)
                {
                    string xpath = "//dtmDocumentation:DocumentVariables";
                    // The query begins with //, so although it is called on the FDT element it
                    // searches the whole document, not only that element's descendants.
                    XmlNode documentVariables = fdtElement.SelectSingleNode(xpath, nsmgr);
                    if (documentVariables != null)
                    {
                        XmlDocument requiredXmlDoc = new XmlDocument();
                        requiredXmlDoc.LoadXml(RequiredXMLforfunctionId);
                        XmlNodeList childNodes = requiredXmlDoc.DocumentElement.ChildNodes;
                        if (childNodes != null)
                        {
                            foreach (XmlNode childNode in childNodes)
                            {
                                // Comments in the required XML are skipped; every other child node
                                // becomes a variable. For example, a required root containing
                                // <Tag>TT101</Tag> gives DocumentVariable name="Tag"
                                // display="TT101".
                                if (childNode.NodeType != XmlNodeType.Comment)
                                {
                                    // Created with an empty prefix in the documentation-schema
                                    // namespace, while name and display go into the data-types
                                    // namespace.
                                    XmlElement documentVariable = DocumentationXml.CreateElement("", "DocumentVariable", "x-schema:DTMDocumentationSchema.xml");
                                    documentVariable.SetAttributeNode("name", "x-schema:FDTDataTypesSchema.xml").Value = childNode.LocalName;
                                    documentVariable.SetAttributeNode("display", "x-schema:FDTDataTypesSchema.xml").Value = childNode.InnerText;
                                    documentVariables.AppendChild(documentVariable);
                                }
                            }
                        }
                    }
                }
                else
                {
                    this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "FDT Element is missing");
                }
                // Traced whether or not the FDT element was found, so a trace file also appears
                // for an unchanged document.
                this.XML_Trace(ref DocumentationXml, "DTMDocumentationXml");
                return DocumentationXml;
            }
            catch (XmlException exception)
            {
                this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, exception.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Builds a DtmStateTransition with PreviousState and CurrentState, each carrying the
        /// state-machine descriptor that Publics returns for the status. A CommunicationError
        /// element is added only when ConnectionError is non-empty; ConnectionError must not be
        /// null, because Equals is called on it.
        /// </summary>
        internal XmlDocument Create_DTMStateXml(DtmStatus CurrentStatus, DtmStatus PreviousStatus, string Tagname, string ConnectionError)
        {
            XmlDocument objXMLDoc = new XmlDocument();
            // The prefixes registered here are not used by any query in this method.
            XmlNamespaceManager manager = new XmlNamespaceManager(objXMLDoc.NameTable);
            manager.AddNamespace("dtmstate", "x-schema:DTMStateSchema.xml");
            manager.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            XmlElement objFdtRoot = null;
            this.Create_XMLDom_Fdt(ref objXMLDoc, ref objFdtRoot);
            this.Set_XmlNameSpace(ref objFdtRoot, "", "x-schema:DTMStateSchema.xml");
            this.Set_XmlNameSpace(ref objFdtRoot, "fdt", "x-schema:FDTDataTypesSchema.xml");
            XmlElement stateTransition = objXMLDoc.CreateElement("DtmStateTransition");
            XmlElement previousState = objXMLDoc.CreateElement("PreviousState");
            previousState.SetAttribute("dtmStateMachine", "x-schema:FDTDataTypesSchema.xml", this.objPublics.Fetch_Dtm_StateMachine_Descriptor(PreviousStatus));
            stateTransition.AppendChild(previousState);
            XmlElement currentState = objXMLDoc.CreateElement("CurrentState");
            currentState.SetAttribute("dtmStateMachine", "x-schema:FDTDataTypesSchema.xml", this.objPublics.Fetch_Dtm_StateMachine_Descriptor(CurrentStatus));
            stateTransition.AppendChild(currentState);
            if (!ConnectionError.Equals(""))
            {
                // Unlike the other children, this element gets the fdt prefix and data-types
                // namespace, and its attributes are left unqualified.
                XmlElement communicationError = objXMLDoc.CreateElement("fdt", "CommunicationError", "x-schema:FDTDataTypesSchema.xml");
                communicationError.SetAttribute("communicationError", "noConnection");
                communicationError.SetAttribute("tag", Tagname);
                communicationError.SetAttribute("descriptor", ConnectionError);
                stateTransition.AppendChild(communicationError);
            }
            objFdtRoot.AppendChild(stateTransition);
            return objXMLDoc;
        }

        /// <summary>
        /// Creates a Status element but does not append it; the caller must attach
        /// objXmlElementStatus. hidden is the inverse of bVisible, and separator and toggle are
        /// always "0". For example, visible, disabled and unchecked gives checked="0" enabled="0"
        /// hidden="0".
        /// </summary>
        internal void Create_FunctionStatus_XmlElement(bool bVisible, bool bEnabled, bool bChecked, ref XmlDocument objXMLDoc, ref XmlElement objXmlElementStatus)
        {
            objXmlElementStatus = objXMLDoc.CreateElement("Status");
            objXmlElementStatus.SetAttribute("checked", this.Convert_Boolean_to_Status(bChecked));
            objXmlElementStatus.SetAttribute("enabled", this.Convert_Boolean_to_Status(bEnabled));
            objXmlElementStatus.SetAttribute("hidden", this.Convert_Boolean_to_Status(!bVisible));
            objXmlElementStatus.SetAttribute("separator", "0");
            objXmlElementStatus.SetAttribute("toggle", "0");
        }

        /// <summary>
        /// Produces a functions document with a single placeholder Functions element whose label,
        /// name and help are "-". It also declares the appId prefix, which the other builders do
        /// not.
        /// </summary>
        internal XmlDocument Create_EmtpyFunctionXml()
        {
            XmlDocument objXMLDoc = null;
            XmlElement objFdtRoot = null;
            XmlElement functions = null;
            this.Create_XMLDom_Fdt(ref objXMLDoc, ref objFdtRoot);
            this.Set_XmlNameSpace(ref objFdtRoot, "", "x-schema:DTMFunctionsSchema.xml");
            this.Set_XmlNameSpace(ref objFdtRoot, "fdt", "x-schema:FDTDataTypesSchema.xml");
            this.Set_XmlNameSpace(ref objFdtRoot, "appId", "x-schema:FDTApplicationIdSchema.xml");
            functions = objXMLDoc.CreateElement("Functions");
            functions.SetAttribute("label", "-");
            functions.SetAttribute("name", "x-schema:FDTDataTypesSchema.xml", "-");
            functions.SetAttribute("help", "-");
            objFdtRoot.AppendChild(functions);
            return objXMLDoc;
        }

        /// <summary>
        /// Always replaces whatever document was passed with a new one. The processing instruction
        /// is appended before the FDT root so it comes first in the serialized output, and
        /// objFdtRoot is returned for the caller to hang content on.
        /// </summary>
        internal void Create_XMLDom_Fdt(ref XmlDocument objXMLDoc, ref XmlElement objFdtRoot)
        {
            objXMLDoc = new XmlDocument();
            if (objXMLDoc != null)
            {
                this.Add_XmlProcessingInstructions(ref objXMLDoc);
                objFdtRoot = objXMLDoc.CreateElement("FDT");
                objXMLDoc.AppendChild(objFdtRoot);
            }
        }

        /// <summary>
        /// Trims and wraps the value in double quotes for use as an XPath string literal. For
        /// example, " TT101 " becomes "TT101" with quotes. A value that itself holds a double quote
        /// would end the literal early, so callers must not pass one.
        /// </summary>
        internal string Fetch_in_DoubleQuotes(string InputValue)
        {
            return ("\"" + InputValue.Trim() + "\"");
        }

        /// <summary>
        /// Wraps without trimming, unlike Fetch_in_DoubleQuotes.
        /// </summary>
        internal string Fetch_in_SingleQuotes(string InputValue)
        {
            return ("'" + InputValue + "'");
        }

        /// <summary>
        /// The query carries the dtmpara prefix, so it only resolves with a namespace manager that
        /// registers dtmpara, as Copy_XmlAttribute and Set_XmlAttribute do.
        /// </summary>
        internal string Fetch_QueryforModule()
        {
            return "//dtmpara:Module";
        }

        /// <summary>
        /// Returns the attribute value by qualified name, or "" after a trace when it is absent.
        /// Because an existing empty attribute also yields "", callers cannot tell missing from
        /// empty. objXmlNode must not be null.
        /// </summary>
        internal string Fetch_XmlAttributeValue(XmlElement objXmlNode, string AttributeName)
        {
            XmlAttribute attribute = null;
            if (objXmlNode.HasAttribute(AttributeName))
            {
                attribute = objXmlNode.GetAttributeNode(AttributeName);
            }
            if (attribute != null)
            {
                return attribute.Value;
            }
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Missing XML Attribute :" + AttributeName);
            return "";
        }

        /// <summary>
        /// Writes the exception details to the trace. An empty FileName selects the generic "Parser
        /// error!" header, which is the form Load_XmlDoc uses.
        /// </summary>
        internal void Handle_XMLException(string FileName, ref XmlException Excep)
        {
            if (FileName != "")
            {
                this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Invalid XML file :" + FileName);
            }
            else
            {
                this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Parser error!");
            }
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Message      : " + Excep.Message);
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Source text  : " + Excep.SourceUri);
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Error   : " + Excep.ToString());
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Line number  : " + Excep.LineNumber);
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "File position: " + Excep.LinePosition);
            // Excerpt window: start at 60 characters before the reported position, clamp to at
            // least 1, and take up to 120 characters from the SourceUri string. For example,
            // position 100 on a 150-character string gives start 40 and length min(120, 110) =
            // 110; position 30 clamps to start 1.
            if (Excep.LinePosition != 0)
            {
                string sourceUri = Excep.SourceUri;
                if (!sourceUri.Equals(""))
                {
                    int startIndex = Excep.LinePosition - 60;
                    if (startIndex < 1)
                    {
                        startIndex = 1;
                    }
                    // Skips the excerpt when the start lies at or past the end of the string, so
                    // Substring is never handed a start beyond its length.
                    if (startIndex < sourceUri.Length)
                    {
                        this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Text part: " + sourceUri.Substring(startIndex, Math.Min(120, sourceUri.Length - startIndex)));
                    }
                }
            }
        }

        /// <summary>
        /// Appends one fdt:EnumeratorEntry per status entry with a non-empty name, copying index,
        /// name and description. If no entry qualifies, including an empty array, the ref element
        /// is set to null, which tells the caller to leave the StatusInformation container out.
        /// StatusInfo must not be null.
        /// </summary>
        private void Add_StatusInformation_ChildNodes(ref XmlDocument XmlDoc, ref XmlElement XmlElemStatusInfo, StatusInformation[] StatusInfo)
        {
            bool hasEntries = false;
            int index = StatusInfo.GetLowerBound(0);
            while (index <= StatusInfo.GetUpperBound(0))
            {
                if (!string.IsNullOrEmpty(StatusInfo[index].name))
                {
                    XmlElement enumeratorEntry;
                    hasEntries = true;
                    enumeratorEntry = XmlDoc.CreateElement("fdt:EnumeratorEntry", "x-schema:FDTDataTypesSchema.xml");
                    enumeratorEntry.SetAttribute("index", StatusInfo[index].index.ToString());
                    enumeratorEntry.SetAttribute("name", StatusInfo[index].name);
                    enumeratorEntry.SetAttribute("descriptor", StatusInfo[index].description);
                    XmlElemStatusInfo.AppendChild(enumeratorEntry);
                }
                index++;
            }
            if (!hasEntries)
            {
                XmlElemStatusInfo = null;
            }
        }

        /// <summary>
        /// The encoding text only labels the document; how it is written depends on the writer used
        /// when the document is saved.
        /// </summary>
        internal void Add_XmlProcessingInstructions(ref XmlDocument objXmlDoc)
        {
            XmlNode instruction = objXmlDoc.CreateProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
            objXmlDoc.AppendChild(instruction);
        }

        /// <summary>
        /// Copies one attribute from an element in SourceXML to the matching element in TargetXML
        /// and returns whether both elements were found. The target is first searched with the
        /// dtmpara: prefix removed, for targets whose elements carry no namespace, and then with
        /// the original path. The source always uses the original path.
        /// </summary>
        internal bool Copy_XmlAttribute(ref XmlDocument SourceXML, ref XmlDocument TargetXML, string ElementPath, string AttributeName)
        {
            XmlElement sourceElement = null;
            XmlElement targetElement = null;
            string attributeValue;
            // For example, "//dtmpara:Module" becomes "//Module". Every "//dtmpara:" is replaced,
            // but steps written with a single slash keep their prefix.
            string targetPath = ElementPath.Replace("//dtmpara:", "//");
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(TargetXML.NameTable);
            nsmgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
            nsmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            XmlNamespaceManager sourceNsmgr = new XmlNamespaceManager(SourceXML.NameTable);
            sourceNsmgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
            sourceNsmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            targetElement = (XmlElement) TargetXML.SelectSingleNode(targetPath, nsmgr);
            if (targetElement == null)
            {
                targetPath = ElementPath;
                targetElement = (XmlElement) TargetXML.SelectSingleNode(targetPath, nsmgr);
            }
            sourceElement = (XmlElement) SourceXML.SelectSingleNode(ElementPath, sourceNsmgr);
            if ((sourceElement != null) && (targetElement != null))
            {
                // A missing source attribute still succeeds: Fetch_XmlAttributeValue returns "",
                // and the target attribute is set to that empty string.
                attributeValue = this.Fetch_XmlAttributeValue(sourceElement, AttributeName);
                targetElement.SetAttribute(AttributeName, attributeValue);
                return true;
            }
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Unable to copy attribute:" + AttributeName);
            if (sourceElement == null)
            {
                this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Missing Source " + ElementPath);
            }
            if (targetElement == null)
            {
                this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Missing Target " + ElementPath);
            }
            return false;
        }

        /// <summary>
        /// Builds a DtmDeviceStatus element with statusFlag "ok" only for DeviceStatusFlag.OK and
        /// "error" for any other flag, plus a StatusInformation child when any status entry has a
        /// name. The element is not appended to XmlDoc; the caller places it.
        /// </summary>
        internal System.Xml.XmlElement IDtmDiagnosis_GetDeviceStatus_Result(ref System.Xml.XmlDocument XmlDoc, DeviceStatusFlag statusflag, StatusInformation[] StatusInfo)
        {
            XmlElement deviceStatus = XmlDoc.CreateElement("DtmDeviceStatus");
            deviceStatus.SetAttribute("statusFlag", "x-schema:FDTDataTypesSchema.xml", (statusflag == DeviceStatusFlag.OK) ? "ok" : "error");
            XmlElement statusInformation = XmlDoc.CreateElement("fdt:StatusInformation", "x-schema:FDTDataTypesSchema.xml");
            this.Add_StatusInformation_ChildNodes(ref XmlDoc, ref statusInformation, StatusInfo);
            if (statusInformation != null)
            {
                deviceStatus.AppendChild(statusInformation);
            }
            return deviceStatus;
        }

        /// <summary>
        /// When Result is true, returns a CompareResult with statusFlag "equal" or "notEqual" and
        /// optional StatusInformation. Otherwise it returns a CommunicationError in the data-types
        /// namespace, tagged with the device tag. Unlike the device-status builder, statusFlag here
        /// is an unqualified attribute.
        /// </summary>
        internal XmlElement IDtmDiagnosis_OnlineCompare_Result(ref XmlDocument XmlDoc, bool Result, DatasetComparisonStatusFlag statusflag, StatusInformation[] StatusInfo, string Tagname)
        {
            if (Result)
            {
                XmlElement compareResult = XmlDoc.CreateElement("CompareResult");
                compareResult.SetAttribute("statusFlag", (statusflag == DatasetComparisonStatusFlag.equal) ? "equal" : "notEqual");
                XmlElement statusInformation = XmlDoc.CreateElement("fdt:StatusInformation", "x-schema:FDTDataTypesSchema.xml");
                this.Add_StatusInformation_ChildNodes(ref XmlDoc, ref statusInformation, StatusInfo);
                if (statusInformation != null)
                {
                    compareResult.AppendChild(statusInformation);
                }
                return compareResult;
            }
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineDiagnosis.Compare : fdt:CommunicationError(No Connection to Device/Previous Upload failed). ");
            XmlElement communicationError = XmlDoc.CreateElement("CommunicationError", "x-schema:FDTDataTypesSchema.xml");
            communicationError.SetAttribute("communicationError", "noConnection");
            communicationError.SetAttribute("tag", Tagname);
            return communicationError;
        }

        /// <summary>
        /// Sets DataXmlElement to a new typed data element holding Value, or to an
        /// ItemErrorDescription when either Error or Description is non-empty. Both must be
        /// non-null. For example, "hexString" with value "0A1B" gives StringData string="0A1B". The
        /// element is not appended; Write_Dataset_to_DTMItemListXml places it under Variant or
        /// ItemError.
        /// </summary>
        internal void Fetch_DataType(ref XmlDocument XmlDoc, ref XmlElement DataXmlElement, string DataType, string Value, string Error, string Description)
        {
            if (Error.Equals("") && Description.Equals(""))
            {
                switch (DataType)
                {
                    case "ascii":
                    case "packedAscii":
                    case "password":
                    case "bitString":
                    case "hexString":
                        DataXmlElement = XmlDoc.CreateElement("StringData", "x-schema:FDTDataTypesSchema.xml");
                        DataXmlElement.SetAttribute("string", Value);
                        break;
                    case "float":
                    case "double":
                    case "int":
                    case "unsigned":
                    case "index":
                    case "byte":
                        DataXmlElement = XmlDoc.CreateElement("NumberData", "x-schema:FDTDataTypesSchema.xml");
                        DataXmlElement.SetAttribute("number", Value);
                        break;
                    case "date":
                    case "time":
                    case "dateAndTime":
                    case "duration":
                        DataXmlElement = XmlDoc.CreateElement("TimeData", "x-schema:FDTDataTypesSchema.xml");
                        DataXmlElement.SetAttribute("time", Value);
                        break;
                    case "binary":
                    case "dtmSpecific":
                        DataXmlElement = XmlDoc.CreateElement("BinaryVariable", "x-schema:FDTDataTypesSchema.xml");
                        DataXmlElement.SetAttribute("binData", Value);
                        break;
                    // Unrecognised data types are written as NumberData, matching the default in
                    // Fetch_DataValue, so a round trip keeps the value.
                    default:
                        DataXmlElement = XmlDoc.CreateElement("NumberData", "x-schema:FDTDataTypesSchema.xml");
                        DataXmlElement.SetAttribute("number", Value);
                        break;
                }
            }
            else
            {
                DataXmlElement = XmlDoc.CreateElement("ItemErrorDescription");
                DataXmlElement.SetAttribute("itemErrorDescription", Error);
                DataXmlElement.SetAttribute("descriptor", "x-schema:FDTDataTypesSchema.xml", Description);
            }
        }

        /// <summary>
        /// Reverse of Fetch_DataType: reads the value attribute from the first child of a Variant,
        /// choosing the attribute by the same type groups. The first child must be an element, or
        /// the cast fails, and GetAttribute returns "" if the expected attribute is absent.
        /// </summary>
        internal string Fetch_DataValue(ref XmlElement FdtVariantXmlElement, string DataType)
        {
            XmlElement element = null;
            element = (XmlElement) FdtVariantXmlElement.FirstChild;
            switch (DataType)
            {
                case "ascii":
                case "packedAscii":
                case "password":
                case "bitString":
                case "hexString":
                    return element.GetAttribute("string");
                case "float":
                case "double":
                case "int":
                case "unsigned":
                case "index":
                case "byte":
                    return element.GetAttribute("number");
                case "date":
                case "time":
                case "dateAndTime":
                case "duration":
                    return element.GetAttribute("time");
                case "binary":
                case "dtmSpecific":
                    return element.GetAttribute("binData");
                default:
                    return element.GetAttribute("number");
            }
        }

        /// <summary>
        /// Fills arrDataset with the parameter names of the selected items, resolving each
        /// DtmItemSelection's fdt:id against the DtmItemInfo entries in SingleAccessXmlDoc. Only
        /// Parameter is set. It returns false on the first id with no info entry, leaving the array
        /// partly filled.
        /// </summary>
        internal bool Fetch_Dataset_from_DTMItemSelectionListXml(XmlDocument SingleAccessXmlDoc, XmlDocument SelectionListXmlDoc, ref DatasetItem[] arrDataset)
        {
            string xpath = "//fdt:DtmItemSelectionList";
            XmlNamespaceManager manager = new XmlNamespaceManager(SelectionListXmlDoc.NameTable);
            manager.AddNamespace("itemlist", "x-schema:DTMItemListSchema.xml");
            manager.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            XmlElement selectionList = (XmlElement) SelectionListXmlDoc.SelectSingleNode(xpath, manager);
            if (selectionList != null)
            {
                xpath = "//fdt:DtmItemSelection";
                XmlNodeList selections = null;
                XmlElement selection = null;
                selections = SelectionListXmlDoc.SelectNodes(xpath, manager);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(SingleAccessXmlDoc.NameTable);
                nsmgr.AddNamespace("itemlist", "x-schema:DTMItemListSchema.xml");
                nsmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                XmlNodeList itemInfos = null;
                XmlElement itemInfo = null;
                if (selections.Count <= 0)
                {
                    this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "There are no DtmItemSelections to process!!.");
                    return false;
                }
                // The array is replaced, so earlier contents are lost even if a later lookup
                // fails.
                arrDataset = new DatasetItem[selections.Count];
                for (int i = 0; i <= (selections.Count - 1); i++)
                {
                    selection = (XmlElement) selections[i];
                    // Attributes["fdt:id"] matches the literal qualified name, so the source must
                    // spell the attribute with the fdt prefix. If it does not, the indexer yields
                    // null and Value throws.
                    string infoPath = "//fdt:DtmItemInfo[@fdt:id=" + this.Fetch_in_DoubleQuotes(selection.Attributes["fdt:id"].Value) + "]";
                    itemInfos = SingleAccessXmlDoc.SelectNodes(infoPath, nsmgr);
                    if ((itemInfos != null) && (itemInfos.Count > 0))
                    {
                        itemInfo = (XmlElement) itemInfos[0];
                    }
                    else
                    {
                        this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "The master list does not have the requested dtm variable.");
                        return false;
                    }
                    arrDataset[i].Parameter = itemInfo.Attributes["fdt:name"].Value;
                }
                return true;
            }
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "The DtmItemSelectionList is empty!.");
            return false;
        }

        /// <summary>
        /// Marks the element read-only with readAccess "1" and writeAccess "0" in the data-types
        /// namespace; a null element is ignored.
        /// </summary>
        internal void Set_WriteProtectAttributes(ref XmlElement XmlElem)
        {
            if (XmlElem != null)
            {
                XmlElem.SetAttribute("readAccess", "x-schema:FDTDataTypesSchema.xml", "1");
                XmlElem.SetAttribute("writeAccess", "x-schema:FDTDataTypesSchema.xml", "0");
            }
        }

        internal void Init_SchemaCache(string SchemaPath)
        {
            XmlDocument document = new XmlDocument();
            this.objPublics.AddDirSep(ref SchemaPath);
        }

        /// <summary>
        /// Created on first access and reused afterwards. There is no lock around the check.
        /// </summary>
        public static XMLHelper Instance
        {
            get
            {
                if (objXMLHelper == null)
                {
                    objXMLHelper = new XMLHelper();
                }
                return objXMLHelper;
            }
        }

        /// <summary>
        /// Makes an independent copy by serializing the source to text and parsing it into a new
        /// document. TargetXmlDocument is replaced before parsing, so on an XmlException it is left
        /// as an empty document and false is returned.
        /// </summary>
        internal bool Load_XmlDoc(ref XmlDocument SourceXmlDocument, ref XmlDocument TargetXmlDocument)
        {
            TargetXmlDocument = new XmlDocument();
            if (TargetXmlDocument == null)
            {
                return false;
            }
            try
            {
                TargetXmlDocument.LoadXml(SourceXmlDocument.OuterXml);
            }
            catch (XmlException exception)
            {
                this.Handle_XMLException("", ref exception);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Like Fetch_Dataset_from_DTMItemSelectionListXml, but also reads each item's value. For
        /// every DtmItem it takes the parameter name from the info entry with the same fdt:id, then
        /// the value from the first data-types Variant through Fetch_DataValue. The first item with
        /// no info entry or no Variant stops processing with false, leaving Dataset partly filled.
        /// </summary>
        internal bool Read_Dataset_from_DTMItemListXml(XmlDocument SingleInstanceXmlDoc, XmlDocument ItemListXmlDoc, ref DatasetItem[] Dataset)
        {
            string xpath = "//fdt:DtmItemList";
            XmlNamespaceManager nsmgr;
            XmlElement itemList;
            nsmgr = new XmlNamespaceManager(ItemListXmlDoc.NameTable);
            nsmgr.AddNamespace("itemlist", "x-schema:DTMItemListSchema.xml");
            nsmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            if ((itemList = (XmlElement) ItemListXmlDoc.SelectSingleNode(xpath, nsmgr)) != null)
            {
                string dataType = "";
                XmlNodeList items = null;
                XmlElement item = null;
                XmlElement variant = null;
                XmlNodeList variants = null;
                xpath = "//fdt:DtmItem";
                items = ItemListXmlDoc.SelectNodes(xpath, nsmgr);
                XmlNamespaceManager infoNsmgr = new XmlNamespaceManager(SingleInstanceXmlDoc.NameTable);
                infoNsmgr.AddNamespace("itemlist", "x-schema:DTMItemListSchema.xml");
                infoNsmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
                XmlNodeList itemInfos = null;
                XmlElement itemInfo = null;
                if (items.Count > 0)
                {
                    Dataset = new DatasetItem[items.Count];
                    for (int i = 0; i <= (items.Count - 1); i++)
                    {
                        item = (XmlElement) items[i];
                        string infoPath = "//fdt:DtmItemInfo[@fdt:id=" + this.Fetch_in_DoubleQuotes(item.Attributes["fdt:id"].Value) + "]";
                        itemInfos = SingleInstanceXmlDoc.SelectNodes(infoPath, infoNsmgr);
                        if ((itemInfos != null) && (itemInfos.Count > 0))
                        {
                            itemInfo = (XmlElement) itemInfos[0];
                        }
                        else
                        {
                            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "The master list does not have the requested dtm variable.");
                            return false;
                        }
                        Dataset[i].Parameter = itemInfo.Attributes["fdt:name"].Value;
                        // Matches by local name and namespace, so the Variant's prefix does not
                        // matter, but dataType is read as an unqualified attribute.
                        variants = item.GetElementsByTagName("Variant", "x-schema:FDTDataTypesSchema.xml");
                        if (variants.Count > 0)
                        {
                            variant = (XmlElement) variants[0];
                            dataType = variant.GetAttribute("dataType");
                            Dataset[i].Value = this.Fetch_DataValue(ref variant, dataType);
                            continue;
                        }
                        this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "The DtmItemList : FDTVariant element is empty!.");
                        return false;
                    }
                    return true;
                }
                this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "There are no DtmItems to process!!.");
                return false;
            }
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "The DtmItemList is empty!.");
            return false;
        }

        internal void Unload_XmlCache()
        {
        }

        /// <summary>
        /// Builds a new DtmItemList document with one DtmItem per dataset entry, in array order,
        /// each holding TimeStamp, Quality and either a Variant or an ItemError.
        /// objSelectionListDOM is replaced at the start. If a parameter has no info entry in
        /// objDOM, false is returned with the list not yet attached to the root.
        /// </summary>
        internal bool Write_Dataset_to_DTMItemListXml(XmlDocument objDOM, ref XmlDocument objSelectionListDOM, DatasetItem[] arrDataset, StatusInformation[] arrStatusInfo, SequenceResult SeqResult)
        {
            objSelectionListDOM = null;
            XmlElement objFdtRoot = null;
            XmlElement itemList = null;
            this.Create_XMLDom_Fdt(ref objSelectionListDOM, ref objFdtRoot);
            this.Set_XmlNameSpace(ref objFdtRoot, "", "x-schema:DTMItemListSchema.xml");
            this.Set_XmlNameSpace(ref objFdtRoot, "fdt", "x-schema:FDTDataTypesSchema.xml");
            itemList = objSelectionListDOM.CreateElement("DtmItemList");
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(objDOM.NameTable);
            nsmgr.AddNamespace("itemlist", "x-schema:DTMItemListSchema.xml");
            nsmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            XmlNodeList itemInfos = null;
            XmlElement itemInfo = null;
            XmlElement dtmItem = null;
            XmlElement timeStamp = null;
            XmlElement quality = null;
            XmlElement variant = null;
            XmlElement dataElement = null;
            string errorName = "";
            string errorDescription = "";
            string infoPath = "";
            int index = arrDataset.GetLowerBound(0);
            while (index <= arrDataset.GetUpperBound(0))
            {
                dtmItem = objSelectionListDOM.CreateElement("DtmItem");
                timeStamp = objSelectionListDOM.CreateElement("TimeStamp");
                quality = objSelectionListDOM.CreateElement("Quality");
                // Items are matched by fdt:name here, not by id; the id written to the output is
                // taken from the matched info entry.
                infoPath = "//fdt:DtmItemInfo[@fdt:name=" + this.Fetch_in_DoubleQuotes(arrDataset[index].Parameter) + "]";
                itemInfos = objDOM.SelectNodes(infoPath, nsmgr);
                if ((itemInfos != null) && (itemInfos.Count > 0))
                {
                    itemInfo = (XmlElement) itemInfos[0];
                }
                else
                {
                    this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "The master list does not have the requested dtm variable.");
                    return false;
                }
                // Local time with no offset, to whole seconds.
                timeStamp.SetAttribute("time", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                // A failed dataset lock marks every item bad with "noLock" and a resource
                // description, regardless of the status array.
                if (SeqResult == SequenceResult.DatasetLock_Failed)
                {
                    errorName = "noLock";
                    errorDescription = this.objPublics.Toolkit_LoadResString("No_Lock_ErrorDesc");
                }
                else if (arrStatusInfo.GetUpperBound(0) > 0)
                {
                    errorName = "";
                    errorDescription = "";
                    for (int i = arrStatusInfo.GetLowerBound(0); i <= arrStatusInfo.GetUpperBound(0); i++)
                    {
                        if (arrStatusInfo[i].index == index)
                        {
                            errorName = arrStatusInfo[i].name;
                            errorDescription = arrStatusInfo[i].description;
                        }
                    }
                }
                else
                {
                    errorName = "";
                    errorDescription = "";
                }
                // An item is good only when both the error name and description are empty.
                // Fetch_DataType applies the same test to the same values, so a Variant always
                // receives a typed data element and an ItemError always receives an
                // ItemErrorDescription.
                if (errorName.Equals("") && errorDescription.Equals(""))
                {
                    quality.SetAttribute("qualityBits", "good");
                    variant = objSelectionListDOM.CreateElement("Variant", "x-schema:FDTDataTypesSchema.xml");
                    variant.SetAttribute("dataType", itemInfo.Attributes["fdt:dataType"].Value);
                }
                else
                {
                    quality.SetAttribute("qualityBits", "bad");
                    variant = objSelectionListDOM.CreateElement("ItemError");
                }
                this.Fetch_DataType(ref objSelectionListDOM, ref dataElement, itemInfo.Attributes["fdt:dataType"].Value, arrDataset[index].Value, errorName, errorDescription);
                variant.AppendChild(dataElement);
                dtmItem.SetAttribute("id", "x-schema:FDTDataTypesSchema.xml", itemInfo.Attributes["fdt:id"].Value);
                dtmItem.AppendChild(timeStamp);
                dtmItem.AppendChild(quality);
                dtmItem.AppendChild(variant);
                itemList.AppendChild(dtmItem);
                index++;
            }
            objFdtRoot.AppendChild(itemList);
            return true;
        }

        /// <summary>
        /// Sets or overwrites an attribute on the element found by ElementPath, using the same
        /// prefix-stripped-then-original lookup as Copy_XmlAttribute, and returns whether the
        /// element was found. The trace texts reuse Copy_XmlAttribute's wording.
        /// </summary>
        internal bool Set_XmlAttribute(ref XmlDocument XmlDoc, string ElementPath, string AttributeName, string AttributeValue)
        {
            XmlElement element;
            string xpath = ElementPath.Replace("//dtmpara:", "//");
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(XmlDoc.NameTable);
            nsmgr.AddNamespace("dtmpara", "x-schema:DTMParameterSchema.xml");
            nsmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
            element = (XmlElement) XmlDoc.SelectSingleNode(xpath, nsmgr);
            if (element == null)
            {
                xpath = ElementPath;
                element = (XmlElement) XmlDoc.SelectSingleNode(xpath, nsmgr);
            }
            if (element != null)
            {
                element.SetAttribute(AttributeName, AttributeValue);
                return true;
            }
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Unable to copy attribute:" + AttributeName);
            if (element == null)
            {
                this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Missing Source " + ElementPath);
            }
            return false;
        }

        /// <summary>
        /// An empty prefix declares the default namespace ("xmlns"); otherwise "xmlns:" is
        /// prepended, so "fdt" becomes "xmlns:fdt".
        /// </summary>
        internal void Set_XmlNameSpace(ref XmlElement FdtRootElement, string Prefix, string SchemaReference)
        {
            if (Prefix.Equals(""))
            {
                Prefix = "xmlns";
            }
            else
            {
                Prefix = "xmlns:" + Prefix;
            }
            FdtRootElement.SetAttribute(Prefix, SchemaReference);
        }

        /// <summary>
        /// Saves the document as DTM_&lt;name&gt;.XML in the trace folder under the installation
        /// root, overwriting any earlier file of that name. For example, "DTMDocumentationXml"
        /// gives DTM_DTMDocumentationXml.XML. Nothing is written while objDlg is null, and that
        /// case leaves tracing enabled.
        /// </summary>
        internal void XML_Trace(ref XmlDocument objDOM, string sXmlFileName)
        {
            if (this.blnXmlTracePossible && (this.objPublics.objDlg != null))
            {
                // The folder name is appended directly to the full name, so the path is the
                // intended folder only when that name ends with a directory separator.
                string path = new DirectoryInfo(this.objPublics.objDlg.GetInstallationRoot).FullName + "XML\\FDT-TRACE";
                if (System.IO.Directory.Exists(path))
                {
                    path = path + "\\DTM_" + sXmlFileName + ".XML";
                    objDOM.Save(path);
                }
                else
                {
                    // A missing folder turns tracing off for the rest of this instance's life, so
                    // Directory.Exists is not checked again on later calls.
                    this.blnXmlTracePossible = false;
                }
            }
        }
    }
}
