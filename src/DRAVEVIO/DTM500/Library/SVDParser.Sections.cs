/*
 * Reads the sections of an SVD XML document (objects, sequences, records, menus, observe objects,
 * easy setup, identify objects and general data) into the parser's shared lists and dictionaries.
 * Each Parse method finds its section with an XPath query through objXmlNamespaceManager, walks
 * that section's element children, fills a temporary node from child elements and attributes, and
 * appends it to the section's list. Objects, sequences, records, menus and menu items also get an
 * entry in objDictHandleNameColl keyed as KIND_Identifier, whose value is the list index plus a
 * fixed base: 1000 menus, 2000 menu items, 5000 records, 6000 sequences, 8000 objects.
 * AddEnumValues undoes the same scheme for enumerations by subtracting 3000. A missing section
 * makes a method return false, except EasySetup, whose absence still returns true.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    
    
    public sealed partial class SVDParser : IDDManager
    {
        
        /// <summary>
        /// Fills the object's intArrLimitSet with every key of the enumeration that its
        /// strFormatData names, so strFormatData must already hold the EnumRef value and that
        /// enumeration must already be registered under an ENUMERATION handle.
        /// </summary>
        private void AddEnumValues(ref ObjectNode objTempObjectNode)
        {
            int refEnumId;
            
            // Resolves the name to its handle from the shared handle dictionary; the handle is the
            // enumeration's list index plus 3000.
            GetEntryHandleByName("ENUMERATION", objTempObjectNode.strFormatData, out refEnumId, true);
            
            // Turns the handle back into an index into objEnumerationData, for example handle 3002
            // becomes index 2.
            refEnumId = refEnumId - 3000;
            // The array is sized to the key count so CopyTo below fills it exactly; an enumeration
            // with no keys gives an empty array.
            objTempObjectNode.intArrLimitSet = new int[objEnumerationData[refEnumId].objDictEnumeration.Keys.Count];
            // Keys are copied in the dictionary's enumeration order, not sorted.
            objEnumerationData[refEnumId].objDictEnumeration.Keys.CopyTo(objTempObjectNode.intArrLimitSet, 0);
        }
        
        // Parse Methods
        private bool ParseObjects()
        {
            // Builds one ObjectNode per Object element under OBJECTS, stores it in
            // objSVDObjectsData and registers it as OBJECT_Identifier; EnumRef elements in the
            // same section go to ParseEnumObjects. Any helper that reports failure, or any caught
            // conversion or XML exception, ends parsing with false.
            const string strObject = "OBJECT";
            XmlNode objXmlNodeObject;
            ObjectNode objTempObjectDataRow;
            string strDictionaryKey;
            
            try
            {
                // The // prefix finds the first OBJECTS element anywhere in the document, using
                // the SVD prefix mapped in the shared namespace manager.
                objXmlNodeObject = objXMLdoc.SelectSingleNode("//SVD:OBJECTS", this.objXmlNamespaceManager);                
                if (objXmlNodeObject == null)
                {
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to find the Object section in the SVD-XML file");
                    return false;
                }
                else
                {
                    // Children are read in document order, and that order matters: helpers called
                    // below receive the row by reference with only the fields set by earlier
                    // children.
                    foreach (XmlNode objXmlNodeObjectItem in objXmlNodeObject.ChildNodes)
                    {
                        if (objXmlNodeObjectItem.NodeType == XmlNodeType.Element)
                        {
                            switch (objXmlNodeObjectItem.Name)
                            {
                                // A fresh node per Object element keeps values from one object out
                                // of the next.
                                case "Object":
                                    objTempObjectDataRow = new ObjectNode();
                                    foreach (XmlNode objXmlObjItem in objXmlNodeObjectItem.ChildNodes)
                                    {
                                        // Children whose name matches no case below, such as text
                                        // or comment nodes named #text or #comment, pass through
                                        // the switch without effect.
                                        if (objXmlNodeObjectItem.NodeType == XmlNodeType.Element)
                                        {
                                            // The identifier comes from the Object element's own
                                            // attribute and is written again for each child; an
                                            // Object with no children keeps none, giving the key
                                            // OBJECT_ with nothing after it.
                                            objTempObjectDataRow.strIdentifier = objXmlNodeObjectItem.Attributes["Identifier"].InnerText;
                                            switch (objXmlObjItem.Name)
                                            {
                                                case "DataType":
                                                    // Length is parsed with objCulture; text that is not
                                                    // an integer raises FormatException, and a value
                                                    // beyond Int32 raises OverflowException, both
                                                    // handled at the end of the method.
                                                    objTempObjectDataRow.enmDataTypeId = GetDataType(objXmlObjItem.Attributes["Name"].InnerText);
                                                    objTempObjectDataRow.intDataLength = Convert.ToInt32(objXmlObjItem.Attributes["Length"].InnerText, this.objCulture);
                                                    break;
                                                case "Format":
                                                    objTempObjectDataRow.enmFormatId = GetFormatType(objXmlObjItem.Attributes["Name"].InnerText);
                                                    // EnumRef is read only for the enumeration format;
                                                    // other formats leave strFormatData as it was.
                                                    if (objTempObjectDataRow.enmFormatId == FormatId.FormatID_Enum)
                                                    {
                                                        objTempObjectDataRow.strFormatData = objXmlObjItem.Attributes["EnumRef"].InnerText;
                                                    }
                                                    break;
                                                case "Default":
                                                    // The default text is interpreted by GetDefaultData
                                                    // against the row as filled so far, so a Default
                                                    // element appearing before DataType or Format sees
                                                    // those fields unset.
                                                    if (!GetDefaultData(ref objTempObjectDataRow, objXmlObjItem.InnerText))
                                                    {
                                                        return false;
                                                    }
                                                    break;
                                                case "HelpIndex":
                                                    objTempObjectDataRow.strHelpIndex = objXmlObjItem.InnerText;
                                                    break;
                                                case "ConvertOffset":
                                                    // Offset and factor are parsed as doubles with
                                                    // objCulture, so the decimal separator follows that
                                                    // culture.
                                                    objTempObjectDataRow.dblConvertOffset = Convert.ToDouble(objXmlObjItem.InnerText, this.objCulture);
                                                    break;
                                                case "ConvertFactor":
                                                    objTempObjectDataRow.dblConvertFactor = Convert.ToDouble(objXmlObjItem.InnerText, this.objCulture);
                                                    break;
                                                case "ReRead":
                                                    // GetReReadObjects returns nothing here, so this
                                                    // entry cannot stop parsing.
                                                    GetReReadObjects(ref objTempObjectDataRow, objXmlObjItem.InnerText);
                                                    break;
                                                case "Label":
                                                    objTempObjectDataRow.strLabel = objXmlObjItem.InnerText;
                                                    break;
                                                case "Unit":
                                                    objTempObjectDataRow.strUnitObject = objXmlObjItem.InnerText;
                                                    break;
                                                case "Limit":
                                                    // The whole Limit element is passed rather than its
                                                    // text, since the limits come from its content; a
                                                    // false result aborts the section.
                                                    if (!GetMaxMin(ref objTempObjectDataRow, objXmlObjItem))
                                                    {
                                                        return false;
                                                    }
                                                    break;
                                                case "Order":
                                                    if (!GetOrder(ref objTempObjectDataRow, objXmlObjItem.InnerText))
                                                    {
                                                        return false;
                                                    }
                                                    break;
                                                case "Flags":
                                                    AttachFlags(ref objTempObjectDataRow, objXmlObjItem.InnerText);
                                                    break;
                                            }
                                        }
                                    }
                                    // The key joins the kind and the identifier, for example
                                    // OBJECT_Speed for an object whose Identifier is Speed.
                                    strDictionaryKey = strObject + "_" + objTempObjectDataRow.strIdentifier;
                                    try
                                    {
                                        // Count is read before the Add on the next line, so the
                                        // handle equals the new item's index plus 8000: the third
                                        // object gets 8002. The dictionary Add runs first, so an
                                        // object whose key throws is never appended and indexes
                                        // stay aligned with handles.
                                        objDictHandleNameColl.Add(strDictionaryKey, (objSVDObjectsData.Count + 8000));
                                        objSVDObjectsData.Add(objTempObjectDataRow);
                                    }
                                    catch (ArgumentNullException)
                                    {
                                        Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, strDictionaryKey + " occurs more than once in SVD");
                                    }
                                    catch (ArgumentException)
                                    {
                                        Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, strDictionaryKey + " occurs more than once in SVD");
                                    }
                                    break;
                                case "EnumRef":
                                    // EnumRef entries are handled by ParseEnumObjects with the
                                    // element itself; its failure aborts the whole section.
                                    if (!ParseEnumObjects(objXmlNodeObjectItem))
                                    {
                                        return false;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (System.Xml.XmlException XmlException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, XmlException.Message + "\n" + XmlException.Source);
                return false;
            }
            catch (InvalidCastException InvalidCastException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, InvalidCastException.Message + "\n" + InvalidCastException.Source);
                return false;
            }
            catch (ArgumentException ArgumentException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, ArgumentException.Message + "\n" + ArgumentException.Source);
                return false;
            }
            catch (FormatException FormatException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, FormatException.Message + "\n" + FormatException.Source);
                return false;
            }
            catch (OverflowException OverflowException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, OverflowException.Message + "\n" + OverflowException.Source);
                return false;
            }
            
            // Reached only when every child of OBJECTS was processed without a failing helper.
            return true;
        }
        
        private bool ParseSequences()
        {
            // Builds a SequenceNode for each element under SEQUENCES, with a direction and a list
            // of record names, and registers it as SEQUENCE_Identifier with handle index plus
            // 6000.
            XmlNode xmlNodeSequenceParentNode;
            string strDictionaryKey;
            
            try
            {
                xmlNodeSequenceParentNode = objXMLdoc.SelectSingleNode("//SVD:SEQUENCES", this.objXmlNamespaceManager);
                if (xmlNodeSequenceParentNode == null)
                {
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to find the Sequences section in the SVD-XML file");
                    return false;
                }
                else
                {
                    foreach (XmlNode objXmlNodeSequences in xmlNodeSequenceParentNode.ChildNodes)
                    {
                        if (objXmlNodeSequences.NodeType == XmlNodeType.Element)
                        {
                            SequenceNode objTempSequenceItem = new SequenceNode();
                            // Value of the Identifier attribute is read before the element name is
                            // checked, so any element in this section needs that attribute.
                            objTempSequenceItem.strIdentifier = objXmlNodeSequences.Attributes["Identifier"].Value;
                            switch (objXmlNodeSequences.Name)
                            {
                                case "DynaSequence":
                                    // DynaSequence always gets the Dyna direction, without reading
                                    // a Type child.
                                    objTempSequenceItem.enmDirectionTypeId = DirectionTypeId.DirectionTypeId_Dyna;
                                    foreach (XmlNode xmlNodeItem in objXmlNodeSequences.ChildNodes)
                                    {
                                        if (xmlNodeItem.NodeType == XmlNodeType.Element && xmlNodeItem.Name.Equals("Records"))
                                        {
                                            // Records text is trimmed and split on single spaces
                                            // with empty entries dropped, so "A  B C" gives A, B
                                            // and C; a later Records element replaces an earlier
                                            // one.
                                            objTempSequenceItem.strArrObject = xmlNodeItem.InnerText.Trim().Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
                                        }
                                    }
                                    break;
                                case "Sequence":
                                    foreach (XmlNode xmlNodeItem in objXmlNodeSequences.ChildNodes)
                                    {
                                        if (xmlNodeItem.NodeType == XmlNodeType.Element)
                                        {
                                            if (xmlNodeItem.Name.Equals("Type"))
                                            {
                                                // Type is compared case-sensitively; only READ or
                                                // WRITE set a direction, and any other text leaves
                                                // the default value.
                                                if (xmlNodeItem.InnerText.Equals("READ"))
                                                {
                                                    objTempSequenceItem.enmDirectionTypeId = DirectionTypeId.DirectionTypeId_Read;
                                                }
                                                else if (xmlNodeItem.InnerText.Equals("WRITE"))
                                                {
                                                    objTempSequenceItem.enmDirectionTypeId = DirectionTypeId.DirectionTypeId_Write;
                                                }
                                            }
                                            else if (xmlNodeItem.Name.Equals("Records"))
                                            {
                                                objTempSequenceItem.strArrObject = xmlNodeItem.InnerText.Trim().Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
                                            }
                                        }
                                    }
                                    break;
                            }
                            
                            // Elements with any other name still reach this point and are stored
                            // with only their identifier set.
                            objSequencesNodeData.Add(objTempSequenceItem);
                            strDictionaryKey = "SEQUENCE" + "_" + objTempSequenceItem.strIdentifier;
                            // The item is appended first, so Count - 1 is its index: the first
                            // sequence gets 6000. An exception from this Add is not caught by this
                            // method, whose handler takes only XmlException.
                            objDictHandleNameColl.Add(strDictionaryKey, ((objSequencesNodeData.Count - 1) + 6000));
                        }
                    }
                    
                }                
            }
            catch (System.Xml.XmlException XmlException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, XmlException.Message + "\n" + XmlException.Source);
                return false;
            }
            
            return true;
        }
        
        private bool ParseRecords()
        {
            // Builds a RecordNode for each Record or DynaRecord element under RECORDS and
            // registers it as RECORD_Identifier with handle index plus 5000. Returns false when a
            // field or request helper fails or a DynaRecord does not pass its structure check.
            XmlNode xmlNodeRecordsParentNode;
            RecordNode objTempRecordItem;
            
            // These flags record which field lists a DynaRecord declares; they are reset for each
            // DynaRecord and passed on to the request helpers.
            bool blnReadInDefined;
            bool blnReadOutdefined;
            bool blnWriteInDefined;
            bool blnWriteOutDefined;
            
            try
            {
                xmlNodeRecordsParentNode = objXMLdoc.SelectSingleNode("//SVD:RECORDS", this.objXmlNamespaceManager);
                if (xmlNodeRecordsParentNode == null)
                {
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to find the Records section in the SVD-XML file");
                    return false;
                }
                else
                {
                    foreach (XmlNode xmlNodeRecords in xmlNodeRecordsParentNode.ChildNodes)
                    {
                        if (xmlNodeRecords.NodeType == XmlNodeType.Element)
                        {
                            // All three field lists start empty for every record, so a record
                            // without Fields children still has non-null lists.
                            objTempRecordItem = new RecordNode();
                            objTempRecordItem.lstFields = new List<RecordStructureField>();
                            objTempRecordItem.lstFieldsIn = new List<RecordStructureField>();
                            objTempRecordItem.lstFieldsOut = new List<RecordStructureField>();
                            
                            if (xmlNodeRecords.Name.Equals("Record"))
                            {
                                // Record elements are marked static; DynaRecord elements do not
                                // set a record type here.
                                objTempRecordItem.enmRecordTypeId = RecordTypeId.RecordTypeId_Static;
                                objTempRecordItem.strIdentifier = xmlNodeRecords.Attributes["Identifier"].Value;
                                
                                foreach (XmlNode xmlNodeChild in xmlNodeRecords.ChildNodes)
                                { 
                                    // Non-element children fall through this switch because their
                                    // names, such as #text, match no case.
                                    switch (xmlNodeChild.Name)
                                    {
                                        case "DataLength":
                                            // GetDataLength returns nothing here, so a bad
                                            // DataLength cannot stop parsing from this call.
                                            GetDataLength(ref objTempRecordItem, xmlNodeChild.InnerText);
                                            break;
                                        case "Fields":
                                            // lstFields is replaced with an empty list each time a
                                            // Fields element is met, before the fields are read.
                                            objTempRecordItem.lstFields = new List<RecordStructureField>();
                                            if (!GetStructureFields(ref objTempRecordItem, xmlNodeChild))
                                            {
                                                return false;
                                            }
                                            break;
                                        case "ReadRequest":
                                            if (!GetReadRequest(ref objTempRecordItem, xmlNodeChild.InnerText))
                                            {
                                                return false;
                                            }
                                            break;
                                        case "WriteRequest":
                                            if (!GetWriteRequest(ref objTempRecordItem, xmlNodeChild.InnerText))
                                            {
                                                return false;
                                            }
                                            break;
                                    }
                                }
                            }
                            else if (xmlNodeRecords.Name.Equals("DynaRecord"))
                            {
                                // Before any content is read, a DynaRecord is checked for a valid
                                // pairing: a ReadRequest needs a Fields_Out sibling, otherwise a
                                // WriteRequest needs a Fields_In sibling and no Fields_Out
                                // sibling.
                                blnReadInDefined = false;
                                blnReadOutdefined = false;
                                blnWriteInDefined = false;
                                blnWriteOutDefined = false;
                                
                                foreach (XmlNode xmlNodeChild in xmlNodeRecords.ChildNodes)
                                {
                                    // Only the first ReadRequest is checked, since a passing check
                                    // breaks out of this loop and a failing one returns.
                                    if (xmlNodeChild.Name.Equals("ReadRequest"))
                                    {
                                        // The scan runs over the record's children, that is the
                                        // siblings of ReadRequest, not over the ReadRequest's own
                                        // content.
                                        foreach (XmlNode xmlReqNodeChildData in xmlNodeRecords.ChildNodes)
                                        {
                                            if (xmlReqNodeChildData.Name.Equals("Fields_Out"))
                                            {
                                                blnReadOutdefined = true;
                                            }
                                            if (xmlReqNodeChildData.Name.Equals("Fields_In"))
                                            {
                                                blnReadInDefined = true;
                                            }
                                        }
                                        
                                        // Fields_In is optional for a read; its presence is only
                                        // noted, for later use by GetReadRequestForDyna.
                                        if (blnReadOutdefined == true)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                }
                                
                                // The write check runs only when no Fields_Out was found, which
                                // after the loop above means the record has no ReadRequest; a
                                // DynaRecord with neither request passes both checks.
                                if (blnReadOutdefined == false)
                                {
                                    foreach (XmlNode xmlNodeChild in xmlNodeRecords.ChildNodes)
                                    {
                                        if (xmlNodeChild.Name.Equals("WriteRequest"))
                                        {
                                            foreach (XmlNode xmlReqNodeChildData in xmlNodeRecords.ChildNodes)
                                            {
                                                if (xmlReqNodeChildData.Name.Equals("Fields_In"))
                                                {
                                                    blnWriteInDefined = true;
                                                }
                                                if (xmlReqNodeChildData.Name.Equals("Fields_Out"))
                                                {
                                                    blnWriteOutDefined = true;
                                                }
                                            }
                                            
                                            // For example WriteRequest with Fields_In alone
                                            // passes, while WriteRequest with both Fields_In and
                                            // Fields_Out returns false.
                                            if (blnWriteInDefined == true && blnWriteOutDefined == false)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }
                                
                                objTempRecordItem.strIdentifier = xmlNodeRecords.Attributes["Identifier"].Value;
                                
                                // Second pass over the children: because the flags were set
                                // beforehand, the request helpers get the right answer whether the
                                // request element comes before or after its field lists.
                                foreach (XmlNode xmlNodeChild in xmlNodeRecords.ChildNodes)
                                {
                                    switch (xmlNodeChild.Name)
                                    {
                                        case "Fields_In":
                                            if (!GetStructureFieldsforIn(ref objTempRecordItem, xmlNodeChild))
                                            {
                                                return false;
                                            }
                                            break;
                                        case "Fields_Out":
                                            // Fields_Out replaces lstFields with an empty list
                                            // before GetStructureFieldsOut runs.
                                            objTempRecordItem.lstFields = new List<RecordStructureField>();
                                            if (!GetStructureFieldsOut(ref objTempRecordItem, xmlNodeChild))
                                            {
                                                return false;
                                            }
                                            break;
                                        case "ReadRequest":
                                            // blnReadInDefined tells the helper whether the record
                                            // also declares Fields_In.
                                            if (!GetReadRequestForDyna(ref objTempRecordItem, xmlNodeChild.InnerText,blnReadInDefined))
                                            {
                                                return false;
                                            }
                                            break;
                                        case "WriteRequest":
                                            // blnWriteInDefined is true only if the write check
                                            // above ran, that is only when the record has no
                                            // ReadRequest.
                                            if (!GetWriteRequestForDyna(ref objTempRecordItem, xmlNodeChild.InnerText,blnWriteInDefined))
                                            {
                                                return false;
                                            }
                                            break;
                                    }
                                }
                            }                            
                            
                            try
                            {
                                // The record is appended before its key, so Count - 1 is its index
                                // and the first record gets handle 5000.
                                objRecordsNodeData.Add(objTempRecordItem);
                                objDictHandleNameColl.Add(("RECORD" + "_" + objTempRecordItem.strIdentifier),((objRecordsNodeData.Count - 1) + 5000));
                            }
                            catch(ArgumentException ex)
                            {
                                // An ArgumentException from either Add, for instance a key already
                                // present, is traced as Informational only, and parsing goes on
                                // with the next record.
                                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Informational, "Duplicate Record -> " + objTempRecordItem.strIdentifier + "\n" + ex.Message + "\n" + ex.Source);
                            }
                        }
                    }
                }
            }
            catch (System.Xml.XmlException XmlException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, XmlException.Message + "\n" + XmlException.Source);
                return false;
            }
            
            return true;
        }
        
        private bool ParseMenusNode()
        {
            // Builds menu items and menus from the MENUS section. MENUITEM elements become
            // MenuItem entries holding a name-to-value dictionary (handle base 2000); MENU
            // elements become MainMenus entries with a level and a list of item references (handle
            // base 1000).
            const string strMENU = "MENU";
            const string strMENUITEM = "MENUITEM";
            const string strType = "Type";
            const string strAttributeMode = "Mode";
            const string strAttributeIdentifier = "Identifier";
            
            XmlNode xmlMenusParentNode;
            
            MenuItem objTempMenuItemNode;
            Dictionary<string, string> objTempDictObserveObjects;
            MainMenus objTempMenuNode;
            
            List<MainMenuItemField> lstTempMainMenuItemField;
            string strMenuLevel;
            MainMenuItemField objMenuItemFieldTemp;
            
            try
            {
                xmlMenusParentNode = objXMLdoc.SelectSingleNode("//SVD:MENUS", this.objXmlNamespaceManager);
                if (xmlMenusParentNode == null)
                {
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to find the Menus section in the SVD-XML file");
                    return false;
                }
                else
                {			    
                    // Each child is parsed in its own try, so an ArgumentException can be traced
                    // with the element name that caused it.
                    foreach (XmlNode xmlTempMenusNode in xmlMenusParentNode.ChildNodes)
                    {
                        try
                        {
                            if (xmlTempMenusNode.NodeType == XmlNodeType.Element)
                            {
                                if (xmlTempMenusNode.Name.Equals(strMENUITEM))
                                {
                                    // Only the identifier and dictionary fields are set for each
                                    // item; both are overwritten for every MENUITEM, so nothing
                                    // from one item is left in the next.
                                    objTempMenuItemNode.strIdentifier = xmlTempMenusNode.Attributes[strAttributeIdentifier].InnerText;
                                    objTempDictObserveObjects = new Dictionary<string, string>();
                                    foreach (XmlNode xmlNodeItem in xmlTempMenusNode.ChildNodes)
                                    {
                                        if (xmlNodeItem.NodeType != XmlNodeType.Comment)
                                        {
                                            // A child with attributes contributes its Identifier
                                            // attribute, otherwise its text: <Label>Start</Label>
                                            // gives Label mapped to Start.
                                            if (xmlNodeItem.Attributes.Count > 0)
                                            {
                                                // Keys are child element names, so two children with
                                                // the same name make Add throw ArgumentException,
                                                // which aborts parsing at the catch below.
                                                objTempDictObserveObjects.Add(xmlNodeItem.Name, xmlNodeItem.Attributes[strAttributeIdentifier].InnerText);
                                            }
                                            else
                                            {
                                                objTempDictObserveObjects.Add(xmlNodeItem.Name, xmlNodeItem.InnerText);
                                            }
                                        }
                                    }
                                    
                                    objTempMenuItemNode.objDictMenuItem = objTempDictObserveObjects;
                                    objMenuItemsData.Add(objTempMenuItemNode);
                                    // The item is already appended, so Count - 1 is its index: the
                                    // first menu item gets handle 2000.
                                    objDictHandleNameColl.Add(strMENUITEM + "_"+ objTempMenuItemNode.strIdentifier, ((objMenuItemsData.Count-1) + 2000));
                                }
                                else if (xmlTempMenusNode.Name.Equals(strMENU))
                                {
                                    objTempMenuNode = new MainMenus();
                                    // Created once per MENU, not per child, so the items of every child are kept.
                                    lstTempMainMenuItemField = new List<MainMenuItemField>();
                                    
                                    foreach (XmlNode xmlTempMainMenuNode in xmlTempMenusNode.ChildNodes)
                                    {
                                        // The identifier always comes from the MENU element and is
                                        // read again for each child; a MENU without children keeps
                                        // none.
                                        objTempMenuNode.strIdentifer = xmlTempMenusNode.Attributes[strAttributeIdentifier].InnerText;
                                        
                                        if (xmlTempMainMenuNode.NodeType == XmlNodeType.Element)
                                        {
                                            // The Type child is matched without regard to case,
                                            // and its text is compared with Root and Sub using
                                            // objCulture, also ignoring case; any other text gives
                                            // MenuLevel.None.
                                            if (xmlTempMainMenuNode.Name.Equals(strType,StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strMenuLevel = xmlTempMainMenuNode.InnerText;
                                                if (String.Compare(strMenuLevel, "Root", true, this.objCulture) == 0)
                                                {
                                                    objTempMenuNode.enmMenuLevel = MenuLevel.Root;
                                                }
                                                else if (String.Compare(strMenuLevel, "Sub", true, this.objCulture) == 0)
                                                {
                                                    objTempMenuNode.enmMenuLevel = MenuLevel.Sub;
                                                }
                                                else
                                                {
                                                    objTempMenuNode.enmMenuLevel = MenuLevel.None;
                                                }
                                            }
                                            
                                            // Every element child with child nodes is scanned, but
                                            // only element grandchildren become item fields; the
                                            // Type child holds only text, so it adds nothing.
                                            if (xmlTempMainMenuNode.ChildNodes.Count > 0)
                                            {
                                                foreach (XmlNode xmlTempMainMenuItemNodeIter in xmlTempMainMenuNode.ChildNodes)
                                                {
                                                    if (xmlTempMainMenuItemNodeIter.NodeType == XmlNodeType.Element)
                                                    {
                                                        objMenuItemFieldTemp = new MainMenuItemField();
                                                        // Each item reference needs Mode and Identifier
                                                        // attributes; Mode is parsed as an Int32 with
                                                        // objCulture.
                                                        objMenuItemFieldTemp.intMode = Convert.ToInt32(xmlTempMainMenuItemNodeIter.Attributes[strAttributeMode].InnerText, this.objCulture);
                                                        objMenuItemFieldTemp.strIdentifer = xmlTempMainMenuItemNodeIter.Attributes[strAttributeIdentifier].InnerText;
                                                        lstTempMainMenuItemField.Add(objMenuItemFieldTemp);
                                                    }
                                                }
                                            }
                                        }
                                        // The same list instance is assigned on every child, so
                                        // after the loop it holds the items from all children of
                                        // this MENU.
                                        objTempMenuNode.lstMainMenuItemField = lstTempMainMenuItemField;
                                    }
                                    
                                    objMainMenuData.Add(objTempMenuNode);
                                    // Handle is the menu's index plus 1000, so the first menu gets
                                    // 1000.
                                    objDictHandleNameColl.Add(strMENU + "_" + objTempMenuNode.strIdentifer, ((objMainMenuData.Count - 1) + 1000));
                                }
                            }
                        }
                        catch (ArgumentException ArgumentException)
                        {
                            // Any ArgumentException for one child, including a repeated key, is
                            // traced with that child's name and stops the whole section with
                            // false.
                            Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, ArgumentException.Message + " - " + xmlTempMenusNode.Name + "\n" + ArgumentException.Source);
                            return false;
                        }
                    }
                    
                }
            }
            catch (System.Xml.XmlException XmlException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, XmlException.Message + "\n" + XmlException.Source);
                return false;
            }
            
            return true;
        }
        
        private bool ParseObserveObjectsNode()
        {
            // Reads each element under ObserveObjects into an ObserveObjects entry holding its
            // Order attribute and a dictionary of its children's names and texts; these entries
            // get no handle.
            XmlNode xmlObserveObjectsParentNode;
            ObserveObjects objTempObserveObjectsNode;
            Dictionary<string, string> objTempDictObserveObjects;

            try
            {
                xmlObserveObjectsParentNode = objXMLdoc.SelectSingleNode("//SVD:ObserveObjects", this.objXmlNamespaceManager);

                if (xmlObserveObjectsParentNode == null)
                {
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to find the ObserveObjects section in the SVD-XML file");
                    return false;
                }
                else
                {
                    foreach (XmlNode xmlTempObserveNode in xmlObserveObjectsParentNode.ChildNodes)
                    {
                        if (xmlTempObserveNode.NodeType == XmlNodeType.Element)
                        {
                            // Order is parsed as Int16 with the current culture, not objCulture;
                            // text outside the Int16 range or not numeric makes Parse throw.
                            objTempObserveObjectsNode.shOrder = System.Int16.Parse(xmlTempObserveNode.Attributes["Order"].InnerText);
                            objTempDictObserveObjects = new Dictionary<string, string>();
                            // Every child node is taken, whatever its type, keyed by its name; a
                            // text or comment child appears under #text or #comment, and two
                            // children with the same name make Add throw.
                            foreach (XmlNode xmlNodeItem in xmlTempObserveNode.ChildNodes)
                            {
                                objTempDictObserveObjects.Add(xmlNodeItem.Name ,xmlNodeItem.InnerText);
                            }

                            objTempObserveObjectsNode.objDictObserveObjects = objTempDictObserveObjects;

                            // Entries keep document order, so list position follows the order of
                            // the elements and not the Order value.
                            objObserveObjectsNodeData.Add(objTempObserveObjectsNode);
                        }
                    }
                }
            }
            catch (System.Xml.XmlException XmlException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, XmlException.Message + "\n" + XmlException.Source);
                return false;
            }

            return true;
        }
        
        private bool ParseEasySetupNode()
        {        
            // Copies the Steps, ReadSequence and WriteSequence texts of the EasySetup section into
            // objEasySetupNodeData as steps, upload and download.
            XmlNode xmlEasySetupParentNode;
            
            try
            {
                xmlEasySetupParentNode = objXMLdoc.SelectSingleNode("//SVD:EasySetup", this.objXmlNamespaceManager);
                if (xmlEasySetupParentNode == null)
                {
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Not able to find the EasySetup section in the SVD-XML file");
                    // The missing section is traced as an Error but the method reports success, so
                    // loading continues without easy setup data.
                    return true;
                }
                
                foreach (XmlNode xmlNodeParentNode in xmlEasySetupParentNode.ChildNodes)
                {
                    if (xmlNodeParentNode.NodeType == XmlNodeType.Element)
                    {
                        // Names are compared case-sensitively; when an element name repeats, the
                        // last one wins because each match overwrites the field.
                        if (xmlNodeParentNode.Name.Equals("Steps"))
                        {
                            objEasySetupNodeData.strSteps = xmlNodeParentNode.InnerText;
                        }
                        else if (xmlNodeParentNode.Name.Equals("ReadSequence"))
                        {
                            objEasySetupNodeData.strUpload = xmlNodeParentNode.InnerText;
                        }
                        else if (xmlNodeParentNode.Name.Equals("WriteSequence"))
                        {
                            objEasySetupNodeData.strDownload = xmlNodeParentNode.InnerText;
                        }
                    }
                }
            }
            catch (System.Xml.XmlException XmlException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, XmlException.Message + "\n" + XmlException.Source);
                return false;
            }
            
            return true;
        }
        
        private bool ParseIdentifyNode()
        {
            // Reads each element under IdentifyObjects into an IdentifyNode with its name, its
            // Text attribute and a list of fields built from the attributes of its element
            // children.
            XmlNode xmlIdentifyParentNode;
            IdentifyNode objTempIdentifyNode;
            List<IdentifySVDObjectField> lstSVDObjectField;
            IdentifySVDObjectField objTempField;

            try
            {
                xmlIdentifyParentNode = objXMLdoc.SelectSingleNode("//SVD:IdentifyObjects", this.objXmlNamespaceManager);
                if (xmlIdentifyParentNode == null)
                {
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to find the Identify section in the SVD-XML file");
                    return false;
                }
                else
                {
                    if (xmlIdentifyParentNode.Attributes.Count > 0)
                    {
                        // The first attribute of the section element is taken whatever its name.
                        strWarningData = xmlIdentifyParentNode.Attributes[0].Value;
                    }
                    foreach (XmlNode xmlTempIdentifyNode in xmlIdentifyParentNode.ChildNodes)
                    {
                        if (xmlTempIdentifyNode.NodeType == XmlNodeType.Element)
                        {
                           // Each element child of the section becomes one entry; every field is
                           // assigned again before it is added.
                           objTempIdentifyNode.strName = xmlTempIdentifyNode.Name;
                           objTempIdentifyNode.strText = xmlTempIdentifyNode.Attributes["Text"].InnerText;
                           lstSVDObjectField = new List<IdentifySVDObjectField>();
                           foreach (XmlNode xmlNodeItem in xmlTempIdentifyNode.ChildNodes)
                           {
                               // Only element grandchildren with at least one attribute become
                               // fields, and each of them needs Name, SVDObjectName, Text and Type
                               // attributes.
                               if (xmlNodeItem.NodeType == XmlNodeType.Element && xmlNodeItem.Attributes.Count > 0)
                               {
                                   objTempField.strName = xmlNodeItem.Attributes["Name"].InnerText;
                                   objTempField.strSVDObjectName = xmlNodeItem.Attributes["SVDObjectName"].InnerText;
                                   objTempField.strText = xmlNodeItem.Attributes["Text"].InnerText;
                                   objTempField.strType = xmlNodeItem.Attributes["Type"].InnerText;
                                   lstSVDObjectField.Add(objTempField);
                               }
                           }
                           // A fresh list per identify element keeps the fields of one element out
                           // of the next.
                           objTempIdentifyNode.lstIdentifySVDObjectField = lstSVDObjectField;
                           objIdentifyNodeData.Add(objTempIdentifyNode);
                        }
                    }
                }
            }
            catch (System.Xml.XmlException XmlException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, XmlException.Message + "\n" + XmlException.Source);
                return false;
            }
            
            return true;
        }
        
        private bool ParseGeneralNode()
        {
            // Flattens the GENERAL section into objGeneralNodeData as string pairs, one key per
            // element and one per attribute; a repeated key or other ArgumentException stops
            // parsing with false.
            XmlNode xmlNodeGeneralParentNode;
            
            try
            {
                xmlNodeGeneralParentNode = objXMLdoc.SelectSingleNode("//SVD:GENERAL", this.objXmlNamespaceManager);
                if (xmlNodeGeneralParentNode == null)
                {
                    Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to find the General section in the SVD-XML file");
                    return false;
                }
                else
                {
                    foreach (XmlNode xmlTempGeneralNode in xmlNodeGeneralParentNode.ChildNodes)
                    {
                        if (xmlTempGeneralNode.NodeType == XmlNodeType.Element)
                        {
                            try
                            {
                                // An element with attributes contributes one key per attribute
                                // plus one under its own name; an element without attributes
                                // contributes its text under its own name.
                                if (xmlTempGeneralNode.Attributes.Count > 0)
                                {
                                    foreach (XmlAttribute xmlTempItemAttribute in xmlTempGeneralNode.Attributes)
                                    {
                                        // For <Device Id="5" Rev="2"/> this adds Device_Id mapped
                                        // to 5 and Device_Rev mapped to 2.
                                        objGeneralNodeData.Add(xmlTempGeneralNode.Name + "_" + xmlTempItemAttribute.Name, xmlTempItemAttribute.InnerText);
                                    }
                                    // The plain element name maps to the first attribute's value,
                                    // so the example above also adds Device mapped to 5.
                                    objGeneralNodeData.Add(xmlTempGeneralNode.Name, xmlTempGeneralNode.Attributes[0].InnerText);
                                }
                                else
                                {
                                    objGeneralNodeData.Add(xmlTempGeneralNode.Name, xmlTempGeneralNode.InnerText);
                                }
                            }
                            catch (ArgumentException ArgumentException)
                            {
                                // The element name is added to the trace so the repeated or
                                // invalid entry can be found in the file.
                                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, ArgumentException.Message + " - " + xmlTempGeneralNode.Name + "\n" + ArgumentException.Source);
                                return false;
                            }
                        }
                    }
                }
            }
            catch (System.Xml.XmlException XmlException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, XmlException.Message + "\n" + XmlException.Source);
                return false;
            }
            
            return true;
        }
    }
}
