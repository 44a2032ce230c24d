namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Item handled by a manager
    /// </summary>
    public interface IItem
    {
        string ItemName
        {
            get;
        }

        GeneralCodes InitFromDDM(int iHandle);

        /// <summary>
        /// Called after all items are loaded, with the item's own index in its manager's list.
        /// </summary>
        GeneralCodes SecondInit(int iIndex, int iViewHandle, Applet objApplet);
    }
}
