/*
 * Declares what a password dialog should do and the password dialog contract, whose methods return
 * GeneralCodes.
 */
using System;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// Enum to signify what PasswordDlg should do
	/// </summary>
	public enum PasswordAction 
	{
		VerifyPassword       = 0,
		ChangePassword     = 1
	}

	public interface ICPwdDlg
	{
		/// <summary>
		/// The password is passed by ref so an implementation can hand a value back to the caller.
		/// </summary>
		GeneralCodes EnterPassword(ref string password, int verificationCount);
		GeneralCodes SetPassword(ref string password, int minSigns, int maxSigns);
		GeneralCodes ChangePassword(ref string password, int verificationCount, int minSigns, int maxSigns);
	}
}
