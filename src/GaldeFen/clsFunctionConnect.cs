/*
 * Tracks the device connection through one applet item and turns its changes into DTM status
 * reports and completion callbacks. SetAppletItemManagRef must run first: it stores the manager
 * and registers the view at the private connect item, and ConnectState reads that item. Connect
 * and Disconnect record the wanted state before asking the applet to act. NotifyChanged then
 * compares each reported state with the wanted state and raises FunctionConnect_Done with S_OK or
 * an abort code. While a disconnect runs with release preparation set on the dispatcher, a
 * thread-pool timer reports cycling progress until the device is offline or the user cancels.
 */
using System;
using DRAVEVIO.DTM500.Library;
using System.Threading;

namespace GaldeFen
{
    internal sealed class clsFunctionConnect : IView
    {
        private Debugging objDebugging = Debugging.GetInstance;
        /// <summary>
        /// The state the pending request aims for. Disconnecting marks that no request is pending,
        /// because Connect and Disconnect only ask for Connected or Not connected. Since this
        /// starts at Not connected, the first unmasked report of Not connected raises Done with
        /// S_OK.
        /// </summary>
        private RecordState enmRequestedState = RecordState.CONNECT_STATE_NOT_CONNECTED;

        private IAppletItemManager objAppletItemManager;
        /// <summary>
        /// Set through TkDispatcher before notifications arrive; NotifyChanged and Disconnect
        /// expect it to be set, and ClearAll drops it.
        /// </summary>
        private clsTkDispatcher objClsTkDispatcher;

        // Events
        public event FunctionConnectEventHandler FunctionConnect_Done;

        internal bool SpeclPrevilege
        {
            get { return blnSpeclPrevilege; }
            set { blnSpeclPrevilege = value; }
        }

        /// <summary>
        /// Set by each unmasked notification: "Device not found" when the device reports not
        /// connected while a connection is wanted, otherwise empty.
        /// </summary>
        internal string ConnectionError
        {
            get
            {
                return strConnectionError;
            }
        }

        // Dispatcher for FdtStatus
        internal bool blnEnableFdtEvents = false;

        internal bool EnableFdtEvents
        {
            get {return blnEnableFdtEvents;}
            set { blnEnableFdtEvents = value; }
        }

        private string strConnectionError = string.Empty;

        internal clsTkDispatcher TkDispatcher
        {
            set { objClsTkDispatcher = value; }
        }

        // AppletItem handle
        private int intConnectStatusHdl = -1;

        /// <summary>
        /// Progress percentage sent by the disconnect ticker. It is reset to 0 at each start, so
        /// reports run 10, 20 … 90 and then wrap to 10.
        /// </summary>
        private int intDisconnectProgress = 0;
   
        // mask for status and notification for connect
        private AppletItemState enmStateMask = AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE
                                               |
                                               AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE
                                               |
                                               AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY
                                               |
                                               AppletItemState.APPLETITEM_STATE_SHADOW;

        #region // FDT3.0 Interface //
        /// <summary>
        /// Registers at the private connect item with user value 0; a failure is only traced, and
        /// S_OK is returned either way.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            objAppletItemManager = clsAppletItemManager;

            if (GeneralCodes.S_OK != objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&Connect", false, lViewHandle, ref intConnectStatusHdl, 0, 0) )
               objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Registration for AppletItem >>&&private&&Connect<< failed!");

            return ViewResult.S_OK;
        }

        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            RecordState enmState = ConnectState();
            // Notifications that carry any flag of enmStateMask (source change, suppressed
            // business rule, first notify, shadow) are ignored entirely.
            if ((((int)enmStateMask) & lStateInfo) == 0)
            {
              if (enmState == RecordState.CONNECT_STATE_NOT_CONNECTED && enmRequestedState == RecordState.CONNECT_STATE_CONNECTED)
              {
                strConnectionError = "Device not found";
              }
              else
                strConnectionError = "";

              // Maps the reported state to a DTM status; any other state sends no status.
              switch (enmState)
                {
                case RecordState.CONNECT_STATE_CONNECTED:
                  objClsTkDispatcher.SetDtmStatus(blnEnableFdtEvents, DtmStatus.DtmIsOnline);
                  break;
                  case RecordState.CONNECT_STATE_CONNECTING:
                  objClsTkDispatcher.SetDtmStatus(blnEnableFdtEvents, DtmStatus.DtmIsGoingOnline);
                    break;
                case RecordState.CONNECT_STATE_DISCONNECTING:
                  objClsTkDispatcher.SetDtmStatus(blnEnableFdtEvents, DtmStatus.DtmIsGoingOffline);
                  break;
                // Going offline also ends any disconnect progress ticker; errors from disposing it
                // are swallowed.
                case RecordState.CONNECT_STATE_NOT_CONNECTED:
                  objClsTkDispatcher.blnInitialSetCommunication = false;
                  objClsTkDispatcher.SetDtmStatus(blnEnableFdtEvents, DtmStatus.DtmIsCommunicationSet);
                  try{
                    if (tmrTicker != null) tmrTicker.Dispose();
                  }
                  catch{}
                  break;
                }

              // A request completes when the reported state matches the requested one; the request
              // is reset to Disconnecting, a state no request asks for, before Done is raised, so later
              // changes do not complete it again and a request made from Done stands.
              if ((enmState == RecordState.CONNECT_STATE_CONNECTED && enmRequestedState == RecordState.CONNECT_STATE_CONNECTED) || (enmState == RecordState.CONNECT_STATE_NOT_CONNECTED && enmRequestedState == RecordState.CONNECT_STATE_NOT_CONNECTED))
              {
                enmRequestedState = RecordState.CONNECT_STATE_DISCONNECTING;
                if (FunctionConnect_Done != null)
                {
                  // With release preparation set, a final 100 percent report closes the progress
                  // shown by the ticker before Done is raised.
                  if (objClsTkDispatcher.blnPrepareToReleaseCommunication)
                  {
                    objClsTkDispatcher.DtmEvent_OnProgress(100, "Disconnecting...");
                    try
                    {
                      tmrTicker.Dispose();
                    }
                    catch (Exception e)
                    {
                      objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Disposing timer exception : " + e.Source + " - " + e.Message + " : " + e.StackTrace);
                    }
                    }
                  FunctionConnect_Done(GeneralCodes.S_OK);
                }
              }
              else if (enmState == RecordState.CONNECT_STATE_NOT_CONNECTED && enmRequestedState == RecordState.CONNECT_STATE_CONNECTED)
              {
                // The device fell back to Not connected while a connection was wanted, so the
                // connect ends as an abort, after the error text was set above.
                enmRequestedState = RecordState.CONNECT_STATE_DISCONNECTING;
                if (FunctionConnect_Done != null)
                  FunctionConnect_Done(GeneralCodes.CSV_E_USER_ABORT);
              }

            }
            return ViewResult.S_OK;
        }

        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Destroy()
        {
            ClearAll();
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }
        #endregion

