using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// Shows the help file that the caller names (relative names lie under the installation root),
	/// at the topic of the control's context help id. A copy of the file named for the language,
	/// e.g. "Help\DTM500.de-DE.chm", is preferred where it exists.
	/// </summary>
	public sealed class DlgHelp : IDlgHelp
	{
		void IDlgHelp.ShowHelp(Control ctl, int languageId, string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				Publics.TraceMessage(TraceLvl.TRC_WARNING, "No help file named");
				return;
			}
			string strFile = Path.IsPathRooted(fileName) ? fileName : ((IDlg)Dlg.GetInstance).GetInstallationRoot + fileName;
			try
			{
				string strLocalFile = Path.ChangeExtension(strFile, new CultureInfo(languageId).Name + Path.GetExtension(strFile));
				if (File.Exists(strLocalFile))
					strFile = strLocalFile;
			}
			catch (CultureNotFoundException)
			{
			}

			IContextHelp objContextHelp = ctl as IContextHelp;
			if (objContextHelp != null)
				Help.ShowHelp(ctl, strFile, HelpNavigator.TopicId, objContextHelp.ContextHelpID.ToString(CultureInfo.InvariantCulture));
			else
				Help.ShowHelp(ctl, strFile);
		}
	}
}
