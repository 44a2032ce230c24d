/*
 * Holds one DTM variable element read from XML: its nodeId and name attributes and a list of
 * CXML_Value children. LoadElement fills the fields from an existing node. StoreElement writes
 * them back through CXML_Helper, and the Value property gives single-value access to the same
 * list. Each attribute has a flag, so only attributes that were read or assigned are written out.
 */
#region NameSpaces

using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;

#endregion

namespace DRAVEVIO.DTM500.Library
{
    public class CXML_DtmVariable
    {
        #region Attributes

        private string m_str_nodeId = string.Empty;
        /// <summary>
        /// Set by the nodeId setter, or by LoadElement when the attribute exists. StoreElement
        /// writes nodeId only when this is true, so an attribute that was absent on load stays
        /// absent even though the string is empty.
        /// </summary>
        private bool m_bln_nodeIdFlag;
        private string m_str_name = string.Empty;
        private bool m_bln_nameFlag;
        /// <summary>
        /// Shared by Value, LoadElement and StoreElement; the getter casts each item to CXML_Value.
        /// </summary>
        private ArrayList m_col_Value = new ArrayList();

        #endregion

        #region Element-Getter and Setter

        private string nodeId
        {
            get
            {
                return m_str_nodeId;
            }
            set
            {
                m_str_nodeId = value;
                m_bln_nodeIdFlag = true;
            }
        }

        internal string name
        {
            get
            {
                return m_str_name;
            }
            set
            {
                m_str_name = value;
                m_bln_nameFlag = true;
            }
        }

        /// <summary>
        /// Treats the list as a single slot. The getter returns an item only when exactly one is
        /// held, and null for zero or several. The setter replaces only in the one-item case, so
        /// with two loaded values a set makes three and the getter then returns null.
        /// </summary>
        internal CXML_Value Value
        {
            get
            {
                CXML_Value retVal;
                if (m_col_Value.Count == 1)
                {
                    retVal = (CXML_Value)m_col_Value[0];
                }
                else
                {
                    retVal = null;
                }
                return retVal;
            }
            set
            {
                if (m_col_Value.Count == 1)
                {
                    m_col_Value.RemoveAt(0);
                }
                m_col_Value.Add(value);
            }
        }
        #endregion

        #region XML-Import and -Export methods

        public void LoadElement(XmlNode p_xmlNode)
        {
            XmlNodeList nodelist = null;
            XmlNode node = null;
            int i = 0;
            try
            {
                CXML_Value subClass;
                //get document
                XmlDocument doc = new XmlDocument();
                XmlNamespaceManager nmsmgr = new XmlNamespaceManager(doc.NameTable);
                nmsmgr.AddNamespace("abc", "x-schema:FDTUserMessageSchema.xml");
                nmsmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                node = p_xmlNode.Attributes.GetNamedItem("nodeId");
                if (node != null)
                {
                    m_str_nodeId = node.Value;
                    m_bln_nodeIdFlag = true;
                }

                node = p_xmlNode.Attributes.GetNamedItem("name");
                if (node != null)
                {
                    m_str_name = node.Value;
                    m_bln_nameFlag = true;
                }

                // The relative path searches only the direct children of this element.
                // Every fdt:Value child is loaded and added to this variable.
                nodelist = p_xmlNode.SelectNodes("fdt:Value", nmsmgr);
                // Items are appended without clearing the list first, so loading into the same
                // instance twice keeps the earlier values too.
                for (i = 0; i <= nodelist.Count - 1; i++)
                {
                    //Create sub class and add to collection with individual data import
                    subClass = new CXML_Value();
                    subClass.LoadElement(nodelist[i]);
                    m_col_Value.Add(subClass);
                }
            }
            catch (Exception ex)
            {
                // Errors are only traced; fields set before the failure keep their values.
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in LoadElement method of CXML_DtmVariable: " + ex.Message);
            }
        }

        public void StoreElement(ref XmlNode p_xmlNode)
        {
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "nodeId", m_str_nodeId, m_bln_nodeIdFlag);
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "name", m_str_name, m_bln_nameFlag);
            // CreateElements removes the existing fdt:Value children before writing one per list
            // item, so the node ends up matching the list. Attributes whose flag is false are left
            // as they were on the node.
            CXML_Helper.CreateElements(ref p_xmlNode, "fdt:Value", m_col_Value, "fdt");
        }
        #endregion

        #region Constructor

        public CXML_DtmVariable()
        {

        }
        #endregion
    }
}
