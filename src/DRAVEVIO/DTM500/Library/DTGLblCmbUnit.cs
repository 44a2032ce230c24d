using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Collections;


namespace DRAVEVIO.DTM500.Library
{
#if REPEATED_CLASS // built from src/DRAVEVIO/DTM500/Library/UserStatus.cs
    /// <summary>
	/// This is to select User status.
	/// </summary>
	/// <remarks>This is an Enum class for Read Cycle, Read Only, Read/Write.
	/// </remarks>
	public enum UserStatus
	{
        /// <summary>
        /// This will shows the Read cycle status.
        /// </summary>
		ReadCycle = 0,
        /// <summary>
        /// This will shows the Read only status.
        /// </summary>
		ReadOnly  = 1,
        /// <summary>
        /// This will shows the Read/write status.
        /// </summary>
		ReadWrite = 2,
        /// <summary>
        /// This will shows the Write only,to file status.
        /// </summary>
		WriteOnlyToFile = 3
}
#endif
    /// <summary>
	/// This is a combo box control with a label and a unit.
	/// </summary>
	/// <remarks>This class allows to write,Assignproperties,resourcestrings.
	/// </remarks>
	[ToolboxBitmap(typeof(resfinder), "DRAVEVIO.DTM500.Library.DTGComboBox.bmp")]
	 //Sealed class for source code security
	public sealed class DTGLblCmbUnit : DTGIntermediateComboBox, IRegUnregister
	{
		#region Member Variables
		/// <summary>
		/// Maps a list position, as returned by Items.Add, to its DTGListItem; lookups by position
		/// assume keys run from 0 up to Count minus 1.
		/// </summary>
		internal Hashtable   objHTable=new Hashtable();
		internal DTGDebuggerHelper objDebugger=DTGDebuggerHelper.GetInstance;
		private const string DEF_OBJECTNAMEUNIT = "Unit";
		private const int DEF_TOOLTIPTEXTID = -1;
		private const int DEF_LABELTEXTID = -1;
		private const int DEF_UNITTEXTID = -1;

		// Tool tip messages
		private const string MODIFIED = "DTM_Tooltip_Modified";
		private const string INVALID = "DTM_Tooltip_Invalid";
		private const string INSECURE = "DTM_Tooltip_Insecure";
		private const string NONE  = "";
		private string strText;
		private int[] arrKeyCodes;
		internal string strObjectNameCombo;
		internal string strObjectNameUnit;
		internal int	intCycleTimeCombo;
        //Initialize the ID of the ToolTip text 
		private string  strToolTipTextID;
       //Initialize the ID of the ToolTip icon
		private string  strToolTipIconID;
		//Initialize the ID of the label text 
		private string  strLabelTextID;
		//Initialize the ID of the Unit text 
		internal string  strUnitTextID;
		internal bool blnRegisterStatusCombo;
		internal bool blnRegisterStatusUnit;
		private int intItemData;
		internal IResource objParent;
		internal int intOriginalValueCombo;
		internal int intOldValueCombo;
		internal int intOriginalCombo;
		//+ Declare a delegate SetCaptionUnitDelegate
		internal delegate void SetCaptionUnitDelegate(string value);
		//+ Declare a delegate LockControlsDelegate
		internal delegate void LockControlsDelegate(bool value);
		private DTGLblCmbUnitView objViewClass;

		private bool blnInvalidDataSet;
		#endregion
		#region Constructors

