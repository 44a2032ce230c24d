using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// Input box at a screen position (centred when both are 0); a cancelled box returns an empty text.
	/// </summary>
	public static class DlgInputBox
	{
		public static InputBoxResult Show(string prompt, string title, string defaultValue, int xpos, int ypos)
		{
			InputBoxResult inpRes = new InputBoxResult();
			using (InputDialog dlgInput = new InputDialog(prompt, title, defaultValue, "OK", "Cancel"))
			{
				if (xpos != 0 || ypos != 0)
				{
					dlgInput.StartPosition = FormStartPosition.Manual;
					dlgInput.Location = new Point(xpos, ypos);
				}
				inpRes.ReturnCode = dlgInput.ShowDialog();
				inpRes.Text = (inpRes.ReturnCode == DialogResult.OK) ? dlgInput.Input : string.Empty;
			}
			return inpRes;
		}
	}
}
