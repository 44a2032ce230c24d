using System;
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

// The DTM's main window (015 MDIView/MDIForm with the 016 header bar, 030 status bar, 011 item handler), opened as
// the frame stand-in opens it: the user chooses the main operation function.
[Collection("Registry")]
public class MainWindowTests
{
    static readonly string Data = TestEnvironment.Data + Path.DirectorySeparatorChar;
    static readonly XNamespace Svd = "SVD-XMLSchema.xsd";

    static IEnumerable<Control> All(Control parent)
    {
        foreach (Control c in parent.Controls)
            foreach (Control d in new[] { c }.Concat(All(c)))
                yield return d;
    }

    static IEnumerable<ToolStripItem> All(ToolStripItemCollection items)
    {
        foreach (ToolStripItem i in items)
            foreach (ToolStripItem j in new[] { i }.Concat(i is ToolStripMenuItem ? All(((ToolStripMenuItem)i).DropDownItems) : new ToolStripItem[0]))
                yield return j;
    }

    sealed class MainWindow : IDisposable
    {
        public readonly FdtFrame.Frame Frame = new FdtFrame.Frame(Data);
        public readonly MDIForm Form;
        volatile bool done;

        public MainWindow(string userLevel)
        {
            TestEnvironment.Ensure();
            Assert.True(Frame.BringUp(userLevel));
            new Thread(AnswerMessageBoxes) { IsBackground = true }.Start();
            // A GUI function without a control of its own goes to StartApplication, as in the frame window.
            FdtFrame.Function main = Frame.ListFunctions().First(f => f.ApplicationId == "fdtMainOperation");
            string call = "<FDT xmlns=\"x-schema:DTMFunctionCallSchema.xml\" xmlns:appId=\"x-schema:FDTApplicationIdSchema.xml\"><FDTFunctionCall functionId=\""
                + main.Id + "\" operationPhase=\"" + FdtFrame.Frame.OperationPhase + "\"><appId:ApplicationId applicationId=\"" + main.ApplicationId + "\"/></FDTFunctionCall></FDT>";
            Assert.Null(((IDtmActiveXInformation)Frame.Dtm).GetActiveXProgId(call));
            MDIForm earlier = GaldeFen.Publics.Instance.objMDIForm;
            Assert.True(((IDtmApplication)Frame.Dtm).StartApplication(Guid.NewGuid().ToString(), call, main.Label));
            for (int i = 0; i < 300 && Form == null; i++, Thread.Sleep(100))
            {
                MDIForm form = GaldeFen.Publics.Instance.objMDIForm;
                if (form != null && form != earlier && form.IsHandleCreated && (bool)form.Invoke((Func<bool>)(() => form.Visible && form.MdiChildren.Length > 0)))
                    Form = form;
            }
            Assert.NotNull(Form);
            Thread.Sleep(1000);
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

        // Clicks a menu item of the main window's menu strip by its texts.
        public void Click(params string[] path)
        {
            Form.Invoke((Action)(() =>
            {
                IEnumerable<ToolStripItem> items = Form.dtgHeaderBar1.HeaderBarMenuStrip.Items.Cast<ToolStripItem>();
                ToolStripItem item = null;
                foreach (string text in path)
                {
                    item = items.First(i => i.Text == text);
                    items = item is ToolStripMenuItem ? ((ToolStripMenuItem)item).DropDownItems.Cast<ToolStripItem>() : null;
                }
                item.PerformClick();
            }));
        }

        public string ActivePage()
        {
            return On(() => Form.ActiveMdiChild.Text);
        }

        public void Dispose()
        {
            Form.BeginInvoke((Action)(() => Form.dtgHeaderBar1.CloseToolStripMenuItem.PerformClick()));
            Thread.Sleep(1000);
            Frame.Release();
            done = true;
        }
    }

