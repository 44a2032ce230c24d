namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Has no COM attributes, so it stays managed unless exposed elsewhere.
    /// </summary>
    public interface IContextHelp
    {
        /// <summary>
        /// Context Help Id.
        /// </summary>
        int ContextHelpID { get; }
    }
}