        #region // Callable from ASP-Framework (private) // //

        /// <summary>
        /// Records Connected as the wanted state before the applet call, so notifications caused by
        /// the call are matched against it. The applet's code is returned as is, and completion
        /// arrives later through Done.
        /// </summary>
        internal GeneralCodes Connect()
        {
            enmRequestedState = RecordState.CONNECT_STATE_CONNECTED;
            return objAppletItemManager.prpApplet.Connect();
        }

        /// <summary>
        /// Reads the connect item as an unsigned value and casts it to RecordState; a failed read
        /// is traced and reported as Not connected.
        /// </summary>
        internal RecordState ConnectState()
        {
            int iValue = 0;
            if (objAppletItemManager.GetUIntValue(intConnectStatusHdl, ref iValue) != GeneralCodes.S_OK)
            {
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Reading AppletItem >>&&private&&Connect<< failed!");
                return RecordState.CONNECT_STATE_NOT_CONNECTED;
            }
            else return (RecordState)iValue;
        }

        /// <summary>
        /// Takes the current state first, then sets Not connected as wanted. Connecting or
        /// Connected asks the applet to disconnect. Any other state returns S_OK without an applet
        /// call, and a ticker starts there only if the device is not already offline.
        /// </summary>
        internal GeneralCodes Disconnect()
        {
          RecordState enmState = ConnectState();

          enmRequestedState = RecordState.CONNECT_STATE_NOT_CONNECTED;

          switch (enmState)
          {
            case RecordState.CONNECT_STATE_CONNECTING:
            case RecordState.CONNECT_STATE_CONNECTED:
              if (objClsTkDispatcher.blnPrepareToReleaseCommunication)
              {
                intDisconnectProgress = 0;
                tmrDelegate = new TimerCallback(SendProgressForDisconnect);
                // First progress after 1 s, then every 5 s, on a thread-pool thread.
                tmrTicker = new System.Threading.Timer(tmrDelegate, null, 1000, 5000);
              }
              return objAppletItemManager.prpApplet.Disconnect();
            default:
              if (objClsTkDispatcher.blnPrepareToReleaseCommunication)
                if (enmState != RecordState.CONNECT_STATE_NOT_CONNECTED)
                {
                  intDisconnectProgress = 0;
                  tmrDelegate = new TimerCallback(SendProgressForDisconnect);
                  tmrTicker = new System.Threading.Timer(tmrDelegate, null, 1000, 5000);
                }
              return GeneralCodes.S_OK;
          }
        }

        System.Threading.Timer tmrTicker;
        System.Threading.TimerCallback tmrDelegate;

        /// <summary>
        /// Timer callback. Worked example: from 0 the ticks send 10, 20 … 90, and the tick after 90
        /// sends 10 again, so progress from here never reaches 100.
        /// </summary>
        internal void SendProgressForDisconnect(object stateinfo)
        {
            if (intDisconnectProgress == 90)
                intDisconnectProgress = 10;
            else
                intDisconnectProgress += 10;

            // A false result from the progress report means the user cancelled, so the ticker
            // stops and the request ends as an abort; like a completed request, it is reset to
            // Disconnecting, so the device settling offline later does not complete it again.
            if(!objClsTkDispatcher.DtmEvent_OnProgress(intDisconnectProgress, "Disconnecting..."))
            {
                try
                {tmrTicker.Dispose();}
                catch {}
                enmRequestedState = RecordState.CONNECT_STATE_DISCONNECTING;
                if (FunctionConnect_Done != null)
                    FunctionConnect_Done(GeneralCodes.CSV_E_USER_ABORT);
            }
        }

        /// <summary>
        /// Unregisters this view when a manager is set, then stops the ticker and drops both
        /// references.
        /// </summary>
        internal void Instance_Destroy()
        {
          if (objAppletItemManager != null)
            objAppletItemManager.fncUnRegisterView(this);
          ClearAll();
        }

        /// <summary>
        /// Also used by IView.Destroy, which skips the unregistration.
        /// </summary>
        private void ClearAll()
        {
            if (tmrTicker != null) tmrTicker.Dispose();
            objAppletItemManager = null;
            objClsTkDispatcher = null;
        }

        #endregion // Functions called from Framework (public) //
        bool blnSpeclPrevilege;
    }
}
