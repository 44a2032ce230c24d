/*
 * Static helpers for reading trend data from XML. They select nodes by XPath, collect direct
 * children by element name, and read the "id" attribute, inner text and other attributes. Where
 * the input is missing, they return 0, an empty string or null instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;

namespace DRAVEVIO.DTM500.Library
{
	internal sealed class XMLTrendHelper
	{
        /// <summary>
        /// The private constructor keeps the class from being instantiated, since every member is
        /// static.
        /// </summary>
        private XMLTrendHelper ()
        {
        }

        /// <summary>
        /// Reads the "id" attribute as an Int16 using the given culture. A null node, a missing
        /// "id" attribute or a node without an attribute collection gives 0. A non-numeric id, or
        /// one outside -32768..32767 such as "40000", still throws from Convert to the caller.
        /// </summary>
        internal static Int16 GetCurveId (XmlNode node,
											CultureInfo culInfo)
        {
            if (node == null)
            {
                return 0;
            }

            try
            {
                return Convert.ToInt16 (node.Attributes["id"].Value,
                                        culInfo);
            }
            catch (XmlException)
            {
                return 0;
            }
            catch (NullReferenceException)
            {
                return 0;
            }
			catch(IndexOutOfRangeException)
			{
				return 0;
			}
        }


        /// <summary>
        /// Returns the concatenated text of the node and its descendants, with outer whitespace
        /// trimmed, or "" for a null node.
        /// </summary>
        internal static string GetNodeValue (XmlNode node)
        {
            if (node == null)
            {
                return "";
            }
            return node.InnerText.Trim ();
        }

        internal static XmlNode GetSpecificNode (XmlNode node,
                                                string strNodeNamePath)
        {
            if (node == null)
            {
                return null;
            }

            if (node.HasChildNodes)
            {
                XmlNode nRequired =
                    node.SelectSingleNode (strNodeNamePath);
                return nRequired;
            }
            return null;
        }

        /// <summary>
        /// Finds the first node matching the path anywhere in the document. With an empty name,
        /// that node is returned alone. Otherwise its direct children with that exact name are
        /// returned. Null means either that the path matched nothing or that no child has that
        /// name.
        /// </summary>
        internal static XmlNode[] GetSpecificNode (XmlDocument xdoc,
                                                    string strNodeNamePath,
                                                    string strNodeName)
        {
            XmlNode nRequired =
                    xdoc.SelectSingleNode (strNodeNamePath);

            if (nRequired == null)
            {
                return null;
            }

            if (strNodeName.Length <= 0)
            {
                return new XmlNode [] { nRequired };
            }

            int intCountForChildNodes = 0;
            intCountForChildNodes =
                GetCountForChildNodes (nRequired.ChildNodes, strNodeName);

            if (intCountForChildNodes == 0)
            {
                return null;
            }
            XmlNode[] nodeArray = new XmlNode [intCountForChildNodes];
            nodeArray = GetChildNodes (nRequired.ChildNodes, strNodeName);

            return nodeArray;
        }

        /// <summary>
        /// Compares each node's Name with == as a case-sensitive ordinal comparison, so a prefixed
        /// name such as "x:Curve" does not match "Curve".
        /// </summary>
        internal static int GetCountForChildNodes (XmlNodeList node,
                                                    string str)
        {
            int intReturnCount = 0;
            foreach (XmlNode child in node)
            {
                if (child.Name == str)
                {
                    intReturnCount++;
                }
            }
            return intReturnCount;
        }

        /// <summary>
        /// Two passes: the first counts matches to size the array, and the second fills it in
        /// document order. No matches gives null, not an empty array.
        /// </summary>
        internal static XmlNode[] GetChildNodes (XmlNodeList node,
                                                    string str)
        {
            int intReturnCount = 0;
            intReturnCount = GetCountForChildNodes (node, str);

            if (intReturnCount == 0)
            {
                return null;
            }

            XmlNode[] nodeArray = new XmlNode [intReturnCount];
            // The counter is reused as the write index for the second pass.
            intReturnCount = 0;
            foreach (XmlNode child in node)
            {
                if (child.Name == str)
                {
                    nodeArray[intReturnCount] = child;
                    intReturnCount++;
                }
            }
            return nodeArray;
        }

        /// <summary>
        /// Returns the attribute's value, or "" when it is absent, so an absent attribute and an
        /// empty one give the same result.
        /// </summary>
        internal static string GetAttributeValue (XmlElement objXmlElem,
                                                    string attributeName)
        {
            XmlAttribute attribute = null;
            if (objXmlElem.HasAttribute (attributeName))
            {
                attribute = objXmlElem.GetAttributeNode(attributeName);
            }

            if (attribute != null)
            {
                return attribute.Value;
            }
            return "";
        }
	}
}
