/*
 * Implements the view interface through which the applet manager drives the plot, and exposes
 * designer properties for its look and behaviour. The constructor builds the designer layout and
 * replaces its toolbar. SetAppletItemManagRef then registers for culture, connect state and user
 * level, and NotifyChanged reads those values back when they change and updates the read button.
 * Most properties pass straight through to the chart control, and some keep a copy that other code
 * relies on. Several others only store a value without affecting the chart.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Syncfusion.Windows.Forms.Chart;
using Syncfusion.Drawing;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// 
    /// </summary>
    public sealed partial class DTGXYPlot  : IView
    {
        /// <summary>
        /// Creates the control and forms its toolbar
        /// </summary>
        public DTGXYPlot()
        {
            // FormToolbar runs before Register, so this first toolbar has no tooltips and uses
            // whatever VisibleUploadButton holds at construction time.
            InitializeComponent();
            FormToolbar();
            // Printed colours are chosen according to the selected printer.
            chartControl1.PrintColorMode = ChartPrintColorMode.CheckPrinter;
        }

        #region "IView Members" 

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        ViewResult IView.Destroy()
        {
            // Destroy, Hide and Show only report success.
            return ViewResult.S_OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }
        /// <summary>
        /// Updated function for user levels
        /// </summary>
        /// <param name="lAppletItemHandle"></param>
        /// <param name="bShadowValue"></param>
        /// <param name="lStateInfo"></param>
        /// <param name="lUserlong"></param>
        /// <returns></returns>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            GeneralCodes enmGenRet = GeneralCodes.E_FAIL;

            try
            {
                // Shadow notifications at or above PLOT_ITEM redraw the plot items. Non-shadow
                // ones are dispatched on the user long given at registration, and any other value
                // is ignored.
                if (bShadowValue && lUserlong >= PLOT_ITEM)
                {
                    DrawPlotItems();
                }
                if (!bShadowValue)
                {
                    switch ((AppitemController)lUserlong)
                    {
                        case AppitemController.DZ_CONNECT:
                            // If the read fails, the previous connect state is kept and the button
                            // image is left unchanged.
                            enmGenRet = objAppletRef.GetUIntValue(intConnectHdl, ref intConnectStatus);
                            if (enmGenRet != GeneralCodes.S_OK)
                            {
                                break;
                            }

                            enmConnectStatus = (ConnectStates)intConnectStatus;
                            UpdateItemsOnUserLevelAndConnectStatus();
                            break;

                        case AppitemController.DZ_USERLEVEL:
                            enmGenRet = objAppletRef.GetUIntValue(intUserLevelHdl, ref intUserLevelValue);
                            if (enmGenRet == GeneralCodes.S_OK)
                            {
                                // The raw value is cast straight to SV4USER, so the read image is
                                // shown only when it equals OPERATOR or ADMINISTRATOR.
                                enmUserLevels = (SV4USER)intUserLevelValue;
                                UpdateItemsOnUserLevelAndConnectStatus();
                            }
                            break;
                    }
                }

            }
            catch (System.NullReferenceException objNullRef)
            {
                // Failed value reads still end in S_OK; only a NullReferenceException, for
                // instance with objAppletRef unset, gives E_FAIL.
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objNullRef.Message + objNullRef.StackTrace);
                return ViewResult.E_FAIL;
            }
            return ViewResult.S_OK;

        }




        /// <summary>
        /// 
        /// </summary>
        /// <param name="lViewHandle"></param>
        /// <param name="clsAppletItemManager"></param>
        /// <returns></returns>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            GeneralCodes lReturn = GeneralCodes.E_FAIL;
            // The view handle is stored before the registrations that pass it on. The manager
            // argument is not stored; the calls go through objAppletRef, which Register set.
            intViewHandle = lViewHandle;
            try
            {
                // Each registration failure is only traced at debug level and the next step still
                // runs, so the method returns S_OK even if all three fail.
                lReturn = RegisterForCultureInfo();
                if (lReturn != GeneralCodes.S_OK)
                {
                    objDebugger.DTGTraceMessage(strControlName, Severity.Debug, "RegisterForCultureInfo failed");
                }

                /// Register:ConnectStatus
                lReturn = RegisterConnectState();
                if (lReturn != GeneralCodes.S_OK)
                {
                    objDebugger.DTGTraceMessage(strControlName, Severity.Debug, "RegisterConnectState failed");
                }

                /// Register:UserLevel
                lReturn = RegisterUserLevels();
                if (lReturn != GeneralCodes.S_OK)
                {
                    objDebugger.DTGTraceMessage(strControlName, Severity.Debug, "RegisterUserLevels failed");
                }
                return ViewResult.S_OK;
            }
            catch (System.NullReferenceException objNullRef)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objNullRef.Message + objNullRef.StackTrace);
                return ViewResult.E_FAIL;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        ViewResult IView.Show()
        {
            return ViewResult.S_OK;

        }
        #endregion

        #region Properties

        /// <summary>
        /// To show or hide a button in the toolbar to Read the curve points from the device
        /// </summary>
        [Description("Show/Hide the Load from device button in Toolbar")]
        [Browsable(true)]
        [Category("DTGXYPlot")]
        public bool VisibleUploadButton
        {
            get
            {
                return blnUploadButtonVisible;
            }
            set
            {
                // Only stored; the button is added or left out when FormToolbar next runs.
                blnUploadButtonVisible = value;
            }
        }



        /// <summary>
        /// To show a histogram (bar graph) instead of an XY plot
        /// </summary>
        [Category("DTGXYPlot")]
        [Description("Change the control to Histogram")]
        [Browsable(true)]
        public bool Histogram
        {
            get
            {
                return blnHistogram;
            }
            set
            {
                // Switching mode changes the background and the type of the first two series,
                // which the designer creates. Series added later by AddNewSeries take their type
                // from this flag, and strControlName becomes the name used in trace messages.
                blnHistogram = value;

                if (blnHistogram)
                {
                    chartControl1.ChartInterior = new BrushInfo(System.Drawing.Color.FromArgb(209, 209, 209));
                    chartControl1.Series[0].Type = ChartSeriesType.Column;
                    chartControl1.Series[1].Type = ChartSeriesType.Column;
                    strControlName = "DTGHistogram";
                }
                else
                {
                    chartControl1.ChartInterior = new BrushInfo(System.Drawing.Color.FromArgb(170, 170, 170));
                    chartControl1.Series[0].Type = ChartSeriesType.Line;
                    chartControl1.Series[1].Type = ChartSeriesType.Line;
                    strControlName = "DTGXYplot";
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Description("Show/Hide the toolbar")]
        [Category("DTGXYPlot")]
        [Browsable(true)]
        public bool VisibleToolbar
        {
            get
            {
                return chartControl1.ShowToolbar;
            }
            set
            {
                chartControl1.ShowToolbar = value;
            }
        }              

        /// <summary>
        /// To Get/Set the Chart Title
        /// </summary>
        [Description("Title of the Chart")]
        [Category("DTGXYPlot")]
        [Browsable(true)]
        public string ChartName
        {
            get
            {
                return strChartTitle;
            }
            set
            {
                // The title is always remembered but shown only while VisibleChartTitle is true,
                // so turning visibility on later displays the stored text.
                strChartTitle = value;
                if (blnVisibleChartTitle)
                {
                    chartControl1.Titles[0].Text = strChartTitle;
                    chartControl1.Refresh();
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Browsable(true)]
        [Description("Postion of the Legend")]
        [Category("DTGXYPlot")]
        public EnumLegendPosition LegendPosition
        {
            get
            {
                return objLegendPos;
            }
            set
            {
                objLegendPos = value;

                // Any value other than Bottom docks the legend on the right.
                if (objLegendPos == EnumLegendPosition.Bottom)
                {
                    chartControl1.LegendPosition = ChartDock.Bottom;
                }
                else
                {
                    chartControl1.LegendPosition = ChartDock.Right;
                }
            }
        }

        /// <summary>
        /// Toggles Legend's CheckBox Visibility.
        /// </summary>
        [Browsable(true)]
        [Description("Show/Hide the checkboxes of the Legend")]
        [Category("DTGXYPlot")]
        public bool VisibleLegendCheckBox
        {
            get
            {
                return blnShowLegendCheckBox;
            }
            set
            {
                blnShowLegendCheckBox = value;
                // Applied at once, but each AddCurve call recomputes checkbox visibility from this
                // flag and the curve count.
                chartControl1.Legend.VisibleCheckBox = blnShowLegendCheckBox;

            }
        }
        /// <summary>
        /// To Get/Set the Chart Group Name
        /// </summary>
        [Category("DTGXYPlot")]
        [Browsable(true)]
        [Description("This property is now obsolete, used for backward compatability")]
        public string GroupName
        {
            get
            {
                return strTemp;
            }
            set
            {
                // Only stores the value; the chart is not affected.
                strTemp = value;
            }
        }

        /// <summary>
        /// To Get/Set the title of X-Axis of the chart
        /// </summary>
        [Description("Title for X-Axis")]
        [Browsable(true)]
        [Category("DTGXYPlot")]
        public string XAxisTitle
        {
            get
            {
                return chartControl1.PrimaryXAxis.Title;
            }
            set
            {
                // SaveChartDataToFile writes its header row only when this title and YAxisTitle
                // are both non-empty.
                chartControl1.PrimaryXAxis.Title = value;
            }
        }

        /// <summary>
        ///To Get/Set the title of Y-Axis of the chart
        /// </summary>
        /// 
        [Category("DTGXYPlot")]
        [Description("Title for Y-Axis")]
        [Browsable(true)]
        public string YAxisTitle
        {
            get
            {
                return chartControl1.PrimaryYAxis.Title;
            }
            set
            {
                chartControl1.PrimaryYAxis.Title = value;
            }
        }

        /// <summary>
        /// To Get/Set visibility of the chart title
        /// </summary>
        /// 
        [Category("DTGXYPlot")]
        [Browsable(true)]
        [Description("Show/Hide the Chart Title")]
        public bool VisibleChartTitle
        {
            get
            {
                return blnVisibleChartTitle;
            }
            set
            {
                blnVisibleChartTitle = value;
                if (blnVisibleChartTitle)
                {
                    chartControl1.Titles[0].Text = strChartTitle;
                    chartControl1.Refresh();
                }
                else
                {
                    // Hiding clears the displayed text but keeps strChartTitle, so the same title
                    // comes back when it is shown again.
                    chartControl1.Titles[0].Text = string.Empty;
                    chartControl1.Refresh();
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Category("DTGXYPlot")]
        [Description("This property is now obsolete, used for backward compatability")]
        [Browsable(true)]
        public bool VisibleSeriesName
        {
            get
            {
                return blnTemp;
            }
            set
            {
                // Only stores the value; the chart is not affected.
                blnTemp = value;
            }
        }

        /// <summary>
        /// To Get/Set Visibility of Chart Legend
        /// </summary>
        [Description("Show/Hide the legend")]
        [Browsable(true)]
        [Category("DTGXYPlot")]
        public bool VisibleLegend
        {
            get
            {
                return chartControl1.ShowLegend;
            }
            set
            {
                // AddCurve overrides this value: each call hides the legend for one curve and
                // shows it for two or more.
                chartControl1.ShowLegend = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Category("DTGXYPlot")]
        [Browsable(false)]
        public static int XAxisCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        [Category("DTGXYPlot")]
        public static int YAxisCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Category("DTGXYPlot")]
        [Description("Max possible curves")]
        [Browsable(true)]
        public static int CurveCount
        {
            get
            {
                // Matches the six-curve limit in AddCurve and the six colours of CustomPalette.
                return 6;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Description("Enable/Disable Zoom of the chart")]
        [Browsable(true)]
        [Category("DTGXYPlot")]
        public bool EnableZoom
        {
            get
            {
                // Reports only the X zoom flag; the setter always keeps the X and Y flags equal.
                return chartControl1.EnableXZooming;
            }
            set
            {
                chartControl1.EnableXZooming = value;
                chartControl1.EnableYZooming = value;
                chartControl1.Refresh();
            }
        }


        /// <summary>
        /// 
        /// </summary>
        [Category("DTGXYPlot")]
        [Description("This property is now obsolete, used for backward compatability")]
        [Browsable(true)]
        public System.Drawing.Color ChartBackColor
        {
            get
            {
                return clrTemp;
            }
            set
            {
                // ChartBackColor and AreaColor share clrTemp, so setting either one changes what
                // both return; the chart colours are not affected.
                clrTemp = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Description("This property is now obsolete, used for backward compatability")]
        [Browsable(true)]
        [Category("DTGXYPlot")]
        public System.Drawing.Color AreaColor
        {
            get
            {
                return clrTemp;
            }
            set
            {
                clrTemp = value;
            }
        }

        #endregion Properties
    }
}
