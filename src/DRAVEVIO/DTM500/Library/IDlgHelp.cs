/*
 * Contract for showing a help file for a control in a language.
 */
using System.Windows.Forms;
namespace DRAVEVIO.DTM500.Library
{
	public interface IDlgHelp
	{
		void ShowHelp(Control ctl, int languageId, string fileName);
	}
}
