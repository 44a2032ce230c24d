/*
 * Binds up to five numbered trend rows, each with a combo box, a value field and min/max range
 * fields, to curves described in objCurveProp. FillCombobox loads curve captions into the combos
 * and preselects one curve per combo. InitializeComboIndex copies the current combo selections
 * into arrPrevComboIndex. RegUnregParameter reads and updates that array to move a combo's trend
 * registration in objTrendView from its last index to the new one. RegUnregPanelItems rebinds a
 * row's text fields to a curve, or marks them invalid. CheckForTimer starts or stops tmrUpdate
 * based on the shadow flag of each trend object collection and on blnCustomTime.
 */
namespace DRAVEVIO.DTM500.Library
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Diagnostics;
	using System.Globalization;

	//=====================================================================================================================================

	/// <summary>
	/// Summary description for DTGTrend.
	/// </summary>
	public sealed partial class DTGTrend : System.Windows.Forms.UserControl,IRegUnregister,IContextHelp
	{

		/// <summary>
		/// This method is used to registere the controls with SVD
		/// </summary>
		/// <param name="intIndex">Index of Object in Trend Object Collection which is to be registered</param>
		private void RegUnregPanelItems(int intIndex, int comboNumber, bool unregAfterReg)
		{
			// A negative index leaves every field of the row unchanged, and no error is logged.
			if (intIndex < 0)
			{
				return;
			}

			// Only the three exception types below are caught and logged. Any other exception
			// propagates, such as an OverflowException or FormatException from Convert.ToInt16, or
			// an IndexOutOfRangeException from the objCurveProp array. In every failure case,
			// fields set before the failing line keep their new values.
			try
			{			
				  
				// comboNumber is 1-based and picks the row (1 to 5). Any other value falls through
				// the switch and changes nothing.
				switch (comboNumber)
				{
					// Row 1 always configures and registers its value field, even when
					// unregAfterReg is set. In that case it unregisters the field again right
					// away. Rows 2 to 5 instead mark the value field invalid.
					case 1:
						// The field is unregistered first so that the Register call below binds it
						// with the name, cycle time, unit, precision and output flag set in
						// between.
						dtgtxtValue1.UnRegister();
                        dtgtxtValue1.ObjectNameText = this.objCurveProp[intIndex].ObjectNameValue; 
                        // CycleTimeText and CycleTimeUnit both come from the same CycleTimeValue,
                        // converted to a 16-bit integer in the current culture. For example, "500"
                        // becomes 500, while "40000" exceeds 32767 and throws OverflowException,
                        // which is not caught here.
                        dtgtxtValue1.CycleTimeText = Convert.ToInt16(this.objCurveProp[intIndex].CycleTimeValue,this.objCurrentCultureInfo);
						dtgtxtValue1.CycleTimeUnit =Convert.ToInt16(this.objCurveProp[intIndex].CycleTimeValue,this.objCurrentCultureInfo);
						// The unit is passed through TextFromResource rather than assigned as
						// stored in objCurveProp.
						dtgtxtValue1.ObjectNameUnit = TextFromResource(objCurveProp[intIndex].ObjectNameUnit);
                        dtgtxtValue1.SetPrecision = this.objCurveProp[intIndex].Precision;
                        dtgtxtValue1.OutputCurrent = this.objCurveProp[intIndex].IsOutputCurrent;
						dtgtxtValue1.Register ( this.objAppletItemManager,this . objParent);
						// With unregAfterReg the field ends up configured with the curve's
						// settings but not registered.
						if(unregAfterReg) 
						{
							dtgtxtValue1.UnRegister();
						}

						// These locals are scoped to the whole switch block, so cases 2 to 5 reuse
						// them. TryParse assigns them through its out parameter before each use.
						double dblDevMinValue;
						double dblDevMaxValue;
						double dblDumpValue;

						// The TryParse result is ignored. On failure the out value is 0, so an
						// unparsable deviation bound is displayed as "0". NumberStyles.Any accepts
						// group separators and currency symbols: in en-US, "1,234.5" parses to
						// 1234.5.
						double.TryParse(this.arr_m_DevMinValue[intIndex], System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDevMinValue);
						double.TryParse(this.arr_m_DevMaxValue[intIndex], System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDevMaxValue);

						// dblDumpValue only tests whether the configured min is a literal number,
						// and its parsed value is discarded. A numeric ObjectNameMin makes the
						// field show the deviation min from arr_m_DevMinValue. A non-numeric one
						// is treated as an object name, and the field is registered to it.
						if (double.TryParse(this.objCurveProp[intIndex].ObjectNameMin, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDumpValue))
						{
							// The text is re-formatted from the parsed double. For example, an
							// en-US entry of "1,234.50" is shown as "1234.5".
							this.dtgtxtMinRange1.Text = dblDevMinValue.ToString(this.objCurrentCultureInfo);
						}
						else
						{
							// Unregistering before renaming drops the old binding before
							// ObjectNameText and precision change. Register then binds with the
							// new values.
							this.dtgtxtMinRange1.UnRegister();
							this.dtgtxtMinRange1.ObjectNameText = this.objCurveProp[intIndex].ObjectNameMin;
							this.dtgtxtMinRange1.SetPrecision = this.objCurveProp[intIndex].Precision;
							this.dtgtxtMinRange1.Register(this.objAppletItemManager, this.objParent);
							if(unregAfterReg)
							{
								this.dtgtxtMinRange1.UnRegister();
							}
						}
								
						// Same rule as the min field: a numeric ObjectNameMax shows the parsed
						// deviation max, and anything else is bound as an object name.
						if (double.TryParse(this.objCurveProp[intIndex].ObjectNameMax, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDumpValue))
						{
							this.dtgtxtMaxRange1.Text = dblDevMaxValue.ToString(this.objCurrentCultureInfo);
						}
						else
						{
							this.dtgtxtMaxRange1.UnRegister();
							this.dtgtxtMaxRange1.ObjectNameText = this.objCurveProp[intIndex].ObjectNameMax;
							this.dtgtxtMaxRange1.SetPrecision = this.objCurveProp[intIndex].Precision;
							this.dtgtxtMaxRange1.Register(this.objAppletItemManager, this.objParent);
							if(unregAfterReg)
							{
								this.dtgtxtMaxRange1.UnRegister();
							}
						}
						
						// Fields are enabled only when they stay registered and the row's
						// visibility box is checked. This method never disables them, so in every
						// other case they keep their previous Enabled state.
						if(!unregAfterReg && this.chkVisibleCurve1.Checked)
						{
							this.dtgtxtMinRange1.Enabled = true;
							this.dtgtxtMaxRange1.Enabled = true;
							this.dtgtxtValue1.Enabled = true;
						}
						break;

					// Rows 2 to 5 share one pattern. Only row 2 also sets ShowIcon before
					// registering.
					case 2:
						// With unregAfterReg the value field is not unregistered or re-bound. It
						// only gets the Invalid icon, the text "nan" and read-only mode. Its range
						// fields are still processed below.
						if (unregAfterReg)
						{
							dtgtxtValue2.SetIcon = ParameterIcon.Invalid;
							dtgtxtValue2.Text = "nan";
							dtgtxtValue2.ReadOnly = true;
						}
						else
						{                            
                            // The field is unregistered before reconfiguration, as in row 1, so
                            // Register binds it with the new curve's settings.
                            dtgtxtValue2.UnRegister();
                            dtgtxtValue2.ObjectNameText = this.objCurveProp[intIndex].ObjectNameValue; 
                            dtgtxtValue2.CycleTimeText = Convert.ToInt16(this.objCurveProp[intIndex].CycleTimeValue,this.objCurrentCultureInfo);
                            dtgtxtValue2.CycleTimeUnit = Convert.ToInt16(this.objCurveProp[intIndex].CycleTimeValue,this.objCurrentCultureInfo);
                            dtgtxtValue2.ObjectNameUnit = TextFromResource(objCurveProp[intIndex].ObjectNameUnit);
                            dtgtxtValue2.SetPrecision = this.objCurveProp[intIndex].Precision;
                            dtgtxtValue2.OutputCurrent = this.objCurveProp[intIndex].IsOutputCurrent;
                            dtgtxtValue2.ShowIcon = true;
							dtgtxtValue2.Register(this.objAppletItemManager, this.objParent);
						}
						
						
						// These reuse the locals declared in case 1. Each out assignment
						// overwrites any value left from an earlier call.
						double.TryParse(this.arr_m_DevMinValue[intIndex], System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDevMinValue);
						double.TryParse(this.arr_m_DevMaxValue[intIndex], System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDevMaxValue);

						// A numeric configured min shows the deviation value, and a non-numeric
						// one is registered as an object name.
						if (double.TryParse(this.objCurveProp[intIndex].ObjectNameMin, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDumpValue))
						{
							this.dtgtxtMinRange2.Text = dblDevMinValue.ToString(this.objCurrentCultureInfo);
						}
						else
						{
							// In rows 2 to 5 the object name is assigned before UnRegister, the
							// reverse of row 1's order. The name is in place by the time Register
							// runs in both orders.
							this.dtgtxtMinRange2.ObjectNameText = this.objCurveProp[intIndex].ObjectNameMin;
							this.dtgtxtMinRange2.UnRegister();
							this.dtgtxtMinRange2.SetPrecision = this.objCurveProp[intIndex].Precision;
							this.dtgtxtMinRange2.Register(this.objAppletItemManager, this.objParent);
							if(unregAfterReg)
							{
								this.dtgtxtMinRange2.UnRegister();
							}
						}

						
						// Max field: a numeric ObjectNameMax shows the deviation max, and anything
						// else is bound by name.
						if (double.TryParse(this.objCurveProp[intIndex].ObjectNameMax, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDumpValue))
						{
							this.dtgtxtMaxRange2.Text = dblDevMaxValue.ToString(this.objCurrentCultureInfo);
						}
						else
						{
							this.dtgtxtMaxRange2.ObjectNameText = this.objCurveProp[intIndex].ObjectNameMax;
							this.dtgtxtMaxRange2.UnRegister();
							this.dtgtxtMaxRange2.SetPrecision = this.objCurveProp[intIndex].Precision;
							this.dtgtxtMaxRange2.Register(this.objAppletItemManager, this.objParent);
							if(unregAfterReg)
							{
								this.dtgtxtMaxRange2.UnRegister();
							}
						}
						
						// Enabling depends on registration staying active and on the visibility
						// box for row 2.
						if(!unregAfterReg && this.chkVisibleCurve2.Checked)
						{
							this.dtgtxtMinRange2.Enabled = true;
							this.dtgtxtMaxRange2.Enabled = true;
							this.dtgtxtValue2.Enabled = true;
						}

						break;

					case 3:
						// Row 3 follows row 2's pattern: with unregAfterReg it shows "nan",
						// read-only with the Invalid icon, and otherwise it re-binds to the curve.
						if (unregAfterReg)
						{
							dtgtxtValue3.SetIcon = ParameterIcon.Invalid;
							dtgtxtValue3.Text = "nan";
							dtgtxtValue3.ReadOnly = true;
						}
						else
						{
                            dtgtxtValue3.UnRegister();
                            dtgtxtValue3.ObjectNameText = this.objCurveProp[intIndex].ObjectNameValue;
                            dtgtxtValue3.CycleTimeText = Convert.ToInt16(this.objCurveProp[intIndex].CycleTimeValue,this.objCurrentCultureInfo);
                            dtgtxtValue3.CycleTimeUnit = Convert.ToInt16(this.objCurveProp[intIndex].CycleTimeValue,this.objCurrentCultureInfo);
                            dtgtxtValue3.ObjectNameUnit = TextFromResource(objCurveProp[intIndex].ObjectNameUnit);
                            dtgtxtValue3.SetPrecision = this.objCurveProp[intIndex].Precision;
                            dtgtxtValue3.OutputCurrent = this.objCurveProp[intIndex].IsOutputCurrent;
							dtgtxtValue3.Register( this.objAppletItemManager,this . objParent);
						}
						
						// The deviation bounds are parsed for display. An unparsable string yields
						// 0.
						double.TryParse(this.arr_m_DevMinValue[intIndex], System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDevMinValue);
						double.TryParse(this.arr_m_DevMaxValue[intIndex], System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDevMaxValue);

						// The numeric test on the configured min decides between showing a number
						// and binding by name.
						if (double.TryParse(this.objCurveProp[intIndex].ObjectNameMin, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDumpValue))
						{
							this.dtgtxtMinRange3.Text = dblDevMinValue.ToString(this.objCurrentCultureInfo);
						}
						else
						{
							this.dtgtxtMinRange3.ObjectNameText = this.objCurveProp[intIndex].ObjectNameMin;
							this.dtgtxtMinRange3.UnRegister();
							this.dtgtxtMinRange3.SetPrecision = this.objCurveProp[intIndex].Precision;
							this.dtgtxtMinRange3.Register(this.objAppletItemManager, this.objParent);
							if(unregAfterReg)
							{
								this.dtgtxtMinRange3.UnRegister();
							}
						}
						
						// The numeric test on the configured max decides between showing a number
						// and binding by name.
						if (double.TryParse(this.objCurveProp[intIndex].ObjectNameMax, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDumpValue))
						{
							this.dtgtxtMaxRange3.Text = dblDevMaxValue.ToString(this.objCurrentCultureInfo);
						}
						else
						{
							this.dtgtxtMaxRange3.ObjectNameText = this.objCurveProp[intIndex].ObjectNameMax;
							this.dtgtxtMaxRange3.UnRegister();
							this.dtgtxtMaxRange3.SetPrecision = this.objCurveProp[intIndex].Precision;
							this.dtgtxtMaxRange3.Register(this.objAppletItemManager, this.objParent);
							if(unregAfterReg)
							{
								this.dtgtxtMaxRange3.UnRegister();
							}
						}
						
						// Row 3's fields are enabled only when registered and the row is set
						// visible.
						if(!unregAfterReg && this.chkVisibleCurve3.Checked)
						{
							this.dtgtxtMinRange3.Enabled = true;
							this.dtgtxtMaxRange3.Enabled = true;
							this.dtgtxtValue3.Enabled = true;
						}

						break;

					case 4:
						// Row 4 has the same invalid-marking or re-binding choice as rows 2 and 3.
						if (unregAfterReg)
						{
							dtgtxtValue4.SetIcon = ParameterIcon.Invalid;
							dtgtxtValue4.Text = "nan";
							dtgtxtValue4.ReadOnly = true;
						}
						else
						{
                            dtgtxtValue4.UnRegister();
                            dtgtxtValue4.ObjectNameText = this.objCurveProp[intIndex].ObjectNameValue; 
                            dtgtxtValue4.CycleTimeText = Convert.ToInt16(this.objCurveProp[intIndex].CycleTimeValue,this.objCurrentCultureInfo);
                            dtgtxtValue4.CycleTimeUnit = Convert.ToInt16(this.objCurveProp[intIndex].CycleTimeValue,this.objCurrentCultureInfo);
                            dtgtxtValue4.ObjectNameUnit = TextFromResource(objCurveProp[intIndex].ObjectNameUnit);
                            dtgtxtValue4.SetPrecision = this.objCurveProp[intIndex].Precision;
                            dtgtxtValue4.OutputCurrent = this.objCurveProp[intIndex].IsOutputCurrent;
                            dtgtxtValue4.Register (this . objAppletItemManager,this . objParent);
						}
						// The deviation bounds are parsed. On a failed parse the displayed number
						// is 0.
						double.TryParse(this.arr_m_DevMinValue[intIndex], System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDevMinValue);
						double.TryParse(this.arr_m_DevMaxValue[intIndex], System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDevMaxValue);


						// A numeric configured min shows the deviation min, and any other string
						// is registered as an object name.
						if (double.TryParse(this.objCurveProp[intIndex].ObjectNameMin, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDumpValue))
						{
							this.dtgtxtMinRange4.Text = dblDevMinValue.ToString(this.objCurrentCultureInfo);
						}
						else
						{
							this.dtgtxtMinRange4.ObjectNameText = this.objCurveProp[intIndex].ObjectNameMin;
							this.dtgtxtMinRange4.UnRegister();
							this.dtgtxtMinRange4.SetPrecision = this.objCurveProp[intIndex].Precision;
							this.dtgtxtMinRange4.Register(this.objAppletItemManager, this.objParent);
							if(unregAfterReg)
							{
								this.dtgtxtMinRange4.UnRegister();
							}
						}
						
						// A numeric configured max shows the deviation max, and any other string
						// is registered as an object name.
						if (double.TryParse(this.objCurveProp[intIndex].ObjectNameMax, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDumpValue))
						{
							this.dtgtxtMaxRange4.Text = dblDevMaxValue.ToString(this.objCurrentCultureInfo);
						}
						else
						{
							this.dtgtxtMaxRange4.ObjectNameText = this.objCurveProp[intIndex].ObjectNameMax;
							this.dtgtxtMaxRange4.UnRegister();
							this.dtgtxtMaxRange4.SetPrecision = this.objCurveProp[intIndex].Precision;
							this.dtgtxtMaxRange4.Register(this.objAppletItemManager, this.objParent);
							if(unregAfterReg)
							{
								this.dtgtxtMaxRange4.UnRegister();
							}
						}
						
						// Row 4's fields are enabled only when registration stays active and the
						// row's visibility box is checked.
						if(!unregAfterReg && this.chkVisibleCurve4.Checked)
						{
							this.dtgtxtMinRange4.Enabled = true;
							this.dtgtxtMaxRange4.Enabled = true;
							this.dtgtxtValue4.Enabled = true;
						}

						break;

					case 5:
						// Row 5 follows the same pattern as rows 2 to 4.
						if (unregAfterReg)
						{
							dtgtxtValue5.SetIcon = ParameterIcon.Invalid;
							dtgtxtValue5.Text = "nan";
							dtgtxtValue5.ReadOnly = true;
						}
						else
						{
                            dtgtxtValue5.UnRegister();
                            dtgtxtValue5.ObjectNameText = this.objCurveProp[intIndex].ObjectNameValue; 
                            dtgtxtValue5.CycleTimeText = Convert.ToInt16(this.objCurveProp[intIndex].CycleTimeValue,this.objCurrentCultureInfo);
                            dtgtxtValue5.CycleTimeUnit = Convert.ToInt16(this.objCurveProp[intIndex].CycleTimeValue,this.objCurrentCultureInfo);
                            dtgtxtValue5.ObjectNameUnit = TextFromResource(objCurveProp[intIndex].ObjectNameUnit);
                            dtgtxtValue5.SetPrecision = this.objCurveProp[intIndex].Precision;
                            dtgtxtValue5.OutputCurrent = this.objCurveProp[intIndex].IsOutputCurrent;
							dtgtxtValue5.Register(this.objAppletItemManager, this.objParent);
						}
						// The deviation bounds are parsed. Failed parses give 0.
						double.TryParse(this.arr_m_DevMinValue[intIndex], System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDevMinValue);
						double.TryParse(this.arr_m_DevMaxValue[intIndex], System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDevMaxValue);


						// The min field is either given a number or bound to the configured object
						// name.
						if (double.TryParse(this.objCurveProp[intIndex].ObjectNameMin, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDumpValue))
						{
							this.dtgtxtMinRange5.Text = dblDevMinValue.ToString(this.objCurrentCultureInfo);
						}
						else
						{
							this.dtgtxtMinRange5.ObjectNameText = this.objCurveProp[intIndex].ObjectNameMin;
							this.dtgtxtMinRange5.UnRegister();
							this.dtgtxtMinRange5.SetPrecision = this.objCurveProp[intIndex].Precision;
							this.dtgtxtMinRange5.Register(this.objAppletItemManager, this.objParent);
							if(unregAfterReg)
							{
								this.dtgtxtMinRange5.UnRegister();
							}
						}
						
						// The max field is either given a number or bound to the configured object
						// name.
						if (double.TryParse(this.objCurveProp[intIndex].ObjectNameMax, System.Globalization.NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dblDumpValue))
                        {
                            this.dtgtxtMaxRange5.Text = dblDevMaxValue.ToString(this.objCurrentCultureInfo);
                        }
                        else
                        {
                            this.dtgtxtMaxRange5.ObjectNameText = this.objCurveProp[intIndex].ObjectNameMax;
                            this.dtgtxtMaxRange5.UnRegister();
                            this.dtgtxtMaxRange5.SetPrecision = this.objCurveProp[intIndex].Precision;
							this.dtgtxtMaxRange5.Register(this.objAppletItemManager, this.objParent);
							if(unregAfterReg)
							{
								this.dtgtxtMaxRange5.UnRegister();
							}
						}
						
						// Row 5's fields are enabled only when registered and visible.
						if(!unregAfterReg && this.chkVisibleCurve5.Checked)
						{
							this.dtgtxtMinRange5.Enabled = true;
							this.dtgtxtMaxRange5.Enabled = true;
							this.dtgtxtValue5.Enabled = true;
						}

						break;
				}
				
			}
			catch (InvalidCastException excInvalidCast)
			{
				// The message and stack trace are logged, and the method returns normally with the
				// row partly updated.
				objDebugger.DTGTraceMessage(DTGTrend.COMPONENTNAME,Severity.Error ,(excInvalidCast.Message + excInvalidCast.StackTrace) as object);
			}
			catch (ArgumentException argEx)
			{
				objDebugger.DTGTraceMessage(DTGTrend.COMPONENTNAME, Severity.Error, (argEx.Message + argEx.StackTrace) as object);
			}
			catch (NullReferenceException nullExc)
			{
				objDebugger.DTGTraceMessage(DTGTrend.COMPONENTNAME, Severity.Error, (nullExc.Message + nullExc.StackTrace) as object);
			}
		}

		/// <summary>
		/// This method is used to registere the controls with SVD
		/// </summary>
		/// <param name="paramIndex">Index of Object in Trend Object Collection which is to be registered</param>
		private void RegUnregParameter(int paramIndex, int comboNumber)
		{
            // comboNumber is 1-based: combo 1 uses arrPrevComboIndex[0], and 0 or anything above
            // the array length throws. The index this combo held before is unregistered from the
            // trend view only when CheckMultipleSelection returns false for it.
            if (!CheckMultipleSelection(comboNumber, arrPrevComboIndex[comboNumber - 1]))
            {
                objTrendView.UnregisterTrendObject(arrPrevComboIndex[comboNumber - 1]);
            }

            // The new index is registered only when CheckMultipleSelection returns false for it.
            // If the new index equals the old one, the same object may be unregistered and then
            // registered again.
            if (!CheckMultipleSelection(comboNumber, paramIndex))
            {
                objTrendView.RegisterTrendObject(paramIndex);
            }
            // Recording the index after the register step makes the next change of this combo
            // unregister the index just registered.
            arrPrevComboIndex[comboNumber - 1] = paramIndex;

			// With a custom time set, the timer state is not rechecked here.
			if (!this.blnCustomTime)
			{
				this.CheckForTimer();
			}
		}

		/// <summary>
		/// Sets the update timer from the shadow flag of the first item in each non-empty trend
		/// object collection.
		/// </summary>
		private void CheckForTimer()
		{
			// This starts as true, so when every collection entry is null or empty it stays true,
			// and a running timer is stopped.
			bool blnPoorQualityParam = true;
			// Each non-empty entry overwrites the flag, and the loop stops at the first shadowed
			// one. For example, flags false, false, true end at true; false, false leave false.
			for (int intIndex = 0; intIndex < this.objTrendView.arlObjectItemCollection.Length; intIndex++)
			{
				if (this.objTrendView.arlObjectItemCollection[intIndex]  != null && this.objTrendView.arlObjectItemCollection[intIndex].Count > 0)
				{
					// The cast throws InvalidCastException if the first item is not an SVDObjects.
					// Nothing in this method catches it.
					blnPoorQualityParam = ((SVDObjects)(this.objTrendView.arlObjectItemCollection[intIndex][0])).blnShadow;
					if (blnPoorQualityParam)
					{
						break;
					}
				}
			}
			// The timer starts only when every examined parameter is unshadowed, no custom time is
			// set and the timer is not already running. When a parameter is shadowed or a custom
			// time is set, a running timer is stopped.
			if (!blnPoorQualityParam && !this.blnCustomTime && !this.tmrUpdate.Enabled)
			{
				// blnTimerEnabled is kept in step with the timer at each start and stop.
				this.tmrUpdate.Start();
				this.blnTimerEnabled = true;
			}
			else if (this.tmrUpdate.Enabled && (blnPoorQualityParam || this.blnCustomTime))
			{
				this.tmrUpdate.Stop();
				this.blnTimerEnabled = false;
			}
		}
		
		/// <summary>
		/// Copies each combo's current selection into arrPrevComboIndex, so the first
		/// RegUnregParameter call for a combo treats that selection as the previous one. A combo
		/// with no selection stores -1.
		/// </summary>
		private void InitializeComboIndex()
		{
			arrPrevComboIndex[0] = cmbCurve1.SelectedIndex;
			arrPrevComboIndex[1] = cmbCurve2.SelectedIndex;
			arrPrevComboIndex[2] = cmbCurve3.SelectedIndex;
			arrPrevComboIndex[3] = cmbCurve4.SelectedIndex;
			arrPrevComboIndex[4] = cmbCurve5.SelectedIndex;
		}
		/// <summary>
		/// This method is used to fill the trend parameters in combo box which 
		/// are provided in the configration file .This method also populate the 
		/// text fields with the Range paramters.
		/// </summary>
		private void FillCombobox()
		{
            // With no configured curves the method returns before InitControls runs.
            if (this.intConfigCurveCount == 0)
                return;

			InitControls();

			int intCount = 0;

			// When the filtered list exists, only its count decides how many combos are filled.
			// The items still come from objCurveProp.
			int intLocalConfigCurveCount = this.intConfigCurveCount;

			if(null != arlFileredValues)
				intLocalConfigCurveCount = arlFileredValues.Count ;

			// An empty filtered list returns here after InitControls has already run, so the
			// combos are left unfilled.
			if(intLocalConfigCurveCount<=0)
				return;
            
            // The count picks how many combos get items: 1 to 4 fill that many, and 5 or more fill
            // all five. Every filled combo receives the same list, and combo k preselects item
            // k-1. For example, 3 curves select items 0, 1 and 2 in combos 1 to 3.
            switch(intLocalConfigCurveCount)
            {
                case 1:
                    //--1st
                    intCount = 0;
                    // Each entry's caption text from TextFromResource is used when a caption id
                    // exists, and otherwise its object name. Entries with neither are skipped, so
                    // later combo positions no longer match objCurveProp indices.
                    for(;intCount<objCurveProp.GetLength(0);intCount++)
                    {
                        if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                            cmbCurve1.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                        else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                            cmbCurve1.Items.Add(objCurveProp[intCount].ObjectNameValue);
                    }
                    // Setting SelectedIndex to 0 on an empty combo throws
                    // ArgumentOutOfRangeException, which is not caught in this method.
                    cmbCurve1.SelectedIndex = 0;
                    break;
                case 2:
                    //--2nd    
                    intCount = 0;
                    // From two curves on, an entry is listed only if it has an object name. The
                    // caption id is still preferred as the displayed text.
                    for(;intCount<objCurveProp.GetLength(0);intCount++)
                    {
                        if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                        {
                            // Inside this guard the object name is always present, so the else
                            // branch adds the name whenever the caption id is empty.
                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve1.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve1.Items.Add(objCurveProp[intCount].ObjectNameValue);

                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve2.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve2.Items.Add(objCurveProp[intCount].ObjectNameValue);
                        }

                    }
                    // Combo 2 starts on the second listed item so that the two rows show different
                    // curves. This needs at least two listed entries, or the setter throws.
                    cmbCurve1.SelectedIndex = 0;
                    cmbCurve2.SelectedIndex = 1;
                    break;
                case 3:
                    //--3th    
                    intCount = 0;
                    // Three combos receive identical lists, built by the same caption-or-name
                    // rule.
                    for(;intCount<objCurveProp.GetLength(0);intCount++)
                    {
                        if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                        {
                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve1.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve1.Items.Add(objCurveProp[intCount].ObjectNameValue);

                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve2.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve2.Items.Add(objCurveProp[intCount].ObjectNameValue);

                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve3.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve3.Items.Add(objCurveProp[intCount].ObjectNameValue);
                        }

                    }
                    // Combos start on items 0, 1 and 2. At least three listed entries are needed
                    // for these indices.
                    cmbCurve1.SelectedIndex = 0;
                    cmbCurve2.SelectedIndex = 1;
                    cmbCurve3.SelectedIndex = 2;
                    break;
                case 4:
                    //--4th    
                    intCount = 0;
                    // Four combos are filled, and entries without an object name are left out of
                    // all of them.
                    for(;intCount<objCurveProp.GetLength(0);intCount++)
                    {
                        if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                        {
                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve1.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve1.Items.Add(objCurveProp[intCount].ObjectNameValue);

                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve2.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve2.Items.Add(objCurveProp[intCount].ObjectNameValue);

                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve3.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve3.Items.Add(objCurveProp[intCount].ObjectNameValue);

                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve4.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve4.Items.Add(objCurveProp[intCount].ObjectNameValue);
                        }

                    }
                    // Combo k starts on item k-1. Fewer than four listed entries make one of these
                    // assignments throw.
                    cmbCurve1.SelectedIndex = 0;
                    cmbCurve2.SelectedIndex = 1;
                    cmbCurve3.SelectedIndex = 2;
                    cmbCurve4.SelectedIndex = 3;
                    break;
                default:
                    //--default    
                    intCount = 0;
                    // Five or more curves fill all five combos, and any curve beyond five is still
                    // listed in every combo.
                    for(;intCount<objCurveProp.GetLength(0);intCount++)
                    {
                        if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                        {
                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve1.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve1.Items.Add(objCurveProp[intCount].ObjectNameValue);

                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve2.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve2.Items.Add(objCurveProp[intCount].ObjectNameValue);

                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve3.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve3.Items.Add(objCurveProp[intCount].ObjectNameValue);

                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve4.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve4.Items.Add(objCurveProp[intCount].ObjectNameValue);

                            if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectCaptionId))
                                cmbCurve5.Items.Add(TextFromResource(objCurveProp[intCount].ObjectCaptionId));
                            else if ( !string.IsNullOrEmpty(objCurveProp[intCount].ObjectNameValue))
                                cmbCurve5.Items.Add(objCurveProp[intCount].ObjectNameValue);
                        }

                    }
                    // Only the first five listed entries are preselected, one per combo. Later
                    // entries remain selectable by hand.
                    cmbCurve1.SelectedIndex = 0;
                    cmbCurve2.SelectedIndex = 1;
                    cmbCurve3.SelectedIndex = 2;
                    cmbCurve4.SelectedIndex = 3;
                    cmbCurve5.SelectedIndex = 4;
                    break;
            }
        }
    }
}
