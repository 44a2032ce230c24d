using System.Collections.Generic;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Limit, enumeration and format information of an applet item and the views registered at its
    /// shadow side.
    /// </summary>
    internal sealed class HelpInfoForAppletItem
    {
        internal int intCurrentMinIdx;
        internal int intCurrentMaxIdx;
        internal int intEnumDdmHandle;
        internal string strFormatData;
        internal List<ViewEntryData> lstViewsForShadow = new List<ViewEntryData>();
    }
}
