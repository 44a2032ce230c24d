/*
 * Persists and restores the trend control's data and view settings. While recording,
 * FormTrendLogFileName builds a CSV path from the save path, the date and an instance token, and
 * LogTrendData appends a header when the first record is written or the configuration changes,
 * then one row per call. LoadDataFile reads such a CSV back into chart series, either replacing
 * the plotted curves or adding them beside the current ones for comparison, which CheckForCompare
 * gates. GetCurrentSettingsValues and SetCurrentSettingsValues turn the save path, the auto-save
 * flag and each curve slot's visibility and selection into a '#'/'%' string in
 * objTrendView.strObjectData and back. State shared across these includes intConfigCurveCount,
 * blnConfigurationChanged, blnIsFirstRecord, strTrendLogFileName and the cmbCurve Tag marks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Text;
using DRAVEVIO.DTM500.Library;
using Syncfusion.Windows.Forms.Chart;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// Summary description for UserControl.
	/// </summary>
	#region WrapperClass
	public sealed partial class DTGTrend : System.Windows.Forms.UserControl, IRegUnregister, IContextHelp
	{
		#region Private functions

		/// <summary>
		/// Process update min max for the curve defined by the index.
		/// </summary>
		/// <param name="intIndex">index of the curve</param>
		private void RefreshMinMax(int intIndex)
		{
				
				// intCount walks the five curve slots in order, and a slot past the first is
				// checked only while its position is below intConfigCurveCount. Example: with
				// intConfigCurveCount = 2 and intIndex = 3, slots 0 and 1 are compared with 3, and
				// slots 2 to 4 are skipped because 2, 3 and 4 are not below 2. If the same curve
				// is selected in several slots, each matching axis is updated.
				int intCount=0;
				try
				{
                    // With no configured curves, no slot is touched, not even the first.
                    if (intConfigCurveCount > 0)
                    {
                        if (cmbCurve1.SelectedIndex == intIndex)
                        {
                            // The first argument is the slot (axis) position and the second is the
                            // curve index that slot shows.
                            SetAxisMinMax(0, intIndex);
                        }
                        intCount++;
                        if ((intCount < intConfigCurveCount) && (cmbCurve2.SelectedIndex == intIndex))
                        {
                            SetAxisMinMax(1, intIndex);
                        }
                        intCount++;
                        if ((intCount < intConfigCurveCount) && (cmbCurve3.SelectedIndex == intIndex))
                        {
                            SetAxisMinMax(2, intIndex);
                        }
                        intCount++;
                        if ((intCount < intConfigCurveCount) && (cmbCurve4.SelectedIndex == intIndex))
                        {
                            SetAxisMinMax(3, intIndex);
                        }
                        intCount++;
                        if ((intCount < intConfigCurveCount) && (cmbCurve5.SelectedIndex == intIndex))
                        {
                            SetAxisMinMax(4, intIndex);
                        }
                    }
				}
				catch(InvalidCastException objX)
				{
                    // Exceptions are only traced and not rethrown, so the caller gets no signal,
                    // and axes already updated before the failure keep their new range.
                    objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, objX.Message + objX.StackTrace);
				}
				catch(ArgumentException exAEx)
				{
                    objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exAEx.Message + exAEx.StackTrace);
				}
				catch(NullReferenceException exNull)
				{
                    objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Error, exNull.Message + exNull.StackTrace);
				}
		}

		/// <summary>
		/// This Function handles the generation of the log file name for the trend data.
		/// </summary>
		/// <returns>true if the log file name could be formed</returns>
		private bool FormTrendLogFileName()
        {
            // A single space counts as no path as well, because GetCurrentSettingsValues stores a
            // space when strSavePath is empty.
            if (string.IsNullOrEmpty(strSavePath))
				return false;
            if (string.Compare(strSavePath," ")==0)
				return false;

			String strTempDate;
			// Only the local calendar date is used, so all records from one day and one instance
			// share a file.
			DateTime currentdate=DateTime.Now.Date;
			// The date is formatted with the ko-KR culture's short date pattern rather than the
			// current culture, so the date part of the name does not change with the user's
			// locale.
			DateTimeFormatInfo objDateTimeInfoShortDate = new CultureInfo("ko-KR").DateTimeFormat;		
			// A non-empty LogFilename is appended directly after the date, with no separator.
			if((LogFilename.Length) != 0)
				strTempDate = currentdate.ToString("d", objDateTimeInfoShortDate) + LogFilename;
			else
				strTempDate = currentdate.ToString("d", objDateTimeInfoShortDate);
            
			// The instance token comes from the current time as a Windows file time, so it is
			// regenerated on the first call and after every configuration change. That gives the
			// new configuration a new file, and objTrendView is told through SetlogInstanceInfo.
			if(string.IsNullOrEmpty(strLogInstanceInfo) || blnConfigurationChanged)
			{
				strLogInstanceInfo = System.DateTime.Now.ToFileTime().ToString(objCurrentCultureInfo);
                objTrendView.SetlogInstanceInfo();
			}

			try
			{
				// CreateDirectory also creates missing parent folders, and does nothing if the
				// folder already exists.
				Directory.CreateDirectory(strSavePath);
                // Example: strSavePath "C:\Logs", strLogFileSubName "Trend", date text D,
                // LogFilename "_A" and token 1234 give "C:\Logs\Trend-D_A(1234).csv".
                strTrendLogFileName = strSavePath + "\\" + strLogFileSubName + "-" + strTempDate + "(" + strLogInstanceInfo + ")" + ".csv";
			}
			// If the directory is ReadOnly.
			catch(UnauthorizedAccessException)
			{
				// Clearing the name makes LogTrendData return at its first check, so no records
				// are written until a usable path is set.
				strTrendLogFileName = String.Empty;
				objDlg.DTGMessageBox(TextFromResource(RES_ACCESS_ERROR) + strSavePath, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, TextFromResource(RES_ACCESS),"",0);
				return false;
			}
			catch(NullReferenceException ex1)
			{
				// For this and the following failures the exception comes from CreateDirectory
				// before the assignment, so strTrendLogFileName keeps whatever value it had
				// before.
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error, ex1.Message + ex1.StackTrace);
				return false;
			}
			catch(IOException ex2)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error, ex2.Message + ex2.StackTrace);
				return false;
			}
			catch(IndexOutOfRangeException ex3)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error, ex3.Message + ex3.StackTrace);
				return false;
			}
			catch(ArgumentException ex4)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error, ex4.Message + ex4.StackTrace);
				return false;
			}
			return true;
		}

		/// <summary>
		/// This Function handles the Logging the Trend Data in to the log file.
		/// </summary>
		/// <param name="dateTime">DateTime to be logged for custom data</param>
		private void LogTrendData(string dateTime)
		{
			// drResult is a field that the write-error dialog below overwrites, so logging goes on
			// only while it still holds OK and a file name has been formed.
			if(string.IsNullOrEmpty(strTrendLogFileName) || drResult != System.Windows.Forms.DialogResult.OK)
				return;
			if(chkAutoSave.Checked == false)
				return;
			// A changed configuration gets a fresh name and token first. The flag itself is
			// cleared only after the header is built, so the new file also gets a header.
			if(blnConfigurationChanged)
			{
				FormTrendLogFileName();
			}

			int column = 0;
			FileStream objStream = null;

			try
			{
				// FileMode.Append creates the file if it does not exist and positions the stream
				// at its end.
				objStream = new FileStream(strTrendLogFileName,FileMode.Append);
			}
			catch(Exception exWrite) when (exWrite is IOException || exWrite is UnauthorizedAccessException)
			{
				// The field is reset before the dialog so that its new value is whatever the user
				// answered.
				drResult = System.Windows.Forms.DialogResult.None;
				drResult = objDlg.DTGMessageBox(TextFromResource(RES_FILE_WRITE_ERROR), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,TextFromResource(TREND),"",0);
				if(drResult == System.Windows.Forms.DialogResult.OK)
					return;
			}
			catch(ArgumentException exOpen)
			{
				// An ArgumentException here, for example from invalid path characters, is traced
				// and the record is dropped.
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error, exOpen.Message + exOpen.StackTrace);
				return;
			}
			StringBuilder strBuilder = new StringBuilder();
			string logString = string.Empty;
			try
			{
				// The header has two lines: the group box text, then TIME followed by one
				// ';'-prefixed curve name per included slot. Commas in names become '.'.
				if (blnIsFirstRecord || blnConfigurationChanged)
				{
					StringBuilder strHeader = new StringBuilder();
					strHeader.Append(grpTrendValues.Text);
					strHeader.Append("\n");
					strHeader.Append(TIME);
					// Write CSV file for first record
                    for (column = 0; column < objCurveProp.GetLength(0); column++)
					{
                        // The loop runs over the rows of objCurveProp, but only rows 0 to 4 have
                        // cases, so any further rows add no column.
                        switch (column)
                        {
                            case 0:
                                if (chkVisibleCurve1.Checked) // Curve1 header
                                {
                                    // Tag 1 marks the slot as a column in the file and Tag 0
                                    // excludes it. The value pass below reads these marks, so each
                                    // row has the same columns as the header.
                                    cmbCurve1.Tag = 1;
                                    strHeader.Append(";");
                                    strHeader.Append(cmbCurve1.SelectedItem.ToString().Replace(',', '.'));
                                }
                                else
                                    cmbCurve1.Tag = 0;
                                break;
                            case 1:
                                if (chkVisibleCurve2.Checked) // Curve2 header
                                {
                                    // A curve whose name already appears in the header text gets
                                    // Tag 0, so a curve selected in two slots produces one column.
                                    // Because this is a substring test, a name contained in an
                                    // earlier one is skipped as well.
                                    if ((cmbCurve2.SelectedItem != null) && (strHeader.ToString().Contains(cmbCurve2.SelectedItem.ToString())))
                                        cmbCurve2.Tag = 0;
                                    else if (cmbCurve2.SelectedItem != null)
                                    {
                                        cmbCurve2.Tag = 1;
                                        strHeader.Append(";");
                                        strHeader.Append(cmbCurve2.SelectedItem.ToString().Replace(',', '.'));
                                    }
                                }
                                else
                                    cmbCurve2.Tag = 0;
                                break;
                            case 2:
                                if (chkVisibleCurve3.Checked) // Curve3 header
                                {
                                    if ((cmbCurve3.SelectedItem != null) && (strHeader.ToString().Contains(cmbCurve3.SelectedItem.ToString())))
                                        cmbCurve3.Tag = 0;
                                    else if (cmbCurve3.SelectedItem != null)
                                    {
                                        cmbCurve3.Tag = 1;
                                        strHeader.Append(";");
                                        strHeader.Append(cmbCurve3.SelectedItem.ToString().Replace(',', '.'));
                                    }
                                }
                                else
                                    cmbCurve3.Tag = 0;
                                break;
                            case 3:
                                if (chkVisibleCurve4.Checked) // Curve4 header
                                {
                                    if ((cmbCurve4.SelectedItem != null) && (strHeader.ToString().Contains(cmbCurve4.SelectedItem.ToString())))
                                        cmbCurve4.Tag = 0;
                                    else if (cmbCurve4.SelectedItem != null)
                                    {
                                        cmbCurve4.Tag = 1;
                                        strHeader.Append(";");
                                        strHeader.Append(cmbCurve4.SelectedItem.ToString().Replace(',', '.'));
                                    }
                                }
                                else
                                    cmbCurve4.Tag = 0;
                                break;
                            case 4:
                                if (chkVisibleCurve5.Checked) // Curve5 header
                                {
                                    if ((cmbCurve5.SelectedItem != null) && (strHeader.ToString().Contains(cmbCurve5.SelectedItem.ToString())))
                                        cmbCurve5.Tag = 0;
                                    else if (cmbCurve5.SelectedItem != null)
                                    {
                                        cmbCurve5.Tag = 1;
                                        strHeader.Append(";");
                                        strHeader.Append(cmbCurve5.SelectedItem.ToString().Replace(',', '.'));
                                    }
                                }
                                else
                                    cmbCurve5.Tag = 0;
                                break;
                        }
					}
                    // Both flags are cleared here, so later calls write data rows only until the
                    // configuration changes again.
                    if (blnConfigurationChanged)
                    {
                        blnConfigurationChanged = false;
                    }
                    if (blnIsFirstRecord)
                    {
                        blnIsFirstRecord = false;
                    }
                    // Write the header to the output file and close it...
                    StreamWriter objStreamWriter = new StreamWriter(objStream, Encoding.Unicode);
                    objStreamWriter.WriteLine(strHeader.ToString());
                    // Closing the writer also closes objStream, which is why the stream is opened
                    // again before the data row is written.
                    objStreamWriter.Close();
                    objStream.Close();
                    // Open it again in Append mode
                    objStream = new FileStream(strTrendLogFileName,FileMode.Append);
				}
				// Prepare for subsequent writes.
				strBuilder = new StringBuilder();
				logString	= string.Empty;
				// With blnCustomTime the caller's dateTime text is written unchanged; otherwise
				// the current local time is formatted with objCurrentCultureInfo.
				string strDateTime = string.Empty;
				// Write Time
				if(blnCustomTime)
					strDateTime = dateTime.ToString(objCurrentCultureInfo);
				else
					strDateTime = DateTime.Now.ToString(objCurrentCultureInfo);
				strBuilder.Append(strDateTime);
				// Write other values
                for (column = 0; column < objCurveProp.GetLength(0); column++)
				{
                    switch (column)
                    {
                        case 0:
                            if (chkVisibleCurve1.Checked) // Curve1 header
                            {
                                // Tag is compared as text with "1". A marked slot adds ";", the
                                // displayed value, a space, and the unit from arr_m_Unit at the
                                // combo's selected index, for example ";12.5 bar". LoadDataFile
                                // later splits fields on that space.
                                if (cmbCurve1.Tag.ToString() == 1.ToString(objCurrentCultureInfo))
                                {
                                    strBuilder.Append(";");
                                    string strTempLog = dtgtxtValue1.Text + " ";
                                    strBuilder.Append(strTempLog);
                                    strBuilder.Append(arr_m_Unit[cmbCurve1.SelectedIndex]);
                                }
                            }
                            break;
                        case 1:
                            if (chkVisibleCurve2.Checked) // Curve2 header
                            {
                                if (cmbCurve2.Tag.ToString() == 1.ToString(objCurrentCultureInfo))
                                {
                                    strBuilder.Append(";");
                                    string strTempLog = dtgtxtValue2.Text + " ";
                                    strBuilder.Append(strTempLog);
                                    strBuilder.Append(arr_m_Unit[cmbCurve2.SelectedIndex]);
                                }
                            }
                            break;
                        case 2:
                            if (chkVisibleCurve3.Checked) // Curve3 header
                            {
                                if (cmbCurve3.Tag.ToString() == 1.ToString(objCurrentCultureInfo))
                                {
                                    strBuilder.Append(";");
                                    string strTempLog = dtgtxtValue3.Text + " ";
                                    strBuilder.Append(strTempLog);
                                    strBuilder.Append(arr_m_Unit[cmbCurve3.SelectedIndex]);
                                }
                            }
                            break;
                        case 3:
                            if (chkVisibleCurve4.Checked) // Curve4 header
                            {
                                if (cmbCurve4.Tag.ToString() == 1.ToString(objCurrentCultureInfo))
                                {
                                    strBuilder.Append(";");
                                    string strTempLog = dtgtxtValue4.Text + " ";
                                    strBuilder.Append(strTempLog);
                                    strBuilder.Append(arr_m_Unit[cmbCurve4.SelectedIndex]);
                                }
                            }
                            break;
                        case 4:
                            if (chkVisibleCurve5.Checked) // Curve5 header
                            {
                                if (cmbCurve5.Tag.ToString() == 1.ToString(objCurrentCultureInfo))
                                {
                                    strBuilder.Append(";");
                                    string strTempLog = dtgtxtValue5.Text + " ";
                                    strBuilder.Append(strTempLog);
                                    strBuilder.Append(arr_m_Unit[cmbCurve5.SelectedIndex]);
                                }
                            }
                            break;
                    }
				}
				// Closing the writer flushes the row and closes the stream. The finally block
				// below closes the stream again on every path.
				StreamWriter objStreamWriter2 = new StreamWriter(objStream, Encoding.Unicode);
				logString = strBuilder.ToString();
                objStreamWriter2.WriteLine(logString);
				objStreamWriter2.Flush();
				objStreamWriter2.Close();
				objStream.Close();
			}
			catch(NullReferenceException nullEx)
			{
				// Write errors are only traced, so one failed record does not stop later calls
				// from trying again.
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error, nullEx.Message + nullEx.StackTrace);		
			}
			catch(IndexOutOfRangeException inOutEx)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error, inOutEx.Message + inOutEx.StackTrace);		
			}
			catch(UnauthorizedAccessException exOne)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error, exOne.Message + exOne.StackTrace);		
			}
			catch(IOException exEnd)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error, exEnd.Message + exEnd.StackTrace);		
			}
			catch(ArgumentException exEnd)
			{
				objDebugger.DTGTraceMessage(COMPONENTNAME,Severity.Error, exEnd.Message + exEnd.StackTrace);		
			}
			finally
			{
				// This also covers a failure between the header reopen and the row write, so the
				// file handle is not left open.
				if(objStream != null)
					objStream.Close();
			}
		}

		/// <summary>
		/// This method moves the whole tookit to the left and shows the old control in new screen.
		/// </summary>
		private void ShowOnlyTrendArea()
		{
			// The values box is undocked, the chart is cleared and the legend turned on before
			// ResetCurves runs.
			grpTrendValues.Dock = System.Windows.Forms.DockStyle.None;
			chartControl1.Series.Clear();
			chartControl1.ShowLegend = true;
			this.ResetCurves();
		}

		/// <summary>
		/// This method moves the whole tookit to the left and shows the trend value area.
		/// </summary>
		private void ShowTrendValues()
		{
			// Docking the values box at the top and hiding the legend reverses the settings
			// applied by ShowOnlyTrendArea.
			grpTrendValues.Dock = System.Windows.Forms.DockStyle.Top;
			chartControl1.ShowLegend = false;
		}

		/// <summary>
		/// Load the file data to trend area.
		/// </summary>
		private bool LoadDataFile()
		{
			string strFilePath = String.Empty;
			try
			{
				// The dialog requires an existing path and file, so a cancelled or unanswered
				// dialog is the only way to get no file name.
				objComDlg.Title = TextFromResource(LOADTREND);
				objComDlg.Filter = TextFromResource(CSVFILES);		
				objComDlg.CheckPathExistsOnLoad = true;
				objComDlg.CheckFileExistsOnLoad = true;
				
				// This local drResult hides the field of the same name, so the open dialog never
				// affects LogTrendData's logging gate.
				DialogResult drResult = (DialogResult)objComDlg.ShowOpenFileDialog();
				if (drResult == DialogResult.OK)
				{
					strFilePath = objComDlg.FileName;
				}

				if (string.IsNullOrEmpty(strFilePath))
				{
					return false;
				}
                // Without compare mode, the current curves are reset and the file replaces them.
                // In compare mode the file's series are added beside the existing ones.
                if (!blnCanCompare)
				{
					// Remove all the series as you plan to load from the beginning.
					this.ResetCurves();
				}
				string strStreamData;
				string []arrStrData = new string[2];
				string []arrStrData1;
				char []ch = new[] { ';' };
				char []delimiter = new[] { ' ' };
				// The file is opened read-only. The finally block below disposes the stream, which
				// also releases the reader's file.
				FileStream fsTemp = new FileStream(strFilePath,FileMode.Open,FileAccess.Read);
				try
				{
					StreamReader objInputFile = new StreamReader(fsTemp);
					strStreamData = objInputFile.ReadLine();
					arrStrData1 = strStreamData.Split(ch);
					// The first field of line one must equal either the resource text for the
					// group box title or COMPONENTNAME. Anything else is rejected with a message.
					string strFileHeader = arrStrData1[0];
					//Check if it is the right trend data file acceptable for this component
					if (strFileHeader != TextFromResource(grpTrendValues.Text) && strFileHeader != COMPONENTNAME)
					{
						objDlg.DTGMessageBox(TextFromResource(RES_DTGTREND_CONFIG), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,TextFromResource(RES_LOAD_TREND),"",0);
						return false;
					}
					// Get the row 2 data
					strStreamData = objInputFile.ReadLine();
					arrStrData1 = strStreamData.Split(ch);
					if(this.blnCanCompare)
					{
						// In compare mode the curve names must match those of the file loaded
						// before, otherwise nothing is added.
						if(!this.CheckForCompare(arrStrData1) == true)
						{
							objDlg.DTGMessageBox(TextFromResource(RES_DTGTREND_CONFIG), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly,TextFromResource(RES_LOAD_TREND),"",0);
							return false;
						}
					}
					// The name array has five slots, so a file with more curve columns throws
					// here. The outer handler then shows the load-failed message.
					arrstrCurveNames = new string[5];
					for (int intCount = 0; intCount < arrStrData1.Length - 1; intCount++)
					{
						// Each curve column becomes a line series named after its header and
						// coloured from the history or compare palette. Each gets its own vertical
						// axis, added to layout 1 for a plain load or layout 2 for a comparison.
						ChartSeries objSeries = new ChartSeries(arrStrData1[intCount+1]);
						if(!blnCanCompare)
						{
							arrstrCurveNames[intCount] = arrStrData1[intCount+1];
						}
						objSeries.Type = ChartSeriesType.Line;
						if(!blnCanCompare)
						{
							objSeries.Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.PatternStyle.Solid,arrclrHistoryCurveColor[intCount],arrclrHistoryCurveColor[intCount]);
						}
						else
						{
							objSeries.Style.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.PatternStyle.Solid,arrclrCompareCurveColor[intCount],arrclrCompareCurveColor[intCount]);
						}
						chartControl1.Series.Add(objSeries);
						ChartAxis objAxes = new ChartAxis();
						objAxes.Orientation = ChartOrientation.Vertical;
						objAxes.LabelIntersectAction=ChartLabelIntersectAction.MultipleRows;
						// In compare mode the series is located through the new axis index minus
						// one rather than through intCount, which relies on the axes and series
						// collections growing in step.
						int intAxisIndex = chartControl1.Axes.Add(objAxes);
						if(!blnCanCompare)
						{
							this.caxlayout1.Axes.Add(objAxes);
							this.chartControl1.Series[intCount].YAxis = this.chartControl1.Axes[intAxisIndex];
							this.chartControl1.Series[intCount].YAxis.DesiredIntervals = 1;
							this.chartControl1.Series[intCount].YAxis.LineType.ForeColor = this.arrclrHistoryCurveColor[intCount];
							this.chartControl1.Series[intCount].YAxis.DrawGrid = false;
							this.chartControl1.Series[intCount].YAxis.RangeType = ChartAxisRangeType.Auto;
						}
						else
						{
							this.caxlayout2.Axes.Add(objAxes);
							this.chartControl1.Series[intAxisIndex - 1].YAxis = this.chartControl1.Axes[intAxisIndex];
							this.chartControl1.Series[intAxisIndex - 1].YAxis.DesiredIntervals = 1;
							this.chartControl1.Series[intAxisIndex - 1].YAxis.LineType.ForeColor = this.arrclrCompareCurveColor[intCount];
							this.chartControl1.Series[intAxisIndex - 1].YAxis.DrawGrid = false;
							this.chartControl1.Series[intAxisIndex - 1].YAxis.RangeType = ChartAxisRangeType.Auto;
						}
					}
					// The chosen layout is added to the chart area so that its axes are drawn next
					// to one another, 10 units apart.
					if(!blnCanCompare)
					{
						chartControl1.ChartArea.YLayouts.Add(caxlayout1);
					}
					else
					{
						chartControl1.ChartArea.YLayouts.Add(caxlayout2);
					}
					chartControl1.ChartArea.YLayouts.Spacing = 10;
					int seriesCount = chartControl1.Series.Count;
					// When line one carries COMPONENTNAME, line three holds per-curve axis titles
					// and the data starts on line four. Otherwise the data starts on line three.
					strStreamData = objInputFile.ReadLine();
					if (String.Equals(strFileHeader,COMPONENTNAME))
					{
						arrStrData1 = strStreamData.Split(ch);
						for (int intCount = 0; intCount < arrStrData1.Length - 1; intCount++)
						{
							chartControl1.Series[intCount].YAxis.Title = arrStrData1[intCount+1];
						}
						strStreamData = objInputFile.ReadLine();
					}
					string strDate = string.Empty;
					// The first data row's timestamp becomes dtHistoryStartTime. Custom time must
					// match DATE_FMT_YEAR exactly, while normal time is parsed with
					// objCurrentCultureInfo.
					if (!String.IsNullOrEmpty(strStreamData))
					{
						arrStrData1 = strStreamData.Split(ch);
						strDate = arrStrData1[0];
						if(blnCustomTime == false)
							dtHistoryStartTime = Convert.ToDateTime(strDate, objCurrentCultureInfo);
						else
						{
							string strDateTimeFormat = DATE_FMT_YEAR;
							dtHistoryStartTime = DateTime.ParseExact(strDate, strDateTimeFormat, objCurrentCultureInfo);
						}
					}
					// Reading stops at end of file, where ReadLine returns null, or at the first
					// blank line.
					while (!String.IsNullOrEmpty(strStreamData))
					{
						// Split the Strings delimited by ;
						arrStrData1 = strStreamData.Split(ch);
						strDate = arrStrData1[0];
						DateTime dateTemp;
						if(blnCustomTime==false)
							dateTemp = Convert.ToDateTime(strDate, objCurrentCultureInfo);
						else
						{
							string strDateTimeFormat = DATE_FMT_YEAR;
							dateTemp = DateTime.ParseExact(strDate, strDateTimeFormat, objCurrentCultureInfo);
						}
                        // This loop Adds the Data Points for each series. It adds each data point for 
                        //  a series as TimeRange delimited by ;   
						for (int intCount = 0; intCount < arrStrData1.Length - 1; intCount++)
						{
							// A "value unit" field is split on the space and the unit becomes the
							// axis title, replacing any title from line three. A field without a
							// space is taken as the value alone.
							if (arrStrData1[intCount + 1].Contains(" "))
							{
								arrStrData = arrStrData1[intCount + 1].Split(delimiter);
								if(!blnCanCompare)
								{
									chartControl1.Series[intCount].YAxis.Title = arrStrData[1];
								}
								else
								{
									// In compare mode the new series are taken to be the upper
									// half of the chart's series. Example: 3 existing plus 3
									// loaded gives seriesCount 6, so column 0 goes to series 3.
									chartControl1.Series[(seriesCount/2)+intCount].YAxis.Title = arrStrData[1];
								}
							}
							else
							{
							arrStrData[0] = arrStrData1[intCount + 1];
							}
							Double streamData;
							// A value that does not parse with NumberStyles.Any and the current
							// culture adds no point, and the row's other columns are still read.
							if (Double.TryParse(arrStrData[0], NumberStyles.Any, objCurrentCultureInfo.NumberFormat, out streamData))
							{
								if(!blnCanCompare)
								{
									chartControl1.Series[intCount].Points.Add(dateTemp, streamData);
								}
								else
								{
									chartControl1.Series[(seriesCount/2)+intCount].Points.Add(dateTemp, streamData);
								}
							}
						}
						strStreamData = objInputFile.ReadLine();
					}
					if(blnCustomTime == false)
					{
						// Without custom time the X axis shows 60 seconds from the first timestamp
						// with 10-second intervals. With custom time, SetHistoryXaxisTimeFormat
						// sets the axis instead.
						chartControl1.PrimaryXAxis.DateTimeFormat = DATE_FMT_YEAR_1;
						chartControl1.PrimaryXAxis.DateTimeRange=new ChartDateTimeRange(dtHistoryStartTime,dtHistoryStartTime.AddSeconds(60),10,ChartDateTimeIntervalType.Seconds);
					}
					else
					{
						this.SetHistoryXaxisTimeFormat(dtHistoryStartTime);
					}
					// blnFileLoaded is set only after every row has been read without an
					// exception.
					blnFileLoaded = true;
					//Redraw Curves
					chartControl1.Redraw(true);
					return true;
				}
				finally
				{
					if(fsTemp!=null)
						fsTemp.Dispose();
				}
			}
			catch (Exception objX)
			{
				// Any failure, including parse and index errors from the file, is traced under the
				// control's Name and reported in a message box. The inner finally has already
				// disposed the stream by this point.
				objDebugger.DTGTraceMessage(Name, Severity.Error, objX.Message +objX.StackTrace);
				this.objDlg.DTGMessageBox(TextFromResource("DTG_LOAD_FILE_FAILED"),
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Stop,
                                         MessageBoxDefaultButton.Button1,
                                         MessageBoxOptions.DefaultDesktopOnly, "", "", 0);
				return false;
			}

		}

		/// <summary>
		/// Cancel the zooming in case of any error.
		/// </summary>
		private void CancelZoom()
		{
			// The chart's built-in ResetZooming command restores the unzoomed view.
			ChartCommand command = ChartCommands.ResetZooming;
			command.Execute(chartControl1, "");
		}

		/// <summary>
		/// This function Checks if the curve names are matching with the current curve names if load and
		/// compare option is used
		/// </summary>
		/// <param name="arrStrData">curve names row of the loaded file</param>
		/// <returns>true if the curve names match</returns>
		private bool CheckForCompare(string[] arrStrData)
		{
			// The names from field 1 onward are copied into five slots. Unused slots stay null,
			// and more than five names throw, which ends in LoadDataFile's catch.
			this.arrstrCompareCurves = new string[5];
			for (int intCount = 0; intCount < arrStrData.Length - 1; intCount++)
			{
				arrstrCompareCurves[intCount] = arrStrData[intCount+1];
			}
			// Outside compare mode the method always returns false.
			if(this.blnCanCompare)
			{
				if(arrstrCompareCurves.Length==arrstrCurveNames.Length)
				{
					for (int intCount = 0; intCount < arrstrCompareCurves.Length - 1; intCount++)
					{
						// String.Equals compares ordinally, and two nulls count as equal, so a
						// column missing from both files matches.
						if(!String.Equals(this.arrstrCurveNames[intCount],this.arrstrCompareCurves[intCount]))
						{
							return false;
						}
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Fill the image list with icons
		/// </summary>
		private void FillImageList()
		{
			// Icons are added only into an empty list and only when a parent is set, so repeated
			// calls do not duplicate them. An icon the parent cannot supply is skipped, which
			// moves the later icons to lower indexes.
			if (imlIcons.Images.Count == 0 && (objParent != null))
			{
				Icon objIcon = objParent.GetIconFromResource(STATUS_GOOD);
				if (objIcon != null)
				{
					imlIcons.Images.Add(objIcon);
				}
				objIcon = objParent.GetIconFromResource(RES_DEVICE_OFF_SPEC);
				if (objIcon != null)
				{
					imlIcons.Images.Add(objIcon);
				}
				objIcon = objParent.GetIconFromResource(RES_DEVICE_UNDER_TEST);
				if (objIcon != null)
				{
					imlIcons.Images.Add(objIcon);
				}
				objIcon = objParent.GetIconFromResource(RES_DEVICE_MAINT_REQUIRED);
				if (objIcon != null)
				{
					imlIcons.Images.Add(objIcon);
				}
				objIcon = objParent.GetIconFromResource(RES_DEVICE_FAILURE);
				if (objIcon != null)
				{
					imlIcons.Images.Add(objIcon);
				}
			}
		}

		#endregion Private Functions

		#region PublicFunctions
		/// <summary>
		/// Refresh the status icons of the selected curves.
		/// </summary>
		public void RefreshStatus()
		{
			// A SelectedIndex of -1 means that combo has no selection, so it is skipped. Unlike
			// RefreshMinMax, intConfigCurveCount is not consulted here.
			if (cmbCurve1.SelectedIndex >= 0)
			{
				SetStatusIcons(this.cmbCurve1.SelectedIndex);
			}
			if (cmbCurve2.SelectedIndex >= 0)
			{
				SetStatusIcons(this.cmbCurve2.SelectedIndex);
			}
			if (cmbCurve3.SelectedIndex >= 0)
			{
				SetStatusIcons(this.cmbCurve3.SelectedIndex);
			}
			if (cmbCurve4.SelectedIndex >= 0)
			{
				SetStatusIcons(this.cmbCurve4.SelectedIndex);
			}
			if (cmbCurve5.SelectedIndex >= 0)
			{
				SetStatusIcons(this.cmbCurve5.SelectedIndex);
			}
		}
		#endregion PublicFunctions
		/// <summary>
		/// Reset the toolbar to default
		/// </summary>
		private void SetToolBarLocation()
		{
			// The toolbar is placed 250 pixels left of the chart's right edge and keeps its
			// vertical position. Example: a chart 800 wide puts it at x = 550.
			int LeftMargin = chartControl1.Width - 250;
			chartControl1.ToolBar.Location = new Point(LeftMargin, chartControl1.ToolBar.Location.Y);
		}

		/// <summary>
		/// Update the string which has our check box and combo box value as below
		///	visibleEntry % selectedIndex # -> second Entry
		///	visibleEntry % selectedIndex
		/// </summary>
		/// <param name="sbData">it is StringBuilder object passed by reference which will save the string.</param>
		/// <param name="currentCheckbox">current check box</param>
		/// <param name="currentCombo">current combo box</param>
		private void UpdateViewSettingsString(ref StringBuilder sbData, CheckBox currentCheckbox, ComboBox currentCombo)
		{
			// Appends the visibility as 0 or 1, a '%', the selected index and a closing '#'.
			// Example: checked with index 3 gives "1%3#", and a combo with no selection writes -1.
			sbData.Append(Convert.ToInt32(currentCheckbox.Checked,objCurrentCultureInfo));
			sbData.Append("%");
			sbData.Append(currentCombo.SelectedIndex);
			sbData.Append("#");
		}
		/// <summary>
		/// Get the current values of data and save it in the string
		/// </summary>
		private void GetCurrentSettingsValues()
		{
			int count =0;

			// With no configured curves, strObjectData keeps its previous value.
			if (intConfigCurveCount <= 0)
			{
				return;
			}

			StringBuilder objStringData=new StringBuilder();
			/* The string format is totally manual*/
            //# is opening char
			objStringData.Append("#");
            //save path
			if(string.IsNullOrEmpty(strSavePath))
				objStringData.Append(" ");
			else
				objStringData.Append(strSavePath);
			// Example: path "C:\Logs", auto-save on and two slots (visible, index 0) and (hidden,
			// index 2) give "#C:\Logs#1#1%0#0%2#". An empty path is stored as a single space.
			objStringData.Append("#");
			objStringData.Append(Convert.ToInt32(chkAutoSave.Checked,objCurrentCultureInfo));
			objStringData.Append("#");

			// As in RefreshMinMax, only the first intConfigCurveCount slots are written, in slot
			// order. SetCurrentSettingsValues reads the fields back by position.
			if (count < intConfigCurveCount)
			{
				// curve1
                UpdateViewSettingsString(ref objStringData, chkVisibleCurve1, cmbCurve1);
				count++;
			}

			if (count < intConfigCurveCount)
            {
				// curve2
                UpdateViewSettingsString(ref objStringData, chkVisibleCurve2, cmbCurve2);
				count++;
			}

			if (count < intConfigCurveCount)
            {
				// curve3
                UpdateViewSettingsString(ref objStringData, chkVisibleCurve3, cmbCurve3);
				count++;
			}

			if (count < intConfigCurveCount)
            {
				// curve4
                UpdateViewSettingsString(ref objStringData, chkVisibleCurve4, cmbCurve4);
				count++;
			}

			if (count < intConfigCurveCount)
            {
				// curve5
                UpdateViewSettingsString(ref objStringData, chkVisibleCurve5, cmbCurve5);
				count++;
			}
            
			// SetCurrentSettingsValues parses this same string, so the two methods must keep the
			// field order in step.
			objTrendView.strObjectData = objStringData.ToString();
			
		}
		/// <summary>
		/// Set the configuration data from the save data.
		/// </summary>
		private void SetCurrentSettingsValues()
		{
			// See Whether the trend Data is Valid or not.
			if (string.IsNullOrEmpty(strObjectNameTrend) || intConfigCurveCount <= 0)
			{
				return;
			}

			char []splitChars = new char[] {'#'};
			char [] ch = new[] {'%'};
			
			// Splitting on '#' with empty entries removed drops the leading and trailing
			// separators. Example: "#C:\Logs#1#1%0#0%2#" becomes ["C:\Logs", "1", "1%0", "0%2"],
			// and fields starting with INVALID_CHAR_CHECK_STRING are then emptied.
			string [] valueArray = objTrendView.strObjectData.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
			int splitArrayLen = valueArray.Length;
			for (int count = 0; count < valueArray.Length; count++)
			{
				if (valueArray[count].StartsWith(INVALID_CHAR_CHECK_STRING))
				{
					valueArray[count] = String.Empty;
				}
			}
					

			// See Whether the saved path is null or not
			if (!valueArray[0].Equals(" "))
			{
				// Field 0 is the save path, and the single-space placeholder written by
				// GetCurrentSettingsValues maps back to an empty path.
				strSavePath = valueArray[0];
			}
			else
			{
				strSavePath = String.Empty;
			}

			// The file name is formed again from the restored path. With an empty path this
			// returns false and leaves strTrendLogFileName unchanged.
			lblPath.Text = strSavePath;
			FormTrendLogFileName();

			// Check For the AutoSave value
			if (valueArray.Length > 1)
			{
				// "1" restores auto-save as checked and "0" as unchecked.
				chkAutoSave.Checked = Convert.ToBoolean(Convert.ToInt32(valueArray[1], objCurrentCultureInfo), objCurrentCultureInfo);
			}

			// At position two we have the combo box and check box data and so on ...
			int curveArrayCount = 2;
			// Curve fields start at index 2, and each slot below consumes one field in order.
			string [] curveData = null;

			// See if the valueArray is big enough to read the settings
			if (curveArrayCount < splitArrayLen)
			{
				//Check if combo1 is initialized
				if (this.cmbCurve1.Items.Count == 0)
				{
					// A combo with no items ends the restore here, so the remaining slots and the
					// enable step below are skipped.
					return;
				}
				
				//Get value data 1st Chk box plus val
				curveData = valueArray[curveArrayCount].Split(ch, StringSplitOptions.RemoveEmptyEntries);
				if (curveData.Length > 0)
				{
					// Example: the field "1%0" checks the visibility box and selects index 0.
					chkVisibleCurve1.Checked = Convert.ToBoolean(Convert.ToInt32(curveData[0],objCurrentCultureInfo),objCurrentCultureInfo);
					cmbCurve1.SelectedIndex = Convert.ToInt32(curveData[1],objCurrentCultureInfo);
				}
				// Once the fields run out, the remaining slots keep their current state.
				curveArrayCount++;
			}

			if (curveArrayCount < splitArrayLen)
			{
				//Check if combo2 is initialized
				if (this.cmbCurve2.Items.Count == 0)
				{
					return;
				}
				curveData = valueArray[curveArrayCount].Split(ch, StringSplitOptions.RemoveEmptyEntries);
				if (curveData.Length > 0)
				{
					chkVisibleCurve2.Checked = Convert.ToBoolean(Convert.ToInt32(curveData[0],objCurrentCultureInfo),objCurrentCultureInfo);
					cmbCurve2.SelectedIndex = Convert.ToInt32(curveData[1],objCurrentCultureInfo);
				}
				curveArrayCount++;
			}
			if (curveArrayCount < splitArrayLen)
			{
				//Check if combo3 is initialized
				if (this.cmbCurve3.Items.Count == 0)
				{
					return;
				}
				curveData = valueArray[curveArrayCount].Split(ch, StringSplitOptions.RemoveEmptyEntries);
				if (curveData.Length > 0)
				{
					chkVisibleCurve3.Checked = Convert.ToBoolean(Convert.ToInt32(curveData[0],objCurrentCultureInfo),objCurrentCultureInfo);
					cmbCurve3.SelectedIndex = Convert.ToInt32(curveData[1],objCurrentCultureInfo);
				}
				curveArrayCount++;
			}
			if (curveArrayCount < splitArrayLen)
			{
				//Check if combo4 is initialized
				if (this.cmbCurve4.Items.Count == 0)
				{
					return;
				}
				curveData = valueArray[curveArrayCount].Split(ch, StringSplitOptions.RemoveEmptyEntries);
				if (curveData.Length > 0)
				{
					chkVisibleCurve4.Checked = Convert.ToBoolean(Convert.ToInt32(curveData[0],objCurrentCultureInfo),objCurrentCultureInfo);
					cmbCurve4.SelectedIndex = Convert.ToInt32(curveData[1],objCurrentCultureInfo);
				}
				curveArrayCount++;
			}
			if (curveArrayCount < splitArrayLen)
			{
				//Check if combo5 is initialized
				if (this.cmbCurve5.Items.Count == 0)
				{
					return;
				}
				curveData = valueArray[curveArrayCount].Split(ch, StringSplitOptions.RemoveEmptyEntries);
				if (curveData.Length > 0)
				{
					chkVisibleCurve5.Checked = Convert.ToBoolean(Convert.ToInt32(curveData[0],objCurrentCultureInfo),objCurrentCultureInfo);
					cmbCurve5.SelectedIndex = Convert.ToInt32(curveData[1],objCurrentCultureInfo);
				}
				curveArrayCount++;
			}

			// Each combo is enabled only while its visibility box is checked. The click handlers
			// are called directly, as if the box were clicked, so their effects apply to the
			// restored state.
			if (chkVisibleCurve1.Checked)
			{
				cmbCurve1.Enabled = true;                
			} 
			else
			{
				cmbCurve1.Enabled = false;
				this.chkVisibleCurve1_Click(chkVisibleCurve1, new EventArgs());
			}

			if (chkVisibleCurve2.Checked)
			{
				cmbCurve2.Enabled = true;
				this.chkVisibleCurve2_Click(chkVisibleCurve2, new EventArgs());
			}
			else
			{
				cmbCurve2.Enabled = false;
			}

			if (chkVisibleCurve3.Checked)
			{
				cmbCurve3.Enabled = true;
				this.chkVisibleCurve3_Click(chkVisibleCurve3, new EventArgs());
			}
			else
			{
				cmbCurve3.Enabled = false;
			}

			if (chkVisibleCurve4.Checked)
			{
				cmbCurve4.Enabled = true;
				this.chkVisibleCurve4_Click(chkVisibleCurve4, new EventArgs());
			}
			else
			{
				cmbCurve4.Enabled = false;
			}

			if (chkVisibleCurve5.Checked)
			{
				cmbCurve5.Enabled = true;
				this.chkVisibleCurve5_Click(chkVisibleCurve5, new EventArgs());
			}
			else
			{
				cmbCurve5.Enabled = false;
			}
				

		}

	}
	#endregion WrapperClass
}
