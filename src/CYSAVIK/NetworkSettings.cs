/*
 * Hosts a network ID entry page, with an information icon and text, as an ActiveX control inside a
 * setup sequence. The host first calls Init, which gets the manager callback and the always-view
 * from the DTM object, registers this control as a view and starts the form. SetAppletItemManagRef
 * then builds the item collection, registers the status handler, subscribes to culture changes,
 * registers three private items and applies localized texts. Because SetAppletItemManagRef reads
 * the country code from objAlwaysView, it only succeeds after Init. NotifyChanged watches the two
 * release items and closes the ActiveX, and Destroy or PrepareToRelease releases everything
 * through Cleanup.
 */
namespace CYSAVIK
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using Microsoft.Win32;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using DRAVEVIO.DTM500.Library;
    using Jigfdt.Fdt100;
    using System.IO;

    /// <summary>
    /// NetworkSettings
    /// </summary> 
    
    [ComVisible(false)] 
    public sealed partial class NetworkSettings : UserControl, IView, IResource, Jigfdt.Fdt100.IDtmActiveXControl, IContextHelp
    {

        #region variabledef

        /// <summary>
        /// Source name passed to the trace calls and to the error dialogs raised from the catch
        /// blocks in NotifyChanged and SetAppletItemManagRef.
        /// </summary>
        private const string strComponentName = "EasySetup - NetworkSettings";  //R1.1
        /// <summary>
        /// Created in SetAppletItemManagRef, then disposed and set back to null by Cleanup. A null
        /// value means the view is not set up yet or is already released, and NotifyChanged answers
        /// E_FAIL in that case.
        /// </summary>
        private DTGSVItems objSvItems = null;

        /// <summary>
        /// Taken from the DTM object in Init and cleared by Cleanup. Audit trail events are
        /// forwarded through it.
        /// </summary>
        private IFDTManagerCallback objFDTManagerRef;
        /// <summary>
        /// Supplies resource strings, icons, images, the country code and the culture-changed
        /// event. It is set in Init and cleared by Cleanup, and every resource getter returns null
        /// while it is null.
        /// </summary>
        private IAlwaysView objAlwaysView;
        /// <summary>
        /// Fetched in SetAppletItemManagRef. Each catch block that needs it fetches Dlg.GetInstance
        /// itself if it is still null.
        /// </summary>
        private IDlg objDlg = null;
      

        /// <summary>
        /// Stored only at the end of a successful Init, so it stays empty after any failed Init. It
        /// identifies this control when CloseActivex is called.
        /// </summary>
        private string strInvokeID = string.Empty;
        
        /// <summary>
        /// Check if the object is disposed
        /// </summary>
        private bool blnDisposed = false;
        /// <summary>
        /// Set only by IResource.IsLaunchedFromEasySetUp and never cleared. It decides whether
        /// PrepareToRelease closes the ActiveX.
        /// </summary>
        private bool blnIsLaunchedfromEasySetup = false;
        /// <summary>
        /// Window title built by ApplyResources from two resource strings joined by " - ".
        /// </summary>
        private string strDisplay;
        /// <summary>
        /// Rebuilt from the country code in SetAppletItemManagRef and in every ApplyResources call.
        /// Its NumberFormat is the format provider for the boolean conversions in NotifyChanged.
        /// </summary>
        private CultureInfo objCurrentCulture = null;

        /// <summary>
        /// DTGDebuggerHelper object.
        /// </summary>
        internal DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;

        /// <summary>
        /// View IF Varible
        /// </summary>
        private IView objIView;

        /// <summary>
        /// AppManager Variable
        /// </summary>
        private IAppletItemManager objAppManager;

        /// <summary>
        /// Created in the constructor and used by onHelpRequested to open the help file.
        /// </summary>
        private IDlgHelp objHelp;
        

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the control and the help handling
        /// </summary>
        public NetworkSettings()
        {
            InitializeComponent();
            objHelp = new DlgHelp();
            // WinForms raises HelpRequested when the user presses F1 while this control or one of
            // its children has focus.
            this.HelpRequested += new HelpEventHandler(onHelpRequested);
        }

        #endregion

        #region Required by the Microsoft Windows Form Designer
        /// <summary>
        /// Releases only the designer components. The item handler and view registrations are
        /// released by Cleanup, which Dispose does not call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion


        #region CreateFormUI.

        /// <summary>
        /// Create the form UI
        /// </summary> 
        private void InitializeComponent()
        {
            this.dtgCtrlItemHandler1 = new DRAVEVIO.DTM500.Library.DTGCtrlItemHandler();
            this.dtgCtrlItemHandler2 = new DRAVEVIO.DTM500.Library.DTGCtrlItemHandler();
            this.grpNetworkSettings = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblWarning = new System.Windows.Forms.Label();
            this.txtNetworkID = new DRAVEVIO.DTM500.Library.DTGLabelTextUnit();
            this.lblWindowName = new DTGLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.grpNetworkSettings.SuspendLayout();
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
            // grpNetworkSettings
            // 
            this.grpNetworkSettings.BackColor = System.Drawing.Color.Transparent;
            this.grpNetworkSettings.Controls.Add(this.pictureBox1);
            this.grpNetworkSettings.Controls.Add(this.lblWarning);
            this.grpNetworkSettings.Controls.Add(this.txtNetworkID);
            this.grpNetworkSettings.Location = new System.Drawing.Point(18, 11);
            this.grpNetworkSettings.Margin = new System.Windows.Forms.Padding(0);
            this.grpNetworkSettings.Name = "grpNetworkSettings";
            this.grpNetworkSettings.Padding = new System.Windows.Forms.Padding(0);
            this.grpNetworkSettings.Size = new System.Drawing.Size(501, 119);
            this.grpNetworkSettings.TabIndex = 1;
            this.grpNetworkSettings.TabStop = false;
            this.grpNetworkSettings.Text = "EasySetup_NETWORK_SETTINGS";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::CYSAVIK.Properties.Resources.Information_icon_256;
            this.pictureBox1.Location = new System.Drawing.Point(8, 21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(68, 52);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // lblWarning
            // 
            this.lblWarning.Location = new System.Drawing.Point(81, 23);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(412, 50);
            this.lblWarning.TabIndex = 11;
            this.lblWarning.Text = "EASYSETUP_NETWORK_Information";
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
            this.txtNetworkID.CaptionLabel = "PRM_NETWORK_ID";
            this.txtNetworkID.CaptionUnit = "";
            this.txtNetworkID.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNetworkID.CycleTimeText = ((short)(0));
            this.txtNetworkID.CycleTimeUnit = ((short)(0));
            this.txtNetworkID.HideSelection = true;
            this.txtNetworkID.LabelTextId = "PRM_NETWORK_ID";
            this.txtNetworkID.LeftLabel = 0;
            this.txtNetworkID.LeftText = 180;
            this.txtNetworkID.LeftUnit = 436;
            this.txtNetworkID.Lines = new string[0];
            this.txtNetworkID.Location = new System.Drawing.Point(8, 82);
            this.txtNetworkID.MaxLength = 4;
            this.txtNetworkID.MaxLimt = "";
            this.txtNetworkID.MinLimt = "";
            this.txtNetworkID.Multiline = false;
            this.txtNetworkID.Name = "txtNetworkID";
            this.txtNetworkID.ObjectNameDispVal = "";
            this.txtNetworkID.ObjectNameText = "Network_Id";
            this.txtNetworkID.ObjectNameUnit = "";
            this.txtNetworkID.PasswordChar = '\0';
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
            this.lblWindowName.Size = new System.Drawing.Size(535, 17);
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
            this.panel3.Size = new System.Drawing.Size(544, 25);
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
            this.panel5.Controls.Add(this.grpNetworkSettings);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 29);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(544, 169);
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
            this.tableLayoutPanel3.Size = new System.Drawing.Size(544, 198);
            this.tableLayoutPanel3.TabIndex = 15;
            // 
            // NetworkSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.dtgCtrlItemHandler1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NetworkSettings";
            this.Size = new System.Drawing.Size(544, 198);
            this.grpNetworkSettings.ResumeLayout(false);
            this.grpNetworkSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region COMRegistration

        /// <summary>
        /// This method exclusively registers as a Control category object.
        /// </summary>
        /// <param name="type">GUID to be registered.</param>
        [ComVisible(false), ComRegisterFunctionAttribute]
        private static void RegisterFunction(Type type)
        {
            // Runs when the assembly is registered for COM. It adds the control marker, the
            // implemented category, MiscStatus, TypeLib and Version keys under the class's CLSID
            // key. A SecurityException from missing registry rights ends registration quietly.
            try
            {
                // The GUID is uppercased with the invariant culture, so the key name does not
                // depend on the machine's culture. The key is opened writable because subkeys are
                // added to it.
                RegistryKey key = Registry.ClassesRoot.OpenSubKey(
                    "CLSID\\{" + type.GUID.ToString().ToUpper(CultureInfo.InvariantCulture) + "}", true);
                key.CreateSubKey("Control");
                key.CreateSubKey("Implemented Categories\\{40FC6ED4-2438-11CF-A3DB-080036F12502}");
                RegistryKey stuffkey = key.CreateSubKey("MiscStatus");

                stuffkey.SetValue("", "131457");
                stuffkey = key.CreateSubKey("TypeLib");
                // The "B" format writes the type library GUID in braces, matching the form of the
                // CLSID key name.
                stuffkey.SetValue("", Marshal.GetTypeLibGuidForAssembly(type.Assembly).ToString("B"));

                CultureInfo invariantCulture = CultureInfo.InvariantCulture;
                Version version = type.Assembly.GetName().Version;
                stuffkey = key.CreateSubKey("Version");
                stuffkey.SetValue("", version.Major.ToString(invariantCulture) + "." + version.Minor.ToString(invariantCulture));

                key.Close();
            }
            catch (System.Security.SecurityException)
            {
                // User does not have permissions
                return;
            }
        }

        [ComVisible(false), ComUnregisterFunctionAttribute]
        private static void Unregisterfunction(Type type)
        {
            try
            {
                // Removes the whole CLSID tree. DeleteSubKeyTree throws ArgumentException when the
                // key is absent, so unregistering an already removed class returns without error.
                Registry.ClassesRoot.DeleteSubKeyTree("CLSID\\{" + type.GUID.ToString().ToUpper(CultureInfo.InvariantCulture) + "}");
            }
            catch (System.Security.SecurityException)
            {
                // User does not have permissions
                return;
            }
            catch (System.ArgumentException)
            {
                return;
            }
        }
        #endregion
        

        #region Resource & Cleanup

        //R1.1
        /// <summary>
        /// Apply resources on the controls on the dialog
        /// </summary>
        private void ApplyResources()
        {
            // Culture and texts are reloaded on each call, so a culture change updates both the
            // labels and the culture used by NotifyChanged. The designer texts are resource IDs,
            // and this method replaces them with the loaded strings.
            objCurrentCulture = new CultureInfo(objAlwaysView.GetCountryCode);
            // The title shows the easy setup name and the page name, for example "<RES_EASYSETUP>
            // - <EasySetup_NETWORK_SETTINGS>".
            this.strDisplay = ((this.objAlwaysView.LoadResString("RES_EASYSETUP") + " - ") + this.objAlwaysView.LoadResString("EasySetup_NETWORK_SETTINGS")); ;             
            lblWindowName.Text = strDisplay;
            grpNetworkSettings.Text = objAlwaysView.LoadResString("EasySetup_NETWORK_SETTINGS");
            lblWarning.Text = objAlwaysView.LoadResString("EASYSETUP_NETWORK_Information");
            }

        //R1.1
        /// <summary>
        /// Method for cleanup
        /// </summary>
        private void Cleanup()
        {
            try
            {
                // A second call returns here, but the finally block still runs. By then objSvItems
                // is already null, so that block does nothing.
                if (blnDisposed)
                {
                    return;
                }
                if (dtgCtrlItemHandler1 != null)
                {
                    // Unregisters the status handler that SetAppletItemManagRef registered with
                    // the applet item manager.
                    dtgCtrlItemHandler1.UnRegister();
                }
                objFDTManagerRef = null;
                // The culture handler goes before the view reference, so a later culture change
                // no longer reaches this released control.
                if (objAlwaysView != null)
                {
                    objAlwaysView.OnCultureChanged -= new EventHandler<CustomEventArgs>(objAlwaysView_OnCultureChanged);
                }
                objAlwaysView = null;
                dtgCtrlItemHandler1 = null;                                
                // Marks the control as released. PrepareToRelease checks this flag before it
                // closes the ActiveX.
                blnDisposed = true;
                objDlg = null;
            }
            catch (NullReferenceException ex)
            {
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, "Exception:" + ex.Message + ex.StackTrace);
            }
            finally
            {
                //Unregistering the view and releasing the items.
                if (objSvItems != null)
                {
                    // The view is unregistered through objSvItems.AppletItemManager, so this has
                    // to happen before the items are disposed and the field is cleared. Being in
                    // finally, it also runs when a NullReferenceException stopped the steps above.
                    objSvItems.AppletItemManager.fncUnRegisterView(this);
                    objSvItems.Dispose();
                    objSvItems = null;
                }
            }
        }
        #endregion

        #region Resource & Cleanup

        //R1.1
        /// <summary>
        /// Method for perform destroy
        /// </summary>
        /// <returns>
        /// ViewResult - OK/ERROR
        /// </returns>
        ViewResult IView.Destroy()
        {
            // Always reports S_OK, whatever Cleanup found.
            Cleanup();
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Nothing to hide; the call only reports success.
        /// </summary>
        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Method for perform NotifyChanged
        /// </summary>
        /// <param name="lAppletItemHandle">HANDLE - lAppletItemHandle</param>
        /// <param name="bShadowValue">BOOL - bShadowValue</param>
        /// <param name="lStateInfo">LONG - lStateInfo</param>
        /// <param name="lUserlong">LONG - lUserlong</param>
        /// <returns>ViewResult - OK/ERROR</returns>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            try
            {
                // A zero state value is rejected before any item lookup.
                if (lStateInfo == 0)
                {
                    return ViewResult.E_FAIL;
                }
                if (objSvItems == null)
                {
                    return ViewResult.E_FAIL;
                }
                // Maps the handle from the manager back to one of the items registered in
                // SetAppletItemManagRef. Unknown handles give E_FAIL.
                DTGSVItem objAppletItem = objSvItems.GetItemByHandle(lAppletItemHandle);

                if (objAppletItem == null)
                {
                    return ViewResult.E_FAIL;
                }
                object varValue = objSvItems.GetItemCurrentValue(objAppletItem);

                // Only the two release items are acted on. Any other registered item, such as
                // CurrentSource, falls through to S_OK.
                switch (objAppletItem.ItemName)
                {
                    case "&&private&&PreparetoRelease":
                        // The value is converted with the current culture's number format. A true
                        // value closes this ActiveX under the invoke ID stored by Init.
                        bool blnreleaseAll = Convert.ToBoolean(varValue, objCurrentCulture.NumberFormat);
                        if (blnreleaseAll == true)
                        {
                            objSvItems.CloseActivex(strInvokeID);
                        }                        
                        break;

                    case "&&private&&PreparetoReleaseComm":
                        bool blnreleaseCommVariable = Convert.ToBoolean(varValue, objCurrentCulture.NumberFormat);
                        if (blnreleaseCommVariable == true)
                        {
                            objSvItems.CloseActivex(strInvokeID);
                        }                        
                        break;
                }
            }
            catch (NullReferenceException e)
            {
                if (objDlg == null)
                {
                    // Fetched here because an exception can occur before SetAppletItemManagRef has
                    // set objDlg.
                    objDlg = Dlg.GetInstance;
                }
                objDlg.DTGErrorMsg(strComponentName, SeverityLevel.Critical, e.Message + e.StackTrace);
                return ViewResult.E_FAIL;
            }
            return ViewResult.S_OK;
        }
        #endregion

        #region FormScreenDrawing
        /// <summary>
        /// Method for perform RegisterFDTItems
        /// </summary>
        /// <param name="lViewHandle">LONG - lViewHandle </param>
        /// <param name="clsAppletItemManager">LONG - clsAppletItemManager </param>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            try
            {
                ViewResult viewResult = ViewResult.E_FAIL;

                // Reads objAlwaysView, which Init sets. Without Init it throws, and the catch
                // below shows the error and returns E_FAIL.
                objCurrentCulture = new CultureInfo(objAlwaysView.GetCountryCode);
                //// DTGSVItems initialized.
                objSvItems = new DTGSVItems(clsAppletItemManager, lViewHandle);
                // Registering the controls for DTM Status updation.
                //// DTGCtrlItemHandler control registered to control the status of Device Setup.
                //// This is done to update the device status whenever device setup is changed.
                
                this.dtgCtrlItemHandler1.Register(clsAppletItemManager, this);
                
                //// DTGDLG initialized.
                objDlg = Dlg.GetInstance;
                //// The new object onCultureChanged Event which register the event.
                ////  means if culture is changed then onCultureChanged Event gets fired.

                try
                {
                    // If the subscription is interrupted by a ThreadAbortException, RegisterEvent
                    // is queued to run on the control's thread and tries it again.
                    objAlwaysView.OnCultureChanged += new EventHandler<CustomEventArgs>(objAlwaysView_OnCultureChanged);
                }
                catch (System.Threading.ThreadAbortException)
                {
                    this.BeginInvoke(new MethodInvoker(this.RegisterEvent));
                }
                
                //// Unsuccessfull registering of Items.
                if (!objSvItems.RegisterFDTItems())
                {
                    return viewResult;
                }
                // Each of the three registrations is attempted even after an earlier one fails, so
                // every failure is traced. Any single failure makes the method return E_FAIL,
                // after the texts are applied.
                bool blnStatus = true;               
                // Register returns null on failure. The two release items registered next are the
                // ones NotifyChanged reacts to.
                if (objSvItems.Register(DataTypeId.DataTypeId_UInt, "&&private&&CurrentSource", false, DTGSVItemType.OBJECT) == null)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical,                        
                        "Failed to Register PRIV_APPLETITEM_CURRENTSOURCE");
                    blnStatus = false;
                }

                if (objSvItems.Register(DataTypeId.DataTypeId_Boolean, "&&private&&PreparetoRelease", false, DTGSVItemType.OBJECT) == null)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical,
                        "Failed to Register PRIV_APPLETITEM_PREPARE_TO_RELEASE");
                    blnStatus = false;
                }

                if (objSvItems.Register(DataTypeId.DataTypeId_Boolean, "&&private&&PreparetoReleaseComm", false, DTGSVItemType.OBJECT) == null)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical,
                        "Failed to Register PRIV_APPLETITEM_PREPARE_TO_RELEASE_COMM");
                    blnStatus = false;
                }

                /// Checking the InvokeRequired method to know whether the call is made by another thread or not.
                if (this.InvokeRequired)
                {
                    // BeginInvoke runs ApplyResources on the control's UI thread without waiting,
                    // so the texts can change after this method has returned.
                    this.BeginInvoke(new MethodInvoker(ApplyResources));
                }
                else
                {
                    this.ApplyResources();
                }

                if (blnStatus)
                {
                    viewResult = ViewResult.S_OK;
                }
                else
                {
                    return ViewResult.E_FAIL;
                }
            }
            catch (System.NullReferenceException ex)
            {
                if (objDlg == null)
                {
                    objDlg = Dlg.GetInstance;
                }
                objDlg.DTGErrorMsg(strComponentName, SeverityLevel.Critical, ex.Message + ex.StackTrace);
                return ViewResult.E_FAIL;
            }

            return ViewResult.S_OK;
        }
        //// End of AppManager_ItemCreationStart

        /// <summary>
        /// Creates the contol window with view.
        /// </summary>
        /// <returns>ViewResult - OK/Error</returns>
        ViewResult IView.Show()
        {
            // Nothing to create here; Init has already started the form through fncStartFormbyRef.
            return ViewResult.S_OK;
        }
        #endregion

        #region resouceEvent
        /// <summary>
        /// Registers the onCultureChanged event.
        /// </summary>
        private void RegisterEvent()
        {
            // Fallback subscription, queued by SetAppletItemManagRef after a ThreadAbortException.
            objAlwaysView.OnCultureChanged += new EventHandler<CustomEventArgs>(objAlwaysView_OnCultureChanged);
        }

        /// <summary>
        /// Triggers on the onCultureChanged change event and call the Apply
        /// resource controls.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event Args</param>
        private void objAlwaysView_OnCultureChanged(object sender, CustomEventArgs e)
        {
            // Re-reads the culture and every localized text whenever the always-view reports a
            // culture change.
            this.ApplyResources();
        }
        #endregion

        #region EasySetup

        /// <summary>
        /// Called for next clicking in easy setup
        /// </summary>
        /// <param name="NextControlIndex">Next control</param>
        /// <param name="IsLastControl">Last control</param>
        /// <param name="IsError">Error occured</param>
        void IResource.NextClickedinEasySetup(ref int NextControlIndex, ref bool IsLastControl, ref bool IsError)
        {
            // Pending edits are committed through the status handler first, so they are handed
            // over before the DownloadNetworkID sequence starts.
            dtgCtrlItemHandler1.CommitDataChanges();
            objAlwaysView.StartSequence("DownloadNetworkID", true,false);
            // Fixed index of the next page. IsError is left exactly as the caller passed it.
            NextControlIndex = 03;
            IsLastControl = false;
        }
        /// <summary>
        /// GetTextFromResource
        /// </summary>
        /// <param name="ResourceId">Resource Id</param>
        /// <returns>the string from the resource file</returns>
       string IResource.GetTextFromResource(string ResourceId)
        {
            // Returns null before Init or after Cleanup, when no always-view is held.
            if (this.objAlwaysView == null)
            {
                return null;
            }
            return this.objAlwaysView.LoadResString(ResourceId);
        }

        bool IResource.IsLaunchedfromMDI
        {          
           // The value passed to this setter is ignored.
           set { }
        }
        /// <summary>
        /// Called when value of a parameter is changed
        /// </summary>
        /// <param name="ParameterName">ParameterName</param>
       /// <param name="ChangedFrom">ChangedFrom</param>
        /// <param name="ChangedTo">ChangedTo</param>
        void IResource.PerformAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo)
        {
            // Forwards the change to the manager callback, which is only set between Init and
            // Cleanup.
            objFDTManagerRef.ProcessAuditTrailVariableEvent(ParameterName, ChangedFrom, ChangedTo);
        }
        /// <summary>
        /// Updates the tabheader control with state of the context parameters
        /// </summary>
        /// <param name="ObjectName">ObjectName</param>
        /// <param name="ParameterState">ParameterState</param>
        void IResource.UpdateParameterDataState(string ObjectName, DataState ParameterState)
        {
        }
        
       Icon IResource.GetIconFromResource(string ResourceId)
    {
        if (objAlwaysView == null)
        {
            return null;
        }
        // The cast with "as" gives null when the loaded resource is not an Icon, and the same
        // holds for Image below.
        return objAlwaysView.LoadResIcon(ResourceId) as Icon;
    }
