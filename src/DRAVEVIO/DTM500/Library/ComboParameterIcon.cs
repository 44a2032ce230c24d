namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// This enum describes the state of the ToolStripComboBox.
    /// </summary>
    public enum ComboParameterIcon
    {
        /// <summary>
        /// Modified state
        /// </summary>
        Modified,
        /// <summary>
        /// Invalid state
        /// </summary>
        Invalid,
        /// <summary>
        /// Refresh state
        /// </summary>
        Refresh,
        /// <summary>
        /// Insecure state
        /// </summary>
        Insecure,
        /// <summary>
        /// None of the previous states
        /// </summary>
        None
    }
}
