using System;
using System.Xml;
using System.Globalization;
using System.IO;
using System.Collections;
using DRAVEVIO.DTM500.Debugger;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Class for filter handling in the DTM applets CM Asyncrone
    /// and CM Recorder.
    /// </summary>
    /// <history>
    ///   <table>
    ///     <item>
    ///       <term>Date</term>
    ///       <description>Name and Description</description>
    ///     </item>
    ///     <item>
    ///       <term>050903</term> 
    ///       <description>CM filter handling.
    ///       </description>
    ///     </item>
    ///   </table>
    /// </history>
    public class CMHelp
    {
        #region Attributes

        /// <summary>
        /// Object of type XML file.
        /// </summary>
        private XmlDocument objXmlDoc;

        /// <summary>
        /// Used for getting debug and trace 
        /// service.
        /// </summary>
        private const string strComponentName = "CMHelp";
        #endregion Attributes

        /// <summary>
        /// Table that keeps track on every record that each file has stored.
        /// This is to support the RecordNo tag of the xml file.
        /// </summary>
        private Hashtable objTableRecordName;

        /// <summary>
        /// Stores the number to be used on a new saved filter.
        /// Set in OpenXML method.
        /// </summary>
        private int intFilterNo = 0;

        /// <summary>
        /// Used for storing the XML schema in memory.
        /// </summary>
        private string strXmlSchema;

        /// <summary>
        /// When this value is true then something to serious 
        /// has happend and the contents should NOT be saved to 
        /// disk.
        /// </summary>
        private bool blnError = false;

        /// <summary>
        /// Filepath to the current xml file.
        /// </summary>
        private string strFileName;

        #region public Methods

        /// <summary>
        /// Open and validate the XML file. If file doesnt exist, it is created with the specified name.
        /// </summary>
        /// <param name="FileName">XML file.</param>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>191002</term>
        ///       <description>Open the XML File and validate it so it's correct.
        ///                    This method is only called by the CMSequence method
        ///                    AddFilterToFile
        ///       </description>
        ///     </item>
        ///     <item>
        ///       <term>050903</term> 
        ///       <description>Opens and loads the supplied xml file.
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        public bool OpenXML(string FileName)
        {
            // Loads the filter file into a new in-memory document, or a default empty document,
            // and rebuilds the record name table and the highest filter number. Every filter call
            // on this class assumes OpenXML ran before it.
            IDlg dlgRef;
            XmlNodeList objNode;
            int intValue;
            bool Result;
            string TempStr;

            try
            {
                strFileName = FileName;


                dlgRef = Dlg.GetInstance;
                // The schema path is written into the default document only; it is not used to
                // validate loaded files.
                strXmlSchema = dlgRef.GetInstallationRoot + @"\CMSchema.xsd";
                dlgRef = null;

                //Kompiltera upp Dommet
                objXmlDoc = new XmlDocument();
                // With no resolver, external resources such as the schema or DTDs are not fetched
                // while loading.
                objXmlDoc.XmlResolver = null;

                if (File.Exists(strFileName))
                {
                    objXmlDoc.Load(strFileName);
                }
                else
                {
                    //File didnt exist. Load some default data.
                    LoadDefaultData();
                }

                //By learning the hard way, we now initiate the hashtable before counting
                //the number of records.
                objTableRecordName = new Hashtable();


                //Count the number of different records and the highest FilterNo
                objNode = objXmlDoc.SelectNodes("//CMRecords");    //606,610 03-02-27

                intValue = 0;
                
                if(objNode.Count > 0)
                {
                foreach (XmlNode nNode in objNode)
                {
            
                    TempStr = nNode.Attributes["RecordName"].InnerXml;
            
                    // A FilterNo that is not numeric throws FormatException, which the catch below
                    // does not handle.
                    if (intValue < Convert.ToInt32(nNode.Attributes["FilterNo"].InnerXml, CultureInfo.CurrentCulture))
                    {
                        intValue = Convert.ToInt32(nNode.Attributes["FilterNo"].InnerXml, CultureInfo.CurrentCulture);
                    }
            
                    //If table doesnt contain recordname then add it.
                    if (!objTableRecordName.ContainsKey(TempStr))
                    {
                        // Record names get numbers in order of first appearance: 1, 2, 3...
                        objTableRecordName.Add(TempStr, objTableRecordName.Count + 1);
                    }
                }
                // New filters are numbered after the highest existing one. If there are no filters
                // the previous value is kept, so numbering continues from the last opened file.
                intFilterNo = intValue;
                }
              Result = true;

                return Result;
            }
            catch (NullReferenceException e)
            {
                // Only a null reference, for example a missing attribute, is caught; load errors
                // from XmlDocument are thrown to the caller.
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMHelp.strComponentName, 
                    Severity.Error, e.Message + " : " + e.StackTrace);
                Result = false;
                return Result;
            }
        }


        /// <summary>
        /// Loads some default data into memory. This is used when a XML file hasnt been found.
        /// </summary>
        private void LoadDefaultData()
        {
            string DefaultData;

            // A root element with no filters. Element and schema location match what the rest of
            // the class expects at ChildNodes[1].
            DefaultData = "<?xml version='1.0'?>" +
                          "<CMRECORD " +
                          "xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:noNamespaceSchemaLocation='" +
                          this.strXmlSchema + "'>" +
                          "</CMRECORD>";
            objXmlDoc.InnerXml = DefaultData;
        }


        /// <summary>
        /// Close the XML file and release all settings in memory.
        /// </summary>
        public void CloseXML()
        {
            // Only the in-memory document is dropped; changes are kept only if SaveFilter was
            // called.
            if (objXmlDoc != null)
            {
                objXmlDoc = null;
            }
        }

        /// <summary>
        /// Delete a record Filter from the stored XML file (AND from memory).
        /// </summary>
        /// <param name="p">Record name</param>
        /// <param name="p_2">Response Code</param>
        /// <param name="enmErrorCode">DoAction</param>
        /// <returns>If the filter exist we get a node list with length 1 => meaning we have found the correct 
        /// filter element</returns>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>191002</term>
        ///       <description>Delete a filter from the stored XML file.
        ///                    If the node was not found it doesnt matter.
        ///       </description>
        ///     </item>
        ///     <item>
        ///       <term>050903</term> 
        ///       <description>Delete the supplied filter from file and from memory.
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        public bool DeleteFilterFromFile(string p, string p_2, int enmErrorCode)
        {
            // -1 deletes the first node that matches by record name, response code and code, not a
            // node chosen by filter number.
            return DeleteFilterFromFile(-1, p, p_2, enmErrorCode);
        }

        /// <summary>
        /// Delete a record Filter from the stored XML file (AND from memory).
        /// </summary>
        /// <param name="p">Record name</param>
        /// <param name="p_2">Response Code</param>
        /// <param name="enmErrorCode">DoAction</param>
        /// <returns>If the filter exist we get a node list with length 1 => meaning we have found the correct 
        /// filter element</returns>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>191002</term>
        ///       <description>Delete a filter from the stored XML file.
        ///                    If the node was not found it doesnt matter.
        ///       </description>
        ///     </item>
        ///     <item>
        ///       <term>050903</term> 
        ///       <description>Delete the supplied filter from file and from memory.
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        public bool DeleteFilterFromFile(int filterno, string p, string p_2, int enmErrorCode)
        {
            XmlNodeList Node;

            try
            {
            // The int goes into the DoActionNo attribute test, which stores the error code.
            Node = MatchFilterData(p, p_2, enmErrorCode.ToString(CultureInfo.CurrentCulture));

            // Nothing is deleted when no node matches, yet true is returned; the document is also
            // not saved here.
            if (Node.Count > 0)
            {
                //Delete the node.
                if (filterno == -1)
                {
                    DeleteFilterNode(Node[0]);
                }
                else
                {
                    // With a filter number, that node is deleted even when it is not the one
                    // matched above.
                    XmlNode kNode = objXmlDoc.SelectSingleNode("//CMRecords[@FilterNo = '" + filterno.ToString(CultureInfo.CurrentCulture) + "']");
                    if (kNode != null)
                    {
                        DeleteFilterNode(kNode);
                    }
                }
            }
                return true;
            }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMHelp.strComponentName, 
                 Severity.Error, e.Message + " : " + e.StackTrace);
                return false;
            }

        }

        /// <summary>
        /// Match Filter Data
        /// </summary>
        /// <param name="p">RecordName</param>
        /// <param name="p_2">ResponseCode</param>
        /// <param name="enmErrorCode">DoAction</param>
        private XmlNodeList MatchFilterData(string p, string p_2, string enmErrorCode)
        {
            // Values are placed straight into the XPath, so a quote inside a name or code breaks
            // the query.
            return objXmlDoc.SelectNodes("//CMRecords[@RecordName = '" + p + "'and @RecordCode = '" + p_2 + "'and @DoActionNo = '" + enmErrorCode + "']");
        }
        /// <summary>
        /// Delete the filter node.
        /// It doesnt exist in the XML file => end cleared
        /// </summary>
        private void DeleteFilterNode(XmlNode objNode)
        {
            if (objNode != null)
            {
                // ChildNodes[1] is the root element after the XML declaration; a file with no
                // declaration or with other leading nodes would point this elsewhere.
                objXmlDoc.ChildNodes[1].RemoveChild(objNode);
            }
        }

        /// <summary>
        /// Save a filter to the actual file above.
        /// </summary>
        /// <param name="recordName">The record name.</param>
        /// <param name="responseCode">The filter string. Ex. "*0x9C"</param>
        /// <param name="errorCode">The string "ErrorCode".</param>
        /// <param name="doAction">The string "DoActionNo".</param>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>191002</term>
        ///       <description>Save a filter to the specific file
        ///       
        ///       </description>
        ///     </item>
        ///     <item>
        ///       <term>050903</term> 
        ///       <description>Save the supplied filter to file.
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        public bool SaveFilterToFile(string recordName, string responseCode, int errorCode, int doAction)
        {
            // Adds the filter unless an identical one exists, then writes the whole document to
            // disk.
            try
            {
            //Always add a new item
            AddDataToFilter(recordName, responseCode, errorCode.ToString(CultureInfo.CurrentCulture), doAction.ToString(CultureInfo.CurrentCulture), -1);

            SaveFilter();
            }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMHelp.strComponentName, 
                 Severity.Error, e.Message + " : " + e.StackTrace);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Saves the filter to disk.
        /// Attention ! If blnError is TRUE then the data during load of the file had some error
        /// and the file WILL NOT BE SAVED.
        /// </summary>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>191002</term>
        ///       <description>Saves the XML into a file 
        ///         ==> CMHelp.SaveFilterToFile(ref Path As String, ByRef p As String, ByRef p_2 As String, ByRef p_3 As Integer, ByRef p_4 As Integer)
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        public void SaveFilter()
        {
            // blnError is never set in this class, so the save always runs.
            if (!blnError)
            {
                if (!string.IsNullOrEmpty(strFileName))
                {
                    objXmlDoc.Save(strFileName);
                }
                else
                {
                    //Just to satisfy the loaded application no pain No gain here.
                    //Neat eh ?
                    FileStream dumDoum;
                    // With no file name the document goes to "test.xml" in the current working
                    // directory.
                    dumDoum = File.Create("test.xml");
                    dumDoum.Close();
                    objXmlDoc.Save("test.xml");
                }
            }
        }

        /// <summary>
        /// Create attributes in the xml file.
        /// </summary>
        /// <param name="key">The attribute name.</param>
        /// <param name="data">The attribute value.</param>
        /// <param name="objElement">Xml element to work in.</param>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>191002</term>
        ///       <description>Create attributes in the applet element.
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        private void CreateAtrribute(string key, string data, ref XmlElement objElement)
        {
            XmlAttribute itmAttribute;
            itmAttribute = objXmlDoc.CreateAttribute(key);
            itmAttribute.InnerXml = data;
            objElement.Attributes.Append(itmAttribute);
        }

        /// <summary>
        /// Create element to the document node, that have been received as indata,
        /// with all the data included.
        /// </summary>
        /// <param name="p">The function.</param>
        /// <param name="p_2">The response code.</param>
        /// <param name="enmErrorCode">The Error codes</param>
        /// <param name="enmErrorActionCode">
        ///	  How to handel the record
        /// See the Record class for details</param>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>191002</term>
        ///       <description>Create elements to the document node,
        ///        that have been recived as indata, with all the data included.
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        private void CreateElement(string p, string p_2, string enmErrorCode, string enmErrorActionCode, ref XmlElement objElement, int filterNo, string RecordNo)
        {
            // The element passed in is replaced, so the one the caller created is discarded.
            objElement = objXmlDoc.CreateElement("CMRecords");

            CreateAtrribute("RecordName", p, ref objElement);
            CreateAtrribute("RecordCode", p_2, ref objElement);
            // The error code is stored as DoActionNo and the action as ErrorCodeNo; readers expect
            // this same swap.
            CreateAtrribute("DoActionNo", enmErrorCode, ref objElement);
            CreateAtrribute("ErrorCodeNo", enmErrorActionCode, ref objElement);
            CreateAtrribute("RecordNo", RecordNo, ref objElement);

            // -1 takes the next number after the highest one seen; an explicit number keeps the
            // filter's identity when it is edited.
            if (filterNo == -1)
            {
                //Increase the filter number
                CreateAtrribute("FilterNo", Convert.ToString(intFilterNo = intFilterNo + 1, CultureInfo.CurrentCulture), ref objElement);
            }
            else
            {
                CreateAtrribute("FilterNo", Convert.ToString(filterNo, CultureInfo.CurrentCulture), ref objElement);
            }

            // The element is appended to the root here.
            objXmlDoc.ChildNodes[1].AppendChild(objElement);
        }


        /// <summary>
        /// Add a filter to the current loaded file.
        /// </summary>
        /// <param name="p">The Function name(always CM040).</param>
        /// <param name="p_2">The Filter string.</param>
        /// <param name="enmErrorCode">The action code.</param>
        /// <param name="enmErrorActionCode">The error code belonging to the filter string.</param>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>050903</term> 
        ///       <description>Add the supplied filter to the file. 
        ///       New implementation.
        ///       
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        public void AddDataToFilter(string p, string p_2, string enmErrorCode, string enmErrorActionCode, int filterNo)
        {
            XmlElement objElement;

            // A filter with the same record name, response code and error code is not added twice.
            if (MatchFilterData(p, p_2, enmErrorCode).Count == 0)
            {
                objElement = objXmlDoc.CreateElement("CMRecords");

                // Records share a RecordNo by name; a new name gets the next number in the table.
                if (!objTableRecordName.ContainsKey(p))
                {
                    //There are no other records in the file that have the supplied record name
                    CreateElement(p, p_2, enmErrorCode, enmErrorActionCode, ref objElement, filterNo, Convert.ToString(objTableRecordName.Count + 1, CultureInfo.CurrentCulture));
                    //Also save this record name mostly to save some time when using this application.
                    objTableRecordName.Add(p, objTableRecordName.Count + 1);
                }
                else
                {
                    //There are other records with the same name, add the filter using the right 
                    //RecordNo-tag.
                    CreateElement(p, p_2, enmErrorCode, enmErrorActionCode, ref objElement, filterNo, Convert.ToString(objTableRecordName[p], CultureInfo.CurrentCulture));
                }
                // The element is appended a second time. An XmlNode can have only one parent, so
                // this moves it to the same last place and no copy is made.
                objXmlDoc.ChildNodes[1].AppendChild(objElement);
            }
     }

        /// <summary>
        ///This takes the current Xml file path, node list to find and an array to add parameters to.
        /// </summary>
        /// <param name="recordName">Function name. Ex. CM040</param>
        /// <param name="filterCollection">Array containing the existing filters.</param>
        /// <returns>True if the filters were read.</returns>
        /// <history>
        ///   <table>
        ///     <item>
        ///       <term>Date</term>
        ///       <description>Name and Description</description>
        ///     </item>
        ///     <item>
        ///       <term>191002</term>
        ///       <description>Get the nodes in the xml file
        ///       </description>
        ///     </item>
        ///     <item>
        ///       <term>050903</term> 
        ///       <description>Reads all filter data from a file and loads it into the supplied array.
        ///       </description>
        ///     </item>
        ///   </table>
        /// </history>
        public bool GetFilterFromFile(string recordName, ArrayList filterCollection)
        {
            try
            {
                //Validate supplied array.
                if (filterCollection == null)
                {
                    return false;
                }


            XmlNodeList objNode;

            // Returns every stored filter for the record in document order; none found still gives
            // true with an empty collection.
            objNode = objXmlDoc.SelectNodes("//CMRecords[@RecordName = '" + recordName + "']");

            CMFilterItem objFilterRec;
            foreach (XmlNode nNode in objNode)
            {
                objFilterRec = new CMFilterItem();

                objFilterRec.ResponseCode = nNode.Attributes["RecordCode"].InnerXml;
                // DoActionNo holds the error code and ErrorCodeNo the action, as CreateElement
                // writes them.
                objFilterRec.ErrorCode = Convert.ToInt32(nNode.Attributes["DoActionNo"].InnerXml, CultureInfo.CurrentCulture);
                objFilterRec.ErrorActionCode = Convert.ToInt32(nNode.Attributes["ErrorCodeNo"].InnerXml, CultureInfo.CurrentCulture);

                filterCollection.Add(objFilterRec);
                objFilterRec = null;
            }

            return true;
        }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMHelp.strComponentName, 
                    Severity.Error, e.Message + " : " + e.StackTrace);
                return false;
            }
        }
        
        /// <summary>
        /// Get the specified filter from the xml according to the parameter 
        /// passed. use the filter number attribute.
        /// The attributes are:
        /// RecordCode -> ResponseCode
        /// DoActionNo -> ErrorCode
        /// ErrorCodeNo -> CMFilterItem.ErrorActionCode
        /// </summary>
        /// <param name="filterNr">The Filter number to look for.</param>
        /// <param name="objFilterItem">The item to put the found nodes into.</param>
        public bool Get1FilterFromFile(int filterNr, CMFilterItem objFilterItem)
        {
            if (objFilterItem == null)
            {
                return false;
            }

            // A missing filter number gives a null node, and false is returned.
            XmlNode nNode = objXmlDoc.SelectSingleNode("//CMRecords[@FilterNo = '" + filterNr + "']");
            if (nNode == null)
            {
                return false;
            }

            objFilterItem.ResponseCode = nNode.Attributes["RecordCode"].InnerXml;
            objFilterItem.ErrorCode = Convert.ToInt32(nNode.Attributes["DoActionNo"].InnerXml, CultureInfo.CurrentCulture);
            objFilterItem.ErrorActionCode = Convert.ToInt32(nNode.Attributes["ErrorCodeNo"].InnerXml, CultureInfo.CurrentCulture);

            return true;
        }

        /// <summary>
        /// Edit/replace the supplied filter at the supplied row.
        /// </summary>
        /// <param name="filterNr">Filter number.</param>
        /// <param name="recordName">Filter name e.g CMCommac.</param>
        /// <param name="responseCode">Response code.</param>
        /// <param name="errorCode">Error code.</param>
        /// <param name="doAction">Action code.</param>
        public bool EditFilterInFile(int filterNr, string recordName, string responseCode, int errorCode, int doAction)
        {
            // Replaces the filter with the given number by deleting it and adding a new one that
            // keeps the same FilterNo. The document is not saved here.
            XmlNode kNode;

            try
            {
            //Get the row we search for
            kNode = objXmlDoc.SelectSingleNode("//CMRecords[@FilterNo = '" + filterNr.ToString(CultureInfo.CurrentCulture) + "']");

            if (kNode != null)
            {
                //First remove all information on the row. If we dont remove all information in the row, new 
                //child nodes will be add to the old nodes instead of replace their values.
                DeleteFilterNode(kNode);

                //Add the modified row
                AddDataToFilter(recordName, responseCode, errorCode.ToString(CultureInfo.CurrentCulture), doAction.ToString(CultureInfo.CurrentCulture), filterNr);
            }

            return true;
            }
            catch (NullReferenceException e)
            {
                MCM.objDTGDebuggerHelper.DTGTraceMessage(CMHelp.strComponentName, 
                  Severity.Error, e.Message + " : " + e.StackTrace);
                return false;
            }
        }

        #endregion public Methods
    }
}
