/*
 * Defines two enumerations with explicit integer values, one for kinds of action and one for input
 * sources.
 */
namespace DRAVEVIO.DTM500.Library
{
    public enum EnumAction
    {
        EnmNew = 0,
        EnmChange = 1,
        EnmLoad = 2,
        EnmSave = 3,
        EnmRead = 4,
        EnmWrite = 5,
        /// <summary>
        /// Explicit values keep each member's number fixed even if members are reordered or
        /// inserted.
        /// </summary>
        EnmRegFailed = 6
    }

    public enum EnumInput
    {
        EnmInputApplet = 0,
        EnmInputUser = 1,
        EnmInputChange = 2
    }
}
