/*
 * Connects a DTGLabel to the applet item manager as an IView. The view registers itself with the
 * manager. Once SetAppletItemManagRef gives it a view handle, it registers for the label's item
 * and for a private lock item, and reads a private country-code item to build a culture. When the
 * label item changes, its value is read as a string, turned into enumeration text or a
 * format-string result, and localised for numeric types. The result is then written to the
 * control's Caption on the UI thread. Lock changes enable or disable the control. The country-code
 * handle and the culture field are shared with DTGLabel, which rereads the code when it refreshes
 * resources.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.Resources;

using DRAVEVIO.DTM500.Debugger;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Each instance belongs to one DTGLabel. SetControlRef and RegisterControlItem must run before
    /// SetAppletItemManagRef, because that method uses the stored manager field and ignores its own
    /// manager argument.
    /// </summary>
    internal sealed class DTGLabelView : IView
    {
        //Items
        FormatId enmFormatLabel;
        /// <summary>
        /// The format kind, format data and data type are filled in by RegisterItemLabel from the
        /// data dictionary, and they decide how NotifyChanged shapes the caption.
        /// </summary>
        string strFormatData = string.Empty;
        /// <summary>
        /// Stays None until RegisterItemLabel succeeds, and None skips the numeric localisation
        /// step.
        /// </summary>
        DataTypeId enmDataTypeText = DataTypeId.DataTypeId_None;
        internal int intCountryCode = 1033; //US english LCID
        /// <summary>
        /// Set in SetAppletItemManagRef and used for every item registration and unregistration of
        /// this view.
        /// </summary>
        int intMylViewHandle;
        /// <summary>
        /// Handle of the item named by the control's ObjectNameLabel; NotifyChanged compares
        /// incoming handles against it.
        /// </summary>
        int intMylItemLabelHandle;

        DTGLabel objControl;

        internal IAppletItemManager objAppletItemManager;
        /// <summary>
        /// Stays null if the country code could not be read; DTGLabel.RefreshResourceString
        /// replaces it after a good read.
        /// </summary>
        internal CultureInfo objCurrentCultureInfo;
        /// <summary>
        /// Internal so that DTGLabel can reread the country code through the same handle.
        /// </summary>
        internal int intPrivCountryCodeHdl;
        ///<summary>
        ///FDT lock flag handle used by IAppletItemManager
        ///</summary>
        int intFDTLockHandle;
        /// <summary>
        /// True means locked, and the control is then disabled.
        /// </summary>
        bool blnFDTLock;

        ///<summary>
        ///IView method
        ///</summary>
        ViewResult IView.Destroy()
        {
            // Only the references are dropped here; nothing is unregistered from the manager.
            objControl = null;
            objCurrentCultureInfo = null;
            objAppletItemManager = null;
            return ViewResult.S_OK;
        }

        ///<summary>
        ///IView method
        ///</summary>
        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        ///<summary>
        ///IView method
        ///</summary>
        ViewResult IView.NotifyChanged(int iAppletItemHandle, bool bShadowValue, int iStateInfo, int iUserlong)
        {
            GeneralCodes enmReturn = GeneralCodes.E_FAIL;

            // Starts empty and is replaced by the out parameter of GetEnumerationData.
            Dictionary<Int32, String> dicEnumerationMembers = new Dictionary<Int32, String>();
            try
            {
                // Shadow values are ignored, so only the live value of the label item reaches the
                // caption.
                if (intMylItemLabelHandle == iAppletItemHandle && !bShadowValue)
                {
                    string strValue = string.Empty;

                    enmReturn = objAppletItemManager.fncGetAsString(intMylItemLabelHandle, ref strValue, false);

                    IDDManager objDDMgr = objAppletItemManager.DDManagInst;

                    // transfor Enumeration object
                    switch (enmFormatLabel)
                    {
                        case FormatId.FormatID_Enum:
                            string strRefName = string.Empty;
                            // The two codes are OR-ed, so the enumeration text is used only when
                            // the combined code still equals S_OK.
                            enmReturn |= objDDMgr.GetEnumerationData(strFormatData, out strRefName, out dicEnumerationMembers);
                            if (enmReturn == GeneralCodes.S_OK)
                            {
                                // A value that is not an integer throws FormatException, which the
                                // handler below traces and turns into E_FAIL.
                                int intVal = int.Parse(strValue);

                                // For example, value "2" with member 2 mapped to a resource ID
                                // shows that resource's text from the parent. A value with no
                                // matching member keeps the raw number.
                                if (dicEnumerationMembers.ContainsKey(intVal))
                                {
                                    strValue = objControl.objParent.GetTextFromResource(dicEnumerationMembers[intVal]);
                                }
                            }
                            break;
                        case FormatId.FormatId_VB:
                            // Perform the formatting change
                            if (enmReturn == GeneralCodes.S_OK)
                            {
                                // For example, format data "{0} V" and value "12" give "12 V". The
                                // current thread culture is used here, not the item culture.
                                strValue = string.Format(CultureInfo.CurrentCulture, strFormatData, strValue);
                            }
                            break;
                    }


                    switch (enmDataTypeText)
                    {
                        case DataTypeId.DataTypeId_Int:
                        case DataTypeId.DataTypeId_Double:
                        case DataTypeId.DataTypeId_UInt:
                            {
                                {
                                    // Numeric types are localised with the item culture and the
                                    // control's precision, after any enumeration or format step
                                    // above.
                                    strValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strValue, objControl.intPrecision);
                                    // Any result containing "NAN" is shown as "-/-" instead.
                                    if (strValue != null && strValue.Contains("NAN"))
                                    {
                                        strValue = "-/-";
                                    }
                                }
                                break;
                            }
                    }

                    // call SetCaption
                    if (objControl.InvokeRequired)
                    {
                        // Notifications arriving off the UI thread are marshalled to it.
                        // BeginInvoke returns without waiting, and the delegate captures the final
                        // strValue.
                        System.Windows.Forms.MethodInvoker objSetMethod = delegate
                        {
                            SetCaption(strValue);
                        };
                        objControl.BeginInvoke(objSetMethod);
                    }
                    else
                    {
                        SetCaption(strValue);
                    }
                }
                else if (intFDTLockHandle == iAppletItemHandle)
                {
                    // The new lock state is read before UpdateControl, so the control reflects the
                    // latest value.
                    objAppletItemManager.fncGetBooleanValue(intFDTLockHandle, ref blnFDTLock);
                    UpdateControl();
                }
                // Handles that match neither item are ignored but still reported as S_OK.
                return ViewResult.S_OK;

            }
            catch (NullReferenceException ex)
            {
                // Only null references and format errors are caught here; any other exception
                // propagates to the caller.
                objControl.objDebugger.DTGTraceMessage(objControl.Name
                    , Severity.Warning
                    , "Exception: " + ex.Message + "  " + ex.StackTrace);
                return ViewResult.E_FAIL;
            }
            catch (FormatException ex)
            {
                objControl.objDebugger.DTGTraceMessage(objControl.Name
                    , Severity.Warning
                    , "Exception: " + ex.Message + "  " + ex.StackTrace);
                return ViewResult.E_FAIL;
            }
        }

        ///<summary>
        ///Set the value in the DTGLabel control
        ///</summary>
        ///<param name="strValue">Value for the AppletItem represented as string</param>
        private void SetCaption(string strValue)
        {
            objControl.Caption = strValue;
        }

        ///<summary>
        ///IView method
        ///</summary>
        ViewResult IView.SetAppletItemManagRef(int iViewHandle, IAppletItemManager clsAppletItemManager)
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            intMylViewHandle = iViewHandle;
            // The culture result is overwritten by the lock result, so only a failed lock
            // registration stops the label item from being registered.
            enmResult = RegisterForCultureInfo();
            enmResult = RegisterForFDTLock(); // Disable control depending on FDT lock state
            if (enmResult == GeneralCodes.S_OK)
            {
                enmResult = RegisterItemLabel();
            }
            if (enmResult == GeneralCodes.S_OK)
            {
                return ViewResult.S_OK;
            }
            return ViewResult.E_FAIL;
        }

        ///<summary>
        ///IView method
        ///</summary>
        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }

        ///<summary>
        ///Enable/disbale control based on FDT lock state
        ///</summary>
        private void UpdateControl()
        {
            if (objControl.InvokeRequired)
            {
                // Same marshalling as for the caption, so Enabled is only changed on the UI
                // thread.
                objControl.BeginInvoke(new MethodInvoker(EnableControl));
            }
            else
            {
                objControl.Enabled = !blnFDTLock;
            }
        }

        ///<summary>
        ///Disable control
        ///</summary>
        private void EnableControl()
        {
            objControl.Enabled = !blnFDTLock;
        }
        ///<summary>
        ///Un-Registered the control for AppletItem.
        ///</summary>
        ///<returns>GeneralCodes</returns>
        private GeneralCodes UnRegisterItemLabel()
        {
            GeneralCodes enmReturn = GeneralCodes.E_FAIL;
            try
            {
                if (objAppletItemManager != null)
                {
                    // The manager's result is cast to GeneralCodes. Without a manager, E_FAIL is
                    // returned.
                    enmReturn = (GeneralCodes)objAppletItemManager.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemLabelHandle, false);
                }
            }
            catch (NullReferenceException ex)
            {
                objControl.objDebugger.DTGTraceMessage(objControl.Name
                    , Severity.Warning
                    , "Exception: " + ex.Message + "  " + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
            return enmReturn;
        }


        ///<summary>
        ///Method to register for Culture Info.
        ///</summary>
        private GeneralCodes RegisterForCultureInfo()
        {
            // Only a handle is fetched for the country-code item, unlike the lock and label items,
            // which are registered for updates. This first result is overwritten by the read
            // below.
            GeneralCodes enmReturn = objAppletItemManager.GetItemHandle("&&private&&CountryCode", out intPrivCountryCodeHdl);
            //Get the CountryCode
            enmReturn = objAppletItemManager.GetUIntValue(intPrivCountryCodeHdl, ref intCountryCode);

            if (enmReturn == GeneralCodes.S_OK)
            {
                objCurrentCultureInfo = new CultureInfo(intCountryCode);
            }
            else
            {
                objControl.objDebugger.DTGTraceMessage(objControl.Name
                    , Severity.Critical
                    , "Error in getting value from CountryCode-appletItem.");
                // continue just to register for updates
            }
            // A failed read is traced, and SetAppletItemManagRef does not act on this result.
            return enmReturn;
        }

        ///<summary>
        ///Method to register for FDT Lock.
        ///</summary>
        private GeneralCodes RegisterForFDTLock()
        {
            // Registers this view for the private lock item. The stored handle lets NotifyChanged
            // tell lock updates apart from label updates.
            GeneralCodes enmReturn = objAppletItemManager.fncRegisterViewAtAppletItem("&&private_Fdt&&Locked", false, intMylViewHandle, ref intFDTLockHandle, 0, 0);
            if (enmReturn != GeneralCodes.S_OK)
            {
                objControl.objDebugger.DTGTraceMessage(objControl.Name
                    , Severity.Critical
                    , "Error in getting value from FDTLock.");
                // continue just to register for updates
            }
            return enmReturn;
        }

        ///<summary>
        ///Register the control with the given AppletItem.
        ///</summary>
        ///<returns>GeneralCodes</returns>
        private GeneralCodes RegisterItemLabel()
        {
            GeneralCodes enmReturn = GeneralCodes.E_FAIL;
            string strTypeName = string.Empty;
            int intSize = 0;
            try
            {
                // Registers this view for changes of the control's item and stores that item's
                // handle.
                enmReturn = objAppletItemManager.fncRegisterViewAtAppletItem(
                    objControl.ObjectNameLabel, false, intMylViewHandle, ref intMylItemLabelHandle, 0, 0);
                // Reads the data type, format kind and format data used by NotifyChanged. The two
                // codes are OR-ed into one result.
                enmReturn |= objAppletItemManager.DDManagInst.GetObjectDataTypeInfo(objControl.ObjectNameLabel, out strTypeName, out enmDataTypeText,
                    out intSize, out enmFormatLabel, out strFormatData);
            }
            catch (NullReferenceException ex)
            {
                objControl.objDebugger.DTGTraceMessage(objControl.Name
                    , Severity.Warning
                    , "Exception: " + ex.Message + "  " + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
            return enmReturn;
        }

        #region INTERNAL_METHODS

        /// <summary>
        /// Method to Register the control with AppletItem Manager
        /// </summary>
        /// <param name="clsAppletItemManager">Reference to AppletItemManager.</param>
        internal GeneralCodes RegisterControlItem(IAppletItemManager clsAppletItemManager)
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            // Stored before fncRegisterView, because SetAppletItemManagRef and every later call
            // rely on this field.
            objAppletItemManager = clsAppletItemManager;

            try
            {
                enmResult = objAppletItemManager.fncRegisterView(this);
            }
            catch (NullReferenceException ex)
            {
                objControl.objDebugger.DTGTraceMessage(objControl.Name
                    , Severity.Warning
                    , "Exception: " + ex.Message + "  " + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
            return enmResult;
        }

        /// <summary>
        /// Method to UnRegister the control from AppletItem manager
        /// </summary>
        internal GeneralCodes UnRegisterControlItem()
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            try
            {
                // The label item is unregistered first, while the manager reference still exists.
                // Then the whole view is removed and all references are dropped, so this instance
                // is not reused.
                enmResult = UnRegisterItemLabel();

                enmResult |= objAppletItemManager.fncUnRegisterView(this);

                objAppletItemManager = null;

                objControl = null;
                objCurrentCultureInfo = null;
            }
            catch (NullReferenceException ex)
            {
                objControl.objDebugger.DTGTraceMessage(objControl.Name
                    , Severity.Warning
                    , "Exception: " + ex.Message + "  " + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
            return enmResult;
        }


        /// <summary>
        /// Set the reference for the DTG Label control.
        /// </summary>
        internal DTGLabel SetControlRef
        {
            set
            {
                objControl = value;
            }
        }
        #endregion INTERNAL_METHODS
    }
}
