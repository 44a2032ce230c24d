/*
 * Implements a WinForms user control that an FDT frame hosts as an ActiveX view to show and edit
 * device identification data: Device, Additional Device revision, Measuring Point and Optional
 * groups. The frame first calls IView.SetAppletItemManagRef, which stores the applet item and DD
 * managers and registers for notifications under the USR_* codes; then IDtmActiveXControl.Init
 * fetches the resource provider, builds the layout from DD data in SetObjectName, hands the
 * controls to dtgCtrlItemHandler1 and reads the sequence names. NotifyChanged receives connection,
 * data-source, user-level, lock and language changes, and these drive SetCaption and
 * UpdateGUIForUserLevel. Button and header-bar handlers commit or discard edits through
 * dtgCtrlItemHandler1 and start upload or download sequences. Release asks the frame to close the
 * view by writing FDT applet items, and PrepareToRelease tears the bindings down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


//////
using Jigfdt.Fdt100;


namespace DRAVEVIO.DTM500.Library
{
  [ToolboxBitmap(typeof(resFinder),"DRAVEVIO.DTM500.Library.DTGIcon.bmp")]
  public sealed partial class DTGIdentify : UserControl, IResource, Jigfdt.Fdt100.IDtmActiveXControl, IView, IContextHelp
  {
    /// <summary>
    /// The debugging Instance
    /// </summary>
    DTGDebuggerHelper objDebugging = DTGDebuggerHelper.GetInstance;
    /// <summary>
    /// Handles of the FDT applet items for the invoke id, the operation and the view name. They are
    /// -1 until SetAppletItemManagRef fills them through GetItemHandle. Release and the About
    /// handler write strings into them to ask the frame to open or close a view.
    /// </summary>
    private int FDTInvokeIdHdl = -1;
    private int FDTOperationHdl = -1;
    private int FDTActiveXViewNameHdl = -1;
    #region Constants ............

    /// <summary>
    /// User codes passed as the last-but-one argument when registering at applet items.
    /// NotifyChanged switches on lUserlong to tell which item changed, so each value must stay
    /// distinct.
    /// </summary>
    private const int USR_CONNECT = 1;

    private const int USR_USER_LEVEL = 2;

    private const int USR_EASYSETUP_STARTUPGUI = 3;

    private const int USR_DATA_SOURCE = 7;

    private const int USR_PREPARED_TO_RELEASE = 9;

    private const int USR_FDT_LOCKED = 10;

    private const int USR_LANGUAGE_CODE = 11;

    /// <summary>
    /// Resource keys whose text is the sequence name. If the text returned equals the key itself,
    /// the handlers and Init treat the sequence as not configured and skip it.
    /// </summary>
    private const string IDENTIFY_DOWNLOAD_SEQUENCE = "IDENTIFY_DOWNLOAD_SEQUENCE_NAME";

    private const string IDENTIFY_UPLOAD_SEQUENCE = "IDENTIFY_UPLOAD_SEQUENCE_NAME";

    /// <summary>
    /// Key whose resource text must parse as an integer in ContextHelpID.
    /// </summary>
    private const string HELPID = "IDENTIFY_HELPID";
    
    /// <summary>
    /// Compared with the upper-cased warning type from the DD manager in Init. Only this value
    /// shows the warning group; any other type hides it.
    /// </summary>
    const string WARNING_TYPE_ACTUATOR = "ACTUATOR";

    // X OFFSET of label
    private const int X = 8;
    // Start Y Offset of the lower group box
    private const int Y = 23;
    // X OFFSET of Text box   
    private const int XTEXT = 8;

    /// <summary>
    /// Vertical pitch between rows added to the Optional group, also added once as padding in that
    /// group's height formula.
    /// </summary>
    private const int SPACE = 26;

    // Length of the groupbox
    private const int LENGTH = 100;

    //space between 2 groupboxes
    private const int MIDSPACE = 10;

    // HART revision from which the long tag is supported
    private const double HART_REV_LONGTAG_SUPPORT = 6.0;

    #endregion
    #region Members.................

    /// <summary>
    /// Initialized in Init only when an upload sequence name is configured, and destroyed in
    /// PrepareToRelease.
    /// </summary>
    CM objCommunicationManager = new CM();

    //this is thecontainer for resources
    private IResource objResource = null;

    /// <summary>
    /// Assigned both in SetAppletItemManagRef and in Init, and set to null in PrepareToRelease;
    /// after that, Release only traces an error.
    /// </summary>
    private IAppletItemManager objAppManager = null;

    /// <summary>
    /// Obtained in Init by casting the IDtm argument. Used for sequence requests, the start-always
    /// view and audit trail events.
    /// </summary>
    private IFDTManagerCallback objFDTManagerCallback = null;

    /// <summary>
    /// Dialog singleton. Several handlers fetch it again when null and hand it the current applet
    /// item manager before showing messages.
    /// </summary>
    private IDlg objDlg = null;

    /// <summary>
    /// Holds this instance; it is passed by ref to both view registrations in Init.
    /// </summary>
    private IView objView = null;

    //Invoke Id for the ActiveX
    private string strInvokeId;

    //Viewhandle for active X
    private int intViewHandle = 0;

    /// <summary>
    /// Set when the view is hosted in an MDI frame. UpdateGUIForUserLevel then leaves print
    /// visibility as the MDI setup left it.
    /// </summary>
    private bool blnFromMDI = false;

    /// <summary>
    /// Header bar height before switching to toolbar-only, minus the height after. The difference
    /// is taken off the control's height.
    /// </summary>
    private int intTempFullHeight = 0;

    // Application Handle registered
    private int intDataSourceHdl = 0;

    /// <summary>
    /// Language id from the USR_LANGUAGE_CODE item. Passed to the help viewer and used to build
    /// objCurrentFrameCulture.
    /// </summary>
    private int intCountryCode = 0;

    /// <summary>
    /// Starts as the most restricted role until the USR_USER_LEVEL notification arrives.
    /// </summary>
    private SV4USER enmSV4User = SV4USER.OBSERVER;

    // Current locate info
    private System.Globalization.CultureInfo objCurrentFrameCulture = null;

    // Easy Setup GUI info
    private short sEasySetGUI = 0;

    // DatSet source info
    private double dblDataSet = 0.00;

    //caption
    private string strCaption;

    // EasySetupMethod
    private bool blnLaunchedfromEasySetup = false;

    // connection State
    private ConnectionState enmConnectionState;

    /// <summary>
    /// DD manager taken from the applet item manager in SetAppletItemManagRef. Init's warning
    /// lookup, GetGUIName, GetToolTip, AssignObject, AddControl and both help handlers depend on it
    /// having been set.
    /// </summary>
    IDDManager objDDM = null;

    //Help Object
    IDlgHelp objHelp = null;

    /// <summary>
    /// Set true by SetObjectName when the Additional Device revision group is hidden. Init's
    /// warning layout then places Measuring Point directly below Device.
    /// </summary>
    private bool blnShowAddInfoGroupBox = false;

    /// <summary>
    /// Set when the Device list contains HART_rev or PROFILE_rev. If neither is set, SetObjectName
    /// hides the revision row.
    /// </summary>
    private bool blnHartRevisionReq = false;
    /// <summary>
    /// Companion to the HART flag above; set for PROFILE_rev entries.
    /// </summary>
    private bool blnProfileRevisionReq = false;
    /// <summary>
    /// Frame lock state. It is written directly by the read in NotifyChanged and makes both
    /// UpdateGUIForUserLevel and PrepareToRelease treat the user as read-only.
    /// </summary>
    private bool blnFDTLocked = false;

    /// <summary>
    /// Set only by CheckLongTagSupport when the HART revision is at least 6. SetObjectName binds
    /// the Long_Tag entry only when it is true.
    /// </summary>
    private bool blnLongTagSupported = false;

    // Sequence names for download and upload
    private string strIdentifyDownloadSeq = "";
    /// <summary>
    /// Both names are filled in Init from the resource keys above. The upload and download handlers
    /// compare them with those keys before starting a sequence.
    /// </summary>
    private string strIdentifyUploadSeq = "";
    #endregion

    #region Constructor ...........
    /// <summary>
    /// 
    /// </summary>
    public DTGIdentify()
    {
      // Must run before the handler wiring below, because every control it attaches to is created
      // here.
      InitializeComponent();
      // AppletItemMngRef is given to the singleton later, in SetAppletItemManagRef.
      objDlg = Dlg.GetInstance;

      // Database and Device buttons switch the data source; see OnDBClicked and OnDVCClicked.
      dtgHeaderBar1.DataBaseButtonClick += new EventHandler(OnDBClicked);
      dtgHeaderBar1.DeviceButtonClick += new EventHandler(OnDVCClicked);

      // Button2 (Cancel) and Button4 (Close) share one handler. Button4 is shown only for
      // observers, operators or a locked frame by UpdateGUIForUserLevel.
      dtgButtonControl1.Button1Click += new EventHandler(OkButtonClick);
      dtgButtonControl1.Button3Click += new EventHandler(ApplyButtonClick);
      dtgButtonControl1.Button2Click += new EventHandler(CancelButtonClick);
      dtgButtonControl1.Button4Click += new EventHandler(CancelButtonClick);

      // Keeps the Identification menu item's check in step with the header button, then relays out
      // the header.
      dtgHeaderBar1.HideIdentificationClick += new EventHandler(this.dtgHeaderBar1_HeaderClick);

      // Colours are set again at runtime to the same values the designer uses.
      this.BackColor = System.Drawing.Color.White;
      panelMainApp.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
      panelWindowName.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);


      // Both menu items start checked, matching the designer's CheckIdentificationButton = true.
      // ShowHeaderBar reads these check states.
      dtgHeaderBar1.IdentficationToolStripMenuItem.Click += new EventHandler(IdentficationToolStripMenuItem_Click);
      dtgHeaderBar1.NavigationToolStripMenuItem.Checked = true;
      dtgHeaderBar1.IdentficationToolStripMenuItem.Checked = true;
      dtgHeaderBar1.ToolBarToolStripMenuItem.Click += new EventHandler(ToolBarToolStripMenuItem_Click);
      dtgHeaderBar1.EnableButtonOptions = false;
      dtgHeaderBar1.VisibleButtonOptions = false;

      dtgHeaderBar1.ToDeviceButtonClick += new EventHandler(dtgHeaderBar1_ToDeviceButtonClick);
      dtgHeaderBar1.FromDeviceClick += new EventHandler(dtgHeaderBar1_FromDeviceClick);
      // The help menu item, the help button and F1 (through HelpRequested) all open the same help
      // file with the same language id.
      dtgHeaderBar1.HelpDTMToolStripMenuItem.Click += new EventHandler(dtgHeaderBar1_HelpButtonClick);
      dtgHeaderBar1.HelpButtonClick += new EventHandler(dtgHeaderBar1_HelpButtonClick);
      this.HelpRequested += new HelpEventHandler(this.onHelpRequested);
      // Print button and print menu item share one handler that opens a separate print view.
      dtgHeaderBar1.PrintButtonClick +=new EventHandler(dtgHeaderBar1_PrintButtonClick);
      dtgHeaderBar1.PrintToolStripMenuItem.Click +=new EventHandler(dtgHeaderBar1_PrintButtonClick);
      dtgHeaderBar1.CloseToolStripMenuItem.Click +=new EventHandler(dTMCloseToolStripMenuItem_Click);

      // File, database and settings menu entries are hidden for this view.
      dtgHeaderBar1.NewToolStripMenuItem.Visible = false;
      dtgHeaderBar1.ImpFileToolStripMenuItem.Visible = false;
      dtgHeaderBar1.ExpFileToolStripMenuItem.Visible = false;
      dtgHeaderBar1.LoadFromDatabaseToolStripMenuItem.Visible = false;
      dtgHeaderBar1.SaveToDatabaseToolStripMenuItem.Visible = false;
      dtgHeaderBar1.UsCrtnStngAllToolStripMenuItem.Visible = false;
      dtgHeaderBar1.UsDftStngToolStripMenuItem.Visible = false;
      dtgHeaderBar1.UsToolStripMenuItem.Visible = false;
      dtgHeaderBar1.ViewSettingToolStripMenuItem.Visible = false;

      // en-US is used until a language notification replaces it. AssignObject uses this culture
      // for its case-insensitive compare, and ContextHelpID uses it for parsing.
      objCurrentFrameCulture = new System.Globalization.CultureInfo("en-US");
      dtgHeaderBar1.AboutToolStripMenuItem.Click += new EventHandler(dTMAboutToolStripMenuItem_Click);
    }
    #endregion

    #region Register_UnRegister_Function.....
    /// <summary>
    /// COM registration hook. It adds subkeys under the class's CLSID key, formatted with braces by
    /// the "B" GUID format.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Runtime.InteropServices.ComRegisterFunction]
    static void RegisterFunction(Type type)
    {
      // Only SecurityException is swallowed, so registration without rights silently leaves the
      // extra subkeys out; other exceptions reach the registering tool.
      try
      {
        Microsoft.Win32.RegistryKey key;

        // Opened writable, because the subkeys and values below are created in it.
        key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(
            "CLSID\\" + type.GUID.ToString("B"), true);

        //We need to create a control subkey in the class registration
        // in order for the control to function correctly in Visual Basic
        key.CreateSubKey("Control");

        //We need to create the Implemented Categories subkey and the appropriate subkeys
        // in order to function on the Web properly
        key.CreateSubKey("Implemented Categories\\{40FC6ED4-2438-11CF-A3DB-080036F12502}");

        // Writes the MiscStatus default value exactly as given.
        key.CreateSubKey("MiscStatus").SetValue("", "131457");

        // The TypeLib default value is the assembly's type library GUID, also in brace format.
        key.CreateSubKey("TypeLib").SetValue("",
            System.Runtime.InteropServices.Marshal.GetTypeLibGuidForAssembly(type.Assembly).ToString("B"));


        // Invariant culture keeps the version digits from being formatted by the machine's locale.
        System.Globalization.CultureInfo formatter =
            System.Globalization.CultureInfo.InvariantCulture;

        Version version = type.Assembly.GetName().Version;

        key.CreateSubKey("Version").SetValue(
            "",
            version.Major.ToString(formatter) + "." + version.Minor.ToString(formatter));


        // Closing flushes and releases the registry handle.
        key.Close();
      }
      catch (System.Security.SecurityException)
      {
      }
    }

    /// <summary>
    /// Unregistration hook that removes the whole CLSID subtree.
    /// </summary>
    [System.Runtime.InteropServices.ComUnregisterFunction]
    [System.Runtime.InteropServices.ComVisible(false)]
    static void Unregisterfunction(Type type)
    {
      // ArgumentException, raised when the key is already gone, is ignored, so unregistering twice
      // does not fail.
      try
      {
        Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(
            "CLSID\\" + type.GUID.ToString("B"));
      }
      catch (System.Security.SecurityException)
      {
      }
      catch (ArgumentException)
      {
      }
    }
    #endregion

    #region windowevents.................
    /// <summary>
    /// F1 handler. It resolves the help file through the DD manager and reuses one DlgHelp instance
    /// shared with the help button handler.
    /// </summary>
    private void onHelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Help file name comes from the DD manager, so objDDM must already be set by
      // SetAppletItemManagRef.
      String strHelpFileName = DTGHelper.GetHelpFileName(objDDM);
      

      // Created on first use and kept for later help requests.
      if (objHelp == null)
      {
        objHelp = new DlgHelp();
      }
      
      objHelp.ShowHelp(this, Convert.ToInt32(intCountryCode), strHelpFileName);
    }

    /// <summary>
    /// Close from the menu does not discard edits first; it only asks the frame to close through
    /// Release.
    /// </summary>
    private void dTMCloseToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.Release();
    }
    
    /// <summary>
    /// Opens the About view by writing three FDT applet items: the invoke id, the view class name
    /// and the open-request operation. The operation is written last, after the values it refers
    /// to.
    /// </summary>
    private void dTMAboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The invoke id stored in Init identifies this view instance to the frame.
      GeneralCodes FDTInvokeIdHdl_update = objAppManager.fncPutStringValue(this.FDTInvokeIdHdl, strInvokeId);
      // Each failed write is only traced; the remaining writes are still attempted.
      if(FDTInvokeIdHdl_update != GeneralCodes.S_OK)
      {
        objDebugging.DTGTraceMessage(this.Name, Severity.Error, "Updating AppletItems in ActiveX - FDTInvokeIdHdl FAILED");
      }

      GeneralCodes FDTActiveXViewNameHdl_update = objAppManager.fncPutStringValue(this.FDTActiveXViewNameHdl, "DRAVEVIO.DTM500.Library.DTGAbout");
      if (FDTActiveXViewNameHdl_update != GeneralCodes.S_OK)
      {
        objDebugging.DTGTraceMessage(this.Name, Severity.Error, "Updating AppletItems in ActiveX - FDTActiveXViewNameHdl FAILED");
      }
      GeneralCodes FDTOperationHdl_update = objAppManager.fncPutStringValue(this.FDTOperationHdl, "IFdtActiveX::OpenActiveXControlRequest");
      if (FDTOperationHdl_update != GeneralCodes.S_OK)
      {
        objDebugging.DTGTraceMessage(this.Name, Severity.Error, "Updating AppletItems in ActiveX - FDTOperationHdl FAILED");
      }
    }
    /// <summary>
    /// Opens a print view as a separate IView. It is shown only if the applet item manager accepts
    /// its registration.
    /// </summary>
    private void dtgHeaderBar1_PrintButtonClick(object sender, EventArgs e)
    {
      GeneralCodes genCodes = GeneralCodes.E_FAIL;
      // This local hides the objView field; the field keeps pointing at this control.
      IView objView = new DTMPrintView();
      genCodes = objAppManager.fncRegisterView(objView);
      if (genCodes == GeneralCodes.S_OK)
      {
        objView.Show();
      }      
    }

    /// <summary>
    /// Download to device. It runs only when connected and a download sequence name is configured;
    /// a disconnected state does nothing and shows no message.
    /// </summary>
    private void dtgHeaderBar1_ToDeviceButtonClick(object sender, EventArgs e)
    {
      // Fetches the dialog singleton again if needed and gives it the current manager so the error
      // message below can be shown.
      if (objDlg == null)
      {
        objDlg = Dlg.GetInstance;
        objDlg.AppletItemMngRef = objAppManager;
      }
      if (enmConnectionState == ConnectionState.Connected)
      {
        if (strIdentifyDownloadSeq != IDENTIFY_DOWNLOAD_SEQUENCE)
        {
          // In device data-source mode (2.0), pending edits are first committed into the applet
          // items so the sequence sends them.
          if (dblDataSet == 2.0)
          {
            dtgCtrlItemHandler1.CommitDataChanges();
          }
          bool result = false;
          // A new GUID is used as the request id for every download.
          result = objFDTManagerCallback.NormalSequenceRequest(System.Guid.NewGuid().ToString(), strIdentifyDownloadSeq);
          if (!result)
          {
            objDlg.DTGErrorMsg("DTGIdentify ", SeverityLevel.Error, "Data Save failed in Identify");
          }
        }
      }
    }
    /// <summary>
    /// Upload from device. Unlike download, any failed precondition (not connected, or no sequence
    /// configured) shows an error.
    /// </summary>
    private void dtgHeaderBar1_FromDeviceClick(object sender, EventArgs e)
    {
      if (objDlg == null)
      {
        objDlg = Dlg.GetInstance;
        objDlg.AppletItemMngRef = objAppManager;
      }

      // The sequence name equals the resource key when no upload sequence is configured.
      if (enmConnectionState == ConnectionState.Connected && strIdentifyUploadSeq != IDENTIFY_UPLOAD_SEQUENCE)
      {
        bool result = false;
        result = objFDTManagerCallback.NormalSequenceRequest(System.Guid.NewGuid().ToString(), strIdentifyUploadSeq);
        if (!result)
        {
          objDlg.DTGErrorMsg("DTGIdentify ", SeverityLevel.Error, "Data Upload failed in Identify");
          // Stops after reporting the failure.
          return;
        }
      }
      else
      {
        objDlg.DTGErrorMsg("DTGIdentify ", SeverityLevel.Error, "Unable to initiate Upload in Identify");
      }
    }

    /// <summary>
    /// Same help path as onHelpRequested, reached from the header button and the help menu item.
    /// </summary>
    private void dtgHeaderBar1_HelpButtonClick(object sender, EventArgs e)
    {
      string strHelpFileName = DTGHelper.GetHelpFileName(objDDM);

      if (objHelp == null)
      {
        objHelp = new DlgHelp();
      }

      objHelp.ShowHelp(this, intCountryCode, strHelpFileName);
    }
    /// <summary>
    /// Toolbar menu toggle; the layout decision is made in ShowHeaderBar.
    /// </summary>
    private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ShowHeaderBar();
    }
    /// <summary>
    /// Copies the menu item's check into the header button before relaying out, so both show the
    /// same state.
    /// </summary>
    private void IdentficationToolStripMenuItem_Click(object sender, EventArgs e)
    {
      dtgHeaderBar1.CheckIdentificationButton = dtgHeaderBar1.IdentficationToolStripMenuItem.Checked;
      ShowHeaderBar();
    }
    /// <summary>
    /// Picks the header mode from two check states. Toolbar and Identification checked sets
    /// ShowMenuAndIdent false; toolbar checked only sets ShowMenuAndTool; Identification checked
    /// only sets ShowMenuAndIdent; neither checked sets ShowOnlyMenuBar.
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
        {
          dtgHeaderBar1.ShowOnlyMenuBar = true;
        }
      }
      // Row 0 is absolute (117 in the designer), so it must be resized to the header's new height
      // or the header would be clipped or leave a gap.
      tblLPMain.RowStyles[0].Height = dtgHeaderBar1.Height;
    }

    /// <summary>
    /// Header button click. It mirrors the button state into the menu item, the reverse direction
    /// of IdentficationToolStripMenuItem_Click.
    /// </summary>
    private void dtgHeaderBar1_HeaderClick(object sender, EventArgs e)
    {
      if (dtgHeaderBar1.CheckIdentificationButton)
      {
        dtgHeaderBar1.IdentficationToolStripMenuItem.CheckState = CheckState.Checked;
      }
      else
      {
        dtgHeaderBar1.IdentficationToolStripMenuItem.CheckState = CheckState.Unchecked;
      }
      ShowHeaderBar();      
    }

    /// <summary>
    /// Apply saves without closing; OK saves and then closes.
    /// </summary>
    private void ApplyButtonClick(object sender, EventArgs e)
    {
      SaveChanges();
    }

    /// <summary>
    /// Acts on the edit state reported by the item handler. Unmodified: nothing. Invalid edits: ask
    /// whether to discard them. Valid edits: commit them, then start a download in device mode or
    /// compare data sets in database mode.
    /// </summary>
    private void SaveChanges()
    {
      // current Data status of the Control
      DataState Control_DataState = dtgCtrlItemHandler1.ControlDataModifiedStatus();

      // Any state other than the three tested falls through every branch and is ignored.
      if (Control_DataState == DataState.VALID_DATA_NOT_MODIFIED)
      {
        //do nothing
      }
      else if (Control_DataState == DataState.INVALID_DATA_MODIFIED)
      {
        // The dialog singleton is needed for the question box below.
        if (objDlg == null)
        {
          objDlg = Dlg.GetInstance;
          objDlg.AppletItemMngRef = objAppManager;
        }
        // Message and title come from resources, with Yes as the default button. Answering No
        // keeps the invalid edits in the controls.
        DialogResult result = objDlg.DTGMessageBox(objResource.GetTextFromResource("DTM_DISCARD_CHANGES"), MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, 
                                                  0, objResource.GetTextFromResource("DTM_INVALID_DATA"), "", 0);
        // Yes throws the invalid edits away and restores the controls from the applet items.
        if (result == DialogResult.Yes)
        {
          //Discard the changes
          dtgCtrlItemHandler1.DiscardDataChanges();
        }
      }
      else if (Control_DataState == DataState.VALID_DATA_MODIFIED)
      {
        // Same lazy dialog setup, for the error message in the download branch.
        if (objDlg == null)
        {
          objDlg = Dlg.GetInstance;
          objDlg.AppletItemMngRef = objAppManager;
        }

        //1) Commit the data to the associated appletitems
        dtgCtrlItemHandler1.CommitDataChanges();


        // Data source 2.0 is the device, 1.0 the database. Under easy setup, the commit above is
        // the only step taken.
        if (dblDataSet == 2.0 && !blnLaunchedfromEasySetup)
        {
          // Disconnected or unconfigured states skip the download; the committed values stay in
          // the applet items.
          if (enmConnectionState == ConnectionState.Connected)
          {
            // An unconfigured name equals its resource key and is skipped.
            if (strIdentifyDownloadSeq != IDENTIFY_DOWNLOAD_SEQUENCE)
            {
              GeneralCodes genCodes = GeneralCodes.E_FAIL;
              // Unlike the To Device button, this path starts the sequence through the applet
              // rather than a frame sequence request.
              genCodes = objAppManager.prpApplet.StartSequence(strIdentifyDownloadSeq);
              if (genCodes != GeneralCodes.S_OK)
              {
                // On failure an error is shown and SaveChanges returns; OK still proceeds to
                // Release afterwards.
                objDlg.DTGErrorMsg("DTGIdentify ", SeverityLevel.Error, "Data Save failed in Identify");
                return;
              }
            }
          }
        }
        else if (dblDataSet == 1.0 && !blnLaunchedfromEasySetup)
        {
          // In database mode no device write happens; the applet is asked to compare device and
          // instance data sets.
          objAppManager.prpApplet.CompareDeviceAndInstanceDatasetStatus();
        }
      }
    }
    /// <summary>
    /// User Cancels data to be updated made on the control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CancelButtonClick(object sender, EventArgs e)
    {
      // Edits are dropped before the close request, so nothing is committed on Cancel or Close.
      dtgCtrlItemHandler1.DiscardDataChanges();
      this.Release();
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OkButtonClick(object sender, EventArgs e)
    {
      // Release runs after SaveChanges whatever SaveChanges decided, including after a failed
      // download message.
      SaveChanges();
      this.Release();
    }
    #endregion

    #region IResource.....
    /// <summary>
    /// 
    /// </summary>
    /// <param name="ResourceId"></param>
    /// <returns></returns>
    System.Drawing.Icon IResource.GetIconFromResource(String ResourceId)
    {
      // Forwards to the resource provider obtained in Init. Returns null before Init or after
      // PrepareToRelease has cleared it.
      if (objResource != null)
      {
        return (objResource.GetIconFromResource(ResourceId));
      }
      return (null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="ResourceId"></param>
    /// <returns></returns>
    System.Drawing.Image IResource.GetImageFromResource(String ResourceId)
    {
      // Same forwarding and null rule as the icon lookup.
      if (objResource != null)
      {
        return (objResource.GetImageFromResource(ResourceId));
      }
      return (null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="ResourceId"></param>
    /// <returns></returns>
    string IResource.GetTextFromResource(String ResourceId)
    {
      // Same forwarding; null when no provider is set.
      if (objResource != null)
      {
        return (objResource.GetTextFromResource(ResourceId));
      }
      return (null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="NextControlIndex"></param>
    /// <param name="IsLastControl"></param>
    /// <param name="IsError"></param>
    void IResource.NextClickedinEasySetup(ref int NextControlIndex, ref bool IsLastControl, ref bool IsError)
    {
      // Easy setup navigation: the next index is the value last received through
      // USR_EASYSETUP_STARTUPGUI. This control never reports itself as last or in error.
      NextControlIndex = this.sEasySetGUI;
      IsLastControl = false;
      IsError = false;
    }

    /// <summary>
    /// 
    /// </summary>
    bool IResource.IsLaunchedfromMDI
    {
      // Only true has an effect; false is ignored. It switches the header to toolbar-only, hides
      // the status row and shrinks the control by the height the header lost.
      set
      {
        if (value)
        {
          // Both bars are tagged "2", as in IsLaunchedFromEasySetUp.
          this.dtgStatusBar1.Tag = "2";
          this.dtgHeaderBar1.Tag = "2";
          // The MDI host does not get this view's menu strip entries.
          this.dtgHeaderBar1.HeaderBarMenuStrip.Items.Clear();
          this.dtgHeaderBar1.EnableIdentificationButton = false;
          // Records the full header height before the mode change, to compute the height saved.
          intTempFullHeight = this.dtgHeaderBar1.Height;
          this.dtgStatusBar1.Visible = false;
          // Hidden status row; tableLayoutPanel1 below spans rows 1 and 2 to take its space.
          this.panelStatus.Visible = false;
          this.tblLPMain.SetRow(this.tableLayoutPanel1, 1);
          this.tblLPMain.SetRowSpan(this.tableLayoutPanel1, 2);
          // Toolbar-only mode changes the header height, which row 0 is then set to.
          this.dtgHeaderBar1.ShowOnlyToolBar = true;
          tblLPMain.RowStyles[0].Height = dtgHeaderBar1.Height;
          // For example, a header of 117 that becomes 40 gives 77, and a 704-high control becomes
          // 627.
          intTempFullHeight -= dtgHeaderBar1.Height;
          dtgHeaderBar1.CheckNavigationButton = false;
          this.Height = this.Height - intTempFullHeight;
          dtgHeaderBar1.CheckIdentificationButton = false;
          blnFromMDI = true;
          // Separator, help and print buttons are hidden in the MDI toolbar.
          dtgHeaderBar1.HeaderBarToolStripSeparator4.Visible = false;
          dtgHeaderBar1.HeaderBarToolStripHelpButton.Visible = false;
          dtgHeaderBar1.HeaderBarToolStripPrintButton.Visible = false;
        }
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="ParameterName"></param>
    /// <param name="ChangedFrom"></param>
    /// <param name="ChangedTo"></param>
    void IResource.PerformAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo)
    {
      // Forwards audit trail data unchanged to the frame callback set in Init.
      this.objFDTManagerCallback.ProcessAuditTrailVariableEvent(ParameterName, ChangedFrom, ChangedTo);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="ObjectName"></param>
    /// <param name="ParameterState"></param>
    void IResource.UpdateParameterDataState(string ObjectName, DataState ParameterState)
    {
    }
    
    /// <summary>
    /// Easysetup
    /// </summary>
    void IResource.IsLaunchedFromEasySetUp()
    {
      // Switches to embedded easy setup mode. SaveChanges, SetCaption, PrepareToRelease and the
      // item's own navigation all read this flag.
      blnLaunchedfromEasySetup = true;
      this.dtgStatusBar1.Tag = "2";
      this.dtgHeaderBar1.Tag = "2";
      this.dtgButtonControl1.Tag = "2";      

      // Collapses the outer header row (117) and status row (26) to zero height.
      tblLPMain.RowStyles[0].Height = 0;
      tblLPMain.RowStyles[2].Height = 0; ;
      this.dtgHeaderBar1.Visible = false;
      this.panelStatus.Visible = false;
      // panelMainApp takes both the main row and the button row of the inner table, whose button
      // row is also collapsed below.
      tableLayoutPanel1.SetRowSpan(this.panelMainApp, 2);
      panelMainApp.Margin =  new Padding(0, 0, 0, 0);
      tableLayoutPanel1.Margin = new Padding(0, 0, 0, 0);
      tableLayoutPanel1.RowStyles[2].Height = 0;
      this.dtgButtonControl1.Visible = false;
      // The caption is set only if resources are already available. SetCaption later replaces it
      // with the online or offline form.
      if (objResource != null)
      {
        this.lblWindowName.Text = objResource.GetTextFromResource("DTM_EASYSETUP_MENU") + objResource.GetTextFromResource("WINDOW_CAPTION-ONLINE");
      }
    }
    #endregion

    /// <summary>
    /// 
    /// </summary>
    /// <param name="invokeId"></param>
    /// <param name="functionCall"></param>
    /// <param name="dtm"></param>
    /// <returns></returns>
    bool IDtmActiveXControl.Init(string invokeId, string functionCall, IDtm dtm)
    {
      // Called by the frame after SetAppletItemManagRef. It wires the view to the frame, builds
      // the layout and returns false on any registration failure or NullReferenceException.
      IDTMStartAlwaysCallback objSVCallback;
      GeneralCodes szReturnCode = GeneralCodes.E_FAIL;
      string strInterfaceParent = string.Empty;
      MethodInvoker mi;
      // A null IDtm returns false before any field is changed.
      if (dtm == null)
      {
        return false;
      }
      // Only NullReferenceException is caught; a failing cast of dtm or of the start-always view
      // propagates to the caller.
      try
      {
        // Kept for Release and the About handler, which echo it back to the frame.
        strInvokeId = invokeId;
        // The IDtm passed in must also implement the manager callback interface.
        objFDTManagerCallback = (IFDTManagerCallback)dtm;

        // Get the Start always View from FDT Mformanger ..
        objSVCallback = objFDTManagerCallback.FetchStartAlwaysView();

        // The start-always view also serves as this control's resource provider for all text
        // lookups.
        objResource = (IResource)objSVCallback;

        // objView is passed by ref to the registration calls below.
        objView = this;

        //     
        // Register View for ActiveX..
        //     
        if (!objFDTManagerCallback.InvokeSVAppletRegisterView(ref objView, invokeId, functionCall))
        {
          // Registration failure is traced and Init returns false.
          objDebugging.DTGTraceMessage(this.Name, Severity.Error, "IntialiZation Failed");
          return (false);
        }

        //     
        // Get the APPLETMANAGER from OFDT ..
        //     
        objAppManager = objFDTManagerCallback.FetchAppletItemmanager();


        //     
        // Register View to the Applet ITEMMANAGER
        //     
        szReturnCode = objAppManager.fncStartFormbyRef(ref objView, "DRAVEVIO.DTM500.Library.DTGIdentify");

        // A non-OK result returns false without running the layout steps below.
        if (szReturnCode != GeneralCodes.S_OK)
        {
          return (false);
        }

        // Control access must happen on the UI thread, so off-thread calls queue SetObjectName
        // with BeginInvoke instead of running it here.
        if (this.InvokeRequired)
        {
          this.BeginInvoke((MethodInvoker)SetObjectName);
        }
        else
        {
          SetObjectName();
        }
        

        // After this the handler can report, commit and discard edits for the view's controls.
        dtgCtrlItemHandler1.Register(objAppManager, this);

        // Resource lookups for the sequence names; see the comparisons in the upload and download
        // handlers.
        strIdentifyDownloadSeq = objResource.GetTextFromResource(IDENTIFY_DOWNLOAD_SEQUENCE);
        strIdentifyUploadSeq = objResource.GetTextFromResource(IDENTIFY_UPLOAD_SEQUENCE);


        // The communication manager is set up only when an upload sequence name is configured;
        // otherwise the failure is traced.
        if (strIdentifyUploadSeq != IDENTIFY_UPLOAD_SEQUENCE)    // Identify_Upload_Sequence
        {
          objCommunicationManager.Initialize(objAppManager, strIdentifyUploadSeq, "", false);
          objCommunicationManager.AutoAdjust = true;
          objCommunicationManager.AutoStart = true;
        }
        else
        {
          objDebugging.DTGTraceMessage(this.Name, Severity.Error, "Could not initialize Communication Manager for Identify sequence: " + strIdentifyUploadSeq);
        }

        //warning message handling
        strInterfaceParent = string.Empty;
        // objDDM must be set by SetAppletItemManagRef by now; if it is not, the
        // NullReferenceException makes Init return false.
        if (objDDM.GetWarningData(out strInterfaceParent))
        {
          // Upper-cased so the warning type is matched regardless of case.
          string strUpper = strInterfaceParent.ToUpper();
          switch (strUpper)
          {
            case WARNING_TYPE_ACTUATOR:
              // Groups are stacked below the warning with 3-pixel gaps. With designer sizes,
              // warning Y 11 + 75 + 3 puts Device at 89, Device 89 + 134 + 3 puts Additional at
              // 226, and Measuring Point at 226 + 65 + 3 = 294.
              groupBoxDevice.Location = new Point(grpWarning.Location.X, grpWarning.Location.Y + grpWarning.Height + 3);
              // When SetObjectName has hidden the Additional group, Measuring Point follows Device
              // directly.
              if (!blnShowAddInfoGroupBox)
              {
              groupBoxAddDevRev.Location = new Point(grpWarning.Location.X, groupBoxDevice.Location.Y + groupBoxDevice.Height + 3);
              groupBoxMeasPt.Location = new Point(grpWarning.Location.X, groupBoxAddDevRev.Location.Y + groupBoxAddDevRev.Height + 3);
              }
              else
              {
                groupBoxMeasPt.Location = new Point(grpWarning.Location.X, groupBoxDevice.Location.Y + groupBoxDevice.Height + 3);
              }
              groupBoxOptional.Location = new Point(grpWarning.Location.X, groupBoxMeasPt.Location.Y + groupBoxMeasPt.Height + 3);
              lblWarning.Text = objResource.GetTextFromResource("DTM_ACTWARNMSG");
              grpWarning.Text = objResource.GetTextFromResource("DTM_DataSetWarningTitle");
              // If the wrapped text is taller than the 57-pixel panel, the label's maximum width
              // is reduced from 442 to 430; pnlWarn auto-scrolls.
              if (pnlWarn.Height < lblWarning.Height)
              {
                lblWarning.MaximumSize = new System.Drawing.Size(430, 0);
              }
              break;
            default:
              // Unknown warning types hide the group, leaving Device at its designer position.
              grpWarning.Visible = false;
              break;
          }
        }
        else
        {
          grpWarning.Visible = false;
        }

        // A width under 100 pixels is replaced by a fixed 758 × 644 size, marshalled to the UI
        // thread like the other control updates.
        if (this.Size.Width < LENGTH)
        {
          if (this.InvokeRequired)
          {
            mi = () =>
              {
                this.Size = new Size(758, 644);
              };
            this.BeginInvoke(mi);
          }
          else
          {
            this.Size = new Size(758, 644);
          }
        }


        // SetCaption reads connection state, role and data source, so it is also called again from
        // NotifyChanged.
        if (this.InvokeRequired)
        {
          this.BeginInvoke((MethodInvoker)SetCaption);
        }
        else
        {
          SetCaption();
        }

        objDebugging.DTGTraceMessage(this.Name, Severity.Informational, "IDtmActiveXControl.Init - Done");

        return (true);
      }
      catch (System.NullReferenceException objEx)
      {
        // The failure is traced through the debug helper when the dialog singleton exists,
        // otherwise through System.Diagnostics.Trace, and Init returns false.
        if (objDlg != null)
        {
          objDebugging.DTGTraceMessage(this.Name, Severity.Error, objEx.Message);
        }
        else
        {
          System.Diagnostics.Trace.WriteLine(objEx.Message + " : " + objEx.StackTrace);
        }
        return (false);
      }
    }

    /// <summary>
    /// Called by the frame before closing. It settles unsaved edits, then unregisters everything
    /// and clears the references other methods use.
    /// </summary>
    bool IDtmActiveXControl.PrepareToRelease()
    {
      try
      {
        // In easy setup, edits are committed without asking.
        if (!blnLaunchedfromEasySetup)
        {
          
          // The initial value is overwritten by the next call.
          DataState eventCtrldtValStatus = DataState.VALID_DATA_NOT_MODIFIED;
          eventCtrldtValStatus = dtgCtrlItemHandler1.ControlDataModifiedStatus();
          // Only valid modified data triggers the save decision; invalid edits and unmodified data
          // need no action here.
          if (eventCtrldtValStatus == DataState.VALID_DATA_MODIFIED)
          {
            // Locked frames and read-only roles drop edits without a prompt.
            if (blnFDTLocked || enmSV4User == SV4USER.OBSERVER || enmSV4User == SV4USER.OPERATOR)
            {
              dtgCtrlItemHandler1.DiscardDataChanges();
            }
            else if (objDlg.DTGMessageBox(objResource.GetTextFromResource("DTM_SAVE_CHANGES"), MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, 0,
                                   objResource.GetTextFromResource("DTM_CHANGED_DATA"), "", 0) == DialogResult.Yes)
            {
              // Yes saves through the same path as Apply, including a download in device mode.
              SaveChanges();
            }
            else
            {
              dtgCtrlItemHandler1.DiscardDataChanges();
            }
          }
        }
        else
        {
          // Commit only; no sequence is started for easy setup.
          dtgCtrlItemHandler1.CommitDataChanges();
        }
         

        // UnRegister View Applet item 
        dtgCtrlItemHandler1.UnRegister();
        // Cleared so IView.Destroy skips Release afterwards. A second PrepareToRelease call hits
        // this null and returns false through the catch.
        dtgCtrlItemHandler1 = null;
        objCommunicationManager.Instance_Destroy();

        // After this, Release finds objAppManager null and only traces.
        objAppManager.fncUnRegisterView(this);
        objAppManager = null;
        objResource = null;
        objFDTManagerCallback = null;
        this.Visible = false;
        return (true);
      }
      catch (System.NullReferenceException objEx)
      {
        // Any NullReferenceException in the sequence above returns false; steps already done stay
        // done.
        objDebugging.DTGTraceMessage(this.Name, Severity.Error, "Error Occured :" + objEx.Message + objEx.StackTrace);
        return (false);
      }
    }
    /// <summary>
    /// Reads the caption of the DD menu item "Identification" into strCaption. SetCaption later
    /// uses it as a resource key for the window title.
    /// </summary>
    private void GetGUIName()
    {
      int menuHandle = 0;
      string strIdentifier = string.Empty;
      Flags flagsVal = Flags.Flags_None;
      string helpText = string.Empty;
      string updateEventCallBack = string.Empty;
      string contextID = string.Empty; 

      // The menu handle found here is the only input to the data query below.
      objDDM.GetEntryHandleByName("MENUITEM", "Identification", out menuHandle);
      objDDM.GetMenuItemData(menuHandle, out contextID, out strCaption, out strIdentifier,
                              out helpText, out flagsVal, out updateEventCallBack);
    }

    /// <summary>
    /// 
    /// </summary>
    private void SetCaption()
    {
      // Refreshes caption texts and device-button states from the connection state, the role, the
      // lock flag, the data source and easy setup mode.
      dtgLabelAddLb.Text = objResource.GetTextFromResource("DTGIdentfy_Address");
      // Places the date text box on top of the other controls in its group.
      dtgLabelTextUnitDate.BringToFront();

      // Connected cases: To Device is enabled only for maintenance and planning roles without a
      // lock, and other roles keep the current state; From Device and Device are enabled. For
      // example, a maintenance user, unlocked, in device mode gets the caption plus the ONLINE
      // suffix.
      if (enmConnectionState == ConnectionState.Connected)
      {
        if (enmSV4User == SV4USER.MAINTENANCE || enmSV4User == SV4USER.PLANNINGENGINEER)
        {
          if (blnFDTLocked)
          {
            dtgHeaderBar1.EnableToDeviceButton = false;
          }
          else
          {
            dtgHeaderBar1.EnableToDeviceButton = true;
          }
        }
        dtgHeaderBar1.EnableFromDeviceButton = true;
        dtgHeaderBar1.EnableButtonDevice = true;
        if (blnLaunchedfromEasySetup)
        {
          this.lblWindowName.Text = objResource.GetTextFromResource("DTM_EASYSETUP_MENU") + objResource.GetTextFromResource("WINDOW_CAPTION-ONLINE");
        }
        else
        {
          // Only the device data source (2.0) counts as online; database mode shows OFFLINE even
          // while connected.
          if (dblDataSet == 2.0)
          {
            this.lblWindowName.Text = objResource.GetTextFromResource(strCaption) + objResource.GetTextFromResource("WINDOW_CAPTION-ONLINE");
          }
          else
          {
            this.lblWindowName.Text = objResource.GetTextFromResource(strCaption) + objResource.GetTextFromResource("WINDOW_CAPTION-OFFLINE");
          }
        }
      }
      else
      {
        // Disconnected: all device actions are disabled and the caption is always OFFLINE.
        dtgHeaderBar1.EnableToDeviceButton = false;
        dtgHeaderBar1.EnableFromDeviceButton = false;
        dtgHeaderBar1.EnableButtonDevice = false;
        if (blnLaunchedfromEasySetup)
        {
          this.lblWindowName.Text = objResource.GetTextFromResource("DTM_EASYSETUP_MENU") + objResource.GetTextFromResource("WINDOW_CAPTION-OFFLINE");
        }
        else
        {
          this.lblWindowName.Text = objResource.GetTextFromResource(strCaption) + objResource.GetTextFromResource("WINDOW_CAPTION-OFFLINE");
        }
      }
    }

    #region IView.............

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>

    ViewResult IView.Destroy()
    {
        // Release runs only while the item handler still exists, that is, before PrepareToRelease
        // has cleared it.
        if (dtgCtrlItemHandler1 != null)
        {
          this.Release();
        }
        // Destroy always reports success.
        return (ViewResult.S_OK);
    }
    /// <summary>
    /// Hide performs no action and always reports success.
    /// </summary>
    ViewResult IView.Hide()
    {
      return (ViewResult.S_OK);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="lAppletItemHandle"></param>
    /// <param name="bShadowValue"></param>
    /// <param name="lStateInfo"></param>
    /// <param name="lUserlong"></param>
    /// <returns></returns>
    ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
    {
      // Handles changes of the items registered in SetAppletItemManagRef. lUserlong carries the
      // USR_* code given at registration, and numeric values arrive as double.
      double uvalue = 0.0;
      GeneralCodes genCodes = GeneralCodes.E_FAIL;
      bool bvalue = false;
      MethodInvoker mi0  =null;
      MethodInvoker mi2 = null;
      #region To be Verified....
      // Codes that no case matches are ignored, and the method still returns S_OK.
      switch (lUserlong)
      {
        case USR_CONNECT:

          // The connection value is read as a double and cast to the enum; for example, 1.0
          // becomes the enum member with value 1.
          genCodes = objAppManager.fncGetUInt(lAppletItemHandle, ref uvalue, false);
          if (genCodes == GeneralCodes.S_OK)
          {
            enmConnectionState = (ConnectionState)(uvalue);
          }

          // The caption is refreshed even when the read failed, using the previous state.
          if (this.InvokeRequired)
          {
            this.BeginInvoke((MethodInvoker)SetCaption);
          }
          else
          {
            SetCaption();
          }
          break;
        case USR_EASYSETUP_STARTUPGUI:
          genCodes = objAppManager.fncGetUInt(lAppletItemHandle, ref uvalue, false);
          if (genCodes == GeneralCodes.S_OK)
          {
            // Convert.ToInt16 rounds the double to the nearest integer, so 2.0 gives index 2.
            sEasySetGUI = Convert.ToInt16(uvalue);
          }
          break;
        
        case USR_DATA_SOURCE:
          genCodes = objAppManager.fncGetUInt(lAppletItemHandle, ref uvalue, false);
          if (genCodes == GeneralCodes.S_OK)
          {
            // 2.0 marks the device as source; any other value, such as 1.0, marks the database.
            dblDataSet = uvalue;
            if (dblDataSet == 2.0)
            {
              this.dtgHeaderBar1.CheckDevice = true;
              this.dtgHeaderBar1.CheckDataBase = false;
            }
            else
            {
              this.dtgHeaderBar1.CheckDevice = false;
              this.dtgHeaderBar1.CheckDataBase = true;
            }
            // The caption is refreshed only after a successful read, because its ONLINE or OFFLINE
            // suffix depends on this value.
            if (this.InvokeRequired)
            {
              this.BeginInvoke((MethodInvoker)SetCaption);
            }
            else
            {
              SetCaption();
            }
          }
          break;
        case USR_PREPARED_TO_RELEASE:
          bvalue = false;
          genCodes = objAppManager.fncGetBooleanValue(lAppletItemHandle, ref bvalue);
          if (genCodes == GeneralCodes.S_OK)
          {
            // A true value triggers Release, which writes the close request to the frame.
            if (bvalue)
            {
              this.Release();
            }
          }
          break;
        case USR_LANGUAGE_CODE:
          genCodes = objAppManager.fncGetUInt(lAppletItemHandle, ref uvalue, false);
          if (genCodes == GeneralCodes.S_OK)
          {
            // For example, 1031 produces the culture for that language id, replacing the en-US
            // default.
            intCountryCode = Convert.ToInt32(uvalue);
            objCurrentFrameCulture = new System.Globalization.CultureInfo(intCountryCode);
          }
          break;
        case USR_USER_LEVEL:
          genCodes = objAppManager.fncGetUInt(lAppletItemHandle, ref uvalue, false);
          if (genCodes == GeneralCodes.S_OK)
          {
            // The role is cast straight from the numeric value; the GUI update is marshalled to
            // the UI thread when needed.
            enmSV4User = (SV4USER)uvalue;
            if (this.InvokeRequired)
            {
              mi0 = () =>
                {
                  UpdateGUIForUserLevel();
                };
              this.BeginInvoke(mi0);
            }
            else
            {
              UpdateGUIForUserLevel();
            }
          }
          break;
        case USR_FDT_LOCKED:
          // blnFDTLocked is passed by ref, so the read stores the lock state into the field
          // itself.
          if (objAppManager.fncGetBooleanValue(lAppletItemHandle, ref blnFDTLocked) == GeneralCodes.S_OK)
          {
            if (this.InvokeRequired)
            {
              mi2 = () =>
                {
                  UpdateGUIForUserLevel();
                };
              this.BeginInvoke(mi2);
            }
            else
            {
              UpdateGUIForUserLevel();
            }
          }
          break;
      }
      #endregion // To be Verified....
      return (ViewResult.S_OK);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="lViewHandle"></param>
    /// <param name="clsAppletItemManager"></param>
    /// <returns></returns>
    ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
    {
      try
      {
        // Gives the dialog singleton the new manager so later message boxes can use it.
        if (objDlg == null)
        {
          objDlg = Dlg.GetInstance;
        }
        objDlg.AppletItemMngRef = clsAppletItemManager;

        // The view handle identifies this view in every registration below.
        intViewHandle = lViewHandle;
        objAppManager = clsAppletItemManager;
        // objDDM is set only here; Init and SetObjectName's helpers rely on this running first.
        objDDM = objAppManager.DDManagInst;

        // lProgramID receives the handle from most registrations and is overwritten each time.
        // Only the data-source registration keeps its handle in intDataSourceHdl, because
        // OnDBClicked and OnDVCClicked write to that item.
        int lProgramID = -1;
        GeneralCodes genCodes = GeneralCodes.E_FAIL;

        // These handles let Release and the About handler write frame requests later.
        genCodes = objAppManager.GetItemHandle("&&private_FDT&&FDT_InvokeId", out FDTInvokeIdHdl);
        
        genCodes = objAppManager.GetItemHandle("&&private_FDT&&ActiveX_Viewname", out FDTActiveXViewNameHdl);

        genCodes = objAppManager.GetItemHandle("&&private_FDT&&FDT_Operation", out FDTOperationHdl);



        // Register for Changes from Easysetup 
        genCodes = objAppManager.fncRegisterViewAtAppletItem("&&private&&EastSetup_StartUpGUI",
                                                           false, intViewHandle,
                                                             ref lProgramID, USR_EASYSETUP_STARTUPGUI, 0);


        // Register for Connection Change 
        genCodes = objAppManager.fncRegisterViewAtAppletItem("&&private&&Connect",
                                                           false, intViewHandle,
                                                           ref lProgramID, USR_CONNECT, 0);

        // GetCurrentDataSource
        genCodes = objAppManager.fncRegisterViewAtAppletItem("&&private&&CurrentSource",
                                                           false, intViewHandle,
                                                             ref intDataSourceHdl, USR_DATA_SOURCE, 0);

        // Register for PreparetoRelease Index
        genCodes = objAppManager.fncRegisterViewAtAppletItem("&&private&&PreparetoRelease",
                                                           false, intViewHandle,
                                                             ref lProgramID, USR_PREPARED_TO_RELEASE, 0);

        // Register for Contry Code Index
        genCodes = objAppManager.fncRegisterViewAtAppletItem("&&private&&CountryCode",
                                                           false, intViewHandle,
                                                             ref lProgramID, USR_LANGUAGE_CODE, 0);

        // Register for User Level Index
        genCodes = objAppManager.fncRegisterViewAtAppletItem("&&private&&UserLevel",
                                                           false, intViewHandle,
                                                             ref lProgramID, USR_USER_LEVEL, 0);

        // Lock changes arrive as USR_FDT_LOCKED and feed both UpdateGUIForUserLevel and
        // PrepareToRelease's discard rule.
        genCodes = objAppManager.fncRegisterViewAtAppletItem("&&private_Fdt&&Locked",
                                                           false, intViewHandle,
                                                             ref lProgramID, USR_FDT_LOCKED, 0);

        // A NullReferenceException from the DD menu lookup is ignored, so registration still
        // returns S_OK and strCaption stays unchanged.
        try
        {
          GetGUIName();
        }
        catch (System.NullReferenceException)
        {
        }
        return (ViewResult.S_OK);
      }
      catch (System.NullReferenceException objEx)
      {
        // Any other NullReferenceException in this method is traced and the method returns E_FAIL.
        objDebugging.DTGTraceMessage(this.Name, Severity.Error, objEx.Message);
        return (ViewResult.E_FAIL);
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    ViewResult IView.Show()
    {
      // Show performs no action; the control is already visible once hosted.
      return (ViewResult.S_OK);
    }
    #endregion

    /// <summary>
    /// Shows the buttons and device actions that fit the current role, then applies the frame lock
    /// on top. For example, a maintenance user with a locked frame first gets OK, Cancel and Apply,
    /// then loses them again and sees only Close.
    /// </summary>
    void UpdateGUIForUserLevel()
    {
      switch (enmSV4User)
      {
        // Read-only roles see only the Close button (Button4), cannot download, and get greyed
        // captions.
        case SV4USER.OBSERVER:
        case SV4USER.OPERATOR:
          dtgButtonControl1.ShowButton1 = false ;
          dtgButtonControl1.ShowButton2 = false ;
          dtgButtonControl1.ShowButton3 = false ;
          dtgButtonControl1.ShowButton4 = true;
          dtgHeaderBar1.EnableToDeviceButton = false;
          DisableLabels();
          // Print entries are hidden only outside MDI; the MDI setup already hid the print button.
          if (!blnFromMDI)
          {
          this.dtgHeaderBar1.PrintToolStripMenuItem.Visible = false;
          this.dtgHeaderBar1.HeaderBarToolStripPrintButton.Visible = false;
          }
          break;
        case SV4USER.MAINTENANCE:
        case SV4USER.PLANNINGENGINEER:
          dtgButtonControl1.ShowButton1 = true;
          dtgButtonControl1.ShowButton2 = true;
          dtgButtonControl1.ShowButton3 = true;
          dtgButtonControl1.ShowButton4 = false;
          // Download is enabled only while connected; otherwise the current enabled state is left
          // unchanged.
          if (enmConnectionState == ConnectionState.Connected)
          {
            dtgHeaderBar1.EnableToDeviceButton = true;
          }
          if (!blnFromMDI)
          {
          this.dtgHeaderBar1.PrintToolStripMenuItem.Visible = true;
          this.dtgHeaderBar1.HeaderBarToolStripPrintButton.Visible = true;
          }
          break;
      }
      // The lock overrides any role, with the same result as the read-only roles.
      if (blnFDTLocked)
      {
        dtgButtonControl1.ShowButton1 = false;
        dtgButtonControl1.ShowButton2 = false;
        dtgButtonControl1.ShowButton3 = false;
        dtgButtonControl1.ShowButton4 = true;
        dtgHeaderBar1.EnableToDeviceButton = false;
        DisableLabels();
      }
    }

    /// <summary>
    /// Greys only the caption labels and the warning text. Value controls (DTGLabel and
    /// DTGLabelTextUnit) are not changed here.
    /// </summary>
    private void DisableLabels()
    {
      dtgLabelDescLb.Enabled =false;
      dtgLabelMessLb.Enabled = false;
      dtgLabelDateLb.Enabled = false ;
      dtgLabelCommLb.Enabled = false;
      dtgLabelFinalAssNrLb.Enabled = false;
      dtgLabelAddLb.Enabled = false;
      dtgLabelWrtLb.Enabled = false;
      dtgLabelHwRevLb.Enabled = false;
      dtgLabelSwRevLb.Enabled = false;
      dtgLabelHrtLb.Enabled = false;
      dtgLabelMfLb.Enabled= false ;
      dtgLabelDevReLb.Enabled= false ;
      dtgLabelDevTyLb.Enabled= false;
      dtgLabelDevSerLb.Enabled= false ;
      dtgLabelOpLb.Enabled = false;
      dtgLabelDevIdLb.Enabled= false;
      lblWarning.Enabled = false;
    }

    #region Private

    /// <summary>
    /// 
    /// </summary>
    private void SetObjectName()
    {
      // Builds the identification layout from the DD manager's Identify data. It maps the
      // interface type to a bus family, fills and binds each group's rows, hides rows and groups
      // that have no entries, and restacks the group boxes.
      List<IdentifySVDObjectField> deviceList = null;
      string strCategory = string.Empty;
      string strSVDObjectName = string.Empty; ;
      IDDManager objDDManager = objAppManager.DDManagInst;
      string strTemp = string.Empty;
      DTGLabelTextUnit objTemp = null;
      DTGLabel objLabel = null;
      string strInterfaceParent = string.Empty;
      bool blnResize = false;

      // Optional and PB revision rows start hidden; the Device loop shows them only for matching
      // entries.
      dtgLabelOpLb.Visible = false;
      dtgLabelOptional.Visible = false;
      dtgLblPB_HWRev_lb.Visible = false;
      dtgLblPB_HWRev.Visible = false;
      dtgLblPB_FWRev_lb.Visible = false;
      dtgLblPB_FWRev.Visible = false;
      // Mapping: a string containing COM_HART gives HART, COM_DPV1 gives PROFIBUS, COM_MODBUS_TCP
      // or COM_MODBUS_SERIAL gives MODBUS, and anything else gives FF.
      objDDManager.GetGeneralString("InterfaceParent", out strInterfaceParent);
      if (strInterfaceParent.Contains("COM_HART"))
      {
        strInterfaceParent = "HART";
      }
      else if (strInterfaceParent.Contains("COM_DPV1"))
      {
        strInterfaceParent = "PROFIBUS";
        // PROFIBUS shows no device revision row.
        dtgLabelDevReLb.Visible = false;
        dtgLabelDevRevision.Visible = false;                
      }
      else if (strInterfaceParent.Contains("COM_MODBUS_TCP") || strInterfaceParent.Contains("COM_MODBUS_SERIAL"))
      {
        strInterfaceParent = "MODBUS";
        // MODBUS hides the revision, device id and device revision rows.
        dtgLabelHrtLb.Visible = false;
        dtgLabelHartRevision.Visible = false;
        dtgLabelDevIdLb.Visible = false;
        dtgLabelDevId.Visible = false;
        dtgLabelDevReLb.Visible = false;
        dtgLabelDevRevision.Visible = false;
        // The serial number moves into the hardware revision row's slot (X 8/143, Y 67).
        dtgLabelDevSerialNo.Location = dtgLblPB_HWRev.Location;
        dtgLabelDevSerLb.Location = dtgLblPB_HWRev_lb.Location;
      }
      else
      {
        strInterfaceParent = "FF";

      }
      // Device group: the translated category becomes the title, falling back to the raw category
      // when the translation is empty.
      objDDManager.GetIdentify("Device", out strCategory, out deviceList);

      strTemp = objResource.GetTextFromResource(strCategory);
      groupBoxDevice.Text = string.IsNullOrEmpty(strTemp) ? strCategory : strTemp;
      int iCount = deviceList.Count;
      //for getting the text for the field-values
      string strText;
      string strShortName;

      try
      {
        // Each entry's short name picks the target row. The caption label gets the translated
        // text, and AssignObject binds or fills the value label; names matched by no branch are
        // skipped.
        for (int index = 0; index < iCount; index++)
        {
          strShortName = deviceList[index].strName;
          strText = objResource.GetTextFromResource(deviceList[index].strText);
          strSVDObjectName = deviceList[index].strSVDObjectName;

          if (strShortName.Equals("Dev_Type"))
          {

            dtgLabelDevTyLb.Text = strText;
            // objTemp is only a placeholder for the text-box parameter, since Control.Label makes
            // AssignObject use the label.
            AssignObject(strSVDObjectName,
                          objDDManager,
                          ref objTemp,
                          ref dtgLabelDevType,
                          deviceList[index].strType,
                          Control.Label);
          }
          else if (strShortName.Equals("Manufacturer"))
          {
            dtgLabelMfLb.Text = strText;
            // A NullReferenceException in the manufacturer row is traced and the loop continues
            // with the next entry.
            try
            {
              AssignObject(strSVDObjectName,
                            objDDManager,
                            ref objTemp,
                            ref dtgLabelMfr,
                            deviceList[index].strType,
                            Control.Label);
            }
            catch (System.NullReferenceException objEx)
            {
              objDebugging.DTGTraceMessage(this.Name, Severity.Error, objEx.Message + objEx.StackTrace);
            }
          }
          else if (strShortName.Equals("Dev_ID"))
          {
            dtgLabelDevIdLb.Text = strText;
            AssignObject(strSVDObjectName,
                          objDDManager,
                          ref objTemp,
                          ref dtgLabelDevId,
                          deviceList[index].strType,
                          Control.Label);
          }
          else if (strShortName.Equals("Dev_Ser"))
          {
            dtgLabelDevSerLb.Text = strText;
            AssignObject(strSVDObjectName,
                          objDDManager,
                          ref objTemp,
                          ref dtgLabelDevSerialNo,
                          deviceList[index].strType,
                          Control.Label);

          }
          else if (strShortName.Equals("Dev_Rev"))
          {
            dtgLabelDevReLb.Text = strText;
            AssignObject(strSVDObjectName,
                          objDDManager,
                          ref objTemp,
                          ref dtgLabelDevRevision,
                          deviceList[index].strType,
                          Control.Label);
          }
          else if (strShortName.Equals("HART_rev"))
          {
            // Marks the revision row as needed and then checks whether the long tag row can be
            // shown.
            blnHartRevisionReq = true;
            dtgLabelHrtLb.Text = strText;
            AssignObject(strSVDObjectName,
                         objDDManager,
                         ref objTemp,
                         ref dtgLabelHartRevision,
                         deviceList[index].strType,
                         Control.Label);

            // Reads the revision value through the applet item of the same object name; revisions
            // of 6 or higher enable the long tag.
            CheckLongTagSupport(strSVDObjectName);
          }
          else if (strShortName.Equals("PROFILE_rev"))
          {
            // PROFILE_rev reuses the HART revision row with its own caption.
            blnProfileRevisionReq = true;
            dtgLabelHrtLb.Text = strText;
            AssignObject(strSVDObjectName,
                         objDDManager,
                         ref objTemp,
                         ref dtgLabelHartRevision,
                         deviceList[index].strType,
                         Control.Label);
          }
          else if (strShortName.Equals("ITK_ver"))
          {
            // ITK_ver also fills that row but sets no flag, so with only ITK_ver present the row
            // is hidden again at the end of this block.
            dtgLabelHrtLb.Text = strText;
            AssignObject(strSVDObjectName,
                         objDDManager,
                         ref objTemp,
                         ref dtgLabelHartRevision,
                         deviceList[index].strType,
                         Control.Label);
          }
          else if (strShortName.Equals("HW_rev"))
          {
            // HW_rev and FW_rev make their rows visible before filling them.
            dtgLblPB_HWRev_lb.Visible = true;
            dtgLblPB_HWRev.Visible = true;
            dtgLblPB_HWRev_lb.Text = strText;
            AssignObject(strSVDObjectName,
                         objDDManager,
                         ref objTemp,
                         ref dtgLblPB_HWRev,
                         deviceList[index].strType,
                         Control.Label);


          }
          else if (strShortName.Equals("FW_rev"))
          {
            dtgLblPB_FWRev_lb.Visible = true;
            dtgLblPB_FWRev.Visible = true;
            dtgLblPB_FWRev_lb.Text = strText;
            AssignObject(strSVDObjectName,
                         objDDManager,
                         ref objTemp,
                         ref dtgLblPB_FWRev,
                         deviceList[index].strType,
                         Control.Label);

          }

          else if (strShortName.Equals("Fur_Dev_Desc"))
          {
            // Fur_Dev_Desc reveals the optional row, which may be moved below.
            dtgLabelOpLb.Visible = true;
            dtgLabelOptional.Visible = true;
            dtgLabelOpLb.Text = strText;

            AssignObject(strSVDObjectName,
                          objDDManager,
                          ref objTemp,
                          ref dtgLabelOptional,
                          deviceList[index].strType,
                          Control.Label);
          }
        }
        // The optional row moves up into the hardware revision slot (Y 67). For PROFIBUS this
        // happens only when a PB revision row is hidden; for every other family it always happens.
        if (strInterfaceParent == "PROFIBUS")
        {
          if (dtgLblPB_HWRev_lb.Visible == false || dtgLblPB_FWRev_lb.Visible == false) 
          {
            dtgLabelOpLb.Location = dtgLblPB_HWRev_lb.Location;
            dtgLabelOptional.Location = dtgLblPB_HWRev.Location;
            blnResize = true;
          }
        }
        else
        {
            dtgLabelOpLb.Location = dtgLblPB_HWRev_lb.Location;
            dtgLabelOptional.Location = dtgLblPB_HWRev.Location;
            blnResize = true;
        }          

        if (blnResize)
        {
          // The Device group shrinks by one 22-pixel row pitch (67 to 89), for example 134 to 112.
          // The groups below are restacked with 3-pixel gaps: Device at Y 11 places Additional at
          // 11 + 112 + 3 = 126.
          groupBoxDevice.Size = new Size(groupBoxDevice.Size.Width, groupBoxDevice.Size.Height - 22);
          groupBoxAddDevRev.Location = new Point(grpWarning.Location.X, groupBoxDevice.Location.Y + groupBoxDevice.Height + 3);
          groupBoxMeasPt.Location = new Point(grpWarning.Location.X, groupBoxAddDevRev.Location.Y + groupBoxAddDevRev.Height + 3);
          groupBoxOptional.Location = new Point(grpWarning.Location.X, groupBoxMeasPt.Location.Y + groupBoxMeasPt.Height + 3);        
        }

        // With neither HART_rev nor PROFILE_rev present, the revision row is hidden.
        if (!blnHartRevisionReq && !blnProfileRevisionReq)
        {
          dtgLabelHrtLb.Visible = false;
          dtgLabelHartRevision.Visible = false;

        }

      }

      catch (Exception)
      {
        // Rethrown unchanged, so a failure here stops SetObjectName and reaches its caller.
        throw;
      }

      strCategory = null;
      // Additional Device revision group. It is hidden when the DD gives no list or the bus is
      // PROFIBUS.
      objDDManager.GetIdentify("AddDevInfo", out strCategory, out deviceList);

      //for AddInfoDevRev values            

      if (deviceList == null || strInterfaceParent == "PROFIBUS")
      {
        // Measuring Point takes the hidden group's Y (148 in the designer), and Optional is
        // restacked 3 pixels below it: 148 + 182 + 3 = 333.
        Point pointRef = groupBoxMeasPt.Location;
        int temp = pointRef.Y;
        groupBoxMeasPt.Location = new Point(groupBoxMeasPt.Location.X, groupBoxAddDevRev.Location.Y);
        groupBoxAddDevRev.Visible = false;
        // Read later by Init's warning layout so the hidden group is not stacked again.
        blnShowAddInfoGroupBox = true;
        groupBoxOptional.Location = new Point(groupBoxOptional.Location.X, groupBoxMeasPt.Location.Y + groupBoxMeasPt.Height + 3);
      }
      else
      {


        // Group title, using the same fallback to the raw category as the Device group.
        strTemp = objResource.GetTextFromResource(strCategory);
        groupBoxAddDevRev.Text = string.IsNullOrEmpty(strTemp) ? strCategory : strTemp;
        iCount = deviceList.Count;
        for (int index = 0; index < iCount; index++)
        {
          strShortName = deviceList[index].strName;
          // String.Equals is ordinal and case-sensitive, so "HW_Rev" here and "HW_rev" in the
          // Device list are separate entries.
          if (deviceList[index].strName.Equals("HW_Rev"))
          {
            strSVDObjectName = deviceList[index].strSVDObjectName;

            dtgLabelHwRevLb.Text = objResource.GetTextFromResource(deviceList[index].strText);

            AssignObject(strSVDObjectName,
                          objDDManager,
                          ref objTemp,
                          ref this.dtgLabelHWRevision,
                          deviceList[index].strType,
                          Control.Label);


          }
          // Checked separately from HW_Rev; an entry name matches at most one of the two.
          if (deviceList[index].strName.Equals("SW_Rev"))
          {
            strSVDObjectName = deviceList[index].strSVDObjectName;

            dtgLabelSwRevLb.Text = objResource.GetTextFromResource(deviceList[index].strText);
            AssignObject(strSVDObjectName,
                          objDDManager,
                          ref objTemp,
                          ref this.dtgLabelSWRevision,
                          deviceList[index].strType,
                          Control.Label);
          }
        }
      }
      //for MeasPnt values
      strCategory = null;
      // Measuring Point group; final assembly number and long tag rows apply to HART only.
      objDDManager.GetIdentify("MeasPnt", out strCategory, out deviceList);

      // For non-HART buses, Message takes Description's old slot and Description takes Long Tag's.
      // The group shrinks by 28 and Optional moves up by 28: Description 127 to 101, Message 153
      // to 127, height 182 to 154.
      if (!strInterfaceParent.Equals("HART"))
      {
        dtgLabelFinalAssNrLb.Visible = false;
        dtgLabelTextUnitFinalAssem.Visible = false;
        dtgLabelLongTag.Visible = false;
        dtgLTUlongTag.Visible = false;
        dtgLabelMessLb.Location = new Point(dtgLabelDescLb.Location.X, dtgLabelDescLb.Location.Y);
        dtgLabelTextUnitMesg.Location = new Point(dtgLabelTextUnitDesc.Location.X, dtgLabelTextUnitDesc.Location.Y);
        dtgLabelDescLb.Location = new Point(dtgLabelDescLb.Location.X, dtgLabelLongTag.Location.Y);
        dtgLabelTextUnitDesc.Location = new Point(dtgLabelTextUnitDesc.Location.X, dtgLTUlongTag.Location.Y);
        groupBoxMeasPt.Size = new Size(groupBoxMeasPt.Size.Width, groupBoxMeasPt.Size.Height-28);
        groupBoxOptional.Location = new Point(groupBoxOptional.Location.X, groupBoxOptional.Location.Y - 28);
      }
      // Title uses the same fallback to the raw category.
      strTemp = objResource.GetTextFromResource(strCategory);
      groupBoxMeasPt.Text = string.IsNullOrEmpty(strTemp) ? strCategory : strTemp;

      iCount = deviceList.Count;
      for (int index = 0; index < iCount; index++)
      {
        strShortName = deviceList[index].strName;
        // Write protection is hidden in the designer and appears only when the DD lists it.
        if (deviceList[index].strName.Equals("Wr_Prot"))
        {
          dtgLabelWrtLb.Visible = true;
          dtgLabelwrtProtection.Visible = true;
          strSVDObjectName = deviceList[index].strSVDObjectName;

          dtgLabelWrtLb.Text = objResource.GetTextFromResource(deviceList[index].strText);
          AssignObject(strSVDObjectName,
                        objDDManager,
                        ref objTemp,
                        ref this.dtgLabelwrtProtection,
                        deviceList[index].strType,
                        Control.Label);
        }
        else if (deviceList[index].strName.Equals("Date"))
        {
          strSVDObjectName = deviceList[index].strSVDObjectName;

          dtgLabelDateLb.Text = objResource.GetTextFromResource(deviceList[index].strText);
          // Text rows pass the text box by ref with Control.Text; objLabel stays null because the
          // label parameter is not touched on this path.
          AssignObject(strSVDObjectName,
                        objDDManager,
                        ref dtgLabelTextUnitDate,
                        ref objLabel,
                        deviceList[index].strType,
                        Control.Text);
        }
        else if (deviceList[index].strName.Equals("Comm_Tag"))
        {
          strSVDObjectName = deviceList[index].strSVDObjectName;

          dtgLabelCommLb.Text = objResource.GetTextFromResource(deviceList[index].strText);
          AssignObject(strSVDObjectName,
                        objDDManager,
                        ref dtgLabelTextUnitCommTag,
                        ref objLabel,
                        deviceList[index].strType,
                        Control.Text);
        }
        else if (deviceList[index].strName.Equals("Fin_AssNr"))
        {
          strSVDObjectName = deviceList[index].strSVDObjectName;

          dtgLabelFinalAssNrLb.Text = objResource.GetTextFromResource(deviceList[index].strText);
          AssignObject(strSVDObjectName,
                        objDDManager,
                        ref dtgLabelTextUnitFinalAssem,
                        ref objLabel,
                        deviceList[index].strType,
                        Control.Text);
        }
        else if (deviceList[index].strName.Equals("Desc"))
        {
          strSVDObjectName = deviceList[index].strSVDObjectName;

          dtgLabelDescLb.Text = objResource.GetTextFromResource(deviceList[index].strText);
          AssignObject(strSVDObjectName,
                        objDDManager,
                        ref dtgLabelTextUnitDesc,
                        ref objLabel,
                        deviceList[index].strType,
                        Control.Text);
        }

        else if (deviceList[index].strName.Equals("Msg"))
        {
          strSVDObjectName = deviceList[index].strSVDObjectName;

          dtgLabelMessLb.Text = objResource.GetTextFromResource(deviceList[index].strText);
          AssignObject(strSVDObjectName,
                        objDDManager,
                        ref dtgLabelTextUnitMesg,
                        ref objLabel,
                        deviceList[index].strType,
                        Control.Text);
        }
        else if (deviceList[index].strName.Equals("Long_Tag") && blnLongTagSupported)
        {
          strSVDObjectName = deviceList[index].strSVDObjectName;
          dtgLabelLongTag.Text = objResource.GetTextFromResource(deviceList[index].strText);
          AssignObject(strSVDObjectName,
                        objDDManager,
                        ref dtgLTUlongTag,
                        ref objLabel,
                        deviceList[index].strType,
                        Control.Text);
        }

      }
      //for getting the Text for the Group name
      strCategory = null;
      // Optional group: the title is set before the list is checked, so it is in place even when
      // the group is then hidden.
      objDDManager.GetIdentify("Optional", out strCategory, out deviceList);
      strTemp = objResource.GetTextFromResource(strCategory);
      groupBoxOptional.Text = string.IsNullOrEmpty(strTemp) ? strCategory : strTemp;
      // No list or an empty list hides the group and ends the method.
      if (deviceList == null)
      {
        groupBoxOptional.Visible = false;
        return;
      }
      iCount = deviceList.Count;
      if (iCount == 0)
      {
        groupBoxOptional.Visible = false;
        return;
      }
      // Each entry becomes one dynamically created row, placed by its index.
      for (int index = 0; index < iCount; index++)
      {
        AddControl(ref groupBoxOptional,
                   index,
                   deviceList[index]);
      }
      // Height is rows × row height + 26 + gaps × 10. For 3 entries with a 20-pixel row: 3 × 20 +
      // 26 + 2 × 10 = 106.
      groupBoxOptional.Height = iCount * dtgLabelTextUnitMesg.Height + SPACE + (iCount - 1) * MIDSPACE;
    }

    /// <summary>
    /// Reads the HART revision through the applet item manager and enables the long tag for
    /// revision 6.0 or higher. When the tag is not supported, it collapses the long tag row.
    /// </summary>
    private void CheckLongTagSupport(string strHartRevObject)
    {
      GeneralCodes genCode = GeneralCodes.E_FAIL;
      int appServerHandle;

      // Both a failed handle lookup and a failed read are traced and leave the flag false.
      genCode = objAppManager.GetItemHandle(strHartRevObject, out appServerHandle);

      if (genCode == GeneralCodes.S_OK)
      {
        double dHartRev = 0;
        genCode = objAppManager.fncGetUInt(appServerHandle, ref dHartRev, false);

        if (genCode == GeneralCodes.S_OK)
        {
          // For example, revision 7 enables the long tag, and revision 5 leaves it off.
          if (dHartRev >= HART_REV_LONGTAG_SUPPORT)
          {
            blnLongTagSupported = true;
          }
        }
        else
        {
          objDebugging.DTGTraceMessage(this.Name, Severity.Error, "Error in CheckLongTagSupport()");
        }
      }
      else
      {
        objDebugging.DTGTraceMessage(this.Name, Severity.Error, "Error in CheckLongTagSupport()");
      }

      // Same collapse as for non-HART buses: Description and Message move up one row, and the
      // group and Optional shift by 28 pixels.
      if (!blnLongTagSupported)
      {
        dtgLabelLongTag.Visible = false;
        dtgLTUlongTag.Visible = false;
        dtgLabelMessLb.Location = new Point(dtgLabelDescLb.Location.X, dtgLabelDescLb.Location.Y);
        dtgLabelTextUnitMesg.Location = new Point(dtgLabelTextUnitDesc.Location.X, dtgLabelTextUnitDesc.Location.Y);
        dtgLabelDescLb.Location = new Point(dtgLabelDescLb.Location.X, dtgLabelLongTag.Location.Y);
        dtgLabelTextUnitDesc.Location = new Point(dtgLabelTextUnitDesc.Location.X, dtgLTUlongTag.Location.Y);
        groupBoxMeasPt.Size = new Size(groupBoxMeasPt.Size.Width, groupBoxMeasPt.Size.Height - 28);
        groupBoxOptional.Location = new Point(groupBoxOptional.Location.X, groupBoxOptional.Location.Y - 28);
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="strSvdObject"></param>
    /// <returns></returns>
    private string GetToolTip(string strSvdObject)
    {
      // Returns the DD help string of an OBJECT entry. It returns an empty string when the lookup
      // finds nothing or the string is null.
      string sToolTip = "";
      int lDDItemHdl = 0;
      GeneralCodes eRetCode =  objDDM.GetEntryHandleByName("OBJECT", strSvdObject, out lDDItemHdl);

      if (GeneralCodes.S_OK == eRetCode)
      {
          Flags ntEHFlags;
          double eaDevVar;
          double eaRefresh;
          string[] pElements = new string[1];
          string szUpdate = "";

          // Only the help string is kept; the other outputs are discarded.
          eRetCode = objDDM.GetObjectDataRest(lDDItemHdl, out ntEHFlags, out eaDevVar, out eaRefresh, out sToolTip, out pElements, out szUpdate);
      }
      // Callers assign the result to tooltip properties, so null is mapped to an empty string.
      if (sToolTip == null)
      {
        return string.Empty;
      }
      return sToolTip;
    }

    /// <summary>
    /// Tells AssignObject which of its two ref targets to write.
    /// </summary>
    private enum Control
    {
      Label,
      Text
    }
    /// <summary>
    /// Fills one value control from a DD entry. Type "OBJECT" (any case) binds the control to the
    /// object name and sets its tooltip; any other type shows the general string for that name, or
    /// the name itself when the string is empty. Only the target chosen by ctrl is touched.
    /// </summary>
    private void AssignObject(string strSvdObject, IDDManager objDDManager, ref DTGLabelTextUnit dTGText, ref DTGLabel dTGLabel, string type, Control ctrl)
    {
      // A null or empty object name leaves the control unchanged.
      if (!string.IsNullOrEmpty(strSvdObject))
      {
        string strTemp = string.Empty;

        // The comparison ignores case under the current frame culture, so "Object" also takes the
        // binding path.
        if (string.Compare(type, "OBJECT", true, objCurrentFrameCulture) == 0)
        {
          int intVarHandle = 0;
          string strToolTip = "";
          GeneralCodes genCode = objDDM.GetEntryHandleByName("OBJECT", strSvdObject, out intVarHandle);

          // If the entry is not found, the tooltip stays empty but the binding below is still set.
          if (genCode == GeneralCodes.S_OK)
          {
            Flags ntEHFlags = Flags.Flags_None;
            double dDevVar = 0;
            double dRefresh = 0;
            string[] lSubElements = new string[1];
            string szUpdate = "";

            genCode = objDDManager.GetObjectDataRest(intVarHandle,
                                                      out ntEHFlags,
                                                      out dDevVar,
                                                      out dRefresh,
                                                      out strToolTip,
                                                      out lSubElements,
                                                      out szUpdate);

            if (genCode == GeneralCodes.S_OK)
            {
              strTemp = strToolTip;
            }
          }

          // Label targets get the object name and a tooltip text id; the method returns without
          // reaching the general-string path.
          if (ctrl == Control.Label)
          {
            dTGLabel.ObjectNameLabel = strSvdObject;
            dTGLabel.ToolTipTextID = strTemp;
            return;
          }
          else
          {
            dTGText.ObjectNameText = strSvdObject;
            dTGText.ToolTipText = strTemp;
            // Text targets use the same string for the tooltip and the tooltip icon.
            dTGText.ToolTipIcon = strTemp;
            return;
          }
        }

        // Non-OBJECT entries are looked up as general strings by name.
        objDDManager.GetGeneralString(strSvdObject, out strTemp);

        if (ctrl == Control.Label)
        {
          // For example, a name whose general string is empty is displayed as the name itself.
          dTGLabel.Text = string.IsNullOrEmpty(strTemp) ? strSvdObject : strTemp;
          return;
        }
        else
        {
          dTGText.Text = string.IsNullOrEmpty(strTemp) ? strSvdObject : strTemp;
        }
      }


    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="grpBox"></param>
    /// <param name="Counter"></param>
    /// <param name="structIdentify"></param>
    private void AddControl(ref GroupBox grpBox, int Counter, IdentifySVDObjectField structIdentify)
    {
      // Adds one row to the Optional group at X 8, Y 23 + Counter × 26; row 0 sits at Y 23 and row
      // 2 at Y 75. Enumerated objects get a label-and-combo control, and all others a
      // label-and-text control.
      string strSVDObject = structIdentify.strSVDObjectName;
      // The help string is fetched once and used for both the tooltip and the icon.
      string strToolTip = GetToolTip(strSVDObject);
      try
      {
        int intVarHandle = 0;
        int iSize = 0;
        FormatId eFormat = FormatId.FormatId_None;


        DataTypeId eDT = DataTypeId.DataTypeId_None;
        string TypeInfo = "";
        string strToolTipID = "";

        // Type information of the object decides which control type is built.
        GeneralCodes genCode = objDDM.GetEntryHandleByName("OBJECT", strSVDObject, out intVarHandle);
        genCode|= objDDM.GetObjectDataTypeInfo(intVarHandle, out TypeInfo, out eDT, out iSize, out eFormat, out strToolTipID);

        // Only the enum format produces a combo; every other format falls through to a text row.
        if (eFormat == FormatId.FormatID_Enum)
        {
          DTGLblCmbUnit dtgLCU = new DTGLblCmbUnit();

          dtgLCU.AlignmentLabel = ContentAlignment.MiddleLeft;
          dtgLCU.AlignmentUnit = ContentAlignment.TopLeft;
          dtgLCU.BackColorControl = System.Drawing.SystemColors.Window;
          // The label caption and label text id both use the translated entry text.
          dtgLCU.CaptionLabel = objResource.GetTextFromResource(structIdentify.strText);
          dtgLCU.CaptionUnit = null;
          dtgLCU.ComboWidth = 415;
          dtgLCU.CycleTimeCombo = 0;
          dtgLCU.DataSource = null;
          dtgLCU.DrawMode = System.Windows.Forms.DrawMode.Normal;
          dtgLCU.DropDownHeight = 106;
          dtgLCU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          dtgLCU.DropDownWidth = 222;
          dtgLCU.Editable = true;
          dtgLCU.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
          dtgLCU.FormatInfo = null;
          dtgLCU.FormattingEnabled = true;
          dtgLCU.IntegralHeight = true;
          dtgLCU.ItemHeight = 13;
          dtgLCU.LabelTextId = objResource.GetTextFromResource(structIdentify.strText);
          dtgLCU.LeftCombo = 130;
          dtgLCU.LeftLabel = 0;
          dtgLCU.LeftUnit = 262;
          // Counter is the entry's index in the Optional list, so rows are spaced 26 pixels apart.
          dtgLCU.Location = new System.Drawing.Point(X, Y + Counter * (SPACE));
          dtgLCU.MaxDropDownItems = 8;
          dtgLCU.MaxLength = 0;
          dtgLCU.Name = "dtgLblCmbUnt";
          // The binding name is set only when the DD entry names an object.
          if (!string.IsNullOrEmpty(strSVDObject))
          {
            dtgLCU.ObjectNameCombo = strSVDObject;
          }
          dtgLCU.ObjectNameUnit = "";
          dtgLCU.RegisterStatusCombo = false;
          dtgLCU.RegisterStatusUnit = false;
          dtgLCU.SelectedIndex = -1;
          dtgLCU.SelectedItem = null;
          dtgLCU.SelectedValue = null;
          dtgLCU.SetIcon = ComboParameterIcon.None;
          // Combo rows are 555 pixels wide; text rows below are 512.
          dtgLCU.Size = new System.Drawing.Size(555, 21);
          dtgLCU.Sorted = false;
          dtgLCU.SuppressResize = true;
          dtgLCU.ToolTipIcon = strToolTip;
          dtgLCU.ToolTipText = strToolTip;
          dtgLCU.UnitTextId = "";
          dtgLCU.VisibleLabel = true;
          dtgLCU.VisibleUnit = false;
          dtgLCU.WidthLabel = 103;
          dtgLCU.WidthUnit = 18;
          grpBox.Controls.Add(dtgLCU);
        }
        else
        {
          DTGLabelTextUnit dtgLTU = new DTGLabelTextUnit();
          dtgLTU.AcceptsReturn = false;
          dtgLTU.AlignmentLabel = ContentAlignment.MiddleLeft;
          dtgLTU.AlignmentUnit = ContentAlignment.MiddleLeft;
          dtgLTU.AutoSize = true;
          dtgLTU.BackColorControl = System.Drawing.SystemColors.Window;
          dtgLTU.BorderStyle = BorderStyle.Fixed3D;
          dtgLTU.CaptionLabel = objResource.GetTextFromResource(structIdentify.strText);
          dtgLTU.CaptionUnit = null;
          dtgLTU.CharacterCasing = CharacterCasing.Normal;
          dtgLTU.CycleTimeText = 0;
          dtgLTU.CycleTimeUnit = 0;
          dtgLTU.HideSelection = true;
          dtgLTU.LabelTextId = objResource.GetTextFromResource(structIdentify.strText);
          dtgLTU.LeftLabel = 0;
          dtgLTU.LeftText = 125;
          dtgLTU.LeftUnit = 0;
          dtgLTU.Lines = new string[0];
          dtgLTU.Location = new System.Drawing.Point(X, Y + Counter * (SPACE));
          dtgLTU.MaxLength = 32767;
          dtgLTU.Multiline = false;
          dtgLTU.Name = "dtgLblTxtUnt";
          dtgLTU.ObjectNameDispVal = "";
          // As with the combo row, only a non-empty object name is bound.
          if (!string.IsNullOrEmpty(strSVDObject))
          {
            dtgLTU.ObjectNameText = strSVDObject;
          }
          dtgLTU.ObjectNameUnit = "Unit";
          dtgLTU.PasswordChar = '\0';
          dtgLTU.ReadOnly = false;
          dtgLTU.RegisterStatusText = false;
          dtgLTU.RegisterStatusUnit = false;
          dtgLTU.ScrollBars = ScrollBars.None;
          dtgLTU.SetIcon = ParameterIcon.None;
          dtgLTU.Size = new System.Drawing.Size(512, 20);
          dtgLTU.SuppressResize = true;
          dtgLTU.TextAlign = HorizontalAlignment.Left;
          dtgLTU.TextWidth = 368;
          dtgLTU.ToolTipIcon = strToolTip;
          dtgLTU.ToolTipText = strToolTip;
          dtgLTU.UnitTextId = "";
          dtgLTU.SuppressResize = true;
          dtgLTU.UseSystemPasswordChar = false;
          dtgLTU.VisibleLabel = true;
          dtgLTU.VisibleUnit = false;
          dtgLTU.WidthLabel = 103;
          dtgLTU.WidthUnit = 20;
          dtgLTU.WordWrap = true;
          grpBox.Controls.Add(dtgLTU);
        }
      }
      catch (Exception)
      {
        // Rethrown unchanged to SetObjectName's loop.
        throw;
      }
    }
    /// <summary>
    /// 
    /// </summary>
    private void Release()
    {
      // Asks the frame to close this view by writing the invoke id and then the close-request
      // operation. Failures are only traced; nothing is disposed here.
      try
      {
        // After PrepareToRelease the manager is null and only a trace is written.
        if (objAppManager != null)
        {
          GeneralCodes genCode = objAppManager.fncPutStringValue(FDTInvokeIdHdl, strInvokeId);

          if (genCode != GeneralCodes.S_OK)
          {
            objDebugging.DTGTraceMessage(this.Name, Severity.Error, "Updating AppletItems in ActiveX - FDTInvokeIdHdl FAILED");
          }

          // The operation string tells the frame what to do with the invoke id written just before
          // it.
          genCode = objAppManager.fncPutStringValue(FDTOperationHdl, "IFdtActiveX::CloseActiveXControlRequest");

          if (genCode != GeneralCodes.S_OK)
          {
            objDebugging.DTGTraceMessage(this.Name, Severity.Error, "Updating AppletItems in ActiveX - FDTOperationHdl FAILED");
          }          
        }
        else
        {
          objDebugging.DTGTraceMessage(this.Name, Severity.Error, "myAppleytitem manger is nothing ");
        }
      }
      catch (System.NullReferenceException objEx)
      {
        objDebugging.DTGTraceMessage(this.Name, Severity.Error, objEx.Message);
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDBClicked(object sender, EventArgs e)
    {
      // Switches the data source to the database: it loads from the database, then writes 1.0 into
      // the data-source item registered in SetAppletItemManagRef.
      GeneralCodes genCodes = GeneralCodes.E_FAIL;
      // Already in database mode: nothing to do.
      if (dblDataSet == 1.0)
      {
        return;
      }

      // LOAD DATABASE
      if (objAppManager.prpApplet.LoadFromDatabase("") != GeneralCodes.S_OK)
      {
        // A failed load leaves the source and header checks unchanged, with no message.
        return;
      }

      // dblDataSet itself changes only in NotifyChanged; here only the applet item and the header
      // checks are set.
      genCodes = objAppManager.fncPutUIntValue(intDataSourceHdl, 1.0);
      if (genCodes == GeneralCodes.S_OK)
      {
        this.dtgHeaderBar1.CheckDevice = false;
        this.dtgHeaderBar1.CheckDataBase = true;
      }
      else
      {
        objDebugging.DTGTraceMessage(this.Name, Severity.Error, "Failure in changing data-source to DB");
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDVCClicked(object sender, EventArgs e)
    {
      // Mirror of OnDBClicked for the device source (2.0). It loads from the device first, and on
      // success writes 2.0 and updates the header checks.
      GeneralCodes genCodes = GeneralCodes.E_FAIL;
      // Already in device mode: nothing to do.
      if (dblDataSet == 2.0)
      {
        return;
      }
      // LOAD DEVICE    
      if (objAppManager.prpApplet.LoadFromDevice() != GeneralCodes.S_OK)
      {
        // A failed device load is silent and changes nothing.
        return;
      }
      genCodes = objAppManager.fncPutUIntValue(intDataSourceHdl, 2.0);
      if (genCodes == GeneralCodes.S_OK)
      {
        this.dtgHeaderBar1.CheckDevice = true;
        this.dtgHeaderBar1.CheckDataBase = false;
      }
      else
      {
        objDebugging.DTGTraceMessage(this.Name, Severity.Error, "Failure in changing data-source to Device");
      }
    }
    #endregion 
    #region IContextHelp.......
    /// <summary>
    /// Parses the resource text under IDENTIFY_HELPID as an integer using the frame culture, for
    /// example "1200" gives 1200. A null resource provider or non-numeric text, such as "abc", is
    /// traced and yields 0.
    /// </summary>
    int IContextHelp.ContextHelpID
    {
      get
      {
        try
        {
          return (Int32.Parse(objResource.GetTextFromResource(HELPID), objCurrentFrameCulture));
        }
        catch (NullReferenceException objEx)
        {
          objDebugging.DTGTraceMessage(this.Name, Severity.Informational, "Missing resource string entry for help file - IDENTIFY_HELPID");
          objDebugging.DTGTraceMessage(this.Name, Severity.Informational, objEx.Source + ":" + objEx.StackTrace);
          return (0);
        }
        catch (FormatException objEx)
        {
          objDebugging.DTGTraceMessage(this.Name, Severity.Informational, "Missing resource string entry for help file - IDENTIFY_HELPID");
          objDebugging.DTGTraceMessage(this.Name, Severity.Informational, objEx.Source + ":" + objEx.StackTrace);
          return (0);
        }
        catch (InvalidCastException objEx)
        {
          objDebugging.DTGTraceMessage(this.Name, Severity.Informational, "Missing resource string entry for help file - IDENTIFY_HELPID");
          objDebugging.DTGTraceMessage(this.Name, Severity.Informational, objEx.Source + ":" + objEx.StackTrace);
          return (0);
        }
      }
    }
    #endregion

    private void dtgLabelFinalAssNrLb_MouseEnter(object sender, System.EventArgs e)
    {
      // Shows the full caption as a tooltip only when it is wider than 135 pixels, one less than
      // the label's 136-pixel width, measured with the user control's font. The Graphics object is
      // disposed after measuring.
      Graphics g = dtgLabelFinalAssNrLb.CreateGraphics();

      int stringWidth = g.MeasureString(dtgLabelFinalAssNrLb.Text, this.Font).ToSize().Width;
      if (stringWidth > 135)
      {
        toolTip1.SetToolTip(dtgLabelFinalAssNrLb, dtgLabelFinalAssNrLb.Text);
      }
      g.Dispose();
    }
  }  
}
