/*
 * Adapts one data item to the applet item manager's IView contract, so callers can read and write
 * it as a string whatever its source. An item is either unmapped, holding a plain value and type
 * from Init_FdtParameter, or mapped, bound by name to an applet item through Init_Parameter. A
 * mapped item gets its manager and handle through SetAppletItemManagRef, reads type and size from
 * the SVD object description, and builds an enumeration table on demand. Limit notifications then
 * mark which enumeration entries are currently valid.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.DTM500.Library;

using System.Windows.Forms;

namespace GaldeFen
{
    public sealed class clsDataManagerDataItem : IView
    {
        #region Constant/Variable

        private IAppletItemManager objAppletItemManager;
        private FdtParameterId enmFdtParameterId = FdtParameterId.NONE;
        private Publics objPublics = Publics.Instance;
        private Debugging objDebugging = Debugging.GetInstance;
        /// <summary>
        /// Cached size; 0 means not yet computed, so DataItem_Size retries the lookup while it
        /// stays 0.
        /// </summary>
        private int intAppletItemSize = 0;
        /// <summary>
        /// -1 marks an item whose applet item name could not be resolved; the value accessors then
        /// trace an error instead of calling the manager.
        /// </summary>
        private int intAppletItemHdl = -1;
        private int intViewHdl = -1;
        /// <summary>
        /// Handle of the "&amp;&amp;ObjectLimit&amp;&amp;" registration; it stays -1 until
        /// DataItem_EnumData registers it, which keeps BuildFilterArray idle until then.
        /// </summary>
        private int intLimitsSetEnumDataHdl = -1;
        private string strAppletItemName = string.Empty;
        private string strFdtParameterName = string.Empty;
        private string strParameterValue = string.Empty;
        private string strParameterType = string.Empty;
        /// <summary>
        /// Chooses between the applet item path and the local fields in every accessor.
        /// </summary>
        private bool blnMapped = false;
        /// <summary>
        /// Null until DataItem_EnumData first loads the enumeration; the String4Index and
        /// Index4String lookups require it to be filled.
        /// </summary>
        internal DataType[] arrEnumData = null;

        #endregion

        #region IView Methods

        /// <summary>
        /// Stores the view handle and manager, then resolves the applet item handle from the name
        /// set in Init_Parameter. On failure the handle is reset to -1, so later reads and writes
        /// report an invalid registration.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            intViewHdl = lViewHandle;
            objAppletItemManager = clsAppletItemManager;
            if (GeneralCodes.S_OK != objAppletItemManager.GetItemHandle(strAppletItemName, out intAppletItemHdl))
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Registering Applet Item >>" + strAppletItemName + "<< failed!");
                intAppletItemHdl = -1;
                return ViewResult.E_FAIL;
            }
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Every notification, whatever its arguments, only refreshes the validity flags of the
        /// enumeration entries.
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
			if (objAppletItemManager == null)
			{
				objDebugging.TraceMessage(TraceLvl.TRC_INFO, "clsDataManagerDataItem.objAppletItemManager Is null");
				return ViewResult.E_FAIL;
			}
            DataItem_EnumData_BuildFilterArray();
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            // do nothing. Hide doesn't make sense in this construct. We don't have a "view"
            return ViewResult.E_FAIL;
        }

        ViewResult IView.Show()
        {
            // do nothing. Show doesn't make sense in this construct. We don't have a "view"
            return ViewResult.E_FAIL;
        }

        ViewResult IView.Destroy()
        {
            objAppletItemManager = null;

            DataItem_Destroy();

            return ViewResult.S_OK;
        }

        #endregion

        private string Fetch_NumberOfBytesNeeded(long BitLen)
        {
            if ((BitLen < 8))
                return "1";
            else if ((BitLen > 8) && (BitLen < 17))
                return "2";
            else
                return "4";
        }

        /// <summary>
        /// Reads the limit octets and turns them into one byte per enumeration entry: a zero byte
        /// marks entry i invalid, any other value valid. Example: bytes 1,0,1 over three entries
        /// leave only the middle one filtered out.
        /// </summary>
        private void DataItem_EnumData_BuildFilterArray()
        {
            int intArren;
            byte[] bytFilterArray = null;

            // The limits handle is only set after arrEnumData has been built, so the loop below
            // does not meet a null array.
            if (intLimitsSetEnumDataHdl != -1)
            {
                int[] intAppletItemData = new int[10];
                if (objAppletItemManager.fncGetOctets(intLimitsSetEnumDataHdl, ref intAppletItemData, false) == GeneralCodes.S_OK)
                {
                    bytFilterArray = DTGHelper.IntArrToByteArr(intAppletItemData);

                    for (intArren = arrEnumData.GetLowerBound(0); intArren <= arrEnumData.GetUpperBound(0); intArren++)
                    {
                        if (int.Parse(bytFilterArray.GetValue(intArren).ToString()) == 0) { arrEnumData[intArren].blnValid = false; }
                        else { arrEnumData[intArren].blnValid = true; }
                    }
                }
            }
        }

        #region Methods -- internal

        internal string DataItem_AppletItemName
        {
            get
            {
                return strAppletItemName;
            }
        }

        internal int DataItem_AppletItemHandle
        {
            get
            {
                return intAppletItemHdl;
            }
        }

        internal string DataItem_FdtName
        {
            get
            {
                return strFdtParameterName;
            }
        }

        internal bool DataItem_Mapped
        {
            get
            {
                return blnMapped;
            }
        }

        internal FdtParameterId DataItem_Meaning
        {
            get
            {
                return enmFdtParameterId;
            }
        }

        internal bool DataItem_Protection
        {
            set
            {
                if (blnMapped == true)
                {
                    if (intAppletItemHdl != -1)
                    {
                    }
                    else
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Protection access for invalid AppletItem registration :" + strAppletItemName);
                }
            }
        }

        /// <summary>
        /// For unmapped items the value comes straight from Init_FdtParameter. For mapped items it
        /// is computed once from the SVD object data and cached.
        /// </summary>
        internal int DataItem_Size
        {
            get
            {
                if (blnMapped == true)
                {
                    if (intAppletItemSize == 0)
                    {
                        DataTypeId ubytDataTypeID = DataTypeId.DataTypeId_Int;
                        FormatId udtFormatID = FormatId.FormatId_None;
                        string strUnitString = string.Empty;
                        string strDescription = string.Empty;

                        int intSize = 0;
                        int intObjectHdl = -1;
                        IDDManager objDDM = objPublics.objApplet.AppletItemManagerInstance.DDManagInst;
                        GeneralCodes success = GeneralCodes.S_OK;
                        // The description entry handle is kept apart from the applet item handle
                        // obtained at registration, which the value accessors use.
                        success = objDDM.GetEntryHandleByName("OBJECT", strAppletItemName, out intObjectHdl);
                        if (GeneralCodes.S_OK == success)
                        {
                            if (GeneralCodes.S_OK != objDDM.GetObjectDataTypeInfo(intObjectHdl, out strDescription, out ubytDataTypeID, out intSize, out udtFormatID, out strUnitString))
                            {
                                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to read object data of >>" + strAppletItemName + "<< in SVD file!");
                            }

                        }
                        else { objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to locate object >>" + strAppletItemName + "<< in SVD file!"); }
                        // If the object lookup fails, the type stays Int and intSize stays 0. The
                        // size then caches as 0 and is looked up again on the next call.
                        objDDM = null;

                        // The results are in bits. Fixed types get fixed widths, and byte-counted
                        // types are multiplied by 8, e.g. an Octets object of 4 bytes gives 32.
                        switch (ubytDataTypeID)
                        {
                            case DataTypeId.DataTypeId_UInt when udtFormatID != FormatId.FormatID_Bin:
                                intAppletItemSize = intSize;
                                break;
                            case DataTypeId.DataTypeId_Boolean:
                                intAppletItemSize = 1;
                                break;
                            case DataTypeId.DataTypeID_Float:
                                intAppletItemSize = 32;
                                break;
                            case DataTypeId.DataTypeId_HartDate:
                                intAppletItemSize = 24;
                                break;
                            // Int and plain UInt take the reported size unchanged.
                            case DataTypeId.DataTypeId_Int:
                                intAppletItemSize = intSize;
                                break;
                            case DataTypeId.DataTypeId_UInt when udtFormatID == FormatId.FormatID_Bin:	//DTMSpecific
                                intSize = intSize * 8;
                                if ((intSize % 6) != 0) { intAppletItemSize = intSize / 6; }
                                else { intAppletItemSize = intSize / 6 + 1; }
                                break;
                            case DataTypeId.DataTypeId_PCA:
                                intAppletItemSize = intSize * 8;
                                break;
                            case DataTypeId.DataTypeId_Octets:
                                intAppletItemSize = intSize * 8;
                                break;
                            case DataTypeId.DataTypeId_UInt:
                                intAppletItemSize = intSize;
                                break;
                            default:
                                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Datatype defined for FdtParameter>>" + strFdtParameterName + "<< is not supported!");
                                break;
                        }
                    }
                }
                return intAppletItemSize;
            }
        }

        /// <summary>
        /// Maps the SVD data type to a type name for mapped items; unmapped items return the stored
        /// parameter type. Any lookup failure or unknown type gives null.
        /// </summary>
        internal string DataItem_Type
        {
            get
            {
                if (blnMapped == true)
                {
                    // iA FDT does distinguish between byte, unsigned and int
                    // When an applet item is a byte, it now returns "unsigned" (6.04.xx) instead of "byte".

                    IDDManager objDDM = objPublics.objApplet.AppletItemManagerInstance.DDManagInst;
                    GeneralCodes success = GeneralCodes.S_OK;
                    int intObjectHdl = -1;
                    success = objDDM.GetEntryHandleByName("OBJECT", strAppletItemName, out intObjectHdl);

                    if (GeneralCodes.S_OK == success)
                    {
                        DataTypeId ubytDataTypeID = DataTypeId.DataTypeId_Int;
                        int intSize = 0;
                        FormatId udtFormatID = FormatId.FormatId_None;
                        string strUnitString = null, strDescription = null;
                        if (GeneralCodes.S_OK == objDDM.GetObjectDataTypeInfo(intObjectHdl, out strDescription, out ubytDataTypeID, out intSize, out udtFormatID, out strUnitString))
                        {
                            switch (ubytDataTypeID)
                            {
                                case DataTypeId.DataTypeId_Boolean:
                                    return "byte";
                                case DataTypeId.DataTypeID_Float:
                                    return "float";
                                case DataTypeId.DataTypeId_HartDate:
                                    return "date";
                                case DataTypeId.DataTypeId_UInt when udtFormatID == FormatId.FormatID_Bin:	//DTMSpecific
                                    return "dtmSpecific";
                                case DataTypeId.DataTypeId_PCA:
                                    return "packedAscii";
                                case DataTypeId.DataTypeId_Octets:
                                    return "hexString";
                                case DataTypeId.DataTypeId_UInt when udtFormatID != FormatId.FormatID_Bin:
                                    // Uses the bit size to tell the two unsigned names apart: a
                                    // size of 8 gives "byte" and 16 gives "unsigned". This may
                                    // trigger the size lookup in DataItem_Size.
                                    if (DataItem_Size <= 8)
                                        return "byte";
                                    else
                                        return "unsigned";
                                case DataTypeId.DataTypeId_Int:
                                    return "int";
                                case DataTypeId.DataTypeId_UInt:
                                    if (DataItem_Size <= 8)
                                        return "byte";
                                    else
                                        return "unsigned";
                                default:
                                    return null;
                            }
                        }
                        else
                        {
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to read object data of >>" + strAppletItemName + "<< in SVD file!");
                            return null;
                        }
                    }
                    else
                    {
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to locate object >>" + strAppletItemName + "<< in SVD file!");
                        return null;
                    }
                }
                else
                {
                    return strParameterType;
                }
            }
        }

        /// <summary>
        /// Mapped reads go through the manager as a string and give null on any failure; unmapped
        /// reads return the locally stored value.
        /// </summary>
        internal string DataItem_Value
        {
            get
            {
                string strValue = string.Empty;
                if (blnMapped == true)
                {
                    if (intAppletItemHdl != -1)
                    {
                        if (GeneralCodes.S_OK == objAppletItemManager.fncGetAsString(intAppletItemHdl, ref strValue, false))
                            return strValue;
                        else
                        {
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Reading AppletItem >>" + strAppletItemName + "<< failed!");
                            return null;
                        }
                    }
                    else
                    {
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Read access for invalid AppletItem registration :" + strAppletItemName);
                        return null;
                    }
                }
                else
                    return strParameterValue;
            }
            // Mapped write failures are only traced, never thrown. Unmapped items just keep the
            // new string.
            set
            {
                if (blnMapped == true)
                {
                    if (intAppletItemHdl != -1)
                    {
                        if (objAppletItemManager.fncPutValueAsString(intAppletItemHdl, value) != GeneralCodes.S_OK)
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Writing AppletItem >>" + strAppletItemName + "<< failed!");
                    }
                    else
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Write access for invalid AppletItem registration :" + strAppletItemName);
                }
                else
                    strParameterValue = value;
            }
        }

        /// <summary>
        /// Puts the item into unmapped mode. Value, type and size come from the parameter record,
        /// and no manager registration happens.
        /// </summary>
        internal void Init_FdtParameter(string Name, ref FDTParameter FdtParameter)
        {
            blnMapped = false;
            // Casting through int converts between the two enum types by numeric value.
            enmFdtParameterId = (FdtParameterId)(int)FdtParameter.enmFdt098ParameterIDs;
            strFdtParameterName = Name;
            strParameterValue = FdtParameter.strValue;
            strParameterType = FdtParameter.strDataType;
            intAppletItemSize = FdtParameter.intSize;
        }

        /// <summary>
        /// Puts the item into mapped mode and clears all handles and the manager reference.
        /// objAppletItemManager stays null until SetAppletItemManagRef supplies it, which is why
        /// NotifyChanged checks for null.
        /// </summary>
        internal void Init_Parameter(string Name, ref Parameter parameter)
        {
            blnMapped = true;
            enmFdtParameterId = (FdtParameterId)(int)parameter.enmFdt098ParameterIDs;
            strFdtParameterName = Name;
            strAppletItemName = parameter.strName;
            intAppletItemHdl = -1;
            intViewHdl = -1;
            objAppletItemManager = null;

            // Registers this item as a view, passing itself as the IView to the applet's manager.
            objPublics.objApplet.AppletItemManagerInstance.fncRegisterView(this);
        }

        /// <summary>
        /// Fills EnumerationData with the enumeration of a mapped item. With Filter set, it keeps
        /// only entries currently marked valid. The table is built only on the first successful
        /// call; later calls reuse arrEnumData.
        /// </summary>
        internal GeneralCodes DataItem_EnumData(ref Dictionary<int, string> EnumerationData, bool Filter)
        {
            int intArren = 0;
            GeneralCodes eRetval = GeneralCodes.S_OK;
            Dictionary<int, string> AppletItemEnumData = null;

            // The first call resolves the object, then its enumeration entry, then copies all
            // pairs into arrEnumData.
            if (arrEnumData == null)
            {
                IDDManager objDDM = objPublics.objApplet.AppletItemManagerInstance.DDManagInst;
                int intObjectHdl = -1;

                eRetval = objDDM.GetEntryHandleByName("OBJECT", strAppletItemName, out intObjectHdl);
                if (GeneralCodes.S_OK == eRetval)
                {
                    string strUnitString = string.Empty;
                    DataTypeId ubytDataTypeID = DataTypeId.DataTypeId_Int;
                    int intSize = 0;
                    FormatId udtFormatID = FormatId.FormatId_None;
                    string strDescription = string.Empty;

                    eRetval = objDDM.GetObjectDataTypeInfo(intObjectHdl, out strUnitString, out ubytDataTypeID, out intSize, out udtFormatID, out strDescription);
                    if (eRetval == GeneralCodes.S_OK)
                    {
                        int intEnumDefinitionHdl = 0;
                        eRetval = objDDM.GetEntryHandleByName("ENUMERATION", strDescription, out intEnumDefinitionHdl);

                        if (eRetval == GeneralCodes.S_OK)
                        {
                            eRetval = objDDM.GetEnumerationData(intEnumDefinitionHdl, out strDescription, out AppletItemEnumData);

                            if (eRetval == GeneralCodes.S_OK)
                            {
                                // Each new entry starts invalid. Until a limits notification runs
                                // BuildFilterArray, a filtered request returns an empty
                                // dictionary.
                                arrEnumData = new DataType[AppletItemEnumData.Count];
                                foreach (KeyValuePair<int, string> MyKeyValue in AppletItemEnumData)
                                {
                                    arrEnumData[intArren].strString = MyKeyValue.Value;
                                    arrEnumData[intArren].intKey = MyKeyValue.Key;
                                    arrEnumData[intArren].blnValid = false;
                                    intArren++;
                                }

                                // Registers for the object's limits so that NotifyChanged can
                                // update which entries are valid. A failure here is only traced
                                // and becomes the method's return code.
                                eRetval = objAppletItemManager.fncRegisterViewAtAppletItem("&&ObjectLimit&&" + strAppletItemName, false, intViewHdl, ref intLimitsSetEnumDataHdl, 0, 0);
                                if (eRetval != GeneralCodes.S_OK)
                                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Not able to register &&ObjectLimit&& for AppletItem " + strAppletItemName + " !");
                            }
                        }
                    }
                }
                objDDM = null;
            }

            // A fresh dictionary replaces the caller's each time, in the same order as
            // arrEnumData.
            if (eRetval == GeneralCodes.S_OK)
            {
                EnumerationData = new Dictionary<int, string>();
                for (intArren = 0; intArren < arrEnumData.Length; intArren++)
                {
                    if (Filter)
                    {
                        if (arrEnumData[intArren].blnValid)
                        {
                            EnumerationData.Add(arrEnumData[intArren].intKey, arrEnumData[intArren].strString);
                        }
                    }
                    else
                    {
                        EnumerationData.Add(arrEnumData[intArren].intKey, arrEnumData[intArren].strString);
                    }
                }
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Not able to return EnumData for AppletItem " + strAppletItemName + " !");
            return eRetval;
        }

        /// <summary>
        /// Finds the text for a key. The return value is the entry's validity, not whether it was
        /// found, so a found but invalid entry still sets StringValue and returns false.
        /// </summary>
        internal bool DataItem_EnumData_String4Index(int Key, ref string StringValue)
        {
            StringValue = "";

            for (int intArren = arrEnumData.GetLowerBound(0); intArren <= arrEnumData.GetUpperBound(0); intArren++)
            {
                if (arrEnumData[intArren].intKey == Key)
                {
                    StringValue = arrEnumData[intArren].strString;
                    return arrEnumData[intArren].blnValid;
                }
            }
            return false;
        }

        /// <summary>
        /// Reverse of String4Index: matching is exact and case-sensitive, Key stays -1 when nothing
        /// matches, and the result again reflects validity.
        /// </summary>
        internal bool DataItem_EnumData_Index4String(string StringValue, ref int Key)
        {
            Key = -1;

            for (int intArren = arrEnumData.GetLowerBound(0); intArren <= arrEnumData.GetUpperBound(0); intArren++)
            {
                if (StringValue.Equals(arrEnumData[intArren].strString))
                {
                    Key = arrEnumData[intArren].intKey;
                    return arrEnumData[intArren].blnValid;
                }
            }
            return false;
        }

        /// <summary>
        /// Drops the limits registration and the view registration, then clears the manager
        /// reference, so a second call does nothing.
        /// </summary>
        internal void DataItem_Destroy()
        {
            if (objAppletItemManager != null)
            {
                objAppletItemManager.fncUnRegisterViewAtAppletItem(intViewHdl, intLimitsSetEnumDataHdl, false);
                objAppletItemManager.fncUnRegisterView(this);
                objAppletItemManager = null;
            }
        }

        #endregion
        #region Subclasses

        /// <summary>
        /// One enumeration entry: its display text, its numeric key, and whether the current limits
        /// allow it.
        /// </summary>
        public struct DataType
        {
            public string strString;
            public int intKey;
            public bool blnValid;
        }

        #endregion
    }
}
