/*
 * Implements an About page for an FDT device type manager, hosted as a COM ActiveX user control.
 * COM registration and unregistration write or delete the control's CLSID registry entries. The
 * host calls Init, which stores the manager callback and resource provider and registers the view.
 * SetAppletItemManagRef then fills the labels from the DD manager, the registry, the GSD file and
 * the resource texts, and loads two images from the installation's Resources folder. Closing runs
 * through Release, which writes the invoke id and a close request into applet items.
 * PrepareToRelease unregisters the view and runs Cleanup.
 */
using System ;
using System.Reflection ;
using System.Runtime.InteropServices;
using System.Windows.Forms ;
using System.Drawing ;
using Jigfdt.Fdt100;
using Microsoft.Win32;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// DTGAbout displays information about the DTM, the driver version and the manufacturer,
    /// and the GSD or EDD details of the device.
    /// </summary>
    public sealed class DTGAbout : UserControl, IResource, Jigfdt.Fdt100.IDtmActiveXControl, IView, IDisposable
    {
        /// <summary>
        /// Prepare to release code 
        /// </summary>
        private const int USR_PREP_TO_RELEASE = 9;
        
        /// <summary>
        /// Stores the View Handle
        /// </summary>
        private int intMyViewHandle;

        /// <summary>
        /// Provide access to the AppletItem Manager object of this FDT DTM
        /// </summary>
        private IAppletItemManager objAppletItemManager;

        /// <summary>
        /// Provide access to the FDT Manager Callback object of this FDT DTM
        /// </summary>
        private IFDTManagerCallback objFDTManagerRef;

        /// <summary>
        /// Provide access to resource
        /// </summary>
        private IResource objResource;

        /// <summary>
        /// Provide access to Dialog Function
        /// </summary>
        private IDlg objDlg;

        /// <summary>
        /// Provide access view
        /// </summary>
        private IView objView;

        /// <summary>
        /// Holds the invoke Id
        /// </summary>
        private string strInvokeId;

         /// <summary>
         /// Stores the Handle 
         /// </summary>
        private int intFDTInvokeIdHdl;
        
        /// <summary>
        /// Stores the Handle 
        /// </summary>
        private int intFDTOperationHdl;

        /// <summary>
        /// Flag to set GSD
        /// </summary>
        private bool blnGSD;
        
        /// <summary>
        /// Flag to set EDD
        /// </summary>
        private bool blnEDD;
        
        /// <summary>
        /// Flag to check whether it is switched from MDI
        /// </summary>
        private bool blnFromMDI;

        /// <summary>
        /// If DTM is disposed or not
        /// </summary>
        private bool blnIsDisposed;
        
        /// <summary>
        /// Owns imageList1 and toolTip, which are created with it as container, and is disposed in
        /// Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelMainApp;
        private System.Windows.Forms.Panel panelStatus;
        private DTGStatusBar dtgStatusBar1;
        private System.Windows.Forms.TableLayoutPanel tblLPMain;
        private DTGHeaderBar dtgHeaderBar1;
        private DTGCtrlItemHandler dtgCtrlItemHandler1;
        private System.Windows.Forms.ImageList imageList1;
        private DTGButtonControl dtgButtonControl1;
        private System.Windows.Forms.Panel panelWindowName;
        private System.Windows.Forms.Label lblWindowName;

        /// <summary>
        /// Holds the caption/value label pairs and both pictures. The GSD/EDD pairs start hidden
        /// and are shown only by FillControlsFromResource.
        /// </summary>
        private System.Windows.Forms.GroupBox gbxAbout;
        private System.Windows.Forms.PictureBox pictureBoxDevice;
        /// <summary>
        /// Shows the revision parsed from the GSD file for COM_DPV1 drivers. For FF drivers it is
        /// made visible but keeps its designer text.
        /// </summary>
        private System.Windows.Forms.Label lblGDSVerCFVErVal;
        private System.Windows.Forms.Label lblGSDNameEDDVerVal;
        private System.Windows.Forms.Label lblDriverVerVal;
        private System.Windows.Forms.Label lblDriverVal;
        private System.Windows.Forms.Label lblDTMVerVal;
        private System.Windows.Forms.Label lblDTMVal;
        private System.Windows.Forms.Label lblMfrVal;
        private System.Windows.Forms.Label lblGDSVerCFVEr;
        private System.Windows.Forms.Label lblGSDNameEDDVer;
        private System.Windows.Forms.Label lblDriverVer;
        private System.Windows.Forms.Label lblCPRight;
        private System.Windows.Forms.Label lblDTMVer;
        private System.Windows.Forms.Label lblDTM;
        private System.Windows.Forms.Label lblMfr;
        private System.Windows.Forms.PictureBox pictureBoxDRAVEVIO;
        /// <summary>
        /// Shared by the control's hover handlers. lblDriverVal_MouseHover attaches a tip only when
        /// the text overflows, and no code here removes it.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        
        /// <summary>
        /// DLL Function to Register CLASSID
        /// </summary>
        /// <param name="type">The type.</param>
        [ComRegisterFunction]
        [ComVisible(false)]
        private static void RegisterFunction(System.Type type)
        {
            try
            {
                // Opens the CLSID key writable because the subkeys below are added to it. The key
                // is named by the type GUID in braces ("B" format).
                RegistryKey rk = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + type.GUID.ToString("B"), true);

                // Each CreateSubKey opens the subkey if it already exists, so registering twice
                // leaves one set of entries.
                rk.CreateSubKey("Control");
                rk.CreateSubKey(@"Implemented Categories\{40FC6ED4-2438-11CF-A3DB-080036F12502}");
                rk.CreateSubKey("MiscStatus").SetValue("", "131457");
                // The TypeLib default value is the assembly's type library GUID, formatted in
                // braces like the CLSID.
                rk.CreateSubKey("TypeLib").SetValue("", Marshal.GetTypeLibGuidForAssembly(type.Assembly).ToString("B"));

                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
                System.Version v = type.Assembly.GetName().Version;

                rk.CreateSubKey("Version").SetValue("", v.Major.ToString(ci) + "." + v.Minor.ToString(ci));
                // When the caller lacks registry rights, the SecurityException is swallowed and
                // registration silently does nothing.
                rk.Close();
            }
            catch (System.Security.SecurityException)
            {
                // This happens if the user running the register function does not 
                // have enough privileges.
            }
        }

        /// <summary>
        /// DLL Function to Unregister CLASSID
        /// </summary>
        /// <param name="type">The type.</param>
        [ComVisible(false), ComUnregisterFunction]
        private static void Unregisterfunction(System.Type type)
        {
            try
            {
                RegistryKey rk = Microsoft.Win32.Registry.ClassesRoot;
                // Removes the whole CLSID subtree written by RegisterFunction. If the key is
                // absent, the ArgumentException is swallowed, so unregistering twice is harmless.
                rk.DeleteSubKeyTree(@"CLSID\" + type.GUID.ToString("B"));
            }
            catch (System.Security.SecurityException)
            {
                // This happens if the user running the unregister function does not 
                // have enough privileges. 
            }
            catch (System.ArgumentException)
            {
                // This happens if the user tries to unregister your control even if
                // it is not registerred.
            }
        }

        /// <summary>
        /// Provide Debug Services.
        /// </summary>
        private DTGDebuggerHelper objDebugging = DTGDebuggerHelper.GetInstance;

        /// <summary>
        /// Initializes a new instance of the <see cref="DTGAbout"/> class.
        /// </summary>
        public DTGAbout()
        {
            // Must run first, because every statement below touches controls that
            // InitializeComponent creates.
            InitializeComponent();

            // Dlg.GetInstance supplies the installation root, which later builds the GSD file path
            // and the image paths.
            this.objDlg = Dlg.GetInstance;

            // Clicking the header's identification toggle syncs the menu check state and relayouts
            // through dtgHeaderBar1_HeaderClick.
            dtgHeaderBar1.HideIdentificationClick += new EventHandler(dtgHeaderBar1_HeaderClick);

            this.BackColor = Color.White;
        
            this.panelMainApp.BackColor = Color.FromArgb(240,240,240);
            this.panelWindowName.BackColor = Color.FromArgb(240, 240, 240);
            // Both menu items start checked, so the first ShowHeaderBar call sees the
            // toolbar-and-identification case.
            dtgHeaderBar1.IdentficationToolStripMenuItem.Click += new EventHandler(IdentficationToolStripMenuItem_Click);
            dtgHeaderBar1.NavigationToolStripMenuItem.Checked = true;
            dtgHeaderBar1.IdentficationToolStripMenuItem.Checked = true;
            dtgHeaderBar1.ToolBarToolStripMenuItem.Click += new EventHandler(ToolBarToolStripMenuItem_Click);

            // The options button, the file/database items below and the settings items are hidden
            // because the About page offers none of those actions.
            dtgHeaderBar1.EnableButtonOptions = false;
            dtgHeaderBar1.VisibleButtonOptions = false;
            
            dtgHeaderBar1.HelpDTMToolStripMenuItem.Click += new EventHandler(dtgHeaderBar1_HelpButtonClick);
            dtgHeaderBar1.HelpButtonClick += new EventHandler(dtgHeaderBar1_HelpButtonClick);
            this.HelpRequested += new HelpEventHandler(this.onHelpRequested);
            dtgHeaderBar1.PrintButtonClick += new EventHandler(dtgHeaderBar1_PrintButtonClick);
            dtgHeaderBar1.PrintToolStripMenuItem.Click +=new EventHandler(dtgHeaderBar1_PrintButtonClick);
            dtgHeaderBar1.CloseToolStripMenuItem.Click += new EventHandler(dTMCloseToolStripMenuItem_Click);

            dtgHeaderBar1.NewToolStripMenuItem.Visible = false;
            dtgHeaderBar1.ImpFileToolStripMenuItem.Visible = false;
            dtgHeaderBar1.ExpFileToolStripMenuItem.Visible = false;
            dtgHeaderBar1.LoadFromDatabaseToolStripMenuItem.Visible = false;
            dtgHeaderBar1.SaveToDatabaseToolStripMenuItem.Visible = false;
            
            dtgHeaderBar1.UsCrtnStngAllToolStripMenuItem.Visible = false;
            dtgHeaderBar1.UsDftStngToolStripMenuItem.Visible = false;
            dtgHeaderBar1.UsToolStripMenuItem.Visible = false;
            dtgHeaderBar1.ViewSettingToolStripMenuItem.Visible = false;
            // Disabling the identification and navigation buttons here is repeated by the MDI
            // setter. Outside MDI they stay disabled unless other code enables them.
            dtgHeaderBar1.EnableIdentificationButton = false;
            dtgHeaderBar1.EnableNavigationButton = false;
        }

        #region IResource Members

        /// <summary>
        /// Gets the icon from resource.
        /// </summary>
        /// <param name="ResourceId">The resource id.</param>
        /// <returns></returns>
        System.Drawing.Icon IResource.GetIconFromResource(string ResourceId)
        {
            // The IResource members forward to the provider fetched in Init. Before Init, or after
            // Cleanup sets objResource to null, calling them throws NullReferenceException.
            return objResource.GetIconFromResource(ResourceId);
        }

        /// <summary>
        /// Gets the image from resource.
        /// </summary>
        /// <param name="ResourceId">The resource id.</param>
        /// <returns></returns>
        System.Drawing.Image IResource.GetImageFromResource(string ResourceId)
        {
            return objResource.GetImageFromResource(ResourceId);
        }

        /// <summary>
        /// Gets the text from resource.
        /// </summary>
        /// <param name="ResourceId">The resource id.</param>
        /// <returns></returns>
        string IResource.GetTextFromResource(string ResourceId)
        {
            return objResource.GetTextFromResource(ResourceId);
        }

        /// <summary>
        /// Sets to launch the Screen from Main window.
        /// </summary>
        bool IResource.IsLaunchedfromMDI
        {
            set
            {
                // True switches to the embedded layout, and false only checks the navigation
                // button. Setting true does not undo itself if false is set later.
                if (value)
                {
                    // Clearing the menu strip removes every menu item, including the ones whose
                    // Click handlers the constructor wired.
                    dtgHeaderBar1.HeaderBarMenuStrip.Items.Clear();
                    dtgHeaderBar1.EnableIdentificationButton = false; 
                    blnFromMDI = true;
                    dtgStatusBar1.Visible = false;
                    panelStatus.Visible = false;
                    // Moving the content panel to row 1 with a span of 2 lets it cover the status
                    // row, which is hidden just above.
                    tblLPMain.SetRow(tableLayoutPanel1, 1);
                    tblLPMain.SetRowSpan(tableLayoutPanel1, 2);
                    dtgHeaderBar1.ShowOnlyToolBar = true;
                    // Row 0 is absolute, 117 in the designer. It is shrunk to the header's height
                    // once ShowOnlyToolBar has resized it, so no gap stays above the content.
                    tblLPMain.RowStyles[0].Height = dtgHeaderBar1.Height;
                    dtgHeaderBar1.CheckIdentificationButton = false;
                    dtgHeaderBar1.CheckNavigationButton = false;
                    dtgHeaderBar1.HeaderBarToolStripSeparator4.Visible = false;
                    dtgHeaderBar1.HeaderBarToolStripHelpButton.Visible = false;
                    dtgHeaderBar1.HeaderBarToolStripPrintButton.Visible = false;
                    
                }
                else
                {
                    // Only the navigation check changes here. The rest of the standalone layout
                    // keeps its designer and constructor settings.
                    dtgHeaderBar1.CheckNavigationButton=true;
                }
            }
        }

        /// <summary>
        /// Performs the audit trail variable event.
        /// </summary>
        /// <param name="ParameterName">Name of the parameter.</param>
        /// <param name="ChangedFrom">The changed from.</param>
        /// <param name="ChangedTo">The changed to.</param>
        void IResource.PerformAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo)
        {
            //Not Required in Page
        }

        /// <summary>
        /// Updates the state of the parameter data.
        /// </summary>
        /// <param name="ObjectName">Name of the object.</param>
        /// <param name="ParameterState">State of the parameter.</param>
        void IResource.UpdateParameterDataState(string ObjectName, DataState ParameterState)
        {
            //Not Required in Page
        }

        /// <summary>
        /// Determines whether this instance is launched from easy set up.
        /// </summary>
        void IResource.IsLaunchedFromEasySetUp()
        {
            //Not Required in Page
        }

        /// <summary>
        /// Overloaded Nextclicked in Easy Setup.
        /// </summary>
        /// <param name="NextControlIndex">Index of the next control.</param>
        /// <param name="IsLastControl">if set to <c>true</c> [is last control].</param>
        /// <param name="IsError">if set to <c>true</c> [is error].</param>
        void IResource.NextClickedinEasySetup(ref int NextControlIndex, ref bool IsLastControl, ref bool IsError)
        {
            //Not Required in Page
        }

        #endregion

        #region IDTMActiveXControl - FDT 1.0

        /// <summary>
        /// Init function 
        /// </summary>
        /// <param name="invokeId"></param>
        /// <param name="functionCall"></param>
        /// <param name="dtm"></param>
        /// <returns></returns>
        bool Jigfdt.Fdt100.IDtmActiveXControl.Init(string invokeId, string functionCall, Jigfdt.Fdt100.IDtm dtm)
        {
            try
            {
                // A null dtm fails without touching any state, so Init can be retried.
                if (dtm == null) return false;

                this.strInvokeId = invokeId;
                // The dtm must also implement IFDTManagerCallback. Otherwise the cast throws
                // InvalidCastException, which the catch below traces and rethrows.
                this.objFDTManagerRef = (IFDTManagerCallback)dtm;
                // Set before the view is registered, because SetAppletItemManagRef reads
                // objResource for labels and must find it already assigned.
                this.objResource = (IResource)this.objFDTManagerRef.FetchStartAlwaysView();
                // A local copy of the interface is needed because the register and start calls
                // take the view by ref.
                this.objView = this;

                // Registration hands the view to the manager. On false, a trace is logged and Init
                // fails before any applet item manager is fetched here.
                if (this.objFDTManagerRef.InvokeSVAppletRegisterView(ref objView, this.strInvokeId, functionCall) == false)
                {
                    objDebugging.DTGTraceMessage(this.Name, Severity.Error, " DTGABout IntialiZation Failed");
                    return false;
                }
                this.objAppletItemManager = this.objFDTManagerRef.FetchAppletItemmanager();
                // Starts the form under its full type name. Any code other than S_OK makes Init
                // return false, after the view is already registered.
                if (this.objAppletItemManager.fncStartFormbyRef(ref objView, "DRAVEVIO.DTM500.Library.DTGAbout") != GeneralCodes.S_OK)
                    return false;
                
                // Lets the hidden item-handler control bind to the same manager as this view.
                dtgCtrlItemHandler1.Register(this.objAppletItemManager, this);

                // Init can arrive off the UI thread. In that case the resize is posted to the
                // control's thread with BeginInvoke and runs after Init returns true.
                if (this.InvokeRequired)
                    this.BeginInvoke(new MethodInvoker(this.ApplySize));
                else
                    this.ApplySize();

                return true;
            }
            catch (Exception E)
            {
                // The catch traces the message and stack, then rethrows the inner exception if
                // there is one, or else the original exception.
                objDebugging.DTGTraceMessage(this.Name, Severity.Critical, E.Message + " " + E.StackTrace);
                if (E.InnerException != null)
                    throw E.InnerException;
                throw;
            }
        }


        /// <summary>
        /// Actions to be executed before applet closing
        /// </summary>
        /// <returns></returns>
        bool Jigfdt.Fdt100.IDtmActiveXControl.PrepareToRelease()
        {
            try
            {
                // Unregistering is skipped when no manager was ever set, but Cleanup still runs.
                // Cleanup is idempotent, so PrepareToRelease can be called repeatedly.
                if (this.objAppletItemManager != null)
                    this.objAppletItemManager.fncUnRegisterView(this);
                Cleanup();
                return true;
            }
            catch (NullReferenceException Ex)
            {
                // Only a NullReferenceException is turned into false. Any other exception from
                // unregistering or Cleanup reaches the caller.
                this.objDebugging.DTGTraceMessage(this.Name, Severity.Critical, Ex.Message + "  " + Ex.StackTrace);
                return false;
            }
        }

        #endregion

        #region FDT 1.0

        /// <summary>
        /// Set the AppletItemManager for this View. This Function is only called by
        /// the Applet Itemmanager during the InvokeSVRegisterAppletView call.
        /// </summary>
        /// <param name="lViewHandle"></param>
        /// <param name="clsAppletItemManager"></param>
        /// <returns></returns>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            try
            {
                // The manager and view handle are stored first because every call below, and later
                // Release and NotifyChanged, go through them.
                this.objAppletItemManager = clsAppletItemManager;
                this.intMyViewHandle = lViewHandle;
                IDDManager objDDManager;
                string strDriverNickname, strGSDFileName, strFilePath;
                string strEDDFile, strCFVersion;
                int intCountIndex;
                //Retreving DD Manager from AppletItemManager
                objDDManager = objAppletItemManager.DDManagInst;
                strDriverNickname = string.Empty;
                strGSDFileName = string.Empty;
                strEDDFile = string.Empty;
                strFilePath = string.Empty;

                int intContIndex = -1;
                GeneralCodes FCODE = GeneralCodes.S_OK;
                // Each assignment replaces FCODE. Only the result of the view registration at the
                // next step decides the returned ViewResult. The two handles are kept for Release.
                FCODE = this.objAppletItemManager.GetItemHandle("&&private_FDT&&FDT_InvokeId", out intFDTInvokeIdHdl);
                FCODE = this.objAppletItemManager.GetItemHandle("&&private_FDT&&FDT_Operation", out intFDTOperationHdl);

                // The constant 9 passed here is the value NotifyChanged tests lStateInfo against
                // to recognise the prepare-to-release item.
                FCODE = this.objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&PreparetoRelease", false, intMyViewHandle, ref intContIndex, USR_PREP_TO_RELEASE,0);
                
                // strDriverNickname is reused below for the driver version and the interface
                // parent, so each read replaces the previous value.
                objDDManager.GetGeneralString("Nickname", out strDriverNickname);
                lblDriverVal.Text = strDriverNickname;
                // The DTM version comes from the local machine registry value. When the value is
                // missing but the key exists, the empty default is shown.
                string DTMVer = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\DRAVEVIO\DRAVEVIO DTM500", "DTM Version", string.Empty).ToString();
                lblDTMVerVal.Text = DTMVer;
                bool blnFormat;
                blnFormat = true;
                if (DTMVer.Split('.').Length > 3)
                {
                    blnFormat = false;
                }
                objDDManager.GetGeneralString("DTMVersion", out strDriverNickname);
                if (blnFormat == true)
                {
                    intCountIndex = strDriverNickname.LastIndexOf('.');
                    strDriverNickname = strDriverNickname.Substring(0, intCountIndex);
                }
                lblDriverVerVal.Text = strDriverNickname;

                lblMfrVal.Text = objResource.GetTextFromResource("DTGAbout_Mnfr");
                lblDTMVal.Text = objResource.GetTextFromResource("DTM500");
                lblCPRight.Text = objResource.GetTextFromResource("DTGAbout_CopyRight");
                objDDManager.GetGeneralString("InterfaceParent", out strDriverNickname);

                // COM_DPV1 is matched without regard to case, whereas "FF" below is matched
                // exactly. Any other interface leaves both flags false, and the GSD/EDD labels
                // stay hidden.
                if (strDriverNickname.Equals("COM_DPV1", StringComparison.InvariantCultureIgnoreCase) == true)
                {
                    blnGSD = true;
                    objDDManager.GetGeneralFilename("GSDFile", out strGSDFileName);
                    lblGSDNameEDDVerVal.Text = strGSDFileName;
                    // The GSD file is read from the XML\FDT folder under the installation root. If
                    // the file is missing, the file name is still shown but the version label
                    // keeps its designer text.
                    strEDDFile = this.objDlg.GetInstallationRoot + @"XML\FDT\" + strGSDFileName;
                    if (System.IO.File.Exists(strEDDFile))
                    {
                        String[] strLineread = System.IO.File.ReadAllLines(strEDDFile);
                        // Stops at the first line that contains "Revision" and no underscore.
                        // Lines such as "Revision_x" are skipped, and if no line qualifies the
                        // label is left unchanged.
                        for (int intCounter = strLineread.GetLowerBound(0); intCounter <= strLineread.GetUpperBound(0); intCounter++)
                        {
                            if (strLineread[intCounter].Contains("Revision") && !strLineread[intCounter].Contains("_"))
                            {
                                strCFVersion = strLineread[intCounter];
                                // Takes the text after the first '=' only when '=' is past
                                // position 0. A line starting with '=' is used whole.
                                if (strLineread[intCounter].IndexOf("=") > 0)
                                {
                                    strCFVersion = strCFVersion.Substring(strLineread[intCounter].IndexOf("=") + 1);
                                }
                                // Whitespace is trimmed before quotes and backslashes. For
                                // example, Revision = "V1.2" gives ` "V1.2"`, then `"V1.2"`, then
                                // V1.2.
                                char[] trimSeperators = { '"', '\\' };
                                strCFVersion = strCFVersion.Trim();
                                lblGDSVerCFVErVal.Text = strCFVersion.Trim(trimSeperators);
                                break;
                            }
                        }
                        strLineread = null;
                    }
                }
                else if (strDriverNickname.Equals("FF") == true)
                {
                    // For FF only the flag is set. FillControlsFromResource then shows the EDD
                    // captions beside the value labels' designer text.
                    blnEDD = true;
                }

               
                // Runs after the flags are set, because it chooses the GSD or EDD captions from
                // them.
                FillControlsFromResource();
                pictureBoxDevice.SizeMode = PictureBoxSizeMode.Zoom;
                pictureBoxDRAVEVIO.SizeMode = PictureBoxSizeMode.Zoom;
                strGSDFileName = string.Empty;
                strFilePath = string.Empty;
                // The device picture's file name comes from the DD manager, and the picture is
                // loaded from the Resources folder under the installation root.
                objDDManager.GetGeneralFilename("PictureFile", out strGSDFileName);
                objDDManager = null;
                strFilePath = this.objDlg.GetInstallationRoot + @"Resources\" + strGSDFileName;
                strFilePath = strFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                // Image.FromFile keeps the file open until the image is disposed, which Cleanup
                // does. A missing file throws FileNotFoundException into the catch.
                pictureBoxDevice.Image = Image.FromFile(strFilePath); 
                strFilePath = this.objDlg.GetInstallationRoot + @"Resources\DRAVEVIO_Std.gif";
                strFilePath = strFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                pictureBoxDRAVEVIO.Image = Image.FromFile(strFilePath); 

                // Reflects only FCODE from the view registration. Label filling and image loading
                // can only fail by throwing.
                return FCODE == GeneralCodes.S_OK ? ViewResult.S_OK : ViewResult.E_FAIL;
            }
            catch (Exception Ex)
            {
                // The exception is traced with its message and stack, then the inner exception is
                // rethrown if there is one, or else the original.
                objDebugging.DTGTraceMessage(this.Name, Severity.Critical, Ex.Message + Ex.StackTrace);
                if (Ex.InnerException != null)
                    throw Ex.InnerException;
                throw;
            }
        }

        /// <summary>
        /// Perfoms validation and closing functions of the screen.
        /// </summary>
        /// <param name="lAppletItemHandle"></param>
        /// <param name="bShadowValue"></param>
        /// <param name="lStateInfo"></param>
        /// <param name="lUserlong"></param>
        /// <returns></returns>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            // Only the prepare-to-release notification is acted on. Every other change is
            // acknowledged with S_OK.
            if (lStateInfo == DTGAbout.USR_PREP_TO_RELEASE)
            {
                bool bolPrepareRel = false;
                // The item's boolean value is read, and the close request is written only when
                // that value is true.
                this.objAppletItemManager.fncGetBooleanValue(lAppletItemHandle, ref bolPrepareRel);
                if (bolPrepareRel)
                    Release();
            }
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Not used.
        /// </summary>
        /// <returns></returns>
        ViewResult IView.Show()
        {
            // Show and Hide do nothing, so the host's visibility calls leave the control
            // unchanged.
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Not used.
        /// </summary>
        /// <returns></returns>
        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Frees the memory.
        /// </summary>
        /// <returns></returns>
        ViewResult IView.Destroy()
        {
            // After Cleanup has set the manager to null, Destroy writes nothing, so Destroy
            // following PrepareToRelease sends no second close request.
            if (this.objAppletItemManager != null)
                this.Release();
            return ViewResult.S_OK;
        }

        #endregion

        /// <summary>
        /// Methods to resize the control.
        /// </summary>
        private void ApplySize()
        {
            // Sets the size to 698 by 286, which replaces the designer's 678 by 704.
            this.Size = (Size)new Point(698, 286);
        }

        /// <summary>
        /// Release function which updates FDTInvokeIdHdl and FDTOperation 
        /// </summary>
        private void Release()
        {
            if (this.objAppletItemManager != null)
            {
                // Writes the stored invoke id first, then the close-request operation string. A
                // failed write is only traced, and the second write is still attempted.
                if (this.objAppletItemManager.fncPutStringValue(intFDTInvokeIdHdl, this.strInvokeId) != GeneralCodes.S_OK)
                    objDebugging.DTGTraceMessage(this.Name, Severity.Critical,
                        "Updating AppletItems in ActiveX - FDTInvokeIdHdl FAILED");
                if (this.objAppletItemManager.fncPutStringValue(intFDTOperationHdl, "IFdtActiveX::CloseActiveXControlRequest") != GeneralCodes.S_OK)
                    objDebugging.DTGTraceMessage(this.Name, Severity.Critical,
                        "Updating AppletItems in ActiveX - FDTOperationHdl FAILED");
            }
        }

       /// <summary>
        /// Show HeaderBar
        /// </summary>
        private void ShowHeaderBar()
        {
            // Maps the two menu checks to one header mode. Toolbar and identification sets
            // ShowMenuAndIdent to false, toolbar alone sets ShowMenuAndTool, identification alone
            // sets ShowMenuAndIdent, and neither sets ShowOnlyMenuBar.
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
                {
                    dtgHeaderBar1.ShowOnlyMenuBar = true;
                }
            }
            // The header's height changes with its mode, so row 0 is resized afterwards to keep
            // the content directly below it.
            tblLPMain.RowStyles[0].Height = dtgHeaderBar1.Height;
        }
           

        /// <summary>
        /// Gets the label text from Resource file.
        /// </summary>
        private void FillControlsFromResource()
        {
            // Without a resource provider, every label keeps its designer text.
            if (objResource == null)
                return;

            lblWindowName.Text = objResource.GetTextFromResource("DTGABout");
            this.Text = objResource.GetTextFromResource("DTGABout");
            lblMfr.Text = objResource.GetTextFromResource("DTGAbout_Manufacturer");
            lblDriverVer.Text = objResource.GetTextFromResource("DTG_ABOUT_DTM");
            lblDTM.Text = objResource.GetTextFromResource("DTGABOUT_GENERATION");
            lblDTMVer.Text = objResource.GetTextFromResource("DTGAbout_DTM_LIBRARY");

            // GSD takes precedence if both flags were set. When neither is set, the four GSD/EDD
            // labels stay hidden as in the designer.
            if (blnGSD)
            {
                lblGSDNameEDDVer.Visible = true;
                lblGDSVerCFVEr.Visible = true;
                lblGDSVerCFVErVal.Visible = true;
                lblGSDNameEDDVerVal.Visible = true;

                lblGSDNameEDDVer.Text = objResource.GetTextFromResource("DTGAbout_GSDName");
                lblGDSVerCFVEr.Text = objResource.GetTextFromResource("DTGAbout_GSDVersion");
            }
            else if (blnEDD)
            {
                lblGSDNameEDDVer.Visible = true;
                lblGDSVerCFVEr.Visible = true;
                lblGDSVerCFVErVal.Visible = true;
                lblGSDNameEDDVerVal.Visible = true;

                lblGSDNameEDDVer.Text = objResource.GetTextFromResource("DTGAbout_EDDVer");
                lblGDSVerCFVEr.Text = objResource.GetTextFromResource("DTGAbout_CFVer");
            }
            dtgButtonControl1.Button4Text = objResource.GetTextFromResource("DTGAbout_OK");
        }

        /// <summary>
        /// Checking Width of Label.
        /// </summary>
        /// <param name="objLabel"></param>
        /// <returns></returns>
        private bool CheckWidth(Label objLabel)
        {
            bool blnStatus = false;
            // Measures with the control's Font rather than the label's own font. The label's
            // Graphics is used so the measurement matches its device.
            Graphics objGraphics = objLabel.CreateGraphics();
            SizeF objDevSize = objGraphics.MeasureString(objLabel.Text, this.Font);
            // The label's size is used as AutoSize set it.
            SizeF objPreSize = (SizeF)objLabel.Size;

            // Two pixels of slack. For example, text measured at 120.4 in a 122-wide label gives
            // 122.4 > 122, so it counts as too wide.
            if (objDevSize.Width + 2 > objPreSize.Width)
                blnStatus = true;

            // Disposed explicitly because CreateGraphics allocates a GDI object on each hover.
            objGraphics.Dispose();
            return blnStatus;
        }
        #region Events

        /// <summary>
        /// Help Events
        /// </summary> 
        private void onHelpRequested(object sender, HelpEventArgs hlpevent)
        {
        }

        /// <summary>
        /// Close button click Event.
        /// </summary>
        private void dTMCloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing from the menu only sends the close request. View unregistration and Cleanup
            // happen when the host calls PrepareToRelease.
            Release();
        }
         
        /// <summary>
        /// Print button click Event.
        /// </summary>
        private void dtgHeaderBar1_PrintButtonClick(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// Help button click Event.
        /// </summary>
        private void dtgHeaderBar1_HelpButtonClick(object sender, EventArgs e) 
        {

        }

        /// <summary>
        /// Tool Bar Menu Item Click
        /// </summary>
        private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggling the toolbar item relies on the menu's own check state, which ShowHeaderBar
            // reads.
            ShowHeaderBar();
        }

         /// <summary>
        /// Identification Menu Item Click
        /// </summary>
        private void IdentficationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirrors the menu check onto the header button before relayout, so both controls show
            // the same state.
            if (dtgHeaderBar1.IdentficationToolStripMenuItem.Checked == true)
            {
                dtgHeaderBar1.CheckIdentificationButton = true;
            }
            else
            {
                dtgHeaderBar1.CheckIdentificationButton = false;
            }
            ShowHeaderBar();
         }

        /// <summary>
        /// Header Click
        /// </summary>
        private void dtgHeaderBar1_HeaderClick(object sender, EventArgs e)
        {
               // The reverse of the menu handler. The button state drives the menu check, then the
               // header is laid out again.
               if (dtgHeaderBar1.CheckIdentificationButton == true)
               {
                    dtgHeaderBar1.IdentficationToolStripMenuItem.CheckState = CheckState.Checked ;
               }
               else
               {
                   dtgHeaderBar1.IdentficationToolStripMenuItem.CheckState = CheckState.Unchecked;
               }
               ShowHeaderBar();

         }
        
        /// <summary>
        /// OK to close the screen
        /// </summary>
        private void OK_ButtonClick(object sender, EventArgs e)
        {
            // Bound to Button1Click in the designer, so the visible first button sends the same
            // close request as the Close menu.
            Release();
        }
        
        /// <summary>
        /// Shows the full driver name as tooltip when the label is too narrow.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblDriverVal_MouseHover(object sender, System.EventArgs e)
        {
            // The tooltip is attached only when the bold driver name is clipped, judged by
            // CheckWidth.
            if (CheckWidth(lblDriverVal))
            {
                toolTip.SetToolTip(lblDriverVal, lblDriverVal.Text);
            }
        }

        #endregion
 
        #region Cleanup code

        /// <summary>
        /// Cleanup of unmanaged resources
        /// </summary>
        void IDisposable.Dispose()
        {
            // The class re-implements IDisposable explicitly, so disposing through an IDisposable
            // reference runs Cleanup here rather than Dispose(bool).
            Cleanup();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleanup of unmanaged resources
        /// </summary>
        private void Cleanup()
        {
            // The flag makes Cleanup run once. PrepareToRelease and IDisposable.Dispose can both
            // call it safely.
            if (!blnIsDisposed)
            {
                // Disposing the images releases the files Image.FromFile kept open, before the
                // picture boxes themselves are disposed.
                imageList1.Images.Clear();
                imageList1.Dispose();
                if (pictureBoxDevice.Image != null)
                    pictureBoxDevice.Image.Dispose();
                pictureBoxDevice.Dispose();
                if (pictureBoxDRAVEVIO.Image != null)
                    pictureBoxDRAVEVIO.Image.Dispose();
                pictureBoxDRAVEVIO.Dispose();
                // After this, Release and Destroy do nothing because the manager is null.
                // IResource calls throw because objResource is null.
                objAppletItemManager = null;
                objResource = null;
                objDebugging = null;
                objView = null;
                objFDTManagerRef = null;
                objDlg = null;
                blnIsDisposed = true;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container, which disposes imageList1 and toolTip. The base call
            // then disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion 

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DTGAbout));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelMainApp = new System.Windows.Forms.Panel();
            this.gbxAbout = new System.Windows.Forms.GroupBox();
            this.pictureBoxDRAVEVIO = new System.Windows.Forms.PictureBox();
            this.lblGDSVerCFVErVal = new System.Windows.Forms.Label();
            this.lblGSDNameEDDVerVal = new System.Windows.Forms.Label();
            this.lblDriverVerVal = new System.Windows.Forms.Label();
            this.lblDriverVal = new System.Windows.Forms.Label();
            this.lblDTMVerVal = new System.Windows.Forms.Label();
            this.lblDTMVal = new System.Windows.Forms.Label();
            this.lblMfrVal = new System.Windows.Forms.Label();
            this.lblGDSVerCFVEr = new System.Windows.Forms.Label();
            this.lblGSDNameEDDVer = new System.Windows.Forms.Label();
            this.lblDriverVer = new System.Windows.Forms.Label();
            this.lblCPRight = new System.Windows.Forms.Label();
            this.lblDTMVer = new System.Windows.Forms.Label();
            this.lblDTM = new System.Windows.Forms.Label();
            this.lblMfr = new System.Windows.Forms.Label();
            this.pictureBoxDevice = new System.Windows.Forms.PictureBox();
            this.dtgButtonControl1 = new DTGButtonControl();
            this.panelWindowName = new System.Windows.Forms.Panel();
            this.lblWindowName = new System.Windows.Forms.Label();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.dtgStatusBar1 = new DTGStatusBar();
            this.tblLPMain = new System.Windows.Forms.TableLayoutPanel();
            this.dtgHeaderBar1 = new DTGHeaderBar();
            this.dtgCtrlItemHandler1 = new DTGCtrlItemHandler();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panelMainApp.SuspendLayout();
            this.gbxAbout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDRAVEVIO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).BeginInit();
            this.panelWindowName.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.tblLPMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panelMainApp, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dtgButtonControl1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelWindowName, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 117);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(678, 561);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panelMainApp
            // 
            this.panelMainApp.AutoScroll = true;
            this.panelMainApp.AutoScrollMargin = new System.Drawing.Size(0, 16);
            this.panelMainApp.BackColor = Color.FromArgb(240,240,240);
            this.panelMainApp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMainApp.Controls.Add(this.gbxAbout);
            this.panelMainApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainApp.Location = new System.Drawing.Point(0, 29);
            this.panelMainApp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.panelMainApp.Name = "panelMainApp";
            this.panelMainApp.Size = new System.Drawing.Size(678, 495);
            this.panelMainApp.TabIndex = 0;
            // 
            // gbxAbout
            // 
            this.gbxAbout.Controls.Add(this.pictureBoxDRAVEVIO);
            this.gbxAbout.Controls.Add(this.lblGDSVerCFVErVal);
            this.gbxAbout.Controls.Add(this.lblGSDNameEDDVerVal);
            this.gbxAbout.Controls.Add(this.lblDriverVerVal);
            this.gbxAbout.Controls.Add(this.lblDriverVal);
            this.gbxAbout.Controls.Add(this.lblDTMVerVal);
            this.gbxAbout.Controls.Add(this.lblDTMVal);
            this.gbxAbout.Controls.Add(this.lblMfrVal);
            this.gbxAbout.Controls.Add(this.lblGDSVerCFVEr);
            this.gbxAbout.Controls.Add(this.lblGSDNameEDDVer);
            this.gbxAbout.Controls.Add(this.lblDriverVer);
            this.gbxAbout.Controls.Add(this.lblCPRight);
            this.gbxAbout.Controls.Add(this.lblDTMVer);
            this.gbxAbout.Controls.Add(this.lblDTM);
            this.gbxAbout.Controls.Add(this.lblMfr);
            this.gbxAbout.Controls.Add(this.pictureBoxDevice);
            this.gbxAbout.Location = new System.Drawing.Point(18, 12);
            this.gbxAbout.Name = "gbxAbout";
            this.gbxAbout.Size = new System.Drawing.Size(625, 289);
            this.gbxAbout.TabIndex = 0;
            this.gbxAbout.TabStop = false;
            // 
            // pictureBoxDRAVEVIO
            // 
            this.pictureBoxDRAVEVIO.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxDRAVEVIO.Location = new System.Drawing.Point(554, 16);
            this.pictureBoxDRAVEVIO.Name = "pictureBoxDRAVEVIO";
            this.pictureBoxDRAVEVIO.Size = new System.Drawing.Size(54, 39);
            this.pictureBoxDRAVEVIO.TabIndex = 65;
            this.pictureBoxDRAVEVIO.TabStop = false;
            // 
            // lblGDSVerCFVErVal
            // 
            this.lblGDSVerCFVErVal.AutoSize = true;
            this.lblGDSVerCFVErVal.BackColor = System.Drawing.Color.Transparent;
            this.lblGDSVerCFVErVal.Location = new System.Drawing.Point(327, 217);
            this.lblGDSVerCFVErVal.Name = "lblGDSVerCFVErVal";
            this.lblGDSVerCFVErVal.Size = new System.Drawing.Size(43, 13);
            this.lblGDSVerCFVErVal.TabIndex = 64;
            this.lblGDSVerCFVErVal.Text = "1.00.00";
            this.lblGDSVerCFVErVal.Visible = false;
            // 
            // lblGSDNameEDDVerVal
            // 
            this.lblGSDNameEDDVerVal.AutoSize = true;
            this.lblGSDNameEDDVerVal.BackColor = System.Drawing.Color.Transparent;
            this.lblGSDNameEDDVerVal.Location = new System.Drawing.Point(327, 195);
            this.lblGSDNameEDDVerVal.Name = "lblGSDNameEDDVerVal";
            this.lblGSDNameEDDVerVal.Size = new System.Drawing.Size(66, 13);
            this.lblGSDNameEDDVerVal.TabIndex = 63;
            this.lblGSDNameEDDVerVal.Text = "<DRAVEVIO.GSD>";
            this.lblGSDNameEDDVerVal.Visible = false;
            // 
            // lblDriverVerVal
            // 
            this.lblDriverVerVal.AutoSize = true;
            this.lblDriverVerVal.BackColor = System.Drawing.Color.Transparent;
            this.lblDriverVerVal.Location = new System.Drawing.Point(327, 173);
            this.lblDriverVerVal.Name = "lblDriverVerVal";
            this.lblDriverVerVal.Size = new System.Drawing.Size(85, 13);
            this.lblDriverVerVal.TabIndex = 62;
            this.lblDriverVerVal.Text = "<Driver Version>";
            // 
            // lblDriverVal
            // 
            this.lblDriverVal.AutoSize = true;
            this.lblDriverVal.BackColor = System.Drawing.Color.Transparent;
            this.lblDriverVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDriverVal.Location = new System.Drawing.Point(235, 75);
            this.lblDriverVal.Name = "lblDriverVal";
            this.lblDriverVal.Size = new System.Drawing.Size(55, 13);
            this.lblDriverVal.TabIndex = 61;
            this.lblDriverVal.Text = "<Driver>";
            this.lblDriverVal.MouseHover += new System.EventHandler(this.lblDriverVal_MouseHover);
            // 
            // lblDTMVerVal
            // 
            this.lblDTMVerVal.AutoSize = true;
            this.lblDTMVerVal.BackColor = System.Drawing.Color.Transparent;
            this.lblDTMVerVal.Location = new System.Drawing.Point(327, 151);
            this.lblDTMVerVal.Name = "lblDTMVerVal";
            this.lblDTMVerVal.Size = new System.Drawing.Size(81, 13);
            this.lblDTMVerVal.TabIndex = 60;
            this.lblDTMVerVal.Text = "<DTM Version>";
            // 
            // lblDTMVal
            // 
            this.lblDTMVal.AutoSize = true;
            this.lblDTMVal.BackColor = System.Drawing.Color.Transparent;
            this.lblDTMVal.Location = new System.Drawing.Point(327, 129);
            this.lblDTMVal.Name = "lblDTMVal";
            this.lblDTMVal.Size = new System.Drawing.Size(43, 13);
            this.lblDTMVal.TabIndex = 59;
            this.lblDTMVal.Text = "<DTM>";
            // 
            // lblMfrVal
            // 
            this.lblMfrVal.AutoSize = true;
            this.lblMfrVal.BackColor = System.Drawing.Color.Transparent;
            this.lblMfrVal.Location = new System.Drawing.Point(327, 107);
            this.lblMfrVal.Name = "lblMfrVal";
            this.lblMfrVal.Size = new System.Drawing.Size(82, 13);
            this.lblMfrVal.TabIndex = 58;
            this.lblMfrVal.Text = "<Manufacturer>";
            // 
            // lblGDSVerCFVEr
            // 
            this.lblGDSVerCFVEr.AutoSize = true;
            this.lblGDSVerCFVEr.BackColor = System.Drawing.Color.Transparent;
            this.lblGDSVerCFVEr.Location = new System.Drawing.Point(234, 217);
            this.lblGDSVerCFVEr.Name = "lblGDSVerCFVEr";
            this.lblGDSVerCFVEr.Size = new System.Drawing.Size(97, 13);
            this.lblGDSVerCFVEr.TabIndex = 57;
            this.lblGDSVerCFVEr.Text = "GSD EDD Version:";
            this.lblGDSVerCFVEr.Visible = false;
            // 
            // lblGSDNameEDDVer
            // 
            this.lblGSDNameEDDVer.AutoSize = true;
            this.lblGSDNameEDDVer.BackColor = System.Drawing.Color.Transparent;
            this.lblGSDNameEDDVer.Location = new System.Drawing.Point(234, 195);
            this.lblGSDNameEDDVer.Name = "lblGSDNameEDDVer";
            this.lblGSDNameEDDVer.Size = new System.Drawing.Size(78, 13);
            this.lblGSDNameEDDVer.TabIndex = 56;
            this.lblGSDNameEDDVer.Text = "GSD EDD File:";
            this.lblGSDNameEDDVer.Visible = false;
            // 
            // lblDriverVer
            // 
            this.lblDriverVer.AutoSize = true;
            this.lblDriverVer.BackColor = System.Drawing.Color.Transparent;
            this.lblDriverVer.Location = new System.Drawing.Point(235, 173);
            this.lblDriverVer.Name = "lblDriverVer";
            this.lblDriverVer.Size = new System.Drawing.Size(76, 13);
            this.lblDriverVer.TabIndex = 55;
            this.lblDriverVer.Text = "Driver Version:";
            // 
            // lblCPRight
            // 
            this.lblCPRight.AutoSize = true;
            this.lblCPRight.BackColor = System.Drawing.Color.Transparent;
            this.lblCPRight.Location = new System.Drawing.Point(235, 262);
            this.lblCPRight.Name = "lblCPRight";
            this.lblCPRight.Size = new System.Drawing.Size(87, 13);
            this.lblCPRight.TabIndex = 53;
            this.lblCPRight.Text = "Copyright © DRAVEVIO";
            // 
            // lblDTMVer
            // 
            this.lblDTMVer.AutoSize = true;
            this.lblDTMVer.BackColor = System.Drawing.Color.Transparent;
            this.lblDTMVer.Location = new System.Drawing.Point(234, 151);
            this.lblDTMVer.Name = "lblDTMVer";
            this.lblDTMVer.Size = new System.Drawing.Size(72, 13);
            this.lblDTMVer.TabIndex = 52;
            this.lblDTMVer.Text = "DTM Version:";
            // 
            // lblDTM
            // 
            this.lblDTM.AutoSize = true;
            this.lblDTM.BackColor = System.Drawing.Color.Transparent;
            this.lblDTM.Location = new System.Drawing.Point(234, 129);
            this.lblDTM.Name = "lblDTM";
            this.lblDTM.Size = new System.Drawing.Size(34, 13);
            this.lblDTM.TabIndex = 51;
            this.lblDTM.Text = "DTM:";
            // 
            // lblMfr
            // 
            this.lblMfr.AutoSize = true;
            this.lblMfr.BackColor = System.Drawing.Color.Transparent;
            this.lblMfr.Location = new System.Drawing.Point(234, 107);
            this.lblMfr.Name = "lblMfr";
            this.lblMfr.Size = new System.Drawing.Size(73, 13);
            this.lblMfr.TabIndex = 50;
            this.lblMfr.Text = "Manufacturer:";
            // 
            // pictureBoxDevice
            // 
            this.pictureBoxDevice.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxDevice.Location = new System.Drawing.Point(18, 46);
            this.pictureBoxDevice.Name = "pictureBoxDevice";
            this.pictureBoxDevice.Size = new System.Drawing.Size(189, 229);
            this.pictureBoxDevice.TabIndex = 34;
            this.pictureBoxDevice.TabStop = false;
            // 
            // dtgButtonControl1
            // 
            this.dtgButtonControl1.BackColor = Color.FromArgb(240, 240, 240);
            this.dtgButtonControl1.BorderStyle = BorderStyle.FixedSingle;
            this.dtgButtonControl1.Button1Enabled = true;
            this.dtgButtonControl1.Button1Text = "DTGBUTTONCONTROL_CLOSE";
            this.dtgButtonControl1.Button2Enabled = false;
            this.dtgButtonControl1.Button2Text = "DTGBUTTONCONTROL_CLOSE";
            this.dtgButtonControl1.Button3Enabled = false;
            this.dtgButtonControl1.Button3Text = "DTGBUTTONCONTROL_CLOSE";
            this.dtgButtonControl1.Button4Enabled = false;
            this.dtgButtonControl1.Button4Text = "DTGBUTTONCONTROL_CLOSE";
            this.dtgButtonControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgButtonControl1.Location = new System.Drawing.Point(0, 528);
            this.dtgButtonControl1.Margin = new System.Windows.Forms.Padding(0);
            this.dtgButtonControl1.Name = "dtgButtonControl1";
            this.dtgButtonControl1.ShowButton1 = true;
            this.dtgButtonControl1.ShowButton2 = false;
            this.dtgButtonControl1.ShowButton3 = false;
            this.dtgButtonControl1.ShowButton4 = false;
            this.dtgButtonControl1.Size = new System.Drawing.Size(678, 33);
            this.dtgButtonControl1.TabIndex = 1;
            this.dtgButtonControl1.Button1Click += new System.EventHandler(this.OK_ButtonClick);
            // 
            // panelWindowName
            // 
            this.panelWindowName.BackColor = Color.FromArgb(240, 240, 240);
            this.panelWindowName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWindowName.Controls.Add(this.lblWindowName);
            this.panelWindowName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWindowName.Location = new System.Drawing.Point(0, 0);
            this.panelWindowName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.panelWindowName.Name = "panelWindowName";
            this.panelWindowName.Size = new System.Drawing.Size(678, 25);
            this.panelWindowName.TabIndex = 2;
            // 
            // lblWindowName
            // 
            this.lblWindowName.AutoSize = true;
            this.lblWindowName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWindowName.Location = new System.Drawing.Point(20, 3);
            this.lblWindowName.Name = "lblWindowName";
            this.lblWindowName.Size = new System.Drawing.Size(88, 16);
            this.lblWindowName.TabIndex = 0;
            this.lblWindowName.Text = "DTGAbout1";
            // 
            // panelStatus
            // 
            this.panelStatus.BackColor = System.Drawing.SystemColors.Control;
            this.panelStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStatus.Controls.Add(this.dtgStatusBar1);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStatus.Location = new System.Drawing.Point(0, 682);
            this.panelStatus.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(678, 22);
            this.panelStatus.TabIndex = 1;
            // 
            // dtgStatusBar1
            // 
            this.dtgStatusBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtgStatusBar1.BackgroundImage")));
            this.dtgStatusBar1.ChangeDirectOnDevice = false;
            this.dtgStatusBar1.CommunicationActive = false;
            this.dtgStatusBar1.CommunicationInProgress = false;
            this.dtgStatusBar1.ConnectionState = ConnectionState.Disconnected_Disturbed;
            this.dtgStatusBar1.CustomSequenceRegiser = false;
            this.dtgStatusBar1.DataSetSource = DataSource.Device;
            this.dtgStatusBar1.DeviceDiagnosisStatus = DeviceDiagnosisStatus.DiagnosisDEActivated;
            this.dtgStatusBar1.DirectMode = false;
            this.dtgStatusBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgStatusBar1.InstanceDataSet = InstanceDataSet.InitialDataSet;
            this.dtgStatusBar1.Location = new System.Drawing.Point(0, 0);
            this.dtgStatusBar1.Margin = new System.Windows.Forms.Padding(0);
            this.dtgStatusBar1.Name = "dtgStatusBar1";
            this.dtgStatusBar1.ProgressBarMaximum = 100;
            this.dtgStatusBar1.ProgressBarMinimum = 0;
            this.dtgStatusBar1.ProgressBarValue = 0;
            this.dtgStatusBar1.SequenceObjects = new string[0];
            this.dtgStatusBar1.Size = new System.Drawing.Size(676, 44);
            this.dtgStatusBar1.TabIndex = 0;
            this.dtgStatusBar1.UserRole = "";
            // 
            // tblLPMain
            // 
            this.tblLPMain.AutoScroll = true;
            this.tblLPMain.ColumnCount = 1;
            this.tblLPMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLPMain.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tblLPMain.Controls.Add(this.panelStatus, 0, 2);
            this.tblLPMain.Controls.Add(this.dtgHeaderBar1, 0, 0);
            this.tblLPMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLPMain.Location = new System.Drawing.Point(0, 0);
            this.tblLPMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblLPMain.Name = "tblLPMain";
            this.tblLPMain.RowCount = 3;
            this.tblLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tblLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblLPMain.Size = new System.Drawing.Size(678, 704);
            this.tblLPMain.TabIndex = 7;
            // 
            // dtgHeaderBar1
            // 
            this.dtgHeaderBar1.BackColor = System.Drawing.Color.White;
            this.dtgHeaderBar1.CheckDataBase = false;
            this.dtgHeaderBar1.CheckDevice = false;
            this.dtgHeaderBar1.CheckFromDevice = false;
            this.dtgHeaderBar1.CheckIdentificationButton = true;
            this.dtgHeaderBar1.CheckNavigationButton = false;
            this.dtgHeaderBar1.CheckToDevice = false;
            this.dtgHeaderBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgHeaderBar1.EnableButtonAdjustSetValue = false;
            this.dtgHeaderBar1.EnableButtonCalibration = false;
            this.dtgHeaderBar1.EnableButtonDataBase = true;
            this.dtgHeaderBar1.EnableButtonDevice = false;
            this.dtgHeaderBar1.EnableButtonDevReset = false;
            this.dtgHeaderBar1.EnableButtonDiagnosis = false;
            this.dtgHeaderBar1.EnableButtonLoadFromDatabase = false;
            this.dtgHeaderBar1.EnableButtonNew = false;
            this.dtgHeaderBar1.EnableButtonObserve = false;
            this.dtgHeaderBar1.EnableButtonOptions = false;
            this.dtgHeaderBar1.EnableButtonSaveToDatabase = true;
            this.dtgHeaderBar1.EnableButtonSimulation = false;
            this.dtgHeaderBar1.EnableButtonTrend = false;
            this.dtgHeaderBar1.EnableEditMenus = true;
            this.dtgHeaderBar1.EnableFromDeviceButton = true;
            this.dtgHeaderBar1.EnableIdentificationButton = true;
            this.dtgHeaderBar1.EnableNavigationButton = true;
            this.dtgHeaderBar1.EnableSepratorFirst = true;
            this.dtgHeaderBar1.EnableSepratorSecond = true;
            this.dtgHeaderBar1.EnableToDeviceButton = true;
            this.dtgHeaderBar1.Location = new System.Drawing.Point(0, 0);
            this.dtgHeaderBar1.Margin = new System.Windows.Forms.Padding(0);
            this.dtgHeaderBar1.Name = "dtgHeaderBar1";
            this.dtgHeaderBar1.ShowMenuAndIdent = false;
            this.dtgHeaderBar1.ShowMenuAndTool = false;
            this.dtgHeaderBar1.ShowOnlyMenuBar = false;
            this.dtgHeaderBar1.ShowOnlyToolBar = false;
            this.dtgHeaderBar1.Size = new System.Drawing.Size(678, 117);
            this.dtgHeaderBar1.TabIndex = 0;
            this.dtgHeaderBar1.ToolTipFromDevice = "DTM_Tooltip_FromDevicePartial";
            this.dtgHeaderBar1.ToolTipHelpButton = "DTM_Tooltip_Help";
            this.dtgHeaderBar1.ToolTipHideIdentification = "DTM_Tooltip_Show_Hide_Identification";
            this.dtgHeaderBar1.ToolTipHideNavigation = "DTM_Tooltip_Show_Hide_Navigation";
            this.dtgHeaderBar1.ToolTipLoadFromDatabase = "DTM_Tooltip_LoadFromDatabase";
            this.dtgHeaderBar1.ToolTipNew = "DTM_Tooltip_New";
            this.dtgHeaderBar1.ToolTipPrintButton = "DTM_Tooltip_Print";
            this.dtgHeaderBar1.ToolTipSaveToDatabase = "DTM_Tooltip_SaveToDatabase";
            this.dtgHeaderBar1.ToolTipTextAdjustSetVal = "DTM_Tooltip_AdjustSet";
            this.dtgHeaderBar1.ToolTipTextCalibration = "DTM_Tooltip_Calibration";
            this.dtgHeaderBar1.ToolTipTextDataBase = "DTM_Tooltip_DataSource_Database";
            this.dtgHeaderBar1.ToolTipTextDesc = "DTM_Tooltip_Desc";
            this.dtgHeaderBar1.ToolTipTextDescValue = "DTM_Tooltip_DescVal";
            this.dtgHeaderBar1.ToolTipTextDevice = "DTM_Tooltip_Device";
            this.dtgHeaderBar1.ToolTipTextDeviceDataSet = "DTM_Tooltip_DataSource_Device";
            this.dtgHeaderBar1.ToolTipTextDeviceReset = "DTM_Tooltip_DevReset";
            this.dtgHeaderBar1.ToolTipTextDeviceValue = "DTM_Tooltip_DeviceVal";
            this.dtgHeaderBar1.ToolTipTextDiagnosis = "DTM_Tooltip_Diagnosis";
            this.dtgHeaderBar1.ToolTipTextObserve = "DTM_Tooltip_Observe";
            this.dtgHeaderBar1.ToolTipTextOptionButton = "DTM_Tooltip_OptionButton";
            this.dtgHeaderBar1.ToolTipTextSimulation = "DTM_Tooltip_Simulation";
            this.dtgHeaderBar1.ToolTipTextTag = "DTM_Tooltip_Tag";
            this.dtgHeaderBar1.ToolTipTextTagValue = "DTM_Tooltip_TagValue";
            this.dtgHeaderBar1.ToolTipTextTrend = "DTM_Tooltip_Trend";
            this.dtgHeaderBar1.ToolTipToDevice = "DTM_Tooltip_ToDevicePartial";
            this.dtgHeaderBar1.VisibleButtonAdjustSetValue = false;
            this.dtgHeaderBar1.VisibleButtonCalibration = false;
            this.dtgHeaderBar1.VisibleButtonDataBase = false;
            this.dtgHeaderBar1.VisibleButtonDevice = false;
            this.dtgHeaderBar1.VisibleButtonDevReset = false;
            this.dtgHeaderBar1.VisibleButtonDiagnosis = false;
            this.dtgHeaderBar1.VisibleButtonFromDevice = false;
            this.dtgHeaderBar1.VisibleButtonLoadFromDatabase = false;
            this.dtgHeaderBar1.VisibleButtonNew = false;
            this.dtgHeaderBar1.VisibleButtonObserve = false;
            this.dtgHeaderBar1.VisibleButtonOptions = false;
            this.dtgHeaderBar1.VisibleButtonSaveToDatabase = false;
            this.dtgHeaderBar1.VisibleButtonSimulation = false;
            this.dtgHeaderBar1.VisibleButtonToDevice = false;
            this.dtgHeaderBar1.VisibleButtonTrend = false;
            this.dtgHeaderBar1.VisibleSepratorFirst = false;
            this.dtgHeaderBar1.VisibleSepratorSecond = false;

            // 
            // dtgCtrlItemHandler1
            // 
            this.dtgCtrlItemHandler1.BackColor = System.Drawing.Color.Azure;
            this.dtgCtrlItemHandler1.Location = new System.Drawing.Point(73, 126);
            this.dtgCtrlItemHandler1.Name = "dtgCtrlItemHandler1";
            this.dtgCtrlItemHandler1.RegisterStatus = false;
            this.dtgCtrlItemHandler1.Size = new System.Drawing.Size(63, 71);
            this.dtgCtrlItemHandler1.TabIndex = 8;
            this.dtgCtrlItemHandler1.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // DTGAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tblLPMain); 
            this.Controls.Add(this.dtgCtrlItemHandler1);  
            this.Name = "DTGAbout";
            this.Size = new System.Drawing.Size(678, 704);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelMainApp.ResumeLayout(false);
            this.gbxAbout.ResumeLayout(false);
            this.gbxAbout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDRAVEVIO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).EndInit();
            this.panelWindowName.ResumeLayout(false);
            this.panelWindowName.PerformLayout();
            this.panelStatus.ResumeLayout(false);
            this.tblLPMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer Window generated code
    }
}
