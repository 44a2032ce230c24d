/*
 * Represents one device function or standard application and connects it to an applet item
 * manager, which drives its menu state and its start and finish. Application_Setup (from a view
 * ProgId) or Function_Setup (from menu item data) fixes the function's identity and applet
 * function id, then registers the object as a view; SetAppletItemManagRef then subscribes to the
 * menu-state item and looks up the engineering-context item. Application_Start checks
 * availability, writes the engineering context and calls Function_Execute. Function_Execute
 * dispatches to a connect helper, a sequence helper or a queued asynchronous form, view or
 * database operation. Completion arrives through the helpers' done callbacks, the active-forms and
 * message notifications or the async worker, and each path clears the stored invoke id and
 * notifies the stored IEventFinished. Menu visibility and enablement are derived from the status
 * bitmask of the menu item, both for execution checks and for the XML function description.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.DTM500.Library;


namespace GaldeFen
{
    /// <summary>
    /// Implements IView so that the applet item manager can hand over its reference and push item
    /// changes through NotifyChanged. One instance stands for one function. strInvokeId and
    /// objEventFinished record the run in progress: they are set by Function_Execute and cleared by
    /// the finish methods.
    /// </summary>
    internal sealed class clsApplicationFunction : IView
    {
        #region SVD fields

        //Mask for the various messages coming from the SVD (AppletItem message coding)
        private const int USR_ENGG_CONTEXT = 1;
        /// <summary>
        /// Each value is passed as the user-defined id when this view registers at an applet item,
        /// and comes back as Userlong in NotifyChanged, which switches on it. SetAppletItemManagRef
        /// registers with 4, which equals USR_MENU.
        /// </summary>
        private const int USR_MESSAGE = 2;
        private const int USR_ACTIVE_FORMS = 3;
        private const int USR_MENU = 4;

        private string strSectionNames = string.Empty;

        /// <summary>
        /// Kept as text but parsed with int.Parse in Function_FinishedApplication, so it must stay
        /// numeric. The initial "-1" is what the callback receives if Function_Setup never ran.
        /// </summary>
        private string strFunctionId = "-1";
        /// <summary>
        /// After Function_Setup this holds the upper-cased part of the menu function name before
        /// its last blank, and Function_XmlProperty_Name joins it back to strProgId.
        /// </summary>
        private string strFunctionName = string.Empty;
        private string strCaption = string.Empty;
        /// <summary>
        /// Menu item identifier. Function_Setup prefixes it with "&amp;&amp;Menu_State&amp;&amp;"
        /// before registration. SetAppletItemManagRef registers at that item only when the string
        /// is non-empty, so after Application_Setup alone the menu handle stays -1.
        /// </summary>
        private string strIdentifier = string.Empty;
        /// <summary>
        /// Empty means the function is idle. A non-empty value marks a running invocation: it makes
        /// the function show as checked and disabled, and the finish methods clear it before
        /// calling back.
        /// </summary>
        private string strInvokeId = string.Empty;
        private string strProgId = string.Empty;
        private string strStatusText = string.Empty;

        //Value flag
        private bool blnEnableFinished;
        private bool blnPrintable = false;
        /// <summary>
        /// Chooses the completion path. GUI functions finish through Function_FinishedApplication.
        /// The others finish through Function_FinishedFunction with a success flag.
        /// </summary>
        private bool blnHasGUI = false;

        /// <summary>
        /// Set when an auto-connect is started for online parameterize while no MDI is open.
        /// AutoConnect_Done_Callback then switches the datasource to the device on success and
        /// clears the flag.
        /// </summary>
        private bool blnOnlineParameterize = false; //ref PA EDD ID 123098:A

        // AppletItem handling
        private int intEngineeringContextItemHdl = -1;
        /// <summary>
        /// -1 means the menu-state item is not registered. Function_Status_FromAppletItem then
        /// returns 0, which reads as hidden, inactive and unchecked.
        /// </summary>
        private int intMenuItemHdl = -1;
        private int intViewHdl = -1;

        private int intLinkedStdFunction;

        /// <summary>
        /// Function_Setup overwrites this, setting 0 for an unrecognised name, and that 0 makes
        /// Function_Setup return E_FAIL and Function_Execute refuse to run.
        /// </summary>
        private AppletFunctionIds enmAppletFuncId = AppletFunctionIds.IdAppletFunction_DisConnect;
        /// <summary>
        /// Recorded by Function_Execute on every call, even a refused one, and reset to
        /// FdtNoOperationPhase by Function_FinishedApplication.
        /// </summary>
        private FdtOperationPhases enmOperationPhase = FdtOperationPhases.FdtNoOperationPhase;
        /// <summary>
        /// Filled by GetMenuItemData. Only the Flags_Print bit is read, to set blnPrintable.
        /// </summary>
        private Flags enmFlags = 0;
        /// <summary>
        /// NotifyChanged drops any notification whose StateInfo has at least one of these bits set,
        /// so first notifications, current-source changes and business-rule-suppressed changes
        /// never reach the Check_ methods.
        /// </summary>
        private DRAVEVIO.DTM500.Library.AppletItemState enmStateMask = DRAVEVIO.DTM500.Library.AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE |
            DRAVEVIO.DTM500.Library.AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY |
            DRAVEVIO.DTM500.Library.AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE;

        // Private value
        private clsFunctionConnect objAutoConnect;
        /// <summary>
        /// Created for each connect or disconnect execution. It is destroyed and cleared either in
        /// ExecConnect_Done_Callback or at once when starting fails.
        /// </summary>
        private clsFunctionConnect objExecConnect;
        /// <summary>
        /// Same lifecycle as objExecConnect, but for device transfer and sequence runs, and it is
        /// released in ExecSequence_Done_Callback.
        /// </summary>
        private clsFunctionSequence objExecSequence;
        /// <summary>
        /// Assigned in SetAppletItemManagRef and set to null by IView.Destroy and Instance_Destroy.
        /// Most members dereference it directly, so they are only usable between those two points.
        /// </summary>
        private IAppletItemManager objAppletItemManager;
        /// <summary>
        /// Callback for the current run. Each finish method notifies it once and then nulls it, so
        /// a second completion signal for the same run does nothing.
        /// </summary>
        internal IEventFinished objEventFinished;
        /// <summary>
        /// Must be assigned through TkDispatcher before any status, start or XML member is used,
        /// because they read DtmStatus and its other members directly.
        /// </summary>
        private clsTkDispatcher objClsTkDispatcher;
        private IView objActiveXView;

      
        /// <summary>
        /// Shared singletons used for XML building, frame-wide state such as the user level and the
        /// applet, and tracing.
        /// </summary>
        private XMLHelper objXMLHelper = XMLHelper.Instance;
        private Publics objPublics = Publics.Instance;
        private Debugging objDebugging = Debugging.GetInstance;
        #endregion

        /// <summary>
        /// Unregisters this view first, then destroys whichever connect and sequence helpers exist,
        /// and finally drops every reference. When called from IView.Destroy the manager is already
        /// null, so the unregister step is skipped there.
        /// </summary>
        internal void Instance_Destroy()
        {
            if (objAppletItemManager != null)
            {
                objAppletItemManager.fncUnRegisterView(this);
            }

            if (objExecConnect != null)
            {
                objExecConnect.Instance_Destroy();
            }

            if (objAutoConnect != null)
            {
                objAutoConnect.Instance_Destroy();
            }

            if (objExecSequence != null)
            {
                objExecSequence.Instance_Destroy();
            }

            objActiveXView = null;
            objExecConnect = null;
            objExecSequence = null;
            objEventFinished = null;
            objAppletItemManager = null;
            objAutoConnect = null;
            objClsTkDispatcher = null;
        }

        #region FunctionXMLProperty
        /// <summary>
        /// True for form, view, control, configure-modules and easy-setup functions, as set in the
        /// setup methods.
        /// </summary>
        internal bool Function_XmlProperty_HasGUI
        {
            get
            {
                return blnHasGUI;
            }
        }

        /// <summary>
        /// Exposes the trimmed status text read from the menu item data as the function's help
        /// text.
        /// </summary>
        internal string Function_XmlProperty_Help
        {
            get
            {
                return strStatusText;
            }
        }

        internal string Function_XmlProperty_FunctionId
        {
            get
            {
                return strFunctionId;
            }
            set
            {
                strFunctionId = value;
            }
        }

        internal string Function_XmlProperty_Label
        {
            get
            {
                return strCaption;
            }
            set
            {
                strCaption = value;
            }
        }

        /// <summary>
        /// Rebuilds the split made in Function_Setup. Name "STARTSEQUENCE" and ProgId "MYSEQ" give
        /// "STARTSEQUENCE MYSEQ". When the menu name had no blank the ProgId is empty and the
        /// result ends with a blank.
        /// </summary>
        internal string Function_XmlProperty_Name
        {
            get
            {
                return strFunctionName + " " + strProgId;
            }
        }

        /// <summary>
        /// Stored and returned only. No member shown here reads it.
        /// </summary>
        internal int Function_AssignedStdFunction
        {
            get
            {
                return intLinkedStdFunction;
            }
            set
            {
                intLinkedStdFunction = value;
            }
        }

        #endregion

        #region Function Properties
        internal string Function_ProgId
        {
            get
            {
                return strProgId;
            }
        }

        internal string Function_AppletFunctionName
        {
            get
            {
                return strFunctionName;
            }
        }

        internal int Function_MenuItemHandle
        {
            get
            {
                return intMenuItemHdl;
            }
        }

        internal string Function_InvokeId
        {
            get
            {
                return strInvokeId;
            }
        }

        /// <summary>
        /// Write-only: the dispatcher is injected by the owner and read internally throughout.
        /// </summary>
        internal clsTkDispatcher TkDispatcher
        {
            set
            {
                objClsTkDispatcher = value;
            }
        }
        #endregion

        #region Function Methods
        /*
        '**************************************************
        '   To read the 'SVD' specific interface details
        '**************************************************
        */

        internal GeneralCodes Application_Setup(string ViewClassProgId)
        {
            //Determine if the Function is part of the Application or the View
            if (ViewClassProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase))
            {
                // The case-insensitive match on the MDI view ProgId selects the form-based start.
                // Every other view class is treated as a control start.
                strFunctionName = "FNCSTARTFORM";
                enmAppletFuncId = AppletFunctionIds.IdAppletFunction_fncStartForm;
            }
            else
            {
                strFunctionName = "FNCSTARTCONTROL";
                enmAppletFuncId = AppletFunctionIds.IdAppletFunction_fncStartControl;
            }

            // Application-level functions always have a GUI and are always printable, whatever the
            // menu flags would say.
            blnHasGUI = true;
            blnPrintable = true;

            // Stored upper-cased, which is why later comparisons against "GaldeFen.MDIView" are
            // made case-insensitively.
            strProgId = ViewClassProgId.ToUpper();

            // Stays E_FAIL when the registration chain throws a NullReferenceException, for
            // example before the applet or its manager exist. The exception is traced rather than
            // rethrown.
            GeneralCodes Result = GeneralCodes.E_FAIL;
            try
            {
                // strIdentifier is still empty on this path, so the later SetAppletItemManagRef
                // registers no menu-state item for this object.
                Result = objPublics.objApplet.AppletItemManagerInstance.fncRegisterView(this);
            }
            catch (NullReferenceException ex)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "clsApplicationFunction.Application_Setup() - " + ex.Message + "\n" + ex.StackTrace);
            }

            return Result;
        }

        /*
        '********************************************************************
        '   To return the availability of the 'Function' or 'Application' item
        '********************************************************************
        '0   enmFdtApplicationId, [in] gives the requested standard function,
        '1   enmOperationPhase     [in] gives the actual operation phase
        '*/
        internal bool Application_StartAllowed(FdtStdFunctions FdtApplicationId, FdtOperationPhases OperationPhase)
        {
            // The DTM status is read once, and every case below decides from this snapshot.
            DtmStatus first_ItemLstStatus = objClsTkDispatcher.DtmStatus;

            bool connectStatus = false;
            // Full access belongs to maintenance and planning-engineer users. operateStatus also
            // admits operate users, for the online observation functions below.
            bool accessible = (objPublics.enmFdtUserLevel == FdtUserLevel.UserMaintenance) || (objPublics.enmFdtUserLevel == FdtUserLevel.UserPlanningEngineer);
            bool operateStatus = accessible || (objPublics.enmFdtUserLevel == FdtUserLevel.UserOperate);

            // Communication set, going online, online and going offline all count as online here.
            // DtmIsConfigured does not, so online-only functions stay unavailable while merely
            // configured.
            bool boolisOnline = ((first_ItemLstStatus == DtmStatus.DtmIsCommunicationSet) || (first_ItemLstStatus == DtmStatus.DtmIsGoingOnline) || (first_ItemLstStatus == DtmStatus.DtmIsOnline) || (first_ItemLstStatus == DtmStatus.DtmIsGoingOffline));

            switch (FdtApplicationId)
            {
                // Main operation depends only on the phase, not on user level or DTM status.
                case FdtStdFunctions.fdtMainOperation:
                    connectStatus = (OperationPhase == FdtOperationPhases.FdtNoOperationPhase ||
                                     OperationPhase == FdtOperationPhases.FdtCommissioning ||
                                     OperationPhase == FdtOperationPhases.FdtRuntime);
                    break;

                // Identify needs online, communication set or configured status in the allowed
                // phases. The transitional going-online and going-offline states leave it false.
                case FdtStdFunctions.fdtIdentify:
                    switch (OperationPhase)
                    {
                        case FdtOperationPhases.FdtNoOperationPhase:
                        case FdtOperationPhases.FdtCommissioning:                            
                        case FdtOperationPhases.FdtRuntime:
                            if ((first_ItemLstStatus == DtmStatus.DtmIsOnline) || (first_ItemLstStatus == DtmStatus.DtmIsCommunicationSet) || (first_ItemLstStatus == DtmStatus.DtmIsConfigured))
                            {
                                connectStatus = true;
                            }
                            break;
                        default:
                            connectStatus = false;
                            break;
                    }
                    break;

                // Offline parameterize accepts configured and every online-like status, but only
                // for full-access users. A typical DTM or an operate user gets false.
                case FdtStdFunctions.fdtOfflineParameterize://Download preparation
                    switch (OperationPhase)
                    {
                        case FdtOperationPhases.FdtNoOperationPhase:
                        case FdtOperationPhases.FdtCommissioning:
                        case FdtOperationPhases.FdtRuntime:
                            switch (first_ItemLstStatus)
                            {
                                case DtmStatus.DtmIsConfigured:
                                case DtmStatus.DtmIsCommunicationSet:
                                case DtmStatus.DtmIsOnline:
                                case DtmStatus.DtmIsGoingOnline:
                                case DtmStatus.DtmIsGoingOffline:
                                    connectStatus = accessible;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                // Only a planning engineer on a configured DTM in no phase or the engineering
                // phase may configure. A maintenance user on the same DTM gets false.
                case FdtStdFunctions.fdtConfiguration:
                    connectStatus = (OperationPhase == FdtOperationPhases.FdtNoOperationPhase || OperationPhase == FdtOperationPhases.FdtEngineering) &&
                                    (first_ItemLstStatus == DtmStatus.DtmIsConfigured && objPublics.enmFdtUserLevel == FdtUserLevel.UserPlanningEngineer);
                    break;

                // Offline compare accepts configured or online status, but only in no phase or
                // commissioning and only for full-access users.
                case FdtStdFunctions.fdtOfflineCompare:
                    connectStatus = (OperationPhase == FdtOperationPhases.FdtNoOperationPhase || OperationPhase == FdtOperationPhases.FdtCommissioning) &&
                                    ((boolisOnline || first_ItemLstStatus == DtmStatus.DtmIsConfigured) && accessible);
                    break;

                // Online compare needs real online-like status. Configured alone is not enough,
                // even for a planning engineer.
                case FdtStdFunctions.fdtOnlineCompare:
                    switch (OperationPhase)
                    {
                        case FdtOperationPhases.FdtNoOperationPhase:
                        case FdtOperationPhases.FdtCommissioning://runtime as runtime is no viiible to user even though its present in the fdtoperation
                        case FdtOperationPhases.FdtRuntime:
                            connectStatus = boolisOnline && accessible;
                            break;
                        default:
                            connectStatus = false;
                            break;
                    }
                    break;

                // Calibration admits operate users but, unlike the group below, excludes the
                // runtime phase.
                case FdtStdFunctions.fdtCalibration:
                    connectStatus = (OperationPhase == FdtOperationPhases.FdtNoOperationPhase || OperationPhase == FdtOperationPhases.FdtCommissioning) &&
                                   (boolisOnline && (operateStatus));
                    break;

                // These online functions share one rule: online-like status, any user level from
                // operate upward, and no phase, commissioning or runtime.
                case FdtStdFunctions.fdtObserve:
                case FdtStdFunctions.fdtDiagnosis:
                case FdtStdFunctions.fdtForce:
                case FdtStdFunctions.fdtAdjustSetValue:
                case FdtStdFunctions.fdtOnlineParameterize:
                    switch (OperationPhase)
                    {
                        case FdtOperationPhases.FdtNoOperationPhase:
                        case FdtOperationPhases.FdtCommissioning:
                        case FdtOperationPhases.FdtRuntime:
                            connectStatus = boolisOnline && operateStatus;
                            break;
                        default:
                            connectStatus = false;
                            break;
                    }
                    break;
                    
                // Never startable through this check.
                case FdtStdFunctions.fdtAssetManagement:
                case FdtStdFunctions.fdtAuditTrail:
                case FdtStdFunctions.fdtManagement:
                    connectStatus = false;
                    break;

                // Always allowed, and Application_EngineeringContext maps it to no context bit, so
                // starting it writes no context.
                case FdtStdFunctions.fdtInvalidApplication:
                    connectStatus = true;
                    break;

                default:
                    connectStatus = false;
                    break;
            }

            return connectStatus;
        }

        //*
        //'********************************************************
        //'   Write contextinformation for the server
        //'   Called before start of any FDT standard application !
        //'********************************************************
        //*/
        internal void Application_EngineeringContext(FdtStdFunctions ApplicationId, bool Extend)
        {
            // 0 means the function has no engineering-context bit. For such functions the item is
            // neither read nor written.
            FdtApplicationIDs lngApplicationId = 0;
            FdtApplicationIDs lngNewContext;
            FdtApplicationIDs lngCurrentContext;
            GeneralCodes lngCommStat = GeneralCodes.S_OK;

            switch (ApplicationId)
            {
                case FdtStdFunctions.fdtMainOperation:
                    lngApplicationId = FdtApplicationIDs.FDT_MAIN_OPERATION;
                    break;

                case FdtStdFunctions.fdtIdentify:
                    lngApplicationId = FdtApplicationIDs.FDT_IDENTIFY;
                    break;

                case FdtStdFunctions.fdtConfiguration:
                    lngApplicationId = FdtApplicationIDs.FDT_CONFIGURATION;
                    break;

                case FdtStdFunctions.fdtOfflineParameterize:
                    lngApplicationId = FdtApplicationIDs.FDT_OFFLINE_PARAMETERIZE;
                    break;

                case FdtStdFunctions.fdtOnlineParameterize:
                    lngApplicationId = FdtApplicationIDs.FDT_ONLINE_PARAMETERIZE;
                    break;

                case FdtStdFunctions.fdtCalibration:
                    lngApplicationId = FdtApplicationIDs.FDT_CALIBRATION;
                    break;

                case FdtStdFunctions.fdtDiagnosis:
                    lngApplicationId = FdtApplicationIDs.FDT_DIAGNOSIS;
                    break;

                case FdtStdFunctions.fdtForce:
                    lngApplicationId = FdtApplicationIDs.FDT_FORCE;
                    break;

                case FdtStdFunctions.fdtObserve:
                    lngApplicationId = FdtApplicationIDs.FDT_OBSERVE;
                    break;

                case FdtStdFunctions.fdtInvalidApplication:
                case FdtStdFunctions.fdtAdjustSetValue:
                case FdtStdFunctions.fdtManagement:
                case FdtStdFunctions.fdtAssetManagement:
                case FdtStdFunctions.fdtAuditTrail:
                case FdtStdFunctions.fdtOfflineCompare:
                case FdtStdFunctions.fdtOnlineCompare:
                case FdtStdFunctions.fdtNetworkManagement:
                    lngApplicationId = 0;
                    break;

                default:
                    lngApplicationId = 0;
                    break;
            }

            if (lngApplicationId != 0)
            {
                double CurrentContext = 0;
                // The context item is read through the handle looked up in SetAppletItemManagRef.
                // A failed read skips the update silently.
                lngCommStat = objAppletItemManager.fncGetUIntValue(intEngineeringContextItemHdl, ref CurrentContext);
                if (lngCommStat == GeneralCodes.S_OK)
                {
                    // Extend ORs the function's bit into the current context, and otherwise clears
                    // it with AND NOT. If the context holds bits A and B and the function owns B,
                    // Extend=false leaves A alone, while Extend=true finds B already set, leaves
                    // the value unchanged and writes nothing.
                    lngCurrentContext = (FdtApplicationIDs)CurrentContext;

                    //'calculate new context
                    if (Extend)
                        lngNewContext = lngCurrentContext | lngApplicationId;
                    else
                        lngNewContext = lngCurrentContext & (~lngApplicationId);


                    //'check if changes occured
                    if (lngCurrentContext != lngNewContext)
                    {
                        // Written only when the value actually changed. A failed write is traced,
                        // but the caller receives no error because the method returns nothing.
                        lngCommStat = objAppletItemManager.fncPutUIntValue(intEngineeringContextItemHdl, (double)lngNewContext);
                        if (lngCommStat != GeneralCodes.S_OK)
                        {
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to write &&private_FDT&&EngineeringContext");
                        }
                    }
                }
            }
        }

        //*
        //'******************************************
        //'   Start a standard function 
        //'
        //'   Parameter
        //'   1.String Invoke id:     [in,out] Only one instance is allowed !
        //'   2.FdtStdFunctions:         [in]
        //'   3.IEventFinished: [in]
        //'   4.Actual Operation Phase[in]
        //'   5.AlreadyAllocated    [in] (True if the application was already recognized.)
        //'   6.TkActiveXView         [in,out]
        //'******************************************
        //*/
        internal bool Application_Start(ref string InvokeId, FdtStdFunctions ApplicationId, IEventFinished ApplicationCallback,
                                        FdtOperationPhases OperationPhase, bool AlreadyAvailable, bool isFDTLocked, ref IView ActiveXView)
        {            
            // The availability check comes first. When it fails the method returns false without
            // touching the context, the invoke id or any helper.
            bool Result = Application_StartAllowed(ApplicationId, OperationPhase);
            if (Result)
            {
                switch (ApplicationId)
                {
                    // For these functions the context bit is set before execution and cleared
                    // again if execution fails. IsApplication=true makes Function_Execute skip its
                    // own permission and invoke-id checks. A successful start may then trigger an
                    // auto-connect.
                    case FdtStdFunctions.fdtMainOperation:
                    case FdtStdFunctions.fdtIdentify:
                    case FdtStdFunctions.fdtOnlineParameterize:
                    case FdtStdFunctions.fdtDiagnosis:
                    case FdtStdFunctions.fdtForce:
                    case FdtStdFunctions.fdtObserve:
                    case FdtStdFunctions.fdtAdjustSetValue:
                        //Write the Engeneering context
                        Application_EngineeringContext(ApplicationId, true);
                        //Execute the Function
                        Result = Function_Execute(InvokeId, ApplicationCallback, OperationPhase, true, AlreadyAvailable, isFDTLocked, ref ActiveXView);

                        // Auto-connect is attempted only after a successful start. A failed start
                        // only resets the engineering context.
                        if (Result)
                        {
                            //Execute auto connect sequence   
                            switch (objClsTkDispatcher.DtmStatus)
                            {
                                // Already online or going online, so no connect is needed. Online
                                // parameterize without an open MDI just switches the datasource to
                                // the device right away.
                                case DtmStatus.DtmIsOnline:
                                case DtmStatus.DtmIsGoingOnline:
                                    if (ApplicationId == FdtStdFunctions.fdtOnlineParameterize && !objClsTkDispatcher.IsMDIOpen())
                                    {
                                        objClsTkDispatcher.SetDatasource2Device();
                                    }
                                    break;

                                default:
                                    // Identify auto-connects only from communication-set status.
                                    // From any other non-online status it leaves without creating
                                    // a helper.
                                    if ((ApplicationId == FdtStdFunctions.fdtIdentify) && (objClsTkDispatcher.DtmStatus != DtmStatus.DtmIsCommunicationSet))
                                    {                                                                      
                                        break;
                                    }

                                    // A fresh connect helper bound to the same dispatcher,
                                    // registered as its own view so that it receives item changes.
                                    objAutoConnect = new clsFunctionConnect();
                                    objAutoConnect.TkDispatcher = objClsTkDispatcher;

                                    // Remembered so that the done callback knows whether to switch
                                    // the datasource to the device after the connect completes.
                                    if (ApplicationId == FdtStdFunctions.fdtOnlineParameterize && !objClsTkDispatcher.IsMDIOpen())
                                        blnOnlineParameterize = true;
                                    else
                                        blnOnlineParameterize = false;

                                    GeneralCodes Error = objAppletItemManager.fncRegisterView(objAutoConnect);
                                    if (Error == GeneralCodes.S_OK)
                                    {
                                        // Connect is attempted only when a user level is set and
                                        // the status is communication set. Otherwise Return stays
                                        // E_FAIL and the helper is torn down below, so for example
                                        // a configured DTM starting main operation ends with no
                                        // connection attempt.
                                        GeneralCodes Return = GeneralCodes.E_FAIL;
                                        if (objPublics.enmFdtUserLevel != 0 && objClsTkDispatcher.DtmStatus == DtmStatus.DtmIsCommunicationSet)
                                        {
                                            // Subscribed before Connect so that completion,
                                            // however soon it arrives, reaches
                                            // AutoConnect_Done_Callback.
                                            objAutoConnect.FunctionConnect_Done += new FunctionConnectEventHandler(AutoConnect_Done_Callback);//ref PA EDD ID 123098:C

                                            Return = objAutoConnect.Connect();
                                        }

                                        // On failure the helper is destroyed and the flag cleared.
                                        // On success the busy display is turned on, to be cleared
                                        // by AutoConnect_Done_Callback or Application_Exit.
                                        if (GeneralCodes.S_OK != Return)
                                        {       //ref PA EDD ID 123098:A
                                            if (objAutoConnect != null)
                                            {
                                                objAutoConnect.Instance_Destroy();
                                                objAutoConnect = null;
                                                blnOnlineParameterize = false;
                                            }
                                            else
                                            {
                                                // Sleep 2 seconds
                                                System.Threading.Thread.Sleep(2000);

                                                // Retry path: after a two-second pause a new helper
                                                // is registered and Connect is tried once more. A
                                                // second failure destroys it and clears the
                                                // online-parameterize flag.
                                                objAutoConnect = new clsFunctionConnect();
                                                objAutoConnect.TkDispatcher = objClsTkDispatcher;

                                                Error = objAppletItemManager.fncRegisterView(objAutoConnect);
                                                if (Error == GeneralCodes.S_OK)
                                                {
                                                    objAutoConnect.FunctionConnect_Done += new FunctionConnectEventHandler(AutoConnect_Done_Callback);//ref PA EDD ID 123098:C

                                                    Return = objAutoConnect.Connect();
                                                    if (GeneralCodes.S_OK != Return)
                                                    {
                                                        blnOnlineParameterize = false;    //ref PA EDD ID 123098:A
                                                        if (objAutoConnect != null)
                                                        {
                                                            objAutoConnect.Instance_Destroy();
                                                            objAutoConnect = null;
                                                        }
                                                    }
                                                }
                                            }
                                            //ref PA EDD ID 123098:A
                                        }
                                        else
                                            objPublics.DisplayBusy(true);
                                    }
                                    else
                                    {
                                        // The function has already started, so Result stays true
                                        // even though no connect helper could be registered.
                                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Application_Start: Unable to establish connect view!");
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            //Reset the engeneering context
                            Application_EngineeringContext(ApplicationId, false);
                        }
                        break;

                    // Functions outside the auto-connect group, such as offline parameterize,
                    // configuration, comparisons and calibration, only write the context and
                    // execute.
                    default:
                        //'Auto connect for Device Identification works only second time if it called at the cold start
                        //'So, mapping the Identify funcionality as duplicate
                        if (Function_ProgId.Equals("DRAVEVIO.DTM500.Library.DTGIdentify", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Only the context bit is remapped. With that ProgId the FDT_IDENTIFY
                            // bit is written even though the caller asked for another function.
                            ApplicationId = FdtStdFunctions.fdtIdentify;
                        }

                        //'Write the Engeneering context
                        Application_EngineeringContext(ApplicationId, true);

                        //Execute the Function
                        Result = Function_Execute(InvokeId, ApplicationCallback, OperationPhase, true, false, isFDTLocked, ref ActiveXView);
                        // AlreadyAvailable is forced to false on this path, so the EWAR count is
                        // always incremented and, on failure, decremented inside Function_Execute.
                        if (!Result)
                        {
                            Application_EngineeringContext(ApplicationId, false);
                        }

                        //Moving Datasource to Database when FDT Function excutes. 
                        if (ApplicationId == FdtStdFunctions.fdtOfflineParameterize && !objClsTkDispatcher.IsMDIOpen())
                        {
                            // The datasource switch to the database happens whenever offline
                            // parameterize is requested without an open MDI, whether or not the
                            // execution succeeded.
                            objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "OFFLINE PARAMETERIZE - Changing datasource to Database.- ");
                            objClsTkDispatcher.SetDatasource2Database();
                        }
                        break;
                }
            }

            return Result;
        }

        /// <summary>
        /// A pending auto-connect is torn down and the busy display cleared, and true is returned
        /// without closing anything. Otherwise the result is whether the applet closes the form
        /// registered under this ProgId.
        /// </summary>
        internal bool Application_Exit()
        {
            bool ExitOk = true;

            if (objAutoConnect != null)
            {
                objAutoConnect.Instance_Destroy();
                objAutoConnect = null;
                objPublics.DisplayBusy(false);
            }
            else
            {
                IApplet svdApplet = objAppletItemManager.prpApplet;
                ExitOk = (svdApplet.CloseForm(strProgId) == GeneralCodes.S_OK);
            }

            return ExitOk;
        }
        #endregion

        #region Function Setup Method

        // Read the interface details from the Applet:
        //
        internal GeneralCodes Function_Setup(int SVDMenuIndex, long FunctionId)
        {
            //Determine if the Function is part of the Application or the View            
            int LastBlank;

            // Menu data comes from the DD manager reached through the applet's item manager. The
            // returned code is not used.
            IDDManager SVDDDInstance = objPublics.objApplet.AppletItemManagerInstance.DDManagInst;
             
            // The out parameters write straight into the fields, overwriting identifier, caption,
            // help text, raw function name, flags and section names.
            GeneralCodes Error = SVDDDInstance.GetMenuItemData(SVDMenuIndex, out strIdentifier, out strCaption,
                                                                    out strStatusText, out strFunctionName, out enmFlags, out strSectionNames);

            strIdentifier = strIdentifier.Trim();
            // The long id is stored as text. Function_FinishedApplication later parses it back as
            // an int.
            strFunctionId = FunctionId.ToString();
            strStatusText = strStatusText.Trim();

            Function_Setup_FilterCaption(ref strCaption);
            // TrimStart(null) removes leading whitespace only. Upper-casing makes the name switch
            // below and the ProgId comparisons case-independent.
            strFunctionName = strFunctionName.TrimStart(null).ToUpper();

            //'Parse the functionname information set the Prog/Object ID
            LastBlank = strFunctionName.LastIndexOf(" ");
            // The split is at the last blank. "STARTSEQUENCE MYSEQ" gives name "STARTSEQUENCE" and
            // ProgId "MYSEQ", and "A B C" gives name "A B" and ProgId "C". With no blank the
            // ProgId keeps its previous value.
            if (LastBlank >= 0)
            {
                strProgId = strFunctionName.Substring(LastBlank + 1);
                strFunctionName = strFunctionName.Substring(0, LastBlank);
            }

            if ((enmFlags & Flags.Flags_Print) > 0)
                blnPrintable = true;

            // The parsed name alone decides the applet function id and whether the function has a
            // GUI. Names not listed get id 0.
            switch (strFunctionName)
            {
                case "CONNECT":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_Connect;
                    blnHasGUI = false;
                    break;

                case "DISCONNECT":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_DisConnect;
                    blnHasGUI = false;
                    break;

                case "FNCCLOSEFORM":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_fncCloseForm;
                    blnHasGUI = false;
                    break;

                case "FNCFORCESEQUENCE":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_fncForceSequence;
                    blnHasGUI = false;
                    break;

                case "FNCSTARTFORM":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_fncStartForm;
                    blnHasGUI = true;
                    break;

                case "STARTVIEW":
                    enmAppletFuncId = AppletFunctionIds.idAppletFunction_fncStartView;
                    blnHasGUI = true;
                    break;

                case "LOADFROMDATABASE":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_LoadFromDataBase;
                    blnHasGUI = false;
                    break;

                case "LOADFROMDEVICE":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_LoadFromDevice;
                    blnHasGUI = false;
                    break;

                case "SAVETODATABASE":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_SaveToDataBase;
                    blnHasGUI = false;
                    break;

                case "SAVETODEVICE":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_SaveToDevice;
                    blnHasGUI = false;
                    break;

                case "STARTSEQUENCE":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_StartSequence;
                    blnHasGUI = false;
                    break;

                case "FNCSTARTCONTROL":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_fncStartControl;
                    blnHasGUI = true;
                    break;

                case "FNCCONFIGUREMODULES":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_fncConfigureModules;
                    blnHasGUI = true;
                    break;

                case "FNCSTARTEASYSETUPCONTROL":
                    enmAppletFuncId = AppletFunctionIds.IdAppletFunction_fncEasySetup;
                    blnHasGUI = true;
                    break;

                default:
                    enmAppletFuncId = 0;
                    break;
            }

            // The prefix points registration at this function's menu-state item. The view
            // registration that follows lets SetAppletItemManagRef subscribe to that item.
            if (enmAppletFuncId != 0)
            {
                // Register Func-Status AppletItems
                strIdentifier = "&&Menu_State&&" + strIdentifier;
                return objPublics.objApplet.AppletItemManagerInstance.fncRegisterView(this);
            }
            else
            {
                return GeneralCodes.E_FAIL;
            }

        }


        private void Function_Setup_FilterCaption(ref string Caption)
        {
            // A null or empty caption is left as it is. Otherwise surrounding whitespace is
            // trimmed.
            if (!string.IsNullOrEmpty(Caption))
            {
                Caption = Caption.Trim();
                Caption.Replace("&", "");
            }
        }
        #endregion

        #region Function Status Method


        //'***********************************
        //' Derive the menu status
        //'***********************************
        private void Function_Status_FdtRelated(ref bool IsHidden, ref bool IsEnabled, ref bool IsChecked, DtmStatus DtmStatus, FdtUserLevel UserLevel, FdtOperationPhases OperationPhase, bool IsFDTLocked)
        {
            // Starts from the visible bit of the menu-state value. A value of 0, meaning no handle
            // or a failed read, hides the function.
            IsHidden = ((Function_Status_FromAppletItem & (int)MenuStatusMasks.IsVisible) == 0);

            if (!IsHidden)
            {
                // These ids keep whatever visibility the menu item gives them. Any id not listed,
                // including idAppletFunction_fncStartView, is hidden by the default branch.
                switch (enmAppletFuncId)
                {
                    case AppletFunctionIds.IdAppletFunction_Connect://connect
                    case AppletFunctionIds.IdAppletFunction_DisConnect://Disconnect
                    case AppletFunctionIds.IdAppletFunction_StartSequence://Start Sequence
                    case AppletFunctionIds.IdAppletFunction_fncCloseForm://End Function
                    case AppletFunctionIds.IdAppletFunction_fncStartForm://Start Function
                    case AppletFunctionIds.IdAppletFunction_fncForceSequence://Force Configuration
                    case AppletFunctionIds.IdAppletFunction_fncStartControl:
                    case AppletFunctionIds.IdAppletFunction_fncEasySetup:
                        break;

                    // Database and device load and save, and configure modules, stay visible only
                    // for maintenance and planning-engineer users.
                    case AppletFunctionIds.IdAppletFunction_LoadFromDataBase://Load from Database
                    case AppletFunctionIds.IdAppletFunction_LoadFromDevice://Load from Device
                    case AppletFunctionIds.IdAppletFunction_SaveToDataBase://Save to Database
                    case AppletFunctionIds.IdAppletFunction_SaveToDevice://Save to Device
                    case AppletFunctionIds.IdAppletFunction_fncConfigureModules:
                        if ((UserLevel == FdtUserLevel.UserMaintenance) || (UserLevel == FdtUserLevel.UserPlanningEngineer))
                        {
                            break;
                        }
                        // Other user levels hide the Load from ... and Save to ...
                        IsHidden = true;
                        break;

                    default:
                        IsHidden = true;
                        break;
                }

                if (!IsHidden)
                {
                    // Forcing a sequence and loading from or saving to the database are also
                    // hidden during the engineering phase.
                    switch (enmAppletFuncId)
                    {
                        case AppletFunctionIds.IdAppletFunction_fncForceSequence:
                        case AppletFunctionIds.IdAppletFunction_LoadFromDataBase:
                        case AppletFunctionIds.IdAppletFunction_SaveToDataBase:
                            IsHidden = (OperationPhase == FdtOperationPhases.FdtEngineering);
                            break;

                        default:
                            break;
                    }
                }
            }

            // A hidden function is unchecked and disabled. Easy setup is the exception: it goes on
            // to compute enablement even while hidden.
            if (IsHidden && (!(enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncEasySetup)))
            {                
                IsChecked = false;
                IsEnabled = false;
            }
            else
            {
                // Checked when the item's checked bit is set or when a run is in progress, that
                // is, when strInvokeId is non-empty.
                IsChecked = (((Function_Status_FromAppletItem & (int)MenuStatusMasks.IsChecked) != 0) || (strInvokeId != ""));

                // While easy setup is active a separate bit grants enablement instead of the
                // active bit.
                if (objClsTkDispatcher.EasySetupActive)
                {
                    IsEnabled = ((Function_Status_FromAppletItem & (int)MenuStatusMasks.IsEnabledforEasySetup) != 0);
                }
                else
                {
                    IsEnabled = ((Function_Status_FromAppletItem & (int)MenuStatusMasks.IsActive) != 0);
                }

                // A function enabled by the item is further narrowed by DTM status. The FDT lock
                // removes the database, configure-modules and easy-setup entries, and while online
                // it also removes the sequence and device-transfer entries.
                if (IsEnabled)
                {
                    switch (DtmStatus)
                    {
                        // On a configured DTM, form, view and control starts are allowed.
                        // Unlocked, database load and save, configure modules and easy setup are
                        // allowed as well.
                        case DtmStatus.DtmIsConfigured:
                            if (IsFDTLocked)
                            {
                                IsEnabled = ((enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartForm) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncCloseForm) || (enmAppletFuncId == AppletFunctionIds.idAppletFunction_fncStartView) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartControl));
                            }
                            else
                            {
                                IsEnabled = ((enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartForm) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncCloseForm) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_SaveToDataBase)
                                 || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_LoadFromDataBase) || (enmAppletFuncId == AppletFunctionIds.idAppletFunction_fncStartView) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncConfigureModules)
                                 || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncEasySetup) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartControl));

                            }
                            break;

                        // Communication set adds Connect to the configured-state list, in both the
                        // locked and the unlocked variant.
                        case DtmStatus.DtmIsCommunicationSet:
                            if (IsFDTLocked)
                            {
                                IsEnabled = ((enmAppletFuncId == AppletFunctionIds.IdAppletFunction_Connect) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartForm) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncCloseForm) || (enmAppletFuncId == AppletFunctionIds.idAppletFunction_fncStartView) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartControl));
                            }
                            else
                            {
                                IsEnabled = ((enmAppletFuncId == AppletFunctionIds.IdAppletFunction_Connect) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartForm) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncCloseForm)
                                 || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_LoadFromDataBase) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_SaveToDataBase) || (enmAppletFuncId == AppletFunctionIds.idAppletFunction_fncStartView) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncConfigureModules)
                                 || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncEasySetup) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartControl));
                            }
                            break;

                        // On a typical DTM only form, view and control functions stay enabled,
                        // whether or not the FDT is locked.
                        case DtmStatus.DtmIsTypical:
                            // Not connected:
                            // ------------
                            IsEnabled = ((enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartForm) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncCloseForm) || (enmAppletFuncId == AppletFunctionIds.idAppletFunction_fncStartView) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartControl));
                            break;

                        // Online allows Disconnect in place of Connect. Unlocked adds sequences,
                        // device transfer, force and setup, but not the database functions.
                        case DtmStatus.DtmIsOnline:
                            if (IsFDTLocked)
                            {
                                IsEnabled = ((enmAppletFuncId == AppletFunctionIds.IdAppletFunction_DisConnect) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartForm) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncCloseForm) || (enmAppletFuncId == AppletFunctionIds.idAppletFunction_fncStartView) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartControl));
                            }
                            else
                            {
                                IsEnabled = ((enmAppletFuncId == AppletFunctionIds.IdAppletFunction_DisConnect) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_StartSequence) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartForm)
                                 || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncCloseForm) || (enmAppletFuncId == AppletFunctionIds.idAppletFunction_fncStartView) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_SaveToDevice) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_LoadFromDevice)
                                 || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncForceSequence) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncConfigureModules) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncEasySetup) || (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartControl));
                            }
                            break;

                        // Any other status, such as going online or going offline, disables every
                        // function.
                        default:
                            objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Function_Status_FdtRelated Function is DISABLED - Because of DTM Status " + DtmStatus.ToString());
                            IsEnabled = false;
                            break;
                    }
                    // If Easy setup is True and ProgId is "GaldeFen.EasySetup" and FDT Manager is "OTTO" then           
                    if (Function_ProgId.Equals("GaldeFen.EasySetup", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (objClsTkDispatcher.strFdtSystemTag.Equals("OTTO", StringComparison.InvariantCultureIgnoreCase))
                        {
                            IsEnabled = false;
                        }
                    }

                }
                else
                {
                    // Reached when the item's own status already disabled the function, before any
                    // DTM-status narrowing.
                    objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Function_Status_FdtRelated Function is DISABLED - FINAL : " + strProgId);
                }
            }
        }

        //'***************************************
        //'   Returns the function status if available
        //'   The Status  returned will the Bit 0-25 as per the state info
        //'***************************************
        //
        private long Function_Status_FromAppletItem
        {
            get
            {
                // Returns the raw menu-state value cast to long, dropping any fraction. Both an
                // unregistered handle and a failed read yield 0.
                if (intMenuItemHdl != -1)
                {
                    double newDbl = 0; 
                    if (GeneralCodes.S_OK == objAppletItemManager.fncGetUIntValue(intMenuItemHdl, ref newDbl))
                        return (long)newDbl;
                    else
                        return 0;
                }
                else
                {
                    return 0;
                }
            }
        }
        #endregion

        #region Function Logic Method

        //'*******************
        //'   Start function
        //'*******************
        internal bool Function_Execute(string InvokeId, IEventFinished FunctionCallback, FdtOperationPhases OperationPhase, bool IsApplication, bool AlreadyAvailable, bool IsFDTLocked, ref IView ActiveXView)
        {
            // Application starts bypass the permission check. Menu invocations need
            // Function_ExecutionAllowed and either an idle function or, for a GUI function, the
            // same invoke id compared case-insensitively, which lets an open GUI function be
            // invoked again.
            bool boolExecute = IsApplication;

            if (!boolExecute)
                boolExecute = Function_ExecutionAllowed(OperationPhase, IsFDTLocked) && ((strInvokeId.Length == 0 || (strInvokeId.ToUpper().Equals(InvokeId.ToUpper()) && blnHasGUI)));

            // The phase is recorded before the decision, so even a refused call overwrites it.
            enmOperationPhase = OperationPhase;
            if (boolExecute)
            {
                // When the caller has not already allocated the application, the EWAR count is
                // incremented. If that returns false, the else branch further down runs instead.
                if (!AlreadyAvailable)
                    boolExecute = objClsTkDispatcher.objEWAR.IncrementEWAR("Function_Execute ");

                if (boolExecute)
                {
                    // The invoke id and callback are stored before dispatch, so the finish methods
                    // invoked by the helpers find the current run.
                    strInvokeId = InvokeId;
                    objEventFinished = FunctionCallback;

                    switch (enmAppletFuncId)
                    {
                        case AppletFunctionIds.IdAppletFunction_Connect:
                            boolExecute = Function_ExecuteConnect(true);
                            break;

                        case AppletFunctionIds.IdAppletFunction_DisConnect:
                            boolExecute = Function_ExecuteConnect(false);
                            break;

                        // Device transfer and sequence functions run through a sequence helper,
                        // whose done callback reports completion.
                        case AppletFunctionIds.IdAppletFunction_fncForceSequence:
                        case AppletFunctionIds.IdAppletFunction_LoadFromDevice:
                        case AppletFunctionIds.IdAppletFunction_SaveToDevice:
                        case AppletFunctionIds.IdAppletFunction_StartSequence:
                            boolExecute = Function_ExecuteSequence(enmAppletFuncId);
                            break;

                        // Form, view and database operations are queued and reported as started at
                        // once. Their real outcome arrives later through AsyncOperation_Perform or
                        // the form notifications.
                        case AppletFunctionIds.IdAppletFunction_fncCloseForm:
                        case AppletFunctionIds.IdAppletFunction_fncStartForm:
                        case AppletFunctionIds.idAppletFunction_fncStartView:
                        case AppletFunctionIds.IdAppletFunction_LoadFromDataBase:
                        case AppletFunctionIds.IdAppletFunction_SaveToDataBase:
                        case AppletFunctionIds.IdAppletFunction_fncConfigureModules:
                            AsyncOperation_Request(enmAppletFuncId);
                            break;
                        // Control and easy-setup starts need the ActiveX view supplied by the
                        // caller. It is stored, and a null view makes the start fail.
                        case AppletFunctionIds.IdAppletFunction_fncStartControl:
                        case AppletFunctionIds.IdAppletFunction_fncEasySetup:
                            //'Attachment of the Function_FinishedApplication callback will be done at
                            //'ExtendedSVDAppletItemManager::AsyncMethodeCallback rather than at
                            //'clsApplicationFunction::AsyncOperation_Perform
                            if (ActiveXView != null)
                            {
                                objActiveXView = ActiveXView;
                                AsyncOperation_Request(enmAppletFuncId);
                            }
                            else
                            {
                                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "The ActiveX Object is Null, - cannot launch control!");
                                boolExecute = false;
                            }
                            break;

                        // Any other id, including 0 from an unknown name, fails the execution.
                        default:
                            boolExecute = false;
                            break;
                    }


                    //'If an error has occured within the application, clean up
                    if (!boolExecute)
                    {
                        // The failed function's name is traced before the EWAR count is rolled
                        // back.
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "clsApplicationFunction.Function_Execute FAILED : " + strFunctionName);
                        // This undoes the EWAR increment above. The path that skips the increment
                        // does not decrement, so the count stays balanced.
                        if (!AlreadyAvailable)
                            objClsTkDispatcher.objEWAR.DecrementEWAR("clsApplicationFunction.Function_Execute ");
                    }
                }
                else
                {
                    // Path taken when the EWAR increment returned false: only form, view, control
                    // and easy-setup functions still start, without touching the count.
                    boolExecute = true;
                    strInvokeId = InvokeId;
                    objEventFinished = FunctionCallback;


                    switch (enmAppletFuncId)
                    {
                        case AppletFunctionIds.IdAppletFunction_fncCloseForm:
                        case AppletFunctionIds.IdAppletFunction_fncStartForm:
                        case AppletFunctionIds.idAppletFunction_fncStartView:
                            AsyncOperation_Request(enmAppletFuncId);
                            break;
                        case AppletFunctionIds.IdAppletFunction_fncStartControl:
                        case AppletFunctionIds.IdAppletFunction_fncEasySetup:
                            //'Attachment of the Function_FinishedApplication callback will be done at
                            //'ExtendedSVDAppletItemManager::AsyncMethodeCallback rather than at
                            //'clsApplicationFunction::AsyncOperation_Perform
                            if (ActiveXView != null)
                            {
                                objActiveXView = ActiveXView;
                                AsyncOperation_Request(enmAppletFuncId);
                            }
                            else
                            {
                                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "The ActiveX Object is Null, - cannot launch control!");
                                boolExecute = false;
                            }
                            break;

                        // Connect, sequence, database and configure-modules functions do not start
                        // on this path.
                        default:
                            boolExecute = false;
                            break;
                    }

                }//Else IF blnExecute = True

                // A failed run resets the invoke id and callback so the function reads as idle
                // again. A successful one raises the dispatcher's function-changed event.
                if (!boolExecute)
                {
                    strInvokeId = "";
                    objEventFinished = null;
                }
                else
                    objClsTkDispatcher.DtmEvent_OnFunctionChanged();

            }
            else
            {
                //'raised by FdtApplication::StartFunction when InvokeFunction can't be handled in
                //'this case in a proper way. We give the user a chance to ketch that senario is buggie
                //'on the client side.
                if (strInvokeId != "" || (!strInvokeId.ToUpper().Equals(InvokeId.ToUpper()) && !blnHasGUI))
                {
                    string tk_invoked_invalid_name = objPublics.Toolkit_LoadResString("FunctionInvoked_with_invalid_InvokeId");
                    objClsTkDispatcher.DtmEvent_OnErrorMessage(tk_invoked_invalid_name);
                    objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Function_Execute : " + tk_invoked_invalid_name + " Name: " + strProgId + "InvokeId =" + strInvokeId + "&");
                }
            }

            return boolExecute;
        }

        private bool Function_ExecuteConnect(bool Connect)
        {
            // A new helper is made on each call and registered as its own view before connecting
            // or disconnecting.
            objExecConnect = new clsFunctionConnect();
            objExecConnect.TkDispatcher = objClsTkDispatcher;

            GeneralCodes Error = objAppletItemManager.fncRegisterView(objExecConnect);
            if (Error == GeneralCodes.S_OK)
            {
                // Subscribed before starting, so completion always goes through
                // ExecConnect_Done_Callback.
                objExecConnect.FunctionConnect_Done += new FunctionConnectEventHandler(ExecConnect_Done_Callback);
                if (Connect)
                {
                    // The audit entry is written after Connect starts, but before Disconnect is
                    // called.
                    Error = objExecConnect.Connect();
                    SubmitAuditTrailFunctionEvent("Connect", "Connect to Device");
                }
                else
                {
                    SubmitAuditTrailFunctionEvent("Disconnect", "Disconnect from Device");
                    Error = objExecConnect.Disconnect();
                }
            }

            // A registration or start failure destroys the helper and returns false.
            // Function_Execute then rolls back the EWAR count and clears the invoke id.
            if (Error != GeneralCodes.S_OK)
            {
                if (objExecConnect != null)
                    objExecConnect.Instance_Destroy();

                objExecConnect = null;

                return false;
            }
            else
                return true;
        }

        private bool Function_ExecuteSequence(AppletFunctionIds AppletFunctionId)
        {
            objExecSequence = new clsFunctionSequence();
            objExecSequence.TkDispatcher = objClsTkDispatcher;

            GeneralCodes Error = objAppletItemManager.fncRegisterView(objExecSequence);
            if (Error == GeneralCodes.S_OK)
            {
                objExecSequence.FunctionSequence_Done += new FunctionSequenceEventHandler(ExecSequence_Done_Callback);

                // Each branch writes its audit entry before starting the helper operation.
                // Sequence names are taken from strProgId.
                switch (AppletFunctionId)
                {
                    case AppletFunctionIds.IdAppletFunction_SaveToDevice:
                        SubmitAuditTrailFunctionEvent("Download", "Download parameters to Device");
                        Error = objExecSequence.Download();
                        break;

                    case AppletFunctionIds.IdAppletFunction_LoadFromDevice:
                        SubmitAuditTrailFunctionEvent("Upload", "Upload parameters from Device");
                        Error = objExecSequence.Upload();
                        break;

                    case AppletFunctionIds.IdAppletFunction_StartSequence:
                        SubmitAuditTrailFunctionEvent("Start a Sequence", strProgId);
                        Error = objExecSequence.StartSequence(strProgId);
                        break;

                    case AppletFunctionIds.IdAppletFunction_fncForceSequence:
                        SubmitAuditTrailFunctionEvent("Force a Sequence", strProgId);
                        Error = objExecSequence.ForceSequence(strProgId);
                        break;

                    // These ids leave Error at the registration result, so the method returns true
                    // without running anything.
                    case AppletFunctionIds.IdAppletFunction_SaveToDataBase:
                        break;

                    case AppletFunctionIds.IdAppletFunction_LoadFromDataBase:
                        break;
                    default:
                        break;
                }
            }

            // On failure the helper is torn down here. On success it stays alive until
            // ExecSequence_Done_Callback.
            if (Error != GeneralCodes.S_OK)
            {
                objExecSequence.Instance_Destroy();
                objExecSequence = null;
                return false;
            }
            else
                return true;
        }


        /// <summary>
        /// Runs the full status derivation with the dispatcher's current DTM status and user level,
        /// and returns only the enabled result.
        /// </summary>
        internal bool Function_ExecutionAllowed(FdtOperationPhases OperationPhase, bool IsFDTLocked)
        {
            bool IsEnabled = false;
            bool IsChecked = false;
            bool IsHidden = false;
            Function_Status_FdtRelated(ref IsHidden, ref IsEnabled, ref IsChecked, objClsTkDispatcher.DtmStatus, objPublics.enmFdtUserLevel, OperationPhase, IsFDTLocked);
            return IsEnabled;
        }

        /// <summary>
        /// The invoke id is copied and cleared before the callback, so the callee already sees the
        /// function as idle. Without a stored callback nothing happens, not even a phase reset.
        /// </summary>
        internal void Function_FinishedApplication()
        {
            objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Execute clsApplicationFunction::Function_FinishedApplication : " + strProgId);

            if (objEventFinished != null)
            {
                string InvokeId = strInvokeId;
                strInvokeId = "";
                // strFunctionId is parsed here, so an id that was never set reaches the callback
                // as -1.
                objEventFinished.OnApplicationClosed(InvokeId, int.Parse(strFunctionId));
                objEventFinished = null;
                enmOperationPhase = FdtOperationPhases.FdtNoOperationPhase;
            }
        }

        /// <summary>
        /// Like Function_FinishedApplication, but it reports success and leaves the operation phase
        /// as it is.
        /// </summary>
        private void Function_FinishedFunction(bool Success)
        {
            objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Execute clsApplicationFunction::Function_FinishedFunction : " + strProgId);

            if (objEventFinished != null)
            {
                string InvokeId = strInvokeId;
                strInvokeId = "";
                objEventFinished.OnInvokedFunctionFinished(InvokeId, Success);
                objEventFinished = null;
            }
        }

        internal XmlElement Create_Function_XmlElement(ref XmlDocument XmlDoc, bool IsMDIOpen, bool IsFunctionNotInvoked, bool bEasySetup)
        {
            XmlElement XmlElt;
            XmlElement XmlSubElt = null;
            bool IsEnabled;
            bool IsHidden = true;
            // A "Function" element is built with label and help translated through the resource
            // driver. The name attribute is placed in the namespace given as the second argument.
            XmlElt = XmlDoc.CreateElement("Function");

            XmlElt.SetAttribute("label",
            objPublics.GetResourceString_using_Driver(strCaption));
            XmlElt.SetAttribute("name", "x-schema:FDTDataTypesSchema.xml",
            strIdentifier);
            XmlElt.SetAttribute("help",
            objPublics.GetResourceString_using_Driver(strStatusText));
            // Booleans are written as "1" or "0".
            XmlElt.SetAttribute("hasGUI", blnHasGUI ? "1" : "0");
            XmlElt.SetAttribute("functionId", strFunctionId);
            XmlElt.SetAttribute("printable", blnPrintable ? "1" : "0");

            // The status is read once from the menu item and only its bits are used. DTM status
            // and user level play no part in this XML, unlike in Function_Status_FdtRelated.
            MenuStatusMasks enmStatus = (MenuStatusMasks)(int)Function_Status_FromAppletItem;
            if (objClsTkDispatcher.EasySetupActive)
            {
                IsEnabled = ((enmStatus & MenuStatusMasks.IsEnabledforEasySetup) != 0);
            }
            else
            {
                IsEnabled = ((enmStatus & MenuStatusMasks.IsActive) != 0);
            }
            IsHidden = ((enmStatus & MenuStatusMasks.IsVisible) == 0);


            // With no MDI open and no invocation, frame versions below 3 hide every GUI function
            // except the MDI view. Newer frames hide GUI functions unless easy setup is requested.
            if (!IsMDIOpen && IsFunctionNotInvoked)
            {
                if (3 > (int)objPublics.objFrameVersion.FdtVersion)
                {
                    if (!strProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (blnHasGUI)
                            IsHidden = true;
                    }
                }
                else
                {
                    if (blnHasGUI && !bEasySetup)
                        IsHidden = true;
                }
            }
            else
            {
                // With the MDI open, the MDI view is enabled. Other GUI functions except connect
                // and disconnect are disabled, and are also hidden unless easy setup is requested.
                if (IsMDIOpen)
                {
                    if (strProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase))
                        IsEnabled = true;
                    else if (!strFunctionName.ToUpper().Equals("CONNECT") && !strFunctionName.ToUpper().Equals("DISCONNECT"))
                    {
                        if (blnHasGUI)
                        {
                            IsEnabled = false;
                            if (!bEasySetup)
                                IsHidden = true;

                        }
                    }
                }

                // The invoked case repeats the enablement rule without hiding anything.
                if (IsMDIOpen && !IsFunctionNotInvoked)
                {
                    if (strProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase))
                        IsEnabled = true;
                    else if (!strFunctionName.ToUpper().Equals("CONNECT") && !strFunctionName.ToUpper().Equals("DISCONNECT"))
                    {
                        if (blnHasGUI)
                            IsEnabled = false;
                    }
                }

                // Applied last, so an invoked call always disables the MDI view. With IsMDIOpen
                // true and IsFunctionNotInvoked false it is enabled twice above and then disabled
                // here.
                if (!IsFunctionNotInvoked)
                {
                    if (strProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase))
                        IsEnabled = false;
                }

            }

            // A running function is never offered as enabled. The checked flag passed next mirrors
            // the same running state.
            IsEnabled = IsEnabled && strInvokeId.Equals("");

            objXMLHelper.Create_FunctionStatus_XmlElement(!IsHidden, IsEnabled, !strInvokeId.Equals(""), ref XmlDoc, ref XmlSubElt);
            XmlElt.AppendChild(XmlSubElt);

            return XmlElt; ;
        }
        #endregion

        #region Interface IView Implementation

        /// <summary>
        /// Called by the manager with this view's handle. The menu-state registration uses user id
        /// 4 (USR_MENU), so its changes are routed to Check_MenuStatus. The result is S_OK whatever
        /// the registration outcome.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int ViewHandle, IAppletItemManager clsAppletItemManager)
        {
            GeneralCodes Error = GeneralCodes.E_FAIL;
            int hdl = -1;
            intViewHdl = ViewHandle;

            objAppletItemManager = clsAppletItemManager;


            if (!string.IsNullOrEmpty(strIdentifier))
                Error = RegisterSVDObject(strIdentifier, ref intMenuItemHdl, 4);

            // The engineering-context handle is only looked up, without subscribing, so context
            // changes never reach NotifyChanged through it.
            objAppletItemManager.GetItemHandle("&&private_FDT&&EngineeringContext", out intEngineeringContextItemHdl);

            return (ViewResult)GeneralCodes.S_OK;
        }

        /// <summary>
        /// Returns E_FAIL once the manager reference is gone, that is, after Destroy.
        /// </summary>
        ViewResult IView.NotifyChanged(int AppletItemHandle, bool ShadowValue, int StateInfo, int Userlong)
        {
            if (objAppletItemManager == null)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "this.objAppletItemManager Is null");
                return ViewResult.E_FAIL;
            }

            // The user-defined id chosen at registration selects the handler. USR_ENGG_CONTEXT and
            // unknown ids are ignored.
            if ((StateInfo & (int)enmStateMask) == 0)
            {
                switch (Userlong)
                {
                    case USR_MESSAGE:
                        Check_Message(AppletItemHandle);
                        break;

                    case USR_MENU:
                        Check_MenuStatus(AppletItemHandle);
                        break;

                    case USR_ACTIVE_FORMS:
                        Check_ActiveForms(AppletItemHandle);
                        break;
                }
            }

            return (ViewResult)GeneralCodes.S_OK;
        }

        /// <summary>
        /// Show and Hide always fail. This object is not shown or hidden as a view.
        /// </summary>
        ViewResult IView.Show()
        {
            return ViewResult.E_FAIL;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.E_FAIL;
        }


        /// <summary>
        /// Unregisters from both items and nulls the manager before Instance_Destroy, so the
        /// view-level unregister there is skipped.
        /// </summary>
        ViewResult IView.Destroy()
        {
            objAppletItemManager.fncUnRegisterViewAtAppletItem(intViewHdl, intMenuItemHdl, false);
            objAppletItemManager.fncUnRegisterViewAtAppletItem(intViewHdl, intEngineeringContextItemHdl, false);

            objAppletItemManager = null;

            Instance_Destroy();
            return (ViewResult)GeneralCodes.S_OK;
        }
        #endregion

        #region Check AppletItem Changes

        /// <summary>
        /// Only a form start sets blnEnableFinished. When the active-forms count then reaches 0 the
        /// application is finished once, and clearing the flag first stops repeated zero
        /// notifications from reporting again.
        /// </summary>
        private void Check_ActiveForms(int Handle)
        {
            double CurrentActiveFormsCount = 0;
            GeneralCodes Error = objAppletItemManager.fncGetUIntValue(Handle, ref CurrentActiveFormsCount);
            if (Error == GeneralCodes.S_OK)
            {
                if (blnEnableFinished && (long)CurrentActiveFormsCount == 0)
                {
                    blnEnableFinished = false;
                    Function_FinishedApplication();
                }
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Reading AppletItem >>&&private_FDT&&ActiveForms<< failed!");
        }

        /// <summary>
        /// Expects "NAME:rest". "FNCCLOSEFORM:MYVIEW" finishes a function whose ProgId is MYVIEW.
        /// The match is a case-insensitive Contains, so "MYVIEW2" matches it as well. A message
        /// without a colon does nothing.
        /// </summary>
        private void Check_Message(int Handle)
        {
            string CurrentMessage = string.Empty;
            if (GeneralCodes.S_OK == objAppletItemManager.fncGetStringValue(Handle, ref CurrentMessage))
            {
                if (!CurrentMessage.Equals(""))
                {
                    string[] FunctionName = CurrentMessage.Split(':');
                    int i = FunctionName.GetLowerBound(0);
                    if (FunctionName[i].ToUpper().Equals("FNCCLOSEFORM"))
                    {
                        if (FunctionName.GetUpperBound(0) >= 1)
                        {
                            if (!string.IsNullOrEmpty(strProgId) && FunctionName[i + 1].ToUpper().Contains(strProgId.ToUpper()))
                                Function_FinishedApplication();
                        }
                    }
                }
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Reading AppletItem >>&&private&&Message<< failed!");
        }

        /// <summary>
        /// Raises function-changed only when the menu-state value differs from its previous value.
        /// </summary>
        private void Check_MenuStatus(int Handle)
        {
            double MenuStatus = 0;
            double OldMenuStatus = 0;

            GeneralCodes Error = objAppletItemManager.fncGetUIntOldValue(Handle, ref OldMenuStatus);
            Error &= objAppletItemManager.fncGetUIntValue(Handle, ref MenuStatus);
            if (Error == GeneralCodes.S_OK)
            {
                if (OldMenuStatus != MenuStatus)
                {
                    objClsTkDispatcher.DtmEvent_OnFunctionChanged();
                }
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Reading AppletItem >>" + strIdentifier + "<< failed!");
        }

        /// <summary>
        /// The user-defined id is echoed back as Userlong in NotifyChanged. On failure the handle
        /// is reset to -1, which later reads as status 0.
        /// </summary>
        private GeneralCodes RegisterSVDObject(string AppletItemName, ref int AppletItemHandle, int UserDefinedId)
        {
            if (GeneralCodes.S_OK != objAppletItemManager.fncRegisterViewAtAppletItem(AppletItemName, false, intViewHdl, ref AppletItemHandle, UserDefinedId, 0))
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Registering AppletItem >>" + AppletItemName + "<< failed!");
                AppletItemHandle = -1;
                return GeneralCodes.E_FAIL;
            }
            return GeneralCodes.S_OK;
        }

        #endregion

        #region Async MIsc. Methods

        /// <summary>
        /// Queues AsyncOperation_Perform through the event manager, passing the id boxed as an int.
        /// AsyncOperation_Callback runs when it ends.
        /// </summary>
        private void AsyncOperation_Request(AppletFunctionIds AppletFuncId)
        {
            objPublics.objEventManager.AddEvent(new AsyncHelperDelegate(AsyncOperation_Perform), new AsyncCallback(AsyncOperation_Callback), DelegateId.AsyncHelperDelegate, new object[] { (int)AppletFuncId });
        }



        /// <summary>
        /// Runs off the caller's path after a short pause. Each branch audits, then calls the
        /// applet and records whether it returned S_OK.
        /// </summary>
        private void AsyncOperation_Perform(int AsyncFunction)
        {
            Thread.Sleep(10);
            AppletFunctionIds AppletFunctionId = (AppletFunctionIds)AsyncFunction;
            bool Success = false;

            switch (AppletFunctionId)
            {
                case AppletFunctionIds.IdAppletFunction_fncCloseForm:
                    SubmitAuditTrailFunctionEvent("Close GUI", strProgId);
                    Success = (GeneralCodes.S_OK == objAppletItemManager.prpApplet.CloseForm(strProgId));
                    break;
                // Arms Check_ActiveForms so that the application finishes when the active-forms
                // count next reaches 0.
                case AppletFunctionIds.IdAppletFunction_fncStartForm:
                    blnEnableFinished = true;
                    SubmitAuditTrailFunctionEvent("Open GUI", strProgId);
                    Success = (GeneralCodes.S_OK == objAppletItemManager.prpApplet.StartForm(strProgId));
                    break;
                case AppletFunctionIds.idAppletFunction_fncStartView:
                    SubmitAuditTrailFunctionEvent("Launch View", strProgId);
                    Success = (GeneralCodes.S_OK == objAppletItemManager.prpApplet.StartView(strProgId));
                    break;
                case AppletFunctionIds.IdAppletFunction_LoadFromDataBase:
                    SubmitAuditTrailFunctionEvent("Load DTM", "Load from Database");
                    Success = (GeneralCodes.S_OK == objAppletItemManager.prpApplet.LoadFromDatabase(null));
                    break;

                case AppletFunctionIds.IdAppletFunction_SaveToDataBase:
                    SubmitAuditTrailFunctionEvent("Save DTM", "Save to Database");
                    Success = (GeneralCodes.S_OK == objAppletItemManager.prpApplet.SaveToDatabase(""));
                    break;
                // Nothing is started here. Success stays false, and the flag lets the active-forms
                // count finish the run.
                case AppletFunctionIds.IdAppletFunction_fncStartControl:
                case AppletFunctionIds.IdAppletFunction_fncEasySetup:
                    SubmitAuditTrailFunctionEvent("Open ActiveX GUI", strProgId);
                    blnEnableFinished = true;
                    break;
                case AppletFunctionIds.IdAppletFunction_fncConfigureModules:
                    Success = false;
                    break;
            }

            // Functions without a GUI, such as close form and database load or save, report
            // completion now. GUI functions report later through the form notifications.
            if (!blnHasGUI)
                Function_FinishedFunction(Success);
        }

        /// <summary>
        /// Completes the delegate call, raises function-changed for the listed ids (taken from the
        /// field, not the queued argument), and then signals the event manager that the async work
        /// is done.
        /// </summary>
        private void AsyncOperation_Callback(IAsyncResult Result)
        {
            AsyncHelperDelegate AsyncCaller = (AsyncHelperDelegate)Result.AsyncState;
            AsyncCaller.EndInvoke(Result);
            // trigger device made any active change
            if ((enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncCloseForm) ||
                (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncStartForm) ||
                (enmAppletFuncId == AppletFunctionIds.idAppletFunction_fncStartView) ||
                (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_fncConfigureModules) ||
                (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_LoadFromDataBase) ||
                (enmAppletFuncId == AppletFunctionIds.IdAppletFunction_SaveToDataBase))

                objClsTkDispatcher.DtmEvent_OnFunctionChanged();

            objPublics.objEventManager.OnDoneAsync();

        }

        //'AND ref PA EDD ID 123098:A
        internal void AutoConnect_Done_Callback(GeneralCodes ReturnValue)
        {
            // Busy display and helper are always cleared first. On success the datasource switches
            // to the device only when the online-parameterize flag was set.
            objPublics.DisplayBusy(false);

            objAutoConnect.Instance_Destroy();
            objAutoConnect = null;

            if (GeneralCodes.S_OK == ReturnValue)
            {
                if (blnOnlineParameterize)  //ref PA EDD ID 123098:A
                {
                    objClsTkDispatcher.SetDatasource2Device();
                    blnOnlineParameterize = false;
                }
            }
            else
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Connection : failed - ");
                objClsTkDispatcher.DtmEvent_OnErrorMessage(objPublics.Toolkit_LoadResString("Device_Not_Connected"));
            }
        }

        /// <summary>
        /// The helper is released before completion is reported, through the GUI or non-GUI finish
        /// path as blnHasGUI dictates.
        /// </summary>
        internal void ExecConnect_Done_Callback(GeneralCodes ReturnValue)
        {
            objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Execute clsApplicationFunction::privExecConnect_Done");
            objExecConnect.Instance_Destroy();
            objExecConnect = null;
            if (blnHasGUI)
                Function_FinishedApplication();
            else
                Function_FinishedFunction((GeneralCodes.S_OK == ReturnValue));
        }

        /// <summary>
        /// Mirrors the connect callback. Success means the last error equals S_OK.
        /// </summary>
        private void ExecSequence_Done_Callback(GeneralCodes LastError)
        {
            objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Execute clsApplicationFunction::privExecSequence_Done");
            objExecSequence.Instance_Destroy();
            objExecSequence = null;
            if (blnHasGUI)
                Function_FinishedApplication();
            else
                Function_FinishedFunction((LastError == GeneralCodes.S_OK));
        }

        #endregion

        #region Audit Trail related methods

        ///<summary>
        ///This method  raises audit trail entry for functions
        ///</summary>
        ///<param name="Event">Some meaningful information to start transaction</param>
        ///<param name="FunctionDescription">Function Description</param>

        private void SubmitAuditTrailFunctionEvent(string Event, string FunctionDescription)
        {
            // A transaction is started, or joined if one is already active, the event XML is
            // submitted, and the transaction is ended only when this call started it. A
            // transaction opened elsewhere therefore stays open.
            AuditTrailStatus AuditTrailReturn = AuditTrailStatus.NotSupported;

            AuditTrailReturn = objClsTkDispatcher.DtmAuditTrailEvent_OnStartTransaction();
            if ((AuditTrailReturn == AuditTrailStatus.StartedSuccessfully) ||
                (AuditTrailReturn == AuditTrailStatus.AlreadyActive))
            {
                //Creates and submit XML to Document collector
                XmlDocument XmlDoc = objXMLHelper.Create_AuditTrail_FunctionEventXml(Event, FunctionDescription);
                objClsTkDispatcher.DtmAuditTrailEvent_OnAuditTrailEvent(XmlDoc);
            }

            if ((AuditTrailReturn == AuditTrailStatus.StartedSuccessfully))
                objClsTkDispatcher.DtmAuditTrailEvent_OnEndTransaction();

        }

        #endregion
    }
}
