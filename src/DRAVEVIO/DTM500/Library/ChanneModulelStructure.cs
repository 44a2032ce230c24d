/*
 * Channel and Module have the same shape, an identifier plus a string array, and each has an int
 * constructor that fills both fields with empty values.
 */
using System.Runtime.InteropServices;

namespace DRAVEVIO.DTM500.Library
{
    [ComVisible(false)]
    public struct Channel
    {
        public string strIdentifier;
        public string[] strArrValues;

        /// <summary>
        /// The argument is unused; default(Channel) or new Channel() skips this constructor and
        /// leaves both fields null.
        /// </summary>
        public Channel(int iDummy)
        {
            strIdentifier = string.Empty;
            strArrValues = new string[0];
        }
    }

    [ComVisible(false)]
    public struct Module
    {
        public string strIdentifier;
        public string[] strArrValues;

        public Module(int iDummy)
        {
            strIdentifier = string.Empty;
            strArrValues = new string[0];
        }
    }
}
