using System;
using System.Collections.Generic;
using System.Collections;
using DRAVEVIO.DTM500.Library;

namespace DRAVEVIO.DTM500.Library
{
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// DTGSVItems
    /// </summary>
    public class DTGSVItems : IDisposable
    {
        /// <summary>
        ///DataType
        /// </summary>
        private const string DATATYPE = "DataType";
        /// <summary>
        ///DataLength
        /// </summary>
        private const string DATALENGTH = "LTypeData";
        /// <summary>
        ///DataFormat
        /// </summary>
        private const string DATAFORMAT = "FormatData";
        /// <summary>
        ///Format
        /// </summary>
        private const string FORMATID = "FormatId";

        /// <summary>
        /// View Handle 
        /// </summary>
        private int intViewHandle = 0;

        /// <summary>
        /// Applet Item 
        /// </summary>
        private IAppletItemManager appletItemManager;

        /// <summary>
        /// Dialog Object Instance
        /// </summary>
        private IDlg objDlg;

        /// <summary>
        /// DDManager Object
        /// </summary>
        private IDDManager objDDM;

        /// <summary>
        /// Componant name
        /// </summary>
        private string strComponentName = "SVItems";

        /// <summary>
        /// SVD list
        /// </summary>
        private List<DTGSVItem> svItems = new List<DTGSVItem>();

        /// <summary>
        /// List of svd keyed by handle
        /// </summary>
        private Dictionary<int, DTGSVItem> svItemsIntKey = new Dictionary<int, DTGSVItem>();

        /// <summary>
        /// List of svd keyed by name
        /// </summary>
        private Dictionary<string, DTGSVItem> svItemsStringKeyValue = new Dictionary<string, DTGSVItem>();

        //svItemsStringKeyShadow:Stores the value of variable with name as key. This is needed since
        // variable can be used as shadow variable at a time
        /// <summary>
        /// Dictionary
        /// </summary>
        private Dictionary<string, DTGSVItem> svItemsStringKeyShadow = new Dictionary<string, DTGSVItem>();

        /// <summary>
        /// Initialised DTGSVItem
        /// </summary>
        /// <param name="appItemManager">AppletItemManager</param>
        /// <param name="viewHandle">View Handle</param>
        public DTGSVItems(IAppletItemManager appItemManager, int viewHandle)
        {
            this.appletItemManager = appItemManager;
            this.intViewHandle = viewHandle;

            // The DD manager is read once here. Later changes to the applet item manager's
            // DDManagInst are not seen by this instance.
            objDDM = this.appletItemManager.DDManagInst;
        }

        /// <summary>
        /// AppletItemManager
        /// </summary>
        public IAppletItemManager AppletItemManager
        {
            get
            {
                return this.appletItemManager;
            }
        }

        /// <summary>
        /// List of items
        /// </summary>
        public List<DTGSVItem> Items
        {
            get { return this.svItems; }
        }

        /// <summary>
        /// View Handle
        /// </summary>
        public int ViewHandle
        {
            get
            {
                return this.intViewHandle;
            }
        }

        #region Registration

