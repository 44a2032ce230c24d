using System;
using System.Windows.Forms;

using System.Globalization;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// View that links the user curve control to the applet item manager. Item handles are kept per
    /// point, with index 0 for X and index 1 for Y, and one extra handle for the active point
    /// count.
    /// </summary>
    public sealed class ClsDTGUserCurv : IView
    {

        #region Constant Definitions

        const string CLASS_NAME = "ClsDTGUserCurv";

        #endregion


        #region Local Variables

        Int32 intMyViewHandle = 0;
        Int32[][] intMyItemHandle;
        Int32 intMyMaxHandle = 0;
        internal DTGUserCurve objmyControl = null;
        internal  IAppletItemManager myAppletRef = null;

        //Private Countrycode handle
        internal Int32 intPrivCountryCodeHdl = 0;

        #endregion Local Variables

        #region Private Methods

        /// <summary>
        /// Registers the active count item first, then the X and Y item of every point up to
        /// TabMaxNo. Point items are only registered if the count registration succeeds. The
        /// control is marked registered and visible only after all points are in.
        /// </summary>
        private GeneralCodes RegisterItems()
        {
            GeneralCodes usresSta = GeneralCodes.E_FAIL;
            int intMyLowerBond = 0;
            bool xSetFormat = false, ySetFormat = false;
            IDDManager ddManager = myAppletRef.DDManagInst;

            // for the datatype
            string dtName; DataTypeId dtId = 0; int dtSize = 0; FormatId frmtId = 0; string frmtStr = string.Empty;
            int nHdl = 0;

            //Get the number of UserCurve points configured
            intMyLowerBond = objmyControl.TabMaxNo;
            // There is one row per point, so the valid indices run from 0 to TabMaxNo - 1. All
            // later Get/Let index access depends on this size.
            intMyItemHandle = new Int32[intMyLowerBond][];

            string get_name = objmyControl.ObjectNameTabActNo;

            // The item names are built from these three names, so registration is skipped when any
            // of them is empty. UnRegisterItems runs the same check, so its point loop is skipped
            // in the same case.
            if (string.IsNullOrEmpty(get_name) || string.IsNullOrEmpty(objmyControl.ObjectNameX) || string.IsNullOrEmpty(objmyControl.ObjectNameY))
            {
                return GeneralCodes.E_FAIL;
            }

            try
            {
                usresSta = myAppletRef.fncRegisterViewAtAppletItem(
                    get_name, false, intMyViewHandle, ref intMyMaxHandle, 0, 0);


                if (usresSta == GeneralCodes.S_OK)
                {
                    for (int i = intMyItemHandle.GetLowerBound(0); i <= intMyItemHandle.GetUpperBound(0); i++)
                    {
                        intMyItemHandle[i] = new Int32[2];
                        // The point index is padded to two digits. For example, point 3 gives
                        // "<ObjectNameX>_03" and point 12 gives "<ObjectNameX>_12". Indices of 100
                        // or more get three digits with no padding.
                        if (i < 10)
                        {
                            // The index is formatted with the device culture, so
                            // objCurrentCultureInfo must already be set. SetAppletItemManagRef
                            // calls RegisterForCultureInfo before this method for that reason.
                            get_name = objmyControl.ObjectNameX + "_0" + i.ToString(objmyControl.objCurrentCultureInfo);
                        }
                        else
                        {
                            get_name = objmyControl.ObjectNameX + "_" + i.ToString(objmyControl.objCurrentCultureInfo);
                        }

                        usresSta = myAppletRef.fncRegisterViewAtAppletItem(
                           get_name, false, intMyViewHandle, ref intMyItemHandle[i][0], 0, 0);

                        if (usresSta != GeneralCodes.S_OK)//if we could not register to a particular item.. exit....
                        {
                            UnRegisterItems();
                            return GeneralCodes.S_OK;
                        }
                        else
                        {
                            // The display format is read from the first X item that reports a
                            // non-empty format string. All X points are assumed to share that
                            // format.
                            if (!xSetFormat)
                            {
                                usresSta = ddManager.GetEntryHandleByName("OBJECT", get_name, out  nHdl);
                                usresSta |= ddManager.GetObjectDataTypeInfo(nHdl, out dtName, out dtId, out dtSize, out frmtId, out frmtStr);
                                if (usresSta == GeneralCodes.S_OK && !string.IsNullOrEmpty(frmtStr))
                                {
                                    objmyControl.FormatX = frmtStr;
                                    xSetFormat = true;
                                }

                            }
                        }

                        if (i < 10)
                        {
                            get_name = objmyControl.ObjectNameY + "_0" + i.ToString(objmyControl.objCurrentCultureInfo);
                        }
                        else
                        {
                            get_name = objmyControl.ObjectNameY + "_" + i.ToString(objmyControl.objCurrentCultureInfo);
                        }
                        usresSta = myAppletRef.fncRegisterViewAtAppletItem(
                                get_name, false, intMyViewHandle, ref intMyItemHandle[i][1], 0, 0);
                        if (usresSta != GeneralCodes.S_OK)
                        {
                            UnRegisterItems();
                            return GeneralCodes.S_OK;
                        }
                        else
                        {
                            // Same as for X: the Y format is taken once, from the first Y item
                            // with a non-empty format string.
                            if (!ySetFormat)
                            {
                                usresSta = ddManager.GetEntryHandleByName("OBJECT", get_name, out  nHdl);
                                usresSta |= ddManager.GetObjectDataTypeInfo(nHdl, out dtName, out dtId, out dtSize, out frmtId, out frmtStr);
                                if (usresSta == GeneralCodes.S_OK & !string.IsNullOrEmpty(frmtStr))
                                {
                                    objmyControl.FormatY = frmtStr;
                                    ySetFormat = true;
                                }
                            }
                        }
                    }
                    objmyControl.bl_m_RegisterStatus = true;
                    objmyControl.bl_m_VisibleUserInterface = true;

                    // Pushes the new register and visibility state to the control. This happens
                    // only after every point item has been registered.
                    objmyControl.AssignProperties();

                }
                else
                {
                    UnRegisterItems();
                }
            }
            catch (NullReferenceException ex)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Releases every point handle and then the active count handle. The count handle is
        /// released even when the name check skips the point loop. The control is then marked
        /// unregistered.
        /// </summary>
        private GeneralCodes UnRegisterItems()
        {

            try
            {
                GeneralCodes usresSta = GeneralCodes.E_FAIL;

                string objNam = objmyControl.ObjectNameTabActNo;
                if (!string.IsNullOrEmpty(objNam) && !string.IsNullOrEmpty(objmyControl.ObjectNameX) && !string.IsNullOrEmpty(objmyControl.ObjectNameY))
                {
                    for (int i = intMyItemHandle.GetLowerBound(0); i <= intMyItemHandle.GetUpperBound(0); i++)
                    {
                        if (intMyItemHandle[i] == null)
                            continue;
                        usresSta = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyItemHandle[i][0], false);
                        usresSta = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyItemHandle[i][1], false);
                    }
                }
                // The count handle is released last and outside the name check, because it was
                // registered before any point item.
                usresSta = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMyViewHandle, intMyMaxHandle, false);

                objmyControl.bl_m_RegisterStatus = false;
                objmyControl.AssignProperties();
             
          
                return usresSta;

            }
            catch (NullReferenceException ex)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        #endregion

        #region Internal Methods
        
        /*******************************************************************
        *
        * Function Name: fncRegisterControlItem
        *
        * Description: This method is called to register the view at the 
        * applet item manager.
        *
        * Return Value:DRAVEVIO.DTM500.Plugins.GeneralCodes
        * The result of the registration is returned.  
        *
        * Remarks:
        *******************************************************************/

        internal GeneralCodes RegisterControlItem(IAppletItemManager clsAppletItemManager)
        {
            myAppletRef = clsAppletItemManager;

            GeneralCodes usrsRet = GeneralCodes.S_OK;
            // Register to DTM500 Applet if the item manager exists.

            try
            {
                if ((myAppletRef != null))
                    usrsRet = myAppletRef.fncRegisterView(this);
            }
            catch (NullReferenceException ex)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }

            return usrsRet;
        }
        /*******************************************************************
        *
        * Function Name: fncUnRegisterControlItem
        *
        * Description: This method is called to unregister the items and 
        * the view from the applet item manager.
        *
        * Return Value:DRAVEVIO.DTM500.Plugins.GeneralCodes
        * The result of unsubscription is returned.  
        *
        * Remarks:
        *
        *******************************************************************/
        internal GeneralCodes UnRegisterControlItem()
        {
            // Items are released before the view itself, while the view handle is still known to
            // the manager.
            try
            {
                GeneralCodes usresyslHwVersion = GeneralCodes.E_FAIL;
                //Unregister all the control items registered....
                usresyslHwVersion = UnRegisterItems();

                usresyslHwVersion = myAppletRef.fncUnRegisterView(this);

                return usresyslHwVersion;

            }
            catch (NullReferenceException ex)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }

        }



        /*******************************************************************
        *
        * Function Name: fncGet_UserCurveX
        *
        * Description: This method is called from Property procedure of Public 
        * property Read. This is used to get UserCurve X points.
        *
        * Return Value: string
        * Real Value of UserCurve X points. 
        *
        * Remarks:
        *******************************************************************/
        internal string Get_UserCurveX(int Index)
        {
            try
            {
                GeneralCodes sResult = GeneralCodes.E_FAIL;

                string retSHex = string.Empty;

                //Get the User Curve X point value as string
                sResult = myAppletRef.fncGetAsString(intMyItemHandle[Index][0], ref retSHex, false);

                if (sResult == GeneralCodes.S_OK)
                {
                    return retSHex;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (NullReferenceException ex)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return null;
            }
            catch (IndexOutOfRangeException indexEx)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, indexEx.Message + indexEx.StackTrace);

                return null;
            }
        }

        /*******************************************************************
            *
            * Function Name: fncLet_UserCurveX
            *
            * Description: This method from Property Procedure of Public Property
            * Write - This is used to set the UserCurve X point.
            *
            *
            * Return Value: 
            * void
            *
            * Remarks:
            *******************************************************************/
        internal void Let_UserCurveX(int Index, string New_Point)
        {
            try
            {
                GeneralCodes usResult = GeneralCodes.E_FAIL;
                // X is written with two decimals, as DTGUserCurveNew writes it.
                string cultureValue = DTGHelper.ConvertToCultureSpecificNumericValue(objmyControl.objCurrentCultureInfo, New_Point, 2);
                usResult = myAppletRef.fncPutValueAsString(intMyItemHandle[Index][0], cultureValue);

            }
            catch (NullReferenceException ex)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
            }
            catch (IndexOutOfRangeException)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, "IndexOutOfRangeException occured in Let_UserCurveX");
            }
        }

        /*******************************************************************
        * Function Name: fncGet_UserCurveY
        *
        * Description: This method is called from Property procedure of Public property
        * Read. This is used to read the user curve Y points.
        *
        * Return Value: string
        * Returns the UserCurve Y value.
        *
        * Remarks:
        *******************************************************************/
        internal string Get_UserCurveY(int Index)
        {

            try
            {
                GeneralCodes sResult = GeneralCodes.E_FAIL;

                string retSHex = string.Empty;

                //Get the User Curve Y point value as string
                sResult = myAppletRef.fncGetAsString(intMyItemHandle[Index][1], ref retSHex, false);

                if (sResult == GeneralCodes.S_OK)
                {
                    return retSHex;
                }
                else
                {
                    return string.Empty;
                }

            }
            catch (NullReferenceException ex)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return null;
            }
            catch (IndexOutOfRangeException indexEx)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, indexEx.Message + indexEx.StackTrace);

                return null;
            }
        }

        /*******************************************************************
            *
            * Function Name: fncLet_UserCurveY
            *
            * Description:This method is called from Property procedure of Public Property Write. This is used to set the UserCurve Y Values.
                
            *
            * Return Value: 
            * void
            *
            * Remarks:
            *******************************************************************/
        internal void Let_UserCurveY(int Index, string New_Point)
        {
            try
            {
                GeneralCodes usResult = GeneralCodes.E_FAIL;


                usResult = myAppletRef.fncPutValueAsString(intMyItemHandle[Index][1], New_Point);


            }
            catch (NullReferenceException ex)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
            }
            catch (IndexOutOfRangeException indexEx)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, indexEx.Message + indexEx.StackTrace);
            }
        }

        /*******************************************************************
        *
        * Function Name: fncGet_TabActNo
        *
        * Description: This method is called from Property procedure of Public 
        * property Read. This is used to get Table Actual number.
        * Return Value: double
        * Real Value of TabActNo. 
        *
        * Remarks:
        *******************************************************************/
        internal double Get_TabActNo()
        {
            try
            {
                GeneralCodes sResult = GeneralCodes.E_FAIL;

                string retSHex = string.Empty;

                //Get the actual table number as string
                sResult = myAppletRef.fncGetAsString(intMyMaxHandle, ref retSHex, false);

                if (sResult == GeneralCodes.S_OK)
                {
                    double dtemp=0f ;
                    // If TryParse fails, dtemp is left at 0, so an unparsable string returns 0.
                    double.TryParse(retSHex, System.Globalization.NumberStyles.Any, objmyControl.objCurrentCultureInfo, out dtemp);
                    return dtemp;
                    
                }
                else
                {
                    return 0d;
                }
            }
            catch (NullReferenceException ex)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
                return 0f;

            }
        }

        /*******************************************************************
            *
            * Function Name: fncLet_TabActNo
            *
            * Description: This method from Property Procedure of Public Property
            * Write - This is used to set the Table Actual number.
            *
            *
            * Return Value: 
            * void
            *
            * Remarks:
            *******************************************************************/
        internal void Let_TabActNo(int New_TabActNo)
        {
            try
            {
                GeneralCodes usResult = GeneralCodes.E_FAIL;

                usResult = myAppletRef.fncPutValueAsString(intMyMaxHandle, New_TabActNo.ToString(objmyControl.objCurrentCultureInfo));



            }
            catch (NullReferenceException ex)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);
            }
        }
        #endregion Internal Methods

        #region IView INTERFACE IMPLEMENTATIONS

        /*******************************************************************
        * Function Name:IView.fncDestroy
        * Description: This is called typically to release allocated resources. 
        * Commands to DTM500 Applets cannot be issued here. It is a must for all the 
        * applets to implement this method.
        *
        * Parameters Contained:
        * Return Value:
        *  DRAVEVIO.DTM500.Plugins.
        *
        * Remarks:
        *******************************************************************/
        ViewResult IView.Destroy()
        {
            return ViewResult.S_OK;
        }

        /*******************************************************************
        * Function Name:IView.fncHide
        * Description: Called from DTM500, this function is typically used to make Applet window 
        * invisible , when the Applet is no longer the "foreground" Applet.
        * Parameters Contained:
        * Return Value: (Eterm)
        *  DRAVEVIO.DTM500.Plugins.
        *
        * Remarks:
        *******************************************************************/
        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        /*******************************************************************
        * Function Name: IView.fncNotifyChanged
        * Description: The method will call DTM500's applet item manager service method "fncApplet" 
        * for getting the value of a given control . The subsequent access of value will be 
        * from the shadow memory.
        * This method should be provided in the UI code of the applet
        *
        * Parameters Contained:
        *lAppletItemHandle- Item handle of the changed control
        *bShadowValue -This parameter will always be true
        *lStateInfo- Contains information about the reason for the notification.
        *lUserLong- Client's user data which was specified at time of registration.
        *
        * Return Value:
        *( DRAVEVIO.DTM500.Plugins. )
        *
        * Remarks:
        *******************************************************************/
        ViewResult IView.NotifyChanged(Int32 lAppletItemHandle, bool bShadowValue, Int32 lStateInfo, Int32 lUserlong)
        {


            GeneralCodes fncRes = GeneralCodes.E_FAIL;
            string tempData = null;
            int i = 0;

            try
            {
                if (bShadowValue == false)
                {
                    //Check if the atcnum is changed
                    if (lAppletItemHandle == intMyMaxHandle)
                    {
                        fncRes = myAppletRef.fncGetAsString(intMyMaxHandle, ref tempData, false);

                        if (fncRes == GeneralCodes.S_OK)
                        {
                            int mTabActNum = 0;
                            int.TryParse(tempData, System.Globalization.NumberStyles.Any, objmyControl.objCurrentCultureInfo, out mTabActNum);

                            // Counts outside TabMinNo to TabMaxNo are not passed to the control.
                            // Instead the nearest limit is written back to the device. For
                            // example, with TabMaxNo 20, a value of 25 is written back as 20. That
                            // write may cause a further notification with the clamped value.
                            if (mTabActNum > objmyControl.TabMaxNo)
                            {
                                Let_TabActNo(objmyControl.TabMaxNo);
                            }
                            else if (mTabActNum < objmyControl.TabMinNo)
                            {
                                Let_TabActNo(objmyControl.TabMinNo);
                            }
                            else
                            {
                                int ActTabNum = 0;
                                // The count reaches the control only when the text parses as an
                                // integer. An unparsable value was read as 0 above and is handled
                                // by the range checks.
                                if (int.TryParse(tempData, System.Globalization.NumberStyles.Any, objmyControl.objCurrentCultureInfo, out ActTabNum))
                                    objmyControl.Let_TabActNo(EnumInput.EnmInputApplet, ActTabNum);
                            }
                        }
                    }
                    else
                    {
                        for (i = intMyItemHandle.GetLowerBound(0); i <= intMyItemHandle.GetUpperBound(0); i++)
                        {
                            // Rows are null until RegisterItems reaches them, for example after it
                            // stops part way through. Such rows are skipped.
                            if ((intMyItemHandle[i] as Array) != null)
                            {
                               
                                if (lAppletItemHandle == intMyItemHandle[i][0])
                                {
                                    fncRes = myAppletRef.fncGetAsString(intMyItemHandle[i][0], ref tempData, false);

                                    if (fncRes == GeneralCodes.S_OK)
                                    {
                                        objmyControl.Let_UserCurveX(i, EnumInput.EnmInputApplet, tempData);

                                        //exit from the loop
                                        i = intMyItemHandle.GetUpperBound(0);
                                    }
                                }
                                else if (lAppletItemHandle == intMyItemHandle[i][1])
                                {
                                    fncRes = myAppletRef.fncGetAsString(intMyItemHandle[i][1], ref tempData, false);

                                    if (fncRes == GeneralCodes.S_OK)
                                    {
                                        objmyControl.Let_UserCurveY(i, EnumInput.EnmInputApplet, tempData);
                                        //exit from the loop
                                        i = intMyItemHandle.GetUpperBound(0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                DTGUserCurve.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, ex.Message + ex.StackTrace);

                return ViewResult.E_FAIL;
            }
            return ViewResult.S_OK;
        }

        /*******************************************************************
        * Function Name:IView.fncSetAppletItemManagRef
        * Description: This function can be used to supply a viewobject with an AppletItemManager.
        * NOTE - This is not the function one has to implement in the UI code.
        *
        * Parameters Contained:
        * lViewHandle:- represents a Client's unique  handle to a View class of the Applet.
        * clsAppletItemManager - Reference to the AppletItemManager class of the Applet
        * Return Value:(Eterm)
        *  DRAVEVIO.DTM500.Plugins.
        *
        * Remarks:
        *******************************************************************/
        ViewResult IView.SetAppletItemManagRef(Int32 lViewHandle, IAppletItemManager clsAppletItemManager)
        {

            ViewResult fncResults = ViewResult.E_FAIL;

            intMyViewHandle = lViewHandle;

            // The culture must be set before RegisterItems, which formats the item names with it.
            // The result of this call does not change the OK that is returned.
            fncResults = (ViewResult)RegisterForCultureInfo();

            //register all the required items....
            RegisterItems();

            return ViewResult.S_OK;
        }

        /*******************************************************************
        * Function Name:IView.fncShow
        * Description: Called by DTM500, this function is typically used to make Applet window 
        * first visible , when this becomes the "foreground" Applet.
        * Parameters Contained:
        * Return Value:(Eterm)
        *  DRAVEVIO.DTM500.Plugins.
        * Remarks:
        *******************************************************************/
        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }
        #endregion IView


        #region Additional Methods


        /// <summary>
        /// Default LCID, used only if the manager does not supply a country code.
        /// </summary>
        internal int intCountryCode = 1033;
        /// <summary>
        /// Builds objCurrentCultureInfo from the device's private country code item. The culture is
        /// replaced only when both the handle lookup and the value read succeed. Otherwise the
        /// control keeps its previous culture.
        /// </summary>
        private GeneralCodes RegisterForCultureInfo()
        {
            GeneralCodes usReturn = GeneralCodes.E_FAIL;

            //Country Code
            usReturn = myAppletRef.GetItemHandle("&&private&&CountryCode", out intPrivCountryCodeHdl);
            if (usReturn == GeneralCodes.S_OK)
            {
                usReturn = myAppletRef.GetUIntValue(intPrivCountryCodeHdl, ref intCountryCode);
                if (usReturn == GeneralCodes.S_OK)
                {
                    // The CultureInfo(int) constructor throws for an LCID it does not know. That
                    // exception is not caught in this method.
                    objmyControl.objCurrentCultureInfo = new System.Globalization.CultureInfo(intCountryCode);
                }
            }
            return usReturn;
        }

        #endregion


    }

}
