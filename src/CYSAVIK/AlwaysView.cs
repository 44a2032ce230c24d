using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;

#pragma warning disable CS0069, CS0067, CS0414, CS0219

namespace CYSAVIK
{
    /// <summary>
    /// Implementation of DTGInterfaces involves IDTMStartAlwaysCallback,IView and IResource
    /// </summary>
    public sealed class AlwaysView : IView, IDTMStartAlwaysCallback, IAlwaysView, IResource, IDisposable
    {
        #region Class Variables

        /// <summary>
        /// Tag passed as the component argument of the trace messages written here; the record
        /// response traces in ResponseHART use their own fixed tag instead.
        /// </summary>
        private const string COMPONENT_NAME = "ABBDTMNHU100 WL HART StartAlways View";
        /// <summary>
        /// Dialog singleton taken in the constructor; it shows the Abort/Retry/Ignore box for error
        /// responses and supplies the installation root used to locate the response-code file.
        /// </summary>
        private IDlg objDlg;
        /// <summary>
        /// Resource lookup behind the string, icon and image loaders; its culture starts at en-US
        /// and follows each new country code seen in NotifyChanged.
        /// </summary>
        private IResourceServer objResourseServer;
        /// <summary>
        /// Created in SetAppletItemManagRef over the item collection; holds the menus added by
        /// RegisterMenus and enables or disables them by connection state.
        /// </summary>
        private DTGMenuManager objMenuManager;
        /// <summary>
        /// Sequence whose item last changed, set in NotifyChanged; seq_SequenceStateChanged acts on
        /// this field rather than on the event sender, and returns at once while it is null.
        /// </summary>
        private DTGSequence objCurrentSequence;
        /// <summary>
        /// Set when a sequence reports a write or dynamic active state and cleared at the next
        /// ready state, where it decides whether an adjust is started at all.
        /// </summary>
        private bool blnreadWriteActive;
        /// <summary>
        /// Item collection built in SetAppletItemManagRef and shared by the menu, record and
        /// sequence managers; null until then, which several callbacks check before touching any
        /// item.
        /// </summary>
        private DTGSVItems objSVItems;
        /// <summary>
        /// Item list type handed to OnItemListChanged; DEVICE from the constructor, switched to
        /// INSTANCE or DEVICE by the access type of the last single-data-access fetch or verify
        /// call.
        /// </summary>
        private ItemListtype objEnumType;
        /// <summary>
        /// Supplied by Initialize; RunInQueueSeqence and CallFDTItemListChanged need it, and
        /// DisposeObjects releases and clears it.
        /// </summary>
        private IFDTManagerCallback objFDTManagerCallback;
        /// <summary>
        /// Stored at the start of SetAppletItemManagRef, because RegisterMenus registers menu state
        /// items through it during the same call.
        /// </summary>
        private IAppletItemManager objAppletItemManager;
        /// <summary>
        /// Record manager; its records are registered and their state events attached only once the
        /// Menu_State Connect item first reports visible.
        /// </summary>
        private DTGRecordManager objRecordManager;
        /// <summary>
        /// Backing field of OnAbortSequence, raised from AbortSequenceForRecord.
        /// </summary>
        private event EventHandler<AbortSeqEventArgs> onabortsequencenotify;
        /// <summary>
        /// Sequence manager used to look up, register, force and abort sequences by their
        /// identifier.
        /// </summary>
        private DTGSequenceManager objSequenceManager;
        /// <summary>
        /// Picks the ready-state branch: true after a dynamic active state or an abort makes the
        /// ready state only start the adjust, false also runs the burst-message follow-up uploads.
        /// </summary>
        private bool blnRead;
        /// <summary>
        /// Country code last applied to the culture; it starts at 0, so the first nonzero
        /// CountryCode notification switches the culture, and a repeat of the same value changes
        /// nothing.
        /// </summary>
        private int intCountrycode;
        /// <summary>
        /// Record looked up for the last record item change in NotifyChanged.
        /// </summary>
        private DTGRecord objCurrentRecord;
        /// <summary>
        /// handle to the view
        /// </summary>
        private int intViewHdl;
        /// <summary>
        /// identify whether communication is set
        /// </summary>
        private bool blnCheckConnected;
        /// <summary>
        /// identify whether the items are registered
        /// </summary>
        private bool blnCheckRegistered;
        /// <summary>
        /// identify the connectivity
        /// </summary>
        private bool blnIsConnected;
        /// <summary>
        /// identify whether applet is disposed
        /// </summary>
        private bool blnDisposed;
        /// <summary>
        /// Shadow choice for single data access: true for Device_Read and Device_Write, false for
        /// every other type, and passed to each UpdateDataSetforSingleDataAccess call.
        /// </summary>
        private bool blnShadow;
        /// <summary>
        /// Exposed through IAlwaysView.IsClick; seq_SequenceStateChanged also raises it while it
        /// starts the adjust and follow-up uploads after a write.
        /// </summary>
        private bool blnIsClick;
        /// <summary>
        /// Shared trace helper singleton used for all trace output in this view.
        /// </summary>
        internal DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;
        /// <summary>
        /// Marks an item-list report deferred by NotifyChanged because the change came from the
        /// current source; the ready state after an adjust sends it and clears the flag.
        /// </summary>
        private bool blnFDTOnItemChangeCall;
        /// <summary>
        /// Set when a sequence enters the adjust active state; the following ready state clears it
        /// and delivers any deferred item-list report.
        /// </summary>
        private bool blnAdjustActiveMainUpload;
        /// <summary>
        /// User level taken from the UserLevel item by casting its numeric value.
        /// </summary>
        private SV4USER objUserLevel;
        /// <summary>
        /// Stores the current culture, initialized from the constructor
        /// </summary>
        private CultureInfo objCurrentCultureInfo;
        /// <summary>
        /// variable to store information for SingleDataAccess and offline diagnosis
        /// </summary>
        private StatusInformation[] s_statusInfo;
        // The value of the dataset entry that SingleDataAccessCheckValidity writes.
        private string strSingleDataAccessValue;

        /// <summary>
        /// filter for records to be ignored
        /// </summary>
        private Collection<string> strFilterRecords;
        /// <summary>
        /// filter for sequence to be ignored
        /// </summary>
        private Collection<string> strFilterSequences;

        /// <summary>
        /// contains all response codes and messages
        /// </summary>
        private ResponseCodesReader objResCodeReader;
        /// <summary>
        /// Return code of the latest lookup or write of the DEVICE_ID_DISPLAY item in
        /// NotifyChanged.
        /// </summary>
        private GeneralCodes enmRetCode = GeneralCodes.E_FAIL;
        /// <summary>
        /// handle to the device id display item
        /// </summary>
        private int intItmHdl = -1;
        /// <summary>
        /// contains response code.
        /// </summary>
        private string strResponseCode;

        /// <summary>
        /// contains response message
        /// </summary>
        private string strResponseMessage;
        /// <summary>
        /// contains command
        /// </summary>
        private string strCommand;

        #region response codes

        /// <summary>
        /// error not identified
        /// </summary>
        private string strErrorNotIdentified;
        /// <summary>
        /// undefined
        /// </summary>
        private string strUndefined;
        /// <summary>
        /// buffer overflow
        /// </summary>
        private string strBufferOverflow;
        /// <summary>
        /// reserved
        /// </summary>
        private string strReserved;
        /// <summary>
        /// wrong checksum
        /// </summary>
        private string strCheckSumErr;
        /// <summary>
        /// overflow error
        /// </summary>
        private string strOverrunErr;
        /// <summary>
        /// parity error
        /// </summary>
        private string strParityErr;
        /// <summary>
        /// framing error
        /// </summary>
        private string strFramingErr;

        /// <summary>
        /// communication error
        /// </summary>
        private string strCommunicationErr;

        #endregion

        /// <summary>
        /// to store numbers of retries done
        /// </summary>
        private int intRetryCount;

        /// <summary>
        /// contains currently running sequence name
        /// </summary>
        private string CurrentSequenceName;

        /// <summary>
        /// contains communication sequence is active or not
        /// </summary>
        private bool blnCommunicationActive;

        /// <summary>
        /// Backing field of the public OnCultureChanged event, carrying CultureArgs; the interface
        /// event of the same name has its own backing field, onPageCultureChanged, carrying
        /// CustomEventArgs.
        /// </summary>
        private event EventHandler<CultureArgs> onCultureChanged;
        // The pages' handlers, added through IAlwaysView.OnCultureChanged.
        private event EventHandler<CustomEventArgs> onPageCultureChanged;
        #endregion

        #region Event Handlers

        /// <summary>
        /// to be invoked to update details of aborted sequence
        /// </summary>
        public event EventHandler<AbortSeqEventArgs> OnAbortSequence
        {
            // Handlers go straight into the private backing event, so a raise in
            // AbortSequenceForRecord reaches them in the order they subscribed.
            add { onabortsequencenotify += value; }
            remove { onabortsequencenotify -= value; }
        }

        /// <summary>
        /// to be invoked when the culture changes
        /// </summary>
        public event EventHandler<CultureArgs> OnCultureChanged
        {
            // Handlers added here run on every country code change with the new code, and also
            // when CultureChanged forwards with an empty CultureArgs.
            add { onCultureChanged += value; }
            remove { onCultureChanged -= value; }
        }

        #endregion

        #region Accessors

        /// <summary>
        /// DTGSVItems instance in always view
        /// </summary>   
        public DTGSVItems DtgItems
        {
            // Returns the live collection, not a copy; SingleDataAccessCheckValidity goes through
            // this property, so a collection set here changes which items it registers against.
            get { return objSVItems; }
            set { objSVItems = value; }
        }

        /// <summary>
        /// checks whether a communication sequence is active
        /// </summary>
        /// <value>The com active.</value>
        public bool CommunicationActive
        {
            // AbortSequenceForRecord clears this flag; only this setter can make it true again.
            get { return blnCommunicationActive; }
            set
            {
                // Assigns only on a real change, so reading the property back gives the same value
                // either way.
                if (blnCommunicationActive != value)
                {
                    blnCommunicationActive = value;
                }
            }
        }

        /// <summary>
        /// Gives the current frame Culture
        /// </summary>
        CultureInfo IAlwaysView.CurrentFrameCulture
        {
            // en-US from the constructor, LCID 1033 (also en-US) after SetAppletItemManagRef, then
            // the culture built from each new country code; null after disposal.
            get { return objCurrentCultureInfo; }
        }

        #endregion

        #region ClassFunctions

        /// <summary>
        /// AlwaysView object
        /// </summary>
        public AlwaysView()
        {
            // The resource server and culture default to en-US so that strings can be loaded
            // before any CountryCode notification arrives.
            objDlg = Dlg.GetInstance;
            objEnumType = ItemListtype.DEVICE;
            objResourseServer = new ResourceServer();
            objResourseServer.SetCulture("en-US");
            objCurrentCultureInfo = new CultureInfo("en-US");
        }

