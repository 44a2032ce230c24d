/*
 * A Windows Forms dialog that reads a comma-separated list of page identifiers from an XSL file
 * and shows them as checkable child nodes under a single root. It hands the identifiers the user
 * checks to xmlProcess, which cleans and then transforms the data for printing. Callers construct
 * it with the XML and XSL paths, set the resource server, namespace, dialog and applet manager
 * through the write-only setters, then call InternalValidateXslFile before showing it.
 * GetXSLforNode and TranformXml run the same xmlProcess pipeline for one named node without using
 * the tree. SetViewRef links a DTGPrint owner that is unregistered when the form closes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace DRAVEVIO.DTM500.Library
{
    internal class SelectPages : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button btnPrint;
        /// <summary>
        /// Page identifiers parsed from the XSL Option section; stays null until
        /// InternalValidateXslFile finds both markers.
        /// </summary>
        private string[] objStr;
        private DTGPrint objParent;
        private IDlg objDlg;
        private IResourceServer objResourceServer;
        /// <summary>
        /// Rebuilt from scratch by every print, GetXSLforNode and TranformXml call, so selections
        /// never carry over between calls.
        /// </summary>
        private ArrayList arrList = null;
        private string strResNameSpace;
        private IAppletItemManager objAppManager;
        private string strXmlDocument;
        /// <summary>
        /// These four values are not used by this form itself; each is passed unchanged to every
        /// xmlProcess it creates.
        /// </summary>
        private int intHandle;
        private int intCurrentSource;
        private string strDataBase;
        private bool blnValue;
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region WindowsFormDesigner generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPages));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.btnPrint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(12, 12);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(433, 222);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(182, 249);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(92, 29);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // SelectPages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 304);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.treeView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectPages";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select Pages";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SelectPages_FormClosed);
            this.ResumeLayout(false);

        }
        #endregion
        #region Accessor

        internal IResourceServer ResourceServer { set { objResourceServer = value; } }
        internal string ResourceServerNameSpace { set { strResNameSpace = value; } }
        internal string SXmlDocument { set { strXmlDocument = value; } }
        #endregion
        #region Objects
        private string strXmlFileName = string.Empty;
        private string strXslFileName = string.Empty;
        #endregion
        /// <summary>
        /// When GUIVisible is false, InitializeComponent is skipped and treeView1 and btnPrint stay
        /// null, so only the headless methods can work. InternalValidateXslFile must then be called
        /// with false as well.
        /// </summary>
        internal SelectPages(String xmlFile, String xslFile, bool GUIVisible, int iHandle, int iSource, string sDataBase, bool bValue)
        {
            intHandle = iHandle;
            intCurrentSource = iSource;
            strDataBase = sDataBase;
            blnValue = bValue;
            if (GUIVisible)
            {
                InitializeComponent();
            }
            strXmlFileName = xmlFile;
            strXslFileName = xslFile;
        }

        internal IAppletItemManager AppManager { set { objAppManager = value; } }
        internal IDlg SetDTGDlg { set { objDlg = value; } }

        #region Method

        /// <summary>
        /// Returns false only for the caught exception types, after reporting through objDlg, so
        /// objDlg must already be set. When either marker is missing, objStr is left unchanged and
        /// the result is still true.
        /// </summary>
        internal bool InternalValidateXslFile(bool GUIVisible)
        {
            try
            {
                StreamReader sr = new StreamReader(strXslFileName);
                String Text = sr.ReadToEnd();
                sr.Close();
                // IndexOf("Option>") matches the end of an opening tag such as "<Option>". The 7
                // skipped below is the length of "Option>".
                int Start = Text.IndexOf("Option>");
                int End = Text.IndexOf("</Option");
                if (Start > 0 && End > 0)
                {
                    // Example: "<Option>A, B</Option>" trims to "A, B" and splits into "A" and "
                    // B". Elements are not trimmed one by one, so a space after a comma stays part
                    // of the identifier. If the closing marker comes before the opening one, the
                    // negative length throws ArgumentOutOfRangeException, which is handled below.
                    Text = Text.Substring(Start + 7, End - Start - 7).Trim();
                    objStr = Text.Split(',');
                    if (GUIVisible)
                    {
                        PopulateTree();
                        btnPrint.Text = LoadResString("DTGTrend_Print");
                    }
                }
                return true;
            }
            catch (NullReferenceException e)
            {
                objDlg.DTGMessageBox("Error Ocured in Validating " + e.Message , MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint", string.Empty, 0);
                return false;
            }

            catch (ArgumentNullException e)
            {
                objDlg.DTGMessageBox("Error Ocured in Validating " + e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint", string.Empty, 0);
                return false;
            }
            catch (ArgumentOutOfRangeException e)
            {
                objDlg.DTGMessageBox("Error Ocured in Validating " + e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint", string.Empty, 0);
                return false;
            }
            catch (FileNotFoundException e)
            {
                objDlg.DTGMessageBox("Error Ocured in Validating " + e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint", string.Empty, 0);
                return false;
            }
            catch (DirectoryNotFoundException e)
            {
                objDlg.DTGMessageBox("Error Ocured in Validating " + e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint", string.Empty, 0);
                return false;
            }
            catch (OutOfMemoryException e)
            {
                objDlg.DTGMessageBox("Error Ocured in Validating " + e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint", string.Empty, 0);
                return false;
            }
            catch (IOException e)
            {
                objDlg.DTGMessageBox("Error Ocured in Validating " + e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint", string.Empty, 0);
                return false;
            }
        }
        /// <summary>
        /// Gives an empty string when no resource server is set. Otherwise it looks in the
        /// configured namespace first and, if the text comes back equal to the id (treated as not
        /// found there), falls back to the server's general GetString lookup.
        /// </summary>
        private string LoadResString(string sId)
        {
            if (objResourceServer == null)
            {
                return string.Empty;
            }
            else
            {
                string sResourceText = sId;
                sResourceText = objResourceServer.GetStringFromFile(sId, strResNameSpace).ToString();
                if (sResourceText.Equals(sId))
                {
                    sResourceText = objResourceServer.GetString(sId);
                }

                return sResourceText;
            }
        }

        /// <summary>
        /// The root caption calls objResourceServer directly rather than LoadResString, so a
        /// missing resource server throws here instead of yielding empty text. Each child keeps the
        /// raw identifier in Tag and shows only the localized text.
        /// </summary>
        private bool PopulateTree()
        {
            try
            {
                TreeNode newNode = new TreeNode(objResourceServer.GetString("DTM_PRN_DevRep"));
                foreach (String str in objStr)
                {
                    TreeNode SubNode = new TreeNode(LoadResString(str));
                    SubNode.Tag = str;
                    newNode.Nodes.Add(SubNode);
                }
                treeView1.Nodes.Add(newNode);
                treeView1.ExpandAll();
                treeView1.CheckBoxes = true;
                return true;
            }
            catch (Exception e) { if (e.InnerException != null) throw e.InnerException; throw; }
        }

        /// <summary>
        /// Only the children of the first root are read, and the root's own check state is ignored.
        /// An empty tree uses an empty enumerator, so nothing is collected and the warning branch
        /// runs.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                arrList = new ArrayList();
                IEnumerator ienum = treeView1.Nodes.Count > 0 ? treeView1.Nodes[0].Nodes.GetEnumerator() : new ArrayList().GetEnumerator();
                while (ienum.MoveNext())
                {
                    if (((TreeNode)ienum.Current).Checked && ((TreeNode)ienum.Current).Tag != null) 
                    {
                        arrList.Add(((TreeNode)ienum.Current).Tag);
                    }
                }
                objDlg.DTGErrorMsg("DTGPrint", (SeverityLevel.Informational), "Starting to Process");
                xmlProcess xmlProc = new xmlProcess(strXmlFileName, strXslFileName, arrList, true,
                    strXmlDocument,intHandle, intCurrentSource,strDataBase,blnValue);
                xmlProc.AppMangerInstance = objAppManager;
                xmlProc.SetDTGDlg = objDlg;
                if (arrList.Count > 0)
                {
                    //If clean fails, no use going for transform.
                    if (xmlProc.clean())
                    {
                        xmlProc.ResourceServer = objResourceServer;
                        xmlProc.ResourceServerNameSpace = strResNameSpace;
                        xmlProc.Transform(true);
                    }
                    this.Close();
                }
                else
                {
                    objDlg.DTGMessageBox("Select One or more nodes to continue!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "DTGPrint", string.Empty, 0);
                }
            }
            catch (NullReferenceException ex)
            {
                // Only NullReferenceException is caught; it is traced and the dialog stays open.
                Trace.WriteLine("DTM500: Print-Component Method is " + " 'btnPrint_Click' " + "and exception is: " + ex.Message + " : " + ex.StackTrace);
            }

        }

        /// <summary>
        /// Each Checked assignment made inside CheckParent raises AfterCheck again for that node,
        /// so the rules below cascade through the tree.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            CheckParent(e.Node);
        }

        /// <summary>
        /// Example with root R and children A and B: checking B checks R, and R's own event then
        /// sees B checked and leaves A alone. Checking R while no child is checked checks both A
        /// and B. Unchecking the last checked child unchecks R.
        /// </summary>
        private static void CheckParent(TreeNode tNode)
        {
            if (tNode.Checked == true)
            {
                if (tNode.Parent != null)
                {
                    if (!tNode.Parent.Checked) 
                        tNode.Parent.Checked = true;
                }

                //To check child nodes: If any of the child 
                //node is Checked do not check other child nodes else check all the child nodes
                bool bFlag = false;
                TreeNodeCollection tnColl = tNode.Nodes;
                foreach (TreeNode subNode in tnColl)
                {
                    if (subNode.Checked)
                    {
                        bFlag = true;
                        break;
                    }
                }

                if (!bFlag)
                {
                    foreach (TreeNode subNode in tnColl)
                    {
                        subNode.Checked = true;
                    }
                }
            }
            else
            {
                if (tNode.Parent != null)
                {
                    if (tNode.Parent.Checked)
                    {
                        bool bFlag = false;
                        TreeNodeCollection tnColl = tNode.Parent.Nodes;
                        foreach (TreeNode subNode in tnColl)
                        {
                            if (subNode.Checked)
                            {
                                bFlag = true;
                                break;
                            }
                        }

                        if (!bFlag)
                        {
                            tNode.Parent.Checked = false;
                        }
                    }
                }

                // Unchecking a node clears every child under it. For a child whose parent is now
                // unchecked, the parent branch above does nothing.
                TreeNodeCollection tnDUColl = tNode.Nodes;
                foreach (TreeNode subNode in tnDUColl)
                {
                    subNode.Checked = false;
                }
            }
        }

        //Exposed function to get XSL string for specific node (For Multiple Report)
        internal string GetXSLforNode(string Node)
        {
            // Returns an empty string when no matching node is found or when an XmlException or
            // NullReferenceException is caught, and the caught exception is only traced.
            arrList = new ArrayList();
            string strContent = string.Empty;
            try
            {
                arrList.Add(Node);//Add the Condition only for the selected Node
                xmlProcess xmlProc = new xmlProcess(strXmlFileName, strXslFileName, 
                    arrList, false, strXmlDocument, intHandle, intCurrentSource,strDataBase,blnValue);
                xmlProc.AppMangerInstance = objAppManager;
                xmlProc.SetDTGDlg = objDlg;
                XmlDocument objDoc = new XmlDocument();
                objDoc.Load(strXmlFileName);
                XmlNode objNode = null;
                // Searches only the children of the document's third top-level node. Names are
                // compared without regard to case, and the last match wins.
                XmlNodeList objNodeList = objDoc.ChildNodes[2].ChildNodes;
                foreach (XmlNode cNode in objNodeList)
                {
                    if (string.Compare(cNode.Name, Node, true, CultureInfo.CurrentCulture) == 0)
                    {
                        objNode = cNode;
                    }
                }
                if (objNode != null)
                {
                    // The matching element's name attribute, not the element name, is what is
                    // passed to GetXSLString. A missing attribute throws NullReferenceException,
                    // which is caught below.
                    string parentName = objNode.Attributes["name"].Value.ToString(CultureInfo.CurrentCulture);
                    if (arrList.Count > 0)
                    {
                        strContent = xmlProc.GetXSLString(parentName);
                    }
                }
                else
                {
                    Trace.WriteLine("DTM500: Print-Component Method is " + " 'DTGSelctPages-GetXSLforNode' " + "and objNode is null");
                }
            }
            catch (XmlException ex)
            {
                Trace.WriteLine("DTM500: Print-Component Method is " + " 'GetXSLforNode' " + "and exception is: " + ex.Message + " : " + ex.StackTrace);
            }
            catch (NullReferenceException ex)
            {
                Trace.WriteLine("DTM500: Print-Component Method is " + " 'GetXSLforNode' " + "and exception is: " + ex.Message + " : " + ex.StackTrace);
            }
            return strContent;
        }

        //Exposed function to get transformed xml
        internal string TranformXml(string Node)
        {
            // Unlike the print path, no resource server or namespace is given to xmlProcess here.
            // An empty string is returned when clean fails or when a NullReferenceException is
            // caught.
            arrList = new ArrayList();
            string strContent = string.Empty;
            try
            {
                arrList.Add(Node);//Add the Condition only for the selected Node
                xmlProcess xmlProc = new xmlProcess(strXmlFileName, strXslFileName, arrList, false, strXmlDocument
                    , intHandle, intCurrentSource, strDataBase, blnValue);
                xmlProc.AppMangerInstance = objAppManager;
                xmlProc.SetDTGDlg = objDlg;
                if (arrList.Count > 0)
                {
                    if (xmlProc.clean())
                    {
                        // Passing false returns the transformed text instead of taking the print
                        // path used by btnPrint_Click.
                        strContent = xmlProc.Transform(false);
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Trace.WriteLine("DTM500: Print-Component Method is " + " 'TranformXml' " + "and exception is: " + ex.Message + " : " + ex.StackTrace);
            }
            return strContent;
        }


        #endregion

        private void SelectPages_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseForm();
        }

        /// <summary>
        /// Clears objParent after unregistering, so a second close does not unregister the owner
        /// again.
        /// </summary>
        private void CloseForm()
        {
            if (objParent != null)
            {
                objParent.UnregisterView();
                objParent = null;
            }
        }

        /// <summary>
        /// Stores the owner whose UnregisterView is called when the form closes; without it,
        /// closing does not notify anything.
        /// </summary>
        internal void SetViewRef(DTGPrint objRef)
        {
            objParent = objRef;
        }

    }
}
