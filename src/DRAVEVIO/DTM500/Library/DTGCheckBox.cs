using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Diagnostics;

using DTGIntermediateCheckBox;

using DRAVEVIO.DTM500.Library;
using DTGDebugger;

namespace DRAVEVIO.DTM500.Library
{
    [ToolboxBitmap(typeof(resBitMap), "DRAVEVIO.DTM500.Library.DTGCheckBox.bmp")]
    public sealed class DTGCheckBox : DTGIntermediateCheckBox.DTGIntermediateCheckBox, IRegUnregister
    {
		/// <summary>
		/// Null until Register creates it and again after UnRegister; every use in this class
		/// checks it for null, the click handler too, as RegisterStatus can be set without a view.
		/// </summary>
		private DTGCheckBoxView myClass;

		/// <summary>
		/// Both values hold a CheckState cast to int. The floating value is the current choice and
		/// the original value is the loaded one; whenever they differ, the control counts as
		/// modified.
		/// </summary>
		internal int intFloatingValue;
		internal int intOriginalValue;

		private string strObjectNameCheck;
		private int intCycleTimeCheck;

		private string strToolTipTextID;
		private string strToolTipIconID;

		private bool blnRegisterStatus;

		private string strCaptionTextID;

		internal bool blnLoad;

		internal IResource objParent;

		internal int intOriginalShadowState;
		internal int intOriginalValueState;

		internal DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;

		private const string MODIFIED = "DTM_Tooltip_Modified";
		private const string INVALID = "DTM_Tooltip_Invalid";
		private const string INSECURE = "DTM_Tooltip_Insecure";
		private const string NONE = "";


