/*
 * Runs a step-by-step setup wizard hosted by an FDT frame. Init registers the control as a view,
 * reads the comma-separated step list and the upload and download sequence names, and starts the
 * upload sequence. When the result item changes, NotifyChanged passes the stored invoke id to
 * SequenceCompleteCallback, which shows step 1 after a successful upload. Next, Previous and
 * Finish move through htAppIds using the back links in htPreviousControls, and Finish starts the
 * download sequence. Both sequence completions and Cancel end in CloseEasySetUp and then Release,
 * which restores the data source and connection, loads or saves the database, and asks the host to
 * close the control.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Jigfdt.Fdt100;
using System.Xml;
using DRAVEVIO.DTM500.Library;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32;
using System.Drawing;
using System.Globalization;
using System.Diagnostics;
namespace GaldeFen
{
    /// <summary>
    /// The form that provides the EasySetup functionality.
    /// </summary>
    public sealed partial class EasySetup : System.Windows.Forms.UserControl, IDtmActiveXControl, IEasySetup, IView, IResource, IContextHelp
    {

        #region Private Constants
        /// <summary>
        /// Operation string written to the FDT operation item in Release, together with the
        /// original invoke id, to ask the host to close this control.
        /// </summary>
        private const string FDT_CLOSE_ACTIVEX = "IFdtActiveX::CloseActiveXControlRequest";
        /// <summary>
        /// User-long tags passed when registering at applet items; NotifyChanged gets the tag back
        /// and uses it to tell which item changed.
        /// </summary>
        private const int USR_CONNECT = 3;
        private const int USR_DATASOURCE = 4;
        private const int USR_EASYSETUP_SEQ_INVOKEID = 5;
        private const int USR_EASYSETUP_SEQ_RESULT = 6;
        #endregion
        #region Private Variables
        private IFDTManagerCallback objFDTManagerCallback;
        private IAppletItemManager objAppItemManager;
        private IView objView;
        private IResource objCurrentLoadedControl;
        private IResource objStartAlwaysResource;
        /// <summary>
        /// Shared singletons: objPublics supplies the message dialog used in every error handler,
        /// and objDebugging receives the trace output.
        /// </summary>
        private Publics objPublics = Publics.Instance;
        private Debugging objDebugging = Debugging.GetInstance;
        /// <summary>
        /// Maps each 1-based step index to its ProgID string until the step is first loaded;
        /// LoadControl then replaces the string with the created control, so later visits reuse the
        /// same instance.
        /// </summary>
        private Hashtable htAppIds = new Hashtable();
        /// <summary>
        /// Back links: step index to the index it was reached from. Seeded as idx+1 -&gt; idx, so
        /// step 1 points to 0, which is never a key of htAppIds.
        /// </summary>
        private Hashtable htPreviousControls = new Hashtable();
        /// <summary>
        /// The same object as objFDTManagerCallback, cast in Init; it supplies invoke ids, function
        /// calls and sequence requests.
        /// </summary>
        private ITkDispatcher objClsTkDispatcher;
        private String strInvokeId;
        /// <summary>
        /// Fresh ids generated in Init. SequenceCompleteCallback matches completions against them
        /// and then clears each one to "".
        /// </summary>
        private String strUploadRequestInvokeId;
        private String strDownloadRequestInvokeId;
        /// <summary>
        /// Set by PrepareToRelease so that Release does not send the close request to a host that
        /// is already releasing the control.
        /// </summary>
        private bool blnPrepRelease = false;
        /// <summary>
        /// Set in CloseEasySetUp before Release, so child controls are prepared for release only
        /// once.
        /// </summary>
        private bool blnClosing = false;

        private int intViewHdl;
        private int intFDTInvokeIdHdl;
        private int intFDTOperationHdl;
        private int intConnectHdl;
        private int intEasysetupSeqCompletedHdl;
        private int intEasysetupSeqResultHdl;

        /// <summary>
        /// Step indices are 1-based and match the keys of htAppIds.
        /// </summary>
        private int intCurrentCtlIndex = 1;
        private int intPreviousCtlIndex = 1;
        private int intNextCtrlIndex = 1;
        /// <summary>
        /// True while the middle button acts as Next; false once it acts as Finish, where a click
        /// starts the download instead of moving on.
        /// </summary>
        private bool blnNextButtonPressed;
        private bool blnIsLastCtrl = false;
        private bool blnIsError = false;
        /// <summary>
        /// Guards Release so its restore, database and close steps run at most once.
        /// </summary>
        private bool blnReleasing = false;
        private ConnectionState enmConnectionState = ConnectionState.Disconnected;

        /// <summary>
        /// -1 until the CurrentSource item is registered; the Connected case of NotifyChanged
        /// checks this before re-running the data source handling.
        /// </summary>
        private int intCurrentSourceHdl = -1;
        private bool blnEasySetupSeqResult = false;
        private string strEasySetupSeqInvokeId = "";
        private double dblOldDataSource = 0;
        /// <summary>
        /// While true, USR_DATASOURCE notifications are ignored. It is set during registration and
        /// while Release writes the original value back, so those writes are not acted on.
        /// </summary>
        private bool blnSkipDatasourceUpdate = false;
        /// <summary>
        /// Values read at registration and compared in Release with the required values; when they
        /// differ, Release restores the data source or disconnects.
        /// </summary>
        private double dblOldConnectState = 0;
        private double dblRequiredDatasource = 2;
        private double dblRequiredConnectState = 2;
        private string strSteps = String.Empty;
        private string strUpload = String.Empty;
        private string strDownload = String.Empty;
        /// <summary>
        /// Picks the branch in Release: true reloads the database, false saves to it. Only the
        /// Finish click sets it to false, so every other way of closing takes the reload branch.
        /// </summary>
        private bool blnCancelButtonPressed = true;



        #endregion
        #region Public Methods

        /// <summary>
        /// Constructor provided by the wizard.
        /// </summary>
        public EasySetup()
        {
            // Buttons map as Button1 = Previous, Button2 = Next/Finish, Button3 = Cancel. They
            // stay disabled until SetupWizardSequence enables Next and Cancel after Init has
            // started the upload.
            InitializeComponent();

            dtgEasySetupButtons.Button1Enabled = false;
            dtgEasySetupButtons.Button2Enabled = false;
            dtgEasySetupButtons.Button3Enabled = false;

            dtgEasySetupButtons.SetButtonForEasySetup();

            dtgEasySetupButtons.Button1Click += new EventHandler(PreviousButtonClick);
            dtgEasySetupButtons.Button2Click += new EventHandler(Next_FinishBtnClick);
            dtgEasySetupButtons.Button3Click += new EventHandler(CancelButtonClick);

            this.Size = new System.Drawing.Size(758, 644);

        }

        /// <summary>
        /// COM registration hook: adds the ActiveX keys under this type's CLSID key in
        /// HKEY_CLASSES_ROOT. That key must already exist, because it is opened and not created.
        /// </summary>
        [ComVisibleAttribute(false), ComRegisterFunctionAttribute()]
        private static void RegisterFunction(Type type)
        {
            try
            {
                RegistryKey key = Registry.ClassesRoot.OpenSubKey("CLSID\\" + type.GUID.ToString("B"), true);

                key.CreateSubKey("Control");
                key.CreateSubKey("Implemented Categories\\{40FC6ED4-2438-11CF-A3DB-080036F12502}");
                key.CreateSubKey("MiscStatus").SetValue("", "131457"); // OLEMISC_RECOMPOSEONRESIZE     |
                // OLEMISC_INSIDEOUT          |
                // OLEMISC_ACTIVATEWHENVISIBLE |
                // OLEMISC_SETCLIENTSITEFIRST
                key.CreateSubKey("TypeLib").SetValue("", Marshal.GetTypeLibGuidForAssembly(type.Assembly).ToString("B"));
                CultureInfo ci = CultureInfo.InvariantCulture;
                Version v = type.Assembly.GetName().Version;
                key.CreateSubKey("Version").SetValue("", v.Major.ToString(ci) + "." + v.Minor.ToString(ci));
                key.Close();
            }
            catch (SecurityException)
            {
                // Caller did not have full trust so the CreateSubKey call failed
                return;
            }
        }

        /// <summary>
        /// Removes the whole CLSID subtree. ArgumentException, thrown when the key does not exist,
        /// is ignored, so unregistering twice is harmless.
        /// </summary>
        [ComVisibleAttribute(false), ComUnregisterFunctionAttribute()]
        private static void Unregisterfunction(Type type)
        {
            try
            {
                Registry.ClassesRoot.DeleteSubKeyTree("CLSID\\" + type.GUID.ToString("B"));
            }
            catch (SecurityException)
            {
                // Caller did not have full trust so the DeleteSubKeyTree call failed
                return;
            }
            catch (ArgumentException)
            {
                return;
            }
        }

        #region IView Implementation
        /// <summary>
        /// Called with the applet item manager. It fetches the handles Release later uses to signal
        /// the host, records the original data source and connection state so Release can restore
        /// them, publishes the two request invoke ids, and registers for sequence-completion
        /// notifications.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            try
            {
                int intTempHdl = -1;
                GeneralCodes enmRetValue = GeneralCodes.E_FAIL;
                intViewHdl = lViewHandle;
                objAppItemManager = clsAppletItemManager;

                //Connect to the ITkDispatcher
                enmRetValue = objAppItemManager.GetItemHandle("&&private_FDT&&FDT_InvokeId", out intFDTInvokeIdHdl); //change for Release
                enmRetValue = objAppItemManager.GetItemHandle("&&private_FDT&&FDT_Operation", out intFDTOperationHdl);

                //Get handle for datasource
                blnSkipDatasourceUpdate = true;
                // Any notification raised during this registration is ignored because of
                // blnSkipDatasourceUpdate; the current value is then read into dblOldDataSource.
                enmRetValue = objAppItemManager.fncRegisterViewAtAppletItem("&&private&&CurrentSource", false, intViewHdl, ref intCurrentSourceHdl, USR_DATASOURCE, 0);
                if (enmRetValue == GeneralCodes.S_OK)
                {
                    enmRetValue = objAppItemManager.fncGetUIntValue(intCurrentSourceHdl, ref dblOldDataSource);
                }
                blnSkipDatasourceUpdate = false;
                //Get Handle of connect info

                enmRetValue = objAppItemManager.fncRegisterViewAtAppletItem("&&private&&Connect", false, intViewHdl, ref intConnectHdl, USR_CONNECT, 0);

                if (enmRetValue == GeneralCodes.S_OK)
                {
                    enmRetValue = objAppItemManager.fncGetUIntValue(intConnectHdl, ref dblOldConnectState);
                }

                // Writes the ids generated in Init into shared items under fixed names; intTempHdl
                // is reused for both lookups.
                if (GeneralCodes.S_OK == objAppItemManager.GetItemHandle("&&private&&EasySetup_UploadInvokeID", out intTempHdl))
                {
                    enmRetValue = objAppItemManager.fncPutStringValue(intTempHdl, strUploadRequestInvokeId);
                }
                if (GeneralCodes.S_OK == objAppItemManager.GetItemHandle("&&private&&EasySetup_DownloadInvokeID", out intTempHdl))
                {
                    enmRetValue = objAppItemManager.fncPutStringValue(intTempHdl, strDownloadRequestInvokeId);
                }

                // Registration order matters at runtime only through NotifyChanged: the invoke id
                // item must change before the result item, because the result handler uses the
                // last cached id.
                enmRetValue = objAppItemManager.fncRegisterViewAtAppletItem("&&private&&EasySetup_SeqCompletedInvokeID", false, intViewHdl, ref intEasysetupSeqCompletedHdl, USR_EASYSETUP_SEQ_INVOKEID, 0);
                enmRetValue = objAppItemManager.fncRegisterViewAtAppletItem("&&private&&EasySetup_SeqCompletedResult", false, intViewHdl, ref intEasysetupSeqResultHdl, USR_EASYSETUP_SEQ_RESULT, 0);
                dtgCtrlItemHandler1.Register(objAppItemManager, this);

                return ViewResult.S_OK;
            }
            catch (Exception exp)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + exp.StackTrace);
                return ViewResult.E_FAIL;
            }
        }
        /// <summary>
        /// Dispatches on the user-long tag given at registration. The return value is S_OK whatever
        /// the outcome of the item reads and writes.
        /// </summary>
        public ViewResult NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {

            GeneralCodes enmRetValue = GeneralCodes.E_FAIL;
            int intTempvalue = 0;
            int intUserLong = lUserlong;

            switch (intUserLong)
            {
                case USR_CONNECT:
                    {
                        if (GeneralCodes.S_OK == objAppItemManager.GetUIntValue(intConnectHdl, ref intTempvalue))
                        {
                            // Connected enables the control and re-applies the data source rule.
                            // Disconnected, Connecting and Disconnected_Disturbed disable it, and
                            // any other state leaves Enabled as it is.
                            enmConnectionState = (ConnectionState)intTempvalue;
                            switch (enmConnectionState)
                            {
                                case ConnectionState.Connected:
                                    {
                                        this.Enabled = true;
                                        if (intCurrentSourceHdl != -1)
                                            NotifyChanged(intCurrentSourceHdl, false, 0, USR_DATASOURCE);
                                        break;
                                    }
                                case ConnectionState.Disconnected:
                                case ConnectionState.Connecting:
                                case ConnectionState.Disconnected_Disturbed:
                                    {
                                        this.Enabled = false;
                                        break;
                                    }

                            }
                        }
                        break;
                    }
                case USR_DATASOURCE:
                    {
                        if (!blnSkipDatasourceUpdate)
                        {
                            if (GeneralCodes.S_OK == objAppItemManager.GetUIntValue(intCurrentSourceHdl, ref intTempvalue))
                            {
                                // intUserLong is reused here to hold the data source value, not
                                // the tag.
                                intUserLong = intTempvalue;
                                switch (intUserLong)
                                {
                                    case (int)DataSource.Device:
                                        {
                                            // While the device is the source and the connection is
                                            // up, the source item is overwritten with
                                            // dblRequiredDatasource; DataSet and other values are
                                            // left alone.
                                            if (enmConnectionState == ConnectionState.Connected)
                                            {
                                                enmRetValue = objAppItemManager.fncPutUIntValue(intCurrentSourceHdl, dblRequiredDatasource);
                                            }
                                            break;

                                        }
                                    case (int)DataSource.DataSet:
                                        {
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }
                case USR_EASYSETUP_SEQ_INVOKEID:
                    {
                        // Only caches the id; nothing is dispatched until the result item changes.
                        enmRetValue = objAppItemManager.fncGetStringValue(intEasysetupSeqCompletedHdl, ref strEasySetupSeqInvokeId);
                        break;
                    }

                case USR_EASYSETUP_SEQ_RESULT:
                    {
                        enmRetValue = objAppItemManager.fncGetBooleanValue(intEasysetupSeqResultHdl, ref blnEasySetupSeqResult);
                        // Uses the id cached by the previous USR_EASYSETUP_SEQ_INVOKEID
                        // notification. An id that matches neither request is ignored by the
                        // callback.
                        SequenceCompleteCallback(strEasySetupSeqInvokeId, blnEasySetupSeqResult);
                        break;

                    }
            }
            return ViewResult.S_OK;
        }

        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Destroy()
        {
            // The handler is null after PrepareToRelease, so Destroy releases only if that has not
            // already run.
            if (dtgCtrlItemHandler1 != null)
            {
                Release();
            }
            return ViewResult.S_OK;
        }
        #endregion
        #region IDtmActiveXControl Implementation

        /// <summary>
        /// Sets up the wizard on the host's request. It registers the view, creates the two request
        /// ids, loads the button texts, marks the dispatcher as running Easy Setup and starts the
        /// upload. It returns true only when the upload request is accepted; any exception leads to
        /// Release and false.
        /// </summary>
        bool IDtmActiveXControl.Init(string invokeId, string functionCall, Jigfdt.Fdt100.IDtm dtm)
        {
            try
            {
                bool result = false;

                if (dtm == null) { return false; }

                strInvokeId = invokeId;

                //Query interface with FDTManager IFDTManagerCallback

                objFDTManagerCallback = (IFDTManagerCallback)dtm;

                objView = this;
                if (!objFDTManagerCallback.InvokeSVAppletRegisterView(ref objView, invokeId, functionCall))
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Easy Setup - IntialiZation Failed");
                    return false;
                }
                objAppItemManager = objFDTManagerCallback.FetchAppletItemmanager();
                objClsTkDispatcher = (ITkDispatcher)objFDTManagerCallback;
                // The ids must exist before fncStartFormbyRef, because SetAppletItemManagRef
                // writes them into the applet items.
                strUploadRequestInvokeId = objClsTkDispatcher.GetUUIDString();
                strDownloadRequestInvokeId = objClsTkDispatcher.GetUUIDString();
                //Get the Start Always View to register the Applet Item Manager reference
                if (GeneralCodes.S_OK != objAppItemManager.fncStartFormbyRef(ref objView, "GaldeFen.EasySetUp")) return false;

                // The size is set only when already on the UI thread.
                if (!this.InvokeRequired)
                    this.Size = new System.Drawing.Size(758, 644);
                IDTMStartAlwaysCallback objStartAlways = objFDTManagerCallback.FetchStartAlwaysView();
                objStartAlwaysResource = (IResource)objStartAlways;
                dtgEasySetupButtons.Button1Text = objStartAlwaysResource.GetTextFromResource("EASY_SETUP_BACK");
                dtgEasySetupButtons.Button2Text = objStartAlwaysResource.GetTextFromResource("EASY_SETUP_NEXT");
                dtgEasySetupButtons.Button3Text = objStartAlwaysResource.GetTextFromResource("EASY_SETUP_CANCEL");
                lblUploadDownload.Text = objStartAlwaysResource.GetTextFromResource("EASY_SETUP_UPLOAD_IN_PROGRESS");

                objClsTkDispatcher.EasySetupInstance(true);
                // strSteps receives the comma-separated ProgIDs of the steps; strUpload and
                // strDownload name the sequences to run before and after the wizard.
                objAppItemManager.DDManagInst.GetEasySetup(ref strSteps, out strUpload, out strDownload);

                // The literal "UPLOAD", in any case, selects the standard upload request; any
                // other text is run as a named sequence with the same invoke id.
                if (strUpload.Equals("UPLOAD", StringComparison.InvariantCultureIgnoreCase))
                    result = ((IDtmOnlineParameter)objFDTManagerCallback).UploadRequest(strUploadRequestInvokeId, "");
                else
                    result = objClsTkDispatcher.NormalSequenceRequest(strUploadRequestInvokeId, strUpload);

                if (result)
                {
                    // Builds the step table and loads step 1 right away. The upload success later
                    // loads step 1 again, and that second load is the one that shows it in the
                    // host panel.
                    SetupWizardSequence();
                    return true;
                }
                else
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Upload Sequence could not be initiated in EasySetup.");
                    // The Easy Setup mark is cleared before closing.
                    objClsTkDispatcher.EasySetupInstance(false);
                    CloseEasySetUp();
                    return false;
                }
            }
            catch (Exception ee)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ee.Message + " : " + ee.StackTrace);
                Release();
                return false;
            }
        }

        /// <summary>
        /// Called by the host before it drops the control. blnPrepRelease is set first, so the
        /// nested Release skips the close request. The item handler is then unregistered and set to
        /// null, which turns later Destroy and CloseEasySetUp calls into no-ops for that part.
        /// </summary>
        bool IDtmActiveXControl.PrepareToRelease()
        {
            try
            {
                blnPrepRelease = true;
                if (!blnClosing)
                {
                    CloseEasySetUp();
                }
                if (dtgCtrlItemHandler1 != null)
                {
                    dtgCtrlItemHandler1.UnRegister();
                    dtgCtrlItemHandler1 = null;
                }
                if (objAppItemManager != null)
                {
                    objAppItemManager.fncUnRegisterView(this);
                    objAppItemManager = null;
                }
                if (objFDTManagerCallback != null)
                {
                    // objClsTkDispatcher is used here before it is set to null below, so this
                    // order must be kept.
                    objClsTkDispatcher.EasySetupInstance(false);
                    objFDTManagerCallback = null;
                }
                objClsTkDispatcher = null;
                objDebugging = null;
                objCurrentLoadedControl = null;
                objPublics = null;
                objStartAlwaysResource = null;
                objView = null;

                return true;
            }
            catch (System.Exception ee)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error Occured :" + ee.Message + ee.StackTrace);
                return false;
            }
        }
        #endregion

        #region IResource Members

        string IResource.GetTextFromResource(string ResourceId)
        {
            return GetTextFromResource(ResourceId);
        }

        void IResource.PerformAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo)
        {
            objFDTManagerCallback.ProcessAuditTrailVariableEvent(ParameterName, ChangedFrom, ChangedTo);
        }

        /// <summary>
        /// Empty: this control is the wizard host and not a step, so it has no next-step answer to
        /// give.
        /// </summary>
        void IResource.NextClickedinEasySetup(ref int NextControlIndex, ref bool IsLastControl, ref bool IsError)
        {
        }

        /// <summary>
        /// Set-only. True collapses the status bar pane and tags the bar; false changes nothing.
        /// </summary>
        bool IResource.IsLaunchedfromMDI
        {
            set
            {
                if (value)
                {
                    splitContainer1.Panel2Collapsed = true;
                    dtgStatusBar1.Tag = "2";
                }
            }
        }

        void IResource.IsLaunchedFromEasySetUp()
        {

        }

        void IResource.UpdateParameterDataState(string ObjectName, DataState ParameterState)
        {
        }

        System.Drawing.Icon IResource.GetIconFromResource(string ResourceId)
        {
            if (objStartAlwaysResource != null)
                return objStartAlwaysResource.GetIconFromResource(ResourceId);
            else
                return null;
        }

        System.Drawing.Image IResource.GetImageFromResource(string ResourceId)
        {
            if (objStartAlwaysResource != null)
                return objStartAlwaysResource.GetImageFromResource(ResourceId);
            else
                return null;
        }

        #endregion

        #region IContextHelp Implementation
        /// <summary>
        /// Gets the ID of the context help topic tht should be shown when
        /// the context help for this object is requested.
        /// </summary>
        int IContextHelp.ContextHelpID
        {
            get
            {
                try
                {
                    // Stays 0 when the resource text is missing (null) or not an integer, and a
                    // trace is written.
                    int nHelpID = 0;
                    if (!int.TryParse(GetTextFromResource("EASY_SETUP_HELPID"), out nHelpID))
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to fetch the ContextId of the Easy Setup Help.");
                    return nHelpID;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        #endregion

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Middle-button handler with two modes chosen by blnNextButtonPressed. In Next mode it
        /// asks the current step where to go and loads that step. In Finish mode it disables every
        /// button, clears the host panel and starts the download. The step's answers come back
        /// through the ref fields, so a null current step leaves the previous answers in force.
        /// </summary>
        private void Next_FinishBtnClick(object sender, EventArgs e)
        {
            Exception exp;
            if (blnNextButtonPressed)
            {
                try
                {
                    if (objCurrentLoadedControl != null)
                    {
                        objCurrentLoadedControl.NextClickedinEasySetup(ref intNextCtrlIndex, ref blnIsLastCtrl, ref blnIsError);
                    }
                    if (!blnIsError)
                    {
                        // Nothing moves if the step returns its own index or an index with no
                        // entry in htAppIds.
                        if ((intNextCtrlIndex != intCurrentCtlIndex) && htAppIds.ContainsKey(intNextCtrlIndex))
                        {
                            if (LoadControl(intNextCtrlIndex))
                            {
                                intPreviousCtlIndex = intCurrentCtlIndex;
                                intCurrentCtlIndex = intNextCtrlIndex;
                                // Records the back link for Previous. For example, moving 2 -> 4
                                // stores htPreviousControls[4] = 2.
                                htPreviousControls[intCurrentCtlIndex] = intPreviousCtlIndex;
                                dtgEasySetupButtons.Button1Enabled = true;
                                // Count is the number of non-empty steps. With steps "A,B,C",
                                // reaching index 3 switches the label to Finish. When the keys
                                // have gaps, such as "A,,B" giving keys 1 and 3, only
                                // blnIsLastCtrl triggers Finish.
                                if ((intCurrentCtlIndex == htAppIds.Count) || blnIsLastCtrl)
                                {
                                    dtgEasySetupButtons.Button2Text = objStartAlwaysResource.GetTextFromResource("EASY_SETUP_FINISH");
                                    blnNextButtonPressed = false;
                                }
                                else
                                {
                                    dtgEasySetupButtons.Button2Text = objStartAlwaysResource.GetTextFromResource("EASY_SETUP_NEXT");
                                    blnNextButtonPressed = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // An error reported by the step switches the button into Finish mode and
                        // enables Previous.
                        dtgEasySetupButtons.Button2Text = objStartAlwaysResource.GetTextFromResource("EASY_SETUP_FINISH");
                        blnNextButtonPressed = false;
                        dtgEasySetupButtons.Button1Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    exp = ex;
                    objPublics.objDlg.DTGMessageBox(exp.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0, "DRAVEVIO DTM500 DTM - Easy Setup", "", 0L);

                }
            }
            else
            {
                try
                {
                    bool result = false;
                    if (objCurrentLoadedControl != null)
                    {
                        objCurrentLoadedControl.NextClickedinEasySetup(ref intNextCtrlIndex, ref blnIsLastCtrl, ref blnIsError);
                    }

                    if (!blnIsError)
                    {
                        dtgEasySetupButtons.Button2Enabled = false;
                        dtgEasySetupButtons.Button1Enabled = false;
                        dtgEasySetupButtons.Button3Enabled = false;

                        lblUploadDownload.Text = "";
                        lblUploadDownload.Text = objStartAlwaysResource.GetTextFromResource("EASY_SETUP_DOWNLOAD_IN_PROGRESS");
                        pnlHostArea.Controls.Clear();
                        pnlHostArea.Controls.Add(lblUploadDownload);
                        // Cleared before the request so that Release, reached through the download
                        // completion or the failure path below, saves to the database instead of
                        // reloading it.
                        blnCancelButtonPressed = false;
                        // Unlike the upload check, this comparison upper-cases with the current
                        // culture; any text other than "DOWNLOAD" runs a named sequence.
                        if (strDownload.ToUpper().Equals("DOWNLOAD"))
                            result = ((IDtmOnlineParameter)objFDTManagerCallback).DownloadRequest(strDownloadRequestInvokeId, "");
                        else
                            result = objClsTkDispatcher.NormalSequenceRequest(strDownloadRequestInvokeId, strDownload);


                        // On success nothing more happens here; SequenceCompleteCallback closes
                        // the wizard when the download id completes.
                        if (result)
                        {
                        }
                        else
                        {
                            objPublics.objDlg.DTGMessageBox("Download request failed", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0, "DRAVEVIO DTM500 DTM - Easy Setup", "", 0L);

                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Download Sequence could not be initiated in EasySetup.");
                            CloseEasySetUp();
                        }
                    }
                }
                catch (Exception ex)
                {
                    exp = ex;
                    objPublics.objDlg.DTGMessageBox(exp.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0, "DRAVEVIO DTM500 DTM - Easy Setup", "", 0L);

                }
            }

        }
        /// <summary>
        /// Goes back along the stored back links. Example after 1 -&gt; 2 -&gt; 4: Previous loads 2
        /// with previous = 1, and Previous again loads 1 with previous = htPreviousControls[1] = 0,
        /// which disables the button. At step 1 the link 0 is not a key, so a click does nothing.
        /// </summary>
        private void PreviousButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The Hashtable returns a boxed int; ContainsKey still matches the int key of
                // htAppIds by value.
                if (htAppIds.ContainsKey(htPreviousControls[intCurrentCtlIndex]))
                {
                    if (LoadControl((int)htPreviousControls[intCurrentCtlIndex]))
                    {
                        if (objCurrentLoadedControl != null)
                        {
                            // The reloaded step is asked again so the ref fields reflect it. If it
                            // reports an error, the indices and buttons are left unchanged
                            // although the host panel already shows the earlier step.
                            objCurrentLoadedControl.NextClickedinEasySetup(ref intNextCtrlIndex, ref blnIsLastCtrl, ref blnIsError);
                        }

                        if (!blnIsError)
                        {
                            dtgEasySetupButtons.Button2Text = objStartAlwaysResource.GetTextFromResource("EASY_SETUP_NEXT");
                            blnNextButtonPressed = true;
                            intCurrentCtlIndex = intPreviousCtlIndex;
                            intPreviousCtlIndex = (int)htPreviousControls[intCurrentCtlIndex];
                            if (intCurrentCtlIndex == 1)
                                dtgEasySetupButtons.Button1Enabled = false;
                            else
                                dtgEasySetupButtons.Button1Enabled = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {

                objPublics.objDlg.DTGMessageBox(exp.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0, "DRAVEVIO DTM500 DTM - Easy Setup", "", 0L);

            }
        }
        /// <summary>
        /// Marks the close as a cancel, so Release reloads the database instead of saving.
        /// </summary>
        private void CancelButtonClick(object sender, EventArgs e)
        {
            blnCancelButtonPressed = true;
            CloseEasySetUp();
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Shows step WizardOption. On first use the ProgID string is resolved to a type and
        /// instantiated. The instance must be a UserControl; IResource gives it the current-step
        /// role and IDtmActiveXControl gets it initialised with a fresh invoke id. The stored
        /// string is then replaced by the instance. It returns false for a missing key, an unknown
        /// ProgID, a non-UserControl or a failed Init.
        /// </summary>
        private bool LoadControl(int WizardOption)
        {
            bool blnRetValue = false;
            string id = string.Empty;
            if (htAppIds.ContainsKey(WizardOption))
            {
                if (htAppIds[WizardOption] is string)//If it is string -> ActiveX -> Created before
                {
                    id = htAppIds[WizardOption].ToString();
                    //Create Instance of AppId
                    Type objTypeAppId = ProgIdLookup.FindType(htAppIds[WizardOption].ToString());
                    if (objTypeAppId != null)
                    {
                        Object objTemp = Activator.CreateInstance(objTypeAppId);
                        if ((objTemp != null) && (objTemp is UserControl))
                        {

                            bool blnIsResource = (objTemp is IResource);
                            bool blnIsActiveXControl = (objTemp is IDtmActiveXControl);

                            if (blnIsResource)
                            {
                                objCurrentLoadedControl = (IResource)objTemp;
                                objCurrentLoadedControl.IsLaunchedFromEasySetUp();
                            }

                            if (blnIsActiveXControl)
                            {
                                IDtmActiveXControl objTheActiveXControl = (IDtmActiveXControl)objTemp;
                                String strInvokeIdForActiveX = objClsTkDispatcher.GetUUIDString();
                                XmlDocument xmlDocActiveXCall = new XmlDocument();
                                xmlDocActiveXCall.XmlResolver = null;
                                // The resolver is switched off before parsing the function-call
                                // XML. Init receives the reserialised document.
                                xmlDocActiveXCall.LoadXml(objClsTkDispatcher.GetFunctionCall(id));
                                if (!objTheActiveXControl.Init(strInvokeIdForActiveX, xmlDocActiveXCall.OuterXml, objClsTkDispatcher.Dtm()))
                                {
                                    objPublics.objDlg.DTGMessageBox("Unable to initialize ActiveX control !", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0, "DRAVEVIO DTM500 DTM - Easy Setup", "", 0L);

                                    // The entry stays a string, so the next attempt creates and
                                    // initialises a new instance.
                                    return false;
                                }
                            }
                            // If Instance is created successfully-> Replace ActiveX AppId with the Object
                            htAppIds[WizardOption] = objTemp;

                            // Step 1 is created here but not added to the host panel. It is placed
                            // only when it is loaded again from the stored instance, as happens
                            // after a successful upload or on Previous.
                            if (WizardOption != 1)
                            {
                                //Place it in the Hostarea
                                pnlHostArea.Controls.Clear();
                                UserControl objTempControl = objTemp as UserControl;
                                if (objTempControl != null)
                                {

                                    // Off the UI thread, the control is added later through
                                    // BeginInvoke, so this method can return true before the
                                    // control is actually in the panel.
                                    if (this.InvokeRequired)
                                    {
                                        this.BeginInvoke(new MethodInvoker(delegate()
                                        {
                                            objTempControl.Dock = DockStyle.Fill;
                                            pnlHostArea.Controls.Add(objTempControl);
                                            objTempControl.Dock = DockStyle.Fill;

                                        }));
                                    }
                                    else
                                    {
                                        objTempControl.Dock = DockStyle.Fill;
                                        pnlHostArea.Controls.Add(objTempControl);
                                        objTempControl.Dock = DockStyle.Fill;
                                    }

                                }
                            }

                            blnRetValue = true;
                        }
                        else
                        {
                            blnRetValue = false;
                        }
                    }
                    else
                    {
                        blnRetValue = false;
                    }
                }
                else
                {
                    // Revisit path: the stored instance is put back in the panel as it is, keeping
                    // whatever the user entered.
                    if (htAppIds[WizardOption] is UserControl)//If not a string but a usercontrol created before
                    {
                        //If it is UserControl, just replace it in the host       				

                        objCurrentLoadedControl = (IResource)htAppIds[WizardOption];

                        UserControl objTempControl2 = htAppIds[WizardOption] as UserControl;

                        if (this.InvokeRequired)
                        {
                            this.BeginInvoke(new MethodInvoker(delegate()
                            {
                                pnlHostArea.Controls.Clear();
                                objTempControl2.Dock = DockStyle.Fill;
                                pnlHostArea.Controls.Add(objTempControl2);
                            }));
                        }
                        else
                        {
                            pnlHostArea.Controls.Clear();
                            objTempControl2.Dock = DockStyle.Fill;
                            pnlHostArea.Controls.Add(objTempControl2);
                        }
                        blnRetValue = true;
                    }
                    else
                    {
                        blnRetValue = false;
                    }
                }
            }
            return blnRetValue;
        }

        /// <summary>
        /// Matches a finished sequence against the two request ids and returns false for any other
        /// id. A matched id is cleared first, so a repeated completion with the same id is ignored.
        /// A successful upload shows step 1 and a failed one closes the wizard; a download closes
        /// it whether or not it succeeded.
        /// </summary>
        private bool SequenceCompleteCallback(String InvokeId, bool Success)
        {
            bool retval = false;
            // If the InvokeId is that for Upload
            if (InvokeId.Equals(strUploadRequestInvokeId))
            {
                strUploadRequestInvokeId = "";
                if (Success)
                {
                    // Load the first screen of the control
                    LoadControl(1);
                }
                else
                {
                    //Unable to next or by default load the first control.
                    lblUploadDownload.Text = objStartAlwaysResource.GetTextFromResource("CSV_E_COM_FAILED");
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "The Easy Setup Upload sequence could not be completed.");
                    // With blnCancelButtonPressed still at its initial true, this close reloads
                    // the database.
                    CloseEasySetUp();
                }
                retval = true;
            }
            else if (InvokeId.Equals(strDownloadRequestInvokeId))
            {
                strDownloadRequestInvokeId = "";
                if (Success)
                {
                }
                else
                {
                    //Since Finish would have to set dtctlItem and Offline object(done at manager setting)
					objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "The Easy Setup Download sequence could not be completed... Exiting anyway");                    
                }
                // The download was started from Finish, so blnCancelButtonPressed is false and
                // Release saves to the database.
                CloseEasySetUp();
                retval = true;
            }
            return retval;
        }

        /// <summary>
        /// Ends the wizard. On the first call it prepares every instantiated ActiveX step for
        /// release and runs Release; steps still held as strings were never created and are
        /// skipped. The step app ids disabled in SetupWizardSequence are re-enabled on each call
        /// while the dispatcher exists.
        /// </summary>
        private void CloseEasySetUp()
        {
            try
            {
                if ((dtgCtrlItemHandler1 != null) && !blnClosing)
                {
                    IDictionaryEnumerator RegisteredDTMControlIDCollection = htAppIds.GetEnumerator();
                    while (RegisteredDTMControlIDCollection.MoveNext())
                    {
                        if (RegisteredDTMControlIDCollection.Value is IDtmActiveXControl)
                            ((IDtmActiveXControl)RegisteredDTMControlIDCollection.Value).PrepareToRelease();
                    }
                    // Set before Release so that the PrepareToRelease call the host makes later
                    // does not close a second time.
                    blnClosing = true;
                    Release();
                }
                if (objClsTkDispatcher != null)
                {
                    objClsTkDispatcher.EnableDisableAllAppIds(strSteps, true);
                    objClsTkDispatcher.UpdateFuncList();
                }
            }
            catch (Exception exp)
            {
                objPublics.objDlg.DTGMessageBox(exp.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0, "DRAVEVIO DTM500 DTM - Easy Setup", "", 0L);

            }
        }
        /// <summary>
        /// Builds the step table from strSteps. Example: "A, B ,C" gives htAppIds
        /// {1:"A",2:"B",3:"C"} and back links {1:0,2:1,3:2}. Empty entries are skipped, but the
        /// index still advances, so "A,,B" gives keys 1 and 3.
        /// </summary>
        private void SetupWizardSequence()
        {
            if (strSteps.Length > 0)
            {
                string[] strTemp = strSteps.Split(',');
                for (int idx = 0; idx < strTemp.Length; idx++)
                {
                    if (strTemp[idx].ToString().Length > 0)
                    {
                        htAppIds.Add(idx + 1, strTemp[idx].TrimEnd().TrimStart());
                        htPreviousControls.Add(idx + 1, idx);
                    }
                }
            }
            dtgEasySetupButtons.Button3Enabled = true;
            dtgEasySetupButtons.Button2Enabled = true;
            // The middle button starts in Next mode; the listed steps' app ids are disabled for
            // the length of the wizard.
            blnNextButtonPressed = true;
            if (objClsTkDispatcher != null)
                objClsTkDispatcher.EnableDisableAllAppIds(strSteps, false);
            LoadControl(1);
        }

        /// <summary>
        /// Returns null when the start-always view is not available.
        /// </summary>
        private string GetTextFromResource(string ResourceId)
        {
            if (objStartAlwaysResource != null)
                return objStartAlwaysResource.GetTextFromResource(ResourceId);
            else
                return null;
        }

        /// <summary>
        /// Runs once per control while the applet item manager exists. It restores the data source
        /// and connection state where they differed from the required values, reloads (Cancel) or
        /// saves (Finish) the database and updates the dataset status. Unless the host is already
        /// releasing, it then writes the original invoke id and the close operation to the FDT
        /// items.
        /// </summary>
        private void Release()
        {

            try
            {
                if ((objAppItemManager != null) && !blnReleasing)
                {
                    blnReleasing = true;
                    GeneralCodes enmRetValue;
                    if (dblOldDataSource != dblRequiredDatasource)
                    {
                        // The view is unregistered from the item before the original source is
                        // written back, so the write does not come back through NotifyChanged.
                        blnSkipDatasourceUpdate = true;
                        objAppItemManager.fncUnRegisterViewAtAppletItem(intViewHdl, intCurrentSourceHdl, false);
                        enmRetValue = objAppItemManager.fncPutUIntValue(intCurrentSourceHdl, dblOldDataSource);
                    }
                    if (dblOldConnectState != dblRequiredConnectState)
                    {
                        objAppItemManager.fncUnRegisterViewAtAppletItem(intViewHdl, intConnectHdl, false);
                        enmRetValue = objAppItemManager.prpApplet.Disconnect();
                    }

                    if (blnCancelButtonPressed)
                    {
                        blnCancelButtonPressed = false;
                        GeneralCodes enmGenRetVal = objAppItemManager.prpApplet.LoadFromDatabase(String.Empty); //Load the data from Database while pressed Cancel ,because while releasing the easysetup method compareDeviceandInstance is called at Applet. Here instance data and device data should be same. Otherwise it will be "UnSaved".Disconnect is not happened for Offline protocol.
                        if (enmGenRetVal == GeneralCodes.S_OK)
                        {
                            enmRetValue = objAppItemManager.prpApplet.CompareDeviceAndInstanceDatasetStatus(); //To set the status if no protocol dependency with the online mechanisam
                            if (enmRetValue == GeneralCodes.S_OK)
                            {
                            }
                        }
                        else
                        {
                            //We should not release EasySetup here. EasySetup will be released at PrepareToRelease method.
                        }
                    }
                    else
                    {
                        GeneralCodes enmGenRetVal = objAppItemManager.prpApplet.SaveToDatabase(String.Empty); //Save the data to Database while pressed Finish ,because while releasing the easysetup method compareDeviceandInstance is called at Applet. Here instance data and device data should be same. Otherwise it will be "UnSaved".Disconnect is not happened for Offline protocol.
                        if (enmGenRetVal == GeneralCodes.S_OK)
                        {
                            enmRetValue = objAppItemManager.prpApplet.CompareDeviceAndInstanceDatasetStatus(); //To set the status if no protocol dependency with the online mechanisam
                            if (enmRetValue == GeneralCodes.S_OK)
                            {
                            }
                        }
                        else
                        {
                            //We should not release EasySetup here. EasySetup will be released at PrepareToRelease method.
                        }
                    }
                    if (!blnPrepRelease)
                    {
                        // The invoke id is written before the operation, so the item carrying the
                        // close operation is the last one to change.
                        enmRetValue = objAppItemManager.fncPutStringValue(intFDTInvokeIdHdl, strInvokeId);

                        if (enmRetValue != GeneralCodes.S_OK)
                        {
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Updating AppletItems in ActiveX - FDTInvokeIdHdl FAILED");
                        }

                        enmRetValue = objAppItemManager.fncPutStringValue(intFDTOperationHdl, FDT_CLOSE_ACTIVEX);

                        if (enmRetValue != GeneralCodes.S_OK)
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Updating AppletItems in ActiveX - FDTOperationHdl FAILED");
                    }
                }
                else
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "myAppleytitem manger is nothing ");
            }
            catch (Exception exp)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exp.Message + exp.StackTrace);

            }
        }

        #endregion

        #region IEasySetup Members

        /// <summary>
        /// Both ids are "" after their sequence has completed.
        /// </summary>
        string IEasySetup.DownloadRequestInvokeId
        {
            get { return strDownloadRequestInvokeId; }
        }

        string IEasySetup.UploadRequestInvokeId
        {
            get { return strUploadRequestInvokeId; }
        }

        bool IEasySetup.SequenceCompleteCallback(string invokeId, bool success)
        {
            return SequenceCompleteCallback(invokeId, success);
        }


        #endregion
    }
}
