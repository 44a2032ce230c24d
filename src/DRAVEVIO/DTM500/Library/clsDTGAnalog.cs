using System;
using System.Collections.Generic;

using System.Runtime.CompilerServices;

using DRAVEVIO.DTM500.Library;

namespace DRAVEVIO.DTM500.Library
{
	// Required interfaces described in this file: IView.ClsDTGAnalog implements this interface
    public sealed class ClsDTGAnalog : IView, IDisposable
    {

        #region Member variables and constants



		// Refer to parent form and forms containing additional logic
		private IDDManager objDD;

        // Handles from the PropertyProxy must be unique!
        // User handles for registering item
	    private const int USERHANDLE_VALUE = 10; // unique for this object
	    /// <summary>
	    /// Each user handle is compared in the NotifyChanged switch, so every value must differ
	    /// within this view; two items sharing a value would receive each other's updates.
	    /// </summary>
	    private const int USERHANDLE_STATUS = 11; 
        private const int USERHANDLE_UNIT = 12; 
		private const int USERHANDLE_MIN = 13;
        private const int USERHANDLE_MAX = 14;
        private const int USERHANDLE_LOLO = 15;
        private const int USERHANDLE_LO = 16;
        private const int USERHANDLE_HI = 17;
        private const int USERHANDLE_HIHI = 18;

        // Handle to the view
	    private int intViewHandle;

        // Handle to the value item
        private int intItemValueHandle;

	    private int intMyItemStatusHandle;

        // "Connect" property to identify a connection object
       	private int intConnectHandle;

        private int intItemUnitHandle;

        private int intItemMinHandle;
        private int intItemMaxHandle;
        private int intItemLoLimHandle;
        private int intItemLoLoLimHandle;
        private int intItemHiLimHandle;
        private int intItemHiHiLimHandle;

		// Used as the NameOfControl in all log messages within the file.
        private const string CLASS_NAME = "ClsDTGAnalog";

        private DTGAnalogBase objControl;
        private DTGAnalog objAnalog;

        // Reference to AppletItemManager in applet
        internal IAppletItemManager objAppletRef;

        /// <summary>
        /// Shared parse target for the register methods; its value is never read afterwards.
        /// </summary>
        private double dblTemp;

        private string strLTUvalue = string.Empty;
        private string strResult;

        private bool blnDisposed;
        internal int intPrivCountryCodeHdl;
        /// <summary>
        /// 1033 (en-US) is the fallback until RegisterForCultureInfo reads the device's country
        /// code.
        /// </summary>
        internal int intCountryCode = 1033;

        private int intStateInfo;
        private GeneralCodes enmErrorCode;
        private FormatId enmFormatId;

        /*Constant to represents US as Culture*/
        private System.Globalization.CultureInfo objEngCulture = new System.Globalization.CultureInfo(1033);

        /*Culture Information based on Current Country code*/
        internal System.Globalization.CultureInfo objCurrentCultureInfo = new System.Globalization.CultureInfo(1033);

        #endregion

        #region Constructors and Destructors

