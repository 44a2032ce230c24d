/*
 * Holds process-wide shared state and helper routines. A single lazily created instance carries
 * the applet, dialog, FDT parser, MDI form, event manager and resource server references in
 * internal fields that other classes read and set; clsUserLevel, for example, sets the FDT user
 * level here. The helpers parse the FDT XML, look up localized strings (driver namespace first,
 * then the general resource server), convert numbers into decimal or two-digit hex text, normalize
 * paths, and map state and function enums to their FDT string names. The string helpers need the
 * resource server assigned first, and the path helper needs the dialog. Dispose releases the held
 * objects.
 */
using System;
using DRAVEVIO.DTM500.Library;
using System.Windows.Forms;

namespace GaldeFen
{
    /// <summary>
    /// Sealed with a private constructor, so the only way to obtain an object is the Instance
    /// property.
    /// </summary>
    public sealed class Publics : IDisposable
    {
        #region Members

        internal const string DTM500DataSetID = "B09635F1-AA09-3A37-8F2E-998C0E6356AD";

        /// <summary>
        /// Holds the same string as DTM500DataSetID.
        /// </summary>
        internal const string DTM500SupportedDataSetID = "B09635F1-AA09-3A37-8F2E-998C0E6356AD";

        /// <summary>
        /// Backing field of Instance. It stays null until the first read and is not cleared by
        /// Dispose, so Instance returns the same object after Dispose.
        /// </summary>
        private static Publics objPublics;
        private string deviceType = string.Empty;
        /// <summary>
        /// Reading CountryCode before any assignment returns 1033, and this default is not pushed
        /// to the resource server until CountryCode is set.
        /// </summary>
        private int intCountryCode = 1033;
        private Debugging objDebugging = Debugging.GetInstance;

        /// <summary>
        /// These references are filled from outside this class. Dispose destroys the applet and
        /// disposes the MDI form before dropping them.
        /// </summary>
        internal IApplet objApplet;
        internal IDlg objDlg;
        internal IFDTParser objFdtFileParser;
        internal FdtUserLevel enmFdtUserLevel;
        internal MDIForm objMDIForm;
        internal EventManager objEventManager;
        internal FrameVersion objFrameVersion;
        internal IResourceServer objResourceServer;
        internal string strSystemGUILabel;
        /// <summary>
        /// When this is empty, GetResourceString_using_Driver skips the driver lookup entirely.
        /// </summary>
        internal string strDriverResourceNamespace = string.Empty;        
        internal string strLibraryVersion = "5.0.17.25";

        #endregion Members

        #region Construction
        private Publics()
        {
            objDebugging.TraceMessage(TraceLvl.TRC_INFO, "Publics constructor");
        }
        #endregion Construction

        #region Implementation

        /// <summary>
        /// The object is created on the first read and returned on every later read.
        /// </summary>
        public static Publics Instance
        {
            get
            {
                if (objPublics == null) objPublics = new Publics();

                return objPublics;
            }
        }
        #region Public methodes

        /// <summary>
        ///	Parses fdt.xml (as well as dtm500.Publics.tmp).
        /// </summary>
        /// <param name="FdtFilename">FDT-XML buildfile name.</param>
        /// <returns>true on success</returns>
        public bool ParseFdtSection(string FdtFilename)
        {
            // Starts as failure, so any parser result other than S_OK yields false.
            GeneralCodes FdtParseRes = GeneralCodes.E_FAIL;
            try
            {
                // The parser is created once and reused on later calls.
                if (null == objFdtFileParser) objFdtFileParser = new FDTParser();
                FdtParseRes = objFdtFileParser.ParseFDTXML(FdtFilename);
            }
            catch (System.IO.FileNotFoundException failure)
            {
                // Only a missing file is caught here; any other exception from the parser
                // propagates to the caller.
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "FDT file parser failure : " + failure.Message);
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, failure.StackTrace);
                return false;
            }

            if (FdtParseRes == GeneralCodes.S_OK)
                return true;

