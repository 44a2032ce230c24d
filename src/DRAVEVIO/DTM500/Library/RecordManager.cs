/*
 * Keeps the device records, drives their cyclic polling and relays read, write, connect and
 * disconnect traffic between them and the communication server. Records are created through
 * AddOneEntryToEnd and finished by SecondInit, which also looks up the private connect-state and
 * comm-error applet items that later calls rely on. SetCServer must register this object as the
 * response sink before Connect, because AddClient fills the key parameter list that Connect and
 * ConnectResponse read. A timer callback takes the most overdue entry of the timed request list,
 * moves it to its new place and calls NotifyChanged, which asks the record what to send and issues
 * the request. Responses come back through the ICServerResponse methods and are matched to records
 * by transaction number, with one slot holding a response that arrives before its request was
 * registered.
 */
namespace DRAVEVIO.DTM500.Library
{

using System;
using System.Runtime.InteropServices;
using DRAVEVIO.DTM500.Library;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Timers;



    /// <summary>
    /// RecordManager class which manages all the records, records cycle time, CServer calls...
    /// </summary>
internal class RecordManager : Manager, ICServerResponse, IView, IDisposable
{

    /// <summary>
    /// Disconnect reason codes compared with bytReason in DisConnectIndication; of these, only the
    /// timeout and communication-failure codes are tested there.
    /// </summary>
    private const int CSV_E_DISCONNECTED = 0x1;

    private const int CSV_E_TIMEOUT = 0x2;

    private const int CSV_E_CSV_USER = 0x3;

    private const int CSV_E_COM_FAILED = 0x4;

    /// <summary>
    /// Kind of response held in objResponseType: none, read or write. NotifyChanged consumes a held
    /// response only when its kind matches the request just sent, and then resets it to
    /// CONST_NO_RESP.
    /// </summary>
    private const byte CONST_NO_RESP = 0x0;

    private const byte CONST_READ_RESP = 0x1;

    private const byte CONST_WRITE_RESP = 0x2;

    /// <summary>
    /// Seconds in one day (86400). Request times are seconds since midnight. This value is
    /// subtracted from them at a day change or after the poll list is edited. It also marks the
    /// bound between entries still waiting for their first poll and the rest.
    /// </summary>
    private const int MAX_TIMER_VAL = (60 * 60 * 24);

    /// <summary>
    /// Texts stored in the comm-error applet item by DisConnectIndication for a timeout or a
    /// communication failure.
    /// </summary>
    private const string TIMEOUTERROR = "CSV_E_TIMEOUT";

    private const string COMFAILED = "CSV_E_COM_FAILED";

    /// <summary>
    /// Priority of a record with no special priority. SortPollList only moves a request past others
    /// when its priority differs from this value, and SetConnectState resets every record with it.
    /// </summary>
    internal const int DEFAULT_PRIORITY = 10;


    private const int PRIORITY_2 = 2;
    private const int PRIORITY_3 = 3;
    private const int PRIORITY_4 = 4;

    /// <summary>
    /// Thresholds in seconds for SortPollList. A polled request of the first priority moves ahead
    /// of a queued request of the second priority while its own previous update time minus that
    /// request's last update time stays above the value. For example, with -3, priority 2 last
    /// updated at 100 passes priority 3 last updated at 102 (difference -2), but not one updated at
    /// 104 (difference -4).
    /// </summary>
    private const int DIFF_FACTOR_PRIORITY_2_PRIORITY_3 = -3;
    private const int DIFF_FACTOR_PRIORITY_2_PRIORITY_4 = -6;
    private const int DIFF_FACTOR_PRIORITY_2_PRIORITY_DEFAULT = -8;
    private const int DIFF_FACTOR_PRIORITY_3_PRIORITY_4 = -2;
    private const int DIFF_FACTOR_PRIORITY_3_PRIORITY_DEFAULT = -4;
    private const int DIFF_FACTOR_PRIORITY_4_DEFAULT = -2;

    /// <summary>Result code when no communication server is available.</summary>
    private const int RETURN_NO_CSERVER = unchecked((int)0x80480000);

    /// <summary>Result code when a read record could not be added.</summary>
    private const int RETURN_ADD_READ_RECORD_FAILED = unchecked((int)0x80450002);

    /// <summary>Result code for an unknown request handle.</summary>
    private const int RETURN_INVALID_ARG = unchecked((int)0x80070057);

    /// <summary>Result code when writing is locked by the frame application.</summary>
    private const int RETURN_RECORD_FDT_LOCK = unchecked((int)0x80043002);

    /// <summary>Mask of the function info bits in the state info.</summary>
    private const int UPDATE_FUNC_INFO_MASK = 0xC;

    /// <summary>View result for a failed notification.</summary>
    private const int VIEW_RESULT_NOK = 1;


    /// <summary>
    /// Key parameter names filled by the server in AddClient. Connect sends one value per name, and
    /// ConnectResponse expects device info with the same bounds.
    /// </summary>
    private string[] strArrCSV_KeyParamList;

    /// <summary> to access the functions and associated information of Applet</summary>
    private Applet objAppletRef;

    /// <summary>
    /// Class of RequestType
    /// Specifies the request type.
    /// </summary>
    private class RequestType
    {
        /// <summary>Record Control Handle</summary>
        internal int iRecordControlHandle = 0;

        /// <summary>Record Sate Handle</summary>
        internal int iRecordStateHandle = 0;

        /// <summary>Last Time of the request processed</summary>
        internal double fltLastUpdateTime;

        /// <summary>Cyclic time</summary>
        internal int iCycleTime = 0;

        /// <summary>Priority of the request</summary>
        internal int intPriority;
    }

    /// <summary>
    ///     Class of ResponseType
    ///     Specifies the response type.
    /// </summary>
    private class ResponseType
    {
        /// <summary>Result</summary>
        internal int iResult = 0;

        /// <summary>Response Data</summary>
        internal int[] iArrRespData = new int[0];

        /// <summary>Data that is read or written</summary>
        internal int[] iArrData = new int[0];

        /// <summary>Response Length</summary>
        internal byte bytRespLen = 0x0;

        /// <summary>
        /// Length of the data part passed to the record's ReadResponse when a held read response is
        /// consumed; held write responses store 0.
        /// </summary>
        internal byte bytDataLen = 0x0;

        /// <summary>Response Type - Read or Write</summary>
        internal byte bytRespType = 0x0;

        /// <summary> contains a transaction number of the request</summary>
        internal int iTransActionNumber = 0;

        /// <summary>
        /// Arrival time of the held response. Its start value is today's midnight, so a request
        /// sent later in the day compares as newer and is registered normally.
        /// </summary>
        internal DateTime respTime = DateTime.Today;

    }

    /// <summary>Response received before its request was registered.</summary>
    private ResponseType objResponseType;

    /// <summary> list of Records</summary>
    private List<Record> lstRecords;


    /// <summary>
    /// Handle of the private applet item holding the communication error text; it is found in
    /// SecondInit and cleared at each connect and disconnect.
    /// </summary>
    private int intCommErrorApplItmHandle = 0;

    /// <summary>
    /// Handle of the private applet item holding the connect state as a RecordState value, found in
    /// SecondInit. SetConnectState writes it; CyclicEnable and RunningCyclics read it.
    /// </summary>
    private int intConnectStateApplItmHandle = 0;

    private object objCserverClientHandle = null;

    /// <summary>
    /// Poll list of cyclic requests. SortPollList keeps polled entries ordered by next due time
    /// (last update plus cycle time), and never-polled entries are inserted ahead of them.
    /// TimerCallback locks on this list.
    /// </summary>
    private List<RequestType> lstTimedRequests;

    /// <summary>A description record for the timer and its associated information.</summary>
    private System.Timers.Timer objTimer = null;

    /// <summary>
    /// View handle received through IView.SetAppletItemManagRef and passed to every record in
    /// SecondInit.
    /// </summary>
    private int intViewHandle = 0;

    /// <summary>
    /// Clock time, in seconds since midnight, of the previous SortPollList run. A smaller current
    /// time means a new day. SetCyclicRequestForAppletItem sets 87400, above any time of day, to
    /// force the interval to be recomputed on the next run.
    /// </summary>
    private double dblOldTime;

    /// <summary>
    /// Maps the transaction number of each sent read or write request to the index of its record,
    /// until the response removes it.
    /// </summary>
    private Dictionary<int, int> objDictRunningRequests;

