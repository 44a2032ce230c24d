/*
 * Converts between message XML (text or file) and a CXML_FDT object tree, in both directions.
 * LoadXML and Load parse into one XmlDocument held in mDomDocument, created on first use by
 * CreateDOM, then pass its root through ParseXMLData and ParseRoot, which build a new CXML_FDT.
 * GenerateXML and Generate go the other way: GenerateXMLData finds the FDT root, and GenerateRoot
 * has m_obj_FDT write itself into that root and formats it. The document is then returned as text
 * or saved. Both the document and m_obj_FDT persist between calls, so one instance carries state
 * from a load into a later generate. Failures are traced and reported as a false result.
 */
namespace DRAVEVIO.DTM500.Library
{
	using System;
	using System.Xml;
	using System.Xml.Schema;
	//Class to Load and Generate DTG message XML

	public class CXMLLoad
	{
		/// <summary>
		/// Only set when the root is not FDT, by ParseXMLData or GenerateXMLData; later successful
		/// calls do not reset it.
		/// </summary>
		internal string errorString{get{return m_str_error;}}
		private string m_str_error = null;
		/// <summary>
		/// Shared by load and generate calls and created once, so every later call works on
		/// whatever the previous call left in it.
		/// </summary>
		private XmlDocument mDomDocument = null;
        /// <summary>
        /// Replaced by each ParseRoot run; the generate methods copy the caller's object here only
        /// when mDomDocument was still null.
        /// </summary>
        private CXML_FDT m_obj_FDT = null;

		/// <summary>
		/// Parses a message string into m_obj_FDT and hands it back through p_obj_FDT. Returns
		/// false if the text fails to load, the root element is not FDT or the object cannot be
		/// built; p_obj_FDT is left unchanged on a load failure.
		/// </summary>
		public bool LoadXML(string p_str_XMLStream, ref CXML_FDT p_obj_FDT, ref XmlSchemaSet p_obj_SchemaCache)
		{
			bool returnValue = false;

			if (mDomDocument == null)   
			{
				mDomDocument = CreateDOM();
			}
            mDomDocument.Schemas.Add(p_obj_SchemaCache);

			if (mDomDocument != null)
			{
				try
				{
					// Replaces the whole content of the document, including the empty FDT root
					// that CreateDOM put there.
					mDomDocument.LoadXml(p_str_XMLStream);
				}
                catch (Exception err)
				{
					returnValue = false;
                    Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in LoadXML method of CXMLLoad: " + err.Message);
					return returnValue;
				}
		
				// If the root is not FDT, parsing fails but the next line still hands out
				// m_obj_FDT from an earlier load, or null. For example, a first load of an FDT
				// message builds object A; a second load whose root is "X" returns false with
				// p_obj_FDT set to A.
				returnValue = ParseXMLData(ref mDomDocument);
                p_obj_FDT = m_obj_FDT;
			}
			return returnValue;
		}

		/// <summary>
		/// Same as LoadXML but reads from a file; the result is true only when the file loads, the
		/// root is FDT and the object is built.
		/// </summary>
		public bool Load(string p_str_XMLFilename, ref CXML_FDT p_obj_FDT, ref XmlSchemaSet p_obj_SchemaCache)
		{
			bool returnValue = true;

			if (mDomDocument == null)
			{
				mDomDocument = CreateDOM();
			}
            mDomDocument.Schemas.Add(p_obj_SchemaCache);

			if (mDomDocument != null)
			{
				try
				{
					// XmlDocument.Load takes a file path or URL; any read or parse exception is
					// caught below and leaves p_obj_FDT unchanged.
					mDomDocument.Load(p_str_XMLFilename);
				}
				catch(Exception err)
				{
					returnValue = false;
                    Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in LoadXML method of CXMLLoad: " + err.Message);
					return returnValue;
				}
		
				returnValue = ParseXMLData(ref mDomDocument);
                p_obj_FDT = m_obj_FDT;
			}
			return returnValue;
		}

		/// <summary>
		/// Compares the qualified name exactly, so a root written as "x:FDT" fails here, although
		/// GenerateXMLData matches by local name only.
		/// </summary>
		private bool ParseXMLData(ref XmlDocument p_xml_Document)
		{
			bool bRetVal = false;
			XmlNode		rootNode = null;

			rootNode = p_xml_Document.DocumentElement;

			if (rootNode.Name == "FDT")
			{
				bRetVal = ParseRoot(ref rootNode);
			}
			else
			{
				m_str_error = "The top level node is not 'FDT'";
				bRetVal = false;
			}
			return bRetVal;
			}

		/// <summary>
		/// CXML_FDT.LoadElement traces and swallows its own errors, so a partly read message still
		/// gives true here.
		/// </summary>
		private bool ParseRoot(ref XmlNode p_xml_node)
		{
			bool returnValue = false;

			try
			{
                m_obj_FDT = new CXML_FDT();
                m_obj_FDT.LoadElement(p_xml_node);
				
				returnValue = true;

				return returnValue;
			}
			catch(Exception err)
			{
				Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in ParseRoot method of CXMLLoad: " + err.Message);
				returnValue = false;
				return returnValue;
			}
		}


