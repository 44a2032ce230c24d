/*
 * Fixed-size modal login form with a user name box and a masked password box. OK and Cancel close
 * the form only through their DialogResult, without checking anything. The caller reads Username
 * and Password afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// OEM / manufacturer login: asks for user name and password, which Dlg checks.
	/// </summary>
	public sealed class frmOEMLogin : Form
	{
		private TextBox txtUsername = new TextBox();
		private TextBox txtPassword = new TextBox();

		public frmOEMLogin()
		{
			Text = "DRAVEVIO DTM500 - Login";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(300, 105);
			Label lblUsername = new Label();
			lblUsername.Text = "User name";
			lblUsername.SetBounds(12, 15, 90, 20);
			txtUsername.SetBounds(110, 12, 178, 20);
			Label lblPassword = new Label();
			lblPassword.Text = "Password";
			lblPassword.SetBounds(12, 43, 90, 20);
			txtPassword.PasswordChar = '*';
			txtPassword.SetBounds(110, 40, 178, 20);
			Button btnOK = new Button();
			btnOK.Text = "OK";
			// OK closes at once with no validation, so callers must test the returned result
			// before trusting the fields.
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(132, 72, 75, 23);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(213, 72, 75, 23);
			Controls.AddRange(new Control[] { lblUsername, txtUsername, lblPassword, txtPassword, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		public string Username
		{
			// Returns the box text as typed, with no trimming.
			get { return txtUsername.Text; }
		}

		public string Password
		{
			get { return txtPassword.Text; }
		}
	}
}
