using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using DRAVEVIO.DTM500.Debugger;
namespace DRAVEVIO.DTM500.Library
{
	[ToolboxBitmap(typeof(global::resBitMap), "DRAVEVIO.DTM500.Library.DTGTextBox.bmp")] 
	
	/// <summary>
	/// 
	/// This object is one of the DTM500 Standard Library UIGeneraL Library controls and provides the basic functionality for displaying a parameter.
	/// 
	/// The DTGLabelTextUnit combines a DTGLabel, a DTGTextBox and a DTGUnitLabel object together into one control.
	/// The DTGLabelTextUnit control is rendered as a label object, with the TextUnitId displayed, a DTGTextBox object to an area to allow for a user text input,
	/// and then a second DTGUnitLabel object which shows the current unit caption being displayed for the textbox value.
	///	
	/// </summary>
	/// <remarks>
	/// DTGLabelTextUnit, DTGTextBox are some of the DTGLibrary controls. 
	///	</remarks>
	/// 
	//////////////////////////////////////////////////////////////////////////////////
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Not Required.")]
	public sealed class DTGLabelTextUnit :DTGIntermediateTextBox, IRegUnregister
	{
		#region Class-level declarations
		internal delegate void SetTextDelegate(string value);
        internal string strMinLimit = string.Empty;
        internal string strMaxLimit = string.Empty;
        internal string strOldValue = string.Empty;
        internal DTGDebuggerHelper objDebugger = DTGDebuggerHelper.GetInstance;
		internal string strText;
		private string strObjectNameText;
		private string strObjectNameUnit;

		private short sCycleTimeText;
		private short sCycleTimeUnit;

		private const int m_def_CycleTimeText = 0;
		private const bool m_def_RegisterStatus = false;
		private const short m_def_CycleTimeUnit = 0;

		private string strToolTipTextID;
		private string strToolTipIconID;
		private string strLabelTextID;
		internal string strUnitTextID;

		private bool blnRegisterStatusText;
		private bool blnRegisterStatusUnit;

		private const string MODIFIED = "DTM_Tooltip_Modified";
		private const string INVALID = "DTM_Tooltip_Invalid";
		private const string INSECURE = "DTM_Tooltip_Insecure";
		private const string NONE =	"";
		private const string m_def_ObjectNameUnit = "Unit";


		private string strObjectNameDispVal;
		private DTMLabelTextUnitView  myClass;
		private bool blnInvalidDataSet;


		internal IResource objParent;
		private bool blnDataCommited;
		private bool blnDataDiscarded;
		private bool blnChangeOnKeyPress;

		#endregion Class-level declarations	

		/// <summary>
		/// Constructor
		/// </summary>
		public DTGLabelTextUnit() : base()//initialize the class.
		{
			strText = string.Empty;
			strToolTipTextID = string.Empty;
			strLabelTextID = string.Empty;
			strUnitTextID = string.Empty;
			strObjectNameText = string.Empty;
			strObjectNameUnit = m_def_ObjectNameUnit;
			strObjectNameDispVal = string.Empty;

            EnabledChanged += new EventHandler(DTGLabelTextUnit_EnabledChanged);
            Leave += new EventHandler(DTGLabelTextUnit_Leave);
            Load += new EventHandler(DTGLabelTextUnit_Load);
            KeyPress += new System.Windows.Forms.KeyPressEventHandler(DTGLabelTextUnit_KeyPress);
            KeyDown += new KeyEventHandler(DTGLabelTextUnit_KeyDown);
            VisibleUnitChanged += new System.EventHandler(DTGLblTxtUnit_VisibleUnitChanged);
            VisibleLabelChanged += new System.EventHandler(DTGLblTxtUnit_VisibleLabelChanged);
            TextChanged += new System.EventHandler(DTGLabelTextUnit_TextChanged);
			this.ReadOnly								= false;				
			// myClass is always null in the constructor, so this block never runs; the icon starts
			// as Unknown.
			if (myClass != null)
			{
                if ((base.SetIcon != ParameterIcon.None) && (base.ShowIcon == true))
				{
                    myClass.UpdateDataChangeStatus(ParameterIcon.None, base.SetIcon);
				}
			}	
            base.SetIcon = ParameterIcon.None;

			if (System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				this.ReadOnly							= false;
			}
		}

		private void DTGLabelTextUnit_TextChanged(object sender, EventArgs e)
		{
			if (myClass == null)
			{
				return;
			}
			if (myClass.DataTypeText == DataTypeId.DataTypeId_String || 
				myClass.DataTypeText == DataTypeId.DataTypeId_String )
			{	
				// Text longer than LengthText shows the error icon; it is not cleared here when
				// the text gets shorter again.
				if (base.Text.Length > myClass.LengthText)
				{
					this.SwitchErrorText(true);
				}
			}
		}
		#region	Public and internal Methods and Properties

		#region public methods used
		
		/// <summary>
		/// 
		/// Get/Set the tooltip icon text to use.
		/// </summary>
		[Category("DTM"), Browsable(true)]
		public string ToolTipText
		{
			get
			{
				return strToolTipTextID;
			}
			set
			{
				strToolTipTextID = value;
				this.WriteToolTip();
			}

		}
		/// <summary>
		/// 
		/// Get/Set the tooltip icon to use.
		/// </summary>
		[Category("DTM"), Browsable(true)]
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
		/// <summary>
		/// Get/Set the label resource id
		/// </summary>
		[Category("DTM-Label"), Browsable(true)]
		public string LabelTextId
		{
			get
			{
				return strLabelTextID;	
			}
			set
			{
				strLabelTextID = value;
			}
		}
		/// <summary>
		/// Get/Set the unit resouce id
		/// </summary>
		[Category("DTM-Unit"), Browsable(true)]
		public string UnitTextId
		{
			get
			{
				return strUnitTextID;	
			}
			set
			{
				strUnitTextID = value;
			}
		}

		/// <summary>
		/// Get/Set the unit caption
		/// </summary>
		[Category("DTM-Unit"),Browsable(true)]
		public string ObjectNameUnit
		{
			get
			{
				return strObjectNameUnit;
			}
			set		
			{
				strObjectNameUnit = value;

				// Required, set the text
				if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) 
				{
					if (this.VisibleUnit == true)
					{
						this.CaptionUnit = strObjectNameUnit;	
					}
				}					
						
			}
		}
	

