/*
 * Builds the input form in code with no designer. The buttons carry their DialogResult, so a click
 * ends ShowDialog with that result, and the caller reads Input afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// Input box of the DTM: a prompt, one text field, an OK and a Cancel button.
	/// </summary>
	public sealed class InputDialog : Form
	{
		private Label lblPrompt = new Label();
		private TextBox txtInput = new TextBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		public InputDialog(string prompt, string title, string defaultValue, string okText, string cancelText)
		{
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(360, 140);
			lblPrompt.Text = prompt;
			lblPrompt.SetBounds(12, 9, 336, 58);
			txtInput.Text = defaultValue;
			txtInput.SetBounds(12, 72, 336, 20);
			// A null or empty button text falls back to "OK" or "Cancel".
			btnOK.Text = string.IsNullOrEmpty(okText) ? "OK" : okText;
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(192, 105, 75, 23);
			btnCancel.Text = string.IsNullOrEmpty(cancelText) ? "Cancel" : cancelText;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(273, 105, 75, 23);
			Controls.AddRange(new Control[] { lblPrompt, txtInput, btnOK, btnCancel });
			// Enter presses OK and Escape presses Cancel.
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		/// <summary>
		/// Masks the input.
		/// </summary>
		public bool Password
		{
			// Setting false writes '\0', which turns the masking off again.
			set { txtInput.PasswordChar = value ? '*' : '\0'; }
		}

		/// <summary>
		/// Returns the typed text even after Cancel, so the caller must check the dialog result.
		/// </summary>
		public string Input
		{
			get { return txtInput.Text; }
		}
	}
}
