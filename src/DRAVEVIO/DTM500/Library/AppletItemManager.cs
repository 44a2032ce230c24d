/*
 * Keeps the applet's items in a handle-indexed list, where slot 0 holds a placeholder so valid
 * item handles start at 1, together with an upper-case name index and a table of registered views.
 * Typed get and put calls check the handle and hand the work to the AppletItem. Each successful
 * put then fans out through NotifyViews, guarded by a per-item call-stack counter that CheckForPut
 * reads. The manager also registers itself as a view on private items (current source, lock, OEM
 * service, user level, country code) and caches their values, which GetAppletItemState combines
 * with item flags into the reported state. Open forms are tracked in one delimited string whose
 * entry count goes to a private item, and item values are written to and read from instance data
 * with validity and protection suffixes. fncInitFromDDM runs InitFromDDM and then SecondInit,
 * which registers the manager as a view and so reaches SetAppletItemManagRef.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using System.Globalization;


using System.Diagnostics;



namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Implements the IAppletItemManager interface.
    /// </summary>
    internal sealed class AppletItemManager : Manager, IAppletItemManager, IView, IDisposable
    {
        #region Enumerations
        /// <summary>
        /// User-long tag passed when the manager registers itself at the private current-source
        /// item; NotifyChanged switches on the tag to know which private item changed. The five
        /// tags differ in the top byte only, so each one is distinct.
        /// </summary>
        private const Int32 UL_PRIVATE_CURRENT_SOURCE = 0x01000000;
        /// <summary>
        /// Tag for the private user-level item; a change re-sends state notifications because
        /// GetAppletItemState uses the cached user level to decide put-enabled.
        /// </summary>
        private const Int32 UL_PRIVATE_USERLEVEL = 0x02000000;
        /// <summary>
        /// Tag for the private lock item; the cached lock value keeps every item from being
        /// reported put-enabled while it is true.
        /// </summary>
        private const Int32 UL_PRIVATE_FDT_LOCK = 0x03000000;
        /// <summary>
        /// Tag for the private OEM service item; besides caching the value, NotifyChanged may show
        /// a password dialog when this item changes.
        /// </summary>
        private const Int32 UL_PRIVATE_OEMSERVICE = 0x04000000;
        /// <summary>
        /// Tag for the private country-code item; a new nonzero code replaces objCulture, which
        /// later parses and formats numbers in this class.
        /// </summary>
        private const Int32 UL_PRIVATE_LANGUAGECODE = 0x05000000;
        private const Int32 MINIMAL_VIEW_HANDLE = 0;
        /// <summary>
        /// Equals 2055 (0x807). SecondInit keeps an item for dataset comparison only when its flags
        /// contain every one of these bits, since flags &amp; 2055 can reach 2055 only then: flags
        /// 0x80F give 0x807 and are kept, flags 0x007 give 7 and are not.
        /// </summary>
        private const Int32 COMPARISIONFLAG = 2048 + 7;
        #endregion

        #region Variable decleration 

        /// <summary>
        /// Component name passed with the trace messages that NotifyViews and
        /// SaveParameterToDataBase write.
        /// </summary>
        private String strComponentName = "DTGSVApplet - AppletItemManager";
        /// <summary>
        /// Lock object for the pending first-notify fields and the timer;
        /// NewPostRegisterNotifyValues and TimerCallbackHelper both lock on it, and because Monitor
        /// locks are re-entrant a notification sent under the lock may register again on the same
        /// thread.
        /// </summary>
        private String strTempLock = String.Empty;
        /// <summary>
        /// Open forms, one entry per form laid out as "\0" + view handle + "\t" + ASCII-converted
        /// view name + "\b". StartForm and StartFormbyRef append entries, UnRegisterViewWithHandle
        /// removes them, and the number of "\t" characters, one per entry, is written to the
        /// private ActiveForms item.
        /// </summary>
        private String strActiveForms = String.Empty;
        /// <summary>
        /// Supplies GetObjectProtectItems to ProtectAims; it is set from outside through
        /// DDManagInstance and reset to null by Destroy.
        /// </summary>
        private IDDManager objDDManager;
        /// <summary>
        /// Owning applet, set through AppletInstance; passed to each item's SecondInit and used for
        /// the single-data-access check, the record manager and the applet's instance data.
        /// </summary>
        private Applet objAppletReference;

        /// <summary>
        /// Holds lstAppletItems, whose index is the item handle, and intArrOldValueStates, one
        /// remembered state per handle that NotifyViews compares against.
        /// </summary>
        private AppletItemCollection objAppletItemCollection;
        // for comparing DataSet status
        private List<AppletItem> lstForComparison;

        /// <summary>
        /// Cached value of the private current-source item, written in NotifyChanged and read by
        /// GetAppletItemState to pick which raw bit decides DIRTY.
        /// </summary>
        private AppletItemState enmCurrentSource;
        /// <summary>
        /// Cached OEM service value, written in NotifyChanged; together with enmUserLevel it
        /// chooses which flag bits enable puts in GetAppletItemState.
        /// </summary>
        private OEMService enmOEMService;
        /// <summary>
        /// Cached user level; only PLANNINGENGINEER and MAINTENANCE can ever be reported
        /// put-enabled by GetAppletItemState.
        /// </summary>
        private SV4USER enmUserLevel;
        /// <summary>
        /// Cached lock value; while true no item is reported put-enabled, and SaveToDataBase and
        /// SaveParameterToDataBase do not write.
        /// </summary>
        private Boolean blnFdtLocked;
        /// <summary>
        /// Handles of private items, found by name in SetAppletItemManagRef. FindItem leaves -1 for
        /// a missing name, and puts or gets on -1 then fail the handle check with
        /// AIM_E_ITEM_NOT_EXIST instead of throwing.
        /// </summary>
        private Int32 intPrivateDirtyHandle;
        /// <summary>
        /// Filled through a ref argument while the manager registers at the current-source item;
        /// the two save methods read the source value through it.
        /// </summary>
        private Int32 intCurrentSourceHandle;
        private Int32 intPrivateParametersModifiedHandle;
        private Int32 intActiveFormsHandle;

        /// <summary>
        /// These five fields hold the one registration whose first notification is still pending; a
        /// negative intLastViewHandle means nothing is pending. NewPostRegisterNotifyValues fills
        /// them and flushes them.
        /// </summary>
        private Int32 intLastViewHandle = -1;
        private Int32 intLastAppletItemHandle = -1;
        private Int32 intLastUserLong;
        private Boolean blnLastAppletItemIsShadow;
        private Boolean blnLastIsExRegistered;

        /// <summary>
        /// Queue that SetPrivateMessage drains into the private Message item, one put per message.
        /// </summary>
        private List<String> lstPrivateMessages;
        private Int32 intPrivateMessageHandle;
        /// <summary>
        /// View slots; a view's handle is its index here. objViewCollectionReferences runs in
        /// parallel, 1 for a slot in use and -1 for a freed slot, which RegisterView and
        /// RegisterViewbyRef reuse before appending, so the handles other views hold keep pointing
        /// at the same slots.
        /// </summary>
        private List<ViewHelpData> objViewCollection;
        private List<Int32> objViewCollectionReferences;
        /// <summary>
        /// Name index built by AddOneEntryToEnd and the indexer setter, keyed by the upper-case
        /// item name and holding the handle.
        /// </summary>
        private Dictionary<String,Int32> objDictHandleNameCol;

        /// <summary>
        /// Used to delay the first notification after a view registers; see
        /// NewPostRegisterNotifyValues.
        /// </summary>
        private System.Timers.Timer objTimer;

        /// <summary>
        /// Culture identifier and culture used for formatting view handles and protection counts
        /// and for parsing numbers; NotifyChanged replaces both when the private country code
        /// changes.
        /// </summary>
        internal Int32 intCountryCode;
        internal CultureInfo objCulture;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds an empty manager; items arrive through AddOneEntryToEnd or the indexer, and the
        /// applet and DD manager references are assigned later through AppletInstance and
        /// DDManagInstance.
        /// </summary>
        internal AppletItemManager()
            : base()
        {
            // initial culture, can be changed from &&private&&CountryCode
            intCountryCode = 1033;
            // 1033 is the culture identifier passed to CultureInfo; it stays in use until
            // NotifyChanged receives a different nonzero country code.
            objCulture = new CultureInfo(intCountryCode);
            objAppletItemCollection = new AppletItemCollection();
            // index 0 not used (as in RecordManager), so the first OBJECT passes the handle checks
            objAppletItemCollection.lstAppletItems.Add(new AppletItem());
            objDictHandleNameCol = new Dictionary<String,Int32>();
            this.objViewCollection = new List<ViewHelpData>();
            this.objViewCollectionReferences = new List<Int32>();
            this.lstPrivateMessages = new List<String>();
            // for faster comparison between device and cache
            this.lstForComparison = new List<AppletItem>();

            if (objTimer == null)
            {
                this.objTimer = new System.Timers.Timer();
            }
            // The timer starts disabled with the default System.Timers.Timer interval of 100 ms;
            // only NewPostRegisterNotifyValues enables it, and timers it creates itself get 5 ms.
            objTimer.Enabled = false;
            // Elapsed is raised on a thread-pool thread, so TimerCallback can run while other
            // calls are in progress; the pending-notification fields are read and written under
            // strTempLock.
            objTimer.Elapsed += new ElapsedEventHandler(this.TimerCallback);

            // Zero cast to each enum type, so no current source, OEM service or user level is
            // assumed until the private items send their first notification.
            enmCurrentSource = 0;
            enmOEMService = 0;
            enmUserLevel = 0;
        }
        #endregion

        #region Manager Abstract implementation
        /// <summary>
        /// Looks the name up in objDictHandleNameCol after upper-casing it with the current
        /// culture. A missing name still returns S_OK with iIndex -1, so callers such as
        /// FindItemByName test the index rather than the code.
        /// </summary>
        internal override GeneralCodes FindItem(String sItemName, out Int32 iIndex)
        {
            iIndex = -1;
            try{
            Int32 iC = 0;
     
            // Find the handler for the item name  
            if (!objDictHandleNameCol.TryGetValue(sItemName.ToUpper(), out iC))
            {
                // TryGetValue has already set iC to 0 on a miss; -1 is set because 0 is the
                // placeholder slot and would look like a found item to callers that only test for
                // a non-negative index.
                iC = -1;
            }
            iIndex = iC;
            return GeneralCodes.S_OK;
            }catch(ArgumentNullException){
                return GeneralCodes.E_POINTER;
            }
        }

        internal override Applet AppletInstance
        {
            set { objAppletReference = value; }
        }

        /// <summary>
        /// Creates an item, lets it initialise itself from the DD handle, appends it and maps its
        /// upper-case name to its new handle, which is Count - 1 after the append. The item's own
        /// InitFromDDM code is returned even when it is not S_OK, and the item is appended in that
        /// case too.
        /// </summary>
        internal override GeneralCodes	AddOneEntryToEnd( Int32 iDdmHandle)
        {
            try
            {
                IItem objItem = new AppletItem();
                ((AppletItem)objItem).AppItemManager = this;
                GeneralCodes objRetCode = objItem.InitFromDDM(iDdmHandle);
                this.objAppletItemCollection.lstAppletItems.Add((AppletItem)objItem);
                // With a name already in the dictionary, Add throws ArgumentException and the
                // method returns E_POINTER; the list append on the line before has already
                // happened by then.
                this.objDictHandleNameCol.Add(objItem.ItemName.ToUpper(),objAppletItemCollection.lstAppletItems.Count-1);
                return objRetCode;
            }
            catch (NullReferenceException) { return GeneralCodes.E_POINTER; }
            catch (ArgumentNullException) { return GeneralCodes.E_POINTER; }
            catch (ArgumentOutOfRangeException) { return GeneralCodes.E_POINTER; }
            catch (ArgumentException) { return GeneralCodes.E_POINTER; };
        }

        /// <summary>
        /// The getter does no range check, so a handle outside 0 to Count - 1 throws
        /// ArgumentOutOfRangeException from the list.
        /// </summary>
        internal override IItem this[Int32 iIndex]
        {
            get { return (this.objAppletItemCollection.lstAppletItems[iIndex]); }
            // Replaces an existing index and appends at the end, so the stored name indexes stay
            // right. The name key is upper case, as in AddOneEntryToEnd and FindItem.
            set
            {
                // An index equal to Count makes Insert append; an index above Count makes Insert
                // throw ArgumentOutOfRangeException, so items must be set in handle order.
                if (iIndex < this.objAppletItemCollection.lstAppletItems.Count)
                    this.objAppletItemCollection.lstAppletItems[iIndex] = (AppletItem)value;
                else
                    this.objAppletItemCollection.lstAppletItems.Insert(iIndex, (AppletItem)value);
                this.objDictHandleNameCol[value.ItemName.ToUpper()] = iIndex;

            }
        }
        /// <summary>
        /// Counts the placeholder in slot 0 too, so a manager with three real items reports 4.
        /// </summary>
        internal override Int32 ItemCount { get { return this.objAppletItemCollection.lstAppletItems.Count; } }

        /// <summary>
        /// Prepares per-item state once all items exist: sizes intArrOldValueStates to one entry
        /// per handle, runs each item's SecondInit with its handle, and collects the comparison
        /// items. It then registers the manager itself as a view, which calls back into
        /// SetAppletItemManagRef; that is why it must run after every item is present, since the
        /// private items are looked up by name there.
        /// </summary>
        internal override GeneralCodes SecondInit()
        {
            GeneralCodes returncode = GeneralCodes.S_OK;
            this.objAppletItemCollection.intArrOldValueStates = new Int32[objAppletItemCollection.lstAppletItems.Count];
            // The loop stops at the first item whose SecondInit fails; items after it are neither
            // initialised nor added to lstForComparison, and the method then returns what
            // RegisterView returns.
            for (Int32 i = 0; i < objAppletItemCollection.lstAppletItems.Count; i++)
            {
                AppletItem objTemp = objAppletItemCollection.lstAppletItems[i];
                // Slot 0, the placeholder, goes through SecondInit as well, with handle 0.
                returncode = ((IItem)objTemp).SecondInit(i, 0, objAppletReference);
                if (returncode != GeneralCodes.S_OK)
                    break;
                // Tests that every COMPARISIONFLAG bit is set; see that constant for a worked
                // case.
                if ((COMPARISIONFLAG & objTemp.AppletItemFlags) >= COMPARISIONFLAG)
                    this.lstForComparison.Add(objTemp);
            }
            // RegisterView calls SetAppletItemManagRef on the manager with its new view handle,
            // which registers it at the private items and finds the private handles.
            returncode = this.RegisterView(this);
            return returncode;
        }

        /// <summary>
        /// Tears down in this order: drops any pending first notification, disposes the timer, asks
        /// every registered view to Destroy itself, then clears items, comparison list and view
        /// slots. The manager's own IView.Destroy, reached when it sits in the table, does nothing.
        /// </summary>
        internal override void Destroy()
        {
            // With no pending view handle, a later flush in NewPostRegisterNotifyValues has
            // nothing to send.
            this.intLastViewHandle=-1;
            if (this.objTimer != null)
                this.objTimer.Dispose();
            if (this.objViewCollection.Count > 0)
            {
                // The views are destroyed from a copy, so a view that unregisters while being
                // destroyed changes objViewCollection without disturbing this loop.
                ViewHelpData[] vhd = new ViewHelpData[this.objViewCollection.Count];
                objViewCollection.CopyTo(vhd, 0);
                foreach (ViewHelpData currentViewData in vhd)
                {
                    if (currentViewData.objView != null)
                        currentViewData.objView.Destroy();
                }
            }
            // Clearing the list also removes the placeholder in slot 0, so afterwards no handle
            // passes the range checks, which need a handle below Count.
            this.objAppletItemCollection.lstAppletItems.Clear();
            this.lstForComparison.Clear();
            this.objViewCollection.Clear();
            this.objViewCollectionReferences.Clear();
            objDDManager = null;
        }
        #endregion  

        #region IAppletItemManager Member

        /// <summary>
        /// Every getter of this family accepts only handles from 1 to Count - 1, so the placeholder
        /// slot 0 and unknown handles give AIM_E_ITEM_NOT_EXIST without touching an item. bShadow
        /// picks SHADOW_IDX, otherwise VALUE_IDX; the item's own code is passed through, and false
        /// goes to the item as its last argument.
        /// </summary>
        GeneralCodes IAppletItemManager.GetBCD(Int32 iAppletItemHandle, ref UInt32 uiReturnValue, Boolean bShadow)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetBCD(ref uiReturnValue,
                  (bShadow) ? AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        /// <summary>
        /// Reads the item's OLD_VALUE_IDX slot; NotifyChanged compares such old values with current
        /// ones to tell a real change from a repeat.
        /// </summary>
        GeneralCodes IAppletItemManager.GetBCDOldValue(Int32 iAppletItemHandle, ref UInt32 uiReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetBCD(ref uiReturnValue,
                    AccessIdx.OLD_VALUE_IDX, false);
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        GeneralCodes IAppletItemManager.GetBCDValue(Int32 iAppletItemHandle, ref UInt32 uiReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetBCD(ref uiReturnValue,
                    AccessIdx.VALUE_IDX, false);
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        /// <summary>
        /// Reads the DB_IDX slot; like the old-value and value variants it has no shadow choice.
        /// </summary>
        GeneralCodes IAppletItemManager.GetBCDDBValue(Int32 iAppletItemHandle, ref UInt32 uiReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetBCD(ref uiReturnValue,
                    AccessIdx.DB_IDX, false);
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        /// <summary>
        /// Goes through PutBCD as a value put with limits checked, so CheckForPut's depth rule and
        /// the notification of all registered value views apply.
        /// </summary>
        GeneralCodes IAppletItemManager.PutBCDValue(Int32 iAppletItemHandle, UInt32 uiValue, bool bCommit)
        {
            return this.PutBCD(iAppletItemHandle, uiValue, false, false, false);
        }

        /// <summary>
        /// Same handle and index rules as GetBCD; the value arrives from the item as Int32.
        /// </summary>
        GeneralCodes IAppletItemManager.GetUInt(Int32 iAppletItemHandle, ref Int32 iReturnValue, Boolean bShadow)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetUInt(ref iReturnValue,
                (bShadow) ? AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;

        }

        GeneralCodes IAppletItemManager.GetUIntOldValue(Int32 iAppletItemHandle, ref Int32 iReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetUInt(ref iReturnValue,
                    AccessIdx.OLD_VALUE_IDX, false);

            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        GeneralCodes IAppletItemManager.GetUIntValue(Int32 iAppletItemHandle, ref Int32 iReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetUInt(ref iReturnValue,
                    AccessIdx.VALUE_IDX, false);

            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        GeneralCodes IAppletItemManager.GetUIntDBValue(Int32 iAppletItemHandle, ref Int32 iReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetUInt(ref iReturnValue,
                    AccessIdx.DB_IDX, false);

            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        /// <summary>
        /// Value put through PutUInt with limits checked, so a refused put leaves the item
        /// unchanged and returns E_FAIL or AIM_E_ITEM_NOT_EXIST.
        /// </summary>
        GeneralCodes IAppletItemManager.PutUIntValue(Int32 iAppletItemHandle, Int32 iValue, bool bCommit)
        {
            return this.PutUInt(iAppletItemHandle, iValue, false, false, false);
        }

        /// <summary>
        /// Int16 result straight from the item, with the same handle and index rules.
        /// </summary>
        GeneralCodes IAppletItemManager.GetInt(Int32 iAppletItemHandle, ref Int16 shReturnValue, Boolean bShadow)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetInt(ref shReturnValue,
                (bShadow) ? AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        GeneralCodes IAppletItemManager.GetIntOldValue(Int32 iAppletItemHandle, ref Int16 shReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetInt(ref shReturnValue,
                    AccessIdx.OLD_VALUE_IDX, false);

            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        GeneralCodes IAppletItemManager.GetIntValue(Int32 iAppletItemHandle, ref Int16 shReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetInt(ref shReturnValue,
                    AccessIdx.VALUE_IDX, false);

            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        GeneralCodes IAppletItemManager.GetIntDBValue(Int32 iAppletItemHandle, ref Int16 shReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetInt(ref shReturnValue,
                    AccessIdx.DB_IDX, false);

            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        /// <summary>
        /// Routes through PutInt as a value put; views registered for the value are notified inside
        /// this call when the put succeeds.
        /// </summary>
        GeneralCodes IAppletItemManager.PutIntValue(Int32 iAppletItemHandle, Int16 shValue, bool bCommit)
        {
            return this.PutInt(iAppletItemHandle, shValue, false, false, false);
        }
        /// <summary>
        /// Double values come from the item without conversion.
        /// </summary>
        GeneralCodes IAppletItemManager.GetDouble(Int32 iAppletItemHandle, ref Double dReturnValue, Boolean bShadow)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetDouble(ref dReturnValue,
                (bShadow) ? AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        GeneralCodes IAppletItemManager.GetDoubleOldValue(Int32 iAppletItemHandle, ref Double dReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetDouble(ref dReturnValue,
                    AccessIdx.OLD_VALUE_IDX, false);

            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        GeneralCodes IAppletItemManager.GetDoubleValue(Int32 iAppletItemHandle, ref Double dReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetDouble(ref dReturnValue,
                    AccessIdx.VALUE_IDX, false);

            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        GeneralCodes IAppletItemManager.GetDoubleDBValue(Int32 iAppletItemHandle, ref Double dReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetDouble(ref dReturnValue,
                    AccessIdx.DB_IDX, false);

            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        /// <summary>
        /// The Int32 argument widens to Double without loss before PutDouble.
        /// </summary>
        GeneralCodes IAppletItemManager.PutDoubleValue(Int32 iAppletItemHandle, Int32 dValue, bool bCommit)
        {
            return this.PutDouble(iAppletItemHandle, dValue, false, false, false);
        }
        /// <summary>
        /// The item reports floats as Double, and Convert.ToSingle narrows the result, so 0.1
        /// becomes the nearest Single and a Double beyond the Single range becomes infinity.
        /// fReturnValue is written only when the handle is valid.
        /// </summary>
        GeneralCodes IAppletItemManager.GetFloat(Int32 iAppletItemHandle, ref Single fReturnValue, Boolean bShadow)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                Double dblReturnValue = 0;
                GeneralCodes code = objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetFloat(ref dblReturnValue,
                 (bShadow) ? AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
                fReturnValue = Convert.ToSingle(dblReturnValue);
                return code;
            }
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        /// <summary>
        /// Same narrowing as GetFloat, applied to the OLD_VALUE_IDX slot.
        /// </summary>
        GeneralCodes IAppletItemManager.GetFloatOldValue(Int32 iAppletItemHandle, ref Single fReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                Double dblReturnValue = 0;
                GeneralCodes code = objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetFloat(ref dblReturnValue,
                    AccessIdx.OLD_VALUE_IDX, false);
                fReturnValue = Convert.ToSingle(dblReturnValue);
                return code;
            }
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        GeneralCodes IAppletItemManager.GetFloatValue(Int32 iAppletItemHandle, ref Single fReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                Double dblReturnValue = 0;
                GeneralCodes code = objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetFloat(ref dblReturnValue,
                    AccessIdx.VALUE_IDX, false);
                fReturnValue = Convert.ToSingle(dblReturnValue);
                return code;
            }

            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        GeneralCodes IAppletItemManager.GetFloatDBValue(Int32 iAppletItemHandle, ref Single fReturnValue)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                Double dblReturnValue = 0;
                GeneralCodes code = objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetFloat(ref dblReturnValue,
                    AccessIdx.DB_IDX, false);
                fReturnValue = Convert.ToSingle(dblReturnValue);
                return code;
            }
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        /// <summary>
        /// The Int32 argument becomes Single on the way to PutFloat; values above 2^24 can lose
        /// their last digits, so 16777217 is stored as 16777216.
        /// </summary>
        GeneralCodes IAppletItemManager.PutFloatValue(Int32 iAppletItemHandle, Int32 fValue, bool bCommit)
        {
            return this.PutFloat(iAppletItemHandle, fValue, false, false, false);
        }
        /// <summary>
        /// Boolean, date, octet, PCA and string puts have no limit flag; each passes shadow false
        /// and intern false.
        /// </summary>
        GeneralCodes IAppletItemManager.PutBooleanValue(Int32 iAppletItemHandle, bool bValue, bool bCommit)
        {
            return this.PutBoolean(iAppletItemHandle, bValue, false, false);
        }
        GeneralCodes IAppletItemManager.PutHartDateValue(Int32 iAppletItemHandle, Byte[] intArrayValue, bool bCommit)
        {
            return this.PutHartDate(iAppletItemHandle, intArrayValue, false, false);
        }
        GeneralCodes IAppletItemManager.PutOctetsValue(Int32 iAppletItemHandle, Byte[] intArrayValue, bool bCommit)
        {
            return this.PutOctets(iAppletItemHandle, intArrayValue, false, false);
        }
        GeneralCodes IAppletItemManager.PutPCAValue(Int32 iAppletItemHandle, Byte[] intArrayValue, bool bCommit)
        {
            return this.PutPCA(iAppletItemHandle, intArrayValue, false, false);
        }
        GeneralCodes IAppletItemManager.PutStringValue(Int32 iAppletItemHandle, String sValue, bool bCommit)
        {
            return this.PutString(iAppletItemHandle, sValue, false, false);
        }

        /// <summary>
        /// The DD manager given through the internal DDManagInstance setter, or null once Destroy
        /// has run.
        /// </summary>
        IDDManager IAppletItemManager.DDManagInst
        {
            get
            {
                return this.objDDManager;
            }
        }

        /// <summary>
        /// Always returns null; the DD manager itself is exposed through DDManagInst.
        /// </summary>
        object IAppletItemManager.DDManagInstance
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Copies an item's shadow value, read as a string, into its value through PutValAsString.
        /// When the item's raw state still has the SHADOW bit, it also sets FIRST_NOTIFY and
        /// notifies only ex-registered views, with SUPPRESS_BUSINESS_RULE as extra state. For a
        /// name that is not found, FindItemByName's S_OK comes back boxed and nothing changes.
        /// </summary>
        object IAppletItemManager.fncAdjustAppletItem(String sAppletItemName)
        {
            Int32 handle = 0;
            Boolean founded = false;
            String strValue = String.Empty;
            GeneralCodes code = FindItemByName(sAppletItemName, out handle, ref founded);
            if (founded)
            {
                code = this.objAppletItemCollection.lstAppletItems[handle].GetValueAsString(ref strValue, AccessIdx.SHADOW_IDX, true);
                if (code == GeneralCodes.S_OK)
                {
                    code = this.objAppletItemCollection.lstAppletItems[handle].PutValAsString(strValue, false, true, true, true);
                    // The state change happens only after a successful put, and SetItemStateIntern
                    // decides by its own bit masks whether views hear of it.
                    if (code == GeneralCodes.S_OK && ((Int32)AppletItemState.APPLETITEM_STATE_SHADOW & this.objAppletItemCollection.lstAppletItems[handle].State) > 0)
                        code = this.SetItemStateIntern(handle, ((Byte)(AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY)), 0, (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, false);
                }
            }
            return code;
        }
        /// <summary>
        /// ByteArrToIntArr runs whatever code the conversion returned; the code comes back as
        /// Int32.
        /// </summary>
        Int32 IAppletItemManager.fncAscii2Octets(String sIn, ref Int32[] intAr)
        {
            GeneralCodes code = GeneralCodes.E_POINTER;
            Byte[] bytArr = null;
            code = DTGHelper.ConvertAsciiToOctetsIntern(sIn, ref bytArr);
            intAr = DTGHelper.ByteArrToIntArr(bytArr);
            return (Int32)code;
        }
        Int32 IAppletItemManager.fncAscii2String(String sIn, ref String sOut)
        {
            return (Int32)DTGHelper.ConvertAsciiToStringIntern(sIn, ref sOut);
        }

        /// <summary>
        /// Reads the value, lowers it by one and writes it back through PutUInt; the read's code is
        /// replaced by the put's. A value of 5 leaves 4 in lReturnValue and stores 4 if the put is
        /// accepted.
        /// </summary>
        GeneralCodes IAppletItemManager.fncDecrementIntValue(Int32 lAppletItemHandle, ref Int32 lReturnValue)
        {
            GeneralCodes code = GeneralCodes.E_POINTER;
            code = this.GetUIntIntern(lAppletItemHandle, ref lReturnValue, AccessIdx.VALUE_IDX, false);
            lReturnValue--;
            code = this.PutUInt(lAppletItemHandle, lReturnValue, false, false, false);
            return code;
        }

        /// <summary>
        /// Passes on the derived state from GetAppletItemState cast to the enum; the combined bits
        /// need not match a single named member.
        /// </summary>
        GeneralCodes IAppletItemManager.fncGetAppletItemState(Int32 lAppletItemHandle, ref AppletItemState State)
        {
            Int32 nState = 0;
            GeneralCodes code = this.GetAppletItemState(lAppletItemHandle, ref nState);
            State = (AppletItemState)nState;
            return code;
        }

        /// <summary>
        /// String form of the value or the shadow value, with the usual handle range 1 to Count -
        /// 1.
        /// </summary>
        GeneralCodes IAppletItemManager.fncGetAsString(Int32 lAppletItemHandle, ref String sRetValue, Boolean bShadow)
        {
            if (lAppletItemHandle > 0 && lAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[lAppletItemHandle].GetValueAsString(ref sRetValue,
                    (bShadow) ? AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }


        GeneralCodes IAppletItemManager.fncGetAsStringOldValue(Int32 lAppletItemHandle, ref String sRetValue)
        {
            if (lAppletItemHandle > 0 && lAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return objAppletItemCollection.lstAppletItems[lAppletItemHandle].GetValueAsString(ref sRetValue,
                    AccessIdx.OLD_VALUE_IDX, false);

            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        /// <summary>
        /// The BCD comes back as UInt32 and is cast to Int32 in the default unchecked context, so
        /// 0x80000000 arrives as -2147483648.
        /// </summary>
        GeneralCodes IAppletItemManager.fncGetBCD(Int32 lAppletItemHandle, ref Int32 lReturnValue, Boolean bShadow)
        {
            UInt32 uiReturnValue = 0;
            GeneralCodes returncode = this.GetBCDIntern(lAppletItemHandle, ref uiReturnValue,
                (bShadow) ? AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
            lReturnValue = (Int32)uiReturnValue;
            return returncode;
        }

        GeneralCodes IAppletItemManager.fncGetBCDOldValue(Int32 lAppletItemHandle, ref Int32 lReturnValue)
        {
            UInt32 uiReturnValue = 0;
            GeneralCodes returncode = this.GetBCDIntern(lAppletItemHandle, ref uiReturnValue,
                AccessIdx.OLD_VALUE_IDX, false);
            lReturnValue = (Int32)uiReturnValue;
            return returncode;
        }
        GeneralCodes IAppletItemManager.fncGetBCDValue(Int32 lAppletItemHandle, ref Int32 lReturnValue)
        {
            UInt32 uiReturnValue = 0;
            GeneralCodes returncode = this.GetBCDIntern(lAppletItemHandle, ref uiReturnValue,
                AccessIdx.VALUE_IDX, false);
            lReturnValue = (Int32)uiReturnValue;
            return returncode;
        }

        /// <summary>
        /// The fnc getters go through the internal Intern helpers, which apply the same handle
        /// range as the getters above.
        /// </summary>
        GeneralCodes IAppletItemManager.fncGetBoolean(Int32 lAppletItemHandle, ref bool bValue, Boolean bShadow)
        {
            return this.GetBooleanIntern(lAppletItemHandle, ref bValue, (bShadow) ? AccessIdx.SHADOW_IDX
                : AccessIdx.VALUE_IDX, false);
        }
        GeneralCodes IAppletItemManager.fncGetBooleanOldValue(Int32 lAppletItemHandle, ref bool bValue)
        {
            return this.GetBooleanIntern(lAppletItemHandle, ref bValue, AccessIdx.OLD_VALUE_IDX, false);
        }

        GeneralCodes IAppletItemManager.fncGetBooleanValue(Int32 lAppletItemHandle, ref bool bValue)
        {
            return this.GetBooleanIntern(lAppletItemHandle, ref bValue, AccessIdx.VALUE_IDX, false);
        }
        GeneralCodes IAppletItemManager.fncGetFloat(Int32 lAppletItemHandle, ref Single sngReturnValue, Boolean bShadow)
        {
            return this.GetFloatIntern(lAppletItemHandle, ref sngReturnValue, (bShadow) ?
                AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
        }

        GeneralCodes IAppletItemManager.fncGetFloatOldValue(Int32 lAppletItemHandle, ref Single sngReturnValue)
        {
            return this.GetFloatIntern(lAppletItemHandle, ref sngReturnValue, AccessIdx.OLD_VALUE_IDX, false);
        }
        GeneralCodes IAppletItemManager.fncGetFloatValue(Int32 lAppletItemHandle, ref Single sngReturnValue)
        {
            return this.GetFloatIntern(lAppletItemHandle, ref sngReturnValue, AccessIdx.VALUE_IDX, false);
        }
        /// <summary>
        /// The item returns bytes; DTGHelper.ByteArrToIntArr turns them into the Int32 array form
        /// used on this interface.
        /// </summary>
        GeneralCodes IAppletItemManager.fncGetHartDate(Int32 lAppletItemHandle, ref Int32[] intReturnArrayValue, Boolean bShadow)
        {
            Byte[] bytReturnValue = null;
            GeneralCodes returncode = this.GetHartDateIntern(lAppletItemHandle, ref bytReturnValue,
                (bShadow) ? AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
            intReturnArrayValue = DTGHelper.ByteArrToIntArr(bytReturnValue);
            return returncode;
        }

        GeneralCodes IAppletItemManager.fncGetHartDateOldValue(Int32 lAppletItemHandle, ref Int32[] intReturnArrayValue)
        {
            Byte[] bytReturnValue = null;
            GeneralCodes returncode = this.GetHartDateIntern(lAppletItemHandle, ref bytReturnValue,
                AccessIdx.OLD_VALUE_IDX, false);
            intReturnArrayValue = DTGHelper.ByteArrToIntArr(bytReturnValue);
            return returncode;
        }
        GeneralCodes IAppletItemManager.fncGetHartDateValue(Int32 lAppletItemHandle, ref Int32[] intReturnArrayValue)
        {
            Byte[] bytReturnValue = null;
            GeneralCodes returncode = this.GetHartDateIntern(lAppletItemHandle, ref bytReturnValue,
                AccessIdx.VALUE_IDX, false);
            intReturnArrayValue = DTGHelper.ByteArrToIntArr(bytReturnValue);
            return returncode;
        }

        /// <summary>
        /// GetIntIntern widens the item's Int16 to Int32, so the sign is kept.
        /// </summary>
        GeneralCodes IAppletItemManager.fncGetInt(Int32 lAppletItemHandle, ref Int32 lReturnValue, Boolean bShadow)
        {
            return this.GetIntIntern(lAppletItemHandle, ref lReturnValue,
                (bShadow) ? AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
        }

        GeneralCodes IAppletItemManager.fncGetIntOldValue(Int32 lAppletItemHandle, ref Int32 lReturnValue)
        {
            return this.GetIntIntern(lAppletItemHandle, ref lReturnValue, AccessIdx.OLD_VALUE_IDX, false);
        }
        GeneralCodes IAppletItemManager.fncGetIntValue(Int32 lAppletItemHandle, ref Int32 lReturnValue)
        {
            return this.GetIntIntern(lAppletItemHandle, ref lReturnValue, AccessIdx.VALUE_IDX, false);
        }
        GeneralCodes IAppletItemManager.fncGetOctets(Int32 lAppletItemHandle, ref Int32[] intReturnArrayValue, Boolean bShadow)
        {
            Byte[] bytReturnValue = null;
            GeneralCodes returncode = this.GetOctetsIntern(lAppletItemHandle, ref bytReturnValue,
                (bShadow) ? AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
            intReturnArrayValue = DTGHelper.ByteArrToIntArr(bytReturnValue);
            return returncode;
        }
        GeneralCodes IAppletItemManager.fncGetOctetsOldValue(Int32 lAppletItemHandle, ref Int32[] intReturnArrayValue)
        {
            Byte[] bytReturnValue = null;
            GeneralCodes returncode = this.GetOctetsIntern(lAppletItemHandle, ref bytReturnValue, AccessIdx.OLD_VALUE_IDX, false);
            intReturnArrayValue = DTGHelper.ByteArrToIntArr(bytReturnValue);
            return returncode;
        }
        GeneralCodes IAppletItemManager.fncGetOctetsValue(Int32 lAppletItemHandle, ref Int32[] intReturnArrayValue)
        {
            Byte[] bytReturnValue = null;
            GeneralCodes returncode = this.GetOctetsIntern(lAppletItemHandle, ref bytReturnValue, AccessIdx.VALUE_IDX, false);
            intReturnArrayValue = DTGHelper.ByteArrToIntArr(bytReturnValue);
            return returncode;
        }

        GeneralCodes IAppletItemManager.fncGetPCA(Int32 lAppletItemHandle, ref Int32[] intReturnArrayValue, Boolean bShadow)
        {
            Byte[] bytReturnValue = null;
            GeneralCodes returncode = this.GetPCAIntern(lAppletItemHandle, ref bytReturnValue,
                (bShadow) ? AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
            intReturnArrayValue = DTGHelper.ByteArrToIntArr(bytReturnValue);
            return returncode;
        }
        GeneralCodes IAppletItemManager.fncGetPCAOldValue(Int32 lAppletItemHandle, ref Int32[] intReturnArrayValue)
        {
            Byte[] bytReturnValue = null;
            GeneralCodes returncode = this.GetPCAIntern(lAppletItemHandle, ref bytReturnValue,
                AccessIdx.OLD_VALUE_IDX, false);
            intReturnArrayValue = DTGHelper.ByteArrToIntArr(bytReturnValue);
            return returncode;
        }
        GeneralCodes IAppletItemManager.fncGetPCAValue(Int32 lAppletItemHandle, ref Int32[] intReturnArrayValue)
        {
            Byte[] bytReturnValue = null;
            GeneralCodes returncode = this.GetPCAIntern(lAppletItemHandle, ref bytReturnValue,
                AccessIdx.VALUE_IDX, false);
            intReturnArrayValue = DTGHelper.ByteArrToIntArr(bytReturnValue);
            return returncode;
        }

        /// <summary>
        /// Finds the type for the given ProgId and creates a throwaway instance only to compare its
        /// ToString with those of registered views. Returns the registered view that matches, or
        /// null when the type or a matching view is not found.
        /// </summary>
        IView IAppletItemManager.fncGetStartAlwaysView(String sStartAlwaysViewName)
        {
            Type objType = ProgIdLookup.FindType(sStartAlwaysViewName);
            if(objType!=null)
            {
                Object objView = Activator.CreateInstance(objType);
                Int32 index = this.FindViewbyTypeName((IView)objView);
                if (0 <= index)
                    return this.objViewCollection[index].objView;
                else
                    return null;
            }        
            return null;
        }

        /// <summary>
        /// Uses the item's GetString, while fncGetAsString uses GetValueAsString.
        /// </summary>
        GeneralCodes IAppletItemManager.fncGetString(Int32 lAppletItemHandle, ref String sValue, Boolean bShadow)
        {
            return this.GetStringIntern(lAppletItemHandle, ref sValue, (bShadow) ? AccessIdx.SHADOW_IDX
                : AccessIdx.VALUE_IDX, false);
        }
        GeneralCodes IAppletItemManager.fncGetStringOldValue(Int32 lAppletItemHandle, ref String sValue)
        {
            return this.GetStringIntern(lAppletItemHandle, ref sValue, AccessIdx.OLD_VALUE_IDX, false);
        }
        GeneralCodes IAppletItemManager.fncGetStringValue(Int32 lAppletItemHandle, ref String sValue)
        {
            return this.GetStringIntern(lAppletItemHandle, ref sValue, AccessIdx.VALUE_IDX, false);
        }

        /// <summary>
        /// The Int32 value is widened to Double, which is exact for every Int32.
        /// </summary>
        GeneralCodes IAppletItemManager.fncGetUInt(Int32 lAppletItemHandle, ref Double dblReturnValue, Boolean bShadow)
        {
            Int32 iReturnValue = 0;
            GeneralCodes result = GetUIntIntern(lAppletItemHandle, ref iReturnValue,
                (bShadow) ? AccessIdx.SHADOW_IDX : AccessIdx.VALUE_IDX, false);
            dblReturnValue = iReturnValue;
            return result;
        }

        GeneralCodes IAppletItemManager.fncGetUIntOldValue(Int32 lAppletItemHandle, ref Double dblReturnValue)
        {
            Int32 iReturnValue = 0;
            GeneralCodes result = GetUIntIntern(lAppletItemHandle, ref iReturnValue, AccessIdx.OLD_VALUE_IDX, false);
            dblReturnValue = iReturnValue;
            return result;
        }
        GeneralCodes IAppletItemManager.fncGetUIntValue(Int32 lAppletItemHandle, ref Double dblReturnValue)
        {
            Int32 iReturnValue = 0;
            GeneralCodes result = GetUIntIntern(lAppletItemHandle, ref iReturnValue, AccessIdx.VALUE_IDX, false);
            dblReturnValue = iReturnValue;
            return result;
        }

        /// <summary>
        /// Reads, raises by one and writes back; a value of 7 returns 8, and the put's code is what
        /// comes back.
        /// </summary>
        GeneralCodes IAppletItemManager.fncIncrementIntValue(Int32 lAppletItemHandle, ref Int32 lReturnValue)
        {
            GeneralCodes code = this.GetUIntIntern(lAppletItemHandle, ref lReturnValue, AccessIdx.VALUE_IDX, false);
            lReturnValue++;
            code = this.PutUInt(lAppletItemHandle, lReturnValue, false, false, false);
            return code;
        }

        /// <summary>
        /// intArrayValue is turned into bytes before conversion; the conversion code comes back as
        /// Int32.
        /// </summary>
        Int32 IAppletItemManager.fncOctets2Ascii(ref Int32[] intArrayValue, ref String sOut)
        {
            Byte[] bytValue = DTGHelper.IntArrToByteArr(intArrayValue);
            return (Int32)DTGHelper.ConvertOctetsToAsciiIntern(bytValue, ref sOut);
        }
        /// <summary>
        /// Int32 to UInt32 in the default unchecked context, so -1 is put as 4294967295.
        /// </summary>
        GeneralCodes IAppletItemManager.fncPutBCDValue(Int32 lAppletItemHandle, Int32 lValue)
        {
            return this.PutBCD(lAppletItemHandle, (UInt32)lValue, false, false, false);
        }

        GeneralCodes IAppletItemManager.fncPutBooleanValue(Int32 lAppletItemHandle, bool bValue)
        {
            return this.PutBoolean(lAppletItemHandle, bValue, false, false);
        }
        /// <summary>
        /// The Single goes to PutFloat unchanged, as a value put with limits checked.
        /// </summary>
        GeneralCodes IAppletItemManager.fncPutFloatValue(Int32 lAppletItemHandle, Single sngValue)
        {
            return this.PutFloat(lAppletItemHandle, sngValue, false, false, false);
        }

        /// <summary>
        /// The Int32 array is turned into bytes by IntArrToByteArr before PutHartDate.
        /// </summary>
        GeneralCodes IAppletItemManager.fncPutHartDateValue(Int32 lAppletItemHandle, ref Int32[] intArrayValue)
        {
            Byte[] bytArrayValue = DTGHelper.IntArrToByteArr(intArrayValue);
            return this.PutHartDate(lAppletItemHandle, bytArrayValue, false, false);
        }
        /// <summary>
        /// The cast keeps the low 16 bits, so 70000 is put as 4464 and 40000 as -25536.
        /// </summary>
        GeneralCodes IAppletItemManager.fncPutIntValue(Int32 lAppletItemHandle, Int32 lValue)
        {
            return this.PutInt(lAppletItemHandle, (Int16)lValue, false, false, false);
        }

        GeneralCodes IAppletItemManager.fncPutOctetsValue(Int32 lAppletItemHandle, ref Int32[] intArrayValue)
        {
            Byte[] bytValue = DTGHelper.IntArrToByteArr(intArrayValue);
            return this.PutOctets(lAppletItemHandle, bytValue, false, false);
        }

        GeneralCodes IAppletItemManager.fncPutPCAValue(Int32 lAppletItemHandle, ref Int32[] intArrayValue)
        {
            Byte[] bytValue = DTGHelper.IntArrToByteArr(intArrayValue);
            return this.PutPCA(lAppletItemHandle, bytValue, false, false);
        }
        GeneralCodes IAppletItemManager.fncPutStringValue(Int32 lAppletItemHandle, String sValue)
        {
            return PutString(lAppletItemHandle, sValue, false, false);
        }

        /// <summary>
        /// Casting Double to Int32 drops the fraction toward zero, so 3.9 is put as 3 and -3.9 as
        /// -3.
        /// </summary>
        GeneralCodes IAppletItemManager.fncPutUIntValue(Int32 lAppletItemHandle, Double dblValue)
        {
            return this.PutUInt(lAppletItemHandle, (Int32)dblValue, false, false, false);
        }

        /// <summary>
        /// Checks the handle and call depth with CheckForPut, then parses the string into the value
        /// with every PutValAsString switch false, and on success notifies every view registered
        /// for the value.
        /// </summary>
        GeneralCodes IAppletItemManager.fncPutValueAsString(Int32 lAppletItemHandle, String sNewValue)
        {
            GeneralCodes code = this.CheckForPut(lAppletItemHandle, false);
            if (code == GeneralCodes.S_OK)
            {
                code = this.objAppletItemCollection.lstAppletItems[lAppletItemHandle].PutValAsString(sNewValue, false, false, false, false);
                if (code == GeneralCodes.S_OK)
                    this.NotifyViews(lAppletItemHandle, false, 0, false, -1, 0, false);
            }
            return code;
        }

        GeneralCodes IAppletItemManager.fncRegisterView(IView clsView)
        {
            return this.RegisterView(clsView);
        }

        /// <summary>
        /// A nonzero update interval is kept only for shadow registrations with a positive
        /// interval; anything else registers with 0.
        /// </summary>
        GeneralCodes IAppletItemManager.fncRegisterViewAtAppletItem(String sAppletItemName, bool bShadow, Int32 lViewHandle, ref Int32 lAppletItemHandle, Int32 lUserlong, Int16 iUpdateInterval)
        {
            return this.RegisterViewAtAppletItemIntern(sAppletItemName, bShadow, lViewHandle, ref lAppletItemHandle, lUserlong, (bShadow && 0 < iUpdateInterval) ? iUpdateInterval : (Int16)0);
        }

        GeneralCodes IAppletItemManager.fncRegisterViewAtAppletItemEx(String sAppletItemName, Boolean bShadow, Int32 lViewHandle, ref Int32 lAppletItemHandle, Int32 lUserlong, Int16 iUpdateInterval)
        {
            // Adds the 0x8000 marker that makes the registration ex-registered: shadow with
            // interval 500 passes 0x8000 | 500, which is -32268 as Int16, and any other case
            // passes 0x8000 alone, -32768. NotifyViews and NewPostRegisterNotifyValues test the
            // same bit.
            return this.RegisterViewAtAppletItemIntern(sAppletItemName, bShadow, lViewHandle, ref lAppletItemHandle, lUserlong, (Int16)((bShadow && 0 < iUpdateInterval) ? (UInt16)iUpdateInterval | 0x8000 : 0x8000));
        }
        GeneralCodes IAppletItemManager.fncRegisterViewAtAppletItemExWithPriority(String sAppletItemName, bool bShadow, Int32 lViewHandle,
                  ref Int32 lAppletItemHandle, Int32 lUserlong, Int16 iUpdateInterval, CommunicationPriority priority)
        {
            // Same marker rule as the Ex variant, with the caller's priority stored instead of the
            // default 10.
            return this.RegisterViewAtAppletItemIntern(sAppletItemName, bShadow, lViewHandle, ref lAppletItemHandle, lUserlong, (Int16)((bShadow && 0 < iUpdateInterval) ? (UInt16)iUpdateInterval | 0x8000 : 0x8000), priority);
        }

        GeneralCodes IAppletItemManager.fncRegisterViewAtAppletItemWithPriority(String sAppletItemName, bool bShadow, Int32 lViewHandle,
                  ref Int32 lAppletItemHandle, Int32 lUserlong, Int16 iUpdateInterval, CommunicationPriority priority)
        {
            // Plain registration with a caller priority; no 0x8000 marker is added, so such views
            // get masked state.
            return this.RegisterViewAtAppletItemIntern(sAppletItemName, bShadow, lViewHandle, ref lAppletItemHandle, lUserlong, ((bShadow && 0 < iUpdateInterval) ? iUpdateInterval : (Int16)0), priority);
        }
        GeneralCodes IAppletItemManager.fncRegisterViewbyRef(ref IView clsView)
        {
            return this.RegisterViewbyRef(ref clsView);
        }
        GeneralCodes IAppletItemManager.fncSaveParameterToDataBase(int lAppletItemHandle)
        {
            return this.SaveParameterToDataBase(lAppletItemHandle);
        }

        /// <summary>
        /// Only DIRTY and PROTECT can be changed here. DIRTY true sets the raw PUT_ENABLED bit and
        /// false clears it, a raw bit that GetAppletItemState reports as INVALID; with state option
        /// 0, SetItemStateIntern notifies only when a bit in one of its masks actually changes.
        /// PROTECT goes to the counted ProtectAims; any other state gives E_INVALIDARG.
        /// </summary>
        GeneralCodes IAppletItemManager.fncSetAppletItemState(Int32 lAppletItemHandle, AppletItemState State, bool bNewValue)
        {
            GeneralCodes code = GeneralCodes.E_POINTER;
            switch (State)
            {
                case AppletItemState.APPLETITEM_STATE_DIRTY:
                    if (bNewValue)
                        code = SetItemStateIntern(lAppletItemHandle, (Byte)AppletItemState.APPLETITEM_STATE_PUT_ENABLED, 0, 0, true);
                    else
                        code = SetItemStateIntern(lAppletItemHandle, 0, (Byte)AppletItemState.APPLETITEM_STATE_PUT_ENABLED, 0, true);
                    break;
                case AppletItemState.APPLETITEM_STATE_PROTECT:
                    code = this.ProtectAims(lAppletItemHandle, bNewValue);
                    break;
                default:
                    code = GeneralCodes.E_INVALIDARG;
                    break;
            }
            return code;
        }
        GeneralCodes IAppletItemManager.fncStartFormbyRef(ref IView vViewClass, string sViewname)
        {
            return this.StartFormbyRef(ref vViewClass, sViewname);

        }
        /// <summary>
        /// The created view is not handed back to the caller; it stays reachable through the view
        /// table.
        /// </summary>
        GeneralCodes IAppletItemManager.fncStartView(String sViewClass)
        {
            IView objView = null;
            return this.StartView(sViewClass, ref objView);
        }
        /// <summary>
        /// DTGHelper's conversion code is returned as Int32.
        /// </summary>
        Int32 IAppletItemManager.fncString2Ascii(String sIn, ref String sOut)
        {
            return (Int32)DTGHelper.ConvertStringToAsciiIntern(sIn, ref sOut);
        }

        /// <summary>
        /// FindView gives -1 for an unknown view, which UnRegisterViewWithHandle's range check
        /// skips, so unregistering an unknown view returns S_OK.
        /// </summary>
        GeneralCodes IAppletItemManager.fncUnRegisterView(IView clsView)
        {
            return this.UnRegisterViewWithHandle(this.FindView(clsView));
        }

        /// <summary>
        /// lViewHandle must hold a boxed Int32; any other boxed type throws InvalidCastException
        /// here.
        /// </summary>
        Int32 IAppletItemManager.fncUnRegisterViewAtAppletItem(object lViewHandle, Int32 lAppletItemHandle, bool bShadowValue)
        {
            return this.UnRegisterViewAtAppletItem((Int32)lViewHandle, lAppletItemHandle, bShadowValue);
        }
        #endregion

        #region IAppletItemManager Members

        IApplet IAppletItemManager.prpApplet
        {
            get { return this.objAppletReference; }
        }

        /// <summary>
        /// Scans every slot including the placeholder with an invariant-culture, case-insensitive
        /// comparison, instead of using the name dictionary. A name that is not found still returns
        /// S_OK, with iAppletHandle -1.
        /// </summary>
        GeneralCodes IAppletItemManager.GetItemHandle(String sItemName, out Int32 iAppletHandle)
        {
            iAppletHandle = -1;
            try
            {
                Int32 i = 0;
                for (i = 0; i < this.objAppletItemCollection.lstAppletItems.Count; i++)
                {
                    IItem objItem = this.objAppletItemCollection.lstAppletItems[i];
                    if (objItem.ItemName.Equals(sItemName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        iAppletHandle = i; return GeneralCodes.S_OK;
                    }
                   

                }
            }
            catch (NullReferenceException)
            {
                return GeneralCodes.E_POINTER;
            }
            catch (ArgumentOutOfRangeException) { return GeneralCodes.E_POINTER; }
            catch (InvalidCastException) { return GeneralCodes.E_POINTER; };

            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Accepts handle 0, the placeholder slot, unlike the value getters; handles outside 0 to
        /// Count - 1 give E_INVALIDARG.
        /// </summary>
        GeneralCodes IAppletItemManager.GetItemName(Int32 iAppletHandle, out String sItemName)
        {
            sItemName = String.Empty;
            try
            {
                if (iAppletHandle > -1 && iAppletHandle < this.objAppletItemCollection.lstAppletItems.Count)
                {
                    IItem objItem = this.objAppletItemCollection.lstAppletItems[iAppletHandle];
                    sItemName = objItem.ItemName;
                }
                else
                    return GeneralCodes.E_INVALIDARG;
            }
            catch (NullReferenceException) { return GeneralCodes.E_POINTER; }
            catch (ArgumentOutOfRangeException) { return GeneralCodes.E_POINTER; }
            catch (InvalidCastException) { return GeneralCodes.E_POINTER; };
            return GeneralCodes.S_OK;
        }

        #endregion

        #region LocalMethod

        /// <summary>
        /// Registers a view once: a view already in the table, found by reference, is left alone
        /// and S_OK returned. A new view takes the first slot marked -1, or a new slot at the end,
        /// and that slot index is handed to the view as its handle through SetAppletItemManagRef. A
        /// NullReferenceException from that call returns E_POINTER.
        /// </summary>
        private GeneralCodes RegisterViewbyRef(ref IView objView)
        {
            if (FindView(objView) < 0)
            {
                Int32 iIndex = this.objViewCollection.Count;
                if (this.objViewCollectionReferences.Contains(-1))
                {
                    iIndex = this.objViewCollectionReferences.IndexOf(-1);
                    this.objViewCollectionReferences[iIndex] = 1;
                    this.objViewCollection[iIndex] = new ViewHelpData(objView);
                }
                else
                {
                    this.objViewCollection.Add(new ViewHelpData(objView));
                    this.objViewCollectionReferences.Add(1);
                }
                try
                {
                    objView.SetAppletItemManagRef(iIndex, this);
                }
                catch (NullReferenceException) { 
                    return GeneralCodes.E_POINTER; 
                }
            }
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Removes one registration from both sides: from the item, and from the view's
        /// lstRegisteredAppletItems, where a shadow registration is stored as the negated item
        /// handle, so item 5 shadow is -5. After a successful shadow unregistration the record
        /// manager recomputes the cyclic request for the item's name. Returns the code as Int32.
        /// </summary>
        private Int32 UnRegisterViewAtAppletItem(Int32 iViewHandle, Int32 iAppletItemHandle, Boolean bShadowValue)
        {
            Int32 iIntViewHandle = iViewHandle;
            GeneralCodes code = GeneralCodes.E_POINTER;

            if (iAppletItemHandle > 0 && iAppletItemHandle < this.objAppletItemCollection.lstAppletItems.Count)
            {
                code = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].UnRegisterView(iIntViewHandle, bShadowValue);
                // View handle 0 is left out here as it is when registering, so slot 0 never
                // records its registrations in lstRegisteredAppletItems.
                if (0 < iIntViewHandle && iIntViewHandle < this.objViewCollection.Count)
                {
                    ViewHelpData vhData = this.objViewCollection[iIntViewHandle];
                    Int32 idx = (bShadowValue) ? -iAppletItemHandle : iAppletItemHandle;
                    if (vhData.lstRegisteredAppletItems.Contains(idx))
                        vhData.lstRegisteredAppletItems.Remove(idx);
                }
                // Only a successful shadow unregistration touches the cyclic request, and only
                // when the applet and its record manager are present.
                if (code == GeneralCodes.S_OK && bShadowValue && !(this.objAppletReference == null))
                {
                    IItem objItem = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle];
                    if (this.objAppletReference.RecordManagerInstance != null)
                        this.objAppletReference.RecordManagerInstance.SetCyclicRequestForAppletItem(objItem.ItemName);
                }
            }
            else
                code = GeneralCodes.AIM_E_ITEM_NOT_EXIST;

            return (Int32)code;
        }

        /// <summary>
        /// Registers the view and shows it; Show's result is not checked, and a null view gives
        /// E_POINTER without registering.
        /// </summary>
        private GeneralCodes StartViewbyRef(ref IView objView)
        {
            GeneralCodes returncode = GeneralCodes.E_POINTER;
            try
            {
                if (objView == null)
                    returncode = GeneralCodes.E_POINTER;
                else
                {
                    returncode = this.RegisterViewbyRef(ref objView);
                    objView.Show();
                }
            }
            catch (NullReferenceException)
            {
                returncode = GeneralCodes.E_POINTER;
            }
            catch (InvalidCastException) { returncode = GeneralCodes.E_POINTER; }
            return returncode;
        }


        /// <summary>
        /// Frees a view slot: clears its view, removes its open-form entry and posts a close
        /// message, drops any pending first notification for it, unregisters it from every item it
        /// registered at, and marks the slot -1 for reuse. A handle outside the table does nothing
        /// and returns S_OK.
        /// </summary>
        private GeneralCodes UnRegisterViewWithHandle(Int32 iViewHandle)
        {
            try
            {
                if ((0 <= iViewHandle && iViewHandle < this.objViewCollection.Count))
                {
                    ViewHelpData vhdViewData = this.objViewCollection[iViewHandle];
                    // The entry is written back so the list holds the cleared view; FindView and
                    // NotifyViews treat a null view as an empty slot.
                    vhdViewData.objView = null;
                    this.objViewCollection[iViewHandle] = vhdViewData;
                    // Entries start with "\0" and end the handle with "\t", so a search for handle
                    // 1 does not match inside handle 12.
                    String strView = "\0" + iViewHandle.ToString(this.objCulture) + "\t";
                    Int32 idx = this.strActiveForms.IndexOf(strView, StringComparison.Ordinal);
                    if (-1 < idx)
                    {
                        // The text after the marker up to the next "\b" is the ASCII-converted
                        // name; it is converted back and prefixed with "fncCloseForm:" for the
                        // private message.
                        String strSubString = this.strActiveForms.Substring(idx + strView.Length);
                        strSubString = strSubString.Split('\b')[0];
                        GeneralCodes code = DTGHelper.ConvertAsciiToStringIntern(strSubString, ref strSubString);
                        strSubString = "fncCloseForm:" + strSubString;

                        // Removing the first entry cuts through its "\b"; if nothing follows, the
                        // list becomes empty.
                        if (idx == 0)
                        {
                            Int32 iLength = this.strActiveForms.IndexOf("\b") + "\b".Length;
                            if (this.strActiveForms.Length == iLength)
                                this.strActiveForms = "";
                            else
                                this.strActiveForms = strActiveForms.Substring(iLength);
                        }
                        else
                        {
                            // For a later entry, the front keeps everything before the previous
                            // entry's "\b", and the back starts at this entry's "\b", which takes
                            // the place of the one dropped. With "\01\tA\b\02\tB\b" and handle 2,
                            // idx is 5, the front is "\01\tA", the back is "\b", giving
                            // "\01\tA\b".
                            String strFormerPart = this.strActiveForms.Substring(0, idx - 1);
                            String strLangerPart = this.strActiveForms.Substring(this.strActiveForms.IndexOf(strView, StringComparison.Ordinal) + strView.Length);
                            String strBackPart = strLangerPart.Substring(strLangerPart.IndexOf("\b"));
                            this.strActiveForms = strFormerPart + strBackPart;
                        }
                        // Counts "\t" characters, one per remaining entry, and writes that count
                        // as an internal put to the private ActiveForms item; a failed put returns
                        // its code before the message is sent and before the item registrations
                        // are removed.
                        idx = this.strActiveForms.Length - this.strActiveForms.Replace("\t", String.Empty).Length;
                        code = this.PutUInt(intActiveFormsHandle, idx, false, true, false);
                        if (code != GeneralCodes.S_OK)
                            return code;

                        // The close message goes out after the entry count has been updated.
                        this.SetPrivateMessage(strSubString);
                    }
                    // If this view's first notification is still pending it is dropped: with
                    // intLastViewHandle at -1 the flush in TimerCallbackHelper has nothing to
                    // send, and the timer is let go.
                    if (this.intLastViewHandle == iViewHandle)
                    {
                        this.intLastViewHandle = -1;
                        this.TimerCallbackHelper();
                    }

                    if (this.objViewCollection.Count > 0)
                    {
                        vhdViewData = this.objViewCollection[iViewHandle];
                        // The list is copied and cleared before unregistering, since
                        // UnRegisterViewAtAppletItem also removes entries from it; the sign of
                        // each entry tells whether the shadow registration is meant.
                        Int32[] lstAppletHandle = new Int32[vhdViewData.lstRegisteredAppletItems.Count];
                        vhdViewData.lstRegisteredAppletItems.CopyTo(lstAppletHandle, 0);
                        vhdViewData.lstRegisteredAppletItems.Clear();

                        for (idx = 0; idx < lstAppletHandle.Length; idx++)
                        {
                            this.UnRegisterViewAtAppletItem(iViewHandle, Math.Abs(lstAppletHandle[idx]),
                                (lstAppletHandle[idx] < 0) ? true : false);
                        }
                        // Marks the slot free; RegisterView and RegisterViewbyRef fill it again
                        // before appending, so the same handle number may later go to another
                        // view.
                        this.objViewCollectionReferences[iViewHandle] = -1;
                    }
                }
            }
            catch (ArgumentNullException) { return GeneralCodes.E_POINTER; }
            catch (ArgumentOutOfRangeException) { return GeneralCodes.E_POINTER; }
            catch (ArgumentException) { return GeneralCodes.E_POINTER; }
            catch (NullReferenceException) { return GeneralCodes.E_POINTER; };
            return GeneralCodes.S_OK;
        }
        /// <summary>
        /// Queues the message and writes queued messages to the private Message item oldest first,
        /// each by its own internal put, so views are notified once per message rather than seeing
        /// only the last one.
        /// </summary>
        private void SetPrivateMessage(String sValue)
        {
            this.lstPrivateMessages.Add(sValue);
            if (0 < this.lstPrivateMessages.Count)
                do
                {
                    this.PutString(intPrivateMessageHandle, this.lstPrivateMessages[0], false, true);
                    this.lstPrivateMessages.RemoveAt(0);
                } while (this.lstPrivateMessages.Count > 0);
        }

        /// <summary>
        /// Creates a view from a ProgId, registers it and shows it. An unknown ProgId leaves
        /// objView unchanged and returns E_POINTER; a type that is not an IView throws
        /// InvalidCastException, also reported as E_POINTER.
        /// </summary>
        private GeneralCodes StartView(String sViewClass, ref IView objView)
        {
            GeneralCodes returncode = GeneralCodes.E_POINTER;
            try
            {
                Type objType = ProgIdLookup.FindType(sViewClass);
                if (objType != null)
                {
                    Object objInstance = Activator.CreateInstance(objType);
                    objView = (IView)objInstance;
                  
                    if (objView == null)
                        returncode = GeneralCodes.E_POINTER;
                    else
                    {
                        returncode = this.RegisterView(objView);
                        if (returncode == GeneralCodes.S_OK)
                        {                           
                            objView.Show();
                        }
                        else
                            return returncode;
                    }
                }
            }
            catch (ArgumentException)
            {
                returncode = GeneralCodes.E_POINTER;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                returncode = GeneralCodes.E_POINTER;
            }
            catch (NullReferenceException)
            {
                returncode = GeneralCodes.E_POINTER;
            }            
            catch (InvalidCastException) { returncode = GeneralCodes.E_POINTER; }
            return returncode;
        }

        /// <summary>
        /// Shows an already open form of the same name instead of creating a second one. Otherwise
        /// it starts objViewClass, finds its handle, appends an active-form entry and writes the
        /// new entry count to the private ActiveForms item.
        /// </summary>
        private GeneralCodes StartFormbyRef(ref IView objViewClass, string sViewname)
        {
            GeneralCodes code = GeneralCodes.E_POINTER;
            Int32 iViewHandle = GetActiveFormsViewHandleForName(sViewname);
            if (0 <= iViewHandle && iViewHandle < this.objViewCollection.Count)
                this.objViewCollection[iViewHandle].objView.Show();
            else
            {
                code = this.StartViewbyRef(ref objViewClass);
                if (code == GeneralCodes.S_OK)
                {
                    // The handle is looked up again by reference, since StartViewbyRef does not
                    // return the slot it used.
                    iViewHandle = this.FindView(objViewClass);
                    if (0 <= iViewHandle)
                    {
                        // Entry layout "\0" + handle + "\t" + ASCII name + "\b", which
                        // UnRegisterViewWithHandle and GetActiveFormsViewHandleForName parse.
                        String strActiveFormEntry = "\0" + iViewHandle.ToString(this.objCulture) + AppletItemManager.BuildViewNameToSearch(sViewname);
                        this.strActiveForms = this.strActiveForms + strActiveFormEntry;
                        Int32 iCountTAB = this.strActiveForms.Length - this.strActiveForms.Replace("\t", String.Empty).Length;
                        iCountTAB = (Int32)this.PutUInt(intActiveFormsHandle, iCountTAB, false, true, false);
                    }
                    else
                        code = GeneralCodes.E_POINTER;
                }
            }
            return code;
        }
        /// <summary>
        /// Returns the slot holding this exact instance, compared by reference, skipping freed
        /// slots; -1 for an unknown view or an empty table.
        /// </summary>
        private Int32 FindView(IView objView)
        {
            if (this.objViewCollection.Count == 0)
                return -1;
            else
            {
                Int32 i = 0;
                try
                {
                    while (i < this.objViewCollection.Count)
                    {
                        if (this.objViewCollection[i].objView == null)
                            ++i;
                        else
                            if (Object.ReferenceEquals(objView, this.objViewCollection[i].objView))
                                return i;
                            else
                                ++i;
                    }
                }
                catch (NullReferenceException) { }
                catch (ArgumentOutOfRangeException) { }
                catch (ArgumentException) { }
            }
            return -1;
        }
        /// <summary>
        /// Finds the open-form entry for a name and parses the handle between the preceding "\0"
        /// and the name's "\t". With "\03\t&lt;name&gt;\b" the name part starts at 2, the "\0" is
        /// at 0, and "3" parses to handle 3. A missing name or a text that does not parse gives -1.
        /// </summary>
        private Int32 GetActiveFormsViewHandleForName(string sViewClass)
        {
            try
            {
                Int32 iIntViewHandle = -1;
                String strViewClass = BuildViewNameToSearch(sViewClass);
                Int32 idx = strActiveForms.IndexOf(strViewClass);
                // A real match always follows at least "\0" and one digit, so it is never at
                // position 0.
                if (0 < idx)
                {
                    Int32 idx2 = strActiveForms.LastIndexOf("\0", idx);
                    if (0 <= idx2)
                    {
                        idx2 = idx2 + "\0".Length;
                        iIntViewHandle = Int32.Parse(strActiveForms.Substring(idx2, idx - idx2), this.objCulture);
                    }
                }
                return iIntViewHandle;
            }
            catch (NullReferenceException)
            {
                return -1;
            }catch(ArgumentNullException){
                return -1;
            }
            catch (ArgumentException)
            {
                return -1;
            }
            catch (FormatException)
            {
                return -1;
            }
            catch (OverflowException)
            {
                return -1;
            }
        }
        /// <summary>
        /// Wraps the ASCII-converted name in "\t" and "\b", the delimiters of active-form entries,
        /// so the search in strActiveForms looks for the name field bounded on both sides. The
        /// conversion code is not checked.
        /// </summary>
        private static String BuildViewNameToSearch(String sViewClass)
        {
            String strHlp = String.Empty;
            DTGHelper.ConvertStringToAsciiIntern(sViewClass, ref strHlp);
            return "\t" + strHlp + "\b";
        }

        /// <summary>
        /// Registers a view at a named item with the default priority 10. On success it returns the
        /// item handle, records the signed handle for the view, asks the record manager to refresh
        /// cyclic reading for shadow registrations, and schedules the first notification. A missing
        /// name gives AIM_E_ITEM_NOT_EXIST with the handle left at -1.
        /// </summary>
        private GeneralCodes RegisterViewAtAppletItemIntern(String sAppletItemName, Boolean bShadow, Int32 iViewHandle, ref Int32 iAppletItemHandle, Int32 iUserlong, Int16 iUpdateInterval)
        {
            Int32 iOwnAppletItemHandle = 0;
            Boolean bFounded = false;
            GeneralCodes returncode = GeneralCodes.E_POINTER;
            iAppletItemHandle = -1;
            returncode = this.FindItemByName(sAppletItemName, out iOwnAppletItemHandle, ref bFounded);
            if (returncode == GeneralCodes.S_OK)
            {
                if (bFounded)
                {
                    ViewEntryData vdData = new ViewEntryData();
                    vdData.iView = iViewHandle;
                    vdData.iUserlong = iUserlong;
                    vdData.iUpdateInterval = iUpdateInterval;
                    vdData.intPriority = 10;
                    returncode = this.objAppletItemCollection.lstAppletItems[iOwnAppletItemHandle].RegisterView(vdData, bShadow);
                    if (returncode == GeneralCodes.S_OK)
                    {
                        iAppletItemHandle = iOwnAppletItemHandle;
                        if (0 < iViewHandle && iViewHandle < this.objViewCollection.Count)
                        {
                            ViewHelpData vhdData = this.objViewCollection[iViewHandle];
                            Int32 idx = (bShadow) ? -iAppletItemHandle : iAppletItemHandle;
                            if (!vhdData.lstRegisteredAppletItems.Contains(idx))
                                vhdData.lstRegisteredAppletItems.Add(idx);
                        }
                        if (bShadow && !(this.objAppletReference == null) && (this.objAppletReference.RecordManagerInstance != null))
                            this.objAppletReference.RecordManagerInstance.SetCyclicRequestForAppletItem(sAppletItemName);
                        // The first notification is not sent here but queued; it goes out when the
                        // next registration arrives or when TimerCallbackHelper flushes it.
                        this.NewPostRegisterNotifyValues(iViewHandle, iOwnAppletItemHandle, bShadow, iUserlong, ((0x8000 & iUpdateInterval) > 0));
                    }
                }
                else
                    returncode = GeneralCodes.AIM_E_ITEM_NOT_EXIST;
            }
            return returncode;
        }

        /// <summary>
        /// Same steps as the overload above, except that the priority comes from the caller instead
        /// of the default 10.
        /// </summary>
        private GeneralCodes RegisterViewAtAppletItemIntern(String sAppletItemName, Boolean bShadow, Int32 iViewHandle, ref Int32 iAppletItemHandle, Int32 iUserlong, Int16 iUpdateInterval, CommunicationPriority priority)
        {
            Int32 iOwnAppletItemHandle = 0;
            Boolean bFounded = false;
            GeneralCodes returncode = GeneralCodes.E_POINTER;
            iAppletItemHandle = -1;
            returncode = this.FindItemByName(sAppletItemName, out iOwnAppletItemHandle, ref bFounded);
            if (returncode == GeneralCodes.S_OK)
            {
                if (bFounded)
                {
                    ViewEntryData vdData = new ViewEntryData();
                    vdData.iView = iViewHandle;
                    vdData.iUserlong = iUserlong;
                    vdData.iUpdateInterval = iUpdateInterval;
                    vdData.intPriority = (Int32)priority;
                    returncode = this.objAppletItemCollection.lstAppletItems[iOwnAppletItemHandle].RegisterView(vdData, bShadow);
                    if (returncode == GeneralCodes.S_OK)
                    {
                        iAppletItemHandle = iOwnAppletItemHandle;
                        if (0 < iViewHandle && iViewHandle < this.objViewCollection.Count)
                        {
                            ViewHelpData vhdData = this.objViewCollection[iViewHandle];
                            Int32 idx = (bShadow) ? -iAppletItemHandle : iAppletItemHandle;
                            if (!vhdData.lstRegisteredAppletItems.Contains(idx))
                                vhdData.lstRegisteredAppletItems.Add(idx);
                        }
                        if (bShadow && !(this.objAppletReference == null) && (this.objAppletReference.RecordManagerInstance != null))
                            this.objAppletReference.RecordManagerInstance.SetCyclicRequestForAppletItem(sAppletItemName);
                        this.NewPostRegisterNotifyValues(iViewHandle, iOwnAppletItemHandle, bShadow, iUserlong, ((0x8000 & iUpdateInterval) > 0));
                    }

                }
                else
                    returncode = GeneralCodes.AIM_E_ITEM_NOT_EXIST;
            }
            return returncode;
        }
        /// <summary>
        /// Keeps at most one first notification pending. Under strTempLock it makes sure a timer
        /// exists, sends any pending notification at once, stores the new one and enables the
        /// timer. Five registrations in a row therefore send the first four notifications at once,
        /// each when its successor arrives, and only the last one waits. A call with view handle -1
        /// flushes and stores nothing that can be sent, since the loop needs a non-negative view
        /// handle.
        /// </summary>
        private void NewPostRegisterNotifyValues(Int32 iViewHandle, Int32 iApItmHdl, Boolean bShadow, Int32 iUserlong, Boolean bIsExRegistered)
        {
            lock (this.strTempLock)
            {
                if (this.objTimer == null)
                {
                    this.objTimer = new System.Timers.Timer();
                    this.objTimer.Interval = 5;
                }
                // Setting Enabled on a disposed timer throws ObjectDisposedException, so a
                // disposed timer is replaced by a new one with a 5 ms interval.
                try { this.objTimer.Enabled = false; }
                catch (ObjectDisposedException)
                {
                    this.objTimer = new System.Timers.Timer();
                    this.objTimer.Interval = 5;
                    this.objTimer.Enabled = false;
                }
                // A loop rather than a single check: NotifyViews may lead a view to register again
                // on this thread, and because the lock is re-entrant that stores a new pending
                // entry, which the next pass sends.
                while (this.intLastViewHandle >= 0 && this.intLastAppletItemHandle >= 0)
                {
                    Int32 iIndex = this.intLastViewHandle;
                    // Cleared before NotifyViews, so a nested call does not send the same entry a
                    // second time.
                    this.intLastViewHandle = -1;
                    // The pending entry goes to its single view with FIRST_NOTIFY, using the
                    // stored user long and ex flag.
                    this.NotifyViews(this.intLastAppletItemHandle, this.blnLastAppletItemIsShadow, 
                        (Int32)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY, false, iIndex, this.intLastUserLong, this.blnLastIsExRegistered);
                }
                this.intLastViewHandle = iViewHandle;
                this.intLastAppletItemHandle = iApItmHdl;
                this.intLastUserLong = iUserlong;
                this.blnLastAppletItemIsShadow = bShadow;
                this.blnLastIsExRegistered = bIsExRegistered;
                try{
                    if (this.objTimer != null)
                    {
                        // Enabling starts the countdown; when the timer made in the constructor
                        // elapses, TimerCallback flushes the stored entry.
                        this.objTimer.Enabled = true;
                    }
                }
                catch (ObjectDisposedException){
                    this.objTimer = new System.Timers.Timer();
                    this.objTimer.Interval = 5;
                    this.objTimer.Enabled = true;
                }  
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread when the constructor's timer elapses.
        /// </summary>
        private void TimerCallback(Object sender, ElapsedEventArgs e)
        {
            this.TimerCallbackHelper();
        }
        /// <summary>
        /// Flushes the pending first notification, then stops and releases the timer; the next
        /// registration creates a new one.
        /// </summary>
        private void TimerCallbackHelper()
        {
            if (this.objTimer != null)
            {
                // Because of the arguments, this call leaves the timer enabled. That is why it is
                // switched off and disposed right afterwards, under the lock of the registrations,
                // so that a registration never finds the timer let go between its check and use.
                NewPostRegisterNotifyValues(-1, 0, false, 0, false);

                lock (this.strTempLock)
                {
                    if (this.objTimer != null)
                    {
                        this.objTimer.Enabled = false;
                        this.objTimer.Dispose();
                        this.objTimer = null;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the reported state of an item from its raw state, its flags and the cached
        /// private values. Raw FIRST_NOTIFY and SUPPRESS_BUSINESS_RULE act as clean markers: a
        /// cleared one reports DIRTY_TO_DEVICE or DIRTY_TO_FILE, and DIRTY follows the marker of
        /// the current source. Raw PUT_ENABLED is reported as INVALID, PROTECT is passed on, and
        /// the reported PUT_ENABLED is computed from flags, protection, lock, user level and OEM
        /// service.
        /// </summary>
        private GeneralCodes GetAppletItemState(Int32 iAppletItemHandle, ref Int32 iState)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                Int32 nIntState;
                Int32 iAppState = objAppletItemCollection.lstAppletItems[iAppletItemHandle].State;
                Int32 iAppFlags = objAppletItemCollection.lstAppletItems[iAppletItemHandle].AppletItemFlags;
                // Example: source DEVICE with raw FIRST_NOTIFY set and SUPPRESS_BUSINESS_RULE
                // clear gives neither DIRTY nor DIRTY_TO_DEVICE, but DIRTY_TO_FILE. Any source
                // other than DEVICE or FILE gives no DIRTY bit.
                switch (this.enmCurrentSource)
                {
                    case AppletItemState.CURRENT_SOURCE_STATE_DEVICE:
                        nIntState = ((iAppState & (Int32)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY) > 0) ? 0 : (Int32)AppletItemState.APPLETITEM_STATE_DIRTY;
                        break;
                    case AppletItemState.CURRENT_SOURCE_STATE_FILE:
                        nIntState = ((iAppState & (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE) > 0) ? 0 : (Int32)AppletItemState.APPLETITEM_STATE_DIRTY;
                        break;
                    default: nIntState = 0;
                        break;
                }
                nIntState |= ((iAppState & (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE) > 0) ? 0 : (Int32)AppletItemState.APPLETITEM_STATE_DIRTY_TO_FILE;
                nIntState |= ((iAppState & (Int32)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY) > 0) ? 0 : (Int32)AppletItemState.APPLETITEM_STATE_DIRTY_TO_DEVICE;
                nIntState |= ((iAppState & (Int32)AppletItemState.APPLETITEM_STATE_PUT_ENABLED) > 0) ? (Int32)AppletItemState.APPLETITEM_STATE_INVALID : 0;
                nIntState |= ((iAppState & (Int32)AppletItemState.APPLETITEM_STATE_PROTECT) > 0) ? (Int32)AppletItemState.APPLETITEM_STATE_PROTECT : 0;
                // Put-enabled needs a read or write flag, flag bit 0x01 clear, no protection and
                // no lock. A planning engineer then needs flag 0x400 and a maintenance user flag
                // 0x40; unless the OEM service is accepted, flag 0x80 must also be clear. Other
                // user levels are never reported put-enabled.
                if ((iAppFlags & (Int32)Flags.Flags_Read) != 0 || (iAppFlags & (Int32)Flags.Flags_Write) != 0)
                {
                    if ((iAppFlags & 0x01) == 0
                        && (iAppState & (Int32)AppletItemState.APPLETITEM_STATE_PROTECT) == 0
                        && !this.blnFdtLocked)
                    {
                        if (SV4USER.PLANNINGENGINEER == this.enmUserLevel)
                        {
                            if (OEMService.OEMSERVICE_STATE_ACCEPTED == this.enmOEMService)
                            {
                                if ((iAppFlags & 0x400) > 0)
                                    nIntState |= (Int32)AppletItemState.APPLETITEM_STATE_PUT_ENABLED;
                            }
                            else if ((iAppFlags & 0x80) == 0 && (iAppFlags & 0x400) != 0)
                                nIntState |= (Int32)AppletItemState.APPLETITEM_STATE_PUT_ENABLED;
                        }
                        else if (SV4USER.MAINTENANCE == this.enmUserLevel)
                        {
                            if (OEMService.OEMSERVICE_STATE_ACCEPTED == this.enmOEMService)
                            {
                                if ((iAppFlags & 0x40) > 0)
                                    nIntState |= (Int32)AppletItemState.APPLETITEM_STATE_PUT_ENABLED;
                            }
                            else if ((iAppFlags & 0x80) == 0 && (iAppFlags & 0x40) != 0)
                                nIntState |= (Int32)AppletItemState.APPLETITEM_STATE_PUT_ENABLED;
                        }
                    }
                }
                // A writable item that is dirty to file also sets the private Dirty item to true,
                // once: the value is read first and only a false value is replaced, so repeated
                // state queries do not trigger further puts and notifications.
                if ((iAppFlags & (Int32)Flags.Flags_Write) > 0 && (nIntState & (Int32)AppletItemState.APPLETITEM_STATE_DIRTY_TO_FILE) > 0)
                {
                    Boolean blnDirty = false;
                    GeneralCodes code = this.GetBooleanIntern(intPrivateDirtyHandle, ref blnDirty, AccessIdx.VALUE_IDX, false);
                    if (code == GeneralCodes.S_OK && !blnDirty)
                        code = this.PutBoolean(intPrivateDirtyHandle, true, false, true);
                }
                iState = nIntState;
                return GeneralCodes.S_OK;
            }
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        /// <summary>
        /// Central fan-out for value and state changes. Shadow (device) values are not told while a
        /// single-data access is active. A negative iViewHandle notifies every view registered on the item; any other
        /// value notifies only that one view. Views that throw a null or cast error while being
        /// notified are unregistered from the item when their slot is empty or out of range. Any
        /// other exception is logged and reported as OK, so a failing view never aborts the
        /// caller's put.
        /// </summary>
        private GeneralCodes NotifyViews(Int32 iAppletItemHandle, bool bShadow, Int32 iStateOpt, Boolean bNotifyOnlyExRegistered,Int32 iViewHandle, Int32 iUserlong, Boolean bIsExRegistered)
        {
            List<ViewEntryData> vedData = new List<ViewEntryData>();
            Int32 idx = 0;
            Int32 iAppState = 0;
            GeneralCodes code = GeneralCodes.E_POINTER;
            try
            {
                // Value notifications always go ahead; shadow ones only while the applet has no
                // single-data access active. With bShadow false the applet reference is not read
                // at all.
                if (!bShadow || this.objAppletReference.objActiveSingleDataAccess == SingleDataAccessType.None)
                {
                    code = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetViewsToNotify(ref vedData, bShadow);
                    if (code == GeneralCodes.S_OK)
                    {
                        if (bShadow)
                        {
                            // The item's state is cut to its low byte before the SHADOW bit is
                            // tested. A set SHADOW bit removes DIRTY and DIRTY_TO_DEVICE from the
                            // state sent to shadow views, a clear one adds them.
                            idx = (Byte)this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].State & (Int32)AppletItemState.APPLETITEM_STATE_SHADOW;
                            if (idx > 0)
                                iStateOpt = iStateOpt & ~((Int32)AppletItemState.APPLETITEM_STATE_DIRTY | (Int32)AppletItemState.APPLETITEM_STATE_DIRTY_TO_DEVICE);
                            else
                                iStateOpt = iStateOpt | ((Int32)AppletItemState.APPLETITEM_STATE_DIRTY | (Int32)AppletItemState.APPLETITEM_STATE_DIRTY_TO_DEVICE);
                        }
                        else
                        {
                            // Value views get the caller's extra bits merged with the full derived
                            // state from GetAppletItemState, which may itself update the private
                            // Dirty item.
                            code = GetAppletItemState(iAppletItemHandle, ref iAppState);
                            iStateOpt = iStateOpt | iAppState;
                        }
                        // The call-stack counter is raised around the notifications so that
                        // CheckForPut can refuse a put that views trigger recursively. The
                        // matching decrement is in the finally below, so an exception that leaves
                        // this block does not keep the counter raised.
                        this.IncrementCallStack(iAppletItemHandle, bShadow);
                        try
                        {
                            if (iViewHandle < 0)
                            {
                                idx = vedData.Count;
                                if (bNotifyOnlyExRegistered)
                                {
                                    if (!bShadow)
                                    {
                                        // In the ex-only path, value views are told only when bits
                                        // 0xE0 of the derived state differ from those remembered
                                        // for the item: remembered 0x20 and new 0x20 notifies
                                        // nobody, new 0x60 notifies and remembers 0x60.
                                        if (objAppletItemCollection.intArrOldValueStates[iAppletItemHandle] != (iAppState & 0xE0))
                                            this.objAppletItemCollection.intArrOldValueStates[iAppletItemHandle] = iAppState & 0xE0;
                                        else
                                            idx = 0;
                                    }
                                    // Walks the view entries from last to first and skips
                                    // registrations without the 0x8000 marker.
                                    while (idx > 0)
                                    {
                                        --idx;
                                        if ((0x8000 & vedData[idx].iUpdateInterval) > 0)
                                        {
                                            bool blnRegisteredApplet = false;
                                            try { this.objViewCollection[vedData[idx].iView].objView.NotifyChanged(iAppletItemHandle, bShadow, iStateOpt, vedData[idx].iUserlong); }
                                            catch (NullReferenceException) { blnRegisteredApplet = true; }
                                            catch (InvalidCastException) { blnRegisteredApplet = true; }
                                            catch (ArgumentOutOfRangeException) { };
                                            if (blnRegisteredApplet)
                                            {
                                                if (0 < this.objViewCollection.Count)
                                                {
                                                    iViewHandle = vedData[idx].iView;
                                                    if (0 <= iViewHandle && iViewHandle < this.objViewCollection.Count)
                                                    {
                                                        if (this.objViewCollection[iViewHandle].objView == null)
                                                            this.UnRegisterViewAtAppletItem(iViewHandle, iAppletItemHandle, bShadow);
                                                    }
                                                    else
                                                        this.UnRegisterViewAtAppletItem(iViewHandle, iAppletItemHandle, bShadow);
                                                }
                                                else
                                                    idx = 0;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The full path always remembers the 0xE0 bits, so a later
                                    // ex-only notification compares against this state.
                                    if (!bShadow)
                                        this.objAppletItemCollection.intArrOldValueStates[iAppletItemHandle] = iAppState & 0xE0;
                                    while (idx > 0)
                                    {
                                        bool blnRegisteredApplet = false;
                                        try
                                        {
                                            --idx;
                                            // Ex-registered views get the full state; other views
                                            // get it masked with 0x1D, so a state of 0x3F reaches
                                            // them as 0x1D.
                                            this.objViewCollection[vedData[idx].iView].objView.NotifyChanged(iAppletItemHandle, bShadow,
                                                ((0x8000 & vedData[idx].iUpdateInterval) > 0) ? iStateOpt : iStateOpt & 0x1D, vedData[idx].iUserlong);
                                        }
                                        catch (NullReferenceException) { blnRegisteredApplet = true; }
                                        catch (InvalidCastException) { blnRegisteredApplet = true; }
                                        catch (ArgumentOutOfRangeException) { };
                                        if (blnRegisteredApplet)
                                        {
                                            if (0 < this.objViewCollection.Count)
                                            {
                                                iViewHandle = vedData[idx].iView;
                                                if (0 <= iViewHandle && iViewHandle < this.objViewCollection.Count)
                                                {
                                                    if (this.objViewCollection[iViewHandle].objView == null)
                                                        this.UnRegisterViewAtAppletItem(iViewHandle, iAppletItemHandle, bShadow);
                                                }
                                                else
                                                    this.UnRegisterViewAtAppletItem(iViewHandle, iAppletItemHandle, bShadow);
                                            }
                                            else
                                                idx = 0;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A non-negative handle notifies only that slot, with the same
                                // mask rule decided by bIsExRegistered; an empty slot is skipped.
                                if (iViewHandle <= this.objViewCollection.Count && this.objViewCollection[iViewHandle].objView != null)
                                    this.objViewCollection[iViewHandle].objView.NotifyChanged(iAppletItemHandle, bShadow,
                                          (bIsExRegistered) ? iStateOpt : iStateOpt & 0x1D, iUserlong);
                            }
                        }
                        finally
                        {
                            this.DecrementCallStack(iAppletItemHandle, bShadow);
                        }
                    }

                }
            }
            catch (InvalidCastException ex)
            {
                AppletHelper.objDTGDebuggerHelper.DTGTraceMessage(this.strComponentName,
                    Severity.Alert, ex.Message + "\n" + ex.StackTrace);
                return GeneralCodes.E_POINTER;
            }
            catch (IndexOutOfRangeException ex)
            {
                AppletHelper.objDTGDebuggerHelper.DTGTraceMessage(this.strComponentName,
                    Severity.Alert, ex.Message + "\n" + ex.StackTrace);
                return GeneralCodes.E_POINTER;
            }
            catch (NullReferenceException ex)
            {
                AppletHelper.objDTGDebuggerHelper.DTGTraceMessage(this.strComponentName,
                    Severity.Alert, ex.Message + "\n" + ex.StackTrace);
                return GeneralCodes.E_POINTER;
            }
            catch (Exception ex)
            {
                AppletHelper.objDTGDebuggerHelper.DTGTraceMessage(this.strComponentName,
                    Severity.Debug, "This is exception from Telerik Tree, we have to continue");

                AppletHelper.objDTGDebuggerHelper.DTGTraceMessage(this.strComponentName,
                    Severity.Alert, ex.Message + "\n" + ex.StackTrace);
                return GeneralCodes.S_OK;
            }
            return code;
        }
        /// <summary>
        /// Refuses value puts while the item's notification depth is above 33: a put at depth 33
        /// goes ahead, one at 34 returns E_FAIL, which ends chains of views writing back into the
        /// item they are told about. Shadow puts are not limited; a handle outside 1 to Count - 1
        /// gives AIM_E_ITEM_NOT_EXIST.
        /// </summary>
        private GeneralCodes CheckForPut(Int32 iAppletItemHandle, Boolean bShadow)
        {
            GeneralCodes code = GeneralCodes.E_POINTER;
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                if (bShadow)
                    code = GeneralCodes.S_OK;
                else
                    code = (objAppletItemCollection.lstAppletItems[iAppletItemHandle].intCountCallStack > 33)
                        ? GeneralCodes.E_FAIL : GeneralCodes.S_OK;
            }
            else
                code = GeneralCodes.AIM_E_ITEM_NOT_EXIST;
            return code;
        }

        /// <summary>
        /// Only value notifications count toward the depth; shadow ones leave the counter alone.
        /// Always returns true.
        /// </summary>
        private Boolean IncrementCallStack(Int32 iAppletItemHandle, Boolean bShadow)
        {
            if (!bShadow)
                objAppletItemCollection.lstAppletItems[iAppletItemHandle].intCountCallStack++;
            return true;
        }

        private Boolean DecrementCallStack(Int32 iAppletItemHandle, Boolean bShadow)
        {
            if (!bShadow)
                this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].intCountCallStack--;
            return true;
        }

        /// <summary>
        /// Collects the live views registered for an item's value or shadow: one pass counts
        /// registrations whose slot still holds a view, a second fills an array of exactly that
        /// size. With no live views, or an empty view table, the result is a zero-length array.
        /// </summary>
        private GeneralCodes WhoIsInterested(Int32 iAppletItemHandle, ref IView[] objViewArray,Boolean bShadow)
        {
            Int32 i = 0;
            List<ViewEntryData> vedData = new List<ViewEntryData>();
            GeneralCodes code = GeneralCodes.E_POINTER;

            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                code = objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetViewsToNotify(ref vedData,bShadow);
                if (code == GeneralCodes.S_OK)
                {
                    Int32 iRequested = 0;
                    if (0 < objViewCollection.Count)
                    {
                        for (i = 0; i < vedData.Count; i++)
                        {
                            if (objViewCollection[vedData[i].iView].objView != null)
                                iRequested++;
                        }
                    }
                    if (iRequested > 0)
                    {
                        objViewArray = new IView[iRequested];
                        iRequested = 0;
                        for (i = 0; i < vedData.Count; i++)
                        {
                            if (objViewCollection[vedData[i].iView].objView != null)
                            {
                                objViewArray[iRequested] = objViewCollection[vedData[i].iView].objView;
                                iRequested = iRequested + 1;
                            }
                        }
                    }
                    else
                        objViewArray = new IView[0];
                }
            }
            else
                code = GeneralCodes.AIM_E_ITEM_NOT_EXIST;
            return code;
        }

        /// <summary>
        /// Protection is counted per item: each protect raises Protect and each unprotect lowers
        /// it, never below 0. Views hear only of the edges, from 0 to 1 and from 1 to 0, as
        /// SUPPRESS_BUSINESS_RULE sent to ex-registered views. The same call is then repeated for
        /// every item the DD manager lists as a protect item of this one. Counts 0, 1, 2, 1, 0
        /// notify at the first and last step only.
        /// </summary>
        private GeneralCodes ProtectAims(Int32 iAppletItemHandle, Boolean bProtect)
        {
            GeneralCodes code = GeneralCodes.E_POINTER;
            try
            {
                if (iAppletItemHandle > 0 && iAppletItemHandle < this.objAppletItemCollection.lstAppletItems.Count)
                {
                    String[] strHlpArr = null;
                    // A null DD manager or a null list of protect items throws
                    // NullReferenceException, returned as E_POINTER.
                    code = this.objDDManager.GetObjectProtectItems(this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].AppletItemHandle, out strHlpArr);
                    Int32 iCount = strHlpArr.Length;
                    Int32 intProtCnt = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].Protect;
                    if (bProtect)
                    {
                        this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].Protect = intProtCnt + 1;
                        if (intProtCnt == 0)
                            code = this.NotifyViews(iAppletItemHandle, false, (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, true, -1, 0, false);
                    }
                    else
                        if (intProtCnt > 0)
                        {
                            this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].Protect = intProtCnt - 1;
                            if (1 == intProtCnt)
                                code = this.NotifyViews(iAppletItemHandle, false, (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, true, -1, 0, false);
                        }
                    while (iCount > 0)
                    {
                        --iCount;
                        Boolean blFounded = false;
                        // Names in the list that are not present are skipped; iAppletItemHandle is
                        // reused to hold each listed item's handle.
                        code = this.FindItemByName(strHlpArr[iCount], out iAppletItemHandle, ref blFounded);
                        if (GeneralCodes.S_OK == code && blFounded)
                            code = this.ProtectAims(iAppletItemHandle, bProtect);
                    }
                }
                else
                    code = GeneralCodes.AIM_E_ITEM_NOT_EXIST;
            }
            catch (IndexOutOfRangeException) { return GeneralCodes.E_POINTER; }
            catch (NullReferenceException) { return GeneralCodes.E_POINTER; }
            return code;
        }
        /// <summary>
        /// Same slot logic as RegisterViewbyRef, without catching an exception from the view's
        /// SetAppletItemManagRef.
        /// </summary>
        private GeneralCodes RegisterView(IView objView)
        {
            if (FindView(objView) < 0)
            {
                Int32 iIndex = this.objViewCollection.Count;
                if (this.objViewCollectionReferences.Contains(-1))
                {
                    iIndex = this.objViewCollectionReferences.IndexOf(-1);
                    this.objViewCollectionReferences[iIndex] = 1;
                    this.objViewCollection[iIndex] = new ViewHelpData(objView);
                }
                else
                {
                    this.objViewCollection.Add(new ViewHelpData(objView));
                    this.objViewCollectionReferences.Add(1);
                }
                objView.SetAppletItemManagRef(iIndex, this);
            }
            return GeneralCodes.S_OK;
        }
        /// <summary>
        /// Sets the private Dirty item to whether any writable item still has its raw
        /// SUPPRESS_BUSINESS_RULE bit clear, the case GetAppletItemState reports as DIRTY_TO_FILE.
        /// The scan runs from the last handle down and stops at the first such item.
        /// </summary>
        private GeneralCodes CheckSetPrivateDirty()
        {
            Boolean blnDirty = false;
            for (Int32 i = this.objAppletItemCollection.lstAppletItems.Count - 1; 0 <= i; i--)
            {
                if ((((Int32)Flags.Flags_Write & this.objAppletItemCollection.lstAppletItems[i].AppletItemFlags) > 0)
                    && (((Int32)(byte)this.objAppletItemCollection.lstAppletItems[i].State & (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE) <= 0))
                {
                    blnDirty = true;
                    break;
                }
            }
            return this.PutBoolean(intPrivateDirtyHandle, blnDirty, false, true);
        }
        /// <summary>
        /// Compares views by their ToString text, which for a type that does not override it is the
        /// full type name, and returns the first matching slot or -1.
        /// </summary>
        private Int32 FindViewbyTypeName(IView objView)
        {
            try
            {
                if (0 > objViewCollection.Count)
                    return -1;
                IEnumerator<ViewHelpData> enumerator =objViewCollection.GetEnumerator();
                Int32 index = 0;
                while (enumerator.MoveNext())
                {
                   if (enumerator.Current.objView.ToString().Equals(objView.ToString()))
                        return index;
                    index++;
                }
            }
            catch (NullReferenceException)
            {
                return -1;
            }
            catch (ArgumentException)
            {
                return -1;
            }
            return -1;
        }
        #endregion

        #region Internal Method

        /// <summary>
        /// ProtectAims reads the DD manager through this field; Destroy resets it to null.
        /// </summary>
        internal IDDManager DDManagInstance
        {
            get { return objDDManager; }
            set { objDDManager = value; }
        }

        /// <summary>
        /// Read by the save and compare paths; the value itself is kept up to date by
        /// NotifyChanged.
        /// </summary>
        internal Boolean IsFdtLocked
        {
            get
            {
                return this.blnFdtLocked;
            }
        }

        /// <summary>
        /// Wraps FindItem. bFounded is only ever set to true here, never to false, so callers must
        /// start it at false; FindItem's S_OK on a miss is returned unchanged.
        /// </summary>
        internal GeneralCodes FindItemByName(String sName, out Int32 iIndex, ref Boolean bFounded)
        {
            GeneralCodes result = this.FindItem(sName, out  iIndex);
            if (iIndex > -1)
                bFounded = true;
            return result;
        }
        /// <summary>
        /// Initialises the items under the root name "OBJECT" and runs SecondInit only if that
        /// worked.
        /// </summary>
        internal GeneralCodes fncInitFromDDM()
        {
            GeneralCodes result = GeneralCodes.S_OK;
            // Prepare up the value item collection.
            result = this.InitFromDDM("OBJECT", this.objAppletReference);
            if (result == GeneralCodes.S_OK)
            {
                // Do some second time initialization for the items.
                result = this.SecondInit();
            }
            return result;
        }

        /// <summary>
        /// The Intern getters share the rule of the interface getters: handle 1 to Count - 1,
        /// otherwise AIM_E_ITEM_NOT_EXIST; bIntern is passed on to the item.
        /// </summary>
        internal GeneralCodes GetHartDateIntern(Int32 iAppletItemHandle, ref Byte[] bytReturnValue, AccessIdx enmIdx, Boolean bIntern)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < this.objAppletItemCollection.lstAppletItems.Count)
                return this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetHartDate(ref bytReturnValue, enmIdx, bIntern);
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        internal GeneralCodes GetBooleanIntern(Int32 iAppletItemHandle, ref bool bValue, AccessIdx enmIdx, Boolean bIntern)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < this.objAppletItemCollection.lstAppletItems.Count)
                return this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetBoolean(ref bValue, enmIdx, bIntern);
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        /// <summary>
        /// Each put follows the same order: CheckForPut for handle and depth, the item's own put,
        /// and on success a notification of all views registered for the value or shadow. The
        /// notification's own code is not returned, so a put reports the item's result regardless
        /// of what the views did.
        /// </summary>
        internal GeneralCodes PutBoolean(Int32 iAppletItemHandle, Boolean bValue, Boolean bShadow, Boolean bIntern)
        {
            GeneralCodes code = this.CheckForPut(iAppletItemHandle, bShadow);
            if (code == GeneralCodes.S_OK)
            {
                code = objAppletItemCollection.lstAppletItems[iAppletItemHandle].PutBoolean(bValue, bShadow, bIntern);
                if (code == GeneralCodes.S_OK)
                    this.NotifyViews(iAppletItemHandle, bShadow, 0, false,-1, 0, false);
            }
            return code;
        }

        /// <summary>
        /// The private-item writes in this class call the puts with bIntern true; views registered
        /// for those items are notified just the same.
        /// </summary>
        internal GeneralCodes PutInt(Int32 iAppletItemHandle, Int16 iValue, Boolean bShadow, Boolean bIntern,Boolean bIgnore)
        {
            GeneralCodes code = this.CheckForPut(iAppletItemHandle, bShadow);
            if (code == GeneralCodes.S_OK)
            {
                code = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].PutInt(iValue, bShadow, bIntern,bIgnore);
                if (code == GeneralCodes.S_OK)
                    this.NotifyViews(iAppletItemHandle, bShadow, 0, false, -1, 0, false);
            }
            return code;

        }
        /// <summary>
        /// Views are notified inside the put, so a view that writes back into the same item
        /// re-enters here; CheckForPut's depth limit ends that chain.
        /// </summary>
        internal GeneralCodes PutFloat(Int32 iAppletItemHandle, Single fltValue, Boolean bShadow, Boolean bIntern, Boolean bIgnore)
        {

            GeneralCodes returncode = this.CheckForPut(iAppletItemHandle, bShadow);
            if (returncode == GeneralCodes.S_OK)
            {
                returncode = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].PutFloat(fltValue, bShadow, bIntern,bIgnore);
                if (returncode == GeneralCodes.S_OK)
                    this.NotifyViews(iAppletItemHandle, bShadow, 0, false, -1, 0, false);
            }
            return returncode;
        }
        internal GeneralCodes PutDouble(Int32 iAppletItemHandle, Double fltValue, Boolean bShadow, Boolean bIntern, Boolean bIgnore)
        {

            GeneralCodes returncode = this.CheckForPut(iAppletItemHandle, bShadow);
            if (returncode == GeneralCodes.S_OK)
            {
                returncode = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].PutDouble(fltValue, bShadow, bIntern,bIgnore);
                if (returncode == GeneralCodes.S_OK)
                    this.NotifyViews(iAppletItemHandle, bShadow, 0, false, -1, 0, false);
            }
            return returncode;
        }
        /// <summary>
        /// bIgnoreLimits reaches the item's PutBCD; the interface wrappers in this class pass
        /// false.
        /// </summary>
        internal GeneralCodes PutBCD(Int32 iAppletItemHandle, UInt32 iValue, Boolean bShadow, Boolean bIntern, Boolean bIgnoreLimits)
        {
            GeneralCodes code = this.CheckForPut(iAppletItemHandle, bShadow);
            if (code == GeneralCodes.S_OK)
            {
                code = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].PutBCD(iValue, bShadow, bIntern, bIgnoreLimits);
                if (code == GeneralCodes.S_OK)
                    this.NotifyViews(iAppletItemHandle, bShadow, 0, false, -1, 0, false);
            }
            return code;
        }

        /// <summary>
        /// Date, octet and PCA puts pass false as the item's last argument and take no limit flag.
        /// </summary>
        internal GeneralCodes PutHartDate(Int32 iAppletItemHandle, Byte[] bytArrValue, Boolean bShadow, Boolean bIntern)
        {
            GeneralCodes code = this.CheckForPut(iAppletItemHandle, bShadow);
            if (code == GeneralCodes.S_OK)
            {
                code = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].PutHartDate(bytArrValue, bShadow, bIntern,false);
                if (code == GeneralCodes.S_OK)
                    this.NotifyViews(iAppletItemHandle, bShadow, 0, false, -1, 0, false);
            }
            return code;
        }

        internal GeneralCodes PutOctets(Int32 iAppletItemHandle, Byte[] bytArrValue, Boolean bShadow, Boolean bIntern)
        {
            GeneralCodes code = this.CheckForPut(iAppletItemHandle, bShadow);
            if (code == GeneralCodes.S_OK)
            {
                code = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].PutOctets(bytArrValue, bShadow, bIntern,false);
                if (code == GeneralCodes.S_OK)
                    this.NotifyViews(iAppletItemHandle, bShadow, 0, false, -1, 0, false);
            }
            return code;
        }

        internal GeneralCodes PutPCA(Int32 iAppletItemHandle, Byte[] bytArrValue, Boolean bShadow, Boolean bIntern)
        {
            GeneralCodes code = this.CheckForPut(iAppletItemHandle, bShadow);
            if (code == GeneralCodes.S_OK)
            {
                code = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].PutPCA(bytArrValue, bShadow, bIntern,false);
                if (code == GeneralCodes.S_OK)
                    this.NotifyViews(iAppletItemHandle, bShadow, 0, false, -1, 0, false);
            }
            return code;
        }

        /// <summary>
        /// Works on the low byte of the item's state: set bits are OR-ed in, then reset bits are
        /// cleared, so a bit named in both ends up cleared. Bits 0x03 notify the shadow side and
        /// bits 0x3C the value side. A group notifies when its bits really changed, or when the
        /// call names bits of that group and iStateOpt is nonzero.
        /// </summary>
        internal GeneralCodes SetItemStateIntern(Int32 iAppletItemHandle, Byte bytSetBitsValue, Byte bytResetBitsValue, Int32 iStateOpt, Boolean bNotifyOnlyExRegistered)
        {
            Byte bytActState = 0;
            Byte bytOldState = 0;
            GeneralCodes returnValue = GeneralCodes.S_OK;
            if (iAppletItemHandle > 0 && iAppletItemHandle < this.objAppletItemCollection.lstAppletItems.Count)
            {
                bytActState = (byte)this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].State;
                bytOldState = bytActState;
                bytActState = ((Byte)(bytActState | bytSetBitsValue));
                // Reset after set: setting and resetting 0x04 on state 0x00 leaves 0x00.
                bytActState = ((byte)(bytActState & ~bytResetBitsValue));
                this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].State = bytActState;
                Byte bytChanges = 0x03;
                if (((bytActState & bytChanges) != (bytOldState & bytChanges)) || (bytSetBitsValue & bytChanges | bytResetBitsValue & bytChanges) != 0 && iStateOpt != 0)
                { 
                    // The shadow notification passes view handle 0, so only the view in slot 0
                    // receives it.
                    this.NotifyViews(iAppletItemHandle, true, iStateOpt, bNotifyOnlyExRegistered, 0, 0, false);
                }
                bytChanges = 0x3C;
                // && binds tighter than ||: old state 0x04, set 0x04 and iStateOpt 0 notifies
                // nobody, while the same call with a nonzero iStateOpt notifies every value view.
                if (((bytActState & bytChanges) != (bytOldState & bytChanges))
                    || (bytSetBitsValue & bytChanges | bytResetBitsValue & bytChanges) != 0 && iStateOpt != 0)
                {
                    this.NotifyViews(iAppletItemHandle, false, iStateOpt, bNotifyOnlyExRegistered, -1, 0, false);
                }
            }
            else
                returnValue = GeneralCodes.AIM_E_ITEM_NOT_EXIST;
            return returnValue;
        }

        /// <summary>
        /// Answers whether a view other than those in objIgnoreView is registered for the item.
        /// Ignored views are moved to the front and set to null; any non-null entry left means yes.
        /// Views [A, B, C] with B ignored become [null, A, C], so the answer is true. No views
        /// gives false with S_OK; with views present, a null ignore array gives E_POINTER.
        /// </summary>
        internal GeneralCodes IsOtherInterested(Int32 iAppletItemHandle, ref bool bIsOtherInterested, IView[] objIgnoreView, Boolean bShadow)
        {
            IView[] objViewArray = null;
            Int32 i = 0;
            bIsOtherInterested = false;
            GeneralCodes result = this.WhoIsInterested(iAppletItemHandle, ref objViewArray, bShadow);
            if (result == GeneralCodes.S_OK)
            {
                if (objViewArray == null || objViewArray.Length == 0)
                {
                    bIsOtherInterested = false;
                    return result;
                }
                try
                {
                    Int32 j = 0; Int32 i8 = 0;
                    for (j = 0; j < objIgnoreView.Length; j++)
                    {// Loop through the ignore objects
                        for (i = 0; i < objViewArray.Length; i++)
                        {
                            if (Object.ReferenceEquals(objIgnoreView[j], objViewArray[i]))
                            {
                                objViewArray[i] = objViewArray[i8];
                                objViewArray[i8] = null;
                                ++i8;
                            }
                        }
                    }
                }
                catch (NullReferenceException)
                {
                    bIsOtherInterested = false;
                    return GeneralCodes.E_POINTER;
                }
                catch (ArgumentOutOfRangeException)
                {
                    bIsOtherInterested = false;
                    return GeneralCodes.E_POINTER;
                }
                for (i = 0; i <= objViewArray.GetUpperBound(0); i++)
                {// Loop through the array
                    if (objViewArray[i] != null)
                    {
                        bIsOtherInterested = true;
                        break;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Used with bIntern true for the private Message and FileName items in this class.
        /// </summary>
        internal GeneralCodes PutString(Int32 iAppletItemHandle, String sValue, Boolean bShadow, Boolean bIntern)
        {
            GeneralCodes returncode = this.CheckForPut(iAppletItemHandle, bShadow);
            if (returncode == GeneralCodes.S_OK)
            {
                returncode = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].PutString(sValue, bShadow, bIntern);
                if (returncode == GeneralCodes.S_OK)
                    this.NotifyViews(iAppletItemHandle, bShadow, 0, false, -1, 0, false);
            }
            return returncode;
        }

        /// <summary>
        /// The open-form count and the OEM service value are written through here as internal puts.
        /// </summary>
        internal GeneralCodes PutUInt(Int32 iAppletItemHandle, Int32 dblValue, Boolean bShadow, Boolean bIntern, Boolean bIgnoreLimits)
        {
            GeneralCodes code = this.CheckForPut(iAppletItemHandle, bShadow);
            if (code == GeneralCodes.S_OK)
            {
                code = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].PutUInt(dblValue, bShadow, bIntern, bIgnoreLimits);
                if (code == GeneralCodes.S_OK)
                    NotifyViews(iAppletItemHandle, bShadow, 0, false, -1, 0, false);
            }
            return code;
        }

        /// <summary>
        /// Unlike the other puts, notifies through view handle 0, so only the view in slot 0 hears
        /// of the change.
        /// </summary>
        internal GeneralCodes PutAsString(Int32 iAppletItemHandle, String sValue, Boolean bShadow, Boolean bIntern)
        {
            GeneralCodes returncode = this.CheckForPut(iAppletItemHandle, bShadow);
            if (returncode == GeneralCodes.S_OK)
            {
                returncode = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].PutValAsString(sValue, bShadow, false, bIntern, false);
                if (returncode == GeneralCodes.S_OK)
                    this.NotifyViews(iAppletItemHandle, bShadow, 0, false, 0, 0, false);
            }
            return returncode;
        }
        /// <summary>
        /// Reads saved item values from instance data. The file name comes from the private
        /// FileName item, goes by reference to OpenInstance and is stored back. Each item with the
        /// save flag is then read: a missing or unreadable item has its raw SUPPRESS_BUSINESS_RULE
        /// bit cleared, so it reports DIRTY_TO_FILE; a read item gets its value, protection count
        /// and validity, and the bit set. Finally the private Dirty item is recomputed.
        /// </summary>
        internal GeneralCodes LoadFromDataBase(IFbInstanceData objIFbInstanceData)
        {
            Boolean bFounded = false;
            Int32 iAppletItemHandle = 0;
            String fileName = String.Empty;
            GeneralCodes code = this.FindItemByName("&&private_PM&&FileName", out iAppletItemHandle, ref bFounded);
            // If this read fails, no item is loaded, the file name is cleared and AIM_E_LOADFROMDB
            // returned; OpenInstance has been called by then, and the instance is closed as usual.
            code = this.GetStringIntern(iAppletItemHandle, ref fileName, AccessIdx.VALUE_IDX, false);
            try
            {               
                // OpenInstance may change fileName through the reference; the changed name is what
                // gets stored back.
                objIFbInstanceData.OpenInstance(null, "r", ref fileName);
                if (code == GeneralCodes.S_OK)
                {
                    code = this.PutString(iAppletItemHandle, fileName, false, true);
                    for (Int32 i = 0; i < this.objAppletItemCollection.lstAppletItems.Count; i++)
                    {
                        if ((((Int32)Flags.Flags_Save) & this.objAppletItemCollection.lstAppletItems[i].AppletItemFlags) > 0)
                        {
                            String strValue = String.Empty; ;
                            IItem item = this.objAppletItemCollection.lstAppletItems[i];
                            Boolean blnErrorResult = false;
                            Object objValue = null;
                            try { objValue = objIFbInstanceData.ReadParameter(null, String.Empty, item.ItemName); }
                            catch (ItemNotFoundException)
                            {
                                code = this.SetItemStateIntern(i, 0, (Byte)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, false);
                                blnErrorResult = true;
                            }
                            catch (NullReferenceException)
                            {
                                code = this.SetItemStateIntern(i, 0, (Byte)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, false);
                                blnErrorResult = true;
                            }
                            catch (System.IO.IOException)
                            {
                                code = this.SetItemStateIntern(i, 0, (Byte)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, false);
                                blnErrorResult = true;
                            }
                            if (!blnErrorResult)
                            {
                                strValue = objValue.ToString();
                                Int32 iInvalid = 0;
                                Int32 iValidSet = 0;
                                Boolean blnValid = true;
                                Int32 iProtCnt = 0;
                                // Saved text is the value, optionally followed by "\tValid:" +
                                // bool and then "\tProtCnt:" + count, as SaveToDataBase writes it;
                                // "Valid:" must come first when both are present.
                                // "12.5\tValid:false\tProtCnt:2" loads value 12.5, protection
                                // count 2, and invalid.
                                String[] splitString = strValue.Split('\t');

                                // Index 0 is the value; the Valid and ProtCnt fields follow it.
                                Int32 splitLength = 1;
                                if (splitLength < splitString.Length)
                                {
                                    if (splitString[splitLength].IndexOf("Valid:") == 0)
                                    {
                                        try
                                        {
                                            // Convert.ToBoolean accepts "true" and "false" in any
                                            // letter case.
                                            blnValid = Convert.ToBoolean(splitString[splitLength].Substring(("Valid:").Length), this.objCulture);
                                        }
                                        catch (InvalidCastException)
                                        {
                                            blnValid = true;
                                        }
                                        splitLength++;
                                    }
                                    if (splitLength < splitString.Length)
                                    {
                                        if (splitString[splitLength].IndexOf("ProtCnt:") == 0)
                                        {
                                            try
                                            {
                                                // A count that does not parse or does not fit in
                                                // Int32 loads as 0.
                                                iProtCnt = Convert.ToInt32(splitString[splitLength].Substring(("ProtCnt:").Length), this.objCulture);
                                            }
                                            catch (ArgumentOutOfRangeException)
                                            {
                                                iProtCnt = 0;
                                            }
                                            catch (FormatException)
                                            {
                                                iProtCnt = 0;
                                            }
                                            catch (OverflowException)
                                            {
                                                iProtCnt = 0;
                                            }
                                        }
                                        splitLength++;
                                    }
                                }
                                // Valid clears the raw PUT_ENABLED bit and invalid sets it;
                                // GetAppletItemState reports a set raw bit as INVALID.
                                if (blnValid)
                                    iValidSet = (Int32)AppletItemState.APPLETITEM_STATE_PUT_ENABLED;
                                else
                                    iInvalid = (Int32)AppletItemState.APPLETITEM_STATE_PUT_ENABLED;

                                // The value goes straight to PutValAsString with switches false,
                                // true, false, true, so CheckForPut and NotifyViews are bypassed;
                                // the only notification for the item comes from SetItemStateIntern
                                // below, if its masks cover the changed bits.
                                code = this.objAppletItemCollection.lstAppletItems[i].PutValAsString(splitString[0], false, true, false, true);
                                if (code == GeneralCodes.S_OK)
                                {
                                    // The saved count replaces the current one directly, without
                                    // ProtectAims, so no protect-item cascade and no protect
                                    // notification happen here.
                                    this.objAppletItemCollection.lstAppletItems[i].Protect = iProtCnt;
                                    code = this.SetItemStateIntern(i, (Byte)((Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE | iInvalid), (Byte)iValidSet,
                                      (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, false);
                                }
                            }
                        }
                    }
                    // Recomputed after all items, since loading can clear or set the dirty-to-file
                    // markers of many items.
                    code = this.CheckSetPrivateDirty();
                }
                else
                {
                    code = this.PutString(iAppletItemHandle, String.Empty, false, true);
                    code = GeneralCodes.AIM_E_LOADFROMDB;
                }
                objIFbInstanceData.CloseInstance(null, String.Empty);
            }
            catch (System.IO.IOException) { return GeneralCodes.E_POINTER; }
            catch (NullReferenceException) { return GeneralCodes.E_POINTER; }
            catch (ArgumentOutOfRangeException) { return GeneralCodes.E_POINTER; }
            return code;
        }

        /// <summary>
        /// Compares the saved file values of the items in lstForComparison with their shadow
        /// values, only when not locked and the private Connect item reads 2. A float counts as
        /// different only beyond 0.0001, other types on any text difference; an empty shadow value
        /// is not compared. The private ParametersModified item is then set to true when anything
        /// differed, otherwise false.
        /// </summary>
        internal GeneralCodes CompareDeviceAndInstanceDatasetStatus(IFbInstanceData objIFbInstanceData)
        {
            GeneralCodes code = GeneralCodes.E_POINTER;
            Boolean bFounded = false;
            if (this.IsFdtLocked)
            {
                code =  GeneralCodes.FDT_E_DATA_LOCKED;
            } else
            {
                Int32 iAppletItemHandle = 0;
                Boolean bConnectFounded = false;
                code = FindItemByName("&&private&&Connect", out iAppletItemHandle, ref bConnectFounded);
                Int32 iUIntValueReturn = -1;
                if (bConnectFounded)
                    code = GetUIntIntern(iAppletItemHandle, ref iUIntValueReturn, AccessIdx.VALUE_IDX, false);
                if (2 == iUIntValueReturn)
                {
                    foreach (AppletItem i in lstForComparison)
                    {
                        try
                        {
                            String strPlantName = ((IItem)i).ItemName;
                            String strFileValue = String.Empty;
                            String strInstValue = String.Empty;
                            Object objValue = objAppletReference.objFbInstanceData.ReadParameter(null, String.Empty, strPlantName);
                            // Only the part before the first "\t" is compared, with every
                            // backslash-followed-by-0000 sequence removed from both sides.
                            strFileValue = ((String)objValue).Split('\t')[0];
                            strFileValue = strFileValue.Replace("\\0000", String.Empty);
                            code = i.GetValueAsString(ref strInstValue, AccessIdx.SHADOW_IDX, true);
                            if (!String.IsNullOrEmpty(strInstValue))
                            {
                                strInstValue = strInstValue.Replace("\\0000", String.Empty);
                                if (strFileValue != strInstValue)
                                    if ((DataTypeId.DataTypeID_Float == i.enmDataTypeId) ||
                                        (DataTypeId.DataTypeID_Float == i.enmDataTypeId))
                                    {
                                        // Parsed with objCulture: file "1.00002" against shadow
                                        // "1.00005" differs by 0.00003 and does not count, "1.0"
                                        // against "1.001" differs by 0.001 and does.
                                        double dblDiff = 0; double dblFileValue = Double.Parse(strFileValue, this.objCulture);
                                        double dblInstValue = Double.Parse(strInstValue, this.objCulture);
                                        if (dblFileValue > dblInstValue)
                                            dblDiff = dblFileValue - dblInstValue;
                                        else
                                            dblDiff = dblInstValue - dblFileValue;
                                        if (dblDiff > 0.0001)
                                        {
                                            code = GeneralCodes.S_FALSE;
                                            bFounded = true;
                                        }
                                    }
                                    else
                                    {
                                        code = GeneralCodes.S_FALSE;
                                        bFounded = true;
                                    }
                            }
                        }
                        catch (ItemNotFoundException) 
                        {
                            //the instance data does not hold an item with strPlantName,
                            //so we can stop comparison
                            break;
                        }
                        catch (NullReferenceException) { code = GeneralCodes.E_POINTER; break; }
                        catch (FormatException) { code = GeneralCodes.E_POINTER; break; }
                        catch (ArgumentException) { code = GeneralCodes.E_POINTER; break; }
                        catch (OverflowException) { code = GeneralCodes.E_POINTER; break; }
                        catch (System.IO.IOException) { code = GeneralCodes.E_POINTER; break; }
                    }
                    // The instance passed in is closed after the loop, whether or not the
                    // comparison stopped early.
                    objIFbInstanceData.CloseInstance(null, String.Empty);
                }
            }
            if (bFounded)
            {
                //cached dataset and device dataset differ
                code = this.PutBoolean(this.intPrivateParametersModifiedHandle, true, false, true);
            }
            else
            {
                //cached dataset and device dataset are same/similar 
                code = this.PutBoolean(this.intPrivateParametersModifiedHandle, false, false, true);
            }
            return code;
        }
        /// <summary>
        /// An empty name closes every open form, walking the entries from last to first; a given
        /// name closes only its own form. Each close runs through BeginInvoke on a thread-pool
        /// thread, so the views' Destroy calls may still be pending or running when this method
        /// returns.
        /// </summary>
        internal GeneralCodes CloseForm(String sViewClass)
        {
            try
            {
                GeneralCodes returncode = GeneralCodes.E_POINTER;
                if (sViewClass.Length == 0)
                {
                    String[] arrWords = ("\0" + this.strActiveForms).Split('\0');
                    for (Int32 i = arrWords.Length - 1; i > 0; i--)
                    {
                        // The text before the first "\t" of an entry is its view handle.
                        String strSubString = arrWords[i].Split('\t')[0];
                        CloseFormHandler d = new CloseFormHandler(CloseFormWithHandle);
                        d.BeginInvoke(Int32.Parse(strSubString, this.objCulture), null, null);
                    }
                }
                else
                {
                    Int32 iIntViewHandle = this.GetActiveFormsViewHandleForName(sViewClass);
                    if (0 <= iIntViewHandle)
                    {
                        CloseFormHandler d = new CloseFormHandler(CloseFormWithHandle);
                        d.BeginInvoke(iIntViewHandle, null, null);
                    }
                }
                return returncode;
            }
            catch (ArgumentOutOfRangeException) { return GeneralCodes.E_POINTER; }
            catch (ArgumentNullException) { return GeneralCodes.E_POINTER; }
            catch (ArgumentException) { return GeneralCodes.E_POINTER; }
            catch (FormatException) { return GeneralCodes.E_POINTER; }
            catch (OverflowException) { return GeneralCodes.E_POINTER; }
        }
        /// <summary>
        /// Delegate type for CloseFormWithHandle, used so BeginInvoke can run the close
        /// asynchronously.
        /// </summary>
        private delegate GeneralCodes CloseFormHandler(Int32 intViewHandle);
        /// <summary>
        /// Destroys whatever view the slot holds at the time it runs; a slot already freed gives
        /// E_POINTER.
        /// </summary>
        private GeneralCodes CloseFormWithHandle(Int32 iViewHandle)
        {
            try
            {
                IView objView = this.objViewCollection[iViewHandle].objView;
                objView.Destroy();
                return GeneralCodes.S_OK;
            }
            catch (NullReferenceException)
            {
                return GeneralCodes.E_POINTER;
            }
            catch (IndexOutOfRangeException) { return GeneralCodes.E_POINTER; }
        }

        /// <summary>
        /// Shows an already open form of the same name, or creates the view from its ProgId,
        /// registers and shows it, appends its active-form entry and writes the new entry count to
        /// the private ActiveForms item.
        /// </summary>
        internal GeneralCodes StartForm(string sViewClass)
        {
            IView objView = null;
            GeneralCodes code = GeneralCodes.E_POINTER;
            Int32 iIntViewHandle = this.GetActiveFormsViewHandleForName(sViewClass);
            if (0 <= iIntViewHandle && iIntViewHandle < this.objViewCollection.Count)
            {
                try
                {
                    objView = this.objViewCollection[iIntViewHandle].objView;
                    objView.Show();
                }
                catch (IndexOutOfRangeException)
                {
                    code = GeneralCodes.E_POINTER;
                }
                catch (NullReferenceException)
                {
                    code = GeneralCodes.E_POINTER;
                }
            }
            else
            {
                code = this.StartView(sViewClass, ref objView);
                if (code == GeneralCodes.S_OK)
                {
                    // The handle is looked up again by reference, since StartView does not return
                    // the slot it used.
                    iIntViewHandle = this.FindView(objView);
                    if (0 <= iIntViewHandle)
                    {
                        String strActiveFormEntry = "\0" + iIntViewHandle + AppletItemManager.BuildViewNameToSearch(sViewClass);
                        this.strActiveForms = this.strActiveForms + strActiveFormEntry;
                        Int32 iCountTAB = this.strActiveForms.Length - this.strActiveForms.Replace("\t", String.Empty).Length;
                        code = this.PutUInt(intActiveFormsHandle, iCountTAB, false, true, false);
                    }
                    else
                        code = GeneralCodes.E_POINTER;
                }
            }
            return code;
        }

        /// <summary>
        /// Writes every item with the save flag to instance data as its value, plus "\tValid:false"
        /// when the item reports INVALID and "\tProtCnt:" + count when it reports PROTECT, the
        /// format LoadFromDataBase reads back. Each written item gets its raw
        /// SUPPRESS_BUSINESS_RULE bit set, so it no longer reports DIRTY_TO_FILE. A locked applet
        /// returns FDT_E_DATA_LOCKED without writing; otherwise a failure clears the file name and
        /// returns AIM_E_SAVE2DB, and success recomputes the private Dirty item.
        /// </summary>
        internal GeneralCodes SaveToDataBase(IFbInstanceData objFbInstanceDataInstance)
        {
            Boolean bFounded = false;
            Int32 iAppletItemHandle = 0;
            String fileName = String.Empty;
            Int32 iState = 0;
            GeneralCodes code = GeneralCodes.E_POINTER;
            if (this.IsFdtLocked)
            {
                code = GeneralCodes.FDT_E_DATA_LOCKED;
            }
            else
            {
                code = this.FindItemByName("&&private_PM&&FileName", out iAppletItemHandle, ref bFounded);
                code = this.GetStringIntern(iAppletItemHandle, ref fileName, AccessIdx.VALUE_IDX, false);
                // A "\0" is appended to the name before it is handed by reference to OpenInstance
                // and stored back in the FileName item.
                fileName = fileName + '\0';
                try
                {
                    // A failure to open returns E_POINTER at once, before the file name is stored
                    // or any item written.
                    try { this.objAppletReference.objFbInstanceData.OpenInstance(null, "w", ref fileName); }
                    catch (NullReferenceException) { return GeneralCodes.E_POINTER; }
                    catch (System.IO.IOException) { return GeneralCodes.E_POINTER; }
                    if (code == GeneralCodes.S_OK)
                    {
                        code = PutString(iAppletItemHandle, fileName, false, true);
                        code = GeneralCodes.S_OK;
                        Int32 i = 0;
                        iState = 0;
                        code = this.GetUIntIntern(this.intCurrentSourceHandle, ref iState, AccessIdx.VALUE_IDX, false);
                        for (; i < this.objAppletItemCollection.lstAppletItems.Count; i++)
                        {
                            if ((((Int32)Flags.Flags_Save) & this.objAppletItemCollection.lstAppletItems[i].AppletItemFlags) > 0)
                            {
                                try
                                {
                                    FdtParameter fdtParamInfo = new FdtParameter();
                                    String strValue = String.Empty;
                                    IItem item = this.objAppletItemCollection.lstAppletItems[i];
                                    fdtParamInfo.mName = item.ItemName;
                                    // An item with value "7", reported as INVALID and PROTECT with
                                    // count 3, is written as "7\tValid:false\tProtCnt:3".
                                    code = ((AppletItem)item).GetValueAsString(ref strValue, AccessIdx.VALUE_IDX, true);
                                    Int32 iitmState = 0;
                                    code = this.GetAppletItemState(i, ref iitmState);
                                    if ((((Int32)AppletItemState.APPLETITEM_STATE_INVALID) & iitmState) >0) // Invalid
                                        strValue = strValue + "\t" + "Valid:" + "false";
                                    if ((((Int32)AppletItemState.APPLETITEM_STATE_PROTECT) & iitmState) >0) // Protected
                                        strValue = strValue + "\t" + "ProtCnt:" + this.objAppletItemCollection.lstAppletItems[i].Protect.ToString(this.objCulture);
                                    fdtParamInfo.mValue = strValue;
                                    objFbInstanceDataInstance.WriteParameterInfo(null, null, fdtParamInfo);
                                }
                                catch (NullReferenceException) { code = GeneralCodes.E_POINTER; break; }
                                catch (System.IO.IOException) { code = GeneralCodes.E_POINTER; break; }
                                // Runs only when the write did not throw; a NullReferenceException
                                // or IOException ends the loop with E_POINTER.
                                code = this.SetItemStateIntern(i, (Byte)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, 0, (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, false);
                            }
                        }
                        objFbInstanceDataInstance.CloseInstance(null, null);
                    }
                }
                catch (NullReferenceException) { code = GeneralCodes.E_POINTER; }
                catch (System.IO.IOException) { code = GeneralCodes.E_POINTER; }
                // Only S_OK keeps the stored file name; any other code clears it by putting a null
                // string.
                if (code != GeneralCodes.S_OK)
                {
                    code = PutString(iAppletItemHandle, null, false, true);
                    code = GeneralCodes.AIM_E_SAVE2DB;
                }
                else
                    code = this.CheckSetPrivateDirty();
            }
            return code;
        }

        /// <summary>
        /// Writes one item to instance data in the same format as SaveToDataBase and marks it clean
        /// to file. A negative handle is traced and returns S_OK without writing; handle 0 passes
        /// this check.
        /// </summary>
        internal GeneralCodes SaveParameterToDataBase(Int32 iObjectHandle)
        {
            if (iObjectHandle < 0)
            {
                AppletHelper.objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Debug, "Can not perform SaveParameterToDataBase operation as the handle is not correct ");
                return GeneralCodes.S_OK;
            }
            GeneralCodes code = GeneralCodes.E_POINTER;
            Int32 iAppletItemHandle = 0;
            try
            {
                if (this.blnFdtLocked)
                {
                    code = GeneralCodes.FDT_E_DATA_LOCKED;
                }
                else
                {
                    Boolean bFounded = false;
                    String strFileName = String.Empty;
                    code = this.FindItemByName("&&private_PM&&FileName", out iAppletItemHandle, ref bFounded);
                    code = this.GetStringIntern(iAppletItemHandle, ref strFileName, AccessIdx.VALUE_IDX, false);
                    strFileName = strFileName + '\0';

                    try
                    {
                        this.objAppletReference.objFbInstanceData.OpenInstance(null, "w", ref strFileName);
                    }
                    catch (NullReferenceException) { return GeneralCodes.E_POINTER; }
                    catch (System.IO.IOException) { return GeneralCodes.E_POINTER; }

                    // This sequence must always performed, to be sure, that there is already an valid "current state" 
                    // in the private Item.

                    code = this.PutString(iAppletItemHandle, strFileName, false, true);
                    Int32 iCurrSrc = 0;
                    // The current source decides below whether an item with the parameterize flag
                    // is written.
                    code = this.GetUIntIntern(this.intCurrentSourceHandle, ref iCurrSrc, AccessIdx.VALUE_IDX, false);
                    if ((((Int32)Flags.Flags_Save) & this.objAppletItemCollection.lstAppletItems[iObjectHandle].AppletItemFlags) > 0)
                    {
                        // parameter type items are not written while the current source is 2
                        if ((((Int32)Flags.Flags_ParameterizeData) & this.objAppletItemCollection.lstAppletItems[iObjectHandle].AppletItemFlags) <= 0 || iCurrSrc != 2)
                        {
                            FdtParameter fdtParamInfo = new FdtParameter();
                            IItem item = this.objAppletItemCollection.lstAppletItems[iObjectHandle];
                            fdtParamInfo.mName = item.ItemName;
                            String strValue = String.Empty;
                            code = this.objAppletItemCollection.lstAppletItems[iObjectHandle].GetValueAsString(ref strValue, AccessIdx.VALUE_IDX, true);
                            Int32 iitmState = 0;
                            code = this.GetAppletItemState(iObjectHandle, ref iitmState);
                            if ((((Int32)AppletItemState.APPLETITEM_STATE_INVALID) & iitmState) > 0) // Invalid
                                strValue = strValue + "\t" + "Valid:" + "false";

                            if ((((Int32)AppletItemState.APPLETITEM_STATE_PROTECT) & iitmState) > 0) // Protected
                                strValue = strValue + "\t" + "ProtCnt:" + this.objAppletItemCollection.lstAppletItems[iObjectHandle].Protect.ToString(this.objCulture);
                            fdtParamInfo.mValue = strValue;
                            try
                            {
                                this.objAppletReference.objFbInstanceData.WriteParameterInfo(null, String.Empty, fdtParamInfo);
                                // Only an item that was actually written is marked clean to file,
                                // by setting its raw SUPPRESS_BUSINESS_RULE bit.
                                code = this.SetItemStateIntern(iObjectHandle, (byte)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, 0, (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, false);
                            }
                            catch (NullReferenceException) { code = GeneralCodes.E_POINTER; }
                            catch (System.IO.IOException) { code = GeneralCodes.E_POINTER; }
                        }
                    }
                    this.objAppletReference.objFbInstanceData.CloseInstance(null, String.Empty);
                }
                // Any code other than S_OK, including FDT_E_DATA_LOCKED from the lock check, leads
                // to the file-name reset and AIM_E_SAVE2DB.
                if (code != GeneralCodes.S_OK)
                {
                    code = this.PutString(iAppletItemHandle, String.Empty, false, true);
                    code = GeneralCodes.AIM_E_SAVE2DB;
                }
            }
            catch (NullReferenceException)
            {
            }
            return code;
        }

        /// <summary>
        /// Same Double-to-Single narrowing as GetFloat; the output is written only for a valid
        /// handle.
        /// </summary>
        internal GeneralCodes GetFloatIntern(Int32 iAppletItemHandle, ref Single sngReturnValue, AccessIdx enmIdx, Boolean bIntern)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                Double dblReturnValue = 0;
                GeneralCodes code = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetFloat(ref dblReturnValue, enmIdx, bIntern);
                sngReturnValue = Convert.ToSingle(dblReturnValue); return code;
            }
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        internal GeneralCodes GetDoubleIntern(Int32 iAppletItemHandle, ref Double sngReturnValue, AccessIdx enmIdx, Boolean bIntern)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                return this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetDouble(ref sngReturnValue, enmIdx, bIntern);
            }
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        internal GeneralCodes GetBCDIntern(Int32 iAppletItemHandle, ref UInt32 uiReturnValue, AccessIdx enmIdx, Boolean bInternal)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
                return this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetBCD(ref uiReturnValue, enmIdx, bInternal);
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        /// <summary>
        /// The value is read into a local and copied out only for a valid handle, so the caller's
        /// variable keeps its old content otherwise.
        /// </summary>
        internal GeneralCodes GetUIntIntern(Int32 iAppletItemHandle, ref Int32 dblReturnValue, AccessIdx enmIdx, Boolean bIntern)
        {
            Int32 iReturnValue = 0;
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                GeneralCodes code = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetUInt(ref iReturnValue, enmIdx, bIntern);
                dblReturnValue = iReturnValue;
                return code;
            }
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        /// <summary>
        /// The Int16 from the item is widened to Int32, so -5 stays -5.
        /// </summary>
        internal GeneralCodes GetIntIntern(Int32 iAppletItemHandle, ref Int32 iReturnValue, AccessIdx enmIdx, Boolean bIntern)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                Int16 iIntReturnValue = 0;
                GeneralCodes code = this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetInt(ref iIntReturnValue, enmIdx, bIntern);
                iReturnValue = iIntReturnValue; return code;
            }
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }
        internal GeneralCodes GetStringIntern(Int32 iAppletItemHandle, ref String sValue, AccessIdx enmIdx, Boolean bIntern)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                return this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetString(ref sValue, enmIdx, bIntern);
            }
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        internal GeneralCodes GetOctetsIntern(Int32 iAppletItemHandle, ref Byte[] bArrValue, AccessIdx enmIdx, Boolean bIntern)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                return this.objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetOctets(ref bArrValue, enmIdx, bIntern);
            }
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        internal GeneralCodes GetPCAIntern(Int32 iAppletItemHandle, ref Byte[] bArrValue, AccessIdx enmIdx, Boolean bIntern)
        {
            if (iAppletItemHandle > 0 && iAppletItemHandle < objAppletItemCollection.lstAppletItems.Count)
            {
                return objAppletItemCollection.lstAppletItems[iAppletItemHandle].GetPCA(ref bArrValue, enmIdx, bIntern);
            }
            return GeneralCodes.AIM_E_ITEM_NOT_EXIST;
        }

        #endregion

        #region IView Member

        /// <summary>
        /// The manager sits in the view table through IView; Destroy, Hide and Show do nothing and
        /// report S_OK.
        /// </summary>
        ViewResult IView.Destroy()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Receives changes of the private items the manager registered at, told apart by the user
        /// long. Each case caches the new value; for current source, lock, OEM service and user
        /// level, a real change, found by comparing with the old value, is re-sent for every item
        /// handle from 1 up, since the derived state depends on these values. Notifications
        /// carrying FIRST_NOTIFY or CHANGE_CURRENT_SOURCE only update the cache.
        /// </summary>
        ViewResult IView.NotifyChanged(Int32 lAppletItemHandle, Boolean bShadowValue, Int32 lStateInfo, Int32 lUserlong)
        {
            Int32 i = 0; Int32 iOldValue = 0;
            GeneralCodes returncode = GeneralCodes.E_POINTER;
            Int32 iCount = 0;
            Boolean blnValue = false;
            Boolean blnOldValue = false;
            switch (lUserlong)
            {
                case UL_PRIVATE_CURRENT_SOURCE:
                    returncode = this.GetUIntIntern(lAppletItemHandle, ref i, AccessIdx.VALUE_IDX, false);
                    this.enmCurrentSource = (AppletItemState)i;
                    // The re-send passes view handle 0, so for each item only the view in slot 0
                    // is notified, with CHANGE_CURRENT_SOURCE in the state.
                    if ((((Int32)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY | (Int32)AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE) & lStateInfo) == 0)
                    {
                        returncode = this.GetUIntIntern(lAppletItemHandle, ref iOldValue, AccessIdx.OLD_VALUE_IDX, false);
                        if (i != iOldValue)
                        {
                            // Starts at 1 to skip the placeholder slot.
                            for (iCount = 1; iCount < this.objAppletItemCollection.lstAppletItems.Count; iCount++)
                                returncode = this.NotifyViews(iCount, false, (Int32)AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE, false, 0, 0, false);
                        }
                    }
                    break;
                case UL_PRIVATE_FDT_LOCK:
                    returncode = this.GetBooleanIntern(lAppletItemHandle, ref blnValue, AccessIdx.VALUE_IDX, false);
                    this.blnFdtLocked = blnValue;
                    if ((((Int32)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY | (Int32)AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE) & lStateInfo) == 0)
                    {
                        returncode = this.GetBooleanIntern(lAppletItemHandle, ref blnOldValue, AccessIdx.OLD_VALUE_IDX, false);
                        // As with the current source, view handle 0 limits the re-send to slot 0;
                        // the ex-only flag plays no part on that single-view path.
                        if (blnValue != blnOldValue)
                        {
                            for (iCount = 1; iCount < this.objAppletItemCollection.lstAppletItems.Count; iCount++)
                                returncode = this.NotifyViews(iCount, false, (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, true, 0, 0, false);
                        }
                    }
                    break;
                case UL_PRIVATE_OEMSERVICE:
                    {
                        returncode = this.GetUIntIntern(lAppletItemHandle, ref i, AccessIdx.VALUE_IDX, false);
                        this.enmOEMService = (OEMService)i;
                        returncode = this.GetUIntIntern(lAppletItemHandle, ref iOldValue, AccessIdx.OLD_VALUE_IDX, false);
                        // When the value goes from 1 to 2, the stored password is read and the
                        // password dialog shown; after a successful entry the numeric value of
                        // SV4USER.PLANNINGENGINEER is put into this same item as an internal put.
                        if (2 == i && 1 == iOldValue)
                        {
                            String strPwd = String.Empty;
                            Int32 iHandle = 0; Boolean bnFounded = false;
                            returncode = FindItemByName("&&private&&Pwd", out iHandle, ref bnFounded);
                            if (returncode == GeneralCodes.S_OK && bnFounded)
                            {
                                returncode = GetStringIntern(iHandle, ref strPwd, AccessIdx.VALUE_IDX, false);
                                if (returncode == GeneralCodes.S_OK)
                                {
                                    ICPwdDlg objDlg = new PwdDlg();
                                    returncode = objDlg.EnterPassword(ref strPwd, (Int32)SV4USER.PLANNINGENGINEER);
                                    if (returncode == GeneralCodes.S_OK)
                                        returncode = this.PutUInt(lAppletItemHandle, (Int32)SV4USER.PLANNINGENGINEER, false, true, false);
                                }
                            }
                        }
                        {
                            // Read again because the put above may have changed the item; the
                            // cached value and the change check use the fresh value.
                            returncode = GetUIntIntern(lAppletItemHandle, ref i, AccessIdx.VALUE_IDX, false);
                            this.enmOEMService = (OEMService)i;
                            if ((((Int32)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY | (Int32)AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE) & lStateInfo) == 0)
                            {
                                returncode = this.GetUIntIntern(lAppletItemHandle, ref iOldValue, AccessIdx.OLD_VALUE_IDX, false);
                                if (i != iOldValue)
                                {
                                    for (iCount = 1; iCount < this.objAppletItemCollection.lstAppletItems.Count; iCount++)
                                        returncode = this.NotifyViews(iCount, false, (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, true, 0, 0, false);
                                }
                            }
                        }
                        break;
                    }
                case UL_PRIVATE_USERLEVEL:
                    returncode = this.GetUIntIntern(lAppletItemHandle, ref i, AccessIdx.VALUE_IDX, false);
                    this.enmUserLevel = (SV4USER)i;
                    if ((((Int32)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY | (Int32)AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE) & lStateInfo) == 0)
                    {
                        returncode = this.GetUIntIntern(lAppletItemHandle, ref iOldValue, AccessIdx.OLD_VALUE_IDX, false);
                        if (i != iOldValue)
                        {
                            for (iCount = 1; iCount < this.objAppletItemCollection.lstAppletItems.Count; iCount++)
                                returncode = this.NotifyViews(iCount, false, (Int32)AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE, true, 0, 0, false);
                        }
                    }
                    break;
                case UL_PRIVATE_LANGUAGECODE:
                    returncode = this.GetUIntIntern(lAppletItemHandle, ref i, AccessIdx.VALUE_IDX, false);
                    // Code 0 and the code already in use are ignored; any other code builds a new
                    // CultureInfo for later formatting and parsing in this class.
                    if ((i != 0) && (i != intCountryCode))
                    {
                        intCountryCode = i;
                        this.objCulture = new CultureInfo(i);
                    }
                    break;
            }

            // The result reflects only the last call of the chosen case; a user long that matches
            // no case returns E_FAIL.
            if (returncode == GeneralCodes.S_OK)
                return ViewResult.S_OK;

            return ViewResult.E_FAIL;
        }

        /// <summary>
        /// Called when the manager itself is registered as a view, with its slot as handle. It
        /// registers at the five private items with their user-long tags, finds the handles of the
        /// private Dirty, ActiveForms, Message and ParametersModified items, and, when any item has
        /// flag 0x80, puts 1 into the OEM service item. Since each registration flushes the
        /// previous pending one, the first four registrations have their first notification sent
        /// before this returns. The result is that of the last step only.
        /// </summary>
        ViewResult IView.SetAppletItemManagRef(Int32 lViewHandle, IAppletItemManager clsAppletIItemManager)
        {
            Boolean bFounded = false;
            Int32 iAppletItemHandle = 0;
            Int32 iAppletItemHandlePrivOEMService = 0;
            Int32 iAppletItemHandlePrivUserLevel = 0;
            Int32 iAppletItemHandlePrivCountryCode = 0;
            GeneralCodes returncode = this.RegisterViewAtAppletItemIntern("&&private&&CurrentSource", false, lViewHandle,
                  ref this.intCurrentSourceHandle, AppletItemManager.UL_PRIVATE_CURRENT_SOURCE, 0);
            returncode = this.RegisterViewAtAppletItemIntern("&&private_Fdt&&Locked", false, lViewHandle,
                        ref iAppletItemHandle, AppletItemManager.UL_PRIVATE_FDT_LOCK, 0);
            returncode = this.RegisterViewAtAppletItemIntern("&&private&&OEMService", false, lViewHandle,
                         ref iAppletItemHandlePrivOEMService, AppletItemManager.UL_PRIVATE_OEMSERVICE, 0);
            returncode = this.RegisterViewAtAppletItemIntern("&&private&&UserLevel", false, lViewHandle,
                         ref iAppletItemHandlePrivUserLevel, AppletItemManager.UL_PRIVATE_USERLEVEL, 0);
            returncode = this.RegisterViewAtAppletItemIntern("&&private&&CountryCode", false, lViewHandle,
                         ref iAppletItemHandlePrivCountryCode, AppletItemManager.UL_PRIVATE_LANGUAGECODE, 0);
            returncode = this.FindItemByName("&&private&&Dirty", out this.intPrivateDirtyHandle, ref bFounded);
            returncode = this.FindItemByName("&&private_FDT&&ActiveForms", out this.intActiveFormsHandle, ref bFounded);
            returncode = this.FindItemByName("&&private&&Message", out this.intPrivateMessageHandle, ref bFounded);
            returncode = this.FindItemByName("&&private&&ParametersModified", out this.intPrivateParametersModifiedHandle, ref bFounded);
            // Reset because the lookups above may have set it to true.
            bFounded = false;
            foreach (AppletItem objItems in this.objAppletItemCollection.lstAppletItems)
            {
                if ((0x80 & objItems.AppletItemFlags) > 0)
                {
                    bFounded = true; break;
                }
            }
            if (bFounded)
                returncode = this.PutUInt(iAppletItemHandlePrivOEMService, 1, false, true, false);

            if (returncode == GeneralCodes.S_OK)
                return ViewResult.S_OK;
            else
                return ViewResult.E_FAIL;
        }

        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases only the timer; items and views are released by Destroy.
        /// </summary>
        public void Dispose()
        {
            if (this.objTimer != null)
            {
                this.objTimer.Dispose();
                this.objTimer = null;
            }
        }


        #endregion
    }
}
