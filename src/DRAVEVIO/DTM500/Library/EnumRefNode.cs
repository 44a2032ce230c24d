/*
 * Maps integer keys to texts under a single identifier.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public struct EnumRefNode
    {
        public string strIdentifer;
        public Dictionary<int, string> objDictEnumeration;

        /// <summary>
        /// Only this constructor, whose argument is unused, creates the dictionary; default
        /// instances hold null.
        /// </summary>
        public EnumRefNode(int iTemp)
        {
            strIdentifer = string.Empty;
            objDictEnumeration = new Dictionary<int, string>();
        }
    }
}
