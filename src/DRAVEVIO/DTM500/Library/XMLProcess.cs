#region "USING..."
using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;
#endregion


namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// <b>XmlProcess</b> This is the class to convert the xml document into html format using XSL.
    /// </summary>
    class xmlProcess
    {
        #region "MEMBER VARIABLES"
        ArrayList arrNodList; //Arraylist object containing the string values of the XML nodesyou wish to print
        /// <summary>
        /// Index into arrList of the section shown in the preview; it starts at 0.
        /// </summary>
        int intIndex;
        
        XmlTextWriter objWriter;
        StringBuilder strBuild;
        XslCompiledTransform objXslTransform;
        XPathDocument objXPathDocument;
        XMLView objXMLView;
        /// <summary>
        /// Set once the preview dialog has been shown, so ShowDialog is never called twice.
        /// </summary>
        bool blnCheck;

        XmlDocument objXmlDoc;
        XmlNamespaceManager objXmlNamespaceManager;

        ArrayList arrList;
        string strXmlFileName = string.Empty;
        string strXslFileName = string.Empty;

        IDlg objDlg;
        IResourceServer objResourceServer = null;
        string strResNameSpace = null;
        IAppletItemManager objAppManager = null;

        int intPrintHandle;

        /// <summary>
        /// Selects the VALUE placeholder text, with 0, 1 or 2 handled.
        /// </summary>
        int intCurrentSource;
        string strDataBase;
        /// <summary>
        /// Source flag passed when registering, reading and unregistering items.
        /// </summary>
        bool blnValue;

        #endregion
        #region "PROPERTIES"
        //Resource server property
        internal IResourceServer ResourceServer
        {
            // Optional. Without it every '$' resource id becomes an empty string.
            set
            {
                this.objResourceServer = value;
            }
        }

        //Resource server name space
        internal string ResourceServerNameSpace
        {
            // If this is still null when the first placeholder is read, ReadObjValue fills it from
            // the DD manager.
            set
            {
                this.strResNameSpace = value;
            }
        }

        //Application manager reference
        internal IAppletItemManager AppMangerInstance
        {
            set
            {
                this.objAppManager = value;
            }
        }
        //Dialog box manager
        internal IDlg SetDTGDlg
        {
            set
            {
                this.objDlg = value;
            }
        }

        #endregion
        #region "CONSTRUCTOR"

        /// <summary>
        /// <b>Constructor</b> This is the constructor to initialise all variables.
        /// </summary>
        /// <param name="xmlFile">Name of XML file.</param>
        /// <param name="xslFile">Name of XSL file.</param>
        /// <param name="nodes">Array list containing the the names of the XML nodes you want to print.</param>
        /// <param name="GUIVisible">Boolean flag which states whether Graphical User Interface is to be displayed(for browser).</param>
        /// <param name="XmlDocument">XML content to be used; when null the XML file is loaded.</param>
        /// <param name="iHandle">The view item's Handle</param>
        /// <param name="iSource">The Source That was Selected</param>
        /// <param name="sDataBase">Database Path</param>
        /// <param name="bValue">DtmSource or DeviceSource</param>
        //Constructor initialising all variables
        public xmlProcess(string xmlFile, string xslFile, ArrayList nodes, bool GUIVisible, string XmlDocument, int iHandle, int iSource, string sDataBase, bool bValue)
        {

            // Failures here are only traced, and the instance keeps whatever was assigned before
            // the failure. A later Transform can then meet a null objXPathDocument or objXmlDoc.
            try
            {
                intPrintHandle = iHandle;
                intCurrentSource = iSource;
                strDataBase = sDataBase;
                blnValue = bValue;

                strXmlFileName = xmlFile;
                strXslFileName = xslFile;
                arrNodList = nodes;
                if (GUIVisible == true)
                {
                    objXMLView = new XMLView();
                    // Previous moves to a higher section index and Next to a lower one.
                    objXMLView.PrevButtonClick += new EventHandler(xView_PrevButtonClick);
                    objXMLView.NextButtonClick += new EventHandler(xView_NextButtonClick);
                }

                // Without supplied content the file is loaded and serialized, so both paths parse
                // the same string form below.
                if (XmlDocument == null)
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.XmlResolver = null;
                    xDoc.Load(strXmlFileName); //Load the XML document.
                    XmlDocument = xDoc.OuterXml;
                }
                //Load the XML document into the XPath document node.
                MemoryStream docStream = new MemoryStream(Encoding.UTF8.GetBytes(XmlDocument));
                TextReader docReader = new StreamReader(docStream);
                XmlReaderSettings docSettings = new XmlReaderSettings();
                // Inline DTDs are parsed, but with no resolver nothing external is fetched.
                docSettings.DtdProcessing = DtdProcessing.Parse;
                docSettings.XmlResolver = null;
                objXPathDocument = new XPathDocument(XmlReader.Create(docReader, docSettings));

                objXmlDoc = new XmlDocument();
                objXmlDoc.XmlResolver = null;
                objXmlDoc.Load(xslFile); //Load the XSL file
                objXmlNamespaceManager = new XmlNamespaceManager(objXmlDoc.NameTable);
                // GetXSLString and CheckForInternalNodes use the "a" prefix to query the
                // stylesheet.
                objXmlNamespaceManager.AddNamespace("a", "http://www.w3.org/1999/XSL/Transform");

            }
            catch (NullReferenceException nullErr)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'xmlProcess-Constructor' and exception is: " + nullErr.Message + " : " + nullErr.StackTrace);
            }
            catch (XmlException xmlErr)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'xmlProcess-Constructor' and exception is: " + xmlErr.Message + " : " + xmlErr.StackTrace);
            }
            catch (ArgumentNullException argsErr)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'xmlProcess-Constructor' andexception is: " + argsErr.Message + " : " + argsErr.StackTrace);
            }
            catch (ArgumentOutOfRangeException argsErr)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'xmlProcess-Constructor' and exception is: " + argsErr.Message + " : " + argsErr.StackTrace);
            }
            catch (FileNotFoundException ioErr)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'xmlProcess-Constructor' and exception is: " + ioErr.Message + " : " + ioErr.StackTrace);
            }
            catch (DirectoryNotFoundException ioErr)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'xmlProcess-Constructor' and exception is: " + ioErr.Message + " : " + ioErr.StackTrace);
            }
            catch (OutOfMemoryException ioErr)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'xmlProcess-Constructor' and exception is: " + ioErr.Message + " : " + ioErr.StackTrace);
            }
            catch (IOException ioErr)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'xmlProcess-Constructor' and exception is: " + ioErr.Message + " : " + ioErr.StackTrace);
            }
        }
        #endregion
        /// <summary>
        /// <b>Transform </b> This is the function to transform the XML to HTML.
        /// </summary>
        /// <returns>
        /// Returns a string value depending upon the style sheet.
        /// </returns>

        #region "PUBLIC FUNCTIONS"
        internal string Transform(bool GUIVisible)//Function to transform the XML to HTML.
        {
            string sHTMLOutput = string.Empty;

            try
            {
                // Both files must exist on disk even when the XML content was passed to the
                // constructor, since this check uses the file names. objDlg must have been set
                // through SetDTGDlg, because both the message and the error paths use it.
                if (File.Exists(strXmlFileName) && File.Exists(strXslFileName))
                {
                    sHTMLOutput = Start(GUIVisible);
                }
                else
                {
                    objDlg.DTGMessageBox("Either XML or XSL file does not Exist.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint","",0);
                }
            }
            catch (NullReferenceException nullErr)
            {
                objDlg.DTGMessageBox("Application Exited with Error: " + nullErr.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint", "", 0);
            }
            catch (FileNotFoundException fnfErr)
            {
                objDlg.DTGMessageBox("Application Exited with Error: " + fnfErr.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint", "", 0);
            }
            catch (DirectoryNotFoundException dnfErr)
            {
                objDlg.DTGMessageBox("Application Exited with Error: " + dnfErr.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint", "", 0);
            }
            catch (IOException ioErr)
            {
                objDlg.DTGMessageBox("Application Exited with Error: " + ioErr.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint", "", 0);
            }

            return sHTMLOutput;
        }//End of public function Transform


        /// <summary>
        /// <b>GetXSLString </b> This is the function to skip the unnessary nodes in XSL.
        /// </summary>
        /// <param name="str">Name of the XML nodes to be printed.</param>
        /// <returns>
        /// Returns string value depending upon the node name.
        /// </returns>
        internal string GetXSLString(string str)//Function to skip the unnessary nodes in XSL
        {
            // Builds a standalone stylesheet for one section, using top-level comments as section
            // labels. The section body is the node after the comment whose trimmed text equals
            // str, ignoring case. The node after the last comment containing "option" seen before
            // that match is included too. Example: for "header", the comments "Options" and
            // "Header" yield the wrapper, the options node, the header node and the templates it
            // applies.
            XmlNode styleNode = objXmlDoc.SelectSingleNode("//a:stylesheet", objXmlNamespaceManager);
            XmlNode childNodes = null;
            XmlNode commentNode = null;
            foreach (XmlNode childNodeItem in styleNode.ChildNodes)
            {
                if (childNodeItem.NodeType.Equals(XmlNodeType.Comment))
                {
                    // Scanning stops at the match, so "option" comments further down are never
                    // used.
                    if (string.Compare(childNodeItem.Value.Trim(), str.Trim(), true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                    {
                        childNodes = childNodeItem.NextSibling;
                        break;
                    }
                    else if (childNodeItem.Value.Trim().ToLower(System.Globalization.CultureInfo.CurrentCulture).Contains("option"))
                    {
                        commentNode = childNodeItem.NextSibling;
                    }
                }
            }
            // A matching comment and an earlier "option" comment must both exist. Otherwise
            // OuterXml is read on null and a NullReferenceException is thrown.
            string sXMLString = "<xsl:stylesheet version = '2.0'\nxmlns:xsl='http://www.w3.org/1999/XSL/Transform'\n>" + "<xsl:output method =\"html\"\n/>" + commentNode.OuterXml + childNodes.OuterXml;

            // Templates applied inside the section are appended before the closing tag is added.
            CheckForInternalNodes(ref sXMLString, childNodes);
            sXMLString += "\n</xsl:stylesheet>";
            return sXMLString;
        }//End of function GetXSLString
        #endregion

        #region "PRIVATE FUNCTIONS"
        /// <summary>
        /// <b>Start </b> This is the private function to load the xml and xsl files.
        /// </summary>
        /// <returns>
        /// Returns string value of the output.
        /// </returns>
        private string Start(bool GUIVisible)//Fucntion to load XML and xsl files.
        {
            try
            {
                arrList = new ArrayList(arrNodList.Count + 1);
                // With zero or one section there is nothing to page through.
                if (GUIVisible == true && arrNodList.Count <= 1)
                {
                    objXMLView.NextButton = false;
                    objXMLView.PreviousButton = false;
                }
                // Each section gets its own compiled transform and buffer. arrList ends up with
                // one finished HTML string per entry of arrNodList, in the same order.
                foreach (string strName in arrNodList)
                {
                    objXslTransform = new XslCompiledTransform();
                    strBuild = new StringBuilder();
                    objWriter = new XmlTextWriter(new StringWriter(strBuild, System.Globalization.CultureInfo.CurrentCulture));
                    //Load the XSL file
                    string xmlReader = GetXSLString(strName);
                    MemoryStream memStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlReader));

                    XmlReader reader = new XmlTextReader(memStream);
                    // Section stylesheets may use document() and embedded script blocks.
                    XsltSettings settings = new XsltSettings(/*enableDocumentFunction*/true, /*enableScript*/true);
                    objXslTransform.Load(reader, settings, null);

                    XmlWriterSettings writerSettings = objXslTransform.OutputSettings.Clone();
                    writerSettings.CheckCharacters = false;

                    objXslTransform.Transform(objXPathDocument, null, objWriter);

                    objWriter.Close(); //Close the XMLTextWriter after transformation is complete.
                    // outputString reads strBuild, so objWriter has to be closed first to flush
                    // the buffered output.
                    arrList.Add(outputString());
                }

                
                int i = 0;
                System.Collections.IEnumerator myEnumerator = arrList.GetEnumerator();
                int count = arrList.Count - 1;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                while (myEnumerator.MoveNext())
                {

                    string temp = string.Empty;
                    temp = myEnumerator.Current.ToString();

                    // Example with three sections whose bodies are A, B and C, each
                    // "<html><head>H</head><body>X</body></html>". The first keeps
                    // "<html><head>H</head><body>A", the middle adds "B" and the last adds
                    // "C</body></html>". The result is one document with a single head and body.
                    if (i == 0)
                    {
                        // Replace removes every exact "</body></html>", so the two tags must be
                        // adjacent with no whitespace between them to match.
                        temp = temp.Replace("</body></html>", "");
                    }
                    else
                    {
                        // Later sections lose everything up to and including the first "body" plus
                        // one character. For a bare "<body>" tag that leaves the text right after
                        // it. Any earlier "body", such as a style rule in the head, moves the cut
                        // there instead.
                        int bodyIndens = temp.IndexOf("body");
                        temp = temp.Substring(bodyIndens + 5);
                        if (i != count)
                        {
                            temp = temp.Replace("</body></html>", "");
                        }
                    }
                    sb.Append(temp);

                    i++;
                }

                if (GUIVisible == true)
                {
                    objXMLView.ResourceServer = objResourceServer;
                    objXMLView.ResourceServerNameSpace = strResNameSpace;
                    string orignialDoc = AddString(false, sb.ToString());
                    string HeadDoc = AddString(true, null);
                    // The preview keeps the merged document for printing and shows one section at
                    // a time, the one at intIndex.
                    objXMLView.StringPrint = orignialDoc;
                    objXMLView.docString = HeadDoc;
                    // Next moves intIndex towards 0, so it starts disabled on the first section.
                    objXMLView.NextButton = false;
                    if (arrList.Count == 1)
                    {
                        objXMLView.PreviousButton = false;
                    }
                    objXMLView.showBrowser();
                    // ShowDialog is modal and called at most once per instance. Start returns only
                    // after the preview closes; later calls only refresh the browser.
                    if (blnCheck == false)
                    {
                        blnCheck = true;
                        objXMLView.ShowDialog();
                    }
                }

                //do not change this code
                string sOutput = sb.ToString();
                return sOutput;

            }

            catch (NullReferenceException nullErr)
            {
                objDlg.DTGErrorMsg("DTGPrint-XMlProcess", SeverityLevel.Warning, "Error Ocured in Start " + nullErr.Message + nullErr.StackTrace);
            }
            catch (ArgumentNullException nullErr)
            {
                objDlg.DTGErrorMsg("DTGPrint-XMlProcess", SeverityLevel.Warning, "Error Ocured in Start " + nullErr.Message + nullErr.StackTrace);
            }
            catch (ArgumentOutOfRangeException argsErr)
            {
                objDlg.DTGErrorMsg("DTGPrint-XMlProcess", SeverityLevel.Warning, "Error Ocured in Start "+ argsErr.Message + argsErr.StackTrace);
            }
            catch (FileNotFoundException fnfErr)
            {
                objDlg.DTGErrorMsg("DTGPrint-XMlProcess", SeverityLevel.Warning, "Error Ocured in Start " + fnfErr.Message + fnfErr.StackTrace);
            }
            catch (DirectoryNotFoundException dnfErr)
            {
                objDlg.DTGErrorMsg("DTGPrint-XMlProcess", SeverityLevel.Warning, "Error Ocured in Start " + dnfErr.Message + dnfErr.StackTrace);
            }
            catch (OutOfMemoryException oomErr)
            {
                objDlg.DTGErrorMsg("DTGPrint-XMlProcess", SeverityLevel.Warning, "Error Ocured in Start " + oomErr.Message + oomErr.StackTrace);
            }
            catch (IOException ioErr)
            {
                objDlg.DTGErrorMsg("DTGPrint-XMlProcess", SeverityLevel.Warning, "Error Ocured in Start " + ioErr.Message + ioErr.StackTrace);
            }
            // Any handled failure yields an empty string once it has been reported through objDlg.
            return string.Empty;

        }//End of private function Start
        #endregion
        #region "String Replace"
        // <Resourcestr>
        /// <summary>
        /// <b>SearchAndReplace </b> This is the function to replace the property names in XML nodes with their respective string values.
        /// </summary>
        /// <param name="cDataSepr">XML nodes separator.</param>
        /// <param name="strRawData">Raw data string of XML nodes,which are to be replaced.</param>
        /// <returns>
        /// Returns the replaced string values of the nodes.
        /// </returns>

        private string SearchAndReplace(char cDataSepr, string strRawData)  //Function to replace the property names in XML nodes with their respective string values.
        {
            try
            {
                string strData = string.Empty;
                int intOldId = -5;
                string strValue = string.Empty;

                // Bugfix: Before: PrintDocument error when document contains string with '&&' characters.
                // Fix : Changed ST code to work properly.
                strRawData = strRawData.Replace("&amp;amp;&amp;amp;", "&&");
                // Pairs of '$' mark resource ids, so after splitting the odd indexes hold ids and
                // the even indexes hold literal text. Example: "A$ID1$B$ID2$C" gives five parts
                // and len 2, with ids at 1 and 3. The result is "A" + text(ID1) + "B" + text(ID2)
                // + "C", and the '$' signs are dropped. With an odd number of '$' the trailing
                // text segment is also looked up as an id.
                string[] arrSplit = strRawData.Split(cDataSepr);
                
                
                int len = arrSplit.Length / 2;

               

                //Finding the values for the properties using resource server and replacing it in the XML node.
                for (int i = 0; i < len; i++)
                {
                    string str = string.Empty;
                    str = (arrSplit[i * 2 + 1].Replace(cDataSepr, ' '));
                    strValue = LoadResString(str); //Function to find the string values of the property names.

                    int intIndex = 0;
                    intIndex = (i * 2) + 3;

                    if (intOldId != -5)
                    {
                        if (intIndex < len)
                        {
                            if (arrSplit[i * 2 + 1] == arrSplit[i * 2 + 3])
                            {
                                arrSplit[i * 2 + 1] = (intOldId.ToString(System.Globalization.CultureInfo.CurrentCulture));
                                arrSplit[i * 2 + 3] = strValue;
                                i++;
                                intOldId = -5;
                            }
                            else
                            {
                                arrSplit[i * 2 + 1] = strValue;
                            }
                        }
                        else
                        {
                            arrSplit[i * 2 + 1] = strValue;
                        }
                    }
                    else
                    {
                        arrSplit[i * 2 + 1] = strValue;
                    }
                }//End of for loop

                StringBuilder sbTempData = new StringBuilder(strData);

                foreach (string str in arrSplit)
                {
                    sbTempData.Append(str);
                }
                strData = sbTempData.ToString();
                return strData;
            }
            catch (NullReferenceException nullError)
            {
                System.Diagnostics.Trace.WriteLine("Print" + nullError.Message + nullError.StackTrace);
                // Returns null on failure, which outputString passes on unchanged.
                return null;
            }
        }//end of SearchAndReplace

        /// <summary>
        /// <b>LoadResString </b> This is the function to assign string values of the nodes in XML.
        /// </summary>
        /// <param name="sId">Resource id of XML nodes.</param>
        /// <returns>
        /// Returns the string values of the node.
        /// </returns>
        //Function to assign string values of the nodes.
        private string LoadResString(string sId)
        {
            if (objResourceServer == null)//Resource server
            {
                return string.Empty;
            }
            string strResValue = sId;

            // A file lookup that returns the id unchanged counts as not found and falls back to
            // GetString.
            strResValue = objResourceServer.GetStringFromFile(sId, strResNameSpace).ToString();
            if (strResValue.Equals(sId))
            {
                strResValue = objResourceServer.GetString(sId);
            }
            return strResValue;
        }//End of LoadResString

        // </Resourcestr>
        #endregion
        //StringHandling
        /// <summary>
        /// <b>sar </b> This is the function for string manipulation.
        /// </summary>
        /// <param name="Objname">The input string that is to be edited.</param>
        /// <param name="HTML_CHAR_AMP">Input value for the '&amp' replacement.</param>
        /// <param name="CHAR_AMP">The value for the '&' to be replaced with.</param>
        private static void sar(ref string Objname, string HTML_CHAR_AMP, string CHAR_AMP)
        {
            Objname = Objname.Replace(HTML_CHAR_AMP, CHAR_AMP);
        }

        /// <summary>
        /// <b>AddString </b> This is to add a string value to another string value.
        /// </summary>
        /// <param name="Default">This flag will determine the type of browsing the user wants to do. 
        /// 1 – normal browsing with the original xml-content, 0 – normal browsing with the transformed xml-content</param>
        /// <param name="OriginalString">This is the css only used when user wants to have his own css right now not used.</param>
        /// <returns>
        /// Returns the concatenated string values.
        /// </returns>
        private string AddString(bool Default, string OriginalString)//To add a string value to another string value.
        {
            string printTemplate = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\" \"http://www.w3.org/TR/html4/strict.dtd\">";
            // True renders the section at intIndex; false renders the supplied merged document.
            if (Default)
            {
                printTemplate += arrList[intIndex].ToString();
            }
            else
            {
                printTemplate += OriginalString;
            }
            // Every exact lowercase "<head>" gets a us-ascii charset meta tag. A head tag with
            // attributes is left as it is.
            printTemplate = printTemplate.Replace("<head>", "<head><meta http-equiv=\"Content-Type\" CONTENT=\"text/html; charset=us-ascii\">");
            return printTemplate;
        }

        /// <summary>
        /// <b> CheckForInternalNodes</b> This is the function for checking internal XML nodes.
        /// </summary>
        /// <param name="reader">XmlNode reference.</param>
        /// <param name="absNode">XML node to be checked.</param>
        // CheckForInternalNodes
        private void CheckForInternalNodes(ref string reader, XmlNode absNode)
        {
            // Walks the section depth-first. For each apply-templates it appends the template
            // whose match equals the first attribute with spaces and slashes trimmed, so
            // select="/Device" pulls in match="Device". Only the section itself is searched, not
            // the appended templates. A repeated pattern appends the same template again.
            foreach (XmlNode childNodeItem in absNode.ChildNodes)
            {
                if (childNodeItem.ChildNodes.Count > 0)
                {
                    CheckForInternalNodes(ref reader, childNodeItem);
                }
                if (childNodeItem.LocalName == "apply-templates")
                {

                    // The first attribute must be the select expression, and a template with
                    // exactly that match must exist. Otherwise childNode is null and OuterXml
                    // throws.
                    XmlNode childNode = objXmlDoc.SelectSingleNode("//a:template[@match ='" + childNodeItem.Attributes[0].Value.Trim(new char[] { ' ', '/' }) + "']", objXmlNamespaceManager);
                    reader += childNode.OuterXml;


                }

            }
        }


        /// <summary>
        /// <b>xView_NextButtonClick</b> This is the function for handling the click event of Next button in printed documents.
        /// </summary>
        private void xView_NextButtonClick(object sender, EventArgs e)
        {
            // Steps intIndex down. At 0, Next is disabled and Previous is re-enabled.
            if (intIndex - 1 >= 0)
            {
                intIndex--;
                objXMLView.docString = AddString(true, null);
                objXMLView.showBrowser();
                if (blnCheck == false)
                {
                    blnCheck = true;
                    objXMLView.ShowDialog();
                }
                if (intIndex - 1 < 0)
                {
                    objXMLView.NextButton = false;
                    objXMLView.PreviousButton = true;
                }
                else
                {
                    if(!objXMLView.PreviousButton)
                    objXMLView.PreviousButton = true;
                }
            }
        }

        /// <summary>
        /// <b>xView_PrevButtonClick</b> This is the function for handling the click event of Previous button in printed documents.
        /// </summary>
        private void xView_PrevButtonClick(object sender, EventArgs e)
        {
            // Steps intIndex up. At the last section, Previous is disabled and Next is re-enabled.
            if (intIndex + 1 < arrNodList.Count)
            {
                intIndex++;

                objXMLView.docString = AddString(true, null);
                objXMLView.showBrowser();
                if (blnCheck == false)
                {
                    blnCheck = true;
                    objXMLView.ShowDialog();
                }
                if (intIndex + 1 == arrNodList.Count)
                {
                    objXMLView.PreviousButton = false;
                    objXMLView.NextButton = true;
                }
                else
                {
                    if (!objXMLView.NextButton)
                    objXMLView.NextButton = true;
                }
            }
        }

        private string outputString()
        {
            
            string output = SearchAndReplaceSVDObject ('\0', strBuild.ToString());
            // This pass must run after the '#' pass, because enum values come back wrapped in '$'
            // and are localized here. Swapping the two would leave them as raw resource ids. A
            // null from the first pass makes this one return null too.
            output = SearchAndReplace('$', output);
            return output;
        }



        private string SearchAndReplaceSVDObject(char cDataSepr, string s)  //Function to search and replace the properties from the SVD objects
        {
            try
            {
                string strData = string.Empty;
                int intOldId = -5;
                string strValue = string.Empty;
                string strRawData = string.Empty;
                strRawData=s;

                // Bugfix: Before: PrintDocument error when document contains string with '&&' characters.
                // Fix : Changed ST code to work properly.
                strRawData = strRawData.Replace("&amp;&amp;", "&&");
                string[] arrSplit;
                if (cDataSepr == '\0')
                {
                    // A '\0' separator selects the default '#'. Example: "Tag: #DEFAULTTAG# on
                    // #DATE#" splits into five parts, of which "DEFAULTTAG" and "DATE" sit at
                    // indexes 1 and 3, and len is 2. The result is "Tag: " + tag + " on " + date.
                    arrSplit = strRawData.Split(PrintConstants.DATA_SEPERATOR);
                }
                else
                {
                    arrSplit = strRawData.Split(cDataSepr);  
                }
                int len =arrSplit.Length / 2;

                
                //Finding the values for the properties using resource server and replacing it in the XML node.
                for (int i = 0; i < len; i++)
                {
                    string str = string.Empty;
                    int sInd = (i * 2) + 1;
                    if (cDataSepr == '\0')
                        {
                            str = (arrSplit[sInd].Replace(PrintConstants.DATA_SEPERATOR, ' '));
                        }
                        else
                        {
                            str = (arrSplit[sInd].Replace(cDataSepr, ' '));
                        }
                    strValue = ReadObjValue(str, true, ref intOldId);//End of reading 

                    // A null from ReadObjValue appends nothing below, so that placeholder simply
                    // disappears from the output.
                    arrSplit[sInd] = strValue;

                }//End of for loop

                StringBuilder sbTempData = new StringBuilder(strData);

                foreach (string str in arrSplit)
                {
                    sbTempData.Append(str);
                }
                strData = sbTempData.ToString();
                return strData;
            }
            catch (NullReferenceException nullError)
            {
                System.Diagnostics.Trace.WriteLine("Print" + nullError.Message + nullError.StackTrace);
                return null;
            }
            catch (ArgumentOutOfRangeException argError)
            {
                System.Diagnostics.Trace.WriteLine("Print" + argError.Message + argError.StackTrace);
                return null;
            }
        }//End of function SearchReplaceSVDObject

        /// <summary>
        /// <b>ReadObjValue</b> This is the function for reading the data value from SVD file.
        /// </summary>
        /// <param name="Objname">SVD file path.</param>
        /// <param name="blnMitTrenn">A boolean flag indicating whether '#' should be cropped.</param>
        /// <returns>
        /// Returns the string values from the SVD file.
        /// </returns>
        private string ReadObjValue(string Objname, bool blnMitTrenn, ref int Index)  //Function for reading the data value from SVD file.
        {
            try
            {
                string DataValue = string.Empty;
                int ManagHandle = 0;
                GeneralCodes retVal = GeneralCodes.E_FAIL;

                DataTypeId eType =DataTypeId.DataTypeId_None;
                int iNumberOfItems = 0;
                string dummy = string.Empty;
                FormatId eFormat = FormatId.FormatId_None;
                string sItemStr = string.Empty;

                GeneralCodes retVal1 = GeneralCodes.E_FAIL;
                string sChannelName = string.Empty;
                string sWrhandle = string.Empty;
                
                // sChannelName keeps the name as it was before trimming; every fallback below
                // prints this text.
                sChannelName = Objname;

                if (blnMitTrenn == true)
                {
                    Objname = Objname.Trim();
                }

                // objAppManager must be set through AppMangerInstance first. Otherwise the
                // NullReferenceException is caught and null is returned.
                IDDManager ddManagement = objAppManager.DDManagInst;
                // The namespace is read once and cached. This must happen before the VALUE case
                // calls LoadResString, which uses it.
                if(strResNameSpace==null)
                retVal = ddManagement.GetGeneralString("ResourceNameSpace",out strResNameSpace);


                // Matching is exact and case-sensitive on the trimmed name.
                switch (Objname)
                {
                    case PrintConstants.DATE:
                        DataValue = System.DateTime.Now.ToShortDateString();
                        break;

                    case PrintConstants.TIME:
                        DataValue = System.DateTime.Now.ToShortTimeString();
                        break;

                     
                    case PrintConstants.VALUE:
                        
                        // Source 0 gives default data and 2 gives device data. Source 1 gives
                        // database data followed by two spaces and the database path. Any other
                        // value leaves the text empty.
                        switch(intCurrentSource)
                        {
                            case 0:
                                DataValue = LoadResString(PrintConstants.DB_DEF);
                                break;
                            case 1:
                                DataValue = LoadResString(PrintConstants.DB_VAL) + "  " + strDataBase; //double blank between string and database path
                                break;
                            case 2:
                                DataValue = LoadResString(PrintConstants.DB_DEV);
                                break;
                        }

                        break;

                    case PrintConstants.USER:
                        // GetRegisteredOwner and GetRegisteredOrganization always return an empty
                        // string, so USER and ORGANISATION print nothing.
                        DataValue = GetRegisteredOwner();
                        break;

                    case PrintConstants.ORGANISATION:
                        DataValue = GetRegisteredOrganization();
                        break;

                    case PrintConstants.DEFAULTTAG:
                        retVal1 =ddManagement.GetGeneralString(PrintConstants.DEFAULTTAG, out DataValue);

                        // Any non-zero code means the string was not read, and the placeholder
                        // name is printed instead; the cases below follow the same rule.
                        if (retVal1 != 0)
                        {
                            DataValue = sChannelName;
                        }

                        break;

                    case PrintConstants.DEVICETYPETEXT:
                        // The DEVICETYPETEXT placeholder is read under the DEVTYPETEXT key.
                        retVal1 =ddManagement.GetGeneralString(PrintConstants.DEVTYPETEXT,out DataValue);

                        if (retVal1 != 0)
                        {
                            DataValue = sChannelName;
                        }

                        break;

                    case PrintConstants.DEVICEID:
                        retVal1 =ddManagement.GetGeneralString(PrintConstants.DEVICEID, out DataValue);

                        if (retVal1 != 0)
                        {
                            DataValue = sChannelName;
                        }

                        break;

                    case PrintConstants.DEVDESCLONG:
                        retVal1 = ddManagement.GetGeneralString(PrintConstants.DEVDESCLONG, out DataValue);

                        if (retVal1 != 0)
                        {
                            DataValue = sChannelName;
                        }

                        break;

                    case PrintConstants.VENDORID:
                        retVal1 =ddManagement.GetGeneralString(PrintConstants.VENDORID,out DataValue);
                        if (retVal1 != 0)
                        {
                            DataValue = sChannelName;
                        }

                        break;

                    case PrintConstants.VENDOR:
                        retVal1 = ddManagement.GetGeneralString(PrintConstants.VENDOR,out DataValue);

                        if (retVal1 != 0)
                        {
                            DataValue = sChannelName;
                        }

                        break;

                    default:

                        // Object names come from HTML output where '&' was written as "&amp;", so
                        // they are unescaped before being used as an item name.
                        PrintHelper.ReplaceSubstring(ref Objname, PrintConstants.HTML_CHAR_AMP, PrintConstants.CHAR_AMP);
                        
                        retVal = objAppManager.fncRegisterViewAtAppletItem(Objname, blnValue, intPrintHandle, ref ManagHandle, 0, 0);
                        bool blnFlag=false;
                        // If registering with the requested source fails, registration is retried
                        // with false. blnFlag records this so that the read and the unregister
                        // below use the same flag as the registration that succeeded.
                        if (retVal != 0)
                        {
                            blnFlag = true;
                            retVal = objAppManager.fncRegisterViewAtAppletItem(Objname, false, intPrintHandle, ref ManagHandle, 0, 0);
                        }
                        if (retVal == GeneralCodes.S_OK)//End of if
                        {
                            if (blnFlag == true)
                            {
                                retVal = objAppManager.fncGetAsString(ManagHandle, ref DataValue, false);
                            }
                            else
                            {
                                retVal = objAppManager.fncGetAsString(ManagHandle, ref DataValue, blnValue);
                            }
                            
                            
                            if (DataValue == null)
                            {
                                return string.Empty;
                            }

                            int i;
                            // Values can carry a '\0' terminator, and only the text before it is
                            // kept.
                            i = DataValue.IndexOf('\0');

                            if (i > 0)
                            {
                                DataValue = DataValue.Substring(0, i);
                            }
                            if (retVal == GeneralCodes.S_OK)
                            {
                                retVal = ddManagement.GetObjectDataTypeInfo(Objname, out dummy, out eType, out iNumberOfItems, out eFormat, out sItemStr);
                            }
                            if (eFormat == FormatId.FormatID_Enum)
                            {
                               
                                // For enum objects DataValue must be a decimal integer. Otherwise
                                // int.Parse throws FormatException, which the catch blocks in this
                                // class do not handle.
                                Index = int.Parse(DataValue, System.Globalization.CultureInfo.CurrentCulture);

                                // The enum text is wrapped in '$' so the later SearchAndReplace
                                // pass resolves it as a resource id.
                                DataValue = PrintConstants.RES_DELIMIT + PrintHelper.sEnumValue(Index, sItemStr, objAppManager) + ((PrintConstants.RES_DELIMIT));//It is for Enum
                            }
                            if (blnFlag == true)
                            {
                                retVal = (GeneralCodes)(objAppManager.fncUnRegisterViewAtAppletItem(intPrintHandle, ManagHandle, false));
                            }
                            else
                            {
                                retVal = (GeneralCodes)(objAppManager.fncUnRegisterViewAtAppletItem(intPrintHandle, ManagHandle, blnValue));
                            }

                        }//End of if
                        else
                        {
                            // When registration fails, the untrimmed placeholder name is printed
                            // instead.
                            DataValue = sChannelName;
                        }
                        
                        break;
                }

                //to validate whether Float values happen to be string values.
                DataValue = PrintHelper.GetCorrectValue(DataValue);

                return DataValue;
            }
            catch (NullReferenceException nullError)
            {
                System.Diagnostics.Trace.WriteLine("Print " + nullError.Message + nullError.StackTrace);
                return null;
            }
        }//End of ReadObjValue

        //<Registry>
        private static string GetRegisteredOrganization()
        {
            return string.Empty;
        }

        private static string GetRegisteredOwner()
        {
            return string.Empty;
        }

        //Function to release the output buffer
        public bool clean()
        {
            // Start creates strBuild afresh for each section, so a later Transform still works.
            // The result is always true.
            strBuild = null;
            return true;
        }//End of function clean

    }

}
//End of class XMLProcess
