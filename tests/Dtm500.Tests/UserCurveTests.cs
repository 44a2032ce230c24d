using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using GaldeFen;
using Syncfusion.Windows.Forms.Chart;
using Xunit;

// The user curve pages (DTGUserCurve, DTGUserCurveNew), opened from the main window's tree as the
// description names them, on the device stand-in; their equation managers.
[Collection("Registry")]
public class UserCurveTests : IClassFixture<UserCurveTests.MainWindow>
{
    const string Curve = "UserCurve\n0;0\n10.25;12.5\n20;20.25\n30;35\n40;41\n50;60.5\n60;70\n70;80.75\n85;90\n100;99.75\n";

    static IEnumerable<Control> All(Control parent)
    {
        foreach (Control c in parent.Controls)
            foreach (Control d in new[] { c }.Concat(All(c)))
                yield return d;
    }

    // True once the condition holds, which a later change may take back (a sequence's state goes on to the adjust).
    static bool Until(Func<bool> done, int times = 300)
    {
        for (int i = 0; i < times; i++, Thread.Sleep(100))
            if (done())
                return true;
        return false;
    }

    static string[] Points(string csv)
    {
        return csv.Split('\n').Skip(1).Where(l => l.Length > 0).Select(l => string.Join(";", l.Split(';').Select(v => double.Parse(v).ToString("F2")))).ToArray();
    }

    static string CsvFile(string csv)
    {
        string file = Path.Combine(Path.GetTempPath(), "UserCurveTests.csv");
        System.IO.File.WriteAllText(file, csv);
        return file;
    }

    // One main window for the class, opened as the frame stand-in opens it; the frame ends the DTM at the end.
    public sealed class MainWindow : IDisposable
    {
        public readonly FdtFrame.Frame Frame = new FdtFrame.Frame(TestEnvironment.Data);
        public readonly MDIForm Form;
        public readonly IAppletItemManager Items;
        // The texts of the message boxes answered so far (No: no predefined data set at the start).
        public readonly List<string> Messages = new List<string>();
        readonly List<string> log = new List<string>();
        volatile bool done;

