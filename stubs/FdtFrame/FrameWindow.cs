// Stand-in for the FDT frame application's window (the host, which can't be had here): it lists the DTM's
// functions, starts the chosen one (InvokeFunctionRequest, StartApplication for the DTM's own window, or
// the DTM's control in a window of its own) and shows the frame's events in a log.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using Jigfdt.Fdt100;

namespace FdtFrame
{
    public sealed class FrameWindow : Form, IFdtActiveX
    {
        private readonly Frame frame;
        private string userLevel;
        private readonly ListBox functionList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly ListBox logList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, HorizontalScrollbar = true };
        private readonly NumericUpDown responseCode = new NumericUpDown { Minimum = 1, Maximum = 255, Value = 7, Width = 60 };
        private readonly Dictionary<string, Form> controlWindows = new Dictionary<string, Form>();
        private readonly ComboBox users = NewList("observer", "operator", "maintenance", "planningEngineer");
        private readonly ComboBox languages = NewList("1033", "1031");
        private readonly ComboBox calls = NewList("GetInformation", "GetParameters", "SetParameters (tag)", "GetItemList", "Read (item id)",
            "Write (item id=value)", "GetChannels", "Export", "GetDocumentation (selected function)", "UploadRequest", "DownloadRequest",
            "ReadRequest (item id)", "WriteRequest (item id=value)");
        private readonly TextBox argument = new TextBox { Width = 160 };

