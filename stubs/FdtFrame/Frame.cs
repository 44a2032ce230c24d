// Stand-in for the FDT frame application (the host of the DTM), which can't be had here. It does the host's
// part and no more: it sets the registry values an installation leaves for the DTM, creates the DTM and
// brings it up, keeps its dataset in a property bag, gives it a communication channel with a HART device
// stand-in behind it, and takes the DTM's calls on the frame (container, events, dialog, topology).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GaldeFen;
using Jigfdt.COMInterop;
using Jigfdt.Fdt100;
using Microsoft.Win32;

namespace FdtFrame
{
    public sealed class Function
    {
        public string Id, Label, ApplicationId;
        public bool HasGui, Enabled;

        public override string ToString()
        {
            return Label + (ApplicationId == null ? "" : " (" + ApplicationId + ")") + " [" + Id + "]" + (Enabled ? "" : " (disabled)");
        }
    }

    public sealed class Frame : IFdtContainer, IDtmEvents, IDtmEvents2, IDtmAuditTrailEvents, IDtmScanEvents,
        IDtmSingleDeviceDataAccessEvents, IDtmSingleInstanceDataAccessEvents, IFdtTopology, IFdtActiveX, IFdtBulkData, IFdtDialog
    {
        public const string SystemTag = "DTM1";
        private const string DataTypesNamespace = "x-schema:FDTDataTypesSchema.xml";
        private const string ParameterNamespace = "x-schema:DTMParameterSchema.xml";
        private const string ItemListRoot = "<FDT xmlns=\"x-schema:DTMItemListSchema.xml\" xmlns:fdt=\"" + DataTypesNamespace + "\">";
        public const string FrameInfo = "<FDT xmlns:fdtvers=\"x-schema:DTMInformationSchema.xml\"><fdtvers:FDTVersion major=\"1\" minor=\"2\" release=\"1\" build=\"0\"/></FDT>";
        // The plant is in commissioning, the phase in which the DTM offers its standard functions.
        public const string OperationPhase = "commissioning";
        public const string OperationState = "<FDT xmlns=\"x-schema:FDTOperationPhaseSchema.xml\" operationPhase=\"" + OperationPhase + "\"/>";

        // The DTM's installation root, ending with a separator.
        public string DataFolder { get; private set; }
        public clsTkDispatcher Dtm { get; private set; }
        public PropertyBag Bag { get; private set; } = new PropertyBag();
        public CommunicationChannel Channel { get; private set; }
        // The frame's language (LCID), handed to the DTM on bring-up.
        public int Language { get; set; } = 1033;
        // Off: the frame asks the DTM to bring its messages to the frame's dialog (IFdtDialog.UserDialog).
        public bool PrivateDialogs { get; set; } = true;

        // Opens and closes the DTM's controls on the frame's behalf (the frame window).
        public IFdtActiveX ControlHost { get; set; }

        private const int ReleaseTimeout = 30000;
        private readonly ManualResetEvent preparedToRelease = new ManualResetEvent(false);
        private readonly ManualResetEvent preparedToReleaseCommunication = new ManualResetEvent(false);

        public event Action<string> Logged;
        public event Action FunctionsChanged;

        public Frame(string dataFolder)
        {
            DataFolder = Path.GetFullPath(dataFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        // What an installation of the DTM leaves behind, pointed at dataFolder. The device catalogue names
        // the description relative to the installation root, so the frame works in that folder.
        public void Install(int traceLevel)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\DRAVEVIO\DRAVEVIO DTM500"))
            {
                key.SetValue("DTM Version", "5.0.17.25");
                key.SetValue("InstalledPath", DataFolder);
                key.SetValue("SeverityLevelThreshold", 4);
                key.SetValue("SeverityLevelFDTErrorMessage", 4);
                key.SetValue("ShowMessageBox", 0);
                using (RegistryKey trace = key.CreateSubKey("TraceOptions"))
                    trace.SetValue("TraceLevel", traceLevel);
                using (RegistryKey resources = key.CreateSubKey("ResourceInfo"))
                {
                    resources.SetValue("ResourceLocation", DataFolder + "Resources");
                    resources.SetValue("ResourceNameSpace", "DTM500");
                }
            }
            Environment.CurrentDirectory = DataFolder;
        }

        // Creates the DTM and brings it up: a new one from the catalogue's device type, or, when the bag
        // holds a saved dataset, one loaded from it.
        public bool BringUp(string userLevel)
        {
            XmlElement deviceType = CatalogueDeviceType();
            XmlElement files = (XmlElement)deviceType.GetElementsByTagName("DTK_DDFiles", DataTypesNamespace)[0];
            string description = Path.Combine(DataFolder, files.GetAttribute("svdFile").Replace('\\', Path.DirectorySeparatorChar));
            deviceType.RemoveChild(files);

            try
            {
                Dtm = new clsTkDispatcher();
            }
            catch (Exception ex)
            {
                Log("Creating the DTM failed: " + ex);
                return false;
            }
            bool existing = Bag.Count > 0;
            if (existing)
                ((UCOMIPersistPropertyBag)Dtm).Load(Bag, null);
            else
                ((UCOMIPersistPropertyBag)Dtm).InitNew();
            if (!Step("Environment2", ((IDtm2)Dtm).Environment2(SystemTag, this, FrameInfo)))
                return false;
            Step("SetLanguage", ((IDtm)Dtm).SetLanguage(Language));
            if (!existing && !Step("InitNew", ((IDtm)Dtm).InitNew(InformationDeviceType(deviceType))))
                return false;
            Step("SetSystemGuiLabel", ((IDtm2)Dtm).SetSystemGuiLabel("<FDT xmlns=\"x-schema:DTMSystemGuiLabelSchema.xml\" xmlns:fdt=\""
                + DataTypesNamespace + "\"><SystemGuiLabel fdt:systemGuiLabel=\"" + SystemTag + "\"/></FDT>"));
            string userInfo = "<FDT xmlns=\"x-schema:FDTUserInformationSchema.xml\" xmlns:fdt=\"" + DataTypesNamespace
                + "\"><FDTUserInformation userLevel=\"" + userLevel + "\" oemService=\"0\"/></FDT>";
            if (!Step("Config", ((IDtm)Dtm).Config(userInfo)))
                return false;
            if (!PrivateDialogs)
                Step("PrivateDialogEnabled", ((IDtm)Dtm).PrivateDialogEnabled(false));
            Channel = new CommunicationChannel(new HartDevice(description), Log);
            return Step("SetCommunication", ((IDtm)Dtm).SetCommunication(Channel));
        }

        public string GetFunctions()
        {
            return ((IDtm)Dtm).GetFunctions(OperationState);
        }

        // The functions (Function and StandardFunction) the DTM reports as not hidden.
        public List<Function> ListFunctions()
        {
            List<Function> functions = new List<Function>();
            string xml = GetFunctions();
            if (string.IsNullOrEmpty(xml))
                return functions;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlElement element in doc.SelectNodes("//*[local-name()='Function' or local-name()='StandardFunction']"))
            {
                XmlElement status = (XmlElement)element.SelectSingleNode("*[local-name()='Status']");
                if (status != null && status.GetAttribute("hidden") == "1")
                    continue;
                XmlElement application = (XmlElement)element.SelectSingleNode("*[local-name()='ApplicationId']");
                string label = element.GetAttribute("label");
                functions.Add(new Function
                {
                    Id = element.GetAttribute("functionId"),
                    Label = label.Length > 0 ? label : element.GetAttribute("name", DataTypesNamespace),
                    ApplicationId = application == null ? null : application.GetAttribute("applicationId"),
                    HasGui = element.LocalName == "StandardFunction" || element.GetAttribute("hasGUI") == "1",
                    Enabled = status == null || status.GetAttribute("enabled") != "0",
                });
            }
            return functions;
        }

        // Sets the device's tag in the DTM's parameters (GetParameters, then SetParameters), as a frame's
        // project tree does on renaming.
        public bool SetTag(string tag)
        {
            XmlDocument parameters = new XmlDocument();
            parameters.LoadXml(((IDtmParameter)Dtm).GetParameters(""));
            XmlElement device = (XmlElement)parameters.GetElementsByTagName("DtmDevice", ParameterNamespace)[0];
            device.SetAttribute("tag", DataTypesNamespace, tag);
            return ((IDtmParameter)Dtm).SetParameters("", parameters.OuterXml);
        }

        // Single instance data access: the DTM answers for the items of the list it handed out, so the
        // list is fetched first.
        public string ReadItem(string id)
        {
            ((IDtmSingleInstanceDataAccess)Dtm).GetItemList();
            return ((IDtmSingleInstanceDataAccess)Dtm).Read(Selection(id));
        }

        public string WriteItem(string id, string value)
        {
            return ((IDtmSingleInstanceDataAccess)Dtm).Write(ItemList(id, value));
        }

        // Single device data access: the DTM reads or writes the device and answers through OnReadResponse or
        // OnWriteResponse, for the items of the device item list it handed out (OnItemListResponse) first.
        public void ReadRequest(string id)
        {
            ((IDtmSingleDeviceDataAccess)Dtm).ItemListRequest(Guid.NewGuid().ToString());
            ((IDtmSingleDeviceDataAccess)Dtm).ReadRequest(Guid.NewGuid().ToString(), Selection(id));
        }

        public void WriteRequest(string id, string value)
        {
            ((IDtmSingleDeviceDataAccess)Dtm).ItemListRequest(Guid.NewGuid().ToString());
            ((IDtmSingleDeviceDataAccess)Dtm).WriteRequest(Guid.NewGuid().ToString(), ItemList(id, value));
        }

        private static string Selection(string id)
        {
            return ItemListRoot + "<fdt:DtmItemSelectionList><fdt:DtmItemSelection fdt:id=\"" + SecurityElement.Escape(id) + "\"/></fdt:DtmItemSelectionList></FDT>";
        }

        // A value of the item's data type: numbers as NumberData, all else as StringData.
        private string ItemList(string id, string value)
        {
            XmlDocument list = new XmlDocument();
            list.LoadXml(((IDtmSingleInstanceDataAccess)Dtm).GetItemList());
            string dataType = "ascii";
            foreach (XmlElement info in list.GetElementsByTagName("DtmItemInfo", DataTypesNamespace))
                if (info.GetAttribute("id", DataTypesNamespace) == id)
                    dataType = info.GetAttribute("dataType", DataTypesNamespace);
            bool number = Array.IndexOf(new[] { "float", "double", "int", "unsigned", "index", "byte" }, dataType) >= 0;
            return ItemListRoot + "<fdt:DtmItemList><fdt:DtmItem fdt:id=\"" + SecurityElement.Escape(id)
                + "\"><fdt:Variant dataType=\"" + dataType + "\"><fdt:" + (number ? "NumberData number" : "StringData string") + "=\""
                + SecurityElement.Escape(value) + "\"/></fdt:Variant></fdt:DtmItem></fdt:DtmItemList></FDT>";
        }

        // Exports the dataset into a file of the DTM's instance folder; returns its path, or null.
        public string Export()
        {
            string path = Path.Combine(GetInstanceRelatedPath(SystemTag), "Export.xml");
            using (FileStream file = File.Create(path))
                return ((IDtmImportExport)Dtm).Export(new ExportStream(file)) ? path : null;
        }

        public string GetDocumentation(string functionId)
        {
            return ((IDtmDocumentation)Dtm).GetDocumentation("<FDT xmlns=\"x-schema:DTMFunctionCallSchema.xml\"><FDTFunctionCall functionId=\""
                + functionId + "\" operationPhase=\"" + OperationPhase + "\"/></FDT>");
        }

        public void Save()
        {
            if (Dtm == null)
                return;
            ((UCOMIPersistPropertyBag)Dtm).Save(Bag, true, true);
            Log("Saved the dataset into the property bag");
        }

        // Takes the communication away from the DTM as a frame does; the DTM then works without it (offline
        // functions such as Configure Modules) until the next BringUp.
        public bool ReleaseCommunication()
        {
            preparedToReleaseCommunication.Reset();
            if (((IDtm)Dtm).PrepareToReleaseCommunication())
                preparedToReleaseCommunication.WaitOne(ReleaseTimeout);
            return Step("ReleaseCommunication", ((IDtm)Dtm).ReleaseCommunication());
        }

        // Ends the DTM as a frame does: it releases the DTM's communication, lets it save, then drops the
        // reference. The property bag stays, so the next BringUp loads the saved dataset.
        public void Release()
        {
            if (Dtm == null)
                return;
            ReleaseCommunication();
            preparedToRelease.Reset();
            if (((IDtm)Dtm).PrepareToRelease())
                preparedToRelease.WaitOne(ReleaseTimeout);
            Dtm = null;
        }

        public void Log(string line)
        {
            Logged?.Invoke(line);
        }

        private bool Step(string call, bool result)
        {
            Log(call + (result ? " succeeded" : " FAILED"));
            return result;
        }

        // As a frame does, the device type handed to InitNew is the one of the DTM's own information that
        // matches the catalogue's entry (it names the languages the DTM supports).
        private string InformationDeviceType(XmlElement catalogueType)
        {
            XmlDocument information = new XmlDocument();
            information.LoadXml(((IDtmInformation)Dtm).GetInformation());
            foreach (XmlElement type in information.GetElementsByTagName("DtmDeviceType", DataTypesNamespace))
                if (type.GetAttribute("manufacturerId") == catalogueType.GetAttribute("manufacturerId")
                    && type.GetAttribute("deviceTypeId") == catalogueType.GetAttribute("deviceTypeId"))
                    catalogueType = type;
            return "<FDT xmlns:fdt=\"" + DataTypesNamespace + "\">" + catalogueType.OuterXml + "</FDT>";
        }

        private XmlElement CatalogueDeviceType()
        {
            XmlDocument catalogue = new XmlDocument();
            catalogue.Load(Path.Combine(DataFolder, "Library", "FDT", "DEVICECATALOGUE.XML"));
            return (XmlElement)catalogue.GetElementsByTagName("DtmDeviceType", DataTypesNamespace)[0];
        }

        #region IFdtContainer
        public string GetXmlSchemaPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public bool LockDataSet(string systemTag)
        {
            Log("LockDataSet(" + systemTag + ")");
            return true;
        }

        // Answered as a frame does: it calls the DTM's Save after this call has returned.
        public bool SaveRequest(string systemTag)
        {
            Log("SaveRequest(" + systemTag + ")");
            ThreadPool.QueueUserWorkItem(state =>
            {
                Thread.Sleep(100);
                Save();
            });
            return true;
        }

        public bool UnlockDataSet(string systemTag)
        {
            Log("UnlockDataSet(" + systemTag + ")");
            return true;
        }
        #endregion

        #region IDtmEvents, IDtmEvents2
        public void OnApplicationClosed(string invokeId) { Log("OnApplicationClosed(" + invokeId + ")"); }
        public void OnDownloadFinished(string invokeId, bool success) { Log("OnDownloadFinished(" + invokeId + ", " + success + ")"); }
        public void OnErrorMessage(string systemTag, string errorMessage) { Log("OnErrorMessage: " + errorMessage); }
        public void OnInvokedFunctionFinished(string invokeId, bool success) { Log("OnInvokedFunctionFinished(" + invokeId + ", " + success + ")"); }
        public void OnOnlineStateChanged(string systemTag, bool onlineState) { Log("OnOnlineStateChanged(" + onlineState + ")"); }
        public void OnParameterChanged(string systemTag, string parameter) { Log("OnParameterChanged(" + systemTag + ")"); }
        public void OnPreparedToRelease(string systemTag) { Log("OnPreparedToRelease(" + systemTag + ")"); preparedToRelease.Set(); }
        public void OnPreparedToReleaseCommunication(string systemTag) { Log("OnPreparedToReleaseCommunication(" + systemTag + ")"); preparedToReleaseCommunication.Set(); }
        public void OnProgress(string systemTag, string title, short percent, bool show) { Log("OnProgress: " + title + " " + percent + "%" + (show ? "" : " (hidden)")); }
        public void OnUploadFinished(string invokeId, bool success) { Log("OnUploadFinished(" + invokeId + ", " + success + ")"); }
        public void OnStateChanged(string systemTag, string dtmState) { Log("OnStateChanged: " + dtmState); }

        public void OnFunctionChanged(string systemTag)
        {
            Log("OnFunctionChanged(" + systemTag + ")");
            FunctionsChanged?.Invoke();
        }
        #endregion

        #region IDtmAuditTrailEvents, IDtmScanEvents, single device / instance data access events
        public bool OnStartTransaction(string systemTag) { Log("OnStartTransaction(" + systemTag + ")"); return true; }
        public void OnAuditTrailEvent(string systemTag, string auditTrailEntry) { Log("OnAuditTrailEvent: " + auditTrailEntry); }
        public bool OnEndTransaction(string systemTag) { Log("OnEndTransaction(" + systemTag + ")"); return true; }
        public void OnScanHardwareResponse(string invokeId, string response) { Log("OnScanHardwareResponse: " + response); }
        public void OnDeviceItemListChanged(string systemTag) { Log("OnDeviceItemListChanged(" + systemTag + ")"); }
        public void OnItemListResponse(string invokeId, string response) { Log("OnItemListResponse: " + response); }
        public void OnReadResponse(string invokeId, string response) { Log("OnReadResponse: " + response); }
        public void OnWriteResponse(string invokeId, string response) { Log("OnWriteResponse: " + response); }
        public void OnInstanceItemListChanged(string systemTag) { Log("OnInstanceItemListChanged(" + systemTag + ")"); }
        #endregion

        #region IFdtTopology (this frame holds one DTM)
        public object GetDtmForSystemTag(string systemTag)
        {
            return systemTag == SystemTag ? Dtm : null;
        }

        public bool ReleaseDtmForSystemTag(string systemTag)
        {
            return systemTag == SystemTag;
        }
        #endregion

        #region IFdtActiveX, IFdtBulkData, IFdtDialog
        public bool OpenActiveXControlRequest(string invokeId, string functionCall)
        {
            Log("OpenActiveXControlRequest(" + invokeId + ")");
            return ControlHost != null && ControlHost.OpenActiveXControlRequest(invokeId, functionCall);
        }

        public bool CloseActiveXControlRequest(string invokeId)
        {
            Log("CloseActiveXControlRequest(" + invokeId + ")");
            return ControlHost != null && ControlHost.CloseActiveXControlRequest(invokeId);
        }

        public string GetInstanceRelatedPath(string systemTag)
        {
            return Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BulkData", systemTag)).FullName;
        }

        // Shows the user message as a message box and returns it with the button pressed as resultMessage.
        public string UserDialog(string systemTag, string userMessage)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(userMessage);
            XmlElement message = (XmlElement)doc.GetElementsByTagName("FDTUserMessage", "x-schema:FDTUserMessageSchema.xml")[0];
            string text = string.Empty;
            foreach (XmlElement line in message.GetElementsByTagName("TextLine", "x-schema:FDTUserMessageSchema.xml"))
                text += line.GetAttribute("string", DataTypesNamespace) + Environment.NewLine;
            MessageBoxButtons buttons;
            switch (message.GetAttribute("messageButtons"))
            {
                case "buttonsAbortRetryIgnore": buttons = MessageBoxButtons.AbortRetryIgnore; break;
                case "buttonsOkCancel": buttons = MessageBoxButtons.OKCancel; break;
                case "buttonsRetryCancel": buttons = MessageBoxButtons.RetryCancel; break;
                case "buttonsYesNo": buttons = MessageBoxButtons.YesNo; break;
                case "buttonsYesNoCancel": buttons = MessageBoxButtons.YesNoCancel; break;
                default: buttons = MessageBoxButtons.OK; break;
            }
            DialogResult result = MessageBox.Show(text, message.GetAttribute("title"), buttons);
            message.SetAttribute("resultMessage", result == DialogResult.None ? "nobutton" : "button" + (result == DialogResult.OK ? "Ok" : result.ToString()));
            Log("UserDialog: " + message.GetAttribute("title") + " -> " + message.GetAttribute("resultMessage"));
            return doc.OuterXml;
        }
        #endregion
    }
}
