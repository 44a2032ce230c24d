using System;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// What a host page would set, taken from the description's general entry DTGXYPlot when the main
    /// window hosts the plot: the titles, the pairs of items it shows (Items="X Y X Y ...", one point per
    /// pair, all on one curve, from the device values) and the sequence its read button starts.
    /// </summary>
    public sealed partial class DTGXYPlot
    {
        // User values of the pair items start here, so NotifyChanged tells them from Connect and UserLevel.
        private const int PLOT_ITEM = 100;
        private int[] intArrPlotItemHdl = new int[0];
        private string strReadSequence;

        private void RegisterPlotItems()
        {
            IDDManager objDDManager = objAppletRef.DDManagInst;
            string strItems, strValue;
            if (objDDManager.GetGeneralString("DTGXYPlot_Items", out strItems) != GeneralCodes.S_OK)
            {
                return;
            }
            objDDManager.GetGeneralString("DTGXYPlot_ChartName", out strValue);
            ChartName = strValue;
            objDDManager.GetGeneralString("DTGXYPlot_XAxisTitle", out strValue);
            XAxisTitle = strValue;
            objDDManager.GetGeneralString("DTGXYPlot_YAxisTitle", out strValue);
            YAxisTitle = strValue;
            objDDManager.GetGeneralString("DTGXYPlot_ReadSequence", out strReadSequence);
            string[] strArrItems = strItems.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            intArrPlotItemHdl = new int[strArrItems.Length];
            for (int intIndex = 0; intIndex < strArrItems.Length; intIndex++)
            {
                objAppletRef.fncRegisterViewAtAppletItem(strArrItems[intIndex], true, intViewHandle, ref intArrPlotItemHdl[intIndex], PLOT_ITEM + intIndex, 0);
            }
            blnUploadButtonVisible = true;
            ReadCurveFromDevice += new EventHandler(ReadPlotItems);
        }

        private void ReadPlotItems(object sender, EventArgs e)
        {
            objAppletRef.prpApplet.StartSequence(strReadSequence);
        }

        /// <summary>
        /// Draws the pairs' device values again as one curve.
        /// </summary>
        private void DrawPlotItems()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DrawPlotItems));
                return;
            }
            Reset();
            int intCurve = AddCurve(chartControl1.Titles[0].Text);
            for (int intIndex = 0; intIndex + 1 < intArrPlotItemHdl.Length; intIndex += 2)
            {
                float fltX = 0, fltY = 0;
                if (objAppletRef.fncGetFloat(intArrPlotItemHdl[intIndex], ref fltX, true) == GeneralCodes.S_OK
                    && objAppletRef.fncGetFloat(intArrPlotItemHdl[intIndex + 1], ref fltY, true) == GeneralCodes.S_OK)
                {
                    DrawCurve(intCurve, fltX, fltY);
                }
            }
        }
    }
}
