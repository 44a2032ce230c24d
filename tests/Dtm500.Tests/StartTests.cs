using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Xml;
using FdtFrame;
using GaldeFen;
using Jigfdt.COMInterop;
using Jigfdt.Fdt100;
using DRAVEVIO.DTM500.Library;
using Xunit;

// The start: the frame stand-in brings the DTM up as the program does, and makes the frame's data calls.
[Collection("Registry")]
public class StartTests
{
    const string User = "planningEngineer";

    static Frame BroughtUp(string user = User)
    {
        TestEnvironment.Ensure();
        var frame = new Frame(TestEnvironment.Data);
        Assert.True(frame.BringUp(user));
        return frame;
    }

    // The value of the item that a single instance Read answered (null when it is not in the answer).
    static string Value(string answer, string id)
    {
        var doc = new XmlDocument();
        doc.LoadXml(answer);
        var item = doc.GetElementsByTagName("DtmItem").Cast<XmlElement>().FirstOrDefault(e => e.GetAttribute("fdt:id") == id);
        return item == null ? null : ((XmlElement)item.GetElementsByTagName("StringData", "x-schema:FDTDataTypesSchema.xml")[0]).GetAttribute("string");
    }

    [Fact]
    public void BringUp_ListsTheStandardFunctionsOfTheDescriptionsViewsAndItsMenuItems()
    {
        var functions = BroughtUp().ListFunctions();
        Assert.Contains(functions, f => f.ApplicationId == "fdtMainOperation" && f.Label == "Main operation" && f.Enabled);
        Assert.Contains(functions, f => f.ApplicationId == "fdtIdentify" && f.Label == "Identification");
        Assert.Contains(functions, f => f.Label == "Connect" && !f.HasGui);
    }

    [Fact]
    public void SingleInstanceWrite_IsReadBack()
    {
        var frame = BroughtUp();
        Assert.Equal("PUMP1", Value(frame.WriteItem("Message", "PUMP1"), "Message"));
        Assert.Equal("PUMP1", Value(frame.ReadItem("Message"), "Message"));
    }

    [Fact]
    public void SetParametersThenGetParameters_AndSaveThenLoadInANewDtm_KeepTheChangedTagAndWrittenItem()
    {
        var frame = BroughtUp();
        Assert.True(frame.SetTag("TT-101"));
        Assert.Equal("TT-101", Tag(frame));
        frame.WriteItem("Message", "SAVED");
        frame.Save();
        frame.Release();
        Assert.True(frame.BringUp(User));
        Assert.Equal("TT-101", Tag(frame));
        Assert.Equal("SAVED", Value(frame.ReadItem("Message"), "Message"));
    }

    static string Tag(Frame frame)
    {
        var parameters = new XmlDocument();
        parameters.LoadXml(((IDtmParameter)frame.Dtm).GetParameters(""));
        var device = (XmlElement)parameters.GetElementsByTagName("DtmDevice", "x-schema:DTMParameterSchema.xml")[0];
        return device.GetAttribute("tag", "x-schema:FDTDataTypesSchema.xml");
    }

    [Fact]
    public void SetLanguage_SwitchesTheFunctionLabelsAndTellsTheStartViewsPages()
    {
        var frame = BroughtUp();
        var view = (CYSAVIK.IAlwaysView)((IFDTManagerCallback)frame.Dtm).FetchStartAlwaysView();
        int told = 0;
        view.OnCultureChanged += (sender, e) => told = e.GetValue;
        try
        {
            Assert.True(((IDtm)frame.Dtm).SetLanguage(1031));
            Assert.Equal(1031, told);
            Assert.Contains(frame.ListFunctions(), f => f.ApplicationId == "fdtMainOperation" && f.Label == "Hauptbedienung");
            Assert.Equal("Burst mode", view.LoadResString("BURST_MODE")); // no German text: the neutral table's English
            Assert.True(((IDtm)frame.Dtm).SetLanguage(1033)); // English stays among the languages the DTM names
        }
        finally
        {
            ((IDtm)frame.Dtm).SetLanguage(1033); // the DTM's shared resources outlive this DTM
        }
    }

