/*
 * Holds a value element: the nodeId, readAccess and writeAccess attributes plus a list of
 * CXML_Variant children loaded from fdt:Variant nodes. The XML_Variant property treats the list as
 * a single slot, returning its only entry, or null when the count is not exactly one. LoadElement
 * reads the attributes and appends the children. StoreElement writes the attributes with their
 * flags and hands the whole list to CXML_Helper.CreateElements.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Collections;

namespace DRAVEVIO.DTM500.Library
{
    public class CXML_Value
    {
        #region User Private Attributes
        private bool m_bln_nodeIdFlag = false;
        private bool m_b_readAccessFlag = false;
        private bool m_b_writeAccessFlag = false;
        #endregion
        #region Attributes
        private string m_str_nodeId = string.Empty;
        /// <summary>
        /// new int() is 0, which is also the value int.TryParse leaves when parsing fails.
        /// </summary>
        private int m_b_readAccess = new int();
        private int m_b_writeAccess = new int();
        #endregion

        #region Elements
        /// <summary>
        /// LoadElement appends without clearing, so a second load adds further Variant entries.
        /// </summary>
        ArrayList m_col_Variant = new ArrayList();
        #endregion


        string nodeId
        {
            set
            {
                m_str_nodeId = value;
                m_bln_nodeIdFlag = true;
            }
            get
            {
                return m_str_nodeId;
            }
        }
        /// <summary>
        /// The setter replaces the entry when exactly one is held and otherwise appends: from 0
        /// entries it gives 1, but from 2 it gives 3, after which the getter still returns null.
        /// </summary>
        internal CXML_Variant XML_Variant
        {
            set
            {
                if (m_col_Variant.Count == 1) m_col_Variant.RemoveAt(0);
                m_col_Variant.Add(value);
            }
            get
            {
                CXML_Variant xml_getvariant;

                if (m_col_Variant.Count == 1)
                {
                    xml_getvariant = (CXML_Variant)m_col_Variant[0];
                }
                else
                {
                    xml_getvariant = null;
                }
                return xml_getvariant;
            }
        }
        /// <summary>
        /// Plain integer rather than a boolean; setting any int value sets the flag.
        /// </summary>
        internal int readAccess
        {
            set
            {
                m_b_readAccess = value;
                m_b_readAccessFlag = true;
            }
            get
            {
                return m_b_readAccess;
            }
        }
        internal int writeAccess
        {
            set
            {
                m_b_writeAccess = value;
                m_b_writeAccessFlag = true;
            }
            get
            {
                return m_b_writeAccess;
            }
        }
        #region Operations
        public void LoadElement(XmlNode p_xmlNode)
        {
            XmlNodeList xnl_nodelist = null;
            XmlNode xn_node;
            int i;


            try
            {
                XmlDocument doc = new XmlDocument();
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);

                // add here the namespace
                nsmgr.AddNamespace("abc", "x-schema:FDTUserMessageSchema.xml");
                nsmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                xn_node = p_xmlNode.Attributes.GetNamedItem("nodeId");
                if (xn_node != null)
                {
                    m_str_nodeId = Convert.ToString(xn_node.Value, CultureInfo.CurrentCulture);
                    m_bln_nodeIdFlag = true;
                }
                xn_node = p_xmlNode.Attributes.GetNamedItem("readAccess");
                if (xn_node != null)
                {
                    // If the text is not an integer, e.g. "true", TryParse sets the field to 0
                    // while the flag is still set, so StoreElement later writes "0".
                    int.TryParse(xn_node.Value, NumberStyles.Integer, CultureInfo.CurrentCulture, out m_b_readAccess);
                    m_b_readAccessFlag = true;
                }
                xn_node = p_xmlNode.Attributes.GetNamedItem("writeAccess");
                if (xn_node != null)
                {
                    int.TryParse(xn_node.Value, NumberStyles.Integer, CultureInfo.CurrentCulture, out m_b_writeAccess);
                    m_b_writeAccessFlag = true;
                }

                // Only the Variant children of p_xmlNode are collected; two or more make
                // XML_Variant return null.
                xnl_nodelist = p_xmlNode.SelectNodes("fdt:Variant", nsmgr);

                for (i = 0; i <= xnl_nodelist.Count - 1; i++)
                {
                    CXML_Variant c_XML_Variant = new CXML_Variant();
                    c_XML_Variant.LoadElement(xnl_nodelist[i]);
                    m_col_Variant.Add(c_XML_Variant);
                }
            }
            catch (Exception error)
            {
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in LoadElement method of CXML_Value: " + error.Message);
            }


        }
        public void StoreElement(ref XmlNode p_xmlNode)
        {
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "nodeId", m_str_nodeId, m_bln_nodeIdFlag);
            // The integer is written as decimal text; ToLower leaves digits and a minus sign
            // unchanged.
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "readAccess", m_b_readAccess.ToString().ToLower(), m_b_readAccessFlag);
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "writeAccess", m_b_writeAccess.ToString().ToLower(), m_b_writeAccessFlag);
            // All collected variants are written, including when there are several and XML_Variant
            // reads null.
            CXML_Helper.CreateElements(ref p_xmlNode, "fdt:Variant", m_col_Variant, "fdt");

        }
        #endregion
    }
}
