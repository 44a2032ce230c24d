using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using GaldeFen;
using Syncfusion.Windows.Forms.Chart;
using Xunit;

// The trend page as the user opens it: main operation, then Device > Trend; the device stand-in's values
// change and the page's polling plots them.
[Collection("Registry")]
public class TrendTests
{
    sealed class TrendPage : IDisposable
    {
        public readonly FdtFrame.Frame Frame;
        public MDIForm Form;
        public DTGTrend Trend;
        volatile bool done;

        // root: another installation root than the checkout's data folder.
        public TrendPage(string root = null)
        {
            Frame = new FdtFrame.Frame((root ?? TestEnvironment.Data) + Path.DirectorySeparatorChar);
            try
            {
                TestEnvironment.Ensure();
                if (root != null)
                    Frame.Install(1);
                Assert.True(Frame.BringUp("planningEngineer"));
                new Thread(AnswerMessageBoxes) { IsBackground = true }.Start();
                Form = TestEnvironment.StartMainWindow(Frame, 10);
                // The start view enables the online pages' menus once the DTM is connected.
                ToolStripItem trend = On(() => ((ToolStripMenuItem)Form.dtgHeaderBar1.HeaderBarMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Device"))
                    .DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Trend"));
                Poll(() => On(() => trend.Enabled) ? trend : null);
                On(() => trend.PerformClick());
                Trend = Poll(() => On(() => Form.MdiChildren.SelectMany(All).OfType<DTGTrend>().FirstOrDefault()));
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
                foreach (Control d in new[] { c }.Concat(All(c)))
                    yield return d;
        }

        // Waits up to 10 s for a value.
        public static T Poll<T>(Func<T> read) where T : class
        {
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
            {
                T value = read();
                if (value != null)
                    return value;
            }
            throw new TimeoutException();
        }

        // A user who declines: the offer of a predefined data set at the start, "save the changes?" at the end.
        void AnswerMessageBoxes()
        {
            while (!done)
            {
                try
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        box.Invoke((Action)(() => box.DialogResult = DialogResult.No));
                }
                catch (InvalidOperationException)
                {
                }
                Thread.Sleep(200);
            }
        }

        public T On<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public void On(Action act)
        {
            Form.Invoke(act);
        }

        public T Field<T>(string name)
        {
            return On(() => (T)typeof(DTGTrend).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Trend));
        }

        // The user ticks a curve row's check box.
        public void Tick(string checkBox)
        {
            CheckBox box = Field<CheckBox>(checkBox);
            On(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty }));
        }