    [Fact]
    public void AnObserver_GetsNoOfflineParameterizing_AndCannotSetParameters()
    {
        var frame = BroughtUp("observer");
        Assert.DoesNotContain(frame.ListFunctions(), f => f.ApplicationId == "fdtOfflineParameterize");
        Assert.False(frame.SetTag("TT-102"));
    }

    [Fact]
    public void InitNew_RefusesADeviceTypeTheCatalogueLacks()
    {
        TestEnvironment.Ensure();
        var dtm = new clsTkDispatcher();
        ((UCOMIPersistPropertyBag)dtm).InitNew();
        Assert.True(((IDtm2)dtm).Environment2(Frame.SystemTag, new Frame(TestEnvironment.Data), Frame.FrameInfo));
        Assert.False(((IDtm)dtm).InitNew("<FDT xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"><fdt:DtmDeviceType manufacturerId=\"26\" deviceTypeId=\"99\""
            + " classificationId=\"dtmSpecific\"><fdt:BusCategories><fdt:BusCategory busCategory=\"036D1498-387B-11D4-86E1-00E0987270B9\"/>"
            + "</fdt:BusCategories></fdt:DtmDeviceType></FDT>"));
    }

    // The frame asks for the identification of a HART device type that the catalogue lacks: the answer is empty.
    [Fact]
    public void DeviceIdentification_OfADeviceTypeTheCatalogueLacks_IsEmpty()
    {
        var frame = BroughtUp();
        Assert.Equal("", ((IDtmInformation2)frame.Dtm).GetDeviceIdentificationInformation("<FDT xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">"
            + "<fdt:DtmDeviceType manufacturerId=\"26\" deviceTypeId=\"99\" classificationId=\"dtmSpecific\"/></FDT>", "036D1498-387B-11D4-86E1-00E0987270B9"));
    }

    [Fact]
    public void SingleInstanceRead_GivesTheDescriptionsDefault_AndAnItemTheListLacksIsAnsweredEmpty()
    {
        var frame = BroughtUp();
        Assert.Equal("NHU200WL", Value(frame.ReadItem("Tag"), "Tag"));
        Assert.Equal("", frame.ReadItem("NoSuchItem"));
    }

    // A frame brought up on a copy of the data folder, in which the file named holds replacement in place of text;
    // test runs on it, then the copy is deleted.
    static void OnACopy(string file, string text, Func<string, string> replacement, Action<Frame> test)
    {
        string root = Path.Combine(Path.GetTempPath(), "StartTests" + Guid.NewGuid().ToString("N"));
        try
        {
            TestEnvironment.CopyData(root);
            string path = Path.Combine(root, file);
            File.WriteAllText(path, File.ReadAllText(path).Replace(text, replacement(root)));
            var frame = new Frame(root);
            frame.Install(1);
            Assert.True(frame.BringUp(User));
            test(frame);
        }
        finally
        {
            TestEnvironment.Ensure();
            Directory.Delete(root, true);
        }
    }

    // The device type of the DTM's information; the frame is released.
    static XmlElement InformedDeviceType(Frame frame)
    {
        var information = new XmlDocument();
        information.LoadXml(((IDtmInformation)frame.Dtm).GetInformation());
        frame.Release();
        return (XmlElement)information.GetElementsByTagName("DtmDeviceType", "x-schema:FDTDataTypesSchema.xml")[0];
    }

    // A device type whose catalogue entry names a GSD file (a Windows path, as the catalogue refresh writes it from
    // "$InstalledPath$\"): the DTM's information carries the GSD file of the DTM's language (.gse for English).
    [Fact]
    public void GetInformation_CarriesTheLanguagesGsdFile_OfTheCataloguesBackslashPath()
    {
        OnACopy(Path.Combine("Library", "FDT", "DEVICECATALOGUE.XML"), "gsdFile=\"\"", root =>
        {
            Directory.CreateDirectory(Path.Combine(root, "XML", "GSD"));
            File.WriteAllText(Path.Combine(root, "XML", "GSD", "DEV0001.gsd"), "default GSD");
            File.WriteAllText(Path.Combine(root, "XML", "GSD", "DEV0001.gse"), "English GSD");
            return "gsdFile=\"" + root + "/XML\\GSD\\DEV0001.gsd\"";
        }, frame => Assert.Equal("English GSD", InformedDeviceType(frame).GetAttribute("deviceTypeInformation")));
    }

