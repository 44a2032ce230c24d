using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using Jigfdt.Fdt100;
using Xunit;

// The Observe page (025) on the sample description with the displays it creates: analog (004), bar graph (005),
// digital (012). Registered as the main window's page host registers it: with the applet item manager and the
// start view's resources.
[Collection("Registry")]
public class ObserveTests
{
    sealed class Page
    {
        public FdtFrame.Frame Frame;
        public IAppletItemManager Items;
        public Observe Observe;
        Form window;

        public Page()
        {
            TestEnvironment.Ensure();
            Frame = new FdtFrame.Frame(TestEnvironment.Data);
            Assert.True(Frame.BringUp("planningEngineer"));
            Items = ((IFDTManagerCallback)Frame.Dtm).FetchAppletItemmanager();
        }

        public string Get(string item)
        {
            int handle;
            Assert.Equal(GeneralCodes.S_OK, Items.GetItemHandle(item, out handle));
            string value = "";
            Assert.Equal(GeneralCodes.S_OK, Items.fncGetAsString(handle, ref value, false));
            return value.Trim('\0', ' ');
        }

        public void Open()
        {
            if (window != null)
                window.Close();
            Observe = (Observe)Activator.CreateInstance(ProgIdLookup.FindType("DRAVEVIO.DTM500.Library.Observe"));
            window = new Form { Width = 1000, Height = 900 };
            Observe.Dock = DockStyle.Fill;
            window.Controls.Add(Observe);
            window.Show();
            IResource resources = (IResource)((IFDTManagerCallback)Frame.Dtm).FetchStartAlwaysView();
            Assert.Equal(GeneralCodes.S_OK, ((IRegUnregister)Observe).Register(Items, resources));
            Application.DoEvents();
        }

        public void Close()
        {
            Assert.Equal(GeneralCodes.S_OK, ((IRegUnregister)Observe).UnRegister());
        }

        public void Release()
        {
            window.Close();
            Frame.Release();
        }

        public List<Control> Rows { get { return Panel("pnlParamSelect"); } }
        public List<Control> Displays { get { return Panel("pnlMonitorControls"); } }

        List<Control> Panel(string name)
        {
            return Observe.Controls.Find(name, true).Single().Controls.Cast<Control>().ToList();
        }
    }

    // The user chooses the display type of a row (1 bar graph, 2 analog, 3 digital) and ticks it.
    static void Tick(Control row, int displayType)
    {
        row.Controls.Find("cboCtrl", true).OfType<ComboBox>().Single().SelectedIndex = displayType - 1;
        row.Controls.Find("chkCtrl", true).OfType<CheckBox>().Single().Checked = true;
        Application.DoEvents();
    }

    static bool Until(Func<bool> done)
    {
        for (int i = 0; i < 600 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        return done();
    }

    [Fact]
    public void TickedObjects_GetOneDisplayEach_AndADisplayFollowsTheDevicesValue()
    {
        var page = new Page();
        Assert.Equal(GeneralCodes.S_OK, GaldeFen.Publics.Instance.objApplet.Connect());
        Assert.True(Until(() => page.Get("&&private&&Connect") == "2"));
        page.Open();
        Assert.Equal(3, page.Rows.Count);
        Tick(page.Rows[0], 2);
        Tick(page.Rows[1], 1);
        Tick(page.Rows[2], 3);
        Assert.Equal(new[] { typeof(DTGAnalog), typeof(DTGBarGraph), typeof(DTGDigital) }, page.Displays.Select(d => d.GetType()));

        // Another writer stores range unit kPa, upper range 250 and lower range -10 in the device (command 35).
        int response;
        page.Frame.Channel.Device.Answer(35, new byte[] { 12, 0x43, 0x7A, 0, 0, 0xC1, 0x20, 0, 0 }, out response);
        var urv = (DTGBarGraph)page.Displays[1];
        var lrv = (DTGDigital)page.Displays[2];
        Assert.True(Until(() => urv.Value == "250" && lrv.Value == "-10"), urv.Value + " " + lrv.Value);
        page.Close();
        page.Release();
    }

    [Fact]
    public void ChosenDisplays_AreKeptInTheSettingsObject_AndComeBackOnOpening()
    {
        var page = new Page();
        // The main window's View settings: use current settings.
        int handle;
        Assert.Equal(GeneralCodes.S_OK, page.Items.GetItemHandle("&&private&&UseDefaultSettings", out handle));
        Assert.Equal(GeneralCodes.S_OK, page.Items.fncPutBooleanValue(handle, false));
        page.Open();
        Tick(page.Rows[1], 3);
        Tick(page.Rows[2], 1);
        page.Close();
        Assert.Equal("#0%1#1%2#1%0##", page.Get("ObserveSettings"));

        page.Open();
        Assert.Equal(new[] { typeof(DTGDigital), typeof(DTGBarGraph) }, page.Displays.Select(d => d.GetType()));
        page.Close();
        page.Release();
    }

    // Displays drawn on opening (here for an object whose enable item is already set) are unregistered on closing.
    [Fact]
    public void ClosingUnregistersTheDisplaysDrawnOnOpening()
    {
        var page = new Page();
        int handle;
        Assert.Equal(GeneralCodes.S_OK, page.Items.GetItemHandle("PV_On", out handle));
        Assert.Equal(GeneralCodes.S_OK, page.Items.fncPutValueAsString(handle, "1"));
        page.Open();
        Assert.Single(page.Displays);
        page.Close();
        Assert.Empty(page.Displays);
        page.Release();
    }
}
