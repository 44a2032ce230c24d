/*
 * Shared XML helpers for the CXML_ classes: writing attributes and child-element lists onto a
 * node, inserting indentation whitespace, swapping the '.' in a node value for the user's decimal
 * separator, and building a schema set from the two FDT schema files. The static writers are
 * called from each class's StoreElement, and CreateElements calls StoreElement back on each list
 * item, so a whole tree is written by this recursion. The separator lookup goes through kernel32
 * and caches its text in an instance field, so GetLocale and ConvertToLocale share that state per
 * helper instance.
 */
#region NameSpaces

using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Schema;

#endregion

namespace DRAVEVIO.DTM500.Library
{
    public class CXML_Helper
    {
        #region Constants

        private const string XMLNS_FDT = "x-schema:FDTDataTypesSchema.xml";
        private const string XMLNS_FDTUSERMESSAGE = "x-schema:FDTUserMessageSchema.xml";
        private const string FILE_NAME_FDTDATATYPES = "FDTDataTypesSchema.xml";
        private const string FILE_NAME_FDTUSERMESSAGE = "FDTUserMessageSchema.xml";

        #endregion

        #region Methods

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetUserDefaultLCID();

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetLocaleInfo(int Locale, int LCType, StringBuilder lpLCData, int cchData);

        private const int LOCALE_SDECIMAL = 14;

        /// <summary>
        /// Cache for the separator text. An empty value means it has not been read yet, so an empty
        /// result from Windows causes a fresh lookup on every call.
        /// </summary>
        private string m_sLocaleId = string.Empty;

        private string GetLocale()
        {
            string strReturn = string.Empty;
            StringBuilder s_Out = null;
            int i_Len = 0;
            StringBuilder s_In = null;
            short idx = 0;
            int LocaleId = 0;
            try
            {
                if (m_sLocaleId.Length == 0)
                {
                    // The first GetLocaleInfo call passes a null buffer and a size of 0, which
                    // makes Windows return the required size in characters, including the
                    // terminating null, instead of writing data.
                    LocaleId = GetUserDefaultLCID();
                    //site locale
                    i_Len = GetLocaleInfo(LocaleId, LOCALE_SDECIMAL, s_In, 0);
                    s_Out = new StringBuilder(i_Len);       // room for i_Len characters
                    GetLocaleInfo(LocaleId, LOCALE_SDECIMAL, s_Out, i_Len);

                    // The buffer comes back holding the text before the terminating null, so its
                    // length is the separator's.
                    idx = (short)s_Out.Length;

                    // If the text is empty, the cache stays empty and an empty string is
                    // returned.
                    if (idx > 0)
                    {
                        // This keeps the idx characters that precede the null.
                        m_sLocaleId = s_Out.ToString(0, idx);
                    }
                }
                strReturn = m_sLocaleId;

            }
            catch (Exception ex)
            {
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in GetLocale method of CXML_Helper: " + ex.Message);
                // On failure '.' is returned, which makes ConvertToLocale replace '.' with '.' and
                // leave the value unchanged.
                strReturn = ".";
            }

            return strReturn;
        }

