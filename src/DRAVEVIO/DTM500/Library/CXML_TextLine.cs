namespace DRAVEVIO.DTM500.Library
{
	using System;
	using System.Xml;

	// contains Integer or string
	public class CXML_TextLine
	{

		private string nodeId
		{
			get{return m_str_nodeId;}
			set
			{
				this.m_str_nodeId = value;
				this.m_bln_nodeIdFlag = true;
			}
		}

		// Cannot create property suing the source type as there is a clash in names
		internal string xml_string
		{
			get{return m_str_string;}
			set
			{
				this.m_str_string = value;
				this.m_bln_stringFlag = true;
			}
		}

		private string m_str_nodeId = string.Empty; // Aside from the root element this should be a unique value.
		private string m_str_string = string.Empty; // Text component of the message

		// flags
		private bool m_bln_nodeIdFlag;
		private bool m_bln_stringFlag;

		public void LoadElement (XmlNode p_xmlNode)
		{
			System.Xml.XmlNode xmlNode = null;
			try
			{
				xmlNode = p_xmlNode.Attributes.GetNamedItem("fdt:nodeId");
				if (xmlNode != null)
				{
					// The attribute is matched by its prefixed name, so a different prefix for the
					// same namespace is not found.
					this.m_str_nodeId = System.Convert.ToString(xmlNode.Value, System.Globalization.CultureInfo.CurrentCulture);
					this.m_bln_nodeIdFlag = true;
				}
			
				xmlNode = p_xmlNode.Attributes.GetNamedItem("fdt:string");
				if (xmlNode != null)
				{
					this.m_str_string = System.Convert.ToString(xmlNode.Value, System.Globalization.CultureInfo.CurrentCulture);
					this.m_bln_stringFlag = true;
				}
			}
			catch (Exception err)
			{
				// On error, any fields already read stay set.
				Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in LoadElement method of CXML_TextLine: " + err.Message);
			}
		}

		public void StoreElement(ref XmlNode p_xmlNode)
		{
			// An attribute whose flag is unset is left out, even if its value is not empty.
			CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "fdt:nodeId", this.m_str_nodeId, this.m_bln_nodeIdFlag);
			CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "fdt:string", this.m_str_string, this.m_bln_stringFlag);
		}
	}

}
