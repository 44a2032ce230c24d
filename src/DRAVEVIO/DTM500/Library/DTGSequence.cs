using System;
using System.Globalization;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// This class provides functionality to subscribe and get Sequence events.
    /// </summary>
    public class DTGSequence
    {
        #region Events
        /// <summary>
        /// Occurs when the state of the sequence changes.
        /// </summary>
        public event EventHandler<SequenceStateEventArgs> SequenceStateChanged;

        /// <summary>
        /// Occurs when the sequence progress changes.
        /// </summary>
        public event EventHandler<SequenceProgressEventArgs> SequenceProgressChanged;
        #endregion Events

        #region Private Member variables
        /// <summary>
        /// Variable to hold AppItemManager instance
        /// </summary>
        private IAppletItemManager appItemManager;

        /// <summary>
        /// Variable to hold SVItems instance
        /// </summary>
        private DTGSVItems svItems;

        /// <summary>
        /// The update interval
        /// </summary>
        private short updateInterval = 0;

        /// <summary>
        /// The sequence handle
        /// </summary>
        private int handle = 0;

        /// <summary>
        /// The progress handle
        /// </summary>
        private int handleProgress = 0;

        /// <summary>
        /// The state handle
        /// </summary>
        private int handleState = 0;

        /// <summary>
        /// The identifier
        /// </summary>
        private string identifier = String.Empty;

        /// <summary>
        /// The handle control
        /// </summary>
        private int handleControl = 0;

        /// <summary>
        /// The direction type
        /// </summary>
        private DirectionTypeId directionType;

        /// <summary>
        /// The record names
        /// </summary>
        private String[] recordNames = null;

        /// <summary>
        /// The is registered flag
        /// </summary>
        private bool isRegistered = false;

        #endregion Private Member variables

        #region Constructor
        /// <summary>
        /// Constructor of DTGSequence
        /// </summary>
        /// <param name="svItems"></param>
        public DTGSequence(DTGSVItems svItems)
        {
            // A null argument leaves both fields null, and every later method that uses them then
            // throws NullReferenceException.
            if (svItems != null)
            {
                appItemManager = svItems.AppletItemManager;
                this.svItems = svItems;
            }
        }
        #endregion Constructor

        #region Internal Methods
        /// <summary>
        /// Loads the sequence.
        /// </summary>
        /// <returns>status of the operation</returns>
        internal GeneralCodes LoadSequence()
        {
            // The starting value -1 is overwritten by the out parameter, and the field is only
            // updated once the lookup succeeds.
            Int32 handle = -1;
            IDDManager ddManager = appItemManager.DDManagInst;
            // Identifier must be set before loading, since the lookup is done by name.
            GeneralCodes retValue = ddManager.GetEntryHandleByName("SEQUENCE", identifier, out handle);
            if (retValue != GeneralCodes.S_OK)
            {
                return retValue;
            }
            this.handle = handle;

            // Get the all sequence attributes.
            return ddManager.GetSequenceObjects(this.handle, out identifier, out directionType, out recordNames);
        }
        #endregion Internal Methods

        #region public properties
        /// <summary>
        /// Gets or sets the update interval.
        /// </summary>
        /// <value>The update interval.</value>
        public short UpdateInterval
        {
            get
            {
                return this.updateInterval;
            }
            set
            {
                this.updateInterval = value;
            }
        }

        /// <summary>
        /// Gets or sets the handle.
        /// </summary>
        /// <value>The handle.</value>
        public int Handle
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
        /// Gets or sets the handle progress.
        /// </summary>
        /// <value>The handle progress.</value>
        public int HandleProgress
        {
            get
            {
                return this.handleProgress;
            }
            set
            {
                this.handleProgress = value;
            }
        }

        /// <summary>
        /// Gets or sets the handle state.
        /// </summary>
        /// <value>The handle state.</value>
        public int HandleState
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
        public int HandleControl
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
        public string Identifier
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
        public bool IsRegistered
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
        /// Gets or sets the direction type.
        /// </summary>
        /// <value>The direction type.</value>
        public DirectionTypeId DirectionType
        {
            get
            {
                return this.directionType;
            }
            set
            {
                this.directionType = value;
            }
        }

        /// <summary>
        /// Gets or sets the record names.
        /// </summary>
        /// <value>The record names.</value>
        public string[] RecordNames
        {
            get
            {
                return this.recordNames;
            }
            set
            {
                this.recordNames = value;
            }
        }
        #endregion public properties

        # region Public Event Method
        /// <summary>
        /// Raises the event of the appropriate variable if any internal event property changes.
        /// </summary>
        public void RaiseEvent(String svItemName, object value, Int32 stateInfo, bool shadow)
        {
            // Same guard as String.IsNullOrEmpty: empty names are ignored.
            if (svItemName == null || svItemName.Equals(String.Empty))
            {
                return;
            }

            if (value == null)
            {
                return;
            }

            // Handlers are checked before the name, so a name with no subscriber falls through to
            // the progress branch, which also cannot match it.
            if (this.SequenceStateChanged != null && svItemName.StartsWith("&&Sequence_State&&"))
            {
                // The sender passed here is the item name string, not this object, unlike
                // DTGRecord, which passes itself.
                this.SequenceStateChanged(svItemName, new SequenceStateEventArgs((Sequence)Convert.ToDouble(value, CultureInfo.CurrentCulture), stateInfo, shadow));
            }
            else if (this.SequenceProgressChanged != null && svItemName.StartsWith("&&Sequence_Progress&&"))
            {
                // Convert.ToInt16 rounds values such as 12.5 and throws OverflowException above
                // 32767.
                this.SequenceProgressChanged(svItemName, new SequenceProgressEventArgs(Convert.ToInt16(value, CultureInfo.CurrentCulture), stateInfo, shadow));
            }
        }
        # endregion Public Event Method


        #region Public Methods
        /// <summary>
        /// This method will start the sequence.
        /// </summary>
        public GeneralCodes Start()
        {
            // Start, Force and Adjust pass straight through to the applet by identifier and do not
            // need a loaded handle.
            return appItemManager.prpApplet.StartSequence(this.identifier);
        }

        /// <summary>
        /// Method for Force Sequence
        /// </summary>
        /// <returns>status of the operation</returns>
        public GeneralCodes Force()
        {
            return appItemManager.prpApplet.ForceSequence(this.identifier);
        }

        /// <summary>
        /// Adjust the sequence calling appletitemmanger.
        /// </summary>
        /// <returns> Result of the operation.</returns>
        public GeneralCodes Adjust()
        {
            return appItemManager.prpApplet.StartAdjust(this.identifier);
        }

        /// <summary>
        /// This method will write the control to the control SV item
        /// </summary>
        /// <param name="action">Sequence state</param>
        /// <returns>Status of the operation</returns>
        public GeneralCodes DOAction(Sequence action)
        {
            string strRespContrlItem = "&&Sequence_Control&&" + this.identifier;

            DTGSVItem svItemInstance = this.svItems.GetItemByName(strRespContrlItem);

            if (svItemInstance == null)
            {
                // Unlike the record control item, this one is registered with the sequence's
                // UpdateInterval.
                svItemInstance = this.svItems.Register(DataTypeId.DataTypeId_UInt, "&&Sequence_Control&&" + this.identifier, false, 0, this.updateInterval, DTGSVItemType.SEQUENCE);
                if (svItemInstance == null)
                {
                    return GeneralCodes.E_INVALIDARG;
                }
            }

            this.handleControl = svItemInstance.ItemHandle;

            // update the control handle
            if (appItemManager.fncPutUIntValue(this.handleControl, (double)action) != GeneralCodes.S_OK)
            {
                // Every write failure is reported as DTM_EINVALPARA, so the original error code is
                // lost here.
                return GeneralCodes.E_INVALIDARG;
            }
            return GeneralCodes.S_OK;
        }

        /// <summary>
        /// Fetches the state of the sequence.
        /// </summary>
        /// <returns>state of the sequence</returns>
        public Sequence FetchSequenceState()
        {
            double stateValue = 0;
            // A failed read is reported as IDLE, the same as a sequence that is really idle.
            if (appItemManager.fncGetUIntValue(this.handleState, ref stateValue) != GeneralCodes.S_OK)
            {
                return Sequence.SEQUENCE_STATE_READY;
            }
            return (Sequence)stateValue;
        }

        /// <summary>
        /// This method will fetch the sequence progress.
        /// </summary>
        /// <returns>progress of the sequence</returns>
        public int FetchSequenceProgress()
        {
            int handle = 0;
            // The local named handle actually holds the progress value; 0 is returned both on
            // failure and for real zero progress.
            if (appItemManager.fncGetIntValue(this.handleProgress, ref handle) != GeneralCodes.S_OK)
            {
                return 0;
            }
            return handle;
        }

        /// <summary>
        /// This method will request for records in the sequence at start of applet
        /// to get updates
        /// </summary>
        public GeneralCodes RegisterRecords(DTGSVItems svItems)
        {
            // A new manager is created on each call, so records registered here are not tracked by
            // any other DTGRecordManager.
            DTGRecordManager recordManager = new DTGRecordManager(svItems);
            // recordNames is set by LoadSequence; if it is still null the foreach throws
            // NullReferenceException.
            foreach (string recordName in recordNames)
            {
                DTGRecord record = recordManager.RegisterRecord(recordName);
                if (record == null)
                {
                    // Stops at the first failure, and records registered before it stay
                    // registered.
                    return GeneralCodes.E_INVALIDARG;
                }
            }
            return GeneralCodes.S_OK;
        }
        #endregion Public Methods
    }
}