    #region Attributes to Store ReadArguments with a key string,if any other variable registered to same module.
    //only one Variable is considered to be enough for do ReadRecordValue.
    private Dictionary<string, int> objReadRecordForAppletItem = new Dictionary<string, int>();
    #endregion


    string[] arrstrReadLock = new string[2] { "1", "2" };

    /// <summary>
    /// Interface to the Communication Server.
    /// Use this interface to send requests
    /// </summary>
    private ICServerRequest objICServerRequest;

    /// <summary>
    /// Interface to the Communication Server.
    /// Use this interface to receive notifications.
    /// </summary>
    private ICServerResponse objCServerResponse;

    /// <summary>string contains the component name.</summary>
    private string strComponentName = "DTGSVApplet - RecordManager";

    /// <summary> dictionary of Record Item Names andthe Index</summary>
    private Dictionary<string, int> objDictHandleNameCol;

    /// <summary> Object of AppletItemManager</summary>
    private AppletItemManager objAppItemManger;

    /// <summary>
    /// Initializes a new instance of the <see cref="RecordManager"/> class.
    /// </summary>
    internal RecordManager()
    {
        // Index 0 holds a placeholder record, so real records start at 1; NotifyChanged ignores
        // index 0.
        this.lstRecords = new List<Record>();
        this.lstRecords.Add(new Record());
        // Keys are upper-case record names; values are indexes into lstRecords.
        this.objDictHandleNameCol = new Dictionary<string, int>();
        lstTimedRequests = new List<RequestType>();
        objResponseType = new ResponseType();
        objDictRunningRequests = new Dictionary<int, int>();
    }

    /// <summary>
    /// The Property to set specific instance for the AppletItemManager.
    /// </summary>
    internal AppletItemManager AppItemManager
    {
        // Given to each record created in AddOneEntryToEnd and used for all applet item lookups,
        // so it must be set before records are added or SecondInit runs.
        set { this.objAppItemManger = value; }
    }

    #region Interfaces of Manager

    /// <summary>
    /// Find the Item 
    /// </summary>
    /// <param name="sItemName">Name of the Item, that isto be searched and the return Item index(i.e el,no of the array)</param>
    /// <param name="iIndex">Item index which found from the search.</param>
    /// <returns>GeneralCodes type of return value</returns>
    internal override GeneralCodes FindItem(// Handle(if found), =(-1) if not found
       string sItemName,

      out int iIndex)
    {
        // iIndex stays -1 unless the name is found. The lookup is case-insensitive because keys
        // are stored upper case.
        iIndex = -1;

        try
        {

            if (!objDictHandleNameCol.TryGetValue(sItemName.ToUpper(), out iIndex))
            {
                iIndex = -1;
            }

            // A missing name still returns S_OK with iIndex -1, so callers must test the index,
            // not only the code.
            return GeneralCodes.S_OK;
        }
        catch (ArgumentNullException)
        {
            return unchecked(GeneralCodes.E_FAIL);
        }
    }

    /// <summary>
    /// Releases the occupied memory.
    /// </summary>
    internal override void Destroy()
    {
        // Removes this object as server client and sets the connect state to not connected before
        // the records go away.
        this.SetCServer(null);
        // Clears every record, the placeholder at index 0 included.
        lstRecords.Clear();
        if (objTimer != null)
        {
            objTimer.Dispose();
        }

    }

    /// <summary>
    /// indexer to get and set the items to and from record list.
    /// </summary>
    internal override IItem this[int iIndex]
    {
        get
        {
            // An index outside the list throws ArgumentOutOfRangeException; index 0 returns the
            // placeholder record.
            return lstRecords[iIndex];
        }
        set
        {
            // An existing index is replaced and the end is appended to, so the indexes stored in
            // the name dictionary stay right. The key is upper case, as FindItem uses.
            if (iIndex < lstRecords.Count)
            {
                lstRecords[iIndex] = (Record)value;
            }
            else
            {
                // List.Insert accepts only iIndex equal to Count here; a larger index throws
                // ArgumentOutOfRangeException before the dictionary is touched.
                lstRecords.Insert(iIndex, (Record)value);
            }
            this.objDictHandleNameCol[value.ItemName.ToUpper()] = iIndex;

        }
    }

    /// <summary>
    /// Number of items in the Record dictionary
    /// </summary>
    /// <returns>Number of Item in the List</returns>
    internal override int ItemCount
    {
        get
        {
            int iResult = 0;
            iResult = this.lstRecords.Count;
            return iResult;
        }
    }

    /// <summary>
    /// The property to set known instance of Applet.
    /// </summary>
    internal override Applet AppletInstance
    {
        set
        {
            objAppletRef = value;
            if (objAppletRef != null)
            {
                // Registers this manager as a view, so applet item changes reach
                // IView.NotifyChanged.
                objAppletRef.AppletItemManagerInstance.fncRegisterView(this);
            }
        }
    }


    /// <summary>
    /// Add the Item at the End in the List
    /// </summary>
    /// <param name="iDdmHandle">The handle value is returned.</param>
    /// <returns>Adding an Item to the list.</returns>
    internal override GeneralCodes AddOneEntryToEnd(int iDdmHandle)
    {
        try
        {
            IItem clsRecord = new Record();
            ((Record)clsRecord).AppItemManager = objAppItemManger;
            // The record reads its definition from the DDM handle. Its result code is returned as
            // it is, and the record is added to the list even when that code is not S_OK.
            GeneralCodes msgCode = clsRecord.InitFromDDM(iDdmHandle);
            this.lstRecords.Add((Record)clsRecord);
            // The new index is Count - 1. A second record with the same upper-case name makes Add
            // throw ArgumentException, and E_FAIL is returned after the record is already in the
            // list.
            this.objDictHandleNameCol.Add(clsRecord.ItemName.ToUpper(), this.lstRecords.Count - 1);
            return msgCode;
        }
        catch (NullReferenceException)
        {
            return unchecked(GeneralCodes.E_FAIL);
        }
        catch (ArgumentNullException)
        {
            return unchecked(GeneralCodes.E_FAIL);
        }
        catch (ArgumentException)
        {
            return unchecked(GeneralCodes.E_FAIL);
        }
    }

    /// <summary>
    ///For internal use its second initilization
    /// </summary>
    internal override GeneralCodes SecondInit()
    {
        bool bFlagVariable = false;
        GeneralCodes msgCode = unchecked(GeneralCodes.E_FAIL);
        int iArrayPos = 0;

        // Each record gets its list position, the placeholder at 0 included, along with the view
        // handle and applet. The first result that is not S_OK ends the method with E_FAIL.
        foreach (Record item in this.lstRecords)
        {
            try
            {
                // A record that throws NullReferenceException leaves msgCode at its previous
                // value. It therefore fails the loop only when it is the first record, where
                // msgCode is still E_FAIL.
                msgCode = ((IItem)item).SecondInit(
                    iArrayPos++,
                    intViewHandle,
                    objAppletRef);

            }
            catch (NullReferenceException)
            {
            }

            if (msgCode != GeneralCodes.S_OK)
            {
                return unchecked(GeneralCodes.E_FAIL);
            }
        }

        // Both private items must exist. Their handles are used by every later connect-state and
        // error-text update.
        msgCode = objAppItemManger.FindItemByName("&&private&&Connect", out intConnectStateApplItmHandle, ref bFlagVariable);
        if (msgCode != GeneralCodes.S_OK)
        {
            return unchecked(GeneralCodes.E_FAIL);
        }

        msgCode = objAppItemManger.FindItemByName("&&private&&CommErrorCause", out intCommErrorApplItmHandle, ref bFlagVariable);
        if (msgCode != GeneralCodes.S_OK)
        {
            return unchecked(GeneralCodes.E_FAIL);
        }

        return msgCode;
    }

    #endregion

    /// <summary>
    /// Initializing the Record Manager from DDl Manger.
    /// </summary>
    internal GeneralCodes InitFromDDM()
    {
        GeneralCodes msgCode = GeneralCodes.S_OK;
        // Runs the two-argument InitFromDDM with "RECORD" and the applet, then SecondInit; a
        // failure in either returns E_FAIL.
        msgCode = this.InitFromDDM("RECORD", objAppletRef);
        if (msgCode != GeneralCodes.S_OK)
        {
            return unchecked(GeneralCodes.E_FAIL);
        }

        if (msgCode == GeneralCodes.S_OK)
        {
            msgCode = SecondInit();
        }
        if (msgCode != GeneralCodes.S_OK)
        {
            return unchecked(GeneralCodes.E_FAIL);
        }
        return msgCode;
    }

