/*
 * Shared compile-time values for a chart control (size, line width, curve limit, file-dialog,
 * toolbar and CSV strings), plus a legend-position enum and a controller enum built from two
 * handle constants.
 */
namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public static class CONSTANTS
	{
		internal const int CONTROL_WIDTH = 575;
		internal const int CONTROL_HEIGHT = 390;
        internal const int LINE_WIDTH = 2;
        internal const int MAX_CURVE_COUNT = 6;
        

		//Image filter constant
		internal const string SAVEPLOT = "DTM_SAVE_XYPLOT";
		/// <summary>
		/// Follows the dialog filter format of a description, a pipe, then a pattern, so only files
		/// ending in .csv are offered.
		/// </summary>
		internal const string FILE_FILTER = "CSV Files (*.CSV)|*.csv";
        internal const string XYPLOT_FILE_ID = "XYPlot";
        internal const string HISTOGRAM_FILE_ID = "Histogram";
	
		internal const string TOOLBAR_SAVE = "Save";
		internal const string TOOLBAR_PRINT = "Print";
		
		//Images
        internal const string IMAGE_SAVE = "SaveToCSV";
        internal const string IMAGE_PRINT = "PrintHS";
        internal const string IMG_FROMDEVICE = "load values from device";

		//Tooltips
		internal const string TOOLTIP_SAVE = "DTGUserCurve_Save";
		internal const string TOOLTIP_PRINT = "DTGUserCurve_Print";
		internal const string DOUBLE_QUOTES = "\"";
		/// <summary>
		/// Fields are separated by a semicolon rather than a comma.
		/// </summary>
		internal const string SEPARATOR = ";";

		internal const string PATH_NOTEXIST = "DTM_PATH_NOTEXIST";
		internal const string FILE_NOTEXIST = "DTM_FILE_NOTEXIST";
		internal const string SAVE_DATA = "DTM_SAVE_DATA";
        internal const string TOOLBAR_READ = "ReadCurve";
        /// <summary>
        /// Editing these two values also renumbers the controller enum members below, which are
        /// defined from them.
        /// </summary>
        internal const int HANDLE_CONNECT = 2;
        internal const int HANDLE_USERLEVELS = 3;
        internal const string IMG_FROMDEVICE_DISABLE = "ReadDisable";
        internal const string TOOLTIP_READ = "DTM_LoadFDev";
	}

    public enum EnumLegendPosition
    {
        Right,
        Bottom
    }

    /// <summary>
    /// User values given at registration of the private items; NotifyChanged switches on them.
    /// </summary>
    internal enum AppitemController
    {
        /// <summary>
        /// Taking the numbers from the constants keeps both equal: DZ_CONNECT is 2 and DZ_USERLEVEL
        /// is 3.
        /// </summary>
        DZ_CONNECT = CONSTANTS.HANDLE_CONNECT,
        DZ_USERLEVEL = CONSTANTS.HANDLE_USERLEVELS
    }
}
