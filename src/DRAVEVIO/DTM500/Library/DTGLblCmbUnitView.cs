/*
 * Binds a combo box with a unit label (objControl) to applet items held by an item manager,
 * tracking the selected enumeration value, its unit caption, access rights and change counters.
 * RegisterControlItem stores the manager and registers the view. SetControlRef must also be set
 * before SetAppletItemManagRef runs, since that method registers the combo, unit, import, locked
 * and dataset-status items, builds the first list through FillCombo and looks up the
 * modified/invalid/insecure counter handles. NotifyChanged then dispatches each manager
 * notification by item handle to refresh the list, unit caption, connect state, lock state or user
 * level. Change commits or discards the user's selection and writes it back through the manager.
 * UpdateDataChangeStatus keeps the shared modified, invalid and insecure counters in step with the
 * icon shown on the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

namespace DRAVEVIO.DTM500.Library
{
    internal class DTGLblCmbUnitView : IView
    {
		#region member fields/properties
		/// <summary>
		/// Tooltip keys passed to objControl.WriteToolTipIcon: MODIFIED is written when an import
		/// leaves the value different from its old value, and NONE when Change resets the icon of a
		/// cyclic control.
		/// </summary>
		private const String MODIFIED = "DTM_Tooltip_Modified";
		private const String INVALID  = "DTM_Tooltip_Invalid" ;
		private const String INSECURE = "DTM_Tooltip_Insecure";
		private const String NONE	  = ""					  ;

		/// <summary>
		/// Filled by GetObjectDataTypeInfo in RegisterItemUnit, together with strUnitFormatData.
		/// NotifyChanged uses it to choose between enumeration lookup and composite formatting for
		/// the unit caption.
		/// </summary>
		private FormatId enmFormatUnit;
		private string strUnitFormatData;
		/// <summary>
		/// Filled in RegisterItemCombo and used by FillCombo as the key for GetEnumerationData;
		/// FillCombo re-reads it from the type info when that lookup fails.
		/// </summary>
		private string strComboFormatData;
		
		/// <summary>
		/// Access mode worked out in RegisterItemCombo. ShadowStatusCombo only passes the dirty
		/// state on to the control when this is ReadWrite or WriteOnlyToFile.
		/// </summary>
		internal UserStatus enmUserStatusCombo;
		SV4USER enmUserLevel;
		/// <summary>
		/// Taken from bit 0 of lStateInfo in the combo branch of NotifyChanged, and handed to the
		/// control through ShadowStatusCombo in FillCombo.
		/// </summary>
		private Boolean blnDirty = false;
		/// <summary>
		/// False only for cycle time 0; true for -1 and for positive cycle times. It decides which
		/// value is read, whether the limit set filters the list, and which registration flag is
		/// used when unregistering.
		/// </summary>
		private Boolean blnShadow = false;
		/// <summary>
		/// -1 means the combo item has not been registered yet; ComboValue and the limit-set branch
		/// of NotifyChanged test for it.
		/// </summary>
		internal int intMylItemComboHandle = -1;
		/// <summary>
		/// Snapshot of the selected index, together with strUnitText holding the unit caption,
		/// taken at load and on every commit; Change(true) restores both.
		/// </summary>
		int intstrText = -1;
		String strUnitText = string.Empty;
		
		/// <summary>
		/// View handle received in SetAppletItemManagRef and passed to every register and
		/// unregister call.
		/// </summary>
		int intMylViewHandle = 0;
		int intMyConnectHandle;
		int intMylLimitSetHandle;
		int intUserLevelHdl = 0;
		int intMylItemUnitHandle;
		int intHdlUserLevel;


		DTGLblCmbUnit objControl = null;
		internal IAppletItemManager objAppManager = null;
		Boolean blnIsParameterize = false;	

		internal Boolean blnLoad = false;
		/// <summary>
		/// Exposes blnFirstLoad, which is true only while RegisterItemCombo runs its first
		/// FillCombo.
		/// </summary>
		internal Boolean Counter
		{
			get
			{
				return blnFirstLoad;
			}
		}
		/// <summary>
		/// Handle of "&amp;&amp;private&amp;&amp;DatasetStatus", whose counter is changed by
		/// IncrementDataSetStatusCount and DecrementDataSetStatusCount.
		/// </summary>
		private int intPrivHdlDataSetStatus = 0;
		/// <summary>
		/// Counter handles looked up by name in SetAppletItemManagRef and read or adjusted only by
		/// UpdateDataChangeStatus.
		/// </summary>
		private int intDataModifiedHandle = 0;
		private int intDataInvalidHandle = 0;
		private int intDataInsecureHandle = 0;
		private bool blnFirstLoad = false;
		private int intPrivImportHdl;
		private int intPrivDataSourceHdl;
		/// <summary>
		/// One entry per enumeration key, filled by fncGetOctets in FillCombo. A nonzero entry at
		/// index i lets the key at the same position in the dictionary's key order into the list.
		/// </summary>
		int[] arrBytLimitValue = new int[] { };
		/// <summary>
		/// Mirrors "&amp;&amp;private&amp;&amp;ImportActive". It is read at registration and
		/// refreshed on each notification of that item.
		/// </summary>
		private Boolean blnImportInProces = false;
		/// <summary>
		/// Set by GetObjectDataLimits. When true, FillCombo treats the limit array as ordered by
		/// ascending key and remaps it to dictionary order.
		/// </summary>
		private Boolean blnSortedinSVD = false;
		/// <summary>
		/// Written only by UpdateOEMAccess and read by the OEM-service access rule in
		/// RegisterItemCombo.
		/// </summary>
		private Boolean blnOEMAllowed = false;
		private int     intOEMHandle;
        /// <summary>
        /// Set when the combo item carries Flags_OemService, so later OEM-access notifications call
        /// UpdateOEMAccess with flag true.
        /// </summary>
        private bool blnOEMFlag = false;
		/// <summary>
		/// Remembers that a lock was applied, so an unlocked value only unlocks the controls after
		/// an earlier lock.
		/// </summary>
		private Boolean blnFDTCheck = false;
		/// <summary>
		/// Current value of "&amp;&amp;private&amp;&amp;CurrentSource". Values 1 and 2 choose how
		/// the original combo value is taken in NotifyChanged and Change.
		/// </summary>
		internal int intDataSet;


		#endregion

		#region defined DRAVEVIO.DTM500.Interface.IView methods

         /// <summary>
         /// Destroy, Hide and Show do no work here and report S_OK.
         /// </summary>
         ViewResult IView.Destroy()
         {
              return ViewResult.S_OK;
         }

         ViewResult IView.Hide()
         {
              return ViewResult.S_OK;
         }

         ViewResult IView.Show()
         {
              return ViewResult.S_OK;
         }

		#endregion	
		
		#region IView Members
		/// <summary>
		/// Method to handle Notification from AppManager
		/// </summary>
		/// <param name="lAppletItemHandle"> Handle of idded item the notification is send to</param>
		/// <param name="bShadowValue">Flag that indicates if the desired new value or the current value is set</param>
		/// <returns>ViewResult</returns>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserLong)
        {
            // Codes from the manager calls collect in lngRet, but every path of NotifyChanged
            // returns S_OK.
            var lngRet = GeneralCodes.S_OK;
            String strItemData = string.Empty;
            int intCurrent_value = 0;
            int newIndex = 0;
            Dictionary<int, String> stcEnumeration = new Dictionary<int, String>();

            if (lAppletItemHandle == intMylItemComboHandle)
            {
                #region Combo
                // For a shadow notification in the reference data set (2), the original combo
                // value follows the shadow's current value.
                if (bShadowValue == true)
                {
                    lngRet = objAppManager.GetUInt(intMylItemComboHandle, ref intCurrent_value, true);
                    if (intDataSet == 2)
                    {
						// It is used to obtain the current Value in to the
						// Original Value and Original Combo. The lngIndex = 0
						// indiacates to consider the first value in the shadow
						// for the case of Reference DataSet
                        objControl.intOriginalCombo = intCurrent_value;
                    }
                }
                // Only notifications of the same kind as the registration refresh the list. For
                // example, lStateInfo 3 sets blnDirty to true and lStateInfo 2 sets it to false.
                if (blnShadow == bShadowValue)
                {
                    if ((lStateInfo & 1) != 0)
                    {
                        blnDirty = true;
                    }
                    else
                    {
                        blnDirty = false;
                    }
					// The data source is read again so that intOriginalCombo is right before the
					// list is redrawn. Data set 1 restores the stored original value, and data set
					// 2 takes the shadow value.
					lngRet = objAppManager.GetUIntValue(intPrivDataSourceHdl, ref intDataSet);
					if (lngRet == GeneralCodes.S_OK)
					{
						if (intDataSet == 1)
						{
							// It is used to obtain the Original Value in to the
							// Original Combo.
							objControl.intOriginalCombo = objControl.intOriginalValueCombo;
						}
						else if (intDataSet == 2)
						{
							// It is used to obtain the Original Value in to the
							// Original Combo. The lngIndex = 0
							// indiacates to consider the first value in the shadow
							// for the case of Reference Dataset
							int intVal = 0;
							lngRet = objAppManager.GetUInt(intMylItemComboHandle, ref intVal, true);
							objControl.intOriginalCombo = intVal;
						}
					}
					// blnFirstLoad is false after registration, so this call keeps the existing
					// items and only refreshes the selection, text and dirty state.
					FillCombo(blnFirstLoad);
				}
				#endregion
            }
            else if (lAppletItemHandle == intPrivDataSourceHdl)
            {
				#region DataSet
				// The previous data set is kept so that the work below runs only when the data
				// source value actually changes.
				int intTempData = intDataSet;
				lngRet = objAppManager.GetUIntValue(intPrivDataSourceHdl, ref intDataSet);
				if (lngRet == GeneralCodes.S_OK)
				{
					if (intDataSet != intTempData)
					{
						if (intDataSet == 1)
						{
							// It is used to obtain the Original Value in to the
							// Original Combo.
							int intValue = 0;
							// Switching to data set 1 reads the non-shadow value and stores it as
							// both the original value and the original combo. Switching to data
							// set 2 puts only the shadow value into the original combo.
							lngRet = objAppManager.GetUInt(intMylItemComboHandle, ref intValue, false);
							
							objControl.intOriginalValueCombo = intValue;
							objControl.intOriginalCombo = objControl.intOriginalValueCombo;
						}
						else if (intDataSet == 2)
						{
							// It is used to obtain the Original Value in to the
							// Original Combo. The lngIndex = 0
							// indiacates to consider the first value in the shadow
							// for the case of Reference Dataset
							int intValue = 0;
							lngRet = objAppManager.GetUInt(intMylItemComboHandle, ref intValue, true);
							objControl.intOriginalCombo = intValue;
						}
						FillCombo(blnFirstLoad);
					}
				}
				#endregion
            }
            else if (lAppletItemHandle == intOEMHandle) /* To manage Parameter 'UNIT+SIGNIFICANT DIGITS' OEM access */ 
            {
                #region OEM Handle
                Boolean OEMAccess = false;

					// With blnOEMFlag false, UpdateOEMAccess sets blnOEMAllowed to true whatever
					// value was read. Only items with the OEM-service flag can turn it off.
					lngRet = objAppManager.fncGetBooleanValue(intOEMHandle, ref OEMAccess);
					if (blnOEMFlag)
						UpdateOEMAccess(OEMAccess, true);
					else
						UpdateOEMAccess(OEMAccess, false);
                #endregion
            }
            else if (lAppletItemHandle == intPrivImportHdl)
            {
                // Refreshes the import flag that FillCombo, SetAppletItemManagRef and Change
                // consult.
                lngRet = objAppManager.fncGetBoolean(intPrivImportHdl, ref blnImportInProces, false);
            }
            else if (lAppletItemHandle == intMylLimitSetHandle && blnShadow == false && intMylItemComboHandle != -1)
            {
                // A change to the limit set can change which entries are allowed, so the list is
                // cleared and rebuilt. Only non-shadow registrations use limits.
                FillCombo(true);
            }
            #region UnitHandler
            // This if starts a new chain, so the connect, locked and user-level branches below run
            // only when the handle is not the unit handle. They are tested even after one of the
            // branches above has matched.
            if (lAppletItemHandle == intMylItemUnitHandle)
            {
                if (blnShadow == bShadowValue)
                {
                    lngRet = objAppManager.fncGetAsString(intMylItemUnitHandle, ref strItemData, blnShadow);
					if (lngRet == GeneralCodes.S_OK)
					{
						switch (enmFormatUnit)
						{
							case FormatId.FormatID_Enum:
								// A string that does not parse leaves newIndex at 0, so key 0 is
								// looked up. For example, "3" with the enumeration {3:"mm"} gives
								// the caption "mm"; when the key is missing, the raw string is
								// shown.
								newIndex = 0;
								int.TryParse(strItemData, NumberStyles.Any, CultureInfo.CurrentCulture, out newIndex);
								string strValue = objControl.strObjectNameUnit;
								lngRet = objAppManager.DDManagInst.GetEnumerationData(objControl.strObjectNameUnit, out strValue, out stcEnumeration);
								if ((lngRet == GeneralCodes.S_OK) && (stcEnumeration.ContainsKey(newIndex)))
								{
									strItemData = stcEnumeration[newIndex];
								}
								break;

							case FormatId.FormatId_VB:
								if (lngRet == GeneralCodes.S_OK)
									strItemData = string.Format(CultureInfo.CurrentCulture, strUnitFormatData, strItemData);
								break;
						}
						// The caption is set on the control's UI thread; a call from another
						// thread is queued with BeginInvoke.
						if (objControl.InvokeRequired)
							objControl.BeginInvoke(new DTGLblCmbUnit.SetCaptionUnitDelegate(objControl.CallSetCaptionUnit), strItemData);
						else
							objControl.CallSetCaptionUnit(strItemData);
					}
                }
            }
            #endregion
            else if (lAppletItemHandle == intMyConnectHandle)
            {
                try
                {
                    // Only cyclic controls react to connect notifications. The value 2 switches
                    // the connected look on, and any other value or a failed read switches it off.
                    if (objControl.intCycleTimeCombo != 0)
                    {
                        lngRet = objAppManager.GetUIntValue(intMyConnectHandle, ref intCurrent_value);
                        if (lngRet == GeneralCodes.S_OK)
                        {
                            if (intCurrent_value == 2)
                            {
                                objControl.SwitchConnectStatusCombo(true);
                            }
                            else
                            {
                                objControl.SwitchConnectStatusCombo(false);
                            }
                        }
                        else
                        {
                            objControl.SwitchConnectStatusCombo(false);
                        }
                    }
                }
                catch (NullReferenceException Nullex)
                {
                    // Traces the failure, then rethrows the inner exception when there is one and
                    // otherwise the caught exception.
                    objControl.objDebugger.DTGTraceMessage(objControl.Name, Severity.Critical, Nullex.Message);
                    if (Nullex.InnerException != null)
                        throw Nullex.InnerException;
                    throw;
                }
            }
            else if (lAppletItemHandle == intHdlUserLevel)
            {
                try
                {
                    Boolean blnLocked = true;
                    lngRet = objAppManager.fncGetBooleanValue(intHdlUserLevel, ref blnLocked);
                    if (lngRet == GeneralCodes.S_OK)
                    {
                        // A locked value always locks the controls and records it in blnFDTCheck.
                        // An unlocked value unlocks them only if that earlier lock was recorded.
                        if (blnLocked)
                        {
                            blnFDTCheck = true;

                            if (objControl.InvokeRequired)
                            {
                                objControl.BeginInvoke(new DTGLblCmbUnit.LockControlsDelegate(objControl.CallLockControls), true);
                            }
                            else
                            {
                                objControl.CallLockControls(true);
                            }
                        }
                        else if (blnFDTCheck == true)
                        {
                            blnFDTCheck = false;

                            if (objControl.InvokeRequired)
                            {
                                objControl.BeginInvoke(new DTGLblCmbUnit.LockControlsDelegate(objControl.CallLockControls), false);
                            }
                            else
                            {
                                objControl.CallLockControls(false);
                            }
                        }
                    }
                }
                catch (NullReferenceException Nullex)
                {
                    objControl.objDebugger.DTGTraceMessage(objControl.Name, Severity.Critical, Nullex.Message);
                    if (Nullex.InnerException != null)
                        throw Nullex.InnerException;
                    throw;
                }
            }
            else if (lAppletItemHandle == intUserLevelHdl)
            {
                // The user level is read only when bit 0x10 of lStateInfo is set. Only
                // enmUserLevel is updated here, and enmUserStatusCombo keeps the value set at
                // registration.
                if ((lStateInfo & (0x10)) != 0)
                {
                    lngRet = objAppManager.GetUIntValue(intUserLevelHdl, ref intCurrent_value);
                    if (lngRet == GeneralCodes.S_OK)
                    {
                        enmUserLevel = (SV4USER)intCurrent_value;
                    }
                }
            }
            return ViewResult.S_OK;
        }

        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            // blnLoad marks registration in progress and is cleared once the item registrations
            // below are done.
            blnLoad = true;
            GeneralCodes lngRet = GeneralCodes.S_OK;
            intMylViewHandle = lViewHandle;
            // The unit item is registered only after the combo registration succeeds, because
            // RegisterItemCombo unregisters everything when it fails.
            if (RegisterItemCombo() == GeneralCodes.S_OK)
            {
                lngRet = RegisterItemUnit();
            }
            // The codes are combined with bitwise OR, so a nonzero code from any step stays
            // nonzero.
            lngRet = lngRet | RegisterForImport() | RegisterFdtLocked();
            // Code added to register the handle Private_DatasetStatus.
            lngRet = lngRet | RegisterDataSetStatus();
            blnLoad = false;
            // End of Code added to register the handle Private_DatasetStatus.

            intstrText = objControl.SelectedIndex;
            objControl.WriteLabelText();
            strUnitText = objControl.CaptionUnit;
            // Each counter handle is required; if any name lookup fails, the method returns E_FAIL
            // at once.
            lngRet = objAppManager.GetItemHandle("&&private&&DataModified", out intDataModifiedHandle);
            if (lngRet != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }
            lngRet = objAppManager.GetItemHandle("&&private&&DataInsecure", out intDataInsecureHandle);
            if (lngRet != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }
            lngRet = objAppManager.GetItemHandle("&&private&&DataInvalid", out intDataInvalidHandle);
            if (lngRet != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }
            int intNew_value = 0;
            lngRet = objAppManager.GetUInt(intMylItemComboHandle, ref intNew_value, blnShadow);
            // During an import, a value that differs from the old one marks an editable control as
            // modified. The counter is updated only when the icon was not already Modified, so the
            // same control is not counted twice.
            if (blnImportInProces == true)
            {
                int intOld_value = 0;
                lngRet = objAppManager.GetUIntOldValue(intMylItemComboHandle, ref intOld_value);
                if (lngRet == GeneralCodes.S_OK)
                {
                    if ((intNew_value != intOld_value) && objControl.Editable == true)
                    {
                        if (objControl.SetIcon != ComboParameterIcon.Modified)
                        {
                            this.UpdateDataChangeStatus(ComboParameterIcon.Modified, objControl.SetIcon);
                        }
                        objControl.SetIcon = ComboParameterIcon.Modified;
                        objControl.WriteToolTipIcon(MODIFIED);
                    }
                }
            }
            // Success is judged only by the last call that assigned lngRet.
            return lngRet == GeneralCodes.S_OK ? (ViewResult.S_OK) : (ViewResult.E_FAIL);
        }
        #endregion

        #region appletItemRegister
        
		GeneralCodes UnRegisterForImport()
		{
			// A handle of 0 or less means the item was never registered, so there is nothing to
			// undo. The other unregister helpers use the same rule.
			if (intPrivImportHdl <= 0)
				return GeneralCodes.S_OK;
			GeneralCodes lngRet = (GeneralCodes)objAppManager.fncUnRegisterViewAtAppletItem(intMylViewHandle, intPrivImportHdl, false);
			return lngRet;
		}

		GeneralCodes UnRegisterDataSetStatus()
		{
			if (intPrivHdlDataSetStatus <= 0)
				return GeneralCodes.S_OK;
			GeneralCodes lngRet = (GeneralCodes)objAppManager.fncUnRegisterViewAtAppletItem(intMylViewHandle, intPrivHdlDataSetStatus, false);
			return lngRet;
		}

		GeneralCodes UnRegisterFdtLocked()
		{
			if (intHdlUserLevel <= 0)
				return GeneralCodes.S_OK;

			GeneralCodes lngRet = (GeneralCodes)objAppManager.fncUnRegisterViewAtAppletItem(intMylViewHandle, intHdlUserLevel, false);
			return lngRet;
		}

		GeneralCodes UnRegisterDataSource()
		{
			if (intPrivDataSourceHdl <= 0)
				return GeneralCodes.S_OK;
			GeneralCodes lngRet = (GeneralCodes)objAppManager.fncUnRegisterViewAtAppletItem(intMylViewHandle, intPrivDataSourceHdl, false);
			return lngRet;
		}

		GeneralCodes RegisterForImport()
		{
			// After a successful registration, the current import flag is read so that FillCombo
			// knows it before the first notification arrives.
			GeneralCodes rc = objAppManager.fncRegisterViewAtAppletItem("&&private&&ImportActive", false, intMylViewHandle, ref intPrivImportHdl, 0, 0);
			if (rc == GeneralCodes.S_OK)
			{
				rc = objAppManager.fncGetBoolean(intPrivImportHdl, ref blnImportInProces, false);
			}
			else
			{
				objControl.objDebugger.DTGTraceMessage(objControl.Name, Severity.Informational, "Error in Registering to Import-appletItem.");
			}
			return rc;
		}

		GeneralCodes RegisterDataSetStatus()
		{
			GeneralCodes rc = objAppManager.fncRegisterViewAtAppletItem("&&private&&DatasetStatus", false, intMylViewHandle, ref intPrivHdlDataSetStatus, 0, 0);
			if (rc == GeneralCodes.S_OK)
			{
				objControl.objDebugger.DTGTraceMessage(objControl.Name, Severity.Informational, "Registration of PrivateAppletItem DataSetStatus successful");
			}
			return rc;
		}

		GeneralCodes RegisterFdtLocked()
		{
			GeneralCodes rc = objAppManager.fncRegisterViewAtAppletItem("&&private_Fdt&&Locked", false, intMylViewHandle, ref intHdlUserLevel, 0, 0);
			if (rc == GeneralCodes.S_OK)
			{
				objControl.objDebugger.DTGTraceMessage(objControl.Name, Severity.Informational, "applet item handle &&private_Fdt&&Locked  successful");
			}
			return rc;
		}

		GeneralCodes UnRegisterItemUnit()
		{
			if (intMylItemUnitHandle <= 0)
				return GeneralCodes.S_OK;

			// The shadow flag must match the one used when the unit item was registered in
			// RegisterItemUnit.
			GeneralCodes rc = (GeneralCodes)objAppManager.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemUnitHandle, blnShadow);

			if (rc != GeneralCodes.S_OK)
			{
				objControl.objDebugger.DTGTraceMessage(objControl.Name, Severity.Error, "ObjectNameUnit unregistered Unsuccessfully");
			}
			return rc;
		}

		GeneralCodes RegisterItemUnit()
		{
			String strType = string.Empty;
			DataTypeId enmDataType;
			int intEntryHdl = 0;
			
			GeneralCodes rc = objAppManager.fncRegisterViewAtAppletItem(objControl.strObjectNameUnit, blnShadow,
											 intMylViewHandle, ref intMylItemUnitHandle, 0, 0);
			// When the unit item cannot be registered, the caption falls back to the unit object
			// name and the method still reports success. A failed type-info lookup instead
			// unregisters the whole control.
			if (rc != GeneralCodes.S_OK)
			{
				rc = GeneralCodes.S_OK;
				objControl.blnRegisterStatusUnit = true;
                objControl.CaptionUnit = objControl.strObjectNameUnit;
				return GeneralCodes.S_OK;
			}

			rc = objAppManager.DDManagInst.GetObjectDataTypeInfo(objControl.strObjectNameUnit, out strType, out enmDataType, out intEntryHdl, out enmFormatUnit, out strUnitFormatData);
			if (rc == GeneralCodes.S_OK)
			{
				objControl.blnRegisterStatusUnit = true;
				rc = GeneralCodes.S_OK;
			}
			else
			{
				UnRegisterControlItem();
				return rc;
			}
			return rc;
		}

		GeneralCodes UnRegisterItemCombo()
		{
			try
			{
				// Undoes the limit-set registration and both combo registrations, with blnShadow
				// and with true. The true one covers the extra shadow registration made for cycle
				// time 0.
				GeneralCodes rc = (GeneralCodes)objAppManager.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylLimitSetHandle, false);
				rc |= (GeneralCodes)objAppManager.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemComboHandle, blnShadow);
				rc |= (GeneralCodes)objAppManager.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemComboHandle, true);

				if (rc != GeneralCodes.S_OK)
				{
					objControl.objDebugger.DTGTraceMessage(objControl.Name, Severity.Informational, "ObjectNameCombo unregistered Unsuccessfully");
				}
				return rc;
			}
			catch (Exception Ex)
			{
				objControl.objDebugger.DTGTraceMessage(objControl.Name, Severity.Critical, Ex.Message);
				if (Ex.InnerException != null)
					throw Ex.InnerException;
				throw;
			}
		}

		GeneralCodes RegisterDataSource()
		{
			// The data source item drives intDataSet and is handled by the DataSet branch of
			// NotifyChanged.
			GeneralCodes lngRet = objAppManager.fncRegisterViewAtAppletItem("&&private&&CurrentSource", false, intMylViewHandle, ref intPrivDataSourceHdl, 0, 0);
			if (lngRet != GeneralCodes.S_OK)
			{
				objControl.objDebugger.DTGTraceMessage(objControl.Name, Severity.Error, "Registration of PrivateAppletItem PRIV_APPLETITEM_CURRENTSOURCE Failed");
			}
			return lngRet;
		}

		GeneralCodes RegisterItemCombo()
		{
			GeneralCodes lngRet = GeneralCodes.S_OK;
			String strType = string.Empty;
			DataTypeId enmType = DataTypeId.DataTypeId_None;
			int intArraySize = 0;
			FormatId enmFormatId = FormatId.FormatID_String;
			Flags enmFlags;

			Double dblMaxLimit = 0, dblMinLimit = 0;
			String strUnitString = string.Empty;
			String[] strMaxMinRelation = new String[0];
			String strVarEnum = string.Empty;

			#region MylapplItem Registration
			
			int intEntryHdl = -1;
			int intTempValue = 0;
			GeneralCodes lngReturnValue = GeneralCodes.E_FAIL;
			Boolean blnOEM = false;
			
			#endregion

			// Limits exist only for non-cyclic controls (cycle time 0), so only they register the
			// "&&ObjectLimit&&" item for the combo object.
			if (objControl.intCycleTimeCombo == 0)
				lngRet = objAppManager.fncRegisterViewAtAppletItem("&&ObjectLimit&&" + objControl.strObjectNameCombo,
												 false, intMylViewHandle, ref intMylLimitSetHandle, 0, 0);

			switch (objControl.intCycleTimeCombo)
			{
				// -1 registers the shadow value without a cycle, and a positive value registers
				// the shadow with that cycle time cast to short. 0 registers the non-shadow value,
				// stores it as the original value, then registers the shadow too.
				case -1:

					blnShadow = true;
					lngRet |= objAppManager.fncRegisterViewAtAppletItem(objControl.strObjectNameCombo, blnShadow,
												 intMylViewHandle, ref intMylItemComboHandle, 0, 0);
					lngRet = objAppManager.GetUInt(intMylItemComboHandle, ref intTempValue, true);
					break;

				case 0:

					blnShadow = false;
					lngRet |= objAppManager.fncRegisterViewAtAppletItem(objControl.strObjectNameCombo, blnShadow,
												 intMylViewHandle, ref intMylItemComboHandle, 0, 0);
					lngRet = objAppManager.GetUInt(intMylItemComboHandle, ref intTempValue, false);
					objControl.intOriginalValueCombo = System.Convert.ToInt32(intTempValue);
					lngRet |= objAppManager.fncRegisterViewAtAppletItem(objControl.strObjectNameCombo, true,
												 intMylViewHandle, ref intMylItemComboHandle, 0, 0);
					break;

				default:

					blnShadow = true;
                    lngRet |= objAppManager.fncRegisterViewAtAppletItem(objControl.strObjectNameCombo, blnShadow, intMylViewHandle, ref intMylItemComboHandle, 0, (short)(objControl.intCycleTimeCombo));
					lngRet = objAppManager.GetUInt(intMylItemComboHandle, ref intTempValue, true);
					break;
			}
			lngRet |= objAppManager.fncRegisterViewAtAppletItem("&&private&&UserLevel", false, intMylViewHandle, ref intUserLevelHdl, 0, 0);
			int intTempData = 0;
			// The user level is read once here and used for the access rules below; later changes
			// arrive through NotifyChanged.
			lngRet = objAppManager.GetUIntValue(intUserLevelHdl, ref intTempData);
			enmUserLevel = (SV4USER)intTempData;
            
            //registering for OEM access parameter
            lngRet |= objAppManager.fncRegisterViewAtAppletItem("&&private&&OEM_ACCESS", false, intMylViewHandle, ref intOEMHandle, 0, 0);
            // The OEM access value is kept in blnOEM and passed to UpdateOEMAccess once the item
            // flags are known.
            lngRet = objAppManager.fncGetBooleanValue(intOEMHandle, ref blnOEM);

			// Code added to register the handle Private_CurrentSource.
			lngRet |=RegisterDataSource();
            // End of Code added to register the handle Private_CurrentSource.

			IDDManager objDDManager = objAppManager.DDManagInst;
			// The entry handle found from the object name is used to read the format id, the
			// enumeration key, the flags and limits, and the sorting flag used by FillCombo.
			lngRet |= objDDManager.GetEntryHandleByName("OBJECT", objControl.strObjectNameCombo, out intEntryHdl);

			lngRet |= objAppManager.DDManagInst.GetObjectDataTypeInfo(intEntryHdl, out strType, out enmType, out intArraySize, out enmFormatId, out strComboFormatData);
			lngRet |= objAppManager.DDManagInst.GetObjectDataRest(intEntryHdl, out enmFlags, out dblMaxLimit, out dblMinLimit, out strUnitString, out strMaxMinRelation, out strVarEnum);

			Limit enmLimit = Limit.Limit_None;
			Double dblMin_Value = 0, dblMax_Value = 0, dblPreference = 0;
			int intDef_Flags = 0, intLimit_Checked = 0, intLimit_Valid = 0;
			int[] arrDefined;
			double[] arrSignificant;
			lngRet |= objAppManager.DDManagInst.GetObjectDataLimits(intEntryHdl, out enmLimit, out dblMin_Value, out dblMax_Value,
						out dblPreference, out intDef_Flags, out intLimit_Checked, out intLimit_Valid, out arrDefined, out arrSignificant, out blnSortedinSVD);
			// Only an unsigned integer with enumeration format is accepted. Any other type, or an
			// earlier failure, unregisters the control and returns E_FAIL.
			if (lngRet == GeneralCodes.S_OK)
			{
				if (enmType == DataTypeId.DataTypeId_UInt && enmFormatId == FormatId.FormatID_Enum)
				{
					// With blnFirstLoad true, FillCombo clears and builds the list and records the
					// current value as the original. The flag is cleared again after the access
					// mode is set.
					blnFirstLoad = true;    
					FillCombo(blnFirstLoad);
                    // Writable, non-cyclic items get their access from the flags and the user
                    // level; otherwise the cyclic and read/save rules further down apply.
                    if (((int)enmFlags & (int)Flags.Flags_Write) != 0 && objControl.intCycleTimeCombo == 0)
                    {
                        if (((int)enmFlags & (int)Flags.Flags_OemService) != 0)
                        {
                            blnOEMFlag = true;
                            UpdateOEMAccess(blnOEM, true);
                        }
                        else
                            UpdateOEMAccess(blnOEM, false);
                        
						// The first flag present, in the order Operator, Maintenance,
						// PlanningEngineer, OemService, decides. For example, a Maintenance item
						// is ReadWrite for MAINTENANCE or PLANNINGENGINEER and ReadOnly for
						// OPERATOR.
						enmUserStatusCombo = UserStatus.ReadOnly;
						if (((int)enmFlags & (int)Flags.Flags_Operator) != 0)
						{
							if (enmUserLevel == SV4USER.OPERATOR || 
								enmUserLevel == SV4USER.MAINTENANCE ||
								enmUserLevel == SV4USER.PLANNINGENGINEER ||
								(enmUserLevel == SV4USER.PLANNINGENGINEER && blnOEMAllowed == true))
								enmUserStatusCombo = UserStatus.ReadWrite;
						}
						else if (((int)enmFlags & (int)Flags.Flags_Maintenance) != 0)
						{
							if (enmUserLevel == SV4USER.MAINTENANCE || 
								enmUserLevel == SV4USER.PLANNINGENGINEER ||
								(enmUserLevel == SV4USER.PLANNINGENGINEER && blnOEMAllowed == true))
								enmUserStatusCombo = UserStatus.ReadWrite;
						}
						else if (((int)enmFlags & (int)Flags.Flags_PlanningEngineer) != 0)
						{
							if (enmUserLevel == SV4USER.PLANNINGENGINEER ||
								(enmUserLevel == SV4USER.PLANNINGENGINEER && blnOEMAllowed == true))
								enmUserStatusCombo = UserStatus.ReadWrite;
						}
						else if (((int)enmFlags & (int)Flags.Flags_OemService) != 0)
						{
							// An OEM-service-only item is writable only for PLANNINGENGINEER while
							// blnOEMAllowed is true.
							if (enmUserLevel == SV4USER.PLANNINGENGINEER && blnOEMAllowed == true)
								enmUserStatusCombo = UserStatus.ReadWrite;
						}
						else
							enmUserStatusCombo = UserStatus.ReadOnly;

						// Read by Change: unless data set 1 is active, a parameterized item keeps
						// its stored original value on commit.
						if (((int)enmFlags & (int)Flags.Flags_ParameterizeData) != 0)
							blnIsParameterize = true;
						else
							blnIsParameterize = false;
					}
					else if (objControl.intCycleTimeCombo > 0)
					{
						// Cyclic items are read-only cyclic views and also listen to
						// "&&private&&Connect" for the connect state.
						enmUserStatusCombo = UserStatus.ReadCycle;

						try 
						{ 
							lngRet = objAppManager.fncRegisterViewAtAppletItem("&&private&&Connect", false,
											intMylViewHandle, ref intMyConnectHandle, 0, 0);
						}
						catch (Exception Ex) 
						{
							objControl.objDebugger.DTGTraceMessage(objControl.Name, Severity.Critical, Ex.Message);
							if (Ex.InnerException != null)
								throw Ex.InnerException;
							throw;
						}
					}
					else if (((int)enmFlags & (int)Flags.Flags_Read) != 0)
						enmUserStatusCombo = UserStatus.ReadOnly;
					else if (((int)enmFlags & (int)Flags.Flags_Save) != 0)
						enmUserStatusCombo = UserStatus.WriteOnlyToFile;
					else
						enmUserStatusCombo = UserStatus.ReadOnly;

					objControl.RegisterStatusCombo = true;
					blnFirstLoad = false;
					// AssignProperties must run on the control's UI thread, so an off-thread
					// caller queues it.
					if (objControl.InvokeRequired)
					{
						objControl.BeginInvoke(new MethodInvoker(objControl.AssignProperties));
					}
					else
					{
						objControl.AssignProperties();
					}
					lngReturnValue = GeneralCodes.S_OK;
				}
				else
				{
					UnRegisterControlItem();
				}
			}
			else
			{
				UnRegisterControlItem();
			}
			return lngReturnValue;
		}

        void UpdateOEMAccess(Boolean bValue, Boolean flag)
        {
            // blnOEMAllowed becomes false only when access is off and the item carries the
            // OEM-service flag; every other pair gives true.
            if (bValue == false && flag == true)
                blnOEMAllowed = false;
            else
                blnOEMAllowed = true;
        }

		/// <summary>
		/// Reads the current value and the enumeration, and for non-shadow registrations the limit
		/// array. It then updates the dirty and error display, optionally clears and rebuilds the
		/// items, and selects the entry whose key equals the current value. Import checking comes
		/// last.
		/// </summary>
		internal GeneralCodes FillCombo(Boolean Refill)
		{
			GeneralCodes lngReturnValue = GeneralCodes.E_FAIL;
			Dictionary<int, string> stcEnumeration = new Dictionary<int, string>();
			int intCurrent_value = 0;
			String Value = string.Empty;

			int intListIndex = 0;
			string strItemData = string.Empty;
			int intCurrentItemValue = 0;

			try
			{
				lngReturnValue = objAppManager.GetUInt(intMylItemComboHandle, ref intCurrent_value, blnShadow);
				if (intCurrent_value <= int.MaxValue)
				{
					if ((lngReturnValue == GeneralCodes.S_OK))
					{
						String strObj = objControl.strObjectNameCombo;
						// When the lookup by the stored format data fails, the type info is read
						// again to refresh strComboFormatData and the lookup is retried once.
						lngReturnValue = objAppManager.DDManagInst.GetEnumerationData(strComboFormatData, out strObj, out stcEnumeration);
						if (lngReturnValue != GeneralCodes.S_OK)
						{
                            DataTypeId enmDataType;
                            int intArraySize;
                            FormatId enmFormatId;
							lngReturnValue = objAppManager.DDManagInst.GetObjectDataTypeInfo(objControl.strObjectNameCombo, out Value, out enmDataType, out intArraySize, out enmFormatId, out strComboFormatData);
							lngReturnValue |= objAppManager.DDManagInst.GetEnumerationData(strComboFormatData, out strObj, out stcEnumeration);
						}
						if (blnShadow == false)
						{
							// The array is sized to the enumeration count before fncGetOctets
							// fills it. A failed read is only traced, but it leaves lngReturnValue
							// nonzero, so the list is not built.
							arrBytLimitValue = new int[stcEnumeration.Count];
							lngReturnValue = objAppManager.fncGetOctets(intMylLimitSetHandle, ref arrBytLimitValue, false);
							if (lngReturnValue != GeneralCodes.S_OK)
							{
								objControl.objDebugger.DTGTraceMessage("DTGLableCMBUnit", Severity.Informational, "Limits are not defined for the item " + objControl.strObjectNameCombo);
							}
						}
						// Outside an import, the dirty state is passed to the control, and the
						// error display is cleared when the stored old value differs from the
						// selected item's data.
						if (blnImportInProces == false)
						{
							if (blnShadow == false)
							{
								ShadowStatusCombo = blnDirty;
							}
							if (objControl.intOldValueCombo != objControl.GetItemData(objControl.SelectedIndex))
								objControl.SwitchErrorCombo(false);
						}
						if (lngReturnValue == GeneralCodes.S_OK)
						{
							if (Refill == true)
							{
								// A refill empties the control's own list state, its hash table
								// and its items before adding the allowed entries again.
								objControl.Clear_();
								objControl.objHTable.Clear();

								if (objControl.Items.Count > 0)
									objControl.Items.Clear();
							}
							int intCurSelLstInx = -1;
							intListIndex = 0;
							strItemData ="";
							intCurrentItemValue = -1;
							int intValue;
							int intCount = stcEnumeration.Count;
							int[] arrInt = new int[intCount];
							// Keys are copied in the dictionary's own order, so
							// arrBytLimitValue[i] refers to arrInt[i].
							stcEnumeration.Keys.CopyTo(arrInt,0);

							// A sorted limit array is remapped to dictionary order. For example,
							// keys [5,1,3] sort to [1,3,5], and limits [1,0,1] allow 1 and 5,
							// which gives [1,1,0]. This needs arrBytLimitValue to hold at least
							// intCount entries.
							if (blnSortedinSVD && (blnShadow == false))
							{
								if (Refill == true)
								{
									int[] arrSVDInt = new int[intCount];
									stcEnumeration.Keys.CopyTo(arrSVDInt, 0);
									
									Array.Sort(arrSVDInt);

									int[] arrOldBytLimitValue = new int[intCount];
									Array.Copy(arrBytLimitValue, arrOldBytLimitValue, intCount);
									arrBytLimitValue = new int[intCount];
									for (int intSVDEnum = 0; intSVDEnum < intCount; intSVDEnum++)
									{
										if (arrOldBytLimitValue[intSVDEnum] != 0)
										{
											int ItemIndex = Array.IndexOf(arrInt, arrSVDInt[intSVDEnum]);
											arrBytLimitValue[ItemIndex] = 1;	
										}
									}
								}
							}

							for (int intArrInt = 0; intArrInt < arrInt.Length; intArrInt++)
							{
								intValue = arrInt[intArrInt];
								// For non-shadow registrations, only allowed keys are added and
								// counted toward the list index. In the shadow case no items are
								// added, but every key counts. For example, keys [5,1,3] with
								// limits [1,1,0] and current value 1 select index 1.
								if (blnShadow == false)
								{
									if (arrBytLimitValue[intArrInt] != 0)
									{
										if (Refill == true)
										{
											string strTemp = objControl.TextFromResource(stcEnumeration[intValue]);
											objControl.ItemData(strTemp,intValue);
										}

										if (intCurrent_value == intValue)
										{
											intCurSelLstInx = intListIndex;
											strItemData = objControl.TextFromResource(stcEnumeration[intValue]);
											intCurrentItemValue = intValue;
										}
										intListIndex++;
									}
								}
								else
								{
									if (intCurrent_value == intValue)
									{
										intCurSelLstInx = intListIndex;
										strItemData = objControl.TextFromResource(stcEnumeration[intValue]);
										intCurrentItemValue = intValue;
									}
									intListIndex++;
								}
							}
							// The list index is set only when items exist. During the first load,
							// the current value also becomes the original combo value.
							if (objControl.Items.Count > 0)
							{
								if (blnFirstLoad)
									objControl.intOriginalCombo = intCurrent_value;
								objControl.ListIndex_ = intCurSelLstInx;

							}
							objControl.ItemData_(intCurrentItemValue);
							// The text is the matched entry when there is one; otherwise the last
							// item's text, or the raw number when the list is empty.
							if (intCurSelLstInx != -1)
							{
								objControl.Text = strItemData;
							}
							else if (objControl.Items.Count > 0)
							{
								objControl.Text = objControl.Items[objControl.Items.Count - 1].ToString();
							}
							else
							{
								objControl.Text = intCurrent_value.ToString(CultureInfo.CurrentCulture);
							}
							lngReturnValue = 0;
						}
					}
				}

				// This repeats the import check from SetAppletItemManagRef so that every refill
				// during an import can mark the control as modified.
				if (blnImportInProces == true)
				{
					int intOldValue = 0;
					lngReturnValue |= objAppManager.GetUIntOldValue(intMylItemComboHandle, ref intOldValue);
					if (lngReturnValue == GeneralCodes.S_OK)
					{
						if (( intCurrent_value != intOldValue ) && (objControl.Editable == true))
						{
							if (objControl.SetIcon != ComboParameterIcon.Modified)
							{
								this.UpdateDataChangeStatus( ComboParameterIcon.Modified, objControl.SetIcon );
							}
							objControl.SetIcon = ComboParameterIcon.Modified;
							objControl.WriteToolTipIcon(MODIFIED);
						}
					}
				}
			}
			catch (Exception Ex)
			{
				// Traces the failure, then rethrows the inner exception when there is one and
				// otherwise the caught exception.
				objControl.objDebugger.DTGTraceMessage(objControl.Name, Severity.Critical, Ex.Message);
				if (Ex.InnerException != null)
					throw Ex.InnerException;
				throw;
			}
			return lngReturnValue;
		}

		/// <summary>
		/// The counter for the new status is incremented, and the counter for the previous status
		/// is decremented when it is above zero. For example, Invalid to Modified adds 1 to
		/// modified and takes 1 from invalid. Callers skip the call when the icon already matches,
		/// because the increment would otherwise happen again.
		/// </summary>
		internal void UpdateDataChangeStatus( ComboParameterIcon status, ComboParameterIcon prevStatus )
		{

			int intDataModified = -1;
			int intDataInvalid = -1;
			int intDataInsecure = -1;
			// The counts are read first so that a decrement is never applied to a counter that is
			// already at zero.
			objAppManager.GetUInt( intDataModifiedHandle, ref intDataModified, false );
			objAppManager.GetUInt( intDataInvalidHandle, ref intDataInvalid, false );
			objAppManager.GetUInt( intDataInsecureHandle, ref intDataInsecure, false );

			switch( status )
			{
				case ComboParameterIcon.Modified:
					objAppManager.fncIncrementIntValue( intDataModifiedHandle, ref intDataModified );
					switch( prevStatus )
					{
						case ComboParameterIcon.Insecure:
							if( intDataInsecure > 0 )
							{
								objAppManager.fncDecrementIntValue( intDataInsecureHandle, ref intDataInsecure );
							}
						break;

						case ComboParameterIcon.Invalid:
							if( intDataInvalid > 0 )
							{
								objAppManager.fncDecrementIntValue( intDataInvalidHandle, ref intDataInvalid );
							}
						break;

						case ComboParameterIcon.Modified:
						break;

						case ComboParameterIcon.None:
						break;
					}
				break;

				case ComboParameterIcon.Invalid:
				objAppManager.fncIncrementIntValue( intDataInvalidHandle, ref intDataInvalid );
					switch( prevStatus )
					{
						case ComboParameterIcon.Insecure:
							if( intDataInsecure > 0 )
							{
								objAppManager.fncDecrementIntValue( intDataInsecureHandle, ref intDataInsecure );
							}
						break;

						case ComboParameterIcon.Modified:
							if( intDataModified > 0 )
							{
								objAppManager.fncDecrementIntValue( intDataModifiedHandle, ref intDataModified );
							}
						break;

						case ComboParameterIcon.Invalid:
						break;

						case ComboParameterIcon.None:
						break;
					}
				break;

				case ComboParameterIcon.Insecure:
					objAppManager.fncIncrementIntValue( intDataInsecureHandle, ref intDataInsecure );
					switch( prevStatus )
					{
						case ComboParameterIcon.Modified:
							if( intDataModified > 0 )
							{
								objAppManager.fncDecrementIntValue( intDataModifiedHandle, ref intDataModified );
							}
						break;

						case ComboParameterIcon.Invalid:
							if( intDataInvalid > 0 )
							{
								objAppManager.fncDecrementIntValue( intDataInvalidHandle, ref intDataInvalid );
							}
						break;

						case ComboParameterIcon.Insecure:
						break;

						case ComboParameterIcon.None:
						break;
					}
				break;

				// None only removes the previous status from its counter and increments nothing.
				case ComboParameterIcon.None:
				switch( prevStatus )
					{
						case ComboParameterIcon.Insecure:
							if( intDataInsecure > 0 )
							{
								objAppManager.fncDecrementIntValue( intDataInsecureHandle, ref intDataInsecure );
							}
						break;

						case ComboParameterIcon.Invalid:
							if( intDataInvalid > 0 )
							{
								objAppManager.fncDecrementIntValue( intDataInvalidHandle, ref intDataInvalid );
							}
						break;

						case ComboParameterIcon.Modified:
							if( intDataModified > 0 )
							{
								objAppManager.fncDecrementIntValue( intDataModifiedHandle, ref intDataModified );
							}
						break;

						case ComboParameterIcon.None:
						break;
					}
				break;
			}
		}

		/// <summary>
		/// Returns 0 while no combo handle is registered; otherwise it returns the value read from
		/// the manager with the registration's shadow flag.
		/// </summary>
		internal double ComboValue
		{
			get
			{
				int intTempValue = 0;
				if (this.intMylItemComboHandle != -1)
				{
					objAppManager.GetUInt(this.intMylItemComboHandle, ref intTempValue, this.blnShadow);
				}
				return intTempValue;
			}
		}
		/// <summary>
		/// Writes the string to the combo item through the manager, and traces and rethrows any
		/// failure the same way as FillCombo.
		/// </summary>
		internal GeneralCodes fncPutAsString(String sValue)
		{
			try { return objAppManager.fncPutValueAsString(intMylItemComboHandle, sValue); }
			catch (Exception Ex)
			{
				objControl.objDebugger.DTGTraceMessage(objControl.Name, Severity.Critical, Ex.Message);
				if (Ex.InnerException != null)
					throw Ex.InnerException;
				throw;
			}
		}

        /// <summary>
        /// Removes every item registration and then the view itself. The codes are combined with
        /// bitwise OR, so a failure in any step makes the result nonzero.
        /// </summary>
        internal GeneralCodes UnRegisterControlItem()
        {
            GeneralCodes lngRet = UnRegisterItemCombo();
            lngRet |= UnRegisterItemUnit();
            lngRet |= UnRegisterDataSetStatus();
            lngRet |= UnRegisterDataSource();
            lngRet |= UnRegisterFdtLocked();
            lngRet |= UnRegisterForImport();
            lngRet |= objAppManager.fncUnRegisterView(this);
            return lngRet;
        }

        /// <summary>
        /// Must run before SetAppletItemManagRef, which uses objAppManager; a null manager gives
        /// E_FAIL without registering anything.
        /// </summary>
        internal GeneralCodes RegisterControlItem(IAppletItemManager clsAppletItemManager)
        {
            objAppManager = clsAppletItemManager;
            if (objAppManager != null)
                return objAppManager.fncRegisterView(this);
            else
                return GeneralCodes.E_FAIL;

        }

		/// <summary>
		/// Changes the count held by "&amp;&amp;private&amp;&amp;DatasetStatus" through the handle
		/// registered in SetAppletItemManagRef.
		/// </summary>
		internal GeneralCodes IncrementDataSetStatusCount()
		{   
			int intNewVal = 0;
			return objAppManager.fncIncrementIntValue(intPrivHdlDataSetStatus, ref intNewVal);
		}

		internal GeneralCodes DecrementDataSetStatusCount()
		{   
			int intNewVal = 0;
			return objAppManager.fncDecrementIntValue(intPrivHdlDataSetStatus, ref intNewVal);
		}
    
        #endregion
		/// <summary>
		/// Must be set before registration, because nearly every method dereferences objControl.
		/// </summary>
		internal DTGLblCmbUnit SetControlRef
		{
			set
			{
				objControl = value;
			}
		}

		private Boolean ShadowStatusCombo
		{
			set
			{
				// Has an effect only during the first load and for writable access modes; the
				// setter ignores all other calls.
				if (blnFirstLoad == true)
				{
					if (enmUserStatusCombo == UserStatus.ReadWrite ||
						enmUserStatusCombo == UserStatus.WriteOnlyToFile)
					{
						objControl.SwitchShadowCombo(value);
					}
				}
			}
		}
		
		#region user Methods
		/// <summary>
		/// Discard restores the last snapshot, and commit takes a new snapshot and a new original
		/// value. In both cases the selected item's data is then written to the combo item, and
		/// only a commit also saves it to the database.
		/// </summary>
		internal Boolean Change(Boolean bDiscard)
		{
			if (bDiscard)
			{
				objControl.SelectedIndex = intstrText;
				objControl.CaptionUnit = strUnitText;
			}
			else
			{
				intstrText = objControl.SelectedIndex;
				strUnitText = objControl.CaptionUnit;

				objControl.intOriginalCombo = objControl.GetItemData(objControl.SelectedIndex);
				// Data set 1, or a non-parameterized item, also updates the stored original value;
				// otherwise the earlier original value is kept.
				if (intDataSet == 1 || blnIsParameterize == false)
				{
					objControl.intOriginalValueCombo = objControl.intOriginalCombo;
				}
			}
			String strCurrentValue = string.Empty;
			String strOldValue = string.Empty;
			objAppManager.fncGetAsString(intMylItemComboHandle, ref strCurrentValue, false);
			objAppManager.fncGetAsStringOldValue(intMylItemComboHandle, ref strOldValue);
			// An audit event is raised only when the current and old texts differ. If either text
			// is not an integer, the exception is caught and the audit step is skipped.
			if (strOldValue.CompareTo(strCurrentValue) != 0)
			{
				try { objControl.objParent.PerformAuditTrailVariableEvent(objControl.ObjectNameCombo, objControl.GetListData(Int32.Parse(strOldValue)), objControl.GetListData(Int32.Parse(strCurrentValue))); }
				catch (NullReferenceException) { }
				catch (FormatException) { }
				catch (OverflowException) { }
			}
			fncPutAsString(System.Convert.ToString(objControl.GetItemData(objControl.SelectedIndex), CultureInfo.CurrentCulture));
			
            if( blnImportInProces == true )
            {
                fncPutAsString(System.Convert.ToString(objControl.GetItemData(objControl.SelectedIndex), CultureInfo.CurrentCulture));
            }
            if (bDiscard == false)
            {
                this.objAppManager.fncSaveParameterToDataBase(intMylItemComboHandle);
            }
			strCurrentValue = string.Empty;
			strOldValue = string.Empty;
			objAppManager.fncGetAsString(intMylItemComboHandle, ref strCurrentValue, false);
			objAppManager.fncGetAsStringOldValue(intMylItemComboHandle, ref strOldValue);

            // Cyclic controls reset their icon to None after a change; a control that showed
            // another icon first has that icon's counter decremented.
            if (objControl.intCycleTimeCombo != 0 )
            {
                // Changes done since parameter is not singleshot.
                if (objControl.SetIcon != ComboParameterIcon.None)
                {
                    // Case when either the value has changed.
                    this.UpdateDataChangeStatus(ComboParameterIcon.None, objControl.SetIcon);
                 }
                objControl.SetIcon = ComboParameterIcon.None;
                objControl.WriteToolTipIcon( NONE );
            }

            return true;
        }
		#endregion
	}
}
