using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using Jigfdt.Fdt100;
using Xunit;

// The Observe page on the sample description with the displays it creates: analog, bar graph,
// digital. Registered as the main window's page host registers it: with the applet item manager and the
// start view's resources.
[Collection("Registry")]
public class ObserveTests
{
    // Disposing closes the window and releases the DTM, also after a failed assertion.
    sealed class Page : IDisposable
    {
        public FdtFrame.Frame Frame;
        public IAppletItemManager Items;
        public Observe Observe;
        Form window;
        bool registered;

        // root: another installation root than the checkout's data folder.
        public Page(string root = null)
        {
            TestEnvironment.Ensure();
            Frame = new FdtFrame.Frame(root ?? TestEnvironment.Data);
            if (root != null)
                Frame.Install(1);
            bool up = Frame.BringUp("planningEngineer");
            if (!up)
                Frame.Release();
            Assert.True(up);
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
            registered = true;
            Assert.Equal(GeneralCodes.S_OK, ((IRegUnregister)Observe).Register(Items, resources));
            Application.DoEvents();
        }

        public void Close()
        {
            registered = false;
            Assert.Equal(GeneralCodes.S_OK, ((IRegUnregister)Observe).UnRegister());
        }

        public void Dispose()
        {
            if (registered)
                ((IRegUnregister)Observe).UnRegister();
            if (window != null)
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
        using (var page = new Page())
        {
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
        }
    }

    // A limit object of double type (here the first object's maximum, in a copy of the description) is the digital
    // display's maximum, and a change of it is shown, as of a float one.
    [Fact]
    public void ADoubleLimitObject_IsTheDigitalDisplaysMaximum()
    {
        string root = Path.Combine(Path.GetTempPath(), "ObserveTests" + Guid.NewGuid().ToString("N"));
        try
        {
            TestEnvironment.CopyData(root);
            string description = Path.Combine(root, "XML", "SVD-XML", "NHU200-WL.xml");
            File.WriteAllText(description, File.ReadAllText(description)
                .Replace("<ObjectNameMax>URV</ObjectNameMax>", "<ObjectNameMax>PV_Max</ObjectNameMax>")
                .Replace("<Object Identifier=\"URV\">", "<Object Identifier=\"PV_Max\"><DataType Name=\"Double\" Length=\"64\"/><Format Name=\"Dec\"/>"
                    + "<Default>150</Default><Label>Primary value maximum</Label><Flags>RWS</Flags></Object><Object Identifier=\"URV\">"));
            using (var page = new Page(root))
            {
                Assert.Equal(GeneralCodes.S_OK, GaldeFen.Publics.Instance.objApplet.Connect());
                Assert.True(Until(() => page.Get("&&private&&Connect") == "2"));
                page.Open();
                Tick(page.Rows[0], 3);
                var pv = (DTGDigital)page.Displays[0];
                Assert.True(Until(() => pv.DevMaxValue == "150"), pv.DevMaxValue);
                int handle;
                Assert.Equal(GeneralCodes.S_OK, page.Items.GetItemHandle("PV_Max", out handle));
                // A new maximum comes in as a read from the device brings it: into the shadow value.
                Assert.Equal(GeneralCodes.S_OK, ((AppletItemManager)page.Items).PutDouble(handle, 175, true, true, false));
                Assert.True(Until(() => pv.DevMaxValue == "175"), pv.DevMaxValue);
                page.Close();
            }
        }
        finally
        {
            TestEnvironment.Ensure();
            // The dialog services keep reading their texts from the installation they last read (the copy): they read
            // the checkout's again, before the copy is deleted.
            Publics.objResourceServer = new ResourceServer();
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void ChosenDisplays_AreKeptInTheSettingsObject_AndComeBackOnOpening()
    {
        using (var page = new Page())
        {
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
        }
    }

    // Displays drawn on opening (here for an object whose enable item is already set) are unregistered on closing.
    [Fact]
    public void ClosingUnregistersTheDisplaysDrawnOnOpening()
    {
        using (var page = new Page())
        {
            int handle;
            Assert.Equal(GeneralCodes.S_OK, page.Items.GetItemHandle("PV_On", out handle));
            Assert.Equal(GeneralCodes.S_OK, page.Items.fncPutValueAsString(handle, "1"));
            page.Open();
            Assert.Single(page.Displays);
            page.Close();
            Assert.Empty(page.Displays);
        }
    }

    // The zoom icon of the analog and of the bar graph opens the range dialog; its OK makes the display show the
    // entered range. The modal dialog is answered from a timer (and closed if its fields can't be found).
    [Fact]
    public void ZoomDialog_SetsTheRangeTheDisplayShows()
    {
        using (var page = new Page())
        {
            page.Open();
            Tick(page.Rows[0], 2);
            Tick(page.Rows[1], 1);
            var analog = page.Displays[0].Controls.Find("picZoomOn", true).Single().Parent;
            var bar = (DTGBarGraph)page.Displays[1];
            Zoom(analog.Controls["picZoomOn"], "300", "100");
            Zoom(bar.Controls.Find("pbxZoomOn", true).Single(), "80", "-20");
            Assert.Equal(new object[] { true, "300", "100" }, new[] { "ZoomState", "ZoomMaxValue", "ZoomMinValue" }.Select(p => Property(analog, p)));
            Assert.Equal(new object[] { true, "80", "-20" }, new object[] { bar.ZoomState, bar.ZoomMaxValue, bar.ZoomMinValue });
            page.Close();
        }
    }

    static object Property(Control control, string name)
    {
        return control.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(control, null);
    }

    static void Zoom(Control icon, string upper, string lower)
    {
        var answer = new System.Windows.Forms.Timer { Interval = 100 };
        int ticks = 0;
        answer.Tick += (s, e) =>
        {
            FormZoom zoom = TestEnvironment.OpenForms().OfType<FormZoom>().FirstOrDefault();
            if (zoom == null)
            {
                if (++ticks == 100)
                {
                    answer.Stop();
                    foreach (Form open in TestEnvironment.OpenForms().Where(f => f.Modal))
                        open.Close();
                }
                return;
            }
            answer.Stop();
            zoom.txtHiScale.Text = upper;
            zoom.txtLoScale.Text = lower;
            zoom.cmdOK.PerformClick();
        };
        answer.Start();
        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(icon, new object[] { EventArgs.Empty });
        answer.Dispose();
    }
}
