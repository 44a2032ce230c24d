/*
 * Implements a COM-visible print view and the static helpers it goes with. When
 * SetAppletItemManagRef receives the applet item manager, the view registers at several applet
 * items and reads the connect state, the menu state, the print file name and the country code.
 * From these it resolves the path of an XML print document. Show then builds a DTGPrint window
 * from that path and country code, validates it and displays it. NotifyChanged keeps the country
 * code current and reacts to a prepare-to-release flag by closing the window and unregistering.
 * SetAppletItemManagRef has to run before Show, because Show reads the path and country code that
 * it stores. PrintHelper supplies XML escaping of text and lookup of enumeration labels.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using DRAVEVIO.DTM500.Library;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Holds only static helpers; the private constructor below keeps it from being instantiated.
    /// </summary>
    internal sealed class PrintHelper
    {
        private PrintHelper()
        {
        }

        #region replaceSpecialChars
        /// <summary>
        /// Replaces every occurrence of the second argument with the third and writes the result
        /// back through the ref parameter. Despite the parameter names, the second argument is the
        /// text searched for and the third is its replacement.
        /// </summary>
        internal static void ReplaceSubstring(ref string Objname, string HTML_CHAR_AMP, string CHAR_AMP)
        {
            Objname = Objname.Replace(HTML_CHAR_AMP, CHAR_AMP);
        }

        /// <summary>
        /// Escapes the characters that are special in XML or HTML markup, plus the degree sign. The
        /// ampersand must be replaced first; otherwise the ampersands that the later replacements
        /// insert would be escaped again. For example, "a&lt;b &amp; 5°" becomes "a&amp;lt;b
        /// &amp;amp; 5&amp;#176;". A null argument throws from String.Replace.
        /// </summary>
        internal static string GetCorrectValue(string sValue)
        {
            PrintHelper.ReplaceSubstring(ref sValue, "&", "&amp;");
            PrintHelper.ReplaceSubstring(ref sValue, "<", "&lt;");
            PrintHelper.ReplaceSubstring(ref sValue, ">", "&gt;");
            PrintHelper.ReplaceSubstring(ref sValue, "'", "&#39;");
            PrintHelper.ReplaceSubstring(ref sValue, "\"", "&quot;");
            PrintHelper.ReplaceSubstring(ref sValue, "°", "&#176;");
            return sValue;
        }
        #endregion

        #region Get Enum value
        /// <summary>
        /// Looks up the display text for a numeric enumeration value through the manager's DD
        /// instance. It returns an empty string when the enumeration name is null or empty, when
        /// the lookup does not return S_OK, or when the value has no entry. For example, with
        /// entries {1:"On", 0:"Off"}, the value 1 gives "On" and the value 2 gives "".
        /// </summary>
        internal static string sEnumValue(int iObjValue, string sEnumName, IAppletItemManager objAppManger)
        {
            if (string.IsNullOrEmpty(sEnumName))
            {
                return string.Empty;
            }
            string strEnumName;
            Dictionary<int, string> dicValues;
            GeneralCodes objRes = objAppManger.DDManagInst.GetEnumerationData(sEnumName, out strEnumName, out dicValues);
            if (objRes != GeneralCodes.S_OK)
            {
                return string.Empty;
            }
            else
            {
                if (dicValues.ContainsKey(iObjValue))
                {
                    return dicValues[iObjValue];
                }
            }
            return string.Empty;
        } 
        #endregion
    }

    /// <summary>
    /// Exposed to COM and driven through IView: SetAppletItemManagRef first, then Show, Hide,
    /// NotifyChanged and Destroy.
    /// </summary>
    [ComVisible(true)]
    public sealed class DTMPrintView : IView, IDisposable
    {
        /// <summary>
        /// Full path of the XML print document. SetAppletItemManagRef builds it and Show passes it
        /// to DTGPrint.
        /// </summary>
        private string strDTMDocfile = string.Empty;
        private IDlg objDLg;
        internal IAppletItemManager objManger;
        /// <summary>
        /// Created lazily by Show; Show sets it back to null when validation fails.
        /// </summary>
        private DTGPrint objPrintView = null; //Initializing the object with null value//

        internal int intHandle;

        /// <summary>
        /// Handles returned by registration, compared in NotifyChanged to decide which applet item
        /// changed.
        /// </summary>
        private int intCountryCodeHdl;
        private int intConnectHdl;
        private int intMenuStateConnectHdl;
        private int intPrepareToReleaseHdl;

        internal ConnectState enmConnectState;
        /// <summary>
        /// Bit 0x02 of this value makes SetAppletItemManagRef choose the online variant of the
        /// print document.
        /// </summary>
        internal int intConnectMenuState;
        /// <summary>
        /// Read as a double from the applet item and handed to the DTGPrint constructor.
        /// </summary>
        internal double dblCountryCode;


        /// <summary>
        /// Set by the first Dispose call so that later calls return at once.
        /// </summary>
        private bool blnIsDisposed;

        /// <summary>
        /// The numeric values match the connect state read from the applet item, which is cast
        /// directly to this enum.
        /// </summary>
        internal enum ConnectState
        {
            Disconnected = 0x00000000,
            Connecting = 0x00000001,
            Connected = 0x00000002,
            Disconnecting = 0x00000003,
            Disconnected_Disturbed = 0x00000004,
            Unknown = 0x00000005  // Initial value
        }

        /// <summary>
        /// Closes the window without disposing it. Clearing the manager reference means a later
        /// Dispose will not call fncUnRegisterView.
        /// </summary>
        ViewResult IView.Destroy()
        {
            if (this.objPrintView != null)
            {
                this.objPrintView.CloseAll();
            }
            this.objManger = null;
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Does nothing; the window stays as it is.
        /// </summary>
        ViewResult IView.Hide()
        {

            return ViewResult.S_OK;
        }

        /// <summary>
        /// Dispatches on the handle of the applet item that changed. Any NullReferenceException,
        /// for example after the manager reference has been cleared, is traced and reported as
        /// S_OK.
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue,
                                       int lStateInfo, int lUserlong)
        {
            try
            {
                if (lAppletItemHandle == this.intCountryCodeHdl)
                {
                    // Only updates the stored value; a window that already exists keeps the
                    // country code it was constructed with, and the new value applies the next
                    // time Show creates one.
                    objManger.fncGetUIntValue(this.intCountryCodeHdl, ref dblCountryCode);
                }
                else if (lAppletItemHandle == intPrepareToReleaseHdl)
                {
                    Trace.WriteLine("DTMPrintView  IView.NotifyChanged() -> intPrepareToReleaseHdl");
                    bool bval = false;
                    objManger.fncGetBooleanValue(this.intPrepareToReleaseHdl, ref bval);
                    // A true flag closes the window, unregisters the view and drops the manager.
                    // Clearing the manager reference here keeps Dispose from unregistering a
                    // second time.
                    if (bval == true)
                    {
                        Trace.WriteLine("DTMPrintView  IView.NotifyChanged() -> Going to close Print.");
                        //close Window
                        if (this.objPrintView != null)
                        {
                            this.objPrintView.CloseAll();
                        }
                        //Unregister the Object 
                        if (this.objManger != null)
                        { /* No log entry needed as logging stopped are at end of the process*/
                            Trace.WriteLine("DTGPrintView:::   Unregistering");
                            this.objManger.fncUnRegisterView(this);
                            this.objManger = null;
                        }
                        Trace.WriteLine("DTMPrintView:::   Unregistering");
                    }
                }
                return ViewResult.S_OK;
            }
            catch (NullReferenceException NRe)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'NotifyChanged' and exception is: " + NRe.Message + " : " + NRe.StackTrace);
                return ViewResult.S_OK;
            }
        }

        /// <summary>
        /// Registers at the applet items in a fixed order and resolves the print document path. If
        /// no print file name can be found from either source, it reports an error and returns
        /// E_FAIL. Failed registrations are otherwise ignored, and the method returns S_OK.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            try
            {
                GeneralCodes enmResult = GeneralCodes.S_OK;
                IDDManager clsDDManger;
                double dblConnectState;
                if (this.objDLg == null)
                {
                    // The dialog singleton must have the manager reference before its error
                    // reporting and installation root are used below.
                    objDLg = Dlg.GetInstance;
                }
                this.objDLg.AppletItemMngRef = clsAppletItemManager;
                this.intHandle = lViewHandle;
                this.objManger = clsAppletItemManager;

                clsDDManger = null;
                clsDDManger = this.objManger.DDManagInst;
                // without applet item handle
                enmResult = this.objManger.fncRegisterViewAtAppletItem("&&private&&Connect",
                                                                       false,
                                                                       this.intHandle,
                                                                       ref this.intConnectHdl,
                                                                       0, 0);

                if (enmResult == GeneralCodes.S_OK)
                {
                    // Initializing the connect state
                    enmConnectState = ConnectState.Unknown;
                    // If the read fails, the state stays Unknown, which counts as not connected in
                    // the path choice below.
                    dblConnectState = 0;

                    enmResult = objManger.fncGetUIntValue(this.intConnectHdl, ref dblConnectState);
                    if (enmResult == GeneralCodes.S_OK)
                    {
                        enmConnectState = (ConnectState)dblConnectState;
                    }
                }

                // also get the Menu_State for connected
                enmResult = objManger.fncRegisterViewAtAppletItem("&&Menu_State&&Connect",
                                                                       false,
                                                                       intHandle,
                                                                       ref intMenuStateConnectHdl,
                                                                       0, 0);

                if (enmResult == GeneralCodes.S_OK)
                {
                    double dblConnState;
                    //val is a double, so need to get a double value first
                    dblConnState = 0.0;
                    enmResult = objManger.fncGetUIntValue(this.intMenuStateConnectHdl, ref dblConnState);
                    if (enmResult == GeneralCodes.S_OK)
                    {
                        // The menu state arrives as a double and is truncated to an int so that
                        // its bits can be tested.
                        this.intConnectMenuState = (int)dblConnState;
                    }
                }

                int intOfflineHandle;
                intOfflineHandle = 0;
                enmResult = clsAppletItemManager.fncRegisterViewAtAppletItem(
                                                                "&&private&&PRINT_FILE",
                                                                false, this.intHandle, ref intOfflineHandle, 0, 0);
                // If this registration fails, the path stays empty and the general template name
                // is used instead.
                if (enmResult == GeneralCodes.S_OK)
                {
                    clsAppletItemManager.fncGetAsString(intOfflineHandle, ref this.strDTMDocfile, false);
                }

                // Whitespace is trimmed first and NUL characters second. A value made up only of
                // padding therefore counts as empty at the check below.
                this.strDTMDocfile = this.strDTMDocfile.Trim();
                this.strDTMDocfile = this.strDTMDocfile.Trim(new char[] { '\0' });
                string strPath = this.objDLg.GetInstallationRoot;

                if (string.IsNullOrEmpty(this.strDTMDocfile))
                {
                    // Fallback: the DD manager's general file name for "PrintTemplateFile".
                    enmResult = clsDDManger.GetGeneralFilename("PrintTemplateFile", out this.strDTMDocfile);

                    if (enmResult != GeneralCodes.S_OK)
                    {
                        this.objDLg.DTGErrorMsg("DTMPrintView",
                                                SeverityLevel.Error,
                                                "Unable to get the locationfor the XML for Print-function");
                        return ViewResult.E_FAIL;
                    }


                }

                // True when the device is connected, or when menu state bit 0x02 is set whatever
                // the connect state. For example, with state Disconnected and menu state 3, 3 &
                // 0x02 is 2, so the online document is chosen.
                if (enmConnectState == ConnectState.Connected
                    || (enmConnectState != ConnectState.Connected && (intConnectMenuState & 0x02) != 0))
                {

                    // The installation root is joined directly, so it has to end with a separator.
                    // For example, "Device.xml" becomes root + "XML\SVD-XML\Device_Online.xml".
                    // Replace changes every occurrence of ".xml" in the whole path.
                    this.strDTMDocfile = strPath + "XML\\SVD-XML\\" + strDTMDocfile;
                    if (strDTMDocfile.Contains(".xml"))
                    {
                        strDTMDocfile = strDTMDocfile.Replace(".xml", "_Online.xml");
                    }
                    else if (strDTMDocfile.Contains(".XML"))
                    {
                        // An upper-case extension is also rewritten, to the lower-case
                        // "_Online.xml".
                        strDTMDocfile = strDTMDocfile.Replace(".XML", "_Online.xml");
                    }
                }
                else
                {
                    this.strDTMDocfile = strPath + "XML\\SVD-XML\\" + strDTMDocfile;
                }

                //register for country code. Just for the Italy tree
                enmResult = clsAppletItemManager.fncRegisterViewAtAppletItem(
                                                                "&&private&&CountryCode",
                                                                false, this.intHandle,
                                                                ref this.intCountryCodeHdl, 0, 0);
                if (enmResult == GeneralCodes.S_OK)
                {
                    this.dblCountryCode = 0;
                    // The result of this read is overwritten by the next registration without
                    // being checked.
                    enmResult = objManger.fncGetUIntValue(this.intCountryCodeHdl, ref this.dblCountryCode);
                }

                //register for ReleaseprepareAppletItem
                enmResult = clsAppletItemManager.fncRegisterViewAtAppletItem("&&private&&PreparetoRelease",
                                                                false, this.intHandle,
                                                                ref this.intPrepareToReleaseHdl, 0, 0);

                return ViewResult.S_OK;
            }
            catch (NullReferenceException NRe)
            {
                Trace.WriteLine("DTM500: Print-Component Method is  'SetAppletItemManager' and exception is: " + NRe.Message + " : " + NRe.StackTrace);
                return ViewResult.S_OK;
            }
        }

        /// <summary>
        /// Builds, validates and shows the window on the first call. Later calls only show the
        /// existing window again.
        /// </summary>
        ViewResult IView.Show()
        {
            if (objPrintView == null)
            {
                try
                {
                    // Built on the first Show, and again after a failed validation. Later calls
                    // just show the existing window again.
                    this.objPrintView = new DTGPrint(strDTMDocfile, this.dblCountryCode);
                }
                catch (NullReferenceException f1)
                {

                    // Each construction failure reports a warning with the details and an error
                    // for the user, then returns E_FAIL with objPrintView still null, so the next
                    // Show tries again.
                    objDLg.DTGErrorMsg("Print Constrcutor   ", SeverityLevel.Warning, f1.Message + f1.StackTrace);
                    objDLg.DTGErrorMsg("DTMPrintView", SeverityLevel.Error, "Input file is not in correct format.");
                    return ViewResult.E_FAIL;
                }
                catch (XmlException f2)
                {
                    objDLg.DTGErrorMsg("Print Constrcutor   ", SeverityLevel.Warning, f2.Message + f2.StackTrace);
                    objDLg.DTGErrorMsg("DTMPrintView", SeverityLevel.Error, "Input file is not in correct format.");
                    return ViewResult.E_FAIL;
                }
                catch (ArgumentException f3)
                {
                    objDLg.DTGErrorMsg("Print Constrcutor   ", SeverityLevel.Warning, f3.Message + f3.StackTrace);
                    objDLg.DTGErrorMsg("DTMPrintView", SeverityLevel.Error, "Input file is not in correct format.");
                    return ViewResult.E_FAIL;
                }
                catch (PathTooLongException f4)
                {
                    objDLg.DTGErrorMsg("Print Constrcutor   ", SeverityLevel.Warning, f4.Message + f4.StackTrace);
                    objDLg.DTGErrorMsg("DTMPrintView", SeverityLevel.Error, "Input file is not in correct format.");
                    return ViewResult.E_FAIL;
                }
                catch (IOException f5)
                {
                    objDLg.DTGErrorMsg("Print Constrcutor   ", SeverityLevel.Warning, f5.Message + f5.StackTrace);
                    objDLg.DTGErrorMsg("DTMPrintView", SeverityLevel.Error, "Input file is not in correct format.");
                    return ViewResult.E_FAIL;
                }

                // Hands this view to the window before validation and display.
                this.objPrintView.SetViewRef(this);


                if (this.objPrintView.ValidateXslFile(true))
                {
                    this.objPrintView.Show();
                }
                else
                {
                    this.objDLg.DTGErrorMsg("DTMPrintView", SeverityLevel.Error, "Unable to Validate the XML");
                    // The unvalidated window is released, so the next Show builds and validates anew.
                    this.objPrintView.CloseAll();
                    this.objPrintView = null;
                }


            }
            else
            {
                this.objPrintView.Show();
            }
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Goes through Dispose, so the view is unregistered at most once.
        /// </summary>
        internal void UnregisterView()
        {
            Trace.WriteLine("DTM500: Print-Component DTMPrintView::  is  Unregistering ");
            this.Dispose();
        }

        /// Can be called explicitly by the application to immediately clean up 
        /// any resources used by the current instance.
        public void Dispose()
        {
            // Repeated calls return here, so unregistering and disposing the window happen at most
            // once.
            if (this.blnIsDisposed == true)
            {
                return;
            }
            this.blnIsDisposed = true;

            if (this.objManger != null)
            {
                // Skipped when Destroy or a prepare-to-release notification has already cleared
                // the manager.
                this.objManger.fncUnRegisterView(this);
                this.objManger = null;
            }

            if (this.objPrintView != null)
            {
                this.objPrintView.Dispose();
            }
            GC.SuppressFinalize(this); //Tells the runtime not to finalize since Dispose has been called to free resources
        }
    }
}