    // A catalogue written before the description took another device type id (no refresh since): the DTM's
    // information still lists the catalogue's device type.
    [Fact]
    public void GetInformation_ListsTheDeviceType_OfADescriptionTheCatalogueIsNotRefreshedFor()
    {
        OnACopy(Path.Combine("XML", "SVD-XML", "NHU200-WL.xml"), "<DeviceId>123</DeviceId>", root => "<DeviceId>124</DeviceId>",
            frame => Assert.Equal("123", InformedDeviceType(frame).GetAttribute("deviceTypeId")));
    }

    // A resource namespace with a dot in it: the DTM's information still names the languages of its string tables.
    [Fact]
    public void GetInformation_NamesTheLanguages_OfADottedResourceNamespace()
    {
        OnACopy(Path.Combine("XML", "SVD-XML", "NHU200-WL.xml"), "<ResourceNameSpace>DRAVEVIO DTM", root =>
        {
            foreach (string file in Directory.GetFiles(Path.Combine(root, "Resources"), "DRAVEVIO DTM*"))
                File.Copy(file, file.Replace("DRAVEVIO DTM", "DRAVEVIO.DTM"));
            return "<ResourceNameSpace>DRAVEVIO.DTM";
        }, frame => Assert.Contains("1031", InformedDeviceType(frame).GetElementsByTagName("LanguageId", "x-schema:FDTDataTypesSchema.xml")
            .Cast<XmlElement>().Select(e => e.GetAttribute("languageId"))));
    }

    // A catalogue that names the item lists under the installed path, as a DTM information file does before the
    // catalogue refresh: the single instance read and the single device item list find them there.
    [Fact]
    public void SingleInstanceRead_FindsTheItemList_UnderTheInstalledPath()
    {
        OnACopy(Path.Combine("Library", "FDT", "DEVICECATALOGUE.XML"), "DataAccessFile=\"XML/SVD-XML/", root => "DataAccessFile=\"$InstalledPath$\\XML\\SVD-XML\\", frame =>
        {
            Assert.Equal("NHU200WL", Value(frame.ReadItem("Tag"), "Tag"));
            var listed = new BlockingCollection<string>();
            frame.Logged += line => { if (line.StartsWith("OnItemListResponse: ")) listed.Add(line); };
            ((IDtmSingleDeviceDataAccess)frame.Dtm).ItemListRequest("list");
            string response;
            Assert.True(listed.TryTake(out response, 10000));
            Assert.Contains("fdt:id=\"Tag\"", response);
            frame.Release();
        });
    }

    // A data manager parameter mapped to an item of the description: reading its size (as the channel's bitLength
    // does) leaves the parameter bound to that item, so its value is the item's.
    [Fact]
    public void AMappedParameter_ReadsItsItemsValue_AfterItsSize()
    {
        BroughtUp();
        var items = GaldeFen.Publics.Instance.objApplet.AppletItemManagerInstance;
        int handle;
        Assert.Equal(GeneralCodes.S_OK, items.GetItemHandle("Network_Id", out handle));
        Assert.Equal(GeneralCodes.S_OK, items.fncPutUIntValue(handle, 0x1A2B));
        string expected = "";
        Assert.Equal(GeneralCodes.S_OK, items.fncGetAsString(handle, ref expected, false));
        var parameter = new Parameter { strName = "Network_Id" };
        var item = new clsDataManagerDataItem();
        item.Init_Parameter("NetworkId", ref parameter);

        Assert.Equal(16, item.DataItem_Size);
        Assert.Equal(expected, item.DataItem_Value);
        item.DataItem_Destroy();
    }
}