    [Fact]
    public void MainOperation_OpensTheWindowWithTheDescriptionsTreeAndMenus()
    {
        XElement svd = XElement.Load(Data + "XML/SVD-XML/NHU200-WL.xml");
        List<string> device = svd.Descendants(Svd + "MENU").Single(m => (string)m.Attribute("Identifier") == "DTM_Device").Descendants(Svd + "Item").Select(i => (string)i.Attribute("Identifier")).ToList();
        int pages = device.Count(id => svd.Descendants(Svd + "MENUITEM").Any(m => (string)m.Attribute("Identifier") == id && ((string)m.Element(Svd + "FunctionName")).Contains(" ")));

        using (var window = new MainWindow("planningEngineer"))
        {
            MDIForm form = window.Form;
            Assert.StartsWith("DRAVEVIO DTM - [", window.On(() => form.Text));
            Assert.Equal(pages, window.On(() => All(form).OfType<RadTreeView>().Single().Nodes.Count));
            Assert.Equal(new[] { "Device data", "Edit", "View", "Device", "Help" }, window.On(() => form.dtgHeaderBar1.HeaderBarMenuStrip.Items.Cast<ToolStripItem>().Where(i => !string.IsNullOrEmpty(i.Text)).Select(i => i.Text).ToArray()));
            Assert.Equal(device.Count, window.On(() => ((ToolStripMenuItem)form.dtgHeaderBar1.HeaderBarMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Device")).DropDownItems.Count));
            Assert.Equal(new[] { "Data set", "Device" }, window.On(() => ((ToolStripMenuItem)All(form.dtgHeaderBar1.HeaderBarMenuStrip.Items).Single(i => i.Text == "Data source")).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            string[] status = window.On(() => All(form.dtgStatusBar1).OfType<StatusStrip>().Single().Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text).ToArray());
            Assert.Contains("Connected", status);
            Assert.Contains("Planning engineer", status);
            Assert.Equal("DTM500 - Identification", window.ActivePage());
            Assert.True(window.On(() => form.dtgHeaderBar1.ImpFileToolStripMenuItem.Enabled && form.dtgHeaderBar1.ExpFileToolStripMenuItem.Enabled));
        }
    }

    [Fact]
    public void MenuLeaf_OpensItsPageAsAChildWindow()
    {
        using (var window = new MainWindow("planningEngineer"))
        {
            window.Click("Help", "About");
            Assert.Equal("DTM500 - About", window.ActivePage());
            Assert.Equal(2, window.On(() => window.Form.MdiChildren.Length));
            window.Click("Device", "Identification");
            Assert.Equal("DTM500 - Identification", window.ActivePage());
        }
    }

    [Fact]
    public void MaintenanceUser_HasNoImportOrExport()
    {
        using (var window = new MainWindow("maintenance"))
        {
            MDIForm form = window.Form;
            Assert.False(window.On(() => form.dtgHeaderBar1.ImpFileToolStripMenuItem.Enabled || form.dtgHeaderBar1.ExpFileToolStripMenuItem.Enabled));
            Assert.True(window.On(() => form.dtgHeaderBar1.SaveToDatabaseToolStripMenuItem.Enabled && form.dtgHeaderBar1.LoadFromDatabaseToolStripMenuItem.Enabled));
        }
    }

    [Fact]
    public void SaveToDatabase_ThenLoadFromDatabase_KeepsAChangedValue()
    {
        using (var window = new MainWindow("planningEngineer"))
        {
            IAppletItemManager items = ((Applet)GaldeFen.Publics.Instance.objApplet).AppletItemManagerInstance;
            int urv;
            float value = 0;
            Assert.Equal(GeneralCodes.S_OK, items.GetItemHandle("URV", out urv));
            Assert.Equal(GeneralCodes.S_OK, items.fncPutFloatValue(urv, 42));
            window.Click("Device data", "Save to database");
            Assert.Equal(GeneralCodes.S_OK, items.fncPutFloatValue(urv, 7));
            window.Click("Device data", "Load from database");
            Assert.Equal(GeneralCodes.S_OK, items.fncGetFloatValue(urv, ref value));
            Assert.Equal(42, value);
        }
    }
}
