// Stand-in for the FDT frame's communication channel (the HART master the frame provides), which can't be
// had here. It passes the DTM's HART requests to the HART device stand-in and answers through the DTM's
// IFdtCommunicationEvents(2) from its own thread, a little after the request call has returned: the DTM
// registers a request's invoke id only after the call returns, so an earlier answer would be lost.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using Jigfdt.Fdt100;

namespace FdtFrame
{
    public sealed class CommunicationChannel : IFdtCommunication
    {
        private const string HartProtocolId = "036D1498-387B-11D4-86E1-00E0987270B9";
        private const string HartNamespace = "x-schema:FDTHARTCommunicationSchema.xml";
        private const string FdtNamespace = "x-schema:FDTDataTypesSchema.xml";
        private const string Root = "<FDT xmlns=\"" + HartNamespace + "\" xmlns:fdt=\"" + FdtNamespace + "\">";
        private const int AnswerDelay = 50;

        private readonly BlockingCollection<Action> answers = new BlockingCollection<Action>();
        private readonly Action<string> log;
        private IFdtCommunicationEvents callBack;
        private string communicationReference = string.Empty;

        public HartDevice Device { get; private set; }

        public CommunicationChannel(HartDevice device, Action<string> log)
        {
            Device = device;
            this.log = log;
            Thread worker = new Thread(Answer) { IsBackground = true, Name = "FdtFrame channel" };
            worker.Start();
        }

        public bool ConnectRequest(IFdtCommunicationEvents callBack, string invokeId, string protocolId, string request)
        {
            XmlElement element = Request(request, "ConnectRequest");
            if (element == null || !string.Equals(protocolId, HartProtocolId, StringComparison.OrdinalIgnoreCase))
            {
                log("Channel: ConnectRequest refused (protocol " + protocolId + ")");
                return false;
            }
            XmlElement address = (XmlElement)element.GetElementsByTagName("ShortAddress", HartNamespace)[0];
            this.callBack = callBack;
            communicationReference = Guid.NewGuid().ToString();
            string response = Root + "<ConnectResponse fdt:tag=\"" + SecurityElement.Escape(element.GetAttribute("tag", FdtNamespace))
                + "\" communicationReference=\"" + communicationReference + "\"><ShortAddress shortAddress=\""
                + (address == null ? "0" : address.GetAttribute("shortAddress")) + "\"/></ConnectResponse></FDT>";
            log("Channel: ConnectRequest -> connected");
            Later(() =>
            {
                IFdtCommunicationEvents2 events2 = callBack as IFdtCommunicationEvents2;
                if (events2 != null)
                    events2.OnConnectResponse2(invokeId, string.Empty, response);
                else
                    callBack.OnConnectResponse(invokeId, response);
            });
            return true;
        }

        public bool TransactionRequest(string invokeId, string request)
        {
            XmlElement element = Request(request, "DataExchangeRequest");
            IFdtCommunicationEvents events = callBack;
            if (element == null || events == null)
                return false;
            string reference = element.GetAttribute("communicationReference");
            string command = element.GetAttribute("commandNumber");
            string response;
            if (!string.Equals(reference, communicationReference, StringComparison.OrdinalIgnoreCase))
            {
                response = Root + "<fdt:CommunicationError communicationError=\"invalidCommunicationReference\"/></FDT>";
                log("Channel: command " + command + " with unknown communication reference");
            }
            else
            {
                XmlElement data = (XmlElement)element.GetElementsByTagName("CommunicationData", FdtNamespace)[0];
                int responseCode;
                byte[] answer = Device.Answer(int.Parse(command, CultureInfo.InvariantCulture),
                    FromHex(data == null ? string.Empty : data.GetAttribute("byteArray")), out responseCode);
                // deviceStatus is always 0 in this stub, unlike a real HART master, which passes
                // on the field device status byte sent with each answer.
                response = Root + "<DataExchangeResponse communicationReference=\"" + reference + "\" commandNumber=\"" + command
                    + "\"><Status deviceStatus=\"0\"><CommandResponse value=\"" + responseCode + "\"/></Status>"
                    + (answer.Length > 0 ? "<fdt:CommunicationData byteArray=\"" + ToHex(answer) + "\"/>" : string.Empty)
                    + "</DataExchangeResponse></FDT>";
                log("Channel: command " + command + " -> response code " + responseCode + ", " + answer.Length + " bytes");
            }
            Later(() => events.OnTransactionResponse(invokeId, response));
            return true;
        }

        public bool DisconnectRequest(string invokeId, string request)
        {
            XmlElement element = Request(request, "DisconnectRequest");
            IFdtCommunicationEvents events = callBack;
            if (element == null || events == null)
                return false;
            string response = Root + "<DisconnectResponse communicationReference=\"" + element.GetAttribute("communicationReference") + "\"/></FDT>";
            callBack = null;
            communicationReference = string.Empty;
            log("Channel: DisconnectRequest -> disconnected");
            Later(() => events.OnDisconnectResponse(invokeId, response));
            return true;
        }

        // The DTM gives up the connection; nothing is answered.
        public void Abort(string communicationReference)
        {
            callBack = null;
            this.communicationReference = string.Empty;
            log("Channel: Abort -> disconnected");
        }

        private void Later(Action answer)
        {
            answers.Add(answer);
        }

        private void Answer()
        {
            foreach (Action answer in answers.GetConsumingEnumerable())
            {
                Thread.Sleep(AnswerDelay);
                try
                {
                    answer();
                }
                catch (Exception ex)
                {
                    log("Channel: the DTM's response handler failed: " + ex.Message);
                }
            }
        }

        private static XmlElement Request(string request, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(request);
            return (XmlElement)doc.DocumentElement.GetElementsByTagName(name, HartNamespace)[0];
        }

        private static byte[] FromHex(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return bytes;
        }

        private static string ToHex(byte[] bytes)
        {
            StringBuilder hex = new StringBuilder();
            foreach (byte b in bytes)
                hex.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            return hex.ToString();
        }
    }
}
