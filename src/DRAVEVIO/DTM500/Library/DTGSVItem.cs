/*
 * Models one variable registered on the controller: its name, group and item handles, data type,
 * item kind, communication priority, update interval, shadow flag and an optional Windows Forms
 * control. The constructors fill only the name and shadow flag, and optionally the data type,
 * group handle and priority. Every other value is assigned afterwards through the read-write
 * properties. Subscribers attach to ValueChanged, and whoever receives a new value calls
 * RaiseEvent. RaiseEvent packs the value, state info and shadow flag into a ValueChangedEventArgs
 * and invokes every attached handler.
 */
using System;
using DRAVEVIO.DTM500.Library;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Represents a DTGSmartVariable: A variable registered in controller
    /// </summary>
    public class DTGSVItem
    {
        #region <Variables>

        /// <summary>
        /// Backing delegate for ValueChanged; it stays null until the first handler is added, which
        /// is why RaiseEvent checks it before invoking.
        /// </summary>
        private EventHandler<ValueChangedEventArgs> e;
        private System.Windows.Forms.Control control;
        private int intitemHandle;
        private int intGroupHandle;
        private short updateInterval;
        private string strItemName;
        private bool blnShadow;
        private DataTypeId dataType;
        private DTGSVItemType itemType;
        /// <summary>
        /// Stays OTHER_DATA unless the five-argument constructor supplies another priority or
        /// PriorityType is set.
        /// </summary>
        private CommunicationPriority enmCommunicationPriority = CommunicationPriority.OTHER_DATA;

        #endregion

        #region <Contructor>
        /// <summary>
        /// Group handle, item handle, data type, item type and update interval keep their default
        /// values here and must be set through the properties.
        /// </summary>
        public DTGSVItem(string itemName,bool shadow)
        {
            strItemName = itemName;
            blnShadow = shadow;
        }

        /// <summary>
        /// The item handle and update interval are still zero after this constructor, so they have
        /// to be assigned separately.
        /// </summary>
        public DTGSVItem(string itemName, DataTypeId dataType, int groupHandle, bool shadow)
        {
            strItemName = itemName;
            blnShadow = shadow;
            intGroupHandle = groupHandle;
            this.dataType = dataType;
        }

        public DTGSVItem(string itemName, DataTypeId dataType, int groupHandle, bool shadow, CommunicationPriority enmCommunicationPriority)
        {
            strItemName = itemName;
            blnShadow = shadow;
            intGroupHandle = groupHandle;
            this.dataType = dataType;
            this.enmCommunicationPriority = enmCommunicationPriority;
        }

        #endregion

        #region <Props>

        #region <Control>
        public System.Windows.Forms.Control Control
        {
            get { return control; }
            set { control = value; }
        }
        #endregion

        #region <ItemHandle>
        public int ItemHandle
        {
            get { return intitemHandle; }
            set { intitemHandle = value; }
        }
        #endregion

        #region <GroupHandle>
        public int GroupHandle
        {
            get { return intGroupHandle; }
            set { intGroupHandle = value; }
        }
        #endregion

        #region <UpdateInterval>
        public Int16 UpdateInterval
        {
            get { return updateInterval; }
            set { updateInterval = value; }
        }
        #endregion

        #region <ItemName>
        public string ItemName
        {
            get { return strItemName; }
            set { strItemName = value; }
        }
        #endregion

        #region <Shadow>
        public bool Shadow
        {
            get { return blnShadow; }
            set { blnShadow = value; }
        }
        #endregion

        #region <DataType>
        public DataTypeId DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
        #endregion

        #region <ItemType>
        public DTGSVItemType ItemType
        {
            get { return itemType; }
            set { itemType = value; }
        }
        #endregion

        #region <Priorityname>
        public CommunicationPriority PriorityType
        {
            get { return enmCommunicationPriority; }
            set { enmCommunicationPriority = value; }
        }
        #endregion
        #endregion

        #region <Event Handlers>

        /// <summary>
        /// The custom accessors lock on this item so that concurrent add and remove calls each see
        /// the other's change to the shared delegate field.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> ValueChanged
        {
            add
            {
                lock (this)
                {
                    e += value;
                }
            }

            remove
            {
                lock (this)
                {
                    e -= value;
                }
            }
        }
        #endregion

        #region <Methods>

        /// <summary>
        /// Handlers receive a newly created object as sender rather than this item, so they cannot
        /// recover the item from the sender argument.
        /// </summary>
        public void RaiseEvent(object value,int lStateInfo,bool shadow)
        {
            if (e != null)
            {
                e(new object(), new ValueChangedEventArgs(value, lStateInfo, shadow));
            }
        }
        #endregion
    }

    /// <summary>
    /// Carries one value update; all three values are fixed in the constructor and exposed only
    /// through getters.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        #region <Variables>
        private object objValue;
        private int intStateInfo;
        private bool blnShadow;
        #endregion

        #region <Constructor>

        public ValueChangedEventArgs(object value, int lStateInfo, bool shadow)
        {
            objValue = value;
            intStateInfo = lStateInfo;
            blnShadow = shadow;
        }
        #endregion

        public object Value
        {
            get { return objValue; }
        }

        public int StateInfo
        {
            get { return intStateInfo; }
        }

        public bool Shadow
        {
            get { return blnShadow; }
        }
    }
}
