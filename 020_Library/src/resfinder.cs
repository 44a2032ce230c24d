/*
 * Declares an empty internal class in the global namespace, with no members.
 */
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.CodeDom;

internal class resfinder
{
}