		/// <summary>
		/// DTGlblcmbunit constructor 
        /// </summary>
		public DTGLblCmbUnit()
		{
            //Sets the default resource ids 
            KeyNumbers();

            strToolTipTextID = String.Empty;
            strLabelTextID = String.Empty;
            strUnitTextID = String.Empty;

			// in order to enable reset to default
			strObjectNameUnit = DTGLblCmbUnit.DEF_OBJECTNAMEUNIT;

			//Declare the event
			this.Leave      += new EventHandler(DTGLblCmbUnit_Leave);
			this.KeyUp      += new KeyEventHandler(DTGLblCmbUnit_KeyUp);
			this.Click      += new EventHandler(DTGLblCmbUnit_Click);
			base.TextChanged+= new EventHandler(DTGLblCmbUnit_TextChanged);
			this.SelectedIndexChanged+=new EventHandler(DTGLblCmbUnit_SelectedIndexChanged);
			
			//Added for caption changed
			this.VisibleUnitChanged += new EventHandler(DTGLblCmbUnit_VisibleUnitChanged);
			this.VisibleLabelChanged+= new EventHandler(DTGLblCmbUnit_VisibleLabelChanged);
			this.EnabledChanged+=new EventHandler(DTGLblCmbUnit_EnabledChanged);
			strObjectNameCombo = String.Empty;
			Editable = true;
			strText = String.Empty;
			VisibleLabel = true;
			VisibleUnit = true;
			//Checks for the Usage Mode of the control
			if(LicenseManager.UsageMode ==LicenseUsageMode.Designtime)
			{
				AddCombo();
			}
			
		}
		
		private void  DTGLblCmbUnit_EnabledChanged(object sender, EventArgs e)
		{
			if(objViewClass == null)
				return;

			// On re-enable, reset the baseline that later edits are compared against, either to
			// the stored original value or to the value now read back from the device.
			if(objViewClass.intDataSet == (int)Library.DataSource.DataSet)
			{
				intOriginalCombo= intOriginalValueCombo;
			}
			else if(objViewClass.intDataSet == (int)Library.DataSource.Device)
			{
				int intEnumerator = 0;
				objViewClass.objAppManager.GetUInt(objViewClass.intMylItemComboHandle, ref intEnumerator, true);
				this.intOriginalCombo =intEnumerator;
			}

			// Passing false reclassifies the current selection against the new baseline as
			// original or modified.
			SwitchErrorCombo(false);
		}
		
		/// <summary>
		/// This method will locks the controls.
		/// </summary>
		/// <param name="Locked">a boolean value</param>
		internal void LockControls(bool Locked)
		{
			
			if(Locked)
			{
				// When locked, the control is disabled only while its icon is shown; otherwise it
				// stays enabled.
				if(base.ShowIcon)
					this.Enabled = false;
				else
					this.Enabled = true;
			}
			else
			{
				this.Enabled = true;
			}
		}
		#endregion
	
        #region Private Functions
		private bool AddCombo()
		{
		    if (LicenseManager.UsageMode==LicenseUsageMode.Designtime)
			{
				WriteToolTip();
				this.Editable=true;
			}
			else
			{
				//Set the control in "unregistered" status
				RegisterStatusCombo = false;
			}
			return true;
		}

		private void UpdateControl(DataState dState)
		{
			
			if(objParent != null)
			objParent.UpdateParameterDataState(ObjectNameCombo,dState);

		}

		/// <summary>
		/// This method will return the data state of the control according to its icon.
		/// </summary>
		/// <returns>The data state of the control</returns>
		private DataState ControlDataChanged()
		{
			DataState dState = DataState.VALID_DATA_NOT_MODIFIED;

			if(SetIcon == ComboParameterIcon.None)
			{
				dState = DataState.VALID_DATA_NOT_MODIFIED;
			}
			else if(SetIcon == ComboParameterIcon.Invalid)
			{
				dState = DataState.INVALID_DATA_MODIFIED;
			}
			else if(SetIcon == ComboParameterIcon.Modified)
			{
				dState = DataState.VALID_DATA_MODIFIED;
			}
			return dState;
		}

