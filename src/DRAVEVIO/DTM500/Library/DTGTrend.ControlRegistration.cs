/*
 * Builds a trend chart's per-curve vertical axes from five visibility checkboxes and their min/max
 * text boxes, and releases the registrations of the curves' value and range boxes.
 * RegisterTrendControls adds one new axis to chartControl1 for each checked curve, binds the
 * matching series to it, and takes its range, interval, colour and title from the curve's text
 * boxes, arrclrCurveColor and arr_m_Unit. The unregister methods call UnRegister through
 * IRegUnregister, then clear the checkboxes or disable the combos. The Set/Get pairs keep
 * per-curve strings in parallel arrays keyed by curve index; most setters also refresh that
 * curve's display.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;
using System.Globalization;



#endregion

namespace DRAVEVIO.DTM500.Library
{
    public sealed partial class DTGTrend : UserControl, IRegUnregister, IContextHelp
    {
        /// <summary>
        /// Runs five identical blocks, one per curve, that differ only in the series index and
        /// control suffix; a change to one block usually belongs in all five.
        /// </summary>
        private void RegisterTrendControls(bool blnRegNeeded)
        {
            // Min and Max are shared by all blocks; each block parses both again before using
            // them, so nothing carries over between curves.
            Double Min, Max;
            if (chkVisibleCurve1.Checked)
            {
                // Every call adds a new axis for each checked curve, and the series is then
                // pointed at it through the index that Add returns.
                ChartAxis axisX = new ChartAxis();

                // Vertical orientation makes this axis serve as the series' value axis, whatever
                // the variable is named.
                axisX.Orientation = ChartOrientation.Vertical;
                int intValY1 = chartControl1.Axes.Add(axisX);
                chartControl1.Series[0].YAxis = chartControl1.Axes[intValY1];

                // The TryParse result is ignored: on unparsable text Min becomes 0.
                // NumberStyles.Any lets group separators, currency symbols, exponents and
                // parentheses in the current culture's format through.
                Double.TryParse(dtgtxtMinRange1.Text, NumberStyles.Any,
                       objCurrentCultureInfo.NumberFormat, out Min);

                // Min is passed by reference, so CheckNAN can replace the parsed value before it
                // reaches the axis.
                CheckNAN(ref Min);

                chartControl1.Series[0].YAxis.Range.Min = Min;

                Double.TryParse(dtgtxtMaxRange1.Text, NumberStyles.Any,
                            objCurrentCultureInfo.NumberFormat, out Max);

                CheckNAN(ref Max);


                chartControl1.Series[0].YAxis.Range.Max = Max;
                // The span is split into intYAxisIntervals steps using double arithmetic, e.g. Min
                // 0, Max 100 and 5 intervals give ticks every 20. With 0 intervals the result is
                // infinity rather than an exception, and Max below Min gives a negative step.
                chartControl1.Series[0].YAxis.Range.Interval = (Max - Min) / intYAxisIntervals;
                chartControl1.Series[0].YAxis.LineType.ForeColor = arrclrCurveColor[0];
                // The title is the unit in the slot given by the combo's selected position, which
                // is the slot SetUnit wrote for that index, not necessarily the slot for this
                // curve's number.
                chartControl1.Series[0].YAxis.Title = arr_m_Unit[cmbCurve1.SelectedIndex];
                chartControl1.Series[0].YAxis.DrawGrid = false;
                
                // This only ever enables the combo; disabling it is left to
                // UnRegisterTrendValueControls.
                if (blnRegNeeded)
                {
                    cmbCurve1.Enabled = true;
                }
            }

            // Same steps for the second curve, using Series[1], colour 1 and cmbCurve2.
            if (chkVisibleCurve2.Checked)
            {
                ChartAxis axisX = new ChartAxis();

                axisX.Orientation = ChartOrientation.Vertical;
                int intValY2 = chartControl1.Axes.Add(axisX);
                chartControl1.Series[1].YAxis = chartControl1.Axes[intValY2];

                Double.TryParse(dtgtxtMinRange2.Text, NumberStyles.Any,
                                                objCurrentCultureInfo.NumberFormat, out Min);
                CheckNAN(ref Min);
                chartControl1.Series[1].YAxis.Range.Min = Min;


                Double.TryParse(dtgtxtMaxRange2.Text, NumberStyles.Any,
                                objCurrentCultureInfo.NumberFormat, out Max);

                CheckNAN(ref Max);
                chartControl1.Series[1].YAxis.Range.Max = Max;
                chartControl1.Series[1].YAxis.Range.Interval = (Max - Min) / intYAxisIntervals;
                chartControl1.Series[1].YAxis.LineType.ForeColor = arrclrCurveColor[1];
                chartControl1.Series[1].YAxis.Title = arr_m_Unit[cmbCurve2.SelectedIndex];
                chartControl1.Series[1].YAxis.DrawGrid = false;
                

                if (blnRegNeeded)
                {
                    cmbCurve2.Enabled = true;
                }
            }

            // Same steps for the third curve, using Series[2].
            if (chkVisibleCurve3.Checked)
            {
                ChartAxis axisX = new ChartAxis();

                axisX.Orientation = ChartOrientation.Vertical;
                int intValY3 = chartControl1.Axes.Add(axisX);
                chartControl1.Series[2].YAxis = chartControl1.Axes[intValY3];

                Double.TryParse(dtgtxtMinRange3.Text, NumberStyles.Any,
                                                objCurrentCultureInfo.NumberFormat, out Min);
                CheckNAN(ref Min);
                chartControl1.Series[2].YAxis.Range.Min = Min;
                

                Double.TryParse(dtgtxtMaxRange3.Text, NumberStyles.Any,
                                objCurrentCultureInfo.NumberFormat, out Max);

                CheckNAN(ref Max);
                chartControl1.Series[2].YAxis.Range.Max = Max;
                chartControl1.Series[2].YAxis.Range.Interval = (Max - Min) / intYAxisIntervals;
                
                chartControl1.Series[2].YAxis.LineType.ForeColor = arrclrCurveColor[2];
                chartControl1.Series[2].YAxis.Title = arr_m_Unit[cmbCurve3.SelectedIndex];
                chartControl1.Series[2].YAxis.DrawGrid = false;
               
                if (blnRegNeeded)
                {
                    cmbCurve3.Enabled = true;
                }
            }

            // Same steps for the fourth curve, using Series[3].
            if (chkVisibleCurve4.Checked)
            {
                ChartAxis axisX = new ChartAxis();

                axisX.Orientation = ChartOrientation.Vertical;
                int intValY4 = chartControl1.Axes.Add(axisX);
                chartControl1.Series[3].YAxis = chartControl1.Axes[intValY4];

                Double.TryParse(dtgtxtMinRange4.Text, NumberStyles.Any,
                                                objCurrentCultureInfo.NumberFormat, out Min);
                CheckNAN(ref Min);
                chartControl1.Series[3].YAxis.Range.Min = Min;

                Double.TryParse(dtgtxtMaxRange4.Text, NumberStyles.Any,
                                objCurrentCultureInfo.NumberFormat, out Max);

                CheckNAN(ref Max);
                chartControl1.Series[3].YAxis.Range.Max = Max;
                chartControl1.Series[3].YAxis.Range.Interval = (Max - Min) / intYAxisIntervals;

                chartControl1.Series[3].YAxis.LineType.ForeColor = arrclrCurveColor[3];
                chartControl1.Series[3].YAxis.Title = arr_m_Unit[cmbCurve4.SelectedIndex];
                chartControl1.Series[3].YAxis.DrawGrid = false;
                
                if (blnRegNeeded)
                {
                    cmbCurve4.Enabled = true;
                }
            }

            // Same steps for the fifth curve, using Series[4].
            if (chkVisibleCurve5.Checked)
            {
                ChartAxis axisX = new ChartAxis();

                axisX.Orientation = ChartOrientation.Vertical;
                int intValY5 = chartControl1.Axes.Add(axisX);
                chartControl1.Series[4].YAxis = chartControl1.Axes[intValY5];

                Double.TryParse(dtgtxtMinRange5.Text, NumberStyles.Any,
                       objCurrentCultureInfo.NumberFormat, out Min);

                CheckNAN(ref Min);

                chartControl1.Series[4].YAxis.Range.Min = Min;

                Double.TryParse(dtgtxtMaxRange5.Text, NumberStyles.Any,
                                objCurrentCultureInfo.NumberFormat, out Max);
                CheckNAN(ref Max);
                chartControl1.Series[4].YAxis.Range.Max = Max;
                chartControl1.Series[4].YAxis.Range.Interval = (Max - Min) / intYAxisIntervals;
                
                chartControl1.Series[4].YAxis.LineType.ForeColor = arrclrCurveColor[4];
                chartControl1.Series[4].YAxis.Title = arr_m_Unit[cmbCurve5.SelectedIndex];
                chartControl1.Series[4].YAxis.DrawGrid = false;
                
                if (blnRegNeeded)
                {
                    cmbCurve5.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Unregisters the value, minimum and maximum boxes of all five curves, then unchecks every
        /// visibility box. Any CheckedChanged handlers therefore run after the registrations are
        /// already released.
        /// </summary>
        private void UnRegisterTrendControls()
        {
            ((IRegUnregister)dtgtxtValue1).UnRegister();
            ((IRegUnregister)dtgtxtValue2).UnRegister();
            ((IRegUnregister)dtgtxtValue3).UnRegister();
            ((IRegUnregister)dtgtxtValue4).UnRegister();
            ((IRegUnregister)dtgtxtValue5).UnRegister();

            ((IRegUnregister)dtgtxtMinRange1).UnRegister();
            ((IRegUnregister)dtgtxtMinRange2).UnRegister();
            ((IRegUnregister)dtgtxtMinRange3).UnRegister();
            ((IRegUnregister)dtgtxtMinRange4).UnRegister();
            ((IRegUnregister)dtgtxtMinRange5).UnRegister();

            ((IRegUnregister)dtgtxtMaxRange1).UnRegister();
            ((IRegUnregister)dtgtxtMaxRange2).UnRegister();
            ((IRegUnregister)dtgtxtMaxRange3).UnRegister();
            ((IRegUnregister)dtgtxtMaxRange4).UnRegister();
            ((IRegUnregister)dtgtxtMaxRange5).UnRegister(); 

            chkVisibleCurve1.Checked = false;
            chkVisibleCurve2.Checked = false;
            chkVisibleCurve3.Checked = false;
            chkVisibleCurve4.Checked = false;
            chkVisibleCurve5.Checked = false;
        }

        /// <summary>
        /// Disables the five curve combos without touching registrations; the Enabled checks only
        /// skip redundant assignments, so the end state is the same either way.
        /// </summary>
        private void UnRegisterTrendValueControls()
        {
            if (cmbCurve1.Enabled)
            {
                cmbCurve1.Enabled = false;
            }
            if (cmbCurve2.Enabled)
            {
                cmbCurve2.Enabled = false;
            }
            if (cmbCurve3.Enabled)
            {
                cmbCurve3.Enabled = false;
            }
            if (cmbCurve4.Enabled)
            {
                cmbCurve4.Enabled = false;
            }
            if (cmbCurve5.Enabled)
            {
                cmbCurve5.Enabled = false;
            }
        }

        /// <summary>
        /// Releases only the ten range boxes, leaving value boxes, checkboxes and combos as they
        /// are.
        /// </summary>
        private void UnRegisterTrendMinMaxControls()
        {
            ((IRegUnregister)dtgtxtMinRange1).UnRegister();
            ((IRegUnregister)dtgtxtMinRange2).UnRegister();
            ((IRegUnregister)dtgtxtMinRange3).UnRegister();
            ((IRegUnregister)dtgtxtMinRange4).UnRegister();
            ((IRegUnregister)dtgtxtMinRange5).UnRegister();

            ((IRegUnregister)dtgtxtMaxRange1).UnRegister();
            ((IRegUnregister)dtgtxtMaxRange2).UnRegister();
            ((IRegUnregister)dtgtxtMaxRange3).UnRegister();
            ((IRegUnregister)dtgtxtMaxRange4).UnRegister();
            ((IRegUnregister)dtgtxtMaxRange5).UnRegister();
        }

        /// <summary>
        /// In custom-time mode the string is only stored in m_CustomTimeValues: arr_m_Value is not
        /// updated, nothing is redrawn, and GetPlotValue keeps returning the previous value.
        /// Otherwise the value is stored and then shown on the UI thread.
        /// </summary>
        internal void SetPlotValue(int intIndex, string strValue)
        {
            if (blnCustomTime)
            {
                m_CustomTimeValues[intIndex] = strValue;
            }
            else
            {
                
                // Storing before the refresh lets GetPlotValue return the new string even while
                // the UI update is still pending.
                arr_m_Value[intIndex] = strValue;

                if (this.InvokeRequired)
                {
                    // The delegate captures intIndex and strValue, so the UI thread redraws
                    // exactly the slot and text passed to this call.
                    MethodInvoker action = delegate
                    {
                        RefreshValue(intIndex, strValue);
                    };
                    // BeginInvoke followed at once by EndInvoke blocks the calling thread until
                    // RefreshValue has finished on the UI thread, as Invoke would, so the UI
                    // thread must not itself be waiting on this caller.
                    IAsyncResult result = this.BeginInvoke(action);
                    this.EndInvoke(result);
                }
                else
                {
                    RefreshValue(intIndex, strValue);
                }
                
            }
        }
        
        /// <summary>
        /// Returns the last value stored outside custom-time mode, whether or not the display has
        /// caught up.
        /// </summary>
        internal string GetPlotValue(int intIndex)
        {
            return (arr_m_Value[intIndex]);
        }

        /// <summary>
        /// Stores the translated unit for the chart axis title but passes the untranslated, trimmed
        /// string to RefreshUnit.
        /// </summary>
        internal void SetUnit(int intIndex, string strValue)
        {
            // Removes leading and trailing NUL characters from fixed-length text, e.g. "mm\0\0"
            // becomes "mm"; a null strValue would throw here.
            strValue = strValue.Trim(new char[] { '\0' });
            arr_m_Unit[intIndex] = TextFromResource(strValue);
            RefreshUnit(intIndex, strValue);
        }

        internal string GetUnit(int intIndex)
        {
            return (arr_m_Unit[intIndex]);
        }

        /// <summary>
        /// The string is stored before RefreshMinMax runs, so a refresh that reads
        /// arr_m_DevMinValue sees the new value.
        /// </summary>
        internal void SetDevMinValue(int intIndex, string strValue)
        {
            arr_m_DevMinValue[intIndex] = strValue;
            RefreshMinMax(intIndex);
        }

        internal String GetDevStatusValue(int intIndex)
        {
            return arr_m_DevStatusValue[intIndex];
        }
        /// <summary>
        /// Unlike the other setters, this one triggers no refresh, so the display changes only when
        /// something else redraws it.
        /// </summary>
        internal void SetDevStatusValue(int intIndex, string strValue)
        {
            arr_m_DevStatusValue[intIndex] = strValue ;
        }
        internal string GetDevMinValue(int intIndex)
        {
            return arr_m_DevMinValue[intIndex];
        }

        /// <summary>
        /// Mirrors SetDevMinValue: store the maximum, then refresh that curve's limits.
        /// </summary>
        internal void SetDevMaxValue(int intIndex, string strValue)
        {
            arr_m_DevMaxValue[intIndex] = strValue;
            RefreshMinMax(intIndex);
            
        }

        internal string GetDevMaxValue(int intIndex)
        {
            return arr_m_DevMaxValue[intIndex];
        }

        /// <summary>
        /// comboNumber is 1-based, so 1 to 5 select the curves at series indexes 0 to 4; any other
        /// number does nothing. The chosen curve's checkbox, combo and chart axis are left
        /// untouched.
        /// </summary>
        private void UnRegisterPanelItems(int comboNumber)
        {
            switch (comboNumber)
            {
                case 1:
                    ((IRegUnregister)dtgtxtValue1).UnRegister();
                    // After unregistering, the value box is marked invalid and shows "nan" instead
                    // of its last reading; the range boxes keep their text.
                    dtgtxtValue1.SetIcon = ParameterIcon.Invalid;
                    dtgtxtValue1.Text = "nan";
                    ((IRegUnregister)dtgtxtMinRange1).UnRegister();
                    ((IRegUnregister)dtgtxtMaxRange1).UnRegister();
                    break;
                case 2:
                    ((IRegUnregister)dtgtxtValue2).UnRegister();
                    dtgtxtValue2.SetIcon = ParameterIcon.Invalid;
                    dtgtxtValue2.Text = "nan";
                    ((IRegUnregister)dtgtxtMinRange2).UnRegister();
                    ((IRegUnregister)dtgtxtMaxRange2).UnRegister();
                    break;
                case 3:
                    ((IRegUnregister)dtgtxtValue3).UnRegister();
                    dtgtxtValue3.SetIcon = ParameterIcon.Invalid;
                    dtgtxtValue3.Text = "nan";
                    ((IRegUnregister)dtgtxtMinRange3).UnRegister();
                    ((IRegUnregister)dtgtxtMaxRange3).UnRegister();
                    break;
                case 4:
                    ((IRegUnregister)dtgtxtValue4).UnRegister();
                    dtgtxtValue4.SetIcon = ParameterIcon.Invalid;
                    dtgtxtValue4.Text = "nan";
                    ((IRegUnregister)dtgtxtMinRange4).UnRegister();
                    ((IRegUnregister)dtgtxtMaxRange4).UnRegister();
                    break;
                case 5:
                    ((IRegUnregister)dtgtxtValue5).UnRegister();
                    dtgtxtValue5.SetIcon = ParameterIcon.Invalid;
                    dtgtxtValue5.Text = "nan";
                    ((IRegUnregister)dtgtxtMinRange5).UnRegister();
                    ((IRegUnregister)dtgtxtMaxRange5).UnRegister();
                    break;
            }

        }
    }
    
}
