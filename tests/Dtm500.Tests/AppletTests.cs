/*
 * Loads the applet on the sample device description and drives its item, record, sequence and
 * description managers. Each test checks one outcome: the parsed counts, item puts against limits
 * and their view notifications, the request bytes built from items, responses decoded into items,
 * sequences run against a fake server, and item states after loading. Most tests load a fresh
 * applet through Load. Several load a copy of the sample with one text replaced, made by Changed,
 * and delete that temporary file afterwards. The "Registry" collection keeps these tests from
 * running in parallel with the other tests of that xUnit collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DRAVEVIO.DTM500.Library;
using Xunit;
using Record = DRAVEVIO.DTM500.Library.Record;

// The applet on the sample device description, through its parsers: items, records, sequences.
[Collection("Registry")]
public class AppletTests
{
    /// <summary>
    /// Every test that does not build its own copy reads this file, and the XML checks below
    /// compare the applet with it.
    /// </summary>
    static readonly string Sample = TestEnvironment.Data + "/XML/SVD-XML/NHU200-WL.xml";
    /// <summary>
    /// The description's XML namespace, so XDocument queries must prefix every element name with
    /// it.
    /// </summary>
    static readonly XNamespace Svd = "SVD-XMLSchema.xsd";

    /// <summary>
    /// xUnit builds a new instance for each test, so the environment check runs before every test.
    /// </summary>
    public AppletTests()
    {
        TestEnvironment.Ensure();
    }

    // The chain the dispatcher runs (DtmLoad), without the start view.
    static Applet Load(string svd = null)
    {
        // The cast reaches the interface's InitializeApplet, and the assert makes a description
        // that fails to parse fail the test at its load.
        var applet = new Applet();
        Assert.Equal(GeneralCodes.S_OK, ((IApplet)applet).InitializeApplet(svd ?? Sample, "", 0, "LoadingForResourceFiles"));
        return applet;
    }

    /// <summary>
    /// Fails the test when the description has no item of that name, so callers can use the handle
    /// without checking it.
    /// </summary>
    static int Handle(Applet applet, string name)
    {
        int handle;
        Assert.Equal(GeneralCodes.S_OK, applet.AppletItemManagerInstance.GetItemHandle(name, out handle));
        return handle;
    }

    /// <summary>
    /// Records each NotifyChanged as {item, shadow as 0 or 1, userlong}. The record is taken before
    /// Fails is thrown, so a failing view still logs the call. Handle stays -1 until the manager
    /// assigns one through SetAppletItemManagRef.
    /// </summary>
    sealed class View : IView
    {
        public int Handle = -1;
        public readonly List<int[]> Notified = new List<int[]>();
        public ViewResult SetAppletItemManagRef(int lViewHandle, IAppletItemManager manager) { Handle = lViewHandle; return ViewResult.S_OK; }
        public Exception Fails;
        public ViewResult NotifyChanged(int item, bool shadow, int state, int userlong) { Notified.Add(new[] { item, shadow ? 1 : 0, userlong }); if (Fails != null) throw Fails; return ViewResult.S_OK; }
        public ViewResult Show() { return ViewResult.S_OK; }
        public ViewResult Hide() { return ViewResult.S_OK; }
        public ViewResult Destroy() { return ViewResult.S_OK; }
    }

    [Fact]
    public void SampleDescription_LoadsObjectsRecordsSequencesAndGeneralStrings()
    {
        XDocument xml = XDocument.Load(Sample);
        Applet applet = Load();
        // Handle asserts on each lookup, so every Object identifier in the description must have
        // become an item.
        foreach (XElement o in xml.Descendants(Svd + "Object"))
            Handle(applet, (string)o.Attribute("Identifier"));
        int records = xml.Descendants(Svd + "RECORDS").Elements().Count();
        int sequences = xml.Descendants(Svd + "SEQUENCES").Elements().Count();
        // The record and sequence managers each hold exactly one entry more than the description
        // lists under RECORDS and SEQUENCES.
        Assert.Equal(records + 1, applet.RecordManagerInstance.ItemCount);
        Assert.Equal(sequences + 1, applet.SequenceManagerInstance.ItemCount);
        string vendor;
        Assert.Equal(GeneralCodes.S_OK, applet.AppletItemManagerInstance.DDManagInst.GetGeneralString("VendorId", out vendor));
        Assert.Equal(xml.Descendants(Svd + "VendorId").Single().Value, vendor);
    }

    [Fact]
    public void ItemWrite_NotifiesTheRegisteredView_ReadsBack_AndKeepsItsLimits()
    {
        IAppletItemManager items = Load().AppletItemManagerInstance;
        // The upper limit is read from URV's Limit element, so the puts below stay correct if the
        // sample's range changes.
        float max = (float)XDocument.Load(Sample).Descendants(Svd + "Object").Single(o => (string)o.Attribute("Identifier") == "URV").Element(Svd + "Limit").Attribute("ValueMax");
        var view = new View();
        int item = 0;
        Assert.Equal(GeneralCodes.S_OK, items.fncRegisterView(view));
        // Registered as a non-shadow view with userlong 7, so a notification for this item must
        // read {item, 0, 7}.
        Assert.Equal(GeneralCodes.S_OK, items.fncRegisterViewAtAppletItem("URV", false, view.Handle, ref item, 7, 0));

        Assert.Equal(GeneralCodes.S_OK, items.fncPutFloatValue(item, max / 2));
        float value = 0;
        Assert.Equal(GeneralCodes.S_OK, items.fncGetFloatValue(item, ref value));
        Assert.Equal(max / 2, value);
        Assert.Contains(view.Notified, n => n[0] == item && n[1] == 0 && n[2] == 7);

        int count = view.Notified.Count;
        // max + 1 lies above ValueMax. The put is refused, the value stays max / 2, and no view is
        // told, so the notification count does not change.
        Assert.Equal(GeneralCodes.AIT_E_OUT_OF_RANGE, items.fncPutFloatValue(item, max + 1));
        items.fncGetFloatValue(item, ref value);
        Assert.Equal(max / 2, value);
        Assert.Equal(count, view.Notified.Count);

        // a view failing while it is told of the puts does not make the item refuse later puts
        view.Fails = new InvalidOperationException();
        // i % 2 alternates the divisor between 3 and 4, so every put changes the value and every
        // one of the 40 notifications throws.
        for (int i = 0; i < 40; i++)
            Assert.Equal(GeneralCodes.S_OK, items.fncPutFloatValue(item, max / (3 + i % 2)));
    }

    /// <summary>
    /// FindItem's return code is not checked, so an unknown name fails only at the cast or indexer.
    /// </summary>
    static Record FindRecord(Applet applet, string name)
    {
        int index;
        applet.RecordManagerInstance.FindItem(name, out index);
        return (Record)applet.RecordManagerInstance[index];
    }

    [Fact]
    public void Record_BuildsRequestFromItems_AndDecodesResponseIntoItems()
    {
        Applet applet = Load();
        IAppletItemManager api = applet.AppletItemManagerInstance;
        Assert.Equal(GeneralCodes.S_OK, api.fncPutUIntValue(Handle(applet, "Range_Unit"), 12));
        Assert.Equal(GeneralCodes.S_OK, api.fncPutFloatValue(Handle(applet, "URV"), 1.5f));
        Assert.Equal(GeneralCodes.S_OK, api.fncPutFloatValue(Handle(applet, "LRV"), -2f));
        int[] telegram = null;
        Assert.Equal(GeneralCodes.S_OK, FindRecord(applet, "HART_CMD_35_WRITE").WriteRequest(ref telegram));
        // Command 35, byte count 9 (unit 1 + URV 4 + LRV 4), unit 12, then both floats as
        // big-endian IEEE 754. 1.5f is 0x3FC00000 and -2f is 0xC0000000.
        Assert.Equal(new[] { 35, 9, 12, 0x3F, 0xC0, 0, 0, 0xC0, 0, 0, 0 }, telegram);

        Assert.Equal(GeneralCodes.S_OK, api.fncPutValueAsString(Handle(applet, "tag"), "ABC"));
        Assert.Equal(GeneralCodes.S_OK, FindRecord(applet, "HART_CMD_18_WRITE").WriteRequest(ref telegram));
        // "ABC" is padded to 8 characters and packed 6 bits each. A, B, C, space give 1<<18 |
        // 2<<12 | 3<<6 | 32 = 0x0420E0, and four spaces give 0x820820. The byte count is 21: tag
        // 6, descriptor 12, date 3. Only the first 8 values are compared.
        Assert.Equal(new[] { 18, 21, 0x04, 0x20, 0xE0, 0x82, 0x08, 0x20 }, telegram.Take(8));

        // Two status bytes and then the data: unit 39 and the float 0x41200000, which is 10.0. The
        // data array is the response without its two status bytes.
        int[] response = { 0, 0, 39, 0x41, 0x20, 0, 0 };
        int[] data = response.Skip(2).ToArray();
        Assert.Equal(GeneralCodes.S_OK, FindRecord(applet, "HART_CMD_1_READ").ReadResponse(0, response.Length, ref response, (byte)data.Length, ref data));
        int unit = 0; float pv = 0;
        Assert.Equal(GeneralCodes.S_OK, api.GetUInt(Handle(applet, "PV_Unit"), ref unit, true));
        Assert.Equal(GeneralCodes.S_OK, api.GetFloat(Handle(applet, "PV"), ref pv, true));
        Assert.Equal(39, unit);
        Assert.Equal(10f, pv);
        int[] kept = null;
        // The record keeps the whole reply under an item named after it. That item may hold more
        // bytes than the reply, so only the reply's length is compared.
        Assert.Equal(GeneralCodes.S_OK, api.fncGetOctets(Handle(applet, "&&Record_Response&&HART_CMD_1_READ"), ref kept, false));
        Assert.Equal(response, kept.Take(response.Length));

        int[] tag = { 0x04, 0x20, 0xE0, 0x82, 0x08, 0x20 };
        // The packed "ABC" tag followed by 15 zero bytes fills the 21-byte answer. The same array
        // is passed as both response and data.
        data = tag.Concat(new int[15]).ToArray();
        Assert.Equal(GeneralCodes.S_OK, FindRecord(applet, "HART_CMD_13_READ").ReadResponse(0, data.Length, ref data, (byte)data.Length, ref data));
        string text = null;
        Assert.Equal(GeneralCodes.S_OK, api.fncGetAsString(Handle(applet, "tag"), ref text, true));
        // Unpacking gives back the 8-character tag, "ABC" plus padding spaces, so the text is
        // trimmed before it is compared.
        Assert.Equal("ABC", text.Trim());
    }

    [Fact]
    public void DynaRecord_DecodesItsSingleReplyField()
    {
        // A DynaRecord with a single Fields_Out entry, PV_Unit at byte 0, is inserted at the start
        // of RECORDS.
        string file = Changed("<RECORDS>", "<RECORDS><DynaRecord Identifier=\"AppletTestsDyna\"><Fields_Out><Field Identifier=\"PV_Unit\" ByteOffset=\"0\" BitOffset=\"0\" Endian=\"HL\"/></Fields_Out><ReadRequest>1</ReadRequest></DynaRecord>");
        Applet applet = Load(file);
        // The file is deleted as soon as the applet is loaded, and the rest of the test uses only
        // the loaded applet.
        File.Delete(file);
        int[] response = { 0, 0, 39 }, data = { 39 };
        // The one data byte, 39, must reach PV_Unit through the DynaRecord's only field.
        Assert.Equal(GeneralCodes.S_OK, FindRecord(applet, "AppletTestsDyna").ReadResponse(0, response.Length, ref response, (byte)data.Length, ref data));
        int unit = 0;
        Assert.Equal(GeneralCodes.S_OK, applet.AppletItemManagerInstance.GetUInt(Handle(applet, "PV_Unit"), ref unit, true));
        Assert.Equal(39, unit);
    }

    // A copy of the sample description with one change.
    static string Changed(string from, string to)
    {
        // A GUID in the name keeps concurrent copies from clashing in the temp folder.
        string file = Path.Combine(Path.GetTempPath(), "AppletTests" + Guid.NewGuid().ToString("N") + ".xml");
        string text = File.ReadAllText(Sample);
        // If the sample no longer holds the text to replace, the test fails here instead of
        // quietly running on an unchanged copy.
        Assert.Contains(from, text);
        File.WriteAllText(file, text.Replace(from, to));
        return file;
    }

    [Fact]
    public void InvalidDescription_IsRefusedByBothParsers()
    {
        // Replace changes every Float data type to the name Real.
        string file = Changed("<DataType Name=\"Float\"", "<DataType Name=\"Real\"");
        string message;
        // The SVD parser refuses the file with DDM_E_PARSER, while the FDT parser reports only
        // E_FAIL.
        Assert.Equal(GeneralCodes.DDM_E_PARSER, ((IDDManager)new SVDParser()).ReadSVDFile(ParseMethod.ParseMethod_LongApplet, file, out message));
        Assert.Equal(GeneralCodes.E_FAIL, ((IFDTParser)new FDTParser()).ParseFDTXML(file));
        File.Delete(file);
    }

    [Fact]
    public void DynaReadRecordWithoutReplyFields_IsRefused()
    {
        // A DynaRecord with a read request but no Fields_Out entry is appended to the end of
        // RECORDS.
        string file = Changed("</RECORDS>", "<DynaRecord Identifier=\"AppletTestsDyna\"><ReadRequest>1</ReadRequest></DynaRecord></RECORDS>");
        string message;
        Assert.Equal(GeneralCodes.DDM_E_PARSER, ((IDDManager)new SVDParser()).ReadSVDFile(ParseMethod.ParseMethod_LongApplet, file, out message));
        File.Delete(file);
    }

    [Fact]
    public void BcdItem_AcceptsCodesUpToTheLargestOfItsLength()
    {
        string file = Changed("</OBJECTS>", "<Object Identifier=\"AppletTestsBcd\"><DataType Name=\"BCD\" Length=\"16\"/><Format Name=\"Dec\"/><Default>0</Default><Flags>RW</Flags></Object></OBJECTS>");
        Applet applet = Load(file);
        IAppletItemManager items = applet.AppletItemManagerInstance;
        int item = Handle(applet, "AppletTestsBcd");
        // A 16-bit BCD item holds four digits, so 0x9999 is its largest code.
        Assert.Equal(GeneralCodes.S_OK, items.fncPutBCDValue(item, 0x9999));
        // 0x10000 would need a fifth digit.
        Assert.Equal(GeneralCodes.AIT_E_OUT_OF_RANGE, items.fncPutBCDValue(item, 0x10000));
        File.Delete(file);
    }

    [Fact]
    public void FloatAndDoubleItemsWithFourSetValues_AcceptTheFirstOne()
    {
        // Both items limit their values to the set "1 2 3 4" and default to 2. Putting 1, the
        // set's first entry, must succeed for the Float and the Double item alike.
        string file = Changed("</OBJECTS>", "<Object Identifier=\"AppletTestsFloatSet\"><DataType Name=\"Float\" Length=\"32\"/><Format Name=\"Dec\"/><Default>2</Default><Limit Set=\"1 2 3 4\"/><Flags>RW</Flags></Object>"
            + "<Object Identifier=\"AppletTestsDoubleSet\"><DataType Name=\"Double\" Length=\"64\"/><Format Name=\"Dec\"/><Default>2</Default><Limit Set=\"1 2 3 4\"/><Flags>RW</Flags></Object></OBJECTS>");
        Applet applet = Load(file);
        File.Delete(file);
        IAppletItemManager items = applet.AppletItemManagerInstance;
        Assert.Equal(GeneralCodes.S_OK, items.fncPutFloatValue(Handle(applet, "AppletTestsFloatSet"), 1));
        Assert.Equal(GeneralCodes.S_OK, items.PutDoubleValue(Handle(applet, "AppletTestsDoubleSet"), 1, false));
    }

    // The entries a combo of an enumerated item offers: its format data names its enumeration (FillCombo).
    static Dictionary<int, string> Entries(IDDManager ddm, string item)
    {
        string identifier, enumeration;
        DataTypeId type;
        int size;
        FormatId format;
        Dictionary<int, string> entries;
        // The enumeration's name comes out of the item's data-type info and is then used to look
        // up its entries.
        Assert.Equal(GeneralCodes.S_OK, ddm.GetObjectDataTypeInfo(item, out identifier, out type, out size, out format, out enumeration));
        Assert.Equal(GeneralCodes.S_OK, ddm.GetEnumerationData(enumeration, out identifier, out entries));
        return entries;
    }

    [Fact]
    public void LimitedEnumItem_OffersItsRangeUpToTheMax_AndEachAllowedValueInTheGivenOrder()
    {
        // Both items point at E_GraphType. The first is limited to the range 1 to 3. The second
        // allows only the set "1 3" and is given the Order "3 4 1".
        string file = Changed("</OBJECTS>", "<Object Identifier=\"AppletTestsRange\"><DataType Name=\"UInt\" Length=\"8\"/><Format Name=\"Enum\" EnumRef=\"E_GraphType\"/><Default>1</Default><Limit ValueMin=\"1\" ValueMax=\"3\"/><Flags>RW</Flags></Object>"
            + "<Object Identifier=\"AppletTestsOrdered\"><DataType Name=\"UInt\" Length=\"8\"/><Format Name=\"Enum\" EnumRef=\"E_GraphType\"/><Default>1</Default><Limit Set=\"1 3\"/><Order>3 4 1</Order><Flags>RW</Flags></Object></OBJECTS>");
        IDDManager ddm = Load(file).AppletItemManagerInstance.DDManagInst;
        File.Delete(file);
        Dictionary<int, string> range = Entries(ddm, "AppletTestsRange");
        // A range limit offers each value from ValueMin up to ValueMax.
        Assert.Equal(new[] { 1, 2, 3 }, range.Keys);
        Assert.Equal("Digital", range[3]);
        // Entries follow the Order, and 4 is dropped because the Set does not allow it, which
        // leaves 3 and then 1.
        Assert.Equal(new[] { 3, 1 }, Entries(ddm, "AppletTestsOrdered").Keys);
    }

    [Fact]
    public void Menu_IsFoundByItsName()
    {
        string identifier;
        MenuLevel level;
        List<MainMenuItemField> entries;
        Assert.Equal(GeneralCodes.S_OK, Load().AppletItemManagerInstance.DDManagInst.GetMenuData("DataSource", out identifier, out level, out entries));
        Assert.Equal("DataSource", identifier);
        Assert.Equal(MenuLevel.Sub, level);
        // The sample's DataSource menu is a submenu with two entries.
        Assert.Equal(2, entries.Count);
    }

    // Takes the record manager's requests and keeps them until the test answers them.
    sealed class Server : ICServerRequest
    {
        public readonly List<int> Commands = new List<int>();
        public readonly Queue<int> Pending = new Queue<int>();
        public readonly List<int> Writes = new List<int>();
        /// <summary>
        /// Each request logs its first word, the command, and gets the transaction number
        /// Commands.Count. Transactions therefore run 1, 2, 3 in send order and wait in Pending
        /// until Answer replies.
        /// </summary>
        public GeneralCodes ReadIORequest(ref int[] request, ref int transaction) { Commands.Add(request[0]); Pending.Enqueue(transaction = Commands.Count); return GeneralCodes.S_OK; }
        /// <summary>
        /// Writes pass through the same path, and their transaction numbers are also noted so that
        /// Answer replies with WriteResponse.
        /// </summary>
        public GeneralCodes WriteIORequest(ref int[] request, ref int transaction) { ReadIORequest(ref request, ref transaction); Writes.Add(transaction); return GeneralCodes.S_OK; }
        public GeneralCodes AddClient(ICServerResponse client, ref string[] keys) { keys = new string[0]; return GeneralCodes.S_OK; }
        public GeneralCodes Abort() { return GeneralCodes.S_OK; }
        public void GetAddressInfo(ref string tag, ref string address) { }
        public void SetAddressInfo(string tag, string address) { }
        public GeneralCodes SetCommunication(Jigfdt.Fdt100.IFdtCommunication communication) { return GeneralCodes.S_OK; }
        public void SetSchemaPath(string path) { }
        public GeneralCodes Cancel(int transaction) { return GeneralCodes.S_OK; }
        public GeneralCodes ConnectRequest(string address, string[] info) { return GeneralCodes.S_OK; }
        public void Destroy() { }
        public GeneralCodes DisConnectRequest() { return GeneralCodes.S_OK; }
        public GeneralCodes fncInit(string svd, string parameters, SupportedFDTVersion version) { return GeneralCodes.S_OK; }
        public GeneralCodes RemoveClient() { return GeneralCodes.S_OK; }
        public GeneralCodes FlushCServerQueue() { return GeneralCodes.S_OK; }
        public string GetFDTHardwareScanIdentDocument() { return null; }
        public GeneralCodes MenuSetBusAddr() { return GeneralCodes.S_OK; }
    }

    // The HART command of each record of a sequence, in the description's order.
    static IEnumerable<int> Commands(XDocument xml, string sequence)
    {
        // The sequence's Records element names its records, separated by spaces. Each command is
        // the first number of that record's ReadRequest, or of its WriteRequest if it has no
        // ReadRequest.
        return xml.Descendants(Svd + "Sequence").Single(q => (string)q.Attribute("Identifier") == sequence).Element(Svd + "Records").Value.Split(' ')
            .Select(r => xml.Descendants(Svd + "Record").Single(e => (string)e.Attribute("Identifier") == r))
            .Select(e => int.Parse((e.Element(Svd + "ReadRequest") ?? e.Element(Svd + "WriteRequest")).Value.Split(' ')[0]));
    }

    // Answers the requests one by one, as long as the sequence sends them, with the given result.
    static List<int> Answer(Applet applet, Server server, int result)
    {
        // The record manager is the client the server's answers go to.
        var client = (ICServerResponse)applet.RecordManagerInstance;
        // Requests answered in earlier calls are skipped, so the list returned holds only the
        // commands sent during this call.
        int sent = server.Commands.Count - server.Pending.Count;
        while (server.Pending.Count > 0)
        {
            // Only one request may be waiting at any time, which shows the next record is sent
            // only after the last answer.
            Assert.Single(server.Pending);
            int transaction = server.Pending.Dequeue();
            // Every answer carries the given result, one more status byte, and 24 zero data bytes.
            int[] response = { result, 0 }, data = new int[24];
            if (server.Writes.Contains(transaction)) client.WriteResponse(transaction, result, 2, ref response);
            else client.ReadResponse(transaction, result, 2, ref response, 24, ref data);
        }
        // Once the answers run out, no sequence is active any more.
        Assert.True(applet.SequenceManagerInstance.SearchActiveSequenceHandle(false) < 1);
        return server.Commands.Skip(sent).ToList();
    }

    [Fact]
    public void Sequence_RunsItsRecordsInOrder_EachAfterTheLastAnswer()
    {
        XDocument xml = XDocument.Load(Sample);
        Applet applet = Load();
        var server = new Server();
        Assert.Equal(GeneralCodes.S_OK, ((IApplet)applet).SetCServer(server));
        Assert.Equal(GeneralCodes.S_OK, ((IApplet)applet).StartSequence("Upload"));
        Assert.Equal(Commands(xml, "Upload"), Answer(applet, server, 0));
        // a refused write still ends its record, and the download goes on
        Assert.Equal(GeneralCodes.S_OK, ((IApplet)applet).ForceSequence("Download"));
        // Every Download write is answered with 5, yet every record of the sequence is still sent
        // in order.
        Assert.Equal(Commands(xml, "Download"), Answer(applet, server, 5));
    }

    // Follow-ups found while running the jobs.
    static string Text(Applet applet, string item)
    {
        string text = null;
        Assert.Equal(GeneralCodes.S_OK, applet.AppletItemManagerInstance.fncGetAsString(Handle(applet, item), ref text, false));
        // String items may carry trailing NUL characters, which are trimmed before the text is
        // compared.
        return text.TrimEnd('\0');
    }

    [Fact]
    public void ClosingAForm_PostsItsCloseMessage_AndTheFormOpensAgain()
    {
        Applet applet = Load();
        IApplet api = applet;
        IView a = new View(), b = new View(), again = new View();
        Assert.Equal(GeneralCodes.S_OK, api.StartFormbyRef(ref a, "PageA"));
        Assert.Equal(GeneralCodes.S_OK, api.StartFormbyRef(ref b, "PageB"));
        Assert.Equal(GeneralCodes.S_OK, applet.AppletItemManagerInstance.fncUnRegisterView(a));
        // Unregistering a form's view posts "fncCloseForm:" followed by the form's name to the
        // private Message item.
        Assert.Equal("fncCloseForm:PageA", Text(applet, "&&private&&Message"));
        // The closed form can be started again while PageB is still open.
        Assert.Equal(GeneralCodes.S_OK, api.StartFormbyRef(ref again, "PageA"));
        Assert.Equal(GeneralCodes.S_OK, applet.AppletItemManagerInstance.fncUnRegisterView(b));
        Assert.Equal("fncCloseForm:PageB", Text(applet, "&&private&&Message"));
    }

    [Fact]
    public void LoadFromDevice_TakesTheValuesReadOver_ASingleDeviceReadOnlyReadsThem()
    {
        Applet applet = Load();
        IApplet api = applet;
        var server = new Server();
        var view = new View();
        int item = 0;
        string shadow = null;
        Assert.Equal(GeneralCodes.S_OK, applet.AppletItemManagerInstance.fncRegisterView(view));
        // The view is registered on the tag's shadow value.
        Assert.Equal(GeneralCodes.S_OK, applet.AppletItemManagerInstance.fncRegisterViewAtAppletItem("tag", true, view.Handle, ref item, 1, 0));
        Assert.Equal(GeneralCodes.S_OK, api.SetCServer(server));
        Assert.Equal(GeneralCodes.S_OK, applet.AppletItemManagerInstance.fncPutValueAsString(item, "ABC"));
        // With Device_Read, the Upload reads the device but changes neither the tag nor any view.
        api.ActiveSingleDataAccess = SingleDataAccessType.Device_Read;
        view.Notified.Clear();
        Assert.Equal(GeneralCodes.S_OK, api.StartSequence("Upload"));
        Assert.Equal(Commands(XDocument.Load(Sample), "Upload"), Answer(applet, server, 0));
        Assert.Empty(view.Notified);
        Assert.Equal("ABC", Text(applet, "tag").Trim());

        api.ActiveSingleDataAccess = SingleDataAccessType.None;
        // With single data access cleared, LoadFromDevice runs the same Upload commands, and the
        // zero-filled answers replace the tag.
        Assert.Equal(GeneralCodes.S_OK, api.LoadFromDevice());
        Assert.Equal(Commands(XDocument.Load(Sample), "Upload"), Answer(applet, server, 0));
        applet.AppletItemManagerInstance.fncGetAsString(item, ref shadow, true);
        Assert.NotEqual("ABC", Text(applet, "tag").Trim());
        // After the load, the tag's current text equals its shadow text.
        Assert.Equal(shadow.TrimEnd('\0'), Text(applet, "tag"));
    }

    [Fact]
    public void GoingOnlineAndOffline_ShowsTheConnectingAndDisconnectingStates()
    {
        Applet applet = Load();
        // The fake server never answers, so each connect state set below stays as it is.
        Assert.Equal(GeneralCodes.S_OK, ((IApplet)applet).SetCServer(new Server()));
        Assert.Equal(GeneralCodes.S_OK, ((IApplet)applet).Connect());
        // The item holds the enum's number as text.
        Assert.Equal(((int)ConnectStates.Connecting).ToString(), Text(applet, "&&private&&Connect"));
        Assert.Equal(GeneralCodes.S_OK, ((IApplet)applet).Disconnect());
        Assert.Equal(((int)ConnectStates.DisConnecting).ToString(), Text(applet, "&&private&&Connect"));
    }

    [Fact]
    public void RecordAnsweredWithAnError_KeepsTheDevicesReplyForTheErrorDialog()
    {
        Applet applet = Load();
        int[] reply = { 1, 5, 0 }, data = new int[0], kept = null;
        // The reply is kept even though it reports an error, and the call itself returns S_OK.
        Assert.Equal(GeneralCodes.S_OK, FindRecord(applet, "HART_CMD_1_READ").ReadResponse(0x470000, reply.Length, ref reply, 0, ref data));
        Assert.Equal(GeneralCodes.S_OK, applet.AppletItemManagerInstance.fncGetOctets(Handle(applet, "&&Record_Response&&HART_CMD_1_READ"), ref kept, false));
        Assert.Equal(reply, kept.Take(reply.Length));
    }

    // Instance data holding URV as saved while it was invalid.
    sealed class SavedInvalid : IFbInstanceData
    {
        /// <summary>
        /// Only URV has a saved value, with its text and validity separated by a tab. Any other
        /// name throws ItemNotFoundException.
        /// </summary>
        public object ReadParameter(IFdtContext context, string id, string name) { if (name == "URV") return "1.5\tValid:false"; throw new ItemNotFoundException(name); }
        public void OpenInstance(IFdtContext context, string id, ref string connection) { }
        public void CloseInstance(IFdtContext context, string id) { }
        public void DeleteParameter(IFdtContext context, string id, string name) { }
        public string fncC2VBString(ref object text) { return null; }
        public void WriteParameter(IFdtContext context, string id, string name, object value) { }
        public void WriteParameterInfo(IFdtContext context, string id, IFdtParameter parameter) { }
    }

    [Fact]
    public void LoadFromDataBase_KeepsAnItemSavedAsInvalid_Invalid()
    {
        Applet applet = Load();
        var state = AppletItemState.CURRENT_SOURCE_STATE_DEFAULT;
        Assert.Equal(GeneralCodes.S_OK, ((AppletItemManager)applet.AppletItemManagerInstance).LoadFromDataBase(new SavedInvalid()));
        Assert.Equal(GeneralCodes.S_OK, applet.AppletItemManagerInstance.fncGetAppletItemState(Handle(applet, "URV"), ref state));
        // Only the INVALID bit is checked, because the state may carry other bits as well.
        Assert.Equal(AppletItemState.APPLETITEM_STATE_INVALID, state & AppletItemState.APPLETITEM_STATE_INVALID);
        // The item takes the text before the tab as its value.
        Assert.Equal("1.5", Text(applet, "URV"));
    }
}
