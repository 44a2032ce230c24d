using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using Jigfdt.Fdt100;
using Xunit;

// The Identify page (DTGIdentify) with its parameter controls on the sample description, opened
// as the frame stand-in opens a control; its documentation and print.
[Collection("Registry")]
public class IdentifyTests : IDisposable
{
    Page opened;

    // Each test ends its DTM as a frame does, so that no record or queue timer runs on into the next test.
    public void Dispose()
    {
        if (opened == null)
            return;
        opened.Frame.Release();
        opened.Control?.FindForm()?.Close();
    }

    sealed class Page
    {
        public FdtFrame.Frame Frame;
        // The function call the frame opened the page with.
        public string Call;
        public Control Control;
        public IAppletItemManager Items;

        public T Find<T>(string name) where T : Control
        {
            return (T)Control.Controls.Find(name, true).Single();
        }

        public string Get(string item)
        {
            int handle;
            Assert.Equal(GeneralCodes.S_OK, Items.GetItemHandle(item, out handle));
            string value = "";
            Assert.Equal(GeneralCodes.S_OK, Items.fncGetAsString(handle, ref value, false));
            return value.Trim('\0', ' ');
        }

        public void Put(string item, string value)
        {
            int handle;
            Assert.Equal(GeneralCodes.S_OK, Items.GetItemHandle(item, out handle));
            Assert.Equal(GeneralCodes.S_OK, Items.fncPutValueAsString(handle, value));
            Application.DoEvents();
        }
    }

    static string FunctionCall(FdtFrame.Frame frame, string label)
    {
        FdtFrame.Function function = frame.ListFunctions().First(f => f.Label.StartsWith(label));
        return "<FDT xmlns=\"x-schema:DTMFunctionCallSchema.xml\" xmlns:appId=\"x-schema:FDTApplicationIdSchema.xml\"><FDTFunctionCall functionId=\""
            + function.Id + "\" operationPhase=\"" + FdtFrame.Frame.OperationPhase + "\">"
            + (function.ApplicationId == null ? "" : "<appId:ApplicationId applicationId=\"" + function.ApplicationId + "\"/>")
            + "</FDTFunctionCall></FDT>";
    }

    // As the frame window does: the ProgId the DTM names for the function, the control in a window, Init.
    // root: another installation root than the checkout's data folder.
    Page Open(string root = null)
    {
        TestEnvironment.Ensure();
        var frame = new FdtFrame.Frame(root ?? TestEnvironment.Data);
        if (root != null)
            frame.Install(1);
        var page = opened = new Page { Frame = frame };
        Assert.True(frame.BringUp("planningEngineer"));
        string call = FunctionCall(frame, "Identification");
        var control = (Control)Activator.CreateInstance(ProgIdLookup.FindType(((IDtmActiveXInformation)frame.Dtm).GetActiveXProgId(call)));
        var window = new Form();
        window.Controls.Add(control);
        window.Show();
        Assert.True(((IDtmActiveXControl)control).Init(Guid.NewGuid().ToString(), call, frame.Dtm));
        Application.DoEvents();
        page.Call = call;
        page.Control = control;
        page.Items = ((IFDTManagerCallback)frame.Dtm).FetchAppletItemmanager();
        return page;
    }

    static string Stored(Page page, int command)
    {
        return System.Text.Encoding.ASCII.GetString(page.Frame.Channel.Device.Stored(command));
    }

    static bool Until(Func<bool> done, int times = 300)
    {
        for (int i = 0; i < times && !done(); i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(50);
        }
        return done();
    }

    [Fact]
    public void Page_ShowsTheDescriptionsFieldsWithTheirValues_AndFollowsAChange()
    {
        Page page = Open();
        Assert.Equal("Measuring point", page.Find<GroupBox>("groupBoxMeasPt").Text);
        Assert.Equal("Tag", page.Find<Label>("dtgLabelCommLb").Text);
        Assert.Equal(page.Get("tag"), page.Find<DTGLabelTextUnit>("dtgLabelTextUnitCommTag").Text.Trim());
        Assert.Equal("No", page.Find<DTGLabel>("dtgLabelwrtProtection").Text);
        Assert.True(page.Find<GroupBox>("groupBoxOptional").Visible);
        Assert.Equal("bar", page.Find<DTGLblCmbUnit>("dtgLblCmbUnt").Text);

        page.Put("tag", "PT-101");
        Assert.Equal("PT-101", page.Find<DTGLabelTextUnit>("dtgLabelTextUnitCommTag").Text.Trim());
        page.Put("FINAL_ASSEMBLY_NUMBER", "4711");
        Assert.Equal("4711", page.Find<DTGLabelTextUnit>("dtgLabelTextUnitFinalAssem").Text);
    }

