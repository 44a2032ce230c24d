/*
 * Checks an XML file against SVDSchema.xsd, found in a folder named by the registry, and on
 * success loads it into the one XmlDocument that the XMLDoc property exposes. ValidateXML
 * remembers the last file it validated successfully and skips all work when asked for that file
 * again. During a streaming read, ValidationEventHandler counts schema problems, and
 * well-formedness problems arrive as XmlException. Either one fails validation before the document
 * is loaded.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Text;
using Microsoft.Win32;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Core DTM internal helper methods which are used by the library.
    /// </summary>
    internal partial class Helper
    {
        #region Class Variables

        /// <summary>
        /// Name of the file last put through the full check; together with blnValidated it forms
        /// the cache key for ValidateXML.
        /// </summary>
        private string strXMLFile = string.Empty;
        private string strXSDFile = string.Empty;
        private XmlDocument objXmlDocument = new XmlDocument();
        /// <summary>
        /// Reset before each validating read and raised by ValidationEventHandler; any nonzero
        /// count fails validation.
        /// </summary>
        private short shErrorCount = 0;
        private bool blnValidated = false;
        private string strComponentName = "DTGSVSupport-Helper";
        /// <summary>
        /// Static, so it is shared by every Helper and used directly by FDTParser and by the static
        /// registry lookup.
        /// </summary>
        internal static DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the same instance every time. ValidateXML reloads its content in place, so code
        /// holding this reference sees the new file after the next successful validation.
        /// </summary>
        internal XmlDocument XMLDoc
        {
            get
            {
                return objXmlDocument;
            }
        }

        #endregion

        #region ValidateXML

        /// <summary>
        /// Validates the XML file.
        /// </summary>
        /// <param name="sXMLFileName">XML Filename.</param>
        /// <returns>True/False.</returns>
        internal bool ValidateXML(string sXMLFileName)
        {
            // A cache hit needs both the same name, compared case-sensitively, and a previous
            // success. A file changed on disk under the same name is not checked again.
            if (string.Compare(strXMLFile, sXMLFileName) == 0 && blnValidated == true)
            {
                return (true);
            }
            else
            {
                string dtm500InstallDir = string.Empty;
                if (GetDTM500Installpath(ref dtm500InstallDir) == false)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Unable to get the location for the XMLfile.");
                    return (false);
                }
                
                // Recorded and marked unvalidated before any check, so after a failure below the
                // next call for this file redoes the whole check.
                strXMLFile = sXMLFileName;
                blnValidated = false;
                strXSDFile = Path.Combine(dtm500InstallDir, "SVDSchema.xsd");

                if (File.Exists(strXSDFile) == false)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "XML File is not present : " + strXSDFile);
                    return (false);
                }

                if (File.Exists(strXMLFile) == false)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "XML File is not present : " + strXMLFile);
                    return (false);
                }

                XmlReaderSettings objXmlReaderSettings = new XmlReaderSettings();
                // A null target namespace makes the reader take the namespace declared in the
                // schema itself.
                objXmlReaderSettings.Schemas.Add(null, strXSDFile);
                objXmlReaderSettings.ValidationType = ValidationType.Schema;
                objXmlReaderSettings.ValidationEventHandler += new ValidationEventHandler(ValidationEventHandler);

                // Read the file using an xml reader.
                XmlReader objXmlReader = XmlReader.Create(strXMLFile, objXmlReaderSettings);
                bool blnXmlException = false;
                shErrorCount = 0;
                try
                {                        
                    while (objXmlReader.Read()) ; // The actual validation is event based, which handles the errors there.
                }
                catch (XmlException ex)
                {
                    blnXmlException = true;                        
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, ex.Message + "\n" + ex.Source);
                }
                objXmlReader.Close();

                if (shErrorCount > 0 || blnXmlException == true)
                {
                    // There was a problem with the XML.
                    // So return as we cannot procced with this as we have an internal method
                    // which depends on the fact that the XML is good and validated.
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not able to validate the SVD-XML file");
                    return (false);
                }

                if (objXmlDocument == null) objXmlDocument = new XmlDocument();

                // The file is read a second time here, after the validating pass, to build the DOM
                // that FDTParser queries.
                objXmlDocument.Load(strXMLFile);
                blnValidated = true;
                return (true);
            }
        }

        /// <summary>
        /// Validation event handler.
        /// </summary>
        /// <param name="sender">Object sending the request.</param>
        /// <param name="args">Validation args</param>
        private void ValidationEventHandler(object sender, ValidationEventArgs args)
        {
            // Reading goes on after each reported problem, so every problem in the file is counted
            // and traced.
            shErrorCount++;
            objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, args.Message + "\n" + args.Exception);
        }

        #endregion

        #region Registry Helper

        /// <summary>
        /// Gets the DTM500 Install Path.
        /// </summary>
        /// <param name="sPath">DTM Installpath.</param>
        /// <returns>True/False.</returns>
        private static bool GetDTM500Installpath(ref string sPath)
        {
            try
            {
                RegistryKey Dtm500ConfigRegKey = Registry.LocalMachine;
                Dtm500ConfigRegKey =
                    Dtm500ConfigRegKey.OpenSubKey(@"Software\DRAVEVIO\DRAVEVIO DTM500");

                StringBuilder strInstallPath = new StringBuilder();

                // A missing key makes OpenSubKey return null, and a missing InstalledPath value
                // makes GetValue return null. Either null throws NullReferenceException in this
                // line, which the first catch turns into false.
                strInstallPath.Append(Dtm500ConfigRegKey.GetValue("InstalledPath").ToString());
                // Appended without a separator, so InstalledPath must end in a backslash. Example:
                // "C:\Prog\" becomes "C:\Prog\XML\SVD-XML\".
                strInstallPath.Append("XML\\SVD-XML\\");
                sPath = strInstallPath.ToString();

                if (string.IsNullOrEmpty(sPath)) return false;
                else return true;
            }
            catch (NullReferenceException ex)
            {
                // Each failure is traced as a warning and reported as false; ValidateXML then logs
                // its own error and returns false.
                objDTGDebuggerHelper.DTGTraceMessage("SVSupport - Helper", Severity.Warning, "Unable to open the Registry Keys." + ex.Message + "\n" + ex.StackTrace);
                return false;
            }            
            catch (IOException ex)
            {
                objDTGDebuggerHelper.DTGTraceMessage("SVSupport - Helper", Severity.Warning, "Unable to open the Registry Keys." + ex.Message + "\n" + ex.StackTrace);
                return false;
            }
            catch (ArgumentException ex)
            {
                objDTGDebuggerHelper.DTGTraceMessage("SVSupport - Helper", Severity.Warning, "Unable to open the Registry Keys." + ex.Message + "\n" + ex.StackTrace);
                return false;
            }
            catch (UnauthorizedAccessException ex)
            {
                objDTGDebuggerHelper.DTGTraceMessage("SVSupport - Helper", Severity.Warning, "Unable to open the Registry Keys." + ex.Message + "\n" + ex.StackTrace);
                return false;
            }
        }

        #endregion
    }
}
