namespace DRAVEVIO.DTM500.Library
{
	using System.Diagnostics;
	using Microsoft.Win32;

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

		/// <summary>
		/// The trace level of the registry (TraceOptions\TraceLevel, as the DTM core reads it), read once;
		/// TRC_INFO without it. Messages above it are not written.
		/// </summary>
		private static readonly int intTraceLevel = ReadTraceLevel();

		internal static void TraceMessage(TraceLvl eTraceLvl, string sOutputString)
		{
			if ((int)eTraceLvl > intTraceLevel)
				return;
			Trace.WriteLine("DTM500.Library:  #L: " + eTraceLvl + "  M: " + sOutputString);
		}

		private static int ReadTraceLevel()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DRAVEVIO\DRAVEVIO DTM500\TraceOptions"))
			{
				int level;
				object value = key == null ? null : key.GetValue("TraceLevel");
				return value != null && int.TryParse(value.ToString(), out level) ? level : (int)TraceLvl.TRC_INFO;
			}
		}
	}
}
