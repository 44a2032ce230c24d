using System.Media;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;

using DTGDebugger;

namespace DRAVEVIO.DTM500.Library
{
  /// <summary>
  /// This class is reponsible for drawing Trends on screen.
  /// </summary>
  public sealed partial class DTGTrend : UserControl, IRegUnregister, IContextHelp
  {
    /// <summary>
    /// Static, so all trend controls share one debugger helper.
    /// </summary>
    internal static DTGDebuggerHelper objDebugger = DTGDebuggerHelper.GetInstance;
  }
  #region Enums defined
  /// <summary>
  /// used to differentiate the objects on screen
  /// </summary>
  internal enum PlotterObjectType
  {
    /// <summary>
    /// None is zero, so an unset PlotterObjectType field means no object; later members number
    /// upward in order, so reordering changes their values.
    /// </summary>
    None = 0,
    ObjectNameValue,
    ObjectNameUnit,
    ObjectNameMin,
    ObjectNameMax,
    ObjectNameStatus
  };
  #endregion
}
