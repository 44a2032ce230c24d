/*
 * Holds one variant value element: its nodeId and dataType attributes and a list of fdt:StringData
 * children. LoadElement reads them from a node, and StoreElement writes them back through
 * CXML_Helper. dataType is kept as the raw attribute string and is only mapped to and from
 * Fdt_dataType through StrToEnum_dataType and EnumToStr_dataType. An unrecognised string therefore
 * reads as fdt_dataType_Ndef, but is still written back unchanged.
 */
namespace DRAVEVIO.DTM500.Library
{
	using System;
	using System.Xml;
	using System.Collections;

	// For Unsigned Long and Long types
	// also for binary or hexadecimal types
    // only one Stringdata
	public class CXML_Variant
	{
		private string m_str_nodeId = string.Empty;
		/// <summary>
		/// Raw attribute text, kept as read so that StoreElement writes it back exactly.
		/// </summary>
		private string m_str_dataType = string.Empty;
		private ArrayList m_col_StringData = new ArrayList();

		private string nodeId
		{
			get{return m_str_nodeId;}
			set
			{
				this.m_str_nodeId = value;
				this.m_bln_nodeIdFlag = true;
			}
		}

		/// <summary>
		/// The getter maps case-sensitively: "float" gives fdt_float, while "Float" gives
		/// fdt_dataType_Ndef. Setting fdt_dataType_Ndef stores "" and still sets the flag, so an
		/// empty value is passed on to StoreElement as defined.
		/// </summary>
		internal Fdt_dataType dataType
		{
			get
			{
				return StrToEnum_dataType(m_str_dataType);
			}
			set
			{
				this.m_str_dataType = EnumToStr_dataType(value);
				this.m_bln_dataTypeFlag = true;
			}
		}

		/// <summary>
		/// Same rules as the single-item property of CXML_FDT: the getter returns null unless
		/// exactly one item is held, and the setter appends when the count is not 1.
		/// </summary>
		internal CXML_StringData stringdata
		{
			get
			{
				CXML_StringData retVal = null;
				if (m_col_StringData.Count == 1)//pick the only element
				{
					retVal = (CXML_StringData)m_col_StringData[0];
				}
				else
				{
					retVal = null;
				}
				return retVal;
			}
			set
			{
				if (m_col_StringData.Count == 1)//remove already added element
				{
                    m_col_StringData.RemoveAt(0);
                }
                //set directly
                m_col_StringData.Add(value);
            }
		}

		// flags
		private bool m_bln_nodeIdFlag;
		private bool m_bln_dataTypeFlag;


		/// <summary>
		/// Covers the same twenty names as EnumToStr_dataType, so each listed string maps to an
		/// enum value and back to the same text.
		/// </summary>
		private static Fdt_dataType StrToEnum_dataType(String str_dataType)
		{
			Fdt_dataType enum_dataType;

			switch (str_dataType)
			{
				case "byte":
					enum_dataType = Fdt_dataType.fdt_byte;
					break;
				case "float":
					enum_dataType = Fdt_dataType.fdt_float;
					break;
				case "double":
					enum_dataType = Fdt_dataType.fdt_double;
					break;
				case "int":
					enum_dataType = Fdt_dataType.fdt_int;
					break;
				case "unsigned":
					enum_dataType = Fdt_dataType.fdt_unsigned;
					break;
				case "enumerator":
					enum_dataType = Fdt_dataType.fdt_enumerator;
					break;
				case "bitEnumerator":
					enum_dataType = Fdt_dataType.fdt_bitEnumerator;
					break;
				case "index":
					enum_dataType = Fdt_dataType.fdt_index;
					break;
				case "ascii":
					enum_dataType = Fdt_dataType.fdt_ascii;
					break;
				case "packedAscii":
					enum_dataType = Fdt_dataType.fdt_packedAscii;
					break;
				case "password":
					enum_dataType = Fdt_dataType.fdt_password;
					break;
				case "bitString":
					enum_dataType = Fdt_dataType.fdt_bitString;
					break;
				case "hexString":
					enum_dataType = Fdt_dataType.fdt_hexString;
					break;
				case "date":
					enum_dataType = Fdt_dataType.fdt_date;
					break;
				case "time":
					enum_dataType = Fdt_dataType.fdt_time;
					break;
				case "dateAndTime":
					enum_dataType = Fdt_dataType.fdt_dateAndTime;
					break;
				case "duration":
					enum_dataType = Fdt_dataType.fdt_duration;
					break;
				case "binary":
					enum_dataType = Fdt_dataType.fdt_binary;
					break;
				case "structured":
					enum_dataType = Fdt_dataType.fdt_structured;
					break;
				case "dtmSpecific":
					enum_dataType = Fdt_dataType.fdt_dtmSpecific;
					break;
				default :
					enum_dataType = Fdt_dataType.fdt_dataType_Ndef;
					break;
			}
			return enum_dataType;
		}