        public static void SetOrCreateAttributeIfDefined(ref XmlNode p_xmlNode, string attributeName, string value, bool valueSet)
        {
            XmlNode node = null;
            XmlAttribute attribute = null;
            try
            {
                // When valueSet is false nothing is touched, so an attribute already on the node
                // keeps its old value.
                if (valueSet)
                {
                    node = p_xmlNode.Attributes.GetNamedItem(attributeName);
                    if (node == null)
                    {
                        if (attributeName.Contains("fdt:"))
                        {
                            //get document
                            XmlDocument doc = new XmlDocument();
                            doc.ImportNode(p_xmlNode, true);

                            XmlNamespaceManager nmsmgr = new XmlNamespaceManager(doc.NameTable);
                            nmsmgr.AddNamespace("fdt", XMLNS_FDT);

                            string prefix = "fdt";
                            // Substring(4) drops the first four characters, so a prefixed name is
                            // expected to start with 'fdt:'. For example, 'fdt:tag' becomes the
                            // local name 'tag' in the FDT namespace.
                            string name = attributeName.Substring(4);
                            attribute = p_xmlNode.OwnerDocument.CreateAttribute(prefix, name, XMLNS_FDT);
                        }
                        else
                            attribute = p_xmlNode.OwnerDocument.CreateAttribute(attributeName);

                        attribute.Value = value;
                        p_xmlNode.Attributes.SetNamedItem(attribute);
                    }
                    else
                    {
                        // An existing attribute is found by its full name as written, and only its
                        // value is replaced, so its namespace is kept.
                        node.Value = value;
                    }
                }
            }
            catch (Exception ex)
            {
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in SetOrCreateAttributeIfDefined method of CXML_Helper: " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces every child of p_xmlNode whose qualified name equals elementName with one new
        /// element per item of member, in list order, and lets each item fill its own element.
        /// str_NameSpace picks the namespace: 'fdt' in any letter case gives the FDT namespace, and
        /// anything else gives the parent's.
        /// </summary>
        public static void CreateElements(ref XmlNode p_xmlNode, string elementName, ArrayList member, string str_NameSpace)
        {
            XmlNodeList nodelist = null;
            XmlNode node = null;
            int i = 0;

            try
            {
                //get document
                XmlDocument doc = new XmlDocument();
                doc.ImportNode(p_xmlNode, true);

                XmlNamespaceManager nmsmgr = new XmlNamespaceManager(doc.NameTable);
                nmsmgr.AddNamespace("fdt", XMLNS_FDT);

                // check for existance of element, remove & rebuild
                try
                {
                    // The query finds the children of p_xmlNode by their qualified name. If
                    // the XPath is rejected, nodelist stays null and the removal loop below throws
                    // into the outer handler, so nothing is added.
                    nodelist = p_xmlNode.SelectNodes("*[name()='" + elementName + "']", nmsmgr);
                }
                catch (System.Xml.XPath.XPathException ex)
                {
                    Debugging.TraceMessage(TraceLevel.TRC_ERROR, ex.ToString());
                }
                //if exists, remove all members
                for (i = 0; i <= nodelist.Count - 1; i++)
                {
                    p_xmlNode.RemoveChild(nodelist[i]);
                }

                // add all members
                for (i = 0; i <= member.Count - 1; i++)
                {
                    if (string.Compare(str_NameSpace, string.Empty) == 0)
                    {
                        node = p_xmlNode.OwnerDocument.CreateNode(XmlNodeType.Element, elementName, p_xmlNode.NamespaceURI);
                    }
                    else
                    {
                        if (string.Compare(str_NameSpace.ToUpper(System.Globalization.CultureInfo.CurrentCulture), "FDT") == 0)
                            node = p_xmlNode.OwnerDocument.CreateNode(XmlNodeType.Element, elementName, XMLNS_FDT);
                        else
                            node = p_xmlNode.OwnerDocument.CreateNode(XmlNodeType.Element, elementName, p_xmlNode.NamespaceURI);
                    }
                    // The element is attached before the item writes into it, so the item's
                    // StoreElement works on a node that is already in the document.
                    p_xmlNode.AppendChild(node);
                    // Dispatch compares the runtime type's simple name. An item of any other type,
                    // including a subclass, leaves an empty element behind.
                    if (string.Compare(member[i].GetType().Name, "CXML_DtmVariable") == 0)
                        ((CXML_DtmVariable)member[i]).StoreElement(ref node);
                    else if (string.Compare(member[i].GetType().Name, "CXML_FDT") == 0)
                        ((CXML_FDT)member[i]).StoreElement(ref node);
                    else if (string.Compare(member[i].GetType().Name, "CXML_FDTUserMessage") == 0)
                        ((CXML_FDTUserMessage)member[i]).StoreElement(ref node);
                    else if (string.Compare(member[i].GetType().Name, "CXML_Value") == 0)
                        ((CXML_Value)member[i]).StoreElement(ref node);
                    else if (string.Compare(member[i].GetType().Name, "CXML_Variant") == 0)
                        ((CXML_Variant)member[i]).StoreElement(ref node);
                    else if (string.Compare(member[i].GetType().Name, "CXML_TextLine") == 0)
                        ((CXML_TextLine)member[i]).StoreElement(ref node);
                    else if (string.Compare(member[i].GetType().Name, "CXML_StringData") == 0)
                        ((CXML_StringData)member[i]).StoreElement(ref node);
                }
            }
            catch (Exception ex)
            {
                // Errors are only traced; elements already removed or added stay that way.
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in CreateElements method of CXML_Helper: " + ex.Message);
            }
        }

        /// <summary>
        /// Inserts line breaks and tab indentation around the child nodes of the given node.
        /// </summary>
        /// <param name="objDom"></param>
        /// <param name="strIndent"></param>
        /// <remarks></remarks>
        public void PrettyFormatXMLDoc(ref XmlNode objDom, string strIndent)
        {
            XmlNode nodChild = null;
            XmlNode nodText = null;
            try
            {
                if (objDom.ChildNodes.Count > 0)
                {
                    foreach (XmlNode cnode in objDom.ChildNodes)
                    {
                        nodChild = cnode;
                        // Each level of recursion adds one tab, so children are indented one step
                        // deeper than their parent's own content.
                        PrettyFormatXMLDoc(ref nodChild, strIndent + '\t');
                        if (objDom.NodeType == XmlNodeType.Element)
                        {
                            // Only element parents get whitespace. The document node, text and
                            // other node types are recursed into but gain no text nodes.
                            nodText = objDom.OwnerDocument.CreateNode(XmlNodeType.Text, "", "");
                            nodText.Value = "\r\n" + strIndent;
                            nodText = objDom.InsertBefore(nodText, nodChild);
                            nodText = null;
                        }
                    }
                    if (objDom.NodeType == XmlNodeType.Element)
                    {
                        nodText = objDom.OwnerDocument.CreateNode(XmlNodeType.Text, "", "");

                        if (!(strIndent.Length > 0))
                        {
                            nodText.Value = "\r\n";
                        }
                        else
                        {
                            // The closing break uses one tab fewer so the end tag lines up with
                            // its start tag. With strIndent '\t\t', children are preceded by
                            // '\r\n\t\t' and the end tag by '\r\n\t'; with an empty indent it is
                            // just '\r\n'.
                            nodText.Value ="\r\n" + strIndent.Substring(0, strIndent.Length - 1);
                        }

                        nodText = objDom.AppendChild(nodText);
                        nodText = null;
                    }
                }
            }
            catch (Exception e1)
            {
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in PrettyFormatXMLDoc method of CXML_Helper: " + e1.Message);
            }
        }

        public object ConvertToLocale(ref XmlNode xmlNode)
        {
            object retVal = null;

            string nodeVal = String.Empty;
            // xmlNode.Value must not be null here, because Contains is called on it and there is
            // no handler.
            nodeVal = xmlNode.Value;

            if (nodeVal.Contains("."))
            {
                // Every '.' is replaced, not only the first. With a ',' separator, '1.234.5'
                // becomes '1,234,5'.
                retVal = nodeVal.Replace(".", GetLocale());
            }
            else
            {
                retVal = xmlNode.Value;
            }

            return retVal;
        }

        /// <summary>
        /// Returns XmlSchemaSet for the FDTInfo* classes "base" validation.
        /// </summary>
        /// <returns></returns>
        public static XmlSchemaSet GetSchemaCache(string xmlPath)
        {
            XmlSchemaSet schemaCache = new XmlSchemaSet();
            string filePath = string.Empty;
            // xmlPath must be non-empty, since Substring(Length - 1) is taken on it. A path like
            // 'schemas' becomes 'schemas\', and one already ending in a backslash is used as is.
            if (xmlPath.Substring(xmlPath.Length - 1) == "\\")
            {
                filePath = xmlPath;
            }
            else
            {
                filePath = xmlPath + "\\";
            }
            // Each file is registered under the x-schema namespace that LoadElement's namespace
            // manager also maps, so fdt elements validate against FDTDataTypesSchema.xml.
            schemaCache.Add(XMLNS_FDT, filePath + FILE_NAME_FDTDATATYPES);
            schemaCache.Add(XMLNS_FDTUSERMESSAGE, filePath + FILE_NAME_FDTUSERMESSAGE);
            return schemaCache;
        }

        #endregion
    }
}