		/// <summary>
		/// This method will set and reset the error states whenever necessary.
		/// </summary>
		/// <param name="New_Error">a boolean value of error</param>
		internal void SwitchErrorCombo(bool New_Error)
		{
			if(objViewClass == null)
			{
				return ;
			}

			if(!objViewClass.blnLoad)
			{
				if(Editable ==false)
				{
				}
					//User's status (no error condition as it is always valid input)
				else
				{
					//+ VisibleIndicators 
					if(New_Error==false)
					{
						// A selection whose data differs from the baseline counts as modified, but
						// an empty selection (-1) changes no icon.
						if(intOriginalCombo !=GetItemData(SelectedIndex) )
						{
							//+ DataSet 
							if(GetItemData(SelectedIndex)!=-1)
							{
										//+ Remove the counter for unmodified parameter  
								if(objViewClass != null && SetIcon != ComboParameterIcon.Modified && ShowIcon)
									objViewClass.UpdateDataChangeStatus(ComboParameterIcon.Modified,SetIcon);

								SetIcon = ComboParameterIcon.Modified;
								//Added for showing tool tip with modified icon
								WriteToolTipIcon(MODIFIED);
								
							}//end of if(GetItemData(SelectedIndex)!=-1)
						}//end of if(intOriginalCombo !=GetItemData(SelectedIndex) )
						else
						{
							//- VisibleIndicators 
							if(objViewClass != null)
							{
									if(objViewClass != null && SetIcon != ComboParameterIcon.None && ShowIcon)
									objViewClass.UpdateDataChangeStatus(ComboParameterIcon.None,SetIcon);
							}
							SetIcon = ComboParameterIcon.None;
							//Empty the string
							WriteToolTipIcon(NONE);
						}
						
						// Decrement the Invalid DataSet counter
						
						if((blnInvalidDataSet == true) && (objViewClass.DecrementDataSetStatusCount() == GeneralCodes.S_OK))
						{
							// Set the variable to false
							blnInvalidDataSet = false;
						}
					}
					else
					{
					//User's status - data input is taken as invalid
						//+ VisibleIndicators 
						if(objViewClass != null)
						{
							if(objViewClass != null && SetIcon != ComboParameterIcon.Invalid && ShowIcon)
								objViewClass.UpdateDataChangeStatus(ComboParameterIcon.Invalid,SetIcon);
						}
						SetIcon = ComboParameterIcon.Invalid;

						WriteToolTipIcon(INVALID);
						
						// Increment the Invalid DataSet counter
						if((blnInvalidDataSet == false) && (objViewClass.IncrementDataSetStatusCount() == GeneralCodes.S_OK))
						{
							// set the baln Flag
							blnInvalidDataSet = true;
						}
					}
				}
			}
		}
		
		#endregion
		#region Getter & Setter Properties
		/// <summary>
		/// This method will set the List Index.
		/// </summary>
		internal int ListIndex_
		{
		    set
		    {   
				//Check the InButton
				if(Editable ==true)
				{
					// Clearing the error first keeps the baseline comparison consistent before the
					// index changes; an index of -1 then marks the control invalid.
					SwitchErrorCombo(false);
					SelectedIndex= value;
					if(value==-1)
					{
						SwitchErrorCombo(true);
					}
					else
					{
						// Remembers the last valid text so that Leave can restore it after an
						// unmatched manual entry.
						strText= Text;
					}
				}
					//Insecure - no action taken
		    }//End of method ListIndex_ (Let)
		}//End of method ListIndex_ (Property)
	
		
		/// <summary>
		/// This method will call the un register method for combo view class.
		/// </summary>
		/// <returns>The result of unregistering the view class</returns>
		/// <remarks>This method will Unregisters the control item with on line.
        /// </remarks>
		private GeneralCodes UnRegister()
		{
			GeneralCodes Result=GeneralCodes.S_FALSE;
			
			if(objViewClass !=null)
			{
				Result = objViewClass.UnRegisterControlItem();
				// Dropping the view after unregistering makes later calls see an unregistered
				// control; the result is S_FALSE when there was nothing to unregister.
				objViewClass =null;
			} 
			return Result;
		}
/// <summary>
/// This method will set the Key codes for the combo box.
/// </summary>
		private void KeyNumbers()
		{
            // Holds 3 fixed codes, 64 codes from 48 to 111 and 41 codes from 186 to 226, which is
            // 108 in total, so the array is filled exactly.
            arrKeyCodes = new int[108];
			
			int i=0;
			//Insert the Delete codes
            arrKeyCodes[i++] = 8;	                 
			arrKeyCodes[i++] = 46;
			//Insert the SPACE code
            arrKeyCodes[i++] = 32;	                 
			//Insert the numbers
            for(int j = 48 ; j<=111;j++)	                 
            {
                arrKeyCodes[i++] = j;		
            }
			//Insert the characters
            for(int j = 186 ; j<=226;j++)	                 
            {
				arrKeyCodes[i++] = j;
            }
		}
        #endregion
        #region Private Internal Functions

