using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// This class is used to intialise the trend controller.
    /// </summary>
    public sealed partial class DTGTrend : UserControl, IRegUnregister, IContextHelp
    {
        #region COMPONENTS

        //Debugger

        /// <summary>
        /// Variable for Debugger.
        /// </summary>

        #endregion

        #region METHODS

        /// <summary>
        /// This function is to find the minimum and maximum range of X axis for the loaded History value.
        /// Added to avoid graph getting thick.
        /// </summary>
        /// <param name="timeValue">The history Time Value</param>
        private void SetScalingXaxisForHistory(DateTime timeValue)
        {
            // This method picks the axis format and window from how far the history start lies
            // before now. It does the same as SetScalingXaxis but leaves cmbXAxisFormat untouched.
            try
            {
                //Converting Timestamp to Milliseconds
                DateTime dtTime = timeValue;
                TimeSpan ts = (DateTime.Now - dtTime);
                // Convert.ToInt64 rounds to the nearest second, with halves going to even. So 0.4
                // s gives 0, 0.6 s gives 1 and 1.5 s gives 2. A timestamp later than now gives a
                // negative value and takes the first bracket.
                long Totaltimediff = Convert.ToInt64(ts.TotalSeconds);

                if (Totaltimediff < 1)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MSEC;
                    // The window ends at the given time and reaches back by the bracket's span.
                    // For example, 12:00:00.400 gives 11:59:59.400 to 12:00:00.400 with a tick
                    // every 100 ms.
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-1), dtTime,
                        100, ChartDateTimeIntervalType.MilliSeconds);
                }
                else if (Totaltimediff >= 1 && Totaltimediff < SECONDS_15)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_SEC;
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-15), dtTime,
                        5, ChartDateTimeIntervalType.Seconds);
                }
                else if (Totaltimediff >= SECONDS_15 && Totaltimediff < MINUTE)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_SEC;
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-60), dtTime,
                        5, ChartDateTimeIntervalType.Seconds);
                }
                else if (Totaltimediff >= MINUTE && Totaltimediff < HOUR)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = "MMM-dd HH:mm";
                    // 3600 seconds with a tick every 5 minutes gives 12 intervals across the hour.
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-3600), dtTime,
                        5, ChartDateTimeIntervalType.Minutes);
                }
                else if (Totaltimediff >= HOUR && Totaltimediff < DAY)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = "MMM-dd HH:mm";
                    // 86400 seconds with a tick every 2 hours gives 12 intervals across the day.
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-86400), dtTime,
                        2, ChartDateTimeIntervalType.Hours);
                }
                else if (Totaltimediff >= DAY && Totaltimediff < WEEK)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MONTH_DAY;
                    // 604800 seconds is 7 days, one tick per day.
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-604800), dtTime,
                        1, ChartDateTimeIntervalType.Days);
                }
                else if (Totaltimediff >= WEEK && Totaltimediff < MONTH)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MONTH_DAY;
                    // 2592000 seconds is 30 days, one tick per week.
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-2592000), dtTime,
                        1, ChartDateTimeIntervalType.Weeks);
                }
                else if (Totaltimediff >= MONTH && Totaltimediff < YEAR)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MON_YEAR;
                    // 33696000 seconds is 390 days with monthly ticks. The year bracket below uses
                    // the same span, so all ages of a month or more share one window.
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-33696000), dtTime,
                        1, ChartDateTimeIntervalType.Months);
                }
                else if (Totaltimediff >= YEAR)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MON_YEAR;
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-33696000), dtTime,
                        1, ChartDateTimeIntervalType.Months);
                }
            }
            catch (FormatException objFormatException)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, objFormatException.Message + objFormatException.StackTrace);
            }

        }

        /// <summary>
        /// This function is to find the minimum and maximum range of X axis for the loaded 
        /// custom timevalue.
        /// Added to avoid graph getting thick.
        /// </summary>
        /// <param name="timeValue">The custom Time Value</param>
        private void SetScalingXaxis(string timeValue)
        {
            // A null or empty time returns before parsing, so the axis and blnWrongdateFormat keep
            // their previous state.
            try
            {
                //Converting Timestamp to Milliseconds
                if (String.IsNullOrEmpty(timeValue))
                    return;
                string dateFormat = DATE_FMT_YEAR;

                // The text must match DATE_FMT_YEAR exactly under objCurrentCultureInfo. Any
                // mismatch throws FormatException, which sets blnWrongdateFormat and leaves the
                // axis unchanged.
                DateTime dtTime = DateTime.ParseExact(timeValue, dateFormat, objCurrentCultureInfo);
                TimeSpan ts = (DateTime.Now - dtTime);
                long Totaltimediff = Convert.ToInt64(ts.TotalSeconds);

                if (Totaltimediff < 1)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MSEC;
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-1), dtTime, 
                        100, ChartDateTimeIntervalType.MilliSeconds);
                    // Setting SelectedIndex raises cmbXAxisFormat_SelectedIndexChanged whenever
                    // the index actually changes, which reapplies the format through
                    // SetXaxisTimeFormat or SetHistoryXaxisTimeFormat after the range set here.
                    cmbXAxisFormat.SelectedIndex = 0;
                }
                else if (Totaltimediff >= 1 && Totaltimediff < SECONDS_15)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_SEC;
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-15), dtTime,
                        5, ChartDateTimeIntervalType.Seconds);
                    cmbXAxisFormat.SelectedIndex = 1;
                }
                else if (Totaltimediff >= SECONDS_15 && Totaltimediff < MINUTE)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_SEC;
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-60), dtTime,  
                        5, ChartDateTimeIntervalType.Seconds);
                    cmbXAxisFormat.SelectedIndex = 2;
                }
                else if (Totaltimediff >= MINUTE && Totaltimediff < HOUR)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = "MMM-dd HH:mm"; 
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-3600), dtTime,  
                        5, ChartDateTimeIntervalType.Minutes);
                    cmbXAxisFormat.SelectedIndex = 3;
                }
                else if (Totaltimediff >= HOUR && Totaltimediff < DAY)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = "MMM-dd HH:mm";  
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-86400), dtTime,  
                        2, ChartDateTimeIntervalType.Hours);
                    cmbXAxisFormat.SelectedIndex = 4;
                }
                else if (Totaltimediff >= DAY && Totaltimediff < WEEK)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MONTH_DAY;
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-604800), dtTime,  
                        1, ChartDateTimeIntervalType.Days);
                    cmbXAxisFormat.SelectedIndex = 5;
                }
                else if (Totaltimediff >= WEEK && Totaltimediff < MONTH)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MONTH_DAY;
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-2592000), dtTime,  
                        1, ChartDateTimeIntervalType.Weeks);
                    // The week bracket reuses index 5 from the day bracket, and the year bracket
                    // reuses 6 from the month bracket, so the combo shows the same entry for each
                    // pair.
                    cmbXAxisFormat.SelectedIndex = 5;
                }
                else if (Totaltimediff >= MONTH && Totaltimediff < YEAR)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MON_YEAR;
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-33696000), dtTime, 
                        1, ChartDateTimeIntervalType.Months);
                    cmbXAxisFormat.SelectedIndex = 6;
                }
                else if (Totaltimediff >= YEAR)
                {
                    chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MON_YEAR;
                    chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtTime.AddSeconds(-33696000), dtTime,  
                        1, ChartDateTimeIntervalType.Months);
                    cmbXAxisFormat.SelectedIndex = 6;
                }
            }
            catch (FormatException objFormatException)
            {
                // Only FormatException is caught here. objDebugger is static and must already be
                // assigned, or logging the failure throws in its turn.
                blnWrongdateFormat = true;
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, objFormatException.Message + objFormatException.StackTrace);
            }
        }

        /// <summary>
        /// Sets the initial scaling for x axis.
        /// </summary>
        /// <param name="timeValue">Time value</param>
        internal void SetInitialScalingforXaxis(string timeValue)
        {
            // BeginInvoke returns at once, so the axis may not be scaled yet when this method
            // returns. Failures inside SetScalingXaxis surface on the UI thread, not in the
            // caller.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate
                {
                    SetScalingXaxis(timeValue);
                });
            }
            else
            {
                // Set the name of the xaxis for the first time based on the time variable
                SetScalingXaxis(timeValue);
            }
        }


        /// <summary>
        /// Wrapper function to log trend data for initial values.
        /// </summary>
        /// <param name="dateTime"></param>
        private void LogDateTime(string dateTime)
        {
            LogTrendData(dateTime);
        }

        /// <summary>
        /// To Plot time and curves values form the current controlled values
        /// </summary>
        /// <param name="timeValue">the current time</param>
        private void PlotCustomTimeValues(string timeValue)
        {

            if (!String.IsNullOrEmpty(timeValue))
            {
                int Index = 0;
                foreach (string strvalue in m_CustomTimeValues)
                {
                    if (!String.IsNullOrEmpty(strvalue))
                    {
                        if (this.InvokeRequired)
                        {
                            this.EndInvoke(this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate
                            {
                                // Index is shared across iterations and captured by this delegate.
                                // EndInvoke blocks until the UI thread has run it, so it reads
                                // this entry's position before Index is incremented below.
                                RefreshValue(Index, strvalue, timeValue);
                            }));
                        }
                        else
                        {
                            RefreshValue(Index, strvalue, timeValue);
                        }
                    }
                    // Index advances for null or empty entries too, so it always matches the
                    // entry's position in m_CustomTimeValues.
                    Index += 1;
                }
                // Logging runs only after every curve has been refreshed for this time, and runs
                // even when all entries were empty.
                if (this.InvokeRequired)
                {
                    this.EndInvoke(this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate
                    {
                        LogDateTime(timeValue);
                    }));
                }
                else
                {
                    LogDateTime(timeValue);
                }
                // strTimeValue is recorded last. It changes only for a non-empty time whose
                // plotting and logging completed without throwing.
                strTimeValue = timeValue;

            }
        }
       /// <summary>
       /// Plots the values for custom time.
       /// </summary>
       /// <param name="time">Time.</param>
        internal void PlotValuesForCustomTime(string time)
        {

            if (this.InvokeRequired)
            {
                // EndInvoke on the result of BeginInvoke blocks the calling thread until the UI
                // thread has plotted and logged. The nested InvokeRequired checks in
                // PlotCustomTimeValues then take the direct path.
                this.EndInvoke(this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate
                {
                    PlotCustomTimeValues(time);
                }));
            }
            else
            {
                PlotCustomTimeValues(time);
            }
        }

        #region EVENTS

        /// <summary>
        /// This event occurs when state of combobox1 visibility has changed.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void cmbCurve1_EnabledChanged(object sender, EventArgs e)
        {

            int selectedIndex = this.cmbCurve1.SelectedIndex;
            // A negative index means no item is selected, so there is nothing to register or
            // unregister. blnRecursion suppresses this handler while it is set.
            if (selectedIndex < 0 || blnRecursion)
                return;

            //If enabled meaning the visibile properties set to true, else false by default.
            //If visible property is set, call register function else unregister
            if (this.cmbCurve1.Enabled)
            {
                // Curve number 1 is passed to the panel helpers. The four handlers below repeat
                // this logic with 2 to 5, so a change here must be made in all five.
                RegUnregPanelItems(selectedIndex, 1, false);

                //No need to register if multiple selection, as all data are historical data.
                if (!CheckMultipleSelection(1, selectedIndex))
                    objTrendView.RegisterTrendObject(selectedIndex);
            }
            else
            {
                // The panel items are released before the trend object is unregistered, the
                // reverse of the register path above.
                UnRegisterPanelItems(1);
                //No need to unregister if multiple selection, as all data are historical data.
                if (!CheckMultipleSelection(1, selectedIndex))
                    objTrendView.UnregisterTrendObject(selectedIndex);
            }
            //checking of we need to create or abort timer.
            if (!blnCustomTime)
                CheckForTimer();
        }


        /// <summary>
        /// This event occurs when state of combobox2 visibility has changed.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void cmbCurve2_EnabledChanged(object sender, EventArgs e)
        {

            int selectedIndex = this.cmbCurve2.SelectedIndex;
            if (selectedIndex < 0 || blnRecursion)
                return;

            //If enabled meaning the visibile properties set to true, else false by default.
            //If visible property is set, call register function else unregister.
            if (this.cmbCurve2.Enabled)
            {
                RegUnregPanelItems(selectedIndex, 2, false);

                //No need to register if multiple selection, as all data are historical data.
                if (!CheckMultipleSelection(2, selectedIndex))
                    objTrendView.RegisterTrendObject(selectedIndex);
            }
            else
            {
                UnRegisterPanelItems(2);

                //No need to unregister if multiple selection, as all data are historical data.
                if (!CheckMultipleSelection(2, selectedIndex))
                    objTrendView.UnregisterTrendObject(selectedIndex);
            }

            //checking of we need to create or abort timer.
            if (!blnCustomTime)
                CheckForTimer();
        }

        /// <summary>
        /// This event occurs when state of combobox3 visibility has changed.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void cmbCurve3_EnabledChanged(object sender, EventArgs e)
        {

            int selectedIndex = this.cmbCurve3.SelectedIndex;
            if (selectedIndex < 0 || blnRecursion)
                return;

            //If enabled meaning the visibile properties set to true, else false by default.
            //If visible property is set, call register function else unregister.
            if (this.cmbCurve3.Enabled)
            {
                RegUnregPanelItems(selectedIndex, 3, false);

                //No need to register if multiple selection, as all data are historical data.
                if (!CheckMultipleSelection(3, selectedIndex))
                    objTrendView.RegisterTrendObject(selectedIndex);
            }
            else
            {
                UnRegisterPanelItems(3);

                //No need to unregister if multiple selection, as all data are historical data.
                if (!CheckMultipleSelection(3, selectedIndex))
                    objTrendView.UnregisterTrendObject(selectedIndex);
            }
            //checking of we need to create or abort timer.
            if (!blnCustomTime)
                CheckForTimer();
        }

        /// <summary>
        /// This event occurs when state of combobox4 visibility has changed.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void cmbCurve4_EnabledChanged(object sender, EventArgs e)
        {

            int selectedIndex = this.cmbCurve4.SelectedIndex;
            if (selectedIndex < 0 || blnRecursion)
                return;

            //If enabled meaning the visibile properties set to true, else false by default.
            //If visible property is set, call register function else unregister.
            if (this.cmbCurve4.Enabled)
            {
                RegUnregPanelItems(selectedIndex, 4, false);

                //No need to register if multiple selection, as all data are historical data.
                if (!CheckMultipleSelection(4, selectedIndex))
                    objTrendView.RegisterTrendObject(selectedIndex);
            }
            else
            {
                UnRegisterPanelItems(4);

                //No need to unregister if multiple selection, as all data are historical data.
                if (!CheckMultipleSelection(4, selectedIndex))
                    objTrendView.UnregisterTrendObject(selectedIndex);
            }

            //checking of we need to create or abort timer.
            if (!blnCustomTime)

                CheckForTimer();
        }

        /// <summary>
        /// This event occurs when state of combobox5 visibility has changed.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void cmbCurve5_EnabledChanged(object sender, EventArgs e)
        {

            int selectedIndex = this.cmbCurve5.SelectedIndex;
            if (selectedIndex < 0 || blnRecursion)
                return;

            //If enabled meaning the visibile properties set to true, else false by default.
            //If visible property is set, call register function else unregister.
            if (this.cmbCurve5.Enabled)
            {
                RegUnregPanelItems(selectedIndex, 5, false);

                //No need to register if multiple selection, as all data are historical data.
                if (!CheckMultipleSelection(5, selectedIndex))
                    objTrendView.RegisterTrendObject(selectedIndex);
            }
            else
            {
                UnRegisterPanelItems(5);

                //No need to unregister if multiple selection, as all data are historical data.
                if (!CheckMultipleSelection(5, selectedIndex))
                    objTrendView.UnregisterTrendObject(selectedIndex);
            }

            //checking of we need to create or abort timer.
            if (!blnCustomTime)
                CheckForTimer();

        }

        /// <summary>
        /// This event is occured when combobox selected index has changed.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void cmbXAxisFormat_SelectedIndexChanged(object sender, EventArgs e)
        {

            /*This event is needed only when user alters the format from the default. The IF condition checks if the chart is in 
              history mode and invokes the appropriate function which is changing the time format. In LIVE mode it is controlled by
              the timer tick event.This explains why this event is not handled.
            */
            if (blnAnalysisMode)
            {
                // In analysis mode the format is rebuilt from dtHistoryStartTime rather than from
                // the live time.
                SetHistoryXaxisTimeFormat(dtHistoryStartTime);
            }
            else if (!blnAnalysisMode)
            {
                // In live mode the call is queued to the UI thread without waiting for it.
                if (this.InvokeRequired)
                    this.BeginInvoke((MethodInvoker)SetXaxisTimeFormat);
                else
                    SetXaxisTimeFormat();
            }

        }

        /// <summary> Tooltip for path button.
        /// 
        /// </summary>
        private void btnPath_MouseHover(object sender, EventArgs e)
        {
            // The tooltip text is reloaded from the resource on every hover. sender must be a
            // Control.
            toolTip1.SetToolTip((Control)sender, this.TextFromResource("DTGTrend_PATH_TOOLTIP"));
        }

        #endregion//EVENTS
        #endregion//METHODS

        /// <summary>
        /// components is disposed only on an explicit Dispose, not from a finalizer. The base call
        /// runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

    }
}
