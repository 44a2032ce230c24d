/*
 * Builds a trend chart from an XML configuration file and keeps the curve selection panel in step
 * with it. LoadXMLandConfigureTrend reads the file at strPath and fills the shared per-curve
 * colors, the count of visible curves, an optional parameter filter, the per-parameter
 * TrendCurveProp array, the timestamp settings and the logging timer interval. InitControls and
 * RegUnRegComboItems then read that state: intConfigCurveCount, arlFileredValues and
 * arrclrCurveColor. They need the load to have run first. SetCurveColor turns the min/max text
 * boxes and color swatches into chart axis ranges and series colors. CheckMultipleSelection tests
 * whether a parameter index is already chosen in another enabled curve combo.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using System.IO;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;
using Syncfusion.Drawing;
using DRAVEVIO.DTM500.Library;

namespace DRAVEVIO.DTM500.Library
{
    public sealed partial class DTGTrend : UserControl, IRegUnregister, IContextHelp
    {

        #region Private Members

        /// <summary>
        /// Component tag passed to every DTGTraceMessage call in this part of the class, so traced
        /// errors can be attributed to the trend control.
        /// </summary>
        private const string COMPONENTNAME = "DTGTrend";
        /// <summary>
        /// Trend
        /// </summary>
        private const string TREND = "Trend";
        /// <summary>
        /// Curves
        /// </summary>
        private const string CURVES = "Curves";
        /// <summary>
        /// Curve
        /// </summary>
        private const string CURVE = "Curve";
        /// <summary>
        /// True
        /// </summary>
        private const string TRUE = "true";
        /// <summary>
        /// Parameters
        /// </summary>
        private const string PARAMETERS = "Parameters";
        /// <summary>
        /// XMLHELPER_COLOR
        /// </summary>
        private const string XMLHELPER_COLOR = "color";
        /// <summary>
        /// XMLHELPER_VISIBLE
        /// </summary>
        private const string XMLHELPER_VISIBLE = "visible";
        /// <summary>
        /// XMLHELPER_FILTER
        /// </summary>
        private const string XMLHELPER_FILTER = "Filter";
        /// <summary>
        /// XMLHELPER_PARAMETER
        /// </summary>
        private const string XMLHELPER_PARAMETER = "Parameter";
        /// <summary>
        /// XMLHELPER_OBJECTNAMEVALUE
        /// </summary>
        private const string XMLHELPER_OBJECTNAMEVALUE = "ObjectNameValue";
        /// <summary>
        /// XMLHELPER_OBJECTCAPTIONID
        /// </summary>
        private const string XMLHELPER_OBJECTCAPTIONID = "ObjectCaptionID";
        /// <summary>
        /// XMLHELPER_OBJECTNAMESTATUS
        /// </summary>
        private const string XMLHELPER_OBJECTNAMESTATUS = "ObjectNameStatus";
        /// <summary>
        /// XMLHELPER_OBJECTNAMEMIN
        /// </summary>
        private const string XMLHELPER_OBJECTNAMEMIN = "ObjectNameMin";
        /// <summary>
        /// XMLHELPER_OBJECTNAMEMAX
        /// </summary>
        private const string XMLHELPER_OBJECTNAMEMAX = "ObjectNameMax";
        /// <summary>
        /// XMLHELPER_OBJECTNAMEUNIT
        /// </summary>
        private const string XMLHELPER_OBJECTNAMEUNIT = "ObjectNameUnit";
        /// <summary>
        /// XMLHELPER_CYCLETIMEVALUE
        /// </summary>
        private const string XMLHELPER_CYCLETIMEVALUE = "CycleTimeValue";
        /// <summary>
        /// XMLHELPER_SHADOW
        /// </summary>
        private const string XMLHELPER_SHADOW = "Shadow";
        /// <summary>
        /// XMLHELPER_PRECISION
        /// </summary>
        private const string XMLHELPER_PRECISION = "Precision";
        /// <summary>
        /// XMLHELPER_ISOUTPUTCURRENT
        /// </summary>
        private const string XMLHELPER_ISOUTPUTCURRENT = "IsOutputCurrent";
        /// <summary>
        /// XMLHELPER_LOGSETTINGS
        /// </summary>
        private const string XMLHELPER_LOGSETTINGS = "LogSettings";
        /// <summary>
        /// XMLHELPER_LOGFILESUBNAME
        /// </summary>
        private const string XMLHELPER_LOGFILESUBNAME = "LogFileSubName";
        /// <summary>
        /// XMLHELPER_LOGINTERVAL
        /// </summary>
        private const string XMLHELPER_LOGINTERVAL = "LogInterval";
        /// <summary>
        /// XMLHELPER_FLUSHINTERVAL
        /// </summary>
        private const string XMLHELPER_FLUSHINTERVAL = "FlushInterval";
        /// <summary>
        /// XMLHELPER_TIMESTAMP
        /// </summary>
        private const string XMLHELPER_TIMESTAMP = "TimeStamp";
        /// <summary>
        /// XMLHELPER_TIMESTAMPOBJECT
        /// </summary>
        private const string XMLHELPER_TIMESTAMPOBJECT = "TimeStampObject";
        /// <summary>
        /// Width of intermediate textbox for DTM 500 display values
        /// </summary>
        private const int TEXT_WIDTH = 80;

        /// <summary>
        /// variable for dialog messenger
        /// </summary>
        internal IDlg objDlg;

        /// <summary>
        /// Trend Vies Object
        /// </summary>
        private DTGTrendView objTrendView;
        /// <summary>
        ///  Variable to count the number of configured curves
        /// </summary>
        private int intConfigCurveCount;
        /// <summary>
        /// XmlDocument variable to hold the configuration file in memory
        /// </summary>
        private XmlDocument xdocTrendConfigXml;
        /// <summary>
        /// Trend Log file sub name
        /// </summary>
        private string strLogFileSubName;
        /// <summary>
        /// Filter objects
        /// </summary>
        internal string strFilterObject;
        /// <summary>
        /// Array list of filered values
        /// </summary>
        private ArrayList arlFileredValues;
        /// <summary>
        /// Custom Time Object
        /// </summary>
        internal bool blnCustomTime;
        /// <summary>
        /// Shadow
        /// </summary>
        internal bool blnShadow;
        /// <summary>
        /// Cycle time
        /// </summary>
        internal short shCycleTime;
        /// <summary>
        /// String Array to hold string of objects seperated by ':'
        /// </summary>
        private string[] strFilterArray;

        // Controls
        /// <summary>
        /// Timer control to get values
        /// </summary>
        private Timer tmrValues;
        /// <summary>
        /// Chart control
        /// </summary>
        private ChartControl chartControl1;
        /// <summary>
        /// Each swatch's BackColor is the color of one curve. InitControls sets it from
        /// arrclrCurveColor, and SetCurveColor copies it into the matching chart series brush.
        /// </summary>
        private PictureBox picCurve1Color;
        private PictureBox picCurve2Color;
        private PictureBox picCurve3Color;
        private GroupBox grpTrendValues;
        /// <summary>
        /// Each curve combo's SelectedIndex is the parameter index for that row. RegUnRegComboItems
        /// registers that index, and CheckMultipleSelection compares it across rows.
        /// </summary>
        private ComboBox cmbCurve1;
        private PictureBox picCurve5Color;
        private PictureBox picCurve4Color;
        /// <summary>
        /// The visibility check boxes decide, row by row, whether RegUnRegComboItems registers the
        /// selected parameter or passes the unregister flag to RegUnregPanelItems.
        /// </summary>
        private CheckBox chkVisibleCurve5;
        private CheckBox chkVisibleCurve4;
        private CheckBox chkVisibleCurve3;
        private CheckBox chkVisibleCurve2;
        private CheckBox chkVisibleCurve1;
        private ComboBox cmbCurve5;
        private ComboBox cmbCurve4;
        private ComboBox cmbCurve3;
        private ComboBox cmbCurve2;
        /// <summary>
        /// The dtgtxtValue boxes show current values. SetWidth gives them a fixed text width.
        /// </summary>
        private DTGLabelTextUnit dtgtxtValue2;
        private DTGLabelTextUnit dtgtxtValue5;
        private DTGLabelTextUnit dtgtxtValue4;
        private DTGLabelTextUnit dtgtxtValue3;
        /// <summary>
        /// The max range boxes are parsed with the current culture in SetCurveColor to set each
        /// curve's axis maximum.
        /// </summary>
        private DTGLabelTextUnit dtgtxtMaxRange5;
        private DTGLabelTextUnit dtgtxtMaxRange4;
        private DTGLabelTextUnit dtgtxtMaxRange3;
        private DTGLabelTextUnit dtgtxtMaxRange2;
        /// <summary>
        /// The min range boxes are parsed with the current culture in SetCurveColor to set each
        /// curve's axis minimum.
        /// </summary>
        private DTGLabelTextUnit dtgtxtMinRange5;
        private DTGLabelTextUnit dtgtxtMinRange4;
        private DTGLabelTextUnit dtgtxtMinRange3;
        private DTGLabelTextUnit dtgtxtMinRange2;
        private DTGLabelTextUnit dtgtxtValue1;
        private DTGLabelTextUnit dtgtxtMaxRange1;
        private DTGLabelTextUnit dtgtxtMinRange1;
        /// <summary>
        /// LoadCustomTimeCombo sets its text from the DTM_TREND_SCALE resource.
        /// </summary>
        private Label lblScale;
        /// <summary>
        /// LoadCustomTimeCombo fills it with seven localized time scales, from one second at index
        /// 0 through to one year at index 6.
        /// </summary>
        private ComboBox cmbXAxisFormat;
        /// <summary>
        /// Intervals to divide y axis 
        /// </summary>
        private int intYAxisIntervals;
        /// <summary>
        /// Array to hold value labels
        /// </summary>
        private string[] arr_m_Value;
        /// <summary>
        /// Array to hold unit labels
        /// </summary>
        private string[] arr_m_Unit;
        /// <summary>
        /// Array to hold device DevMinValue
        /// </summary>
        private string[] arr_m_DevMinValue;
        /// <summary>
        /// Array to hold device DevMaxValue
        /// </summary>
        private string[] arr_m_DevMaxValue;
        /// <summary>
        /// Status
        /// </summary>
        private string[] arr_m_DevStatusValue;
        /// <summary>
        /// Variable holding count of curves.
        /// </summary>
        internal int intCurveCount;
        /// <summary>
        /// Color for Curve
        /// </summary>
        private System.Drawing.Color[] arrclrCurveColor;
        /// <summary>
        /// Trend Log interval
        /// </summary>
        private int intLogInterval;
        /// <summary>
        /// Current culture info
        /// </summary>
        internal System.Globalization.CultureInfo objCurrentCultureInfo;

        /// <summary>
        /// Curve properties
        /// </summary>
        internal TrendCurveProp[] objCurveProp;

        #endregion

        #region Public Members

        /// <summary>
        /// Trend Configuration File Path
        /// </summary>
        internal string strPath;

        /// <summary>
        /// LoadXMLandConfigureTrend sets it from the TimeStampObject node. When several TimeStamp
        /// nodes exist, the last one read wins.
        /// </summary>
        internal string strObjectTime;

        /// <summary>
        /// bool
        /// </summary>
        private bool blnFirstLoad;

        /// <summary>
        /// DebugLog trace
        /// </summary>

        #endregion

        #region Private Methods

        /// <summary>
        /// Register/UnRegister Combox Items
        /// </summary>
        private void RegUnRegComboItems()
        {
            // No curve was marked visible in the configuration, so nothing is registered. The
            // combo indices and the timer check are left untouched.
            if (intConfigCurveCount == 0)
            {
                return;
            }

            // curveIndex starts at -1 but is always overwritten from a combo before use.
            int curveIndex = -1;
            int filteredCurveCount;
            filteredCurveCount = intConfigCurveCount;

            // When a filter produced arlFileredValues, its count replaces the visible-curve count.
            // Example: 3 visible curves but a filter listing 2 parameters processes only rows 1
            // and 2.
            if (arlFileredValues != null)
            {
                filteredCurveCount = arlFileredValues.Count;
            }

            // The filtered list can exist but be empty, for example when no configured parameter
            // matched the filter. Then nothing is processed.
            if (filteredCurveCount <= 0)
            {
                return;
            }

            // Each case handles rows 1 to n in order with the same pattern. A checked row calls
            // RegisterTrendObject and then RegUnregPanelItems with false. An unchecked row calls
            // only RegUnregPanelItems with true. Counts of 5 or more fall through to the default
            // case, which handles all five rows.
            switch (filteredCurveCount)
            {
                // One curve row in use: only cmbCurve1 and chkVisibleCurve1 are consulted.
                case 1:
                    // SelectedIndex is -1 when the combo has no selection. That value is passed on
                    // unchanged to both calls below.
                    curveIndex = cmbCurve1.SelectedIndex;
                    if (chkVisibleCurve1.Checked == true)
                    {
                        // The trend view registration comes before the panel update for the same
                        // row.
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 1, false);
                    }
                    else
                    {
                        // For an unchecked row nothing is registered with the trend view. Only the
                        // panel items for the row are updated, with the flag set to true.
                        RegUnregPanelItems(curveIndex, 1, true);
                    }
                    break;
                // Two rows in use: rows 1 and 2 are handled independently, so one can be
                // registered while the other is not.
                case 2:
                    curveIndex = cmbCurve1.SelectedIndex;
                    if (chkVisibleCurve1.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 1, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 1, true);
                    }


                    curveIndex = cmbCurve2.SelectedIndex;
                    if (chkVisibleCurve2.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 2, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 2, true);
                    }

                    break;
                case 3:
                    curveIndex = cmbCurve1.SelectedIndex;
                    if (chkVisibleCurve1.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 1, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 1, true);
                    }


                    curveIndex = cmbCurve2.SelectedIndex;

                    if (chkVisibleCurve2.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 2, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 2, true);
                    }


                    curveIndex = cmbCurve3.SelectedIndex;

                    if (chkVisibleCurve3.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 3, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 3, true);
                    }


                    break;

                case 4:
                    curveIndex = cmbCurve1.SelectedIndex;

                    if (chkVisibleCurve1.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 1, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 1, true);
                    }


                    curveIndex = cmbCurve2.SelectedIndex;

                    if (chkVisibleCurve2.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 2, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 2, true);
                    }


                    curveIndex = cmbCurve3.SelectedIndex;

                    if (chkVisibleCurve3.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 3, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 3, true);
                    }


                    curveIndex = cmbCurve4.SelectedIndex;

                    if (chkVisibleCurve4.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 4, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 4, true);
                    }
                    break;

                // Five or more rows: every one of the five combo/check box pairs is processed.
                // Larger filtered counts are capped at five rows here.
                default:
                    curveIndex = cmbCurve1.SelectedIndex;
                    if (chkVisibleCurve1.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 1, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 1, true);
                    }

                    curveIndex = cmbCurve2.SelectedIndex;
                    if (chkVisibleCurve2.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 2, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 2, true);
                    }

                    curveIndex = cmbCurve3.SelectedIndex;
                    if (chkVisibleCurve3.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 3, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 3, true);
                    }

                    curveIndex = cmbCurve4.SelectedIndex;
                    if (chkVisibleCurve4.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 4, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 4, true);
                    }

                    curveIndex = cmbCurve5.SelectedIndex;
                    if (chkVisibleCurve5.Checked == true)
                    {
                        objTrendView.RegisterTrendObject(curveIndex);
                        RegUnregPanelItems(curveIndex, 5, false);
                    }
                    else
                    {
                        RegUnregPanelItems(curveIndex, 5, true);
                    }

                    break;
            }

            // Runs only after every row has been handled, so it sees the final registration state.
            InitializeComboIndex();

            // The timer check is skipped when a custom time object is in use.
            if (blnCustomTime == false)
            {
                CheckForTimer();
            }

        }

        /// <summary>
        /// Updates chartControl primary Axis min max and intervals.
        /// </summary>
        /// <param name="checkBoxNumber">CheckBox number</param>
        private void UpdateAxesFromEvent(int checkBoxNumber)
        {
            // Replays the click handler of the given row's visibility check box with a throwaway
            // sender and empty EventArgs, so the handler's axis update runs without a real click.
            // Values other than 2 to 5, including row 1, do nothing.
            switch (checkBoxNumber)
            {
                case 2:
                    chkVisibleCurve2_Click(new object(), new EventArgs());
                    break;
                case 3:
                    chkVisibleCurve3_Click(new object(), new EventArgs());
                    break;
                case 4:
                    chkVisibleCurve4_Click(new object(), new EventArgs());
                    break;
                case 5:
                    chkVisibleCurve5_Click(new object(), new EventArgs());
                    break;
            }
        }

        /// <summary>
        ///  Checks the Multiple selection.
        /// </summary>
        /// <param name="selectedComboNumber">Slected combobox Number.</param>
        /// <param name="checkIndex">The Index of combo to be checked.</param>
        /// <returns>true if found else false.</returns>
        private bool CheckMultipleSelection(int selectedComboNumber, int checkIndex)
        {
            // A negative index means no selection, which never counts as a duplicate.
            if (checkIndex <= -1)
            {
                return false;
            }

            // Starts as false, so a duplicate is reported only when a matching enabled combo is
            // found.
            bool blnFound = false;
            int intCurveOneSelected;
            // A disabled combo reports -1 instead of its SelectedIndex. Because checkIndex is at
            // least 0 here, disabled rows can never match.
            if (cmbCurve1.Enabled)
            {
                intCurveOneSelected = cmbCurve1.SelectedIndex;
            }
            else
            {
                intCurveOneSelected = -1;
            }

            int intCurveTwoSelected;
            if (cmbCurve2.Enabled)
            {
                intCurveTwoSelected = cmbCurve2.SelectedIndex;
            }
            else
            {
                intCurveTwoSelected = -1;
            }

            int intCurveThreeSelected;
            if (cmbCurve3.Enabled)
            {
                intCurveThreeSelected = cmbCurve3.SelectedIndex;
            }
            else
            {
                intCurveThreeSelected = -1;
            }

            int intCurveFourSelected;
            if (cmbCurve4.Enabled)
            {
                intCurveFourSelected = cmbCurve4.SelectedIndex;
            }
            else
            {
                intCurveFourSelected = -1;
            }

            int intCurveFiveSelected;
            if (cmbCurve5.Enabled)
            {
                intCurveFiveSelected = cmbCurve5.SelectedIndex;
            }
            else
            {
                intCurveFiveSelected = -1;
            }

            // Compares checkIndex against the other four rows only, never against the row itself.
            // Example: selectedComboNumber 2, checkIndex 3, cmbCurve4 enabled with SelectedIndex 3
            // gives true. If only cmbCurve2 holds 3, the result is false.
            switch (selectedComboNumber)
            {
                // Row 1 is checked against rows 2 to 5.
                case 1:
                    if (checkIndex == intCurveTwoSelected || checkIndex == intCurveThreeSelected ||
                        checkIndex == intCurveFourSelected || checkIndex == intCurveFiveSelected)
                    {
                        blnFound = true;
                    }
                    break;

                case 2:
                    if (checkIndex == intCurveOneSelected || checkIndex == intCurveThreeSelected ||
                        checkIndex == intCurveFourSelected || checkIndex == intCurveFiveSelected)
                    {
                        blnFound = true;
                    }
                    break;
                case 3:
                    if (checkIndex == intCurveOneSelected || checkIndex == intCurveTwoSelected ||
                        checkIndex == intCurveFourSelected || checkIndex == intCurveFiveSelected)
                    {
                        blnFound = true;

                    }
                    break;
                case 4:
                    if (checkIndex == intCurveOneSelected || checkIndex == intCurveTwoSelected ||
                        checkIndex == intCurveThreeSelected || checkIndex == intCurveFiveSelected)
                    {
                        blnFound = true;
                    }
                    break;

                case 5:
                    if (checkIndex == intCurveOneSelected || checkIndex == intCurveTwoSelected ||
                        checkIndex == intCurveThreeSelected || checkIndex == intCurveFourSelected)
                    {
                        blnFound = true;
                    }
                    break;

                // A combo number outside 1 to 5 never reports a duplicate.
                default:
                    blnFound = false;
                    break;
            }

            return blnFound;
        }

        /// <summary>
        /// Sets the curve color
        /// </summary>
        private void SetCurveColor()
        {
            // intCounter counts curve rows already applied. Row k+1 is applied only while k is
            // less than intConfigCurveCount, so with 3 visible curves Series[3] and Series[4] are
            // left untouched.
            int intCounter = 0;
            if (intConfigCurveCount > 0)
            {
                try
                {
                    // Curve1
                    double dblMinRange;
                    // If parsing fails, TryParse sets the out value to 0 and returns false. The
                    // result is ignored, so an unreadable box acts as 0, and the value then goes
                    // through CheckNAN before use.
                    double.TryParse(dtgtxtMinRange1.Text, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange);
                    CheckNAN(ref dblMinRange);
                    // Curve 1 sets the chart's primary Y axis. Curves 2 to 5 set the YAxis of
                    // their own series instead.
                    chartControl1.PrimaryYAxis.Range.Min = dblMinRange;
                    double dblMaxRange;
                    double.TryParse(dtgtxtMaxRange1.Text, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange);
                    CheckNAN(ref dblMaxRange);
                    chartControl1.PrimaryYAxis.Range.Max = dblMaxRange;
                    // The range is split into intYAxisIntervals equal steps. Example: min 0, max
                    // 100 and 5 intervals give an interval of 20. Equal min and max give 0.
                    chartControl1.PrimaryYAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;
                    // Uses the swatch color as both pattern colors with PatternStyle.None, which
                    // gives a solid fill in the user's chosen curve color.
                    chartControl1.Series[0].Style.Interior = new Syncfusion.Drawing.BrushInfo(PatternStyle.None, picCurve1Color.BackColor, picCurve1Color.BackColor);
                    // Advancing the counter here means the next block tests whether a second
                    // visible curve exists.
                    intCounter++;

                    // Curve2
                    if (intCounter < intConfigCurveCount)
                    {
                        // dblMinRange and dblMaxRange are reused, so each row overwrites the
                        // previous row's parsed values.
                        double.TryParse(dtgtxtMinRange2.Text, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange);
                        CheckNAN(ref dblMinRange);
                        // Index 1 is assumed to exist in chartControl1.Series whenever two or more
                        // curves are configured visible.
                        chartControl1.Series[1].YAxis.Range.Min = dblMinRange;
                        double.TryParse(dtgtxtMaxRange2.Text, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange);
                        CheckNAN(ref dblMaxRange);
                        chartControl1.Series[1].YAxis.Range.Max = dblMaxRange;
                        chartControl1.Series[1].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;
                        chartControl1.Series[1].Style.Interior = new Syncfusion.Drawing.BrushInfo(PatternStyle.None, picCurve2Color.BackColor, picCurve2Color.BackColor);
                    }
                    // The counter advances whether or not the row was applied, so it keeps
                    // matching the row number.
                    intCounter++;

                    // Curve3
                    if (intCounter < intConfigCurveCount)
                    {
                        // Third row, applied only when at least three curves are visible.
                        double.TryParse(dtgtxtMinRange3.Text, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange);
                        CheckNAN(ref dblMinRange);
                        chartControl1.Series[2].YAxis.Range.Min = dblMinRange;
                        double.TryParse(dtgtxtMaxRange3.Text, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange);
                        CheckNAN(ref dblMaxRange);
                        chartControl1.Series[2].YAxis.Range.Max = dblMaxRange;
                        chartControl1.Series[2].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;

                        chartControl1.Series[2].Style.Interior = new Syncfusion.Drawing.BrushInfo(PatternStyle.None, picCurve3Color.BackColor, picCurve3Color.BackColor);
                    }
                    // Keeps intCounter equal to the number of rows considered so far.
                    intCounter++;


                    // Curve4
                    if (intCounter < intConfigCurveCount)
                    {
                        // Fourth row, applied only when at least four curves are visible.
                        double.TryParse(dtgtxtMinRange4.Text, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange);
                        CheckNAN(ref dblMinRange);
                        chartControl1.Series[3].YAxis.Range.Min = dblMinRange;
                        double.TryParse(dtgtxtMaxRange4.Text, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange);
                        CheckNAN(ref dblMaxRange);
                        chartControl1.Series[3].YAxis.Range.Max = dblMaxRange;
                        chartControl1.Series[3].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;

                        chartControl1.Series[3].Style.Interior = new Syncfusion.Drawing.BrushInfo(PatternStyle.None, picCurve4Color.BackColor, picCurve4Color.BackColor);
                    }
                    // After this, intCounter is 4, so the fifth row needs intConfigCurveCount of 5
                    // or more.
                    intCounter++;

                    // Curve5
                    if (intCounter < intConfigCurveCount)
                    {
                        // Fifth row. Its ranges go to Series[4]'s own Y axis.
                        double.TryParse(dtgtxtMinRange5.Text, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMinRange);
                        CheckNAN(ref dblMinRange);
                        chartControl1.Series[4].YAxis.Range.Min = dblMinRange;
                        double.TryParse(dtgtxtMaxRange5.Text, System.Globalization.NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out dblMaxRange);
                        CheckNAN(ref dblMaxRange);
                        chartControl1.Series[4].YAxis.Range.Max = dblMaxRange;
                        chartControl1.Series[4].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;
                        chartControl1.Series[4].Style.Interior = new Syncfusion.Drawing.BrushInfo(PatternStyle.None, picCurve5Color.BackColor, picCurve5Color.BackColor);
                    }
                    // The chart is redrawn once, after all applied rows are updated.
                    chartControl1.Refresh();
                }
                catch (InvalidCastException IcEx)
                {
                    // Only InvalidCastException and ArgumentException are caught and traced. Any
                    // other exception leaves this method, and axes already set keep their new
                    // values.
                    objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, (IcEx.Message + IcEx.StackTrace));
                }
                catch (ArgumentException ArgEx)
                {
                    // Argument errors from the chart, for example on a range value it rejects, are
                    // traced under the component name.
                    objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, (ArgEx.Message + ArgEx.StackTrace));
                }
            }
        }

        /// <summary>
        /// Sets widths for text (dtgIntermediateTextbox) 
        /// </summary>
        private void SetWidth()
        {
            // The box ends after its unit (as DTGAnalog sizes its value box), not at the designer's width.
            foreach (DTGLabelTextUnit dtgtxtValue in new DTGLabelTextUnit[] { dtgtxtValue1, dtgtxtValue2, dtgtxtValue3, dtgtxtValue4, dtgtxtValue5 })
            {
                // The space constraint is switched on for each box before its text width is set.
                dtgtxtValue.UseSpaceConstraint(true);
            }
            // All five value boxes get the same TEXT_WIDTH of 80, so their values line up across
            // rows.
            dtgtxtValue1.TextWidth = TEXT_WIDTH;
            dtgtxtValue2.TextWidth = TEXT_WIDTH;
            dtgtxtValue3.TextWidth = TEXT_WIDTH;
            dtgtxtValue4.TextWidth = TEXT_WIDTH;
            dtgtxtValue5.TextWidth = TEXT_WIDTH;
        }

        /// <summary>
        /// Loads the XML configuration file and configures the trend view.
        /// </summary>
        private void LoadXMLandConfigureTrend()
        {
            // Reset before loading so repeated loads count visible curves afresh instead of adding
            // to the previous total.
            intConfigCurveCount = 0;

            // Only NullReferenceException and XmlException are caught below. Other failures, such
            // as a FormatException from a numeric conversion, leave the method.
            try
            {
                // A missing file shows an error dialog and returns early. The previous document,
                // curve properties and filter stay as they were, and intConfigCurveCount stays 0.
                if (File.Exists(strPath))
                {
                    // A new XmlDocument is created on each load, so nothing from a previously
                    // loaded file carries over in the document.
                    xdocTrendConfigXml = new XmlDocument();
                    // With a null XmlResolver, external resources referenced by the file, such as
                    // external DTDs or entities, are not fetched during Load.
                    xdocTrendConfigXml.XmlResolver = null;
                    // Malformed XML throws XmlException here, which the handler at the end traces.
                    xdocTrendConfigXml.Load(strPath);
                }
                else
                {
                    // Reports the full path in the message so the user can see which file was
                    // expected.
                    objDlg.DTGErrorMsg(this.Name, SeverityLevel.Error, "Trend Configuration file not found from the following path: \n" + strPath);
                    return;
                }

                // Get the Curve Nodes
                XmlNode[] xndTrendNode = XMLTrendHelper.GetSpecificNode(xdocTrendConfigXml, TREND, CURVES);

                // strColor and strVisible are reused for every Curve element, and strVisible again
                // for the Shadow value of each parameter.
                string strColor; // Color
                string strVisible; // Visibility
                // Each Curves node restarts intNodeIndex at 0. A second Curves node would
                // overwrite the colors from index 0, while intConfigCurveCount keeps adding across
                // both.
                foreach (XmlNode xndCurvesNode in xndTrendNode)
                {
                    // Only the Curve child elements are used, in document order. Their position
                    // gives the color slot.
                    XmlNode[] arrxndChildNodes = XMLTrendHelper.GetChildNodes(xndCurvesNode.ChildNodes, CURVE);
                    // intNodeIndex is the color slot for the current Curve element.
                    int intNodeIndex = 0;
                    foreach (XmlNode xndCurveNode in arrxndChildNodes)
                    {
                        // Caps the number of Curve elements read at intCurveCount. Extra Curve
                        // elements are ignored, so their colors and visibility are never used.
                        if (intNodeIndex >= intCurveCount)
                        {
                            break;
                        }

                        strColor = string.Empty;
                        // The cast assumes every matched Curve child is an element node.
                        XmlElement xelCurveNode = (XmlElement)xndCurveNode;
                        // The color attribute is read by name, for example color="Red".
                        strColor = XMLTrendHelper.GetAttributeValue(xelCurveNode, XMLHELPER_COLOR);
                        // Color.FromName resolves known color names. An unknown name gives a color
                        // whose ARGB components are all zero.
                        arrclrCurveColor[intNodeIndex] = System.Drawing.Color.FromName(strColor.Trim());

                        strVisible = "";
                        // The visible attribute only adds to the count. It does not record which
                        // positions are visible.
                        strVisible = XMLTrendHelper.GetAttributeValue(xelCurveNode, XMLHELPER_VISIBLE);
                        // Trimmed and compared case-insensitively, so " TRUE " counts. Any other
                        // text, including "1", does not. Example: visible on the first and third
                        // Curve gives a count of 2.
                        if (strVisible.Trim().
                            Equals(TRUE, System.StringComparison.
                            InvariantCultureIgnoreCase) == true)
                        {
                            // intConfigCurveCount is the number of visible Curve elements.
                            // InitControls and SetCurveColor treat it as the number of leading
                            // curve rows in use.
                            intConfigCurveCount++;
                        }

                        // Advances the color slot whether or not the curve is visible.
                        intNodeIndex++;
                    }
                }

                // Only the first Filter node's inner text is used. A missing node means no filter.
                XmlNode[] arrxndFilterNode = XMLTrendHelper.GetSpecificNode(xdocTrendConfigXml, TREND, XMLHELPER_FILTER);
                // Absent Filter node: strFilterObject becomes null, which disables filtering
                // below.
                if (arrxndFilterNode == null)
                {
                    strFilterObject = null;
                }
                else
                {
                    // Takes the first Filter node's inner text as the filter object. Only its
                    // presence decides whether a filter is requested from the trend view.
                    strFilterObject = arrxndFilterNode[0].InnerText;
                }

                // Becomes true only when the trend view returns a non-empty filter after NUL
                // characters are removed.
                bool blnValidFilter = false;
                // Later holds the semicolon-wrapped filter list that curve ids are matched
                // against.
                string strTempFilterArray = null;
                // The Filter node's text only triggers the request. The actual filter list comes
                // from the trend view after RegisterFilter.
                if (string.IsNullOrEmpty(strFilterObject) == false)
                {
                    // RegisterFilter is called before GetFilter, which then returns the filter
                    // text.
                    objTrendView.RegisterFilter();
                    // The returned text is treated as a semicolon-separated list of curve ids.
                    strTempFilterArray = objTrendView.GetFilter();

                    // Remove \0
                    strTempFilterArray = strTempFilterArray.Replace("\0", "");
                    // A filter made only of NUL characters becomes empty here and is treated as no
                    // filter.
                    if (string.IsNullOrEmpty(strTempFilterArray) == false)
                    {
                        // From here on, parameters are accepted only if their curve id appears in
                        // the list.
                        blnValidFilter = true;
                        // Wrapping in ';' lets every id be matched as ";id;". Example: "3;7"
                        // becomes ";3;7;", so id 3 matches and id 37 does not.
                        strTempFilterArray = ";" + strTempFilterArray + ";";
                    }
                }

                // Parameter definitions come from the Parameters node. The array is indexed at [0]
                // below, so a missing node ends the load through the NullReferenceException
                // handler.
                XmlNode[] arrxndCurveParam = XMLTrendHelper.GetSpecificNode(xdocTrendConfigXml, TREND, PARAMETERS);

                // intNumberOfParameters sizes every per-parameter array created below.
                int intNumberOfParameters;
                // The array size comes from the filter when one is active, otherwise from the
                // configuration.
                if (blnValidFilter)
                {
                    // Splitting ";3;7;" gives ["", "3", "7", ""]. The empty first and last entries
                    // are why 2 is subtracted, leaving 2 parameters.
                    strFilterArray = strTempFilterArray.Split(';');
                    // Each filter id occupies one slot in the per-parameter arrays.
                    intNumberOfParameters = (strFilterArray.Length - 2);
                    // arlFileredValues is created only on this branch. It is not reset on the
                    // other branch in this method.
                    arlFileredValues = new ArrayList(intNumberOfParameters);
                }
                else
                {
                    // Without a filter, every child node of the first Parameters node counts,
                    // including non-Parameter nodes such as XML comments.
                    intNumberOfParameters = arrxndCurveParam[0].ChildNodes.Count;
                }

                // Initialize the array
                objCurveProp = new TrendCurveProp[intNumberOfParameters];

                // All per-parameter arrays share one length, so an index from intParaCount
                // addresses the same parameter in each.
                arr_m_Value = new string[intNumberOfParameters];
                arr_m_Unit = new string[intNumberOfParameters];
                arr_m_DevMinValue = new string[intNumberOfParameters];
                arr_m_DevMaxValue = new string[intNumberOfParameters];
                arr_m_DevStatusValue = new string[intNumberOfParameters];
                // m_CustomTimeValues is sized here but, unlike the arrays below, not filled with
                // empty strings.
                m_CustomTimeValues = new string[intNumberOfParameters];
                // The trend view gets one slot per parameter for its object item lists.
                objTrendView.arlObjectItemCollection = new ArrayList[intNumberOfParameters];

                // arrxndParameters holds the Parameter elements of one Parameters node at a time.
                XmlNode[] arrxndParameters;

                // Fills every slot so later code sees a TrendCurveProp and empty strings rather
                // than nulls.
                for (int intParaCount = objCurveProp.GetLowerBound(0); intParaCount <= objCurveProp.GetUpperBound(0); intParaCount++)
                {
                    // A fresh TrendCurveProp per slot means slots with no matching Parameter keep
                    // default values.
                    objCurveProp[intParaCount] = new TrendCurveProp();
                    // The value, unit, min, max and status strings start empty until values are
                    // read for the parameter.
                    arr_m_Value[intParaCount] = "";
                    arr_m_Unit[intParaCount] = "";
                    arr_m_DevMinValue[intParaCount] = "";
                    arr_m_DevMaxValue[intParaCount] = "";
                    arr_m_DevStatusValue[intParaCount] = "";
                }

                // intParaCount restarts at 0 for each Parameters node, so a second Parameters node
                // would overwrite the first node's slots.
                foreach (XmlNode xndCurveParams in arrxndCurveParam)
                {
                    // Only Parameter child elements are walked here, unlike the child-node count
                    // used for sizing.
                    arrxndParameters = XMLTrendHelper.GetChildNodes(xndCurveParams.ChildNodes, XMLHELPER_PARAMETER);

                    // intParaCount is the next free slot in objCurveProp.
                    int intParaCount = 0;
                    // intStrFilterCounter is the position in strFilterArray. It starts on the
                    // empty leading entry.
                    int intStrFilterCounter = 0;
                    // Each Parameter element is either skipped with continue or copied into the
                    // next slot.
                    foreach (XmlNode xndCurveParams_param in arrxndParameters)
                    {
                        // Filtered path. Trace with ["", "3", "7", ""]: the first parameter sees
                        // the empty entry and moves to 1. A parameter whose id is not listed is
                        // skipped without advancing. A matched one stores "3" and moves to 2.
                        if (blnValidFilter == true)
                        {
                            // Array access past the end or on a null array is caught, and the
                            // parameter is skipped.
                            try
                            {
                                // Steps over the empty entries produced by the leading and
                                // trailing ';'.
                                if (string.IsNullOrEmpty(strFilterArray[intStrFilterCounter]))
                                {
                                    // Once the trailing empty entry is passed, the counter equals
                                    // the array length and all later parameters are skipped.
                                    intStrFilterCounter++;
                                }
                            }
                            catch (IndexOutOfRangeException)
                            {
                                // Reached once the counter has run past the end of strFilterArray.
                                // The remaining parameters are skipped.
                                continue;
                            }
                            catch (NullReferenceException)
                            {
                                continue;
                            }

                            // All filter entries are used up, so no more parameters are accepted.
                            if (intStrFilterCounter == strFilterArray.Length)
                            {
                                continue;
                            }

                            // The curve id is formatted with the current culture and searched for
                            // as ";id;" in the wrapped filter text.
                            if (strTempFilterArray.Contains(";" + XMLTrendHelper.GetCurveId(xndCurveParams_param, objCurrentCultureInfo).ToString(objCurrentCultureInfo) + ";") == false)
                            {
                                continue;
                            }
                        }

                        // Non-null only when a filter was built, so unfiltered loads do not add
                        // entries here.
                        if (arlFileredValues != null)
                        {
                            // Stores the filter entry at the current position, not the curve id
                            // just matched, so the list holds the filter ids in filter order. A
                            // non-numeric entry throws FormatException, which is not caught here.
                            arlFileredValues.Add(Convert.ToInt16(strFilterArray[intStrFilterCounter], objCurrentCultureInfo));
                        }

                        // Node
                        XmlNode xndNode;
                        // ObjectNameValue is the only field set conditionally. It keeps its
                        // default when the node is missing.
                        xndNode = XMLTrendHelper.GetSpecificNode(xndCurveParams_param, XMLHELPER_OBJECTNAMEVALUE);
                        if (xndNode != null)
                        {
                            // GetNodeValue reads the text of the ObjectNameValue node into the
                            // slot.
                            objCurveProp[intParaCount].ObjectNameValue = XMLTrendHelper.GetNodeValue(xndNode);
                        }
                        // The caption id, status, min, max, unit and cycle time nodes are read the
                        // same way, by name, into the current slot.
                        xndNode = XMLTrendHelper.GetSpecificNode(xndCurveParams_param, XMLHELPER_OBJECTCAPTIONID);
                        objCurveProp[intParaCount].ObjectCaptionId = XMLTrendHelper.GetNodeValue(xndNode);

                        xndNode = XMLTrendHelper.GetSpecificNode(xndCurveParams_param, XMLHELPER_OBJECTNAMESTATUS);
                        objCurveProp[intParaCount].ObjectNameStatus = XMLTrendHelper.GetNodeValue(xndNode);
                        xndNode = XMLTrendHelper.GetSpecificNode(xndCurveParams_param, XMLHELPER_OBJECTNAMEMIN);
                        objCurveProp[intParaCount].ObjectNameMin = XMLTrendHelper.GetNodeValue(xndNode);
                        xndNode = XMLTrendHelper.GetSpecificNode(xndCurveParams_param, XMLHELPER_OBJECTNAMEMAX);
                        objCurveProp[intParaCount].ObjectNameMax = XMLTrendHelper.GetNodeValue(xndNode);
                        xndNode = XMLTrendHelper.GetSpecificNode(xndCurveParams_param, XMLHELPER_OBJECTNAMEUNIT);
                        objCurveProp[intParaCount].ObjectNameUnit = XMLTrendHelper.GetNodeValue(xndNode);
                        xndNode = XMLTrendHelper.GetSpecificNode(xndCurveParams_param, XMLHELPER_CYCLETIMEVALUE);
                        objCurveProp[intParaCount].CycleTimeValue = XMLTrendHelper.GetNodeValue(xndNode);
                        xndNode = XMLTrendHelper.GetSpecificNode(xndCurveParams_param, XMLHELPER_SHADOW);
                        // strVisible is reused to hold the trimmed Shadow text.
                        strVisible = XMLTrendHelper.GetNodeValue(xndNode).Trim();

                        // Only "true" in any letter case sets Shadow. Every other value, including
                        // "1", leaves it false.
                        if (strVisible.Equals(TRUE, StringComparison.InvariantCultureIgnoreCase))
                        {
                            objCurveProp[intParaCount].Shadow = true;
                        }
                        else
                        {
                            objCurveProp[intParaCount].Shadow = false;
                        }

                        // IsOutputCurrent defaults to false when the node is missing.
                        xndNode = XMLTrendHelper.GetSpecificNode(xndCurveParams_param, XMLHELPER_ISOUTPUTCURRENT);
                        if (xndNode != null)
                        {
                            try
                            {
                                // Parsed as an integer first: "0" gives false and any non-zero
                                // number, such as "1" or "2", gives true. Text like "true" throws
                                // FormatException and falls back to false.
                                objCurveProp[intParaCount].IsOutputCurrent = Convert.ToBoolean(Convert.ToInt32(XMLTrendHelper.GetNodeValue(xndNode), objCurrentCultureInfo));
                            }
                            catch (FormatException)
                            {
                                // An unparsable value is treated as false instead of stopping the
                                // load.
                                objCurveProp[intParaCount].IsOutputCurrent = false;
                            }
                        }
                        else
                        {
                            // A missing node means false.
                            objCurveProp[intParaCount].IsOutputCurrent = false;
                        }

                        // Precision defaults to 0 when the node is missing.
                        xndNode = XMLTrendHelper.GetSpecificNode(xndCurveParams_param, XMLHELPER_PRECISION);
                        if (xndNode != null)
                        {
                            // A non-integer Precision value throws FormatException, which this
                            // method does not catch.
                            objCurveProp[intParaCount].Precision = Convert.ToInt32(XMLTrendHelper.GetNodeValue(xndNode), objCurrentCultureInfo);
                        }
                        else
                        {
                            // 0 is the precision used when none is configured.
                            objCurveProp[intParaCount].Precision = 0;
                        }

                        // Both counters advance only for accepted parameters, so slots are filled
                        // contiguously from 0.
                        intParaCount++;
                        intStrFilterCounter++;
                    }
                }
                // TimeStamp settings are optional. Without them, strObjectTime, blnShadow and
                // shCycleTime keep their earlier values.
                XmlNode[] arrxndTSNode = XMLTrendHelper.GetSpecificNode(xdocTrendConfigXml, TREND, XMLHELPER_TIMESTAMP);

                // A null result means no TimeStamp section, so no custom time object is
                // registered.
                if (arrxndTSNode != null)
                {
                    // Each TimeStamp node overwrites the previous one's settings and registers the
                    // custom time object again.
                    foreach (XmlNode xndTSNode in arrxndTSNode)
                    {
                        // Node
                        XmlNode xndTSNodeObject;
                        // The TimeStampObject node names the time object stored in strObjectTime.
                        xndTSNodeObject = XMLTrendHelper.GetSpecificNode(xndTSNode, XMLHELPER_TIMESTAMPOBJECT);
                        // Overwrites strObjectTime, so only the last TimeStamp node's object name
                        // remains.
                        strObjectTime = XMLTrendHelper.GetNodeValue(xndTSNodeObject);

                        // The Shadow node here is the timestamp's own, read separately from the
                        // per-parameter Shadow values.
                        xndTSNodeObject = XMLTrendHelper.GetSpecificNode(xndTSNode, XMLHELPER_SHADOW);
                        // Convert.ToBoolean on a string accepts "true" or "false" in any case.
                        // Other text, including "1", throws FormatException, which is not caught
                        // here.
                        blnShadow = Convert.ToBoolean(XMLTrendHelper.GetNodeValue(xndTSNodeObject),
                            objCurrentCultureInfo);
                        // The cycle time is read only when shadowing is on. Otherwise shCycleTime
                        // keeps its previous value.
                        if (blnShadow == true)
                        {
                            // The cycle time comes from the TimeStamp node's CycleTimeValue
                            // element.
                            xndTSNodeObject = XMLTrendHelper.GetSpecificNode(xndTSNode, XMLHELPER_CYCLETIMEVALUE);
                            // Must fit in a 16-bit signed integer, -32768 to 32767.
                            shCycleTime = Convert.ToInt16(XMLTrendHelper.GetNodeValue(xndTSNodeObject), objCurrentCultureInfo);
                        }
                        // Called once per TimeStamp node, after that node's settings are stored.
                        objTrendView.RegisterCustomTimeObject();
                    }
                }

                // LogSettings is optional. When it is missing, the method returns and the timer
                // interval is left as it was.
                XmlNode[] arrxndLogSettings = XMLTrendHelper.GetSpecificNode(xdocTrendConfigXml, TREND, XMLHELPER_LOGSETTINGS);
                // Returning here skips only the log settings. Everything read above is kept.
                if (arrxndLogSettings == null)
                {
                    // Leaves tmrValues.Interval and strLogFileSubName unchanged.
                    return;
                }

                // Each LogSettings node overwrites the previous one, so the last one decides the
                // interval.
                foreach (XmlNode xndLogSettings in arrxndLogSettings)
                {
                    XmlNode xndLogSettings_param;
                    // The LogFileSubName node text is stored in strLogFileSubName.
                    xndLogSettings_param = XMLTrendHelper.GetSpecificNode(xndLogSettings, XMLHELPER_LOGFILESUBNAME);
                    strLogFileSubName = XMLTrendHelper.GetNodeValue(xndLogSettings_param);
                    xndLogSettings_param = XMLTrendHelper.GetSpecificNode(xndLogSettings, XMLHELPER_LOGINTERVAL);
                    string strLogInterval;
                    strLogInterval = XMLTrendHelper.GetNodeValue(xndLogSettings_param);
                    // LogInterval is in seconds and must fit an Int16.
                    intLogInterval = Convert.ToInt16(strLogInterval, objCurrentCultureInfo);
                    // Seconds to milliseconds: "5" gives 5000. A WinForms Timer rejects intervals
                    // below 1, so 0 or a negative value throws ArgumentOutOfRangeException, which
                    // is not caught here.
                    tmrValues.Interval = intLogInterval * 1000;

                    // The FlushInterval node is read into strLogInterval after the timer has been
                    // set.
                    xndLogSettings_param = XMLTrendHelper.GetSpecificNode(xndLogSettings, XMLHELPER_FLUSHINTERVAL);
                    strLogInterval = XMLTrendHelper.GetNodeValue(xndLogSettings_param);
                }
            }
            catch (NullReferenceException NreEx)
            {
                // Covers missing required nodes, such as an absent Parameters section. Fields set
                // before the failure keep their new values.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, (NreEx.Message + NreEx.StackTrace));
            }
            catch (XmlException XmlEx)
            {
                // Covers XML that cannot be parsed when the file is loaded.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, (XmlEx.Message + XmlEx.StackTrace));
            }
        }

        /// <summary>
        /// Custom Time Combo
        /// </summary>
        private void LoadCustomTimeCombo()
        {
            // Clearing and re-adding avoids duplicate entries when called repeatedly. The order of
            // the seven entries fixes the meaning of each index.
            cmbXAxisFormat.Items.Clear();

            // Each entry's text comes from TextFromResource, so the labels follow the resource
            // strings.
            cmbXAxisFormat.Items.Add(TextFromResource("DTM_TREND_SECOND"));
            cmbXAxisFormat.Items.Add(TextFromResource("DTM_TREND_SECONDS_15"));
            cmbXAxisFormat.Items.Add(TextFromResource("DTM_TREND_MINUTE"));
            cmbXAxisFormat.Items.Add(TextFromResource("DTM_TREND_HOUR"));
            cmbXAxisFormat.Items.Add(TextFromResource("DTM_TREND_DAY"));
            cmbXAxisFormat.Items.Add(TextFromResource("DTM_TREND_MONTH"));
            cmbXAxisFormat.Items.Add(TextFromResource("DTM_TREND_YEAR"));

            // A default selection of the first entry is applied only on the first call, and the
            // flag is cleared so later calls do not force it again.
            if (blnFirstLoad == true)
            {
                // Index 0 is the one-second scale added first above.
                cmbXAxisFormat.SelectedIndex = 0;
                blnFirstLoad = false;
            }

            // The scale label is refreshed from resources on every call.
            lblScale.Text = TextFromResource("DTM_TREND_SCALE");
        }

        /// <summary>
        /// Initialize controls
        /// </summary>
        private void InitControls()
        {
            // All five combos are emptied. Only rows 2 to 5 are disabled below, and cmbCurve1
            // keeps its enabled state.
            cmbCurve1.Items.Clear();
            cmbCurve2.Items.Clear();
            cmbCurve3.Items.Clear();
            cmbCurve4.Items.Clear();
            cmbCurve5.Items.Clear();

            // Disabled rows report -1 in CheckMultipleSelection, so they never count as
            // duplicates.
            cmbCurve2.Enabled = false;
            cmbCurve3.Enabled = false;
            cmbCurve4.Enabled = false;
            cmbCurve5.Enabled = false;

            // Reads the first five entries of arrclrCurveColor, so the array needs at least five
            // elements even when fewer curves are configured.
            picCurve1Color.BackColor = arrclrCurveColor[0];
            picCurve2Color.BackColor = arrclrCurveColor[1];
            picCurve3Color.BackColor = arrclrCurveColor[2];
            picCurve4Color.BackColor = arrclrCurveColor[3];
            picCurve5Color.BackColor = arrclrCurveColor[4];

            // The first row starts checked only when at least one curve is visible.
            chkVisibleCurve1.Checked = (intConfigCurveCount >= 1);
            // Group height scales with the visible-curve count. With 0 curves it is 0 × 21 + 22 =
            // 22 and the method returns early. With 3 curves it is 3 × 26 + 68 = 146.
            if (intConfigCurveCount == 0)
            {
                // With no curves, HideControls is not called.
                grpTrendValues.Height = (intConfigCurveCount * 21) + 22;
                return;
            }

            // 68 Height is constant                
            grpTrendValues.Height = (intConfigCurveCount * 26) + 68;

            // HideControls gets the filtered count when a filter list exists, otherwise the
            // visible-curve count. Example: 4 visible curves with 2 filter ids passes 2.
            int intIndex = intConfigCurveCount;
            // A filter list, even an empty one, takes precedence over the configured curve count.
            if (arlFileredValues != null)
            {
                intIndex = arlFileredValues.Count;
            }

            // Called last, after the group box has been resized for the configured curve count.
            HideControls(intIndex);
        }

        #endregion

    }
}