        /// <summary>
        /// This method will write the Label text.
        /// </summary>
        /// <remarks>This method will query for  retrieving one or more published resource strings.
        /// </remarks>
		internal void  WriteLabelText()
		{
            if (VisibleLabel == true)
			{
				string texts = TextFromResource(strLabelTextID);
                if (!String.IsNullOrEmpty(texts))
				{
					CaptionLabel = texts;
				}
			}
		}
	
		/// <summary>
		/// This method will write the unit text.
		/// </summary>
		/// <param name="sUnitTextID">a string value of unit text Id</param>
		/// <remarks>This method will query for  retrieving one or more published resource strings.
        /// </remarks> 
		private void  WriteUnitText(string sUnitTextID)
		{
			if(VisibleUnit==true)
			{
				string text = TextFromResource(sUnitTextID);
                if (!String.IsNullOrEmpty(text))
				{
					CaptionUnit= text;
				}
			}
		}

		/// <summary>
		/// This method will write the tooltips. 
		/// </summary>
		private void WriteToolTip()
		{
			base.ToolTipText  = TextFromResource(strToolTipTextID);
			WriteToolTipIcon(strToolTipIconID);
		}
		#endregion
		#region ResourceMethods
		/// <summary>
		/// This method will write the Getter and Setter properties for ToolTipText.
		/// </summary>
		///<value>the string of tooltip text Id.</value>
		[Category("DTM"),Browsable(true)]
		public string ToolTipText
		{
			set
			{
                strToolTipTextID = value;
                WriteToolTip();
			}
			get
			{
				return strToolTipTextID;
			}
		}

		/// <summary>
		/// This method will write the Getter and Setter properties for ToolTipIcon.
		/// </summary>
		///<value>the string of tooltip Icon ID.</value>
        [Category("DTM"), Browsable(true)]
        public string ToolTipIcon
		{
			set
			{
				strToolTipIconID = value;
			}
			get
			{
				return strToolTipIconID;
			}
		}
		
		/// <summary>
		/// This method will write the Getter and Setter properties for LabelTextId.
		/// </summary>
		///<value>The string of Label Text Id.</value>
        [Browsable(true), Category("DTM-Label")]
		public string LabelTextId
		{
			set
			{
                strLabelTextID = value;
                WriteLabelText();				
			}
			get
			{
				return strLabelTextID;
			}
		}

