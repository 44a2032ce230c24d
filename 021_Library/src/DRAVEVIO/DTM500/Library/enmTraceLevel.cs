/*
 * Declares an internal enumeration of trace levels with explicit numeric values: 1 through 4, then
 * 10 and 11.
 */
namespace DRAVEVIO.DTM500.Library
{
    // --- TRACE LEVEL ENUM -------------------------------------------------------
    internal enum enmTraceLevel
    {
        TRC_ERROR = 1,
        TRC_WARNING = 2,
        TRC_INFO = 3,
        TRC_INFO_DB = 4,
        TRC_TF_COMMUNICATION = 10,
        TRC_TF_CHANNEL_ASSIGNMENT = 11,
    }
}
