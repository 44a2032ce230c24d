/*
 * Holds the shared tracing helper through which the controls log caught errors.
 */
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    internal partial class Helper
    {
        internal static DTGDebuggerHelper objDebugger = DTGDebuggerHelper.GetInstance;
    }
}