		/// <summary>
		/// 
		/// Get/Set the unit to actively register with an applet item.
		/// </summary>
		[Browsable(false)]
		public bool RegisterStatusUnit
		{
			get
			{
				return blnRegisterStatusUnit;
			}
			set
			{
				blnRegisterStatusUnit = value;
			}

		}
		internal string Text_
		{
			set
			{
				strText = value;
                // strOldValue tracks only values pushed from outside; once the user has typed,
                // programmatic updates no longer replace the value Leave falls back to.
                if (!blnChangeOnKeyPress)
                {
                    strOldValue = strText;
                }
				this.Text = strText;
				WriteToolTip();
			    this.NormalLogicforModifiedIcon();	
			}
		}

		/// <summary>
		/// 
		/// Get/Set value setup to use for this unit
		/// </summary>
		/// <remarks>
		/// 
		/// 
		/// This value is set when registering with the underlying component to display this parameter.
		/// 
		/// <remarks>
		public string ObjectNameDispVal
		{
			get
			{
				return strObjectNameDispVal;
			}
			set
			{
				strObjectNameDispVal = value;
			}

		}
		/// <summary>
		/// 
		/// Get/Set the cycle time to use for refreshing the underlying parameter
		/// </summary>
		/// <remarks>
		///
		/// This value is set when registering with the underlying component, and is used to refresh the parameter
		/// with the underlying data
		/// </remarks>
		
		public short CycleTimeText
		{
			get
			{
				return sCycleTimeText;
			}
			set
			{
				sCycleTimeText = value;
			}
		}
		
		/// <summary>
		/// 
		/// Get/Set the cycle time to use for refreshing an underlying unit caption.
		/// </summary>
		/// <remarks>
		/// 
		/// This value is set when registering with the underlying component, and is used to refresh the unit
		/// with the underlying data
		/// 
		/// <remarks>
		public short CycleTimeUnit
		{
			get
			{
				return sCycleTimeUnit;
			}
			set
			{
				sCycleTimeUnit = value;
			}
		}

		/// <summary>
		/// 
		/// Get/Set the display text to use.
		/// </summary>
		[Category("DTM-Text"), Browsable(true)]
		public string ObjectNameText
		{
			get
			{
				return strObjectNameText;
			}
			set
			{
				strObjectNameText = value;

				// Required, set the text
				if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				{
					this.Text = value;
				}
			}
		}

		/// <summary>
		/// calculated min limit of the cont rol for range check
		/// </summary>
		public string MinLimt
		{
			get
			{
				return strMinLimit;
			}
			set
			{
				strMinLimit = value;

			}
		}

		/// <summary>
		/// calculated max limit of the cont rol for range check
		/// </summary>
		public string MaxLimt
		{
			get
			{
				return strMaxLimit;
			}
			set
			{
				strMaxLimit = value;
			}
		}

		/// <summary>
		/// Mofify the display with formatID, unit and bold
		/// </summary>
		internal void FormatValue()
		{
			if (myClass == null)
			{
				return;
			}
			double dblExpression = 0;
			int intMatchCharPos = 0;
			string strCalcValue;
			if (this.intPrecision > 0 && (!string.IsNullOrEmpty(this.strText)) && double.TryParse(this.strText, NumberStyles.Any, myClass.objCurrentCultureInfo.NumberFormat, out dblExpression))
			{
				// An 'E' in the text means exponent notation; "G" with precision+1 significant
				// digits keeps it compact, for example intPrecision 2 formats 12345E2 as
				// "1.23E+06".
				intMatchCharPos = this.strText.IndexOf('E');
				if (intMatchCharPos < 0)
				{
					strCalcValue = "F" + this.intPrecision;
					strCalcValue = dblExpression.ToString(strCalcValue, myClass.objCurrentCultureInfo);
				}
				else
				{
					intMatchCharPos = this.intPrecision + 1;
					strCalcValue = "G" + intMatchCharPos;
					strCalcValue = dblExpression.ToString(strCalcValue, myClass.objCurrentCultureInfo);

				}
				this.strText = strCalcValue;
				return;
			}

			// Without a precision, numeric values are only normalised to the culture's default
			// double format; non-numeric text is left as is.
			if (myClass.IsNumericDatatype() && double.TryParse(this.strText, NumberStyles.Any, myClass.objCurrentCultureInfo.NumberFormat, out dblExpression))
			{
				NumberFormatInfo numFmt = myClass.objCurrentCultureInfo.NumberFormat;
				strCalcValue = dblExpression.ToString(numFmt);
				this.strText = strCalcValue;
			}
		}

		/// <summary>
		/// 
		/// Get/Set if the text control on the UIGeneraL Library control actively registers.
		/// </summary>
		public bool RegisterStatusText
		{
			get
			{
				return blnRegisterStatusText;
			}
			set
			{
				blnRegisterStatusText = value;
				if (value == true)
				{
					if ((myClass != null) && (myClass.intConnectState == 2))
					{
                        base.SetIcon = ParameterIcon.Refresh;
					}
					else
					{
                        base.SetIcon = ParameterIcon.None;
					}
					
					this.WriteToolTipIcon(NONE);
				}
			}

		}

