/*
 * Draws a horizontal bar graph control that shows one measured value against a min/max scale, with
 * optional LoLo/Lo/Hi/HiHi limit bands and markers, a status icon, a cycle-value text box and a
 * zoom range. Values arrive as strings, either through the property setters (also reached via the
 * Update* methods) or from the embedded DTGLabelTextUnit through its TextChanged event; setters
 * store the string and invalidate or refresh. Every paint of pbxMain runs DrawMain, which
 * re-parses all strings in UpdateValues, derives a pixels-per-unit factor and then draws the
 * frame, limit bands, limit icons, scale, zoom percentages, the value and the unit, in that order.
 * Through IRegUnregister, Register stores the resource provider, loads tooltip strings and status
 * icons, registers the child text box and then a ClsDTGBarGraph, whose culture info the control
 * copies before parsing. Zooming opens a modal FormZoom; the zoom-off button restores the saved
 * unzoomed range.
 */
namespace DRAVEVIO.DTM500.Library
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Data;
	using System.Windows.Forms;
	using System.Globalization;
	
	
	/// <summary>
	/// Summary description for DTGBarGraph.
	/// </summary>
	public sealed class DTGBarGraph: UserControl, IRegUnregister
	{
		#region Contants
		/// <summary>
		/// Resource IDs for the range error text: ValidateMinMax picks the first when the minimum
		/// is greater than the maximum and the second when they are equal, and DrawRangeError
		/// paints the chosen text.
		/// </summary>
		private const string RES_MINGTMAX = "MINGTMAX";
		private const string RES_MINEQMAX = "MINEQMAX";
		/// <summary>
		/// Icon resource keys that FillImageList loads in this order, so image list positions 0 to
		/// 4 follow this order only when every icon is found; SetIcon relies on those fixed
		/// positions.
		/// </summary>
		private const string RES_DEV_OK = "device_ok";
		private const string RES_DEV_OFF_SPEC = "device_off_specification";
		private const string RES_DEV_UNDER_TEST = "device_under_test";
		private const string RES_DEV_MNT_REQ = "device_maintenance_required";
		private const string RES_DEV_FAIL = "device_failure";
		/// <summary>
		/// Resource IDs for the tooltips of the zoom-off and zoom-on picture boxes.
		/// </summary>
		private const string RES_DISABLE_ZOOM = "DTGBarGraph_DZoom";
		private const string RES_ENABLE_ZOOM = "DTGBarGraph_EZoom";
		/// <summary>
		/// Resource IDs for the status texts that SetToolTip loads into the strGood to strFuncCheck
		/// fields.
		/// </summary>
		private const string RES_GOOD = "DTG_GOOD";
		private const string RES_GOOD_CNC = "DTG_GOOD_CNC";
		private const string RES_BAD = "DTG_BAD";
		private const string RES_FAILURE = "DTG_FAILURE";
		private const string RES_UNCERTAIN = "DTG_UNCERTAIN";
		private const string RES_MAINT = "DTG_MAINT";
		private const string RES_OUT_SCOPE = "DTG_OUT_SCOPE";
		private const string RES_FUNC_CHECK = "DTG_FUNC_CHECK";

		/// <summary>
		/// Resource IDs for the caption, range labels and buttons of FormZoom, applied in
		/// SetStrings.
		/// </summary>
		private const string RES_RUNIT = "DTGBarGraph_RUnit";
		private const string RES_URANGE = "DTGBarGraph_URange";
		private const string RES_LRANGE = "DTGBarGraph_LRange";
		private const string RES_OK = "DTGBarGraph_OK";
		private const string RES_CANCEL = "DTGBarGraph_Cancel";

		private const int PERCENT = 100;
		/// <summary>
		/// The top and bottom border strips are the bargraph height divided by this in integer
		/// arithmetic; a 57 px high bargraph gives 6 px strips.
		/// </summary>
		private const int BORDERINDDIVFACTOR = 9;
		private const double PBXMAIN_MUL_FACTOR = 0.9;
		/// <summary>
		/// The scale has this many divisions, so 11 major ticks and 11 labels (indices 0 to 10) are
		/// produced.
		/// </summary>
		private const int SCALE_DIVISION = 10;
		/// <summary>
		/// Divisors used to centre text on a point and to size the out-of-range arrow.
		/// </summary>
		private const int HALF_VALUE = 2;
		private const int QUARTER_VALUE = 4;
		/// <summary>
		/// Text stored as the value when it does not parse as a number; also returned by
		/// GetLabelTextValue for an empty text box and matched by IsNAN.
		/// </summary>
		internal const string NANVALUE = "-/-";
		/// <summary>
		/// IsNAN looks for these exact substrings, so only the all-upper and all-lower spellings
		/// count.
		/// </summary>
		private const string NANREPRESENTATION1 = "NAN";
		private const string NANREPRESENTATION2 = "nan";

		/// <summary>
		/// Layout factors: SetZoomButton divides the free width right of the bargraph by 24 and
		/// compares it with 0.6 of the bargraph height, SetImageLTU uses 10 px as offset and gap,
		/// and the bottom border strip starts one seventh of the bargraph height above its bottom.
		/// </summary>
		private const int ZOOM_WIDTH_FACTOR = 24;
		private const double ZOOM_HEIGHT_FACTOR = 0.6;
		private const int ZOOM_LTU_LOCATION_FACTOR = 10;
		private const int BORDER_INDICATION_HEIGHT_FACTOR = 7;

		/// <summary>
		/// Status ranges used when StatusType is 0: codes 0 to 39, 43 and 60 select the
		/// FailureOrBad icon.
		/// </summary>
		private const int EXPANDED_BAD_MIN1 = 0;
		private const int EXPANDED_BAD_MAX1 = 39;
		private const int EXPANDED_BAD_VAL1 = 43;
		private const int EXPANDED_BAD_VAL2 = 60;
		
		/// <summary>
		/// Codes 64 to 123 in the same mode select the OutOfScopeOrUncertain icon.
		/// </summary>
		private const int EXPANDED_UNCERTAIN_MIN1 = 64;
		private const int EXPANDED_UNCERTAIN_MAX1 = 123;

		/// <summary>
		/// Codes 128 to 207 and 212 to 227 select the Good icon; any other code hides the status
		/// box.
		/// </summary>
		private const int EXPANDED_GOOD_MIN1 = 128;
		private const int EXPANDED_GOOD_MAX1 = 207;
		private const int EXPANDED_GOOD_MIN2 = 212;
		private const int EXPANDED_GOOD_MAX2 = 227;

		/// <summary>
		/// Status ranges used when StatusType is 1: 0, 75, 79 and 35 to 43 select FailureOrBad, and
		/// the ranges below select function check, out of scope, maintenance and good; these ranges
		/// do not overlap.
		/// </summary>
		private const int CONDENSED_FAIL_VAL1 = 0;
		private const int CONDENSED_FAIL_VAL2 = 75;
		private const int CONDENSED_FAIL_VAL3 = 79;
		private const int CONDENSED_FAIL_MIN1 = 35;
		private const int CONDENSED_FAIL_MAX1 = 43;
		
		private const int CONDENSED_FUNCHK_MIN1 = 60;
		private const int CONDENSED_FUNCHK_MAX1 = 63;
		private const int CONDENSED_FUNCHK_MIN2 = 115;
		private const int CONDENSED_FUNCHK_MAX2 = 119;
		
		private const int CONDENSED_OUTOFSCOPE_MIN1 = 120;
		private const int CONDENSED_OUTOFSCOPE_MAX1 = 123;

		private const int CONDENSED_MAINT_MIN1 = 104;
		private const int CONDENSED_MAINT_MAX1 = 107;
		private const int CONDENSED_MAINT_MIN2 = 164;
		private const int CONDENSED_MAINT_MAX2 = 171;

		private const int CONDENSED_GOOD_MIN1 = 128;
		private const int CONDENSED_GOOD_MAX1 = 142;
		private const int CONDENSED_GOOD_MIN2 = 160;
		private const int CONDENSED_GOOD_MAX2 = 163;
		private const int CONDENSED_GOOD_MIN3 = 188;
		private const int CONDENSED_GOOD_MAX3 = 191;
		#endregion

		#region Place_Holder_Variables
		/// <summary>
		/// objParent supplies resource texts and icons and is null until IRegUnregister.Register
		/// runs; objClass is created by Register, supplies the culture info and is set back to null
		/// by UnRegister.
		/// </summary>
		internal IDlg				objDlg;
		internal IResource			objParent;
		internal ClsDTGBarGraph		objClass;
		#endregion

		#region Status
		/// <summary>
		/// StatusType is mirrored into intStatusType, which the Status setter compares with 0 and
		/// 1.
		/// </summary>
		private enmStatusType	enmStatusTyp;
		/// <summary>
		/// Decimal places for scale labels; CalculatePrecision recomputes it before every scale
		/// draw and FormatDisplayValue reads it.
		/// </summary>
		private int intPrecision = 2;
		#endregion

		#region Culture
		/// <summary>
		/// Culture used for all parsing and formatting; it starts as en-US and is replaced by
		/// objClass.objCurrentCultureInfo in the Value setter and at the start of each DrawMain.
		/// </summary>
		internal CultureInfo		objCurrentCulInfo = new CultureInfo(1033);
		#endregion

		#region MainArea
		/// <summary>
		/// The maximum currently drawn, which is the device maximum or, while zoomed, the zoom
		/// maximum; UpdateValues overwrites it on each paint. blnMinGTMax is true when the device
		/// minimum is greater than or equal to the maximum.
		/// </summary>
		private double	dblMaxValue = 100;
		private bool	blnMinGTMax;
		#endregion

		#region Cyclic_Value
		/// <summary>
		/// The embedded cycle-value text box seen through IRegUnregister; set during Register so
		/// the interface UnRegister can forward to it.
		/// </summary>
		private IRegUnregister objCycleValue;
		#endregion

		#region Status_Display
		/// <summary>
		/// Last status string accepted by the Status setter; intStatusNum keeps the last parsed
		/// code, and -1 means no code yet, which suppresses the status tooltip.
		/// </summary>
		private string strStatus = string.Empty;
		private int intStatusNum = -1;
		private string strObjectNameStatus = string.Empty;
		#endregion

		#region Register Status
		/// <summary>
		/// Set from outside through RegisterStatus or UpdateRegisterStatus; when true, Register and
		/// RefreshResourceString load the caption from CaptionID. UnRegister resets it to false.
		/// </summary>
		private bool blRegisterStatus = false;
		#endregion

		private short shCycleTimeValue = 0;

		/// <summary>
		/// Whether the cycle-value text box is shown; it decides how much height SetMainDrawArea
		/// reserves under pbxMain and whether the text box and status icon are repositioned.
		/// </summary>
		private bool blnCyclicValue = true;
		private string strTextToolTip = string.Empty;
		/// <summary>
		/// While true, UpdateValues draws with the zoom range, limit flags are not re-evaluated and
		/// the percentage labels are painted.
		/// </summary>
		private bool blnZoomOn = false;
		
		#region Category BarGraph
		private string strToolTipTextID;
		private string strObjectNameValue;
		private string strObjectNameDisplay = string.Empty;
		private string strObjectNameMin;

		/// <summary>
		/// Binding names: Value, Display and Unit are forwarded to the cycle-value text box, the
		/// others are stored and trigger a repaint.
		/// </summary>
		private string strObjectNameMax = "100";
		private string strObjectNameLoLim;
		private string strObjectNameLoLoLim;
		private string strObjectNameHiHiLim;
		private string strObjectNameHiLim;
		private string strObjectNameUnit;
		private EnumDisplayMode enmDisplayMode = DTGBarGraph.EnumDisplayMode.DisplayAsBeam;
		#endregion

		#region Properties_Of_DTGBarGraph
		private string strCaptionID;
		/// <summary>
		/// String forms of range, limits, unit, value and zoom range; UpdateValues parses them with
		/// the current culture on every paint, and a string that fails to parse becomes 0.
		/// </summary>
		private string strDevMaxValue = "100";
		private string strDevMinValue = "0";
		private string strHiHiValue;
		private string strHiValue;
		private string strLoLoValue;
		private string strUnit;
		private string strLoValue;
		private string strValue = string.Empty;
		private string strZoomMinValue;
		private string strZoomMaxValue;
		#endregion

		#region Double_Values
		private double dblValue = 0;
		private double dblMinValue = 0;
		private double dblLoLim = 0;
		private double dblLoLoLim = 0;
		private double dblHiHiLim = 0;
		private double dblHiLim = 0;
		/// <summary>
		/// Pixels per engineering unit, set in DrawMain as bargraph width divided by (max - min);
		/// with width 444 and range 0 to 100 it is 4.44.
		/// </summary>
		private double dblMultiplicationFactor;
		/// <summary>
		/// Unzoomed range recorded by UpdateValues while zoom is off; kept during zoom for the
		/// percentage labels and restored by the zoom-off button.
		/// </summary>
		internal double dblActualMaxValue;
		internal double dblActualMinValue;
		/// <summary>
		/// Set in DrawMain when the Lo/Hi limits (warning) or LoLo/HiHi limits (trip) lie strictly
		/// ordered inside the range; they select which bands and icons are drawn.
		/// </summary>
		private bool blnWarningAlarm = false;
		private bool blnTripAlarm = false;
		#endregion

		#region Tooltip_Strings
		private string strGood;
		private string strGoodCasNCas;
		private string strBad;
		private string strFailure;
		private string strUncertain;
		private string strMaintanance;
		private string strOutofScope;
		private string strFuncCheck;
		private int intImageIndex = 0;
		/// <summary>
		/// Error message painted instead of the scale when the range is invalid; empty when the
		/// range is valid.
		/// </summary>
		private string strMinGTMax;
		/// <summary>
		/// Scale labels 0 to 10 formatted by GetScaleValues; blnScaleRepeat is true when two
		/// neighbouring labels came out identical.
		/// </summary>
		private string[] arrFormattedValue;
		private bool blnScaleRepeat;
		private int intStatusType = 0;
		#endregion

		#region Private_Member_Variables
		/// <summary>
		/// Bargraph frame inside pbxMain, recomputed at the start of every DrawMain and read by all
		/// drawing helpers and by SetZoomButton; it is empty until the first paint.
		/// </summary>
		private Rectangle 	rectBargraph;
		/// <summary>
		/// True when the current value string did not parse, in which case PlotValue draws a
		/// question mark instead of a bar or needle.
		/// </summary>
		private bool		blnNaNValue = false;
		private FormZoom	frmZoom;
		#endregion

		#region Windows_Form_Designer_generated_code
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Shared trace helper used by every catch block to log the message and stack trace.
		/// </summary>
		internal static DTGDebuggerHelper	objDebugger  = DTGDebuggerHelper.GetInstance;
		private System.Windows.Forms.PictureBox pbxMain;
		private DTGLabelTextUnit dtgLTUcycleValue;
		private System.Windows.Forms.PictureBox pbxStatus;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ImageList imglstIcons;
		private System.Windows.Forms.PictureBox pbxZoomOn;
		private System.Windows.Forms.GroupBox gbxMain;
		private System.Windows.Forms.PictureBox pbxZoomOff;

		/// <summary>
		/// Delegate signatures matching UpdateValue and UpdateRegisterStatus.
		/// </summary>
		internal delegate void SetBargraphValue(string valueString);

		internal delegate void SetRegisterStatus(bool registerStatus);

		/// <summary>
		/// Each Update* method only assigns the matching property, so the setter's rules apply, for
		/// example that empty strings are ignored for limits and range.
		/// </summary>
		internal void UpdateHiHiValue(string valueHiHi)
		{
			HiHiValue = valueHiHi;
		}

		internal void UpdateRegisterStatus(bool registerStatus)
		{
			RegisterStatus = registerStatus;
		}

		internal void UpdateHiValue(string valueHi)
		{
			HiValue = valueHi;
		}

		internal void UpdateValue(string value)
		{
			Value = value;
		}

		internal void UpdateStatus(string status)
		{
			Status = status;
		}

		internal void UpdateUnit(string unit)
		{
			Unit = unit;
		}

		internal void UpdateDevMinValue(string devMinValue)
		{
			DevMinValue = devMinValue;
		}

		internal void UpdateDevMaxValue(string devMaxValue)
		{
			DevMaxValue = devMaxValue;
		}

		internal void UpdateLoLoValue(string valueLoLo)
		{
			LoLoValue = valueLoLo;
		}

		internal void UpdateLoValue(string valueLo)
		{
			LoValue = valueLo;
		}

		#region Public_Methods
		public bool OutputCurrent
		{
			set
			{
				// Passed straight to the cycle-value text box.
				dtgLTUcycleValue.OutputCurrent = value;
			}
		}
		#endregion

		//Properties
		/// <summary>
		/// Get/set the Object-AppletItem from the SVD file to display the Status Value of the BarGraph
		/// </summary>
		[Description("Represents the Object-AppletItem from the SVD file to display the Status Value of the BarGraph")]
		[Browsable (true), Category("DTG-BarGraph")]
		public string ObjectNameStatus
		{
			get
			{
				return this.strObjectNameStatus;
			}
			set
			{
				// The status icon box is visible exactly when a status binding name is set;
				// FillImageList loads icons only while this box is visible.
				this.strObjectNameStatus = value;
				if(string.IsNullOrEmpty(this.strObjectNameStatus))
				{
					this.pbxStatus.Visible = false;
				}
				else
				{
					this.pbxStatus.Visible = true;
				}
			}
		}

		/// <summary>
		/// This property sets the Status Type 
		/// </summary>
		[Description ("This property sets the Status Type ")]
		[Category("DTG-BarGraph")]
		[Browsable(true)]
		public enmStatusType StatusType
		{
			get
			{
				return this.enmStatusTyp;
			}
			set
			{
				// The numeric form is what the Status setter tests; enum values other than 0 and 1
				// leave the icon unchanged.
				this.enmStatusTyp = value;
				this.intStatusType = (int)this.enmStatusTyp;
			}
		}

		/// <summary>
		/// Get/set the Status value of the actual position
		/// </summary>
		[Description ("Get/set the Status value of the actual position")]
		[Category("DTG-BarGraph")]
		[Browsable(false)]
		public string Status
		{
			get
			{
				return this.strStatus;
			}
			set
			{
				// Empty strings and strings matching IsNAN are ignored, so the last icon stays. A
				// code such as "130" parsed in the current culture with StatusType 0 falls into
				// 128 to 207 and shows the Good icon; a string that does not parse as an integer
				// is stored but leaves intStatusNum and the icon unchanged.
				if (!(string.IsNullOrEmpty(value)) && !(IsNAN(value.ToString())))
				{
					if (value == null)
					{
						return;
					}
					this.strStatus = value;
					int intStatus;
					if (!(string.IsNullOrEmpty(this.strStatus)) && int.TryParse(this.strStatus, 
						NumberStyles.Any, this.objCurrentCulInfo, out intStatus))
					{
						this.intStatusNum = intStatus;
						if (this.intStatusType == 0)
						{
							if ((intStatus >= 0 && intStatus <= EXPANDED_BAD_MAX1) || 
								intStatus == EXPANDED_BAD_VAL1 || intStatus == EXPANDED_BAD_VAL2)
								// Invalid Data
							{
								this.SetIcon((int)enumStatus.FailureOrBad);
							}
							else if (intStatus >= EXPANDED_UNCERTAIN_MIN1 && 
								intStatus <= EXPANDED_UNCERTAIN_MAX1) 
								//Uncertain Status (Limit value)
								//Uncertain Status(Function check)
								//Uncertain Status(Maintenance required)
							{
								this.SetIcon((int)enumStatus.OutOfScopeOrUncertain);
							}
							else if ((intStatus >= EXPANDED_GOOD_MIN1 && intStatus <= EXPANDED_GOOD_MAX1) ||
								(intStatus >= EXPANDED_GOOD_MIN2 && intStatus <= EXPANDED_GOOD_MAX2))
							{
								this.SetIcon((int)enumStatus.Good);
							}
							else
							{
								// For example code 45 in the expanded mode matches no range, so
								// the icon box is hidden.
								this.pbxStatus.Visible = false;
							}
						}
						else if (this.intStatusType == 1)
						{
							// Condensed mode: each range maps to one of five icons; for example
							// 105 lies in 104 to 107 and shows the maintenance icon.
							if ((intStatus >= CONDENSED_FAIL_MIN1 && intStatus <= CONDENSED_FAIL_MAX1) || 
								intStatus == CONDENSED_FAIL_VAL1 || intStatus == CONDENSED_FAIL_VAL2 || intStatus == CONDENSED_FAIL_VAL3) // Invalid Data
							{
								this.SetIcon((int)enumStatus.FailureOrBad);
							}
							else if ((intStatus >= CONDENSED_MAINT_MIN1 && 
								intStatus <= CONDENSED_MAINT_MAX1) ||
								(intStatus >= CONDENSED_MAINT_MIN2 && 
								intStatus <= CONDENSED_MAINT_MAX2))
								//Maintenance Alarm
							{
								this.SetIcon((int)enumStatus.Maintainance);
							}
							else if (intStatus >= CONDENSED_OUTOFSCOPE_MIN1 && 
								intStatus <= CONDENSED_OUTOFSCOPE_MAX1) 
								//Out of Datas (IEC61499)
							{
								this.SetIcon((int)enumStatus.OutOfScopeOrUncertain);
							}
							else if ((intStatus >= CONDENSED_FUNCHK_MIN1 && 
								intStatus <= CONDENSED_FUNCHK_MAX1) ||
								(intStatus >= CONDENSED_FUNCHK_MIN2 && 
								intStatus <= CONDENSED_FUNCHK_MAX2))
								// Function check
							{
								this.SetIcon((int)enumStatus.FunctionCheck);
							}
							else if ((intStatus >= CONDENSED_GOOD_MIN1 && 
								intStatus <= CONDENSED_GOOD_MAX1) ||
								(intStatus >= CONDENSED_GOOD_MIN2 && 
								intStatus <= CONDENSED_GOOD_MAX2) ||
								(intStatus >= CONDENSED_GOOD_MIN3 && 
								intStatus <= CONDENSED_GOOD_MAX3))
							{
								this.SetIcon((int)enumStatus.Good);
							}
							else
							{
								// A code in none of the condensed ranges, such as 200, hides the
								// icon box.
								this.pbxStatus.Visible = false;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Display the successful registration for the BarGraph.
		/// </summary>
		[Browsable(false), Category("DTG-BarGraph"),
		Description ("Display the successful registration for the BarGraph.")]
		public bool RegisterStatus
		{
			get
			{
				return this.blRegisterStatus;
			}
			set
			{
				this.blRegisterStatus = value;
			}
		}

		/// <summary>
		/// Regulate the update time of the value of the BarGraph
		/// </summary>
		[Category("DTG-BarGraph")]
		[Description ("Regulate the update time of the value of the BarGraph")]
		[Browsable(true)]
		public short CycleTimeValue
		{
			get
			{
				return this.shCycleTimeValue;
			}
			set
			{
				// Non-positive values are not stored but are still passed to the text box; the -1
				// written afterwards when a display binding exists overrides the text cycle time,
				// so it has to come after the plain assignment.
				if (value > 0) 
				{
					this.shCycleTimeValue = value;
				}
				this.dtgLTUcycleValue.CycleTimeText = value;
				this.dtgLTUcycleValue.CycleTimeUnit = value;
				if (!(string.IsNullOrEmpty(this.dtgLTUcycleValue.ObjectNameDispVal)))
				{
					this.dtgLTUcycleValue.CycleTimeText = -1;
				}
			}
		}

		/// <summary>
		/// This property enable or disable the CyclicValue
		/// </summary>
		[Browsable(true)]
		[Description("This property enable or disable the CyclicValue")]
		[Category("DTG-BarGraph")]
		public bool EnableCycleValue
		{
			get
			{
				return this.blnCyclicValue;
			}
			set
			{
				// The status icon stays hidden while a display binding is set, otherwise it
				// follows the flag; ResizeControl recomputes the drawing height because the
				// reserved space depends on this flag.
				this.blnCyclicValue = value;
				this.dtgLTUcycleValue.Visible = this.blnCyclicValue;
				if (!(string.IsNullOrEmpty(this.strObjectNameDisplay)))
				{
					this.pbxStatus.Visible = false;
				}
				else
				{
					this.pbxStatus.Visible = value;
				}
				this.ResizeControl();
				
			}
		}

		/// <summary>
		/// ZoomState
		/// </summary>
		[Browsable(false)]
		public bool ZoomState
		{
			get
			{
				return this.blnZoomOn;
			}
			set
			{
				// SetZoomIcon swaps the zoom-on and zoom-off boxes to match the new state.
				this.blnZoomOn = value;
				this.SetZoomIcon();
			}
		}

		/// <summary>
		/// This property set the ToolTipText
		/// </summary>
		[Category("DTG-BarGraph")]
		[Browsable(true)]
		public string ToolTipText
		{
			set
			{
				// Register and RefreshResourceString overwrite this text with the resource text
				// for ToolTipTextID.
				strTextToolTip = value;
			}
		}

		/// <summary>
		/// ID for a string in a resource file to display the ToolTipText
		/// </summary>
		[Browsable(true)]
		[Category("DTG-BarGraph")]
		[Description ("ID for a string in a resource file to display the ToolTipText")]
		public string ToolTipTextID
		{
			get
			{
				return strToolTipTextID;
			}
			set
			{
				strToolTipTextID = value;
			}
		}

		/// <summary>
		/// Value to be plotted
		/// </summary>
		[Description ("Value to be plotted")]
		[Bindable (true)]
		[Category("DTG-BarGraph")]
		[DefaultValue("")]
		public string ObjectNameValue
		{
			get
			{
				return this.strObjectNameValue;
			}
			set
			{
				// The text box binds to this name; its text changes then reach the graph through
				// dtgLTUcycleValue_TextChanged.
				this.strObjectNameValue = value;
				this.dtgLTUcycleValue.ObjectNameText = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Display Value to be plotted. The property ObjectNameValue also must be set to use this
		/// </summary>
		[Description ("Display Value to be plotted. The property ObjectNameValue also must be set to use this")]
		[Category("DTG-BarGraph")]
		[DefaultValue("")]
		[Bindable (true)]
		public string ObjectNameDisplay
		{
			get
			{
				return this.strObjectNameDisplay;
			}
			set
			{
				// A non-empty display binding sets the text box cycle time to -1 and hides the
				// status icon; clearing it does not show the icon again.
				this.strObjectNameDisplay = value;
				this.dtgLTUcycleValue.ObjectNameDispVal = value;
				if (!(string.IsNullOrEmpty(value)))
				{
					this.dtgLTUcycleValue.CycleTimeText = -1;
					this.pbxStatus.Visible = false;
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// Scale Minimum
		/// </summary>
		[Description ("Scale Minimum")]
		[Category("DTG-BarGraph")]
		[DefaultValue("")]
		[Bindable (true)]
		public string ObjectNameMin
		{
			get
			{
				return this.strObjectNameMin;
			}
			set
			{
				// Only the binding name is kept here; the limit and range numbers themselves
				// arrive through HiHiValue, LoValue, DevMinValue and the other value properties.
				this.strObjectNameMin = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Scale Maximum
		/// </summary>
		[Description ("Scale Maximum")]
		[Category("DTG-BarGraph")]
		[Bindable (true)]
		public string ObjectNameMax
		{
			get
			{
				return this.strObjectNameMax;
			}
			set
			{
				this.strObjectNameMax = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Lo Limit
		/// </summary>
		[Description ("Lo Limit")]
		[Category("DTG-BarGraph")]
		[Bindable(true)]
		[DefaultValue("")]
		public string ObjectNameLoLim
		{
			get
			{
				return this.strObjectNameLoLim;
			}
			set
			{
				this.strObjectNameLoLim = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// LoLo Limit
		/// </summary>
		[Description ("LoLo Limit")]
		[Category("DTG-BarGraph")]
		[DefaultValue(0)]
		[Bindable (true)]
		public string ObjectNameLoLoLim
		{
			get
			{
				return this.strObjectNameLoLoLim;
			}
			set
			{
				this.strObjectNameLoLoLim = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// HiHi Limit
		/// </summary>
		[Description ("HiHi Limit")]
		[Category("DTG-BarGraph")]
		[Bindable (true)]
		[DefaultValue(0)]
		public string ObjectNameHiHiLim
		{
			get
			{
				return this.strObjectNameHiHiLim;
			}
			set
			{
				this.strObjectNameHiHiLim = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Hi Limit
		/// </summary>
		[Description ("Hi Limit")]
		[Category("DTG-BarGraph")]
		[Bindable (true)]
		[DefaultValue(0)]
		public string ObjectNameHiLim
		{
			get
			{
				return this.strObjectNameHiLim;
			}
			set
			{
				this.strObjectNameHiLim = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Unit for the value
		/// </summary>
		[Description ("Unit for the value")]
		[Category("DTG-BarGraph")]
		[Bindable (true)]
		[DefaultValue("")]
		public string ObjectNameUnit
		{
			get
			{
				return this.strObjectNameUnit;
			}
			set
			{
				this.strObjectNameUnit = value;
				this.dtgLTUcycleValue.ObjectNameUnit = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Display Mode
		/// </summary>
		[Description ("Display Mode")]
		[Category("DTG-BarGraph")]
		[Bindable (true)]
		[DefaultValue("")]
		public EnumDisplayMode DisplayMode
		{
			get
			{
				return this.enmDisplayMode;
			}
			set
			{
				// Beam fills from the minimum to the value, needle draws a pointer at the value;
				// see PlotValue.
				this.enmDisplayMode = value;
				this.Invalidate();
			}
		}

		#region Modified for expand button
		/// <summary>
		/// This property get/set the actual caption of the BarGraph
		/// </summary>
		[Description ("This property get/set the actual caption of the BarGraph")]
		[Category("DTG-BarGraph")]
		[Browsable(true)]
		public string BarGraphCaption
		{
			get 
			{
				// Reads and writes the group box caption directly; Register replaces it from
				// CaptionID when RegisterStatus is true.
				return this.gbxMain.Text;
			}
			set
			{
				this.gbxMain.Text = value;
			}
		}

		/// <summary>
		/// ID for a string in a resource file to display the caption of the BarGraph 
		/// </summary>
		[Browsable(true)]
		[Description ("ID for a string in a resource file to display the caption of the BarGraph ")]
		[Category("DTG-BarGraph")]
		public string CaptionID
		{
			get
			{
				return this.strCaptionID;
			}
			set
			{
				this.strCaptionID = value;
			}
		}
		#endregion

		/// <summary>
		/// This is the max value (right) for the BarGraph. It is changeable in runtime.
		/// </summary>
		[Category("DTG-BarGraph")]
		[Description ("This is the max value (right) for the BarGraph. It is changeable in runtime.")]
		[Browsable(false)]
		public string DevMaxValue
		{
			get 
			{
				return this.strDevMaxValue;
			}
			set
			{
				// Empty input is ignored. ValidateMinMax compares the new maximum with the stored
				// minimum, so setting max "-5" while min is "0" flags the range error until a
				// smaller minimum arrives.
				if(string.IsNullOrEmpty(value))
				{
					return;
				}
				this.strDevMaxValue = value;
				this.ValidateMinMax();
				this.Invalidate();
			}
		}

		/// <summary>
		/// This is the min value (left) for the BarGraph. It is changeable in runtime.
		/// </summary>
		[Description ("This is the min value (left) for the BarGraph. It is changeable in runtime.")]
		[Browsable(false)]
		[Category("DTG-BarGraph")]
		public string DevMinValue
		{
			get 
			{
				return this.strDevMinValue;
			}
			set
			{
				// Same rules as DevMaxValue: empty input is ignored and the min/max check runs
				// against the stored maximum.
				if(string.IsNullOrEmpty(value))
				{
					return;
				}
				this.strDevMinValue = value;
				this.ValidateMinMax();
				this.Invalidate();
			}
		}

		/// <summary>
		/// Get/set the value of the limit marker HiHiLim.
		/// </summary>
		[Description ("Get/set the value of the limit marker HiHiLim.")]
		[Category("DTG-BarGraph")]
		[Browsable(false)]
		public string HiHiValue
		{
			get
			{
				return this.strHiHiValue;
			}
			set
			{
				// Empty input is ignored, so a limit cannot be cleared through this setter;
				// Refresh repaints at once and DrawMain re-parses the string.
				if(string.IsNullOrEmpty(value))
				{
					return;
				}
				this.strHiHiValue = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Get/set the value of the limit marker HiLim.
		/// </summary>
		[Browsable(false)]
		[Description ("Get/set the value of the limit marker HiLim.")]
		[Category("DTG-BarGraph")]
		public string HiValue
		{
			get
			{
				return this.strHiValue;
			}
			set
			{
				if(string.IsNullOrEmpty(value))
				{
					return;
				}
				this.strHiValue = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Get/set the value of the limit marker LoLoLim.
		/// </summary>
		[Description ("Get/set the value of the limit marker LoLoLim.")]
		[Category("DTG-BarGraph")]
		[Browsable(false)]
		public string LoLoValue
		{
			get
			{
				return this.strLoLoValue;
			}
			set
			{
				if(string.IsNullOrEmpty(value))
				{
					return;
				}
				this.strLoLoValue = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Get/set the string of the unit display.
		/// </summary>
		[Description ("Get/set the string of the unit display.")]
		[Category("DTG-BarGraph")]
		[Browsable(false)]
		public string Unit
		{
			get 
			{
				return this.strUnit;
			}
			set
			{
				// Trailing and leading NUL characters are stripped; a non-empty unit is treated as
				// a resource ID and translated, which needs objParent to be set. An empty unit
				// leaves the text box caption unchanged.
				this.strUnit = value;
				this.strUnit = this.strUnit.Trim(new char[] {'\0'});
				if(!(string.IsNullOrEmpty(this.strUnit))) 
				{
					this.strUnit = this.objParent.GetTextFromResource(this.strUnit);
					this.dtgLTUcycleValue.CaptionUnit = strUnit;
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// Get/set the value of the limit marker LoLim.
		/// </summary>
		[Browsable(false)]
		[Description ("Get/set the value of the limit marker LoLim.")]
		[Category("DTG-BarGraph")]
		public string LoValue
		{
			get
			{
				return this.strLoValue;
			}
			set
			{
				if(string.IsNullOrEmpty(value))
				{
					return;
				}
				this.strLoValue = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Get/set the value of the actual position of the bargraph.
		/// </summary>
		[Description ("Get/set the value of the actual position of the bargraph.")]
		[Category("DTG-BarGraph")]
		[Browsable(false)]
		public string Value
		{
			get 
			{
				return this.strValue;
			}
			set
			{
				// The culture is refreshed before parsing so the value is read with the same
				// culture that DrawMain uses.
				if (this.objClass != null)
				{
					this.objCurrentCulInfo = this.objClass.objCurrentCultureInfo;
				}

				this.strValue = value;
				// ValidateValue normalizes the string or replaces it with "-/-", and Refresh
				// repaints synchronously.
				this.ValidateValue();
				this.Refresh();
			}
		}

		/// <summary>
		/// BarGraph
		/// </summary>
		[Browsable(true)]
		[Category("DTG-BarGraph")]
		[Description ("BarGraph")]
		public string ZoomMinValue
		{
			get
			{
				return this.strZoomMinValue;
			}
			set
			{
				// Empty input is ignored; the zoom range is only read by UpdateValues while zoom
				// is on.
				if (!(string.IsNullOrEmpty(value)))
				{
					this.strZoomMinValue = value;
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// BarGraph
		/// </summary>
		[Browsable(true)]
		[Description ("BarGraph")]
		[Category("DTG-BarGraph")]
		public string ZoomMaxValue
		{
			get
			{
				return this.strZoomMaxValue;
			}
			set
			{
				if (!(string.IsNullOrEmpty(value)))
				{
					this.strZoomMaxValue = value;
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// Precision for the scale
		/// </summary>
		[Description ("Precision for the scale")]
		[Category("DTG-BarGraph")]
		[Browsable(true)]
		public int Precision
		{
			get
			{
				return 0;
			}
			set
			{}
		}

		/// <summary>
		/// The color change-over into the statusConnect is made by describing an object of the BG
		/// </summary>
		[Description("The color change-over into the statusConnect is made by describing an object of the BG")]
		[Category("DTG-BarGraph")]
		[Browsable(false)]
		internal bool ConnectStatus
		{
			get
			{
				return false;
			}
			set
			{ 
			}
		}

		/// <summary>
		/// This property enable or disable the display the zoom button of the BarGraph.
		/// </summary>
		[Category("DTG-BarGraph")]
		[Browsable(true)]
		[Description ("This property enable or disable the display the zoom button of the BarGraph.")]
		public bool VisibleZoom
		{
			get
			{
				// The zoom button is displayed by default, we could´t discover any application where the zoom button is not needed.
				return true;
			}
			set
			{
				
			}
		}

		/// <summary>
		/// BarGraph
		/// </summary>
		[Description ("BarGraph")]
		[Category("DTG-BarGraph")]
		[Browsable(true)]
		internal string FormatValue
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property enable or disable the display of the scale.
		/// </summary>
		[Category("DTG-BarGraph")]
		[Browsable(true)]
		[Description ("This property enable or disable the display of the scale.")]
		public bool VisibleScale
		{
			get
			{
				// The scale is displayed by default, we could´t discover any application where the scale is not needed.
				return true;
			}
			set
			{

			}
		}

		/// <summary>
		/// Set/get the actual width of the needle in twips. 
		/// </summary>
		[Description ("Set/get the actual width of the needle in twips. ")]
		[Category("DTG-BarGraph")]
		[Browsable(true)]
		public int NeedleWidth
		{
			get
			{
				//the variable has no actual function
				return 5;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property enable or disable the display of the percent scale.
		/// </summary>
		[Browsable(true)]
		[Description ("This property enable or disable the display of the percent scale.")]
		[Category("DTG-BarGraph")]
		public bool VisiblePercent
		{
			get
			{
				// The percentage is displayed by default, we could´t discover any application where the percentage is not needed.
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property enable or disable the display of the value scale.
		/// </summary>
		[Description ("This property enable or disable the display of the value scale.")]
		[Category("DTG-BarGraph")]
		[Browsable(true)]
		public bool VisibleValue
		{
			get
			{
				// The value scale is displayed by default, we could´t discover any application where the value scale is not needed.
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property enable or disable the display of the limit items.
		/// </summary>
		[Browsable(true)]
		[Description ("This property enable or disable the display of the limit items.")]
		[Category("DTG-BarGraph")]
		public bool VisibleLimit
		{
			get
			{
				// The limits are displayed by default, we could´t discover any application where the limits are not needed.
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// Beginning of the bargraph.
		/// </summary>
		[Description ("Beginning of the bargraph.")]
		[Category("DTG-BarGraph")]
		[Browsable(false)]
		public string ZeroValue
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}

		/// <summary>
		/// Set/get the value of the beginning of the bargraph.
		/// </summary>
		[Description ("Set/get the value of the beginning of the bargraph.")]
		[Category("DTG-BarGraph")]
		[Browsable(false)]
		public EnumZeroPoint ZeroPoint
		{
			get
			{
				return EnumZeroPoint.ZeroOnZeroValue;
			}
			set
			{
			}
		}

		/// <summary>
		/// Selects the shape PlotValue draws for the value.
		/// </summary>
		public enum EnumDisplayMode
		{
			DisplayAsBeam = 0,
			DisplayAsNeedle = 1
		}

		public enum EnumZeroPoint
		{
			ZeroOnMinValue = 0,
			ZeroOnZeroValue = 1,
			ZeroOnMaxValue = 2
		}
		#endregion

		public DTGBarGraph()
		{
			this.InitializeComponent();
			// Same grey as the child picture boxes and text box set in InitializeComponent.
			this.BackColor = Color.FromArgb(240, 240, 240);
		}

		#region Event_Handlers
		private void dtgLTUcycleValue_TextChanged(object sender, System.EventArgs e)
		{
			// The text box text, or "-/-" when it is empty, is compared with the stored value so
			// that only a real change re-parses and repaints.
			string sValue = this.GetLabelTextValue();

			if (!sValue.Equals(this.strValue))
			{
				this.strValue = sValue;
				this.ValidateValue();
				this.Refresh();
			}
		}

		private void DTGBarGraph_Load(object sender, System.EventArgs e)
		{
			// Sizes pbxMain from the group box before the first paint.
			this.SetMainDrawArea();
		}

		private void Bargraph_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// All drawing happens in pbxMain_Paint; painting the user control only forces pbxMain
			// to repaint.
			this.pbxMain.Refresh();
		}

		private void Bargraph_SizeChanged(object sender, System.EventArgs e)
		{
			this.ResizeControl();
		}

		private void DTGBarGraph_Enter(object sender, System.EventArgs e)
		{
			if(!(string.IsNullOrEmpty(strTextToolTip)))
			{
				// The tooltip is attached to whichever control raised the event, here the bar
				// graph control itself.
				toolTip1.SetToolTip((Control)sender, strTextToolTip);
			}
		}

		private void DTGBarGraph_MouseHover(object sender, System.EventArgs e)
		{
			if(!(string.IsNullOrEmpty(strTextToolTip)))
			{
				toolTip1.SetToolTip((Control)sender, strTextToolTip);
			}
		}

		private void pbxMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Only the listed exception types are traced and swallowed, so a failing paint leaves
			// the picture box partly drawn instead of ending the application; other types still
			// propagate.
			try
			{
				RectangleF rectFMain = new RectangleF(0.0F, 0.0F, pbxMain.Width, 
					pbxMain.Height);
				e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
				this.DrawMain(e.Graphics);
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message +
					caughtException.StackTrace);
			}
			catch (DivideByZeroException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message +
					caughtException.StackTrace);
			}
			catch (IndexOutOfRangeException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message +
					caughtException.StackTrace);
			}
			catch (OutOfMemoryException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message +
					caughtException.StackTrace);
			}
			catch (InvalidCastException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message +
					caughtException.StackTrace);
			}
		}

		private void pbxZoomOn_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A new dialog is created on every click and given this control through
				// SetControlRef; its range boxes are pre-filled with the range drawn at the last
				// paint.
				this.frmZoom = new FormZoom();
				this.frmZoom.SetControlRef = this;
				this.SetStrings();
				this.frmZoom.txtHiScale.Text = Convert.ToString(
					this.dblMaxValue, this.objCurrentCulInfo);
				this.frmZoom.txtLoScale.Text = Convert.ToString(
					this.dblMinValue, this.objCurrentCulInfo);
				// Modal, so the Refresh below runs after the dialog closes and draws with whatever
				// zoom state and range the dialog left.
				this.frmZoom.ShowDialog();
				this.Refresh();
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
		}


		private void pbxZoomOff_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The device range strings are rebuilt from the unzoomed range that UpdateValues
				// saved, formatted in the current culture so the next parse reads them back; the
				// fields are written directly, so ValidateMinMax does not run here.
				this.blnZoomOn = false;
				this.SetZoomIcon();
				this.strDevMaxValue = Convert.ToString(
					this.dblActualMaxValue, this.objCurrentCulInfo);
				this.strDevMinValue = Convert.ToString(
					this.dblActualMinValue, this.objCurrentCulInfo);
				this.Refresh();
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message +
					caughtException.StackTrace);
			}
		}


		private void pbxZoomOn_MouseHover(object sender, System.EventArgs e)
		{
			this.toolTip1.SetToolTip(this.pbxZoomOn, this.TextFromResource(RES_ENABLE_ZOOM));
		}


		private void pbxZoomOff_MouseHover(object sender, System.EventArgs e)
		{
			this.toolTip1.SetToolTip(this.pbxZoomOff, this.TextFromResource(RES_DISABLE_ZOOM));
		}


		private void pbxStatus_MouseEnter(object sender, System.EventArgs e)
		{
			// No tooltip until the Status setter has parsed a code; afterwards the text reads like
			// "Status -> 130".
			if (this.intStatusNum == -1)
			{
				return;
			}

			Control statusControl = sender as Control;
			string statusText = this.TextFromResource("Status") + " -> " + this.intStatusNum.ToString();
			this.toolTip1.SetToolTip(statusControl, statusText);
		}
		#endregion
		#region Misc. methods
		/// <summary>
		/// Validates maximum and minimum values.
		/// </summary>
		private void ValidateMinMax()
		{
			// TryParse leaves 0 for an unparseable string, so "abc" against "0" counts as equal
			// and selects the min-equals-max message.
			double devMaxValue = 0;
			double devMinValue = 0;
			double.TryParse(this.strDevMaxValue, NumberStyles.Any, 
				this.objCurrentCulInfo, out devMaxValue);
			double.TryParse(this.strDevMinValue, NumberStyles.Any, 
				this.objCurrentCulInfo, out devMinValue);
			if (devMinValue > devMaxValue)
			{
				this.blnMinGTMax = true;
				this.strMinGTMax = this.TextFromResource(RES_MINGTMAX);
			}
			else if (devMinValue == devMaxValue)
			{
				this.blnMinGTMax = true;
				this.strMinGTMax = this.TextFromResource(RES_MINEQMAX);
			}
			else
			{
				this.blnMinGTMax = false;
				this.strMinGTMax = string.Empty;
			}
		}

		/// <summary>
		/// Validates the NaN Value and forms a proper
		/// NaN value that suites the project/segment
		/// </summary>
		private void ValidateValue()
		{
			// A parsable string is rewritten in the culture's format, e.g. "12.50" becomes "12.5"
			// with en-US; anything else becomes "-/-" with value 0 and the NaN flag, which
			// PlotValue turns into a question mark.
			if (double.TryParse(this.strValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblValue))
			{
				this.strValue = this.dblValue.ToString(this.objCurrentCulInfo);
				this.blnNaNValue = false;
			}
			else
			{
				this.strValue = NANVALUE;
				this.dblValue = 0;
				this.blnNaNValue = true;
			}
		}


		private void SetZoomIcon()
		{
			// Both zoom boxes share one location, so exactly one is made visible and brought to
			// the front.
			if (this.blnZoomOn)
			{
				this.pbxZoomOn.Visible = false;
				this.pbxZoomOff.Visible = true;
				this.pbxZoomOff.BringToFront();
			}
			else
			{
				this.pbxZoomOff.Visible = false;
				this.pbxZoomOn.Visible = true;
				this.pbxZoomOn.BringToFront();
			}
		}


		private void ResizeControl()
		{
			// The drawing area must be sized first because the zoom button and the text box are
			// placed relative to it; Invalidate then runs DrawMain, which recomputes the bargraph
			// frame.
			this.SetMainDrawArea();
			this.SetZoomButton();
			if(this.blnCyclicValue)
			{
				this.SetImageLTU();
			}
			this.Invalidate();
		}


		private void CalculatePrecision()
		{
			// The step is one tenth of the range. Range 0 to 1 gives "0.1" and 1 decimal; range 0
			// to 100 gives "10" and 0 decimals; a float printed in exponent form, such as "1E-05",
			// yields the exponent digits after the sign, here 5.
			float step = (float)((this.dblMaxValue - this.dblMinValue) / SCALE_DIVISION);
			string stepString = step.ToString(CultureInfo.InvariantCulture);
			if (stepString.Contains("E"))
			{
				string[] arr = stepString.Split('E');
				if (stepString.IndexOf('+') != -1)
				{
					arr[1] = arr[1].Remove(0, 1);
				}
				else if (stepString.IndexOf('-') != -1)
				{
					arr[1] = arr[1].Remove(0, 1);
				}

				this.intPrecision = Convert.ToInt32(arr[1].ToString(this.objCurrentCulInfo),
					this.objCurrentCulInfo);
			}
			else if (stepString.IndexOf('.') > 0)
			{
				this.intPrecision = stepString.Length - stepString.IndexOf('.') - 1;
			}
			else
			{
				this.intPrecision = 0;
			}

			// The precision is raised to the decimals written in min or max: range 0.25 to 1 has
			// step 0.075 (3 decimals) and min 2 decimals, so 3 is kept.
			int maxValueDecimalPlace = 0;
			int minValueDecimalPlace = 0;
			string strMaxValue = Convert.ToString(this.dblMaxValue, CultureInfo.InvariantCulture);
			string strMinValue = Convert.ToString(this.dblMinValue, CultureInfo.InvariantCulture);
			if (strMaxValue.IndexOf('.') > 0)
			{
				maxValueDecimalPlace = strMaxValue.Length - strMaxValue.IndexOf('.') - 1;
			}
			
			if (strMinValue.IndexOf('.') > 0)
			{
				minValueDecimalPlace = strMinValue.Length - strMinValue.IndexOf('.') - 1;
			}

			if (maxValueDecimalPlace > this.intPrecision)
			{
				this.intPrecision = maxValueDecimalPlace;
			}

			if (minValueDecimalPlace > this.intPrecision)
			{
				this.intPrecision = minValueDecimalPlace;
			}
		}


		private string FormatDisplayValue(double value, int maxLength)
		{
			// Fixed-point text with intPrecision decimals in the current culture; e.g. precision 2
			// turns 12.5 into "12.50".
			string format = "{0:f" + this.intPrecision.ToString(this.objCurrentCulInfo) + "}";
			string val = string.Format(this.objCurrentCulInfo, format, value);

			bool isExponent = false;

			// Values above 9999.9 in magnitude or text longer than maxLength switch to one-decimal
			// exponent form, e.g. 12345 becomes "1.2e4".
			if (Math.Abs(value) > 9999.9 || Math.Abs(value) < 0.0 || val.Length > maxLength)
			{
				format = "{0:0.0e0}";
				val = string.Format(this.objCurrentCulInfo, format, value);
				isExponent = true;
			}

			// A text with a minus sign may use the full maxLength, others one character less. With
			// precision 3 and maxLength 7, 123.456 gives "123.456" (7 characters), which exceeds
			// 6, so the precision-based exponent form "1.23e2" is used.
			if (val.Contains("-") && val.Length > maxLength || val.Contains("-") == false && val.Length > maxLength - 1)
			{
				if (isExponent == false)
				{
					if (this.intPrecision == 0)
					{
						format = "{0:0e0}";
					}
					else if (this.intPrecision == 1)
					{
						format = "{0:0.0e0}";
					}
					else
					{
						format = "{0:0.00e0}";
					}

                    val = string.Format(this.objCurrentCulInfo, format, value);
				}
			}

			return val;
		}


		private static bool IsNAN(string value)
		{
			// Substring match, so any string containing "-/-", "NAN" or "nan" anywhere counts.
			if (value.Contains(NANREPRESENTATION1) || value.Contains(NANREPRESENTATION2) || value.Contains(NANVALUE))
			{
				return true;
			}

			return false;
		}


		private void FillImageList()
		{
			// Icons are loaded only once, only with a resource provider and only while the status
			// box is visible; a missing icon is skipped, so later icons move up one position.
			if ((this.imglstIcons.Images.Count == 0) && (this.objParent != null) && (this.pbxStatus.Visible == true))
			{
				Icon icon = this.objParent.GetIconFromResource(RES_DEV_OK);
				if (icon != null)
				{
					this.imglstIcons.Images.Add(icon);
				}

				icon = this.objParent.GetIconFromResource(RES_DEV_OFF_SPEC);
				if (icon != null)
				{
					this.imglstIcons.Images.Add(icon);
				}

				icon = this.objParent.GetIconFromResource(RES_DEV_UNDER_TEST);
				if (icon != null)
				{
					this.imglstIcons.Images.Add(icon);
				}

				icon = this.objParent.GetIconFromResource(RES_DEV_MNT_REQ);
				if (icon != null)
				{
					this.imglstIcons.Images.Add(icon);
				}

				icon = this.objParent.GetIconFromResource(RES_DEV_FAIL);
				if(icon != null)
				{
					this.imglstIcons.Images.Add(icon);
				}
			}

			// To have the value displayed flicker free, set a handlerfor the TextChanged event.
			this.dtgLTUcycleValue.TextChanged +=new EventHandler(this.dtgLTUcycleValue_TextChanged);
		}


		private void SetIcon (int imageIndex)
		{
			// The status box is made visible even when the image list is empty, in which case no
			// image is set.
			this.pbxStatus.Visible = true;
			enumStatus imageIndexForStatus = (enumStatus) imageIndex;					
			
			if (this.imglstIcons.Images.Count != 0)
			{
				// Positions follow the load order in FillImageList: 0 good, 1 off specification, 2
				// under test, 3 maintenance, 4 failure; the mapping therefore assumes all five
				// icons were loaded.
				switch (imageIndexForStatus)
				{
					case enumStatus.FailureOrBad:
					{
						this.pbxStatus.Image = this.imglstIcons.Images[4];
						break;
					}

					case enumStatus.OutOfScopeOrUncertain:
					{
						this.pbxStatus.Image = this.imglstIcons.Images[1];
						break;
					}

					case enumStatus.Good:
					{
						this.pbxStatus.Image = this.imglstIcons.Images[0];
						break;
					}

					case enumStatus.FunctionCheck:
					{
						this.pbxStatus.Image = this.imglstIcons.Images[2];
						break;
					}

					case enumStatus.Maintainance:
					{
						this.pbxStatus.Image = this.imglstIcons.Images[3];
						break;
					}
				}
			}
		}


		/// <summary>
		/// Function to gets the string from the resource.
		/// </summary>
		/// <param name="ResourceId">Resource ID for the string</param>
		/// <returns>Returns the corresponding string</returns>
		internal string TextFromResource(string ResourceId)
		{
			// Returns an empty string when no resource provider is set and null when the lookup
			// throws a NullReferenceException.
			string sTemp = string.Empty;
			try
			{
				if (this.objParent != null)
				{
					sTemp = this.objParent.GetTextFromResource(ResourceId);
				}
			}

			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
				return null;
			}

			return sTemp;
		}


		/// <summary>
		/// Gets the output from Cycle Value control
		/// </summary>
		/// <returns>Returns the String</returns>
		internal string GetLabelTextValue()
		{
			// An empty text box is reported as "-/-" so the value becomes NaN and shows a question
			// mark.
			if (!(string.IsNullOrEmpty((this.dtgLTUcycleValue.Text))))
			{
				return this.dtgLTUcycleValue.Text;
			}
			return NANVALUE;
		}


		private void SetMainDrawArea()
		{
			// With the default 534 x 150 group box, pbxMain sits at (2,13) and becomes 504 wide
			// and 115 high, or 135 high when the cycle value is hidden.
			this.pbxMain.Location = new Point(this.gbxMain.Left + 2, this.gbxMain.Top + 13);
			this.pbxMain.Width = this.gbxMain.Width - 30;
			if(this.blnCyclicValue)
			{
                this.pbxMain.Height = this.gbxMain.Height - 35;
			}
			else
			{
                this.pbxMain.Height = this.gbxMain.Height - 15;
			}
		}


		private void UpdateValues()
		{
			// Every string is parsed again on each paint; null or unparseable strings become 0, so
			// unset limits read as 0.
			double.TryParse(this.strLoLoValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblLoLoLim);
			double.TryParse(this.strLoValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblLoLim);
			double.TryParse(this.strHiValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblHiLim);
			double.TryParse(this.strHiHiValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblHiHiLim);
			double.TryParse(this.strValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblValue);
			double.TryParse(this.strDevMaxValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblMaxValue);
			double.TryParse(this.strDevMinValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblMinValue);

			// Outside zoom, a reversed range such as max 0 and min 100 is drawn as 0 to 100, and
			// the result is saved as the actual range; ValidateMinMax still flags the reversal, so
			// DrawMain takes its error branch.
			if (!this.blnZoomOn)
			{
				if (this.dblMaxValue < this.dblMinValue)
				{
					double temp = this.dblMaxValue;
					this.dblMaxValue = this.dblMinValue;
					this.dblMinValue = temp;
				}
				this.dblActualMaxValue = this.dblMaxValue;
				this.dblActualMinValue = this.dblMinValue;
			}
			else
			{
				// While zoomed the zoom strings override the drawn range, and the saved actual
				// range keeps its values from the last unzoomed paint.
				double.TryParse(this.strZoomMaxValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblMaxValue);
				double.TryParse(this.strZoomMinValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblMinValue);
			}
		}


		private void SetZoomButton()
		{
			//Calculate size of the button according to the position of the bargraph 
			//and the size of the pbxMain
			int intSizeButton = (this.gbxMain.Width - this.rectBargraph.Right) / ZOOM_WIDTH_FACTOR;
			int intTempSizeButton = (int)(this.rectBargraph.Height * ZOOM_HEIGHT_FACTOR);
			if (intSizeButton < intTempSizeButton)
			{
				intSizeButton = intTempSizeButton;
			}

			this.pbxZoomOn.Size = new Size(intSizeButton, intSizeButton);
			// Both zoom boxes get the same size and place, 10 px right of the frame, so
			// SetZoomIcon only has to toggle visibility.
			this.pbxZoomOn.Location = new Point(this.rectBargraph.Right + 10, this.gbxMain.Top + 10);
			this.pbxZoomOff.Size = new Size(intSizeButton, intSizeButton);
			this.pbxZoomOff.Location = new Point(this.rectBargraph.Right + 10, this.gbxMain.Top + 10);

			this.SetZoomIcon();
		}


		private void SetImageLTU()
		{
			// Fixed widths; the text box is right-aligned with pbxMain and 10 px above its bottom,
			// and the status icon sits left of it with a 10 px gap, e.g. pbxMain right 506 gives
			// text box left 370 and icon left 336.
			this.dtgLTUcycleValue.Width = 136;

			this.dtgLTUcycleValue.TextWidth = 60;
			this.dtgLTUcycleValue.WidthUnit = 45;
			this.dtgLTUcycleValue.UseSpaceConstraint(true);

			int lLeft = this.pbxMain.Right - this.dtgLTUcycleValue.Width;
			this.dtgLTUcycleValue.Location = new Point(lLeft, this.pbxMain.Bottom - ZOOM_LTU_LOCATION_FACTOR);
			lLeft = lLeft - this.pbxStatus.Width - ZOOM_LTU_LOCATION_FACTOR;
			this.pbxStatus.Location = new Point(lLeft, this.pbxMain.Bottom - ZOOM_LTU_LOCATION_FACTOR);
		}


		//rectBorderIndicationUp - x-Position of rectangle which marks the whole value range
		private void DrawMain(Graphics currentGraphics)
		{
			try
			{
				//Overwrite CI since, ApplicationPageModel can overwrite the CI for different languages
				if(this.objClass != null)
				{
					// The culture is taken from the registered class before drawing so numbers
					// follow the active language.
					this.objCurrentCulInfo = this.objClass.objCurrentCultureInfo;
				}

				SolidBrush brush = new SolidBrush(Color.FromArgb(150, Color.Black));
				Pen pen = new Pen(brush, 2);
				Color invisibleLimIndColor = Color.FromArgb(221, 221, 221);
				
				// The frame starts 30 px in and leaves 30 px on the right, using half the picture
				// box height: 504 x 115 gives (30, 10, 444, 57).
				this.rectBargraph = new Rectangle(30, 10, pbxMain.Width - 60, 
					(int)(pbxMain.Height * 0.5));
				// draw the box around the bargraph
				currentGraphics.DrawRectangle(pen, this.rectBargraph);

				// The Zoom Button on the TOP-right of the DTG will be displayed outside 
				//the screen depending on the size of the DTG. So this SetZoomButton 
				//call is placed here along with the SetLTU call
				//Recalculate Zoom Button's Size and Location
				this.SetZoomButton();
				//Recalculate LTU and Icon's Size and Location
				if(this.blnCyclicValue)
				{
					this.SetImageLTU();
				}
				
				// The top strip is frame height/9 high (6 px for 57); the bottom strip starts
				// height/7 above the bottom plus 1, which gives y = 67 - 8 + 1 = 60.
				Rectangle rectBorderIndicationUp = new Rectangle(this.rectBargraph.X + 1, this.rectBargraph.Y + 1, 
					this.rectBargraph.Width - 2, (this.rectBargraph.Height / BORDERINDDIVFACTOR));
				// draw the borderIndicator
				currentGraphics.DrawRectangle(pen, rectBorderIndicationUp);
				Rectangle rectBorderIndicationDn = new Rectangle(this.rectBargraph.X + 1, (this.rectBargraph.Bottom - (this.rectBargraph.Height / BORDER_INDICATION_HEIGHT_FACTOR)) + 1, 
					this.rectBargraph.Width - 2, (this.rectBargraph.Height / BORDERINDDIVFACTOR));
				// draw the borderIndicator
				currentGraphics.DrawRectangle(pen, rectBorderIndicationDn);
				//fill the limit indicator color
				SolidBrush limitIndBrush = new SolidBrush(invisibleLimIndColor);
				RectangleF invisibleUpRect = new RectangleF(this.rectBargraph.X + 1, 
					this.rectBargraph.Y + 1, this.rectBargraph.Width - 2, 
					this.rectBargraph.Height / BORDERINDDIVFACTOR);
				currentGraphics.FillRectangle(limitIndBrush, invisibleUpRect);
				RectangleF invisibleDownRect = new RectangleF(this.rectBargraph.X + 1, 
					(this.rectBargraph.Bottom - (this.rectBargraph.Height / BORDER_INDICATION_HEIGHT_FACTOR)) + 1, 
					this.rectBargraph.Width - 2, 
					this.rectBargraph.Height / BORDERINDDIVFACTOR);
				currentGraphics.FillRectangle(limitIndBrush, invisibleDownRect);
				// Values must be parsed before the scale factor, since the factor uses the drawn
				// min and max.
				this.UpdateValues();

				dblMultiplicationFactor = this.rectBargraph.Width /(dblMaxValue -  dblMinValue);
				
				//Determine limit indicator location and alarm
				if (!this.blnMinGTMax)
				{
					//Limits are broken for zoom mode, so don't allow them to be processed.
					if (!this.blnZoomOn) 
					{
						// Flags are recomputed only outside zoom. With min 0, LoLo 10, Lo 20, Hi
						// 80, HiHi 90 and max 100 the full chain holds and both flags are set;
						// unset limits parse as 0, which fails the strict min < limit tests, so no
						// bands appear.
						this.blnTripAlarm = false;
						this.blnWarningAlarm = false;
						if ((this.dblMinValue < this.dblLoLoLim) && (this.dblLoLoLim < this.dblLoLim) 
							&& (this.dblLoLim < this.dblHiLim) && (this.dblHiLim < this.dblHiHiLim) 
							&& (this.dblHiHiLim < this.dblMaxValue))
						{
							this.blnTripAlarm = true;
							this.blnWarningAlarm = true;
						}
						else if ((this.dblMinValue < this.dblLoLoLim) 
							&& (this.dblLoLoLim < this.dblHiHiLim) && (this.dblHiHiLim < this.dblMaxValue))
						{
							this.blnTripAlarm = true;
						}
						else if ((this.dblMinValue < this.dblLoLim) && 
							(this.dblLoLim < this.dblHiLim) && (this.dblHiLim < this.dblMaxValue))
						{
							this.blnWarningAlarm = true;
						}
					}

					// Colour bands are drawn only for a numeric value inside the drawn range.
					if ((this.dblValue >= this.dblMinValue) && 
						(this.dblValue <= this.dblMaxValue) && !this.blnNaNValue)
					{
						if (this.blnTripAlarm || this.blnWarningAlarm)
						{
							this.DrawLimitIndicator(currentGraphics, limitIndBrush);
						}
					}
					
					// Combined Icons loLoLim/hiHiLim
					if (this.blnWarningAlarm && this.blnTripAlarm)
					{
						Color iconColor = Color.FromArgb(255, 0, 0);
						this.DrawLimitIcon(currentGraphics, limitIndBrush, 
							iconColor, this.dblLoLoLim);
						this.DrawLimitIcon(currentGraphics, limitIndBrush,
							iconColor, this.dblHiHiLim);
						iconColor = Color.FromArgb(255,153,0);
						this.DrawLimitIcon(currentGraphics, limitIndBrush, 
							iconColor, this.dblLoLim);
						this.DrawLimitIcon(currentGraphics, limitIndBrush,
							iconColor, this.dblHiLim);
					}
						// Combined Icons loLim/hiLim
					else if (this.blnWarningAlarm)
					{
						Color iconColor = Color.FromArgb(255,153,0);
						this.DrawLimitIcon(currentGraphics, limitIndBrush,
							iconColor, this.dblLoLim);
						this.DrawLimitIcon(currentGraphics, limitIndBrush, 
							iconColor, this.dblHiLim);
					}
						// Combined Icons loLoLim/hiHiLim
					else if (this.blnTripAlarm)
					{
						Color iconColor = Color.FromArgb(255, 0, 0);
						this.DrawLimitIcon(currentGraphics, limitIndBrush,
							iconColor, this.dblLoLoLim);
						this.DrawLimitIcon(currentGraphics, limitIndBrush,
							iconColor, this.dblHiHiLim);
					}
					// Scale
					this.DrawScale(currentGraphics, limitIndBrush, invisibleDownRect, true);
				}
				else
				{
					// With an invalid range only the two end ticks and labels are drawn, followed
					// by the error message.
					this.DrawScale(currentGraphics, limitIndBrush, invisibleDownRect, false);
					this.DrawRangeError(currentGraphics, limitIndBrush, invisibleDownRect);
				}

				// Display percent value
				if (this.blnZoomOn)
				{
					// The percentages show where the zoom window lies within the unzoomed range.
					this.DrawPercentageValue(currentGraphics, limitIndBrush, rectBorderIndicationDn);
				}

				// PlotValue
				this.PlotValue(currentGraphics, limitIndBrush, rectBorderIndicationUp, rectBorderIndicationDn);

				// Unit display
				this.DrawUnit(currentGraphics, limitIndBrush, invisibleDownRect);
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
		}


		private void DrawPercentageValue(Graphics currentGraphics, SolidBrush brush, 
			RectangleF rectFBorderIndicationDn)
		{
			try
			{
				brush.Color = Color.DeepPink;
				// Percentages relative to the actual range: actual 0 to 200 with zoom 50 to 100
				// gives 25 % and 50 %.
				float divisionValue = this.rectBargraph.Width / (float)SCALE_DIVISION;
				float startPoint = this.rectBargraph.Left;
				double minPercent = (this.dblMinValue - this.dblActualMinValue) / (this.dblActualMaxValue - this.dblActualMinValue) * PERCENT;
				double maxPercent = (this.dblMaxValue - this.dblActualMinValue) / (this.dblActualMaxValue - this.dblActualMinValue) * PERCENT;
				// Font size uses integer division of the picture box height: 115/35 = 3, so 7.5
				// points; a height below 35 gives size 0, the Font constructor throws
				// ArgumentException and the error is traced.
				Font valueFont = new Font(this.Font.FontFamily, 2.5F * (this.pbxMain.Height / 35));

				string valueToBePlotted = this.FormatDisplayValue(minPercent, 15) + " %";
				SizeF sizeOfValue = currentGraphics.MeasureString(valueToBePlotted, valueFont);
				// The minimum label is centred on the frame's left edge and clamped to x = 1; both
				// labels sit 25 px below the bottom strip.
				float leftPoint = startPoint - (sizeOfValue.Width / HALF_VALUE) + 2;
				if (leftPoint <= 0)
				{
					leftPoint = 1;
				}

				currentGraphics.DrawString(valueToBePlotted, valueFont, brush, leftPoint, 
					rectFBorderIndicationDn.Bottom + 25);
				sizeOfValue = currentGraphics.MeasureString(valueToBePlotted, valueFont);

				valueToBePlotted = this.FormatDisplayValue(maxPercent, 15) + " %";
				startPoint = this.rectBargraph.Left + (divisionValue * SCALE_DIVISION);
				leftPoint = startPoint - (sizeOfValue.Width / HALF_VALUE) - 2;
				// The right label is moved left in up to three 5 px steps while it would run past
				// the picture box's right edge.
				if (leftPoint + sizeOfValue.Width > this.pbxMain.Right)
				{
					leftPoint -= 5;
					if (leftPoint + sizeOfValue.Width > this.pbxMain.Right)
					{
						leftPoint -= 5;
						if (leftPoint + sizeOfValue.Width > this.pbxMain.Right)
						{
							leftPoint -= 5;
						}
					}
				}
				
				currentGraphics.DrawString(valueToBePlotted, valueFont, brush, leftPoint, 
					rectFBorderIndicationDn.Bottom + 25);
			}
			catch (ArgumentException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
			catch (DivideByZeroException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
			catch (ArithmeticException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
		}


		private void DrawLimitIndicator(Graphics currentGraphics, SolidBrush brush)
		{
			try
			{
				RectangleF newRect = new RectangleF();
				float limitRectWidth = 0;
				float X_pt = 0;
				float X_left = 0;

				//loLoLim
				if (this.blnTripAlarm && (this.dblValue <= this.dblLoLoLim))
				{
					brush.Color = Color.FromArgb(255, 0, 0);
					limitRectWidth = (float) ((this.dblLoLoLim - this.dblMinValue) * this.dblMultiplicationFactor);
					newRect = new RectangleF(this.rectBargraph.X + 1, this.rectBargraph.Y + 1, 
						limitRectWidth - 1, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					// Bands are clipped at the frame's right edge.
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
					newRect = new RectangleF(this.rectBargraph.X + 1, this.rectBargraph.Bottom - 
						(this.rectBargraph.Height / BORDERINDDIVFACTOR), limitRectWidth - 1, 
						this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
				}
					//LoLim
				else if (this.blnTripAlarm && this.blnWarningAlarm && 
					(this.dblValue > this.dblLoLoLim) && (this.dblValue <= this.dblLoLim))
				{
					brush.Color = Color.FromArgb(255, 153, 0);
					X_pt = (float) ((this.dblLoLoLim - this.dblMinValue) * this.dblMultiplicationFactor); 
					limitRectWidth =  (float) ((this.dblLoLim - this.dblMinValue) * this.dblMultiplicationFactor - 
						X_pt);
					X_left = (X_pt < 0) ? 0 : X_pt;
					newRect = new RectangleF(this.rectBargraph.X + X_left, this.rectBargraph.Y + 1, 
						limitRectWidth, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
					newRect = new RectangleF(this.rectBargraph.X + X_left, this.rectBargraph.Bottom - 
						this.rectBargraph.Height / BORDERINDDIVFACTOR,
						limitRectWidth, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
				}
					//Between LoLim & HiLim
				else if (this.blnWarningAlarm && (this.dblValue > this.dblLoLim) && (this.dblValue < this.dblHiLim))
				{
					brush.Color = Color.FromArgb(0, 255, 0);
					X_pt = (float) ((this.dblLoLim - this.dblMinValue) * this.dblMultiplicationFactor); 
					limitRectWidth =  (float) ((this.dblHiLim - this.dblMinValue) * this.dblMultiplicationFactor - 
						X_pt);
					X_left = (X_pt < 0) ? 0 : X_pt;
					newRect = new RectangleF(this.rectBargraph.X + X_left,this.rectBargraph.Y + 1, 
						limitRectWidth, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > rectBargraph.Right)
					{
						newRect.Width = rectBargraph.Width - (newRect.X - rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
					newRect = new RectangleF(this.rectBargraph.X + X_left, this.rectBargraph.Bottom - 
						this.rectBargraph.Height / BORDERINDDIVFACTOR,
						limitRectWidth,this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
				} 
					//Between HiLim and HiHiLim
				else if (this.blnWarningAlarm && this.blnTripAlarm && (this.dblValue >= this.dblHiLim) 
					&& (this.dblValue < this.dblHiHiLim))
				{
					brush.Color = Color.FromArgb(255, 153, 0);
					X_pt = (float) ((this.dblHiLim - this.dblMinValue) * this.dblMultiplicationFactor); 
					limitRectWidth =  (float) ((this.dblHiHiLim - this.dblMinValue) * 
						this.dblMultiplicationFactor - X_pt);
					X_left = (X_pt < 0) ? 0 : X_pt;
					newRect = new RectangleF(this.rectBargraph.X + X_left, this.rectBargraph.Y + 1, 
						limitRectWidth, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
					newRect = new RectangleF(this.rectBargraph.X + X_left, this.rectBargraph.Bottom - 
						this.rectBargraph.Height / BORDERINDDIVFACTOR,
						limitRectWidth, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
				} 
					//Above HiHiLim
				else if (this.blnTripAlarm && (this.dblValue >= this.dblHiHiLim))
				{
					brush.Color = Color.FromArgb(255, 0, 0);
					X_pt = (float) ((this.dblHiHiLim - this.dblMinValue) * this.dblMultiplicationFactor); 
					limitRectWidth =  (float) ((this.dblMaxValue -  this.dblMinValue) * 
						this.dblMultiplicationFactor - X_pt);
					X_left = (X_pt < 0) ? 0 : X_pt;
					newRect = new RectangleF(this.rectBargraph.X + X_left, this.rectBargraph.Y + 1, 
						limitRectWidth, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > rectBargraph.Right)
					{
						newRect.Width = rectBargraph.Width - (newRect.X - rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
					newRect = new RectangleF(this.rectBargraph.X + X_left, this.rectBargraph.Bottom - 
						this.rectBargraph.Height / BORDERINDDIVFACTOR, limitRectWidth,
						this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
				} 
					//Between LoLim and HiHiLim
				else if (!this.blnWarningAlarm && this.blnTripAlarm && (this.dblValue > this.dblLoLoLim) 
					&& (this.dblValue < this.dblHiHiLim))
				{
					brush.Color = Color.FromArgb(0, 255, 0);
					X_pt = (float) ((this.dblLoLoLim - this.dblMinValue) * this.dblMultiplicationFactor); 
					limitRectWidth =  (float) ((this.dblHiHiLim - this.dblMinValue) * 
						this.dblMultiplicationFactor - X_pt);
					X_left = (X_pt < 0) ? 0 : X_pt;
					newRect = new RectangleF(this.rectBargraph.X + X_left, this.rectBargraph.Y + 1, 
						limitRectWidth, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
					newRect = new RectangleF(this.rectBargraph.X + X_left, this.rectBargraph.Bottom -
						this.rectBargraph.Height / BORDERINDDIVFACTOR,
						limitRectWidth, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
				}
					//Below LoLim
				else if (!this.blnTripAlarm & this.blnWarningAlarm && (this.dblValue <= this.dblLoLim))
				{
					brush.Color = Color.FromArgb(255, 153, 0);
					limitRectWidth = (float) ((this.dblLoLim - this.dblMinValue) * this.dblMultiplicationFactor);
					newRect = new RectangleF(this.rectBargraph.X + 1, this.rectBargraph.Y + 1, 
						limitRectWidth - 1, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
					newRect = new RectangleF(this.rectBargraph.X + 1, this.rectBargraph.Bottom - 
						(this.rectBargraph.Height / BORDERINDDIVFACTOR),
						limitRectWidth - 1, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
				} 
				//Above HiLim
				else if (!this.blnTripAlarm && this.blnWarningAlarm && (this.dblValue >= this.dblHiLim))
				{
					brush.Color = Color.FromArgb(255, 153, 0);
					X_pt = (float) ((this.dblHiLim - this.dblMinValue) *  this.dblMultiplicationFactor); 
					limitRectWidth =  (float) ((this.dblMaxValue -  this.dblMinValue) * 
						this.dblMultiplicationFactor - X_pt);
					X_left = (X_pt < 0) ? 0 : X_pt;
					newRect = new RectangleF(this.rectBargraph.X + X_left, this.rectBargraph.Y + 1, 
						limitRectWidth, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
					newRect = new RectangleF(this.rectBargraph.X + X_left, this.rectBargraph.Bottom - 
						this.rectBargraph.Height / BORDERINDDIVFACTOR,
						limitRectWidth, this.rectBargraph.Height / BORDERINDDIVFACTOR);
					if (newRect.Right > this.rectBargraph.Right)
					{
						newRect.Width = this.rectBargraph.Width - (newRect.X - this.rectBargraph.X);
					}
					currentGraphics.FillRectangle(brush, newRect);
				}
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
		}


		private void GetScaleValues(float scaleDivision)
		{
			double temp = 0.0d;
			// Labels are formatted to at most 7 characters, and the end labels use the exact min
			// and max rather than the accumulated float step.
			this.blnScaleRepeat = false;
			string oldValue = string.Empty;
			this.arrFormattedValue = new string[SCALE_DIVISION + 1];
			for (int i = 0; i <= SCALE_DIVISION; i++)
			{
				temp = this.dblMinValue + (scaleDivision * i);
				string value = string.Empty;

				if (i == 0)
				{
					value = this.FormatDisplayValue(this.dblMinValue, 7);
				}
				else if (i == SCALE_DIVISION)
				{
					value = this.FormatDisplayValue(this.dblMaxValue, 7);
				}
				else
				{
					value = this.FormatDisplayValue(temp, 7);
				}
				this.arrFormattedValue[i] = value;

				// Any two neighbouring equal labels set the repeat flag; a range of 10000 to 10050
				// formats every label as "1.0e4", so DrawScale switches to the reduced set.
				if (i != 0 && oldValue == value)
				{
					this.blnScaleRepeat = true;
				}
				oldValue = value;
			}
		}


		private void DrawScale(Graphics currentGraphics, SolidBrush brush, 
			RectangleF rectFBorderIndicationDn, bool displayScale)
		{
			try
			{
				SolidBrush tempBrush = new SolidBrush(Color.Black);
				Pen pen = new Pen(tempBrush, 1);
				string value = string.Empty;
				float divisionValue = this.rectBargraph.Width / (float)SCALE_DIVISION;
				float halfDivisionValue = divisionValue/2;
				// The step is computed in float, as in GetScaleValues, so tick labels can differ
				// slightly from exact decimal steps.
				float scaleDivision = (float) ((this.dblMaxValue - this.dblMinValue) / SCALE_DIVISION);
				Font valueFont = new Font(this.Font.FontFamily, 2.5F * (this.pbxMain.Height / 35));
				SizeF sizeOfValue = new SizeF();

				brush.Color = Color.Black;
				// Precision must be computed before the labels are formatted, since
				// FormatDisplayValue reads it.
				this.CalculatePrecision();
				this.GetScaleValues(scaleDivision);
				for (int i = 0; i <= SCALE_DIVISION; i++)
				{
					value = string.Empty;
					// In error mode only ticks 0 and 10 are drawn and labelled.
					if (displayScale || i == 0 || i == SCALE_DIVISION)
					{
						// Major ticks run from the top of the bottom strip to 5 px below it;
						// labels are drawn 10 px below the strip.
						float startPoint = this.rectBargraph.Left + (divisionValue * i);
						//SCALE
						currentGraphics.DrawLine(pen, startPoint, rectFBorderIndicationDn.Y, 
							startPoint, rectFBorderIndicationDn.Bottom + 5);
						// With repeated labels only min, max and the middle tick are labelled,
						// with up to 15 characters; the middle one is skipped when max or min
						// equals half of max, e.g. range 50 to 100.
						if (this.blnScaleRepeat)
						{
							if (i == 0)
							{
								value = this.FormatDisplayValue(this.dblMinValue, 15);
							}
							else if (i == SCALE_DIVISION)
							{
								value = this.FormatDisplayValue(this.dblMaxValue, 15);
							}
                            else if (i == (SCALE_DIVISION / HALF_VALUE) && this.dblMaxValue != this.dblMaxValue / HALF_VALUE &&
                                this.dblMinValue != this.dblMaxValue / HALF_VALUE)
							{
								value = this.FormatDisplayValue(this.dblMinValue + (scaleDivision * i), 15);
							}
						}
						else
						{
							value = this.arrFormattedValue[i];
						}

						if (!(string.IsNullOrEmpty(value)))
						{
							sizeOfValue = currentGraphics.MeasureString(value, valueFont);
							// The label is centred on its tick, clamped to x = 1 on the left and
							// moved left in up to three 5 px steps on the right.
							float leftPoint = startPoint - (sizeOfValue.Width / HALF_VALUE);
							if (leftPoint <= 0)
							{
								leftPoint = 1;
							}

							if (leftPoint + sizeOfValue.Width > this.pbxMain.Right)
							{
								leftPoint -= 5;
								if (leftPoint + sizeOfValue.Width > this.pbxMain.Right)
								{
									leftPoint -= 5;
									if (leftPoint + sizeOfValue.Width > this.pbxMain.Right)
									{
										leftPoint -= 5;
									}
								}
							}

							currentGraphics.DrawString(value, valueFont, brush,
								leftPoint, rectFBorderIndicationDn.Bottom + 10);
						}

						// Minor ticks halfway between major ticks span only the bottom strip and
						// are drawn only for a valid range.
						if (displayScale && i < SCALE_DIVISION)
						{
							float scaleStartpoint = startPoint + halfDivisionValue;
							currentGraphics.DrawLine(pen, scaleStartpoint, 
								rectFBorderIndicationDn.Y, scaleStartpoint, rectFBorderIndicationDn.Bottom);
						}
					}
				}
			}
			catch (ArgumentException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
		}


		private void DrawUnit(Graphics currentGraphics, SolidBrush brush, 
			RectangleF rectFBorderIndicationDn)
		{
			try
			{
				brush.Color = Color.FromArgb(51, 51, 51);
				// The unit is centred horizontally in the picture box, a third of the frame height
				// plus 15 px below the bottom strip; font size 4 x (height/40), i.e. 8 points for
				// height 115.
				Font valueFont = new Font(this.Font.FontFamily, 4F * (this.pbxMain.Height / 40));
				string unitString = string.Format(this.objCurrentCulInfo, "{0,0:D}", this.strUnit);
				SizeF sizeOfUnit = currentGraphics.MeasureString(unitString, valueFont);

				currentGraphics.DrawString(unitString, valueFont, brush, this.pbxMain.Width / HALF_VALUE - 
					sizeOfUnit.Width / HALF_VALUE, rectFBorderIndicationDn.Bottom + this.rectBargraph.Height / 3 + 15);
			}
			catch (ArgumentException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
		}


		private void DrawRangeError(Graphics currentGraphics, SolidBrush brush, 
			RectangleF rectFBorderIndicationDn)
		{
			try
			{
				brush.Color = Color.FromArgb(255, 0, 0);
				Font valueFont = new Font(this.Font.FontFamily, 3F * (this.pbxMain.Height / 30));
				// The error text is drawn in red at the same height as the unit, starting 5 px
				// inside the strip's left edge.
				string errorString = string.Format(this.objCurrentCulInfo, "{0,0:D}", this.strMinGTMax);
				currentGraphics.DrawString(errorString, valueFont, brush, rectFBorderIndicationDn.X + 5, 
					rectFBorderIndicationDn.Bottom + this.rectBargraph.Height / 3 + 15);
			}
			catch (ArgumentException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
		}


		private void DrawValueOutOfRange(Graphics currentGraphics, Rectangle rectBorderIndicationUp,
			Rectangle rectBorderIndicationDn)
		{
			try
			{
				// The arrow pen is a quarter of the space between the two border strips, and the
				// arrow runs along the vertical midpoint between them.
				float pen_Width = ((this.rectBargraph.Height - 
					(rectBorderIndicationUp.Height + rectBorderIndicationDn.Height)) / QUARTER_VALUE);
				Pen pen = new Pen(Color.Black, pen_Width);
				float midPoint = (rectBorderIndicationUp.Bottom - 
					(rectBorderIndicationUp.Bottom - rectBorderIndicationDn.Top) / HALF_VALUE);
				PointF startPoint = new PointF();
				PointF endPoint = new PointF();

				pen.StartCap = LineCap.Flat;
				pen.EndCap = LineCap.ArrowAnchor;

				// Below the range the arrow points left: with a 444 px frame it starts at 30 + 111
				// - 50 = 91 and ends at 50; above the range it points right.
				if (this.dblValue < this.dblMinValue)
				{
					startPoint = new PointF(this.rectBargraph.X + (this.rectBargraph.Width / QUARTER_VALUE) - 50, midPoint);
					endPoint = new PointF(this.rectBargraph.X + 20, midPoint);
				}
				else if (this.dblValue > this.dblMaxValue)
				{
					startPoint = new PointF((this.rectBargraph.Width - (this.rectBargraph.Width / QUARTER_VALUE)) + 70, 
						midPoint);
					endPoint = new PointF(this.rectBargraph.Width, (float) midPoint);
				}

				currentGraphics.DrawLine(pen, startPoint, endPoint);
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
		}


		private void PlotValue(Graphics currentGraphics, SolidBrush brush, 
			Rectangle rectBorderIndicationUp, Rectangle rectBorderIndicationDn)
		{
			try
			{
				brush.Color = Color.FromArgb(51, 51, 51);
				if (!this.blnNaNValue)
				{
					if (this.dblValue >= this.dblMinValue && this.dblValue <= this.dblMaxValue)
					{
						// Value offset in pixels from the frame's left edge; value 50 with factor
						// 4.44 gives 222.
						float value = (float) ((this.dblValue - this.dblMinValue) * this.dblMultiplicationFactor);
						//DisplayAsBeam
						if (this.enmDisplayMode == EnumDisplayMode.DisplayAsBeam)
						{
							// The beam fills between the two border strips, leaving a 3 px margin
							// in height.
							RectangleF rectFAct_Value = new RectangleF(this.rectBargraph.X,
								rectBorderIndicationUp.Bottom + 1, value,
								this.rectBargraph.Height - (rectBorderIndicationUp.Height + 
								rectBorderIndicationDn.Height + 3));
							currentGraphics.FillRectangle(brush, rectFAct_Value);						
						}
							//ENM_DISPLAY_AS_NEEDLE
						else if (this.enmDisplayMode == DTGBarGraph.EnumDisplayMode.DisplayAsNeedle)
						{
							// The needle is a five-point pointer 1.25 times the top strip height
							// wide (7.5 px for a 6 px strip), with its tip at the value on the
							// bottom strip; its left edge is clamped to the frame and its width is
							// shortened near the right edge.
							float needleWidth = rectBorderIndicationUp.Height * 1.25f;
							float X_left = (float) (this.rectBargraph.X + value - needleWidth / 2);
							if (X_left <= this.rectBargraph.X)
							{
								X_left = this.rectBargraph.X;
							}
							else if (X_left >= this.rectBargraph.Right)
							{
								X_left = this.rectBargraph.Right;
								needleWidth = (float) ((-1 * needleWidth) / 2);
							}
							else if(X_left + needleWidth >= this.rectBargraph.Right)
							{
								needleWidth = this.rectBargraph.Right - X_left;
							}
							PointF point1 = new PointF(X_left,
								rectBorderIndicationUp.Bottom + 1);
							PointF point2 = new PointF(X_left, 
								rectBorderIndicationDn.Top - 10);
							PointF point3 = new PointF(this.rectBargraph.X + value, 
								rectBorderIndicationDn.Top);
							PointF point4 = new PointF(X_left + needleWidth,
								rectBorderIndicationDn.Top - 10);
							PointF point5 = new PointF(X_left + needleWidth, 
								rectBorderIndicationUp.Bottom + 1);

							PointF[] curvePoints = {point1, point2, point3, point4, point5};

							currentGraphics.FillPolygon(brush, curvePoints);
						}
					}
					else
					{
						this.DrawValueOutOfRange(currentGraphics, rectBorderIndicationUp,
							rectBorderIndicationDn);
					}
				}
				else
				{
					// A value that did not parse is shown as a large question mark centred in the
					// frame.
					Font valueFont = new Font(this.Font.FontFamily, 4F * (this.pbxMain.Height / 20));
					string value = string.Format(this.objCurrentCulInfo, "{0,0:D}", "?");
					SizeF sizeOfValue = currentGraphics.MeasureString(value, valueFont);

					currentGraphics.DrawString(value, valueFont, brush, 
						(this.rectBargraph.Left + ((this.rectBargraph.Width / HALF_VALUE) - 
						(sizeOfValue.Width / HALF_VALUE))), (this.rectBargraph.Top + 
						((this.rectBargraph.Height / HALF_VALUE) - (sizeOfValue.Height / HALF_VALUE))));
				}
			}
			catch (ArgumentException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}		
		}


		private void DrawLimitIcon(Graphics currentGraphics, 
			SolidBrush brush, Color iconColor, double limitValue)
		{
			try
			{
				// The limit's x position is frame left plus (limit - min) x factor; LoLo 10 with
				// factor 4.44 gives 74.4.
				float temp = (float) ((limitValue - this.dblMinValue) * this.dblMultiplicationFactor);
				float X_left = (float) (this.rectBargraph.X + temp);

				X_left = (X_left < 0) ? 0 : X_left;
				// Markers outside the frame horizontally are not drawn; inside, a downward
				// triangle 12 px wide points at the frame top from 10 px above it.
				if (X_left <= this.rectBargraph.Right && X_left >= this.rectBargraph.Left)
				{
					PointF point1 = new PointF(X_left - 6, this.rectBargraph.Top - 10);
					PointF point2 = new PointF(X_left, this.rectBargraph.Top - 2);
					PointF point3 = new PointF(X_left + 6, this.rectBargraph.Top - 10);
				
					PointF[] points = {point1, point2, point3};
					brush.Color = iconColor;
					currentGraphics.DrawPolygon(new Pen(Color.Black), points);
					currentGraphics.FillPolygon(brush, points);
				}
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
			}
		}


		private GeneralCodes Register(IAppletItemManager clsAppletItemManager)
		{
			GeneralCodes enmRetVal = GeneralCodes.S_OK;
			enmRetVal = GeneralCodes.E_FAIL;
			// A second registration first unregisters the previous class object, so only one
			// ClsDTGBarGraph is bound at a time.
			if (this.objClass != null)
			{
				this.UnRegister();
			}

			this.objClass = new ClsDTGBarGraph();
			this.objClass.SetControlRef = this;
			// The returned code is the class registration result; objParent must already be set
			// for the caption lookup below.
			enmRetVal = this.objClass.RegisterControlItem(clsAppletItemManager);

			this.strTextToolTip = TextFromResource(this.strToolTipTextID);

			if (this.blRegisterStatus)
			{
				this.gbxMain.Text = this.objParent.GetTextFromResource(this.strCaptionID);
			}

			return enmRetVal;
		}

		private GeneralCodes UnRegister()
		{
			// Returns E_FUNCTIONNOTSUPPORTED when nothing was registered; clearing objClass makes
			// DrawMain keep its current culture.
			GeneralCodes enmRetVal = GeneralCodes.E_FUNCTIONNOTSUPPORTED;

			if (this.objClass != null)
			{
				enmRetVal = this.objClass.UnRegisterControlItem();
				this.objClass = null;
			}

			this.blRegisterStatus = false;
			return enmRetVal;
		}


		private void SetToolTip()
		{
			// Loads the status texts from resources; the fields are only stored here.
			this.strGood = TextFromResource(RES_GOOD);
			this.strGoodCasNCas = TextFromResource(RES_GOOD_CNC);
			this.strBad = TextFromResource(RES_BAD);
			this.strFailure = TextFromResource(RES_FAILURE);
			this.strUncertain = TextFromResource(RES_UNCERTAIN);
			this.strMaintanance = TextFromResource(RES_MAINT);
			this.strOutofScope = TextFromResource(RES_OUT_SCOPE);
			this.strFuncCheck = TextFromResource(RES_FUNC_CHECK);
		}


		private void SetStrings()
		{
			// Does nothing before the zoom dialog has been created for the first time.
			if (this.frmZoom != null)
			{
				this.frmZoom.Text = this.TextFromResource(RES_RUNIT);
				this.frmZoom.lblHiScale.Text = TextFromResource(RES_URANGE);
				this.frmZoom.lblLoScale.Text = TextFromResource(RES_LRANGE);
				this.frmZoom.cmdOK.Text = TextFromResource(RES_OK);
				this.frmZoom.cmdCancel.Text = TextFromResource(RES_CANCEL);
			}
		}
		#endregion

		#region "Interface_Methods"
		/// <summary>
		/// Reports success without inspecting any state; the same holds for DiscardParameterChange,
		/// and ControlDataChanged always reports unmodified data.
		/// </summary>
		bool IRegUnregister.CommitParameterChange()
		{
			return true;
		}


		DataState IRegUnregister.ControlDataChanged()
		{
			DataState eRetVal = DataState.VALID_DATA_NOT_MODIFIED;
			return eRetVal;
		}


		bool IRegUnregister.RefreshResourceString()
		{
			try
			{
				// Reads the country code from the applet; on S_OK a new culture without user
				// overrides replaces the class culture, which DrawMain and the Value setter then
				// pick up. Before Register objClass is null, the exception is traced and false
				// returned.
				GeneralCodes genRetVal = this.objClass.objMyAppletRef.GetUIntValue(this.objClass.intPrivCountryCodeHdl,
					ref this.objClass.intCountryCode);
				if(genRetVal == GeneralCodes.S_OK)
				{
					this.objClass.objCurrentCultureInfo = new CultureInfo(this.objClass.intCountryCode, false);
				}

				if(this.blRegisterStatus)
				{
					this.gbxMain.Text = this.objParent.GetTextFromResource(this.strCaptionID);
				}

				this.strTextToolTip = TextFromResource(this.strToolTipTextID);

				this.SetStrings();
				
				return true;
			}
			catch (NullReferenceException caughtException)
			{
				objDebugger.DTGTraceMessage(this.Name, Severity.Error, caughtException.Message + 
					caughtException.StackTrace);
				return false;
			}
		}


		GeneralCodes IRegUnregister.UnRegister()
		{
			// The child text box is unregistered before the graph's own class object.
			if(this.objCycleValue != null)
			{
				this.objCycleValue.UnRegister();
			}

			return this.UnRegister();
		}

		bool IRegUnregister.DiscardParameterChange()
		{
			return true;
		}

		GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
		{
			// Order matters: the resource provider must be stored before tooltip strings and icons
			// are loaded, and icons load only if ObjectNameStatus was set earlier; the child's
			// registration result is replaced by the graph's own.
			if(this.objDlg == null)
			{
				this.objDlg = Dlg.GetInstance;
			}

			this.objDlg.AppletItemMngRef = clsAppletItemManager;
			this.objParent = Parent;
			this.SetToolTip();
			this.FillImageList();
			// register the cycle value control
			this.objCycleValue = this.dtgLTUcycleValue;
			GeneralCodes genRetVal = this.objCycleValue.Register(clsAppletItemManager, Parent);
			genRetVal = this.Register(clsAppletItemManager);

			return genRetVal;
		}
		#endregion
		#region DllTest, Clean up any resources being used
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer components container, which owns the tooltip and image list.
			if (disposing && (this.components != null)) 
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DTGBarGraph));
			this.pbxMain = new System.Windows.Forms.PictureBox();
			this.dtgLTUcycleValue = new DTGLabelTextUnit();
			this.pbxStatus = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.imglstIcons = new System.Windows.Forms.ImageList(this.components);
			this.pbxZoomOn = new System.Windows.Forms.PictureBox();
			this.gbxMain = new System.Windows.Forms.GroupBox();
			this.pbxZoomOff = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pbxMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxZoomOn)).BeginInit();
			this.gbxMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxZoomOff)).BeginInit();
			this.SuspendLayout();
			// 
			// pbxMain
			// 
			this.pbxMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.pbxMain.Location = new System.Drawing.Point(6, 14);
			this.pbxMain.Name = "pbxMain";
			this.pbxMain.Size = new System.Drawing.Size(466, 89);
			this.pbxMain.TabIndex = 4;
			this.pbxMain.TabStop = false;
			this.pbxMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pbxMain_Paint);
			// 
			// dtgLTUcycleValue
			// 
            this.dtgLTUcycleValue.AcceptsReturn = false;
			this.dtgLTUcycleValue.AlignmentLabel = System.Drawing.ContentAlignment.MiddleLeft;
			this.dtgLTUcycleValue.AlignmentUnit = System.Drawing.ContentAlignment.MiddleLeft;
			this.dtgLTUcycleValue.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
			this.dtgLTUcycleValue.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.dtgLTUcycleValue.AutoSize = true;
            this.dtgLTUcycleValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.dtgLTUcycleValue.BackColorControl = System.Drawing.SystemColors.Window;
			this.dtgLTUcycleValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dtgLTUcycleValue.CaptionLabel = null;
			this.dtgLTUcycleValue.CaptionUnit = null;
			this.dtgLTUcycleValue.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.dtgLTUcycleValue.CycleTimeText = ((short)(0));
			this.dtgLTUcycleValue.CycleTimeUnit = ((short)(0));
			this.dtgLTUcycleValue.HideSelection = true;
			this.dtgLTUcycleValue.LabelTextId = "";
			this.dtgLTUcycleValue.LeftLabel = 0;
			this.dtgLTUcycleValue.LeftText = 24;
			this.dtgLTUcycleValue.LeftUnit = 859;
			this.dtgLTUcycleValue.Lines = new string[0];
			this.dtgLTUcycleValue.Location = new System.Drawing.Point(6, 109);
			this.dtgLTUcycleValue.MaxLength = 32767;
			this.dtgLTUcycleValue.MaxLimt = "";
			this.dtgLTUcycleValue.MinLimt = "";
			this.dtgLTUcycleValue.Multiline = false;
			this.dtgLTUcycleValue.Name = "dtgLTUcycleValue";
			this.dtgLTUcycleValue.ObjectNameDispVal = "";
			this.dtgLTUcycleValue.ObjectNameText = "";
			this.dtgLTUcycleValue.ObjectNameUnit = "";
			this.dtgLTUcycleValue.PasswordChar = '\0';
			this.dtgLTUcycleValue.ReadOnly = true;
			this.dtgLTUcycleValue.RegisterStatusText = false;
			this.dtgLTUcycleValue.RegisterStatusUnit = false;
			this.dtgLTUcycleValue.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.dtgLTUcycleValue.SetIcon = DRAVEVIO.DTM500.Library.ParameterIcon.None;
			this.dtgLTUcycleValue.SetPrecision = ((short)(0));
			this.dtgLTUcycleValue.ShowIcon = true;
			this.dtgLTUcycleValue.Size = new System.Drawing.Size(414, 20);
			this.dtgLTUcycleValue.SuppressResize = true;
			this.dtgLTUcycleValue.TabIndex = 2;
			this.dtgLTUcycleValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.dtgLTUcycleValue.TextWidth = 829;
			this.dtgLTUcycleValue.ToolTipIcon = null;
			this.dtgLTUcycleValue.ToolTipText = "";
			this.dtgLTUcycleValue.UnitTextId = "";
			this.dtgLTUcycleValue.UseSystemPasswordChar = false;
			this.dtgLTUcycleValue.VisibleLabel = false;
			this.dtgLTUcycleValue.VisibleUnit = true;
			this.dtgLTUcycleValue.WidthLabel = 267;
			this.dtgLTUcycleValue.WidthUnit = 45;
			this.dtgLTUcycleValue.WordWrap = true;
			// 
			// pbxStatus
			// 
			this.pbxStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.pbxStatus.Location = new System.Drawing.Point(478, 109);
			this.pbxStatus.Name = "pbxStatus";
			this.pbxStatus.Size = new System.Drawing.Size(24, 24);
			this.pbxStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbxStatus.TabIndex = 5;
			this.pbxStatus.TabStop = false;
			this.pbxStatus.MouseEnter += new System.EventHandler(this.pbxStatus_MouseEnter);
			// 
			// imglstIcons
			// 
			this.imglstIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imglstIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imglstIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pbxZoomOn
			// 
			this.pbxZoomOn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pbxZoomOn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.pbxZoomOn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pbxZoomOn.Image = ((System.Drawing.Image)(resources.GetObject("pbxZoomOn.Image")));
			this.pbxZoomOn.Location = new System.Drawing.Point(478, 19);
			this.pbxZoomOn.Name = "pbxZoomOn";
			this.pbxZoomOn.Size = new System.Drawing.Size(33, 30);
			this.pbxZoomOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbxZoomOn.TabIndex = 7;
			this.pbxZoomOn.TabStop = false;
			this.pbxZoomOn.Click += new System.EventHandler(this.pbxZoomOn_Click);
			this.pbxZoomOn.MouseHover += new System.EventHandler(this.pbxZoomOn_MouseHover);
			// 
			// gbxMain
			// 
			this.gbxMain.Controls.Add(this.pbxZoomOff);
			this.gbxMain.Controls.Add(this.pbxStatus);
			this.gbxMain.Controls.Add(this.pbxZoomOn);
			this.gbxMain.Controls.Add(this.dtgLTUcycleValue);
			this.gbxMain.Controls.Add(this.pbxMain);
			this.gbxMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbxMain.Location = new System.Drawing.Point(0, 0);
			this.gbxMain.Name = "gbxMain";
			this.gbxMain.Size = new System.Drawing.Size(534, 150);
			this.gbxMain.TabIndex = 9;
			this.gbxMain.TabStop = false;
			// 
			// pbxZoomOff
			// 
			this.pbxZoomOff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pbxZoomOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.pbxZoomOff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pbxZoomOff.Image = ((System.Drawing.Image)(resources.GetObject("pbxZoomOff.Image")));
			this.pbxZoomOff.Location = new System.Drawing.Point(478, 55);
			this.pbxZoomOff.Name = "pbxZoomOff";
			this.pbxZoomOff.Size = new System.Drawing.Size(33, 30);
			this.pbxZoomOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbxZoomOff.TabIndex = 9;
			this.pbxZoomOff.TabStop = false;
			this.pbxZoomOff.Click += new System.EventHandler(this.pbxZoomOff_Click);
			this.pbxZoomOff.MouseHover += new System.EventHandler(this.pbxZoomOff_MouseHover);
			// 
			// DTGBarGraph
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbxMain);
			this.Name = "DTGBarGraph";
			this.Size = new System.Drawing.Size(534, 150);
            this.Enter += new System.EventHandler(this.DTGBarGraph_Enter);
			this.Load += new System.EventHandler(this.DTGBarGraph_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Bargraph_Paint);
            this.MouseHover += new System.EventHandler(this.DTGBarGraph_MouseHover);
			this.SizeChanged += new System.EventHandler(this.Bargraph_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.pbxMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxZoomOn)).EndInit();
			this.gbxMain.ResumeLayout(false);
			this.gbxMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxZoomOff)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
