/*
 * Connects an applet item manager to the MDI form. When the manager reference arrives, a
 * foreground STA thread is started; that thread creates the form, registers this view for items
 * with a USR_ code each, builds the menu tables and then blocks in ShowDialog until the form
 * closes. Item changes come back through NotifyChanged, which uses the code to refresh the
 * caption, connection and data-source state, menu check marks, user-level menus or language
 * strings, or to close the form. Menu-state items are tracked in three hashtables filled once by
 * RegisterAllMenus and read by CheckMenu, CheckAllMenus and UpdateMenuChecked. UnregisterView and
 * Dispose tear this down.
 */
namespace GaldeFen
{
    using DRAVEVIO.DTM500.Library;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    public sealed class MDIView : IView, IDisposable
    {
        /// <summary>
        /// Each code is passed as the user long when an item is registered, and the manager hands
        /// it back as lUserlong to NotifyChanged to say which item changed.
        /// </summary>
        private const int USR_CONNECT = 1;
        private const int USR_USER_LEVEL = 2;
        private const int USR_MENU_CONNECT = 3;
        private const int USR_PM_ADDRESS = 4;
        private const int USR_PM_TAG = 5;
        private const int USR_PM_DESCR = 6;
        private const int USR_DATA_SOURCE = 7;
        private const int USR_DEFAULT_SETTINGS = 8;
        private const int USR_PREPARED_TO_RELEASE = 9;
        private const int USR_FDT_LOCKED = 10;
        private const int USR_LANGUAGE_CODE = 11;
        private const int USR_NO_DATASET_VALID = 12;
        private const int USR_DATASET_STATUS = 13;
        private const int USR_MENU_STATES = 14;

        /// <summary>
        /// A second spelling ("EasySetUp") of the key. Both spellings are matched in
        /// RegisterAllMenus, because the string switch is case-sensitive.
        /// </summary>
        private const string MENUSTATE_EASYSETUP = "&&Menu_State&&EasySetUp";

        private Debugging objDebugging = Debugging.GetInstance;
        private Publics objPublics = Publics.Instance;
        internal IAppletItemManager objAppletItemManager = null;
        /// <summary>
        /// View handle from the manager, passed to every registration.
        /// </summary>
        private int intViewHdl;
        /// <summary>
        /// Item handles of specific menu-state items, filled in RegisterAllMenus and -1 until then;
        /// NotifyChanged compares the Connect handle with the incoming handle.
        /// </summary>
        internal int intMenustate_ConnectHdl = -1;
        internal int intMenustate_DisconnectHdl = -1;
        internal int intMenustate_ConfigureModulesHdl = -1;
        internal int intMenustate_MainOperationHdl = -1;
        internal int intMenustate_EasySetupHdl = -1;
        internal int intMenustate_DeviceResetHdl = -1;
        /// <summary>
        /// Filled by registering CurrentSource and read again when the Connect menu state changes.
        /// </summary>
        internal int intCurrentSourceHdl = -1;
        internal int intUseDefaultSettingsHdl = -1;
        private int intEngineeringContextHdl = -1;
        private int intSaveToDatabaseActiveHdl = -1;
        internal int intNoDatasetValidHdl = -1;
        /// <summary>
        /// This variable is used to mark as datasource should be switched to device when connection state transistions from offline to online, this variable value gets reset once switching action is done.
        /// </summary>
        internal bool blnSwitchtoDevice = false;

        /// <summary>
        /// True, if need to display switching of datasource to device during loading of DTM, determines value of blnSwitchToDevice variable
        /// </summary>
        internal bool blnDisplaySwitchtoDeviceonStart = false;
        /// <summary>
        /// Determines whether a switch of datasource to device can be displayed
        /// </summary>
        internal bool blnDisplaySwitchtoDevice = false;

        /// <summary>
        /// Mirrors the NoValidDataset item; together with the found DDM files it decides whether
        /// SetDataSet(true) runs at start-up.
        /// </summary>
        internal bool blnNoDatasetValid = true;
        private bool blnFDTLocked = false;
        private IApplet objApplet = null;
        private MDIForm frmMDIForm;
        /// <summary>
        /// Mirrors the UserLevel item; Operator makes IsUploadMessageNeeded return false.
        /// </summary>
        internal SV4USER enmUserlvl;
        /// <summary>
        /// Current data source as a number, compared with the DataSource values in the menu and
        /// data-source branches.
        /// </summary>
        internal double dblDataSet = 0;
        /// <summary>
        /// Maps a translated menu caption to the last value read from its menu-state item.
        /// </summary>
        internal Hashtable htMenuStates;
        internal bool blnUseDefaultSettings = true;
        /// <summary>
        /// Last Connect menu-state value; bit 0x02 is tested when deciding on the switch to device.
        /// </summary>
        internal int intConnectMenuState = -1;
        /// <summary>
        /// Last value read from the Connect item; it is cast to ConnectionState in the menu-state
        /// branch.
        /// </summary>
        internal int intConnectState = -1;
        /// <summary>
        /// Maps a menu-state item handle to a caption; the caption is used as the key into
        /// htMenuStates.
        /// </summary>
        private Hashtable htMenuHdls;
        /// <summary>
        /// Maps a caption back to its handle for UpdateMenuChecked; captions must be unique.
        /// </summary>
        private Hashtable htMenuNames;
        private Thread objMDIThread = null;
        /// <summary>
        /// True only while InitializeAndLaunchMDI registers items; while it is set, CheckMenu and
        /// CheckAllMenus do nothing, and it enables the second Connect-state branch.
        /// </summary>
        private bool blnLoadingFirstTime;
        /// <summary>
        /// Same text as the window caption but without the system GUI label.
        /// </summary>
        internal string strMessageBoxCaption = string.Empty;
        internal string strGUItobeLoaded = string.Empty;

        /// <summary>
        /// Raw strings from the PM items, which may carry NUL padding that Update_FrmCaption trims.
        /// </summary>
        private string strPollAdr  = string.Empty;
        private string strTAG  = string.Empty;
        private string strDescriptor = string.Empty;
        /// <summary>
        /// Reflects the last value of the Fdt Locked item, false until it is first notified.
        /// </summary>
        internal bool IsFDTLocked {
            get { return blnFDTLocked; }
        }

        /// <summary>
        /// Returns right away; the form is built on the new thread. frmMDIForm is assigned there
        /// before any item registration, so notifications from those registrations find it set.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            this.intViewHdl = lViewHandle;
            this.objAppletItemManager = clsAppletItemManager;
            this.objApplet = (Applet)(this.objAppletItemManager.prpApplet);
            this.StartMDIThread();
            return 0;
        }

