/*
 * Contract that ComDlg implements: three Show methods return the dialog result as an int, and the
 * properties configure the next dialog and report what the last one returned.
 */
namespace DRAVEVIO.DTM500.Library
{
	public interface ICComDlg
	{
		int ShowOpenFolderDialog();
		int ShowOpenFileDialog();
		int ShowSaveFileDialog();
		bool AddExtension 
		{
			get;
			set;
		}		
		bool CheckFileExistsOnLoad
		{
			get;
			set;
		}
		bool CheckPathExistsOnLoad
		{
			get;
			set;
		}		
		bool CheckFileExists
		{
			get;
			set;
		}		
		bool CheckPathExists
		{
			get;
			set;
		}
		string DefaultExt
		{
			get;
			set;
		}
		string FileName
		{
			get;
			set;
		}
		string FolderName
		{
			get;
			set;
		}
		/// <summary>
		/// Read-only; it is filled by a Show call rather than set by callers.
		/// </summary>
		string[] FileNames
		{
			get;
		}
		string Filter
		{
			get;
			set;
		}
		int FilterIndex
		{
			get;
			set;
		}
		string InitialDirectory
		{
			get;
			set;
		}
		bool Multiselect
		{
			get;
			set;
		}
		string Title
		{
			get;
			set;
		}
	}
}
