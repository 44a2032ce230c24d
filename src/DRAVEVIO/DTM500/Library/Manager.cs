using System;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Base of the item, record and sequence managers: holds the device description and fills the
    /// manager with one entry per description entry of a kind.
    /// </summary>
    internal abstract class Manager
    {
        private IDDManager objDDInstance;

        internal IDDManager DDInstance
        {
            set { objDDInstance = value; }
        }

        internal abstract Applet AppletInstance { set; }

        internal abstract IItem this[int iIndex] { get; set; }

        internal abstract int ItemCount { get; }

        internal abstract GeneralCodes FindItem(string sItemName, out int iIndex);

        internal abstract GeneralCodes AddOneEntryToEnd(int iDdmHandle);

        internal abstract GeneralCodes SecondInit();

        internal abstract void Destroy();

        /// <summary>
        /// Adds every description entry of the kind ("OBJECT", "RECORD", "SEQUENCE") in the
        /// description's order and reports the progress in percent to the applet. It stops at the
        /// first entry that fails. A kind without entries is OK.
        /// </summary>
        internal GeneralCodes InitFromDDM(string sEntryName, Applet objApplet)
        {
            int iNumberOfEntries, iHandle, iPercentOld = -1;
            GeneralCodes iResult = objDDInstance.NumberOfEntries(sEntryName, out iNumberOfEntries);
            if (iResult != GeneralCodes.S_OK || iNumberOfEntries < 1)
            {
                return iResult;
            }
            iResult = objDDInstance.GetFirstEntryHandle(sEntryName, out iHandle);
            for (int i = 1; i <= iNumberOfEntries && iResult == GeneralCodes.S_OK; i++)
            {
                iResult = AddOneEntryToEnd(iHandle);
                if (iPercentOld != i * 100 / iNumberOfEntries)
                {
                    iPercentOld = i * 100 / iNumberOfEntries;
                    objApplet.subNotifyProgress(sEntryName, iPercentOld);
                }
                if (iResult == GeneralCodes.S_OK && i < iNumberOfEntries)
                {
                    iResult = objDDInstance.GetNextEntryHandle(ref iHandle);
                }
            }
            return iResult;
        }
    }
}
