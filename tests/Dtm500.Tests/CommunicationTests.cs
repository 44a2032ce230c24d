using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.DTM500.Library;
using Jigfdt.Fdt100;
using Xunit;

// Connect, upload, download, record errors and disconnect of the DTM brought up by the frame stand-in, through its
// communication channel (QServerHART, the HART gateway clsGatewayHART) to the HART device stand-in.
[Collection("Registry")]
public class CommunicationTests
{
    sealed class Dtm : IDisposable
    {
        public readonly FdtFrame.Frame Frame = new FdtFrame.Frame(TestEnvironment.Data);
        readonly BlockingCollection<string> log = new BlockingCollection<string>();

        public Dtm()
        {
            TestEnvironment.Ensure();
            Frame.Logged += log.Add;
            Assert.True(Frame.BringUp("planningEngineer"));
        }

        public IApplet Applet { get { return GaldeFen.Publics.Instance.objApplet; } }
        public FdtFrame.HartDevice Device { get { return Frame.Channel.Device; } }

        // Waits for the frame's log line that starts with line and returns it.
        public string WaitFor(string line)
        {
            string next;
            while (log.TryTake(out next, 10000))
                if (next.StartsWith(line))
                    return next;
            throw new TimeoutException(line);
        }

        public string Value(string item, bool device)
        {
            int handle;
            string value = null;
            Assert.Equal(GeneralCodes.S_OK, Applet.AppletItemManagerInstance.GetItemHandle(item, out handle));
            Applet.AppletItemManagerInstance.fncGetAsString(handle, ref value, device);
            return value.Trim();
        }

        public void Connect()
        {
            Assert.Equal(GeneralCodes.S_OK, Applet.Connect());
            WaitFor("Channel: command 13");
            ConnectState("2");
        }

        // The connect item once it reads the awaited state, or after the given number of 50 ms waits.
        public string ConnectState(string awaited, int times = 100)
        {
            for (int i = 0; i < times && Value("&&private&&Connect", false) != awaited; i++)
                Thread.Sleep(50);
            return Value("&&private&&Connect", false);
        }

        public void Dispose()
        {
            Frame.Release();
        }
    }

    [Fact]
    public void ConnectGoesOnlineWithTheDescribedDeviceAndDisconnectGoesOffline()
    {
        using (var dtm = new Dtm())
        {
            dtm.Connect();
            Assert.Equal("2", dtm.Value("&&private&&Connect", false));
            Assert.Equal(GeneralCodes.S_OK, dtm.Applet.Disconnect());
            dtm.WaitFor("Channel: DisconnectRequest");
            Assert.Equal("0", dtm.ConnectState("0"));
        }
    }

    // A connect function's request completes once: when the device goes offline later (a disconnect asked for
    // elsewhere), the connect object raises no second completion.
    [Fact]
    public void AConnectRequestCompletesOnce_ALaterDisconnectCompletesNothing()
    {
        using (var dtm = new Dtm())
        {
            var connect = new GaldeFen.clsFunctionConnect { TkDispatcher = dtm.Frame.Dtm };
            Assert.Equal(GeneralCodes.S_OK, dtm.Applet.AppletItemManagerInstance.fncRegisterView(connect));
            var done = new BlockingCollection<GeneralCodes>();
            connect.FunctionConnect_Done += done.Add;
            GeneralCodes result;
            Assert.Equal(GeneralCodes.S_OK, connect.Connect());
            Assert.True(done.TryTake(out result, 10000));
            Assert.Equal(GeneralCodes.S_OK, result);
            Assert.Equal(GeneralCodes.S_OK, dtm.Applet.Disconnect());
            Assert.Equal("0", dtm.ConnectState("0"));
            Assert.False(done.TryTake(out result, 1000));
            connect.Instance_Destroy();
        }
    }

