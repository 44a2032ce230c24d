/*
 * Holds a nodeId and a string value read from, and written back to, the attributes of one XML
 * element, each with a flag marking it as present. LoadElement copies each attribute that exists
 * and sets its flag, and StoreElement passes every value with its flag to
 * CXML_Helper.SetOrCreateAttributeIfDefined.
 */
using System;
using System.Xml;
using System.Globalization;

namespace DRAVEVIO.DTM500.Library
{
    public class CXML_StringData
    {
        #region User Private Attributes
        private bool m_bln_nodeIdFlag = false;
        private bool m_bln_stringFlag = false;
        #endregion

        #region Attributes
        private string m_str_nodeId = string.Empty;
        #endregion
        #region Elements
        private string m_str_string = string.Empty;
        #endregion

        /// <summary>
        /// No access modifier, so private; the value is otherwise set only through LoadElement.
        /// </summary>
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
        /// Setting any string, including an empty one, marks the string attribute as present.
        /// </summary>
        internal string xml_string
        {
            set
            {
                m_str_string = value;
                m_bln_stringFlag = true;
            }
            get
            {
                return m_str_string;
            }
        }

        #region Operations
        /// <summary>
        /// Missing attributes leave the fields and flags as they were. Any exception, such as from
        /// a node whose Attributes is null, is traced and not rethrown.
        /// </summary>
        public void LoadElement(XmlNode p_xmlNode)
        {
            XmlNode xn_node;


            try
            {
                xn_node = p_xmlNode.Attributes.GetNamedItem("nodeId");
                if (xn_node != null)
                {
                    m_str_nodeId = Convert.ToString(xn_node.Value, CultureInfo.CurrentCulture);
                    m_bln_nodeIdFlag = true;
                }
                xn_node = p_xmlNode.Attributes.GetNamedItem("string");
                if (xn_node != null)
                {
                    m_str_string = Convert.ToString(xn_node.Value, CultureInfo.CurrentCulture);
                    m_bln_stringFlag = true;
                }
            }
            catch (Exception error)
            {
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in LoadElement method of CXML_StringData: " + error.Message);
            }
        }
        public void StoreElement(ref XmlNode p_xmlNode)
        {
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "nodeId", m_str_nodeId, m_bln_nodeIdFlag);
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "string", m_str_string, m_bln_stringFlag);
        }
        #endregion
    }
}
