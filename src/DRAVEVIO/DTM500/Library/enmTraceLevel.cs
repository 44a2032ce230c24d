namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Only TRC_ERROR is set to 1, so warning, info and info_db follow as 2 to 4, and the frame
    /// levels jump to 10 and 11.
    /// </summary>
    internal enum enmTraceLevel
    {
        /// <summary>
        /// Messages to Log Errors.
        /// </summary>
        TRC_ERROR = 1,
        /// <summary>
        /// Messages to Log warnings.
        /// </summary>
        TRC_WARNING,
        /// <summary>
        /// Messages to Log Information.
        /// </summary>
        TRC_INFO,
        /// <summary>
        /// Messages to Log to Applog.Mdb.
        /// </summary>
        TRC_INFO_DB,
        /// <summary>
        /// Log All Comm Frames.
        /// </summary>
        TRC_TF_COMMUNICATION = 10,
        /// <summary>
        /// Log Channel Assignment Related Frames.
        /// </summary>
        TRC_TF_CHANNEL_ASSIGNMENT = 11
    }

}
