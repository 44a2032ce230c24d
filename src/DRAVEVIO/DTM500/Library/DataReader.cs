using System;
using System.Collections.Generic;
using System.Xml;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// This class is used to read an XML file into a dictionary collection.
    /// </summary>
    /// <example> 
    /// DataReader = "Test.XML"
    /// String strBusAddress = DataReader("ShortAddress")
    /// </example>

    public class DataReader
    {
        private XmlDocument objDataReader;
        private Dictionary<string, string> objCollection ;

        /// <summary>
        ///  This constructor is used to create a new instance of the class dataReader
        /// </summary>
        /// <param name="sFileName">string</param>

        internal DataReader(string sFileName)
        {
            objDataReader = new XmlDocument();
            // With no resolver, Load fetches no external DTDs or entities.
            objDataReader.XmlResolver = null;
            objDataReader.Load(sFileName);
            ParseXML();
         }

        private void ParseXML()
        {
            objCollection = new Dictionary<string, string>();
            // Reads the direct children of the root element.
            foreach (XmlNode objNode in objDataReader.DocumentElement.ChildNodes)
            {
                if (objNode.NodeType == XmlNodeType.Element)
                {
                    // Add throws ArgumentException on a repeated element name, so each setting may
                    // appear only once.
                    objCollection.Add(objNode.Name, objNode.InnerText);
                }
            }
        }

        /// <summary>
        /// This function returns the corresponding value of the key if exists. If the key does not exists a empty string is returned.
        /// </summary>
        /// <param name="sKey">Key used to search for the corersponding value.</param>
        /// <returns>The corresponding value for the key if found or an empty string.</returns>
        internal string GetValue(string sKey)
        {
            try
            {
                // A missing key gives an empty string. A null key throws ArgumentNullException,
                // which is not caught.
                return objCollection[sKey];
            }
            catch (KeyNotFoundException)
            {
                return string.Empty;
            }
        }
    }
}
