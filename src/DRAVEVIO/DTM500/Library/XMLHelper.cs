using System;
using System.Collections.Generic;
using System.Xml;


namespace DRAVEVIO.DTM500.Library
{
    public sealed class XMLHelper
    {
        private static string strComponentName="XMLHelper";
        /// <summary>
        /// Only static members are exposed, and the private constructor prevents instances.
        /// </summary>
        private XMLHelper()
        {
        }

        #region [Methods]
        /// <summary>
        /// Returns the value of the specified node.
        /// </summary>
        /// <param name="node">XML node</param>         
        /// <returns>Returns the value of the node as string.</returns>
        public static string GetNodeValue(XmlNode node)
        {
            if(node == null)
            {
                return "";
            }

            // Surrounding whitespace is removed, so values padded by formatting compare equal to
            // their bare text. A null node reads as "".
            return node.InnerText.Trim();
        }

        /// <summary>
        /// Sets the value of the node.
        /// </summary>
        /// <param name="node">XML node.</param>
        /// <param name="strNewValue">String value.</param>        
        public static void SetNodeValue(XmlNode node, string strNewValue)
        {            
            if(node == null)
            {
                return;
            }

            // Setting InnerText replaces all of the node's child nodes with a single text node. A
            // null node is ignored.
            node.InnerText = strNewValue;
        }

        /// <summary>
        /// Returns the specified node.
        /// </summary>
        /// <param name="node">XML node.</param>
        /// <param name="strNodeNamePath">Path of the specified node.</param>
        /// <returns>Specificed XML node.</returns>
        public static XmlNode GetSpecificNode(XmlNode node, string strNodeNamePath)
        {
            if (node == null)
            {
                return null;
            }
            // A node with no children returns null before the path is evaluated, even when the
            // path would select an attribute of the node itself.
            if (node.HasChildNodes)
            {
                // Returns the first match of an XPath evaluated relative to node, or null when
                // nothing matches.
                XmlNode Node = node.SelectSingleNode(strNodeNamePath);

                return Node;
            }
            return null;
        }

        /// <summary>
        /// Returns the XNode specified by "strNodeName" from "xmlNode".
        /// </summary>
        /// <param name="xd"></param>
        /// <param name="strNodeNamePath"></param>
        /// <param name="strNodeName"></param>
        /// <returns></returns>
        public static XmlNode[] GetSpecificNode(XmlDocument xd, string strNodeNamePath, string strNodeName)
        {
            if (xd == null)
            {
                return new XmlNode[0];
            }

            if (String.IsNullOrEmpty(strNodeNamePath))
            {
                return new XmlNode[0];
            }

            if (strNodeName == null)
            {
                return new XmlNode[0];
            }
             
            // Only the first node selected by strNodeNamePath is searched, and only its direct
            // children are collected.
            XmlNode node = xd.SelectSingleNode(strNodeNamePath);
            if (node == null)
            {
                return null;
            }
            // strNodeName for ApplicationInfo or TownecdProperties would be emtpy
            if (strNodeName.Length <= 0)
            {
                XmlNode[] rootnodes = new XmlNode[1];
                rootnodes[0] = node;
                return rootnodes;
            }

            int intCount = 0;
            intCount = GetCountForChildNodes(node.ChildNodes, strNodeName);

            if (intCount == 0)
            {
                return null;
            }

            XmlNode[] nodes = new XmlNode[intCount];
            nodes = GetChildNodes(node.ChildNodes, strNodeName);

            return nodes;
        }

        /// <summary>
        /// Returns the count for nodes found out
        /// </summary>
        /// <param name="node"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetCountForChildNodes(XmlNodeList node, string str)
        {
            if (node == null)
            {
                return 0;
            }

            if (String.IsNullOrEmpty(str))
            {
                return 0;
            }

            int intCountChildNodes = 0;

            foreach (XmlNode childNode in node)
            {
                // Name includes any namespace prefix, so "p:Item" does not match "Item". Only the
                // listed nodes are examined, not their descendants.
                if (childNode.Name == str)
                {
                    intCountChildNodes++;
                }
            }
            return intCountChildNodes;
        }

        /// <summary>
        /// Returns the Specific Node
        /// </summary>
        /// <param name="parentNode">Parent Node which must be searched for the Node</param>
        /// <param name="strXpathToReqNode">Node Name</param>
        /// <param name="strReqNodeValue"></param>
        /// <returns></returns>
        public static XmlNode GetSpecificNodeFromXPath(XmlNode parentNode, string strXpathToReqNode, string strReqNodeValue)
        {
            if (parentNode == null)
            {
                return null;
            }
           
            if (String.IsNullOrEmpty(strXpathToReqNode))  
            {
                return null;
            }

            if (String.IsNullOrEmpty(strReqNodeValue))
            {
                return null;
            }

            // The path is split at its first '/'. For example, with "Item/Name", the part "Item"
            // is used to select child elements and "Name" is passed on to the recursive call for
            // each of them.
            int intIndex = strXpathToReqNode.IndexOf("/", 0);

            if (intIndex == -1 && strXpathToReqNode.Length == 0)
            {
                return null;
            }

            string strPartOfXPath;
            if (intIndex != -1)
            {
                strPartOfXPath = strXpathToReqNode.Substring(0, intIndex);
            }
            else
            {
                strPartOfXPath = strXpathToReqNode;
            }

            if (intIndex != -1)
            {
                strXpathToReqNode = strXpathToReqNode.Substring(intIndex + 1);
            }
            else
            {
                strXpathToReqNode = null;
            }

            // On the last path segment, the first node it selects must have InnerText exactly
            // equal to strReqNodeValue, with no trimming and case-sensitive. Otherwise this branch
            // of the search yields nothing.
            if (strXpathToReqNode == null) // Searched in Nodes only will!!!!!      
            {
                XmlNode SpecificNode = GetSpecificNode(parentNode, strPartOfXPath);
                
                if (SpecificNode != null && SpecificNode.InnerText.CompareTo(strReqNodeValue)==0)
                {
                    return SpecificNode;
                }
                return null;
            }
          

            // Intermediate segments are matched only against direct children by Name, not as XPath
            // expressions.
            XmlNode[] childNodes = GetChildNodes(parentNode.ChildNodes, strPartOfXPath);

            if(childNodes == null) 
            {
                return null;
            }
            
            // The children are tried in document order, and the first match found at any depth is
            // returned.
            for(int i=0; i< childNodes.Length; i++)
            {
                XmlNode requiredNode = GetSpecificNodeFromXPath(childNodes[i],
                                                                  strXpathToReqNode,
                                                                  strReqNodeValue);
                if(requiredNode != null)
                {
                    return requiredNode;
                }
            }   

            return null;
        }