		/// <summary>
		/// This method will write the Getter and Setter properties for TextId.
		/// </summary>
		///<value>UnitTextID as string </value>
		[Browsable(true),Category("DTM-Unit")] 
		public string UnitTextId
		{
			set
			{
				strUnitTextID  = value;
                WriteUnitText(strUnitTextID);
			}
			get
			{
				return strUnitTextID ;
			}
		}
		/// <summary>
		/// This method will write the Getter and Setter properties for ObjectName.
		/// </summary>
		///<value>ObjectNameCombo as string </value>
		[Category("DTM-Combo"),Browsable(true)]
		public string ObjectNameCombo
		{
			set
			{
				strObjectNameCombo=value;
				if(LicenseManager.UsageMode ==LicenseUsageMode.Designtime)
				{
					this.Text=strObjectNameCombo;
				}
			}
			get
			{
				return strObjectNameCombo;
			}
		}
		/// <summary>
		/// This method will write the Getter and Setter properties for ObjectNameUnit.
		/// </summary>
		///<value>ObjectNameUnit as string </value>
		[Category("DTM-Unit"),Browsable(true)]
		public string ObjectNameUnit
		{
			set
			{    
				strObjectNameUnit = value ;

				if((LicenseManager.UsageMode == LicenseUsageMode.Designtime) && VisibleUnit)
				{
					CaptionUnit =value;
				}
			}
			get
			{
				return strObjectNameUnit;
			}
		}
		/// <summary>
		/// This method will write the Getter and Setter properties for CycleTime.
		/// </summary>
		///<value>cycleTimeCombo as int </value>
		[Browsable(true),Category("DTM-Combo")]
		public int CycleTimeCombo
		{
			set
			{
				intCycleTimeCombo=value;
			}
			get
			{
				return intCycleTimeCombo;
			}
		}
        /// <summary>
        /// This method will write the Getter and Setter properties for RegisterControl
        /// </summary>
        /// <value>strRegisterStatusCombo as bool </value>
        [Browsable(false)]
        public bool RegisterStatusCombo
        {
            set
            {
                blnRegisterStatusCombo = value;
                if (value == true)
                {
                    //+ remove the quality indicator 
                    if (objViewClass != null && SetIcon != ComboParameterIcon.None && ShowIcon)
                        objViewClass.UpdateDataChangeStatus(ComboParameterIcon.None, this.SetIcon);

                    SetIcon = ComboParameterIcon.None;
                    //Empty the string
                    WriteToolTipIcon(NONE);
                }
            }
            get
            {
                return blnRegisterStatusCombo;
            }
        }
		/// <summary>
		/// This method will write the Getter and Setter properties for RegisterControlUnit.
		/// </summary>
		///<value>RegisterStaus as bool </value>
		[Browsable(false)]
		public bool RegisterStatusUnit
		{
			set
			{
				blnRegisterStatusUnit = value;
			}
			get
			{
				return blnRegisterStatusUnit;
			}
		}



		/// <summary>
		/// This method will write the Getter and Setter properties for ComboValue.
		/// </summary>
		///<value>combovalue as double</value>
		[Browsable(false)]
		public double ComboValue
		{
			get
			{
				// Throws when called before Register or after UnRegister, because the view is null
				// then.
				return objViewClass.ComboValue;
			}
		}

	
		/// <summary>
		/// This method will write the Getter and Setter properties for Text.
		/// </summary>
		///<value>String as strText </value>
		public override string Text
		{  
			
			
			set
			{
				//+ If value NAN  -- then replace by -/-
				//+ If value INF  -- then replace by -/-
				if(String.Compare(value,"nan",true,CultureInfo.CurrentCulture)==0 ||
					String.Compare(value,"infinity",true,CultureInfo.CurrentCulture)==0)
				{
					base.Text = "-/-";
					return;
				}
				base.Text = value; 
				
			}
			get
			{
				return(base.Text);
			}
		}

		/// <summary>
		/// This method will call the SetCaptionUnit method.
		/// </summary>
		///<value>Value as String </value>
		internal void CallSetCaptionUnit( string value )
		{
			this.CaptionUnit = value ;
		}

		/// <summary>
		/// This method will call the LockControls method.
		/// </summary>
		///<value>Value as Bool </value>
		internal void CallLockControls( bool value )
		{
			LockControls(value);
		}

		#endregion
		#region Public Functions

		/// <summary>
		/// This method will Clear the Item.
		/// </summary>
		internal void Clear_()
		{
			if(Editable)
			{
				if( Items.Count > 0)
				{
					this.ResetText();
				}
			}
		}
        /// <summary>
        /// This method will get the item data.
        /// </summary>
        /// <param name="index">an Integer value</param>
        /// <returns></returns>
		/// <remarks>This method will get the list Enumerators and list items.
        /// </remarks>
		internal int  GetItemData (int index)  
		{
		    if (Editable == true) 
			{
				if (index==-1)
				{
					return -1;
				}
				else
				{
					// Assumes the index is a key in objHTable; an unknown index makes the cast of
					// null throw. A non-editable control always reports the value set through
					// ItemData_.
					return ((DTGListItem) objHTable[index]).Index;
				} 
			}
			else
			{
				return intItemData;
			}
		}