    // A disconnect the frame refuses (its channel has already dropped the connection) is seen at once: the DTM goes
    // offline well before the queue's 5 s request timeout.
    [Fact]
    public void DisconnectRefusedByTheFrameGoesOfflineAtOnce()
    {
        using (var dtm = new Dtm())
        {
            dtm.Connect();
            Assert.Equal("2", dtm.Value("&&private&&Connect", false));
            dtm.Frame.Channel.Abort("");
            Assert.Equal(GeneralCodes.S_OK, dtm.Applet.Disconnect());
            Assert.Equal("0", dtm.ConnectState("0", 60));
        }
    }

    // The frame's user cancels the progress of the disconnect that releasing the communication starts, before the
    // device has settled offline: the frame is told once that the DTM is prepared to release it.
    [Fact]
    public void ACancelledDisconnectIsAnsweredOnce()
    {
        using (var dtm = new Dtm())
        {
            dtm.Connect();
            dtm.Frame.Logged += line =>
            {
                if (line.StartsWith("Channel: DisconnectRequest"))
                    Thread.Sleep(2000);
                else if (line.StartsWith("OnProgress: ") && line.Contains("Disconnecting... 10%"))
                    throw new OperationCanceledException();
            };
            Assert.True(((IDtm)dtm.Frame.Dtm).PrepareToReleaseCommunication());
            dtm.WaitFor("OnPreparedToReleaseCommunication");
            Assert.Equal("0", dtm.ConnectState("0"));
            Assert.Throws<TimeoutException>(() => dtm.WaitFor("OnPreparedToReleaseCommunication"));
        }
    }

    [Fact]
    public void ConnectRefusesADeviceOfAnotherType()
    {
        using (var dtm = new Dtm())
        {
            dtm.Device.DeviceType = 99;
            Assert.Equal(GeneralCodes.S_OK, dtm.Applet.Connect());
            dtm.WaitFor("Channel: Abort");
            dtm.WaitFor("OnErrorMessage: A device of another type is connected.");
            Assert.Equal("0", dtm.ConnectState("0"));
        }
    }

    // A device that answers the identity command with an error and no data is not taken as connected.
    [Fact]
    public void ConnectFailsOnAnIdentityAnswerWithoutData()
    {
        using (var dtm = new Dtm())
        {
            dtm.Device.FailNextResponseCode = 64;
            Assert.Equal(GeneralCodes.S_OK, dtm.Applet.Connect());
            dtm.WaitFor("Channel: command 0");
            Assert.Equal("0", dtm.ConnectState("0"));
        }
    }

    [Fact]
    public void UploadDecodesTheDeviceBytesIntoTheItems()
    {
        using (var dtm = new Dtm())
        {
            int responseCode;
            dtm.Device.Answer(35, new byte[] { 7, 0x43, 0x7A, 0, 0, 0xC1, 0x20, 0, 0 }, out responseCode);
            Assert.True(((IDtmOnlineParameter)dtm.Frame.Dtm).UploadRequest("up", ""));
            dtm.WaitFor("OnUploadFinished(up, True)");
            Assert.Equal("26", dtm.Value("mfrId", true));
            Assert.Equal("NHU200WL", dtm.Value("tag", true));
            Assert.Equal("250", dtm.Value("URV", true));
            Assert.Equal("-10", dtm.Value("LRV", true));
        }
    }

    [Fact]
    public void DownloadWritesAChangedItemIntoTheDevice()
    {
        using (var dtm = new Dtm())
        {
            int handle;
            dtm.Applet.AppletItemManagerInstance.GetItemHandle("URV", out handle);
            Assert.Equal(GeneralCodes.S_OK, dtm.Applet.AppletItemManagerInstance.fncPutFloatValue(handle, 250f));
            Assert.True(((IDtmOnlineParameter)dtm.Frame.Dtm).DownloadRequest("down", ""));
            dtm.WaitFor("OnDownloadFinished(down, True)");
            Assert.Equal(new byte[] { 0x43, 0x7A, 0, 0 }, dtm.Device.Stored(15).Skip(3).Take(4));
        }
    }

