/*
 * Wraps the Windows Forms open-file, save-file and folder-browser dialogs behind ICComDlg and
 * keeps their settings in fields between calls. A caller sets the properties (filter, default
 * extension, file name, check flags, initial directory), then calls a Show method. That method
 * builds a new dialog, copies the fields into it, shows it modally, and copies the resulting file
 * name, file names, filter, filter index and initial directory back, so the next call starts from
 * them. Listed exception types are traced and turned into a Cancel result. Dispose releases
 * whichever dialog of each kind is currently held.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.IO;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// This is the common dialog object
	/// </summary>
	public sealed class ComDlg : ICComDlg , IDisposable
	{
		#region variables for Common Dialog Object
		/// <summary>
		/// Each of these three holds the dialog built by the most recent Show call of its kind and
		/// is null until that call; Dispose releases whatever is held here.
		/// </summary>
		private OpenFileDialog objOpenFileDlg;
		private SaveFileDialog objSaveFileDlg;
		private FolderBrowserDialog objOpenFolderDlg;
		private int intFilterIndex;
		private bool blnMultiSelect;
		private bool blnAddExtension;
		private bool blnCheckFileExistsForLoad;
		/// <summary>
		/// Load and save dialogs have separate existence checks; the interface's unsuffixed
		/// CheckFileExists and CheckPathExists map to the two save flags below.
		/// </summary>
		private bool blnCheckPathExistsForLoad;
		private bool blnCheckFileExistsForSave;
		private bool blnCheckPathExistsForSave;
	    /// <summary>
	    /// When non-empty, this path wins over both InitialDirectory and SVDPath as the starting
	    /// folder of the open and save dialogs.
	    /// </summary>
	    private String strInstanceRelatedPath = String.Empty;
	    private String strSVDPath = String.Empty;		
		private String strFilter = String.Empty;
		private String strDialogTitle = String.Empty;
		private String strFilename = String.Empty;
		/// <summary>
		/// Write-only and internal, so only code in this assembly can set the starting-folder
		/// overrides.
		/// </summary>
		internal String InstanceRelatedPath
		{
			set {this.strInstanceRelatedPath = value; }
		}
		internal String SVDPath
		{
			set {this.strSVDPath = value; }
		}	
		/// <summary>
		/// Null until ShowOpenFileDialog or ShowSaveFileDialog completes; the folder dialog never
		/// sets it.
		/// </summary>
		private String[] arrFileNames;
		private String strFolderName = String.Empty;
		private String strDefaultExt = String.Empty;
		private String strInitDir = String.Empty;
		#endregion
        private bool blnIsDisposed = false;
		/// <summary>
		/// Constructor
		/// </summary>
		public ComDlg()
		{
			Initialize();
		}
		#region ICComDlg Members
		/// <summary>
		/// The members in this region are explicit interface implementations, reachable only
		/// through an ICComDlg reference, while the three Show methods below are also public on the
		/// class.
		/// </summary>
		bool ICComDlg.AddExtension
		{
			get
			{
				return this.blnAddExtension;
			}
			set
			{
				this.blnAddExtension = value;
			}
		}

		bool ICComDlg.CheckFileExistsOnLoad
		{
			get
			{
				return this.blnCheckFileExistsForLoad;
			}
			set
			{
				this.blnCheckFileExistsForLoad = value;
			}
		}

		/// <summary>
		/// Despite the name, this reads and writes the save-dialog flag, not the load one.
		/// </summary>
		bool ICComDlg.CheckFileExists
		{
			get
			{
				return this.blnCheckFileExistsForSave;
			}
			set
			{
				this.blnCheckFileExistsForSave = value;
			}
		}

		bool ICComDlg.CheckPathExistsOnLoad
		{
			get
			{
				return blnCheckPathExistsForLoad;
			}
			set
			{
				blnCheckPathExistsForLoad = value;
			}
		}

		bool ICComDlg.CheckPathExists
		{
			get
			{
				return this.blnCheckPathExistsForSave;
			}
			set
			{
				this.blnCheckPathExistsForSave = value;
			}
		}

		string ICComDlg.DefaultExt
		{
			get
			{
				return this.strDefaultExt;
			}
			set
			{
				this.strDefaultExt = value;
				// Dots are stripped, and then the result is cut to at most three lower-case
				// characters, for example ".tar.gz" becomes "targz" and then "tar".
				this.strDefaultExt = this.strDefaultExt.Replace(".", "");
				this.strDefaultExt = this.strDefaultExt.Substring(0, Math.Min(3, this.strDefaultExt.Length)).ToLower(System.Globalization.CultureInfo.CurrentCulture);
			}
		}

		string ICComDlg.FileName 
		{
			get
			{
				return this.strFilename;
			}
			set
			{
				this.strFilename = value;
			}
		}

		string ICComDlg.FolderName 
		{
			get
			{
				return this.strFolderName;
			}
			set
			{
				this.strFolderName = value;
			}
		}

		string[] ICComDlg.FileNames
		{
			get
			{
				return this.arrFileNames;
			}
		}

		string ICComDlg.Filter
		{
			get
			{
				return this.strFilter;
			}
			set
			{
				this.strFilter = value;
			}
		}

		/// <summary>
		/// Windows Forms filter indexes start at 1, which is why Initialize uses 1 to pick the
		/// first description and pattern pair.
		/// </summary>
		int ICComDlg.FilterIndex
		{
			get
			{
				return this.intFilterIndex;
			}
			set
			{
				this.intFilterIndex = value;
			}
		}

		string ICComDlg.InitialDirectory
		{
			get
			{
				return this.strInitDir;
			}
			set
			{
				this.strInitDir = value;
			}
		}

		bool ICComDlg.Multiselect
		{
			get
			{
				return this.blnMultiSelect;
			}
			set
			{
				this.blnMultiSelect = value;
			}
		}

		string ICComDlg.Title
		{
			get
			{
				return this.strDialogTitle;
			}
			set
			{
				this.strDialogTitle = value;
			}
		}

        /// <summary>
        /// This method opens files of types configured in strFilter-data member only
        /// Method makes sure that intial directory is same as the people lastly opening dialog boxed looking for.
        /// To Achieve this, method tries to collect all the information of lastly used directory from last example method executions.
        /// </summary>
        /// <returns> Dialog Result enumerated code represents user's choise from a box </returns>
        public DialogResult ShowOpenFileDialog()
		{
            // Stays Cancel when one of the caught exceptions is thrown before ShowDialog returns.
            DialogResult result = DialogResult.Cancel;
			try
			{

				this.objOpenFileDlg = new OpenFileDialog();
				this.objOpenFileDlg.AddExtension = this.blnAddExtension;
				this.objOpenFileDlg.CheckFileExists = this.blnCheckFileExistsForLoad;
				this.objOpenFileDlg.CheckPathExists = this.blnCheckPathExistsForLoad;
				this.objOpenFileDlg.DefaultExt = this.strDefaultExt;
				this.objOpenFileDlg.FileName = this.strFilename;
				this.objOpenFileDlg.Filter = this.strFilter;
				this.objOpenFileDlg.FilterIndex = this.intFilterIndex;
				// The starting folder is chosen in this order: InstanceRelatedPath if set, else
				// InitialDirectory if it equals the empty string, else SVDPath.
				if (!String.IsNullOrEmpty(strInstanceRelatedPath))
				{
					this.objOpenFileDlg.InitialDirectory = this.strInstanceRelatedPath;
				}
				else
				{
					if (String.Compare(this.strInitDir, String.Empty) == 0)
					{
						this.objOpenFileDlg.InitialDirectory = this.strSVDPath;
					}
					else
					{
						this.objOpenFileDlg.InitialDirectory = this.strInitDir;
					}										
				}								
				this.objOpenFileDlg.Multiselect = this.blnMultiSelect;
				this.objOpenFileDlg.Title = this.strDialogTitle;
				// Blocks until the user closes the dialog.
				result = this.objOpenFileDlg.ShowDialog();
				// These values are copied back whatever the result, Cancel included, and become
				// the defaults for the next open or save call.
				this.strFilename = this.objOpenFileDlg.FileName;
				this.arrFileNames = this.objOpenFileDlg.FileNames;
				this.strFilter = this.objOpenFileDlg.Filter;
				this.intFilterIndex = this.objOpenFileDlg.FilterIndex;
				// Reads back the folder the dialog was given above, so a path taken from
				// InstanceRelatedPath or SVDPath is now stored as InitialDirectory.
				this.strInitDir = this.objOpenFileDlg.InitialDirectory;
			}
			catch (System.InvalidOperationException exe)
			{
				// The trace records message and stack trace, and the method still returns the
				// Cancel set at the start.
				Publics.TraceMessage(TraceLvl.TRC_ERROR, exe.Message + ":" + exe.StackTrace);
			}
			catch (System.NullReferenceException exe)
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, exe.Message + ":" + exe.StackTrace);
			}
			catch (IOException exe)
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, exe.Message + ":" + exe.StackTrace);
			}
			return result;
		}
        /// <summary>
        /// This method opens only dialog box where user can choose the target directory
        /// </summary>
        /// <returns> Dialog Result enumerated code represents user's choise from a box </returns>
        public DialogResult ShowOpenDirDialog()
		{
            DialogResult result = DialogResult.Cancel;
			try
			{
				// Starts at the desktop root with a new-folder button; FolderName is not passed in
				// as a preselected path.
				this.objOpenFolderDlg = new FolderBrowserDialog();
				this.objOpenFolderDlg.ShowNewFolderButton = true;
				objOpenFolderDlg.RootFolder = Environment.SpecialFolder.Desktop;
				result = this.objOpenFolderDlg.ShowDialog();
				// Stored even when the user cancels.
				this.strFolderName = this.objOpenFolderDlg.SelectedPath;
			}
			catch (System.InvalidOperationException exe)
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, exe.Message + ":" + exe.StackTrace);
			}
			catch (IOException exe)
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, exe.Message + ":" + exe.StackTrace);
			}
			return result;
		}

		/// <summary>
		/// These interface versions cast the DialogResult to int, so OK comes back as 1 and Cancel
		/// as 2.
		/// </summary>
		int ICComDlg.ShowSaveFileDialog()
		{
            return (int)this.ShowSaveFileDialog();
		}

		int ICComDlg.ShowOpenFolderDialog()
		{
            return (int)this.ShowOpenDirDialog();
		}
		int ICComDlg.ShowOpenFileDialog()
		{
            return (int)this.ShowOpenFileDialog();
		}
        /// <summary>
        /// This method saves file in the extenstion and filter configured 
        /// Method makes sure that intial directory is same as the people lastly opening dialog boxed looking for.
        /// To Achieve this, method tries to collect all the information of lastly used directory from last example method executions.
        /// </summary>
        /// <returns> Dialog Result enumerated code represents user's choise from a box </returns>
        public DialogResult ShowSaveFileDialog()
		{
            DialogResult result = DialogResult.Cancel;
			try
			{
				// Uses the save-side check flags and the same starting-folder order as the open
				// dialog, but sets no multiselect option.
				this.objSaveFileDlg = new SaveFileDialog();
				this.objSaveFileDlg.AddExtension = this.blnAddExtension;
				this.objSaveFileDlg.CheckFileExists = this.blnCheckFileExistsForSave;
				this.objSaveFileDlg.CheckPathExists = this.blnCheckPathExistsForSave;
				this.objSaveFileDlg.DefaultExt = this.strDefaultExt;
				this.objSaveFileDlg.FileName = this.strFilename;
				this.objSaveFileDlg.Filter = this.strFilter;
				this.objSaveFileDlg.FilterIndex = this.intFilterIndex;					
				if (!String.IsNullOrEmpty(strInstanceRelatedPath))
				{
					objSaveFileDlg.InitialDirectory = this.strInstanceRelatedPath;
				}
				else
				{
					if (String.Compare(this.strInitDir, String.Empty) == 0)
					{
						objSaveFileDlg.InitialDirectory = this.strSVDPath;
					}
					else
					{
						objSaveFileDlg.InitialDirectory = this.strInitDir;
					}									
				}				
				result = this.objSaveFileDlg.ShowDialog();
				this.strFilename = objSaveFileDlg.FileName;
				this.arrFileNames = objSaveFileDlg.FileNames;
				this.strFilter = objSaveFileDlg.Filter;
				this.intFilterIndex = objSaveFileDlg.FilterIndex;
				// As in the open dialog, the next call starts from whichever folder this one was
				// opened in.
				this.strInitDir = objSaveFileDlg.InitialDirectory;
			}
			catch (System.InvalidOperationException exe)
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, exe.Message + ":" + exe.StackTrace);
			}
			catch (System.NullReferenceException exe)
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, exe.Message + ":" + exe.StackTrace);
			}
			catch (IOException exe)
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, exe.Message + ":" + exe.StackTrace);
			}
			return result;
		}

		#endregion
        /// <summary>
        /// Initialises the object modules
        /// </summary>
        private void Initialize()
		{
			// A filter string pairs a description and a pattern separated by "|"; this one pair
			// matches every file and is selected by index 1.
			strFilter = "All (*.*)| *.*";
			intFilterIndex = 1;
			strDialogTitle = String.Empty;
			strFilename = String.Empty;
			strDefaultExt = String.Empty;
			strInitDir = String.Empty;
			strDialogTitle = String.Empty;
		}
        /// <summary>
        /// The flag makes repeated calls do nothing after the first.
        /// </summary>
        public void Dispose()
        {
            if (this.blnIsDisposed == true)
                return;
            this.blnIsDisposed = true;
            if (this.objOpenFileDlg != null)
                this.objOpenFileDlg.Dispose();
            if (this.objSaveFileDlg != null)
                this.objSaveFileDlg.Dispose();
            if (this.objOpenFolderDlg != null)
                this.objOpenFolderDlg.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
