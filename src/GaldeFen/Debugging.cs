/*
 * Provides one shared tracer that reads a trace-level threshold from the local machine registry
 * the first time GetInstance is read. It then writes formatted lines through
 * System.Diagnostics.Trace for each message whose level passes that threshold. The FDTInvokeID
 * setter stores a bracketed tag that every later message carries. DebugMessage formats the same
 * line, but its calls are dropped from builds that don't define DEBUG.
 */
#define TRACE

using System;
using System.Diagnostics;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
	/// <summary>
	/// Debugging class
	/// </summary>
    internal sealed class Debugging
    {
        #region Singleton

        /// <summary>
        /// Subkey path under HKEY_LOCAL_MACHINE holding the TraceLevel value.
        /// </summary>
        private const string TRACE_OPTIONS = "SOFTWARE\\DRAVEVIO\\DRAVEVIO DTM500\\TraceOptions";
        private const string TRACE_LEVEL = "TraceLevel";

        private static Debugging objDebugger;
        /// <summary>
        /// Threshold used when the key is absent or its value can't be read.
        /// </summary>
        private TraceLvl enmTraceLevel = TraceLvl.TRC_INFO;
        /// <summary>
        /// Stays empty until FDTInvokeID is set, so early messages show "ID: " with nothing after
        /// it.
        /// </summary>
        private string strDtm_FdtSystemTag = String.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        private Debugging()
        {
            try
            {
                Microsoft.Win32.RegistryKey readKey = Microsoft.Win32.Registry.LocalMachine;
                readKey = readKey.OpenSubKey(TRACE_OPTIONS);
                if (readKey != null)
                {
                    // A missing value makes GetValue return null, so ToString throws. Text that is
                    // not a number, or falls outside the short range, makes Convert.ToInt16 throw.
                    // Both cases land in the catch below.
                    string strTraceLevel = readKey.GetValue(TRACE_LEVEL).ToString();

                    // convert to short
                    short shTraceLevel = Convert.ToInt16(strTraceLevel);

                    // Convert to TraceLevel enum
                    enmTraceLevel = (TraceLvl)shTraceLevel;
                }
            }
            catch
            {
                // The threshold falls back to TRC_INFO on any failure.
                enmTraceLevel = TraceLvl.TRC_INFO;
            }
        }

        /// <summary>
        /// get singleton instance
        /// </summary>
        public static Debugging GetInstance
        {
            get
            {
                // The instance is created on the first read, and every later read returns it, so
                // the registry is read only once.
                if (objDebugger == null)
                    objDebugger = new Debugging();
                return objDebugger;
            }
        }

        #endregion

        #region Tracing

        internal string FDTInvokeID
        {
            // For example, a value of "42" is stored as "[42]".
            set { strDtm_FdtSystemTag = "[" + value + "]"; }
        }

        public void TraceMessage(TraceLvl eTraceLvl, string lpOutputString)
        {
            // The message is written only if its numeric level is not above the threshold. With a
            // threshold of 3, levels 0 to 3 are written and level 4 is dropped.
            if ((int)eTraceLvl > (int)enmTraceLevel)
                return;
            Trace.WriteLine("DTM500.Library:  #L: " + eTraceLvl.ToString() + "  ID: " + strDtm_FdtSystemTag + "  M: " + lpOutputString);
        }

        [Conditional("DEBUG")]
        public void DebugMessage(TraceLvl eTraceLvl, string lpOutputString)
        {
            if ((int)eTraceLvl > (int)enmTraceLevel)
                return;
            Trace.WriteLine("DTM500.Library:  #L: " + eTraceLvl.ToString() + "  ID: " + strDtm_FdtSystemTag + "  M: " + lpOutputString);
        }

        #endregion
    }
}
