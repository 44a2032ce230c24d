/*
 * Connects a trend chart control to an applet item manager. DTGTrendView registers itself as a
 * view, registers private items (trend data, default-settings flag, connect, log instance, log
 * path, auto log) and reacts to their change notifications. SVDObjects wraps one data item per
 * curve property (value, status, unit, min, max) and forwards each change to the control.
 * IView.SetAppletItemManagRef registers through the manager stored by RegisterControlItem, so it
 * works only after that call. Values from other threads reach the control through BeginInvoke
 * followed at once by EndInvoke, so the notifying thread waits until the control has applied them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Reflection ;
using System.Threading;

using DTGDebugger;
using Syncfusion.Windows.Forms.Chart;
using SolviVo;

namespace DRAVEVIO.DTM500.Library
{
	#region DTGTrendView
	/// <summary>
	/// Define all View related objects and functionalies in this module
	/// the DTGTrend control will create object of IView inteface
	/// </summary>
	public sealed class DTGTrendView:IView 
	{
		#region Data Members
		/**
		 * constant for handle retrival
		 */ 
		private const string PRIVAPPLET_TREND_INSTANCE_TIME= "&&private&&TrendInstanceTime";
		/// <summary>
		/// Names of private applet items registered in IView.SetAppletItemManagRef; their handles
		/// select the branch in NotifyChanged and are the targets of the Set methods below.
		/// </summary>
		private const string PRIVAPPLET_TREND_LOG_PATH = "&&private&&TrendLogPath";
		private const string PRIVAPPLET_TREND_AUTOLOG_ENABLED = "&&private&&TrendAutoLogEnabled";
		private const string CLASS_NAME = "DTGTrendView";
		
		/// <summary>
		/// View handle received in IView.SetAppletItemManagRef and passed to every later item
		/// registration and unregistration of this view.
		/// </summary>
		internal int intViewHandle;

		/// <summary>
		/// Both start at -1 and are only replaced when ObjectNameTrend is non-empty;
		/// UpdateViewSettings writes through intTrendDataHdl and NotifyChanged compares against
		/// intViewSettingsHdl.
		/// </summary>
		private int intViewSettingsHdl = -1;
		private int intTrendDataHdl = -1;
		/// <summary>
		/// These handles are filled by the registrations in IView.SetAppletItemManagRef,
		/// RegisterFilter and RegisterCustomTimeObject; until then they keep 0.
		/// </summary>
		private int intLogPathHandle;
		private int intAutoSaveHandle;
		private int intLogInstanceHandle;
		private int intFilterHandle; 

		private int intTimeStampHandle;
		// Holds the String value returned by applet item 
		internal string strObjectData;

		/**
		 * Returns whether default settings are to be used or not
		 * true = yes use default settings
		 * false = No, to be discarded
		 */
		internal bool blnDefaultSettings;

		/// <summary>
		/// Cleared after the first valid custom timestamp, so the initial X axis scaling is set
		/// once per view object.
		/// </summary>
		private  bool blnFirstNotify = true;
		/**
		 * Corresponding initial variable is added to signify connection status
		 */

		private int intConnectHandle;
		
		/**
		 * Holds Arraylist of SVDObjects
		 * Each ArrayList holds all the objects corresponding to the curve
		 * number true value	: object is added visibilty	
		 * number false value	: just add smart  
		 */

		internal System.Collections.ArrayList[] arlObjectItemCollection;
		/**
		 * Holds the DTGTrend class reference object
		 */
		private DTGTrend objDTGTrend;

		/**
		 * Holds the reference object of IAppletItemManager interface
		 */
		internal IAppletItemManager objAppletItemManager;

		/// <summary>
		/// Handle of the private CountryCode item, set by RegisterForCultureInfo.
		/// </summary>
		internal int intPrivCountryCodeHdl;
			/**
		 * Attribute to set the reference object of DTGTrend class
		 */
		internal DTGTrend SetControlRef
		{
			// Must be set before RegisterControlItem, which reads the control's dialog through
			// this reference.
			set{objDTGTrend=value;}
		}
        /// <summary>
        /// Kept when the country code cannot be read; RegisterForCultureInfo overwrites it only
        /// through the manager's read.
        /// </summary>
        internal int intCountryCode = 1033;

        #endregion Data Members


        /// <summary>
        /// Constructor for DTGTrendView
        /// </summary>
        internal DTGTrendView()
		{
		}
		/** Function ****************************************************
		* Definition  	: RegisterControlItem()
		* Description 	: RegisterControlItem is the method through which 
		 *					we will register the control items with 
		 *					applet item manager
		 * Supported OS	: Windows CE & CE. Net 
		 * Input params	: AppletItemManager object
		 * Output params: GeneralCodes  
		 * **************************************************************/

        #region RegisterControlItem
        /// <summary>
        /// Methods to register view for applet item
        /// </summary>
        /// <param name="clsAppletItemManager"></param>
        /// <returns></returns>
        internal GeneralCodes RegisterControlItem(IAppletItemManager clsAppletItemManager)
		{
			// Stored before anything else because IView.SetAppletItemManagRef registers its items
			// through this field rather than through its own parameter.
			objAppletItemManager = clsAppletItemManager;	
			// The dialog, when present, shares the same manager reference.
			if (objDTGTrend .objDlg != null)
			{
				objDTGTrend.objDlg.AppletItemMngRef = objAppletItemManager;
			}

			// Null or disposed manager errors are traced as critical and rethrown, so the caller
			// still sees them.
			try
			{
				return (objAppletItemManager.fncRegisterView(this));

			}
			catch (NullReferenceException exp)
			{
                DTGTrend.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical,
                                            exp.Message + exp.StackTrace);
				throw;
			}
			catch (ObjectDisposedException exp)
			{
                DTGTrend.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical,
                            exp.Message + exp.StackTrace);
				throw;
			}
		}
		#endregion RegisterControlItem

        #region UnRegisterControlItem
        /// <summary>
        /// Methods to Unregister view for applet item
        /// </summary>
        /// <returns></returns>
        internal GeneralCodes UnRegisterControlItem()
		{
			// Releases the connect item registered in IView.SetAppletItemManagRef, then drops the
			// per-curve collections and the view registration; the two result codes are combined
			// with a bitwise AND.
			GeneralCodes ret = (GeneralCodes)objAppletItemManager.fncUnRegisterViewAtAppletItem(intViewHandle, intConnectHandle, false);
			 
			// Any SVDObjects still listed are dropped without Destroy; UnregisterTrendObject is
			// the method that destroys them, and it cannot index the array once it is null.
			arlObjectItemCollection = null ;
		
			ret &= objAppletItemManager.fncUnRegisterView(this);
				
			return ret;
		}
		#endregion UnRegisterControlItem

		#region RegisterTrendObject
		/// <summary>
		/// Register  for trend support
		///		Register TREND Related objects
		///			Value ,status, unit, HiLimit, LowLimit
		/// </summary>
		/// <param name="parameterIndex"></param>
		internal void RegisterTrendObject(int parameterIndex)
		{
			// Negative indices are ignored; an index past the array end raises
			// IndexOutOfRangeException, which is traced and rethrown.
			if (parameterIndex < 0)
			{
				return;
			}
            SVDObjects objTempItemSVDObjects;
            GeneralCodes genCode = GeneralCodes.E_FAIL;
			try
			{
				//if collection item not alloocated then only 
				if (arlObjectItemCollection[parameterIndex] == null)
				{
					// A slot is only built while it is null, so calling again for the same curve
					// does nothing until UnregisterTrendObject clears it.
					arlObjectItemCollection[parameterIndex]
							= new System.Collections.ArrayList();

                    // All five items depend on this check: a curve without a value object name
                    // gets an empty list and no status, unit, min or max items.
                    if (!string.IsNullOrEmpty(objDTGTrend.objCurveProp[parameterIndex].ObjectNameValue))
					{
                        #region Object Value
						objTempItemSVDObjects = new SVDObjects();
						objTempItemSVDObjects.ObjItemName
							= objDTGTrend.objCurveProp[parameterIndex].ObjectNameValue;
                        // Int16.Parse with the control culture: text outside -32768..32767, such
                        // as "40000", throws OverflowException and non-numeric text throws
                        // FormatException; neither is caught in this method.
                        objTempItemSVDObjects.CycleTime = Int16.Parse(objDTGTrend.objCurveProp[parameterIndex].CycleTimeValue, this.objDTGTrend.objCurrentCultureInfo);
					
						// RegisterObjItem relies on the manager reference and view handle that
						// SVDObjects only receives through its IView.SetAppletItemManagRef, so it
						// is called only after this registration returns S_OK.
						genCode = objAppletItemManager.fncRegisterView(objTempItemSVDObjects);
					    if(genCode == GeneralCodes.S_OK)
						{
					
							// The control reference and item type must be in place before
							// RegisterObjItem, whose literal fallback reads the control culture
							// and dispatches on the type.
							objTempItemSVDObjects.ControlPropertyRef = objDTGTrend;
							objTempItemSVDObjects.ObjectItem_Typ = PlotterObjectType.ObjectNameValue;
							objTempItemSVDObjects.ObjectItem_nr = (Int16)parameterIndex;
					  // E_FAIL here means the value name is neither a registered item nor a
					  // number; the curve's value name is then cleared, while the object is still
					  // added to the list.
					  if(objTempItemSVDObjects.RegisterObjItem(objDTGTrend.objCurveProp[parameterIndex].Shadow,
                                objTempItemSVDObjects.CycleTime) == GeneralCodes.E_FAIL)
                      {
                       objDTGTrend.objCurveProp[parameterIndex].ObjectNameValue = "";
                      }
					  
							//value can just be added
							arlObjectItemCollection[parameterIndex].Add(objTempItemSVDObjects);	
                       
                        }		
                        #endregion Object Value

                        #region Obejct Status
                        objTempItemSVDObjects = new SVDObjects();
                        objTempItemSVDObjects.ObjItemName
                            = objDTGTrend.objCurveProp[parameterIndex].ObjectNameStatus;
                        // This cycle time is only stored on the object; the registration below
                        // passes the curve's cycle time instead.
                        objTempItemSVDObjects.CycleTime = 1;
                        genCode = objAppletItemManager.fncRegisterView(objTempItemSVDObjects);
                        // A failed view registration leaves the status object out of the list.
                        objTempItemSVDObjects.ControlPropertyRef = objDTGTrend;
                        if (genCode == GeneralCodes.S_OK)
                        {
                            objTempItemSVDObjects.ObjectItem_Typ
                                = PlotterObjectType.ObjectNameStatus;
                            objTempItemSVDObjects.ObjectItem_nr
                                = (Int16)parameterIndex;
                            // The result is not checked: for status, unit and limit types
                            // RegisterObjItem accepts an unregistered name as literal text, so its
                            // fallback does not return E_FAIL for them.
                            objTempItemSVDObjects.RegisterObjItem(objDTGTrend.objCurveProp[parameterIndex].Shadow,
                                Convert.ToInt16(objDTGTrend.objCurveProp[parameterIndex].CycleTimeValue, this.objDTGTrend.objCurrentCultureInfo));
                            //value can just be added
                            arlObjectItemCollection[parameterIndex].Add(objTempItemSVDObjects);
                        }
                        #endregion Obejct Status

                        #region Object Unit
						objTempItemSVDObjects = new SVDObjects();
						objTempItemSVDObjects.ObjItemName
							= objDTGTrend.objCurveProp[parameterIndex].ObjectNameUnit;
						// Cycle time 0 is stored, but the registration again uses the curve's
						// cycle time.
						objTempItemSVDObjects.CycleTime = 0;
						
						genCode=objAppletItemManager.fncRegisterView(objTempItemSVDObjects);
                        objTempItemSVDObjects.ControlPropertyRef = objDTGTrend;
                        if (genCode == GeneralCodes.S_OK)
						{
							objTempItemSVDObjects.ObjectItem_Typ
								= PlotterObjectType.ObjectNameUnit;
							objTempItemSVDObjects.ObjectItem_nr
								= (Int16)parameterIndex;
							objTempItemSVDObjects.RegisterObjItem(objDTGTrend.objCurveProp[parameterIndex].Shadow,
                                Convert.ToInt16(objDTGTrend.objCurveProp[parameterIndex].CycleTimeValue, this.objDTGTrend.objCurrentCultureInfo));
							//value can just be added
							arlObjectItemCollection[parameterIndex].Add(objTempItemSVDObjects);
						}
                        #endregion Object Unit

                        #region Object Min
						objTempItemSVDObjects = new SVDObjects();
						objTempItemSVDObjects.ObjItemName
							= objDTGTrend.objCurveProp[parameterIndex].ObjectNameMin;
						objTempItemSVDObjects.CycleTime = 0;
						genCode = objAppletItemManager.fncRegisterView(objTempItemSVDObjects);

						if (genCode == GeneralCodes.S_OK)
						{
							objTempItemSVDObjects.ControlPropertyRef = objDTGTrend;
							objTempItemSVDObjects.ObjectItem_Typ
								= PlotterObjectType.ObjectNameMin;
							objTempItemSVDObjects.ObjectItem_nr
								= (Int16)parameterIndex;
							// Limits register without shadow and with cycle time 0, so
							// RegisterObjItem takes its branch without a cycle time.
							objTempItemSVDObjects.RegisterObjItem(false,0);
							//value can just be added
							arlObjectItemCollection[parameterIndex].Add(objTempItemSVDObjects);
						}
                        #endregion Object Min

                        #region Object Max
						objTempItemSVDObjects = new SVDObjects();
						objTempItemSVDObjects.ObjItemName
						= objDTGTrend.objCurveProp[parameterIndex].ObjectNameMax;
						objTempItemSVDObjects.CycleTime = 0;
						genCode = objAppletItemManager.fncRegisterView(objTempItemSVDObjects);
						if (genCode == GeneralCodes.S_OK)
						{
							objTempItemSVDObjects.ControlPropertyRef = objDTGTrend;
							objTempItemSVDObjects.ObjectItem_Typ
								= PlotterObjectType.ObjectNameMax;
							objTempItemSVDObjects.ObjectItem_nr
								= (Int16)parameterIndex;
							// Same registration as the minimum, for the high limit.
							objTempItemSVDObjects.RegisterObjItem(false,0);
							//value can just be added
							arlObjectItemCollection[parameterIndex].Add(objTempItemSVDObjects);
						}
                        #endregion Object Max
					}
                }
			}
			catch (NullReferenceException exp)
			{
                DTGTrend.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical,
                            exp.Message + exp.StackTrace);
				throw;
			}
			catch (IndexOutOfRangeException exp)
			{
                DTGTrend.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical,
                            exp.Message + exp.StackTrace);
				throw;
			}

		}
		#endregion RegisterTrendObject

		#region UnregisterTrendObject
		/// <summary>
		/// UnRegister  for trend support
		///		UnRegister TREND Related objects
		///			Value ,status, unit, HiLimit, LowLimit
		/// </summary>
		/// <param name="parameterIndex"></param>
		internal void UnregisterTrendObject(int parameterIndex)
		{
			// Negative indices return at once; a null slot means nothing was registered for that
			// curve.
			if (parameterIndex < 0)
			{
				return;
			}
			SVDObjects objTempItemSVDObjects;

			int arrayCount = 0;

			if (arlObjectItemCollection[parameterIndex] != null)
			{
				ArrayList tempArrayList = arlObjectItemCollection[parameterIndex];
				// Items are destroyed from the end so RemoveAt never shifts the remaining entries;
				// each Destroy undoes the item and view registration of that SVDObjects.
				while (tempArrayList.Count > 0)
				{
					arrayCount = tempArrayList.Count - 1;
					objTempItemSVDObjects = (SVDObjects)tempArrayList[arrayCount];
					objTempItemSVDObjects.Destroy();
					arlObjectItemCollection[parameterIndex].RemoveAt(arrayCount);
				}

				// Resetting the slot to null lets RegisterTrendObject build the curve again.
				arlObjectItemCollection[parameterIndex] = null; 
			}
		}
        #endregion UnregisterTrendObject

        #region RegisterFilter
        /// <summary>
        /// These setters push control values into private items through handles from
        /// IView.SetAppletItemManagRef; before that call the handles are still 0.
        /// </summary>
        internal void SetlogInstanceInfo()
        {
            objAppletItemManager.fncPutStringValue(intLogInstanceHandle, objDTGTrend.strLogInstanceInfo);
        }
        internal void SetSavePath()
        {
            objAppletItemManager.fncPutStringValue(intLogPathHandle, objDTGTrend.SavePath);
        }
        internal void SetAutoSave()
        {
            // The flag is stored as the bool's text, "True" or "False".
            objAppletItemManager.fncPutStringValue(intAutoSaveHandle, objDTGTrend.EnableAutoSave.ToString());
        }
        /// <summary>
        /// The string starts null and the method returns whatever the manager writes into it.
        /// </summary>
        internal string GetFilter()
        {
            string filterString = null;
            objAppletItemManager.fncGetAsString(intFilterHandle, ref filterString, false);
            return filterString;
        }
        internal void RegisterFilter()
        {
            // Must run before GetFilter so intFilterHandle holds the filter item's handle;
            // registered without shadow and with cycle time 0.
            objAppletItemManager.fncRegisterViewAtAppletItem(objDTGTrend.strFilterObject, false, intViewHandle, ref intFilterHandle, 0, 0);
        }
        #endregion RegisterFilter

        #region RegisterCustomTimeObject

        internal void RegisterCustomTimeObject()
         {
            
        // CustomTime records whether the timestamp item could be registered; notifications on
        // intTimeStampHandle then feed PlotValuesForCustomTime in NotifyChanged.
        GeneralCodes sub_ret = objAppletItemManager.fncRegisterViewAtAppletItem(objDTGTrend.strObjectTime, objDTGTrend.blnShadow, intViewHandle, ref intTimeStampHandle, 0, objDTGTrend.shCycleTime);
            if(sub_ret == GeneralCodes.S_OK)
            {
                objDTGTrend.CustomTime = true;
            }
            else
            {
                objDTGTrend.CustomTime = false;
            }          
                     
        }

        internal void UnregisterCustimeTimeObject()
        {
            // Unregisters with the same shadow flag as the registration; the result code is not
            // used.
            GeneralCodes ret = (GeneralCodes)objAppletItemManager.fncUnRegisterViewAtAppletItem(intViewHandle, intTimeStampHandle, objDTGTrend.blnShadow);
        }
        #endregion UnregisterCustimeTimeObject

        #region RegisterForCountryCode
        /// <summary>
        /// Method to get the country code
        /// </summary>
        /// <returns></returns>
        private GeneralCodes RegisterForCultureInfo()
        {
            // Reads the private CountryCode item as an LCID; only when both the handle lookup and
            // the read return S_OK is the control culture replaced and set on the calling thread.
            GeneralCodes genRet = GeneralCodes.S_FALSE;
            genRet = objAppletItemManager.GetItemHandle("&&private&&CountryCode", out intPrivCountryCodeHdl);

            if (genRet == GeneralCodes.S_OK)
            {
                genRet = objAppletItemManager.GetUIntValue(intPrivCountryCodeHdl, ref intCountryCode);

                if (genRet == GeneralCodes.S_OK)
                {
                    objDTGTrend.objCurrentCultureInfo = new CultureInfo(intCountryCode);
                    // Only the thread running this call gets the new culture; the control instance
                    // keeps it for parsing cycle times, numbers and timestamps.
                    System.Threading.Thread.CurrentThread.CurrentCulture = this.objDTGTrend.objCurrentCultureInfo;
                    

                }
            }
            // Returned to IView.SetAppletItemManagRef, which does not act on it.
            return genRet;
        }
        #endregion RegisterForCountryCode

        #region UpdateViewSettings
        /// <summary>
        /// Method to update the property changes to View settings
        /// </summary>
        internal void UpdateViewSettings()
        {
            // Writes the serialized settings held in strObjectData and then saves that item to the
            // database; intTrendDataHdl is only registered when ObjectNameTrend was non-empty.
            objAppletItemManager.fncPutStringValue(intTrendDataHdl,strObjectData);
            objAppletItemManager.fncSaveParameterToDataBase(intTrendDataHdl);
        }
        #endregion 

        #region IView MEMBERS DEFINITION
        /** Function ****************************************************
        * Definition  : DTGTrendView.Destroy()
        * Description : Applet Item has been unregistered/deleted 
        *				object can be freeup if not done through destruction
        *				of parent control object
        * Supported OS: Windows CE & CE. NET 
        * Input params: none  
        * Output params: none
        **********************************************************/

        ViewResult IView.Destroy()
		{
			// Nothing is released here; item registrations are undone by UnRegisterControlItem.
			return ViewResult.S_OK;
		}

		/** Function ****************************************************
		* Definition  : DTGTrendView.Hide()
		* Description : Change View state to Hide
		* Supported OS: Windows CE & CE. NET 
		* Input params: none  
		* Output params: none
		**********************************************************/
		ViewResult IView.Hide()
		{
			return ViewResult.S_OK;
		}

		/** Function ****************************************************
		* Definition  : DTGTrendView.NotifyChanged( lAppletItemHandle ,
		*									  bool bShadowValue, 
		*                                     int lStateInfo ,
		*                                     int lUserlong)
		* Description : Notify of Valeu change 
		* Supported OS: Windows CE & CE. NET 
		* Input params:
		*				lAppletItemHandle:		 variable change occured 			
		*				bShadowValue :			 Variable is Shadow 
		*				lStateInfo :		     Variable is State 
		*				lUserLong :				 Long pointer to user data 
		* Output params: ViewResult.S_OK
		**********************************************************/
		ViewResult IView.NotifyChanged(int lAppletItemHandle,
										bool bShadowValue, 
										int lStateInfo, 
										int lUserlong)
		{
			string strTemp;
			GeneralCodes genRet = GeneralCodes.E_FAIL;
			try
			{
                // Dispatches on the handle that changed; a handle matching no branch is ignored
                // and S_OK is still returned.
                if (lAppletItemHandle == intViewSettingsHdl)
                 {
                     /** Important to note:  Following scenario is for settings of the registered object
                    **   whose corressponding view handle is used ie. intViewSettingsHandle
                    ****/

                    genRet = objAppletItemManager.fncGetBooleanValue(intViewSettingsHdl, ref blnDefaultSettings);

                    // Stored trend data is loaded only when the default-settings flag reads back
                    // false; with defaults, strObjectData keeps its earlier value.
                    if (genRet == GeneralCodes.S_OK && false == blnDefaultSettings)
                         genRet = objAppletItemManager.fncGetAsString(intTrendDataHdl, ref strObjectData, false);

                 }
                else if (lAppletItemHandle == intLogInstanceHandle)
                 {
                      strTemp = "";
                      objAppletItemManager.fncGetStringValue(intLogInstanceHandle, ref strTemp);
                      // Strings from the manager may carry NUL characters; every one of them is
                      // removed before the text is stored on the control.
                      strTemp = strTemp.Replace("\0", "");
                      objDTGTrend.strLogInstanceInfo = strTemp;
                 }
				else if(lAppletItemHandle== intLogPathHandle)
				{
				 strTemp="";
					objAppletItemManager.fncGetStringValue(intLogPathHandle,ref strTemp);
					strTemp = strTemp.Replace( "\0", "");
				}
				else if(lAppletItemHandle == intAutoSaveHandle)
				{
				strTemp = "";
					objAppletItemManager.fncGetStringValue(intAutoSaveHandle,ref strTemp);
					strTemp = strTemp.Replace( "\0", "");
				}
                else if( lAppletItemHandle == intTimeStampHandle)
                {
                    string strValue = string.Empty;
                    objAppletItemManager.fncGetStringValue(intTimeStampHandle, ref strValue);
                    try
                    {
                        // An empty timestamp is skipped; otherwise only leading and trailing NULs
                        // are trimmed, unlike the Replace used in the branches above.
                        if (!String.IsNullOrEmpty(strValue))
                        {
                        strTemp = strValue.Trim('\0');
                        // Exact format of two-digit day, month and year, then the time with the
                        // three millisecond digits appended to the seconds, so a time part
                        // 14:07:09123 means 14:07:09.123.
                        string format = "dd/MM/yy HH:mm:ssfff";

                        // The parsed DateTime only validates the text; the trimmed string itself
                        // is what the control receives.
                        DateTime dateTime = DateTime.ParseExact(strTemp, format, objDTGTrend.objCurrentCultureInfo);
                        objDTGTrend.blnWrongdateFormat = false;

                        // Only the first valid timestamp of this view sets the initial X axis
                        // scaling and strTimeValue.
                        if (blnFirstNotify) 
                        {
                            if ((!String.IsNullOrEmpty(strTemp)))
                            {
                                // BeginInvoke followed at once by EndInvoke runs the call on the
                                // control's thread and blocks this notifying thread until it
                                // finishes.
                                if (objDTGTrend.InvokeRequired) { System.Windows.Forms.MethodInvoker meth = delegate { objDTGTrend.SetInitialScalingforXaxis(strTemp); }; IAsyncResult async = objDTGTrend.BeginInvoke(meth); objDTGTrend.EndInvoke(async); }
                                
                                else
                                    objDTGTrend.SetInitialScalingforXaxis(strTemp);
                                objDTGTrend.strTimeValue = strTemp;
                                blnFirstNotify = false;
                            }

                        }
                        

                        // Every valid timestamp is plotted, including the first one.
                        if (objDTGTrend.InvokeRequired)
                        {
                            System.Windows.Forms.MethodInvoker method = delegate { objDTGTrend.PlotValuesForCustomTime(strTemp); };
                            IAsyncResult asyncResult = objDTGTrend.BeginInvoke(method);
                            objDTGTrend.EndInvoke(asyncResult);
                        }
                        else
                            objDTGTrend.PlotValuesForCustomTime(strTemp);
                        }
                    }
                    catch (FormatException exep)
                    {
                        // A timestamp not matching the format sets blnWrongdateFormat, is traced
                        // and is not plotted; the notification still returns S_OK.
                        objDTGTrend.blnWrongdateFormat = true;

                        DTGTrend.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical,
        exep.Message + exep.StackTrace);

                    }
                }
               
               


			}
			catch (NullReferenceException exp)
			{
				DTGTrend.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical,
															exp.Message + exp.StackTrace);
				throw;
			}

			return ViewResult.S_OK;
		}

		/** Function ****************************************************
		* Definition  :DTGTrendView.SetAppletItemManagRef(int lViewHandle,
		*							  IAppletItemManager clsAppletItemManager)
		* Description :Set IAppletItemManager pointer for View Objects 			
		* Supported OS:Windows CE & CE. NET 
		* Input params: lViewHandle, clsAppletItemManager:Reference of IAppletItemManager
		* Output params: ViewResult.S_OK / Suboptimal 
		**********************************************************/
		ViewResult IView.SetAppletItemManagRef(int lViewHandle,
												IAppletItemManager clsAppletItemManager)
		{
			 
			// The result code is overwritten by each registration, so only the last one, the auto
			// log item, decides between S_OK and E_FAIL.
			GeneralCodes ret = GeneralCodes.E_FAIL;
			try
			{			
				// Registers through the stored manager field, not the parameter; a null
				// ObjectNameTrend throws NullReferenceException, which is traced and rethrown.
				if (objDTGTrend.ObjectNameTrend.Length > 0)
				{
					ret = objAppletItemManager.fncRegisterViewAtAppletItem(
							objDTGTrend.ObjectNameTrend,
							false,
							lViewHandle,
							ref intTrendDataHdl,
							0,
							0
							);
                    // The default-settings flag is registered only together with the trend data
                    // item; NotifyChanged loads the trend data when this flag reads false.
                    ret = objAppletItemManager.fncRegisterViewAtAppletItem(
                            "&&private&&UseDefaultSettings",
                            false,
                            lViewHandle,
                            ref intViewSettingsHdl,
                            0,
                            0
                            );
				}
                // Stored before the culture lookup and the private items, which all register
                // against this handle.
                intViewHandle = lViewHandle;
                // The culture result is not checked; on failure the control keeps its earlier
                // culture.
                GeneralCodes returnValue = RegisterForCultureInfo();
				ret= objAppletItemManager.fncRegisterViewAtAppletItem(
						"&&private&&Connect",
						false,
						intViewHandle,
						ref intConnectHandle,
						0,
						0
						);
				ret= objAppletItemManager.fncRegisterViewAtAppletItem(
					PRIVAPPLET_TREND_INSTANCE_TIME,
					false,
					intViewHandle,
					ref intLogInstanceHandle,
					0,
					0
					);
				ret= objAppletItemManager.fncRegisterViewAtAppletItem(
					PRIVAPPLET_TREND_LOG_PATH,
					false,
					intViewHandle,
					ref intLogPathHandle,
					0,
					0
					);
				ret= objAppletItemManager.fncRegisterViewAtAppletItem(
					PRIVAPPLET_TREND_AUTOLOG_ENABLED,
					false,
					intViewHandle,
					ref intAutoSaveHandle,
					0,
					0
					);
				if(ret == GeneralCodes.S_OK)
				{
					return ViewResult.S_OK;
				}
				
				return ViewResult.E_FAIL;
                
			}
			catch (NullReferenceException exp)
			{
				DTGTrend.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Critical,
															exp.Message + exp.StackTrace);
				throw;
			}
		}

		/** Function ****************************************************
		* Definition  : DTGTrendView.Show()
		* Description : Change View state to Show	
		* Supported OS: Windows CE & CE. NET 
		* Input params: none  
		* Output params:			ViewResult .OK
		**********************************************************/
		ViewResult IView.Show()
		{
			return ViewResult.S_OK;
		}
		#endregion IView MEMBERS DEFINITION
	}
	#endregion DTGTrendView

	/**
	 * Following class is for supporting SVD objects defitions
	 */
	#region SVDObjects
	/// <summary>
	/// SVD Objects handling for DTGTrend control
	/// </summary>
	internal sealed class SVDObjects : IView
	{
		/// <summary>
		/// View handle from IView.SetAppletItemManagRef and item handle from registration; an item
		/// handle of 0 means there is no item registration to undo.
		/// </summary>
		private int intObjectViewHandle;
		private string strObjItemName;
		private int intObjectItemHandle;
		/// <summary>
		/// Format and data type are refreshed from the data dictionary at the end of
		/// RegisterObjItem; NotifyChanged translates values through the enumeration list when the
		/// format is FormatID_Enum.
		/// </summary>
		private FormatId enmObjItemFormatID;
		internal bool blnShadow;
		private short sCycleTime;
		private PlotterObjectType enmObjectItemType;
		private short sObjectItem;
		/// <summary>
		/// Set once the one-time re-registration in NotifyChanged has run.
		/// </summary>
		private bool blnRegistered = false;
		private DTGTrend objDTGTrend;

		private IAppletItemManager objAppletItemManager;
		private IDlg objDlg;
		/// <summary>
		/// OS culture from the dialog, used by GetEnumValue to parse enumeration keys, unlike the
		/// control culture used for numbers in RegisterObjItem.
		/// </summary>
		private System.Globalization.CultureInfo objDefaultCultureInfo;

		/**
		 * Constant of class name
		 */
		const string COMPONENTNAME = "DTGTrend->SVDObjects";
		/**
		 * Constants of data types
		 */
		const string SVD_OBJECT = "object";
		const string ENUMERATION = "enumeration";

		/**
		 * State info bits
		 */
		const int STATE_FTL_FAILED = 16;
		/// <summary>
		/// Bits of lStateInfo: 16 marks a failed data fetch and 8 marks PC data. For example,
		/// lStateInfo 24 has bit 16 set and is ignored at once, while 8 passes that check but skips
		/// plotting and re-registration.
		/// </summary>
		const int STATE_FTL_PC_DATA = 8;

		
		private DataTypeId enmObjItemDataTypeID = DataTypeId.DataTypeID_Float;
		#region Constructor Destructor
		/// <summary>
		/// Constructor for SVD Objects
		/// </summary>
		public SVDObjects()
		{
			// Defaults are set first; the dialog is created only to supply the OS culture.
			subInit();
			objDlg = new Dlg();
			this.objDefaultCultureInfo = this.objDlg.GetOSCultureInfo;
		}
		#endregion Constructor Destructer

		#region Destroy
		/// <summary>
		/// Destroyer
		/// </summary>
		/// <returns></returns>
		public ViewResult Destroy()
		{
			// With a manager, the item registration is undone only if a handle was obtained, then
			// the view registration; a second Destroy finds the manager cleared by subClearAll and
			// only resets fields again.
			if (objAppletItemManager != null)
			{

                if (0 != intObjectItemHandle)
                {
                    objAppletItemManager.fncUnRegisterViewAtAppletItem(intObjectViewHandle, intObjectItemHandle, blnShadow);
                }
				objAppletItemManager.fncUnRegisterView(this);
			}
			subClearAll();
			return ViewResult.S_OK;
		}
		#endregion Destroy

		/// <summary>
		/// Registered SVD object
		/// </summary>
		/// <param name="bShadow"></param>
		/// <param name="iCycleTime"></param>
		internal GeneralCodes RegisterObjItem(bool bShadow, Int16 iCycleTime)
		{
			GeneralCodes fncRetval = GeneralCodes.E_FAIL;
			int iLoopCount = 0;
            string strUnit = String.Empty;
			int iEntityHandle = 0;
			string strTitle = String.Empty;
			string strEnumValues = String.Empty;
			// Stored first so unregistration in Destroy and NotifyChanged uses the same shadow
			// flag.
			blnShadow = bShadow;
			try
			{
				// A cycle time of 0 or below registers with 0.
				if (iCycleTime > 0)
				{
					fncRetval
						= objAppletItemManager.fncRegisterViewAtAppletItem(
												strObjItemName,
												bShadow,
												intObjectViewHandle,
												ref intObjectItemHandle,
												0,
												iCycleTime);
				}
				else
				{
					fncRetval
						= objAppletItemManager.fncRegisterViewAtAppletItem(
												strObjItemName,
												bShadow,
												intObjectViewHandle,
												ref intObjectItemHandle,
												0,
												0);
				}
				// When the name is not a registered item it is taken as a literal. A number parsed
				// with the control culture, such as "12.5" where '.' is the decimal separator, is
				// accepted for any type; other text is accepted for status, unit and limit items
				// but fails for the value item.
				if(fncRetval != GeneralCodes.S_OK)
				{
                    double val = 0;
                    if (Double.TryParse(strObjItemName, NumberStyles.Any, objDTGTrend.objCurrentCultureInfo.NumberFormat, out val))
                    {
                        strEnumValues = strObjItemName;
                        fncRetval = GeneralCodes.S_OK;
                    }
                    else
                    {
                        strEnumValues = strObjItemName;
                        if (this.enmObjectItemType == PlotterObjectType.ObjectNameValue)
                        {
                            fncRetval = GeneralCodes.E_FAIL;
                        }
                        else
                        {
                            fncRetval = GeneralCodes.S_OK;
                        }
                    }
					
					// The literal goes straight to the control as unit, limit or status text; a
					// value item has no case here.
					switch (enmObjectItemType)
					{
						case PlotterObjectType.ObjectNameUnit:
							objDTGTrend.SetUnit(sObjectItem, strEnumValues);
							break;
						case PlotterObjectType.ObjectNameMax:
							objDTGTrend.SetDevMaxValue(sObjectItem, strEnumValues);
							break;
						case PlotterObjectType.ObjectNameMin:
							objDTGTrend.SetDevMinValue(sObjectItem, strEnumValues);
							break;
						case PlotterObjectType.ObjectNameStatus:
							objDTGTrend.SetDevStatusValue(sObjectItem, strEnumValues);
							break;
						default:
							break;
					}
				}
				else if (enmObjItemFormatID == FormatId.FormatID_Enum)
				{
					// Logical
                    GetEnumValue(strObjItemName, ref strEnumValues);
					
					// strEnumValues is still empty when GetEnumValue runs here, so no key parses
					// and key 0 is used: a list containing 0 yields that text, otherwise the empty
					// string is pushed.
					switch (enmObjectItemType)
					{
						case PlotterObjectType.ObjectNameUnit:
							objDTGTrend.SetUnit(sObjectItem, strEnumValues);
							break;
						case PlotterObjectType.ObjectNameMax:
							objDTGTrend.SetDevMaxValue(sObjectItem, strEnumValues);
							break;
						case PlotterObjectType.ObjectNameMin:
							objDTGTrend.SetDevMinValue(sObjectItem, strEnumValues);
							break;
						case PlotterObjectType.ObjectNameStatus:
							objDTGTrend.SetDevStatusValue(sObjectItem, strEnumValues);
							break;
						default:
							break;
					}

				}
				
				// Looks up the item in the data dictionary to refresh its data type and format;
				// the lookups' own result codes are not checked.
				IDDManager ddm = objAppletItemManager.DDManagInst;
				
				ddm.GetEntryHandleByName("OBJECT", strObjItemName, out iEntityHandle);
				ddm.GetObjectDataTypeInfo(	iEntityHandle,
												out strTitle,
												out enmObjItemDataTypeID,
												out iLoopCount,
												out enmObjItemFormatID,
                                                out strUnit
												);
				// The result of the branches above stands: E_FAIL only for a value item whose
				// name is neither registered nor numeric.
			}
			catch (NullReferenceException exp)
			{
				// Null and arithmetic errors are traced and rethrown; cast and argument errors are
				// traced and swallowed, returning the code reached so far.
				DTGTrend.objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Critical,
													exp.Message + exp.StackTrace);
				throw;
			}
			catch (ArithmeticException exp)
			{
				DTGTrend.objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Critical,
													exp.Message + exp.StackTrace);
				throw;
			}
			catch (InvalidCastException exp)
			{
				DTGTrend.objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Critical,
													exp.Message + exp.StackTrace);
			}
			catch(ArgumentException exp)
			{
				DTGTrend.objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Critical,
													exp.Message + exp.StackTrace);
			}
			return fncRetval;
		}

		#region SubRoutines
		/// <summary>
		/// Defaults for a new object; format None means no enumeration translation until
		/// RegisterObjItem reads the real format.
		/// </summary>
		private void subInit()
		{
			enmObjItemDataTypeID = DataTypeId.DataTypeID_Float;
			enmObjItemFormatID = FormatId.FormatId_None;
			blnShadow = false;
			enmObjectItemType = PlotterObjectType.ObjectNameValue;
		}
		private void subClearAll()
		{
			// Resets every field so a destroyed object holds no manager or handles; cycle time
			// becomes -1 and the item number 1.
			strObjItemName = "";
			intObjectViewHandle = 0;
			intObjectItemHandle = 0;
			enmObjItemDataTypeID = DataTypeId.DataTypeId_None;
			enmObjItemFormatID = FormatId.FormatId_None;
			blnShadow = false;
			sCycleTime = -1;
			objAppletItemManager = null;
			enmObjectItemType = PlotterObjectType.ObjectNameValue;
			sObjectItem = 1;
		}
		#endregion SubRoutines

		#region GetEnumValue
		/// <summary>
		/// get the enum value for logical format of oject received
		/// </summary>
		/// <param name="sName"></param>
		/// <param name="sEnumValue"></param>
		/// <returns></returns>
		private GeneralCodes GetEnumValue(string sName, ref string sEnumValue)
        {
            GeneralCodes fncRetval = GeneralCodes.E_FAIL;
			string strObjTitle = String.Empty;
			int iLoopCount = 0;
			DataTypeId enmObjItemDataTypeID = DataTypeId.DataTypeID_Float;
			FormatId enmObjItemFormatID;
			string strEnumTitle = String.Empty;
			int iEntityHandle = 0;
			int iEnumNameIDX = 0;
			Dictionary<int, string> dctList = null;
			try
			{
				IDDManager ddm = objAppletItemManager.DDManagInst;
				// Walks the data dictionary in order: object entry, its type info (whose last
				// output is the enumeration title), the enumeration entry and its key-to-text
				// list; each step runs only if the previous one returned S_OK.
				fncRetval = ddm.GetEntryHandleByName("OBJECT", sName, out iEntityHandle);
				if (fncRetval == GeneralCodes.S_OK)
				{
					fncRetval = ddm.GetObjectDataTypeInfo(	iEntityHandle,
														out strObjTitle,
														out enmObjItemDataTypeID,
														out iLoopCount,
														out enmObjItemFormatID,
														out strEnumTitle);
				}
				if (fncRetval == GeneralCodes.S_OK)
				{
					fncRetval = ddm.GetEntryHandleByName("ENUMERATION", strEnumTitle, out iEnumNameIDX);
				}
				if (fncRetval == GeneralCodes.S_OK)
				{
					// sName is a value parameter, so overwriting it here leaves the caller's name
					// unchanged.
					fncRetval = ddm.GetEnumerationData(iEnumNameIDX,
														out sName, 
														out dctList);
				}
                // The incoming text is parsed as an integer key with the OS culture; if it does
                // not parse the key is 0, and if the key is absent the original text is kept. A
                // failed lookup earlier leaves no list, so the original text is kept as well.
                int iEnumValue = 0;
                Int32.TryParse(sEnumValue, System.Globalization.NumberStyles.Any, this.objDefaultCultureInfo, out iEnumValue);
                if ((fncRetval == GeneralCodes.S_OK) && dctList.ContainsKey(iEnumValue))
                {
                    // For example, the text "2" with a list holding keys 1 and 2 is replaced by
                    // the text stored under 2.
                    sEnumValue = dctList[iEnumValue];
                }
                
                
                // Reports S_OK unless an exception escapes; both callers ignore the result.
                fncRetval = GeneralCodes.S_OK;
			}
			catch (NullReferenceException exp)
			{
				DTGTrend.objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Critical,
													exp.Message + exp.StackTrace);
				throw;
			}
			catch (IndexOutOfRangeException exp)
			{
				DTGTrend.objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Critical,
													exp.Message + exp.StackTrace);
				throw;
			}

			return fncRetval;
		}
		#endregion GetEnumValue
		#region Attributes
		/// <summary>
		/// Attribute to get and set the Control property reference object
		/// </summary>
		internal DTGTrend ControlPropertyRef
		{
			// Must be set before RegisterObjItem or NotifyChanged, which both call into the
			// control.
			set{objDTGTrend = value;}
		}

		/// <summary>
		/// Attribute to get and set the Item string
		/// </summary>
		internal string ObjItemName
		{
			set	{strObjItemName = value;	}
		}
		/// <summary>
		/// Attribute to get and set the Item type
		/// </summary>
		internal PlotterObjectType ObjectItem_Typ
		{
			set	{enmObjectItemType = value;}
		}
		/// <summary>
		/// Attribute to get and set the Item number
		/// </summary>
		internal Int16 ObjectItem_nr
		{
			// Curve index passed to every control setter.
			set {sObjectItem = value;}
		}
		/// <summary>
		/// Attribute to get the Item cycle time
		/// </summary>
		internal Int16 CycleTime
		{
			// Only stored; RegisterObjItem takes its cycle time as a parameter instead.
			get	{	return sCycleTime;}
			set {sCycleTime = value;}
		}
		#endregion Attributes


		#region IView MEMBERS DEFINITION
		/// <summary>
		/// Implimentation of  iview Destroy function
		/// </summary>
		/// <returns></returns>
		 ViewResult IView.Destroy()
		{
			ViewResult viewRetval = ViewResult.E_FAIL;
			// Delegates to the public Destroy, which unregisters and clears the object.
			viewRetval = Destroy();
			return viewRetval;
		}
		/// <summary>
		/// Implimentation of  iview Hide function
		/// </summary>
		/// <returns></returns>
		 ViewResult IView.Hide()
		{
			return ViewResult.S_OK;
		}
		/// <summary>
		/// Implimentation of  iview notify changed function
		/// </summary>
		/// <param name="lAppletItemHandle"></param>
		/// <param name="bShadowValue"></param>
		/// <param name="lStateInfo"></param>
		/// <param name="lUserlong"></param>
		/// <returns></returns>
		 ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
		{
			// A failed data fetch is acknowledged without reading the value.
			if ((lStateInfo & STATE_FTL_FAILED) > 0)
			{
				// Failed getting data from DTGScanner
				return ViewResult.S_OK;
			}

			ViewResult vrtRetval = ViewResult.E_FAIL; 
			string strValue = String.Empty;
			try
			{
				// Notifications for other handles return E_FAIL.
				if (lAppletItemHandle == intObjectItemHandle)
				{
					// Read as text with the stored shadow flag, then translated through the
					// enumeration list when the format is FormatID_Enum.
					objAppletItemManager.fncGetAsString(intObjectItemHandle, ref strValue, blnShadow);

					if (enmObjItemFormatID == FormatId.FormatID_Enum)
					{
						// Logical
                        GetEnumValue(strObjItemName, ref strValue);
					}

					switch (enmObjectItemType)
					{
						// in case of signal data
						case PlotterObjectType.ObjectNameValue:
							// PC data is not plotted; the local copies give the delegate fixed
							// values, and EndInvoke waits until the control's thread has run it.
							if ((lStateInfo & STATE_FTL_PC_DATA)
								!= STATE_FTL_PC_DATA)
							{
								if (objDTGTrend.InvokeRequired == true) { Int16 snObjectItem = sObjectItem; string sValue = strValue; System.Windows.Forms.MethodInvoker meth = delegate {objDTGTrend.SetPlotValue(snObjectItem, sValue); }; IAsyncResult async = objDTGTrend.BeginInvoke(meth); objDTGTrend.EndInvoke(async); }
								else 
								objDTGTrend.SetPlotValue(sObjectItem, strValue);
							}
							break;
						// in case of unit data
						case PlotterObjectType.ObjectNameUnit:
							// Unit and limits are only pushed when the text differs from the
							// control's current one, by a case-sensitive culture comparison.
							if (string.Compare(objDTGTrend.GetUnit(sObjectItem), strValue) != 0)
							{
                                if (objDTGTrend.InvokeRequired == true) { Int16 snObjectItem = sObjectItem; string sValue = strValue; System.Windows.Forms.MethodInvoker meth = delegate { objDTGTrend.SetUnit(snObjectItem, sValue); }; IAsyncResult async = objDTGTrend.BeginInvoke(meth); objDTGTrend.EndInvoke(async); }

								else
                                objDTGTrend.SetUnit(sObjectItem, strValue);
							}
							break;
						// in case of status data
						case PlotterObjectType.ObjectNameStatus:
							if (string.Compare(objDTGTrend.GetDevStatusValue(sObjectItem), strValue) != 0)
							{
								// The status text is stored on the notifying thread; only the icon
								// refresh is marshalled, and only for a non-empty status.
								objDTGTrend.SetDevStatusValue(sObjectItem, strValue);
								if (!string.IsNullOrEmpty(strValue))
								{
                                    if (objDTGTrend.InvokeRequired == true) { Int16 snObjectItem = sObjectItem; System.Windows.Forms.MethodInvoker meth = delegate { objDTGTrend.SetStatusIcons(snObjectItem); }; IAsyncResult async = objDTGTrend.BeginInvoke(meth); objDTGTrend.EndInvoke(async); }
									else 
									objDTGTrend.SetStatusIcons(sObjectItem);
								}
							}
							break;
						// in case of HI Limit data
						case PlotterObjectType.ObjectNameMax:
							if (string.Compare(objDTGTrend.GetDevMaxValue(sObjectItem), strValue) != 0)
							{
                                if (objDTGTrend.InvokeRequired == true) { Int16 snObjectItem = sObjectItem; string sValue = strValue; System.Windows.Forms.MethodInvoker meth = delegate { objDTGTrend.SetDevMaxValue(snObjectItem, sValue); }; IAsyncResult async = objDTGTrend.BeginInvoke(meth); objDTGTrend.EndInvoke(async); }

								else
                                objDTGTrend.SetDevMaxValue(sObjectItem, strValue);
							}
							break;
						// in case of LO Limit data
						case PlotterObjectType.ObjectNameMin:
							if (string.Compare(objDTGTrend.GetDevMinValue(sObjectItem), strValue) != 0)
							{
                                if (objDTGTrend.InvokeRequired == true) { Int16 snObjectItem = sObjectItem; string sValue = strValue; System.Windows.Forms.MethodInvoker meth = delegate { objDTGTrend.SetDevMinValue(snObjectItem, sValue); }; IAsyncResult async = objDTGTrend.BeginInvoke(meth); objDTGTrend.EndInvoke(async); }

								else
                                objDTGTrend.SetDevMinValue(sObjectItem, strValue);
							}
							break;

							
						default:
							break;
					}
					// The first non-PC notification of a status, unit or limit item swaps its
					// registration for a shadow one with cycle time 0, and blnRegistered prevents
					// repeating it; the new handle replaces intObjectItemHandle, so later
					// notifications match it.
					if ((!blnRegistered)
						&& (((lStateInfo & STATE_FTL_PC_DATA)
								!= STATE_FTL_PC_DATA)
						&& (enmObjectItemType != PlotterObjectType.ObjectNameValue)))
					{
						if (intObjectItemHandle != 0)
						{
							objAppletItemManager.fncUnRegisterViewAtAppletItem(intObjectViewHandle, intObjectItemHandle, blnShadow);
						}
						objAppletItemManager.fncRegisterViewAtAppletItem(strObjItemName,
																		true,
																		intObjectViewHandle,
																		ref intObjectItemHandle,
																		0,
																		0);
						blnRegistered = true;
					}
					vrtRetval = ViewResult.S_OK;
				}

			}
			catch (NullReferenceException exp)
			{
				DTGTrend.objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Critical,
													exp.Message + exp.StackTrace);
				throw;
			}
			catch (InvalidCastException exp)
			{
				DTGTrend.objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Critical,
													exp.Message + exp.StackTrace);
			}
			catch(ArgumentException exp)
			{
				DTGTrend.objDebugger.DTGTraceMessage(COMPONENTNAME, Severity.Critical,
													exp.Message + exp.StackTrace);
			}
			return vrtRetval;
		}
		/// <summary>
		/// Implimentation of  iview setapplet manager function
		/// </summary>
		/// <param name="lViewHandle"></param>
		/// <param name="clsAppletItemManager"></param>
		/// <returns></returns>
		 ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
		{
			// Must run before RegisterObjItem and before Destroy can unregister, since both use
			// the manager and view handle stored here.
			intObjectViewHandle = lViewHandle;
			objAppletItemManager = clsAppletItemManager;
			return ViewResult.S_OK;
		}
		/// <summary>
		/// Implimentation of  iview show function
		/// </summary>
		/// <returns></returns>
		 ViewResult IView.Show()
		{
			return ViewResult.S_OK;
		}
		#endregion IView MEMBERS DEFINITION
	}
	#endregion SVDObjects
}
