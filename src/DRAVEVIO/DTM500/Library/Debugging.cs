/*
 * Sends library diagnostics to System.Diagnostics.Trace as single lines of the form
 * "DTM500.Library:  #L: level  ID:   M: message", with the ID part always empty.
 * gTM_InvalidXMLfile spreads one XmlException over several such lines and adds a text excerpt.
 */
using System;
using System.Xml;

namespace DRAVEVIO.DTM500.Library {
    class Debugging {
        /// <summary>
        /// The private constructor means the class is only used through its static methods.
        /// </summary>
        private Debugging() { }
        public static void TraceMessage(TraceLevel eTraceLvl, String lpOutputString) {
            String stackFrame;
            stackFrame = "";

            System.Diagnostics.Trace.WriteLine("DTM500.Library:  #L: " + eTraceLvl.ToString() + "  ID: " + stackFrame + "  M: " + lpOutputString);
        }

        internal static void gTM_InvalidXMLfile(string fileName, ref XmlException objException) {
            if (!string.IsNullOrEmpty(fileName))
                TraceMessage(TraceLevel.TRC_ERROR, "Invalid XML file :" + fileName);
            else
                TraceMessage(TraceLevel.TRC_ERROR, "Parser error!");
            TraceMessage(TraceLevel.TRC_ERROR, "Message      : " + objException.Message);
            TraceMessage(TraceLevel.TRC_ERROR, "Source text  : " + objException.SourceUri);
            TraceMessage(TraceLevel.TRC_ERROR, "Error   : " + objException.ToString());
            TraceMessage(TraceLevel.TRC_ERROR, "Line number  : " + objException.LineNumber);
            TraceMessage(TraceLevel.TRC_ERROR, "File position: " + objException.LinePosition);
            if (objException.LinePosition != 0) {
                string sourceText = objException.SourceUri;
                if (!string.IsNullOrEmpty(sourceText)) {
                    // The excerpt is cut from SourceUri, starting 60 characters before
                    // LinePosition, clamped to index 1, and is at most 120 characters long. For
                    // example, LinePosition 100 with a 150-character URI gives startPos 40 and a
                    // length of min(120, 110) = 110.
                    int startPos = objException.LinePosition - 60;
                    if (startPos < 1)
                        startPos = 1;
                    if (startPos < sourceText.Length)
                        TraceMessage(TraceLevel.TRC_ERROR, "Text part: " + sourceText.Substring(startPos, Math.Min(120, sourceText.Length - startPos)));
                }
            }
        }
    }
}
