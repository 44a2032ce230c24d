/*
 * Modal password dialog behind the three ICPwdDlg entries, which differ only in the arguments they
 * hand to Run. Run stores the mode, the expected password, the try count and the length bounds in
 * fields, shows the matching rows, and blocks in ShowDialog. btnOK_Click reads those fields and
 * either keeps the dialog open with a message or sets DialogResult to OK or Abort. Run then maps
 * that result to a GeneralCodes value.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// Password dialog. The entry is checked against the password the caller hands in, with
	/// verificationCount tries; a new password is typed twice and must have minSigns..maxSigns signs.
	/// </summary>
	public sealed class PwdDlg : Form, ICPwdDlg
	{
		/// <summary>
		/// Each text box's Tag holds its caption label (set in AddRow), so ShowRow can hide or show
		/// both together.
		/// </summary>
		private TextBox txtPassword = new TextBox();
		private TextBox txtNewPassword = new TextBox();
		private TextBox txtConfirm = new TextBox();
		private Label lblInfo = new Label();
		private PasswordAction enmAction;
		private bool blnVerify;
		private string strPassword;
		/// <summary>
		/// Counts down on each wrong entry; at zero the dialog closes with Abort.
		/// </summary>
		private int intTries;
		private int intMinSigns;
		private int intMaxSigns;

		public PwdDlg()
		{
			Text = "DRAVEVIO DTM500";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(320, 160);
			AddRow(txtPassword, "Password", 12);
			AddRow(txtNewPassword, "New password", 40);
			AddRow(txtConfirm, "Confirm password", 68);
			lblInfo.SetBounds(12, 96, 296, 20);
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.SetBounds(152, 125, 75, 23);
			// OK has no DialogResult of its own, so a click does not close the form; only
			// btnOK_Click closes it, once every check passes.
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(233, 125, 75, 23);
			Controls.AddRange(new Control[] { lblInfo, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		private void AddRow(TextBox txtBox, string caption, int top)
		{
			Label lblCaption = new Label();
			lblCaption.Text = caption;
			lblCaption.SetBounds(12, top + 3, 120, 20);
			txtBox.PasswordChar = '*';
			txtBox.SetBounds(140, top, 168, 20);
			// ShowRow casts this Tag to Label, so every row must be created through AddRow before
			// Run is called.
			txtBox.Tag = lblCaption;
			Controls.Add(lblCaption);
			Controls.Add(txtBox);
		}

		private static void ShowRow(TextBox txtBox, bool visible)
		{
			// Clearing matters because the same form is shown again on each call, and typed text
			// would otherwise carry over.
			txtBox.Text = string.Empty;
			txtBox.Visible = visible;
			((Label)txtBox.Tag).Visible = visible;
		}

		#region ICPwdDlg Members
		GeneralCodes ICPwdDlg.EnterPassword(ref string password, int verificationCount)
		{
			return Run(PasswordAction.VerifyPassword, true, ref password, verificationCount, 0, 0);
		}

		GeneralCodes ICPwdDlg.SetPassword(ref string password, int minSigns, int maxSigns)
		{
			// No old password is asked for; the verification count of 0 is lifted to 1 but never
			// used, because blnVerify is false.
			return Run(PasswordAction.ChangePassword, false, ref password, 0, minSigns, maxSigns);
		}

		GeneralCodes ICPwdDlg.ChangePassword(ref string password, int verificationCount, int minSigns, int maxSigns)
		{
			return Run(PasswordAction.ChangePassword, true, ref password, verificationCount, minSigns, maxSigns);
		}
		#endregion

		private GeneralCodes Run(PasswordAction action, bool verify, ref string password, int verificationCount, int minSigns, int maxSigns)
		{
			enmAction = action;
			blnVerify = verify;
			strPassword = password;
			// At least one try: a count of 0 becomes 1, so the first wrong entry aborts; with 3,
			// the third wrong entry aborts.
			intTries = Math.Max(1, verificationCount);
			intMinSigns = minSigns;
			intMaxSigns = maxSigns;
			ShowRow(txtPassword, verify);
			ShowRow(txtNewPassword, action == PasswordAction.ChangePassword);
			ShowRow(txtConfirm, action == PasswordAction.ChangePassword);
			lblInfo.Text = string.Empty;

			// OK and Abort come only from btnOK_Click; Cancel or closing the window falls to
			// E_FAIL.
			switch (ShowDialog())
			{
				case DialogResult.OK:
					if (action == PasswordAction.ChangePassword)
						password = txtNewPassword.Text;
					return GeneralCodes.S_OK;
				case DialogResult.Abort:
					Publics.TraceMessage(TraceLvl.TRC_WARNING, "Password not verified");
					return GeneralCodes.AIM_E_RETRY_LIMIT_EXEEDED;
				default:
					return GeneralCodes.E_FAIL;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Ordinal, case-sensitive match; the old password is checked before any rule on the
			// new one.
			if (blnVerify && string.Compare(txtPassword.Text, strPassword, StringComparison.Ordinal) != 0)
			{
				txtPassword.Clear();
				lblInfo.Text = "Wrong password.";
				if (--intTries <= 0)
					DialogResult = DialogResult.Abort;
				return;
			}
			if (enmAction == PasswordAction.ChangePassword)
			{
				// Both bounds are inclusive: with 4 and 8, lengths 4 to 8 pass.
				if (txtNewPassword.Text.Length < intMinSigns || txtNewPassword.Text.Length > intMaxSigns)
				{
					lblInfo.Text = string.Format(CultureInfo.CurrentCulture, "The password must have {0} to {1} signs.", intMinSigns, intMaxSigns);
					return;
				}
				// The confirmation is compared only after the length passes, so a short password
				// reports the length message first.
				if (string.Compare(txtNewPassword.Text, txtConfirm.Text, StringComparison.Ordinal) != 0)
				{
					lblInfo.Text = "The passwords differ.";
					return;
				}
			}
			DialogResult = DialogResult.OK;
		}
	}
}
