/*
 * Event handlers that connect the trend control's WinForms inputs to its Syncfusion chart. The
 * visibility checkboxes for curves two to five show or hide a series and add or remove its own Y
 * axis, and the curve combo boxes re-register a parameter and re-range that series' axis from
 * device limits. Both kinds of handler set blnConfigurationChanged, and the chart axis work is
 * skipped while blnAnalysisMode is set. Further handlers pick the save folder, toggle auto-save,
 * dispatch toolbar buttons and drive printing, where blnLoading and blnblnRecursionPrint together
 * decide whether a print run is let through, cancelled or re-issued.
 */
namespace DRAVEVIO.DTM500.Library
{
	using System;
	using System.Globalization;
	using System.IO;
	using System.Windows.Forms;
	using global::DTGDebugger;
	using Syncfusion.Windows.Forms.Chart;

	public sealed partial class DTGTrend : UserControl, IRegUnregister, IContextHelp
	{
		/// <summary>
		/// Toggles curve 2, which is chart series 1. Unchecking is refused when no other curve is
		/// checked, so at least one curve stays on. Otherwise, outside analysis mode, the series is
		/// emptied, hidden and its Y axis removed. Checking adds a fresh vertical axis whose fixed
		/// range comes from the min/max text boxes. In both directions the row's combo box, range
		/// boxes, value box and picture box follow the checkbox.
		/// </summary>
		private void chkVisibleCurve2_Click(object sender, System.EventArgs e)
		{
			// Zero-based series index, also used to pick the curve colour from arrclrCurveColor;
			// curve 2 maps to 1.
			int cIndex = 1;

			try
			{
				if(this.chkVisibleCurve2.Checked == false)
				{
					// Reached only when curve 2 was the last checked curve; re-checking it keeps
					// one curve visible.
					if(this.chkVisibleCurve1.Checked == false && this.chkVisibleCurve3.Checked == false &&
						this.chkVisibleCurve4.Checked == false && this.chkVisibleCurve5.Checked == false)
					{
						//The 1st time always one curve must be visible or draggable
						this.chkVisibleCurve2.Checked = true;
						chartControl1.Series[cIndex].Visible = true;
						// This return leaves from inside the try, so the chartControl1.Refresh at
						// the end of the method does not run on this path.
						return;
					}
					else
					{
						if(blnAnalysisMode == false)
						{
							// Points are cleared and the axis removed because the checked branch
							// always adds a new axis; without the removal, each uncheck/check
							// cycle would leave an extra axis on the chart.
							chartControl1.Series[cIndex].Points.Clear();
							// The axis actually in use is read before removal, since the series'
							// YAxis is about to be taken off the chart.
							ChartAxis chartAxis = chartControl1.Series[cIndex].ActualYAxis;
							chartControl1.Axes.Remove(chartAxis);
							chartControl1.Series[cIndex].Visible = false;
						}
						this.cmbCurve2.Enabled = false;
						this.dtgtxtMinRange2.Enabled = false;
						this.dtgtxtMaxRange2.Enabled = false;
						this.dtgtxtValue2.Enabled = false;
						this.pictureBox2.Visible = false;

						if(blnConfigurationChanged == false)
						{
							blnConfigurationChanged = true;
						}
					}
				}
				else
				{
					// Visibility is restored before the analysis-mode test, so in analysis mode
					// the series is shown without a new axis being built.
					chartControl1.Series[1].Visible = true;
					this.cmbCurve2.Enabled = true;
					this.dtgtxtMinRange2.Enabled = true;
					this.dtgtxtMaxRange2.Enabled = true;
					this.dtgtxtValue2.Enabled = true;
					this.pictureBox2.Visible = true;
					if(blnAnalysisMode == false)
					{
						ChartAxis yAxisCurve2 = new ChartAxis();
						yAxisCurve2.Orientation = ChartOrientation.Vertical;
						// Add returns the position of the new axis, which is used to fetch it back
						// and bind it to the series.
						int index = chartControl1.Axes.Add(yAxisCurve2);
						chartControl1.Series[1].YAxis = chartControl1.Axes[index];
						chartControl1.Series[1].YAxis.LineType.ForeColor = arrclrCurveColor[cIndex];
						chartControl1.Series[1].YAxis.DrawGrid = false;
						// A Set range type makes the axis use the Min, Max and Interval assigned
						// below rather than scaling to the data.
						chartControl1.Series[1].YAxis.RangeType = ChartAxisRangeType.Set;
						chartControl1.Series[cIndex].Visible = true;

						//Defect: 136
						int selIndex = this.cmbCurve2.SelectedIndex;
						double dblMin;
						// If the text does not parse, TryParse leaves dblMin at 0; text that
						// parses to NaN is turned into 0 by CheckNAN.
						double.TryParse(this.dtgtxtMinRange2.Text,NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMin);
						CheckNAN(ref dblMin);
						this.chartControl1.Series[1].YAxis.Range.Min = dblMin;

						double dblMax;
						double.TryParse(this.dtgtxtMaxRange2.Text,NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMax);
						CheckNAN(ref dblMax);
						this.chartControl1.Series[1].YAxis.Range.Max = dblMax;

						// The range is split into intYAxisIntervals steps; for example min 0, max
						// 100 and 5 intervals give a step of 20. Equal min and max give a step of
						// 0.
						this.chartControl1.Series[1].YAxis.Range.Interval = (dblMax - dblMin) / intYAxisIntervals;

						// No unit title is set if no entry is selected (-1).
						if(selIndex != -1)
							this.chartControl1.Series[1].YAxis.Title = arr_m_Unit[selIndex];
					}

					if(blnConfigurationChanged == false)
					{
						blnConfigurationChanged = true;
					}
				}
			}
			catch(InvalidCastException castEx)
			{
				// Cast and argument errors are only traced; execution continues to the Refresh
				// below.
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,castEx.Message + castEx.StackTrace);
			}
			catch(ArgumentException argEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,argEx.Message + argEx.StackTrace);
			}
			// Redraws the chart after either branch, including after a logged exception.
			this.chartControl1.Refresh();
		}

		/// <summary>
		/// Toggles curve 3 (series 2) in the same way as curve 2. In the uncheck path it sets the
		/// configuration flag first and hides the series before removing its axis. In the check
		/// path the series is made visible only outside analysis mode.
		/// </summary>
		private void chkVisibleCurve3_Click(object sender, System.EventArgs e)
		{
			// Curve 3 maps to series index 2 and colour index 2.
			int cIndex = 2;

			try
			{
				if(this.chkVisibleCurve3.Checked == false)
				{
					if(this.chkVisibleCurve1.Checked == false && this.chkVisibleCurve2.Checked == false &&
						this.chkVisibleCurve4.Checked == false && this.chkVisibleCurve5.Checked == false)
					{
						//The 1st time always one curve must be visible or draggable
						this.chkVisibleCurve3.Checked = true;
						chartControl1.Series[cIndex].Visible = true;
						// As with curve 2, returning here skips the final Refresh.
						return;
					}
					else
					{
						if(blnConfigurationChanged == false)
						{
							blnConfigurationChanged = true;
						}
						if(blnAnalysisMode == false)
						{
							chartControl1.Series[cIndex].Points.Clear();
							ChartAxis chartAxis = chartControl1.Series[cIndex].ActualYAxis;
							// The series is hidden before its axis is removed; the captured axis
							// reference stays valid for Remove.
							chartControl1.Series[cIndex].Visible = false;
							chartControl1.Axes.Remove(chartAxis);
						}
						this.cmbCurve3.Enabled = false;
						this.dtgtxtMinRange3.Enabled = false;
						this.dtgtxtMaxRange3.Enabled = false;
						this.dtgtxtValue3.Enabled = false;
						this.pictureBox3.Visible = false;
					}
				}
				else
				{
					this.cmbCurve3.Enabled = true;
					this.dtgtxtMinRange3.Enabled = true;
					this.dtgtxtMaxRange3.Enabled = true;
					this.dtgtxtValue3.Enabled = true;
					this.pictureBox3.Visible = true;
					if(blnAnalysisMode == false)
					{
						ChartAxis yAxisCurve3 = new ChartAxis();
						yAxisCurve3.Orientation = ChartOrientation.Vertical;
						int index = chartControl1.Axes.Add(yAxisCurve3);
						chartControl1.Series[2].YAxis = chartControl1.Axes[index];
						chartControl1.Series[2].YAxis.LineType.ForeColor = arrclrCurveColor[cIndex];
						chartControl1.Series[2].YAxis.DrawGrid = false;
						chartControl1.Series[2].YAxis.RangeType = ChartAxisRangeType.Set;
						// Visibility is set inside the non-analysis block, so in analysis mode
						// checking this box only re-enables the input controls.
						chartControl1.Series[2].Visible = true;

						//Defect: 136
						int selIndex = this.cmbCurve3.SelectedIndex;

						double dblMin;
						double.TryParse(this.dtgtxtMinRange3.Text,NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMin);
						CheckNAN(ref dblMin);
						this.chartControl1.Series[2].YAxis.Range.Min = dblMin;

						double dblMax;
						double.TryParse(this.dtgtxtMaxRange3.Text,NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMax);
						CheckNAN(ref dblMax);
						this.chartControl1.Series[2].YAxis.Range.Max = dblMax;
						this.chartControl1.Series[2].YAxis.Range.Interval = (dblMax - dblMin) / intYAxisIntervals;

						// Without a selected parameter the axis keeps no unit title.
						if(selIndex != -1)
							this.chartControl1.Series[2].YAxis.Title = arr_m_Unit[selIndex];
					}

					if(blnConfigurationChanged == false)
					{
						blnConfigurationChanged = true;
					}
				}
			}
			catch(InvalidCastException castEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,castEx.Message + castEx.StackTrace);
			}
			catch(ArgumentException argEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,argEx.Message + argEx.StackTrace);
			}
			this.chartControl1.Refresh();
		}

		/// <summary>
		/// Toggles curve 4 (series 3). It removes the axis before hiding the series, and in the
		/// check path it shows the series only outside analysis mode.
		/// </summary>
		private void chkVisibleCurve4_Click(object sender, System.EventArgs e)
		{
			// Curve 4 maps to series index 3 and colour index 3.
			int cIndex = 3;

			try
			{
				if(this.chkVisibleCurve4.Checked == false)
				{
					if(this.chkVisibleCurve1.Checked == false && this.chkVisibleCurve2.Checked == false &&
						this.chkVisibleCurve3.Checked == false && this.chkVisibleCurve5.Checked == false)
					{
						//The 1st time always one curve must be visible or draggable
						this.chkVisibleCurve4.Checked = true;
						chartControl1.Series[cIndex].Visible = true;
						// Early return after forcing the box back on; no Refresh on this path.
						return;
					}
					else
					{
						if(blnAnalysisMode == false)
						{
							// Clearing points before dropping the axis means a later re-check
							// starts with an empty series on a newly created axis.
							chartControl1.Series[cIndex].Points.Clear();
							ChartAxis chartAxis = chartControl1.Series[cIndex].ActualYAxis;
							chartControl1.Axes.Remove(chartAxis);
							chartControl1.Series[cIndex].Visible = false;
						}
						this.cmbCurve4.Enabled = false;
						this.dtgtxtMinRange4.Enabled = false;
						this.dtgtxtMaxRange4.Enabled = false;
						this.dtgtxtValue4.Enabled = false;
						this.pictureBox4.Visible = false;

						if(blnConfigurationChanged == false)
						{
							blnConfigurationChanged = true;
						}
					}
				}
				else
				{
					this.cmbCurve4.Enabled = true;
					this.dtgtxtMinRange4.Enabled = true;
					this.dtgtxtMaxRange4.Enabled = true;
					this.dtgtxtValue4.Enabled = true;
					this.pictureBox4.Visible = true;
					if(blnAnalysisMode == false)
					{
						ChartAxis yAxisCurve4 = new ChartAxis();
						yAxisCurve4.Orientation = ChartOrientation.Vertical;
						int index = chartControl1.Axes.Add(yAxisCurve4);
						chartControl1.Series[3].YAxis = chartControl1.Axes[index];
						chartControl1.Series[3].YAxis.LineType.ForeColor = arrclrCurveColor[cIndex];
						chartControl1.Series[3].YAxis.DrawGrid = false;
						chartControl1.Series[3].YAxis.RangeType = ChartAxisRangeType.Set;
						chartControl1.Series[cIndex].Visible = true;

						//Defect: 136
						int selIndex = this.cmbCurve4.SelectedIndex;
						double dblMin;
						double.TryParse(this.dtgtxtMinRange4.Text,NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMin);
						CheckNAN(ref dblMin);
						this.chartControl1.Series[3].YAxis.Range.Min = dblMin;

						double dblMax;
						double.TryParse(this.dtgtxtMaxRange4.Text,NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMax);
						CheckNAN(ref dblMax);
						this.chartControl1.Series[3].YAxis.Range.Max = dblMax;
						// Interval follows the parsed range; for example -10 to 10 with 4
						// intervals gives 5.
						this.chartControl1.Series[3].YAxis.Range.Interval = (dblMax - dblMin) / intYAxisIntervals;

						if(selIndex != -1)
							this.chartControl1.Series[3].YAxis.Title = arr_m_Unit[selIndex];
					}

					if(blnConfigurationChanged == false)
					{
						blnConfigurationChanged = true;
					}
				}
			}
			catch(InvalidCastException castEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,castEx.Message + castEx.StackTrace);
			}
			catch(ArgumentException argEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,argEx.Message + argEx.StackTrace);
			}
			this.chartControl1.Refresh();
		}

		/// <summary>
		/// Toggles curve 5 (series 4) with the same refusal rule, axis removal on uncheck and axis
		/// rebuild on check.
		/// </summary>
		private void chkVisibleCurve5_Click(object sender, System.EventArgs e)
		{
			// Curve 5 maps to series index 4 and colour index 4.
			int cIndex = 4;

			try
			{
				if(this.chkVisibleCurve5.Checked == false)
				{
					if(this.chkVisibleCurve1.Checked == false && this.chkVisibleCurve2.Checked == false &&
						this.chkVisibleCurve3.Checked == false && this.chkVisibleCurve4.Checked == false)
					{
						//The 1st time always one curve must be visible or draggable
						this.chkVisibleCurve5.Checked = true;
						chartControl1.Series[cIndex].Visible = true;
						return;
					}
					else
					{
						if(blnAnalysisMode == false)
						{
							chartControl1.Series[cIndex].Points.Clear();
							ChartAxis chartAxis = chartControl1.Series[cIndex].ActualYAxis;
							// Hides the series before removing its captured Y axis.
							chartControl1.Series[cIndex].Visible = false;
							chartControl1.Axes.Remove(chartAxis);
						}
						this.cmbCurve5.Enabled = false;
						this.dtgtxtMinRange5.Enabled = false;
						this.dtgtxtMaxRange5.Enabled = false;
						this.dtgtxtValue5.Enabled = false;
						this.pictureBox5.Visible = false;

						if(blnConfigurationChanged == false)
						{
							blnConfigurationChanged = true;
						}
					}
				}
				else
				{
					this.cmbCurve5.Enabled = true;
					this.dtgtxtMinRange5.Enabled = true;
					this.dtgtxtMaxRange5.Enabled = true;
					this.dtgtxtValue5.Enabled = true;
					this.pictureBox5.Visible = true;
					if(blnAnalysisMode == false)
					{
						ChartAxis yAxisCurve5 = new ChartAxis();
						yAxisCurve5.Orientation = ChartOrientation.Vertical;
						int index = chartControl1.Axes.Add(yAxisCurve5);
						chartControl1.Series[4].YAxis = chartControl1.Axes[index];
						chartControl1.Series[4].YAxis.LineType.ForeColor = arrclrCurveColor[cIndex];
						chartControl1.Series[4].YAxis.DrawGrid = false;
						chartControl1.Series[4].YAxis.RangeType = ChartAxisRangeType.Set;
						chartControl1.Series[cIndex].Visible = true;

						//Defect: 136
						int selIndex = this.cmbCurve5.SelectedIndex;
						double dblMin;
						double.TryParse(this.dtgtxtMinRange5.Text,NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMin);
						CheckNAN(ref dblMin);
						this.chartControl1.Series[4].YAxis.Range.Min = dblMin;

						double dblMax;
						double.TryParse(this.dtgtxtMaxRange5.Text,NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMax);
						CheckNAN(ref dblMax);
						this.chartControl1.Series[4].YAxis.Range.Max = dblMax;
						// Range step computed as for the other curves from the two parsed text-box
						// values.
						this.chartControl1.Series[4].YAxis.Range.Interval = (dblMax - dblMin) / intYAxisIntervals;

						if(selIndex != -1)
							this.chartControl1.Series[4].YAxis.Title = arr_m_Unit[selIndex];
					}

					// Any successful visibility change marks the configuration as modified.
					if(blnConfigurationChanged == false)
						blnConfigurationChanged = true;
				}
			}
			catch(InvalidCastException castEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,castEx.Message + castEx.StackTrace);
			}
			catch(ArgumentException argEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,argEx.Message + argEx.StackTrace);
			}
			this.chartControl1.Refresh();
		}

		/// <summary>
		/// Applies a new parameter choice to curve 1 (series 0). It does nothing during
		/// initialization, when the control is not registered, or when no entry is selected.
		/// Otherwise it re-registers the parameter and panel items for slot 1, then loads that
		/// parameter's device min/max strings into the series' axis, clears old points, and sets
		/// the unit title and fill colour.
		/// </summary>
		private void cmbCurve1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			#region Defensive Code
			if(blnInitializationInProcess)
				return;

			if(!blnRegistered)
				return;

			#endregion

			int index = this.cmbCurve1.SelectedIndex;

			#region Defensive Code
			if(index == -1)
				return;

			#endregion

			if(blnConfigurationChanged == false)
			{
				blnConfigurationChanged = true;
			}
			// Slot numbers here are one-based (1 to 5) while series indices are zero-based. These
			// calls sit outside the try, so their exceptions are not caught by this handler.
			RegUnregParameter(index, 1);
			RegUnregPanelItems(index, 1, false);

			try
			{
				double dblMin;
				// The combo index is used directly into arr_m_DevMinValue, arr_m_DevMaxValue and
				// arr_m_Unit, so those arrays are expected to line up with the combo items.
				double.TryParse(arr_m_DevMinValue[index],NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMin);
				CheckNAN(ref dblMin);

				double dblMax;
				double.TryParse(arr_m_DevMaxValue[index],NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMax);
				CheckNAN(ref dblMax);

				SetStatusIcons(index);

				// Old points belong to the previously selected parameter, so they are dropped
				// before the axis is re-ranged.
				this.chartControl1.Series[0].Points.Clear();
				this.chartControl1.Series[0].YAxis.Range.Min = dblMin;
				this.chartControl1.Series[0].YAxis.Range.Max = dblMax;
				// For example, device limits 0 and 50 with 5 intervals give an axis step of 10.
				this.chartControl1.Series[0].YAxis.Range.Interval = (dblMax - dblMin) / intYAxisIntervals;

				this.chartControl1.Series[0].YAxis.Title = this.arr_m_Unit[index];

				// No pattern with the same colour for both brush colours fills the series in the
				// solid colour shown in picCurve1Color.
				this.chartControl1.Series[0].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.PatternStyle.None , picCurve1Color.BackColor , picCurve1Color.BackColor);
			}
			catch(InvalidCastException castEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,castEx.Message + castEx.StackTrace);
			}
			catch(ArgumentException argEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,argEx.Message + argEx.StackTrace);
			}
		}

		/// <summary>
		/// Same sequence as curve 1, applied to slot 2 and series 1, coloured from picCurve2Color.
		/// </summary>
		private void cmbCurve2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			#region Defensive Code
			if(blnInitializationInProcess)
				return;

			if(!blnRegistered)
				return;

			#endregion

			int index = this.cmbCurve2.SelectedIndex;

			#region Defensive Code
			if(index == -1)
				return;

			#endregion

			if(blnConfigurationChanged == false)
			{
				blnConfigurationChanged = true;
			}

			// Registration for slot 2 happens before any chart update, whether or not the chart
			// update later fails.
			RegUnregParameter(index, 2);
			RegUnregPanelItems(index, 2, false);

			try
			{
				double dblMin;
				double.TryParse(arr_m_DevMinValue[index],NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMin);
				CheckNAN(ref dblMin);

				double dblMax;
				double.TryParse(arr_m_DevMaxValue[index],NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMax);
				CheckNAN(ref dblMax);

				SetStatusIcons(index);

				this.chartControl1.Series[1].Points.Clear();
				this.chartControl1.Series[1].YAxis.Range.Min = dblMin;
				this.chartControl1.Series[1].YAxis.Range.Max = dblMax;
				this.chartControl1.Series[1].YAxis.Range.Interval = (dblMax - dblMin) / intYAxisIntervals;

				this.chartControl1.Series[1].YAxis.Title = this.arr_m_Unit[index];

				this.chartControl1.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.PatternStyle.None , picCurve2Color.BackColor , picCurve2Color.BackColor);
			}
			catch(InvalidCastException castEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,castEx.Message + castEx.StackTrace);
			}
			catch(ArgumentException argEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,argEx.Message + argEx.StackTrace);
			}
		}

		/// <summary>
		/// Same sequence for slot 3 and series 2, coloured from picCurve3Color.
		/// </summary>
		private void cmbCurve3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			#region Defensive Code
			if(blnInitializationInProcess)
				return;

			if(!blnRegistered)
				return;

			#endregion

			int index = this.cmbCurve3.SelectedIndex;

			#region Defensive Code
			if(index == -1)
				return;

			#endregion

			if(blnConfigurationChanged == false)
			{
				blnConfigurationChanged = true;
			}

			RegUnregParameter(index, 3);
			RegUnregPanelItems(index, 3, false);

			try
			{
				double dblMin;
				double.TryParse(arr_m_DevMinValue[index],NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMin);
				CheckNAN(ref dblMin);

				double dblMax;
				double.TryParse(arr_m_DevMaxValue[index],NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMax);
				CheckNAN(ref dblMax);

				SetStatusIcons(index);

				this.chartControl1.Series[2].Points.Clear();
				this.chartControl1.Series[2].YAxis.Range.Min = dblMin;
				this.chartControl1.Series[2].YAxis.Range.Max = dblMax;
				this.chartControl1.Series[2].YAxis.Range.Interval = (dblMax - dblMin) / intYAxisIntervals;

				this.chartControl1.Series[2].YAxis.Title = this.arr_m_Unit[index];

				this.chartControl1.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.PatternStyle.None , picCurve3Color.BackColor , picCurve3Color.BackColor);
			}
			catch(InvalidCastException castEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,castEx.Message + castEx.StackTrace);
			}
			catch(ArgumentException argEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,argEx.Message + argEx.StackTrace);
			}
		}

		/// <summary>
		/// Same sequence for slot 4 and series 3, coloured from picCurve4Color.
		/// </summary>
		private void cmbCurve4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			#region Defensive Code
			if(blnInitializationInProcess)
				return;

			if(!blnRegistered)
				return;

			#endregion

			int index = this.cmbCurve4.SelectedIndex;

			#region Defensive Code
			if(index == -1)
				return;

			#endregion

			if(blnConfigurationChanged == false)
			{
				blnConfigurationChanged = true;
			}

			RegUnregParameter(index, 4);
			RegUnregPanelItems(index, 4, false);

			try
			{
				double dblMin;
				double.TryParse(arr_m_DevMinValue[index],NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMin);
				CheckNAN(ref dblMin);

				double dblMax;
				double.TryParse(arr_m_DevMaxValue[index],NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMax);
				CheckNAN(ref dblMax);

				SetStatusIcons(index);

				this.chartControl1.Series[3].Points.Clear();
				this.chartControl1.Series[3].YAxis.Range.Min = dblMin;
				this.chartControl1.Series[3].YAxis.Range.Max = dblMax;
				this.chartControl1.Series[3].YAxis.Range.Interval = (dblMax - dblMin) / intYAxisIntervals;

				this.chartControl1.Series[3].YAxis.Title = this.arr_m_Unit[index];

				this.chartControl1.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.PatternStyle.None , picCurve4Color.BackColor , picCurve4Color.BackColor);
			}
			catch(InvalidCastException castEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,castEx.Message + castEx.StackTrace);
			}
			catch(ArgumentException argEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,argEx.Message + argEx.StackTrace);
			}
		}

		/// <summary>
		/// Replaces NaN with 0 so axis ranges and intervals never become NaN; infinities and all
		/// other values pass through unchanged.
		/// </summary>
		private static void CheckNAN(ref double value)
		{
			if(double.IsNaN(value))
				value = 0.0;	
		}

		/// <summary>
		/// Same sequence for slot 5 and series 4, with one extra guard: changes are ignored while
		/// curve 5 is unchecked, so nothing is registered for a hidden fifth curve.
		/// </summary>
		private void cmbCurve5_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			#region Defensive Code
			if(blnInitializationInProcess)
				return;

			if(!blnRegistered)
				return;

			// Unlike slots 1 to 4, a selection made while this curve is hidden is not registered.
			if (!chkVisibleCurve5.Checked)
				return;

			#endregion

			int index = this.cmbCurve5.SelectedIndex;

			#region Defensive Code			
			if(index == -1)
				return;
			
			#endregion

			if(!blnConfigurationChanged)
				blnConfigurationChanged = true;
			
			RegUnregParameter(index, 5);
			RegUnregPanelItems(index, 5, false);
			try
			{
				double dblMin;
				double.TryParse(arr_m_DevMinValue[index],NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMin);
				CheckNAN(ref dblMin);

				double dblMax;
				double.TryParse(arr_m_DevMaxValue[index],NumberStyles.Any,objCurrentCultureInfo.NumberFormat,out dblMax);
				CheckNAN(ref dblMax);

				SetStatusIcons(index);

				this.chartControl1.Series[4].Points.Clear();
				this.chartControl1.Series[4].YAxis.Range.Min = dblMin;
				this.chartControl1.Series[4].YAxis.Range.Max = dblMax;
				this.chartControl1.Series[4].YAxis.Range.Interval = (dblMax - dblMin) / this.intYAxisIntervals;

				this.chartControl1.Series[4].YAxis.Title = this.arr_m_Unit[index];

				this.chartControl1.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.PatternStyle.None , picCurve5Color.BackColor , picCurve5Color.BackColor);
			}
			catch(InvalidCastException castEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,castEx.Message + castEx.StackTrace);
			}
			catch(ArgumentException argEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,argEx.Message + argEx.StackTrace);
			}
		}

		/// <summary>
		/// Lets the user pick the save folder. Choosing a folder different from the current one
		/// sets blnIsFirstRecord, so the next logged record is treated as the first. The trend view
		/// is told through SetSavePath only after SavePath holds the new folder.
		/// </summary>
		private void btnPath_Click(object sender, System.EventArgs e)
		{
			// The dialog's return value is cast to DialogResult; any result other than OK leaves
			// the path unchanged.
			DialogResult result = (DialogResult)objComDlg.ShowOpenFolderDialog();

			if (result == DialogResult.OK)
			{
				if (SavePath != this.objComDlg.FolderName)
					blnIsFirstRecord = true;

				SavePath = this.objComDlg.FolderName;
				objTrendView.SetSavePath();
			}
		}

		/// <summary>
		/// Enables or disables all five visibility checkboxes, and the combo boxes of checked
		/// curves only, so unchecked curves keep their combo disabled even when value is true.
		/// blnRecursion is true only while these changes are made.
		/// </summary>
		private void EnableControls(bool value)
		{
			blnRecursion = true;

			this.chkVisibleCurve1.Enabled = value;
			this.chkVisibleCurve2.Enabled = value;
			this.chkVisibleCurve3.Enabled = value;
			this.chkVisibleCurve4.Enabled = value;
			this.chkVisibleCurve5.Enabled = value;

			if(this.chkVisibleCurve1.Checked)
				this.cmbCurve1.Enabled = value;
			if(this.chkVisibleCurve2.Checked)
				this.cmbCurve2.Enabled = value;
			if(this.chkVisibleCurve3.Checked)
				this.cmbCurve3.Enabled = value;
			if(this.chkVisibleCurve4.Checked)
				this.cmbCurve4.Enabled = value;
			if(this.chkVisibleCurve5.Checked)
				this.cmbCurve5.Enabled = value;		
			
			blnRecursion = false;
		}

		/// <summary>
		/// On checking, controls are locked and the save path and log file sub-name are validated;
		/// if either is empty the box is unchecked, controls restored and a message shown.
		/// Unchecking inside the handler raises CheckedChanged again, and that nested call takes
		/// the else path, so EnableAutoSave ends up false and the view is told.
		/// </summary>
		private void chAutoSave_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkAutoSave.Checked)
			{
				EnableControls(false);

				if(string.IsNullOrEmpty(strSavePath))
				{
					// This assignment re-enters this handler with Checked false before the message
					// box appears.
					this.chkAutoSave.Checked = false;
					EnableControls(true);
					this.objDlg.DTGMessageBox(TextFromResource(RES_SAVE_PATH),
												MessageBoxButtons.OK,
												MessageBoxIcon.Information,
												MessageBoxDefaultButton.Button1,
												MessageBoxOptions.DefaultDesktopOnly,
												TextFromResource(RES_SAVE),
												"",0);

					return ;
				}
				if (string.IsNullOrEmpty(strLogFileSubName))
				{
					this.chkAutoSave.Checked = false;
					EnableControls(true);
					this.objDlg.DTGMessageBox(TextFromResource(RES_LOG_FILE),
												MessageBoxButtons.OK,
												MessageBoxIcon.Information,
												MessageBoxDefaultButton.Button1,
												MessageBoxOptions.DefaultDesktopOnly,
												TextFromResource(RES_SAVE),
												"",0);

					return;
				}
				// Builds the log file name only once both the path and the sub-name are present.
				FormTrendLogFileName ();
			}
			else
				EnableControls(true);

			// EnableAutoSave mirrors the checkbox before objTrendView.SetAutoSave is called.
			EnableAutoSave = chkAutoSave.Checked;
			objTrendView.SetAutoSave();
		}

		/// <summary>
		/// Dispatches a chart toolbar click by the item's Name. If the sender is not a
		/// ChartToolBarItem, the as-cast gives null, reading Name throws NullReferenceException,
		/// and that is caught and traced.
		/// </summary>
		private void ToolBar_ItemClick(object sender, System.EventArgs e)
		{
			ChartToolBarItem oTrendTB = sender as ChartToolBarItem;
            
			try
			{
				switch(oTrendTB.Name)
				{
					case LEFT:
						ScrollLeft();
						break;
					case RIGHT:
						ScrollRight();
						break;
					case ZOOM_IN:
						ZoomIn();
						break;
					case ZOOM_OUT:
						ZoomOut();
						break;
					case PRINT:
						ShowPreviewAndPrint();
						break;
					case HISTORY:
						// History is ignored while auto-save is on.
						if (chkAutoSave.Checked)
							break;
						History();
						// History and auto-scroll tooltips are both refreshed after either button
						// acts.
						SetToolTip(ref chTBItemHistory);
						SetToolTip(ref chTBItemAutoScroll);
						break;
					case AUTO_SCROLL:
						AutoScrollTrend();
						SetToolTip(ref chTBItemAutoScroll);
						SetToolTip(ref chTBItemHistory);
						break;
					case COMPARE:
						Compare();
						SetToolTip(ref chTBItemCompare);
						break;
				}
			}
			catch(NullReferenceException nullEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,nullEx.Message + nullEx.StackTrace);
			}
		}

		/// <summary>
		/// Shows a print preview of the chart's PrintDocument using new dialogs that are disposed
		/// in the finally block. The BeginPrint handler is removed before being added, so it is
		/// attached only once even when the same document is reused. blnLoading is set just before
		/// ShowDialog so the preview's own rendering run is let through by Document_BeginPrint.
		/// </summary>
		private void ShowPreviewAndPrint()
		{
			pdPrintDialog = new System.Windows.Forms.PrintDialog();
			ppdPrintPreviewDlg = new System.Windows.Forms.PrintPreviewDialog();

			try
			{
				pdPrintDialog.Document = this.chartControl1.PrintDocument;
				pdPrintDialog.Document.DefaultPageSettings=new System.Drawing.Printing.PageSettings();
				ppdPrintPreviewDlg.Document=pdPrintDialog.Document;
				ppdPrintPreviewDlg.Document.BeginPrint-=new System.Drawing.Printing.PrintEventHandler(this.Document_BeginPrint);
				ppdPrintPreviewDlg.Document.BeginPrint+=new System.Drawing.Printing.PrintEventHandler(this.Document_BeginPrint);
				blnLoading=true;
				ppdPrintPreviewDlg.ShowDialog();
			}
			catch(DriveNotFoundException driveEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,driveEx.Message + driveEx.StackTrace);
			}
			catch(System.Drawing.Printing.InvalidPrinterException invalPrtEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,invalPrtEx.Message + invalPrtEx.StackTrace);
			}
			catch(IOException ioEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,ioEx.Message + ioEx.StackTrace);
			}
			catch(InvalidOperationException invalOpEx)	
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error,invalOpEx.Message + invalOpEx.StackTrace);
			}
			finally
			{
				ppdPrintPreviewDlg.Dispose();
				pdPrintDialog.Dispose();
			}
		}

		/// <summary>
		/// Runs at the start of each print job on the chart document. When the preview renders,
		/// blnLoading is true: the job proceeds and the flag is cleared. When printing is later
		/// started from the preview, blnLoading is false: that job is cancelled and the printer
		/// dialog is shown instead. On OK, Print is called with blnblnRecursionPrint set, so the
		/// nested BeginPrint returns at once and the real print goes through.
		/// </summary>
		private void Document_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			if(this.blnblnRecursionPrint)
				return;

			if (!this.blnLoading)
			{
				e.Cancel = true;
				if(this.pdPrintDialog.ShowDialog() == DialogResult.OK)
				{
					this.blnblnRecursionPrint = true;
					// The flag is set around this call so the BeginPrint it raises is not
					// cancelled again.
					pdPrintDialog.Document.Print();
					this.blnblnRecursionPrint = false;
				}
			}		
			this.blnLoading = false;	    
		}

		/// <summary>
		/// On each timer tick, trend data is logged unless blnCustomTime is set, with null passed
		/// to LogTrendData.
		/// </summary>
		private void TimerValues_Tick(object sender, System.EventArgs e)
		{
			if(!blnCustomTime)
				LogTrendData(null);
		}				
	}
}
