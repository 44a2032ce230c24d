namespace DRAVEVIO.DTM500.Library
{
	using System.Diagnostics;

	/// <summary>
	/// Resource strings and trace output of the dialog services (Dlg, ComDlg).
	/// </summary>
	internal static class Publics
	{
		/// <summary>
		/// Texts of the dialog services; Dlg replaces it when the country code changes.
		/// </summary>
		internal static IResourceServer objResourceServer = new ResourceServer();

		internal static string Toolkit_LoadResString(string ID)
		{
			return objResourceServer.GetString(ID);
		}

		internal static void TraceMessage(TraceLvl eTraceLvl, string sOutputString)
		{
			Trace.WriteLine("DTM500.Library:  #L: " + eTraceLvl + "  M: " + sOutputString);
		}
	}
}
