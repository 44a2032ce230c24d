using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using AppletItemManagement = DRAVEVIO.DTM500.Library;

namespace DRAVEVIO.DTM500.Library
{
    #region ClsDTGUserCurveNew

    /// <summary>
    /// The ClsDTGUserCurveNew is the handler class for DTGUserCurveNew, which derives IView.
    /// </summary>
    /// 
    public sealed class ClsDTGUserCurveNew : AppletItemManagement.IView
    {
        #region Class Variables
        /// <summary>
        /// The variable is used to hold the class name
        /// </summary>
        /// 
        private const string CLASS_NAME = "ClsDTGUserCurv";
        /// <summary>
        /// The variable is used to hold the view handle
        /// </summary>
        /// 
        private int intViewHandle;
        /// <summary>
        /// The variable is used to hold the item handle. The index 0 hold the value for X and 
        /// index 1 hold the value for Y
        /// </summary>
        /// 
        private int[][] arrintItemHandle;
        /// <summary>
        /// The variable is used to hold the point count handle
        /// </summary>
        /// 
        private int intNoOfPointsHandle;
        /// <summary>
        /// The variable instance the DTGUserCurveNew class.
        /// </summary>
        internal DTGUserCurveNew objUserCurve = null;
        /// <summary>
        /// The variable holds the instance of IAppletItemManager
        /// </summary>
        /// 
        internal AppletItemManagement.IAppletItemManager objAppletManager = null;
        /// <summary>
        /// The variable holds the value of defalut culture info.
        /// </summary>
        internal int intCountryCode = 1033;
        /// <summary>
        /// The variable holds the privcountry code handle.
        /// </summary>
        internal int intPrivCountryCodeHdl;
        /// <summary>
        /// The variable holds the connect state handle.
        /// </summary>
        private int intConnectHdl;
        /// <summary>
        /// The variable holds the connect status.
        /// </summary>
        private int intConnectStatus;
        /// <summary>
        /// The variable holds the user level handle.
        /// </summary>
        private int intUserLevelHdl;
        /// <summary>
        /// The variable holds the user level.
        /// </summary>
        private int intUserLevelValue;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ClsDTGUserCurveNew()
        {

        }
        #endregion

        #region Methods
        /// <summary>
        /// This function will register to the item
        /// </summary>
        /// 
        private GeneralCodes RegisterItems()
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            // One X/Y handle pair is kept per row, up to intMaxNoOfRows. Row i's items are named
            // with a zero-padded suffix of at least two digits, so row 7 uses "_07" and row 12
            // uses "_12".
            int intIndex = objUserCurve.intMaxNoOfRows;
            arrintItemHandle = new int[intIndex][];
            int intcount;
            string strItemName = objUserCurve.strObjectNamePointCount;
            if (string.IsNullOrEmpty(strItemName) || string.IsNullOrEmpty(objUserCurve.strObjectNameX) || string.IsNullOrEmpty(objUserCurve.strObjectNameY))
                return GeneralCodes.E_FAIL;

