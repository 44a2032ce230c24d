/*
 * Hosts function views as MDI child forms and builds its menu bar and navigation tree from the
 * "MENU" entries that a DD manager returns. It also enables or disables menus and toolbar buttons
 * from the user role, the connection state, per-menu state flags and a lock. The constructor wires
 * the header-bar events, and assigning TkDispatcher runs AddMenuItems. AddMenuItems fills
 * htIdentFucntion, which maps each translated caption to its function name, and builds the tree
 * and the menus. Tree nodes, menu items and toolbar buttons route through InvokeControl or
 * OnToolBar_ButtonClicked. From there the click either opens a view through ShowControl, which
 * records it in alPresentationItems, or runs a connect, upload, download or data-source action
 * through GoForSpecialOperation. The Shown handler dereferences objMDIView and ShowControl uses
 * the dispatcher, so Set_ViewRef and the TkDispatcher setter must run before the form is shown.
 */
using DRAVEVIO.DTM500.Library;
using Jigfdt.Fdt100;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace GaldeFen
{
  /// <summary>
  /// With ClassInterfaceType.None no class interface is generated for COM, so COM callers reach
  /// this form only through the interfaces it implements.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class MDIForm : Form, IFdtActiveX2, IFdtActiveX, IResource, IContextHelp, IDisposable
  {
    /// <summary>
    /// Role that drives most enable/disable decisions in this class; it starts as OPERATOR, a
    /// restricted role, until it is assigned. SetDataSet checks objMDIView.enmUserlvl instead of
    /// this field.
    /// </summary>
    internal SV4USER enmUser = SV4USER.OPERATOR;
    private System.ComponentModel.IContainer components = null;
    private ToolTip ToolTip;
    private Debugging objDebugging = Debugging.GetInstance;
    private Publics objPublics = Publics.Instance;
    internal DTGStatusBar dtgStatusBar1;
    internal DTGHeaderBar dtgHeaderBar1;
    internal DTGCtrlItemHandler dtgCtrlItemHandler1;
    private Splitter splitter1;
    private Panel pnlNavArea;
    private Panel pnlStatusBar;
    private RadTreeView radTreeView1;
    /// <summary>
    /// Root menu name mapped to the identifiers of its entries; AddMenuItems gives each array one
    /// extra trailing null slot, which CreateMenuList skips.
    /// </summary>
    private Hashtable htRootMenus = new Hashtable();
    /// <summary>
    /// Submenu name mapped to its entry identifiers; CreateMenuList and CreateSubMenuList look
    /// names up here to decide whether an entry nests further.
    /// </summary>
    private Hashtable htSubMenus = new Hashtable();
    /// <summary>
    /// Translated caption mapped to its function name. When the function name has a space after its
    /// first character, the text after the first space is the ProgID of the control to open;
    /// OnToolBar_ButtonClicked treats a name without such a space as a special operation.
    /// </summary>
    private Hashtable htIdentFucntion = new Hashtable();
    /// <summary>
    /// One PresentationItem per open child view, holding its invoke id, form and ProgID;
    /// ShowControl reuses an entry with the same ProgID instead of opening a second view.
    /// </summary>
    private ArrayList alPresentationItems = new ArrayList();
    /// <summary>
    /// Data-set name (file name without extension) mapped to the full path of its .ddtm file; it is
    /// filled by CheckAvailableDataSets and offered by SetDataSet.
    /// </summary>
    internal Hashtable htDDMFiles = new Hashtable();
    private string strResourceNameSpace = string.Empty;
    private clsTkDispatcher objClsTkDispatcher;
    /// <summary>
    /// Menu-strip indices of the inserted root menus, in insertion order. DataSetFunction reads
    /// element 0, so it needs AddMenuItems to have created at least one root menu.
    /// </summary>
    private int[] arrMenuItems = new int[0];
    internal ConnectionState enmConnectionState = ConnectionState.Unknown;
    internal MDIView objMDIView;
    internal IDDManager objDDM;
    /// <summary>
    /// Names of leaf menu entries, SEPARATOR excluded, collected while CreateMenuList and
    /// CreateSubMenuList build the menu tree.
    /// </summary>
    internal List<string> lstSvdMenus;
    /// <summary>
    /// Texts of menu items that the last UpdateMenus pass enabled; UpdateTreeView enables only tree
    /// nodes whose text appears here.
    /// </summary>
    private List<string> lstActiveMenus;
    /// <summary>
    /// Set when the user accepted the switch-to-device prompt before a connection existed;
    /// UpdateFuncList completes the switch once the state becomes Connected and skips the rest of
    /// its refresh while the flag is pending.
    /// </summary>
    private bool blnSpecialHandling;
    /// <summary>
    /// Set by OnToolBar_ButtonClicked just before GoForSpecialOperation; the online data-source
    /// branch there acts only while it is set and clears it.
    /// </summary>
    private bool blnToolBarClick;
    /// <summary>
    /// Gate for the New menu item and button, read by EnableDisableNewMenu; this class only ever
    /// sets it to false.
    /// </summary>
    private bool blnEnableNewMenu = true;
    private RadTreeNode objTreeNode;
    private XmlDocument objxmlDoc;
    /// <summary>
    /// Limits the OutOfMemoryException retry in ShowControl to one nested attempt; it is reset
    /// after each show.
    /// </summary>
    private int intMemoryExcepCounter;

    /// <summary>
    /// Runs through Form.Dispose() and finalization. A call made through the IDisposable interface
    /// goes to the explicit IDisposable.Dispose further down instead.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. Docking is resolved from the last-added control backwards, so the status
    /// panel takes the bottom and the header bar the top before the left navigation panel and the
    /// splitter beside it. The tree's mouse and enabled events and the form's cursor and shown
    /// events are hooked here.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof (MDIForm));
      this.ToolTip = new ToolTip(this.components);
      this.dtgStatusBar1 = new DTGStatusBar();
      this.dtgHeaderBar1 = new DTGHeaderBar();
      this.dtgCtrlItemHandler1 = new DTGCtrlItemHandler();
      this.splitter1 = new Splitter();
      this.pnlNavArea = new Panel();
      this.radTreeView1 = new RadTreeView();
      this.pnlStatusBar = new Panel();
      this.pnlNavArea.SuspendLayout();
      ((ISupportInitialize) this.radTreeView1).BeginInit();
      this.pnlStatusBar.SuspendLayout();
      this.SuspendLayout();
      this.dtgStatusBar1.BackColor = SystemColors.Control;
      this.dtgStatusBar1.BackgroundImage = (Image) resources.GetObject("dtgStatusBar1.BackgroundImage");
      this.dtgStatusBar1.BorderStyle = BorderStyle.FixedSingle;
      this.dtgStatusBar1.ChangeDirectOnDevice = false;
      this.dtgStatusBar1.CommunicationInProgress = false;
      this.dtgStatusBar1.ConnectionState = ConnectionState.Unknown;
      this.dtgStatusBar1.CustomSequenceRegiser = false;
      this.dtgStatusBar1.DataSetSource = DataSource.InitialDataSet;
      this.dtgStatusBar1.DeviceDiagnosisStatus = DeviceDiagnosisStatus.DiagnosisDEActivated;
      this.dtgStatusBar1.DirectMode = false;
      this.dtgStatusBar1.Dock = DockStyle.Fill;
      this.dtgStatusBar1.InstanceDataSet = InstanceDataSet.InitialDataSet;
      this.dtgStatusBar1.Location = new Point(0, 5);
      this.dtgStatusBar1.Margin = new Padding(0, 12, 0, 0);
      this.dtgStatusBar1.Name = "dtgStatusBar1";
      this.dtgStatusBar1.Padding = new Padding(0, 5, 0, 0);
      this.dtgStatusBar1.ProgressBarMaximum = 100;
      this.dtgStatusBar1.ProgressBarMinimum = 0;
      this.dtgStatusBar1.ProgressBarValue = 0;
      this.dtgStatusBar1.SequenceObjects = new string[0];
      this.dtgStatusBar1.Size = new Size(1233, 26);
      this.dtgStatusBar1.TabIndex = 0;
      this.dtgStatusBar1.UserRole = "";
      this.dtgHeaderBar1.BackColor = Color.White;
      this.dtgHeaderBar1.CheckDataBase = false;
      this.dtgHeaderBar1.CheckDevice = false;
      this.dtgHeaderBar1.CheckFromDevice = false;
      this.dtgHeaderBar1.CheckIdentificationButton = true;
      this.dtgHeaderBar1.CheckNavigationButton = false;
      this.dtgHeaderBar1.CheckToDevice = false;
      this.dtgHeaderBar1.Dock = DockStyle.Top;
      this.dtgHeaderBar1.EnableButtonAdjustSetValue = false;
      this.dtgHeaderBar1.EnableButtonCalibration = false;
      this.dtgHeaderBar1.EnableButtonDataBase = true;
      this.dtgHeaderBar1.EnableButtonDevice = true;
      this.dtgHeaderBar1.EnableButtonDevReset = false;
      this.dtgHeaderBar1.EnableButtonDiagnosis = false;
      this.dtgHeaderBar1.EnableButtonLoadFromDatabase = true;
      this.dtgHeaderBar1.EnableButtonNew = true;
      this.dtgHeaderBar1.EnableButtonObserve = false;
      this.dtgHeaderBar1.EnableButtonOptions = true;
      this.dtgHeaderBar1.EnableButtonSaveToDatabase = true;
      this.dtgHeaderBar1.EnableButtonSimulation = false;
      this.dtgHeaderBar1.EnableButtonTrend = false;
      this.dtgHeaderBar1.EnableEditMenus = true;
      this.dtgHeaderBar1.EnableFromDeviceButton = true;
      this.dtgHeaderBar1.EnableIdentificationButton = true;
      this.dtgHeaderBar1.EnableNavigationButton = true;
      this.dtgHeaderBar1.EnableSepratorFirst = true;
      this.dtgHeaderBar1.EnableSepratorSecond = false;
      this.dtgHeaderBar1.EnableToDeviceButton = true;
      this.dtgHeaderBar1.Location = new Point(0, 0);
      this.dtgHeaderBar1.Margin = new Padding(0);
      this.dtgHeaderBar1.Name = "dtgHeaderBar1";
      this.dtgHeaderBar1.ShowMenuAndIdent = false;
      this.dtgHeaderBar1.ShowMenuAndTool = false;
      this.dtgHeaderBar1.ShowOnlyMenuBar = false;
      this.dtgHeaderBar1.ShowOnlyToolBar = false;
      this.dtgHeaderBar1.Size = new Size(1233, 117);
      this.dtgHeaderBar1.TabIndex = 2;
      this.dtgHeaderBar1.ToolTipFromDevice = "DTM_Tooltip_FromDevice";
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
      this.dtgHeaderBar1.ToolTipTextOptionButton = "DTM_Tooltip_EasySetup";
      this.dtgHeaderBar1.ToolTipTextSimulation = "DTM_Tooltip_Simulation";
      this.dtgHeaderBar1.ToolTipTextTag = "DTM_Tooltip_Tag";
      this.dtgHeaderBar1.ToolTipTextTagValue = "DTM_Tooltip_TagValue";
      this.dtgHeaderBar1.ToolTipTextTrend = "DTM_Tooltip_Trend";
      this.dtgHeaderBar1.ToolTipToDevice = "DTM_Tooltip_ToDevice";
      this.dtgHeaderBar1.VisibleButtonAdjustSetValue = true;
      this.dtgHeaderBar1.VisibleButtonCalibration = true;
      this.dtgHeaderBar1.VisibleButtonDataBase = true;
      this.dtgHeaderBar1.VisibleButtonDevice = true;
      this.dtgHeaderBar1.VisibleButtonDevReset = true;
      this.dtgHeaderBar1.VisibleButtonDiagnosis = true;
      this.dtgHeaderBar1.VisibleButtonFromDevice = true;
      this.dtgHeaderBar1.VisibleButtonLoadFromDatabase = true;
      this.dtgHeaderBar1.VisibleButtonNew = true;
      this.dtgHeaderBar1.VisibleButtonObserve = true;
      this.dtgHeaderBar1.VisibleButtonOptions = true;
      this.dtgHeaderBar1.VisibleButtonSaveToDatabase = true;
      this.dtgHeaderBar1.VisibleButtonSimulation = true;
      this.dtgHeaderBar1.VisibleButtonToDevice = true;
      this.dtgHeaderBar1.VisibleButtonTrend = true;
      this.dtgHeaderBar1.VisibleSepratorFirst = true;
      this.dtgHeaderBar1.VisibleSepratorSecond = true;
      this.dtgCtrlItemHandler1.BackColor = Color.Azure;
      this.dtgCtrlItemHandler1.Location = new Point(77, 20);
      this.dtgCtrlItemHandler1.Margin = new Padding(5, 5, 5, 5);
      this.dtgCtrlItemHandler1.Name = "dtgCtrlItemHandler1";
      this.dtgCtrlItemHandler1.RegisterStatus = false;
      this.dtgCtrlItemHandler1.Size = new Size(111, 112);
      this.dtgCtrlItemHandler1.TabIndex = 2;
      this.dtgCtrlItemHandler1.Visible = false;
      this.splitter1.BorderStyle = BorderStyle.Fixed3D;
      this.splitter1.Location = new Point(266, 117);
      this.splitter1.Margin = new Padding(4, 4, 4, 4);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new Size(3, 657);
      this.splitter1.TabIndex = 8;
      this.splitter1.TabStop = false;
      this.pnlNavArea.BorderStyle = BorderStyle.FixedSingle;
      this.pnlNavArea.Controls.Add(this.radTreeView1);
      this.pnlNavArea.Dock = DockStyle.Left;
      this.pnlNavArea.Location = new Point(0, 117);
      this.pnlNavArea.Margin = new Padding(0, 0, 0, 5);
      this.pnlNavArea.Name = "pnlNavArea";
      this.pnlNavArea.Size = new Size(266, 657);
      this.pnlNavArea.TabIndex = 10;
      this.radTreeView1.AccessibleName = "RadTreeView";
      this.radTreeView1.AccessibleRole = AccessibleRole.List;
      this.radTreeView1.AllowDefaultContextMenu = false;
      this.radTreeView1.BackColor = Color.Transparent;
      this.radTreeView1.BackgroundImage = (Image) resources.GetObject("radTreeView1.BackgroundImage");
      this.radTreeView1.Dock = DockStyle.Fill;
      this.radTreeView1.EnableKeyMap = true;
      this.radTreeView1.Font = new Font("Tahoma", 8.6f);
      this.radTreeView1.Location = new Point(0, 0);
      this.radTreeView1.Margin = new Padding(0);
      this.radTreeView1.Name = "radTreeView1";
      this.radTreeView1.Padding = new Padding(5, 5, 5, 5);
      this.radTreeView1.ShowLines = true;
      this.radTreeView1.Size = new Size(264, 655);
      this.radTreeView1.TabIndex = 6;
      this.radTreeView1.Text = "radTreeView1";
      this.radTreeView1.ThemeName = "ApplicationDefault";
      this.radTreeView1.NodeMouseUp += new RadTreeView.TreeViewMouseEventHandler(this.radTreeView1_NodeMouseUp);
      this.radTreeView1.NodeMouseHover += new RadTreeView.TreeViewEventHandler(this.radTreeView1_NodeMouseHover);
      this.radTreeView1.NodeMouseLeave += new RadTreeView.TreeViewEventHandler(this.radTreeView1_NodeMouseLeave);
      this.radTreeView1.EnabledChanged += new EventHandler(this.radTreeView1_EnabledChanged);
      this.pnlStatusBar.Controls.Add(this.dtgStatusBar1);
      this.pnlStatusBar.Dock = DockStyle.Bottom;
      this.pnlStatusBar.Location = new Point(0, 774);
      this.pnlStatusBar.Margin = new Padding(4, 4, 4, 4);
      this.pnlStatusBar.Name = "pnlStatusBar";
      this.pnlStatusBar.Padding = new Padding(0, 5, 0, 0);
      this.pnlStatusBar.Size = new Size(1233, 32);
      this.pnlStatusBar.TabIndex = 11;
      this.AutoScaleDimensions = new SizeF(8f, 16f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.White;
      this.BackgroundImage = (Image) resources.GetObject("$this.BackgroundImage");
      this.ClientSize = new Size(1233, 806);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.pnlNavArea);
      this.Controls.Add(this.dtgHeaderBar1);
      this.Controls.Add(this.dtgCtrlItemHandler1);
      this.Controls.Add(this.pnlStatusBar);
      this.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
      this.IsMdiContainer = true;
      this.Margin = new Padding(4, 4, 4, 4);
      this.Name = "MDIForm";
      this.WindowState = FormWindowState.Maximized;
      this.CursorChanged += new EventHandler(this.MDIForm_CursorChanged);
      this.Shown += new EventHandler(this.MDIForm_Shown);
      this.pnlNavArea.ResumeLayout(false);
      ((ISupportInitialize) this.radTreeView1).EndInit();
      this.pnlStatusBar.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    internal clsTkDispatcher TkDispatcher
    {
      get
      {
        return this.objClsTkDispatcher;
      }
      // Setting the dispatcher also loads the resource namespace and builds the menus, so the
      // order matters: objDDM must be fetched before AddMenuItems reads menu data. Each assignment
      // runs AddMenuItems again, which inserts more items into the strip without removing earlier
      // ones.
      set
      {
        this.objClsTkDispatcher = value;
        // The DD manager comes from the applet's item manager, not from the assigned dispatcher.
        this.objDDM = this.objPublics.objApplet.AppletItemManagerInstance.DDManagInst;
        // The namespace read here is what the IResource icon, image and text lookups below pass to
        // the resource server.
        this.objDDM.GetGeneralString("ResourceNameSpace", out this.strResourceNameSpace);
        this.AddMenuItems();
      }
    }

    /// <summary>
    /// Wires header-bar events to their handlers. Several sources share one handler: print button
    /// and print menu, help button, help menu and the form's HelpRequested, and the New menu and
    /// New button.
    /// </summary>
    public MDIForm()
    {
      this.InitializeComponent();
      this.FormClosed += new FormClosedEventHandler(this.MDIForm_FormClosed);
      this.dtgHeaderBar1.ImpFileToolStripMenuItem.Click += new EventHandler(this.dTMImpFileToolStripMenuItem_Click);
      this.dtgHeaderBar1.ExpFileToolStripMenuItem.Click += new EventHandler(this.dTMExpFileToolStripMenuItem_Click);
      this.dtgHeaderBar1.AboutToolStripMenuItem.Click += new EventHandler(this.dTMAboutToolStripMenuItem_Click);
      this.dtgHeaderBar1.HideNavClick += new EventHandler(this.dtgHeaderBar1_NavigationClick);
      this.dtgHeaderBar1.HideIdentificationClick += new EventHandler(this.dtgHeaderBar1_HideIdentificationClick);
      this.dtgHeaderBar1.CloseToolStripMenuItem.Click += new EventHandler(this.dTMCloseToolStripMenuItem_Click);
      this.lstSvdMenus = new List<string>();
      this.Load += new EventHandler(this.MDIForm_Load);
      this.dtgHeaderBar1.DataBaseButtonClick += new EventHandler(this.OnDBClicked);
      this.dtgHeaderBar1.DeviceButtonClick += new EventHandler(this.OnDVCClicked);
      this.dtgHeaderBar1.FromDeviceClick += new EventHandler(this.dtgHeaderBar1_FromDeviceClick);
      this.dtgHeaderBar1.ToDeviceButtonClick += new EventHandler(this.dtgHeaderBar1_ToDeviceButtonClick);
      this.dtgHeaderBar1.IdentficationToolStripMenuItem.Click += new EventHandler(this.dTMIdentficationToolStripMenuItem_Click);
      this.dtgHeaderBar1.NavigationToolStripMenuItem.Click += new EventHandler(this.dTMNavigationToolStripMenuItem_Click);
      // Navigation and identification start out shown, with the menu check marks and the toolbar
      // toggle states set to match.
      this.dtgHeaderBar1.NavigationToolStripMenuItem.Checked = true;
      this.dtgHeaderBar1.IdentficationToolStripMenuItem.Checked = true;
      this.dtgHeaderBar1.CheckNavigationButton = true;
      this.dtgHeaderBar1.CheckIdentificationButton = true;
      this.dtgHeaderBar1.ToolBarToolStripMenuItem.Click += new EventHandler(this.dTMToolBarToolStripMenuItem_Click);
      this.dtgHeaderBar1.PrintButtonClick += new EventHandler(this.dtgHeaderBar1_PrintButtonClick);
      this.dtgHeaderBar1.PrintToolStripMenuItem.Click += new EventHandler(this.dtgHeaderBar1_PrintButtonClick);
      this.dtgHeaderBar1.HelpDTMToolStripMenuItem.Click += new EventHandler(this.dtgHeaderBar1_HelpButtonClick);
      this.dtgHeaderBar1.HelpButtonClick += new EventHandler(this.dtgHeaderBar1_HelpButtonClick);
      // HelpRequested accepts a handler that takes plain EventArgs because HelpEventArgs derives
      // from it.
      this.HelpRequested += new HelpEventHandler(this.dtgHeaderBar1_HelpButtonClick);
      // Making the header bar's strip the MainMenuStrip lets the form treat it as its main menu,
      // including MDI child menu merging.
      this.MainMenuStrip = this.dtgHeaderBar1.HeaderBarMenuStrip;
      this.dtgHeaderBar1.NewToolStripMenuItem.Click += new EventHandler(this.dTMNewToolStripMenuItem_Click);
      this.dtgHeaderBar1.NewButtonClick += new EventHandler(this.dTMNewToolStripMenuItem_Click);
      this.dtgHeaderBar1.ViewSettingToolStripMenuItem.Visible = true;
      this.dtgHeaderBar1.UsCrtnStngAllToolStripMenuItem.Visible = false;
      this.dtgHeaderBar1.UsDftStngToolStripMenuItem.Visible = true;
      this.dtgHeaderBar1.UsToolStripMenuItem.Visible = true;
      this.dtgHeaderBar1.UsDftStngToolStripMenuItem.Click += new EventHandler(this.SetDefaultSettings);
      this.dtgHeaderBar1.UsToolStripMenuItem.Click += new EventHandler(this.SetCurrentSettimgs);
      // All the device-function toolbar buttons share OnToolBar_ButtonClicked, which tells them
      // apart by the sender's string value.
      this.dtgHeaderBar1.AdjustSetValueButtonClick += new EventHandler(this.OnToolBar_ButtonClicked);
      this.dtgHeaderBar1.CalibrationButtonClick += new EventHandler(this.OnToolBar_ButtonClicked);
      this.dtgHeaderBar1.DiagnosisButtonClick += new EventHandler(this.OnToolBar_ButtonClicked);
      this.dtgHeaderBar1.EasySetupButtonClick += new EventHandler(this.OnToolBar_ButtonClicked);
      this.dtgHeaderBar1.ObserveButtonClick += new EventHandler(this.OnToolBar_ButtonClicked);
      this.dtgHeaderBar1.SimulationButtonClick += new EventHandler(this.OnToolBar_ButtonClicked);
      this.dtgHeaderBar1.TrendButtonClick += new EventHandler(this.OnToolBar_ButtonClicked);
      this.dtgHeaderBar1.DeviceResetButtonClick += new EventHandler(this.OnToolBar_ButtonClicked);
      this.dtgHeaderBar1.LoadFromDatabaseToolStripMenuItem.Click += new EventHandler(this.dtgHeaderBar1_LoadFromDatabaseButtonClick);
      this.dtgHeaderBar1.LoadFromDatabaseButtonClick += new EventHandler(this.dtgHeaderBar1_LoadFromDatabaseButtonClick);
      this.dtgHeaderBar1.SaveToDatabaseToolStripMenuItem.Click += new EventHandler(this.dtgHeaderBar1_SaveToDataBaseButtonClick);
      this.dtgHeaderBar1.SaveToDataBaseButtonClick += new EventHandler(this.dtgHeaderBar1_SaveToDataBaseButtonClick);
      this.lstActiveMenus = new List<string>();
      this.Parent = null;
    }

    /// <summary>
    /// Commits pending edits held by every open child view before saving, so values typed but not
    /// yet applied reach the data set. It compares device and instance status only on a successful
    /// save. The wait cursor disables the UI through MDIForm_CursorChanged, and the catch resets
    /// the save flag and cursor so the UI is not left locked.
    /// </summary>
    private void dtgHeaderBar1_SaveToDataBaseButtonClick(object sender, EventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        this.objMDIView.SetSaveToDatabaseActive(true);
        this.CommitChanges();
        if (this.objMDIView.objAppletItemManager.prpApplet.SaveToDatabase("") != GeneralCodes.S_OK)
          this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "SaveToDatabaseFailed");
        else
          this.objMDIView.objAppletItemManager.prpApplet.CompareDeviceAndInstanceDatasetStatus();
        this.objMDIView.SetSaveToDatabaseActive(false);
        this.Cursor = Cursors.Default;
      }
      catch
      {
        this.objMDIView.SetSaveToDatabaseActive(false);
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Same flow as the save handler without committing child edits; any exception is swallowed
    /// after restoring the cursor.
    /// </summary>
    private void dtgHeaderBar1_LoadFromDatabaseButtonClick(object sender, EventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        if (this.objMDIView.objAppletItemManager.prpApplet.LoadFromDatabase("") != GeneralCodes.S_OK)
          this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "loadFromDatabaseFailed");
        else
          this.objMDIView.objAppletItemManager.prpApplet.CompareDeviceAndInstanceDatasetStatus();
        this.Cursor = Cursors.Default;
      }
      catch
      {
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Passing false skips the confirmation message and goes straight to the data-set selection
    /// dialog.
    /// </summary>
    private void dTMNewToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.SetDataSet(false);
    }

    /// <summary>
    /// Writes false to the use-default-settings value only when defaults are currently in use; an
    /// error is shown only when that write fails.
    /// </summary>
    private void SetCurrentSettimgs(object sender, EventArgs e)
    {
      if (!this.objMDIView.blnUseDefaultSettings || this.objMDIView.objAppletItemManager.fncPutBooleanValue(this.objMDIView.intUseDefaultSettingsHdl, false) == GeneralCodes.S_OK)
        return;
      this.objPublics.objDlg.DTGErrorMsg(this.Name, SeverityLevel.Error, "Failure in changing the View Settings to Current settings");
    }

    /// <summary>
    /// Mirror of SetCurrentSettimgs: writes true only when defaults are not in use yet and reports
    /// a failed write.
    /// </summary>
    private void SetDefaultSettings(object sender, EventArgs e)
    {
      if (this.objMDIView.blnUseDefaultSettings || this.objMDIView.objAppletItemManager.fncPutBooleanValue(this.objMDIView.intUseDefaultSettingsHdl, true) == GeneralCodes.S_OK)
        return;
      this.objPublics.objDlg.DTGErrorMsg(this.Name, SeverityLevel.Error, "Failure in changing the View Settings to Default settings");
    }

    private void dTMToolBarToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.ShowHeaderBar();
    }

    /// <summary>
    /// The menu check state is the source of truth here; the toolbar toggle is set to match before
    /// the navigation area is shown or hidden.
    /// </summary>
    private void dTMNavigationToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (this.dtgHeaderBar1.NavigationToolStripMenuItem.Checked)
      {
        this.dtgHeaderBar1.CheckNavigationButton = true;
        this.ShowNavigation(true);
      }
      else
      {
        this.dtgHeaderBar1.CheckNavigationButton = false;
        this.ShowNavigation(false);
      }
    }

    /// <summary>
    /// Opens help for the help file named by the DD manager, in the language given by the country
    /// code.
    /// </summary>
    private void dtgHeaderBar1_HelpButtonClick(object sender, EventArgs e)
    {
      string helpFileName = DTGHelper.GetHelpFileName(this.objDDM);
      string path = this.objPublics.objDlg.GetInstallationRoot + helpFileName;
      IDlgHelp dlgHelp = new DlgHelp();
      dlgHelp.ShowHelp(this, this.objPublics.CountryCode, helpFileName);
      dlgHelp = null;
    }

    /// <summary>
    /// Keeps the menu check mark in line with the toolbar toggle, then lets ShowHeaderBar work out
    /// the header layout from both check states.
    /// </summary>
    private void dtgHeaderBar1_HideIdentificationClick(object sender, EventArgs e)
    {
      this.dtgHeaderBar1.IdentficationToolStripMenuItem.Checked = this.dtgHeaderBar1.CheckIdentificationButton;
      this.ShowHeaderBar();
    }

    /// <summary>
    /// Reverse direction of the handler above: menu check state is copied to the toolbar toggle
    /// before relaying out the header.
    /// </summary>
    private void dTMIdentficationToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.dtgHeaderBar1.CheckIdentificationButton = this.dtgHeaderBar1.IdentficationToolStripMenuItem.Checked;
      this.ShowHeaderBar();
    }

    /// <summary>
    /// The print view is shown only if the applet item manager accepts its registration.
    /// </summary>
    private void dtgHeaderBar1_PrintButtonClick(object sender, EventArgs e)
    {
      IView view = new DTMPrintView();
      if (this.objPublics.objApplet.AppletItemManagerInstance.fncRegisterView(view) != GeneralCodes.S_OK)
        return;
      view.Show();
    }

    /// <summary>
    /// Exports the current data set to an XML file chosen in the shared common dialog; a return of
    /// 1 from the dialog is taken as confirmation. An exception from the export or from writing the
    /// file is reported as an unusable location, and the cursor is restored on both paths.
    /// </summary>
    private void dTMExpFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ICComDlg comDlg = this.objPublics.objDlg.ComDlg;
      comDlg.Filter = "xml files (*.xml)|*.xml";
      comDlg.CheckFileExists = false;
      comDlg.CheckPathExists = true;
      comDlg.DefaultExt = "xml";
      comDlg.Multiselect = false;
      comDlg.AddExtension = true;
      if (this.objPublics.strSystemGUILabel != string.Empty)
        comDlg.Title = this.objPublics.strSystemGUILabel;
      if (comDlg.ShowSaveFileDialog() == 1)
      {
        string Xml = string.Empty;
        string fileName = comDlg.FileName;
        // The directory of the chosen file must already exist; otherwise nothing is written and
        // only a trace is left.
        if (Directory.Exists(Path.GetDirectoryName(fileName)))
        {
          this.Cursor = Cursors.WaitCursor;
          try
          {
            // IDtmExport_Data fills Xml by reference; the file is created only when it reports
            // success, so a failed export leaves no empty file behind.
            if (this.objClsTkDispatcher.DataManagerInstance.IDtmExport_Data(ref Xml))
            {
              StreamWriter streamWriter = new StreamWriter(fileName);
              streamWriter.Write(Xml);
              streamWriter.Flush();
              streamWriter.Close();
              streamWriter.Dispose();
              this.objDebugging.TraceMessage(TraceLvl.TRC_INFO, "Export Dataset: File Exported successfully");
            }
            else
            {
              this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Export Dataset : File Export failed");
              this.objPublics.objDlg.DTGErrorMsg("Export Dataset", SeverityLevel.Warning, "Unable to Export dataset.");
            }
          }
          catch
          {
            this.Cursor = Cursors.Default;
            this.objPublics.objDlg.DTGErrorMsg("Export Dataset", SeverityLevel.Warning, "Unable to create the file in the specified location. Please provide a different location");
          }
          this.Cursor = Cursors.Default;
        }
        else
          this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Export Dataset : Selected path does not exist");
      }
      else
        this.objDebugging.TraceMessage(TraceLvl.TRC_INFO, "Export Dataset : User did not select a file to Export");
    }

    /// <summary>
    /// Reads the chosen XML file and hands its text to the data manager for verification and
    /// import. Only the not-found and cancel cases are handled; exceptions from reading or
    /// importing are not caught here.
    /// </summary>
    private void dTMImpFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ICComDlg comDlg = this.objPublics.objDlg.ComDlg;
      comDlg.Filter = "xml files (*.xml)|*.xml";
      comDlg.CheckFileExistsOnLoad = true;
      comDlg.CheckPathExistsOnLoad = true;
      comDlg.DefaultExt = "xml";
      comDlg.Multiselect = false;
      comDlg.AddExtension = true;
      if (this.objPublics.strSystemGUILabel != string.Empty)
        comDlg.Title = this.objPublics.strSystemGUILabel;
      if (comDlg.ShowOpenFileDialog() == 1)
      {
        string fileName = comDlg.FileName;
        if (File.Exists(fileName))
        {
          StreamReader streamReader = new StreamReader(fileName);
          string Xml = streamReader.ReadToEnd();
          streamReader.Close();
          // Import-active status is raised before the import call so the data manager knows the
          // incoming changes come from an import.
          this.objClsTkDispatcher.DataManagerInstance.ViewHelper_SetImportActiveStatus(true);
          this.Cursor = Cursors.WaitCursor;
          if (this.objClsTkDispatcher.DataManagerInstance.IDtmImport_VerifyandImportXML(Xml, false))
          {
            this.objDebugging.TraceMessage(TraceLvl.TRC_INFO, "Import Dataset: File Imported successfully");
          }
          else
          {
            this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Import Dataset : File Import failed");
            this.objPublics.objDlg.DTGErrorMsg("Import Dataset", SeverityLevel.Warning, "Unable to Import selected Xml file. Please select a valid file");
          }
          this.Cursor = Cursors.Default;
        }
        else
          this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Import Dataset : Selected path does not exist");
      }
      else
        this.objDebugging.TraceMessage(TraceLvl.TRC_INFO, "Import Dataset : User did not select a file to import");
    }

    /// <summary>
    /// Passes the localized caption because GoForSpecialOperation selects the action by comparing
    /// against translated resource strings.
    /// </summary>
    private void dtgHeaderBar1_ToDeviceButtonClick(object sender, EventArgs e)
    {
      this.GoForSpecialOperation(this.objPublics.GetResourceString_using_Driver("DTM_StoreTDev"));
    }

    private void dtgHeaderBar1_FromDeviceClick(object sender, EventArgs e)
    {
      this.GoForSpecialOperation(this.objPublics.GetResourceString_using_Driver("DTM_LoadFDev"));
    }

    /// <summary>
    /// Mirror of dTMNavigationToolStripMenuItem_Click with the toolbar toggle as the source,
    /// keeping both controls in step.
    /// </summary>
    private void dtgHeaderBar1_NavigationClick(object sender, EventArgs e)
    {
      if (this.dtgHeaderBar1.CheckNavigationButton)
      {
        this.dtgHeaderBar1.NavigationToolStripMenuItem.Checked = true;
        this.ShowNavigation(true);
      }
      else
      {
        this.dtgHeaderBar1.NavigationToolStripMenuItem.Checked = false;
        this.ShowNavigation(false);
      }
    }

    /// <summary>
    /// Opens the about control through the same ShowControl path as function views, so a second
    /// click focuses the open one.
    /// </summary>
    private void dTMAboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.ShowControl("DRAVEVIO.DTM500.Library.DTGAbout", this.objPublics.Toolkit_LoadResString("DTM_About"));
    }

    private void OnDBClicked(object sender, EventArgs e)
    {
      this.SwitchDataSourcetoDataBase();
    }

    private void OnDVCClicked(object sender, EventArgs e)
    {
      this.SwitchDataSourcetoDevice();
    }

    private void dTMCloseToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Resolves a menu or toolbar click to a function. Toolbar buttons supply a resource id, which
    /// is translated and must be a known caption; menu items supply their caption directly. If the
    /// function name has a space after its first character, the text after it is a ProgID and is
    /// opened, so "X A.B" opens "A.B". A name without such a space (IndexOf -1 or 0) becomes a
    /// special operation keyed by the caption.
    /// </summary>
    private void OnToolBar_ButtonClicked(object sender, EventArgs e)
    {
      bool flag = false;
      string str1 = "";
      // For toolbar buttons the sender's string value is treated as a resource id and translated
      // to the caption key used in htIdentFucntion.
      string textFromResource = sender.ToString();
      if (!(sender is ToolStripMenuItem))
      {
        textFromResource = this.objPublics.GetResourceString_using_Driver(textFromResource);
        if (!this.htIdentFucntion.ContainsKey(textFromResource))
          return;
        int index = this.htIdentFucntion[textFromResource].ToString().IndexOf(' ');
        str1 = textFromResource;
      }
      else
      {
        str1 = ((ToolStripItem) sender).Text;
        int index = this.htIdentFucntion[((ToolStripItem) sender).Text].ToString().IndexOf(' ');
      }
      if (this.htIdentFucntion.ContainsKey(textFromResource))
      {
        string str2 = "";
        int index = this.htIdentFucntion[str1].ToString().IndexOf(' ');
        if (index > 0)
        {
          textFromResource = this.htIdentFucntion[str1].ToString().Substring(index + 1);
          str2 = textFromResource;
        }
        else
          flag = true;
        if (!flag)
        {
          this.BoldTreeNode(str2);
          this.ShowControl(str2, str1);
        }
      }
      if (!flag)
        return;
      // Marks the request as coming from a tool click so that GoForSpecialOperation will honour a
      // switch to the online data source.
      this.blnToolBarClick = true;
      this.GoForSpecialOperation(str1);
    }

    /// <summary>
    /// The wait cursor acts as a UI lock. It disables every top-level control except the status
    /// panel, found by name, plus every open child view. Any other cursor re-enables all of them,
    /// including controls that were disabled before the wait began.
    /// </summary>
    private void MDIForm_CursorChanged(object sender, EventArgs e)
    {
      if (this.Cursor == Cursors.WaitCursor)
      {
        for (int index2 = 0; index2 < this.Controls.Count; ++index2)
        {
          if (!this.Controls[index2].Name.Contains("pnlStatusBar"))
            this.Controls[index2].Enabled = false;
        }
        for (int index2 = 0; index2 < this.alPresentationItems.Count; ++index2)
          ((PresentationItem) this.alPresentationItems[index2]).Presentation.Enabled = false;
      }
      else
      {
        for (int index2 = 0; index2 < this.Controls.Count; ++index2)
          this.Controls[index2].Enabled = true;
        for (int index2 = 0; index2 < this.alPresentationItems.Count; ++index2)
          ((PresentationItem) this.alPresentationItems[index2]).Presentation.Enabled = true;
      }
    }

    /// <summary>
    /// Opens the first view once the form is visible. Without a requested GUI it opens the
    /// identification control and bolds the tree node whose text contains that caption, compared
    /// case-insensitively. With a requested GUI it bolds the node whose tag matches and uses that
    /// node's text as the caption.
    /// </summary>
    private void MDIForm_Shown(object sender, EventArgs e)
    {
      if (string.IsNullOrEmpty(this.objMDIView.strGUItobeLoaded))
      {
        string textFromResource = this.objPublics.Toolkit_LoadResString("DTM_IDENTIFICATION");
        if (this.ShowControl("DRAVEVIO.DTM500.Library.DTGIdentify", textFromResource))
        {
          foreach (RadTreeNode radTreeNode in this.radTreeView1.Nodes)
          {
            if (radTreeNode.Text.ToUpper().Contains(textFromResource.ToUpper()))
            {
              Font font = new Font(this.Font, FontStyle.Bold);
              radTreeNode.Font = font;
              this.objTreeNode = radTreeNode;
              break;
            }
          }
        }
      }
      else
      {
        string strTextToBeSetaboveTree = this.BoldTreeNode(this.objMDIView.strGUItobeLoaded);
        this.ShowControl(this.objMDIView.strGUItobeLoaded, strTextToBeSetaboveTree);
      }
      this.WindowState = FormWindowState.Maximized;
      this.objDebugging.TraceMessage(TraceLvl.TRC_INFO, "UM - Going to Switch to Device Message loop");
      // The flag is cleared before prompting so the switch-to-device prompt appears once per
      // start; Refresh paints the form before the UI thread is blocked.
      if (this.objMDIView.blnDisplaySwitchtoDeviceonStart)
      {
        this.objDebugging.TraceMessage(TraceLvl.TRC_INFO, "UM - Inside Switch to Device Message loop");
        this.Refresh();
        this.objMDIView.blnDisplaySwitchtoDeviceonStart = false;
        // Blocks the UI thread for one second before the prompt.
        Thread.Sleep(1000);
        this.DisplaySwitchtoDeviceandUpload();
      }
      this.TopMost = false;
      this.objDebugging.TraceMessage(TraceLvl.TRC_INFO, "UM - Outside Switch to Device Message loop");
    }

    /// <summary>
    /// Menus and htIdentFucntion must be filled before Load, because the toolbar visibility
    /// decisions look captions up there.
    /// </summary>
    private void MDIForm_Load(object sender, EventArgs e)
    {
      if (this.InvokeRequired)
        BeginInvoke(new MethodInvoker(this.EnableDisableToolBarButtons));
      else
        this.EnableDisableToolBarButtons();
    }

    /// <summary>
    /// The loop ends only when closing a child removes its entry from alPresentationItems; in this
    /// class that removal happens in IDtmEvents_OnApplicationClosed. CloseForm then clears the
    /// lookup tables and unregisters the view.
    /// </summary>
    private void MDIForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      while (this.alPresentationItems.Count > 0)
        ((PresentationItem) this.alPresentationItems[0]).Presentation.Close();
      this.CloseForm();
    }

    /// <summary>
    /// Adds an underline on hover while keeping bold, so the bold marker for the active view
    /// survives; a node without a font is given the regular form font first.
    /// </summary>
    private void radTreeView1_NodeMouseHover(object sender, RadTreeViewEventArgs e)
    {
      if (e.Node.Font == null)
        e.Node.Font = new Font(this.Font, FontStyle.Regular);
      if (e.Node.Font.Bold)
        e.Node.Font = new Font(this.Font, FontStyle.Bold | FontStyle.Underline);
      else
        e.Node.Font = new Font(this.Font, FontStyle.Underline);
      this.radTreeView1.Invalidate(true);
    }

    /// <summary>
    /// Removes the hover underline and restores bold or regular based on the current font, the
    /// reverse of the hover handler.
    /// </summary>
    private void radTreeView1_NodeMouseLeave(object sender, RadTreeViewEventArgs e)
    {
      if (e.Node.Font == null)
        e.Node.Font = new Font(this.Font, FontStyle.Regular);
      if (e.Node.Font.Bold)
        e.Node.Font = new Font(this.Font, FontStyle.Bold);
      else
        e.Node.Font = new Font(this.Font, FontStyle.Regular);
    }

    /// <summary>
    /// Keyboard counterpart of radTreeView1_NodeMouseUp that ignores a disabled selected node; it
    /// bolds by the node's tag and opens the view by caption.
    /// </summary>
    private void radTreeView1_KeyUp(object sender, KeyEventArgs e)
    {
      if (!this.radTreeView1.SelectedNode.Enabled)
        return;
      string strNodeName = string.Empty;
      if (this.radTreeView1.SelectedNode.Nodes.Count == 0 && this.radTreeView1.SelectedNode.Parent != null)
        strNodeName = this.radTreeView1.SelectedNode.Parent.Text;
      else
        strNodeName = this.radTreeView1.SelectedNode.Text;
      this.BoldTreeNode(this.radTreeView1.SelectedNode.Tag.ToString());
      this.InvokeControl(strNodeName);
    }

    /// <summary>
    /// Re-enabling the tree asks the dispatcher to refresh its function list; disabling does
    /// nothing.
    /// </summary>
    private void radTreeView1_EnabledChanged(object sender, EventArgs e)
    {
      if (!this.radTreeView1.Enabled)
        return;
      this.objClsTkDispatcher.UpdateAppFuncList();
    }

    /// <summary>
    /// The node's Tag holds the upper-cased ProgID used for bolding, and its text is the translated
    /// caption used as the htIdentFucntion key. A leaf node with a parent resolves through the
    /// parent's caption.
    /// </summary>
    private void radTreeView1_NodeMouseUp(object sender, RadTreeViewEventArgs tvea)
    {
      string strNodeName = string.Empty;
      if (tvea.Node.Nodes.Count == 0 && tvea.Node.Parent != null)
        strNodeName = tvea.Node.Parent.Text;
      else
        strNodeName = tvea.Node.Text;
      this.BoldTreeNode(tvea.Node.Tag.ToString());
      this.InvokeControl(strNodeName);
    }

    /// <summary>
    /// Replaces the instance data with a data-set file picked by the user. Observer and operator
    /// levels, read from the view, are turned away. With ShowIntitialMessage the flow continues
    /// only when the message box returns 1, and after selection only when the dialog returns Yes.
    /// </summary>
    internal void SetDataSet(bool ShowIntitialMessage)
    {
      if (this.objMDIView.enmUserlvl == SV4USER.OBSERVER || this.objMDIView.enmUserlvl == SV4USER.OPERATOR)
        return;
      int x = 0;
      if (ShowIntitialMessage)
      {
        x = this.objPublics.objDlg.MsgBox(this.objPublics.Toolkit_LoadResString("DTM_MessageForDataSet"), 1, 64, 0, 0x20000, this.objPublics.Toolkit_LoadResString("DTM_DataSetTitle"), "", 0);
        if (x != 1)
          return;
      }
      frmDataSetSelection from1 = new frmDataSetSelection();
      foreach (string key in this.htDDMFiles.Keys)
        from1.lstDDTMFiles.Items.Add(key);
      // Preselecting index 0 needs at least one entry in htDDMFiles; CheckAvailableDataSets
      // disables New when it finds none.
      from1.lstDDTMFiles.SelectedIndex = 0;
      if (DialogResult.Yes != from1.ShowDialog())
        return;
      XmlDocument xmlDocument = new XmlDocument();
      // With no resolver, loading does not fetch external DTDs or entities referenced by the file.
      xmlDocument.XmlResolver = null;
      string filePath = htDDMFiles[from1.lstDDTMFiles.SelectedItem].ToString();
      xmlDocument.Load(filePath);
      string Xml = xmlDocument.OuterXml;
      this.Cursor = Cursors.WaitCursor;
      // The file is imported as an import operation, and the no-valid-dataset value is set to
      // false before verification; both happen under the wait cursor.
      this.objClsTkDispatcher.DataManagerInstance.ViewHelper_SetImportActiveStatus(true);
      if (this.objMDIView != null)
        this.objMDIView.objAppletItemManager.fncPutBooleanValue(this.objMDIView.intNoDatasetValidHdl, false);
      bool flag = this.objClsTkDispatcher.DataManagerInstance.IDtmImport_VerifyandImportXML(Xml, false);
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Rebuilds htDDMFiles from the "ddsets" folder beside the help file. For a help path
    /// "help\x.chm" the folder is installation root + "help\ddsets"; a path without a backslash
    /// yields just root + "ddsets". New is disabled when the folder is missing, the lock is set, or
    /// no .ddtm file exists, and EnableDisableNewMenu then applies the result.
    /// </summary>
    internal void CheckAvailableDataSets()
    {
      try
      {
        string path = string.Empty;
        this.htDDMFiles.Clear();
        this.objDDM.GetGeneralFilename("HelpFile", out path);
        path = path.Substring(0, path.LastIndexOf('\\') + 1) + "ddsets";
        path = this.objPublics.objDlg.GetInstallationRoot + path;
        if (Directory.Exists(path) && !this.objMDIView.IsFDTLocked)
        {
          string[] files = Directory.GetFiles(path, "*.ddtm");
          if (files != null && files.GetLength(0) > 0)
          {
            foreach (string str in files)
            {
              FileInfo fileInfo = new FileInfo(str);
              string Key = fileInfo.Name;
              // The key drops only the last extension, so "a.b.ddtm" becomes "a.b"; when two files
              // give the same key the first one found is kept.
              string str2 = Key.Substring(0, Key.LastIndexOf('.'));
              if (!this.htDDMFiles.ContainsKey(str2))
                this.htDDMFiles.Add(str2, str);
            }
          }
          else
            this.blnEnableNewMenu = false;
        }
        else
          this.blnEnableNewMenu = false;
        this.EnableDisableNewMenu();
      }
      catch (Exception ex)
      {
        this.objPublics.objDlg.DTGErrorMsg(this.Name, SeverityLevel.Error, ex.StackTrace);
      }
    }

    /// <summary>
    /// New is enabled only when easy setup is off, data sets are available and the role is neither
    /// observer nor operator; any failure is traced and leaves the current state.
    /// </summary>
    internal void EnableDisableNewMenu()
    {
      try
      {
        if (!this.objClsTkDispatcher.EasySetupActive && this.blnEnableNewMenu && (this.enmUser != SV4USER.OBSERVER && this.enmUser != SV4USER.OPERATOR))
        {
          this.dtgHeaderBar1.NewToolStripMenuItem.Enabled = true;
          this.dtgHeaderBar1.EnableButtonNew = true;
        }
        else
        {
          this.dtgHeaderBar1.NewToolStripMenuItem.Enabled = false;
          this.dtgHeaderBar1.EnableButtonNew = false;
        }
      }
      catch (Exception ex)
      {
        this.objDebugging.TraceMessage(TraceLvl.TRC_INFO, "EnableDisableNewMenu : " + ex.Message + ex.StackTrace);
      }
    }

    /// <summary>
    /// Observer and operator lose New and Save; observer also loses Print and Load. Other roles
    /// regain New, Load and Save unless easy setup is active. Print is never re-enabled here.
    /// </summary>
    internal void UpdateToolsForUser()
    {
      switch (this.enmUser)
      {
        case SV4USER.OBSERVER:
        case SV4USER.OPERATOR:
          this.dtgHeaderBar1.EnableButtonNew = false;
          this.dtgHeaderBar1.EnableButtonSaveToDatabase = false;
          if (this.enmUser != SV4USER.OBSERVER)
            break;
          this.dtgHeaderBar1.HeaderBarToolStripPrintButton.Enabled = false;
          this.dtgHeaderBar1.EnableButtonLoadFromDatabase = false;
          break;
        default:
          if (this.objClsTkDispatcher.EasySetupActive)
            break;
          this.dtgHeaderBar1.EnableButtonNew = true;
          this.dtgHeaderBar1.EnableButtonLoadFromDatabase = true;
          this.dtgHeaderBar1.EnableButtonSaveToDatabase = true;
          break;
      }
    }

    /// <summary>
    /// Applies role rules to the first top-level menu. For observer and operator, num counts down
    /// from the item count and items are disabled until num reaches 2. With 5 items, items 0 to 2
    /// are disabled and item 3 stays enabled for operator but is disabled for observer; the loop
    /// then stops, so item 4 is not changed.
    /// </summary>
    internal void UpdateMenusForUser()
    {
      switch (this.enmUser)
      {
        case SV4USER.OBSERVER:
        case SV4USER.OPERATOR:
          ToolStripMenuItem toolStripMenuItem1 = (ToolStripMenuItem) this.dtgHeaderBar1.HeaderBarMenuStrip.Items[0];
          int num = toolStripMenuItem1.DropDownItems.Count;
          foreach (ToolStripItem toolStripItem in toolStripMenuItem1.DropDownItems)
          {
            if (num-- != 2)
            {
              toolStripItem.Enabled = false;
            }
            else
            {
              if (this.enmUser == SV4USER.OBSERVER)
                toolStripItem.Enabled = false;
              break;
            }
          }
          break;

        // Maintenance disables items 1 and 2 of the first menu, so that menu must hold at least
        // three items.
        case SV4USER.MAINTENANCE:
          ToolStripMenuItem toolStripMenuItem2 = (ToolStripMenuItem) this.dtgHeaderBar1.HeaderBarMenuStrip.Items[0];
          toolStripMenuItem2.DropDownItems[1].Enabled = false;
          toolStripMenuItem2.DropDownItems[2].Enabled = false;
          break;

        case SV4USER.PLANNINGENGINEER:
          ToolStripMenuItem toolStripMenuItem3 = (ToolStripMenuItem) this.dtgHeaderBar1.HeaderBarMenuStrip.Items[0];
          foreach (ToolStripItem toolStripItem in toolStripMenuItem3.DropDownItems)
            toolStripItem.Enabled = true;
          break;
      }
    }

    /// <summary>
    /// Enabling is granted only to maintenance and planning-engineer roles; the menu item may be
    /// null, in which case only the toolbar button is changed.
    /// </summary>
    internal void EnableSavetoDevice(ToolStripItem ToDeviceMenu, bool IsEnabled)
    {
      if (IsEnabled)
      {
        if (this.enmUser == SV4USER.MAINTENANCE || this.enmUser == SV4USER.PLANNINGENGINEER)
        {
          if (ToDeviceMenu != null)
            ToDeviceMenu.Enabled = true;
          this.dtgHeaderBar1.EnableToDeviceButton = true;
        }
        else
        {
          if (ToDeviceMenu != null)
            ToDeviceMenu.Enabled = false;
          this.dtgHeaderBar1.EnableToDeviceButton = false;
        }
      }
      else
      {
        if (ToDeviceMenu != null)
          ToDeviceMenu.Enabled = false;
        this.dtgHeaderBar1.EnableToDeviceButton = false;
      }
    }

    /// <summary>
    /// Clears bold on every node whose tag occurs inside Id, compared case-insensitively, so a full
    /// function name like "X ABC.DEF" matches tag "ABC.DEF". It then unchecks the caption's menu
    /// through the view.
    /// </summary>
    internal void UpdateTreeBolNode(string Id, string caption)
    {
      foreach (RadTreeNode radTreeNode in this.radTreeView1.Nodes)
      {
        if (Id.ToUpper().Contains(radTreeNode.Tag.ToString().ToUpper()))
        {
          Font font = new Font(this.Font, FontStyle.Regular);
          radTreeNode.Font = font;
        }
      }
      this.objMDIView.UpdateMenuChecked(caption, false);
    }

    /// <summary>
    /// Disables the buttons that need a connected device; visibility is left unchanged.
    /// </summary>
    internal void DisableToolBarButtons()
    {
      this.dtgHeaderBar1.EnableButtonCalibration = false;
      this.dtgHeaderBar1.EnableButtonObserve = false;
      this.dtgHeaderBar1.EnableButtonSimulation = false;
      this.dtgHeaderBar1.EnableButtonDiagnosis = false;
      this.dtgHeaderBar1.EnableButtonDevReset = false;
    }

    /// <summary>
    /// When called off the UI thread the update is queued with BeginInvoke and the caller returns
    /// before it runs.
    /// </summary>
    internal void UpdateToolBarAndMenus()
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new MDIForm.UpdateToolBarAndMenusCallback(this.UpdateToolBarAndMenus), new object[0]);
      }
      else
      {
        this.UpdateMenus();
        this.UpdateToolbar();
      }
    }

    /// <summary>
    /// Disables every tree node, rebuilds lstActiveMenus by walking every top-level menu's items
    /// recursively, then enables the nodes whose caption was found active. A top-level item that is
    /// not a ToolStripMenuItem throws InvalidCastException, which is traced and stops the pass.
    /// </summary>
    internal void UpdateMenus()
    {
      try
      {
        if (InvokeRequired)
          BeginInvoke((MethodInvoker) (() => UpdateTreeView(false)));
        else
          UpdateTreeView(false);
        lstActiveMenus.Clear();
        for (int index = 0; index < dtgHeaderBar1.HeaderBarMenuStrip.Items.Count; ++index)
        {
          foreach (ToolStripItem objItem1 in ((ToolStripMenuItem) dtgHeaderBar1.HeaderBarMenuStrip.Items[index]).DropDownItems)
            UpdateSubMenu(objItem1);
        }
        if (InvokeRequired)
          BeginInvoke((MethodInvoker) (() => UpdateTreeView(true)));
        else
          UpdateTreeView(true);
      }
      catch (Exception ex)
      {
        objDebugging.TraceMessage(TraceLvl.TRC_INFO, ex.Message + "\n" + ex.StackTrace);
      }
    }

    /// <summary>
    /// Applies menu-state flags to toolbar items by translating each item's Tag to its caption. Bit
    /// 2 enables, as in UpdateSubMenu, so state 3 enables and state 1 disables. Every non-separator
    /// item needs a non-null Tag. Role restrictions run last so they override these results.
    /// </summary>
    internal void UpdateToolbar()
    {
      foreach (ToolStripItem toolStripItem in this.dtgHeaderBar1.HeaderBarToolStrip.Items)
      {
        ToolStripSeparator toolStripSeparator = toolStripItem as ToolStripSeparator;
        if (toolStripSeparator == null)
        {
          string name = toolStripItem.Tag.ToString();
          if (!string.IsNullOrEmpty(name))
          {
            string str = this.objPublics.GetResourceString_using_Driver(name);
            if (this.objMDIView.htMenuStates.ContainsKey(str))
            {
              try
              {
                int num = 0;
                int.TryParse(this.objMDIView.htMenuStates[str].ToString(), out num);
                if (this.objClsTkDispatcher.EasySetupActive)
                  toolStripItem.Enabled = false;
                else
                  toolStripItem.Enabled = (num & 2) != 0;
              }
              catch (Exception ex)
              {
                this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message + " : " + ex.StackTrace);
              }
            }
            else if (this.objClsTkDispatcher.EasySetupActive)
            {
              switch (toolStripItem.Name)
              {
                case "tsBtnHelp":
                case "tsBtnHideIdent":
                case "tsBtnHideNav":
                  toolStripItem.Enabled = true;
                  break;
                default:
                  toolStripItem.Enabled = false;
                  break;
              }
            }
            else
              toolStripItem.Enabled = true;
          }
        }
      }
      // Role rules run after the flag-based pass so that observer and operator restrictions win.
      if (this.InvokeRequired)
        this.BeginInvoke(new MethodInvoker(this.UpdateToolsForUser));
      else
        this.UpdateToolsForUser();
    }

    /// <summary>
    /// Looks in the first inserted root menu for an item whose trimmed text is SAVETODEVICE. A
    /// stored index of 0 means no usable root menu, so nothing happens. Disabling is unconditional;
    /// enabling needs Connected and no lock, and EnableSavetoDevice then applies the role check.
    /// </summary>
    internal void DataSetFunction(bool Enable)
    {
      if (this.arrMenuItems[0] == 0)
        return;
      foreach (ToolStripItem toolStripItem in ((ToolStripMenuItem) this.dtgHeaderBar1.HeaderBarMenuStrip.Items[this.arrMenuItems[0]]).DropDownItems)
      {
        if (toolStripItem.Text.Trim().Equals("SAVETODEVICE", StringComparison.InvariantCultureIgnoreCase))
        {
          if (!Enable)
            this.EnableSavetoDevice(toolStripItem, false);
          else if ((this.enmConnectionState == ConnectionState.Connected || this.enmConnectionState == ConnectionState.Connected) && !this.objMDIView.IsFDTLocked)
            this.EnableSavetoDevice(toolStripItem, true);
        }
      }
    }

    /// <summary>
    /// Marshals UpdateFuncList onto the UI thread when called from another thread.
    /// </summary>
    internal void UpdateFuncs()
    {
      if (this.InvokeRequired)
        this.BeginInvoke(new MethodInvoker(this.UpdateFuncList));
      else
        this.UpdateFuncList();
    }

    /// <summary>
    /// Central refresh after a connection-state change, returning at once when no view is set. It
    /// hides Trend and Adjust Set Value, and hides Options and Device Reset when the view has no
    /// handle for them (-1). It completes a pending switch to device, enables device buttons when
    /// connected, and otherwise falls back to the database source. Finally it applies the lock and
    /// role rules to import, export, save, edit and New.
    /// </summary>
    internal void UpdateFuncList()
    {
      if (this.objMDIView == null)
        return;
      try
      {
        this.enmConnectionState = (ConnectionState) this.objMDIView.intConnectState;
        this.dtgHeaderBar1.VisibleButtonTrend = false;
        this.dtgHeaderBar1.VisibleButtonAdjustSetValue = false;
        if (this.objMDIView.intMenustate_EasySetupHdl == -1)
          this.dtgHeaderBar1.VisibleButtonOptions = false;
        if (this.objMDIView.intMenustate_DeviceResetHdl == -1)
          this.dtgHeaderBar1.VisibleButtonDevReset = false;
        bool isFdtLocked = this.objMDIView.IsFDTLocked;
        // A pending switch is resolved at Connected or Disconnected: the flag is cleared either
        // way, and the source switches only when Connected. Other states leave it pending.
        if (this.enmConnectionState == ConnectionState.Connected || this.enmConnectionState == ConnectionState.Disconnected)
        {
          if (this.blnSpecialHandling)
          {
            this.objMDIView.blnSwitchtoDevice = false;
            this.blnSpecialHandling = false;
            if (this.enmConnectionState == ConnectionState.Connected)
              this.SwitchDataSourcetoDevice();
          }
        }
        if (this.enmConnectionState == ConnectionState.Connected)
        {
          if (!isFdtLocked)
          {
            if (this.enmUser == SV4USER.MAINTENANCE || this.enmUser == SV4USER.PLANNINGENGINEER)
              this.dtgHeaderBar1.EnableToDeviceButton = true;
            this.dtgHeaderBar1.EnableFromDeviceButton = true;
          }
          this.dtgHeaderBar1.EnableButtonObserve = true;
          this.dtgHeaderBar1.EnableButtonCalibration = true;
          this.dtgHeaderBar1.EnableButtonSimulation = true;
          this.dtgHeaderBar1.EnableButtonDiagnosis = true;
          this.dtgHeaderBar1.EnableButtonDevReset = true;
        }
        else
        {
          // Still pending means an intermediate state; the method leaves the UI untouched until
          // the next call brings Connected or Disconnected.
          if (this.blnSpecialHandling)
            return;
          this.dtgHeaderBar1.EnableToDeviceButton = false;
          this.dtgHeaderBar1.EnableFromDeviceButton = false;
          this.dtgHeaderBar1.EnableButtonDevice = false;
          this.dtgHeaderBar1.CheckDataBase = true;
          this.dtgHeaderBar1.CheckDevice = false;
          if (this.InvokeRequired)
            this.BeginInvoke(new MethodInvoker(this.DisableToolBarButtons));
          else
            this.DisableToolBarButtons();
          this.SetDataSourcetoDatabase();
        }
        if (this.blnSpecialHandling)
          return;
        // On the UI thread UpdateToolBarAndMenus completes before the lock and role rules below,
        // so those rules override the enables made by UpdateToolsForUser.
        this.UpdateToolBarAndMenus();
        if (isFdtLocked)
        {
          this.blnEnableNewMenu = false;
          this.dtgHeaderBar1.ImpFileToolStripMenuItem.Enabled = false;
          this.dtgHeaderBar1.ExpFileToolStripMenuItem.Enabled = false;
          this.dtgHeaderBar1.EnableButtonSaveToDatabase = false;
          this.dtgHeaderBar1.EnableEditMenus = false;
          this.dtgHeaderBar1.CopyToolStripMenuItem.Enabled = false;
        }
        else
        {
          if (this.enmUser == SV4USER.PLANNINGENGINEER)
          {
            this.dtgHeaderBar1.ImpFileToolStripMenuItem.Enabled = true;
            this.dtgHeaderBar1.ExpFileToolStripMenuItem.Enabled = true;
          }
          if (this.enmUser != SV4USER.OBSERVER && this.enmUser != SV4USER.OPERATOR && !this.objClsTkDispatcher.EasySetupActive)
          {
            if (this.enmConnectionState == ConnectionState.Connected)
              this.dtgHeaderBar1.EnableToDeviceButton = true;
            this.dtgHeaderBar1.EnableButtonSaveToDatabase = true;
          }
          // Edit menus and Copy end up disabled in both branches.
          this.dtgHeaderBar1.EnableEditMenus = false;
          this.dtgHeaderBar1.CopyToolStripMenuItem.Enabled = false;
        }
        this.EnableDisableNewMenu();
      }
      catch (Exception ex)
      {
        this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, this.InvokeRequired.ToString());
        this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Exception in UpdateFuncList : " + ex.Message + "  " + ex.StackTrace);
      }
    }

    /// <summary>
    /// Proceeds only when dblDataSet is 1.0 and the dispatcher accepts an "Upload" sequence under a
    /// fresh GUID; the sequence request is not made otherwise. The source value then becomes 2.0,
    /// the value this class writes for device, and the toggles flip only when that write succeeds.
    /// </summary>
    internal void SwitchDataSourcetoDevice()
    {
      if (this.objMDIView.dblDataSet != 1.0 || !this.objClsTkDispatcher.NormalSequenceRequest(Guid.NewGuid().ToString(), "Upload"))
        return;
      if (this.objMDIView.objAppletItemManager.fncPutUIntValue(this.objMDIView.intCurrentSourceHdl, 2.0) == GeneralCodes.S_OK)
      {
        this.dtgHeaderBar1.CheckDevice = true;
        this.dtgHeaderBar1.CheckDataBase = false;
      }
      else
        this.objPublics.objDlg.DTGErrorMsg(this.Name, SeverityLevel.Error, "Failure in changing data-source to Device");
    }

    /// <summary>
    /// Acts only when dblDataSet is 2.0 and reloading from the database succeeds; the source value
    /// is then set to the database.
    /// </summary>
    internal void SwitchDataSourcetoDataBase()
    {
      if (this.objMDIView.dblDataSet != 2.0 || this.objMDIView.objAppletItemManager.prpApplet.LoadFromDatabase() != GeneralCodes.S_OK)
        return;
      this.SetDataSourcetoDatabase();
    }

    /// <summary>
    /// A handle of -1 means the current-source value is unavailable, and the method returns without
    /// changing anything.
    /// </summary>
    internal void SetDataSourcetoDatabase()
    {
      if (this.objMDIView.intCurrentSourceHdl == -1)
        return;
      if (this.objMDIView.objAppletItemManager.fncPutUIntValue(this.objMDIView.intCurrentSourceHdl, 1.0) == GeneralCodes.S_OK)
      {
        this.dtgHeaderBar1.CheckDevice = false;
        this.dtgHeaderBar1.CheckDataBase = true;
      }
      else
        this.objPublics.objDlg.DTGErrorMsg(this.Name, SeverityLevel.Error, "Failure in changing data-source to DB");
    }

    internal void Set_ViewRef(MDIView mView)
    {
      this.objMDIView = mView;
    }

    /// <summary>
    /// Called when a child view's application closes. The header bar is unregistered on every call,
    /// then the first entry with a matching invoke id is cleared and removed, which is what lets
    /// MDIForm_FormClosed's loop advance.
    /// </summary>
    internal void IDtmEvents_OnApplicationClosed(string invokeId)
    {
      ((IRegUnregister) this.dtgHeaderBar1).UnRegister();
      try
      {
        for (int index = 0; index < this.alPresentationItems.Count; ++index)
        {
          if (((PresentationItem) this.alPresentationItems[index]).InvokeId.Equals(invokeId))
          {
            ((PresentationItem) this.alPresentationItems[index]).Presentation = null;
            ((PresentationItem) this.alPresentationItems[index]).InvokeId = "";
            this.alPresentationItems.RemoveAt(index);
            this.alPresentationItems.TrimToSize();
            break;
          }
        }
      }
      catch (Exception ex)
      {
        this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.StackTrace);
      }
    }

    /// <summary>
    /// Offers to switch to device and upload when the view says this is needed. When already
    /// connected, Yes switches at once. Otherwise Yes sets blnSpecialHandling, and if the state is
    /// Disconnected it connects and marks the view. UpdateFuncList finishes the switch once the
    /// state becomes Connected.
    /// </summary>
    internal void DisplaySwitchtoDeviceandUpload()
    {
      if (!this.objMDIView.IsUploadMessageNeeded())
        return;
      this.objDebugging.TraceMessage(TraceLvl.TRC_INFO, "UM - DisplaySwitchtoDeviceandUpload() - this.enmConnectionState = " + this.enmConnectionState);
      string textFromResource = this.GetTextFromResource("CONNECT_SWITCH_DEVICE_AND_UPLOAD");
      if (this.enmConnectionState == ConnectionState.Connected || this.enmConnectionState == ConnectionState.Connected)
      {
        if (this.objPublics.objDlg.DTGMessageBox(textFromResource, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, 0, this.objMDIView.strMessageBoxCaption, "", 0L) == DialogResult.Yes)
        {
          this.blnSpecialHandling = true;
          if (this.enmConnectionState == ConnectionState.Connected)
          {
            this.blnSpecialHandling = false;
            this.SwitchDataSourcetoDevice();
            this.objMDIView.blnSwitchtoDevice = false;
          }
        }
      }
      else if (this.objPublics.objDlg.DTGMessageBox(textFromResource, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, 0, this.objMDIView.strMessageBoxCaption, "", 0L) == DialogResult.Yes)
      {
        this.blnSpecialHandling = true;
        if (this.enmConnectionState == ConnectionState.Connected)
        {
          this.blnSpecialHandling = false;
          this.SwitchDataSourcetoDevice();
          this.objMDIView.blnSwitchtoDevice = false;
        }
        else if (this.enmConnectionState == ConnectionState.Disconnected && this.objMDIView.Connect() == GeneralCodes.S_OK)
          this.objMDIView.blnSwitchtoDevice = true;
      }
      this.objDebugging.TraceMessage(TraceLvl.TRC_INFO, "UM - DisplaySwitchtoDeviceandUpload() -returning");
    }

    /// <summary>
    /// Maps the toolbar and identification check states to header layouts. Toolbar and
    /// identification both checked clears ShowMenuAndIdent; toolbar only sets ShowMenuAndTool;
    /// identification only sets ShowMenuAndIdent; neither sets ShowOnlyMenuBar.
    /// </summary>
    private void ShowHeaderBar()
    {
      if (this.dtgHeaderBar1.ToolBarToolStripMenuItem.CheckState == CheckState.Checked)
      {
        if (this.dtgHeaderBar1.IdentficationToolStripMenuItem.CheckState == CheckState.Checked)
          this.dtgHeaderBar1.ShowMenuAndIdent = false;
        else
          this.dtgHeaderBar1.ShowMenuAndTool = true;
      }
      else if (this.dtgHeaderBar1.IdentficationToolStripMenuItem.CheckState == CheckState.Checked)
        this.dtgHeaderBar1.ShowMenuAndIdent = true;
      else
        this.dtgHeaderBar1.ShowOnlyMenuBar = true;
    }

    /// <summary>
    /// Hides or shows the panel, tree and splitter together so no empty splitter is left behind.
    /// </summary>
    private void ShowNavigation(bool Show)
    {
      this.pnlNavArea.Visible = Show;
      this.radTreeView1.Visible = Show;
      this.splitter1.Visible = Show;
    }

    /// <summary>
    /// Builds the menus from the "MENU" entries: count 3 yields the first handle plus two next
    /// handles. Root and sub entries are stored by name, where a duplicate name overwrites, and
    /// other levels are ignored. CreateMenuList then turns them into TList trees, which become
    /// top-level menus inserted into the header strip. Hashtable order is unspecified, so the order
    /// of the root menus is too.
    /// </summary>
    private void AddMenuItems()
    {
      int num1 = 0;
      int NextEntry = 0;
      IDDManager ddManagInst = this.objPublics.objApplet.AppletItemManagerInstance.DDManagInst;
      List<MainMenuItemField> mainMenuItemFieldList = new List<MainMenuItemField>();
      if (ddManagInst.NumberOfEntries("MENU", out num1) != GeneralCodes.S_OK || num1 <= 0)
        return;
      ArrayList arrayList = new ArrayList(num1);
      ddManagInst.GetFirstEntryHandle("MENU", out NextEntry);
      arrayList.Add(NextEntry);
      for (int index = 0; index <= num1 - 2; ++index)
      {
        ddManagInst.GetNextEntryHandle(ref NextEntry);
        arrayList.Add(NextEntry);
      }
      int num2 = 0;
      foreach (int EntryHandle in arrayList)
      {
        string MenuName = "";
        MenuLevel Level = MenuLevel.None;
        ddManagInst.GetMenuData(EntryHandle, out MenuName, out Level, out mainMenuItemFieldList);
        int count = mainMenuItemFieldList.Count;
        // One slot longer than the item count, leaving a trailing null that CreateMenuList skips.
        string[] strArray = new string[count + 1];
        for (int index = 0; index < count; ++index)
          strArray[index] = mainMenuItemFieldList[index].strIdentifer;
        switch (Level)
        {
          case MenuLevel.Root:
            this.htRootMenus[MenuName] = strArray;
            ++num2;
            break;
          case MenuLevel.Sub:
            this.htSubMenus[MenuName] = strArray;
            break;
        }
      }
      try
      {
        this.arrMenuItems = new int[num2];
        ArrayList finalList = new ArrayList();
        this.CreateMenuList(this.htRootMenus, this.htSubMenus, ref finalList);
        bool flag = false;
        int num3 = 0;
        foreach (TList list in finalList)
        {
          // An ArrayList payload marks a menu with children; leaf entries carry a string instead.
          if (list.GetObject.ToString().Contains("ArrayList"))
          {
            string text = list.GetCaptionText;
            if (text.Equals(""))
              text = list.GetName;
            // The root named DTM_Device also fills the navigation tree. Once seen, the flag stays
            // set, so later roots are inserted just before the last strip item.
            if (text.Equals("DTM_Device"))
            {
              flag = true;
              this.FillTree((ArrayList) list.GetObject);
              this.radTreeView1.ExpandAll();
            }
            if (text.Trim() != "SEPARATOR" && !string.IsNullOrEmpty(text))
              text = this.objPublics.GetResourceString_using_Driver(text);
            ToolStripMenuItem toolStripMenuItem1 = new ToolStripMenuItem(text);
            this.FillMenu(toolStripMenuItem1, (ArrayList) list.GetObject);
            // The temporary parent only holds the new menu; inserting DropDownItems[0] into the
            // strip moves it out of that holder.
            ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem();
            toolStripMenuItem2.DropDownItems.Add(toolStripMenuItem1);
            ++num3;
            if (flag)
              this.dtgHeaderBar1.HeaderBarMenuStrip.Items.Insert(this.dtgHeaderBar1.HeaderBarMenuStrip.Items.Count - 1, toolStripMenuItem2.DropDownItems[0]);
            else
              this.dtgHeaderBar1.HeaderBarMenuStrip.Items.Insert(this.dtgHeaderBar1.HeaderBarMenuStrip.Items.Count - num3, toolStripMenuItem2.DropDownItems[0]);
            // With 3 items in the strip, the first menu goes in at index 2, the count becomes 4,
            // and 4 - 1 - 1 stores 2. Each later root is recorded as the previous index plus one.
            if (num3 - 1 == 0)
              this.arrMenuItems[num3 - 1] = this.dtgHeaderBar1.HeaderBarMenuStrip.Items.Count - num3 - 1;
            else
              this.arrMenuItems[num3 - 1] = this.arrMenuItems[num3 - 2] + 1;
          }
        }
        finalList.Clear();
        finalList.TrimToSize();
      }
      catch (Exception ex)
      {
        this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message);
      }
    }

    /// <summary>
    /// Adds one root-level node per leaf whose function name contains a space, recursing through
    /// nested lists, so the tree is flat. A function name "SHOW abc.def" gives Tag "ABC.DEF". An
    /// exception stops filling and leaves the nodes added so far.
    /// </summary>
    private void FillTree(ArrayList FinalList)
    {
      try
      {
        foreach (TList list in FinalList)
        {
          string UICaption = list.GetCaptionText;
          if (list.FunctionName.Trim().Contains(" "))
          {
            if (UICaption.Equals(""))
              UICaption = list.GetName;
            if (!string.IsNullOrEmpty(UICaption))
              UICaption = this.objPublics.GetResourceString_using_Driver(UICaption);
            if (list.GetObject.ToString().Contains("ArrayList"))
              this.FillTree((ArrayList) list.GetObject);
            else if (!string.IsNullOrEmpty(UICaption) && UICaption.Trim() != "SEPARATOR")
            {
              RadTreeNode node = new RadTreeNode(UICaption);
              string name = list.FunctionName.Trim().ToUpper();
              node.Tag = name.Substring(name.IndexOf(' ') + 1);
              this.radTreeView1.Nodes.Add(node);
            }
          }
        }
      }
      catch (Exception ex)
      {
        this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message + ex.StackTrace);
      }
    }

    /// <summary>
    /// Builds drop-down items recursively: nested lists become submenus and SEPARATOR becomes a
    /// separator. Other leaves become items clicked through OnToolBar_ButtonClicked and are
    /// registered in htIdentFucntion, where the first function stored for a caption is kept.
    /// </summary>
    private void FillMenu(ToolStripMenuItem MenuItem, ArrayList FinalList)
    {
      try
      {
        foreach (TList list in FinalList)
        {
          string strMenuText = list.GetCaptionText;
          if (strMenuText.Equals(""))
            strMenuText = list.GetName;
          if (strMenuText.Trim() != "SEPARATOR" && !string.IsNullOrEmpty(strMenuText))
            strMenuText = this.objPublics.GetResourceString_using_Driver(strMenuText);
          if (list.GetObject.ToString().Contains("ArrayList"))
          {
            ToolStripMenuItem dropDownItem = new ToolStripMenuItem(strMenuText);
            this.FillMenu(dropDownItem, (ArrayList) list.GetObject);
            MenuItem.DropDownItems.Add(dropDownItem);
          }
          else if (!string.IsNullOrEmpty(strMenuText))
          {
            if (strMenuText.Trim().Equals("SEPARATOR", StringComparison.InvariantCultureIgnoreCase))
            {
              ToolStripSeparator separator = new ToolStripSeparator();
              MenuItem.DropDownItems.Add(separator);
            }
            else
            {
              ToolStripMenuItem dropDownItem = new ToolStripMenuItem(strMenuText, null, new EventHandler(this.OnToolBar_ButtonClicked));
              if (!this.htIdentFucntion.ContainsKey(dropDownItem.Text))
                this.htIdentFucntion.Add(dropDownItem.Text, list.FunctionName);
              MenuItem.DropDownItems.Add(dropDownItem);
            }
          }
        }
      }
      catch (Exception ex)
      {
        this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message + ex.StackTrace);
      }
    }

    /// <summary>
    /// Applies menu states depth-first. An item that is not a ToolStripMenuItem, such as a
    /// separator, fails the cast and is skipped. State bits are 1 visible, 2 enabled (and recorded
    /// in lstActiveMenus) and 4 checked: 7 is visible, enabled and checked, 5 is visible and
    /// checked but disabled, and 2 is hidden yet counted active.
    /// </summary>
    private void UpdateSubMenu(ToolStripItem objItem1)
    {
      bool flag = false;
      ToolStripMenuItem toolStripMenuItem = null;
      try
      {
        toolStripMenuItem = (ToolStripMenuItem) objItem1;
      }
      catch (Exception)
      {
        flag = true;
      }
      if (flag)
        return;
      if (toolStripMenuItem.DropDownItems.Count > 0)
      {
        foreach (ToolStripItem objItem1_1 in toolStripMenuItem.DropDownItems)
          this.UpdateSubMenu(objItem1_1);
      }
      // States are keyed by the item's translated text; the item is first reset to visible and
      // unchecked so a stale check does not survive.
      if (this.objMDIView.htMenuStates.ContainsKey(toolStripMenuItem.Text))
      {
        toolStripMenuItem.Visible = true;
        toolStripMenuItem.CheckState = CheckState.Unchecked;
        try
        {
          int num = 0;
          int.TryParse(this.objMDIView.htMenuStates[toolStripMenuItem.Text].ToString(), out num);
          // Under easy setup, items with a state are disabled and are not added to lstActiveMenus.
          if (this.objClsTkDispatcher.EasySetupActive)
          {
            toolStripMenuItem.Enabled = false;
          }
          else
          {
            bool flag1 = (num & 2) != 0;
            toolStripMenuItem.Enabled = flag1;
            if (flag1)
              this.lstActiveMenus.Add(toolStripMenuItem.Text);
          }
          toolStripMenuItem.Visible = (num & 1) != 0;
          if ((num & 4) != 0)
            toolStripMenuItem.CheckState = CheckState.Checked;
        }
        catch (Exception ex)
        {
          this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message + " : " + ex.StackTrace);
        }
      }
      else if (this.objClsTkDispatcher.EasySetupActive)
      {
        switch (toolStripMenuItem.Name)
        {
          case "dTMHelpDTMToolStripMenuItem":
          case "dTMIdentficationToolStripMenuItem":
          case "dTMNaviagationToolStripMenuItem":
            toolStripMenuItem.Enabled = true;
            break;
          default:
            toolStripMenuItem.Enabled = false;
            break;
        }
      }
      else if (toolStripMenuItem.Name.Equals("dTMCutToolStripMenuItem") || toolStripMenuItem.Name.Equals("dTMPasteToolStripMenuItem") || toolStripMenuItem.Name.Equals("dTMCopyToolStripMenuItem"))
      {
        toolStripMenuItem.Enabled = false;
      }
      else
      {
        switch (toolStripMenuItem.Name)
        {
          case "dTMImpFileToolStripMenuItem":
          case "dTMExpFileToolStripMenuItem":
            // Import and export are only ever disabled here; they are enabled in UpdateFuncList.
            if (this.enmUser != SV4USER.PLANNINGENGINEER || this.objMDIView.IsFDTLocked)
            {
              toolStripMenuItem.Enabled = false;
              break;
            }
            break;
          case "dTMSaveToDatabaseToolStripMenuItem":
          case "dTMNewToolStripMenuItem":
            if (this.enmUser == SV4USER.OBSERVER || this.enmUser == SV4USER.OPERATOR || this.objMDIView.IsFDTLocked)
            {
              toolStripMenuItem.Enabled = false;
              break;
            }
            toolStripMenuItem.Enabled = true;
            break;
          case "dTMLoadFromDatabaseToolStripMenuItem":
            if (this.enmUser == SV4USER.OBSERVER)
            {
              toolStripMenuItem.Enabled = false;
              break;
            }
            toolStripMenuItem.Enabled = true;
            break;
          case "dTMPrintToolStripMenuItem":
            if (this.enmUser == SV4USER.OBSERVER)
            {
              toolStripMenuItem.Enabled = false;
              break;
            }
            toolStripMenuItem.Enabled = true;
            break;
          default:
            toolStripMenuItem.Enabled = true;
            break;
        }
      }
    }

    /// <summary>
    /// Turns each root's identifiers into a TList holding an ArrayList of children. Null slots are
    /// skipped and commas trimmed; an identifier naming a submenu recurses, and anything else
    /// becomes a "MENUITEM" leaf whose name is recorded. Submenu references must not form a cycle,
    /// since the recursion keeps no record of visited names.
    /// </summary>
    private void CreateMenuList(Hashtable rootMenu, Hashtable subMenu, ref ArrayList finalList)
    {
      IDictionaryEnumerator enumerator = rootMenu.GetEnumerator();
      while (enumerator.MoveNext())
      {
        ArrayList arrayList1 = new ArrayList();
        foreach (string str1 in (string[]) enumerator.Value)
        {
          if (str1 != null)
          {
            string str2 = str1.Trim(',');
            TList tlist;
            if (subMenu.ContainsKey(str2))
            {
              ArrayList submenu = new ArrayList();
              this.CreateSubMenuList((string[]) subMenu[str2], subMenu, ref submenu);
              tlist = new TList(str2, submenu, this.objPublics.objApplet.AppletItemManagerInstance.DDManagInst, true);
              arrayList1.Add(tlist);
            }
            else
            {
              tlist = new TList(str2, "MENUITEM", this.objPublics.objApplet.AppletItemManagerInstance.DDManagInst);
              arrayList1.Add(tlist);
              if (!tlist.GetName.Equals("SEPARATOR"))
                this.lstSvdMenus.Add(tlist.GetName);
            }
          }
        }
        TList tlist1 = new TList((string) enumerator.Key, arrayList1, this.objPublics.objApplet.AppletItemManagerInstance.DDManagInst);
        finalList.Add(tlist1);
      }
    }

    /// <summary>
    /// Same expansion as CreateMenuList for nested levels, except that leaves are created with
    /// "MENU" and submenus without the extra flag argument.
    /// </summary>
    private void CreateSubMenuList(string[] parameters, Hashtable subMenu, ref ArrayList submenu)
    {
      foreach (string str1 in parameters)
      {
        if (str1 != null)
        {
          string str2 = str1.Trim(',');
          TList tlist;
          if (subMenu.ContainsKey(str2))
          {
            ArrayList submenu1 = new ArrayList();
            this.CreateSubMenuList((string[]) subMenu[str2], subMenu, ref submenu1);
            tlist = new TList(str2, submenu1, this.objPublics.objApplet.AppletItemManagerInstance.DDManagInst);
            submenu.Add(tlist);
          }
          else
          {
            tlist = new TList(str2, "MENU", this.objPublics.objApplet.AppletItemManagerInstance.DDManagInst);
            submenu.Add(tlist);
            if (!tlist.GetName.Equals("SEPARATOR"))
              this.lstSvdMenus.Add(tlist.GetName);
          }
        }
      }
    }

    /// <summary>
    /// Each of the five device tools is shown but disabled when its translated caption has a menu
    /// function, and hidden otherwise; UpdateFuncList enables the shown ones on connection. Adjust
    /// Set Value and Trend are hidden and disabled in all cases.
    /// </summary>
    private void EnableDisableToolBarButtons()
    {
      string ResID = this.objPublics.GetResourceString_using_Driver("DTM_CALIBRATION");
      if (this.htIdentFucntion.ContainsKey(ResID))
      {
        this.dtgHeaderBar1.VisibleButtonCalibration = true;
        this.dtgHeaderBar1.EnableButtonCalibration = false;
      }
      else
        this.dtgHeaderBar1.VisibleButtonCalibration = false;
      string ResID1 = this.objPublics.GetResourceString_using_Driver("DTM_OPERATE");
      if (this.htIdentFucntion.ContainsKey(ResID1))
      {
        this.dtgHeaderBar1.VisibleButtonObserve = true;
        this.dtgHeaderBar1.EnableButtonObserve = false;
      }
      else
        this.dtgHeaderBar1.VisibleButtonObserve = false;
      string ResID2 = this.objPublics.GetResourceString_using_Driver("DTM_Simulation");
      if (this.htIdentFucntion.ContainsKey(ResID2))
      {
        this.dtgHeaderBar1.VisibleButtonSimulation = true;
        this.dtgHeaderBar1.EnableButtonSimulation = false;
      }
      else
        this.dtgHeaderBar1.VisibleButtonSimulation = false;
      string ResID3 = this.objPublics.GetResourceString_using_Driver("DTM_DIAGNOSIS");
      if (this.htIdentFucntion.ContainsKey(ResID3))
      {
        this.dtgHeaderBar1.VisibleButtonDiagnosis = true;
        this.dtgHeaderBar1.EnableButtonDiagnosis = false;
      }
      else
        this.dtgHeaderBar1.VisibleButtonDiagnosis = false;
      string ResID4 = this.objPublics.GetResourceString_using_Driver("DTM_RESET");
      if (this.htIdentFucntion.ContainsKey(ResID4))
      {
        this.dtgHeaderBar1.VisibleButtonDevReset = true;
        this.dtgHeaderBar1.EnableButtonDevReset = false;
      }
      else
        this.dtgHeaderBar1.VisibleButtonDevReset = false;
      this.dtgHeaderBar1.VisibleButtonAdjustSetValue = false;
      this.dtgHeaderBar1.EnableButtonAdjustSetValue = false;
      this.dtgHeaderBar1.VisibleButtonTrend = false;
      this.dtgHeaderBar1.EnableButtonTrend = false;
    }

    /// <summary>
    /// Unlike OnToolBar_ButtonClicked, a function name without a space after its first character is
    /// used whole as the ProgID here, so "A.B" opens "A.B" and "X A.B" opens "A.B". Unknown
    /// captions and empty results are ignored.
    /// </summary>
    private void InvokeControl(string strNodeName)
    {
      if (!this.htIdentFucntion.ContainsKey(strNodeName))
        return;
      string progIdToShow = string.Empty;
      int index = this.htIdentFucntion[strNodeName].ToString().IndexOf(' ');
      if (index > 0)
        progIdToShow = this.htIdentFucntion[strNodeName].ToString().Substring(index + 1);
      else
        progIdToShow = this.htIdentFucntion[strNodeName].ToString();
      if (string.IsNullOrEmpty(progIdToShow))
        return;
      this.ShowControl(progIdToShow, strNodeName);
    }

    /// <summary>
    /// Focuses an open view with the same ProgID, compared ordinally, or else creates a child form
    /// and loads the control type found for the ProgID. Init gets a fresh invoke id, the
    /// dispatcher's function-call XML and the dispatcher, and a false result or an exception closes
    /// the form and returns false. Only OutOfMemoryException is caught around the whole method, and
    /// it still returns true.
    /// </summary>
    private bool ShowControl(string strProgIdToShow, string strMenuCaption)
    {
      frmGeneric presentation = null;
      try
      {
        bool flag = false;
        foreach (PresentationItem presentationItem in this.alPresentationItems)
        {
          if (presentationItem.ProgIDtoLaunch.Equals(strProgIdToShow))
          {
            flag = true;
            presentation = presentationItem.Presentation;
            break;
          }
        }
        if (flag)
        {
          presentation.Focus();
          presentation.BringToFront();
        }
        else
        {
          presentation = new frmGeneric();
          presentation.MdiParent = this;
          string a_invokeId = Guid.NewGuid().ToString();
          Type typeFromProgId = ProgIdLookup.FindType(strProgIdToShow);
          if (typeFromProgId != null)
          {
            object instance = Activator.CreateInstance(typeFromProgId);
            // Controls that are not IDtmActiveXControl but are IRegUnregister are wrapped in
            // ControlHost; the result must then be a Control, an IResource and an
            // IDtmActiveXControl, or the casts below throw.
            if (!(instance is IDtmActiveXControl) && instance is IRegUnregister)
              instance = new ControlHost((Control) instance, strProgIdToShow);
            Control control = (Control) instance;
            IResource resource = (IResource) control;
            resource.IsLaunchedfromMDI = true;
            IDtmActiveXControl activeX = (IDtmActiveXControl) control;
            presentation.Controls.Add(control);
            presentation.FunctionName = strProgIdToShow;
            presentation.FunctionCaption = strMenuCaption;
            XmlDocument functionCall = this.objClsTkDispatcher.GetFunctionCall(strProgIdToShow);
            try
            {
              if (!activeX.Init(a_invokeId, functionCall.OuterXml, this.objClsTkDispatcher))
              {
                presentation.Close();
                this.objPublics.objDlg.DTGErrorMsg("ActivX Control - " + strProgIdToShow, SeverityLevel.Error, "Unable to Initialize Control");
                return false;
              }
            }
            catch (Exception)
            {
              presentation.Init(a_invokeId, activeX);
              presentation.CloseFormExplicitly();
              presentation.Close();
              this.objPublics.objDlg.DTGErrorMsg("ActivX Control - " + strProgIdToShow, SeverityLevel.Error, "Unable to Initialize Control");
              return false;
            }
            presentation.Init(a_invokeId, activeX);
            presentation.WindowState = FormWindowState.Maximized;
            // The item is recorded before the form is shown, so the retry below finds it and only
            // focuses the same form rather than creating another.
            PresentationItem presentationItem = new PresentationItem();
            presentationItem.InvokeId = a_invokeId;
            presentationItem.Presentation = presentation;
            presentationItem.ProgIDtoLaunch = strProgIdToShow;
            this.alPresentationItems.Add(presentationItem);
            presentation.Text = this.GetTextFromResource("DTM_GUI_Caption") + " - " + strMenuCaption;
            presentation.BackColor = Color.FromArgb(250, 250, 250);
            try
            {
              // Reading Handle creates the window before Show, so an OutOfMemoryException from
              // window creation surfaces inside this try.
              IntPtr handle = presentation.Handle;
              presentation.Show();
            }
            catch (OutOfMemoryException)
            {
              if (this.intMemoryExcepCounter < 1)
              {
                ++this.intMemoryExcepCounter;
                this.ShowControl(strProgIdToShow, strMenuCaption);
              }
            }
            this.intMemoryExcepCounter = 0;
            presentation.BringToFront();
            this.objMDIView.UpdateMenuChecked(strMenuCaption, true);
          }
          else
          {
            presentation.Close();
            presentation = null;
            this.objPublics.objDlg.DTGMessageBox("Unable to create an instance of the ActiveX control !", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, 0, "DRAVEVIO DTM500 DTM - Main Operation", "", 0L);
            return false;
          }
        }
      }
      catch (OutOfMemoryException)
      {
      }
      return true;
    }

    /// <summary>
    /// Bolds the first node whose tag equals FuncName, compared case-insensitively, and returns its
    /// text. An empty name or no match returns an empty string. Previously bolded nodes keep their
    /// bold; UpdateTreeBolNode clears it.
    /// </summary>
    private string BoldTreeNode(string FuncName)
    {
      string text = string.Empty;
      if (!string.IsNullOrEmpty(FuncName))
      {
        foreach (RadTreeNode radTreeNode in this.radTreeView1.Nodes)
        {
          if (radTreeNode.Tag.ToString().Equals(FuncName, StringComparison.InvariantCultureIgnoreCase))
          {
            Font font = new Font(this.Font, FontStyle.Bold);
            radTreeNode.Font = font;
            text = radTreeNode.Text;
            break;
          }
        }
        this.radTreeView1.InvalidateLayout();
      }
      return text;
    }

    /// <summary>
    /// false disables every node; true enables only nodes listed in lstActiveMenus and leaves the
    /// rest as they are, so callers run false first to reset.
    /// </summary>
    private void UpdateTreeView(bool Enable)
    {
      foreach (RadTreeNode radTreeNode in this.radTreeView1.Nodes)
      {
        if (Enable)
        {
          if (this.lstActiveMenus.Contains(radTreeNode.Text))
            radTreeNode.Enabled = true;
        }
        else
          radTreeNode.Enabled = false;
      }
    }

    /// <summary>
    /// Picks the action by comparing MenuName with translated captions, ignoring case.
    /// Store-to-device first pushes open views' pending UI values through UpdateAllChanges, then
    /// forces a "Download" sequence. Only COMException is caught. In every case the open views'
    /// menus are re-checked and menus and toolbar are refreshed afterwards.
    /// </summary>
    private void GoForSpecialOperation(string MenuName)
    {
      GeneralCodes generalCodes = GeneralCodes.S_OK;
      try
      {
        if (MenuName.Equals(this.objPublics.GetResourceString_using_Driver("DTM_Connect"), StringComparison.InvariantCultureIgnoreCase))
        {
          if ((generalCodes = this.objPublics.objApplet.Connect()) != GeneralCodes.S_OK)
            this.objPublics.objDlg.DTGErrorMsg("MDI", SeverityLevel.Alert, "CONNECT Un-successfull and message from Applet is " + generalCodes);
        }
        else if (MenuName.Equals(this.objPublics.GetResourceString_using_Driver("DTM_Disconnect"), StringComparison.InvariantCultureIgnoreCase))
        {
          if ((generalCodes = this.objPublics.objApplet.Disconnect()) != GeneralCodes.S_OK)
            this.objPublics.objDlg.DTGErrorMsg("MDI", SeverityLevel.Alert, "DISCONNECT Un-successfull and message from Applet is " + generalCodes);
        }
        else if (MenuName.Equals(this.objPublics.GetResourceString_using_Driver("DTM_LoadFDev"), StringComparison.InvariantCultureIgnoreCase))
        {
          if ((generalCodes = this.objPublics.objApplet.LoadFromDevice()) != GeneralCodes.S_OK)
          {
            // One specific failure code is reported as a sequence already in progress, at
            // informational severity, rather than as an error.
            if ((int) generalCodes == -2142633983)
              this.objPublics.objDlg.DTGErrorMsg("DTM", SeverityLevel.Informational, "Sequence is already in progress. Please wait..");
            else
              this.objPublics.objDlg.DTGErrorMsg("MDI", SeverityLevel.Error, "Upload Un-successfull and message from Applet is " + generalCodes);
          }
        }
        else if (MenuName.Equals(this.objPublics.GetResourceString_using_Driver("DTM_StoreTDev"), StringComparison.InvariantCultureIgnoreCase))
        {
          this.UpdateAllChanges();
          if ((generalCodes = this.objPublics.objApplet.ForceSequence("Download")) != GeneralCodes.S_OK)
          {
            if ((int) generalCodes == -2142633983)
              this.objPublics.objDlg.DTGErrorMsg("DTM", SeverityLevel.Informational, "Sequence is already in progress. Please wait..");
            else
              this.objPublics.objDlg.DTGErrorMsg("MDI", SeverityLevel.Error, "Download Un-successfull and message from Applet is " + generalCodes);
          }
        }
        else if (MenuName.Equals(this.objPublics.GetResourceString_using_Driver("DTM_DATA_SOURCE_OFFLINE"), StringComparison.InvariantCultureIgnoreCase))
          this.SwitchDataSourcetoDataBase();
        else if (MenuName.Equals(this.objPublics.GetResourceString_using_Driver("DTM_DATA_SOURCE_ONLINE"), StringComparison.InvariantCultureIgnoreCase) && this.blnToolBarClick)
        {
          this.blnToolBarClick = false;
          this.SwitchDataSourcetoDevice();
        }
      }
      catch (COMException ex)
      {
        this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message + "\n" + ex.StackTrace);
      }
      for (int index = 0; index < this.alPresentationItems.Count; ++index)
      {
        if (this.objMDIView.htMenuStates.ContainsKey(((PresentationItem) this.alPresentationItems[index]).Presentation.FunctionCaption))
          this.objMDIView.UpdateMenuChecked(((PresentationItem) this.alPresentationItems[index]).Presentation.FunctionCaption, true);
      }
      this.UpdateMenus();
      this.UpdateToolbar();
    }

    /// <summary>
    /// For each open view, finds the first control inside its hosted control whose name contains
    /// "CtrlItemHandler" and commits its pending data changes. The hosted control must be a
    /// ContainerControl.
    /// </summary>
    private void CommitChanges()
    {
      int index1 = 0;
      for (int index2 = 0; index2 < this.alPresentationItems.Count; ++index2)
      {
        for (index1 = 0; index1 < ((ContainerControl) ((PresentationItem) this.alPresentationItems[index2]).Presentation.objDTMActiveX).Controls.Count; ++index1)
        {
          if (((ContainerControl) ((PresentationItem) this.alPresentationItems[index2]).Presentation.objDTMActiveX).Controls[index1].Name.Contains("CtrlItemHandler"))
          {
            ((DTGCtrlItemHandler) ((ContainerControl) ((PresentationItem) this.alPresentationItems[index2]).Presentation.objDTMActiveX).Controls[index1]).CommitDataChanges();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Same search as CommitChanges, but tells each item handler to push its UI values with
    /// UpdateDTGControls.
    /// </summary>
    private void UpdateAllChanges()
    {
      int index1 = 0;
      for (int index2 = 0; index2 < this.alPresentationItems.Count; ++index2)
      {
        for (index1 = 0; index1 < ((ContainerControl) ((PresentationItem) this.alPresentationItems[index2]).Presentation.objDTMActiveX).Controls.Count; ++index1)
        {
          if (((ContainerControl) ((PresentationItem) this.alPresentationItems[index2]).Presentation.objDTMActiveX).Controls[index1].Name.Contains("CtrlItemHandler"))
          {
            ((DTGCtrlItemHandler) ((ContainerControl) ((PresentationItem) this.alPresentationItems[index2]).Presentation.objDTMActiveX).Controls[index1]).UpdateDTGControls();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Empties and drops the lookup tables, then unregisters the view. Handlers that use these
    /// tables after this point would find them null.
    /// </summary>
    private void CloseForm()
    {
      this.htDDMFiles.Clear();
      this.htIdentFucntion.Clear();
      this.htRootMenus.Clear();
      this.htSubMenus.Clear();
      this.lstActiveMenus.Clear();
      this.lstActiveMenus.TrimExcess();
      this.htDDMFiles = null;
      this.htIdentFucntion = null;
      this.htRootMenus = null;
      this.htSubMenus = null;
      this.lstActiveMenus = null;
      if (this.objMDIView != null)
      {
        this.objMDIView.UnregisterView();
        this.objMDIView = null;
      }
    }

    /// <summary>
    /// Channel and dialog requests are acknowledged with true and nothing is opened.
    /// </summary>
    bool IFdtActiveX2.CloseChannelActiveXControlRequest(string invokeId)
    {
      return true;
    }

    bool IFdtActiveX2.OpenChannelActiveXControlRequest(string channelPath, string functionCall)
    {
      return true;
    }

    bool IFdtActiveX2.OpenDialogActiveXControlRequest(string systemTag, string functionCall)
    {
      return true;
    }

    bool IFdtActiveX2.OpenDialogChannelActiveXControlRequest(string channelPath, string functionCall)
    {
      return true;
    }

    /// <summary>
    /// Asks the view with the matching invoke id to exit. It returns true when the exit fails (a
    /// warning is traced) and when the id is unknown; false only when an exception occurs.
    /// </summary>
    bool IFdtActiveX.CloseActiveXControlRequest(string invokeId)
    {
      try
      {
        for (int index = 0; index < this.alPresentationItems.Count; ++index)
        {
          if (((PresentationItem) this.alPresentationItems[index]).InvokeId == invokeId)
          {
            if (((PresentationItem) this.alPresentationItems[index]).Presentation.ExitActiveX())
              return true;
            this.objDebugging.TraceMessage(TraceLvl.TRC_WARNING, "IFdtActiveX_CloseActiveXControlRequest (" + invokeId.ToString() + ") -> FAILED");
            return true;
          }
        }
        return true;
      }
      catch (Exception ex)
      {
        this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ex.Message + ex.StackTrace);
        return false;
      }
    }

    bool IFdtActiveX.OpenActiveXControlRequest(string systemTag, string functionCall)
    {
      return true;
    }

    /// <summary>
    /// Looked up in the resource namespace read by the TkDispatcher setter.
    /// </summary>
    Icon IResource.GetIconFromResource(string ResourceId)
    {
      return this.objPublics.objResourceServer.GetIconFromFile(ResourceId, this.strResourceNameSpace);
    }

    Image IResource.GetImageFromResource(string ResourceId)
    {
      return this.objPublics.objResourceServer.GetImageFromFile(ResourceId, this.strResourceNameSpace);
    }

    /// <summary>
    /// A result equal to the id is taken as not found in the namespace, and the general string
    /// table is tried next.
    /// </summary>
    private string GetTextFromResource(string ResourceId)
    {
      string StringFromFile = this.objPublics.objResourceServer.GetStringFromFile(ResourceId, this.strResourceNameSpace);
      if (StringFromFile == ResourceId)
        StringFromFile = this.objPublics.objResourceServer.GetString(ResourceId);
      return StringFromFile;
    }

    string IResource.GetTextFromResource(string ResourceId)
    {
      return this.GetTextFromResource(ResourceId);
    }

    bool IResource.IsLaunchedfromMDI
    {
      set
      {
      }
    }

    void IResource.PerformAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo)
    {
    }

    void IResource.UpdateParameterDataState(string ObjectName, DataState ParameterState)
    {
    }

    void IResource.IsLaunchedFromEasySetUp()
    {
    }

    void IResource.NextClickedinEasySetup(ref int NextControlIndex, ref bool IsLastControl, ref bool IsError)
    {
    }

    /// <summary>
    /// Parses the MDI_HELPID resource; if it is not an integer, a debug message is shown and 0 is
    /// returned.
    /// </summary>
    int IContextHelp.ContextHelpID
    {
      get
      {
        try
        {
          return int.Parse(this.GetTextFromResource("MDI_HELPID"));
        }
        catch (Exception ex)
        {
          this.objPublics.objDlg.DTGErrorMsg(this.Name, SeverityLevel.Debug, ex.Source + ":" + ex.StackTrace);
          return 0;
        }
      }
    }

    /// <summary>
    /// Clears the dispatcher, manager, debugging and function-map references and disposes the view.
    /// objMDIView must still be set when this runs, while CloseForm sets it to null.
    /// </summary>
    void IDisposable.Dispose()
    {
      this.objClsTkDispatcher = null;
      this.objDDM = null;
      this.objDebugging = null;
      this.htIdentFucntion = null;
      ((IDisposable) this.objMDIView).Dispose();
      this.objMDIView = null;
    }

    /// <summary>
    /// A null value is ignored and the previously stored document is kept.
    /// </summary>
    internal XmlDocument LoadFucntionXML
    {
      set
      {
        if (value == null)
          return;
        this.objxmlDoc = value;
      }
    }

    private void FunctionFormation()
    {
      XmlNamespaceManager nsmgr = new XmlNamespaceManager(this.objxmlDoc.NameTable);
      nsmgr.AddNamespace("dtmi", "x-schema:DTMFunctionsSchema.xml");
      nsmgr.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
      nsmgr.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");
      string xpath = "//dtmi:Functions";
      foreach (XmlNode childNode in this.objxmlDoc.SelectSingleNode(xpath, nsmgr).ChildNodes)
      {
      }
    }

    private void CutToolStripMenuItem_Click(object sender, EventArgs e)
    {
    }

    private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
    {
    }

    private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
    {
    }

    private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
    {
    }

    private void StatusBarToolStripMenuItem_Click(object sender, EventArgs e)
    {
    }

    private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.LayoutMdi(MdiLayout.Cascade);
    }

    private void TileVerticleToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.LayoutMdi(MdiLayout.TileVertical);
    }

    private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.LayoutMdi(MdiLayout.TileHorizontal);
    }

    private void ArrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.LayoutMdi(MdiLayout.ArrangeIcons);
    }

    /// <summary>
    /// MdiChildren returns an array, so closing children while iterating does not disturb the loop.
    /// </summary>
    private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e)
    {
      foreach (Form mdiChild in this.MdiChildren)
        mdiChild.Close();
    }

    /// <summary>
    /// Delegate used by UpdateToolBarAndMenus to queue itself on the UI thread with no arguments.
    /// </summary>
    private delegate void UpdateToolBarAndMenusCallback();
  }
}
