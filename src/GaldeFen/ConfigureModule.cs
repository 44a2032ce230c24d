/*
 * Hosts a module-configuration page as a COM-visible user control: the host calls Init, then the
 * applet item manager calls SetAppletItemManagRef, which reads the module options from applet
 * items and builds one checkbox per available module. Checkbox and radio-button changes are
 * tracked against their saved state through each control's Tag and marked with a modified icon.
 * SaveChanges validates the selection, writes it back as a "|"-joined flag string, and reloads the
 * controls from the saved data. NotifyChanged receives later item changes using the codes passed
 * at registration. Closing is requested through Release, which writes two applet items, while
 * PrepareToRelease and Destroy detach from the manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using DRAVEVIO.DTM500.Library;
using System.Collections;
using System.Globalization;

namespace GaldeFen
{
    using DTGIntermediateCheckBox = global::DTGIntermediateCheckBox.DTGIntermediateCheckBox;

    /// <summary>
    /// This class  is used to create GUI for configure Moduels
    /// </summary>
    [Guid("09B5523A-BA80-494E-8047-0A2514AAC4FA"), ComVisible(true),
        ProgId("GaldeFen.ConfigureModule"),
        ComDefaultInterface(typeof(Jigfdt.Fdt100.IDtmActiveXControl)),
        ClassInterface(ClassInterfaceType.None)]
    public sealed partial class ConfigureModule : UserControl, IResource, IDtmActiveXControl, IView, IContextHelp
    {
        /// <summary>
        /// Shared singletons used for tracing, for the applet and resource server, and for message
        /// dialogs.
        /// </summary>
        Debugging objDebugging = Debugging.GetInstance;
        Publics objPublics = Publics.Instance;
        /// <summary>
        /// Size given to every generated module checkbox.
        /// </summary>
        System.Drawing.Size objChkSize = new System.Drawing.Size(453, 17);

        /// <summary>
        /// Set in Init from the same dtm object as objFDTManagerCallback; gives access to the
        /// module lists and the data manager.
        /// </summary>
        clsTkDispatcher objClsTkDispatcher;
        /// <summary>
        /// Resource provider used for all localized text, icons and images. It stays null until
        /// Init fetches it, and the IResource members return null until then.
        /// </summary>
        IResource objStartAlwaysResource;
        IAppletItemManager objAppletItemManager;
        IDlgHelp objHelp;
        IFDTManagerCallback objFDTManagerCallback;
        IView objView;
        /// <summary>
        /// Generated module checkboxes in the same order as Data_FdtModules. SaveChanges and
        /// InitializefromSavedData rely on that order, because index i here is position i in the
        /// saved flag string.
        /// </summary>
        List<DTGIntermediateCheckBox> lstDtgIntChkbox;
        /// <summary>
        /// Left offset of each module checkbox; it is also added to the group height in
        /// Instance_Setup.
        /// </summary>
        private const int XAXIS = 10;
        /// <summary>
        /// Vertical gap between stacked group boxes.
        /// </summary>
        private const int GROUPBOX_GAP = 3;
        /// <summary>
        /// Icon shown beside a radio button whose state differs from the saved one; loaded in
        /// SetAppletItemManagRef.
        /// </summary>
        Icon objModifiedIcon;
        /// <summary>
        /// Last configured-module list read from the data manager by InitializefromSavedData.
        /// </summary>
        ArrayList altmpConfModules;
        //Integers
        int intViewHdl;
        /// <summary>
        /// Country code passed to help; it keeps 1033 until the CountryCode item supplies a value.
        /// </summary>
        int intCountryCode = 1033;
        /// <summary>
        /// Item handles filled by the register and lookup calls in SetAppletItemManagRef.
        /// SaveChanges writes through them, so it depends on those calls having succeeded.
        /// </summary>
        int intCondensedStatushdl = -1;
        int intExpandedStatushdl = -1;
        int intPAModulesSelectedhdl = -5;
        /// <summary>
        /// Help file name taken from the item manager, used by DisplayHelp.
        /// </summary>
        string strHelpFileName;
        /// <summary>
        /// Invoke id received in Init; Release writes it back when it asks for the control to be
        /// closed.
        /// </summary>
        string strInvokeId;
        /// <summary>
        /// Handles of the items Release writes to request closing.
        /// </summary>
        int intFDTInvokeIdHdl;
        int intFDTOperationHdl;
        /// <summary>
        /// Holds the header-bar height difference computed in the MDI setter.
        /// </summary>
        int intTempFullHeight;
        //Boolean
        bool blnPAStatusEncoding = false;
        /// <summary>
        /// Last saved states of the two status radio buttons. They are compared against the radios
        /// in SaveChanges and copied into the radios' Tags in InitializefromSavedData.
        /// </summary>
        bool blnCondensedStatus = false;
        bool blnExpandedStatus = false;
        /// <summary>
        /// Last connect value and connect-menu value received in NotifyChanged; EnableDisableGUI
        /// reads both.
        /// </summary>
        int intConnectState;
        int intConnectMenuState;
        /// <summary>
        /// User codes passed at registration in SetAppletItemManagRef and returned as lUserlong by
        /// NotifyChanged to select the case to run.
        /// </summary>
        const int USR_PREPARE_TO_RELEASE = 1;
        const int USR_MENU_CONNECT = 2;
        const int USR_CONNECT = 3;
        const int USR_PROFIBUS_CONDENSED_STATUS = 4;
        const int USR_PROFIBUS_EXPANDED_EDSTATUS = 5;
        const int USR_COUNTRY_CODE = 6;
        const int USR_USER_LEVEL = 7;
        const int USR_FDT_LOCKED = 8;
        /// <summary>
        /// Default selection as a "|"-separated string of "1"/"0" flags, one per module, used when
        /// no modules are configured yet.
        /// </summary>
        string strPAModulesDefault = string.Empty;
        /// <summary>
        /// Current selection in the same flag format; SaveChanges rebuilds it and writes it through
        /// intPAModulesSelectedhdl.
        /// </summary>
        string strPAModulesSelected = string.Empty;
        /// <summary>
        /// Options read from applet items. Mutually exclusive allows only one checked module,
        /// all-must-be-selected turns every uncheck back into a check, and a positive count makes
        /// SaveChanges require exactly that many checked modules.
        /// </summary>
        bool blnPAModulesAreMutuallyExclusive = false;
        bool blnPAModulesAllMustbeSelected = false;
        /// <summary>
        /// Name (1-based position) of the checkbox checked most recently; in exclusive mode it is
        /// the box that cannot be unchecked directly.
        /// </summary>
        int intSelectedModule = -1;
        /// <summary>
        /// Set while the check handler changes a box itself, so the nested CheckedChanged returns
        /// at once instead of running the logic again.
        /// </summary>
        bool blnOverrideEvent = false;
        int intNoofPAModulesTobeSelected = -1;
        /// <summary>
        /// True once the MDI setter has run; UpdateGUIForUserLevel then leaves the print items
        /// alone because the setter already hid them.
        /// </summary>
        bool blnFromMDI = false;
        /// <summary>
        /// True only while SaveChanges reloads the controls, so the exclusive-mode handler records
        /// the re-checked box as saved rather than modified.
        /// </summary>
        bool blnSavingChanges = false;

        /// <summary>
        /// Builds the designer controls, creates the checkbox list, and wires header-bar buttons
        /// and menu items to the handlers in this class. Module checkboxes are not created here;
        /// Instance_Setup adds them later, once the item manager is known.
        /// </summary>
        public ConfigureModule()
        {
            InitializeComponent();
            lstDtgIntChkbox = new List<DTGIntermediateCheckBox>();
            // Hide-navigation and hide-identification buttons on the header bar are kept in sync
            // with their matching menu items by the handlers at the end of the class.
            dtgHeaderBar1.HideNavClick += new EventHandler(dtgHeaderBar1_NavigationClick);
            dtgHeaderBar1.HideIdentificationClick += new EventHandler(dtgHeaderBar1_HeaderClick);
            this.BackColor = Color.White;
            panelMainApp.BackColor = Color.FromArgb(240, 240, 240);
            panelWindowName.BackColor = Color.FromArgb(240, 240, 240);
            dtgHeaderBar1.IdentficationToolStripMenuItem.Click += new EventHandler(IdentficationToolStripMenuItem_Click);
            dtgHeaderBar1.NavigationToolStripMenuItem.Click += new EventHandler(NavigationMenuItem_Click);
            // Both menu items start checked, which matches the starting states expected by
            // ShowHeaderBar and the navigation handlers.
            dtgHeaderBar1.NavigationToolStripMenuItem.Checked = true;
            dtgHeaderBar1.IdentficationToolStripMenuItem.Checked = true;
            dtgHeaderBar1.ToolBarToolStripMenuItem.Click += new EventHandler(ToolBarToolStripMenuItem_Click);
            dtgHeaderBar1.EnableButtonOptions = false;
            dtgHeaderBar1.VisibleButtonOptions = false;
            dtgHeaderBar1.HelpDTMToolStripMenuItem.Click += new EventHandler(dtgHeaderBar1_HelpButtonClick);
            dtgHeaderBar1.HelpButtonClick += new EventHandler(dtgHeaderBar1_HelpButtonClick);
            this.HelpRequested += new HelpEventHandler(onHelpRequested);
            dtgHeaderBar1.PrintButtonClick += new EventHandler(dtgHeaderBar1_PrintButtonClick);
            dtgHeaderBar1.PrintToolStripMenuItem.Click += new EventHandler(dtgHeaderBar1_PrintButtonClick);
            dtgHeaderBar1.CloseToolStripMenuItem.Click += new EventHandler(dTMCloseToolStripMenuItem_Click);
            // Menu entries for files, database, settings and view are hidden because this page has
            // no handlers for them.
            dtgHeaderBar1.NewToolStripMenuItem.Visible = false;
            dtgHeaderBar1.ImpFileToolStripMenuItem.Visible = false;
            dtgHeaderBar1.ExpFileToolStripMenuItem.Visible = false;
            dtgHeaderBar1.LoadFromDatabaseToolStripMenuItem.Visible = false;
            dtgHeaderBar1.SaveToDatabaseToolStripMenuItem.Visible = false;
            dtgHeaderBar1.UsCrtnStngAllToolStripMenuItem.Visible = false;
            dtgHeaderBar1.UsDftStngToolStripMenuItem.Visible = false;
            dtgHeaderBar1.UsToolStripMenuItem.Visible = false;
            dtgHeaderBar1.ViewSettingToolStripMenuItem.Visible = false;
            dtgHeaderBar1.EnableIdentificationButton = false;
            dtgHeaderBar1.EnableNavigationButton = false;
        }

        #region Windows API
        /// <summary>
        /// COM registration hook run when the assembly is registered. It adds Control, an
        /// implemented category, MiscStatus, TypeLib and Version subkeys under this class's CLSID
        /// key so the control can be created as an ActiveX control.
        /// </summary>
        [ComVisible(false), ComRegisterFunction]
        private static void RegisterFunction(Type type)
        {
            try
            {
                // Opened writable with the GUID in braces format ("B"), which is how CLSID keys
                // are named.
                RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(@"CLSID\" +
                    type.GUID.ToString("B"), true);
                regKey.CreateSubKey("Control");
                regKey.CreateSubKey(@"Implemented Categories\{40FC6ED4" +
                    @"-2438-11CF-A3DB-080036F12502}");
                regKey.CreateSubKey("MiscStatus").SetValue("",
                    "131457");
                regKey.CreateSubKey("TypeLib").SetValue("",
                    Marshal.GetTypeLibGuidForAssembly(type.Assembly).
                    ToString("B"));
                CultureInfo ci = CultureInfo.InvariantCulture;
                Version ver = type.Assembly.GetName().Version;
                regKey.CreateSubKey("Version").SetValue("",
                    ver.Major.ToString(ci) + "." + ver.Minor.ToString(ci));
                // A SecurityException from any step is swallowed, so registering without rights
                // does not fail the whole registration.
                regKey.Close();
            }
            catch (System.Security.SecurityException)
            {
                // No rights to register a component   
            }
        }

        /// <summary>
        /// COM unregistration hook; deletes the whole CLSID key tree. A missing key raises
        /// ArgumentException, and that is swallowed as well as a lack of rights.
        /// </summary>
        [ComVisible(false), ComUnregisterFunction]
        private static void Unregisterfunction(Type type)
        {
            try
            {
                Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + type.GUID.ToString("B"));
            }
            catch (System.Security.SecurityException)
            {
                // No rights to unregister a component   
            }
            catch (ArgumentException) { };
        }
        #endregion
        #region Private Implementation
        /// <summary>
        /// Raw module configuration bytes held in the module-config applet item. The getter reads
        /// the item as an int array and converts it with DTGHelper; the setter converts the other
        /// way and writes it back through the same handle.
        /// </summary>
        private byte[] ConfigData
        {
            get
            {
                byte[] data = new byte[100];
                int[] configdata = new int[10];

                objPublics.objApplet.AppletItemManagerInstance.fncGetOctetsValue(
                    objClsTkDispatcher.DataManagerInstance.Data_ItemModuleCfg.DataItem_AppletItemHandle,
                    ref configdata);
                data = DTGHelper.IntArrToByteArr(configdata);
                return data;
            }
            set
            {
                byte[] byteArr = value;
                int[] configdata = DTGHelper.ByteArrToIntArr(byteArr);
                objPublics.objApplet.AppletItemManagerInstance.fncPutOctetsValue(
                    objClsTkDispatcher.DataManagerInstance.Data_ItemModuleCfg.DataItem_AppletItemHandle, ref configdata);

            }
        }
        #region IResource Members

        /// <summary>
        /// Image and icon requests go to the start-always resource; before Init has fetched it they
        /// return null.
        /// </summary>
        Icon IResource.GetIconFromResource(string ResourceId)
        {
            if (objStartAlwaysResource != null)
                return objStartAlwaysResource.GetIconFromResource(ResourceId);
            else
                return null;
        }

        Image IResource.GetImageFromResource(string ResourceId)
        {
            if (objStartAlwaysResource != null)
                return objStartAlwaysResource.GetImageFromResource(ResourceId);
            else
                return null;
        }

        string IResource.GetTextFromResource(string ResourceId)
        {
            return GetTextFromResource(ResourceId);
        }

        void IResource.IsLaunchedFromEasySetUp()
        {

        }

        /// <summary>
        /// Only a true value has an effect. It switches the header to toolbar-only, hides the
        /// status row and navigation pane, and lets the split container span rows 1 and 2. The
        /// control shrinks by the amount the header shrank: a header going from 117 to 40 pixels
        /// gives intTempFullHeight 77, and Height drops by 77.
        /// </summary>
        bool IResource.IsLaunchedfromMDI
        {
            set
            {
                if (value)
                {
                    this.dtgHeaderBar1.HeaderBarMenuStrip.Items.Clear();
                    this.dtgHeaderBar1.EnableIdentificationButton = false;
                    // The full header height has to be recorded before ShowOnlyToolBar changes it,
                    // because the difference is taken afterwards.
                    this.intTempFullHeight = this.dtgHeaderBar1.Height;
                    this.dtgStatusBar1.Visible = false;
                    this.panelStatus.Visible = false;
                    this.scNavApp.Panel1Collapsed = true;
                    this.tblLPMain.SetRow(this.scNavApp, 1);
                    this.tblLPMain.SetRowSpan(this.scNavApp, 2);
                    this.dtgHeaderBar1.ShowOnlyToolBar = true;
                    // Row 0 is an absolute-height row, so it must follow the new header height by
                    // hand.
                    tblLPMain.RowStyles[0].Height = this.dtgHeaderBar1.Height;
                    this.intTempFullHeight -= this.dtgHeaderBar1.Height;
                    this.dtgHeaderBar1.CheckNavigationButton = false;
                    this.Height -= intTempFullHeight;
                    this.dtgHeaderBar1.CheckIdentificationButton = false;
                    blnFromMDI = true;
                    this.dtgHeaderBar1.HeaderBarToolStripSeparator4.Visible = false;
                    this.dtgHeaderBar1.HeaderBarToolStripHelpButton.Visible = false;
                    this.dtgHeaderBar1.HeaderBarToolStripPrintButton.Visible = false;
                }
            }
        }

        void IResource.NextClickedinEasySetup(ref int NextControlIndex, ref bool IsLastControl, ref bool IsError)
        {
            //nothing to be coded here as of now
        }

        /// <summary>
        /// Audit-trail events go to the FDT manager callback; it must have been set by Init.
        /// </summary>
        void IResource.PerformAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo)
        {
            objFDTManagerCallback.ProcessAuditTrailVariableEvent(ParameterName, ChangedFrom, ChangedTo);
        }

        void IResource.UpdateParameterDataState(string ObjectName, DataState ParameterState)
        {
            //Nothing to code here as of now
        }
        #endregion

        #region IContextHelp Members
        /// <summary>
        /// The help id is stored as text in resources. Any parse failure, including null text when
        /// resources are not yet available, gives 0.
        /// </summary>
        int IContextHelp.ContextHelpID
        {
            get
            {
                try
                {
                    return Int32.Parse(GetTextFromResource("PROFIBUS_CONFIGURE_MODULES_HELPID"));
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        #endregion

        #region IDtmActiveXControl Members
        /// <summary>
        /// Entry point from the host. The dtm object must implement both the FDT callback and
        /// clsTkDispatcher; a failed cast lands in the catch. The view is registered with the host,
        /// the item manager and start-always resource are fetched, the form is started by name, and
        /// the item handler is registered. Localized text and the fixed size are then applied, on
        /// the UI thread when called from another thread. Any exception triggers Release and a
        /// false result.
        /// </summary>
        bool IDtmActiveXControl.Init(string invokeId, string functionCall, IDtm dtm)
        {
            try
            {
                if (dtm == null)
                    return false;
                strInvokeId = invokeId;
                objFDTManagerCallback = (IFDTManagerCallback)dtm;
                objClsTkDispatcher = (clsTkDispatcher)dtm;
                objView = this;
                if (!objFDTManagerCallback.InvokeSVAppletRegisterView(ref objView, invokeId, functionCall))
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Configure Modules - IntialiZation Failed");
                    return false;
                }
                objAppletItemManager = objFDTManagerCallback.FetchAppletItemmanager();
                objStartAlwaysResource = (IResource)objFDTManagerCallback.FetchStartAlwaysView();
                // The form is started with this view and this class's ProgId string; any result
                // other than S_OK ends Init with false.
                if (GeneralCodes.S_OK != objAppletItemManager.fncStartFormbyRef(ref objView, "GaldeFen.ConfigureModule"))
                    return false;
                dtgCtrlItemHandler1.Register(objAppletItemManager, this);
                // BeginInvoke queues both calls in this order on the control's thread, so sizing
                // runs after the text is set.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(ApplyResources));
                    this.BeginInvoke(new MethodInvoker(ApplySize));
                }
                else
                {
                    ApplyResources();
                    ApplySize();
                }
                return true;
            }
            catch (Exception ex)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message);
                Release();
                return false;
            }
        }

        /// <summary>
        /// Detaches from the item manager before the host releases the control: unregisters the
        /// item handler and this view, then drops the references. Afterwards Destroy no longer
        /// calls Release, because objAppletItemManager is null. A NullReferenceException is traced
        /// and reported as false.
        /// </summary>
        bool IDtmActiveXControl.PrepareToRelease()
        {
            try
            {
                if (dtgCtrlItemHandler1 != null)
                    dtgCtrlItemHandler1.UnRegister();
                dtgCtrlItemHandler1 = null;
                if (objAppletItemManager != null)
                    objAppletItemManager.fncUnRegisterView(this);
                objAppletItemManager = null;
                objStartAlwaysResource = null;
                if (objFDTManagerCallback != null)
                    objFDTManagerCallback = null;
                return true;
            }
            catch (NullReferenceException ex)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message + "  " + ex.StackTrace);
                return false;
            }
        }
        #endregion

        #region IView Members
        /// <summary>
        /// Called by the item manager with the view handle. It looks up the close-request items,
        /// registers for the change notifications handled in NotifyChanged, reads every module
        /// option into fields, applies user level and lock state, and then calls Instance_Setup.
        /// The options must be read first because Instance_Setup and InitializefromSavedData depend
        /// on them. Each failed lookup leaves its field at its default.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            try
            {
                GeneralCodes intRet;
                // intHdl is reused as the output of several register and lookup calls, so each use
                // reads it straight after the call that set it.
                int intHdl = -1;
                int intValue = 0;
                objAppletItemManager = clsAppletItemManager;
                strHelpFileName = DTGHelper.GetHelpFileName(objAppletItemManager.DDManagInst);
                objModifiedIcon = new Icon(objPublics.objResourceServer.GetIcon("value_is_changed_by_user"), new Size(16, 16));
                intViewHdl = lViewHandle;
                intRet = objAppletItemManager.GetItemHandle("&&private_FDT&&FDT_InvokeId", out intFDTInvokeIdHdl);
                intRet = objAppletItemManager.GetItemHandle("&&private_FDT&&FDT_Operation", out intFDTOperationHdl);
                // The last argument pair gives each registration its user code; NotifyChanged
                // switches on that code.
                intRet = objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&PreparetoRelease", false, intViewHdl, ref intHdl, USR_PREPARE_TO_RELEASE, 0);
                intRet = objAppletItemManager.fncRegisterViewAtAppletItem("&&Menu_State&&Connect", false, intViewHdl, ref intHdl, USR_MENU_CONNECT, 0);
                intRet = objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&Connect", false, intViewHdl, ref intHdl, USR_CONNECT, 0);

                intRet = objAppletItemManager.GetItemHandle("&&private&&PROFIBUSStatusEncoding", out intHdl);
                if (intRet == GeneralCodes.S_OK)
                    objAppletItemManager.fncGetBooleanValue(intHdl, ref blnPAStatusEncoding);
                // The status handles are kept in fields because SaveChanges writes the radio
                // states back through them.
                intRet = objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&PROFIBUSCondensedStatus", false, intViewHdl, ref intCondensedStatushdl, USR_PROFIBUS_CONDENSED_STATUS, 0);
                if (intRet == GeneralCodes.S_OK)
                    objAppletItemManager.fncGetBooleanValue(intCondensedStatushdl, ref blnCondensedStatus);
                intRet = objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&PROFIBUSExpandedStatus", false, intViewHdl, ref intExpandedStatushdl, USR_PROFIBUS_EXPANDED_EDSTATUS, 0);
                if (intRet == GeneralCodes.S_OK)
                    objAppletItemManager.fncGetBooleanValue(intExpandedStatushdl, ref blnExpandedStatus);

                intRet = objAppletItemManager.GetItemHandle("&&private&&PAModulesDefault", out intHdl);
                if (intRet == GeneralCodes.S_OK)
                    objAppletItemManager.fncGetStringValue(intHdl, ref strPAModulesDefault);
                // This handle is kept because SaveChanges writes the new selection string through
                // it.
                intRet = objAppletItemManager.GetItemHandle("&&private&&PAModulesSelected", out intPAModulesSelectedhdl);
                if (intRet == GeneralCodes.S_OK)
                    objAppletItemManager.fncGetStringValue(intPAModulesSelectedhdl, ref strPAModulesSelected);
                intRet = objAppletItemManager.GetItemHandle("&&private&&PAModulesAreMutuallyExclusive", out intHdl);
                if (intRet == GeneralCodes.S_OK)
                    objAppletItemManager.fncGetBooleanValue(intHdl, ref blnPAModulesAreMutuallyExclusive);
                intRet = objAppletItemManager.GetItemHandle("&&private&&PAModulesAllMustbeSelected", out intHdl);
                if (intRet == GeneralCodes.S_OK)
                    objAppletItemManager.fncGetBooleanValue(intHdl, ref blnPAModulesAllMustbeSelected);
                intRet = objAppletItemManager.GetItemHandle("&&private&&NoofPAModulestobeSelected", out intHdl);
                if (intRet == GeneralCodes.S_OK)
                    objAppletItemManager.fncGetIntValue(intHdl, ref intNoofPAModulesTobeSelected);

                intRet = objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&CountryCode", false, intViewHdl, ref intHdl, USR_COUNTRY_CODE, 0);
                if (intRet == GeneralCodes.S_OK)
                {
                    if (GeneralCodes.S_OK == objAppletItemManager.GetUIntValue(intHdl, ref intValue))
                        intCountryCode = intValue;
                }
                // On successful registration the GUI is set from the user level already held in
                // the shared singleton rather than from the item value.
                intRet = objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&UserLevel", false, intViewHdl, ref intHdl, USR_USER_LEVEL, 0);
                if (intRet == GeneralCodes.S_OK)
                    UpdateGUIForUserLevel((int)objPublics.enmFdtUserLevel);
                // A locked FDT overrides the user level set just above by applying level 0.
                intRet = objAppletItemManager.fncRegisterViewAtAppletItem("&&private_Fdt&&Locked", false, intViewHdl, ref intHdl, USR_FDT_LOCKED, 0);
                if (intRet == GeneralCodes.S_OK)
                {
                    bool blnLocked = false;
                    intRet = objAppletItemManager.fncGetBooleanValue(intHdl, ref blnLocked);
                    if (intRet == GeneralCodes.S_OK)
                    {
                        if (blnLocked)
                            UpdateGUIForUserLevel(0);
                    }
                }
                // Instance_Setup uses objClsTkDispatcher and objStartAlwaysResource, so both must
                // be set before the manager calls this method.
                Instance_Setup();
                // The result depends only on intRet from the lock registration or lock read, not
                // on the earlier calls.
                if (intRet == GeneralCodes.S_OK)
                    return ViewResult.S_OK;
                return ViewResult.E_FAIL;
            }
            catch (Exception ex)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message + ex.StackTrace);
                // When the exception wraps another, the inner one is thrown, so callers see the
                // underlying error.
                if (ex.InnerException != null)
                    throw ex.InnerException;
                throw;
            }
        }

        /// <summary>
        /// Routes item changes by the user code given at registration. A notification whose state
        /// info has the 8 bit set is acknowledged without action, and codes without a case here
        /// also return S_OK without action.
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            if ((lStateInfo & 8) > 0)
                return ViewResult.S_OK;

            int intValue = 0;
            switch (lUserlong)
            {
                // Only a true value starts the close request; a false value is ignored.
                case USR_PREPARE_TO_RELEASE:
                    {
                        bool blnRelease = false;
                        objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref blnRelease);
                        if (blnRelease)
                            Release();
                        break;
                    }
                // Resources are reapplied only when the code actually changes, so repeated
                // notifications with the same value do no work.
                case USR_COUNTRY_CODE:
                    if (GeneralCodes.S_OK == objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intValue))
                    {
                        if (intCountryCode != intValue)
                        {
                            intCountryCode = intValue;
                            ApplyResources();
                        }
                    }
                    break;
                case USR_USER_LEVEL:
                    UpdateGUIForUserLevel((int)objPublics.enmFdtUserLevel);
                    break;
                // Unlocking restores the GUI for the current user level from the shared singleton.
                case USR_FDT_LOCKED:
                    {
                        bool blnLocked = false;
                        GeneralCodes intRet = objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref blnLocked);
                        if (intRet == GeneralCodes.S_OK)
                        {
                            if (blnLocked)
                                UpdateGUIForUserLevel(0);
                            else
                                UpdateGUIForUserLevel((int)objPublics.enmFdtUserLevel);
                        }
                        break;
                    }
                // Connect and connect-menu values are cached, and the GUI is refreshed only when a
                // value changes. BeginInvoke moves the refresh to the UI thread when the
                // notification arrives on another thread.
                case USR_MENU_CONNECT:
                    if (objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intValue) == GeneralCodes.S_OK && intValue != intConnectMenuState)
                    {
                        intConnectMenuState = intValue;
                        if (this.InvokeRequired)
                            this.BeginInvoke(new MethodInvoker(EnableDisableGUI));
                        else
                            EnableDisableGUI();
                    }
                    break;
                case USR_CONNECT:
                    if (objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intValue) == GeneralCodes.S_OK && intValue != intConnectState)
                    {
                        intConnectState = intValue;
                        if (this.InvokeRequired)
                            this.BeginInvoke(new MethodInvoker(EnableDisableGUI));
                        else
                            EnableDisableGUI();
                    }
                    break;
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

        /// <summary>
        /// Release runs only while a manager reference exists, so after PrepareToRelease this does
        /// nothing.
        /// </summary>
        ViewResult IView.Destroy()
        {
            if (objAppletItemManager != null)
            {
                Release();
            }
            return ViewResult.S_OK;
        }
        #endregion

        /// <summary>
        /// Dispalys Contest help
        /// </summary>
        void DisplayHelp()
        {
            // The help dialog is created on first use and reused afterwards.
            if (objHelp == null)
                objHelp = new DlgHelp();
            objHelp.ShowHelp(this, intCountryCode, strHelpFileName);
        }
        /// <summary>
        /// The Instance is  to build the GUI - List of checkboxes for Profibus Modules
        /// </summary>
        void Instance_Setup()
        {
            // Counter starts at 1, so checkbox names and positions are 1-based: with three modules
            // the boxes are named "1" to "3" and placed at y = 20, 40 and 60.
            int intCnt = 1;
            DTGIntermediateCheckBox objChkInt;
            foreach (clsDataManagerModule Module in objClsTkDispatcher.DataManagerInstance.Data_FdtModules)
            {
                objChkInt = new DTGIntermediateCheckBox();
                objChkInt.Appearance = System.Windows.Forms.Appearance.Normal;
                objChkInt.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
                objChkInt.CheckState = System.Windows.Forms.CheckState.Unchecked;
                objChkInt.Image = null;
                objChkInt.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                objChkInt.ImageList = null;
                objChkInt.Name = intCnt.ToString();
                objChkInt.SetIcon = ParameterIcon.None;
                objChkInt.ShowIcon = true;
                objChkInt.TabIndex = 0;
                objChkInt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                objChkInt.ToolTipIcon = null;
                objChkInt.ToolTipText = null;
                objChkInt.Size = objChkSize;
                objChkInt.Location = new System.Drawing.Point(XAXIS, (intCnt * 20));
                // Checkbox text is the localized module type name. SaveChanges and
                // InitializefromSavedData later match modules to boxes by comparing this text.
                objChkInt.CheckBoxText = objStartAlwaysResource.GetTextFromResource(Module.Module_TypeName);               
                lstDtgIntChkbox.Add(objChkInt);
                gbxModuleSelection.Controls.Add(objChkInt);
                intCnt++;
            }
            // After the loop intCnt is the module count plus one, so three modules give a height
            // of 4*20+10 = 90.
            gbxModuleSelection.Height = (intCnt * 20) + XAXIS;
            // Saved or default checks are applied before the status-radio handlers are attached
            // below, so the initial radio setting shows no modified icon.
            InitializefromSavedData();
            if (blnPAStatusEncoding)
            {
                // The status group and warning are stacked under the resized module group, each
                // GROUPBOX_GAP pixels below the one above.
                gbxPAStatusENC.Location = new System.Drawing.Point(gbxModuleSelection.Left, gbxModuleSelection.Top + gbxModuleSelection.Height + GROUPBOX_GAP);
                gbxPAStatusENC.Visible = true;
                rdExpandedStatus.CheckedChanged += new EventHandler(rdExpandedStatus_CheckedChanged);
                rdCondensedStatus.CheckedChanged += new EventHandler(rdCondensedStatus_CheckedChanged);
                gbxWarning.Location = new System.Drawing.Point(gbxModuleSelection.Left, gbxPAStatusENC.Top + gbxPAStatusENC.Height + GROUPBOX_GAP);
            }
            else
            {
                gbxPAStatusENC.Visible = false;
                gbxWarning.Location = new System.Drawing.Point(gbxModuleSelection.Left, gbxModuleSelection.Top + gbxModuleSelection.Height + GROUPBOX_GAP);
            }

        }
        /// <summary>
        /// Enables or Disables GUI if Connect is Pressed or released
        /// </summary>
        private void EnableDisableGUI()
        {
            // A nonzero connect state always disables the control. With connect state 0, the 2 bit
            // of the menu state decides: menu state 3 disables it (3 & 2 = 2), while menu state 1
            // leaves it enabled.
            if (intConnectState == 0)
            {
                if ((intConnectMenuState & 2) != 0)
                    Enabled = false;
                else
                    Enabled = true;
            }
            else
                Enabled = false;

        }
        /// <summary>
        /// Enables & disables the buttons and checkboxes based on the user level
        /// </summary>
        /// <param name="UserLevel">Signed 32 bit integer indicating the access level</param>
        private void UpdateGUIForUserLevel(int UserLevel)
        {

            // Maintenance and administrator get a read-only page with only the close button
            // (button 4). Planning engineer and operator get OK, Cancel and Apply with the groups
            // enabled. Any other value leaves the GUI unchanged. Only maintenance also disables
            // the to-device button.
            switch ((SV4USER)UserLevel)
            {

                case SV4USER.MAINTENANCE:
                    dtgButtonControl1.ShowButton1 = false;
                    dtgButtonControl1.ShowButton2 = false;
                    dtgButtonControl1.ShowButton3 = false;
                    dtgButtonControl1.ShowButton4 = true;
                    gbxModuleSelection.Enabled = false;
                    gbxPAStatusENC.Enabled = false;
                    gbxWarning.Enabled = false;
                    dtgHeaderBar1.EnableToDeviceButton = false;
                    // In MDI mode the print items were already hidden by the MDI setter and are
                    // left as they are.
                    if (!blnFromMDI)
                    {
                        dtgHeaderBar1.PrintToolStripMenuItem.Visible = false;                        
                        dtgHeaderBar1.HeaderBarToolStripPrintButton.Visible = false;
                    }

                    
                    break;
                case SV4USER.ADMINISTRATOR:
                    dtgButtonControl1.ShowButton1 = false;
                    dtgButtonControl1.ShowButton2 = false;
                    dtgButtonControl1.ShowButton3 = false;
                    dtgButtonControl1.ShowButton4 = true;
                    gbxModuleSelection.Enabled = false;
                    gbxPAStatusENC.Enabled = false;
                    gbxWarning.Enabled = false;
                    if (!blnFromMDI)
                    {
                        dtgHeaderBar1.PrintToolStripMenuItem.Visible = false;
                        dtgHeaderBar1.HeaderBarToolStripPrintButton.Visible = false;
                    }
                    break;
                case SV4USER.PLANNINGENGINEER:
                case SV4USER.OPERATOR:
                    dtgButtonControl1.ShowButton1 = true;
                    dtgButtonControl1.ShowButton2 = true;
                    dtgButtonControl1.ShowButton3 = true;
                    dtgButtonControl1.ShowButton4 = false;
                    dtgHeaderBar1.EnableToDeviceButton = true;
                    gbxModuleSelection.Enabled = true;
                    gbxPAStatusENC.Enabled = true;
                    gbxWarning.Enabled = true;
                    if (!blnFromMDI)
                    {                        
                        this.dtgHeaderBar1.PrintToolStripMenuItem.Visible = true;
                        this.dtgHeaderBar1.HeaderBarToolStripPrintButton.Visible = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// Function used to get resource information
        /// </summary>
        /// <param name="ResourceId">Id of the resource </param>
        /// <returns>Text of the ResourceId</returns>
        private string GetTextFromResource(string ResourceId)
        {
            // Returns null when the resource provider has not been set yet.
            if (objStartAlwaysResource != null)

                return objStartAlwaysResource.GetTextFromResource(ResourceId);

            else
                return null;

        }

        private void ApplySize()
        {
            // A fixed size is applied after Init, replacing the designer's 678 by 704.
            Size = new Size(698, 286);
        }

        /// <summary>
        /// Uses objStartAlwaysResource without a null check, so it must run after Init has fetched
        /// it. It is called again when the country code changes.
        /// </summary>
        private void ApplyResources()
        {
            lblWindowName.Text = objStartAlwaysResource.GetTextFromResource("DTGConfigureModule");

            gbxModuleSelection.Text = objStartAlwaysResource.GetTextFromResource("DTG_MODULE_SELECTION");
            gbxPAStatusENC.Text = objStartAlwaysResource.GetTextFromResource("DTG_PA_STATUS_ENCODING");
            rdExpandedStatus.Text = objStartAlwaysResource.GetTextFromResource("DTG_PA_EXPANDED_STATUS");
            rdCondensedStatus.Text = objStartAlwaysResource.GetTextFromResource("DTG_PA_CONDENSED_STATUS");
            gbxWarning.Text = objStartAlwaysResource.GetTextFromResource("DTM_DataSetWarningTitle");
            lblInfo.Text = objStartAlwaysResource.GetTextFromResource("DTM_CONG_INFO");
        }

        /// <summary>
        /// Saves the module selection and status encoding, and returns false only when the required
        /// module count is not met. With no box checked nothing is written and true is returned.
        /// </summary>
        private bool SaveChanges()
        {
            int count = 0;
            DTGIntermediateCheckBox Chk;
            foreach (DTGIntermediateCheckBox chkTemp in lstDtgIntChkbox)
            {
                 Chk = chkTemp;
                if (Chk.Checked)
                {
                    count++;
                }
            }
           
            // A required count of 0 or less, including the default -1, means any number of checked
            // boxes is accepted.
            if (intNoofPAModulesTobeSelected > 0)
            {
                if (count != intNoofPAModulesTobeSelected)
                {
                    string strErrMsg = objPublics.objResourceServer.GetString("CONFIGURE_MODULES_SELECTION");
                    // The resource message carries "##" where the required count goes.
                    strErrMsg = strErrMsg.Replace("##", intNoofPAModulesTobeSelected.ToString());
                    objPublics.objDlg.DTGMessageBox(strErrMsg,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.DefaultDesktopOnly,
                        "Module Selection");
                    return false;
                }
            }

            if (count > 0)
            {
                // The configured-module list is cleared and rebuilt from the checked boxes, so it
                // never keeps modules from an earlier save.
                if (objClsTkDispatcher.DataManagerInstance.Data_ConfiguredModules != null)
                {
                    if (objClsTkDispatcher.DataManagerInstance.Data_ConfiguredModules.Count > 0)
                        objClsTkDispatcher.DataManagerInstance.Data_ConfiguredModules.Clear();
                }
                // One flag per available module, in Data_FdtModules order, each starting at "0".
                string[] altPAModules = new string[objClsTkDispatcher.DataManagerInstance.Data_FdtModules.Count];
                for (int intCnt = 0; intCnt < altPAModules.Length; intCnt++)
                {
                    altPAModules[intCnt] = "0";
                }
                int blkIndex = 0;

                foreach (clsDataManagerModule Module in objClsTkDispatcher.DataManagerInstance.Data_FdtModules)
                {
                    foreach (DTGIntermediateCheckBox chkValue in lstDtgIntChkbox)
                    {
                        Chk = chkValue;
                        // A module counts as selected when a checked box shows its localized type
                        // name. For three modules with boxes 1 and 3 checked, the flags become
                        // "1","0","1", joined below as "1|0|1".
                        if (Chk.Checked == true && objStartAlwaysResource.GetTextFromResource(Module.Module_TypeName) == Chk.CheckBoxText)
                        {
                            altPAModules[blkIndex] = "1";
                            Module.Module_Slot = Module.Module_Slot;
                            if (objClsTkDispatcher.DataManagerInstance.Data_ConfiguredModules != null)
                                objClsTkDispatcher.DataManagerInstance.Data_ConfiguredModules.Add(Module);
                        }
                    }
                    blkIndex++;
                }


                strPAModulesSelected = string.Join("|", altPAModules);
                GeneralCodes intRet = objAppletItemManager.fncPutStringValue(intPAModulesSelectedhdl, strPAModulesSelected);
                if (intRet != GeneralCodes.S_OK)
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to write the Selected modules");

                // A radio state is written only when it differs from the last saved value, and the
                // cached value is updated only when the write succeeds.
                if (blnPAStatusEncoding)
                {
                    if (rdExpandedStatus.Checked != blnExpandedStatus)
                    {
                        intRet = objAppletItemManager.fncPutBooleanValue(intExpandedStatushdl, rdExpandedStatus.Checked);
                        if (intRet == GeneralCodes.S_OK)
                            blnExpandedStatus = rdExpandedStatus.Checked;
                    }
                    if (rdCondensedStatus.Checked != blnCondensedStatus)
                    {
                        intRet = objAppletItemManager.fncPutBooleanValue(intCondensedStatushdl, rdCondensedStatus.Checked);
                        if (intRet == GeneralCodes.S_OK)
                            blnCondensedStatus = rdCondensedStatus.Checked;
                    }
                    // intRet holds the result of the last write made; when neither radio changed,
                    // that is the write of the selection string.
                    if (intRet == GeneralCodes.S_OK)
                    {
                        picExpandedStatus.Image = null;
                        picCondensedStatus.Image = null;
                    }
                }
             
                // All checkboxes lose the modified icon because their current state is now the
                // saved one.
                for (int intICnt = 0; intICnt < lstDtgIntChkbox.Count; intICnt++)
                {
                    lstDtgIntChkbox[intICnt].SetIcon = ParameterIcon.None;
                }

                // The flag makes the exclusive-mode handler mark the re-checked box as saved while
                // the controls are reloaded.
                blnSavingChanges = true;
                InitializefromSavedData();
                blnSavingChanges = false;

                // The data manager and dispatcher calls come after the selection is stored, so
                // they run with the new configured-module list.
                objClsTkDispatcher.DataManagerInstance.IDtmParameterExt_InsertBMCP();
                objClsTkDispatcher.DataManagerInstance.IDtmParameterExt_SetParameterStates("transient", "validModified");
                objClsTkDispatcher.privAsyncHelper_IDtmEvents_OnParameterChanged();

            }
            return true;
        }

        /// <summary>
        /// Loads each checkbox's check state and saved state (Tag 1 for checked, 0 for unchecked;
        /// the handler reads them as CheckState). The current configured-module list is used when
        /// it has entries, otherwise the default flag string. Radio buttons are loaded from the
        /// cached booleans when status encoding is on.
        /// </summary>
        private void InitializefromSavedData()
        {
            altmpConfModules = objClsTkDispatcher.DataManagerInstance.Data_ConfiguredModules;

            if (altmpConfModules != null && altmpConfModules.Count > 0)
            {
                for (int i = 0; i < lstDtgIntChkbox.Count; i++)
                {
                    lstDtgIntChkbox[i].Tag = 0;
                    // Removing before adding keeps exactly one subscription per box, however many
                    // times this method runs.
                    lstDtgIntChkbox[i].CheckedChanged -= new EventHandler(ConfigureModule_CheckStateChanged);
                    lstDtgIntChkbox[i].CheckedChanged += new EventHandler(ConfigureModule_CheckStateChanged);
                    // Each box is cleared first and re-checked when its text matches a configured
                    // module. When all modules must be selected, the handler turns every false
                    // assignment back into true.
                    lstDtgIntChkbox[i].Checked = false;
                    for (int j = 0; j < altmpConfModules.Count; j++)
                    {
                        if (lstDtgIntChkbox[i].CheckBoxText == objStartAlwaysResource.GetTextFromResource(((clsDataManagerModule)altmpConfModules[j]).Module_TypeName))
                        {
                            lstDtgIntChkbox[i].Tag = 1;
                            lstDtgIntChkbox[i].Checked = true;
                        }
                    }
                }
            }
            else
            {
                string[] DefaultpaModules=null;
                if (!string.IsNullOrEmpty(strPAModulesDefault))
                {
                    // Leading and trailing NUL characters and whitespace are removed before
                    // splitting; "1|0|1" then checks boxes 1 and 3.
                    this.strPAModulesDefault = strPAModulesDefault.Trim('\0').Trim();
                    DefaultpaModules = strPAModulesDefault.Split('|');
                    // A count mismatch is only traced; the loop below still handles every box.
                    if (DefaultpaModules.Length != lstDtgIntChkbox.Count)
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "The Default values provided for configure modules does not \r\n                                match with the number of modules available. Please check the default value provided in &&private&&PAModulesDefault");
                }
                
                
                for (int i = 0; i < lstDtgIntChkbox.Count; i++)
                {
                    lstDtgIntChkbox[i].Tag = 0;
                    lstDtgIntChkbox[i].CheckedChanged -= new EventHandler(ConfigureModule_CheckStateChanged);
                    lstDtgIntChkbox[i].CheckedChanged += new EventHandler(ConfigureModule_CheckStateChanged);
                    if (DefaultpaModules != null)
                    {
                        try
                        {
                            if (DefaultpaModules[i].Equals("1"))
                                lstDtgIntChkbox[i].Checked = true;
                            else
                                lstDtgIntChkbox[i].Checked = false;
                        }
                        catch (IndexOutOfRangeException Ioe)
                        {
                            lstDtgIntChkbox[i].Checked = false;
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, Ioe.Message + " :  " + Ioe.StackTrace);
                        }
                    }
                    else
                        lstDtgIntChkbox[i].Checked = false;
                }
            }
            if (blnPAStatusEncoding)
            {
                // The Tag holds the saved boolean that the radio handlers compare against.
                rdExpandedStatus.Tag = blnExpandedStatus == true;
                rdExpandedStatus.Checked = blnExpandedStatus;
                rdCondensedStatus.Tag = blnCondensedStatus == true;
                rdCondensedStatus.Checked = blnCondensedStatus;
            }
        }

        /// <summary>
        /// Maps the toolbar and identification menu check states to a header-bar display mode, then
        /// sets row 0 of the main table to the header's resulting height.
        /// </summary>
        private void ShowHeaderBar()
        {
            if (dtgHeaderBar1.ToolBarToolStripMenuItem.CheckState == CheckState.Checked)
            {
                if (dtgHeaderBar1.IdentficationToolStripMenuItem.CheckState == CheckState.Checked)
                {
                    dtgHeaderBar1.ShowMenuAndIdent = false;
                }
                else
                {
                    dtgHeaderBar1.ShowMenuAndTool = true;
                }
            }
            else
            {
                if (dtgHeaderBar1.IdentficationToolStripMenuItem.CheckState == CheckState.Checked)
                {
                    dtgHeaderBar1.ShowMenuAndIdent = true;
                }
                else
                    dtgHeaderBar1.ShowOnlyMenuBar = true;
            }
            tblLPMain.RowStyles[0].Height = dtgHeaderBar1.Height;
        }
        /// <summary>
        /// Function used to destroy the windows
        /// </summary>
        private void Release()
        {
            if (objAppletItemManager != null)
            {
                if (GeneralCodes.S_OK != objAppletItemManager.fncPutStringValue(intFDTInvokeIdHdl, strInvokeId))
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Updating AppletItems in ActiveX - FDTInvokeIdHdl FAILED");
                if (GeneralCodes.S_OK != objAppletItemManager.fncPutStringValue(intFDTOperationHdl, "IFdtActiveX::CloseActiveXControlRequest"))
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Updating AppletItems in ActiveX - FDTOperationHdl FAILED");
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "myAppleytitem manger is nothing ");
        }
        #endregion
        #region Events
        /// <summary>
        /// Shows the modified icon while the radio differs from its saved state held in Tag. This
        /// handler is attached only when status encoding is on.
        /// </summary>
        private void rdExpandedStatus_CheckedChanged(object sender, EventArgs e)
        {
            if ((bool)(rdExpandedStatus.Tag) != rdExpandedStatus.Checked)
                picExpandedStatus.Image = (objModifiedIcon.ToBitmap());
            else
                picExpandedStatus.Image = null;
        }
        private void rdCondensedStatus_CheckedChanged(object sender, EventArgs e)
        {
            if ((bool)(rdCondensedStatus.Tag) != rdCondensedStatus.Checked)
                picCondensedStatus.Image = (objModifiedIcon.ToBitmap());
            else
                picCondensedStatus.Image = null;
        }
        /// <summary>
        /// Runs for every module checkbox change, including changes made by code. With
        /// all-must-be-selected, any uncheck is undone at once. Otherwise the modified icon is set,
        /// the last checked box is remembered, and in exclusive mode the other boxes are unchecked.
        /// Example with boxes 1 to 3: checking 2 unchecks 1; the handler for 1 sees a name other
        /// than "2" and leaves it unchecked. Unchecking 2 itself re-checks it, so one box stays
        /// selected.
        /// </summary>
        private void ConfigureModule_CheckStateChanged(object sender, EventArgs e)
        {
            if (blnOverrideEvent)
                return;
            DTGIntermediateCheckBox chkTemp = (DTGIntermediateCheckBox)sender;
            if (chkTemp != null)
            {
                if (blnPAModulesAllMustbeSelected)
                {
                    if (!chkTemp.Checked)
                        chkTemp.Checked = true;
                }
                else
                {
                    // Tag holds 0 or 1 from InitializefromSavedData, read as Unchecked or Checked.
                    if (((CheckState)(chkTemp.Tag)) != chkTemp.CheckState)
                        chkTemp.SetIcon = ParameterIcon.Modified;
                    else
                        chkTemp.SetIcon = ParameterIcon.None;

                    if (chkTemp.Checked)
                        intSelectedModule = Int32.Parse(chkTemp.Name);
                    if (blnPAModulesAreMutuallyExclusive)
                    {
                        if (chkTemp.CheckState == System.Windows.Forms.CheckState.Checked)
                        {
                            // The group box holds only the generated checkboxes, so the cast in
                            // this loop holds for every control.
                            foreach (DTGIntermediateCheckBox chkBox in gbxModuleSelection.Controls)
                            {
                                if (chkBox.Name != chkTemp.Name)
                                {
                                    if (chkBox.Checked)
                                        chkBox.Checked = false;
                                }
                            }
                        }
                        else
                        {
                            if (chkTemp.Name == intSelectedModule.ToString())
                            {
                                // blnOverrideEvent keeps the nested CheckedChanged raised by the
                                // re-check from running this logic again.
                                blnOverrideEvent = true;
                                chkTemp.Checked = true;
                                // During a save reload the box has just had Tag 0 set before being
                                // cleared, so Tag is set to 1 here and the re-checked box shows no
                                // modified icon.
                                if (blnSavingChanges)
                                    chkTemp.Tag = 1;
                                if (((CheckState)(chkTemp.Tag)) != chkTemp.CheckState)
                                    chkTemp.SetIcon = ParameterIcon.Modified;
                                else
                                    chkTemp.SetIcon = ParameterIcon.None;
                                blnOverrideEvent = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OK closes only when the save succeeds; a failed count check keeps the page open.
        /// </summary>
        private void OK_ButtonClick(object sender, System.EventArgs e)
        {
            if (SaveChanges())
            {
                Release();
            }
        }

        private void Cancel_ButtonClick(object sender, System.EventArgs e)
        {
            // Cancel and Close discard pending item changes through the item handler before
            // requesting closing.
            dtgCtrlItemHandler1.DiscardDataChanges();
            Release();
        }

        /// <summary>
        /// Apply saves without closing.
        /// </summary>
        private void Apply_ButtonClick(object sender, System.EventArgs e)
        {
            SaveChanges();
        }

        private void Close_ButtonClick(object sender, System.EventArgs e)
        {
            dtgCtrlItemHandler1.DiscardDataChanges();
            Release();
        }
        #endregion

        #region Control Event
        private void onHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DisplayHelp();
        }

        private void dtgHeaderBar1_HelpButtonClick(object sender, System.EventArgs e)
        {
            DisplayHelp();
        }

        /// <summary>
        /// The header's close menu item behaves exactly like the Close button.
        /// </summary>
        private void dTMCloseToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Close_ButtonClick(sender, e);
        }

        private void dtgHeaderBar1_PrintButtonClick(object sender, System.EventArgs e)
        {
            // A new print view is created on each click and shown only if the item manager accepts
            // its registration.
            IView objView = (new DTMPrintView());
            if ((GeneralCodes.S_OK == objAppletItemManager.fncRegisterView(objView)))            
                objView.Show();
        }

        private void ToolBarToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ShowHeaderBar();
        }

        /// <summary>
        /// Identification menu item and header button mirror each other, then the header mode is
        /// recomputed.
        /// </summary>
        private void IdentficationToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.dtgHeaderBar1.IdentficationToolStripMenuItem.Checked)
            {
                this.dtgHeaderBar1.CheckIdentificationButton = true;
            }
            else
            {
                this.dtgHeaderBar1.CheckIdentificationButton = false;
            }
            ShowHeaderBar();
        }

        private void dtgHeaderBar1_HeaderClick(object sender, System.EventArgs e)
        {
            if (this.dtgHeaderBar1.CheckIdentificationButton)
            {
                this.dtgHeaderBar1.IdentficationToolStripMenuItem.CheckState = CheckState.Checked;
            }
            else
            {
                this.dtgHeaderBar1.IdentficationToolStripMenuItem.CheckState = CheckState.Unchecked;
            }
            ShowHeaderBar();
        }

        /// <summary>
        /// A checked navigation button hides the navigation pane by collapsing Panel1; the menu
        /// item is set to match.
        /// </summary>
        private void dtgHeaderBar1_NavigationClick(object sender, System.EventArgs e)
        {
            if (this.dtgHeaderBar1.CheckNavigationButton)
            {
                this.dtgHeaderBar1.NavigationToolStripMenuItem.CheckState = CheckState.Checked;
                scNavApp.Panel1Collapsed = true;
            }
            else
            {
                this.dtgHeaderBar1.NavigationToolStripMenuItem.CheckState = CheckState.Unchecked;
                scNavApp.Panel1Collapsed = false;
            }
        }

        /// <summary>
        /// Same mapping as the header button, driven from the menu item: checked collapses the
        /// navigation pane.
        /// </summary>
        private void NavigationMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.dtgHeaderBar1.NavigationToolStripMenuItem.Checked)
            {
                this.dtgHeaderBar1.CheckNavigationButton = true;
                scNavApp.Panel1Collapsed = true;
            }
            else
            {
                this.dtgHeaderBar1.CheckNavigationButton = false;
                scNavApp.Panel1Collapsed = false;
            }
        }
        #endregion

     
    }
}