            try
            {
                // The point count item is registered first, with user value 4. NotifyChanged tells
                // items apart by this value, not by handle.
                enmResult = objAppletManager.fncRegisterViewAtAppletItem(strItemName, false, intViewHandle, ref intNoOfPointsHandle, 4, 0);
                if (enmResult == GeneralCodes.S_OK)
                {
                    for (intcount = arrintItemHandle.GetLowerBound(0); intcount <= arrintItemHandle.GetUpperBound(0); intcount++)
                    {
                        arrintItemHandle[intcount] = new int[2];
                        if (intcount < 10)
                            strItemName = objUserCurve.strObjectNameX + "_0" + intcount.ToString(objUserCurve.objCurrentCultureInfo);
                        else
                            strItemName = objUserCurve.strObjectNameX + "_" + intcount.ToString(objUserCurve.objCurrentCultureInfo);
                        // The user value for X items is 100000 plus the row, which matches
                        // HANDLE_X. NotifyChanged subtracts this back to get the row index, so it
                        // must stay below 200000 for the row.
                        enmResult = objAppletManager.fncRegisterViewAtAppletItem(strItemName, false, intViewHandle, ref arrintItemHandle[intcount][0]
                                                                                     , 100000 + intcount, 0);
                        // On any single failure, every handle registered so far is undone and
                        // failure is returned, so there are no partial registrations. Rows not yet
                        // registered still hold handle 0 when they are unregistered.
                        if (enmResult != GeneralCodes.S_OK)
                        {
                            UnRegisterItems();
                            return GeneralCodes.E_FAIL;
                        }
                        if (intcount < 10)
                            strItemName = objUserCurve.strObjectNameY + "_0" + intcount.ToString(objUserCurve.objCurrentCultureInfo);
                        else
                            strItemName = objUserCurve.strObjectNameY + "_" + intcount.ToString(objUserCurve.objCurrentCultureInfo);
                        // The user value for Y items is 200000 plus the row, which matches
                        // HANDLE_Y. Any value of 200000 or above is treated as Y.
                        enmResult = objAppletManager.fncRegisterViewAtAppletItem(strItemName, false, intViewHandle, ref arrintItemHandle[intcount][1]
                                                                                     , 200000 + intcount, 0);
                        if (enmResult != GeneralCodes.S_OK)
                        {
                            UnRegisterItems();
                            return GeneralCodes.E_FAIL;
                        }
                    }

                }
                else
                {
                    // When the point count item fails to register, UnRegisterItems is called, but
                    // the method still falls through and returns OK.
                    UnRegisterItems();
                }
            }
            catch (NullReferenceException objeNullRef)
            {
                // Only a NullReferenceException is caught, for example when objUserCurve or the
                // manager is not set. Other exceptions propagate to the caller.
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, objeNullRef.Message + objeNullRef.StackTrace);
                return GeneralCodes.E_FAIL;
            }
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// This function will unregister item handle
        /// </summary>
        private GeneralCodes UnRegisterItems()
        {
            try
            {
                GeneralCodes enmResult = GeneralCodes.E_FAIL;
                if (!string.IsNullOrEmpty(objUserCurve.strObjectNamePointCount) && !string.IsNullOrEmpty(objUserCurve.strObjectNameX) && !string.IsNullOrEmpty(objUserCurve.strObjectNameY))
                {
                    // If RegisterItems returned early, later rows are still null; they are skipped.
                    for (int i = arrintItemHandle.GetLowerBound(0); i <= arrintItemHandle.GetUpperBound(0); i++)
                    {
                        if (arrintItemHandle[i] == null)
                            continue;
                        enmResult = (GeneralCodes)objAppletManager.fncUnRegisterViewAtAppletItem(intViewHandle, arrintItemHandle[i][0], false);
                        enmResult = (GeneralCodes)objAppletManager.fncUnRegisterViewAtAppletItem(intViewHandle, arrintItemHandle[i][1], false);
                    }
                }
                // Only the status of the point count unregister is returned. Results from the
                // per-row calls are overwritten and not checked.
                enmResult = (GeneralCodes)objAppletManager.fncUnRegisterViewAtAppletItem(intViewHandle, intNoOfPointsHandle, false);
                return enmResult;
            }
            catch (NullReferenceException objeNullRef)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, objeNullRef.Message + objeNullRef.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// This method will take the private country code item and create culture info
        /// </summary>
        private GeneralCodes RegisterForCultureInfo()
        {
            GeneralCodes enmResult = GeneralCodes.E_HANDLE;

            // The country code item is read once, when the manager reference is set. Later changes
            // to the country code are not followed.
            enmResult = objAppletManager.GetItemHandle("&&private&&CountryCode", out intPrivCountryCodeHdl);
            if (enmResult == GeneralCodes.S_OK)
            {
                enmResult = objAppletManager.GetUIntValue(intPrivCountryCodeHdl, ref intCountryCode);
                if (enmResult == GeneralCodes.S_OK)
                {
                    // The culture is built from an LCID. If the read fails, intCountryCode keeps
                    // 1033 but objCurrentCultureInfo is not assigned here.
                    objUserCurve.objCurrentCultureInfo = new CultureInfo(intCountryCode);
                    // This sets the culture on whichever thread calls this method. Number
                    // formatting elsewhere on that thread follows it.
                    System.Threading.Thread.CurrentThread.CurrentCulture = objUserCurve.objCurrentCultureInfo;   // get regional settings of user

                }
            }
            return enmResult;
        }

        /// <summary>
        /// This function registers for connect state handle
        /// </summary>
        private GeneralCodes RegisterConnectState()
        {
            GeneralCodes enmResult = GeneralCodes.E_HANDLE;
            // The user value 2 routes connect state changes to case 2 in NotifyChanged, and must
            // match HANDLE_CONNECT.
            enmResult = objAppletManager.fncRegisterViewAtAppletItem("&&private&&Connect", false, intViewHandle, ref intConnectHdl, 2, 0);
            return enmResult;
        }

        /// <summary>
        /// This function registers for user level handle
        /// </summary>
        private GeneralCodes RegisterUserLevels()
        {
            GeneralCodes enmResult = GeneralCodes.E_HANDLE;
            // The user value 3 routes user level changes to case 3 in NotifyChanged, and must
            // match HANDLE_USERLEVELS.
            enmResult = objAppletManager.fncRegisterViewAtAppletItem("&&private&&UserLevel", false, intViewHandle, ref intUserLevelHdl, 3, 0);
            return enmResult;
        }
        #endregion

        #region Public Members

        //Item Registrations..
        /// <summary>
        /// This function registers for the item handle
        /// </summary>
        /// <param name="clsAppletItemManager">The applet item manager</param>
        internal GeneralCodes RegisterControlItem(AppletItemManagement.IAppletItemManager clsAppletItemManager)
        {
            // The manager is stored before the null check, so a null argument also clears the
            // reference held for later calls.
            objAppletManager = clsAppletItemManager;
            GeneralCodes enmResult = 0;
            try
            {
                if (null != objAppletManager)
                    enmResult = objAppletManager.fncRegisterView(this);
            }
            catch (NullReferenceException objeNullRef)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, objeNullRef.Message + objeNullRef.StackTrace);
                return GeneralCodes.E_FAIL;
            }
            return enmResult;
        }

        /// <summary>
        /// This function unregisters the item handle
        /// </summary>
        internal GeneralCodes UnRegisterControlItem()
        {
            try
            {
                GeneralCodes enmResult = GeneralCodes.E_FAIL;
                // Items are unregistered before the view itself is, while the view handle is still
                // valid. The result of UnRegisterItems is discarded.
                enmResult = UnRegisterItems();
                enmResult = objAppletManager.fncUnRegisterView(this);
                return enmResult;
            }
            catch (NullReferenceException objeNullRef)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, objeNullRef.Message + objeNullRef.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// This function will put the X value to item
        /// </summary>
        /// <param name="Index">The counter</param>
        /// <param name="strNewPoint">The value to be stoted</param>
        /// 
        internal void SetItemValueX(int Index, string strNewPoint)
        {
            try
            {
                GeneralCodes enmResult = GeneralCodes.E_FAIL;
                // X values are converted to the curve's culture before they are written. Y values
                // in SetItemValueY are written exactly as given.
                string strValue = DTGHelper.ConvertToCultureSpecificNumericValue(objUserCurve.objCurrentCultureInfo, strNewPoint, FormatType.AreaDetails);

                // An Index outside the registered rows throws IndexOutOfRangeException, which is
                // caught and logged; no value is written.
                enmResult = objAppletManager.fncPutValueAsString(arrintItemHandle[Index][0], strValue);
            }
            catch (NullReferenceException obje)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, obje.Message + obje.StackTrace);
                return;
            }
            catch (IndexOutOfRangeException objeOutOfRange)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, objeOutOfRange.Message + objeOutOfRange.StackTrace);
                return;
            }
        }

        /// <summary>
        /// This function will put the Y value to item
        /// </summary>
        /// <param name="Index">The counter</param>
        /// <param name="strNewPoint">The value to be stored</param>
        internal void SetItemValueY(int Index, string strNewPoint)
        {
            try
            {
                GeneralCodes enmResult = GeneralCodes.E_FAIL;
                enmResult = objAppletManager.fncPutValueAsString(arrintItemHandle[Index][1], strNewPoint);
                if (enmResult != GeneralCodes.S_OK)
                {
                    DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Informational, "Let_UserCurveY failed for " + strNewPoint);
                }
            }
            catch (NullReferenceException obje)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, obje.Message + obje.StackTrace);
                return;
            }
            catch (IndexOutOfRangeException objeOutOfRange)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, objeOutOfRange.Message + objeOutOfRange.StackTrace);
                return;
            }
        }

        /// <summary>
        /// This function will put the actual number of points to item
        /// </summary>
        /// <param name="intCount">The total number of points in the grid</param>
        internal void SetActualNoOfPoints(int intCount)
        {
            try
            {
                GeneralCodes enmResult = GeneralCodes.E_FAIL;
                // The count is written as a string formatted in the curve's culture.
                enmResult = objAppletManager.fncPutValueAsString(intNoOfPointsHandle, intCount.ToString(objUserCurve.objCurrentCultureInfo));
                if (enmResult != GeneralCodes.S_OK)
                {
                    DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Informational, "Let_TabActNo failed for " + intCount.ToString(objUserCurve.objCurrentCultureInfo));
                }
            }
            catch (NullReferenceException objeNullRef)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, objeNullRef.Message + objeNullRef.StackTrace);
                return;
            }
        }



        #endregion

        #region IView Members

        ViewResult AppletItemManagement.IView.Destroy()
        {
            return ViewResult.S_OK;
        }

        ViewResult AppletItemManagement.IView.Hide()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// This function handles the change notifications of the registered items
        /// </summary>
        /// <param name="lAppletItemHandle">The item handle</param>
        /// <param name="bShadowValue">Indicates a shadow value</param>
        /// <param name="lStateInfo">The state information</param>
        /// <param name="lUserlong">The user value given at registration</param>
        ViewResult AppletItemManagement.IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            GeneralCodes enmResult = GeneralCodes.E_FAIL;
            string strValue = null;
            int index = 0;
            try
            {

                // Shadow value notifications are ignored entirely. Only real value changes update
                // the view.
                if (!bShadowValue)
                {
                    switch (lUserlong)
                    {
                        case 2: // Connect State handle
                            enmResult = objAppletManager.GetUIntValue(intConnectHdl, ref intConnectStatus);
                            if (enmResult == GeneralCodes.S_OK)
                            {
                                objUserCurve.enmConnectStatus = (ConnectStates)intConnectStatus;
                                objUserCurve.UpdateItemsOnUserLevelAndConnectStatus();
                            }
                            break;
                        case 3: // User Level handle
                            enmResult = objAppletManager.GetUIntValue(intUserLevelHdl, ref intUserLevelValue);
                            if (enmResult == GeneralCodes.S_OK)
                            {
                                objUserCurve.enmUserLevels = (SV4USER)intUserLevelValue;
                                objUserCurve.UpdateItemsOnUserLevelAndConnectStatus();
                            }
                            break;
                        case 4: // Point count handle
                            enmResult = objAppletManager.fncGetAsString(intNoOfPointsHandle, ref strValue, false);
                            if (enmResult == GeneralCodes.S_OK)
                            {
                                int newPointCount = 0;
                                // If parsing fails, newPointCount stays 0, which is never above
                                // the maximum. A value that cannot be parsed is therefore left as
                                // it is.
                                Int32.TryParse(strValue, NumberStyles.Any, objUserCurve.objCurrentCultureInfo, out newPointCount);
                                // A count above the row capacity is written back as the maximum.
                                // That write can trigger a second notification, which then passes
                                // this check.
                                if (newPointCount > objUserCurve.intMaxNoOfRows)
                                    SetActualNoOfPoints(objUserCurve.intMaxNoOfRows);
                            }
                            break;
                        default:
                            // Point values are taken from the device only during a read and never
                            // during a write. This prevents the view's own writes from echoing
                            // back into the grid.
                            if (!objUserCurve.blnWriteInProgress && objUserCurve.blnReadInProgress)
                            {
                                if ((lUserlong >= 100000) && (lUserlong < 200000))//X values
                                {

                                    // The row comes from the user value given at registration. For
                                    // example, 100005 becomes row 5.
                                    index = lUserlong - 100000;
                                    enmResult = objAppletManager.fncGetAsString(arrintItemHandle[index][0], ref strValue, false);
                                    if (enmResult == GeneralCodes.S_OK)
                                    {
                                        if (objUserCurve.InvokeRequired)
                                        {
                                            MethodInvoker mi = delegate
                            {
                                objUserCurve.SetUserCurveX(index, strValue);
                            };
                                            // BeginInvoke followed by EndInvoke blocks this thread
                                            // until the UI thread has applied the value. If the UI
                                            // thread is itself waiting on this thread, both stop.
                                            objUserCurve.EndInvoke(objUserCurve.BeginInvoke(mi));
                                        }
                                        else
                                            objUserCurve.SetUserCurveX(index, strValue);
                                    }
                                }
                                else if (lUserlong >= 200000)//Y values
                                {
                                    index = lUserlong - 200000;

                                    enmResult = objAppletManager.fncGetAsString(arrintItemHandle[index][1], ref strValue, false);
                                    if (enmResult == GeneralCodes.S_OK)
                                    {
                                        if (objUserCurve.InvokeRequired)
                                        {

                                            // The anonymous method captures index and strValue by
                                            // reference. They are not reassigned before EndInvoke
                                            // returns, so the UI thread sees the values read here.
                                            MethodInvoker mi = delegate
                                {
                                    objUserCurve.SetUserCurveY(index, strValue);
                                };
                                            objUserCurve.EndInvoke(objUserCurve.BeginInvoke(mi));

                                        }
                                        else
                                            objUserCurve.SetUserCurveY(index, strValue);
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch (NullReferenceException objeNullRef)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Error, objeNullRef.Message + objeNullRef.StackTrace);
                return ViewResult.E_FAIL;
            }
            return ViewResult.S_OK;
        }

        /// <summary>
        /// This function set the item manager reference in user curve
        /// </summary>
        /// <param name="lViewHandle">The view handle</param>
        /// <param name="clsAppletItemManager">The applet item manager</param>
        ViewResult AppletItemManagement.IView.SetAppletItemManagRef(int lViewHandle, AppletItemManagement.IAppletItemManager clsAppletItemManager)
        {
            ViewResult enmResult = ViewResult.E_FAIL;
            // The view handle must be set before any registration below, because every
            // fncRegisterViewAtAppletItem call passes it.
            intViewHandle = lViewHandle;
            // Culture is set up before the point items are registered, because RegisterItems
            // formats row suffixes with objCurrentCultureInfo.
            enmResult = (ViewResult)RegisterForCultureInfo();
            if (enmResult != ViewResult.S_OK)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Informational, "RegisterForCultureInfo failed");
            }
            enmResult = (ViewResult)RegisterConnectState();
            if (enmResult != ViewResult.S_OK)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Informational, "RegisterConnectState failed");
            }
            enmResult = (ViewResult)RegisterUserLevels();
            if (enmResult != ViewResult.S_OK)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage(CLASS_NAME, Severity.Informational, "RegisterUserLevels failed");
            }
            // The result of item registration is not checked. This method reports OK even when no
            // points are registered.
            RegisterItems();
            return ViewResult.S_OK;
        }

        ViewResult AppletItemManagement.IView.Show()
        {
            return ViewResult.S_OK;
        }

        #endregion
    }
    #endregion

    #region ClsEquationNew

    /// <summary>
    /// The ClsEquationNew class exposes the type and structure of the data member.
    /// </summary>
    /// 
    internal class ClsEquationNew
    {
        #region Class Variables
        /// <summary>
        /// The variable is used to hold the equation code
        /// </summary>
        /// 
        private int intEquationCode;
        /// <summary>
        /// The variable is used to hold the equation parts
        /// </summary>
        /// 
        private ArrayList arrlistEquationPart = new ArrayList();
        #endregion

        #region Properties
        /// <summary>
        /// The variable is used to hold the equation code
        /// </summary>
        internal int EquationCode
        {
            get { return intEquationCode; }
            set { intEquationCode = value; }
        }
        /// <summary>
        /// The variable is used to hold the equation parts
        /// </summary>
        internal ArrayList EquationParts
        {
            get { return arrlistEquationPart; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// This method is used to add an equation part to the list
        /// </summary>
        /// <param name="strEquation">The equation</param>
        /// <param name="sngStartPoint">The start point</param>
        /// <param name="sngEndPoint">The end point</param>
        /// <param name="sngStep">The step</param>
        internal bool AddEquationPart(string strEquation, double sngStartPoint, double sngEndPoint, double sngStep)
        {
            // Parts are appended in call order, and no check is made on the start, end or step
            // values.
            ClsEquationPartNew objEquationPart = new ClsEquationPartNew();
            objEquationPart.StartPoint = sngStartPoint;
            objEquationPart.EndPoint = sngEndPoint;
            objEquationPart.Step = sngStep;
            objEquationPart.Equation = strEquation;
            // This method always returns true.
            arrlistEquationPart.Add(objEquationPart);
            return true;
        }
        #endregion
    }

    #endregion

    #region ClsEquationPartNew

    /// <summary>
    /// The ClsEquationPartNew class exposes the type and structure of the data member.
    /// </summary>
    /// 
    internal class ClsEquationPartNew
    {
        #region Class Variables
        /// <summary>
        /// The variable is used to hold the start point
        /// </summary>
        /// 
        private double sngStartPoint;
        /// <summary>
        /// The variable is used to hold the end point
        /// </summary>
        /// 
        private double sngEndPoint;
        /// <summary>
        /// The variable is used to hold the step
        /// </summary>
        /// 
        private double sngStep;
        /// <summary>
        /// The variable is used to hold the equation
        /// </summary>
        /// 
        private string strEquation = string.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// The variable is used to hold the value of Start Point
        /// </summary>
        internal double StartPoint
        {
            get { return sngStartPoint; }
            set { sngStartPoint = value; }
        }
        /// <summary>
        /// The variable is used to hold the value of End Point
        /// </summary>
        internal double EndPoint
        {
            get { return sngEndPoint; }
            set { sngEndPoint = value; }
        }
        /// <summary>
        /// The variable is used to hold the value of Step
        /// </summary>
        internal double Step
        {
            get { return sngStep; }
            set { sngStep = value; }
        }
        /// <summary>
        /// The variable is used to hold the equation
        /// </summary>
        internal string Equation
        {
            get { return strEquation; }
            set { strEquation = value; }
        }
        #endregion
    }
    #endregion

    #region GridDataPoint

    /// <summary>
    /// The GridDataPoint class is a simple wrapper class for storing the data present in each row of the Grid inside the User Curve View
    /// </summary>
    /// 
    public class GridDataPoint
    {
        #region Class Variables
        /// <summary>
        /// The variable is used to store the Grid's X value
        /// </summary>
        /// 
        internal double dblValueX;
        /// <summary>
        /// The variable is used to store the Grid's Y value
        /// </summary>
        /// 
        internal double dblValueY;
        /// <summary>
        /// The variable is used to indicate that X value does not satisfy the max and min values.
        /// </summary>
        /// 
        internal bool blnXValueIssue;
        /// <summary>
        /// The variable is used to indicated that Y value does not satisfy the max and min values.
        /// </summary>
        /// 
        internal bool blnYValueIssue;
        /// <summary>
        /// The variable is used to store the tooltip of X value
        /// </summary>
        /// 
        internal string strTooltipX = string.Empty;
        /// <summary>
        /// The variable is used to store the tool tip of Y value
        /// </summary>
        /// 
        internal string strTooltipY = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xValue">The X value of a row of grid</param>
        /// <param name="yValue">The Y value of a row of grid</param>
        /// 
        public GridDataPoint(double xValue, double yValue)
        {
            dblValueX = xValue;
            dblValueY = yValue;
        }
        #endregion
    }
    #endregion

    #region MultiPrintDocument
    /// <summary>
    /// The MultiPrintDocument class print the document
    /// </summary>
    /// 
    public class MultiPrintDocument : PrintDocument
    {
        #region Class Variables
        /// <summary>
        /// The variable is print document for multiple documents
        /// </summary>
        /// 
        private PrintDocument[] arrpdDocuments;
        /// <summary>
        /// The variable is used for document index
        /// </summary>
        /// 
        private int intDocIndex;
        /// <summary>
        /// The variable is print event argument
        /// </summary>
        /// 
        private PrintEventArgs peaArgs;
        /// <summary>
        /// The variable holds the font instance for a document name
        /// </summary>
        private System.Drawing.Font fntDocName = new System.Drawing.Font("Microsoft Sans Serif", (float)20.0, FontStyle.Underline);
        /// <summary>
        /// The variable holds the font instance for page no.
        /// </summary>
        private System.Drawing.Font fntPageNo = new System.Drawing.Font("Microsoft Sans Serif", (float)12.0, FontStyle.Regular);
        /// <summary>
        /// counter incremetns on each printpage event
        /// </summary>
        private int intCount;
        #endregion

        #region Public Methods
        /// <summary>
        /// Constructs an instance of this class with two print documents
        /// </summary>
        /// <param name="document1">The first document</param>
        /// <param name="document2">The second document</param>
        public MultiPrintDocument(PrintDocument document1, PrintDocument document2)
        {
            // The order of the array is the print order.
            arrpdDocuments = new PrintDocument[2] { document1, document2 };
        }
        /// <summary>
        /// Constructs an instance of this class with the given arrray of document
        /// </summary>
        /// <param name="documents">The documents to print</param>
        public MultiPrintDocument(PrintDocument[] documents)
        {
            arrpdDocuments = documents;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Prints the given page with the associated printer settings
        /// </summary>
        /// <param name="e">The print event arguments</param>
        protected override void
            OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // An empty array cancels the job here. Without this, indexing element 0 below would
            // throw.
            if (arrpdDocuments.Length == 0)
                e.Cancel = true;
            if (e.Cancel)
                return;
            // These args are kept so that end and begin calls for later documents in OnPrintPage
            // share the job-level cancel flag.
            peaArgs = e;
            intDocIndex = 0;
            CallMethod(arrpdDocuments[intDocIndex], "OnBeginPrint", e);
        }
        /// <summary>
        /// Takes the page settings of the current document
        /// </summary>
        /// <param name="e">The query page settings event arguments</param>
        protected override void
            OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            // Page settings are taken from whichever document is current. This lets each document
            // keep its own orientation and paper; it must run before that document's own query
            // hook so the hook can still adjust them.
            e.PageSettings = arrpdDocuments[intDocIndex].DefaultPageSettings;
            CallMethod(arrpdDocuments[intDocIndex], "OnQueryPageSettings", e);
            base.OnQueryPageSettings(e);
        }
        /// <summary>
        /// Prints a page of the current document with its name and the page number
        /// </summary>
        /// <param name="e">The print page event arguments</param>
        protected override void
            OnPrintPage(PrintPageEventArgs e)
        {
            try
            {
                // The inner document draws its page first. The name header and page number are
                // drawn after it so they sit on top of its output.
                CallMethod(arrpdDocuments[intDocIndex], "OnPrintPage", e);
                base.OnPrintPage(e);

                // This counter is never reset. Page numbers keep running across all documents in
                // the job and across later print runs of this same instance.
                intCount++;
                string strDocName = arrpdDocuments[intDocIndex].DocumentName;

                int headerXAxis;
                // The header is centred on the page width, not the margin width. For example, on
                // an 850-unit-wide page with a name 200 units wide, it starts at 425 - 100 = 325.
                headerXAxis = (int)((e.PageBounds.Right - e.PageBounds.Left) / 2 - e.Graphics.MeasureString(strDocName, fntDocName).Width / 2);

                e.Graphics.DrawString(strDocName, fntDocName, Brushes.Black, headerXAxis, e.PageBounds.Top + 50);
                string strPageNo = "Page " + intCount.ToString(System.Threading.Thread.CurrentThread.CurrentCulture);
                float footerXAxis = e.MarginBounds.Right - e.Graphics.MeasureString(strPageNo, fntPageNo).Width;
                // The page number is right-aligned to the right margin and drawn 35 units above
                // the bottom of the page. On a short page it can therefore overlap content drawn
                // by the inner document.
                e.Graphics.DrawString(strPageNo, fntPageNo, Brushes.Black, footerXAxis, e.PageBounds.Bottom - 35);

                if (e.Cancel)
                    return;
                // The inner document sets HasMorePages to false on its last page. Only then is it
                // ended, and the next document begun.
                if (!e.HasMorePages)
                {
                    // OnEndPrint and the next OnBeginPrint get the PrintEventArgs stored at job
                    // start, not a fresh one. A cancel set by any inner document therefore stops
                    // the whole sequence.
                    CallMethod(arrpdDocuments[intDocIndex], "OnEndPrint", peaArgs);
                    if (peaArgs.Cancel)
                        return;
                    intDocIndex++;
                    if (intDocIndex < arrpdDocuments.Length)
                    {
                        // HasMorePages is forced to true so the print loop requests another page,
                        // which the next document then fills. When the last document ends, it
                        // stays false and the job finishes.
                        e.HasMorePages = true;
                        CallMethod(arrpdDocuments[intDocIndex], "OnBeginPrint", peaArgs);
                    }
                }
            }
            catch (NullReferenceException objeNullRef)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage("MultiPrintDocument", Severity.Error, objeNullRef.Message + objeNullRef.StackTrace);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Invokes the given protected print method of a document
        /// </summary>
        /// <param name="document">The document</param>
        /// <param name="methodName">The name of the method</param>
        /// <param name="args">The event arguments</param>
        private static void
            CallMethod(PrintDocument document, string methodName, object args)
        {
            try
            {
                // OnBeginPrint, OnQueryPageSettings, OnPrintPage and OnEndPrint are protected on
                // PrintDocument, so they can only be reached by reflection. The call binds by
                // name, and an unknown name throws MissingMethodException, which is not caught
                // here.
                typeof(PrintDocument).InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.NonPublic, null, document, new object[] { args }, Thread.CurrentThread.CurrentCulture);
            }
            catch (NullReferenceException objeNullRef)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage("MultiPrintDocument", Severity.Error, objeNullRef.Message + objeNullRef.StackTrace);
            }
        }

        #endregion
    }
    #endregion

    #region PrintGridDocument

    /// <summary>
    /// The PrintGridDocument class prints the data inside a DatagridView
    /// </summary>
    /// 
    public class PrintGridDocument : PrintDocument
    {
        #region Class Variables

        /// <summary>
        /// The variable is a intance of the datagridview 
        /// </summary>
        /// 
        private DataGridView dgvDataGrid;
        /// <summary>
        /// The variable holds the current page. 
        /// </summary>
        private int intCurrPage;
        /// <summary>
        /// The variable holds the current row.
        /// </summary>
        private int intCurrRow;
        /// <summary>
        /// The variable holds the number of columns in a grid.
        /// </summary>
        private int intColumns, intRows;
        /// <summary>
        /// The variable is used to check if the initialization is done completely.
        /// </summary>
        private bool blnInitialized;
        /// <summary>
        /// The variable holds the lines per page value.
        /// </summary>
        private int intLinesPerPage;
        /// <summary>
        /// The variable holds the Column Boundaries.
        /// </summary>
        private int[] arrintColBounds;
        /// <summary>
        /// The variable holds the count of rows printed in a page.
        /// </summary>
        private int intRowsPrinted;
        /// <summary>
        /// The variable holds the font instance of datagrid .
        /// </summary>
        private System.Drawing.Font fntDataGridPrint;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aGrid">A datagridview instance </param>
        public PrintGridDocument(DataGridView aGrid)
        {
            this.dgvDataGrid = aGrid;
            // The column and row counts are captured once here. Rows added to the grid after
            // construction are not printed.
            if (dgvDataGrid != null)
            {
                intColumns = dgvDataGrid.ColumnCount;
                intRows = dgvDataGrid.RowCount;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// This function will get called before the start of print
        /// </summary>
        /// <param name="e">The print event arguments</param>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            intCurrRow = 0;
            intCurrPage = 0;
            intRowsPrinted = 0;
            blnInitialized = false;
            // The print font is created lazily and kept, so repeated print runs reuse it.
            if (fntDataGridPrint == null)
                fntDataGridPrint = new System.Drawing.Font("Microsoft Sans Serif", 12);
        }

        /// <summary>
        /// This function will be called to print a page. 
        /// </summary>
        /// <param name="e">The print event arguments</param>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            try
            {
                base.OnPrintPage(e);
                int intLeft, intTop, intCounter;
                //Define the left and top margins of printing
                intLeft = e.MarginBounds.Left;
                intTop = e.MarginBounds.Top;
                //Calculate how many lines could be placed on page
                if (!blnInitialized)
                {
                    // Lines per page is measured only once, on the first page. Later pages in the
                    // same run reuse it, along with the column widths.
                    intLinesPerPage = (int)(e.MarginBounds.Height / fntDataGridPrint.GetHeight(e.Graphics));
                    arrintColBounds = new int[intColumns];
                    for (int i = 0; i < intColumns; i++)
                    {
                        // Each column starts at the width of its name and widens to fit its widest
                        // cell text. The string measured is the cell object's ToString, not its
                        // Value.
                        arrintColBounds[i] = (int)e.Graphics.MeasureString(dgvDataGrid.Columns[i].Name, fntDataGridPrint).Width;
                        for (int j = 0; j < intRows; j++)
                        {
                            if (e.Graphics.MeasureString(dgvDataGrid[i, j].ToString(), fntDataGridPrint).Width > arrintColBounds[i])
                                arrintColBounds[i] = (int)e.Graphics.MeasureString(dgvDataGrid[i, j].ToString(), fntDataGridPrint).Width;
                        }
                        // Each column is capped at an equal share of the margin width. For
                        // example, a 700-unit margin with 2 columns caps each column at 350.
                        if (arrintColBounds[i] > e.MarginBounds.Width / intColumns)
                            arrintColBounds[i] = e.MarginBounds.Width / intColumns;
                        // Whatever the cap, a column is never narrower than its rounded header
                        // name. With long names the columns can therefore exceed the margin.
                        if (arrintColBounds[i] < (int)(Math.Round((double)e.Graphics.MeasureString(dgvDataGrid.Columns[i].Name, fntDataGridPrint).Width)))
                            arrintColBounds[i] = (int)(Math.Round((double)e.Graphics.MeasureString(dgvDataGrid.Columns[i].Name, fntDataGridPrint).Width));
                    }
                    if (PrinterSettings.PrintRange == PrintRange.SomePages)
                    {
                        // For a page range, whole pages of rows are skipped before printing
                        // starts. Each skipped page advances by intLinesPerPage rows, while actual
                        // pages below break after 25 rows; the two counts can differ.
                        while (intCurrPage < (PrinterSettings.FromPage - 1))
                        {
                            intCurrRow += intLinesPerPage;
                            intCurrPage++;
                            // If the skip runs past the last row, nothing is printed. Because
                            // blnInitialized stays false, the next page call repeats the setup.
                            if (intCurrRow > intRows)
                            {
                                return;
                            }
                        }
                        // Only the start of the range is checked. Once printing begins, pages
                        // continue past ToPage until the rows run out.
                        if (intCurrPage > PrinterSettings.ToPage)
                            return;
                    }
                    // Make sure the intrialization process is done!
                    blnInitialized = true;
                }
                intCurrPage++;
                Rectangle rectBound = new Rectangle();
                Point pntBound1 = new Point(e.MarginBounds.Left + (e.MarginBounds.Width / 2), intTop);
                string strValue = string.Empty;
                // Row 0 is the header line, and grid row y-1 is printed on output row y. intRows
                // equals the grid's RowCount, so the loop stops before the final grid row is
                // printed.
                for (int y = intCurrRow; y < intRows; y++)
                {
                    rectBound.X = e.MarginBounds.Left + 100;
                    rectBound.Y = intTop;
                    rectBound.Width = (int)(e.MarginBounds.Width / 1.5);
                    rectBound.Height = ((int)fntDataGridPrint.GetHeight(e.Graphics) + 20);
                    e.Graphics.DrawRectangle(System.Drawing.Pens.Black, rectBound);
                    // A new bold header font is created for every row and never disposed.
                    System.Drawing.Font fntHeader = new System.Drawing.Font("Microsoft Sans Serif", 14, FontStyle.Bold);
                    for (intCounter = 0; intCounter < intColumns; intCounter++)
                    {
                        rectBound.X = intLeft + 200;
                        rectBound.Y = intTop + 10;
                        rectBound.Width = arrintColBounds[intCounter];
                        rectBound.Height = ((int)fntDataGridPrint.GetHeight(e.Graphics) + 10);
                        // The header row uses column 0's header text for the first column and
                        // column 1's for every other column. This output assumes a two-column X/Y
                        // grid.
                        if (y == 0)
                        {
                            rectBound.X = rectBound.X - 20;
                            if (intCounter == 0)
                                e.Graphics.DrawString(dgvDataGrid.Columns[0].HeaderText, fntHeader, Brushes.Black, rectBound);
                            else
                                e.Graphics.DrawString(dgvDataGrid.Columns[1].HeaderText, fntHeader, Brushes.Black, rectBound);

                        }
                        else
                        {
                            if (dgvDataGrid[intCounter, y - 1].Value != null)
                            {
                                strValue = dgvDataGrid[intCounter, y - 1].Value.ToString();
                                e.Graphics.DrawString(strValue, fntDataGridPrint, Brushes.Black, rectBound);
                            }
                        }
                        // Each following column is shifted left by 120 from the previous column's
                        // end, so narrow columns overlap their neighbour's start.
                        intLeft += arrintColBounds[intCounter];
                        intLeft -= 120;
                    }
                    intLeft = e.MarginBounds.Left;
                    intTop += (int)fntDataGridPrint.GetHeight(e.Graphics) + 20;
                    Point pntBound2 = new Point(e.MarginBounds.Left + (e.MarginBounds.Width / 2), intTop);
                    // This line runs from the top of the page to the current row. It is redrawn
                    // longer on every row, forming a single vertical divider at the centre of the
                    // margin.
                    e.Graphics.DrawLine(System.Drawing.Pens.Black, pntBound1, pntBound2);
                    intRowsPrinted++;
                    // A page breaks after 25 printed rows, counting the header row. This is
                    // independent of intLinesPerPage and of LINES_TOPRINT.
                    if (intRowsPrinted > 24)
                    {
                        intRowsPrinted = 0;
                        // The next page resumes at the following row. Since y is the loop
                        // variable, setting it here only matters for intCurrRow, because the
                        // method returns at once.
                        intCurrRow = y = y + 1;
                        e.HasMorePages = true;
                        return;
                    }
                }
            }
            catch (NullReferenceException objeNullRef)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage("PrintGridDoument", Severity.Error, objeNullRef.Message + objeNullRef.StackTrace);
            }
            catch (IndexOutOfRangeException objeOutOfRange)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage("PrintGridDoument", Severity.Error, objeOutOfRange.Message + objeOutOfRange.StackTrace);
            }
            catch (InvalidOperationException objeInvalidOper)
            {
                DTGUserCurveNew.objDebugger.DTGTraceMessage("PrintGridDoument", Severity.Error, objeInvalidOper.Message + objeInvalidOper.StackTrace);
            }
        }
        #endregion
    }
    #endregion

    #region CONSTANTS

    /// <summary>
    /// Constants used in this class
    /// </summary>
    /// 