        /// <summary>
        /// Start Sequence
        /// </summary>
        /// <param name="strsequenceName">sequenceName</param>
        /// <param name="blnSquenceForce">boolean value to indicate whether sequence is forced</param>
        /// <param name="blnInqueue">boolean value to indicate whether sequence name is in queue</param>        
        /// <returns>return status</returns>
        GeneralCodes IAlwaysView.StartSequence(string strsequenceName, bool blnSquenceForce, bool blnInqueue)
        {
            // Wraps both start paths; a NullReferenceException from either, for instance a queued
            // start before Initialize supplied the FDT manager callback, is traced and reported as
            // SQM_E_ITEM_NOT_EXIST.
            try
            {
                GeneralCodes retCode = GeneralCodes.SQM_E_ITEM_NOT_EXIST;
                // A null name starts nothing and falls through to the SQM_E_ITEM_NOT_EXIST
                // default.
                if (strsequenceName != null)
                {
                    // Queued starts are requested from the FDT manager; direct starts run here
                    // through RunSeqence, forced or not.
                    if (blnInqueue)
                    {
                        retCode = RunInQueueSeqence(strsequenceName);
                    }
                    else
                    {
                        retCode = RunSeqence(strsequenceName, blnSquenceForce);
                    }
                }
                return retCode;
            }
            catch (NullReferenceException nullException)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, nullException.Message + nullException.StackTrace);
                return GeneralCodes.SQM_E_ITEM_NOT_EXIST;
            }
        }

        /// <summary>
        /// function to run sequence in queue
        /// </summary>
        /// <param name="strSequenceName">name of the sequence to be run in queue</param>
        /// <returns>return status of queued sequence</returns>
        private GeneralCodes RunInQueueSeqence(string strSequenceName)
        {
            // Asks the FDT manager to run a sequence instead of starting it here. Example: while
            // blnIsConnected is false every call returns SQM_E_ITEM_NOT_EXIST without touching the
            // sequence manager.
            GeneralCodes retCode = GeneralCodes.SQM_E_ITEM_NOT_EXIST;

            // blnIsConnected comes from SetConnectState, which reads the Connect item at setup and
            // again on each Connect notification.
            if (!blnIsConnected)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Can't Start Sequence : Device State is not connected");
                return GeneralCodes.SQM_E_ITEM_NOT_EXIST;
            }

            // An unknown sequence is registered on the spot; only if that registration also
            // returns null does the request stop here.
            DTGSequence objSequence = objSequenceManager.GetSequenceByIdentifier(strSequenceName);
            if ((objSequence == null) && (objSequenceManager.RegisterSequence(strSequenceName, 0) == null))
            {
                return GeneralCodes.SQM_E_ITEM_NOT_EXIST;
            }

            // Each request carries a fresh GUID string as its id. A false answer is traced and
            // mapped to SQM_E_ITEM_NOT_EXIST, a true one to S_OK, so S_OK here means only that
            // NormalSequenceRequest returned true.
            bool requeststatus = objFDTManagerCallback.NormalSequenceRequest(Guid.NewGuid().ToString(), strSequenceName);
            if (requeststatus == false)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, " Error starting Sequence " + strSequenceName);
                retCode = GeneralCodes.SQM_E_ITEM_NOT_EXIST;
            }
            else
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Debug, "Sequence " + strSequenceName + " started Successfully");
                retCode = GeneralCodes.S_OK;
            }
            return retCode;
        }

        /// <summary>
        /// function to start sequence
        /// </summary>
        /// <param name="strSequenceName">name of the sequence to be run</param>
        /// <param name="blnSquenceForce">indication whether the sequcence is forced to run or not</param>
        /// <returns>return status of the sequence</returns>
        private GeneralCodes RunSeqence(string strSequenceName, bool blnSquenceForce)
        {
            // Starts a sequence here, either forced through the sequence object or unforced
            // through the item collection.
            GeneralCodes retCode = GeneralCodes.SQM_E_ITEM_NOT_EXIST;
            if (!blnIsConnected)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Can't Start Sequence : Device State is not connected");
                return GeneralCodes.SQM_E_ITEM_NOT_EXIST;
            }
            DTGSequence objSequence = objSequenceManager.GetSequenceByIdentifier(strSequenceName);
            // Unlike the queued path, the freshly registered sequence is kept in objSequence,
            // because the forced branch below calls Force on it.
            if ((objSequence == null) && ((objSequence = objSequenceManager.RegisterSequence(strSequenceName, 0)) == null))
            {
                return GeneralCodes.SQM_E_ITEM_NOT_EXIST;
            }

            // Forcing returns the sequence's own code unchanged, so callers can see codes other
            // than S_OK and SQM_E_ITEM_NOT_EXIST; the unforced path folds every failure into
            // SQM_E_ITEM_NOT_EXIST.
            if (blnSquenceForce)
            {
                retCode = objSequence.Force();
                if (retCode != GeneralCodes.S_OK)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, " Error starting Sequence " + strSequenceName);
                }
                else
                {
                    objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Debug, "Sequence " + strSequenceName + " started Successfully");
                }
            }
            else
            {
                // Unforced starts go through the item collection under the sequence's name.
                retCode = objSVItems.StartSequence(strSequenceName);
                if (retCode != GeneralCodes.S_OK)
                {
                    objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, " Error starting Sequence " + strSequenceName);
                    retCode = GeneralCodes.SQM_E_ITEM_NOT_EXIST;
                }
                else
                {
                    objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Debug, "Sequence " + strSequenceName + " started Successfully");
                    retCode = GeneralCodes.S_OK;
                }
            }

            return retCode;
        }

        /// <summary>
        /// Function to check connection is set
        /// </summary>
        /// <returns>True - if comm is set</returns>
        bool IAlwaysView.IsCommunicationSet()
        {
            // Reflects the IsVisible bit of the Menu_State Connect item as last seen by
            // NotifyChanged; false until that item has notified.
            return blnCheckConnected;
        }

        /// <summary>
        /// Function  To Destroy Startalways view
        /// And Dispose all objects
        /// </summary>
        /// <returns>ViewResult</returns>
        ViewResult IView.Destroy()
        {
            // Shares the teardown with Dispose; blnDisposed turns whichever of the two runs second
            // into a no-op.
            DisposeObjects();
            return ViewResult.S_OK;
        }

        /// <summary>
        /// This function is used to hide the View. 
        /// It must not raise communication sequences. 
        /// </summary>
        /// <returns>ViewResult</returns>
        ViewResult IView.Hide()
        {
            // Returns success without doing anything, so hiding never starts a sequence.
            return ViewResult.S_OK;
        }

        /// <summary>
        /// This function is called by FDTManager when value of an applet item in its 
        /// list of registered items changes
        /// </summary>
        /// <param name="lAppletItemHandle">applet handle</param>
        /// <param name="bShadowValue">boolean indicator for value of shadow</param>
        /// <param name="lStateInfo">notification info</param>
        /// <param name="lUserlong">user long value</param>
        /// <returns>returns ViewResult</returns>
        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            // Notifications flagged to suppress business rules are acknowledged without any
            // processing, including the connection, user level and culture handling further down.
            if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE) > 0)
            {
                return ViewResult.S_OK;
            }

            // Before SetAppletItemManagRef there is no collection to resolve the handle against,
            // so the notification fails.
            if (objSVItems == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to retrieve any items using DTGSVItems ");
                return ViewResult.E_FAIL;
            }

            // A handle not registered through this collection yields E_FAIL.
            DTGSVItem objSVItem = objSVItems.GetItemByHandle(lAppletItemHandle);
            // Receives the Menu_State Connect value by ref in the second switch.
            double dblTempModelTag = 0;
            object objItemChanged;

            if (objSVItem == null)
            {
                return ViewResult.E_FAIL;
            }

            // The current value is read once and handed to the record or sequence event below, and
            // it is also the source of a new country code.
            objItemChanged = objSVItems.GetItemCurrentValue(objSVItem.ItemName);
            // The first notification after registration only reports the initial value, so the
            // mirroring and event forwarding below is skipped for it; the second switch still
            // runs.
            if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY) == 0)
            {
                // Tag and descriptor are mirrored both ways between the device item and its
                // private frame item. Copying into the device item keeps 8 characters,
                // upper-cased; copying back does not. Example: frame tag 'pump-station' becomes
                // 'PUMP-STA' in tag, whose notification copies 'PUMP-STA' back into the frame
                // item, and the next notification finds both equal and writes nothing.
                switch (objSVItem.ItemName)
                {
                    case "DESCRIPTOR":
                        {
                            CopyStringsBetweenAppletItems(objSVItems.GetItemByName("DESCRIPTOR").ItemHandle,
                                                          objSVItems.GetItemByName("&&private_PM&&Descriptor").ItemHandle, false);
                            break;
                        }
                    case "&&private_PM&&Descriptor":
                        {
                            CopyStringsBetweenAppletItems(objSVItems.GetItemByName("&&private_PM&&Descriptor").ItemHandle,
                                                          objSVItems.GetItemByName("DESCRIPTOR").ItemHandle, true);
                            break;
                        }
                    case "tag":
                        {
                            CopyStringsBetweenAppletItems(objSVItems.GetItemByName("tag").ItemHandle,
                                                          objSVItems.GetItemByName("&&private_PM&&TagName").ItemHandle, false);
                            break;
                        }
                    case "&&private_PM&&TagName":
                        {
                            CopyStringsBetweenAppletItems(objSVItems.GetItemByName("&&private_PM&&TagName").ItemHandle,
                                                          objSVItems.GetItemByName("tag").ItemHandle, true);
                            break;
                        }
                    // Either identity item refreshes DEVICE_ID_DISPLAY with the device type in
                    // upper-case hex. Example: mfrDeviceType 229 gives '0xE5'. A failed handle
                    // lookup leaves the display as it was.
                    case "mfrDeviceType":
                    case "mfrId":
                        {
                            int intDeviceTypeCode = Convert.ToInt32(objSVItems.GetItemCurrentValue("mfrDeviceType", true), objCurrentCultureInfo.NumberFormat);//Since we need the downloaded value,we will be sending true value
                            // Convert.ToString with base 16 gives lower-case digits without
                            // leading zeros, hence the upper-casing and the 0x prefix added below.
                            string strFDGenDevTypeCode = Convert.ToString(intDeviceTypeCode, 16);
                            enmRetCode = objAppletItemManager.GetItemHandle("DEVICE_ID_DISPLAY",
                                      out intItmHdl);
                            if (enmRetCode != GeneralCodes.S_OK)
                            {
                                break;
                            }
                            enmRetCode = objAppletItemManager.PutStringValue(intItmHdl, "0x" + strFDGenDevTypeCode.ToUpper(objCurrentCultureInfo), false);
                            break;
                        }
                    default:
                        {
                            //for record items
                            if ((objSVItem.ItemType == DTGSVItemType.RECORD) && (objRecordManager != null))
                            {
                                // The item name serves as the record identifier; the found record
                                // raises its own event with the value, the state bits and the
                                // shadow flag.
                                objCurrentRecord = objRecordManager.GetRecordByIdentifier(objSVItem.ItemName);
                                if (objCurrentRecord != null)
                                {
                                    objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, objCurrentRecord.Identifier);
                                    objCurrentRecord.RaiseEvent(objSVItem.ItemName, objItemChanged, lStateInfo, bShadowValue);
                                }
                            }
                            //for sequence items
                            if ((objSVItem.ItemType == DTGSVItemType.SEQUENCE) && (objSequenceManager != null))
                            {
                                // Remembering the sequence here is what seq_SequenceStateChanged
                                // and AbortSequenceForRecord rely on later; CurrentSequenceName is
                                // the sequence an abort targets.
                                objCurrentSequence = objSequenceManager.GetSequenceByIdentifier(objSVItem.ItemName);
                                if (objCurrentSequence != null)
                                {
                                    CurrentSequenceName = objCurrentSequence.Identifier;
                                    objCurrentSequence.RaiseEvent(objSVItem.ItemName, objItemChanged, lStateInfo, bShadowValue);
                                }
                            }
                            break;
                        }
                }
            }

            // Runs on every notification, first ones included, so the initial values of these
            // items already set connection, user level and culture.
            switch (objSVItem.ItemName)
            {
                case "&&private&&Connect":
                    {
                        // Re-reads the Connect item, which refreshes blnIsConnected, and switches
                        // the menus to that state.
                        SetConnectionStateMenus();
                    }
                    break;
                case "&&Menu_State&&Connect":
                    {
                        // The value is a bit set of MenuStatusMasks, and only IsVisible decides
                        // the flag. Example: 3 (visible and active) gives 3 & 1 = 1, so
                        // communication counts as set; 2 gives 0, so it does not.
                        objSVItems.GetItemCurrentDoubleValue("&&Menu_State&&Connect", ref dblTempModelTag);
                        if (((int)dblTempModelTag & (int)MenuStatusMasks.IsVisible) != 0)
                        {
                            blnCheckConnected = true;
                            // Sequences and records are registered only at the first visible
                            // state; blnCheckRegistered is never cleared, so later visible states
                            // reuse that registration.
                            if (blnCheckRegistered != true)
                            {
                                SequenceandRecordRegister();
                            }
                        }
                        else
                        {
                            blnCheckConnected = false;
                        }
                    }
                    break;
                case "&&private&&UserLevel":
                    {
                        // The level arrives as a number and is cast through int to SV4USER, so a
                        // fractional value is truncated toward zero.
                        double dblUserLevel = Convert.ToDouble(objSVItems.GetItemCurrentValue("&&private&&UserLevel"), objCurrentCultureInfo.NumberFormat);
                        objUserLevel = (SV4USER)((int)dblUserLevel);
                    }
                    break;
                case "&&private&&CountryCode":
                    // The code is used as a culture identifier by both the resource server and
                    // CultureInfo. Example: 1031 switches to de-DE; an identifier CultureInfo does
                    // not know raises CultureNotFoundException here.
                    int intCountryCode = Convert.ToInt32(objItemChanged, objCurrentCultureInfo.NumberFormat);
                    if (intCountrycode != intCountryCode)
                    {
                        intCountrycode = intCountryCode;
                        objResourseServer.SetCulture(intCountrycode);
                        objCurrentCultureInfo = new CultureInfo(intCountrycode);
                        // Both culture events fire in turn: the public one with CultureArgs, then
                        // the pages' handlers with CustomEventArgs, each carrying the new code.
                        if (onCultureChanged != null)
                        {
                            onCultureChanged(this, new CultureArgs(intCountrycode));
                        }
                        if (onPageCultureChanged != null)
                            onPageCultureChanged(this, new CustomEventArgs(intCountrycode));
                    }
                    break;
            }

            // this is needed to mark variables as modified if the data is changed from some other frame.
            // if the data is changed from the current frame has to check variable modified after each changeset
            if ((lUserlong == 99) && ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY) <= 0))
            {
                // With CHANGE_CURRENT_SOURCE clear the item-list report goes out at once; with it
                // set only blnFDTOnItemChangeCall is raised, and the report waits for the ready
                // state that follows an adjust active state in seq_SequenceStateChanged.
                if ((lStateInfo & (int)AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE) <= 0)
                {
                    CallFDTItemListChanged();
                }
                else
                {
                    blnFDTOnItemChangeCall = true;
                }
            }

            return ViewResult.S_OK;

        }

        /// <summary>
        /// Function To register all the items.
        /// </summary>
        /// <param name="lViewHandle">Current View Handle</param>
        /// <param name="clsAppletItemManager">Applet Item Manager Object</param>
        /// <returns>View  Result</returns>
        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            // The manager and view handle are stored first because RegisterMenus, called below,
            // registers menu state items with both.
            objAppletItemManager = clsAppletItemManager;
            intViewHdl = lViewHandle;

            // Every item registered afterwards is bound to this view handle through the new
            // collection; calling this method again replaces the collection and every manager
            // built on it.
            objSVItems = new DTGSVItems(clsAppletItemManager, lViewHandle);

            bool boolInitialise = true;

            if (objSVItems == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to retrieve any items using DTGSVItems ");
                return ViewResult.E_FAIL;
            }
            objMenuManager = new DTGMenuManager(objSVItems);
            objCurrentCultureInfo = new CultureInfo(1033);
            objRecordManager = new DTGRecordManager(objSVItems);
            objSequenceManager = new DTGSequenceManager(objSVItems);

            // Menus are set up before the item registrations; a failed menu state registration
            // inside RegisterMenus does not affect this method's result.
            RegisterMenus();

            // Each registration failure is traced and turns the result into E_FAIL, yet
            // registration carries on, so one missing item does not keep the others from being
            // registered.
            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "&&private&&Connect", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register private applet item connect");
                boolInitialise = false;
            }
            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "&&Menu_State&&Connect", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Warning, "Failed to Register private applet item MenuStateConnect");
                boolInitialise = false;
            }
            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "&&private&&UserLevel", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register private applet item connect");
                boolInitialise = false;
            }
            // Tag and descriptor are registered in pairs, the private frame item and the device
            // item, for the two-way mirroring in NotifyChanged.
            if (objSVItems.Register(DataTypeId.DataTypeId_String, "&&private_PM&&TagName", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register Tag name for Frame");
                boolInitialise = false;
            }
            if (objSVItems.Register(DataTypeId.DataTypeId_String, "tag", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register Tag name for DTM");
                boolInitialise = false;
            }
            if (objSVItems.Register(DataTypeId.DataTypeId_String, "&&private_PM&&Descriptor", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register SVD Object" + "&&private_PM&&Descriptor");
                boolInitialise = false;
            }
            if (objSVItems.Register(DataTypeId.DataTypeId_String, "DESCRIPTOR", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register SVD Object" + "DESCRIPTOR");
                boolInitialise = false;
            }
            // mfrDeviceType and mfrId drive the DEVICE_ID_DISPLAY update in NotifyChanged.
            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "mfrDeviceType", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register SVD Object" + "mfrDeviceType");
                boolInitialise = false;
            }
            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "mfrId", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register SVD Object" + "mfrId");
                boolInitialise = false;
            }
            // Shadow Messages -Store the Current State of Messages
            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "SUB_DEVICE_INDEX_OBJ", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register SVD Object" + "SUB_DEVICE_INDEX_OBJ");
                boolInitialise = false;
            }
            // Shadow Messages -Store the Current State of Messages
            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "SUB_DEVICE_INDEX_OBJ1", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register SVD Object" + "SUB_DEVICE_INDEX_OBJ1");
                boolInitialise = false;
            }
            // Shadow Messages -Store the Current State of Messages
            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "SUB_DEVICE_INDEX_OBJ2", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register SVD Object" + "SUB_DEVICE_INDEX_OBJ2");
                boolInitialise = false;
            }
            // Shadow Messages -Store the Current State of Messages
            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "SUB_DEVICE_INDEX_OBJ3", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register SVD Object" + "SUB_DEVICE_INDEX_OBJ3");
                boolInitialise = false;
            }

            // The response-code file path is the installation root joined with the help file name
            // from the item collection. If reading fails with an IO or null error,
            // objResCodeReader stays null and the result depends on the registrations alone.
            try
            {
                string strResponseFilePath = objDlg.GetInstallationRoot + objSVItems.FetchHelpFileName();
                objResCodeReader = new ResponseCodesReader(strResponseFilePath, this);
            }
            catch (System.IO.IOException ioException)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Exception:" + ioException.Message);
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Stack Trace :" + ioException.StackTrace);
            }
            catch (NullReferenceException nullException)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Exception:" + nullException.Message);
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Stack Trace :" + nullException.StackTrace);
            }

            // Reads the freshly registered Connect item so that blnIsConnected is right before any
            // notification arrives; the returned state is not needed here.
            SetConnectState();
            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "&&private&&CountryCode", false, DTGSVItemType.OBJECT) == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Failed to Register private applet item country code");
                boolInitialise = false;
            }

            if (boolInitialise)
            {
                return ViewResult.S_OK;
            }
            else
            {
                return ViewResult.E_FAIL;
            }
        }

        /// <summary>
        /// Function To register all the sequences and records
        /// </summary>
        private void SequenceandRecordRegister()
        {
            // Sequences come before records. Within the record block the resource strings and the
            // record filter must be set before RegisterRecordEvents, which reads strFilterRecords
            // and whose handlers build messages from those strings.
            if (objSequenceManager != null)
            {
                objSequenceManager.RegisterAllSequence();
                RegisterSequences();
            }
            if (objRecordManager != null)
            {
                LoadResourceStrings();
                RecordsNotHandled();
                objRecordManager.RegisterAllRecords();
                RegisterRecordEvents();
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Records are registered");
            }
            // Set even when a manager is null, so registration is never attempted again.
            blnCheckRegistered = true;
        }

        /// <summary>
        /// to register record events
        /// </summary>
        private void RegisterRecordEvents()
        {
            // A null list means nothing was registered; then no record reports state changes to
            // this view.
            List<DTGRecord> lstRegisteredRecords = objRecordManager.FetchAllRegisteredRecords();
            if (lstRegisteredRecords == null)
            {
                DebugTrace.LogError("RecordManager", "No Record is Registered");
                return;
            }
            foreach (DTGRecord objRecord in lstRegisteredRecords)
            {
                // Records named in RecordsNotHandled get no handler, so their responses never
                // reach HandleResponseHART.
                if (strFilterRecords.Contains(objRecord.Identifier) == false)
                {
                    objRecord.RecordStateChanged += record_OnRecordStateChanged;
                }
                else
                {
                    objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Record state change event not attached:" + objRecord.Identifier);
                }
            }
        }
        /// <summary>
        /// event to be raised after record state change
        /// </summary>
        /// <param name="sender">current record</param>
        /// <param name="e">The <see cref="DRAVEVIO.DTM500.Library.RecordStateEventArgs"/> instance containing the event data.</param>
        private void record_OnRecordStateChanged(object sender, RecordStateEventArgs e)
        {
            // Only DTGRecord senders are handled; any other sender is ignored.
            DTGRecord currentRecord = sender as DTGRecord;
            if (currentRecord == null)
            {
                return;
            }

            // While disconnected every record state is answered with ignore, without evaluating
            // response codes or showing any message.
            if (blnIsConnected)
            {
                HandleResponseHART(currentRecord, currentRecord.FetchRecordState());
            }
            else
                currentRecord.DoAction(RecordState.RECORD_ACTION_IGNORE);

        }

        #region HART Specific Response Handlers

        /// <summary>
        /// Turns a record's state into the action the record takes next, asking the user only when
        /// an error response carries a message.
        /// </summary>
        private void HandleResponseHART(DTGRecord currentRecord, RecordState state)
        {
            bool bCheck = false;
            RecordState rState = RecordState.RECORD_ACTION_IGNORE;
            bool bWriteProtect = false;
            int responseCode = 0;
            // ResponseHART fills bCheck, rState and responseCode. bCheck is true only for the two
            // response-received states, so every other state reaches the first branch with
            // responseCode 0 and rState ignore, and the record is told to ignore.
            string resCode = ResponseHART(currentRecord, state, ref bCheck, objResCodeReader, ref rState, ref bWriteProtect, ref responseCode);

            if (bCheck == false)
            {
                if (responseCode != 255) // normal sequences
                {
                    currentRecord.DoAction(rState);
                }
                else // for diagnosis sequences
                {
                    AbortSequenceForRecord(responseCode, currentRecord.Identifier);
                    currentRecord.DoAction(RecordState.RECORD_ACTION_ERROR_RESP);
                }
            }
            else if ((string.IsNullOrEmpty(resCode) == false) && (rState == RecordState.RECORD_ACTION_ERROR_RESP))
            {
                // An error response with a message lets the user choose: Abort or OK aborts the
                // running sequence and reports the error, Ignore and Retry map to the matching
                // record actions. An error response with an empty message matches none of the
                // branches here; for busy and unlisted codes ResponseHART has already sent the
                // error action itself.
                MessageBoxButtons btn = MessageBoxButtons.AbortRetryIgnore;
                // The response text is the box's message; the remaining arguments are passed as
                // zero or empty.
                DialogResult result = objDlg.DTGMessageBox(resCode, btn, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                                                           0, "", "", 0);
                if (result == DialogResult.Abort || result == DialogResult.OK)
                {
                    AbortSequenceForRecord(responseCode, currentRecord.Identifier);
                    currentRecord.DoAction(RecordState.RECORD_ACTION_ERROR_RESP);
                }
                else if (result == DialogResult.Ignore)
                {
                    currentRecord.DoAction(RecordState.RECORD_ACTION_IGNORE);
                }
                else if (result == DialogResult.Retry)
                {
                    currentRecord.DoAction(RecordState.RECORD_ACTION_REPEAT_RESPONSE);
                }
            }
            else if (rState == RecordState.RECORD_ACTION_IGNORE)
            {
                currentRecord.DoAction(RecordState.RECORD_ACTION_IGNORE);
            }
            else if (rState == RecordState.RECORD_ACTION_REPEAT_RESPONSE)
            {
                currentRecord.DoAction(RecordState.RECORD_ACTION_REPEAT_RESPONSE);
            }
        }
        #endregion

        /// <summary>
        /// handles the response HART.
        /// </summary>
        /// <param name="currentRecord">The current record.</param>
        /// <param name="state">The state.</param>
        /// <param name="bCheck">if set to <c>true</c> [b check].</param>
        /// <param name="resCodeReader">The res code reader.</param>
        /// <param name="rState">State of the r.</param>
        /// <param name="bWriteProtect">if set to <c>true</c> [b write protect].</param>
        /// <param name="responseCode">The response code.</param>
        /// <returns>string.empty or error.</returns>
        private string ResponseHART(DTGRecord currentRecord, RecordState state, ref bool bCheck, ResponseCodesReader resCodeReader, ref RecordState rState, ref bool bWriteProtect, ref int responseCode)
        {
            int command = 0;
            int responsecode = 0;
            string strMessage = string.Empty;
            // Defaults for every state that is not a received response: ignore, bCheck false and
            // an empty message.
            rState = RecordState.RECORD_ACTION_IGNORE;
            bCheck = false;
            if (state == RecordState.RECORD_STATE_RESPONSE_RECEIVE_WRITE || state == RecordState.RECORD_STATE_RESPONSE_RECEIVE_READ)
            {
                bCheck = true;
                // The response array is read as command at index 0 and response code at index 1;
                // index 2 joins the zero test below.
                int[] array = currentRecord.GetRecordResponseCode();

                command = array[0];
                responsecode = array[1];

                // Records with the listed identifiers that report command 31 are treated as the
                // command in their name for the message and the description lookup. Example:
                // WHART_CMD_771_772_Download becomes 771, WHART_CMD_771_772 becomes 772; any other
                // identifier keeps 31.
                if (command == 31)
                {
                    if (currentRecord.Identifier == "WHART_CMD_768")
                    {
                        command = 768;
                    }
                    else if (currentRecord.Identifier == "WHART_CMD_771_772")
                    {
                        command = 772;
                    }
                    else if (currentRecord.Identifier == "WHART_CMD_771_772_Download")
                    {
                        command = 771;
                    }
                    else if (currentRecord.Identifier == "WHART_CMD_773_774")
                    {
                        command = 774;
                    }
                    else if (currentRecord.Identifier == "WHART_CMD_773_774_ForDownload")
                    {
                        command = 773;
                    }
                    else if (currentRecord.Identifier == "WHART_CMD_769")
                    {
                        command = 769;
                    }
                }

                // A zero code with a zero third entry, or code 255, starts as ignore; the code
                // switches below still set rState on their own. Example: 255 has the high bit set,
                // masks to 0x7F, falls to the default communication case and stays ignore with an
                // empty message.
                if ((array[1] == 0 && array[2] == 0) || (responsecode == 255))
                {
                    rState = RecordState.RECORD_ACTION_IGNORE;
                }
                // responseCode is handed back raw, so HandleResponseHART sees the unmasked code.
                responseCode = responsecode;

                // Codes below 128 are command responses described per command by the reader; codes
                // from 128 up are communication errors decoded from their low seven bits.
                if (responsecode < 128)
                {
                    int multiResponse = responsecode;
                    switch (multiResponse)
                    {
                        // Success: the record is told to ignore at once, and no message is
                        // produced.
                        case 0:
                            {
                                rState = RecordState.RECORD_ACTION_IGNORE;
                                currentRecord.DoAction(rState);
                                return string.Empty;
                            }
                        case 1:
                            {
                                // If Error Message is blank, no message should be shown
                                strMessage = string.Empty;
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        // The message has three lines: the response-code label and code, the
                        // command label and command, then the response-message label and the
                        // reader's description. Example: code 7 on command 6 gives the
                        // response-code label with 7, the command label with 6, and the
                        // response-message label with the description held for command 6 and code
                        // 7.
                        case 2: //Invalid selection
                        case 3: //passed parameter too large
                        case 4: //passed parameter too small
                        case 5: //too few data bytes received
                        case 6://device specific command(check manual)
                        case 7: //in write-protect mode
                            {
                                strMessage = strResponseCode + responsecode + "\n" + strCommand + command + "\n" + strResponseMessage +
                                         resCodeReader.GetDescription(command, responsecode);
                                objDTGDebuggerHelper.DTGTraceMessage("Record Manager", Severity.Debug, "Command:" + command.ToString(objCurrentCultureInfo) +
                                                                        " Response code:" + responsecode.ToString(objCurrentCultureInfo) +
                                                                        " Record:" + currentRecord.Identifier);
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        // These codes are handled exactly like codes 2 to 7: message, debug trace
                        // and error response.
                        case 9: //invalid selection
                        case 11://In multisensor mode only first 4 variables can be read or written to
                        case 12://Value out of limit or invalid
                        case 13://Incompatible check
                            {
                                strMessage = strResponseCode + responsecode + "\n" + strCommand + command + "\n" + strResponseMessage +
                                          resCodeReader.GetDescription(command, responsecode);
                                objDTGDebuggerHelper.DTGTraceMessage("Record Manager", Severity.Debug, "Command:" + command.ToString(objCurrentCultureInfo) +
                                                                        " Response code:" + responsecode.ToString(objCurrentCultureInfo) +
                                                                        " Record:" + currentRecord.Identifier);
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        // Code 8 is an error response except on command 103, where the record is
                        // told to ignore at once and no message results.
                        case 8:	// write not allowed
                            {
                                if (command == 103)//exception case
                                {
                                    rState = RecordState.RECORD_ACTION_IGNORE;
                                    currentRecord.DoAction(rState);
                                    return string.Empty;
                                }
                                strMessage = strResponseCode + responsecode + "\n" + strCommand + command + "\n" + strResponseMessage +
                                          resCodeReader.GetDescription(command, responsecode);
                                objDTGDebuggerHelper.DTGTraceMessage("Record Manager", Severity.Debug, "Command:" + command.ToString(objCurrentCultureInfo) +
                                                                        " Response code:" + responsecode.ToString(objCurrentCultureInfo) +
                                                                        " Record:" + currentRecord.Identifier);
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        // Codes 16, 33, 34, 35, 36 and 65 each have their own case but build the
                        // same three-line message, write the same trace and return an error
                        // response.
                        case 16://access restricted
                            {
                                strMessage = strResponseCode + responsecode + "\n" + strCommand + command + "\n" + strResponseMessage +
                                          resCodeReader.GetDescription(command, responsecode);
                                objDTGDebuggerHelper.DTGTraceMessage("Record Manager", Severity.Debug, "Command:" + command.ToString(objCurrentCultureInfo) +
                                                                        " Response code:" + responsecode.ToString(objCurrentCultureInfo) +
                                                                        " Record:" + currentRecord.Identifier);
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        // Busy and unlisted codes share intRetryCount, a field that lives across
                        // records. The first three such responses repeat; the fourth resets the
                        // count to 0, aborts the running sequence and sends the error action right
                        // here. Example: counts 1, 2 and 3 repeat, count 4 errors, and the next
                        // one starts again at 1.
                        case 32://busy
                            {
                                // Busy carries no message, so HandleResponseHART never shows a box
                                // for it.
                                strMessage = string.Empty;
                                intRetryCount++;
                                if (intRetryCount <= 3)
                                {
                                    rState = RecordState.RECORD_ACTION_REPEAT_RESPONSE;
                                }
                                else
                                {
                                    intRetryCount = 0;
                                    rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                    AbortSequenceForRecord(responsecode, currentRecord.Identifier);
                                    currentRecord.DoAction(rState);
                                }
                                break;
                            }

                        case 33://initiate field device malfunction command
                            {
                                strMessage = strResponseCode + responsecode + "\n" + strCommand + command + "\n" +
                                          strResponseMessage + resCodeReader.GetDescription(command, responsecode);
                                objDTGDebuggerHelper.DTGTraceMessage("Record Manager", Severity.Debug, "Command:" + command.ToString(objCurrentCultureInfo) +
                                                                        " Response code:" + responsecode.ToString(objCurrentCultureInfo) +
                                                                        " Record:" + currentRecord.Identifier);
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        case 34:// write protect mode is on for the field device
                            {
                                strMessage = strResponseCode + responsecode + "\n" + strCommand + command + "\n" +
                                          strResponseMessage + resCodeReader.GetDescription(command, responsecode);
                                objDTGDebuggerHelper.DTGTraceMessage("Record Manager", Severity.Debug, "Command:" + command.ToString(objCurrentCultureInfo) +
                                                                        " Response code:" + responsecode.ToString(objCurrentCultureInfo) +
                                                                        " Record:" + currentRecord.Identifier);
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        case 35://lower range value too high
                            {
                                strMessage = strResponseCode + responsecode + "\n" + strCommand + command + "\n" +
                                          strResponseMessage + resCodeReader.GetDescription(command, responsecode);
                                objDTGDebuggerHelper.DTGTraceMessage("Record Manager", Severity.Debug, "Command:" + command.ToString(objCurrentCultureInfo) +
                                                                        " Response code:" + responsecode.ToString(objCurrentCultureInfo) +
                                                                        " Record:" + currentRecord.Identifier);
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        case 36://lower range value too low
                            {
                                strMessage = strResponseCode + responsecode + "\n" + strCommand + command + "\n" +
                                          strResponseMessage + resCodeReader.GetDescription(command, responsecode);
                                objDTGDebuggerHelper.DTGTraceMessage("Record Manager", Severity.Debug, "Command:" + command.ToString(objCurrentCultureInfo) +
                                                                        " Response code:" + responsecode.ToString(objCurrentCultureInfo) +
                                                                        " Record:" + currentRecord.Identifier);
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        case 65://meter range limit
                            {
                                strMessage = strResponseCode + responsecode + "\n" + strCommand + command + "\n" +
                                          strResponseMessage + resCodeReader.GetDescription(command, responsecode);
                                objDTGDebuggerHelper.DTGTraceMessage("Record Manager", Severity.Debug, "Command:" + command.ToString(objCurrentCultureInfo) +
                                                                        " Response code:" + responsecode.ToString(objCurrentCultureInfo) +
                                                                        " Record:" + currentRecord.Identifier);
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        // Unlisted codes below 128 get a message but are retried like busy; with a
                        // repeat state HandleResponseHART shows no box, so the message appears
                        // only once the retries run out.
                        default:
                            {
                                strMessage = strResponseCode + responsecode + "\n" + strCommand + command + "\n" + strResponseMessage +
                                          resCodeReader.GetDescription(command, responsecode);
                                objDTGDebuggerHelper.DTGTraceMessage("Record Manager", Severity.Debug, "Command:" + command.ToString(objCurrentCultureInfo) +
                                                                        " Response code:" + responsecode.ToString(objCurrentCultureInfo) +
                                                                        " Record:" + currentRecord.Identifier);
                                intRetryCount++;
                                if (intRetryCount <= 3)
                                {
                                    rState = RecordState.RECORD_ACTION_REPEAT_RESPONSE;
                                }
                                else
                                {
                                    intRetryCount = 0;
                                    rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                    AbortSequenceForRecord(responsecode, currentRecord.Identifier);
                                    currentRecord.DoAction(rState);
                                }
                                break;
                            }
                    }
                }
                else
                {
                    // The communication message starts with the code and command lines, the
                    // communication-error label, a comma and the response-message label; the label
                    // of the matching bit is appended below.
                    strMessage = strResponseCode + responsecode + "\n" + strCommand + command + "\n" + strCommunicationErr + "," + strResponseMessage;
                    // Only single-bit values have cases. Example: 136 (0x88) masks to 0x08,
                    // appends the checksum label and gives an error response; 0x18 or any other
                    // mix of bits falls to the default and is ignored with an empty message.
                    byte _communicationError = (byte)(responsecode & 0x7f);
                    switch (_communicationError)
                    {
                        // No bit set: the label is appended but the action is ignore, so no box is
                        // shown.
                        case 0x00:
                            {
                                strMessage = strMessage + strErrorNotIdentified;
                                rState = RecordState.RECORD_ACTION_IGNORE;
                                break;
                            }
                        case 0x01:
                            {
                                strMessage = strMessage + strUndefined;
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        case 0x02:
                            {
                                strMessage = strMessage + strBufferOverflow;
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        case 0x04:
                            {
                                strMessage = strMessage + strReserved;
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        case 0x08:
                            {
                                strMessage = strMessage + strCheckSumErr;
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        case 0x10:
                            {
                                strMessage = strMessage + strFramingErr;
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        case 0x20:
                            {
                                strMessage = strMessage + strOverrunErr;
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        case 0x40:
                            {
                                strMessage = strMessage + strParityErr;
                                rState = RecordState.RECORD_ACTION_ERROR_RESP;
                                break;
                            }
                        default:
                            {
                                strMessage = string.Empty;
                                rState = RecordState.RECORD_ACTION_IGNORE;
                                break;
                            }
                    }
                }
            }
            // Empty for success, busy and ignored outcomes; HandleResponseHART shows a box only
            // for a nonempty message combined with an error response.
            return strMessage;
        }

        /// <summary>
        /// Loads resource strings
        /// </summary>
        private void LoadResourceStrings()
        {
            // Loaded only when records are first registered, so the labels follow the culture in
            // effect then and are not reloaded after a later culture change.
            strResponseCode = LoadResString("RECMGR_RESPONSE_CODE");
            strResponseMessage = LoadResString("RECMGR_RESPONSE_MESSAGE");
            strCommand = LoadResString("RECMGR_COMMAND");
            strErrorNotIdentified = LoadResString("RECMGR_RESPONSE_ERRORNOTIDENTIFIED");
            strUndefined = LoadResString("RECMGR_RESPONSE_UNDEFINED");
            strBufferOverflow = LoadResString("RECMGR_RESPONSE_BUFFEROVERFLOW");
            strReserved = LoadResString("RECMGR_RESPONSE_RESERVED");
            strCheckSumErr = LoadResString("RECMGR_RESPONSE_CHECKSUMERR");
            strOverrunErr = LoadResString("RECMGR_RESPONSE_OVERRUNERR");
            strParityErr = LoadResString("RECMGR_RESPONSE_PARITYERR");
            strFramingErr = LoadResString("RECMGR_RESPONSE_FRAMINGERR");
            strCommunicationErr = LoadResString("RECMGR_RESPONSE_COMMERR");
        }

        /// <summary>
        /// to abort Sequence after record operation
        /// </summary>
        /// <param name="responseCode">contains response code of aborted command</param>
        /// <param name="recordName">contains record name, which aborted the sequence</param>
        private void AbortSequenceForRecord(int responseCode, string recordName)
        {
            // Listeners learn which sequence, record and response code caused the abort.
            if (onabortsequencenotify != null)
            {
                onabortsequencenotify(this, new AbortSeqEventArgs(CurrentSequenceName, recordName, responseCode));
            }
            if (onabortsequencenotify != null)
            {
                onabortsequencenotify(this, new AbortSeqEventArgs());
            }

            // Aborting ends the communication, so CommunicationActive reads false afterwards.
            if (blnCommunicationActive)
            {
                blnCommunicationActive = false;
            }
            // CurrentSequenceName is the sequence whose item last changed in NotifyChanged; when
            // it is empty nothing is aborted, and an unknown name is skipped.
            string strActSeqName = CurrentSequenceName;
            if (string.IsNullOrEmpty(strActSeqName) == false)
            {
                DTGSequence objSeq = objSequenceManager.GetSequenceByIdentifier(strActSeqName);
                if (objSeq != null)
                {
                    objSeq.DOAction(Sequence.SEQUENCE_ACTION_ABORT);
                }
            }
        }
        #region IAlwaysView members

        /// <summary>
        /// ResCodeReader Property
        /// </summary>
        ResponseCodesReader IAlwaysView.ResCodeReader
        {
            // Null when the response-code file could not be read in SetAppletItemManagRef.
            get { return objResCodeReader; }
        }

        /// <summary>
        /// Returns the menu with the given identifier
        /// </summary>
        /// <param name="menuIdentifier">identifier of the menu</param>
        /// <returns>menu object</returns>
        DTGMenu IAlwaysView.GetMenu(string menuIdentifier)
        {
            // Needs the menu manager from SetAppletItemManagRef; before that call or after
            // disposal the field is null and the call throws.
            return objMenuManager.GetMenu(menuIdentifier);
        }

        /// <summary>
        /// to be invoked when the culture changes
        /// </summary>
        event EventHandler<CustomEventArgs> IAlwaysView.OnCultureChanged
        {
            // Handlers here receive CustomEventArgs on country code changes and are kept apart
            // from the public OnCultureChanged subscribers.
            add { onPageCultureChanged += value; }
            remove { onPageCultureChanged -= value; }
        }

        /// <summary>
        /// Loads the icon with the given resource id
        /// </summary>
        /// <param name="resourceId">name of the icon</param>
        /// <returns>icon object</returns>
        object IAlwaysView.LoadResIcon(string resourceId)
        {
            return LoadResIcon(resourceId);
        }

        /// <summary>
        /// Loads the image with the given resource id
        /// </summary>
        /// <param name="resourceId">name of the image</param>
        /// <returns>image object</returns>
        object IAlwaysView.LoadResImage(string resourceId)
        {
            return LoadResImage(resourceId);
        }

        /// <summary>
        /// Loads the string with the given resource name
        /// </summary>
        /// <param name="strResourceName">name of the resource</param>
        /// <returns>resource string</returns>
        string IAlwaysView.LoadResString(string strResourceName)
        {
            // Same lookup as the private LoadResString: resource server first, then the file
            // fallback.
            return LoadResString(strResourceName);
        }

        /// <summary>
        /// Gives the current country code
        /// </summary>
        int IAlwaysView.GetCountryCode
        {
            // 0 until a CountryCode notification brings a different value.
            get { return intCountrycode; }
        }

        /// <summary>
        /// Gives the current user level
        /// </summary>
        SV4USER IAlwaysView.UserLevel
        {
            // The enum's default value until the UserLevel item notifies.
            get { return objUserLevel; }
        }

        /// <summary>
        /// Compares the diagnosis dataset and gives the connection state
        /// </summary>
        bool IAlwaysView.IsConnected
        {
            get
            {
                // The answer is blnIsConnected as SetConnectState last set it; the identification
                // comparison runs first, but its status and array are not used for the answer.
                StatusInformation[] statusInfo = new StatusInformation[200];
                DatasetComparisonStatusFlag status = DatasetComparisonStatusFlag.equal;
                ((IDTMStartAlwaysCallback)this).CompareOnlineDiagnosisDataset(ref status, ref statusInfo);
                return blnIsConnected;
            }
        }

        /// <summary>
        /// indicates whether an upload was started by a click
        /// </summary>
        bool IAlwaysView.IsClick
        {
            get { return blnIsClick; }
            set { blnIsClick = value; }
        }
        #endregion


        /// <summary>
        /// to filter records to be ignored
        /// </summary>
        private void RecordsNotHandled()
        {
            // These record identifiers get no state-change handler in RegisterRecordEvents; each
            // call builds a new collection.
            strFilterRecords = new Collection<string> { "HART_CMD_0_READ", "HART_CMD_11_READ", "HART_CMD_160_READ" };
        }

        /// <summary>
        /// to filter sequences to be ignored
        /// </summary>
        private void SequencesNotHandled()
        {
            strFilterSequences = new Collection<string>
                                     {
                                         "Upload",
                                         "Download",

                                         "Identify_Upload",
                                         "Identify_Download",

                                         "Parameterize_Upload",
                                         "Parameterize_DownLoad"
                                     };
        }
        #endregion

        /// <summary>
        /// Function To Show the View.
        /// </summary>
        /// <returns>Viewresult</returns>
        ViewResult IView.Show()
        {
            // Returns success without doing anything.
            return ViewResult.S_OK;
        }

        #region Helper Functions

        /// <summary>
        /// To register sequence events
        /// </summary>
        private void RegisterSequences()
        {
            // Unlike records, every registered sequence gets the handler; no filter is consulted
            // here.
            List<DTGSequence> lstRegisteredSequences = objSequenceManager.FetchAllRegisteredSequences();
            if (lstRegisteredSequences == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "No Sequence is Registered");
                return;
            }
            foreach (DTGSequence objSequence in lstRegisteredSequences)
            {
                // Subscribing twice would run the handler twice per state change; the single pass
                // through SequenceandRecordRegister keeps it to one.
                objSequence.SequenceStateChanged += seq_SequenceStateChanged;
            }
        }

        /// <summary>
        /// event to be raised after sequence state change
        /// </summary>
        /// <param name="sender">current sequence</param>
        /// <param name="e"> The <see cref="DRAVEVIO.DTM500.Library.SequenceStateEventArgs"/> instance containing the event data.</param>
        private void seq_SequenceStateChanged(object sender, SequenceStateEventArgs e)
        {
            // The state comes from the event args, but the sequence acted on is
            // objCurrentSequence, the one NotifyChanged last saw.
            Sequence currentSeqDObutton = e.SeqState;
            // Receives the sub-device index by ref; it stays 0 if the read does not write it.
            int intIndex = 0;

            // Nothing happens before NotifyChanged has seen a sequence item change.
            if (objCurrentSequence == null)
            {
                return;
            }

            switch (currentSeqDObutton)
            {
                // At ready after a write or dynamic run the sequence's adjust is started. After a
                // write-only run blnIsClick is raised around it and, for the four burst-message
                // downloads, a forced upload follows whose name depends on the matching sub-device
                // index item.
                case Sequence.SEQUENCE_STATE_READY:
                    {
                        // SEQ_END adjusts only after SEQ_CON_WRITE or SEQ_CON_READ_AND_WRITE in the
                        // same run. Any run then delivers the deferred item-list report below.
                        if (blnreadWriteActive)
                        {
                            blnreadWriteActive = false;
                            if (blnRead)
                            {
                                blnRead = false;
                                objSVItems.StartAdjust(objCurrentSequence.Identifier);
                            }
                            else
                            {
                                // blnIsClick is true only while the adjust and any forced upload
                                // are started, and false again afterwards.
                                blnIsClick = true;
                                objSVItems.StartAdjust(objCurrentSequence.Identifier);

                                switch (objCurrentSequence.Identifier)
                                {
                                    case "Download_BurstMessage1":
                                        // Message 1 reads SUB_DEVICE_INDEX_OBJ, message 2 OBJ1,
                                        // message 3 OBJ2 and message 4 OBJ3. Example: index 0
                                        // forces Upload_BurstMessage1LongTagSubindex0, any other
                                        // value forces the Subindex1 upload; RunSeqence does
                                        // nothing while disconnected.
                                        objSVItems.GetItemCurrentUIntValue("SUB_DEVICE_INDEX_OBJ", ref intIndex);
                                        if (intIndex == 0)
                                        {
                                            RunSeqence("Upload_BurstMessage1LongTagSubindex0", true);
                                        }
                                        else if (intIndex != 0)
                                        {
                                            RunSeqence("Upload_BurstMessage1LongTagSubindex1", true);
                                        }

                                        break;

                                    case "Download_BurstMessage2":
                                        objSVItems.GetItemCurrentUIntValue("SUB_DEVICE_INDEX_OBJ1", ref intIndex);
                                        if (intIndex == 0)
                                        {
                                            RunSeqence("Upload_BurstMessage2LongTagSubindex0", true);
                                        }
                                        else if (intIndex != 0)
                                        {
                                            RunSeqence("Upload_BurstMessage2LongTagSubindex1", true);
                                        }

                                        break;

                                    case "Download_BurstMessage3":
                                        objSVItems.GetItemCurrentUIntValue("SUB_DEVICE_INDEX_OBJ2", ref intIndex);
                                        if (intIndex == 0)
                                        {
                                            RunSeqence("Upload_BurstMessage3LongTagSubindex0", true);
                                        }
                                        else if (intIndex != 0)
                                        {
                                            RunSeqence("Upload_BurstMessage3LongTagSubindex1", true);
                                        }

                                        break;

                                    case "Download_BurstMessage4":
                                        objSVItems.GetItemCurrentUIntValue("SUB_DEVICE_INDEX_OBJ3", ref intIndex);
                                        if (intIndex == 0)
                                        {
                                            RunSeqence("Upload_BurstMessage4LongTagSubindex0", true);
                                        }
                                        else if (intIndex != 0)
                                        {
                                            RunSeqence("Upload_BurstMessage4LongTagSubindex1", true);
                                        }

                                        break;

                                }
                                blnIsClick = false;
                            }
                        }
                        // Any ready state, after a read or a write, sends an item-list report
                        // deferred during an adjust; without a deferred flag it only clears the
                        // adjust marker.
                        if (blnAdjustActiveMainUpload)
                        {
                            if (blnFDTOnItemChangeCall)
                            {
                                CallFDTItemListChanged();
                                blnFDTOnItemChangeCall = false;
                            }
                            blnAdjustActiveMainUpload = false;
                        }
                        break;
                    }
                // A start resets blnRead, so the next ready state after a write runs the follow-up
                // branch.
                case Sequence.SEQUENCE_ACTION_START:
                    {
                        blnRead = false;
                        objCurrentSequence.DOAction(Sequence.SEQUENCE_ACTION_START);
                        break;
                    }
                // An abort sets blnRead, so the next ready state after a write only starts the
                // adjust and skips the follow-up uploads.
                case Sequence.SEQUENCE_ACTION_ABORT:
                    {
                        blnRead = true;
                        objCurrentSequence.DOAction(Sequence.SEQUENCE_ACTION_START);
                        break;
                    }
                // A write run marks read-write without touching blnRead, so the choice made by an
                // earlier start or abort still holds at ready.
                case Sequence.SEQUENCE_STATE_WRITE_ACTIVE:
                    {
                        blnreadWriteActive = true;
                        break;
                    }
                // Dynamic runs count as read-write but take the adjust-only branch at ready.
                case Sequence.SEQUENCE_STATE_DYNAMIC_ACTIVE:
                    {
                        blnRead = true;
                        blnreadWriteActive = true;
                        break;
                    }
                // Only marks the adjust; the deferred report waits for the ready state.
                case Sequence.SEQUENCE_STATE_ADJUST_ACTIVE:
                    {
                        blnAdjustActiveMainUpload = true;
                        break;
                    }
                // States that need no bookkeeping; they still receive the start action below.
                case Sequence.SEQUENCE_STATE_NONE:
                case Sequence.SEQUENCE_STATE_DYNAMIC_REQUEST:
                case Sequence.SEQUENCE_STATE_READ_ACTIVE:
                    {
                        break;
                    }
                default:
                    {
                        objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Debug, "Sequence State not Valid");
                        break;
                    }
            }
            // Every state except ready is answered with the start action on the current sequence.
            if (currentSeqDObutton != Sequence.SEQUENCE_STATE_READY)
            {
                objCurrentSequence.DOAction(Sequence.SEQUENCE_ACTION_START);
            }
        }

        /// <summary>
        /// Loads the resource DLL image using the ID
        /// </summary>
        /// <param name="resourceId">Resource Id is the name of the icon</param>
        /// <returns>Icon object obtained from the resource DLL</returns>
        private object LoadResIcon(string resourceId)
        {
            // After disposal the server is null, so icons and images come back null and strings
            // empty.
            if (objResourseServer == null)
            {
                return null;
            }

            // Whether an icon is present is checked through GetIcon for the same id. The file
            // fallback is used when that icon is missing.
            if (objResourseServer.GetIcon(resourceId) != null)
            {
                return objResourseServer.GetIcon(resourceId);
            }
            else
            {
                // The file fallback uses a fixed key string that the image and string fallbacks
                // share.
                return objResourseServer.GetIconFromFile(resourceId, "DRAVEVIO DTM NHU200-WL HART");
            }
        }

        /// <summary>
        /// This Function returns image object of the specified resource
        /// </summary>
        /// <param name="resourceId">Resource id of the image</param>
        /// <returns>Image object of the specified resource</returns>
        private object LoadResImage(string resourceId)
        {
            if (objResourseServer == null)
            {
                return null;
            }

            // Same two-step lookup as icons: resource server first, then the file under the shared
            // key.
            if (objResourseServer.GetImage(resourceId) != null)
            {
                return objResourseServer.GetImage(resourceId);
            }
            else
            {
                return objResourseServer.GetImageFromFile(resourceId, "DRAVEVIO DTM NHU200-WL HART");
            }
        }
        /// <summary>
        /// Fetch the String from Ressource file
        /// </summary>
        /// <param name="resourceName">represents resource name in the resource file</param>
        /// <returns>String</returns>
        private string LoadResString(string resourceName)
        {
            string strResourceString = string.Empty;

            if (objResourseServer == null)
            {
                return strResourceString;
            }

            // A result equal to the requested name counts as not found, and only then is the file
            // consulted. Example: 'RECMGR_COMMAND' coming back unchanged triggers the file lookup.
            strResourceString = objResourseServer.GetString(resourceName);

            if (string.Equals(strResourceString, resourceName))
            {
                strResourceString = objResourseServer.GetStringFromFile(resourceName, "DRAVEVIO DTM NHU200-WL HART");
            }

            return strResourceString;
        }

        /// <summary>
        /// Loads the menu
        /// </summary>
        private void RegisterMenus()
        {
            // The MenuType given to each menu is what EnableDisableMenus weighs against the
            // connection state in SetConnectionStateMenus.
            objMenuManager.AddMenu("Connect", MenuType.Offline);
            objMenuManager.AddMenu("Disconnect", MenuType.Online);
            objMenuManager.AddMenu("Identification", MenuType.Both);
            objMenuManager.AddMenu("MainOperation", MenuType.Both);
            objMenuManager.AddMenu("About", MenuType.Both);
            objMenuManager.AddMenu("LoadFromDataBase", MenuType.Both);
            objMenuManager.AddMenu("SaveToDataBase", MenuType.Both);
            objMenuManager.AddMenu("Print", MenuType.Both);
            objMenuManager.AddMenu("Parameterize", MenuType.Both);
            objMenuManager.AddMenu("BurstMessage1", MenuType.Both);
            objMenuManager.AddMenu("BurstMessage2", MenuType.Both);
            objMenuManager.AddMenu("BurstMessage3", MenuType.Both);
            objMenuManager.AddMenu("BurstMessage4", MenuType.Both);
            objMenuManager.AddMenu("DIAGNOSIS", MenuType.Online);
            objMenuManager.AddMenu("LoadFromDevice", MenuType.Online);
            objMenuManager.AddMenu("SaveToDevice", MenuType.Online);
            objMenuManager.AddMenu("EasySetUp", MenuType.Both);
            objMenuManager.AddMenu("Resets", MenuType.Online);
            // The library's pages that the description's menus open.
            foreach (string page in new[] { "Observe", "Trend", "XYPlot", "Histogram", "Friction", "DynBarGraph", "DynDigital", "Simulation" })
                objMenuManager.AddMenu(page, MenuType.Online);
            objMenuManager.AddMenu("UserCurve", MenuType.Both);
            objMenuManager.AddMenu("UserCurveNew", MenuType.Both);

            // The three EasySetUp menu state items are registered with this view and set to 2,
            // which in MenuStatusMasks terms sets only IsActive; a failed registration skips its
            // write. The handle variable is reused for each item.
            int intHandle = 0;
            GeneralCodes retval = objAppletItemManager.fncRegisterViewAtAppletItem("&&Menu_State&&EasySetUpNetworkSettings", false, intViewHdl, ref intHandle, 0, 0);
            if (retval == GeneralCodes.S_OK)
            {
                retval = objAppletItemManager.fncPutUIntValue(intHandle, 2);
            }

            retval = objAppletItemManager.fncRegisterViewAtAppletItem("&&Menu_State&&EasySetUpJoinKeys", false, intViewHdl, ref intHandle, 0, 0);
            if (retval == GeneralCodes.S_OK)
            {
                retval = objAppletItemManager.fncPutUIntValue(intHandle, 2);
            }

            retval = objAppletItemManager.fncRegisterViewAtAppletItem("&&Menu_State&&EasySetUpJoinMode", false, intViewHdl, ref intHandle, 0, 0);
            if (retval == GeneralCodes.S_OK)
            {
                retval = objAppletItemManager.fncPutUIntValue(intHandle, 2);
            }
        }

        /// <summary>
        /// Sets the connection state menus.
        /// </summary>
        private void SetConnectionStateMenus()
        {
            // SetConnectState refreshes blnIsConnected as a side effect before the menus are
            // switched.
            ConnectState ePrivateConnect = SetConnectState();
            objMenuManager.EnableDisableMenus(ePrivateConnect);
        }

        /// <summary>
        /// Reads the connection state and updates the connected flag
        /// </summary>
        /// <returns>ConnectState</returns>
        private ConnectState SetConnectState()
        {
            ConnectState enmConnectionStatus = ConnectState.NotConnected;

            // The Connect item's value is converted to Int16 and cast to ConnectState; any value
            // other than Connected, unknown ones included, clears the flag.
            enmConnectionStatus = (ConnectState)(Convert.ToInt16(objSVItems.GetItemCurrentValue("&&private&&Connect"), objCurrentCultureInfo.NumberFormat));
            if (enmConnectionStatus == ConnectState.Connected)
            {
                blnIsConnected = true;
            }
            else
            {
                blnIsConnected = false;

            }

            return enmConnectionStatus;
        }


        /// <summary>
        /// Used to raise FDTs OnItemListChanged event.
        /// Requires private member objFDTManagerCallback to be set using interface IDTMStartAlwaysCallback's Initialize method.
        /// </summary>
        public void CallFDTItemListChanged()
        {
            // Without a callback from Initialize nothing is reported. The list type sent is
            // objEnumType, DEVICE unless the last single-data-access call chose INSTANCE.
            if (objFDTManagerCallback != null)
            {
                objFDTManagerCallback.OnItemListChanged(objEnumType);
            }
        }

        /// <summary>
        /// To copy  the Strings from Source to Destination applet items
        /// </summary>
        /// <param name="sourceHandle">The Source item handle </param>
        /// <param name="destinationHandle">The Destination item handle</param>
        /// <param name="bSync">the boolean status</param>
        private void CopyStringsBetweenAppletItems(int sourceHandle, int destinationHandle, bool bSync)
        {
            try
            {
                string strData = string.Empty;

                string destString = string.Empty;
                string strDest = string.Empty;
                // The destination is read first and the source second into the same buffer; both
                // are stripped of NUL characters and outer whitespace before they are compared.
                objAppletItemManager.fncGetAsString(destinationHandle, ref strData, false);

                if (string.IsNullOrEmpty(strData) == false)
                {
                    strDest = StripASCIIZeros(strData);
                }

                objAppletItemManager.fncGetAsString(sourceHandle, ref strData, false);
                if (string.IsNullOrEmpty(strData) == false)
                {
                    destString = StripASCIIZeros(strData);
                }


                // Writing only on a real difference is what stops two mirrored items from
                // notifying each other without end.
                if (destString.Trim() != strDest.Trim())
                {
                    // The sync direction keeps the first 8 characters, upper-cased. Example:
                    // 'valve' is shorter than 8, so Substring throws, the exception is swallowed,
                    // and 'valve' is written unchanged and not upper-cased.
                    if (bSync)
                    {
                        try
                        {
                            destString = destString.Substring(0, 8).ToUpper(objCurrentCultureInfo);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                        }
                    }
                    objAppletItemManager.fncPutValueAsString(destinationHandle, destString);

                }

            }

            catch (NullReferenceException nullException)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Exception in CopyStringsBetweenAppletItems: " + nullException.Message);
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Exception Trace: " + nullException.StackTrace);
            }
            catch (IndexOutOfRangeException indexException)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Exception in CopyStringsBetweenAppletItems: " + indexException.Message);
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Exception Trace: " + indexException.StackTrace);
            }

        }

        /// <summary>
        /// Function called when change in culture is notified from the Designer. This function will automatically call the next 
        /// registered function Culture changed
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">e is the CultureArgs object reference containing the new culture</param>
        private void CultureChanged(object sender, CultureArgs e)
        {
            // Forwards to the public culture handlers with an empty CultureArgs, not the incoming
            // one.
            if (onCultureChanged != null)
            {
                onCultureChanged(this, new CultureArgs());
            }
        }

        /// <summary>
        /// Usage:  Parses the input string and copies the characters of
        /// the ASCII equivalent to the Output string 
        /// </summary>
        /// <param name="strData">Input string contains both alphanumeric and special characters</param>
        /// <returns>Returns the Output string after removing beginning and trailling special characters</returns>
        private static string StripASCIIZeros(string strData)
        {
            try
            {
                string strOutput = string.Empty;
                StringBuilder strOutBuild = new StringBuilder(strOutput);
                if (string.IsNullOrEmpty(strData) == false)
                {
                    // Characters and their ASCII bytes are walked in step, and a character is
                    // dropped only when its byte is 0, which is the NUL character; non-ASCII
                    // characters encode as '?' and are kept. Example: 'AB\0\0 ' becomes 'AB' after
                    // the trim.
                    char[] chrWordArray = strData.ToCharArray();
                    byte[] bytWordArray = System.Text.Encoding.ASCII.GetBytes(strData);
                    for (int index = 0; index < chrWordArray.Length; index++)
                    {
                        if (bytWordArray[index] != 0)
                        {
                            strOutBuild.Append(chrWordArray[index]);
                        }
                    }
                    strOutput = strOutBuild.ToString();
                    // Whitespace is trimmed at both ends only after the NULs are gone.
                    strOutput = strOutput.TrimStart().TrimEnd();
                }

                // Null or empty input gives an empty string.
                return strOutput;
            }
            catch (NullReferenceException nullException)
            {
                DebugTrace.LogError("Always view", "Exception in StripZeros: " + nullException.Message);
                DebugTrace.LogError("Always view", "Exception Trace: " + nullException.StackTrace);
                return "";
            }
            catch (IndexOutOfRangeException indexException)
            {
                DebugTrace.LogError("Always view", "Exception in StripZeros: " + indexException.Message);
                DebugTrace.LogError("Always view", "Exception Trace: " + indexException.StackTrace);
                return "";
            }
            catch (ArgumentOutOfRangeException argumentException)
            {
                DebugTrace.LogError("Always view", "Exception in StripZeros: " + argumentException.Message);
                DebugTrace.LogError("Always view", "Exception Trace: " + argumentException.StackTrace);
                return "";
            }
        }

        #endregion

        #region IDTMStartAlwaysCallback Members

        /// <summary>
        /// Function is called to compare the Offline and the Online Parameters
        /// of the identification data.
        /// </summary>
        /// <param name="Status">DRAVEVIO.DTM500.Library.DatasetComparisonStatusFlag</param>
        /// <param name="StatusInfo">DRAVEVIO.DTM500.Library.StatusInformation[]</param>
        /// <returns>True on successful completion, False otherwise</returns>
        bool IDTMStartAlwaysCallback.CompareOnlineDiagnosisDataset(ref DatasetComparisonStatusFlag Status, ref StatusInformation[] StatusInfo)
        {
            // Compares each identification item's current value with the value read with the
            // second argument true, adding one entry per mismatch; every path returns true, and
            // only Status tells equal from not equal.
            bool bStatus = true;
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of CompareOnlineDiagnosisDataset-- ");
            // Nine items are compared into 17 slots; the array is not trimmed, so slots without a
            // mismatch keep default values.
            StatusInfo = new StatusInformation[17];
            double offlinedbl, onlinedbl;
            const string ERROR_MESSAGE = "values mismatch for ";
            const string IDENTIFICATION = " in 'Indentification'";
            int intCount = 0;
            // Without an item collection the datasets count as equal.
            if (objSVItems == null)
            {
                Status = DatasetComparisonStatusFlag.equal;
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error,
                                                     "objSVItems is null in IDTMStartAlwaysCallback.CompareOnlineDiagnosisDataset");
                return true;
            }

            // Each item is registered only for its comparison and unregistered right after; an
            // item that fails to register is skipped, not counted as a mismatch.
            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "mfrId", false, DTGSVItemType.OBJECT) != null)
            {
                offlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("mfrId"), objCurrentCultureInfo.NumberFormat);
                onlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("mfrId", true), objCurrentCultureInfo.NumberFormat);
                // Values are compared as doubles after conversion with the current culture's
                // number format. Example: 26 against 26 matches; 26 against 27 fills the entry at
                // intCount and advances it by one.
                if (onlinedbl != offlinedbl)
                {
                    bStatus = false;
                    StatusInfo[intCount].description = ERROR_MESSAGE + "mfrId" + IDENTIFICATION;
                    StatusInfo[intCount].name = "mfrId";
                    StatusInfo[intCount].index = intCount;
                    intCount++;
                }
                objSVItems.UnRegister(objSVItems.GetItemByName("mfrId"));
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Inside CompareOnlineDiagnosisDataset Checking for mfrId");

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "mfrDeviceID", false, DTGSVItemType.OBJECT) != null)
            {
                offlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("mfrDeviceID"), objCurrentCultureInfo.NumberFormat);
                onlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("mfrDeviceID", true), objCurrentCultureInfo.NumberFormat);

                if (onlinedbl != offlinedbl)
                {
                    bStatus = false;
                    StatusInfo[intCount].description = ERROR_MESSAGE + "mfrDeviceID" + IDENTIFICATION;
                    StatusInfo[intCount].name = "mfrDeviceID";
                    StatusInfo[intCount].index = intCount;
                    intCount++;
                }

                objSVItems.UnRegister(objSVItems.GetItemByName("mfrDeviceID"));
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Inside CompareOnlineDiagnosisDataset Checking for mfrDeviceID");

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "deviceIdNumber", false, DTGSVItemType.OBJECT) != null)
            {

                offlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("deviceIdNumber"), objCurrentCultureInfo.NumberFormat);
                onlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("deviceIdNumber", true), objCurrentCultureInfo.NumberFormat);
                if (onlinedbl != offlinedbl)
                {
                    bStatus = false;
                    StatusInfo[intCount].description = ERROR_MESSAGE + "deviceIdNumber" + IDENTIFICATION;
                    StatusInfo[intCount].name = "deviceIdNumber";
                    StatusInfo[intCount].index = intCount;
                    intCount++;
                }

                objSVItems.UnRegister(objSVItems.GetItemByName("deviceIdNumber"));
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Inside CompareOnlineDiagnosisDataset Checking for deviceIdNumber");

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "transSpecRev", false, DTGSVItemType.OBJECT) != null)
            {

                offlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("transSpecRev"), objCurrentCultureInfo.NumberFormat);
                onlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("transSpecRev", true), objCurrentCultureInfo.NumberFormat);
                if (onlinedbl != offlinedbl)
                {
                    bStatus = false;
                    StatusInfo[intCount].description = ERROR_MESSAGE + "transSpecRev" + IDENTIFICATION;
                    StatusInfo[intCount].name = "transSpecRev";
                    StatusInfo[intCount].index = intCount;
                    intCount++;
                }

                objSVItems.UnRegister(objSVItems.GetItemByName("transSpecRev"));
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Inside CompareOnlineDiagnosisDataset Checking for transSpecRev");

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "univCmdRev", false, DTGSVItemType.OBJECT) != null)
            {
                offlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("univCmdRev"), objCurrentCultureInfo.NumberFormat);
                onlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("univCmdRev", true), objCurrentCultureInfo.NumberFormat);
                if (onlinedbl != offlinedbl)
                {
                    bStatus = false;
                    StatusInfo[intCount].description = ERROR_MESSAGE + "univCmdRev" + IDENTIFICATION;
                    StatusInfo[intCount].name = "univCmdRev";
                    StatusInfo[intCount].index = intCount;
                    intCount++;
                }

                objSVItems.UnRegister(objSVItems.GetItemByName("univCmdRev"));
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Inside CompareOnlineDiagnosisDataset Checking for univCmdRev");

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "FINAL_ASSEMBLY_NUMBER", false, DTGSVItemType.OBJECT) != null)
            {
                offlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("FINAL_ASSEMBLY_NUMBER"), objCurrentCultureInfo.NumberFormat);
                onlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("FINAL_ASSEMBLY_NUMBER", true), objCurrentCultureInfo.NumberFormat);
                if (onlinedbl != offlinedbl)
                {
                    bStatus = false;
                    StatusInfo[intCount].description = ERROR_MESSAGE + "FINAL_ASSEMBLY_NUMBER" + IDENTIFICATION;
                    StatusInfo[intCount].name = "FINAL_ASSEMBLY_NUMBER";
                    StatusInfo[intCount].index = intCount;
                    intCount++;
                }

                objSVItems.UnRegister(objSVItems.GetItemByName("FINAL_ASSEMBLY_NUMBER"));
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Inside CompareOnlineDiagnosisDataset Checking for FINAL_ASSEMBLY_NUMBER");

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "sd_manufacture_id", false, DTGSVItemType.OBJECT) != null)
            {
                offlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("sd_manufacture_id"), objCurrentCultureInfo.NumberFormat);
                onlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("sd_manufacture_id", true), objCurrentCultureInfo.NumberFormat);
                if (onlinedbl != offlinedbl)
                {
                    bStatus = false;
                    StatusInfo[intCount].description = ERROR_MESSAGE + "sd_manufacture_id" + IDENTIFICATION;
                    StatusInfo[intCount].name = "sd_manufacture_id";
                    StatusInfo[intCount].index = intCount;
                    intCount++;
                }

                objSVItems.UnRegister(objSVItems.GetItemByName("sd_manufacture_id"));
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Inside CompareOnlineDiagnosisDataset Checking for sd_manufacture_id");

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "sd_dev_id", false, DTGSVItemType.OBJECT) != null)
            {
                offlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("sd_dev_id"), objCurrentCultureInfo.NumberFormat);
                onlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("sd_dev_id", true), objCurrentCultureInfo.NumberFormat);
                if (onlinedbl != offlinedbl)
                {
                    bStatus = false;
                    StatusInfo[intCount].description = ERROR_MESSAGE + "sd_dev_id" + IDENTIFICATION;
                    StatusInfo[intCount].name = "sd_dev_id";
                    StatusInfo[intCount].index = intCount;
                    intCount++;
                }

                objSVItems.UnRegister(objSVItems.GetItemByName("sd_dev_id"));
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Inside CompareOnlineDiagnosisDataset Checking for sd_dev_id");

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "sd_uni_cmd_rev", false, DTGSVItemType.OBJECT) != null)
            {
                offlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("sd_uni_cmd_rev"), objCurrentCultureInfo.NumberFormat);
                onlinedbl = Convert.ToDouble(objSVItems.GetItemCurrentValue("sd_uni_cmd_rev", true), objCurrentCultureInfo.NumberFormat);
                if (onlinedbl != offlinedbl)
                {
                    bStatus = false;
                    StatusInfo[intCount].description = ERROR_MESSAGE + "sd_uni_cmd_rev" + IDENTIFICATION;
                    StatusInfo[intCount].name = "sd_uni_cmd_rev";
                    StatusInfo[intCount].index = intCount;
                    intCount++;
                }

                objSVItems.UnRegister(objSVItems.GetItemByName("sd_uni_cmd_rev"));
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Inside CompareOnlineDiagnosisDataset Checking for sd_uni_cmd_rev");

            if (bStatus)
            {
                Status = DatasetComparisonStatusFlag.equal;
            }
            else
            {
                Status = DatasetComparisonStatusFlag.notequal;
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "END Of CompareOnlineDiagnosisDataSet-- " + Status);
            return true;
        }

        /// <summary>
        /// FetchDatasetforDiagnosisComparison method to fetch the online data.
        /// </summary>
        /// <param name="Dataset">1	Dataset[]	Holds the parameter data in the form of an Array</param>
        /// <returns>true - when Fetch data succes , false - on failure</returns>
        bool IDTMStartAlwaysCallback.FetchDatasetforDiagnosisComparison(ref DatasetItem[] Dataset)
        {
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of FetchDataSetForDiagnosisComparision-- ");
            // Without an item collection it returns true and leaves Dataset as it was passed in.
            if (objSVItems == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error,
                                                     "objSVItems is null in IDTMStartAlwaysCallback.FetchDatasetforDiagnosisComparison");
                return true;
            }

            // Sixteen items are fetched into 17 slots; count advances only on success, so entries
            // pack from index 0 and unfilled slots keep default values. The array is not trimmed.
            Dataset = new DatasetItem[17];
            int count = 0;
            // One failed registration makes the result false, yet the remaining items are still
            // fetched.
            bool update = true;
            string strValue;

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "mfrId", false, DTGSVItemType.OBJECT) != null)
            {
                // Each value is the item's current value, turned into a string with the current
                // culture's number format.
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("mfrId"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "mfrId";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("mfrId"));
                count++;
            }
            else
            {
                update = false;
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of mfrId-- " + update);

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "mfrDeviceID", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("mfrDeviceID"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "mfrDeviceID";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("mfrDeviceID"));
                count++;
            }
            else
            {
                update = false;
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of mfrDeviceID-- " + update);

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "deviceIdNumber", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("deviceIdNumber"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "deviceIdNumber";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("deviceIdNumber"));
                count++;
            }
            else
            {
                update = false;
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of deviceIdNumber-- " + update);

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "transSpecRev", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("transSpecRev"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "transSpecRev";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("transSpecRev"));
                count++;
            }
            else
            {
                update = false;
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of transSpecRev-- " + update);

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "univCmdRev", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("univCmdRev"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "univCmdRev";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("univCmdRev"));
                count++;
            }
            else
            {
                update = false;
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of univCmdRev-- " + update);

            // The install date is registered with the HART date type; its string form comes from
            // the same Convert.ToString call as the other items.
            if (objSVItems.Register(DataTypeId.DataTypeId_HartDate, "deviceInstallDate", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("deviceInstallDate"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "deviceInstallDate";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("deviceInstallDate"));
                count++;
            }
            else
            {
                update = false;
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of deviceInstallDate-- " + update);

            if (objSVItems.Register(DataTypeId.DataTypeId_String, "tag", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("tag"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "tag";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("tag"));
                count++;
            }
            else
            {
                update = false;
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of tag-- " + update);

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "FINAL_ASSEMBLY_NUMBER", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("FINAL_ASSEMBLY_NUMBER"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "FINAL_ASSEMBLY_NUMBER";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("FINAL_ASSEMBLY_NUMBER"));
                count++;
            }
            else
            {
                update = false;
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of FINAL_ASSEMBLY_NUMBER-- " + update);
            if (objSVItems.Register(DataTypeId.DataTypeId_String, "Longtag", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("Longtag"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "Longtag";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("Longtag"));
                count++;
            }
            else
            {
                update = false;
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of Longtag-- " + update);

            if (objSVItems.Register(DataTypeId.DataTypeId_String, "DESCRIPTOR", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("DESCRIPTOR"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "DESCRIPTOR";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("DESCRIPTOR"));
                count++;
            }
            else
            {
                update = false;
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of DESCRIPTOR-- " + update);

            if (objSVItems.Register(DataTypeId.DataTypeId_String, "deviceMessage", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("deviceMessage"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "deviceMessage";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("deviceMessage"));
                count++;
            }
            else
            {
                update = false;
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of deviceMessage-- " + update);

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "sd_manufacture_id", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("sd_manufacture_id"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "sd_manufacture_id";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("sd_manufacture_id"));
                count++;
            }
            else
            {
                update = false;
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of sd_manufacture_id-- " + update);

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "sd_expanded_dev_type", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("sd_expanded_dev_type"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "sd_expanded_dev_type";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("sd_expanded_dev_type"));
                count++;
            }
            else
            {
                update = false;
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of sd_expanded_dev_type-- " + update);

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "sd_dev_id", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("sd_dev_id"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "sd_dev_id";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("sd_dev_id"));
                count++;
            }
            else
            {
                update = false;
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of sd_dev_id-- " + update);

            if (objSVItems.Register(DataTypeId.DataTypeId_UInt, "sd_uni_cmd_rev", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("sd_uni_cmd_rev"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "sd_uni_cmd_rev";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("sd_uni_cmd_rev"));
                count++;
            }
            else
            {
                update = false;
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of sd_uni_cmd_rev-- " + update);
            if (objSVItems.Register(DataTypeId.DataTypeId_String, "sd_long_tag", false, DTGSVItemType.OBJECT) != null)
            {
                strValue = Convert.ToString(objSVItems.GetItemCurrentValue("sd_long_tag"), objCurrentCultureInfo.NumberFormat);
                Dataset[count].Parameter = "sd_long_tag";
                Dataset[count].Value = strValue;
                objSVItems.UnRegister(objSVItems.GetItemByName("sd_long_tag"));
                count++;
            }
            else
            {
                update = false;
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of sd_long_tag-- " + update);

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "END Of FetchDataForDiagnosisCOmparision-- " + update.ToString(objCurrentCultureInfo.NumberFormat));
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Count : = " + count.ToString(objCurrentCultureInfo.NumberFormat));
            return update;
        }

        /// <summary>
        /// FetchDatasetforSingleDataAccess Method is  used to Fetch Data for SingleDataAccess.
        /// </summary>
        /// <param name="Dataset">1	Dataset[]	Holds the parameter data in the form of an Array</param>
        /// <param name="Type"> 2	Type	Holds the type of data that is to fetched. It can be - online , offline , current/actual , factory</param>
        /// <returns>true -  if the Fetching is success , false - on failure</returns>
        bool IDTMStartAlwaysCallback.FetchDatasetforSingleDataAccess(ref DatasetItem[] Dataset, SingleDataAccessType Type)
        {
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of FetchDataSetForSingleDataAccesss-- ");
            // Without an item collection it returns true and leaves Dataset untouched.
            if (objSVItems == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "objSVItems is null in IDTMStartAlwaysCallback.FetchDatasetforSingleDataAccess");
                return true;
            }

            // Device reads and writes use shadow items; instance access and the other types use
            // the non-shadow ones.
            if ((Type == SingleDataAccessType.Device_Read) || (Type == SingleDataAccessType.Device_Write))
            {
                blnShadow = true;
            }
            else
            {
                blnShadow = false;
            }

            // Fifteen items are fetched into 20 slots. Because && stops at the first failure, the
            // i++ of every skipped call never runs and later items are not fetched. Example: when
            // all succeed i ends at 15 and the array is trimmed from 20 to 15.
            Dataset = new DatasetItem[20];
            bool Update = true;
            int i = 0;
            Update = Update && UpdateDataSetforSingleDataAccess("mfrId", DataTypeId.DataTypeId_UInt, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("mfrDeviceID", DataTypeId.DataTypeId_UInt, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("deviceIdNumber", DataTypeId.DataTypeId_UInt, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("transSpecRev", DataTypeId.DataTypeId_UInt, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("univCmdRev", DataTypeId.DataTypeId_UInt, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("deviceInstallDate", DataTypeId.DataTypeId_HartDate, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("tag", DataTypeId.DataTypeId_String, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("FINAL_ASSEMBLY_NUMBER", DataTypeId.DataTypeId_UInt, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("DESCRIPTOR", DataTypeId.DataTypeId_String, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("deviceMessage", DataTypeId.DataTypeId_String, 99, i++, ref Dataset, blnShadow);

            // Diag Specific parameters
            Update = Update && UpdateDataSetforSingleDataAccess("sd_manufacture_id", DataTypeId.DataTypeId_UInt, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("sd_expanded_dev_type", DataTypeId.DataTypeId_UInt, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("sd_dev_id", DataTypeId.DataTypeId_UInt, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("sd_uni_cmd_rev", DataTypeId.DataTypeId_UInt, 99, i++, ref Dataset, blnShadow);
            Update = Update && UpdateDataSetforSingleDataAccess("sd_long_tag", DataTypeId.DataTypeId_String, 99, i++, ref Dataset, blnShadow);
            // Only the filled slots are handed back; the caller looks up every entry's name.
            Array.Resize(ref Dataset, i);

            // objEnumType is set for the next item-list report; any other access type leaves it as
            // it was.
            if ((Type == SingleDataAccessType.Instance_Read) || (Type == SingleDataAccessType.Instance_Write))
            {
                objEnumType = ItemListtype.INSTANCE;
            }
            else if ((Type == SingleDataAccessType.Device_Read) || (Type == SingleDataAccessType.Device_Write))
            {
                objEnumType = ItemListtype.DEVICE;
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "END Of FetchDataSetForSingleDtaaAccess-- " + Update);
            return Update;
        }

        /// <summary>
        /// GetOnlineDeviceStatus Method is used to check the Device Status Online.
        /// </summary>
        /// <param name="Status">1	Status	DRAVEVIO.DTM500.Library.DeviceStatusFlag	Holds the Status of the Device - Application Online or Offline</param>
        /// <param name="StatusInfo">2	StatusInfo[]	DRAVEVIO.DTM500.Library.StatusInformation	Holds information for the status</param>
        /// <returns>True - on succces , False - otherwise</returns>
        bool IDTMStartAlwaysCallback.GetOnlineDeviceStatus(ref DeviceStatusFlag Status, ref StatusInformation[] StatusInfo)
        {
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Debug, "Start Of GetOnlineDeviceStatus-- ");

            // Without an item collection the device counts as OK, with no status entries.
            if (objSVItems == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Debug, "objSVItems is null in IDTMStartAlwaysCallback.GetOnlineDeviceStatus");
                Status = DeviceStatusFlag.OK;
                StatusInfo = null;
                return true;
            }
            bool bStatus = true;
            // Two slots are allocated; only the first is filled, and only when the device is not
            // connected.
            StatusInfo = new StatusInformation[2];
            int intCount = 0;
            ConnectState enmConnectionStatus = ConnectState.NotConnected;
            // The state comes from the Connect item. Anything but Connected yields ERROR with one
            // 'Connection' entry after the calling thread pauses ten seconds; the method returns
            // true in both outcomes.
            enmConnectionStatus = (ConnectState)(Convert.ToInt16(objSVItems.GetItemCurrentValue("&&private&&Connect"), objCurrentCultureInfo.NumberFormat));
            if (enmConnectionStatus != ConnectState.Connected)
            {
                System.Threading.Thread.Sleep(10000);
            }

            if (enmConnectionStatus != ConnectState.Connected)
            {
                StatusInfo[intCount].description = "Error in Establishing Connection";
                StatusInfo[intCount].name = "Connection";
                StatusInfo[intCount].index = intCount;
                Status = DeviceStatusFlag.ERROR;
                return true;
            }

            if (bStatus)
            {
                Status = DeviceStatusFlag.OK;
            }
            else
            {
                Status = DeviceStatusFlag.ERROR;
            }
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Debug, "END Of GetOnlineSgtatus -- " + Status);
            return true;
        }

        /// <summary>
        /// Initialize method to initialize the Dto foundation variable fDTManagerCallback.
        /// </summary>
        /// <param name="fDTManagerCallback">1	fDTManagerCallback	Holds a reference  to the Dto foundation</param>
        /// <returns>true - on Success , false -otherwise</returns>
        bool IDTMStartAlwaysCallback.Initialize(IFDTManagerCallback fDTManagerCallback)
        {
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of Initialize-- ");
            try
            {
                // The callback must be in place before queued sequences or item-list reports are
                // used; a null argument is stored as it is.
                objFDTManagerCallback = fDTManagerCallback;
                return true;
            }
            catch (NullReferenceException)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Exception Occured in IDTMStartAlwaysCallback.Initialize :");
                return false;
            }
        }

        /// <summary>
        /// VerifyDataset function used to verify the dataset by the Applet.
        /// </summary>
        /// <returns>true - on success , false -otherwise</returns>
        bool IDTMStartAlwaysCallback.VerifyDataset()
        {
            // Reports the dataset as verified without any check.
            return true;
        }

        /// <summary>
        /// VerifyDatasetandUpdateforSingleDataAccess function is used to Verify and Update the data for Single data Access
        /// </summary>
        /// <param name="Dataset">1	Dataset	DRAVEVIO.DTM500.Library.DatasetItem	Holds the parameter data in the form of an Array</param>
        /// <param name="StatusInfo">2	StatusInfo	DRAVEVIO.DTM500.StatusInformation	Holds information for the status</param>
        /// <param name="Type">3	Type	DRAVEVIO.DTM500.Library.SingleDataAccessType	Holds the type of data that is to fetched. It can be - online , offline , current/actual , factory</param>
        /// <returns>True on Success , False - otherwise</returns>
        bool IDTMStartAlwaysCallback.VerifyDatasetandUpdateforSingleDataAccess(ref DatasetItem[] Dataset, ref StatusInformation[] StatusInfo, SingleDataAccessType Type)
        {
            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "Start Of verifyDataSetandUpdateforSingleDataAccess--");
            if (objSVItems == null)
            {
                objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "objSVItems is null in IDTMStartAlwaysCallback.GetOnlineDeviceStatus");
                return false;
            }
            // Each known parameter's value is written to its item, and count advances only on a
            // failure, so failure entries pack from index 0. Example: five entries with the second
            // and fourth rejected leave count at 2, and StatusInfo is trimmed to those two
            // entries.
            bool bStatus = true;
            StatusInfo = new StatusInformation[20];
            bool bCheckValidity = false;
            // SingleDataAccessCheckValidity writes failures through s_statusInfo, so it must point
            // at this array before the loop and is cleared after it.
            s_statusInfo = StatusInfo;
            int count = 0;
            foreach (DatasetItem table in Dataset)
            {
                // The value reaches the check through strSingleDataAccessValue, which has to be
                // set before each check runs.
                strSingleDataAccessValue = table.Value;
                // Unknown parameter names are skipped with no check and no entry. A passing check
                // continues past count++, and once a check fails bStatus stays false.
                switch (table.Parameter)
                {
                    case "mfrId":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_UInt, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "mfrDeviceID":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_UInt, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "deviceIdNumber":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_UInt, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "transSpecRev":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_UInt, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "univCmdRev":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_UInt, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "deviceInstallDate":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_HartDate, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "tag":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_String, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "FINAL_ASSEMBLY_NUMBER":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_UInt, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "DESCRIPTOR":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_String, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "deviceMessage":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_String, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }

                    #region Diag Specific Parameters
                    case "sd_manufacture_id":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_UInt, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "sd_expanded_dev_type":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_UInt, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "sd_dev_id":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_UInt, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "sd_uni_cmd_rev":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_UInt, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    case "sd_long_tag":
                        {
                            bCheckValidity = SingleDataAccessCheckValidity(DataTypeId.DataTypeId_String, table.Parameter, count);
                            if (bCheckValidity)
                            {
                                continue;
                            }
                            else if (bStatus)
                            {
                                bStatus = bCheckValidity;
                            }
                            break;
                        }
                    #endregion
                    default:
                        continue;
                }
                count++;
            }

            // As in the fetch, the access type chooses the list type for later item-list reports.
            if ((Type == SingleDataAccessType.Instance_Read) || (Type == SingleDataAccessType.Instance_Write))
            {
                objEnumType = ItemListtype.INSTANCE;
            }
            else if ((Type == SingleDataAccessType.Device_Read) || (Type == SingleDataAccessType.Device_Write))
            {
                objEnumType = ItemListtype.DEVICE;
            }

            objDTGDebuggerHelper.DTGTraceMessage(COMPONENT_NAME, Severity.Error, "END Of verifyDataSetandUpdateforSingleDataAccess-- " + bStatus);
            // Only the entries of failed items are handed back.
            Array.Resize(ref StatusInfo, count);
            // Cleared so that the check helper holds no status array outside this method.
            s_statusInfo = null;
            return bStatus;
        }

        /// <summary>
        /// SingleDataAccessCheckValidity
        /// </summary>
        /// <param name="dataTypeID">dataTypeID</param>
        /// <param name="strSVDObjectName">strSVDObjectName</param>
        /// <param name="intCount">intCount</param>
        /// <returns>bool</returns>
        private bool SingleDataAccessCheckValidity(DataTypeId dataTypeID, string strSVDObjectName, int intCount)
        {
            GeneralCodes enmRetCode;
            bool blnResult = true;
            object objValue = null;
            DTGSVItem objSVItem = null;
            // Registers the item, writes the pending value to it and unregisters it again; if
            // registration fails the item counts as valid, since blnResult starts true.
            if (DtgItems.Register(dataTypeID, strSVDObjectName, false, DTGSVItemType.OBJECT) != null)
            {
                objValue = strSingleDataAccessValue;
                // Validity is tested by writing the dataset's value to the item. Any result
                // other than SV_OK marks it invalid.
                enmRetCode = objAppletItemManager.fncPutValueAsString(DtgItems.GetItemByName(strSVDObjectName).ItemHandle, (string)objValue);
                objSVItem = DtgItems.GetItemByName(strSVDObjectName);
                if (enmRetCode != GeneralCodes.S_OK)
                {
                    blnResult = false;                 
                    // The entry goes to slot intCount, the caller's running failure count, so
                    // failures fill consecutive slots.
                    s_statusInfo[intCount].description = "Value not valid for '" + strSVDObjectName + "'";
                    s_statusInfo[intCount].name = strSVDObjectName;
                    s_statusInfo[intCount].index = intCount;
                }
                DtgItems.UnRegister(objSVItem);
            }

            return blnResult;
        }

        /// <summary>
        /// UpdateDataSetforSingleDataAccess method is used to Update the Dataset fo the specified data searched by the Object Name , Data Type , 
        /// </summary>
        /// <param name="objectName">Parameter of the SVD Object that is to be searched for</param>
        /// <param name="dataType">Data Type of the Object Searched For</param>
        /// <param name="groupName">Group Name of the Object searched for</param>
        /// <param name="index">New index for the Dataset Item</param>
        /// <param name="dataset">Dataset item where the data is to be stored</param>
        /// <param name="shadow">boolean value , True if the dataset is Shadow else False</param>
        /// <returns>True on success , False on Exceptions or Failure</returns>
        private bool UpdateDataSetforSingleDataAccess(string objectName, DataTypeId dataType, int groupName, int index, ref DatasetItem[] dataset, bool shadow)
        {
            bool bStatus = true;
            string strValue = string.Empty;
            int[] intValue = new int[32];
            // An item already registered with the requested shadow setting is reused; otherwise it
            // is registered again with the group value passed in.
            DTGSVItem objSVDItem = objSVItems.GetItemByName(objectName);
            if (objSVDItem == null || objSVDItem.Shadow != shadow)
            {
                objSVDItem = objSVItems.Register(dataType, objectName, shadow, groupName, DTGSVItemType.OBJECT);
            }
            if (objSVDItem != null)
            {
                // Octet items are read as an int array, turned into ASCII by the item manager and
                // cut at the first backslash.
                if (dataType == DataTypeId.DataTypeId_Octets)
                {
                    intValue = (int[])objSVItems.GetItemCurrentValue(objectName, shadow);
                    objAppletItemManager.fncOctets2Ascii(ref intValue, ref strValue);
                    strValue = strValue.Split('\\')[0];
                    dataset[index].Parameter = objectName;
                    dataset[index].Value = strValue;
                }
                else
                {
                    // Other types are read as a string with the requested shadow setting.
                    objAppletItemManager.fncGetAsString(objSVDItem.ItemHandle, ref strValue, shadow);
                    // Strings are stored padded with NUL characters, which XML cannot carry.
                    strValue = strValue.TrimEnd('\0');
                    dataset[index].Parameter = objectName;
                    dataset[index].Value = strValue;
                }
            }
            else
            {
                // A failed registration leaves the slot unset and makes the result false.
                bStatus = false;
            }

            return bStatus;
        }

        #endregion

        ///<summary>
        /// Status mask to convert the dblTemp value and find the state
        /// </summary>
        internal enum MenuStatusMasks
        {
            /// <summary>
            /// Bit flags of a menu state value. Example: 5 has IsVisible and IsChecked set, 2 only
            /// IsActive.
            /// </summary>
            IsVisible = 0x001,
            IsActive = 0x002,
            IsChecked = 0x004
        }

        #region IResource Members

        /// <summary>
        /// Returns the Icon object for the specified Icon Name
        /// </summary>
        /// <param name="ResourceId">The Name of the Icon to be retrieved</param>
        /// <returns>Icon object</returns>
        Icon DRAVEVIO.DTM500.Library.IResource.GetIconFromResource(string ResourceId)
        {
            // The object from LoadResIcon is cast to Icon; a null result passes through as null.
            return (Icon)LoadResIcon(ResourceId);
        }

        /// <summary>
        /// Returns the Image object for the specified Image Name
        /// </summary>
        /// <param name="ResourceId">The Name of the Image to be retrieved</param>
        /// <returns>Image object</returns>
        Image DRAVEVIO.DTM500.Library.IResource.GetImageFromResource(string ResourceId)
        {
            return (Image)LoadResImage(ResourceId);
        }

        /// <summary>
        /// Returns the String Associated with the specified Resource Name
        /// </summary>
        /// <param name="ResourceId">The Name of the Resource for which the String has to be retrieved</param>
        /// <returns>The String Associated with the specified Resource Name</returns>
        string DRAVEVIO.DTM500.Library.IResource.GetTextFromResource(string ResourceId)
        {
            string strRetVal = "";
            // Asks the resource server first; a result equal to the id goes through LoadResString,
            // which repeats the server lookup and then tries the file.
            strRetVal = objResourseServer.GetString(ResourceId);
            if (string.Equals(strRetVal, ResourceId))
            {
                strRetVal = LoadResString(ResourceId);
            }
            return strRetVal;
        }

        /// <summary>
        /// The Value has to be True if the DTM has been Launched from Asset Management Solution
        /// </summary>
        bool DRAVEVIO.DTM500.Library.IResource.IsLaunchedfromMDI
        {
            // The assigned value is ignored.
            set { }
        }

        /// <summary>
        /// To Keep track of Variable Modifications for the Audit Trail.
        /// </summary>
        /// <param name="ParameterName">Name of the Parameter that has been modified</param>
        /// <param name="ChangedFrom">The Value of the Parameter before it has been modified</param>
        /// <param name="ChangedTo">The New Value of the Parameter</param>
        void DRAVEVIO.DTM500.Library.IResource.PerformAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo)
        { }

        /// <summary>
        /// To Update the State of the Dataset Parameter (Modified/General/Dirty)
        /// </summary>
        /// <param name="ObjectName">Name of the Parameter(Object)</param>
        /// <param name="ParameterState">The State of the Parameter (Dirty/Modified/General)</param>
        void DRAVEVIO.DTM500.Library.IResource.UpdateParameterDataState(string ObjectName, DataState ParameterState)
        { }


        /// <summary>
        /// Does nothing.
        /// </summary>
        void DRAVEVIO.DTM500.Library.IResource.IsLaunchedFromEasySetUp()
        {
            //NOT needed  for HART
        }

        /// <summary>
        /// Leaves all three ref arguments as they were passed in.
        /// </summary>
        void DRAVEVIO.DTM500.Library.IResource.NextClickedinEasySetup(ref int NextControlIndex, ref bool IsLastControl, ref bool IsError)
        {
            
        }   

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Frees managed resources.
        /// </summary>
        public void Dispose()
        {
            // Teardown is shared with IView.Destroy through DisposeObjects.
            DisposeObjects();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged resources
        /// and optionally releases managed resources.
        /// </summary>        
        private void DisposeObjects()
        {
            // The first call releases the FDT manager's reference to this view, unregisters the
            // view from the item manager, drops the managers and disposes the item collection;
            // later calls only set the flag again.
            if (blnDisposed == false)
            {
                if (objFDTManagerCallback != null)
                {
                    objFDTManagerCallback.ReleaseStartAlwaysViewRef();
                }
                objFDTManagerCallback = null;
                if (objAppletItemManager != null)
                {
                    objAppletItemManager.fncUnRegisterView(this);
                }

                objAppletItemManager = null;
                objCurrentCultureInfo = null;

                objResourseServer = null;
                objRecordManager = null;
                objMenuManager = null;
                objCurrentRecord = null;
                objCurrentSequence = null;
                objSVItems.Dispose();
            }
            blnDisposed = true;
        }
        #endregion

    }
}
