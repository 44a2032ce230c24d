using System;
using DRAVEVIO.DTM500.Library;
using System.Collections;
using System.Globalization;
using System.Xml;

namespace CYSAVIK
{
    #region Always View interface
    /// <summary>
    /// Access to menu and resource functions of Always
    /// </summary>
    public interface IAlwaysView
    {
        DTGMenu GetMenu(string menuIdentifier);
        Object LoadResIcon(string resourceId);
        Object LoadResImage(string resourceId);
        string LoadResString(string strResourceName);
        int GetCountryCode { get;}


        bool IsConnected { get;}
        
        /// <summary>
        /// To indicate whether DTM is clicked
        /// </summary>
        bool IsClick { get; set; }

        GeneralCodes StartSequence(string strsequenceName, bool blnSquenceForce, 
                                bool blnInqueue);

        event EventHandler<CustomEventArgs> OnCultureChanged;

        event EventHandler<AbortSeqEventArgs> OnAbortSequence;
        bool IsCommunicationSet();
        bool CommunicationActive { get; set; }


        ResponseCodesReader ResCodeReader { get; }

        SV4USER UserLevel { get; }

        CultureInfo CurrentFrameCulture { get; }
    }
    #endregion

    #region Class ResponseCodesReader
    /// <summary>
    /// Reads Response Codes and values
    /// </summary>
    public class ResponseCodesReader
    {

        #region Data Members
        /// <summary>
        /// contains response code xml document
        /// </summary>
        XmlDocument objXmlDocument;

        /// <summary>
        /// hash table to contains response code values and description
        /// </summary>
        Hashtable htResCodValDesc;

        /// <summary>
        /// hash table to contains response codes
        /// </summary>
        Hashtable htResponseCodes;

        /// <summary>
        /// PROf app reference
        /// </summary>
        private IAlwaysView objAlwaysView;
        #endregion

        #region Class Constructor : ResponseCodeReader
        /// <summary>
        /// This is a  default constructor for ResponseCodesReader class
        /// this will Loads the ResponseCode.xml and initialize the member variables
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="objectAlwaysView"></param>
        public ResponseCodesReader(string fileName, IAlwaysView objectAlwaysView)
        {
            // A null or empty name leaves the document and both tables null, so a later
            // GetDescription call will throw.
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            // Keeps everything up to and including the last backslash; with no backslash this is 0
            // and the file is looked for in the working directory.
            int intLength = fileName.LastIndexOf('\\') + 1;

            // For example "C:\\Dtm\\Plugin.dll" gives "C:\\Dtm\\ResponseCode.xml", so the XML must
            // sit beside the given file.
            string strPath = fileName.Substring(0, intLength) + "ResponseCode.xml";

            objXmlDocument = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the XML are not fetched.
            objXmlDocument.XmlResolver = null;

            // Load failures such as a missing file are not caught here and propagate to the
            // caller.
            objXmlDocument.Load(strPath);

            htResponseCodes = new Hashtable();

            objAlwaysView = objectAlwaysView;

            LoadXML();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// This method will read the Response Code XML file
        /// gets the eevery node content and stores in hash table
        /// </summary>
        private void LoadXML()
        {
            try
            {
                // Each ResponseCode element needs a "command" attribute, and each child needs
                // "value" and "Description", or a NullReferenceException stops the load.
                XmlNodeList objNodes = objXmlDocument.SelectNodes("//ResponseCode");
                XmlNode objNode;
                string strVal;
                string strDesc;
                foreach (XmlNode objResNode in objNodes)
                {
                    objNode = objResNode;
                    strVal = objNode.Attributes["command"].Value;
                    if (objNode.ChildNodes.Count > 0)
                    {
                        // A fresh table per command, because the reference is stored in
                        // htResponseCodes below and must not be shared.
                        htResCodValDesc = new Hashtable();
                        foreach (XmlNode objVal in objNode.ChildNodes)
                        {
                            strDesc = objVal.Attributes["Description"].Value.ToString();
                            if (!string.IsNullOrEmpty(strDesc))
                            {
                                // Descriptions are resolved through the resource strings once here
                                // and again in GetDescription.
                                strDesc = objAlwaysView.LoadResString(strDesc);
                            }
                            // Hashtable.Add throws ArgumentException on a duplicate value or
                            // command key; that exception is not caught.
                            htResCodValDesc.Add(objVal.Attributes["value"].Value, strDesc);
                        }
                    }
                    else
                    {
                        // A command with no children is stored with a null table, which
                        // GetDescription treats as unknown.
                        htResCodValDesc = null;
                    }
                    htResponseCodes.Add(strVal, htResCodValDesc);
                }

            }
            catch (System.Xml.XmlException objXML)
            {
                // Parsing errors are only traced, so the table keeps whatever commands were added
                // before the failure.
                System.Diagnostics.Trace.WriteLine("ResponseCodesReader-->" + objXML.Message + objXML.StackTrace);
            }
            catch (NullReferenceException objNullEx)
            {
                System.Diagnostics.Trace.WriteLine("ResponseCodesReader-->" + objNullEx.Message + objNullEx.StackTrace);
            }
        }
        #endregion

        #region Public method GetDescription
        /// <summary>
        /// This method will return the description , located in response code xml file.
        /// it will take comand numver and response code as input parameters
        /// returns the description based on the combination of Command number and response code
        /// </summary>
        /// <param name="commandNumber"></param>
        /// <param name="responseCode"></param>
        /// <returns></returns>
        public string GetDescription(int commandNumber, int responseCode)
        {
            // Keys are the attribute text, so the numbers are formatted with the frame culture to
            // match; an unknown command also yields null here.
            Hashtable htValDesc = (Hashtable)htResponseCodes[commandNumber.ToString(objAlwaysView.CurrentFrameCulture)];
            if (htValDesc == null)
            {
                return string.Empty;
            }
            else if (htValDesc.ContainsKey(responseCode.ToString(objAlwaysView.CurrentFrameCulture)))
            {
                string strDescription = htValDesc[responseCode.ToString(objAlwaysView.CurrentFrameCulture)].ToString();
                if (strDescription != null)
                {
                    // The stored text is passed through LoadResString a second time before being
                    // returned.
                    return objAlwaysView.LoadResString(strDescription);
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion
    }
    #endregion
}
