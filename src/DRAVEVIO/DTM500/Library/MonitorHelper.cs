/*
 * Builds the live monitor view. For each checked row in the observe panel it creates a bar graph,
 * analog or digital display control, places it in the monitor panel and registers it with the
 * applet manager and the parent resource. DrawGraph drives a redraw: it unregisters and removes
 * the existing controls, resets the layout cursor, then calls LoadGraphForOneValue once per
 * checked row. Those calls share the layout fields (next Y, previous Y, analog pair counter,
 * previous graph type), so displays appear in the observe panel's child order. Call SetStatusType
 * before DrawGraph, because the status type is copied into each control when it is created.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
namespace DRAVEVIO.DTM500.Library
{
    public class MonitorHelper : IDisposable
    {
        #region Members
        private Panel pnlMonitor;
        private Panel pnlObserveParams;
        private bool blnDisposed;
        /// <summary>
        /// Optional text source for captions. When it is null, captions fall back to the raw
        /// display object name. Dispose sets it to null.
        /// </summary>
        private IResource objStartAlwaysView;
        /// <summary>
        /// Graph type of the last row laid out. The next analog compares it with 2 to decide
        /// whether it may sit beside the previous analog. DrawGraph does not reset it, so it
        /// carries over between redraws.
        /// </summary>
        private int intPreGraphType;
        /// <summary>
        /// Top Y of the last analog row, reused as the Y of a second analog placed to its right.
        /// </summary>
        private int intPreviousY;
        /// <summary>
        /// Alternates between 0 and 1. A value of 1 means the last analog opened a row whose right
        /// half the next analog may fill.
        /// </summary>
        private int intAnalogCount;
        /// <summary>
        /// Scratch reference shared by Register and UnRegister calls; it holds the last control
        /// handled.
        /// </summary>
        private IRegUnregister objRegUnreg;
        private enmStatusType enmStatusTyp;
        private IResource objResource;
        private IAppletItemManager objAppManager;
        #endregion
        #region Constants
        /// <summary>
        /// Left margin for every full-width control and for the left analog of a pair.
        /// </summary>
        private int intXDimension = 6;
        /// <summary>
        /// Top of the next free row. It starts at 3 and grows by control height plus 2 pixels for
        /// each new row.
        /// </summary>
        private int intYDimension = 3;
        private const int BAR_DIGITAL_HEIGHT = 150;
        private const double ANALOG_WIDTH_DIV_FACTOR = 2.25;
        private const double BAR_DIGITAL_WIDTH_DIV_FACTOR = 2;
        private const string DIGITAL_FORMAT = "###UUUUUUU";
        private const string DISPLAY_SEPERATOR = " / ";
        private const string RES_BARGRAPH = "BARGRAPH";
        private const string RES_DIGITAL = "DIGITAL";
        private const string RES_ANALOG = "ANALOG";

        #endregion
        #region constructor
        /// <summary>
        /// Only stores the panels and collaborators; nothing is drawn until DrawGraph runs.
        /// </summary>
        public MonitorHelper(System.Windows.Forms.Panel panel, System.Windows.Forms.Panel observeValues, IResource objStartAlways, IAppletItemManager appManger,IResource parent)
        {
            this.pnlMonitor = panel;
            this.pnlObserveParams = observeValues;
            this.objStartAlwaysView = objStartAlways;
            this.objAppManager = appManger;
            this.objResource = parent;
        }
        #endregion
        #region Internal methods
        /// <summary>
        /// Casts the integer to enmStatusType without a range check. It affects only controls
        /// created by later DrawGraph calls.
        /// </summary>
        internal void SetStatusType(int statusType)
        {
            this.enmStatusTyp = (enmStatusType)statusType;
        }

        internal void DrawGraph()
        {
            // Clears the previous displays first so a redraw never stacks new controls over old
            // ones.
            UnregisterControls();
            intYDimension = 3;
            intPreviousY = 0;
            intAnalogCount = 0;
            // Unchecked rows and children that are not DTGObserveParam are skipped.
            foreach (Control ctrl in pnlObserveParams.Controls)
            {
                DTGObserveParam objParam = ctrl as DTGObserveParam;
                if (objParam != null && objParam.IsChecked)
                {
                    LoadGraphForOneValue(objParam);
                }
            }
        }
        internal void UnregisterControls()
        {
            // From a worker thread, reruns itself on the panel's UI thread. Invoke waits, so
            // removal finishes before new controls are queued.
            if (pnlMonitor.InvokeRequired)
            {
                pnlMonitor.Invoke(new MethodInvoker(UnregisterControls));
                return;
            }
            // Works on a copy because removing from pnlMonitor.Controls while enumerating that
            // same collection would break the loop.
            ArrayList controls = new ArrayList(pnlMonitor.Controls);
            if (controls.Count != 0)
            {
                foreach (Control ctrl in controls)
                {
                    // Every child of the monitor panel must implement IRegUnregister, otherwise
                    // this cast throws. Each control is unregistered before it leaves the panel.
                    objRegUnreg = (IRegUnregister)ctrl;
                    objRegUnreg.UnRegister();
                    pnlMonitor.Controls.Remove(ctrl);
                }
            }
        }
        #endregion
        #region private methods
        private void LoadGraphForOneValue(DTGObserveParam value)
        {
            // Both widths leave 25 pixels of margin. For a 425 pixel panel: 400 / 2 = 200 for bar
            // and digital, and 400 / 2.25 ≈ 177.8, which Convert.ToInt32 rounds to 178 for analog.
            int barDigitalWidth = Convert.ToInt32((pnlMonitor.Width - 25) / BAR_DIGITAL_WIDTH_DIV_FACTOR);
            int analogWidth = Convert.ToInt32((pnlMonitor.Width - 25) / ANALOG_WIDTH_DIV_FACTOR);
            // 1 is a bar graph, 2 an analog and 3 a digital display. Any other value adds nothing,
            // but the graph type is still recorded below.
            switch (value.GetComboValue)
            {
                case 1:
                    DTGBarGraph graph = new DTGBarGraph();
                    graph.Location = new Point(intXDimension, intYDimension);
                    graph.Height = BAR_DIGITAL_HEIGHT;
                    // Full row width: two halves plus a 2 pixel gap, so 402 for the 425 pixel
                    // example.
                    graph.Width = ((barDigitalWidth * 2) + 2);
                    string content = value.ObserveParam.DisplaySVDObject;
                    // Caption is the localized parameter text, " / ", then the localized display
                    // type; without a text source it is the raw name.
                    if (objStartAlwaysView != null)
                        content = objStartAlwaysView.GetTextFromResource(value.ObserveParam.DisplaySVDObject) + DISPLAY_SEPERATOR +
                                objStartAlwaysView.GetTextFromResource(RES_BARGRAPH);
                    graph.BarGraphCaption = content;
                    graph.ObjectNameValue = value.ObserveParam.ValueSVDObject;
                    graph.ObjectNameStatus = value.ObserveParam.StatusSVDObject;
                    graph.ObjectNameMin = value.ObserveParam.MinSVDObject;
                    graph.ObjectNameMax = value.ObserveParam.MaxSVDObject;
                    graph.ObjectNameHiLim = value.ObserveParam.HiLimitSVDObject;
                    graph.ObjectNameHiHiLim = value.ObserveParam.HiHiLimitSVDObject;
                    graph.ObjectNameLoLim = value.ObserveParam.LoLimitSVDObject;
                    graph.ObjectNameLoLoLim = value.ObserveParam.LoLoLimitSVDObject;
                    graph.ObjectNameUnit = value.ObserveParam.UnitSVDObject;
                    graph.CaptionID = content;
                    graph.ObjectNameDisplay = value.ObserveParam.DisplaySVDObjectValue;
                    graph.Precision = value.ObserveParam.Precision;
                    graph.OutputCurrent = value.ObserveParam.IsOutputCurrent;
                    graph.CycleTimeValue = 10;
                    graph.EnableCycleValue = true;
                    graph.StatusType = enmStatusTyp;
                    // Advances the row cursor before the add is queued, so the next control always
                    // lands below this one.
                    this.intYDimension = this.intYDimension + graph.Height + 2;
                    // Off the UI thread, BeginInvoke queues the add without waiting, so it may
                    // happen after Register below. On the UI thread the add is immediate.
                    if (pnlMonitor.InvokeRequired)
                        pnlMonitor.BeginInvoke(new MethodInvoker(delegate()
                        {
                            pnlMonitor.Controls.Add(graph);
                        }));
                    else
                        pnlMonitor.Controls.Add(graph);

                    objRegUnreg = graph;
                    objRegUnreg.Register(objAppManager, objResource);
                    break;
                case 2:
                    DTGAnalog objAnalog = new DTGAnalog();
                    objAnalog.Width = analogWidth;
                    // Pairing trace for the 425 pixel panel. The first analog goes to (6, Y) and
                    // is 178 wide, and the counter becomes 1. If the previous GraphType was 2, the
                    // next analog goes to (186, same Y) and the counter returns to 0. A third
                    // analog then starts a new row.
                    if ((intPreGraphType == 2) && (intAnalogCount == 1))
                    {
                        objAnalog.Location = new Point(objAnalog.Width + 8, this.intPreviousY);
                    }
                    else
                    {
                        objAnalog.Location = new Point(intXDimension, intYDimension);
                    }
                    String text = value.ObserveParam.DisplaySVDObject;
                    if (objStartAlwaysView != null)
                        text = objStartAlwaysView.GetTextFromResource(value.ObserveParam.DisplaySVDObject) + DISPLAY_SEPERATOR +
                                objStartAlwaysView.GetTextFromResource(RES_ANALOG);
                    objAnalog.CaptionId = text;
                    objAnalog.ObjectNameValue = value.ObserveParam.ValueSVDObject;
                    objAnalog.ObjectNameStatus = value.ObserveParam.StatusSVDObject;
                    objAnalog.ObjectNameMin = value.ObserveParam.MinSVDObject;
                    objAnalog.ObjectNameMax = value.ObserveParam.MaxSVDObject;
                    objAnalog.ObjectNameHiLim = value.ObserveParam.HiLimitSVDObject;
                    objAnalog.ObjectNameHiHiLim = value.ObserveParam.HiHiLimitSVDObject;
                    objAnalog.ObjectNameLoLim = value.ObserveParam.LoLimitSVDObject;
                    objAnalog.ObjectNameLoLoLim = value.ObserveParam.LoLoLimitSVDObject;
                    objAnalog.ObjectNameUnit = value.ObserveParam.UnitSVDObject;
                    objAnalog.ObjectNameDisplay = value.ObserveParam.DisplaySVDObjectValue;
                    objAnalog.Precision = value.ObserveParam.Precision;
                    objAnalog.OutputCurrent = value.ObserveParam.IsOutputCurrent;
                    objAnalog.CycleTimeValue = 10;
                    objAnalog.VisibleLimit = true;
                    objAnalog.EnableCycleValue = true;
                    objAnalog.StatusType = enmStatusTyp;
                    // Saved before the cursor moves, so a following right-hand analog can reuse
                    // this row's top.
                    this.intPreviousY = this.intYDimension;
                    // Only an analog that starts a row moves the cursor down; the right-hand
                    // analog of a pair shares the row.
                    if ((intPreGraphType != 2) || (intAnalogCount == 0))
                    {
                        this.intYDimension = this.intYDimension + objAnalog.Height + 2;
                    }
                    if (pnlMonitor.InvokeRequired)
                        pnlMonitor.BeginInvoke(new MethodInvoker(delegate()
                        {
                            pnlMonitor.Controls.Add(objAnalog);
                        }));
                    else
                        pnlMonitor.Controls.Add(objAnalog);
                    // Resets after the right-hand analog of a pair so the next analog starts a
                    // fresh row.
                    if (intAnalogCount == 1)
                        intAnalogCount = 0;
                    else
                        intAnalogCount++;
                    objRegUnreg = objAnalog;
                    objRegUnreg.Register(objAppManager, objResource);
                    break;
                case 3:
                    DTGDigital objDigital = new DTGDigital();
                    objDigital.Location = new Point(intXDimension, intYDimension);
                    // Digital displays use the same full-row width and fixed height as the bar
                    // graph.
                    objDigital.Width = ((barDigitalWidth * 2) + 2);
                    objDigital.Height = BAR_DIGITAL_HEIGHT;
                    // Cursor moves before the caption is built; only Location depended on the old
                    // value.
                    this.intYDimension = this.intYDimension + objDigital.Height + 2;
                    String graphcontent = value.ObserveParam.DisplaySVDObject;
                    if (objStartAlwaysView != null)
                        graphcontent = objStartAlwaysView.GetTextFromResource(value.ObserveParam.DisplaySVDObject) + DISPLAY_SEPERATOR +
                                objStartAlwaysView.GetTextFromResource(RES_DIGITAL);
                    objDigital.DigitalCaption = graphcontent;
                    objDigital.ObjectNameValue = value.ObserveParam.ValueSVDObject;
                    objDigital.ObjectNameStatus = value.ObserveParam.StatusSVDObject;
                    objDigital.ObjectNameMin = value.ObserveParam.MinSVDObject;
                    objDigital.ObjectNameMax = value.ObserveParam.MaxSVDObject;
                    objDigital.ObjectNameHiLim = value.ObserveParam.HiLimitSVDObject;
                    objDigital.ObjectNameHiHiLim = value.ObserveParam.HiHiLimitSVDObject;
                    objDigital.ObjectNameLoLim = value.ObserveParam.LoLimitSVDObject;
                    objDigital.ObjectNameLoLoLim = value.ObserveParam.LoLoLimitSVDObject;
                    objDigital.CaptionID = graphcontent;
                    objDigital.ObjectNameUnit = value.ObserveParam.UnitSVDObject;
                    objDigital.ObjectNameDisplay = value.ObserveParam.DisplaySVDObjectValue;
                    objDigital.Precision = value.ObserveParam.Precision;
                    objDigital.FormatValue = DIGITAL_FORMAT;
                    objDigital.OutputCurrent = value.ObserveParam.IsOutputCurrent;
                    objDigital.CycleTimeValue = 10;
                    objDigital.EnableCycleValue = true;
                    objDigital.StatusType = enmStatusTyp;
                    if (pnlMonitor.InvokeRequired)
                        pnlMonitor.BeginInvoke(new MethodInvoker(delegate()
                        {
                            pnlMonitor.Controls.Add(objDigital);
                        }));
                    else
                        pnlMonitor.Controls.Add(objDigital);

                    objRegUnreg = objDigital;
                    objRegUnreg.Register(objAppManager, objResource);
                    break;
            }
            // Read from GraphType rather than GetComboValue, and used by the next analog's pairing
            // check.
            intPreGraphType = value.GraphType;

        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            // Passing true releases managed references; no finalizer is needed after that.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.blnDisposed)
            {
                // Managed cleanup only clears the caption text source. Monitor controls are
                // removed separately, through UnregisterControls.
                if (disposing)
                {
                    this.objStartAlwaysView = null;
                }
            }
            // Set outside the check, so any Dispose call leaves the instance marked as disposed.
            this.blnDisposed = true;
        }

        #endregion
    }
}
