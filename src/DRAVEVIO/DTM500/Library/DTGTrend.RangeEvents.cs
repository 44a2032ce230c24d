/*
 * Handles the trend control's range-edit, hover and timer events. When one of the five min or max
 * range boxes loses focus, its handler reparses both boxes of that row. If the minimum is not
 * below the maximum, it shows a message and undoes the edit. Otherwise it sets the row's chart
 * series Y-axis bounds and tick interval, and records the accepted value in the per-curve string
 * arrays. The row's check box decides whether an edit applies at all, the row's combo box picks
 * which curve slot in objCurveProp, arr_m_DevMinValue and arr_m_DevMaxValue is read or written,
 * and the row number alone picks the chart series. The hover and mouse-enter handlers set tool
 * tips from the combo text or a stored status index, and each timer tick passes every entry of
 * arr_m_Value to RefreshValue unless blnCustomTime is set.
 */
#region Imports

using System;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;

#endregion

namespace DRAVEVIO.DTM500.Library
{
    ///*************************************************************************
    ///
    /// DESCRIPTION: Sample DTG Trend Object
    /// This script implements the Trend Object.
    ///
    ///*************************************************************************

    public sealed partial class DTGTrend : UserControl, IRegUnregister,
        IContextHelp
    {
        #region Class Variables


        #endregion

        #region Event Handler
        /// <summary> dtgtxtMinRange_Leave
        /// function handles the txtMinRange_Leave for the object
        /// </summary>
        private void dtgtxtMinRange1_Leave(object sender, EventArgs e)
        {
            // Edits are ignored until blnRegistered is true. All ten range handlers share this
            // flag, so a Leave raised before registration neither moves the chart axis nor writes
            // the stored range strings.
            if (!blnRegistered)
            {
                return;
            }

            // When the row's curve is not shown, the typed text stays in the box but the axis and
            // stored values are left as they were. The edit only takes effect on a later Leave
            // while the check box is on.
            if (!chkVisibleCurve1.Checked)
            {
                return;
            }

            // The combo selection, not the row number, picks the slot in objCurveProp and the two
            // stored-range arrays. So row 1 always drives Series[0], while the slot it reads and
            // writes follows whatever curve is selected in cmbCurve1.
            Int32 intCurveIndex = cmbCurve1.SelectedIndex;

            // Only InvalidCastException and ArgumentException are caught below and sent to the
            // trace. Any other exception leaves this handler.
            try
            {
                double dblMinRange = 0;
                // Double.TryParse sets its out value to 0 when the text does not parse, and its
                // result is not checked, so empty or non-numeric text counts as 0. For example,
                // "abc" in the min box with "10" in the max box is taken as the range 0 to 10. The
                // value is then passed by reference through CheckNAN before the comparison.
                double.TryParse(dtgtxtMinRange1.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange); CheckNAN(ref dblMinRange);

                double dblMaxRange = 0;
                // Both boxes are reparsed on every Leave, so the check below always compares the
                // pair currently on screen, even though only the min box lost focus.
                double.TryParse(dtgtxtMaxRange1.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange); CheckNAN(ref dblMaxRange);

                // The minimum must be strictly below the maximum. Equal values such as 50 and 50
                // are rejected as well, since they would give a zero span and a zero tick
                // interval.
                if (dblMinRange >= dblMaxRange)
                {
                    //Show dialog
                    objDlg.DTGMessageBox(TextFromResource(RES_MINMAX_RANGE),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,
                        TextFromResource(RES_MINMAX), "", 0L);

                    double dblCurveMinRang = 0;
                    // The parsed number itself is not used. Only whether the curve's ObjectNameMin
                    // text parses under objCurrentCultureInfo decides how the rejected edit is
                    // undone: by restoring the stored string, or by calling DiscardParameterChange
                    // on the text box through its IRegUnregister interface.
                    if (Double.TryParse(objCurveProp[intCurveIndex].ObjectNameMin, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblCurveMinRang))
                    {
                        // The box gets back the last min accepted for this curve slot. The success
                        // path stores that string with the same culture, so it reads back
                        // correctly on the next parse.
                        dtgtxtMinRange1.Text = arr_m_DevMinValue[intCurveIndex];
                    }
                    else
                    {
                        ((IRegUnregister)dtgtxtMinRange1).DiscardParameterChange();
                    }
                    // Returning here leaves the axis range, the interval and both stored strings
                    // unchanged after a rejected edit.
                    return;
                }

                // Min, Max and Interval are written one after another from the same parsed pair,
                // so the axis bounds and its tick spacing describe the same span.
                chartControl1.Series[0].YAxis.Range.Min = dblMinRange;
                chartControl1.Series[0].YAxis.Range.Max = dblMaxRange;
                // The span is split into intYAxisIntervals equal steps. With min 0, max 100 and
                // intYAxisIntervals of 5, the interval is (100 - 0) / 5 = 20. The arithmetic is in
                // double, so fractional steps are kept: 0 to 1 over 4 intervals gives 0.25.
                chartControl1.Series[0].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;

                // The accepted minimum is stored as text formatted with objCurrentCultureInfo.
                // This is the value the rejection branch writes back into the box on a later bad
                // edit.
                arr_m_DevMinValue[intCurveIndex] = dblMinRange.ToString(objCurrentCultureInfo);
            }
            catch (System.InvalidCastException exInvalidCast)
            {
                // The exception's message and stack trace are joined into one trace entry under
                // COMPONENTNAME. No dialog is shown, and the handler simply ends.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exInvalidCast.Message + exInvalidCast.StackTrace);
            }
            catch (System.ArgumentException exArg)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exArg.Message + exArg.StackTrace);
            }
        }

        /// <summary> dtgtxtMaxRange_Leave
        /// function handles the dtgtxtMaxRange_Leave for the object
        /// </summary>
        private void dtgtxtMaxRange1_Leave(object sender, EventArgs e)
        {
            // Same registration guard as the min box of this row. The max and min handlers of a
            // row share all of this state.
            if (!blnRegistered)
            {
                return;
            }

            // As for the min box, an unchecked row leaves the chart and stored values alone.
            if (!chkVisibleCurve1.Checked)
            {
                return;
            }

            // The same combo drives both boxes of row 1, so switching the selected curve changes
            // whose stored maximum this box edits.
            Int32 intCurveIndex = cmbCurve1.SelectedIndex;

            try
            {
                double dblMinRange = 0;
                // The min box is reparsed here too, because the rule below needs both bounds.
                // Unparsable text again becomes 0 before CheckNAN runs.
                double.TryParse(dtgtxtMinRange1.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange); CheckNAN(ref dblMinRange);

                double dblMaxRange = 0;
                double.TryParse(dtgtxtMaxRange1.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange); CheckNAN(ref dblMaxRange);

                // A maximum of 20 against a minimum of 20 fails here just as a maximum of 10
                // would.
                if (dblMinRange >= dblMaxRange)
                {
                    //Show dialog
                    objDlg.DTGMessageBox(TextFromResource(RES_MINMAX_RANGE),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,
                        TextFromResource(RES_MINMAX), "", 0L);

                    double dblCurveMaxRang = 0;
                    // ObjectNameMax is tested with the two-argument TryParse overload. That
                    // overload parses with the thread's current culture and default float styles,
                    // not with objCurrentCultureInfo and NumberStyles.Any as the boxes are parsed.
                    if (Double.TryParse(objCurveProp[intCurveIndex].ObjectNameMax, out dblCurveMaxRang))
                    {
                        // The box is restored to the last maximum accepted for this curve slot.
                        dtgtxtMaxRange1.Text = arr_m_DevMaxValue[intCurveIndex];
                    }
                    else
                    {
                        ((IRegUnregister)dtgtxtMaxRange1).DiscardParameterChange();
                    }
                    // The chart is not touched when the pair is rejected.
                    return;
                }

                chartControl1.Series[0].YAxis.Range.Min = dblMinRange;
                chartControl1.Series[0].YAxis.Range.Max = dblMaxRange;
                // Example: min -10, max 30 and intYAxisIntervals of 8 give (30 - (-10)) / 8 = 5
                // between ticks.
                chartControl1.Series[0].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;

                // The new maximum is stored as culture-formatted text before RefreshMinMax runs,
                // so that call sees the updated string for this slot.
                arr_m_DevMaxValue[intCurveIndex] = dblMaxRange.ToString(objCurrentCultureInfo);
                // RefreshMinMax receives the combo-selected curve slot, not the row number.
                RefreshMinMax(intCurveIndex);
            }
            catch (System.InvalidCastException exInvalidCast)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exInvalidCast.Message + exInvalidCast.StackTrace);
            }
            catch (System.ArgumentException exArg)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exArg.Message + exArg.StackTrace);
            }
        }

        /// <summary> dtgtxtMinRange_Leave
        /// function handles the txtMinRange_Leave for the object
        /// </summary>
        private void dtgtxtMinRange2_Leave(object sender, EventArgs e)
        {
            // Row 2 uses the same guards and rules as row 1, with its own check box, combo and
            // boxes.
            if (!blnRegistered)
            {
                return;
            }

            // Visibility of curve row 2 gates this edit.
            if (!chkVisibleCurve2.Checked)
            {
                return;
            }

            // This index selects the stored-range slot. Series[1] below is fixed by the row.
            Int32 intCurveIndex = cmbCurve2.SelectedIndex;

            try
            {
                double dblMinRange = 0;
                // Non-numeric text becomes 0 here, as in row 1.
                double.TryParse(dtgtxtMinRange2.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange); CheckNAN(ref dblMinRange);

                double dblMaxRange = 0;
                double.TryParse(dtgtxtMaxRange2.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange); CheckNAN(ref dblMaxRange);

                // The same strict min-below-max rule applies.
                if (dblMinRange >= dblMaxRange)
                {

                    //Show dialog
                    objDlg.DTGMessageBox(TextFromResource(RES_MINMAX_RANGE),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,
                        TextFromResource(RES_MINMAX), "", 0L);

                    double dblCurveMinRang = 0;
                    // Whether ObjectNameMin parses decides between restoring the stored text and
                    // discarding the change on the box.
                    if (Double.TryParse(objCurveProp[intCurveIndex].ObjectNameMin, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblCurveMinRang))
                    {
                        // Restores the previous accepted minimum for the selected curve.
                        dtgtxtMinRange2.Text = arr_m_DevMinValue[intCurveIndex];
                    }
                    else
                    {
                        ((IRegUnregister)dtgtxtMinRange2).DiscardParameterChange();
                    }
                    // A rejected edit ends here with the chart unchanged.
                    return;
                }

                chartControl1.Series[1].YAxis.Range.Min = dblMinRange;
                chartControl1.Series[1].YAxis.Range.Max = dblMaxRange;
                // Row 2's series gets the span divided into intYAxisIntervals steps.
                chartControl1.Series[1].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;

                // The accepted minimum is stored for the selected slot.
                arr_m_DevMinValue[intCurveIndex] = dblMinRange.ToString(objCurrentCultureInfo);
                // Unlike row 1's min handler, this one also calls RefreshMinMax after storing the
                // minimum.
                RefreshMinMax(intCurveIndex);
            }
            catch (System.InvalidCastException exInvalidCast)
            {
                // Caught failures are only traced.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exInvalidCast.Message + exInvalidCast.StackTrace);
            }
            catch (System.ArgumentException exArg)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exArg.Message + exArg.StackTrace);
            }
        }

        /// <summary> dtgtxtMaxRange_Leave
        /// function handles the dtgtxtMaxRange_Leave for the object
        /// </summary>
        private void dtgtxtMaxRange2_Leave(object sender, EventArgs e)
        {
            if (!blnRegistered)
            {
                // Not registered yet, so nothing is applied.
                return;
            }

            if (!chkVisibleCurve2.Checked)
            {
                // Hidden row 2 ignores the edit.
                return;
            }

            // The curve slot comes from cmbCurve2.
            Int32 intCurveIndex = cmbCurve2.SelectedIndex;

            try
            {
                double dblMinRange = 0;
                // The min box is reparsed for the comparison.
                double.TryParse(dtgtxtMinRange2.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange); CheckNAN(ref dblMinRange);

                double dblMaxRange = 0;
                // The max box is parsed with objCurrentCultureInfo and NumberStyles.Any.
                double.TryParse(dtgtxtMaxRange2.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange); CheckNAN(ref dblMaxRange);

                // Rejected when the minimum is not strictly below the maximum.
                if (dblMinRange >= dblMaxRange)
                {
                    //Show dialog
                    objDlg.DTGMessageBox(TextFromResource(RES_MINMAX_RANGE),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,
                        TextFromResource(RES_MINMAX), "", 0L);

                    double dblCurveMaxRang = 0;
                    // Unlike row 1's max handler, this row checks ObjectNameMax with
                    // objCurrentCultureInfo and NumberStyles.Any.
                    if (Double.TryParse(objCurveProp[intCurveIndex].ObjectNameMax, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblCurveMaxRang))
                    {
                        // Restores the last accepted maximum for this slot.
                        dtgtxtMaxRange2.Text = arr_m_DevMaxValue[intCurveIndex];
                    }
                    else
                    {
                        ((IRegUnregister)dtgtxtMaxRange2).DiscardParameterChange();
                    }
                    // Rejection returns before any chart property is set.
                    return;
                }

                chartControl1.Series[1].YAxis.Range.Min = dblMinRange;
                chartControl1.Series[1].YAxis.Range.Max = dblMaxRange;
                // Tick interval for Series[1] from the new span.
                chartControl1.Series[1].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;

                // Stored before RefreshMinMax is called.
                arr_m_DevMaxValue[intCurveIndex] = dblMaxRange.ToString(objCurrentCultureInfo);
                RefreshMinMax(intCurveIndex);
            }
            catch (System.InvalidCastException exInvalidCast)
            {
                // Traced with message and stack trace.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exInvalidCast.Message + exInvalidCast.StackTrace);
            }
            catch (System.ArgumentException exArg)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exArg.Message + exArg.StackTrace);
            }
        }

        /// <summary> dtgtxtMinRange_Leave
        /// function handles the txtMinRange_Leave for the object
        /// </summary>
        private void dtgtxtMinRange3_Leave(object sender, EventArgs e)
        {
            // Row 3 follows the same pattern and drives Series[2].
            if (!blnRegistered)
            {
                return;
            }

            // Unchecked row 3 leaves everything unchanged.
            if (!chkVisibleCurve3.Checked)
            {
                return;
            }

            // cmbCurve3 picks the slot in the curve arrays.
            Int32 intCurveIndex = cmbCurve3.SelectedIndex;

            try
            {
                double dblMinRange = 0;
                // Failed parse yields 0.
                double.TryParse(dtgtxtMinRange3.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange); CheckNAN(ref dblMinRange);

                double dblMaxRange = 0;
                double.TryParse(dtgtxtMaxRange3.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange); CheckNAN(ref dblMaxRange);

                // Strict inequality: equal bounds are refused.
                if (dblMinRange >= dblMaxRange)
                {
                    //Show dialog
                    objDlg.DTGMessageBox(TextFromResource(RES_MINMAX_RANGE),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,
                        TextFromResource(RES_MINMAX), "", 0L);

                    double dblCurveMinRang = 0;
                    // ObjectNameMin parsing selects the undo method.
                    if (Double.TryParse(objCurveProp[intCurveIndex].ObjectNameMin, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblCurveMinRang))
                    {
                        // Previous accepted minimum written back.
                        dtgtxtMinRange3.Text = arr_m_DevMinValue[intCurveIndex];
                    }
                    else
                    {
                        ((IRegUnregister)dtgtxtMinRange3).DiscardParameterChange();
                    }
                    // No chart change on rejection.
                    return;
                }

                chartControl1.Series[2].YAxis.Range.Min = dblMinRange;
                chartControl1.Series[2].YAxis.Range.Max = dblMaxRange;
                // With min 0, max 50 and intYAxisIntervals of 10, Series[2] gets ticks every 5.
                chartControl1.Series[2].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;

                // Culture-formatted minimum stored for the slot.
                arr_m_DevMinValue[intCurveIndex] = dblMinRange.ToString(objCurrentCultureInfo);
                // RefreshMinMax runs with the updated slot.
                RefreshMinMax(intCurveIndex);
            }
            catch (System.InvalidCastException exInvalidCast)
            {
                // Only these two exception types are caught.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exInvalidCast.Message + exInvalidCast.StackTrace);
            }
            catch (System.ArgumentException exArg)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exArg.Message + exArg.StackTrace);
            }
        }

        /// <summary> dtgtxtMaxRange_Leave
        /// function handles the dtgtxtMaxRange_Leave for the object
        /// </summary>
        private void dtgtxtMaxRange3_Leave(object sender, EventArgs e)
        {
            if (!blnRegistered)
            {
                // The registration guard again.
                return;
            }

            if (!chkVisibleCurve3.Checked)
            {
                // Visibility guard for row 3.
                return;
            }

            // Slot index from cmbCurve3.
            Int32 intCurveIndex = cmbCurve3.SelectedIndex;

            try
            {
                double dblMinRange = 0;
                // Both bounds reparsed.
                double.TryParse(dtgtxtMinRange3.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange); CheckNAN(ref dblMinRange);

                double dblMaxRange = 0;
                double.TryParse(dtgtxtMaxRange3.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange); CheckNAN(ref dblMaxRange);

                // Same validity rule as the min box.
                if (dblMinRange >= dblMaxRange)
                {
                    //Show dialog
                    objDlg.DTGMessageBox(TextFromResource(RES_MINMAX_RANGE),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,
                        TextFromResource(RES_MINMAX), "", 0L);

                    double dblCurveMaxRang = 0;
                    // ObjectNameMax parsing selects the undo method.
                    if (Double.TryParse(objCurveProp[intCurveIndex].ObjectNameMax, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblCurveMaxRang))
                    {
                        // Restores the stored maximum.
                        dtgtxtMaxRange3.Text = arr_m_DevMaxValue[intCurveIndex];
                    }
                    else
                    {
                        ((IRegUnregister)dtgtxtMaxRange3).DiscardParameterChange();
                    }
                    // Return without touching Series[2].
                    return;
                }

                chartControl1.Series[2].YAxis.Range.Min = dblMinRange;
                chartControl1.Series[2].YAxis.Range.Max = dblMaxRange;
                // Interval recomputed from the full span, not only from the edited bound.
                chartControl1.Series[2].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;

                // Stored maximum updated for the slot.
                arr_m_DevMaxValue[intCurveIndex] = dblMaxRange.ToString(objCurrentCultureInfo);
                // RefreshMinMax follows the store.
                RefreshMinMax(intCurveIndex);
            }
            catch (System.InvalidCastException exInvalidCast)
            {
                // Traced and swallowed.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exInvalidCast.Message + exInvalidCast.StackTrace);
            }
            catch (System.ArgumentException exArg)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exArg.Message + exArg.StackTrace);
            }
        }

        /// <summary> dtgtxtMinRange_Leave
        /// function handles the txtMinRange_Leave for the object
        /// </summary>
        private void dtgtxtMinRange4_Leave(object sender, EventArgs e)
        {
            if (!blnRegistered)
            {
                // Row 4 drives Series[3] under the same guards.
                return;
            }

            if (!chkVisibleCurve4.Checked)
            {
                // Unchecked row 4 makes no change.
                return;
            }

            // cmbCurve4 picks the curve slot.
            Int32 intCurveIndex = cmbCurve4.SelectedIndex;

            try
            {
                double dblMinRange = 0;
                // Empty text parses as 0.
                double.TryParse(dtgtxtMinRange4.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange); CheckNAN(ref dblMinRange);

                double dblMaxRange = 0;
                double.TryParse(dtgtxtMaxRange4.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange); CheckNAN(ref dblMaxRange);

                // Minimum must be below maximum.
                if (dblMinRange >= dblMaxRange)
                {
                    //Show dialog
                    objDlg.DTGMessageBox(TextFromResource(RES_MINMAX_RANGE),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,
                        TextFromResource(RES_MINMAX), "", 0L);

                    double dblCurveMinRang = 0;
                    // ObjectNameMin decides restore or discard.
                    if (Double.TryParse(objCurveProp[intCurveIndex].ObjectNameMin, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblCurveMinRang))
                    {
                        // Writes back the last accepted minimum.
                        dtgtxtMinRange4.Text = arr_m_DevMinValue[intCurveIndex];
                    }
                    else
                    {
                        ((IRegUnregister)dtgtxtMinRange4).DiscardParameterChange();
                    }
                    // Rejected edits stop here.
                    return;
                }

                chartControl1.Series[3].YAxis.Range.Min = dblMinRange;
                chartControl1.Series[3].YAxis.Range.Max = dblMaxRange;
                // Series[3] interval from span over intYAxisIntervals.
                chartControl1.Series[3].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;

                // Accepted minimum stored.
                arr_m_DevMinValue[intCurveIndex] = dblMinRange.ToString(objCurrentCultureInfo);
                // Slot refreshed after storing.
                RefreshMinMax(intCurveIndex);
            }
            catch (System.InvalidCastException exInvalidCast)
            {
                // Trace only.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exInvalidCast.Message + exInvalidCast.StackTrace);
            }
            catch (System.ArgumentException exArg)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exArg.Message + exArg.StackTrace);
            }
        }

        /// <summary> dtgtxtMaxRange_Leave
        /// function handles the dtgtxtMaxRange_Leave for the object
        /// </summary>
        private void dtgtxtMaxRange4_Leave(object sender, EventArgs e)
        {
            if (!blnRegistered)
            {
                // Registration guard.
                return;
            }

            if (!chkVisibleCurve4.Checked)
            {
                // Visibility guard for row 4.
                return;
            }

            // Slot from cmbCurve4.
            Int32 intCurveIndex = cmbCurve4.SelectedIndex;

            try
            {
                double dblMinRange = 0;
                // The min box is reparsed for comparison.
                double.TryParse(dtgtxtMinRange4.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange); CheckNAN(ref dblMinRange);

                double dblMaxRange = 0;
                double.TryParse(dtgtxtMaxRange4.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange); CheckNAN(ref dblMaxRange);

                // Same rule as the other rows.
                if (dblMinRange >= dblMaxRange)
                {
                    //Show dialog
                    objDlg.DTGMessageBox(TextFromResource(RES_MINMAX_RANGE),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,
                        TextFromResource(RES_MINMAX), "", 0L);

                    double dblCurveMaxRang = 0;
                    // ObjectNameMax decides restore or discard.
                    if (Double.TryParse(objCurveProp[intCurveIndex].ObjectNameMax, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblCurveMaxRang))
                    {
                        // Stored maximum restored.
                        dtgtxtMaxRange4.Text = arr_m_DevMaxValue[intCurveIndex];
                    }
                    else
                    {
                        ((IRegUnregister)dtgtxtMaxRange4).DiscardParameterChange();
                    }
                    // No axis update after a rejection.
                    return;
                }

                chartControl1.Series[3].YAxis.Range.Min = dblMinRange;
                chartControl1.Series[3].YAxis.Range.Max = dblMaxRange;
                // Series[3] tick interval.
                chartControl1.Series[3].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;

                // Maximum stored for the slot.
                arr_m_DevMaxValue[intCurveIndex] = dblMaxRange.ToString(objCurrentCultureInfo);
                // RefreshMinMax with the slot index.
                RefreshMinMax(intCurveIndex);
            }
            catch (System.InvalidCastException exInvalidCast)
            {
                // Trace only.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exInvalidCast.Message + exInvalidCast.StackTrace);
            }
            catch (System.ArgumentException exArg)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exArg.Message + exArg.StackTrace);
            }
        }

        /// <summary> dtgtxtMinRange_Leave
        /// function handles the txtMinRange_Leave for the object
        /// </summary>
        private void dtgtxtMinRange5_Leave(object sender, EventArgs e)
        {
            if (!blnRegistered)
            {
                // Row 5 drives Series[4] and is the last of the five rows.
                return;
            }

            if (!chkVisibleCurve5.Checked)
            {
                // Unchecked row 5 ignores edits.
                return;
            }

            // Slot from cmbCurve5.
            Int32 intCurveIndex = cmbCurve5.SelectedIndex;

            try
            {
                double dblMinRange = 0;
                // Non-numeric text becomes 0.
                double.TryParse(dtgtxtMinRange5.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange); CheckNAN(ref dblMinRange);

                double dblMaxRange = 0;
                double.TryParse(dtgtxtMaxRange5.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange); CheckNAN(ref dblMaxRange);

                // Equal or inverted bounds are refused.
                if (dblMinRange >= dblMaxRange)
                {
                    //Show dialog
                    objDlg.DTGMessageBox(TextFromResource(RES_MINMAX_RANGE),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,
                        TextFromResource(RES_MINMAX), "", 0L);

                    double dblCurveMinRang = 0;
                    // ObjectNameMin decides restore or discard.
                    if (Double.TryParse(objCurveProp[intCurveIndex].ObjectNameMin, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblCurveMinRang))
                    {
                        // Last accepted minimum restored.
                        dtgtxtMinRange5.Text = arr_m_DevMinValue[intCurveIndex];
                    }
                    else
                    {
                        ((IRegUnregister)dtgtxtMinRange5).DiscardParameterChange();
                    }
                    // Chart left unchanged.
                    return;
                }

                chartControl1.Series[4].YAxis.Range.Min = dblMinRange;
                chartControl1.Series[4].YAxis.Range.Max = dblMaxRange;
                // Series[4] interval from the span.
                chartControl1.Series[4].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;

                // Minimum stored as culture text.
                arr_m_DevMinValue[intCurveIndex] = dblMinRange.ToString(objCurrentCultureInfo);
                // Refresh of the edited slot.
                RefreshMinMax(intCurveIndex);

            }
            catch (System.InvalidCastException exInvalidCast)
            {
                // Trace only.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exInvalidCast.Message + exInvalidCast.StackTrace);
            }
            catch (System.ArgumentException exArg)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exArg.Message + exArg.StackTrace);
            }
        }

        /// <summary> dtgtxtMaxRange_Leave
        /// function handles the dtgtxtMaxRange_Leave for the object
        /// </summary>
        private void dtgtxtMaxRange5_Leave(object sender, EventArgs e)
        {
            if (!blnRegistered)
            {
                // Registration guard.
                return;
            }

            if (!chkVisibleCurve5.Checked)
            {
                // Visibility guard for row 5.
                return;
            }

            // Slot from cmbCurve5.
            Int32 intCurveIndex = cmbCurve5.SelectedIndex;

            try
            {
                double dblMinRange = 0;
                // Both values reparsed.
                double.TryParse(dtgtxtMinRange5.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange); CheckNAN(ref dblMinRange);

                double dblMaxRange = 0;
                double.TryParse(dtgtxtMaxRange5.Text, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange); CheckNAN(ref dblMaxRange);

                // Same min-below-max rule.
                if (dblMinRange >= dblMaxRange)
                {
                    //Show dialog
                    objDlg.DTGMessageBox(TextFromResource(RES_MINMAX_RANGE),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,
                        TextFromResource(RES_MINMAX), "", 0L);

                    double dblCurveMaxRang = 0;
                    // ObjectNameMax decides restore or discard.
                    if (Double.TryParse(objCurveProp[intCurveIndex].ObjectNameMax, NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblCurveMaxRang))
                    {
                        // Stored maximum restored.
                        dtgtxtMaxRange5.Text = arr_m_DevMaxValue[intCurveIndex];
                    }
                    else
                    {
                        ((IRegUnregister)dtgtxtMaxRange5).DiscardParameterChange();
                    }
                    // Return before any chart write.
                    return;
                }

                chartControl1.Series[4].YAxis.Range.Min = dblMinRange;
                chartControl1.Series[4].YAxis.Range.Max = dblMaxRange;
                // Series[4] tick interval.
                chartControl1.Series[4].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;

                // Maximum stored for the slot.
                arr_m_DevMaxValue[intCurveIndex] = dblMaxRange.ToString(objCurrentCultureInfo);
                // RefreshMinMax after the store.
                RefreshMinMax(intCurveIndex);
            }
            catch (System.InvalidCastException exInvalidCast)
            {
                // Trace only.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exInvalidCast.Message + exInvalidCast.StackTrace);
            }
            catch (System.ArgumentException exArg)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exArg.Message + exArg.StackTrace);
            }
        }

        /// <summary> cmbCurve1_MouseHover
        /// function handles the cmbCurve1_MouseHover for the object
        /// </summary>
        private void cmbCurve1_MouseHover(object sender, EventArgs e)
        {
            // The tip is set again on every hover, so it always shows the combo's text at that
            // moment. The cast requires the handler to be attached to a Control.
            ttpTrend.SetToolTip((Control)sender, cmbCurve1.Text);
        }

        /// <summary> cmbCurve2_MouseHover
        /// function handles the cmbCurve2_MouseHover for the object
        /// </summary>
        private void cmbCurve2_MouseHover(object sender, EventArgs e)
        {
            // Same as row 1, using cmbCurve2's text.
            ttpTrend.SetToolTip((Control)sender, cmbCurve2.Text);
        }

        /// <summary> cmbCurve3_MouseHover
        /// function handles the cmbCurve3_MouseHover for the object
        /// </summary>
        private void cmbCurve3_MouseHover(object sender, EventArgs e)
        {
            // Same, using cmbCurve3's text.
            ttpTrend.SetToolTip((Control)sender, cmbCurve3.Text);
        }

        /// <summary> cmbCurve4_MouseHover
        /// function handles the cmbCurve4_MouseHover for the object
        /// </summary>
        private void cmbCurve4_MouseHover(object sender, EventArgs e)
        {
            // Same, using cmbCurve4's text.
            ttpTrend.SetToolTip((Control)sender, cmbCurve4.Text);
        }

        /// <summary> cmbCurve5_MouseHover
        /// function handles the cmbCurve5_MouseHover for the object
        /// </summary>
        private void cmbCurve5_MouseHover(object sender, EventArgs e)
        {
            // Same, using cmbCurve5's text.
            ttpTrend.SetToolTip((Control)sender, cmbCurve5.Text);
        }

        /// <summary> pictureBox1_MouseEnter
        /// function handles the pictureBox1_MouseEnter for the object
        /// </summary>
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            // When intImageIndex1 is -1, no tip is set, and any tip the control already had stays
            // in place.
            if (intImageIndex1 == -1)
                return;

            Control con = (Control)sender;
            // The tip joins the localized "Status" resource text, an arrow and the index formatted
            // with objCurrentCultureInfo. An index of 3 gives that text followed by " -> 3".
            string strTip = TextFromResource("Status") + " -> " + intImageIndex1.ToString(objCurrentCultureInfo);
            // The tip is attached to the sender, which is the picture box that was entered.
            ttpTrend.SetToolTip(con, strTip);
        }

        /// <summary> pictureBox2_MouseEnter
        /// function handles the pictureBox2_MouseEnter for the object
        /// </summary>
        private void pictureBox2_MouseEnter(object sender, EventArgs e)
        {
            // -1 skips setting the tip for picture box 2.
            if (intImageIndex2 == -1)
                return;

            Control con = (Control)sender;
            // Built the same way from intImageIndex2.
            string strTip = TextFromResource("Status") + " -> " + intImageIndex2.ToString(objCurrentCultureInfo);
            ttpTrend.SetToolTip(con, strTip);
        }

        /// <summary> pictureBox3_MouseEnter
        /// function handles the pictureBox3_MouseEnter for the object
        /// </summary>
        private void pictureBox3_MouseEnter(object sender, EventArgs e)
        {
            // -1 skips setting the tip for picture box 3.
            if (intImageIndex3 == -1)
                return;

            Control con = (Control)sender;
            // Built from intImageIndex3.
            string strTip = TextFromResource("Status") + " -> " + intImageIndex3.ToString(objCurrentCultureInfo);
            ttpTrend.SetToolTip(con, strTip);
        }

        /// <summary> pictureBox4_MouseEnter
        /// function handles the pictureBox4_MouseEnter for the object
        /// </summary>
        private void pictureBox4_MouseEnter(object sender, EventArgs e)
        {
            // -1 skips setting the tip for picture box 4.
            if (intImageIndex4 == -1)
                return;

            Control con = (Control)sender;
            // Built from intImageIndex4.
            string strTip = TextFromResource("Status") + " -> " + intImageIndex4.ToString(objCurrentCultureInfo);
            ttpTrend.SetToolTip(con, strTip);
        }

        /// <summary> pictureBox5_MouseEnter
        /// function handles the pictureBox5_MouseEnter for the object
        /// </summary>
        private void pictureBox5_MouseEnter(object sender, EventArgs e)
        {
            // -1 skips setting the tip for picture box 5.
            if (intImageIndex5 == -1)
                return;

            Control con = (Control)sender;
            // Built from intImageIndex5.
            string strTip = TextFromResource("Status") + " -> " + intImageIndex5.ToString(objCurrentCultureInfo);
            ttpTrend.SetToolTip(con, strTip);
        }

        /// <summary> tmrUpdate_Tick
        /// function handles the tmrUpdate_Tick event for the object
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            // While blnCustomTime is set, a tick does nothing, so values stop being pushed to
            // RefreshValue until the flag is cleared.
            if (!blnCustomTime)
            {
                // The loop runs over the length of arr_m_Value, so the number of refreshed slots
                // follows that array rather than the five UI rows.
                for (Int32 i = 0; i < arr_m_Value.Length; i++)
                {
                    // Each call gets the slot index together with the value currently stored in
                    // that slot.
                    RefreshValue(i, arr_m_Value[i]);
                }
            }
        }

        #endregion
    }
}
