/*
 * Four status codes, numbered 0 through 3 in declaration order.
 */
using System.ComponentModel;

namespace DRAVEVIO.DTM500.Library
{
    public enum UserStatus
    {
        ReadCycle = 0,
        ReadOnly,
        ReadWrite,
        WriteOnlyToFile
    }
}
