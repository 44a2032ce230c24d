using System;
using System.Collections.Generic;
using System.Globalization;
using DTGDebugger;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Describes a Record.
    /// </summary>
    public class DTGRecord
    {
        # region Events
        /// <summary>
        /// Occurs when the state of the record changes.
        /// </summary>
        public event EventHandler<RecordStateEventArgs> RecordStateChanged;

        /// <summary>
        /// Occurs when the response code of the record changes.
        /// </summary>
        public event EventHandler<RecordResponseEventArgs> RecordResponseCodeChanged;
        # endregion Events

        # region Private Member variables
        /// <summary>
        /// Variable to hold AppItemManager instance
        /// </summary>
        private IAppletItemManager appItemManager;

        /// <summary>
        /// Variable to hold SVItems instance
        /// </summary>
        private DTGSVItems svItems;

        /// <summary>
        /// The Handle
        /// </summary>
        private Int32 handle = 0;

        /// <summary>
        /// The response code Handle
        /// </summary>
        private Int32 handleResponseCode = 0;

        /// <summary>
        /// The State Handle
        /// </summary>
        private Int32 handleState = 0;

        /// <summary>
        /// The control handle
        /// </summary>
        private Int32 handleControl = 0;

        /// <summary>
        /// The record identifier
        /// </summary>
        private String identifier = String.Empty;

        /// <summary>
        /// The is registered flag
        /// </summary>
        private Boolean isRegistered = false;

        /// <summary>
        /// The data length
        /// </summary>
        private Int32 dataLength = 0;

        /// <summary>
        /// The read request
        /// </summary>
        private Int32[] readRequest = null;

        /// <summary>
        /// The write request1
        /// </summary>
        private Int32[] writeRequest1 = null;

        /// <summary>
        /// The write request 2
        /// </summary>
        private Int32[] writeRequest2 = null;

        /// <summary>
        /// The record fields
        /// </summary>
        private List<RecordStructureField> fields = null;
        # endregion Private Member variables

        # region Constructor
        /// <summary>
        /// Constructor of DTGRecord
        /// </summary>
        /// <param name="svItems"></param>
        public DTGRecord(DTGSVItems svItems)
        {
            // With a null argument both fields stay null, so LoadRecord, DoAction and the fetch
            // methods would later throw NullReferenceException.
            if (svItems != null)
            {
                this.svItems = svItems;
                this.appItemManager = svItems.AppletItemManager;
            }
        }
        #endregion Constructor

        #region Internal Methods
        /// <summary>
        /// Loads the record.
        /// </summary>
        /// <returns>status of the operation</returns>
        internal GeneralCodes LoadRecord()
        {
            // The local shadows the field, so a failed lookup leaves the stored handle unchanged.
            Int32 handle = 0;
            IDDManager ddManager = appItemManager.DDManagInst;
            // The lookup uses the current identifier, so Identifier must be set before this call.
            GeneralCodes retValue = ddManager.GetEntryHandleByName("RECORD", identifier, out handle);
            if (retValue != GeneralCodes.S_OK)
            {
                return retValue;
            }
            this.handle = handle;
            // The out parameters overwrite identifier, dataLength, both write requests,
            // readRequest and fields, even if this call reports an error.
            return ddManager.GetStaticRecordData(this.handle, out identifier, out dataLength, out readRequest, out writeRequest1, out writeRequest2, out fields);
        }
        #endregion Internal Methods

        #region public properties
        /// <summary>
        /// Gets or sets the handle.
        /// </summary>
        /// <value>The handle.</value>
        public Int32 Handle
        {
            get
            {
                return this.handle;
            }
            set
            {
                this.handle = value;
            }
        }

        /// <summary>
        /// Gets or sets the handle response code.
        /// </summary>
        /// <value>The handle response code.</value>
        public Int32 HandleResponseCode
        {
            get
            {
                return this.handleResponseCode;
            }
            set
            {
                this.handleResponseCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the handle state.
        /// </summary>
        /// <value>The handle state.</value>
        public Int32 HandleState
        {
            get
            {
                return this.handleState;
            }
            set
            {
                this.handleState = value;
            }
        }

        /// <summary>
        /// Gets or sets the handle control.
        /// </summary>
        /// <value>The handle control.</value>
        public Int32 HandleControl
        {
            get
            {
                return this.handleControl;
            }
            set
            {
                this.handleControl = value;
            }
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public String Identifier
        {
            get
            {
                return this.identifier;
            }
            set
            {
                this.identifier = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is registered.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is registered; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsRegistered
        {
            get
            {
                return this.isRegistered;
            }
            set
            {
                this.isRegistered = value;
            }
        }

        /// <summary>
        /// Gets or sets the length of the data.
        /// </summary>
        /// <value>The length of the data.</value>
        public Int32 DataLength
        {
            get
            {
                return this.dataLength;
            }
            set
            {
                this.dataLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the read request.
        /// </summary>
        /// <value>The read request.</value>
        public Int32[] ReadRequest
        {
            get
            {
                return this.readRequest;
            }
            set
            {
                this.readRequest = value;
            }
        }

        /// <summary>
        /// Gets or sets the write request1.
        /// </summary>
        /// <value>The write request1.</value>
        public Int32[] WriteRequest1
        {
            get
            {
                return this.writeRequest1;
            }
            set
            {
                this.writeRequest1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the write request2.
        /// </summary>
        /// <value>The write request2.</value>
        public Int32[] WriteRequest2
        {
            get
            {
                return this.writeRequest2;
            }
            set
            {
                this.writeRequest2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the fields.
        /// </summary>
        /// <value>The fields.</value>
        public List<RecordStructureField> Fields
        {
            get
            {
                return this.fields;
            }
            set
            {
                this.fields = value;
            }
        }
        #endregion public properties

        # region Public Event Method
        /// <summary>
        /// Raises the event of the appropriate record if any internal event property changes.
        /// </summary>
        public void RaiseEvent(String svItemName, object value, Int32 stateInfo, bool shadow)
        {
            // Null or empty names are ignored without raising any event.
            if (String.IsNullOrEmpty(svItemName))
            {
                return;
            }

            // A null value is dropped before any conversion, because Convert and the array cast
            // below need a value.
            if (value == null)
            {
                return;
            }

            // The match is a prefix match, so an item named "&&Record_State&&X" raises the state
            // event for this record whatever X is.
            if (svItemName.StartsWith("&&Record_State&&") && this.RecordStateChanged != null)
            {
                // The value passes through double before the enum cast, so a fractional state such
                // as 2.7 is truncated to 2.
                this.RecordStateChanged(this, new RecordStateEventArgs((RecordState)Convert.ToDouble(value, CultureInfo.CurrentCulture), stateInfo, shadow));
            }
            else if (svItemName.StartsWith("&&Record_Response&&") && this.RecordResponseCodeChanged != null)
            {
                // The array allocated here is replaced on the next line; the cast throws
                // InvalidCastException if value is not an int array.
                int[] rundvalue = new int[value.ToString().Length];
                rundvalue = (int[])value;
                this.RecordResponseCodeChanged(this, new RecordResponseEventArgs(rundvalue, stateInfo, shadow));
            }
        }
        # endregion Public Event Method

        #region External Methods
        /// <summary>
        /// Fetches the state of the record.
        /// </summary>
        /// <returns>state of the record</returns>
        public RecordState FetchRecordState()
        {
            double stateValue = 0;
            // Any read failure is reported as IDLE, so callers cannot tell a failed read from a
            // record that is really idle.
            if (appItemManager.fncGetUIntValue(this.handleState, ref stateValue) != GeneralCodes.S_OK)
            {
                return RecordState.RECORD_STATE_READY;
            }
            return (RecordState)stateValue;
        }

        /// <summary>
        /// Gets the record response code.
        /// </summary>
        /// <returns>record Response codes</returns>
        public int[] GetRecordResponseCode()
        {
            int[] responseCodes = null;
            // Returns null when the read fails, so callers must check for null before using the
            // codes.
            if (appItemManager.fncGetOctetsValue(this.handleResponseCode, ref responseCodes) != GeneralCodes.S_OK)
            {
                return null;
            }
            return responseCodes;
        }

        /// <summary>
        /// This method will write the record control action
        /// </summary>
        public GeneralCodes DoAction(RecordState action)
        {
            GeneralCodes errCode = GeneralCodes.E_INVALIDARG;
            string strRespContrlItem = "&&Record_Response_Control&&" + this.identifier;

            // The control item is registered lazily on the first action and reused afterwards by
            // name.
            DTGSVItem svItemInstance = this.svItems.GetItemByName(strRespContrlItem);

            if (svItemInstance == null)
            {
                // The control item is registered with an update interval of 0, unlike the sequence
                // control item, which uses UpdateInterval.
                svItemInstance = this.svItems.Register(DataTypeId.DataTypeId_UInt, "&&Record_Response_Control&&" + this.identifier, false, 0, 0, DTGSVItemType.RECORD);
                if (svItemInstance == null)
                {
                    return GeneralCodes.E_INVALIDARG;
                }
            }

            // The control handle is refreshed on every call, so it follows the item currently
            // registered under this name.
            this.handleControl = svItemInstance.ItemHandle;


            //update the control handle
            errCode = appItemManager.fncPutUIntValue(this.handleControl, (double)action);

            // Failures are logged as minorError, which passes the severity filter in DebugTrace,
            // and the code is still returned to the caller.
            if (errCode != GeneralCodes.S_OK)
                DebugTrace.LogError("SVItemManager ", Severity.Error, "Failed to set the record state");

            return errCode;
        }
        # endregion External Methods
    }
}
