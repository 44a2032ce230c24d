/*
 * Hosts four masked join-key text fields and a warning as a COM-registered WinForms control inside
 * a DTM frame, and ties the fields to device items through a hidden control item handler. The host
 * calls Init first: it fetches the manager callback and the always-view, registers this view, and
 * starts the form by type name. SetAppletItemManagRef then builds the DTGSVItems wrapper,
 * registers the item handler and three private items, subscribes to culture changes and applies
 * localized texts. It depends on Init having set objAlwaysView. NotifyChanged closes the control
 * when a prepare-to-release item turns true, and NextClickedinEasySetup commits the entered keys
 * and starts the download sequence. Destroy and PrepareToRelease both end in Cleanup, which
 * releases the shared references once and guards itself with blnDisposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using DRAVEVIO.DTM500.Library;
using Jigfdt.Fdt100;




namespace CYSAVIK
{
    /// <summary>
    /// This is a user defined control that will be hosted in a Form.
    /// </summary>
    public sealed class JoinKeys : UserControl, DRAVEVIO.DTM500.Library.IView, DRAVEVIO.DTM500.Library.IResource, IDtmActiveXControl, DRAVEVIO.DTM500.Library.IContextHelp
    {

        /// <summary>
        /// Source name passed as the first argument of every trace and error message written by
        /// this control.
        /// </summary>
        const string strComponentName = "EasySetup - NetworkSettings";
        /// <summary>
        /// Item wrapper for this view. It is created in SetAppletItemManagRef and disposed and
        /// nulled in Cleanup. While it is null, NotifyChanged returns E_FAIL and help lookups fail
        /// into the NullReferenceException handler.
        /// </summary>
        private DTGSVItems objSvItems;
        /// <summary>
        /// Set in Init with an "as" cast, so it is null when dtm does not implement the callback
        /// interface. The next call then throws and Init reports failure.
        /// </summary>
        private DRAVEVIO.DTM500.Library.IFDTManagerCallback objFDTManagerRef;
        /// <summary>
        /// Supplies resource strings, icons, images, the country code and the culture event. It is
        /// set in Init and nulled in Cleanup, which is why the resource getters check it for null.
        /// </summary>
        private IAlwaysView objAlwaysView;
        private DRAVEVIO.DTM500.Library.IDlg objDlg;
        /// <summary>
        /// Kept only after Init fully succeeds, and passed to CloseActivex so the host knows which
        /// instance to close.
        /// </summary>
        private string strInvokeID;
        /// <summary>
        /// Set once Cleanup has run. A second Cleanup returns at once, and PrepareToRelease no
        /// longer calls CloseActivex.
        /// </summary>
        private bool blnDisposed = false;
        /// <summary>
        /// Only IsLaunchedFromEasySetUp sets this. PrepareToRelease closes the ActiveX itself only
        /// when it is true.
        /// </summary>
        private bool blnIsLaunchedfromEasySetup = false;
        /// <summary>
        /// Window caption built in ApplyResources from two resource strings.
        /// </summary>
        private string strDisplay;
        /// <summary>
        /// Rebuilt from the country code in SetAppletItemManagRef and ApplyResources. NotifyChanged
        /// uses it as the format provider when converting item values.
        /// </summary>
        private System.Globalization.CultureInfo objCurrentCulture;
        /// <summary>
        /// Holds this control typed as IView so it can be passed by ref to
        /// InvokeSVAppletRegisterView and fncStartFormbyRef.
        /// </summary>
        private DRAVEVIO.DTM500.Library.IView objIView = null;
        /// <summary>
        /// Fetched in Init only to start the form. SetAppletItemManagRef works with the manager
        /// passed to it instead.
        /// </summary>
        private DRAVEVIO.DTM500.Library.IAppletItemManager objAppManager = null;
        internal DRAVEVIO.DTM500.Library.DTGDebuggerHelper objDTGDebuggerHelper = DRAVEVIO.DTM500.Library.DTGDebuggerHelper.GetInstance;
        /// <summary>
        /// Created in the constructor and used only by onHelpRequested.
        /// </summary>
        private IDlgHelp objHelp = null;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hidden handler that binds the text fields to device items. It is registered in
        /// SetAppletItemManagRef, committed on Next and unregistered in Cleanup.
        /// </summary>
        private DRAVEVIO.DTM500.Library.DTGCtrlItemHandler dtgCtrlItemHandler1;
        private DRAVEVIO.DTM500.Library.DTGCtrlItemHandler dtgCtrlItemHandler2;
        private System.Windows.Forms.GroupBox grpJoinKeys;
        /// <summary>
        /// Despite its name, this field is bound to object Join_Key_1 with label PRM_JOINKEY_1. It
        /// masks input with '*' and accepts at most 8 characters, like the other three key fields.
        /// </summary>
        private DRAVEVIO.DTM500.Library.DTGLabelTextUnit txtNetworkID;
        /// <summary>
        /// Its designer caption is a placeholder that ApplyResources replaces with strDisplay.
        /// </summary>
        private DRAVEVIO.DTM500.Library.DTGLabel lblWindowName;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Bound to Join_Key_2.
        /// </summary>
        private DRAVEVIO.DTM500.Library.DTGLabelTextUnit dtgLabelTextUnit3;
        /// <summary>
        /// Bound to Join_Key_4 and placed last, at y 150.
        /// </summary>
        private DRAVEVIO.DTM500.Library.DTGLabelTextUnit dtgLabelTextUnit2;
        /// <summary>
        /// Bound to Join_Key_3 and placed at y 124.
        /// </summary>
        private DRAVEVIO.DTM500.Library.DTGLabelTextUnit dtgLabelTextUnit1;
        /// <summary>
        /// Its designer text is a resource key that ApplyResources replaces with the localized
        /// warning.
        /// </summary>
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.PictureBox pictureBox1;

        #region Version Control

        /// <summary>
        /// <key>RegisterFunction</key> 
        /// <summary>This function gets called when the assembly is registered for COM</summary>
        /// <param name="type">type</param>
        #endregion

        [ComRegisterFunction, ComVisible(false)]
        static void RegisterFunction(Type type)
        {
            // SecurityException is swallowed, so registering without registry write rights leaves
            // the key partly written instead of failing registration.
            try
            {
                // Opens this type's CLSID key, with the GUID in braces format "B", for writing, so
                // the ActiveX entries below can be added under it.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("CLSID\\" + type.GUID.ToString("B"), true);
                // An empty Control subkey lists the class as an ActiveX control for containers.
                key.CreateSubKey("Control");
                key.CreateSubKey("Implemented Categories\\{40FC6ED4-2438-11CF-A3DB-080036F12502}");
                // Writes the MiscStatus default value as the string given here.
                key.CreateSubKey("MiscStatus").SetValue("", "131457");
                // Points the class at the assembly's type library, again in braces format.
                key.CreateSubKey("TypeLib").SetValue("", Marshal.GetTypeLibGuidForAssembly(type.Assembly).ToString("B"));
                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
                Version version = type.Assembly.GetName().Version;
                key.CreateSubKey("Version").SetValue("", version.Major.ToString(ci) + "." + version.Minor.ToString(ci));
                key.Close();
            }
            catch (System.Security.SecurityException)
            {
            }
        }
        #region Version Control

        /// <summary>
        /// <key>Unregisterfunction</key> 
        /// <summary>This function gets called when the assembly is unregistered for COM</summary>
        /// <param name="type">type</param>
        #endregion

        [ComUnregisterFunction, ComVisible(false)]
        static void Unregisterfunction(Type type)
        {
            // A missing key raises ArgumentException and missing rights raise SecurityException.
            // Both are ignored, so unregistering twice does not throw.
            try
            {
                // Removes the whole CLSID key, including every subkey written by RegisterFunction.
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree("CLSID\\" + type.GUID.ToString("B"));
            }
            catch (System.Security.SecurityException)
            {
            }
            catch (ArgumentException)
            {
            }
        }

        #region Version Control

        /// <summary>
        /// <key>JoinKeys</key>
        /// <summary>The constructor</summary>
        #endregion

        public JoinKeys()
        {
            // Controls must exist before any other step, since later calls set their texts and
            // register the item handler.
            InitializeComponent();
            objHelp = new DlgHelp();
            // Pressing F1 on the control routes to onHelpRequested.
            this.HelpRequested += new HelpEventHandler(onHelpRequested);

        }

        #region Version Control

        /// <summary>
        /// <key>ApplyResources</key>
        /// <summary>This applies resources to all the controls on view</summary>
        #endregion

        private void ApplyResources()
        {
            // The culture is rebuilt on every call, so a culture change also updates the provider
            // NotifyChanged uses. Needs objAlwaysView, so it must not run after Cleanup.
            objCurrentCulture = new System.Globalization.CultureInfo(objAlwaysView.GetCountryCode);
            // Produces "<EasySetup text> - <join keys text>", which also serves as the window
            // caption below.
            this.strDisplay = objAlwaysView.LoadResString("RES_EASYSETUP") + " - " + objAlwaysView.LoadResString("EasySetup_JOIN_KEYS");
            this.lblWarning.Text = objAlwaysView.LoadResString("EASYSETUP_JoinKeys_Warning");
            this.lblWindowName.Text = strDisplay;
            this.grpJoinKeys.Text = objAlwaysView.LoadResString("EasySetup_JOIN_KEYS");
        }

        #region Version Control

        /// <summary>
        /// <key>Cleanup</key>
        /// <summary>This method does the cleanup release all the resources</summary>
        #endregion

        private void Cleanup()
        {
            // Only NullReferenceException is caught; the finally block still releases objSvItems
            // when it is thrown.
            try
            {
                // Makes repeated calls, as from Destroy followed by PrepareToRelease, do no
                // further work.
                if (blnDisposed)
                {
                    return;
                }
                //Unregister the Items   
                if (dtgCtrlItemHandler1 != null)
                    dtgCtrlItemHandler1.UnRegister();

                // Clear all references( pointers)
                objFDTManagerRef = null;
                // The culture handler goes before the view reference, so a later culture change
                // no longer reaches this released control.
                if (objAlwaysView != null)
                    objAlwaysView.OnCultureChanged -= new EventHandler<CustomEventArgs>(objAlwaysView_OnCultureChanged);
                objAlwaysView = null;

                dtgCtrlItemHandler1 = null;
                blnDisposed = true;
                objDlg = null;
            }
            catch (NullReferenceException nullEx)
            {
                // Failures are only traced, never shown to the user.
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, DRAVEVIO.DTM500.Library.Severity.Error, "Exception:" + nullEx.Message + nullEx.StackTrace);
            }
            finally
            {
                // This finally block also runs on the early return, but after a completed Cleanup
                // objSvItems is already null, so nothing happens.
                if (objSvItems != null)
                {
                    // The view is unregistered through the wrapper's manager before the wrapper is
                    // disposed, because that manager is reached through objSvItems.
                    objSvItems.AppletItemManager.fncUnRegisterView(this);
                    objSvItems.Dispose();
                    objSvItems = null;
                }
            }
        }

        #region Version Control

        /// <summary>
        /// <key>Destroy</key> 
        /// <summary>This function gets called when the Applet needs to be removed    </summary>
        #endregion

        ViewResult DRAVEVIO.DTM500.Library.IView.Destroy()
        {

            // Always reports S_OK, whether or not Cleanup had already run.
            Cleanup();
            return ViewResult.S_OK;
        }

        #region Version Control

        /// <summary>
        /// <key>Hide</key> 
        /// <summary> This function gets called when the view must be disabled</summary>
        #endregion

        ViewResult DRAVEVIO.DTM500.Library.IView.Hide()
        {
            // Nothing is hidden or disabled; the host only gets S_OK.
            return ViewResult.S_OK;
        }

        #region Version Control

        /// <summary>
        /// <key>NotifyChanged</key>
        /// <summary>This function gets called when a parameter is notified for change</summary>
        /// <param name="lAppletItemHandle">lAppletItemHandle</param>
        /// <param name="bShadowValue">bShadowValue</param>
        /// <param name="lStateInfo">lStateInfo</param>
        /// <param name="lUserlong">lUserlong</param>
        #endregion

        ViewResult DRAVEVIO.DTM500.Library.IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            try
            {
                // A removed item is reported as E_FAIL before any lookup.
                if (lStateInfo == Convert.ToInt32(DataState.DS_REMOVED))
                    return ViewResult.E_FAIL;
                // Notifications that arrive before SetAppletItemManagRef or after Cleanup fail
                // instead of throwing.
                if (objSvItems == null)
                {
                    return ViewResult.E_FAIL;
                }
                DTGSVItem sVItem = objSvItems.GetItemByHandle(lAppletItemHandle);
                if (sVItem == null)
                {
                    return ViewResult.E_FAIL;
                }
                object valueCurrent;
                bool blnCurrentBinaryOutput;
                // The value is read through the wrapper rather than from the notification
                // arguments, which carry only the handle and state.
                valueCurrent = objSvItems.GetItemCurrentValue(sVItem);
                switch (sVItem.ItemName)
                {
                    case "&&private&&PreparetoRelease":
                    case "&&private&&PreparetoReleaseComm":
                        // Numeric values convert as zero to false and any other number to true, so
                        // a value of 1 closes the control.
                        blnCurrentBinaryOutput = Convert.ToBoolean(valueCurrent, objCurrentCulture.NumberFormat);
                        if (blnCurrentBinaryOutput == true)
                        {
                            // Asks the host to close this instance, using the invoke id saved by
                            // Init.
                            objSvItems.CloseActivex(strInvokeID);
                        }
                        break;
                    default:
                        // Other registered items, including CurrentSource, are accepted without
                        // action.
                        break;
                }
                return ViewResult.S_OK;
            }
            catch (NullReferenceException ex)
            {
                // The dialog singleton may not be fetched yet if SetAppletItemManagRef never ran.
                if (objDlg == null)
                    objDlg = DRAVEVIO.DTM500.Library.Dlg.GetInstance;
                objDlg.DTGErrorMsg(strComponentName, DRAVEVIO.DTM500.Library.SeverityLevel.Warning,
                    ex.Message + ex.StackTrace);
                return ViewResult.E_FAIL;
            }
        }

        #region Version Control

        /// <summary>
        /// <key>SetAppletItemManagRef</key>
        /// <summary>This function gets called at the start of an Applet</summary>
        /// <param name="lViewHandle">lViewHandle</param>
        /// <param name="clsAppletItemManager">clsAppletItemManager</param>
        #endregion

        ViewResult DRAVEVIO.DTM500.Library.IView.SetAppletItemManagRef(int lViewHandle, DRAVEVIO.DTM500.Library.IAppletItemManager clsAppletItemManager)
        {
            // Both the rebuilt culture and the culture subscription need objAlwaysView from Init.
            // If it is missing, the NullReferenceException handler returns E_FAIL.
            try
            {
                DRAVEVIO.DTM500.Library.ViewResult enumReturn = DRAVEVIO.DTM500.Library.ViewResult.E_FAIL;
                bool blnRetState;
                this.objCurrentCulture = new System.Globalization.CultureInfo(objAlwaysView.GetCountryCode);
                objSvItems = new DTGSVItems(clsAppletItemManager, lViewHandle);
                // The handler is registered against the manager given here and later unregistered
                // by Cleanup.
                dtgCtrlItemHandler1.Register(clsAppletItemManager, this);
                objDlg = DRAVEVIO.DTM500.Library.Dlg.GetInstance;
                try
                {
                    // If a thread abort interrupts the subscription, RegisterEvent is queued on
                    // the control's thread to subscribe again.
                    objAlwaysView.OnCultureChanged += new EventHandler<CustomEventArgs>(objAlwaysView_OnCultureChanged);
                }
                catch (System.Threading.ThreadAbortException)
                {
                    BeginInvoke((MethodInvoker)delegate { RegisterEvent(); });
                }
                // Starts as success; each failed private item below clears it, while the remaining
                // items are still registered.
                blnRetState = true;

                // A failed base item registration returns E_FAIL at once, skipping the private
                // items and the localized texts.
                if (!objSvItems.RegisterFDTItems())
                {
                    return enumReturn;
                }

                //Registering Activex Applet items
                if (objSvItems.Register(DataTypeId.DataTypeID_Float, "&&private&&CurrentSource", false, DTGSVItemType.OBJECT) == null)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, DRAVEVIO.DTM500.Library.Severity.Error,
                        "Failed to Register PRIV_APPLETITEM_CURRENTSOURCE");
                    blnRetState = false;
                }
                // This item and the Comm item below are the two that NotifyChanged watches to
                // close the control.
                if (objSvItems.Register(DataTypeId.DataTypeId_UInt, "&&private&&PreparetoRelease", false, DTGSVItemType.OBJECT) == null)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, DRAVEVIO.DTM500.Library.Severity.Error,
                        "Failed to Register PRIV_APPLETITEM_PREPARE_TO_RELEASE");
                    blnRetState = false;
                }

                if (objSvItems.Register(DataTypeId.DataTypeId_UInt, "&&private&&PreparetoReleaseComm", false, DTGSVItemType.OBJECT) == null)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, DRAVEVIO.DTM500.Library.Severity.Error,
                        "Failed to Register PRIV_APPLETITEM_PREPARE_TO_RELEASE_COMM");
                    blnRetState = false;
                }
                // Texts are applied on the control's own thread when the call arrives on another
                // one.
                if (this.InvokeRequired == true)
                    BeginInvoke((MethodInvoker)delegate { this.ApplyResources(); });
                else
                    this.ApplyResources();
                // The texts are applied even when a private item failed, but the host then gets
                // E_FAIL.
                if (blnRetState)
                    return DRAVEVIO.DTM500.Library.ViewResult.S_OK;
                else
                    return enumReturn;
            }
            catch (NullReferenceException ex)
            {
                if (objDlg == null)
                    objDlg = DRAVEVIO.DTM500.Library.Dlg.GetInstance;
                objDlg.DTGErrorMsg(strComponentName, DRAVEVIO.DTM500.Library.SeverityLevel.Warning,
                    ex.Message + ex.StackTrace);
                return ViewResult.E_FAIL;
            }
        }

        #region Version Control

        /// <summary>
        /// <key>Show</key> 
        /// <summary> This function gets called when the view must be enabled</summary>
        #endregion

        ViewResult DRAVEVIO.DTM500.Library.IView.Show()
        {
            // Showing needs no extra work; only S_OK is returned.
            return ViewResult.S_OK;

        }
        #region Version Control

        /// <summary>
        /// <key>objAlwaysView_OnCultureChanged</key> 
        /// <summary>This function is called when Culture is changed</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        #endregion

        void RegisterEvent()
        {
            // Fallback subscription queued by SetAppletItemManagRef after a thread abort.
            objAlwaysView.OnCultureChanged += new EventHandler<CustomEventArgs>(objAlwaysView_OnCultureChanged);
        }
        void objAlwaysView_OnCultureChanged(object sender, CustomEventArgs e)
        {
            // Re-reads every localized text and the culture from objAlwaysView.
            this.ApplyResources();
        }

        #region Version Control

        /// <summary>
        /// <key>NextClickedinEasySetup</key>
        /// <summary>This function gets called when next is clicked in EasySetup</summary>
        /// <param name="NextControlIndex">NextControlIndex</param>
        /// <param name="IsLastControl">IsLastControl</param>
        /// <param name="IsError">IsError</param>
        #endregion

        void DRAVEVIO.DTM500.Library.IResource.NextClickedinEasySetup(ref int NextControlIndex, ref bool IsLastControl, ref bool IsError)
        {
            // Edits in the key fields are committed first, so the values entered are written
            // before the download sequence starts.
            dtgCtrlItemHandler1.CommitDataChanges();
            objAlwaysView.StartSequence("Download_Join_Keys", true, false);
            // The next page index is fixed at 4. IsError is left as the caller passed it.
            NextControlIndex = 4;
            IsLastControl = false;
        }
        #region Version Control

        /// <summary>
        /// <key>GetTextFromResource</key>
        /// <summary>This function is used to Load String resources</summary>
        /// <param name="ResourceId">ResourceId</param>
        #endregion

        string DRAVEVIO.DTM500.Library.IResource.GetTextFromResource(string ResourceId)
        {
            // Before Init, or after Cleanup, null is returned instead of looking up the resource.
            if (objAlwaysView == null)
                return null;
            return objAlwaysView.LoadResString(ResourceId);
        }
        /// <summary>
        /// IsLaunchedfromMDI
        /// </summary>
        bool DRAVEVIO.DTM500.Library.IResource.IsLaunchedfromMDI
        {
            // The value is ignored; this control keeps no MDI state.
            set { return; }
        }
        #region Version Control

        /// <summary>
        /// <key>PerformAuditTrailVariableEvent</key>
        /// <summary>This function is used to perform audit trail variable event</summary>
        /// <param name="ParameterName">ParameterName</param>
        /// <param name="ChangedFrom">ChangedFrom</param>
        /// <param name="ChangedTo">ChangedTo</param>
        #endregion

        void DRAVEVIO.DTM500.Library.IResource.PerformAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo)
        {
            // Relies on objFDTManagerRef from Init, which Cleanup clears.
            objFDTManagerRef.ProcessAuditTrailVariableEvent(ParameterName, ChangedFrom, ChangedTo);
        }
        #region Version Control

        /// <summary>
        /// <key>UpdateParameterDataState</key>
        /// <summary>This function is used to update Parameter Data State</summary>
        /// <param name="ObjectName">ObjectName</param>
        /// <param name="ParameterState">ParameterState</param>
        #endregion

        void DRAVEVIO.DTM500.Library.IResource.UpdateParameterDataState(string ObjectName, DRAVEVIO.DTM500.Library.DataState ParameterState)
        {

        }
        #region Version Control

        /// <summary>
        /// <key>GetIconFromResource</key>
        /// <summary>This function is used to Load Icon resources</summary>
        /// <param name="ResourceId">ResourceId</param>
        #endregion

        System.Drawing.Icon DRAVEVIO.DTM500.Library.IResource.GetIconFromResource(string ResourceId)
        {
            if (objAlwaysView == null)
                return null;
            // The loaded resource is cast to Icon; only the null view case is guarded.
            return (System.Drawing.Icon)objAlwaysView.LoadResIcon(ResourceId);
        }
        /// <summary>
        /// GetImageFromResource
        /// </summary>
        System.Drawing.Image DRAVEVIO.DTM500.Library.IResource.GetImageFromResource(string ResourceId)
        {
            if (objAlwaysView == null)
                return null;
            // Same pattern as the icon lookup, but cast to Image.
            return (System.Drawing.Image)objAlwaysView.LoadResImage(ResourceId);
        }

        void DRAVEVIO.DTM500.Library.IResource.IsLaunchedFromEasySetUp()
        {
            // Changes only how PrepareToRelease closes the control.
            this.blnIsLaunchedfromEasySetup = true;
        }
        #region Version Control

        /// <summary>
        /// <key>Init</key> 
        /// <summary> This function gets called to Initialize the user defined control when it is created    </summary>
        /// <param name="invokeId">invokeId</param>
        /// <param name="functionCall">functionCall</param>
        /// <param name="dtm">dtm</param>
        #endregion

        bool IDtmActiveXControl.Init(string invokeId, string functionCall, IDtm dtm)
        {
            // Only NullReferenceException is handled, and it is routed to CloseOnError before
            // false is returned.
            try
            {
                if (dtm == null)
                {
                    // returned if the control was not initialized with parameters
                    return false;
                }
                // If dtm is not the manager callback, this yields null and the next line throws
                // into the handler.
                objFDTManagerRef = dtm as DRAVEVIO.DTM500.Library.IFDTManagerCallback;
                bool blnResult = false;
                DRAVEVIO.DTM500.Library.IDTMStartAlwaysCallback objAlwaysStart = objFDTManagerRef.FetchStartAlwaysView();
                objAlwaysView = (IAlwaysView)objAlwaysStart;
                // A ref argument needs a variable, so this control is stored in objIView first.
                objIView = this;
                // The host registers this view for the given invoke id and function call. If it
                // refuses, Init returns false and nothing more is set up.
                blnResult = objFDTManagerRef.InvokeSVAppletRegisterView(ref objIView, invokeId, functionCall);
                if (!blnResult)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, DRAVEVIO.DTM500.Library.Severity.Error,
                    "Returning since not registered.");
                    return false;
                }

                objAppManager = objFDTManagerRef.FetchAppletItemmanager();
                // Starts the form by this class's full type name. Any code other than S_OK fails
                // Init.
                DRAVEVIO.DTM500.Library.GeneralCodes enumGeneralCodes = objAppManager.fncStartFormbyRef(ref objIView, "CYSAVIK.JoinKeys");
                if (enumGeneralCodes != DRAVEVIO.DTM500.Library.GeneralCodes.S_OK)
                {
                    return false;
                }
                // Stored only on full success, so CloseActivex never receives the id of an
                // incomplete Init.
                strInvokeID = invokeId;
                return true;
            }
            catch (NullReferenceException e)
            {
                CloseOnError(e);
                return false;
            }
        }
        #region Version Control
        /// <key>CloseOnError</key>
        /// <summary>The method is used to handle exceptions</summary>
        /// <param name="ex">NullReferenceException</param>
        #endregion
        private void CloseOnError(System.NullReferenceException ex)
        {
            // Init fails before SetAppletItemManagRef has set objDlg, and, when dtm is not the
            // manager callback, before objAlwaysView is set: the message then stays in the trace,
            // and the host reports the failed Init.
            if (objDlg == null)
                objDlg = DRAVEVIO.DTM500.Library.Dlg.GetInstance;
            // The localized fatal message needs objAlwaysView, so without it only the traces below
            // are written.
            if (objAlwaysView != null)
                objDlg.DTGErrorMsg(objAlwaysView.LoadResString("JOINKEYS"),
                    DRAVEVIO.DTM500.Library.SeverityLevel.Critical,
                    objAlwaysView.LoadResString("DTM_FATAL_ERROR"));

            // Message and stack trace go to separate trace entries.
            objDTGDebuggerHelper.DTGTraceMessage(strComponentName,
                DRAVEVIO.DTM500.Library.Severity.Error, "Exception:" + ex.Message);

            objDTGDebuggerHelper.DTGTraceMessage(strComponentName,
                 DRAVEVIO.DTM500.Library.Severity.Error, "Stack Trace :" + ex.StackTrace);

        }
        #region Version Control

        /// <summary>
        /// <key>PrepareToRelease</key> 
        /// <summary> This function gets called when the show method must be disabled </summary>
        #endregion

        bool IDtmActiveXControl.PrepareToRelease()
        {
            // CloseActivex must run before Cleanup, since Cleanup disposes objSvItems and sets it
            // to null; after Destroy has run Cleanup, there is nothing left to close.
            if (blnIsLaunchedfromEasySetup && !blnDisposed)
                objSvItems.CloseActivex(strInvokeID);
            // Always runs, whether or not the control was launched from EasySetup.
            Cleanup();
            // Reports success even when Cleanup hit an exception.
            return true;
        }
        /// <summary>
        /// int ContextHelpID
        /// </summary>
        int IContextHelp.ContextHelpID
        {
            get
            {
                // Fixed help context id, independent of any state.
                return 1049;
            }
        }

        #region Version Control

        /// <summary>
        /// <key>onHelpRequested</key> 
        /// <summary>This function gets called when help is requested</summary>
        /// <param name="hlpevent">hlpevent</param>
        /// <param name="sender">sender</param>
        #endregion

        private void onHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                // Throws NullReferenceException before SetAppletItemManagRef or after Cleanup; the
                // handler below only traces it.
                string strHelpFileName = objSvItems.FetchHelpFileName();
                // The country code is converted to an integer for ShowHelp, so a non-numeric code
                // raises an exception that neither handler catches.
                objHelp.ShowHelp(this, Convert.ToInt32(objAlwaysView.GetCountryCode), strHelpFileName);
            }

            catch (IOException e)
            {
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, DRAVEVIO.DTM500.Library.Severity.Error, "Exception:" + e.Message);
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, DRAVEVIO.DTM500.Library.Severity.Error, "Stack Trace :" + e.StackTrace);
            }
            catch (NullReferenceException nullEx)
            {
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, DRAVEVIO.DTM500.Library.Severity.Error, "Exception:" + nullEx.Message);
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, DRAVEVIO.DTM500.Library.Severity.Error, "Stack Trace :" + nullEx.StackTrace);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed here; the item wrapper and the host references
            // are released by Cleanup, not by Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.dtgCtrlItemHandler1 = new DRAVEVIO.DTM500.Library.DTGCtrlItemHandler();
            this.dtgCtrlItemHandler2 = new DRAVEVIO.DTM500.Library.DTGCtrlItemHandler();
            this.grpJoinKeys = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblWarning = new System.Windows.Forms.Label();
            this.dtgLabelTextUnit3 = new DRAVEVIO.DTM500.Library.DTGLabelTextUnit();
            this.dtgLabelTextUnit2 = new DRAVEVIO.DTM500.Library.DTGLabelTextUnit();
            this.dtgLabelTextUnit1 = new DRAVEVIO.DTM500.Library.DTGLabelTextUnit();
            this.txtNetworkID = new DRAVEVIO.DTM500.Library.DTGLabelTextUnit();
            this.lblWindowName = new DRAVEVIO.DTM500.Library.DTGLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.grpJoinKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtgCtrlItemHandler1
            // 
            this.dtgCtrlItemHandler1.Location = new System.Drawing.Point(19, 73);
            this.dtgCtrlItemHandler1.Name = "dtgCtrlItemHandler1";
            this.dtgCtrlItemHandler1.RegisterStatus = false;
            this.dtgCtrlItemHandler1.Size = new System.Drawing.Size(28, 18);
            this.dtgCtrlItemHandler1.TabIndex = 4;
            this.dtgCtrlItemHandler1.Visible = false;
            // 
            // dtgCtrlItemHandler2
            // 
            this.dtgCtrlItemHandler2.Location = new System.Drawing.Point(472, 3);
            this.dtgCtrlItemHandler2.Name = "dtgCtrlItemHandler2";
            this.dtgCtrlItemHandler2.RegisterStatus = false;
            this.dtgCtrlItemHandler2.Size = new System.Drawing.Size(8, 8);
            this.dtgCtrlItemHandler2.TabIndex = 21;
            this.dtgCtrlItemHandler2.Visible = false;
            // 
            // grpJoinKeys
            // 
            this.grpJoinKeys.BackColor = System.Drawing.Color.Transparent;
            this.grpJoinKeys.Controls.Add(this.pictureBox1);
            this.grpJoinKeys.Controls.Add(this.lblWarning);
            this.grpJoinKeys.Controls.Add(this.dtgLabelTextUnit3);
            this.grpJoinKeys.Controls.Add(this.dtgLabelTextUnit2);
            this.grpJoinKeys.Controls.Add(this.dtgLabelTextUnit1);
            this.grpJoinKeys.Controls.Add(this.txtNetworkID);
            this.grpJoinKeys.Location = new System.Drawing.Point(18, 11);
            this.grpJoinKeys.Margin = new System.Windows.Forms.Padding(0);
            this.grpJoinKeys.Name = "grpJoinKeys";
            this.grpJoinKeys.Padding = new System.Windows.Forms.Padding(0);
            this.grpJoinKeys.Size = new System.Drawing.Size(516, 188);
            this.grpJoinKeys.TabIndex = 1;
            this.grpJoinKeys.TabStop = false;
            this.grpJoinKeys.Text = "EasySetup_JOIN_KEYS";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::CYSAVIK.Properties.Resources.Warning2;
            this.pictureBox1.Location = new System.Drawing.Point(8, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(68, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // lblWarning
            // 
            this.lblWarning.Location = new System.Drawing.Point(82, 19);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(416, 50);
            this.lblWarning.TabIndex = 5;
            this.lblWarning.Text = "EASYSETUP_JoinKeys_Warning";
            // 
            // dtgLabelTextUnit3
            // 
            this.dtgLabelTextUnit3.AcceptsReturn = false;
            this.dtgLabelTextUnit3.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtgLabelTextUnit3.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtgLabelTextUnit3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.dtgLabelTextUnit3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.dtgLabelTextUnit3.AutoSize = true;
            this.dtgLabelTextUnit3.BackColorControl = System.Drawing.SystemColors.Window;
            this.dtgLabelTextUnit3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtgLabelTextUnit3.CaptionLabel = "PRM_JOINKEY_2";
            this.dtgLabelTextUnit3.CaptionUnit = "";
            this.dtgLabelTextUnit3.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.dtgLabelTextUnit3.CycleTimeText = 0;
            this.dtgLabelTextUnit3.CycleTimeUnit = 0;
            this.dtgLabelTextUnit3.HideSelection = true;
            this.dtgLabelTextUnit3.LabelTextId = "PRM_JOINKEY_2";
            this.dtgLabelTextUnit3.LeftLabel = 0;
            this.dtgLabelTextUnit3.LeftText = 180;
            this.dtgLabelTextUnit3.LeftUnit = 436;
            this.dtgLabelTextUnit3.Lines = new string[0];
            this.dtgLabelTextUnit3.Location = new System.Drawing.Point(8, 98);
            this.dtgLabelTextUnit3.MaxLength = 8;
            this.dtgLabelTextUnit3.MaxLimt = "";
            this.dtgLabelTextUnit3.MinLimt = "";
            this.dtgLabelTextUnit3.Multiline = false;
            this.dtgLabelTextUnit3.Name = "dtgLabelTextUnit3";
            this.dtgLabelTextUnit3.ObjectNameDispVal = "";
            this.dtgLabelTextUnit3.ObjectNameText = "Join_Key_2";
            this.dtgLabelTextUnit3.ObjectNameUnit = "";
            this.dtgLabelTextUnit3.PasswordChar = '*';
            this.dtgLabelTextUnit3.ReadOnly = false;
            this.dtgLabelTextUnit3.RegisterStatusText = false;
            this.dtgLabelTextUnit3.RegisterStatusUnit = false;
            this.dtgLabelTextUnit3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dtgLabelTextUnit3.SetIcon = DRAVEVIO.DTM500.Library.ParameterIcon.None;
            this.dtgLabelTextUnit3.SetPrecision = 0;
            this.dtgLabelTextUnit3.ShowIcon = true;
            this.dtgLabelTextUnit3.Size = new System.Drawing.Size(447, 20);
            this.dtgLabelTextUnit3.SuppressResize = true;
            this.dtgLabelTextUnit3.TabIndex = 2;
            this.dtgLabelTextUnit3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.dtgLabelTextUnit3.TextWidth = 250;
            this.dtgLabelTextUnit3.ToolTipIcon = null;
            this.dtgLabelTextUnit3.ToolTipText = "JOIN_KEYS_HEXA_TLP";
            this.dtgLabelTextUnit3.UnitTextId = "";
            this.dtgLabelTextUnit3.UseSystemPasswordChar = false;
            this.dtgLabelTextUnit3.VisibleLabel = true;
            this.dtgLabelTextUnit3.VisibleUnit = true;
            this.dtgLabelTextUnit3.WidthLabel = 150;
            this.dtgLabelTextUnit3.WidthUnit = 10;
            this.dtgLabelTextUnit3.WordWrap = true;
            // 
            // dtgLabelTextUnit2
            // 
            this.dtgLabelTextUnit2.AcceptsReturn = false;
            this.dtgLabelTextUnit2.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtgLabelTextUnit2.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtgLabelTextUnit2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.dtgLabelTextUnit2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.dtgLabelTextUnit2.AutoSize = true;
            this.dtgLabelTextUnit2.BackColorControl = System.Drawing.SystemColors.Window;
            this.dtgLabelTextUnit2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtgLabelTextUnit2.CaptionLabel = "PRM_JOINKEY_4";
            this.dtgLabelTextUnit2.CaptionUnit = "";
            this.dtgLabelTextUnit2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.dtgLabelTextUnit2.CycleTimeText = 0;
            this.dtgLabelTextUnit2.CycleTimeUnit = 0;
            this.dtgLabelTextUnit2.HideSelection = true;
            this.dtgLabelTextUnit2.LabelTextId = "PRM_JOINKEY_4";
            this.dtgLabelTextUnit2.LeftLabel = 0;
            this.dtgLabelTextUnit2.LeftText = 180;
            this.dtgLabelTextUnit2.LeftUnit = 436;
            this.dtgLabelTextUnit2.Lines = new string[0];
            this.dtgLabelTextUnit2.Location = new System.Drawing.Point(8, 150);
            this.dtgLabelTextUnit2.MaxLength = 8;
            this.dtgLabelTextUnit2.MaxLimt = "";
            this.dtgLabelTextUnit2.MinLimt = "";
            this.dtgLabelTextUnit2.Multiline = false;
            this.dtgLabelTextUnit2.Name = "dtgLabelTextUnit2";
            this.dtgLabelTextUnit2.ObjectNameDispVal = "";
            this.dtgLabelTextUnit2.ObjectNameText = "Join_Key_4";
            this.dtgLabelTextUnit2.ObjectNameUnit = "";
            this.dtgLabelTextUnit2.PasswordChar = '*';
            this.dtgLabelTextUnit2.ReadOnly = false;
            this.dtgLabelTextUnit2.RegisterStatusText = false;
            this.dtgLabelTextUnit2.RegisterStatusUnit = false;
            this.dtgLabelTextUnit2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dtgLabelTextUnit2.SetIcon = DRAVEVIO.DTM500.Library.ParameterIcon.None;
            this.dtgLabelTextUnit2.SetPrecision = 0;
            this.dtgLabelTextUnit2.ShowIcon = true;
            this.dtgLabelTextUnit2.Size = new System.Drawing.Size(447, 20);
            this.dtgLabelTextUnit2.SuppressResize = true;
            this.dtgLabelTextUnit2.TabIndex = 2;
            this.dtgLabelTextUnit2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.dtgLabelTextUnit2.TextWidth = 250;
            this.dtgLabelTextUnit2.ToolTipIcon = null;
            this.dtgLabelTextUnit2.ToolTipText = "JOIN_KEYS_HEXA_TLP";
            this.dtgLabelTextUnit2.UnitTextId = "";
            this.dtgLabelTextUnit2.UseSystemPasswordChar = false;
            this.dtgLabelTextUnit2.VisibleLabel = true;
            this.dtgLabelTextUnit2.VisibleUnit = true;
            this.dtgLabelTextUnit2.WidthLabel = 150;
            this.dtgLabelTextUnit2.WidthUnit = 10;
            this.dtgLabelTextUnit2.WordWrap = true;
            // 
            // dtgLabelTextUnit1
            // 
            this.dtgLabelTextUnit1.AcceptsReturn = false;
            this.dtgLabelTextUnit1.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtgLabelTextUnit1.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtgLabelTextUnit1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.dtgLabelTextUnit1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.dtgLabelTextUnit1.AutoSize = true;
            this.dtgLabelTextUnit1.BackColorControl = System.Drawing.SystemColors.Window;
            this.dtgLabelTextUnit1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtgLabelTextUnit1.CaptionLabel = "PRM_JOINKEY_3";
            this.dtgLabelTextUnit1.CaptionUnit = "";
            this.dtgLabelTextUnit1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.dtgLabelTextUnit1.CycleTimeText = 0;
            this.dtgLabelTextUnit1.CycleTimeUnit = 0;
            this.dtgLabelTextUnit1.HideSelection = true;
            this.dtgLabelTextUnit1.LabelTextId = "PRM_JOINKEY_3";
            this.dtgLabelTextUnit1.LeftLabel = 0;
            this.dtgLabelTextUnit1.LeftText = 180;
            this.dtgLabelTextUnit1.LeftUnit = 436;
            this.dtgLabelTextUnit1.Lines = new string[0];
            this.dtgLabelTextUnit1.Location = new System.Drawing.Point(8, 124);
            this.dtgLabelTextUnit1.MaxLength = 8;
            this.dtgLabelTextUnit1.MaxLimt = "";
            this.dtgLabelTextUnit1.MinLimt = "";
            this.dtgLabelTextUnit1.Multiline = false;
            this.dtgLabelTextUnit1.Name = "dtgLabelTextUnit1";
            this.dtgLabelTextUnit1.ObjectNameDispVal = "";
            this.dtgLabelTextUnit1.ObjectNameText = "Join_Key_3";
            this.dtgLabelTextUnit1.ObjectNameUnit = "";
            this.dtgLabelTextUnit1.PasswordChar = '*';
            this.dtgLabelTextUnit1.ReadOnly = false;
            this.dtgLabelTextUnit1.RegisterStatusText = false;
            this.dtgLabelTextUnit1.RegisterStatusUnit = false;
            this.dtgLabelTextUnit1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dtgLabelTextUnit1.SetIcon = DRAVEVIO.DTM500.Library.ParameterIcon.None;
            this.dtgLabelTextUnit1.SetPrecision = 0;
            this.dtgLabelTextUnit1.ShowIcon = true;
            this.dtgLabelTextUnit1.Size = new System.Drawing.Size(447, 20);
            this.dtgLabelTextUnit1.SuppressResize = true;
            this.dtgLabelTextUnit1.TabIndex = 2;
            this.dtgLabelTextUnit1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.dtgLabelTextUnit1.TextWidth = 250;
            this.dtgLabelTextUnit1.ToolTipIcon = null;
            this.dtgLabelTextUnit1.ToolTipText = "JOIN_KEYS_HEXA_TLP";
            this.dtgLabelTextUnit1.UnitTextId = "";
            this.dtgLabelTextUnit1.UseSystemPasswordChar = false;
            this.dtgLabelTextUnit1.VisibleLabel = true;
            this.dtgLabelTextUnit1.VisibleUnit = true;
            this.dtgLabelTextUnit1.WidthLabel = 150;
            this.dtgLabelTextUnit1.WidthUnit = 10;
            this.dtgLabelTextUnit1.WordWrap = true;
            // 
            // txtNetworkID
            // 
            this.txtNetworkID.AcceptsReturn = false;
            this.txtNetworkID.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtNetworkID.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtNetworkID.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.txtNetworkID.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.txtNetworkID.AutoSize = true;
            this.txtNetworkID.BackColorControl = System.Drawing.SystemColors.Window;
            this.txtNetworkID.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtNetworkID.CaptionLabel = "PRM_JOINKEY_1";
            this.txtNetworkID.CaptionUnit = "";
            this.txtNetworkID.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNetworkID.CycleTimeText = 0;
            this.txtNetworkID.CycleTimeUnit = 0;
            this.txtNetworkID.HideSelection = true;
            this.txtNetworkID.LabelTextId = "PRM_JOINKEY_1";
            this.txtNetworkID.LeftLabel = 0;
            this.txtNetworkID.LeftText = 180;
            this.txtNetworkID.LeftUnit = 436;
            this.txtNetworkID.Lines = new string[0];
            this.txtNetworkID.Location = new System.Drawing.Point(8, 75);
            this.txtNetworkID.MaxLength = 8;
            this.txtNetworkID.MaxLimt = "";
            this.txtNetworkID.MinLimt = "";
            this.txtNetworkID.Multiline = false;
            this.txtNetworkID.Name = "txtNetworkID";
            this.txtNetworkID.ObjectNameDispVal = "";
            this.txtNetworkID.ObjectNameText = "Join_Key_1";
            this.txtNetworkID.ObjectNameUnit = "";
            this.txtNetworkID.PasswordChar = '*';
            this.txtNetworkID.ReadOnly = false;
            this.txtNetworkID.RegisterStatusText = false;
            this.txtNetworkID.RegisterStatusUnit = false;
            this.txtNetworkID.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtNetworkID.SetIcon = DRAVEVIO.DTM500.Library.ParameterIcon.None;
            this.txtNetworkID.SetPrecision = 0;
            this.txtNetworkID.ShowIcon = true;
            this.txtNetworkID.Size = new System.Drawing.Size(447, 20);
            this.txtNetworkID.SuppressResize = true;
            this.txtNetworkID.TabIndex = 2;
            this.txtNetworkID.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNetworkID.TextWidth = 250;
            this.txtNetworkID.ToolTipIcon = null;
            this.txtNetworkID.ToolTipText = "JOIN_KEYS_HEXA_TLP";
            this.txtNetworkID.UnitTextId = "";
            this.txtNetworkID.UseSystemPasswordChar = false;
            this.txtNetworkID.VisibleLabel = true;
            this.txtNetworkID.VisibleUnit = true;
            this.txtNetworkID.WidthLabel = 150;
            this.txtNetworkID.WidthUnit = 10;
            this.txtNetworkID.WordWrap = true;
            // 
            // lblWindowName
            // 
            this.lblWindowName.Caption = "EASYSETUP_DIFF_PRES_MEASURE";
            this.lblWindowName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWindowName.LabelTextID = "";
            this.lblWindowName.Location = new System.Drawing.Point(4, 5);
            this.lblWindowName.Name = "lblWindowName";
            this.lblWindowName.ObjectNameLabel = "";
            this.lblWindowName.SetPrecision = 0;
            this.lblWindowName.Size = new System.Drawing.Size(537, 17);
            this.lblWindowName.TabIndex = 2;
            this.lblWindowName.Text = "EASYSETUP_DIFF_PRES_MEASURE";
            this.lblWindowName.ToolTipTextID = "";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.lblWindowName);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(546, 25);
            this.panel3.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(10, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.dtgCtrlItemHandler2);
            this.panel5.Controls.Add(this.grpJoinKeys);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 29);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(546, 257);
            this.panel5.TabIndex = 7;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel5, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(546, 286);
            this.tableLayoutPanel3.TabIndex = 15;
            // 
            // JoinKeys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.dtgCtrlItemHandler1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "JoinKeys";
            this.Size = new System.Drawing.Size(546, 286);
            this.grpJoinKeys.ResumeLayout(false);
            this.grpJoinKeys.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