        /// <summary>
		/// Get/Set the current value of this UIGeneraL Library control.
		/// </summary>
		public override string Text
		{
			get
 			{
				double dblExpression = -1;
                string value = "";
                if ((null != myClass) && (myClass.IsNumericDatatype() == true))
				{
					NumberFormatInfo numFmt = myClass.objCurrentCultureInfo.NumberFormat;
					try
					{
						// The getter re-parses the display so numeric values come back in culture
						// form; text that does not parse is returned unchanged.
						dblExpression = double.Parse(base.Text, numFmt);

                        value = dblExpression.ToString(myClass.objCurrentCultureInfo.NumberFormat as IFormatProvider);
                        if (null != myClass)
                        {
                            value = DTGHelper.ConvertToCultureSpecificNumericValue(myClass.objCurrentCultureInfo, value, this.intPrecision);
                        }
                    }
					catch (ArgumentException)
					{
						return base.Text;
					}
					catch (FormatException)
					{
						return base.Text;
					}
					catch (OverflowException)
					{
						return base.Text;
					}

                    return value;
				}
				return base.Text;
			}

			set
			{
                if (null == value)
                {
                    return; 
                }
                if (myClass == null)
                {
                    // "NaN" and "Infinity" show as "-/-" and do not update strText.
                    if (string.Compare(value, "nan", true, System.Globalization.CultureInfo.CurrentCulture) == 0
                       || string.Compare(value, "infinity", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                    {
                        base.Text = "-/-";
                        return;
                    }
                }
                else if (string.Compare(value, "nan", true, myClass.objCurrentCultureInfo) == 0
                        || string.Compare(value, "infinity", true, myClass.objCurrentCultureInfo) == 0)
                {
                    base.Text = "-/-";
                    return;
                }

                if (null != myClass)
                {
                    // Binary format values are shown as given; all other formats are converted to
                    // the culture's numeric form at the control's precision.
                    if (myClass.enmFormatText != FormatId.FormatID_Bin)
                    {
                        base.Text = DTGHelper.ConvertToCultureSpecificNumericValue_Internal(myClass.objCurrentCultureInfo, value, this.intPrecision);
                    }
                    else
                    {
                        base.Text = value;
                    }
                }
                else
                {
                    base.Text = value;
                }
                this.strText = base.Text;
               
			}

		}

		/// <summary>
		/// Get digital text
		/// </summary>
		public string DigitalText
		{
			get
			{
				return base.Text;
			}
		}
		#endregion public methods used

		#region internal methods used
		internal void UpdateBaseDataType(DataTypeId eDataTypeId)
		{
			// Only real and single types allow a decimal point; the flag is never reset to false
			// here.
			if (eDataTypeId == DataTypeId.DataTypeId_Double || eDataTypeId == DataTypeId.DataTypeID_Float)
			{
				this.blnNonInteger = true;
			}
		}
		#endregion internal methods used

		#region private mehtods used

		/// <summary>
		/// 
		/// Convert a resource id to the corresponding tooltip icon.
		/// </summary>
		internal void WriteToolTipIcon(string sValue)
		{
			//Tooltip Icons are not translated ever.
			base.ToolTipIcon = TextFromResource(sValue);
		}

		/// <summary>
		/// 
		/// Convert a resource id to the corresponding tooltip text.
		/// </summary>
		private void WriteToolTip()
		{
			base.ToolTipText = TextFromResource(strToolTipTextID);
			WriteToolTipIcon(strToolTipIconID);
		}

		/// <summary>
		/// 
		/// Update this UIGeneraL Library control on a state change.
		/// </summary>
		/// <param name="New_Error">Error state</param>
		/// <remarks>
		/// 
		/// Use this method to update the tooltip to the corresponding new_error state.
		/// 
		/// This is the main driving function to update the UIGeneral library control based
		/// on text or unit changes.
		/// </remarks>
		internal void SwitchErrorText(bool New_Error)
		{
			// only notice errors if not in a read only unit
			if (!this.ReadOnly)
			{
				if (!New_Error)
				{
                    if ((myClass != null) && (base.SetIcon != ParameterIcon.Modified) && (base.ShowIcon == true))
					{
                        myClass.UpdateDataChangeStatus(ParameterIcon.Modified, base.SetIcon);
					}
                    base.SetIcon = ParameterIcon.Modified;
					this.WriteToolTipIcon(DTGLabelTextUnit.MODIFIED);
					// blnInvalidDataSet makes sure this control adds to or removes from the view's
					// invalid-data count at most once per error state.
					if ((this.blnInvalidDataSet == true) && (GeneralCodes.S_OK == myClass.DecrementDataSetStatusCount()))
					{
						this.blnInvalidDataSet = false;
					}
				}
				else
				{
                    // UpdateDataChangeStatus is told of the new and old icon only on a real change
                    // and only when the icon is shown, so the view's counts stay balanced.
                    if ((myClass != null) && (base.SetIcon != ParameterIcon.Invalid) && (base.ShowIcon == true))
					{
                        myClass.UpdateDataChangeStatus(ParameterIcon.Invalid, base.SetIcon);
					}
                    base.SetIcon = ParameterIcon.Invalid;
					this.WriteToolTipIcon(DTGLabelTextUnit.INVALID);
					if ((this.blnInvalidDataSet == false) && (GeneralCodes.S_OK == myClass.IncrementDataSetStatusCount()))
					{
						this.blnInvalidDataSet = true;
					}
				}
			}
		}

		/// <summary>
		/// 
		/// Update the display unit caption based on resource id.
		/// </summary>
		private void WriteUnit()
		{
			if (this.VisibleUnit)
			{
				string sUnitText = TextFromResource(strUnitTextID);
                if (!string.IsNullOrEmpty(sUnitText))
				{  
					this.CaptionUnit=sUnitText;
				}
			}
		}

		/// <summary>
		/// 
		/// Update the display label caption based on resource id
		/// </summary>
		internal void WriteLabel()
		{
			if (this.VisibleLabel == true)
			{
				//Get the static text from the applet.
				string sLabelText = TextFromResource(strLabelTextID);
                if (!string.IsNullOrEmpty(sLabelText))
				{
					this.CaptionLabel = sLabelText;
				}
			}
		}

		/// <summary>
		/// 
		/// Get the text used
		/// </summary>
		internal string TextFromResource(string ResourceId)
		{
			string sTemp = string.Empty;
			//Get the static text from the applet.
			if (!string.IsNullOrEmpty(ResourceId))
			{
				if (this.objParent != null)
				{
					sTemp = this.objParent.GetTextFromResource(ResourceId);
				}
			}
			return sTemp;
		}

		internal void CallSetText(string value)
		{
            try
            {
                Text_ = value;
            }
            catch (NullReferenceException)
            {
                return; 
            }
		}
		#endregion internal methods used

		#region event handlers

		/// <summary>
		/// 
		/// Handler for the ObjectNameVisibleUnit property change
		/// 
		/// </summary>
		private void DTGLblTxtUnit_VisibleLabelChanged(object sender, EventArgs e)
		{
			WriteLabel();
		}

		/// <summary>
		/// 	 
		/// Handler for the ObjectNameVisibleUnit property change
		/// 	
		/// </summary>
		private void DTGLblTxtUnit_VisibleUnitChanged(object sender, EventArgs e)
		{
			WriteUnit();
		}

		/// <summary>
		/// 
		/// Handler for the Control-> Enable change
		/// 
		/// </summary>
		private void DTGLabelTextUnit_EnabledChanged(object sender, EventArgs e)
		{
            try{
			if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
			{
				if (myClass == null)
				{
					return;
				}
				if (myClass.UserStatusText == UserStatus.ReadWrite || myClass.UserStatusText == UserStatus.WriteOnlyToFile)
				{
					if (this.Enabled)
					{
                        if (this.InvokeRequired)
                        {
                            // EnabledChanged may come from another thread; the change of read-only
                            // state is queued to the UI thread.
                            this.BeginInvoke(new MethodInvoker(MakeReadWrite));
                        }
                        else
                        {
                            MakeReadWrite();   
                        }
					}
					else
					{
                        if (this.InvokeRequired)
                        {
                            this.BeginInvoke(new MethodInvoker(MakeReadOnly));
                        }
                        else
                        {
                            MakeReadOnly();
                        }
					}
				}
			}
            }catch (Exception ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Critical, ex.Message + ":" + ex.StackTrace); 
                if (ex.InnerException != null)
                    throw ex.InnerException;
                throw;
            }
		}

		/// <summary>
		/// 
		/// Mark this UIGeneral Library control as Readonly
		/// 
		/// </summary>
		private void MakeReadOnly()
		{
			this.SwitchUserStatusText(UserStatus.ReadOnly);
		}

		/// <summary>
		/// 
		/// Mark this UIGeneral Library control as Read Write
		/// 
		/// </summary>
		private void MakeReadWrite()
		{
            try 
            {
                if (null != myClass)
                {
                    // For intDataSet 2, the original value is loaded again so that the
                    // modified-icon check compares against the device's current value.
                    if (myClass.intDataSet == 2)
                    {
                        if (myClass.intMylItemDispHandle == 0)
                        {
                            string strData = "";
                           GeneralCodes iRet = myClass.myAppletRef.fncGetAsString(myClass.intMylItemTextHandle, ref strData, true);
                            if ((iRet == GeneralCodes.S_OK))
                            {
                                strData = strData.Trim();
                                // Values from the device may be padded with blanks and null
                                // characters, which would make the text comparison fail.
                                strData = strData.Trim(new char[1] { '\0' });
                                // convert the value to selected cultureinfo format
                                if (myClass.enmFormatText != FormatId.FormatID_Bin)
                                {
                                    myClass.strOriginalShadowText = DTGHelper.ConvertToCultureSpecificNumericValue(myClass.objCurrentCultureInfo, strData, base.SetPrecision);
                                }
                                else
                                {
                                    myClass.strOriginalShadowText = strData;
                                }
                                myClass.strOriginalText = myClass.strOriginalShadowText;
                            }
                        }
                        else
                        {
                            string strData = null;
                            GeneralCodes iRet = myClass.myAppletRef.fncGetAsString(myClass.intMylItemDispHandle, ref strData, false);
                            //  if reverse mapping is enabled, we need to restore the original text, so that when applying the modified value,
                            //  the reverse mapping will be applied properly
                            if (myClass.blnApplyingDisplayValChanges == true)
                            {
                                // convert the value to selected cultureinfo format
                                if (myClass.enmFormatText != FormatId.FormatID_Bin )
                                {
                                    myClass.strOriginalText = DTGHelper.ConvertToCultureSpecificNumericValue_Internal(myClass.objCurrentCultureInfo, myClass.strOriginalValueText, base.SetPrecision);
                                }
                                else
                                {
                                    myClass.strOriginalText = myClass.strOriginalValueText;
                                }
                            }
                            else if ((myClass.blnUserchangingValues == false) &&
                                            (myClass.blnSavingisStillActive == true))
                            {
                                // the user wants to save the value
                                // so mark the flag to apply the saved value
                                myClass.blnSavingisStillActive = false;
                                //  restore the value
                                myClass.strOriginalText = myClass.strOriginalTextBeforeSave;
                            }
                        }
                    }
                }
                // This runs even when myClass is null; the NullReferenceException is then caught
                // and traced.
                SwitchUserStatusText(myClass.UserStatusText);

                SwitchShadowText(myClass.DirtyState);
                NormalLogicforModifiedIcon();
            }
            catch (NullReferenceException nullexep)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, nullexep.Message);
            }
		}

		/// <summary>
		/// 
		/// This will update the is write mode icon when there is change from read only mode to readwrite mode
		/// 
		/// </summary>
		internal void NormalLogicforModifiedIcon()
		{
            if (myClass == null)
            {
                return;
            }
			if (base.ReadOnly == false)
			{
                if (myClass.IsNumericDatatype() == true)
				{
					if (myClass.strOriginalText != null)
					{
						// blnIsModified ends up true when the value equals the original; the icon
						// is then reset from Error or Normal to Unknown. In a numeric compare,
						// text that cannot parse counts as 0.
						bool blnIsModified = true;
                        if (myClass.enmFormatText == FormatId.FormatID_Hex)
						{
                            int nOrgValue = 0;
                            int nCurValue = 0;
                            // Hex values are compared as numbers, so "0A" and "a" count as equal.
                            int.TryParse(myClass.strOriginalText.Trim(), NumberStyles.HexNumber, myClass.objCurrentCultureInfo.NumberFormat, out nOrgValue);
                            int.TryParse(this.strText.Trim(), NumberStyles.HexNumber, myClass.objCurrentCultureInfo.NumberFormat, out nCurValue);
                            if (nOrgValue != nCurValue)
							{
								blnIsModified = false;
                                if ((myClass != null) && (base.SetIcon != ParameterIcon.Modified) && (base.ShowIcon == true))
								{
                                    myClass.UpdateDataChangeStatus(ParameterIcon.Modified, base.SetIcon);
								}
                                base.SetIcon = ParameterIcon.Modified;
								this.WriteToolTipIcon(DTGLabelTextUnit.MODIFIED);
							}
						}
						else
						{
							double dblOrgValue = 0;
                            double dblCurValue = 0;
                            double.TryParse(myClass.strOriginalText.Trim(), NumberStyles.Any, myClass.objCurrentCultureInfo.NumberFormat, out dblOrgValue);
                            double.TryParse(this.strText.Trim(), NumberStyles.Any, myClass.objCurrentCultureInfo.NumberFormat, out dblCurValue);
                            if (dblOrgValue != dblCurValue)
							{
								blnIsModified = false;

                                if ((myClass != null) && (base.SetIcon != ParameterIcon.Modified) && (base.ShowIcon == true))
								{
                                    myClass.UpdateDataChangeStatus(ParameterIcon.Modified, base.SetIcon);
								}
                                base.SetIcon = ParameterIcon.Modified;
								this.WriteToolTipIcon(DTGLabelTextUnit.MODIFIED);
							}
						}
                        if ((blnIsModified) && ((base.SetIcon == ParameterIcon.Invalid) || (base.SetIcon == ParameterIcon.Modified)))
						{
                            if ((myClass != null) && (base.SetIcon != ParameterIcon.None) && (base.ShowIcon == true))
							{
                                myClass.UpdateDataChangeStatus(ParameterIcon.None, base.SetIcon);
							}
                            base.SetIcon = ParameterIcon.None;
                            this.WriteToolTipIcon(NONE);
						}
					}
				}
				else
				{
					if (myClass.strOriginalText != null)
					{
						// Non-numeric values are compared as trimmed text.
						if (myClass.strOriginalText.Trim() != this.strText.Trim())
						{
                            if ((myClass != null) && (base.SetIcon != ParameterIcon.Modified) && (base.ShowIcon == true))
							{
                                myClass.UpdateDataChangeStatus(ParameterIcon.Modified, base.SetIcon);
							}
                            base.SetIcon = ParameterIcon.Modified;
							this.WriteToolTipIcon(DTGLabelTextUnit.MODIFIED);
						}
						else
						{
                            if ((base.SetIcon == ParameterIcon.Invalid) || (base.SetIcon == ParameterIcon.Modified))
							{
                                if ((myClass != null) && (base.SetIcon != ParameterIcon.None) && (base.ShowIcon == true))
								{
                                    myClass.UpdateDataChangeStatus(ParameterIcon.None, base.SetIcon);
								}
                                base.SetIcon = ParameterIcon.None;
								this.WriteToolTipIcon(NONE);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 
		/// Handler for the ObjectNameVisibleUnit property change
		/// 	
		/// </summary>
		private void DTGLabelTextUnit_Load(object sender, EventArgs e)
		{
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) 
			{
				this.ReadOnly							= false;
			}
		}

		/// <summary>
		/// Handles the text-leave event.
		/// </summary>
		internal void DTGLabelTextUnit_Leave(object sender, EventArgs e)
		{
			if (this.RegisterStatusText == true && myClass != null)
			{
                string strDispVal = strText;
                this.myClass.blnUserchangingValues = true;
                // blnUserchangingValues is raised only around this write, so the view can tell a
                // user edit from a device refresh.
                GeneralCodes iPutRet = myClass.PutAsString(strDispVal);
                this.myClass.blnUserchangingValues = false;
                string strCalcValue = string.Empty;
                // Any failure other than the security code reverts to strOldValue, reformatted to
                // the control's precision; the security code reverts without reformatting.
                if ((iPutRet != GeneralCodes.S_OK) && (iPutRet != GeneralCodes.AIT_E_ACCESS_DENIED))
				{
                    double dblExpression;
					int intMatchCharPos = 0;
                    // Same formatting rule as FormatValue: with intPrecision 2, "3.14159" becomes
                    // "3.14" by "F2", while "1.5E3" keeps exponent form by "G3".
                    if (this.intPrecision > 0 && (!string.IsNullOrEmpty(strOldValue)) && double.TryParse(strOldValue, NumberStyles.Any, myClass.objCurrentCultureInfo.NumberFormat, out dblExpression))
					{
						intMatchCharPos = strOldValue.IndexOf('E');
						if (intMatchCharPos < 0)
						{
							strCalcValue = "F" + this.intPrecision;
							strCalcValue = dblExpression.ToString(strCalcValue, myClass.objCurrentCultureInfo);
						}
						else
						{
							intMatchCharPos = this.intPrecision + 1;
							strCalcValue = "G" + intMatchCharPos;
							strCalcValue = dblExpression.ToString(strCalcValue, myClass.objCurrentCultureInfo);
						}
						strOldValue = strCalcValue;
					}

					strText = strOldValue;
					base.Text = strText;
					this.NormalLogicforModifiedIcon();						
				}
				/* when security error occrus, Revert to previous value*/
                else if (iPutRet == GeneralCodes.AIT_E_ACCESS_DENIED)
				{
					strText = strOldValue;
					base.Text = strText;
					this.NormalLogicforModifiedIcon();
				}
				else
				{
					this.strOldValue = strText;
				}
			}
			// The parent is told the data state on every leave, whether or not the control is
			// registered.
			this.UpdateControl(this.ControlDataChange());
		}

		/// <summary>
		/// Updates the data state of the control in the parent object.
		/// </summary>
		private void UpdateControl(DataState dState)
		{
			if (this.objParent != null)
			{
				this.objParent.UpdateParameterDataState(this.ObjectNameText, dState);
			}
		}

		private void SendTab()
		{
           try{
            // SendKeys moves focus to the next control when Enter is pressed; an
            // InvalidOperationException from it is ignored.
            System.Windows.Forms.SendKeys.Send("{TAB}");
            }catch(InvalidOperationException){}
		}

		/// <summary>
		/// 
		/// Handle the user control keypresses and function appropriately.
		/// 
		/// </summary>
		private void DTGLabelTextUnit_KeyDown(object sender, KeyEventArgs e)
		{

			if (e.KeyCode == Keys.Delete)
			{
				// The Delete key raises no KeyPress, so it is sent to the same check as code 127.
				this.ValidateKeyEvent(new KeyPressEventArgs((char)127));
			}
		}

		private void ValidateKeyEvent(KeyPressEventArgs e)
		{
			// Set before any early return so that a later Text_ assignment during this edit keeps
			// strOldValue, the value Leave reverts to when the write is rejected.
			blnChangeOnKeyPress = true;
			string sTemp = string.Empty;

			if (this.RegisterStatusText)
			{
				if (e.KeyChar == 13)
				{
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new MethodInvoker(this.SendTab));
                    }
                    else
                    {
                        this.SendTab();
                    }
					e.Handled = true;
					return;
				}
				// Without a view (not registered yet, or unregistered) there is no data type to
				// check the key against.
				if (this.myClass == null)
				{
					return;
				}
				// Each accepted key first clears the error state; the checks below set it again
				// when the new text fails.
				this.SwitchErrorText(false);

				if (e.KeyChar == 127 || e.KeyChar == 8) // DEL || BACKSPACE
				{
					//implement BackSpace here it will not fire event so implementing it as a reference 
					int iSelStart = this.SelectionStart;
					try
					{
						string sTmp = string.Empty;
						if (e.KeyChar == 8)
						{
							// Builds the text as it will be after the key, since KeyPress fires
							// before the box changes. At SelectionStart 0, Backspace throws
							// ArgumentOutOfRangeException and the text is kept unchanged.
							sTmp = this.strText.Substring(0, iSelStart - 1);
							sTmp += this.strText.Substring(iSelStart);
						}
						else
						{
							sTmp = this.strText.Substring(0, iSelStart);
							sTmp += this.strText.Substring(iSelStart + 1);
						}
						sTemp = sTmp;
					}
					catch (ArgumentOutOfRangeException ex)
					{
						this.objDebugger.DTGTraceMessage(this.Name, Severity.Critical, ex.Message + ex.StackTrace);
						sTemp = this.strText;
					}
				}
				else if (e.KeyChar >= 30) // not a control character, we are chating
				{
                    if (this.SelectionLength > 0)
					{
                        sTemp = this.strText.Substring(0, this.SelectionStart) + e.KeyChar + this.strText.Substring(this.SelectionStart + this.SelectionLength);
                    }
                    else if (this.SelectionStart > 0)
					{
						sTemp = this.strText.Substring(0, this.SelectionStart);
                        sTemp = sTemp + e.KeyChar + this.strText.Substring(this.SelectionStart);
					}
					else
					{
						sTemp = e.KeyChar + this.strText;
					}                   
				}
				else
				{
					sTemp = this.strText;
					return; // not what we are looking for
				}
                
				// Validate input character
				//Real numbers and single values
				if (this.myClass.DataTypeText == DataTypeId.DataTypeId_Double || this.myClass.DataTypeText == DataTypeId.DataTypeID_Float)
				{
					// Sign and exponent characters skip the per-character check because partial
					// input such as "-" or "1e" is not yet a number.
					if (e.KeyChar != '-' && e.KeyChar != '+' && e.KeyChar != 'E' && e.KeyChar != 'e')
					{
						if (e.KeyChar == '.' || e.KeyChar == ',')
						{
							string strTempNumberFormat = "0" + e.KeyChar + "0";
							if (strTempNumberFormat != "0.0" && strTempNumberFormat != "0,0")
							{
								this.SwitchErrorText(true);
								return;
							}
						}
						else if (!this.IsNumericFormat(sTemp, 0, false))
						{
							this.SwitchErrorText(true);
							return;
						}
					}

					if (!this.IsNumericFormat(sTemp, 0, false))
					{
						this.SwitchErrorText(true);
					}
				}
				else if (this.myClass.DataTypeText == DataTypeId.DataTypeId_String)
				{
					if (sTemp.Length > this.myClass.LengthText)
					{
						this.SwitchErrorText(true);
						return;
					}
				}
				else if (this.myClass.DataTypeText == DataTypeId.DataTypeId_String)
				{
					// DtString accepts codes 32 to 95 only; lowercase a to z is turned into
					// uppercase by subtracting 32, for example 'a' (97) becomes 'A' (65); anything
					// else is an error.
					if (e.KeyChar < 32 || e.KeyChar > 95)
					{
						if (e.KeyChar != 8)
						{
							if (e.KeyChar >= 97 && e.KeyChar <= 122)
							{
								e.KeyChar = (char)(System.Convert.ToInt16(e.KeyChar) - 32);
							}
							else
							{
								this.SwitchErrorText(true);
								return;
							}
						}
					}
					// Length is checked against LengthText after the new character is placed in
					// the text.
					if (sTemp.Length > this.myClass.LengthText)
					{
						this.SwitchErrorText(true);
						return;
					}
				}
                else if (this.myClass.DataTypeText == DataTypeId.DataTypeId_Int || this.myClass.DataTypeText == DataTypeId.DataTypeId_Int)
				{
					if (e.KeyChar != '-' && e.KeyChar != '+' && e.KeyChar != 'e' && e.KeyChar != 'E')
					{
					   if (!(this.IsNumericFormat(sTemp, (short)myClass.LengthText, false)))
						{
							this.SwitchErrorText(true);
							return;
						}
					}
				}
                else if (this.myClass.DataTypeText == DataTypeId.DataTypeId_UInt)
				{
					if (e.KeyChar != '-' && e.KeyChar != '+' && e.KeyChar != 'e' && e.KeyChar != 'E')
					{
					    if (!(this.IsNumericFormat(sTemp, (short)myClass.LengthText, true)))
						{
							this.SwitchErrorText(true);
							return;
						}
					}
				}
                else if ((this.myClass.DataTypeText == DataTypeId.DataTypeId_Octets))
				{
				}
				else if ((this.myClass.DataTypeText == DataTypeId.DataTypeId_String))
				{
				}
				// strText is copied back from the box, which does not yet hold the key just
				// pressed; OnTextChanged refreshes it once the box changes.
				strText = base.Text;
			} // readonly
		}
		#endregion

		#region DTGTextBox Event Processing

		/// <summary>
		/// 
		/// Standard library control keypress event handler.
		/// 
		/// </summary>
		private void DTGLabelTextUnit_KeyPress(object sender, KeyPressEventArgs e)
		{
		   this.ValidateKeyEvent(e);
		}

		#endregion DTGTextBox Event Processing

		#region Overrides our auto-generated Methods

		#region DTGTextBox Event Processing

        //  a delegate object
        EventHandler TextChanged_;

		/// <summary>
		/// 
		/// Handle text changed events processing for the control.
		/// 
		/// </summary>
        public new event EventHandler TextChanged
		{
            add
            {
                TextChanged_ += value;
            }
            remove
            {
                TextChanged_ -= value;
            }
		}

		/// <summary>
		/// 
		/// OnTextChanged override the default event routine
		/// 
		/// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            // Subscribers are called before strText is synced, so during the handlers strText
            // still holds the previous text.
            if (TextChanged_ != null)
            {
                TextChanged_(this, e);
            }
           
			// Keeps strText in line with every change of the displayed text, including direct
			// edits.
			this.strText=base.Text;
        }
		#endregion DTGTextBox Event Processing

		#endregion Overrides our auto-generated Methods
		
		#region Methods used in this dll
		/// <summary>
		/// 
		/// Handles input locking of the control
		/// 
		/// </summary>
		/// <param name="Locked">Lock/Unlock</param>
		internal void LockControls(bool Locked)
		{
			if (Locked)
			{
				this.Enabled = false;
			}
			else
			{
				this.Enabled = true;
			}
		}

		/// <summary>
		/// 
		/// Update this UIGeneraL Library control on a connect status change.
		/// 
		/// </summary>
		/// <param name="New_ConnectStatus">0 = disconnected, 1 = connected.</param>
		/// <remarks>
		/// 
		/// Use this method to update the tooltip to the corresponding new_error state.
		/// 
		/// This is the main driving function to update the UIGeneral library control.
		/// </remarks>
		internal void SwitchConnectStatusText(bool New_ConnectStatus)
		{
			if (New_ConnectStatus == true)
			{
				// A cyclically refreshed value is read-only while connected.
				if (this.CycleTimeText != 0)
				{
					this.ReadOnly = true;
				}
                base.SetIcon = ParameterIcon.Refresh;
				this.WriteToolTipIcon(NONE);
			}
			else
			{
                base.SetIcon = ParameterIcon.None;
				this.WriteToolTipIcon(NONE);

				if (myClass != null)
				{
					// On disconnect only ReadWrite users get editing back; other statuses keep the
					// current read-only state.
					if (myClass.UserStatusText == UserStatus.ReadWrite)
					{
						this.ReadOnly = false;
					}
				}
			}
		}

		/// <summary>
		/// 
		/// Update the read only mode of the actual control.
		/// 
		/// </summary>
		/// <param name="New_Shadow">Enable/Disable read only mode</param>
		internal void SwitchShadowText(bool New_Shadow)
		{
			if (!this.ReadOnly)
			{
				if (!New_Shadow)
				{
                    // The Shadow flag chooses between the Modified icon and no icon.
                    if ((myClass != null) && (base.SetIcon != ParameterIcon.None) && (base.ShowIcon == true))
					{
                        myClass.UpdateDataChangeStatus(ParameterIcon.None, base.SetIcon);
					}
                    base.SetIcon = ParameterIcon.None;
					this.WriteToolTipIcon(NONE);
				}
				else
				{
                    if ((myClass != null) && (base.SetIcon != ParameterIcon.Modified) && (base.ShowIcon == true))
					{
                        myClass.UpdateDataChangeStatus(ParameterIcon.Modified, base.SetIcon);
					}
                    base.SetIcon = ParameterIcon.Modified;
					this.WriteToolTipIcon(DTGLabelTextUnit.MODIFIED);
				}
			}
		}

		/// <summary>
		/// 
		/// Updates the ReadOnly mode of the actualy control
		/// 
		/// </summary>
		/// <param name="New_UserStatus">Readonly enable/disabled</param>
		internal void SwitchUserStatusText(UserStatus New_UserStatus)
		{
			try
			{
				// A status of 0 is treated as read-only, as is ReadOnly itself.
				if (New_UserStatus == UserStatus.ReadOnly || New_UserStatus == 0)
				{
					base.ReadOnly = true;
				}
				else
				{
					base.ReadOnly = false;
				}
			}
			catch (NullReferenceException nullexep)
			{
				this.objDebugger.DTGTraceMessage(this.Name, Severity.Error, nullexep.Message);
			}
		}

		/// <summary>
		/// 
		/// Validate if the value is within a valid numeric availbale limit for the dtgtextbox
		/// 
		/// </summary>
		private bool IsNumericFormat(string value, short limit, bool isNumber)
		{
            bool result = false;
            double data = 0;
            int hexData = 0;

            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // In hex format any text that parses as a 32-bit hex number is accepted,
                    // whatever the limit.
                    if (myClass.enmFormatText == FormatId.FormatID_Hex)
                    {
                        if (Int32.TryParse(value, NumberStyles.HexNumber, myClass.objCurrentCultureInfo, out hexData))
                        {
                            return true;
                        }
                    }
                    else if ((value.IndexOf("0b") == 0))
                    {
                        // Binary input "0b" plus at most limit digits, each 0 or 1.
                        if ((value.Length > 2) && (value.Length <= limit + 2))
                        {
                            if (IsNumeric(value.Substring(2)) == false)
                            {
                                return false;
                            }
                            for (hexData = 2; hexData < value.Length; hexData++)
                            {
                                if (System.Convert.ToByte(value.Substring(hexData, 1), myClass.objCurrentCultureInfo) > 1)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                    }
                    else if (IsNumeric(value))
                    {
                        if (limit > 0)
                        {
                            data = System.Convert.ToDouble(value, myClass.objCurrentCultureInfo.NumberFormat);
                            if (isNumber)
                            {
                                // Unsigned range for a width of limit bits: for limit 16, 0 to
                                // 65535.
                                if (data < System.Math.Pow(2, limit)
                                    && data >= 0)
                                {
                                    result = true;
                                }
                            }
                            else
                            {
                                // Signed range: for limit 16, -32768 to 32767.
                                if (data < System.Math.Pow(2, (limit - 1))
                                    && data >= (-1 * System.Math.Pow(2, (limit - 1))))
                                {
                                    result = true;
                                }
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.StackTrace);
                if (ex.InnerException != null)
                    throw ex.InnerException;
                throw;
            }
            return result;
		}

		private bool IsNumeric(System.Object Expression)
		{
			bool bRetValue = false;
			double bDoubleData;

			// The TryParse result is always overwritten below, so the return value rests only on
			// Double.Parse with the current culture's number format.
			bRetValue = Double.TryParse(Convert.ToString(Expression, this.myClass.objCurrentCultureInfo), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out bDoubleData);

			try
			{
				NumberFormatInfo numFmt = myClass.objCurrentCultureInfo.NumberFormat;
				bDoubleData = Double.Parse(Convert.ToString(Expression, myClass.objCurrentCultureInfo), numFmt);
				bRetValue = true;
			}
			catch (ArgumentException)
			{
				bRetValue = false;
			}
			catch (FormatException)
			{
				bRetValue = false;
			}
			catch (OverflowException)
			{
				bRetValue = false;
			}
			return bRetValue;
		}

		/// <summary>
		/// 
		/// Unregister this object
		/// 
		/// </summary>
		public GeneralCodes UnRegister()
		{
			// Unregistering without a commit or discard first discards the pending change through
			// Change(true).
			if (!this.blnDataCommited && !this.blnDataDiscarded)
			{
                if (null != this.myClass)
                {
                    this.myClass.Change(true);
                }
			}

            GeneralCodes iRet = GeneralCodes.E_FAIL;

			if (myClass != null)
			{
				iRet = myClass.UnRegisterControlItem();
				// Cleared so later handlers exit early and a second unregister returns the
				// never-registered code.
				myClass = null;
			}

			return iRet;
		}
		#endregion Methods used in this dll

		#region Interface methods used

		DataState IRegUnregister.ControlDataChanged()
		{
			return this.ControlDataChange();
		}

		/// <summary>
		/// 
		/// Query the control for any change that is not committed.
		/// 
		/// </summary>
		/// <returns>OK/Dataset Change/Shadow data pending change</returns>
		private DataState ControlDataChange()
		{
			DataState dState = DataState.VALID_DATA_NOT_MODIFIED;

            // Icon to state: Unknown maps to DataOk, Error to InvalidDataPending, Normal to
            // ShadowDataPending; any other icon also maps to DataOk.
            if (this.SetIcon == ParameterIcon.None)
			{
				dState = DataState.VALID_DATA_NOT_MODIFIED;
			}
            else if (this.SetIcon == ParameterIcon.Invalid)
			{
				dState = DataState.INVALID_DATA_MODIFIED;
			}
            else if (this.SetIcon == ParameterIcon.Modified)
			{
				dState = DataState.VALID_DATA_MODIFIED;
			}
			
			return dState;
		}

		bool IRegUnregister.RefreshResourceString()
		{
			try 
			{
				GeneralCodes returnCode = myClass.myAppletRef.GetUIntValue(myClass.intPrivCountryCodeHdl, ref myClass.intCountryCode);
				if ((returnCode == GeneralCodes.S_OK))
				{				
					// A culture built from the device country code replaces the current one; on
					// failure the old culture stays.
					myClass.objCurrentCultureInfo = new CultureInfo(myClass.intCountryCode, false);
				}
				else
				{
					objDebugger.DTGTraceMessage(this.Name, Severity.Warning, "Error in getting value from CountryCode-appletItem.");					
				}			

				this.WriteLabel();
				this.WriteToolTip();
				this.WriteUnit();

				return true;
			}
			catch (NullReferenceException ex) 
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Notice, "Error Occured in refresh method: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 
		/// Commit a pending parameter change on the control for the shadow parameter.
		/// 
		/// </summary>
		/// <returns>True if commit OK</returns>
		bool IRegUnregister.CommitParameterChange()
		{
			blnDataCommited = true;
            // A control that is refreshed cyclically counts as committed without calling Change.
            return ((this.CycleTimeText != 0) || (myClass.Change(false)));
		}

		/// <summary>
		/// 
		///  Discard any pending change on the control for the shadow parameter
		/// 
		/// </summary>
		/// <returns>True if commit OK</returns>
		bool IRegUnregister.DiscardParameterChange()
		{
			this.blnDataDiscarded = true;
			return myClass.Change(true);
		}

		/// <summary>
		/// 
		/// Register the control with a DTM applet item allowing it to display the
		/// DTM applet item data.
		/// 
		/// </summary>
		/// <returns>Ok/notOk</returns>
		GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
		{
            GeneralCodes iRet = GeneralCodes.E_FAIL;
            try
            {
                // A control already registered is unregistered first so the old view releases its
                // item.
                if (myClass != null)
                {
                    UnRegister();
                }
                objParent = Parent;
                myClass = new DTMLabelTextUnitView();
                myClass.SetControlRef = this;
                iRet = myClass.RegisterControlItem(clsAppletItemManager);
                WriteLabel();
                WriteUnit();
                // Format only after registration, because FormatValue needs the view's culture.
                FormatValue();
            }
            catch (Exception ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message +" : "+ex.StackTrace);
                if (ex.InnerException != null)
                    throw ex.InnerException;
                throw;
            }
			return iRet;
		}

		/// <summary>
		/// Register the control with a DTM applet item (IRegUnregister.Register).
		/// </summary>
		/// <returns>Ok/notOk</returns>
		public GeneralCodes Register(IAppletItemManager clsAppletItemManager, IResource Parent)
		{
			return ((IRegUnregister)this).Register(clsAppletItemManager, Parent);
		}

		/// <summary>
		/// 
		///  Unregister a DTM applet item
		/// 
		/// </summary>
		/// <returns>Ok/notOk</returns>
		GeneralCodes IRegUnregister.UnRegister()
		{
			return this.UnRegister();
		}

		/// <summary>
		/// 
		/// Update applet item properties
		/// 
		/// </summary>
		public void AssignProperties()
		{
			if (!object.ReferenceEquals(this.myClass, null))
			{
				this.SwitchUserStatusText(myClass.enmUserStatusText);
			}
		}
		#endregion Interface methods used

        internal void SetCurrentCultureForBase(CultureInfo objCurrentCultureInfo)
        {
            base.SetCurrentCulture(objCurrentCultureInfo);
        }
		#endregion Methods and Properties
	}
}
