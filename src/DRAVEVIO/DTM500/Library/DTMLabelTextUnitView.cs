using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace DRAVEVIO.DTM500.Library
{
    internal class DTMLabelTextUnitView : IView
    {
        #region Private Members
        /// <summary>
        /// Format of the text item as reported by the data dictionary in RegisterItemText. Any
        /// value other than FormatID_String sends values through the culture-specific numeric
        /// conversion. FormatID_Enum makes NotifyChanged translate raw numbers into resource texts,
        /// and FormatId_VB makes it treat strFormatDataText as a composite format string.
        /// </summary>
        internal FormatId enmFormatText;
        /// <summary>
        /// Format of the unit item, filled by RegisterItemUnit. Only FormatID_Enum and FormatId_VB
        /// change the unit text; any other format shows the trimmed raw value as the caption.
        /// </summary>
        private FormatId enmFormatUnit;
        /// <summary>
        /// Declared length of the text item. PutAsString pads string values with spaces up to this
        /// length when there is no display item.
        /// </summary>
        private int intLengthText;
        /// <summary>
        /// Access level computed once in RegisterItemText from the write-protect flags, the cycle
        /// time, the user level and the OEM state. It is exposed through UserStatusText and decides
        /// whether ShadowStatusText reaches the control.
        /// </summary>
        internal UserStatus enmUserStatusText;
        /// <summary>
        /// User level read from the private UserLevel item at registration; NotifyChanged replaces
        /// it only for notifications that carry the suppress-business-rule flag.
        /// </summary>
        private SV4USER enmUserLevel;
        /// <summary>
        /// Handle of the private Connect item, registered only when CycleTimeText is greater than
        /// zero and released again by UnRegisterItemText.
        /// </summary>
        private int intMyConnectHandle;
        /// <summary>
        /// Mirrors the APPLETITEM_STATE_DIRTY bit of the most recent text-item notification and is
        /// read through DirtyState.
        /// </summary>
        private bool blnDirty;
        /// <summary>
        /// True when the text item was registered for its shadow value (CycleTimeText -1 or
        /// positive) and false for CycleTimeText 0. NotifyChanged refreshes the text only when the
        /// notification kind equals this value, or on a first open in device mode.
        /// </summary>
        private bool blnShadow;
        /// <summary>
        /// View handle received in SetAppletItemManagRef and passed to every register and
        /// unregister call of this view.
        /// </summary>
        private int intMylViewHandle;
        internal int intMylItemTextHandle;
        /// <summary>
        /// Zero unless ObjectNameDispVal is set. When non-zero, the display item takes over the
        /// shown text and PutAsString writes to it instead of to the text item.
        /// </summary>
        internal int intMylItemDispHandle;
        private int intMylItemUnitHandle;
        /// <summary>
        /// Format data of the unit item: the enumeration reference for FormatID_Enum, or the
        /// composite format string for FormatId_VB.
        /// </summary>
        private string strUnitFormat;
        /// <summary>
        /// Holds the handle of the private locked item registered in RegisterFdtLocked, not a user
        /// level; its notifications lock or unlock the control.
        /// </summary>
        private int intHdlUserLevel;
        private int intUserLevelHandle;
        /// <summary>
        /// Local copy of the DataSetStatus counter, passed by reference to the increment and
        /// decrement calls so it holds the latest value those calls return.
        /// </summary>
        private int intDataSetStatusCount;
        /// <summary>
        /// Format data of the text item: the enumeration reference for FormatID_Enum, or the
        /// composite format string for FormatId_VB.
        /// </summary>
        private string strFormatDataText;
        /// <summary>
        /// The control this view drives. It must be set through SetControlRef before registration,
        /// and UnRegisterControlItem sets it to null.
        /// </summary>
        private DTGLabelTextUnit myControl;
        internal IAppletItemManager myAppletRef;
        /// <summary>
        /// True only while Change writes the control text back. Notifications that arrive during
        /// that write take strOriginalText from strOriginalValueText instead of from the value just
        /// read.
        /// </summary>
        internal bool blnApplyingDisplayValChanges;
        /// <summary>
        /// When true, device-mode notifications for the display item leave the shadow and original
        /// baselines unchanged.
        /// </summary>
        internal bool blnUserchangingValues;
        private int privHdlDataSetStatus;
        private int privHdlDataSource;
        private int intDataModifiedHandle;
        private int intDataInvalidHandle;
        private int intDataInsecureHandle;
        /// <summary>
        /// Current data source read from the private CurrentSource item, compared with
        /// DATASOURCE_IN_FILE (1) and DATASOURCE_IN_DEVICE (2). Any other value leaves the
        /// baselines untouched in every branch that checks it.
        /// </summary>
        internal int intDataSet;
        private int privHdlSaveToDataDatabaseActive;
        /// <summary>
        /// Mirrors the private SaveToDatabaseActive item. Change reads it to decide whether the
        /// baselines are reset at once or whether a save is still running.
        /// </summary>
        internal bool blnSaveToDatabaseActive;
        /// <summary>
        /// Set by Change when a commit for a display item arrives while a save is active. While it
        /// is true, display-item notifications in device mode keep the current baselines.
        /// </summary>
        internal bool blnSavingisStillActive;
        private int intPrivImportHdl;
        /// <summary>
        /// Whether an import is running. It switches the text-item branch of NotifyChanged and the
        /// end of SetAppletItemManagRef to comparing old and current values for the modified icon,
        /// and makes Change write the value only once.
        /// </summary>
        private bool blnImportInProces;
        /// <summary>
        /// Culture built from the country code in GetCultureInfoHandle. Every numeric parse and
        /// format in this class uses its NumberFormat, so it must exist before any value is read.
        /// </summary>
        internal CultureInfo objCurrentCultureInfo;
        internal int intPrivCountryCodeHdl;
        /// <summary>
        /// intMinHdl and intMaxHdl are the items named "&amp;&amp;CurrentLimitMin&amp;&amp;" or
        /// "&amp;&amp;CurrentLimitMax&amp;&amp;" followed by the text object name. intMinObjHdl and
        /// intMaxObjHdl are the limit objects named by MinLimt and MaxLimt, whose values are copied
        /// into the first pair.
        /// </summary>
        private int intMinHdl;
        private int intMaxHdl;
        private int intMaxObjHdl;
        private int intMinObjHdl;
        /// <summary>
        /// Result of UpdateOEMAccess; RegisterItemText lets a PLANNINGENGINEER write only while
        /// this is true.
        /// </summary>
        private bool blnOEMAllowed;
        private int intOEMHandle;
        /// <summary>
        /// True when the text item carries Flags_OemService. It decides the flag argument that
        /// NotifyChanged passes to UpdateOEMAccess.
        /// </summary>
        private bool blnOEMFlag;
        /// <summary>
        /// Records that the locked item locked the control, so an unlock happens only after a lock
        /// and an initial false value does nothing.
        /// </summary>
        private bool blnFDTCheck;
        /// <summary>
        /// Last value read from the Connect item. A notification with the same value returns early,
        /// and only the value 2 switches the connect-status text on.
        /// </summary>
        internal int intConnectState;
        /// <summary>
        /// Set when the data source switches to device mode. A later discard in Change restores the
        /// item's current value instead of the saved view text, and clears this flag.
        /// </summary>
        internal bool blnInDeviceBeforeDataset;
        /// <summary>
        /// Recomputed at the start of every NotifyChanged, so it is true only for the one
        /// notification that reports a source change while intDataSet is device mode.
        /// </summary>
        private bool blnFirstOpenInDevice;
        #endregion Private Members

        /// <summary>
        /// Signature used to queue SwitchConnectStatusText on the control's thread through
        /// BeginInvoke.
        /// </summary>
        public delegate void AsynchDelegate(bool value);

        #region WorkServices from IView
        /// <summary>
        /// Does no work; the registrations are released through UnRegisterControlItem instead.
        /// </summary>
        ViewResult IView.Destroy()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Hide and Show do no work and always return S_OK.
        /// </summary>
        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }
        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }
        /// <summary>
        /// Handles a change of any item this view is registered at by comparing lAppletItemHandle
        /// with each stored handle in turn; the first match wins and an unknown handle falls
        /// through to S_OK. Only a NullReferenceException is caught, and it is the only path that
        /// returns E_FAIL. Early returns in the unit, user-level and connect branches also return
        /// S_OK.
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserLong)
        {
            ViewResult result = ViewResult.E_FAIL;
            GeneralCodes gcStatus;
            int iUserLevel = 0;
            // for Format "About" property of the object (Internal Text Box) 
            //that is to be shown in Local control.
            string schemaAbout = string.Empty;
            // Data type of the Item under consideration  - for Format "DataType" property from IDD.
            DataTypeId enmDataType = DataTypeId.DataTypeId_Int;
            // Length that is to be shown in Local control - for Format "Length" property from IDD.
            int iLength = 0;
            // Format of the data which is to be shown in Local control - for Format "Format" property from IDD.
            FormatId enmFormat = FormatId.FormatID_Dec;
            // Format Data of the Item under consideration for Format "FormatData" property from IDD.
            string schemaFormatData = string.Empty;
            // double variable for checking numeric value of dataTytpe
            double dbnumvalue = 0.0;
            // dictionery object to hold enumarationvalues of labelTextUnit 
            Dictionary<int, string> dirEnumRefernce = new Dictionary<int, string>();
            string strReferenceData;
            string strVarValueLimit;
            int intVarValue;
            string strVarValueLimitMin;
            bool blnOEMValue;
            string strVarValueText = string.Empty;
            string strDispValueText = string.Empty;
            int currentSourceDataImport;
            int intAppletItemHandle;
            string strVarValueShadowText;
            string strModified;
            bool blnFdtLockedValue;
            try
            {
                // Using Not-Load Persistent Sources logic
                if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE) != 0 && intDataSet == DATASOURCE_IN_DEVICE)
                {
                    blnFirstOpenInDevice = true;
                    blnInDeviceBeforeDataset = true;
                }
                else
                {
                    blnFirstOpenInDevice = false;
                }
                // Display-item notifications: a shadow notification only refreshes
                // strOriginalShadowText, while a data notification updates the shown text and,
                // depending on the source, the baselines.
                if (lAppletItemHandle == intMylItemDispHandle)
                {
                    if (bShadowValue)
                    {
                        // get shadow value of display value 
                        gcStatus = myAppletRef.fncGetAsString(intMylItemDispHandle, ref strDispValueText, true);
                        // Surrounding whitespace is removed first, then any NUL padding at the
                        // ends.
                        strDispValueText = strDispValueText.Trim();
                        strDispValueText = strDispValueText.Trim(new Char[] { '\0' });
                        if (enmFormatText != FormatId.FormatID_String)
                        {
                            //If format is not ASCII, we should format the numeric value which has been read  with Local numeric format.
                            //This will ensure that we should be able write save the locally entered numeric values.
                            strOriginalShadowText = DTGHelper.ConvertToCultureSpecificNumericValue(this.objCurrentCultureInfo, strDispValueText, this.myControl.SetPrecision);
                        }
                        else
                        {
                            strOriginalShadowText = strDispValueText;
                        }
                    }
                    else
                    {
                        // get DataValue of display value 
                        gcStatus = myAppletRef.fncGetAsString(intMylItemDispHandle, ref strDispValueText, false);
                        strDispValueText = strDispValueText.Trim();
                        strDispValueText = strDispValueText.Trim(new Char[] { '\0' });
                        // For Int, Double and Float items the text is parsed with the culture and
                        // printed again, so the shown form follows the culture. Example with
                        // culture 1033: "3.50" becomes 3.5 and is shown as "3.5". Text that does
                        // not parse is kept as read.
                        if (IsNumericDatatype())
                        {
                            if ((!double.TryParse(strDispValueText, NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dbnumvalue)))
                            {
                            }
                            else
                            {
                                strDispValueText = dbnumvalue.ToString(this.objCurrentCultureInfo.NumberFormat);
                            }
                            // A failed parse leaves dbnumvalue at 0.0, so this test fires only for
                            // text that parsed as NaN; the following Contains test also catches
                            // upper-case "NAN" text that did not parse.
                            if (double.IsNaN(dbnumvalue))
                            {
                                // setting the label "Text" to "-/-" when DDS file contains <NAN/> for any data item.
                                strDispValueText = "-/-";
                            }
                            if (!string.IsNullOrEmpty(strDispValueText) && strDispValueText.Contains("NAN"))
                            {
                                // setting the label "Text" to "-/-" when DDS file contains <NAN/> for any data item.
                                strDispValueText = "-/-";
                            }
                        }
                        // Notifications can arrive off the control's thread; BeginInvoke queues
                        // the text update and returns without waiting for it.
                        if (myControl.InvokeRequired)
                        {
                            myControl.BeginInvoke((DTGLabelTextUnit.SetTextDelegate)myControl.CallSetText, new object[] { strDispValueText.Trim(new Char[] { '\0' }) });
                        }
                        else
                        {
                            myControl.CallSetText(strDispValueText.Trim(new Char[] { '\0' }));
                        }
                        // On a source change the control's current text becomes
                        // strOriginalValueText, the base from which file mode derives
                        // strOriginalText.
                        if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE) != 0)
                        {
                            strOriginalValueText = this.myControl.strText;
                        }
                        // In file mode strOriginalText is always derived from
                        // strOriginalValueText; in device mode the branch below chooses the source
                        // of the baselines.
                        if (intDataSet == DATASOURCE_IN_FILE)
                        {
                            if (enmFormatText != FormatId.FormatID_String)
                            {
                                strOriginalText = DTGHelper.ConvertToCultureSpecificNumericValue_Internal(objCurrentCultureInfo, strOriginalValueText, this.myControl.SetPrecision);
                            }
                            else
                            {
                                strOriginalText = strOriginalValueText;
                            }
                        }
                        //In-device Things
                        else if (intDataSet == DATASOURCE_IN_DEVICE)
                        {
                            strVarValueShadowText = null;
                            gcStatus = myAppletRef.fncGetAsString(intMylItemDispHandle, ref strVarValueShadowText, false);
                            // During Change's write the baseline comes from strOriginalValueText.
                            // Otherwise, unless the user is editing or a save is still active,
                            // both shadow and original baselines follow the display text just
                            // read.
                            if (blnApplyingDisplayValChanges)
                            {
                                if (enmFormatText != FormatId.FormatID_String)
                                {
                                    //If format is not ASCII, we should format the numeric value which has been read  with Local numeric format.
                                    //This will ensure that we should be able write save the locally entered numeric values.
                                    strOriginalText = DTGHelper.ConvertToCultureSpecificNumericValue_Internal(objCurrentCultureInfo, strOriginalValueText, this.myControl.SetPrecision);
                                }
                                else
                                {
                                    strOriginalText = strOriginalValueText;
                                }
                            }
                            else if (!blnUserchangingValues && !blnSavingisStillActive)
                            {
                                strOriginalShadowText = strDispValueText;
                                if (enmFormatText != FormatId.FormatID_String)
                                {
                                    strOriginalText = DTGHelper.ConvertToCultureSpecificNumericValue_Internal(objCurrentCultureInfo, strDispValueText, this.myControl.SetPrecision);
                                }
                                else
                                {
                                    strOriginalText = strDispValueText;
                                }
                            }
                        }
                        // Called after the baselines are stored, so it works on the values just
                        // set.
                        this.myControl.NormalLogicforModifiedIcon();
                    }
                }
                else if (lAppletItemHandle == intMaxObjHdl)
                {
                    // Only the limit object's type is read here; the out values overwrite the
                    // local schema variables and are not kept.
                    gcStatus = myAppletRef.DDManagInst.GetObjectDataTypeInfo(myControl.MaxLimt, out schemaAbout, out enmDataType, out iLength, out enmFormat, out schemaFormatData);
                    if (enmDataType == DataTypeId.DataTypeID_Float || enmDataType == DataTypeId.DataTypeId_Double || enmDataType == DataTypeId.DataTypeId_Int)
                    {
                        // A float, double or Signed32 limit is copied from the limit object into
                        // the CurrentLimitMax item of this view as text, so that each is read and
                        // written with its own type (the CurrentLimitMax item has the text item's
                        // type). Other types are ignored.
                        strVarValueLimit = string.Empty;
                        gcStatus = myAppletRef.fncGetAsString(intMaxObjHdl, ref strVarValueLimit, false);
                        gcStatus = myAppletRef.fncPutValueAsString(intMaxHdl, strVarValueLimit);
                    }
                }
                else if (lAppletItemHandle == intMinObjHdl)
                {
                    // Same copy as the maximum branch: a Float, Double or Int value of the MinLimt
                    // object is written as text into the CurrentLimitMin item; other types are
                    // ignored.
                    gcStatus = myAppletRef.DDManagInst.GetObjectDataTypeInfo(myControl.MinLimt, out schemaAbout, out enmDataType, out iLength, out enmFormat, out schemaFormatData); 
                    if (enmDataType == DataTypeId.DataTypeID_Float || enmDataType == DataTypeId.DataTypeId_Double || enmDataType == DataTypeId.DataTypeId_Int)
                    {
                        strVarValueLimitMin = string.Empty;
                        gcStatus = myAppletRef.fncGetAsString(intMinObjHdl, ref strVarValueLimitMin, false);
                        gcStatus = myAppletRef.fncPutValueAsString(intMinHdl, strVarValueLimitMin);
                    }
                }
                else if (lAppletItemHandle == intOEMHandle)
                {
                    // The OEM item's value goes to UpdateOEMAccess. Example: with blnOEMFlag true
                    // and value false, blnOEMAllowed becomes false; with blnOEMFlag false it
                    // becomes true whatever the value.
                    blnOEMValue = false;
                    gcStatus = myAppletRef.fncGetBooleanValue(intOEMHandle, ref blnOEMValue);
                    //If the event is from a Flag that enables OEM access
                    if (blnOEMFlag)
                    {
                        UpdateOEMAccess(blnOEMValue, true);
                    }
                    else //the eventmentioned that the PL_OemAccess_U16 is being changed
                    {
                        UpdateOEMAccess(blnOEMValue, false);
                    }
                }
                else if (lAppletItemHandle == intPrivImportHdl)
                {
                    // The data value (not the shadow) of ImportActive is read into
                    // blnImportInProces, which the text branch consults for the modified icon.
                    gcStatus = myAppletRef.fncGetBoolean(intPrivImportHdl, ref blnImportInProces, false);
                }
                else if (lAppletItemHandle == intMylItemTextHandle)
                {
                    // Text-item notifications: a shadow notification first stores the converted
                    // shadow baseline before the refresh below is considered.
                    if (bShadowValue)
                    {
                        gcStatus = myAppletRef.fncGetAsString(intMylItemTextHandle, ref strVarValueText, true);
                        strVarValueText = strVarValueText.Trim();
                        strVarValueText = strVarValueText.Trim(new Char[] { '\0' });
                        if (enmFormatText != FormatId.FormatID_String)
                        {
                            //If format is not ASCII, we should format the numeric value which has been read  with Local numeric format.
                            //This will ensure that we should be able write save the locally entered numeric values.
                            strOriginalShadowText = DTGHelper.ConvertToCultureSpecificNumericValue_Internal(objCurrentCultureInfo, strVarValueText, this.myControl.SetPrecision);
                        }
                        else
                        {
                            strOriginalShadowText = strVarValueText;
                        }
                    }

                    // Means that the Item was already registered successfully for the Display value.
                    // (It would have happened if the data type was Bit Enumeration or Enumeration )
                    // Or 
                    // Applying the View text changes even to Data value so that the 
                    // it updates the Shadow value as well 
                    // immediately after the "Discard" or "Save"
                    if (intMylItemDispHandle == 0 && blnShadow == bShadowValue || (intMylItemDispHandle == 0 && blnFirstOpenInDevice == true))
                    {
                        // On the first open in device mode the shadow value is read regardless of
                        // the notification kind; otherwise the notification kind chooses shadow or
                        // data value.
                        if (!blnFirstOpenInDevice)
                        {
                            gcStatus = myAppletRef.fncGetAsString(intMylItemTextHandle, ref strVarValueText, bShadowValue);
                        }
                        else
                        {
                            gcStatus = myAppletRef.fncGetAsString(intMylItemTextHandle, ref strVarValueText, true);
                        }
                        if (gcStatus == GeneralCodes.S_OK)
                        {
                            strVarValueText = strVarValueText.Trim();
                            strVarValueText = strVarValueText.Trim(new Char[] { '\0' });

                            #region Converting the string to text of enumeration
                            // Type information is read here only if the text format is still None
                            // and no format data is known, so the switch below has a format to
                            // work with.
                            if (strFormatDataText == null && enmFormatText == FormatId.FormatId_None)
                            {
                                gcStatus = gcStatus | myAppletRef.DDManagInst.GetObjectDataTypeInfo(myControl.ObjectNameText, out schemaAbout, out enmDataTypeText, out intLengthText, out enmFormatText, out strFormatDataText);
                            }
                            switch (enmFormatText)
                            {
                                // The raw value is parsed as an integer and looked up in the
                                // enumeration table. Example: "2" with entry 2 shows the resource
                                // text of that entry; a value missing from the table keeps the
                                // number; text that does not parse looks up key 0.
                                case FormatId.FormatID_Enum:
                                    // collecting the enumaration informtaion

                                    strReferenceData = this.myControl.ObjectNameText;
                                    gcStatus = myAppletRef.DDManagInst.GetEnumerationData(strFormatDataText, out strReferenceData, out dirEnumRefernce);

                                    if (gcStatus == GeneralCodes.S_OK)
                                    {
                                        intVarValue = 0;
                                        int.TryParse(strVarValueText, out intVarValue);
                                        if (dirEnumRefernce.ContainsKey(intVarValue))
                                        {
                                            //setting the correct text to LabelTextUnit
                                            strVarValueText = this.myControl.TextFromResource(dirEnumRefernce[intVarValue]);
                                        }
                                    }
                                    break;
                                // For Dec, Hex and VB a NaN value is shown as "-/-". For VB the
                                // format data is used as a composite format string whose single
                                // argument is the value as text, so numeric format specifiers have
                                // no effect on it; "{0} s" with "5" gives "5 s".
                                case FormatId.FormatID_Dec:
                                case FormatId.FormatID_Hex:
                                case FormatId.FormatId_VB:
                                    //checking for numeric value of the data-type.
                                    dbnumvalue = 0.0;
                                    double.TryParse(strVarValueText, NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dbnumvalue);
                                    if (double.IsNaN(dbnumvalue))
                                    {
                                        // setting the label "Text" to "-/-" when DDS file contains <NAN/> for any data item.
                                        strVarValueText = "-/-";
                                    }
                                    else if (enmFormatText == FormatId.FormatId_VB)
                                    {
                                        if (gcStatus == GeneralCodes.S_OK)
                                        {
                                            //In case of format "DateAndTime" the value is formatted with the help of FormatData
                                            strVarValueText = string.Format(objCurrentCultureInfo, strFormatDataText, strVarValueText);
                                        }
                                    }
                                    break;
                            }
                            #endregion
                        }

                        // Runs after the enumeration and VB formatting: numeric types are parsed
                        // and printed again in the culture, and NaN or "NAN" text is shown as
                        // "-/-". Formatted text that no longer parses is kept as it is.
                        if (enmDataTypeText == DataTypeId.DataTypeId_Double ||
                            enmDataTypeText == DataTypeId.DataTypeId_Int ||
                            enmDataTypeText == DataTypeId.DataTypeId_Int ||
                            enmDataTypeText == DataTypeId.DataTypeID_Float)
                        {
                            if ((!double.TryParse(strVarValueText, NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dbnumvalue)))
                            {
                            }
                            else
                            {
                                strVarValueText = dbnumvalue.ToString(this.objCurrentCultureInfo.NumberFormat);
                            }
                            if (double.IsNaN(dbnumvalue))
                            {
                                // setting the label "Text" to "-/-" when DDS file contains <NAN/> for any data item.
                                strVarValueText = "-/-";
                            }
                            if (!string.IsNullOrEmpty(strVarValueText) && strVarValueText.Contains("NAN"))
                            {
                                // setting the label "Text" to "-/-" when DDS file contains <NAN/> for any data item.
                                strVarValueText = "-/-";
                            }
                        }
                        // Trailing blanks are removed for string items; they are the counterpart
                        // of the padding PutAsString adds up to intLengthText.
                        if (enmDataTypeText == DataTypeId.DataTypeId_String)
                        {
                            strVarValueText = strVarValueText.TrimEnd(' ');
                        }
                        if (myControl.InvokeRequired)
                        {
                            myControl.BeginInvoke((DTGLabelTextUnit.SetTextDelegate)myControl.CallSetText, new object[] { strVarValueText });
                        }
                        else
                        {
                            myControl.CallSetText(strVarValueText);
                        }
                        if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE) != 0)
                        {
                            strOriginalValueText = this.myControl.strText;
                        }
                        // The data source is read again on every text refresh. In file mode
                        // strOriginalText is derived from strOriginalValueText; in device mode the
                        // shadow value is read again and becomes the base of strOriginalText.
                        gcStatus = myAppletRef.GetUIntValue(privHdlDataSource, ref intDataSet);
                        if (gcStatus == GeneralCodes.S_OK)
                        {
                            if (intDataSet == DATASOURCE_IN_FILE)
                            {
                                if (enmFormatText != FormatId.FormatID_String)
                                {
                                    //If format is not ASCII, we should format the numeric value which has been read  with Local numeric format.
                                    //This will ensure that we should be able write save the locally entered numeric values.
                                    strOriginalText = DTGHelper.ConvertToCultureSpecificNumericValue_Internal(objCurrentCultureInfo, strOriginalValueText, this.myControl.SetPrecision);
                                }
                                else
                                {
                                    strOriginalText = strOriginalValueText;
                                }
                            }
                            //In-device Things
                            else if (intDataSet == DATASOURCE_IN_DEVICE)
                            {
                                gcStatus = myAppletRef.fncGetAsString(intMylItemTextHandle, ref strOriginalShadowText, true);
                                strOriginalShadowText = strOriginalShadowText.Trim();
                                strOriginalShadowText = strOriginalShadowText.Trim(new Char[] { '\0' });
                                if (enmFormatText != FormatId.FormatID_String)
                                {
                                    //If format is not ASCII, we should format the numeric value which has been read  with Local numeric format.
                                    //This will ensure that we should be able write save the locally entered numeric values.
                                    strOriginalText = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strOriginalShadowText, this.myControl.SetPrecision);
                                }
                                else
                                {
                                    strOriginalText = strOriginalShadowText;
                                }
                            }
                        }
                    }
                    // Updated on every text-item notification, whether or not the text was
                    // refreshed above.
                    if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_DIRTY) != 0)
                    {
                        blnDirty = true;
                    }
                    else//if BlnDirty is not true then if we read something, it will be written in File-mode too. So essentially assigning it to false.
                    {
                        blnDirty = false;
                    }
                    // Outside an import the control's icon logic runs. During an import the item's
                    // old value is compared with the current text, and a writable control whose
                    // icon is None is marked Modified; the counter is updated before SetIcon
                    // changes, so the previous icon is passed as None.
                    if (!blnImportInProces)
                    {
                        this.myControl.NormalLogicforModifiedIcon();
                    }
                    else
                    {
                        strModified = string.Empty;
                        gcStatus = myAppletRef.fncGetAsStringOldValue(intMylItemTextHandle, ref strModified);
                        if (gcStatus == GeneralCodes.S_OK && string.Compare(strModified, strVarValueText) != 0)
                        {
                            if (!this.myControl.ReadOnly && this.myControl.SetIcon == ParameterIcon.None)
                            {
                                UpdateDataChangeStatus(ParameterIcon.Modified, this.myControl.SetIcon);
                                this.myControl.SetIcon = ParameterIcon.Modified;
                                this.myControl.WriteToolTipIcon(MODIFIED);
                            }
                        }
                    }
                }
                else if (lAppletItemHandle == intMylItemUnitHandle)
                {
                    // Unit notifications that carry the suppress-business-rule flag are ignored
                    // completely.
                    if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE) != 0)
                    {
                        return ViewResult.S_OK;
                    }
                    gcStatus = myAppletRef.fncGetAsString(intMylItemUnitHandle, ref strVarValueText, bShadowValue);

                    if (gcStatus == GeneralCodes.S_OK)
                    {
                        strVarValueText = strVarValueText.Trim();
                        strVarValueText = strVarValueText.Trim(new Char[] { '\0' });
                        // FormatID_Enum maps the unit's raw number to a resource text through
                        // strUnitFormat, and FormatId_VB formats the raw text with strUnitFormat;
                        // the result goes to both the caption and the unit text ID.
                        switch (enmFormatUnit)
                        {
                            case FormatId.FormatID_Enum:
                                strReferenceData = this.myControl.ObjectNameUnit;
                                gcStatus = myAppletRef.DDManagInst.GetEnumerationData(strUnitFormat, out strReferenceData, out dirEnumRefernce);
                                if (gcStatus == GeneralCodes.S_OK)
                                {
                                    intAppletItemHandle = 0;
                                    int.TryParse(strVarValueText, out intAppletItemHandle);
                                    if (dirEnumRefernce.ContainsKey(intAppletItemHandle))
                                    {
                                        //setting the correct text to LabelTextUnit
                                        strVarValueText = this.myControl.TextFromResource(dirEnumRefernce[intAppletItemHandle]);
                                    }
                                }
                                break;
                            case FormatId.FormatId_VB:

                                //Format the numeric value received from diarmters with the new Locale Format

                                strVarValueText = string.Format(objCurrentCultureInfo, strUnitFormat, strVarValueText);
                                break;
                        }
                        this.myControl.CaptionUnit = strVarValueText;
                        this.myControl.strUnitTextID = strVarValueText;

                    }
                }
                else if (lAppletItemHandle == intUserLevelHandle)
                {
                    // This branch is the reverse of the unit branch: only notifications carrying
                    // the suppress flag update enmUserLevel. The number is cast to SV4USER without
                    // a range check.
                    if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE) == 0)
                    {
                        return ViewResult.S_OK;
                    }
                    gcStatus = myAppletRef.GetUIntValue(intUserLevelHandle, ref iUserLevel);
                    enmUserLevel = (SV4USER)iUserLevel;
                }
                else if (lAppletItemHandle == intMyConnectHandle)
                {
                    // iUserLevel is reused here to hold the Connect value. Example: 2 calls
                    // SwitchConnectStatusText(true), 1 calls it with false, and a repeated 2
                    // returns at once without a call; for a control with CycleTimeText 0 only
                    // intConnectState is updated.
                    gcStatus = myAppletRef.GetUIntValue(intMyConnectHandle, ref iUserLevel);
                    if (gcStatus == GeneralCodes.S_OK)
                    {
                        if (intConnectState == iUserLevel)
                        {
                            return ViewResult.S_OK;
                        }
                        intConnectState = iUserLevel;
                        if (this.myControl.CycleTimeText != 0)
                        {
                            if (this.intConnectState == 2)
                            {
                                if (myControl.InvokeRequired)
                                {
                                    myControl.BeginInvoke((AsynchDelegate)myControl.SwitchConnectStatusText, new object[] { true });
                                }
                                else
                                {
                                    myControl.SwitchConnectStatusText(true);
                                }
                            }
                            else if (myControl.InvokeRequired)
                            {
                                myControl.BeginInvoke((AsynchDelegate)myControl.SwitchConnectStatusText, new object[] { false });
                            }
                            else
                            {
                                myControl.SwitchConnectStatusText(false);
                            }
                        }

                    }
                }
                else if (lAppletItemHandle == intHdlUserLevel)
                {
                    // The value starts as true, but the control is changed only when the read
                    // succeeds; true locks it and records the lock, false unlocks it only if it
                    // was locked here before.
                    blnFdtLockedValue = true;
                    gcStatus = myAppletRef.fncGetBooleanValue(intHdlUserLevel, ref blnFdtLockedValue);
                    if (gcStatus == GeneralCodes.S_OK)
                    {
                        //Lock The Control Set Read-Only
                        if (blnFdtLockedValue)
                        {
                            blnFDTCheck = true;
                            this.myControl.LockControls(true);

                        }
                        //UnLock The Unlock the Control
                        else if (blnFDTCheck)
                        {
                            blnFDTCheck = false;
                            this.myControl.LockControls(false);
                        }
                    }
                }
                else if (lAppletItemHandle == privHdlDataSource)
                {
                    // The previous source is kept so the baselines are rebuilt only when the
                    // source actually changes; the icon logic then runs even if the read failed.
                    currentSourceDataImport = intDataSet;
                    gcStatus = myAppletRef.GetUIntValue(privHdlDataSource, ref intDataSet);
                    if (currentSourceDataImport != intDataSet)
                    {
                        if (gcStatus == GeneralCodes.S_OK)
                        {
                            if (intDataSet == DATASOURCE_IN_FILE)
                            {
                                // File mode reads the data value of the display item if there is
                                // one, otherwise of the text item. If that read fails, the
                                // previous strOriginalValueText is reused to build
                                // strOriginalText.
                                strVarValueText = string.Empty;
                                intAppletItemHandle = -1;
                                if (intMylItemDispHandle != 0)
                                {
                                    intAppletItemHandle = this.intMylItemDispHandle;
                                }
                                else
                                {
                                    intAppletItemHandle = this.intMylItemTextHandle;
                                }
                                gcStatus = myAppletRef.fncGetAsString(intAppletItemHandle, ref strVarValueText, false);
                                if (gcStatus == GeneralCodes.S_OK)
                                {
                                    strVarValueText = strVarValueText.Trim();
                                    strVarValueText = strVarValueText.Trim(new Char[] { '\0' });
                                    if (enmFormatText != FormatId.FormatID_String)
                                    {
                                        //If format is not ASCII, we should format the numeric value which has been read  with Local numeric format.
                                        //This will ensure that we should be able write save the locally entered numeric values.
                                        strOriginalValueText = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strVarValueText, this.myControl.SetPrecision);
                                    }
                                    else
                                    {
                                        strOriginalValueText = strVarValueText;
                                    }
                                }
                                if (enmFormatText != FormatId.FormatID_String)
                                {
                                    //If format is not ASCII, we should format the numeric value which has been read  with Local numeric format.
                                    //This will ensure that we should be able write save the locally entered numeric values.
                                    strOriginalText = DTGHelper.ConvertToCultureSpecificNumericValue_Internal(objCurrentCultureInfo, strOriginalValueText, this.myControl.SetPrecision);
                                }
                                else
                                {
                                    strOriginalText = strOriginalValueText;
                                }
                            }
                            else if (intDataSet == DATASOURCE_IN_DEVICE)
                            {
                                if (intMylItemDispHandle != 0)
                                {
                                    strVarValueShadowText = string.Empty;
                                    gcStatus = myAppletRef.fncGetAsString(intMylItemDispHandle, ref strVarValueShadowText, false);
                                    if (blnApplyingDisplayValChanges)
                                    {
                                        if (enmFormatText != FormatId.FormatID_String)
                                        {
                                            //If format is not ASCII, we should format the numeric value which has been read  with Local numeric format.
                                            //This will ensure that we should be able write save the locally entered numeric values.
                                            strOriginalText = DTGHelper.ConvertToCultureSpecificNumericValue_Internal(objCurrentCultureInfo, strOriginalValueText, this.myControl.SetPrecision);
                                        }
                                        else
                                        {
                                            strOriginalText = strOriginalValueText;
                                        }
                                    }
                                    else if (!blnUserchangingValues)
                                    {
                                        strOriginalShadowText = strDispValueText;
                                        if (enmFormatText != FormatId.FormatID_String)
                                        {
                                            //If format is not ASCII, we should format the numeric value which has been read  with Local numeric format.
                                            //This will ensure that we should be able write save the locally entered numeric values.
                                            strOriginalText = DTGHelper.ConvertToCultureSpecificNumericValue_Internal(objCurrentCultureInfo, strDispValueText, this.myControl.SetPrecision);
                                        }
                                        else
                                        {
                                            strOriginalText = strDispValueText;
                                        }
                                    }
                                }
                                else
                                {
                                    // Device mode without a display item: the shadow value is
                                    // converted for display and also becomes the base of
                                    // strOriginalText.
                                    gcStatus = myAppletRef.fncGetAsString(intMylItemTextHandle, ref strOriginalShadowText, true);
                                    strOriginalShadowText = strOriginalShadowText.Trim();
                                    strOriginalShadowText = strOriginalShadowText.Trim(new Char[] { '\0' });
                                    if (enmFormatText != FormatId.FormatID_String)
                                    {
                                        //If format is not ASCII, we should format the numeric value which has been read  with Local numeric format.
                                        //This will ensure that we should be able write save the locally entered numeric values.
                                        strOriginalShadowText = DTGHelper.ConvertToCultureSpecificNumericValue(objCurrentCultureInfo, strOriginalShadowText, this.myControl.SetPrecision);
                                        strOriginalText = DTGHelper.ConvertToCultureSpecificNumericValue_Internal(objCurrentCultureInfo, strOriginalShadowText, this.myControl.SetPrecision);
                                    }
                                    else
                                    {
                                        strOriginalText = strOriginalShadowText;
                                    }
                                }
                            }
                        }
                        this.myControl.NormalLogicforModifiedIcon();
                    }
                }
                else if (lAppletItemHandle == privHdlSaveToDataDatabaseActive)
                {
                    // Keeps blnSaveToDatabaseActive in step with the item so Change can tell
                    // whether a save is running.
                    gcStatus = myAppletRef.fncGetBooleanValue(privHdlSaveToDataDatabaseActive, ref blnSaveToDatabaseActive);
                }
                // Reached by every branch, including handles that match nothing, so only a caught
                // NullReferenceException leaves E_FAIL.
                result = ViewResult.S_OK;
            }
            catch (NullReferenceException nrEx)
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Warning, nrEx.Message + "\t" + nrEx.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Registration order matters: the culture is set up first because every later conversion
        /// uses it, and the data source handle is needed before text notifications read it. Each
        /// failing step returns E_FAIL. The three counter items are only looked up, not registered,
        /// so this view receives no notifications for them.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            intMylViewHandle = lViewHandle;
            myAppletRef = clsAppletItemManager;
            GeneralCodes generalCodeStatus = GetCultureInfoHandle();
            if (generalCodeStatus != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }
            generalCodeStatus = RegisterDataSource();
            if (generalCodeStatus != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }
            generalCodeStatus = myAppletRef.GetItemHandle("&" + '&' + "private" + '&' + '&' + "DataModified", out intDataModifiedHandle);
            if (generalCodeStatus != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }
            generalCodeStatus = myAppletRef.GetItemHandle("&" + '&' + "private" + '&' + '&' + "DataInsecure", out intDataInsecureHandle);
            if (generalCodeStatus != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }
            generalCodeStatus = myAppletRef.GetItemHandle("&" + '&' + "private" + '&' + '&' + "DataInvalid", out intDataInvalidHandle);
            if (generalCodeStatus != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }
            // Unit and display items are registered only when their object names are set; a
            // skipped registration keeps the previous status, which is S_OK at this point.
            if (RegisterItemText() == GeneralCodes.S_OK)
            {
                generalCodeStatus = RegisterForImport();
                if (generalCodeStatus != GeneralCodes.S_OK)
                {
                    return ViewResult.E_FAIL;
                }
                if (!string.IsNullOrEmpty(this.myControl.ObjectNameUnit))
                {
                    generalCodeStatus = RegisterItemUnit();
                }
                if (generalCodeStatus != GeneralCodes.S_OK)
                {
                    return ViewResult.E_FAIL;
                }
                if (!string.IsNullOrEmpty(this.myControl.ObjectNameDispVal))
                {
                    generalCodeStatus = RegisterItemDisplay();
                }
                if (generalCodeStatus != GeneralCodes.S_OK)
                {
                    return ViewResult.E_FAIL;
                }
                // The locked, dataset-status and save-to-database registrations run one after
                // another only while the status is still S_OK; the first failure is reported as
                // E_FAIL at the end.
                if (generalCodeStatus == GeneralCodes.S_OK)
                {
                    generalCodeStatus = RegisterFdtLocked();
                }
                if (generalCodeStatus == GeneralCodes.S_OK)
                {
                    generalCodeStatus = RegisterDataSetStatus();
                }
                if (generalCodeStatus == GeneralCodes.S_OK)
                {
                    generalCodeStatus = RegisterSaveToDatabaseActive();
                }

                // For Display in Modified Color by importing
                this.myControl.WriteLabel();
                strViewText = this.myControl.Text;
                // An import that is already running when the view opens marks the control Modified
                // if its old value differs from the shown text. The counter is raised only when
                // the icon is not yet Modified, so one control is counted once.
                if (blnImportInProces)
                {
                    string strVarValueShadowText = string.Empty;
                    GeneralCodes gcStatus = GeneralCodes.E_INVALIDARG;
                    gcStatus = myAppletRef.fncGetAsStringOldValue(intMylItemTextHandle, ref strVarValueShadowText);
                    if (gcStatus == GeneralCodes.S_OK
                        && string.Compare(strVarValueShadowText, strViewText) != 0
                        && !myControl.ReadOnly)
                    {
                        if (this.myControl.SetIcon != ParameterIcon.Modified)
                        {
                            this.UpdateDataChangeStatus(ParameterIcon.Modified, this.myControl.SetIcon);
                        }
                        this.myControl.SetIcon = ParameterIcon.Modified;
                        this.myControl.WriteToolTipIcon(MODIFIED);
                    }
                }
                // Unit caption restore point used by a discard in Change.
                strUnitText = this.myControl.CaptionUnit;
            }
            if (generalCodeStatus != GeneralCodes.S_OK)
            {
                return ViewResult.E_FAIL;
            }
            // Marks the text item as registered on the control once every step has succeeded.
            this.myControl.RegisterStatusText = true;
            return ViewResult.S_OK;
        }


        #endregion

        #region Private functions

        // ---------------- All Functions  
        /// <summary>
        /// function for registrationg to import appletItem to get Iportance Flag for label color indication
        /// </summary>
        /// <returns></returns>
        private GeneralCodes RegisterForImport()
        {
            // Registers the data value of the private ImportActive item and reads its current
            // state, so blnImportInProces is valid before the first notification. A registration
            // failure is logged and its status returned.
            GeneralCodes eStatus = GeneralCodes.E_INVALIDARG;
            eStatus = myAppletRef.fncRegisterViewAtAppletItem("&" + '&' + "private" + '&' + '&' + "ImportActive", false, intMylViewHandle, ref intPrivImportHdl, 0, 0);
            if (eStatus == GeneralCodes.S_OK)
            {
                eStatus = myAppletRef.fncGetBoolean(intPrivImportHdl, ref blnImportInProces, false);
            }
            else
            {
                this.myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Error, "Error in Registering to Import-appletItem.");
            }
            return eStatus;
        }

        /// <summary>
        /// The CountryCode item is only looked up, not registered, so later changes to it are not
        /// noticed. Its value is used as an LCID; the constructor's false argument ignores user
        /// overrides of the culture, and the new culture is also handed to the control.
        /// </summary>
        private GeneralCodes GetCultureInfoHandle()
        {
            GeneralCodes eGeneralCodeStatus = myAppletRef.GetItemHandle("&" + '&' + "private" + '&' + '&' + "CountryCode", out intPrivCountryCodeHdl);
            if (eGeneralCodeStatus == GeneralCodes.S_OK)
            {
                eGeneralCodeStatus = myAppletRef.GetUIntValue(intPrivCountryCodeHdl, ref intCountryCode);
                if (eGeneralCodeStatus == GeneralCodes.S_OK)
                {
                    objCurrentCultureInfo = new CultureInfo(intCountryCode, false);
                    myControl.SetCurrentCultureForBase(objCurrentCultureInfo);
                }
                else
                {
                    this.myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, "Error in getting value from CountryCode-appletItem.");
                }
            }
            else
            {
                this.myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, "Error in Registering to CountryCode-appletItem.");
            }
            return eGeneralCodeStatus;
        }

        /// <summary>
        /// Commits (bDiscard false) or discards the user's edit and always returns true. The item's
        /// current and old values are read before anything is written, so the audit-trail
        /// comparison below sees the state before this call.
        /// </summary>
        internal bool Change(bool bDiscard)
        {
            if (this.myControl == null)
            {
                return true;
            }
            string stValue = "";
            string strOldValueText = "";

            myAppletRef.fncGetAsString(intMylItemTextHandle, ref stValue, false);
            myAppletRef.fncGetAsStringOldValue(intMylItemTextHandle, ref strOldValueText);
            if (bDiscard == true)
            {
                // A discard after the source switched to device mode shows the item's current
                // value and clears the flag; otherwise the text saved at registration or at the
                // last commit is shown again. The unit caption is always restored from its
                // snapshot.
                if (myControl != null)
                {
                    if (blnInDeviceBeforeDataset)
                    {
                        blnInDeviceBeforeDataset = false;
                        myControl.Text_ = stValue;
                        myControl.CaptionUnit = strUnitText;
                    }
                    else
                    {
                        myControl.Text_ = strViewText;
                        myControl.CaptionUnit = strUnitText;
                    }
                }
            }
            else
            {
                // A commit makes the current text and caption the new restore point. In file mode
                // both baselines take the control's text.
                strViewText = this.myControl.Text;
                strUnitText = this.myControl.CaptionUnit;
                if (intDataSet == DATASOURCE_IN_FILE)
                {
                    strOriginalValueText = myControl.strText;
                    strOriginalText = myControl.strText;
                }
                else if (intDataSet == DATASOURCE_IN_DEVICE)
                {
                    // Device mode with a display item: if no save is running all three baselines
                    // take the control's text at once; otherwise blnSavingisStillActive keeps
                    // notifications from replacing the baselines and the current strOriginalText
                    // is kept in strOriginalTextBeforeSave.
                    if (intMylItemDispHandle != 0)
                    {
                        if (blnSaveToDatabaseActive == false)
                        {
                            strOriginalValueText = myControl.strText;
                            strOriginalText = myControl.strText;
                            strOriginalShadowText = myControl.strText;
                            blnSavingisStillActive = false;
                        }
                        else
                        {
                            blnSavingisStillActive = true;
                            strOriginalTextBeforeSave = this.strOriginalText;
                        }
                    }
                    else
                    {
                        strOriginalShadowText = myControl.strText;
                        strOriginalText = myControl.strText;
                    }
                }
            }
            // to Save the Audit Trail Data in the file we should send it to the Device, 
            //Where we can Retrieve and Send it to the FDT to handle it
            if (strOldValueText != null && strOldValueText.CompareTo(stValue) != 0)
            {
                    myControl.objParent.PerformAuditTrailVariableEvent(myControl.ObjectNameText, strOldValueText, stValue);
            }

            //if ImportInProces is false then till we dont commit the value on OUT_VALUE link applet Item it will not be applied on scaled 
            // we sould call this to ensure that whenever we save the OUT_VALUE it ahs been applied 'again'
            blnApplyingDisplayValChanges = true;
            // The control's raw text is written back; the return codes of both writes are not
            // checked.
            PutAsString(myControl.strText);
            if (!blnImportInProces)
            {
                // Outside an import the value is written a second time; see the comment above for
                // why.
                PutAsString(myControl.strText);
            }
            blnApplyingDisplayValChanges = false;
            // SAVETO
            if (!bDiscard)
            {
                // Only a commit saves to the database: the text item first, then the display item
                // if there is one.
                myAppletRef.fncSaveParameterToDataBase(intMylItemTextHandle);
                if (intMylItemDispHandle != 0)
                {
                    myAppletRef.fncSaveParameterToDataBase(intMylItemDispHandle);
                }
            }
            stValue = "";
            strOldValueText = "";
            myAppletRef.fncGetAsString(intMylItemTextHandle, ref stValue, false);
            myAppletRef.fncGetAsStringOldValue(intMylItemTextHandle, ref strOldValueText);
            // Only non-cyclic controls (CycleTimeText 0) clear the icon after the write; the
            // counter is lowered first, and only when an icon was set, so it stays in step with
            // SetIcon.
            if (myControl.CycleTimeText == 0)// If CycleTimeText is Zero then make labelmodifed FALSE
            {
                if (this.myControl.SetIcon != ParameterIcon.None)
                {
                    this.UpdateDataChangeStatus(ParameterIcon.None, this.myControl.SetIcon);
                }
                this.myControl.SetIcon = ParameterIcon.None;
                this.myControl.WriteToolTipIcon(NONE);
            }
            return true;
        }

        /// <summary>
        /// Moves this control's share of the shared Modified, Invalid and Insecure counters from
        /// prevStatus to status. The counters are read first; the new status's counter is raised,
        /// and the previous status's counter is lowered only while it is above zero. Example:
        /// status Modified, prevStatus Invalid with Modified 0 and Invalid 1 gives Modified 1 and
        /// Invalid 0.
        /// </summary>
        internal void UpdateDataChangeStatus(ParameterIcon status, ParameterIcon prevStatus)
        {
            // The counts start at -1, so a failed read leaves them below one and no decrement
            // happens.
            int intModifiedVarVal = -1;
            int intInvalidVarVal = -1;
            int intInsecureVarVal = -1;
            myAppletRef.GetUInt(intDataModifiedHandle, ref intModifiedVarVal, false);
            myAppletRef.GetUInt(intDataInvalidHandle, ref intInvalidVarVal, false);
            myAppletRef.GetUInt(intDataInsecureHandle, ref intInsecureVarVal, false);
            switch (status)
            {
                // When prevStatus equals status, for example Modified to Modified, there is no
                // matching inner case and the counter rises without a decrement, so callers test
                // the icon before calling.
                case ParameterIcon.Modified:
                    myAppletRef.fncIncrementIntValue(intDataModifiedHandle, ref intModifiedVarVal);
                    switch (prevStatus)
                    {
                        case ParameterIcon.Insecure:
                            if (intInsecureVarVal > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataInsecureHandle, ref intInsecureVarVal);
                            }
                            break;
                        case ParameterIcon.Invalid:
                            if (intInvalidVarVal > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataInvalidHandle, ref intInvalidVarVal);
                            }
                            break;
                    }
                    break;
                case ParameterIcon.Invalid:
                    myAppletRef.fncIncrementIntValue(intDataInvalidHandle, ref intInvalidVarVal);
                    switch (prevStatus)
                    {
                        case ParameterIcon.Modified:
                            if (intModifiedVarVal > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataModifiedHandle, ref intModifiedVarVal);
                            }
                            break;
                        case ParameterIcon.Insecure:
                            if (intInsecureVarVal > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataInsecureHandle, ref intInsecureVarVal);
                            }
                            break;
                    }
                    break;
                case ParameterIcon.Insecure:
                    myAppletRef.fncIncrementIntValue(intDataInsecureHandle, ref intInsecureVarVal);
                    switch (prevStatus)
                    {
                        case ParameterIcon.Modified:
                            if (intModifiedVarVal > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataModifiedHandle, ref intModifiedVarVal);
                            }
                            break;
                        case ParameterIcon.Invalid:
                            if (intInvalidVarVal > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataInvalidHandle, ref intInvalidVarVal);
                            }
                            break;
                    }
                    break;
                // None only lowers the counter of the previous status; None to None changes
                // nothing.
                case ParameterIcon.None:
                    switch (prevStatus)
                    {
                        case ParameterIcon.Modified:
                            if (intModifiedVarVal > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataModifiedHandle, ref intModifiedVarVal);
                            }
                            break;
                        case ParameterIcon.Insecure:
                            if (intInsecureVarVal > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataInsecureHandle, ref intInsecureVarVal);
                            }
                            break;
                        case ParameterIcon.Invalid:
                            if (intInvalidVarVal > 0)
                            {
                                myAppletRef.fncDecrementIntValue(intDataInvalidHandle, ref intInvalidVarVal);
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// The four private registrations register the data value (not the shadow) of the named
        /// private item under this view. Only the single failure code tested here is logged; any
        /// other non-S_OK status is returned without a log.
        /// </summary>
        private GeneralCodes RegisterDataSetStatus()
        {
            GeneralCodes eStatus = myAppletRef.fncRegisterViewAtAppletItem("&" + '&' + "private" + '&' + '&' + "DatasetStatus", false, intMylViewHandle, ref privHdlDataSetStatus, 0, 0);
            if (eStatus == unchecked((GeneralCodes)(-2147467259)))
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, "Registration of PrivateAppletItem DataSetStatus Failed");
            }
            return eStatus;
        }
        private GeneralCodes RegisterSaveToDatabaseActive()
        {
            GeneralCodes eStatus = myAppletRef.fncRegisterViewAtAppletItem("&" + '&' + "private" + '&' + '&' + "SaveToDatabaseActive", false, intMylViewHandle, ref privHdlSaveToDataDatabaseActive, 0, 0);
            if (eStatus == unchecked((GeneralCodes)(-2147467259)))
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, "Registration of PrivateAppletItem PRIV_APPLETITEM_SAVE_TO_DATABASE_ACTIVE Failed");
            }
            return eStatus;
        }
        private GeneralCodes RegisterDataSource()
        {
            GeneralCodes eStatus = myAppletRef.fncRegisterViewAtAppletItem("&" + '&' + "private" + '&' + '&' + "CurrentSource", false, intMylViewHandle, ref privHdlDataSource, 0, 0);
            if (eStatus == unchecked((GeneralCodes)(-2147467259)))
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, "Registration of PrivateAppletItem PRIV_APPLETITEM_CURRENTSOURCE Failed");
            }
            return eStatus;
        }

        private GeneralCodes RegisterFdtLocked()
        {
            GeneralCodes eStatus = myAppletRef.fncRegisterViewAtAppletItem("&" + '&' + "private_Fdt" + '&' + '&' + "Locked", false, intMylViewHandle, ref intHdlUserLevel, 0, 0);
            if (eStatus == unchecked((GeneralCodes)(-2147467259)))
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, "Registration of " + "&" + '&' + "private_Fdt" + '&' + '&' + "Locked" + " failed");
            }
            return eStatus;
        }

        /// <summary>
        /// The unregister helpers cast the manager's return value to GeneralCodes and log only the
        /// single failure code tested here.
        /// </summary>
        private GeneralCodes UnRegisterForImport()
        {
            GeneralCodes eStatus = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intPrivImportHdl, false);
            if (eStatus == unchecked((GeneralCodes)(-2147467259)))
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, "UnRegistration of &" + "&" + "private&" + "&ImportActive failed");
            }
            return eStatus;
        }

        private GeneralCodes UnRegisterDataSetStatus()
        {
            GeneralCodes eStatus = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, privHdlDataSetStatus, false);
            if (eStatus == unchecked((GeneralCodes)(-2147467259)))
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, "UnRegistration of &" + "&" + "private&" + "&DatasetStatus failed");
            }
            return eStatus;
        }
        private GeneralCodes UnRegisterSaveToDatabaseActive()
        {
            GeneralCodes eStatus = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, privHdlSaveToDataDatabaseActive, false);
            if (eStatus == unchecked((GeneralCodes)(-2147467259)))
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, "UnRegistration of &" + "&" + "private&" + "&SaveToDatabaseActive failed");
            }
            return eStatus;
        }

        private GeneralCodes UnRegisterDataSource()
        {
            GeneralCodes eStatus = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, privHdlDataSource, false);
            if (eStatus == unchecked((GeneralCodes)(-2147467259)))
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, "UnRegistration of &" + "&" + "private&" + "&CurrentSource failed");
            }
            return eStatus;
        }

        private GeneralCodes UnRegisterFdtLocked()
        {
            GeneralCodes eStatus = (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intHdlUserLevel, false);
            if (eStatus == unchecked((GeneralCodes)(-2147467259)))
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, "UnRegistration of " + "&" + '&' + "private_Fdt" + '&' + '&' + "Locked" + " failed");
            }
            return eStatus;
        }
        /// <summary>
        /// Mirrors RegisterItemText's choice by CycleTimeText: -1 releases the shadow registration;
        /// 0 releases both data and shadow; other values release the shadow and the Connect item.
        /// Only the status of the last call is returned.
        /// </summary>
        private GeneralCodes UnRegisterItemText()
        {
            GeneralCodes eStatus;
            switch (myControl.CycleTimeText)
            {
                case -1:
                    eStatus = (GeneralCodes)this.myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemTextHandle, true);
                    break;
                case 0:
                    eStatus = (GeneralCodes)this.myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemTextHandle, false);
                    eStatus = (GeneralCodes)this.myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemTextHandle, true);
                    break;
                default:
                    eStatus = (GeneralCodes)this.myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemTextHandle, true);
                    eStatus = (GeneralCodes)this.myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMyConnectHandle, false);
                    break;
            }
            this.myControl.RegisterStatusText = false;
            return eStatus;
        }
        /// <summary>
        /// A handle of zero or less means no unit was registered, so there is nothing to release.
        /// The shadow or data choice follows RegisterItemUnit's switch on CycleTimeUnit.
        /// </summary>
        private GeneralCodes UnRegisterItemUnit()
        {
            if (intMylItemUnitHandle <= 0)
            {
                return GeneralCodes.S_OK;
            }
            GeneralCodes eStatus;
            switch (myControl.CycleTimeUnit)
            {
                case -1:
                    eStatus = (GeneralCodes)this.myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemUnitHandle, true);
                    break;
                case 0:
                    eStatus = (GeneralCodes)this.myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemUnitHandle, false);
                    break;
                default:
                    eStatus = (GeneralCodes)this.myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemUnitHandle, true);
                    break;
            }
            this.myControl.RegisterStatusUnit = false;
            if (eStatus != GeneralCodes.S_OK)
            {
                this.myControl.objDebugger.DTGTraceMessage(myControl.Name,
                    Severity.Notice, "ObjectNameUnit unregistered Unsuccessfully");
            }
            return eStatus;
        }
        /// <summary>
        /// Registers the text item and its companion items, reads its type and write-protect data,
        /// and from them sets the access level, the initial enumeration text and the control's
        /// properties. Some calls assign the status and others OR into it, so the status tested
        /// after GetObjectDataRest reflects the OEM read, the type information and the
        /// write-protect data.
        /// </summary>
        private GeneralCodes RegisterItemText()
        {
            GeneralCodes eGeneralCodesStatus = GeneralCodes.S_OK;
            string strObjNameText = string.Empty;
            Flags uintWriteProtect = 0;
            double dblMaxLimit = 0.0;
            double dblMinLimit = 0.0;
            string schemaOfUnreg = string.Empty;
            string[] arrUnRegister = new string[0] { };
            string schemaFormatData = string.Empty;
            IDDManager objDDManager = myAppletRef.DDManagInst;
            bool blnOemAccess = false;
            string strValue = string.Empty;

            // LabelTextUnit Graph
            switch (myControl.CycleTimeText)
            {
                case -1:
                    blnShadow = true; // (bool)true for Shadow Value 
                    this.myControl.UseSpaceConstraint(true);// (bool)true for Space Constraint
                    eGeneralCodesStatus = myAppletRef.fncRegisterViewAtAppletItem(
                        myControl.ObjectNameText, 
                        true, 
                        intMylViewHandle, 
                        ref intMylItemTextHandle,
                        0,
                        0); 
                    break;
                case 0:
                    blnShadow = false;
                    eGeneralCodesStatus = myAppletRef.fncRegisterViewAtAppletItem(
                        myControl.ObjectNameText, 
                        false, 
                        intMylViewHandle, 
                        ref intMylItemTextHandle,
                        0, 
                        0); 
                    eGeneralCodesStatus = myAppletRef.fncRegisterViewAtAppletItem(
                        myControl.ObjectNameText, 
                        true, 
                        intMylViewHandle, 
                        ref intMylItemTextHandle,
                        0, 
                        0); 
                    break;
                default:
                    blnShadow = true; // (bool)TRUE for Shadow Value
                    this.myControl.UseSpaceConstraint(true);
                    eGeneralCodesStatus = myAppletRef.fncRegisterViewAtAppletItem(
                        myControl.ObjectNameText, 
                        true, 
                        intMylViewHandle, 
                        ref intMylItemTextHandle,
                        0,
                        myControl.CycleTimeText); 
                    break;
            }
            // Two registrations per limit: the "&&CurrentLimitMin&&" item for this text object and
            // the MinLimt object itself; NotifyChanged copies the object's value into the first
            // item. The test is on strMinLimit while the object name comes from MinLimt.
            if (!string.IsNullOrEmpty(myControl.strMinLimit))
            {
                //Concatinating "&&CurrentLimitMin&&" as a prefix
                // to identify the appletItem to handle.
                eGeneralCodesStatus = myAppletRef.fncRegisterViewAtAppletItem("&" + "&" + "CurrentLimitMin" + "&" + "&" + myControl.ObjectNameText,
                    false, 
                    intMylViewHandle, 
                    ref intMinHdl, 
                    0,
                    myControl.CycleTimeText); // (bool)FALSE
                eGeneralCodesStatus = myAppletRef.fncRegisterViewAtAppletItem(myControl.MinLimt,
                    false, 
                    intMylViewHandle, 
                    ref intMinObjHdl, 
                    0, 
                    myControl.CycleTimeText); // (bool)FALSE
            }

            if (!string.IsNullOrEmpty(myControl.strMaxLimit))
            {
                //Concatinating "&&CurrentLimitMax&&" as a prefix
                // to identify the appletItem to handle.
                eGeneralCodesStatus = myAppletRef.fncRegisterViewAtAppletItem("&" + '&' + "CurrentLimitMax" + '&' + '&' + myControl.ObjectNameText,
                    false, 
                    intMylViewHandle, 
                    ref intMaxHdl, 
                    0,
                    myControl.CycleTimeText); // (bool)FALSE
                eGeneralCodesStatus = myAppletRef.fncRegisterViewAtAppletItem(myControl.MaxLimt, false,
                    intMylViewHandle, 
                    ref intMaxObjHdl, 
                    0, 
                    myControl.CycleTimeText); // (bool)FALSE
            }
            //User Level Hanlde for UserStatus Calculation.
            eGeneralCodesStatus = eGeneralCodesStatus | myAppletRef.fncRegisterViewAtAppletItem("&" + '&' + "private" + '&' + '&' + "UserLevel",
                false, 
                intMylViewHandle,
                ref intUserLevelHandle, 
                0, 
                0);
            int intUser = 0;
            eGeneralCodesStatus = myAppletRef.GetUIntValue(intUserLevelHandle, ref intUser);
            enmUserLevel = (SV4USER)intUser;

            // The OEM access item is registered and its current value kept in blnOemAccess for the
            // access decision below.
            eGeneralCodesStatus = eGeneralCodesStatus | myAppletRef.fncRegisterViewAtAppletItem("&" + '&' + "private" + '&' + '&' + "OEM_ACCESS",
                false, 
                intMylViewHandle, 
                ref intOEMHandle, 
                0, 
                0);
            eGeneralCodesStatus = myAppletRef.fncGetBooleanValue(intOEMHandle, ref blnOemAccess);
            // End

            eGeneralCodesStatus = eGeneralCodesStatus | objDDManager.GetObjectDataTypeInfo(myControl.ObjectNameText, 
                out strObjNameText, 
                out enmDataTypeText, 
                out intLengthText, 
                out enmFormatText, 
                out  strFormatDataText);
            this.myControl.UpdateBaseDataType(this.enmDataTypeText);
            // Only the write-protect flags from this call are used below.
            eGeneralCodesStatus = eGeneralCodesStatus | objDDManager.GetObjectDataRest(
               myControl.ObjectNameText, 
               out uintWriteProtect, 
               out dblMaxLimit, 
               out dblMinLimit,
               out schemaOfUnreg, 
               out arrUnRegister, 
               out schemaFormatData);
            if (eGeneralCodesStatus == GeneralCodes.S_OK)
            {
                // A writable, non-cyclic, non-enumeration item starts as ReadOnly and becomes
                // ReadWrite only for the user levels its flags allow; enumerations never take this
                // branch.
                if (((uint)(uintWriteProtect & Flags.Flags_Write)) != 0
                    && myControl.CycleTimeText == 0
                    && enmFormatText != FormatId.FormatID_Enum) // In case of format type is "Enumeration", we should do as ReadOnly whereever Service commnd is not Writable.
                {
                    enmUserStatusText = UserStatus.ReadOnly;
                    //Check for the flag that enables OEM Access, store if bit is set
                    if (((uint)(uintWriteProtect & Flags.Flags_OemService)) != 0)
                    {
                        // With Flags_OemService set, blnOEMAllowed follows the OEM access value;
                        // without it UpdateOEMAccess always allows.
                        this.blnOEMFlag = true;
                        UpdateOEMAccess(blnOemAccess, true);
                    }
                    else
                    {
                        UpdateOEMAccess(blnOemAccess, false);
                    }
                    if (((uint)(uintWriteProtect & Flags.Flags_Observer)) != 0)
                    {
                        // With Flags_Observer an OBSERVER, OPERATOR, or PLANNINGENGINEER with OEM
                        // allowed gets ReadWrite.
                        if ((enmUserLevel == SV4USER.OBSERVER
                            || enmUserLevel == SV4USER.OBSERVER
                            || enmUserLevel == SV4USER.OPERATOR
                            || (enmUserLevel == SV4USER.PLANNINGENGINEER
                            && blnOEMAllowed)))
                        {
                            enmUserStatusText = UserStatus.ReadWrite;
                        }
                    }
                    else if (((uint)(uintWriteProtect
                        & Flags.Flags_Observer)) != 0)
                    {
                        if ((enmUserLevel == SV4USER.OBSERVER
                            || enmUserLevel == SV4USER.OPERATOR
                            || (enmUserLevel == SV4USER.PLANNINGENGINEER
                            && blnOEMAllowed)))
                        {
                            enmUserStatusText = UserStatus.ReadWrite;
                        }
                    }
                    else if (((uint)(uintWriteProtect
                        & Flags.Flags_Operator)) != 0)
                    {
                        // With Flags_Operator but not Flags_Observer, only an OPERATOR or a
                        // PLANNINGENGINEER with OEM allowed may write. Example: an OBSERVER stays
                        // ReadOnly.
                        if ((enmUserLevel == SV4USER.OPERATOR
                            || (enmUserLevel == SV4USER.PLANNINGENGINEER
                            && blnOEMAllowed)))
                        {
                            enmUserStatusText = UserStatus.ReadWrite;
                        }
                    }
                    else if (((uint)(uintWriteProtect
                        & Flags.Flags_OemService)) != 0)
                    {
                        // With only Flags_OemService among these flags, write access needs a
                        // PLANNINGENGINEER with OEM allowed.
                        if ((enmUserLevel == SV4USER.PLANNINGENGINEER && blnOEMAllowed))
                        {
                            enmUserStatusText = UserStatus.ReadWrite;
                        }
                    }
                    else
                    {
                        //enmFormatType == FormatType.ENUMERATION dosent come here, it comes under in Else If sub-branch.
                            enmUserStatusText = UserStatus.ReadOnly;
                    }
                }
                else if (this.myControl.CycleTimeText > 0)
                {
                    // A cyclic control (CycleTimeText above 0) gets ReadCycle whatever its flags,
                    // unless the writable branch above matched, and also registers the Connect
                    // item whose notifications switch the connect-status text.
                    enmUserStatusText = UserStatus.ReadCycle;
                    eGeneralCodesStatus = this.myAppletRef.fncRegisterViewAtAppletItem("&" + '&' + "private" + '&' + '&' + "Connect", false,
                        intMylViewHandle, 
                        ref intMyConnectHandle,
                        0, 
                        0);// (bool)FALSE

                }
                else if (((uint)(uintWriteProtect
                       & Flags.Flags_Read)) != 0)
                {
                    // Flags_Read is tested before Flags_Save, so an item with both is ReadOnly; an
                    // item with neither, including a -1 cycle time without the write flag, is
                    // ReadOnly too.
                    enmUserStatusText = UserStatus.ReadOnly;
                }
                else if (((uint)(uintWriteProtect
                       & Flags.Flags_Save)) != 0)
                {
                    enmUserStatusText = UserStatus.WriteOnlyToFile;
                }
                else
                {
                    enmUserStatusText = UserStatus.ReadOnly;
                }
                if (enmFormatText == FormatId.FormatID_Enum)
                {
                    // For enumerations the raw value is read as an unsigned integer and, if the
                    // table has it, the resource text is shown and both baselines start from it.
                    // Write statuses are then lowered to ReadOnly; ReadCycle stays.
                    Dictionary<int, string> dictEnumTable = new Dictionary<int, string>();
                    strValue = myControl.ObjectNameText;
                    eGeneralCodesStatus = eGeneralCodesStatus | objDDManager.GetEnumerationData(strFormatDataText, out strValue, out dictEnumTable);
                    if (eGeneralCodesStatus == GeneralCodes.S_OK)
                    {
                        int iEnumValue = -1;
                        eGeneralCodesStatus = myAppletRef.GetUInt(intMylItemTextHandle, ref iEnumValue, false);
                        if (dictEnumTable.ContainsKey(iEnumValue))
                        {
                            strValue = myControl.TextFromResource(dictEnumTable[iEnumValue]);
                            myControl.Text_ = strValue;// assuming it is a valid DATATYPE_UINT

                            strOriginalValueText = DTGHelper.ConvertToCultureSpecificNumericValue_Internal(this.objCurrentCultureInfo, strValue, this.myControl.SetPrecision);
                            strOriginalText = strOriginalValueText;
                        }
                    }
                    if (enmUserStatusText == UserStatus.ReadWrite
                        || enmUserStatusText == UserStatus.WriteOnlyToFile)
                    {
                        enmUserStatusText = UserStatus.ReadOnly;
                    }
                }
                if (enmDataTypeText == DataTypeId.DataTypeId_String)
                {
                    // String items switch the control to upper-case input.
                    myControl.CharacterCasing = CharacterCasing.Upper;
                }
                if (myControl.InvokeRequired)
                {
                    // AssignProperties runs on the control's thread, queued through BeginInvoke
                    // when needed.
                    myControl.BeginInvoke((MethodInvoker)myControl.AssignProperties);
                }
                else
                {
                    myControl.AssignProperties();
                }

                this.myControl.RegisterStatusText = true;
            }
            else
            {
                // A failure here releases all registrations of this view and clears the control
                // and manager references.
                UnRegisterControlItem();
            }
            return eGeneralCodesStatus;

        }

        /// <summary>
        /// Truth table: only (false, true) disallows OEM access. Example: (false, false) allows it
        /// because the item does not need OEM rights, and (true, true) allows it because access is
        /// granted.
        /// </summary>
        private void UpdateOEMAccess(bool bValue, bool flag)
        {
            if (bValue == false && flag == true)
            {
                blnOEMAllowed = false;
            }
            else
            {
                blnOEMAllowed = true;
            }
        }

        /// <summary>
        /// Registers the unit with the AppletItemManager.
        /// </summary>
        /// <returns>
        /// GeneralCodes.S_OK, if Item Registered Successfully or the unit name is used as caption,
        /// otherwise the error of reading the unit data type information
        /// </returns>
        private GeneralCodes RegisterItemUnit()
        {
            // Starts with the fixed failure code tested elsewhere in this class. -1 and positive
            // cycle times register the shadow value, 0 the data value; the positive case passes
            // CycleTimeText, not CycleTimeUnit, as the cycle time.
            GeneralCodes eGeneralCodesStatus_Unit = unchecked((GeneralCodes)(-2147467259));
            switch (myControl.CycleTimeUnit)
            {
                case -1:
                    eGeneralCodesStatus_Unit = myAppletRef.fncRegisterViewAtAppletItem
                            (myControl.ObjectNameUnit, true, intMylViewHandle, ref intMylItemUnitHandle, 0, 0);
                    break;
                case 0:
                    eGeneralCodesStatus_Unit = myAppletRef.fncRegisterViewAtAppletItem
                            (myControl.ObjectNameUnit, false, intMylViewHandle,
                            ref intMylItemUnitHandle, 0, 0);
                    break;
                default:
                    eGeneralCodesStatus_Unit = myAppletRef.fncRegisterViewAtAppletItem(
                        myControl.ObjectNameUnit, 
                        true, 
                        intMylViewHandle, 
                        ref intMylItemUnitHandle, 
                        0, 
                        myControl.CycleTimeText);
                    break;
            }
            // A failed registration is not fatal: the unit's object name becomes the caption and
            // S_OK is returned, so the view still opens.
            if (eGeneralCodesStatus_Unit != GeneralCodes.S_OK)
            {
                myControl.RegisterStatusUnit = true;
                // As we failed to read the UNIT from the Device, we are Assigning
                // the Variable Name to Unit Caption.
                myControl.CaptionUnit = myControl.ObjectNameUnit;
                myControl.UnitTextId = myControl.CaptionUnit;
                return GeneralCodes.S_OK;
            }
            IDDManager objDDManager = myAppletRef.DDManagInst;
            string strObjNameUnit;
            DataTypeId enmDataTypeUnit;
            int intDataLengthUnit = 0;
            // Fills enmFormatUnit and strUnitFormat for the unit branch of NotifyChanged; if this
            // read fails, the whole view is unregistered.
            eGeneralCodesStatus_Unit = eGeneralCodesStatus_Unit | objDDManager.GetObjectDataTypeInfo(myControl.ObjectNameUnit, out strObjNameUnit, out enmDataTypeUnit, out intDataLengthUnit, out enmFormatUnit, out strUnitFormat);
            if (eGeneralCodesStatus_Unit == GeneralCodes.S_OK)
            {
                myControl.RegisterStatusUnit = true;
            }
            else
            {
                UnRegisterControlItem();
            }
            return eGeneralCodesStatus_Unit;
        }
        private GeneralCodes RegisterItemDisplay()
        {
            // Registers the data value and then the shadow value of the display item. The shadow
            // registration may overwrite the handle field, so the data handle is saved and
            // restored; NotifyChanged compares against that data handle. Only the data
            // registration's status is returned.
            GeneralCodes eGeneralCodesStatus_Unit = this.myAppletRef.fncRegisterViewAtAppletItem(
                this.myControl.ObjectNameDispVal,
                false, 
                this.intMylViewHandle, 
                ref this.intMylItemDispHandle,
                0, 
                0);
            int intTemp = intMylItemDispHandle;
            this.myAppletRef.fncRegisterViewAtAppletItem(
                this.myControl.ObjectNameDispVal, 
                true, 
                this.intMylViewHandle, 
                ref this.intMylItemDispHandle,
                0, 
                0); // (bool)TRUE
            intMylItemDispHandle = intTemp;
            return eGeneralCodesStatus_Unit;
        }

        /// <summary>
        /// A handle of zero or less means no display item was registered. The shadow registration
        /// is released before the data one, and COMExceptions from either are logged and not passed
        /// on.
        /// </summary>
        private GeneralCodes UnRegisterItemDisplay()
        {
            try
            {
                if (intMylItemDispHandle <= 0)
                {
                    return GeneralCodes.S_OK;
                }
                myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemDispHandle, true);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, ex.Message + ex.StackTrace);
            }
            try
            {
                return (GeneralCodes)myAppletRef.fncUnRegisterViewAtAppletItem(intMylViewHandle, intMylItemDispHandle, false);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Notice, ex.Message + ex.StackTrace);
            }
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Keeps the manager and registers this view with it; the manager's status is returned.
        /// </summary>
        internal GeneralCodes RegisterControlItem(IAppletItemManager clsAppletItemManager)
        {
            myAppletRef = clsAppletItemManager;
            return myAppletRef.fncRegisterView(this);

        }

        /// <summary>
        /// Releases the registrations in a fixed order and returns at the first failure among the
        /// display, unit, text, source and import steps, leaving the references in place. The last
        /// three steps run only while the status is S_OK, but the view is unregistered whatever
        /// they return. Afterwards Change returns true at once.
        /// </summary>
        internal GeneralCodes UnRegisterControlItem()
        {

            try
            {
                GeneralCodes eStatus = GeneralCodes.E_INVALIDARG;
                if (this.myControl != null)
                {
                    eStatus = UnRegisterItemDisplay();
                    if (eStatus != GeneralCodes.S_OK)
                    {
                        return eStatus;
                    }
                    eStatus = UnRegisterItemUnit();
                    if (eStatus != GeneralCodes.S_OK)
                    {
                        return eStatus;
                    }
                    eStatus = UnRegisterItemText();
                    if (eStatus != GeneralCodes.S_OK)
                    {
                        return eStatus;
                    }
                    eStatus = UnRegisterDataSource();
                    if (eStatus != GeneralCodes.S_OK)
                    {
                        return eStatus;
                    }
                    eStatus = UnRegisterForImport();
                    if (eStatus != GeneralCodes.S_OK)
                    {
                        return eStatus;
                    }
                    if (eStatus == GeneralCodes.S_OK)
                    {
                        eStatus = UnRegisterFdtLocked();
                    }
                    if (eStatus == GeneralCodes.S_OK)
                    {
                        eStatus = UnRegisterDataSetStatus();
                    }
                    if (eStatus == GeneralCodes.S_OK)
                    {
                        eStatus = UnRegisterSaveToDatabaseActive();
                    }
                    eStatus = this.myAppletRef.fncUnRegisterView(this);
                    this.myAppletRef = null;
                    this.myControl = null;
                }
                else
                {
                    eStatus = GeneralCodes.E_INVALIDARG;
                }
                return eStatus;
            }
            catch (NullReferenceException nrEx)
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Warning, nrEx.Message + "\t" + nrEx.StackTrace);
                return unchecked((GeneralCodes)(-2147467259));
            }
        }

        /// <summary>
        /// Int, Double and Float count as numeric; while the type is still DataTypeId_None nothing
        /// is numeric.
        /// </summary>
        internal bool IsNumericDatatype()
        {
            return ((enmDataTypeText == DataTypeId.DataTypeId_Int)
                || (enmDataTypeText == DataTypeId.DataTypeId_Int)
                || (enmDataTypeText == DataTypeId.DataTypeId_Double)
                || (enmDataTypeText == DataTypeId.DataTypeID_Float));
        }
        /// <summary>
        /// Writes a value to the display item if there is one, otherwise to the text item. Numeric
        /// types must parse in the current culture, and a valid value is written unchanged as typed
        /// rather than reformatted.
        /// </summary>
        internal GeneralCodes PutAsString(string sValue)
        {
            try
            {
                double dbVarValue;
                if (IsNumericDatatype())
                {
                    try
                    {
                        //check whether the user has entered a valid numeric value and if the string is invalid, return with error.
                        if (!double.TryParse(sValue, NumberStyles.Any, this.objCurrentCultureInfo.NumberFormat, out dbVarValue))
                        {
                            // A hex item accepts text that fails the decimal parse, such as "FF",
                            // and writes it as is; text starting with "0x" or "0X" is rejected
                            // with a separate error code, and other formats fail.
                            if (enmFormatText == FormatId.FormatID_Hex)
                            {
                                if (sValue.IndexOf("0x") == 0 || sValue.IndexOf("0X") == 0)
                                {
                                    return unchecked((GeneralCodes)(-2147024809));
                                }
                                else
                                {
                                    return myAppletRef.fncPutValueAsString(intMylItemTextHandle, sValue);

                                }
                            }
                            return unchecked((GeneralCodes)(-2147467259));
                        }
                    }
                    catch (ArgumentException)
                    {
                        return unchecked((GeneralCodes)(-2147467259));
                    }
                }
                if (intMylItemDispHandle != 0)
                {
                    return myAppletRef.fncPutValueAsString(intMylItemDispHandle, sValue);
                }
                string strTemp;
                // String items are padded with spaces to the declared length. Example: length 8
                // and "ABC" gives "ABC" followed by five spaces; longer text is written unchanged.
                if (enmDataTypeText == DataTypeId.DataTypeId_String
                    && sValue.Length < intLengthText)
                {
                    strTemp = new string(' ', intLengthText - sValue.Length);
                    sValue += strTemp;
                }
                return myAppletRef.fncPutValueAsString(intMylItemTextHandle, sValue);
            }
            catch (NullReferenceException nrEx)
            {
                myControl.objDebugger.DTGTraceMessage(myControl.Name, Severity.Warning, nrEx.Message + "\t" + nrEx.StackTrace);
                return unchecked((GeneralCodes)(-2147467259));
            }
        }
        /// <summary>
        /// Raises or lowers the shared DataSetStatus counter; the call updates
        /// intDataSetStatusCount through the reference.
        /// </summary>
        internal GeneralCodes IncrementDataSetStatusCount()
        {
            return myAppletRef.fncIncrementIntValue(privHdlDataSetStatus, ref intDataSetStatusCount);
        }
        internal GeneralCodes DecrementDataSetStatusCount()
        {
            return myAppletRef.fncDecrementIntValue(privHdlDataSetStatus, ref intDataSetStatusCount);
        }

        #endregion

        #region Public Diclaration
        // For Controlling Access to write/read from an entry.
        internal UserStatus UserStatusText
        {
            get
            {
                return enmUserStatusText;
            }
        }
        /// <summary>
        /// Stays DataTypeId_None until the type information is read in RegisterItemText.
        /// </summary>
        DataTypeId enmDataTypeText = DataTypeId.DataTypeId_None;
        /// <summary>
        /// Must be set before SetAppletItemManagRef, since registration reads the control's object
        /// names and writes to it.
        /// </summary>
        internal DTGLabelTextUnit SetControlRef
        {
            set
            {
                this.myControl = value;
            }
        }
        /// <summary>
        /// Restore points for a discard: the view text and unit caption taken at registration and
        /// at each commit.
        /// </summary>
        string strViewText = string.Empty, strUnitText = string.Empty;
        /// <summary>
        /// The strOriginalText kept by Change when a commit arrives while a database save is
        /// running.
        /// </summary>
        internal string strOriginalTextBeforeSave = string.Empty;
        /// <summary>
        /// Baselines: strOriginalValueText is the control text taken at a source change or commit,
        /// and strOriginalText is its culture-converted form kept for comparison.
        /// </summary>
        internal string strOriginalText = string.Empty, strOriginalValueText = string.Empty;
        internal string strOriginalShadowText = string.Empty;
        /// <summary>
        /// Only ReadWrite and WriteOnlyToFile controls pass the shadow switch on to the control.
        /// </summary>
        internal bool ShadowStatusText
        {
            set
            {
                if (enmUserStatusText == UserStatus.ReadWrite || enmUserStatusText == UserStatus.WriteOnlyToFile)
                {
                    myControl.SwitchShadowText(value);
                }
            }
        }
        internal DataTypeId DataTypeText
        {
            get
            {
                return this.enmDataTypeText;
            }
        }
        internal bool DirtyState
        {
            get
            {
                return blnDirty;
            }
        }
        internal int LengthText
        {
            get
            {
                return this.intLengthText;
            }
        }

        /// <summary>
        /// LCID used to build the culture; 1033, the en-US LCID, stays only until the CountryCode
        /// item is read.
        /// </summary>
        internal int intCountryCode = 1033;
        #endregion Public Diclaration

        #region Public Constants
        /// <summary>
        /// Resource keys for the icon tooltip; NONE clears the tooltip.
        /// </summary>
        private const string MODIFIED = "DTM_Tooltip_Modified";
        private const string INVALID = "DTM_Tooltip_Invalid";      // Violated by doing Range Checking
        private const string INSECURE = "DTM_Tooltip_Insecure";
        private const string NONE = "";
        /// <summary>
        /// Values of the private CurrentSource item that select file-mode or device-mode handling.
        /// </summary>
        private const int DATASOURCE_IN_FILE = 1;
        private const int DATASOURCE_IN_DEVICE = 2;
        #endregion Public Constants

    }


}
