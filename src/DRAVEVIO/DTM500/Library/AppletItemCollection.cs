using System;
using System.Collections.Generic;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// The items of the applet, indexed by their applet item handle, and the state bits last sent
    /// to the views of each item.
    /// </summary>
    internal sealed class AppletItemCollection
    {
        internal List<AppletItem> lstAppletItems = new List<AppletItem>();
        internal Int32[] intArrOldValueStates = new Int32[0];
    }
}
