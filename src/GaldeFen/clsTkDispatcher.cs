/*
 * Acts as the COM-visible DTM object that a frame application drives. Each FDT interface method
 * checks the current DtmStatus, then either answers at once or hands the work to helper objects
 * such as the data manager, application manager, sequence manager and the protocol-specific
 * CServer. Lifecycle calls move the status forward: InitNew or a property bag Load, then
 * Environment, Config, SetCommunication, ReleaseCommunication and PrepareToRelease. Many methods
 * refuse to act unless the status is in the set one of the DtmStatus_ helper properties accepts.
 * Notifications to the frame are mostly queued on the shared event manager through
 * privAsyncHelper_RequestAsyncOperation and run later. Dataset locking is tracked by the objEWAR
 * counter, and saving, unlocking and release are chained through frame save requests, a
 * five-second watchdog and a progress timer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.DTM500.Library;
using Jigfdt.COMInterop;
using Jigfdt.Fdt100;
using Microsoft.Win32;

namespace GaldeFen
{
	[Guid("B09635F1-AA09-3A37-8F2E-998C0E6356AD")]
	public sealed partial class clsTkDispatcher :
		MarshalByRefObject,
		ITkDispatcher,
		IDtm,
		IDtm2,
		IDtmActiveXInformation,
		IDtmApplication,
		IDtmChannel,
		IDtmDiagnosis,
		IDtmDocumentation,
		IDtmHardwareIdentification,
		IDtmImportExport,
		IDtmInformation,
		IDtmInformation2,
		IDtmOnlineDiagnosis,
		IDtmOnlineParameter,
		IDtmParameter,
		IDtmSingleDeviceDataAccess,
		IDtmSingleInstanceDataAccess,
		IFdtCommunicationEvents,
		IFdtCommunicationEvents2,
		IFdtEvents,
		IFDTManagerCallback,
		UCOMIPersistPropertyBag,
		UCOMIPersist,
		IPersistPropertyBag,
		IDisposable
	{
		#region members
		/// <summary>
		/// Property bag key for the parameter XML. DATA_DTM_CHANNEL gets a zero-based channel index
		/// appended, for example DTM_CHANNEL_0, and DATA_DTM_SIZE holds the channel count.
		/// </summary>
		private const string DATA_DTM_PARAMETERS = "DTM_PARAMETERS";
		private const string DATA_DTM_CHANNEL = "DTM_CHANNEL_";
		private const string DATA_DTM_SIZE = "DTM_SIZE";

		/// <summary>
		/// Static, so one value is shared by every dispatcher in the process.
		/// DtmEvent_OnErrorMessage stores the last error sent to the frame here when the connect
		/// helper has its special privilege flag set, and IDtmOnlineDiagnosis.Compare refuses to
		/// compare while it is not empty.
		/// </summary>
		private static String strPreviousErrorToFrame;

		/// <summary>
		/// Counter for dataset locking. IncrementEWAR and DecrementEWAR bracket writes, a negative
		/// value is treated by the instance write as a lock held by another DTM, and unlocking
		/// starts only when the value is exactly 1.
		/// </summary>
		internal EWAR objEWAR = new EWAR();
		private Debugging objDebugging = Debugging.GetInstance;
		private Deployment objDeployment;
		private IFdtContainer objFdtContainer;
		
		/// <summary>
		/// The instance document is filled by IDtmSingleInstanceDataAccess.GetItemList, and the
		/// instance Read and Write return an empty string while it is null. The device document is
		/// passed to the XML helper by the single device request and completion methods.
		/// </summary>
		internal XmlDocument objXmlDocSingleInstanceAccessInfo;
		internal XmlDocument objXmlDocSingleDeviceDataAccessInfo;
		/// <summary>
		/// Audit trail document built up between StartAuditTrailTransaction and
		/// EndAuditTrailTransaction. An empty InnerXml means no transaction document is open.
		/// </summary>
		private XmlDocument objXmlDocAuditTrailParameterInfo;

		/// <summary>
		/// Holds the data read by a property bag Load until IDtm_Environment_Init turns it into the
		/// data manager and sets it back to null.
		/// </summary>
		private clsDataBag objDataBag;
		private clsFunctionConnect objFuncConnect;
		private clsSequenceManager objSequenceManager;
		private clsApplicationManager objApplicationManager;
		private ICServerRequest objCServer;

		/// <summary>
		/// objComm is the frame's communication object as last passed to SetCommunication.
		/// objFdtCommunicationEvents is the loaded CServer used as the sink for forwarded
		/// communication events.
		/// </summary>
		private IFdtCommunication objComm;
		private IFdtCommunicationEvents objFdtCommunicationEvents;		
		
		private clsDataManager objDataManager;
		private Publics objPublics = Publics.Instance;
		private XMLHelper objXMLHelper = XMLHelper.Instance;
		private clsDialogManager objDialogManager;
		/// <summary>
		/// Created only for HART protocol ids in SetCommunication and destroyed again in
		/// ReleaseCommunication.
		/// </summary>
		private clsGatewayHART objHartGateway;
		/// <summary>
		/// Cached view from the applet item manager. InitStartAlwaysView creates and initializes it
		/// on first use, and IFDTManagerCallback.ReleaseStartAlwaysViewRef clears it so the next
		/// use fetches it again.
		/// </summary>
		private IDTMStartAlwaysCallback objStartAlwaysView;
		/// <summary>
		/// Peer DTM obtained by IDtmDiagnosis.InitCompare for an offline comparison. While it is
		/// non-null a second InitCompare is refused; ReleaseCompare clears it.
		/// </summary>
		private ITkDispatcher objDTMInstance;

		/// <summary>
		/// Watchdog delegates for the PrepareToRelease and unlock save requests. Setting either
		/// back to null is how a finished operation disarms its pending five-second timeout,
		/// because privWatchdog_TimeoutOccured ignores the timeout while both are null.
		/// </summary>
		private WatchdogDelegate objPrepToReleaseDelegate = null;
		private WatchdogDelegate objSaveDelegate = null;

		/// <summary>
		/// Current and previous DTM status. The previous value is updated only when a new,
		/// different status is set, and it is reported in the FDT 1.21 state XML.
		/// </summary>
		private DtmStatus enmDtmCurrentStatus;
		private DtmStatus enmDtmPreviousStatus;
		
		/// <summary>
		/// tmrSaveTicker sends cycling progress while the DTM waits for the frame to save.
		/// tmrFunctionChangedTimer debounces OnFunctionChanged so that requests within one second
		/// produce a single event.
		/// </summary>
		private System.Threading.Timer tmrSaveTicker;
		private System.Timers.Timer tmrFunctionChangedTimer;
		private TimerCallback objSaveTimerDelegate;		
		
		internal String strFdtSystemTag = String.Empty;
		internal String strEasySetupSteps = String.Empty;
		private String strUserWhoHasLockedDataSet = String.Empty;
		private String strStartAlwaysView = String.Empty;

		/// <summary>
		/// blnInitialSetCommunication is set when SetCommunication completes.
		/// blnPrepareToReleaseCommunication stays true while a disconnect started by
		/// PrepareToReleaseCommunication is pending, so that privMgrConnectStatus_Done knows to
		/// report OnPreparedToReleaseCommunication.
		/// </summary>
		internal bool blnInitialSetCommunication = false;
		internal bool blnPrepareToReleaseCommunication = false;
		/// <summary>
		/// True while a save requested by the frame runs in one of the Save methods.
		/// FdtContainer_SaveRequest then reports success without asking the frame again.
		/// </summary>
		private bool blnSemSaveFromFrameActive = false;

		
		/// <summary>
		/// Toggled through ITkDispatcher.EasySetupInstance. While it is true, uploads and downloads
		/// are accepted only for the application manager's Easy Setup invoke ids, and sequence
		/// completions go to the application manager instead of the frame.
		/// </summary>
		private bool blnIsEasySetupActive = false;
		private bool blnIsDatasetLocked = false;
		private bool blnIsDTMExistingCreated = false;
		private bool blnDisposed = false;
		/// <summary>
		/// blnDownloadUploadSave and blnSetParameterSave tell the next Save which persistent
		/// parameter state to report. That Save clears whichever flag it used.
		/// </summary>
		private bool blnDownloadUploadSave = false;
		private bool blnSetParameterSave = false;
		/// <summary>
		/// blnUnlockingActive marks an unlock sequence that finishes in
		/// privAsyncHelper_IDtmEvents_OnParameterChanged. blnDisconnectActive holds that last step
		/// back until the connect helper reports that the disconnect has completed.
		/// </summary>
		private bool blnUnlockingActive = false;
		private bool blnDisconnectActive = false;
		/// <summary>
		/// Outcome of the last upload. IDtmOnlineDiagnosis.Compare only compares after a successful
		/// upload.
		/// </summary>
		private bool blnPreviousUploadSuccess = false;
		/// <summary>
		/// blnAuditTrailSupported becomes true only when the frame accepts OnStartTransaction.
		/// blnIsAuditTrailActive is true between a started transaction and OnEndTransaction.
		/// </summary>
		private bool blnAuditTrailSupported = false;
		private bool blnIsAuditTrailActive = false;
		private bool blnDataSetisDirty = false;

		/// <summary>
		/// Progress value cycled by SendProgressWhileWaitingforSave; it is reset to 0 whenever a
		/// save ticker is started.
		/// </summary>
		private int intWaitingForSaveProgress = 0;

		private string strSystemtag = null;
		/// <summary>
		/// Kept from the latest single device read and write requests, so that the completion
		/// handlers, which run after the queued sequence, can rebuild their response XML from them.
		/// </summary>
		internal string strDeviceReadRequestItemSelectionList = string.Empty;
		internal string strDeviceWriteRequestItemList = string.Empty;
		/// <summary>
		/// One-element arrays as starting values. WriteRequest refills the dataset array through a
		/// ref call, and Perform_DirectSaveToDevice passes both arrays on by ref.
		/// </summary>
		internal DatasetItem[] arrDeviceWriteRequestDataSet = new DatasetItem[1];
		internal StatusInformation[] arrDeviceWriteRequestStatusInfo = new StatusInformation[1];

		/// <summary>
		/// Auto-reset event signalled by objFuncConnect_FunctionConnect_Done; each Set releases at
		/// most one waiting thread.
		/// </summary>
		private System.Threading.EventWaitHandle objWaitHandle = new AutoResetEvent(false);

		private delegate void dtmInspectorDelegate();
		#endregion

		#region Constructor / Destructor
		/// <summary>
		/// Sets up the process-wide helpers held by Publics: library version from the registry,
		/// resource server in English, applet, FDT file parser, event manager and dialog helper. It
		/// then sets the status to DtmIsUp, the only status in which InitNew is accepted.
		/// </summary>
		public clsTkDispatcher()
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " ");
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " ");
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " Initialize");
			this.objEWAR.TkDispatcher = this;

			this.objDeployment = new Deployment();
			try
			{
				// Registry.GetValue returns null when the key does not exist, so ToString throws
				// NullReferenceException and the fixed fallback version below is used instead.
				this.objPublics.strLibraryVersion = (Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\DRAVEVIO\DRAVEVIO DTM500", "DTM Version", String.Empty)).ToString();
			}
			catch(NullReferenceException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_WARNING, " Unable to access Registry - HKEY_LOCAL_MACHINE\\SOFTWARE\\DRAVEVIO\\DRAVEVIO DTM500\\DTM Version");
                this.objPublics.strLibraryVersion = "5.0.17.25";
			}

			// TrySetApartmentState has effect only on a thread that has not started. On a running
			// thread it returns false and the apartment stays as it is (Mono throws instead).
			try
			{
			Thread.CurrentThread.TrySetApartmentState(ApartmentState.MTA);
			}
			catch (ThreadStateException) { }

			try
			{
				this.objPublics.objResourceServer = new ResourceServer(); // resource library
			}
			catch(Exception exResource)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, exResource.Message + exResource.StackTrace);
			}

			this.objPublics.objResourceServer.SetCulture("en-US"); // Set English as default 

			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString());
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "ClsTkDispatcher");
			// Assigned through the property, but DtmIsUp has no case in the setter's switch, so no
			// frame event is queued here.
			this.DtmStatus = DtmStatus.DtmIsUp;

			this.objPublics.objApplet = new Applet();
			this.objPublics.objApplet.ClsTkDispatcherAccess = this;
						
			this.objPublics.objFdtFileParser = new FDTParser();
			this.objPublics.objEventManager = new EventManager();
			// These defaults stay in place when the frame uses IDtm.Environment, because only
			// Environment2 calls SetFrameInfo, which overwrites them.
			this.objPublics.objFrameVersion.major = 1; // FDT1.2 will be default, if the frame doesnt provide SetFrameInfo
			this.objPublics.objFrameVersion.minor = 2;
			this.objPublics.objFrameVersion.release = 0;
			this.objPublics.objFrameVersion.build = 0;
			this.objPublics.objFrameVersion.FdtVersion = SupportedFDTVersion.FDT11;
			this.objPublics.objDlg = new Dlg();
			this.objXmlDocAuditTrailParameterInfo = new XmlDocument();
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Exiting constructor ..ClsTkDispatcher");
			
		}

		#endregion

		#region Private Properties

		/// <summary>
		/// Read once from the device description's general strings and cached. If the lookup fails,
		/// the field stays empty and the lookup is retried on the next access.
		/// </summary>
		private String StartAlwaysViewName
		{
			get
			{
				if(String.IsNullOrEmpty(this.strStartAlwaysView))
				{
					GeneralCodes objCode = this.objPublics.objApplet.AppletItemManagerInstance.DDManagInst.GetGeneralString("StartAlwaysView", out this.strStartAlwaysView);
					if (objCode != GeneralCodes.S_OK)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to obtain the StartAlwaysView ");
					}
				}
				return this.strStartAlwaysView;
			}
		}

		/// <summary>
		/// Used in the dataset-lock error message. Falls back to the literal Unknown when no
		/// OnLockDataSet has named a user.
		/// </summary>
		private String UserWhoHasLockedDataset
		{
			get
			{
				if(String.IsNullOrEmpty(this.strUserWhoHasLockedDataSet))
					return "Unknown";
				else
					return this.strUserWhoHasLockedDataSet;
			}
		}

		internal bool EasySetupActive
		{
			get
			{
				return (this.blnIsEasySetupActive);
			}
		}

		internal clsDataManager DataManagerInstance
		{
			get
			{
				return this.objDataManager;
			}
		}

		internal String Dtm_FdtSystemTag
		{
			get
			{
				return this.strFdtSystemTag;
			}
		}

		/// <summary>
		/// Casts the stored container on every access. A null container gives null, and a container
		/// without IDtmEvents throws InvalidCastException.
		/// </summary>
		internal IDtmEvents DtmEvents
		{
			get
			{
				return (IDtmEvents)this.objFdtContainer;
			}
		}

		/// <summary>
		/// False before DtmLoad has created the dialog manager and after the release has destroyed
		/// it.
		/// </summary>
		internal bool DtmDialogsEnabled
		{
			get
			{
				if (this.objDialogManager != null)
					return this.objDialogManager.IDtm_PrivateDialogEnabled;
				else
					return false;
			}
		}

		/// <summary>
		/// Works like the DtmStatus setter but lets the caller suppress the frame events. With
		/// blnEnableFdtEvents false the current and previous status still change, but
		/// DtmIsExistingCreated then does not set blnIsDTMExistingCreated.
		/// </summary>
		internal void SetDtmStatus(Boolean blnEnableFdtEvents,DtmStatus value)
		{
			if( value != enmDtmCurrentStatus )
			{
				enmDtmPreviousStatus = enmDtmCurrentStatus;
				switch( value )
				{
					case DtmStatus.DtmIsOnline:		// frame  depends on events fired
						if(blnEnableFdtEvents)
						{
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_Online);
						}
						break;
					case DtmStatus.DtmIsCommunicationSet:
						if(blnEnableFdtEvents)
						{
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_CommunicationSet);
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnFunctionChanged);
						}
						break;
					case DtmStatus.DtmIsGoingOffline:	// frame  depends on events fired
						if(blnEnableFdtEvents)
						{
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_GoingOffline);
						}
						break;
				
					case DtmStatus.DtmIsGoingOnline:	// frame  depends on events fired
						if(blnEnableFdtEvents)
						{
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_GoingOnline);
						}
						break;

					case DtmStatus.DtmIsExistingCreated:
						if(blnEnableFdtEvents)
						{
							this.blnIsDTMExistingCreated = true;
						}
						break;
				}
				
				enmDtmCurrentStatus = value;
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "SetDTMStatus - New DTM status is " + enmDtmCurrentStatus.ToString());
		}
		
		/// <summary>
		/// Setting a different status records the old one in enmDtmPreviousStatus and queues the
		/// matching frame notification. Setting the same status changes nothing but is still
		/// traced. For example, going from Configured to CommunicationSet queues the
		/// CommunicationSet state event followed by a function-changed event.
		/// </summary>
		internal DtmStatus DtmStatus
		{
			get
			{
				return enmDtmCurrentStatus;
			}
			set
			{
				if( value != enmDtmCurrentStatus )
				{
					enmDtmPreviousStatus = enmDtmCurrentStatus;
					switch( value )
					{
						case DtmStatus.DtmIsOnline:		// frame  depends on events fired
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_Online);
							break;
						case DtmStatus.DtmIsCommunicationSet:
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_CommunicationSet);
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnFunctionChanged);
							break;
						case DtmStatus.DtmIsGoingOffline:	// frame  depends on events fired
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_GoingOffline);
							break;
				
						case DtmStatus.DtmIsGoingOnline:	// frame  depends on events fired
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_GoingOnline);
							break;

						case DtmStatus.DtmIsExistingCreated:
							this.blnIsDTMExistingCreated = true;
							break;
					}
				
					enmDtmCurrentStatus = value;
				}
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "New DTM status is " + enmDtmCurrentStatus.ToString());
			}
		}

		/// <summary>
		/// Statuses from Configured up to Online; this is the gate for most frame functions.
		/// DtmStatus_PreOnlineFunctionsAllowed accepts exactly the same set.
		/// </summary>
		private bool DtmStatus_ConfiguredPlus
		{
			get
			{
				switch( enmDtmCurrentStatus )
				{
					case DtmStatus.DtmIsConfigured:
					case DtmStatus.DtmIsCommunicationSet:
					case DtmStatus.DtmIsGoingOnline:
					case DtmStatus.DtmIsGoingOffline:
					case DtmStatus.DtmIsOnline:
						return (true);
					default:
						return (false);
				}
			}
		}

		/// <summary>
		/// ConfiguredPlus plus DtmIsRunning, so it also covers a DTM loaded from storage that has
		/// received its environment but has not yet been configured.
		/// </summary>
		private bool DtmStatus_RunningPlus
		{
			get
			{
				switch(enmDtmCurrentStatus)
				{
					case DtmStatus.DtmIsConfigured:
					case DtmStatus.DtmIsCommunicationSet:
					case DtmStatus.DtmIsGoingOnline:
					case DtmStatus.DtmIsGoingOffline:
					case DtmStatus.DtmIsOnline:
					case DtmStatus.DtmIsRunning:
						return (true);
					default:
						return (false);
				}
			}
		}

		/// <summary>
		/// The widest set: RunningPlus plus DtmIsNewEnabled and DtmIsExistingCreated, used where
		/// information is needed before Config.
		/// </summary>
		private bool DtmStatus_EnabledPlus
		{
			get
			{
				switch(enmDtmCurrentStatus)
				{
					case DtmStatus.DtmIsConfigured:
					case DtmStatus.DtmIsCommunicationSet:
					case DtmStatus.DtmIsExistingCreated:
					case DtmStatus.DtmIsGoingOnline:
					case DtmStatus.DtmIsGoingOffline:
					case DtmStatus.DtmIsNewEnabled:
					case DtmStatus.DtmIsOnline:
					case DtmStatus.DtmIsRunning:
						return (true);
					default:
						return (false);
				}
			}
		}
		
		private bool DtmStatus_PreOnlineFunctionsAllowed
		{
			get
			{
				switch(enmDtmCurrentStatus)
				{
					case DtmStatus.DtmIsConfigured:
					case DtmStatus.DtmIsCommunicationSet:
					case DtmStatus.DtmIsGoingOnline:
					case DtmStatus.DtmIsGoingOffline:
					case DtmStatus.DtmIsOnline:
						return (true);
					default:
						return (false);
				}
			}
		}

		/// <summary>
		/// Communication must be set, and the data manager must not report its dataset as locked.
		/// It dereferences objDataManager, so a null data manager throws and the calling method's
		/// catch handles the exception.
		/// </summary>
		private bool DtmStatus_OnlineFunctionsAllowedWithLock
		{
			get
			{
				bool retVal = false;
				switch(enmDtmCurrentStatus)
				{
					case DtmStatus.DtmIsCommunicationSet:
					case DtmStatus.DtmIsGoingOnline:
					case DtmStatus.DtmIsGoingOffline:
					case DtmStatus.DtmIsOnline:
						retVal = true;
						break;
					default:
						retVal = false;
						break;
				}
				return (retVal && (!(this.objDataManager.ViewHelper_StatusLocked)));
			}
		}

		/// <summary>
		/// Same statuses as the lock variant but without the lock check. Used for reads, uploads,
		/// cancels and sequences.
		/// </summary>
		private bool DtmStatus_OnlineFunctionsAllowedWithoutLock
		{
			get
			{
				switch(enmDtmCurrentStatus)
				{
					case DtmStatus.DtmIsCommunicationSet:
					case DtmStatus.DtmIsGoingOnline:
					case DtmStatus.DtmIsGoingOffline:
					case DtmStatus.DtmIsOnline:
						return (true);
					default:
						return (false);
				}
			}
		}
		#endregion

		#region DTM Event Handler

		#region IDtm overriden
		/// <summary>
		/// Accepted only in DtmIsRunning. The user-level XML is parsed and applied. On success the
		/// status becomes Configured and an OnFunctionChanged is queued explicitly, because the
		/// status setter queues nothing for Configured. The temporary user-level object is
		/// destroyed whether or not the setup succeeded. A wrong status logs and returns false.
		/// </summary>
		bool IDtm.Config(String userInfo)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::Config - Begin ");
				bool configResult = false;

				if( enmDtmCurrentStatus == DtmStatus.DtmIsRunning)
				{
					clsUserLevel objUserLevel = new clsUserLevel();
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(userInfo);
					if( objUserLevel.Instance_Setup(this.objPublics.objApplet, xmlDoc) )
					{
						configResult = true;
						this.DtmStatus = DtmStatus.DtmIsConfigured;
						this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnFunctionChanged);
					}
					objUserLevel.Instance_Destroy();
				}
				else
				{
					this.DtmStatus_Error("IDtm::Config ");
				}

				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::Config - Done ");
				return configResult;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// Stores the container and tag, then advances the status. A new DTM goes from NewCreated
		/// to NewEnabled; a DTM loaded from a property bag goes from ExistingCreated to Running and
		/// reloads the applet data. Any other status is an error and returns false, even though the
		/// container has already been stored.
		/// </summary>
		bool IDtm.Environment(String systemTag, IFdtContainer container)
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::Environment - Begin");

			bool result = IDtm_Environment_Init(systemTag, container);
			if(result)
			{
				switch (this.DtmStatus)
				{
					case DtmStatus.DtmIsNewCreated:
						this.DtmStatus = DtmStatus.DtmIsNewEnabled;
						if(this.objApplicationManager != null)
						{
							this.objApplicationManager.PrepareToRelease = false;
						}
						break;
					case DtmStatus.DtmIsExistingCreated:
						this.DtmStatus = DtmStatus.DtmIsRunning;
						this.objPublics.objApplet.LoadFromDatabase();
						if (this.objApplicationManager != null)
						{
							this.objApplicationManager.PrepareToRelease = false;
						}
						break;
					default:// Status is wrong, cannot continue
						result = false;
						this.DtmStatus_Error("IDtm::Environment: ");
						break;
				}
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::Environment - Done");
			
			return result;
		}

		/// <summary>
		/// Returns the application manager's function list in configured states and an empty
		/// function XML in other states. When a NullReferenceException is caught it returns an
		/// empty string; no other exception type is caught here.
		/// </summary>
		String IDtm.GetFunctions(String operationState)
		{		
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::GetFunctions");
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::GetFunctions--> OperationState is " + operationState);

				if (this.DtmStatus_ConfiguredPlus)
				{			
					String result = this.objApplicationManager.IDtm_GetFunctions(operationState).OuterXml;
					return result;
				}
				
				this.DtmStatus_Error("IDtm::GetFunctions: ");
				return this.objXMLHelper.Create_EmtpyFunctionXml().OuterXml;
			}
			catch(NullReferenceException objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return String.Empty;
			}
		}

		/// <summary>
		/// Accepted only after Environment has moved a new DTM to NewEnabled. Creates the data
		/// manager from the device type XML. That XML is parsed first only for tracing, so
		/// malformed input fails in LoadXml and the catch returns false.
		/// </summary>
		bool IDtm.InitNew(String deviceType)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::InitNew");
				this.objPublics.DeviceType = deviceType;

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(deviceType);
				this.objXMLHelper.XML_Trace(ref xmlDoc, "InitNew-DeviceType");
				xmlDoc = null;
				if (this.DtmStatus == DtmStatus.DtmIsNewEnabled)
				{
					this.objDataManager = new clsDataManager();
					this.objDataManager.TkDispatcher = this;
					bool retVal = this.objDataManager.IDtmParameterExt_InitNew( deviceType, "DRAVEVIO DTM500 / -");
					if (retVal)
					{
						// If the language remembered earlier by SetLanguage (as CountryCode) is
						// not in the device's language list, the application manager is switched
						// to the fixed language id 1033.
						if (!this.IsLanguageSupported(objPublics.CountryCode))
						{
							this.objApplicationManager.IDtm_SetLanguage(1033);
						}
					}
					return retVal;
				}

				this.DtmStatus_Error("IDtm::InitNew: ");
				return false;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " : " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// The function call XML is parsed here, so malformed input makes the catch return false
		/// before the application manager sees it.
		/// </summary>
		bool IDtm.InvokeFunctionRequest(String invokeId, String functionCall)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::InvokeFunctionRequest");
				if (this.DtmStatus_ConfiguredPlus)
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(functionCall);
					return this.objApplicationManager.IDtm_InvokeFunctionRequest(invokeId, xmlDoc);
				}
				else
				{
					this.DtmStatus_Error("IDtm::InvokeFunctionRequest: ");
					return false;
				}
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// Only a configured DTM may be deleted. The Destroyed status later makes the queued
		/// PrepareToRelease step skip the save request.
		/// </summary>
		bool IDtm.PrepareToDelete()
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::PrepareToDelete");
				if (this.DtmStatus == DtmStatus.DtmIsConfigured)
				{
					this.DtmStatus = DtmStatus.DtmIsDestroyed;
					return true;
				}
				
				this.DtmStatus_Error("IDtm::PrepareToDelete: ");
				return false;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// Accepted in Configured, Destroyed and NewEnabled. The call returns true at once, and the
		/// real work runs later from the event queue in privAsyncHelper_IDtm_PrepareToRelease. That
		/// step may ask the frame to save and ends with OnPreparedToRelease.
		/// </summary>
		bool IDtm.PrepareToRelease()
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::PrepareToRelease - Begin ");
				switch(enmDtmCurrentStatus)
				{
					case DtmStatus.DtmIsConfigured:
					case DtmStatus.DtmIsDestroyed:
					case DtmStatus.DtmIsNewEnabled:
						this.DtmEvent_OnProgress(10, "Waiting for releasing Applications");
						if(this.objApplicationManager != null)
							this.objApplicationManager.PrepareToRelease = true;

						this.DtmEvent_OnProgress(20, "Waiting for releasing Applications");
						
						// A destroyed DTM keeps DtmIsDestroyed so that the queued step knows not
						// to save. Other statuses become GoingZombie, which the Save methods still
						// accept.
						if (this.enmDtmCurrentStatus != DtmStatus.DtmIsDestroyed)
							this.DtmStatus = DtmStatus.DtmIsGoingZombie;

						this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmPrepareToRelease);
						return true;
					default:
						this.DtmStatus_Error("IDtm::PrepareToRelease: ");
						return false;
				}
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// Sleeps five seconds (10 × 500 ms) before looking at the status, so events already in the
		/// event manager's queue can finish. For CommunicationSet, going online or offline, and
		/// Online, OnPreparedToReleaseCommunication is reported on every path: either queued now
		/// or, after an accepted disconnect request, sent by privMgrConnectStatus_Done. The return
		/// value says whether the release could proceed without leftover activity.
		/// </summary>
		bool IDtm.PrepareToReleaseCommunication()
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::PrepareToReleaseCommunication - Begin");
				bool retVal = false;
				// Set before the wait, so the application manager already sees the flag during the
				// five-second sleep.
				this.objApplicationManager.PrepareToReleaseCommunication = true;

				int tmcounter = 0;
				while (tmcounter < 10)
				{
					Thread.Sleep(500);
					tmcounter++;
				}

				switch (this.DtmStatus)
				{
					case DtmStatus.DtmIsCommunicationSet:
						// With no queued or running event the release can proceed: FDT events on
						// the connect helper are turned off and the prepared event is queued.
						if (this.objPublics.objEventManager.QueueCount == 0
							&& this.objPublics.objEventManager.EventExecutionActive == false)
						{
							if (this.objFuncConnect != null)
								this.objFuncConnect.EnableFdtEvents = false;
							retVal = true;
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnPreparedToReleaseCommunication);
						}
						else
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Disconnect request could not be sent --> Queue is not empty");
							this.blnPrepareToReleaseCommunication = false;
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnPreparedToReleaseCommunication);
						}
						break;

					case DtmStatus.DtmIsGoingOnline:
					case DtmStatus.DtmIsGoingOffline:
					case DtmStatus.DtmIsOnline:
						this.objPublics.DisplayBusy(true);
						// An idle queue is required before disconnecting.
						// privMgrConnectStatus_Done is subscribed before Disconnect is called so
						// that it can send OnPreparedToReleaseCommunication once the disconnect
						// completes.
						if (this.objPublics.objEventManager.QueueCount == 0
							&& this.objPublics.objEventManager.EventExecutionActive == false)
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Disconnecting... Disconnect is Active");
							this.blnDisconnectActive = true;
							this.objFuncConnect.EnableFdtEvents = true;
							this.objFuncConnect.FunctionConnect_Done += new FunctionConnectEventHandler(this.privMgrConnectStatus_Done);
							retVal = true;
							blnPrepareToReleaseCommunication = true;
							// If the disconnect request is refused, the flag is cleared so
							// privMgrConnectStatus_Done will not report a second time, and the
							// event is queued now.
							if (this.objFuncConnect.Disconnect() != GeneralCodes.S_OK)
							{
								this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Disconnect request failed --> Communication shall release anyway!");
								this.blnPrepareToReleaseCommunication = false;
								this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnPreparedToReleaseCommunication);
							}
						}
						else
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Disconnect request could not be sent --> Communication is active");
							this.blnPrepareToReleaseCommunication = false;
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnPreparedToReleaseCommunication);
						}
						break;
					// A configured DTM without a frame communication object has nothing to
					// disconnect. If one is still stored, nothing is reported and false is
					// returned.
					case DtmStatus.DtmIsConfigured:
						if (this.objComm == null)
						{
							if (this.objPublics.objEventManager.QueueCount == 0
								&& this.objPublics.objEventManager.EventExecutionActive == false)
							{
								if (this.objFuncConnect != null)
									this.objFuncConnect.EnableFdtEvents = false;
								retVal = true;
								this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnPreparedToReleaseCommunication);
							}
							else
							{
								this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Disconnect request could not be sent --> Queue is not empty");
								this.blnPrepareToReleaseCommunication = false;
								this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnPreparedToReleaseCommunication);
							}
						}
						break;
					default:
						this.DtmStatus_Error("IDtm::PrepareToReleaseCommunication: ");
						break;
				}
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::PrepareToReleaseCommunication - Done");
				return retVal;
			}
			catch (Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}

		bool IDtm.PrivateDialogEnabled(bool enabled)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::PrivateDialogEnabled");
				if (this.DtmStatus_ConfiguredPlus)
				{
					this.objDialogManager.IDtm_PrivateDialogEnabled = enabled;
					return true;
				}
				
				this.DtmStatus_Error("IDtm::PrivateDialogEnabled: ");
				return false;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// Waits one second. In CommunicationSet it then tears down the connect helper, the
		/// sequence manager and either the HART gateway or the applet's CServer link, destroys the
		/// CServer and returns to Configured. In any other status it logs and returns true only if
		/// no frame communication object is stored.
		/// </summary>
		bool IDtm.ReleaseCommunication()
		{
			bool retVal = false;
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::ReleaseCommunication - Begin");
			try
			{
				Thread.Sleep(1000);
				if (this.enmDtmCurrentStatus == DtmStatus.DtmIsCommunicationSet)
				{
					if (this.objFuncConnect != null)
					{
						this.objFuncConnect.Instance_Destroy();
						this.objFuncConnect = null;
					}

					if (this.objSequenceManager != null)
					{
						this.objSequenceManager.Instance_Destroy();
						this.objSequenceManager = null;
					}
								        
					// In SetCommunication, HART DTMs linked the CServer through the gateway and
					// others attached it directly to the applet, so exactly one of these links is
					// undone here.
					if(this.objHartGateway != null)
					{
						this.objHartGateway.Instance_Destroy();
						this.objHartGateway = null;
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Detach CServer/Applet");
						this.objPublics.objApplet.SetCServer(null);
					}

					this.objCServer.Destroy();
					this.objCServer = null;
					
					this.DtmStatus = DtmStatus.DtmIsConfigured;
					this.objApplicationManager.CollectGarbage();
					this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnFunctionChanged);
					retVal = true;
				}
				else
				{
					this.DtmStatus_Error("IDtm::ReleaseCommunication: ");
					if (this.objComm == null)
						retVal = true;
					else
						retVal = false;
				}
				// Runs on both branches, so the function list is refreshed for whatever status the
				// DTM now has.
				this.objApplicationManager.Update_FuncList();
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::ReleaseCommunication - Done");
				return retVal;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// The frame object is stored even when the call fails. In Configured the protocol-specific
		/// CServer is loaded and linked to the frame communication; HART protocols go through a new
		/// HART gateway, and other protocols attach the CServer to the applet. Only full success
		/// moves the status to CommunicationSet and returns true. A wrong status returns false
		/// without a status error.
		/// </summary>
		bool IDtm.SetCommunication(IFdtCommunication communication)
		{
			bool result = false;
			try
			{
				this.objComm = communication;
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::SetCommunication - Begin");
				this.InitStartAlwaysView();// Obtain GuiData Startalways view

				if (this.enmDtmCurrentStatus == DtmStatus.DtmIsConfigured)
				{
					// Load correct CServerDTM (HARTQserver or PROFIBUSQServer)
					if (!IDtm_SetCommunication_LoadCServer())
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtm::SetCommunication - Unable to load CServer !!!");
						return false;
					}

					this.objFdtCommunicationEvents = (IFdtCommunicationEvents)this.objCServer;
					// A null communication object is reported to the frame as an error message.
					// The method still returns true, with the status left at Configured.
					if (communication == null) 
					{
                        this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtm::SetCommunication - The IFdtCommunication object from the Frame Application is NULL !!!");
						this.DtmEvent_OnErrorMessage("IDtm::SetCommunication - The IFdtCommunication parameter from the Frame Application is NULL ");
						return true;
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm_SetCommunication: IFdtCommunication object is set as : " + communication.ToString());
						// Attach CServer to frame comm object
						if( objCServer.SetCommunication(communication) != GeneralCodes.S_OK )
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtm_SetCommunication: Cannot link CServer !");
							this.objCServer.Destroy();
							this.objCServer = null;
						}
						else
						{
							this.objCServer.SetSchemaPath(this.objFdtContainer.GetXmlSchemaPath());

							// Instantiate hart gateway object
							// Attach applet to HART gateway object or cserver object
							GeneralCodes objResult;
							switch (this.objDataManager.XML_GetProtocolId)
							{
								case DTGVariableProtocolGUID.cHART:
								case DTGVariableProtocolGUID.cHARTASP:
								case DTGVariableProtocolGUID.cHARTLONG:
								                                
									this.objHartGateway = new clsGatewayHART();
									this.objHartGateway.TkDispatcher = this;
									objResult = this.objHartGateway.Instance_Setup(this.objCServer);
									if (objResult != GeneralCodes.S_OK)
									{
										this.objHartGateway.Instance_Destroy();
									}
									break;
								default:
									objResult = this.objPublics.objApplet.SetCServer(this.objCServer);
									break;
							}

							// When the gateway or applet link fails, the CServer is detached from
							// the frame communication before it is destroyed, leaving the status
							// at Configured and the result false.
							if (objResult != GeneralCodes.S_OK)
							{
								this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtm_SetCommunication: Cannot link Applet");
								this.objCServer.SetCommunication(null);
								this.objCServer.Destroy();
								this.objCServer = null;
							}
							else
							{
								//Sets the correct variantitem for connect/disconnect with HART/PROFIBUS -> so you dont have to check this for every call
								this.objFuncConnect = new clsFunctionConnect();
								this.objFuncConnect.TkDispatcher = this;
								this.objFuncConnect.SpeclPrevilege = true;
								this.objPublics.objApplet.AppletItemManagerInstance.fncRegisterView(this.objFuncConnect);
								this.objFuncConnect.EnableFdtEvents = true;

								//Status is changed and IDtmEventsOnFunctionChanged Event is triggered
								this.DtmStatus = DtmStatus.DtmIsCommunicationSet;
								this.blnInitialSetCommunication = true;
								result = true;
								
								this.objApplicationManager.PrepareToReleaseCommunication = false;
								// This second OnFunctionChanged request comes after the one the
								// status setter already queued. If it runs while the debounce
								// timer in DtmEvent_OnFunctionChanged is still pending, it
								// collapses into the same single event.
								this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnFunctionChanged);
							}
						}
					}
				}
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::SetCommunication - Done");
				return result;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// In NewEnabled a supported language is only remembered in CountryCode, which InitNew and
		/// DtmLoad use later. In Configured, CommunicationSet and Running it is applied at once and
		/// the applet reloads its data. An unsupported language still reloads the applet and
		/// returns false. Online and all other statuses are rejected.
		/// </summary>
		bool IDtm.SetLanguage(int languageId)
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "clsTkDispatcher::IDtm_SetLanguage : Langauge ID = " + languageId.ToString());
			
			switch (this.DtmStatus)
			{
				case DtmStatus.DtmIsConfigured:
				case DtmStatus.DtmIsCommunicationSet:
				case DtmStatus.DtmIsNewEnabled:
				case DtmStatus.DtmIsRunning:

					// Before InitNew has created the data manager, this check accepts every id.
					if (this.IsLanguageSupported(languageId))
					{
						if (this.enmDtmCurrentStatus == DtmStatus.DtmIsNewEnabled)
						{
							this.objPublics.CountryCode = languageId;
							return true;
						}

						this.objApplicationManager.IDtm_SetLanguage(languageId);
						this.objPublics.objApplet.LoadFromDatabase();
						return true;
					}
					this.objPublics.objApplet.LoadFromDatabase();
					return false;

				case DtmStatus.DtmIsOnline:
					break;
			}
			
			this.DtmStatus_Error("IDtm::SetLanguage ");
			return false;
		}
		#endregion

		#region IDtm2 overriden
		/// <summary>
		/// Same as IDtm.Environment, but first reads the frame's FDT version through SetFrameInfo,
		/// which decides between the FDT 1.1 and 1.21 event styles. On this path a DTM loaded from
		/// storage moves to Running without reloading the applet.
		/// </summary>
		bool IDtm2.Environment2(String systemTag, IFdtContainer container, String frameInfo)
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::Environment2 - Begin");
			this.SetFrameInfo(frameInfo);

			bool result = this.IDtm_Environment_Init(systemTag, container);
			if(result)
			{
				switch (this.DtmStatus)
				{
					case DtmStatus.DtmIsNewCreated:
						this.DtmStatus = DtmStatus.DtmIsNewEnabled;
						if(this.objApplicationManager != null)
						{
							this.objApplicationManager.PrepareToRelease = false;
						}
						break;
					case DtmStatus.DtmIsExistingCreated:
						this.DtmStatus = DtmStatus.DtmIsRunning;
						if (this.objApplicationManager != null)
						{
							this.objApplicationManager.PrepareToRelease = false;
						}
						break;
					default:// Status is wrong, cannot continue
						result = false;
						this.DtmStatus_Error("IDtm::Environment2: ");
						break;
				}
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtm::Environment2 - Done");
			
			return result;
		}

		/// <summary>
		/// Takes the systemGuiLabel attribute from the SystemGuiLabel element; without that element
		/// an empty label is used. Before DtmLoad has created the application manager, the label is
		/// kept in Publics with nul characters and surrounding whitespace trimmed. After that it is
		/// passed to the application manager directly.
		/// </summary>
		bool IDtm2.SetSystemGuiLabel(String systemGuiLabel)
		{
			String strLabel = String.Empty;

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(systemGuiLabel);
			XmlNamespaceManager xmlnNamespaces = new XmlNamespaceManager(xmlDoc.NameTable);
			xmlnNamespaces.AddNamespace("SystemGuiLabel", "x-schema:DTMSystemGuiLabelSchema.xml");
			xmlnNamespaces.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
			const string xmlSearchPath= "//SystemGuiLabel:SystemGuiLabel";
				
			XmlElement objXmlElement= (XmlElement)xmlDoc.SelectSingleNode( xmlSearchPath, xmlnNamespaces);
			if (objXmlElement != null)
			{
				strLabel = this.objXMLHelper.Fetch_XmlAttributeValue(objXmlElement, "fdt:systemGuiLabel");
			}

			if (this.objApplicationManager == null)
			{
				this.objPublics.strSystemGUILabel = strLabel.Trim('\0').Trim();
				return true;
			}
			return this.objApplicationManager.IDtm_SetSystemGuiLabel(strLabel);
		}
		#endregion

		#region IDtmActiveXInformation overriden
		/// <summary>
		/// Both ActiveX queries use the same application manager lookup; the boolean selects the
		/// GUID (true) or the ProgId (false). Outside configured states, or on an exception, an
		/// empty string is returned.
		/// </summary>
		String IDtmActiveXInformation.GetActiveXGuid(String functionCall)
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Execute IDtmActivexInformation_GetActiveXGuid..");
			string retVal = String.Empty;
			try
			{
				if (this.DtmStatus_ConfiguredPlus)
				{
					retVal = this.objApplicationManager.IDtmActivexInformation_GetActivexProgId(functionCall, true);
				}
				else
				{
					this.DtmStatus_Error("IDtmActivexInformation::GetActiveXGuid ");
				}
				return retVal;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return retVal;
			}
		}

		String IDtmActiveXInformation.GetActiveXProgId(String functionCall)
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Execute IDtmActivexInformation_GetActivexProgId..");
			string retVal = String.Empty;
			try
			{
				if (this.DtmStatus_ConfiguredPlus)
				{
					retVal = this.objApplicationManager.IDtmActivexInformation_GetActivexProgId(functionCall, false);
				}
				else
				{
					this.DtmStatus_Error("IDtmActivexInformation::GetActivexProgId ");
				}
				return retVal;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return retVal;
			}
		}
		#endregion

		#region IDtmApplication overriden
		/// <summary>
		/// Forwards to the application manager in configured states; returns false otherwise or on
		/// any exception.
		/// </summary>
		bool IDtmApplication.ExitApplication(String invokeId)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Execute clsTkDispatcher::IDtmApplication_ExitApplication");
				if( this.DtmStatus_ConfiguredPlus )
				{
					return this.objApplicationManager.IDtmApplication_ExitApplication(invokeId);
				}
				else
				{
					this.DtmStatus_Error("IDtmApplication::ExitApplication ");
					return false;
				}
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " : " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// After a fixed two-second pause, parses the function call and lets the application
		/// manager open the view. The view reference it fills in is not used here.
		/// </summary>
		bool IDtmApplication.StartApplication(string invokeId, string functionCall, string windowTitle)
		{
			try
			{
				System.Threading.Thread.Sleep(2000);// timeout until fda was set
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Execute IDtmApplication::StartApplication: " + invokeId);
				bool result;
				if (this.DtmStatus_ConfiguredPlus)
				{
					XmlDocument fcXmlDoc = new XmlDocument();
					fcXmlDoc.LoadXml(functionCall);
					IView activeview = null;
					
					result = this.objApplicationManager.IDtmApplication_StartApplication(ref invokeId, ref fcXmlDoc, ref windowTitle, ref activeview, true);
					if (result == false)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmApplication::StartApplication failed");
					}
				}
				else
				{
					result = false;
					this.DtmStatus_Error("IDtmApplication::StartApplication ");
				}
				return result;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}

		#endregion

		#region IDtmChannel overriden
		/// <summary>
		/// Builds a channel collection from the data manager's channels, keyed by channel id. A
		/// wrong status is only logged and the channels are still returned. With no data manager or
		/// no channels an empty collection is returned; an exception returns null.
		/// </summary>
		IFdtChannelCollection IDtmChannel.GetChannels()
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Execute IDtmChannel::GetChannels");
			
			try
			{
				IFdtChannelCollection objFdtChannelCollection= new DTGFDTCollection();

				if (this.DtmStatus_RunningPlus == false)
				{
					this.DtmStatus_Error("IDtmChannel::GetChannels ");
				}
				if (this.objDataManager != null)
				{
					ArrayList arrDataManagerChannel = this.objDataManager.IDtmChannel_GetChannels();
					if (arrDataManagerChannel != null)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "privMgrData.IDtmChannel_GetChannels.Count = " + arrDataManagerChannel.Count);
						if (arrDataManagerChannel.Count > 0)
						{
							IChannelSet objFdtChannelSet = new DTGFDTCollection();
							foreach (clsDataManagerChannel objDataManagerChannel in arrDataManagerChannel)
							{
								object objkey = objDataManagerChannel.Channel_Id;
								this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Adding channel to collection = " + objDataManagerChannel.Channel_Name);
								objFdtChannelSet.Add(objDataManagerChannel, objkey);
							}

							objFdtChannelCollection = (IFdtChannelCollection)objFdtChannelSet;
						}
					}
				}
				else
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmChannels::GetChannels - Data management has been already unloaded");
				}
				return (objFdtChannelCollection);
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return null;
			}
		}
		#endregion

		#region IDtmInformation overriden
		/// <summary>
		/// Returns the deployment's DTM information XML with empty default namespace declarations
		/// (xmlns="") removed. Outside the enabled states it returns an empty string.
		/// </summary>
		String IDtmInformation.GetInformation()
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmInformation::GetInformation");
				if (this.DtmStatus_EnabledPlus)
				{
					StringBuilder outputBuffer = new StringBuilder(this.objDeployment.Fetch_DtmInformationXml().OuterXml);
					outputBuffer = outputBuffer.Replace(@"xmlns=""""", "");

					return outputBuffer.ToString();
				}
				
				this.DtmStatus_Error("IDtmInformation::GetInformation");
				return String.Empty;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return String.Empty;
			}
		}
		#endregion

		#region IDtmInformation2 overriden
		/// <summary>
		/// Reads the DtmDeviceType element from the request, extracts product code, device type and
		/// revision, and asks the deployment for identification XML for the HART or PROFIBUS
		/// protocol ids. Returns null when the element is missing, the criteria cannot be read or
		/// the protocol is any other; malformed request XML throws to the caller.
		/// </summary>
		String IDtmInformation2.GetDeviceIdentificationInformation(String request, String protocolId)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(request);
			XmlNamespaceManager xmlnNamespaces = new XmlNamespaceManager(xmlDoc.NameTable);
			xmlnNamespaces.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
			xmlnNamespaces.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");
		
			XmlElement objXmlElement= (XmlElement) xmlDoc.SelectSingleNode("//fdt:DtmDeviceType", xmlnNamespaces);
			if (objXmlElement != null)
			{
				string deviceType=String.Empty;
				string productCode=String.Empty;
				string productRevision=String.Empty; 

				if (this.objDeployment.Fetch_DeviceType_Criteria(objXmlElement, ref productCode , ref deviceType , ref productRevision))
				{
					switch(protocolId)
					{
						case DTGVariableProtocolGUID.cHART:
						case DTGVariableProtocolGUID.cHARTASP:
						case DTGVariableProtocolGUID.cHARTLONG:
							return this.objDeployment.Fetch_Protocol_Specific_DeviceIdentificationXml(productCode, deviceType, productRevision, protocolId );
						case DTGVariableProtocolGUID.cPROFI:	
						case DTGVariableProtocolGUID.cPROFIGLB:	
							return this.objDeployment.Fetch_Protocol_Specific_DeviceIdentificationXml(productCode, deviceType, productRevision, protocolId );
						default:// Unknown Protocol
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR,
								"IDtmInformation2.GetDeviceIdentificationInformation - \r\n                                    Requested Protocol not supported: " +
								protocolId);
							return null;
					}
				}
				else
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR,
						"IDtmInformation2.GetDeviceIdentificationInformation - \r\n                                    The Device Type Information provided is faulty!");
					return null;
				}
			}
			return null;
		}
		#endregion

		#region IDtmOnlineParameter overriden
		/// <summary>
		/// Waits 200 ms, then first tries to remove a still-queued upload or download event with
		/// this invoke id. Only if none was queued does it ask the running sequence to cancel.
		/// </summary>
		bool IDtmOnlineParameter.CancelAction(String invokeId)
		{
			System.Threading.Thread.Sleep(200);
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineParameter::CancelAction");
				bool result = false;

				if (this.DtmStatus_OnlineFunctionsAllowedWithoutLock)
				{
					if (this.objPublics.objEventManager.CancelEvent(DelegateId.onUploadDownloadFinishedDelegate, invokeId))
					{
						result = true;// Event is not executed yet, removing event was successful --> no further effort!
					}
					else
					{
						if (this.objSequenceManager != null)
							result = this.objSequenceManager.IDtmOnlineParameter_CancelAction(invokeId);
						else
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmOnlineParameter::CancelAction: No active sequence available");
					}
				}
				else
				{
					this.DtmStatus_Error("IDtmOnlineParameter::CancelAction: ");
				}
				return result;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// Queues a download on the event manager and returns true before it runs; completion
		/// arrives through privMgrSequence_OnDownloadFinished. It requires communication to be set,
		/// an unlocked dataset, no other frame sequence running and, during Easy Setup, the Easy
		/// Setup download invoke id.
		/// </summary>
		bool IDtmOnlineParameter.DownloadRequest(String invokeId, String parameterPath)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineParameter::DownloadRequest");

				bool result = false;
				if (this.DtmStatus_OnlineFunctionsAllowedWithLock)
				{
					// During Easy Setup only the application manager's own download invoke id gets
					// through; frame downloads are refused with false.
					if (this.blnIsEasySetupActive == false || (this.blnIsEasySetupActive && this.objApplicationManager.strEasySetupDownloadInvokeID.Equals(invokeId)))
					{
						if (this.objSequenceManager == null)
						{
							this.objSequenceManager = new clsSequenceManager();
							this.objSequenceManager.TkDispatcher = this;
						}

						// A non-empty InvokeId on the sequence manager means a frame sequence is
						// still running, so the download is refused.
						if (this.objSequenceManager.InvokeId.Equals(String.Empty))
						{
							this.objPublics.objEventManager.AddEvent(new onUploadDownloadFinishedEventHandler(this.objSequenceManager.IDtmOnlineParameter_DownloadRequest), null,DelegateId.onUploadDownloadFinishedDelegate, new object[] { invokeId, parameterPath });
							result = true;
						}
						else
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmOnlineParameter::DownloadRequest: Another sequence started by frame application is already running");
						}
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmOnlineParameter::DownloadRequest: - Not allowed with Easy Setup");
					}
				}
				else
				{
					this.DtmStatus_Error("IDtmOnlineParameter::DownloadRequest: ");
				}
				return result;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// Same status and Easy Setup gating as DownloadRequest but without the lock check. The
		/// upload is queued and completion arrives through privMgrSequence_OnUploadFinished.
		/// </summary>
		bool IDtmOnlineParameter.UploadRequest(String invokeId, String parameterPath)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineParameter::UploadRequest");
				bool result = false;			
				if (this.DtmStatus_OnlineFunctionsAllowedWithoutLock)
				{
					if (this.blnIsEasySetupActive == false || (this.blnIsEasySetupActive && this.objApplicationManager.strEasySetupUploadInvokeID.Equals(invokeId)))
					{
						if (this.objSequenceManager == null)
						{
							this.objSequenceManager = new clsSequenceManager();
							this.objSequenceManager.TkDispatcher = this;
						}

						this.objPublics.objEventManager.AddEvent(new onUploadDownloadFinishedEventHandler(this.objSequenceManager.IDtmOnlineParameter_UploadRequest), null,DelegateId.onUploadDownloadFinishedDelegate, new object[] { invokeId, parameterPath });
						result = true;
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmOnlineParameter::UploadRequest: - Not allowed with Easy Setup");
					}
				}
				else
				{
					this.DtmStatus_Error("IDtmOnlineParameter::UploadRequest: ");
				}
				return result;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}
		#endregion

		#region IDtmParameter overriden
		/// <summary>
		/// Returns the data manager's parameter XML after text cleanup: empty default namespace
		/// declarations are removed, and the fdt namespace declaration on DtmDeviceType is
		/// stripped. The result is reparsed with the data cache's schemas. Reparsing succeeds only
		/// if an ancestor element still declares the fdt prefix; otherwise the catch returns an
		/// empty string.
		/// </summary>
		String IDtmParameter.GetParameters(String parameterPath)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDTMPARAMETER::GETPARAMETERS");
				switch(enmDtmCurrentStatus)
				{
					case DtmStatus.DtmIsConfigured:
					case DtmStatus.DtmIsCommunicationSet:
					case DtmStatus.DtmIsGoingOnline:
					case DtmStatus.DtmIsGoingOffline:
					case DtmStatus.DtmIsOnline:
						if (this.objDataManager == null)
						{
							return String.Empty;
						}
						String outputBuffer = this.objDataManager.IDtmParameterExt_GetParameters(parameterPath).OuterXml;
						//THIS IS REQUIRED COZ IT IS THE CONSTRAINT GIVEN IN FDT 1.1
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Repairing XML Data cache");
						outputBuffer = outputBuffer.Replace(@"xmlns=""""", "");

						outputBuffer = outputBuffer.Replace(
							@"<fdt:DtmDeviceType xmlns:fdt=""x-schema:FDTDataTypesSchema.xml""",
							"<fdt:DtmDeviceType");
							

						XmlDocument xmlDoc = new XmlDocument();
						xmlDoc.Schemas = objDataManager.objXmlDataCache.Schemas;

						xmlDoc.LoadXml(outputBuffer);
						this.objXMLHelper.XML_Trace(ref xmlDoc, "TestReplace");
						
						return xmlDoc.OuterXml;
					default:
						this.DtmStatus_Error("IDtmParameter.GetParameters");
						return String.Empty;
				}
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return String.Empty;
			}
		}

		/// <summary>
		/// Observers can never set parameters. The update runs only when the dataset is not locked
		/// and the EWAR counter can be incremented, and the counter is decremented again
		/// afterwards. A successful update is saved to the database immediately only when all DTM
		/// user interfaces are closed. The parameters are then marked transient, either
		/// validModified or invalidModified.
		/// </summary>
		bool IDtmParameter.SetParameters(String parameterPath, String FdtXmlDocument)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmParameter::SetParameters");
				bool result = false;
				if (this.objPublics.enmFdtUserLevel == FdtUserLevel.UserObserve)
					return result;
				
				if (this.objDataManager != null)
				{
					if(!objDataManager.ViewHelper_StatusLocked)
					{
						if (this.objEWAR.IncrementEWAR("IDtmParameter_SetParameters "))
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmParameter::SetParameters - parameterPath : " + parameterPath);
							this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmParameter::SetParameters - FdtXmlDocument : " + FdtXmlDocument);

							XmlDocument xmlDoc = new XmlDocument();
							xmlDoc.LoadXml(FdtXmlDocument);

							result = this.objDataManager.IDtmParameterExt_SetParameters(parameterPath, xmlDoc);
							// Example: the update succeeds but SaveToDatabase fails, so the state
							// becomes invalidModified. If the update succeeds while a user
							// interface is open, no save happens and the state stays
							// validModified.
							String strParameterState = result ? "validModified" : "invalidModified";
							String strStateStorage = "transient";
							
							if (result)
							{
								if (this.objApplicationManager.Status_AllGUIsClosed == true)//Save into  The DB only if MDI is closed.
								{
									GeneralCodes retCde = this.objPublics.objApplet.SaveToDatabase("");
									if (retCde == GeneralCodes.S_OK)
									{
										strParameterState = "validModified";
									}
									else// Failed to save data because some other external application was accessing the dataset
									{
										strParameterState = "invalidModified";
									}
								}
							}
							
							// Update state of modified parameter in local transient datastorage
							this.blnSetParameterSave = true;// for not reverting back to default if there is no progress call back
							this.objDataManager.IDtmParameterExt_SetParameterStates (strStateStorage, strParameterState);
							this.objEWAR.DecrementEWAR("clsTkDispatcher.SetParameters");
						}
						else
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error Dataset locked!");
						}
					}
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmParameter::SetParameters result : " + result);
				}
				return result;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}
		#endregion

		#region IFdtCommunicationEvents overriden
		/// <summary>
		/// Communication events are forwarded to the CServer that SetCommunication stored as the
		/// event sink. Before a CServer has been loaded they are dropped.
		/// </summary>
		void IFdtCommunicationEvents.OnAbort(string communicationReference)
		{
			if (this.objFdtCommunicationEvents != null)
				this.objFdtCommunicationEvents.OnAbort(communicationReference);
		}

		void IFdtCommunicationEvents.OnConnectResponse(string invokeId, string response)
		{
			if (this.objFdtCommunicationEvents != null)
				this.objFdtCommunicationEvents.OnConnectResponse(invokeId, response);
		}

		void IFdtCommunicationEvents.OnDisconnectResponse(string invokeId, string response)
		{
			if (this.objFdtCommunicationEvents != null)
				this.objFdtCommunicationEvents.OnDisconnectResponse(invokeId, response);
		}

		void IFdtCommunicationEvents.OnTransactionResponse(string invokeId, string response)
		{
			if (this.objFdtCommunicationEvents != null)
				this.objFdtCommunicationEvents.OnTransactionResponse(invokeId, response);
		}

		/// <summary>
		/// Forwarded only by casting the sink to IFdtCommunicationEvents2; a CServer without that
		/// interface makes the cast throw.
		/// </summary>
		void IFdtCommunicationEvents2.OnConnectResponse2(string invokeId, string parentInformation, string response)
		{
			if (this.objFdtCommunicationEvents != null)
				((IFdtCommunicationEvents2)this.objFdtCommunicationEvents).OnConnectResponse2(invokeId, parentInformation, response);
		}
		#endregion

		#region IFdtEvents overriden
		void IFdtEvents.OnChildParameterChanged(string systemTag)
		{
		}

		/// <summary>
		/// After the status and system tag checks, the data manager is told that userName holds the
		/// lock, the name is kept for later error messages, and the EWAR counter is put into its
		/// waiting state. The instance write treats that state as locked by another DTM.
		/// </summary>
		void IFdtEvents.OnLockDataSet(string systemTag, string userName)
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IFdtEvents_OnLockDataSet");
			if (this.IFdtEventsHelper_CheckStatus("IFdtEvents::OnlockDataSet", systemTag))
			{
				this.objDataManager.IFdtEvents_OnLockDataSet(userName);
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "EWAR - OnLockDataset: locked already by " + userName);
				this.strUserWhoHasLockedDataSet = userName;
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "clsTKDispatcher.IFdtEvents_OnLockDataSet.. Resetting EWAR flag to -1 ..");
				this.objEWAR.SetDTMWait();
			}
		}

		/// <summary>
		/// Only events for this DTM's own system tag are applied. Malformed parameter XML is logged
		/// and ignored.
		/// </summary>
		void IFdtEvents.OnParameterChanged(string systemTag, string parameter)
		{
			try
			{
				if (this.IFdtEventsHelper_CheckStatus("IFdtEvents::OnParameterChanged", systemTag))
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IFdtEvents.OnParameterChanged input parameter;");
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, parameter.ToString());
					XmlDocument xmlDoc = new XmlDocument();
					try
					{
						xmlDoc.LoadXml(parameter);
					}
					catch (Exception parameterReadEx)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, parameterReadEx.Message + " : " + parameterReadEx.StackTrace);
						return;
					}
					this.objDataManager.IFdtEvents_OnParameterChanged(xmlDoc);
				}
			}
			catch (Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " : " + objException.StackTrace);
			}
		}

		/// <summary>
		/// Returns true only when the event passed the status and tag check. The data manager's
		/// lock is then released and the EWAR counter is set ready.
		/// </summary>
		bool IFdtEvents.OnUnlockDataSet(string systemTag, string userName)
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IFdtEvents_OnUnlockDataSet");
			bool result = false;
			if (this.IFdtEventsHelper_CheckStatus("IFdtEvents::OnUnlockDataSet", systemTag))
			{
				result = true;
				this.objDataManager.IFdtEvents_OnUnlockDataSet(userName);
				this.objEWAR.SetDTMReady();
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "clsTKDispatcher.IFdtEvents_OnUnLockDataSet.. Resetting EWAR flag to 0..");
			}
			return result;
		}
		#endregion

		#region IDtmImportExport overriden
		/// <summary>
		/// Only planning engineers may export. The exported string is written through a
		/// StreamWriter into a fixed buffer sized to its character length, and the whole buffer is
		/// written to the COM stream. Stat is used only to log whether the stream size matches the
		/// buffer.
		/// </summary>
		bool IDtmImportExport.Export(UCOMIStream stream)
		{
			try
			{
				if (this.objPublics.enmFdtUserLevel != FdtUserLevel.UserPlanningEngineer)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmImportExport.Export() - failed - Not allowed for " + this.objPublics.enmFdtUserLevel.ToString());
					return false;
				}
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmImportExport.Export() started ");

				String strExportData = null;
				if (!this.objDataManager.IDtmExport_Data(ref strExportData))
				{
					return false;
				}

				byte[] arrBuffer = new byte[strExportData.Length];
				MemoryStream objMemoryStream = new MemoryStream(arrBuffer);
				StreamWriter objWriter = new StreamWriter(objMemoryStream);
				objWriter.Write(strExportData);
				objWriter.Flush();
				objWriter.Close();

				stream.Write(arrBuffer, arrBuffer.Length, IntPtr.Zero);

				STATSTG objStatistics;
				stream.Stat(out objStatistics, 0);
				if (objStatistics.cbSize == arrBuffer.Length)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmImportExport.Export() : Done");
				}
				else
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmImportExport.Export() : Was not complete...");
				}
				objWriter.Dispose();
				return true;
			}
			catch (Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmImportExport.Export() failed : " + objException.Message + " : " + objException.StackTrace);
				return false;
			}
		}
		#endregion

		#region IDtmDiagnosis overriden
		/// <summary>
		/// Offline comparison with the peer DTM chosen by InitCompare. The peer's dataset arrives
		/// as parallel name and value arrays and is rebuilt into DatasetItem entries. This DTM's
		/// dataset is sent through the peer's GetDummyDataset and rebuilt the same way. Items are
		/// compared by position: where this DTM's parameter name is set and equals the peer's name
		/// at the same index, the values must match.
		/// </summary>
		bool IDtmDiagnosis.Compare()
		{
			if (this.DtmStatus_PreOnlineFunctionsAllowed)
			{
				if (this.objDTMInstance == null)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.Compare : The another instance of DTM is not initialized.");
					return false;
				}

				DatasetItem[] arrOtherDataset = null;
				DatasetItem[] arrOwnDataset = null;
				int count = 0;
				String[] arrParameterNames = null;
				String[] arrParameterValues = null;

				try
				{
					this.objDTMInstance.GetDTMDataset(ref arrParameterNames, ref arrParameterValues, ref count);
					arrOtherDataset = new DatasetItem[count];
					for (int index = 0; index < count; index++)
					{
						arrOtherDataset[index].Parameter = arrParameterNames[index];
						arrOtherDataset[index].Value = arrParameterValues[index];
					}
				}
				catch (Exception objException)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.Compare : Unable to obtain Dataset from the referred StartAlwaysView.");
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.Compare : . " + objException.Message + " : " + objException.StackTrace);
					return false;
				}

				if (this.GetDTMDataset(ref arrOwnDataset))
				{
					try
					{
						count = arrOwnDataset.GetUpperBound(0);
						arrParameterNames = new String[count];
						arrParameterValues = new String[count];
						for (int index = 0; index < count; index++)
						{
							arrParameterNames[index] = arrOwnDataset[index].Parameter;
							arrParameterValues[index] = arrOwnDataset[index].Value;
						}

						this.objDTMInstance.GetDummyDataset(ref arrParameterNames, ref arrParameterValues, ref count);

						arrOwnDataset = new DatasetItem[count];
						for (int index = 0; index < count; index++)
						{
							arrOwnDataset[index].Parameter = arrParameterNames[index];
							arrOwnDataset[index].Value = arrParameterValues[index];
						}
					}
					catch (Exception objException)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.Compare :Error inside com helper loop.");
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.Compare : . " + objException.Message + " : " + objException.StackTrace);
						return false;
					}

					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmDiagnosis.Compare : Comparing Dataset from both DTMs.");
					try
					{
						bool result = true;
						// If the peer array is shorter, the index access throws and the catch
						// returns false. Example: names A,B with values 1,2 against A,B with 1,3
						// stop at index 1 and return false.
						int index = arrOwnDataset.GetLowerBound(0);
						while (index <= arrOwnDataset.GetUpperBound(0))
						{
							String strOwnParameter = arrOwnDataset[index].Parameter;
							String strOwnValue = arrOwnDataset[index].Value;
							String strOtherParameter = arrOtherDataset[index].Parameter;
							String strOtherValue = arrOtherDataset[index].Value;

							if (!String.IsNullOrEmpty(strOwnParameter) && strOwnParameter.Equals(strOtherParameter))
							{
								if (!strOwnValue.Equals(strOtherValue))
								{
									this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.Compare - inside not equal loop returning false");
									this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.Compare - Currrnt parameter value = " + strOwnValue + ":");
									this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.Compare - Other   parameter value = " + strOtherValue + ":");
									result = false;
									// Jumping to the upper bound lets the following increment end
									// the loop after the first mismatch.
									index = arrOwnDataset.GetUpperBound(0);
								}
							}
							index++;
						}
						return result;
					}
					catch (Exception objException)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.Compare - Looping Error: " + objException.Message + objException.StackTrace);
						return false;
					}
				}
				else
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.Compare : Unable to obtain Dataset from the StartAlwaysView.");
					return false;
				}
			}
			else
			{
				this.DtmStatus_Error("IDtmDiagnosis.Compare ");
				return false;
			}
		}

		/// <summary>
		/// Remembers the system tag for ReleaseCompare and asks the container's topology for that
		/// DTM. The call is refused while a previous peer is still held. The peer must use the same
		/// StartAlwaysView name; otherwise false is returned, with the peer still stored until
		/// ReleaseCompare.
		/// </summary>
		bool IDtmDiagnosis.InitCompare(string systemTag)
		{
			try
			{
				if (this.DtmStatus_PreOnlineFunctionsAllowed)
				{
					this.strSystemtag = systemTag;
					if (this.objDTMInstance != null)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.InitCompare : Another Compare sequence is already in progress.");
						return false;
					}

					this.objDTMInstance = (ITkDispatcher)((IFdtTopology)this.objFdtContainer).GetDtmForSystemTag(systemTag);
					if (this.objDTMInstance != null)
					{
						if (this.StartAlwaysViewName.Equals(this.objDTMInstance.StartAlwaywsViewName()))
							return true;
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.InitCompare : The DTM type does not match with current instance.");
						return false;
					}
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.InitCompare : unable to obtain the DTM instance via FDTContainer.GetDtmForSystemTag(systemTag). ");
					return false;
				}
				this.DtmStatus_Error("IDtmDiagnosis.InitCompare ");
				return false;
			}
			catch (Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " : " + objException.StackTrace);
				this.objDTMInstance = null;
				this.strSystemtag = null;
				return false;
			}
		}

		/// <summary>
		/// Gives the peer back through the topology using the stored tag. The references are
		/// cleared only when the container confirms the release, or on an exception.
		/// </summary>
		bool IDtmDiagnosis.ReleaseCompare()
		{
			try
			{
				if (((IFdtTopology)this.objFdtContainer).ReleaseDtmForSystemTag(this.strSystemtag))
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmDiagnosis.ReleaseCompare : DTM instance released successfully via FDTContainer.ReleaseDtmForSystemTag(systemTag). ");
					this.strSystemtag = null;
					this.objDTMInstance = null;
					return true;
				}
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmDiagnosis.ReleaseCompare : unable to release the DTM instance via FDTContainer.ReleaseDtmForSystemTag(systemTag). ");
				return false;
			}
			catch (Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " : " + objException.StackTrace);
				this.objDTMInstance = null;
				this.strSystemtag = null;
				return false;
			}
		}

		/// <summary>
		/// Asks the StartAlwaysView to verify the dataset and marks the parameters validModified or
		/// invalidModified in the current state storage. It then notifies other DTMs synchronously,
		/// not through the event queue. Returns false without any change if the view cannot be
		/// obtained.
		/// </summary>
		bool IDtmDiagnosis.Verify()
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmDiagnosis.Verify - Begin");
			if (this.InitStartAlwaysView())
			{
				bool result = this.objStartAlwaysView.VerifyDataset();
				if (!result)
				{
					this.objDataManager.IDtmParameterExt_SetParameterStates(this.objDataManager.IDtmParameterExt_StateStorage, "invalidModified");
				}
				else
				{
					this.objDataManager.IDtmParameterExt_SetParameterStates(this.objDataManager.IDtmParameterExt_StateStorage, "validModified");
				}
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmDiagnosis.Verify  - Sending OnParameterChanged ");
				this.privAsyncHelper_IDtmEvents_OnParameterChanged();
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmDiagnosis.Verify  - Done");
				return result;
			}
			return false;
		}

		private void ForComparedtmInspector()
		{
		}

		private void ForComparedtmInspectorCallback(IAsyncResult ar)
		{
			// Completes an asynchronous call started with this callback, taking the delegate from
			// AsyncState.
			dtmInspectorDelegate objInspectorDelegate = (dtmInspectorDelegate)ar.AsyncState;
			objInspectorDelegate.EndInvoke(ar);
		}
		#endregion

		#region IDtmOnlineDiagnosis overriden
		/// <summary>
		/// Sleeps four seconds, then compares only if the last upload succeeded, communication is
		/// set or online, and no error is recorded in strPreviousErrorToFrame. The
		/// DTMOnlineCompareSchema result document is built on every path, so a refused comparison
		/// still returns a document, built with result false. Only exceptions return an empty
		/// string.
		/// </summary>
		String IDtmOnlineDiagnosis.Compare()
		{
			try
			{
				bool result = true;
				DatasetComparisonStatusFlag enmComparisonStatus = DatasetComparisonStatusFlag.equal;
				// Fixed-size status array passed by ref to the view, which may replace it.
				StatusInformation[] arrStatusInfo = new StatusInformation[10];

				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Resetting the error sent to Frame to check this after connect request");
				Thread.Sleep(4000);
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineDiagnosis.Compare - DTM Status is ..." + this.enmDtmCurrentStatus.ToString());
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineDiagnosis.Compare - " + strPreviousErrorToFrame);
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineDiagnosis.Compare - " + this.enmDtmCurrentStatus.ToString());

				if (this.blnPreviousUploadSuccess
					&& (this.enmDtmCurrentStatus == DtmStatus.DtmIsCommunicationSet
						|| this.enmDtmCurrentStatus == DtmStatus.DtmIsOnline
						|| this.enmDtmCurrentStatus == DtmStatus.DtmIsGoingOffline
						|| this.enmDtmCurrentStatus == DtmStatus.DtmIsGoingOnline)
					&& String.IsNullOrEmpty(strPreviousErrorToFrame))
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineDiagnosis.Compare - Initilaizing StartAlwaysView");
					if (this.InitStartAlwaysView())
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineDiagnosis.Compare - InitStartAlwaysView");
						result = this.objStartAlwaysView.CompareOnlineDiagnosisDataset(ref enmComparisonStatus, ref arrStatusInfo);
					}
					else
						result = false;
				}
				else
				{
					result = false;
				}

				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "CompareOnlineDiagnosisDataset done");
				XmlDocument xmlDoc = null;
				XmlElement xmlRoot = null;
				this.objXMLHelper.Create_XMLDom_Fdt(ref xmlDoc, ref xmlRoot);
				this.objXMLHelper.Set_XmlNameSpace(ref xmlRoot, "", "x-schema:DTMOnlineCompareSchema.xml");
				this.objXMLHelper.Set_XmlNameSpace(ref xmlRoot, "fdt", "x-schema:FDTDataTypesSchema.xml");
				XmlElement xmlResult = this.objXMLHelper.IDtmDiagnosis_OnlineCompare_Result(ref xmlDoc, result, enmComparisonStatus, arrStatusInfo, this.objDataManager.XML_DeviceTagName);
				xmlRoot.AppendChild(xmlResult);
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineDiagnosis.Compare - Returning Xml :" + xmlDoc.OuterXml);
				this.objXMLHelper.XML_Trace(ref xmlDoc, "IDtmOnlineDiagnosis.Compare");
				return xmlDoc.OuterXml;
			}
			catch (Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_WARNING, "Exception in online compare-" + objException.Message + "--" + objException.StackTrace);
				return String.Empty;
			}
		}

		/// <summary>
		/// Signals objWaitHandle when the connect helper reports completion.
		/// </summary>
		private void objFuncConnect_FunctionConnect_Done(GeneralCodes returnval)
		{
			this.objWaitHandle.Set();
		}

		/// <summary>
		/// In CommunicationSet a connect request is sent first, without waiting for it. In the
		/// going-online and online states the view is asked for the device status directly. An
		/// empty string means the status is wrong, the view is missing or the query failed;
		/// otherwise a DTMDeviceStatusSchema document is returned.
		/// </summary>
		String IDtmOnlineDiagnosis.GetDeviceStatus()
		{
			bool result = false;
			DeviceStatusFlag enmDeviceStatus = default(DeviceStatusFlag);
			StatusInformation[] arrStatusInfo = new StatusInformation[10];

			switch (this.enmDtmCurrentStatus)
			{
				case DtmStatus.DtmIsCommunicationSet:
				case DtmStatus.DtmIsGoingOnline:
				case DtmStatus.DtmIsOnline:
					if (this.enmDtmCurrentStatus == DtmStatus.DtmIsCommunicationSet)
					{
						if (this.objFuncConnect.Connect() == GeneralCodes.S_OK)
							this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineDiagnosis.GetDeviceStatus - Connect request success");
						else
							this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineDiagnosis.GetDeviceStatus - Connect request failed...");
					}
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmOnlineDiagnosis.GetDeviceStatus ");
					if (this.InitStartAlwaysView())
						result = this.objStartAlwaysView.GetOnlineDeviceStatus(ref enmDeviceStatus, ref arrStatusInfo);
					break;
				default:
					this.DtmStatus_Error("IDtmOnlineDiagnosis.GetDeviceStatus :");
					break;
			}

			if (!result)
				return String.Empty;

			XmlDocument xmlDoc = null;
			XmlElement xmlRoot = null;
			this.objXMLHelper.Create_XMLDom_Fdt(ref xmlDoc, ref xmlRoot);
			this.objXMLHelper.Set_XmlNameSpace(ref xmlRoot, "", "x-schema:DTMDeviceStatusSchema.xml");
			this.objXMLHelper.Set_XmlNameSpace(ref xmlRoot, "fdt", "x-schema:FDTDataTypesSchema.xml");
			XmlElement xmlResult = this.objXMLHelper.IDtmDiagnosis_GetDeviceStatus_Result(ref xmlDoc, enmDeviceStatus, arrStatusInfo);
			xmlRoot.AppendChild(xmlResult);
			this.objXMLHelper.XML_Trace(ref xmlDoc, "IDtmOnlineDiagnosis.GetDeviceStatus");
			return xmlDoc.OuterXml;
		}
		#endregion

		#region IDtmSingleInstanceDataAccess
		/// <summary>
		/// Loads the item list file named in the device description. The $InstalledPath$\
		/// placeholder is replaced with the full path of the installation root. The loaded
		/// document is cached; the single-instance read and write calls depend on it being loaded
		/// first.
		/// </summary>
		String IDtmSingleInstanceDataAccess.GetItemList()
		{
			String WrapperfilePath =  String.Empty;
			if (this.objDataManager.XML_FdtVariable_Read("&&private_Wrapper&&SingleInstanceDataAccessfile", ref WrapperfilePath))
			{
				DirectoryInfo objDir = new DirectoryInfo(this.objPublics.objDlg.GetInstallationRoot);
				WrapperfilePath = WrapperfilePath.Replace(@"$InstalledPath$\",objDir.FullName);
				// The check runs after the replace, so only an empty configured value is rejected
				// here. A path that does not exist also returns an empty string and leaves any
				// earlier cached document in place.
				if (WrapperfilePath != String.Empty)
				{
					if (File.Exists(WrapperfilePath))
					{
						this.objXmlDocSingleInstanceAccessInfo = new XmlDocument();
						this.objXmlDocSingleInstanceAccessInfo.Load(WrapperfilePath);
						return this.objXmlDocSingleInstanceAccessInfo.OuterXml;
					}
				}
			}
			return String.Empty;
		}

		/// <summary>
		/// Requires the cached instance item list and a configured or connected status. The
		/// selection is mapped to dataset items, filled from the StartAlwaysView and written back
		/// into the same request document. Any failing step returns an empty string.
		/// </summary>
		String IDtmSingleInstanceDataAccess.Read(String itemSelectionList)
		{
			bool result;
			DatasetItem[] arrDataSet = new DatasetItem[1];

			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmSingleInstanceDataAccess.Read ");

			if (this.objXmlDocSingleInstanceAccessInfo == null)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Read: The internal SingleInstancexml Datacache is empty!! ");
				return String.Empty;
			}

			switch (this.enmDtmCurrentStatus)
			{
				case DtmStatus.DtmIsConfigured:
				case DtmStatus.DtmIsCommunicationSet:
				case DtmStatus.DtmIsGoingOnline:
				case DtmStatus.DtmIsGoingOffline:
				case DtmStatus.DtmIsOnline:
					// Obtain GuiData Startalways view
					if (this.InitStartAlwaysView())	
					{
						XmlDocument xmlDoc = new XmlDocument();
						xmlDoc.LoadXml(itemSelectionList);

						result = this.objXMLHelper.Fetch_Dataset_from_DTMItemSelectionListXml(this.objXmlDocSingleInstanceAccessInfo,
						                                                                      xmlDoc,
						                                                                      ref arrDataSet);
						if (result == true)
						{
							result = this.objStartAlwaysView.FetchDatasetforSingleDataAccess(ref arrDataSet, SingleDataAccessType.Instance_Read);
							if (result == true)
							{
								StatusInformation[] arrStatus = new StatusInformation[1];
								result = this.objXMLHelper.Write_Dataset_to_DTMItemListXml(this.objXmlDocSingleInstanceAccessInfo, ref xmlDoc, arrDataSet, arrStatus, SequenceResult.True);
								if (result == true)
								{
									String outputBuffer = xmlDoc.OuterXml;
									
									// Renames Variant elements to the fdt prefix by text
									// replacement, then reparses. The reparse throws to the caller
									// if the document does not declare the fdt prefix.
									outputBuffer = outputBuffer.Replace("<Variant", "<fdt:Variant");
									outputBuffer = outputBuffer.Replace("</Variant", "</fdt:Variant");

									xmlDoc.LoadXml(outputBuffer);

									return (xmlDoc.OuterXml);
								}
								else
								{
									this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Read: Unable to write the Dataset to the output xml");
								}
							}
							else
							{
								this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Read: Unable to fetch the Dataset from the StartAlwaysView ");
							}
						}
						else
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Read: Unable to read the Dataset from the input xml");
						}
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Read: Unable to fetch StartAlwaysView ");
					}
					return (String.Empty);
				default:
					break;
			}
			this.DtmStatus_Error("IDtmSingleInstanceDataAccess.Read:");
			return String.Empty;
		}

		/// <summary>
		/// Writes parameters into the instance dataset. If another DTM holds the lock (negative
		/// EWAR), every item is reported as DatasetLock_Failed, the frame receives the lock error
		/// and that XML is returned. Otherwise EWAR is incremented around the verify-and-update
		/// through the StartAlwaysView and the database save. If the increment fails, the items are
		/// reported as DatasetLock_Failed without touching the dataset.
		/// </summary>
		String IDtmSingleInstanceDataAccess.Write(String itemList)
		{
			bool result = false;
			DatasetItem[] arrDataSet = new DatasetItem[1];
			StatusInformation[] arrStatusInfo= new StatusInformation[1];

			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmSingleInstanceDataAccess.Write ");

			if (this.objXmlDocSingleInstanceAccessInfo == null)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Write: The internal SingleInstancexml Datacache is empty!! ");
				return (String.Empty);
			}
			
			switch (this.enmDtmCurrentStatus)
			{
				case DtmStatus.DtmIsConfigured:
				case DtmStatus.DtmIsCommunicationSet:
				case DtmStatus.DtmIsGoingOnline:
				case DtmStatus.DtmIsGoingOffline:
				case DtmStatus.DtmIsOnline:
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(itemList);
					if (this.InitStartAlwaysView())// Obtain GuiData Startalways view
					{
						result = this.objXMLHelper.Read_Dataset_from_DTMItemListXml(this.objXmlDocSingleInstanceAccessInfo, xmlDoc, ref arrDataSet);
						if (result == true)
						{
							if (this.objEWAR.CurrentEWARValue < 0)
							{
								this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Write - dataset already locked by other DTM");
								result = this.objXMLHelper.Write_Dataset_to_DTMItemListXml(
									this.objXmlDocSingleInstanceAccessInfo,
									ref xmlDoc, 
									arrDataSet, 
									arrStatusInfo,
									SequenceResult.DatasetLock_Failed);
								if (result == true)
								{
									String outputBuffer = xmlDoc.OuterXml;
									
									outputBuffer = outputBuffer.Replace("<Variant", "<fdt:Variant");
									outputBuffer = outputBuffer.Replace("</Variant", "</fdt:Variant");

									xmlDoc.LoadXml(outputBuffer);

									this.objPublics.objApplet.SaveToDatabase("");
								}
								else
								{
									this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Write: Unable to Write the Dataset to the output xml ");
								}
								this.Throw_ErrorMessage_to_FrameApp("IDtmSingleInstanceDataAccess.Write - dataset already locked by other DTM");
								return xmlDoc.OuterXml;
							}
							else
							{
								// Holds an EWAR count while the dataset is verified, updated and
								// saved, then releases it on the success path.
								if(this.objEWAR.IncrementEWAR("IDtmSingleInstanceDataAccess.Write"))
								{
									result = this.objStartAlwaysView.VerifyDatasetandUpdateforSingleDataAccess(ref arrDataSet,
									                                                                           ref arrStatusInfo, SingleDataAccessType.Instance_Write);
									if (result == true)
									{
										result = this.objXMLHelper.Write_Dataset_to_DTMItemListXml(this.objXmlDocSingleInstanceAccessInfo, ref xmlDoc, arrDataSet, arrStatusInfo, SequenceResult.True);
										if (result == true)
										{
											StringBuilder outputBuffer = new StringBuilder(xmlDoc.OuterXml);
												
											outputBuffer = outputBuffer.Replace("<Variant", "<fdt:Variant");
											outputBuffer = outputBuffer.Replace("</Variant", "</fdt:Variant");
												
											xmlDoc.LoadXml(outputBuffer.ToString());
											// The written values go into the dataset that the unlock's save request stores.
											this.objPublics.objApplet.SaveToDatabase("");
											this.objEWAR.DecrementEWAR("IDtmSingleInstanceDataAccess.Write");
										}
										else
										{
											this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Write: Unable to Write the Dataset to the output xml ");
										}
									}
									else
									{
										this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Write: Unable to write the parameter to the Dataset in the StartAlwaysView ");
									}
								}
								else
								{
									this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Write: Unable to lock dataset ");
									result = this.objXMLHelper.Write_Dataset_to_DTMItemListXml(this.objXmlDocSingleInstanceAccessInfo, ref xmlDoc, arrDataSet, arrStatusInfo, SequenceResult.DatasetLock_Failed);
									if (result == true)
									{
										String outputBuffer = xmlDoc.OuterXml;
										
										outputBuffer = outputBuffer.Replace("<Variant", "<fdt:Variant");
										outputBuffer = outputBuffer.Replace("</Variant", "</fdt:Variant");

										xmlDoc.LoadXml(outputBuffer);
									}
									else
									{
										this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Write: Unable to Write the Dataset to the output xml ");
										return String.Empty;
									}
								}
							}
						}
						else
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Write: StartAlwaysView is unable to verify the Dataset and Update its data");
						}
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Write: Unable to fetch StartAlwaysView ");
					}
					// Any failure that left result false returns an empty string after
					// decrementing EWAR.
					if (result == false)
					{
						this.objEWAR.DecrementEWAR("IDtmSingleInstanceDataAccess.Write");
						return (String.Empty);
					}
					return xmlDoc.OuterXml;
				default:
					break;
			}
			this.DtmStatus_Error("IDtmSingleInstanceDataAccess.Write:");
			return String.Empty;
		}
		#endregion

		#region IDtmSingleDeviceDataAccess overriden
		/// <summary>
		/// Tries in order to remove a queued read or write, then a queued item list request, and
		/// finally to cancel the running sequence. The applet's active single data access marker is
		/// reset to None on every path without an exception, even when the status check failed.
		/// </summary>
		bool IDtmSingleDeviceDataAccess.CancelRequest(String invokeId)
		{
			try
			{
				bool result = false;
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmSingleDeviceDataAccess.CancelRequest(");
				if (this.DtmStatus_OnlineFunctionsAllowedWithoutLock)
				{
					if (this.objPublics.objEventManager.CancelEvent(DelegateId.onSingleDeviceReadWriteFinishedDelegate, invokeId))
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Read Write Event was successfully cancelled from the Event Manager Queue.");
						result = true;// Event is not executed yet, removing event was successful --> no further effort!
					}
					else if (this.objPublics.objEventManager.CancelEvent(DelegateId.onSingleDeviceGetItemListFinishedDelegate, invokeId))
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "GetItemList Event was successfully cancelled from the Event Manager Queue.");
						result = true;// Event is not executed yet, removing event was successful --> no further effort!
					}
					else
					{
						if (this.objSequenceManager != null)
							result = this.objSequenceManager.IDtmOnlineParameter_CancelAction(invokeId);
						else
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess.CancelRequest(: No active service available");
					}
				}
				else
				{
					this.DtmStatus_Error("IDtmSingleDeviceDataAccess.CancelRequest : ");
				}
                this.objPublics.objApplet.ActiveSingleDataAccess = SingleDataAccessType.None;
				return (result);
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// Queues the item list sequence with privMgrSequence_OnSingleDeviceGetItemlistFinished as
		/// its callback. There is no return value, so a wrong status or an exception is only
		/// logged.
		/// </summary>
		void IDtmSingleDeviceDataAccess.ItemListRequest(String invokeId)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmSingleDeviceDataAccess.ItemListRequest");

				if (this.DtmStatus_PreOnlineFunctionsAllowed)
				{
					if (this.objSequenceManager == null)
					{
						this.objSequenceManager = new clsSequenceManager();
						this.objSequenceManager.TkDispatcher = this;
					}
					this.objPublics.objEventManager.AddEvent(new OnSingleDeviceGetItemListFinishedEventHandler(this.objSequenceManager.IDtmSingleDeviceDataAccess_ItemListRequest),new AsyncCallback(this.privMgrSequence_OnSingleDeviceGetItemlistFinished),	DelegateId.onSingleDeviceGetItemListFinishedDelegate, new object[] {invokeId, String.Empty});
				}
				else
				{
					this.DtmStatus_Error("IDtmSingleDeviceDataAccess.ItemListRequest:");
				}
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
			}
		}

		/// <summary>
		/// Only one frame sequence runs at a time, recognised by an empty invoke id on the sequence
		/// manager. The selection list is stored for
		/// privMgrSequence_OnSingleDeviceDataReadFinished, which builds the response after the
		/// queued read.
		/// </summary>
		void IDtmSingleDeviceDataAccess.ReadRequest(String invokeId, String itemSelectionList)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmSingleDeviceDataAccess.ReadRequest");
				if (this.DtmStatus_OnlineFunctionsAllowedWithoutLock)
				{
					if (this.objSequenceManager == null)
					{
						this.objSequenceManager = new clsSequenceManager();
						this.objSequenceManager.TkDispatcher = this;
					}

					if (this.objSequenceManager.InvokeId.Equals(String.Empty) == true)
					{
						this.strDeviceReadRequestItemSelectionList = itemSelectionList;
						this.objPublics.objEventManager.AddEvent(new onSingleDeviceReadWriteFinishedEventHandler(this.objSequenceManager.IDtmSingleDeviceDataAccess_ReadRequest),
																null,
																DelegateId.onSingleDeviceReadWriteFinishedDelegate,
																new object[] { invokeId, itemSelectionList });
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess.ReadRequest: Another sequence started by frame application is already running");
					}
				}
				else
				{
					this.DtmStatus_Error("IDtmSingleDeviceDataAccess.ReadRequest: ");
				}
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
			}
		}

		/// <summary>
		/// The item list is parsed into arrDeviceWriteRequestDataSet now, before queuing, so the
		/// write sequence, privMgrSequence_OnSingleDeviceDataWriteFinished and
		/// Perform_DirectSaveToDevice all work on the stored arrays. If parsing fails nothing is
		/// queued and the frame gets no response.
		/// </summary>
		void IDtmSingleDeviceDataAccess.WriteRequest(String invokeId, String itemList)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmSingleDeviceDataAccess.WriteRequest");
				
				if (this.DtmStatus_OnlineFunctionsAllowedWithLock)
				{
					if (this.objSequenceManager == null)
					{
						this.objSequenceManager = new clsSequenceManager();
						this.objSequenceManager.TkDispatcher = this;
					}

					if (this.objSequenceManager.InvokeId.Equals(String.Empty) == true)
					{
						this.strDeviceWriteRequestItemList = itemList;
						XmlDocument xmlDoc = new XmlDocument();
						xmlDoc.LoadXml(this.strDeviceWriteRequestItemList);
						bool result = this.objXMLHelper.Read_Dataset_from_DTMItemListXml(
							this.objXmlDocSingleDeviceDataAccessInfo, xmlDoc, ref this.arrDeviceWriteRequestDataSet);
						if (result == true)
						{
							//Actual Device Write
							this.objPublics.objEventManager.AddEvent(
								new onSingleDeviceReadWriteFinishedEventHandler(this.objSequenceManager.IDtmSingleDeviceDataAccess_WriteRequest),
								null,
								DelegateId.onSingleDeviceReadWriteFinishedDelegate,
								new object[] { invokeId, itemList });

						}
						else
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess.Write: StartAlwaysView is unable to verify the Dataset and Update its data");
						}
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess.WriteRequest: Another sequence started by frame application is already running");
					}
				}
				else
				{
					this.DtmStatus_Error("IDtmSingleDeviceDataAccess.WriteRequest: ");
				}
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
			}
		}
		#endregion

		#region IDtmDocumentation overriden
		/// <summary>
		/// Parses the function call and combines it with a base document from the data manager to
		/// build the application manager's documentation XML. Outside configured states it returns
		/// an empty string.
		/// </summary>
		String IDtmDocumentation.GetDocumentation(String functionCall)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmDocumentation::GetDocumentation()");
				if (this.DtmStatus_ConfiguredPlus)
				{
					XmlDocument basexmlDoc = new XmlDocument();
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(functionCall);
					this.objDataManager.CreateBaseXmlForDocumentation(ref basexmlDoc);
					return this.objApplicationManager.IDtmDocumentation_GetDocumentation(xmlDoc,basexmlDoc).OuterXml;
				}
				else
				{
					this.DtmStatus_Error("IDtmDocumentation::GetDocumentation: ");
					return String.Empty;
				}
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return String.Empty;
			}
		}
		#endregion

		#region IFDTManagerCallback overriden
		/// <summary>
		/// Lets the application manager initialize a view hosted as an ActiveX control. The trace
		/// dereferences the view first, so a null view ends in the catch and returns false.
		/// </summary>
		bool IFDTManagerCallback.InvokeSVAppletRegisterView(ref IView sActiveXControlView, string InvokeId, string functionCall)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "InvokeSVAppletRegisterView for control name : " + sActiveXControlView.GetType().FullName);
				XmlDocument xmldoc = new XmlDocument();
				xmldoc.LoadXml(functionCall);
				if (this.objApplicationManager.IDtmActivexControl_Init(ref sActiveXControlView, InvokeId, xmldoc))
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "DTM Control Registered.. : " + sActiveXControlView.GetType());
					return true;
				}
				else
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_WARNING, "Unable to register DTM Control.. : " + sActiveXControlView.GetType());
					return false;
				}
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Source + ": " + objException.Message);
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Im done here");
				return false;
			}
		}

		/// <summary>
		/// Drops the cached view; InitStartAlwaysView fetches and initializes a fresh one on its
		/// next use.
		/// </summary>
		bool IFDTManagerCallback.ReleaseStartAlwaysViewRef()
		{
			this.objStartAlwaysView = null;
			return true;
		}

		/// <summary>
		/// From FDT 1.21 on, tells the frame that the device or instance item list changed. Older
		/// frames get true with no event, and other list types return false.
		/// </summary>
		bool IFDTManagerCallback.OnItemListChanged(ItemListtype type)
		{
			if (SupportedFDTVersion.FDT121 > this.objPublics.objFrameVersion.FdtVersion)
			{
				return true;// Pre FDT 1.21 : Should have been already handled by NotifyInstanceDataChange
			}


			switch (type)
			{
				case ItemListtype.DEVICE:
					((IDtmSingleDeviceDataAccessEvents)this.objFdtContainer).OnDeviceItemListChanged(this.strFdtSystemTag);				
					break;
				case ItemListtype.INSTANCE:
					((IDtmSingleInstanceDataAccessEvents)this.objFdtContainer).OnInstanceItemListChanged(this.strFdtSystemTag);
					break;
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Opens an audit trail document unless one is already being built, then starts a
		/// transaction with the frame. A non-empty leftover document is kept rather than replaced.
		/// </summary>
		void IFDTManagerCallback.StartAuditTrailTransaction(String EventDescription)
		{
			if (this.objXmlDocAuditTrailParameterInfo.InnerXml.Length > 0)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_WARNING, "Audit Trail Parameter document is not empty.. ");
			}
			else
			{
				this.objXmlDocAuditTrailParameterInfo = this.objXMLHelper.Create_AuditTrail_BaseXml(EventDescription);
			}
			this.DtmAuditTrailEvent_OnStartTransaction();
		}

		/// <summary>
		/// Ignored until the frame has accepted a transaction once, because only
		/// DtmAuditTrailEvent_OnStartTransaction sets blnAuditTrailSupported. If no transaction was
		/// open, this call opens one, sends the entry and closes it again. Inside an open
		/// transaction it only sends the entry.
		/// </summary>
		void IFDTManagerCallback.ProcessAuditTrailVariableEvent(String ParameterName, String ChangedFrom, String ChangedTo)
		{
			if (this.blnAuditTrailSupported)
			{
				AuditTrailStatus objResult = AuditTrailStatus.NotSupported;
				objResult = this.DtmAuditTrailEvent_OnStartTransaction();
				switch (objResult)
				{
					case AuditTrailStatus.AlreadyActive:
					case AuditTrailStatus.StartedSuccessfully:
						if (this.objXMLHelper.Create_AuditTrail_VariableEventXml(ref this.objXmlDocAuditTrailParameterInfo, ParameterName, ChangedFrom, ChangedTo))
						{
							this.DtmAuditTrailEvent_OnAuditTrailEvent(this.objXmlDocAuditTrailParameterInfo);
						}
						if (objResult == AuditTrailStatus.StartedSuccessfully)
							this.DtmAuditTrailEvent_OnEndTransaction();
						break;
				}
			}
		}

		/// <summary>
		/// Sends the accumulated document, ends the transaction and starts a fresh empty document,
		/// so the next StartAuditTrailTransaction builds a new base.
		/// </summary>
		void IFDTManagerCallback.EndAuditTrailTransaction()
		{
			if (this.blnAuditTrailSupported)
			{
				this.DtmAuditTrailEvent_OnAuditTrailEvent(this.objXmlDocAuditTrailParameterInfo);
				this.DtmAuditTrailEvent_OnEndTransaction();
				this.objXmlDocAuditTrailParameterInfo = new XmlDocument();
			}
		}

		/// <summary>
		/// Returns the cached view, or null when it cannot be created.
		/// </summary>
		IDTMStartAlwaysCallback IFDTManagerCallback.FetchStartAlwaysView()
		{
			if (!InitStartAlwaysView())
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Unable to initialize StartAlwaysView");
			return objStartAlwaysView;
		}

		IAppletItemManager IFDTManagerCallback.FetchAppletItemmanager()
		{
			return this.objPublics.objApplet.AppletItemManagerInstance;
		}

		bool IFDTManagerCallback.GetFunctionCallParameters(String functioncall, ref String ComponentName, ref String ViewName)
		{
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.LoadXml(functioncall);
			ComponentName = "DTGABout";
			return false;
		}

		bool IFDTManagerCallback.NormalSequenceRequest(String invokeId, String SequenceName)
		{
			return this.NormalSequenceRequest(invokeId, SequenceName);
		}
		#endregion

		#region IDtmScanEvents overriden
		/// <summary>
		/// Same cancel order as IDtmOnlineParameter.CancelAction, but using the hardware
		/// identification event id.
		/// </summary>
		bool IDtmHardwareIdentification.CancelAction(string invokeId)
		{
			try
			{
				bool result = false;
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmHardwareIdentification::CancelAction");
				
				if (this.DtmStatus_OnlineFunctionsAllowedWithoutLock)
				{
					if (this.objPublics.objEventManager.CancelEvent(DelegateId.onHardwareIdentificationFinishedDelegate, invokeId))
					{
						result = true;// Event is not executed yet, removing event was successful --> no further effort!
					}
					else
					{
						if (this.objSequenceManager != null)
							result = this.objSequenceManager.IDtmOnlineParameter_CancelAction(invokeId);
						else
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmHardwareIdentification::CancelAction: No active service available");
					}
				}
				else
				{
					this.DtmStatus_Error("IDtmHardwareIdentification::CancelAction: ");
				}
				return result;
			}
			catch (Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}
		#endregion

		#region IDtmScanEvents Functions
		/// <summary>
		/// Allowed only in CommunicationSet or Online and only when no other frame sequence is
		/// running. Completion goes to privMgrSequence_OnHardwareIdentificationFinished.
		/// </summary>
		bool IDtmHardwareIdentification.ScanHardwareRequest(string invokeId, string request)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmHardwareIdentification.ScanHardwareRequest");
				switch(this.DtmStatus)
				{
					case DtmStatus.DtmIsCommunicationSet:
					case DtmStatus.DtmIsOnline:

						if (this.objSequenceManager == null)
						{
							this.objSequenceManager = new clsSequenceManager();
							this.objSequenceManager.TkDispatcher = this;
						}

						if (this.objSequenceManager.InvokeId.Equals(String.Empty))
						{
							this.objPublics.objEventManager.AddEvent(new OnHardwareIdentificationFinishedEventHandler(this.objSequenceManager.IDtmHardwareIdentification_ScanHardwareRequest), null,
								DelegateId.onHardwareIdentificationFinishedDelegate, new object[] {invokeId, request});
							return (true);
						}
						else
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmHardwareIdentification.ScanHardwareRequest: Another sequence started by frame application is already running");
							return false;
						}
					default:
						return false;
				}
			}
			catch(Exception ex)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmHardwareIdentification::ScanHardwareRequest:" + ex.Source + ", " + ex.Message);
				return false;
			}
		}
		#endregion

		#region IDtmCallback
		/// <summary>
		/// Returns a fresh random GUID string, 36 characters long, on every call.
		/// </summary>
		String ITkDispatcher.GetUUIDString()
		{
			return System.Guid.NewGuid().ToString();
		}

		String ITkDispatcher.GetFunctionCall(String sViewName)
		{
			return this.GetFunctionCall(sViewName).OuterXml;
		}

		IDtm ITkDispatcher.Dtm()
		{
			return this as IDtm;
		}

		void ITkDispatcher.UpdateFuncList()
		{
			this.objApplicationManager.Update_FuncList();
		}

		String ITkDispatcher.StartAlwaywsViewName()
		{
			return this.StartAlwaysViewName;
		}

		/// <summary>
		/// Exposes the dataset as parallel name and value arrays for callers such as
		/// IDtmDiagnosis.Compare on a peer DTM. If the fetch fails or returns null, the ref
		/// arguments are left unchanged.
		/// </summary>
		void ITkDispatcher.GetDTMDataset(ref String[] arrDatasetParameterName, ref String[] arrDatasetParameterValue, ref int count)
		{
			try
			{
				DatasetItem[] arrDataset = null;
				if (GetDTMDataset(ref arrDataset))
				{
					if (arrDataset == null)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "ITkDispatcher.GetDTMDataset ... objarrDataset is NULL");
						return;
					}

					count = arrDataset.GetUpperBound(0);
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "ITkDispatcher.GetDTMDataset ... Count : " + count);
					arrDatasetParameterName = new String[count];
					arrDatasetParameterValue = new String[count];

					for (int count2 = 0; count2 < count; count2++)
					{
						arrDatasetParameterName[count2] = arrDataset[count2].Parameter;
						arrDatasetParameterValue[count2] = arrDataset[count2].Value;
					}
				}
				else
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "ITkDispatcher.GetDTMDataset ... returns false ");
				}
				return;
			}
			catch(Exception ex)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "ITkDispatcher.GetDTMDataset ... " + ex.Message + " : " + ex.StackTrace);
				return;
			}
		}


		/// <summary>
		/// Only traces; the arrays and the count come back unchanged.
		/// </summary>
		void ITkDispatcher.GetDummyDataset(ref String[] arrDatasetParameterName, ref String[] arrDatasetParameterValue, ref int count)
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "ITkDispatcher.GetDummyDataset ... returning from function ");
		}

		/// <summary>
		/// Sets the menu state of every function except the first array entry and those without a
		/// menu handle (-1). Functions whose ProgId appears in the comma-separated step list,
		/// compared trimmed and case-insensitively, get the opposite state. Example: steps "A, B"
		/// with Enabled false give A and B true and every other function false.
		/// </summary>
		void ITkDispatcher.EnableDisableAllAppIds(String strSteps, bool Enabled)
		{
			String[] strarrSteps = new String[0];
			this.strEasySetupSteps = strSteps;
			if (strSteps.Length > 0)
			{
				strarrSteps = strSteps.Split(',');
			}
			for (int i = this.objApplicationManager.arrFunctions.GetLowerBound(0) + 1; i <= this.objApplicationManager.arrFunctions.GetUpperBound(0); i++)
			{
				if (this.objApplicationManager.arrFunctions[i].Function_MenuItemHandle == -1)
				{
					continue;
				}

				bool blnshareappid = false;
				int loopcount = 0;

                while (loopcount < strarrSteps.Length)
				{

					if (strarrSteps[loopcount].ToString().Length > 0)
					{
						if (this.objApplicationManager.arrFunctions[i].Function_ProgId.Equals(strarrSteps[loopcount].ToString().Trim(),
																							StringComparison.InvariantCultureIgnoreCase))
						{
							blnshareappid = true;
						}
					}
					loopcount++;
				}
				if (blnshareappid)
				{
					this.objApplicationManager.Update_MenuState_For_EasySetup(this.objApplicationManager.arrFunctions[i].Function_MenuItemHandle, !Enabled);
				}
				else 
					this.objApplicationManager.Update_MenuState_For_EasySetup(this.objApplicationManager.arrFunctions[i].Function_MenuItemHandle, Enabled);
			}
		}

		bool ITkDispatcher.NormalSequenceRequest(String invokeId, String SequenceName)
		{
			return NormalSequenceRequest(invokeId, SequenceName);
		}

		/// <summary>
		/// Sets the flag that routes sequence completions to Easy Setup and restricts frame uploads
		/// and downloads to its invoke ids.
		/// </summary>
		void ITkDispatcher.EasySetupInstance(bool Active)
		{
			this.blnIsEasySetupActive = Active;
		}
		#endregion

		#region IPersistPropertyBag overriden

		// Initialisation of a DTM
		void IPersistPropertyBag.InitNew()
		{
			// Shares the private InitNew, which accepts only DtmIsUp.
			this.InitNew();
		}

		// Load project data
		void IPersistPropertyBag.Load(string strXmlParamData, int ChannelCount, ref string[] strXmlChannelData)
		{
			// Fills a new data bag from the frame's strings; IDtm_Environment_Init later builds
			// the data manager from it. Channels are read from the last index down to 0, and the
			// status becomes ExistingCreated when the last document loaded has content. Unparsable
			// parameter XML returns early, leaving the bag created but without parameters.
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IPersistPropertyBag.Load() ... ");
            try
            {
				this.objDataBag = new clsDataBag();
				String strChannelData = String.Empty;
				// Read XML-Data
				XmlDocument outputBuffer = new XmlDocument();
				
				try
				{
					if (!String.IsNullOrEmpty(strXmlParamData))
					{
						outputBuffer.LoadXml(strXmlParamData);
						this.objDataBag.XMLParameterData = outputBuffer;
					}
				}
				catch(Exception parameterReadEx)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "PROPERTY BAG Read from database .....FAILED ");
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, parameterReadEx.Message + " : " + parameterReadEx.StackTrace);
					return;
				}

				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IPersistPropertyBag.Load() - DTMPARAMETERS .....started ");
				if (outputBuffer.OuterXml.Length > 0)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, this.objDataBag.XMLParameterData.OuterXml);
				}
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IPersistPropertyBag.Load() - DTMPARAMETERS .....complete ");

				int blnchannelCount = 0;
				
				if (ChannelCount != 0)
				{
					blnchannelCount = ChannelCount;
					// Load the channel specific parameters
					// Read values from the database

					this.objDataBag.ChannelCount = blnchannelCount;
					while(blnchannelCount > 0)
					{
						// The pre-decrement makes the index run from ChannelCount-1 down to 0.
						// Example: 3 channels are read as entries 2, 1 and 0.
						strChannelData =  strXmlChannelData[--blnchannelCount].Trim();
						outputBuffer = null;
						outputBuffer = new XmlDocument();
						outputBuffer.LoadXml(strChannelData);
						this.objDataBag.Set_XMLChannelData(blnchannelCount, outputBuffer);
					}
				}

				//storedata
				if (outputBuffer.OuterXml.Length > 0)
				{
					if( !this.objDataBag.XMLParameterData.Equals("") )
					{
						this.DtmStatus = DtmStatus.DtmIsExistingCreated;
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IPersistPropertyBag.Load(): Property bag contains no parameters");
						this.objDataBag = null;
					}
				}
				outputBuffer = null;
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IPersistPropertyBag.Load(): ... Done!");
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " : " + objException.StackTrace);
			}
		}
		
		/// <summary>
		/// Returns parameter and channel XML to the frame. A pending PrepareToRelease watchdog is
		/// disarmed by clearing its delegate, and the save progress ticker is stopped. If the save
		/// was part of PrepareToRelease, OnPreparedToRelease then runs directly. Otherwise other
		/// DTMs are notified through a queued OnParameterChanged, and in GoingZombie
		/// OnPreparedToRelease is queued instead.
		/// </summary>
		void IPersistPropertyBag.Save(ref string strXmlParamData, ref int ChannelCount, ref string[] strXmlChannelData)
		{
			clsDataBag objDataBag = null;
			bool blnpreparetoRelease = false;;

			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IPersistPropertyBag.Save() : Begin ... ");
			try
			{
				// Case: Save Request comes from PrepareToRelease event
				if (this.objPrepToReleaseDelegate != null)
				{
					blnpreparetoRelease = true;
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IPersistPropertyBag.Save() : Need to fire PreparedtoRelease after Save ... ");
					this.objPrepToReleaseDelegate = null;
				}

				this.DtmEvent_OnProgress(100,"Waiting for Save from Frame Application...");
				try
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "TIMER DISPOSED - SAVEREQUEST");
					if (this.tmrSaveTicker != null)this.tmrSaveTicker.Dispose();
				}
				catch(Exception timerdisposalex)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Disposing timer exception : " + timerdisposalex.Source + " - " + timerdisposalex.Message + " : " + timerdisposalex.StackTrace);
				}
				finally
				{
					this.tmrSaveTicker = null;
				}
				
				// Accepted from Configured to Online, in Running, and while going zombie after
				// PrepareToRelease.
				if (this.DtmStatus_RunningPlus || this.enmDtmCurrentStatus == DtmStatus.DtmIsGoingZombie)
				{
					this.objPublics.DisplayBusy(true);
					this.blnSemSaveFromFrameActive = true;
					if (this.objDataManager == null)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_WARNING, "IPersistPropertyBag.Save() : PrivprivMgrData is null ... ");
						return;
					}

					this.objDataManager.Save_To_PropertyBag(ref objDataBag);
					strXmlParamData = objDataBag.XMLParameterData.OuterXml;
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IPersistPropertyBag.Save() - DTMPARAMETERS .....started ");
					if (strXmlParamData.Length > 0)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, strXmlParamData);
					}
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IPersistPropertyBag.Save() - DTMPARAMETERS .....complete ");


					int blnchannelCount = objDataBag.ChannelCount;
					ChannelCount = blnchannelCount;
					strXmlChannelData = new string[blnchannelCount];
					// The array element and index are evaluated before the call, so both sides use
					// the decremented value. With 2 channels, entries 1 and 0 are filled from
					// channels 1 and 0.
					while(blnchannelCount > 0)
						strXmlChannelData[--blnchannelCount] = objDataBag.Get_XMLChannelData(blnchannelCount).OuterXml;

					this.blnSemSaveFromFrameActive = false;

					if (this.enmDtmCurrentStatus != DtmStatus.DtmIsGoingZombie)
					{
						if (blnpreparetoRelease)
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IPersistPropertyBag.Save() : Firing PrepareToRelease");
							this.privAsyncHelper_IDtmEvents_OnPreparedToRelease();
						}
						else
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IPersistPropertyBag.Save() : Init Notify other DTMs");
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnParameterChanged);
						}
					}
					else
					{
						this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnPreparedToRelease);
					}
					this.objPublics.DisplayBusy(false);
				}
				else
				{
					this.DtmStatus_Error("IPersistPropertyBag.Save() : ");
				}

				// Reports the persistent state from what triggered the save: allDataLoaded after
				// an upload or download, validModified after SetParameters, otherwise default.
				// This runs even when the status check above failed.
				if ( this.blnDownloadUploadSave )
				{
					this.blnDownloadUploadSave = false;
					this.objDataManager.IDtmParameterExt_SetParameterStates( "persistent", "allDataLoaded" );
				}
				else
				{
					if (this.blnSetParameterSave)
					{
						this.blnSetParameterSave = false;
						this.objDataManager.IDtmParameterExt_SetParameterStates( "persistent", "validModified" );
					}
					else
					{
						this.objDataManager.IDtmParameterExt_SetParameterStates( "persistent", "default" );
					}
				}
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " : " + objException.StackTrace);
				this.objPublics.DisplayBusy(false);
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IPersistPropertyBag.Save() : ... Done!");
		}
		#endregion

		#region UCOMIPersistPropertyBag overriden

		/// <summary>
		/// Type.GetType with a namespace-qualified name searches the calling assembly, and
		/// GenerateGuidForType returns the value of the class's Guid attribute.
		/// </summary>
		void UCOMIPersistPropertyBag.GetClassID(out Guid pClassID)
		{
			pClassID = Marshal.GenerateGuidForType(Type.GetType("GaldeFen.clsTkDispatcher"));
		}

		// Initialisation of a DTM
		void UCOMIPersistPropertyBag.InitNew()
		{
			this.InitNew();
		}

		// Load project data
		void UCOMIPersistPropertyBag.Load(UCOMIPropertyBag pPropBag, UCOMIErrorLog pErrorLog)
		{
			// Same as IPersistPropertyBag.Load, but reads named properties: DTM_PARAMETERS,
			// DTM_SIZE and one DTM_CHANNEL_n per channel. It does nothing once InitNew has marked
			// the DTM as new, and a missing channel count skips channel loading.
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UCOMIPersistPropertyBag.Load() ... ");
			if (this.enmDtmCurrentStatus == DtmStatus.DtmIsNewCreated)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Exiting IPersistStreamInit.Load() since\r\n                        DTM has been initialized already via IPersistStreamInit.InitNew() ");
				return;
			}

            try
            {
				this.objDataBag = new clsDataBag();
				String strChannelData = String.Empty;
				// Read XML-Data
				XmlDocument outputBuffer = new XmlDocument();
				
				try
				{
					object strXMLData = new object();
					pPropBag.Read(DATA_DTM_PARAMETERS, out strXMLData, pErrorLog);
					if(null != strXMLData)
					{
						outputBuffer.LoadXml((String)strXMLData);
						this.objDataBag.XMLParameterData = outputBuffer;
					}
				}
				catch(Exception parameterReadEx)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "PROPERTY BAG Read from database .....FAILED ");
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, parameterReadEx.Message + " : " + parameterReadEx.StackTrace);
					return;
				}

				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UCOMIPersistPropertyBag.Load() - DTMPARAMETERS .....started ");
				if (outputBuffer.OuterXml.Length > 0)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, this.objDataBag.XMLParameterData.OuterXml);
				}
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UCOMIPersistPropertyBag.Load() - DTMPARAMETERS .....complete ");

				int blnchannelCount = 0;
				
				object oChannels = null;
				pPropBag.Read(DATA_DTM_SIZE, out oChannels, pErrorLog);
				// for Channel defined it is not NULL but 0
				if(null != oChannels)
				{
					blnchannelCount = (Int32)oChannels;

					// Load the channel specific parameters
					// Read values from the database

					this.objDataBag.ChannelCount = blnchannelCount;
					while(blnchannelCount > 0)
					{
						// The pre-decrement inside the key gives zero-based names; with 2
						// channels, DTM_CHANNEL_1 is read and then DTM_CHANNEL_0.
						oChannels = null;
						//Index starts with Zero
						pPropBag.Read(DATA_DTM_CHANNEL + (--blnchannelCount).ToString().Trim(), out oChannels, pErrorLog);
						strChannelData =  (String)oChannels;
						outputBuffer = new XmlDocument();
						outputBuffer.LoadXml(strChannelData);
						this.objDataBag.Set_XMLChannelData(blnchannelCount, outputBuffer);
					}
				}

				//storedata
				if (outputBuffer.OuterXml.Length > 0)
				{
					if( !this.objDataBag.XMLParameterData.Equals("") )
					{
						this.DtmStatus = DtmStatus.DtmIsExistingCreated;
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "UCOMIPersistPropertyBag.Load(): Property bag contains no parameters");
						this.objDataBag = null;
					}
				}
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " : " + objException.StackTrace);
			}

			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UCOMIPersistPropertyBag.Load(): ... Done!");
		}
		
		// Save project data
		void UCOMIPersistPropertyBag.Save(UCOMIPropertyBag pPropBag, bool fClearDirty, bool fSaveAllProperties)
		{
			// Same flow as IPersistPropertyBag.Save, but writes DTM_PARAMETERS, DTM_SIZE and the
			// zero-based DTM_CHANNEL_n properties. It also clears blnDataSetisDirty when the frame
			// asks to clear the dirty flag.
			clsDataBag objDataBag = null;
			bool blnpreparetoRelease = false;;

			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UCOMIPersistPropertyBag.Save() : Begin ... ");
			try
			{
				// Case: Save Request comes from PrepareToRelease event
				if (this.objPrepToReleaseDelegate != null)
				{
					blnpreparetoRelease = true;
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UCOMIPersistPropertyBag.Save() : Need to fire PreparedtoRelease after Save ... ");
					this.objPrepToReleaseDelegate = null;
				}

				this.DtmEvent_OnProgress(100,"Waiting for Save from Frame Application...");
				try
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "TIMER DISPOSED - SAVEREQUEST");
					if (this.tmrSaveTicker != null) this.tmrSaveTicker.Dispose();
				}
				catch(Exception timerdisposalex)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Disposing timer exception : " + timerdisposalex.Source + " - " + timerdisposalex.Message + " : " + timerdisposalex.StackTrace);
				}
				finally
				{
					this.tmrSaveTicker = null;
				}
				
				if (this.DtmStatus_RunningPlus || this.enmDtmCurrentStatus == DtmStatus.DtmIsGoingZombie)
				{
					this.objPublics.DisplayBusy(true);
					this.blnSemSaveFromFrameActive = true;
					if (this.objDataManager == null)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_WARNING, "UCOMIPersistPropertyBag.Save() : PrivprivMgrData is null ... ");
						return;
					}

					this.objDataManager.Save_To_PropertyBag(ref objDataBag);
					object strXMLData = objDataBag.XMLParameterData.OuterXml;
					pPropBag.Write(DATA_DTM_PARAMETERS, ref strXMLData);

					int blnchannelCount = objDataBag.ChannelCount;
					object oChannelCount = blnchannelCount;
					pPropBag.Write(DATA_DTM_SIZE, ref oChannelCount);
					// Writes the channels from the highest index down; each key uses the count
					// after it has been decremented.
					while(blnchannelCount > 0)
					{
						strXMLData = objDataBag.Get_XMLChannelData(--blnchannelCount).OuterXml;
						pPropBag.Write(DATA_DTM_CHANNEL + blnchannelCount.ToString().Trim(), ref strXMLData); //Index starts with Zero
					}

					this.blnSemSaveFromFrameActive = false;
					if (fClearDirty)
						this.blnDataSetisDirty = false;

					if (this.enmDtmCurrentStatus != DtmStatus.DtmIsGoingZombie)
					{
						if (blnpreparetoRelease)
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UCOMIPersistPropertyBag.Save() : Firing PrepareToRelease");
							this.privAsyncHelper_IDtmEvents_OnPreparedToRelease();
						}
						else
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UCOMIPersistPropertyBag.Save() : Init Notify other DTMs");
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnParameterChanged);
						}
					}
					else
					{
						this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnPreparedToRelease);
					}
					this.objPublics.DisplayBusy(false);
				}
				else
				{
					this.DtmStatus_Error("UCOMIPersistPropertyBag.Save() : ");
				}

				if ( this.blnDownloadUploadSave )
				{
					this.blnDownloadUploadSave = false;
					this.objDataManager.IDtmParameterExt_SetParameterStates( "persistent", "allDataLoaded" );
				}
				else
				{
					if (this.blnSetParameterSave)
					{
						this.blnSetParameterSave = false;
						this.objDataManager.IDtmParameterExt_SetParameterStates( "persistent", "validModified" );
					}
					else
						this.objDataManager.IDtmParameterExt_SetParameterStates( "persistent", "default" );
				}
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " : " + objException.StackTrace);
				this.objPublics.DisplayBusy(false);
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UCOMIPersistPropertyBag.Save() : ... Done!");
		}
		#endregion

		#region UCOMIPersist overriden
		void UCOMIPersist.GetClassID(out Guid pClassID)
		{
			pClassID = Marshal.GenerateGuidForType(Type.GetType("GaldeFen.clsTkDispatcher"));
		}
		#endregion

		#region IDisposable overriden
		/// <summary>
		/// Releases the references once; repeated calls do nothing because DisposeObjects checks
		/// blnDisposed.
		/// </summary>
		void IDisposable.Dispose()
		{
			this.DisposeObjects();
			GC.SuppressFinalize(this);// no need to call the finalizer
		}
		#endregion

		#endregion

		#region DTM initialization

		/// <summary>
		/// Expects objDataManager and objFdtContainer to be set already, since both are used here.
		/// Parses the FDT section of the given file, makes sure an applet exists, gives it the data
		/// manager as its database and initializes it with the current CountryCode. It then creates
		/// the application and dialog managers. A failing applet initialization destroys the applet
		/// and returns false. For a DTM loaded from storage, a function sequence view is also
		/// registered with the applet.
		/// </summary>
		internal bool DtmLoad(String SvdFilePath)
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "DtmLoad");
			if( !this.objPublics.ParseFdtSection(SvdFilePath) )
			{
				return false;
			}
				//initialize applet
			try
			{
				if (this.objPublics.objApplet == null)
				{
					this.objPublics.objApplet= new DRAVEVIO.DTM500.Library.Applet();
					this.objPublics.objApplet.ClsTkDispatcherAccess = this;
				}
			}
			catch(Exception ac)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, " Source :" + ac.Source + " Message :" + ac.Message + ": " + ac.StackTrace);
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR,"DTGSVApplet not loaded");
				this.objPublics.objApplet= null;
				return false;
			}
			
			GeneralCodes retCde = this.objPublics.objApplet.SetDBInstance(this.objDataManager);
			if( retCde != GeneralCodes.S_OK )
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Execution fncSetDBInstance failed: 0x" + retCde);
				return false;
			}

			try
			{
				 retCde = this.objPublics.objApplet.InitializeApplet(SvdFilePath,"",this.objPublics.CountryCode, "");
			}
			catch (Exception ap)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, " Source :" + ap.Source + " Message :" + ap.Message + "\n Stack Trace:" + ap.StackTrace);
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "DTGSVApplet init failed!");
				this.objPublics.objApplet.Destroy();
				this.objPublics.objApplet = null;
				return false;
			}
			if( retCde != GeneralCodes.S_OK )
			{
				this.objPublics.objApplet.Destroy();
				this.objPublics.objApplet = null;
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR,"DTGSVApplet init failed reason code = " + retCde.ToString());
				return false;
			}

			this.objApplicationManager = new clsApplicationManager();
			this.objApplicationManager.TkDispatcher = this;
			if( !this.objApplicationManager.Instance_Setup(ref this.objPublics.objFdtFileParser) )
			{
				return false;
			}
			this.objApplicationManager.PrepareToRelease = false;

			this.objDialogManager = new clsDialogManager();
			this.objDialogManager.TkDispatcher = this;
			// Uses the container's schema path, so Environment must already have stored the
			// container.
			this.objDialogManager.Instance_Setup(this.objFdtContainer.GetXmlSchemaPath());

			if (this.blnIsDTMExistingCreated)
			{
				clsFunctionSequence objSequence= new clsFunctionSequence();
				objSequence.TkDispatcher = this;
				GeneralCodes retVal = this.objPublics.objApplet.AppletItemManagerInstance.fncRegisterView(objSequence);
				if (retVal == GeneralCodes.S_OK)
				{
					objSequence.NoValidDataset = false;
				}
			}
			return true;
		}

		/// <summary>
		/// Sends an error message to the frame under this DTM's tag; without a container nothing is
		/// sent. When the connect helper has its special privilege flag, the text is also kept in
		/// the static strPreviousErrorToFrame, which blocks online comparison afterwards.
		/// </summary>
		internal void DtmEvent_OnErrorMessage(String errorMessage)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmEvents::OnErrorMessage Msg = " + errorMessage + "----------");
			    if (this.objFdtContainer != null)
				{
					if(this.objFuncConnect != null &&this.objFuncConnect.SpeclPrevilege)
						strPreviousErrorToFrame= errorMessage;
					((IDtmEvents)this.objFdtContainer).OnErrorMessage(this.strFdtSystemTag, errorMessage);
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Sent IDtmEvents::OnErrorMessage " + this.strFdtSystemTag + "Msg = " + errorMessage);
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "DtmEvent_OnErrorMessage-> strPreviousErrorToFrame--" + strPreviousErrorToFrame);
			     }
		    }
		    catch (Exception ae)
		    {
			    this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ae.Message + " : " + ae.StackTrace);
		    }
		}

		/// <summary>
		/// Frames before FDT 1.21 get OnOnlineStateChanged: true for Online, false for
		/// CommunicationSet, and nothing for the going-online and going-offline events. Newer
		/// frames get IDtmEvents2.OnStateChanged with XML built from the current and previous
		/// status, the device tag and the connect helper's last connection error. The function list
		/// is updated afterwards.
		/// </summary>
		private void DtmEvent_OnOnlineStateChanged(FdtInterfaceFunctionIds DTMState)
		{
			try
			{
				if (this.objFdtContainer != null)
				{
					if (SupportedFDTVersion.FDT121 > this.objPublics.objFrameVersion.FdtVersion)
					{
						switch (DTMState)
						{
							case FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_Online:
								((IDtmEvents)this.objFdtContainer).OnOnlineStateChanged(this.strFdtSystemTag, true);
								break;
							case FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_CommunicationSet:
								((IDtmEvents)this.objFdtContainer).OnOnlineStateChanged(this.strFdtSystemTag, false);
								break;
						}
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Sent IDtmEvents::OnOnlineStateChanged ");
					}
					else
					{
						// Needs objFuncConnect; if it is null the access throws, and the catch
						// also skips the function list update.
						XmlDocument xmlDoc = this.objXMLHelper.Create_DTMStateXml(this.enmDtmCurrentStatus,
						                                                          this.enmDtmPreviousStatus,
						                                                          this.objDataManager.XML_DeviceTagName,
						                                                          this.objFuncConnect.ConnectionError);
						((IDtmEvents2)this.objFdtContainer).OnStateChanged(this.strFdtSystemTag,xmlDoc.OuterXml);
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Sent IDtmEvents2::OnStateChanged ");
					}
				}
				this.objApplicationManager.Update_FuncList();
			}
			catch (Exception ag)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, " Source :" + ag.Source + " Message :" + ag.Message + " IFdtEvents::OnOnlineStateChanged ");
			}
		}

		/// <summary>
		/// Sent only in Configured through Online; in other statuses the event is traced and
		/// skipped.
		/// </summary>
		private void DtmEvent_OnParameterChanged(XmlDocument parameter)
		{
			try
			{
				if (this.objFdtContainer != null)
				{
					switch(enmDtmCurrentStatus)
					{
						case DtmStatus.DtmIsConfigured:
						case DtmStatus.DtmIsCommunicationSet:
						case DtmStatus.DtmIsGoingOnline:
						case DtmStatus.DtmIsGoingOffline:
						case DtmStatus.DtmIsOnline:
							((IDtmEvents)this.objFdtContainer).OnParameterChanged(this.strFdtSystemTag, parameter.OuterXml);
							this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Sent IDtmEvents::OnParameterChanged " + this.strFdtSystemTag);
							break;
						default:
							this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Skipped sending IDtmEvents::OnParameterChanged since the dtm status is : "
								+ this.DtmStatus);
							break;
					}
				}
			}
			catch (Exception af)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, " Source :" + af.Source + " Message :" + af.Message + " IFdtEvents::OnParameterChanged " + this.strFdtSystemTag);
			}
		}

		/// <summary>
		/// Sends progress with the data manager's message box title as a prefix; the key
		/// Data_Transmission_Active_ is first replaced by its resource text. At 100 a second call
		/// follows with value 0 and false as the last argument. Example: (100, "x") sends "Title:
		/// x" at 100 and then the same text at 0. Returns false only if a frame call throws.
		/// </summary>
		internal bool DtmEvent_OnProgress(int ProgressValue, String Title)
		{
			String strmessageboxTitle = String.Empty;			

			if (this.objDataManager != null)
				strmessageboxTitle = this.objDataManager.MessageBoxTitle;
			
			try
			{
				if (this.objFdtContainer != null)
				{
					if (Title.Equals("Data_Transmission_Active_"))
					{
						Title = this.objPublics.Toolkit_LoadResString("Data_Transmission_Active_");
					}

					((IDtmEvents)this.objFdtContainer).OnProgress(this.strFdtSystemTag, strmessageboxTitle + ": " + Title, (short)ProgressValue, true);

					if (ProgressValue == 100)
					{
						((IDtmEvents)this.objFdtContainer).OnProgress(this.strFdtSystemTag, strmessageboxTitle + ": " + Title, 0, false);
					}
				}
				return true;
			}
			catch(Exception ai)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR,
					" Source :" + ai.Source + " Message :" + ai.Message + " IDtmEvents::OnProgress " + this.strFdtSystemTag + "Event = " + Title + " & Value = " + ProgressValue.ToString());
				return false;
			}
		}

		/// <summary>
		/// Starts an audit trail transaction unless one is already active. Returns
		/// StartedSuccessfully when the frame accepts, CouldNotStart when it refuses, AlreadyActive
		/// when one is open, and NotSupported with no container or on an exception. Only a refusal
		/// or a missing container clears blnAuditTrailSupported.
		/// </summary>
		internal AuditTrailStatus DtmAuditTrailEvent_OnStartTransaction()
		{
			try
			{
				if (this.objFdtContainer != null)
				{
					if (this.blnIsAuditTrailActive == false)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Sent IDtmAuditTrailEvents::OnStartTransaction " + this.strFdtSystemTag);
						if (((IDtmAuditTrailEvents)this.objFdtContainer).OnStartTransaction(this.strFdtSystemTag))
						{
							this.blnAuditTrailSupported = true;
							this.blnIsAuditTrailActive = true;
							return (AuditTrailStatus.StartedSuccessfully);
						}
						else
						{
							this.blnAuditTrailSupported = false;
							return (AuditTrailStatus.CouldNotStart);
						}
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Audit Trail is already active.. returning without starting the audit trail. ");
						// FA supports audit trail and it is already active so return true and do not do endTransaction on it.
						return (AuditTrailStatus.AlreadyActive);
					}
				}
				else
				{
					this.blnAuditTrailSupported = false;
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " IDtmAuditTrailEvents::OnStartTransaction  - FA does not support Audit Trail");
					return (AuditTrailStatus.NotSupported);
				}
			}
			catch (Exception ae)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, " Source :" + ae.Source + " Message :" + ae.Message + " IDtmAuditTrailEvents::OnStartTransaction");
				return AuditTrailStatus.NotSupported;
			}
		}

		/// <summary>
		/// Sends the entry only if the frame has accepted a transaction; on failure the entry is
		/// traced.
		/// </summary>
		internal void DtmAuditTrailEvent_OnAuditTrailEvent(XmlDocument AuditTrailEntry)
		{
			try
			{
				if (this.objFdtContainer != null)
				{
					if (this.blnAuditTrailSupported)
					{
						this.objXMLHelper.XML_Trace(ref AuditTrailEntry, "AuditTrailEvent");
						((IDtmAuditTrailEvents)this.objFdtContainer).OnAuditTrailEvent(this.strFdtSystemTag, AuditTrailEntry.OuterXml);
					}
				}
			}
			catch (Exception af)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, " Source :" + af.Source + " Message :" + af.Message + " IDtmAuditTrailEvents::OnAuditTrailEvent");
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, AuditTrailEntry.OuterXml);
			}
		}

		/// <summary>
		/// Ends the transaction only if one is active, clearing the flag before the frame call.
		/// Returns the frame's answer, or false otherwise.
		/// </summary>
		internal bool DtmAuditTrailEvent_OnEndTransaction()
		{
			try
			{
				if (this.objFdtContainer != null)
				{
					//	 Disconnect from the audit trail transaction object if FA supports audit trail 
					if (this.blnIsAuditTrailActive)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Sent IDtmAuditTrailEvents::OnEndTransaction " + this.strFdtSystemTag);
						this.blnIsAuditTrailActive = false;
						return ((IDtmAuditTrailEvents)this.objFdtContainer).OnEndTransaction(this.strFdtSystemTag);
					}
				}
			}
			catch (Exception ae)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, " Source :" + ae.Source + " Message :" + ae.Message + " IDtmAuditTrailEvents::OnEndTransaction");
			}
			return false;
		}

		/// <summary>
		/// Asks the frame to save this DTM's data. While the frame itself is saving, true is
		/// returned without asking. While the application manager reports an FDT lock, the request
		/// is not sent and false is returned. A refused or skipped request during an unlock queues
		/// OnParameterChanged so that the unlock still finishes.
		/// </summary>
		private bool FdtContainer_SaveRequest()
		{
			bool retVal = false;

			if (this.objApplicationManager != null)
				this.blnIsDatasetLocked = this.objApplicationManager.Status_FDTLock;

			try
			{
				if (this.blnSemSaveFromFrameActive == false)// transaction is not started by user (FrameApp)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "FdtContainer_SaveRequest - Request submitted to frame");

					if(this.blnIsDatasetLocked == false)
					{
						retVal = this.objFdtContainer.SaveRequest(this.strFdtSystemTag);
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "privFdtContainer.SaveRequest returns: " + retVal);
					}
					else
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "privFdtContainer.SaveRequest - Not possible coz Dataset is locked");
					if (retVal == false)//Save Request will be submitted in case it returns false but saved for backup
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "privFdtContainer.SaveRequest failed");
						if (this.blnUnlockingActive)
							this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnParameterChanged);
					}
				}
				else// transaction is started by frame app
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "FdtContainer_SaveRequest - Data will be saved");
					retVal = true;
				}
			}
			catch (Exception ae)
			{
				retVal = false;
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error Source " + ae.Source + " (" + ae.Message + ") in procedure FdtContainer_SaveRequest of Class Module clsTkDispatcher");
			}
			return retVal;
		}

		/// <summary>
		/// Only maintenance and planning users request the frame lock; for others it always fails.
		/// The data manager is then told the outcome: on success its unlock handler runs, on
		/// failure its lock handler, both with an empty user name.
		/// </summary>
		internal bool FdtContainer_LockDataSet()
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "FdtContainer_LockDataSet");
			
			try
			{
				bool blnRetCde = false;
				switch (this.objPublics.enmFdtUserLevel)
				{
					case FdtUserLevel.UserMaintenance:
					case FdtUserLevel.UserPlanningEngineer:
						blnRetCde = this.objFdtContainer.LockDataSet(this.strFdtSystemTag);
						break;
					default:
						blnRetCde = false;
						break;
				}
				if (blnRetCde)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Dataset Lock obtained successfully.");
					this.objDataManager.IFdtEvents_OnUnlockDataSet("");
				}
				else
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Dataset Lock is not obtained");
					this.objDataManager.IFdtEvents_OnLockDataSet("");
				}
				return blnRetCde;
			}
			catch (Exception at)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error Source " + at.Source + " (" + at.Message + ") in procedure FdtContainer_LockDataSet of Class Module clsTkDispatcher");
				return false;
			}
		}

		/// <summary>
		/// Starts unlocking only when this DTM holds exactly one EWAR count and the user may lock.
		/// With a connection open and an idle queue, a disconnect is started and the save is
		/// requested at once; privMgrConnectStatus_Done requests it again when the disconnect
		/// completes. Without a connect helper, the save is requested under a five-second watchdog
		/// and a progress ticker. The unlock itself finishes later in
		/// privAsyncHelper_IDtmEvents_OnParameterChanged.
		/// </summary>
		internal bool FdtContainer_UnlockDataSet_Start()
		{
			bool retVal = false;
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "EWAR - FdtContainer_UnlockDataSet_Start");
			switch (this.objPublics.enmFdtUserLevel)
			{
				case FdtUserLevel.UserMaintenance:
				case FdtUserLevel.UserPlanningEngineer:
					if (this.objEWAR.CurrentEWARValue == 1)
					{
						retVal = true;
						this.blnUnlockingActive = true;
						if (this.objFuncConnect != null)
						{
							if (this.objFuncConnect.ConnectState() != RecordState.CONNECT_STATE_NOT_CONNECTED)
							{
								if (this.objPublics.objEventManager.QueueCount == 0 && this.objPublics.objEventManager.EventExecutionActive == false)
								{
									this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "EWAR: Disconnecting... Disconnect is Active");
									this.blnDisconnectActive = true;
									this.objFuncConnect.Disconnect();
								}
								if (this.objDataManager != null) // Await Disconnect done before we do the SaveRequest
								{
									this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "EWAR: Save Request...");
									this.FdtContainer_SaveRequest();
								}
							}
							else// Ensure Data saved before Unlocking data
							{
								if (this.objDataManager != null)
								{
									this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "EWAR: Save Request...");
									this.FdtContainer_SaveRequest();
								}
							}
						}
						else
						{
							if (this.objDataManager != null)
							{
								this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "EWAR: Save Request...");
								this.objSaveDelegate = new WatchdogDelegate(this.privWatchdog_Load);
								// The watchdog sleeps 5000 ms on a delegate thread and then calls
								// privWatchdog_TimeoutOccured, which acts only if objSaveDelegate
								// or objPrepToReleaseDelegate is still set.
								this.objSaveDelegate.BeginInvoke(FdtTimeouts.fdtSaveRequest, 5000,
									new AsyncCallback(this.privWatchdog_TimeoutOccured), this.objSaveDelegate);

								this.intWaitingForSaveProgress = 0;
								this.objSaveTimerDelegate = null;
								if (this.tmrSaveTicker != null)
								{
									this.tmrSaveTicker.Dispose();
									this.tmrSaveTicker = null;
								}
								this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "TIMER STARTED FOR UNLOCK DATASET- SAVEREQUEST");
								if (this.FdtContainer_SaveRequest())
								{
									this.objSaveTimerDelegate = new TimerCallback(this.SendProgressWhileWaitingforSave);
									// Ticks first after one second and then every two seconds,
									// until a Save or the save-request timeout disposes it.
									this.tmrSaveTicker = new System.Threading.Timer(this.objSaveTimerDelegate, null, 1000, 2000);
								}
							}
						}
					}
					else
						retVal = false;
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Disconnects only when a connection is open and the event queue is idle; otherwise it
		/// does nothing.
		/// </summary>
		internal void FdtContainer_Disconnect_Start()
		{
			if (this.objFuncConnect != null)
			{
				if (this.objFuncConnect.ConnectState() != RecordState.CONNECT_STATE_NOT_CONNECTED)
				{
					if (this.objPublics.objEventManager.QueueCount == 0 && this.objPublics.objEventManager.EventExecutionActive == false)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "EWAR: Disconnecting... Disconnect is Active");
						this.blnDisconnectActive = true;
						this.objFuncConnect.Disconnect();
					}
				}
			}
		}
		#endregion

		#region AsyncHelper
		/// <summary>
		/// Queues the requested FDT notification on the shared event manager. The id is passed as
		/// an int, and privAsyncHelper_DoAsyncOperation dispatches on it when the event runs. The
		/// switch below only traces.
		/// </summary>
		private void privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds FdtFunction)
		{
			this.objPublics.objEventManager.AddEvent(new AsyncHelperDelegate(this.privAsyncHelper_DoAsyncOperation), new AsyncCallback(this.privAsyncHelper_Callback), DelegateId.AsyncHelperDelegate, new object[] { (int)FdtFunction });
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "privAsyncHelper_RequestAsyncOperation -> Invoked");
			switch (FdtFunction)
			{
				case FdtInterfaceFunctionIds.IDtmPrepareToRelease:
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " Requested async function: IDtm_PrepareToRelease");
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnParameterChanged:
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " Requested async function: IDtmEvents_OnParameterChanged");
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnPreparedToRelease:
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " Requested async function: IDtmEvents_OnPreparedToRelease");
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnPreparedToReleaseCommunication:
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " Requested async function: IDtmEvents_OnPreparedToReleaseCommunication");
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnFunctionChanged:
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " Requested async function: DtmEvent_OnFunctionChanged");
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_Online:
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " Requested async function: DtmEvent_OnOnlineStateChanged(ISCONNECTED)");
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_CommunicationSet:
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " Requested async function: DtmEvent_OnOnlineStateChanged(IsCommunicationSet)");
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_GoingOnline:
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " Requested async function: DtmEvent_OnOnlineStateChanged(IsGoingOnline)");
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_GoingOffline:
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " Requested async function: DtmEvent_OnOnlineStateChanged(IsGoingOffline)");
					break;
				default:
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, " Unhandled Async function is requested !! (" + FdtFunction.ToString() + ")");
					break;
			}
		}

		/// <summary>
		/// Runs from the event queue. It calls OnDoneAsync before dispatching, and
		/// privAsyncHelper_Callback calls it again after completion.
		/// </summary>
		private void privAsyncHelper_DoAsyncOperation(int AsyncFunction)
		{
			FdtInterfaceFunctionIds Function = (FdtInterfaceFunctionIds)AsyncFunction;
			
			if (this.objPublics == null)
			{
				return;
			}
			this.objPublics.objEventManager.OnDoneAsync();

			switch (Function)
			{
				case FdtInterfaceFunctionIds.IDtmPrepareToRelease:
					this.privAsyncHelper_IDtm_PrepareToRelease();
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnParameterChanged:
					this.privAsyncHelper_IDtmEvents_OnParameterChanged();
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnPreparedToRelease:
					this.privAsyncHelper_IDtmEvents_OnPreparedToRelease();
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnPreparedToReleaseCommunication:
					this.privAsyncHelper_IDtmEvents_OnPreparedToReleaseCommunication();
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnFunctionChanged:
					this.DtmEvent_OnFunctionChanged();
					break;
				case FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_Online:
				case FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_CommunicationSet:
				case FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_GoingOnline:
				case FdtInterfaceFunctionIds.IDtmEventsOnOnlineStateChanged_GoingOffline:
					this.DtmEvent_OnOnlineStateChanged(Function);// for these trigger code
					break;
			}
		}

		/// <summary>
		/// Completes the asynchronous call and reports its errors only to the trace. A released
		/// Publics or event manager makes OnDoneAsync throw, which is caught.
		/// </summary>
		private void privAsyncHelper_Callback(IAsyncResult result)
		{
			try
			{
				AsyncHelperDelegate AsyncDelegate = (AsyncHelperDelegate)result.AsyncState;
				AsyncDelegate.EndInvoke(result);
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error inside Async CallBack method: " + objException.Message + " : " + objException.StackTrace);
			}
			try
			{
				this.objPublics.objEventManager.OnDoneAsync();
			}
			catch(NullReferenceException objNullException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Error inside Async CallBack method: " + objNullException.Message + " : " + objNullException.StackTrace);
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "privAsyncHelper_Callback -> completed");
		}

		/// <summary>
		/// Sends other DTMs the multi-user parameter set, or the whole data cache if there is none.
		/// If an unlock is in progress and no disconnect is pending, it then finishes the unlock:
		/// EWAR 0 unlocks directly, 1 unlocks and resets EWAR on success, above 1 only decrements,
		/// and negative values do nothing. While a disconnect is pending the unlock stays active
		/// and resumes after the next save request.
		/// </summary>
		internal void privAsyncHelper_IDtmEvents_OnParameterChanged()
		{
			if (this.objDataManager == null)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Skipped event OnParameterChanged since - DTM is being released");
				return;
			}

			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Postponed event OnParameterChanged");
			//Get datacache as response to that event
			XmlDocument xmlDoc = this.objDataManager.IDtmMultiUser_Parameters_GetAll;
			if (xmlDoc == null)
			{
				xmlDoc = this.objDataManager.XMLDataCache;
			}

			if (xmlDoc != null)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Notify other DTMs");
				this.DtmEvent_OnParameterChanged(xmlDoc);

				if (this.blnUnlockingActive)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "in privAsyncHelper_IDtmEvents_OnParameterChanged EWAR value = " +
						this.objEWAR.CurrentEWARValue);
					if (this.blnDisconnectActive == false)
					{
						switch (this.objEWAR.CurrentEWARValue)
						{
							case 0:
								this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "EWAR - Already set to 0. Now unlocking dataset.");
								this.objFdtContainer.UnlockDataSet(this.strFdtSystemTag);
								break;
							case 1:
								this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "EWAR - UnlockDataSet");
								if (this.objFdtContainer.UnlockDataSet(this.strFdtSystemTag))
								{
									this.objEWAR.SetDTMReady();
								}
								break;
							default:
								if (this.objEWAR.CurrentEWARValue > 1)
								{
									this.objEWAR.DecrementEWAR("clsTkDispatcher.privAsyncHelper_IDtmEvents_OnParameterChanged ");
								}
								break;
						}
						blnUnlockingActive = false;
					}
					else
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "The Disconnect is still active.. so the privUnlocking is still active");
				}
			}
		}

		/// <summary>
		/// Final release step. It gives back a lock this DTM holds, destroys the dialog,
		/// application and sequence managers, and tells the frame OnPreparedToRelease. It then
		/// drops the container and the XML schema cache and sets the status to Zombie. Clearing
		/// objPrepToReleaseDelegate disarms a pending watchdog.
		/// </summary>
		private void privAsyncHelper_IDtmEvents_OnPreparedToRelease()
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "privAsyncHelper_IDtmEvents_OnPreparedToRelease");
				if (this.objEWAR.CurrentEWARValue > 0)
				{
					this.objFdtContainer.UnlockDataSet(this.strFdtSystemTag);
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Sent : FdtContainer::UnlockDataSet");
					this.objEWAR.DecrementEWAR("privAsyncHelper_IDtmEvents_OnPreparedToRelease");
				}
				else
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Dataset not locked by this DTM. ");

				if (this.objDialogManager != null)
				{
					this.objDialogManager.Instance_Destroy();
					this.objDialogManager = null;
				}

				if (this.objApplicationManager != null)
				{
					this.objApplicationManager.Instance_Destroy();
					this.objApplicationManager = null;
				}

				if (this.objSequenceManager != null)
				{
					this.objSequenceManager.Instance_Destroy();
					this.objSequenceManager = null;
				}
				
				this.objPublics.objFdtFileParser = null;
				
				((IDtmEvents)this.objFdtContainer).OnPreparedToRelease(this.strFdtSystemTag);
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Sent : IDtmEvents::OnPreparedToRelease");
				
				this.objPrepToReleaseDelegate = null;
                this.objFdtContainer = null;
				this.objXMLHelper.Unload_XmlCache();
				this.DtmStatus = DtmStatus.DtmIsZombie;
			}
			catch (Exception e)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, e.Message + " " + e.StackTrace);
			}
		}

		/// <summary>
		/// Queued by IDtm.PrepareToRelease. When data is still only transient and the DTM was not
		/// deleted, the frame is asked to save, and Save or the watchdog completes the release
		/// later. Otherwise, or if the frame refuses, OnPreparedToRelease is queued right away.
		/// </summary>
		private void privAsyncHelper_IDtm_PrepareToRelease()
		{
			bool result= false;
			this.DtmEvent_OnProgress(50,"Waiting for releasing Applications");
			this.DtmEvent_OnProgress(100,"Waiting for releasing Applications");
			if(this.objDataManager != null)
			{
				if (this.enmDtmCurrentStatus != DtmStatus.DtmIsDestroyed)
				{
					if (this.objDataManager.IDtmParameterExt_StateStorage.Equals("transient"))
					{
						result = this.privAsyncHelper_IDtm_PrepareToReleaseSaveRequest();
					}
				}
			}
			if(!result)
				this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnPreparedToRelease);
		}

		/// <summary>
		/// Arms the watchdog and ticker before sending the request, because Save recognises a
		/// release-driven save by objPrepToReleaseDelegate being set, even when the frame saves
		/// during the request call itself.
		/// </summary>
		private bool privAsyncHelper_IDtm_PrepareToReleaseSaveRequest()
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Watch PrepareToRelease / Save Request ");
			this.objPrepToReleaseDelegate = new WatchdogDelegate(this.privWatchdog_Load);
			this.objPrepToReleaseDelegate.BeginInvoke(FdtTimeouts.fdtPrepareToRelease, 5000,
				new AsyncCallback(this.privWatchdog_TimeoutOccured), this.objPrepToReleaseDelegate);
			this.intWaitingForSaveProgress = 0;
			this.objSaveTimerDelegate = null;
			if (this.tmrSaveTicker != null)
			{
				this.tmrSaveTicker.Dispose();
				this.tmrSaveTicker = null;
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "TIMER STARTED FOR PREPARETORELEASE SAVEREQUEST");
			this.objSaveTimerDelegate = new TimerCallback(this.SendProgressWhileWaitingforSave);
			this.tmrSaveTicker = new System.Threading.Timer(this.objSaveTimerDelegate, null, 1000, 2000);
			bool result = this.FdtContainer_SaveRequest();
			if (result == false)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Frame application refused to save changed Instance data!");					
			}
			return result;
		}

		/// <summary>
		/// Clears the busy display set by PrepareToReleaseCommunication, then notifies the frame; a
		/// failing frame call is only traced.
		/// </summary>
		private void privAsyncHelper_IDtmEvents_OnPreparedToReleaseCommunication()
		{
			this.objPublics.DisplayBusy(false);			
			try
			{
				((IDtmEvents)this.objFdtContainer).OnPreparedToReleaseCommunication(this.strFdtSystemTag);
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Sent : IDtmEvents::OnPreparedToReleaseCommunication");
			}
			catch(Exception ae)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, ae.Message + " " + ae.StackTrace);
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Calling IDtmEvents::OnPreparedToReleaseCommunication failed!");
			}
		}
		#endregion

		#region privMgrSequence functions
		//---------------------------------------------------------------------
		// Routine after OnUploadFinished Event
		//---------------------------------------------------------------------
		internal void privMgrSequence_OnUploadFinished(String invokeId, bool Success)
		{
			// Called by the sequence manager after an upload. The outcome is kept for online
			// comparison and, outside Easy Setup, reported to the frame, with an error message
			// first on failure. A successful normal upload clears the modified-in-device flag,
			// marks the data transient allDataLoaded and saves to the database; a failed database
			// save marks the data persistent validModified.
			try
			{
				this.blnDownloadUploadSave = true;
				this.objPublics.objEventManager.OnDone();
				this.blnPreviousUploadSuccess = Success;
				if (this.blnIsEasySetupActive)
				{
					this.objApplicationManager.Set_EasySetup_Seq_Complete(invokeId, Success);
				}
				else
				{
					if (String.IsNullOrEmpty(invokeId) == false)
					{
						if (Success == false)
							this.DtmEvent_OnErrorMessage(this.objPublics.Toolkit_LoadResString("Transaction_Failed"));
						((IDtmEvents)this.objFdtContainer).OnUploadFinished(invokeId, Success);
					}
					else
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmEvents::OnUploadFinished:InvokeId is empty");
				}
			}
			catch(Exception ex)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmEvents::OnUploadFinished: Runtime error " + ex.Source + ", " + ex.Message);
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "privMgrSequence.OnUploadFinished with return value :" + Success);
			if (this.blnIsEasySetupActive == false)
			{
				if (Success)
				{
					this.objDataManager.IDtmParameterExt_SetModifiedinDeviceState(false);
					
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Upload was successful so proceeding to SaveData..");
					this.objDataManager.IDtmParameterExt_SetParameterStates("transient", "allDataLoaded");
					GeneralCodes ze = this.objPublics.objApplet.SaveToDatabase("");
					if (ze != GeneralCodes.S_OK)
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "DTGSVApplet::SaveToDatabase failed reason code: " + ze.ToString());
						this.objDataManager.IDtmParameterExt_SetParameterStates("persistent", "validModified");
					}
				}
				else
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Upload has failed .. so did not SaveData..");
				}
			}
			if (this.objEWAR.CurrentEWARValue <= 0)
				this.objEWAR.DecrementEWAR("privMgrSequence.OnUploadFinished");
		}

		//---------------------------------------------------------------------
		// Routine after OnDownloadFinished Event
		//---------------------------------------------------------------------
		internal void privMgrSequence_OnDownloadFinished(String invokeId, bool Success)
		{
			// Same reporting as the upload path. Success clears the modified-in-device flag but
			// does not save, and EWAR is decremented after every download.
			try
			{
				this.blnDownloadUploadSave = true;
				this.objPublics.objEventManager.OnDone();
				if (this.blnIsEasySetupActive)
				{
					this.objApplicationManager.Set_EasySetup_Seq_Complete(invokeId, Success);
				}
				else
				{
					if (String.IsNullOrEmpty(invokeId) == false)
					{
						if (Success == false)
							this.DtmEvent_OnErrorMessage(this.objPublics.Toolkit_LoadResString("Transaction_Failed"));
						((IDtmEvents)this.objFdtContainer).OnDownloadFinished(invokeId, Success);
					}
					else
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmEvents::OnUploadFinished:InvokeId is empty");
				}
				if (Success)
				{
					this.objDataManager.IDtmParameterExt_SetModifiedinDeviceState(false);
				}
			}
			catch(Exception ex)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmEvents::OnDownloadFinished: Runtime error " + ex.Source + ", " + ex.Message);
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Download finished....");
			this.objEWAR.DecrementEWAR("privMgrSequence.OnDownloadFinished");
		}

		//---------------------------------------------------------------------
		// Routine after OnNormalSequenceFinished Event
		//---------------------------------------------------------------------
		internal void privMgrSequence_OnNormalSequenceFinished(string invokeId,bool Success)
		{
			// Normal sequences only complete Easy Setup steps. Outside Easy Setup the completion
			// is traced as a warning and nothing is reported.
			try
			{
				this.objPublics.objEventManager.OnDone();
				if (this.blnIsEasySetupActive)
				{
					this.objApplicationManager.Set_EasySetup_Seq_Complete(invokeId, Success);
				}
				else
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_WARNING,
						"privMgrSequence_OnNormalSequenceFinished: \r\n                                    EasySetup instance is NULL");
				}
			}
			catch(Exception ex)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "privMgrSequence_OnNormalSequenceFinished: Runtime error " + ex.Source + ", " + ex.Message);
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Normal Sequence finished....");
		}
		
		/// <summary>
		/// On success, PROFIBUS Ethernet DTMs convert the scan result through the application
		/// manager before answering, HART variants pass it on unchanged, and other protocols send
		/// no response. The stored result is cleared afterwards whether or not the scan succeeded.
		/// </summary>
		internal void privMgrSequence_OnHardwareIdentificationFinished(String invokeId, bool Success)
		{
			try
			{
				this.objPublics.objEventManager.OnDone();

				//Updating the PROFIBUS DTM with the required IdentNumbers
				if (Success)
				{
					switch (this.objDataManager.XML_GetProtocolId)
					{
						case DTGVariableProtocolGUID.cPROFIGLB://"036D1499-387B-11D4-86E1-00E0987270B9": // PROFIBUS Ethernet GLB
							((IDtmScanEvents)this.objFdtContainer).OnScanHardwareResponse(
								invokeId,
								this.objApplicationManager.Create_PB_HardWare_Identification_Data(
									this.objSequenceManager.strHardwareIdentificationResult));
							break;
						case DTGVariableProtocolGUID.cHART://"036D1498-387B-11D4-86E1-00E0987270B9":
						case DTGVariableProtocolGUID.cHARTASP://"59629A40-285F-11DB-A98B-0800200C9A66":
						case DTGVariableProtocolGUID.cHARTLONG://"59629A41-285F-11DB-A98B-0800200C9A66":
							((IDtmScanEvents)this.objFdtContainer).OnScanHardwareResponse(invokeId, this.objSequenceManager.strHardwareIdentificationResult);
							break;
					}
				}

				this.objSequenceManager.strHardwareIdentificationResult = String.Empty;
			}
			catch(Exception ex)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "privMgrSequence_OnHardwareIdentification: Runtime error " + ex.Source + ", " + ex.Message);
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "OnHardwareIdentification finished....");
		}

		/// <summary>
		/// Builds the write response from the item list and dataset stored by WriteRequest, with
		/// values refreshed from the StartAlwaysView and statuses from the sequence result. The
		/// response is sent even if building failed, in that case as an empty string. A True result
		/// also marks the data as modified in the device.
		/// </summary>
		internal void privMgrSequence_OnSingleDeviceDataWriteFinished(String invokeId, SequenceResult Success)
		{
			try
			{
				string strWriteResult = String.Empty;
				if(this.InitStartAlwaysView())
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(this.strDeviceWriteRequestItemList);
					bool result = this.objStartAlwaysView.FetchDatasetforSingleDataAccess(ref this.arrDeviceWriteRequestDataSet, SingleDataAccessType.Device_Write);
					if (result)
					{
						result = this.objXMLHelper.Write_Dataset_to_DTMItemListXml(this.objXmlDocSingleDeviceDataAccessInfo, ref xmlDoc, this.arrDeviceWriteRequestDataSet, this.arrDeviceWriteRequestStatusInfo, Success);
						if (result)
						{
							String outputBuffer = xmlDoc.OuterXml;
										
							outputBuffer = outputBuffer.Replace("<Variant", "<fdt:Variant");
							outputBuffer = outputBuffer.Replace("</Variant", "</fdt:Variant");

							xmlDoc.LoadXml(outputBuffer);
							strWriteResult = xmlDoc.OuterXml;
						}
						else
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess.WriteRequest: Unable to Write the Dataset to the output xml ");
						}

					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess.WriteRequest: Unable to fetch the Dataset from the StartAlwaysView ");
					}
				}
				else
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess.WriteRequest: Unable to fetch StartAlwaysView ");
				}
				this.objPublics.objApplet.ActiveSingleDataAccess = SingleDataAccessType.None;
				this.objPublics.objEventManager.OnDone();
				switch (Success)
				{
					case SequenceResult.True:
						this.objDataManager.IDtmParameterExt_SetModifiedinDeviceState(true);
						this.objEWAR.DecrementEWAR("IDtmSingleDeviceDataAccess.WriteRequest");
						break;
					case SequenceResult.False:
						this.objEWAR.DecrementEWAR("IDtmSingleDeviceDataAccess.WriteRequest");
						break;
				}
				((IDtmSingleDeviceDataAccessEvents)this.objFdtContainer).OnWriteResponse(invokeId, strWriteResult);
			}
			catch(Exception ex)
			{
				this.objPublics.objApplet.ActiveSingleDataAccess = SingleDataAccessType.None;
				this.objPublics.objEventManager.OnDone();
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess::OnWriteResponse: Runtime error " + ex.Source + ", " + ex.Message);
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmSingleDeviceDataAccess::OnWriteResponse finished....");
			this.objEWAR.DecrementEWAR("privMgrSequence.OnWriteResponse");
		}

		/// <summary>
		/// Builds the read response from the stored selection list. If any step fails, the frame
		/// still receives OnReadResponse, with an empty string.
		/// </summary>
		internal void privMgrSequence_OnSingleDeviceDataReadFinished(string invokeId, bool Success)
		{
			try
			{
				String strReadResult = String.Empty;
				if(this.InitStartAlwaysView())
				{
					DatasetItem[] arrDataSet = new DatasetItem[10];
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(this.strDeviceReadRequestItemSelectionList);
					bool result = this.objXMLHelper.Fetch_Dataset_from_DTMItemSelectionListXml(this.objXmlDocSingleDeviceDataAccessInfo,
					                                                                           xmlDoc,
					                                                                           ref arrDataSet);
					if (result)
					{
						result = this.objStartAlwaysView.FetchDatasetforSingleDataAccess(ref arrDataSet, SingleDataAccessType.Device_Read);
						if (result)
						{
							SequenceResult seqResult = (Success== true)?SequenceResult.True:SequenceResult.False;
							StatusInformation[] arrStatusInformation = new StatusInformation[1];
							result = this.objXMLHelper.Write_Dataset_to_DTMItemListXml(this.objXmlDocSingleDeviceDataAccessInfo, ref xmlDoc, arrDataSet, arrStatusInformation, seqResult);
							if (result)
							{
								String outputBuffer = xmlDoc.OuterXml;
										
								outputBuffer = outputBuffer.Replace("<Variant", "<fdt:Variant");
								outputBuffer = outputBuffer.Replace("</Variant", "</fdt:Variant");

								xmlDoc.LoadXml(outputBuffer);
								strReadResult = xmlDoc.OuterXml;
							}
							else
							{
								this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess.ReadRequest: Unable to write the Dataset to the output xml");
							}
						
						}
						else
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess.ReadRequest: Unable to fetch the Dataset from the StartAlwaysView ");
						}
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess.ReadRequest: Unable to read the Dataset from the input xml");
					}
				}
				else
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleInstanceDataAccess.Read: Unable to fetch StartAlwaysView ");
				}
				this.objPublics.objApplet.ActiveSingleDataAccess = SingleDataAccessType.None;
				this.objPublics.objEventManager.OnDone();

				((IDtmSingleDeviceDataAccessEvents)this.objFdtContainer).OnReadResponse(invokeId, strReadResult );
			}
			catch(Exception ex)
			{
				this.objPublics.objApplet.ActiveSingleDataAccess = SingleDataAccessType.None;
				this.objPublics.objEventManager.OnDone();
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "privMgrSequence_OnSingleDeviceDataReadFinished: Runtime error " + ex.Source + ", " + ex.Message);
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "SingleDeviceDataRead finished....");
		}

		/// <summary>
		/// EndInvoke returns the sequence's string pair; its first entry is used as the invoke id.
		/// The answer is the cached device item list, not data from the sequence.
		/// </summary>
		private void privMgrSequence_OnSingleDeviceGetItemlistFinished(IAsyncResult objResult)
		{
			try
			{
				string[]result = new string[2];

				OnSingleDeviceGetItemListFinishedEventHandler objOnSingleDeviceGetItemListFinishedEventHandler =
					(OnSingleDeviceGetItemListFinishedEventHandler) (objResult.AsyncState);
				result = objOnSingleDeviceGetItemListFinishedEventHandler.EndInvoke(objResult) ;
				this.objPublics.objEventManager.OnDone();

				((IDtmSingleDeviceDataAccessEvents)this.objFdtContainer).OnItemListResponse(result[0], this.objXmlDocSingleDeviceDataAccessInfo.OuterXml);
			}
			catch(Exception ex)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtmSingleDeviceDataAccess::OnItemListResponse: Runtime error " + ex.Source + ", " + ex.Message);
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IDtmSingleDeviceDataAccess::OnItemListResponse finished....");
		}
		#endregion

		#region Wathchdog for PrepareToRelease and Save
		/// <summary>
		/// Runs on a delegate thread: waits for the interval and returns the timeout type, so the
		/// callback knows which operation timed out.
		/// </summary>
		private FdtTimeouts privWatchdog_Load(FdtTimeouts TimeoutType, int Interval)
		{
			Thread.Sleep(Interval);
			return TimeoutType;
		}

		/// <summary>
		/// Called after every watchdog wait. It ignores the timeout when both watchdog fields are
		/// already null, meaning Save or the release step finished in time. Otherwise it ends the
		/// progress display and forces the timed-out operation on.
		/// </summary>
		private void privWatchdog_TimeoutOccured(IAsyncResult result)
		{

			if (objPrepToReleaseDelegate == null && objSaveDelegate == null)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Watchdog - TimeoutOccured - but it is not valid now..");
				return;
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Watchdog - TimeoutOccured : Operation not complete even after 5 seconds!!");
			FdtTimeouts TimeoutType = FdtTimeouts.fdtSaveRequest;
			WatchdogDelegate TimeoutDelegate = (WatchdogDelegate) result.AsyncState;
			TimeoutType = TimeoutDelegate.EndInvoke(result);
			this.DtmEvent_OnProgress(100,"");
			switch(TimeoutType)
			{
				case FdtTimeouts.fdtSaveRequest:
					privWatchdog_TimoutFdtSaveRequest();
					objSaveDelegate = null;
					break;
				case FdtTimeouts.fdtPrepareToRelease:
					privWatchdog_TimoutFdtPrepareToRelease();
					objPrepToReleaseDelegate = null;
					break;
			}
		}

		/// <summary>
		/// Forces the release without the save the frame did not perform.
		/// </summary>
		private void privWatchdog_TimoutFdtPrepareToRelease()
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, " chain for function PrepareToRelease out of time!");
			this.privAsyncHelper_IDtmEvents_OnPreparedToRelease();
		}

		/// <summary>
		/// Stops the progress ticker. If an unlock is running, it queues OnParameterChanged so the
		/// unlock still completes even though no save arrived.
		/// </summary>
		private void privWatchdog_TimoutFdtSaveRequest()
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "TIMER DISPOSED - SAVEREQUEST");
				this.tmrSaveTicker.Dispose();
			}
			catch(System.Threading.ThreadAbortException)
			{
            }
			catch(System.NullReferenceException)
			{
			}
			finally
			{			
				this.tmrSaveTicker = null;
				// Sending event for unlockdataset here
				if (blnUnlockingActive)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "privWatchdog_TimoutFdtSaveRequest: Init Notify other DTMs");
					this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnParameterChanged);
				}
			}
			this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "No response for save request! Saving data aborted.");
		}
		#endregion

		#region Functionchanged Event
		/// <summary>
		/// Debounce: the first request starts a one-second timer, and requests made while it is
		/// pending are dropped. Example: requests at 0 ms, 200 ms and 700 ms give a single event
		/// about 1000 ms after the first.
		/// </summary>
		internal void DtmEvent_OnFunctionChanged()
		{
			if (tmrFunctionChangedTimer == null)
			{
				tmrFunctionChangedTimer = new System.Timers.Timer();
				tmrFunctionChangedTimer.Elapsed += new System.Timers.ElapsedEventHandler(tmrFunctionChangedTimer_Elapsed);
				tmrFunctionChangedTimer.Interval= 1000;
				tmrFunctionChangedTimer.Start();
			}			
		}

		/// <summary>
		/// Clears the timer field before sending, so a request arriving during the send starts a
		/// new one-second timer.
		/// </summary>
		private void tmrFunctionChangedTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				tmrFunctionChangedTimer.Stop();
				tmrFunctionChangedTimer.Dispose();
				tmrFunctionChangedTimer = null; 
			}
			catch(ObjectDisposedException)
			{
			}
			catch(NullReferenceException)
			{
			}

			if (tmrFunctionChangedTimer == null)
			{
				try
				{
					if (this.objFdtContainer != null)
					{
						((IDtmEvents)this.objFdtContainer).OnFunctionChanged(this.strFdtSystemTag);
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Sent IDtmEvents::OnFunctionChanged " + this.strFdtSystemTag);
					}
				}
				catch(Exception ae)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, " Source :" + ae.Source + " Message :" + ae.Message + " IFdtEvents::OnFunctionChanged ");
				}
			}
			
		}
		#endregion

		#region Timer event for saving
		/// <summary>
		/// Each tick raises the value by 10 and wraps from 90 back to 10. Starting from 0, the
		/// frame sees 10, 20, ..., 90, 10, and so on. 100 is never sent, so the ticker never closes
		/// the progress display.
		/// </summary>
		private void SendProgressWhileWaitingforSave(object stateinfo)
		{
			if (intWaitingForSaveProgress == 90)
				intWaitingForSaveProgress = 10;
			else
				intWaitingForSaveProgress += 10;

			DtmEvent_OnProgress(intWaitingForSaveProgress,"Waiting for Save from Frame Application...");
			return;
		}
		#endregion

		#region UI helper functions
		/// <summary>
		/// Shows a dialog through the frame and parses its answer into userResult. Returns false if
		/// the frame call fails or the answer is not valid XML.
		/// </summary>
		internal bool IFdtDialogExt_UserDialog(XmlDocument UserMessage, ref XmlDocument userResult)
		{
			try
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IFdtDialog::UserDialog: " + UserMessage.OuterXml);
				String tmpString = ((IFdtDialog)this.objFdtContainer).UserDialog(this.strFdtSystemTag.ToString(), UserMessage.OuterXml);
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "IFdtDialog::UserDialog: Result = " + tmpString);
				userResult.LoadXml(tmpString);
				return true;
			}
			catch(Exception e)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IFdtDialog::UserDialog: " + e.Message + ", " + e.Source);
				return false;
			}
		}

		/// <summary>
		/// Yes with data source 1 saves to the database, Yes with another source does nothing, and
		/// any other answer reloads the data from the database. Without a data manager nothing
		/// happens.
		/// </summary>
		internal void Helper_SaveRequest(DialogResult MsgResult, int Datasource)
		{
			if(this.objDataManager == null)
				return;

			if (MsgResult == DialogResult.Yes)
			{
				if (Datasource == 1)
				{
					GeneralCodes retCde= this.objPublics.objApplet.SaveToDatabase("");
					if( retCde != GeneralCodes.S_OK )
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "DTGSVApplet::SaveToDatabase failed reason code: 0x" + retCde.ToString());
				}
			}
			else
			{
				this.objPublics.objApplet.LoadFromDatabase("");
			}
		}

		/// <summary>
		/// No dialog is shown: returns Yes whenever a data manager exists, No otherwise.
		/// </summary>
		internal DialogResult iLicenseHelper_DisplaySaveMessage()
		{
			DialogResult RetCde = DialogResult.No;
			if(this.objDataManager == null)
				return RetCde;
			
			this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR,"Not displaying Save Message. Saving internally.");
			RetCde = DialogResult.Yes;
			return RetCde;
		}
		#endregion

		#region ActiveX helper functions
		/// <summary>
		/// When the DTM's own MDI window is open, the request goes to that window. Otherwise it
		/// goes to the frame container, and only for non-dialog views.
		/// </summary>
		internal void FdtActiveX_OpenActiveXControlRequest(String sFDTInvokeId, String sViewName, bool bDialog)
		{
			try
			{
				XmlDocument functionCall = this.objApplicationManager.Create_FunctionCall_XMLDoc(sViewName);
				if(this.objApplicationManager.Status_MDIOpen)
				{
					((IFdtActiveX) this.objPublics.objMDIForm).OpenActiveXControlRequest(sFDTInvokeId, functionCall.OuterXml);
				}
				else
				{
					if (this.objFdtContainer != null)
					{
						if (bDialog == false)
							((IFdtActiveX)this.objFdtContainer).OpenActiveXControlRequest(sFDTInvokeId, functionCall.OuterXml);
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Sent IFdtActiveX::OpenActiveXControlRequest  " + sFDTInvokeId);
					}
				}
			}
			catch(Exception ae)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, ae.Source + "," + ae.Message + " IFdtActiveX::OpenActiveXControlRequest " + sFDTInvokeId);
			}
		}

		internal void FdtActiveX_CloseActiveXControlRequest(String sFDTInvokeId)
		{
			try
			{
				// Passes on only the first 36 characters, the length of the GUID strings
				// GetUUIDString creates. Shorter ids throw, and the catch logs them.
				sFDTInvokeId= sFDTInvokeId.Substring(0,36);
				if(this.objApplicationManager.Status_MDIOpen)
				{
					if (this.objPublics.objMDIForm != null)
					{
						if (((IFdtActiveX)this.objPublics.objMDIForm).CloseActiveXControlRequest(sFDTInvokeId))
						{}
						else
							this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "FdtActiveX_CloseActiveXControlRequest => Unable to close ActiveX control ");
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "MDI not loaded properly. Unable to close activex");
					}
				}
				else
				{
					if (this.objFdtContainer != null)
					{
						((IFdtActiveX)this.objFdtContainer).CloseActiveXControlRequest(sFDTInvokeId);
						this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Sent IFdtActiveX::CloseActiveXControlRequest  " + sFDTInvokeId);
					}
				}
			}
			catch(Exception ae)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, ae.Source + "," + ae.Message + " IFdtActiveX::CloseActiveXControlRequest " + sFDTInvokeId);
			}
		}
		#endregion

		#region FDTContainer Helper
		/// <summary>
		/// Asks the frame for the instance bulk data folder and adds a trailing backslash to a
		/// non-empty answer. Example: Data becomes Data\, while an empty or failed answer stays
		/// empty.
		/// </summary>
		internal String InstanceRelatedPath()
		{
			String InstanceRelatedPath= String.Empty;
			try
			{
				InstanceRelatedPath = ((IFdtBulkData)this.objFdtContainer).GetInstanceRelatedPath(this.strFdtSystemTag);
			}
			catch(Exception e)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Bulk data path not available : " + e.Message);
			}
			finally
			{
				InstanceRelatedPath = InstanceRelatedPath.Trim();
				if (InstanceRelatedPath.Length > 0)
				{
					if (InstanceRelatedPath.Substring(InstanceRelatedPath.Length - 1) != @"\")
						InstanceRelatedPath += @"\";
				}
			}
			return InstanceRelatedPath;
		}
		#endregion

		#region Function Call Helper
		/// <summary>
		/// Returns null when the application manager is missing or cannot build the call.
		/// </summary>
		internal XmlDocument GetFunctionCall(String sViewName)
		{
			try
			{
				return this.objApplicationManager.Create_FunctionCall_XMLDoc(sViewName);
			}
			catch(Exception ae)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, " Message :" + ae.Message + "Source :" + ae.Source);
				return null;
			}

		}
		#endregion

		#region Normal Sequence
		/// <summary>
		/// Queues the named sequence on the event manager in any communication-set or online status
		/// and returns true before it runs; a wrong status only logs and returns false.
		/// </summary>
		internal bool NormalSequenceRequest(string invokeId, string Sequencename)
		{
			try
			{
				bool result = false;

				if (DtmStatus_OnlineFunctionsAllowedWithoutLock)
				{
					if (this.objSequenceManager == null)
					{
						this.objSequenceManager = new clsSequenceManager();
						this.objSequenceManager.TkDispatcher = this;
					}

					this.objPublics.objEventManager.AddEvent(
						new onNormalSequenceFinishedEventHandler(this.objSequenceManager.IDtmOnlineParameter_StartSequenceRequest),
						null,
						DelegateId.onNormalSequenceFinishedDelegate,
						new object[] {invokeId, Sequencename});

					result = true;
				}
				else
				{
					this.DtmStatus_Error("NormalSequenceRequest: ");
				}
				return result;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " " + objException.StackTrace);
				return false;
			}
		}
		#endregion

		#region EasySetup Helper
		internal void SetDatasource2Device()
		{
			if(this.objApplicationManager != null)
				this.objApplicationManager.Set_Datasource_Device();
		}

		internal void SetDatasource2Database()
		{
			if(this.objApplicationManager != null)
				this.objApplicationManager.Set_Datasource_Database();
		}

		internal bool IsMDIOpen()
		{
			if (this.objApplicationManager != null)
				return this.objApplicationManager.Status_MDIOpen;
			return false;
		}

		/// <summary>
		/// Builds the lock error from the DataSet_Locked resource text followed by the locking
		/// user's name, or Unknown. It sends the error to the frame and traces it with the caller's
		/// name.
		/// </summary>
		internal void Throw_ErrorMessage_to_FrameApp(string CallingFrom)
		{
			string strErrMsg = this.objPublics.Toolkit_LoadResString("DataSet_Locked") + this.UserWhoHasLockedDataset;
			this.DtmEvent_OnErrorMessage(strErrMsg);
			this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, CallingFrom + " -- " + strErrMsg);
		}

		/// <summary>
		/// Writes the arrays prepared by IDtmSingleDeviceDataAccess.WriteRequest through the
		/// StartAlwaysView; the view must already have been fetched.
		/// </summary>
		internal bool Perform_DirectSaveToDevice()
		{
			return this.objStartAlwaysView.VerifyDatasetandUpdateforSingleDataAccess(ref this.arrDeviceWriteRequestDataSet, ref this.arrDeviceWriteRequestStatusInfo, SingleDataAccessType.Device_Write);
		}

		internal void UpdateAppFuncList()
		{
			this.objApplicationManager.Update_FuncList();
		}
		#endregion

		#region Others
		/// <summary>
		/// Returns AIT_E_NO_DATA_AVAILABLE with an empty document when no CServer is loaded.
		/// </summary>
		internal GeneralCodes GetFDTHardwareScanIdentDoc(ref string xmlDoc)
		{
			if (this.objCServer != null)
			{
				xmlDoc = this.objCServer.GetFDTHardwareScanIdentDocument();
				return GeneralCodes.S_OK;
			}
			else
			{
				xmlDoc = String.Empty;
				return GeneralCodes.AIT_E_NO_DATA_AVAILABLE;
			}
		}

		// Ensures that the dispatcher has an instance of data manager by initializing with startup data.
		private void InitNew()
		{
			// Only the first InitNew after construction succeeds; any later call is logged as a
			// status error.
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "UCOMIPersistPropertyBag.InitNew()");
			if(this.DtmStatus == DtmStatus.DtmIsUp)
				this.DtmStatus = DtmStatus.DtmIsNewCreated;
			else
				this.DtmStatus_Error("IPersistStreamInit.InitNew()");
		}

		/// <summary>
		/// Compares the id's decimal text with each supported language string; example: 1031
		/// matches the entry "1031". With no data manager, every id is accepted.
		/// </summary>
		private bool IsLanguageSupported(int languageId)
		{
			if(this.objDataManager != null)
			{
				bool retValue = false;
				String[] strarrSupportedLanguages = this.objDataManager.GetSupportedLanguages();

				foreach (String strLanguage in strarrSupportedLanguages)
				{
					if (strLanguage.Equals(languageId.ToString(), StringComparison.InvariantCultureIgnoreCase))
					{
						retValue = true;
						break;
					}
				}
				return retValue;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Stores the container and tag. If a property bag was loaded, the data manager is built
		/// from it and the bag is released, and success then depends on that load. Without a bag
		/// the call succeeds, and InitNew creates the data manager later. An exception clears the
		/// container and tag and returns false.
		/// </summary>
		private bool IDtm_Environment_Init(String systemTag, IFdtContainer container)
		{
			bool result= false;

			try
			{
				this.objFdtContainer = container;
			}
			catch (Exception f)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, f.Message + " " + f.StackTrace);
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Container does not support interface IDtmEvents");
			}

			try
			{
				this.objPublics.DisplayBusy(true);
				this.strFdtSystemTag = systemTag;
				this.objDebugging.FDTInvokeID = systemTag;
				this.objXMLHelper.Init_SchemaCache(this.objFdtContainer.GetXmlSchemaPath());
				if (this.objDataBag != null)
				{
					this.objDataManager = new clsDataManager();
					this.objDataManager.TkDispatcher = this;
					if (this.objDataManager.Load_From_PropertyBag(this.objDataBag))
						result = true;
					this.objDataBag = null;
				}
				else
					result = true;

				this.objPublics.DisplayBusy(false);
			}
			catch(Exception e)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtm_Environment_Init failed! - " + e.Message + " : " + e.StackTrace);
				this.objFdtContainer = null;
				this.strFdtSystemTag = "";
			}
			return result;
		}

		/// <summary>
		/// Chooses the CServer data file and protocol from the data manager's protocol id:
		/// HARTData.xml for the HART variants and ProData.xml for PROFIBUS. The CServer is created
		/// only if that file exists. It is initialized for FDT 1.21, or for FDT 1.1 for any other
		/// frame version. A failed initialization leaves objCServer null and returns false.
		/// </summary>
		private bool IDtm_SetCommunication_LoadCServer()
		{
			bool result = false;
			// Determine path and dll help file
			// HART or PROFIBUS
			String strPath = String.Empty;
			GeneralCodes retCde;
			Protocol enmCortexObjCommType = Protocol.None;// Default value
			string protocolId;
			protocolId = this.objDataManager.XML_GetProtocolId;
			switch (protocolId)
			{
				case DTGVariableProtocolGUID.cHART://HART protocol GUID 
				case DTGVariableProtocolGUID.cHARTLONG://HART (Long Address) protocol GUID
				case DTGVariableProtocolGUID.cHARTASP://HART (ASP) protocol GUID
					strPath = this.objPublics.FetchSVDPath() + "HARTData.xml";
					enmCortexObjCommType = Protocol.HART;
					break;
				case DTGVariableProtocolGUID.cPROFI://PROFIBUS protocol GUID
				case DTGVariableProtocolGUID.cPROFIGLB://PROFIBUS Ethernet protocol GUID
					strPath = this.objPublics.FetchSVDPath() + "\\ProData.xml";
					enmCortexObjCommType = Protocol.PROFIBUS;
					break;
				default:
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtm_SetCommunication_LoadCServer - Communication protocol not supported (yet)");
					break;
			}

			if (File.Exists(strPath))
			{
				this.objCServer = CommunicationFactory.CreateQServer(enmCortexObjCommType);
				this.objApplicationManager.blnPBHardwareIdentNotificationDone = false;//For Profibus only

				try
				{
					if (this.objCServer != null)
					{
						if(this.objPublics.objFrameVersion.FdtVersion == SupportedFDTVersion.FDT121)
							retCde = this.objCServer.fncInit(strPath, this.strFdtSystemTag, SupportedFDTVersion.FDT121);
						else
							retCde = this.objCServer.fncInit(strPath, this.strFdtSystemTag, SupportedFDTVersion.FDT11);

						if (retCde != GeneralCodes.S_OK)
						{
							this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtm_SetCommunication_LoadCServer - CServer init failed reason code: 0x" + retCde.ToString());
							this.objCServer = null;
						}
						else
							result = true;
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtm_SetCommunication_LoadCServer - CServer instance is null !!!!");
					}
				}
				catch(Exception e)
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, e.Message + " " + e.StackTrace);
				}
			}
			else
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "IDtm_SetCommunication_LoadCServer - Unable to find CServer SVD file: " + strPath);
			}

			return result;
		}

		/// <summary>
		/// Creates and initializes the view once. Later calls return true for the cached instance
		/// without calling Initialize again.
		/// </summary>
		private bool InitStartAlwaysView()
		{
			try
			{
				if (this.objStartAlwaysView == null)
				{
					this.objStartAlwaysView = (IDTMStartAlwaysCallback) this.objPublics.objApplet.AppletItemManagerInstance.fncGetStartAlwaysView(this.StartAlwaysViewName);
					if (this.objStartAlwaysView != null)
					{
						this.objStartAlwaysView.Initialize(this);
						return true;
					}
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "FetchStartAlwaysView : Unable to obtain the StartAlwaysView instance via gApplet.AppItemManager.fncGetStartAlwaysView. ");
					return false;
				}
				return true;
			}
			catch(Exception objException)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, objException.Message + " : " + objException.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// An FDT event is accepted only in Running or a later status, only for this DTM's exact
		/// system tag (compared case-sensitively) and only while the data manager exists.
		/// </summary>
		private bool IFdtEventsHelper_CheckStatus(String FunctionName, String systemTag)
		{
			bool retValue = false;
			if( this.DtmStatus_RunningPlus )
			{
				if( systemTag.Equals(this.strFdtSystemTag) )
				{
					if( this.objDataManager != null )
					{
						retValue = true;
					}
					else
					{
						this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, FunctionName + ": Data management not installed!");
					}
				}
				else
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, FunctionName + ": System tag mismatch!");
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Defined tag  : " + this.strFdtSystemTag);
					this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Requested tag: " + systemTag);
				}
			}
			else
			{
				this.DtmStatus_Error(FunctionName + ": ");
			}
			return retValue;
		}

		private void SetFrameInfo(string frameinfo)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(frameinfo);
			XmlNamespaceManager xmlnNamespaces = new XmlNamespaceManager(xmlDoc.NameTable);
			xmlnNamespaces.AddNamespace("dtmenv", "x-schema:DTMEnvironmentSchema.xml");
			xmlnNamespaces.AddNamespace("fdtvers", "x-schema:DTMInformationSchema.xml");
			xmlnNamespaces.AddNamespace("fdt", "x-schema:FDTDataTypesSchema.xml");
			xmlnNamespaces.AddNamespace("appId", "x-schema:FDTApplicationIdSchema.xml");
		
			XmlElement objXmlElement= (XmlElement) xmlDoc.SelectSingleNode("//fdtvers:FDTVersion", xmlnNamespaces);
			if (objXmlElement != null) 
			{
				this.objPublics.objFrameVersion.major = Int32.Parse(this.objXMLHelper.Fetch_XmlAttributeValue(objXmlElement, "major"));
				this.objPublics.objFrameVersion.minor = Int32.Parse(this.objXMLHelper.Fetch_XmlAttributeValue(objXmlElement, "minor"));
				this.objPublics.objFrameVersion.release = Int32.Parse(this.objXMLHelper.Fetch_XmlAttributeValue(objXmlElement, "release"));
				this.objPublics.objFrameVersion.build = Int32.Parse(this.objXMLHelper.Fetch_XmlAttributeValue(objXmlElement, "build"));

				if ((1 == this.objPublics.objFrameVersion.release) && (this.objPublics.objFrameVersion.build >= 0))
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "FdtVersion = SupportedFDTVersion.FDT121");
					this.objPublics.objFrameVersion.FdtVersion = SupportedFDTVersion.FDT121;
				}
			}
			else
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "SetFrameInfo() - FdtVersion xmlelement is null");
			}
		}
		
		/// <summary>
		/// Subscribed by PrepareToReleaseCommunication. Reports the prepared release if that method
		/// is still waiting for the disconnect, marks the disconnect finished, and during an unlock
		/// sends the save request that continues it.
		/// </summary>
		private void privMgrConnectStatus_Done(GeneralCodes LastError)
		{
			//If CServer is destroyed already. PRESSING Cancel Button on the FrameApp may cause this to happen in RuneThread
			// Thus Raising Null Pointer exception			
			this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "Execute clsTkDispatcher::privMgrConnectStatus_Done " + (LastError == GeneralCodes.S_OK ? "(+)" : "(-)"));
			if (this.blnPrepareToReleaseCommunication)
			{
				this.objFuncConnect.EnableFdtEvents = false;
				this.privAsyncHelper_RequestAsyncOperation(FdtInterfaceFunctionIds.IDtmEventsOnPreparedToReleaseCommunication);
			}

			if (this.blnDisconnectActive)
			{
				this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "The Disconnect is complete now..");
				this.blnDisconnectActive = false;
			}
			if(this.blnUnlockingActive)
			{
				if (this.objDataManager != null) // Await Disconnect done before we do the SaveRequest
				{
					this.objDebugging.TraceMessage(TraceLvl.TRC_INFO_DB, "EWAR: Save Request...");
					this.FdtContainer_SaveRequest();
				}
			}
					 	  
		}

		/// <summary>
		/// Only traces; each caller still decides its own return value.
		/// </summary>
		private void DtmStatus_Error(String Message)
		{
			this.objDebugging.TraceMessage(TraceLvl.TRC_ERROR, Message + "Not allowed in Status:" + this.enmDtmCurrentStatus.ToString());
		}
		
		/// <summary>
		/// Drops every reference once and disposes the shared Publics instance; blnDisposed makes
		/// repeated calls do nothing.
		/// </summary>
		private void DisposeObjects()
		{
			if(!this.blnDisposed)
			{
				this.objApplicationManager = null;
				this.objCServer = null;
				this.objDataBag = null;
				this.objDataManager = null;
				this.objDebugging = null;
				this.objDeployment = null;
				this.objDialogManager = null;
				this.objDTMInstance = null;
				this.objEWAR = null;
				this.objFdtContainer = null;
				this.objFuncConnect = null;
				this.objHartGateway = null;
				this.objPrepToReleaseDelegate = null;
				((IDisposable)this.objPublics).Dispose();
				this.objPublics = null;
				this.objSaveDelegate = null;
				this.objSaveTimerDelegate = null;
				this.objSequenceManager = null;
				this.objStartAlwaysView = null;
				this.objXmlDocAuditTrailParameterInfo = null;
				this.objXmlDocSingleDeviceDataAccessInfo = null;
				this.objXmlDocSingleInstanceAccessInfo = null;
				this.objXMLHelper = null;
				this.blnDisposed = true;
			}
		}
		#endregion
	}
}