        public void ToolBar(string name)
        {
            ChartControl chart = Field<ChartControl>("chartControl1");
            On(() => typeof(DTGTrend).GetMethod("ToolBar_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Trend, new object[] { Enumerable.Range(0, chart.ToolBar.Items.Count).Select(i => chart.ToolBar.Items[i]).Single(i => i.Name == name), EventArgs.Empty }));
        }

        // The device stand-in's loop current (command 40 stores it where command 2 reads it).
        public void SetLoopCurrent(float value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            int response;
            Frame.Channel.Device.Answer(40, bytes, out response);
        }

        public void Dispose()
        {
            try
            {
                // As a frame ends the DTM: it closes its main window itself; the menu's Close only if it stays.
                Frame.Release();
                if (Form != null && Form.IsHandleCreated && !Form.IsDisposed)
                {
                    Form.BeginInvoke((Action)(() => Form.dtgHeaderBar1.CloseToolStripMenuItem.PerformClick()));
                    for (int i = 0; i < 50 && !Form.IsDisposed && Form.IsHandleCreated; i++)
                        Thread.Sleep(100);
                }
            }
            finally
            {
                done = true;
                // A closed page is only hidden (frmGeneric); under Mono a later modal dialog disables it, and the
                // trend's EnabledChanged handlers would run on its released view.
                foreach (Form page in TestEnvironment.OpenForms().Where(f => f.Text.EndsWith("Trend")))
                    page.Dispose();
            }
        }
    }

    static string Values(ChartSeries series)
    {
        return string.Join(" ", series.Points.Select(p => p.YValues[0]));
    }

    [Fact]
    public void TrendPage_OpensFromTheDeviceMenu_AndPlotsTheDevicesValueAsItChanges()
    {
        using (var page = new TrendPage())
        {
            ChartControl chart = page.Field<ChartControl>("chartControl1");
            Assert.Equal(new[] { "Primary value", "Loop current" }, page.On(() => chart.Series.Cast<ChartSeries>().Select(s => s.Name).ToArray()));
            page.Tick("chkVisibleCurve2");
            page.SetLoopCurrent(12.5f);
            TrendPage.Poll(() => page.On(() => Values(chart.Series[1]).Contains("12.5") ? "" : null));
            Assert.Equal("12.500", page.On(() => page.Field<Control>("dtgtxtValue2").Text));
            page.SetLoopCurrent(7.25f);
            TrendPage.Poll(() => page.On(() => Values(chart.Series[1]).EndsWith("7.25") ? "" : null));
            Assert.Equal("0", page.On(() => Values(chart.Series[0]).Split(' ').Distinct().Single()));
        }
    }

    // A trend configuration whose first curve names a value object that the description lacks: registering the
    // curve marks it invalid by clearing its value name, so its row's value box is bound to no item.
    [Fact]
    public void ACurveWhoseValueObjectTheDescriptionLacks_IsMarkedInvalid()
    {
        string root = Path.Combine(Path.GetTempPath(), "TrendTests" + Guid.NewGuid().ToString("N"));
        try
        {
            TestEnvironment.CopyData(root);
            string config = Path.Combine(root, "XML", "SVD-XML", "Trend.xml");
            File.WriteAllText(config, File.ReadAllText(config).Replace("<ObjectNameValue>PV<", "<ObjectNameValue>No_Such_Object<"));
            using (var page = new TrendPage(root))
            {
                Assert.Equal("", page.On(() => page.Trend.objCurveProp[0].ObjectNameValue));
                Assert.Equal("", page.On(() => page.Field<DTGLabelTextUnit>("dtgtxtValue1").ObjectNameText));
            }
        }
        finally
        {
            TestEnvironment.Ensure();
            Directory.Delete(root, true);
        }
    }

    // The toolbar's zoom halves and doubles the shown time; auto save logs each polled value to a CSV file.
    [Fact]
    public void ZoomButtons_ScaleTheTimeWindow_AndAutoSaveLogsTheValuesToCsv()
    {
        string folder = Path.Combine(Path.GetTempPath(), "trend-" + Guid.NewGuid().ToString("N"));
        try
        {
            using (var page = new TrendPage())
            {
                ChartControl chart = page.Field<ChartControl>("chartControl1");
                Func<double> seconds = () => page.On(() => Math.Round((chart.PrimaryXAxis.Range.Max - chart.PrimaryXAxis.Range.Min) * 86400));
                double shown = seconds();
                page.ToolBar("ZoomIn");
                Assert.Equal(shown / 2, seconds());
                page.ToolBar("ZoomOut");
                page.ToolBar("ZoomOut");
                Assert.Equal(shown * 2, seconds());

                page.SetLoopCurrent(12.5f);
                page.Tick("chkVisibleCurve2");
                page.On(() => { page.Trend.SavePath = folder; page.Field<CheckBox>("chkAutoSave").Checked = true; });
                string log = TrendPage.Poll(() => Directory.Exists(folder) ? Directory.GetFiles(folder, "Trend-*.csv").FirstOrDefault() : null);
                string[] lines = TrendPage.Poll(() => { string[] l = File.ReadAllLines(log); return l.Any(x => x.EndsWith(";12.500 mA")) ? l : null; });
                Assert.Equal(new[] { "Trend values", "Time;Primary value;Loop current" }, lines.Take(2));
                Assert.True(lines.Skip(2).All(l => l.Split(';').Length == 3));
            }
        }
        finally
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
    }
}