        /// <summary>
        /// Returns the all children of specified node.
        /// </summary>
        /// <param name="node">Node list.</param>
        /// <param name="str">Name of the specified node.</param>
        /// <returns>Returns the all children of specified node.</returns>
        public static XmlNode[] GetChildNodes(XmlNodeList node, string str)
        {
            if (node == null)
            {
                return new XmlNode[0];
            }

            if (String.IsNullOrEmpty(str))
            {
                return new XmlNode[0];
            }

            // A first pass counts the matches so the array can be sized exactly, and a second pass
            // fills it. Both passes must use the same Name test, or the array will be too short or
            // will keep null entries.
            int intCountChildNodes = 0;
            intCountChildNodes = GetCountForChildNodes(node, str);
            if(intCountChildNodes == 0)
            {
                return null;
            }

            XmlNode[] childNodes = new XmlNode[intCountChildNodes];
            intCountChildNodes = 0;

            foreach (XmlNode childNode in node)
            {
                if(childNode.Name == str)
                {
                    childNodes[intCountChildNodes] = childNode;
                    intCountChildNodes++;
                }
            }
          
            return childNodes;
        }

        /// <summary>
        /// Sorts nodes in Ascending/Descending for a perticular node supplied.
        /// </summary>
        /// <param name="arrNodes">List of nodes to be sorted.</param>
        /// <param name="strSortNodeName">Node Name to be sorted w.r.t.</param>
        /// <param name="intSortMode">Sort Mode ie Ascending/Descending.</param>
        /// <returns>Array of sorted nodes.</returns>
        public static XmlNode[] SortNodes(XmlNode[] arrNodes, string strSortNodeName, int intSortMode)
        {
            if (arrNodes == null)
            { 
                return null;
            }

            if (String.IsNullOrEmpty(strSortNodeName))
            {
                return null;
            }

            // Global sort node attribute name.
            strSortNodeName = strSortNodeName.Trim();
            if (strSortNodeName.Length==0)
            {
                return null;
            }
            
            int i = 0;
            int j = 0;
            for (i = 0; i < arrNodes.Length; i++)
            {
                string str1;
                string str2;
                XmlNode TEMP = arrNodes[i];
                // The sort key is the trimmed text of the first match for strSortNodeName under
                // each node. A node without that child sorts as "", so it comes first in mode 1
                // and last in mode 2.
                str1 = GetNodeValue(GetSpecificNode(arrNodes[i], strSortNodeName));

                // Each pass compares the node at i against every later node and swaps in place
                // whenever a later value sorts before it (mode 1) or after it (mode 2), so
                // position i ends up holding the smallest or largest remaining value. Any mode
                // other than 1 or 2 leaves the order unchanged.
                for (j = i; j < arrNodes.Length; j++)
                {
                    str2 = GetNodeValue(GetSpecificNode(arrNodes[j], strSortNodeName));
                    if (intSortMode == 1)
                    {
                        // string.CompareTo uses the current culture and compares text, not
                        // numbers, so "10" sorts before "9".
                        if (str2.CompareTo(str1) < 0)
                        {
                            string TEMP_VAL;
                            TEMP_VAL = str2;
                            str1 = TEMP_VAL;
                            TEMP = arrNodes[i];
                            arrNodes[i] = arrNodes[j];
                            arrNodes[j] = TEMP;
                        }
                    }
                    else if (intSortMode == 2)
                    {
                        if (str2.CompareTo(str1) > 0)
                        {
                            string TEMP_VAL;
                            TEMP_VAL = str2;
                            str1 = TEMP_VAL;
                            TEMP = arrNodes[j];
                            arrNodes[j] = arrNodes[i];
                            arrNodes[i] = TEMP;
                        }
                    }
                }
            }

            return arrNodes;
        }

        /// <summary>
        /// Returns the value of specified attribute.
        /// </summary>
        /// <param name="objXmlElem">XML element.</param>
        /// <param name="attributeName">Name of the attribute whose value is being returned.</param>
        /// <returns>Returns the value of specified attribute.</returns>
        public static string GetAttributeValue(XmlElement objXmlElem, string attributeName)
        {
            if (objXmlElem == null)
            {
                return string.Empty;
            }

            if (String.IsNullOrEmpty(attributeName))
            {
                return string.Empty;
            }

            XmlAttribute objXmlAttrib = null;

            // Returns "" both when the attribute is absent and when its value is empty, so the two
            // cases cannot be told apart here.
            if (objXmlElem.HasAttribute(attributeName))
            {
                objXmlAttrib = objXmlElem.GetAttributeNode(attributeName);
            }

            if (objXmlAttrib != null)
            {
                return objXmlAttrib.Value;
            }

            return "";
        }
        #endregion
    }
}
