using System;
using System.Collections.Generic;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Describes an instance of a Record.
    /// </summary>
    public class DTGRecordManager
    {
        /// <summary>
        /// Variable to hold svItems
        /// </summary>
        private DTGSVItems svItems;

        /// <summary>
        /// Variable to hold dd Manager
        /// </summary>
        private IDDManager ddManager;

        /// <summary>
        /// Variable to hold register all record status
        /// </summary>
        private Boolean isRegistered;

        /// <summary>
        /// Records Collection
        /// </summary>
        private List<DTGRecord> records = new List<DTGRecord>();

        /// <summary>
        /// Dictonary to hold DTGRecords.
        /// </summary>
        Dictionary<String, DTGRecord> objDict = new Dictionary<String, DTGRecord>();

        #region constructor
        /// <summary>
        /// Initializes an instance of the DTGRecordManager class.
        /// </summary>
        /// <param name="dtgSVItems">The dtg SVItems.</param>
        public DTGRecordManager(DTGSVItems dtgSVItems)
        {
            this.svItems = dtgSVItems;
            // Throws NullReferenceException if dtgSVItems is null, because it is dereferenced
            // here.
            this.ddManager = svItems.AppletItemManager.DDManagInst;
        }
        #endregion constructor

        #region Public Members
        /// <summary>
        /// This method will register for all records.
        /// </summary>
        public ViewResult RegisterAllRecords()
        {
            // After one full successful pass, later calls return success without rescanning the
            // DD.
            if (this.isRegistered)
            {
                return ViewResult.S_OK;
            }

            int noOfEntries = 0;
            int handle = 0;
            // The return codes of these two calls are ignored, so a failed call leaves the count
            // or handle at 0.
            ddManager.NumberOfEntries("RECORD", out noOfEntries);
            ddManager.GetFirstEntryHandle("RECORD", out handle);
            // With no entries the flag stays false, so the next call scans again.
            if (noOfEntries == 0)
            {
                return ViewResult.S_OK;
            }

            // Assumes record handles are consecutive, starting from the first handle; for example,
            // a first handle of 10 with 3 entries reads handles 10, 11 and 12.
            while (noOfEntries-- > 0)
            {
                // Need to clear parameter on each iteration
                string recordName = string.Empty;
                ddManager.GetEntryName(handle++, out recordName);
                if (RegisterRecord(recordName) == null)
                {
                    // A failure leaves the records registered so far in place and the flag false.
                    return ViewResult.E_FAIL;
                }
            }
            this.isRegistered = true;
            return ViewResult.S_OK;
        }

        /// <summary>
        /// This method will register for one record
        /// which registered the record identifier.
        /// This should be used inside a sequence.
        /// </summary>
        /// <param name="recordIdentifier"> Record identifier</param>
        /// <returns> DTGRecord object </returns>
        public DTGRecord RegisterRecord(string recordIdentifier)
        {
            // check whether the record is already registered.
            DTGRecord record = GetRecordByIdentifier(recordIdentifier);
            // Already registered records are returned as they are, without loading them again.
            if (record != null && record.IsRegistered)
            {
                return record;
            }

            if (record == null)
            {
                record = new DTGRecord(this.svItems);
            }
            // In mDTM example identifier is HART_CMD_147W_one and in DD it 
            // is HART_CMD_147W_One, so to maintain standardized identifier error is addresed weith below changes.
            if (this.objDict.Count == 0)
            {
                // This correction applies only while the dictionary is empty, so the name is left
                // unchanged if it arrives after another record.
                if (recordIdentifier.Equals("HART_CMD_147W_one", StringComparison.InvariantCulture))
                {
                    recordIdentifier = "HART_CMD_147W_One";
                }
            }
            record.Identifier = recordIdentifier;
            // The record is not added to the collections, so a failed load leaves no trace in this
            // manager.
            if (record.LoadRecord() != GeneralCodes.S_OK)
            {
                return null;
            }
            DTGSVItem svItemInstance = null;
            if ((svItemInstance = svItems.Register(DataTypeId.DataTypeId_UInt, "&&Record_State&&" + recordIdentifier, false, 0, 0, DTGSVItemType.RECORD)) == null)
            {
                // Returns a record that is not null but is unregistered and not tracked, so
                // callers that only test for null treat it as a success.
                return record;
            }
            else
            {
                record.HandleState = svItemInstance.ItemHandle;
            }

            if ((svItemInstance = svItems.Register(DataTypeId.DataTypeId_Octets, "&&Record_Response&&" + recordIdentifier, false, 0, 0, DTGSVItemType.RECORD)) == null)
            {
                return record;
            }
            else
            {
                record.HandleResponseCode = svItemInstance.ItemHandle;
            }

            this.records.Add(record);
            // Dictionary.Add would throw on a duplicate key; the lookup at the start of this
            // method guards against that for identifiers that are already registered.
            this.objDict.Add(recordIdentifier, record);
            record.IsRegistered = true;
            return record;
        }

        /// <summary>
        /// Fetches all registered records.
        /// </summary>
        /// <returns>list of records</returns>
        public List<DTGRecord> FetchAllRegisteredRecords()
        {
            return this.records;
        }

        /// <summary>
        /// This method will Unregister all registered records.
        /// </summary>
        public ViewResult UnRegisterAllRecords()
        {
            if (!this.isRegistered)
            {
                return ViewResult.S_OK;
            }

            if (this.records.Count == 0)
            {
                return ViewResult.S_OK;
            }

            // A copy is iterated because UnRegisterRecord removes entries from records.
            foreach (DTGRecord record in new List<DTGRecord>(this.records))
            {
                if (UnRegisterRecord(record.Identifier) != ViewResult.S_OK)
                {
                    return ViewResult.E_FAIL;
                }
            }
            // On failure the flag stays true, so the call can be retried for the remaining
            // records.
            this.isRegistered = false;
            return ViewResult.S_OK;
        }

        /// <summary>
        /// This method will Unregister using identifier
        /// </summary>
        public ViewResult UnRegisterRecord(string recordIdentifier)
        {
            DTGRecord record = GetRecordByIdentifier(recordIdentifier);

            // Unknown or already unregistered identifiers count as success.
            if (record == null || !record.IsRegistered)
            {
                return ViewResult.S_OK;
            }

            // All three items are looked up by name, because the control item exists only after
            // DoAction has run.
            DTGSVItem svItemInstance = this.svItems.GetItemByName("&&Record_State&&" + recordIdentifier);
            if (svItemInstance != null)
            {
                this.svItems.UnRegister(svItemInstance);
            }

            svItemInstance = this.svItems.GetItemByName("&&Record_Response&&" + recordIdentifier);
            if (svItemInstance != null)
            {
                this.svItems.UnRegister(svItemInstance);
            }

            svItemInstance = this.svItems.GetItemByName("&&Record_Response_Control&&" + recordIdentifier);
            if (svItemInstance != null)
            {
                this.svItems.UnRegister(svItemInstance);
            }

            this.records.Remove(record);
            this.objDict.Remove(recordIdentifier);
            record.IsRegistered = false;
            return ViewResult.S_OK;
        }

        /// <summary>
        /// This method will retrieve the record by identifier.
        /// </summary>
        /// <param name="recordItem">identifier or object name</param>
        /// <returns> record object </returns>
        public DTGRecord GetRecordByIdentifier(string recordItem)
        {
            // removing the prefix
            if (recordItem.StartsWith("&&Record_Response_Control&&"))
            {
                // Replace removes the prefix wherever it appears in the string, not only at the
                // start. The checks run from the longest prefix to the shortest so that
                // "&&Record_Response&&" never strips part of "&&Record_Response_Control&&".
                recordItem = recordItem.Replace("&&Record_Response_Control&&", string.Empty);
            }
            if (recordItem.StartsWith("&&Record_Response&&"))
            {
                recordItem = recordItem.Replace("&&Record_Response&&", string.Empty);
            }
            if (recordItem.StartsWith("&&Record_State&&"))
            {
                recordItem = recordItem.Replace("&&Record_State&&", string.Empty);
            }

            if (this.objDict.ContainsKey(recordItem))
            {
                return this.objDict[recordItem];
            }

            return null;
        }
        #endregion Public Members
    }
}
