namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Values of the applet item &amp;&amp;private&amp;&amp;DatasetStatus.
    /// </summary>
    public enum DatasetStatus
    {
        Valid = 0,
        Invalid = 1
    }
}