		/// <summary>
		/// Any value without a case, fdt_dataType_Ndef included, becomes the empty string.
		/// </summary>
		private static String EnumToStr_dataType(Fdt_dataType enum_dataType)
		{
			String str_dataType = string.Empty;

			switch (enum_dataType)
			{
				case Fdt_dataType.fdt_byte:
					str_dataType = "byte";
					break;
				case Fdt_dataType.fdt_float:
					str_dataType = "float";
					break;
				case Fdt_dataType.fdt_double:
					str_dataType = "double";
					break;
				case Fdt_dataType.fdt_int:
					str_dataType = "int";
					break;
				case Fdt_dataType.fdt_unsigned:
					str_dataType = "unsigned";
					break;
				case Fdt_dataType.fdt_enumerator:
					str_dataType = "enumerator";
					break;
				case Fdt_dataType.fdt_bitEnumerator:
					str_dataType = "bitEnumerator";
					break;
				case Fdt_dataType.fdt_index:
					str_dataType = "index";
					break;
				case Fdt_dataType.fdt_ascii:
					str_dataType = "ascii";
					break;
				case Fdt_dataType.fdt_packedAscii:
					str_dataType = "packedAscii";
					break;
				case Fdt_dataType.fdt_password:
					str_dataType = "password";
					break;
				case Fdt_dataType.fdt_bitString:
					str_dataType = "bitString";
					break;
				case Fdt_dataType.fdt_hexString:
					str_dataType = "hexString";
					break;
				case Fdt_dataType.fdt_date:
					str_dataType = "date";
					break;
				case Fdt_dataType.fdt_time:
					str_dataType = "time";
					break;
				case Fdt_dataType.fdt_dateAndTime:
					str_dataType = "dateAndTime";
					break;
				case Fdt_dataType.fdt_duration:
					str_dataType = "duration";
					break;
				case Fdt_dataType.fdt_binary:
					str_dataType = "binary";
					break;
				case Fdt_dataType.fdt_structured:
					str_dataType = "structured";
					break;
				case Fdt_dataType.fdt_dtmSpecific:
					str_dataType = "dtmSpecific";
					break;
				default :
					str_dataType = "";
					break;
			}
			return str_dataType;
		}


		public void LoadElement (XmlNode p_xmlNode)
		{
			XmlNodeList xmlNodeList = null;
			System.Xml.XmlNode xmlNode = null;
			int i = 0;
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				XmlNamespaceManager xmlNSmgr = new XmlNamespaceManager(xmlDoc.NameTable);
				xmlNSmgr.AddNamespace("abc", "x-schema:FDTUserMessageSchema.xml");
				xmlNSmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");

				// Reads the unprefixed "nodeId", unlike CXML_FDT and CXML_TextLine, which read
				// "fdt:nodeId". An attribute written as fdt:nodeId is not picked up here.
				xmlNode = p_xmlNode.Attributes.GetNamedItem("nodeId");
				if (xmlNode != null)
				{
					this.m_str_nodeId = System.Convert.ToString(xmlNode.Value, System.Globalization.CultureInfo.CurrentCulture);
					this.m_bln_nodeIdFlag = true;
				}

				xmlNode = p_xmlNode.Attributes.GetNamedItem("dataType");
				if (xmlNode != null)
				{
					this.m_str_dataType = System.Convert.ToString(xmlNode.Value, System.Globalization.CultureInfo.CurrentCulture);
					this.m_bln_dataTypeFlag = true;
				}

				// Only the fdt:StringData children of this node are added. Loading again on the
				// same object appends more items.
				xmlNodeList = p_xmlNode.SelectNodes("fdt:StringData", xmlNSmgr);

				// Builds one CXML_StringData for each matched child, in document order; an empty
				// list adds nothing.
				for (i=0; (i <= (xmlNodeList.Count -1)); i ++)
				{
					CXML_StringData stringdataNode = new CXML_StringData();
					stringdataNode.LoadElement(xmlNodeList[i]);
					m_col_StringData.Add(stringdataNode);
				}
			}
			catch (Exception err)
			{
				Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in LoadElement method of CXML_Variant: " + err.Message);
			}
		}

		public void StoreElement(ref XmlNode p_xmlNode)
		{
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "nodeId", this.m_str_nodeId, this.m_bln_nodeIdFlag);
            CXML_Helper.SetOrCreateAttributeIfDefined(ref p_xmlNode, "dataType", this.m_str_dataType, this.m_bln_dataTypeFlag);
			// Writes every collected StringData item back as an "fdt:StringData" child, using the
			// fdt prefix, in list order.
			CXML_Helper.CreateElements(ref p_xmlNode, "fdt:StringData", this.m_col_StringData, "fdt");
		}
	}

}
