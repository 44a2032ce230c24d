/*
 * Extends the parsed collections with built-in entries by appending to three shared stores:
 * objEnumerationData for enumerations, objSVDObjectsData for variables, and objDictHandleNameColl,
 * which maps "ENUMERATION_" or "OBJECT_" plus an identifier to a handle derived from the entry's
 * list position. AddPrivateObject works in a fixed order: two built-in enumerations, reduced
 * enumerations for limited enumerated variables, a fixed set of variables, menu visibility
 * variables, then companion variables computed from everything before them. The order matters
 * because each later loop reads list counts and format data left by the earlier steps. Record and
 * sequence dependents come last and are the only part that tolerates duplicate names.
 */
using System;
using System.Collections;
using System.Text;

namespace DRAVEVIO.DTM500.Library
{
    public sealed partial class SVDParser:IDDManager
    {
        #region "Adding Private Object"
        /// <summary>
        /// Registers the built-in private enumerations and variables after a description is loaded,
        /// each with a lookup handle in objDictHandleNameColl. Enumeration handles are their index
        /// in objEnumerationData plus 3000, and object handles are their index in objSVDObjectsData
        /// plus 8000. Returns true when every step ran, and false after logging a null reference,
        /// index or cast error. Entries added before such an error stay registered.
        /// </summary>
        private bool AddPrivateObject()
        {
            // Reused for every enumeration built here. A fresh EnumRefNode is created before each
            // new one, so earlier entries already added to objEnumerationData are never changed
            // through this variable.
            EnumRefNode objEnumerated= new EnumRefNode(0);
            // Reassigned to a fresh node before every fixed, menu and companion variable further
            // down, so no field set for one variable carries over to the next.
            ObjectNode objObjectNode=new ObjectNode();
            // Only the three exception types caught at the end turn into a false result. Any other
            // exception leaves this method uncaught, such as the ArgumentException from a
            // duplicate handle name outside the record and sequence loops.
            try
            {
                // The identifier of the object named "&&private&&Connect" points to this
                // enumeration by name, so both strings must stay identical.
                objEnumerated.strIdentifer="&&private&&ConnectState";
                // Each connect state is keyed by its integer value and labelled with its enum
                // name.
                objEnumerated.objDictEnumeration.Add((int)ConnectStates.ERROR,ConnectStates.ERROR.ToString());
                // A value shared by two ConnectStates members would make the second Add throw, so
                // the enum values must stay distinct for this block to finish.
                objEnumerated.objDictEnumeration.Add((int)ConnectStates.Connected,ConnectStates.Connected.ToString());
                objEnumerated.objDictEnumeration.Add((int)ConnectStates.NotConnected,ConnectStates.NotConnected.ToString());
                objEnumerated.objDictEnumeration.Add((int)ConnectStates.Connecting,ConnectStates.Connecting.ToString());
                objEnumerated.objDictEnumeration.Add((int)ConnectStates.DisConnecting,ConnectStates.DisConnecting.ToString());
                // After this line the enumeration holds six entries, so the ObjectLimit companion
                // of &&private&&Connect, built further down, is 6 bytes long with six 0xFF bytes
                // as its default.
                objEnumerated.objDictEnumeration.Add((int)ConnectStates.NOT_INITIALIZED,ConnectStates.NOT_INITIALIZED.ToString());
                // Appended after the enumerations parsed from the description, so its index, and
                // with it its handle, depends on how many enumerations the description defined.
                objEnumerationData.Add(objEnumerated);
                // Count-1 after the Add is the index just taken, so the handle is that index plus
                // 3000. For example, a list that already holds 7 entries gives the new one index 7
                // and handle 3007.
                objDictHandleNameColl.Add("ENUMERATION_" + objEnumerated.strIdentifer,objEnumerationData.Count-1+3000);
                objEnumerated=new EnumRefNode(0);
                // The "&&private&&OEMService" object refers to this identifier through its format
                // data.
                objEnumerated.strIdentifer="&&OEMServiceState&&";
                // Four entries, so the ObjectLimit companion of &&private&&OEMService becomes 4
                // bytes long.
                objEnumerated.objDictEnumeration.Add((int)OEMService.OEMSERVICE_STATE_NOT_SUPPORTED,OEMService.OEMSERVICE_STATE_NOT_SUPPORTED.ToString());
                objEnumerated.objDictEnumeration.Add((int)OEMService.OEMSERVICE_STATE_SUPPORTED,OEMService.OEMSERVICE_STATE_SUPPORTED.ToString());
                objEnumerated.objDictEnumeration.Add((int)OEMService.OEMSERVICE_STATE_REQUESTED,OEMService.OEMSERVICE_STATE_REQUESTED.ToString());
                objEnumerated.objDictEnumeration.Add((int)OEMService.OEMSERVICE_STATE_ACCEPTED,OEMService.OEMSERVICE_STATE_ACCEPTED.ToString());
                // Appended right after the connect-state enumeration, so its handle is exactly one
                // higher.
                objEnumerationData.Add(objEnumerated);
                // Both built-in enumerations are registered before the reduction loop, so every
                // reduced enumeration takes an index after these two.
                objDictHandleNameColl.Add("ENUMERATION_" + objEnumerated.strIdentifer,objEnumerationData.Count-1+3000);
                // Captured once before the loop. This loop only adds to objEnumerationData, so the
                // bound covers exactly the objects parsed from the description, before any private
                // object is added.
                int Count=objSVDObjectsData.Count;
                // Each parsed variable is visited once, by position. A match is rewritten at the
                // same position, so list indices and the object handles already derived from them
                // do not move.
                for(int intCount=0;intCount<Count;intCount++)
                {
                    // Read by position so that the branch below can edit this node and then store
                    // it back at the same index at its end.
                    ObjectNode tempObjNode = objSVDObjectsData[intCount];
                    // Only enumerated variables that carry a limit get their own reduced
                    // enumeration. Unlimited ones keep their original one.
                    if(tempObjNode.enmFormatId == FormatId.FormatID_Enum && tempObjNode.enmLimit != Limit.Limit_None)
                    {
                        //Creating and Adding Private Enumeration Items...
                        objEnumerated=new EnumRefNode(0);
                        // The name combines the original enumeration and the variable, so two
                        // variables limiting the same enumeration do not collide.
                        objEnumerated.strIdentifer="&&Enum&&"+tempObjNode.strFormatData+"&&"+tempObjNode.strIdentifier;
                        // Populating the enumeration Items for this Limit Reference..
                        if(tempObjNode.enmLimit == Limit.Limit_MinMax)
                        {// Handling Min. Max. Possible Reference value..
                            // A zero increment would make the division below fail, so it is
                            // treated as a step of 1.
                            if(tempObjNode.intLimitIncrement == 0)
                                tempObjNode.intLimitIncrement = 1;
                            // Uses integer division, and the loop runs from 0 to limit inclusive.
                            // For example, min 0, max 10 and increment 2 give limit 5 and the
                            // values 0, 2, 4, 6, 8 and 10.
                            int limit = (tempObjNode.intMaxLimit - tempObjNode.intMinLimit) / tempObjNode.intLimitIncrement;
                            // A zero step is replaced by 1, and that increment stays in the node,
                            // because the whole node is stored back below. Integer division
                            // truncates toward zero. Min 0, max 9 and increment 2 give limit 4, so
                            // 9 is not listed. Min 5 and max 1 give limit -4 and no values at all,
                            // which leaves an empty enumeration.
                            for(int i=0;i<=limit;i++)
                            {
                                // Each value starts with an empty label. It gets a label below
                                // only if the base enumeration has the same key, so values missing
                                // from the base keep an empty label.
                                objEnumerated.objDictEnumeration.Add(tempObjNode.intMinLimit+ (i*tempObjNode.intLimitIncrement), string.Empty);
                                // The return value of GetEntryHandleByName is not used. The base
                                // enumeration named by strFormatData must already be registered,
                                // or the handle, and the list index made from it, are not valid.
                                int intEnumRef =  0 ;
                                // Looks up the handle of the enumeration the variable originally
                                // referenced, which is still held in strFormatData at this point.
                                GetEntryHandleByName("ENUMERATION",tempObjNode.strFormatData,out intEnumRef,true);
                                // Turns the handle back into a list index by removing the 3000
                                // offset applied at registration.
                                intEnumRef -= 3000;
                                // Labels are written into objEnumerated, not into the base
                                // dictionary being enumerated, so the enumerator stays valid while
                                // the loop assigns.
                                IDictionaryEnumerator dicEnum=objEnumerationData[intEnumRef].objDictEnumeration.GetEnumerator();
                                // This scan has no break, so it runs through the whole base
                                // enumeration for every value. Keys are unique, so at most one
                                // label is copied per value.
                                while(dicEnum.MoveNext())
                                {
                                    // The indexer overwrites the empty label already stored under
                                    // this key rather than adding a second entry.
                                    if((int)dicEnum.Key == tempObjNode.intMinLimit+ (i*tempObjNode.intLimitIncrement))
                                        objEnumerated.objDictEnumeration[(int)dicEnum.Key]=(objEnumerationData[intEnumRef].objDictEnumeration[(int)dicEnum.Key]);
                                }
                            }
                        } 
                        else if(tempObjNode.enmLimit == Limit.Limit_Set)
                        {
                            // Populating the enumeration Items from LimitSet for this Limit Reference..

                            if(tempObjNode.blnOrder ==false)
                            {
                                // The values come straight from the variable's limit set, in
                                // stored order.
                                int limit = tempObjNode.intArrLimitSet.Length;
                                // An empty limit set is filled by AddEnumValues first, and the
                                // length is read again so the loop sees the new entries.
                                if(limit == 0)
                                {
                                    // Passed by ref, so the limit set that AddEnumValues leaves on
                                    // the node is the one read on the next line and later stored
                                    // back at the end of the branch.
                                    AddEnumValues(ref tempObjNode);
                                    // If the set is still empty after this, the loop below adds
                                    // nothing and the reduced enumeration registered further down
                                    // has no items.
                                    limit = tempObjNode.intArrLimitSet.Length;
                                }
                                // For example, a limit set {2, 0} over a base with keys 0, 1 and 2
                                // gives entries 2 and 0 with the base labels, while key 1 is left
                                // out of the reduced enumeration.
                                for(int i=0;i<limit;i++)
                                {
                                    // Adding a value that appears twice in the limit set makes the
                                    // dictionary throw.
                                    objEnumerated.objDictEnumeration.Add(tempObjNode.intArrLimitSet[i], string.Empty);
                                    int intEnumRef =  0;
                                    GetEntryHandleByName("ENUMERATION",tempObjNode.strFormatData,out intEnumRef,true);
                                    intEnumRef -= 3000;
                                    // Labels are copied from the base enumeration. The inner loop
                                    // stops at the first matching key.
                                    IDictionaryEnumerator dicEnum=objEnumerationData[intEnumRef].objDictEnumeration.GetEnumerator();
                                    while(dicEnum.MoveNext())
                                    {
                                        if(tempObjNode.intArrLimitSet[i] == (int)dicEnum.Key)
                                        {
                                            objEnumerated.objDictEnumeration[(int)dicEnum.Key]=(objEnumerationData[intEnumRef].objDictEnumeration[(int)dicEnum.Key]);
                                            break;
                                        }
                                    }
                                }
                            } // Normal Order setting...

                            else
                            {
                                // Order is Important, so follow the order..
                                for(int i=0;i<tempObjNode.intArrOrderSet.Length;i++)
                                {
                                    // Validating the Order set with the limit set..
                                    bool isValidMember=false;
                                    // Checks that the ordered value is also a member of the limit
                                    // set.
                                    for(int j=0;j<tempObjNode.intArrLimitSet.Length;j++)
                                    {
                                        // For example, order set {3, 1, 7} with limit set {1, 3}
                                        // yields 3 and then 1. The value 7 fails this check and is
                                        // skipped. An empty order set adds nothing, even when the
                                        // limit set has values.
                                        if(tempObjNode.intArrLimitSet[j]==tempObjNode.intArrOrderSet[i])
                                        {
                                            isValidMember=true;
                                            break;
                                        }
                                    }
                                    // An ordered value that is not in the limit set is skipped, so
                                    // later allowed values are still taken.
                                    if(isValidMember==false)
                                        continue;
                                    // Entries are added in order-set order rather than limit-set
                                    // order.
                                    objEnumerated.objDictEnumeration.Add(tempObjNode.intArrOrderSet[i],string.Empty);
                                    // A value listed twice in the order set passes the membership
                                    // check both times, so the Add just above throws on its second
                                    // occurrence.
                                    int intEnumRef =  0;
                                    GetEntryHandleByName("ENUMERATION",tempObjNode.strFormatData,out intEnumRef,true);
                                    intEnumRef -= 3000;
                                    IDictionaryEnumerator dicEnum=objEnumerationData[intEnumRef].objDictEnumeration.GetEnumerator();
                                    while(dicEnum.MoveNext())
                                    {
                                        if(tempObjNode.intArrOrderSet[i] == (int)dicEnum.Key)
                                        {
                                            objEnumerated.objDictEnumeration[(int)dicEnum.Key]=(objEnumerationData[intEnumRef].objDictEnumeration[(int)dicEnum.Key]);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // The reduced enumeration is registered even when no values were added to
                        // it.
                        objEnumerationData.Add(objEnumerated);
                        // The key embeds both names. For example, a variable Level that limits an
                        // enumeration Units is registered as "ENUMERATION_&&Enum&&Units&&Level".
                        // If that name is already in the collection, this Add throws, and the
                        // catches at the end of the method do not handle that exception.
                        objDictHandleNameColl.Add("ENUMERATION_" + objEnumerated.strIdentifer,objEnumerationData.Count-1+3000);
                        // From here on, the variable refers to its reduced enumeration. The
                        // ObjectLimit step later looks the enumeration up by this name, so it
                        // sizes against the reduced set.
                        tempObjNode.strFormatData=objEnumerated.strIdentifer;
                        // Stores the updated node back at the same index, so the list holds the
                        // new format data.
                        objSVDObjectsData[intCount]=tempObjNode;
                    }
                }
                // From here on, each private variable is appended to objSVDObjectsData, and its
                // handle is its new index plus 8000.
                objObjectNode =  new ObjectNode();
                // Marked ENUMERATED against the connect-state enumeration, so the ObjectLimit loop
                // later gives it a companion. It is appended after the reduction loop, so it is
                // never reduced itself, whatever limit it carries.
                objObjectNode.strIdentifier="&&private&&Connect";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 16;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Enum;
                // Must match the identifier given to the connect-state enumeration above.
                objObjectNode.strFormatData = "&&private&&ConnectState";
                // Read-only. Its ObjectLimit companion is still readable and writable, because
                // companions take fixed flags and inherit only Flags_PrivateAsync from their
                // source.
                objObjectNode.enmFlags = Flags.Flags_Read;
                // Lands right after the last parsed variable, because the reduction loop above
                // never changes the length of this list.
                objSVDObjectsData.Add(objObjectNode);
                // Count-1 after the Add is the new index. For example, the 40th object gets index
                // 39 and handle 8039.
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                // The fixed variables are appended one after another, so their handles are
                // consecutive. If &&private&&Connect got 8039, this one gets 8040,
                // &&private&&CurrentSource 8041, and so on down the list.
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&EastSetup_StartUpGUI";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 8;
                objObjectNode.intDefault = 2;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&CurrentSource";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 16;
                // A limit set of {1, 2} with default 1. Because the format is DECIMAL rather than
                // ENUMERATED, the enumeration loop above never turns this set into an enumeration.
                objObjectNode.enmLimit = Limit.Limit_Set;
                objObjectNode.intArrLimitSet = new int[2];
                objObjectNode.intArrLimitSet[0] = 1;
                objObjectNode.intArrLimitSet[1] = 2;
                objObjectNode.intDefault = 1;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                // Boolean variables in this list set blnDefault rather than intDefault. They are
                // given no data length and use FormatID_String as their format.
                objObjectNode.strIdentifier="&&private&&Dirty";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);


                objObjectNode =  new ObjectNode();
                // Of the fixed variables, this is the only one that sets Limit_MinMax. Its UInt
                // type, length 8 and Dec format are copied to the companions made for it later.
                objObjectNode.strIdentifier="&&private&&UserLevel";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 8;
                // The range 0 to 5 makes this variable pick up a CurrentLimitMin/CurrentLimitMax
                // pair in the range loop further down.
                objObjectNode.enmLimit = Limit.Limit_MinMax;
                objObjectNode.intMinLimit = 0; 
                // Its companions come out as &&CurrentLimitMin&&&&private&&UserLevel with default
                // 0 and &&CurrentLimitMax&&&&private&&UserLevel with default 5, both UInt with
                // length 8 and Dec format.
                objObjectNode.intMaxLimit = 5;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&SERVICE_ACCESS";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                // String variables here set strDefault to String.Empty and a length that differs
                // per variable. It is 100 here and for Address and TagName, 200 for Descriptor,
                // 260 for FileName and SVDPath, 10 for DeviceID and VendorID, 36 for the EasySetup
                // invoke IDs, 39 for GUItoLoad and 255 for the rest.
                objObjectNode.strIdentifier="&&private&&PRINT_FILE";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 100;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&OEM_ACCESS";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&ViewGotFocus";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                // Of the &&private_PM&& strings, Address, TagName and Descriptor are readable and
                // writable. FileName, DeviceID, VendorID and SVDPath further down carry Flags_Read
                // only.
                objObjectNode.strIdentifier="&&private_PM&&Address";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 100;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PM&&TagName";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 100;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PM&&Descriptor";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 200;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PM&&FileName";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 260;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                // Read-only, unlike most of the string variables around it.
                objObjectNode.enmFlags = Flags.Flags_Read;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                // Country Code
                objObjectNode =  new ObjectNode();
                // UInt, length 16, default 0, Dec format, readable and writable. DatasetStatus,
                // DataModified, DataInvalid and DataInsecure further down share exactly these
                // settings.
                objObjectNode.strIdentifier="&&private&&CountryCode";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 16;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PM&&DeviceID";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 10;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PM&&VendorID";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 10;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PM&&SVDPath";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 260;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                // Among the fixed UInt variables of length 32, this is the only one with
                // Flags_Read alone. All the others of that length are readable and writable.
                objObjectNode.strIdentifier="&&private_FDT&&ActiveForms";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 32;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_FDT&&EngineeringContext";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 32;
                // The only fixed variable with Hex format. Its default is written in decimal, with
                // the hexadecimal form noted beside it.
                objObjectNode.intDefault = 268435455;//0xFFFFFFF;
                objObjectNode.enmFormatId = FormatId.FormatID_Hex;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                // The second of the two fixed ENUMERATED variables. Unlike &&private&&Connect it
                // is writable, and its ObjectLimit companion is sized from the four OEM service
                // states.
                objObjectNode.strIdentifier="&&private&&OEMService";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 16;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Enum;
                // Must match the identifier of the OEM service enumeration registered above.
                objObjectNode.strFormatData ="&&OEMServiceState&&";
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                // Its format is FormatID_String, so the ObjectLimit loop passes it by and it gets
                // no companion from that loop.
                objObjectNode.strIdentifier="&&private&&Pwd";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                // Carries only PRIVTASYNC, without READ_ACCESS or WRITE_ACCESS.
                objObjectNode.enmFlags = Flags.Flags_PrivateAsync;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                // Read-only, while &&private_Fdt&&ErrorMessage and &&private_Fdt&&UserMessage
                // below are readable and writable.
                objObjectNode.strIdentifier="&&private&&Message";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode = new ObjectNode();
                // This entry uses the prefix &&private_Fdt&&, as do ErrorMessage,
                // InstanceRelatedPath, PrivateDialogEnabled and UserMessage. Other entries use
                // &&private_FDT&&. Each handle key copies the spelling exactly as written.
                objObjectNode.strIdentifier="&&private_Fdt&&Locked";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_Fdt&&ErrorMessage";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_Fdt&&InstanceRelatedPath";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                // Defaults to true. Among the fixed booleans, only this one,
                // &&private_PB&&StatusChannel, &&private&&UseDefaultSettings,
                // &&private&&EasySetup_SeqCompletedResult and &&private&&NoValidDataset default to
                // true.
                objObjectNode.strIdentifier="&&private_Fdt&&PrivateDialogEnabled";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = true;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_Fdt&&UserMessage";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_FDT&&XMLSchemaPath";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&SystemGUILabel";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_FDT&&FDT_InvokeId";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_FDT&&FDT_Operation";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_FDT&&ActiveX_Viewname";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_FDT&&modifiedInDevice";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&DiagnosisStatus";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 32;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&DiagnosisDescription";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault= String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&DatasetStatus";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 16;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&DataModified";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 16;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&DataInvalid";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 16;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&DataInsecure";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 16;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&UploadDownloadStarted";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);


                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&DTMResourceNameSpace";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&BMCP_DATA";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&BMCP_CRC_DATA";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 32;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                // The &&private&&PBHWI entries mix two shapes. ProtocolVariant, ManufacturerExtn,
                // CommunicationError, SwRevisionPA, HwRevisionPA, DeviceID, IdSerial and IdTag are
                // strings of length 255. IdTypeID, ProfileRev, DeviceManID and ProfileType are
                // UInt of length 32 in Dec format.
                objObjectNode.strIdentifier="&&private&&PBHWIProtocolVariant";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PBHWIIdTypeID";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 32;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PBHWIManufacturerExtn";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PBHWICommunicationError";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PBHWISwRevisionPA";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PBHWIHwRevisionPA";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PBHWIProfileRev";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 32;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PBHWIDeviceManID";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 32;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PBHWIDeviceID";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PBHWIProfileType";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 32;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PBHWIIdSerial";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PBHWIIdTag";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&WriteProtectionStatus";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&NavigationNodeSelected";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&InvalidModifiedStateNode";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                // This identifier begins with &&&&private&&. Its handle key is "OBJECT_" followed
                // by exactly that text, so any lookup must use the same spelling.
                objObjectNode.strIdentifier="&&&&private&&ValidModifiedStateNode";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&ValidNotmodifiedStateNode";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                // The &&private_PB&& entries are four strings of length 255 (ChannelName and the
                // three CHANNEL_Range values), two booleans, and two UInt values of length 32 for
                // the DPAddress bit position and bit length.
                objObjectNode.strIdentifier="&&private_PB&&ChannelName";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);


                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PB&&StatusChannel";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = true;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PB&&ProtectedByChannelAssignment";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);


                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PB&&CHANNEL_RangeUpper";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PB&&CHANNEL_RangeLower";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);


                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PB&&CHANNEL_RangeUnit";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PB&&DPAddress_BitPosition";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 32;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
   
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private_PB&&DPAddress_BitLength";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                objObjectNode.intDataLength = 32;
                objObjectNode.intDefault = 0;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PreparetoReleaseComm";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PreparetoRelease";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);


                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&TrendLogPath";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);


                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&TrendInstanceTime";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&TrendAutoLogEnabled";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&CommErrorCause";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);


                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&GSDFile";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&ImportActive";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);


                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&SaveToDatabaseActive";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&ParametersModified";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&UseDefaultSettings";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = true;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                // Of the fixed variables, only this one and &&private&&Pwd carry
                // Flags_PrivateAsync. Neither is ENUMERATED, so the flag is not passed to an
                // ObjectLimit companion for either.
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write
                    |Flags.Flags_PrivateAsync;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&EasySetup_UploadInvokeID";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 36;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&EasySetup_DownloadInvokeID";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 36;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&EasySetup_SeqCompletedInvokeID";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 36;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&EasySetup_SeqCompletedResult";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = true;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&GUItoLoad";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 39;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);


                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PROFIBUSStatusEncoding";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PROFIBUSCondensedStatus";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PROFIBUSExpandedStatus";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&CommunicationActive";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PAModulesDefault";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PAModulesSelected";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_String;
                objObjectNode.intDataLength = 255;
                objObjectNode.strDefault=String.Empty;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PAModulesAreMutuallyExclusive";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&PAModulesAllMustbeSelected";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = false;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&NoofPAModulestobeSelected";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Int;
                objObjectNode.intDataLength = 16;
                // The default is -1, which is why the type is SIGNED.
                objObjectNode.intDefault = -1;
                objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                
                objObjectNode =  new ObjectNode();
                objObjectNode.strIdentifier="&&private&&NoValidDataset";
                objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Boolean;
                objObjectNode.blnDefault = true;
                objObjectNode.enmFormatId = FormatId.FormatID_String;
                objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                objSVDObjectsData.Add(objObjectNode);
                objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);