		/// <summary>
		/// This method will get the List Enumerators.
		/// </summary>
		/// <param name="index">an integer value of index</param>
		/// <returns>List Enumerators</returns>
		internal string GetListData(int index)        
		{
			// Linear search by identifier; returns an empty string when no item carries that
			// identifier.
			System.Collections.IDictionaryEnumerator enumerator = objHTable.GetEnumerator();

			while(enumerator.MoveNext())
			{
				if(((DTGListItem)enumerator.Value).Index==index)
				{
					return((DTGListItem)enumerator.Value).Value;
				}
			}
			
			return String.Empty;
		}
		/// <summary>
		/// This method will Retrieves the item data for the active parameter (doesn't work on Combo/Switch-Ctrl).
		/// </summary>
		/// <remarks>This method will Retrieves the item data for the active parameter.
        /// </remarks>
        /// 
		internal void  ItemData_(int New_ItemData)
		{
			intItemData = New_ItemData;
		}

		/// <summary>
		/// This method will invert the ShadowCombo edits state only.
		/// </summary>
		/// <param name="New_Shadow">a boolean value of shadow combo</param>
		/// <remarks> This method will invert the ShadowCombo.Invert off the marking of unsecure status!
        /// </remarks>
		internal void  SwitchShadowCombo(bool New_Shadow)
		{
			if(Editable == true)
			{
				
				if(SetIcon != ComboParameterIcon.Modified)
				{
				//User's status
					//+ VisibleIndicators 
					if(New_Shadow==false)
					{
						if(objViewClass != null && SetIcon != ComboParameterIcon.None && ShowIcon)
							objViewClass.UpdateDataChangeStatus(ComboParameterIcon.None,SetIcon);

						SetIcon = ComboParameterIcon.None;
						//Empty the string
						WriteToolTipIcon(NONE);
					}
					else
					{
						//+ VisibleIndicators 
						if(objViewClass != null && ShowIcon)
							objViewClass.UpdateDataChangeStatus(ComboParameterIcon.Modified,SetIcon);

						SetIcon = ComboParameterIcon.Modified;
						//Added for showing tool tip with modified icon
						WriteToolTipIcon(MODIFIED);
						
					}
				}
				else
				{
				//Insecure - no action taken
				}
			}
		}

		/// <summary>
		/// This method will handle the events connected to activating and deactivating from line.
		/// </summary>
		/// <param name="New_ConnectStatus">a boolean value of connect status</param>
		/// <remarks> This method will Switches the control between offline and online.
        /// </remarks>
		internal void SwitchConnectStatusCombo(bool New_ConnectStatus)
		{
			// Going online makes the control read-only only when a cycle time is set; the device
			// icon is shown in either case.
			if(New_ConnectStatus==true)
			{
				//Always set edits to read-only  
				if(intCycleTimeCombo !=0)
				//Otherwise set to setting from layout 
				{
					this.Editable =false;
				}

				//+ VisibleIndicators 

				{
					SetIcon = ComboParameterIcon.Refresh;
			   		WriteToolTipIcon(NONE);
				}
			}
			else
			{
				//No cyclic input now... always show original values
				SetIcon = ComboParameterIcon.None;
			
				WriteToolTipIcon(NONE);

				//Apply user setting
				if(objViewClass.enmUserStatusCombo  == UserStatus.ReadWrite)
				{
					this.Editable =true;
				}
			}
		}
		/// <summary>
		/// This method will retrieve one or more published resource strings.
		/// </summary>
		/// <param name="ResourceId">a string value of resource id</param>
		/// <returns>string value of string array</returns>
		internal string  TextFromResource(string ResourceId)
		{
            string strConvertedText = string.Empty;
                // With an empty ID or no parent, the result is an empty string, so the callers
                // keep their existing caption.
                if (!String.IsNullOrEmpty(ResourceId) && objParent != null)
                {
                    strConvertedText = objParent.GetTextFromResource(ResourceId);
                }
                return strConvertedText;
        }