    /// <summary>
    /// Cyclic Requests are enabled or not.
    /// </summary>
    internal bool CyclicEnable
    {

        // Setting true keeps polling only if the connect state item reads connected and
        // SearchActiveSequenceHandle(true) returns 0 or less. Otherwise, and whenever false is
        // set, the timer is disposed. For example, setting true while sequence handle 5 is active
        // leaves no timer.
        set
        {
            int iFlag = 0;
            bool bFlag = value;

            // With queued requests a timer is created first, so the checks below decide whether it
            // stays.
            if (lstTimedRequests.Count > 0)
            {
                if (value == true)
                {
                    TimerOp = true;
                }
            }
            if (objTimer != null)
            {
                if (true == bFlag)
                {
                    objAppletRef.AppletItemManagerInstance.GetUIntValue(intConnectStateApplItmHandle, ref iFlag);
                    bFlag = (iFlag == (int)RecordState.CONNECT_STATE_CONNECTED ? true : false);
                    if (bFlag == true)
                    {
                        bFlag = (0 >= objAppletRef.SequenceManagerInstance.SearchActiveSequenceHandle(true));
                    }
                }
                TimerOp = bFlag;
            }
        }


    }


    /// <summary>
    /// Read Record or the count of the Record for an item.
    /// </summary>
    /// <param name="sAppletItemName">AppletItems Name</param>
    /// <returns>Return the number of records</returns>
    internal int ReadRecordForAppletItem(string sAppletItemName)
    {
        try
        {
            // Returns the record index registered by AddReadRecordToAppletItem, or -1 for an
            // unknown or null name.
            if (objReadRecordForAppletItem.ContainsKey(sAppletItemName))
                return objReadRecordForAppletItem[sAppletItemName];
            else
                return -1;
        }
        catch (ArgumentNullException)
        {
            return -1;
        }
    }

    /// <summary>Delete all the records in the Cservers Queue.</summary>
    internal GeneralCodes FlushCServerQueue()
    {
        // Passes the server's result through, or returns E_FAIL when no server is set.
        if (this.objICServerRequest != null)
        {
            return this.objICServerRequest.FlushCServerQueue();
        }
        else
        {
            return unchecked(GeneralCodes.E_FAIL);
        }
    }

    /// <summary>
    /// Sets the connection to CServer.
    /// </summary>
    /// <param name="objCServer">CSever Interface</param>
    /// <returns>GeneralCodes message</returns>
    internal GeneralCodes SetCServer(ICServerRequest objCServer)
    {
        GeneralCodes msgCode = unchecked(GeneralCodes.E_FAIL);

        // Every switch first sets the state to not connected, which resets all records and stops
        // polling.
        if (this.objICServerRequest != this)
        {
            // Disconnect
            SetConnectState(RecordState.CONNECT_STATE_NOT_CONNECTED);

            // Delete current connection
            if (this.objICServerRequest != null)
            {
                // The old server drops this client before the reference is replaced; passing null
                // only disconnects.
                msgCode = objICServerRequest.RemoveClient();
                this.objICServerRequest = null;
            }

            // Create new connection
            this.objICServerRequest = objCServer;
            if (this.objICServerRequest != null)
            {
                // This object receives all server callbacks. AddClient fills
                // strArrCSV_KeyParamList by ref, and Connect depends on that list.
                objCServerResponse = this;
                msgCode = this.objICServerRequest.AddClient(
                    this.objCServerResponse,
                    ref this.strArrCSV_KeyParamList);
            }
        }

        return msgCode;
    }

    /// <summary>
    /// Method to Disconnect from CServer.
    /// </summary>
    /// <returns>GeneralCodes message</returns>
    internal GeneralCodes Disconnect()
    {
        // On success the state stays disconnecting until DisConnectResponse or
        // DisConnectIndication sets not connected. On failure it is set to not connected at once
        // below.
        SetConnectState(RecordState.CONNECT_STATE_DISCONNECTING);

        GeneralCodes msgCode = unchecked(GeneralCodes.E_FAIL);
        // Clears any earlier error text.
        msgCode = objAppItemManger.PutString(
            intCommErrorApplItmHandle,
            "",
            false,
            true);

        if (this.objICServerRequest != null)
        {
            msgCode = this.objICServerRequest.DisConnectRequest();
        }
        else
        {
            msgCode = unchecked((GeneralCodes)RETURN_NO_CSERVER);
        }

        if (msgCode != GeneralCodes.S_OK)
        {
            SetConnectState(RecordState.CONNECT_STATE_NOT_CONNECTED);
        }
        // After a disconnect, the current data source item, if present, is set back to Device.
        int iCurrentSourceItemHandle = 0;
        ((IAppletItemManager)objAppItemManger).GetItemHandle("&&private&&CurrentSource", out iCurrentSourceItemHandle);
        if (iCurrentSourceItemHandle > 0)
        {
            int iDataSource = 0;
            objAppItemManger.GetUIntIntern(iCurrentSourceItemHandle, ref iDataSource, AccessIdx.VALUE_IDX, true);
            if (iDataSource != (int)DataSource.Device)
            {
                objAppItemManger.PutUInt(iCurrentSourceItemHandle, (int)DataSource.Device, false, true, true);
            }
        }
        return msgCode;
    }


    /// <summary>
    /// Method to Connect to the CSever.
    /// </summary>
    /// <returns></returns>
    internal GeneralCodes Connect()
    {
        bool bFlag = false;
        int iConnetStateHandle = 0;
        GeneralCodes msgCode = objAppItemManger.GetUIntIntern(
            intConnectStateApplItmHandle,
            ref iConnetStateHandle,
            AccessIdx.VALUE_IDX,
            true);

        // Clears the error text and sets the state to connecting, which resets the records and
        // stops polling.
        msgCode = objAppItemManger.PutString(
            intCommErrorApplItmHandle,
            string.Empty,
            false,
            true);

        SetConnectState(RecordState.CONNECT_STATE_CONNECTING);

        if (null != this.objICServerRequest)
        {
            // The connect request is sent only when the bus address item is found and read.
            // Otherwise the result of the lookup or the read decides whether the state falls back
            // to not connected.
            msgCode = this.objAppItemManger.FindItemByName(
                "&&private_PM&&Address",
                out iConnetStateHandle,
                ref bFlag);

            if (bFlag)
            {
                string sBusAddress = string.Empty;
                msgCode = this.objAppletRef.AppletItemManagerInstance.fncGetStringValue(iConnetStateHandle, ref sBusAddress);
                if (msgCode == GeneralCodes.S_OK)
                {
                    // Builds one value per key parameter name, in the order the server gave the
                    // names. Each value is taken from the DDM general strings by that name.
                    string[] strArrParameterList = new string[this.strArrCSV_KeyParamList.Length];
                    for (iConnetStateHandle = 0; iConnetStateHandle < this.strArrCSV_KeyParamList.Length; iConnetStateHandle++)
                    {
                        string sTempVal;
                        msgCode = this.objAppItemManger.DDManagInstance.GetGeneralString(this.strArrCSV_KeyParamList[iConnetStateHandle], out sTempVal);
                        strArrParameterList[iConnetStateHandle] = sTempVal;

                    }
                    msgCode = this.objICServerRequest.ConnectRequest(sBusAddress, strArrParameterList);
                }
            }
        }
        else
        {
            msgCode = unchecked((GeneralCodes)RETURN_NO_CSERVER);
        }

        // On success the state stays connecting until ConnectResponse reports the outcome.
        if (msgCode != GeneralCodes.S_OK)
        {
            SetConnectState(RecordState.CONNECT_STATE_NOT_CONNECTED);
        }
        return msgCode;
    }

    /// <summary>
    /// Method to Set the LLI Bus Address.
    /// </summary>
    /// <returns></returns>
    internal GeneralCodes MenuSetBusAddress()
    {
        if (this.objICServerRequest != null)
        {
            // Passes the server's result through, or returns RETURN_NO_CSERVER when no server is
            // set.
            return this.objICServerRequest.MenuSetBusAddr();
        }
        else
        {
            return unchecked((GeneralCodes)RETURN_NO_CSERVER);
        }
    }

