/*
 * Keeps one digital display control in step with server items through an applet item manager: its
 * value, status, unit and four limit texts. Setup runs in a fixed order. RegisterControlItem
 * stores the manager and registers this view. The SetAppletItemManagRef callback then loads the
 * country culture and registers the value, status and a private connect item. RegisterProperties
 * adds or drops the unit and limit items as the connect item changes. NotifyChanged picks its
 * target by user handle and pushes text to the control, marshalled onto the control's UI thread
 * with BeginInvoke and a blocking EndInvoke.
 */
#region Using Directives


using System;
using System.Collections.Generic;
using System.Resources;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Globalization;
using System.Data;

using DTGDebugger;

#endregion Using Directives

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// This Class provides the digital version of the control.
    /// This class is responsible for Registration and
    /// getting the response from server of all the
    /// items using DDManager .NET.
    /// </summary>
    sealed internal class ClsDTGDigital : IView        
    {
        #region Varible declaration

		/// <summary>User handles for registration callback</summary>
		private const int USERHANDLE_VALUE = 10;
		/// <summary>
		/// Each registration passes one of these as its user handle, and NotifyChanged gets it back
		/// as lUserlong to choose its switch branch, so the values must stay distinct. The connect
		/// item is registered with 0 and is recognised by its item handle instead.
		/// </summary>
		private const int USERHANDLE_STATUS = 11;
		private const int USERHANDLE_UNIT = 12;
		private const int USERHANDLE_MIN = 13;
		private const int USERHANDLE_MAX = 14;
		private const int USERHANDLE_LOLO = 15;
		private const int USERHANDLE_LO = 16;
		private const int USERHANDLE_HI = 17;
		private const int USERHANDLE_HIHI = 18;

        /// <summary>
        /// Tag passed to the debugger trace in every catch block of this class.
        /// </summary>
        private const string CLASS_NAME = "ClsDTGDigital";
                
        /// <summary>
        /// Taken from the manager's DDManagInst in SetAppletItemManagRef. All object, type, format
        /// and enumeration lookups go through it, so none of them can run before that callback.
        /// </summary>
        private IDDManager objDDM;
        /// <summary>
        /// True while the unit and limit items are registered because the connect item read 2. It
        /// keeps RegisterProperties from registering or unregistering that set a second time when
        /// the same connection value is reported again.
        /// </summary>
        private bool blnConnectStatus = false;
        /// <summary>
        /// View handle given by SetAppletItemManagRef and passed to every item registration and
        /// unregistration of this view.
        /// </summary>
        private int intMyViewHandle;
        /// <summary>
        /// The item handle fields are filled through ref by the registration calls and passed back
        /// when unregistering. NotifyChanged reads them to fetch the current text of each item.
        /// </summary>
        private int intMyItemValueHandle;
        private int intMyItemStatusHandle;
        /// <summary>
        /// Handle of the private connect item. NotifyChanged compares every incoming item handle
        /// with it before it looks at user handles.
        /// </summary>
        private int intMyConnectHandle;
        private int intMyItemUnitHandle;
        private int intMyItemMinHandle;
        private int intMyItemMaxHandle;
        private int intMyItemLoLimHandle;
        private int intMyItemLoLoLimHandle;
        private int intMyItemHiLimHandle;
        private int intMyItemHiHiLimHandle;
        /// <summary>
        /// Control being driven, set through SetControlRef. Nearly every method reads its object
        /// names and cycle time or calls its update methods, so a null here ends in the
        /// NullReferenceException handlers.
        /// </summary>
        private DTGDigital objMyControl;
        
		/// <summary>
		/// Set by RegisterControlItem. SetAppletItemManagRef takes the DDM instance from this field
		/// rather than from its own parameter, so RegisterControlItem must have run first.
		/// </summary>
		internal IAppletItemManager objMyAppletRef;
        /// <summary>
        /// Scratch output of the TryParse calls in the limit registrations. It is shared by all of
        /// them, so its value only means something right after the parse that wrote it.
        /// </summary>
        private double dblResultInfo = 0;
        /// <summary>
        /// Item handle of the private country code item, found and read in RegisterForCultureInfo.
        /// </summary>
        internal int intPrivCountryCodeHdl;
        /// <summary>
        /// Format of the unit item, written by RegisterItemUnit and read by the unit branch of
        /// NotifyChanged to decide whether the raw text is an enumeration index. Local variables of
        /// the same name in other methods hide this field and never write it.
        /// </summary>
        private FormatId enmFormatId;

        /// <summary>
        /// Country code handed to CultureInfo. It starts at 1033 and is overwritten when
        /// RegisterForCultureInfo reads the server value.
        /// </summary>
        internal int intCountryCode = 1033;
        /// <summary>
        /// Fixed culture used only to parse limit names that turn out to be constant numbers, so
        /// such constants parse the same way whatever culture the server reports.
        /// </summary>
        private System.Globalization.CultureInfo objEngCulture = new System.Globalization.CultureInfo(1033);
        /// <summary>
        /// Culture used to parse incoming values and to format shown numbers.
        /// RegisterForCultureInfo replaces it, and it stays at 1033 if that lookup fails.
        /// </summary>
        internal System.Globalization.CultureInfo objCurrentCulInfo = new System.Globalization.CultureInfo(1033);
        /// <summary>
        /// Set to true by RegisterItemValue when the value item is float or double. Nothing in this
        /// class sets it back to false.
        /// </summary>
        internal bool IsNonIntegerValue = false;

        #endregion Varible declaration

        #region Constructor

        /// <summary>
        /// This is Constructor of Input or Output classes.
        /// This does the initialization of the classes.
        /// </summary>
        public ClsDTGDigital()
        {
        }
        #endregion Constructor

        #region Register / UnRegister User Interface
        /// <summary>
        /// This performs the registration of the control and retrives
        /// the value if Item is registered successfully.
        /// </summary>        
        internal GeneralCodes RegisterControlItem(IAppletItemManager clsAppletItemManager)
        {
            // Stored before the view is registered, because SetAppletItemManagRef reads this field
            // and fails with a null reference if it is still unset.
            objMyAppletRef = clsAppletItemManager;
            // The manager's code is passed back unchanged. No items are registered here; that
            // happens in SetAppletItemManagRef.
            GeneralCodes generalCodesStatus = objMyAppletRef.fncRegisterView(this);

            return generalCodesStatus;
        }
        /// <summary>
        /// Performs Unregistering of Items from server.
        /// </summary>
        internal GeneralCodes UnRegisterControlItem()
        {
            // Releases the unit and limit items first, then value and status, then the connect
            // item, and finally the view itself. A null manager or control at any step skips the
            // remaining steps and returns the failure code.
            try
            {
                UnRegisterItemUnit();
                UnRegisterItemMin();
                UnRegisterItemMax();
                UnRegisterItemLoLim();
                UnRegisterItemLoLoLim();
                UnRegisterItemHiLim();
                UnRegisterItemHiHiLim();

                // These two also set the control's register status to false, one before and one
                // after its release call.
                UnRegisterItemValue();
                UnRegisterItemStatus();

                
                // The connect item is released with false as the last argument, while every other
                // item is released with true.
                objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle,
                                        intMyConnectHandle, false);
                // The view is removed only after all of its items have been released.
                objMyAppletRef.fncUnRegisterView(this);

                return GeneralCodes.S_OK;
            }
            catch (NullReferenceException nullExp)
            {
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                // The same fixed failure code is returned by every catch block in this class that
                // returns GeneralCodes.
                return unchecked((GeneralCodes)((Int32)(0x80004005)));
            }
        }

        /// <summary>
        /// This performs the registration of the Properties to the server.
        /// </summary>      
        private GeneralCodes RegisterProperties()
        {
            GeneralCodes generalCodesStatus;
            int ConnectionStatus = 0;

            // Nothing happens when the control's cycle time is zero or negative, and the method
            // then reports S_OK.
            if (objMyControl.CycleTimeValue > 0)
            {
                // Reads the connect item as an unsigned number. If that read fails, the method
                // returns S_OK and leaves the registration state as it was.
                generalCodesStatus = objMyAppletRef.GetUIntValue(intMyConnectHandle, ref ConnectionStatus);
                if (generalCodesStatus != GeneralCodes.S_OK)
                {
                    return GeneralCodes.S_OK;
                }
                else
                {
                    // A value of 2 registers the whole unit and limit set once, and 0 unregisters
                    // it once. Any other value changes nothing, and blnConnectStatus makes
                    // repeated reports of the same value do nothing.
                    if (ConnectionStatus == 2)
                    {
                        if (!blnConnectStatus)
                        {
                            // The flag is set before the calls run, so the set counts as
                            // registered even if some of the registrations below fail.
                            blnConnectStatus = true;
                            // Each call overwrites the status, so the code returned for this
                            // branch is that of RegisterItemMin, the last call. Each call passes
                            // the control's cycle time, which is positive here.
                            generalCodesStatus = RegisterItemUnit(objMyControl.CycleTimeValue);
                            generalCodesStatus = RegisterItemMax(objMyControl.CycleTimeValue);
                            generalCodesStatus = RegisterItemLoLim(objMyControl.CycleTimeValue);
                            generalCodesStatus = RegisterItemLoLoLim(objMyControl.CycleTimeValue);
                            generalCodesStatus = RegisterItemHiLim(objMyControl.CycleTimeValue);
                            generalCodesStatus = RegisterItemHiHiLim(objMyControl.CycleTimeValue);
                            generalCodesStatus = RegisterItemMin(objMyControl.CycleTimeValue);
                        }
                    }
                    else if (ConnectionStatus == 0)//for connection=0 unregister other items
                    {
                        if (blnConnectStatus)
                        {
                            // In this branch the returned code is that of UnRegisterItemHiHiLim,
                            // the last call.
                            blnConnectStatus = false;
                            generalCodesStatus = UnRegisterItemUnit();
                            generalCodesStatus = UnRegisterItemMin();
                            generalCodesStatus = UnRegisterItemMax();
                            generalCodesStatus = UnRegisterItemLoLim();
                            generalCodesStatus = UnRegisterItemLoLoLim();
                            generalCodesStatus = UnRegisterItemHiLim();
                            generalCodesStatus = UnRegisterItemHiHiLim();
                        }
                    }
                    // When the connection value is neither 0 nor 2, this returns the S_OK from the
                    // connect read.
                    return generalCodesStatus;

                }
            }
            else
            {
                return GeneralCodes.S_OK;
            }
        }
        /// <summary>
        /// This performs the registration of the Item i.e VALUE to the server.
        /// </summary>
        private GeneralCodes RegisterItemValue()
        {
            // Registers the value and connect items and checks that the value is a number with
            // decimal format. Only in that case does it pass the control the format name and the
            // registered state, and return S_OK. Otherwise it returns the failure code set below.
            GeneralCodes generalCodesStatus = GeneralCodes.S_OK;
            GeneralCodes objReturnCode = GeneralCodes.S_OK;
            string sDataTypeName = string.Empty;
            DataTypeId enmDataType = 0;
            int lObjectTypeHandle = 0;
            // Local variable that hides the field of the same name, so the value item's format is
            // never stored in the field.
            FormatId enmFormatId = 0;
            string enumDataTypeName = string.Empty;
            int lObjectHandle = 0;
            bool blnvalueRegistered = false;

            // Starts as the failure code and becomes S_OK only in the numeric decimal case.
            generalCodesStatus = unchecked((GeneralCodes)((Int32)(0x80004005)));

            try
            {
                // With a cycle time of zero or less, nothing is registered and the whole view is
                // unregistered below.
                if (objMyControl.CycleTimeValue > 0)
                {
                    // Set as soon as registration is attempted, so the UnRegisterControlItem call
                    // below runs only when the cycle time is not positive, and not when a later
                    // lookup fails.
                    blnvalueRegistered = true;
                    // Registers the value item with the control's cycle time and the value user
                    // handle. The item handle is written into intMyItemValueHandle.
                    objReturnCode = objMyAppletRef.fncRegisterViewAtAppletItem(objMyControl.ObjectNameValue,
                                    true, intMyViewHandle, ref intMyItemValueHandle, USERHANDLE_VALUE, objMyControl.CycleTimeValue);

                    // The private connect item is registered with no cycle time and user handle 0.
                    // Its code is OR-ed with the value registration's code, so RegisterProperties
                    // runs only if the combined code equals S_OK.
                    objReturnCode |= objMyAppletRef.fncRegisterViewAtAppletItem("&&private&&Connect",
                                    false, intMyViewHandle, ref intMyConnectHandle, 0, 0);

                    if (objReturnCode == GeneralCodes.S_OK)
                    {
                        // Registers the unit and limit items right away if the connect item
                        // already reads 2. Its result is not checked here.
                        RegisterProperties();
                    }

                    // Looks up the object entry by name and then its type description. OR-ing the
                    // codes keeps any failure, so the type test below is skipped whenever the
                    // combination differs from S_OK.
                    objReturnCode |= objDDM.GetEntryHandleByName("OBJECT", objMyControl.ObjectNameValue, out lObjectHandle);

                    objReturnCode |= objDDM.GetObjectDataTypeInfo(lObjectHandle, out sDataTypeName, out enmDataType, out lObjectTypeHandle,
                                    out enmFormatId, out enumDataTypeName);
                    if (objReturnCode == GeneralCodes.S_OK)
                    {
                        // Float, double, signed and unsigned types go on to the format check. Any
                        // other type leaves the status at failure, but the value item stays
                        // registered.
                        switch (enmDataType)
                        {
                            case DataTypeId.DataTypeID_Float:
                            case DataTypeId.DataTypeId_Double:
                            case DataTypeId.DataTypeId_Int:
                            case DataTypeId.DataTypeId_UInt:
                                if (enmFormatId == FormatId.FormatID_Dec || enmFormatId == FormatId.FormatID_Dec)
                                {
                                    blnvalueRegistered = true;

                                    IAsyncResult asyncResult;
                                    if (objMyControl.InvokeRequired)
                                    {
                                        // BeginInvoke followed at once by EndInvoke runs the
                                        // update on the control's UI thread and blocks until it
                                        // has finished. The control therefore holds the format
                                        // name before its registered state is set.
                                        asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateSVDFormatValue), new object[] { enumDataTypeName });
                                        objMyControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objMyControl.UpdateSVDFormatValue(enumDataTypeName);
                                    }
                                    
                                    if (objMyControl.InvokeRequired)
                                    {
                                        // Marks the control as registered. UnRegisterItemValue and
                                        // UnRegisterItemStatus use the same delegate with false.
                                        asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalBoolValue(objMyControl.UpdateRegisterStatus), new object[] { true });
                                        objMyControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objMyControl.UpdateRegisterStatus(true);
                                    }
                                    generalCodesStatus = GeneralCodes.S_OK;
                                }
                                break;
                        }
                    }
                }

                // Success is only traced. The returned status is the one worked out above.
                if (!blnvalueRegistered)
                    UnRegisterControlItem();
                else
                    Trace.WriteLine("ClsDTGDigital ObjectNameValue is registered successfully");

                // The float check uses whatever type the lookup reported, even when the format
                // test above did not pass.
                if (enmDataType == DataTypeId.DataTypeID_Float || enmDataType == DataTypeId.DataTypeId_Double)
                {
                    IsNonIntegerValue = true;
                }

                return generalCodesStatus;
            }

            catch (NullReferenceException nullExp)
            {
                // A null reference anywhere above unregisters every item of this view before the
                // error is traced.
                UnRegisterControlItem();
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                return unchecked((GeneralCodes)((Int32)(0x80004005)));
            }
        }

        /// <summary>
        /// This performs the registration of the Item i.e STATUS to the server.
        /// </summary>
        private GeneralCodes RegisterItemStatus()
        {
            // Registers the status item with the control's cycle time. It marks the control as
            // registered when the status is a number with decimal format, and returns S_OK only in
            // that case.
            GeneralCodes generalCodesStatus = GeneralCodes.S_OK;
            GeneralCodes objReturnCode = GeneralCodes.S_OK;
            string sDataTypeName = string.Empty;
            DataTypeId enmDataType = 0;
            int lObjectTypeHandle = 0;
            FormatId enmFormatId = 0;
            string enumDataTypeName = string.Empty;
            Flags lFlags = 0;
            double dDefaultValue = 0;
            double dMaxValue = 0;
            string sMaxValue = string.Empty;
            string[] sEnumerationValue = new string[] { };
            string sUnit = string.Empty;
            int lObjectHandle = 0;
            bool blnstatusRegistered = false;

            // Holds the failure code until the numeric decimal case sets S_OK.
            generalCodesStatus = unchecked((GeneralCodes)((Int32)(0x80004005)));

            try
            {
                if (objMyControl.CycleTimeValue > 0)
                {
                    // Set before any call, so the unregister-all below runs only when the cycle
                    // time is not positive.
                    blnstatusRegistered = true;
                    objReturnCode = objMyAppletRef.fncRegisterViewAtAppletItem(objMyControl.ObjectNameStatus, true,
                                    intMyViewHandle, ref intMyItemStatusHandle, USERHANDLE_STATUS, objMyControl.CycleTimeValue);

                    // The entry, type and remaining-data lookups are OR-ed together. The outputs
                    // of GetObjectDataRest only affect this combined code here.
                    objReturnCode |= objDDM.GetEntryHandleByName("OBJECT", objMyControl.ObjectNameStatus, out lObjectHandle);

                    objReturnCode |= objDDM.GetObjectDataTypeInfo(lObjectHandle, out sDataTypeName, out enmDataType, out lObjectTypeHandle,
                                out enmFormatId, out enumDataTypeName);

                    objReturnCode |= objDDM.GetObjectDataRest(lObjectHandle, out lFlags, out dDefaultValue, out dMaxValue,
                                out sMaxValue, out sEnumerationValue, out sUnit);

                    if (objReturnCode == GeneralCodes.S_OK)
                    {
                        blnstatusRegistered = true;
                        switch (enmDataType)
                        {
                            case DataTypeId.DataTypeID_Float:
                            case DataTypeId.DataTypeId_Double:
                            case DataTypeId.DataTypeId_Int:
                            case DataTypeId.DataTypeId_UInt:
                                if (enmFormatId == FormatId.FormatID_Dec || enmFormatId == FormatId.FormatID_Dec)
                                {
                                    blnstatusRegistered = true;

                                    IAsyncResult asyncResult;
                                    // Runs UpdateRegisterStatus(true) on the control's UI thread
                                    // and waits for it to finish.
                                    if (objMyControl.InvokeRequired)
                                    {
                                        asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalBoolValue(objMyControl.UpdateRegisterStatus), new object[] { true });
                                        objMyControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objMyControl.UpdateRegisterStatus(true);
                                    }
                                    generalCodesStatus = GeneralCodes.S_OK;
                                }
                                break;
                        }
                    }
                }

                if (!blnstatusRegistered)
                    UnRegisterControlItem();
                else
                    Trace.WriteLine("ClsDTGDigital ObjectNameStatus is registered successfuly");

                return generalCodesStatus;
            }

            catch (NullReferenceException nullExp)
            {
                // Same cleanup as in RegisterItemValue: every item of the view is unregistered
                // before the error is traced.
                UnRegisterControlItem();
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                return unchecked((GeneralCodes)((Int32)(0x80004005)));
            }
        }

        /// <summary>
        /// This performs the registration of the Unit to the server.
        /// </summary>
        private GeneralCodes RegisterItemUnit(short cycleTime)
        {
            // Registers the unit item and keeps it only when its format is enumeration. Any other
            // format or a failed lookup unregisters it again. If registration itself fails, the
            // unit name is shown as literal text. The method returns S_OK unless a null reference
            // is caught.
            GeneralCodes generalCodesStatus = GeneralCodes.S_OK;
            GeneralCodes objReturnCode = GeneralCodes.S_OK;
            string sDataTypeName = string.Empty;
            DataTypeId enmDataType = DataTypeId.DataTypeId_String;
            int lObjectTypeHandle = 0;
            FormatId enmFormatId = FormatId.FormatId_None;
            string enumDataTypeName = string.Empty;
            Flags lFlags = 0;
            double dDefaultValue = 0;
            double dMaxValue = 0;
            string sMaxValue = string.Empty;
            string[] sEnumerationValue = null;
            string sUnit = string.Empty;
            int lObjectHandle = 0;

            try
            {
                // A cycle time of 0 skips everything. Callers pass either the control's cycle time
                // or the fixed 100 used by GetDefaultData.
                if (cycleTime != 0)
                {
                    objReturnCode = objMyAppletRef.fncRegisterViewAtAppletItem(objMyControl.ObjectNameUnit, true,
                                    intMyViewHandle, ref intMyItemUnitHandle, USERHANDLE_UNIT, cycleTime);
                    if (objReturnCode == GeneralCodes.S_OK)
                    {
                        // This call starts the combined code fresh with =, and the next two calls
                        // are OR-ed into it.
                        objReturnCode = objDDM.GetEntryHandleByName("OBJECT", objMyControl.ObjectNameUnit, out lObjectHandle);

                        objReturnCode |= objDDM.GetObjectDataTypeInfo(lObjectHandle, out sDataTypeName, out enmDataType, out lObjectTypeHandle,
                                        out enmFormatId, out enumDataTypeName);

                        objReturnCode |= objDDM.GetObjectDataRest(lObjectHandle, out lFlags, out dDefaultValue, out dMaxValue,
                                        out sMaxValue, out sEnumerationValue, out sUnit);

                        // The format is stored in the field before the check, so NotifyChanged
                        // sees it even if the item is unregistered on the next line.
                        this.enmFormatId = enmFormatId;

                        // Any lookup failure, or a format other than enumeration, releases the
                        // unit item and returns S_OK.
                        if (objReturnCode != GeneralCodes.S_OK || (enmFormatId != FormatId.FormatID_Enum && enmFormatId != FormatId.FormatID_Enum))
                        {
                            UnRegisterItemUnit();
                            return generalCodesStatus;
                        }
                        else
                        {
                            Trace.WriteLine("ClsDTGDigital ObjectNameUnit is registered successfully");
                        }

                    }
                    else
                    {
                        // When the unit name cannot be registered as an item, the name itself is
                        // shown as the unit text, and the handle is then released.
                        IAsyncResult asyncResult;
                        if (objMyControl.InvokeRequired)
                        {
                            asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateUnit), new object[] { objMyControl.ObjectNameUnit });
                            objMyControl.EndInvoke(asyncResult);
                        }
                        else
                        {
                            objMyControl.UpdateUnit(objMyControl.ObjectNameUnit);
                        }
                        
                        UnRegisterItemUnit();
                    }
                }
                // generalCodesStatus keeps its initial S_OK throughout this method.
                return generalCodesStatus;
            }

            catch (NullReferenceException nullExp)
            {
                UnRegisterControlItem();
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                return unchecked((GeneralCodes)((Int32)(0x80004005)));
            }
        }

        /// <summary>
        /// This performs the registration of the Item i.e MIN to the server.
        /// </summary>
        private GeneralCodes RegisterItemMin(short cycleTime)
        {
            // Registers the minimum item and keeps it only if CheckFormatLim accepts its type and
            // format. If the name cannot be registered, it is read as a constant number instead.
            // Returns S_OK when either path gives a usable minimum, and the failure code
            // otherwise.
            GeneralCodes generalCodesStatus = GeneralCodes.S_OK;
            GeneralCodes objReturnCode = GeneralCodes.S_OK;
            generalCodesStatus = unchecked((GeneralCodes)((Int32)(0x80004005)));
            IAsyncResult asyncResult;
            string sMinValue;

            try
            {
                if (cycleTime != 0)
                {
                    objReturnCode = objMyAppletRef.fncRegisterViewAtAppletItem(objMyControl.ObjectNameMin, true,
                                    intMyViewHandle, ref intMyItemMinHandle, USERHANDLE_MIN, cycleTime);

                    if (objReturnCode == GeneralCodes.S_OK)
                    {
                        // A rejected type or format sets the shown minimum to an empty string,
                        // releases the item and returns the failure code.
                        if (!CheckFormatLim(objMyControl.ObjectNameMin))
                        {
                            if (objMyControl.InvokeRequired)
                            {
                                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateDevMinValue), new object[] { string.Empty });
                                objMyControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objMyControl.UpdateDevMinValue(string.Empty);
                            }
                            UnRegisterItemMin();
                            return generalCodesStatus;
                        }
                        else
                            generalCodesStatus = GeneralCodes.S_OK;

                        Trace.WriteLine("ClsDTGDigital ObjectNameMin is registered successfully");
                    }
                    else
                    {
                        // Fallback for a name that is not a server item: the name is parsed in
                        // culture 1033 and reformatted in the current culture. For example, "12.5"
                        // parses to 12.5 and becomes "12,5" under a culture whose decimal
                        // separator is a comma.
                        if (double.TryParse(objMyControl.ObjectNameMin, NumberStyles.Any, objEngCulture.NumberFormat, out dblResultInfo))
                        {
                            sMinValue = dblResultInfo.ToString(objCurrentCulInfo);

                            // The control is updated only when the formatted text differs from
                            // what it already shows, which avoids a blocking UI-thread round trip.
                            if (!sMinValue.Equals(objMyControl.DevMinValue))
                            {
                                if (objMyControl.InvokeRequired)
                                {
                                    asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateDevMinValue), new object[] { sMinValue });
                                    objMyControl.EndInvoke(asyncResult);
                                }
                                else
                                { 
                                    objMyControl.UpdateDevMinValue(sMinValue);
                                }
                            }

                            generalCodesStatus = GeneralCodes.S_OK;
                        }
                        else
                        {
                            // The name is neither an item nor a number, so the minimum is cleared,
                            // the handle is released and the failure code is returned.
                            if (objMyControl.InvokeRequired)
                            {
                                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateDevMinValue), new object[] { string.Empty });
                                objMyControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objMyControl.UpdateDevMinValue(string.Empty);
                            }
                            UnRegisterItemMin();
                        }
                    }
                }

                return generalCodesStatus;
            }

            catch (NullReferenceException nullExp)
            {
                UnRegisterControlItem();
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                return unchecked((GeneralCodes)((Int32)(0x80004005)));
            }
        }

        /// <summary>
        /// This performs the registration of the Item i.e MAX to the server.
        /// </summary>
        private GeneralCodes RegisterItemMax(short cycleTime)
        {
            // Same steps as the minimum, applied to the maximum: keep the item if CheckFormatLim
            // accepts it, otherwise treat the name as a constant number, otherwise clear the shown
            // maximum.
            GeneralCodes generalCodesStatus = GeneralCodes.S_OK;
            GeneralCodes objReturnCode = GeneralCodes.S_OK;
            generalCodesStatus = unchecked((GeneralCodes)((Int32)(0x80004005)));
            IAsyncResult asyncResult;
            string sMaxValue;
            try
            {
                if (cycleTime != 0)
                {
                    objReturnCode = objMyAppletRef.fncRegisterViewAtAppletItem(objMyControl.ObjectNameMax, true,
                                    intMyViewHandle, ref intMyItemMaxHandle, USERHANDLE_MAX, cycleTime);

                    if (objReturnCode == GeneralCodes.S_OK)
                    {
                        // A rejected format sets the shown maximum to an empty string, and the
                        // failure code is returned after the item is released.
                        if (!CheckFormatLim(objMyControl.ObjectNameMax))
                        {
                            if (objMyControl.InvokeRequired)
                            {
                                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateDevMaxValue), new object[] { string.Empty });
                                objMyControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objMyControl.UpdateDevMaxValue(string.Empty);
                            }
                            UnRegisterItemMax();
                            return generalCodesStatus;
                        }
                        else
                            generalCodesStatus = GeneralCodes.S_OK;

                        Trace.WriteLine("ClsDTGDigital ObjectNameMax is registered successfully");
                    }
                    else
                    {
                        // NumberStyles.Any also accepts thousands separators in culture 1033. For
                        // example, "1,000" parses to 1000 and is then shown as "1000", because the
                        // default format adds no group separators.
                        if (double.TryParse(objMyControl.ObjectNameMax, NumberStyles.Any, objEngCulture.NumberFormat, out dblResultInfo))
                        {
                            sMaxValue = dblResultInfo.ToString(objCurrentCulInfo);

                            if (!sMaxValue.Equals(objMyControl.DevMaxValue))
                            {
                                if (objMyControl.InvokeRequired)
                                {
                                    asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateDevMaxValue), new object[] { sMaxValue });
                                    objMyControl.EndInvoke(asyncResult);
                                }
                                else
                                {
                                    objMyControl.UpdateDevMaxValue(sMaxValue);
                                }
                            }

                            generalCodesStatus = GeneralCodes.S_OK;
                        }
                        else
                        {
                            // An unparsable name clears the shown maximum and leaves the returned
                            // status at failure.
                            if (objMyControl.InvokeRequired)
                            {
                                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateDevMaxValue), new object[] { string.Empty });
                                objMyControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objMyControl.UpdateDevMaxValue(string.Empty);
                            }
                            UnRegisterItemMax();
                        }
                    }
                }

                return generalCodesStatus;
            }

            catch (NullReferenceException nullExp)
            {
                UnRegisterControlItem();
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                return unchecked((GeneralCodes)((Int32)(0x80004005)));
            }
        }

        /// <summary>
        /// This performs the registration of the Item i.e LOLIM to the server.
        /// </summary>
        private GeneralCodes RegisterItemLoLim(short cycleTime)
        {
            // Registers the low limit item under USERHANDLE_LO, with the result written into
            // intMyItemLoLimHandle. A failed registration falls back to reading the name as a
            // constant number in culture 1033.
            GeneralCodes generalCodesStatus = GeneralCodes.S_OK;
            GeneralCodes objReturnCode = GeneralCodes.S_OK;
            generalCodesStatus = unchecked((GeneralCodes)((Int32)(0x80004005)));
            IAsyncResult asyncResult;
            string sLoValue;
            try
            {
                if (cycleTime != 0)
                {
                    objReturnCode = objMyAppletRef.fncRegisterViewAtAppletItem(objMyControl.ObjectNameLoLim, true,
                                    intMyViewHandle, ref intMyItemLoLimHandle, USERHANDLE_LO, cycleTime);
                    if (objReturnCode == GeneralCodes.S_OK)
                    {
                        if (double.TryParse(objMyControl.ObjectNameLoLim, NumberStyles.Any, objCurrentCulInfo.NumberFormat, out dblResultInfo))
                        {
                            if (objMyControl.InvokeRequired)
                            {
                                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateLoValue), new object[] { string.Empty });
                                objMyControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objMyControl.UpdateLoValue(string.Empty);
                            }

                            UnRegisterItemLoLim();
                            return generalCodesStatus;
                        }
                        else
                            generalCodesStatus = GeneralCodes.S_OK;

                        Trace.WriteLine("ClsDTGDigital ObjectNameLoLim is registered successfully");
                    }
                    else
                    {
                        // Fallback path: the parsed constant is formatted in the current culture
                        // and is sent to the control only if it differs from the shown low limit.
                        if (double.TryParse(objMyControl.ObjectNameLoLim, NumberStyles.Any, objEngCulture.NumberFormat, out dblResultInfo))
                        {
                            sLoValue = dblResultInfo.ToString(objCurrentCulInfo);

                            if (!sLoValue.Equals(objMyControl.LoValue))
                            {
                                if (objMyControl.InvokeRequired)
                                {
                                    asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateLoValue), new object[] { sLoValue });
                                    objMyControl.EndInvoke(asyncResult);
                                }
                                else
                                {
                                    objMyControl.UpdateLoValue(sLoValue);
                                }
                            }

                            generalCodesStatus = GeneralCodes.S_OK;
                        }
                        else
                        {
                            // The shown low limit is set to an empty string before the handle is
                            // released, and the failure code is returned.
                            if (objMyControl.InvokeRequired)
                            {
                                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateLoValue), new object[] { string.Empty });
                                objMyControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objMyControl.UpdateLoValue(string.Empty);
                            }
                            UnRegisterItemLoLim();
                        }
                    }
                }

                return generalCodesStatus;
            }

            catch (NullReferenceException nullExp)
            {
                UnRegisterControlItem();
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                return unchecked((GeneralCodes)((Int32)(0x80004005)));
            }
        }

        /// <summary>
        /// This performs the registration of the Item i.e LOLOLIM to the server.
        /// </summary>
        private GeneralCodes RegisterItemLoLoLim(short cycleTime)
        {
            // Registers the lowest limit item under USERHANDLE_LOLO, with the same three outcomes
            // as the minimum: accepted item, constant number, or cleared text.
            GeneralCodes generalCodesStatus = GeneralCodes.S_OK;
            GeneralCodes objReturnCode = GeneralCodes.S_OK;
            generalCodesStatus = unchecked((GeneralCodes)((Int32)(0x80004005)));
            IAsyncResult asyncResult;
            string sLoLoValue;
            try
            {
                if (cycleTime != 0)
                {
                    objReturnCode = objMyAppletRef.fncRegisterViewAtAppletItem(objMyControl.ObjectNameLoLoLim, true,
                                    intMyViewHandle, ref intMyItemLoLoLimHandle, USERHANDLE_LOLO, cycleTime);
                    if (objReturnCode == GeneralCodes.S_OK)
                    {
                        // CheckFormatLim looks the name up again on the server. A non-numeric type
                        // or a non-decimal format clears the shown lowest limit and releases the
                        // item.
                        if (!CheckFormatLim(objMyControl.ObjectNameLoLoLim))
                        {
                            if (objMyControl.InvokeRequired)
                            {
                                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateLoLoValue), new object[] { string.Empty });
                                objMyControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objMyControl.UpdateLoLoValue(string.Empty);
                            }

                            UnRegisterItemLoLoLim();
                            return generalCodesStatus;
                        }
                        else
                            generalCodesStatus = GeneralCodes.S_OK;

                        Trace.WriteLine("ClsDTGDigital ObjectNameLoLoLim is registered successfully");
                    }
                    else
                    {
                        // Constant fallback. For example, "-5" parses to -5 and is shown as "-5"
                        // in cultures whose negative sign is the hyphen-minus.
                        if (double.TryParse(objMyControl.ObjectNameLoLoLim, NumberStyles.Any, objEngCulture.NumberFormat, out dblResultInfo))
                        {
                            sLoLoValue = dblResultInfo.ToString(objCurrentCulInfo);

                            if (!sLoLoValue.Equals(objMyControl.LoLoValue))
                            {
                                if (objMyControl.InvokeRequired)
                                {
                                    asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateLoLoValue), new object[] { sLoLoValue });
                                    objMyControl.EndInvoke(asyncResult);
                                }
                                else
                                {
                                    objMyControl.UpdateLoLoValue(sLoLoValue);
                                }
                            }

                            generalCodesStatus = GeneralCodes.S_OK;
                        }
                        else
                        {
                            // Neither path gave a number, so the lowest limit is cleared and the
                            // failure code stays in place.
                            if (objMyControl.InvokeRequired)
                            {
                                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateLoLoValue), new object[] { string.Empty });
                                objMyControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objMyControl.UpdateLoLoValue(string.Empty);
                            }
                            UnRegisterItemLoLoLim();
                        }
                    }
                }

                return generalCodesStatus;
            }

            catch (NullReferenceException nullExp)
            {
                UnRegisterControlItem();
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                return unchecked((GeneralCodes)((Int32)(0x80004005)));
            }
        }

        /// <summary>
        /// This performs the registration of the Item i.e HILIM to the server.
        /// </summary>
        private GeneralCodes RegisterItemHiLim(short cycleTime)
        {
            // Registers the high limit item under USERHANDLE_HI and treats it like the minimum: it
            // keeps an accepted item, falls back to a constant, or clears the text.
            GeneralCodes generalCodesStatus = GeneralCodes.S_OK;
            GeneralCodes objReturnCode = GeneralCodes.S_OK;
            generalCodesStatus = unchecked((GeneralCodes)((Int32)(0x80004005)));
            IAsyncResult asyncResult;
            string sHiValue;
            try
            {
                if (cycleTime != 0)
                {
                    objReturnCode = objMyAppletRef.fncRegisterViewAtAppletItem(objMyControl.ObjectNameHiLim, true,
                                    intMyViewHandle, ref intMyItemHiLimHandle, USERHANDLE_HI, cycleTime);
                    if (objReturnCode == GeneralCodes.S_OK)
                    {
                        // A type or format that CheckFormatLim rejects empties the shown high
                        // limit before the item is released.
                        if (!CheckFormatLim(objMyControl.ObjectNameHiLim))
                        {
                            if (objMyControl.InvokeRequired)
                            {
                                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateHiValue), new object[] { string.Empty });
                                objMyControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objMyControl.UpdateHiValue(string.Empty);
                            }

                            UnRegisterItemHiLim();
                            return generalCodesStatus;
                        }
                        else
                            generalCodesStatus = GeneralCodes.S_OK;

                        Trace.WriteLine("ClsDTGDigital ObjectNameHiLim is registered successfully");
                    }
                    else
                    {
                        // A name that is not an item is parsed as a constant in culture 1033, so
                        // its decimal point is always '.', whatever the server culture is.
                        if (double.TryParse(objMyControl.ObjectNameHiLim, NumberStyles.Any, objEngCulture.NumberFormat, out dblResultInfo))
                        {
                            sHiValue = dblResultInfo.ToString(objCurrentCulInfo);

                            if (!sHiValue.Equals(objMyControl.HiValue))
                            {
                                if (objMyControl.InvokeRequired)
                                {
                                    asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateHiValue), new object[] { sHiValue });
                                    objMyControl.EndInvoke(asyncResult);
                                }
                                else
                                {
                                    objMyControl.UpdateHiValue(sHiValue);
                                }
                            }

                            generalCodesStatus = GeneralCodes.S_OK;
                        }
                        else
                        {
                            // An unparsable name clears the high limit, releases the handle and
                            // returns the failure code.
                            if (objMyControl.InvokeRequired)
                            {
                                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateHiValue), new object[] { string.Empty });
                                objMyControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objMyControl.UpdateHiValue(string.Empty);
                            }
                            UnRegisterItemHiLim();
                        }
                    }
                }

                return generalCodesStatus;
            }

            catch (NullReferenceException nullExp)
            {
                UnRegisterControlItem();
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                return unchecked((GeneralCodes)((Int32)(0x80004005)));
            }
        }

        /// <summary>
        /// This performs the registration of the Item i.e HIHIYlim to the server.
        /// </summary>
        private GeneralCodes RegisterItemHiHiLim(short cycleTime)
        {
            // Registers the highest limit item under USERHANDLE_HIHI, following the same accept,
            // constant or clear path as the other limits.
            GeneralCodes generalCodesStatus = GeneralCodes.S_OK;
            GeneralCodes objReturnCode = GeneralCodes.S_OK;
            generalCodesStatus = unchecked((GeneralCodes)((Int32)(0x80004005)));
            IAsyncResult asyncResult;
            string sHiHiValue;
            try
            {
                if (cycleTime != 0)
                {
                    objReturnCode = objMyAppletRef.fncRegisterViewAtAppletItem(objMyControl.ObjectNameHiHiLim, true,
                                    intMyViewHandle, ref intMyItemHiHiLimHandle, USERHANDLE_HIHI, cycleTime);
                    if (objReturnCode == GeneralCodes.S_OK)
                    {
                        // A rejected format empties the shown highest limit, releases the item and
                        // returns the failure code.
                        if (!CheckFormatLim(objMyControl.ObjectNameHiHiLim))
                        {
                            if (objMyControl.InvokeRequired)
                            {
                                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateHiHiValue), new object[] { string.Empty });
                                objMyControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objMyControl.UpdateHiHiValue(string.Empty);
                            }

                            UnRegisterItemHiHiLim();
                            return generalCodesStatus;
                        }
                        else
                            generalCodesStatus = GeneralCodes.S_OK;

                        Trace.WriteLine("ClsDTGDigital ObjectNameHiHiLim is registered successfully");
                    }
                    else
                    {
                        // Constant fallback, parsed in culture 1033 and shown in the current
                        // culture. The control is updated only when the text changes.
                        if (double.TryParse(objMyControl.ObjectNameHiHiLim, NumberStyles.Any, objEngCulture.NumberFormat, out dblResultInfo))
                        {
                            sHiHiValue = dblResultInfo.ToString(objCurrentCulInfo);

                            if (!sHiHiValue.Equals(objMyControl.HiHiValue))
                            {
                                if (objMyControl.InvokeRequired)
                                {
                                    asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateHiHiValue), new object[] { sHiHiValue });
                                    objMyControl.EndInvoke(asyncResult);
                                }
                                else
                                {
                                    objMyControl.UpdateHiHiValue(sHiHiValue);
                                }
                            }

                            generalCodesStatus = GeneralCodes.S_OK;
                        }
                        else
                        {
                            if (objMyControl.InvokeRequired)
                            {
                                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateHiHiValue), new object[] { string.Empty });
                                objMyControl.EndInvoke(asyncResult);
                            }
                            else
                            {
                                objMyControl.UpdateHiHiValue(string.Empty);
                            }
                            UnRegisterItemHiHiLim();
                        }
                    }
                }
                // S_OK is returned for an accepted item or a parsed constant, the failure code for
                // anything else, and S_OK-free failure code when the cycle time is 0.
                return generalCodesStatus;
            }

            catch (NullReferenceException nullExp)
            {
                UnRegisterControlItem();
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                return unchecked((GeneralCodes)((Int32)(0x80004005)));
            }
        }

        /// <summary>
        /// Performs UnRegistering of Item i.e VALUE from server.
        /// </summary>
        private GeneralCodes UnRegisterItemValue()
        {
            // Clears the control's registered state first and then releases the value item.
            // UnRegisterItemStatus does the same two steps in the reverse order.
            IAsyncResult asyncResult;
            if (objMyControl.InvokeRequired)
            {
                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalBoolValue(objMyControl.UpdateRegisterStatus), new object[] { false });
                objMyControl.EndInvoke(asyncResult);
            }
            else
            {
                objMyControl.UpdateRegisterStatus(false);
            }

            return (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle,
                                        intMyItemValueHandle, true);
        }

        /// <summary>
        /// Performs UnRegistering of Item i.e STATUS from server.
        /// </summary>
        private GeneralCodes UnRegisterItemStatus()
        {
            // Releases the status item first and then marks the control as unregistered.
            GeneralCodes generalCodesStatus = (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle,
                                        intMyItemStatusHandle, true);

            IAsyncResult asyncResult;
            if (objMyControl.InvokeRequired)
            {
                asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalBoolValue(objMyControl.UpdateRegisterStatus), new object[] { false });
                objMyControl.EndInvoke(asyncResult);
            }
            else
            {
                objMyControl.UpdateRegisterStatus(false);
            }

            return generalCodesStatus;
        }

        /// <summary>
        /// Performs UnRegistering of Item i.e UNIT from server.
        /// </summary>
        private GeneralCodes UnRegisterItemUnit()
        {
            // Uses the handle last written by RegisterItemUnit. UnRegisterControlItem and
            // RegisterProperties call this without checking whether the unit item is currently
            // registered.
            return (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle,
                                                    intMyItemUnitHandle, true);
        }

        /// <summary>
        /// Performs UnRegistering of Item i.e MIN from server.
        /// </summary>
        private GeneralCodes UnRegisterItemMin()
        {
            // Each limit unregistration follows the same pattern: the view handle plus the item
            // handle last stored by the matching registration.
            return (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle,
                                                    intMyItemMinHandle, true);
        }

        /// <summary>
        /// Performs UnRegistering of Item i.e MAX from server.
        /// </summary>
        private GeneralCodes UnRegisterItemMax()
        {
            return (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle,
                                                    intMyItemMaxHandle, true);
        }

        /// <summary>
        /// Performs UnRegistering of Item i.e LOLIM from server.
        /// </summary>
        private GeneralCodes UnRegisterItemLoLim()
        {
            return (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle,
                                                    intMyItemLoLimHandle, true);
        }

        /// <summary>
        /// Performs UnRegistering of Item i.e LOLOLIM from server.
        /// </summary>
        private GeneralCodes UnRegisterItemLoLoLim()
        {
            return (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle,
                                                    intMyItemLoLoLimHandle, true);
        }

        /// <summary>
        /// Performs UnRegistering of Item i.e HILIM from server.
        /// </summary>
        private GeneralCodes UnRegisterItemHiLim()
        {
            return (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle,
                                                    intMyItemHiLimHandle, true);
        }

        /// <summary>
        /// Performs UnRegistering of Item i.e HIHILIM from server.
        /// </summary>
        private GeneralCodes UnRegisterItemHiHiLim()
        {
            return (GeneralCodes)objMyAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle,
                                                    intMyItemHiHiLimHandle, true);
        }

        /// <summary>
        /// This Function checks the format of the item.
        /// </summary>
        private bool CheckFormatLim(string sObjectName)
        {
            bool blnValue = false;

            GeneralCodes generalCodesStatus = GeneralCodes.S_OK;
            string sDataTypeName = string.Empty;
            DataTypeId enmDataType = 0;
            int lObjectTypeHandle = 0;
            FormatId enmFormatId = 0;
            string enumDataTypeName = string.Empty;
            int lObjectHandle = 0;

            blnValue = false;
            try
            {
                // The object is looked up by the name that was just registered, so the check
                // describes the server item, not a constant fallback.
                generalCodesStatus = objDDM.GetEntryHandleByName("OBJECT", sObjectName, out lObjectHandle);

                generalCodesStatus |= objDDM.GetObjectDataTypeInfo(lObjectHandle, out sDataTypeName, out enmDataType, out lObjectTypeHandle,
                                out enmFormatId, out enumDataTypeName);

                if (generalCodesStatus == GeneralCodes.S_OK)
                {
                    // Only float, double, signed and unsigned types pass this check, and only
                    // with a digital or SVD-digital format. Every other combination and every
                    // lookup failure return false.
                    if (enmDataType == DataTypeId.DataTypeID_Float || enmDataType == DataTypeId.DataTypeId_Double || enmDataType == DataTypeId.DataTypeId_Int || enmDataType == DataTypeId.DataTypeId_UInt)
                    {
                        if (enmFormatId == FormatId.FormatID_Dec || enmFormatId == FormatId.FormatID_Dec)
                        {
                            blnValue = true;
                        }
                    }
                }
                return blnValue;
            }

            catch (NullReferenceException nullExp)
            {
                // A null reference during the check unregisters the whole view and reports the
                // format as not accepted. The calling limit method then clears its text and
                // releases its own handle.
                UnRegisterControlItem();
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                return false;
            }
        }

        /// <summary>
        /// Get the default data for registered items
        /// </summary>
        private void GetDefaultData()
        {
            try
            {
                #region Temporary Handle creation
                // Registers each limit once with a fixed cycle time of 100. This runs each
                // method's format check or constant-number fallback and pushes the result to the
                // control.
                RegisterItemUnit(100);
                RegisterItemMin(100);
                RegisterItemMax(100);
                RegisterItemHiLim(100);
                RegisterItemHiHiLim(100);
                RegisterItemLoLim(100);
                RegisterItemLoLoLim(100);

                // Every one of those registrations is then released, so this pass leaves no items
                // registered. The control keeps the texts set above.
                UnRegisterItemUnit();
                UnRegisterItemMin();
                UnRegisterItemMax();
                UnRegisterItemHiLim();
                UnRegisterItemLoLim();
                UnRegisterItemHiHiLim();
                UnRegisterItemLoLoLim();
                #endregion Temporary Handle creation
            }
            catch (NullReferenceException nullExp)
            {
                // Errors here are only traced, and this handler does not unregister the view.
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));
            }
        }

        /// <summary>
        /// Performs culture info registration to server.
        /// </summary>
        private GeneralCodes RegisterForCultureInfo()
        {
            // The returned code is that of the first call that fails, or S_OK if both succeed.
            GeneralCodes objReturnCode = GeneralCodes.E_FAIL;

            // Finds the private country code item by name, then reads it as an unsigned number
            // into intCountryCode.
            objReturnCode = objMyAppletRef.GetItemHandle("&&private&&CountryCode", out intPrivCountryCodeHdl);
            if (objReturnCode == GeneralCodes.S_OK)
            {
                objReturnCode = objMyAppletRef.GetUIntValue(intPrivCountryCodeHdl, ref intCountryCode);
                if (objReturnCode == GeneralCodes.S_OK)
                {
                    // The control gets its own CultureInfo built from the same code, so both sides
                    // format numbers alike. The control is skipped if it has not been set yet. A
                    // code that CultureInfo does not recognise throws an exception that the
                    // NullReferenceException handlers do not catch.
                    objCurrentCulInfo = new System.Globalization.CultureInfo(intCountryCode);
                    if (objMyControl != null)
                    {
                        objMyControl.objCurrentCulInfo = new System.Globalization.CultureInfo(intCountryCode);
                    }
                }
            }

            return objReturnCode;
        }
        #endregion Register / UnRegister Control        

        #region Public Properties

        
        /// <summary>
        /// Write-only link to the control. It must be set before SetAppletItemManagRef runs,
        /// because the registrations read the control's object names and cycle time.
        /// </summary>
        public DTGDigital SetControlRef
        {
            set { objMyControl = value; }
        }
        #endregion Public Properties

        #region IView Interface Implementation
        /// <summary>
        /// Destroy, Hide and Show do nothing and report S_OK. All the work happens in
        /// SetAppletItemManagRef and NotifyChanged.
        /// </summary>
        ViewResult IView.Destroy()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Handles one changed item. A change of the connect item runs RegisterProperties again.
        /// Any other change is handled only when bShadowValue is true, in the branch chosen by
        /// lUserlong. Each branch reads the item as text, adapts it, and updates the control only
        /// when the text differs from what it already shows.
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            GeneralCodes generalCodesStatus;
            string sTempValue = string.Empty;
            string sFCP = string.Empty;
            DataTypeId enmDataType = 0;
            int objTypeHandle = 0;
            FormatId enmFormatId = 0;
            string sDataTypeName = string.Empty;
            int objHandle = 0;
            int objEnumHandle = 0;
            Dictionary<int, String> dictEnumValues = null;
            IAsyncResult asyncResult;
            double dblResultValue;
            try
            {
                // The connect item is checked by handle first, because it was registered with user
                // handle 0 and has no switch branch.
                if (lAppletItemHandle == intMyConnectHandle)  // Connection handling
                {
                        RegisterProperties();
                    
                }
                else if(bShadowValue)
                {
                    switch (lUserlong)
                    {
                        #region VALUE
                        case USERHANDLE_VALUE: // String for VALUE
                            #region handle value
                            // Reads the value as text. If the read fails, the control is left as
                            // it is.
                            generalCodesStatus = objMyAppletRef.fncGetAsString(intMyItemValueHandle, ref sTempValue, true);
                            dblResultValue = 0;
                            if (generalCodesStatus == GeneralCodes.S_OK)                            
                            {
								// "NaN" in any letter case, or text that does not parse as a
								// number in the current culture, is shown as "-/-".
								if (sTempValue.ToUpper().Equals("NAN") || !double.TryParse(sTempValue, NumberStyles.Any, objCurrentCulInfo.NumberFormat, out dblResultValue))
                                {
                                    sTempValue = "-/-";
                                    if (!sTempValue.Equals(objMyControl.Value))
                                    {
                                        if (objMyControl.InvokeRequired)
                                        {
                                            asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateValue), new object[] { sTempValue });
                                            objMyControl.EndInvoke(asyncResult);
                                        }
                                        else
                                        {
                                            objMyControl.UpdateValue(sTempValue);
                                        }
                                    }
                                }
                                else
                                {
                                    // For a valid number the shown text comes from the control's
                                    // GetLabelTextValue. Here the parse only decides between that
                                    // text and "-/-".
                                    string strValueWithCulture = objMyControl.GetLabelTextValue();
                                    if (!strValueWithCulture.Equals(objMyControl.Value))
                                    {
                                        if (objMyControl.InvokeRequired)
                                        {
                                            asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateValue), new object[] { strValueWithCulture });
                                            objMyControl.EndInvoke(asyncResult);
                                        }
                                        else
                                        {
                                            objMyControl.UpdateValue(strValueWithCulture);
                                        }
                                    }
                                }
                            }
                            #endregion handle value
                            break;
                        #endregion VALUE
                        #region STATUS
                        case USERHANDLE_STATUS:
                            #region handle status
                            // Status text is passed to the control unchanged, and only when it
                            // differs from the current status.
                            generalCodesStatus = objMyAppletRef.fncGetAsString(intMyItemStatusHandle, ref sTempValue, true);
                            if (generalCodesStatus == GeneralCodes.S_OK)
                            {
                                if (!sTempValue.Equals(objMyControl.Status))
                                {
                                    if (objMyControl.InvokeRequired)
                                    {
                                        asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateStatus), new object[] { sTempValue });
                                        objMyControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objMyControl.UpdateStatus(sTempValue);
                                    }
                                }
                            }
                            #endregion handle status
                            break;
                        #endregion STATUS
                        #region UNIT
                        case USERHANDLE_UNIT:
                            #region handle unit
                            generalCodesStatus = objMyAppletRef.fncGetAsString(intMyItemUnitHandle, ref sTempValue, true);
                            if (generalCodesStatus == GeneralCodes.S_OK)
                            {
                                // The branch is chosen by the field set in RegisterItemUnit, not
                                // by the local enmFormatId, which the lookup below overwrites.
                                if (this.enmFormatId == FormatId.FormatID_Enum)
                                {
                                    generalCodesStatus = objDDM.GetEntryHandleByName("OBJECT", objMyControl.ObjectNameUnit, out objHandle);

                                    // The last output is the enumeration's name. It is looked up
                                    // as an ENUMERATION entry to get the table that maps indexes
                                    // to text.
                                    generalCodesStatus |= objDDM.GetObjectDataTypeInfo(objHandle, out sDataTypeName, out enmDataType, out objTypeHandle,
                                                    out enmFormatId, out sFCP);

                                    generalCodesStatus |= objDDM.GetEntryHandleByName("ENUMERATION", sFCP, out objEnumHandle);
                                    string sEnumObjName = objMyControl.ObjectNameUnit;
                                    generalCodesStatus |= objDDM.GetEnumerationData(objEnumHandle, out sEnumObjName, out dictEnumValues);
                                    // Any failed lookup ends the notification with S_OK and leaves
                                    // the shown unit unchanged.
                                    if (generalCodesStatus != GeneralCodes.S_OK)
                                    {
                                        return ViewResult.S_OK;
                                    }
                                    int intEnumIndex = 0;
                                    // The raw text is read as an index in the current culture, and
                                    // it becomes 0 if it does not parse. For example, raw "3" with
                                    // a table holding key 3 shows that entry's text, while a key
                                    // not in the table shows the raw "3".
                                    int.TryParse(sTempValue, NumberStyles.Any, objCurrentCulInfo, out intEnumIndex);
                                    if (dictEnumValues.ContainsKey(intEnumIndex))
                                        sTempValue = dictEnumValues[intEnumIndex];
                                    if (!sTempValue.Equals(objMyControl.Unit))
                                    {
                                        if (objMyControl.InvokeRequired)
                                        {
                                            asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateUnit), new object[] { sTempValue });
                                            objMyControl.EndInvoke(asyncResult);
                                        }
                                        else
                                        {
                                            objMyControl.UpdateUnit(sTempValue);
                                        }
                                    }
                                }
                                else
                                {
                                    // Other units are shown with trailing NUL characters trimmed.
                                    // The comparison with the shown unit uses the untrimmed text.
                                    if (!sTempValue.Equals(objMyControl.Unit))
                                    {
                                        if (objMyControl.InvokeRequired)
                                        {
                                            asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateUnit), new object[] { sTempValue.TrimEnd(new char[] { '\0' }) });
                                            objMyControl.EndInvoke(asyncResult);
                                        }
                                        else
                                        {
                                            objMyControl.UpdateUnit(sTempValue.TrimEnd(new char[] { '\0' }));
                                        }
                                    }
                                }
                            }
                            #endregion handle unit
                            break;
                        #endregion UNIT
                        #region MIN
                        case USERHANDLE_MIN:
                            #region handle min
                            generalCodesStatus = objMyAppletRef.fncGetAsString(intMyItemMinHandle, ref sTempValue, true);
                            if (generalCodesStatus == GeneralCodes.S_OK)
                            {
                                // The raw minimum is converted by DTGHelper to number text in the
                                // current culture before the comparison, so that the shown text
                                // and the new text are compared in the same form.
                                string sCultureSpecificMinValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCulInfo, sTempValue);
                                if (!sCultureSpecificMinValue.Equals(objMyControl.DevMinValue))
                                {
                                    if (objMyControl.InvokeRequired)
                                    {
                                        asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateDevMinValue), new object[] { sCultureSpecificMinValue });
                                        objMyControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objMyControl.UpdateDevMinValue(sCultureSpecificMinValue);
                                    }
                                }
                            }
                            #endregion handle min
                            break;
                        #endregion MIN
                        #region MAX
                        case USERHANDLE_MAX:
                            #region handle max
                            generalCodesStatus = objMyAppletRef.fncGetAsString(intMyItemMaxHandle, ref sTempValue, true);
                            if (generalCodesStatus == GeneralCodes.S_OK)
                            {
                                // Same conversion and comparison for the maximum, read through its
                                // own handle.
                                string sCultureSpecificMaxValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCulInfo, sTempValue);
                                if (!sCultureSpecificMaxValue.Equals(objMyControl.DevMaxValue))
                                {
                                    if (objMyControl.InvokeRequired)
                                    {
                                        asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateDevMaxValue), new object[] { sCultureSpecificMaxValue });
                                        objMyControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objMyControl.UpdateDevMaxValue(sCultureSpecificMaxValue);
                                    }
                                }
                            }
                            #endregion handle max
                            break;
                        #endregion MAX
                        #region LOLO
                        case USERHANDLE_LOLO:
                            #region handle lolim
                            generalCodesStatus = objMyAppletRef.fncGetAsString(intMyItemLoLoLimHandle, ref sTempValue, true);
                            if (generalCodesStatus == GeneralCodes.S_OK)
                            {
                                // The lowest limit is read through the LoLo handle and converted
                                // to current-culture text before the comparison.
                                string sCultureSpecificLoLoValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCulInfo, sTempValue);
                                if (!sCultureSpecificLoLoValue.Equals(objMyControl.LoLoValue))
                                {
                                    if (objMyControl.InvokeRequired)
                                    {
                                        asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateLoLoValue), new object[] { sCultureSpecificLoLoValue });
                                        objMyControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objMyControl.UpdateLoLoValue(sCultureSpecificLoLoValue);
                                    }
                                }
                            }
                            #endregion handle lolim
                            break;
                        #endregion LOLO
                        #region LO
                        case USERHANDLE_LO:
                            #region handle lim
                            generalCodesStatus = objMyAppletRef.fncGetAsString(intMyItemLoLimHandle, ref sTempValue, true);
                            if (generalCodesStatus == GeneralCodes.S_OK)
                            {
                                // The low limit is converted and compared the same way, then
                                // marshalled to UpdateLoValue.
                                string sCultureSpecificLoValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCulInfo, sTempValue);
                                if (!sCultureSpecificLoValue.Equals(objMyControl.LoValue))
                                {
                                    if (objMyControl.InvokeRequired)
                                    {
                                        asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateLoValue), new object[] { sCultureSpecificLoValue });
                                        objMyControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objMyControl.UpdateLoValue(sCultureSpecificLoValue);
                                    }
                                }
                            }
                            #endregion handle lim
                            break;
                        #endregion LO
                        #region HI
                        case USERHANDLE_HI:
                            #region handle alarmLim
                            generalCodesStatus = objMyAppletRef.fncGetAsString(intMyItemHiLimHandle, ref sTempValue, true);
                            if (generalCodesStatus == GeneralCodes.S_OK)
                            {
                                // The high limit follows the same read, convert, compare and
                                // marshal steps.
                                string sCultureSpecificHiValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCulInfo, sTempValue);
                                if (!sCultureSpecificHiValue.Equals(objMyControl.HiValue))
                                {
                                    if (objMyControl.InvokeRequired)
                                    {
                                        asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateHiValue), new object[] { sCultureSpecificHiValue });
                                        objMyControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objMyControl.UpdateHiValue(sCultureSpecificHiValue);
                                    }
                                }
                            }
                            #endregion handle alarmLim
                            break;
                        #endregion HI
                        #region HIHI
                        case USERHANDLE_HIHI:
                            #region handle warnLim
                            generalCodesStatus = objMyAppletRef.fncGetAsString(intMyItemHiHiLimHandle, ref sTempValue, true);
                            if (generalCodesStatus == GeneralCodes.S_OK)
                            {
                                // The highest limit follows the same steps, with UpdateHiHiValue
                                // as the target.
                                string sCultureSpecificHiHiValue = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCulInfo, sTempValue);
                                if (!sCultureSpecificHiHiValue.Equals(objMyControl.HiHiValue))
                                {
                                    if (objMyControl.InvokeRequired)
                                    {
                                        asyncResult = objMyControl.BeginInvoke(new DTGDigital.SetDigitalStringValue(objMyControl.UpdateHiHiValue), new object[] { sCultureSpecificHiHiValue });
                                        objMyControl.EndInvoke(asyncResult);
                                    }
                                    else
                                    {
                                        objMyControl.UpdateHiHiValue(sCultureSpecificHiHiValue);
                                    }
                                }
                            }
                            #endregion handle warnLim
                            break;
                        #endregion HIHI
                    }
                }

                // Unknown user handles and changes with bShadowValue false fall through to S_OK
                // without touching the control.
                return ViewResult.S_OK;
            }

            catch (NullReferenceException nullExp)
            {
                // A null reference, for example when the control has not been set, unregisters
                // every item of this view and returns E_FAIL.
                UnRegisterControlItem();
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                return ViewResult.E_FAIL;
            }
        }

        /// <summary>
        /// Starts item registration. It stores the view handle and takes the DDM instance from the
        /// manager stored by RegisterControlItem; the clsAppletItemManager argument is not read. It
        /// then loads the culture and registers value and status. The culture is loaded first so
        /// that later parsing and formatting use it. A culture failure is only traced.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle,IAppletItemManager clsAppletItemManager)
        {
            try
            {
                ViewResult objViewResult = ViewResult.E_FAIL;

                intMyViewHandle = lViewHandle;
                // Reads objMyAppletRef rather than the parameter. If RegisterControlItem has not
                // stored it, this throws and E_FAIL is returned.
                objDDM = objMyAppletRef.DDManagInst;

                objViewResult = (ViewResult)RegisterForCultureInfo();
                if (objViewResult != ViewResult.S_OK)
                {
                    Trace.WriteLine("RegisterForCultureInfo failed");
                }
                // The value is registered before the status. RegisterItemValue also registers the
                // connect item and may register the unit and limits. Neither result is checked,
                // and the method returns S_OK.
                RegisterItemValue();

                RegisterItemStatus();

                return ViewResult.S_OK;
            }

            catch (NullReferenceException nullExp)
            {
                // RegisterItemValue and RegisterItemStatus catch their own null references, so one
                // can only reach here from the earlier steps. At that point no item has been
                // registered, and only a trace is written.
                DTGDigital.objDebugger.DTGTraceMessage(CLASS_NAME,
                Severity.Error, (nullExp.Message + nullExp.StackTrace));

                return ViewResult.E_FAIL;
            }
        }

        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }
        #endregion IView implementation        
    }
}
