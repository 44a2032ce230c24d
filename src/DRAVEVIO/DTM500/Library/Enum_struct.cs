/*
 * Pairs a text with an integer; default instances hold null and zero.
 */
namespace DRAVEVIO.DTM500.Library
{
    public struct Enum_struct
    {
        public string sString;
        public int Value;
    }
}