#if REPEATED_CLASS // built from src/DRAVEVIO/DTM500/Library/ChartConstants.cs
    internal static class CONSTANTS
    {
        /// <summary>
        /// Represents the Toolbar button Image - "Write to Device" 
        /// </summary>
        /// 
        internal const string IMG_TODEVICE = "store values to device";
        /// <summary>
        /// Represents the Toolbar button Image - "Read from Device"
        /// </summary>
        /// 
        internal const string IMG_FROMDEVICE = "load values from device";
        /// <summary>
        /// Represents the Toolbar button Image - "Read from File" 
        /// </summary>
        /// 
        internal const string IMG_FROMFILE = "LoadFromCSV";
        /// <summary>
        /// Represents the Toolbar button Image - "Write to File" 
        /// </summary>
        /// 
        internal const string IMG_TOFILE = "SaveToCSV";
        /// <summary>
        /// Represents the Toolbar button Image - "Reset Curve" 
        /// </summary>
        /// 
        internal const string IMG_RESET = "device_failure";
        /// <summary>
        /// Represents the Toolbar button Image - "Print" 
        /// </summary>
        /// 
        internal const string IMG_PRINT = "PrintHS";
        /// <summary>
        /// Represents the Toolbar button Image - "Disabled Read from Device" 
        /// </summary>
        /// 
        internal const string IMG_FROMDEVICE_DISABLE = "ReadDisable";
        /// <summary>
        /// Represents the Toolbar button Image - "Disabled Write to Device" 
        /// </summary>
        /// 
        internal const string IMG_TODEVICE_DISABLE = "WriteDisable";
        /// <summary>
        /// Represents the Toolbar button Image - "Disabled Read from File" 
        /// </summary>
        /// 
        internal const string IMG_DISABLEFROMFILE = "DisableLoadFromCSV";
        /// <summary>
        /// Represents the Toolbar button Image - "Disabled Write to File" 
        /// </summary>
        /// 
        internal const string IMG_DISABLETOFILE = "DisableSaveToCSV";
        /// <summary>
        /// Represents the Toolbar button Image - "Disabled Reset Curve" 
        /// </summary>
        /// 
        internal const string IMG_DISABLERESET = "DisableReset";
        /// <summary>
        /// Represents the Toolbar button Image - "Disabled Print"
        /// </summary>
        /// 
        internal const string IMG_DISABLEPRINT = "DisablePrint";
        /// <summary>
        /// Represents the initial values of chart arrays X & Y coordinates
        /// </summary>
        /// 
        internal const string INIT_VALUE = "0.00";
        /// <summary>
        /// Represents the double quote character
        /// </summary>
        /// 
        internal const string DOUBLE_QUOTES = "\"";
        /// <summary>
        /// Represents the separator in the equation string
        /// </summary>
        /// 
        internal const string SEPARATOR = ";";
        /// <summary>
        /// Represents the size of the Control in width.
        /// </summary>
        /// 
        internal const int CTRL_WIDTH = 575;
        /// <summary>
        /// Represents the size of the Control in height.
        /// </summary>
        /// 
        internal const int CTRL_HEIGHT = 390;
        /// <summary>
        /// The variable holds the value to be incremented to X value
        /// </summary>
        /// 
        internal const double STEP = 0.005;
        /// <summary>
        /// The variable holds the difference value for the width
        /// </summary>
        /// 
        internal const int WIDTH_DIFF = 7;
        /// <summary>
        /// Represents the Series line width in pixels
        /// </summary>
        /// 
        internal const int SERIES_LINE_WIDTH = 2;
        /// <summary>
        /// Represents the initial handle for X coordinates
        /// </summary>
        /// 
        internal const int HANDLE_X = 100000;
        /// <summary>
        /// Represents the initial handle for Y coordinates
        /// </summary>
        /// 
        internal const int HANDLE_Y = 200000;
        /// <summary>
        /// Represents the Connect status Handle
        /// </summary>
        /// 
        internal const int HANDLE_CONNECT = 2;
        /// <summary>
        /// Represents the User level Handle
        /// </summary>
        /// 
        internal const int HANDLE_USERLEVELS = 3;
        /// <summary>
        /// Represents the Point Count Handle
        /// </summary>
        /// 
        internal const int HANDLE_POINTCOUNT = 4;
        /// <summary>
        /// The constant defines the tooltip key for save button.
        /// </summary>
        internal const string TOOLBAR_SAVE = "Save";
        /// <summary>
        /// The constant defines the tooltip key for print button.
        /// </summary>
        internal const string TOOLBAR_PRINT = "Print";
        /// <summary>
        /// The constant defines the tooltip key for load button.
        /// </summary>
        internal const string TOOLBAR_LOAD = "Load";
        /// <summary>
        /// The constant defines the tooltip key for read button.
        /// </summary>
        internal const string TOOLBAR_READ = "ReadCurve";
        /// <summary>
        /// The constant defines the tooltip key for write button.
        /// </summary>
        internal const string TOOLBAR_WRITE = "WriteCurve";
        /// <summary>
        /// The constant defines the tooltip key for reset button.
        /// </summary>
        internal const string TOOLBAR_RESET = "Reset";
        /// <summary>
        /// Represents the + operator
        /// </summary>
        /// 
        internal const string ADD = "+";
        /// <summary>
        /// Represents the - operator
        /// </summary>
        /// 
        internal const string SUBTRACT = "-";
        /// <summary>
        /// Represents the * operator
        /// </summary>
        /// 
        internal const string MULTIPLY = "*";
        /// <summary>
        /// Represents the / operator
        /// </summary>
        /// 
        internal const string DIVIDE = "/";
        /// <summary>
        /// Represents the ( operator
        /// </summary>
        /// 
        internal const string OPEN_BRACE = "(";
        /// <summary>
        /// Represents the ) operator
        /// </summary>
        /// 
        internal const string CLOSE_BRACE = ")";
        /// <summary>
        /// Represents the space in the equation string
        /// </summary>
        /// 
        internal const string SPACE = " ";
        /// <summary>
        /// Represents the ^ operator
        /// </summary>
        /// 
        internal const string POWEROF = "^";
        /// <summary>
        /// The constant represents no value for the equatoion
        /// </summary>
        internal const string NO_VALUE = "#";
        /// <summary>
        /// Represents the initial value of x variable of the equation
        /// </summary>
        /// 
        internal const string X = "x";
        /// <summary>
        /// Represents the value of the + operator
        /// </summary>
        /// 
        internal const int OPER_ADD = 1;
        /// <summary>
        /// Represents the value of the - operator
        /// </summary>
        /// 
        internal const int OPER_SUBTRACT = 2;
        /// <summary>
        /// Represents the value of the * operator
        /// </summary>
        /// 
        internal const int OPER_MULTIPLY = 3;
        /// <summary>
        /// Represents the value of the / operator
        /// </summary>
        /// 
        internal const int OPER_DIVIDE = 4;
        /// <summary>
        /// Represents the value of the ^ operator
        /// </summary>
        /// 
        internal const int OPER_POWEROF = 5;
        /// <summary>
        /// Represents the value of the ( operator
        /// </summary>
        /// 
        internal const int OPER_OPEN_BRACE = 6;
        /// <summary>
        /// Represents the value of the ) operator
        /// </summary>
        /// 
        internal const int OPER_CLOSE_BRACE = 7;
        /// <summary>
        /// Represents the value of the Space
        /// </summary>
        /// 
        internal const int OPER_SPACE = -1;
        /// <summary>
        /// Represents the value of the operator other than above mentioned ones.
        /// </summary>
        /// 
        internal const int OPER_NONE = 0;
        /// <summary>
        /// Represents the priority 1 of the operator.
        /// </summary>
        /// 
        internal const int PRIORITY_ONE = 1;
        /// <summary>
        /// Represents the priority 2 of the operator.
        /// </summary>
        /// 
        internal const int PRIORITY_TWO = 2;
        /// <summary>
        /// Represents the priority 3 of the operator.
        /// </summary>
        /// 
        internal const int PRIORITY_THREE = 3;
        /// <summary>
        /// Represents the priority 4 of the operator.
        /// </summary>
        /// 
        internal const int PRIORITY_FOUR = 4;
        /// <summary>
        /// The variable holds the font size for documenet name during print
        /// </summary>
        internal const int FNT_DOCNAME = 20;
        /// <summary>
        /// The variable holds the font size for document during print
        /// </summary>
        internal const int FNT_GENERAL = 12;
        /// <summary>
        /// The variable holds the number of lines to print per page
        /// </summary>
        internal const int LINES_TOPRINT = 24;
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_NOTMONOTONIC_INCR = "DTGUserCurve_NotMonotonic_Incr";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_NOTMONOTONIC_DECR = "DTGUserCurve_NotMonotonic_Decr";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_NOTMONOTONIC_STRDECR = "DTGUserCurve_NotMonotonic_StrDecr";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_NOTMONOTONIC_STRINCR = "DTGUserCurve_NotMonotonic_StrIncr";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_X_DUP_VAL = "DTGUserCurve_X_Dup_Val";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_YVALUE_OUT_LIMITS = "DTGUserCurve_YValue_Out_Limits";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_XVALUE_OUT_LIMITS = "DTGUserCurve_XValue_Out_Limits";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_CURVE_READY = "DTGUserCurve_Curve_Ready";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_CURVE_NOTREADY = "DTGUserCurve_Curve_NotReady";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_MANUALINPUT = "DTGUserCurve_ManualInput";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_LINEAR = "DTGUserCurve_Linear";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_LOAD = "DTGUserCurve_Load";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_SAVE = "DTGUserCurve_Save";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_READ = "DTGUserCurve_Read";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_WRITE = "DTGUserCurve_Write";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_RESET = "DTGUserCurve_Reset";
        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_PRINT = "DTGUserCurve_Print";

        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_LOADTREND = "DTGUserCurve_LoadTrend";

        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_CSVFILES = "DTGUserCurve_CSVFiles";

        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_SAVETREND = "DTGUserCurve_SaveTrend";

        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_X_VALUE = "DTGUserCurve_X_Value";

        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_Y_VALUE = "DTGUserCurve_Y_Value";

        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_ROWS = "DTGUserCurve_Rows";

        ///<summary>
        /// The user curve resource string
        /// </summary>
        internal const string DTGUSERCURVE_VALUEGRID = "DTGUserCurve_ValueGrid";

        ///<summary>
        /// The user curve file id
        /// </summary>
        internal const string DTGUSERCURVE_FILE_ID = "UserCurve";

        ///<summary>
        /// The resource string for a failed file load
        /// </summary>
        internal const string DTGUSERCURVE_LOAD_FILE_FAILED = "DTG_LOAD_FILE_FAILED";

        ///<summary>
        /// The resource string for an invalid file
        /// </summary>
        internal const string DTGUSERCURVE_INVALID_FILE = "DTG_INVALID_FILE";

    }
