/*
 * Implements a header bar control: a top row with a device picture, the device, description and
 * tag values and a vendor logo, then a menu strip row and a tool strip row.
 * IRegUnregister.Register loads the toggle icons, registers the bar as a view, binds the value
 * labels to objects named by the device data manager and fills texts and icons from the resource
 * server. UnRegister drops those references again. Menu and button clicks are re-raised as public
 * events, and tooltips are resolved from resource IDs on each hover. The Enable, Visible and Show
 * properties switch buttons and rows, and the Resize handler keeps the height each layout needs.
 */
using DTGResourceInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{

    #region DTG HeaderBar
    /// <summary>
    /// This is a custom control, which extends the Windows.Forms.UserControl
    /// This Custom control implements the registration and view interface.
    /// This control shows manybasic background information about the device.
    /// This control is from the DTM500 common part.
    /// </summary>

    [ToolboxBitmap(typeof(global::resBitMap), "DRAVEVIO.DTM500.Library.DTGHeaderBar.bmp")]
    public sealed partial class DTGHeaderBar : UserControl, IRegUnregister, IView
    {
        #region private declarations
        /// <summary>
        /// Names of the toolbar images. LoadCommonButtons and LoadMenufromResource pass them to the
        /// resource server's GetIcon or GetImage, so renaming one here also needs a resource of the
        /// new name.
        /// </summary>
        private const string strImgBtnHelp = "Help";
        private const string strImgBtnPrint = @"PrintHS";
        private const string strImgBtnTDev = @"store values to device";
        private const string strImgBtnFDev = @"load values from device";
        private const string strImgBtnTreeHide = @"hide_tree";
        private const string strImgBtnHeaderHide = @"configuration";

        /// <summary>
        /// Image names for the adjust and observe function buttons and for the two data source
        /// buttons. The data source pair is loaded in LoadCommonButtons and the others in
        /// LoadMenufromResource.
        /// </summary>
        private const string strImgAdjustSet = @"Adjust_set_value";
        private const string strImgObserve = @"Display_measured_values";
        private const string strImgDB = @"values_from_database";
        private const string strImgdevice = @"values_from_device";

        /// <summary>
        /// Image names for the trend, diagnosis, simulation, calibration and reset buttons. Each is
        /// read with GetIcon and converted to a bitmap in LoadMenufromResource.
        /// </summary>
        private const string strImgTrend = @"Display_collect_and_archive_trend_data";
        private const string strImgDgnSosis = @"Load_configure_diagnosis_parameters";
        private const string strImgSimulation = @"Start_device_simulation_function";
        private const string strImgCalibration = @"Start_device_calibration_function";
        private const string strImgDevReset = @"Start_device_reset_function";

        /// <summary>
        /// Read with GetImage, not GetIcon, for the Easy-Setup button tsbOption, which the designer
        /// hides until VisibleButtonOptions shows it.
        /// </summary>
        private const string strImgEasySetup = @"Easy-Setup";

        private const string strImgClose = @"Close";

        /// <summary>
        /// Icon names for the New, Load-from-database and Save-to-database buttons. These buttons
        /// start hidden and are made visible through their Visible properties.
        /// </summary>
        private const string strImgLoadFromDatabase = @"Menu_LoadFromDatabase";
        private const string strImgNew = @"Menu_New";
        private const string strImgSaveToDatabase = @"Menu_SaveToDatabase";

        /// <summary>
        /// Heights in pixels used to size the control and its table rows. With Space 4, a single
        /// strip row is 25 + 4 = 29, the identification row is 55 + 4 = 59, and all three rows give
        /// 55 + 25 + 25 + 3 * 4 = 117, which matches the row styles of 59, 29 and 29 set in the
        /// designer.
        /// </summary>
        const int IdentificationHeight = 86;
        const int Space = 4;
        const int ToolbarHeight = 25;
        const int MenuBarHeight = 25;
        const int IdentHeight = 55;

        /// <summary>
        /// Resource parent passed to Register and cleared in UnRegister. While it is null the hover
        /// handlers set no tooltips, since GetTextFromResource reads from it without a check.
        /// </summary>
        private IResource objResourceParent;
        /// <summary>
        /// Applet item manager from Register. It is used to register and unregister the view, to
        /// reach the device data manager and to read the language value, and it is handed to the
        /// dialog helper for error messages and link launches.
        /// </summary>
        private IAppletItemManager objAppManager;
        /// <summary>
        /// View handle given to SetAppletItemManagRef.
        /// </summary>
        private int intMyViewhdl;
        /// <summary>
        /// Handle of the language item, looked up in SetAppletItemManagRef; GetLanguage reads its
        /// value through the applet item manager.
        /// </summary>
        private int intLanguageCodehdl;
        /// <summary>
        /// Last language code read by GetLanguage, which also pushes it into the resource server as
        /// its culture.
        /// </summary>
        private int intLanguageCode;
        /// <summary>
        /// Resource server for localized strings, icons and images. It is created in the
        /// constructor, so LoadCommonButtons can use it as soon as Register runs, before any
        /// resource parent is known.
        /// </summary>
        private IResourceServer gResourceServer;

        /// <summary>
        /// Dialog helper obtained from Dlg.GetInstance. It is null before Register and after
        /// UnRegister, so several methods create it on demand and attach the applet item manager
        /// before using it for error messages or to open a link.
        /// </summary>
        private IDlg objDlg;

        /// <summary>
        /// Link read from the device data under the key "URL" in InitializeLabels. Clicking the
        /// device picture or the DevDoc menu item opens it; until InitializeLabels runs it stays
        /// null.
        /// </summary>
        private string strURL;

        /// <summary>
        /// This is a default only. InitializeLabels replaces it with the "DRAVEVIO_Website"
        /// resource string, and the vendor logo click opens it.
        /// </summary>
        string URL = "www.vendor.example";
        /// <summary>
        /// Layout flags behind the Show properties. Each Show setter clears the other three, so at
        /// most one is true; dtgHeaderBar_Resize reads them to choose the control height, and when
        /// all are false the full three-row height is used.
        /// </summary>
        private bool blnShowOnlyToolBar = false;
        private bool blnShowOnlyMenuBar = false;
        private bool blnShowMenuTool = false;
        private bool blnShowMenuIdent = false;
    
        // - String (for all) added to handle ToolTips for all the Images/buttons
        String strPrintBtnToolTipTxt = "DTM_Tooltip_Print";
        String strHelpBtnToolTipTxt = "DTM_Tooltip_Help";
        String strToDeviceToolTipTxt = "DTM_Tooltip_ToDevice";
        String strFromDeviceToolTipTxt = "DTM_Tooltip_FromDevice";
        string strHidNav = "DTM_Tooltip_Show_Hide_Navigation";
        String strHidIdent = "DTM_Tooltip_Show_Hide_Identification";
        /// <summary>
        /// Resource IDs for the tooltips of the three value labels, resolved on each hover in the
        /// label MouseEnter handlers. The Val IDs below are instead handed to the labels as their
        /// ToolTipTextID in InitializeLabels.
        /// </summary>
        String strToolTipTextDevice = "DTM_Tooltip_Device";
        String strToolTipTextDesc = "DTM_Tooltip_Desc";
        String strToolTipTextTag = "DTM_Tooltip_Tag";
        String strToolTipTextDeviceVal = "DTM_Tooltip_DeviceVal";
        String strToolTipTextDescVal = "DTM_Tooltip_DescVal";
        String strToolTipTextTagVal = "DTM_Tooltip_TagValue";
        /// <summary>
        /// Resource IDs for the function button tooltips. Each public ToolTipText property swaps in
        /// another ID, and the new ID takes effect the next time the pointer enters the button.
        /// </summary>
        String strAdjustSetBtnToolTipTxt = "DTM_Tooltip_AdjustSet";
        String strObserveBtnToolTipTxt = "DTM_Tooltip_Observe";
        String strDBBtnToolTipTxt = "DTM_Tooltip_DataSource_Database";
        String strDvcBtnToolTipTxt = "DTM_Tooltip_DataSource_Device";
        String strTrendBtnToolTipTxt = "DTM_Tooltip_Trend";
        String strDgnBtnToolTipTxt = "DTM_Tooltip_Diagnosis";
        String strSimulationBtnToolTipTxt = "DTM_Tooltip_Simulation";
        String strCalibrationBtnToolTipTxt = "DTM_Tooltip_Calibration";
        String strEasySetupBtnToolTipTxt = "DTM_Tooltip_EasySetup";
        String strDevResetBtnToolTipTxt = "DTM_Tooltip_DevReset";
        String strNewBtnToolTipTxt = "DTM_Tooltip_New";
        String strLoadFromDatabaseBtnToolTipTxt = "DTM_Tooltip_LoadFromDatabase";
        String strSaveToDatabaseBtnToolTipTxt = "DTM_Tooltip_SaveToDatabase";



        /// <summary>
        /// Builds the controls through the designer part, sets the initial check marks and creates
        /// the resource server. No images, texts or data bindings are loaded here; those wait for
        /// Register, so until then the bar shows designer placeholders such as "&lt;Device&gt;".
        /// </summary>
        public DTGHeaderBar()
        {
            //// This call is required by the Windows Form Designer.
            InitializeComponent();

            // The identification toggle button and the identification and toolbar menu items start
            // checked, matching the default layout in which all rows are shown. CheckOnClick, set
            // in the designer, then flips them on each click.
            tsBtnHideIdent.CheckState = CheckState.Checked;
            dTMIdentficationToolStripMenuItem.CheckState = CheckState.Checked;
            dTMToolBarToolStripMenuItem.CheckState = CheckState.Checked;

            // Wired here rather than in the designer part. The handler opens strURL, which
            // InitializeLabels fills during Register.
            this.dTMDevDocToolStripMenuItem.Click += new EventHandler(dTMDevDocToolStripMenuItem_Click);

            // Created before any registration so that LoadCommonButtons, GetLanguage and
            // GetTextFromResource find a server; nothing in this class replaces or clears it
            // afterwards.
            gResourceServer = new ResourceServer();

            // Mono's TableLayoutPanel keeps the cells of hidden controls, so the menu or toolbar
            // moved into row 0 would be pushed below the visible height: a hidden identification
            // panel gives up its row.
            this.panelDRAVEVIOLogo.VisibleChanged += new EventHandler(IdentificationPanel_VisibleChanged);
            this.panelDevDetails.VisibleChanged += new EventHandler(IdentificationPanel_VisibleChanged);
            this.panelDevLogo.VisibleChanged += new EventHandler(IdentificationPanel_VisibleChanged);
        }

        private void IdentificationPanel_VisibleChanged(object sender, EventArgs e)
        {
            // A panel made visible goes back to row 0; a hidden one gets row -1, which leaves it
            // without a fixed row in the table. The sender is one of the three identification
            // panels hooked in the constructor.
            this.tableLayoutPanel1.SetRow((Control)sender, ((Control)sender).Visible ? 0 : -1);
        }

        /// <summary>
        /// Opens the device link from the Help menu's DevDoc item, creating the dialog helper on
        /// first use.
        /// </summary>
        void dTMDevDocToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The helper is fetched once and reused; the manager attached here, which may still be
            // null if Register has not run, stays until Register or UnRegister replaces the
            // helper.
            if (objDlg == null)
            {
                objDlg = Dlg.GetInstance;
                objDlg.AppletItemMngRef = objAppManager;
            }

            // strURL comes from the device data under the key "URL"; this call and picBoxDTM_Click
            // open the same link.
            objDlg.LaunchIE(this.strURL);
        }

        /// <summary>
        /// Gets or Sets the Tool-Strip for the control. 
        /// This SkeelToolStrip type is available as a backup, in case user wants the modify the existing Tool-Strip.
        /// Mehtods like setting the Tool_Strip images, latering the visibility, earlier on the control were done using resources. 
        /// These methods presuposed that the Images for the control need to be set through the resources. Through this mechanism 
        /// a single assembly can be used globally without having the images set for various languages first. Hence these methods
        /// and variables were removed from the control.
        /// </summary>
        /// 
        public System.Windows.Forms.ToolStrip HeaderBarToolStrip
        {
            get
            {
                return toolStrip;
            }
            // Replacing the strip only changes this field. The strip already placed in
            // panelToolBar stays on screen, and the button fields and their Click handlers still
            // refer to the original items.
            set
            {
                toolStrip = value;
            }
        }
        /// <summary>
        /// Gets or Sets the Help Button on the Tool-Strip which would be loaded on runtime. The Tool-Strip initally is empty. 
        /// This property gets or sets the Help button of the Tool-Strip which would be later updated on runtime in the control. 
        /// To letor it visible and the Tool-Strip become visible later while control's building block through the Resources will 
        /// happen after the control is initalized
        /// <br>This property will come into play after the Tool-Strip has been updated with the proper images depending on
        /// the Language Culture from within the control at runtime.
        /// </summary>
        public System.Windows.Forms.ToolStripButton HeaderBarToolStripHelpButton
        {
            get { return tsBtnHelp; }
            // Only the field is swapped. The original button stays in the tool strip with its
            // handlers, while LoadMenufromResource and the Help hover handler then work on the
            // assigned button.
            set { tsBtnHelp = value; }
        }

        /// <summary>
        /// Gets or Sets the Print Button on the Tool-Strip which would be loaded on runtime. The Tool-Strip initally is empty. 
        /// This property gets or sets the Print button of the Tool-Strip which would be later updated on runtime in the control.        
        /// <br> This property will come into play after the Tool-Strip has been updated with the proper images depending on
        /// the Language Culture from within the control at runtime.
        /// </summary>
        public System.Windows.Forms.ToolStripButton HeaderBarToolStripPrintButton
        {
            get { return tsBtnPrint; }
            set { tsBtnPrint = value; }
        }

        /// <summary>
        /// Gets or Sets the ToolStripSeparator4  Button on the Tool-Strip which would be loaded on runtime. The Tool-Strip initally is empty. 
        /// This property gets or sets the ToolStripSeparator4 of the Tool-Strip which would be later updated on runtime in the control.        
        /// <br> This property will come into play after the Tool-Strip has been updated with the proper images depending on
        /// the Language Culture from within the control at runtime.
        /// </summary>
        public System.Windows.Forms.ToolStripSeparator HeaderBarToolStripSeparator4
        {
            get { return toolStripSeparator4; }
            set { toolStripSeparator4 = value; }
        }

        /// <summary>
        /// Gets or Sets the Menu-Strip for the control. This MenuStrip type is available for user to modify the existing Menu-Strip.
        /// Mehtods like setting the Tool_Strip images, latering the visibility, earlier on the control were done using resources. 
        /// These methods presuposed that the Images for the control need to be set through the resources. Through this mechanism 
        /// a single assembly can be used globally without having the images set for various languages first. Hence these methods
        /// and variables were removed from the control.
        /// </summary>
        /// 
        public System.Windows.Forms.MenuStrip HeaderBarMenuStrip
        {
            get
            {
                return menuStrip;
            }
            // As with the tool strip, assigning a new menu strip does not add it to panelMenuBar,
            // and the menu item fields keep pointing at the items the designer created.
            set
            {
                menuStrip = value;
            }
        }
        /// <summary>
        /// Gets or Sets the NewToolStripMenuItem used under DevData in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem NewToolStripMenuItem
        {
            get
            {
                return dTMNewToolStripMenuItem;
            }
            // Assigning a different item changes only what this field refers to. The menu strip
            // keeps showing the designer's item, while VisibleButtonNew and LoadMenufromResource
            // then act on the new one.
            set
            {
                dTMNewToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the LoadFromDatabaseToolStripMenuItem used under DevData in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem LoadFromDatabaseToolStripMenuItem
        {
            get
            {
                return dTMLoadFromDatabaseToolStripMenuItem;
            }
            set
            {
                dTMLoadFromDatabaseToolStripMenuItem = value;
            }
        }

        /// <summary>
        /// Gets or Sets the SaveToDatabaseToolStripMenuItem used under DevData in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem SaveToDatabaseToolStripMenuItem
        {
            get
            {
                return dTMSaveToDatabaseToolStripMenuItem;
            }
            set
            {
                dTMSaveToDatabaseToolStripMenuItem = value;
            }
        }

        /// <summary>
        /// Gets or Sets the DevDataToolStripMenuItem used in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem DevDataToolStripMenuItem
        {
            get
            {
                return dTMDevDataToolStripMenuItem;
            }
            set
            {
                dTMDevDataToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the ImpFileToolStripMenuItem used under DevData in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem ImpFileToolStripMenuItem
        {
            get
            {
                return dTMImpFileToolStripMenuItem;
            }
            set
            {
                dTMImpFileToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the ExpFileToolStripMenuItem used under DevData in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem ExpFileToolStripMenuItem
        {
            get
            {
                return dTMExpFileToolStripMenuItem;
            }
            set
            {
                dTMExpFileToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the PrintToolStripMenuItem used under DevData in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem PrintToolStripMenuItem
        {
            get
            {
                return dTMPrintToolStripMenuItem;
            }
            set
            {
                dTMPrintToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the CloseToolStripMenuItem used under DevData in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem CloseToolStripMenuItem
        {
            get
            {
                return dTMCloseToolStripMenuItem;
            }
            set
            {
                dTMCloseToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the dTMEditToolStripMenuItem used in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem EditToolStripMenuItem
        {
            get
            {
                return dTMEditToolStripMenuItem;
            }
            set
            {
                dTMEditToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the dTMCutToolStripMenuItem used under Edit in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem CutToolStripMenuItem
        {
            // EnableEditMenus reads and writes the Enabled state of this item only; Copy and Paste
            // are not affected by it.
            get
            {
                return dTMCutToolStripMenuItem;
            }
            set
            {
                dTMCutToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the dTMCopyToolStripMenuItem used under Edit in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem CopyToolStripMenuItem
        {
            get
            {
                return dTMCopyToolStripMenuItem;
            }
            set
            {
                dTMCopyToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the dTMPasteToolStripMenuItem used under Edit in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem PasteToolStripMenuItem
        {
            get
            {
                return dTMPasteToolStripMenuItem;
            }
            set
            {
                dTMPasteToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the dTMViewToolStripMenuItem used in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem ViewToolStripMenuItem
        {
            get
            {
                return dTMViewToolStripMenuItem;
            }
            set
            {
                dTMViewToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the IdentficationToolStripMenuItem used under View in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem IdentficationToolStripMenuItem
        {
            // The constructor sets this item checked and CheckOnClick toggles it on each click;
            // the check state is left for the host to read through this property.
            get
            {
                return dTMIdentficationToolStripMenuItem;
            }
            set
            {
                dTMIdentficationToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the NavigationToolStripMenuItem used under View in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem NavigationToolStripMenuItem
        {
            get
            {
                return dTMNavigationToolStripMenuItem;
            }
            set
            {
                dTMNavigationToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the ToolBarToolStripMenuItem used under View in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem ToolBarToolStripMenuItem
        {
            get
            {
                return dTMToolBarToolStripMenuItem;
            }
            set
            {
                dTMToolBarToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the ViewSettingToolStripMenuItem used under View in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem ViewSettingToolStripMenuItem
        {
            get
            {
                return dTMViewSettingToolStripMenuItem;
            }
            set
            {
                dTMViewSettingToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the UsDftStngToolStripMenuItem used under View in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem UsDftStngToolStripMenuItem
        {
            get
            {
                return dTMUsDftStngToolStripMenuItem;
            }
            set
            {
                dTMUsDftStngToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the UsToolStripMenuItem used under View in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem UsToolStripMenuItem
        {
            get
            {
                return dTMUsToolStripMenuItem;
            }
            set
            {
                dTMUsToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the UsCrtnStngAllToolStripMenuItem used under View in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem UsCrtnStngAllToolStripMenuItem
        {
            get
            {
                return dTMUsCrtnStngAllToolStripMenuItem;
            }
            set
            {
                dTMUsCrtnStngAllToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the HelpToolStripMenuItem used in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem HelpToolStripMenuItem
        {
            get
            {
                return dTMHelpToolStripMenuItem;
            }
            set
            {
                dTMHelpToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the DevDocToolStripMenuItem used under Help in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem DevDocToolStripMenuItem
        {
            get
            {
                return dTMDevDocToolStripMenuItem;
            }
            set
            {
                dTMDevDocToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the HelpDTMToolStripMenuItem used under Help in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem HelpDTMToolStripMenuItem
        {
            get
            {
                return dTMHelpDTMToolStripMenuItem;
            }
            set
            {
                dTMHelpDTMToolStripMenuItem = value;
            }
        }
        /// <summary>
        /// Gets or Sets the AboutToolStripMenuItem used under Help in the MenuStrip 
        /// </summary>
        public ToolStripMenuItem AboutToolStripMenuItem
        {
            get
            {
                return dTMAboutToolStripMenuItem;
            }
            set
            {
                dTMAboutToolStripMenuItem = value;
            }
        }

        /// <summary>
        /// Reads the language code from the applet item manager and makes it the resource server's
        /// culture, so later GetString, GetIcon and GetImage calls answer in that language. It
        /// needs objAppManager and intLanguageCodehdl, which Register and SetAppletItemManagRef
        /// set.
        /// </summary>
        void GetLanguage()
        {
            int val = 0;
            objAppManager.GetUIntValue(this.intLanguageCodehdl, ref val);
            intLanguageCode = val;
            if (gResourceServer != null)
                gResourceServer.SetCulture(intLanguageCode);
        }
        /// <summary>
        /// Sets the icons that Register loads before its Tag check: the from-device and to-device
        /// buttons, the two view toggle buttons, and the database and device data source buttons.
        /// Each icon is converted with ToBitmap because ToolStripButton.Image takes an Image, not
        /// an Icon.
        /// </summary>
        private void LoadCommonButtons()
        {
            tsBtnFromDev.Image = gResourceServer.GetIcon(strImgBtnFDev).ToBitmap();
            tsBtnToDevice.Image = gResourceServer.GetIcon(strImgBtnTDev).ToBitmap();
            tsBtnHideIdent.Image = gResourceServer.GetIcon(strImgBtnHeaderHide).ToBitmap();
            tsBtnHideNav.Image = gResourceServer.GetIcon(strImgBtnTreeHide).ToBitmap();
            
            // The database and device buttons pick the data source; their checked state is exposed
            // through CheckDataBase and CheckDevice.
            tsbDB.Image = gResourceServer.GetIcon(strImgDB).ToBitmap();
            tsbDev.Image = gResourceServer.GetIcon(strImgdevice).ToBitmap();
        }

        /// <summary>
        /// Fills the identification captions, the menu item texts and the remaining toolbar images
        /// from the resource server. Register calls it after InitializeLabels, and
        /// RefreshResourceString calls it after GetLanguage, so texts follow the current culture.
        /// Any exception is reported through the dialog helper and then thrown again.
        /// </summary>
        private void LoadMenufromResource()
        {
            try
            {
                // Returning here leaves the designer texts such as "DTM_DevData" in place.
                if (gResourceServer == null)
                    return;

                // Captions beside the three value labels; the values themselves come from the
                // bound labels registered in InitializeLabels.
                this.lblDesc.Text = gResourceServer.GetString("DTM_Desc");
                this.lblDev.Text = gResourceServer.GetString("DTM_Device");
                this.lblTag.Text = gResourceServer.GetString("DTM_Tag");

                this.dTMDevDataToolStripMenuItem.Text = gResourceServer.GetString("DTM_DevData");
                this.dTMNewToolStripMenuItem.Text = gResourceServer.GetString("DTM_New");
                this.dTMImpFileToolStripMenuItem.Text = gResourceServer.GetString("DTM_ImpFile");
                this.dTMExpFileToolStripMenuItem.Text = gResourceServer.GetString("DTM_ExpFile");
                // The two database items use the same resource keys as the Tag values of their
                // toolbar buttons, "DTM_LoadFDB" and "DTM_SaveToDB".
                this.dTMLoadFromDatabaseToolStripMenuItem.Text = gResourceServer.GetString("DTM_LoadFDB");
                this.dTMSaveToDatabaseToolStripMenuItem.Text = gResourceServer.GetString("DTM_SaveToDB");
                this.dTMPrintToolStripMenuItem.Text = gResourceServer.GetString("DTM_Print");
                this.dTMCloseToolStripMenuItem.Text = gResourceServer.GetString("DTM_Close");

                this.dTMEditToolStripMenuItem.Text = gResourceServer.GetString("DTM_Edit");
                this.dTMCutToolStripMenuItem.Text = gResourceServer.GetString("DTM_Cut");
                this.dTMCopyToolStripMenuItem.Text = gResourceServer.GetString("DTM_Copy");
                this.dTMPasteToolStripMenuItem.Text = gResourceServer.GetString("DTM_Paste");

                this.dTMViewToolStripMenuItem.Text = gResourceServer.GetString("DTM_View");
                // The identification item takes its text from "DTM_IDENTIFICATION_AREA", not from
                // a key shaped like its designer text.
                this.dTMIdentficationToolStripMenuItem.Text = gResourceServer.GetString("DTM_IDENTIFICATION_AREA");
                this.dTMNavigationToolStripMenuItem.Text = gResourceServer.GetString("DTM_Navigation");

                this.dTMToolBarToolStripMenuItem.Text = gResourceServer.GetString("DTM_ToolBar");
                this.dTMViewSettingToolStripMenuItem.Text = gResourceServer.GetString("DTM_ViewSetting");
                this.dTMUsDftStngToolStripMenuItem.Text = gResourceServer.GetString("DTM_UsDftStng");
                this.dTMUsToolStripMenuItem.Text = gResourceServer.GetString("DTM_UsCrntStng");
                this.dTMUsCrtnStngAllToolStripMenuItem.Text = gResourceServer.GetString("DTM_UsCrntStngAll");

                this.dTMHelpToolStripMenuItem.Text = gResourceServer.GetString("DTM_Help");
                this.dTMHelpDTMToolStripMenuItem.Text = gResourceServer.GetString("DTM_HelpDTM");
                this.dTMAboutToolStripMenuItem.Text = gResourceServer.GetString("DTM_About");
                this.dTMDevDocToolStripMenuItem.Text = gResourceServer.GetString("DTM_DevDoc");

                #region toolBarImgsOnline

                // Print and Help use GetImage directly, while the other buttons take an icon and
                // convert it with ToBitmap.
                tsBtnPrint.Image = gResourceServer.GetImage(strImgBtnPrint);
                tsBtnHelp.Image = gResourceServer.GetImage(strImgBtnHelp);

                #region location images
                // Icons for the function buttons between separator2 and toolStripSeparatorSecond;
                // their Click handlers raise events with the button's Tag string as sender.
                tsbAdjustSetValue.Image = gResourceServer.GetIcon(strImgAdjustSet).ToBitmap();
                tsbClaibration.Image = gResourceServer.GetIcon(strImgCalibration).ToBitmap();
                tsbDevRSet.Image = gResourceServer.GetIcon(strImgDevReset).ToBitmap();
                tsbDiagnose.Image = gResourceServer.GetIcon(strImgDgnSosis).ToBitmap();
                tsbObserve.Image = gResourceServer.GetIcon(strImgObserve).ToBitmap();
                tsbSimulation.Image = gResourceServer.GetIcon(strImgSimulation).ToBitmap();
                tsbTrend.Image = gResourceServer.GetIcon(strImgTrend).ToBitmap();
                #endregion

                #endregion
                // Easy-Setup image for tsbOption, which stays hidden until VisibleButtonOptions is
                // set.
                tsbOption.Image = gResourceServer.GetImage(strImgEasySetup);


                // The New, Load and Save buttons get their icons here even though the designer
                // hides them, so showing them later needs no further load.
                tsBtnNew.Image = gResourceServer.GetIcon(strImgNew).ToBitmap();
                tsBtnLoadFromDatabase.Image = gResourceServer.GetIcon(strImgLoadFromDatabase).ToBitmap();
                tsBtnSaveToDatabase.Image = gResourceServer.GetIcon(strImgSaveToDatabase).ToBitmap();
            }
            catch (Exception ex)
            {
                // objDlg is null before Register and after UnRegister, so the helper is created
                // here before the error is reported.
                if (objDlg == null)
                {
                    objDlg = Dlg.GetInstance;
                    objDlg.AppletItemMngRef = objAppManager;
                }
                objDlg.DTGErrorMsg(this.Name, SeverityLevel.Error, ex.Message + "  " + ex.StackTrace);
                // When the failure wraps another exception, that inner exception is thrown instead
                // of the one caught; otherwise the caught exception is rethrown, so the caller
                // sees the failure either way.
                if (ex.InnerException != null)
                    throw ex.InnerException;
                throw;
            }
        }
        /// <summary>
        /// Loads an image by name from the resource parent into the given picture box and sets Zoom
        /// sizing. Nothing happens while no resource parent is set; failures are reported and
        /// rethrown as in LoadMenufromResource.
        /// </summary>
        private void SetImage(ref System.Windows.Forms.PictureBox PBox, string image)
        {
            try
            {
                if (objResourceParent != null)
                {
                    Image objImage = null;
                    objImage = objResourceParent.GetImageFromResource(image);
                    PBox.Image = objImage;
                    PBox.SizeMode = PictureBoxSizeMode.Zoom;
                }
            }
            catch (Exception ex)
            {
                if (objDlg == null)
                {
                    objDlg = Dlg.GetInstance;
                    objDlg.AppletItemMngRef = objAppManager;
                }
                objDlg.DTGErrorMsg(this.Name, SeverityLevel.Error, ex.StackTrace);
                if (ex.InnerException != null)
                    throw ex.InnerException;
                throw;
            }
        }
        /// <summary>
        /// The Details are taken from the IDD and are displayed here
        /// </summary>
        GeneralCodes InitializeLabels()
        {
            // Binds the three value labels to data objects and loads the device link, device
            // picture, vendor logo and vendor link; Register calls it after the view is
            // registered. For each of the "Device" and "MeasPnt" groups the device data manager
            // returns a list of fields, and only the entries named "Dev_Type", "Comm_Tag" and
            // "Desc" are used. A label whose entry is missing or has no object name keeps its
            // designer placeholder.
            List<IdentifySVDObjectField> lstObjCategory = null;
            string strObjName=string.Empty;
            string strSVDName=string.Empty;
            // Read from objAppManager before the try block, so with a null manager the
            // NullReferenceException goes to the caller without being reported through the dialog
            // helper.
            IDDManager objDDManager = objAppManager.DDManagInst;
            GeneralCodes retVal = GeneralCodes.E_FAIL;
            try
            {
                // The out list holds the fields of the "Device" group; if the call leaves it null,
                // Count throws and the catch below reports and rethrows.
                objDDManager.GetIdentify("Device", out strObjName, out lstObjCategory);
                // The count is taken once before the loop, and each entry is matched by its
                // strName.
                int iCount = lstObjCategory.Count;
                for (int i = 0; i < iCount; i++)
                {
                    string strName = lstObjCategory[i].strName;

                    // Only the "Dev_Type" entry matters in this group; String.Equals here is exact
                    // and case-sensitive.
                    if (strName.Equals("Dev_Type") == true)
                    {
                        strSVDName = lstObjCategory[i].strSVDObjectName;
                        // Entries without an object name are skipped, and the label keeps its
                        // placeholder text.
                        if (string.IsNullOrEmpty(strSVDName) == false)
                        {
                            // The object name is assigned before the label is registered, and the
                            // label is registered through its IRegUnregister interface with the
                            // same manager and resource parent as this bar.
                            lblDevVal.ObjectNameLabel = strSVDName;
                            ((IRegUnregister)lblDevVal).Register(objAppManager, objResourceParent);
                            // The label's own tooltip ID is set after registration and uses the
                            // value-label ID, not the one the MouseEnter handler of this bar
                            // resolves.
                            lblDevVal.ToolTipTextID = strToolTipTextDeviceVal;
                        }
                    }
                }
                // The "MeasPnt" group supplies both the communication tag and the description, so
                // one loop serves lblTagVal and lblDesVal.
                objDDManager.GetIdentify("MeasPnt", out strObjName, out lstObjCategory);
                iCount = lstObjCategory.Count;
                for (int i = 0; i < iCount; i++)
                {
                    string strName = lstObjCategory[i].strName;

                    if (strName.Equals("Comm_Tag") == true)
                    {
                        strSVDName = lstObjCategory[i].strSVDObjectName;
                        strSVDName = lstObjCategory[i].strSVDObjectName;
                        if (string.IsNullOrEmpty(strSVDName) == false)
                        {
                            lblTagVal.ObjectNameLabel = strSVDName;
                            ((IRegUnregister)lblTagVal).Register(objAppManager, objResourceParent);
                            lblTagVal.ToolTipTextID = strToolTipTextTagVal;
                        }
                    }
                    else if (strName.Equals("Desc") == true)
                    {
                        // Same binding steps as for the tag: object name, registration, then
                        // tooltip ID.
                        strSVDName = lstObjCategory[i].strSVDObjectName;
                        strSVDName = lstObjCategory[i].strSVDObjectName;
                        if (string.IsNullOrEmpty(strSVDName) == false)
                        {
                            lblDesVal.ObjectNameLabel = strSVDName;
                            ((IRegUnregister)lblDesVal).Register(objAppManager, objResourceParent);
                            lblDesVal.ToolTipTextID = strToolTipTextDescVal;
                        }
                    }
                }

                // The "URL" string is stored as it comes in strURL; strSVDName is reused here as a
                // plain output variable.
                objDDManager.GetGeneralString("URL", out strSVDName);
                // A null or empty link is stored as well; the click handlers pass it to LaunchIE
                // unchanged.
                this.strURL = strSVDName;

                // Ensures the helper exists, since its installation root is needed to build the
                // image paths below.
                if (objDlg == null)
                {
                    objDlg = Dlg.GetInstance;
                    objDlg.AppletItemMngRef = objAppManager;
                }
                String strImageName = String.Empty;
                String strImagePath = String.Empty;
                // The device picture file name comes from the device data; the vendor logo below
                // has a fixed file name.
                objDDManager.GetGeneralFilename("PictureFile", out strImageName);
                // The installation root is used as a prefix with no separator added, and the
                // "Resources\" part uses a backslash that the DeviceImageId setter converts to the
                // platform separator.
                strImagePath = (objDlg.GetInstallationRoot + "Resources\\" + strImageName);
                // Assigning the path loads the file at once through the property setter; a missing
                // or unreadable file throws into the catch below, after the labels are already
                // registered.
                this.DeviceImageId = strImagePath;
                strImagePath = (objDlg.GetInstallationRoot + "Resources\\DRAVEVIO_Std.gif");
                // The vendor logo loads the same way from a fixed file in the same folder.
                this.VendorImageId = strImagePath;

                this.URL = gResourceServer.GetString("DRAVEVIO_Website");
            }
            catch (Exception ex)
            {
                // Errors are logged with message and stack trace, then rethrown as in
                // LoadMenufromResource. Register catches only NullReferenceException, so other
                // failures reach the host.
                if (objDlg == null)
                {
                    objDlg = Dlg.GetInstance;
                    objDlg.AppletItemMngRef = objAppManager;
                }
                objDlg.DTGErrorMsg(this.Name, SeverityLevel.Error, ex.Message + ex.StackTrace);
                if (ex.InnerException != null)
                    throw ex.InnerException;
                throw;
            }
            return retVal;
        }

        ///<summary>
        ///Path To the Resource file of Vendor Logo.
        ///</summary>
        string VendorImageId
        {
            // Write-only: each assignment loads the file into the vendor picture box immediately.
            // Backslashes are turned into the platform's directory separator, so a Windows-style
            // path also resolves where the separator is '/'. A null or empty path leaves the
            // current image.
            set
            {
                if (string.IsNullOrEmpty(value) == false)
                    picBoxDRAVEVIO.Image = Image.FromFile(value.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            }
        }
        ///<summary>
        ///Path To the Resource file of Device Image.
        ///</summary>
        string DeviceImageId
        {
            // Same loading rule as VendorImageId, for the device picture box.
            set
            {
                if (string.IsNullOrEmpty(value) == false)
                    picBoxDTM.Image = Image.FromFile(value.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            }
        }
        /// <summary>
        /// Target of the EnableToolStripButton delegate; the Enable properties call it directly on
        /// the UI thread or through BeginInvoke from another thread.
        /// </summary>
        private void EnableButtonFronmToolStrip(System.Windows.Forms.ToolStripButton sender, bool bValue)
        {
            sender.Enabled = bValue;
        }
        private void EnableMenuFronmToolStrip(System.Windows.Forms.ToolStripMenuItem sender, bool bValue)
        {
            sender.Enabled = bValue;
        }
        /// <summary>
        /// Delegate types matching the two helpers above, needed to pass them to BeginInvoke with
        /// the item and the new state as arguments.
        /// </summary>
        internal delegate void EnableToolStripButton(System.Windows.Forms.ToolStripButton sender, bool bValue);
        internal delegate void EnableToolStripMenu(System.Windows.Forms.ToolStripMenuItem sender, bool bValue);

        /// <summary>
        /// Resolves a resource ID to display text. The resource parent is asked first, and the
        /// resource server is used when the parent returns nothing or hands back the ID unchanged:
        /// if the parent returns "DTM_Tooltip_Help" for that same ID, the server's string for it is
        /// used. objResourceParent must be set; the callers check it first.
        /// </summary>
        private string GetTextFromResource(String Resource_ID)
        {
            string strValue = String.Empty;
            // An empty or null ID gives an empty string without any lookup.
            if (string.IsNullOrEmpty(Resource_ID))
                return strValue;

            // The parent answers first, so a text provided there wins over the resource server's
            // string for the same ID.
            strValue = objResourceParent.GetTextFromResource(Resource_ID);
            if (String.IsNullOrEmpty(strValue) || strValue.Equals(Resource_ID))
                strValue = gResourceServer.GetString(Resource_ID);

            return strValue;
        }
        #endregion

        #region IRegisterUnregister Members

        /// <summary>
        /// Nothing to commit: the bar holds no editable parameters, so commit and discard both
        /// report success.
        /// </summary>
        bool IRegUnregister.CommitParameterChange()
        {
            return true;
        }

        /// <summary>
        /// The bar changes no data itself, so it always reports valid, unmodified data.
        /// </summary>
        DataState IRegUnregister.ControlDataChanged()
        {
            return DataState.VALID_DATA_NOT_MODIFIED;
        }

        bool IRegUnregister.DiscardParameterChange()
        {
            return true;
        }

        /// <summary>
        /// Re-reads the language before reloading texts, so strings and images come back in the
        /// culture now set on the manager. Tooltips need no reload here because they are resolved
        /// on each hover.
        /// </summary>
        bool IRegUnregister.RefreshResourceString()
        {
            this.GetLanguage();
            this.LoadMenufromResource();
            return true;
        }

        /// <summary>
        /// Connects the bar to its host. Common icons are loaded and the resource parent stored
        /// first; a bar whose Tag is the string "2" stops there and returns S_OK without
        /// registering as a view. Otherwise the bar registers with the applet item manager, binds
        /// its labels and loads texts. A NullReferenceException from these three calls is reported
        /// and turns into E_FAIL; other exceptions pass to the caller.
        /// </summary>
        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
            
            objDlg = Dlg.GetInstance;
            // Runs before the Tag check, so even a bar that skips registration shows these icons.
            LoadCommonButtons();
            // The resource parent is stored even for a bar that skips registration, so its
            // tooltips still resolve.
            objResourceParent = Parent;
            // Tag is compared as an object with the string "2"; a Tag holding the integer 2 does
            // not match.
            if (this.Tag != null && this.Tag.Equals("2"))
                return GeneralCodes.S_OK;

            objDlg.AppletItemMngRef = clsAppletItemManager;

            GeneralCodes retval;
            if (objDlg != null)
            {
                try
                {
                    // objAppManager is set only on this path; a bar with Tag "2" keeps whatever
                    // manager it had before.
                    objAppManager = clsAppletItemManager;

                    // The result of registering the view is what Register returns when the next
                    // two steps succeed; the value InitializeLabels returns is not used here.
                    retval = objAppManager.fncRegisterView(this);
                    // Must follow the assignment of objAppManager, since InitializeLabels reads
                    // the device data manager from it.
                    this.InitializeLabels();
                    // Loaded last, after the labels, so a failure while binding stops before any
                    // menu text is localized.
                    this.LoadMenufromResource();

                    
                    
                }
                catch (NullReferenceException ex)
                {
                    
                    // The dialog helper already has the manager attached above, so the error can
                    // be reported here.
                    objDlg.DTGErrorMsg(this.Name, SeverityLevel.Error, ex.Message + " " + ex.StackTrace);
                    // Register returns E_FAIL, and labels or texts after the failing step stay
                    // unloaded.
                    retval = GeneralCodes.E_FAIL;
                }
            }
            else
                return GeneralCodes.E_FAIL;

            return retval;
        }

        /// <summary>
        /// Disconnects the bar. A bar with Tag "2" was never registered as a view, so only its
        /// resource parent and helper are dropped; otherwise the view is unregistered first and the
        /// manager reference cleared too. Afterwards the hover handlers set no tooltips, because
        /// objResourceParent is null.
        /// </summary>
        GeneralCodes IRegUnregister.UnRegister()
        {
            try
            {
                if (this.Tag != null && this.Tag.Equals("2"))
                {
                    objResourceParent = null;
                    objDlg = null;
                    return GeneralCodes.S_OK;
                }

                // Guarded so that a second UnRegister, or one without a prior Register, only
                // clears the fields.
                if (objAppManager != null)
                    objAppManager.fncUnRegisterView(this);

                // All three references are dropped so the bar keeps no link to the host; a later
                // Register sets them again.
                objResourceParent = null;
                objDlg = null;
                objAppManager = null;
            }
            catch (NullReferenceException ex)
            {
                // A NullReferenceException is written to the trace listeners and reported as
                // E_FAIL instead of being thrown.
                Trace.WriteLine(ex.Message+"  "+ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
            return GeneralCodes.S_OK;
        }

        #endregion

        /// <summary>
        /// The three Edit handlers only raise the matching public events; the bar does no clipboard
        /// work itself.
        /// </summary>
        private void dTMCutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnCutMenuClick(e);
        }

        private void dTMCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnCopyMenuClick(e);
        }

        private void dTMPasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnPasteMenuClick(e);
        }

        /// <summary>
        /// The label tooltip is set on each hover from the ID in strToolTipTextDevice, so a new ID
        /// given through ToolTipTextDevice shows next time. Without a resource parent the tooltip
        /// is left as it was.
        /// </summary>
        private void lblDevVal_MouseEnter(object sender, EventArgs e)
        {
            if (objResourceParent != null)
                toolTip1.SetToolTip(lblDevVal, this.GetTextFromResource(this.strToolTipTextDevice));
        }

        private void lblDesVal_MouseEnter(object sender, EventArgs e)
        {
            if (objResourceParent != null)
                toolTip1.SetToolTip(lblDesVal, this.GetTextFromResource(this.strToolTipTextDesc));
        }

        private void lblTagVal_MouseEnter(object sender, EventArgs e)
        {
            if (objResourceParent != null)
                toolTip1.SetToolTip(lblTagVal, this.GetTextFromResource(this.strToolTipTextTag));
        }

        /// <summary>
        /// Forces the control height to the sum of the rows the current layout shows, whenever the
        /// control is resized. With Space 4: tool or menu strip alone gives 25 + 4 = 29, menu plus
        /// identification 55 + 25 + 8 = 88, menu plus tool strip 25 + 25 + 8 = 58, and all three
        /// rows 55 + 25 + 25 + 12 = 117. Setting Height here raises Resize again, but that pass
        /// computes the same value, so the height settles.
        /// </summary>
        private void dtgHeaderBar_Resize(object sender, EventArgs e)
        {
            try
            {
                if (this.blnShowOnlyToolBar || this.blnShowOnlyMenuBar)
                    this.Height = ToolbarHeight + Space;
                else if (this.blnShowMenuIdent)
                    this.Height = IdentHeight + MenuBarHeight + Space + Space;
                else if (this.blnShowMenuTool)
                    this.Height = ToolbarHeight + MenuBarHeight + Space + Space;
                else
                    this.Height = IdentHeight + ToolbarHeight + MenuBarHeight + Space + Space + Space;
            
            }
            catch (NullReferenceException ex)
            {
                if (objDlg == null)
                {
                    objDlg = Dlg.GetInstance;
                    objDlg.AppletItemMngRef = objAppManager;
                }
                objDlg.DTGErrorMsg(this.Name, SeverityLevel.Error, ex.Message);
            }
        }

        /// <summary>
        /// The vendor logo sets the hand cursor on the whole bar while the pointer is over it;
        /// MouseLeave restores the default cursor.
        /// </summary>
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Opens the vendor link held in URL, creating the dialog helper on first use.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (objDlg == null)
            {
                objDlg = Dlg.GetInstance;
                objDlg.AppletItemMngRef = objAppManager;
            }

            // URL starts as the built-in default and is replaced during InitializeLabels.
            objDlg.LaunchIE(this.URL);
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The device picture opens strURL, the device link from the device data, not the vendor
        /// link.
        /// </summary>
        private void picBoxDTM_Click(object sender, EventArgs e)
        {
            if (objDlg == null)
            {
                objDlg = Dlg.GetInstance;
                objDlg.AppletItemMngRef = objAppManager;
            }
            objDlg.LaunchIE(this.strURL);
        }

        private void picBoxDTM_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void picBoxDTM_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void tsBtnHideNav_MouseEnter(object sender, EventArgs e)
        {
            // AutoToolTip is turned off so the button shows ToolTipText instead of a tooltip taken
            // from its Text; every button hover handler below follows the same pattern.
            tsBtnHideNav.AutoToolTip = false;
            
            // The text is fetched anew on each hover, so changed IDs or a new culture show up the
            // next time the pointer enters. The empty check keeps a blank ID from replacing the
            // tooltip with an empty string.
            if (!string.IsNullOrEmpty(strHidNav) && objResourceParent != null)
                 tsBtnHideNav.ToolTipText = this.GetTextFromResource(this.strHidNav);
            
        }

        
        private void tsBtnHideIdent_MouseEnter(object sender, EventArgs e)
        {
            tsBtnHideIdent.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strHidIdent) && objResourceParent != null)
                 tsBtnHideIdent.ToolTipText = this.GetTextFromResource(this.strHidIdent);
        }

        private void tsBtnFromDev_MouseEnter(object sender, EventArgs e)
        {
            tsBtnFromDev.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strFromDeviceToolTipTxt) && objResourceParent != null)
                 tsBtnFromDev.ToolTipText = this.GetTextFromResource(this.strFromDeviceToolTipTxt);
        }

        private void tsBtnToDevice_MouseEnter(object sender, EventArgs e)
        {
            tsBtnToDevice.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strToDeviceToolTipTxt) && objResourceParent != null)
                 tsBtnToDevice.ToolTipText = this.GetTextFromResource(this.strToDeviceToolTipTxt);
        }

        private void tsBtnHelp_MouseEnter(object sender, EventArgs e)
        {
            tsBtnHelp.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strHelpBtnToolTipTxt) && objResourceParent != null)
                 tsBtnHelp.ToolTipText = this.GetTextFromResource(this.strHelpBtnToolTipTxt);
        }

        private void tsBtnPrint_MouseEnter(object sender, EventArgs e)
        {
            tsBtnPrint.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strPrintBtnToolTipTxt) && objResourceParent != null)
                 tsBtnPrint.ToolTipText = this.GetTextFromResource(this.strPrintBtnToolTipTxt);
        }

        /// <summary>
        /// The data source buttons raise their events with the bar as sender; they have no
        /// CheckOnClick, so their checked state is set by the host through CheckDataBase and
        /// CheckDevice.
        /// </summary>
        private void tsbDB_Click(object sender, EventArgs e)
        {
            OnDataBaseButtonClick(e);
        }

        private void tsbDev_Click(object sender, EventArgs e)
        {
            OnDeviceButtonClick(e);
        }

        /// <summary>
        /// The function button handlers pass the click to the On methods, which send the button's
        /// Tag string instead of the bar as sender.
        /// </summary>
        private void tsbObserve_Click(object sender, EventArgs e)
        {
            OnObserveButtonClick(e);
        }

        private void tsbTrend_Click(object sender, EventArgs e)
        {
            OnTrendButtonClick(e);
        }

        private void tsbAdjustSetValue_Click(object sender, EventArgs e)
        {
            OnAdjustSetValueButtonClick(e);
        }

        private void tsbDiagnose_Click(object sender, EventArgs e)
        {
            OnDiagnosisButtonClick(e);
        }

        private void tsbSimulation_Click(object sender, EventArgs e)
        {
            OnSimulationButtonClick(e);
        }

        private void tsbClaibration_Click(object sender, EventArgs e)
        {
            OnCalibrationButtonClick(e);
        }

        private void tsbDevRSet_Click(object sender, EventArgs e)
        {
            OnDevResetButtonClick(e);
        }

        /// <summary>
        /// Raised as EasySetupButtonClick with the Tag "DTM_EASYSETUP_MENU" as sender.
        /// </summary>
        private void tsbOption_Click(object sender, EventArgs e)
        {
            OnEasySetupButtonClick(e);
        }

        /// <summary>
        /// The database and New buttons raise their events with the bar as sender.
        /// </summary>
        private void tsBtnLoadFromDatabase_Click(object sender, EventArgs e)
        {
            OnLoadFromDataBaseButtonClick(e);
        }

        private void tsBtnSaveToDatabase_Click(object sender, EventArgs e)
        {
            OnSaveToDataBaseButtonClick(e);
        }

        private void tsBtnNew_Click(object sender, EventArgs e)
        {
            OnNewButtonClick(e);
        }

        private void tsbOption_MouseEnter(object sender, EventArgs e)
        {
            tsbOption.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strEasySetupBtnToolTipTxt) && objResourceParent != null)
                tsbOption.ToolTipText = this.GetTextFromResource(this.strEasySetupBtnToolTipTxt);
        }

        private void tsbDevRSet_MouseEnter(object sender, EventArgs e)
        {
            tsbDevRSet.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strDevResetBtnToolTipTxt) && objResourceParent != null)
                tsbDevRSet.ToolTipText = this.GetTextFromResource(this.strDevResetBtnToolTipTxt);
        }

        private void tsbClaibration_MouseEnter(object sender, EventArgs e)
        {
            tsbClaibration.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strCalibrationBtnToolTipTxt) && objResourceParent != null)
                tsbClaibration.ToolTipText = this.GetTextFromResource(this.strCalibrationBtnToolTipTxt);
        }

        private void tsbSimulation_MouseEnter(object sender, EventArgs e)
        {
            tsbSimulation.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strSimulationBtnToolTipTxt) && objResourceParent != null)
                tsbSimulation.ToolTipText = this.GetTextFromResource(this.strSimulationBtnToolTipTxt);
        }

        private void tsbDiagnose_MouseEnter(object sender, EventArgs e)
        {
            tsbDiagnose.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strDgnBtnToolTipTxt) && objResourceParent != null)
                tsbDiagnose.ToolTipText = this.GetTextFromResource(this.strDgnBtnToolTipTxt);
        }

        private void tsbAdjustSetValue_MouseEnter(object sender, EventArgs e)
        {
            tsbAdjustSetValue.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strAdjustSetBtnToolTipTxt) && objResourceParent != null)
                tsbAdjustSetValue.ToolTipText = this.GetTextFromResource(this.strAdjustSetBtnToolTipTxt);
        }

        private void tsbTrend_MouseEnter(object sender, EventArgs e)
        {
            tsbTrend.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strTrendBtnToolTipTxt) && objResourceParent != null)
                tsbTrend.ToolTipText = this.GetTextFromResource(this.strTrendBtnToolTipTxt);
        }

        private void tsbObserve_MouseEnter(object sender, EventArgs e)
        {
            tsbObserve.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strObserveBtnToolTipTxt) && objResourceParent != null)
                tsbObserve.ToolTipText = this.GetTextFromResource(this.strObserveBtnToolTipTxt);
        }

        private void tsbDev_MouseEnter(object sender, EventArgs e)
        {
            tsbDev.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strDvcBtnToolTipTxt) && objResourceParent != null)
                tsbDev.ToolTipText = this.GetTextFromResource(this.strDvcBtnToolTipTxt);
        }

        private void tsbDB_MouseEnter(object sender, EventArgs e)
        {
            tsbDB.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strDBBtnToolTipTxt) && objResourceParent != null)
                tsbDB.ToolTipText = this.GetTextFromResource(this.strDBBtnToolTipTxt);
        }

        private void tsBtnNew_MouseEnter(object sender, EventArgs e)
        {
            tsBtnNew.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strNewBtnToolTipTxt) && objResourceParent != null)
                tsBtnNew.ToolTipText = this.GetTextFromResource(this.strNewBtnToolTipTxt);
        }

        private void tsBtnSaveToDatabase_MouseEnter(object sender, EventArgs e)
        {
            tsBtnSaveToDatabase.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strSaveToDatabaseBtnToolTipTxt) && objResourceParent != null)
                tsBtnSaveToDatabase.ToolTipText = this.GetTextFromResource(this.strSaveToDatabaseBtnToolTipTxt);
        }

        private void tsBtnLoadFromDatabase_MouseEnter(object sender, EventArgs e)
        {
            
            tsBtnLoadFromDatabase.AutoToolTip = false;
            if (!string.IsNullOrEmpty(strLoadFromDatabaseBtnToolTipTxt) && objResourceParent != null)
                tsBtnLoadFromDatabase.ToolTipText = this.GetTextFromResource(this.strLoadFromDatabaseBtnToolTipTxt);
        }

        #region public access to automatic buttons
        /// <summary>
        /// Enables or disables the 'New' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Enables or disables the 'New' button in the Tool-Strip")]
        [Category("DTM-Identification")] 
        public bool EnableButtonNew
        {
            get
            {
                return tsBtnNew.Enabled;
            }
            set
            {
                // Enable setters marshal to the UI thread: from another thread the change is
                // queued with BeginInvoke and applied later, so reading the property right after
                // setting it from that thread can still give the old value.
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    // The button and the value are passed as the delegate's arguments.
                    this.BeginInvoke(d, new object[] { tsBtnNew, value });
                    
                }
                else
                    this.EnableButtonFronmToolStrip(tsBtnNew, value);
                
            }
        }
        /// <summary>
        /// Gets or Sets the visibility of the 'New' button in the Tool-Strip
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("Gets or Sets the visibility of the 'New' button in the Tool-Strip")]
        
        public bool VisibleButtonNew
        {
            // ToolStripItem.Visible reports whether the item is actually shown, so this reads
            // false while the tool strip itself is hidden, even after being set to true.
            get
            {
                return this.tsBtnNew.Visible;
            }
            set
            {
                // The matching menu item under DevData is shown or hidden together with the
                // button.
                this.tsBtnNew.Visible = value;
                this.dTMNewToolStripMenuItem.Visible = value;
            }
        }

        /// <summary>
        /// Enables or disables the 'Cut' menu item of the Edit menu
        /// </summary>
        /// 
        [Description("Enables or disables the 'New' button in the Tool-Strip")]
        [Category("DTM-Identification")] 
        public bool EnableEditMenus
        {
            // Reads and sets only the Cut menu item, with the same thread marshalling as the
            // button Enable properties.
            get
            {
                return this.dTMCutToolStripMenuItem.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripMenu d = new EnableToolStripMenu(EnableMenuFronmToolStrip);
                    this.BeginInvoke(d, new object[] { this.dTMCutToolStripMenuItem, value });
                    
                }
                else
                    this.EnableMenuFronmToolStrip(dTMCutToolStripMenuItem, value);
                
            }
        }
        /// <summary>
        /// Enables or disables the 'LoadFromDatabase' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Enables or disables the 'LoadFromDatabase' button in the Tool-Strip")]
        [Category("DTM-Identification")] 
        public bool EnableButtonLoadFromDatabase
        {
            get
            {
                return tsBtnLoadFromDatabase.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsBtnLoadFromDatabase, value });
                }
                else
                    this.EnableButtonFronmToolStrip(tsBtnLoadFromDatabase, value);
                
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'LoadFromDatabase' button in the Tool-Strip
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("Gets or Sets the visibility of the 'LoadFromDatabase' button in the Tool-Strip")]
        
        public bool VisibleButtonLoadFromDatabase
        {
            get
            {
                return this.tsBtnLoadFromDatabase.Visible;
            }
            set
            {
                this.tsBtnLoadFromDatabase.Visible = value;
                this.dTMLoadFromDatabaseToolStripMenuItem.Visible = value;
            }
        }
        /// <summary>
        /// Enables or disables the 'SaveToDatabase' button in the Tool-Strip
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("Enables or disables the 'SaveToDatabase' button in the Tool-Strip")]
         
        public bool EnableButtonSaveToDatabase
        {
            get
            {
                return tsBtnSaveToDatabase.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsBtnSaveToDatabase, value });
                }
                else
                    this.EnableButtonFronmToolStrip(tsBtnSaveToDatabase, value);
                
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'SaveToDatabase' button in the Tool-Strip
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("Gets or Sets the visibility of the 'SaveToDatabase' button in the Tool-Strip")]
        
        public bool VisibleButtonSaveToDatabase
        {
            get
            {
                return this.tsBtnSaveToDatabase.Visible;
            }
            set
            {
                // Besides the button and its menu item, separator5 after the three database
                // buttons follows this property, so showing Save also shows that separator.
                this.tsBtnSaveToDatabase.Visible = value;
                this.dTMSaveToDatabaseToolStripMenuItem.Visible = value;
                this.toolStripSeparator5.Visible = value;
            }
        }

        /// <summary>
        /// Plain pass-through of the button's Checked state for the host; no thread marshalling is
        /// done here.
        /// </summary>
        [Browsable(false)]
        public bool CheckDataBase
        {
            get { return tsbDB.Checked; }
            set { tsbDB.Checked = value; }
        }
        [Browsable(false)]
        public bool CheckDevice
        {
            get { return tsbDev.Checked; }
            set { tsbDev.Checked = value; }
        }


        /// <summary>
        /// Enables or disables the First Seperaotor in the Tool-Strip
        /// </summary>
        /// 
        [Description("Enables or disables the First Seperaotor in the Tool-Strip")]
        [Category("DTM-Identification")] 
        public bool EnableSepratorFirst
        {
            // The separator properties act directly on the items without thread marshalling.
            get
            {
                return toolStripSeparatorFirst.Enabled;
            }
            set
            {
                this.toolStripSeparatorFirst.Enabled = value;
            }
        }
        /// <summary>
        /// Gets or Sets the visibility of the 'First Seperaotor in the Tool-Strip
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("Gets or Sets the visibility of the 'First Seperaotor in the Tool-Strip")]
        
        public bool VisibleSepratorFirst
        {
            get
            {
                return toolStripSeparatorFirst.Visible;
            }
            set
            {
                toolStripSeparatorFirst.Visible = value;
            }
        }
        /// <summary>
        /// Enables or disables the Second Seperaotor in the Tool-Strip
        /// </summary>
        /// 
        [Description("Enables or disables the Second Seperaotor in the Tool-Strip")]
        [Category("DTM-Identification")] 
        public bool EnableSepratorSecond
        {
            get
            {
                return toolStripSeparatorSecond.Enabled;
            }
            set
            {
                this.toolStripSeparatorSecond.Enabled = value;
            }
        }
        /// <summary>
        /// Gets or Sets the visibility of the 'Second Seperaotor in the Tool-Strip
        /// </summary>
        /// 
        [Description("Gets or Sets the visibility of the 'Second Seperaotor in the Tool-Strip")]
        [Category("DTM-Identification")]
        
        public bool VisibleSepratorSecond
        {
            get
            {
                return toolStripSeparatorSecond.Visible;
            }
            set
            {
                toolStripSeparatorSecond.Visible = value;
            }
        }
        /// <summary>
        /// Enables or disables the 'DataBase' button in the Tool-Strip
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("Enables or disables the 'DataBase' button in the Tool-Strip")]
         
        public bool EnableButtonDataBase
        {
            get
            {
                return tsbDB.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsbDB, value });
                }
                else
                    this.EnableButtonFronmToolStrip(tsbDB, value);
                
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'Database' button in the Tool-Strip
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("Gets or Sets the visibility of the 'Database' button in the Tool-Strip")]
        
        public bool VisibleButtonDataBase
        {
            get
            {
                return tsbDB.Visible;
            }
            set
            {
                tsbDB.Visible = value;
            }
        }

        /// <summary>
        /// Enables or disables the 'Device' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Enables or disables the 'Device' button in the Tool-Strip")]
        [Category("DTM-Identification")] 
        public bool EnableButtonDevice
        {
            get
            {
                return tsbDev.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsbDev, value});
                }
                else
                    this.EnableButtonFronmToolStrip(tsbDev, value);
                
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'Device' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Gets or Sets the visibility of the 'Device' button in the Tool-Strip")]
        [Category("DTM-Identification")]
        
        public bool VisibleButtonDevice
        {
            get
            {
                return tsbDev.Visible;
            }
            set
            {
                // Hiding the device button also hides separator1 after it; setting true leaves
                // that separator as it is.
                tsbDev.Visible = value;
                if (!tsbDev.Visible)
                    this.toolStripSeparator1.Visible = false;
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'From Device (Upload)' button in the Tool-Strip
        /// </summary>
        /// 
        [Category("DTM-Identification")] 
        [Description("Gets or Sets the visibility of the 'From Device (Upload)' button in the Tool-Strip")]
        public bool VisibleButtonFromDevice
        {
            get
            {
                return tsBtnFromDev.Visible;
            }
            set
            {
                tsBtnFromDev.Visible = value;
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'To Device (Download)' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Gets or Sets the visibility of the 'To Device (Download)' button in the Tool-Strip")]
        [Category("DTM-Identification")] 
        public bool VisibleButtonToDevice
        {
            get
            {
                return tsBtnToDevice.Visible;
            }
            set
            {
                // Same rule for separator2, which follows the To-Device button.
                tsBtnToDevice.Visible = value;
                if (!tsBtnToDevice.Visible)
                    this.toolStripSeparator2.Visible = false;

            }
        }

        /// <summary>
        /// Enables or disables the 'Observe' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Enables or disables the 'Observe' button in the Tool-Strip")]
        [Category("DTM-Identification")]
        
        public bool EnableButtonObserve
        {
            get
            {
                return tsbObserve.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsbObserve, value });
                }
                else
                    this.EnableButtonFronmToolStrip(tsbObserve, value);
                
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'Observe' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Gets or Sets the visibility of the 'Observe' button in the Tool-Strip")]
        [Category("DTM-Identification")]
        
        public bool VisibleButtonObserve
        {
            get
            {
                return tsbObserve.Visible;
            }
            set
            {
                tsbObserve.Visible = value;
            }
        }

        /// <summary>
        /// Enables or disables the 'Trend' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Enables or disables the 'Trend' button in the Tool-Strip")]
        [Category("DTM-Identification")] 
        public bool EnableButtonTrend
        {
            get
            {
                return tsbTrend.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsbTrend, value });
                    
                }
                else
                    this.EnableButtonFronmToolStrip(tsbTrend, value);

            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'Trend' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Gets or Sets the visibility of the 'Trend' button in the Tool-Strip")]
        [Category("DTM-Identification")]
        
        public bool VisibleButtonTrend
        {
            get
            {
                return tsbTrend.Visible;
            }
            set
            {
                tsbTrend.Visible = value;
            }
        }

        /// <summary>
        /// Enables or disables the 'AdjustSetValue' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Enables or disables the 'AdjustSetValue' button in the Tool-Strip")]
        [Category("DTM-Identification")] 
        public bool EnableButtonAdjustSetValue
        {
            get
            {
                return tsbAdjustSetValue.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsbAdjustSetValue, value });
                }
                else
                    this.EnableButtonFronmToolStrip(tsbAdjustSetValue, value);
                
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'AdjustSetValue' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Gets or Sets the visibility of the 'AdjustSetValue' button in the Tool-Strip")]
        [Category("DTM-Identification")]
        
        public bool VisibleButtonAdjustSetValue
        {
            get
            {
                return tsbAdjustSetValue.Visible;
            }
            set
            {
                tsbAdjustSetValue.Visible = value;
            }
        }

        /// <summary>
        /// Enables or disables the 'Diagnosis' button in the Tool-Strip
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("Enables or disables the 'Diagnosis' button in the Tool-Strip")]
         
        public bool EnableButtonDiagnosis
        {
            get
            {
                return tsbDiagnose.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsbDiagnose, value });
                }
                else
                    this.EnableButtonFronmToolStrip(tsbDiagnose, value);
                
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'Diagnosis' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Gets or Sets the visibility of the 'Diagnosis' button in the Tool-Strip")]
        [Category("DTM-Identification")]
        
        public bool VisibleButtonDiagnosis
        {
            get
            {
                return tsbDiagnose.Visible;
            }
            set
            {
                tsbDiagnose.Visible = value;
            }
        }

        /// <summary>
        /// Enables or disables the 'Simulation' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Enables or disables the 'Simulation' button in the Tool-Strip")]
        [Category("DTM-Identification")] 
        public bool EnableButtonSimulation
        {
            get
            {
                return tsbSimulation.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsbSimulation, value });
                }
                else
                    this.EnableButtonFronmToolStrip(tsbSimulation, value);
                
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'Simulation' button in the Tool-Strip
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("Gets or Sets the visibility of the 'Simulation' button in the Tool-Strip")]
        
        public bool VisibleButtonSimulation
        {
            get
            {
                return tsbSimulation.Visible;
            }
            set
            {
                tsbSimulation.Visible = value;
            }
        }

        /// <summary>
        /// Enables or disables the 'Calibration' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Enables or disables the 'Calibration' button in the Tool-Strip")]
        [Category("DTM-Identification")] 
        public bool EnableButtonCalibration
        {
            get
            {
                return tsbClaibration.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsbClaibration, value });
                }
                else
                    this.EnableButtonFronmToolStrip(tsbClaibration, value);
                
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'Calibration' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Gets or Sets the visibility of the 'Calibration' button in the Tool-Strip")]
        [Category("DTM-Identification")]
        
        public bool VisibleButtonCalibration
        {
            get
            {
                return tsbClaibration.Visible;
            }
            set
            {
                tsbClaibration.Visible = value;
            }
        }

        /// <summary>
        /// Enables or disables the 'Device-Reset' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Enables or disables the 'Device-Reset' button in the Tool-Strip")]
        [Category("DTM-Identification")]
        
        public bool EnableButtonDevReset
        {
            get
            {
                return tsbDevRSet.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsbDevRSet, value });
                }
                else
                    this.EnableButtonFronmToolStrip(tsbDevRSet, value);
                
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'Device-Reset' button in the Tool-Strip
        /// </summary>
        /// 
        [Description("Gets or Sets the visibility of the 'Device-Reset' button in the Tool-Strip")]
        [Category("DTM-Identification")]
        
        public bool VisibleButtonDevReset
        {
            get
            {
                return tsbDevRSet.Visible;
            }
            set
            {
                tsbDevRSet.Visible = value;
            }
        }

        /// <summary>
        /// Enables or disables the 'Easy Setup' button in the Tool-Strip
        /// </summary>
        /// 
        [Category("DTM-Identification")] 
        [Description("Enables or disables the 'Easy Setup' button in the Tool-Strip")]
        public bool EnableButtonOptions
        {
            get
            {
                return tsbOption.Enabled;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsbOption, value });
                }
                else
                    this.EnableButtonFronmToolStrip(tsbOption, value);
                
            }
        }

        /// <summary>
        /// Gets or Sets the visibility of the 'Easy Setup' button in the Tool-Strip
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("Gets or Sets the visibility of the 'Easy Setup' button in the Tool-Strip")]
        public bool VisibleButtonOptions
        {
            get
            {
                return tsbOption.Visible;
            }
            set
            {
                tsbOption.Visible = value;
            }
        }

        /// <summary>
        /// tsBtnHideIdent has CheckOnClick set, so its checked state also changes when the user
        /// clicks it; the constructor and ShowOnlyToolBar set to false mark it checked.
        /// </summary>
        [Browsable(false)]
        public bool CheckIdentificationButton
        {
            get { return tsBtnHideIdent.Checked; }
            set { tsBtnHideIdent.Checked = value; }
        }
        [Browsable(false)]
        public bool CheckToDevice
        {
            get { return tsBtnToDevice.Checked; }
            set { tsBtnToDevice.Checked = value; }
        }
        [Browsable(false)]
        public bool CheckFromDevice
        {
            get { return tsBtnFromDev.Checked; }
            set { tsBtnFromDev.Checked = value; }
        }

        /// <summary>
        /// Gets or Sets the Enable property for the FromDevice Button
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("Gets or Sets the Enable property for the FromDevice Button")]
        public bool EnableFromDeviceButton
        {
            get { return tsBtnFromDev.Enabled; }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsBtnFromDev, value });
                }
                else
                    this.EnableButtonFronmToolStrip(tsBtnFromDev, value);
                
            }
        }

        /// <summary>
        /// Gets or Sets the Enable property for the ToDevice Button
        /// </summary>
        /// 
        [Category("DTM-Identification")] 
        [Description("Gets or Sets the Enable property for the FromDeviceButton")]
        public bool EnableToDeviceButton
        {
            get { return tsBtnToDevice.Enabled; }
            set
            {
                if (this.InvokeRequired)
                {
                    EnableToolStripButton d = new EnableToolStripButton(EnableButtonFronmToolStrip);
                    this.BeginInvoke(d, new object[] { tsBtnToDevice, value });
                }
                else
                    this.EnableButtonFronmToolStrip(tsBtnToDevice, value);
                
            }
        }

        [Browsable(false)]
        public bool CheckNavigationButton
        {
            get { return tsBtnHideNav.Checked; }
            set { tsBtnHideNav.Checked = value; }
        }

        /// <summary>
        /// Gets or Sets the Identification-button Enabled property
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("Gets or Sets the Identification-button Enabled property")]
        public bool EnableIdentificationButton
        {
            // Unlike the Enable properties for most buttons, this one sets Enabled directly and
            // does not marshal to the UI thread.
            get { return tsBtnHideIdent.Enabled; }
            set { tsBtnHideIdent.Enabled = value; }
        }


        /// <summary>
        /// Gets or Sets the NavigationTree-button Enabled property
        /// </summary>
        /// 
        [Description("Gets or Sets the NavigationTree-button Enabled property")]
        [Category("DTM-Identification")]
        
        public bool EnableNavigationButton
        {
            get { return tsBtnHideNav.Enabled; }
            set { tsBtnHideNav.Enabled = value; }
        }

        /// <summary>
        /// This property is used to show only the Tool-Strip in the Header-Bar
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("This property is used to show only the Tool-Strip in the Header-Bar")]
        
        public bool ShowOnlyToolBar
        {
            get
            {
                return this.blnShowOnlyToolBar;
            }
            // Choosing this layout clears the other three flags first, so at most one Show
            // property is true.
            set
            {
                this.blnShowOnlyToolBar = value;
                this.blnShowMenuTool = false;
                this.blnShowOnlyMenuBar = false;
                this.blnShowMenuIdent = false;
                if (this.blnShowOnlyToolBar)
                {
                    // Hiding the identification panels fires their VisibleChanged handler, which
                    // moves them out of row 0 so the tool strip panel can take that row.
                    this.panelDRAVEVIOLogo.Visible = false;
                    this.panelDevDetails.Visible = false;
                    this.panelDevLogo.Visible = false;
                    this.panelMenuBar.Visible = false;
                    // Row 0 shrinks to 25 + 4 = 29 pixels and the control to the same height; the
                    // later Resize pass also computes 29 because blnShowOnlyToolBar is set.
                    this.tableLayoutPanel1.RowStyles[0].Height = ToolbarHeight + Space;
                    this.Height = ToolbarHeight + Space;
                    this.tableLayoutPanel1.SetRow(this.panelToolBar, 0);
                    this.tableLayoutPanel1.SetRowSpan(this.panelToolBar, 1);
                }
                else
                {
                    // Turning the layout off shows the identification and menu panels again, puts
                    // the tool strip back in row 2 and marks the identification button checked.
                    this.panelDRAVEVIOLogo.Visible = true;
                    this.panelDevDetails.Visible = true;
                    this.panelDevLogo.Visible = true;
                    this.panelMenuBar.Visible = true;
                    this.tableLayoutPanel1.RowStyles[0].Height = IdentHeight + Space;
                    // 86 + 25 + 4 = 115 is set here, but when the height changes the Resize
                    // handler runs with all flags false and sets the full height of 117.
                    this.Height = IdentificationHeight + ToolbarHeight + Space;
                    this.tableLayoutPanel1.SetRow(this.panelToolBar, 2);
                    this.tableLayoutPanel1.SetRowSpan(this.panelToolBar, 1);
                    this.tsBtnHideIdent.CheckState = CheckState.Checked;
                }

            }
        }

        /// <summary>
        /// This property is used to show only the Menu-Strip in the Header-Bar
        /// </summary>
        /// 
        [Description("This property is used to show only the Menu-Strip in the Header-Bar")]
        [Category("DTM-Identification")]
        
        public bool ShowOnlyMenuBar
        {
            get
            {
                return this.blnShowOnlyMenuBar;
            }
            set
            {
                // Same scheme as ShowOnlyToolBar, with the menu strip panel moved into row 0 and
                // the tool strip panel hidden.
                this.blnShowOnlyMenuBar = value;
                this.blnShowMenuTool = false;
                this.blnShowOnlyToolBar = false;
                this.blnShowMenuIdent = false;
                if (this.blnShowOnlyMenuBar)
                {
                    this.panelDRAVEVIOLogo.Visible = false;
                    this.panelDevDetails.Visible = false;
                    this.panelDevLogo.Visible = false;
                    this.panelToolBar.Visible = false;
                    // 25 + 4 = 29 pixels for row 0 and the control, matching what the Resize
                    // handler computes for this flag.
                    this.tableLayoutPanel1.RowStyles[0].Height = MenuBarHeight + Space;
                    this.Height = MenuBarHeight + Space;
                    this.tableLayoutPanel1.SetRow(this.panelMenuBar, 0);
                    this.tableLayoutPanel1.SetRowSpan(this.panelMenuBar, 1);
                }
                else
                {
                    this.panelDRAVEVIOLogo.Visible = true;
                    this.panelDevDetails.Visible = true;
                    this.panelDevLogo.Visible = true;
                    this.panelToolBar.Visible = true;
                    this.tableLayoutPanel1.RowStyles[0].Height = IdentHeight + Space;
                    this.Height = IdentificationHeight + ToolbarHeight + Space;
                    // The menu strip panel returns to row 1; the tool strip panel keeps row 2
                    // because this layout does not move it.
                    this.tableLayoutPanel1.SetRow(this.panelMenuBar, 1);
                    this.tableLayoutPanel1.SetRowSpan(this.panelToolBar, 1);
                }
            }
        }
        /// <summary>
        /// This property is used to show Menu-Strip and the Identificatio-area in the Header-Bar
        /// </summary>
        /// 
        [Description("This property is used to show Menu-Strip and the Identificatio-area in the Header-Bar")]
        [Category("DTM-Identification")]
        
        public bool ShowMenuAndIdent
        {
            get
            {
                return this.blnShowMenuIdent;
            }
            set
            {
                // Keeps the identification row and the menu strip, and hides the tool strip panel.
                this.blnShowMenuIdent = value;
                this.blnShowOnlyToolBar = false;
                this.blnShowOnlyMenuBar = false;
                this.blnShowMenuTool = false;
                if (this.blnShowMenuIdent)
                {
                    this.panelDRAVEVIOLogo.Visible = true;
                    this.panelDevDetails.Visible = true;
                    this.panelDevLogo.Visible = true;
                    this.panelToolBar.Visible = false;
                    this.tableLayoutPanel1.RowStyles[0].Height = IdentHeight + Space;
                    this.tableLayoutPanel1.RowStyles[1].Height = MenuBarHeight + Space;
                    // 55 + 25 + 4 + 4 = 88 pixels, the same value the Resize handler uses for
                    // blnShowMenuIdent.
                    this.Height = IdentHeight + MenuBarHeight + Space + Space;
                    this.tableLayoutPanel1.SetRow(this.panelMenuBar, 1);
                    this.tableLayoutPanel1.SetRowSpan(this.panelMenuBar, 1);
                }
                else
                {
                    // Restores all three rows in their designer positions and the full height of
                    // 55 + 25 + 25 + 12 = 117.
                    this.panelDRAVEVIOLogo.Visible = true;
                    this.panelDevDetails.Visible = true;
                    this.panelDevLogo.Visible = true;
                    this.panelToolBar.Visible = true;
                    this.panelMenuBar.Visible = true;
                    this.tableLayoutPanel1.RowStyles[0].Height = IdentHeight + Space;
                    this.Height = IdentHeight + ToolbarHeight + MenuBarHeight + Space + Space + Space;
                    this.tableLayoutPanel1.SetRow(this.panelMenuBar, 1);
                    this.tableLayoutPanel1.SetRowSpan(this.panelToolBar, 1);
                    this.tableLayoutPanel1.SetRow(this.panelToolBar, 2);
                    this.tableLayoutPanel1.SetRowSpan(this.panelToolBar, 1);
                }

            }
        }
        /// <summary>
        /// This property is used to show Menu-Strip and the Tool-Strip in the Header-Bar
        /// </summary>
        /// 
        [Category("DTM-Identification")]
        [Description("This property is used to show Menu-Strip and the Tool-Strip in the Header-Bar")]
        public bool ShowMenuAndTool
        {
            get
            {
                return this.blnShowMenuTool;
            }
            set
            {
                // Keeps the menu and tool strips in rows 0 and 1 and hides the identification
                // panels.
                this.blnShowMenuTool = value;
                this.blnShowOnlyToolBar = false;
                this.blnShowOnlyMenuBar = false;
                this.blnShowMenuIdent = false;
                if (this.blnShowMenuTool)
                {
                    this.panelDRAVEVIOLogo.Visible = false;
                    this.panelDevDetails.Visible = false;
                    this.panelDevLogo.Visible = false;
                    this.panelToolBar.Visible = true;
                    this.tableLayoutPanel1.RowStyles[0].Height = MenuBarHeight + Space;
                    this.tableLayoutPanel1.RowStyles[1].Height = ToolbarHeight + Space;
                    // 25 + 25 + 4 + 4 = 58 pixels, matching the Resize handler's value for
                    // blnShowMenuTool.
                    this.Height = ToolbarHeight + MenuBarHeight + Space + Space;
                    this.tableLayoutPanel1.SetRow(this.panelMenuBar, 0);
                    this.tableLayoutPanel1.SetRowSpan(this.panelMenuBar, 1);
                    this.tableLayoutPanel1.SetRow(this.panelToolBar, 1);
                    this.tableLayoutPanel1.SetRowSpan(this.panelToolBar, 1);
                }
                else
                {
                    this.panelDRAVEVIOLogo.Visible = true;
                    this.panelDevDetails.Visible = true;
                    this.panelDevLogo.Visible = true;
                    this.panelToolBar.Visible = true;
                    this.panelMenuBar.Visible = true;
                    this.tableLayoutPanel1.RowStyles[0].Height = IdentHeight + Space;
                    this.Height = IdentHeight + ToolbarHeight + MenuBarHeight + Space + Space + Space;
                    this.tableLayoutPanel1.SetRow(this.panelMenuBar, 1);
                    this.tableLayoutPanel1.SetRowSpan(this.panelToolBar, 1);
                    this.tableLayoutPanel1.SetRow(this.panelToolBar, 2);
                    this.tableLayoutPanel1.SetRowSpan(this.panelToolBar, 1);
                }

            }
        }

        #endregion
        /// <summary>
        /// Loads or Sets the Resource ID for the Help-Button Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipHelpButton
        {
            get
            {
                return this.strHelpBtnToolTipTxt;
            }
            set
            {
                // A null ID is ignored; the other tooltip ID properties follow the same rule,
                // apart from ToolTipTextTagValue.
                if (value != null)
                {
                    this.strHelpBtnToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Print-Button Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipPrintButton
        {
            get
            {
                return this.strPrintBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strPrintBtnToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the To-Device Button Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipToDevice
        {
            get
            {
                return this.strToDeviceToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strToDeviceToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the New Button Tool-Tip
        /// /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipNew
        {
            get
            {
                return this.strNewBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strNewBtnToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the LoadFromDatabase Button Tool-Tip
        /// /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipLoadFromDatabase
        {
            get
            {
                return this.strLoadFromDatabaseBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strLoadFromDatabaseBtnToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the SaveToDatabase Button Tool-Tip
        /// /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipSaveToDatabase
        {
            get
            {
                return this.strSaveToDatabaseBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strSaveToDatabaseBtnToolTipTxt = value;

                }

            }
        }
    
        /// <summary>
        /// Loads or Sets the Resource ID for the From-Device Button Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipFromDevice
        {
            get
            {
                return this.strFromDeviceToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strFromDeviceToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Hide-Identification Button Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipHideIdentification
        {
            get
            {
                return this.strHidIdent;
            }
            set
            {
                if (value != null)
                {
                    this.strHidIdent = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Hide-Navigation Button Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipHideNavigation
        {
            get
            {
                return this.strHidNav;
            }
            set
            {
                if (value != null)
                {
                    this.strHidNav = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Device tag  Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextDevice
        {
            get
            {
                return this.strToolTipTextDevice;
            }
            set
            {
                if (value != null)
                {
                    this.strToolTipTextDevice = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Device Description Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextDesc
        {
            get
            {
                return this.strToolTipTextDesc;
            }
            set
            {
                if (value != null)
                {
                    this.strToolTipTextDesc = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Comm Tag Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextTag
        {
            get
            {
                return this.strToolTipTextTag;
            }
            set
            {
                if (value != null)
                {
                    this.strToolTipTextTag = value;

                }

            }
        }

        /// <summary>
        /// Loads or Sets the Resource ID for the Device Value Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextDeviceValue
        {
            get
            {
                return this.strToolTipTextDeviceVal;
            }
            set
            {
                if (value != null)
                {
                    this.strToolTipTextDeviceVal = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Device description value Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextDescValue
        {
            get
            {
                return this.strToolTipTextDescVal;
            }
            set
            {
                if (value != null)
                {
                    this.strToolTipTextDescVal = value;
                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Comm Tag Value Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextTagValue
        {
            get
            {
                return this.strToolTipTextTagVal;
            }
            set
            {
                // Stores resolved text rather than the ID: it acts only while a resource parent is
                // set, runs the value through GetTextFromResource and keeps that text, or the
                // value itself if the lookup gave null. Before Register the assignment is dropped.
                if (objResourceParent != null)
                {
                    string strValue = GetTextFromResource(value);
                    this.strToolTipTextTagVal = ((strValue == null) ? value : strValue);
                }

            }
        }

        /// <summary>
        /// Loads or Sets the Resource ID for the AdjustSet Value Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextAdjustSetVal
        {
            get
            {
                return this.strAdjustSetBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strAdjustSetBtnToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Observe Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextObserve
        {
            get
            {
                return this.strObserveBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strObserveBtnToolTipTxt = value;

                }

            }
        }

        /// <summary>
        /// Loads or Sets the Resource ID for the Data-Base Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextDataBase
        {
            get
            {
                return this.strDBBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strDBBtnToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Device Data-Set Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextDeviceDataSet
        {
            get
            {
                return this.strDvcBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strDvcBtnToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Trend Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextTrend
        {
            get
            {
                return this.strTrendBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strTrendBtnToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the simulation Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextSimulation
        {
            get
            {
                return this.strSimulationBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strSimulationBtnToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Diagnosis Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextDiagnosis
        {
            get
            {
                return this.strDgnBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strDgnBtnToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Calibration Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextCalibration
        {
            get
            {
                return this.strCalibrationBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strCalibrationBtnToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Reset Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextDeviceReset
        {
            get
            {
                return this.strDevResetBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strDevResetBtnToolTipTxt = value;

                }

            }
        }
        /// <summary>
        /// Loads or Sets the Resource ID for the Options Button Tool-Tip
        /// </summary>
        /// 
        [Browsable(false)]
        public string ToolTipTextOptionButton
        {
            get
            {
                return this.strEasySetupBtnToolTipTxt;
            }
            set
            {
                if (value != null)
                {
                    this.strEasySetupBtnToolTipTxt = value;

                }

            }
        }

        /// <summary>
        /// Public events for each menu and toolbar action; the bar only raises them, and nothing
        /// happens on a click when no handler is attached.
        /// </summary>
        public event EventHandler CutMenuClick;
        public event EventHandler CopyMenuClick;
        public event EventHandler PasteMenuClick;
        public event EventHandler NewButtonClick;
        public event EventHandler LoadFromDatabaseButtonClick;
        public event EventHandler SaveToDataBaseButtonClick;
        public event EventHandler DataBaseButtonClick;
        public event EventHandler DeviceButtonClick;
        public event EventHandler ObserveButtonClick;
        public event EventHandler TrendButtonClick;
        public event EventHandler AdjustSetValueButtonClick;
        public event EventHandler DiagnosisButtonClick;
        public event EventHandler SimulationButtonClick;
        public event EventHandler CalibrationButtonClick;
        public event EventHandler DeviceResetButtonClick;
        public event EventHandler EasySetupButtonClick;
        public event EventHandler PrintButtonClick;
        public event EventHandler HelpButtonClick;
        public event EventHandler ToDeviceButtonClick;
        public event EventHandler FromDeviceClick;
        public event EventHandler HideNavClick;
        public event EventHandler HideIdentificationClick;

        /// <summary>
        /// Each On method checks for subscribers and raises its event synchronously on the thread
        /// that handled the click.
        /// </summary>
        private void OnCutMenuClick(EventArgs e)
        {
            if (CutMenuClick != null)
                CutMenuClick(this, e);
        }

        private void OnCopyMenuClick(EventArgs e)
        {
            if (CopyMenuClick != null)
                CopyMenuClick(this, e);
        }

        private void OnPasteMenuClick(EventArgs e)
        {
            if (PasteMenuClick != null)
                PasteMenuClick(this, e);
        }

        private void OnNewButtonClick(EventArgs e)
        {
            if (NewButtonClick != null)
                NewButtonClick(this, e);
        }

        private void OnLoadFromDataBaseButtonClick(EventArgs e)
        {
            if (LoadFromDatabaseButtonClick != null)
                LoadFromDatabaseButtonClick(this, e);
        }

        private void OnSaveToDataBaseButtonClick(EventArgs e)
        {
            if (SaveToDataBaseButtonClick != null)
                SaveToDataBaseButtonClick(this, e);
        }

        private void OnDataBaseButtonClick(EventArgs e)
        {
            if (DataBaseButtonClick != null)
                DataBaseButtonClick(this, e);
        }

        private void OnDeviceButtonClick(EventArgs e)
        {
            if (DeviceButtonClick != null)
                DeviceButtonClick(this, e);
        }

        /// <summary>
        /// The sender is the button's Tag string, here "DTM_OPERATE" from the designer, not the
        /// bar. The trend, adjust, diagnosis, simulation, calibration, reset and Easy-Setup events
        /// do the same, so one handler can tell the actions apart by sender.
        /// </summary>
        private void OnObserveButtonClick(EventArgs e)
        {
            if (ObserveButtonClick != null)
                ObserveButtonClick(this.tsbObserve.Tag, e);
        }

        private void OnTrendButtonClick(EventArgs e)
        {
            if (TrendButtonClick != null)
                TrendButtonClick(this.tsbTrend.Tag, e);
        }

        private void OnAdjustSetValueButtonClick(EventArgs e)
        {
            if (AdjustSetValueButtonClick != null)
                AdjustSetValueButtonClick(this.tsbAdjustSetValue.Tag, e);
        }

        private void OnDiagnosisButtonClick(EventArgs e)
        {
            if (DiagnosisButtonClick != null)
                DiagnosisButtonClick(this.tsbDiagnose.Tag, e);
        }

        private void OnSimulationButtonClick(EventArgs e)
        {
            if (SimulationButtonClick != null)
                SimulationButtonClick(this.tsbSimulation.Tag, e);
        }

        private void OnCalibrationButtonClick(EventArgs e)
        {
            if (CalibrationButtonClick != null)
                CalibrationButtonClick(this.tsbClaibration.Tag, e);
        }

        private void OnDevResetButtonClick(EventArgs e)
        {
            if (DeviceResetButtonClick != null)
                DeviceResetButtonClick(this.tsbDevRSet.Tag, e);
        }

        private void OnEasySetupButtonClick(EventArgs e)
        {
            if (EasySetupButtonClick != null)
                EasySetupButtonClick(this.tsbOption.Tag, e);
        }

        /// <summary>
        /// Print, Help, device transfer and the two view toggles pass the bar itself as sender.
        /// </summary>
        private void OnPrintButtonClick(EventArgs e)
        {
            if (PrintButtonClick != null)
                PrintButtonClick(this, e);
        }

        private void OnHelpButtonClick(EventArgs e)
        {
            if (HelpButtonClick != null)
                HelpButtonClick(this, e);
        }

        private void OnToDeviceButtonClick(EventArgs e)
        {
            if (ToDeviceButtonClick != null)
                ToDeviceButtonClick(this, e);
        }

        private void OnFromDeviceClick(EventArgs e)
        {
            if (FromDeviceClick != null)
                FromDeviceClick(this, e);
        }

        private void OnHideIdentificationClick(EventArgs e)
        {
            if (HideIdentificationClick != null)
                HideIdentificationClick(this, e);
        }

        private void OnHideNavClick(EventArgs e)
        {
            if (HideNavClick != null)
                HideNavClick(this, e);
        }

        /// <summary>
        /// ToolStripButton flips Checked before raising Click when CheckOnClick is set, so
        /// HideNavClick subscribers already see the new state through CheckNavigationButton.
        /// </summary>
        private void tsBtnHideNav_Click(object sender, EventArgs e)
        {
            this.OnHideNavClick(e);
        }

        private void tsBtnHideIdent_Click(object sender, EventArgs e)
        {
            this.OnHideIdentificationClick(e);
        }

        private void tsBtnFromDev_Click(object sender, EventArgs e)
        {
            OnFromDeviceClick(e);
        }

        private void tsBtnToDevice_Click(object sender, EventArgs e)
        {
            OnToDeviceButtonClick(e);
        }

        private void tsBtnHelp_Click(object sender, EventArgs e)
        {
            OnHelpButtonClick(e);
        }

        private void tsBtnPrint_Click(object sender, EventArgs e)
        {
            OnPrintButtonClick(e);
        }

        #region IView Members

        /// <summary>
        /// The IView calls need no work in this control and report success.
        /// </summary>
        ViewResult IView.Destroy()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Stores the view handle and looks up the language item through objAppManager, the manager
        /// kept by Register, so Register has to run before this call; the clsAppletItemManager
        /// argument is not read.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            intMyViewhdl = lViewHandle;
            GeneralCodes retval = objAppManager.GetItemHandle("&&private&&CountryCode", out intLanguageCodehdl);
            // When the lookup fails, the language and culture keep their previous values and S_OK
            // is still returned.
            if (retval == GeneralCodes.S_OK)
            {
                GetLanguage();
                
            }
            
            return ViewResult.S_OK;
        }

        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }
        #endregion


        /// <summary>
        /// Disposes the designer's component container, which owns toolTip1, before the base class
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    #endregion
}
