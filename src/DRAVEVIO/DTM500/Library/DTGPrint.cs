/*
 * Fills a print layout from an XML file whose xml-stylesheet instruction names an XSL file in the
 * same folder, and serves placeholder-substituted XML and XSL text to a shared SelectPages
 * instance. The constructor resolves both file paths. A host then connects an applet item manager
 * through SetAppletItemManagRef, Register or SetViewRef. NotifyChanged tracks the selected data
 * source in intDataSet and blnValue, and ReadObjValue reads both. TranformXml, GetXSLforNode and
 * ValidateXslFile create SelectPages lazily, so whichever runs first fixes its constructor
 * settings. CloseAll and Dispose close the pages dialog and unregister the view.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Globalization;
using System.ComponentModel;
using System.Resources;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Summary description for Print.
    /// </summary>
    [ComVisible(true)]
    public sealed class DTGPrint : IView, IRegUnregister, IDisposable
    {

        #region Private decalarations

        /// <summary>
        /// Built in the constructor from the country code; LoadResString returns empty strings when
        /// it is null.
        /// </summary>
        private IResourceServer objResSvr;

        /// <summary>
        /// Handle filled by registering "&amp;&amp;private&amp;&amp;CurrentSource" in
        /// SetAppletItemManagRef; NotifyChanged reacts only to changes carrying this handle.
        /// </summary>
        private Int32 lCurrentSource;
        /// <summary>
        /// View handle passed to every item registration and unregistration and to each SelectPages
        /// created here.
        /// </summary>
        private Int32 intObjItemViewHandle;
        /// <summary>
        /// Set by SetAppletItemManagRef, Register or ValidateXslFile and cleared by CloseAll, which
        /// lets a second CloseAll skip unregistering.
        /// </summary>
        private IAppletItemManager objPrViewAppletItemManager;
        private string sDatabaseName = string.Empty;
        /// <summary>
        /// Overwritten in the constructor; the default only holds until then.
        /// </summary>
        private Int32 intCountryCode = 1033;

        /// <summary>
        /// Shared dialog singleton from Dlg.GetInstance, used for registration messages and handed
        /// to SelectPages.
        /// </summary>
        private IDlg objDlg;
        /// <summary>
        /// Shadow flag for item reads: NotifyChanged sets it true for data set 2 and false for data
        /// set 1, and ReadObjValue may set it true after a failed registration.
        /// </summary>
        bool blnValue;
        /// <summary>
        /// Set only by Register; when present, Toolkit_LoadResString takes texts from it instead of
        /// the resource server.
        /// </summary>
        private IResource objResource;

        /// <summary>
        /// Created by the first of TranformXml, GetXSLforNode or ValidateXslFile to run and reused
        /// after that, so later file names, data set or shadow flag never reach it.
        /// </summary>
        private SelectPages objSelectPages;
        private string xmlFileName;
        private string xslFileName;
        /// <summary>
        /// Data source value read from the CurrentSource item; 1 triggers a database load, and the
        /// VALUE placeholder picks its text from 0, 1 or 2.
        /// </summary>
        private int intDataSet;
        /// <summary>
        /// Recorded only when ValidateXslFile creates the pages dialog; Show and CloseAll act on
        /// the dialog only when it is true.
        /// </summary>
        bool blnGuiVisible;
        /// <summary>
        /// Set by SetViewRef; ValidateXslFile takes its manager from it, and Dispose calls its
        /// UnregisterView.
        /// </summary>
        private DTMPrintView objMainParent=null;
        /// <summary>
        /// Fetched from the DD manager on first need and cached; LoadResString passes it to the
        /// resource server.
        /// </summary>
        private string strResourceNamespace;
        #endregion

        #region Public methods

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="countryCode"></param>
        public DTGPrint(string xml, double countryCode)
        {
            xmlFileName = xml;
            // Holds the XML file's directory rather than an extension; the XSL path is built
            // relative to it.
            string fileExtn = System.IO.Path.GetDirectoryName(xml);
            XmlDocument doc = new XmlDocument();
            // No resolver, so loading does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            doc.Load(xmlFileName);
            XPathNavigator nav = doc.CreateNavigator();
            // Finds the stylesheet instruction and appends its href to the folder; "C:\p\a.xml"
            // with href="b.xsl" gives "C:\p\b.xsl". A null href leaves just the folder and a
            // backslash.
            xslFileName = fileExtn + "\\" + GetXslFileName(TreeWalk(nav));
            // The cast drops any fraction, so 1033.9 becomes 1033.
            intCountryCode = (int)countryCode;
            objResSvr = new ResourceServer(intCountryCode);

        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private static string GetXslFileName(string p)
        {
            try
            {
                // Takes the value after href=" in a processing instruction value; i + 6 skips the
                // four letters, the equals sign and the opening quote.
                int i = p.IndexOf("href");
                string s = p.Substring(i + 6);
                // Cuts at the next double quote. For 'type="text/xsl" href="print.xsl"', s becomes
                // 'print.xsl"' and then 'print.xsl'. With no double quote left, Substring gets -1
                // and the catch returns null.
                i = s.IndexOf('"');
                s = s.Substring(0, i);
                return s;
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("Print + GetXslFileName" + objExp.Message + objExp.StackTrace);
                return null;
            }
            catch (ArgumentOutOfRangeException objExp)
            {
                Trace.WriteLine("Print + GetXslFileName" + objExp.Message + objExp.StackTrace);
                return null;
            }
        }
        #endregion

        #region IView Members

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        ViewResult IView.Destroy()
        {
            Trace.WriteLine("DTGPrintView  IView.Destroy()");
            // Closes the pages dialog if shown and unregisters from the manager.
            CloseAll();
            return ViewResult.S_OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lAppletItemHandle"></param>
        /// <param name="bShadowValue"></param>
        /// <param name="lStateInfo"></param>
        /// <param name="lUserlong"></param>
        /// <returns></returns>
        ViewResult IView.NotifyChanged(Int32 lAppletItemHandle, bool bShadowValue, Int32 lStateInfo, Int32 lUserlong)
        {
            Trace.WriteLine("DTGPrintView  IView.NotifyChanged()");
            Int32 HRESULT = 0;
            try
            {
                // Only the CurrentSource item matters here; notifications for all other items are
                // ignored.
                if (lAppletItemHandle == lCurrentSource)
                {
                    // Reads the item's current value straight into intDataSet, so later
                    // ReadObjValue and SelectPages creation see it.
                    GeneralCodes gcStatus = objPrViewAppletItemManager.GetUIntValue(lCurrentSource, ref intDataSet);


                    if (gcStatus == GeneralCodes.S_OK)
                    {
                        if (intDataSet == 2)
                        {
                            // Data set 2 makes later item reads use the shadow flag.
                            blnValue = true;
                        }
                        else if (intDataSet == 1)
                        {
                            blnValue = false;

                            // For data set 1 the applet data are loaded from the database before
                            // the file name is read, so the name matches the loaded data.
                            gcStatus = objPrViewAppletItemManager.prpApplet.LoadFromDatabase();
                            if (gcStatus == GeneralCodes.S_OK)
                            {
                                // Passes false so the name is not trimmed or upper-cased and goes
                                // straight to the item-read branch of ReadObjValue; HRESULT only
                                // receives an enum index.
                                sDatabaseName = ReadObjValue("&&private_PM&&FileName", false, ref HRESULT);
                            }

                        }

                    }
                }
                return ViewResult.S_OK;
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("Print" + objExp.Message + objExp.StackTrace);
                return ViewResult.E_FAIL;
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="lViewHandle"></param>
        /// <param name="clsAppletItemManager"></param>
        /// <returns></returns>
        ViewResult IView.SetAppletItemManagRef(Int32 lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            try
            {
                intObjItemViewHandle = lViewHandle;
                objPrViewAppletItemManager = clsAppletItemManager;

               

                // The singleton gets this manager only when this call first obtains it; Register
                // and SetViewRef assign the manager every time.
                if (objDlg == null)
                {
                    objDlg = Dlg.GetInstance;
                    objDlg.AppletItemMngRef = objPrViewAppletItemManager;
                }


                // Registration fills lCurrentSource with the handle that NotifyChanged later
                // compares against.
                ViewRegisterAppletItem("&&private&&CurrentSource", false, intObjItemViewHandle, ref lCurrentSource, 0, 0);

                // Fetched once; ReadObjValue performs the same lazy fetch if this has not run.
                if (string.IsNullOrEmpty(strResourceNamespace))
                {
                    objPrViewAppletItemManager.DDManagInst.GetGeneralString("ResourceNameSpace", out strResourceNamespace);
                }

                return ViewResult.S_OK;
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("Print" + objExp.Message + objExp.StackTrace);
                return ViewResult.E_FAIL;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sObjectName"></param>
        /// <param name="bShadow"></param>
        /// <param name="lViewHandle"></param>
        /// <param name="lAppletHandle"></param>
        /// <param name="lUserLong"></param>
        /// <param name="lUpdateInterVal"></param>
        /// <returns></returns>
        private GeneralCodes ViewRegisterAppletItem(string sObjectName, bool bShadow, Int32 lViewHandle,
            ref Int32 lAppletHandle, Int32 lUserLong, Int32 lUpdateInterVal)
        {
            try
            {
                GeneralCodes gc = GeneralCodes.E_FAIL;
                // The user value and update interval are cast to Int16, so values beyond 32767 are
                // truncated.
                gc = objPrViewAppletItemManager.fncRegisterViewAtAppletItem(sObjectName, bShadow, lViewHandle,
                    ref lAppletHandle, (Int16)lUserLong, (Int16)lUpdateInterVal);
                // Success and failure are only reported through the dialog; the method returns
                // S_OK either way.
                if (gc != GeneralCodes.S_OK)
                {
                    //Raise an error Executing.
                    objDlg.DTGErrorMsg("DTGPrint", SeverityLevel.Error, "Registration for " + sObjectName + " failed " );
                }
                else
                {
                    objDlg.DTGErrorMsg("DTGPrint", SeverityLevel.Informational, "Registration for " + sObjectName + " success ");
                }
                return GeneralCodes.S_OK;
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("Print " + objExp.Message + objExp.StackTrace);
                return GeneralCodes.E_POINTER;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="cDataSepr"></param>
        /// <param name="bXML"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public string SearchAndReplace(char cDataSepr, bool bXML, string s)
        {
            string sResult = string.Empty;
            int index = -5;
            string value = string.Empty;
            string sFileContent=string.Empty;
            try
            {
                
                // A null s means the text is read from the XML file (bXML) or the XSL file named
                // in the constructor.
                if (s == null)
                {
                    if (bXML)
                    {
                        sFileContent = new StreamReader(xmlFileName).ReadToEnd();
                    }
                    else
                    {
                        sFileContent = new StreamReader(xslFileName).ReadToEnd();
                    }
                }
                else
                {
                    sFileContent = s;
                }

                // Turns escaped double ampersands back into "&&" so item names in XML text match
                // the registered names.
                sFileContent = sFileContent.Replace("&amp;&amp;", "&&");
                string[] sTokenArr;

                // A zero separator stands for '#', the delimiter used for XML placeholders.
                if (cDataSepr == 0)
                {

                    sTokenArr = sFileContent.Split('#');
                }
                else
                {
                    sTokenArr = sFileContent.Split(cDataSepr);
                }

                // After splitting, even tokens are literal text and odd tokens are placeholder
                // names. "a#DATE#b#TIME#c" splits into five tokens, iMax is 2, and tokens 1 and 3
                // are replaced. With an unmatched separator, "a#X#b#c" gives four tokens and "c"
                // is also treated as a name.
                int iMax = sTokenArr.Length / 2;
                for (int iIndex = 0; iIndex < iMax; iIndex++)
                {
                    string sValue = string.Empty;
                    // -5 marks "no enum index"; ReadObjValue changes it only when the item's
                    // format is an enum.
                    index = -5;

                    if (cDataSepr == 0)
                    {
                        sValue = sTokenArr[iIndex * 2 + 1].Replace('#', ' ');
                    }
                    else
                    {
                        sValue = sTokenArr[iIndex * 2 + 1].Replace(cDataSepr, ' ');
                    }

                    // XML placeholders are item or keyword values; XSL placeholders are resource
                    // ids looked up as strings.
                    if (bXML)
                        value = ReadObjValue(sValue, true, ref index);
                    else
                        value = PrintHelper.GetCorrectValue(LoadResString(sValue));

                    // A null value from ReadObjValue makes this line throw, and the catch then
                    // returns null for the whole text.
                    value = value.Replace('\0', ' ').Trim();
                    
                     // is_next points at the following placeholder token. It is compared with the
                     // number of tokens the loop covers, iMax pairs times two.
                     int is_next = 0;
                     is_next = (iIndex * 2) + 3;
                     // An enum placeholder directly followed by a placeholder with the same name
                     // forms a pair. In "#MODE#=#MODE#", with value 3 shown as "$Auto$", the first
                     // token becomes "3", the second "$Auto$", and iIndex++ skips re-reading the
                     // second.
                     if (index != -5)
                     {
                         if (is_next < iMax * 2)
                         {

                             if (sTokenArr[iIndex * 2 + 1] == sTokenArr[is_next])
                             {
                                 sTokenArr[iIndex * 2 + 1] = index.ToString(CultureInfo.CurrentCulture);
                                 sTokenArr[iIndex * 2 + 3] = value;
                                 iIndex++;
                                 index = -5;
                             }
                             else
                             {
                                 // A different next placeholder gets the enum text here and is
                                 // read on its own pass.
                                 sTokenArr[iIndex * 2 + 1] = value;
                             }
                         }
                         else
                         {
                             sTokenArr[iIndex * 2 + 1] = value;
                         }
                     }
                     else
                     {
                         sTokenArr[iIndex * 2 + 1] = value;
                     }

                }

                StringBuilder sb = new StringBuilder(sResult);
                // The tokens are joined without separators, so the delimiters vanish from the
                // result.
                foreach (string str in sTokenArr)
                {

                    sb.Append(str);
                }
                sResult = sb.ToString();
                return sResult;
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("Print" + objExp.Message + objExp.StackTrace);
                return null;
            }
            catch (ArgumentOutOfRangeException objExp)
            {
                Trace.WriteLine("Print" + objExp.Message + objExp.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="objName"></param>
        /// <param name="blnMitTrenn"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string ReadObjValue(string objName, bool blnMitTrenn, ref int index)
        {
            try
            {
                string sResult = string.Empty;
                int IPointer = 0;
                GeneralCodes gc = GeneralCodes.E_FAIL;
                DataTypeId iDataTypeId = DataTypeId.DataTypeId_None;
                int iSize = 0;
                string sTypeIdentifier = string.Empty;
                FormatId iFormat = FormatId.FormatID_Enum;
                string sTextConst = string.Empty;
                string oldName = string.Empty;
                oldName = objName;
                // Keyword matching is case- and space-insensitive only when this is true; oldName
                // keeps the original text for fallbacks.
                if (blnMitTrenn)
                {
                    objName = objName.Trim().ToUpper(CultureInfo.CurrentCulture);
                }
                IDDManager m_objIDDManag = objPrViewAppletItemManager.DDManagInst;
                if (string.IsNullOrEmpty(strResourceNamespace))
                {                
                    gc = m_objIDDManag.GetGeneralString("ResourceNameSpace", out strResourceNamespace);
                }
                switch (objName)
                {
                    case "DATE":
                        // DATE and TIME come from the local clock in the current culture's short
                        // formats.
                        sResult = DateTime.Now.ToShortDateString();
                        break;
                    case "TIME":
                        sResult = DateTime.Now.ToShortTimeString();
                        break;
                    case "VALUE":
                        {
                            // A data set value other than 0, 1 or 2 leaves the result empty.
                            switch (intDataSet)
                            {
                                case 0:
                                    sResult = Toolkit_LoadResString("IDS_DEFAULT_DATA");
                                    break;
                                case 1:
                                    sResult = Toolkit_LoadResString("IDS_DATABASE_DATA") + "  "
                                                        + sDatabaseName;
                                    break;
                                case 2:
                                    sResult = Toolkit_LoadResString("IDS_DEVICE_DATA");
                                    break;

                            }
                        }
                        break;

                    case "USER":
                        // USER and ORGANISATION always resolve to empty strings.
                        sResult = GetRegisteredOwner();
                        break;
                    case "ORGANISATION":
                        sResult = GetRegisteredOrganization();
                        break;
                    case "DEFAULTTAG":
                        gc = m_objIDDManag.GetGeneralString("DEFAULTTAG", out sResult);
                        if (gc != GeneralCodes.S_OK)
                        {
                            // On failure the original placeholder text is returned unchanged, so
                            // the printout shows the name instead of a value.
                            sResult = oldName;
                        }
                        break;
                    case "DEVICETYPETEXT":
                        // The DEVICETYPETEXT placeholder is read from the DD manager key
                        // "DEVTYPETEXT".
                        gc = m_objIDDManag.GetGeneralString("DEVTYPETEXT", out sResult);
                        if (gc != GeneralCodes.S_OK)
                        {
                            sResult = oldName;
                        }
                        break;
                    case "DEVICEID":
                        gc = m_objIDDManag.GetGeneralString("DEVICEID", out sResult);
                        if (gc != GeneralCodes.S_OK)
                        {
                            sResult = oldName;
                        }
                        break;
                    case "DEVDESCLONG":
                        gc = m_objIDDManag.GetGeneralString("DEVDESCLONG", out sResult);
                        if (gc != GeneralCodes.S_OK)
                        {
                            sResult = oldName;
                        }
                        break;
                    case "VENDORID":
                        gc = m_objIDDManag.GetGeneralString("VENDORID", out sResult);
                        if (gc != GeneralCodes.S_OK)
                        {
                            sResult = oldName;
                        }
                        break;
                    case "VENDOR":
                        gc = m_objIDDManag.GetGeneralString("VENDOR", out sResult);
                        if (gc != GeneralCodes.S_OK)
                        {
                            sResult = oldName;
                        }
                        break;
                    default:
                        // Any other name is a device item. "&amp;" is unescaped before
                        // registering, and the item is registered to get a handle, read and
                        // unregistered on each call.
                        PrintHelper.ReplaceSubstring(ref objName, "&amp;", "&");
                        gc = objPrViewAppletItemManager.fncRegisterViewAtAppletItem(objName,
                                blnValue, intObjItemViewHandle,
                                ref IPointer, 0, 0);

                        if (gc != GeneralCodes.S_OK)
                        {
                            // After a failed first registration the flag stays true for this read,
                            // the unregister and later calls, while the retry itself registers
                            // non-shadowed.
                            blnValue = true;
                            gc = objPrViewAppletItemManager.fncRegisterViewAtAppletItem(objName,
                                false, intObjItemViewHandle,
                           ref IPointer, 0, 0);
                        }

                        if (gc == GeneralCodes.S_OK)
                        {
                            gc = objPrViewAppletItemManager.fncGetAsString(IPointer, ref sResult, blnValue);

                            // A null read returns an empty string at once and skips
                            // GetCorrectValue.
                            if (sResult == null)
                            {
                                return string.Empty;
                            }

                            Int32 terminatingZeroPos = sResult.IndexOf('\0');
                            // Cuts at the first NUL, so "12\0xx" becomes "12"; a NUL at position 0
                            // does not cut, and SearchAndReplace later turns NULs into spaces.
                            if (terminatingZeroPos > 0)
                            {
                                sResult = sResult.Substring(0, terminatingZeroPos);
                            }
                            // When the read fails, type info is not queried and iFormat keeps its
                            // Enum initial value, so the enum branch still runs.
                            if (gc == GeneralCodes.S_OK)
                            {
                                gc = m_objIDDManag.GetObjectDataTypeInfo(objName, out sTypeIdentifier,
                                    out iDataTypeId, out iSize, out iFormat, out sTextConst);
                            }
                            if (iFormat == FormatId.FormatID_Enum)
                            {
                                // The raw numeric value goes out through index for
                                // SearchAndReplace's pairing; if parsing fails, index becomes 0,
                                // which still counts as an enum.
                                Int32.TryParse(sResult, NumberStyles.Any,
                                    CultureInfo.CurrentCulture, out index);
                                // Enum text is wrapped in '$' marks, the same character
                                // GetXSLforNode passes to SearchAndReplace as a delimiter.
                                sResult = "$" + PrintHelper.sEnumValue(index, sTextConst,
                                    objPrViewAppletItemManager) + "$";
                            }
                            gc = (GeneralCodes)objPrViewAppletItemManager.fncUnRegisterViewAtAppletItem(intObjItemViewHandle,
                                IPointer, blnValue);
                        }
                        else
                        {
                            // An item that cannot be registered keeps its placeholder name as the
                            // value.
                            sResult = oldName;
                        }
                        break;

                }
                // Every path except the null-read return passes through this final adjustment.
                sResult = PrintHelper.GetCorrectValue(sResult);
        
                return sResult;
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("Print " + objExp.Message + objExp.StackTrace);
                return null;
            }
            catch (ArgumentException objExp)
            {
                Trace.WriteLine("Print " + objExp.Message + objExp.StackTrace);
                return null;
            }
            catch (FormatException objExp)
            {
                Trace.WriteLine("Print " + objExp.Message + objExp.StackTrace);
                return null;
            }
            catch (OverflowException objExp)
            {
                Trace.WriteLine("Print " + objExp.Message + objExp.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private static string GetRegisteredOrganization()
        {

            // Placeholder source for ORGANISATION; it yields an empty string.
            return string.Empty;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private static string GetRegisteredOwner()
        {

            // Placeholder source for USER; it yields an empty string.
            return string.Empty;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ResourceId"></param>
        /// <returns></returns>
        private string Toolkit_LoadResString(string ResourceId)
        {
            // Only Register hands in a resource container; the print view and documentation take
            // the resource server.
            if (objResource == null)
                return LoadResString(ResourceId);
            return (objResource.GetTextFromResource(ResourceId));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sId"></param>
        /// <returns></returns>
        private string LoadResString(string sId)
        {
            // Without a resource server every lookup yields an empty string.
            if (objResSvr == null)
            {
                return string.Empty;
            }
            string sRetValue = sId;

            // Looks in the namespace-specific resource file first; getting the id back unchanged
            // counts as not found.
            sRetValue = objResSvr.GetStringFromFile(sId,strResourceNamespace).ToString();
           if (sRetValue.Equals(sId))
            {
                // Falls back to the general string table, so "IDS_X" is tried in both before the
                // id itself is returned.
                sRetValue = objResSvr.GetString(sId);
            }
            return sRetValue;
        }



        #region IRegUnregister Members

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        bool IRegUnregister.CommitParameterChange()
        {
            // Parameter commit and discard have no work here and always report success.
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        DataState IRegUnregister.ControlDataChanged()
        {
            // Always reports modified valid data, whatever has changed.
            return DataState.VALID_DATA_MODIFIED;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        bool IRegUnregister.DiscardParameterChange()
        {
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        bool IRegUnregister.RefreshResourceString()
        {
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="clsAppletItemManager"></param>
        /// <param name="Parent"></param>
        /// <returns></returns>
        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
            try
            {
                if (objDlg == null)
                {
                    objDlg = Dlg.GetInstance;
                }
                // Unlike SetAppletItemManagRef, this always points the shared dialog at the given
                // manager.
                objDlg.AppletItemMngRef = clsAppletItemManager;
                objResource = Parent;
                objPrViewAppletItemManager = clsAppletItemManager;
                // Registers this object as a view so the manager can call its IView members.
                objPrViewAppletItemManager.fncRegisterView(this);
                return GeneralCodes.S_OK;
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("Print" + objExp.Message + objExp.StackTrace);
                return GeneralCodes.E_POINTER;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        GeneralCodes IRegUnregister.UnRegister()
        {
            // Unregisters from the manager most recently stored by SetAppletItemManagRef, Register
            // or ValidateXslFile.
            return this.objPrViewAppletItemManager.fncUnRegisterView(this);

        }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="node"></param>
        /// <param name="xmlFileName"></param>
        /// <param name="xslFileName"></param>
        /// <returns></returns>
        public string TranformXml(string node, string xmlFileName, string xslFileName)
        {
            try
            {
                // The file name parameters shadow the fields and reach SelectPages only when this
                // call creates it.
                if (objSelectPages == null)
                {
                    // Reads and substitutes the file named by the xmlFileName field, not the
                    // parameter, using '#' as delimiter.
                    string sFileContent = SearchAndReplace('\0', true, null);
                    objSelectPages = new SelectPages(xmlFileName, xslFileName, false, intObjItemViewHandle,
                        intDataSet, sDatabaseName, blnValue);
                    objSelectPages.AppManager = objPrViewAppletItemManager;
                    objSelectPages.SetDTGDlg = objDlg;
                    // The substituted XML is handed over only when this method creates the
                    // instance; one created elsewhere never receives it here.
                    objSelectPages.SXmlDocument = sFileContent;
                }

                return (objSelectPages.TranformXml(node));
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'TranformXml' and exception is: " + objExp.Message + " : " + objExp.StackTrace);
            }
            return (string.Empty);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public string GetXSLforNode(string node)
        {
            try
            {
                if (objSelectPages == null)
                {
                    // Created without GUI; a later ValidateXslFile reuses this instance and does
                    // not record GUI visibility.
                    objSelectPages = new SelectPages(xmlFileName, xslFileName, false,
                    intObjItemViewHandle, intDataSet, sDatabaseName, blnValue);

                }
                // Manager and dialog are reassigned on every call so the instance follows the
                // current manager.
                objSelectPages.AppManager = objPrViewAppletItemManager;

                objSelectPages.SetDTGDlg = objDlg;

                string xsltFile = objSelectPages.GetXSLforNode(node);
                // The node's XSL fragment has its '$'-delimited resource ids replaced by localized
                // strings.
                return (SearchAndReplace('$', false, xsltFile));
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'GetXSLforNode' and exception is: " + objExp.Message + " : " + objExp.StackTrace);
                return (string.Empty);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="guiVisible"></param>
        /// <returns></returns>
        public bool ValidateXslFile(bool guiVisible)
        {
            try
            {
                if (objSelectPages == null)
                {
                    // Needs SetViewRef to have run first; otherwise objMainParent is null and the
                    // catch returns false.
                    objPrViewAppletItemManager = objMainParent.objManger;
                    objSelectPages = new SelectPages(xmlFileName, xslFileName, guiVisible,
                    intObjItemViewHandle, intDataSet, sDatabaseName, blnValue);
                    objSelectPages.AppManager = objPrViewAppletItemManager;
                    objSelectPages.SetDTGDlg = objDlg;
                    objSelectPages.ResourceServer = objResSvr;
                    objSelectPages.ResourceServerNameSpace = strResourceNamespace;
                    // GUI visibility is fixed by the first call that creates the instance; later
                    // calls only pass guiVisible to validation.
                    blnGuiVisible = guiVisible;
                }
                // The dialog caption is refreshed from resources on every validation.
                objSelectPages.Text = objResSvr.GetString("DTM_PRN_SelPage");
                return objSelectPages.InternalValidateXslFile(guiVisible);
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'ValidateXslFile' and exception is: " + objExp.Message + " : " + objExp.StackTrace);
                return false;
            }
        }

        
  

        /// <summary>
        /// 
        /// </summary>
        public void Show()
        {
            try
            {
                if (objSelectPages == null)
                { return; }
                // The dialog is shown only when ValidateXslFile created it with a visible GUI.
                if (blnGuiVisible == true)
                {
                    objSelectPages.SetViewRef(this);
                    objSelectPages.Show();
                    objSelectPages.BringToFront();
                }
                else
                {
                    return;
                }
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'Show' and exception is: " + objExp.Message + " : " + objExp.StackTrace);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void CloseAll()
        {
            Trace.WriteLine("DTGPrintView:::   Inside Closeall");
            // Only a dialog created for display is closed; a hidden one stays until Dispose.
            if (objSelectPages != null && blnGuiVisible == true)
            {
               objSelectPages.Close();
            }
            if (objPrViewAppletItemManager != null)
            {
                Trace.WriteLine("DTGPrintView:::   Unregistering");
                objPrViewAppletItemManager.fncUnRegisterView(this);
                // Clearing the manager makes repeated CloseAll calls skip unregistering.
                objPrViewAppletItemManager = null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <param name="progID"></param>
        /// <param name="stdFunc"></param>
        /// <returns></returns>
        public static string GetFunctionFromXML(string xmlDocument, string progID, string stdFunc)
        {
            // Empty or null inputs give an empty string, while "not found" and parse errors give
            // null, so callers can tell them apart.
            if (string.IsNullOrEmpty(xmlDocument) || string.IsNullOrEmpty(progID))
            {
                return (string.Empty);
            }
            try
            {
                XmlDocument newXmlDoc = new XmlDocument();
                newXmlDoc.XmlResolver = null;
                if (xmlDocument != null)
                {


                    newXmlDoc.LoadXml(xmlDocument);
                    // The prog id is upper-cased into a document-wide XPath, so "abc.def" becomes
                    // "//ABC.DEF" and matches only upper-case element names; the first match in
                    // document order is returned.
                    string nodeWithValue = "//" + progID.ToUpper(CultureInfo.CurrentCulture);
                    XmlNode myElement = newXmlDoc.SelectSingleNode(nodeWithValue);
                    if (myElement != null)
                    {

                        return (myElement.OuterXml);
                    }
                }
                return null;
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'GetFunctionFromXML' and exception is: " + objExp.Message + " : " + objExp.StackTrace);
                return (null);
            }
            catch (XmlException objExp)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'GetFunctionFromXML' and exception is: " + objExp.Message + " : " + objExp.StackTrace);
                return (null);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="nav"></param>
        /// <returns></returns>
        private string TreeWalk(XPathNavigator nav)
        {
            try
            {
                string s = string.Empty;
                // Depth-first search for the xml-stylesheet instruction, matching its name
                // case-insensitively, and returning its value text such as 'type="text/xsl"
                // href="print.xsl"'.
                if (nav.NodeType == XPathNodeType.ProcessingInstruction && string.Compare(nav.LocalName, "xml-stylesheet", true, CultureInfo.CurrentCulture) == 0)
                {
                    s = nav.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
                }
                else
                {
                    if (string.IsNullOrEmpty(s))
                    {
                        if (nav.HasChildren)
                        {
                            // Descends into children and restores the position afterwards, so the
                            // sibling step below moves from this node.
                            nav.MoveToFirstChild();
                            s = TreeWalk(nav);
                            nav.MoveToParent();
                        }
                        // Each following sibling is searched by a further recursive call. When the
                        // instruction is the document's first top-level node, it is found at the
                        // first child of the root, and the root has no sibling.
                        if (nav.MoveToNext())
                            s = TreeWalk(nav);

                    }
                }
                return s;
            }
            catch (NullReferenceException objExp)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'TreeWalk' and exception is: " + objExp.Message + " : " + objExp.StackTrace);
                return null;
            }
        }

        #region IDTMRegisterExtension Members


        /// <summary>
        /// 
        /// </summary>
        internal void UnregisterView()
        {
            // Hands teardown to Dispose, which also tells the parent print view to unregister.
            this.Dispose();
        }

        /// <summary>
        /// Links this object to its parent print view: the shared dialog gets the parent's manager
        /// and this view registers with it, while the manager field is set only later by
        /// ValidateXslFile.
        /// </summary>
        internal void SetViewRef(DTMPrintView objRef)
        {
            objMainParent = objRef;
            if (objDlg == null)
            {
                objDlg = Dlg.GetInstance;
            }
            objDlg.AppletItemMngRef = objRef.objManger;
            objMainParent.objManger.fncRegisterView(this);

        }
        #endregion
        #region IDisposable Members

        /// <summary>
        /// Set at the start of Dispose, so a call back into Dispose while it runs, or any later
        /// call, returns at once.
        /// </summary>
        private bool blnIsDisposed = false;
        public void Dispose()
        {
            if (blnIsDisposed)
                return;
            blnIsDisposed = true;

            // Disposes the pages dialog whether or not it was shown.
            if (objSelectPages != null)
            {
                objSelectPages.Dispose();
            }
            if (objMainParent != null)
            {
                // Asks the parent print view to drop this view; the guard above stops any repeated
                // call into Dispose.
                objMainParent.UnregisterView();
            }

           

            GC.SuppressFinalize(this);
        }
        
        #endregion



    }
}