		public DTGCheckBox()
        {

			// Init Register Status
			if (LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
			{
				// In the designer the control never registers, so clicks never reach the data
				// layer.
				RegisterStatus = false;
			}

			strToolTipTextID = string.Empty;
			strCaptionTextID = string.Empty;

			strObjectNameCheck = string.Empty;

			// The handlers are attached once, for the whole life of the control. Register and
			// UnRegister only swap the view object, so these subscriptions are never duplicated.
			Click +=new EventHandler(DTGCheckBox_Click);
			KeyDown+=new KeyEventHandler(DTGCheckBox_KeyDown);
			CheckedChanged += new EventHandler(DTGCheckBox_CheckedChanged);
			EnabledChanged +=new EventHandler(DTGCheckBox_EnabledChanged);

        }

		// UnRegister the control
		private GeneralCodes UnRegister()
		{
			GeneralCodes status = 0;

			if (myClass != null)
			{
				// UnRegister control
				status = myClass.UnRegisterControlItem();
				// The view is dropped even when unregistering fails, so a later Register always
				// starts from a fresh view.
				myClass = null;
            }
			return status;
		}

		// Retrieve a Textstring for a ResourceId
		private string TextFromResource(string ResourceId)
		{
			if (objParent != null)
			{
				return objParent.GetTextFromResource(ResourceId);
			}
			else
			{
				// With no parent there are no translations, so tooltips and captions come out
				// empty rather than throwing.
				return string.Empty;
			}
		}

		// Find and write the ToolTip text from reference
		internal void FindToolTipIcon(ParameterIcon value)
		{
            string strToolTip = string.Empty;
			switch (value)
			{
				case ParameterIcon.Invalid :
					strToolTip = INVALID;
					break;

				case ParameterIcon.Insecure:
					strToolTip = INSECURE;
                    break;

				case ParameterIcon.Modified :
					strToolTip = MODIFIED;
					break;

				// Any other icon state falls through with an empty key, which clears the icon
				// tooltip.
				default:
					break;
			}
			WriteToolTipIcon(strToolTip);
		}

		// Write ToolTip text into visual area (Sub-Routine)
		internal void WriteToolTipIcon(string sValue)
		{
			base.ToolTipIcon = TextFromResource(sValue);		
		}

		// Write control specified ToolTip text into visual area 
		private void WriteToolTip()
		{
			base.ToolTipText = TextFromResource(strToolTipTextID);
			WriteToolTipIcon(strToolTipIconID);		
		}

		// Handles the state for the control
		private void UpdateControl(DataState dState)
		{
            // Update Control to Clipboard-with Data
            if (objParent != null)
                objParent.UpdateParameterDataState(ObjectNameCheck, dState);
		}

		// Local routin to update the captiontext
		private void WriteCaptionFromID()
		{
            // The caption typed in at design time is kept when there is no caption ID or no
            // parent.
            string strTranslated = Text;

            // Get Text from ID
            if (string.IsNullOrEmpty(strCaptionTextID) == false)
            {
                // We need a parent
                if (objParent != null)
                {
                    strTranslated = TextFromResource(strCaptionTextID);
                }
			}
            CheckBoxText = strTranslated;
		}

		// evaluate the specific Logic depending on Modified/Membership Value/ NoInSafeLimits
		internal void IconLogic()
		{
            // The icon state changes only on a transition. The parent is told only when the state
            // actually changes, so repeated calls do not count the same change twice.
            if (intOriginalValue != intFloatingValue)
			{
				// Control Value is ParameterIcon.Modified
				if ((myClass != null) && (SetIcon != ParameterIcon.Modified) && (ShowIcon == true))
				{
					myClass.UpdateDataChangeStatus(ParameterIcon.Modified, SetIcon);
				}
				// SetIcon is updated after notifying the parent, because UpdateDataChangeStatus
				// takes the new state and the previous one.
				SetIcon = ParameterIcon.Modified;
				WriteToolTipIcon(MODIFIED);
			}
			else
			{
				// Only the modified icon is cleared here. Invalid or out-of-safe-limits icons stay
				// when the value returns to its original.
				if (SetIcon == ParameterIcon.Modified)
				{
					if ((myClass != null) && (ShowIcon == true))
					{
						myClass.UpdateDataChangeStatus(ParameterIcon.None, SetIcon);
					}
					SetIcon = ParameterIcon.None;
					WriteToolTipIcon(NONE);
				}
			}

		}

		// Switch the Control by an ENUM 
		internal void SwitchUserStatusText(UserStatus enmUserStatus)
		{
			switch (enmUserStatus)
			{
				// Control View Control Disabled
				case UserStatus.ReadCycle :
				case UserStatus.ReadOnly :
					Enabled = false;
					break;

				// Control View Control Enabled
				case UserStatus.ReadWrite :
				// Any unknown status falls back to enabled, the same as ReadWrite.
				default:
					Enabled = true;
					break;
			}
		}
		// Switch the Control to lock
		internal void LockControls(bool Locked)
		{
			if (Locked == true)
			{ 
				// And no Modification is shown
				if (ShowIcon == true)
				{
					Enabled = false;
				}
				else
				{
					Enabled = true;
				}
			}
			else
			{
                Enabled = true;
			}
		}

		#region Property Declaration

		// ToolTip ID 
		[Category("DTM") 
		,Browsable(true)  
		]
        public string ToolTipText
        {
            get
            { 
				return strToolTipTextID;
            }
            set
            {
				strToolTipTextID = value;
            }
        }

		// ToolTip ID 
		[Category("DTM") 
		,Browsable(true)  
		]
		public string ToolTipIcon
		{
			get
			{ 
				return strToolTipIconID;
			}
			set
			{
				strToolTipIconID = value;
			}
		}

		// ToolTip ID 
		[ Browsable(true)]
		public string CaptionTextID
		{
			get
			{ 
				return strCaptionTextID;
			}
			set
			{
				strCaptionTextID = value;
			}
		}

		// Object Name 
		[ Browsable(true)]
		public string ObjectNameCheck
		{
			get
			{ 
				return strObjectNameCheck;
			}
			set
			{
				strObjectNameCheck = value;
			}
		}

		// Cycle Time 
		[ Browsable(true)]
		public int CycleTimeCheck
		{
			get
			{ 
				return intCycleTimeCheck;
			}
			set
			{
				intCycleTimeCheck = value;
			}
		}

		// Register Status 
		[ Browsable(true)]
		public bool RegisterStatus
		{
			get
			{ 
				return blnRegisterStatus;
			}
			set
			{
				blnRegisterStatus = value;
			}
		}


		#endregion Property Declaration

		#region Event Handling

		// Updates the checkbox state
		private void DTGCheckBox_Click(object sender, EventArgs e)
		{
            // RegisterStatus Check to avoid Design-DataSource assignment
            if ((RegisterStatus) && (myClass != null) && (myClass.UserStatusCheck == UserStatus.ReadWrite))
			{
				// Decoding the state of the chekcbox into a bool value to supply a boolean data item			
				if (myClass.fncPutAsBoolean(Checked) == 0)
				{ 
					// Save the state for this control
					intFloatingValue = (int)CheckState;
				}
				else
				{
					// Restore the status in the case of any problem 
					CheckState = (CheckState)intFloatingValue;
				}

				// Do Icon Evaluation
				IconLogic();
			}
            
		}

		// Handle the return key to proceed to the next checkbox in the series
		private void DTGCheckBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Did the user press the return key??
            if (e.KeyCode == Keys.Return)
            {
                // Simulate the PC TAB key so as to move on to the next item
                RaiseKeyEvent(Keys.Tab, e);
            }
            
        }
		// Do Actions on this event
		private void DTGCheckBox_CheckedChanged(object sender, EventArgs e)
		{
            // Update Control to Clipboard-with Data
			if (intOriginalValue != intFloatingValue)
			{
				UpdateControl(DataState.VALID_DATA_MODIFIED);
			}
			else
			{
				UpdateControl(DataState.VALID_DATA_NOT_MODIFIED);
			}			
		}

		// Do Actions on this event
		private void DTGCheckBox_EnabledChanged(object sender, EventArgs e)
		{
            // In Wizard Mode Read Last value from persistence
            if ((myClass != null) && (myClass.intDataSet == 2))
            {
                int intValue = myClass.GetValue(true);

                // Control Data is overidden
                intOriginalShadowState = intValue;
                intOriginalValue = intValue;
            }
            // Do Icon Evaluation 
            IconLogic();
		}
		#endregion Event Handling

