/*
 * Declares six int-backed value states numbered in declaration order.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using DRAVEVIO.DTM500.Library;

namespace DRAVEVIO.DTM500.Library
{
    public enum EnumValueState : int
    {
        EnmLoLo = 0,
        /// <summary>
        /// Implicitly 1; each later member adds one, so EnmNC is 5.
        /// </summary>
        EnmLo,
        EnmMid,
        EnmHi,
        EnmHiHi,
        EnmNC
    }
}