        /// <summary>
        /// Register an Item to the View
        /// </summary>
        /// <param name="dataType">T_VT (From DTM500_IL.SP5100_HMI.DDS.DD.DTM_XXX.DD)</param>
        /// <param name="itemName">must not be null</param>
        /// <param name="shadow">current val or predict val</param>
        /// <param name="itemType">the type of DTGSVItem.example:ACTION.</param>
        /// <returns>The registered item</returns>
        public DTGSVItem Register(DataTypeId dataType, string itemName, bool shadow, DTGSVItemType itemType)
        {
            // The lookup is by name and shadow flag together. A repeat call returns the cached
            // instance and ignores the new dataType and itemType, so the first registration fixes
            // the item's type for all later reads and writes.
            DTGSVItem retVal = this.GetItemByName(itemName, shadow);

            if (retVal != null)
            {
                return retVal;
            }

            // The handle is only meaningful after a Success result. On failure nothing is cached
            // and null is returned.
            int outItemHandle = 0;
            GeneralCodes iRetVal;

            iRetVal = this.appletItemManager.fncRegisterViewAtAppletItem(itemName, shadow, intViewHandle, ref outItemHandle, 0, 0);

            if (iRetVal != GeneralCodes.S_OK)
            {
                DebugTrace.LogError(strComponentName, Severity.Critical, "Registration Failure for item " + itemName);
                return null;
            }
            else
            {
                // Success is logged through LogError at High severity, so the error log also lists
                // every successful registration.
                DebugTrace.LogError(strComponentName, Severity.Error, "Registration Success for item " + itemName);
            }

            retVal = new DTGSVItem(itemName, shadow);
            retVal.ItemHandle = outItemHandle;
            retVal.DataType = dataType;
            retVal.ItemType = itemType;
            svItems.Add(retVal);
            // The item is added to svItems before this check. If the applet returns a handle that
            // is already keyed, the new item stays in the list but is not put in any of the three
            // dictionaries, so lookups by handle or name keep returning the earlier item.
            if (!this.svItemsIntKey.ContainsKey(outItemHandle))
            {
                this.svItemsIntKey.Add(outItemHandle, retVal);

                // Value and shadow items go into separate name maps. The same name can be
                // registered once as a value item and once as a shadow item, each with its own
                // handle, and neither replaces the other.
                if (retVal.Shadow)
                {
                    if (!this.svItemsStringKeyShadow.ContainsKey(retVal.ItemName))
                    {
                        this.svItemsStringKeyShadow.Add(retVal.ItemName, retVal);
                    }
                }
                else
                {
                    if (!this.svItemsStringKeyValue.ContainsKey(retVal.ItemName))
                    {
                        this.svItemsStringKeyValue.Add(retVal.ItemName, retVal);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Register an Item to the View
        /// </summary>
        /// <param name="dataType">T_VT (From DTM500_IL.SP5100_HMI.DDS.DD.DTM_XXX.DD)</param>
        /// <param name="itemName">DD Name of the item</param>
        /// <param name="shadow">current val or predict val</param>
        /// <param name="itemType">DTGSVItem Type</param>
        /// <param name="enmCommunicationPriority">CommunicationPriority type or Data Exchange Level</param>
        /// <returns>The registered item</returns>
        public DTGSVItem Register(DataTypeId dataType, string itemName, bool shadow, DTGSVItemType itemType, CommunicationPriority enmCommunicationPriority)
        {
            DTGSVItem retVal = this.GetItemByName(itemName, shadow);

            if (retVal != null)
            {
                return retVal;
            }

            int outItemHandle = 0;
            GeneralCodes iRetVal;

            // Same flow as the first overload, with the priority passed to the applet and stored
            // on the item.
            iRetVal = this.appletItemManager.fncRegisterViewAtAppletItemWithPriority(itemName, shadow,
                intViewHandle, ref outItemHandle, 0, 0, enmCommunicationPriority);

            if (iRetVal != GeneralCodes.S_OK)
            {
                DebugTrace.LogError(strComponentName, Severity.Critical, "Registration Failure for item " + itemName);
                return null;
            }
            else
            {
                DebugTrace.LogError(strComponentName, Severity.Error, "Registration Success for item " + itemName);
            }

            retVal = new DTGSVItem(itemName, shadow);
            retVal.ItemHandle = outItemHandle;
            retVal.DataType = dataType;
            retVal.ItemType = itemType;
            retVal.PriorityType = enmCommunicationPriority;
            svItems.Add(retVal);
            if (!this.svItemsIntKey.ContainsKey(outItemHandle))
            {
                this.svItemsIntKey.Add(outItemHandle, retVal);

                if (retVal.Shadow)
                {
                    if (!this.svItemsStringKeyShadow.ContainsKey(retVal.ItemName))
                    {
                        this.svItemsStringKeyShadow.Add(retVal.ItemName, retVal);
                    }
                }
                else
                {
                    if (!this.svItemsStringKeyValue.ContainsKey(retVal.ItemName))
                    {
                        this.svItemsStringKeyValue.Add(retVal.ItemName, retVal);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Register an Item to the View
        /// </summary>
        /// <param name="dataType">T_VT (From DTM500_IL.SP5100_HMI.DDS.DD.DTM_XXX.DD)</param>
        /// <param name="itemName">must not be null</param>
        /// <param name="shadow">current val or predict val</param>
        /// <param name="groupHandle">Group details</param>
        /// <param name="itemType">DTGSVItem Type</param>
        /// <returns>The registered item</returns>
        public DTGSVItem Register(DataTypeId dataType, string itemName, bool shadow, int groupHandle, DTGSVItemType itemType)
        {
            // This name is forced to STRING before the lookup, whatever type the caller passed, so
            // the stored item and the cached entry always carry STRING for it.
            if (itemName.Equals("&&private_PM&&TagName", StringComparison.InvariantCultureIgnoreCase))
            {
                dataType = DataTypeId.DataTypeId_String;
            }

            DTGSVItem retVal = this.GetItemByName(itemName, shadow);

            if (retVal != null)
            {
                return retVal;
            }

            int outItemHandle = 0;
            GeneralCodes iRetVal;

            // The group handle is passed to the applet and kept on the item. Update interval 0 is
            // sent.
            iRetVal = this.appletItemManager.fncRegisterViewAtAppletItem(itemName, shadow,
                intViewHandle, ref outItemHandle, groupHandle, 0);

            if (iRetVal != GeneralCodes.S_OK)
            {
                DebugTrace.LogError(strComponentName, Severity.Critical, "Registration Failure for item " + itemName);
                return null;
            }
            else
            {
                DebugTrace.LogError(strComponentName, Severity.Error, "Registration Success for item " + itemName);
            }

            retVal = new DTGSVItem(itemName, shadow);
            retVal.ItemHandle = outItemHandle;
            retVal.DataType = dataType;
            retVal.GroupHandle = groupHandle;
            retVal.ItemType = itemType;
            svItems.Add(retVal);
            if (!this.svItemsIntKey.ContainsKey(outItemHandle))
            {
                this.svItemsIntKey.Add(outItemHandle, retVal);

                if (retVal.Shadow)
                {
                    if (!this.svItemsStringKeyShadow.ContainsKey(retVal.ItemName))
                    {
                        this.svItemsStringKeyShadow.Add(retVal.ItemName, retVal);
                    }
                }
                else
                {
                    if (!this.svItemsStringKeyValue.ContainsKey(retVal.ItemName))
                    {
                        this.svItemsStringKeyValue.Add(retVal.ItemName, retVal);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Register an Item to the View
        /// </summary>
        /// <param name="dataType">T_VT (From DTM500_IL.SP5100_HMI.DDS.DD.DTM_XXX.DD)</param>
        /// <param name="itemName">must not be null</param>
        /// <param name="shadow">current val or predict val</param>
        /// <param name="groupHandle">Group details</param>
        /// <param name="updateInterval">The interval time updated (ms)</param>
        /// <param name="itemType">type of DTGSVItem</param>
        /// <returns>The registered item</returns>
        public DTGSVItem Register(DataTypeId dataType, string itemName, bool shadow, int groupHandle, short updateInterval, DTGSVItemType itemType)
        {
            DTGSVItem retVal = this.GetItemByName(itemName, shadow);

            if (retVal != null)
            {
                return retVal;
            }

            int outItemHandle = 0;
            GeneralCodes iRetVal;

            // updateInterval is in milliseconds, per its parameter note, and is passed straight
            // through.
            iRetVal = this.appletItemManager.fncRegisterViewAtAppletItem(itemName, shadow,
                intViewHandle, ref outItemHandle, groupHandle, updateInterval);

            if (iRetVal != GeneralCodes.S_OK)
            {
                DebugTrace.LogError(strComponentName, Severity.Critical, "Registration Failure for item " + itemName);
                return null;
            }
            else
            {
                DebugTrace.LogError(strComponentName, Severity.Error, "Registration Success for item " + itemName);
            }

            retVal = new DTGSVItem(itemName, shadow);
            retVal.ItemHandle = outItemHandle;
            retVal.DataType = dataType;
            retVal.GroupHandle = groupHandle;
            retVal.ItemType = itemType;
            svItems.Add(retVal);
            if (!this.svItemsIntKey.ContainsKey(outItemHandle))
            {
                this.svItemsIntKey.Add(outItemHandle, retVal);

                if (retVal.Shadow)
                {
                    if (!this.svItemsStringKeyShadow.ContainsKey(retVal.ItemName))
                    {
                        this.svItemsStringKeyShadow.Add(retVal.ItemName, retVal);
                    }
                }
                else
                {
                    if (!this.svItemsStringKeyValue.ContainsKey(retVal.ItemName))
                    {
                        this.svItemsStringKeyValue.Add(retVal.ItemName, retVal);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Register an Item to the View
        /// </summary>
        /// <param name="dataType">T_VT (From DTM500_IL.SP5100_HMI.DDS.DD.DTM_XXX.DD)</param>
        /// <param name="itemName">DD Name of the item</param>
        /// <param name="shadow">current val or predict val</param>
        /// <param name="groupHandle">Group Details</param>
        /// <param name="itemType">DTGSVItem Type</param>
        /// <param name="enmCommunicationPriority">CommunicationPriority type or Data Exchange Level</param>
        /// <returns>The registered item</returns>
        public DTGSVItem Register(DataTypeId dataType, string itemName, bool shadow, int groupHandle,
            DTGSVItemType itemType, CommunicationPriority enmCommunicationPriority)
        {
            DTGSVItem retVal = this.GetItemByName(itemName, shadow);

            if (retVal != null)
            {
                return retVal;
            }

            int outItemHandle = 0;
            GeneralCodes iRetVal;

            iRetVal = this.appletItemManager.fncRegisterViewAtAppletItemWithPriority(itemName, shadow,
                intViewHandle, ref outItemHandle, groupHandle, 0, enmCommunicationPriority);

            if (iRetVal != GeneralCodes.S_OK)
            {
                DebugTrace.LogError(strComponentName, Severity.Critical, "Registration Failure for item " + itemName);
                return null;
            }
            else
            {
                DebugTrace.LogError(strComponentName, Severity.Error, "Registration Success for item " + itemName);
            }

            retVal = new DTGSVItem(itemName, shadow);
            retVal.ItemHandle = outItemHandle;
            retVal.DataType = dataType;
            retVal.GroupHandle = groupHandle;
            retVal.ItemType = itemType;
            retVal.PriorityType = enmCommunicationPriority;
            svItems.Add(retVal);
            if (!this.svItemsIntKey.ContainsKey(outItemHandle))
            {
                this.svItemsIntKey.Add(outItemHandle, retVal);

                if (retVal.Shadow)
                {
                    if (!this.svItemsStringKeyShadow.ContainsKey(retVal.ItemName))
                    {
                        this.svItemsStringKeyShadow.Add(retVal.ItemName, retVal);
                    }
                }
                else
                {
                    if (!this.svItemsStringKeyValue.ContainsKey(retVal.ItemName))
                    {
                        this.svItemsStringKeyValue.Add(retVal.ItemName, retVal);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Register an Item to the View
        /// </summary>
        /// <param name="dataType">T_VT (From DTM500_IL.SP5100_HMI.DDS.DD.DTM_XXX.DD)</param>
        /// <param name="itemName">DD Name of the Item</param>
        /// <param name="shadow">current val or predict val</param>
        /// <param name="groupHandle">Group Details</param>
        /// <param name="updateInterval">The interval time updated (ms)</param>
        /// <param name="itemType">DTGSVItem Type</param>
        /// <param name="enmCommunicationPriority">CommunicationPriority type or Data Exchange Level</param>
        /// <returns>The registered item</returns>
        public DTGSVItem Register(DataTypeId dataType, string itemName, bool shadow, int groupHandle, short updateInterval, DTGSVItemType itemType, CommunicationPriority enmCommunicationPriority)
        {
            DTGSVItem retVal = this.GetItemByName(itemName, shadow);

            if (retVal != null)
            {
                return retVal;
            }

            int outItemHandle = 0;
            GeneralCodes iRetVal;

            iRetVal = this.appletItemManager.fncRegisterViewAtAppletItemWithPriority(itemName, shadow,
                intViewHandle, ref outItemHandle, groupHandle, updateInterval, enmCommunicationPriority);

            if (iRetVal != GeneralCodes.S_OK)
            {
                DebugTrace.LogError(strComponentName, Severity.Critical, "Registration Failure for item " + itemName);
                return null;
            }
            else
            {
                DebugTrace.LogError(strComponentName, Severity.Error, "Registration Success for item " + itemName);
            }

            retVal = new DTGSVItem(itemName, shadow);
            retVal.ItemHandle = outItemHandle;
            retVal.DataType = dataType;
            retVal.GroupHandle = groupHandle;
            retVal.ItemType = itemType;
            retVal.PriorityType = enmCommunicationPriority;
            svItems.Add(retVal);
            if (!this.svItemsIntKey.ContainsKey(outItemHandle))
            {
                this.svItemsIntKey.Add(outItemHandle, retVal);

                if (retVal.Shadow)
                {
                    if (!this.svItemsStringKeyShadow.ContainsKey(retVal.ItemName))
                    {
                        this.svItemsStringKeyShadow.Add(retVal.ItemName, retVal);
                    }
                }
                else
                {
                    if (!this.svItemsStringKeyValue.ContainsKey(retVal.ItemName))
                    {
                        this.svItemsStringKeyValue.Add(retVal.ItemName, retVal);
                    }
                }
            }

            return retVal;
        }

        #endregion


        #region Remove

        /// <summary>
        /// De-Register an Item from the View
        /// </summary>
        /// <param name="item">The item to remove - need not be same instance as the one ccreated when registreing. Searchec based on handle and shadow attr</param>
        public void UnRegister(DTGSVItem item)
        {
            // Removal from the maps is keyed by handle and by the item's own Shadow flag, so the
            // instance passed in only needs the same handle, name and flag as the registered one.
            if (this.svItemsIntKey.ContainsKey(item.ItemHandle))
            {
                this.svItemsIntKey.Remove(item.ItemHandle);

                if (item.Shadow)
                {
                    if (this.svItemsStringKeyShadow.ContainsKey(item.ItemName))
                    {
                        this.svItemsStringKeyShadow.Remove(item.ItemName);
                    }
                }
                else
                {
                    if (this.svItemsStringKeyValue.ContainsKey(item.ItemName))
                    {
                        this.svItemsStringKeyValue.Remove(item.ItemName);
                    }
                }
            }

            // The applet is asked to unregister even when the handle was not in the local maps, so
            // unregistering an unknown or already removed item still reaches the applet.
            this.appletItemManager.fncUnRegisterViewAtAppletItem(intViewHandle, item.ItemHandle, item.Shadow);
            // List.Remove uses the item's Equals. If DTGSVItem does not override it, a different
            // instance with the same handle stays in svItems even though the maps were cleared.
            this.svItems.Remove(item);
        }

        /// <summary>
        /// De-Register an Item from the View
        /// </summary>
        /// <param name="item">The item to remove - need not be same instance as the one ccreated when registreing. Searchec based on handle and shadow attr</param>
        /// <param name="shadow">current val or predict val</param>
        public void UnRegister(DTGSVItem item, bool shadow)
        {
            // The maps are cleaned up using item.Shadow, while the applet call below uses the
            // shadow argument. The two can differ, and the local bookkeeping always follows the
            // item.
            if (this.svItemsIntKey.ContainsKey(item.ItemHandle))
            {
                this.svItemsIntKey.Remove(item.ItemHandle);

                if (item.Shadow)
                {
                    if (this.svItemsStringKeyShadow.ContainsKey(item.ItemName))
                    {
                        this.svItemsStringKeyShadow.Remove(item.ItemName);
                    }
                }
                else
                {
                    if (this.svItemsStringKeyValue.ContainsKey(item.ItemName))
                    {
                        this.svItemsStringKeyValue.Remove(item.ItemName);
                    }
                }
            }

            this.appletItemManager.fncUnRegisterViewAtAppletItem(intViewHandle, item.ItemHandle, shadow);

            this.svItems.Remove(item);
        }

        #endregion


        #region Gets

        /// <summary>
        /// the number of registered items
        /// </summary>
        /// <returns>count</returns>
        public int FetchRegisterItemCount()
        {
            // Counts list entries, which can include items that are missing from the lookup maps.
            return this.svItems.Count;
        }

        /// <summary>
        /// get a paritcular item by handle.
        /// </summary>
        /// <param name="handle">The handle</param>
        /// <returns>null if not found</returns>
        public DTGSVItem GetItemByHandle(int handle)
        {
            // Returns null for unknown handles, including those of items that are in svItems but
            // not in the handle map.
            if (this.svItemsIntKey.ContainsKey(handle))
            {
                return this.svItemsIntKey[handle];
            }

            return null;
        }

        /// <summary>
        /// get a particular item by name
        /// </summary>
        /// <param name="name">Item name.</param>
        /// <returns>null if not found</returns>
        public DTGSVItem GetItemByName(string name)
        {
            // The value map is checked first. When a name is registered both ways, this overload
            // always returns the value item, and the shadow item can only be reached through the
            // overload that takes a shadow flag.
            if (this.svItemsStringKeyValue.ContainsKey(name))
            {
                return this.svItemsStringKeyValue[name];
            }
            else if (this.svItemsStringKeyShadow.ContainsKey(name))
            {
                return this.svItemsStringKeyShadow[name];
            }

            return null;
        }

        /// <summary>
        /// Get a particular item by name.
        /// </summary>
        /// <param name="name">Item name</param>
        /// <param name="bShadow">shadow or value</param>
        /// <returns>null if not found</returns>
        public DTGSVItem GetItemByName(string name, bool bShadow)
        {
            // Only the map for the requested side is searched. There is no fallback to the other
            // side.
            if (bShadow)
            {
                if (this.svItemsStringKeyShadow.ContainsKey(name))
                {
                    return this.svItemsStringKeyShadow[name];
                }
            }
            else
            {
                if (this.svItemsStringKeyValue.ContainsKey(name))
                {
                    return this.svItemsStringKeyValue[name];
                }
            }

            return null;
        }


        #endregion

        #region Read Write Functions

        /// <summary>
        /// Get the current value of the given item
        /// </summary>
        /// <param name="name">The item name</param>
        /// <param name="blnShadow">shadow or value</param>
        /// <returns>null in case of error, otherwise value</returns>
        public object GetItemCurrentValue(string name, bool blnShadow)
        {
            object retVal = null;
            GeneralCodes result = GeneralCodes.E_FAIL;

            // The item is looked up without the shadow flag, so it is the value item when one
            // exists. blnShadow only chooses which side the applet reads. The item's own Shadow
            // property is not used here.
            DTGSVItem item = this.GetItemByName(name);
            if (item == null)
            {
                return null;
            }

            // A DataType not listed below, such as F_32, matches no case and the method returns
            // null, the same result as a failed read.
            switch (item.DataType)
            {
                case DataTypeId.DataTypeId_BCD:
                    int intValue = 0;
                    result = this.appletItemManager.fncGetBCD(item.ItemHandle, ref intValue, blnShadow);
                    // Only Unknow is treated as a failure. Any other non-success code still
                    // returns the local value, which may be the initial 0, false, empty string or
                    // null array.
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = intValue;
                    break;
                case DataTypeId.DataTypeId_Boolean:
                    bool blnValue = false;
                    result = this.appletItemManager.fncGetBoolean(item.ItemHandle, ref blnValue, blnShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = blnValue;
                    break;
                case DataTypeId.DataTypeID_Float:
                    float fltValue = 0;
                    result = this.appletItemManager.fncGetFloat(item.ItemHandle, ref fltValue, blnShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = fltValue;
                    break;
                case DataTypeId.DataTypeId_HartDate:
                    int[] bytArrValue1 = null;
                    result = this.appletItemManager.fncGetHartDate(item.ItemHandle, ref bytArrValue1, blnShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue1;
                    break;
                case DataTypeId.DataTypeId_Int:
                    int intValue1 = 0;
                    result = this.appletItemManager.fncGetInt(item.ItemHandle, ref intValue1, blnShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = intValue1;
                    break;
                case DataTypeId.DataTypeId_Octets:
                    int[] bytArrValue2 = null;
                    result = this.appletItemManager.fncGetOctets(item.ItemHandle, ref bytArrValue2, blnShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue2;
                    break;
                case DataTypeId.DataTypeId_PCA:
                    int[] bytArrValue3 = null;
                    result = this.appletItemManager.fncGetPCA(item.ItemHandle, ref bytArrValue3, blnShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue3;
                    break;
                case DataTypeId.DataTypeId_String:
                    string strValue = string.Empty;
                    result = this.appletItemManager.fncGetString(item.ItemHandle, ref strValue, blnShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = strValue;
                    break;
                case DataTypeId.DataTypeId_UInt:
                    double dblValue = 0;
                    result = this.appletItemManager.fncGetUInt(item.ItemHandle, ref dblValue, blnShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = dblValue;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Get the current value of the given item
        /// </summary>
        /// <param name="name">The item name</param>
        /// <returns>null in case of error, otherwise value</returns>
        public object GetItemCurrentValue(string name)
        {
            object retVal = null;
            GeneralCodes result = GeneralCodes.E_FAIL;

            DTGSVItem item = this.GetItemByName(name);
            if (item == null)
            {
                return null;
            }

            // This overload reads the side matching the item's own Shadow flag. That is the value
            // side whenever a value item of that name exists.
            bool bShadow = item.Shadow;

            switch (item.DataType)
            {
                case DataTypeId.DataTypeId_BCD:
                    int intValue = 0;
                    result = this.appletItemManager.fncGetBCD(item.ItemHandle, ref intValue, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = intValue;
                    break;
                case DataTypeId.DataTypeId_Boolean:
                    bool blnValue = false;
                    result = this.appletItemManager.fncGetBoolean(item.ItemHandle, ref blnValue, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = blnValue;
                    break;
                case DataTypeId.DataTypeID_Float:
                    float fltValue = 0;
                    result = this.appletItemManager.fncGetFloat(item.ItemHandle, ref fltValue, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = fltValue;
                    break;
                case DataTypeId.DataTypeId_HartDate:
                    int[] bytArrValue1 = null;
                    result = this.appletItemManager.fncGetHartDate(item.ItemHandle, ref bytArrValue1, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue1;
                    break;
                case DataTypeId.DataTypeId_Int:
                    int intValue1 = 0;
                    result = this.appletItemManager.fncGetInt(item.ItemHandle, ref intValue1, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = intValue1;
                    break;
                case DataTypeId.DataTypeId_Octets:
                    int[] bytArrValue2 = null;
                    result = this.appletItemManager.fncGetOctets(item.ItemHandle, ref bytArrValue2, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue2;
                    break;
                case DataTypeId.DataTypeId_PCA:
                    int[] bytArrValue3 = null;
                    result = this.appletItemManager.fncGetPCA(item.ItemHandle, ref bytArrValue3, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue3;
                    break;
                case DataTypeId.DataTypeId_String:
                    string strValue = string.Empty;
                    result = this.appletItemManager.fncGetString(item.ItemHandle, ref strValue, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = strValue;
                    break;
                case DataTypeId.DataTypeId_UInt:
                    double dblValue = 0;
                    result = this.appletItemManager.fncGetUInt(item.ItemHandle, ref dblValue, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = dblValue;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Get the previous value of the given item
        /// </summary>
        /// <param name="name">The item name</param>
        /// <returns>null in case of error, otherwise value</returns>
        public object GetItemOldValue(string name)
        {
            object retVal = null;
            GeneralCodes result = GeneralCodes.E_FAIL;

            DTGSVItem item = this.GetItemByName(name);
            if (item == null)
            {
                return null;
            }

            switch (item.DataType)
            {
                case DataTypeId.DataTypeId_BCD:
                    int intValue = 0;
                    result = this.appletItemManager.fncGetBCDOldValue(item.ItemHandle, ref intValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = intValue;
                    break;
                case DataTypeId.DataTypeId_Boolean:
                    bool blnValue = false;
                    result = this.appletItemManager.fncGetBooleanOldValue(item.ItemHandle, ref blnValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = blnValue;
                    break;
                case DataTypeId.DataTypeID_Float:
                    float fltValue = 0;
                    result = this.appletItemManager.fncGetFloatOldValue(item.ItemHandle, ref fltValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = fltValue;
                    break;
                case DataTypeId.DataTypeId_HartDate:
                    int[] bytArrValue1 = null;
                    result = this.appletItemManager.fncGetHartDateOldValue(item.ItemHandle, ref bytArrValue1);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue1;
                    break;
                case DataTypeId.DataTypeId_Int:
                    int intValue1 = 0;
                    result = this.appletItemManager.fncGetIntOldValue(item.ItemHandle, ref intValue1);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = intValue1;
                    break;
                case DataTypeId.DataTypeId_Octets:
                    int[] bytArrValue2 = null;
                    result = this.appletItemManager.fncGetOctetsOldValue(item.ItemHandle, ref bytArrValue2);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue2;
                    break;
                case DataTypeId.DataTypeId_PCA:
                    int[] bytArrValue3 = null;
                    result = this.appletItemManager.fncGetPCAOldValue(item.ItemHandle, ref bytArrValue3);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue3;
                    break;
                case DataTypeId.DataTypeId_String:
                    string strValue = string.Empty;
                    result = this.appletItemManager.fncGetStringOldValue(item.ItemHandle, ref strValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = strValue;
                    break;
                case DataTypeId.DataTypeId_UInt:
                    double dblValue = 0;
                    result = this.appletItemManager.fncGetUIntOldValue(item.ItemHandle, ref dblValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = dblValue;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Get the current value of the given integer item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="intReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemCurrentIntValue(DTGSVItem item, ref int intReturnValue)
        {
            // A null item and a type mismatch both return Unknow, so the code alone cannot tell
            // the caller which one happened.
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            // BCD items are read through the integer call here, while the object-returning readers
            // use the BCD call for them.
            if ((item.DataType == DataTypeId.DataTypeId_Int) || (item.DataType == DataTypeId.DataTypeId_BCD))
            {
                rVal = this.appletItemManager.fncGetInt(item.ItemHandle, ref intReturnValue, item.Shadow);
            }

            return rVal;
        }


        /// <summary>
        /// Get the current value of the given unsigned integer item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="intReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemCurrentUIntValue(DTGSVItem item, ref int intReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_UInt)
            {
                // Unsigned items are read into an int through GetUInt, while the double overloads
                // read them through fncGetUInt.
                rVal = this.appletItemManager.GetUInt(item.ItemHandle, ref intReturnValue, item.Shadow);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given integer item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="intReturnValue">Will contain the return data</param>
        /// <returns>if false, item not found</returns>
        public GeneralCodes GetItemCurrentUIntValue(string sName, ref int intReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_UInt)
            {
                rVal = this.appletItemManager.GetUInt(item.ItemHandle, ref intReturnValue, item.Shadow);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given integer item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="intReturnValue">Will contain the return data</param>
        /// <returns>if false, item not found</returns>
        public GeneralCodes GetItemCurrentIntValue(string sName, ref int intReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_Int) || (item.DataType == DataTypeId.DataTypeId_BCD))
            {
                rVal = this.appletItemManager.fncGetInt(item.ItemHandle, ref intReturnValue, item.Shadow);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given string item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="strReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be string types, check items data type</returns>
        public GeneralCodes GetItemCurrentStringValue(DTGSVItem item, ref string strReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_String)
            {
                rVal = this.appletItemManager.fncGetString(item.ItemHandle, ref strReturnValue, item.Shadow);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given string item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="strReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be string types, check items data type</returns>
        public GeneralCodes GetItemCurrentStringValue(string sName, ref string strReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_String)
            {
                rVal = this.appletItemManager.fncGetString(item.ItemHandle, ref strReturnValue, item.Shadow);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given bool item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="blnReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be bool types, check items data type</returns>
        public GeneralCodes GetItemCurrentBoolValue(DTGSVItem item, ref bool blnReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_Boolean)
            {
                rVal = this.appletItemManager.fncGetBoolean(item.ItemHandle, ref blnReturnValue, item.Shadow);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given bool item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="blnReturnValue">Will contain the return data</param>
        /// <returns>if false, item may not be bool, check items data type</returns>
        public GeneralCodes GetItemCurrentBoolValue(string sName, ref bool blnReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_Boolean)
            {
                rVal = this.appletItemManager.fncGetBoolean(item.ItemHandle, ref blnReturnValue, item.Shadow);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given double item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="dblReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemCurrentDoubleValue(DTGSVItem item, ref double dblReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            // F_32 and UNSIGNEDINTEGER both go through the unsigned-integer call into a double.
            // FLOAT items use the float overloads instead.
            if ((item.DataType == DataTypeId.DataTypeId_UInt) || (item.DataType == DataTypeId.DataTypeId_UInt))
            {
                rVal = this.appletItemManager.fncGetUInt(item.ItemHandle, ref dblReturnValue, item.Shadow);
            }

            return rVal;
        }


        /// <summary>
        /// Get the current value of the given double item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="dblReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemCurrentDoubleValue(string sName, ref double dblReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_UInt) || (item.DataType == DataTypeId.DataTypeId_UInt))
            {
                rVal = this.appletItemManager.fncGetUInt(item.ItemHandle, ref dblReturnValue, item.Shadow);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given float item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="fltReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemCurrentFloatValue(DTGSVItem item, ref float fltReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeID_Float)
            {
                rVal = this.appletItemManager.fncGetFloat(item.ItemHandle, ref fltReturnValue, item.Shadow);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given float item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="fltReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemCurrentFloatValue(string sName, ref float fltReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeID_Float)
            {
                rVal = this.appletItemManager.fncGetFloat(item.ItemHandle, ref fltReturnValue, item.Shadow);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given array item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="bytArrReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be array types, check items data type</returns>
        public GeneralCodes GetItemCurrentArrayValue(DTGSVItem item, ref int[] bytArrReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            // Only HARTDATE, OCTETS and PACKEDASCII are served. Other types return Unknow and
            // leave the array unchanged.
            if (item.DataType == DataTypeId.DataTypeId_HartDate)
            {
                rVal = this.appletItemManager.fncGetHartDate(item.ItemHandle, ref bytArrReturnValue, item.Shadow);
            }
            else if (item.DataType == DataTypeId.DataTypeId_Octets)
            {
                rVal = this.appletItemManager.fncGetOctets(item.ItemHandle, ref bytArrReturnValue, item.Shadow);
            }
            else if (item.DataType == DataTypeId.DataTypeId_PCA)
            {
                rVal = this.appletItemManager.fncGetPCA(item.ItemHandle, ref bytArrReturnValue, item.Shadow);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given array item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="bytArrReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be array types, check items data type</returns>
        public GeneralCodes GetItemCurrentArrayValue(string sName, ref int[] bytArrReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_HartDate)
            {
                rVal = this.appletItemManager.fncGetHartDate(item.ItemHandle, ref bytArrReturnValue, item.Shadow);
            }
            else if (item.DataType == DataTypeId.DataTypeId_Octets)
            {
                rVal = this.appletItemManager.fncGetOctets(item.ItemHandle, ref bytArrReturnValue, item.Shadow);
            }
            else if (item.DataType == DataTypeId.DataTypeId_PCA)
            {
                rVal = this.appletItemManager.fncGetPCA(item.ItemHandle, ref bytArrReturnValue, item.Shadow);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given integer item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="intReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemIntValue(DTGSVItem item, ref int intReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_Int) || (item.DataType == DataTypeId.DataTypeId_BCD))
            {
                // The *Value readers take no shadow flag, while the *Current* readers pass the
                // item's Shadow. The two families can return different data for the same item.
                rVal = this.appletItemManager.fncGetIntValue(item.ItemHandle, ref intReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given integer item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="intReturnValue">Will contain the return data</param>
        /// <returns>if false, item not found</returns>
        public GeneralCodes GetItemIntValue(string sName, ref int intReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_Int) || (item.DataType == DataTypeId.DataTypeId_BCD))
            {
                rVal = this.appletItemManager.fncGetIntValue(item.ItemHandle, ref intReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given string item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="strReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be string types, check items data type</returns>
        public GeneralCodes GetItemStringValue(DTGSVItem item, ref string strReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_String)
            {
                rVal = this.appletItemManager.fncGetStringValue(item.ItemHandle, ref strReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given string item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="strReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be string types, check items data type</returns>
        public GeneralCodes GetItemStringValue(string sName, ref string strReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_String)
            {
                rVal = this.appletItemManager.fncGetStringValue(item.ItemHandle, ref strReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given bool item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="blnReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be bool types, check items data type</returns>
        public GeneralCodes GetItemBoolValue(DTGSVItem item, ref bool blnReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_Boolean)
            {
                rVal = this.appletItemManager.fncGetBooleanValue(item.ItemHandle, ref blnReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given bool item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="blnReturnValue">Will contain the return data</param>
        /// <returns>if false, item may not be bool, check items data type</returns>
        public GeneralCodes GetItemBoolValue(string sName, ref bool blnReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_Boolean)
            {
                rVal = this.appletItemManager.fncGetBooleanValue(item.ItemHandle, ref blnReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given double item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="dblReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemDoubleValue(DTGSVItem item, ref double dblReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_UInt) || (item.DataType == DataTypeId.DataTypeId_UInt))
            {
                rVal = this.appletItemManager.fncGetUIntValue(item.ItemHandle, ref dblReturnValue);
            }

            return rVal;
        }


        /// <summary>
        /// Get the current value of the given double item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="dblReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemDoubleValue(string sName, ref double dblReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_UInt) || (item.DataType == DataTypeId.DataTypeId_UInt))
            {
                rVal = this.appletItemManager.fncGetUIntValue(item.ItemHandle, ref dblReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given float item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="fltReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemFloatValue(DTGSVItem item, ref float fltReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeID_Float)
            {
                rVal = this.appletItemManager.fncGetFloatValue(item.ItemHandle, ref fltReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given float item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="fltReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemFloatValue(string sName, ref float fltReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeID_Float)
            {
                rVal = this.appletItemManager.fncGetFloatValue(item.ItemHandle, ref fltReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given array item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="bytArrReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be array types, check items data type</returns>
        public GeneralCodes GetItemArrayValue(DTGSVItem item, ref int[] bytArrReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_HartDate)
            {
                rVal = this.appletItemManager.fncGetHartDateValue(item.ItemHandle, ref bytArrReturnValue);
            }
            else if (item.DataType == DataTypeId.DataTypeId_Octets)
            {
                rVal = this.appletItemManager.fncGetOctetsValue(item.ItemHandle, ref bytArrReturnValue);
            }
            else if (item.DataType == DataTypeId.DataTypeId_PCA)
            {
                rVal = this.appletItemManager.fncGetPCAValue(item.ItemHandle, ref bytArrReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of the given array item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="bytArrReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be array types, check items data type</returns>
        public GeneralCodes GetItemArrayValue(string sName, ref int[] bytArrReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_HartDate)
            {
                rVal = this.appletItemManager.fncGetHartDateValue(item.ItemHandle, ref bytArrReturnValue);
            }
            else if (item.DataType == DataTypeId.DataTypeId_Octets)
            {
                rVal = this.appletItemManager.fncGetOctetsValue(item.ItemHandle, ref bytArrReturnValue);
            }
            else if (item.DataType == DataTypeId.DataTypeId_PCA)
            {
                rVal = this.appletItemManager.fncGetPCAValue(item.ItemHandle, ref bytArrReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the old value of the given integer item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="intReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemOldIntValue(DTGSVItem item, ref int intReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_Int) || (item.DataType == DataTypeId.DataTypeId_BCD))
            {
                rVal = this.appletItemManager.fncGetIntOldValue(item.ItemHandle, ref intReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the old value of the given integer item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="intReturnValue">Will contain the return data</param>
        /// <returns>if false, item not found</returns>
        public GeneralCodes GetItemOldIntValue(string sName, ref int intReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_Int) || (item.DataType == DataTypeId.DataTypeId_BCD))
            {
                rVal = this.appletItemManager.fncGetIntOldValue(item.ItemHandle, ref intReturnValue);
            }

            return rVal;
        }


        /// <summary>
        /// Get the old value of the given integer item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="intReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemOldUIntValue(DTGSVItem item, ref int intReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_UInt))
            {
                rVal = this.appletItemManager.GetUIntOldValue(item.ItemHandle, ref intReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the old value of the given integer item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="intReturnValue">Will contain the return data</param>
        /// <returns>if false, item not found</returns>
        public GeneralCodes GetItemOldUIntValue(string sName, ref int intReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_UInt))
            {
                rVal = this.appletItemManager.GetUIntOldValue(item.ItemHandle, ref intReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the old value of the given string item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="strReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be string types, check items data type</returns>
        public GeneralCodes GetItemOldStringValue(DTGSVItem item, ref string strReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_String)
            {
                rVal = this.appletItemManager.fncGetStringOldValue(item.ItemHandle, ref strReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the old value of the given string item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="strReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be string types, check items data type</returns>
        public GeneralCodes GetItemOldStringValue(string sName, ref string strReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_String)
            {
                rVal = this.appletItemManager.fncGetStringOldValue(item.ItemHandle, ref strReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the old value of the given bool item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="blnReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be bool types, check items data type</returns>
        public GeneralCodes GetItemOldBoolValue(DTGSVItem item, ref bool blnReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_Boolean)
            {
                rVal = this.appletItemManager.fncGetBooleanOldValue(item.ItemHandle, ref blnReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the old value of the given bool item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="blnReturnValue">Will contain the return data</param>
        /// <returns>if false, item may not be bool, check items data type</returns>
        public GeneralCodes GetItemOldBoolValue(string sName, ref bool blnReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_Boolean)
            {
                rVal = this.appletItemManager.fncGetBooleanOldValue(item.ItemHandle, ref blnReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the old value of the given double item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="dblReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemOldDoubleValue(DTGSVItem item, ref double dblReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_UInt) || (item.DataType == DataTypeId.DataTypeId_UInt))
            {
                rVal = this.appletItemManager.fncGetUIntOldValue(item.ItemHandle, ref dblReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the old value of the given double item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="dblReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemOldDoubleValue(string sName, ref double dblReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_UInt) || (item.DataType == DataTypeId.DataTypeId_UInt))
            {
                rVal = this.appletItemManager.fncGetUIntOldValue(item.ItemHandle, ref dblReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the old value of the given float item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="fltReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemOldFloatValue(DTGSVItem item, ref float fltReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeID_Float)
            {
                rVal = this.appletItemManager.fncGetFloatOldValue(item.ItemHandle, ref fltReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the old value of the given float item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="fltReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes GetItemOldFloatValue(string sName, ref float fltReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeID_Float)
            {
                rVal = this.appletItemManager.fncGetFloatOldValue(item.ItemHandle, ref fltReturnValue);
            }

            return rVal;
        }


        /// <summary>
        /// Get the old value of the given array item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="bytArrReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be array types, check items data type</returns>
        public GeneralCodes GetItemOldArrayValue(DTGSVItem item, ref int[] bytArrReturnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_HartDate)
            {
                rVal = this.appletItemManager.fncGetHartDateOldValue(item.ItemHandle, ref bytArrReturnValue);
            }
            else if (item.DataType == DataTypeId.DataTypeId_Octets)
            {
                rVal = this.appletItemManager.fncGetOctetsOldValue(item.ItemHandle, ref bytArrReturnValue);
            }
            else if (item.DataType == DataTypeId.DataTypeId_PCA)
            {
                rVal = this.appletItemManager.fncGetPCAOldValue(item.ItemHandle, ref bytArrReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the old value of the given array item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="bytArrReturnValue">Will contain the return data</param>
        /// <returns>if false, items may not be array types, check items data type</returns>
        public GeneralCodes GetItemOldArrayValue(string sName, ref int[] bytArrReturnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_HartDate)
            {
                rVal = this.appletItemManager.fncGetHartDateOldValue(item.ItemHandle, ref bytArrReturnValue);
            }
            else if (item.DataType == DataTypeId.DataTypeId_Octets)
            {
                rVal = this.appletItemManager.fncGetOctetsOldValue(item.ItemHandle, ref bytArrReturnValue);
            }
            else if (item.DataType == DataTypeId.DataTypeId_PCA)
            {
                rVal = this.appletItemManager.fncGetPCAOldValue(item.ItemHandle, ref bytArrReturnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Put the given integer value to the given item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="intValue">The intvalue to write</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes PutItemIntValue(DTGSVItem item, int intValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_Int) || (item.DataType == DataTypeId.DataTypeId_BCD))
            {
                // Type checks happen before the write. A mismatched item gives Unknow and nothing
                // is sent to the applet.
                rVal = this.appletItemManager.fncPutIntValue(item.ItemHandle, intValue);
            }

            return rVal;
        }

        /// <summary>
        /// Put the given integer value to the given item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="intValue">The intvalue to write</param>
        /// <returns>if false, item not found</returns>
        public GeneralCodes PutItemIntValue(string sName, int intValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_Int) || (item.DataType == DataTypeId.DataTypeId_BCD))
            {
                rVal = this.appletItemManager.fncPutIntValue(item.ItemHandle, intValue);
            }

            return rVal;
        }

        /// <summary>
        /// Put the given value to the given item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="strValue">The string value to write</param>
        /// <returns>if false, items may not be string types, check items data type</returns>
        public GeneralCodes PutItemStringValue(DTGSVItem item, string strValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_String)
            {
                rVal = this.appletItemManager.fncPutStringValue(item.ItemHandle, strValue);
            }

            return rVal;
        }

        /// <summary>
        /// Put the given value to the given item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="strValue">The string value to write</param>
        /// <returns>if false, items may not be string types, check items data type</returns>
        public GeneralCodes PutItemStringValue(string sName, string strValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_String)
            {
                rVal = this.appletItemManager.fncPutStringValue(item.ItemHandle, strValue);
            }

            return rVal;
        }

        /// <summary>
        /// Put the given value to the given item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="blnValue">The bool value to write</param>
        /// <returns>if false, items may not be bool types, check items data type</returns>
        public GeneralCodes PutItemBoolValue(DTGSVItem item, bool blnValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_Boolean)
            {
                rVal = this.appletItemManager.fncPutBooleanValue(item.ItemHandle, blnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Put the given value to the given item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="blnValue">The bool value to write</param>
        /// <returns>if false, item may not be bool, check items data type</returns>
        public GeneralCodes PutItemBoolValue(string sName, bool blnValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_Boolean)
            {
                rVal = this.appletItemManager.fncPutBooleanValue(item.ItemHandle, blnValue);
            }

            return rVal;
        }

        /// <summary>
        /// Put the given double value to the given item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="dblValue">The dblvalue to write</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes PutItemDoubleValue(DTGSVItem item, double dblValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_UInt) || (item.DataType == DataTypeId.DataTypeId_UInt))
            {
                rVal = this.appletItemManager.fncPutUIntValue(item.ItemHandle, dblValue);
            }

            return rVal;
        }

        /// <summary>
        /// Put the given double value to the given item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="dblValue">The dblvalue to write</param>
        /// <returns>if false, item not found</returns>
        public GeneralCodes PutItemDoubleValue(string sName, double dblValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if ((item.DataType == DataTypeId.DataTypeId_UInt) || (item.DataType == DataTypeId.DataTypeId_UInt))
            {
                rVal = this.appletItemManager.fncPutUIntValue(item.ItemHandle, dblValue);
            }

            return rVal;
        }


        /// <summary>
        /// Put the given float value to the given item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="fltValue">The fltvalue to write</param>
        /// <returns>if false, items may not be integer types, check items data type</returns>
        public GeneralCodes PutItemFloatValue(DTGSVItem item, float fltValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeID_Float)
            {
                rVal = this.appletItemManager.fncPutFloatValue(item.ItemHandle, fltValue);
            }

            return rVal;
        }

        /// <summary>
        /// Put the given float value to the given item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="fltValue">The fltvalue to write</param>
        /// <returns>if false, item not found</returns>
        public GeneralCodes PutItemFloatValue(string sName, float fltValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeID_Float)
            {
                rVal = this.appletItemManager.fncPutFloatValue(item.ItemHandle, fltValue);
            }

            return rVal;
        }


        /// <summary>
        /// Put the given array value to the given item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <param name="bytArrValue">The byte array to write</param>
        /// <returns>if false, items may not be array types, check items data type</returns>
        public GeneralCodes PutItemArrayValue(DTGSVItem item, int[] bytArrValue)
        {
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_HartDate)
            {
                // The array is passed by ref, so the applet may replace the caller's local
                // reference. The caller's own variable is not affected because the parameter is
                // not ref.
                rVal = this.appletItemManager.fncPutHartDateValue(item.ItemHandle, ref bytArrValue);
            }
            else if (item.DataType == DataTypeId.DataTypeId_Octets)
            {
                rVal = this.appletItemManager.fncPutOctetsValue(item.ItemHandle, ref bytArrValue);
            }
            else if (item.DataType == DataTypeId.DataTypeId_PCA)
            {
                rVal = this.appletItemManager.fncPutPCAValue(item.ItemHandle, ref bytArrValue);
            }

            return rVal;
        }

        /// <summary>
        /// Put the given array value to the given item
        /// </summary>
        /// <param name="sName">The name of the item to read from</param>
        /// <param name="bytArrValue">The byte array to write</param>
        /// <returns>if false, items may not be array types, check items data type</returns>
        public GeneralCodes PutItemArrayValue(string sName, int[] bytArrValue)
        {
            DTGSVItem item = this.GetItemByName(sName);
            if (item == null)
            {
                return GeneralCodes.E_FAIL;
            }

            GeneralCodes rVal = GeneralCodes.E_FAIL;

            if (item.DataType == DataTypeId.DataTypeId_HartDate)
            {
                rVal = this.appletItemManager.fncPutHartDateValue(item.ItemHandle, ref bytArrValue);
            }
            else if (item.DataType == DataTypeId.DataTypeId_Octets)
            {
                rVal = this.appletItemManager.fncPutOctetsValue(item.ItemHandle, ref bytArrValue);
            }
            else if (item.DataType == DataTypeId.DataTypeId_PCA)
            {
                rVal = this.appletItemManager.fncPutPCAValue(item.ItemHandle, ref bytArrValue);
            }

            return rVal;
        }

        /// <summary>
        /// Get the current value of Item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <returns>null in case of error, otherwise value</returns>
        public object GetItemCurrentValue(DTGSVItem item)
        {
            if (item == null)
            {
                return null;
            }

            object retVal = null;
            GeneralCodes result = GeneralCodes.E_FAIL;

            // The read follows the item's Shadow flag, so passing a shadow instance reads the
            // shadow side.
            bool bShadow = item.Shadow;

            switch (item.DataType)
            {
                case DataTypeId.DataTypeId_BCD:
                    int intValue = 0;
                    result = this.appletItemManager.fncGetBCD(item.ItemHandle, ref intValue, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = intValue;
                    break;
                case DataTypeId.DataTypeId_Boolean:
                    bool blnValue = false;
                    result = this.appletItemManager.fncGetBoolean(item.ItemHandle, ref blnValue, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = blnValue;
                    break;
                case DataTypeId.DataTypeID_Float:
                    float fltValue = 0;
                    result = this.appletItemManager.fncGetFloat(item.ItemHandle, ref fltValue, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = fltValue;
                    break;
                case DataTypeId.DataTypeId_HartDate:
                    int[] bytArrValue = null;
                    result = this.appletItemManager.fncGetHartDate(item.ItemHandle, ref bytArrValue, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue;
                    break;
                case DataTypeId.DataTypeId_Int:
                    int intValue1 = 0;
                    result = this.appletItemManager.fncGetInt(item.ItemHandle, ref intValue1, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = intValue1;
                    break;
                case DataTypeId.DataTypeId_Octets:
                    int[] bytArrValue1 = null;
                    result = this.appletItemManager.fncGetOctets(item.ItemHandle, ref bytArrValue1, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue1;
                    break;
                case DataTypeId.DataTypeId_PCA:
                    int[] bytArrValue2 = null;
                    result = this.appletItemManager.fncGetPCA(item.ItemHandle, ref bytArrValue2, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue2;
                    break;
                case DataTypeId.DataTypeId_String:
                    string strValue = string.Empty;
                    result = this.appletItemManager.fncGetString(item.ItemHandle, ref strValue, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = strValue;
                    break;
                case DataTypeId.DataTypeId_UInt:
                    double dblValue = 0;
                    result = this.appletItemManager.fncGetUInt(item.ItemHandle, ref dblValue, bShadow);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = dblValue;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Get the previous value of the given item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <returns>null in case of error, otherwise value</returns>
        public object GetItemOldValue(DTGSVItem item)
        {
            if (item == null)
            {
                return null;
            }

            object retVal = null;
            GeneralCodes result = GeneralCodes.E_FAIL;

            // Old-value calls take no shadow flag, so value and shadow items of one name return
            // the same previous value.
            switch (item.DataType)
            {
                case DataTypeId.DataTypeId_BCD:
                    int intValue = 0;
                    result = this.appletItemManager.fncGetBCDOldValue(item.ItemHandle, ref intValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = intValue;
                    break;
                case DataTypeId.DataTypeId_Boolean:
                    bool blnValue = false;
                    result = this.appletItemManager.fncGetBooleanOldValue(item.ItemHandle, ref blnValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = blnValue;
                    break;
                case DataTypeId.DataTypeID_Float:
                    float fltValue = 0;
                    result = this.appletItemManager.fncGetFloatOldValue(item.ItemHandle, ref fltValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = fltValue;
                    break;
                case DataTypeId.DataTypeId_HartDate:
                    int[] bytArrValue = null;
                    result = this.appletItemManager.fncGetHartDateOldValue(item.ItemHandle, ref bytArrValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue;
                    break;
                case DataTypeId.DataTypeId_Int:
                    int intValue1 = 0;
                    result = this.appletItemManager.fncGetIntOldValue(item.ItemHandle, ref intValue1);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = intValue1;
                    break;
                case DataTypeId.DataTypeId_Octets:
                    int[] bytArrValue1 = null;
                    result = this.appletItemManager.fncGetOctetsOldValue(item.ItemHandle, ref bytArrValue1);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue1;
                    break;
                case DataTypeId.DataTypeId_PCA:
                    int[] bytArrValue2 = null;
                    result = this.appletItemManager.fncGetPCAOldValue(item.ItemHandle, ref bytArrValue2);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue2;
                    break;
                case DataTypeId.DataTypeId_String:
                    string strValue = string.Empty;
                    result = this.appletItemManager.fncGetStringOldValue(item.ItemHandle, ref strValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = strValue;
                    break;
                case DataTypeId.DataTypeId_UInt:
                    double dblValue = 0;
                    result = this.appletItemManager.fncGetUIntOldValue(item.ItemHandle, ref dblValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = dblValue;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Get the value of Item
        /// </summary>
        /// <param name="item">The item to read from</param>
        /// <returns>null in case of error, otherwise value</returns>
        public object GetItemValue(DTGSVItem item)
        {
            if (item == null)
            {
                return null;
            }

            object retVal = null;
            GeneralCodes result = GeneralCodes.E_FAIL;

            // These calls take no shadow flag, unlike GetItemCurrentValue, which passes
            // item.Shadow.
            switch (item.DataType)
            {
                case DataTypeId.DataTypeId_BCD:
                    int intValue = 0;
                    result = this.appletItemManager.fncGetBCDValue(item.ItemHandle, ref intValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = intValue;
                    break;
                case DataTypeId.DataTypeId_Boolean:
                    bool blnValue = false;
                    result = this.appletItemManager.fncGetBooleanValue(item.ItemHandle, ref blnValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = blnValue;
                    break;
                case DataTypeId.DataTypeID_Float:
                    float fltValue = 0;
                    result = this.appletItemManager.fncGetFloatValue(item.ItemHandle, ref fltValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = fltValue;
                    break;
                case DataTypeId.DataTypeId_HartDate:
                    int[] bytArrValue = null;
                    result = this.appletItemManager.fncGetHartDateValue(item.ItemHandle, ref bytArrValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue;
                    break;
                case DataTypeId.DataTypeId_Int:
                    int intValue1 = 0;
                    result = this.appletItemManager.fncGetIntValue(item.ItemHandle, ref intValue1);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = intValue1;
                    break;
                case DataTypeId.DataTypeId_Octets:
                    int[] bytArrValue1 = null;
                    result = this.appletItemManager.fncGetOctetsValue(item.ItemHandle, ref bytArrValue1);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue1;
                    break;
                case DataTypeId.DataTypeId_PCA:
                    int[] bytArrValue2 = null;
                    result = this.appletItemManager.fncGetPCAValue(item.ItemHandle, ref bytArrValue2);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = bytArrValue2;
                    break;
                case DataTypeId.DataTypeId_String:
                    string strValue = string.Empty;
                    result = this.appletItemManager.fncGetStringValue(item.ItemHandle, ref strValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = strValue;
                    break;
                case DataTypeId.DataTypeId_UInt:
                    double dblValue = 0;
                    result = this.appletItemManager.fncGetUIntValue(item.ItemHandle, ref dblValue);
                    if (result == GeneralCodes.E_FAIL)
                    {
                        return null;
                    }

                    retVal = dblValue;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Put the given value to the given Item 
        /// </summary>
        /// <param name="name">The item name</param>
        /// <param name="value">The value to set</param>
        /// <returns>success, or type mismatch</returns>
        public GeneralCodes PutItemValue(string name, object value)
        {
            // Null or empty names and a null value are rejected before any lookup.
            if (string.IsNullOrEmpty(name))
            {
                return GeneralCodes.E_FAIL;
            }

            if (value == null)
            {
                return GeneralCodes.E_FAIL;
            }

            try
            {
                DTGSVItem item = this.GetItemByName(name);
                if (item == null)
                {
                    // Only this path returns ItemNotFound. The null and empty checks above return
                    // Unknow, so callers can tell a missing item apart from a bad argument.
                    return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
                }

                GeneralCodes result = GeneralCodes.E_FAIL;

                // as gives null when value is not an int[], so the array cases below pass a null
                // reference to the applet instead of failing the cast.
                int[] bytArrValue = value as int[];

                // Data types that have no case leave result as Unknow, and that is returned as if
                // the write had failed.
                switch (item.DataType)
                {
                    case DataTypeId.DataTypeId_BCD:
                        // Convert.ToInt16 accepts only -32768 to 32767. For example, 40000 throws
                        // OverflowException, which is caught below, and a non-numeric string such as
                        // "abc" throws FormatException, which reaches the caller.
                        short shortValue = Convert.ToInt16(value, System.Globalization.CultureInfo.CurrentCulture);
                        result = this.appletItemManager.fncPutBCDValue(item.ItemHandle, shortValue);
                        break;
                    case DataTypeId.DataTypeId_Boolean:
                        // Convert.ToBoolean with a string only accepts "True" or "False" in any
                        // case. Numbers convert as nonzero to true.
                        bool blnValue = Convert.ToBoolean(value, System.Globalization.CultureInfo.CurrentCulture);
                        result = this.appletItemManager.fncPutBooleanValue(item.ItemHandle, blnValue);
                        break;
                    case DataTypeId.DataTypeID_Float:
                        float fltValue = Convert.ToSingle(value, System.Globalization.CultureInfo.CurrentCulture);
                        result = this.appletItemManager.fncPutFloatValue(item.ItemHandle, fltValue);
                        break;
                    case DataTypeId.DataTypeId_HartDate:
                        result = this.appletItemManager.fncPutHartDateValue(item.ItemHandle, ref bytArrValue);
                        break;
                    case DataTypeId.DataTypeId_Int:
                        // INTEGER items hold a short in the applet (fncPutIntValue casts to Int16), so
                        // the value is narrowed to short; a value out of that range is refused below.
                        shortValue = Convert.ToInt16(value, System.Globalization.CultureInfo.CurrentCulture);
                        result = this.appletItemManager.fncPutIntValue(item.ItemHandle, shortValue);
                        break;
                    case DataTypeId.DataTypeId_Octets:
                        result = this.appletItemManager.fncPutOctetsValue(item.ItemHandle, ref bytArrValue);
                        break;
                    case DataTypeId.DataTypeId_PCA:
                        result = this.appletItemManager.fncPutPCAValue(item.ItemHandle, ref bytArrValue);
                        break;
                    case DataTypeId.DataTypeId_String:
                        // Any object is accepted for STRING through ToString, so a wrong value
                        // type is never rejected for string items.
                        string strValue = value.ToString();
                        result = this.appletItemManager.fncPutStringValue(item.ItemHandle, strValue);
                        break;
                    case DataTypeId.DataTypeId_UInt:
                        // UNSIGNEDINTEGER is converted to int, so 3000000000 throws
                        // OverflowException. The typed PutItemDoubleValue path takes a double
                        // instead.
                        int intValue1 = Convert.ToInt32(value, System.Globalization.CultureInfo.CurrentCulture);
                        result = this.appletItemManager.fncPutUIntValue(item.ItemHandle, intValue1);
                        break;
                }

                return result;
            }
            catch (NullReferenceException nullEx)
            {
                DebugTrace.LogError(strComponentName, Severity.Critical, "Exeption ocuured in PutItemValue for " + name + " " + nullEx.Message + " " + nullEx.StackTrace);
                return GeneralCodes.E_FAIL;
            }
            catch (InvalidCastException invalidCastEx)
            {
                DebugTrace.LogError(strComponentName, Severity.Critical, "Exeption ocuured in PutItemValue for " + name + " " + invalidCastEx.Message + " " + invalidCastEx.StackTrace);
                return GeneralCodes.E_FAIL;
            }
            catch (OverflowException overflowEx)
            {
                DebugTrace.LogError(strComponentName, Severity.Critical, "Exeption ocuured in PutItemValue for " + name + " " + overflowEx.Message + " " + overflowEx.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        #endregion

        #region Close ActiveX

        /// <summary>
        /// Close the Activex.
        /// </summary>
        /// <param name="invokeID">Invoke ID</param>
        public void CloseActivex(string invokeID)
        {
            // Returns silently once disposed, since appletItemManager is null then.
            if (this.appletItemManager == null)
            {
                return;
            }

            // This relies on RegisterFDTItems having registered the item. Otherwise PutItemValue
            // returns ItemNotFound and only a log entry records it.
            GeneralCodes result = this.PutItemValue("&&private_FDT&&FDT_InvokeId", invokeID);
            if (result != GeneralCodes.S_OK)
            {
                DebugTrace.LogError(strComponentName, "Failed to Update FDTInvoke ID");
            }

            // The invoke ID is written before the operation, and the operation is still written
            // when the first write fails. The close request can therefore go out with a stale or
            // empty invoke ID.
            result = this.PutItemValue("&&private_FDT&&FDT_Operation", "IFdtActiveX::CloseActiveXControlRequest");
            if (result != GeneralCodes.S_OK)
            {
                DebugTrace.LogError(strComponentName, "Failed to Update FDT Operation State");
            }
        }

        /// <summary>
        /// Register the FDT Items with this project
        /// </summary>
        /// <returns>true if successful, fls otherwise</returns>
        public bool RegisterFDTItems()
        {
            bool rVal = false;
            // Registration stops at the first failure and returns false. Items registered before
            // that point stay registered and are not rolled back.
            if (this.Register(DataTypeId.DataTypeId_UInt,
                    "&&private&&CurrentSource",
                    false, DTGSVItemType.OBJECT) == null)
            {
                return rVal;
            }

            if (this.Register(DataTypeId.DataTypeId_String,
                    "&&private_FDT&&FDT_InvokeId",
                    false, DTGSVItemType.OBJECT) == null)
            {
                return rVal;
            }

            if (this.Register(DataTypeId.DataTypeId_String,
                    "&&private_FDT&&FDT_Operation",
                    false, DTGSVItemType.OBJECT) == null)
            {
                return rVal;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Register an Item to the View.
        /// </summary>
        /// <param name="item">DTGSVItem.</param>
        /// <returns>True/False.</returns>
        public bool Register(DTGSVItem item)
        {
            try
            {
                DTGSVItem retVal = this.GetItemByName(item.ItemName, item.Shadow);

                if (retVal != null)
                {
                    // An item already registered under the same name and shadow flag gives false
                    // and is not added again. The instance passed in then gets no handle.
                    return false;
                }

                int outItemHandle = 0;
                GeneralCodes iRetVal;

                // GroupHandle and UpdateInterval are taken from the item, so they must be set
                // before the call.
                iRetVal = this.appletItemManager.fncRegisterViewAtAppletItem(item.ItemName, item.Shadow,
                    intViewHandle, ref outItemHandle, item.GroupHandle, item.UpdateInterval);

                if (iRetVal != GeneralCodes.S_OK)
                {
                    DebugTrace.LogError(strComponentName, Severity.Critical, "Registration Failure for item " + item.ItemName);
                    return false;
                }
                else
                {
                    DebugTrace.LogError(strComponentName, Severity.Error, "Registration Success for item " + item.ItemName);
                }


                // The caller's own instance is stored and its ItemHandle is overwritten, so the
                // object the caller holds and the cached entry are the same.
                item.ItemHandle = outItemHandle;
                this.svItems.Add(item);
                if (!this.svItemsIntKey.ContainsKey(outItemHandle))
                {
                    this.svItemsIntKey.Add(outItemHandle, item);

                    if (item.Shadow)
                    {
                        if (!this.svItemsStringKeyShadow.ContainsKey(item.ItemName))
                        {
                            this.svItemsStringKeyShadow.Add(item.ItemName, item);
                        }
                    }
                    else
                    {
                        if (!this.svItemsStringKeyValue.ContainsKey(item.ItemName))
                        {
                            this.svItemsStringKeyValue.Add(item.ItemName, item);
                        }
                    }
                }
            } catch (NullReferenceException ex)
            {
                // After a caught exception the method falls through to the final return true, so a
                // true result does not prove the item was registered.
                DebugTrace.LogError(strComponentName, Severity.Critical, "Exeption ocuured while Registring svd object " + item.ItemName + " " + ex.Message + " " + ex.StackTrace);
            }
            catch (ArgumentException ex)
            {
                DebugTrace.LogError(strComponentName, Severity.Critical, "Exeption ocuured while Registring svd object " + item.ItemName + " " + ex.Message + " " + ex.StackTrace);
            }

            return true;
        }

        /// <summary>
        /// Register an Item to the View with the given priority.
        /// </summary>
        /// <param name="item">DTGSVItem.</param>
        /// <param name="enmCommunicationPriority">CommunicationPriority.</param>
        /// <returns>True/False.</returns>
        public bool Register(DTGSVItem item, CommunicationPriority enmCommunicationPriority)
        {
            try
            {

                DTGSVItem retVal = this.GetItemByName(item.ItemName, item.Shadow);

                if (retVal != null)
                {
                    return false;
                }

                int outItemHandle = 0;
                GeneralCodes iRetVal;

                iRetVal = this.appletItemManager.fncRegisterViewAtAppletItemWithPriority(item.ItemName,
                    item.Shadow, intViewHandle, ref outItemHandle, item.GroupHandle,
                    item.UpdateInterval, enmCommunicationPriority);

                if (iRetVal != GeneralCodes.S_OK)
                {
                    DebugTrace.LogError(strComponentName, Severity.Critical, "Registration Failure for item " + item.ItemName);
                    return false;
                }
                else
                {
                    DebugTrace.LogError(strComponentName, Severity.Error, "Registration Success for item " + item.ItemName);
                }

                item.ItemHandle = outItemHandle;
                // Priority is stored only after the applet accepts the registration.
                item.PriorityType = enmCommunicationPriority;
                this.svItems.Add(item);
                if (!this.svItemsIntKey.ContainsKey(outItemHandle))
                {
                    this.svItemsIntKey.Add(outItemHandle, item);

                    if (item.Shadow)
                    {
                        if (!this.svItemsStringKeyShadow.ContainsKey(item.ItemName))
                        {
                            this.svItemsStringKeyShadow.Add(item.ItemName, item);
                        }
                    }
                    else
                    {
                        if (!this.svItemsStringKeyValue.ContainsKey(item.ItemName))
                        {
                            this.svItemsStringKeyValue.Add(item.ItemName, item);
                        }
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                // Only NullReferenceException is caught here, unlike the overload above, so an
                // ArgumentException from a dictionary Add propagates to the caller.
                DebugTrace.LogError(strComponentName, Severity.Critical, "Exeption ocuured while Registring svd object " + item.ItemName + " " + ex.Message + " " + ex.StackTrace);
            }

            return true;
        }

        /// <summary>
        /// Gets or sets DTGDialogActivex
        /// </summary>
        [Obsolete("No Need to use this property")]
        public IDlg Dialog
        {
            get
            {
                // The getter always returns Dlg.GetInstance and never the value stored by the
                // setter.
                return Dlg.GetInstance;
            }
            set
            {
                this.objDlg = value;
            }
        }

        /// <summary>
        /// Fetching the SVD object from Hashtable for identifier.
        /// </summary>
        /// <param name="sIdentifer">Identifier.</param>
        /// <returns>Hashtable<string, object></string></returns>
        public Hashtable GetSvdObjectData(string sIdentifer)
        {
            Hashtable objSvdObjParam = new Hashtable();
            int iLength = 0;
            DataTypeId enmT_VT = DataTypeId.DataTypeId_Int;
            FormatId enmFormat = FormatId.FormatId_None;
            string strDataFormat = string.Empty;
            // sIdentifer is passed as the out target, so the parameter is overwritten and the
            // local copy of the caller's string is lost.
            this.objDDM.GetObjectDataTypeInfo(sIdentifer, out sIdentifer, out enmT_VT, out iLength, out enmFormat, out strDataFormat);
            // The table keys are the constants above. Lookups must use these strings: DataType,
            // LTypeData, FormatData and FormatId.
            objSvdObjParam.Add(DTGSVItems.DATATYPE, enmT_VT);
            objSvdObjParam.Add(DTGSVItems.DATALENGTH, iLength);
            objSvdObjParam.Add(DTGSVItems.DATAFORMAT, strDataFormat);
            objSvdObjParam.Add(DTGSVItems.FORMATID, enmFormat);
            return objSvdObjParam;
        }

        /// <summary>
        /// Starts the the sequence object which was defined in Sequence Object table, with the value in database.
        /// </summary>
        /// <param name="sequence">The sequence identifier.</param>
        /// <returns>GeneralCodes</returns>
        public GeneralCodes StartSequence(string sequence)
        {
            // Both null and empty sequence names are rejected with Error before the applet is
            // asked.
            if (string.IsNullOrEmpty(sequence))
            {
                return GeneralCodes.E_FAIL;
            }

            return this.appletItemManager.prpApplet.StartSequence(sequence);
        }
        /// <summary>
        /// Starts the the sequence object which was defined in Sequence Object table, with the value in database
        /// And will do the auto adjust also.
        /// </summary>
        /// <param name="sequence">The sequence identifier.</param>
        /// <returns>GeneralCodes</returns>
        public GeneralCodes StartAdjust(string sequence)
        {
            if (string.IsNullOrEmpty(sequence))
            {
                return GeneralCodes.E_FAIL;
            }

            return this.appletItemManager.prpApplet.StartAdjust(sequence);
        }
        /// <summary>
        /// Forces sequence to execute
        /// </summary>
        /// <param name="sequence">Object identifier</param>
        /// <returns>general code</returns>
        public GeneralCodes ForceSequence(string sequence)
        {
            if (string.IsNullOrEmpty(sequence))
            {
                return GeneralCodes.E_FAIL;
            }

            return this.appletItemManager.prpApplet.ForceSequence(sequence);

        }
        /// <summary>
        /// Fetching the  enumeration value of corresponding of given enumeration parameters.
        /// </summary>
        /// <param name="sEnm">enumeration identifier.</param>
        /// <param name="iVal">enumeration value.</param>
        /// <returns>enumeration value</returns>
        public int FncEnumPosFromVal(ref string sEnm, int iVal)
        {
            // sEnm is by ref here but is passed by value to the helper, so this method never
            // changes the caller's string.
            return DTGHelper.FncEnumPosFromVal(sEnm, this.objDDM, iVal);
        }

        /// <summary>
        /// Fetching the enumeration value.
        /// </summary>
        /// <param name="sEnm">enumeration identifier.</param>
        /// <param name="iPos">Positon of the enumeration .</param>
        /// <returns>enumeration value</returns>
        public int FncEnumValFromPos(string sEnm, int iPos)
        {
            return DTGHelper.FncEnumValFromPos(sEnm, this.objDDM, iPos);
        }

        /// <summary>
        /// Fetching the enumeration string value of corresponding of given postion.
        /// </summary>
        /// <param name="sEnm">enumeration identifier.</param>
        /// <param name="iPos">Positon of the enumeration .</param>
        /// <returns>enumeration value</returns>
        public string FncEnumValStringFromPos(string sEnm, int iPos)
        {
            return DTGHelper.FncEnumValStringFromPos(sEnm, this.objDDM, iPos);
        }

        /// <summary>
        /// Fetching the enumeration values.
        /// </summary>
        /// <param name="enumName">Enum name.</param>
        /// <returns>Name of the enum</returns>
        public string FncEnumFromDdm2String(string enumName)
        {
            return DTGHelper.FncEnumFromDdm2String(enumName, this.objDDM);
        }

        /// <summary>
        /// Function SaveToDatabase.
        /// </summary>
        /// <param name="sIdentifer">Identifer</param>
        /// <returns>Returns General code.</returns>
        public GeneralCodes SaveToDatabase(string sIdentifer)
        {
            // Only null is rejected here. An empty identifier is passed to the applet, unlike the
            // sequence methods, which also reject empty strings.
            if (sIdentifer == null)
            {
                return GeneralCodes.E_FAIL;
            }

            return this.appletItemManager.prpApplet.SaveToDatabase(sIdentifer);
        }

        /// <summary>
        /// Function LoadFromDatabase.
        /// </summary>
        /// <param name="sIdentifer">Identifer</param>
        /// <returns>Returns General code.</returns>
        public GeneralCodes LoadFromDatabase(string sIdentifer)
        {
            if (sIdentifer == null)
            {
                return GeneralCodes.E_FAIL;
            }

            return this.appletItemManager.prpApplet.LoadFromDatabase(sIdentifer);
        }

        /// <summary>
        /// Function LoadFromDevice.
        /// </summary>
        /// <param name="sIdentifer">Identifer</param>
        /// <returns>Returns General code.</returns>
        public GeneralCodes LoadFromDevice(string sIdentifer)
        {
            if (sIdentifer == null)
            {
                return GeneralCodes.E_FAIL;
            }

            // The identifier is only checked for null and is not passed on. Any non-null string,
            // including an empty one, loads the whole device.
            return this.appletItemManager.prpApplet.LoadFromDevice();
        }

        /// <summary>
        /// Function Connect.
        /// </summary>
        /// <param name="sIdentifer">Identifier</param>
        /// <returns>general code</returns>
        public GeneralCodes Connect(string sIdentifer)
        {
            if (sIdentifer == null)
            {
                return GeneralCodes.E_FAIL;
            }

            // The identifier only gates the call, as in LoadFromDevice. Connect takes no argument.
            return this.appletItemManager.prpApplet.Connect();
        }

        /// <summary>
        /// Function Disconnect
        /// </summary>
        /// <param name="sIdentifer">Identifier</param>
        /// <returns>general code</returns>
        public GeneralCodes Disconnect(string sIdentifer)
        {
            if (sIdentifer == null)
            {
                return GeneralCodes.E_FAIL;
            }

            // Same rule as Connect: any non-null identifier leads to a disconnect.
            return this.appletItemManager.prpApplet.Disconnect();
        }

        /// <summary>
        /// Function CompareDeviceAndInstanceDataset.
        /// </summary>
        /// <returns>general code</returns>
        public GeneralCodes CompareDeviceAndInstanceDataset()
        {
            // No argument check is needed because nothing is passed on.
            return this.appletItemManager.prpApplet.CompareDeviceAndInstanceDatasetStatus();
        }

        /// <summary>
        /// Function GetEnumerationData.
        /// </summary>
        /// <param name="sIdentifer">Identifier.</param>
        /// <returns>Enum_struct.</returns>
        public Enum_struct[] GetEnumerationData(string sIdentifer)
        {
            Dictionary<int, string> outEnums = null;
            this.objDDM.GetEnumerationData(sIdentifer, out sIdentifer, out outEnums);
            // The array is sized from the dictionary count. A null dictionary from
            // GetEnumerationData throws here.
            Enum_struct[] Enums = new Enum_struct[outEnums.Count];
            int j = 0;
            Enum_struct objEnum;

            // Entries come out in the dictionary's enumeration order, not sorted by value.
            foreach (KeyValuePair<int, string> sKey in outEnums)
            {
                objEnum = new Enum_struct();
                objEnum.sString = sKey.Value;
                objEnum.Value = sKey.Key;
                Enums[j++] = objEnum;
            }

            return Enums;
        }

        /// <summary>
        /// Function GetObserveObjects.
        /// </summary>
        /// <returns>Returns observe objects.</returns>
        public ObserveObject_struct[] GetObserveObjects()
        {
            ObserveObject_struct[] arrObserveObjects = null;
            List<ObserveObjects> lstObserveObjects = null;
            this.objDDM.GetObserveObjects(out lstObserveObjects);
            arrObserveObjects = new ObserveObject_struct[lstObserveObjects.Count];
            int i = 0;
            ObserveObject_struct stObserObject;

            foreach (ObserveObjects observObj in lstObserveObjects)
            {
                stObserObject = new ObserveObject_struct();
                // These keys are read with the indexer and no check. A missing key throws
                // KeyNotFoundException out of the method, while the optional keys below fall back
                // to defaults.
                stObserObject.DisplaySVDObject = observObj.objDictObserveObjects["ObjectNameDisplay"].ToString();

                if (observObj.objDictObserveObjects.ContainsKey("ObjectEnable"))
                {
                    stObserObject.EnableObject = observObj.objDictObserveObjects["ObjectEnable"].ToString();
                }
                else
                {
                    stObserObject.EnableObject = string.Empty;
                }

                stObserObject.EnableSVDObject = observObj.objDictObserveObjects["ObjectNameEnable"].ToString();
                stObserObject.GraphTypeSVDObject = observObj.objDictObserveObjects["ObjectNameGraphType"].ToString();
                stObserObject.HiHiLimitSVDObject = observObj.objDictObserveObjects["ObjectNameHiHiLimit"].ToString();
                stObserObject.HiLimitSVDObject = observObj.objDictObserveObjects["ObjectNameHiLimit"].ToString();
                stObserObject.LoLimitSVDObject = observObj.objDictObserveObjects["ObjectNameLoLimit"].ToString();
                stObserObject.LoLoLimitSVDObject = observObj.objDictObserveObjects["ObjectNameLoLoLimit"].ToString();
                stObserObject.MaxSVDObject = observObj.objDictObserveObjects["ObjectNameMax"].ToString();
                stObserObject.MinSVDObject = observObj.objDictObserveObjects["ObjectNameMin"].ToString();
                // Order is copied from shOrder and the array keeps the list order, so any sorting
                // by Order is left to the caller.
                stObserObject.Order = observObj.shOrder;
                stObserObject.StatusSVDObject = observObj.objDictObserveObjects["ObjectNameStatus"].ToString();
                stObserObject.UnitSVDObject = observObj.objDictObserveObjects["ObjectNameUnit"].ToString();
                stObserObject.ValueSVDObject = observObj.objDictObserveObjects["ObjectNameValue"].ToString();

                if (observObj.objDictObserveObjects.ContainsKey("ObjectNameDisplayValue"))
                {
                    stObserObject.DisplaySVDObjectValue = observObj.objDictObserveObjects["ObjectNameDisplayValue"].ToString();
                }
                else
                {
                    stObserObject.DisplaySVDObjectValue = string.Empty;
                }

                if (observObj.objDictObserveObjects.ContainsKey("Precision"))
                {
                    // The parse result is ignored. A non-numeric Precision leaves 0, since
                    // TryParse sets its out value to 0 when it fails.
                    int.TryParse(observObj.objDictObserveObjects["Precision"].ToString(), out stObserObject.Precision);
                }
                else
                {
                    stObserObject.Precision = 0;
                }

                try
                {
                    if (observObj.objDictObserveObjects.ContainsKey("IsOutputCurrent"))
                    {
                        // The value is parsed as an int and any nonzero number means true. For
                        // example, "1" gives true and "0" gives false. Text such as "yes" throws
                        // FormatException, which is caught below and gives false. A number too
                        // large for int throws OverflowException, which is not caught.
                        stObserObject.IsOutputCurrent = Convert.ToBoolean(int.Parse(observObj.objDictObserveObjects["IsOutputCurrent"]));
                    }
                    else
                    {
                        stObserObject.IsOutputCurrent = false;
                    }
                }
                catch (FormatException)
                {
                    stObserObject.IsOutputCurrent = false;
                }

                arrObserveObjects[i++] = stObserObject;
            }

            return arrObserveObjects;
        }

        /// <summary>
        /// Registering the group items.
        /// </summary>
        /// <param name="items">DTCGSVItem, for registering group of items.</param>
        /// <returns>True/False.</returns>
        public bool RegisterGroup(List<DTGSVItem> items)
        {
            foreach (DTGSVItem item in items)
            {
                if (item != null)
                {
                    // The result of each registration is discarded and null entries are skipped,
                    // so RegisterGroup returns true even when every item failed.
                    this.Register(item);
                }
            }

            return true;
        }
        /// <summary>
        /// Fetching the generalsection data.
        /// </summary>
        /// <param name="sIdentifier">Identifier for fetching generalsection data</param>
        /// <returns>Returning String.</returns>
        public string GetGeneralSectionData(string sIdentifier)
        {
            string sGeneralText = string.Empty;
            // When the DD manager finds nothing, the out value decides the result. The
            // empty-string initialiser is overwritten by the call.
            this.objDDM.GetGeneralString(sIdentifier, out sGeneralText);
            return sGeneralText;
        }

        /// <summary>
        /// Fetching the general file name.
        /// </summary>
        /// <param name="sIdentifier">Identifier</param>
        /// <returns>Returning String.</returns>
        public string FetchGeneralFileName(string sIdentifier)
        {
            string sFileName = string.Empty;
            this.objDDM.GetGeneralFilename(sIdentifier, out sFileName);
            return sFileName;
        }

        /// <summary>
        /// Fetching the help file name.
        /// </summary>
        /// <returns>Returning String.</returns>
        public string FetchHelpFileName()
        {
            // The help file is the general file whose identifier is HelpFile.
            return this.FetchGeneralFileName("HelpFile");
        }

        /// <summary>
        /// Fetching the menu data.
        /// </summary>
        /// <param name="strParam">SVD object.</param>
        /// <param name="bOld">true to return the flags as an integer</param>
        /// <returns>Hashtable<string, object></returns>
        public Hashtable GetNormalMenuData(string strParam, bool bOld)
        {
            Hashtable hash = new Hashtable();
            string strIdentifier = string.Empty, strSections = string.Empty, strCaption = string.Empty, strFunctionName = string.Empty, sStatusText = string.Empty;
            Flags enmFlags = 0;
            int iFlags = 0;
            this.objDDM.GetMenuItemData(strParam, out strIdentifier, out strCaption, out sStatusText, out strFunctionName, out enmFlags, out strSections);
            hash.Add("Identifier", strIdentifier);
            hash.Add("Caption", strCaption);
            hash.Add("Statustext", sStatusText);
            // bOld chooses the Flags representation: an int cast of the enum when true, or the
            // Flags enum itself when false. Readers must unbox the matching type.
            if(bOld)
            {
                iFlags = (int)enmFlags;
                hash.Add("Flags", iFlags);
            }
            else
            {
                hash.Add("Flags", enmFlags);
            }
            hash.Add("Sections", strSections);
            hash.Add("FunctionName", strFunctionName);
            return hash;
        }

        /// <summary>
        /// Fetching the menu data.
        /// </summary>
        /// <param name="strParam">SVD object.</param>
        /// <returns>Hashtable<string, object></returns>
        public Hashtable GetNormalMenuData(string strParam)
        {
            // Callers of this overload always get Flags as an int.
            return this.GetNormalMenuData(strParam,true);
        }

        /// <summary>
        /// Checks the for menu item
        /// </summary>
        /// <param name="strTemp">The STR temp.</param>
        /// <returns>is menu available or not</returns>
        public bool CheckForMenuItem(string strTemp)
        {
            int MenuItemHandle = 0;
            this.objDDM.GetEntryHandleByName("MENUITEM", strTemp, out MenuItemHandle);
            // Only a positive handle counts as found. 0 or a negative handle means no menu item of
            // that name.
            if (MenuItemHandle > 0)
            {
                return true;
            }

            return false;
        }

        #region "Private Methods"

        /// <summary>
        /// Disposing the DTGSVItems object
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing the DTGSVItems object
        /// </summary>
        /// <param name="blnAllow">True/False</param>
        private void Dispose(bool blnAllow)
        {
            if (blnAllow)
            {
                // The loop runs backwards because UnRegister removes each entry from svItems.
                // Walking forward would skip every other item as the list shrinks.
                for (int i = this.svItems.Count - 1; i >= 0; i--)
                {
                    UnRegister(this.svItems[i]);
                }

                // The maps are cleared as well, because an entry whose handle was already missing
                // from svItemsIntKey was never removed by UnRegister.
                svItemsStringKeyValue.Clear();
                svItemsStringKeyShadow.Clear();
                svItemsIntKey.Clear();
                // After disposal every call that goes through appletItemManager throws
                // NullReferenceException, except CloseActivex, which checks for null first.
                this.appletItemManager = null;
            }
        }

        #endregion
    }
}
