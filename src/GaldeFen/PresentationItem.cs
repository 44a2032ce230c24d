using System.Windows;
using System.Windows.Forms;

namespace GaldeFen
{
    /// <summary>
    /// Presentation Item to hold the window in which OCX tobe loaded and invokeId of the Invoked Function
    /// </summary>
    internal sealed class PresentationItem
    {
        /// <summary>
        /// One item pairs the window hosting the control with the invoke id it was opened for, plus
        /// a prog id. All three start null and are stored unchecked.
        /// </summary>
        private string strInvokeId;
        private frmGeneric objPresentation;
        private string strProgId;

        /// <summary>
        /// Get or Set "InvokeId" of an Invoked Function
        /// </summary>
        internal string InvokeId
        {
            get { return strInvokeId; }
            set { strInvokeId = value; }
        }

        /// <summary>
        /// Get or Set The Window in which OCX will be Loaded
        /// </summary>
        internal frmGeneric Presentation
        {
            get { return objPresentation; }
            set { objPresentation = value; }
        }

        public string ProgIDtoLaunch
        {
            get { return strProgId; }
            set { strProgId = value; }
        }
    }
}
