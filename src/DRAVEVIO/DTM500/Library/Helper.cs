/*
 * Provides static helpers for FDT XML handling. They format numbers as hex, read attributes, and
 * turn a hex attribute string into an int array with its length. XMLDumper writes XML text to a
 * trace file only when blnXMLLogAllowed is set.
 */
using System;
using System.Xml;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Globalization;


namespace DRAVEVIO.DTM500.Library
{
    internal partial class Helper
    {
        /// <summary>
        /// This shared flag gates XMLDumper. It is false by default, so nothing is written until it
        /// is set.
        /// </summary>
        internal static bool blnXMLLogAllowed = false;

        internal Helper()
        {

        }

        internal static string HexCode(int iNum)
        {
            // Formats in uppercase hex and pads single digits to two. For example, 10 gives "0A",
            // 255 gives "FF", 4096 stays "1000", and -1 gives "FFFFFFFF".
            string strReturn = iNum.ToString("X",CultureInfo.InvariantCulture);
            if (strReturn.Length < 2)
            {
                strReturn = "0" + strReturn;
            }
            return strReturn;
        }

        internal static string FDT12_GetAttributeValue(XmlNode objXmlNode, string Attrib)
        {
            XmlAttribute xmlA;
            if (objXmlNode != null)
            {
                xmlA = (objXmlNode.Attributes[Attrib]);
                if (xmlA != null)
                {
                    return (Convert.ToString(xmlA.Value,System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            // Returns null, not an empty string, when either the node or the attribute is missing.
            return (null);
        }

        internal static bool FDT12_XmlBinToByteArray(XmlNode XmlElement, string AttributeName, ref int[] ByteArray, ref byte ArraySize)
        {
            bool blnReturn = false;
            string strFDTString= string.Empty;
            short i;
            int iStringLength;

            /* ***********************************************
             * The Xml binary will contain two characters containing the hex representation of the number
            **************************************************/
            ArraySize = 0;
            // ArraySize is reset to 0 first. When this method returns false, ByteArray is left as
            // the caller passed it.
            if (XmlElement != null) 
            {
                strFDTString = FDT12_GetAttributeValue(XmlElement, AttributeName);
                if (!(string.IsNullOrEmpty(strFDTString)))
                {
                    // Each pair of characters is one value, and an odd trailing character is
                    // ignored: "0A1" gives one value. The count is capped at 255 so it fits the
                    // byte ArraySize; 600 characters give 255, not 300.
                    iStringLength = strFDTString.Length/2;

                    if (iStringLength > 255)
                       iStringLength = 255;
                    
                    ArraySize = Convert.ToByte(iStringLength );
                    ByteArray = new int[iStringLength];
                    string strTempstring = string.Empty;
                    
                    i = 0;
                    while (i < iStringLength)
                    {
                        strTempstring  = strFDTString.Substring(0, 2);
                        strFDTString = strFDTString.Substring(2);
                        // Parses the pair as hex, so "0A" becomes 10. A pair that is not hex makes
                        // short.Parse throw FormatException, which this method does not catch.
                        ByteArray[i] = short.Parse(strTempstring, NumberStyles.HexNumber,CultureInfo.InvariantCulture);
                        i++;
                    }
                    blnReturn = true;
                }
            }
            return blnReturn;
        }

         internal static void XMLDumper(string sXMLstring, string sName)
        {
            if (!blnXMLLogAllowed)
                return;
            StreamWriter objStreamWriter = null;
            try
            {
                IDlg objDlg = new Dlg();
                // The trace folder is never created, so a file is written only if it already
                // exists. StreamWriter overwrites an existing file of the same name, and I/O and
                // permission errors are swallowed.
                if (Directory.Exists(objDlg.GetInstallationRoot + Constants.TRACE_FOLDER))
                {
                    objStreamWriter = new StreamWriter(objDlg.GetInstallationRoot + Constants.TRACE_FOLDER + Constants.TRACE_FOLDER_FILENAME + sName + ".txt");
                    objStreamWriter.Write(sXMLstring);
                }
            }
            catch (IOException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (SecurityException)
            {
            }
            finally
            {
                if (objStreamWriter != null)
                {
                    // The writer is closed in finally, so the file is released even after a caught
                    // exception.
                    objStreamWriter.Close();
                }
            }
        }

    }
}
