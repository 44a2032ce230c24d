/*
 * Connects a DTGCheckBox control to one item held by an IAppletItemManager and keeps the two in
 * step in both directions. RegisterControlItem stores the manager and hands this view to it;
 * SetAppletItemManagRef then takes the view handle, registers the checked item and several private
 * status items, and looks up the three dirty-counter items. After that, IView.NotifyChanged sorts
 * each incoming notification by item handle, redraws the checkbox on the UI thread, tracks the
 * data source, user level, OEM access, import, connection and lock state, and updates the change
 * icons and shared counters. Change writes the checkbox back to the item, or restores the last
 * accepted state, and records an audit-trail entry. The control reference and the manager must
 * both be set before SetAppletItemManagRef runs, because it uses the stored manager rather than
 * its parameter and dereferences the control throughout.
 */
using System;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using DRAVEVIO.DTM500.Debugger;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Implements IView for one checkbox; every item handle it keeps is issued by the manager
    /// against intMylViewHandle, and NotifyChanged tells items apart only by comparing these
    /// handles.
    /// </summary>
    internal sealed class DTGCheckBoxView : IView
    {
        /// <summary>
        /// Tooltip keys passed to the control's WriteToolTipIcon; MODIFIED marks a changed value
        /// and NONE clears the tooltip.
        /// </summary>
        private const string MODIFIED = "DTM_Tooltip_Modified";
        private const string INVALID = "DTM_Tooltip_Invalid";
        private const string INSECURE = "DTM_Tooltip_Insecure";
        private const string NONE = "";

        /// <summary>
        /// Data type of the checked item, filled by GetObjectDataTypeInfo during RegisterItemCheck;
        /// only Boolean and UInt items are kept registered, and GetValue and GetOldValue choose
        /// their read method from it.
        /// </summary>
        private DataTypeId enmDataTypeCheck = 0;
        /// <summary>
        /// Result of UpdateUserStatus: ReadWrite only when the item is writable, is not cyclic, and
        /// the current user level is enough for the item's access flag.
        /// </summary>
        private UserStatus enmUserStatusCheck;
        /// <summary>
        /// Current user level, read as an unsigned integer from the private UserLevel item and
        /// cast, both at registration and whenever a user-level notification carries state bit 16.
        /// </summary>
        private SV4USER enmUserLevel;
        /// <summary>
        /// Plain integer exposed through State; nothing in this class reads or writes it except
        /// that property.
        /// </summary>
        private int intState = 0;
        /// <summary>
        /// View handle given to SetAppletItemManagRef; every register and unregister call passes it
        /// so the manager can tell which view owns each item handle.
        /// </summary>
        private int intMylViewHandle = 0;
        /// <summary>
        /// Bit mask 2^length - 1 built from the item's data length; for example a length of 8 gives
        /// 255. Zero means the item is handled as a plain boolean, and for UInt items GetValue then
        /// always returns 0.
        /// </summary>
        internal int intUint = 0;
        /// <summary>
        /// Handle of the checked item itself; cyclic and device-object registrations write into
        /// this same field, so it holds whichever registration ran last.
        /// </summary>
        private int intMylItemCheckHandle = 0;
        /// <summary>
        /// Handle of the private Connect item, registered only when CycleTimeCheck is positive.
        /// </summary>
        private int intMyConnectHandle = 0;
        private int intHdlFDTLock = 0;
        /// <summary>
        /// Handle of the private UserLevel item, used to tell user-level notifications apart.
        /// </summary>
        private int intUserLevelHandle = 0;
        private DTGCheckBox myControl = null;
        private IAppletItemManager myAppletRef = null;
        /// <summary>
        /// Handles of the private SaveToDatabaseActive, CurrentSource and DatasetStatus items, set
        /// by the matching Register methods through their ref arguments.
        /// </summary>
        private int privHdlSaveToDataDatabaseActive = 0;
        private int privHdlDataSource = 0;
        /// <summary>
        /// Handles of the three shared dirty counters, obtained with GetItemHandle in
        /// SetAppletItemManagRef and then raised and lowered by UpdateDataChangeStatus.
        /// </summary>
        private int intDataModifiedHandle = 0;
        private int intDataInvalidHandle = 0;
        private int intDataInsecureHandle = 0;
        private int privHdlDataSetStatus = 0;


        /// <summary>
        /// Handle of the private ImportActive item; blnImportInProcess mirrors its boolean value
        /// and is refreshed on registration, on unregistration and on every notification for it.
        /// </summary>
        private int intPrivImportHdl = 0;
        internal bool blnImportInProcess = false;
        /// <summary>
        /// Access flags from GetObjectDataRest; Flags_Write and the role flags drive
        /// UpdateUserStatus, and Flags_OemService sets blnOEMFlag.
        /// </summary>
        private Flags intFlags = Flags.Flags_None;
        private int[] intArray = null;
        /// <summary>
        /// Result of UpdateOEMAccess; false only when the item carries the OEM service flag and the
        /// OEM access item reads false.
        /// </summary>
        private bool blnOEMAllowed = false;
        private int intOEMHandle = 0;
        /// <summary>
        /// True when the displayed value comes from the shadow buffer (CycleTimeCheck -1 or
        /// positive); NotifyChanged redraws the checkbox only for notifications whose shadow flag
        /// matches this.
        /// </summary>
        private bool blnShadow = false;
        /// <summary>
        /// Set when a current-value item (CycleTimeCheck 0) is also a device object; only then does
        /// GetValue honour a shadow request, and only then does the shadow copy become the original
        /// value.
        /// </summary>
        private bool blnDeviceObject = false;
        private bool blnLoading = false;
        /// <summary>
        /// Records that this view locked the control, so an unlock notification unlocks it only
        /// once and only after a lock.
        /// </summary>
        private bool blnFDTCheck = false;
        /// <summary>
        /// Copy of the OEM service flag, kept so OEM access notifications can call UpdateOEMAccess
        /// the same way registration did.
        /// </summary>
        private bool blnOEMFlag = false;
        /// <summary>
        /// Last value read from the Connect item; connect notifications that repeat it return
        /// without touching the control.
        /// </summary>
        private int intConnectState = 0;
        /// <summary>
        /// Mirrors the private SaveToDatabaseActive item, refreshed on each notification for that
        /// handle.
        /// </summary>
        internal bool blnSaveToDatabaseActive = false;
        internal bool blnSavingisStillActive = false;
        /// <summary>
        /// Set from bit 1 of the state info on each notification for the checked item.
        /// </summary>
        private bool blnDirty;
        private bool blnApplyingDisplayValChanges = false;
        /// <summary>
        /// Current data source read from the CurrentSource item: 1 for the working copy and 2 for
        /// the shadow copy, as the branches below treat them.
        /// </summary>
        internal int intDataSet;
        /// <summary>
        /// Passed by reference to the manager's increment and decrement of the DatasetStatus item.
        /// </summary>
        private int intDataSetStatusCount;
        /// <summary>
        /// Last accepted checkbox state; Change(true) restores the control to it and Change(false)
        /// replaces it with the current state.
        /// </summary>
        private int intViewValue;

        internal DTGCheckBoxView()
        {
        }

        #region Common Registration Methods


        /// <summary>
        /// This method registes the DataSetStatus
        /// </summary>
        /// <returns>returns GeneralCodes enum which represents the error if any.</returns>
        private GeneralCodes RegisterDataSetStatus()
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;

            // Registers the current, not shadow, value of the private DatasetStatus item; its
            // handle is what IncrementDataSetStatusCount and DecrementDataSetStatusCount act on.
            enmResult = myAppletRef.fncRegisterViewAtAppletItem("&&private&&DatasetStatus", false, intMylViewHandle, ref privHdlDataSetStatus, 0, 0);

            return enmResult;
        }

        /// <summary>
        /// This method unregistes the DataSetStatus
        /// </summary>
        /// <returns>returns GeneralCodes enum which represents the error if any.</returns>
        private GeneralCodes UnRegisterDataSetStatus()
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;

            // Uses the handle stored by RegisterDataSetStatus, so it only has a meaning after that
            // call succeeded.
            enmResult = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, privHdlDataSetStatus, false);

            return enmResult;
        }


        /// <summary>
        /// This method registers the variable associated with the button
        /// for the event reporting and the check on import.
        /// </summary>
        /// <returns>returns GeneralCodes enum which represents the error if any.</returns>
        private GeneralCodes RegisterForImport()
        {
            GeneralCodes enmResult;

            // Registration comes first so that privHdl ImportActive has a handle; the following
            // read then seeds blnImportInProcess before any notification arrives.
            enmResult = myAppletRef.fncRegisterViewAtAppletItem("&&private&&ImportActive", false, intMylViewHandle, ref intPrivImportHdl, 0, 0);

            if (enmResult == GeneralCodes.S_OK)
            {
                // Reads the current value, not the shadow, of the import flag into the field that
                // NotifyChanged and SetAppletItemManagRef test.
                enmResult = myAppletRef.fncGetBoolean(intPrivImportHdl, ref blnImportInProcess, false);
            }
            return enmResult;
        }

        /// <summary>
        /// This method registers the variable associated with the button
        /// for the event reporting and the check on import.
        /// </summary>
        /// <returns>returns GeneralCodes enum which represents the error if any.</returns>
        private GeneralCodes UnRegisterForImport()
        {
            // Unregisters the import item and, on success, reads the flag once more through the
            // same handle.
            GeneralCodes enmResult = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intPrivImportHdl, false);
            if (enmResult == GeneralCodes.S_OK)
            {
                enmResult = myAppletRef.fncGetBoolean(intPrivImportHdl, ref blnImportInProcess, false);
            }
            return enmResult;
        }


        /// <summary>
        /// This method register FDTLocked
        /// </summary>
        /// <returns>returns GeneralCodes enum which represents the error if any.</returns>
        private GeneralCodes RegisterFdtLocked()
        {
            GeneralCodes enmResult;

            // Registers the FDT lock item; its notifications drive CallLockControls in
            // NotifyChanged.
            enmResult = myAppletRef.fncRegisterViewAtAppletItem("&&private_Fdt&&Locked", false, intMylViewHandle, ref intHdlFDTLock, 0, 0);

            return enmResult;
        }

        /// <summary>
        /// This method unregister FDTLocked
        /// </summary>
        /// <returns>returns GeneralCodes enum which represents the error if any.</returns>
        private GeneralCodes UnRegisterFdtLocked()
        {
            GeneralCodes enmResult = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intHdlFDTLock, false);

            return enmResult;
        }


        /// <summary>
        /// This method registers the variable of SaveToDatabaseActive
        /// </summary>
        /// <returns>returns GeneralCodes enum which represents the error if any.</returns>
        private GeneralCodes RegisterSaveToDatabaseActive()
        {
            GeneralCodes enmResult;

            // A failed registration is traced through the control's debugger helper, so myControl
            // must already be set.
            enmResult = myAppletRef.fncRegisterViewAtAppletItem("&&private&&SaveToDatabaseActive", false, intMylViewHandle, ref privHdlSaveToDataDatabaseActive, 0, 0);
            if (enmResult != GeneralCodes.S_OK)
            {
                myControl.objDTGDebuggerHelper.DTGTraceMessage(myControl.Name, Severity.Error, "Registration of &&private&&SaveToDatabaseActive failed");
            }
            return enmResult;
        }

        /// <summary>
        /// This method registers the variable of SaveToDatabaseActive
        /// </summary>
        /// <returns>returns GeneralCodes enum which represents the error if any.</returns>
        private GeneralCodes UnRegisterSaveToDatabaseActive()
        {
            GeneralCodes enmResult = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, privHdlSaveToDataDatabaseActive, false);

            if (enmResult != GeneralCodes.S_OK)
            {
                myControl.objDTGDebuggerHelper.DTGTraceMessage(myControl.Name, Severity.Error, "UnRegistration of &&private&&SaveToDatabaseActive failed");
            }
            return enmResult;
        }



        /// <summary>
        /// register the variable of Data Source
        /// </summary>
        /// <returns>returns GeneralCodes enum which represents the error if any.</returns>
        private GeneralCodes RegisterDataSource()
        {
            GeneralCodes enmResult;

            // Registered first in SetAppletItemManagRef; a failure here makes that method return
            // E_FAIL before anything else is registered.
            enmResult = myAppletRef.fncRegisterViewAtAppletItem("&&private&&CurrentSource", false, intMylViewHandle, ref privHdlDataSource, 0, 0);

            if (enmResult != GeneralCodes.S_OK)
            {
                myControl.objDTGDebuggerHelper.DTGTraceMessage(myControl.Name, Severity.Error, "Registration of &&private&&CurrentSource failed");
            }
            return enmResult;
        }

        /// <summary>
        /// unregister the variable of Data Source
        /// </summary>
        /// <returns>returns GeneralCodes enum which represents the error if any.</returns>
        private GeneralCodes UnRegisterDataSource()
        {
            GeneralCodes enmResult = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, privHdlDataSource, false);
            if (enmResult != GeneralCodes.S_OK)
            {
                myControl.objDTGDebuggerHelper.DTGTraceMessage(myControl.Name, Severity.Error, "UnRegistration of &&private&&CurrentSource failed");
            }
            return enmResult;
        }
        #endregion

        /// <summary>
        /// unregister the item
        /// </summary>
        /// <returns>returns GeneralCodes enum which represents the error if any.</returns>
        private GeneralCodes UnRegisterItemCheck()
        {
            // Unregisters the same buffers that RegisterItemCheck registered for the current
            // CycleTimeCheck; the returned code is that of the last call in the chosen case.
            GeneralCodes enmResult = GeneralCodes.E_FAIL;

            // Variables to be updated.
            try
            {
                // -1 means shadow data only, 0 means the current value, and any other value is a
                // cycle time with a connect signal.
                switch (myControl.CycleTimeCheck)
                {
                    case -1:        // Shadow data
                        enmResult = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemCheckHandle, true);
                        break;

                    // Releases both the current and shadow registrations, covering the
                    // device-object case in which RegisterItemCheck added a shadow registration.
                    case 0:
                        // Current value
                        enmResult = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemCheckHandle, false);
                        // Shadow value
                        enmResult = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemCheckHandle, true);
                        break;

                    // Cyclic items also drop the Connect item registered beside them.
                    default:
                        // Shadow value
                        enmResult = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemCheckHandle, true);
                        // Connect
                        enmResult = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMyConnectHandle, false);
                        break;
                }
            }
            catch (System.NullReferenceException)
            {
            }
            // Cleared even when an unregister call failed or threw, so RegisterStatus reports
            // false after any attempt.
            myControl.RegisterStatus = false;
            return enmResult;
        }

        /// <summary>
        /// registers the item
        /// </summary>
        /// <returns>returns GeneralCodes enum which represents the error if any.</returns>
        private GeneralCodes RegisterItemCheck()
        {
            // Registers the checked item and its companion items, reads the type, limits and
            // access flags, works out OEM access and user status, and shows the first value; any
            // lookup failure or an item type other than Boolean or UInt leads to
            // UnRegisterControlItem.
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            // Holds the OEM access value read during registration until UpdateOEMAccess uses it
            // after the try block.
            bool blnDummyOEM = false;

            // Variables to be registered
            try
            {
                // The data dictionary is taken from the manager; a null manager or dictionary
                // throws here and the catch leaves enmResult at E_FAIL.
                IDDManager ObjDD = this.myAppletRef.DDManagInst;
                switch (myControl.CycleTimeCheck)
                {
                    // Shadow-only item: the value shown is the shadow buffer.
                    case -1:        // Shadow data
                        enmResult = myAppletRef.fncRegisterViewAtAppletItemEx(myControl.ObjectNameCheck, true, intMylViewHandle, ref intMylItemCheckHandle, 0, 0);
                        blnShadow = true;
                        break;

                    // Registers the current value; device objects also get a shadow registration,
                    // which writes over intMylItemCheckHandle, and this decides whether the result
                    // is the first or second call's.
                    case 0:
                        enmResult = myAppletRef.fncRegisterViewAtAppletItemEx(myControl.ObjectNameCheck, false, intMylViewHandle, ref intMylItemCheckHandle, 0, 0);
                        if (ObjDD.IsDeviceObject(myControl.ObjectNameCheck))
                        {
                            blnDeviceObject = true;
                            enmResult = myAppletRef.fncRegisterViewAtAppletItem(myControl.ObjectNameCheck, true, intMylViewHandle, ref intMylItemCheckHandle, 0, 0);
                        }
                        blnShadow = false;
                        break;

                    // Cyclic item: the shadow is registered with the cycle time in milliseconds
                    // cut to a short, and the private Connect item is registered for the
                    // connection state.
                    default:
                        enmResult = myAppletRef.fncRegisterViewAtAppletItemEx(myControl.ObjectNameCheck, true, intMylViewHandle, ref intMylItemCheckHandle, 0, (short)myControl.CycleTimeCheck);
                        blnShadow = true;
                        // Connect
                        enmResult |= myAppletRef.fncRegisterViewAtAppletItem("&&private&&Connect", false, intMylViewHandle, ref intMyConnectHandle, 0, 0);
                        break;
                }

                // Stops before the user-level and type lookups if the item registration failed.
                if (enmResult != GeneralCodes.S_OK)
                {
                    return GeneralCodes.E_FAIL;
                }

                // "&&private&&UserLevel"
                enmResult = myAppletRef.fncRegisterViewAtAppletItem("&&private&&UserLevel", false, intMylViewHandle, ref intUserLevelHandle, 0, 0);
                // The user level is read only if its registration succeeded; otherwise
                // enmUserLevel keeps its earlier value.
                int intUserLvl = 0;
                if (enmResult == GeneralCodes.S_OK)
                {
                    enmResult = myAppletRef.GetUIntValue(intUserLevelHandle, ref intUserLvl);
                    enmUserLevel = (SV4USER)intUserLvl;
                }

                // "&&private&&OEM_ACCESS"
                enmResult |= myAppletRef.fncRegisterViewAtAppletItem("&&private&&OEM_ACCESS", false, intMylViewHandle, ref intOEMHandle, 0, 0);
                // The code from the OEM registration is replaced by this read's code, which in
                // turn is replaced by the data-type lookup below.
                enmResult = myAppletRef.fncGetBooleanValue(intOEMHandle, ref blnDummyOEM);

                // Datatype of item
                String strDataType;
                int intLength;
                FormatId enmFormatType;
                String strDisplayFormat;
                // Fills enmDataTypeCheck and the data length used to build intUint; the other out
                // values are not used.
                enmResult = ObjDD.GetObjectDataTypeInfo(myControl.ObjectNameCheck, out strDataType, out enmDataTypeCheck, out intLength, out enmFormatType, out strDisplayFormat);

                // Get Object Rest
                Flags intFlgs;
                double dblUpperLimit;
                double dblLowerLimit;
                string strDescription;
                string[] strValues;
                string strConstUnit;
                // Supplies the access flags; the test after the try sees the data-type and
                // object-rest lookups.
                enmResult |= ObjDD.GetObjectDataRest(myControl.ObjectNameCheck, out intFlgs, out dblUpperLimit, out dblLowerLimit, out strDescription, out strValues, out strConstUnit);
                // Mask from the data length: length 1 gives 1, length 16 gives 65535.
                intUint = (int)(System.Math.Pow(2, intLength) - 1);
                intFlags = intFlgs;
            }
            catch (System.NullReferenceException)
            {
            }

            if (enmResult == GeneralCodes.S_OK)
            {
                // Items with the OEM service flag need the OEM access value to be true; all others
                // are treated as OEM-allowed.
                if ((intFlags & Flags.Flags_OemService) != 0)
                {
                    blnOEMFlag = true;
                    UpdateOEMAccess(blnDummyOEM, true);
                }
                else
                {
                    UpdateOEMAccess(blnDummyOEM, false);
                }

                // Must follow UpdateOEMAccess because the OEM-service branch of UpdateUserStatus
                // reads blnOEMAllowed.
                UpdateUserStatus();

                // Only Boolean and UInt items can drive a checkbox; any other type is unregistered
                // again.
                if (enmDataTypeCheck == DataTypeId.DataTypeId_Boolean || enmDataTypeCheck == DataTypeId.DataTypeId_UInt)
                {
                    int intTempValue = 0;
                    // A UInt item with a zero mask keeps intTempValue at 0 and is not read.
                    if (enmDataTypeCheck == DataTypeId.DataTypeId_UInt)
                    {
                        if (intUint != 0)
                        {
                            int intVal = 0;
                            enmResult = myAppletRef.GetUInt(intMylItemCheckHandle, ref intVal, blnShadow);
                            // Maps 1 to 1 and 0 to 0, and any other value, such as 5, to 2, so the
                            // checkbox receives 0, 1 or 2.
                            if (intVal == 1)
                            {
                                intTempValue = 1;                               
                            }
                            else if (intVal == 0)
                            {
                                intTempValue = 0;
                            }

                            else
                            {
                                intTempValue = 2;
                            }

                            
                        }
                    }
                    else
                    {
                        // Boolean items read the current value or the shadow, as blnShadow chose.
                        bool bValue = false;
                        enmResult = myAppletRef.fncGetBoolean(intMylItemCheckHandle, ref bValue, blnShadow);
                        if (bValue)
                        {
                            intTempValue = 1;                           
                        }
                        else
                        {
                            intTempValue = 0;                            
                        }
                    }
                    // The view can be called off the UI thread, so the control is updated through
                    // BeginInvoke when InvokeRequired is true.
                    if (myControl.InvokeRequired)
                    {
                        myControl.BeginInvoke(new DTGCheckBox.SetCheckBoxStateDelegate(myControl.CallSetCheckBoxState), intTempValue);
                    }
                    else
                    {
                        myControl.CallSetCheckBoxState(intTempValue);                        
                    }
                    // Set only on this path; the failure paths leave RegisterStatus to
                    // UnRegisterItemCheck, which sets it false.
                    myControl.RegisterStatus = true;
                }
                else
                {
                    // A wrong data type unregisters the item and the view, but enmResult still
                    // holds the lookup result.
                    UnRegisterControlItem();
                }
            }
            else
            {
                UnRegisterControlItem();
            }
            return enmResult;
        }

        /// <summary>
        /// blnOEMAllowed becomes false only when bValue is false and flag is true; for example
        /// (false, false) gives true and (true, true) gives true.
        /// </summary>
        private void UpdateOEMAccess(bool bValue, bool flag)
        {
            if (!bValue)
            {
                if (flag)
                {
                    blnOEMAllowed = false;
                    return;
                }
            }
            blnOEMAllowed = true;
        }

        /// <summary>
        /// Update the user status.
        /// </summary>
        private void UpdateUserStatus()
        {
            //Let us assume, the control is readonly
            enmUserStatusCheck = UserStatus.ReadOnly;

            // Only writable, non-cyclic items can become ReadWrite; otherwise the status stays
            // ReadOnly and the control's text is not updated.
            if (((intFlags & Flags.Flags_Write) != 0) && (myControl.CycleTimeCheck == 0))
            {
                // Let us assume, the control is readonly
                enmUserStatusCheck = UserStatus.ReadOnly;
                // Checks the role flags in a fixed order and the first one set decides: Operator
                // admits operator, maintenance and planning engineer; Maintenance admits
                // maintenance and planning engineer; PlanningEngineer admits only planning
                // engineer.
                if ((intFlags & Flags.Flags_Operator) != 0)
                {
                    if (
                            enmUserLevel == SV4USER.OPERATOR
                            || enmUserLevel == SV4USER.MAINTENANCE
                            || enmUserLevel == SV4USER.PLANNINGENGINEER
                            || (enmUserLevel == SV4USER.PLANNINGENGINEER && blnOEMAllowed)
                        )
                    {
                        enmUserStatusCheck = UserStatus.ReadWrite;
                    }
                }
                else if ((intFlags & Flags.Flags_Maintenance) != 0)
                {
                    if (
                            enmUserLevel == SV4USER.MAINTENANCE
                            || enmUserLevel == SV4USER.PLANNINGENGINEER
                            || (enmUserLevel == SV4USER.PLANNINGENGINEER && blnOEMAllowed)
                        )
                    {
                        enmUserStatusCheck = UserStatus.ReadWrite;
                    }
                }
                else if ((intFlags & Flags.Flags_PlanningEngineer) != 0)
                {
                    if (
                            enmUserLevel == SV4USER.PLANNINGENGINEER
                            || (enmUserLevel == SV4USER.PLANNINGENGINEER && blnOEMAllowed)
                        )
                    {
                        enmUserStatusCheck = UserStatus.ReadWrite;
                    }
                }
                else if ((intFlags & Flags.Flags_OemService) != 0)
                {
                    // An item with only the OEM service flag is writable only for a planning
                    // engineer while OEM access is allowed.
                    if (
                            (enmUserLevel == SV4USER.PLANNINGENGINEER && blnOEMAllowed)
                        )
                    {
                        enmUserStatusCheck = UserStatus.ReadWrite;
                    }
                }
                else
                {
                    enmUserStatusCheck = UserStatus.ReadOnly;
                }
                // Updates the control's status text with the new status.
                if (myControl != null)
                {
                    myControl.SwitchUserStatusText(enmUserStatusCheck);
                }
            }
        }

        /// <summary> This method will increment or decrement the data change counter</summary>
        /// <param name="status"> status of set icon</param>
        /// <param name="prevStatus"> status of previous set icon</param>
        internal void UpdateDataChangeStatus(ParameterIcon status, ParameterIcon prevStatus)
        {
            // Dirty counters
            int intModified = -1;
            // Starts at -1 so that a failed read skips the decrements below, which require a count
            // above zero.
            int intInvalid = -1;
            int intInsecure = -1;
            // Reads the current values of the three shared counters before changing them; the
            // manager's increment and decrement calls receive them by reference.
            myAppletRef.GetUInt(intDataModifiedHandle, ref intModified, false);
            myAppletRef.GetUInt(intDataInvalidHandle, ref intInvalid, false);
            myAppletRef.GetUInt(intDataInsecureHandle, ref intInsecure, false);

            // Raises the counter of the new status and lowers the counter of the previous one, but
            // never below zero. For example, Modified 3 and Invalid 1 with status Invalid and
            // prevStatus Modified give Modified 2 and Invalid 2. Callers in this class only call
            // it when the icon actually changes.
            switch (status)
            {
                case ParameterIcon.Modified:
                    myAppletRef.fncIncrementIntValue(intDataModifiedHandle, ref intModified);
                    switch (prevStatus)
                    {
                        case ParameterIcon.Insecure:
                            if (intInsecure > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataInsecureHandle, ref intInsecure);
                            }
                            break;
                        case ParameterIcon.Invalid:
                            if (intInvalid > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataInvalidHandle, ref intInvalid);
                            }
                            break;
                    }
                    break;
                case ParameterIcon.Invalid:
                    myAppletRef.fncIncrementIntValue(intDataInvalidHandle, ref intInvalid);
                    switch (prevStatus)
                    {
                        case ParameterIcon.Modified:
                            if (intModified > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataModifiedHandle, ref intModified);
                            }
                            break;
                        case ParameterIcon.Insecure:
                            if (intInsecure > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataInsecureHandle, ref intInsecure);
                            }
                            break;
                    }
                    break;
                case ParameterIcon.Insecure:
                    myAppletRef.fncIncrementIntValue(intDataInsecureHandle, ref intInsecure);
                    switch (prevStatus)
                    {
                        case ParameterIcon.Modified:
                            if (intModified > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataModifiedHandle, ref intModified);
                            }
                            break;
                        case ParameterIcon.Invalid:
                            if (intInvalid > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataInvalidHandle, ref intInvalid);
                            }
                            break;
                    }
                    break;
                // Clearing an icon only lowers the previous status's counter.
                case ParameterIcon.None:
                    switch (prevStatus)
                    {
                        case ParameterIcon.Modified:
                            if (intModified > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataModifiedHandle, ref intModified);
                            }
                            break;
                        case ParameterIcon.Invalid:
                            if (intInvalid > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataInvalidHandle, ref intInvalid);
                            }
                            break;
                        case ParameterIcon.Insecure:
                            if (intInsecure > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataInsecureHandle, ref intInsecure);
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Stores the manager first, because SetAppletItemManagRef and every later call use
        /// myAppletRef rather than their own argument, and then registers this object as a view.
        /// </summary>
        internal GeneralCodes RegisterControlItem(IAppletItemManager clsAppletItemManager)
        {
            myAppletRef = clsAppletItemManager;
            GeneralCodes enmResult = GeneralCodes.E_FAIL;

            try
            {
                // A null manager throws here and the method returns E_FAIL.
                enmResult = myAppletRef.fncRegisterView(this);
            }
            catch (System.NullReferenceException)
            {
            }
            return enmResult;
        }

        internal GeneralCodes UnRegisterControlItem()
        {
            // The view is unregistered only if the item unregistration succeeded.
            GeneralCodes enmResult = UnRegisterItemCheck();
            if (enmResult == GeneralCodes.S_OK)
            {
                enmResult = myAppletRef.fncUnRegisterView(this);
            }
            return enmResult;
        }


        /// <summary>
        /// Writes the checkbox state to the checked item: with a nonzero mask the current value is
        /// read, the mask bits are set or cleared, and any nonzero result is stored as 1; otherwise
        /// it is written as a boolean.
        /// </summary>
        internal GeneralCodes fncPutAsBoolean(bool bValue)
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            double dblTempVal = 0;
            try
            {
                //Only if this checkbox has a reset signal
                if (intUint != 0)
                {
                    // Read Current value first
                    enmResult = myAppletRef.fncGetUIntValue(intMylItemCheckHandle, ref dblTempVal);
                    // Nothing is written if the read fails.
                    if (enmResult == GeneralCodes.S_OK)
                    {
                        if (bValue)
                        {
                            // With mask 255 and current 0, true gives 255, which the step below
                            // turns into 1.
                            dblTempVal = (int)dblTempVal | intUint;
                        }
                        else
                        {
                            // With mask 255 and current 1, false gives 0; bits above the mask
                            // survive, so a current 256 gives 256 and is then stored as 1.
                            dblTempVal = (int)dblTempVal & ~intUint;
                        }
                        if (dblTempVal != 0)
                        {
                            dblTempVal = 1;
                        }
                        // The result is always written as 0 or 1.
                        enmResult = myAppletRef.fncPutUIntValue(intMylItemCheckHandle, dblTempVal);
                    }
                }
                else
                {
                    // Put the Value as boolean
                    enmResult = myAppletRef.fncPutBooleanValue(intMylItemCheckHandle, bValue);
                }
            }
            catch (System.NullReferenceException)
            {
            }
            return enmResult;
        }

        /// <summary> Counter for the number of checkbox containing the same DataSetStatus item</summary>
        internal GeneralCodes IncrementDataSetStatusCount()
        {
            // Raises the shared DatasetStatus count; it needs the handle from
            // RegisterDataSetStatus, and a null manager returns E_FAIL.
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            try
            {
                enmResult = myAppletRef.fncIncrementIntValue(privHdlDataSetStatus, ref intDataSetStatusCount);
            }
            catch (System.NullReferenceException)
            {
            }
            return enmResult;
        }

        /// <summary>Counter for the number of checkbox containing the same DataSetStatus item</summary>
        internal GeneralCodes DecrementDataSetStatusCount()
        {
            // Lowers the same count through the same handle; it returns E_FAIL if the manager is
            // null.
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            try
            {
                enmResult = myAppletRef.fncDecrementIntValue(privHdlDataSetStatus, ref intDataSetStatusCount);
            }
            catch (System.NullReferenceException)
            {
            }
            return enmResult;
        }

        /// <summary>
        /// The setter also updates the control's status text, so it needs myControl set.
        /// </summary>
        internal UserStatus UserStatusCheck
        {
            get
            {
                return this.enmUserStatusCheck;
            }
            set
            {
                this.enmUserStatusCheck = value;
                this.myControl.SwitchUserStatusText(this.enmUserStatusCheck);
            }
        }

        /// <summary>
        /// Must be set before registration, since RegisterItemCheck, UpdateUserStatus and
        /// NotifyChanged dereference the control.
        /// </summary>
        internal DTGCheckBox SetControlRef
        {
            set
            {
                myControl = value;
            }
        }

        internal int State
        {
            get
            {
                return this.intState;
            }
            set
            {
                this.intState = value;
            }
        }

        /// <summary>
        /// Nothing to release; it returns S_OK.
        /// </summary>
        ViewResult IView.Destroy()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// No visibility handling; Hide and Show both return S_OK.
        /// </summary>
        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Notifies the View about changed BufferValues
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int iStateInfo, int lUserlong)
        {
            // Sorts each notification by comparing its handle with the stored handles in order,
            // and the first match wins; it always returns S_OK, whatever the reads report.
            GeneralCodes enmResult;
            // Stays 0 if neither refresh branch of the item section runs, and that 0 is then used
            // in the import comparison.
            int intValue = 0;
            #region UPDATE FROM SHADOW VALUE
            if (lAppletItemHandle == intMylItemCheckHandle)
            {
                // Shadow value
                if (bShadowValue)
                {
                    // Any shadow notification updates the stored original shadow state, even when
                    // the checkbox shows the current value.
                    intValue = GetValue(true);
                    myControl.intOriginalShadowState = intValue;
                }
                // The checkbox is redrawn only for the buffer it displays.
                if (blnShadow == bShadowValue)
                {
                    intValue = GetValue(bShadowValue);
                    if (myControl.InvokeRequired)
                    {
                        myControl.BeginInvoke(new DTGCheckBox.SetCheckBoxStateDelegate(myControl.CallSetCheckBoxState), intValue);
                    }
                    else
                    {
                        myControl.CallSetCheckBoxState(intValue);
                    }

                    // State bit 8 makes the control's current CheckState the original value state.
                    if ((iStateInfo & 8) != 0)
                    {
                        myControl.intOriginalValueState = (int)myControl.CheckState;
                    }


                    //DataSet
                    enmResult = myAppletRef.GetUIntValue(privHdlDataSource, ref intDataSet);
                    // The original value follows the data source: working copy takes the value
                    // state, and shadow copy takes the shadow state for device objects and the
                    // value state otherwise.
                    if (enmResult == GeneralCodes.S_OK)
                    {
                        if (intDataSet == 1) // Working Copy
                        {
                            myControl.intOriginalValue = myControl.intOriginalValueState;
                        }
                        else if (intDataSet == 2) // shadow Copy
                        {
                            intValue = GetValue(true);
                            myControl.intOriginalShadowState = intValue;
                            if (blnDeviceObject)
                            {
                                myControl.intOriginalValue = myControl.intOriginalShadowState;
                            }
                            else
                            {
                                myControl.intOriginalValue = myControl.intOriginalValueState;                                
                            }
                        }
                    }
                }
                //Modified status
                if ((iStateInfo & 1) != 0)
                {
                    // Bit 1 of the state info marks the item as modified.
                    blnDirty = true;
                }
                else
                {
                    blnDirty = false;
                }

                // Outside an import the control decides its own icon; during an import the icon is
                // set here.
                if (!(blnImportInProcess)) 
                {
                    myControl.IconLogic();
                }
                else// Update even if import is in process
                {
                    int intCompensateValue = GetOldValue();
                    // Marks the item Modified when its old value differs from the value just read,
                    // the control is enabled and no icon is set, and raises the modified counter
                    // once.
                    if (intCompensateValue.CompareTo(intValue) != 0 && myControl.Enabled && myControl.SetIcon == ParameterIcon.None)
                    {
                        this.UpdateDataChangeStatus(ParameterIcon.Modified, myControl.SetIcon);
                        myControl.SetIcon = ParameterIcon.Modified;
                        myControl.WriteToolTipIcon(MODIFIED);
                    }
                }
            }
            #endregion
            #region UPDATE FROM ShowOEMUsersText
            else if (lAppletItemHandle == intOEMHandle)
            {
                // Re-reads OEM access and recomputes blnOEMAllowed with the same flag choice as
                // registration; user status is not recomputed here.
                bool blnValue = false;
                enmResult = myAppletRef.fncGetBooleanValue(intOEMHandle, ref blnValue);
                // Test OEM flag
                if (blnOEMFlag)
                {
                    // Yes OEM flag, Tooltip wanted
                    UpdateOEMAccess(blnValue, true);
                }
                else
                {
                    UpdateOEMAccess(blnValue, false);
                }
            }
            #endregion
            #region UPDATE FROM IMPORT STATUS
            else if (lAppletItemHandle == intPrivImportHdl)
            {
                // Keeps blnImportInProcess in step with the ImportActive item.
                enmResult = myAppletRef.fncGetBoolean(intPrivImportHdl, ref blnImportInProcess, false);
            }
            #endregion
            #region UPDATE BYTECONNECT
            else if (lAppletItemHandle == intMyConnectHandle)
            {
                try
                {
                    // Reads the connect value and acts only when it differs from intConnectState.
                    enmResult = myAppletRef.GetUIntValue(intMyConnectHandle, ref intValue);
                    if (enmResult == GeneralCodes.S_OK)
                    {
                        if (intConnectState == intValue)
                        {
                            return ViewResult.S_OK;
                        }
                        intConnectState = intValue;
                        // The connection display applies only to cyclic or shadow-only items.
                        if (myControl.CycleTimeCheck != 0)
                        {
                            // Reads the connect value a second time before choosing the display.
                            enmResult = myAppletRef.GetUIntValue(intMyConnectHandle, ref intValue);
                            if (enmResult == GeneralCodes.S_OK)
                            {
                                // Value 2 shows the control as connected. Any other value, or a
                                // failed read, shows it as disconnected.
                                if (intValue == 2)
                                {
                                    if (myControl.InvokeRequired)
                                    {
                                        myControl.BeginInvoke(new AsynchDelegate(myControl.SwitchConnectState), true);
                                    }
                                    else
                                    {
                                        myControl.SwitchConnectState(true); ;
                                    }
                                }
                                else
                                {
                                    if (myControl.InvokeRequired)
                                    {
                                        myControl.BeginInvoke(new AsynchDelegate(myControl.SwitchConnectState), false);
                                    }
                                    else
                                    {
                                        myControl.SwitchConnectState(false);
                                    }
                                }

                            }
                            else
                            {
                                // A failed second read also shows the control as disconnected.
                                if (myControl.InvokeRequired)
                                {
                                    myControl.BeginInvoke(new AsynchDelegate(myControl.SwitchConnectState), false);
                                }
                                else
                                {
                                    myControl.SwitchConnectState(false);
                                }
                            }
                        }
                    }
                }
                catch (System.NullReferenceException)
                {
                }
            }
            #endregion
            #region FDTLOCK
            else if (lAppletItemHandle == intHdlFDTLock)
            {
                // Starts as true, but the lock is applied only after a successful read.
                bool blnFdtLocked = true;
                enmResult = myAppletRef.fncGetBooleanValue(intHdlFDTLock, ref blnFdtLocked);
                if (enmResult == GeneralCodes.S_OK)
                {
                    // Locks the control on the UI thread and records that this view did so.
                    if (blnFdtLocked)
                    {
                        blnFDTCheck = true;
                        if (myControl.InvokeRequired)
                        {
                            myControl.BeginInvoke(new DTGCheckBox.LockControlsDelegate(myControl.CallLockControls), true);
                        }
                        else
                        {
                            myControl.CallLockControls(true);
                        }
                    }
                    else
                    {
                        // An unlock is applied only after an earlier lock, so repeated false
                        // values do nothing.
                        if (blnFDTCheck)
                        {
                            blnFDTCheck = false;
                            if (myControl.InvokeRequired)
                            {
                                myControl.BeginInvoke(new DTGCheckBox.LockControlsDelegate(myControl.CallLockControls), false);
                            }
                            else
                            {
                                myControl.CallLockControls(false);
                            }
                        }
                    }
                }
            }
            #endregion
            #region PRIV_HDL_DATA_SOURCE
            else if (lAppletItemHandle == privHdlDataSource)
            {
                // Acts only when the data source actually changes.
                int intPrevSource = intDataSet;
                enmResult = myAppletRef.GetUIntValue(privHdlDataSource, ref intDataSet);
                if (intPrevSource != intDataSet)
                {
                    if (enmResult == GeneralCodes.S_OK)
                    {
                        // Working copy: the current value becomes both the original value state
                        // and the original value.
                        if (intDataSet == 1) // Working Copy
                        {
                            intValue = GetValue(false);
                            myControl.intOriginalValueState = intValue;
                            myControl.intOriginalValue = intValue;
                        }
                        else if (intDataSet == 2) // shadow Copy
                        {
                            // Shadow copy: the shadow value, which GetValue reads from the shadow
                            // buffer only for device objects, becomes the original shadow state
                            // and the original value.
                            intValue = GetValue(true);
                            myControl.intOriginalShadowState = intValue;
                            if (blnDeviceObject)
                            {
                                myControl.intOriginalValue = intValue;
                            }
                            else
                            {
                                myControl.intOriginalValue = intValue;                                
                            }                            
                        }
                    }
                    // Refreshes the icon after any change of source, including when the read
                    // failed.
                    myControl.IconLogic();
                }
            }
            #endregion
            #region INTUSERLEVEL
            else if (lAppletItemHandle == intUserLevelHandle)
            {
                // User-level notifications without state bit 16 are ignored.
                if ((iStateInfo & 16) == 0)
                {
                    return ViewResult.S_OK;
                }
                enmResult = myAppletRef.GetUIntValue(intUserLevelHandle, ref intValue);
                // Re-reads the user level and recomputes the read or write status of the control.
                enmUserLevel = (SV4USER)intValue;
                UpdateUserStatus();
            }
            #endregion
            #region SAVED TO DATABASE ACTIVE
            else if (lAppletItemHandle == privHdlSaveToDataDatabaseActive)
            {
                // Keeps blnSaveToDatabaseActive in step with the SaveToDatabaseActive item.
                enmResult = myAppletRef.fncGetBooleanValue(privHdlSaveToDataDatabaseActive, ref blnSaveToDatabaseActive);
            }
            #endregion
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Registers everything the view needs in a fixed order, using myAppletRef from
        /// RegisterControlItem and ignoring clsAppletItemManager.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            // Stored first because every registration below passes it.
            intMylViewHandle = lViewHandle;
            intArray = new int[2];

            // Source registration
            GeneralCodes enmResult = RegisterDataSource();
            // Without the data source nothing else is registered.
            if (enmResult != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }
            // Register Item and display value.
            enmResult = RegisterItemCheck();
            // A failed item registration stops here; by then RegisterItemCheck has already
            // unregistered the view.
            if (enmResult != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }
            // Register Button for event.
            if (enmResult == GeneralCodes.S_OK)
            {
                // The next four registrations each run only if the one before succeeded, but their
                // failure does not end the method, because enmResult is replaced by the handle
                // lookups below.
                enmResult = RegisterForImport();
            }

            if (enmResult == GeneralCodes.S_OK)
            {
                enmResult = RegisterFdtLocked();
            }
            //Register  DataSetStatus
            if (enmResult == GeneralCodes.S_OK)
            {
                enmResult = this.RegisterDataSetStatus();
            }
            if (enmResult == GeneralCodes.S_OK)
            {
                enmResult = RegisterSaveToDatabaseActive();
            }

            // The state shown after registration becomes both the accepted view value and the
            // original value.
            intViewValue = (int)myControl.CheckState;
            // Register item and display value.
            myControl.intOriginalValue = (int)myControl.CheckState;

            //Dirty Registration
            enmResult = myAppletRef.GetItemHandle("&&private&&DataModified", out intDataModifiedHandle);
            // The dirty counters are found with GetItemHandle, not registered; any failed lookup
            // returns E_FAIL.
            if (enmResult != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }
            enmResult = myAppletRef.GetItemHandle("&&private&&DataInsecure", out intDataInsecureHandle);
            if (enmResult != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }

            enmResult = myAppletRef.GetItemHandle("&&private&&DataInvalid", out intDataInvalidHandle);
            if (enmResult != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }


            // If an import is running, a difference between the old value and the shown state
            // marks the item Modified at once.
            if (blnImportInProcess)
            {
                int intCompensateValue = GetOldValue();
                if (intCompensateValue.CompareTo(this.intViewValue) != 0)
                {
                    // The counter is raised only when the icon was not already Modified, so a
                    // second call does not count it twice.
                    if (myControl.SetIcon != ParameterIcon.Modified)
                    {
                        this.UpdateDataChangeStatus(ParameterIcon.Modified, myControl.SetIcon);
                    }
                    myControl.SetIcon = ParameterIcon.Modified;
                    myControl.WriteToolTipIcon(MODIFIED);
                }
            }
            // Reached only after the last lookup succeeded, so this returns S_OK.
            if (enmResult == GeneralCodes.S_OK)
            {
                return ViewResult.S_OK;
            }
            else
            {
                return ViewResult.E_FAIL;
            }
        }

        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Reads the item's value as 0, 1 or 2 for the checkbox; a shadow read is honoured only for
        /// device objects, and read failures leave the result 0.
        /// </summary>
        internal int GetValue(bool bShadow)
        {
            if (!blnDeviceObject)
            {
                bShadow = false;
            }
            int intTempValue = 0;
            // UInt items with a zero mask return 0 without a read.
            if (enmDataTypeCheck == DataTypeId.DataTypeId_UInt)
            {
                if (intUint != 0)
                {
                    int intVal = 0;
                    myAppletRef.GetUInt(intMylItemCheckHandle, ref intVal, bShadow);
                    // For example, a stored 1 returns 1, 0 returns 0, and 3 returns 2.
                    if (intVal == 1)
                    {
                        intTempValue = 1;                        
                    }
                    else if (intVal == 0)
                    {
                        intTempValue = 0;
                    }

                    else
                    {
                        intTempValue = 2;
                    }
                }
            }
            else
            {
                // Any type other than UInt is read as a boolean.
                bool bValue = false;
                myAppletRef.fncGetBoolean(intMylItemCheckHandle, ref bValue, bShadow);
                if (bValue)
                {
                    intTempValue = 1;                    
                }
                else
                {
                    intTempValue = 0;                    
                }
            }
            return intTempValue;
        }

        /// <summary>
        /// Same mapping as GetValue, but from the manager's old value, which holds the value before
        /// the last change; no shadow choice.
        /// </summary>
        internal int GetOldValue()
        {
            int intTempValue = 0;

            if (enmDataTypeCheck == DataTypeId.DataTypeId_UInt)
            {
                if (intUint != 0)
                {
                    int intVal = 0;
                    myAppletRef.GetUIntOldValue(intMylItemCheckHandle, ref intVal);
                    if (intVal == 1)
                    {
                        intTempValue = 1;                        
                    }
                    else if (intVal == 0)
                    {
                        intTempValue = 0;
                    }

                    else
                    {
                        intTempValue = 2;
                    }
                }
            }
            else
            {
                bool bValue = false;
                myAppletRef.fncGetBooleanOldValue(intMylItemCheckHandle, ref bValue);
                if (bValue)
                {
                    intTempValue = 1;                    
                }
                else
                {
                    intTempValue = 0;                    
                }
            }
            return intTempValue;
        }

        /// <summary>
        /// Applies the checkbox state to the item or, with bDiscard, puts back the last accepted
        /// state; it writes an audit entry when the value changes and clears the change icon for
        /// non-cyclic items. It returns false only when a null reference is hit.
        /// </summary>
        internal bool Change(bool bDiscard)
        {
            try
            {
                if (myControl == null)
                {
                    return true;
                }

                // Write the information to the audit trail before changing the value.
                int intValBeforeChange;
                int intValAfterChange;
                // Discard restores intViewValue; when InvokeRequired, the restore is only queued
                // on the UI thread.
                if (bDiscard)
                {
                    if (myControl != null)
                    {
                        if (myControl.InvokeRequired)
                        {
                            myControl.BeginInvoke(new DTGCheckBox.SetCheckBoxStateDelegate(myControl.CallSetCheckBoxState), intViewValue);
                        }
                        else
                        {
                            myControl.CallSetCheckBoxState(intViewValue);
                        }
                    }
                }
                else
                {
                    // Accepting makes the current state the new view value and updates the
                    // originals by data source, as NotifyChanged does.
                    this.intViewValue = (int)(myControl.CheckState);
                    if (intDataSet == 1) // Working Copy
                    {
                        myControl.intOriginalValueState = (int)myControl.CheckState;
                        myControl.intOriginalValue = (int)myControl.CheckState;
                    }
                    else if (intDataSet == 2) // shadow Copy
                    {
                        myControl.intOriginalShadowState = (int)myControl.CheckState;
                        if (blnDeviceObject)
                        {
                            myControl.intOriginalValue = (int)myControl.CheckState;
                        }
                        else
                        {
                            myControl.intOriginalValue = myControl.intOriginalValueState;                            
                        }
                    }
                }
                // The audit entry compares the old value with the current, non-shadow, value
                // before the write below.
                intValBeforeChange = GetOldValue();
                intValAfterChange = GetValue(false);
                // If bDiscard and last before change value is similar to current value ,there is no
                // need to write to trail. 
                if (intValBeforeChange.CompareTo(intValAfterChange) != 0)
                {
                    // Only a real difference is written to the audit trail.
                    myControl.objParent.PerformAuditTrailVariableEvent(myControl.ObjectNameCheck, intValBeforeChange.ToString(), intValAfterChange.ToString());
                }

                // Set around the write to the item and reset afterwards.
                blnApplyingDisplayValChanges = true;
                fncPutAsBoolean(myControl.Checked);
                // During an import the value is written a second time.
                if (blnImportInProcess)
                {
                    fncPutAsBoolean(myControl.Checked);
                }
                blnApplyingDisplayValChanges = false;
                // Only accepted changes are saved to the database; a discard is not.
                if (!bDiscard)
                {
                    myAppletRef.fncSaveParameterToDataBase(intMylItemCheckHandle);
                }
                intValBeforeChange = GetOldValue();
                intValAfterChange = GetValue(false);
                // Non-cyclic items leave the changed state: the previous icon's counter is lowered
                // and the icon and tooltip are cleared.
                if (myControl.CycleTimeCheck == 0)
                {
                    if (myControl.SetIcon != ParameterIcon.None)
                    {
                        this.UpdateDataChangeStatus(ParameterIcon.None, myControl.SetIcon);
                    }
                    myControl.SetIcon = ParameterIcon.None;
                    myControl.WriteToolTipIcon(NONE);
                }

                return true;
            }
            catch (System.NullReferenceException)
            {
                return false;
            }
        }

        /// <summary>
        /// Signature that BeginInvoke needs to call the control's SwitchConnectState with one bool
        /// on the UI thread.
        /// </summary>
        public delegate void AsynchDelegate(bool value);
    }//class DTGCheckBoxView

}//namespace