    // An operator's download: the frame does not lock the dataset for an operator, so the sequence manager answers
    // the request as failed before it has made a connect object, and returns False instead of throwing.
    [Fact]
    public void ADownloadWithoutTheDatasetLockIsAnsweredFalse()
    {
        TestEnvironment.Ensure();
        var frame = new FdtFrame.Frame(TestEnvironment.Data);
        Assert.True(frame.BringUp("operator"));
        try
        {
            var manager = new GaldeFen.clsSequenceManager { TkDispatcher = frame.Dtm };
            Assert.Equal(new[] { "down", "False" }, manager.IDtmOnlineParameter_DownloadRequest("down", ""));
        }
        finally
        {
            frame.Release();
        }
    }

    // The frame's single device data access: a read answers with what the device holds, a write goes into the device.
    [Fact]
    public void SingleDeviceReadRequestAndWriteRequest_AnswerWithTheDevicesValue()
    {
        using (var dtm = new Dtm())
        {
            Func<string> readTag = () =>
            {
                dtm.Frame.ReadRequest("Tag");
                var answer = new XmlDocument();
                answer.LoadXml(dtm.WaitFor("OnReadResponse: <").Substring("OnReadResponse: ".Length));
                XmlElement tag = answer.GetElementsByTagName("DtmItem").Cast<XmlElement>().Single(e => e.GetAttribute("fdt:id") == "Tag");
                return ((XmlElement)tag.GetElementsByTagName("StringData", "x-schema:FDTDataTypesSchema.xml")[0]).GetAttribute("string").Trim();
            };
            Assert.Equal("NHU200WL", readTag());
            dtm.Frame.WriteRequest("Tag", "PUMP7");
            Assert.Contains("fdt:id=\"Tag\"", dtm.WaitFor("OnWriteResponse: <"));
            Assert.Equal("PUMP7", readTag());
        }
    }

    // A failing answer during the upload that the main window's identify page supervises (a CM with auto adjust)
    // opens the CM state dialog; the button pressed decides.
    [Theory]
    [InlineData("btnRepeat", true)]
    [InlineData("btnAbort", false)]
    public void RecordErrorIsAnsweredInTheCMStateDialog(string button, bool success)
    {
        using (var dtm = new Dtm())
        {
            var cm = new CM();
            Assert.Equal(GeneralCodes.S_OK, cm.Initialize(dtm.Applet.AppletItemManagerInstance, "Upload", "", false));
            dtm.Connect();
            dtm.Device.FailNextResponseCode = 7;
            string record = null;
            var answer = new Thread(() => record = Press(button)) { IsBackground = true };
            answer.Start();
            Assert.True(((IDtmOnlineParameter)dtm.Frame.Dtm).UploadRequest("up", ""));
            dtm.WaitFor("OnUploadFinished(up, " + success + ")");
            answer.Join();
            Assert.Equal("HART_CMD_0_READ", record);
            Assert.Equal(success ? "26" : "0", dtm.Value("mfrId", true));
            cm.Instance_Destroy();
        }
    }

    // A CM without auto start asks its StartSequence handlers at the sequence's request; one that answers with an
    // abort ends the sequence before it reads the device.
    [Fact]
    public void AStartSequenceHandlerThatAbortsEndsTheSequenceUnread()
    {
        using (var dtm = new Dtm())
        {
            var cm = new CM();
            Assert.Equal(GeneralCodes.S_OK, cm.Initialize(dtm.Applet.AppletItemManagerInstance, "Upload", "", false));
            cm.AutoStart = false;
            cm.StartSequence += (sender, e) => e.DoAction = SequenceAction.AbortSequence;
            var ready = new ManualResetEventSlim();
            cm.SequenceStateEvent += (sender, e) => { if (e.State == SequenceState.EnmReady) ready.Set(); };
            dtm.Connect();
            Assert.Equal(GeneralCodes.S_OK, dtm.Applet.StartSequence("Upload"));
            Assert.True(ready.Wait(10000));
            Assert.Equal("0", dtm.Value("mfrId", true));
            cm.Instance_Destroy();
        }
    }