                // User Menu and its corresponding Object Limits..

                #region User Menu
                int intCount1  =  0 ,intCount2 = objMenuItemsData.Count;

                // Creating Menu visibility Variables..
                // One for each Menu entry..

                for(int i=0;i<intCount2;i++)
                { 
                    // Runs once per menu item, and an empty menu list adds nothing. The handles
                    // carry on from the last fixed variable.
                    objObjectNode  = new  ObjectNode();
                    // One visibility variable per menu entry, named after the menu's identifier.
                    // Two menus with the same identifier make the dictionary Add throw.
                    objObjectNode.strIdentifier = "&&Menu_State&&" + objMenuItemsData[i].strIdentifier;
                    objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                    objObjectNode.intDataLength = 4;
                    objObjectNode.intDefault = 0;
                    objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                    objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                    objSVDObjectsData.Add(objObjectNode);
                    // The handle rule is the same as for the fixed variables. With 3 menu items
                    // after a last fixed handle of 8150, they get 8151, 8152 and 8153.
                    objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                }
                #endregion

                // Read again after the menu variables, so the ObjectLimit loop covers parsed,
                // private and menu variables. Objects this loop adds are beyond the bound, and
                // they are HEXADECIMAL anyway.
                intCount2  = objSVDObjectsData.Count;
                // Holds the enumeration count inside the loop below. The record section later
                // reuses it for the record count.
                int intCount3 = 0;
                // Object Limit to be set by the Userlevel Variables..
                for(int i=0;i<intCount2;i++)
                {
                    // Every enumerated variable gets a companion limit string. This includes the
                    // private ones and those whose enumeration was reduced above.
                    if(objSVDObjectsData[i].enmFormatId == FormatId.FormatID_Enum)
                    {
                        // For &&private&&Connect this loop produces
                        // &&ObjectLimit&&&&private&&Connect, sized from the six connect states.
                        objObjectNode  = new ObjectNode();
                        objObjectNode.strIdentifier = "&&ObjectLimit&&" + objSVDObjectsData[i].strIdentifier;
                        objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Octets; // CHARACTERSTRING is the octet string read with GetOctets, not a text
                        // Read again for each variable, but nothing in this loop adds
                        // enumerations, so the value is the same every time.
                        intCount3 = objEnumerationData.Count;
                        // Parsed enumerations sit at lower indices than those added in this
                        // method, so when two names differ only in case, the parsed one is used.
                        // If nothing matches, intCount1 ends equal to the count, and the index
                        // used on the length line points past the last enumeration.
                        for(intCount1=0;intCount1<intCount3;intCount1++)
                        {
                            // The enumeration is matched by name without regard to case. The first
                            // match wins.
                            if(objEnumerationData[intCount1].strIdentifer.Equals(objSVDObjectsData[i].strFormatData, StringComparison.CurrentCultureIgnoreCase))
                                break;
                        }
                        // One byte per enumeration item. For example, a 4-item enumeration gives a
                        // 4-byte value whose default is four 0xFF characters.
                        objObjectNode.intDataLength = objEnumerationData[intCount1].objDictEnumeration.Count;
                        StringBuilder strValue = new StringBuilder();
                        // Runs once per enumeration item, not once per unit of the source
                        // variable's own data length.
                        for(int j=0;j<objObjectNode.intDataLength;j++)
                        {
                            // Each appended character is U+00FF. An enumeration with no items
                            // gives an empty string, so the companion has length 0 and an empty
                            // default.
                            strValue.Append(Char.ConvertFromUtf32(0xFF));
                        }
                        // ISO-8859-1 maps U+00FF to the single byte 0xFF, so the byte list holds
                        // exactly intDataLength bytes, each 0xFF.
                        objObjectNode.bytArrDefaultByteList = Encoding.GetEncoding("iso-8859-1").GetBytes(strValue.ToString());
                        objObjectNode.enmFormatId = FormatId.FormatID_Hex;
                        // Readable and writable even when the enumerated variable is read-only, as
                        // &&private&&Connect is.
                        objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                        // A variable marked PRIVTASYNC passes that flag on to its companion limit
                        // variable.
                        if(((int)objSVDObjectsData[i].enmFlags & (int)Flags.Flags_PrivateAsync) > 0)
                            objObjectNode.enmFlags |= Flags.Flags_PrivateAsync;
                        objSVDObjectsData.Add(objObjectNode);
                        objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                    }
                }

