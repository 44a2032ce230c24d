using System;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Object for the list
    /// </summary>
    internal struct ViewEntryData
    {
        internal Int32 iView;
        internal Int32 iUserlong;
        internal Int32 iUpdateInterval;
        internal Int32 intPriority;
    }
}