    // Closing the page asks "save the changes?" only when a control holds an edit.
    [Fact]
    public void UnchangedPage_HasNothingToSave()
    {
        Page page = Open();
        Assert.Equal(DataState.VALID_DATA_NOT_MODIFIED, page.Find<DTGCtrlItemHandler>("dtgCtrlItemHandler1").ControlDataModifiedStatus());
    }

    [Fact]
    public void TextField_WritesItsItem_AndRefusesALetterInANumberOrAValueOutsideTheLimits()
    {
        Page page = Open();
        var message = page.Find<DTGLabelTextUnit>("dtgLabelTextUnitMesg");
        Assert.False(message.ReadOnly);
        message.Text = "HELLO";
        message.DTGLabelTextUnit_Leave(message, EventArgs.Empty);
        Assert.Equal("HELLO", page.Get("deviceMessage"));

        var upper = page.Find<DTGLabelTextUnit>("dtgLblTxtUnt");
        upper.Text = "500";
        upper.DTGLabelTextUnit_Leave(upper, EventArgs.Empty);
        Assert.Equal(500, double.Parse(page.Get("URV")));
        upper.Text = "5000";
        upper.DTGLabelTextUnit_Leave(upper, EventArgs.Empty);
        Assert.Equal(500, double.Parse(page.Get("URV")));
        Assert.Equal(500, double.Parse(upper.Text));

        Press(upper.Controls.Find("txtCtrl", true).Single(), 'x');
        Assert.Equal(ParameterIcon.Invalid, upper.SetIcon);

        // A field marked as registering (RegisterStatusText) but not registered has no view: a key is only typed.
        var loose = new DTGLabelTextUnit { RegisterStatusText = true };
        Press(loose.Controls.Find("txtCtrl", true).Single(), 'x');
        Assert.NotEqual(ParameterIcon.Invalid, loose.SetIcon);
    }

    // A text field whose maximum comes from a limit object of another type (added to a copy of the description: a double
    // maximum of a float value, an integer maximum of a double value) refuses a value above it, though the value's own
    // limit allows it.
    [Fact]
    public void TextFields_WithALimitObjectOfAnotherType_RefuseAValueAboveIt()
    {
        string root = Path.Combine(Path.GetTempPath(), "IdentifyTests" + Guid.NewGuid().ToString("N"));
        try
        {
            TestEnvironment.CopyData(root);
            string description = Path.Combine(root, "XML", "SVD-XML", "NHU200-WL.xml");
            File.WriteAllText(description, File.ReadAllText(description).Replace("<Object Identifier=\"URV\">",
                "<Object Identifier=\"URV_Max\"><DataType Name=\"Double\" Length=\"64\"/><Format Name=\"Dec\"/><Default>600</Default>"
                + "<Label>URV maximum</Label><Flags>RWS</Flags></Object>"
                + "<Object Identifier=\"Span_Max\"><DataType Name=\"Int\" Length=\"16\"/><Format Name=\"Dec\"/><Default>50</Default>"
                + "<Label>Span maximum</Label><Flags>RWS</Flags></Object>"
                + "<Object Identifier=\"Span\"><DataType Name=\"Double\" Length=\"64\"/><Format Name=\"Dec\"/><Default>10</Default>"
                + "<Limit ValueMin=\"-100\" ValueMax=\"100\"/><Label>Span</Label><Flags>RWSTME</Flags></Object><Object Identifier=\"URV\">"));
            Page page = Open(root);
            var host = new Form();
            var handler = new DTGCtrlItemHandler();
            var upper = new DTGLabelTextUnit { ObjectNameText = "URV", MaxLimt = "URV_Max" };
            var span = new DTGLabelTextUnit { ObjectNameText = "Span", MaxLimt = "Span_Max" };
            host.Controls.Add(handler);
            host.Controls.Add(upper);
            host.Controls.Add(span);
            host.Show();
            handler.Register(page.Items, (IResource)((IFDTManagerCallback)page.Frame.Dtm).FetchStartAlwaysView());
            Assert.True(Until(() => page.Get("&&CurrentLimitMax&&URV") == "600"), page.Get("&&CurrentLimitMax&&URV"));
            Assert.True(Until(() => page.Get("&&CurrentLimitMax&&Span") == "50"), page.Get("&&CurrentLimitMax&&Span"));
            upper.Text = "800";
            upper.DTGLabelTextUnit_Leave(upper, EventArgs.Empty);
            Assert.Equal(100, double.Parse(page.Get("URV")));
            span.Text = "80";
            span.DTGLabelTextUnit_Leave(span, EventArgs.Empty);
            Assert.Equal(10, double.Parse(page.Get("Span")));
            span.Text = "40";
            span.DTGLabelTextUnit_Leave(span, EventArgs.Empty);
            Assert.Equal(40, double.Parse(page.Get("Span")));
            host.Close();
        }
        finally
        {
            Dispose();
            opened = null;
            TestEnvironment.Ensure();
            // The dialog services keep reading their texts from the installation they last read (the copy): they read
            // the checkout's again, before the copy is deleted.
            Publics.objResourceServer = new ResourceServer();
            Directory.Delete(root, true);
        }
    }

