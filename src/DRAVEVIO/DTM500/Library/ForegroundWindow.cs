using System;

using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// This helper class is used to parent message boxes to the active modal 
	/// dialog box or window in the application.
	/// </summary>>
	/// <remarks>
	/// If an application does not find an active modal dialog box or window, 
	/// it will parent the message box to the active normal (not modal) window 
	/// or dialog box in the application. If there is no active window at all 
	/// then the message box will not be parented to any window. This class's
	/// Window property is meant to be passed as the first parameter to MessageBox.Show functions
	/// so that such message boxes will become parented to application modal 
	/// dialogs whenever possible, ensuring that the message box will 
	/// become activated instead of leaving the modal dialog inactive.
	/// </remarks>
	public class ForegroundWindow : IWin32Window
	{
		#region "Private members"
		/// <summary>
		/// A single shared instance, created eagerly; the private constructor prevents others.
		/// </summary>
		private static ForegroundWindow _window = new ForegroundWindow();
		/// <summary>
		/// DLLImport to derive the Foreground (Active Window)
		/// </summary>
		/// <returns>Handle of Foreground Window.</returns>
		[DllImport("User32.dll")]
		private static extern IntPtr GetForegroundWindow();

		/// <summary>
		/// DLLImport to derive the Foreground (Active Window)
		/// </summary>
		/// <returns>Handle of Foreground Window.</returns>
		[DllImport("User32.dll")]
		private static extern IntPtr GetActiveWindow();

		private ForegroundWindow() //private constructor
		{
		}
		#endregion
		/// <summary>
		/// Singleton property of the Parent window for Dialog.
		/// </summary>
		public static IWin32Window Instance
		{
			get
			{
				// Returns the same object every time; the handle is looked up on each read.
				return _window;
			}
		}    

		/// <summary>
		/// The Handle of the Active window to be passed to a Message box.
		/// </summary>
		/// <remarks>Registered as IWin32Window interface.</remarks>
		IntPtr IWin32Window.Handle
		{
			get
			{
				// Queried on every access, so the owner is whichever window is active for the
				// calling thread when the box opens. This may be no window at all.
				return GetActiveWindow ();                 
			}
		}
	
	}
}
