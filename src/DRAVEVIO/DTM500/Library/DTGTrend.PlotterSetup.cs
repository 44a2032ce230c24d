/*
 * Builds and refreshes the setup of a trend chart that shows up to five device-value curves,
 * together with the per-curve status icons beside it. InitPlotter rebuilds the chart from the
 * curve arrays. It gives each curve its own line series and a Y axis: the first curve uses the
 * primary axis and every later curve gets a new vertical axis. It then sets the date-time X window
 * and calls AddToolBarItems to rebuild the toolbar. Status display runs on its own path:
 * SetStatusIcons reads a curve's status string, FetchStatusType turns it into a category number,
 * and each of the five rows whose combo box selects that curve gets the matching icon from
 * imlIcons. HideControls and InitChart only change visibility and colours; they read the same five
 * rows of controls and colour fields that the other methods use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;



using System.Reflection;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;
using System.Drawing.Drawing2D;

//**************************************************************************
// Component Name:  DTGTrend
//
// File Name:       DTGTrend.cs
// 
// Function:        
//                   Inherits from UserControl class.
//                   Displays a trend of the value read from device.
//======================================================================================

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// DTGTrend is a class to have a visual representation of the device value in trend
    /// </summary>
    public sealed partial class DTGTrend : UserControl,IRegUnregister,IContextHelp

    {
        /// <summary>
        /// Shows or hides rows 2 to 5 of the curve controls to match the configured curve count.
        /// Each row is nine controls: its check box, colour box, combo box, value and range boxes,
        /// two labels and a status picture box. Row 1 is never changed here. A count n from 1 to 4
        /// hides rows n+1 to 5 and leaves rows 1 to n untouched, so it does not show them again.
        /// For example, a call with 1 followed by a call with 3 leaves rows 2 to 5 hidden.
        /// </summary>
        private void HideControls(int ConfigedCurves)
        {
            int no = ConfigedCurves;


            // Only 1, 2, 3 and 4 hide rows; 0, negative counts and counts of 5 or more all reach
            // the default branch.
            switch (no)
            {
                // One curve: rows 2, 3, 4 and 5 are hidden.
                case 1:
                    {
                        //if you want hide or visible particular enteries just replace with true/false

                        chkVisibleCurve2.Visible = false;
                        picCurve2Color.Visible = false;
                        cmbCurve2.Visible = false;
                        dtgtxtValue2.Visible = false;
                        dtgtxtMinRange2.Visible = false;
                        dtgtxtMaxRange2.Visible = false;
                        label2.Visible = false;
                        label7.Visible = false;
                        pictureBox2.Visible = false;

                        chkVisibleCurve3.Visible = false;
                        picCurve3Color.Visible = false;
                        cmbCurve3.Visible = false;
                        dtgtxtValue3.Visible = false;
                        dtgtxtMinRange3.Visible = false;
                        dtgtxtMaxRange3.Visible = false;
                        label3.Visible = false;
                        label8.Visible = false;
                        pictureBox3.Visible = false;

                        chkVisibleCurve4.Visible = false;
                        picCurve4Color.Visible = false;
                        cmbCurve4.Visible = false;
                        dtgtxtValue4.Visible = false;
                        dtgtxtMinRange4.Visible = false;
                        dtgtxtMaxRange4.Visible = false;
                        label4.Visible = false;
                        label9.Visible = false;
                        pictureBox4.Visible = false;

                        chkVisibleCurve5.Visible = false;
                        picCurve5Color.Visible = false;
                        cmbCurve5.Visible = false;
                        dtgtxtValue5.Visible = false;
                        dtgtxtMinRange5.Visible = false;
                        dtgtxtMaxRange5.Visible = false;
                        label5.Visible = false;
                        label10.Visible = false;
                        pictureBox5.Visible = false;


                    }
                    break;
                // Two curves: rows 3, 4 and 5 are hidden, and row 2 keeps whatever visibility it
                // already had.
                case 2:
                    {

                        chkVisibleCurve3.Visible = false;
                        picCurve3Color.Visible = false;
                        cmbCurve3.Visible = false;
                        dtgtxtValue3.Visible = false;
                        dtgtxtMinRange3.Visible = false;
                        dtgtxtMaxRange3.Visible = false;
                        label3.Visible = false;
                        label8.Visible = false;
                        pictureBox3.Visible = false;

                        chkVisibleCurve4.Visible = false;
                        picCurve4Color.Visible = false;
                        cmbCurve4.Visible = false;
                        dtgtxtValue4.Visible = false;
                        dtgtxtMinRange4.Visible = false;
                        dtgtxtMaxRange4.Visible = false;
                        label4.Visible = false;
                        label9.Visible = false;
                        pictureBox4.Visible = false;

                        chkVisibleCurve5.Visible = false;
                        picCurve5Color.Visible = false;
                        cmbCurve5.Visible = false;
                        dtgtxtValue5.Visible = false;
                        dtgtxtMinRange5.Visible = false;
                        dtgtxtMaxRange5.Visible = false;
                        label5.Visible = false;
                        label10.Visible = false;
                        pictureBox5.Visible = false;




                    }
                    break;

                // Three curves: rows 4 and 5 are hidden.
                case 3:
                    {

                        chkVisibleCurve4.Visible = false;
                        picCurve4Color.Visible = false;
                        cmbCurve4.Visible = false;
                        dtgtxtValue4.Visible = false;
                        dtgtxtMinRange4.Visible = false;
                        dtgtxtMaxRange4.Visible = false;
                        label4.Visible = false;
                        label9.Visible = false;
                        pictureBox4.Visible = false;

                        chkVisibleCurve5.Visible = false;
                        picCurve5Color.Visible = false;
                        cmbCurve5.Visible = false;
                        dtgtxtValue5.Visible = false;
                        dtgtxtMinRange5.Visible = false;
                        dtgtxtMaxRange5.Visible = false;
                        label5.Visible = false;
                        label10.Visible = false;
                        pictureBox5.Visible = false;


                    }
                    break;
                // Four curves: only row 5 is hidden.
                case 4:
                    {


                        chkVisibleCurve5.Visible = false;
                        picCurve5Color.Visible = false;
                        cmbCurve5.Visible = false;
                        dtgtxtValue5.Visible = false;
                        dtgtxtMinRange5.Visible = false;
                        dtgtxtMaxRange5.Visible = false;
                        label5.Visible = false;
                        label10.Visible = false;
                        pictureBox5.Visible = false;


                    }
                    break;


                // Any other count makes all of rows 2 to 5 visible again. This is the only branch
                // that ever sets these controls back to visible.
                default:
                    {

                        chkVisibleCurve5.Visible = true;
                        picCurve5Color.Visible = true;
                        cmbCurve5.Visible = true;
                        dtgtxtValue5.Visible = true;
                        dtgtxtMinRange5.Visible = true;
                        dtgtxtMaxRange5.Visible = true;
                        label5.Visible = true;
                        label10.Visible = true;
                        pictureBox5.Visible = true;

                        chkVisibleCurve4.Visible = true;
                        picCurve4Color.Visible = true;
                        cmbCurve4.Visible = true;
                        dtgtxtValue4.Visible = true;
                        dtgtxtMinRange4.Visible = true;
                        dtgtxtMaxRange4.Visible = true;
                        label4.Visible = true;
                        label9.Visible = true;
                        pictureBox4.Visible = true;

                        chkVisibleCurve3.Visible = true;
                        picCurve3Color.Visible = true;
                        cmbCurve3.Visible = true;
                        dtgtxtValue3.Visible = true;
                        dtgtxtMinRange3.Visible = true;
                        dtgtxtMaxRange3.Visible = true;
                        label3.Visible = true;
                        label8.Visible = true;
                        pictureBox3.Visible = true;

                        chkVisibleCurve2.Visible = true;
                        picCurve2Color.Visible = true;
                        cmbCurve2.Visible = true;
                        dtgtxtValue2.Visible = true;
                        dtgtxtMinRange2.Visible = true;
                        dtgtxtMaxRange2.Visible = true;
                        label2.Visible = true;
                        label7.Visible = true;
                        pictureBox2.Visible = true;


                    }
                    break;

            }
        }

        /// <summary>
        /// Initialise the Chart with Series properties
        /// </summary>
        private void InitChart()
        {
            // Shows the chart's built-in toolbar at the top-left corner. AddToolBarItems later
            // replaces the toolbar's item list.
            chartControl1.ShowToolbar = true;
            chartControl1.ToolBar.Visible = true;
            chartControl1.ToolBar.Location = new Point(0, 0);

            chartControl1.ShowLegend = false;
            // Zooming is enabled on both axes. The toolbar's zoom buttons added in AddToolBarItems
            // act alongside this.
            chartControl1.EnableXZooming = true;
            chartControl1.EnableYZooming = true;
            

            // The outer chart and its area are painted solid with clrBackColor, and the plotting
            // interior with clrAreaColor. Both colours must already be set before this runs,
            // because they are read only at this point.
            chartControl1.ChartArea.BackInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.PatternStyle.Solid, clrBackColor, clrBackColor);
            chartControl1.BackInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.PatternStyle.Solid, clrBackColor, clrBackColor);
            chartControl1.ChartInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.PatternStyle.Solid, clrAreaColor, clrAreaColor);

        }

        #region Status Related Functions

        /// <summary>
        /// Turns a device status string into a category number. The returns are 4 for failure or
        /// bad, 3 for maintenance, 2 for uncertain or out of scope, 1 for function check, 0 for
        /// good, and -1 for a code that matches no range. SetStatusIcons casts this number to
        /// enumStatus.
        /// </summary>
        public int FetchStatusType(string strStatus)
        {
            try
            {
                // If TryParse fails, stsCode is 0. In expanded mode 0 lies in the first bad range,
                // and in condensed mode it matches the explicit zero test, so an unreadable status
                // string is reported as 4.
                int stsCode = 0;
                //Convert string to number
                int.TryParse(strStatus, NumberStyles.Any, objCurrentCultureInfo, out stsCode);

                    // intStatusType 0 selects the expanded code table; any other value selects the
                    // condensed table.
                    if (intStatusType == 0)

                {
                    //EXPANDED MODE
                    if (((stsCode >= 0) && (stsCode <= EXPANDED_BAD_MAX1)) || (stsCode == 43) || (stsCode == 60))
                    {
                        return 4;
                    }
                    //Uncertain
                    else if ((stsCode >= EXPANDED_UNCERTAIN_MIN1) && (stsCode <= 123))
                    {
                        return 2;
                    }
                    //Good
                    else if (((stsCode >= 128) && (stsCode <= EXPANDED_GOOD_MAX1)) ||
                               ((stsCode >= EXPANDED_GOOD_MIN2) && (stsCode <= EXPANDED_GOOD_MAX2)))
                    {
                        return 0;
                    }
                    else
                    {
                        // Negative codes and codes outside every listed range fall through to -1.
                        return -1;
                    }
                }
                else
                {
                    //CONDENSED MODE
                    if (((stsCode >= CONDENSED_FAIL_MIN1) && (stsCode <= 43)) || (stsCode == 0) ||
                            (stsCode == CONDENSED_FAIL_VAL2))
                    {
                        //Fail
                        return 4;
                    }
                    else if (((stsCode >= CONDENSED_MAINT_MIN1) && (stsCode <= CONDENSED_MAINT_MAX1)) ||
                            ((stsCode >= CONDENSED_MAINT_MIN2) && (stsCode <= CONDENSED_MAINT_MAX2)))
                    {
                        //Maintenance
                        return 3;
                    }
                    else if ((stsCode >= CONDENSED_OUTOFSCOPE_MIN1) && (stsCode <= 123))
                    {
                        //Out of scope
                        return 2;
                    }
                    else if (((stsCode >= 60) && (stsCode <= CONDENSED_FUNCHK_MAX1)) ||
                            ((stsCode >= CONDENSED_FUNCHK_MIN2) && (stsCode <= CONDENSED_FUNCHK_MAX2)))
                    {
                        //Function Check
                        return 1;
                    }
                    else if (((stsCode >= 128) && (stsCode <= CONDENSED_GOOD_MAX1)) ||
                            ((stsCode >= CONDENSED_GOOD_MIN2) && (stsCode <= CONDENSED_GOOD_MAX2)) ||
                            ((stsCode >= CONDENSED_GOOD_MIN3) && (stsCode <= CONDENSED_GOOD_MAX3)))
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            catch (InvalidCastException ex)
            {
                // A cast or argument exception inside the try is logged and answered with 2, the
                // same number the uncertain and out-of-scope branches return.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Notice, ex.Message + ex.StackTrace);
                return 2;
            }
            catch (ArgumentException ex)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Notice, ex.Message + ex.StackTrace);
                return 2;

            }
        }

        /// <summary>
        /// Updates the status icon of every curve row whose combo box currently selects curve
        /// CurveIndex. The status comes from GetDevStatusValue and is classified by
        /// FetchStatusType. Several rows may select the same curve, and each of them is updated.
        /// </summary>
        internal void SetStatusIcons(int CurveIndex)
        {


            string strStatus = string.Empty;
            int intStsType = 0;
            // The status string is looked up by the curve index itself, not by row.
            strStatus = GetDevStatusValue(CurveIndex);


            // With no status text, the rows that select this curve have their icon hidden. Every
            // other row's picture box is set visible, including rows that HideControls had hidden.
            if (string.IsNullOrEmpty(strStatus))
            {

                pictureBox1.Visible = cmbCurve1.SelectedIndex == CurveIndex ? false : true;
                pictureBox2.Visible = cmbCurve2.SelectedIndex == CurveIndex ? false : true;
                pictureBox3.Visible = cmbCurve3.SelectedIndex == CurveIndex ? false : true;
                pictureBox4.Visible = cmbCurve4.SelectedIndex == CurveIndex ? false : true;
                pictureBox5.Visible = cmbCurve5.SelectedIndex == CurveIndex ? false : true;

            }


            else
            {

                // The category from FetchStatusType decides the icon. The raw status number is
                // parsed separately below and is stored only for later use.
                intStsType = FetchStatusType(strStatus);
                int intstatus = 0;
                // This parse gives 0 for an unreadable string, the same fallback FetchStatusType
                // uses.
                int.TryParse(strStatus, NumberStyles.Any, objCurrentCultureInfo, out intstatus);
                // The category number is cast straight to enumStatus, so the icon shown depends on
                // how enumStatus numbers its members. A number with no matching case, such as -1,
                // reaches the default branch.
                enumStatus sts = (enumStatus)intStsType;

                // Row 1 is first made visible, then either given an icon or hidden again by the
                // default case.
                if (cmbCurve1.SelectedIndex == CurveIndex)
                {
                    pictureBox1.Visible = true;
                    switch (sts)
                    {
                        case enumStatus.FailureOrBad:
                            {
                                pictureBox1.Image = imlIcons.Images[(int)Icons.Fail];
                                break;
                            }
                        case enumStatus.FunctionCheck:
                            {
                                pictureBox1.Image = imlIcons.Images[(int)Icons.FunCheck];
                                break;
                            }
                        case enumStatus.Good:
                            {
                                pictureBox1.Image = imlIcons.Images[(int)Icons.Good];
                                break;
                            }
                        case enumStatus.Maintainance:
                            {
                                pictureBox1.Image = imlIcons.Images[(int)Icons.Maintenance];
                                break;
                            }
                        case enumStatus.OutOfScopeOrUncertain:
                            {
                                pictureBox1.Image = imlIcons.Images[(int)Icons.OutOfScope];
                                break;
                            }
                        // An unknown category hides the icon instead of leaving a stale image
                        // shown.
                        default:
                            {
                                pictureBox1.Visible = false;
                                break;
                            }
                    }

                    // The raw parsed status code for the row, not the category, is kept in
                    // intImageIndex1. The other rows keep theirs in intImageIndex2 to
                    // intImageIndex5.
                    intImageIndex1 = intstatus;
                }
                #region Curve2

                // Rows 2 to 5 repeat the row 1 logic on their own combo box, picture box and
                // stored status field.
                if (cmbCurve2.SelectedIndex == CurveIndex)
                {
                    pictureBox2.Visible = true;

                    switch (sts)
                    {
                        case enumStatus.FailureOrBad:
                            {
                                pictureBox2.Image = imlIcons.Images[(int)Icons.Fail];
                                break;
                            }
                        case enumStatus.FunctionCheck:
                            {
                                pictureBox2.Image = imlIcons.Images[(int)Icons.FunCheck];
                                break;
                            }
                        case enumStatus.Good:
                            {
                                pictureBox2.Image = imlIcons.Images[(int)Icons.Good];
                                break;
                            }
                        case enumStatus.Maintainance:
                            {
                                pictureBox2.Image = imlIcons.Images[(int)Icons.Maintenance];
                                break;
                            }
                        case enumStatus.OutOfScopeOrUncertain:
                            {
                                pictureBox2.Image = imlIcons.Images[(int)Icons.OutOfScope];
                                break;
                            }
                        default:
                            {
                                pictureBox2.Visible = false;
                                break;
                            }
                    }

                    intImageIndex2 = intstatus;
                }
                #endregion

                #region Curve3
                if (cmbCurve3.SelectedIndex == CurveIndex)
                {
                    pictureBox3.Visible = true;

                    switch (sts)
                    {
                        case enumStatus.FailureOrBad:
                            {
                                pictureBox3.Image = imlIcons.Images[(int)Icons.Fail];
                                break;
                            }
                        case enumStatus.FunctionCheck:
                            {
                                pictureBox3.Image = imlIcons.Images[(int)Icons.FunCheck];
                                break;
                            }
                        case enumStatus.Good:
                            {
                                pictureBox3.Image = imlIcons.Images[(int)Icons.Good];
                                break;
                            }
                        case enumStatus.Maintainance:
                            {
                                pictureBox3.Image = imlIcons.Images[(int)Icons.Maintenance];
                                break;
                            }
                        case enumStatus.OutOfScopeOrUncertain:
                            {
                                pictureBox3.Image = imlIcons.Images[(int)Icons.OutOfScope];
                                break;
                            }
                        default:
                            {
                                pictureBox3.Visible = false;
                                break;
                            }
                    }

                    intImageIndex3 = intstatus;
                }
                #endregion

                #region Curve4
                if (cmbCurve4.SelectedIndex == CurveIndex)
                {
                    pictureBox4.Visible = true;

                    switch (sts)
                    {
                        case enumStatus.FailureOrBad:
                            {
                                pictureBox4.Image = imlIcons.Images[(int)Icons.Fail];
                                break;
                            }
                        case enumStatus.FunctionCheck:
                            {
                                pictureBox4.Image = imlIcons.Images[(int)Icons.FunCheck];
                                break;
                            }
                        case enumStatus.Good:
                            {
                                pictureBox4.Image = imlIcons.Images[(int)Icons.Good];
                                break;
                            }
                        case enumStatus.Maintainance:
                            {
                                pictureBox4.Image = imlIcons.Images[(int)Icons.Maintenance];
                                break;
                            }
                        case enumStatus.OutOfScopeOrUncertain:
                            {
                                pictureBox4.Image = imlIcons.Images[(int)Icons.OutOfScope];
                                break;
                            }
                        default:
                            {
                                pictureBox4.Visible = false;
                                break;
                            }
                    }

                    intImageIndex4 = intstatus;
                }
                #endregion

                #region Curve5

                if (cmbCurve5.SelectedIndex == CurveIndex)
                {
                    pictureBox5.Visible = true;

                    switch (sts)
                    {
                        case enumStatus.FailureOrBad:
                            {
                                pictureBox5.Image = imlIcons.Images[(int)Icons.Fail];
                                break;
                            }
                        case enumStatus.FunctionCheck:
                            {
                                pictureBox5.Image = imlIcons.Images[(int)Icons.FunCheck];
                                break;
                            }
                        case enumStatus.Good:
                            {
                                pictureBox5.Image = imlIcons.Images[(int)Icons.Good];
                                break;
                            }
                        case enumStatus.Maintainance:
                            {
                                pictureBox5.Image = imlIcons.Images[(int)Icons.Maintenance];
                                break;
                            }
                        case enumStatus.OutOfScopeOrUncertain:
                            {
                                pictureBox5.Image = imlIcons.Images[(int)Icons.OutOfScope];
                                break;
                            }
                        default:
                            {
                                pictureBox5.Visible = false;
                                break;
                            }
                    }

                    intImageIndex5 = intstatus;
                }
                #endregion

            }
        }

        /// <summary>
        /// Sets the icon image for one row from a category number, with CmbIndex 0 to 4 meaning
        /// rows 1 to 5. Any other row index is ignored. Unlike SetStatusIcons, it never changes
        /// whether the picture box is visible.
        /// </summary>
        private void SetIcon(int StatusIcon, int CmbIndex)
        {
            // With an empty image list nothing is changed, so indexing the list below cannot run
            // past its end.
            if (imlIcons.Images.Count != 0)
            {
                // Failure is accepted either as the literal 4 returned by FetchStatusType or as
                // the enumStatus failure value.
                if ((StatusIcon == 4) || (StatusIcon == (int)enumStatus.FailureOrBad))
                {
                    if (CmbIndex == 0)
                    {
                        pictureBox1.Image = imlIcons.Images[(int)Icons.Fail];
                    }
                    else if (CmbIndex == 1)
                    {
                        pictureBox2.Image = imlIcons.Images[(int)Icons.Fail];
                    }
                    else if (CmbIndex == 2)
                    {
                        pictureBox3.Image = imlIcons.Images[(int)Icons.Fail];
                    }
                    else if (CmbIndex == 3)
                    {
                        pictureBox4.Image = imlIcons.Images[(int)Icons.Fail];
                    }
                    else if (CmbIndex == 4)
                    {
                        pictureBox5.Image = imlIcons.Images[(int)Icons.Fail];
                    }
                }
                else if ((StatusIcon == 2) || (StatusIcon == (int)enumStatus.OutOfScopeOrUncertain))
                {
                    if (CmbIndex == 0)
                    {
                        pictureBox1.Image = imlIcons.Images[(int)Icons.OutOfScope];
                    }
                    else if (CmbIndex == 1)
                    {
                        pictureBox2.Image = imlIcons.Images[(int)Icons.OutOfScope];
                    }
                    else if (CmbIndex == 2)
                    {
                        pictureBox3.Image = imlIcons.Images[(int)Icons.OutOfScope];
                    }
                    else if (CmbIndex == 3)
                    {
                        pictureBox4.Image = imlIcons.Images[(int)Icons.OutOfScope];
                    }
                    else if (CmbIndex == 4)
                    {
                        pictureBox5.Image = imlIcons.Images[(int)Icons.OutOfScope];
                    }
                }
                else if (StatusIcon == (int)enumStatus.Good)
                {
                    if (CmbIndex == 0)
                    {
                        pictureBox1.Image = imlIcons.Images[(int)Icons.Good];
                    }
                    else if (CmbIndex == 1)
                    {
                        pictureBox2.Image = imlIcons.Images[(int)Icons.Good];
                    }
                    else if (CmbIndex == 2)
                    {
                        pictureBox3.Image = imlIcons.Images[(int)Icons.Good];
                    }
                    else if (CmbIndex == 3)
                    {
                        pictureBox4.Image = imlIcons.Images[(int)Icons.Good];
                    }
                    else if (CmbIndex == 4)
                    {
                        pictureBox5.Image = imlIcons.Images[(int)Icons.Good];
                    }
                }
                else if (StatusIcon == (int)enumStatus.FunctionCheck)
                {
                    if (CmbIndex == 0)
                    {
                        pictureBox1.Image = imlIcons.Images[(int)Icons.FunCheck];
                    }
                    else if (CmbIndex == 1)
                    {
                        pictureBox2.Image = imlIcons.Images[(int)Icons.FunCheck];
                    }
                    else if (CmbIndex == 2)
                    {
                        pictureBox3.Image = imlIcons.Images[(int)Icons.FunCheck];
                    }
                    else if (CmbIndex == 3)
                    {
                        pictureBox4.Image = imlIcons.Images[(int)Icons.FunCheck];
                    }
                    else if (CmbIndex == 4)
                    {
                        pictureBox5.Image = imlIcons.Images[(int)Icons.FunCheck];
                    }
                }
                else if (StatusIcon == (int)enumStatus.Maintainance)
                {
                    if (CmbIndex == 0)
                    {
                        pictureBox1.Image = imlIcons.Images[(int)Icons.Maintenance];
                    }
                    else if (CmbIndex == 1)
                    {
                        pictureBox2.Image = imlIcons.Images[(int)Icons.Maintenance];
                    }
                    else if (CmbIndex == 2)
                    {
                        pictureBox3.Image = imlIcons.Images[(int)Icons.Maintenance];
                    }
                    else if (CmbIndex == 3)
                    {
                        pictureBox4.Image = imlIcons.Images[(int)Icons.Maintenance];
                    }
                    else if (CmbIndex == 4)
                    {
                        pictureBox5.Image = imlIcons.Images[(int)Icons.Maintenance];
                    }
                }
            }
        }
        #endregion



        #region Toolbar related functions
        /// <summary>
        /// Function to add Toolbar items in the chart
        /// </summary>
        private void AddToolBarItems()
        {

          
           // The item list is cleared first, so rebuilding the toolbar on a later InitPlotter call
           // does not add a second set of buttons.
           chartControl1.ToolBar.Items.Clear();


            // for left panning
            ChartToolBarItem chartToolBarItemLeft = new ChartToolBarItem();
            chartToolBarItemLeft.Name = LEFT;
            // Left
            chartToolBarItemLeft.Image = new Bitmap(typeof(DTGTrend), BMP_BACK);
            // Each button's Name is set before SetToolTip runs, and the button is passed by
            // reference.
            SetToolTip(ref chartToolBarItemLeft);



            // for right panning
            ChartToolBarItem chartToolBarItemRight = new ChartToolBarItem();
            chartToolBarItemRight.Name = RIGHT;
            // Right
            chartToolBarItemRight.Image = new Bitmap(typeof(DTGTrend), BMP_FRONT);
            SetToolTip(ref chartToolBarItemRight);


            // for zoom in
            ChartToolBarItem chartToolBarItemZoomIn = new ChartToolBarItem();
            chartToolBarItemZoomIn.Name = ZOOM_IN;
            // Zoom in
            chartToolBarItemZoomIn.Image = new Bitmap(typeof(DTGTrend), BMP_ZOOM_IN);
            SetToolTip(ref chartToolBarItemZoomIn);


            // for zoom out
            ChartToolBarItem chartToolBarItemZoomOut = new ChartToolBarItem();
            chartToolBarItemZoomOut.Name = ZOOM_OUT;
            // Zoom out
            chartToolBarItemZoomOut.Image = new Bitmap(typeof(DTGTrend), BMP_ZOOM_OUT);
            SetToolTip(ref chartToolBarItemZoomOut);


            ChartToolBarItem chartToolBarItemPrint = new ChartToolBarItem();
            chartToolBarItemPrint.Name = PRINT;
            chartToolBarItemPrint.Image = new Bitmap(typeof(DTGTrend), BMP_PRINT);
            SetToolTip(ref chartToolBarItemPrint);

            ChartToolBarItem chartToolBarItemLoad = new ChartToolBarItem();
            chartToolBarItemLoad.Name = LOAD;
            chartToolBarItemLoad.Image = new Bitmap(typeof(DTGTrend), BMP_LOAD);


            // The history and auto-scroll buttons are kept in fields, unlike the local buttons, so
            // their state can be reached after this method returns.
            chTBItemCompare = new ChartToolBarItem();
            chTBItemCompare.Name = COMPARE;
            chTBItemCompare.Image = new Bitmap(typeof(DTGTrend), BMP_COMPARE);

            chTBItemHistory = new ChartToolBarItem();
            chTBItemHistory.Name = HISTORY;
            chTBItemHistory.Image = new Bitmap(typeof(DTGTrend), BMP_HISTORY_ON);
            SetToolTip(ref chTBItemHistory);

            chTBItemAutoScroll = new ChartToolBarItem();
            chTBItemAutoScroll.Name = AUTO_SCROLL;
            // Auto-scroll starts active, and its button starts with the pause image to match
            // blnAutoScrollActive being set to true.
            chTBItemAutoScroll.Image = new Bitmap(typeof(DTGTrend), BMP_PAUSE);
            blnAutoScrollActive = true;
            SetToolTip(ref chTBItemAutoScroll);


            
         
           // The order of these Add calls is the order of the buttons in the toolbar collection:
           // left, right, zoom in, zoom out, print, history, auto-scroll.
           chartControl1.ToolBar.Items.Add(chartToolBarItemLeft);
            
            chartControl1.ToolBar.Items.Add(chartToolBarItemRight);
            
            chartControl1.ToolBar.Items.Add(chartToolBarItemZoomIn);
            
            chartControl1.ToolBar.Items.Add(chartToolBarItemZoomOut);
            
            chartControl1.ToolBar.Items.Add(chartToolBarItemPrint);
           
            chartControl1.ToolBar.Items.Add(chTBItemHistory);
            chartControl1.ToolBar.Items.Add(chTBItemAutoScroll);


            chartControl1.ToolBar.AutoSize = true;

            // The handler is removed before it is added, so repeated calls leave exactly one
            // ItemClick subscription instead of firing ToolBar_ItemClick several times per click.
            chartControl1.ToolBar.ItemClick -= new System.EventHandler(this.ToolBar_ItemClick);
            chartControl1.ToolBar.ItemClick += new System.EventHandler(this.ToolBar_ItemClick);


        }

        /// <summary>
        /// Rate-limits updates by comparing the current time with the time of the previous call. It
        /// returns false when the Seconds part of the elapsed span is 1 or less.
        /// </summary>
        private bool AllowUpdate()
        {
            DateTime dtTime = System.DateTime.Now;
            TimeSpan dtSpan = dtTime - dtTimeOld;
            // The stored time is replaced on every call, allowed or not, so each call measures
            // only the gap since the call just before it.
            dtTimeOld = dtTime;
            if (dtSpan.Seconds <= 1)
                return false;
            return true;
        }
        #endregion


        #region Operational Functions
        /// <summary>
        /// Function to initialise programming components of plotter
        /// </summary>
        internal void InitPlotter()
        {

            // Rebuilds all series and Y axes from the curve arrays, then sets the X time window,
            // rebuilds the toolbar and, when blnCustomTime is set, applies a one-second
            // millisecond window.
            double dblMinRange = 0.0;
            double dblMaxRange = 100;
            int j;


            // All series are removed first, so the series indexes below match the curve indexes
            // starting at 0.
            chartControl1.Series.Clear();


            // Every axis after the first two is removed; these are the extra Y axes added for
            // curves 2 to 5 on a previous call.
            int intNoOfAxes = chartControl1.Axes.Count;
            if (intNoOfAxes > 2)
                for (j = 2; j < intNoOfAxes; j++)
                {
                    // Index 2 is removed on every pass because removal shifts the next axis down
                    // into that slot. For example, with 5 axes, three removals at index 2 leave 2.
                    ChartAxis opAxis = chartControl1.Axes[2];
                    chartControl1.Axes.Remove(opAxis);
                }

            string strCaption = string.Empty;
            //To limit the number of curves if the configured no. of device values is more than 5.
            int i = intConfigCurveCount;
            // When the filtered value list exists, its size decides the curve count instead of
            // intConfigCurveCount, capped at 5. For example, 7 values give 5 curves and 3 values
            // give 3. objCurveProp, the colour array and the min, max and unit arrays must each
            // hold at least that many entries.
            if (arlFileredValues != null)
            {
                i = arlFileredValues.Count > 5 ? 5 : arlFileredValues.Count;

            }

            try
            {
                for (int count = 0; count < i; count++)
                {
                    strCaption = string.Empty;



                    // Getting the curve label from CSV
                    strCaption = TextFromResource(objCurveProp[count].ObjectCaptionId);

                    // The series is added at position count, which is why Series[count] below
                    // refers to this curve.
                    chartControl1.Series.Add(new ChartSeries(strCaption, ChartSeriesType.Line));
                    // Setting ChartSeries Type to Line
                    chartControl1.Series[count].Type = ChartSeriesType.Line;
                    //Setting Curve color to ChartSeries
                    chartControl1.Series[count].Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.PatternStyle.Solid, arrclrCurveColor[count], arrclrCurveColor[count]);
                    //Setting Primary Axis properties if this is the first curve
                    if (count == 0)
                    {
                        // Curve 0 uses the primary Y axis, which takes the curve's colour, the
                        // grid setting and the grid colour.
                        chartControl1.Series[count].YAxis = chartControl1.PrimaryYAxis;
                        chartControl1.PrimaryYAxis.LineType.ForeColor = arrclrCurveColor[count];
                        chartControl1.PrimaryYAxis.RangeType = ChartAxisRangeType.Set;
                        // double.TryParse writes 0 into the range variable when the string cannot
                        // be parsed, and CheckNAN is then applied to the value.
                        double.TryParse(arr_m_DevMinValue[count], NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out
                                        dblMinRange);
                        CheckNAN(ref dblMinRange);
                        chartControl1.PrimaryYAxis.Range.Min = dblMinRange;
                        double.TryParse(arr_m_DevMaxValue[count], NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out
                                        dblMaxRange);
                        chartControl1.PrimaryYAxis.Range.Max = dblMaxRange;
                        CheckNAN(ref dblMaxRange);

                        // The tick interval divides the span into intYAxisIntervals steps. For
                        // example, min 0, max 100 and 5 intervals give a step of 20.
                        chartControl1.PrimaryYAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;
                        chartControl1.PrimaryYAxis.Title = arr_m_Unit[count];
                        chartControl1.PrimaryYAxis.DrawGrid = blnDrawGrid;
                        chartControl1.PrimaryYAxis.GridLineType.ForeColor = clrGridColor;
                    }
                    else //Setting Secondary Axis properties for additional curves.
                    {
                        // Curves 2 to 5 each get a new vertical axis. Axes.Add returns its index,
                        // which is used to attach the axis to the series.
                        ChartAxis YAxis = new ChartAxis();
                        YAxis.Orientation = ChartOrientation.Vertical;
                        int intAxisCount = chartControl1.Axes.Add(YAxis);
                        chartControl1.Series[count].YAxis = chartControl1.Axes[intAxisCount];
                    }
                    // These settings apply to whichever axis the series uses, so for curve 0 they
                    // are applied to the primary Y axis a second time.
                    chartControl1.Series[count].YAxis.LineType.ForeColor = arrclrCurveColor[count];
                    chartControl1.Series[count].YAxis.DrawGrid = false;
                    chartControl1.Series[count].YAxis.RangeType = ChartAxisRangeType.Set;
                    // The range is parsed again for every curve, using the same
                    // parse-then-CheckNAN order as above.
                    double.TryParse(arr_m_DevMinValue[count], NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out
                                    dblMinRange);
                    CheckNAN(ref dblMinRange);
                    chartControl1.Series[count].YAxis.Range.Min = dblMinRange;
                    double.TryParse(arr_m_DevMaxValue[count], NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out
                                    dblMaxRange);
                    CheckNAN(ref dblMaxRange);
                    chartControl1.Series[count].YAxis.Range.Max = dblMaxRange;
                    chartControl1.Series[count].YAxis.Title = arr_m_Unit[count];

                    // This is the same interval rule as for the primary axis, applied to the
                    // series' own axis.
                    chartControl1.Series[count].YAxis.Range.Interval = (dblMaxRange - dblMinRange) / intYAxisIntervals;
                    // UpdateAxesFromEvent is called with the 1-based curve number.
                    UpdateAxesFromEvent(count + 1);
                }

                chartControl1.PrimaryXAxis.DrawGrid = blnDrawGrid;
                // This re-applies blnDrawGrid to the primary Y axis, undoing the DrawGrid false
                // set for curve 0 inside the loop.
                chartControl1.PrimaryYAxis.DrawGrid = blnDrawGrid;
                chartControl1.PrimaryXAxis.ValueType = ChartValueType.DateTime;
                chartControl1.PrimaryXAxis.LabelIntersectAction = ChartLabelIntersectAction.Rotate;
                // set datetimeformat based on time scope
                SetDateTimeFormat();
                dtEndTime = System.DateTime.Now;
                // The X window ends now and starts dblTimeScope seconds earlier, with ticks every
                // dblTimeScope / intXAxisIntervals seconds. For example, 600 seconds with 10
                // intervals gives a tick every 60 seconds.
                chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(dtEndTime.AddSeconds(-dblTimeScope), dtEndTime, (dblTimeScope / intXAxisIntervals), ChartDateTimeIntervalType.Seconds);

            }
            catch (InvalidCastException ex)
            {
                // A failure is logged only. The grid styling, toolbar rebuild and custom-time
                // steps below still run even if the loop stopped part way.
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Notice, ex.Message + ex.StackTrace);
            }
            catch (ArgumentException ex)
            {
                objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Notice, ex.Message + ex.StackTrace);

            }

            chartControl1.PrimaryXAxis.GridLineType.DashStyle = DashStyle.Dot;
            chartControl1.PrimaryYAxis.GridLineType.DashStyle = DashStyle.Dot;
            chartControl1.PrimaryXAxis.GridLineType.ForeColor = clrGridColor;


               //Adding toolbar items

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(AddToolBarItems));
            }
            else
            {
                AddToolBarItems();
            }
               SetToolBarLocation();
               // Custom time replaces the window set above with the last second before now. It
               // uses 101 ms millisecond ticks and vertical labels, and label stagger on the Y
               // axis instead of rotation.
               if (blnCustomTime == true)
               {
                   chartControl1.PrimaryXAxis.LabelRotate = true;
                   chartControl1.PrimaryXAxis.LabelRotateAngle = 90;
                   chartControl1.PrimaryXAxis.LabelIntersectAction = ChartLabelIntersectAction.None;
                   chartControl1.PrimaryYAxis.LabelIntersectAction = ChartLabelIntersectAction.Stagger;

                   chartControl1.PrimaryXAxis.Font = new System.Drawing.Font("Verdana", 8);
                   DateTime time = System.DateTime.Now;

                   chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MSEC;
                   chartControl1.PrimaryXAxis.DateTimeRange = new ChartDateTimeRange(time.AddSeconds(-1), time, 101, ChartDateTimeIntervalType.MilliSeconds);
               }



        }

        /// <summary>
        /// Picks the X label format from dblTimeScope in seconds. Below 1 uses milliseconds, below
        /// 86,400 (one day) seconds, below 2,592,000 (30 days) the month format, and anything
        /// longer the year format. For example, 3,600 selects DATE_FMT_SEC.
        /// </summary>
        private void SetDateTimeFormat()
        {
            if(dblTimeScope<1)
                chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MSEC;
            else if (dblTimeScope < 24 * 60 * 60)
                chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_SEC;
            else if(dblTimeScope < 30 * 24 * 60 * 60)
                chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_MONTH;
            else
                chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_YEAR;

        }
       
        #endregion


    }
}