        /// <summary>
        /// Called for each registered item; lUserlong selects the branch and unknown codes are
        /// ignored. The result is always 0, and read codes only decide whether a branch acts.
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            GeneralCodes code = GeneralCodes.S_OK;
            int intConnectionState = 0;
            switch(lUserlong)
            {
                case USR_PM_ADDRESS:
                case USR_PM_TAG:
                case USR_PM_DESCR:
                    // The outer case groups the three PM items; this inner switch picks which
                    // string is refreshed.
                    switch (lUserlong)
                    {
                        case USR_PM_ADDRESS:
                            code = this.objAppletItemManager.fncGetAsString(lAppletItemHandle, ref this.strPollAdr, false);
                            break;
                        case USR_PM_TAG:
                            code = this.objAppletItemManager.fncGetAsString(lAppletItemHandle, ref this.strTAG, false);
                            break;
                        case USR_PM_DESCR:
                            code = this.objAppletItemManager.fncGetAsString(lAppletItemHandle, ref this.strDescriptor, false);
                            break;
                    }
                    // The caption is rebuilt only when the bit with value 8 in lStateInfo is
                    // clear.
                    if ((lStateInfo & 8) == 0)
                        this.Update_FrmCaption();
                    break;

                case USR_CONNECT:
                    {
                        code = this.objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intConnectionState);
                        // Acts only on a real change. A pending switch to device runs once, when
                        // the form's own connection state is Connected, and is then cleared.
                        if ((code == GeneralCodes.S_OK) && (intConnectionState != this.intConnectState))
                        {
                            this.intConnectState = intConnectionState;
                            if (((this.blnSwitchtoDevice) && (this.frmMDIForm.enmConnectionState == ConnectionState.Connected)))
                            {
                                this.frmMDIForm.SwitchDataSourcetoDevice();
                                this.blnSwitchtoDevice = false;
                            }
                        }
                    }
                    break;

