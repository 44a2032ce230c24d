namespace DRAVEVIO.DTM500.Library
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Class that implements the IView COM interface and handles the user controls view space
    /// </summary>
    internal class DTGButterFlyView : IView
    {
        #region Constants

        /// <summary>User handle for Value</summary>
        private const int USERHANDLE_VALUE = 10;

        /// <summary>User handle for  Status</summary>
        private const int USERHANDLE_STATUS = 11;

        /// <summary>User handle for  leftUp</summary>
        private const int USERHANDLE_LEFT_UP = 12;

        /// <summary>User handle for  rightUp</summary>
        private const int USERHANDLE_RIGHT_UP = 13;

        /// <summary>User handle for  leftArchive</summary>
        private const int USERHANDLE_LEFT_ARCHIVE = 14;

        /// <summary>User handle for  rightArchive</summary>
        private const int USERHANDLE_RIGHT_ARCHIVE = 15;

        #endregion

        #region private members
        /// <summary>
        /// IDDManager object
        /// </summary>
        private IDDManager objDDM;

        /// <summary>
        /// CultureInfo object
        /// </summary>
        internal CultureInfo objCurrentCultureInfo;

        /// <summary>
        /// internal member for countrycode
        /// </summary>
        internal int intPrivCountryCodeHdl = 0;

        /// <summary>
        /// internal double country code holder
        /// </summary>
        internal double dblCountryCode = 1033; //English(US) (1033).By Default

        /// <summary>Internal View handle</summary>
        private int intMyViewHandle;

        /// <summary>Internel connection handle</summary>
        private int intMyConnectHandle;

        /// <summary>Internal member for left up item</summary>
        private int intMyItemLeftUpHandle;

        /// <summary>Internal member for right up item</summary>
        private int intMyItemRightUpHandle;

        /// <summary>Internal member for left archive item</summary>
        private int intMyItemLeftArchiveHandle;

        /// <summary>Internal member for right archive item</summary>
        private int intMyItemRightArchiveHandle;

        /// <summary>Internal member for  DTGButterFly</summary>
        private DTGButterFly objControl;

        /// <summary>
        /// For setting the culture info as english for numeric values
        /// </summary>
        private CultureInfo objCultureInfoEng = new CultureInfo(1033);

        /// <summary>
        /// Object Manager instance
        /// </summary>
        internal IAppletItemManager objMyAppletRef;

        /// <summary>
        /// Double for storing results
        /// </summary>
        private double dblResultInfo;
        #endregion

        /// <summary>
        /// check formation limit
        /// </summary>
        /// <param name="sObjectName">name of the object</param>
        /// <returns>status</returns>
        private bool CheckFormatLim(string sObjectName)
        {
            bool bRetVal = false;
            GeneralCodes lRetVal = GeneralCodes.S_OK;
            string sName = string.Empty;
            DataTypeId enumType;
            int lElements;
            FormatId enumFormatId;
            string sFormatInfo = string.Empty;
            int iObjectHandle = 0;

            try
            {
                lRetVal = objDDM.GetEntryHandleByName("OBJECT", sObjectName, out iObjectHandle);
                // Both calls feed one combined code. The type check below runs only when that code
                // equals OK.
                lRetVal |= objDDM.GetObjectDataTypeInfo(iObjectHandle, out sName, out enumType, out lElements, out enumFormatId, out sFormatInfo);
                if (lRetVal == GeneralCodes.S_OK)
                {
                    // Only integer and unsigned types are accepted, and only with the custom or
                    // EU_100 format. Any other type, or a failed lookup, returns false.
                    if ((enumType == DataTypeId.DataTypeId_Int) || (enumType == DataTypeId.DataTypeId_UInt) || (enumType == DataTypeId.DataTypeId_UInt) || (enumType == DataTypeId.DataTypeId_UInt))
                    {
                        if ((enumFormatId == FormatId.FormatId_VB) || (enumFormatId == FormatId.FormatID_Dec))
                        {
                            bRetVal = true;
                        }
                    }
                }

                return bRetVal;
            }
            catch (NullReferenceException ex)
            {
                // A missing reference here unregisters the whole view before the error is
                // reported. The caller then sees false, the same as an unsupported format.
                this.UnRegisterControlItem();
                this.objControl.objDlg.DTGErrorMsg(this.objControl.Name, SeverityLevel.Error, ex.Message);
                return false;
            }
        }

        #region Implicit Implementation IView Interface

        #region Public Functions

        /// <summary>
        /// this function Registers the control items
        /// </summary>
        /// <param name="clsAppletItemManager">object of IAppletItemManager interface</param>
        /// <returns>status of registering</returns>
        internal GeneralCodes RegisterControlItem(IAppletItemManager clsAppletItemManager)
        {
            //Register connection View
            this.objMyAppletRef = clsAppletItemManager;
            // The connection is registered with user handle 0. No case in NotifyChanged matches 0,
            // so its notifications are ignored.
            this.objMyAppletRef.fncRegisterViewAtAppletItem("&&private&&Connect", false, this.intMyViewHandle, ref this.intMyConnectHandle, 0, 0);

            return this.objMyAppletRef.fncRegisterView(this);
        }

        /// <summary>
        /// this function Registers the control object like CountryCode
        /// </summary>
        /// <returns>status</returns>
        private GeneralCodes RegisterForCultureInfo()
        {
            GeneralCodes lRetVal = GeneralCodes.S_OK;

            //Country COde register
            lRetVal = this.objMyAppletRef.fncRegisterViewAtAppletItem("&&private&&CountryCode", false, this.intMyViewHandle, ref this.intPrivCountryCodeHdl, 0, 0);

            //if retval is 0 proceed for registering for all other items
            if (lRetVal == GeneralCodes.S_OK)
            {
                // On success dblCountryCode is overwritten. Otherwise it keeps its default of
                // 1033, but objCurrentCultureInfo is not built from it.
                lRetVal = this.objMyAppletRef.fncGetUIntValue(this.intPrivCountryCodeHdl, ref this.dblCountryCode);

                if (lRetVal == GeneralCodes.S_OK)
                {
                    // The cast truncates the stored double, so 1031.0 gives the identifier 1031.
                    // An identifier the framework does not know makes the CultureInfo constructor
                    // throw.
                    this.objCurrentCultureInfo = new CultureInfo((int)this.dblCountryCode);
                    this.objControl.objDlg.DTGErrorMsg(this.objControl.Name, SeverityLevel.Informational, "Registeration to CountryCode-appletItem done");
                }
                else
                {
                    this.objControl.objDlg.DTGErrorMsg(this.objControl.Name, SeverityLevel.Informational, "Error in getting value from CountryCode-appletItem.");
                }
            }
            else
            {
                this.objControl.objDlg.DTGErrorMsg(this.objControl.Name, SeverityLevel.Informational, "Error                   in Registering to CountryCode-appletItem.");
            }

            // The country code handle is released on every path, right after one read. The
            // language is fixed when the view registers, and later country code changes do not
            // reach this view.
            this.objMyAppletRef.fncUnRegisterViewAtAppletItem(this.intMyViewHandle, this.intPrivCountryCodeHdl, false);

            return lRetVal;
        }

        /// <summary>
        /// register left up item
        /// </summary>
        /// <returns>status</returns>
        private GeneralCodes RegisterItemLeftUp()
        {
            GeneralCodes lRetvalue = GeneralCodes.S_OK;
            GeneralCodes lRetVal = GeneralCodes.S_OK;

            // The value starts as the failure code also returned by the catch block. Only the
            // accepted and parsed-number paths replace it with OK.
            lRetvalue = unchecked((GeneralCodes)(-2147467259));

            try
            {
                // USERHANDLE_LEFT_UP is passed back as lUserlong in NotifyChanged. That is how a
                // change is routed to the left up value.
                lRetVal = this.objMyAppletRef.fncRegisterViewAtAppletItem(this.objControl.ObjectNameLeftUp, false, this.intMyViewHandle, ref this.intMyItemLeftUpHandle, USERHANDLE_LEFT_UP, 0);

                if (lRetVal == GeneralCodes.S_OK)
                {
                    // A name that registers but has the wrong type or format is cleared. Returning
                    // here means it is never tried as a number.
                    if (!this.CheckFormatLim(this.objControl.ObjectNameLeftUp))
                    {
                        this.objControl.ObjectNameLeftUp = string.Empty;
                        // lRetvalue still holds the failure code at this point.
                        return lRetvalue;
                    }
                    else
                    {
                        lRetvalue = GeneralCodes.S_OK;
                        //this.objControl.ObjectNameLeftUp Object is Registered Successfuly
                        Trace.WriteLine(this.objControl.Name + " ObjectNameLeftUp is registered                                       successfuly");
                     }
                }
                else
                {
                    // If the name is not a data item, it is read as a fixed number using en-US
                    // rules whatever the display language. With NumberStyles.Any, "12.5" gives
                    // 12.5 and "1,000" gives 1000. Text that does not parse leaves the failure
                    // code in place.
                    if (double.TryParse(this.objControl.ObjectNameLeftUp, NumberStyles.Any, this.objCultureInfoEng.NumberFormat, out this.dblResultInfo))
                    {
                        this.objControl.LeftUpValue = this.dblResultInfo;
                        lRetvalue = GeneralCodes.S_OK;
                    }
                }

                return lRetvalue;
            }
            catch (NullReferenceException ex)
            {
                this.UnRegisterControlItem();
                this.objControl.objDlg.DTGErrorMsg(this.objControl.Name, SeverityLevel.Error, ex.Message);
                return unchecked((GeneralCodes)(-2147467259));
            }
        }

        /// <summary>
        /// register right up item
        /// </summary>
        /// <returns>status</returns>
        private GeneralCodes RegisterItemRightUp()
        {
            GeneralCodes lRetvalue = GeneralCodes.S_OK;
            GeneralCodes lRetVal = GeneralCodes.S_OK;

            lRetvalue = unchecked((GeneralCodes)(-2147467259));

            try
            {
                // USERHANDLE_RIGHT_UP is passed back as lUserlong in NotifyChanged for this item.
                lRetVal = this.objMyAppletRef.fncRegisterViewAtAppletItem(this.objControl.ObjectNameRightUp, false, this.intMyViewHandle, ref this.intMyItemRightUpHandle, USERHANDLE_RIGHT_UP, 0);

                if (lRetVal == GeneralCodes.S_OK)
                {
                    if (!(this.CheckFormatLim(this.objControl.ObjectNameRightUp)))
                    {
                        this.objControl.ObjectNameRightUp = string.Empty;
                        return lRetvalue;
                    }
                    else
                    {
                        lRetvalue = GeneralCodes.S_OK;
                        //this.objControl.ObjectNameRightUp Object is Registered Successfuly
                        Trace.WriteLine(this.objControl.Name + " ObjectNameRightUp is registered                                     successfuly");
                    }
                }
                else
                {
                    // This uses the same en-US fixed-number fallback as the left up item.
                    if (double.TryParse(this.objControl.ObjectNameRightUp, NumberStyles.Any, this.objCultureInfoEng.NumberFormat, out this.dblResultInfo))
                    {
                        this.objControl.RightUpValue = this.dblResultInfo;
                        lRetvalue = GeneralCodes.S_OK;
                    }
                }

                return lRetvalue;
            }
            catch (NullReferenceException ex)
            {
                this.UnRegisterControlItem();
                this.objControl.objDlg.DTGErrorMsg(this.objControl.Name, SeverityLevel.Error, ex.Message);
                return unchecked((GeneralCodes)(-2147467259));
            }
        }

        /// <summary>
        /// register left archive item
        /// </summary>
        /// <returns>status</returns>
        private GeneralCodes RegisterItemLeftArchive()
        {
            GeneralCodes lRetvalue = GeneralCodes.S_OK;
            GeneralCodes lRetVal = GeneralCodes.S_OK;

            lRetvalue = unchecked((GeneralCodes)(-2147467259));

            try
            {
                // USERHANDLE_LEFT_ARCHIVE routes this item's changes in NotifyChanged.
                lRetVal = this.objMyAppletRef.fncRegisterViewAtAppletItem(this.objControl.ObjectNameLeftArchive, false, this.intMyViewHandle, ref this.intMyItemLeftArchiveHandle, USERHANDLE_LEFT_ARCHIVE, 0);

                if (lRetVal == GeneralCodes.S_OK)
                {
                    if (!this.CheckFormatLim(this.objControl.ObjectNameLeftArchive))
                    {
                        // The archive name is cleared like the others when its type or format is
                        // not accepted.
                        this.objControl.ObjectNameLeftArchive = string.Empty;
                        return lRetvalue;
                    }
                    else
                    {
                        lRetvalue = GeneralCodes.S_OK;
                        //this.objControl.ObjectNameLeftArchive Object is Registered Successfuly
                        Trace.WriteLine(this.objControl.Name + " ObjectNameLeftArchive is registered                                 successfuly");
                    }
                }
                else
                {
                    if (double.TryParse(this.objControl.ObjectNameLeftArchive, NumberStyles.Any, this.objCultureInfoEng.NumberFormat, out this.dblResultInfo))
                    {
                        this.objControl.LeftArchiveValue = this.dblResultInfo;
                        lRetvalue = GeneralCodes.S_OK;
                    }
                }

                return lRetvalue;
            }
            catch (NullReferenceException ex)
            {
                this.UnRegisterControlItem();
                this.objControl.objDlg.DTGErrorMsg(this.objControl.Name, SeverityLevel.Error, ex.Message);
                return unchecked((GeneralCodes)(-2147467259));
            }
        }

        /// <summary>
        /// register right archive item
        /// </summary>
        /// <returns>status</returns>
        private GeneralCodes RegisterItemRightArchive()
        {
            GeneralCodes lRetvalue = GeneralCodes.S_OK;
            GeneralCodes lRetVal = GeneralCodes.S_OK;

            lRetvalue = unchecked((GeneralCodes)(-2147467259));

            try
            {
                // USERHANDLE_RIGHT_ARCHIVE routes this item's changes in NotifyChanged.
                lRetVal = this.objMyAppletRef.fncRegisterViewAtAppletItem(this.objControl.ObjectNameRightArchive, false, this.intMyViewHandle, ref this.intMyItemRightArchiveHandle, USERHANDLE_RIGHT_ARCHIVE, 0);

                if (lRetVal == GeneralCodes.S_OK)
                {
                    if (!this.CheckFormatLim(this.objControl.ObjectNameRightArchive))
                    {
                        // The archive name is cleared like the others when its type or format is
                        // not accepted.
                        this.objControl.ObjectNameRightArchive = string.Empty;
                        return lRetvalue;
                    }
                    else
                    {
                        lRetvalue = GeneralCodes.S_OK;
                        //this.objControl.ObjectNameRightArchive Object is Registered Successfuly
                    }
                }
                else
                {
                    if (double.TryParse(this.objControl.ObjectNameRightArchive, NumberStyles.Any, this.objCultureInfoEng.NumberFormat, out this.dblResultInfo))
                    {
                        this.objControl.RightArchiveValue = this.dblResultInfo;
                        lRetvalue = GeneralCodes.S_OK;
                    }
                }

                return lRetvalue;
            }
            catch (NullReferenceException ex)
            {
                this.UnRegisterControlItem();
                this.objControl.objDlg.DTGErrorMsg(this.objControl.Name, SeverityLevel.Error, ex.Message);
                return unchecked((GeneralCodes)(-2147467259));
            }
        }

        /// <summary>
        /// un register left up item
        /// </summary>
        /// <returns>status</returns>
        private GeneralCodes UnRegisterItemLeftUp()
        {
            //Unregister LeftUpItem
            return (GeneralCodes)this.objMyAppletRef.fncUnRegisterViewAtAppletItem(this.intMyViewHandle, this.intMyItemLeftUpHandle, true);
        }

        /// <summary>
        /// un register right up item
        /// </summary>
        /// <returns>status</returns>
        private GeneralCodes UnRegisterItemRightUp()
        {
             //Unregister RightUpItem
             return (GeneralCodes)this.objMyAppletRef.fncUnRegisterViewAtAppletItem(this.intMyViewHandle, this.intMyItemRightUpHandle, true);
        }

        /// <summary>
        /// un register left archive item
        /// </summary>
        /// <returns>status</returns>
        private GeneralCodes UnRegisterItemLeftArchive()
        {
            //Unregister LeftArchiveItem
            return (GeneralCodes)this.objMyAppletRef.fncUnRegisterViewAtAppletItem(this.intMyViewHandle, this.intMyItemLeftArchiveHandle, true);
        }

        /// <summary>
        /// un register right archive item
        /// </summary>
        /// <returns>status</returns>
        private GeneralCodes UnRegisterItemRightArchive()
        {
            //Unregister RightArchiveItem
            return (GeneralCodes)this.objMyAppletRef.fncUnRegisterViewAtAppletItem(this.intMyViewHandle, this.intMyItemRightArchiveHandle, true);
        }
        #endregion

        #region Property Access

        /// <summary>
        /// gets and sets instance of control inside view
        /// </summary>
        internal DTGButterFly SetControlRef
        {
            set
            {
                // The control must be set before the view manager reference, since registration
                // and notifications use objControl without a null check beyond the
                // NullReferenceException handlers.
                this.objControl = value;
            }
        }
        #endregion

        #region Internal Functions

        /// <summary>
        /// UnRegister left up,left achive,right up ,right archives and then unregister connection
        /// </summary>
        /// <returns>status</returns>
        internal GeneralCodes UnRegisterControlItem()
        {
            // Each item is unregistered with its own handle, whether or not that item registered.
            // Names that fell back to fixed numbers still have their handle passed here.
            this.UnRegisterItemLeftUp();
            this.UnRegisterItemRightUp();
            this.UnRegisterItemLeftArchive();
            this.UnRegisterItemRightArchive();

            //Register connection View.
            this.objMyAppletRef.fncRegisterViewAtAppletItem("&&private&&Connect", false, this.intMyViewHandle, ref this.intMyConnectHandle, 0, 0);

            //Deregister the View object.
            this.objMyAppletRef.fncUnRegisterView(this);

            // This always reports OK; the results of the unregister calls are ignored.
            return GeneralCodes.S_OK;
        }
        #endregion

        #region Interface Methods
        #region IV implicit

        /// <summary>
        /// This function destroys the view and its View Objects
        /// </summary>
        /// <returns>View Result</returns>
        ViewResult IView.Destroy()
        {
            // Nothing is released here. Unregistering the items and the view happens only through
            // UnRegisterControlItem.
            return ViewResult.S_OK;
        }

        /// <summary>
        /// This function hides the view elements from the applet part of Windows
        /// </summary>
        /// <returns>view result</returns>
        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// This function interprets the userdata parameter and invokes methods for reading the value of the data item, comparing them with the previous values and notifies all view objects for the new value
        /// </summary>
        /// <param name="lAppletItemHandle">AppletItem handle</param>
        /// <param name="bShadowValue">True if shadow value is used</param>
        /// <param name="lStateInfo">Error code value</param>
        /// <param name="lUserlong">User handle of connection</param>
        /// <returns>View Result sucess or Failure</returns>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            GeneralCodes lRetVal = GeneralCodes.S_OK;
            string sValue = string.Empty;

            try
            {
                string convertGetValue;
                // lUserlong is the user handle given at registration. Values with no case,
                // including 0 and USERHANDLE_VALUE or USERHANDLE_STATUS, fall through and still
                // return SUCCESS.
                switch (lUserlong)
                {
                    // case for LEFT UP item change
                    case USERHANDLE_LEFT_UP:
                        lRetVal = this.objMyAppletRef.fncGetAsString(this.intMyItemLeftUpHandle, ref sValue, false);
                        if (lRetVal == GeneralCodes.S_OK)
                        {
                            // The item text is formatted for the display culture, then compared
                            // with the configured name. The control value is written only when
                            // they differ.
                            convertGetValue = DTGHelper.ConvertToCultureSpecificNumericValue(this.objCurrentCultureInfo, sValue, 0);
                            if (!convertGetValue.Equals(this.objControl.ObjectNameLeftUp))
                            {
                                // The raw text is parsed with the display culture, not the en-US
                                // culture used for fixed numbers. Text the culture cannot parse
                                // throws FormatException, which this method does not catch.
                                this.objControl.LeftUpValue = Convert.ToDouble(sValue, this.objCurrentCultureInfo);
                            }
                        }

                        break;
                    // case for RIGHT UP item change
                    case USERHANDLE_RIGHT_UP:
                        lRetVal = this.objMyAppletRef.fncGetAsString(this.intMyItemRightUpHandle, ref sValue, false);
                        if (lRetVal == GeneralCodes.S_OK)
                        {
                            convertGetValue = DTGHelper.ConvertToCultureSpecificNumericValue(this.objCurrentCultureInfo, sValue, 0);
                            if (!convertGetValue.Equals(this.objControl.ObjectNameRightUp))
                            {
                                this.objControl.RightUpValue = Convert.ToDouble(sValue, this.objCurrentCultureInfo);
                            }                            
                        }

                        break;
                    // case for LEFT ARCHIVE item change
                    case USERHANDLE_LEFT_ARCHIVE:
                        lRetVal = this.objMyAppletRef.fncGetAsString(this.intMyItemLeftArchiveHandle, ref sValue, false);
                        if (lRetVal == GeneralCodes.S_OK)
                        {
                            convertGetValue = DTGHelper.ConvertToCultureSpecificNumericValue(this.objCurrentCultureInfo, sValue, 0);
                            if (!convertGetValue.Equals(this.objControl.ObjectNameLeftArchive))
                            {
                                this.objControl.LeftArchiveValue = Convert.ToDouble(sValue, this.objCurrentCultureInfo);
                            } 
                         }

                        break;
                    // case for RIGHT ARCHIVE item change
                    case USERHANDLE_RIGHT_ARCHIVE:
                        lRetVal = this.objMyAppletRef.fncGetAsString(this.intMyItemRightArchiveHandle, ref sValue, false);
                        if (lRetVal == GeneralCodes.S_OK)
                        {
                            convertGetValue = DTGHelper.ConvertToCultureSpecificNumericValue(this.objCurrentCultureInfo, sValue, 0);
                            if (!convertGetValue.Equals(this.objControl.ObjectNameRightArchive))
                            {
                                this.objControl.RightArchiveValue = Convert.ToDouble(sValue, this.objCurrentCultureInfo);
                            }                       
                        }

                        break;
                }

                return ViewResult.S_OK;
            }
            catch (NullReferenceException)
            {
                // A missing reference during a notification unregisters the whole view. No message
                // is shown, unlike the registration paths.
                this.UnRegisterControlItem();
                return ViewResult.E_FAIL;
            }
        }

        /// <summary>
        /// This function reads the instance of the owning Windows Forms control and saves it internally in order to operate with it in the forthcoming methods
        /// </summary>
        /// <param name="lViewHandle">Handle to the DTGButterFlyview registered with the double as the only member</param>
        /// <param name="clsAppletItemManager">Instance of the object manager</param>
        /// <returns>View Result sucess of failure</returns>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            ViewResult result = ViewResult.E_FAIL;
            // objMyAppletRef is read here, not taken from the clsAppletItemManager parameter, so
            // RegisterControlItem must have run first. SetControlRef must also be set first,
            // because every registration step below reads names from objControl.
            this.objDDM = this.objMyAppletRef.DDManagInst;

            this.intMyViewHandle = lViewHandle;

            //Register for culture info
            result = (ViewResult)this.RegisterForCultureInfo();

            // A failed country code lookup is only traced. Registration of the four items still
            // goes ahead, and objCurrentCultureInfo then stays unset.
            if(result != ViewResult.S_OK)
            {
                Trace.WriteLine("RegisterForCultureInfo failed");
            }

            // The four items are registered independently of each other. Their results are
            // ignored, so one name that fails leaves the other three linked.
            this.RegisterItemLeftUp();

            this.RegisterItemRightUp();

            this.RegisterItemLeftArchive();

            this.RegisterItemRightArchive();

            // This always reports SUCCESS, whatever the culture and item registrations returned.
            return ViewResult.S_OK;
        }

        /// <summary>
        /// This function shows the view elements to the applet part of Windows
        /// </summary>
        /// <returns> View Result </returns>
        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }
        #endregion
        #endregion
        #endregion
    }
}