		#region IRegUnRegister 
		bool IRegUnregister.DiscardParameterChange()
		{
			// Passing true discards the pending change and passing false commits it. See
			// CommitParameterChange.
			if (myClass != null) myClass.Change(true);

			return true;
		}

		DataState IRegUnregister.ControlDataChanged()
		{
			// Any icon other than "no icon", including invalid or out of limits, is reported as
			// modified.
			if(SetIcon == ParameterIcon.None)
			{
				return DataState.VALID_DATA_NOT_MODIFIED;
			}
			else
			{
				return DataState.VALID_DATA_MODIFIED;
			}
		}

		bool IRegUnregister.RefreshResourceString()
		{
			try
			{
				WriteToolTip();
				WriteCaptionFromID();
				return true;
			}
			catch(NullReferenceException) 
			{
				// Resource lookups can fail before the parent is set up. This reports failure
				// instead of letting the exception escape.
				return false;
			}
		}

		GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
		{
			// Returned if the view fails to set up. The value is the standard COM E_FAIL code.
			GeneralCodes intError = unchecked((GeneralCodes)0x80004005);		// E_FAIL

            try
            {
                // if object with the same name name in the list of the clsAppletItemManager class and remove it - delete the preview version of the control
                if (myClass != null)
                {
                    // Registering twice first releases the earlier view, so the manager never
                    // holds two entries for this control.
                    UnRegister();
                }

                // Set the Reference to the Parent
                objParent = Parent;

                // Checks if the object name have any value
                if (string.IsNullOrEmpty(ObjectNameCheck))
                {
                    return 0;
                }

                // Create the Class with the behavior of the control
                myClass = new DTGCheckBoxView();
                // The view needs its back reference before RegisterControlItem runs.
                myClass.SetControlRef = this;
                intError = myClass.RegisterControlItem(clsAppletItemManager);

                // Handle tooltip
                WriteToolTip();
                WriteCaptionFromID();

                // Registering always starts with no icon. If one was showing, the parent is told
                // to drop it from its change count.
                if (myClass != null && SetIcon != ParameterIcon.None && ShowIcon == true)
                {
                    myClass.UpdateDataChangeStatus(ParameterIcon.None, SetIcon);
                }
                SetIcon = ParameterIcon.None;
                WriteToolTipIcon(NONE);

                return intError;
            }
            catch (Exception exp)
            {
                // The inner exception is rethrown when there is one; otherwise the exception itself.
                if (exp.InnerException != null)
                    throw exp.InnerException;
                throw;
            }

		}

		bool IRegUnregister.CommitParameterChange()
		{
			if (myClass != null) myClass.Change(false);

			return true;
		}

		// ************************************
		// UnRegister this control with PC-Tool
		// ************************************
		GeneralCodes IRegUnregister.UnRegister()
		{
            // Checks if the object name have any value
            if (string.IsNullOrEmpty(ObjectNameCheck))
            {
                return 0;
            }			

			// Controls that were never registered, such as in the designer, report success without
			// touching the manager.
			if (RegisterStatus)
			{
				return UnRegister();
			}
			else
			{
				return 0;
			}
		}
		#endregion IRegUnRegister

		#region Utility Local Functions


		internal void SwitchConnectState(bool status)
		{
			// True marks a connection with the not-online icon, and false clears all icons. In
			// both cases the icon tooltip is emptied.
			if (true == status)
			{
				// View in visual mode, Valid Connection exists
				SetIcon = ParameterIcon.Refresh;
				WriteToolTipIcon(NONE);
			}
			else
			{
				// View no data parameter selected
				SetIcon = ParameterIcon.None;
				WriteToolTipIcon(NONE);
			}
		}

        internal delegate void SetCheckBoxStateDelegate(int value);

        // IMPORTANT NOTE:
        // Needed to resolve the Cross-Thread issues with the runtime adapter thread, 
        // allows the Parameter Adapter thread to send new data to the control
		internal void CallSetCheckBoxState(int value)
		{
			// Apply it Value to the Control
			CheckState = (CheckState)value;
			
			// Save the new Value
			intFloatingValue = value;

			// Supply new Value to the Icon-Logic
			IconLogic();
		}

        internal delegate void LockControlsDelegate(bool value);

        // IMPORTANT NOTE:
        // Needed to resolve the Cross-Thread issues with the recipe accept and undo thread.
        // Allows the recipe save and restore to function properly by setting the control from the main thread. 
		internal void CallLockControls(bool value)
		{
			// Called through LockControlsDelegate so the Enabled changes happen on the UI thread.
			LockControls(value);
		}
	}


    #endregion Local Functions

#if REPEATED_CLASS // built from src/DRAVEVIO/DTM500/Library/UserStatus.cs
	// Access rights of the user for a control
	internal enum UserStatus : int
	{
		/// <summary>
		/// The order matters to SwitchUserStatusText and the click handler. Only ReadWrite allows
		/// edits.
		/// </summary>
		ReadCycle = 0,
		ReadOnly = 1,
		ReadWrite = 2,
	}
#endif
}

#if REPEATED_CLASS // built from src/resBitMap.cs
internal class resBitMap
{
	public resBitMap()
	{
	}
}
#endif
