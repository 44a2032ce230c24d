namespace DRAVEVIO.DTM500.Library
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The IDDManager Class defines all methods for a given class implementation.
    /// </summary>
    [ComVisible(false)]
    public interface IDDManager
    {
        /// <summary>
        /// The members without summaries mirror the documented name-based lookups.
        /// </summary>
        bool IsDeviceObject(string sIdentifier);


        /// <summary>
        /// The warning text comes back through the out parameter.
        /// </summary>
        bool GetWarningData(out string sWarningType);

        /// <summary>
        /// This method is used to start parsing of the SVD file or to load the
        /// binary file of a previous parsing
        /// </summary>
        GeneralCodes ReadSVDFile(ParseMethod enmParseMethod, string sFileName, out string sErrorMessage);

        /// <summary>
        /// get the elements of a SEQUNCE object
        /// </summary>
        GeneralCodes GetSequenceObjects(string sSeqName, out string sIdentifier, out DirectionTypeId enmDirectionType, out string[] sArrRecords);

        /// <summary>
        /// get the data of a MENU_ITEM object:
        /// still supports "NEXT" Statement
        /// </summary>
        GeneralCodes GetMenuItemData(string sMenuName, out string sIdentifier, out string sCaption, out string sStatusText, out string sFunctionName, out Flags enmFlags, out string sSections);

        /// <summary>
        /// search the Description for a Main_Menu with name 'sMenuName'
        /// </summary>
        GeneralCodes GetMenuData(string sMenuName, out string sIdentifier, out MenuLevel enmType, out List<MainMenuItemField> lstMainMenuItemField);

        /// <summary>
        /// get the Data_Type and Format data of a SIMPLE and SINGLE_VALUE object
        /// </summary>
        GeneralCodes GetObjectDataTypeInfo(string sObjectName, out string sIdentifier, out DataTypeId enmTypeID, out int iTypeData, out FormatId enmFormatID, out string sFormatData);

        /// <summary>
        /// get the limit data of a SIMPLE and SINGLE_VALUE object
        /// </summary>
        GeneralCodes GetObjectDataLimits(string sObjectName, out Limit enmLimit, out double dblLimitMinDouble, out double dblLimitMaxDouble, out double dblLimitIncrementDouble, out int iLimitMinInt, out int iLimitMaxInt, out int iLimitIncrementInt, out int[] iArrLimitSetInt, out double[] dblArrLimitSetDouble);

        /// <summary>
        /// get the default data of a SIMPLE and SINGLE_VALUE object
        /// </summary>
        GeneralCodes GetObjectDataDefault(string sObjectName, out int iDefaultInt, out string sDefaultString, out double dblDefaultDouble, out byte[] bytArrDefaultByteList, out bool blnDefaultBoolean, out byte[] bytArrDefaultHartDate);

        /// <summary>
        /// get the data for the SIMPLE and SINGLE_VALUE attributes
        /// </summary>
        GeneralCodes GetObjectDataRest(string sObjectName, out Flags enmFlags, out double dblConvertOffset, out double dblConvertFactor, out string sHelpIndex, out string[] sArrReRead, out string sUnitObject);

        /// <summary>
        /// get the label data of a SIMPLE and SINGLE_VALUE object
        /// </summary>
        GeneralCodes GetObjectDataLabel(string sObjectName, out string sLabel);

        /// <summary>
        /// get the items of the write protection list for a method or a SINGLE_VALUE object
        /// </summary>
        GeneralCodes GetObjectProtectItems(string sObjectName, out string[] sArrProtItems);

        /// <summary>
        /// get the data of a Enumeration object:
        /// still supports "NEXT" Statement
        /// </summary>
        GeneralCodes GetEnumerationData(string sEnumName, out string sIdentifier, out Dictionary<int, string> Entry);

        /// <summary>
        /// get the data of a STATIC_RECORD object:
        /// still supports "NEXT" Statement
        /// </summary>
        GeneralCodes GetStaticRecordData(string sRecordName, out string sIdentifier, out int iDataLength, out int[] iArrReadRequest, out int[] iArrWriteRequestBeforeField, out int[] iArrWriteRequestAfterField, out List<RecordStructureField> lstRecordStructureField);

        /// <summary>
        /// get the data of Record and StaticRecord object:
        /// still supports "NEXT" Statement
        /// </summary>
        GeneralCodes GetRecordData(string sRecordName, out RecordTypeId enmRecrordTypeId, out string sIdentifier, out int iDataLength, out int[] iArrReadRequest, out int[] ReadRequestBeforeField, out int[] iArrReadRequest2, out int[] iArrWriteRequest, out int[] iArrWriteRequestAfterField, out int[] iArrWriteRequest2, out List<RecordStructureField> lstRecordStructureField, out List<RecordStructureField> lstRecordStructureFieldIn, out List<RecordStructureField> lstRecordStructureFieldOut);

        /// <summary>
        /// Handle overloads take handles from GetFirstEntryHandle, GetNextEntryHandle or
        /// GetEntryHandleByName instead of names.
        /// </summary>
        GeneralCodes GetSequenceObjects(int iHandle, out string sIdentifier, out DirectionTypeId enmDirectionType, out string[] sArrRecords);

        /// <summary>
        /// read the data of the GENERAL BLOCK GeneralString
        /// </summary>
        GeneralCodes GetGeneralString(string sEntry, out string sValue);

        /// <summary>
        /// read the data of the GENERAL BLOCK GeneralFilename
        /// </summary>
        GeneralCodes GetGeneralFilename(string sEntry, out string sValue);

        /// <summary>
        /// read the boolean value of the GENERAL BLOCK
        /// </summary>
        GeneralCodes GetGeneralBoolean(string sEntry, out bool bValue);

        /// <summary>
        /// read the Number of the GENERAL BLOCK
        /// </summary>
        GeneralCodes GetGeneralUInt(string sEntry, out int iValue);

        /// <summary>
        /// read the elements of the GENERAL BLOCK
        /// </summary>
        GeneralCodes GetGeneralUIntList(string sEntry, out int[] iArrValue);

        /// <summary>
        /// return true, if the device has FDT ClientServer Featured
        /// </summary>
        GeneralCodes IsCServer(out bool bValue);

        /// <summary>
        /// return true, if the description root is SIMPLE_DEVICE or EXTENSION_DEVICE
        /// </summary>
        GeneralCodes IsDevice(out bool bValue);

        /// <summary>
        /// Handle-based overloads of the name-based lookups above, for iterating over entries.
        /// </summary>
        GeneralCodes GetMenuItemData(int iHandle, out string sIdentifier, out string sCaption, out string sStatusText, out string sFunctionName, out Flags enmFlags, out string sSections);
        GeneralCodes GetMenuData(int iHandle, out string sIdentifier, out MenuLevel enmType, out List<MainMenuItemField> lstMainMenuItemField);
        GeneralCodes GetObjectDataTypeInfo(int iHandle, out string sIdentifier, out DataTypeId enmTypeID, out int iTypeData, out FormatId enmFormatID, out string sFormatData);
        /// <summary>
        /// Unlike the name-based overload, this one also returns SortOrderinSVD.
        /// </summary>
        GeneralCodes GetObjectDataLimits(int iHandle, out Limit enmLimit, out double dblLimitMinDouble, out double dblLimitMaxDouble, out double dblLimitIncrementDouble, out int iLimitMinInt, out int iLimitMaxInt, out int iLimitIncrementInt, out int[] iArrLimitSetInt, out double[] dblArrLimitSetDouble, out bool SortOrderinSVD);
        GeneralCodes GetObjectDataDefault(int iHandle, out int iDefaultInt, out string sDefaultString, out double dblDefaultDouble, out byte[] bytArrDefaultByteList, out bool blnDefaultBoolean, out byte[] bytArrDefaultHartDate);
        GeneralCodes GetObjectDataRest(int iHandle, out Flags enmFlags, out double dblConvertOffset, out double dblConvertFactor, out string sHelpIndex, out string[] sArrReRead, out string sUnitObject);
        GeneralCodes GetObjectDataLabel(int iHandle, out string sLabel);
        GeneralCodes GetObjectProtectItems(int iHandle, out string[] sArrProtItems);
        GeneralCodes GetEnumerationData(int iHandle, out string sIdentifier, out Dictionary<int, string> Entry);

        /// <summary>
        /// sEntryType selects the description entry type whose identify objects are listed.
        /// </summary>
        GeneralCodes GetIdentify(string sEntryType, out string sIdentifier, out List<IdentifySVDObjectField> lstIdentifySVDObjectField);
        /// <summary>
        /// sSteps is passed by reference, so its value may change on return.
        /// </summary>
        GeneralCodes GetEasySetup(ref string sSteps, out string sUpload, out string sDownload);
        GeneralCodes GetObserveObjects(out List<ObserveObjects> lstObserveObjects);

        GeneralCodes GetStaticRecordData(int iHandle, out string sIdentifier, out int iDataLength, out int[] iArrReadRequest, out int[] iArrWriteRequestBeforeField, out int[] iArrWriteRequestAfterField, out List<RecordStructureField> lstRecordStructureField);
        GeneralCodes GetRecordData(int iHandle, out RecordTypeId enmRecrordTypeId, out string sIdentifier, out int iDataLength, out int[] iArrReadRequest, out int[] ReadRequestBeforeField, out int[] iArrReadRequest2, out int[] iArrWriteRequest, out int[] iArrWriteRequestAfterField,
                                  out int[] iArrWriteRequest2, out List<RecordStructureField> lstRecordStructureField, out List<RecordStructureField> lstRecordStructureFieldIn, out List<RecordStructureField> lstRecordStructureFieldOut);

        /// <summary>
        /// returns the number of entries in the description entry type
        /// </summary>
        GeneralCodes NumberOfEntries(string sValue, out int iNumberOfEntries);

        /// <summary>
        /// returns the handle of the first entry in the description entry type
        /// </summary>
        GeneralCodes GetFirstEntryHandle(string sValue, out int iHandle);

        /// <summary>
        /// returns the handle of the entry with the given name in the description entry type
        /// </summary>
        GeneralCodes GetEntryHandleByName(string sEntryType, string sName, out int iHandle);

        /// <summary>
        /// returns the name of an entry with the given handle
        /// </summary>
        GeneralCodes GetEntryName(int iHandle, out string sValue);

        /// <summary>
        /// Advances iHandle in place to the next entry of the same type.
        /// </summary>
        GeneralCodes GetNextEntryHandle(ref int iHandle);
    }
}