                // Read again here, so this bound also includes the ObjectLimit companions. Those
                // have no MINMAXLIMIT, so they are skipped.
                intCount2  = objSVDObjectsData.Count;
                for(int i=0;i<intCount2;i++)
                {
                    // Each min/max-limited variable gets a current-min and a current-max variable
                    // with the same data type and length. Their defaults are the variable's own
                    // limits.
                    if(objSVDObjectsData[i].enmLimit == Limit.Limit_MinMax)
                    {
                        objObjectNode  = new ObjectNode();
                        objObjectNode.strIdentifier = "&&CurrentLimitMin&&" + objSVDObjectsData[i].strIdentifier;
                        objObjectNode.enmDataTypeId = objSVDObjectsData[i].enmDataTypeId;
                        objObjectNode.intDataLength = objSVDObjectsData[i].intDataLength;
                        // INTEGER and HEXADECIMAL formats are kept. Every other format is shown as
                        // DECIMAL.
                        if(objSVDObjectsData[i].enmFormatId == FormatId.FormatID_Dec || objSVDObjectsData[i].enmFormatId == FormatId.FormatID_Hex)
                            objObjectNode.enmFormatId = objSVDObjectsData[i].enmFormatId;
                        else
                            objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                        // Float and double limits are held in the double fields. Every other type
                        // uses the integer fields.
                        if(objSVDObjectsData[i].enmDataTypeId == DataTypeId.DataTypeID_Float || objSVDObjectsData[i].enmDataTypeId == DataTypeId.DataTypeId_Double)
                            objObjectNode.dblDefault = objSVDObjectsData[i].dblMinLimit;
                        else
                            objObjectNode.intDefault = objSVDObjectsData[i].intMinLimit;
                        // Companions start readable and writable whatever the source variable's
                        // own access flags are. Only Flags_PrivateAsync is carried over from the
                        // source.
                        objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                        if(((int)objSVDObjectsData[i].enmFlags & (int)Flags.Flags_PrivateAsync) > 0)
                            objObjectNode.enmFlags |= Flags.Flags_PrivateAsync;
                        objSVDObjectsData.Add(objObjectNode);
                        objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                        
                        objObjectNode  = new ObjectNode();
                        objObjectNode.strIdentifier = "&&CurrentLimitMax&&" + objSVDObjectsData[i].strIdentifier;
                        objObjectNode.enmDataTypeId = objSVDObjectsData[i].enmDataTypeId;
                        objObjectNode.intDataLength = objSVDObjectsData[i].intDataLength;
                        if(objSVDObjectsData[i].enmFormatId == FormatId.FormatID_Dec || objSVDObjectsData[i].enmFormatId == FormatId.FormatID_Hex)
                            objObjectNode.enmFormatId = objSVDObjectsData[i].enmFormatId;
                        else
                            objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                        // A float variable with limits 0.5 and 99.5 gives a max companion whose
                        // dblDefault is 99.5. Its intDefault is not assigned here.
                        if(objSVDObjectsData[i].enmDataTypeId == DataTypeId.DataTypeID_Float || objSVDObjectsData[i].enmDataTypeId == DataTypeId.DataTypeId_Double)
                            objObjectNode.dblDefault = objSVDObjectsData[i].dblMaxLimit;
                        else
                            objObjectNode.intDefault = objSVDObjectsData[i].intMaxLimit;
                        // The max variable follows the same flag rule as the min variable.
                        objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                        if(((int)objSVDObjectsData[i].enmFlags & (int)Flags.Flags_PrivateAsync) > 0)
                            objObjectNode.enmFlags |= Flags.Flags_PrivateAsync;
                        // Each min/max-limited variable adds two entries, min first, so the two
                        // companions have consecutive handles.
                        objSVDObjectsData.Add(objObjectNode);
                        objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count-1+8000);
                    }
                }

                #region Record Dependents

                /* Adding the Default Recordvariables State */


                intCount3 = objRecordsNodeData.Count;
                // One state variable per record, read-only, with default 0.
                for(int i=0;i<intCount3;i++)
                {
                    // Every record produces three entries, one from each of the three loops below,
                    // and each loop finishes before the next starts. With records R1 and R2 the
                    // list gets state R1, state R2, response R1, response R2, control R1, control
                    // R2.
                    objObjectNode  = new ObjectNode();
                    objObjectNode.strIdentifier = "&&Record_State&&" + objRecordsNodeData[i].strIdentifier;
                    objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                    objObjectNode.intDataLength = 16;
                    objObjectNode.intDefault = 0;
                    objObjectNode.enmFormatId = FormatId.FormatID_Hex;
                    objObjectNode.enmFlags = Flags.Flags_Read;
                    // Only ArgumentException is caught here. Any other exception goes to the outer
                    // catches or out of the method.
                    try
                    {
                        // The handle is registered before the object is added. Count+8000 is the
                        // index the object will take. If the name already exists, Add throws
                        // before the object is appended, so list indices and handles stay aligned
                        // and the duplicate is only logged.
                        objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count+8000);
                        // For example, with 120 entries in the list the handle is 8120, and this
                        // Add puts the node at index 120. That matches the Count-1+8000 rule used
                        // after an Add elsewhere in this method.
                        objSVDObjectsData.Add(objObjectNode);
                    }
                    catch(ArgumentException ex)
                    {
                        // If already exists log the warning Message...
                        Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName,Severity.Error,"Duplicate Private applet item -> "+objObjectNode.strIdentifier+"\n"+ex.Message+"\n"+ex.Source);
                    }
                }

				
                // A 255-byte buffer used as the default for every record response below.
                byte[] temparr = new byte[255];

				
				/* Adding the Default Records Response Variables*/
                for(int i=0;i<intCount3;i++)
                {
                    objObjectNode  = new ObjectNode();
                    objObjectNode.strIdentifier = "&&Record_Response&&" + objRecordsNodeData[i].strIdentifier;
                    objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Octets; // read and written as octets by Record, see above
                    // The length is 256, one more than the 255-byte default buffer.
                    objObjectNode.intDataLength = 255+1;
                    objObjectNode.bytArrDefaultByteList = temparr;

                    objObjectNode.enmFormatId = FormatId.FormatID_Hex;
                    objObjectNode.enmFlags = Flags.Flags_Read;
                    try
                    {
                        // Same ordering as the record state: the handle goes first, so a duplicate
                        // name leaves the list untouched.
                        objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count+8000);
                        objSVDObjectsData.Add(objObjectNode);
                    }
                    catch(ArgumentException ex)
                    {
                        // If already exists log the warning Message...
                        Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName,Severity.Error,"Duplicate Private applet item -> "+objObjectNode.strIdentifier+"\n"+ex.Message+"\n"+ex.Source);
                    }
                }


                /* Setting the Default Control Variables*/
                for(int i=0;i<intCount3;i++)
                {
                    // Control variables are writable, unlike the read-only state and response
                    // variables.
                    objObjectNode  = new ObjectNode();
                    objObjectNode.strIdentifier = "&&Record_Response_Control&&" + objRecordsNodeData[i].strIdentifier;
                    objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                    objObjectNode.intDataLength = 16;
                    objObjectNode.intDefault = 0;
                    objObjectNode.enmFormatId = FormatId.FormatID_Hex;
                    objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                    try
                    {
                        // A duplicate name here skips only this record's control variable. Its
                        // state and response entries, added in the earlier loops, remain in place.
                        objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count+8000);
                        objSVDObjectsData.Add(objObjectNode);
                    }
                    catch(ArgumentException ex)
                    {
                        // If already exists log the warning Message...
                        Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName,Severity.Error,"Duplicate Private applet item -> "+objObjectNode.strIdentifier+"\n"+ex.Message+"\n"+ex.Source);
                    }
                }

                #endregion Record Dependents

                #region Sequence Dependents
                // Sequences get state, control and progress variables, registered in that order
                // with the same duplicate handling as records.
                int intSeqCount = objSequencesNodeData.Count;

                /* Adding the Default Sequence Variables State */
                for(int i=0;i<intSeqCount;i++)
                {
                    objObjectNode  = new ObjectNode();
                    // With sequences S1 and S2 the entries come out as state S1, state S2, control
                    // S1, control S2, progress S1, progress S2.
                    objObjectNode.strIdentifier = "&&Sequence_State&&" + objSequencesNodeData[i].strIdentifier;
                    objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                    objObjectNode.intDataLength = 16;
                    objObjectNode.intDefault = 0;
                    objObjectNode.enmFormatId = FormatId.FormatID_Hex;
                    objObjectNode.enmFlags = Flags.Flags_Read;
                    try
                    {
                        objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count+8000);
                        objSVDObjectsData.Add(objObjectNode);

                    }
                    catch(ArgumentException ex)
                    {
                        // If already exists log the warning Message...
                        Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName,Severity.Error, "Duplicate Private applet item -> " + objObjectNode.strIdentifier + "\n" + ex.Message + "\n" + ex.Source);
                    }
                }

                /* Adding the Default Sequence Control Variables*/
                for(int i=0;i<intSeqCount;i++)
                {
                    objObjectNode  = new ObjectNode();
                    objObjectNode.strIdentifier = "&&Sequence_Control&&" + objSequencesNodeData[i].strIdentifier;
                    objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_UInt;
                    objObjectNode.intDataLength = 16;
                    objObjectNode.intDefault = 0;
                    objObjectNode.enmFormatId = FormatId.FormatID_Hex;
                    objObjectNode.enmFlags = Flags.Flags_Read|Flags.Flags_Write;
                    try
                    {
                        objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count+8000);
                        objSVDObjectsData.Add(objObjectNode);
                    }
                    catch(ArgumentException ex)
                    {
                        // If already exists log the warning Message...
                        Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName,Severity.Error,"Duplicate Private applet item -> "+objObjectNode.strIdentifier+"\n"+ex.Message+"\n"+ex.Source);
                    }
                }

                /* Adding the Default Sequence Progress Variables */
                for(int i=0;i<intSeqCount;i++)
                {
                    objObjectNode  = new ObjectNode();
                    objObjectNode.strIdentifier = "&&Sequence_Progress&&" + objSequencesNodeData[i].strIdentifier;
                    // SIGNED, unlike the other sequence variables.
                    objObjectNode.enmDataTypeId = DataTypeId.DataTypeId_Int;
                    objObjectNode.intDataLength = 16;
                    objObjectNode.intDefault = 0;
                    objObjectNode.enmFormatId = FormatId.FormatID_Dec;
                    objObjectNode.enmFlags = Flags.Flags_Read;
                    try
                    {
                        objDictHandleNameColl.Add("OBJECT_" + objObjectNode.strIdentifier,objSVDObjectsData.Count+8000);
                        objSVDObjectsData.Add(objObjectNode);
                    }
                    catch(ArgumentException ex)
                    {
                        // If already exists log the warning Message...
                        Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName,Severity.Error,"Duplicate Private applet item -> "+objObjectNode.strIdentifier+"\n"+ex.Message+"\n"+ex.Source);
                    }
                }
                #endregion Sequence Dependents


                // Only reached when every step above completed.
                return true;
            }
            catch(NullReferenceException ex)
            {
                // Logged as fatal, and the method reports failure. Objects and handles added
                // before the error stay in place.
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName,Severity.Critical,ex.Message + "\n" + ex.Source);
                return false;
            }
            catch(IndexOutOfRangeException ex)
            {
                // An array index past its end, for example in a limit or order set, lands here
                // with the same fatal log and a false result.
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName,Severity.Critical,ex.Message + "\n" + ex.Source);
                return false;
            }
            catch(InvalidCastException ex)
            {
                // Raised when a base enumeration stores a key that is not a boxed int, since
                // unboxing dicEnum.Key with (int) then fails.
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName,Severity.Critical,ex.Message + "\n" + ex.Source);
                return false;
            }

        }

        #endregion "Adding Private Object"



    }
}
