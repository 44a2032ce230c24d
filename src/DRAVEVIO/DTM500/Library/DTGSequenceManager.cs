using System;
using System.Collections.Generic;
using DRAVEVIO.DTM500.Library;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Manages the DTGSequences
    /// </summary>
    public class DTGSequenceManager
    {
        // Collection of all Sequences
        private List<DTGSequence> sequences = new List<DTGSequence>();
        // Collection of all Sequences
        private Dictionary<string, DTGSequence> objDictColl = new Dictionary<string, DTGSequence>();
        // Reference to the Brimobjekt
        private DTGSVItems svItems;
        // Reference to the Brims DDManger
        private IDDManager ddManager;
        // Register Flag
        private bool isRegistered;

        /// <summary>
        /// dtgSVItems and its AppletItemManager must be non-null. The DD manager is captured once
        /// here and reused for every later call.
        /// </summary>
        public DTGSequenceManager(DTGSVItems dtgSVItems)
        {
            svItems = dtgSVItems;
            ddManager = svItems.AppletItemManager.DDManagInst;
        }
        /// <summary>
        /// Registers all the Sequences on the controller
        /// </summary>
        public ViewResult RegisterAllSequence()
        {
            // Once a full registration has succeeded, repeated calls return at once without
            // querying the controller again.
            if (isRegistered)
            {
                return ViewResult.S_OK;
            }

            int numDDEntry = 0, handleDDEntry = 0;

            ddManager.NumberOfEntries("SEQUENCE", out numDDEntry);
            // Entry handles are taken as consecutive from the first handle, and the loop advances
            // one per entry. For example, a first handle of 40 with 3 entries reads names 40, 41
            // and 42.
            ddManager.GetFirstEntryHandle("SEQUENCE", out handleDDEntry);

            // With no entries, isRegistered stays false, so the next call queries the controller
            // again.
            if (numDDEntry == 0)
            {
                return ViewResult.S_OK;
            }

            // Stops at the first failed registration. Sequences registered before it stay
            // registered, and isRegistered stays false. A retry passes over those sequences
            // through RegisterSequence's early return.
            while (numDDEntry-- > 0)
            {
                string sequenceName = string.Empty;
                ddManager.GetEntryName(handleDDEntry++, out sequenceName);
                if (RegisterSequence(sequenceName,0) != null)
                {
                }
                else
                {
                    return ViewResult.E_FAIL;
                }
            }
            isRegistered = true;

            return ViewResult.S_OK;
        }
        /// <summary>
        /// Registers a single Sequence with the given identifier
        /// </summary>
        /// <param name="sequenceIdentifier">Identifier of the Sequence</param>
        public DTGSequence RegisterSequence(string sequenceIdentifier,short updateInterval)
        {
            // Get a Sequence object from the list
            DTGSequence seq = GetSequenceByIdentifier(sequenceIdentifier);

            // Check if it is already registered
            if (seq != null && seq.IsRegistered)
            {
                // Registering an identifier again returns the existing object. This also keeps
                // objDictColl.Add below from throwing on a duplicate key.
                return seq;
            }

            // If not created, simply create a new instance
            if (seq == null)
            {
                seq = new DTGSequence(svItems);
            }

            // Set Identifier
            seq.Identifier = sequenceIdentifier;

            // Load the Sequence form Controller
            if (seq.LoadSequence() != GeneralCodes.S_OK)
            {
                return null;
            }

            // Register the item in DDManager
            DTGSVItem svItem = null;

            // Sequence State
            if ((svItem = svItems.Register(DataTypeId.DataTypeId_UInt, "&&Sequence_State&&" + sequenceIdentifier, false, 0,updateInterval,DTGSVItemType.SEQUENCE)) != null)
            {
                seq.HandleState = svItem.ItemHandle;
            }
            else
            {
                // On failure the sequence is not added to either collection and null is returned
                // to the caller.
                return null;
            }

            // Sequence Progress
            if ((svItem = svItems.Register(DataTypeId.DataTypeID_Float, "&&Sequence_Progress&&" + sequenceIdentifier, false, 0,updateInterval,DTGSVItemType.SEQUENCE)) != null)
            {
                seq.HandleProgress = svItem.ItemHandle;
            }
            else
            {
                // An item already registered for the state stays registered when the progress
                // registration fails.
                return null;
            }

            // Add Sequence to list
            sequences.Add(seq);

            // Add to Dictionaries
            objDictColl.Add(sequenceIdentifier, seq);

            // Set Registered flag
            seq.IsRegistered = true;

            // Return value
            return seq;
        }

        /// <summary>
        /// Returns the live internal list, not a copy. Changes made through it are not mirrored in
        /// objDictColl.
        /// </summary>
        public List<DTGSequence> FetchAllRegisteredSequences()
        {
            return sequences;
        }

        /// <summary>
        /// Unregisteres all Sequences registered
        /// </summary>
        public ViewResult UnRegisterAllSequences()
        {
            if (sequences.Count == 0)
            {
                return ViewResult.S_OK;
            }

            // Iterates over a snapshot because UnRegisterSequence removes entries from sequences,
            // which would break enumeration of the original list.
            foreach (DTGSequence seq in new List<DTGSequence>(sequences))
            {
                if (UnRegisterSequence(seq.Identifier) != ViewResult.S_OK)
                {
                    return ViewResult.E_FAIL;
                }
            }

            // Clear the flag
            isRegistered = false;

            // Return
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Unregisteres a particular Sequence
        /// </summary>
        /// <param name="sequenceIdentifier">Identifier of the Sequence</param>
        public ViewResult UnRegisterSequence(string sequenceIdentifier)
        {
            // Get a Sequence object from the list
            DTGSequence seq = GetSequenceByIdentifier(sequenceIdentifier);

            // Check if it is already registered
            if (seq == null || !seq.IsRegistered)
            {
                // An unknown or already unregistered identifier counts as success, so repeated
                // calls are harmless.
                return ViewResult.S_OK;
            }

            // Unregister the items from DDManager; the control item exists only once DOAction has run
            DTGSVItem svItem = svItems.GetItemByName("&&Sequence_Progress&&" + sequenceIdentifier);
            svItems.UnRegister(svItem);
            svItems.UnRegister(svItems.GetItemByName("&&Sequence_State&&" + sequenceIdentifier));
            if ((svItem = svItems.GetItemByName("&&Sequence_Control&&" + sequenceIdentifier)) != null)
            {
                svItems.UnRegister(svItem);
            }

            // Set Registered flag
            seq.IsRegistered = false;

            // Remove Sequence from list
            sequences.Remove(seq);

            // Remove From Dict
            objDictColl.Remove(sequenceIdentifier);

            // Return
            return ViewResult.S_OK;
        }

        /// <summary>
        /// Accepts either a bare identifier or one carrying any of the three item-name prefixes, so
        /// item names map back to their sequence. Replace strips every occurrence of a prefix, not
        /// only the leading one. A null identifier throws.
        /// </summary>
        public DTGSequence GetSequenceByIdentifier(string sequenceIdentifier)
        {
            if (sequenceIdentifier.StartsWith("&&Sequence_Control&&"))
            {
                sequenceIdentifier = sequenceIdentifier.Replace("&&Sequence_Control&&", "");
            }

            if (sequenceIdentifier.StartsWith("&&Sequence_Progress&&"))
            {
                sequenceIdentifier = sequenceIdentifier.Replace("&&Sequence_Progress&&", "");
            }

            if (sequenceIdentifier.StartsWith("&&Sequence_State&&"))
            {
                sequenceIdentifier = sequenceIdentifier.Replace("&&Sequence_State&&", "");
            }

            // The dictionary uses the default comparer, so lookup is case-sensitive.
            if (objDictColl.ContainsKey(sequenceIdentifier))
            {
                return objDictColl[sequenceIdentifier];
            }
            return null;
        }
    }
}