    /// <summary>
    /// Set Cyclic Request for specific Item.
    /// </summary>
    /// <param name="sAppletItemName">AppletItems Name</param>
    internal void SetCyclicRequestForAppletItem(string sAppletItemName)
    {
        try
        {
            /*********************************
             * Algorithm
             * 
             * 1. ReadRecordForAppletItem will either return -1 or the valid index.
             * 2. CalculateNewCyclicTime calculates the new cyclic time of the record.
             *     
             *     If 1 is successful then it will try to Calculate new cyclic time. i.e update of 2
             *     
             * 3. Start Removing the Request if any value exist.
             *     
             *********************************/
            RequestType clsRequest = new RequestType();

            // Only an applet item registered through AddReadRecordToAppletItem has a record. A
            // result of -1 or an out-of-range index does nothing.
            int nRecordIndex = ReadRecordForAppletItem(sAppletItemName);

            if (nRecordIndex >= 0 && nRecordIndex < lstRecords.Count)
            {

                int nOldValue = lstRecords[nRecordIndex].UpdateInterval;
                // The record recomputes its UpdateInterval. The poll list is rebuilt for it only
                // when the interval changed.
                GeneralCodes msgCode = lstRecords[nRecordIndex].CalculateNewCyclicTime(objAppletRef);
                if (nOldValue != lstRecords[nRecordIndex].UpdateInterval)
                {
                    // Disposes the timer so that polling stops while the list is edited.
                    CyclicEnable = false;
                    IItem clsItem = this.lstRecords[nRecordIndex];
                    clsRequest.iRecordControlHandle = nRecordIndex;
                    bool bNotFound = false;
                    // Looks up the record's state item, named "&&Record_State&&" plus the record
                    // name; RunningCyclics reads it.
                    objAppItemManger.FindItemByName(
                        "&&Record_State&&" + clsItem.ItemName,
                        out clsRequest.iRecordStateHandle,
                       ref bNotFound);
                    // Drops this record's existing request, searching from the end and removing at
                    // most one match.
                    int i = lstTimedRequests.Count - 1;

                    for (; i >= 0; i--)
                    {
                        if (lstTimedRequests[i].iRecordControlHandle == clsRequest.iRecordControlHandle)
                        {
                            lstTimedRequests.RemoveAt(i);
                            break;
                        }
                    }
                    clsRequest.iCycleTime = lstRecords[nRecordIndex].UpdateInterval;
                    clsRequest.intPriority = lstRecords[nRecordIndex].Priority;
                    // -86500 is below -86400 (minus MAX_TIMER_VAL), which marks the request as
                    // never polled. It also makes the request due at once.
                    clsRequest.fltLastUpdateTime = -86500;
                    // A cycle time of 0 or less leaves the record out of the list, which ends its
                    // polling.
                    if (clsRequest.iCycleTime > 0)
                    {
                        if (lstTimedRequests.Count > 0)
                        {
                            i = 0;
                            // Inserts the new request before the first entry whose last update
                            // time is -86400 or more, that is, after other never-polled requests
                            // and ahead of all polled ones. For example, with last update times
                            // -86500, 300 and 310, the new request goes to index 1.
                            while (i < lstTimedRequests.Count)
                            {
                                if (lstTimedRequests[i].fltLastUpdateTime >= (-1 * MAX_TIMER_VAL))
                                {
                                    lstTimedRequests.Insert(i, clsRequest);
                                    break;
                                }
                                else
                                {
                                    i++;
                                }
                            }
                            // Reached when every entry is never-polled. The last entry then fails
                            // the test too, so the request is appended.
                            if (i == lstTimedRequests.Count)
                            {
                                if (lstTimedRequests[i - 1].fltLastUpdateTime >= (-1 * MAX_TIMER_VAL))
                                {
                                    lstTimedRequests.Insert(i, clsRequest);
                                }
                                else
                                {
                                    lstTimedRequests.Add(clsRequest);
                                }
                            }
                        }
                        else
                        {
                            lstTimedRequests.Add(clsRequest);
                        }
                    }
                    // 87400 exceeds any time of day, so the next SortPollList treats the list as
                    // changed and recomputes the timer interval.
                    dblOldTime = 87400;
                    if (lstTimedRequests.Count > 0)
                    {
                        // The timer was disposed above, so a new one-second timer is made.
                        // CyclicEnable true then keeps it only while connected and with no active
                        // sequence.
                        if (objTimer == null)
                        {
                            objTimer = new System.Timers.Timer();
                            objTimer.Interval = 1000;
                            objTimer.Elapsed += new ElapsedEventHandler(TimerCallback);
                            objTimer.Start();
                            CyclicEnable = true;
                        }
                    }
                }
                else
                {
                    // The interval is unchanged. If the record was already polled, this makes sure
                    // a timer exists and runs, without the connect and sequence checks.
                    if (nOldValue > 0 && lstTimedRequests.Count > 0)
                    {
                        if (objTimer == null)
                        {
                            objTimer = new System.Timers.Timer();
                            objTimer.Interval = 1000;
                            objTimer.Elapsed += new ElapsedEventHandler(TimerCallback);
                            objTimer.Start();
                        }
                        else
                            if (objTimer.Enabled == false)
                            {
                                objTimer.Start();
                            }
                    }
                }
            }
        }
        catch (NullReferenceException)
        {
        }
        catch (ArgumentOutOfRangeException)
        {
        }
    }


    /// <summary>The property to set TimerOp</summary>
    internal bool TimerOp
    {
        set
        {
            // false stops, disposes and forgets the timer. true creates a started one-second timer
            // only if none exists, and leaves an existing one as it is.
            if (value == false)
            {
                if (objTimer != null)
                {
                    objTimer.Stop();
                    objTimer.Dispose();
                    objTimer = null;
                }
            }
            else if (objTimer == null)
            {
                objTimer = new System.Timers.Timer();
                objTimer.Interval = 1000;
                objTimer.Elapsed += new ElapsedEventHandler(TimerCallback);
                objTimer.Start();
            }
        }
    }


    /// <summary>
    /// A Property which contains the Running Cyclics.
    /// </summary>
    internal int RunningCyclics
    {
        get
        {
            try
            {
                int iReading = 0;
                int iMaximum = 0;
                GeneralCodes msgCode = unchecked(GeneralCodes.E_FAIL);
                int iArrStr = 0;

                // With no timer no cycles run, and 0 is returned without reading any item.
                if (objTimer != null)
                {
                    bool bArrStr = objTimer.Enabled;
                    // Stops the timer for the count. It is restarted afterwards only if the
                    // connect state item reads as true, because bArrStr's earlier Enabled value is
                    // overwritten by that read.
                    TimerOp = false;
                    for (iReading = 0; iReading < lstTimedRequests.Count; iReading++)
                    {
                        // Counts queued requests whose record state item holds a non-zero value.
                        msgCode = objAppletRef.AppletItemManagerInstance.GetUIntValue(lstTimedRequests[iReading].iRecordStateHandle, ref iMaximum);
                        if (iMaximum != 0)
                        {
                            iArrStr = iArrStr + 1;
                        }
                    }
                    msgCode = objAppletRef.AppletItemManagerInstance.fncGetBooleanValue(intConnectStateApplItmHandle, ref bArrStr);
                    TimerOp = bArrStr;
                }
                else
                {
                    return 0;
                }

                // Only the result of the last call, the connect state read, decides between -1 and
                // the count.
                if (msgCode != GeneralCodes.S_OK)
                {
                    return -1;
                }
                else
                {
                    return iArrStr;
                }
            }
            catch (NullReferenceException)
            {
                return -1;
            }
            catch (ArgumentOutOfRangeException)
            {
                return -1;
            }
        }
    }


    /// <summary>
    /// Add the record to read the Applet item.
    /// </summary>
    /// <param name="sAppletItemName">AppletItems name</param>
    /// <param name="iRecordIndex">Record Item index</param>
    /// <returns></returns>
    internal GeneralCodes AddReadRecordToAppletItem(string sAppletItemName, int iRecordIndex)
    {
        try
        {
            // The first registration for a name wins. A repeated name is ignored and still returns
            // S_OK.
            if (!objReadRecordForAppletItem.ContainsKey(sAppletItemName))
            {
                objReadRecordForAppletItem.Add(sAppletItemName, iRecordIndex);
            }
            return unchecked(GeneralCodes.S_OK);
        }
        catch (ArgumentNullException)
        {
            return unchecked((GeneralCodes)RETURN_ADD_READ_RECORD_FAILED);
        }
        catch (ArgumentException)
        {
            return unchecked((GeneralCodes)RETURN_ADD_READ_RECORD_FAILED);
        }
    }


