namespace CYSAVIK
{
    using System.Windows.Forms;

    /// <summary>
    /// One status line of a page: its text and a tick that shows whether the status it names is set.
    /// The page sets the tick; the user cannot change it.
    /// </summary>
    public class CustomLabelControl : CheckBox
    {
        /// <summary>
        /// Creates an unticked status line.
        /// </summary>
        public CustomLabelControl()
        {
            AutoCheck = false;
            TabStop = false;
        }
    }
}
