#region NameSpaces
using System;
using UI = Telerik.WinControls.UI;
using DTM = DRAVEVIO.DTM500.Library;
#endregion

namespace CYSAVIK
{
    /// <summary>
    /// Helper methods for building the menu tree and converting values
    /// </summary>
    public static class DTMHelper
    {
        #region Static Fields
        /// <summary>
        /// Gets or sets the svitems.
        /// </summary>
        /// <value>The svitems.</value>
        public static DTM.DTGSVItems objSvItems;

        /// <summary>
        /// Gets or sets the alwaysview.
        /// </summary>
        /// <value>The alwaysview.</value>
        public static IAlwaysView objAlwaysView;
        #endregion

        #region Methods

        /// <summary>
        /// Parent node has submenu,if set "false" to sFunc , it dont have any method
        /// </summary>
        /// <param name="objTnode">Tree second level node</param>
        /// <param name="strParam">navigation relation id</param>
        /// <param name="sFunc">method string</param>
        internal static void FillTree(UI.RadTreeNode objTnode, string strParam, ref string sFunc)
        {
            try
            {
                System.Collections.Hashtable objHashTable = new System.Collections.Hashtable();
                string strSvName = string.Empty;
    
                //get data for rel id
                objHashTable = objSvItems.GetNormalMenuData(strParam);
                // If the "Sections" or "FunctionName" key is missing, the NullReferenceException
                // is logged below and the tree stays partly filled. Other exceptions propagate.
                strSvName = objHashTable["Sections"].ToString();
                sFunc = objHashTable["FunctionName"].ToString();
                string[] strTempmenu = strSvName.Trim().Split(new char[] { ',' });

                //get function name
                if (!string.IsNullOrEmpty(sFunc.Trim()))
                {
                    // This keeps only the text after the last '.', so "A.B.Show" becomes "Show". A
                    // name with no dot stays whole.
                    sFunc = sFunc.Substring(sFunc.LastIndexOf('.') + 1);
                }
                //if all ok for 'm' relation id
                foreach (string str in strTempmenu)
                {
                    // This skips the empty entries left by trailing or doubled commas.
                    if (!string.IsNullOrEmpty(str.Trim()))
                    {

                        //if its leaf node,so parent will contain its view key
                        if (!objSvItems.CheckForMenuItem(str))
                        {
                            UI.RadTreeNode objNode = new UI.RadTreeNode();
                            objNode.Text = objAlwaysView.LoadResString(str);
                            // A leaf has no id of its own in the tree, so it copies the parent's
                            // Tag as its view key.
                            objNode.Tag = objTnode.Tag;
                            objTnode.Nodes.Add(objNode);
                        }
                        else //if parent node,so add node to it
                        {
                            UI.RadTreeNode objNode = new UI.RadTreeNode(objAlwaysView.LoadResString(str));
                            string sMethod = string.Empty;
                            // A submenu node is tagged with its own relation id, and its children
                            // are filled recursively. The function name found for it is discarded.
                            objNode.Tag = str;
                            FillTree(objNode, str, ref sMethod);
                            objTnode.Nodes.Add(objNode);
                        }
                    }
                }
            }
            catch (NullReferenceException nre)
            {
                DTM.DebugTrace.LogError("DTMHelper", "Exception Occured in FillTree :" + nre.Message);
                DTM.DebugTrace.LogError("DTMHelper", "Stack Trace :" + nre.StackTrace);
            }
        }

        /// <summary>
        /// UI Tree maker
        /// </summary>
        /// <param name="radTreeView">Left Panel</param>
        /// <param name="rootName">The root name.</param>
        internal static void MakeTree(ref UI.RadTreeView radTreeView, string rootName)
        {
            if (radTreeView != null)
            {
                //set root node value
                UI.RadTreeNode objNode = new UI.RadTreeNode(objAlwaysView.LoadResString(rootName));
                string sFunc = string.Empty;
                FillTree(objNode, rootName, ref sFunc);
                objNode.Tag = sFunc;
                foreach (UI.RadTreeNode objChild in objNode.Nodes)
                {
                    if (objChild.Tag == null)
                    {
                        objChild.Tag = objNode.Tag;
                    }
                }
                radTreeView.Nodes.Add(objNode);
            }
        }
        #endregion

        /// <summary>
        /// blnfromDevice selects which argument is used. intValue is read when it is true and
        /// fltValue when it is false.
        /// </summary>
        internal static Single convertionmstos(bool blnfromDevice, int intValue, Single fltValue)
        {
            //Hard coded value
            Single result;
            if (blnfromDevice)
            {
                // Each raw device count is 0.00003125 s, so a raw value of 32000 gives 1.0 s.
                result = (Single)(0.00003125 * intValue);
            }
            else
            {
                // This is the inverse of the device scaling, so 1.0 s gives 32000. Only fltValue
                // is read in this direction, and the result is left unrounded.
                result = (Single)(fltValue / 0.00003125);
            }
            return result;
        }

        /// <summary>
        /// Both 0 and 1 read "Bad", and 99 reads "NaN". Any other value returns an empty string.
        /// </summary>
        internal static string intToText(int val)
        {
            string _val = string.Empty;
            switch (val)
            {
                case 0:
                    _val = "Bad";
                    break;
                case 1:
                    _val = "Bad";
                    break;
                case 2:
                    _val = "Poor";
                    break;
                case 3:
                    _val = "Medium";
                    break;
                case 4:
                    _val = "Good";
                    break;
                case 5:
                    _val = "Excellent";
                    break;
                case 99:
                    _val = "NaN";
                    break;
            }
            return _val;
        }
    }
}