    // The start view registers the description's sequences; one that it unregisters, after its control was
    // written, leaves none of its items registered.
    [Fact]
    public void AnUnregisteredSequenceKeepsNoItemRegistered()
    {
        using (var dtm = new Dtm())
        {
            var view = (CYSAVIK.AlwaysView)((IFDTManagerCallback)dtm.Frame.Dtm).FetchStartAlwaysView();
            var sequences = (DTGSequenceManager)typeof(CYSAVIK.AlwaysView).GetField("objSequenceManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            Assert.Equal(GeneralCodes.S_OK, sequences.GetSequenceByIdentifier("Upload").DOAction(Sequence.SEQUENCE_ACTION_DO_NOTHING));
            Assert.Equal(ViewResult.S_OK, sequences.UnRegisterSequence("Upload"));
            Assert.DoesNotContain(view.DtgItems.Items, i => i.ItemName.EndsWith("&&Upload"));
            // One registered again on its own, after all were unregistered, goes with the next unregistering
            // of all; a name that the description lacks, though its items are found whatever the case, registers
            // nothing.
            Assert.Equal(ViewResult.S_OK, sequences.UnRegisterAllSequences());
            Assert.Null(sequences.RegisterSequence("UPLOAD", 0));
            Assert.NotNull(sequences.RegisterSequence("Upload", 0));
            Assert.Equal(ViewResult.S_OK, sequences.UnRegisterAllSequences());
            Assert.DoesNotContain(view.DtgItems.Items, i => i.ItemName.EndsWith("&&Upload"));
        }
    }

    // A CM switched off and on again, ordinary or cyclic, takes each switch.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ACMSwitchedOffAndOnTakesEachSwitch(bool cycle)
    {
        using (var dtm = new Dtm())
        {
            var cm = new CM();
            Assert.Equal(GeneralCodes.S_OK, cm.Initialize(dtm.Applet.AppletItemManagerInstance, "Upload", "", cycle));
            cm.Enabled = false;
            Assert.False(cm.Enabled);
            cm.Enabled = true;
            Assert.True(cm.Enabled);
            cm.Instance_Destroy();
        }
    }

    // Presses the button of the CM state dialog once it shows and returns the record it names.
    static string Press(string button)
    {
        for (int i = 0; i < 200; i++)
        {
            Thread.Sleep(50);
            frmCMStateDisplay dialog = TestEnvironment.OpenForms().OfType<frmCMStateDisplay>().FirstOrDefault(f => f.Visible);
            if (dialog == null)
                continue;
            Button pressed = (Button)typeof(frmCMStateDisplay).GetField(button).GetValue(dialog);
            dialog.Invoke(new Action(pressed.PerformClick));
            return dialog.lblRecord.Text;
        }
        return null;
    }

    // The start view's dataset for a diagnosis comparison gives the unchanged tag as before, text and not a number,
    // once a single device read has registered the device's items.
    [Fact]
    public void TheDiagnosisDatasetsTagStaysText_AfterASingleDeviceRead()
    {
        using (var dtm = new Dtm())
        {
            var view = (IDTMStartAlwaysCallback)((IFDTManagerCallback)dtm.Frame.Dtm).FetchStartAlwaysView();
            DatasetItem[] dataset = null;
            Func<string> tag = () =>
            {
                view.FetchDatasetforDiagnosisComparison(ref dataset);
                return dataset.Single(d => d.Parameter == "tag").Value;
            };
            string before = tag();
            dtm.Frame.ReadRequest("Tag");
            dtm.WaitFor("OnReadResponse: <");
            Assert.Equal(before, tag());
        }
    }
}
