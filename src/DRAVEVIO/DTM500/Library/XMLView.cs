/*
 * Read-only preview of an HTML print document. showBrowser shows the current section as plain
 * text, and Print paginates the whole document into a print preview. The Previous and Next buttons
 * only raise events; the owner must set docString and call showBrowser again to change the page.
 * Button captions come from the resource server when one is set and otherwise keep their defaults.
 * BeginPrint and PrintPage share a line array and a cursor, which carry the printing from one page
 * to the next.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Preview of the transformed print document (used by xmlProcess): shows one section as text,
    /// pages with Previous/Next and prints the whole document through the print preview.
    /// </summary>
    internal class XMLView : Form
    {
        private TextBox txtDocument;
        private Button btnPrevious;
        private Button btnNext;
        private Button btnPrint;
        private Button btnClose;
        /// <summary>
        /// When no server is set, LoadResString returns the built-in captions.
        /// </summary>
        private IResourceServer objResourceServer;
        private string strResNameSpace;
        /// <summary>
        /// When nothing is set, HtmlToText gives an empty string, so the preview holds one blank
        /// page.
        /// </summary>
        private string strPrint = string.Empty;
        private string strDocument = string.Empty;
        private string[] arrPrintLines;
        /// <summary>
        /// Index of the next line to print; it survives between PrintPage calls, so each page
        /// continues where the last stopped.
        /// </summary>
        private int intPrintLine;

        /// <summary>
        /// The form never changes its own content; a handler has to supply the next section.
        /// </summary>
        internal event EventHandler PrevButtonClick;
        internal event EventHandler NextButtonClick;

        internal XMLView()
        {
            InitializeComponent();
        }

        #region Accessor
        internal bool NextButton { get { return btnNext.Enabled; } set { btnNext.Enabled = value; } }
        internal bool PreviousButton { get { return btnPrevious.Enabled; } set { btnPrevious.Enabled = value; } }
        internal IResourceServer ResourceServer { set { objResourceServer = value; } }
        internal string ResourceServerNameSpace { set { strResNameSpace = value; } }
        /// <summary>
        /// The whole document (all chosen sections), printed by the Print button.
        /// </summary>
        internal string StringPrint { set { strPrint = value; } }
        /// <summary>
        /// The section shown by showBrowser.
        /// </summary>
        internal string docString { set { strDocument = value; } }
        #endregion

        private void InitializeComponent()
        {
            this.txtDocument = new TextBox();
            this.btnPrevious = new Button();
            this.btnNext = new Button();
            this.btnPrint = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.txtDocument.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDocument.Location = new Point(12, 12);
            this.txtDocument.Multiline = true;
            this.txtDocument.ReadOnly = true;
            this.txtDocument.ScrollBars = ScrollBars.Both;
            this.txtDocument.WordWrap = false;
            this.txtDocument.Size = new Size(576, 380);
            this.txtDocument.TabIndex = 0;
            this.btnPrevious.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnPrevious.Location = new Point(12, 404);
            this.btnPrevious.Size = new Size(92, 29);
            this.btnPrevious.Text = "<<";
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnNext.Location = new Point(110, 404);
            this.btnNext.Size = new Size(92, 29);
            this.btnNext.Text = ">>";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnPrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnPrint.Location = new Point(398, 404);
            this.btnPrint.Size = new Size(92, 29);
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(496, 404);
            this.btnClose.Size = new Size(92, 29);
            this.btnClose.Text = "Close";
            this.ClientSize = new Size(600, 445);
            this.Controls.Add(this.txtDocument);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.ActiveControl = this.btnClose;
            this.MinimizeBox = false;
            this.Name = "XMLView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Print";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shows the section set through docString.
        /// </summary>
        internal void showBrowser()
        {
            // The current caption is passed as the default, so a failed lookup leaves it
            // unchanged.
            this.Text = LoadResString("DTM_PRN_DevRep", this.Text);
            btnPrint.Text = LoadResString("DTM_Print", btnPrint.Text);
            btnClose.Text = LoadResString("DTM_Close", btnClose.Text);
            txtDocument.Text = HtmlToText(strDocument);
        }

        private string LoadResString(string sId, string sDefault)
        {
            if (objResourceServer == null)
            {
                return sDefault;
            }
            // The namespaced file is tried first; an empty result, or one that just echoes the id,
            // falls back to GetString.
            string sResourceText = objResourceServer.GetStringFromFile(sId, strResNameSpace);
            if (string.IsNullOrEmpty(sResourceText) || sResourceText.Equals(sId))
            {
                sResourceText = objResourceServer.GetString(sId);
            }
            return string.IsNullOrEmpty(sResourceText) ? sDefault : sResourceText;
        }

        /// <summary>
        /// Text of an HTML document: head dropped, cells separated by tabs, rows, breaks,
        /// paragraphs and headings end a line, entities decoded.
        /// </summary>
        internal static string HtmlToText(string sHtml)
        {
            if (string.IsNullOrEmpty(sHtml))
            {
                return string.Empty;
            }
            // Singleline lets the lazy match cross line breaks, and the backreference ends the
            // match at the same tag name that opened it.
            string sText = Regex.Replace(sHtml, @"<(head|script|style)\b.*?</\1\s*>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            // All source whitespace, line breaks included, is collapsed first, so the only line
            // breaks in the output are the ones inserted for structural tags.
            sText = Regex.Replace(sText, @"\s+", " ");
            sText = Regex.Replace(sText, @"</t[dh]\s*>", "\t", RegexOptions.IgnoreCase);
            sText = Regex.Replace(sText, @"<br\b[^>]*>|</(p|div|tr|li|table|h\d|caption)\s*>", "\n", RegexOptions.IgnoreCase);
            // Every remaining tag is stripped only after closing tags have become tabs and line
            // breaks.
            sText = Regex.Replace(sText, @"<[^>]*>", string.Empty);
            // Trims each line; for example, a row of two cells holding A and 1 becomes A, a tab,
            // 1, then a tab and a line break, and the trailing tab is removed.
            sText = Regex.Replace(sText, @"(?m)^[ \t]+|[ \t]+$", string.Empty);
            // Entities are decoded only after tags are gone, so an encoded angle bracket survives
            // as text instead of being taken for a tag.
            return WebUtility.HtmlDecode(sText).Trim().Replace("\n", "\r\n");
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (PrevButtonClick != null)
            {
                PrevButtonClick(this, e);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (NextButtonClick != null)
            {
                NextButtonClick(this, e);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Both objects are disposed once the preview dialog closes.
            using (PrintDocument objDocument = new PrintDocument())
            using (PrintPreviewDialog objPreview = new PrintPreviewDialog())
            {
                objDocument.DocumentName = this.Text;
                // The preview renders the document, and printing from the preview runs it again;
                // BeginPrint resets the cursor each time.
                objDocument.BeginPrint += new PrintEventHandler(this.objDocument_BeginPrint);
                objDocument.PrintPage += new PrintPageEventHandler(this.objDocument_PrintPage);
                objPreview.Document = objDocument;
                objPreview.ShowDialog(this);
            }
        }

        private void objDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Splits on the same line ending that HtmlToText produces.
            arrPrintLines = HtmlToText(strPrint).Split(new string[] { "\r\n" }, StringSplitOptions.None);
            intPrintLine = 0;
        }

        private void objDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            float fltY = e.MarginBounds.Top;
            float fltLineHeight = this.Font.GetHeight(e.Graphics);
            StringFormat objFormat = new StringFormat();
            // A single 200-unit tab interval lines the table cells up in columns.
            objFormat.SetTabStops(0, new float[] { 200 });
            while (intPrintLine < arrPrintLines.Length && fltY + fltLineHeight <= e.MarginBounds.Bottom)
            {
                e.Graphics.DrawString(arrPrintLines[intPrintLine], this.Font, Brushes.Black, e.MarginBounds.Left, fltY, objFormat);
                fltY += fltLineHeight;
                intPrintLine++;
            }
            // While lines remain, the print system calls PrintPage again for another page.
            e.HasMorePages = intPrintLine < arrPrintLines.Length;
        }
    }
}