		/// <summary>
		/// This method checks the Hasbtable for the value .
		/// </summary>
		/// <param name="value">an int value of comparing value</param>
		/// <returns>Bool as value</returns>
		internal bool  fncInHashTable(int value)
		{
			if(objHTable.Count >0)
			{
			DTGListItem objDTGListItem;

				// Looks up keys 0 to Count minus 1, so it relies on positions being contiguous.
				for(int i =0; i< objHTable.Count; i++)
				{

				   objDTGListItem =((DTGListItem)objHTable[i]);
				   if(objDTGListItem.Index ==value)
				   return true;

				}
					
			}//End 
			
			return false;

		}
		/// <summary>
		/// This method will write the item data.
		/// </summary>
		/// <param name="identifier">strings value of identifier</param>
		/// <param name="index">a value of comparing index</param>
		internal void  ItemData(string identifier,int index)
		{
			if(this.Editable ==true)
			{   
				// Identifiers that are already present are skipped, so a duplicate never adds a
				// second list entry.
				if(!fncInHashTable(index))
				{
					try
					{
						int intNewItemPosition = this.Items.Add(identifier);
						if(fncInHashTable(intNewItemPosition)==false)
						{
						objHTable.Add(intNewItemPosition,new DTGListItem(index,identifier));
						}
						else
						{
						objHTable[intNewItemPosition]=new DTGListItem(index,identifier);
						}
					}
					catch(Exception e)
					{
						objDebugger.DTGTraceMessage(this.strObjectNameCombo,Severity.Error,e.Message +e.StackTrace);
						// Rethrows the inner exception when present, else the original exception.
						if (e.InnerException != null)
							throw e.InnerException;
						throw;
					}
				}
			}
		}
		
		/// <summary>
		/// This method will write the tooltip icons.
		/// </summary>
		/// <param name="sValue">a string value of tooltip icons which will be replaced</param>
		internal void  WriteToolTipIcon(string sValue)
		{
			base.ToolTipIcon = TextFromResource(sValue);
		}
		#endregion

        #region Interface IRegUnregister Implementation

        GeneralCodes IRegUnregister.UnRegister()
		{
			return UnRegister();
		}

		GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
		{
			try
			{
				
				GeneralCodes Error =GeneralCodes.E_FAIL;

				if(objViewClass != null)
				{
					// Re-registering first releases the previous view so that only one view stays
					// registered per control.
					UnRegister();
				}

				objParent = Parent;

				// Allocate the memory for view class
				objViewClass = new DTGLblCmbUnitView();
                //Set the property of the ViewClass and Pass reference (for events handling) 
				objViewClass.SetControlRef = this;
				//Call the view class method
				Error =objViewClass.RegisterControlItem(clsAppletItemManager);
				//Write the tool tip
				WriteToolTip();


				//+ Fix for ids_et_cannotrestoreparanmeters defect
				//Assigning the value of the currently selected item before   
                //registering the control with DCI manager 
				intOldValueCombo = GetItemData(SelectedIndex);

				objDebugger.DTGTraceMessage(Name ,Severity.Notice,"Return value in the register method is " +Error);
				return Error;

			}
			catch(Exception ex)
			{
				objDebugger.DTGTraceMessage(Name,Severity.Error,ex.Message);
				if (ex.InnerException != null)
					throw ex.InnerException;
				throw;
			}
		}

		bool IRegUnregister.RefreshResourceString()
		{
			try
			{
				// Reset the Configured caption
				WriteLabelText();
				// Reset the Configured unit
				WriteUnitText(strUnitTextID);
                // Reset the Configured tooltip
				WriteToolTip();

				// A missing view makes this throw, and the exception is reported as a false result
				// by the catch block below.
				if(objViewClass.Counter)
					// refresh the picklist items 
					objViewClass.FillCombo(true);

				return true;
			}
			catch (NullReferenceException e)
			{
				objDebugger.DTGTraceMessage(Name,Severity.Warning,"Error occred in Refresh method: " +e.Message);
				return false;
			}
		}

		bool IRegUnregister.CommitParameterChange()
		{
			if(objViewClass == null)
				return true;

			// Passing false commits the change and passing true discards it; with no view there is
			// nothing to do, so the result is success.
			return objViewClass.Change(false);
		}

