/*
 * Answers questions about the entries of a parsed SVD file: menus, menu items, objects,
 * enumerations, records and sequences. Each entry is reached by an integer handle made of a
 * per-type base plus the entry's position in its list: menus 1000, menu items 2000, enumerations
 * 3000, records 5000, sequences 6000, objects 8000. A caller can walk a type with
 * GetFirstEntryHandle, GetEntryName and GetNextEntryHandle, or fetch one entry by name through the
 * private GetEntryHandleByName, which looks up "TYPE_name" in objDictHandleNameColl. The getters
 * copy fields of the stored entry into out parameters, and they answer DDM_E_NOINIT until
 * blnReadSVDFileOK is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DRAVEVIO.DTM500.Debugger;

#pragma warning disable 1591 //Disable warning messages because documentation will be generated


namespace DRAVEVIO.DTM500.Library{
    public sealed partial class SVDParser : IDDManager
    {
        #region Calls To IDDManger
        /// <summary>
        /// Reports how many parsed entries exist for one entry type by reading the Count of that
        /// type's list; the type string must be one of the six upper-case keywords.
        /// </summary>
        GeneralCodes IDDManager.NumberOfEntries(string sValue, out int iNumberOfEntries)
        {
            // -1 is what the caller sees whenever the method does not return S_OK.
            iNumberOfEntries = -1;
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT; 
            switch (sValue)
            {
                case "MENU":
                    iNumberOfEntries = objMainMenuData.Count;
                    break;
                case "MENUITEM":
                    iNumberOfEntries = objMenuItemsData.Count;
                    break;
                case "OBJECT":
                    iNumberOfEntries = objSVDObjectsData.Count;
                    break;
                case "ENUMERATION":
                    iNumberOfEntries = objEnumerationData.Count;
                    break;
                case "RECORD":
                    iNumberOfEntries = objRecordsNodeData.Count;
                    break;
                case "SEQUENCE":
                    iNumberOfEntries = objSequencesNodeData.Count;
                    break;
                // The switch compares exact strings, so "menu" or "Object" is rejected here just
                // like an unknown type.
                default:
                    return GeneralCodes.E_INVALIDARG; 
            }
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Returns the handle of the first entry of a type, which is always the type's base value,
        /// since handles are base plus index and the first index is 0.
        /// </summary>
        GeneralCodes IDDManager.GetFirstEntryHandle(string sValue, out int iHandle)
        {
            iHandle = -1;
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT; //The SVD File is not ok
           
            switch (sValue)//What do we want
            {
                // An existing but empty list gives DDM_E_OPT_NA rather than E_INVALIDARG, so a
                // caller can tell "nothing of this kind" from "bad type name".
                case "MENU":
                        if (objMainMenuData.Count > 0)
                            iHandle = 1000;
                        else
                            return GeneralCodes.DDM_E_OPT_NA;
                    break;
                case "MENUITEM":
                    if (objMenuItemsData.Count > 0)
                        iHandle = 2000;
                    else
                         return GeneralCodes.DDM_E_OPT_NA;
                    break;
                case "OBJECT":
                    if (objSVDObjectsData.Count > 0)
                        iHandle = 8000;
                    else
                        return GeneralCodes.DDM_E_OPT_NA;
                    break;
                case "ENUMERATION":
                    if (objEnumerationData.Count > 0)
                        iHandle = 3000;
                    else
                        return GeneralCodes.DDM_E_OPT_NA;
                    break;
                case "RECORD":
                    if (objRecordsNodeData.Count > 0)
                        iHandle = 5000;
                    else
                        return GeneralCodes.DDM_E_OPT_NA;
                    break;
                case "SEQUENCE":
                    if (objSequencesNodeData.Count > 0)
                        iHandle = 6000;
                    else
                        return GeneralCodes.DDM_E_OPT_NA;
                    break;
                default:
                    return GeneralCodes.E_INVALIDARG;

            }
            return GeneralCodes.S_OK;
        }
        /// <summary>
        /// The interface form always passes bIntern = false, so outside callers are held to the
        /// initialization check in the private lookup.
        /// </summary>
        GeneralCodes IDDManager.GetEntryHandleByName(string sEntryType, string sName, out int iHandle)
        {
            return (GetEntryHandleByName(sEntryType, sName, out iHandle, false));
        }

        /// <summary>
        /// Maps a handle back to the identifier of its entry by first finding which base block the
        /// handle falls in, then indexing that type's list with handle minus base.
        /// </summary>
        GeneralCodes IDDManager.GetEntryName(int iHandle, out string sValue)
        {
            sValue = string.Empty;
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT; 
            // The upper check rejects handles past the last entry: with 3 menus, 1000 to 1002 are
            // accepted, and 1003 fails because 1003 > 1000 + 3 - 1.
            if (1000 <= iHandle && iHandle < 2000)
            {
                if (iHandle > 1000 + objMainMenuData.Count - 1)
                    return GeneralCodes.E_INVALIDARG;
                sValue = objMainMenuData[iHandle - 1000].strIdentifer;
                return GeneralCodes.S_OK;
            }
            if (2000 <= iHandle && iHandle < 3000)
            {
                if (iHandle > 2000 + objMenuItemsData.Count - 1)
                    return GeneralCodes.E_INVALIDARG;
                sValue = objMenuItemsData[iHandle - 2000].strIdentifier;
                return GeneralCodes.S_OK;
            }

            // The enumeration block is read as 3000 to 4999, so any handle in that span is checked
            // against the enumeration list alone.
            if (3000 <= iHandle && iHandle < 5000)
            {
                if (iHandle > 3000 + objEnumerationData.Count - 1)
                    return GeneralCodes.E_INVALIDARG;
                sValue = objEnumerationData[iHandle - 3000].strIdentifer;
                return GeneralCodes.S_OK;
            }
            if (5000 <= iHandle && iHandle < 6000)
            {
                if (iHandle > 5000 + objRecordsNodeData.Count - 1)
                    return GeneralCodes.E_INVALIDARG;
                sValue = objRecordsNodeData[iHandle - 5000].strIdentifier;
                return GeneralCodes.S_OK;
            }
            if (6000 <= iHandle && iHandle < 8000)
            {
                if (iHandle > 6000 + objSequencesNodeData.Count - 1)
                    return GeneralCodes.E_INVALIDARG;
                sValue = objSequencesNodeData[iHandle - 6000].strIdentifier;
                return GeneralCodes.S_OK;
            }
            // The object block has no upper end; only the list length limits it, through the check
            // below.
            if (8000 <= iHandle && iHandle>=8000  )
            {
                if (iHandle > 8000 + objSVDObjectsData.Count - 1)
                    return GeneralCodes.E_INVALIDARG;
                sValue = objSVDObjectsData[iHandle - 8000].strIdentifier;
                return GeneralCodes.S_OK;
            }
              // Reached only for handles under 1000, including the -1 that the lookup methods give
              // on failure.
              return GeneralCodes.E_INVALIDARG;
        }

        /// <summary>
        /// Advances a handle to the next entry of the same type in place; the handle is changed
        /// only when S_OK is returned.
        /// </summary>
        GeneralCodes IDDManager.GetNextEntryHandle(ref int iHandle)
        {
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT;
            if (1000 <= iHandle && iHandle < 2000 )
            {
                // Stepping from the last entry is refused: with 3 menus, 1000 goes to 1001 and
                // 1001 to 1002, but at 1002 the test 1002 >= 1002 returns E_INVALIDARG, which a
                // caller uses as the end of the walk.
                if (iHandle >= (1000 + objMainMenuData.Count - 1))
                    return GeneralCodes.E_INVALIDARG;
                iHandle++;
                return GeneralCodes.S_OK;
            }
            if (2000 <= iHandle && iHandle < 3000)
            {
                if (iHandle >= 2000 + objMenuItemsData.Count - 1)
                    return GeneralCodes.E_INVALIDARG;
                iHandle++;
                return GeneralCodes.S_OK;
            }
            if (3000 <= iHandle && iHandle < 5000)
            {
                if (iHandle >= 3000 + objEnumerationData.Count - 1)
                    return GeneralCodes.E_INVALIDARG;
                iHandle++;
                return GeneralCodes.S_OK;
            }
            if (5000 <= iHandle && iHandle < 6000)
            {
                if (iHandle >= 5000 + objRecordsNodeData.Count - 1)
                    return GeneralCodes.E_INVALIDARG;
                iHandle++;
                return GeneralCodes.S_OK;
            }
            if (6000 <= iHandle && iHandle < 8000 )
            {
                if (iHandle >= 6000 + objSequencesNodeData.Count - 1)
                    return GeneralCodes.E_INVALIDARG;
                iHandle++;
                return GeneralCodes.S_OK;
            }
            if (8000 <= iHandle && iHandle >= 8000)
            {
                if (iHandle >= 8000 + objSVDObjectsData.Count - 1 )
                    return GeneralCodes.E_INVALIDARG;
                iHandle++;
                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_INVALIDARG;
        }


        /// <summary>
        /// Looks up a sequence by name and gives its identifier, direction type and the names held
        /// in its object array.
        /// </summary>
        GeneralCodes IDDManager.GetSequenceObjects(string sSeqName, out string sIdentifier, out DirectionTypeId enmDirectionType, out string[] sArrRecords)
        {
            sIdentifier = string.Empty;
            enmDirectionType = DirectionTypeId.DirectionTypeId_None;
            sArrRecords = new string[0];
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT;
            Int32 iHandle;
            // The lookup's return code is not kept; a failed lookup leaves iHandle at -1, which
            // the range test below rejects, so the method returns E_INVALIDARG.
            GetEntryHandleByName("SEQUENCE", sSeqName, out iHandle, false);
            if (iHandle >= 6000 && iHandle < 6000 + objSequencesNodeData.Count)
            {
                sIdentifier = objSequencesNodeData[iHandle - 6000].strIdentifier;
                enmDirectionType = objSequencesNodeData[iHandle - 6000].enmDirectionTypeId;
                // The stored array itself is handed out, so changes the caller makes to it also
                // reach the parsed sequence.
                sArrRecords = objSequencesNodeData[iHandle - 6000].strArrObject;
                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_INVALIDARG;
        }
        /// <summary>
        /// Looks up a menu item by name and reads its fields out of the item's string dictionary,
        /// decoding the flags letters into a Flags value.
        /// </summary>
        GeneralCodes IDDManager.GetMenuItemData(string sMenuName, out string sIdentifier, out string sCaption, out string sStatusText, out string sFunctionName, out Flags enmFlags, out string sSections)
        {
            sIdentifier = string.Empty;
            sCaption = string.Empty;
            sStatusText = string.Empty;
            sFunctionName = string.Empty;
            enmFlags = Flags.Flags_None;
            sSections = string.Empty;
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT;
            int iHandle;
            GetEntryHandleByName("MENUITEM", sMenuName, out iHandle, false);
            if (iHandle >= 2000 && iHandle < 2000 + objMenuItemsData.Count)
            {
                int iLocalHandle = iHandle - 2000;
                sIdentifier = objMenuItemsData[iLocalHandle].strIdentifier;
                // Caption, Statustext and FunctionName are read with the dictionary indexer, so
                // each key has to be present for the method to return normally.
                sCaption = objMenuItemsData[iLocalHandle].objDictMenuItem["Caption"];
                sStatusText = objMenuItemsData[iLocalHandle].objDictMenuItem["Statustext"];
                sFunctionName = objMenuItemsData[iLocalHandle].objDictMenuItem["FunctionName"];
                // Sections is optional: when the key is absent the KeyNotFoundException is caught
                // and the caller gets an empty string.
                try
                {
                    sSections = objMenuItemsData[iLocalHandle].objDictMenuItem["Sections"];
                }
                catch (KeyNotFoundException)
                {
                    sSections = string.Empty;
                }
                // The Flags text is turned into bits by GetFlags, one letter per flag.
                enmFlags = SVDParser.GetFlags(objMenuItemsData[iLocalHandle].objDictMenuItem["Flags"]);
                
                return GeneralCodes.S_OK;
            }          
            return GeneralCodes.E_INVALIDARG;
        }
        /// <summary>
        /// Looks up a menu by name and gives its identifier, its menu level and the list of its
        /// fields.
        /// </summary>
        GeneralCodes IDDManager.GetMenuData(string sMenuName, out string sIdentifier, out MenuLevel enmType, out List<MainMenuItemField> lstMainMenuItemField)
        {
            sIdentifier = string.Empty;
            // On any failure the level stays Root, so callers have to check the return code rather
            // than the level.
            enmType = MenuLevel.Root;
            lstMainMenuItemField = new List<MainMenuItemField>();
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT;
            int iHandle;
            GetEntryHandleByName("MENU", sMenuName, out iHandle, false);
            if (iHandle >= 1000 && iHandle < 1000 + objMainMenuData.Count)
            {
                int iLocalHandle = iHandle - 1000;
                sIdentifier = objMainMenuData[iLocalHandle].strIdentifer;
                enmType = objMainMenuData[iLocalHandle].enmMenuLevel;
                // The list is the one held by the parsed menu, not a copy.
                lstMainMenuItemField = objMainMenuData[iLocalHandle].lstMainMenuItemField;
                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_INVALIDARG;
        }

        /// <summary>
        /// Looks up an object by name and gives its data type, data length, format and format data.
        /// </summary>
        GeneralCodes IDDManager.GetObjectDataTypeInfo(string sObjectName, out string sIdentifier, out DataTypeId enmTypeID, out int iTypeData, out FormatId enmFormatID, out string sFormatData)
        {
            sIdentifier = string.Empty;
            iTypeData = -1;
            enmTypeID = DataTypeId.DataTypeId_None;
            enmFormatID = FormatId.FormatId_None;
            sFormatData = string.Empty;
            if (!blnReadSVDFileOK) return GeneralCodes.DDM_E_NOINIT;
            int iHandle;
            GetEntryHandleByName("OBJECT", sObjectName, out iHandle, false);

            if (iHandle >= 8000 && iHandle < 8000 + objSVDObjectsData.Count)
            {
                int iLocalHandle = iHandle - 8000;
                sIdentifier = objSVDObjectsData[iLocalHandle].strIdentifier;
                enmTypeID = objSVDObjectsData[iLocalHandle].enmDataTypeId;
                // iTypeData carries the object's data length.
                iTypeData = objSVDObjectsData[iLocalHandle].intDataLength;
                enmFormatID = objSVDObjectsData[iLocalHandle].enmFormatId;
                sFormatData = objSVDObjectsData[iLocalHandle].strFormatData;
                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_INVALIDARG;
        }


        /// <summary>
        /// Looks up an object by name and fills only the limit outputs that match both its limit
        /// kind and its data type; all other outputs keep -1 or empty arrays.
        /// </summary>
        GeneralCodes IDDManager.GetObjectDataLimits(string sObjectName, out Limit enmLimit, out double dblLimitMinDouble, out double dblLimitMaxDouble, out double dblLimitIncrementDouble, out int iLimitMinInt, out int iLimitMaxInt, out int iLimitIncrementInt, out int[] iArrLimitSetInt, out double[] dblArrLimitSetDouble)
        {
            enmLimit = Limit.Limit_None;
            iLimitIncrementInt = -1;
            dblLimitIncrementDouble = -1;
            iLimitMaxInt = -1;
            dblLimitMaxDouble = -1;
            iLimitMinInt = -1;
            dblLimitMinDouble = -1;
            iArrLimitSetInt = new int[0];
            dblArrLimitSetDouble = new double[0];
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT;
            int iHandle;
            GetEntryHandleByName("OBJECT", sObjectName, out iHandle, false);
            if (iHandle >= 8000 && iHandle < 8000 + objSVDObjectsData.Count)
            {
                int iLocalHandle = iHandle - 8000;
                enmLimit = objSVDObjectsData[iLocalHandle].enmLimit;
                // A limit kind other than MinMax or Set leaves all numbers at -1 and the arrays
                // empty, yet still returns S_OK.
                switch (enmLimit)
                {
                    // Min, max and increment are given as integers for Int and UInt objects and as
                    // doubles for Float and Double objects; e.g. a Double object fills the three
                    // dblLimit outputs and leaves the three int outputs at -1.
                    case Limit.Limit_MinMax:
                        switch (objSVDObjectsData[iLocalHandle].enmDataTypeId)
                        {
                            case DataTypeId.DataTypeId_Int:
                            case DataTypeId.DataTypeId_UInt:
                                iLimitMaxInt = objSVDObjectsData[iLocalHandle].intMaxLimit;
                                iLimitMinInt = objSVDObjectsData[iLocalHandle].intMinLimit;
                                iLimitIncrementInt = objSVDObjectsData[iLocalHandle].intLimitIncrement;
                                break;
                            case DataTypeId.DataTypeID_Float:
                            case DataTypeId.DataTypeId_Double:
                                dblLimitMaxDouble = objSVDObjectsData[iLocalHandle].dblMaxLimit;
                                dblLimitMinDouble = objSVDObjectsData[iLocalHandle].dblMinLimit;
                                dblLimitIncrementDouble = objSVDObjectsData[iLocalHandle].dblLimitIncrement;
                                break;
                            default:
                                // enmLimit has already been set when this is returned, so the
                                // caller sees the limit kind even though no values were given.
                                return GeneralCodes.DDM_E_WRONG_TYPE;
                        }
                        break;
                    // For a set limit, the allowed values come as one array, int or double by data
                    // type.
                    case Limit.Limit_Set:
                        switch (objSVDObjectsData[iLocalHandle].enmDataTypeId)
                        {
                            case DataTypeId.DataTypeId_Int:
                            case DataTypeId.DataTypeId_UInt:
                                iArrLimitSetInt = objSVDObjectsData[iLocalHandle].intArrLimitSet;
                                break;
                            case DataTypeId.DataTypeID_Float:
                            case DataTypeId.DataTypeId_Double:
                                dblArrLimitSetDouble = objSVDObjectsData[iLocalHandle].dblArrLimitSet;
                                break;
                            default:
                                return GeneralCodes.DDM_E_WRONG_TYPE;
                        }
                        break;
                }
                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_INVALIDARG;
        }
        /// <summary>
        /// Looks up an object by name and gives its default value through the one out parameter
        /// that fits its data type; the rest stay at 0, false or empty.
        /// </summary>
        GeneralCodes IDDManager.GetObjectDataDefault(string sObjectName, out Int32 iDefaultInt, out string sDefaultString, out double dblDefaultDouble, out byte[] bytArrDefaultByteList, out bool blnDefaultBoolean, out byte[] bytArrDefaultHartDate)
        {
            iDefaultInt = 0;
            sDefaultString = string.Empty;
            dblDefaultDouble = 0;
            bytArrDefaultByteList = new byte[ 0 ];
            blnDefaultBoolean = false;
            bytArrDefaultHartDate = new byte[0];
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT;
            int iHandle;
            GetEntryHandleByName("OBJECT", sObjectName, out iHandle, false);
            if (iHandle >= 8000 && iHandle < 8000 + objSVDObjectsData.Count)
            {
                int iLocalHandle = iHandle - 8000;
                // String and Octets share the byte list; Float and Double both use the double
                // default; HartDate has its own byte array.
                switch (objSVDObjectsData[iLocalHandle].enmDataTypeId)
                {
                    case DataTypeId.DataTypeId_String:
                    case DataTypeId.DataTypeId_Octets:
                        bytArrDefaultByteList = objSVDObjectsData[iLocalHandle].bytArrDefaultByteList;
                        break;
                    case DataTypeId.DataTypeId_Boolean:
                        blnDefaultBoolean = objSVDObjectsData[iLocalHandle].blnDefault;
                        break;
                    case DataTypeId.DataTypeId_Int:
                    case DataTypeId.DataTypeId_UInt:
                        // An integer with the Enum format gives its default as text in
                        // sDefaultString, and iDefaultInt stays 0.
                        if (objSVDObjectsData[iLocalHandle].enmFormatId == FormatId.FormatID_Enum) // ENUM is a UInt with the Enum format
                            sDefaultString = objSVDObjectsData[iLocalHandle].strDefault;
                        else
                        iDefaultInt = objSVDObjectsData[iLocalHandle].intDefault;
                        break;
                    case DataTypeId.DataTypeID_Float:
                        dblDefaultDouble = objSVDObjectsData[iLocalHandle].dblDefault;
                        break;
                    case DataTypeId.DataTypeId_Double:
                        dblDefaultDouble = objSVDObjectsData[iLocalHandle].dblDefault;
                        break;
                    case DataTypeId.DataTypeId_HartDate:
                        bytArrDefaultHartDate = objSVDObjectsData[iLocalHandle].bytArrDefaultHartDate;
                        break;
                    default:
                        // Data types not listed above return DDM_E_WRONG_TYPE, with every default
                        // output left at its initial value.
                        return GeneralCodes.DDM_E_WRONG_TYPE;
                }
                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_INVALIDARG;
        }

        /// <summary>
        /// Looks up an object by name and gives its flags, conversion offset and factor, help
        /// index, re-read list and unit object.
        /// </summary>
        GeneralCodes IDDManager.GetObjectDataRest(string sObjectName, out Flags enmFlags, out double dblConvertOffset, out double dblConvertFactor, out string sHelpIndex, out string[] sArrReRead, out string sUnitObject)
        {
            enmFlags = Flags.Flags_None;
            // Factor and offset both read -1 when the method fails, which can be told apart from a
            // real result only by the return code.
            dblConvertFactor = -1;
            dblConvertOffset = -1;
            sHelpIndex = string.Empty;
            sArrReRead = new string[0];
            sUnitObject = string.Empty;
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT;
            int iHandle;
            GetEntryHandleByName("OBJECT", sObjectName, out iHandle, false);
            if (iHandle >= 8000 && iHandle < 8000 + objSVDObjectsData.Count)
            {
                int iLocalHandle = iHandle - 8000;

                enmFlags = objSVDObjectsData[iLocalHandle].enmFlags;
                dblConvertOffset = objSVDObjectsData[iLocalHandle].dblConvertOffset;
                dblConvertFactor = objSVDObjectsData[iLocalHandle].dblConvertFactor;
                sHelpIndex = objSVDObjectsData[iLocalHandle].strHelpIndex;
                sArrReRead = objSVDObjectsData[iLocalHandle].strArrReRead;
                sUnitObject = objSVDObjectsData[iLocalHandle].strUnitObject;

                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_INVALIDARG;
        }
        /// <summary>
        /// Looks up an object by name and gives its label.
        /// </summary>
        GeneralCodes IDDManager.GetObjectDataLabel(string sObjectName, out string sLabel)
        {
            sLabel = string.Empty;
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT;
            int iHandle;
            GetEntryHandleByName("OBJECT", sObjectName, out iHandle, false);
            if (iHandle >= 8000 && iHandle < 8000 + objSVDObjectsData.Count)
            {
                int iLocalHandle = iHandle - 8000;
                sLabel = objSVDObjectsData[iLocalHandle].strLabel;
                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_INVALIDARG;
        }


        /// <summary>
        /// Looks up an object by name and gives its array of protect items.
        /// </summary>
        GeneralCodes IDDManager.GetObjectProtectItems(string sObjectName, out string[] sArrProtItems)
        {
            sArrProtItems = new string[0] ;
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT;
            int iHandle;
            GetEntryHandleByName("OBJECT", sObjectName, out iHandle, false);
            if (iHandle >= 8000 && iHandle < 8000 + objSVDObjectsData.Count)
            {
                int iLocalhandle = iHandle - 8000;
                sArrProtItems = objSVDObjectsData[iLocalhandle].strArrProtectItems;
                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_INVALIDARG;
        }
        /// <summary>
        /// Looks up an enumeration by name and gives its identifier and its value-to-text
        /// dictionary.
        /// </summary>
        GeneralCodes IDDManager.GetEnumerationData(string sEnumName, out string sIdentifier, out Dictionary<Int32, string> Entry)
        {
            sIdentifier = string.Empty;
            Entry = new Dictionary<int, string>();
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT;
            int iHandle;
            GetEntryHandleByName("ENUMERATION", sEnumName, out iHandle, false);
            if (iHandle >= 3000 && iHandle < 3000 + objEnumerationData.Count)
            {
                int iLocalHandle = iHandle - 3000;
                sIdentifier = objEnumerationData[iLocalHandle].strIdentifer;
                // The caller receives the stored dictionary itself.
                Entry = objEnumerationData[iLocalHandle].objDictEnumeration;
                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_INVALIDARG;
        }


        /// <summary>
        /// Like GetRecordData, but only for records of the static type and without the
        /// read-before/after, write and in/out field lists.
        /// </summary>
        GeneralCodes IDDManager.GetStaticRecordData(string sRecordName, out string sIdentifier, out int iDataLength, out int[] iArrReadRequest, out int[] iArrWriteRequestBeforeField, out int[] iArrWriteRequestAfterField, out List<RecordStructureField> lstRecordStructureField)
        {
            sIdentifier = string.Empty; 
            iDataLength = -1;
            iArrReadRequest = new int[0];
            iArrWriteRequestBeforeField = new int[0];
            iArrWriteRequestAfterField = new int[0];
            lstRecordStructureField = new List<RecordStructureField>();
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT;
            int iHandle;
            GetEntryHandleByName("RECORD", sRecordName, out iHandle, false);
            if (iHandle >= 5000 && iHandle < 5000 + objRecordsNodeData.Count)
            {
                int iLocalHandle = iHandle - 5000;
                // A record of any other type is refused with DDM_E_WRONG_TYPE; all outputs then
                // keep their empty defaults.
                if (objRecordsNodeData[iLocalHandle].enmRecordTypeId != RecordTypeId.RecordTypeId_Static)
                    return GeneralCodes.DDM_E_WRONG_TYPE;

                sIdentifier = objRecordsNodeData[iLocalHandle].strIdentifier;
                iDataLength = objRecordsNodeData[iLocalHandle].intDataLength;
                iArrReadRequest = objRecordsNodeData[iLocalHandle].intArrReadRequest;
                iArrWriteRequestBeforeField = objRecordsNodeData[iLocalHandle].intArrWriteRequestBeforeField;
                iArrWriteRequestAfterField = objRecordsNodeData[iLocalHandle].intArrWriteRequestAfterField;
                lstRecordStructureField = objRecordsNodeData[iLocalHandle].lstFields;
                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_INVALIDARG;
        }

        /// <summary>
        /// Looks up a record by name and gives all its data: type, length, read and write request
        /// arrays, and the general, in and out field lists.
        /// </summary>
        GeneralCodes IDDManager.GetRecordData(string sRecordName, out RecordTypeId enmRecrordTypeId, out string sIdentifier, out int iDataLength, out int[] iArrReadRequest, out int[] iArrReadRequestBeforeField, out int[] iArrReadRequestAfterField, out int[] iArrWriteRequest, out int[] iArrWriteRequestBeforeField, out int[] iArrWriteRequestAfterField, out List<RecordStructureField> lstRecordStructureField, out List<RecordStructureField> lstRecordStructureFieldIn, out List<RecordStructureField> lstRecordStructureFieldOut)
        {
            // The type defaults to Static before the lookup, so a failed call also reports Static;
            // only the return code shows the failure.
            enmRecrordTypeId = RecordTypeId.RecordTypeId_Static;
            sIdentifier = string.Empty;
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
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT;
            int iHandle;
            GetEntryHandleByName("RECORD", sRecordName, out iHandle, false);
            if (iHandle >= 5000 && iHandle < 5000 + objRecordsNodeData.Count)
            {
                int iLocalHandle = iHandle - 5000;

                enmRecrordTypeId = objRecordsNodeData[iLocalHandle].enmRecordTypeId;
                sIdentifier = objRecordsNodeData[iLocalHandle].strIdentifier;
                iDataLength = objRecordsNodeData[iLocalHandle].intDataLength;
                iArrReadRequest = objRecordsNodeData[iLocalHandle].intArrReadRequest;
                iArrReadRequestBeforeField = objRecordsNodeData[iLocalHandle].intArrReadRequestBeforeField;
                iArrReadRequestAfterField = objRecordsNodeData[iLocalHandle].intArrReadRequestAfterField;
                iArrWriteRequest = objRecordsNodeData[iLocalHandle].intArrWriteRequest;
                iArrWriteRequestBeforeField = objRecordsNodeData[iLocalHandle].intArrWriteRequestBeforeField;
                iArrWriteRequestAfterField = objRecordsNodeData[iLocalHandle].intArrWriteRequestAfterField;
                // The three lists are the record's own lists, handed out without copying.
                lstRecordStructureField = objRecordsNodeData[iLocalHandle].lstFields;
                lstRecordStructureFieldIn = objRecordsNodeData[iLocalHandle].lstFieldsIn;
                lstRecordStructureFieldOut = objRecordsNodeData[iLocalHandle].lstFieldsOut;

                return GeneralCodes.S_OK;
            }
            return GeneralCodes.E_INVALIDARG;
        }
        #endregion




        #region
        /// <summary>
        /// Turns an entry type and a name into a handle by reading objDictHandleNameColl with the
        /// key entry type, underscore, name; a miss is signalled inside by KeyNotFoundException and
        /// turned into E_INVALIDARG with a trace message.
        /// </summary>
        private GeneralCodes GetEntryHandleByName(string sEntryType, string sName, out int iHandle, bool bIntern)
        {
          
            iHandle = -1;
            // A null or empty name is refused before the initialization check, so it gives
            // E_INVALIDARG even when no file has been read.
            if (string.IsNullOrEmpty(sName))
                return GeneralCodes.E_INVALIDARG;
            // bIntern = true skips the initialization check, letting the lookup run while
            // blnReadSVDFileOK is still false; each call in this file passes false.
            if (!blnReadSVDFileOK && !bIntern)return GeneralCodes.DDM_E_NOINIT;

            GeneralCodes iRetVal;
            try
            {
                switch (sEntryType)
                {
                    case "MENU":
                        // For example, a menu named "Main" is looked up under the key "MENU_Main";
                        // the value found is returned as the handle.
                        if (objDictHandleNameColl.TryGetValue("MENU" + "_" + sName, out iHandle))
                            iRetVal = GeneralCodes.S_OK;
                        else
                        {
                            iHandle = -1;
                            throw new KeyNotFoundException(sName + " is not found in the SVD-File!");
                        }
                        break;
                    case "MENUITEM":
                        if (objDictHandleNameColl.TryGetValue("MENUITEM" + "_" + sName, out iHandle))
                            iRetVal = GeneralCodes.S_OK;
                        else
                        {
                            iHandle = -1;
                            throw new KeyNotFoundException(sName + " is not found in the SVD-File!");
                        }
                        break;
                    case "OBJECT":
                        if (objDictHandleNameColl.TryGetValue("OBJECT" + "_" + sName, out iHandle))
                            iRetVal = GeneralCodes.S_OK;
                        else
                        {
                            #region County code string
                            // When "MeasuringTask" is not found, the lookup is tried once more
                            // under "measuringTask"; no other object name gets a second try.
                            if (sName.Equals("MeasuringTask", StringComparison.InvariantCulture))
                            {
                                sName = "measuringTask";
                                if (objDictHandleNameColl.TryGetValue("OBJECT" + "_" + sName, out iHandle))
                                    iRetVal = GeneralCodes.S_OK;
                                else
                                {
                                    iHandle = -1;
                                    throw new KeyNotFoundException(sName + " is not found in the SVD-File!");
                                }
                            }
                            else
                            {
                                iHandle = -1;
                                throw new KeyNotFoundException(sName + " is not found in the SVD-File!");
                            }
                            #endregion
                        }
                        break;
                    case "ENUMERATION":
                        if (objDictHandleNameColl.TryGetValue("ENUMERATION" + "_" + sName, out iHandle))
                            iRetVal = GeneralCodes.S_OK;
                        else
                        {
                            #region County code string
                            // Two enumeration names have a second spelling: "enmActuatortype" is
                            // retried as "enmActuatorType" and "E_RANGE" as "E_Range".
                            if (sName.Equals("enmActuatortype", StringComparison.InvariantCulture))
                            {
                                sName = "enmActuatorType";
                                if (objDictHandleNameColl.TryGetValue("ENUMERATION" + "_" + sName, out iHandle))
                                    iRetVal = GeneralCodes.S_OK;
                                else
                                {
                                    iHandle = -1;
                                    throw new KeyNotFoundException(sName + " is not found in the SVD-File!");
                                }
                            }
                            else if (sName.Equals("E_RANGE", StringComparison.InvariantCulture))
                            {
                                sName = "E_Range";
                                if (objDictHandleNameColl.TryGetValue("ENUMERATION" + "_" + sName, out iHandle))
                                    iRetVal = GeneralCodes.S_OK;
                                else
                                {
                                    iHandle = -1;
                                    throw new KeyNotFoundException(sName + " is not found in the SVD-File!");
                                }
                            }
                            else
                            {
                                iHandle = -1;
                                throw new KeyNotFoundException(sName + " is not found in the SVD-File!");
                            }
                            #endregion

                        }
                        break;
                    case "RECORD":
                        if (objDictHandleNameColl.TryGetValue("RECORD" + "_" + sName, out iHandle))
                            iRetVal = GeneralCodes.S_OK;
                        else
                        {
                            iHandle = -1;
                            throw new KeyNotFoundException(sName + " is not found in the SVD-File!");
                        }
                        break;
                    case "SEQUENCE":
                        if (objDictHandleNameColl.TryGetValue("SEQUENCE" + "_" + sName, out iHandle))
                            iRetVal = GeneralCodes.S_OK;
                        else
                        {
                            iHandle = -1;
                            throw new KeyNotFoundException(sName + " is not found in the SVD-File!");
                        }
                        break;
                    // An unknown entry type returns E_INVALIDARG without throwing, so nothing is
                    // written to the trace.
                    default:
                        iRetVal = GeneralCodes.E_INVALIDARG;
                        break;
                }
            }
            catch (KeyNotFoundException e)
            {
                // sName may already hold the second spelling at this point, so the trace names the
                // spelling that was tried last.
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Informational, ("The " + sEntryType + " " + sName + " is not found in the dictionary. PLEASE NOTE THAT THIS IS CASE SENSITIVE SEARCH! " + "\n" + e.Message + "\n" + e.StackTrace));
                iRetVal = GeneralCodes.E_INVALIDARG; 
            }

            // On every failure path iHandle is -1, which the callers' range checks rely on.
            return iRetVal;
        }

        /// <summary>
        /// A function that retrieves a general node string
        /// </summary>
        /// <param name="sEntry">The string to one of the general nodes</param>
        /// <param name="sValue">The reference to the string being return</param>
        private GeneralCodes GetGeneralString(string sEntry, ref string sValue)
        {
            if (!blnReadSVDFileOK)return GeneralCodes.DDM_E_NOINIT; 
            // The key is tested first so that a missing entry gives E_INVALIDARG and sValue keeps
            // the value the caller passed in.
            if (!objGeneralNodeData.ContainsKey(sEntry))return GeneralCodes.E_INVALIDARG;
            try
            {
                objGeneralNodeData.TryGetValue(sEntry, out sValue);
            }
            catch (ArgumentNullException ex)
            {
                Helper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Informational, "Input to GetGeneralString is invalid " + ex.Message + "\n" + ex.StackTrace);
                return GeneralCodes.E_INVALIDARG;
            }
            return GeneralCodes.S_OK;
        }
        /// <summary>
        /// Turns a flags string into a Flags value by OR-ing one bit for each known letter.
        /// </summary>
        private static Flags GetFlags(string sValue)
        {
            Flags enmTmpFlag = Flags.Flags_None;
            // For example, "RWS" gives Read | Write | Save, and "" gives Flags_None; repeating a
            // letter sets the same bit again and changes nothing.
            foreach (char c in sValue.ToCharArray())
            {
                switch (c)
                {
                    case 'R':
                        enmTmpFlag |= Flags.Flags_Read;
                        break;
                    case 'W':
                        enmTmpFlag |= Flags.Flags_Write;
                        break;
                    case 'S':
                        enmTmpFlag |= Flags.Flags_Save;
                        break;
                    case 'P':
                        enmTmpFlag |= Flags.Flags_Print;
                        break;
                    case 'D':
                        enmTmpFlag |= Flags.Flags_Data;
                        break;
                    case 'L':
                        enmTmpFlag |= Flags.Flags_ReLoad;
                        break;
                    case 'M':
                        enmTmpFlag |= Flags.Flags_Maintenance;
                        break;
                    case 'O':
                        enmTmpFlag |= Flags.Flags_OemService;
                        break;
                    case 'B':
                        enmTmpFlag |= Flags.Flags_Observer;
                        break;
                    case 'T':
                        enmTmpFlag |= Flags.Flags_Operator;
                        break;
                    case 'E':
                        enmTmpFlag |= Flags.Flags_PlanningEngineer;
                        break;
                    case 'Z':
                        enmTmpFlag |= Flags.Flags_ParameterizeData;
                        break;
                    // Letters not listed, lower-case ones included, are skipped without error.
                    default:
                        break;

                }
            }

            return enmTmpFlag;
        }
        #endregion
    }
}
