/*
 * Connects the plot control to the applet manager and manages its curves, toolbar, CSV export and
 * printing. Register stores the parent resource and the applet item manager, then registers the
 * view. It then rebuilds the toolbar and translates the titles. Later notifications update
 * enmConnectStatus and enmUserLevels, and those two values decide which image the read button
 * shows. Curves are created through AddCurve, which clears the placeholder series when the first
 * real curve arrives, and are filled point by point through DrawCurve. Toolbar clicks are routed
 * by item Name to SaveChartDataToFile, ShowPreviewAndPrint or the ReadCurveFromDevice event, and
 * the print path uses blnLoading and blnRecursion to tell a preview render from a real print.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    #region " Registration and IRegUnregister Members"
    /// <summary>
    /// 
    /// </summary>
    public sealed partial class DTGXYPlot : System.Windows.Forms.UserControl, IRegUnregister
    {
        #region "IRegUnregister Members"
        #region "Registration "
        /// <summary>
        /// Set by Register and cleared by UnRegister; every resource-text lookup for titles,
        /// tooltips and the save dialog goes through it.
        /// </summary>
        private IResource objParent = null;
        private IResourceServer objResourceServer = new ResourceServer();
        /// <summary>
        /// Applet item manager stored by Register; SetAppletItemManagRef and NotifyChanged read
        /// handles and values through this reference, so Register has to run before them.
        /// </summary>
        private IAppletItemManager objAppletRef = null;
        private ICComDlg objComDlg = new ComDlg();
        private IDlg objDlg = Dlg.GetInstance;
        private int intPrivCountryCodeHdl = 0;
        /// <summary>
        /// Static, so one tracing helper is shared by every instance of the control.
        /// </summary>
        private static DTGDebuggerHelper objDebugger = DTGDebuggerHelper.GetInstance;
        /// <summary>
        /// Read only when FormToolbar runs, so the read button appears only if this is already true
        /// when the toolbar is built in the constructor or in Register.
        /// </summary>
        private bool blnUploadButtonVisible = false;
        /// <summary>
        /// Set just before the preview dialog opens, so the first BeginPrint, raised by the
        /// preview's own rendering, is let through; Document_BeginPrint clears it again.
        /// </summary>
        private bool blnLoading = false;
        /// <summary>
        /// True while Document_BeginPrint is itself calling Print, so the nested BeginPrint returns
        /// without prompting a second time.
        /// </summary>
        private bool blnRecursion = false;
        private System.Windows.Forms.PrintPreviewDialog ppdPrintPreviewDlg;
        private PrintDialog pdPrintDialog;
        private PageSettings psPageSettings;
        #endregion "Registration "

        #region " Applet manager reference"
        /// <summary>
        /// Handle received in SetAppletItemManagRef and passed to every registration call below.
        /// </summary>
        private int intViewHandle;
        private int intConnectHdl;
        private int intConnectStatus;
        private int intUserLevelHdl;
        private int intUserLevelValue;

        /// <summary>
        /// Last connect state and user level read in NotifyChanged; both hold the enum defaults
        /// until the first notification arrives.
        /// </summary>
        private ConnectStates enmConnectStatus;
        private SV4USER enmUserLevels;
        #endregion " Applet manager reference"

        #region " Private Method:UpdateItemsOnUserLevelAndConnectStatus"

        /// <summary>
        /// Updates various components in the view based upon connect status. Like disables
        /// some button or items based on current status and user level setting.
        /// 
        /// Called every time when a connect/disconnect event is triggered.
        /// 
        /// </summary>
        private void UpdateItemsOnUserLevelAndConnectStatus()
        {
            // The read button gets its active image only for an operator or administrator while
            // the device is connected; every other combination falls through to the disabled
            // image. Only the image changes here, and ToolBar_ItemClick raises ReadCurveFromDevice
            // without checking these states.
            if (enmUserLevels == SV4USER.OPERATOR || enmUserLevels == SV4USER.ADMINISTRATOR)
            {
                // Connected to the device.
                if (enmConnectStatus == ConnectStates.Connected)
                {
                    chartToolBarReadItem.Image = objResourceServer.GetIcon("load values from device").ToBitmap();
                    return;
                }
            }

            chartToolBarReadItem.Image = objResourceServer.GetImage("ReadDisable");
        }
        #endregion " Private Method:UpdateItemsOnUserLevelAndConnectStatus"

        #region RegisterAppletItem for Connectstatus,Userlevel  CountryCode

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private GeneralCodes RegisterConnectState()
        {
            GeneralCodes enmGenRet = GeneralCodes.E_FAIL;

            // DZ_CONNECT is passed as the user long, so NotifyChanged later receives it in
            // lUserlong and dispatches on it; intConnectHdl receives the handle used there to read
            // the state.
            enmGenRet = objAppletRef.fncRegisterViewAtAppletItem("&&private&&Connect", false, intViewHandle, ref intConnectHdl, (int)AppitemController.DZ_CONNECT, 0);
            return enmGenRet;
        }

        /// <summary>
        /// Registers for Various user levels in the Genset.
        /// </summary>
        /// <returns></returns>
        private GeneralCodes RegisterUserLevels()
        {
            GeneralCodes enmGenRet = GeneralCodes.E_FAIL;

            // Same pattern as the connect registration, keyed by DZ_USERLEVEL, with the handle
            // stored in intUserLevelHdl.
            enmGenRet = objAppletRef.fncRegisterViewAtAppletItem("&&private&&UserLevel", false, intViewHandle, ref intUserLevelHdl, (int)AppitemController.DZ_USERLEVEL, 0);
            return enmGenRet;
        }

        /// <summary>
        /// Sets the culture of the current thread from the country code of the applet manager
        /// </summary>
        /// <returns></returns>
        private GeneralCodes RegisterForCultureInfo()
        {
            GeneralCodes enmGenRet = GeneralCodes.E_FAIL;
            // The culture changes only if both the handle lookup and the value read succeed;
            // otherwise intCountryCode keeps its field default and the failing code is returned.
            enmGenRet = objAppletRef.GetItemHandle("&&private&&CountryCode", out intPrivCountryCodeHdl);

            if (GeneralCodes.S_OK == enmGenRet)
            {
                enmGenRet = objAppletRef.GetUIntValue(intPrivCountryCodeHdl, ref intCountryCode);

                if (GeneralCodes.S_OK == enmGenRet)
                {
                    // The country code is used as a culture identifier, and the culture set on the
                    // thread decides how numbers are formatted afterwards, for example in the CSV
                    // export.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(intCountryCode);
                }
            }
            return enmGenRet;
        }


        #endregion RegisterAppletItem for Connectstatus and Userlevel  and CountryCode

        /// <summary>
        /// This methods sends a print command to the Printer after doing a preview.
        /// </summary>
        private void ShowPreviewAndPrint()
        {
            // Fresh dialogs and page settings are created for each print request and the dialogs
            // are disposed in finally, so nothing carries over from an earlier request.
            pdPrintDialog = new PrintDialog();
            psPageSettings = new PageSettings();
            ppdPrintPreviewDlg = new System.Windows.Forms.PrintPreviewDialog();
            try
            {
                // Titles[0] must exist, because its text becomes the print job's document name.
                chartControl1.PrintDocument.DocumentName= chartControl1.Titles[0].Text;
                pdPrintDialog.Document = chartControl1.PrintDocument;
                pdPrintDialog.Document.DefaultPageSettings = psPageSettings;
                ppdPrintPreviewDlg.Document = pdPrintDialog.Document;
                // Removing before adding leaves exactly one BeginPrint handler on the chart's
                // document, even though this runs on every print request.
                ppdPrintPreviewDlg.Document.BeginPrint -= new PrintEventHandler(Document_BeginPrint);
                ppdPrintPreviewDlg.Document.BeginPrint += new PrintEventHandler(Document_BeginPrint);
                // Marks the next BeginPrint as the preview render rather than a real print.
                blnLoading = true;
                ppdPrintPreviewDlg.ShowDialog();
            }
            catch (System.IO.DriveNotFoundException exDrvNfoundEx)
            {
                // Print and I/O failures are only traced, so the caller never sees these
                // exceptions.
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, exDrvNfoundEx.Message + exDrvNfoundEx.StackTrace);
            }
            catch (System.Drawing.Printing.InvalidPrinterException exInvalidPrinterEx)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, exInvalidPrinterEx.Message + exInvalidPrinterEx.StackTrace);
            }
            catch (System.IO.IOException exIOex)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, exIOex.Message + exIOex.StackTrace);
            }
            catch (System.InvalidOperationException exInvalidOpEx)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, exInvalidOpEx.Message + exInvalidOpEx.StackTrace);
            }
            finally
            {
                ///
                /// To release unmanaged resources
                ///
                ppdPrintPreviewDlg.Dispose();
                pdPrintDialog.Dispose();                
            }
        }
        /// <summary>
        /// Flow for one request: the preview renders with blnLoading true, and this handler lets
        /// that render through and clears the flag. When the user prints from the preview,
        /// blnLoading is false, so that print is cancelled and the standard print dialog is shown.
        /// On OK the document is printed again with blnRecursion set, and the nested BeginPrint
        /// returns at once so the job goes ahead.
        /// </summary>
        private void Document_BeginPrint(object sender, PrintEventArgs e)
        {
            if (blnRecursion)
            {
                return;
            }

            if (!blnLoading)
            {
                e.Cancel = true;
                // Cancelling first means the preview's own print produces nothing; output comes
                // only from the Print call below, on the printer the user chose.
                if (pdPrintDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    blnRecursion = true;
                    pdPrintDialog.Document.Print();
                    blnRecursion = false;
                }
            }
            // Reached after the preview render and after the dialog path, so the next BeginPrint
            // is treated as a real print.
            blnLoading = false;
        }
        /// <summary>
        /// To save chart data to CSV file
        /// </summary>
        private void SaveChartDataToFile()
        {
            string strFilePath = string.Empty;

            try
            {
                // Needs objParent; before Register it is null, and the NullReferenceException that
                // follows is caught below, so nothing is saved.
                objComDlg.Title = objParent.GetTextFromResource("DTM_SAVE_XYPLOT");
                objComDlg.Filter = "CSV Files (*.CSV)|*.csv";
                objComDlg.CheckFileExists = false;
                objComDlg.CheckPathExists = true;
                objComDlg.DefaultExt = ".CSV";
                objComDlg.AddExtension = true;
                // The dialog result arrives as an int and is cast to DialogResult; anything other
                // than OK returns without writing.
                DialogResult enmDialogRes = (DialogResult)objComDlg.ShowSaveFileDialog();

                string strLine = string.Empty;

                if (enmDialogRes == System.Windows.Forms.DialogResult.OK)
                {
                    strFilePath = objComDlg.FileName;
                }
                else
                {
                    /// Cancel
                    return;
                }

                if (string.IsNullOrEmpty(strFilePath))
                    return;

                // File layout: a first line of XYPlot or Histogram, then for each series its name,
                // an optional X;Y title header, one x;y line per point and a blank line. With the
                // designer defaults, series Default0 gives Default0, then X Axis Title;Y Axis
                // Title, then 1;15, 2;20 and so on.
                System.Text.StringBuilder strbAllLines = new System.Text.StringBuilder();
                int intSeriesIndex = 0;
                if (!blnHistogram)
                {
                    strbAllLines.Append("XYPlot");
                }
                else
                {
                    strbAllLines.Append("Histogram");
                }
                strbAllLines.Append("\n");
                intSeriesIndex = 0;
                string strSeriesName = string.Empty;
                foreach (Syncfusion.Windows.Forms.Chart.ChartSeries chartSeries in chartControl1.Series)
                {
                    int intTotalPoints = chartSeries.Points.Count;
                    strSeriesName = chartControl1.Series[intSeriesIndex].Name;
                    strbAllLines.Append(strSeriesName);
                    strbAllLines.Append("\n");

                    // The header row is written only when both axis titles are non-empty, so a
                    // file can lack it.
                    if (!string.IsNullOrEmpty(XAxisTitle) && !string.IsNullOrEmpty(YAxisTitle))
                    {                        
                        strbAllLines.Append(XAxisTitle);
                        strbAllLines.Append(";");
                        strbAllLines.Append(YAxisTitle);                        
                        strbAllLines.Append("\n");
                    }

                    for (int intPointIndex = 0; intPointIndex < intTotalPoints; intPointIndex++)
                    {
                        Syncfusion.Windows.Forms.Chart.ChartPoint cp;
                        cp = chartSeries.Points[intPointIndex];
                        // Append(double) formats with the current thread culture, which
                        // RegisterForCultureInfo may have changed, so the decimal separator
                        // depends on the country code; only the first Y value of each point is
                        // written.
                        strbAllLines.Append(cp.X);
                        strbAllLines.Append(";");
                        strbAllLines.Append(cp.YValues[0]);
                        strbAllLines.Append("\n");
                    }
                    intSeriesIndex++;
                    strbAllLines.Append("\n");
                }

                strLine = strbAllLines.ToString();
                // An existing file is overwritten, and the text is encoded as UTF-16
                // (Encoding.Unicode); WriteLine adds one more line break after the last blank
                // line.
                using (System.IO.StreamWriter objSW = new System.IO.StreamWriter(strFilePath, false, System.Text.Encoding.Unicode))
                {
                    objSW.WriteLine(strLine);
                }
            }
            catch (System.NullReferenceException objNullRefEx)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objNullRefEx.Message + objNullRefEx.StackTrace);
            }
            catch (System.UnauthorizedAccessException objUnAuthEx)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objUnAuthEx.Message + objUnAuthEx.StackTrace);
            }
            catch (System.IO.FileNotFoundException objFileNotFoundEx)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objFileNotFoundEx.Message + objFileNotFoundEx.StackTrace);
            }
            catch (System.IO.IOException objIOex)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objIOex.Message + objIOex.StackTrace);
            }
            catch (System.IndexOutOfRangeException objIndexOutRangeEx)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objIndexOutRangeEx.Message + objIndexOutRangeEx.StackTrace);
            }
            catch (ArgumentException objArgEx)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objArgEx.Message + objArgEx.StackTrace);
            }
        }

        /// <summary>
        /// Destroys all the series and resets the new set of series to Empty
        /// </summary>
        public void Reset()
        {
            try
            {
                int intSeriesCount = chartControl1.Series.Count;

                // Removing from the last index downward keeps the remaining indices valid while
                // the collection shrinks.
                for (int intCount = intSeriesCount - 1; intCount >= 0; intCount--)
                {
                    chartControl1.Series.RemoveAt(intCount);
                }

                // The placeholder series added next is not counted, so the next AddCurve sees zero
                // curves and removes it before adding the first real curve.
                intCurveCount = 0;
                chartControl1.ShowLegend = false;
                AddNewSeries("Default");

            }
            catch (System.IndexOutOfRangeException objIndexOutOfRange)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objIndexOutOfRange.Message + objIndexOutOfRange.StackTrace);
            }
        }

        /// <summary>
        /// Number of curves added through AddCurve since the last Reset; it also selects the
        /// palette colour in AddNewSeries and is capped at 6.
        /// </summary>
        private int intCurveCount = 0;
        private bool blnShowLegendCheckBox;
        private bool blnHistogram;
        private bool blnTemp;
        private EnumLegendPosition objLegendPos;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="axisUnit"></param>
        /// <param name="minRange"></param>
        /// <param name="maxRange"></param>
        /// <param name="intervals"></param>
        /// <param name="axisColor"></param>
        /// <param name="drawGrid"></param>
        /// <param name="gridColor"></param>
        /// <returns></returns>
        public int AddXAxis(String axisUnit, double minRange, double maxRange, double intervals, System.Drawing.Color axisColor, bool drawGrid, System.Drawing.Color gridColor)
        {
            // Only the unit is applied, as the X axis title; the returned 0 passes the
            // non-negative axis check in the four-argument AddCurve.
            chartControl1.PrimaryXAxis.Title = axisUnit;
            return 0;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="axisUnit"></param>
        /// <param name="minRange"></param>
        /// <param name="maxRange"></param>
        /// <param name="intervals"></param>
        /// <param name="axisColor"></param>
        /// <param name="drawGrid"></param>
        /// <param name="gridColor"></param>
        /// <returns></returns>
        public int AddYAxis(String axisUnit, double minRange, double maxRange, double intervals, System.Drawing.Color axisColor, bool drawGrid, System.Drawing.Color gridColor)
        {
            // Only the unit is applied, as the Y axis title; the returned index is 1.
            chartControl1.PrimaryYAxis.Title = axisUnit;
            return 1;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="seriesName"></param>
        private void AddNewSeries(string seriesName)
        {
            Syncfusion.Windows.Forms.Chart.ChartSeries mySeries1 = new Syncfusion.Windows.Forms.Chart.ChartSeries(seriesName);

            // Histogram mode creates column series with a 1-pixel border; otherwise line series of
            // width 2, the same as the designer series.
            if (!blnHistogram)
            {
                mySeries1.Type = Syncfusion.Windows.Forms.Chart.ChartSeriesType.Line;
                mySeries1.Style.Border.Width = 2f;
            }
            else
            {
                mySeries1.Type = Syncfusion.Windows.Forms.Chart.ChartSeriesType.Column;
                mySeries1.Style.Border.Width = 1f;
            }
            // The colour is taken from the six-entry CustomPalette at intCurveCount, before the
            // caller increments it. The first curve gets entry 0, and the sixth gets entry 5, the
            // highest index AddCurve reaches before it starts returning -1.
            System.Drawing.Color clrChartSeries = (System.Drawing.Color)chartControl1.CustomPalette.GetValue(intCurveCount);
            // PatternStyle.None with the same colour given twice gives a solid fill.
            mySeries1.Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.PatternStyle.None, clrChartSeries, clrChartSeries);
            chartControl1.Series.Add(mySeries1);
        }

        /// <summary>
        /// To create a new curve in the XYcontrol
        /// </summary>
        /// <param name="curveName"></param>
        /// <returns></returns>
        public int AddCurve(string curveName)
        {
            try
            {
                // At most six curves, the same limit as CurveCount and the palette size; the
                // seventh call returns -1 and changes nothing.
                if (intCurveCount >= 6)
                {
                    return -1;
                }

                // The first real curve replaces every existing series, such as the designer
                // samples or Reset's placeholder; later curves are appended.
                if (0 == intCurveCount)
                {
                    if (chartControl1.Series.Count > 0)
                    {
                        int intSeriesCount = chartControl1.Series.Count;
                        for (int intCount = intSeriesCount - 1; intCount >= 0; intCount--)
                        {
                            chartControl1.Series.RemoveAt(intCount);
                        }
                    }
                    AddNewSeries(curveName);
                }
                else
                {
                    AddNewSeries(curveName);
                }

                intCurveCount++;
                
                // The legend appears from the second curve onward.
                if (intCurveCount == 1)
                {
                    chartControl1.ShowLegend = false;
                }
                else
                {
                    chartControl1.ShowLegend = true;
                }

               
                // Legend checkboxes are forced on above three curves, follow VisibleLegendCheckBox
                // for two or three curves, and are off for one. For example, with that property
                // false, the third curve leaves them hidden and the fourth shows them.
                if (intCurveCount > 3)
                {
                    chartControl1.Legend.VisibleCheckBox = true;
                }
                else if (intCurveCount >= 2 && blnShowLegendCheckBox)
                {
                    chartControl1.Legend.VisibleCheckBox = true;
                }
                else
                {
                    chartControl1.Legend.VisibleCheckBox = false;
                }
                
                // The returned index equals the series position, because the first curve cleared
                // the collection; it is the curveIndex that DrawCurve expects.
                return intCurveCount - 1;
            }
            catch (System.NullReferenceException objNullRefEx)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objNullRefEx.Message + objNullRefEx.StackTrace);
                return -1;
            }
            catch (System.IndexOutOfRangeException objIndexOutOfRange)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objIndexOutOfRange.Message + objIndexOutOfRange.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="curveName"></param>
        /// <param name="axisXIndex"></param>
        /// <param name="axisYIndex"></param>
        /// <param name="curveColor"></param>
        /// <returns></returns>
        public int AddCurve(string curveName, int axisXIndex, int axisYIndex, System.Drawing.Color curveColor)
        {
            // This overload limits by Series.Count rather than intCurveCount, so a placeholder
            // series counts toward the six, and the axis indices are only checked for being
            // negative. Unlike the one-argument overload it has no exception handlers, so
            // exceptions reach the caller.
            if (axisXIndex < 0 || axisYIndex < 0 || chartControl1.Series.Count >= 6)
            {
                return -1;
            }

            if (0 == intCurveCount)
            {
                if (chartControl1.Series.Count > 0)
                {

                    for (int intCount = chartControl1.Series.Count - 1; intCount >= 0; intCount--)
                    {
                        chartControl1.Series.RemoveAt(intCount);
                    }
                }
                AddNewSeries(curveName);
            }
            else
            {
                AddNewSeries(curveName);
            }

            // From here on, the legend and return rules match the one-argument overload.
            intCurveCount++;

            if (intCurveCount == 1)
            {
                chartControl1.ShowLegend = false;
            }
            else
            {
                chartControl1.ShowLegend = true;
            }

            if (intCurveCount > 3)
            {
                chartControl1.Legend.VisibleCheckBox = true;
            }
            else if (intCurveCount >= 2 && blnShowLegendCheckBox)
            {
                chartControl1.Legend.VisibleCheckBox = true;
            }
            else
            {
                chartControl1.Legend.VisibleCheckBox = false;
            }

            
            return intCurveCount - 1;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="curveIndex"></param>
        /// <param name="valueX"></param>
        /// <param name="valueY"></param>
        public void DrawCurve(int curveIndex, double valueX, double valueY)
        {
            try
            {
                // An out-of-range curve index is ignored without tracing.
                if (curveIndex >= chartControl1.Series.Count || curveIndex < 0)
                    return;
                // A point is skipped when one with exactly the same X and first Y value already
                // exists. The check scans every point, so each call takes time in proportion to
                // the series length. For example, drawing (2, 20) twice adds it once, while (2,
                // 21) is still added.
                foreach (Syncfusion.Windows.Forms.Chart.ChartPoint _point in chartControl1.Series[curveIndex].Points)
                    if (_point.X == valueX && _point.YValues[0] == valueY)
                        return;
                chartControl1.Series[curveIndex].Points.Add(valueX, new double[] { valueY });
            }
            catch (System.IndexOutOfRangeException objIndexOutOfRange)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objIndexOutOfRange.Message + objIndexOutOfRange.StackTrace);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        bool IRegUnregister.CommitParameterChange()
        {
            // These interface members return fixed values whatever the control's state.
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        DataState IRegUnregister.ControlDataChanged()
        {
            return DataState.VALID_DATA_NOT_MODIFIED;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        bool IRegUnregister.DiscardParameterChange()
        {
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        bool IRegUnregister.RefreshResourceString()
        {
            return true;
        }

        /// <summary>
        /// Registers the view at the applet item manager and prepares the toolbar and the texts
        /// </summary>
        /// <param name="clsAppletItemManager"></param>
        /// <param name="Parent"></param>
        /// <returns></returns>
        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
            GeneralCodes enmGenRet = GeneralCodes.E_FAIL;
            objParent = Parent;
            objAppletRef = clsAppletItemManager;

            // A null manager leaves enmGenRet at E_FAIL, so registration fails before the toolbar
            // is touched.
            if (objAppletRef != null)
            {
                enmGenRet = objAppletRef.fncRegisterView(this);
            }

            if (enmGenRet != GeneralCodes.S_OK)
            {
                return GeneralCodes.E_FAIL;
            }

            // These run only after successful registration. FormToolbar runs again now that
            // objParent is set, so the tooltips can be looked up, and SetAxisTitlesAndChartName
            // translates the current titles.
            RegisterPlotItems();
            FormToolbar();
            SetAxisTitlesAndChartName();
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        GeneralCodes IRegUnregister.UnRegister()
        {
            // Drops the references taken in Register, along with the file dialog.
            objParent = null;
            objAppletRef = null;
            objComDlg = null;
            return GeneralCodes.S_OK;
        }


        #endregion "IRegUnregister Members"

        #region "Internationlization"
        /// <summary>
        /// 
        /// </summary>
        private void SetAxisTitlesAndChartName()
        {
            // The current title text is used as a resource key and replaced by the text found for
            // it, so titles set before Register should be resource IDs; empty titles are left as
            // they are.
            if (!string.IsNullOrEmpty(chartControl1.PrimaryYAxis.Title))
            {
                chartControl1.PrimaryYAxis.Title = objParent.GetTextFromResource(chartControl1.PrimaryYAxis.Title);
            }

            if (!string.IsNullOrEmpty(chartControl1.PrimaryXAxis.Title))
            {
                chartControl1.PrimaryXAxis.Title = objParent.GetTextFromResource(chartControl1.PrimaryXAxis.Title);
            }
            if (!string.IsNullOrEmpty(chartControl1.Titles[0].Text))
            {
                chartControl1.Titles[0].Text = objParent.GetTextFromResource(chartControl1.Titles[0].Text);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="resourceID"></param>
        /// <returns></returns>
        private String GetToolTip(String resourceID)
        {
            string strGetToolTip = string.Empty;
            strGetToolTip = objParent.GetTextFromResource(resourceID);

            // Only the first ampersand is removed; for example, a resource text of &Save becomes
            // Save.
            int intSeparationStr = strGetToolTip.IndexOf('&');
            if (intSeparationStr >= 0)
            {
                strGetToolTip = strGetToolTip.Remove(intSeparationStr, 1);
            }
            return strGetToolTip;
        }


        #endregion "Internationlization"
        
        /// <summary>
        /// 
        /// </summary>
        private void FormToolbar()
        {
            try
            {

                // The designer's standard toolbar items are cleared and replaced by this control's
                // own buttons; the Name values set below are what ToolBar_ItemClick switches on.
                if (chartControl1.ToolBar.Items.Count > 0)
                {
                    chartControl1.ToolBar.Items.Clear();
                }

                chartToolBarSaveItem.Image = objResourceServer.GetImage("SaveToCSV");
                chartToolBarSaveItem.Name = "Save";

                chartToolBarPrintItem.Image = objResourceServer.GetImage("PrintHS");
                chartToolBarPrintItem.Name = "Print";

                // Tooltips need objParent, so the constructor's call leaves them empty and the
                // call from Register fills them in.
                if (objParent != null)
                {
                    chartToolBarSaveItem.ToolTip = GetToolTip("DTGUserCurve_Save");
                    chartToolBarPrintItem.ToolTip = GetToolTip("DTGUserCurve_Print");
                }

                chartControl1.ToolBar.Items.Add(chartToolBarSaveItem);

                chartControl1.ToolBar.Items.Add(chartToolBarPrintItem);

                if (blnUploadButtonVisible)
                {
                    chartToolBarReadItem.Image = objResourceServer.GetIcon("load values from device").ToBitmap();
                    chartToolBarReadItem.Name = "ReadCurve";

                    chartControl1.ToolBar.Items.Add(chartToolBarSplitter1);
                    chartControl1.ToolBar.Items.Add(chartToolBarReadItem);
                    if (objParent != null)
                    {
                        chartToolBarReadItem.ToolTip = GetToolTip("DTM_LoadFDev");
                    }
                }



                chartControl1.ToolBar.ShowGrip = false;
                // Unsubscribing first keeps a single handler, although FormToolbar runs from both
                // the constructor and Register.
                chartControl1.ToolBar.ItemClick -= new System.EventHandler(ToolBar_ItemClick);
                chartControl1.ToolBar.ItemClick += new System.EventHandler(ToolBar_ItemClick);
            }
            catch (System.NullReferenceException objNullReference)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, objNullReference.Message + objNullReference.StackTrace);
            }
        }


        /// <summary>
        /// Minimum and Maximum size for the control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTGXYPlot_Resize(object sender, EventArgs e)
        {
            // The size is clamped to at least 575 by 390. Setting Width or Height here raises
            // Resize again, and that call then finds the size within bounds and changes nothing.
            if (this.Width < 575)
            {
                this.Width = 575;
            }

            if (this.Height < 390)
            {
                this.Height = 390;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolBar_ItemClick(object sender, EventArgs e)
        {
            // A sender that is not a ChartToolBarItem yields null, and reading its Name then
            // throws the NullReferenceException caught below.
            Syncfusion.Windows.Forms.Chart.ChartToolBarItem tempChartToolBarButton = sender as Syncfusion.Windows.Forms.Chart.ChartToolBarItem;

            try
            {
                switch (tempChartToolBarButton.Name)
                {
                    case "Save":
                        SaveChartDataToFile();
                        break;

                    case "Print":
                        ShowPreviewAndPrint();
                        break;

                    case "ReadCurve":
                        // The read button only raises ReadCurveFromDevice with null event args;
                        // loading the data is left to the subscriber, and nothing happens when
                        // there is no subscriber.
                        if (ReadCurveFromDevice != null)
                        {
                            ReadCurveFromDevice(this, null);
                        }
                        break;
                }
            }

            catch (System.NullReferenceException objNullRef)
            {
                objDebugger.DTGTraceMessage(strControlName, Severity.Error, objNullRef.Message + objNullRef.StackTrace);
            }
        }
    }
    #endregion "Registration and IRegUnregister Members"
}
