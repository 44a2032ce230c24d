using DTGDebugger;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Summary description for DebugTrace.
    /// </summary>
    public sealed class DebugTrace
    {
        # region Static variables
        /// <summary>
        /// One helper instance is obtained when the class is first used and shared by every logging
        /// call in the process.
        /// </summary>
        private static DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;
        # endregion Static variables

        # region Private constructors
		/// <summary>
		/// The constructor is private so the class serves only as a holder for static logging
		/// methods and cannot be created.
		/// </summary>
		private DebugTrace()
        {
        }
        # endregion Private constructors

        /// <summary>
        /// To log errors.
        /// </summary>
        /// <param name="componentName"></param>
        /// <param name="str"></param>
        public static void LogError(string componentName, string str)
        {
            // Messages logged without an explicit severity are always traced as highError.
            LogComponentError(componentName, str, Severity.Critical);
        }

        /// <summary>
        /// To log errors.
        /// </summary>
        /// <param name="componentName"></param>
        /// <param name="enmSeverityLevel"></param>
        /// <param name="str"></param>
        public static void LogError(string componentName, Severity enmSeverityLevel, string str)
        {
            LogComponentError(componentName, str, enmSeverityLevel);
        }

        /// <summary>
        /// To log error.
        /// </summary>
        /// <param name="componentName"></param>
        /// <param name="str"></param>
        /// <param name="enmSeverityLevel"></param>
        private static void LogComponentError(string componentName, string str, Severity enmSeverityLevel)
        {
            // In case of unuseable diagnostics on index is () and the severity is major.
            // This may be because of user behaviour like communication failure, so it is 
            // not required to log in the debug trace as DBG_FATAL.
            //
            if (enmSeverityLevel > Severity.Error)
            {
                // Only severities that compare at or below majorError reach the trace, so anything
                // ranked after it in the enum is dropped silently.
                return;
            }

            objDTGDebuggerHelper.DTGTraceMessage(componentName, enmSeverityLevel, str);
        }
    }
}
