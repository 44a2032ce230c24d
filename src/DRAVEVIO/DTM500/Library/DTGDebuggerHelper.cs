using System;
using System.Diagnostics;
using System.Globalization;
using DRAVEVIO.DTM500.Library;
using Microsoft.Win32;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// This class is used to do DTG Debugging
    /// </summary>
    public sealed class DTGDebuggerHelper
    {
        #region Private Data

        private int intSeverityLevelThreshold;
        private IResourceServer objIResourceServer;
        private static DTGDebuggerHelper objDebuggerHelper = null;

        #endregion

        #region Constructor

        private DTGDebuggerHelper()
        {
            objIResourceServer = new ResourceServer();
            // The threshold is read once, on first use of GetInstance, and kept for the life of
            // the process, so a registry change takes effect only after a restart. If the value or
            // the key is absent, or the value is not a number, the threshold is 0.
            int.TryParse(Convert.ToString(Registry.GetValue(objIResourceServer.GetString("HKLM_SW_DRAVEVIO_DTM500"), objIResourceServer.GetString("DTGDlg_SEVERITYLEVEL_THRESHOLD"), string.Empty), CultureInfo.CurrentCulture), NumberStyles.Integer, CultureInfo.CurrentCulture, out intSeverityLevelThreshold);
        }

        #endregion

        /// <summary>
        /// This method returns the Singleton instance of DTGDebugHelper Class.
        /// </summary>
        public static DTGDebuggerHelper GetInstance
        {
            get
            {
                // This check and the assignment are not synchronized, so two threads arriving
                // together may each build an instance and read the registry.
                if (objDebuggerHelper == null)
                    objDebuggerHelper = new DTGDebuggerHelper();

                return objDebuggerHelper;
            }
        }

        #region Private Methods

        /// <summary>
        /// TraceMessage is used for logging the messages depending on TraceLvl
        /// </summary>
        /// <param name="eTraceLvl">TraceLvl</param>
        /// <param name="sOutputString">String</param>
        private void TraceMessage(TraceLvl eTraceLvl, string sOutputString)
        {
            // eTraceLvl is rendered by its enum name through string concatenation.
            Trace.WriteLine("DTM500.Library:  #L: " + eTraceLvl + "  M: " + sOutputString);
        }

        #endregion

        /// <summary>
        /// Debug is used for logging the messages depending on the Debug Severity Levels
        /// Debug Messages are logged using this method
        /// </summary>
        /// <param name="sComponentName">String</param>
        /// <param name="eLevel">Severity</param>
        /// <param name="sMessage">String</param>
        [Conditional("DEBUG")]
        public void DTGDebugMessage(string sComponentName, Severity eLevel, string sMessage)
        {
            // Lower Severity values are more severe, so a message passes when its value is at or
            // below the registry threshold. For example, a threshold of 4 lets Alert through
            // Warning pass and drops Notice, Informational and Debug. A threshold of 0 drops
            // everything except None.
            if (eLevel > (Severity)intSeverityLevelThreshold)
                return;

            // The component name is prefixed here, before the level tag that TraceMessage adds.
            sMessage = "DRAVEVIO DTM500 - " + sComponentName + " : " + sMessage;

            switch (eLevel)
            {
                case Severity.Critical:
                    TraceMessage(TraceLvl.TRC_ERROR, sMessage);
                    break;
                case Severity.Error:
                    TraceMessage(TraceLvl.TRC_ERROR, sMessage);
                    break;
                case Severity.Warning:
                    TraceMessage(TraceLvl.TRC_WARNING, sMessage);
                    break;
                case Severity.Notice:
                    TraceMessage(TraceLvl.TRC_WARNING, sMessage);
                    break;
                case Severity.Informational:
                    TraceMessage(TraceLvl.TRC_INFO, sMessage);
                    break;
                case Severity.Debug:
                    TraceMessage(TraceLvl.TRC_INFO_DB, sMessage);
                    break;
                // Alert and None, and any out-of-range value that passes the threshold check, fall
                // through to TRACE_CORE.
                default:
                    TraceMessage(TraceLvl.TRC_ERROR, sMessage);
                    break;
            }
        }

        /// <summary>
        /// DTGTraceMessage is used for logging the messages depending on the Debug Severity Levels
        /// DTGTraceMessage logs the messages irrespective of DEBUG or RELEASE mode.
        /// </summary>
        /// <param name="sComponentName">String</param>
        /// <param name="eLevel">Severity</param>
        /// <param name="sMessage">String</param>
        public void DTGTraceMessage(string sComponentName, Severity eLevel, string sMessage)
        {
            // This method is not marked Conditional, so the same filter runs in release builds as
            // well.
            if (eLevel > (Severity)intSeverityLevelThreshold)
                return;

            sMessage = "DRAVEVIO DTM500 - " + sComponentName + " : " + sMessage;

            switch (eLevel)
            {
                case Severity.Critical:
                    TraceMessage(TraceLvl.TRC_ERROR, sMessage);
                    break;
                case Severity.Error:
                    TraceMessage(TraceLvl.TRC_ERROR, sMessage);
                    break;
                case Severity.Warning:
                    TraceMessage(TraceLvl.TRC_WARNING, sMessage);
                    break;
                case Severity.Notice:
                    TraceMessage(TraceLvl.TRC_WARNING, sMessage);
                    break;
                case Severity.Informational:
                    TraceMessage(TraceLvl.TRC_INFO, sMessage);
                    break;
                case Severity.Debug:
                    TraceMessage(TraceLvl.TRC_INFO_DB, sMessage);
                    break;
                // This mapping is the same as in DTGDebugMessage, so a change to either switch
                // must be made in both.
                default:
                    TraceMessage(TraceLvl.TRC_ERROR, sMessage);
                    break;
            }
        }

        /// <summary>
        /// DTGTraceMessage for a message handed in as object; it is traced as its text.
        /// </summary>
        public void DTGTraceMessage(string sComponentName, Severity eLevel, object oMessage)
        {
            DTGTraceMessage(sComponentName, eLevel, Convert.ToString(oMessage, CultureInfo.InvariantCulture));
        }

    }
    /// <summary>
    /// Debug Severity Levels
    /// NONE          :   Used for no logging of Messages
    /// ALERT         :   Action must be taken immediately
    /// CRITICAL      :   Critical Conditions
    /// ERROR         :   Error Conditions
    /// WARNING       :   Warning Conditions
    /// NOTICE        :   Normal, but significant conditions
    /// INFORMATIONAL :   Informational messages
    /// DEBUG         :   Debug-level messages
    /// </summary>
    [Flags]
    public enum Severity : int
    {
        /// <summary>
        /// The values are ordered from most to least severe, and the threshold comparisons depend
        /// on that order. Combining values as flags would put them out of that order.
        /// </summary>
        None = 0,
        Alert = 1,
        Critical = 2,
        Error = 3,
        Warning = 4,
        Notice = 5,
        Informational = 6,
        Debug = 7
    }
}

// Namespaces that the callers name in their using directives for this helper.
namespace DTGDebugger { }
namespace DRAVEVIO.DTM500.Debugger.Helper { }
namespace DRAVEVIO.DTM500.Library.Debugger { }
namespace DRAVEVIO.DTM500.Library.Data.Debugger { }
