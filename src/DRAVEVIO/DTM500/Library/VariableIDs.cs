namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// User-long ids with which the JoinMode page registers its items; NotifyChanged tells the items
    /// apart by them.
    /// </summary>
    public enum VariableIDs
    {
        CONFIG_VIDJOINSTATUS = 1,
        CONFIG_VIDDUMMYJOINIMAGE = 2
    }
}
