/*
 * A WinForms user control for one burst message's settings: sub-device, burst mode and command,
 * update periods, trigger settings and eight burst variable codes, each linked by an object name
 * to an item of the applet item manager. The host passes in an item manager through
 * SetAppletItemManagRef, which registers BURST_COMMAND_OBJ. Later NotifyChanged calls for that
 * item resize the control so it shows all eight variable rows, the first four, or no variable
 * group, depending on the command value. The Send button starts a download sequence through the
 * IAlwaysView given to SetAlwaysViewObject, so that object must be set before any click.
 * InitializeComponent builds the layout with two helpers that apply shared defaults, and ApplySize
 * then narrows every input to one common width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;

namespace CYSAVIK
{
		public sealed class BurstMessage1 : UserControl, IView, IContextHelp
		{

			//Constants
			const string strComponentName = "EVTAREN WL HART Parameterize-Burst Message";
			/// <summary>
			/// Width that ApplySize gives every text and combo input, replacing the 100 and 320 set
			/// by the init helpers.
			/// </summary>
			const int intWidth = 210;

			private IContainer components;
			private DTGLabelTextUnit dtgSubDeviceIdLgTag;
			private DTGLabelTextUnit dtgLTUUPDATE_PERIOD;
			private DTGLabelTextUnit dtgLTUMaxUpdatePeriod;
			private DTGLabelTextUnit dtgSubDeviceMissing;
			private GroupBox grpburstMessage1;
			private DTGLblCmbUnit dtgLCUBurstMode;
			private DTGLblCmbUnit dtgLCUBurstTriggerUnits;
			private DTGLblCmbUnit dtgLCUBurstMsgTriggerMode;
			private DTGLblCmbUnit dtgLCUBusrtTriggerClass;
			private DTGLabelTextUnit dtgLTUBurstTriggerLevel;
			private DTGLblCmbUnit dtgLCUBurstCommand;
			private Button btnChangeSubDevice;
			private GroupBox grpBurstVariables;
			private DTGLblCmbUnit dtgLCUBVarCode3;
			private DTGLblCmbUnit dtgLCUBVarCode7;
			private DTGLblCmbUnit dtgLCUBVarCode5;
			private DTGLblCmbUnit dtgLCUBVarCode6;
			private DTGLblCmbUnit dtgLCUBVarCode4;
			private DTGLblCmbUnit dtgLCUBVarCode2;
			private DTGLblCmbUnit dtgLCUBVarCode1;
			private DTGLblCmbUnit dtgLCUBVarCode0;
			private DTGLblCmbUnit dtgLCUDeviceIndex;
			/// <summary>
			/// Stays null until SetAppletItemManagRef runs. NotifyChanged returns E_FAIL while it
			/// is null, and ExecuteCmdVaraiables reads through it.
			/// </summary>
			private DTGSVItems objSvItems;
			/// <summary>
			/// Set only by SetAlwaysViewObject and used by the button handler. ApplyResources uses
			/// its own parameter, not this field.
			/// </summary>
			private IAlwaysView objAlwaysView;
			private GeneralCodes retCode;

			protected override void Dispose(bool disposing)
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			#region Component Designer generated code
			/// <summary>
			/// The message group sits at y=2 with height 351, and the variables group starts at
			/// y=359, which is 2 + 351 plus the 6-pixel gap also used by ExecuteCmdVaraiables.
			/// </summary>
			private void InitializeComponent()
			{
				dtgSubDeviceIdLgTag = new DTGLabelTextUnit();
				dtgLTUUPDATE_PERIOD = new DTGLabelTextUnit();
				dtgLTUMaxUpdatePeriod = new DTGLabelTextUnit();
				dtgSubDeviceMissing = new DTGLabelTextUnit();
				grpburstMessage1 = new GroupBox();
				dtgLCUDeviceIndex = new DTGLblCmbUnit();
				btnChangeSubDevice = new Button();
				dtgLCUBurstMode = new DTGLblCmbUnit();
				dtgLCUBurstTriggerUnits = new DTGLblCmbUnit();
				dtgLCUBurstMsgTriggerMode = new DTGLblCmbUnit();
				dtgLCUBusrtTriggerClass = new DTGLblCmbUnit();
				dtgLTUBurstTriggerLevel = new DTGLabelTextUnit();
				dtgLCUBurstCommand = new DTGLblCmbUnit();
				grpBurstVariables = new GroupBox();
				dtgLCUBVarCode2 = new DTGLblCmbUnit();
				dtgLCUBVarCode1 = new DTGLblCmbUnit();
				dtgLCUBVarCode0 = new DTGLblCmbUnit();
				dtgLCUBVarCode3 = new DTGLblCmbUnit();
				dtgLCUBVarCode7 = new DTGLblCmbUnit();
				dtgLCUBVarCode5 = new DTGLblCmbUnit();
				dtgLCUBVarCode6 = new DTGLblCmbUnit();
				dtgLCUBVarCode4 = new DTGLblCmbUnit();
				grpburstMessage1.SuspendLayout();
				grpBurstVariables.SuspendLayout();
				SuspendLayout();

				InitTextUnit(dtgSubDeviceIdLgTag, "dtgSubDeviceIdLgTag", "SUB_DEVICE_IDENTITY_LONG_TAG",
					new Point(7, 54), "", "SUB_DEVICE_IDENTITY_LONG_TAG_OBJ", "", 0,
					new Size(297, 20), 2, "TSub_device_long_Tag", 0);
				InitTextUnit(dtgLTUUPDATE_PERIOD, "dtgLTUUPDATE_PERIOD", "UPDATE_PERIOD",
					new Point(7, 172), "UPDATE_PERIOD_OBJ_DIS", "UPDATE_PERIOD_OBJ_DIS", "s", 3,
					new Size(327, 20), 6, "TUpdate_period", 30);
				InitTextUnit(dtgLTUMaxUpdatePeriod, "dtgLTUMaxUpdatePeriod", "MAX_UPDATE_PERIOD",
					new Point(7, 201), "MAX_UPDATE_PERIOD_OBJ_DIS", "MAX_UPDATE_PERIOD_OBJ_DIS", "s", 3,
					new Size(327, 20), 7, "TMax_update_period", 30);
				InitTextUnit(dtgSubDeviceMissing, "dtgSubDeviceMissing", "SUB_DEVICE_MISSING",
					new Point(7, 83), "", "SUB_DEVICE_MISSING_OBJ", "", 0,
					new Size(297, 20), 3, "TSub_device_missing", 0);

				grpburstMessage1.Controls.Add(dtgLCUDeviceIndex);
				grpburstMessage1.Controls.Add(btnChangeSubDevice);
				grpburstMessage1.Controls.Add(dtgLCUBurstMode);
				grpburstMessage1.Controls.Add(dtgLCUBurstTriggerUnits);
				grpburstMessage1.Controls.Add(dtgLCUBurstMsgTriggerMode);
				grpburstMessage1.Controls.Add(dtgLCUBusrtTriggerClass);
				grpburstMessage1.Controls.Add(dtgLTUBurstTriggerLevel);
				grpburstMessage1.Controls.Add(dtgLCUBurstCommand);
				grpburstMessage1.Controls.Add(dtgSubDeviceIdLgTag);
				grpburstMessage1.Controls.Add(dtgSubDeviceMissing);
				grpburstMessage1.Controls.Add(dtgLTUUPDATE_PERIOD);
				grpburstMessage1.Controls.Add(dtgLTUMaxUpdatePeriod);
				grpburstMessage1.Location = new Point(7, 2);
				grpburstMessage1.Name = "grpburstMessage1";
				grpburstMessage1.Size = new Size(508, 351);
				grpburstMessage1.TabIndex = 1;
				grpburstMessage1.TabStop = false;
				grpburstMessage1.Text = "Burst Message 1";

				InitCmbUnit(dtgLCUDeviceIndex, "dtgLCUDeviceIndex", "CHANGE_SUB_DEVICE",
					new Point(7, 23), "SUB_DEVICE_INDEX_OBJ", 0, "TChange_sub_device");

				btnChangeSubDevice.Location = new Point(417, 22);
				btnChangeSubDevice.Name = "btnChangeSubDevice";
				btnChangeSubDevice.Size = new Size(75, 20);
				btnChangeSubDevice.TabIndex = 1;
				btnChangeSubDevice.Text = "Send";
				btnChangeSubDevice.UseVisualStyleBackColor = true;
				btnChangeSubDevice.Click += new EventHandler(btnChangeSubDevice_Click);

				InitCmbUnit(dtgLCUBurstMode, "dtgLCUBurstMode", "BURST_MODE",
					new Point(7, 112), "BURST_MODE_OBJ", 4, "TBurst_mode");
				InitCmbUnit(dtgLCUBurstTriggerUnits, "dtgLCUBurstTriggerUnits", "BURST_TRIGGER_UNITS",
					new Point(7, 291), "BURST_TRIGGER_UNITS_OBJ", 10, "TBurst_trigger_units");
				InitCmbUnit(dtgLCUBurstMsgTriggerMode, "dtgLCUBurstMsgTriggerMode", "BURST_MSG_TRIGGER_MODE",
					new Point(7, 231), "BURST_MSG_TRIGGER_MODE_OBJ", 8, "TBurst_msg_trigg_mode");
				InitCmbUnit(dtgLCUBusrtTriggerClass, "dtgLCUBusrtTriggerClass", "BURST_TRIGGER_CLASS",
					new Point(7, 261), "BURST_TRIGGER_CLASS_OBJ", 9, "TBurst_trigger_class");
				InitTextUnit(dtgLTUBurstTriggerLevel, "dtgLTUBurstTriggerLevel", "BURST_TRIGGER_LEVEL",
					new Point(7, 321), "", "BURST_TRIGGER_LEVEL_OBJ", "", 3,
					new Size(297, 20), 11, "TBurst_trigger_level", 0);
				InitCmbUnit(dtgLCUBurstCommand, "dtgLCUBurstCommand", "BURST_COMMAND",
					new Point(7, 142), "BURST_COMMAND_OBJ", 5, "TBurst_command");

				grpBurstVariables.Controls.Add(dtgLCUBVarCode2);
				grpBurstVariables.Controls.Add(dtgLCUBVarCode1);
				grpBurstVariables.Controls.Add(dtgLCUBVarCode0);
				grpBurstVariables.Controls.Add(dtgLCUBVarCode3);
				grpBurstVariables.Controls.Add(dtgLCUBVarCode7);
				grpBurstVariables.Controls.Add(dtgLCUBVarCode5);
				grpBurstVariables.Controls.Add(dtgLCUBVarCode6);
				grpBurstVariables.Controls.Add(dtgLCUBVarCode4);
				grpBurstVariables.Location = new Point(7, 359);
				grpBurstVariables.Name = "grpBurstVariables";
				grpBurstVariables.Size = new Size(508, 240);
				grpBurstVariables.TabIndex = 2;
				grpBurstVariables.TabStop = false;
				grpBurstVariables.Text = "Burst Variables";

				InitCmbUnit(dtgLCUBVarCode2, "dtgLCUBVarCode2", "BURST_VARIABLES_CODE",
					new Point(7, 75), "BURST_VARIABLES_CODE2", 14, "TBurst_variables_code");
				InitCmbUnit(dtgLCUBVarCode1, "dtgLCUBVarCode1", "BURST_VARIABLES_CODE",
					new Point(7, 48), "BURST_VARIABLES_CODE1", 13, "TBurst_variables_code");
				InitCmbUnit(dtgLCUBVarCode0, "dtgLCUBVarCode0", "BURST_VARIABLES_CODE",
					new Point(7, 21), "BURST_VARIABLES_CODE0", 12, "TBurst_variables_code");
				InitCmbUnit(dtgLCUBVarCode3, "dtgLCUBVarCode3", "BURST_VARIABLES_CODE",
					new Point(7, 102), "BURST_VARIABLES_CODE3", 15, "TBurst_variables_code");
				InitCmbUnit(dtgLCUBVarCode7, "dtgLCUBVarCode7", "BURST_VARIABLES_CODE",
					new Point(6, 213), "BURST_VARIABLES_CODE7", 19, "TBurst_variables_code");
				InitCmbUnit(dtgLCUBVarCode5, "dtgLCUBVarCode5", "BURST_VARIABLES_CODE",
					new Point(7, 159), "BURST_VARIABLES_CODE5", 17, "TBurst_variables_code");
				InitCmbUnit(dtgLCUBVarCode6, "dtgLCUBVarCode6", "BURST_VARIABLES_CODE",
					new Point(7, 186), "BURST_VARIABLES_CODE6", 18, "TBurst_variables_code");
				InitCmbUnit(dtgLCUBVarCode4, "dtgLCUBVarCode4", "BURST_VARIABLES_CODE",
					new Point(7, 132), "BURST_VARIABLES_CODE4", 16, "TBurst_variables_code");

				AutoScaleDimensions = new SizeF(6F, 13F);
				AutoScaleMode = AutoScaleMode.Font;
				BackColor = Color.FromArgb(240, 240, 240);
				Controls.Add(grpBurstVariables);
				Controls.Add(grpburstMessage1);
				Name = "BurstMessage1";
				Size = new Size(522, 606);
				grpburstMessage1.ResumeLayout(false);
				grpburstMessage1.PerformLayout();
				grpBurstVariables.ResumeLayout(false);
				ResumeLayout(false);
			}

			/// <summary>
			/// Label spans x 0–160, text starts at 190 and unit at 296. The caption also serves as
			/// the label text id, and objectNameUnit also serves as the unit text id. Fields
			/// without a unit pass "" and a widthUnit of 0.
			/// </summary>
			private static void InitTextUnit(DTGLabelTextUnit textUnit, string name, string caption,
				Point location, string objectNameDispVal, string objectNameText, string objectNameUnit,
				int precision, Size size, int tabIndex, string toolTip, int widthUnit)
			{
				textUnit.AcceptsReturn = false;
				textUnit.AlignmentLabel = ContentAlignment.MiddleLeft;
				textUnit.AlignmentUnit = ContentAlignment.MiddleLeft;
				textUnit.AutoCompleteMode = AutoCompleteMode.None;
				textUnit.AutoCompleteSource = AutoCompleteSource.None;
				textUnit.AutoSize = true;
				textUnit.BackColorControl = SystemColors.Window;
				textUnit.BorderStyle = BorderStyle.Fixed3D;
				textUnit.CaptionLabel = caption;
				textUnit.CaptionUnit = null;
				textUnit.CharacterCasing = CharacterCasing.Normal;
				textUnit.CycleTimeText = 0;
				textUnit.CycleTimeUnit = 0;
				textUnit.HideSelection = true;
				textUnit.LabelTextId = caption;
				textUnit.LeftLabel = 0;
				textUnit.LeftText = 190;
				textUnit.LeftUnit = 296;
				textUnit.Lines = new string[0];
				textUnit.Location = location;
				textUnit.MaxLength = 32767;
				textUnit.MaxLimt = "";
				textUnit.MinLimt = "";
				textUnit.Multiline = false;
				textUnit.Name = name;
				textUnit.ObjectNameDispVal = objectNameDispVal;
				textUnit.ObjectNameText = objectNameText;
				textUnit.ObjectNameUnit = objectNameUnit;
				textUnit.PasswordChar = '\0';
				textUnit.ReadOnly = false;
				textUnit.RegisterStatusText = false;
				textUnit.RegisterStatusUnit = false;
				textUnit.ScrollBars = ScrollBars.Both;
				textUnit.SetIcon = ParameterIcon.None;
				textUnit.SetPrecision = precision;
				textUnit.ShowIcon = true;
				textUnit.Size = size;
				textUnit.SuppressResize = true;
				textUnit.TabIndex = tabIndex;
				textUnit.TextAlign = HorizontalAlignment.Left;
				textUnit.TextWidth = 100;
				textUnit.ToolTipIcon = null;
				textUnit.ToolTipText = toolTip;
				textUnit.UnitTextId = objectNameUnit;
				textUnit.UseSystemPasswordChar = false;
				textUnit.VisibleLabel = true;
				textUnit.VisibleUnit = true;
				textUnit.WidthLabel = 160;
				textUnit.WidthUnit = widthUnit;
				textUnit.WordWrap = true;
			}

			/// <summary>
			/// Every combo gets the same 510x21 size and a hidden unit. DropDownList limits input
			/// to the listed entries.
			/// </summary>
			private static void InitCmbUnit(DTGLblCmbUnit cmbUnit, string name, string caption,
				Point location, string objectName, int tabIndex, string toolTip)
			{
				cmbUnit.AlignmentLabel = ContentAlignment.MiddleLeft;
				cmbUnit.AlignmentUnit = ContentAlignment.MiddleLeft;
				cmbUnit.AutoCompleteMode = AutoCompleteMode.None;
				cmbUnit.AutoCompleteSource = AutoCompleteSource.None;
				cmbUnit.BackColorControl = SystemColors.Window;
				cmbUnit.CaptionLabel = caption;
				cmbUnit.CaptionUnit = null;
				cmbUnit.ComboWidth = 320;
				cmbUnit.CycleTimeCombo = 0;
				cmbUnit.DataSource = null;
				cmbUnit.DrawMode = DrawMode.Normal;
				cmbUnit.DropDownHeight = 106;
				cmbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbUnit.DropDownWidth = 120;
				cmbUnit.Editable = true;
				cmbUnit.FlatStyle = FlatStyle.Standard;
				cmbUnit.FormatInfo = null;
				cmbUnit.FormattingEnabled = true;
				cmbUnit.IntegralHeight = true;
				cmbUnit.ItemHeight = 13;
				cmbUnit.LabelTextId = caption;
				cmbUnit.LeftCombo = 190;
				cmbUnit.LeftLabel = 0;
				cmbUnit.LeftUnit = 516;
				cmbUnit.Location = location;
				cmbUnit.MaxDropDownItems = 8;
				cmbUnit.MaxLength = 0;
				cmbUnit.Name = name;
				cmbUnit.ObjectNameCombo = objectName;
				cmbUnit.ObjectNameUnit = "";
				cmbUnit.RegisterStatusCombo = false;
				cmbUnit.RegisterStatusUnit = false;
				cmbUnit.SelectedIndex = -1;
				cmbUnit.SelectedItem = null;
				cmbUnit.SelectedValue = null;
				cmbUnit.SetIcon = ComboParameterIcon.None;
				cmbUnit.ShowIcon = true;
				cmbUnit.Size = new Size(510, 21);
				cmbUnit.Sorted = false;
				cmbUnit.SuppressResize = true;
				cmbUnit.TabIndex = tabIndex;
				cmbUnit.ToolTipIcon = null;
				cmbUnit.ToolTipText = toolTip;
				cmbUnit.UnitTextId = "";
				cmbUnit.VisibleLabel = true;
				cmbUnit.VisibleUnit = false;
				cmbUnit.WidthLabel = 160;
				cmbUnit.WidthUnit = 47;
			}
			#endregion

			//Hint : used while error logging
			internal DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;

			public BurstMessage1()
			{
				InitializeComponent();
				// Runs after InitializeComponent because the helpers there set the wider default
				// widths. In the reverse order, intWidth would be overwritten.
				ApplySize();
			}

			#region interface for DTG_HartAssignments
			private void ApplySize()
			{
				//Apply size for controls.
				dtgLCUDeviceIndex.ComboWidth =  intWidth;
				dtgSubDeviceIdLgTag.TextWidth =  intWidth;
				dtgSubDeviceMissing.TextWidth = intWidth;
				dtgLCUBurstMode.ComboWidth =  intWidth;                
				dtgLCUBurstCommand.ComboWidth =  intWidth;
				dtgLTUUPDATE_PERIOD.TextWidth =  intWidth;
				dtgLTUMaxUpdatePeriod.TextWidth = intWidth;
				dtgLCUBurstMsgTriggerMode.ComboWidth =  intWidth;
				dtgLCUBusrtTriggerClass.ComboWidth =  intWidth;
				dtgLCUBurstTriggerUnits.ComboWidth =  intWidth;
				dtgLTUBurstTriggerLevel.TextWidth =  intWidth;
				dtgLCUBVarCode0.ComboWidth =  intWidth;
				dtgLCUBVarCode1.ComboWidth =  intWidth;
				dtgLCUBVarCode2.ComboWidth =  intWidth;
				dtgLCUBVarCode3.ComboWidth =  intWidth;
				dtgLCUBVarCode4.ComboWidth =  intWidth;
				dtgLCUBVarCode5.ComboWidth =  intWidth;
				dtgLCUBVarCode6.ComboWidth =  intWidth;
				dtgLCUBVarCode7.ComboWidth =  intWidth;

			}

			/// <summary>
			/// Replaces the three hard-coded captions with loaded strings; the button's "Send"
			/// becomes the GET_VALUE string. Nothing changes when the argument is null.
			/// </summary>
			internal void ApplyResources( IAlwaysView objAlwaysView ) 
			{
				if( objAlwaysView != null )
				{
					grpburstMessage1.Text = objAlwaysView.LoadResString("BURSTMESSAGE1");
					btnChangeSubDevice.Text = objAlwaysView.LoadResString("GET_VALUE");
					grpBurstVariables.Text = objAlwaysView.LoadResString("BURST_VARIABLES");
				}
			}
      /// <summary>
      /// Must be called before the Send button is clicked, because the click handler uses the
      /// stored object directly.
      /// </summary>
      internal void SetAlwaysViewObject(IAlwaysView objAlwysView)
      {
          objAlwaysView = objAlwysView;
      }
			#region IView Members
			//methods
			ViewResult IView.Destroy() 
			{
				// Destroy, Hide and Show do nothing and report success, so the host's lifecycle
				// calls leave the control as it is.
				return ViewResult.S_OK;
			}

			ViewResult IView.Hide() 
			{
				return ViewResult.S_OK;
			}

			//This function is called by cbs Item managers
			ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong) 
			{
				//If the signal was caused by a write
				if((lStateInfo & ( int )AppletItemState.APPLETITEM_STATE_DIRTY) > 0)
				{
					//We are not interested in these signals
					return ViewResult.S_OK;
				}
				//Get instance to the item manager
				if(objSvItems == null)
				{
					objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error,
						"Failed to retrieve any items using DTGSVItems ");
					return ViewResult.E_FAIL;
				}

				//Get item from the item handle
				DTGSVItem objItem = objSvItems.GetItemByHandle(lAppletItemHandle);
				//if no item was extracted then
				if(objItem == null) 
				{
					return ViewResult.E_FAIL;
				}
				//Based on item name update the control
				string strItemName = objItem.ItemName;
				// Only BURST_COMMAND_OBJ triggers work here. Other items the view is registered
				// at, such as Network_Id, fall through to S_OK.
				switch (strItemName)
				{
					case "BURST_COMMAND_OBJ":
					{
						// The notification may arrive off the UI thread. BeginInvoke queues the
						// resize on the UI thread without waiting, so S_OK can be returned before
						// the layout changes.
						if (InvokeRequired)
						{
							BeginInvoke(new MethodInvoker(ExecuteCmdVaraiables));
						}
						else
						{						
							ExecuteCmdVaraiables();
						}
            break;
					}
				}

				//Return success
				return ViewResult.S_OK;
			}

			private void ExecuteCmdVaraiables()
			{
				// Starts at 0, which matches neither case, so the control collapses to the message
				// group unless the read supplies 9 or 33.
				int CommandValue = 0;
				objSvItems.GetItemCurrentUIntValue("BURST_COMMAND_OBJ", ref CommandValue);
				// Command 9 shows all eight rows: group height = 213 + 21 + 6 = 240, and control
				// height = 359 + 240 + 6 = 605.
				if (CommandValue == 9)
				{
					grpBurstVariables.Visible = true;
					grpBurstVariables.Height = dtgLCUBVarCode7.Location.Y
						+ dtgLCUBVarCode7.Size.Height + 6;
					Height = grpBurstVariables.Location.Y + grpBurstVariables.Size.Height + 6;
					return;
				}
				// Command 33 cuts the group just below the fourth row: 102 + 21 + 6 = 129, so the
				// control height is 359 + 129 + 6 = 494. Rows 4–7 stay in the group but fall
				// outside its bounds.
				if (CommandValue == 33)
				{
					grpBurstVariables.Visible = true;
					grpBurstVariables.Height = dtgLCUBVarCode3.Location.Y
						+ dtgLCUBVarCode3.Size.Height + 6;
					Height = grpBurstVariables.Location.Y + grpBurstVariables.Size.Height + 6;
					return;
				}
				// Any other value hides the variables and leaves only the message group: 2 + 351 +
				// 6 = 359.
				grpBurstVariables.Visible = false;
				Height = grpburstMessage1.Location.Y + grpburstMessage1.Size.Height + 6;
			}

			ViewResult IView.SetAppletItemManagRef(int lViewHandle,
				IAppletItemManager clsAppletItemManager)
			{
				// Only NullReferenceException is caught and logged as E_FAIL; any other exception
				// goes to the caller.
				try
				{
					//Save objects in private data
					objSvItems = new DTGSVItems(clsAppletItemManager, lViewHandle);

          DTGSVItem pItem = objSvItems.Register(DataTypeId.DataTypeId_UInt, "BURST_COMMAND_OBJ", false,
            DTGSVItemType.OBJECT);

          // On failure objSvItems is already assigned, so later NotifyChanged calls pass its null
          // check and still look up items.
          if (pItem == null)
          {
            objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error,
              "Failed to Register BURST_COMMAND_OBJ");
            return ViewResult.E_FAIL;
          }
          int DTGUser = 0;
          // DTGUser is filled by reference but not read afterwards.
          clsAppletItemManager.fncRegisterViewAtAppletItem("Network_Id",false, lViewHandle, ref DTGUser, 60, 0);
					return ViewResult.S_OK;
				}
				catch (NullReferenceException objNullReferenceException)
				{
					objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error,
						"Exception Occured in Sensor Configuration :" + objNullReferenceException.Message);
					objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error,
						"Stack Trace :" + objNullReferenceException.StackTrace);
					return ViewResult.E_FAIL;
				}
			}

			ViewResult IView.Show() 
			{
				return ViewResult.S_OK;
			}
			#endregion

			//Event on button click
			private void btnChangeSubDevice_Click(object sender, EventArgs e)
			{

				// Starts the named download sequence with the two flags shown. A non-OK code is
				// only logged, and the control does not change.
				retCode = objAlwaysView.StartSequence("Download_BurstMessage1",true,false);
				if(retCode != GeneralCodes.S_OK)
				{
					objDTGDebuggerHelper.DTGTraceMessage(strComponentName,
						Severity.Error, " Error starting Sequence Download_BurstMessage1\nReason: " + retCode);
					return;
				}
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName,
					Severity.Error, "Started Sequence Download_BurstMessage1 succesfully");
			}

			/// <summary>
			/// Fixed help id that the host reads to open context help for this page.
			/// </summary>
			int IContextHelp.ContextHelpID
			{
				get
				{
					return 1062;
				}
			}
	
		}
		#endregion
}
