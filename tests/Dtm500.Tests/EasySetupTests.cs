using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using FdtFrame;
using GaldeFen;
using Jigfdt.Fdt100;
using Xunit;
using CheckBox = DTGIntermediateCheckBox.DTGIntermediateCheckBox;

// Easy Setup (EasySetup with the CYSAVIK pages) and Configure Modules (ConfigureModule), each opened in a
// window of its own as the frame opens a DTM control: Init with the function call of its ProgID.
[Collection("Registry")]
public class EasySetupTests : IDisposable
{
    readonly Frame frame = new Frame(TestEnvironment.Data);
    readonly List<string> log = new List<string>();
    readonly List<string> boxes = new List<string>();
    Form window;

    public EasySetupTests()
    {
        TestEnvironment.Ensure();
        frame.Logged += line => { lock (log) log.Add(line); };
        Assert.True(frame.BringUp("planningEngineer"));
        var ready = new ManualResetEvent(false);
        var ui = new Thread(() =>
        {
            window = new Form { Size = new Size(900, 750) };
            window.Shown += (s, e) => ready.Set();
            var boxWatch = new System.Windows.Forms.Timer { Interval = 200 };
            boxWatch.Tick += (s, e) => AnswerBoxes();
            boxWatch.Start();
            Application.Run(window);
        });
        ui.SetApartmentState(ApartmentState.STA);
        ui.IsBackground = true;
        ui.Start();
        ready.WaitOne();
    }

    // Closes the controls as the frame does (PrepareToRelease), then ends the DTM.
    public void Dispose()
    {
        Do(() => { foreach (IDtmActiveXControl control in window.Controls) control.PrepareToRelease(); window.Close(); });
        frame.Release();
    }

    // The program's message boxes on this window's thread, noted by title and closed.
    void AnswerBoxes()
    {
        foreach (Form box in TestEnvironment.OpenForms().Where(f => f.GetType().Name == "MessageBoxForm" && !f.InvokeRequired))
        {
            boxes.Add(box.Text);
            box.Close();
        }
    }