        public FrameWindow(Frame frame, string userLevel)
        {
            this.frame = frame;
            this.userLevel = userLevel;
            Text = "FDT frame stand-in - DRAVEVIO DTM500 (" + userLevel + ")";
            Size = new Size(1000, 650);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.Add(NewButton("Start function", (s, e) => StartSelected()));
            buttons.Controls.Add(NewButton("Save", (s, e) => frame.Save()));
            buttons.Controls.Add(NewButton("Reload from saved", (s, e) => Reload()));
            buttons.Controls.Add(NewButton("Release communication", (s, e) => { if (frame.Dtm != null) frame.ReleaseCommunication(); }));
            buttons.Controls.Add(new Label { Text = "Device: fail next answer with response code", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            buttons.Controls.Add(responseCode);
            buttons.Controls.Add(NewButton("Fail next", (s, e) => FailNextAnswer()));
            buttons.Controls.Add(new Label { Text = "User (reloads)", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            buttons.Controls.Add(users);
            buttons.Controls.Add(new Label { Text = "Language", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            buttons.Controls.Add(languages);
            buttons.Controls.Add(new Label { Text = "Frame call", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            buttons.Controls.Add(calls);
            buttons.Controls.Add(argument);
            buttons.Controls.Add(NewButton("Call", (s, e) => Call()));
            users.SelectedItem = userLevel;
            languages.SelectedItem = frame.Language.ToString();
            calls.SelectedIndex = 0;
            users.SelectedIndexChanged += (s, e) => ChangeUser();
            languages.SelectedIndexChanged += (s, e) => ChangeLanguage();

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(functionList);
            split.Panel2.Controls.Add(logList);
            Controls.Add(split);
            Controls.Add(buttons);

            functionList.DoubleClick += (s, e) => StartSelected();
            // Newest line on top: scrolling the list to the end locks up Mono's X11 driver while the DTM's main window
            // runs its own message loop.
            frame.Logged += line => Later(() => logList.Items.Insert(0, DateTime.Now.ToString("HH:mm:ss.fff ") + line));
            frame.FunctionsChanged += () => Later(ShowFunctions);
            frame.ControlHost = this;
            Shown += (s, e) => BringUp();
        }

        private static Button NewButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private static ComboBox NewList(params string[] items)
        {
            ComboBox list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 130 };
            list.Items.AddRange(items);
            return list;
        }

        // A frame logs the new user on: it saves the dataset and brings the DTM up again (Config is taken once).
        private void ChangeUser()
        {
            userLevel = (string)users.SelectedItem;
            Text = "FDT frame stand-in - DRAVEVIO DTM500 (" + userLevel + ")";
            frame.Save();
            Reload();
        }

        private void ChangeLanguage()
        {
            frame.Language = int.Parse((string)languages.SelectedItem);
            if (frame.Dtm == null)
                return;
            frame.Log("SetLanguage(" + frame.Language + ") returned " + ((IDtm)frame.Dtm).SetLanguage(frame.Language));
            ShowFunctions();
        }

        // The frame's data calls on the DTM; the answer goes to the log.
        private void Call()
        {
            if (frame.Dtm == null)
                return;
            string text = argument.Text, answer;
            Function function = functionList.SelectedItem as Function;
            switch (calls.SelectedIndex)
            {
                case 0: answer = ((IDtmInformation)frame.Dtm).GetInformation(); break;
                case 1: answer = ((IDtmParameter)frame.Dtm).GetParameters(""); break;
                case 2: answer = "SetParameters returned " + frame.SetTag(text); break;
                case 3: answer = ((IDtmSingleInstanceDataAccess)frame.Dtm).GetItemList(); break;
                case 4: answer = frame.ReadItem(text); break;
                case 5: answer = frame.WriteItem(text.Split('=')[0], text.Substring(text.IndexOf('=') + 1)); break;
                case 6: answer = ((IDtmChannel)frame.Dtm).GetChannels().Count + " channel(s)"; break;
                case 7: answer = frame.Export() ?? "failed"; break;
                case 8: answer = function == null ? "select a function first" : frame.GetDocumentation(function.Id); break;
                // The DTM answers these later through the frame's events (OnUploadFinished ...).
                case 9: answer = "returned " + ((IDtmOnlineParameter)frame.Dtm).UploadRequest(Guid.NewGuid().ToString(), ""); break;
                case 10: answer = "returned " + ((IDtmOnlineParameter)frame.Dtm).DownloadRequest(Guid.NewGuid().ToString(), ""); break;
                case 11: frame.ReadRequest(text); answer = "sent"; break;
                default: frame.WriteRequest(text.Split('=')[0], text.Substring(text.IndexOf('=') + 1)); answer = "sent"; break;
            }
            frame.Log(calls.Text + ": " + answer);
        }

        private void FailNextAnswer()
        {
            if (frame.Channel == null)
                return;
            frame.Channel.Device.FailNextResponseCode = (int)responseCode.Value;
            frame.Log("Device: the next answer fails with response code " + responseCode.Value);
        }

        private void Later(Action action)
        {
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(action);
        }

        private void BringUp()
        {
            frame.BringUp(userLevel);
            ShowFunctions();
        }

        private void Reload()
        {
            foreach (Form window in new List<Form>(controlWindows.Values))
                window.Close();
            frame.Release();
            functionList.Items.Clear();
            BringUp();
        }

        private void ShowFunctions()
        {
            if (frame.Dtm == null)
                return;
            functionList.Items.Clear();
            foreach (Function function in frame.ListFunctions())
                functionList.Items.Add(function);
        }

        private void StartSelected()
        {
            Function function = functionList.SelectedItem as Function;
            if (function == null || frame.Dtm == null)
                return;
            if (!function.Enabled)
            {
                frame.Log(function.Label + " is disabled");
                return;
            }
            string invokeId = Guid.NewGuid().ToString();
            string functionCall = "<FDT xmlns=\"x-schema:DTMFunctionCallSchema.xml\" xmlns:appId=\"x-schema:FDTApplicationIdSchema.xml\"><FDTFunctionCall functionId=\""
                + function.Id + "\" operationPhase=\"" + Frame.OperationPhase + "\">"
                + (function.ApplicationId == null ? "" : "<appId:ApplicationId applicationId=\"" + function.ApplicationId + "\"/>")
                + "</FDTFunctionCall></FDT>";
            if (!function.HasGui)
                frame.Log("InvokeFunctionRequest(" + function.Label + ") returned " + ((IDtm)frame.Dtm).InvokeFunctionRequest(invokeId, functionCall));
            else if (!OpenControl(invokeId, functionCall))
                frame.Log("StartApplication(" + function.Label + ") returned " + ((IDtmApplication)frame.Dtm).StartApplication(invokeId, functionCall, function.Label));
        }

        // A function whose GUI is a control of the DTM (it names a ProgId) is shown in a window of the frame.
        private bool OpenControl(string invokeId, string functionCall)
        {
            string progId = ((IDtmActiveXInformation)frame.Dtm).GetActiveXProgId(functionCall);
            Type type = ProgIdLookup.FindType(progId);
            if (type == null)
                return false;
            Later(() =>
            {
                Control control = (Control)Activator.CreateInstance(type);
                Form window = new Form { Text = progId, Size = new Size(700, 500) };
                control.Dock = DockStyle.Fill;
                window.Controls.Add(control);
                window.FormClosed += (s, e) =>
                {
                    controlWindows.Remove(invokeId);
                    ((IDtmActiveXControl)control).PrepareToRelease();
                };
                controlWindows[invokeId] = window;
                window.Show(this);
                frame.Log("Init(" + progId + ") returned " + ((IDtmActiveXControl)control).Init(invokeId, functionCall, frame.Dtm));
            });
            return true;
        }

        bool IFdtActiveX.OpenActiveXControlRequest(string invokeId, string functionCall)
        {
            return OpenControl(invokeId, functionCall);
        }

        bool IFdtActiveX.CloseActiveXControlRequest(string invokeId)
        {
            Later(() =>
            {
                Form window;
                if (controlWindows.TryGetValue(invokeId, out window))
                    window.Close();
            });
            return true;
        }
    }
}