    #region Private methods/functions ---------------------------------------


    /// <summary>
    /// Sets the state without forcing the record reset when the state is unchanged.
    /// </summary>
    private GeneralCodes SetConnectState(RecordState enmState)
    {
        return this.SetConnectState(enmState, false);
    }



    /// <summary>
    /// With bExplicit true, the records are reset and the state written even when it already holds
    /// enmState.
    /// </summary>
    private GeneralCodes SetConnectState(RecordState enmState, bool bExplicit)
    {
        try
        {
            int intNumbTemp = 0;
            GeneralCodes msgCode = objAppletRef.AppletItemManagerInstance.GetUInt(intConnectStateApplItmHandle, ref intNumbTemp, false);
            if (((int)enmState != intNumbTemp) || (true == bExplicit))
            {

                // Reset state if needed
                for (int index = 0; index < this.lstRecords.Count; index++)
                {
                    // Each record's applet items are marked not connected with the default
                    // priority, whatever the new state is.
                    this.lstRecords[index].SetAppletItemsState((int)RecordState.CONNECT_STATE_NOT_CONNECTED, RecordManager.DEFAULT_PRIORITY, 0);
                }

                // Store State 
                msgCode = objAppItemManger.PutUInt(
                    intConnectStateApplItmHandle,
                    (int)enmState,
                    false,
                    true,
                    false);
            }

            // Enable cyclic data acces if any
            bool bFlag = ((enmState == RecordState.CONNECT_STATE_CONNECTED) ? true : false);
            // Runs on every call. Connected enables polling through the CyclicEnable checks; any
            // other state disposes the timer.
            this.CyclicEnable = bFlag;

            return msgCode;
        }
        catch (NullReferenceException)
        {
            // A missing applet reference ends up here and returns E_FAIL.
            return unchecked(GeneralCodes.E_FAIL);
        }
    }


    /// <summary>Method which searches the response handle.</summary>
    private GeneralCodes GetAndRemoveResponseHandle(int ikey, ref int iHandle)
    {
        try
        {
            // Each transaction number is consumed once. An unknown number returns
            // RETURN_INVALID_ARG, which makes the response callbacks hold the response instead.
            if (objDictRunningRequests.TryGetValue(ikey, out iHandle))
            {
                objDictRunningRequests.Remove(ikey);
                return GeneralCodes.S_OK;
            }

            return unchecked((GeneralCodes)RETURN_INVALID_ARG);
        }
        catch (ArgumentNullException)
        {
            return unchecked(GeneralCodes.E_FAIL);
        }
    }

    /// <summary>
    /// Stops the timer and hands back its interval in milliseconds. Without a timer the interval is
    /// left as passed in.
    /// </summary>
    private void DisableTimer(ref double interval)
    {
        if (objTimer != null)
        {
            objTimer.Enabled = false;
            interval = objTimer.Interval;
            objTimer.Stop();
        }
    }

    /// <summary>
    /// Recreates the timer if it was disposed in the meantime, then restarts it with the given
    /// interval in milliseconds.
    /// </summary>
    private void EnableTimer(double interval)
    {
        if (objTimer == null)
        {
            objTimer = new System.Timers.Timer();
            objTimer.Elapsed += new System.Timers.ElapsedEventHandler(TimerCallback);
        }
        objTimer.Enabled = true;
        objTimer.Interval = interval;
        objTimer.Start();
    }


    /// <summary>
    /// Runs on each timer tick; System.Timers.Timer raises Elapsed on a thread-pool thread when no
    /// synchronizing object is set. Ticks are serialized by the poll list lock. Nothing is polled
    /// once the timer is gone or while a sequence is active.
    /// </summary>
    private void TimerCallback(Object sender, System.Timers.ElapsedEventArgs e)
    {
        lock (lstTimedRequests)
        {
            if (objTimer == null)
                return;

            if (objAppletRef.SequenceManagerInstance.SearchActiveSequenceHandle(false) > 0)
                return;

            SortPollList();
        }
    }

