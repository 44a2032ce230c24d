/*
 * Contract for a dialog service: message boxes, input boxes, error messages, and access to the
 * common and password dialog objects, the installation root and the OS culture.
 */
using System;
using System.Windows.Forms;
using System.Globalization;


namespace DRAVEVIO.DTM500.Library
{
	public interface IDlg
	{
		/// <summary>
		/// Takes plain ints where the overloads below take Windows Forms enums; those overloads are
		/// excluded from COM by their attribute.
		/// </summary>
		int MsgBox(string prompt, int buttons, int icon, int defButton, int options, string title, string helpFile, int helpNavigatorTopicId);
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		DialogResult DTGMessageBox(string prompt, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defButton, 
			MessageBoxOptions options, string title, string helpFile, long helpNavigatorTopicId);		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		DialogResult DTGMessageBox(string prompt, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defButton,
			MessageBoxOptions options, string title);
		string ByteToDouble(ref int[] value);
		/// <summary>
		/// Callers get a compiler warning; the overload below returns the InputBoxResult instead of
		/// filling a ref argument.
		/// </summary>
		[Obsolete("Use other method, this method will be removed when ttx300 next release will happen")]
		void DTGInputDlg(ref InputBoxResult inputResult, string prompt, string title, string defaultvalue, int xpos, int ypos, string helpFile, int helpNavigatorTopicId);		
		InputBoxResult DTGInputDlg(string prompt, string title, string defaultvalue, bool bPassWordChar, string OkText, string CancelText);		
		void DTGErrorMsg(string componentName, SeverityLevel level, string message);
		DialogResult DTGInputDlgForOEM();

		/// <summary>
		/// Set-only, so implementations receive the manager but do not expose it.
		/// </summary>
		IAppletItemManager AppletItemMngRef
		{
			set;
		}
		ICComDlg				ComDlg
		{
			get;
		}
		ICPwdDlg				PwdDlg
		{
			get;
		}
		string GetInstallationRoot
		{
			get;
		}
		bool LaunchIE(string value);
		CultureInfo GetOSCultureInfo
		{
			get;
		}
		void CleanUp();
	}
}