Image IResource.GetImageFromResource(string ResourceId)
    {
        if (objAlwaysView == null)
        {
            return null;
        }
        return objAlwaysView.LoadResImage(ResourceId) as Image;
    }

void IResource.IsLaunchedFromEasySetUp()
    {
        // Only marks the launch. The flag is read later by PrepareToRelease.
        blnIsLaunchedfromEasySetup = true;
    }
        #endregion

        #region activex

        /// <summary>
        /// Returns false, without storing an invoke ID, when dtm is null, when view registration
        /// fails or when the form does not start. A NullReferenceException in any step is reported
        /// by CloseOnError.
        /// </summary>
        bool  IDtmActiveXControl.Init(string invokeId, string functionCall, IDtm dtm)
    {
        try
        {
            if (dtm == null)
            {
                return false;
            }

            //Get Manager interface Call back reference.
            objFDTManagerRef = dtm as IFDTManagerCallback;
            bool blnRegisterSuccessful = false;
            
            //Get Always View interface Call back reference.
            IDTMStartAlwaysCallback miDTMAlwaysViewCallback = objFDTManagerRef.FetchStartAlwaysView();
            // The start-always callback is used as the always-view for resources, the country
            // code, culture events and sequences.
            objAlwaysView = ((IAlwaysView)(miDTMAlwaysViewCallback));
            
            //Variable type convertor:Conversion process for IVIEW to DRAVEVIO.DTM500.Library.IView class library Usercontrol type convertor.
            objIView = this;

            //Invocation of Applet Item Manager
            blnRegisterSuccessful = objFDTManagerRef.InvokeSVAppletRegisterView(ref objIView, invokeId, functionCall);

            if (!blnRegisterSuccessful)
            {
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical,"Returning since not registered.");
                return false;
            }

            //Getting the appletitem manager from FDTManger.
            objAppManager = objFDTManagerRef.FetchAppletItemmanager();

            // The form is started for this instance under its full type name. Only a S_OK result
            // lets Init go on to store the invoke ID and return true.
            GeneralCodes startFormbyRef = objAppManager.fncStartFormbyRef(ref objIView, "CYSAVIK.NetworkSettings");
            if (startFormbyRef != DRAVEVIO.DTM500.Library.GeneralCodes.S_OK)
            {
                return false;
            }
            //Setting Invoke ID.
            strInvokeID = invokeId;
        }
        catch (NullReferenceException objErr)
        {
            //// To catch the exception occured due to passing object as null by the caller.
            CloseOnError(objErr);
            // After the failure has been reported, the host is told that Init failed.
            return false;
        }
        return true;
    }

        /// <summary>
        /// Close the HMI on failure occurrence 
        /// </summary>
        /// <param name="ex">NullReferenceException</param>
        private void CloseOnError(NullReferenceException ex)
    {
        // Init fails before SetAppletItemManagRef has set objDlg, and, when dtm is not the manager
        // callback, before objAlwaysView is set: the message then stays in the trace, and the host
        // reports the failed Init.
        if (objDlg == null)
            objDlg = Dlg.GetInstance;
        // The localized fatal error dialog needs the always-view's strings, so it is skipped when
        // Init failed before objAlwaysView was set.
        if (objAlwaysView != null)
            objDlg.DTGErrorMsg(objAlwaysView.LoadResString("DTM_DIAGNOSIS"), SeverityLevel.Informational, objAlwaysView.LoadResString("DTM_FATAL_ERROR"));
        // The message and the stack trace go to the trace as two separate entries.
        objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, "Exception:" + ex.Message);
        objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, "Stack Trace :" + ex.StackTrace);
    }
        
    bool IDtmActiveXControl.PrepareToRelease()
    {
        // The ActiveX is closed before Cleanup runs because Cleanup disposes and nulls objSvItems.
        // The close happens only when IsLaunchedFromEasySetUp was called and Destroy has not run
        // Cleanup yet; it needs objSvItems to be set.
        if (blnIsLaunchedfromEasySetup == true && !blnDisposed)
        {
            objSvItems.CloseActivex(strInvokeID);
        }
        // Cleanup sets blnDisposed, so a later Destroy only reaches Cleanup's finally block. There
        // objSvItems is already null, so nothing more is released.
        Cleanup();        
        // Reports true whether or not the ActiveX was closed.
        return true;
    }
    #endregion

        #region Context sensitive help

    /// <summary>
    /// Context sensitive Help
    /// </summary>
    int IContextHelp.ContextHelpID
    {
        get
        {
            // Fixed help context ID that the host reads through IContextHelp.
            return 1049;
        }
    }

    /// <summary>
    /// Looks up the help file through objSvItems and passes the country code, converted to an
    /// integer, as the language. Before SetAppletItemManagRef or after Cleanup, the resulting
    /// NullReferenceException is caught and only traced, so F1 then shows no help.
    /// </summary>
    private void onHelpRequested(object sender, HelpEventArgs hlpevent)
    {
        try
        {
            string helpFile = this.objSvItems.FetchHelpFileName();
            this.objHelp.ShowHelp(this, Convert.ToInt32(this.objAlwaysView.GetCountryCode), helpFile);
        }
        catch (IOException ex)
        {
            // A help file that cannot be read is only traced and does not reach the host.
            objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, "Exception:" + ex.Message);
            objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, "Stack Trace :" + ex.StackTrace);
        }
        catch (NullReferenceException ex)
        {
            objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, "Exception:" + ex.Message);
            objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, "Stack Trace :" + ex.StackTrace);
        }
    }

    #endregion
}
}