    /// <summary>
    /// Function to sort the Poll List
    /// </summary>
    private void SortPollList()
    {
        // Each run sends at most one request: it takes the head of the poll list if it is overdue,
        // moves it to its new place and notifies its record. The timer is stopped for the run and
        // restarted with the same or a recomputed interval. If an exception is caught, the restart
        // is not reached.
        try
        {
            double dblMinVal = 0;
            if (lstTimedRequests.Count > 0)
            {


                // dblMinVal takes the current interval, so that interval is reused unless it is
                // recomputed below.
                DisableTimer(ref dblMinVal);
                int j = 0;
                double dblTime = 0;
                bool bOver = false;
                RequestType clsRequest;

                // Current clock time in seconds since midnight, from 0 up to 86400.
                double dblCycleTime = DateTime.Now.TimeOfDay.TotalSeconds;
                if (dblCycleTime < dblOldTime)
                {
                    // If dblOldTime > MAX_TIMER_VAL then a new day has begun or
                    // the poll list has just been changed. In this case the
                    // interval is recalculated from the minimum cycle time.
                    if (dblOldTime > MAX_TIMER_VAL)
                    {
                        // Interval in ms = smallest cycle time in seconds × 1000 / (entries + 1),
                        // kept within 100 to 65535. For example, cycle times 5, 2 and 10 give 2000
                        // / 4 = 500 ms. Thirty entries at 1 s give 32 ms, which is raised to 100.
                        dblTime = lstTimedRequests[0].iCycleTime;
                        for (j = lstTimedRequests.Count - 1; j >= 1; j--)
                        {
                            clsRequest = lstTimedRequests[j];
                            if (dblTime > clsRequest.iCycleTime)
                                dblTime = clsRequest.iCycleTime;
                        }
                        // time for one record or group of same cycle time, in ms
                        double dblTemp = (dblTime * 1000) / (lstTimedRequests.Count + 1);
                        dblTemp = dblTemp < 100.0 ? 100.0 : dblTemp > 65535 ? 65535.0 : dblTemp;
                        dblMinVal = dblTemp;
                    }

                    // Shifts every last update time back one day so it stays comparable with the
                    // new clock. For example, a request polled at 86390 becomes -10, and with a 10
                    // s cycle it is due once the clock passes 0.
                    for (j = lstTimedRequests.Count; j >= 1; j--)
                    {
                        clsRequest = lstTimedRequests[j - 1];
                        clsRequest.fltLastUpdateTime -= MAX_TIMER_VAL;
                        lstTimedRequests[j - 1] = clsRequest;
                    }
                }

                // The head is due once its last update plus cycle time is before now; otherwise
                // nothing is sent this tick. Example: last update 100, cycle 5 and now 106 give
                // 105 < 106, so it is due.
                if (lstTimedRequests[0].fltLastUpdateTime + lstTimedRequests[0].iCycleTime < dblCycleTime)
                {
                    // Look for the first record which matches to the minimum time
                    // and stop the looking at the first record which not matches
                    dblTime = dblCycleTime + lstTimedRequests[0].iCycleTime;
                    bOver = true;

                    // Scans from the end past every entry due after the head's new due time. j
                    // stops just after the last entry due at or before it, so the list stays
                    // sorted by due time and equal times keep their order. The head at index 0 is
                    // due before now, so j is at least 1. Example: head last 0, cycle 5, then B
                    // due 7 and C due 13, now 6: the new due time is 11, C is passed and j ends at
                    // 2.
                    for (j = lstTimedRequests.Count;
                        bOver == true && j >= 1;
                        )
                    {
                        if ((lstTimedRequests[j - 1].fltLastUpdateTime +
                             lstTimedRequests[j - 1].iCycleTime) > dblTime)
                        {
                            j--;
                        }
                        else
                        {
                            bOver = false;
                        }
                    }
                    int iPriorityOfFirstRecord = lstTimedRequests[0].intPriority;
                    // A request of non-default priority may move further toward the front, past
                    // requests with larger priority numbers. The i - 1 >= 1 test keeps it behind
                    // index 1, because index 0 still holds the head itself.
                    if (iPriorityOfFirstRecord != DEFAULT_PRIORITY)
                    {
                        bOver = true;
                        int iPriorityOfRecord = 0;
                        // Compares the head's previous update time, not the new one, with each
                        // request's last update.
                        double dblTimeFirstRecord = lstTimedRequests[0].fltLastUpdateTime;
                        double dblTimeRecord = 0;
                        double dblDiff = 0;
                        int i = j;
                        for (;
                        bOver == true && i >= 1;
                        )
                        {
                            if (i - 1 >= 1)
                            {
                                iPriorityOfRecord = lstTimedRequests[i - 1].intPriority;
                                // Stops at the first request whose priority number is equal or
                                // smaller, so the priority step never passes requests of equal or
                                // higher rank.
                                if (iPriorityOfFirstRecord >= iPriorityOfRecord)
                                {
                                    bOver = false;
                                    break;
                                }
                                dblTimeRecord = lstTimedRequests[i - 1].fltLastUpdateTime;
                                dblDiff = dblTimeFirstRecord - dblTimeRecord;
                            }
                            else
                            {
                                bOver = false;
                            }
                            if (bOver == true)
                            {
                                // Each priority pair has its own threshold. For example, priority
                                // 2 against the default priority passes while the difference stays
                                // above -8 s.
                                switch (iPriorityOfFirstRecord)
                                {
                                    case RecordManager.PRIORITY_2:
                                        switch (iPriorityOfRecord)
                                        {
                                            case RecordManager.PRIORITY_3:
                                                if (dblDiff > RecordManager.DIFF_FACTOR_PRIORITY_2_PRIORITY_3)
                                                {
                                                    i--;
                                                }
                                                else
                                                {
                                                    bOver = false;
                                                }
                                                break;
                                            case RecordManager.PRIORITY_4:
                                                if (dblDiff > RecordManager.DIFF_FACTOR_PRIORITY_2_PRIORITY_4)
                                                {
                                                    i--;
                                                }
                                                else
                                                {
                                                    bOver = false;
                                                }
                                                break;
                                            case DEFAULT_PRIORITY:
                                                if (dblDiff > RecordManager.DIFF_FACTOR_PRIORITY_2_PRIORITY_DEFAULT)
                                                {
                                                    i--;
                                                }
                                                else
                                                {
                                                    bOver = false;
                                                }
                                                break;
                                        }
                                        break;
                                    case RecordManager.PRIORITY_3:
                                        switch (iPriorityOfRecord)
                                        {
                                            case RecordManager.PRIORITY_4:
                                                if (dblDiff > RecordManager.DIFF_FACTOR_PRIORITY_3_PRIORITY_4)
                                                {
                                                    i--;
                                                }
                                                else
                                                {
                                                    bOver = false;
                                                }
                                                break;
                                            case DEFAULT_PRIORITY:
                                                if (dblDiff > RecordManager.DIFF_FACTOR_PRIORITY_3_PRIORITY_DEFAULT)
                                                {
                                                    i--;
                                                }
                                                else
                                                {
                                                    bOver = false;
                                                }
                                                break;
                                        }
                                        break;
                                    case RecordManager.PRIORITY_4:
                                        if (iPriorityOfRecord == DEFAULT_PRIORITY)
                                        {
                                            if (dblDiff > RecordManager.DIFF_FACTOR_PRIORITY_4_DEFAULT)
                                            {
                                                i--;
                                            }
                                            else
                                            {
                                                bOver = false;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // j is now the final insertion index.
                        j = i;
                    }
                    // Put the record at it's final position
                    RequestType clsCurrentRequest;
                    // Sets the head's last update to now, not to its due time, inserts it at j and
                    // then removes the old head at 0. j counts the head, which RemoveAt then takes
                    // off. For example, inserting A at 2 into A,B,C gives A,B,A,C and then B,A,C.
                    clsCurrentRequest = lstTimedRequests[0];
                    clsCurrentRequest.fltLastUpdateTime = dblCycleTime;
                    lstTimedRequests.Insert(j, clsCurrentRequest);
                    lstTimedRequests.RemoveAt(0);
                    // Notify view to send a request
                    j = (int)NotifyChanged(-1, true, 0, clsCurrentRequest.iRecordControlHandle);
                }
                // Kept to detect the next day change.
                dblOldTime = dblCycleTime;
                // Restarts with the unchanged or recomputed interval.
                EnableTimer(dblMinVal);
            }
        }
        catch (Exception)
        {
        }
    }


    /// <summary>
    /// Handles both applet item changes from the view and polls from SortPollList (handle -1,
    /// shadow value, state info 0, record index as iUserlong). It acts only when the state info's
    /// function bits (mask 0xC) are clear and iUserlong is a record index from 1 to Count - 1. It
    /// returns S_OK whatever happens to the request, and VIEW_RESULT_NOK only when an exception
    /// escapes.
    /// </summary>
    private ViewResult NotifyChanged(int iAppletItemHandle, bool bShadowValue, int iStateInfo, int iUserlong)
    {
        try
        {
            RecordState enmState = RecordState.CONNECT_STATE_NOT_CONNECTED;
            GeneralCodes msgCode =
                unchecked(GeneralCodes.E_FAIL);
            int iReqHandle = 0;
            DateTime timeNull = DateTime.Now;

            int[] iArrReqData = new int[0];

            if (((iStateInfo & UPDATE_FUNC_INFO_MASK) == 0) &&
                 (iUserlong > 0) && (iUserlong < this.lstRecords.Count))
            {
                // The record decides from the change whether a read, a write or nothing is needed.
                msgCode = lstRecords[iUserlong].Notify(
                    objAppletRef,
                    iAppletItemHandle,
                    bShadowValue,
                    ref enmState);
                if (msgCode == GeneralCodes.S_OK)
                {
                    switch (enmState)
                    {
                        case RecordState.RECORD_ACTION_READ_REQ:
                            // The record builds the request data. The server sends it and returns
                            // a transaction number in iReqHandle.
                            msgCode = lstRecords[iUserlong].ReadRequest(ref iArrReqData);
                            if (this.objICServerRequest != null)
                            {
                                try
                                {
                                    // Send time, compared below with the arrival time of a held
                                    // response.
                                    timeNull = DateTime.Now;
                                    msgCode = this.objICServerRequest.ReadIORequest(ref iArrReqData, ref iReqHandle);
                                    if (msgCode == GeneralCodes.S_OK)
                                    {

                                        // The response may reach ReadResponse before the handle is
                                        // stored here, and is then held in objResponseType. A held
                                        // response with another number that arrived before sending
                                        // means no early response, so the handle is registered for
                                        // ReadResponse and the record is marked reading.
                                        if (this.objResponseType.iTransActionNumber != iReqHandle
                                            && timeNull > this.objResponseType.respTime)
                                        {
                                            // if response not received
                                            try
                                            {
                                                // A transaction number that is already registered
                                                // makes Add throw ArgumentException, and the record
                                                // then gets no reading state.
                                                this.objDictRunningRequests.Add(iReqHandle, iUserlong);
                                                msgCode = GeneralCodes.S_OK;
                                            }
                                            catch (System.ArgumentNullException)
                                            {
                                                msgCode = unchecked(GeneralCodes.E_FAIL);
                                            }
                                            catch (System.ArgumentException)
                                            {
                                                msgCode = unchecked(GeneralCodes.E_FAIL);
                                            }
                                            if (msgCode == GeneralCodes.S_OK)
                                            {
                                                msgCode = lstRecords[iUserlong].SetState(RecordState.RECORD_STATE_READING,
                                                        GeneralCodes.S_OK);
                                            }
                                        }
                                        else if (this.objResponseType.iTransActionNumber == iReqHandle &&
                                            this.objResponseType.respTime >= timeNull &&
                                            this.objResponseType.bytRespType == RecordManager.CONST_READ_RESP)
                                        {
                                            // The held response belongs to this request and
                                            // arrived after sending. It is consumed once, by
                                            // clearing its kind, and given straight to the record
                                            // after the reading state is set.
                                            this.objResponseType.bytRespType = RecordManager.CONST_NO_RESP;
                                            msgCode = lstRecords[iUserlong].SetState(RecordState.RECORD_STATE_READING,
                                                GeneralCodes.S_OK);
                                            msgCode = lstRecords[iUserlong].ReadResponse(
                                                this.objResponseType.iResult,
                                                this.objResponseType.bytRespLen,
                                                ref this.objResponseType.iArrRespData,
                                                this.objResponseType.bytDataLen,
                                                ref this.objResponseType.iArrData);
                                        }
                                        else
                                        {
                                            // Any other case, such as a held response with another
                                            // number that arrived after sending, fails the
                                            // request.
                                            msgCode = lstRecords[iUserlong].SetState(RecordState.RECORD_STATE_READ_REQUEST_FAIL,
                                                unchecked(GeneralCodes.E_FAIL));
                                        }
                                    }
                                    else
                                    {
                                        // The server's error code is kept as the record's failure
                                        // reason.
                                        msgCode = lstRecords[iUserlong].SetState(RecordState.RECORD_STATE_READ_REQUEST_FAIL, msgCode);
                                    }
                                }
                                catch (COMException)
                                {
                                    msgCode = lstRecords[iUserlong].SetState(RecordState.RECORD_STATE_READ_REQUEST_FAIL, msgCode);
                                }
                            }
                            else
                            {
                                // With no server, the record fails with RETURN_NO_CSERVER.
                                msgCode = lstRecords[iUserlong].SetState(RecordState.RECORD_STATE_READ_REQUEST_FAIL,
                                    unchecked((GeneralCodes)RETURN_NO_CSERVER));
                            }
                            break;
                        case RecordState.RECORD_ACTION_WRITE_REQ:
                            int[] iArrData = null;
                            msgCode = lstRecords[iUserlong].WriteRequest(ref iArrData);
                            if (this.objICServerRequest != null)
                            {
                                // check if fdt sets lock
                                if (this.objAppItemManger.IsFdtLocked == true)
                                {
                                    // Writes are refused while the frame application holds its
                                    // lock, with RETURN_RECORD_FDT_LOCK as the reason.
                                    msgCode = lstRecords[iUserlong].SetState(
                                        RecordState.RECORD_STATE_WRITE_REQUEST_FAIL, unchecked((GeneralCodes)RETURN_RECORD_FDT_LOCK));
                                }
                                else
                                {
                                    try
                                    {
                                        timeNull = DateTime.Now;
                                        msgCode = this.objICServerRequest.WriteIORequest(ref iArrData, ref iReqHandle);
                                        if (msgCode == GeneralCodes.S_OK)
                                        {

                                            // Same early-response handling as for reads, but a
                                            // held response counts only if it is a write response.
                                            if (this.objResponseType.iTransActionNumber != iReqHandle
                                                 && timeNull > this.objResponseType.respTime)
                                            {
                                                // if response not received
                                                try
                                                {
                                                    this.objDictRunningRequests.Add(iReqHandle, iUserlong);
                                                    msgCode = GeneralCodes.S_OK;
                                                }
                                                catch (System.ArgumentNullException)
                                                {
                                                    msgCode = unchecked(GeneralCodes.E_FAIL);
                                                }
                                                catch (System.ArgumentException)
                                                {
                                                    msgCode = unchecked(GeneralCodes.E_FAIL);
                                                }
                                                if (msgCode == GeneralCodes.S_OK)
                                                {
                                                    msgCode = lstRecords[iUserlong].SetState(RecordState.RECORD_STATE_WRITING,
                                                        GeneralCodes.S_OK);
                                                }
                                            }
                                            else if (this.objResponseType.iTransActionNumber == iReqHandle &&
                                                this.objResponseType.respTime >= timeNull &&
                                                this.objResponseType.bytRespType == RecordManager.CONST_WRITE_RESP)
                                            {
                                                this.objResponseType.bytRespType = RecordManager.CONST_NO_RESP;
                                                msgCode = lstRecords[iUserlong].SetState(RecordState.RECORD_STATE_WRITING,
                                                    GeneralCodes.S_OK);
                                                // Write responses carry no data part, so only the
                                                // result, length and response data go to the record.
                                                msgCode = lstRecords[iUserlong].WriteResponse(
                                                    this.objResponseType.iResult,
                                                    this.objResponseType.bytRespLen,
                                                    this.objResponseType.iArrRespData);
                                            }
                                            else
                                            {
                                                msgCode = lstRecords[iUserlong].SetState(RecordState.RECORD_STATE_WRITE_REQUEST_FAIL,
                                                    unchecked(GeneralCodes.E_FAIL));
                                            }
                                        }
                                        else
                                        {
                                            msgCode = lstRecords[iUserlong].SetState(RecordState.RECORD_STATE_WRITE_REQUEST_FAIL, msgCode);
                                        }
                                    }
                                    catch (COMException)
                                    {
                                        msgCode = lstRecords[iUserlong].SetState(RecordState.RECORD_STATE_WRITE_REQUEST_FAIL, msgCode);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                msgCode = lstRecords[iUserlong].SetState(RecordState.RECORD_STATE_WRITE_REQUEST_FAIL,
                                    unchecked((GeneralCodes)RETURN_NO_CSERVER));
                            }
                            break;
                    }
                }
            }

            // The request outcome is kept in the record state, not in this result.
            return (ViewResult)GeneralCodes.S_OK;
        }
        catch (Exception)
        {
            return (ViewResult)VIEW_RESULT_NOK;
        }
    }

    #endregion

    #region Interfaces of CServerResponse

    /// <summary>
    /// CServer calls if the client has been establishes a data link to a device. Or if the request 
    /// ConnectRequest is aborted.
    /// </summary>
    /// <param name="AddressInfo">Contains the bus address of Connected device.</param>
    /// <param name="objDeviceInfo">Info about connected device. string coantains VendorID, DeviceID.</param>
    /// <param name="intRespArrayData">Holds the amount of response data that matches the request</param>
    /// <param name="hResult">Result of CServer </param>
    /// <returns></returns>
    GeneralCodes ICServerResponse.ConnectResponse(
        string AddressInfo,
        object objDeviceInfo,
        ref int[] intRespArrayData,
        int hResult)
    {

        GeneralCodes msgCode = unchecked(GeneralCodes.E_FAIL);
        int iHandleData = 0;
        int iParameterNumb = 0;
        bool bItemFound = false;
        string sParameterValue = string.Empty;

        // Clears any earlier error text before the new connection details are stored.
        msgCode = objAppItemManger.PutString(
            intCommErrorApplItmHandle,
            string.Empty,
            false,
            true);

        msgCode = this.objAppItemManger.FindItemByName(
            "&&private_PM&&Address",
            out iHandleData,
            ref bItemFound);

        // The address is stored only if the private address item exists.
        if (bItemFound)
        {
            msgCode = objAppletRef.AppletItemManagerInstance.fncPutStringValue(iHandleData, AddressInfo);

        }

        try
        {
            // objDeviceInfo must be a zero-based array with one value per key parameter name. Any
            // other shape is ignored, and a cast failure or null is swallowed.
            Array arrDevInfoValues = (Array)objDeviceInfo;
            if (arrDevInfoValues.GetLowerBound(0) == 0 &&
                arrDevInfoValues.GetUpperBound(0) == strArrCSV_KeyParamList.GetUpperBound(0))
            {
                // Finds the position of the "DeviceId" name, searching from the end, and stores
                // the value at the same position into the private DeviceId item. Only the last
                // match is used.
                for (iParameterNumb = strArrCSV_KeyParamList.Length - 1; iParameterNumb >= 0; iParameterNumb--)
                {
                    if (strArrCSV_KeyParamList[iParameterNumb] == "DeviceId")
                    {
                        msgCode = objAppItemManger.FindItemByName("&&private_PM&&DeviceId", out iHandleData, ref bItemFound);
                        sParameterValue = arrDevInfoValues.GetValue(iParameterNumb).ToString();
                        msgCode = objAppItemManger.PutString(iHandleData, sParameterValue, false, true);
                        break;
                    }
                }
                // Does the same for the "VendorId" name and the private VendorId item.
                for (iParameterNumb = strArrCSV_KeyParamList.Length - 1; iParameterNumb >= strArrCSV_KeyParamList.GetLowerBound(0); iParameterNumb--)
                {
                    if (strArrCSV_KeyParamList[iParameterNumb] == "VendorId")
                    {
                        msgCode = objAppItemManger.FindItemByName("&&private_PM&&VendorId", out iHandleData, ref bItemFound);
                        sParameterValue = arrDevInfoValues.GetValue(iParameterNumb).ToString();
                        msgCode = objAppItemManger.PutString(iHandleData, sParameterValue, false, true);
                        break;
                    }
                }

            }
        }
        catch (InvalidCastException)
        {
        }
        catch (NullReferenceException)
        {
        }

        // S_OK means connected and enables polling. Any other result leaves the device not
        // connected and resets the records.
        if (hResult == (int)GeneralCodes.S_OK)
        {
            msgCode = SetConnectState(RecordState.CONNECT_STATE_CONNECTED);
        }
        else
        {
            msgCode = SetConnectState(RecordState.CONNECT_STATE_NOT_CONNECTED);
        }
        return msgCode;
    }

    /// <summary>
    /// CServer calls this function to indicate the reception of a response on an DataExchange request.
    /// </summary>
    /// <param name="TransActionNumber">Transaction number of the request</param>
    /// <param name="iResult">Result of request.</param>
    /// <param name="bytRespLen">Response length.</param>
    /// <param name="intRespArrayData">Response Data</param>
    /// <param name="bytDataLen">Whether Read or write response.</param>
    /// <param name="intDataArray">Actual Data of the the Value.</param>
    /// <returns></returns>
    GeneralCodes ICServerResponse.DataExchangeResponse(int TransActionNumber, int iResult, byte bytRespLen, ref int[] intRespArrayData, byte bytDataLen, ref int[] intDataArray)
    {
        // Data exchange responses are accepted and ignored.
        return GeneralCodes.S_OK;
    }

    /// <summary>
    /// CServer calls this function to indicate the loss of a data link. Or if the request DisconnectRequest is confirmed.
    /// </summary>
    /// <param name="bytLocallyGenerated">Info, where the Disconnect has to be generate.</param>
    /// <param name="bytInstance"></param>
    /// <param name="bytReason"></param>
    /// <param name="iDetail"></param>
    /// <returns></returns>
    GeneralCodes ICServerResponse.DisConnectIndication(
        byte bytLocallyGenerated,
        byte bytInstance,
        byte bytReason,
        int iDetail)
    {
        GeneralCodes msgCode = GeneralCodes.S_OK;
        bool bDisc = false;
        // A timeout or a communication failure stores an error text and forces the state reset
        // even if the state already reads not connected. Other reasons reset only on a change of
        // state.
        if (bytReason == RecordManager.CSV_E_TIMEOUT)
        {
            msgCode = objAppItemManger.PutString(intCommErrorApplItmHandle, TIMEOUTERROR, false, true);
            bDisc = true;
        }
        else if (bytReason == RecordManager.CSV_E_COM_FAILED)
        {
            msgCode = objAppItemManger.PutString(intCommErrorApplItmHandle, COMFAILED, false, true);
            bDisc = true;
        }

        if (bDisc)
        {
            return SetConnectState(RecordState.CONNECT_STATE_NOT_CONNECTED, true);
        }
        else
        {
            return SetConnectState(RecordState.CONNECT_STATE_NOT_CONNECTED);
        }
    }

    /// <summary>CServer calls this function to indicate reception of a response on the DisconnectRequest request.</summary>
    GeneralCodes ICServerResponse.DisConnectResponse()
    {
        // Confirms a DisconnectRequest. The records reset if the state changes, for example from
        // disconnecting.
        return SetConnectState(RecordState.CONNECT_STATE_NOT_CONNECTED);
    }

    /// <summary>CServer calls this function to indicate the reception of a response on the request ReadIORequest.</summary>
    /// <param name="TransActionNumber"></param>
    /// <param name="iResult"></param>
    /// <param name="bytRespLen"></param>
    /// <param name="intRespArrayData"></param>
    /// <param name="bytDataLen"></param>
    /// <param name="intDataArray"></param>
    /// <returns></returns>
    GeneralCodes ICServerResponse.ReadResponse(int TransActionNumber, int iResult, byte bytRespLen, ref int[] intRespArrayData, byte bytDataLen, ref int[] intDataArray)
    {
        int intHandle = 0;
        GeneralCodes msgCode = unchecked(GeneralCodes.E_FAIL);
        // A registered transaction goes straight to its record.
        msgCode = this.GetAndRemoveResponseHandle(TransActionNumber, ref intHandle);
        if (msgCode == GeneralCodes.S_OK)
        {
            msgCode = lstRecords[intHandle].ReadResponse(
                iResult,
                bytRespLen,
                ref intRespArrayData,
                bytDataLen,
                ref intDataArray
                );
        }
        else
        {
            // For an unknown transaction, the response may have overtaken its request's
            // registration in NotifyChanged, so it is held with its arrival time and S_OK is
            // returned. Only one response is held; a newer unmatched one replaces it.
            this.objResponseType.respTime = System.DateTime.Now;
            this.objResponseType.iResult = iResult;
            this.objResponseType.iArrRespData = intRespArrayData;
            this.objResponseType.bytRespType = RecordManager.CONST_READ_RESP;
            this.objResponseType.bytRespLen = bytRespLen;
            this.objResponseType.iArrData = intDataArray;
            this.objResponseType.bytDataLen = bytDataLen;
            this.objResponseType.iTransActionNumber = TransActionNumber;
            msgCode = GeneralCodes.S_OK;
        }
        return msgCode;
    }

    /// <summary>
    /// CServer calls this function to indicate reception of the address information of the connected device 
    /// that was found on the bus.
    /// </summary>
    /// <param name="AddressInfo">Address of Connected device</param>
    /// <returns>GeneralCodes message</returns>
    GeneralCodes ICServerResponse.SetAddressInfo(string AddressInfo)
    {
        int intAppletHandle = 0;
        bool bItemFound = false;
        // Stores the address the server found into the private address item if that item exists;
        // otherwise the lookup result is returned.
        GeneralCodes msgCode = objAppItemManger.FindItemByName("&&private_PM&&Address",
            out intAppletHandle,
           ref bItemFound);
        if (bItemFound)
        {
            msgCode = objAppletRef.AppletItemManagerInstance.fncPutStringValue(intAppletHandle, AddressInfo);
        }
        return msgCode;
    }

    /// <summary>CServer calls this function to indicate the reception of a response on the request WriteIORequest.</summary>
    /// <param name="TransActionNumber"></param>
    /// <param name="hResult"></param>
    /// <param name="RespLen"></param>
    /// <param name="intRespArrayData"></param>
    /// <returns></returns>
    GeneralCodes ICServerResponse.WriteResponse(int TransActionNumber, int hResult, byte RespLen, ref int[] intRespArrayData)
    {
        int intHandle = 0;
        GeneralCodes msgCode = unchecked(GeneralCodes.E_FAIL);
        // Same matching as ReadResponse. A held write response gets no data part and a data length
        // of 0.
        msgCode = this.GetAndRemoveResponseHandle(TransActionNumber, ref intHandle);
        if (msgCode == GeneralCodes.S_OK)
        {
            msgCode = lstRecords[intHandle].WriteResponse(
                hResult,
                RespLen,
                intRespArrayData);
        }
        else
        {
            this.objResponseType.respTime = System.DateTime.Now;
            this.objResponseType.iResult = hResult;
            this.objResponseType.iArrRespData = intRespArrayData;
            this.objResponseType.bytRespType = RecordManager.CONST_WRITE_RESP;
            this.objResponseType.bytRespLen = RespLen;
            this.objResponseType.iArrData = null;
            this.objResponseType.bytDataLen = 0;
            this.objResponseType.iTransActionNumber = TransActionNumber;
            msgCode = GeneralCodes.S_OK;
        }
        return msgCode;
    }

    #endregion

    #region IView Members

    /// <summary>
    /// No view actions are needed here; Destroy, Hide and Show report S_OK.
    /// </summary>
    ViewResult IView.Destroy()
    {
        return (ViewResult)GeneralCodes.S_OK;
    }

    ViewResult IView.Hide()
    {
        return (ViewResult)GeneralCodes.S_OK;
    }

    /// <summary>Notifies the value change.</summary>
    ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
    {
        return NotifyChanged(lAppletItemHandle, bShadowValue, lStateInfo, lUserlong);
    }


    /// <summary>Method to Set Applets Item Manager instance.</summary>
    ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletIItemManager)
    {
        // Only the view handle is kept, for SecondInit; the manager reference passed in is not
        // stored.
        this.intViewHandle = lViewHandle;
        return (ViewResult)GeneralCodes.S_OK;
    }

    ViewResult IView.Show()
    {
        return (ViewResult)GeneralCodes.S_OK;
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Disposes the timer and clears the reference, so TimerCallback returns at once if a tick is
    /// still pending.
    /// </summary>
    public void Dispose()
    {
        if (objTimer != null)
        {
            objTimer.Dispose();
            objTimer = null;
        }

    }

    #endregion
}

}