        public MainWindow()
        {
            try
            {
                TestEnvironment.Ensure();
                Frame.Logged += l => { lock (log) log.Add(l); };
                Assert.True(Frame.BringUp("maintenance"));
                new Thread(AnswerMessageBoxes) { IsBackground = true }.Start();
                Form = TestEnvironment.StartMainWindow(Frame, 30);
                Items = ((IFDTManagerCallback)Frame.Dtm).FetchAppletItemmanager();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        void AnswerMessageBoxes()
        {
            while (!done)
            {
                try
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        box.Invoke((Action)(() =>
                        {
                            lock (Messages)
                                Messages.Add(box.Text);
                            box.DialogResult = DialogResult.No;
                        }));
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

        // What a click on the tree node does: the description's function of that caption, in a child window.
        public T Open<T>(string caption) where T : Control
        {
            return On(() =>
            {
                typeof(MDIForm).GetMethod("InvokeControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { caption });
                return All(Form.ActiveMdiChild).OfType<T>().Single();
            });
        }

        // Closes the child window of a page.
        public void Close(Control page)
        {
            if (page != null)
                On(() => { page.FindForm()?.Close(); return 0; });
        }

        // A button of the page (DTGUserCurve) or an item of its chart's toolbar (DTGUserCurveNew); a file dialog that opens is
        // answered with the file: its name, then Open or Save (Cancel if it stays open). The click returns when the
        // page has handled it, dialogs included.
        public void Click(Control page, string name, string file = null)
        {
            bool answered = false;
            Thread answerer = file == null ? null : new Thread(() =>
                {
                    Form dialog = null;
                    if (!Until(() => (dialog = TestEnvironment.OpenForms().FirstOrDefault(f => f.GetType().Name == "DialogForm")) != null, 600))
                        return;
                    dialog.Invoke((Action)(() =>
                    {
                        Label label = All(dialog).OfType<Label>().Single(l => l.Text == "File name:");
                        All(dialog).OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => Math.Abs(c.Top - label.Top)).First().Text = file;
                        All(dialog).OfType<Button>().Single(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                    }));
                    answered = Until(() => !TestEnvironment.OpenForms().Contains(dialog), 50);
                    if (!answered)
                        dialog.Invoke((Action)(() => dialog.DialogResult = DialogResult.Cancel));
                }) { IsBackground = true };
            answerer?.Start();
            On(() =>
            {
                Button button = All(page).OfType<Button>().SingleOrDefault(b => b.Text == name);
                if (button != null)
                    button.PerformClick();
                else
                {
                    ChartToolBarItemCollection items = All(page).OfType<ChartControl>().Single().ToolBar.Items;
                    object item = Enumerable.Range(0, items.Count).Select(i => items[i]).Single(i => i.Name == name);
                    page.GetType().GetMethod("ToolBar_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new[] { item, EventArgs.Empty });
                }
                return 0;
            });
            answerer?.Join();
            Assert.True(file == null || answered, "the file dialog took " + file);
        }

        public string Item(string name)
        {
            int handle;
            string value = "";
            Items.GetItemHandle(name, out handle);
            Items.fncGetAsString(handle, ref value, false);
            return value;
        }

        // How many answers to a HART command the device stand-in has given.
        public int Answered(int command)
        {
            lock (log)
                return log.Count(l => l.StartsWith("Channel: command " + command + " -> response code 0"));
        }

        // Waits until the sequence has sent its last record again and has ended.
        public bool Ran(string sequence, int lastCommand, int answeredBefore)
        {
            return Until(() => Answered(lastCommand) > answeredBefore && Item("&&Sequence_State&&" + sequence) == "0");
        }

        // The frame ends the DTM, which closes its main window; if the window stays, it is closed as the user does.
        public void Dispose()
        {
            try
            {
                Frame.Release();
                if (Form != null && !Until(() => Form.IsDisposed || !Form.IsHandleCreated, 50))
                {
                    Form.BeginInvoke((Action)(() => Form.dtgHeaderBar1.CloseToolStripMenuItem.PerformClick()));
                    Until(() => Form.IsDisposed || !Form.IsHandleCreated, 50);
                }
            }
            finally
            {
                done = true;
            }
        }
    }

    readonly MainWindow window;

    public UserCurveTests(MainWindow window)
    {
        this.window = window;
    }

    [Fact]
    public void UserCurve_LoadedFromACsvFile_IsWrittenToTheDeviceItemsAndReadBackEqual()
    {
        DTGUserCurve page = null;
        try
        {
            page = window.Open<DTGUserCurve>("User curve");
            string[] file = Points(Curve);
            Func<string[]> shown = () => window.On(() => Enumerable.Range(0, page.Count).Select(i => page.Get_XPoint(i).ToString("F2") + ";" + page.Get_YPoint(i).ToString("F2")).ToArray());
            window.Click(page, "&Load", CsvFile(Curve));
            Assert.True(Until(() => shown().SequenceEqual(file)));
            int writes = window.Answered(173);
            window.Click(page, "&Write");
            Assert.True(window.Ran("UserCurve_Write", 173, writes));

            // A new straight line, kept on the page only; Read brings the device's curve back.
            window.Click(page, "&New");
            Assert.Equal(10, window.On(() => page.Count));
            Assert.False(shown().SequenceEqual(file));
            window.Click(page, "&Read");
            Assert.True(Until(() => shown().SequenceEqual(file)));

            // Saved while the thread's culture writes decimal commas (the click runs in the culture of its caller), the
            // curve loads back equal.
            string saved = Path.Combine(Path.GetTempPath(), "UserCurveTests-saved.csv");
            System.IO.File.Delete(saved);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                window.Click(page, "S&ave", saved);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            window.Click(page, "&New");
            window.Click(page, "&Load", saved);
            Assert.True(Until(() => shown().SequenceEqual(file)));

            // A file without the UserCurve line is not taken (the load ends within the click).
            window.Click(page, "&Load", CsvFile("Trend\n1;2\n"));
            Assert.Equal(file, shown());
        }
        finally
        {
            window.Close(page);
        }
    }

    [Fact]
    public void UserCurveTable_WritesAndReadsItsRows_AndRefusesAnXOutOfOrderAndAMalformedFile()
    {
        DTGUserCurveNew page = null;
        try
        {
            page = window.Open<DTGUserCurveNew>("User curve table");
            Func<string[]> rows = () => window.On(() => All(page).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                .Where(r => r.Cells[0].Value != null).Select(r => r.Cells[0].Value + ";" + r.Cells[1].Value).ToArray());
            window.Click(page, "Load", CsvFile(Curve));
            Assert.True(Until(() => rows().SequenceEqual(Points(Curve))));
            int writes = window.Answered(173);
            window.Click(page, "WriteCurve");
            Assert.True(window.Ran("UserCurve_Write", 173, writes));
            byte[] written = window.Frame.Channel.Device.Stored(173);
            window.Click(page, "Reset");
            Assert.Empty(rows());
            int reads = window.Answered(171);
            window.Click(page, "ReadCurve");
            Assert.True(window.Ran("UserCurve_Read", 171, reads));
            Assert.True(Until(() => rows().SequenceEqual(Points(Curve))));

            // X 30 before 20: sorted by X, the Y values no longer rise, so the curve is not written: a read
            // after it (sequences run in order) brings back the curve written before.
            window.Click(page, "Load", CsvFile(Curve.Replace("20;20.25", "30;20.25").Replace("30;35", "20;35")));
            Assert.True(Until(() => rows().Length == 10 && !rows().SequenceEqual(Points(Curve))));
            writes = window.Answered(172);
            window.Click(page, "WriteCurve");
            reads = window.Answered(171);
            window.Click(page, "ReadCurve");
            Assert.True(window.Ran("UserCurve_Read", 171, reads));
            Assert.True(Until(() => rows().SequenceEqual(Points(Curve))));
            Assert.Equal(writes, window.Answered(172));
            Assert.Equal(written, window.Frame.Channel.Device.Stored(173));

            string[] kept = rows();
            window.Click(page, "Load", CsvFile("Trend\n1;2\n"));
            Assert.True(Until(() => window.Messages.Contains("Invalid file")));
            Assert.Equal(kept, rows());
        }
        finally
        {
            window.Close(page);
        }
    }

    // Each curve's equations: one over a range crossing zero; on the old curve, one of two parts keeps the first part's
    // points beside the second's, and a part that is x alone gives y = x; on the new, a minus after ')' subtracts; on
    // both, a negated x (leading, in a product, alone) gives minus x, also where x is below zero.
    [Fact]
    public void Equations_ComputeTheirPointsOverARangeCrossingZero()
    {
        var curve = new DTGUserCurve();
        var table = new DTGUserCurveNew();
        try
        {
            Assert.Equal(GeneralCodes.S_OK, curve.Register(window.Items));
            Assert.True(curve.Equation.Add(1));
            Assert.True(curve.Equation.AddPart(1, "2*x", -10, 10, 1));
            Assert.Equal(-10, curve.Equation.Get_StartPoint(1, 1));
            curve.Equation.SelectEquation(1);
            Assert.Equal(21, curve.Count);
            Assert.Equal(new[] { -10f, -20f, 10f, 20f }, new[] { curve.Get_XPoint(0), curve.Get_YPoint(0), curve.Get_XPoint(20), curve.Get_YPoint(20) });
            Assert.True(curve.Equation.Add(2));
            Assert.True(curve.Equation.AddPart(2, "x", 0, 1, 1));
            Assert.True(curve.Equation.AddPart(2, "2*x", 2, 3, 1));
            curve.Equation.SelectEquation(2);
            Assert.Equal(4, curve.Count);
            Assert.Equal(new[] { 1f, 1f, 3f, 6f }, new[] { curve.Get_XPoint(1), curve.Get_YPoint(1), curve.Get_XPoint(3), curve.Get_YPoint(3) });
            Assert.True(curve.Equation.Add(3));
            Assert.True(curve.Equation.AddPart(3, "-x+2*-x", -2, -1, 1));
            Assert.True(curve.Equation.AddPart(3, "-x", 0, 2, 1));
            curve.Equation.SelectEquation(3);
            Assert.Equal(new[] { 6f, 3f, 0f, -1f, -2f }, Enumerable.Range(0, curve.Count).Select(i => curve.Get_YPoint(i)));

            Assert.Equal(GeneralCodes.S_OK, table.Register(window.Items));
            table.CurveMode = EnumCurveMode.FixedCurveMode;
            Assert.True(table.Equation.AddEquation(1));
            Assert.True(table.Equation.AddEquationPart(1, "2*x", -10, 10, 1));
            table.Equation.SetEndPoint(1, 1, 5);
            table.Equation.SelectEquation(1);
            var points = ((ChartControl)typeof(DTGUserCurveNew).GetField("chartControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(table)).Series[0].Points;
            Assert.Equal(16, points.Count);
            Assert.Equal(new[] { -10f, -20f, 5f, 10f }, new[] { table.GetXPoint(0), table.GetYPoint(0), table.GetXPoint(15), table.GetYPoint(15) });
            Assert.True(table.Equation.AddEquation(2));
            Assert.True(table.Equation.AddEquationPart(2, "(x+1)-2", 0, 2, 1));
            table.Equation.SelectEquation(2);
            Assert.Equal(new[] { 2f, 1f }, new[] { table.GetXPoint(2), table.GetYPoint(2) });
            Assert.True(table.Equation.AddEquation(3));
            Assert.True(table.Equation.AddEquationPart(3, "-x+2*-x", -2, -1, 1));
            Assert.True(table.Equation.AddEquationPart(3, "-x", 0, 2, 1));
            table.Equation.SelectEquation(3);
            Assert.Equal(new[] { 6f, 3f, 0f, -1f, -2f }, Enumerable.Range(0, 5).Select(i => table.GetYPoint(i)));
        }
        finally
        {
            curve.UnRegister();
            table.UnRegister();
            curve.Dispose();
            table.Dispose();
        }
    }
}
