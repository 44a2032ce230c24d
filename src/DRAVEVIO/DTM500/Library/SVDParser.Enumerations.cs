/*
 * Builds the SVD enumeration lists and adds the private objects that the parsed SVD data depends
 * on. ParseEnumObjects turns one enumeration XML node into a value-to-name list and registers it.
 * AddAdditionalPrivateObject runs after the base enumerations, objects and main menu are filled.
 * It derives restricted lists for limited enum objects, then appends bookkeeping objects. All of
 * this shares objEnumerationData, objSVDObjectsData and objDictHandleNameColl, which maps
 * "ENUMERATION_" and "OBJECT_" keys to a handle equal to the list index plus 3000 or 8000. Errors
 * go to the debug trace, and failure is reported by a false return.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Text;


namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// This class implements the IDDManager interface
    /// </summary>
    public sealed partial class SVDParser : IDDManager
    {
        #region Methods

        #region Parsing

        /// <summary>
        /// Fills objEnumerationData with the values from the SVD EnumRef xml node 
        /// </summary>
        /// <param name="objXMLNode"> XML Data Stream</param>
        private bool ParseEnumObjects(XmlNode objXMLNode)
        {
            EnumRefNode objEnumeration;
            Dictionary<int, string> dictEnumeration;
            string strEnumRefFQ;
            try
            {
                // The whole enumeration is built locally and only stored at the end, so a node
                // whose entries all fail still yields an empty list.
                objEnumeration = new EnumRefNode();
                objEnumeration.strIdentifer = objXMLNode.Attributes["Identifier"].Value;
                dictEnumeration = new Dictionary<int, string>();
                // Only element children count as entries; text, whitespace and comment nodes are
                // passed over by the NodeType check.
                foreach (XmlNode objEntryNodes in objXMLNode.ChildNodes)
                {
                    if (objEntryNodes.NodeType == XmlNodeType.Element)
                    {
                        try
                        {
                            // Value is parsed with objCulture and becomes the key, and Name
                            // becomes the text. For example, an element with Value 2 and Name High
                            // maps key 2 to "High". A missing attribute or a repeated Value lands
                            // in the catches below, so that entry is traced and skipped while
                            // later entries are still read.
                            dictEnumeration.Add(Int32.Parse(objEntryNodes.Attributes["Value"].Value, objCulture), objEntryNodes.Attributes["Name"].Value);
                        }
                        catch (ArgumentNullException)
                        { Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Debug, "Entry is not correct for " + objEnumeration.strIdentifer); }

                        catch (ArgumentException)
                        { Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Debug, "Entry is not correct for " + objEnumeration.strIdentifer); }

                        catch (NullReferenceException)
                        { Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Debug, "Entry is not correct for " + objEnumeration.strIdentifer); }
                    }
                }
                objEnumeration.objDictEnumeration = dictEnumeration;
                // The handle key joins the prefix and the identifier; identifier Mode gives
                // "ENUMERATION_Mode".
                strEnumRefFQ = "ENUMERATION_" + objEnumeration.strIdentifer;
                try
                {
                    // The handle is registered before the list add and taken as Count + 3000,
                    // which is the index the enumeration is about to take plus 3000. If the key
                    // already exists, Add throws first, so the second enumeration is never stored
                    // and handles stay aligned with list positions.
                    objDictHandleNameColl.Add(strEnumRefFQ, objEnumerationData.Count + 3000);
                    objEnumerationData.Add(objEnumeration);
                }
                catch (ArgumentNullException)
                { Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Debug, strEnumRefFQ + " occurs more than once in SVD"); }

                catch (ArgumentException)
                { Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Debug, strEnumRefFQ + " occurs more than once in SVD"); }
            }
            catch (XmlException objXmlException)
            {
                // Only XmlException makes this method report failure.
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, objXmlException.Message + "\n" + objXmlException.Source);
                return false;
            }
            // True is returned even when entries or a duplicate enumeration were dropped; those
            // cases only reach the debug trace.
            return true;
        }

        /// <summary>
        /// Fills the additional private objects in the SVD data
        /// </summary>
        private bool AddAdditionalPrivateObject()
        {
            // The empty Void enumeration is appended first and gets handle Count - 1 + 3000, the
            // index it now holds plus 3000.
            EnumRefNode objEnumeration = new EnumRefNode(0);
            ObjectNode objVoid;
            objEnumeration.strIdentifer = ("&&private&&Void");
            objEnumerationData.Add(objEnumeration);
            objDictHandleNameColl.Add("ENUMERATION_" + objEnumeration.strIdentifer, objEnumerationData.Count - 1 + 3000);
            try
            {
                // The object count is read once, so only the objects present on entry are scanned
                // for restricted enumerations.
                for (int intObjectCounter = objSVDObjectsData.Count, intObjCounter = 0; intObjCounter < intObjectCounter; intObjCounter++)
                {
                    ObjectNode objObject = objSVDObjectsData[intObjCounter];
                    // Only enum-formatted objects that carry a limit get their own derived list;
                    // unlimited ones keep the base list named by strFormatData.
                    if (objObject.enmFormatId == FormatId.FormatID_Enum && objObject.enmLimit != Limit.Limit_None)
                    {
                        objEnumeration = new EnumRefNode(0);
                        // The derived identifier joins the base list name and the object name.
                        // Format Colors and object Mode give "&&Enum&&Colors&&Mode". That makes it
                        // unique per object while it is added to the handle map below.
                        objEnumeration.strIdentifer = "&&Enum" + "&&" + objObject.strFormatData + "&&" + objObject.strIdentifier;
                        if (objObject.enmLimit == Limit.Limit_MinMax)
                        {
                            // A zero increment is replaced by 1 before it is used as a divisor and
                            // step, so min 3, max 5 then yields keys 3, 4 and 5.
                            if (objObject.intLimitIncrement == 0)
                            {
                                objObject.intLimitIncrement = 1;
                            }
                            // Count of values: min 0, max 10, increment 2 gives 6, so keys
                            // 0,2,4,6,8,10 and the max itself is added. Integer division drops a
                            // remainder, and max below min gives a count of one or less.
                            int intLimitCount = (objObject.intMaxLimit - objObject.intMinLimit) / objObject.intLimitIncrement + 1;
                            for (int intLimitCounter = 0; intLimitCounter < intLimitCount; intLimitCounter++)
                            {
                                // Each allowed value is first added with an empty name. It keeps
                                // that empty name if the base list has no entry for it.
                                objEnumeration.objDictEnumeration.Add(objObject.intMinLimit + (intLimitCounter * objObject.intLimitIncrement), string.Empty);
                                int iHandle = 0;
                                // The base list is found by its format name through the handle
                                // map. Subtracting 3000 turns the handle back into an index into
                                // objEnumerationData.
                                GetEntryHandleByName("ENUMERATION", objObject.strFormatData, out iHandle, true);
                                iHandle = iHandle - 3000;
                                // The enumerator walks the base list while writes go to the new
                                // list, which is not yet stored. Assigning during the walk
                                // therefore does not alter the collection being enumerated.
                                IDictionaryEnumerator dictEnum = (objEnumerationData[iHandle].objDictEnumeration.GetEnumerator());
                                while (dictEnum.MoveNext())
                                {
                                    if ((int)dictEnum.Key == (objObject.intMinLimit + (intLimitCounter * objObject.intLimitIncrement)))
                                    {
                                        // The name from the base list is copied onto the matching
                                        // key, so the restricted list keeps the original labels.
                                        objEnumeration.objDictEnumeration[(int)dictEnum.Key] = objEnumerationData[iHandle].objDictEnumeration[(int)dictEnum.Key];
                                    }
                                }
                            }
                        }
                        else if (objObject.enmLimit == Limit.Limit_Set)
                        {
                            // Without blnOrder, the values keep the order of intArrLimitSet. With
                            // blnOrder, the order comes from intArrOrderSet, filtered by the limit
                            // set.
                            if (!objObject.blnOrder)
                            {
                                for (int intArrLimitCount = objObject.intArrLimitSet.Length, intArrLimitCounter = 0; intArrLimitCounter < intArrLimitCount; intArrLimitCounter++)
                                {
                                    // A set of 1, 4 and 9 yields exactly those three keys, each
                                    // named from the base list where it has an entry.
                                    objEnumeration.objDictEnumeration.Add(objObject.intArrLimitSet[intArrLimitCounter], string.Empty);
                                    int iHandle = 0;
                                    GetEntryHandleByName("ENUMERATION", objObject.strFormatData, out iHandle, true);
                                    iHandle = iHandle - 3000;
                                    IDictionaryEnumerator dictEnum = (objEnumerationData[iHandle].objDictEnumeration.GetEnumerator());
                                    while (dictEnum.MoveNext())
                                    {
                                        if (objObject.intArrLimitSet[intArrLimitCounter] == (int)dictEnum.Key)
                                        {
                                            objEnumeration.objDictEnumeration[(int)dictEnum.Key] = objEnumerationData[iHandle].objDictEnumeration[(int)dictEnum.Key];
                                            // Keys in the base list are unique, so the scan can
                                            // stop at the first match.
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int intArrOrderCount = objObject.intArrOrderSet.Length, intArrOrderCounter = 0; intArrOrderCounter < intArrOrderCount; intArrOrderCounter++)
                                {
                                    bool blnIsMatching = false;
                                    // With blnOrder set, values are taken in intArrOrderSet order,
                                    // and any one missing from intArrLimitSet is skipped, so later
                                    // allowed values are still taken.
                                    for (int intArrLimitCount = objObject.intArrLimitSet.Length, intArrLimitCounter = 0; intArrLimitCounter < intArrLimitCount; intArrLimitCounter++)
                                    {
                                        if (objObject.intArrLimitSet[intArrLimitCounter] == objObject.intArrOrderSet[intArrOrderCounter])
                                        {
                                            blnIsMatching = true;
                                            break;
                                        }
                                    }
                                    if (!blnIsMatching)
                                    {
                                        continue;
                                    }
                                    // Reaching this add means the value is in both arrays. Order
                                    // set 9, 1 with limit set 1, 9 adds 9 before 1.
                                    objEnumeration.objDictEnumeration.Add(objObject.intArrOrderSet[intArrOrderCounter], string.Empty);
                                    int iHandle = 0;
                                    GetEntryHandleByName("ENUMERATION", objObject.strFormatData, out iHandle, true);
                                    iHandle = iHandle - 3000;
                                    IDictionaryEnumerator dictEnum = (objEnumerationData[iHandle].objDictEnumeration.GetEnumerator());
                                    while (dictEnum.MoveNext())
                                    {
                                        if (objObject.intArrOrderSet[intArrOrderCounter] == (int)dictEnum.Key)
                                        {
                                            objEnumeration.objDictEnumeration[(int)dictEnum.Key] = objEnumerationData[iHandle].objDictEnumeration[(int)dictEnum.Key];
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // The derived list is stored and given handle index plus 3000, like every
                        // other enumeration.
                        objEnumerationData.Add(objEnumeration);
                        objDictHandleNameColl.Add("ENUMERATION_" + objEnumeration.strIdentifer, objEnumerationData.Count - 1 + 3000);
                        // The object is pointed at its derived list. The ObjectLimit step below
                        // then matches this restricted list, not the base one.
                        objObject.strFormatData = objEnumeration.strIdentifer;
                        // The node is written back at its index, so the new format name and any
                        // defaulted increment are kept in objSVDObjectsData.
                        objSVDObjectsData[intObjCounter] = objObject;
                    }
                }
                // From here on, fixed private objects are appended, each registered at its new
                // index plus 8000.
                objVoid = new ObjectNode();
                objVoid.strIdentifier = "&&private&&Void";
                objVoid.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objVoid.blnDefault = false;
                objVoid.enmFormatId = FormatId.FormatID_Dec;
                objVoid.enmFlags = 0;
                objSVDObjectsData.Add(objVoid);
                // This handle, like those of the other objects, is index plus 8000.
                objDictHandleNameColl.Add("OBJECT_" + objVoid.strIdentifier, objSVDObjectsData.Count - 1 + 8000);
                // This holds a save-flagged string of length 512 with an empty default.
                objVoid = new ObjectNode();
                objVoid.strIdentifier = "&&private_PM&&FileName";
                objVoid.enmDataTypeId = DataTypeId.DataTypeId_String;
                objVoid.intDataLength = 512;
                objVoid.strDefault = string.Empty;
                objVoid.enmFormatId = FormatId.FormatID_Dec;
                objVoid.enmFlags = Flags.Flags_Save;
                objSVDObjectsData.Add(objVoid);
                objDictHandleNameColl.Add("OBJECT_" + objVoid.strIdentifier, objSVDObjectsData.Count - 1 + 8000);
                // Each main-menu entry gets an int state object of length 4, default 0, flagged
                // both Data and Save, named after the menu identifier.
                for (int intMainMenuCount = objMainMenuData.Count, intMainMenuCounter = 0; intMainMenuCounter < intMainMenuCount; intMainMenuCounter++)
                {
                    objVoid = new ObjectNode();
                    objVoid.strIdentifier = "&&Menu_State&&" + objMainMenuData[intMainMenuCounter].strIdentifer;
                    objVoid.enmDataTypeId = DataTypeId.DataTypeId_Int;
                    objVoid.intDataLength = 4;
                    objVoid.intDefault = 0;
                    objVoid.enmFormatId = FormatId.FormatID_Dec;
                    objVoid.enmFlags = Flags.Flags_Data | Flags.Flags_Save;
                    objSVDObjectsData.Add(objVoid);
                    objDictHandleNameColl.Add("OBJECT_" + objVoid.strIdentifier, objSVDObjectsData.Count - 1 + 8000);
                }
                // The object count is captured before the loop, so the ObjectLimit objects
                // appended inside it are not scanned again.
                int intLocalCounter = 0,
                intLocalCounter2 = 0,
                intObjectCount = objSVDObjectsData.Count,
                intEnumCount = objEnumerationData.Count;
                for (intLocalCounter = 0; intLocalCounter < intObjectCount; intLocalCounter++)
                {
                    // Every enum-formatted object gets an ObjectLimit companion, including the
                    // unlimited ones, which still use their base list.
                    if (objSVDObjectsData[intLocalCounter].enmFormatId == FormatId.FormatID_Enum)
                    {
                        objVoid = new ObjectNode();
                        objVoid.strIdentifier = "&&ObjectLimit&&" + objSVDObjectsData[intLocalCounter].strIdentifier;
                        objVoid.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                        for (intLocalCounter2 = 0; intLocalCounter2 < intEnumCount; intLocalCounter2++)
                        {
                            // If no list matches, the counter ends at intEnumCount and the index
                            // below is out of range, which the out-of-range handlers turn into a
                            // false return.
                            if (objEnumerationData[intLocalCounter2].strIdentifer.Equals(objSVDObjectsData[intLocalCounter].strFormatData))
                                break;
                        }
                        // The companion's length is the entry count of the list the object uses. A
                        // restricted list with keys 0, 2, 4 gives a length of 3.
                        objVoid.intDataLength = objEnumerationData[intLocalCounter2].objDictEnumeration.Count;
                        // The default bytes hold the list's index in objEnumerationData as ASCII
                        // decimal, padded with spaces to 255 characters. Index 7 gives "7"
                        // followed by 254 spaces, 255 bytes in all.
                        byte[] bValue = new ASCIIEncoding().GetBytes(intLocalCounter2.ToString(objCulture).PadRight(255));
                        objVoid.bytArrDefaultByteList = bValue;
                        objVoid.enmFormatId = FormatId.FormatID_Bin;
                        objVoid.enmFlags = Flags.Flags_Data | Flags.Flags_Save;
                        // The ReLoad flag of the source object is carried over to its companion.
                        // The same is done for the limit copies below.
                        if ((objSVDObjectsData[intLocalCounter].enmFlags & Flags.Flags_ReLoad) > 0)
                        {
                            objVoid.enmFlags |= Flags.Flags_ReLoad;
                        }
                        objSVDObjectsData.Add(objVoid);
                        objDictHandleNameColl.Add("OBJECT_" + objVoid.strIdentifier, objSVDObjectsData.Count - 1 + 8000);
                    }
                }
                // The recount includes the ObjectLimit companions, so the MinMax scan covers
                // everything appended so far.
                intObjectCount = objSVDObjectsData.Count;
                for (intLocalCounter = 0; intLocalCounter < intObjectCount; intLocalCounter++)
                {
                    if (objSVDObjectsData[intLocalCounter].enmLimit == Limit.Limit_MinMax)
                    {
                        objVoid = new ObjectNode();
                        objVoid.strIdentifier = "&&CurrentLimitMin" + "&&" + objSVDObjectsData[intLocalCounter].strIdentifier;
                        objVoid.enmDataTypeId = objSVDObjectsData[intLocalCounter].enmDataTypeId;
                        objVoid.intDataLength = objSVDObjectsData[intLocalCounter].intDataLength;
                        // Only Dec and Bin formats are copied; any other format is stored as Dec
                        // on the limit copy.
                        if (objSVDObjectsData[intLocalCounter].enmFormatId == FormatId.FormatID_Dec ||
                            objSVDObjectsData[intLocalCounter].enmFormatId == FormatId.FormatID_Bin)
                            objVoid.enmFormatId = objSVDObjectsData[intLocalCounter].enmFormatId;
                        else
                            objVoid.enmFormatId = FormatId.FormatID_Dec;

                        // Float and double objects take their minimum from dblMinLimit into
                        // dblDefault. All other types use intMinLimit into intDefault.
                        if (objSVDObjectsData[intLocalCounter].enmDataTypeId == DataTypeId.DataTypeID_Float ||
                                objSVDObjectsData[intLocalCounter].enmDataTypeId == DataTypeId.DataTypeId_Double)
                            objVoid.dblDefault = objSVDObjectsData[intLocalCounter].dblMinLimit;
                        else
                            objVoid.intDefault = objSVDObjectsData[intLocalCounter].intMinLimit;

                        objVoid.enmFlags = Flags.Flags_Data | Flags.Flags_Save;
                        if ((objSVDObjectsData[intLocalCounter].enmFlags & Flags.Flags_ReLoad) > 0)
                            objVoid.enmFlags |= Flags.Flags_ReLoad;
                        objSVDObjectsData.Add(objVoid);
                        objDictHandleNameColl.Add("OBJECT_" + objVoid.strIdentifier, objSVDObjectsData.Count - 1 + 8000);
                    }
                }
                // This second pass runs after every CurrentLimitMin object exists. As a result,
                // all minimum copies precede all maximum copies in the list, rather than sitting
                // in pairs.
                intObjectCount = objSVDObjectsData.Count;
                for (intLocalCounter = 0; intLocalCounter < intObjectCount; intLocalCounter++)
                {
                    if (objSVDObjectsData[intLocalCounter].enmLimit == Limit.Limit_MinMax)
                    {
                        objVoid = new ObjectNode();
                        objVoid.strIdentifier = "&&CurrentLimitMax" + "&&" + objSVDObjectsData[intLocalCounter].strIdentifier;
                        objVoid.enmDataTypeId = objSVDObjectsData[intLocalCounter].enmDataTypeId;
                        objVoid.intDataLength = objSVDObjectsData[intLocalCounter].intDataLength;
                        if (objSVDObjectsData[intLocalCounter].enmFormatId == FormatId.FormatID_Dec ||
                            objSVDObjectsData[intLocalCounter].enmFormatId == FormatId.FormatID_Bin)
                            objVoid.enmFormatId = objSVDObjectsData[intLocalCounter].enmFormatId;
                        else
                            objVoid.enmFormatId = FormatId.FormatID_Dec;

                        // The maximum follows the same type split as the minimum: double limits
                        // for float and double, integer limits otherwise.
                        if (objSVDObjectsData[intLocalCounter].enmDataTypeId == DataTypeId.DataTypeID_Float ||
                                objSVDObjectsData[intLocalCounter].enmDataTypeId == DataTypeId.DataTypeId_Double)
                            objVoid.dblDefault = objSVDObjectsData[intLocalCounter].dblMaxLimit;
                        else
                            objVoid.intDefault = objSVDObjectsData[intLocalCounter].intMaxLimit;

                        objVoid.enmFlags = Flags.Flags_Data | Flags.Flags_Save;
                        if ((objSVDObjectsData[intLocalCounter].enmFlags & Flags.Flags_ReLoad) > 0)
                            objVoid.enmFlags |= Flags.Flags_ReLoad;
                        objSVDObjectsData.Add(objVoid);
                        objDictHandleNameColl.Add("OBJECT_" + objVoid.strIdentifier, objSVDObjectsData.Count - 1 + 8000);
                    }
                }
                // The Address object is appended last, a save-flagged string of length 100 with an
                // empty default.
                objVoid = new ObjectNode();
                objVoid.strIdentifier = "&&private_PM&&Address";
                objVoid.enmDataTypeId = DataTypeId.DataTypeId_String;
                objVoid.intDataLength = 100;
                objVoid.strDefault = string.Empty;
                objVoid.enmFormatId = FormatId.FormatID_Dec;
                objVoid.enmFlags = Flags.Flags_Save;
                objSVDObjectsData.Add(objVoid);
                objDictHandleNameColl.Add("OBJECT_" + objVoid.strIdentifier, objSVDObjectsData.Count - 1 + 8000);
            }
            catch (NullReferenceException objNullReferenceException)
            {
                // Only these four exception types are caught. Entries added before the failure
                // stay in both collections, and the false return reports the error.
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, objNullReferenceException.Message + "\n" + objNullReferenceException.Source);
                return false;
            }
            catch (IndexOutOfRangeException objIndexOutOfRangeException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, objIndexOutOfRangeException.Message + "\n" + objIndexOutOfRangeException.Source);
                return false;
            }
            catch (ArgumentOutOfRangeException objArgumentOutOfRangeException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, objArgumentOutOfRangeException.Message + "\n" + objArgumentOutOfRangeException.Source);
                return false;
            }
            catch (InvalidCastException objInvalidCastException)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, objInvalidCastException.Message + "\n" + objInvalidCastException.Source);
                return false;
            }
            // True means every enumeration and private object was appended and registered.
            return true;
        }
        #endregion Parsing
        #endregion Methods
    }
}
