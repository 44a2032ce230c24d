namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Bits of the stored applet item state that the records set and test.
    /// </summary>
    internal enum ItemStateBits
    {
        /// <summary>A device response changed the item; the applet's own writes clear it.</summary>
        RemoteChange = 0x04,
        /// <summary>Set with RemoteChange when a record takes the device value over. A request item
        /// lacking either bit makes its record need a write.</summary>
        Note = 0x40
    }
}
