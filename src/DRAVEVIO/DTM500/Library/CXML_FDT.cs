/*
 * Models the FDT root element: its optional fdt:nodeId attribute and the FDTUserMessage object
 * found in the document. LoadElement reads both from a node, and StoreElement writes them back
 * through CXML_Helper. The flag is set when nodeId was read or assigned, and it controls whether
 * StoreElement writes the attribute.
 */
namespace DRAVEVIO.DTM500.Library
{
	using System;
	using System.Xml;
	using System.Collections;

    public class CXML_FDT
    {
        private string m_str_nodeId = string.Empty;
        /// <summary>
        /// The FDTUserMessage property below returns an item only when this list holds exactly one.
        /// </summary>
        private ArrayList m_col_FDTUserMessage = new ArrayList();

        private string nodeId
        {
            get { return m_str_nodeId; }
            set
            {
                this.m_str_nodeId = value;
                this.m_bln_nodeIdFlag = true;
            }
        }

        /// <summary>
        /// The setter replaces only when the count is 1; with 0 or 2 or more it appends. For
        /// example, after two loads the count is 2, setting makes it 3, and the getter then returns
        /// null.
        /// </summary>
        internal CXML_FDTUserMessage FDTUserMessage
        {
            get
            {
                CXML_FDTUserMessage retVal = null;
                if (m_col_FDTUserMessage.Count == 1)//pick the only element
                {
                    retVal = (CXML_FDTUserMessage)m_col_FDTUserMessage[0];
                }
                else
                {
                    retVal = null;
                }
                return retVal;
            }
            set
            {
                if (m_col_FDTUserMessage.Count == 1)//remove already added element
                {
                    m_col_FDTUserMessage.RemoveAt(0);
                }
                //set directly
                m_col_FDTUserMessage.Add(value);
            }
        }

        // flags
        private bool m_bln_nodeIdFlag;


        public void LoadElement(XmlNode p_xmlNode)
        {
            System.Xml.XmlNode xmlNode = null;
            System.Xml.XmlNode FDTUserMessageNode = null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlNamespaceManager xmlNSmgr = new XmlNamespaceManager(xmlDoc.NameTable);
                xmlNSmgr.AddNamespace("user", "x-schema:FDTUserMessageSchema.xml");
                xmlNSmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

                // GetNamedItem matches the literal qualified name, so the attribute is found only
                // when it is written with the "fdt" prefix.
                xmlNode = p_xmlNode.Attributes.GetNamedItem("fdt:nodeId");
                if (xmlNode != null) {
                    this.m_str_nodeId = System.Convert.ToString(xmlNode.Value, System.Globalization.CultureInfo.CurrentCulture);
                    this.m_bln_nodeIdFlag = true;
                }

				// The leading "//" searches the whole owner document, not only this node's
				// subtree, and takes the first match in document order. The element must be in the
				// namespace bound to "user" above.
				FDTUserMessageNode = p_xmlNode.SelectSingleNode("//user:FDTUserMessage", xmlNSmgr);
                if (FDTUserMessageNode != null)
                {
                    CXML_FDTUserMessage objFDTUserMessage = new CXML_FDTUserMessage();
				    objFDTUserMessage.LoadElement(FDTUserMessageNode);
				    // Appends, so each repeated LoadElement on the same object adds another
				    // message.
				    m_col_FDTUserMessage.Add(objFDTUserMessage);
                }
            }
            catch (Exception err)
            {
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in LoadElement method of CXML_FDT: " + err.Message);
            }
        }

        public void StoreElement(ref XmlNode p_xmlNode) {
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "fdt:nodeId", this.m_str_nodeId, this.m_bln_nodeIdFlag);
            // Writes every FDTUserMessage object in the list as child elements, passing an empty
            // prefix.
            CXML_Helper.CreateElements(ref p_xmlNode, "FDTUserMessage", this.m_col_FDTUserMessage, "");
        }
    }
}