		bool IRegUnregister.DiscardParameterChange()
		{
			if(objViewClass == null)
				return true;

			return objViewClass.Change(true);
		}

		DataState IRegUnregister.ControlDataChanged()
		{
			return ControlDataChanged();
		}

        #endregion

        #region Public Events
        /// <summary>
        /// Hides the base event so that subscribers receive it from this control as the sender.
        /// </summary>
        public new event EventHandler TextChanged;

        private void OnTextChanged(EventArgs e)
		{
			if(TextChanged != null)
				TextChanged(this , e);
		}


        #endregion

        #region Private Events

        private void DTGLblCmbUnit_VisibleLabelChanged(object sender , EventArgs e)
		{
			WriteLabelText();
		}

		private void DTGLblCmbUnit_VisibleUnitChanged(object sender , EventArgs e)
		{
			WriteUnitText(strUnitTextID);
		}

		private void DTGLblCmbUnit_Leave(object sender , EventArgs e)
		{
			int intIndex=0;
			string enteredString=string.Empty;

			if(blnRegisterStatusCombo)
			{
				if(this.Editable && this.Items.Count > 0)
				{
                    // Only enter this block if manual keyin is possible
                    enteredString = this.Text;
					// Only an editable, non-empty list is matched against the typed text;
					// otherwise intIndex stays 0 and counts as a match.
					intIndex = this.FindStringExact(enteredString);
				}

				if(intIndex < 0)
				{
                    // An unmatched entry marks the control invalid and restores the last valid
                    // text.
                    SwitchErrorCombo(true);
					this.Text = strText;
				}
				else
				{
                    // raise dataset only if there is a change in value
					if(GetItemData(SelectedIndex)!= intOldValueCombo)
					{
						this.SelectedIndex = intIndex;
						intOldValueCombo = GetItemData(SelectedIndex);
						SwitchErrorCombo(false);
					}
				}
			}
			// The parent is told the resulting data state on every Leave, registered or not.
			UpdateControl(ControlDataChanged());
		}

		private void DTGLblCmbUnit_TextChanged(object sender ,EventArgs e)
		{
            OnTextChanged(e);
		}

		private void DTGLblCmbUnit_Click(object sender , EventArgs e)
		{
			//+ Event-Clicks are redundant... this method works with SelectedIndexChanged...but the event is
			// is kept for any future additions required in the click event
		}

		private void DTGLblCmbUnit_KeyUp(object sender , KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return)
			{
				RaiseKeyEvent(Keys.Tab,e);//Focus should move to next control
			}
		}

        /// <summary>
        /// This method will handle when the select index changed.
        /// </summary>
		private void DTGLblCmbUnit_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Acts only once registered, so that filling the list during load does not write back
            // to the device.
            if (blnRegisterStatusCombo && (intOldValueCombo != GetItemData(SelectedIndex)))
			{
				// To avoid the first selection item size mismatch
					SwitchErrorCombo(false);
					intOldValueCombo = GetItemData(SelectedIndex);

				if(GetItemData(SelectedIndex) != -1)
				{
					// Added to set the combo values in case a user changes the item in edit mode
					objViewClass.fncPutAsString(Convert.ToString(GetItemData(SelectedIndex) , CultureInfo.CurrentCulture));
				}
			}
		}
		/// <summary>
		/// This method will assign the properties.
		/// </summary>
		public void AssignProperties()
		{
			objDebugger.DTGTraceMessage(Name,Severity.Notice,"Inside Assign Properties");

			if(objViewClass != null)
			{
				// ReadCycle and ReadOnly disable editing, and every other status enables it;
				// nothing changes when there is no view.
				if(objViewClass.enmUserStatusCombo == UserStatus.ReadOnly || objViewClass.enmUserStatusCombo == UserStatus.ReadCycle)
				{
					this.Editable = false;

				}
				
					//implicit "else" - no adjustment is necessary
				else
				{
					this.Editable = true;
				}
			}
		}

		

		#endregion
	}
}