    static IEnumerable<Control> All(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            yield return c;
            foreach (Control d in All(c))
                yield return d;
        }
    }

    T On<T>(Func<T> f) { return (T)window.Invoke(f); }
    void Do(Action a) { window.Invoke(a); }

    static void Until(Func<bool> condition, string what)
    {
        for (int i = 0; i < 40 && !condition(); i++)
            Thread.Sleep(500);
        Assert.True(condition(), what);
    }

    static IAppletItemManager Items { get { return GaldeFen.Publics.Instance.objApplet.AppletItemManagerInstance; } }

    static int Handle(string item)
    {
        int handle;
        Assert.Equal(GeneralCodes.S_OK, Items.GetItemHandle(item, out handle));
        return handle;
    }

    T Open<T>(string progId) where T : Control, new()
    {
        T control = On(() => { var c = new T { Dock = DockStyle.Fill }; window.Controls.Add(c); return c; });
        string call = ((ITkDispatcher)frame.Dtm).GetFunctionCall(progId);
        Assert.True(On(() => ((IDtmActiveXControl)control).Init(Guid.NewGuid().ToString(), call, frame.Dtm)), progId);
        return control;
    }

    // The step the wizard shows, and its Back / Next-Finish / Cancel buttons.
    Control Step(EasySetup wizard) { return On(() => wizard.Controls.Find("hostArea", true)[0].Controls.Cast<Control>().FirstOrDefault()); }
    void Press(EasySetup wizard, string button) { Do(() => ((Button)wizard.Controls.Find("easySetupButtons", true)[0].Controls.Find(button, true)[0]).PerformClick()); }

    void Enter(Control page, string field, string text)
    {
        Do(() =>
        {
            var unit = (DTGLabelTextUnit)page.Controls.Find(field, true)[0];
            unit.Text = text;
            unit.DTGLabelTextUnit_Leave(unit, EventArgs.Empty);
        });
    }

    // What the device answers to a WirelessHART read, sent through command 31 (expanded command number first).
    byte[] DeviceRead(int command)
    {
        int responseCode;
        return frame.Channel.Device.Answer(31, new[] { (byte)(command >> 8), (byte)command }, out responseCode);
    }

    // A menu state that the program has made visible and active.
    static void Offered(string menu)
    {
        Until(() => { double state = 0; Items.fncGetUIntValue(Handle("&&Menu_State&&" + menu), ref state); return ((int)state & 3) == 3; }, menu + " offered");
    }

    // Connected first, as the main window's Connect does (a wizard started offline goes online while its first
    // step registers, and that step is refused), then Easy Setup uploads and shows its first step.
    EasySetup UploadedWizard()
    {
        Assert.Equal(GeneralCodes.S_OK, GaldeFen.Publics.Instance.objApplet.Connect());
        Until(() => { double state = 0; Items.fncGetUIntValue(Handle("&&private&&Connect"), ref state); return state == 2; }, "connected");
        Offered("EasySetup");
        var wizard = Open<EasySetup>("GaldeFen.EasySetup");
        Until(() => Step(wizard) is DTGIdentify, "the upload ends with the identification step");
        Press(wizard, "btn2");
        Until(() => Step(wizard) is CYSAVIK.NetworkSettings, "Next shows the network settings");
        return wizard;
    }

    [Fact]
    public void NextOnTheNetworkIdStep_WritesTheIdToTheDevice_AndShowsTheJoinKeys()
    {
        EasySetup wizard = UploadedWizard();
        Enter(Step(wizard), "txtNetworkID", "1A2B");
        Press(wizard, "btn2");

        Until(() => Step(wizard) is CYSAVIK.JoinKeys, "Next shows the join keys");
        Until(() => DeviceRead(774).SequenceEqual(new byte[] { 3, 6, 0x1A, 0x2B }), "the device holds the network ID");
    }

    [Fact]
    public void AnEmptyNetworkId_IsRefused_TheFieldAndTheDeviceKeepTheStoredId()
    {
        EasySetup wizard = UploadedWizard();
        Enter(Step(wizard), "txtNetworkID", "1A2B");
        Enter(Step(wizard), "txtNetworkID", "");

        Assert.Equal("1a2b", On(() => Step(wizard).Controls.Find("txtNetworkID", true)[0].Text));
        Press(wizard, "btn2");
        Until(() => DeviceRead(774).SequenceEqual(new byte[] { 3, 6, 0x1A, 0x2B }), "the device gets the stored network ID");
    }

    [Fact]
    public void Finish_DownloadsTheJoinMode_AndSavesTheDataset()
    {
        EasySetup wizard = UploadedWizard();
        Enter(Step(wizard), "txtNetworkID", "1A2B");
        Press(wizard, "btn2");
        Until(() => Step(wizard) is CYSAVIK.JoinKeys, "Next shows the join keys");
        Press(wizard, "btn2");
        Until(() => Step(wizard) is CYSAVIK.JoinMode, "Next shows the join mode");
        Do(() => ((ComboBox)All(Step(wizard)).First(c => c is ComboBox)).SelectedIndex = 1);
        Press(wizard, "btn2");

        Until(() => DeviceRead(772).Skip(2).FirstOrDefault() == 1, "the device holds the join mode");
        Until(() => { lock (log) return log.Any(l => l.StartsWith("CloseActiveXControlRequest")); }, "the wizard closes");
        Assert.Equal(GeneralCodes.S_OK, GaldeFen.Publics.Instance.objApplet.LoadFromDatabase(""));
        double mode = 0;
        Items.fncGetUIntValue(Handle("Join_Mode"), ref mode);
        Assert.Equal(1, mode);
        // The network ID entered on the first step is kept too, not only written to the device.
        double id = 0;
        Items.fncGetUIntValue(Handle("Network_Id"), ref id);
        Assert.Equal(0x1A2B, id);
    }

    // A wizard step that the applet item manager destroys first (as it destroys its views when the DTM ends) is
    // still released by the wizard afterwards, and a language chosen later is not applied to the released step.
    [Fact]
    public void AWizardStepDestroyedFirst_IsReleasedAfterwards()
    {
        var pages = new Control[] { Open<CYSAVIK.NetworkSettings>("CYSAVIK.NetworkSettings"), Open<CYSAVIK.JoinKeys>("CYSAVIK.JoinKeys"), Open<CYSAVIK.JoinMode>("CYSAVIK.JoinMode") };
        foreach (Control page in pages)
        {
            Do(() => { ((IResource)page).IsLaunchedFromEasySetUp(); ((IView)page).Destroy(); });
            Assert.True(On(() => ((IDtmActiveXControl)page).PrepareToRelease()));
        }
        var view = (CYSAVIK.IAlwaysView)((IFDTManagerCallback)frame.Dtm).FetchStartAlwaysView();
        int told = 0;
        view.OnCultureChanged += (sender, e) => told = e.GetValue;
        try
        {
            Assert.True(((IDtm)frame.Dtm).SetLanguage(1031));
            Assert.Equal(1031, told);
        }
        finally
        {
            ((IDtm)frame.Dtm).SetLanguage(1033); // the DTM's shared resources outlive this DTM
        }
    }

    // The burst page's sub-device list: the adapter itself (0) or its sub-device (1).
    [Fact]
    public void BurstPage_ListsTheSubDevices_AndWritesTheChoice()
    {
        var page = Open<CYSAVIK.ParameterizePage>("CYSAVIK.ParameterizePage");
        ComboBox subDevice = On(() => (ComboBox)page.Controls.Find("dtgLCUDeviceIndex", true)[0].Controls.Find("cboCtrl", true)[0]);
        Assert.Equal(2, On(() => subDevice.Items.Count));
        Do(() => subDevice.SelectedIndex = 1);
        double index = 0;
        Items.fncGetUIntValue(Handle("SUB_DEVICE_INDEX_OBJ"), ref index);
        Assert.Equal(1, index);
    }

    [Fact]
    public void ConfigureModules_RefusesASelectionOverTheCount_AndWritesAValidOne()
    {
        // Modules are configured while the DTM has no communication.
        Assert.True(((IDtm)frame.Dtm).ReleaseCommunication());
        Offered("ConfigureModules");
        Assert.Equal(GeneralCodes.S_OK, Items.fncPutIntValue(Handle("&&private&&NoofPAModulestobeSelected"), 2));
        var page = Open<ConfigureModule>("GaldeFen.ConfigureModule");
        List<CheckBox> modules = On(() => All(page).OfType<CheckBox>().ToList());
        Assert.Equal(new[] { "Analog input (AI)", "Discrete input (DI)", "Totalizer (TOT)" }, On(() => modules.Select(m => m.CheckBoxText).ToArray()));
        Button apply = On(() => (Button)page.Controls.Find("dtgButtonControl1", true)[0].Controls.Find("btn3", true)[0]);
        string before = "", selected = "";
        Items.fncGetStringValue(Handle("&&private&&PAModulesSelected"), ref before);

        Do(() => modules.ForEach(m => m.Checked = true));
        Do(apply.PerformClick);
        Assert.Contains("Module Selection", boxes);
        Items.fncGetStringValue(Handle("&&private&&PAModulesSelected"), ref selected);
        Assert.Equal(before, selected);

        Do(() => { modules[2].Checked = false; apply.PerformClick(); });
        Items.fncGetStringValue(Handle("&&private&&PAModulesSelected"), ref selected);
        Assert.Equal("1|1|0", selected.TrimEnd('\0', ' '));
        Until(() => { lock (log) return log.Any(l => l.StartsWith("OnParameterChanged")); }, "the frame is told");
    }
}
