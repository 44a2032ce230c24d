/*
 * Holds a name, a text and a list of identify fields.
 */
using System.Collections.Generic;

namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public struct IdentifyNode
    {
        public List<IdentifySVDObjectField> lstIdentifySVDObjectField;
        public string strText;
        public string strName;

        /// <summary>
        /// The unused argument lets this constructor create the list and empty strings;
        /// default(IdentifyNode) leaves all three null.
        /// </summary>
        public IdentifyNode(int iDummy)
        {
            lstIdentifySVDObjectField = new List<IdentifySVDObjectField>();
            strText = string.Empty;
            strName = string.Empty;
        }
    }
}