		/// <summary>
		/// Once mDomDocument exists from any earlier load or generate, p_obj_FDT is ignored and the
		/// stored m_obj_FDT is written instead. For example, LoadXML building A followed by
		/// GenerateXML(ref s, ref B) puts A into s.
		/// </summary>
		public bool GenerateXML(ref string p_str_XMLStream, ref CXML_FDT p_obj_FDT)
		{
			bool returnValue = false;
			bool bRetVal = false;

            try
			{
				if (mDomDocument == null)
				{
					mDomDocument = CreateDOM();
                    m_obj_FDT = p_obj_FDT;
				}

				bRetVal = GenerateXMLData(ref mDomDocument);

				if (bRetVal)
				{
					// The output string is only changed when generation succeeds; on false it
					// keeps the caller's value.
					p_str_XMLStream = mDomDocument.OuterXml;
				}
			    returnValue = bRetVal;
				return returnValue;
			}
            catch (Exception err)
			{
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in GenerateXML method of CXMLLoad: " + err.Message);
				returnValue = false;
				return returnValue;
			}
		}

        /// <summary>
        /// Follows the same rules as GenerateXML, but saves the document to a file; the file is
        /// only written when generation succeeds.
        /// </summary>
        public bool Generate(string p_str_XMLFilename, ref CXML_FDT p_obj_FDT)
		{
			bool returnValue = false;
			bool bRetVal = false;

            try
			{
				if(mDomDocument == null)
				{
					mDomDocument = CreateDOM();
                    m_obj_FDT = p_obj_FDT;
				}

				bRetVal = GenerateXMLData(ref mDomDocument);

				if(bRetVal)
				{
					mDomDocument.Save(p_str_XMLFilename);
				}
			    returnValue = bRetVal;
				return returnValue;
			}
			catch(Exception err)
			{
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in Generate method of CXMLLoad: " + err.Message);
				returnValue = false;
				return returnValue;
			}
		}

		private bool GenerateXMLData(ref XmlDocument p_xml_Document)
		{
			bool bRetVal = false;
			XmlNode		rootNode = null;

			// Finds the root named FDT, in any namespace, directly under the document; after a load
			// whose root differs, generation fails with the same error text.
			rootNode = p_xml_Document.SelectSingleNode("*[local-name()='FDT']");
            if (rootNode != null)
            {
                bRetVal = GenerateRoot(ref rootNode);
            }
            else
            {
                m_str_error = "The top level node is not 'FDT'";
                bRetVal = false;
            }
			return bRetVal;
		}

		/// <summary>
		/// Writes the object's attributes and children into the existing root, then formats the
		/// node with an empty insert-before string. If m_obj_FDT is null, StoreElement throws and
		/// the catch turns that into false.
		/// </summary>
		private bool GenerateRoot(ref XmlNode p_xml_node)
		{
			bool returnValue = false;
            string strInsertBefore = string.Empty;
            CXML_Helper objHelper;

			try
			{
                strInsertBefore = "";
                objHelper = new CXML_Helper();
                m_obj_FDT.StoreElement(ref p_xml_node);
                objHelper.PrettyFormatXMLDoc(ref p_xml_node, strInsertBefore);
				returnValue = true;
				return returnValue;
			}
			catch(Exception err)
			{
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in GenerateRoot method of CXMLLoad: " + err.Message);
				returnValue = false;
				return returnValue;
			}
		}

		/// <summary>
		/// Builds a new document holding the XML declaration and an empty FDT root that carries the
		/// default and fdt namespace declarations as attributes. The element itself is created
		/// without a namespace URI.
		/// </summary>
		private static System.Xml.XmlDocument	CreateDOM()
		{
			System.Xml.XmlDocument outputDomDocument = null;
            System.Xml.XmlNode processingInstruction = null;
            System.Xml.XmlElement domProcessingInstructionElement = null;

			try
			{
				outputDomDocument = new System.Xml.XmlDocument();

                processingInstruction = outputDomDocument.CreateProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                // The new document has no children yet, so Item(0) is null and InsertBefore places
                // the declaration as the only node.
                processingInstruction = outputDomDocument.InsertBefore(processingInstruction, outputDomDocument.ChildNodes.Item(0));
                // Create first FDT element with xml version key
                domProcessingInstructionElement = outputDomDocument.CreateElement("FDT");
                // The default namespace for newly entered elements is xmlns.
                domProcessingInstructionElement.SetAttribute("xmlns", "x-schema:FDTUserMessageSchema.xml");
                domProcessingInstructionElement.SetAttribute("xmlns:fdt", "x-schema:FDTDataTypesSchema.xml");
                // now Insert this DOM in to the document
                outputDomDocument.InsertAfter(domProcessingInstructionElement, processingInstruction);
                return outputDomDocument;
			}
            catch (Exception err)
			{
                // Returns whatever was built before the failure, which can be null if the document
                // itself was not created.
                Debugging.TraceMessage(TraceLevel.TRC_ERROR, "Error occred in CreateDOM method of CXMLLoad: " + err.Message);
				return outputDomDocument;
			}
		}	
	}
}
