using System;
using System.Collections.Generic;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// One registered view and the items it is registered at (negative handle = shadow side).
    /// </summary>
    internal struct ViewHelpData
    {
        internal IView objView;
        internal List<Int32> lstRegisteredAppletItems;

        internal ViewHelpData(IView objView)
        {
            this.objView = objView;
            this.lstRegisteredAppletItems = new List<Int32>();
        }
    }
}
