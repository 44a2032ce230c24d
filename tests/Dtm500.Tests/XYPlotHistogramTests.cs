using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DRAVEVIO.DTM500.Library;
using GaldeFen;
using Syncfusion.Windows.Forms.Chart;
using Xunit;

// The XY plot and the histogram as pages of the main window, online with the device stand-in: what they
// show comes from the description's general entries DTGXYPlot and DTGHistogram.
[Collection("Registry")]
public class XYPlotHistogramTests
{
    /// <summary>
    /// Every element in the description is qualified with this namespace; Descendants with bare
    /// names would find nothing.
    /// </summary>
    static readonly XNamespace Svd = "SVD-XMLSchema.xsd";
    /// <summary>
    /// Loaded once for the class; both the tests and WriteDevice read item names, record layouts
    /// and general entries from it.
    /// </summary>
    static readonly XElement Description = XElement.Load(TestEnvironment.Data + "/XML/SVD-XML/NHU200-WL.xml");

    /// <summary>
    /// Depth-first, each control before its children, so a page nested at any depth inside an MDI
    /// child is found.
    /// </summary>
    static IEnumerable<Control> All(Control parent)
    {
        foreach (Control c in parent.Controls)
            foreach (Control d in new[] { c }.Concat(All(c)))
                yield return d;
    }

    /// <summary>
    /// Single throws unless the entry occurs exactly once; the string cast yields null if the
    /// attribute is absent.
    /// </summary>
    static string General(string entry, string attribute)
    {
        return (string)Description.Descendants(Svd + entry).Single().Attribute(attribute);
    }

    sealed class MainWindow : IDisposable
    {
        public readonly FdtFrame.Frame Frame = new FdtFrame.Frame(TestEnvironment.Data);
        public MDIForm Form;
        volatile bool done;

        /// <summary>
        /// If the start fails halfway, Dispose still releases the frame and stops the answering
        /// thread before the exception goes on.
        /// </summary>
        public MainWindow()
        {
            try
            {
                Start();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        void Start()
        {
            TestEnvironment.Ensure();
            Assert.True(Frame.BringUp("planningEngineer"));
            // Each box is answered on its own thread; a box closing between the scan and the
            // Invoke throws InvalidOperationException, which is skipped, and the next scan 200 ms
            // later retries.
            new Thread(() =>
            {
                // Declines the offer of a predefined data set and "save the changes?".
                for (; !done; Thread.Sleep(200))
                    foreach (Form box in TestEnvironment.OpenForms().Where(f => f.GetType().Name == "MessageBoxForm"))
                        try { box.Invoke((Action)(() => box.DialogResult = DialogResult.No)); } catch (InvalidOperationException) { }
            }) { IsBackground = true }.Start();
            Form = TestEnvironment.StartMainWindow(Frame, 15);
            // The main window goes online at its start.
            IAppletItemManager items = GaldeFen.Publics.Instance.objApplet.AppletItemManagerInstance;
            int connect;
            string state = null;
            items.GetItemHandle("&&private&&Connect", out connect);
            // Connect must read "2" (after trimming) before any page's menu item is used;
            // otherwise Open could wait on a disabled item.
            Assert.True(Until(() => items.fncGetAsString(connect, ref state, false) == GeneralCodes.S_OK && state.Trim() == "2"));
        }

        public T On<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        // Opens a page from the main window's Device menu and returns its control of type T.
        public T Open<T>(string caption, string menu) where T : Control
        {
            // Waits for the item to be enabled first; clicking a disabled item would open nothing,
            // and the Single on the active child would fail.
            Assert.True(Until(() => On(() => Form.dtgHeaderBar1.HeaderBarMenuStrip.Items.Cast<ToolStripItem>().OfType<ToolStripMenuItem>().Single(i => i.Text == "Device").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == caption).Enabled)));
            Form.Invoke((Action)(() => ((ToolStripMenuItem)Form.dtgHeaderBar1.HeaderBarMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Device"))
                .DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == caption).PerformClick()));
            return On(() => All(Form.ActiveMdiChild).OfType<T>().Single());
        }

        // Stores values in the device stand-in through the write commands that carry the items.
        public void WriteDevice(Dictionary<string, float> values)
        {
            foreach (XElement record in Description.Descendants(Svd + "Record").Where(r => r.Element(Svd + "WriteRequest") != null))
            {
                var fields = record.Descendants(Svd + "Field").Where(f => values.ContainsKey((string)f.Attribute("Identifier"))).ToList();
                if (fields.Count == 0)
                    continue;
                // Bytes outside the matched fields stay zero, so each record is sent whole with
                // only the given values set.
                byte[] data = new byte[(int)record.Element(Svd + "DataLength")];
                // BitConverter gives the float in machine order; reversing it stores it high byte
                // first. A field at ByteOffset 4 fills bytes 4 to 7.
                foreach (XElement field in fields)
                    Enumerable.Reverse(BitConverter.GetBytes(values[(string)field.Attribute("Identifier")])).ToArray().CopyTo(data, (int)field.Attribute("ByteOffset"));
                int responseCode;
                // The command number is the first space-separated token of WriteRequest. An
                // identifier that occurs in several write records is written by each of them.
                Frame.Channel.Device.Answer(int.Parse(((string)record.Element(Svd + "WriteRequest")).Split(' ')[0]), data, out responseCode);
            }
        }

        // The frame ends the DTM as at its own close: the DTM goes offline and closes its main window, whose thread
        // would otherwise keep the test process alive.
        public void Dispose()
        {
            try
            {
                Frame.Release();
                // Release should close the window by itself; only after about 15 s without that is
                // Close posted to the window's thread.
                if (Form != null && !Until(() => Form.IsDisposed))
                {
                    Form.BeginInvoke((Action)(() => Form.Close()));
                    Until(() => Form.IsDisposed);
                }
            }
            finally
            {
                // Set in finally so the answering thread ends even if closing fails.
                done = true;
            }
        }
    }