    static void Press(Control box, char key)
    {
        typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs(key) });
    }

    [Fact]
    public void Apply_WritesToTheDeviceOnline_AndCancelDiscards()
    {
        Page page = Open();
        ToolStripItem device = page.Find<ToolStrip>("toolStrip").Items["tsbDev"];
        Assert.True(Until(() => device.Enabled));
        device.PerformClick();
        Assert.True(Until(() => page.Get("&&private&&CurrentSource") == "2" && page.Get("&&Sequence_State&&Upload") == "0"));

        var message = page.Find<DTGLabelTextUnit>("dtgLabelTextUnitMesg");
        message.Text = "HELLO";
        message.DTGLabelTextUnit_Leave(message, EventArgs.Empty);
        page.Find<Button>("btn3").PerformClick();
        Assert.True(Until(() => Stored(page, 12).StartsWith("HELLO")));

        message.Text = "BYE";
        message.DTGLabelTextUnit_Leave(message, EventArgs.Empty);
        page.Find<Button>("btn2").PerformClick();
        Assert.Equal("HELLO", message.Text.Trim());
        Assert.Equal("HELLO", page.Get("deviceMessage"));
        Assert.StartsWith("HELLO", Stored(page, 12));
    }

    [Fact]
    public void CheckBox_WritesItsBit()
    {
        Page page = Open();
        var host = new Form();
        var handler = new DTGCtrlItemHandler();
        var check = new DTGCheckBox { ObjectNameCheck = "PV_On" };
        host.Controls.Add(handler);
        host.Controls.Add(check);
        host.Show();
        handler.Register(page.Items, (IResource)((IFDTManagerCallback)page.Frame.Dtm).FetchStartAlwaysView());
        CheckBox box = check.Controls.OfType<CheckBox>().Single();
        typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        Assert.True(check.Checked);
        Assert.Equal("1", page.Get("PV_On"));

        // A box marked as registering (RegisterStatus) but unregistered has no view: a click only checks it.
        var loose = new DTGCheckBox { RegisterStatus = true };
        typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(loose.Controls.OfType<CheckBox>().Single(), new object[] { EventArgs.Empty });
        Assert.True(loose.Checked);
    }

    // While another user holds the data set (the frame's lock events), the check box is disabled; it is free again after the unlock.
    [Fact]
    public void CheckBox_IsDisabledWhileTheDataSetIsLocked_AndEnabledAfterTheUnlock()
    {
        Page page = Open();
        var host = new Form();
        var handler = new DTGCtrlItemHandler();
        var check = new DTGCheckBox { ObjectNameCheck = "PV_On" };
        host.Controls.Add(handler);
        host.Controls.Add(check);
        host.Show();
        handler.Register(page.Items, (IResource)((IFDTManagerCallback)page.Frame.Dtm).FetchStartAlwaysView());
        ((IFdtEvents)page.Frame.Dtm).OnLockDataSet(FdtFrame.Frame.SystemTag, "other");
        Application.DoEvents();
        Assert.False(check.Enabled);
        Assert.True(((IFdtEvents)page.Frame.Dtm).OnUnlockDataSet(FdtFrame.Frame.SystemTag, "other"));
        Application.DoEvents();
        Assert.True(check.Enabled);
    }

    [Fact]
    public void PrintTransform_OfTheSampleTemplate_GivesThePageChosen()
    {
        Page page = Open();
        page.Put("tag", "PT-103");
        string template = Path.Combine(TestEnvironment.Data, "XML", "SVD-XML", "Print.xml"), style = Path.ChangeExtension(template, "xsl");
        var print = new DTGPrint(template, 1033);
        page.Items.fncRegisterView(print);
        string identification = print.TranformXml("DTM_IDENTIFICATION", template, style);
        Assert.Contains("<td>PT-103</td>", identification);
        Assert.Contains("<td>2000-01-01</td>", identification);
        Assert.DoesNotContain("Default data", identification);
        string header = print.TranformXml("DTM_DevData", template, style);
        Assert.Contains("Default data", header);
        Assert.DoesNotContain("2000-01-01", header);

        // Copies of the template and its stylesheet with accented letters print them as they are.
        string accented = Path.Combine(Path.GetDirectoryName(template), "IdentifyTestsAccented.template"), accentedStyle = Path.ChangeExtension(accented, "xsl");
        File.WriteAllText(accented, File.ReadAllText(template).Replace("#DESCRIPTOR#", "Füllstand"));
        File.WriteAllText(accentedStyle, File.ReadAllText(style).Replace("<th colspan=\"2\">$Device$", "<th colspan=\"2\">Gerät"));
        try
        {
            var accentedPrint = new DTGPrint(accented, 1033);
            page.Items.fncRegisterView(accentedPrint);
            identification = accentedPrint.TranformXml("DTM_IDENTIFICATION", accented, accentedStyle);
            Assert.Contains("<td>Füllstand</td>", identification);
            Assert.Contains(">Gerät</th>", identification);
        }
        finally
        {
            File.Delete(accented);
            File.Delete(accentedStyle);
        }
    }

    // A print template whose stylesheet is missing fails the check on Show (the DTM's message box is answered); the
    // view is shown again, as a form that is already open is, and the check runs again: no page selector comes up.
    [Fact]
    public void Print_WhoseTemplateFailsTheCheck_ShowsNoPageSelectorOnTheNextShow()
    {
        Page page = Open();
        string folder = Path.Combine(TestEnvironment.Data, "XML", "SVD-XML"), template = Path.Combine(folder, "IdentifyTestsNoStylesheet.template");
        File.WriteAllText(template, File.ReadAllText(Path.Combine(folder, "Print.xml")).Replace("href=\"Print.xsl\"", "href=\"IdentifyTestsMissing.xsl\""));
        try
        {
            using (new MessageBoxAnswer(DialogResult.OK))
            {
                page.Put("&&private&&PRINT_FILE", Path.GetFileName(template));
                var print = new DTMPrintView();
                Assert.Equal(GeneralCodes.S_OK, page.Items.fncRegisterView(print));
                Assert.Equal(ViewResult.S_OK, ((IView)print).Show());
                ((IView)print).Show();
                Application.DoEvents();
                Assert.DoesNotContain(TestEnvironment.OpenForms(), f => f.GetType().Name == "SelectPages" && f.Visible);
            }
        }
        finally
        {
            File.Delete(template);
        }
    }

    [Fact]
    public void ComboChoice_WritesTheEnumerationValue()
    {
        Page page = Open();
        var unit = page.Find<DTGLblCmbUnit>("dtgLblCmbUnt");
        ComboBox combo = unit.Controls.Find("cboCtrl", true).OfType<ComboBox>().Single();
        combo.SelectedIndex = combo.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("kPa");
        Application.DoEvents();
        Assert.Equal("12", page.Get("Range_Unit"));
    }

    // Text typed into the combo, in the editable style a page may give it (Mono's drop-down list raises no
    // TextChanged), is reported to the control's TextChanged subscribers with the control as sender.
    [Fact]
    public void ComboText_TypedIn_IsReportedByTheControlsTextChanged()
    {
        Page page = Open();
        var unit = page.Find<DTGLblCmbUnit>("dtgLblCmbUnt");
        unit.DropDownStyle = ComboBoxStyle.DropDown;
        object sender = null;
        unit.TextChanged += (s, e) => sender = s;
        unit.Controls.Find("cboCtrl", true).OfType<ComboBox>().Single().Text = "kPa";
        Application.DoEvents();
        Assert.Same(unit, sender);
    }

    // The frame asks for the documentation of the open page's function with the call it opened the page
    // with. Opening Identify starts a connect, and while it is going online the DTM lists no Identify
    // function (Application_StartAllowed), so the call is not looked up again.
    [Fact]
    public void Documentation_CarriesTheItemValues()
    {
        Page page = Open();
        page.Put("tag", "PT-102");
        string xml = ((IDtmDocumentation)page.Frame.Dtm).GetDocumentation(page.Call);
        Assert.Contains("PT-102", xml);
    }
}