        public ClsDTGAnalog()
        {
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Must be set before SetAppletItemManagRef runs; the register and notify paths dereference
        /// objControl without null checks.
        /// </summary>
        internal DTGAnalogBase SetControlRef
        {
            set
            {
                objControl = value;
            }
        }

        /// <summary>
        /// Optional: SetValue, SetUnit and RegisterItemUnit check for null, but SetStatus and
        /// RegisterItemStatus use it directly.
        /// </summary>
        internal DTGAnalog SetAnalogRef
        {
            set
            {
                objAnalog = value;
            }        
        }

        #endregion


        #region IView Members

        ViewResult IView.Destroy()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            // Kept before the try so the last state info is stored even when handling the
            // notification throws.
            intStateInfo = lStateInfo;

            try
            {

                // Fetching NOTIFY_CHANGED for "Connect" property
                if (lAppletItemHandle== intConnectHandle)
                    RegisterProperties();
                else if (bShadowValue)
                {

                    // Loop utilizes the syntax in the switch-value to determine if 
                    // a certain object has been changed and write the changes to the 
                    // control UI. The names in the cases should be the same as the names
                    // given to the GetObjectValue - commands
                    switch (lUserlong)
                    {
                        // NotifyChange from the item behind PropertyName "Value"
                        case USERHANDLE_VALUE:
                            SetValue();
                            break;

                        case USERHANDLE_STATUS:
                            SetStatus();
                            break;

                        // NotifyChange from the item behind PropertyName "Unit"
                        case USERHANDLE_UNIT:
                            SetUnit();
                            break;

                        // NotifyChange from the item behind PropertyName "min"
                        case USERHANDLE_MIN:
                            // Only the min item is filtered on bit 8 of the state info; the other
                            // limits are applied whatever that bit holds. With lStateInfo = 9, for
                            // example, the min update is skipped.
                            if ((lStateInfo & 8) == 0)
                                SetMinValue();
                            break;

                        // NotifyChange from the item behind PropertyName "max"
                        case USERHANDLE_MAX:
                            SetMaxValue();
                            break;

                        // NotifyChange from the item behind PropertyName "LoLo"
                        case USERHANDLE_LOLO:
                            SetLoLoValue();
                            break;

                        // NotifyChange from the item behind PropertyName "Lo"
                        case USERHANDLE_LO:
                            SetLoValue();
                            break;

                        // NotifyChange from the item behind PropertyName "Hi"
                        case USERHANDLE_HI:
                            SetHiValue();
                            break;

                        // NotifyChange from the item behind PropertyName "HiHi"
                        case USERHANDLE_HIHI:
                            SetHiHiValue();
                            break;

                        default:
                            break;
                    }
                }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then unregister control to avoid other exceptions.
            } catch (System.NullReferenceException ex) 
            {
                // On a null reference the whole view is unregistered so that later notifications
                // do not hit the same disposed objects. After this, the view receives no more
                // updates until it is registered again.
                UnRegisterControlItem();
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message);
                return ViewResult.E_FAIL;
            }
            return ViewResult.S_OK;
        }

        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return VIEWRESULT_INVALIDARG.
            try
            {
                intViewHandle = lViewHandle;

                // We need to access all underlying public interfaces.
                objDD = objAppletRef.DDManagInst;

                // The culture must be known before registering, because the first notifications
                // are parsed with objCurrentCultureInfo.
                if (RegisterForCultureInfo() != GeneralCodes.S_OK)
                    return ViewResult.E_FAIL;


                // Register this view for all relevant values (should be made in the context of this call,
                // or else the call generates an exception in the NAM)
                // Register for the value of item and other attributes in AppletContext

                RegisterItemValue();


                // Range values are assigned on the control after registration, whatever result
                // RegisterItemValue returned.
                objControl.AssignRangeValues();

                return ViewResult.S_OK;
            }
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return ViewResult.E_FAIL;
            }
        }

        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }

        #endregion

        #region Method to register control item

        internal void SetAppletItem(IAppletItemManager clsAppletItemManager)
        {

            // Only the first manager passed in is kept; later calls with a different manager are
            // ignored until Dispose clears the reference.
            if (objAppletRef == null)
                objAppletRef = clsAppletItemManager;
        }

        internal GeneralCodes RegisterControlItem(IAppletItemManager clsAppletItemManager)
        {

            if (objAppletRef == null)
                objAppletRef = clsAppletItemManager;

            try
            {
                // Register
                return objAppletRef.fncRegisterView(this);
            }
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        #endregion

        #region Method to Unregister control item

        /// <summary>
        /// Removes every item subscription, then the Connect subscription, then the view itself.
        /// The view is removed last so that the per-item calls still have a registered view handle.
        /// </summary>
        internal GeneralCodes UnRegisterControlItem()
        {
            try
            {

                // Unregister item
                UnRegisterItemUnit();
                UnRegisterItemMin();
                UnRegisterItemMax();
                UnRegisterItemLoLim();
                UnRegisterItemLoLoLim();
                UnRegisterItemHiLim();
                UnRegisterItemHiHiLim();

                UnRegisterItemValue();
                UnRegisterItemStatus();
                // unregister all from view
                objAppletRef.fncUnRegisterViewAtAppletItem(intViewHandle, intConnectHandle, false);

                // Unregister view
                objAppletRef.fncUnRegisterView(this);

                return GeneralCodes.S_OK;
            }
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        #endregion

        #region Register Connect Status

        /// <summary>
        /// Turns the limit and unit subscriptions on or off following the device's "Connect" value.
        /// It acts only on transitions, so repeated notifications with the same connect state do no
        /// work.
        /// </summary>
        private GeneralCodes RegisterProperties()
        {
            // With a cycle time of 0 or less nothing is registered, and GC_OK is returned without
            // reading Connect.
            if (objControl.CycleTimeValue > 0)
            {
                int intConnect = 0;
                // This local shadows the field of the same name, so the field is not changed here.
                GeneralCodes enmErrorCode = objAppletRef.GetUIntValue(intConnectHandle, ref intConnect);

                if (enmErrorCode == 0)
                {
                    // if Connect == 2 then turn on text
                    if ((intConnect == 2) && (!objControl.ConnectStatus))
                    {
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseBoolValue(objControl.UpdateConnectStatus), true);
                        else objControl.UpdateConnectStatus(true);
                        // Each call overwrites enmErrorCode, so the returned code reflects only
                        // the last registration (Max). Earlier failures are handled inside each
                        // method by clearing the display and unregistering that item.
                        enmErrorCode = RegisterItemMin(objControl.CycleTimeValue);
                        enmErrorCode = RegisterItemUnit(objControl.CycleTimeValue);
                        enmErrorCode = RegisterItemLoLim(objControl.CycleTimeValue);
                        enmErrorCode = RegisterItemLoLoLim(objControl.CycleTimeValue);
                        enmErrorCode = RegisterItemHiLim(objControl.CycleTimeValue);
                        enmErrorCode = RegisterItemHiHiLim(objControl.CycleTimeValue);
                        enmErrorCode = RegisterItemMax(objControl.CycleTimeValue);
                    }
                    // if Connect == 0 then turn off text
                    else if ((intConnect == 0) && (objControl.ConnectStatus))
                    {
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseBoolValue(objControl.UpdateConnectStatus), false);
                        else objControl.UpdateConnectStatus(false);
                        // Value and Status stay registered while the device is disconnected; only
                        // the unit and limit items follow the connection state.
                        enmErrorCode = UnRegisterItemUnit();
                        enmErrorCode = UnRegisterItemMin();
                        enmErrorCode = UnRegisterItemMax();
                        enmErrorCode = UnRegisterItemLoLim();
                        enmErrorCode = UnRegisterItemLoLoLim();
                        enmErrorCode = UnRegisterItemHiLim();
                        enmErrorCode = UnRegisterItemHiHiLim();
                    }
                }
                return enmErrorCode;
            }
            return GeneralCodes.S_OK;
        }

        #endregion

        #region Register Item method. One method per item	

        /// <summary>
        /// Registers the measured value and accepts it only for floating point, enumerated, integer
        /// or unsigned types with a floating point or on/off format. Any other combination returns
        /// E_GENERAL_ERROR.
        /// </summary>
        private GeneralCodes RegisterItemValue()
        {
            GeneralCodes enmResult = GeneralCodes.S_OK;
            GeneralCodes enmDDResult = GeneralCodes.S_OK;

			// Object unique local variables neccesary to retrieve DD information, don not remove ! 
            string strName = string.Empty;                          
            DataTypeId enmDataTypeId = 0;
            int intSize = 0;
            FormatId enmFormatId = 0;
            string strEnumReference = string.Empty;
			//---------------------------------------------------

            bool blnCanrcontrol = false;

            // Set item state in advance to error state to simplify error handling
            enmResult = GeneralCodes.E_FAIL;

            try
            { 
                if (objControl.CycleTimeValue > 0)
                {
                    // Set before registration so that a positive cycle time never triggers the
                    // unregister at the end; only a cycle time of 0 or less does.
                    blnCanrcontrol = true;
                    enmDDResult = objAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameValue, true, intViewHandle, ref intItemValueHandle, USERHANDLE_VALUE, (short)objControl.CycleTimeValue);
                    // ORing the codes means a failure in either the registration or the type
                    // lookup sends the method to the unregister branch.
                    enmDDResult |= objDD.GetObjectDataTypeInfo(objControl.ObjectNameValue, out strName, out enmDataTypeId, out intSize, out enmFormatId, out strEnumReference);

                    if (enmDDResult == GeneralCodes.S_OK)
                    {
                        blnCanrcontrol = true;

                        switch (enmDataTypeId)
                        {
                            case DataTypeId.DataTypeID_Float:
                            {
                                break;
                            }
                            case DataTypeId.DataTypeId_UInt:
                            {
                                break;
                            }
                            case DataTypeId.DataTypeId_Int:
                            {
                                break;
                            }
                            default:
                            {
                                return enmResult;
                            }
                        }

                        if (enmFormatId == FormatId.FormatID_Dec ||
                            enmFormatId == FormatId.FormatID_Enum)
                        {
                            blnCanrcontrol = true;
                            enmResult = GeneralCodes.S_OK;
                        }
                    
                    // Unregisters control in event of failure to support notify change event.
                    } else {
                        // A failed registration or type lookup removes every item of this view,
                        // not just the value.
                        UnRegisterControlItem();
                    }
                }
                if (!blnCanrcontrol)
                {
                    UnRegisterControlItem();
                }

                return enmResult;
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }
        
        /// <summary>
        /// Registers the status item, then the "Connect" item. When Connect registration succeeds
        /// it evaluates the connection at once, so a device that is already connected gets its
        /// limits subscribed without waiting for a change notification.
        /// </summary>
        internal GeneralCodes RegisterItemStatus()
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            GeneralCodes enmDDResult = GeneralCodes.S_OK;

            // Object unique local variables neccesary to retrieve DD information, don not remove ! 
            string strName = string.Empty;
            DataTypeId enmDataTypeId = 0;
            int intSize = 0;
            FormatId enmFormatId = 0;
            string strEnumReference = string.Empty;
            //---------------------------------------------------

            bool blnCanrcontrol = false;

            try
            {
                if (objControl.CycleTimeValue > 0)
                {
                    blnCanrcontrol = true;
                    // The result of the status registration is replaced by the Connect
                    // registration on the next line, so only the Connect outcome gates
                    // RegisterProperties.
                    enmDDResult = objAppletRef.fncRegisterViewAtAppletItem(objAnalog.ObjectNameStatus, true, intViewHandle, ref intMyItemStatusHandle, USERHANDLE_STATUS, (short)objControl.CycleTimeValue);

                    //register connect property to identify the device when device is powered-off after the application is launched.
                    enmDDResult = objAppletRef.fncRegisterViewAtAppletItem("&&private&&Connect", false, intViewHandle, ref intConnectHandle, 0, 0);
                    if (enmDDResult == GeneralCodes.S_OK)
                    {
                        //to check device status and to enable/disable the control via notify change.
                        RegisterProperties();
                    }

                    // The OR keeps any earlier failure code, so the type check below runs only if
                    // both the Connect registration and the data type lookup returned GC_OK.
                    enmDDResult |= objDD.GetObjectDataTypeInfo(objAnalog.ObjectNameStatus, out strName, out enmDataTypeId, out intSize, out enmFormatId, out strEnumReference);

                    if (enmDDResult == GeneralCodes.S_OK)
                    {
                        blnCanrcontrol = true;

                        switch (enmDataTypeId)
                        {
                            case DataTypeId.DataTypeID_Float:
                                {
                                    break;
                                }
                            case DataTypeId.DataTypeId_UInt:
                                {
                                    break;
                                }
                            case DataTypeId.DataTypeId_Int:
                                {
                                    break;
                                }
                            default:
                                {
                                    // Unsupported data types return the preset E_GENERAL_ERROR
                                    // without unregistering, because the return skips the check at
                                    // the end.
                                    return enmResult;
                                }
                        }

                        // Accepting the type alone is not enough: the format must also be floating
                        // point or on/off for GC_OK. Other formats return the preset error with
                        // the items still registered.
                        if (enmFormatId == FormatId.FormatID_Dec ||
                            enmFormatId == FormatId.FormatID_Enum)
                        {
                            blnCanrcontrol = true;
                            enmResult = GeneralCodes.S_OK;
                        }
                    }
                }
                if (!blnCanrcontrol)
                {
                    UnRegisterControlItem();
                }
                return enmResult;
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                UnRegisterControlItem();
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// The unit is accepted only as an indexed or alphanumeric-array item. A cycle time of 0
        /// skips registration and reports GC_OK.
        /// </summary>
        private GeneralCodes RegisterItemUnit(int cycleTime)
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            GeneralCodes enmDDResult;

            string strName = string.Empty;
            DataTypeId enmDataTypeId = 0;
            int intSize = 0;
            string strQualifier = string.Empty;

            try
            {
                if (cycleTime != 0)
                {
                    enmDDResult = objAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameUnit, true, intViewHandle, ref intItemUnitHandle, USERHANDLE_UNIT, (short)cycleTime);
                    //------------------------------------------------------------------------------
                    // This check assure that Unit DD item is a string, data sent with increasing index
                    //------------------------------------------------------------------------------
                    if (enmDDResult == GeneralCodes.S_OK)
                    {
                        // The out argument writes the field enmFormatId, which SetUnit later reads
                        // to choose between the enumeration lookup and plain text.
                        enmDDResult |= objDD.GetObjectDataTypeInfo(objControl.ObjectNameUnit, out strName, out  enmDataTypeId, out intSize, out enmFormatId, out strQualifier);
                        if (enmDDResult == GeneralCodes.S_OK && (enmFormatId == FormatId.FormatID_Enum || enmFormatId == FormatId.FormatID_String))
                        {
                            enmResult = GeneralCodes.S_OK;
                        }
                        else
                        {
                            UnRegisterItemUnit();
                            return enmResult;
                        }
                    }
                    else
                    {
                        // When the unit name cannot be registered as an item, the name itself is
                        // shown as a fixed unit text on both displays and the subscription is
                        // dropped.
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateUnit), objControl.ObjectNameUnit);
                        else objControl.UpdateUnit(objControl.ObjectNameUnit);

                        if (objAnalog != null)
                        {
                            if (objAnalog.InvokeRequired)
                                objAnalog.Invoke(new DTGAnalog.SetAnalogStringValue(objAnalog.UpdateUnit), objControl.ObjectNameUnit);
                            else objAnalog.UpdateUnit(objControl.ObjectNameUnit);
                        }
                        UnRegisterItemUnit();
                        return enmResult;
                    }
                }
                return GeneralCodes.S_OK;
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// If the name registers as an item, it must pass CheckFormatLim. Otherwise the name is
        /// accepted as a constant only when it parses as a number in the en-US format; for example
        /// "0.5" is accepted and "0,5" is not.
        /// </summary>
        private GeneralCodes RegisterItemMin(int cycleTime)
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            GeneralCodes enmDDResult;

            try
            {
                if (cycleTime != 0)
                {
                    enmDDResult = objAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameMin, true, intViewHandle, ref intItemMinHandle, USERHANDLE_MIN, (short)cycleTime);
                    if (enmDDResult == GeneralCodes.S_OK)
                    {
                        // When the format check fails, the display's min is cleared and the item
                        // unregistered, so the gauge does not keep an out-of-date value.
                        if (CheckFormatLim(objControl.ObjectNameMin))
                            return GeneralCodes.S_OK;
                        // Unregister item if property does not contain continous data
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateDevMinValue), string.Empty);
                        else objControl.UpdateDevMinValue(string.Empty);

                        UnRegisterItemMin();

                        return enmResult;
                    }
                    // dblTemp only serves as the parse target. The number itself is not applied
                    // here; the display keeps the value it was given elsewhere.
                    if ((double.TryParse(objControl.ObjectNameMin, System.Globalization.NumberStyles.Any, objEngCulture.NumberFormat, out dblTemp)))
                        enmResult = GeneralCodes.S_OK;
                    else
                    {
                        // Unregister item if property does not contain continous data
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateDevMinValue), string.Empty);
                        else objControl.UpdateDevMinValue(string.Empty);

                        UnRegisterItemMin();
                    }
                    return enmResult;
                }
                return GeneralCodes.S_OK;
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Same rules as RegisterItemMin, applied to the max item and the max display value.
        /// </summary>
        private GeneralCodes RegisterItemMax(int cycleTime)
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            GeneralCodes enmDDResult;

            try
            {
                if (cycleTime != 0)
                {
                    enmDDResult = objAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameMax, true, intViewHandle, ref intItemMaxHandle, USERHANDLE_MAX, (short)cycleTime);
                    if (enmDDResult == GeneralCodes.S_OK)
                    {
                        // Converting a string with a culture returns the same string, so the
                        // culture has no effect on the name passed here.
                        if (CheckFormatLim(Convert.ToString(objControl.ObjectNameMax, objCurrentCultureInfo)))
                            return GeneralCodes.S_OK;
                        // Unregister item if property does not contain continous data
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateDevMaxValue), string.Empty);
                        else objControl.UpdateDevMaxValue(string.Empty);

                        UnRegisterItemMax();

                        return enmResult;
                    }
                    if ((double.TryParse(objControl.ObjectNameMax, System.Globalization.NumberStyles.Any, objEngCulture.NumberFormat, out dblTemp)))
                        enmResult = GeneralCodes.S_OK;
                    else
                    {
                        // Unregister item if property does not contain continous data
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateDevMaxValue), string.Empty);
                        else objControl.UpdateDevMaxValue(string.Empty);

                        UnRegisterItemMax();
                    }
                    return enmResult;
                }
                return GeneralCodes.S_OK;
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Same rules as RegisterItemMin, applied to the Lo limit and the Lo display value.
        /// </summary>
        private GeneralCodes RegisterItemLoLim(int cycleTime)
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            GeneralCodes enmDDResult;

            try
            {
                if (cycleTime != 0)
                {
                    enmDDResult = objAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameLoLim, true, intViewHandle, ref intItemLoLimHandle, USERHANDLE_LO, (short)cycleTime);
                    if (enmDDResult == GeneralCodes.S_OK)
                    {
                        if (CheckFormatLim(Convert.ToString(objControl.ObjectNameLoLim, objCurrentCultureInfo)))
                            return GeneralCodes.S_OK;
                        // Unregister item if property does not contain continous data
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateLoValue), string.Empty);
                        else objControl.UpdateLoValue(string.Empty);

                        UnRegisterItemLoLim();

                        return enmResult;
                    }
                    // Here the parse gets the whole en-US CultureInfo rather than its
                    // NumberFormat; both give the same en-US number rules.
                    if ((double.TryParse(objControl.ObjectNameLoLim, System.Globalization.NumberStyles.Any, objEngCulture, out dblTemp)))
                        enmResult = GeneralCodes.S_OK;
                    else
                    {
                        // Unregister item if property does not contain continous data
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateLoValue), string.Empty);
                        else objControl.UpdateLoValue(string.Empty);

                        UnRegisterItemLoLim();
                    }
                    return enmResult;
                }
                return GeneralCodes.S_OK;
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Same rules as RegisterItemMin, applied to the LoLo limit and the LoLo display value.
        /// </summary>
        private GeneralCodes RegisterItemLoLoLim(int cycleTime)
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            GeneralCodes enmDDResult;

            try
            {
                if (cycleTime != 0)
                {
                    enmDDResult = objAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameLoLoLim, true, intViewHandle, ref intItemLoLoLimHandle, USERHANDLE_LOLO, (short)cycleTime);
                    if (enmDDResult == GeneralCodes.S_OK)
                    {
                        if (CheckFormatLim(Convert.ToString(objControl.ObjectNameLoLoLim, objCurrentCultureInfo)))
                            return GeneralCodes.S_OK;
                        // Unregister item if property does not contain continous data
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateLoLoValue), string.Empty);
                        else objControl.UpdateLoLoValue(string.Empty);

                        UnRegisterItemLoLoLim();

                        return enmResult;
                    }
                    if ((double.TryParse(objControl.ObjectNameLoLoLim, System.Globalization.NumberStyles.Any, objEngCulture, out dblTemp)))
                        enmResult = GeneralCodes.S_OK;
                    else
                    {
                        // Unregister item if property does not contain continous data
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateLoLoValue), string.Empty);
                        else objControl.UpdateLoLoValue(string.Empty);

                        UnRegisterItemLoLoLim();
                    }
                    return enmResult;
                }
                return GeneralCodes.S_OK;
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Same rules as RegisterItemMin, applied to the Hi limit and the Hi display value.
        /// </summary>
        private GeneralCodes RegisterItemHiLim(int cycleTime)
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            GeneralCodes enmDDResult;

            try
            {
                if (cycleTime != 0)
                {
                    enmDDResult = objAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameHiLim, true, intViewHandle, ref intItemHiLimHandle, USERHANDLE_HI, (short)cycleTime);
                    if (enmDDResult == GeneralCodes.S_OK)
                    {
                        if (CheckFormatLim(objControl.ObjectNameHiLim))
                            return GeneralCodes.S_OK;
                        // Unregister item if property does not contain continous data
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateHiValue), string.Empty);
                        else objControl.UpdateHiValue(string.Empty);

                        UnRegisterItemHiLim();

                        return enmResult;
                    }
                    if ((double.TryParse(objControl.ObjectNameHiLim, System.Globalization.NumberStyles.Any, objEngCulture, out dblTemp)))
                        enmResult = GeneralCodes.S_OK;
                    else
                    {
                        // Unregister item if property does not contain continous data
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateHiValue), string.Empty);
                        else objControl.UpdateHiValue(string.Empty);

                        UnRegisterItemHiLim();
                    }
                    return enmResult;
                }
                return GeneralCodes.S_OK;
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Same rules as RegisterItemMin, applied to the HiHi limit and the HiHi display value.
        /// </summary>
        private GeneralCodes RegisterItemHiHiLim(int cycleTime)
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            GeneralCodes enmDDResult;

            try
            {
                if (cycleTime != 0)
                {
                    enmDDResult = objAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameHiHiLim, true, intViewHandle, ref intItemHiHiLimHandle, USERHANDLE_HIHI, (short)cycleTime);
                    if (enmDDResult == GeneralCodes.S_OK)
                    {
                        if (CheckFormatLim(objControl.ObjectNameHiHiLim))
                            return GeneralCodes.S_OK;
                        // Unregister item if property does not contain continous data
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateHiHiValue), string.Empty);
                        else objControl.UpdateHiHiValue(string.Empty);

                        UnRegisterItemHiHiLim();

                        return enmResult;
                    }
                    if ((double.TryParse(objControl.ObjectNameHiHiLim, System.Globalization.NumberStyles.Any, objEngCulture, out dblTemp)))
                        enmResult = GeneralCodes.S_OK;
                    else
                    {
                        // Unregister item if property does not contain continous data
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateHiHiValue), string.Empty);
                        else objControl.UpdateHiHiValue(string.Empty);

                        UnRegisterItemHiHiLim();
                    }
                    return enmResult;
                }
                return GeneralCodes.S_OK;
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        #endregion

        #region Unregister Item method. One method per item

        /// <summary>
        /// Unlike the other unregister methods this has no catch, so a null objAppletRef throws
        /// into the caller. Inside UnRegisterControlItem that exception is caught there.
        /// </summary>
        private GeneralCodes UnRegisterItemStatus()
        {
            GeneralCodes enmResult = (GeneralCodes)objAppletRef.fncUnRegisterViewAtAppletItem(intViewHandle, intMyItemStatusHandle, true);
			return enmResult;
        }


        private GeneralCodes UnRegisterItemValue()
        {
			GeneralCodes enmResult;

            try
            {
                enmResult = (GeneralCodes)objAppletRef.fncUnRegisterViewAtAppletItem(intViewHandle, intItemValueHandle, true);
                return enmResult;
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        private GeneralCodes UnRegisterItemUnit()
        {
            try
            {
                return (GeneralCodes)objAppletRef.fncUnRegisterViewAtAppletItem(intViewHandle, intItemUnitHandle, true);
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        private GeneralCodes UnRegisterItemMin()
        {

            try
            {
                return (GeneralCodes)objAppletRef.fncUnRegisterViewAtAppletItem(intViewHandle, intItemMinHandle, true);
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL; 
            }

        }

        private GeneralCodes UnRegisterItemMax()
        {

            try
            {
                return (GeneralCodes)objAppletRef.fncUnRegisterViewAtAppletItem(intViewHandle, intItemMaxHandle, true);
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        private GeneralCodes UnRegisterItemLoLim()
        {

            try
            {
                return (GeneralCodes)objAppletRef.fncUnRegisterViewAtAppletItem(intViewHandle, intItemLoLimHandle, true);
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        private GeneralCodes UnRegisterItemLoLoLim()
        {

            try
            {
                return (GeneralCodes)objAppletRef.fncUnRegisterViewAtAppletItem(intViewHandle, intItemLoLoLimHandle, true);
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        private GeneralCodes UnRegisterItemHiLim()
        {

            try
            {
                return (GeneralCodes)objAppletRef.fncUnRegisterViewAtAppletItem(intViewHandle, intItemHiLimHandle, true);
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        private GeneralCodes UnRegisterItemHiHiLim()
        {

            try
            {
                return (GeneralCodes)objAppletRef.fncUnRegisterViewAtAppletItem(intViewHandle, intItemHiHiLimHandle, true);
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return above as blnResult GeneralCodes.E_FAIL.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Returns true only when the named object is floating point, enumerated, integer, unsigned
        /// or bit string, and its format is floating point, on/off or unformatted. A lookup failure
        /// or a null reference gives false.
        /// </summary>
        private bool CheckFormatLim(string sObjectName)
        {
            bool blnResult = false;
            GeneralCodes enmDDResult = GeneralCodes.S_OK;
            string strName = string.Empty;
            DataTypeId enmDataTypeId = 0;
            int intSize = 0;
            FormatId enmFormatId = 0;
            string strEnumReference = string.Empty;
			int intAppHandle = 0;

            blnResult = false;

            try
            {
                // The handle lookup and the type lookup are ORed, so failing to find the object by
                // name makes the result false even if the second call returns OK.
                enmDDResult = objDD.GetEntryHandleByName("OBJECT", sObjectName, out intAppHandle);
                enmDDResult |= objDD.GetObjectDataTypeInfo(intAppHandle, out strName, out enmDataTypeId, out intSize, out enmFormatId, out strEnumReference);

                if (enmDDResult == GeneralCodes.S_OK)
                {
                    switch (enmDataTypeId)
                    {
                        case DataTypeId.DataTypeID_Float:
                            {
                                break;
                            }
                        case DataTypeId.DataTypeId_UInt:
                            {
                                break;
                            }
                        case DataTypeId.DataTypeId_Int:
                            {
                                break;
                            }
                        default:
                            {
                                return blnResult;
                            }
                    }

                    switch (enmFormatId)
                    {
                        case FormatId.FormatID_Dec:
                            {
                                break;
                            }
                        case FormatId.FormatID_Enum:
                            {
                                break;
                            }
                        case FormatId.FormatId_None:
                            {
                                break;
                            }
                        default:
                            {
                                return blnResult;
                            }
                    }
                    blnResult = true;
                }
                return blnResult;
            }

            //when form is already closed expecting NAM to send notification
            //then NAM ends up in Null reference exception as Applet has already disposed the NAM.
            //If exception then return blnResult as false.
            catch (System.NullReferenceException ex)
            {
                DTGAnalogBase.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Method to update the country code handle and CultureInfo.
        /// </summary>
        /// <returns></returns>
        private GeneralCodes RegisterForCultureInfo()
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;

            enmResult = objAppletRef.GetItemHandle("&&private&&CountryCode", out intPrivCountryCodeHdl);
            if (enmResult == GeneralCodes.S_OK)
            {
                enmResult = objAppletRef.GetUIntValue(intPrivCountryCodeHdl, ref intCountryCode);
                if (enmResult == GeneralCodes.S_OK)
                {
                    // Throws if the code is not a known culture identifier. Only null references
                    // are caught by the caller, so this exception is not handled there.
                    objCurrentCultureInfo = new System.Globalization.CultureInfo(intCountryCode);
                }
            }
            return enmResult;
        }
        #endregion

        #region Notify change handling

        /// <summary>
        /// Public method is using to get the LTU value. 
        /// </summary>
        /// <param name="value"></param>
        internal void SetLabelTextValue(string value)
        {
            // Holds the text SetValue shows when no analog display is attached; SetValue replaces
            // it with "-/-" when a value does not parse.
            strLTUvalue = value;
        }

        // Value has changed
        private void SetValue()
        {
            // If the value does not parse in the current culture, strLTUvalue is set to "-/-".
            // That placeholder is shown only when objAnalog is null; otherwise the text comes from
            // objAnalog.
            string strValue = string.Empty;
            double dblValue = 0;
            enmErrorCode = objAppletRef.fncGetAsString(intItemValueHandle, ref strValue, true);
            if (enmErrorCode == GeneralCodes.S_OK)
            {
               if(!(double.TryParse(strValue, System.Globalization.NumberStyles.Any, objCurrentCultureInfo, out dblValue)))
               {
                   // A successful parse leaves strLTUvalue as it was, normally the last value
                   // given through SetLabelTextValue.
                   strLTUvalue = "-/-";
               }

               if (objAnalog != null)
               {
                   // With an analog display attached, its own label text is what gets pushed to
                   // the base control, and strValue is only used for the parse test above.
                   strResult = objAnalog.GetLabelTextValue();
                   // Skips the cross-thread Invoke when the text has not changed, which avoids
                   // redundant repaints on every cycle.
                   if (!strResult.Equals(objControl.Value))
                   {
                       if (objControl.InvokeRequired)
                           objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateValue), new object[] { strResult });
                       else
                           objControl.UpdateValue(strResult);
                   }
               }
               else
               {
                   if (objControl.InvokeRequired)
                       objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateValue), new object[] { strLTUvalue });
                   else
                       objControl.UpdateValue(strLTUvalue);
               }
               

            }
        }

        //Status has changed
        private void SetStatus()
        {
            string strValue = string.Empty;
            
            enmErrorCode = objAppletRef.fncGetAsString(intMyItemStatusHandle, ref strValue, true);
            // objAnalog is used without a null check here, unlike in SetValue and SetUnit, so a
            // status notification requires an analog display to be attached.
            if (enmErrorCode == GeneralCodes.S_OK && String.Compare(strValue, objAnalog.Status) != 0)
            {
                if(objAnalog.InvokeRequired)
                    objAnalog.Invoke(new DTGAnalog.SetAnalogStringValue(objAnalog.UpdateStatus), new object[] { strValue });
                else
                    objAnalog.UpdateStatus(strValue);
            }
        }

        // Unit changed
        private void SetUnit()
        {
            string strValue = string.Empty;
            
            DataTypeId enmDataTypeId = 0;
            int intSize = 0;
            FormatId enmFormatId = 0;
            string strEnumReference = string.Empty;
            int intAppHandle = 0;
            int intHandle = 0;
            System.Collections.Generic.Dictionary<int, string> mapEnumeration = null;
            string strName = string.Empty;

            enmErrorCode = objAppletRef.fncGetAsString(intItemUnitHandle, ref strValue, true);

            if (enmErrorCode == GeneralCodes.S_OK)
            {
                // Reads the field enmFormatId, not a local. Only RegisterItemUnit writes that
                // field, through its out argument. So the indexed branch depends on the unit
                // having been registered and its format fetched first.
                if (this.enmFormatId == FormatId.FormatID_Enum)
                {
                    enmErrorCode = objDD.GetEntryHandleByName("OBJECT", objControl.ObjectNameUnit, out intAppHandle);
                    enmErrorCode |= objDD.GetObjectDataTypeInfo(intAppHandle, out strName, out enmDataTypeId, out intSize, out enmFormatId, out strEnumReference);
                    enmErrorCode |= objDD.GetEntryHandleByName("ENUMERATION", strEnumReference, out intHandle);

                    // strName2 starts as the unit object name. GetEnumerationData then overwrites
                    // it through its out parameter, and the result is not used afterwards.
                    string strName2 = objControl.ObjectNameUnit;
                    enmErrorCode |= objDD.GetEnumerationData(intHandle, out strName2, out mapEnumeration);

                    if (enmErrorCode == GeneralCodes.S_OK)
                    {
                        int intIndex = 0;
                        // If the text is not an integer, intIndex stays 0. The lookup below then
                        // uses key 0, and if that key is absent the raw text is shown as the unit.
                        int.TryParse(strValue,
                          System.Globalization.NumberStyles.Any,
                          objCurrentCultureInfo, out intIndex);
                        // An index with no entry in the enumeration leaves strValue as the raw
                        // text, so the display still changes rather than keeping the old unit.
                        if (mapEnumeration.ContainsKey(intIndex))
                        {
                            strValue = mapEnumeration[intIndex];
                        }
                        if (String.Compare(strValue, objControl.Unit) != 0)
                        {
                            if (objControl.InvokeRequired)
                                objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateUnit), strValue);
                            else objControl.UpdateUnit(strValue);
                            

                            if (objAnalog != null)
                            {
                            
                                if (objAnalog.InvokeRequired)
                                    objAnalog.Invoke(new DTGAnalog.SetAnalogStringValue(objAnalog.UpdateUnit), strValue);
                                else objAnalog.UpdateUnit(strValue);
                            }

                        }
                    }
                }
                else
                {
                    if (!strValue.Equals(objControl.Unit))
                    {
                        if (objControl.InvokeRequired)
                            objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateUnit), new object[] { strValue.TrimEnd('\x0000') });
                        else objControl.UpdateUnit(strValue.TrimEnd('\x0000'));
                        
                        if (objAnalog != null)
                        {
                            
                            if (objAnalog.InvokeRequired)
                                objAnalog.Invoke(new DTGAnalog.SetAnalogStringValue(objAnalog.UpdateUnit), new object[] { strValue.TrimEnd('\x0000') });
                            else objAnalog.UpdateUnit(strValue.TrimEnd('\x0000'));
                        }
                    }
                }
            }
        }

        // Min changed
        private void SetMinValue()
        {
            string strValue = string.Empty;
            enmErrorCode = objAppletRef.fncGetAsString(intItemMinHandle, ref strValue, true);
            if (enmErrorCode == GeneralCodes.S_OK)
            {
                // The raw device text is reformatted for the current culture by DTGHelper before
                // comparing, so the comparison uses the displayed form of the number.
                strResult = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strValue, 0);
                if (!strResult.Equals(objControl.DevMinValue))
                {
                    if (objControl.InvokeRequired)
                        objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateDevMinValue), new object[] { strResult });
                    else
						objControl.UpdateDevMinValue(strResult);
                }
            }
        }

        // Max changed
        private void SetMaxValue()
        {
            string strValue = string.Empty;
            enmErrorCode = objAppletRef.fncGetAsString(intItemMaxHandle, ref strValue, true);
            if (enmErrorCode == GeneralCodes.S_OK)
            {
                // Same conversion and change check as SetMinValue, for the max value.
                strResult = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strValue, 0);
                if (!strResult.Equals(objControl.DevMaxValue))
                {
                    if (objControl.InvokeRequired)
                        objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateDevMaxValue), new object[] { strResult });
                    else
						objControl.UpdateDevMaxValue(strResult);
                }
            }
        }

        // LoLo changed
        private void SetLoLoValue()
        {
            string strValue = string.Empty;
            enmErrorCode = objAppletRef.fncGetAsString(intItemLoLoLimHandle, ref strValue, true);
            if (enmErrorCode == GeneralCodes.S_OK)
            {
                // Same conversion and change check as SetMinValue, for the LoLo limit.
                strResult = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strValue, 0);
                if (!strResult.Equals(objControl.LoLoValue))
                {
                    if (objControl.InvokeRequired)
                        objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateLoLoValue), new object[] { strResult });
                    else
                        objControl.UpdateLoLoValue(strResult);
                }
            }
        }

        // Lo changed
        private void SetLoValue()
        {
            string strValue = string.Empty;
            enmErrorCode = objAppletRef.fncGetAsString(intItemLoLimHandle, ref strValue, true);
            if (enmErrorCode == GeneralCodes.S_OK)
            {
                // Same conversion and change check as SetMinValue, for the Lo limit.
                strResult = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strValue, 0);
                if (!strResult.Equals(objControl.LOValue))
                {
                    if (objControl.InvokeRequired)
                        objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateLoValue), new object[] { strResult });
                    else
						objControl.UpdateLoValue(strResult);
                }
            }
        }

        // Hi changed
        private void SetHiValue()
        {
            string strValue = string.Empty;
            enmErrorCode = objAppletRef.fncGetAsString(intItemHiLimHandle, ref strValue, true);
            if (enmErrorCode == GeneralCodes.S_OK)
            {
                // Same conversion and change check as SetMinValue, for the Hi limit.
                strResult = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strValue, 0);
                if (!strResult.Equals(objControl.HIValue))
                {
                    if (objControl.InvokeRequired)
                        objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateHiValue), new object[] { strResult });
                    else
						objControl.UpdateHiValue(strResult);
                }
            }
        }

        // HiHi changed
        private void SetHiHiValue()
        {
            string strValue = string.Empty;
            enmErrorCode = objAppletRef.fncGetAsString(intItemHiHiLimHandle, ref strValue, true);
            if (enmErrorCode == GeneralCodes.S_OK)
            {
                // Same conversion and change check as SetMinValue, for the HiHi limit.
                strResult = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strValue, 0);
                if (!strResult.Equals(objControl.HiHiValue))
                {
                    if (objControl.InvokeRequired)
                        objControl.Invoke(new DTGAnalogBase.SetAnalogBaseStringValue(objControl.UpdateHiHiValue), new object[] { strResult });
                    else
						objControl.UpdateHiHiValue(strResult);
                }
            }
        }

        #endregion

        #region Dispose

        // Implement IDisposable.
        public void Dispose()
        {
            // Only drops references and does not unregister from the manager.
            // UnRegisterControlItem must run first while objAppletRef is still set, because after
            // this it would throw and return E_GENERAL_ERROR.
            if (!blnDisposed)
            {
                objControl = null;
                objAnalog = null;
                objAppletRef = null;
                objDD = null;
                // After this, parsing in any late notification would use a null culture.
                objCurrentCultureInfo = null;

                blnDisposed = true;
            }

            // Called on every Dispose even though the class declares no finalizer.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