                case USR_DATASET_STATUS:
                    {
                        // intConnectionState is reused here to hold the data-set status.
                        code = this.objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intConnectionState);        
                        if (code == GeneralCodes.S_OK)
                        {
                            if (intConnectionState == 0)    // 0 : Dataset is valid
                                this.frmMDIForm.DataSetFunction(true);
                            else
                                this.frmMDIForm.DataSetFunction(false);  // 1 : Dataset is invalid
                        }
                    }
                    break;

                case USR_MENU_STATES:
                    // Only the Connect menu-state item runs this block; every menu-state item then
                    // goes through PerformMenuUpdates.
                    if (lAppletItemHandle == intMenustate_ConnectHdl)
                    {
                        objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - Getting Notified for Menu State Connect - Start");
                        this.objAppletItemManager.GetUIntValue(lAppletItemHandle, ref intConnectMenuState);
                        DtmStatus dtmStatus = ((clsTkDispatcher)this.objApplet.ClsTkDispatcherAccess).DtmStatus;
                        ConnectionState connectionState = (ConnectionState)this.intConnectState;
                        objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - Getting Notified for Menu State Connect - DtmStatus = " + dtmStatus.ToString());
                        // Communication set or going online allows the switch prompt to be shown
                        // and cancels any pending switch.
                        if (dtmStatus == DtmStatus.DtmIsCommunicationSet || dtmStatus == DtmStatus.DtmIsGoingOnline)
                        {
                            blnDisplaySwitchtoDevice = true;
                            blnSwitchtoDevice = false;
                        }
                        else
                            blnDisplaySwitchtoDevice = false;
                        objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - Getting Notified for Menu State Connect - blnDisplaySwitchtoDevice = " + blnDisplaySwitchtoDevice.ToString());
                        code = this.objAppletItemManager.fncGetUIntValue(intCurrentSourceHdl, ref dblDataSet);
                        objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - Getting Notified for Menu State Connect - this.frmMDIForm.enmConnectionState = " + connectionState.ToString());
                        // Example: state not Connected, menu state 0x03 (bit 0x02 set), source
                        // DataSet gives this branch. The start-up flag is then set only if the
                        // prompt is allowed and the form is not yet visible.
                        if (connectionState != ConnectionState.Connected &&
                            (((intConnectMenuState & 0x02) != 0) || dtmStatus == DtmStatus.DtmIsCommunicationSet || dtmStatus == DtmStatus.DtmIsGoingOnline) &&
                            dblDataSet == (int)DataSource.DataSet)
                        {
                            objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - Getting Notified for Menu State Connect - DTM is now online and datasource is Dataset");
                            if (blnDisplaySwitchtoDevice)
                            {
                                if (!frmMDIForm.Visible)
                                {
                                    objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - Getting Notified for Menu State Connect - blnDisplaySwitchtoDeviceonStart is now TRUE");
                                    this.blnDisplaySwitchtoDeviceonStart = true;
                                }
                            }
                        }
                        else if ((connectionState == ConnectionState.Connected || connectionState == ConnectionState.Connecting) &&
                            this.blnLoadingFirstTime && dblDataSet == (int)DataSource.DataSet)
                        {
                            objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - Getting Notified for Menu State Connect - All other online states....");
                            if (!frmMDIForm.Visible)
                            {
                                objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - Getting Notified for Menu State Connect - blnDisplaySwitchtoDeviceonStart is now TRUE");
                                this.blnDisplaySwitchtoDeviceonStart = true;
                            }
                        }
                        objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - Getting Notified for Menu State Connect - End");
                    }
                    // Compares the item's value with the cache and refreshes toolbar and menus
                    // only if it changed.
                    this.PerformMenuUpdates(lAppletItemHandle);
                    break;

                case USR_DATA_SOURCE:
                    // After a successful read, the header-bar and menu check marks are set to
                    // match the new source.
                    code = this.objAppletItemManager.fncGetUIntValue(lAppletItemHandle, ref dblDataSet);
                    if (code == GeneralCodes.S_OK)
                        this.MenuStatesUpdateForDatabase();
                    break;

                case USR_DEFAULT_SETTINGS:
                    code = this.objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref this.blnUseDefaultSettings);
                    if (code == GeneralCodes.S_OK)
                    {
                        // The two header-bar items are kept mutually exclusive.
                        if (this.blnUseDefaultSettings)
                        {
                            this.frmMDIForm.dtgHeaderBar1.UsDftStngToolStripMenuItem.Checked = true;
                            this.frmMDIForm.dtgHeaderBar1.UsToolStripMenuItem.Checked = false;
                        }
                        else
                        {
                            this.frmMDIForm.dtgHeaderBar1.UsDftStngToolStripMenuItem.Checked = false;
                            this.frmMDIForm.dtgHeaderBar1.UsToolStripMenuItem.Checked = true;
                        }
                    }
                    break;

                case USR_NO_DATASET_VALID:
                    this.objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref this.blnNoDatasetValid);
                    break;
                
                case USR_PREPARED_TO_RELEASE:
                    // Closes the form only when the item reads true; from another thread the close
                    // is posted to the form's thread, and closing ends ShowDialog on the MDI
                    // thread.
                    bool blnTemp = false;
                    this.objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref blnTemp); 
                    if (blnTemp)
                    {
                        if (frmMDIForm != null)
                        {
                            if (this.frmMDIForm.InvokeRequired)
                            {
                                this.frmMDIForm.BeginInvoke(new MethodInvoker(frmMDIForm.Close));
                            }
                            else
                                this.frmMDIForm.Close();
                        }
                    }
                    break;

                case USR_FDT_LOCKED:
                    this.objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref this.blnFDTLocked);
                    break;

                case USR_LANGUAGE_CODE:
                    // A language change reloads the resource strings of the form's controls.
                    this.frmMDIForm.dtgCtrlItemHandler1.RefreshResourceString();
                    break;

                case USR_USER_LEVEL:
                {
                    double levelval = 0;
                    this.objAppletItemManager.fncGetUIntValue(lAppletItemHandle, ref levelval);
                    // The level is read as a double and truncated to int before the enum cast; for
                    // example, 2.0 becomes 2.
                    this.enmUserlvl = (SV4USER)(int)(levelval);
                    this.frmMDIForm.enmUser = this.enmUserlvl;
                    // Both updates are posted to the form's thread when called from elsewhere,
                    // menus first, then tools.
                    if (this.frmMDIForm.InvokeRequired)
                        this.frmMDIForm.BeginInvoke(new MethodInvoker(this.frmMDIForm.UpdateMenusForUser));
                    else
                        this.frmMDIForm.UpdateMenusForUser();

                    if (this.frmMDIForm.InvokeRequired)
                        this.frmMDIForm.BeginInvoke(new MethodInvoker(this.frmMDIForm.UpdateToolsForUser));
                    else
                        this.frmMDIForm.UpdateToolsForUser();
                }
                    break;
            }
            return 0;
        }

        ViewResult IView.Show()
        {
            // Does nothing; the form is shown by the MDI thread.
            return 0;
        }

        ViewResult IView.Hide()
        {
            this.frmMDIForm.Hide();
            return 0;
        }

        ViewResult IView.Destroy()
        {
            // Closing the form ends ShowDialog, so InitializeAndLaunchMDI returns and the thread
            // finishes.
            if (this.frmMDIForm.InvokeRequired)
                this.frmMDIForm.BeginInvoke(new MethodInvoker(this.frmMDIForm.Close));
            else
                this.frmMDIForm.Close();
            return 0;
        }

        /// <summary>
        /// Windows Forms needs an STA thread. As a foreground thread it keeps the process alive
        /// until the form closes.
        /// </summary>
        internal void StartMDIThread()
        {
            this.objMDIThread = new Thread(new ThreadStart(InitializeAndLaunchMDI));
            bool retVal = objMDIThread.TrySetApartmentState(System.Threading.ApartmentState.STA);
            this.objMDIThread.IsBackground = false;
            this.objMDIThread.Start();
        }

        /// <summary>
        /// Order matters. The form is created and stored before registering so notifications can
        /// use it, and reading Handle creates the window on this thread so InvokeRequired and
        /// BeginInvoke work from other threads.
        /// </summary>
        private void InitializeAndLaunchMDI()
        {
            try
            {
                int shadowViewHandle = -1;
                objPublics.objMDIForm = new MDIForm();
                objPublics.objMDIForm.TkDispatcher = (clsTkDispatcher)this.objApplet.ClsTkDispatcherAccess;
                this.frmMDIForm = objPublics.objMDIForm;
                IntPtr ptrMDIHandle = frmMDIForm.Handle;
                this.frmMDIForm.Set_ViewRef(this);
                // shadowViewHandle is a scratch output overwritten each time; only the
                // CurrentSource, UseDefaultSettings and NoValidDataset handles are kept in fields.
                GeneralCodes code = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&Connect", false, this.intViewHdl, ref shadowViewHandle,
                                                                                         USR_CONNECT, 0);
                code = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private_PM&&Address", false, this.intViewHdl, ref shadowViewHandle,
                                                                                           USR_PM_ADDRESS, 0);
                code = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private_PM&&TagName", false, this.intViewHdl, ref shadowViewHandle,
                                                                                         USR_PM_TAG, 0);
                code = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private_PM&&Descriptor", false, this.intViewHdl, ref shadowViewHandle,
                                                                                         USR_PM_DESCR, 0);
                // Builds the caption from whatever address, tag and descriptor strings are set at
                // this point.
                Update_FrmCaption();
                code = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&UserLevel", false, this.intViewHdl, ref shadowViewHandle,
                                                                          USR_USER_LEVEL, 0);
                // Only looked up, not registered; it is read on demand in IsUploadMessageNeeded.
                code = this.objAppletItemManager.GetItemHandle("&&private_FDT&&EngineeringContext", out intEngineeringContextHdl);
                code = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&DatasetStatus", false, this.intViewHdl, ref shadowViewHandle, USR_DATASET_STATUS, 0);
                code = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&CurrentSource", false, this.intViewHdl, ref this.intCurrentSourceHdl, USR_DATA_SOURCE, 0);
                // The tables must exist before RegisterAllMenus fills them. While the flag is set,
                // menu-state notifications do not update the cache through CheckMenu.
                this.blnLoadingFirstTime = true;
                this.htMenuStates = new Hashtable();
                this.htMenuHdls = new Hashtable();
                this.htMenuNames = new Hashtable();
                this.RegisterAllMenus();
                // Applies check marks for whatever source value dblDataSet holds now.
                this.MenuStatesUpdateForDatabase();
                frmMDIForm.UpdateToolBarAndMenus();
                frmMDIForm.EnableDisableNewMenu();
                code = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&UseDefaultSettings", false, this.intViewHdl, ref this.intUseDefaultSettingsHdl, USR_DEFAULT_SETTINGS, 0);
                code = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&PreparetoRelease", false, this.intViewHdl, ref shadowViewHandle,
                    USR_PREPARED_TO_RELEASE, 0);
                code = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private_Fdt&&Locked", false, this.intViewHdl, ref shadowViewHandle, USR_FDT_LOCKED, 0);
                
                // Handle used later by SetSaveToDatabaseActive.
                code = this.objAppletItemManager.GetItemHandle("&&private&&SaveToDatabaseActive", out this.intSaveToDatabaseActiveHdl);
                // From here on, CheckMenu and CheckAllMenus compare and update the cache.
                this.blnLoadingFirstTime = false;
                this.frmMDIForm.dtgCtrlItemHandler1.Register(objPublics.objApplet.AppletItemManagerInstance, frmMDIForm);
                code = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&CountryCode", false, this.intViewHdl, ref shadowViewHandle, USR_LANGUAGE_CODE, 0);
                code = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&NoValidDataset", false, this.intViewHdl, ref this.intNoDatasetValidHdl, USR_NO_DATASET_VALID, 0);
                this.frmMDIForm.CheckAvailableDataSets();
                // DDM files found while the no-valid-dataset flag is true leads to
                // SetDataSet(true).
                if ((this.frmMDIForm.htDDMFiles.Count > 0) && (this.blnNoDatasetValid == true))
                {
                    this.frmMDIForm.SetDataSet(true);
                }

                try
                {
                    // ShowDialog throws InvalidOperationException on a form that is already
                    // visible, so Visible is cleared first. It then blocks this thread, running
                    // the form's message loop until close.
                    this.frmMDIForm.Visible = false;
                    this.frmMDIForm.BringToFront();
                    this.frmMDIForm.TopMost = true;
                    this.frmMDIForm.ShowDialog();
                }
                catch (System.InvalidOperationException eex)
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_WARNING, eex.Message + " _ " + eex.StackTrace);
                }
            }
            catch (System.ArgumentException e)
            {
                // Only ArgumentException is caught at this level; other exception types are not
                // handled here.
                objDebugging.TraceMessage(TraceLvl.TRC_WARNING, e.Source + " : " + e.Message + " : " + e.StackTrace);
            }
        }

        /// <summary>
        /// Device checks the online entries and DataSet checks the offline ones; any other value
        /// changes nothing. The menu captions come from resource strings and must match keys in
        /// htMenuNames.
        /// </summary>
        private void MenuStatesUpdateForDatabase()
        {
            if (this.dblDataSet == (int)DataSource.Device)
            {
                this.frmMDIForm.dtgHeaderBar1.CheckDataBase = false;
                this.frmMDIForm.dtgHeaderBar1.CheckDevice = true;
                this.UpdateMenuChecked(this.objPublics.GetResourceString_using_Driver("DTM_DATA_SOURCE_OFFLINE"), false);
                this.UpdateMenuChecked(this.objPublics.GetResourceString_using_Driver("DTM_DATA_SOURCE_ONLINE"), true);
                return;
            }
            if (this.dblDataSet == (int)DataSource.DataSet)
            {
                    this.frmMDIForm.dtgHeaderBar1.CheckDataBase = true;
                    this.frmMDIForm.dtgHeaderBar1.CheckDevice = false;
                    this.UpdateMenuChecked(this.objPublics.GetResourceString_using_Driver("DTM_DATA_SOURCE_OFFLINE"), true);
                    this.UpdateMenuChecked(this.objPublics.GetResourceString_using_Driver("DTM_DATA_SOURCE_ONLINE"), false);
                return;
            }
            
            return;
        }

        /// <summary>
        /// Registers one menu-state item per saved menu name, reads its menu data from the DDM and
        /// keys the tables by the translated caption. At the end lstSvdMenus is set to null, so
        /// this can run only once per form.
        /// </summary>
        private void RegisterAllMenus()
        {
            GeneralCodes code = GeneralCodes.S_OK;
            IEnumerator<string> iSvdMenus = this.frmMDIForm.lstSvdMenus.GetEnumerator();
            Flags itmFlags = Flags.Flags_None;
            int i = 0;
            int MenuHandle = -1;
            int MenuItemCount = 0;
            string svhMenuItem = string.Empty;
            string itmName = string.Empty;
            string itmCaption = string.Empty;
            string itmHint = string.Empty;
            string itmHelpTopic = string.Empty;
            string itmHyperLink = string.Empty;
            string StrRegisterString = string.Empty;

            try
            {
                while (iSvdMenus.MoveNext())
                {
                    StrRegisterString = "&&Menu_State&&" + iSvdMenus.Current;

                    // A failed registration skips the item entirely, so it gets no table entries.
                    code = this.objAppletItemManager.fncRegisterViewAtAppletItem(StrRegisterString, false, this.intViewHdl, ref MenuHandle, USR_MENU_STATES, 0);

                    if (code == GeneralCodes.S_OK)
                    {
                        int hdlMenuItem = 0;
                        this.frmMDIForm.objDDM.GetEntryHandleByName("MENUITEM", iSvdMenus.Current.ToString(), out hdlMenuItem);
                        this.frmMDIForm.objDDM.GetMenuItemData(hdlMenuItem, out itmName, out itmCaption, out itmHint, out itmHelpTopic, out itmFlags, out itmHyperLink);
                        itmCaption = objPublics.GetResourceString_using_Driver(itmCaption);
                        switch (StrRegisterString)
                        {
                            case "&&Menu_State&&Connect":
                                this.intMenustate_ConnectHdl = MenuHandle;
                                break;
                            case "&&Menu_State&&Disconnect":
                                this.intMenustate_DisconnectHdl = MenuHandle;
                                break;
                            case "&&Menu_State&&ConfigureModules":
                                this.intMenustate_ConfigureModulesHdl = MenuHandle;
                                break;
                            case "&&Menu_State&&MainOperation":
                                this.intMenustate_MainOperationHdl = MenuHandle;
                                break;
                            case "&&Menu_State&&EasySetup":
                            case MENUSTATE_EASYSETUP://Wizard Menu handle
                                this.intMenustate_EasySetupHdl = MenuHandle;
                                break;
                            case "&&Menu_State&&Resets":
                                this.intMenustate_DeviceResetHdl = MenuHandle;
                                break;
                        }
                        // A duplicate handle or caption makes Add throw ArgumentException, which
                        // is caught below and stops the loop before the list is cleared.
                        this.htMenuHdls.Add(MenuHandle, itmCaption);
                        this.htMenuNames.Add(itmCaption, MenuHandle);
                        // The initial value is cached so that CheckMenu can detect later changes.
                        this.objAppletItemManager.GetUIntValue(MenuHandle, ref MenuItemCount);
                        this.htMenuStates.Add(itmCaption, MenuItemCount);
                    }
                    i++;
                }
                this.frmMDIForm.lstSvdMenus.Clear();
                this.frmMDIForm.lstSvdMenus.TrimExcess();
                this.frmMDIForm.lstSvdMenus = null;
            }
            catch (NotSupportedException e)
            {
                this.objDebugging.TraceMessage(TraceLvl.TRC_WARNING, e.Message + e.StackTrace);
            }
            catch (ArgumentException argexp)
            {
                this.objDebugging.TraceMessage(TraceLvl.TRC_WARNING, argexp.Message + argexp.StackTrace);
            }
            catch (InvalidOperationException invexp)
            {
                this.objDebugging.TraceMessage(TraceLvl.TRC_WARNING, invexp.Message + invexp.StackTrace);
            }
        }

        private void PerformMenuUpdates(int MenuHandle)
        {
            // Only a result of 1 (value changed) refreshes; 0 and 2 leave the form as it is.
            int checkMenu = this.CheckMenu(MenuHandle);
            if (checkMenu == 1)
            {
                this.frmMDIForm.UpdateToolBarAndMenus();
                this.frmMDIForm.EnableDisableNewMenu();
            }
        }

        internal GeneralCodes Connect()
        {
            return this.objApplet.Connect();
        }

        /// <summary>
        /// Reads the item's flags, sets or clears the IsChecked bit and writes back only if the
        /// value changed. Unknown captions are ignored, and any exception is shown as a critical
        /// error dialog.
        /// </summary>
        internal void UpdateMenuChecked(string MenuCaption, bool Checked)
        {
            GeneralCodes code;
            int MenuHandle;
            int intMenuFlags = 0;
            int intCurrentMenuFlags = 0;

            try
            {
                if (htMenuNames.ContainsKey(MenuCaption))
                {
                    MenuHandle = (int)htMenuNames[MenuCaption];

                    code = this.objAppletItemManager.GetUIntValue(MenuHandle, ref intCurrentMenuFlags);

                    //Return in case of error in getting value from the menu item handle
                    if (code != GeneralCodes.S_OK)
                        return;

                    intMenuFlags = intCurrentMenuFlags;

                    //This will return true if Menu Item Flags bit 2 is set
                    Boolean blnMenuItemFlagStatus = (((intCurrentMenuFlags & ((Int64)MenuStatusMasks.IsChecked))) != 0);

                    if (Checked)
                    {
                        if (!(blnMenuItemFlagStatus))
                            intMenuFlags = intCurrentMenuFlags | (int)MenuStatusMasks.IsChecked;
                    }else {

                        if (blnMenuItemFlagStatus)
                            intMenuFlags = intCurrentMenuFlags & ~((int)MenuStatusMasks.IsChecked);
                    }

                    // If the bit already has the requested state, no write is made, so no change
                    // notification follows.
                    if (intCurrentMenuFlags != intMenuFlags)
                    {
                        this.objAppletItemManager.fncPutUIntValue(MenuHandle, intMenuFlags);
                    }
                }
            }
            catch (Exception exp1)
            {
                this.objPublics.objDlg.DTGErrorMsg("MDIVIew", SeverityLevel.Critical, exp1.Message + exp1.StackTrace);
            }

        }

        /// <summary>
        /// The caption is built from the poll address, tag and descriptor with NUL padding trimmed.
        /// For example, address "12", tag "FT101" and descriptor "Flow" give "DRAVEVIO DTM - [12]
        /// FT101:Flow".
        /// </summary>
        internal void Update_FrmCaption()
        {
            string cPollAdr, cTAG, cDescriptor;

            // The descriptor is trimmed of spaces as well as NULs; the address and tag are trimmed
            // only of NULs.
            cPollAdr = strPollAdr.Trim('\0');
            cTAG = strTAG.Trim('\0');
            cDescriptor = strDescriptor.Trim('\0').Trim();
            

            if (string.IsNullOrEmpty(cDescriptor))
                cDescriptor = string.Empty;
            else
                cDescriptor = ":" + cDescriptor;

            // An address of four or more characters is cut to three, for example "12345" becomes
            // "123"; a three-character address is kept.
            if (cPollAdr.Length >= 4)
                cPollAdr = cPollAdr.Substring(0, 3);

            //Message Box title should not have the system tag
            strMessageBoxCaption = "DRAVEVIO DTM - [" + cPollAdr + "] " + cTAG + cDescriptor;
            //Update DTM Tag 
            string strCaption = "DRAVEVIO DTM - [" + cPollAdr + "] " + cTAG + cDescriptor + ((objPublics.strSystemGUILabel != string.Empty) ? " [" + objPublics.strSystemGUILabel + "] " : "");
            // Before the MDI thread creates the form, only strMessageBoxCaption is updated.
            if (frmMDIForm != null)
            {
                if (this.frmMDIForm.InvokeRequired)
                {
                    // The text is set on the form's thread; strCaption is captured by the
                    // delegate.
                    frmMDIForm.BeginInvoke((MethodInvoker)delegate
                    {
                        this.frmMDIForm.Text = strCaption;
                    });
                }
                else
                    this.frmMDIForm.Text = strCaption;
            }
        }

        /// <summary>
        /// Returns 1 and updates the cache when the read value differs from it; for example, cached
        /// 5 and read 7 stores 7 and returns 1, and the next call with 7 returns 0. It returns 0
        /// while loading, for unknown handles or on a read failure, and 2 on ArgumentNullException.
        /// </summary>
        internal int CheckMenu(int Handle)
        {
            if (!(this.blnLoadingFirstTime))
            {
                GeneralCodes code = GeneralCodes.S_OK;
                int MenuItemCount = 0;
                try
                {
                    if (htMenuHdls.ContainsKey(Handle))
                    {
                        code = this.objAppletItemManager.GetUIntValue(Handle, ref MenuItemCount);

                        if (code == GeneralCodes.S_OK)
                        {
                            if ((MenuItemCount != (int)this.htMenuStates[htMenuHdls[Handle].ToString()]))
                            {
                                this.htMenuStates[htMenuHdls[Handle].ToString()] = MenuItemCount;
                                return 1;
                            }
                            else
                                return 0;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch (System.ArgumentNullException nerr)
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_WARNING, nerr.Message + nerr.StackTrace);
                    return 2;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Refreshes the cached value of every registered menu without reporting changes. It
        /// returns 0, or 2 on InvalidOperationException, and does nothing while loading, after
        /// UnregisterView clears the manager, or once the tables are null.
        /// </summary>
        internal int CheckAllMenus()
        {
            if (this.objAppletItemManager == null)
            {
                return 0;
            }
            else if (!(this.blnLoadingFirstTime) && this.htMenuHdls != null)
            {
                GeneralCodes code = GeneralCodes.S_OK;
                int MenuItemCount = 0;
                try
                {
                    IDictionaryEnumerator iEntry = this.htMenuHdls.GetEnumerator();
                    while (iEntry.MoveNext())
                    {
                        int Handle = (int)iEntry.Key;

                        code = this.objAppletItemManager.GetUIntValue(Handle, ref MenuItemCount);
                    
                        if (code == GeneralCodes.S_OK)
                            this.htMenuStates[htMenuHdls[Handle].ToString()] = MenuItemCount;
                    }

                    return 0;
                }
                catch (System.InvalidOperationException err)
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_WARNING, err.Message + err.StackTrace);
                    return 2;
                }
            }
            else
            {
                return 0;
            }
        }



        internal void SetSaveToDatabaseActive(bool IsActive)
        {
            // Writes to the handle found during start-up; it stays -1 if that lookup never ran.
            this.objAppletItemManager.fncPutBooleanValue(this.intSaveToDatabaseActiveHdl, IsActive);
        }

        /// <summary>
        /// Decides from the engineering context and the user level. A failed read returns true. FDT
        /// 1.1 and 1.2 frames with context 0 return true unless the user is Operator. Otherwise at
        /// least one of the three allowed application flags must be set, and any further flag or an
        /// Operator user gives false.
        /// </summary>
        internal bool IsUploadMessageNeeded()
        {
            GeneralCodes code;
            int engContext = 0;

            code = this.objAppletItemManager.GetUIntValue(intEngineeringContextHdl, ref engContext);
            if (code == GeneralCodes.S_OK)
            {

                objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - Inside IsUploadMessageNeeded()");
                FdtApplicationIDs appId = (FdtApplicationIDs)engContext;
                //If the Frame doesn't support the FDT 1.0 context(before addition of App_FDT_ONLINE_EXEC in FDT 1.2),
                //the check for App ID "App_FDT_ONLINE_EXEC" will fail. 
                //To avoid that we return "true" for FDT 1.1 and FDT 1.2 frames unless the user level is Operator
                if (objPublics.objFrameVersion.FdtVersion == SupportedFDTVersion.FDT11 ||
                    objPublics.objFrameVersion.FdtVersion == SupportedFDTVersion.FDT12)
                {
                    // On other frame versions a zero context skips this and falls through to
                    // false, since no allowed flag is set.
                    if (engContext == 0x0000000000000000)
                    {
                        objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - IsUploadMessageNeeded() - Returning true for FDT 1.2 Frames");
                        if (enmUserlvl == SV4USER.OPERATOR)   // For FDT 1.1 and FDT 1.2, if Operator is logged in return false anyways
                            return false;
                        else
                            return true;
                    }
                }
                if(((appId & FdtApplicationIDs.App_FDT_ONLINE_EXECUTE) > 0) ||
                    ((appId & FdtApplicationIDs.App_FDT_ENGINEERING) > 0) ||
                    ((appId & FdtApplicationIDs.App_FDT_OFFLINE_EXECUTE) > 0)
                    )
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - IsUploadMessageNeeded() - Checked for allowed Apps ");
                    FdtApplicationIDs checkFlags = FdtApplicationIDs.App_FDT_ONLINE_EXECUTE | FdtApplicationIDs.App_FDT_ENGINEERING |
                        FdtApplicationIDs.App_FDT_OFFLINE_EXECUTE;
                    // Removes the three allowed flags; for example, ONLINE_EXECUTE plus
                    // ENGINEERING alone leaves 0 and returns true for a non-Operator, while any
                    // extra application flag leaves a nonzero value and returns false.
                    appId = (appId & ~checkFlags);
                    if (((appId > 0)) || (enmUserlvl == SV4USER.OPERATOR))
                    {
                        objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - IsUploadMessageNeeded() - Some other App is also open - Returning False ");
                        return false;
                    }
                    else
                    {
                        objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - IsUploadMessageNeeded() - Returning true ");
                        return true;
                    }
                }
                else
                {

                    objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UM - IsUploadMessageNeeded() - Not Allowed App is open - Returning False ");
                    return false;
                }
            }
            else
            {
                objDebugging.TraceMessage(TraceLvl.TRC_WARNING, "UM - IsUploadMessageNeeded() - Unable to get Eng Context value- Returning true");
                return true;
            }

        }

        /// <summary>
        /// Unregisters from the manager and the control handler first, then drops the manager so
        /// CheckAllMenus returns 0. Both form references are then disposed; at start-up they point
        /// to the same form. Invalid-operation and null-reference exceptions from that are
        /// swallowed.
        /// </summary>
        internal void UnregisterView()
        {
            this.objAppletItemManager.fncUnRegisterView(this);
            this.frmMDIForm.dtgCtrlItemHandler1.UnRegister();
            this.objAppletItemManager = null;
            try
            {
                this.frmMDIForm.Dispose();
                objPublics.objMDIForm.Dispose();
            }
            catch (System.InvalidOperationException)
            {
            }
            catch (System.NullReferenceException)
            {
            }
            
            this.frmMDIForm = null;
            objPublics.objMDIForm = null;
        }

        /// <summary>
        /// Only drops references and does not close the form or unregister; UnregisterView does
        /// that separately.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.objApplet = null;
            this.objDebugging = null;
            this.htMenuHdls = null;
            this.htMenuNames = null;
            this.htMenuStates = null;
        }
    }
}
