/*
 * Declares an empty internal class with no fields, methods or other members.
 */
using System.Windows.Forms;

internal class resfinder
{
}
