/*
 * Binds a bar-graph display control to items held by an applet item manager: a measured value, its
 * status, a unit, a min and max range and four limit levels (lo-lo, lo, hi, hi-hi).
 * RegisterControlItem hands this view to the manager. IView.SetAppletItemManagRef then receives
 * the view handle, loads the display culture and registers the value and status items plus a
 * connect item. The connect item's state drives registration or release of the unit, range and
 * limit items through RegisterProperties. Changes come back through IView.NotifyChanged, which
 * uses the user-handle number given at registration to pick the item, reads it as text and pushes
 * it to the control on the control's thread only when it differs from what the control already
 * shows. SetControlRef must be set before registration, since the registration and notification
 * code reads and writes the control.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using DRAVEVIO.DTM500;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Implements IView so the applet item manager can report item changes to it; one instance
    /// serves the single DTGBarGraph control set through SetControlRef.
    /// </summary>
    public sealed class ClsDTGBarGraph : IView
    {
        #region PrivateHandleDefinitions

        /// <summary>
        /// User-handle numbers passed with each data item at registration. NotifyChanged receives
        /// the same number back as lUserlong and switches on it, so each value must stay distinct.
        /// The connect item is registered with 0 and is recognised by its item handle instead.
        /// </summary>
        private const int USERHANDLE_VALUE = 10;
        private const int USERHANDLE_STATUS = 11;
        private const int USERHANDLE_UNIT = 12;
        private const int USERHANDLE_MIN = 13;
        private const int USERHANDLE_MAX = 14;
        private const int USERHANDLE_LOLO = 15;
        private const int USERHANDLE_LO = 16;
        private const int USERHANDLE_HI = 17;
        private const int USERHANDLE_HIHI = 18;

        #endregion

        # region Debug

        /// <summary>
        /// Source name passed to the debugger trace in every catch block of this class.
        /// </summary>
        private const string CLASS_NAME = "ClsDTGBarGraph";

        #endregion

        # region Fields

        /// <summary>
        /// Data-dictionary manager taken from objMyAppletRef in SetAppletItemManagRef; used to look
        /// up object handles, data types, formats and enumerations by object name.
        /// </summary>
        private IDDManager objDDM;
        /// <summary>
        /// Item handle of the private CountryCode item, filled by RegisterForCultureInfo.
        /// </summary>
        internal int intPrivCountryCodeHdl;
        /// <summary>
        /// LCID of the display culture. It starts at 1033 (en-US) and is overwritten with the
        /// platform's CountryCode value when that read succeeds.
        /// </summary>
        internal int intCountryCode = 1033;
        /// <summary>
        /// Fixed en-US culture used only to parse numeric literals given as limit or range names,
        /// so such literals are written with a period as decimal separator whatever the display
        /// culture is.
        /// </summary>
        private CultureInfo objEngCulture = new CultureInfo(1033);
        /// <summary>
        /// Culture used to format the numbers sent to the control; rebuilt from the country code in
        /// RegisterForCultureInfo.
        /// </summary>
        internal CultureInfo objCurrentCultureInfo = new CultureInfo(1033);

        /// <summary>
        /// Format of the unit object, stored by RegisterItemUnit; NotifyChanged looks up
        /// enumeration text for the unit only when this is FormatID_Enum.
        /// </summary>
        private FormatId enmFormatId;

        /// <summary>
        /// Connect Status
        /// </summary>
        private bool blnConnectStatus = false;
        /// <summary>
        /// view handle 
        /// </summary>
        private int intMyViewHandle;

        /// <summary>
        /// itemValue handle 
        /// </summary>
        private int intMyItemValueHandle;

        /// <summary>
        /// Status value item handle
        /// </summary>
        private int intMyItemStatusHandle;

        /// <summary>
        /// Connect item handle
        /// </summary>
        private int intMyConnectHandle;

        /// <summary>
        /// Unit value item handle
        /// </summary>
        private int intMyItemUnitHandle;

        /// <summary>
        /// Min value item handle
        /// </summary>
        private int intMyItemMinHandle;

        /// <summary>
        /// Max value item handle
        /// </summary>
        private int intMyItemMaxHandle;

        /// <summary>
        /// Lolim value item handle
        /// </summary>
        private int intMyItemLoLimHandle;

        /// <summary>
        /// LoLolim value item handle
        /// </summary>
        private int intMyItemLoLoLimHandle;

        /// <summary>
        /// Hilim value item handle
        /// </summary>
        private int intMyItemHiLimHandle;

        /// <summary>
        /// HiHilim value item handle
        /// </summary>
        private int intMyItemHiHiLimHandle;

        /// <summary>
        /// Handles the Control Display container
        /// </summary>
        private DTGBarGraph objControl = null;

        /// <summary>
        /// Holds the Reference to the Applet
        /// </summary>
        internal IAppletItemManager objMyAppletRef;


        /// <summary>
        /// Scratch target for double.TryParse in the limit registration methods; each call
        /// overwrites it, so it carries no value from one call to the next.
        /// </summary>
        private double dblResultInfo = 0;

        #endregion

        #region Methods
        /// <summary>
        /// Registers the measured value item at the configured cycle time and the private Connect
        /// item without a cycle time. If the combined code of both registrations is S_OK, it runs
        /// RegisterProperties once so the range and limit items match the current connect state. It
        /// then checks the value object's type, and only a float, double, int or uint object with
        /// decimal format marks the control as registered. With a CycleTimeValue of zero or less
        /// nothing is registered and the whole view is unregistered.
        /// </summary>
        private GeneralCodes RegisterItemValue()
        {
            GeneralCodes ret = GeneralCodes.S_OK, enmFktRetCode = GeneralCodes.S_OK;
            string strNameInfo = string.Empty;
            DataTypeId enmDataTypeInfo;
            int intBitSizeInfo;
            FormatId enmFormatInfo;
            string strDescriptionInfo;
            int intObjHandle = 0;
            bool blnInvalid = false;
            // ret starts as E_FAIL and becomes S_OK only on the numeric-decimal path below.
            ret = GeneralCodes.E_FAIL;

            try
            {
                // A cycle time of zero or less skips every registration; blnInvalid then stays
                // false and the view is torn down further on.
                if (objControl.CycleTimeValue > 0)
                {
                    blnInvalid = true;
                    // The value item carries USERHANDLE_VALUE so NotifyChanged can tell its
                    // changes apart; the manager fills intMyItemValueHandle through the ref
                    // argument.
                    enmFktRetCode = objMyAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameValue, true, intMyViewHandle, ref intMyItemValueHandle, USERHANDLE_VALUE, objControl.CycleTimeValue);

                    // Return codes are OR-ed into one combined code, so RegisterProperties runs
                    // only when that combined code equals S_OK.
                    enmFktRetCode = enmFktRetCode | objMyAppletRef.fncRegisterViewAtAppletItem("&&private&&Connect", false, intMyViewHandle, ref intMyConnectHandle, 0, 0);
                    if (enmFktRetCode == GeneralCodes.S_OK)
                    {
                        RegisterProperties();
                    }

                    // The object handle and type info are looked up by the same name that was used
                    // for registration, and their codes join the combined code.
                    enmFktRetCode = enmFktRetCode | objDDM.GetEntryHandleByName("OBJECT", objControl.ObjectNameValue, out intObjHandle);
                    enmFktRetCode = enmFktRetCode | objDDM.GetObjectDataTypeInfo(intObjHandle, out strNameInfo, out enmDataTypeInfo, out intBitSizeInfo, out enmFormatInfo, out strDescriptionInfo);
                    if (enmFktRetCode == GeneralCodes.S_OK)
                    {
                        blnInvalid = true;
                        switch (enmDataTypeInfo)
                        {
                            case DataTypeId.DataTypeID_Float:
                            case DataTypeId.DataTypeId_Double:
                            case DataTypeId.DataTypeId_Int:
                            case DataTypeId.DataTypeId_UInt:
                                {
                                    if (enmFormatInfo == FormatId.FormatID_Dec
                                        || enmFormatInfo == FormatId.FormatID_Dec)
                                    {
                                        blnInvalid = true;
                                        // Control updates must run on the control's own thread.
                                        // When called from another thread, the delegate is queued
                                        // with BeginInvoke and EndInvoke blocks until it has run,
                                        // so the update is complete before this method continues.
                                        // Every control update in this class uses this pattern.
                                        if (objControl.InvokeRequired)
                                        {
                                            IAsyncResult asyncResult;
                                            // The boolean passed to UpdateRegisterStatus is true
                                            // on this success path; the value and status
                                            // unregister methods pass false.
                                            asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetRegisterStatus(objControl.UpdateRegisterStatus), new object[] { true });
                                            objControl.EndInvoke(asyncResult);
                                        }
                                        else
                                        {
                                            objControl.UpdateRegisterStatus(true);
                                        }

                                        // For other types or formats ret stays E_FAIL, but the
                                        // registrations made above are kept, because blnInvalid is
                                        // already true.
                                        ret = GeneralCodes.S_OK;
                                    }
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }
                    }
                }
                // blnInvalid is set as soon as the cycle time is positive, so this teardown runs
                // only when no registration was attempted.
                if (!blnInvalid)
                {
                    UnRegisterControlItem();
                }
                else
                {
                    Trace.WriteLine("ClsDTGBarGraph ObjectNameValue is registered successfuly");
                }
                return ret;
            }
            catch (NullReferenceException nre)
            {
                // Any null reference, for example objControl not yet set through SetControlRef,
                // tears down every registration of this view before the error is traced.
                UnRegisterControlItem();
                DTGBarGraph.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical, nre.Message + nre.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Registers the status item with USERHANDLE_STATUS and applies the same numeric-decimal
        /// check as RegisterItemValue. It additionally requires GetObjectDataRest to succeed before
        /// the check is applied. On success the control's register status is set to true and S_OK
        /// is returned.
        /// </summary>
        private GeneralCodes RegisterItemStatus()
        {
            GeneralCodes ret = GeneralCodes.S_OK;
            GeneralCodes enmFktRetCode = GeneralCodes.S_OK;
            string strNameInfo = string.Empty;
            DataTypeId enmDataTypeInfo;
            int intBitSizeInfo;
            FormatId enmFormatInfo;
            string strDescriptionInfo;
            Flags enmFlagsInfo;
            double dblMinValInfo;
            double dblMaxValInfo;
            string lstrValue;
            string[] lstr;
            string strEnumerationName;
            int intObjHandle = 0;
            bool blnInvalid = false;

            ret = GeneralCodes.E_FAIL;

            try
            {
                if (objControl.CycleTimeValue > 0)
                {
                    blnInvalid = true;

                    // The status item uses the value item's CycleTimeValue; it has no cycle time
                    // of its own.
                    enmFktRetCode = objMyAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameStatus, true, intMyViewHandle, ref intMyItemStatusHandle, USERHANDLE_STATUS, objControl.CycleTimeValue);

                    enmFktRetCode = enmFktRetCode | objDDM.GetEntryHandleByName("OBJECT", objControl.ObjectNameStatus, out intObjHandle);
                    enmFktRetCode = enmFktRetCode | objDDM.GetObjectDataTypeInfo(intObjHandle, out strNameInfo, out enmDataTypeInfo, out intBitSizeInfo, out enmFormatInfo, out strDescriptionInfo);
                    // This return code also joins the combined code, so a failed rest-of-data
                    // lookup makes the check fail.
                    enmFktRetCode = enmFktRetCode | objDDM.GetObjectDataRest(intObjHandle, out enmFlagsInfo, out dblMinValInfo, out dblMaxValInfo, out strEnumerationName, out lstr, out lstrValue);
                    if (enmFktRetCode == GeneralCodes.S_OK)
                    {
                        blnInvalid = true;
                        switch (enmDataTypeInfo)
                        {
                            case DataTypeId.DataTypeID_Float:
                            case DataTypeId.DataTypeId_Double:
                            case DataTypeId.DataTypeId_Int:
                            case DataTypeId.DataTypeId_UInt:
                                {
                                    if (enmFormatInfo == FormatId.FormatID_Dec
                                        || enmFormatInfo == FormatId.FormatID_Dec)
                                    {

                                        blnInvalid = true;
                                        if (objControl.InvokeRequired)
                                        {
                                            IAsyncResult asyncResult;
                                            asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetRegisterStatus(objControl.UpdateRegisterStatus), new object[] { true });
                                            objControl.EndInvoke(asyncResult);
                                        }
                                        else
                                        {
                                            objControl.UpdateRegisterStatus(true);
                                        }

                                        ret = GeneralCodes.S_OK;
                                    }
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }
                    }
                }

                if (!blnInvalid)
                {
                    UnRegisterControlItem();
                }
                else
                {
                    Trace.WriteLine("ClsDTGBarGraph ObjectNameStatus is registered successfuly");
                }
                return ret;
            }
            catch (NullReferenceException nre)
            {
                // Same teardown and trace as in RegisterItemValue when a null reference occurs.
                UnRegisterControlItem();
                DTGBarGraph.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical, nre.Message + nre.StackTrace);

                return GeneralCodes.E_FAIL;
            }
        }


        /// <summary>
        /// Binds the unit to a live item named by ObjectNameUnit. When registration succeeds, the
        /// object must have enum or string format, otherwise the item is unregistered again; the
        /// format is kept in enmFormatId for NotifyChanged. When registration fails, the name
        /// itself is shown as fixed unit text and the attempt is unregistered. A cycleTime of 0
        /// does nothing.
        /// </summary>
        private GeneralCodes RegisterItemUnit(short cycleTime)
        {
            GeneralCodes ret = GeneralCodes.S_OK;
            GeneralCodes enmFktRetCode = GeneralCodes.S_OK;
            string strNameInfo = string.Empty;
            DataTypeId enmDataTypeInfo;
            int intBitSizeInfo;
            FormatId enmFormatInfo;
            string strDescriptionInfo;
            Flags enmFlagsInfo;
            double dblMinValInfo;
            double dblMaxValInfo;
            string lstrValue;
            string[] lstr;
            string strEnumerationName;
            int intObjHandle = 0;

            ret = GeneralCodes.E_FAIL;

            try
            {
                // Zero means unit tracking is off. RegisterProperties calls this only with a
                // positive CycleTimeValue.
                if (cycleTime != 0)
                {
                    // Unlike value and status, the unit takes its cycle time as a parameter;
                    // RegisterProperties passes CycleTimeValue.
                    enmFktRetCode = objMyAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameUnit, true, intMyViewHandle, ref intMyItemUnitHandle, USERHANDLE_UNIT, cycleTime);

                    if (enmFktRetCode == GeneralCodes.S_OK)
                    {
                        objDDM.GetEntryHandleByName("OBJECT", objControl.ObjectNameUnit, out intObjHandle);
                        enmFktRetCode = enmFktRetCode | objDDM.GetObjectDataTypeInfo(intObjHandle, out strNameInfo, out enmDataTypeInfo, out intBitSizeInfo, out enmFormatInfo, out strDescriptionInfo);
                        enmFktRetCode = enmFktRetCode | objDDM.GetObjectDataRest(intObjHandle, out enmFlagsInfo, out dblMinValInfo, out dblMaxValInfo, out strEnumerationName, out lstr, out lstrValue);
                        // Stored before the format check, so a rejected unit object still leaves
                        // its format in enmFormatId.
                        enmFormatId = enmFormatInfo;

                        // Example: a unit object with FormatID_String stays registered and its
                        // text is shown as received; FormatID_Enum makes NotifyChanged translate
                        // numbers into enumeration text; any other format is rejected.
                        if (enmFktRetCode == GeneralCodes.S_OK 
                            && (enmFormatInfo == FormatId.FormatID_Enum
                            || enmFormatInfo == FormatId.FormatID_String))
                        {
                            Trace.WriteLine("ClsDTGBarGraph ObjectNameUnit is registered successfuly");
                        }
                        else
                        {
                            // The item is registered but has neither enum nor string format, so it
                            // is released and E_FAIL returned.
                            UnRegisterItemUnit();
                            return ret;
                        }
                    }
                    else
                    {
                        // Registration failed, so ObjectNameUnit is taken as literal unit text: a
                        // configured name of "mm" appears on the control as the unit "mm".
                        if (objControl.InvokeRequired)
                        {
                            IAsyncResult asyncResult;
                            asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateUnit), new Object[] { objControl.ObjectNameUnit });
                            objControl.EndInvoke(asyncResult);
                        }
                        else
                        {
                            objControl.UpdateUnit(objControl.ObjectNameUnit);
                        }

                        UnRegisterItemUnit();

                        return ret;
                    }
                }
                return ret;
            }
            catch (NullReferenceException nre)
            {
                UnRegisterControlItem();
                DTGBarGraph.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical, nre.Message + nre.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Binds the range minimum, which can be either a live item or a numeric literal written in
        /// place of the object name. A registered item must pass CheckFormatLim, otherwise the
        /// control's minimum is cleared and the item unregistered. If registration fails, the name
        /// is parsed as an en-US number and shown in the display culture; a name that is neither an
        /// item nor a number clears the minimum. RegisterItemMax and the four limit methods follow
        /// the same steps for their own item and control property.
        /// </summary>
        private GeneralCodes RegisterItemMin(short cycleTime)
        {
            GeneralCodes ret = GeneralCodes.S_OK, enmFktRetCode = GeneralCodes.S_OK;

            ret = GeneralCodes.E_FAIL;

            try
            {
                if (cycleTime != 0)
                {
                    // Successful registration means ObjectNameMin names an item; a failed
                    // registration leads to the else branch, which tries the name as a numeric
                    // literal.
                    enmFktRetCode = objMyAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameMin, true, intMyViewHandle, ref intMyItemMinHandle, USERHANDLE_MIN, cycleTime);
                    if (enmFktRetCode == GeneralCodes.S_OK)
                    {
                        // A registered object whose type is not numeric, or whose format is not
                        // decimal, cannot serve as a bound, so the control shows an empty minimum
                        // instead.
                        if (!CheckFormatLim(objControl.ObjectNameMin))
                        {
                            if (objControl.InvokeRequired)
                            {
                                IAsyncResult asyncResult;
                                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateDevMinValue), new Object[] { string.Empty });
                                objControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objControl.UpdateDevMinValue(string.Empty);
                            }

                            UnRegisterItemMin();

                            return ret;
                        }
                        // Only this path and a successful literal parse return S_OK.
                        ret = GeneralCodes.S_OK;
                        Trace.WriteLine("ClsDTGBarGraph ObjectNameMin is registered successfuly");
                    }
                    else
                    {
                        // Example: a name of "1,000.5" parses with NumberStyles.Any and the en-US
                        // format to 1000.5. That value is then written in objCurrentCultureInfo,
                        // giving "1000,5" in a culture whose decimal separator is a comma.
                        if (double.TryParse(objControl.ObjectNameMin, System.Globalization.NumberStyles.Any, this.objEngCulture.NumberFormat, out dblResultInfo))
                        {
                            String lstrValue1 = dblResultInfo.ToString(objCurrentCultureInfo);
                            // The control is updated only when the formatted text differs from
                            // what it already shows, so an unchanged literal costs no UI call.
                            if (!lstrValue1.Equals(objControl.DevMinValue))
                            {
                                if (objControl.InvokeRequired)
                                {
                                    IAsyncResult asyncResult;
                                    asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateDevMinValue), new Object[] { lstrValue1 });
                                    objControl.EndInvoke(asyncResult);
                                }
                                else
                                {
                                    objControl.UpdateDevMinValue(lstrValue1);
                                }
                            }
                            ret = GeneralCodes.S_OK;
                        }
                        else
                        {
                            if (objControl.InvokeRequired)
                            {
                                IAsyncResult asyncResult;
                                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateDevMinValue), new Object[] { string.Empty });
                                objControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objControl.UpdateDevMinValue(string.Empty);
                            }

                            // The name is neither a registrable item nor a number, so the failed
                            // registration is released and E_FAIL returned.
                            UnRegisterItemMin();
                        }
                    }
                }
                return ret;
            }
            catch (NullReferenceException nre)
            {
                UnRegisterControlItem();
                DTGBarGraph.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical, nre.Message + nre.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Same steps as RegisterItemMin for the range maximum, using ObjectNameMax, USERHANDLE_MAX
        /// and the control's DevMaxValue.
        /// </summary>
        private GeneralCodes RegisterItemMax(short cycleTime)
        {
            GeneralCodes ret = GeneralCodes.S_OK, enmFktRetCode = GeneralCodes.S_OK;

            ret = GeneralCodes.E_FAIL;

            try
            {
                if (cycleTime != 0)
                {
                    enmFktRetCode = objMyAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameMax, true, intMyViewHandle, ref intMyItemMaxHandle, USERHANDLE_MAX, cycleTime);
                    if (enmFktRetCode == GeneralCodes.S_OK)
                    {
                        if (!CheckFormatLim(objControl.ObjectNameMax))
                        {
                            if (objControl.InvokeRequired)
                            {
                                IAsyncResult asyncResult;
                                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateDevMaxValue), new Object[] { string.Empty });
                                objControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objControl.UpdateDevMaxValue(string.Empty);
                            }

                            UnRegisterItemMax();

                            return ret;
                        }
                        ret = GeneralCodes.S_OK;
                        Trace.WriteLine("ClsDTGBarGraph ObjectNameMax is registered successfuly");
                    }
                    else
                    {
                        // NumberStyles.Any also accepts a leading sign, thousands separators and
                        // surrounding spaces, so a name of " -20 " yields -20.
                        if (double.TryParse(objControl.ObjectNameMax, System.Globalization.NumberStyles.Any, this.objEngCulture.NumberFormat, out dblResultInfo))
                        {
                            // The parsed value is reformatted rather than shown as typed, so the
                            // control receives text in the display culture.
                            String lstrValue1 = dblResultInfo.ToString(objCurrentCultureInfo);
                            if (!lstrValue1.Equals(objControl.DevMaxValue))
                            {
                                if (objControl.InvokeRequired)
                                {
                                    IAsyncResult asyncResult;
                                    asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateDevMaxValue), new Object[] { lstrValue1 });
                                    objControl.EndInvoke(asyncResult);
                                }
                                else
                                {
                                    objControl.UpdateDevMaxValue(lstrValue1);
                                }
                            }
                            ret = GeneralCodes.S_OK;
                        }
                        else
                        {
                            if (objControl.InvokeRequired)
                            {
                                IAsyncResult asyncResult;
                                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateDevMaxValue), new Object[] { string.Empty });
                                objControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objControl.UpdateDevMaxValue(string.Empty);
                            }

                            UnRegisterItemMax();
                        }
                    }
                }
                return ret;
            }
            catch (NullReferenceException nre)
            {
                UnRegisterControlItem();
                DTGBarGraph.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical, nre.Message + nre.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Same steps as RegisterItemMin for the lo limit: ObjectNameLoLim, USERHANDLE_LO and the
        /// control's LoValue.
        /// </summary>
        private GeneralCodes RegisterItemLoLim(short cycleTime)
        {
            GeneralCodes ret = GeneralCodes.S_OK, enmFktRetCode = GeneralCodes.S_OK;

            ret = GeneralCodes.E_FAIL;

            try
            {
                if (cycleTime != 0)
                {
                    // Registered with USERHANDLE_LO, which NotifyChanged maps back to the
                    // control's LoValue.
                    enmFktRetCode = objMyAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameLoLim, true, intMyViewHandle, ref intMyItemLoLimHandle, USERHANDLE_LO, cycleTime);
                    if (enmFktRetCode == GeneralCodes.S_OK)
                    {
                        if (!CheckFormatLim(objControl.ObjectNameLoLim))
                        {
                            if (objControl.InvokeRequired)
                            {
                                IAsyncResult asyncResult;
                                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateLoValue), new Object[] { string.Empty });
                                objControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objControl.UpdateLoValue(string.Empty);
                            }

                            UnRegisterItemLoLim();

                            return ret;
                        }
                        ret = GeneralCodes.S_OK;
                        Trace.WriteLine("ClsDTGBarGraph ObjectNameLoLim is registered successfuly");
                    }
                    else
                    {
                        if (double.TryParse(objControl.ObjectNameLoLim, System.Globalization.NumberStyles.Any, this.objEngCulture.NumberFormat, out dblResultInfo))
                        {
                            String lstrValue1 = dblResultInfo.ToString(objCurrentCultureInfo);
                            if (!lstrValue1.Equals(objControl.LoValue))
                            {
                                if (objControl.InvokeRequired)
                                {
                                    IAsyncResult asyncResult;
                                    asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateLoValue), new Object[] { lstrValue1 });
                                    objControl.EndInvoke(asyncResult);
                                }
                                else
                                {
                                    objControl.UpdateLoValue(lstrValue1);
                                }
                            }
                            ret = GeneralCodes.S_OK;
                        }
                        else
                        {
                            if (objControl.InvokeRequired)
                            {
                                IAsyncResult asyncResult;
                                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateLoValue), new Object[] { string.Empty });
                                objControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objControl.UpdateLoValue(string.Empty);
                            }

                            UnRegisterItemLoLim();
                        }
                    }
                }
                return ret;
            }
            catch (NullReferenceException nre)
            {
                UnRegisterControlItem();
                DTGBarGraph.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical, nre.Message + nre.StackTrace);
                return GeneralCodes.E_FAIL;
            }

        }

        /// <summary>
        /// Same registration, format check and literal parsing steps as RegisterItemMin, here for
        /// the lo-lo limit with ObjectNameLoLoLim and the control's LoLoValue.
        /// </summary>
        private GeneralCodes RegisterItemLoLoLim(short cycleTime)
        {
            GeneralCodes ret = GeneralCodes.S_OK, enmFktRetCode = GeneralCodes.S_OK;

            ret = GeneralCodes.E_FAIL;

            try
            {
                if (cycleTime != 0)
                {
                    // Registered with USERHANDLE_LOLO so later changes land in the control's
                    // LoLoValue.
                    enmFktRetCode = objMyAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameLoLoLim, true, intMyViewHandle, ref intMyItemLoLoLimHandle, USERHANDLE_LOLO, cycleTime);
                    if (enmFktRetCode == GeneralCodes.S_OK)
                    {
                        if (!CheckFormatLim(objControl.ObjectNameLoLoLim))
                        {
                            if (objControl.InvokeRequired)
                            {
                                IAsyncResult asyncResult;
                                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateLoLoValue), new Object[] { string.Empty });
                                objControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objControl.UpdateLoLoValue(string.Empty);
                            }

                            UnRegisterItemLoLoLim();

                            return ret;
                        }
                        ret = GeneralCodes.S_OK;
                        Trace.WriteLine("ClsDTGBarGraph ObjectNameLoLoLim is registered successfuly");
                    }
                    else
                    {
                        if (double.TryParse(objControl.ObjectNameLoLoLim, System.Globalization.NumberStyles.Any, this.objEngCulture.NumberFormat, out dblResultInfo))
                        {
                            String lstrValue1 = dblResultInfo.ToString(objCurrentCultureInfo);
                            if (!lstrValue1.Equals(objControl.LoLoValue))
                            {

                                if (objControl.InvokeRequired)
                                {
                                    IAsyncResult asyncResult;
                                    asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateLoLoValue), new Object[] { lstrValue1 });
                                    objControl.EndInvoke(asyncResult);
                                }
                                else
                                {
                                    objControl.UpdateLoLoValue(lstrValue1);
                                }
                            }
                        }
                        else
                        {
                            if (objControl.InvokeRequired)
                            {
                                IAsyncResult asyncResult;
                                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateLoLoValue), new Object[] { string.Empty });
                                objControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objControl.UpdateLoLoValue(string.Empty);
                            }

                            UnRegisterItemLoLoLim();
                        }
                    }
                }
                return ret;
            }
            catch (NullReferenceException nre)
            {
                UnRegisterControlItem();
                DTGBarGraph.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical, nre.Message + nre.StackTrace);
                return GeneralCodes.E_FAIL;
            }

        }

        /// <summary>
        /// Same steps as RegisterItemMin for the hi limit, using ObjectNameHiLim and the control's
        /// HiValue.
        /// </summary>
        private GeneralCodes RegisterItemHiLim(short cycleTime)
        {
            GeneralCodes ret = GeneralCodes.S_OK, enmFktRetCode = GeneralCodes.S_OK;

            ret = GeneralCodes.E_FAIL;

            try
            {
                if (cycleTime != 0)
                {
                    // Registered with USERHANDLE_HI, which NotifyChanged routes to the control's
                    // HiValue.
                    enmFktRetCode = objMyAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameHiLim, true, intMyViewHandle, ref intMyItemHiLimHandle, USERHANDLE_HI, cycleTime);
                    if (enmFktRetCode == GeneralCodes.S_OK)
                    {
                        if (!CheckFormatLim(objControl.ObjectNameHiLim))
                        {
                            if (objControl.InvokeRequired)
                            {
                                IAsyncResult asyncResult;
                                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateHiValue), new Object[] { string.Empty });
                                objControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objControl.UpdateHiValue(string.Empty);
                            }

                            UnRegisterItemHiLim();

                            return ret;
                        }
                        ret = GeneralCodes.S_OK;
                        Trace.WriteLine("ClsDTGBarGraph ObjectNameHiLim is registered successfuly");
                    }
                    else
                    {
                        if (double.TryParse(objControl.ObjectNameHiLim, System.Globalization.NumberStyles.Any, this.objEngCulture.NumberFormat, out dblResultInfo))
                        {
                            String lstrValue1 = dblResultInfo.ToString(objCurrentCultureInfo);
                            if (!lstrValue1.Equals(objControl.HiValue))
                            {
                                if (objControl.InvokeRequired)
                                {
                                    IAsyncResult asyncResult;
                                    asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateHiValue), new Object[] { lstrValue1 });
                                    objControl.EndInvoke(asyncResult);
                                }
                                else
                                {
                                    objControl.UpdateHiValue(lstrValue1);
                                }
                            }
                            ret = GeneralCodes.S_OK;
                        }
                        else
                        {
                            if (objControl.InvokeRequired)
                            {
                                IAsyncResult asyncResult;
                                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateHiValue), new Object[] { string.Empty });
                                objControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objControl.UpdateHiValue(string.Empty);
                            }

                            UnRegisterItemHiLim();
                        }
                    }
                }
                return ret;
            }
            catch (NullReferenceException nre)
            {
                UnRegisterControlItem();
                DTGBarGraph.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical, nre.Message + nre.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Same steps as RegisterItemMin for the hi-hi limit, using ObjectNameHiHiLim and the
        /// control's HiHiValue.
        /// </summary>
        private GeneralCodes RegisterItemHiHiLim(short cycleTime)
        {
            GeneralCodes ret = GeneralCodes.S_OK, enmFktRetCode = GeneralCodes.S_OK;

            ret = GeneralCodes.E_FAIL;

            try
            {
                if (cycleTime != 0)
                {
                    // Registered with USERHANDLE_HIHI, which NotifyChanged routes to the control's
                    // HiHiValue.
                    enmFktRetCode = objMyAppletRef.fncRegisterViewAtAppletItem(objControl.ObjectNameHiHiLim, true, intMyViewHandle, ref intMyItemHiHiLimHandle, USERHANDLE_HIHI, cycleTime);
                    if (enmFktRetCode == GeneralCodes.S_OK)
                    {
                        if (!CheckFormatLim(objControl.ObjectNameHiHiLim))
                        {
                            if (objControl.InvokeRequired)
                            {
                                IAsyncResult asyncResult;
                                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateHiHiValue), new Object[] { string.Empty });
                                objControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objControl.UpdateHiHiValue(string.Empty);
                            }

                            UnRegisterItemHiHiLim();

                            return ret;
                        }
                        ret = GeneralCodes.S_OK;
                        Trace.WriteLine("ClsDTGBarGraph ObjectNameHiHiLim is registered successfuly");
                    }
                    else
                    {
                        if (double.TryParse(objControl.ObjectNameHiHiLim, System.Globalization.NumberStyles.Any, this.objEngCulture.NumberFormat, out dblResultInfo))
                        {
                            String lstrValue1 = dblResultInfo.ToString(objCurrentCultureInfo);
                            if (!lstrValue1.Equals(objControl.HiHiValue))
                            {
                                if (objControl.InvokeRequired)
                                {
                                    IAsyncResult asyncResult;
                                    asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateHiHiValue), new Object[] { lstrValue1 });
                                    objControl.EndInvoke(asyncResult);
                                }
                                else
                                {
                                    objControl.UpdateHiHiValue(lstrValue1);
                                }
                            }
                            ret = GeneralCodes.S_OK;
                        }
                        else
                        {
                            if (objControl.InvokeRequired)
                            {
                                IAsyncResult asyncResult;
                                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateHiHiValue), new Object[] { string.Empty });
                                objControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objControl.UpdateHiHiValue(string.Empty);
                            }

                            UnRegisterItemHiHiLim();
                        }

                    }
                }
                return ret;
            }
            catch (NullReferenceException nre)
            {
                UnRegisterControlItem();
                // Unlike the other catch blocks, only the exception message is traced here,
                // without the stack trace.
                DTGBarGraph.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical, nre.Message);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Releases the value item and sets the control's register status to false, the counterpart
        /// of the true set in RegisterItemValue.
        /// </summary>
        private GeneralCodes UnRegisterItemValue()
        {
            GeneralCodes ret = GeneralCodes.S_OK;

            // The trailing true matches the flag used when the value item was registered.
            ret = (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyItemValueHandle, true);

            if (objControl.InvokeRequired)
            {
                IAsyncResult asyncResult;
                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetRegisterStatus(objControl.UpdateRegisterStatus), new object[] { false });
                objControl.EndInvoke(asyncResult);
            }
            else
            {
                objControl.UpdateRegisterStatus(false);
            }

            return ret;
        }

        /// <summary>
        /// Releases the status item. Like UnRegisterItemValue, it also sets the control's register
        /// status to false, so either call marks the control as unregistered.
        /// </summary>
        private GeneralCodes UnRegisterItemStatus()
        {
            GeneralCodes ret = GeneralCodes.S_OK;

            ret = (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyItemStatusHandle, true);

            if (objControl.InvokeRequired)
            {
                IAsyncResult asyncResult;
                asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetRegisterStatus(objControl.UpdateRegisterStatus), new object[] { false });
                objControl.EndInvoke(asyncResult);
            }
            else
            {
                objControl.UpdateRegisterStatus(false);
            }

            return ret;
        }

        /// <summary>
        /// Releases the unit item only; the control's unit text is left as it is.
        /// </summary>
        private GeneralCodes UnRegisterItemUnit()
        {
            GeneralCodes ret = GeneralCodes.S_OK;

            ret = (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyItemUnitHandle, true);

            return ret;
        }

        /// <summary>
        /// The range and limit release methods only unregister their handle and leave the control's
        /// shown values untouched. The true flag matches the one used when these items were
        /// registered.
        /// </summary>
        private GeneralCodes UnRegisterItemMin()
        {
            GeneralCodes ret = GeneralCodes.S_OK;

            ret = (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyItemMinHandle, true);

            return ret;
        }

        private GeneralCodes UnRegisterItemMax()
        {
            GeneralCodes ret = GeneralCodes.S_OK;

            ret = (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyItemMaxHandle, true);

            return ret;
        }

        private GeneralCodes UnRegisterItemLoLim()
        {
            GeneralCodes ret = GeneralCodes.S_OK;

            ret = (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyItemLoLimHandle, true);

            return ret;
        }

        private GeneralCodes UnRegisterItemLoLoLim()
        {
            GeneralCodes ret = GeneralCodes.S_OK;

            ret = (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyItemLoLoLimHandle, true);

            return ret;
        }

        private GeneralCodes UnRegisterItemHiLim()
        {
            GeneralCodes ret = GeneralCodes.S_OK;

            ret = (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyItemHiLimHandle, true);

            return ret;
        }

        private GeneralCodes UnRegisterItemHiHiLim()
        {
            GeneralCodes ret = GeneralCodes.S_OK;

            ret = (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyItemHiHiLimHandle, true);

            return ret;
        }

        /// <summary>
        /// check, if the data type and format of the object allow using its value as a limit
        /// </summary>
        private bool CheckFormatLim(string sObjectName)
        {
            // var defintion                        
            bool ret = false;
            // Returns true only for a float, double, int or uint object with decimal format; a
            // failed lookup or any other type or format returns false.
            GeneralCodes gRetValue = GeneralCodes.S_OK;
            string strNameInfo = string.Empty;
            DataTypeId enmDataTypeInfo;
            int intBitSizeInfo;
            FormatId enmFormatInfo;
            string strDescriptionInfo;
            int intObjHandle = 0;

            try
            {
                // get the format of the Label Object
                gRetValue = objDDM.GetEntryHandleByName("OBJECT", sObjectName, out intObjHandle);
                // Both return codes are OR-ed, so the type is examined only when the combined code
                // equals S_OK.
                gRetValue = gRetValue | objDDM.GetObjectDataTypeInfo(intObjHandle, out strNameInfo, out enmDataTypeInfo, out intBitSizeInfo, out enmFormatInfo, out strDescriptionInfo);
                if (gRetValue == GeneralCodes.S_OK)
                {
                    switch (enmDataTypeInfo)
                    {
                        case DataTypeId.DataTypeID_Float:
                        case DataTypeId.DataTypeId_Double:
                        case DataTypeId.DataTypeId_Int:
                        case DataTypeId.DataTypeId_UInt:
                            {
                                if ((enmFormatInfo == FormatId.FormatID_Dec
                                    || enmFormatInfo == FormatId.FormatID_Dec))
                                {
                                    ret = true;
                                }
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }

                return ret;
            }
            catch (NullReferenceException nre)
            {
                // A null reference here tears down the whole view, not just the limit being
                // checked, and the caller then sees false.
                UnRegisterControlItem();
                DTGBarGraph.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical, nre.Message + nre.StackTrace);
                return false;
            }
        }

        #region Language Support CountryCode

        /// <summary>
        /// Reads the platform CountryCode item as an LCID and rebuilds the display culture from it,
        /// giving the control its own CultureInfo when one is attached. If the handle lookup or the
        /// read fails, the earlier culture stays in place (en-US unless changed before) and the
        /// failing code is returned.
        /// </summary>
        private GeneralCodes RegisterForCultureInfo()
        {
            GeneralCodes ret = GeneralCodes.E_FAIL;
            // The CountryCode value is read once, here; nothing else in this class reads it again.
            ret = objMyAppletRef.GetItemHandle("&&private&&CountryCode", out intPrivCountryCodeHdl);
            if (ret == GeneralCodes.S_OK)
            {
                ret = objMyAppletRef.GetUIntValue(intPrivCountryCodeHdl, ref intCountryCode);

                if (ret == GeneralCodes.S_OK)
                {
                    objCurrentCultureInfo = new CultureInfo(intCountryCode);
                    // objControl is still null if SetControlRef has not been called, and then only
                    // this class's culture changes.
                    if (objControl != null)
                    {
                        objControl.objCurrentCulInfo = new CultureInfo(intCountryCode);
                    }
                }
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// Stores the manager and registers this view with it. This must come before
        /// SetAppletItemManagRef, which takes objDDM from the stored manager.
        /// </summary>
        internal GeneralCodes RegisterControlItem(IAppletItemManager clsAppletItemManager)
        {
            GeneralCodes ret = GeneralCodes.S_OK;

            objMyAppletRef = clsAppletItemManager;

            // fncRegisterView receives this object as the IView to notify.
            ret = objMyAppletRef.fncRegisterView(this);

            return ret;
        }

        /// <summary>
        /// Releases every item this view may hold. Property items go first, then value and status
        /// (which also mark the control unregistered), then the connect item, and finally the view
        /// itself. The codes of the individual calls are not checked and S_OK is reported. Every
        /// catch block and the failed value and status checks call this, so it can run for items
        /// that were never registered.
        /// </summary>
        internal GeneralCodes UnRegisterControlItem()
        {
            GeneralCodes ret = GeneralCodes.S_OK;

            UnRegisterItemUnit();
            UnRegisterItemMin();
            UnRegisterItemMax();
            UnRegisterItemLoLim();
            UnRegisterItemLoLoLim();
            UnRegisterItemHiLim();
            UnRegisterItemHiHiLim();

            UnRegisterItemValue();
            UnRegisterItemStatus();

            // The connect item was registered with the flag false, and the same flag is passed
            // back here.
            objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyConnectHandle, false);

            objMyAppletRef.fncUnRegisterView(this);

            return ret;
        }

        /// <summary>
        /// Check Connect platform status, and set status of limits, unit, min and max
        /// </summary>
        private GeneralCodes RegisterProperties()
        {
            // Edge-triggered by blnConnectStatus. Connect state 2 registers the range, unit and
            // limit items once, when the flag was false. State 0 unregisters them once, when the
            // flag was true. Any other state, or a failed read, changes nothing, so repeated
            // notifications with the same state never register twice.
            if (objControl.CycleTimeValue > 0)
            {
                int intConnectState = 0;
                // Reads the connect item's current state; if the read fails, nothing is changed
                // and the read's code is returned.
                GeneralCodes ret = objMyAppletRef.GetUIntValue(intMyConnectHandle, ref intConnectState);
                if (ret == GeneralCodes.S_OK)
                {
                    if (intConnectState == 2)
                    {
                        if (!blnConnectStatus)
                        {
                            blnConnectStatus = true;
                            // Each call's result overwrites ret, so the value returned is that of
                            // RegisterItemMin, the last call.
                            ret = RegisterItemMax(objControl.CycleTimeValue);
                            ret = RegisterItemUnit(objControl.CycleTimeValue);
                            ret = RegisterItemLoLim(objControl.CycleTimeValue);
                            ret = RegisterItemLoLoLim(objControl.CycleTimeValue);
                            ret = RegisterItemHiLim(objControl.CycleTimeValue);
                            ret = RegisterItemHiHiLim(objControl.CycleTimeValue);
                            ret = RegisterItemMin(objControl.CycleTimeValue);
                        }
                    }
                    else if (intConnectState == 0)
                    {
                        if (blnConnectStatus)
                        {
                            // The flag is cleared before unregistering, so the next state-2
                            // notification registers everything again.
                            blnConnectStatus = false;
                            ret = UnRegisterItemUnit();
                            ret = UnRegisterItemMin();
                            ret = UnRegisterItemMax();
                            ret = UnRegisterItemLoLim();
                            ret = UnRegisterItemLoLoLim();
                            ret = UnRegisterItemHiLim();
                            ret = UnRegisterItemHiHiLim();

                        }
                    }
                }
                return ret;
            }
            // Without a positive cycle time there is nothing to manage, and S_OK is returned
            // without reading the connect state.
            return GeneralCodes.S_OK;
        }


        #endregion

        #region Properties

        /// <summary>
        /// Write-only. It must be set before the view is registered, since the registration and
        /// notification code dereferences objControl.
        /// </summary>
        internal DTGBarGraph SetControlRef
        {
            set { objControl = value; }
        }

        #endregion

        #region Implementation of the DTGM500Lib::IView

        /// <summary>
        /// Destroy, Hide and Show have no work to do here and report success.
        /// </summary>
        ViewResult IView.Destroy()
        {
            return (ViewResult.S_OK);
        }

        ViewResult IView.Hide()
        {
            return (ViewResult.S_OK);
        }

        /// <summary>
        /// Entry point for item changes. A change on the connect item re-runs RegisterProperties.
        /// Other changes are handled only for shadow values, and lUserlong, the user handle given
        /// at registration, selects the item. Each case reads the item as text, skips a failed
        /// read, turns the text into display form and updates the control only if it differs. S_OK
        /// is returned unless a null reference occurs, even when a read failed.
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            GeneralCodes ret = GeneralCodes.S_OK;
            string strVal = string.Empty;
            string strValueName = string.Empty;
            DataTypeId enmDataTypeInfo;
            int intBitSizeInfo;
            FormatId enmFormatInfo;
            string strDescriptionInfo;
            string strObjValueEnum;
            int intEnumHandleInfo;
            int intNameHandleInfo;
            Dictionary<int, string> dicCalValue = null;

            try
            {
                // The connect item is matched by its item handle; it was registered with user
                // handle 0, which no case below handles.
                if (lAppletItemHandle == intMyConnectHandle)
                {
                    RegisterProperties();
                }
                else if (bShadowValue)
                {
                    // Non-shadow notifications for data items fall through without any action.
                    switch (lUserlong)
                    {
                        // value
                        case USERHANDLE_VALUE:
                            {
                                // strVal is replaced by "-/-" when it is not a number or is NaN.
                                // The text sent to the display is strVal.
                                ret = objMyAppletRef.fncGetAsString(intMyItemValueHandle, ref strVal, true);
                                // This TryParse uses the current thread culture, unlike the limit
                                // literals. Valid text is passed on exactly as read, not
                                // reformatted; text such as "abc", or text that parses to NaN,
                                // becomes "-/-".
                                double value =0;
                                if (!double.TryParse(strVal, out value))
                                {
                                    strVal = "-/-";
                                }
                                if (double.IsNaN(value))
                                {
                                    strVal = "-/-";
                                }

                                // The read result is checked only after the text has been
                                // substituted; on a failed read nothing is sent.
                                if (ret != GeneralCodes.S_OK)
                                {
                                    break;
                                }
                                var lstrTextValue = strVal;
                                // Compared against the control's current Value, so an identical
                                // value skips the round trip to the UI thread.
                                if (!lstrTextValue.Equals(objControl.Value))
                                {
                                    if (objControl.InvokeRequired)
                                    {
                                        IAsyncResult asyncResult;
                                        asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateValue), new Object[] { lstrTextValue });
                                        objControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objControl.UpdateValue(lstrTextValue);
                                    }
                                } 
                                break;
                            }

                        // status
                        case USERHANDLE_STATUS:
                            {
       
                                // Status text is passed on exactly as read, with no conversion.
                                ret = objMyAppletRef.fncGetAsString(intMyItemStatusHandle, ref strVal, true);

                                if (ret != GeneralCodes.S_OK)
                                {
                                    break;
                                }

                                if (!strVal.Equals(objControl.Status))
                                {
                                    if (objControl.InvokeRequired)
                                    {
                                        IAsyncResult asyncResult;
                                        asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateStatus), new Object[] { strVal });
                                        objControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objControl.UpdateStatus(strVal);
                                    }
                                }
                                break;
                            }

                        // unit
                        case USERHANDLE_UNIT:
                            {
                                ret = objMyAppletRef.fncGetAsString(intMyItemUnitHandle, ref strVal, true);
                                if (ret != GeneralCodes.S_OK)
                                {
                                    break;
                                }
                                // enmFormatId comes from RegisterItemUnit; for enum units the
                                // number read is replaced by its enumeration text.
                                if (enmFormatId == FormatId.FormatID_Enum)
                                {
                                    // get the format of the CalVariable Object
                                    ret = objDDM.GetEntryHandleByName("OBJECT", objControl.ObjectNameUnit, out intNameHandleInfo);
                                    // The object's description holds the enumeration name that the
                                    // ENUMERATION lookup below uses.
                                    ret = ret | objDDM.GetObjectDataTypeInfo(intNameHandleInfo, out strValueName, out enmDataTypeInfo, out intBitSizeInfo, out enmFormatInfo, out strDescriptionInfo);
                                    ret = ret | objDDM.GetEntryHandleByName("ENUMERATION", strDescriptionInfo, out intEnumHandleInfo);
                                    strObjValueEnum = objControl.ObjectNameUnit;
                                    // dicCalValue maps enumeration numbers to their texts; if any
                                    // lookup failed, the case stops and the unit shown is left
                                    // unchanged.
                                    ret = ret | objDDM.GetEnumerationData(intEnumHandleInfo, out strObjValueEnum, out dicCalValue);
                                    if (ret != GeneralCodes.S_OK)
                                    {
                                        break;
                                    }
                                    int intEnum = 0;
                                    // Example: the text "3" maps to dicCalValue[3] if that key
                                    // exists. Text that is not an integer looks up key 0, and a
                                    // number missing from the dictionary leaves the raw text
                                    // shown.
                                    int.TryParse(strVal, NumberStyles.Any, objCurrentCultureInfo, out intEnum);
                                    if (dicCalValue.ContainsKey(intEnum))
                                    {
                                        strVal = dicCalValue[intEnum];
                                    }
                                    if (!strVal.Equals(objControl.Unit))
                                    {
                                        if (objControl.InvokeRequired)
                                        {
                                            IAsyncResult asyncResult;
                                            asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateUnit), new Object[] { strVal });
                                            objControl.EndInvoke(asyncResult);
                                        }
                                        else
                                        {
                                            objControl.UpdateUnit(strVal);
                                        }
                                    }
                                }
                                else
                                {
                                    // String units have trailing NUL characters trimmed before
                                    // they are shown.
                                    if (!strVal.Equals(objControl.Unit))
                                    {
                                        if (objControl.InvokeRequired)
                                        {
                                            IAsyncResult asyncResult;
                                            asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateUnit), new Object[] { strVal.TrimEnd('\0') });
                                            objControl.EndInvoke(asyncResult);
                                        }
                                        else
                                        {
                                            objControl.UpdateUnit(strVal.TrimEnd('\0'));
                                        }
                                    }
                                }
                                break;
                            }
                        // min        
                        case USERHANDLE_MIN:
                            {
                                // The minimum, maximum and four limit cases share one pattern:
                                // read as text, convert with the display culture, update the
                                // matching control property only on change.
                                ret = objMyAppletRef.fncGetAsString(intMyItemMinHandle, ref strVal, true);
                                if (ret != GeneralCodes.S_OK)
                                {
                                    break;
                                }

                                // Conversion through DTGHelper uses objCurrentCultureInfo, so the
                                // comparison works on the same text that is sent to the control.
                                String lstrValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strVal, 0);

                                // check, if the value has changed
                                if (!(lstrValue.Equals(objControl.DevMinValue)))
                                {
                                    if (objControl.InvokeRequired)
                                    {
                                        IAsyncResult asyncResult;
                                        asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateDevMinValue), new Object[] { lstrValue });
                                        objControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objControl.UpdateDevMinValue(lstrValue);
                                    }
                                }
                                break;
                            }

                        // max        
                        case USERHANDLE_MAX:
                            {
                                // The maximum follows the same read, convert and compare steps as
                                // the minimum, against DevMaxValue.
                                ret = objMyAppletRef.fncGetAsString(intMyItemMaxHandle, ref strVal, true);
                                if (ret != GeneralCodes.S_OK)
                                {
                                    break;
                                }

                                String lstrValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strVal, 0);

                                // check, if the value has changed
                                if (!(lstrValue.Equals(objControl.DevMaxValue)))
                                {
                                    if (objControl.InvokeRequired)
                                    {
                                        IAsyncResult asyncResult;
                                        asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateDevMaxValue), new Object[] { lstrValue });
                                        objControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objControl.UpdateDevMaxValue(lstrValue);
                                    }
                                }
                                break;
                            }

                        // loLo        
                        case USERHANDLE_LOLO:
                            {
                                ret = objMyAppletRef.fncGetAsString(intMyItemLoLoLimHandle, ref strVal, true);
                                if (ret != GeneralCodes.S_OK)
                                {
                                    break;
                                }

                                String lstrValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strVal, 0);

                                // check, if the value has changed
                                if (!(lstrValue.Equals(objControl.LoLoValue)))
                                {
                                    if (objControl.InvokeRequired)
                                    {
                                        IAsyncResult asyncResult;
                                        asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateLoLoValue), new Object[] { lstrValue });
                                        objControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objControl.UpdateLoLoValue(lstrValue);
                                    }
                                }
                                break;
                            }

                        // lo        
                        case USERHANDLE_LO:
                            {
                                ret = objMyAppletRef.fncGetAsString(intMyItemLoLimHandle, ref strVal, true);
                                if (ret != GeneralCodes.S_OK)
                                {
                                    break;
                                }

                                String lstrValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strVal, 0);

                                // check, if the value has changed
                                if (!(lstrValue.Equals(objControl.LoValue)))
                                {
                                    if (objControl.InvokeRequired)
                                    {
                                        IAsyncResult asyncResult;
                                        asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateLoValue), new Object[] { lstrValue });
                                        objControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objControl.UpdateLoValue(lstrValue);
                                    }
                                }
                                break;
                            }

                        // hi        
                        case USERHANDLE_HI:
                            {
                                ret = objMyAppletRef.fncGetAsString(intMyItemHiLimHandle, ref strVal, true);
                                if (ret != GeneralCodes.S_OK)
                                {
                                    break;
                                }

                                String lstrValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strVal, 0);

                                // check, if the value has changed
                                if (!(lstrValue.Equals(objControl.HiValue)))
                                {
                                    if (objControl.InvokeRequired)
                                    {
                                        IAsyncResult asyncResult;
                                        asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateHiValue), new Object[] { lstrValue });
                                        objControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objControl.UpdateHiValue(lstrValue);
                                    }
                                }
                                break;
                            }

                        // hiHi        
                        case USERHANDLE_HIHI:
                            {
                                ret = objMyAppletRef.fncGetAsString(intMyItemHiHiLimHandle, ref strVal, true);
                                // Written as a positive check instead of an early break; the
                                // effect is the same as in the other cases.
                                if (ret == GeneralCodes.S_OK)
                                {
                                    String lstrValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strVal, 0);

                                    // check, if the value has changed
                                    if (!(lstrValue.Equals(objControl.HiHiValue)))
                                    {
                                        if (objControl.InvokeRequired)
                                        {
                                            IAsyncResult asyncResult;
                                            asyncResult = objControl.BeginInvoke(new DTGBarGraph.SetBargraphValue(objControl.UpdateHiHiValue), new Object[] { lstrValue });
                                            objControl.EndInvoke(asyncResult);
                                        }
                                        else
                                        {
                                            objControl.UpdateHiHiValue(lstrValue);
                                        }
                                    }
                                }
                                break;
                            }

                        // Unknown user handles are ignored.
                        default:
                            break;
                    }

                }
                return (ViewResult.S_OK);
            }
            catch (NullReferenceException nre)
            {
                // Any null reference during a notification unregisters the whole view and reports
                // E_FAIL to the manager.
                UnRegisterControlItem();
                DTGBarGraph.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical, nre.Message + nre.StackTrace);
                return (ViewResult.E_FAIL);
            }
        }

        /// <summary>
        /// Receives the view handle that every later registration and unregistration call uses.
        /// objDDM is taken from objMyAppletRef, which RegisterControlItem sets, so that call must
        /// come first. The culture is loaded before the value and status items because
        /// RegisterItemValue can trigger RegisterProperties, whose literal limits are formatted in
        /// objCurrentCultureInfo. A failed culture read is only traced, and S_OK is reported
        /// whatever the registration results are.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            ViewResult ret = ViewResult.E_FAIL;

            objDDM = objMyAppletRef.DDManagInst;
            // intMyViewHandle must be set before any registration below, since every item is
            // registered against it.
            intMyViewHandle = lViewHandle;

            ret = (ViewResult)RegisterForCultureInfo();
            if(ret != ViewResult.S_OK)
            {
                Trace.WriteLine ("RegisterForCultureInfo failed");
            }

            // Value is registered before status; RegisterItemValue also registers the connect item
            // and may register the range and limit items.
            RegisterItemValue();
            RegisterItemStatus();

            return (ViewResult.S_OK);
        }

        ViewResult IView.Show()
        {
            return (ViewResult.S_OK);
        }

        #endregion
    }
}
