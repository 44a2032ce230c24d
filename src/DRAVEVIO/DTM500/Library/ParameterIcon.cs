/*
 * Declares a public enumeration of five icon states; with no explicit values, Modified is 0 and
 * None is 4.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System.Windows.Forms;


    public enum ParameterIcon
    {
        Modified,
        Invalid,
        Refresh,
        Insecure,
        None
    }
}
