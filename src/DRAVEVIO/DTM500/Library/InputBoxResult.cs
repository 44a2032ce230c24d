using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Provides return values for displaying an input box by some interface functions.
    /// </summary>
    public class InputBoxResult
    {
        /// <summary>
        /// Represents a standard dialog box result.
        /// </summary>
        public DialogResult ReturnCode;

        /// <summary>
        /// A string which represents the text of a dialog box after an user interaction.
        /// </summary>
        public string Text;
    }
}
