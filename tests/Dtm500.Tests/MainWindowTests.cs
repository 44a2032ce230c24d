/*
 * Tests the DTM's main MDI window, opened as a frame opens a GUI function that has no control of
 * its own. MainWindow brings the frame up at a user level and calls StartApplication with the main
 * operation call. It then polls until a new MDIForm is visible with an active child page.
 * Meanwhile a background thread answers every message box with No. The PlanningEngineer fixture
 * shares one window among this class's tests, while Maintenance builds and disposes its own. Each
 * read or click on the form goes through Invoke, since the form runs on a thread of its own.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DRAVEVIO.DTM500.Library;
using GaldeFen;
using Jigfdt.Fdt100;
using Telerik.WinControls.UI;
using Xunit;

// The DTM's main window (MDIView/MDIForm with the header bar, status bar and item handler), opened as
// the frame stand-in opens it: the user chooses the main operation function.
[Collection("Registry")]
public class MainWindowTests : IClassFixture<MainWindowTests.PlanningEngineer>
{
    /// <summary>
    /// The trailing separator lets relative paths such as "XML/SVD-XML/..." be appended directly.
    /// </summary>
    static readonly string Data = TestEnvironment.Data + Path.DirectorySeparatorChar;
    /// <summary>
    /// Elements of the device description are looked up in this namespace, as Svd + "MENU".
    /// </summary>
    static readonly XNamespace Svd = "SVD-XMLSchema.xsd";

    /// <summary>
    /// Depth first: each child is yielded before its own descendants.
    /// </summary>
    static IEnumerable<Control> All(Control parent)
    {
        foreach (Control c in parent.Controls)
            foreach (Control d in new[] { c }.Concat(All(c)))
                yield return d;
    }

    /// <summary>
    /// Only ToolStripMenuItem drop-downs are descended into; other item types yield just
    /// themselves.
    /// </summary>
    static IEnumerable<ToolStripItem> All(ToolStripItemCollection items)
    {
        foreach (ToolStripItem i in items)
            foreach (ToolStripItem j in new[] { i }.Concat(i is ToolStripMenuItem ? All(((ToolStripMenuItem)i).DropDownItems) : new ToolStripItem[0]))
                yield return j;
    }

    // The main window opened once for the tests that take the same start (a planning engineer).
    public sealed class PlanningEngineer : MainWindow
    {
        public PlanningEngineer() : base("planningEngineer")
        {
        }
    }

    public class MainWindow : IDisposable
    {
        public readonly FdtFrame.Frame Frame = new FdtFrame.Frame(Data);
        /// <summary>
        /// Thread-safe, because the frame may log from other threads;
        /// SequenceFunction_RunsItsRecords drains it and then waits on it.
        /// </summary>
        public readonly BlockingCollection<string> Log = new BlockingCollection<string>();
        public MDIForm Form { get; private set; }
        /// <summary>
        /// Read by the answering thread and set by Dispose, so it is volatile to make the stop
        /// visible across threads.
        /// </summary>
        volatile bool done;

        public MainWindow(string userLevel)
        {
            // Started before BringUp, because the start may already raise a message box that would
            // otherwise block.
            new Thread(AnswerMessageBoxes) { IsBackground = true }.Start();
            try
            {
                TestEnvironment.Ensure();
                Frame.Logged += Log.Add;
                Assert.True(Frame.BringUp(userLevel), "BringUp: " + State());
                // A GUI function without a control of its own goes to StartApplication, as in the frame window.
                FdtFrame.Function main;
                string call = TestEnvironment.MainOperationCall(Frame, out main);
                Assert.Null(((IDtmActiveXInformation)Frame.Dtm).GetActiveXProgId(call));
                // Captured so that a form left over from an earlier window is not taken as the new
                // one.
                MDIForm earlier = GaldeFen.Publics.Instance.objMDIForm;
                Assert.True(((IDtmApplication)Frame.Dtm).StartApplication(Guid.NewGuid().ToString(), call, main.Label), "StartApplication: " + State());
                Assert.True(Until(() =>
                {
                    MDIForm form = GaldeFen.Publics.Instance.objMDIForm;
                    if (form != null && form != earlier)
                        Form = form;
                    // IsHandleCreated is checked first because Invoke needs a handle; Visible and
                    // ActiveMdiChild are then read on the form's own thread.
                    return Form != null && Form.IsHandleCreated && (bool)Form.Invoke((Func<bool>)(() => Form.Visible && Form.ActiveMdiChild != null));
                }), "Main window: " + State());
            }
            catch
            {
                // A constructor that throws leaves no instance to dispose later, so the thread is
                // stopped and the frame released here.
                Dispose();
                throw;
            }
        }

        // What a failed start shows: the new main window's state, the open forms, the frame's last log lines.
        string State()
        {
            string main = Form == null ? "no new form" : "no handle";
            if (Form != null && Form.IsHandleCreated)
            {
                // BeginInvoke with a 5 s wait keeps State from hanging on a form whose thread no
                // longer answers; it reports "not answering" instead.
                IAsyncResult read = Form.BeginInvoke((Func<string>)(() => "visible " + Form.Visible + ", pages " + Form.MdiChildren.Length));
                main = read.AsyncWaitHandle.WaitOne(5000) ? (string)Form.EndInvoke(read) : "not answering";
            }
            string[] log = Log.ToArray();
            return main + "; open forms: " + Application.OpenForms.Count + "; log: " + string.Join(" | ", log.Skip(Math.Max(0, log.Length - 5)));
        }

        // Polls the condition for up to 30 s.
        public static bool Until(Func<bool> condition)
        {
            // Up to 300 checks 100 ms apart; the sleep runs only after a failed check.
            for (int i = 0; i < 300; i++, Thread.Sleep(100))
                if (condition())
                    return true;
            return false;
        }

        // A user who declines: the offer of a predefined data set at the start, "save the changes?" at the end.
        void AnswerMessageBoxes()
        {
            while (!done)
            {
                try
                {
                    // The list is snapshotted first; an InvalidOperationException from a form
                    // closing meanwhile is swallowed and the scan retried 200 ms later.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        box.Invoke((Action)(() => box.DialogResult = DialogResult.No));
                }
                catch (InvalidOperationException)
                {
                }
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Runs read on the form's UI thread and returns its result to the calling thread.
        /// </summary>
        public T On<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        // Clicks a menu item of the main window's menu strip by its texts.
        public void Click(params string[] path)
        {
            Form.Invoke((Action)(() =>
            {
                IEnumerable<ToolStripItem> items = Form.dtgHeaderBar1.HeaderBarMenuStrip.Items.Cast<ToolStripItem>();
                ToolStripItem item = null;
                // Each text is searched among the current level's items; First throws when a text
                // is absent.
                foreach (string text in path)
                {
                    item = items.First(i => i.Text == text);
                    // A non-menu item leaves no next level, so it can only be the last text of the
                    // path.
                    items = item is ToolStripMenuItem ? ((ToolStripMenuItem)item).DropDownItems.Cast<ToolStripItem>() : null;
                }
                item.PerformClick();
            }));
        }

        public string ActivePage()
        {
            return On(() => Form.ActiveMdiChild.Text);
        }

        // The window runs on a foreground thread of its own: it must close, or the test run never ends.
        public void Dispose()
        {
            try
            {
                if (Form != null && !Form.IsDisposed)
                {
                    // BeginInvoke needs a handle, so it waits for one first.
                    Until(() => Form.IsHandleCreated);
                    // The close is queued rather than awaited, and the form's disposal is then
                    // polled; a "save the changes?" box on the way is declined by the answering
                    // thread.
                    Form.BeginInvoke((Action)(() => Form.dtgHeaderBar1.CloseToolStripMenuItem.PerformClick()));
                    Until(() => Form.IsDisposed);
                }
            }
            finally
            {
                // Runs even when closing fails, so the frame is released and the answering thread
                // ends in every case.
                Frame.Release();
                done = true;
            }
        }
    }

    readonly PlanningEngineer window;

    public MainWindowTests(PlanningEngineer window)
    {
        this.window = window;
    }

    [Fact]
    public void MainOperation_OpensTheWindowWithTheDescriptionsTreeAndMenus()
    {
        // The expected counts come from the description itself: the Device menu's item
        // identifiers.
        XElement svd = XElement.Load(Data + "XML/SVD-XML/NHU200-WL.xml");
        List<string> device = svd.Descendants(Svd + "MENU").Single(m => (string)m.Attribute("Identifier") == "DTM_Device").Descendants(Svd + "Item").Select(i => (string)i.Attribute("Identifier")).ToList();
        // Pages are the Device menu items whose MENUITEM FunctionName contains a space; the tree's
        // top-level node count must match this number.
        int pages = device.Count(id => svd.Descendants(Svd + "MENUITEM").Any(m => (string)m.Attribute("Identifier") == id && ((string)m.Element(Svd + "FunctionName")).Contains(" ")));

        MDIForm form = window.Form;
        Assert.StartsWith("DRAVEVIO DTM - [", window.On(() => form.Text));
        Assert.Equal(pages, window.On(() => All(form).OfType<RadTreeView>().Single().Nodes.Count));
        Assert.Equal(new[] { "Device data", "Edit", "View", "Device", "Help" }, window.On(() => form.dtgHeaderBar1.HeaderBarMenuStrip.Items.Cast<ToolStripItem>().Where(i => !string.IsNullOrEmpty(i.Text)).Select(i => i.Text).ToArray()));
        Assert.Equal(device.Count, window.On(() => ((ToolStripMenuItem)form.dtgHeaderBar1.HeaderBarMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Device")).DropDownItems.Count));
        Assert.Equal(new[] { "Data set", "Device" }, window.On(() => ((ToolStripMenuItem)All(form.dtgHeaderBar1.HeaderBarMenuStrip.Items).Single(i => i.Text == "Data source")).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
        Func<string[]> status = () => window.On(() => All(form.dtgStatusBar1).OfType<StatusStrip>().Single().Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text).ToArray());
        // The wait's result is ignored; if "Connected" never appears, the Assert.Contains that
        // follows reports it.
        MainWindow.Until(() => status().Contains("Connected"));
        Assert.Contains("Connected", status());
        Assert.Contains("Planning engineer", status());
        Assert.Contains("DTM500 - Identification", window.On(() => form.MdiChildren.Select(c => c.Text).ToArray()));
        Assert.True(window.On(() => form.dtgHeaderBar1.ImpFileToolStripMenuItem.Enabled && form.dtgHeaderBar1.ExpFileToolStripMenuItem.Enabled));
    }

    [Fact]
    public void MenuLeaf_OpensItsPageAsAChildWindow()
    {
        int pages = window.On(() => window.Form.MdiChildren.Length);
        window.Click("Help", "About");
        Assert.Equal("DTM500 - About", window.ActivePage());
        Assert.Equal(pages + 1, window.On(() => window.Form.MdiChildren.Length));
        window.Click("Device", "Identification");
        Assert.Equal("DTM500 - Identification", window.ActivePage());
    }

    // Diagnosis is the description's sequence of the device's command 1: the frame's function runs it.
    [Fact]
    public void SequenceFunction_RunsItsRecords()
    {
        string line;
        // Drains earlier lines so that only lines logged by this invocation are matched below.
        while (window.Log.TryTake(out line))
        {
        }
        FdtFrame.Function diagnosis = window.Frame.ListFunctions().First(f => f.Label == "Diagnosis");
        Assert.True(((IDtm)window.Frame.Dtm).InvokeFunctionRequest(Guid.NewGuid().ToString(), "<FDT xmlns=\"x-schema:DTMFunctionCallSchema.xml\"><FDTFunctionCall functionId=\""
            + diagnosis.Id + "\" operationPhase=\"" + FdtFrame.Frame.OperationPhase + "\"/></FDT>"));
        // Each take waits up to 10 s. On a timeout, TryTake sets line to null and the assert below
        // fails.
        while (window.Log.TryTake(out line, 10000) && !line.StartsWith("Channel: command 1 "))
        {
        }
        Assert.StartsWith("Channel: command 1 ", line);
    }

    [Fact]
    public void SaveToDatabase_ThenLoadFromDatabase_KeepsAChangedValue()
    {
        // The applet's own item manager, the one the window's menu commands save and load.
        IAppletItemManager items = ((Applet)GaldeFen.Publics.Instance.objApplet).AppletItemManagerInstance;
        int urv;
        float value = 0;
        Assert.Equal(GeneralCodes.S_OK, items.GetItemHandle("URV", out urv));
        Assert.Equal(GeneralCodes.S_OK, items.fncPutFloatValue(urv, 42));
        // 42 is saved, then overwritten with 7; the load must bring back 42.
        window.Click("Device data", "Save to database");
        Assert.Equal(GeneralCodes.S_OK, items.fncPutFloatValue(urv, 7));
        window.Click("Device data", "Load from database");
        Assert.Equal(GeneralCodes.S_OK, items.fncGetFloatValue(urv, ref value));
        Assert.Equal(42, value);
    }

    // Another user needs a DTM of its own; it runs after the planning engineer's window has closed.
    [Collection("Registry")]
    public class Maintenance
    {
        [Fact]
        public void MaintenanceUser_HasNoImportOrExport()
        {
            // Dispose closes this user's window and releases its frame before the test ends.
            using (var window = new MainWindow("maintenance"))
            {
                MDIForm form = window.Form;
                Assert.False(window.On(() => form.dtgHeaderBar1.ImpFileToolStripMenuItem.Enabled || form.dtgHeaderBar1.ExpFileToolStripMenuItem.Enabled));
                Assert.True(window.On(() => form.dtgHeaderBar1.SaveToDatabaseToolStripMenuItem.Enabled && form.dtgHeaderBar1.LoadFromDatabaseToolStripMenuItem.Enabled));
            }
        }
    }
}
