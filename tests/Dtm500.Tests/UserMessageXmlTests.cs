/*
 * Tests the round trip of FDT user message XML through cXMLDlg: a request file is written into a
 * temporary folder, an answer is generated from it and saved beside it, and the answer is read
 * back into a DialogResult and a text. Each test instance creates its own folder in the
 * constructor and deletes it with its contents in Dispose. Ns binds the two schema namespaces, so
 * that XPath can reach the elements and the fdt-qualified attributes. Answer must be given the
 * request path, because the response path is built from it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.DTM500.Library;
using Xunit;

namespace Dtm500.Tests
{
    // cXMLDlg: the DTM writes a user message file (Dlg), clsDialogManager hands its text to the
    // frame and saves the frame's answer as <file>_RES, the DTM reads the answer back.
    public class UserMessageXmlTests : IDisposable
    {
        /// <summary>
        /// The URIs that the XPath prefixes u and fdt are bound to; a query matches only if they
        /// equal the URIs in the written file.
        /// </summary>
        private const string UserNs = "x-schema:FDTUserMessageSchema.xml";
        private const string FdtNs = "x-schema:FDTDataTypesSchema.xml";
        /// <summary>
        /// The GUID in "N" format adds 32 hex digits, so each test instance gets a distinct folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "um" + Guid.NewGuid().ToString("N"));

        public UserMessageXmlTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        // What clsDialogManager.ViewBr_FdtUserMessage does with the request file.
        private static XmlDocument ReadRequest(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(File.ReadAllText(file));
            return doc;
        }

        private static XmlNamespaceManager Ns(XmlDocument doc)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("u", UserNs);
            ns.AddNamespace("fdt", FdtNs);
            return ns;
        }

        // The frame's answer, written with the library's own frame-side helper, saved as clsDialogManager saves it.
        private static string Answer(string request, DialogResult button, string text)
        {
            // The helper gets the request as it is now on disk, so the edited two-variable request
            // is what it answers; an empty result fails the test.
            string res = new cXMLDlg().SendUserMessageReturn4XMLStream(ReadRequest(request).OuterXml, button, text);
            Assert.NotEqual("", res);
            XmlDocument response = new XmlDocument();
            response.LoadXml(res);
            // The response is saved under the request path plus ResponseIdentifier, the path that
            // GetUserMessageReturn is later given.
            response.Save(request + cXMLDlg.ResponseIdentifier);
            return request + cXMLDlg.ResponseIdentifier;
        }

        [Fact]
        public void MessageBoxRequestIsWrittenAndTheFramesAnswerReadBack()
        {
            cXMLDlg dlg = new cXMLDlg();
            // The \r splits the text, so the request carries two TextLine entries.
            string file = dlg.SendUserMessage(dir, "Line 1\rLine 2", "Title", MessageBoxButtons.YesNoCancel,
                MessageBoxDefaultButton.Button2, MessageBoxIcon.Warning, "", 0);
            Assert.True(File.Exists(file));
            Assert.Equal(file, dlg.Link2MessageFile);

            XmlDocument doc = ReadRequest(file);
            XmlNamespaceManager ns = Ns(doc);
            Assert.Equal("FDT", doc.DocumentElement.Name);
            XmlElement msg = (XmlElement)doc.SelectSingleNode("/u:FDT/u:FDTUserMessage", ns);
            // The Warning icon is expected as messageExclamation, and default Button2 of
            // Yes/No/Cancel as buttonNo.
            Assert.Equal("messageExclamation", msg.GetAttribute("messageType"));
            Assert.Equal("buttonsYesNoCancel", msg.GetAttribute("messageButtons"));
            Assert.Equal("buttonNo", msg.GetAttribute("messageDefault"));
            Assert.Equal("Title", msg.GetAttribute("title"));
            XmlNodeList lines = msg.SelectNodes("u:TextLine/@fdt:string", ns);
            Assert.Equal(2, lines.Count);
            Assert.Equal("Line 2", lines[1].Value);

            string response = Answer(file, DialogResult.No, "");
            // A sentinel value that shows whether a message box answer changes the text.
            string text = "unchanged";
            Assert.Equal(DialogResult.No, dlg.GetUserMessageReturn(response, ref text));
            Assert.Equal("unchanged", text);
            // A parsed answer is deleted by GetUserMessageReturn; the broken-answer test checks
            // the opposite case.
            Assert.False(File.Exists(response));
        }

        [Fact]
        public void InputDialogAnswerTextComesBackOnlyForOk()
        {
            cXMLDlg dlg = new cXMLDlg();
            string file = dlg.SendUserDialog(dir, "Name?", "Input", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1,
                MessageBoxIcon.None, "preset", "", 0);
            XmlDocument doc = ReadRequest(file);
            XmlNamespaceManager ns = Ns(doc);
            Assert.Equal("preset", doc.SelectSingleNode("//fdt:DtmVariable/fdt:Value/fdt:Variant/fdt:StringData/@string", ns).Value);
            // An input dialog asked for with OK alone is written with OK and Cancel buttons.
            Assert.Equal("buttonsOkCancel", ((XmlElement)doc.SelectSingleNode("//u:FDTUserMessage", ns)).GetAttribute("messageButtons"));

            string text = "";
            Assert.Equal(DialogResult.OK, dlg.GetUserMessageReturn(Answer(file, DialogResult.OK, "typed"), ref text));
            Assert.Equal("typed", text);
            // The text still holds "typed" from the OK answer; Cancel gives back the request's
            // preset value instead.
            Assert.Equal(DialogResult.Cancel, dlg.GetUserMessageReturn(Answer(file, DialogResult.Cancel, "typed"), ref text));
            Assert.Equal("preset", text);
        }

        [Fact]
        public void EachDtmVariableKeepsItsOwnStringThroughTheAnswer()
        {
            cXMLDlg dlg = new cXMLDlg();
            string file = dlg.SendUserDialog(dir, "Name?", "Input", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1,
                MessageBoxIcon.None, "preset", "", 0);
            // A second variable with its own string next to the DTM's one.
            XmlDocument doc = ReadRequest(file);
            XmlNamespaceManager ns = Ns(doc);
            XmlNode first = doc.SelectSingleNode("//fdt:DtmVariable", ns);
            // A deep copy of the whole DtmVariable subtree, in which only the string is then
            // changed to "other".
            XmlNode second = first.CloneNode(true);
            second.SelectSingleNode("fdt:Value/fdt:Variant/fdt:StringData/@string", ns).Value = "other";
            first.ParentNode.InsertAfter(second, first);
            // Saved back so that Answer reads the request with two variables.
            doc.Save(file);

            string response = Answer(file, DialogResult.OK, "typed");
            XmlDocument answer = ReadRequest(response);
            XmlNodeList strings = answer.SelectNodes("//fdt:DtmVariable/fdt:Value/fdt:Variant/fdt:StringData/@string", Ns(answer));
            Assert.Equal(2, strings.Count);
            // Only the first variable takes the typed text; the copy keeps its own string.
            Assert.Equal(new[] { "typed", "other" }, new[] { strings[0].Value, strings[1].Value });
            string text = "";
            Assert.Equal(DialogResult.OK, dlg.GetUserMessageReturn(response, ref text));
            Assert.Equal("typed", text);
        }

        [Fact]
        public void BrokenAnswerGivesNoneAndKeepsTheFile()
        {
            string response = Path.Combine(dir, "x" + cXMLDlg.ResponseIdentifier);
            // Truncated XML that cannot be parsed.
            File.WriteAllText(response, "<FDT><FDTUserMessage");
            string text = "t";
            Assert.Equal(DialogResult.None, new cXMLDlg().GetUserMessageReturn(response, ref text));
            Assert.True(File.Exists(response));
            // With an empty folder, SendUserMessage returns an empty name.
            Assert.Equal("", new cXMLDlg().SendUserMessage("", "p", "t", MessageBoxButtons.OK,
                MessageBoxDefaultButton.Button1, MessageBoxIcon.None, "", 0));
        }
    }
}