    static bool Until(Func<bool> condition)
    {
        // About 15 s at most; the condition is checked before each sleep, and a timeout returns
        // false instead of throwing.
        for (int i = 0; i < 150; i++, Thread.Sleep(100))
            if (condition())
                return true;
        return false;
    }

    [Fact]
    public void XYPlot_ReadButtonDrawsThePairsOfItsItemsFromTheDevice()
    {
        string[] items = General("DTGXYPlot", "Items").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        var values = new Dictionary<string, float>();
        for (int i = 0; i < items.Length; i += 2)
        {
            // Pair n (counted from 1) gets X = n and Y = n squared: items "A B C D" give A=1, B=1,
            // C=2, D=4, expected "XY plot:1;1 2;4".
            values[items[i]] = i / 2 + 1;
            values[items[i + 1]] = (i / 2 + 1) * (i / 2 + 1);
        }
        using (var window = new MainWindow())
        {
            DTGXYPlot plot = window.Open<DTGXYPlot>("XY plot", "XYPlot");
            ChartControl chart = window.On(() => All(plot).OfType<ChartControl>().Single());
            window.WriteDevice(values);
            ChartToolBarItem read = window.On(() => Enumerable.Range(0, chart.ToolBar.Items.Count).Select(i => chart.ToolBar.Items[i]).Single(i => i.Name == "ReadCurve"));
            // A click on the read button, as the chart raises it.
            window.On(() => typeof(ChartToolBar).GetMethod("RaiseItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart.ToolBar, new object[] { read }));
            Func<string> points = () => window.On(() => string.Join(" ", chart.Series.Cast<ChartSeries>().Select(c => c.Name + ":" + string.Join(" ", c.Points.Select(p => p.X + ";" + p.YValues[0])))));
            string expected = "XY plot:" + string.Join(" ", Enumerable.Range(1, items.Length / 2).Select(n => n + ";" + n * n));
            // The result is ignored; the Assert that follows reports the actual points when the
            // wait runs out.
            Until(() => points() == expected);
            Assert.Equal(expected, points());
        }
    }

    [Fact]
    public void Histogram_CountsTheDeviceValuesOfItsItemIntoTheBinsOfItsRange()
    {
        string item = General("DTGHistogram", "ObjectNameValue");
        using (var window = new MainWindow())
        {
            DTGHistogram histogram = window.Open<DTGHistogram>("Histogram", "Histogram");
            ChartSeries series = window.On(() => All(histogram).OfType<ChartControl>().Single().Series[0]);
            foreach (float value in new[] { 9f, 11f, 19.5f })
            {
                window.WriteDevice(new Dictionary<string, float> { { item, value } });
                // Each value is awaited before the next is written, so every one reaches the chart
                // as a point of its own.
                Assert.True(Until(() => series.Points.Any(p => p.YValues[0] == value)));
            }
            // The bins the chart counts into: NumberOfHistogramIntervals equal parts of the X axis range.
            double min = series.XAxis.Range.Min, max = series.XAxis.Range.Max;
            int bins = series.NumberOfHistogramIntervals;
            Assert.Equal(new double[] { 4, 20, 8 }, new double[] { min, max, bins });
            // Bin = (v - 4) / 16 * 8: 9 gives 2.5, so bin 2; 11 gives 3.5, so bin 3; 19.5 gives
            // 7.75, so bin 7. Min keeps v = 20 in bin 7, and Distinct merges the repeated points
            // of one polled value.
            int[] counted = series.Points.Select(p => p.YValues[0]).Where(v => v >= min && v <= max).Select(v => Math.Min(bins - 1, (int)((v - min) / (max - min) * bins))).Distinct().OrderBy(b => b).ToArray();
            Assert.Equal(new[] { 2, 3, 7 }, counted);
        }
    }
}