            return false;
        }

        /// <summary>
        /// Passes the string through the ASCII encoding.
        /// </summary>
        /// <param name="strValue"></param>
        public void StripZeros(ref string strValue)
        {
            // ASCII encoding maps every character above 0x7F to '?', so the round trip replaces
            // non-ASCII characters: "Grüße" becomes "Gr??e". ASCII characters, NUL included, pass
            // through unchanged, and a null string throws.
            System.Text.Encoding encoding = System.Text.Encoding.ASCII;
            Byte[] bString = encoding.GetBytes(strValue);
            string strTest = encoding.GetString(bString);
            strValue = strTest;
        }

        /// <summary>
        /// The property allows to set the country (i.e. language) dependend code page for ressource access. 
        /// Some widely used ANSI character set codes are:
        /// Language                    Code
        /// English                     1033
        /// French                      1036
        /// German                      1031
        /// Italian                     1040 
        /// </summary>
        public int CountryCode
        {
            get { return intCountryCode; }
            set
            {
                // The value is stored first so the getter returns it even when no resource server
                // exists yet. The server is updated only if one is already assigned.
                intCountryCode = value;
                if (objResourceServer != null) objResourceServer.SetCulture(intCountryCode);
            }
        }

        /// <summary>
        /// Pendant to former DeviceStudio_4.bas routine.
        /// </summary>
        /// <param name="stProgId">ProgId e.g. DTMEnvelope.DTMEnvelope</param>
        /// <returns>GUID of the type registered for the ProgId.</returns>
        public string Get_GUID_From_ProgId(string stProgId)
        {
            // Returns the GUID of the type found for the ProgId, in the default hyphenated
            // 32-hex-digit format.
            System.Type tp = ProgIdLookup.FindType(stProgId);
            return tp.GUID.ToString();
        }

        /// <summary>
        /// Reads string out of the resource file for the current country.
        /// </summary>
        /// <param name="ID">Resource ID in string format, e.g. "0085".</param>
        /// <returns>Requested string.</returns>
        public string Toolkit_LoadResString(string ID)
        {
            // Requires objResourceServer to be assigned before the call.
            return objResourceServer.GetString(ID);
        }

        /// <summary>
        /// Reads string out of the current vendor dll resource file for the current country if it exists.
        /// </summary>
        /// <param name="ID">Resource ID in string format, e.g. "0085".</param>
        /// <returns>Requested string.</returns>
        public string GetResourceString_using_Driver(string ID)
        {
            // With no driver namespace, strValue stays empty. It is returned as is, since it
            // differs from any non-empty ID.
            string strValue = "";
            if (!string.IsNullOrEmpty(this.strDriverResourceNamespace))
                strValue = objResourceServer.GetStringFromFile(ID, this.strDriverResourceNamespace);

            // When the driver lookup returns the ID itself, the general resource string is used
            // instead: for "0085", an answer of "0085" falls back to
            // Toolkit_LoadResString("0085").
            if (strValue == ID)
                strValue = Toolkit_LoadResString(ID);

            return strValue;
        }
        #endregion

        #region Internal methodes

        internal string DeviceType
        {
            set { this.deviceType = value; }
            get { return this.deviceType; }
        }

        /// <summary>
        /// On success sNumber is replaced by the decimal text of the parsed value, so a parsed 31
        /// gives "31". On failure it stays unchanged and only an error is traced.
        /// </summary>
        internal void Convert_Long0xToXmlDec(ref string sNumber)
        {
            int intValue = 0;
            if (DTGHelper.ConvertStringToLong(sNumber, ref intValue) == GeneralCodes.S_OK)
                sNumber = intValue.ToString();
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Convert_Long0xToXmlDec: String/Long value invalid");
        }

        /// <summary>
        /// Sets xmlFormatted and returns true only for parsed values 0 to 255. For anything else
        /// xmlFormatted is left unchanged and the method returns false.
        /// </summary>
        internal bool Convert_ByteOxToXML(string s0xFormatted, ref string xmlFormatted)
        {
            int intValue = 0;
            if (DTGHelper.ConvertStringToLong(s0xFormatted, ref intValue) == GeneralCodes.S_OK)
            {
                if ((intValue < 256) && (intValue > -1))
                {
                    // The range check above guarantees that Byte.Parse of the decimal text
                    // succeeds.
                    Byte ubyteValue = Byte.Parse(intValue.ToString());
                    xmlFormatted = Convert_xmlHexByte(ubyteValue);
                    return true;
                }
                else
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Convert_ByteOxToXML: String/Byte value exceeds limits");
                    return false;
                }
            }
            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Convert_ByteOxToXML: String/Byte value invalid");
            return false;
        }

        /// <summary>
        /// Formats as exactly two uppercase hex digits: 10 gives "0A" and 255 gives "FF".
        /// </summary>
        internal string Convert_xmlHexByte(Byte ByteValue)
        {
            // Source MS-KnowledgeBase http://support.microsoft.com/?scid=kb%3Ben-us%3B301069&x=14&y=21
            return ByteValue.ToString("X2");
        }

        /// <summary>
        /// Takes the item by ref so the caller's own variable becomes null after DataItem_Destroy.
        /// A null item is ignored, so a second call does nothing.
        /// </summary>
        internal void Destroy_Item(ref clsDataManagerDataItem dataItem)
        {
            if (dataItem != null)
            {
                dataItem.DataItem_Destroy();
                dataItem = null;
            }
        }

        /// <summary>
        /// Trims surrounding whitespace and appends a backslash only if the trimmed path lacks one:
        /// " C:\Data " becomes "C:\Data\", and "C:\Data\ " becomes "C:\Data\". A null path throws.
        /// </summary>
        internal void AddDirSep(ref string sPath)
        {
            if (sPath.Trim().EndsWith(@"\"))
                sPath = sPath.Trim();
            else sPath = sPath.Trim() + @"\";
        }

        internal void DisplayBusy(bool bShow)
        {
            if (bShow)
            { }
            else
            { }
        }

        /// <summary>
        /// Needs objDlg to be set. The subfolder path is appended directly to the root's FullName,
        /// and an empty string is returned when the root directory does not exist.
        /// </summary>
        internal string FetchSVDPath()
        {
            string nagviatedPath = "";

            System.IO.DirectoryInfo objRootDirInfo = new System.IO.DirectoryInfo(objDlg.GetInstallationRoot);
            if (objRootDirInfo.Exists)
            {
                nagviatedPath = objRootDirInfo.FullName + @"XML\SVD-XML\";
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to navigate towards ..\\SVDDESC !");

            return nagviatedPath;
        }

        /// <summary>
        /// Maps communicationSet, goingOnline, goingOffline and online to their names. Destroyed,
        /// existing-created and any other state yield an empty string.
        /// </summary>
        internal string Fetch_Dtm_StateMachine_Descriptor(DtmStatus DtmStatus)
        {
            switch (DtmStatus)
            {
                case DtmStatus.DtmIsCommunicationSet:
                    return "communicationSet";
                case DtmStatus.DtmIsGoingOnline:
                    {
                        return "goingOnline";
                    }
                case DtmStatus.DtmIsGoingOffline:
                    {
                        return "goingOffline";
                    }
                case DtmStatus.DtmIsOnline:
                    {
                        return "online";
                    }
                case DtmStatus.DtmIsDestroyed:
                    {
                        break;
                    }
                case DtmStatus.DtmIsExistingCreated:
                    {
                        break;
                    }
            }
            return "";
        }

        /// <summary>
        /// Returns the enum member's own name for each of the 16 listed functions, so fdtDiagnosis
        /// gives "fdtDiagnosis". Any other value gives an empty string.
        /// </summary>
        internal string Fetch_FdtApplicationId_String(FdtStdFunctions AppIdEnum)
        {
            string fetched = string.Empty;

            switch (AppIdEnum)
            {
                case FdtStdFunctions.fdtAdjustSetValue:
                    fetched = "fdtAdjustSetValue";
                    break;
                case FdtStdFunctions.fdtAssetManagement:
                    fetched = "fdtAssetManagement";
                    break;
                case FdtStdFunctions.fdtAuditTrail:
                    fetched = "fdtAuditTrail";
                    break;
                case FdtStdFunctions.fdtConfiguration:
                    fetched = "fdtConfiguration";
                    break;
                case FdtStdFunctions.fdtDiagnosis:
                    fetched = "fdtDiagnosis";
                    break;
                case FdtStdFunctions.fdtForce:
                    fetched = "fdtForce";
                    break;
                case FdtStdFunctions.fdtManagement:
                    fetched = "fdtManagement";
                    break;
                case FdtStdFunctions.fdtObserve:
                    fetched = "fdtObserve";
                    break;
                case FdtStdFunctions.fdtOfflineCompare:
                    fetched = "fdtOfflineCompare";
                    break;
                case FdtStdFunctions.fdtOfflineParameterize:
                    fetched = "fdtOfflineParameterize";
                    break;
                case FdtStdFunctions.fdtOnlineCompare:
                    fetched = "fdtOnlineCompare";
                    break;
                case FdtStdFunctions.fdtOnlineParameterize:
                    fetched = "fdtOnlineParameterize";
                    break;
                case FdtStdFunctions.fdtIdentify:
                    fetched = "fdtIdentify";
                    break;
                case FdtStdFunctions.fdtCalibration:
                    fetched = "fdtCalibration";
                    break;
                case FdtStdFunctions.fdtMainOperation:
                    fetched = "fdtMainOperation";
                    break;
                case FdtStdFunctions.fdtNetworkManagement:
                    fetched = "fdtNetworkManagement";
                    break;

                default:
                    break;
            }

            return fetched;
        }
        /// <summary>
        /// Method to get required free virtual memory value for DTM from registry.
        /// </summary>
        /// <remarks>Freeze function is considered as a SystemOperation function for OpMan. Required free virtual memory for DTM is changed accordingly.</remarks>
        /// <returns>Required Memory for DTM as Integer</returns>
        internal static int GetRequiredMB()
        {
            try
            {
                // Falls back to 10 in several cases: the key is missing; the value is absent
                // (GetValue returns null and int.Parse throws ArgumentNullException, an
                // ArgumentException); the value is not a string (InvalidCastException) or not a
                // number (FormatException); or access is denied. A string value "25" gives 25.
                Microsoft.Win32.RegistryKey resourceInfoKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DRAVEVIO\DRAVEVIO DTM500\ResourceInfo");
                if (resourceInfoKey == null)
                    return 10; //Defaulting to 10 MB.
                string value = (string)resourceInfoKey.GetValue("ThresholdMemory");
                return int.Parse(value);
            }
            catch (ArgumentException)
            {
                return 10; //Defaulting to 10 MB.
            }
            catch (InvalidCastException)
            {
                return 10; //Defaulting to 10 MB.
            }
            catch (FormatException)
            {
                return 10; //Defaulting to 10 MB.
            }
            catch (System.Security.SecurityException)
            {
                return 10; //Defaulting to 10 MB.
            }
        }

        #endregion

        #endregion Implementation

        #region IDisposable Members

        /// <summary>
        /// Explicit interface implementation, so it is reached only through an IDisposable
        /// reference. objDebugging is nulled here, so members that trace must not run on this
        /// instance afterwards.
        /// </summary>
        void IDisposable.Dispose()
        {
            objDebugging = null;
            objEventManager = null;
            objDlg = null;
            objResourceServer = null;
            // The MDI form is disposed and the applet destroyed before their references are
            // dropped; the other references are only released.
            if (null != objMDIForm)
                objMDIForm.Dispose();
            objMDIForm = null;
            objFdtFileParser = null;
            if (objApplet != null)
                 objApplet.Destroy();
            objApplet = null;
        }      
        #endregion
    }   
}
