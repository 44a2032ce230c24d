/*
 * Feeds values into a Syncfusion chart of up to five trend curves and keeps its axes in step.
 * RefreshValue picks every curve slot whose selector combo shows the updated variable and runs a
 * DrawCurve overload on the UI thread. One overload stamps points with the local clock, and the
 * other can use a sample timestamp. Each DrawCurve appends a point, scrolls the X axis and trims
 * the oldest points, setting a flag that makes it drop values meanwhile. The X-axis helpers turn
 * the cmbXAxisFormat selection into a label format and a date range, built from strTimeValue and
 * dtStartTime, which the timestamped DrawCurve records.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Syncfusion.Windows.Forms.Chart;
using System.Diagnostics;
using System.Linq;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace DRAVEVIO.DTM500.Library
{
    public sealed partial class DTGTrend : UserControl, IRegUnregister, IContextHelp
    {

        /// <summary>
        /// ResetCurves --> Method removes the existing curves, the vertical axes and the additional axis layouts.
        /// </summary>
        public void ResetCurves()
        {
            int i = 0;
            int iCount = 0;
            // Every curve and its points go with the series collection; horizontal axes other than
            // index 0 are kept by the loop below.
            this.chartControl1.Series.Clear();

            // Remove all the axes except Primary X-axis
            iCount = this.chartControl1.Axes.Count;
            if (iCount > 1)
            {
                // Walking from the last index down to 1 means each RemoveAt only shifts entries
                // already visited, so no axis is skipped and index 0 is never touched. For
                // example, with four axes where 1 and 3 are vertical, 3 is removed, 2 is checked
                // and kept, then 1 is removed.
                i = iCount - 1; //To avoid removing the Primary X-axis
                for (; i >= 1; i--)
                {
                    if (this.chartControl1.Axes[i].Orientation == ChartOrientation.Vertical)
                    {
                        this.chartControl1.Axes.RemoveAt(i);
                    }
                }
            }

            // Remove additional ChartAxisLayout added for Structured Text Curves.
            int year = this.chartControl1.ChartArea.YLayouts.IndexOf(this.caxlayout1);
            // IndexOf returns -1 when the layout is not attached, so each extra layout is cleared
            // and detached only if present, and calling ResetCurves twice is harmless.
            if (year >= 0)
            {
                // The layout's own axis list is emptied before detaching, so it holds no axes if
                // it is attached again.
                caxlayout1.Axes.Clear();
                this.chartControl1.ChartArea.YLayouts.Remove(caxlayout1);
            }
            year = this.chartControl1.ChartArea.YLayouts.IndexOf(this.caxlayout2);
            if (year >= 0)
            {
                caxlayout2.Axes.Clear();
                this.chartControl1.ChartArea.YLayouts.Remove(caxlayout2);
            }
            // Analysis mode stacks the remaining Y axes; live mode places them side by side.
            if (blnAnalysisMode)
                chartControl1.ChartArea.YAxesLayoutMode = ChartAxesLayoutMode.Stacking;
            else
                chartControl1.ChartArea.YAxesLayoutMode = ChartAxesLayoutMode.SideBySide;

            // Both loaded flags are cleared, so after a reset neither a file nor a compare file
            // counts as loaded.
            blnCompareFileLoaded = false;
            blnFileLoaded = false;
        }

        /// <summary>
        /// AddCompareButton --> Method adds the Compare button to ChartControl's tool bar.
        /// </summary>
        private void AddCompareButton()
        {
            //Add the Compare button only when its not added previously or the first time.
            if (chartControl1.ToolBar.Items.Count == 7)
                chartControl1.ToolBar.Items.Add(this.chTBItemCompare);
            // Refresh runs even when the button was already present, so the tool bar is redrawn on
            // every call.
            chartControl1.Refresh();
        }

        /// <summary>
        /// RemoveCompareButton --> Method removes the Compare button from ChartControl's tool bar.
        /// </summary>
        private void RemoveCompareButton()
        {
            // A count of eight is taken to mean the Compare button is present, matching the
            // seven-item check in AddCompareButton; any other count leaves the tool bar unchanged,
            // and no Refresh follows here.
            if (chartControl1.ToolBar.Items.Count == 8)
                chartControl1.ToolBar.Items.Remove(this.chTBItemCompare);
        }
        /// <summary>
        /// RefreshValue-->Method Refresh the value of the curves
        /// </summary>
        private void RefreshValue(int intIndex, string strValue)
        {
            // TrendIndex is the slot being checked. Slot n, from 0 to 4, is considered only while
            // n is below intConfigCurveCount, and it draws into series n.
            int TrendIndex = 0;
            try
            {
                if (intConfigCurveCount > 0)
                {
                    // The first slot needs only intConfigCurveCount above zero. The else binds to
                    // the inner InvokeRequired check, so a non-matching slot draws nothing.
                    // Several slots may show the same variable: with intConfigCurveCount 3 and
                    // cmbCurve1 and cmbCurve3 both at index 4, RefreshValue(4, "12.5") draws into
                    // series 0 and 2, while a matching cmbCurve4 is ignored.
                    if (this.cmbCurve1.SelectedIndex == intIndex)
                        if (this.InvokeRequired)
                        {
                            // Why BeingInvoke() but not Invoke()?
                            // -- Can not get a response immediately.
                            this.EndInvoke(this.BeginInvoke((MethodInvoker)delegate()
                                    { DrawCurve(0, strValue); }));
                        }
                        else DrawCurve(0, strValue);

                    TrendIndex++;
                    if (TrendIndex < intConfigCurveCount && this.cmbCurve2.SelectedIndex == intIndex)
                        if (this.InvokeRequired)
                        {
                            // EndInvoke waits for the marshalled DrawCurve to finish on the UI
                            // thread, so the calling thread blocks until the point is added, and
                            // the slots are processed strictly in order.
                            this.EndInvoke(this.BeginInvoke((MethodInvoker)delegate()
                                    { DrawCurve(1, strValue); }));
                        }
                        else DrawCurve(1, strValue);
                    TrendIndex++;
                    if (TrendIndex < intConfigCurveCount && this.cmbCurve3.SelectedIndex == intIndex)
                        if (this.InvokeRequired)
                        {                            
                            this.EndInvoke(this.BeginInvoke((MethodInvoker)delegate()
                                    { DrawCurve(2, strValue); }));
                        }
                        else DrawCurve(2, strValue);
                    TrendIndex++;
                    if (TrendIndex < intConfigCurveCount && this.cmbCurve4.SelectedIndex == intIndex)
                        if (this.InvokeRequired)
                        {
                            this.EndInvoke(this.BeginInvoke((MethodInvoker)delegate()
                                    { DrawCurve(3, strValue); }));
                        }
                        else DrawCurve(3, strValue);
                    TrendIndex++;
                    if (TrendIndex < intConfigCurveCount && this.cmbCurve5.SelectedIndex == intIndex)
                        if (this.InvokeRequired)
                        {
                            this.EndInvoke(this.BeginInvoke((MethodInvoker)delegate()
                                    { DrawCurve(4, strValue); }));
                        }
                        else DrawCurve(4, strValue);
                }
            }
            catch (Exception e)
            {
                // The trace records the outer exception; the caller receives its InnerException,
                // or the exception itself when it has none.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, e.Message + e.StackTrace);
                if (e.InnerException != null)
                    throw e.InnerException;
                throw;
            }
        }
        /// <summary>
        /// RefreshValue-->Method Refresh the value of the curves
        /// </summary>
        private void RefreshValue(int intIndex, string strValue,string strTime)
        {
            // Slot selection matches the two-argument overload, but the sample timestamp strTime
            // is handed to the three-argument DrawCurve, which may plot at that time instead of
            // the local clock.
            int TrendIndex = 0;
            try
            {
                if (intConfigCurveCount > 0)
                {
                    if (this.cmbCurve1.SelectedIndex == intIndex)
                        if (this.InvokeRequired)
                        {
                            // Why BeingInvoke() but not Invoke()?
                            // -- Can not get a response immediately.
                            this.EndInvoke(this.BeginInvoke((MethodInvoker)delegate()
                                    { DrawCurve(0, strValue, strTime); }));
                        }
                        else DrawCurve(0, strValue,strTime);

                    TrendIndex++;
                    if (TrendIndex < intConfigCurveCount && this.cmbCurve2.SelectedIndex == intIndex)
                        if (this.InvokeRequired)
                        {
                            this.EndInvoke(this.BeginInvoke((MethodInvoker)delegate()
                                    { DrawCurve(1, strValue, strTime); }));
                        }
                        else DrawCurve(1, strValue, strTime);
                    TrendIndex++;
                    if (TrendIndex < intConfigCurveCount && this.cmbCurve3.SelectedIndex == intIndex)
                        if (this.InvokeRequired)
                        {                            
                            this.EndInvoke(this.BeginInvoke((MethodInvoker)delegate()
                                    { DrawCurve(2, strValue, strTime); }));
                        }
                        else DrawCurve(2, strValue, strTime);
                    TrendIndex++;
                    if (TrendIndex < intConfigCurveCount && this.cmbCurve4.SelectedIndex == intIndex)
                        if (this.InvokeRequired)
                        {
                            this.EndInvoke(this.BeginInvoke((MethodInvoker)delegate()
                                    { DrawCurve(3, strValue, strTime); }));
                        }
                        else DrawCurve(3, strValue, strTime);
                    TrendIndex++;
                    if (TrendIndex < intConfigCurveCount && this.cmbCurve5.SelectedIndex == intIndex)
                        if (this.InvokeRequired)
                        {
                            this.EndInvoke(this.BeginInvoke((MethodInvoker)delegate()
                                    { DrawCurve(4, strValue, strTime); }));
                        }
                        else DrawCurve(4, strValue, strTime);
                }
            }
            catch (Exception e)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, e.Message + e.StackTrace);
                if (e.InnerException != null)
                    throw e.InnerException;
                throw;
            }
        }


        /// <summary>
        /// Appends one live point to series intCurveNo stamped with DateTime.Now, scrolls the X
        /// axis, and trims the series once it reaches 20000 points.
        /// </summary>
        private void DrawCurve(int intCurveNo, String strValue)
        {            
            // Analysis mode keeps live values off the chart, and values arriving while
            // blnTrendCleanInProgress is set are dropped, not queued.
            if (blnAnalysisMode || blnTrendCleanInProgress)
                return;

            try
            {
                DateTime now = DateTime.Now;
                double fTemp = 0.0;
                // Parsing uses the current culture's number format with NumberStyles.Any, so a
                // comma decimal is accepted under a culture that uses one. A value that fails to
                // parse adds no point, but the axis below still scrolls to the current time.
                if (Double.TryParse(strValue, NumberStyles.Any,
                    this.objCurrentCultureInfo.NumberFormat, out fTemp))
                {
                    chartControl1.Series[intCurveNo].Points.Add(now, fTemp);
                }
                //Scroll if autoscroll enabled
                if (blnAutoScroll && !blnCustomTime)
                {
                    // The visible window ends now and reaches dblTimeScope seconds back, split
                    // into intXAxisIntervals parts: with dblTimeScope 60 and intXAxisIntervals 6
                    // the labels fall every 10 seconds.
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(now.AddSeconds(-1 * dblTimeScope), now, dblTimeScope / intXAxisIntervals, ChartDateTimeIntervalType.Seconds);
                }
                //If total points reach 20000, perform a clean up of old points
                if (chartControl1.Series[intCurveNo].Points.Count >= 20000)
                {
                    // The count check follows the add, so the call that brings the series to 20000
                    // points triggers the trim.
                    CleanUpTrendPoints(intCurveNo);
                }
            }
            catch (Exception e)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, e.Message + e.StackTrace);
                // Clearing the flag here keeps a failure inside CleanUpTrendPoints from leaving it
                // set, which would make every later call return at the top.
                blnTrendCleanInProgress = false;
            } 
        }

        /// <summary>
        /// CleanUpTrendPoints --> Removes the oldest trend points from the series collection
        /// </summary>
        /// <param name="intCurveNo"></param>
        private void CleanUpTrendPoints(int intCurveNo)
        {
            DateTime dtStartTime = DateTime.Now;
            // The start and end messages are traced at Severity.Error, so they appear wherever
            // errors are traced.
            objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, "TrendCleanup started for "+intCurveNo.ToString()+" with points "+ this.chartControl1.Series[intCurveNo].Points.Count+" at ->"+dtStartTime.ToString());
            // While the flag is set, the two-argument DrawCurve returns without adding points.
            blnTrendCleanInProgress = true;
            for (int i = 0; i < TREND_CLEANUP; i++)
            {
                // Index 0 holds the oldest point because points are appended in arrival order, so
                // removing it TREND_CLEANUP times drops that many of the oldest points.
                chartControl1.Series[intCurveNo].Points.RemoveAt(0);
            }
            // Refresh the chart afetr removing the points
            chartControl1.Refresh();
            objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, "After TrendCleanup points for " + intCurveNo.ToString() + " is "+this.chartControl1.Series[intCurveNo].Points.Count);
            blnTrendCleanInProgress = false;
        }

        /// <summary>
        /// Trims a series for the timestamped DrawCurve. Exactly 20000 of the oldest points are
        /// removed, independent of FAST_TREND_LIMIT, while blnFastTrendCleanInProgress makes that
        /// overload drop values. Only a start message is traced.
        /// </summary>
        private void CleanUpFastTrendPoints(int intCurveNo)
        {
            DateTime dtStartTime = DateTime.Now;
            objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, "Fast TrendCleanup started at->" + dtStartTime.ToString());
            blnFastTrendCleanInProgress = true;
            // The series must hold at least 20000 points when this runs.
            for (int i = 0; i < 20000; i++)
            {
                chartControl1.Series[intCurveNo].Points.RemoveAt(0);
            }
            // Refresh the chart after removing the points
            chartControl1.Refresh();
            blnFastTrendCleanInProgress = false;
        }

        /// <summary>
        /// Returns the whole seconds from dtStrartTime to dtEndTime, negative when the end is
        /// earlier. Convert.ToInt64 rounds to the nearest integer with ties to even: 14.5 s gives
        /// 14, 15.5 s gives 16, and 14.6 s gives 15.
        /// </summary>
        private long GetTimeDifference(DateTime dtStrartTime,DateTime dtEndTime)
        {
            var secondsSpan = dtEndTime - dtStrartTime;
            long dur = Convert.ToInt64(secondsSpan.TotalSeconds);
            return dur;

        }

        /// <summary>
        /// Appends one point to series intCurveNo. In custom-time mode the point is placed at
        /// strTime parsed with DATE_FMT_YEAR, otherwise at DateTime.Now. The axis is then scrolled
        /// and the series trimmed at FAST_TREND_LIMIT.
        /// </summary>
        private void DrawCurve(int intCurveNo, string strValue,string strTime)
        {
            // Values arriving during a fast trim are dropped; blnTrendCleanInProgress is not
            // checked on this path.
            if (blnAnalysisMode||blnFastTrendCleanInProgress)
                return;
            try
            {
                DateTime now = DateTime.Now;
                double fTemp = 0.0;
                if (Double.TryParse(strValue, NumberStyles.Any,
                    this.objCurrentCultureInfo.NumberFormat, out fTemp))
                {
                    if (blnCustomTime)
                    {
                        try
                        {
                            string strFormat = DATE_FMT_YEAR;
                            // ParseExact needs strTime to match DATE_FMT_YEAR exactly. A mismatch
                            // throws a FormatException, caught below, and no point is added. A
                            // null strTime raises ArgumentNullException instead, which reaches the
                            // outer catch without setting blnWrongdateFormat.
                            DateTime dtTime = DateTime.ParseExact(strTime, strFormat, this.objCurrentCultureInfo);
                            // A timestamp later than the local clock is discarded, and the return
                            // also skips scrolling and trimming for this call.
                            if (dtTime > DateTime.Now)
                                return;
                            // strTimeValue keeps the latest accepted timestamp; SetXaxisTimeFormat
                            // and SetXaxisTimeFormat1 build their windows from it.
                            strTimeValue = strTime;
                            chartControl1.Series[intCurveNo].Points.Add(dtTime, fTemp);
                            // The first accepted sample fixes strStartTime and dtStartTime, the
                            // anchor SetXaxisTimeFormat uses until the data outgrows the selected
                            // window. Only then is the X-axis format selector enabled.
                            if (blnFirstCall)
                            {
                                strStartTime = strTimeValue;
                                dtStartTime = DateTime.ParseExact(strStartTime, strFormat, this.objCurrentCultureInfo);                                
                                blnFirstCall = false;
                                cmbXAxisFormat.Enabled = true;
                            }
                        }
                        catch (FormatException e)
                        {
                            // Once set, blnWrongdateFormat stops the autoscroll branch below from
                            // calling SetXaxisTimeFormat on later calls.
                            blnWrongdateFormat = true;
                            objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, e.Message + e.StackTrace);
                            return;
                        }
                    }
                    else
                        chartControl1.Series[intCurveNo].Points.Add(now, fTemp);
                }
                //Scroll if autoscroll enabled
                if (blnAutoScroll)
                {
                    // Live mode scrolls as in the two-argument overload. In custom-time mode the
                    // window is recomputed from the sample time, but only for a visible series and
                    // only while no date format error has been recorded.
                    if (!blnCustomTime)
                        chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(now.AddSeconds(-1 * dblTimeScope), now, dblTimeScope / intXAxisIntervals, ChartDateTimeIntervalType.Seconds);
                    //dont update the last time if error in the timeformat
                    else if (!blnWrongdateFormat && chartControl1.Series[intCurveNo].Visible)
                        SetXaxisTimeFormat();

                }
                //If total points reach the limit, perform a clean up of old points
                if (chartControl1.Series[intCurveNo].Points.Count >= FAST_TREND_LIMIT)
                {
                    // The check follows the add, so the call that brings the count to
                    // FAST_TREND_LIMIT triggers the trim.
                    CleanUpFastTrendPoints(intCurveNo);
                }
            }
            catch (Exception e)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, e.Message + e.StackTrace);
                // Clears the fast-trim flag after any failure, including one inside
                // CleanUpFastTrendPoints, so later values are not dropped indefinitely.
                blnFastTrendCleanInProgress = false;
            } 
        }
        public void EnableChartControl(bool value)
        {
            this.chartControl1.Enabled = value;
        }

        /// <summary>
        /// This will set the x axis date time based on the user selection from history files. 
        /// </summary>
        private void SetHistoryXaxisTimeFormat(DateTime dtHistoryStartTime)
        {
            try
            {
                // Each selector index gives a window that starts at dtHistoryStartTime and runs
                // forward by a fixed span: 1 s, 15 s, 60 s, 3600 s (one hour), 86400 s (one day),
                // 2592000 s (30 days) and 33696000 s (390 days). Any other index, such as -1 with
                // nothing selected, leaves the axis unchanged.
                switch (cmbXAxisFormat.SelectedIndex)
                {
                    case 0:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MSEC;
                            // The tick spacing of 101 milliseconds gives about ten ticks across
                            // the one-second window.
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtHistoryStartTime, dtHistoryStartTime.AddSeconds(1), 101, ChartDateTimeIntervalType.MilliSeconds);
                        }
                        break;
                    case 1:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_SEC;
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtHistoryStartTime, dtHistoryStartTime.AddSeconds(15), 5, ChartDateTimeIntervalType.Seconds);
                        }
                        break;
                    case 2:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_SEC;
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtHistoryStartTime, dtHistoryStartTime.AddSeconds(60), 5, ChartDateTimeIntervalType.Seconds);
                        }
                        break;
                    case 3:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = "MMM-dd HH:mm";
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtHistoryStartTime, dtHistoryStartTime.AddSeconds(3600), 5, ChartDateTimeIntervalType.Minutes);
                        }
                        break;
                    case 4:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = "MMM-dd HH:mm";
                            // Ticks every 2 hours give 12 across the day.
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtHistoryStartTime, dtHistoryStartTime.AddSeconds(86400), 2, ChartDateTimeIntervalType.Hours);
                        }
                        break;
                    case 5:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MONTH_DAY;
                            // Thirty days at 3-day ticks give 10 ticks.
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtHistoryStartTime, dtHistoryStartTime.AddSeconds(2592000), 3, ChartDateTimeIntervalType.Days);
                        }
                        break;
                    case 6:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MON_YEAR;
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtHistoryStartTime, dtHistoryStartTime.AddSeconds(33696000), 1, ChartDateTimeIntervalType.Months);
                        }
                        break;

                }
            }
            catch (FormatException e)
            {
                // A FormatException raised while applying the format sets blnWrongdateFormat, the
                // flag that halts custom-time axis updates in DrawCurve.
                blnWrongdateFormat = true;
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, e.Message + e.StackTrace);
            }
            catch (ArgumentNullException nullEx)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, nullEx.Message + nullEx.StackTrace);
            }
        }

        /// <summary>
        /// This will set the x axis date time based on the user selection on List view tab
        /// </summary>
        private void SetXaxisTimeFormat()
        {
            try
            {
                // Nothing changes until the timestamped DrawCurve has accepted a sample and stored
                // it in strTimeValue.
                if (!string.IsNullOrEmpty(strTimeValue))
                {
                    string strFormat = DATE_FMT_YEAR;
                    // The latest sample time, not the local clock, is the right edge of a
                    // scrolling window.
                    DateTime dtTime = DateTime.ParseExact(strTimeValue, strFormat, this.objCurrentCultureInfo);
                    // For cases 1 to 6, while the time since dtStartTime does not exceed the
                    // window's constant, the window stays anchored at dtStartTime and the data
                    // fills from the left. Once it exceeds it, the window ends at the latest
                    // sample and scrolls. For case 1 with a start of 10:00:00 and a latest sample
                    // of 10:00:20, the scrolling branch gives 10:00:05 to 10:00:20, and the
                    // anchored branch gives 10:00:00 to 10:00:15.
                    switch (cmbXAxisFormat.SelectedIndex)
                    {
                        case 0:
                            {
                                chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MSEC;
                                // The millisecond view always trails the latest sample by one
                                // second, with no anchoring.
                                chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-1), dtTime, 101, ChartDateTimeIntervalType.MilliSeconds);
                            }
                            break;
                        case 1:
                            {
                                
                                chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_SEC;
                                if (GetTimeDifference(dtStartTime, dtTime) > SECONDS_15)
                                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-15), dtTime, 5, ChartDateTimeIntervalType.Seconds);
                                else
                                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtStartTime, dtStartTime.AddSeconds(15), 5, ChartDateTimeIntervalType.Seconds);
                                    
                                
                                
                            }
                            break;
                        case 2:
                            {
                                chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_SEC;
                                if (GetTimeDifference(dtStartTime, dtTime) > MINUTE)
                                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-60), dtTime, 5, ChartDateTimeIntervalType.Seconds);
                                else
                                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtStartTime, dtStartTime.AddSeconds(60), 5, ChartDateTimeIntervalType.Seconds);
                                
                            }
                            break;
                        case 3:
                            {
                                chartControl1.PrimaryXAxis.DateTimeFormat = "MMM-dd HH:mm";
                                if (GetTimeDifference(dtStartTime, dtTime) > HOUR)
                                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-3600), dtTime, 5, ChartDateTimeIntervalType.Minutes);
                                else
                                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtStartTime, dtStartTime.AddSeconds(3600), 5, ChartDateTimeIntervalType.Minutes);
                                    
                                
                            }
                            break;
                        case 4:
                            {
                                chartControl1.PrimaryXAxis.DateTimeFormat = "MMM-dd HH:mm";
                                if (GetTimeDifference(dtStartTime, dtTime) > DAY)
                                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-86400), dtTime, 2, ChartDateTimeIntervalType.Hours);
                                else
                                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtStartTime, dtStartTime.AddSeconds(86400), 2, ChartDateTimeIntervalType.Hours);
                            }
                            break;
                        case 5:
                            {
                                chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MONTH_DAY;
                                if (GetTimeDifference(dtStartTime, dtTime) > MONTH)
                                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-2592000), dtTime, 3, ChartDateTimeIntervalType.Days);
                                else
                                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtStartTime, dtStartTime.AddSeconds(2592000), 3, ChartDateTimeIntervalType.Days);
                            }
                            break;
                        case 6:
                            {
                                chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MON_YEAR;
                                if (GetTimeDifference(dtStartTime, dtTime) > YEAR)
                                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-33696000), dtTime, 1, ChartDateTimeIntervalType.Months);
                                else
                                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtStartTime, dtStartTime.AddSeconds(33696000), 1, ChartDateTimeIntervalType.Months);
                            }
                            break;

                    }
                }
            }
            catch (FormatException e)
            {
                // A strTimeValue that does not match DATE_FMT_YEAR sets blnWrongdateFormat, after
                // which DrawCurve stops calling this method.
                blnWrongdateFormat = true;
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, e.Message + e.StackTrace);
            }
            catch (ArgumentNullException nullEx)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, nullEx.Message + nullEx.StackTrace);
            }
        }
        /// <summary>
        /// This will set the x axis date time based on the user selection
        /// </summary>
        private void SetXaxisTimeFormat1()
        {
            try
            {
                // Falls back to the local clock when no timestamped sample has been stored.
                DateTime dtTime = DateTime.Now;
                if (!string.IsNullOrEmpty(strTimeValue))
                {
                    string strFormat = DATE_FMT_YEAR;
                    dtTime = DateTime.ParseExact(strTimeValue, strFormat, this.objCurrentCultureInfo);
                }
                // Unlike SetXaxisTimeFormat, cases 1 to 6 centre the window on dtTime with half
                // the span on each side: ±7 s (14 s in total), ±30 s, ±1800 s, ±43200 s (12
                // hours), ±1296000 s (15 days) and ±16848000 s (195 days). Case 0 still trails
                // dtTime by one second.
                switch (cmbXAxisFormat.SelectedIndex)
                {
                    case 0:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MSEC;
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-1), dtTime, 101, ChartDateTimeIntervalType.MilliSeconds);
                        }
                        break;
                    case 1:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_SEC;
                            // For a dtTime of 10:00:20 this gives 10:00:13 to 10:00:27 with
                            // 5-second ticks.
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-7), dtTime.AddSeconds(7), 5, ChartDateTimeIntervalType.Seconds);
                        }
                        break;
                    case 2:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_SEC;
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-30), dtTime.AddSeconds(30), 5, ChartDateTimeIntervalType.Seconds);
                        }
                        break;
                    case 3:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = "MMM-dd HH:mm";
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-1800), dtTime.AddSeconds(1800), 5, ChartDateTimeIntervalType.Minutes);
                        }
                        break;
                    case 4:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = "MMM-dd HH:mm";
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-43200), dtTime.AddSeconds(43200), 2, ChartDateTimeIntervalType.Hours);
                        }
                        break;
                    case 5:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MONTH_DAY;
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-1296000), dtTime.AddSeconds(1296000), 3, ChartDateTimeIntervalType.Days);
                        }
                        break;
                    case 6:
                        {
                            chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MON_YEAR;
                            chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-16848000), dtTime.AddSeconds(16848000), 1, ChartDateTimeIntervalType.Months);
                        }
                        break;

                }
            }
            catch (FormatException e)
            {
                blnWrongdateFormat = true;
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, e.Message + e.StackTrace);
            }
            catch (ArgumentNullException nullEx)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, nullEx.Message + nullEx.StackTrace);
            }
        }
        /// <summary>
        /// RefreshUnit-->RefreshUnit of the  curves in selection
        /// </summary>
        private void RefreshUnit(int intIndex, string strValue)
        {
            // Units are not applied in analysis mode.
            if (blnAnalysisMode)
                return;
            int TrendIndex = 0;
            try
            {
                if (intConfigCurveCount > 0)
                {
                    // Slots are chosen as in RefreshValue: slot n counts only while n is below
                    // intConfigCurveCount and its combo selects intIndex, and the slot number is
                    // also the series index.
                    if (this.cmbCurve1.SelectedIndex == intIndex)
                    {
                        // The text that TextFromResource gives for strValue becomes both the Y
                        // axis title and the unit caption of the slot's value display, with one
                        // lookup for each.
                        this.chartControl1.Series[0].YAxis.Title = this.TextFromResource(strValue);
                        this.dtgtxtValue1.CaptionUnit = this.TextFromResource(strValue);


                    }
                    TrendIndex++;
                    if (TrendIndex < intConfigCurveCount && this.cmbCurve2.SelectedIndex == intIndex)
                    {
                        this.chartControl1.Series[1].YAxis.Title = this.TextFromResource(strValue);
                        this.dtgtxtValue2.CaptionUnit = this.TextFromResource(strValue);


                    }
                    TrendIndex++;
                    if (TrendIndex < intConfigCurveCount && this.cmbCurve3.SelectedIndex == intIndex)
                    {
                        this.chartControl1.Series[2].YAxis.Title = this.TextFromResource(strValue);
                        this.dtgtxtValue3.CaptionUnit = this.TextFromResource(strValue);

                    }
                    TrendIndex++;
                    if (TrendIndex < intConfigCurveCount && this.cmbCurve4.SelectedIndex == intIndex)
                    {
                        this.chartControl1.Series[3].YAxis.Title = this.TextFromResource(strValue);
                        this.dtgtxtValue4.CaptionUnit = this.TextFromResource(strValue);

                    }
                    TrendIndex++;
                    if (TrendIndex < intConfigCurveCount && this.cmbCurve5.SelectedIndex == intIndex)
                    {
                        this.chartControl1.Series[4].YAxis.Title = this.TextFromResource(strValue);
                        this.dtgtxtValue5.CaptionUnit = this.TextFromResource(strValue);


                    }
                }
            }
            catch (Exception e)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, e.Message + e.StackTrace);
                // The trace records the outer exception; the caller receives its InnerException,
                // or the exception itself when it has none.
                if (e.InnerException != null)
                    throw e.InnerException;
                throw;
            }
        }
         /// <summary>
        /// SetAxisMinMax--> Method sets the Min and Max to the Axis along with the Axis intervals.
        /// </summary>
        /// <param name="curveIndex"> curveIndex -- index of the series to set the axis.</param>
        /// <param name="arrayIndex"> arrayIndex -- index to created arrays.</param>
        private void SetAxisMinMax(int curveIndex, int arrayIndex)
        {
            // In analysis mode the Y ranges are left as they are.
            if (blnAnalysisMode) return;
            // Get the MinValue
            double dMinVal;
            // The result of TryParse is ignored: a failed parse sets dMinVal to 0.
            // NumberStyles.Any also accepts the culture's NaN symbol, which the next check maps to
            // 0.
            Double.TryParse(arr_m_DevMinValue[arrayIndex], NumberStyles.Any,
                this.objCurrentCultureInfo.NumberFormat, out dMinVal);
            if (Double.IsNaN(dMinVal))
                dMinVal = 0.0;
            chartControl1.Series[curveIndex].YAxis.Range.Min = dMinVal;

            // Get the MaxValue
            double dMaxVal = 0.0;
            // The same rules apply to dMaxVal: unparseable text or NaN becomes 0.
            Double.TryParse(arr_m_DevMaxValue[arrayIndex], NumberStyles.Any,
                this.objCurrentCultureInfo.NumberFormat, out dMaxVal);
            if (Double.IsNaN(dMaxVal))
                dMaxVal = 0.0;
            // With a min of 0, a max of 100 and intYAxisIntervals of 5, the interval set next is
            // 20. If both strings fail to parse, the min and max are 0 and the interval is 0.
            chartControl1.Series[curveIndex].YAxis.Range.Max = dMaxVal;

            // Set the Axis Intervals
            chartControl1.Series[curveIndex].YAxis.Range.Interval = (dMaxVal - dMinVal) / intYAxisIntervals;
        }
    }
}