#endif
    #endregion

    #region EnumCurveMode

    /// <summary>
    /// The EnumCurveMode enumerator holds the curve mode
    /// </summary>
    /// 
    public enum EnumCurveMode
    {
        /// <summary>
        /// Indicates the curve is free
        /// </summary>
        /// 
        FreeCurveMode = 0,
        /// <summary>
        /// Indicates the curve is Fixed
        /// </summary>
        /// 
        FixedCurveMode = 1
    }
    #endregion

    #region EnumFreeCurveStartupMode

    /// <summary>
    /// The EnumCurveStartupMode enumerator indicate the mode in which the curve will display in a control
    /// </summary>
    /// 
    public enum EnumFreeCurveStartupMode
    {
        /// <summary>
        /// Initializes curve points with zeros
        /// </summary>
        /// 
        ManualInput = 0,
        /// <summary>
        /// Initializes curve points with linear points
        /// </summary>
        /// 
        Linear = 1
    }
    #endregion

    #region EnumCurveBehaviour
    /// <summary>
    /// The enumerator holds the combo box value for free and fixed curve behaviour
    /// </summary>
    /// 
    public enum EnumCurveBehaviour
    {
        /// <summary>
        /// The value indicates that the curve behaviour will be stricyly increasing
        /// </summary>
        /// 
        MonotonicStrictlyIncreasing = 0,
        /// <summary>
        /// The value indicates that the curve behaviour will be monotonic increasing
        /// </summary>
        /// 
        MonotonicIncreasing = 1,
        /// <summary>
        /// The value indicates that the curve behaviour will be stricyly decreasing
        /// </summary>
        /// 
        MonotonicStrictlyDecreasing = 2,
        /// <summary>
        /// The value indicates that the curve behaviour will be monotonic decreasing
        /// </summary>
        /// 
        MonotonicDecreasing = 3
    }
    #endregion
}
