/*
 * Manages the functions this device type manager offers to an FDT frame. At setup it fills
 * arrFunctions from the frame's view list and from the device description's MENUITEM entries, and
 * fills arrApplicationMap, which links each FDT standard function to the function objects behind
 * it. Frame requests to list, start, invoke, exit or document functions are resolved through these
 * two tables: ids up to fdtNumberOfStdFunctions go through the map, and higher ids map onto the
 * SVD part of the table. As a registered applet item view it receives change notifications keyed
 * by the USER_ constants and tracks invoke ids, user level, connection state and data source from
 * them. Most changes end in Update_FuncList, which after a short delay rewrites menu-state bits in
 * applet items and refreshes the MDI form.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.DTM500.Library;
using System.Windows.Forms;
using System.Xml;

namespace GaldeFen
{
    /// <summary>
    /// Serves as the applet item view the manager notifies (IView) and as the IEventFinished
    /// receiver that is handed to Application_Start and Function_Execute, so closes and finished
    /// invocations come back here.
    /// </summary>
    internal sealed class clsApplicationManager : IView, IEventFinished
    {
        #region "Class Properties"

        /// <summary>
        /// Sizes the map to one entry per FDT standard function, indexed by the FdtStdFunctions
        /// value. The entries stay default, with null reference arrays and null invoke ids, until
        /// Get_Functions_From_FDTfile resets them.
        /// </summary>
        public clsApplicationManager()
        {
            arrApplicationMap = new ApplicationType[(int)FdtStdFunctions.fdtNumberOfStdFunctions];
        }

        /// <summary>
        /// One entry of arrApplicationMap: which function objects stand behind one standard
        /// function, whether any view offered it, and the invoke id under which the frame started
        /// it.
        /// </summary>
        internal struct ApplicationType
        {
            public int intFunctionId;
            /// <summary>
            /// Indices into arrFunctions. FDT view functions get ids 1, 2, ... equal to their slot
            /// in arrFunctions, so the stored function id doubles as the index.
            /// </summary>
            public int[] arrFunctionRef;
            /// <summary>
            /// Empty while the standard function is not running. IDtm_InvokeFunctionRequest and
            /// IDtmApplication_StartApplication set it, and OnApplicationClosed clears it once no
            /// referenced function still holds an invoke id. The listing code treats a non-empty
            /// value as running.
            /// </summary>
            public String strInvokeId;
            /// <summary>
            /// Set once some FDT view's application mask maps onto this standard function. Entries
            /// left false are not listed, and StartApplication treats their id as a direct
            /// arrFunctions index instead.
            /// </summary>
            public bool blnIsValid;
            /// <summary>
            /// Application id string of this standard function as given by
            /// Fetch_FdtApplicationId_String; MapEasySetupToIdentify searches these for
            /// "fdtIdentify".
            /// </summary>
            public String strApplication;
        }

        /// <summary>
        /// Set by a communication-error notification for the PB hardware identification item. Until
        /// then Create_PB_HardWare_Identification_Data returns an empty string.
        /// </summary>
        internal bool blnPBHardwareIdentNotificationDone = false;

        /// <summary>
        /// Snapshot of the PB hardware identification applet items.
        /// Create_PB_HardWare_Identification_Data refreshes it field by field and writes the fields
        /// into its XML.
        /// </summary>
        internal struct PBHardwareIdentification
        {
            public string ProtocolVariant;
            public int IdAddress;
            public int IdTypeID;
            public string ManufacturerSpecificExtension;
            public string CommunicationError;
            public string IdHardwareRevision;
            public string IdSoftwareRevision;
            public int ProfileRevision;
            public int DeviceManID;
            public string DeviceID;
            public int ProfileSpecificType;
            public string IdSerialNumber;
            public string IdTag;
        }

        /// <summary>
        /// Must be set before Instance_Setup, because each function object created there takes the
        /// dispatcher reference held at that moment.
        /// </summary>
        internal clsTkDispatcher TkDispatcher
        {
            set
            {
                this.objClsTkDispatcher = value;
            }
        }

        /// <summary>
        /// Backed by the applet item &amp;&amp;private&amp;&amp;PreparetoReleaseComm, whose handle
        /// SetAppletItemManagRef looks up.
        /// </summary>
        internal bool PrepareToReleaseCommunication
        {
            get
            {
                // Reads the item into the cached field and returns the field. A failed read is
                // traced, not thrown, and the field is returned as it stands after the call.
                if (GeneralCodes.S_OK != objAppletItemManager.fncGetBooleanValue(intPrepareToReleaseCommHdl, ref blnPrepareToReleaseComm))
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error in reading &&private&&PreparetoReleaseComm");
                return blnPrepareToReleaseComm;
            }
            set
            {
                // The cache is updated before the write, so it keeps the new value even when
                // writing the item fails.
                blnPrepareToReleaseComm = value;
                if ( GeneralCodes.S_OK != objAppletItemManager.fncPutBooleanValue(intPrepareToReleaseCommHdl, blnPrepareToReleaseComm))
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error in writing &&private&&PreparetoReleaseComm");
            }
        }

        /// <summary>
        /// Same pattern as PrepareToReleaseCommunication, backed by
        /// &amp;&amp;private&amp;&amp;PreparetoRelease.
        /// </summary>
        internal bool PrepareToRelease
        {
            get
            {
                if (GeneralCodes.S_OK != objAppletItemManager.fncGetBooleanValue(intPrepareToReleaseHdl, ref blnPrepareToRelease))
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error in reading &&private&&PreparetoRelease");
                return blnPrepareToRelease;
            }
            set
            {
                blnPrepareToRelease = value;
                if (GeneralCodes.S_OK != objAppletItemManager.fncPutBooleanValue(intPrepareToReleaseHdl,  blnPrepareToRelease))
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error in writing &&private&&PreparetoRelease");
            }
        }

        /// <summary>
        /// Set_RunningApplication_Status sets these two statuses for its group of standard
        /// functions.
        /// </summary>
        internal FunctionStatus Status_OnlineApplication
        {
            get { return enmOnlineAppStatus; }
            set { enmOnlineAppStatus = value; }
        }

        internal FunctionStatus Status_OfflineApplication
        {
            get { return enmOfflineAppStatus; }
            set { enmOfflineAppStatus = value; }
        }

        /// <summary>
        /// True when no function with a GUI currently holds an invoke id. OnApplicationClosed uses
        /// it to decide whether to ask about saving.
        /// </summary>
        internal bool Status_AllGUIsClosed
        {
            get
            {
                try
                {
                    // Instance_Setup never fills slot 0 of arrFunctions, so the scan starts one
                    // above the lower bound.
                    for (int i = arrFunctions.GetLowerBound(0) + 1; i <= arrFunctions.GetUpperBound(0); i++)
                    {
                        if (arrFunctions[i].Function_XmlProperty_HasGUI && arrFunctions[i].Function_InvokeId.Length > 0)
                            return false;
                    }
                    return true;
                }
                catch (NullReferenceException e)
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR,e.Message + e.StackTrace);
                    // A null slot or a null invoke id ends up here, and the caller then sees "not
                    // all closed".
                    return false;
                }
            }
        }

        internal bool Status_MDIOpen
        {
            get
            {
                return blnIsMDIOpen;
            }
        }

        /// <summary>
        /// Reads &amp;&amp;private_Fdt&amp;&amp;Locked fresh on every access. It returns false when
        /// the manager reference is gone or the read fails, so callers treat an unreadable lock as
        /// unlocked.
        /// </summary>
        internal bool Status_FDTLock
        {
            get
            {
                bool value = false;

                if (objAppletItemManager != null)
                {
                    if (GeneralCodes.S_OK != objAppletItemManager.fncGetBooleanValue(intFdtLockedHdl, ref value))
                    {
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Reading AppletItem Failed >> &&private_Fdt&&Locked");
                    }
                }
                return value;
            }
        }
        #endregion

        #region "Class Variables"

        //
        // Class Properties
        //
        private XMLHelper objXMLHelper = XMLHelper.Instance;
        private Publics objPublics = Publics.Instance;
        private Debugging objDebugging = Debugging.GetInstance;

        //
        // Class Constants
        //
        private const int USER_FDTLOCKED = 1;
        /// <summary>
        /// User-defined identifiers passed to Register_AppletItem. The manager hands the same
        /// number back as lUserlong in NotifyChanged, which switches on it. Items fetched with
        /// GetItemHandle alone are not registered and raise no notification here.
        /// </summary>
        private const int USER_FDTOPERATION = 2;
        private const int USER_FDTINVOKEID = 3;
        private const int USER_ACTIVEXVIEWNAME = 4;
        private const int USER_COUNTRYCODE = 5;
        private const int USER_USERLEVEL = 6;
        private const int USER_SYSTEMGUILABEL = 7;
        private const int USER_PREPARE_TO_RELEASE_COMM = 8;
        private const int USER_PREPARE_TO_RELEASE = 9;
        private const int USER_PB_HWI_COMMUNICATIONERROR = 10;
        private const int USER_PB_HWI_DEVICEID = 11;
        private const int USER_PB_HWI_DEVICEMANID = 12;
        private const int USER_PB_HWI_HWREVISIONPA = 13;
        private const int USER_PB_HWI_IDSERIAL = 14;
        private const int USER_PB_HWI_IDTAG = 15;
        private const int USER_PB_HWI_IDTYPEID = 16;
        private const int USER_PB_HWI_MANUFACTUREREXTN = 17;
        private const int USER_PB_HWI_PBHWIPROFILEREV = 18;
        private const int USER_PB_HWI_PROTOCOLVARIANT = 19;
        private const int USER_PB_HWI_PROFILETYPE = 20;
        private const int USER_PB_HWI_SWREVISIONPA = 21;
        private const int USER_COMM_ERR_CAUSE = 22;     //Reserved AppletItems for EventNotification 
        private const int USER_CONNECT = 23;
        private const int USER_MNUSTATE_CONNECT = 24;  //Reserved AppletItems for MenuState
        private const int USER_MNUSTATE_DISCONNECT = 25;
        private const int USER_MNUSTATE_MAINOPERATION = 26;
        private const int USER_MNUSTATE_CONFIGUREMODULES = 27;
        private const int USER_MNUSTATE_EASYSETUP = 28;
        private const int USER_MNUSTATE_DATASOURCE = 29;
        private const int USER_MNUSTATE_DATASOURCE_OFFLINE = 30;
        private const int USER_MNUSTATE_DATASOURCE_ONLINE = 31;
        private const int USER_MNUSTATE_LOADFROMDEVICE = 32;
        private const int USER_MNUSTATE_SAVETODEVICE = 33;
        private const int USER_MNUSTATE_IDENTIFICATION = 34;
        private const int USER_MNUSTATE_PRINT = 35;
        private const int USER_MNUSTATE_SAVETODATABASE = 36;
        private const int USER_MNUSTATE_LOADFROMDATABASE = 37;
        private const int USER_CURRENTSOURCE = 38;
        private const int USER_EASYSETUP_UPLOAD_INVOKEID = 39;
        private const int USER_EASYSETUP_DOWNLOAD_INVOKEID = 40;
        private const int USER_EASYSETUP_SEQCOMPLETED_INVOKEID = 41;
        private const int USER_EASYSETUP_SEQCOMPLETED_RESULT = 42;
        private const int USR_MESSAGE = 43;
        /// <summary>
        /// Init_EngineeringContext resets any stored engineering context at or above this value to
        /// 0.
        /// </summary>
        private const UInt32 ENGG_CONTEXT_DEFAULT = 0x0FFFFFFF; // 28 bit are available
        
        //
        // Class Objects
        //
        internal clsApplicationFunction[] arrFunctions;
        /// <summary>
        /// One entry per FDT standard function, indexed by its FdtStdFunctions value.
        /// Get_Functions_From_FDTfile builds it, and it is consulted for every function id up to
        /// fdtNumberOfStdFunctions.
        /// </summary>
        private ApplicationType[] arrApplicationMap;

        private clsTkDispatcher objClsTkDispatcher;
        private IAppletItemManager objAppletItemManager;
        private PBHardwareIdentification objPBHWIden;
        /// <summary>
        /// Pending delayed menu refresh. It is non-null only between Update_FuncList creating it
        /// and the Elapsed handler disposing of it.
        /// </summary>
        private System.Timers.Timer tmrUpdateFuncListTimer;

        //
        // Other vars
        //
        private int intViewHdl;
        /// <summary>
        /// Handles of applet items this view reads or writes. Register_AppletItem sets a handle to
        /// -1 when registration fails.
        /// </summary>
        private int intFdtLockedHdl;
        private int intCountryCodeHdl;
        private int intSystemGUILabelHdl;
        private int intPrepareToReleaseCommHdl;
        private int intPrepareToReleaseHdl;
        private int intCurrentSourceHdl;
        private int intEasySetupSeqInvIdHdl;
        private int intEasySetupSeqResHdl;
        private int intMenustate_connectHdl;
        private int intMenustate_disconnectHdl;

        /// <summary>
        /// Set from the notifications of the FDT invoke id and ActiveX view name items, with
        /// padding cut off. Perform_FdtOperation_from_ActiveX reads them when the operation item
        /// changes.
        /// </summary>
        private string strFDTInvokeId = String.Empty;
        private string strActiveXViewName = String.Empty;
        private string strFDTOperation;
        /// <summary>
        /// Last communication error cause read in NotifyChanged. A non-empty value turns a drop
        /// from Connected into Disconnected_Disturbed.
        /// </summary>
        private string strCommErrCause;

        /// <summary>
        /// Number of arrFunctions slots taken by FDT view functions (1..intLastApplicationIndex);
        /// SVD menu functions follow. Example: 3 FDT slots and 2 SVD functions give an array of
        /// length 6, with slot 0 empty, FDT functions in 1-3 and SVD functions in 4-5.
        /// </summary>
        private int intLastApplicationIndex = 0;

        private bool blnPrepareToReleaseComm;
        private bool blnPrepareToRelease;
        /// <summary>
        /// True while the function with ProgId GaldeFen.MDIView runs. While it is set,
        /// OnApplicationClosed withholds the close events of other functions from the frame, and
        /// the function list marks standard functions unavailable.
        /// </summary>
        private bool blnIsMDIOpen = false;
        /// <summary>
        /// Limits the reload from the database to one per Disconnected_Disturbed period. It is
        /// cleared as soon as the connection state becomes anything else.
        /// </summary>
        private bool blnAlreadyLoadedfromDatabase = false;

        /// <summary>
        /// User-level flags computed on the user-level notification. MP covers maintenance or
        /// planning engineer, MOP adds operate, and P is planning engineer alone.
        /// Check_MenuEnabled_for_User picks one flag per menu handle.
        /// </summary>
        private bool blnUserMP;
        private bool blnUserMOP;
        private bool blnUserP;
        
        private FunctionStatus enmOnlineAppStatus = FunctionStatus.INACTIVE;
        private FunctionStatus enmOfflineAppStatus = FunctionStatus.INACTIVE;
        /// <summary>
        /// Current and previous connection state. NotifyChanged updates them from the
        /// &amp;&amp;private&amp;&amp;Connect item, and the delayed menu refresh reads them.
        /// </summary>
        private ConnectionState enmConnectionState = ConnectionState.Unknown;
        private ConnectionState enmOldConnectionState = ConnectionState.Unknown;
        /// <summary>
        /// Notifications whose state info carries any of these bits skip the main switch in
        /// NotifyChanged. The connect and current-source handling after the switch runs regardless.
        /// </summary>
        private AppletItemState enmStateMask = AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE | AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY | AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE;

        //Avoid Dynamic Update when any Activex is open
        private bool   blnIsParameterizeOpen = false;
        /// <summary>
        /// Recomputed in IDtm_GetFunctions: true when no function other than the MDI view, CONNECT
        /// and DISCONNECT holds an invoke id. It gates the identify standard function and is passed
        /// into every SVD function's XML element.
        /// </summary>
        private bool blnIsFunctionNotInvoked = false;

        //Easy Setup
        internal String strEasySetupUploadInvokeID = "";
        /// <summary>
        /// Filled from the registered Easy Setup upload and download invoke id items; internal so
        /// other classes can read them.
        /// </summary>
        internal String strEasySetupDownloadInvokeID = "";

        /// <summary>
        /// Resolved on the first call to Create_PB_HardWare_Identification_Data; -1 means not
        /// looked up yet.
        /// </summary>
        private int intPBWHIProtVariantHdl = -1;
        private int intPBWHIIdTypeIDHdl = -1;
        private int intPBWHIManufacExtnHdl = -1;
        private int intPBWHICommErrorHdl = -1;
        private int intPBWHIIdHWRevHdl = -1;
        private int intPBWHIIdSWRevHdl = -1;
        private int intPBWHIProfileRevHdl = -1;
        private int intPBWHIDevManIDHdl = -1;
        private int intPBWHIDeviceIdHdl = -1;
        private int intPBWHIProfileTypeHdl = -1;
        private int intPBWHIIdSerialHdl = -1;
        private int intPBWHIIdTagHdl = -1;

        /// <summary>
        /// Menu-state item handles. -1 means missing, and the Update_Menu methods return at once
        /// for -1.
        /// </summary>
        private int intMenustate_ConfigureModulesHdl = -1;
        private int intMenustate_EasySetupHdl = -1;
        private int intMenustate_DataSourceHdl = -1;
        private int intMenustate_DataSource_OfflineHdl = -1;
        private int intMenustate_DataSource_OnlineHdl = -1;
        private int intMenustate_LoadFromDevice = -1;
        private int intMenustate_SaveToDevice = -1;
        private int intMenustate_IdentifyHdl = -1;
        private int intMenustate_PrintHdl = -1;
        private int intMenustate_SaveToDatabaseHdl = -1;
        private int intMenustate_LoadFromDatabaseHdl = -1;



        /// <summary>
        /// Current data source, starting as DataSet. It is refreshed from
        /// &amp;&amp;private&amp;&amp;CurrentSource and passed to Helper_SaveRequest when all GUIs
        /// are closed.
        /// </summary>
        private int intDataset = (int)DataSource.DataSet;
    
        #endregion

        #region IEventFinished Members

        /// <summary>
        /// Called when a started application closes. Ids above fdtNumberOfStdFunctions belong to
        /// SVD functions and reach their slot through Get_FunctionIndex. Smaller ids are
        /// arrFunctions indices of FDT view functions, and a standard function is released once
        /// every function it references has closed. Either way the frame may be notified, the save
        /// question asked, the EWAR count lowered and a menu refresh scheduled.
        /// </summary>
        void IEventFinished.OnApplicationClosed(string InvokeId, int FunctionId)
        {
            // Stays No unless this close left no GUI open and the save message was shown. It is
            // handed to Helper_SaveRequest below.
            DialogResult enmSaveReq = DialogResult.No;
            Boolean CanDispatch = false; 

            try
            {
                Boolean blnParametrizeOpen;
                if ((FunctionId > (int)FdtStdFunctions.fdtNumberOfStdFunctions))
                {
                    //
                    // Deprecated FDT frames (FDT 1.x, FDT 2.0.0)
                    //

                    if (Status_AllGUIsClosed)
                        enmSaveReq = objClsTkDispatcher.iLicenseHelper_DisplaySaveMessage();

                    // The frame is told about the close unless the MDI view is open and the
                    // closing function is not the MDI view itself. A function closing while the
                    // MDI view is open therefore raises no frame event.
                    if(! ( blnIsMDIOpen && !arrFunctions[Get_FunctionIndex(FunctionId)].Function_ProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase)))
                    {
                      blnParametrizeOpen = false;
                      // A function whose ProgId appears in the Easy Setup step list also stays
                      // silent while Easy Setup is active. ToUpperInvariant on both sides makes
                      // the containment test case-insensitive.
                      if (objClsTkDispatcher.strEasySetupSteps.ToUpperInvariant().Contains(arrFunctions[Get_FunctionIndex(FunctionId)].Function_ProgId.ToUpperInvariant()))
                      {
                         if (objClsTkDispatcher.EasySetupActive)
                            blnParametrizeOpen = true; 
                      }

                      if (!blnParametrizeOpen)
                      {
                         // Closing the MDI view itself clears the flag before the frame is told.
                         if (arrFunctions[Get_FunctionIndex(FunctionId)].Function_ProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase))
                            this.blnIsMDIOpen = false;

                         objClsTkDispatcher.DtmEvents.OnApplicationClosed(InvokeId);
                      }

                    }
                    // In this branch CanDispatch is set unconditionally, so the EWAR count is
                    // lowered once in the shared step below.
                    CanDispatch = true;
                }
                else
                {
                    //
                    // FDT 1.2 frames
                    //
                    for (int i = 0; i < (int)FdtStdFunctions.fdtNumberOfStdFunctions; i++)
                    {
                        // Only standard functions the frame started carry an invoke id. An entry
                        // is released when the closing FunctionId is among its references and none
                        // of its referenced functions still holds an invoke id.
                        if (arrApplicationMap[i].strInvokeId != "")
                        {
                            Boolean _blnIsFunctionNotInvoked = true;
                            Boolean IsFunctionFound = false;
                            for(int k = 0; k <= arrApplicationMap[i].arrFunctionRef.GetUpperBound(0);k++)
                            {
                              IsFunctionFound = IsFunctionFound || FunctionId == arrApplicationMap[i].arrFunctionRef[k];
                              // FunctionId is compared with the stored references, which are
                              // arrFunctions indices. One referenced function that still holds an
                              // invoke id keeps the whole entry open.
                              _blnIsFunctionNotInvoked = _blnIsFunctionNotInvoked && arrFunctions[arrApplicationMap[i].arrFunctionRef[k]].Function_InvokeId.Equals("");
                            }
                            if (_blnIsFunctionNotInvoked && IsFunctionFound)                           
                            {
                               arrFunctions[FunctionId].Application_EngineeringContext((FdtStdFunctions)i, false);
                             
                               if(Status_AllGUIsClosed)
                                    enmSaveReq = objClsTkDispatcher.iLicenseHelper_DisplaySaveMessage();

                               // Same frame and Easy Setup rules as in the SVD branch, but the
                               // frame receives the invoke id stored in the map entry, which is
                               // the id under which it started the standard function.
                               if (!(blnIsMDIOpen && !arrFunctions[FunctionId].Function_ProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase)))
                               {

                                 blnParametrizeOpen = false;
                                 if (objClsTkDispatcher.strEasySetupSteps.ToUpperInvariant().Contains(arrFunctions[FunctionId].Function_ProgId.ToUpperInvariant()))
                                 {
                                    if (objClsTkDispatcher.EasySetupActive)
                                       blnParametrizeOpen = true; 
                                 }

                                  if (!blnParametrizeOpen)
                                 {
                                    objClsTkDispatcher.DtmEvents.OnApplicationClosed(arrApplicationMap[i].strInvokeId);
                                 }

                              }

                               // When the EWAR count is above 1 it is lowered here at once. At 1
                               // or less the decrement waits for the CanDispatch step, which runs
                               // after the save request. Example: a count of 3 drops to 2 here,
                               // while a count of 1 is lowered only after Helper_SaveRequest.
                               if (objClsTkDispatcher.objEWAR.CurrentEWARValue > 1)
                                  objClsTkDispatcher.objEWAR.DecrementEWAR("clsIEventFinished_OnApplicationClosed ");
                               else
                                  CanDispatch = true;


                               // Clearing the invoke id makes the entry available again in the
                               // function list, and its status group switches to INACTIVE.
                               arrApplicationMap[i].strInvokeId = "";
                               Set_RunningApplication_Status((FdtStdFunctions)i, FunctionStatus.INACTIVE);
                           }
                        }
                    }
                }

                // Asked after either branch, so the stored save answer and the current data source
                // reach the dispatcher together. Skipped while any GUI function still runs.
                if (Status_AllGUIsClosed)
                    objClsTkDispatcher.Helper_SaveRequest(enmSaveReq, intDataset);
            
                if (CanDispatch)
                {
                    objClsTkDispatcher.objEWAR.DecrementEWAR("clsIEventFinished_OnApplicationClosed - delay ");
                }

                // The MDI form receives the raw invoke id of every close, whether or not the frame
                // was notified.
                if (objPublics.objMDIForm != null)
                    objPublics.objMDIForm.IDtmEvents_OnApplicationClosed(InvokeId);


                // Schedules the delayed menu refresh and tells the dispatcher that the function
                // set changed.
                Update_FuncList();
                objClsTkDispatcher.DtmEvent_OnFunctionChanged();
            }
            catch (System.NullReferenceException e)
            {
                // A failed lookup in either table is traced, and the close handling stops at the
                // point where it failed.
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR,e.Message + " : " + e.StackTrace);
            }
            catch (System.IndexOutOfRangeException e)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR,e.Message + " : " + e.StackTrace);
            }
        }

        /// <summary>
        /// Forwards the result to the frame, lowers the EWAR count by one for the finished
        /// invocation and schedules a menu refresh.
        /// </summary>
        void IEventFinished.OnInvokedFunctionFinished(String InvokeId, Boolean Success)
        {
            objClsTkDispatcher.DtmEvents.OnInvokedFunctionFinished(InvokeId, Success);
            objClsTkDispatcher.objEWAR.DecrementEWAR("clsIEventFinished_OnInvokedFunctionFinished ");         
            Update_FuncList();
            objClsTkDispatcher.DtmEvent_OnFunctionChanged();
        }
        #endregion

        #region IView Members

        /// <summary>
        /// Receives the manager reference and this view's handle. It registers the items whose
        /// changes NotifyChanged handles and looks up the handles of items this class only reads or
        /// writes. Returns S_OK even when single registrations fail; those are traced and left at
        /// -1.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            objAppletItemManager = clsAppletItemManager;
            intViewHdl = lViewHandle;

            // Shared out-parameter for items whose handle is not kept. Their notifications are
            // told apart by user id, not by handle.
            int tmpHandle = -1;

            // Runs before any item is registered, so the engineering context is normalised first.
            Init_EngineeringContext();

            Register_AppletItem("&&private_Fdt&&Locked", ref intFdtLockedHdl, USER_FDTLOCKED);
            Register_AppletItem("&&private_FDT&&FDT_Operation", ref tmpHandle, USER_FDTOPERATION);
            Register_AppletItem("&&private_FDT&&FDT_InvokeId", ref tmpHandle, USER_FDTINVOKEID);
            Register_AppletItem("&&private_FDT&&ActiveX_Viewname", ref tmpHandle, USER_ACTIVEXVIEWNAME);
            Register_AppletItem("&&private&&CountryCode", ref intCountryCodeHdl, USER_COUNTRYCODE);
            Register_AppletItem("&&private&&UserLevel", ref tmpHandle, USER_USERLEVEL);
            Register_AppletItem("&&private&&SystemGUILabel", ref intSystemGUILabelHdl, USER_SYSTEMGUILABEL);
            Register_AppletItem("&&private&&Message", ref tmpHandle, USR_MESSAGE);

            // Writes the stored label into &&private&&SystemGUILabel. This needs
            // intSystemGUILabelHdl from the registration just above.
            IDtm_SetSystemGuiLabel(objPublics.strSystemGUILabel);

            // Items fetched with GetItemHandle are not registered, so their changes are not
            // reported to NotifyChanged; their values are read or written on demand.
            objAppletItemManager.GetItemHandle("&&private&&PreparetoReleaseComm", out intPrepareToReleaseCommHdl);
            objAppletItemManager.GetItemHandle("&&private&&PreparetoRelease", out intPrepareToReleaseHdl);
                        
            Register_AppletItem("&&private&&PBHWICommunicationError", ref intPBWHICommErrorHdl, USER_PB_HWI_COMMUNICATIONERROR);
            Register_AppletItem("&&private&&CommErrorCause", ref tmpHandle, USER_COMM_ERR_CAUSE);
            Register_AppletItem("&&private&&Connect", ref tmpHandle, USER_CONNECT);
            objAppletItemManager.GetItemHandle("&&Menu_State&&Connect", out intMenustate_connectHdl);
            objAppletItemManager.GetItemHandle("&&Menu_State&&Disconnect", out intMenustate_disconnectHdl);
            objAppletItemManager.GetItemHandle("&&Menu_State&&ConfigureModules", out intMenustate_ConfigureModulesHdl);
            objAppletItemManager.GetItemHandle("&&Menu_State&&EasySetup", out intMenustate_EasySetupHdl);
            objAppletItemManager.GetItemHandle("&&Menu_State&&DataSource", out intMenustate_DataSourceHdl);
            objAppletItemManager.GetItemHandle("&&Menu_State&&DataSource_Offline", out intMenustate_DataSource_OfflineHdl);
            objAppletItemManager.GetItemHandle("&&Menu_State&&DataSource_Online", out intMenustate_DataSource_OnlineHdl);
            objAppletItemManager.GetItemHandle("&&Menu_State&&LoadFromDevice", out intMenustate_LoadFromDevice);
            objAppletItemManager.GetItemHandle("&&Menu_State&&SaveToDevice", out intMenustate_SaveToDevice);
            objAppletItemManager.GetItemHandle("&&Menu_State&&Identification", out intMenustate_IdentifyHdl);
            objAppletItemManager.GetItemHandle("&&Menu_State&&Print", out intMenustate_PrintHdl);
            objAppletItemManager.GetItemHandle("&&Menu_State&&SaveToDataBase", out intMenustate_SaveToDatabaseHdl);
            objAppletItemManager.GetItemHandle("&&Menu_State&&LoadFromDataBase", out intMenustate_LoadFromDatabaseHdl);
            Register_AppletItem("&&private&&CurrentSource", ref intCurrentSourceHdl, USER_CURRENTSOURCE);
            
            Register_AppletItem("&&private&&EasySetup_UploadInvokeID", ref tmpHandle, USER_EASYSETUP_UPLOAD_INVOKEID);
            Register_AppletItem("&&private&&EasySetup_DownloadInvokeID", ref tmpHandle, USER_EASYSETUP_DOWNLOAD_INVOKEID);
            objAppletItemManager.GetItemHandle("&&private&&EasySetup_SeqCompletedInvokeID", out intEasySetupSeqInvIdHdl);
            objAppletItemManager.GetItemHandle("&&private&&EasySetup_SeqCompletedResult", out intEasySetupSeqResHdl);

            // Easy Setup starts disabled. The delayed refresh enables it later depending on
            // connection, lock and user level.
            if (intMenustate_EasySetupHdl != -1)
                Update_MenuState(intMenustate_EasySetupHdl, false);

                        
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Central change handler: items registered in SetAppletItemManagRef arrive with their user
        /// id in lUserlong. The switch handles ordinary changes, and connect and current-source
        /// changes are handled afterwards whatever the state bits.
        /// </summary>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            // After Destroy the manager reference is gone, so every notification returns E_FAIL.
            if (objAppletItemManager == null)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "clsApplicationManager: privAppletItemManager Is null");
                return ViewResult.E_FAIL;
            }

            // Notifications carrying any bit of enmStateMask, such as the first notify, skip the
            // switch.
            if ((lStateInfo & (int)enmStateMask) == 0)
            {
                switch (lUserlong)
                {
                    case USER_FDTLOCKED:
                        // A lock change alters what the frame may call, so the frame is told and
                        // the menus are refreshed.
                        objClsTkDispatcher.DtmEvent_OnFunctionChanged();
                        if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY) == 0)
                        {
                            Update_FuncList();
                        }
                        break;
                    case USER_FDTINVOKEID:
                        // Reads the FDT invoke id, trims it and cuts off the padding.
                        objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref strFDTInvokeId);
                        strFDTInvokeId = strFDTInvokeId.Trim();
                        // The character at index 200 is taken as the pad character, and the value
                        // is cut at its first occurrence if that lies past position 0. Example:
                        // "abc" followed by '#' up to length 220 gives '#' at index 200, IndexOf
                        // returns 3, and the result is "abc".
                        String pad_char = strFDTInvokeId.Substring(200, 1); 
                        Int32 indx = strFDTInvokeId.IndexOf(pad_char,0);
                        if (indx > 0) 
                        strFDTInvokeId = strFDTInvokeId.Substring(0,indx);
                        break;
                    // Same padding removal for the ActiveX view name, without the Trim.
                    case USER_ACTIVEXVIEWNAME:
                        objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref strActiveXViewName);
                        String pad_char1 = strActiveXViewName.Substring(200, 1);
                         Int32 indx1 = strActiveXViewName.IndexOf(pad_char1,0);
                         if(indx1 > 0)
                        strActiveXViewName = strActiveXViewName.Substring(0,indx1);
                        break;
                    // Same padding removal, after which the operation is acted on at once. The
                    // action uses the invoke id and view name stored by earlier notifications.
                    case USER_FDTOPERATION:
                        objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref strFDTOperation);
                        String pad_char2 = strFDTOperation.Substring(200, 1);
                         Int32 indx2 = strFDTOperation.IndexOf(pad_char2,0);
                        if(indx2 > 0)
                         strFDTOperation = strFDTOperation.Substring(0,indx2);
                        Perform_FdtOperation_from_ActiveX(strFDTOperation);
                        break;
                    case USER_COUNTRYCODE:
                        // The country code arrives as a double and is truncated to int for
                        // Publics.
                        double ccValue = 0.0;
                        GeneralCodes rlErr = objAppletItemManager.fncGetUIntValue(lAppletItemHandle, ref ccValue);
                        objPublics.CountryCode = (int)ccValue;
                        break;
                    case USER_USERLEVEL:
                        // The item value is not read here. The three flags follow whatever
                        // Publics.enmFdtUserLevel holds when the notification arrives.
                        this.blnUserMP = (this.objPublics.enmFdtUserLevel == FdtUserLevel.UserMaintenance) || (this.objPublics.enmFdtUserLevel == FdtUserLevel.UserPlanningEngineer);
                        this.blnUserMOP = this.blnUserMP || this.objPublics.enmFdtUserLevel == FdtUserLevel.UserOperate;
                        this.blnUserP = (this.objPublics.enmFdtUserLevel == FdtUserLevel.UserPlanningEngineer);
                        break;
                    case USER_SYSTEMGUILABEL:
                        string str = "";
                        objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref str );
                        // new char[1] holds a single '\0', so the first Trim strips NUL characters
                        // at both ends and the second strips white space.
                        this.objPublics.strSystemGUILabel = str.Trim(new char [1]).Trim();
                        break;
                    case USER_PB_HWI_COMMUNICATIONERROR:
                        if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY) == 0)
                        {
                            // Records that identification data is available. The comm-error string
                            // is reset to empty before it is read again.
                            blnPBHardwareIdentNotificationDone = true;
                            objPBHWIden.CommunicationError = "";
                            objAppletItemManager.fncGetStringValue(intPBWHICommErrorHdl, ref objPBHWIden.CommunicationError);
                        }
                        break;
                    case USER_COMM_ERR_CAUSE:
                        if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY) == 0)
                        {
                           objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref strCommErrCause );
                            // NUL characters become spaces before trimming, so a padded buffer
                            // shrinks to its text. Only causes longer than one character refresh
                            // the menus and raise an error message, with the cause used as the
                            // resource key.
                            strCommErrCause = strCommErrCause.Replace('\x0', ' ').Trim();
                           if(strCommErrCause.Length > 1)
                           {
                             Update_FuncList();
                             objClsTkDispatcher.DtmEvent_OnErrorMessage(objPublics.Toolkit_LoadResString(strCommErrCause));
                           }
                        }
                        break;
                    case USER_EASYSETUP_UPLOAD_INVOKEID:
                            // Stored for other classes to match against Easy Setup invocations.
                            objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref strEasySetupUploadInvokeID);
                        break;
                    case USER_EASYSETUP_DOWNLOAD_INVOKEID:
                            objAppletItemManager.fncGetStringValue(lAppletItemHandle, ref strEasySetupDownloadInvokeID);
                        break;
                    case USR_MESSAGE:
                        // Messages of the form FNCCLOSEFORM:<ProgId> finish a running function;
                        // see Check_Message.
                        Check_Message(lAppletItemHandle);
                        break;
                    default:
                        break;
                }
            }
            // Runs for connection and current-source changes even when the notification carries a
            // masked state bit such as the first notify.
            if ( (lUserlong == USER_CONNECT) || ( lUserlong == USER_CURRENTSOURCE) )
            {
                GeneralCodes rlErr;
                // A current-source change refreshes intDataset; the connection states stay as they
                // are.
                if (lAppletItemHandle == intCurrentSourceHdl)
                {
                   rlErr = objAppletItemManager.GetUIntValue(intCurrentSourceHdl, ref intDataset);
                }
                else
                {
                    Double value = 0;
                    Double dValueOld = 0;
                    // Reads the new and previous connection values. A drop from Connected to
                    // Disconnected or Disconnecting with a stored error cause is recorded as
                    // Disconnected_Disturbed; any other value is cast to ConnectionState
                    // unchanged. Example: old Connected, new Disconnected and cause "x" give
                    // Disconnected_Disturbed, while the same change with an empty cause gives
                    // Disconnected.
                    rlErr = objAppletItemManager.fncGetUInt(lAppletItemHandle, ref value, false);
                    if (rlErr == GeneralCodes.S_OK) 
                    { 
                        rlErr = objAppletItemManager.fncGetUIntOldValue(lAppletItemHandle, ref dValueOld);

                        // If communication breakdown, write this time the old value
		                if (dValueOld == (double)ConnectionState.Connected && 
			                (value == (double)ConnectionState.Disconnected || value == (double)ConnectionState.Disconnecting) && 
			                this.strCommErrCause.Length > 0)
		                {
                            enmOldConnectionState = enmConnectionState;

			                // In this case we show the button in another style
                            enmConnectionState = ConnectionState.Disconnected_Disturbed;		
		                } 
		                else
		                {
			                // Save current value as old value 
                            enmOldConnectionState = enmConnectionState;
                            enmConnectionState = (ConnectionState)(int)value;
                        }
                    }
                    // In this branch the menus are refreshed even when reading the value failed.
                    Update_FuncList();
                }

                // While the state is Disconnected_Disturbed and the MDI view is open, the data is
                // reloaded from the database once. The flag is cleared as soon as the state is
                // anything else, so the next disturbance reloads again.
                if (enmConnectionState == ConnectionState.Disconnected_Disturbed)
                {
                    if (!blnAlreadyLoadedfromDatabase && objClsTkDispatcher.IsMDIOpen())
                    {
                        rlErr = objAppletItemManager.prpApplet.LoadFromDatabase("");
                        blnAlreadyLoadedfromDatabase = true;
                    }
                }
                else
                    blnAlreadyLoadedfromDatabase = false;

                if (lUserlong == USER_CONNECT && enmOldConnectionState != enmConnectionState &&
                    (enmConnectionState == ConnectionState.Disconnected_Disturbed || enmConnectionState == ConnectionState.Disconnected ||
                    enmConnectionState == ConnectionState.Connected))
                {
                }
                else if(enmOldConnectionState == ConnectionState.Disconnecting &&  enmConnectionState == ConnectionState.Disconnected)
                {
                    this.objAppletItemManager.prpApplet.CompareDeviceAndInstanceDatasetStatus();
                }
            }
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Show and Hide have nothing to do; this class keeps no window of its own.
        /// </summary>
        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Drops the manager reference. Afterwards notifications fail, and Update_FuncList,
        /// Status_FDTLock and the timer handler return without acting.
        /// </summary>
        ViewResult IView.Destroy()
        {
            objAppletItemManager = null;
            
            return ViewResult.S_OK;
        }
        #endregion

        #region "Class Procedures"

        /// <summary>
        /// Reads &amp;&amp;private_FDT&amp;&amp;EngineeringContext and writes 0 when the stored
        /// value is ENGG_CONTEXT_DEFAULT or more. Example: 0x0FFFFFFF or 0x10000000 becomes 0,
        /// while 5 is kept. A missing item is skipped silently; a failed read or write is traced.
        /// </summary>
        private void Init_EngineeringContext()
        {
            int hdlEnggContext = -1;

            if (GeneralCodes.S_OK == objAppletItemManager.GetItemHandle("&&private_FDT&&EngineeringContext", out hdlEnggContext))
            {
                int activeContext = 0;
                if (GeneralCodes.S_OK == objAppletItemManager.GetUIntValue(hdlEnggContext, ref activeContext))
                {
                    if (ENGG_CONTEXT_DEFAULT <= activeContext)
                    {
                        if (GeneralCodes.S_OK != objAppletItemManager.fncPutUIntValue(hdlEnggContext, 0))
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Writing AppletItem >>&&private_FDT&&EngineeringContext<< failed!");
                    }
                }
                else
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Reading AppletItem >>&&private_FDT&&EngineeringContext<< failed!");
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on the operation-phase text. Anything else, including the
        /// empty string left when the attribute is absent, gives FdtNoOperationPhase.
        /// </summary>
        private FdtOperationPhases Convert_FdtOperationPhase_ToNum(string OperationPhase)
        {
            FdtOperationPhases returnValue;

            switch (OperationPhase)
            {
                case "commissioning":
                    returnValue = FdtOperationPhases.FdtCommissioning;
                    break;
                case "engineering":
                    returnValue = FdtOperationPhases.FdtEngineering;
                    break;
                case "runtime":
                    returnValue = FdtOperationPhases.FdtRuntime;
                    break;
                default:
                    returnValue = FdtOperationPhases.FdtNoOperationPhase;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Registers this view for change notification of one named item under the given user id.
        /// On failure the handle is forced to -1, so later -1 checks skip it.
        /// </summary>
        private void Register_AppletItem(string AppletItemName, ref int AppletItemHandle, int UserDefinedIdentifier)
        {
            GeneralCodes rlErr;
            rlErr = objAppletItemManager.fncRegisterViewAtAppletItem(AppletItemName, false, intViewHdl, ref AppletItemHandle, UserDefinedIdentifier, 0);
            if (rlErr != GeneralCodes.S_OK)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Registration for AppletItem failed >>" + AppletItemName);
                AppletItemHandle = -1;
            }
        }

        /// <summary>
        /// Switches the current source from DataSet to Device and then loads from the device.
        /// Nothing happens when the read fails or the source is something other than DataSet, and
        /// the load runs only after the write succeeded. intDataset is refreshed from the item on
        /// the way.
        /// </summary>
        internal void Set_Datasource_Device()
        {
            if (GeneralCodes.S_OK == objAppletItemManager.GetUIntValue(intCurrentSourceHdl, ref intDataset))
            {
                if ((int)DataSource.DataSet == intDataset)
                {
                  if (GeneralCodes.S_OK == objAppletItemManager.fncPutUIntValue(intCurrentSourceHdl, (int)DataSource.Device))
                  {
                    if (GeneralCodes.S_OK != objAppletItemManager.prpApplet.LoadFromDevice())
                    {
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR,"Error while loading from Device");
                    }
                  }
                }
            }
        }

        /// <summary>
        /// Mirror of Set_Datasource_Device: switches from Device back to DataSet, then reloads from
        /// the database. It also refreshes intDataset from the item.
        /// </summary>
        internal void Set_Datasource_Database()
        {
            if (GeneralCodes.S_OK == objAppletItemManager.GetUIntValue(intCurrentSourceHdl, ref intDataset))
            {
                if ((int)DataSource.Device == intDataset)
                {
                    if (GeneralCodes.S_OK == objAppletItemManager.PutUIntValue(intCurrentSourceHdl, (int)DataSource.DataSet, false))
                    {
                        if (GeneralCodes.S_OK != objAppletItemManager.prpApplet.LoadFromDatabase(""))
                        {
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error while loading from Database");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The invoke id is written first, and the result only when that write succeeded. Within
        /// this call the result item therefore changes only after its invoke id has been written.
        /// </summary>
        internal void Set_EasySetup_Seq_Complete(String InvokeId, bool Result)
        {
            if (GeneralCodes.S_OK == objAppletItemManager.fncPutStringValue(intEasySetupSeqInvIdHdl, InvokeId))
            {
                if (GeneralCodes.S_OK != objAppletItemManager.fncPutBooleanValue(intEasySetupSeqResHdl, Result))
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error while Updating EasySetup Seq Result");
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error while Updating EasySetup Seq Invokeid");
        }

        /// <summary>
        /// Routes a standard function to its status group. Adjust, diagnosis, force, observe,
        /// online compare and online parameterize drive enmOnlineAppStatus. Configuration, offline
        /// compare, offline parameterize and calibration drive enmOfflineAppStatus. All others
        /// leave both untouched.
        /// </summary>
        private void Set_RunningApplication_Status(FdtStdFunctions ApplicationType, FunctionStatus newStatus)
        {
            switch (ApplicationType)
            {
                case FdtStdFunctions.fdtAdjustSetValue:
                case FdtStdFunctions.fdtDiagnosis:
                case FdtStdFunctions.fdtForce:
                case FdtStdFunctions.fdtObserve:
                case FdtStdFunctions.fdtOnlineCompare:
                    enmOnlineAppStatus = newStatus;
                    break;
                case FdtStdFunctions.fdtOnlineParameterize:
                    enmOnlineAppStatus = newStatus;
                    break;

                case FdtStdFunctions.fdtConfiguration:
                case FdtStdFunctions.fdtOfflineCompare:
                case FdtStdFunctions.fdtOfflineParameterize:
                case FdtStdFunctions.fdtCalibration:
                    enmOfflineAppStatus = newStatus;
                    break;
                case FdtStdFunctions.fdtAssetManagement:
                case FdtStdFunctions.fdtAuditTrail:
                case FdtStdFunctions.fdtManagement:
                case FdtStdFunctions.fdtIdentify:
                case FdtStdFunctions.fdtMainOperation:
                case FdtStdFunctions.fdtNetworkManagement:
                default:
                    break;
            }
        }

        /// <summary>
        /// Turns one application-id bit into the matching FdtStdFunctions value. Bits without a
        /// case here, such as FDT_NETWORK_MANAGEMENT, FDT_OFFLINE_COMPARE and FDT_ONLINE_COMPARE,
        /// give fdtInvalidApplication, as does a value with several bits set.
        /// </summary>
        private FdtStdFunctions Get_FdtStandardFunctionId(FdtApplicationIDs fdtApplicationId, bool CheckValidity)
        {
            FdtStdFunctions returnValue;

            switch (fdtApplicationId)
            {
                case FdtApplicationIDs.FDT_ASSET_MANAGEMENT:  //0x00000004
                    returnValue = FdtStdFunctions.fdtAssetManagement;
                    break;
                case FdtApplicationIDs.FDT_ADJUST_SETVALUE:           //0x00000002
                    returnValue = FdtStdFunctions.fdtAdjustSetValue;
                    break;
                case FdtApplicationIDs.FDT_AUDIT_TRAIL:  //0x00000008
                    returnValue = FdtStdFunctions.fdtAuditTrail;
                    break;
                case FdtApplicationIDs.FDT_CONFIGURATION:        //0x00000010
                    returnValue = FdtStdFunctions.fdtConfiguration;
                    break;
                case FdtApplicationIDs.FDT_DIAGNOSIS:        //0x00000020
                    returnValue = FdtStdFunctions.fdtDiagnosis;
                    break;
                case FdtApplicationIDs.FDT_FORCE:            //0x00000040
                    returnValue = FdtStdFunctions.fdtForce;
                    break;
                case FdtApplicationIDs.FDT_MANAGEMENT:    //0x00000080
                    returnValue = FdtStdFunctions.fdtManagement;
                    break;
                case FdtApplicationIDs.FDT_IDENTIFY:   //0x00002000
                    returnValue = FdtStdFunctions.fdtIdentify;
                    break;
                case FdtApplicationIDs.FDT_MAIN_OPERATION:    //0x00008000
                    returnValue = FdtStdFunctions.fdtMainOperation;
                    break;
                case FdtApplicationIDs.FDT_OBSERVE:          //0x00000100
                    returnValue = FdtStdFunctions.fdtObserve;
                    break;
                case FdtApplicationIDs.FDT_OFFLINE_PARAMETERIZE://0x00000400
                    returnValue = FdtStdFunctions.fdtOfflineParameterize;
                    break;
                case FdtApplicationIDs.FDT_ONLINE_PARAMETERIZE:   //0x00001000
                    returnValue = FdtStdFunctions.fdtOnlineParameterize;
                    break;
                case FdtApplicationIDs.FDT_CALIBRATION:            //0x00004000
                    returnValue = FdtStdFunctions.fdtCalibration;
                    break;
                default:
                    returnValue = FdtStdFunctions.fdtInvalidApplication;
                    break;
            }

            // With validity checking on a frame older than FDT12, identify, calibration, main
            // operation and network management become fdtFunctionNA, overriding the mapping above.
            if (CheckValidity)
            {
                if (SupportedFDTVersion.FDT12 > objPublics.objFrameVersion.FdtVersion)
                {
                    switch (fdtApplicationId)
                    {
                        case FdtApplicationIDs.FDT_IDENTIFY:
                        case FdtApplicationIDs.FDT_CALIBRATION:
                        case FdtApplicationIDs.FDT_MAIN_OPERATION:
                        case FdtApplicationIDs.FDT_NETWORK_MANAGEMENT:
                            returnValue = FdtStdFunctions.fdtFunctionNA;
                            break;
                        default:
                            break;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Acts on an FDT ActiveX request written through the operation item. Open and dialog-open
        /// requests pass the stored invoke id and view name. A close request keeps the first 36
        /// characters of the invoke id and is ignored when the id is shorter.
        /// </summary>
        private void Perform_FdtOperation_from_ActiveX(String FDTOperation)
        {
            switch (strFDTOperation)
            {
                case "IFdtActiveX::OpenActiveXControlRequest":
                    objClsTkDispatcher.FdtActiveX_OpenActiveXControlRequest(strFDTInvokeId, strActiveXViewName, false);
                    break;
                case "IFdtActiveX::OpenDialogActiveXControlRequest":
                    objClsTkDispatcher.FdtActiveX_OpenActiveXControlRequest(strFDTInvokeId, strActiveXViewName, true);
                    break;
                case "IFdtActiveX::CloseActiveXControlRequest":
                    if (strFDTInvokeId.Length >= 36)
                    {
                        strFDTInvokeId = strFDTInvokeId.Substring(0, 36);
                        objClsTkDispatcher.FdtActiveX_CloseActiveXControlRequest(strFDTInvokeId);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles a message item of the form FNCCLOSEFORM:&lt;text&gt;, with the first token
        /// compared case-insensitively. The first function whose upper-cased ProgId occurs in the
        /// upper-cased second token, and which has objEventFinished set, is finished, and the
        /// search stops. Example: "fnccloseform:GaldeFen.MDIView" finishes the function with ProgId
        /// GaldeFen.MDIView.
        /// </summary>
        private void Check_Message(int Handle)
        {
            String Message = String.Empty;
            if (GeneralCodes.S_OK == objAppletItemManager.fncGetStringValue(Handle, ref Message))
            {
                if (!Message.Equals(""))
                {
                    // Split returns at least one element even for text without a colon, so index 0
                    // exists; the upper-bound test guards the ProgId token.
                    string[] strMsg = Message.Split(':');
                    int index = strMsg.GetLowerBound(0);
                    if (strMsg[index].ToUpper().Equals("FNCCLOSEFORM"))
                    {
                        if (strMsg.GetUpperBound(0) >= 1)
                        {
                            // Slot 0 is empty, so the search starts at 1, and null or empty
                            // ProgIds are skipped. Because Contains is used, a ProgId that is part
                            // of a longer text in the message also matches, and the first such
                            // slot wins.
                            for (int i = 1; i < arrFunctions.Length; i++)
                            {
                                string strProgID = arrFunctions[i].Function_ProgId;
                                if (!string.IsNullOrEmpty(strProgID))
                                {
                                    if (strMsg[index + 1].ToUpper().Contains(strProgID.ToUpper()))
                                    {
                                        if (arrFunctions[i].objEventFinished != null)
                                        {
                                            arrFunctions[i].Function_FinishedApplication();
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Reading AppletItem >>&&private&&Message<< failed!");
        }

        /// <summary>
        /// Traces the managed heap size before and after a forced full collection. Any exception is
        /// swallowed so teardown goes on.
        /// </summary>
        internal void CollectGarbage()
        {
            try
            {
                objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Total Memory before garbage collection : " + GC.GetTotalMemory(false));
                GC.Collect();
                objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Total Memory after garbage collection : " + GC.GetTotalMemory(false));
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Pairs an upper-cased ProgId with the function object built for it. Arrays of it leave
        /// index 0 empty, so the number of usable entries is the length minus one.
        /// </summary>
        internal struct FdtFunctionItem 
        {
            public string strProgId;
            public clsApplicationFunction objFunction;
        }

        /// <summary>
        /// Builds arrFunctions from the frame's view list and the device description's menu
        /// entries, then registers this object as a view with the applet item manager. Returns true
        /// only when at least one function exists and the registration succeeded.
        /// </summary>
        internal Boolean Instance_Setup(ref IFDTParser FdtParser)
        {
            clsApplicationFunction[] SvdFunctions = null;
            FdtFunctionItem[] FdtFunctions = null;

            int intNumberOfSvdFunctions = 0;
            int intNumberOfFdtFunctions = 0;

            int intFdtFunctionIndex = 1;
            int intSvdFunctionIndex = 1;

            bool blnNoError = false;
            GeneralCodes rlErr;

            // FDT views are read first because the SVD pass drops menu entries that duplicate an
            // FDT function and copies their labels onto it.
            rlErr = Get_Functions_From_FDTfile(ref FdtParser, ref FdtFunctions);
            if (rlErr != GeneralCodes.S_OK) 
            {
                FdtFunctions = null;
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "No FDT Views available - Check ur SVD file");
            }

            rlErr = Get_Functions_From_SVDfile(ref SvdFunctions, ref FdtFunctions);
            if (rlErr != GeneralCodes.S_OK) 
            {
                SvdFunctions = null;
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "No SVD file based function available - Check ur SVD file");
            }

            if (SvdFunctions != null) intNumberOfSvdFunctions = SvdFunctions.Length;
            // Index 0 of FdtFunctions is unused, hence the minus one.
            if (FdtFunctions != null) intNumberOfFdtFunctions = FdtFunctions.GetLength(0) - 1;

            if ((intNumberOfFdtFunctions + intNumberOfSvdFunctions) > 0)
            {
                // Slot 0 stays empty, FDT functions take 1..intNumberOfFdtFunctions, and SVD
                // functions follow. Get_FunctionIndex relies on this layout.
                arrFunctions = new clsApplicationFunction[intNumberOfFdtFunctions + intNumberOfSvdFunctions + 1];

                intLastApplicationIndex = intNumberOfFdtFunctions;
                if (intNumberOfFdtFunctions > 0)
                {
                    for (int i = 1; i < FdtFunctions.GetLength(0); i++)
                    {
                        arrFunctions[intFdtFunctionIndex] = FdtFunctions[i].objFunction;
                        intFdtFunctionIndex++;
                    }
                }

                if (intNumberOfSvdFunctions > 0)
                {
                    for (int i = 0; i < SvdFunctions.GetLength(0); i++)
                    {                     
                        clsApplicationFunction tmpFunction = SvdFunctions[i];
                        // SVD function ids continue past the standard function ids: the first gets
                        // fdtNumberOfStdFunctions + 1, the second + 2, and so on. This keeps them
                        // apart in every "id > fdtNumberOfStdFunctions" test.
                        tmpFunction.Function_XmlProperty_FunctionId = ((int)FdtStdFunctions.fdtNumberOfStdFunctions + intSvdFunctionIndex).ToString();
                        arrFunctions[intFdtFunctionIndex] = tmpFunction;
                        intFdtFunctionIndex++;
                        intSvdFunctionIndex++;
                    }
                }

                // Registers through the applet's manager instance in Publics, because
                // objAppletItemManager is set only when SetAppletItemManagRef is called.
                if (GeneralCodes.S_OK != objPublics.objApplet.AppletItemManagerInstance.fncRegisterView(this))
                {
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to register View (clsApplicationManager) ");
                }
                else
                {
                    blnNoError = true;
                }
            }
            return blnNoError;
        }

        /// <summary>
        /// Reads the frame's view section and creates one function object per distinct upper-cased
        /// ProgId, numbered 1, 2, ... in order of first appearance. Each application bit in a
        /// view's mask links that function into the standard function map. Returns S_OK once the
        /// first function object was set up successfully, and E_FAIL on
        /// ArgumentOutOfRangeException.
        /// </summary>
        private GeneralCodes Get_Functions_From_FDTfile(ref IFDTParser FdtParser, ref FdtFunctionItem[] FdtApplications)
        {
            GeneralCodes rlErr = GeneralCodes.E_FAIL;

            clsApplicationFunction currFunctionObj = null;
            FdtApplicationIDs enmFdtFunction = 0;

            // The 16 application-id bits tested against each view's mask.
            // IDtmApplication_StartApplication builds the same list.
            FdtApplicationIDs[] arrSelFdtFunctionIDs = new FdtApplicationIDs[16];

            FdtStdFunctions enmFdtFunctionEnum;
            String strProgld = string.Empty;
            String FctName = string.Empty;

            int intNumberOfFdtFunctions = 0;
            int intAppCapCount = 0;

            FdtParser.GetNumber(DRAVEVIO.DTM500.Library.Section.SecViews, out intNumberOfFdtFunctions); 
            FdtApplications = new FdtFunctionItem[intNumberOfFdtFunctions + 1];
            arrSelFdtFunctionIDs[0] = FdtApplicationIDs.FDT_ADJUST_SETVALUE;
            arrSelFdtFunctionIDs[1] = FdtApplicationIDs.FDT_ASSET_MANAGEMENT;
            arrSelFdtFunctionIDs[2] = FdtApplicationIDs.FDT_AUDIT_TRAIL;
            arrSelFdtFunctionIDs[3] = FdtApplicationIDs.FDT_CALIBRATION;
            arrSelFdtFunctionIDs[4] = FdtApplicationIDs.FDT_CONFIGURATION;
            arrSelFdtFunctionIDs[5] = FdtApplicationIDs.FDT_DIAGNOSIS;
            arrSelFdtFunctionIDs[6] = FdtApplicationIDs.FDT_FORCE;
            arrSelFdtFunctionIDs[7] = FdtApplicationIDs.FDT_IDENTIFY;
            arrSelFdtFunctionIDs[8] = FdtApplicationIDs.FDT_MAIN_OPERATION;
            arrSelFdtFunctionIDs[9] = FdtApplicationIDs.FDT_MANAGEMENT;
            arrSelFdtFunctionIDs[10] = FdtApplicationIDs.FDT_NETWORK_MANAGEMENT;
            arrSelFdtFunctionIDs[11] = FdtApplicationIDs.FDT_OBSERVE;
            arrSelFdtFunctionIDs[12] = FdtApplicationIDs.FDT_OFFLINE_COMPARE;
            arrSelFdtFunctionIDs[13] = FdtApplicationIDs.FDT_OFFLINE_PARAMETERIZE;
            arrSelFdtFunctionIDs[14] = FdtApplicationIDs.FDT_ONLINE_COMPARE;
            arrSelFdtFunctionIDs[15] = FdtApplicationIDs.FDT_ONLINE_PARAMETERIZE;
            


            try
            {
                // Resets every map entry first: a one-slot reference array, no invoke id, not
                // valid, and its application id string.
                for (int i = 0; i < (int)FdtStdFunctions.fdtNumberOfStdFunctions; i++)
                {
                    arrApplicationMap[i].intFunctionId = 0;
                    arrApplicationMap[i].arrFunctionRef = new int[1];
                    arrApplicationMap[i].strInvokeId = "";
                    arrApplicationMap[i].blnIsValid = false;                    
                    arrApplicationMap[i].strApplication = objPublics.Fetch_FdtApplicationId_String((FdtStdFunctions)i);
                }

                for (int i = 0; i < intNumberOfFdtFunctions; i++)
                {
                    FdtParser.GetView(i, out FctName, out strProgld, out enmFdtFunction);

                    // Upper-casing makes the duplicate test below case-insensitive and gives the
                    // form stored in FdtApplications.
                    strProgld = strProgld.ToUpper();

                    // An empty slot 1 means no function object exists yet, so the view fills slot
                    // 1 in the else branch. Later views first search for an equal ProgId.
                    if (FdtApplications[1].strProgId != null)
                    {
                        try
                        {
                            currFunctionObj = null;
                            // A view whose ProgId was seen before reuses that function object, so
                            // several views can share one function and its id.
                            for (int j = 1; j < FdtApplications.GetLength(0); j++)
                            {
                                if (FdtApplications[j].strProgId == null)
                                    continue;

                                if (strProgld.Equals(FdtApplications[j].strProgId ))
                                {
                                    currFunctionObj = FdtApplications[j].objFunction;
                                    break;
                                }
                                
                            }
                            if (currFunctionObj == null)
                            {
                                // A new ProgId gets the next number, which is both its function id
                                // and its FdtApplications index.
                                intAppCapCount++;
                                currFunctionObj = new clsApplicationFunction();
                                currFunctionObj.TkDispatcher = this.objClsTkDispatcher;
                                currFunctionObj.Application_Setup(strProgld);
                                currFunctionObj.Function_XmlProperty_FunctionId = intAppCapCount.ToString();
                                currFunctionObj.Function_AssignedStdFunction = (int)enmFdtFunction;
                                FdtApplications[intAppCapCount].strProgId = strProgld;
                                FdtApplications[intAppCapCount].objFunction = currFunctionObj;
                            }
                        }
                        catch (NullReferenceException e)
                        {
                            objDebugging.TraceMessage(TraceLvl.TRC_ERROR, e.Message + "\n" + e.StackTrace);
                        }
                    }
                    else
                    {
                        // If setup of the first function fails, slot 1 stays empty and the next
                        // view tries slot 1 again.
                        intAppCapCount = 1;
                        currFunctionObj = new clsApplicationFunction();
                        currFunctionObj.TkDispatcher = this.objClsTkDispatcher;

                        if (currFunctionObj.Application_Setup(strProgld) == GeneralCodes.S_OK)
                        {
                            currFunctionObj.Function_XmlProperty_FunctionId = intAppCapCount.ToString();
                            currFunctionObj.Function_AssignedStdFunction = (int)enmFdtFunction;

                            FdtApplications[intAppCapCount].strProgId = strProgld;
                            FdtApplications[intAppCapCount].objFunction = currFunctionObj ;

                            rlErr = GeneralCodes.S_OK;
                        }
                    }


                    // Each set bit in the view's mask links the view's function to one standard
                    // function. Example: a mask with FDT_DIAGNOSIS and FDT_ONLINE_PARAMETERIZE
                    // links the function to both fdtDiagnosis and fdtOnlineParameterize.
                    for (int j = 0; j < arrSelFdtFunctionIDs.Length; j++)
                    {
                        if (((int)enmFdtFunction & (int)arrSelFdtFunctionIDs[j]) != 0)
                        {
                            enmFdtFunctionEnum = Get_FdtStandardFunctionId(arrSelFdtFunctionIDs[j], true);
                            // Only values strictly between fdtInvalidApplication and
                            // fdtNumberOfStdFunctions index the map, which keeps out bits that
                            // have no mapping.
                            if ((enmFdtFunctionEnum > FdtStdFunctions.fdtInvalidApplication) && (enmFdtFunctionEnum < FdtStdFunctions.fdtNumberOfStdFunctions))
                            {
                                // An entry that is already valid gets the id written into the last
                                // slot of a copy of its reference array. A new entry becomes valid
                                // with the id in slot 0.
                                if (arrApplicationMap[(int)enmFdtFunctionEnum].blnIsValid)
                                {
                                    int tmpIntCounter = arrApplicationMap[(int)enmFdtFunctionEnum].arrFunctionRef.GetUpperBound(0) + 1;
                                    int[] tmpRef = (int[])arrApplicationMap[(int)enmFdtFunctionEnum].arrFunctionRef.Clone();
                                    arrApplicationMap[(int)enmFdtFunctionEnum].arrFunctionRef = new int[tmpIntCounter];
                                    tmpRef.CopyTo(arrApplicationMap[(int)enmFdtFunctionEnum].arrFunctionRef, 0);

                                    arrApplicationMap[(int)enmFdtFunctionEnum].arrFunctionRef[tmpIntCounter - 1] = System.Convert.ToInt32(currFunctionObj.Function_XmlProperty_FunctionId);

                                }
                                else
                                {
                                    arrApplicationMap[(int)enmFdtFunctionEnum].blnIsValid = true;
                                    arrApplicationMap[(int)enmFdtFunctionEnum].arrFunctionRef[0] = System.Convert.ToInt32(currFunctionObj.Function_XmlProperty_FunctionId);
                                }

                                // Records the standard function's own value in the entry;
                                // IDtm_GetFunctions_XMLFdtFunctions publishes it as functionId.
                                arrApplicationMap[(int)enmFdtFunctionEnum].intFunctionId = (int)enmFdtFunctionEnum;
                            }
                        }
                    }
                }
                return rlErr;
            }
            catch (ArgumentOutOfRangeException)
            {
                return GeneralCodes.E_FAIL;
            }
        }

        /// <summary>
        /// Reads the MENUITEM entries of the device description into function objects. It keeps
        /// those that Function_Setup accepts and that do not duplicate an FDT function, and trims
        /// the result array to the kept count. With zero entries it returns S_OK and leaves
        /// SvdFunctions as passed in.
        /// </summary>
        private GeneralCodes Get_Functions_From_SVDfile(ref clsApplicationFunction[] SvdFunctions, ref FdtFunctionItem[] FdtFunctions )
        {
            GeneralCodes rlErr = GeneralCodes.E_FAIL;
            clsApplicationFunction tmpSvdFunction;
            int intRetValue = 0;
            int hndEntry = 0;

            IDDManager objDDManag = objPublics.objApplet.AppletItemManagerInstance.DDManagInst;
            // Stores the driver's resource namespace in Publics before any menu entry is read.
            objDDManag.GetGeneralString("ResourceNameSpace", out objPublics.strDriverResourceNamespace);
            rlErr = objDDManag.NumberOfEntries("MENUITEM", out intRetValue);

            if (rlErr == GeneralCodes.S_OK)
            {
                if (intRetValue > 0)
                {
                    rlErr = objDDManag.GetFirstEntryHandle("MENUITEM", out hndEntry);
                    if (rlErr == GeneralCodes.S_OK)
                    {
                        // Sized for all entries; rejected entries leave trailing nulls that the
                        // copy below cuts off.
                        clsApplicationFunction[] arrTempallApplications = new clsApplicationFunction[intRetValue];
                        int j = 0;
                        while (intRetValue > 0)
                        {
                            tmpSvdFunction = new clsApplicationFunction();
                            tmpSvdFunction.TkDispatcher = this.objClsTkDispatcher;
                            if (GeneralCodes.S_OK == tmpSvdFunction.Function_Setup(hndEntry, 1))
                            {
                                if (Check_FunctionsFrom_SVDfile_IsNotObsolete(ref FdtFunctions, ref tmpSvdFunction))
                                {
                                    arrTempallApplications[j] = tmpSvdFunction;
                                    ++j;
                                }
                            }

                            // The handle advances whether or not the entry was kept, and the
                            // countdown limits the walk to the reported number of entries.
                            objDDManag.GetNextEntryHandle(ref hndEntry);
                            --intRetValue;
                        }
                        SvdFunctions = new clsApplicationFunction[j];
                        Array.Copy(arrTempallApplications, SvdFunctions, j);
                    }
                }
            }
            objDDManag = null;

            return rlErr;
        }

        /// <summary>
        /// Returns false when an FDT function has the same name as the SVD entry, ignoring case,
        /// and copies the SVD label onto that FDT function so the listed label comes from the SVD
        /// file. On frames older than FDT12 a match with the MDI frame name does not count, so that
        /// SVD entry is kept.
        /// </summary>
        private bool Check_FunctionsFrom_SVDfile_IsNotObsolete(ref FdtFunctionItem[] FdtApplications, ref clsApplicationFunction SvdFunction)
        {
            bool Ret = true;
            const string DRAVEVIO_MASTERDATA_FRAME_PROGID = @"FNCSTARTFORM GaldeFen.MDIView";
            if (FdtApplications != null)
            {
                for (int j = 1; j < FdtApplications.GetLength(0); j++)
                {
                    clsApplicationFunction objFDT = FdtApplications[j].objFunction;
                    if (SvdFunction.Function_XmlProperty_Name.Equals(objFDT.Function_XmlProperty_Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (SupportedFDTVersion.FDT12 > objPublics.objFrameVersion.FdtVersion && objFDT.Function_XmlProperty_Name.Equals(DRAVEVIO_MASTERDATA_FRAME_PROGID, StringComparison.InvariantCultureIgnoreCase))
                        {
                            continue;
                        }
                        Ret = false;
                        objFDT.Function_XmlProperty_Label = SvdFunction.Function_XmlProperty_Label;
                        break;
                    }
                }
            }
            return Ret;
        }

        /// <summary>
        /// Maps an SVD function id to its arrFunctions slot. Example: with intLastApplicationIndex
        /// 3, id fdtNumberOfStdFunctions + 2 gives slot 2 + 3 = 5, the second SVD function.
        /// </summary>
        private int Get_FunctionIndex(int FunctionId)
        {
            return (FunctionId - (int)FdtStdFunctions.fdtNumberOfStdFunctions + intLastApplicationIndex);
        }

        /// <summary>
        /// Handles a function invocation from the frame. Returns true when the call carried a
        /// functionId and, for a non-zero id, when Function_Execute reported true. An id of 0
        /// returns true without executing anything.
        /// </summary>
        internal Boolean IDtm_InvokeFunctionRequest(string InvokeId, XmlDocument FunctionCall)
        {
            FdtOperationPhases enmFdtOperationPhase = FdtOperationPhases.FdtNoOperationPhase;
            int intFunctionId = 0;
            String strApplicationId = String.Empty;
            int intFunctionIndex = 0;
            IView ActiveXView = null;

            // The lock is read once and passed to the function, so a lock change during execution
            // does not affect this call.
            Boolean blnFdtLocked = Status_FDTLock; 
            Boolean bHelpRequest = true;

            Boolean blnError = Get_FunctionCall_Parameters(ref FunctionCall, ref enmFdtOperationPhase, ref intFunctionId, ref strApplicationId);

            if (blnError)
            {
                if (intFunctionId != 0)
                {
                    // SVD ids go through Get_FunctionIndex. A standard id without an ApplicationId
                    // element is used directly as an arrFunctions index. With one, the map
                    // supplies the first referenced function and the entry stores the invoke id.
                    if (intFunctionId > (int)FdtStdFunctions.fdtNumberOfStdFunctions)
                    {
                        intFunctionIndex = Get_FunctionIndex(intFunctionId);
                    }
                    else
                    {
                        if (strApplicationId.Equals(""))                   
                        {
                            intFunctionIndex = intFunctionId;
                        }
                        else
                        {
                            intFunctionIndex = arrApplicationMap[intFunctionId].arrFunctionRef[0];
                            arrApplicationMap[intFunctionId].strInvokeId = InvokeId;
                        }                            
                    }  

                    // Passes true as the fourth argument, where IDtmApplication_StartApplication
                    // passes false.
                    blnError = arrFunctions[intFunctionIndex].Function_Execute(InvokeId, this, enmFdtOperationPhase, bHelpRequest, false, blnFdtLocked,ref ActiveXView);
                }
            }
            return blnError;
        }

        /// <summary>
        /// Starts an application requested by the frame, or by an ActiveX control when bFromFrame
        /// is false. Standard ids with a valid map entry start the referenced functions under that
        /// standard function, other standard ids are taken as a direct arrFunctions index, and SVD
        /// ids execute the function found through Get_FunctionIndex. Sets the MDI and parameterize
        /// flags, schedules a menu refresh and notifies the dispatcher; lookup failures return
        /// false.
        /// </summary>
        internal Boolean IDtmApplication_StartApplication(ref string InvokeId, ref XmlDocument FunctionCall,ref string WindowTitle, ref IView ActiveXView,Boolean bFromFrame)
        {
            try
            {
                int intFunctionId = 0;
                String strApplicationId = "";
                FdtOperationPhases enmFdtOperationPhase = FdtOperationPhases.FdtNoOperationPhase;

                Boolean blnError = Get_FunctionCall_Parameters(ref FunctionCall, ref enmFdtOperationPhase, ref intFunctionId, ref strApplicationId);

                // A frame request whose window title contains "Easy" is redirected to the identify
                // standard function, whatever function id the call named.
                if (bFromFrame && WindowTitle.Contains("Easy"))
                {
                    intFunctionId = MapEasySetupToIdentify() ;  
                    strApplicationId = "fdtIdentify";
                }

                // A call without a functionId, or with id 0, starts nothing but still refreshes
                // the menus below.
                blnError = blnError && intFunctionId != 0;
                if (blnError)
                {
                    blnError = false;
                    if (intFunctionId <= (int)FdtStdFunctions.fdtNumberOfStdFunctions)
                    {
                        if (arrApplicationMap[intFunctionId].blnIsValid)
                        {
                            // The MDI view takes precedence; only a non-MDI function sets the
                            // parameterize flag, and only for the two parameterize functions.
                            if (arrFunctions[arrApplicationMap[intFunctionId].arrFunctionRef[0]].Function_ProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase))
                                blnIsMDIOpen = true;
                            else if(arrApplicationMap[intFunctionId].intFunctionId == (int)FdtStdFunctions.fdtOfflineParameterize || arrApplicationMap[intFunctionId].intFunctionId == (int)FdtStdFunctions.fdtOnlineParameterize)
                               blnIsParameterizeOpen = true;
                            // The boolean argument tells each function whether the entry already
                            // carries an invoke id, that is, whether the standard function is
                            // already running.
                            for (int i = 0; i <= arrApplicationMap[intFunctionId].arrFunctionRef.GetUpperBound(0); i++)
                            {
                                blnError = blnError || arrFunctions[arrApplicationMap[intFunctionId].arrFunctionRef[i]].Application_Start(ref InvokeId, (FdtStdFunctions)intFunctionId, this, enmFdtOperationPhase, Convert.ToBoolean(!arrApplicationMap[intFunctionId].strInvokeId.Equals("")),Status_FDTLock, ref ActiveXView);
                            }
    

                            // The invoke id is stored after the starts, so the argument above
                            // still reflects the state before this request.
                            arrApplicationMap[intFunctionId].strInvokeId = InvokeId;
                        }
                        else
                        {
                            // No view is linked to this standard id, so the id is used as an
                            // arrFunctions index. The first application bit in that function's
                            // mask picks the standard function passed to Application_Start.
                            FdtApplicationIDs[] arrSelFdtFunctionIDs = new FdtApplicationIDs[16];
                            arrSelFdtFunctionIDs[0] = FdtApplicationIDs.FDT_ADJUST_SETVALUE;
                            arrSelFdtFunctionIDs[1] = FdtApplicationIDs.FDT_ASSET_MANAGEMENT;
                            arrSelFdtFunctionIDs[2] = FdtApplicationIDs.FDT_AUDIT_TRAIL;
                            arrSelFdtFunctionIDs[3] = FdtApplicationIDs.FDT_CALIBRATION;
                            arrSelFdtFunctionIDs[4] = FdtApplicationIDs.FDT_CONFIGURATION;
                            arrSelFdtFunctionIDs[5] = FdtApplicationIDs.FDT_DIAGNOSIS;
                            arrSelFdtFunctionIDs[6] = FdtApplicationIDs.FDT_FORCE;
                            arrSelFdtFunctionIDs[7] = FdtApplicationIDs.FDT_IDENTIFY;
                            arrSelFdtFunctionIDs[8] = FdtApplicationIDs.FDT_MAIN_OPERATION;
                            arrSelFdtFunctionIDs[9] = FdtApplicationIDs.FDT_MANAGEMENT;
                            arrSelFdtFunctionIDs[10] = FdtApplicationIDs.FDT_NETWORK_MANAGEMENT;
                            arrSelFdtFunctionIDs[11] = FdtApplicationIDs.FDT_OBSERVE;
                            arrSelFdtFunctionIDs[12] = FdtApplicationIDs.FDT_OFFLINE_COMPARE;
                            arrSelFdtFunctionIDs[13] = FdtApplicationIDs.FDT_OFFLINE_PARAMETERIZE;
                            arrSelFdtFunctionIDs[14] = FdtApplicationIDs.FDT_ONLINE_COMPARE;
                            arrSelFdtFunctionIDs[15] = FdtApplicationIDs.FDT_ONLINE_PARAMETERIZE;
                            FdtStdFunctions enmFdtFunctionEnum = FdtStdFunctions.fdtInvalidApplication;
                            
                            // Bits are tested in list order, so a mask with several bits picks the
                            // earliest listed one. Example: FDT_DIAGNOSIS and FDT_OBSERVE together
                            // pick fdtDiagnosis. CheckValidity is false here, so no fdtFunctionNA
                            // downgrade applies.
                            for (int i = 0; i < arrSelFdtFunctionIDs.Length; i++)
                            {
                                if (0 != (arrFunctions[intFunctionId].Function_AssignedStdFunction & (int)arrSelFdtFunctionIDs[i]))
                                {
                                    enmFdtFunctionEnum = Get_FdtStandardFunctionId(arrSelFdtFunctionIDs[i], false);
                                    break;
                                }
                            }
                            
                            arrFunctions[intFunctionId].Application_Start(ref InvokeId, enmFdtFunctionEnum, this, enmFdtOperationPhase, false,Status_FDTLock, ref ActiveXView);

                            if (arrFunctions[intFunctionId].Function_ProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase))
                                blnIsMDIOpen = true;
                            else if ((arrFunctions[intFunctionId].Function_AssignedStdFunction & (int)FdtApplicationIDs.FDT_ONLINE_PARAMETERIZE) > 0 || (arrFunctions[intFunctionId].Function_AssignedStdFunction & (int)FdtApplicationIDs.FDT_OFFLINE_PARAMETERIZE) > 0)
                               blnIsParameterizeOpen = true;
                                
                            blnError = true;
                        }
                        
                        if (blnError)
                        {
                            // The status group is chosen from intFunctionId itself, read as a
                            // FdtStdFunctions value.
                            Set_RunningApplication_Status((FdtStdFunctions)intFunctionId, FunctionStatus.ACTIVE);
                        }
                        
                    }

                    else
                    {
                        // On the SVD path the function's own Function_Execute decides the result,
                        // and only the MDI flag is updated here.
                        int intFunctionIndex = Get_FunctionIndex(intFunctionId);
                        blnError = arrFunctions[intFunctionIndex].Function_Execute(InvokeId, this, enmFdtOperationPhase, false, false, Status_FDTLock,ref ActiveXView);
                        if (arrFunctions[intFunctionIndex].Function_ProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase))
                            blnIsMDIOpen = true;

                    }
                }

                // Runs on every path that did not throw, including failed starts.
                Update_FuncList();
                objClsTkDispatcher.DtmEvent_OnFunctionChanged();
                return blnError;
            }
            catch (System.NullReferenceException e)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, e.Message + " : " + e.StackTrace);
                return false;
            }
            catch (System.IndexOutOfRangeException e)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, e.Message + " : " + e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Returns the map index of the first entry whose application string is "fdtIdentify",
        /// ignoring case. The counter starts at -1 and rises before each test, so a match at index
        /// 4 returns 4; with no match the last index, the map length minus one, is returned.
        /// </summary>
        private int MapEasySetupToIdentify()
        {
            int iRet = -1;

            foreach (ApplicationType item in arrApplicationMap)
            {
                iRet++;
                if (item.strApplication.Equals("fdtIdentify", StringComparison.InvariantCultureIgnoreCase))
                {
                   break;
                }
            }
            return iRet;
        }


        /// <summary>
        /// Goes through StartApplication with an empty title and bFromFrame false, so the Easy
        /// Setup redirect does not apply. On success the dispatcher is told of the function change
        /// once more.
        /// </summary>
        internal Boolean IDtmActivexControl_Init(ref IView ActiveXView, String InvokeId, XmlDocument FunctionCall)
        {
            String strViewName = String.Empty;
            Boolean blnError = IDtmApplication_StartApplication(ref InvokeId, ref FunctionCall, ref strViewName,ref ActiveXView,false);

            if (blnError)
            {
                objClsTkDispatcher.DtmEvent_OnFunctionChanged();
                return true;
            }
            else
            {
                objDebugging.TraceMessage(TraceLvl.TRC_INFO, "Control registration FAILED "); 
                return false;
            }
        }

        /// <summary>
        /// Writes the language id as the country code item and updates Publics only after the write
        /// succeeded.
        /// </summary>
        internal Boolean IDtm_SetLanguage(int LanguageId)
        {
            double tmpCountryCode = LanguageId;
            if (GeneralCodes.S_OK == objAppletItemManager.fncPutUIntValue(intCountryCodeHdl, tmpCountryCode))
            {
                objPublics.CountryCode = LanguageId;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns whether writing &amp;&amp;private&amp;&amp;SystemGUILabel succeeded; the label
        /// in Publics is not touched here.
        /// </summary>
        internal Boolean IDtm_SetSystemGuiLabel(string SystemGuiLabel)
        {
            if (GeneralCodes.S_OK == objAppletItemManager.fncPutStringValue(intSystemGUILabelHdl, SystemGuiLabel))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds the PB scan identification XML from the identification applet items. Returns an
        /// empty string until a communication-error notification has set
        /// blnPBHardwareIdentNotificationDone. The slave address comes from Address: an unparsable
        /// or out-of-range value gives 0, and a null or empty one keeps the previous address.
        /// </summary>
        internal String Create_PB_HardWare_Identification_Data(String Address)
        {
            String result = "";
            if (blnPBHardwareIdentNotificationDone == true)
            {
                try
                {
                    if (!string.IsNullOrEmpty(Address))
                        objPBHWIden.IdAddress = int.Parse(Address);
                }
                catch (System.FormatException)
                {
                    objPBHWIden.IdAddress = 0;
                }
                catch (System.OverflowException)
                {
                    objPBHWIden.IdAddress = 0;
                }

                // All identification handles are looked up together on first use; the device-id
                // handle being -1 stands for the whole set.
                if (intPBWHIDeviceIdHdl == -1)
                {
                    objAppletItemManager.GetItemHandle("&&private&&PBHWIDeviceID", out intPBWHIDeviceIdHdl);
                    objAppletItemManager.GetItemHandle("&&private&&PBHWIDeviceManID", out intPBWHIDevManIDHdl);
                    objAppletItemManager.GetItemHandle("&&private&&PBHWIHwRevisionPA", out intPBWHIIdHWRevHdl);
                    objAppletItemManager.GetItemHandle("&&private&&PBHWIIdSerial", out intPBWHIIdSerialHdl);
                    objAppletItemManager.GetItemHandle("&&private&&PBHWIIdTag", out intPBWHIIdTagHdl);
                    objAppletItemManager.GetItemHandle("&&private&&PBHWIIdTypeID", out intPBWHIIdTypeIDHdl);
                    objAppletItemManager.GetItemHandle("&&private&&PBHWIManufacturerExtn", out intPBWHIManufacExtnHdl);
                    objAppletItemManager.GetItemHandle("&&private&&PBHWIProfileRev", out intPBWHIProfileRevHdl);
                    objAppletItemManager.GetItemHandle("&&private&&PBHWIProtocolVariant", out intPBWHIProtVariantHdl);
                    objAppletItemManager.GetItemHandle("&&private&&PBHWIProfileType", out intPBWHIProfileTypeHdl);
                    objAppletItemManager.GetItemHandle("&&private&&PBHWISwRevisionPA", out intPBWHIIdSWRevHdl);
                }

                // Every field is read again on each call, so the XML reflects the item values at
                // this moment.
                objAppletItemManager.fncGetStringValue(intPBWHICommErrorHdl, ref objPBHWIden.CommunicationError);
                objAppletItemManager.fncGetStringValue(intPBWHIDeviceIdHdl, ref objPBHWIden.DeviceID);
                objAppletItemManager.fncGetIntValue(intPBWHIDevManIDHdl, ref objPBHWIden.DeviceManID);
                objAppletItemManager.fncGetStringValue(intPBWHIIdHWRevHdl, ref objPBHWIden.IdHardwareRevision);
                objAppletItemManager.fncGetStringValue(intPBWHIIdSerialHdl, ref objPBHWIden.IdSerialNumber);
                objAppletItemManager.fncGetStringValue(intPBWHIIdSWRevHdl, ref objPBHWIden.IdSoftwareRevision);
                objAppletItemManager.fncGetStringValue(intPBWHIIdTagHdl, ref objPBHWIden.IdTag);
                objAppletItemManager.fncGetIntValue(intPBWHIIdTypeIDHdl, ref objPBHWIden.IdTypeID);
                objAppletItemManager.fncGetStringValue(intPBWHIManufacExtnHdl, ref objPBHWIden.ManufacturerSpecificExtension);
                objAppletItemManager.fncGetIntValue(intPBWHIProfileRevHdl, ref objPBHWIden.ProfileRevision);
                objAppletItemManager.fncGetIntValue(intPBWHIProfileTypeHdl, ref objPBHWIden.ProfileSpecificType);
                objAppletItemManager.fncGetStringValue(intPBWHIProtVariantHdl, ref objPBHWIden.ProtocolVariant);

                // The exact text "PROFIBUS_DP" selects the element set with revisions,
                // manufacturer and device ids, profile type, serial number and tag. Any other
                // variant gives only the address, ident number, bus protocol and manufacturer
                // extension.
                if (objPBHWIden.ProtocolVariant.Equals("PROFIBUS_DP"))
                {
                    result =  "<?xml version=\"1.0\"?>"+
                                "<FDT "+
                                "xmlns:DevScanId=\"x-schema:FDTPROFIBUSScanIdentSchema.xml\" "+
                                "xmlns:profident=\"x-schema:FDTPROFIBUSIdentSchema.xml\" "+
                                "xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">"+
                                "<ScanIdentification_PA>"+
                                "<IdAddress slaveAddress="+objPBHWIden.IdAddress+"/>"+
                                "<IdTypeID identNumber="+objPBHWIden.IdTypeID+"/>"+
                                "<IdBusProtocol busProtocol=036D1499-387B-11D4-86E1-00E0987270B9/>"+
                                "<IdSoftwareRevisionPA softwareRevisionPA="+objPBHWIden.IdSoftwareRevision+"/>"+
                                "<IdHardwareRevisionPA hardwareRevisionPA="+objPBHWIden.IdHardwareRevision+"/>"+
                                "<Device_man_id device_man_id="+objPBHWIden.DeviceManID+"/>"+
                                "<Device_ID device_id="+objPBHWIden.DeviceID+"/>"+
                                "<ProfileSpecficTypePA profileSpecificTypePA="+objPBHWIden.ProfileSpecificType+"/>"+
                                "<IdSerialNumber serialNumber="+objPBHWIden.IdSerialNumber+"/>"+
                                "<IdTag deviceTag="+objPBHWIden.IdTag+"/>"+
                                "<ManufacturerSpecificExtension manufacturerSpecficExtension="+objPBHWIden.ManufacturerSpecificExtension+"/>"+
                                "</ScanIdentification_PA>"+
                                "</FDT>";
                }
                else
                {
                    result = "<?xml version=\"1.0\"?>"+
                            "<FDT "+
                            "xmlns:DevScanId=\"x-schema:FDTPROFIBUSScanIdentSchema.xml\" "+
                            "xmlns:profident=\"x-schema:FDTPROFIBUSIdentSchema.xml\" "+
                            "xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">"+
                            "<ScanIdentification_DP>"+
                                "<IdAddress slaveAddress="+objPBHWIden.IdAddress+"/>"+
                                "<IdTypeID identNumber="+objPBHWIden.IdTypeID+"/>"+
                                "<IdBusProtocol busProtocol=036D1499-387B-11D4-86E1-00E0987270B9/>"+
                                "<ManufacturerSpecificExtension manufacturerSpecficExtension="+objPBHWIden.ManufacturerSpecificExtension+"/>"+
                            "</ScanIdentification_DP>"+
                            "</FDT>";
                }
            }

            return result;
        }

        /// <summary>
        /// Closes an application by invoke id. SVD functions are searched first, and the first
        /// match returns true at once. Otherwise every valid standard entry with that invoke id has
        /// each referenced function exited, and the result is true if any entry matched. The map's
        /// invoke id is left as is; OnApplicationClosed clears it.
        /// </summary>
        internal Boolean IDtmApplication_ExitApplication(string InvokeId)
        {
            bool blnError = false;

            for (int i = intLastApplicationIndex + 1; i <= arrFunctions.GetUpperBound(0); i++)
            {
                if (arrFunctions[i].Function_InvokeId == InvokeId)
                {
                    arrFunctions[i].Application_Exit();
                    return true;							
                }
            }

            for (int i = arrApplicationMap.GetLowerBound(0); i <= arrApplicationMap.GetUpperBound(0); i++)
            {
                if (arrApplicationMap[i].blnIsValid)
                {
                    if (arrApplicationMap[i].strInvokeId == InvokeId)
                    {
                        blnError = true;
                        for (int j = 0; j <= arrApplicationMap[i].arrFunctionRef.GetUpperBound(0); j++)
                        {                         
                           arrFunctions[arrApplicationMap[i].arrFunctionRef[j]].Application_Exit();
                        }
                      
                        Set_RunningApplication_Status((FdtStdFunctions)i + 1, FunctionStatus.INACTIVE);
                    }
                }
            }
            return blnError;
        }


        /// <summary>
        /// Unregisters the view, destroys every function object, drops both tables and forces a
        /// collection. Each step checks for null first, so a second call finds nothing left to
        /// release.
        /// </summary>
        internal void Instance_Destroy()
        {
            if (objAppletItemManager != null)
            {
                objAppletItemManager.fncUnRegisterView(this);
                objAppletItemManager = null;
            }

            if (arrFunctions != null)
            {
                for (int i = arrFunctions.GetLowerBound(0); i <= arrFunctions.GetUpperBound(0); i++)
                {
                    if (arrFunctions[i] != null)
                    {
                        arrFunctions[i].Instance_Destroy();
                        arrFunctions[i] = null;
                    }
                }
            }
            arrFunctions = null;
            arrApplicationMap = null;
            CollectGarbage();
        }

        /// <summary>
        /// Debounces menu refreshes: the first call starts a 1.5-second timer, and calls made
        /// before it fires do nothing, so a burst of changes causes one refresh. Does nothing once
        /// the manager reference is gone.
        /// </summary>
        internal void Update_FuncList()
        {
            if (objAppletItemManager == null)
                return;

            if (tmrUpdateFuncListTimer == null)
            {
                tmrUpdateFuncListTimer = new System.Timers.Timer();
                tmrUpdateFuncListTimer.Elapsed += new System.Timers.ElapsedEventHandler(tmrUpdateFuncListTimer_Elapsed);
                tmrUpdateFuncListTimer.Interval = 1500.0;
                tmrUpdateFuncListTimer.Start();
            }
        }

        /// <summary>
        /// Disposes of the one-shot timer first, so a call to Update_FuncList made during the
        /// refresh schedules a new one. No synchronizing object is set on the timer here, so this
        /// handler runs on a thread-pool thread.
        /// </summary>
        void tmrUpdateFuncListTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (tmrUpdateFuncListTimer != null)
            {
                tmrUpdateFuncListTimer.Stop();
                tmrUpdateFuncListTimer.Dispose();
                tmrUpdateFuncListTimer = null;
            }

            if (tmrUpdateFuncListTimer == null)
            {
                if (objAppletItemManager == null)
                    return;
                objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Updating Func List");
                // The lock is read once, so every menu in this pass uses the same value.
                bool bFdtLock = Status_FDTLock;
                
                // Data source, offline source, identification, print and the database items are
                // requested enabled on every pass. Update_MenuState still withholds them from
                // users whose level does not allow them.
                this.Update_MenuState(intMenustate_DataSourceHdl, true);
                this.Update_MenuState(intMenustate_DataSource_OfflineHdl, true);
                this.Update_MenuState(intMenustate_IdentifyHdl, true);
                this.Update_MenuState(intMenustate_PrintHdl, true);
                this.Update_MenuState(intMenustate_SaveToDatabaseHdl, true);
                this.Update_MenuState(intMenustate_LoadFromDatabaseHdl, true);
                this.Update_MenuVisible(intMenustate_DataSourceHdl, true);
                this.Update_MenuVisible(intMenustate_DataSource_OfflineHdl, true);
                this.Update_MenuVisible(intMenustate_DataSource_OnlineHdl, true);
                // When connected: connect off; disconnect, online source and load from device on;
                // Easy Setup and save to device on only when not locked.
                if (enmConnectionState == ConnectionState.Connected)
                {
                    Update_MenuState(intMenustate_connectHdl, false);
                    Update_MenuState(intMenustate_disconnectHdl, true);
                    Update_MenuState(intMenustate_DataSource_OnlineHdl, true);

                    if (intMenustate_EasySetupHdl != -1)
                    {
                        if (!bFdtLock)
                            this.Update_MenuState(intMenustate_EasySetupHdl, true);
                        else
                            this.Update_MenuState(intMenustate_EasySetupHdl, false);
                    }

                    this.Update_MenuState(intMenustate_LoadFromDevice, true);
                    if (!bFdtLock)
                        this.Update_MenuState(intMenustate_SaveToDevice, true);
                    else
                        this.Update_MenuState(intMenustate_SaveToDevice, false);
                }
                else
                {
                    // When not connected, the dispatcher status decides. While communication is
                    // set, going online or offline, or online, connect is offered only after a
                    // plain or disturbed disconnect, and configure modules is hidden. When only
                    // configured, connect is off and configure modules is shown only when
                    // unlocked. Easy Setup is on only in the first group and only without a lock.
                    switch (objClsTkDispatcher.DtmStatus)
                    {
                        case DtmStatus.DtmIsCommunicationSet:
                        case DtmStatus.DtmIsGoingOnline:
                        case DtmStatus.DtmIsGoingOffline:
                        case DtmStatus.DtmIsOnline:
                            if (enmConnectionState == ConnectionState.Disconnected ||
                                enmConnectionState == ConnectionState.Disconnected_Disturbed)
                                Update_MenuState(intMenustate_connectHdl, true);

                            if (intMenustate_ConfigureModulesHdl != -1)
                            {
                                this.Update_MenuState(intMenustate_ConfigureModulesHdl, false);
                                this.Update_MenuVisible(intMenustate_ConfigureModulesHdl, false);
                            }
                            if (intMenustate_EasySetupHdl != -1)
                            {
                                if (!bFdtLock)
                                    this.Update_MenuState(intMenustate_EasySetupHdl, true);
                                else
                                    this.Update_MenuState(intMenustate_EasySetupHdl, false);
                            }

                            break;
                        case DtmStatus.DtmIsConfigured:
                            Update_MenuState(intMenustate_connectHdl, false);

                            if (intMenustate_ConfigureModulesHdl != -1)
                            {
                                if (!bFdtLock)
                                {
                                    Update_MenuVisible(intMenustate_ConfigureModulesHdl, true);
                                    Update_MenuState(intMenustate_ConfigureModulesHdl, true);
                                }
                                else
                                {
                                    Update_MenuState(intMenustate_ConfigureModulesHdl, false);
                                    Update_MenuVisible(intMenustate_ConfigureModulesHdl, false);
                                }
                            }

                            if (intMenustate_EasySetupHdl != -1)
                                this.Update_MenuState(intMenustate_EasySetupHdl, false);

                            break;
                        default:
                            if (intMenustate_EasySetupHdl != -1)
                                this.Update_MenuState(intMenustate_EasySetupHdl, false);
                            break;
                    }
                    // Disconnect and the online source are switched off whenever the state is not
                    // Connected.
                    Update_MenuState(intMenustate_disconnectHdl, false);
                    Update_MenuState(intMenustate_DataSource_OnlineHdl, false);

                }

                // The MDI form re-checks its menus only while both the form and its view exist.
                if (objPublics.objMDIForm != null && objPublics.objMDIForm.objMDIView !=null)
                {
                    objPublics.objMDIForm.objMDIView.CheckAllMenus();
                    objPublics.objMDIForm.UpdateFuncs();
                }        
            }
        }

        /// <summary>
        /// Adjusts bit 0x02 of a menu-state item and keeps the other bits. With Enabled true the
        /// bit is set when the user level allows the menu and cleared when it does not. For Easy
        /// Setup it is set when Check_EasySetup_Enabled and the user check both pass, and cleared
        /// when Check_EasySetup_Enabled fails. With Enabled false the bit is cleared.
        /// </summary>
        internal void Update_MenuState(int MenuHandle, bool Enabled)
        {
            if (MenuHandle == -1)
                return;

            Double curVal = 0.0;
            objAppletItemManager.fncGetUIntValue(MenuHandle, ref curVal);
            int newVal = (int)curVal;

            // The value arrives as a double and is truncated to int before the bit tests.
            Boolean Disabled = ((newVal & 0x02) != 0);
           
           if (Enabled)
           {
              if (MenuHandle == intMenustate_EasySetupHdl)
              {
                 Boolean EasySetup_Enabled = Check_EasySetup_Enabled();
                 if (Disabled)
                 {
                    if (!EasySetup_Enabled)
                      curVal = newVal & ~0x02;
                 }
                 else
                 {
                    if (EasySetup_Enabled)
                      if (Check_MenuEnabled_for_User(MenuHandle))
                      curVal = newVal | 0x02;
                 }
              }
              else
              {
                 if (Disabled)
                 {
                    if (!Check_MenuEnabled_for_User(MenuHandle))
                        curVal = newVal & ~0x02L;
                 }
                 else
                 {
                    if (Check_MenuEnabled_for_User(MenuHandle))
                       curVal = newVal | 0x02L;
                 }
              }
           }
           else
            {
                if (Disabled)
                   curVal = newVal & ~0x02L;
            }
            // newVal holds the value as read, so the item is written only when a bit actually
            // changed. Example: 5 with the bit to be set becomes 7 and is written, while 7 stays 7
            // and nothing is written.
            if (newVal != curVal)
            {
                objAppletItemManager.fncPutUIntValue(MenuHandle, curVal);
            }
        }


        /// <summary>
        /// Same scheme on bit 0x08 without user-level checks. For Easy Setup the bit follows
        /// Check_EasySetup_Enabled, other handles get the bit set when Enabled is true, and Enabled
        /// false clears it.
        /// </summary>
        internal void Update_MenuState_For_EasySetup (int MenuHandle, bool Enabled)
        {
            if (MenuHandle == -1)
                return;


            Double curVal = 0.0;
            objAppletItemManager.fncGetUIntValue(MenuHandle, ref curVal);
            int newVal = (int)curVal;

            Boolean Disabled = ((newVal & 0x08) != 0);

            if (Enabled)
            {
                if (MenuHandle == intMenustate_EasySetupHdl)
                {
                    Boolean EasySetup_Enabled = Check_EasySetup_Enabled();
                    if (Disabled)
                    {
                        if (!EasySetup_Enabled)
                            curVal = newVal & ~0x08;
                    }
                    else
                    {
                        if (EasySetup_Enabled)
                           curVal = newVal | 0x08;
                    }
                }
                else
                   if (!Disabled)
                   {
                      curVal = newVal | 0x08;
                   }
            }
            else
            {
                if (Disabled)
                    curVal = newVal & ~0x08L;
            }
            if (newVal != curVal)
            {
                objAppletItemManager.fncPutUIntValue(MenuHandle, curVal);
            }
        }

        /// <summary>
        /// Sets bit 0x01 for Visible true and clears it for false, working on an Int64 copy and
        /// writing only on a change. Example: 6 made visible becomes 7.
        /// </summary>
        internal void Update_MenuVisible(int MenuHandle, bool Visible)
        {
            if (MenuHandle == -1)
                return;

            Double curVal = 0.0;
            objAppletItemManager.fncGetUIntValue(MenuHandle, ref curVal);
            Int64 newVal = (Int64)curVal; 
            Boolean Hidden = ((newVal & 0x1) == 0);

            if (Visible)
            {
                if (Hidden)
                    curVal = newVal | (Int64)0x01;
            }
            else
            {
                if (!Hidden)
                    curVal = newVal & ~0x01;
            }

            if (newVal != curVal)
            {
                objAppletItemManager.fncPutUIntValue(MenuHandle, curVal);
            }
        }

        /// <summary>
        /// True when the user level permits Easy Setup and no function other than the MDI view,
        /// Easy Setup itself, CONNECT and DISCONNECT holds a non-empty invoke id. Slot 0 is
        /// skipped.
        /// </summary>
        internal Boolean Check_EasySetup_Enabled()
        {
           if (this.Check_MenuEnabled_for_User(intMenustate_EasySetupHdl))
           {
               for (int i = arrFunctions.GetLowerBound(0) + 1; i <= arrFunctions.GetUpperBound(0); i++)
               {
                   if (arrFunctions[i].Function_ProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase) ||
                       arrFunctions[i].Function_ProgId.Equals("GaldeFen.EasySetup", StringComparison.InvariantCultureIgnoreCase) ||
                       arrFunctions[i].Function_AppletFunctionName.Equals("CONNECT", StringComparison.InvariantCultureIgnoreCase) ||
                       arrFunctions[i].Function_AppletFunctionName.Equals("DISCONNECT", StringComparison.InvariantCultureIgnoreCase))
                   {
                       continue;
                   }
                   else
                   {
                        if (arrFunctions[i].Function_InvokeId != "")
                        return false;
                    }
               }
               return true;
           }
            return false;
        }

        /// <summary>
        /// Maps each menu handle to the user-level flag it needs. Connect, disconnect, print, the
        /// data source items, load from database and load from device need MOP; Easy Setup, save to
        /// database and save to device need MP; configure modules needs P; identification is open
        /// to all; any other handle is refused. The groups are tested in this order, so when two
        /// menus share a handle value the first group decides.
        /// </summary>
        internal Boolean Check_MenuEnabled_for_User(int MenuHandle)
        {
            if ((MenuHandle == intMenustate_connectHdl) ||
                (MenuHandle == intMenustate_disconnectHdl) ||
                (MenuHandle == intMenustate_PrintHdl) ||
                (MenuHandle == intMenustate_DataSourceHdl) ||
                (MenuHandle == intMenustate_DataSource_OfflineHdl) ||
                (MenuHandle == intMenustate_DataSource_OnlineHdl) ||
                (MenuHandle == intMenustate_LoadFromDatabaseHdl) ||
                (MenuHandle == intMenustate_LoadFromDevice))
            {
                if (blnUserMOP)
                    return true;
                else
                    return false;
            }
            else if ((MenuHandle == intMenustate_EasySetupHdl) || (MenuHandle == intMenustate_SaveToDatabaseHdl) || (MenuHandle == intMenustate_SaveToDevice))
            {
                if (blnUserMP)
                    return true;
                else
                    return false;
            }
            else if(MenuHandle == intMenustate_ConfigureModulesHdl)
            {
                if (blnUserP)
                    return true;
                else
                    return false;
            }

            else if(MenuHandle == intMenustate_IdentifyHdl)
            {return true;}

            return false;
        }

        #endregion

        #region XML-Procedures

        /// <summary>
        /// Parses an FDTFunctionCall document and returns true only when a functionId attribute was
        /// found. The operation phase and application id come back alongside, as NoOperationPhase
        /// and an empty id when they are absent. All outputs are reset first, so a load failure
        /// leaves these defaults, and XML errors are traced.
        /// </summary>
        private bool Get_FunctionCall_Parameters(ref System.Xml.XmlDocument FunctionCallXmlDoc, ref FdtOperationPhases OperationPhase, ref int FunctionId, ref string ApplicationId)
        {
            bool blnFunctionIdLoaded = false;

            string strOperationPhase = string.Empty;

            System.Xml.XmlAttributeCollection colXmlAttrib;
            System.Xml.XmlAttribute xmlAttrName;
            System.Xml.XmlDocument FunctionCallXmlDocDoc = null;
            FunctionId = 0;
           

            OperationPhase = FdtOperationPhases.FdtNoOperationPhase;
            ApplicationId = "";
            try
            {
                // Load_XmlDoc fills FunctionCallXmlDocDoc from the passed document, and all
                // queries run on that second document.
                if (objXMLHelper.Load_XmlDoc(ref FunctionCallXmlDoc, ref FunctionCallXmlDocDoc))
                {
                    objXMLHelper.XML_Trace(ref FunctionCallXmlDocDoc,"FunctionCall");

                    // Attributes are matched by local name, so the namespace prefix on functionId
                    // and operationPhase does not matter. The registered prefixes serve the XPath
                    // queries.
                    string strXpath = "//dtmi:FDTFunctionCall";
   
                    System.Xml.XmlNamespaceManager nsmgr = new System.Xml.XmlNamespaceManager(FunctionCallXmlDocDoc.NameTable);
                    nsmgr.AddNamespace("dtmi", @"x-schema:DTMFunctionCallSchema.xml");
                    nsmgr.AddNamespace("func", @"x-schema:DTMFunctionsSchema.xml");
                    nsmgr.AddNamespace("appId", @"x-schema:FDTApplicationIdSchema.xml");
                    nsmgr.AddNamespace("ops", @"x-schema:FDTOperationPhaseSchema.xml");

                    System.Xml.XmlNode xmlNodeFctCall = FunctionCallXmlDocDoc.SelectSingleNode(strXpath, nsmgr);
                    if (xmlNodeFctCall != null)
                    {
                        colXmlAttrib = xmlNodeFctCall.Attributes;
                        if (colXmlAttrib != null)
                        {
                            foreach (System.Xml.XmlAttribute item in colXmlAttrib)
                            {
                                xmlAttrName = item;

                                if (xmlAttrName.LocalName.Equals("functionId"))
                                {
                                    FunctionId = (int.Parse(xmlAttrName.Value));
                                    blnFunctionIdLoaded = true;
                                }
                                else if (xmlAttrName.LocalName.Equals("operationPhase"))
                                {
                                    strOperationPhase = xmlAttrName.Value;
                                }

                            }
                        }

                        // The ApplicationId element is searched anywhere in the document, not only
                        // under FDTFunctionCall.
                        strXpath = "//appId:ApplicationId";

                        System.Xml.XmlNode xmlNodeAppId = FunctionCallXmlDocDoc.SelectSingleNode(strXpath, nsmgr);
                        if (xmlNodeAppId != null)
                        {
                            colXmlAttrib = xmlNodeAppId.Attributes;
                            if (colXmlAttrib != null)
                            {
                                foreach (System.Xml.XmlAttribute item in colXmlAttrib)
                                {
                                    xmlAttrName = item;

                                    if (xmlAttrName.LocalName.Equals("applicationId"))
                                    {
                                        ApplicationId = (xmlAttrName.Value);
                                    }

                                }
                            }
                        }          
                    }
                    else
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Missing XML-Element FDTFunctionCall");

                    OperationPhase = Convert_FdtOperationPhase_ToNum(strOperationPhase);
                }
            }
            catch (System.Xml.XmlException errXml)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Exception in GetFunctionCallParameters :" + errXml.Message);
            }

            return blnFunctionIdLoaded;
        }

        /// <summary>
        /// Reads the operationPhase attribute of the FDT root in the ops namespace. Returns true
        /// only when the attribute exists, and otherwise leaves OperationPhase at NoOperationPhase.
        /// </summary>
        private bool Get_OperationPhase(ref System.Xml.XmlDocument XmlDocOperationState, ref FdtOperationPhases OperationPhase)
        {
            System.Xml.XmlAttributeCollection colXmlAttrib;
            System.Xml.XmlDocument XmlDoc = null;
            System.Xml.XmlNode xmlNodeRoot;
            System.Xml.XmlNamespaceManager nsmgr;
            bool bRetVal = false;
            string strOperationPhase;

            OperationPhase = FdtOperationPhases.FdtNoOperationPhase;

            if (objXMLHelper.Load_XmlDoc(ref XmlDocOperationState, ref XmlDoc))
            {
                objXMLHelper.XML_Trace(ref XmlDoc,"OperationState");

                string strXpath = "//ops:FDT";
            
                nsmgr = new System.Xml.XmlNamespaceManager(XmlDoc.NameTable);
                nsmgr.AddNamespace("ops", @"x-schema:FDTOperationPhaseSchema.xml");

                xmlNodeRoot = XmlDoc.SelectSingleNode(strXpath, nsmgr);
                colXmlAttrib = xmlNodeRoot.Attributes;
                if (colXmlAttrib != null)
                {
                    System.Xml.XmlNode xmlAttrOperationPhase = colXmlAttrib.GetNamedItem("operationPhase");
                    if (xmlAttrOperationPhase != null)
                    {
                        strOperationPhase = xmlAttrOperationPhase.Value.ToString();
                        OperationPhase = Convert_FdtOperationPhase_ToNum(strOperationPhase);
                        bRetVal = true;
                    } // IF xmlAttr
                    else
                        objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "No attribute operationPhase available");
                } // IF Document not empty
                else
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Get_OperationPhase() - Empty root element");
            }
            return bRetVal;
        }

        /// <summary>
        /// Answers the frame's function-list request. It first recomputes the MDI, parameterize and
        /// not-invoked flags from the running functions. When the operation state carries a phase,
        /// it then appends the standard functions from the map followed by the SVD functions;
        /// without a phase the result holds only the empty Functions element.
        /// </summary>
        internal System.Xml.XmlDocument IDtm_GetFunctions(string OperationStateXml)
        {
            FdtOperationPhases enmFdtOperationPhase = FdtOperationPhases.FdtNoOperationPhase;
            XmlDocument DtmFunctions = null;
            XmlElement RootElem = null;
            XmlElement FunctionsElem = null;
            XmlDocument OperationState = new XmlDocument();
            OperationState.LoadXml(OperationStateXml);

            objXMLHelper.Create_XMLDom_Fdt(ref DtmFunctions, ref RootElem);
            objXMLHelper.Set_XmlNameSpace(ref RootElem, "", "x-schema:DTMFunctionsSchema.xml");
            objXMLHelper.Set_XmlNameSpace(ref RootElem, "fdt", "x-schema:FDTDataTypesSchema.xml");
            objXMLHelper.Set_XmlNameSpace(ref RootElem, "appId", "x-schema:FDTApplicationIdSchema.xml");
            
            FunctionsElem = IDtm_GetFunctions_XMLFunctions(ref DtmFunctions, "DTM_Function_Set", "DTMFunctions", "No_Help_Available");
            RootElem.AppendChild(FunctionsElem);
  
            // The flags start from "nothing running" and the scan raises or lowers them, so they
            // match the invoke ids at this moment.
            blnIsFunctionNotInvoked = true;
            blnIsMDIOpen = false;
            blnIsParameterizeOpen = false;
            for (int i = 1; i <= arrFunctions.GetUpperBound(0); i++)
            {
                if (arrFunctions[i].Function_ProgId.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (arrFunctions[i].Function_InvokeId != null)
                       if (!arrFunctions[i].Function_InvokeId.Equals(""))
                         blnIsMDIOpen = true;
                }
                else
                {
                    if (!string.IsNullOrEmpty(arrFunctions[i].Function_InvokeId))
                    {
                        string strFuncName = arrFunctions[i].Function_AppletFunctionName.ToUpper();
                        switch (strFuncName)
                        {
                            case "CONNECT":
                            case "DISCONNECT":
                                break;
                            default:
                            {
								blnIsFunctionNotInvoked = false;
								int stdFunction = arrFunctions[i].Function_AssignedStdFunction;
								// 0x00001000 and 0x00000400 are the values noted next to
								// FDT_ONLINE_PARAMETERIZE and FDT_OFFLINE_PARAMETERIZE in
								// Get_FdtStandardFunctionId.
								if ((stdFunction & 0x00001000) > 0 || (stdFunction & 0x00000400) > 0)
								{
									blnIsParameterizeOpen = true;
								}
								break;
							}
                        }
                    }
                }
            }
            if (Get_OperationPhase(ref OperationState, ref enmFdtOperationPhase))
            {
                IDtm_GetFunctions_XMLFdtFunctions(ref DtmFunctions, ref FunctionsElem, enmFdtOperationPhase);
                IDtm_GetFunctions_XMLSvdFunctions(ref DtmFunctions, ref FunctionsElem, enmFdtOperationPhase);
            }
            objXMLHelper.XML_Trace(ref DtmFunctions,"DtmFunctions");
            return DtmFunctions;
        }
        
        /// <summary>
        /// Creates the Functions element with label, name and help taken from resources. A
        /// NullReferenceException during lookup leaves the element with only the attributes set so
        /// far.
        /// </summary>
        private System.Xml.XmlElement IDtm_GetFunctions_XMLFunctions(ref System.Xml.XmlDocument XmlDoc, string ResLabel, string ResName, string ResHelp)
        {
            if (XmlDoc == null)
                return null;

            XmlElement FunctionsElem = XmlDoc.CreateElement("Functions");
            try
            {
                FunctionsElem.SetAttribute("label", objPublics.Toolkit_LoadResString(ResLabel));
                FunctionsElem.SetAttribute("name", "x-schema:FDTDataTypesSchema.xml", objPublics.Toolkit_LoadResString(ResName));
                FunctionsElem.SetAttribute("help", objPublics.Toolkit_LoadResString(ResHelp));
            }
            catch (NullReferenceException)
            {
            }
            return FunctionsElem;
        }

        /// <summary>
        /// Appends one StandardFunction element for each valid map entry that at least one
        /// referenced function may start in the given phase.
        /// </summary>
        private void IDtm_GetFunctions_XMLFdtFunctions(ref System.Xml.XmlDocument XmlDoc, ref System.Xml.XmlElement XmlElemFunctions, FdtOperationPhases OperationPhase)
        {
            bool RcvAvailableFunctions;
            XmlElement FunctionIdElem;
            XmlElement FunctionElement;
            XmlElement StatusElement = null;
            string strProgId;
            int funcIndex;

            for (int i = 0; i <= arrApplicationMap.GetUpperBound(0); i++)
            {
                if (arrApplicationMap[i].blnIsValid)
                {
                    RcvAvailableFunctions = false;
                    
                    for (int j = 0; j <= arrApplicationMap[i].arrFunctionRef.GetUpperBound(0); j++)
                    {
                        funcIndex = arrApplicationMap[i].arrFunctionRef[j];
                        // The conditional keeps a true result once reached while still asking
                        // every reference.
                        RcvAvailableFunctions = arrFunctions[funcIndex].Application_StartAllowed((FdtStdFunctions)i, OperationPhase) ? true : RcvAvailableFunctions;           
                    }
                     
                    if (RcvAvailableFunctions)
                    {
                        strProgId = objPublics.Fetch_FdtApplicationId_String((FdtStdFunctions)i);

                        FunctionElement = XmlDoc.CreateElement("StandardFunction");
                        clsApplicationManager.ApplicationType tmpApp = arrApplicationMap[i];
                        // The label comes from the first referenced function, resolved through the
                        // driver's resources.
                        FunctionElement.SetAttribute("name",@"x-schema:FDTDataTypesSchema.xml", objPublics.GetResourceString_using_Driver(arrFunctions[tmpApp.arrFunctionRef[0]].Function_XmlProperty_Label));
                        FunctionElement.SetAttribute("help", objPublics.Toolkit_LoadResString(strProgId));
                        FunctionElement.SetAttribute("functionId", tmpApp.intFunctionId.ToString());

                        bool blnIsFunctionAvailable = false;
                        // A standard function is available when it is not running and the MDI view
                        // is closed. Parameterize functions also need no parameterize window open,
                        // and identify needs no other function running. Example: with the MDI view
                        // closed and online parameterize open, offline parameterize is listed but
                        // not available.
                        blnIsFunctionAvailable = (arrApplicationMap[i].strInvokeId.Equals("")) && !blnIsMDIOpen;
                        if (arrApplicationMap[i].intFunctionId == (int)FdtStdFunctions.fdtOfflineParameterize || arrApplicationMap[i].intFunctionId == (int)FdtStdFunctions.fdtOnlineParameterize)
                        {
                            blnIsFunctionAvailable = blnIsFunctionAvailable && !blnIsParameterizeOpen;
                        }
                        else if (arrApplicationMap[i].intFunctionId == (int)FdtStdFunctions.fdtIdentify)
                        {
                            blnIsFunctionAvailable = blnIsFunctionAvailable && blnIsFunctionNotInvoked;
                        }
                       

                        // The first flag is passed as true for every entry, the second is the
                        // availability computed above, and the third says whether an invoke id is
                        // stored.
                        objXMLHelper.Create_FunctionStatus_XmlElement(true, blnIsFunctionAvailable, !(arrApplicationMap[i].strInvokeId.Equals("")), ref XmlDoc, ref StatusElement);
                        FunctionElement.AppendChild(StatusElement);

                        FunctionIdElem = XmlDoc.CreateElement("appId", "ApplicationId", "x-schema:FDTApplicationIdSchema.xml");
                        FunctionIdElem.SetAttribute("applicationId", strProgId);

                        FunctionElement.AppendChild(FunctionIdElem);

                        XmlElemFunctions.AppendChild(FunctionElement);
                    }
                }
            }
        }

        /// <summary>
        /// Appends an element for each SVD function that may execute in this phase under the
        /// current lock, re-reading the lock for each function. The last argument is true only for
        /// the Easy Setup control, matched by exact name, when the frame's system tag is not "OTTO"
        /// in any casing.
        /// </summary>
        private void IDtm_GetFunctions_XMLSvdFunctions(ref System.Xml.XmlDocument XmlDoc, ref System.Xml.XmlElement XmlElemFunctions, FdtOperationPhases OperationPhase)
        {
            for (int i = intLastApplicationIndex + 1; i <= arrFunctions.GetUpperBound(0); i++)
            {
                if (arrFunctions[i].Function_ExecutionAllowed(OperationPhase, Status_FDTLock))
                {
                    if (arrFunctions[i].Function_XmlProperty_Name == @"FNCSTARTCONTROL GALDEFEN.EASYSETUP"
                        && !objClsTkDispatcher.strFdtSystemTag.Equals("OTTO", StringComparison.InvariantCultureIgnoreCase) )
                    {
                        XmlElemFunctions.AppendChild(
                            arrFunctions[i].Create_Function_XmlElement(ref XmlDoc, blnIsMDIOpen, blnIsFunctionNotInvoked, true));
                    }
                    else
                        XmlElemFunctions.AppendChild(
                                arrFunctions[i].Create_Function_XmlElement(ref XmlDoc, blnIsMDIOpen,blnIsFunctionNotInvoked, false));

                }
            }
        }

        /// <summary>
        /// Returns the ActiveX ProgId for a function call, or its GUID when UUIDformat is set. SVD
        /// ids use the function's XML name, and standard ids use the ProgId of the entry's first
        /// referenced function. The MDI view and the Easy Setup control give null.
        /// </summary>
        internal String IDtmActivexInformation_GetActivexProgId(String FunctionCallXml, Boolean UUIDformat)
        {
            FdtOperationPhases opPhase = FdtOperationPhases.FdtNoOperationPhase;
            String strActiveXName = "";
            int intFctId = 0;
            String strAppId = String.Empty;
            Int32 seperator;
            XmlDocument FunctionCall = new XmlDocument();
            FunctionCall.LoadXml(FunctionCallXml);
            if(Get_FunctionCall_Parameters(ref FunctionCall,ref opPhase,ref intFctId, ref strAppId) && intFctId != 0)
            {
                if (intFctId > (int)FdtStdFunctions.fdtNumberOfStdFunctions)
                {
                   strActiveXName = arrFunctions[Get_FunctionIndex(intFctId)].Function_XmlProperty_Name;                        
                }
                else
                {
                   if (intFctId <= (int)FdtStdFunctions.fdtNumberOfStdFunctions && arrApplicationMap[intFctId].blnIsValid)
                   {
                      strActiveXName = arrFunctions[arrApplicationMap[intFctId].arrFunctionRef[0]].Function_ProgId;
                   }
               }
            }
            // Function names have the form "<verb> <ProgId>", for example "FNCSTARTFORM
            // GaldeFen.MDIView". Only the text after the first space is kept. With no
            // space, IndexOf gives -1 and Substring(0) keeps the whole string.
            strActiveXName = strActiveXName.TrimStart(' ');
            seperator = strActiveXName.IndexOf(' ');
      
            if(seperator != 0)
                strActiveXName = strActiveXName.Substring(seperator + 1);
            else
                strActiveXName = null;

            // The MDI test ignores case; the Easy Setup test needs the exact upper-case text.
            if(strActiveXName.Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase) || strActiveXName.Equals("GALDEFEN.EASYSETUP"))
            {
                strActiveXName = null;
            }
            // The GUID lookup runs only for a non-null name.
            if(UUIDformat && strActiveXName != null) 
                return objPublics.Get_GUID_From_ProgId(strActiveXName);
            else
                return strActiveXName;
        }

        /// <summary>
        /// Builds an internal FDTFunctionCall for a view name. The functionId is the standard
        /// function id when the matching function is the first reference of some map entry, and
        /// otherwise the function's own id. The operationPhase is set to notSupported.
        /// </summary>
        internal System.Xml.XmlDocument Create_FunctionCall_XMLDoc(string ViewName)
        {
            XmlDocument FunctionCall = null;           
            XmlElement  RootElem = null;
            XmlElement  FunctionCallElem = null;

            objXMLHelper.Create_XMLDom_Fdt(ref FunctionCall, ref RootElem);

            objXMLHelper.Set_XmlNameSpace(ref RootElem, "", "x-schema:DTMFunctionCallSchema.xml");
            objXMLHelper.Set_XmlNameSpace(ref RootElem, "func", "x-schema:DTMFunctionsSchema.xml");
            objXMLHelper.Set_XmlNameSpace(ref RootElem, "appId", "x-schema:FDTApplicationIdSchema.xml");
            objXMLHelper.Set_XmlNameSpace(ref RootElem, "ops", "x-schema:FDTOperationPhaseSchema.xml");

            FunctionCallElem = FunctionCall.CreateElement("FDTFunctionCall");
            RootElem.AppendChild(FunctionCallElem);

            int intFctId;

            bool fdtMatch = false;

            // The first function whose ProgId equals the trimmed view name, ignoring case, wins.
            // Without a match the loop ends with intFctId one past the last slot. Example: with
            // slots 1..4 and no match, the call carries functionId 5.
            for (intFctId = 1; intFctId <= arrFunctions.GetUpperBound(0); intFctId++)
            {
                if (arrFunctions[intFctId].Function_ProgId.Equals(ViewName.Trim(),StringComparison.InvariantCultureIgnoreCase))
                {
                    for (int i = 0; i <= arrApplicationMap.GetUpperBound(0); i++)
                    {
                        ApplicationType tmpApp = arrApplicationMap[i];

                        int[] arrfunctionRef = tmpApp.arrFunctionRef;
                        // Invalid map entries keep reference 0 and no function id is 0, so only
                        // entries that a view was linked to can match.
                        if (arrfunctionRef[0] == Int32.Parse(arrFunctions[intFctId].Function_XmlProperty_FunctionId))
                        {
                            intFctId = tmpApp.intFunctionId;
                            fdtMatch = true;
                            break;
                        }
                    }

                    if (fdtMatch == false)
                    {
                        //SvdFunction index is always more than fdt function index because of which the fctIndex is increased  
                        intFctId = int.Parse(arrFunctions[intFctId].Function_XmlProperty_FunctionId);
                    }
                    break;
                }
            }
            // Both attributes are set in their schema namespaces; Get_FunctionCall_Parameters
            // reads them back by local name.
            FunctionCallElem.SetAttribute("functionId", "x-schema:DTMFunctionsSchema.xml", intFctId.ToString());
            FunctionCallElem.SetAttribute("operationPhase", "x-schema:FDTOperationPhaseSchema.xml", "notSupported");
            objXMLHelper.XML_Trace(ref FunctionCall, "ActiveXFunctionCall_Internal");
            return FunctionCall;
        }

        /// <summary>
        /// Builds documentation for a function call. It picks the ProgId, or the applet function
        /// name, of the addressed function and maps the MDI view and configure modules to the
        /// DTGIdentify key. It then loads the print template named in the device description and
        /// merges the function text and its XSL into DocumentationXml.
        /// </summary>
        internal System.Xml.XmlDocument IDtmDocumentation_GetDocumentation(System.Xml.XmlDocument FunctionCall, System.Xml.XmlDocument DocumentationXml)
        {
            FdtOperationPhases enmFdtOperationPhase = FdtOperationPhases.FdtNoOperationPhase;
            int intFunctionId = 0;
            string strApplId = string.Empty;
            string strResultFilename = string.Empty;
            // The call's application id is discarded; only the function id steers the lookup.
            Get_FunctionCall_Parameters(ref FunctionCall, ref enmFdtOperationPhase, ref intFunctionId, ref strApplId);
            strApplId = String.Empty;
            // Standard ids take the first referenced function of the map entry and fall back to
            // its applet function name when the ProgId is empty. SVD ids go through
            // Get_FunctionIndex.
            if (intFunctionId <= (int)FdtStdFunctions.fdtNumberOfStdFunctions)
            {
                strApplId = arrFunctions[arrApplicationMap[intFunctionId].arrFunctionRef[0]].Function_ProgId;
                if (String.IsNullOrEmpty(strApplId))
                    strApplId = arrFunctions[arrApplicationMap[intFunctionId].arrFunctionRef[0]].Function_AppletFunctionName;
            }
            else
                strApplId = arrFunctions[Get_FunctionIndex(intFunctionId)].Function_ProgId;

            if(strApplId.ToUpper().Equals("GaldeFen.MDIView", StringComparison.InvariantCultureIgnoreCase) || strApplId.ToUpper().Equals("FNCCONFIGUREMODULES", StringComparison.InvariantCultureIgnoreCase))
            {
                 strApplId = "DRAVEVIO.DTM500.Library.DTGIdentify".ToUpper();
            }

            GeneralCodes rlErr = objPublics.objApplet.AppletItemManagerInstance.DDManagInst.GetGeneralFilename("PRINTTEMPLATEFILE", out strResultFilename);
            // Fix to handle a scenario if when the DTM PRINTTEMPLATEFILE is set as "print.xsl" instead of "PRINTTEMPLATEFILE"
            if (rlErr == GeneralCodes.E_INVALIDARG)
               rlErr = objPublics.objApplet.AppletItemManagerInstance.DDManagInst.GetGeneralFilename(@"PrintTemplateFile", out strResultFilename);
            
            // The file name from the device description is appended to the installation root plus
            // XML\SVD-XML\.
            strResultFilename = objPublics.objDlg.GetInstallationRoot + @"XML\SVD-XML\" + strResultFilename;
            
            DTGPrint objPrint = new DTGPrint(strResultFilename, objPublics.CountryCode);

            // Register the DTGPrint object
            object objPrintView = objPrint;
            // The print object is registered as a view with the applet's manager before any text
            // is taken from it.
            objPublics.objApplet.AppletItemManagerInstance.fncRegisterView((IView)objPrintView);

            // The print XML is taken through SearchAndReplace with '\0'. The function's text and
            // its XSL are then looked up by the same key, strApplId.
            string strXml = objPrint.SearchAndReplace('\0', true, null);
            string strFctText = DTGPrint.GetFunctionFromXML(strXml, strApplId, null);
            string strHtml = objPrint.GetXSLforNode(strApplId);
            return objXMLHelper.Create_DTMDocumentationXml(DocumentationXml, strFctText, strHtml); 
        }

        #endregion


    }
}
