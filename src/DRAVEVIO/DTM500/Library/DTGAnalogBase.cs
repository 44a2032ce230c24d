namespace DRAVEVIO.DTM500.Library
{
  using DTGDebugger;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Globalization;
  using System.Windows.Forms;

  /// <summary>
  /// DTGAnalog-primary class, inherits UserControl class
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public sealed class DTGAnalogBase : UserControl
  {
    #region Constants

    /// <summary>Large and small scale steps</summary>
    private const int LARGE_STEPS = 11, SMALL_STEPS = 10;

    /// <summary>Starting Angle</summary>
    private const int START_ANGLE = 135;

    /// <summary>Ending Angle</summary>
    private const int END_ANGLE = 405;

    /// <summary>Minimum Width Property</summary>
    private const int MIN_SIZE = 50;

    /// <summary>Width of the the pointer
    /// </summary>
    private const float ANGLE_WIDTH = 2.7f;

    /// <summary>Size of the DTGAnalog Body
    /// </summary>
    private const float RECT_SIZE = 0.85f;

    /// <summary>DTGAnalog Dimensions Scale factor
    /// </summary>
    private const int RECT_SIZE_FACTOR = 15;

    /// <summary>DTGAnalog Gradient Factor
    /// </summary>
    private const int DRAW_RATIO_FACTOR = 80;

    /// <summary>DTGAnalog Arc Circumference width
    /// </summary>
    private const float ARC_FACTOR = 3.8f;

    /// <summary>Theoritical Minimum Angle
    /// </summary>
    private const float MIN_ANGLE_LIMIT = 0.1f;

    /// <summary>Limits Icon Factors
    /// </summary>
    private const int LIMIT_ICON_WIDTH = 4, LIMIT_ICON_HEIGHT = 20;

    /// <summary>DTGAnalog Dimensons height or width is devided by this value
    /// </summary>
    private const float SIZE_FACTOR = 0.5f;

    /// <summary>DTGAnalog Large Steps Scale factor
    /// </summary>
    private const int LARGE_STEP_FACTOR = 13;

    /// <summary>DTGAnalog Small Steps Scale factor
    /// </summary>
    private const int SMALL_STEP_FACTOR = 22;

    /// <summary>DTGAnalog Inner upper,right,bottom End Points Scale factor
    /// </summary>
    private const int INNER_RECT_SIZE_FACTOR = 8, INNER_RECT_AXIS_FACTOR = 4;

    /// <summary>Value's Max length
    /// </summary>
    private const int VALUE_MAX_SIZE = 7;

    /// <summary>DTGAnalog Centre Ellise Scale factor
    /// </summary>
    private const int CENT_ELLIPSE_SIZE_FACTOR = 5;

    // Zoom Languages Text
    private const string ZOOM_CAPTION = "DTGAnalog_RUnit";

    /// <summary>
    /// Resource IDs for the zoom dialog's labels and buttons.
    /// </summary>
    private const string ZOOM_UPPER_RANGE = "DTGAnalog_URange";
    private const string ZOOM_LOWER_RANGE = "DTGAnalog_LRange";
    private const string ZOOM_OK = "DTGAnalog_OK";
    private const string ZOOM_CANCEL = "DTGAnalog_Cancel";

    // Invalid Min,Max messages text
    private const string INVALID_MIN_MAX = "MINGTMAX";

    /// <summary>
    /// Resource ID for the message shown when min equals max.
    /// </summary>
    private const string MINEQMAX = "MINEQMAX";

    #endregion

    #region Private Variables

    /// <summary>
    /// Message shown when the device range is reversed or empty; UpdateValues sets it.
    /// </summary>
    private string strInvalidMinMax = string.Empty;
    /// <summary>
    /// Tag text for the device minimum, parsed as US English in AssignRangeValues.
    /// </summary>
    private string strObjectNameMin = string.Empty;

    /// <summary>DTGAnalog PVMax Object Name(Tag)
    /// </summary>
    private string strObjectNameMax = string.Empty;

    /// <summary>DTGAnalog PVRange^LoLimitValue Object Name(Tag)
    /// </summary>
    private string strObjectNameLoLim = string.Empty;

    /// <summary>DTGAnalog PVRange^LoLoLimitValue Object Name(Tag)
    /// </summary>
    private string strObjectNameLoLoLim = string.Empty;

    /// <summary>DTGAnalog PVRange^HiLimitValue Object Name(Tag)
    /// </summary>
    private string strObjectNameHILim = string.Empty;

    /// <summary>DTGAnalog PVRange^HiHiLimitValue Object Name(Tag)
    /// </summary>
    private string strObjectNameHiHiLim = string.Empty;

    /// <summary>DTGAnalog PV Object Name(Tag)
    /// </summary>
    private string strObjectNameValue = string.Empty;

    /// <summary>DTGAnalog Value Display (Tag)
    /// </summary>
    private string strObjectNameDisplay = string.Empty;

    /// <summary>DTGAnalog Units Object Name (Tag)
    /// </summary>
    private string strObjectNameUnit = string.Empty;

    /// <summary>Temporary currect Low limit
    /// </summary>
    private string strLoValue = string.Empty;

    /// <summary>Temporary currect High limit
    /// </summary>
    private string strHiValue = string.Empty;

    /// <summary>Temporary currect Low Low limit
    /// </summary>
    private string strLoLoValue = string.Empty;

    /// <summary>Temporary currect Hi Hi limit
    /// </summary>
    private string strHiHiValue = string.Empty;

    /// <summary>Temporary currect value
    /// </summary>
    private string strValue = string.Empty;

    /// <summary>DTGAnalog Unit
    /// </summary>
    private string strUnit = string.Empty;

    /// <summary>DTGAnalog Zoom Minimum Range Value
    /// </summary>
    private string strZoomMinValue = string.Empty;

    /// <summary>DTGAnalog Zoom Maximum Range Value
    /// </summary>
    private string strZoomMaxValue = string.Empty;

    /// <summary>DTGAnalog Devicemin^Min value OPC Value
    /// </summary>
    private string strDevMinValue = "0";

    /// <summary>DTGAnalog Devicemax^Max value OPC Value
    /// </summary>
    private string strDevMaxValue = "100";

    /// <summary>Maximum Range for the DTGAnalog
    /// </summary>
    private double dblMaxRange = 100;

    /// <summary>Temporary Zoom maximum value
    /// </summary>
    private double dblTempMaxRange = 100;

    /// <summary>Temporary Zoom Minimum value
    /// </summary>
    private double dblTempMinRange = 0;

    /// <summary>LTU property value of the DTGAnalog
    /// </summary>
    private string strLTUvalue = string.Empty;

    /// <summary>DTGAnalog needle centre point
    /// </summary>
    private PointF ptNeedleCenter;

    /// <summary>DTGAnalog Value precision
    /// </summary>
    private int intPrecision = 1;

    /// <summary>DTGAnalog Start angle
    /// </summary>
    private float fltStartAngle;

    /// <summary>DTGAnalog End angle
    /// </summary>
    private float fltEndAngle;

    /// <summary>DTGAnalog BrushInner color
    /// </summary>
    private SolidBrush sbBrushInner;

    /// <summary>DTGAnalog Pen Outer Color
    /// </summary>
    private Pen penOuter;

    /// <summary>DTGAnalog Inner Color
    /// </summary>
    private Color cInner;

    /// <summary>DTGAnalog Outer Color
    /// </summary>
    private Color cOuter;

    /// <summary>DTGAnalog Border Color
    /// </summary>
    private Color cBorder;

    /// <summary>DTGAnalog Red Color
    /// </summary>
    private Color cRed;

    /// <summary>DTGAnalog Orange Color
    /// </summary>
    private Color cOrange;

    /// <summary>DTGAnalog Green Color
    /// </summary>
    private Color cGreen;

    /// <summary>DTGAnalog Pen Inner Color
    /// </summary>
    private Pen penInner;

    /// <summary>DTGAnalog Inner Rectangle
    /// </summary>
    private RectangleF rectInner;

    /// <summary>Value Of LoLo limit
    /// </summary>
    private double dblLoLo;

    /// <summary>Value Of Lo limit
    /// </summary>
    private double dblLo;

    /// <summary>Value Of Hi limit
    /// </summary>
    private double dblHi;

    /// <summary>Value Of HiHi limit
    /// </summary>
    private double dblHiHi;

    /// <summary>Minimum Range for the DTGAnalog
    /// </summary>
    private double dblMinRange;

    /// <summary>Operational Value of the Applet
    /// </summary>
    private double dblValue;

    /// <summary>Rectangle in which the DTGAnalog will be inscribe
    /// </summary>
    private RectangleF rectMain = new RectangleF();

    /// <summary>Drawing scale ratio
    /// </summary>
    private float fltDrawRatio = 1;

    /// <summary>Zoom Max Value
    /// </summary>
    private double dblZoomMaxRange;

    /// <summary>Zoom Min Value
    /// </summary>
    private double dblZoomMinRange;

    /// <summary>Limits arc sweep and start angles
    /// </summary>
    private float fltLimitsSweepAngle, fltLimitsStartAngle;

    /// <summary>Width of the drawing rectangle
    /// </summary>
    private float fltWidth;

    /// <summary>
    /// Half the outer gauge width, set on each paint by DrawLimitsAndDivisions and read by the
    /// later drawing helpers.
    /// </summary>
    private float fltRadius;
    /// <summary>
    /// Replaced each time a band is drawn.
    /// </summary>
    private Pen penLimits;
    /// <summary>
    /// Copied from the needle centre on each paint.
    /// </summary>
    private float fltCentrePointX;

    /// <summary>Centre point Y
    /// </summary>
    private float fltCentrePointY;

    /// <summary>Border Brush Colour
    /// </summary>
    private SolidBrush sbBr;

    /// <summary>
    /// Shared text position, overwritten by each drawing helper.
    /// </summary>
    private float fltXpoint;

    /// <summary>Text position Y
    /// </summary>
    private float fltYpoint;

    /// <summary>Scale factor of the values
    /// </summary>
    private float fltScaleFactor;

    /// <summary>Offset of the scale value text
    /// </summary>
    private float fltValuesSizeX;

    /// <summary>
    /// Limit icon brush
    /// </summary>
    private SolidBrush sbLimits;

    /// <summary>
    /// Holds the invalid Min/Max state
    /// </summary>
    internal bool blnInvalidMinMax = false;          // <Mantis Id : 0003673>

    /// <summary>
    /// hold values of the Scale in Array
    /// </summary>
    private string[] arrFormattedValue = null;              // <Mantis Id : 0003878>

    /// <summary>
    /// holds value of ScaleValue Repeatation
    /// </summary>
    private bool blnScaleRepeat = false;                    // <Mantis Id : 0003873>

    /// <summary>
    /// holds value of Warning Alarm condition True/False
    /// </summary>
    private bool blnWarningAlarm = false;

    /// <summary>
    /// holds value of Trip Alarm Condition True/False
    /// </summary>
    private bool blnTripAlarm = false;                      // <Mantis Id : 0003872>

    /// <summary>
    /// Zoom Form Reference
    /// </summary>
    private FormZoom fZoom = new FormZoom();

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private PictureBox picZoomOff;
    private PictureBox picZoomOn;
    private ToolTip toolTip;
    private string strToolTipTextID;
    /// <summary>
    /// Together with ConnectStatus, this gates the limit marks and coloured bands.
    /// </summary>
    private bool blVisibleLimit = true;
    private int intCycleTimeValue = 0;
    private bool blZoomState = false;
    private bool blConnectStatus = false;
    /// <summary>
    /// Null until Register. Parsing, formatting and the Value setter all read its culture.
    /// </summary>
    internal ClsDTGAnalog objClass = null;
    /// <summary>
    /// The Unit setter uses this without a null check.
    /// </summary>
    internal IResource objParent;
    /// <summary>
    /// Scratch value for the Value setter's parse.
    /// </summary>
    private double dblTemp;
    private string strVal;
    /// <summary>
    /// LCID 1033 is US English, used for parsing the tag texts in AssignRangeValues.
    /// </summary>
    private CultureInfo objEngCulture = new CultureInfo(1033);

    internal static DTGDebuggerHelper objDebugger = DTGDebuggerHelper.GetInstance;

    internal delegate void SetAnalogBaseBoolValue(bool value);

    internal delegate void SetAnalogBaseStringValue(string valueString);

    #endregion

    #region Event Handlers

    #region Update PV Lo value

    /// <summary>
    /// Update the PV Lo value
    /// </summary>
    /// <param name="valueLo">PV Lo value</param>
    internal void UpdateLoValue(string valueLo)
    {
      this.LOValue = valueLo;
    }

    #endregion

    #region Update PV Lo Lo value

    /// <summary>
    /// Update the PV Lo Lo value
    /// </summary>
    /// <param name="valueLoLo">PV Lo Lo value</param>
    internal void UpdateLoLoValue(string valueLoLo)
    {
      LoLoValue = valueLoLo;
    }

    #endregion

    #region Update PV Hi value

    /// <summary>
    /// Update the PV Hi value
    /// </summary>
    /// <param name="valueHi">PV Hi value</param>
    internal void UpdateHiValue(string valueHi)
    {
      HIValue = valueHi;
    }

    #endregion

    #region Update PV Hi Hi value

    /// <summary>
    /// Update the PV Hi Hi value
    /// </summary>
    /// <param name="valueHiHi">PV Hi Hi value</param>
    internal void UpdateHiHiValue(string valueHiHi)
    {
      HiHiValue = valueHiHi;
    }

    #endregion

    #region Update PV value

    /// <summary>
    /// Update the PV value
    /// </summary>
    /// <param name="valueString">PV value</param>
    internal void UpdateValue(string valueString)
    {
      Value = valueString;
    }

    #endregion

    #region Update PV Unit value

    /// <summary>
    /// Update the PV UnitValue
    /// </summary>
    /// <param name="valueUnit">PV Unit value</param>
    internal void UpdateUnit(string valueUnit)
    {
      Unit = valueUnit;
    }

    #endregion

    #region Update PV DevMaxValue

    /// <summary>
    /// Update the PV Max value
    /// </summary>
    /// <param name="valueDevMax">PV Max value</param>
    internal void UpdateDevMaxValue(string valueDevMax)
    {
      DevMaxValue = valueDevMax;
    }

    #endregion

    #region Update PV DevMinValue

    /// <summary>
    /// Update the PV Min value
    /// </summary>
    /// <param name="valueDevMin">PV Min value</param>
    internal void UpdateDevMinValue(string valueDevMin)
    {
      DevMinValue = valueDevMin;
    }

    #endregion

    #region Update PV ConnectStatus

    /// <summary>
    /// Update the connect status
    /// </summary>
    /// <param name="valueConnectStatus">connect status value</param>
    internal void UpdateConnectStatus(bool valueConnectStatus)
    {
      this.ConnectStatus = valueConnectStatus;
    }

    #endregion

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the DTGAnalog class
    /// </summary>
    public DTGAnalogBase()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Update the drawing based upon the control size
      SetStyle(ControlStyles.ResizeRedraw, true);

      // With double buffering, all painting in WM_PAINT and UserPaint, the Refresh after each
      // property change repaints without flicker.
      SetStyle(ControlStyles.DoubleBuffer, true);
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.UserPaint, true);
      // Set up default colors
      BackColor = Color.FromArgb(240, 240, 240);
      // Red marks trip limits and bands, orange marks warning ones, and green marks the band
      // between them.
      cRed = Color.FromArgb(255, 0, 0);
      cOrange = Color.FromArgb(255, 153, 0);
      cGreen = Color.FromArgb(0, 255, 0);
      cBorder = Color.FromArgb(51, 51, 51);
      cInner = Color.FromArgb(234, 234, 234);
      cOuter = Color.FromArgb(221, 221, 221);
      sbBrushInner = new SolidBrush(Color.FromArgb(100, Color.Black));
      penInner = new Pen(sbBrushInner, 2f);
      penOuter = new Pen(cBorder, 2f);

      // The scale sweeps 270 degrees clockwise from lower left, through the top, to lower right.
      fltStartAngle = START_ANGLE;
      fltEndAngle = END_ANGLE;

      // Push the zoom off picture to the back
      picZoomOff.SendToBack();
    }

    #endregion

    #region Public Properties

    #region Visible Limits

    /// <summary>
    /// Sets the DTGAnalog through the local control property browser
    /// Gets, Sets HAOVisiblelimlts property
    /// </summary>
    [Category("DTG-Analog")]
    [Description("AnaLog")]
    [Browsable(true)]
    public bool VisibleLimit
    {
      get
      {
        return blVisibleLimit;
      }

      set
      {
        blVisibleLimit = value;
      }
    }

    #endregion

    #region ZoomPVMin

    /// <summary>
    /// Sets the DTGAnalog
    /// Gets, Sets ZoomMinValue property
    /// </summary>
    [Browsable(true)]
    [Description("AnaLog-String")]
    [Category("DTG-Analog")]
    public string ZoomMinValue
    {
      get
      {
        return strZoomMinValue;
      }

      set
      {
        // Null or empty input is ignored, keeping the last zoom value.
        if (!string.IsNullOrEmpty(value))
        {
          strZoomMinValue = value;
          this.Refresh();
        }
      }
    }

    #endregion

    #region ZoomPVMax

    /// <summary>
    /// Sets the DTGAnalog PVMax
    /// Gets, Sets ZoomMaxValue property
    /// </summary>
    [Description("AnaLog-String")]
    [Browsable(true)]
    [Category("DTG-Analog")]
    public string ZoomMaxValue
    {
      get
      {
        return strZoomMaxValue;
      }

      set
      {
        // Null or empty input is ignored, keeping the last zoom value.
        if (!string.IsNullOrEmpty(value))
        {
          strZoomMaxValue = value;
          this.Refresh();
        }
      }
    }

    #endregion

    #region DevMin

    /// <summary>
    /// Sets the DTGAnalog Devicemin
    /// Gets, Sets DevMinValue property
    /// </summary>
    [Description("AnaLog-String")]
    [Browsable(false)]
    [Category("DTG-Analog")]
    public string DevMinValue
    {
      get
      {
        return strDevMinValue;
      }

      set
      {
        // Parsed on each paint with the current culture; a value above DevMaxValue is swapped into
        // order and flagged.
        strDevMinValue = value;           //Result selected from Database during runtime
        this.Refresh();
      }
    }

    #endregion

    #region LoValue

    /// <summary>
    /// Sets the DTGAnalog PVRange^LoLimitValue
    /// Gets, Sets LOValue property
    /// </summary>
    [Description("AnaLog-String")]
    [Browsable(false)]
    [Category("DTG-Analog")]
    public string LOValue
    {
      get
      {
        return strLoValue;
      }

      set
      {
        // Limit strings are only stored here; they are parsed on each paint, and text that fails
        // to parse counts as 0.
        strLoValue = value;
        this.Refresh();
      }
    }

    #endregion

    #region HiValue

    /// <summary>
    /// Sets the PVRange^HiLimitValue
    /// Gets, Sets HIValue property
    /// </summary>
    [Browsable(false)]
    [Description("AnaLog-String")]
    [Category("DTG-Analog")]
    public string HIValue
    {
      get
      {
        return strHiValue;
      }

      set
      {
        strHiValue = value;
        this.Refresh();
      }
    }

    #endregion

    #region LoLoValue

    /// <summary>
    /// Sets the DTGAnalog PVRange^LoLoLimitValue
    /// Gets, Sets LoLoValue property
    /// </summary>
    [Browsable(false)]
    [Description("AnaLog-String")]
    [Category("DTG-Analog")]
    public string LoLoValue
    {
      get
      {
        return strLoLoValue;
      }

      set
      {
        strLoLoValue = value;
        this.Refresh();
      }
    }

    #endregion

    #region HiHiValue

    /// <summary>
    /// Sets the DTGAnalog PVRange^HiHiLimitValue
    /// Gets, Sets HiHiValue property
    /// </summary>
    [Description("AnaLog-String")]
    [Browsable(false)]
    [Category("DTG-Analog")]
    public string HiHiValue
    {
      get
      {
        return strHiHiValue;
      }

      set
      {
        strHiHiValue = value;
        this.Refresh();
      }
    }

    #endregion

    #region UnitValue

    /// <summary>
    /// Sets the DTGAnalog PV.UnitValue
    /// Gets, Sets Unit property
    /// </summary>
    [Description("AnaLog-String")]
    [Browsable(false)]
    [Category("DTG-Analog")]
    public string Unit
    {
      get
      {
        return strUnit;
      }

      set
      {
        strUnit = value;
        // NUL characters are trimmed from both ends.
        strUnit = strUnit.Trim('\0');     //Result selected from Database during runtime
        if (!string.IsNullOrEmpty(strUnit))
        {
          // The unit text is treated as a resource ID, so objParent must be set. Nothing repaints
          // here; the new unit shows on the next paint.
          strUnit = objParent.GetTextFromResource(strUnit);
        }
      }
    }

    #endregion

    #region Value

    /// <summary>
    /// Sets the DTGAnalog PV
    /// Gets, Sets Value property
    /// </summary>
    [Category("DTG-Analog")]
    [Description("AnaLog-String")]
    [Browsable(false)]
    public string Value
    {
      get
      {
        return strValue;
      }

      set
      {
        // Ignored entirely until Register has created objClass.
        if (objClass != null)
        {
          if (double.TryParse(value, NumberStyles.Any, objClass.objCurrentCultureInfo, out dblTemp))
          {
            // The parsed number is written back in the current culture so UpdateValues can parse
            // it again.
            strValue = dblTemp.ToString(objClass.objCurrentCultureInfo);
            this.Refresh();
          }
          else
          {
            // "-/-" marks an unparsable value: DrawNeedle shows "?" for it and no band is drawn.
            // This branch does not repaint.
            strValue = "-/-";
          }
        }
      }
    }

    #endregion

    #region Tool TIp ID

    /// <summary>
    /// Sets the DTGAnalog Tool Tips
    ///  Gets, Sets ToolTipTextID property
    /// </summary>
    [Category("DTG-Analog")]
    [Browsable(true)]
    [Description("AnaLog-String")]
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

    #endregion Tool TIp ID

    #region PV Name

    /// <summary>
    /// Sets the DTGAnalog PV Object Name(Tag)
    /// Gets, Sets ObjectNameValue property
    /// </summary>
    [Description("AnaLog-String")]
    [Category("DTG-Analog")]
    [Browsable(true)]
    public string ObjectNameValue
    {
      get { return strObjectNameValue; }
      set { strObjectNameValue = value; this.Refresh(); }
    }

    #endregion

    #region Value Display Name

    /// <summary>
    /// Sets the DTGAnalog Value Display (Tag)
    /// Gets, Sets ObjectNameDisplay property
    /// </summary>
    [Category("DTG-Analog")]
    [Browsable(true)]
    [Description("AnaLog-String")]
    public string ObjectNameDisplay
    {
      get
      {
        return strObjectNameDisplay;
      }

      set
      {
        strObjectNameDisplay = value;
        this.Refresh();
      }
    }

    #endregion

    #region Unit Name

    /// <summary>
    /// Sets the DTGAnalog Unit Objects
    /// Gets, Sets ObjectNameUnit property
    /// </summary>
    [Description("AnaLog-String")]
    [Browsable(true)]
    [Category("DTG-Analog")]
    public string ObjectNameUnit
    {
      get { return strObjectNameUnit; }
      set { strObjectNameUnit = value; }
    }

    #endregion

    #region Cycletime

    /// <summary>
    /// Sets the DTGAnalog Cycletime
    /// Gets, Sets CycleTimeValue property
    /// </summary>
    [Description("AnaLog-int")]
    [Browsable(true)]
    [Category("DTG-Analog")]
    public int CycleTimeValue
    {
      get { return intCycleTimeValue; }
      set
      {
        // Zero and negative values are ignored.
        if (value > 0)
        {
          intCycleTimeValue = value;
        }
      }
    }

    #endregion Cycletime

    #region ObjectNameMin

    /// <summary>
    /// Sets the DTGAnalog PVMin
    /// Gets, Sets ObjectNameMin property
    /// </summary>
    [Browsable(true)]
    [Category("DTG-Analog")]
    [Description("AnaLog-String")]
    public string ObjectNameMin
    {
      get
      {
        return strObjectNameMin;
      }

      set
      {
        strObjectNameMin = value;
      }
    }

    #endregion

    #region ObjectNameMax

    /// <summary>
    /// Sets the DTGAnalog PVMax
    /// Gets, Sets ObjectNameMax property
    /// </summary>
    [Description("AnaLog-String")]
    [Category("DTG-Analog")]
    [Browsable(true)]
    public string ObjectNameMax
    {
      get
      {
        return strObjectNameMax;
      }

      set
      {
        strObjectNameMax = value;
      }
    }

    #endregion

    #region ObjectNameLoLim

    /// <summary>
    /// Sets the DTGAnalog PVRange^LoLimitValue
    /// Gets, Sets ObjectNameLoLim property
    /// </summary>
    [Description("AnaLog-String")]
    [Browsable(true)]
    [Category("DTG-Analog")]
    public string ObjectNameLoLim
    {
      get
      {
        return strObjectNameLoLim;
      }

      set
      {
        strObjectNameLoLim = value;
      }
    }

    #endregion

    #region ObjectNameLoLoLim

    /// <summary>
    /// Sets the DTGAnalog PVRange^LoLoLimitValue
    /// Gets, Sets ObjectNameLoLoLim property
    /// </summary>
    [Browsable(true)]
    [Description("AnaLog-String")]
    [Category("DTG-Analog")]
    public string ObjectNameLoLoLim
    {
      get
      {
        return strObjectNameLoLoLim;
      }

      set
      {
        strObjectNameLoLoLim = value;
      }
    }

    #endregion

    #region ObjectNameHILim

    /// <summary>
    /// Sets the DTGAnalog PVRange^HiLimitValue
    /// Gets, Sets ObjectNameHILim property
    /// </summary>
    [Description("AnaLog-String")]
    [Browsable(true)]
    [Category("DTG-Analog")]
    public string ObjectNameHiLim
    {
      get
      {
        return strObjectNameHILim;
      }

      set
      {
        strObjectNameHILim = value;
      }
    }

    #endregion

    #region ObjectNameHiHiLim

    /// <summary>
    /// Sets the DTGAnalog PVRange^HiHiLimitValue
    /// Gets, Sets ObjectNameHiHiLim property
    /// </summary>
    [Category("DTG-Analog")]
    [Browsable(true)]
    [Description("AnaLog-String")]
    public string ObjectNameHiHiLim
    {
      get
      {
        return strObjectNameHiHiLim;
      }

      set
      {
        strObjectNameHiHiLim = value;
      }
    }

    #endregion

    #region DevMaxValue

    /// <summary>
    /// Sets the DTGAnalog Devicemax
    /// Gets, Sets DevMaxValue property
    /// </summary>
    [Description("AnaLog-String")]
    [Category("DTG-Analog")]
    [Browsable(false)]
    public string DevMaxValue
    {
      get
      {
        return strDevMaxValue;
      }

      set
      {
        strDevMaxValue = value;          //Result selected from Database during runtime
        this.Refresh();
      }
    }

    #endregion

    #region ConnectStatus

    /// <summary>
    /// Sets the DTGAnalog connect status
    /// Gets, Sets ConnectStatus property
    /// </summary>
    [Category("DTG-Analog")]
    [Description("AnaLog")]
    [Browsable(false)]
    internal bool ConnectStatus
    {
      get { return blConnectStatus; }
      set { blConnectStatus = value; }
    }

    #endregion

    #region Zoomstate

    /// <summary>
    /// Sets the DTGAnalog PV zoom state
    /// Gets, Sets ZoomState property
    /// </summary>
    [Browsable(false)]
    [Description("AnaLog")]
    [Category("DTG-Analog")]
    internal bool ZoomState
    {
      get { return blZoomState; }
      set
      {
        blZoomState = value;
        // Entering zoom reads the dialog values first. The two icons share one spot, so only one
        // is made visible.
        if (blZoomState)
        {
          CalculateZoom();
          picZoomOn.Visible = false;
          picZoomOff.Visible = true;
        }
        else
        {
          picZoomOn.Visible = true;
          picZoomOff.Visible = false;
        }
      }
    }
    #endregion

    #region Precision

    /// <summary>
    /// Sets the DTGAnalog PV Precision
    /// Gets, Sets Precision property
    /// </summary>
    [Description("Precision of the values")]
    [Browsable(true)]
    [Category("DTG-Analog")]
    public int Precision
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    #endregion

    #endregion

    #region Public Functions

    /// <summary>
    /// Implementation for Interface Method - Register
    /// </summary>
    /// <param name="clsAppletItemManager">Constant IAppletItemManager reference</param>
    /// <returns>Returns the Status of the Method(Success/failure)</returns>
    public GeneralCodes Register(IAppletItemManager clsAppletItemManager)
    {
      GeneralCodes enuGeneralCodes = GeneralCodes.E_FAIL;
      // A second Register first hands the new manager to the old ClsDTGAnalog and unregisters it,
      // so only one registration stays active.
      if (objClass != null)
      {
        objClass.SetAppletItem(clsAppletItemManager);
        UnRegister();
      }

      // The control reference and label text are set before RegisterControlItem.
      objClass = new ClsDTGAnalog();
      objClass.SetControlRef = this;
      objClass.SetLabelTextValue(strLTUvalue);
      enuGeneralCodes = objClass.RegisterControlItem(clsAppletItemManager);
      return enuGeneralCodes;
    }

    /// <summary>
    /// Implementation for Interface Method - UnRegister
    /// </summary>
    /// <returns>Returns the Status of the Method(Success/failure)</returns>
    public GeneralCodes UnRegister()
    {
      GeneralCodes enuGeneralCodes = GeneralCodes.E_FAIL;
      if (objClass != null)
      {
        enuGeneralCodes = objClass.UnRegisterControlItem();

        objClass = null;
      }
      // The connection is cleared even when nothing was registered, which hides the limit marks on
      // the next unzoomed paint.
      ConnectStatus = false;

      return enuGeneralCodes;
    }

    /// <summary>
    /// Implementation of the LoadResString method
    /// </summary>
    /// <param name="resourceName">nt the Language Text ID</param>
    /// <returns>Returns language specific text</returns>
    public string LoadResString(string resourceName)
    {
      string strText = string.Empty;

      try
      {
        // Returns empty when there is no parent or no ID. A NullReferenceException from the lookup
        // is traced and also gives empty.
        if ((objParent != null) && (resourceName != null))
        {
          strText = objParent.GetTextFromResource(resourceName);
        }
      }
      catch (NullReferenceException nullRefException)
      {
        DTGAnalogBase.objDebugger.DTGTraceMessage(this.Name, Severity.Debug, nullRefException.Message + nullRefException.StackTrace);
      }
      return strText;
    }

    /// <summary>
    /// Loads the inner label
    /// </summary>
    /// <param name="value">sets the inner label</param>
    internal void SetLabelTextValue(string value)
    {
      strLTUvalue = value;
    }

    #endregion

    #region Drawing Methods

    /// <summary>
    /// Draws the Body
    /// </summary>
    /// <param name="gr">Gr reference</param>
    private void DrawBody(Graphics gr, RectangleF rc)
    {
      // Both gradient colours are the same, so the brush fills a flat colour.
      LinearGradientBrush lgbOut = new LinearGradientBrush(rc, cOuter, cOuter,
            90f);

      if (gr != null)
      {
        gr.FillEllipse(lgbOut, rc);
        gr.DrawEllipse(penOuter, rc);
      }

      // Draw Inner DTGAnalog
      LinearGradientBrush lgbIn;
      // The inner face is inset 4 × fltDrawRatio on each side, which is 8.5 px at ratio 2.125.
      RectangleF rcTemp = rc;
      rcTemp.X += (INNER_RECT_AXIS_FACTOR * fltDrawRatio);
      rcTemp.Y += (INNER_RECT_AXIS_FACTOR * fltDrawRatio);
      rcTemp.Width -= (INNER_RECT_SIZE_FACTOR * fltDrawRatio);
      rcTemp.Height -= (INNER_RECT_SIZE_FACTOR * fltDrawRatio);

      lgbIn = new LinearGradientBrush(rcTemp, cInner, cInner,
             90f);
      // rectInner is stored even without a Graphics, because DrawNeedle takes its length from this
      // rectangle.
      rectInner = rcTemp;
      if (gr != null)
      {
        gr.FillEllipse(lgbIn, rcTemp);

        gr.DrawEllipse(penInner, rcTemp);
      }
    }

    /// <summary>
    /// Draws te Limits
    /// </summary>
    /// <param name="gr">Gr reference</param>
    /// <param name="rc">rc Rectangle</param>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    [SuppressMessage("Microsoft.Security", "CA2102:CatchNonClsCompliantExceptionsInGeneralHandlers")]
    private void DrawLimitsAndDivisions(Graphics gr, RectangleF rc)
    {
      float fltAngleSteps, fltAngle;
      const float STEPS_SCALE_COUNT = 10f;              // <mantis id : 0004132>
      const float DEV_MIN_MAX_VALUE_LO_HI = 11;         // <mantis id : 0004132>
      const float ZOOM_N_WAIT_VALUE_LO_HI = 10;         // <mantis id : 0004132>

      UpdateValues();

      fltCentrePointX = ptNeedleCenter.X;
      fltCentrePointY = ptNeedleCenter.Y;
      fltWidth = rc.Width;
      // One small step is 270 degrees over 10 × 10 divisions, which is 2.7 degrees, the same as
      // ANGLE_WIDTH. Ten small steps make one 27-degree large step.
      fltAngleSteps = GetRadian((END_ANGLE - START_ANGLE) / ((DEV_MIN_MAX_VALUE_LO_HI - 1) * STEPS_SCALE_COUNT));
      fltAngle = GetRadian(START_ANGLE);

      fltRadius = fltWidth / 2;

      double dblMin = dblMinRange;

      // fltScaleFactor is 100 / (max - min), so ANGLE_WIDTH × fltScaleFactor is degrees per
      // engineering unit. A range of 0 to 200 gives 0.5, which is 1.35 degrees per unit, so a
      // limit of 20 lands at 135 + 27 = 162 degrees, on the second large tick.
      fltScaleFactor = STEPS_SCALE_COUNT / (float)((dblMaxRange - dblMinRange) / STEPS_SCALE_COUNT);
      sbBr = new SolidBrush(cBorder);
      GraphicsPath path1 = new GraphicsPath();
      Pen pn = new Pen(sbBr, 1f);

      float fltRange = (float)((dblMaxRange - dblMinRange) / STEPS_SCALE_COUNT);
      PointF pt = new PointF(0f, 0f);
      PointF pt1 = new PointF(0f, 0f);

      // An invalid range draws only its message; limit marks and bands are skipped. Units, end
      // ticks and end labels still follow below.
      if (blnInvalidMinMax)
      {
        DrawInvalidMinMax(gr);              // <Mantis Id : 0003673>
      }
      else
      {
        // In zoom state the alarm flags are not recomputed. The limit marks and band colours keep
        // the flags from the last unzoomed paint, and only the marks that fall inside the zoom
        // range are drawn below.
        if (!blZoomState)
        {
          blnWarningAlarm = false;
          blnTripAlarm = false;

          // Check if we need to display any limits (both levels)
          if (dblMinRange < dblLoLo && dblLoLo < dblLo && dblLo < dblHi && dblHi < dblHiHi && dblHiHi < dblMaxRange && blConnectStatus && blVisibleLimit)       // <mantis id : 0004132>
          {
            blnWarningAlarm = true;
            blnTripAlarm = true;
          }
          else if (dblMinRange < dblLoLo && dblLoLo < dblHiHi && dblHiHi < dblMaxRange && blConnectStatus && blVisibleLimit)
          {
            blnTripAlarm = true;
          }
          else if (dblMinRange < dblLo && dblLo < dblHi && dblHi < dblMaxRange && blConnectStatus && blVisibleLimit)
          {
            // Display warning limits
            blnWarningAlarm = true;
          }
        }

        if (blnWarningAlarm && blnTripAlarm)
        {
          // Display trip limits
          if (dblMinRange <= dblLoLo && dblMaxRange >= dblLoLo)
          {
            DrawLimitIcon(gr, cRed, dblLoLo);
          }

          if (dblMinRange <= dblLo && dblMaxRange >= dblLo)
          {
            DrawLimitIcon(gr, cOrange, dblLo);
          }

          if (dblMinRange <= dblHi && dblMaxRange >= dblHi)
          {
            DrawLimitIcon(gr, cOrange, dblHi);
          }

          if (dblMinRange <= dblHiHi && dblMaxRange >= dblHiHi)
          {
            DrawLimitIcon(gr, cRed, dblHiHi);
          }
        }
        else if (blnWarningAlarm)
        {
          // Display warning limits
          if (dblMinRange <= dblLo && dblMaxRange >= dblLo)
          {
            DrawLimitIcon(gr, cOrange, dblLo);
          }

          if (dblMinRange <= dblHi && dblMaxRange >= dblHi)
          {
            DrawLimitIcon(gr, cOrange, dblHi);
          }
        }
        else if (blnTripAlarm)
        {
          // Display trip limits
          if (dblMinRange <= dblLoLo && dblMaxRange >= dblLoLo)
          {
            DrawLimitIcon(gr, cRed, dblLoLo);
          }

          if (dblMinRange <= dblHiHi && dblMaxRange >= dblHiHi)
          {
            DrawLimitIcon(gr, cRed, dblHiHi);
          }
        }

        // The coloured band is drawn only for a parsed value inside the range; "-/-" is the marker
        // the Value setter stores for unparsable input. rc is a copy, so shrinking it by
        // fltDrawRatio + fltDrawRatio / 0.9 per side puts the band inside the rim without moving
        // the ticks. That is about 4.5 px at ratio 2.125, and the tick radius was taken from rc
        // before this.
        if (!strValue.Equals("-/-") && (dblMinRange <= dblValue) && (dblValue <= dblMaxRange))
        {
          rc.Inflate(-fltDrawRatio - (fltDrawRatio / 0.9f), -fltDrawRatio - (fltDrawRatio / 0.9f));
          // Only the band that holds the value is painted. LoLo is tested before Lo and HiHi
          // before Hi, so a value at or below LoLo gets the red band rather than the orange one. A
          // value exactly on a limit counts as the outer band.
          if (blnTripAlarm && blnWarningAlarm)
          {
            if ((dblValue <= dblLoLo) && (dblValue >= dblMinRange))
            {
              DrawMin_LoLo(gr, rc);
            }
            else if (dblValue <= dblLo)
            {
              DrawLoLo_Lo(gr, rc);
            }
            else if ((dblValue >= dblHiHi) && (dblValue <= dblMaxRange))
            {
              DrawHiHi_Max(gr, rc);
            }
            else if (dblValue >= dblHi)
            {
              DrawHi_HiHi(gr, rc);
            }
            else
            {
              // normal case
              DrawLo_Hi(gr, rc);
            }
          }
          else if (blnTripAlarm)
          {
            if ((dblValue <= dblLoLo) && (dblValue >= dblMinRange))
            {
              DrawMin_LoLo(gr, rc);
            }
            else if ((dblValue >= dblHiHi) && (dblValue <= dblMaxRange))
            {
              DrawHiHi_Max(gr, rc);
            }
            else
            {
              // normal case
              DrawLoLo_HiHi(gr, rc);
            }
          }
          else if (blnWarningAlarm)
          {
            if ((dblValue <= dblLo) && (dblValue >= dblMinRange))
            {
              DrawMin_Lo(gr, rc);
            }
            else if ((dblValue >= dblHi) && (dblValue <= dblMaxRange))
            {
              DrawHi_Max(gr, rc);
            }
            else
            {
              // normal case
              DrawLo_Hi(gr, rc);
            }
          }
        }
      }
      DrawUnits(gr, strUnit);
      Font fnt = new Font("Microsoft Sans Serif", 3 * fltDrawRatio);

      // calculate precision
      CalculatePrecision();

      // Calculating steps to be displayed in the Analog using Dev Min and Dev Max
      GetScaleValues(fltRange);

      // CalculatePrecision has to run before GetScaleValues, because every label is formatted with
      // intPrecision. The loop then draws 11 large ticks at 135, 162, … 405 degrees, each one a
      // thirteenth of the rim width long.
      for (int intCnt = 0; intCnt < DEV_MIN_MAX_VALUE_LO_HI; intCnt++)
      {
        strVal = string.Empty;

        pt.X = (float)(fltCentrePointX + (fltRadius * System.Math.Cos(fltAngle)));
        pt.Y = (float)(fltCentrePointY + (fltRadius * System.Math.Sin(fltAngle)));
        pt1.X = (float)(fltCentrePointX + ((fltRadius - (fltWidth / LARGE_STEP_FACTOR)) * System.Math.Cos(fltAngle)));
        pt1.Y = (float)(fltCentrePointY + ((fltRadius - (fltWidth / LARGE_STEP_FACTOR)) * System.Math.Sin(fltAngle)));

        // With an invalid range only the two end ticks are drawn.
        if (!blnInvalidMinMax)
        {
          gr.DrawLine(pn, pt, pt1);
        }
        else if (intCnt == 0 || intCnt == SMALL_STEPS)
        {
          gr.DrawLine(pn, pt, pt1);
        }

        // This is false only in zoom state when the zoom maximum is below the zoom minimum,
        // because UpdateValues swaps only the device range into order. In that case no labels are
        // written.
        if ((dblMaxRange >= dblMinRange))
        {
          // When two neighbouring labels format to the same text, only min, max and the middle
          // label are written, with 5 more characters allowed. The middle label is skipped when
          // max is 0 or when min equals half of max.
          if (blnScaleRepeat)
          {
            if (intCnt == 0)                    // displaying Dev Min Max in Case of Id-16
            {
              strVal = FormatDisplayValue(dblMinRange, VALUE_MAX_SIZE + 5);
            }
            else if (intCnt == SMALL_STEPS)
            {
              strVal = FormatDisplayValue(dblMaxRange, VALUE_MAX_SIZE + 5);
            }
            else if (intCnt == 5 && dblMaxRange != (dblMaxRange / 2) && dblMinRange != (dblMaxRange / 2))
            {
              // displaying Dev Min + (Dev max - Dev Min)/2 places in "sensor type-10" in exceptional cases
              strVal = FormatDisplayValue(((dblMinRange) + (fltRange * intCnt)), VALUE_MAX_SIZE + 5);
            }
          }
          else
          {
            // arrFormattedValue was just filled by GetScaleValues with one entry per large tick.
            strVal = arrFormattedValue[intCnt];
          }

          CalculateValuePositionAndSize(strVal);
          // Longer labels are pulled further in from the rim by fltValuesSizeX so they stay clear
          // of the ticks. The vertical pull is a fixed 10 × fltDrawRatio.
          float fltValueX = (float)(fltCentrePointX + ((fltRadius - (fltValuesSizeX * fltDrawRatio)) * System.Math.Cos(fltAngle)));
          float fltValueY = (float)(fltCentrePointY + ((fltRadius - (ZOOM_N_WAIT_VALUE_LO_HI * fltDrawRatio)) * System.Math.Sin(fltAngle)));

          // Index 5 is the top label at 270 degrees and sits at 8.8 × fltDrawRatio. Its neighbours
          // at 243 and 297 degrees use 10.2, which keeps the three top labels apart.
          if (intCnt == 5)             // To Place Zero value in proper place
          {
            fltValueY = (float)(fltCentrePointX + ((fltRadius - (8.8f * fltDrawRatio)) * System.Math.Sin(fltAngle)));
          }

          if (intCnt == 4 || intCnt == 6)               // Shifting 3rd & 7th values in the Scale
          {
            fltValueY = (float)(fltCentrePointX + ((fltRadius - (10.2f * fltDrawRatio)) * System.Math.Sin(fltAngle)));
          }

          SizeF stValSizes = gr.MeasureString(strVal, fnt);
          if (!string.IsNullOrEmpty(strVal))
          {
            if (!blnInvalidMinMax)
            {
              gr.DrawString(strVal, fnt, sbBr, fltValueX - (stValSizes.Width * SIZE_FACTOR), fltValueY - (stValSizes.Height * SIZE_FACTOR));
            }
            else if (blnInvalidMinMax)          //Displaying Measuring Range of the Analog only when DevMin,Max values are 0
            {
              if (intCnt == 0 || intCnt == SMALL_STEPS)             // Displaying Scale Ranges "0" and "100" only
              {
                gr.DrawString(strVal, fnt, sbBr, fltValueX - (stValSizes.Width * SIZE_FACTOR), fltValueY - (stValSizes.Height * SIZE_FACTOR));
              }
            }
          }

          dblMin += (dblMaxRange - dblMinRange) / (DEV_MIN_MAX_VALUE_LO_HI - 1);
        }

        // The last tick is at 405 degrees; breaking here keeps the small-step loop from drawing
        // past the end of the scale.
        if (intCnt == DEV_MIN_MAX_VALUE_LO_HI - 1)
        {
          break;
        }

        // If divisions are 0, avoid division by zero...
        if (DEV_MIN_MAX_VALUE_LO_HI <= 0)
        {
          fltAngle += fltAngleSteps;
          continue;
        }

        // Draw small steps (fractional part)
        for (int j = 1; j <= STEPS_SCALE_COUNT; j++)                    // <mantis id : 0004132>
        {
          // Each pass advances 2.7 degrees. Only the middle step (j == 5, 13.5 degrees past the
          // large tick) gets a short tick, one twenty-second of the rim width long.
          fltAngle += fltAngleSteps;

          if (j == 5)
          {
            pt.X = (float)(fltCentrePointX + (fltRadius * System.Math.Cos(fltAngle)));
            pt.Y = (float)(fltCentrePointY + (fltRadius * System.Math.Sin(fltAngle)));
            pt1.X = (float)(fltCentrePointX + ((fltRadius - (fltWidth / SMALL_STEP_FACTOR)) * System.Math.Cos(fltAngle)));
            pt1.Y = (float)(fltCentrePointY + ((fltRadius - (fltWidth / SMALL_STEP_FACTOR)) * System.Math.Sin(fltAngle)));

            if (!blnInvalidMinMax)
            {
              gr.DrawLine(pn, pt, pt1);
            }
          }
        }
      }
      gr.FillPath(sbBr, path1);
    }

    /// <summary>
    /// Calculates the precision
    /// </summary>
    private void CalculatePrecision()
    {
      // Precision comes from a tenth of the range, so 0 to 25 gives "2.5" and one decimal. Float
      // formatting writes very small steps in exponent form, such as "1E-05", and the exponent
      // digits with the sign removed become the precision, here 5.
      float fltRange = (float)((dblMaxRange - dblMinRange) / 10f);
      string strRange = fltRange.ToString(CultureInfo.InvariantCulture);
      if (strRange.Contains("E"))
      {
        string[] strExpSplit;
        strExpSplit = strRange.Split('E');

        if (strRange.IndexOf('+') != -1)
        {
          strExpSplit[1] = strExpSplit[1].Remove(0, 1);
        }
        else if (strRange.IndexOf('-') != -1)
        {
          strExpSplit[1] = strExpSplit[1].Remove(0, 1);
        }

        intPrecision = System.Convert.ToInt32(strExpSplit[1].ToString(objClass.objCurrentCultureInfo), objClass.objCurrentCultureInfo);
      }
      else if (strRange.IndexOf('.') > 0)
      {
        intPrecision = strRange.Length - strRange.IndexOf('.') - 1;
      }
      else
      {
        intPrecision = 0;
      }

      // Find precision based on Max and Min values
      int intMaxRangePrecision = 0;
      int intMinRangePrecision = 0;
      string strMaxRange = System.Convert.ToString(dblMaxRange, CultureInfo.InvariantCulture);
      string strMinRange = System.Convert.ToString(dblMinRange, CultureInfo.InvariantCulture);
      // The precision is then raised to the decimals written in min or max. A range of 0.125 to
      // 10.125 has a step of "1", which needs no decimals, but it still gets three.
      if (strMaxRange.IndexOf('.') > 0)
      {
        intMaxRangePrecision = strMaxRange.Length - strMaxRange.IndexOf('.') - 1;
      }

      if (strMinRange.IndexOf('.') > 0)
      {
        intMinRangePrecision = strMinRange.Length - strMinRange.IndexOf('.') - 1;
      }

      // Reassign intPrecision if other precisions are higher than current intPrecision
      if (intMaxRangePrecision > intPrecision)
      {
        intPrecision = intMaxRangePrecision;
      }

      if (intMinRangePrecision > intPrecision)
      {
        intPrecision = intMinRangePrecision;
      }
    }

    /// <summary>
    /// Calculting Analog scale steps
    /// </summary>
    /// <param name="scaleDivision">The scale division factor</param>
    private void GetScaleValues(float scaleDivision)            // <Mantis Id : 0003878>
    {
      double dblVal = 0;
      blnScaleRepeat = false;                       // <Mantis Id : 0003873>
      string strPrevValue = string.Empty;

      arrFormattedValue = new string[LARGE_STEPS];

      for (int intLoopIndex = 0; intLoopIndex < LARGE_STEPS; intLoopIndex++)
      {
        // scaleDivision is a float, so intermediate labels can carry rounding. The first and last
        // labels use the exact min and max instead.
        dblVal = dblMinRange + (scaleDivision * intLoopIndex);          // calculating the Scale Ranges Between Dev Min and Dev Max
        string strCurrValue = string.Empty;
        if (intLoopIndex == 0)
        {
          strCurrValue = FormatDisplayValue(dblMinRange, VALUE_MAX_SIZE);                // Assigning Dev Min Value Of Analog When Index is Zero
        }
        else if (intLoopIndex == SMALL_STEPS)
        {
          strCurrValue = FormatDisplayValue(dblMaxRange, VALUE_MAX_SIZE);                // Assigning Dev Max Value Of Analog When Index is Last
        }
        else
        {
          strCurrValue = FormatDisplayValue(dblVal, VALUE_MAX_SIZE);
        }

        arrFormattedValue[intLoopIndex] = strCurrValue;

        // Only neighbouring labels are compared; one equal pair sets blnScaleRepeat for the whole
        // scale.
        if (intLoopIndex != 0 && strPrevValue == strCurrValue)                          // <Mantis Id : 0003873>
        {
          blnScaleRepeat = true;
        }

        strPrevValue = strCurrValue;
      }
    }

    /// <summary>
    /// Formats the display value
    /// </summary>
    /// <param name="value">sets the display value</param>
    /// <param name="maxLength">gets the max length</param>
    /// <returns>returns the string</returns>
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
    private string FormatDisplayValue(double value, int maxLength)
    {
      string format = "{0:f" + (intPrecision).ToString(objClass.objCurrentCultureInfo) + "}";
      string displayValue = string.Format(objClass.objCurrentCultureInfo, format, value);
      bool expUsed = false;
      // Labels are fixed-point with intPrecision decimals. They switch to one-decimal exponent
      // form above 9999.9 or when the text is longer than maxLength, so 12345.6 becomes "1.2e4".
      if ((System.Math.Abs(value) > 9999.9 || System.Math.Abs(value) < 0) || displayValue.Length > maxLength)
      {
        // Use exponent
        format = "{0:0.0e0}";
        displayValue = string.Format(objClass.objCurrentCultureInfo, format, value);
        expUsed = true;
      }

      // The length check allows one extra character for a minus sign, so a positive label may use
      // only maxLength - 1. With maxLength 7 and precision 3, "123.456" passes the first check but
      // not this one, and becomes "1.23e2".
      if ((displayValue.Contains("-") && displayValue.Length > maxLength) || (!displayValue.Contains("-") && displayValue.Length > (maxLength - 1)))
      {
        // A value already in exponent form is left as it is, even when it is still too long.
        if (!expUsed)
        {
          if (intPrecision == 0)
          {
            format = "{0:0e0}";
          }
          else if (intPrecision == 1)
          {
            format = "{0:0.0e0}";
          }
          else
          {
            format = "{0:0.00e0}";
          }

          displayValue = string.Format(objClass.objCurrentCultureInfo, format, value);
        }
      }

      return displayValue;
    }

    /// <summary>
    /// Updates the values
    /// </summary>
    private void UpdateValues()
    {
      // Set the lo/hi values or zoom values accordingly
      double.TryParse(this.strLoLoValue, NumberStyles.Any, objClass.objCurrentCultureInfo, out dblLoLo);
      // TryParse writes 0 on failure, so every unset or unreadable limit becomes 0 rather than
      // keeping its previous number. objClass must be set; before Register the
      // NullReferenceException ends the paint and is only traced.
      double.TryParse(this.strLoValue, NumberStyles.Any, objClass.objCurrentCultureInfo, out dblLo);
      double.TryParse(this.strHiValue, NumberStyles.Any, objClass.objCurrentCultureInfo, out dblHi);
      double.TryParse(this.strHiHiValue, NumberStyles.Any, objClass.objCurrentCultureInfo, out dblHiHi);
      // An empty value string reads as 0, so before the first PV arrives the needle sits at 0
      // whenever 0 is inside the range.
      double.TryParse(this.strValue, NumberStyles.Any, objClass.objCurrentCultureInfo, out dblValue);

      // In zoom state the scale uses the zoom strings, while the device range is kept in the temp
      // fields for the percentages. A reversed device range is swapped here, but blnInvalidMinMax
      // keeps whatever the last unzoomed paint set.
      if (blZoomState)
      {
        double.TryParse(this.strZoomMaxValue, NumberStyles.Any, objClass.objCurrentCultureInfo, out dblMaxRange);
        double.TryParse(this.strZoomMinValue, NumberStyles.Any, objClass.objCurrentCultureInfo, out dblMinRange);
        double.TryParse(this.strDevMaxValue, NumberStyles.Any, objClass.objCurrentCultureInfo, out dblTempMaxRange);
        double.TryParse(this.strDevMinValue, NumberStyles.Any, objClass.objCurrentCultureInfo, out dblTempMinRange);

        if (dblTempMaxRange < dblTempMinRange)
        {
          double dblTemp = dblTempMaxRange;
          dblTempMaxRange = dblTempMinRange;
          dblTempMinRange = dblTemp;
        }
      }
      else
      {
        double.TryParse(this.strDevMaxValue, NumberStyles.Any, objClass.objCurrentCultureInfo, out dblMaxRange);
        double.TryParse(this.strDevMinValue, NumberStyles.Any, objClass.objCurrentCultureInfo, out dblMinRange);

        // A reversed device range is still drawn, swapped into ascending order, together with the
        // message text from resources.
        if (dblMaxRange < dblMinRange)
        {
          double dblTemp = dblMaxRange;
          dblMaxRange = dblMinRange;
          dblMinRange = dblTemp;
          blnInvalidMinMax = true;                      // <Mantis Id : 0003673>
          strInvalidMinMax = LoadResString(INVALID_MIN_MAX);
        }
        else if (dblMaxRange == dblMinRange)
        {
          // Equal limits leave no span to spread the 270 degrees over, so this state draws only
          // the message, the end ticks and the end labels.
          blnInvalidMinMax = true;                      // <Mantis Id : 0003673>
          strInvalidMinMax = LoadResString(MINEQMAX);
        }
        else
        {
          blnInvalidMinMax = false;                     // <Mantis Id : 0003673>
          strInvalidMinMax = string.Empty;
        }
      }
    }

    /// <summary>
    /// Calculates the dimensions
    /// </summary>
    private void CalculateDimensions()
    {
      // This is integer division, so a 200-pixel control gives an offset of 13, not 13.33. Both
      // offsets use Width; the Resize handler keeps the control square.
      float fltOuterX = this.Size.Width / RECT_SIZE_FACTOR;
      float fltOuterY = this.Size.Width / RECT_SIZE_FACTOR;

      float fltOuterWidth = this.Size.Width * RECT_SIZE;
      float fltOuterHeight = this.Size.Height * RECT_SIZE;
      // The drawing unit scales with the smaller side: 200 × 0.85 / 80 = 2.125. It is 0 only for a
      // control with a zero-sized side. It is then reset to 1 so later pen widths and fonts stay
      // non-zero.
      fltDrawRatio = System.Math.Min(fltOuterWidth, fltOuterHeight) / DRAW_RATIO_FACTOR;

      if (fltDrawRatio == 0)
      {
        fltDrawRatio = 1;
      }

      rectMain.X = fltOuterX;
      rectMain.Y = fltOuterY;
      rectMain.Width = fltOuterWidth;
      rectMain.Height = fltOuterHeight;

      // The gauge rectangle is made square on the shorter side and is never smaller than 50 px, so
      // on a very small control the body can extend past its edges.
      if (fltOuterWidth < fltOuterHeight)
      {
        rectMain.Height = fltOuterWidth;
      }
      else if (fltOuterWidth > fltOuterHeight)
      {
        rectMain.Width = fltOuterHeight;
      }

      if (rectMain.Width < (MIN_SIZE))
      {
        rectMain.Width = MIN_SIZE;
      }

      if (rectMain.Height < (MIN_SIZE))
      {
        rectMain.Height = MIN_SIZE;
      }

      ptNeedleCenter.X = rectMain.X + (rectMain.Width / 2);
      ptNeedleCenter.Y = rectMain.Y + (rectMain.Height / 2);
    }

    /// <summary>
    /// Draws the Needle
    /// </summary>
    /// <param name="gr">Gr reference</param>
    private void DrawNeedle(Graphics gr, RectangleF rc)
    {
      float du;
      SolidBrush sb = new SolidBrush(cBorder);
      // This local radius is half the inner face width and is shorter than the fltRadius field
      // used for the scale. On a 200-pixel control it is 153 / 2 = 76.5 px.
      float fltRadius = rc.Width / 2;
      float val = (float)(dblMaxRange - dblMinRange);
      float fltAngle;

      // The needle angle is the value's percentage of the range times the 270-degree sweep, plus
      // the start angle. Value 50 of 0 to 200 is 25 %, which is 67.5 degrees, so the needle sits
      // at 202.5 degrees. This gives the same result as GetAngle, computed in float.
      val = (float)(100 * (dblValue - dblMinRange) / val);
      val = ((fltEndAngle - fltStartAngle) * val) / 100;
      val += fltStartAngle;
      fltAngle = GetRadian((float)val);

      PointF pt = new PointF(0f, 0f);
      PointF pt1 = new PointF(0f, 0f);

      pt1.X = ptNeedleCenter.X;
      pt1.Y = ptNeedleCenter.Y;

      // There are three outcomes: a needle inside the range, a hub dot with an out-of-range arrow
      // beside min or max, or a hub dot with "?" when the value string is "-/-".
      if (!strValue.Equals("-/-"))
      {
        if (dblValue < dblMinRange)
        {
          if (gr != null)
          {
            // The hub is a circle of diameter radius / 5, centred on the needle centre by the
            // radius / 10 offset.
            gr.FillEllipse(sb, ptNeedleCenter.X - (fltRadius / 10), ptNeedleCenter.Y - (fltRadius / 10), fltRadius / CENT_ELLIPSE_SIZE_FACTOR, fltRadius / CENT_ELLIPSE_SIZE_FACTOR);
            DrawMinOutOfRange(gr);            //<Mantis Id : 0004064>
          }
        }
        else if (dblValue > dblMaxRange)
        {
          if (gr != null)
          {
            gr.FillEllipse(sb, ptNeedleCenter.X - (fltRadius / 10), ptNeedleCenter.Y - (fltRadius / 10), fltRadius / CENT_ELLIPSE_SIZE_FACTOR, fltRadius / CENT_ELLIPSE_SIZE_FACTOR);
            DrawMaxOutOfRange(gr);            //<Mantis Id : 0004064>
          }
        }
        else
        {
          fltAngle = GetRadian((float)val);

          pt.X = (float)(ptNeedleCenter.X + (fltRadius * System.Math.Cos(fltAngle)));
          pt.Y = (float)(ptNeedleCenter.Y + (fltRadius * System.Math.Sin(fltAngle)));

          // The needle width is a twentieth of the inner face's smaller side, so 153 px gives 7.65
          // px.
          du = System.Math.Min(rc.Width, rc.Height) / 200f;
          Pen penNeedleColor = new Pen(cBorder, du * 10);

          // Draw reference needle
          penNeedleColor.EndCap = LineCap.RoundAnchor;
          penNeedleColor.CustomStartCap = new AdjustableArrowCap(1f, 3f);
          if (gr != null)
          {
            gr.DrawLine(penNeedleColor, pt, pt1);
          }
        }
      }
      else
      {
        if (gr != null)
        {
          gr.FillEllipse(sb, ptNeedleCenter.X - (fltRadius / 10), ptNeedleCenter.Y - (fltRadius / 10), fltRadius / CENT_ELLIPSE_SIZE_FACTOR, fltRadius / CENT_ELLIPSE_SIZE_FACTOR);
          DrawInvalidSymbol(gr);
        }
      }
    }

    /// <summary>
    /// Translates the angle value to radian
    /// </summary>
    /// <param name="val">Sets the value</param>
    /// <returns>returns the angle to radian</returns>
    private static float GetRadian(float val)
    {
      return (float)(val * System.Math.PI / 180);
    }

    /// <summary>
    /// Draws the Min-LoLo limits
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    /// <param name="rc">rc Rectangle</param>
    private void DrawMin_LoLo(Graphics Gr, RectangleF rc)
    {
      penLimits = new Pen(cRed, fltDrawRatio * ARC_FACTOR);

      fltLimitsSweepAngle = (float)(dblLoLo - dblMinRange) * (ANGLE_WIDTH * fltScaleFactor);
      // Sweeps below 0.1 degree, including zero and negative spans, are raised to 0.1. DrawArc
      // then still draws a short clockwise mark instead of nothing or a backwards sweep.
      if (fltLimitsSweepAngle < MIN_ANGLE_LIMIT)
      {
        fltLimitsSweepAngle = MIN_ANGLE_LIMIT;
      }

      Gr.DrawArc(penLimits, rc, START_ANGLE, fltLimitsSweepAngle);
    }

    /// <summary>
    /// Draws the LoLo-Lo limits
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    /// <param name="rc">rc Rectangle</param>
    private void DrawLoLo_Lo(Graphics Gr, RectangleF rc)
    {
      penLimits = new Pen(cOrange, fltDrawRatio * ARC_FACTOR);

      fltLimitsStartAngle = (float)(((dblLoLo - dblMinRange) * (ANGLE_WIDTH * fltScaleFactor))) + START_ANGLE;
      fltLimitsSweepAngle = (float)((dblLo - dblLoLo) * (ANGLE_WIDTH * fltScaleFactor));
      if (fltLimitsSweepAngle < MIN_ANGLE_LIMIT)
      {
        fltLimitsSweepAngle = MIN_ANGLE_LIMIT;
      }

      Gr.DrawArc(penLimits, rc, fltLimitsStartAngle, fltLimitsSweepAngle);
    }

    /// <summary>
    /// Draws the Min-Lo_ limits
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    /// <param name="rc">rc Rectangle</param>
    private void DrawMin_Lo(Graphics Gr, RectangleF rc)
    {
      penLimits = new Pen(cOrange, fltDrawRatio * ARC_FACTOR);

      fltLimitsSweepAngle = (float)(dblLo - dblMinRange) * (ANGLE_WIDTH * fltScaleFactor);
      if (fltLimitsSweepAngle < MIN_ANGLE_LIMIT)
      {
        fltLimitsSweepAngle = MIN_ANGLE_LIMIT;
      }

      Gr.DrawArc(penLimits, rc, START_ANGLE, fltLimitsSweepAngle);
    }

    /// <summary>
    /// Draws Hi_Max limits
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    /// <param name="rc">rc Rectangle</param>
    private void DrawHi_Max(Graphics Gr, RectangleF rc)
    {
      penLimits = new Pen(cOrange, fltDrawRatio * ARC_FACTOR);

      fltLimitsStartAngle = (float)(((dblHi - dblMinRange) * (ANGLE_WIDTH * fltScaleFactor))) + START_ANGLE;
      fltLimitsSweepAngle = (float)((dblMaxRange - dblHi) * (ANGLE_WIDTH * fltScaleFactor));
      if (fltLimitsSweepAngle < MIN_ANGLE_LIMIT)
      {
        fltLimitsSweepAngle = MIN_ANGLE_LIMIT;
      }

      Gr.DrawArc(penLimits, rc, fltLimitsStartAngle, fltLimitsSweepAngle);
    }

    /// <summary>
    /// Draws Hi-HiHi limits
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    /// <param name="rc">rc Rectangle</param>
    private void DrawHi_HiHi(Graphics Gr, RectangleF rc)
    {
      penLimits = new Pen(cOrange, fltDrawRatio * ARC_FACTOR);

      fltLimitsStartAngle = (float)(((dblHi - dblMinRange) * (ANGLE_WIDTH * fltScaleFactor))) + START_ANGLE;
      fltLimitsSweepAngle = (float)((dblHiHi - dblHi) * (ANGLE_WIDTH * fltScaleFactor));
      if (fltLimitsSweepAngle < MIN_ANGLE_LIMIT)
      {
        fltLimitsSweepAngle = MIN_ANGLE_LIMIT;
      }

      Gr.DrawArc(penLimits, rc, fltLimitsStartAngle, fltLimitsSweepAngle);
    }

    /// <summary>
    /// Draws HiHi-Max limits
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    /// <param name="rc">rc Rectangle</param>
    private void DrawHiHi_Max(Graphics Gr, RectangleF rc)
    {
      penLimits = new Pen(cRed, fltDrawRatio * ARC_FACTOR);

      fltLimitsStartAngle = (float)(((dblHiHi - dblMinRange) * (ANGLE_WIDTH * fltScaleFactor))) + START_ANGLE;
      fltLimitsSweepAngle = (float)((dblMaxRange - dblHiHi) * (ANGLE_WIDTH * fltScaleFactor));
      if (fltLimitsSweepAngle < MIN_ANGLE_LIMIT)
      {
        fltLimitsSweepAngle = MIN_ANGLE_LIMIT;
      }

      Gr.DrawArc(penLimits, rc, fltLimitsStartAngle, fltLimitsSweepAngle);
    }

    /// <summary>
    /// Draws Lo-Hi limits
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    /// <param name="rc">rc Rectangle</param>
    private void DrawLo_Hi(Graphics Gr, RectangleF rc)
    {
      penLimits = new Pen(cGreen, fltDrawRatio * ARC_FACTOR);

      fltLimitsStartAngle = (float)(((dblLo - dblMinRange) * (ANGLE_WIDTH * fltScaleFactor))) + START_ANGLE;
      fltLimitsSweepAngle = (float)((dblHi - dblLo) * (ANGLE_WIDTH * fltScaleFactor));
      if (fltLimitsSweepAngle < MIN_ANGLE_LIMIT)
      {
        fltLimitsSweepAngle = MIN_ANGLE_LIMIT;
      }

      Gr.DrawArc(penLimits, rc, fltLimitsStartAngle, fltLimitsSweepAngle);
    }

    /// <summary>
    /// Draws LoLo-HiHi limits
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    /// <param name="rc">rc Rectangle</param>
    private void DrawLoLo_HiHi(Graphics Gr, RectangleF rc)
    {
      penLimits = new Pen(cGreen, fltDrawRatio * ARC_FACTOR);

      fltLimitsStartAngle = (float)(((dblLoLo - dblMinRange) * (ANGLE_WIDTH * fltScaleFactor))) + START_ANGLE;
      fltLimitsSweepAngle = (float)((dblHiHi - dblLoLo) * (ANGLE_WIDTH * fltScaleFactor));
      if (fltLimitsSweepAngle < MIN_ANGLE_LIMIT)
      {
        fltLimitsSweepAngle = MIN_ANGLE_LIMIT;
      }

      Gr.DrawArc(penLimits, rc, fltLimitsStartAngle, fltLimitsSweepAngle);
    }

    /// <summary>
    /// Draws the Limit Icons
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    /// <param name="clr">clr color</param>
    /// <param name="limitValue">limitValue is used to draw the limits</param>
    private void DrawLimitIcon(Graphics Gr, Color clr, double limitValue)
    {
      float fltAng;
      float fltAng1;
      float fltAng2;

      PointF pt = new PointF(0f, 0f);
      PointF pt1 = new PointF(0f, 0f);
      PointF pt2 = new PointF(0f, 0f);

      fltCentrePointX = ptNeedleCenter.X;
      fltCentrePointY = ptNeedleCenter.Y;

      // The mark is a triangle with its tip on the rim at the limit angle. Its base spans 4
      // degrees either side, just outside the rim at radius + width / 20 (85 + 8.5 px for a 170-px
      // gauge). It reads fltRadius and fltWidth, so it has to run after DrawLimitsAndDivisions has
      // set them for this paint.
      fltAng = GetAngle(limitValue);
      fltAng1 = GetRadian(fltAng - LIMIT_ICON_WIDTH);
      fltAng2 = GetRadian(fltAng + LIMIT_ICON_WIDTH);
      pt2.X = (float)(fltCentrePointX + (fltRadius * System.Math.Cos(GetRadian(fltAng))));
      pt2.Y = (float)(fltCentrePointY + (fltRadius * System.Math.Sin(GetRadian(fltAng))));
      pt1.X = (float)(fltCentrePointX + ((fltRadius + (fltWidth / LIMIT_ICON_HEIGHT)) * System.Math.Cos(fltAng2)));
      pt.X = (float)(fltCentrePointX + ((fltRadius + (fltWidth / LIMIT_ICON_HEIGHT)) * System.Math.Cos(fltAng1)));
      pt1.Y = (float)(fltCentrePointY + ((fltRadius + (fltWidth / LIMIT_ICON_HEIGHT)) * System.Math.Sin(fltAng2)));
      pt.Y = (float)(fltCentrePointY + ((fltRadius + (fltWidth / LIMIT_ICON_HEIGHT)) * System.Math.Sin(fltAng1)));
      PointF[] Pts = new PointF[3];

      {
        sbLimits = new SolidBrush(clr);
      }

      Pts[0] = pt2;
      Pts[1] = pt1;
      Pts[2] = pt;
      Gr.DrawPolygon(new Pen(cBorder), Pts);
      Gr.FillPolygon(sbLimits, Pts);
    }

    /// <summary>
    /// Returns the angle value
    /// </summary>
    /// <param name="value">Gets the value</param>
    /// <returns>returns the angle value</returns>
    private float GetAngle(double value)
    {
      // Maps a value onto the 270-degree scale starting at START_ANGLE. GDI+ angles run clockwise
      // with y pointing down, so for 0 to 200 the value 100 gives 135 + 100 × 1.35 = 270, straight
      // up. Values outside the range map past 135 or 405 without clamping.
      return (float)((value - dblMinRange) * (ANGLE_WIDTH * fltScaleFactor)) + START_ANGLE;
    }

    /// <summary>
    /// Draws the Warning Icons
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    private void DrawInvalidSymbol(Graphics Gr)
    {
      Font informationFonts = new Font(this.Font.FontFamily, 12 * fltDrawRatio);
      string infomationText = "?";
      SizeF TextSizes = Gr.MeasureString(infomationText, informationFonts);
      // With y pointing down, 270 degrees is straight up, so the "?" sits above the needle centre.
      fltXpoint = (float)(fltCentrePointX + ((fltRadius - (20 * fltDrawRatio)) * System.Math.Cos(GetRadian(270))));                // Setting the Position of Icon
      fltYpoint = (float)(fltCentrePointY + ((fltRadius - (28 * fltDrawRatio)) * System.Math.Sin(GetRadian(270))));
      Gr.DrawString(infomationText, informationFonts, sbBr, fltXpoint - (TextSizes.Width * SIZE_FACTOR), fltYpoint - (TextSizes.Height * SIZE_FACTOR));
    }

    /// <summary>
    /// Draws units
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    /// <param name="unit">unit value</param>
    private void DrawUnits(Graphics Gr, string unit)
    {
      Font fontUnit = new Font(this.Font.FontFamily, 4 * fltDrawRatio);
      // The unit sits at 100 degrees, just left of straight down, in the open gap of the scale.
      fltXpoint = (float)(fltCentrePointX + ((fltRadius - (35 * fltDrawRatio)) * System.Math.Cos(GetRadian(100))));
      fltYpoint = (float)(fltCentrePointY + ((fltRadius - (12 * fltDrawRatio)) * System.Math.Sin(GetRadian(100))));
      SizeF size = Gr.MeasureString(unit, fontUnit);

      SizeF Textsizes = size;

      // Widths are measured in pixels at 4 × fltDrawRatio, and the thresholds are fixed pixels
      // while the font grows with the control. A larger gauge therefore steps down to 3.5, 3 and
      // then 2.5 units sooner for the same text. Text 100 px wide or more is also cut to 7
      // characters plus "...".
      if (size.Width >= 60 && size.Width < 70)                  // <Mantis Id : 0003842>
      {
        fontUnit = new Font(this.Font.FontFamily, (3.5f) * fltDrawRatio);
        Textsizes = Gr.MeasureString(unit, fontUnit);
        fltXpoint = (float)(fltCentrePointX + ((fltRadius - (45 * fltDrawRatio)) * System.Math.Cos(GetRadian(100))));
      }

      if (size.Width >= 70 && size.Width < 80)
      {
        fontUnit = new Font(this.Font.FontFamily, (3f) * fltDrawRatio);
        Textsizes = Gr.MeasureString(unit, fontUnit);
        fltXpoint = (float)(fltCentrePointX + ((fltRadius - (45 * fltDrawRatio)) * System.Math.Cos(GetRadian(100))));
      }
      else if (size.Width >= 80 && size.Width < 100)
      {
        fontUnit = new Font(this.Font.FontFamily, (2.5f) * fltDrawRatio);
        Textsizes = Gr.MeasureString(unit, fontUnit);
        fltXpoint = (float)(fltCentrePointX + ((fltRadius - (45 * fltDrawRatio)) * System.Math.Cos(GetRadian(100))));
      }
      else if (size.Width >= 100)
      {
        if (unit.Length > VALUE_MAX_SIZE)
        {
          unit = unit.Remove(VALUE_MAX_SIZE);
          unit += "...";
        }

        fontUnit = new Font(this.Font.FontFamily, (2.5f) * fltDrawRatio);
        Textsizes = Gr.MeasureString(unit, fontUnit);
        fltXpoint = (float)(fltCentrePointX + ((fltRadius - (35 * fltDrawRatio)) * System.Math.Cos(GetRadian(100))));
      }

      Gr.DrawString(unit, fontUnit, sbBr, fltXpoint - (Textsizes.Width * SIZE_FACTOR), fltYpoint - (Textsizes.Height * SIZE_FACTOR));
    }

    /// <summary>
    /// Draws the Percentage Values
    /// </summary>
    /// <param name="gr">gr is Graphics reference</param>
    private void DrawPercentValues(Graphics gr)
    {
      Font fontPercentage = new Font(this.Font.FontFamily, 4 * fltDrawRatio);
      SolidBrush sbValueBrush = new SolidBrush(Color.DeepPink);
      SizeF sizePercen = gr.MeasureString("%", fontPercentage);      // Percenatage Symbol
      // "%" sits at 90 degrees, straight down, and the two percentages sit at 125 and 55 degrees
      // on either side of it.
      fltXpoint = (float)(fltCentrePointX + ((fltRadius - (8 * fltDrawRatio)) * System.Math.Cos(GetRadian(90))));
      fltYpoint = (float)(fltCentrePointY + ((fltRadius - (7 * fltDrawRatio)) * System.Math.Sin(GetRadian(90))));
      gr.DrawString("%", fontPercentage, sbValueBrush, fltXpoint - (sizePercen.Width * SIZE_FACTOR), fltYpoint - (sizePercen.Height * SIZE_FACTOR));

      // The zoom ends are shown as percentages of the device range, so device 0 to 200 with zoom
      // 50 to 150 gives 25 and 75. The lower percentage uses the zoom dialog value. The upper one
      // uses the current scale maximum, which in zoom state is the parsed zoom maximum.
      double valZoomMin = (double)(dblZoomMinRange - dblTempMinRange) / (double)(dblTempMaxRange - dblTempMinRange) * 100;
      double valZoomMax = (double)(dblMaxRange - dblTempMinRange) / (double)(dblTempMaxRange - dblTempMinRange) * 100;

      // Zoom Minimum
      Font fontZMin = new Font(this.Font.FontFamily, 3.1f * fltDrawRatio);

      string format = "f" + (intPrecision).ToString(objClass.objCurrentCultureInfo);             // To display L12 Value when Analog is reverse

      string strZMin = string.Empty;

      strZMin = FormatDisplayValue(valZoomMin, VALUE_MAX_SIZE + 5);

      SizeF sizeZMin = gr.MeasureString(strZMin, fontZMin);
      fltXpoint = (float)(fltCentrePointX + ((fltRadius - (12 * fltDrawRatio)) * System.Math.Cos(GetRadian(125))));
      fltYpoint = (float)(fltCentrePointY + ((fltRadius - (7 * fltDrawRatio)) * System.Math.Sin(GetRadian(125))));
      gr.DrawString(strZMin, fontZMin, sbValueBrush, fltXpoint - (sizeZMin.Width * SIZE_FACTOR), fltYpoint - (sizeZMin.Height * SIZE_FACTOR));

      // Zoom Maximum
      Font fontZMax = new Font(this.Font.FontFamily, 3.1f * fltDrawRatio);

      string strZMax = string.Empty;

      strZMax = FormatDisplayValue(valZoomMax, VALUE_MAX_SIZE + 5);

      SizeF sizeZMax = gr.MeasureString(strZMax, fontZMax);
      fltXpoint = (float)(fltCentrePointX + ((fltRadius - (12 * fltDrawRatio)) * System.Math.Cos(GetRadian(55))));
      fltYpoint = (float)(fltCentrePointY + ((fltRadius - (7 * fltDrawRatio)) * System.Math.Sin(GetRadian(55))));
      gr.DrawString(strZMax, fontZMax, sbValueBrush, fltXpoint - (sizeZMax.Width * SIZE_FACTOR), fltYpoint - (sizeZMax.Height * SIZE_FACTOR));
    }

    /// <summary>
    /// Draws the Invalid Min Max Values
    /// </summary>
    /// <param name="Gr"> Used to hold the GraphicsReference</param>
    private void DrawInvalidMinMax(Graphics Gr) // <Mantis Id : 0003673>
    {
      Font fontInvalidMinMax = new Font(this.Font.FontFamily, (4 * fltDrawRatio));
      SolidBrush sbInvalidMinMax = new SolidBrush(Color.Red);
      SizeF sizeInvalidText = Gr.MeasureString(strInvalidMinMax, fontInvalidMinMax);

      fltXpoint = (float)(fltCentrePointX + ((fltRadius - (10 * fltDrawRatio)) * System.Math.Cos(GetRadian(90))));
      fltYpoint = (float)(fltCentrePointY + ((fltRadius - (25 * fltDrawRatio)) * System.Math.Sin(GetRadian(90))));

      Gr.DrawString(strInvalidMinMax, fontInvalidMinMax, sbInvalidMinMax, fltXpoint - (sizeInvalidText.Width * SIZE_FACTOR), fltYpoint - (sizeInvalidText.Height * SIZE_FACTOR));
    }

    /// <summary>
    /// Draws the MinOutOfRange Pointer
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    private void DrawMinOutOfRange(Graphics Gr) // <Mantis Id : 0004064>
    {
      PointF arrow = new PointF(0f, 0f);
      PointF point = new PointF(0f, 0f);

      // The arrow runs between the 100- and 150-degree points at radius - width / 2.8. The start
      // cap, which carries the arrowhead, is the 100-degree point.
      arrow.X = (float)(fltCentrePointX + ((fltRadius - (fltWidth / 2.8)) * System.Math.Cos(GetRadian(150))));
      arrow.Y = (float)(fltCentrePointY + ((fltRadius - (fltWidth / 2.8)) * System.Math.Sin(GetRadian(150))));
      point.X = (float)(fltCentrePointX + ((fltRadius - (fltWidth / 2.8)) * System.Math.Cos(GetRadian(100))));
      point.Y = (float)(fltCentrePointY + ((fltRadius - (fltWidth / 2.8)) * System.Math.Sin(GetRadian(100))));

      Pen penNeedleColor = new Pen(cBorder, fltDrawRatio * 3);

      // Draw reference needle
      penNeedleColor.EndCap = LineCap.Flat;
      penNeedleColor.StartCap = LineCap.ArrowAnchor;
      Gr.DrawLine(penNeedleColor, point, arrow);

      // Draw Minimum bar perpendicular to pointer
      arrow.X = (float)(fltCentrePointX + (System.Math.Cos(GetRadian(START_ANGLE))));
      arrow.Y = (float)(fltCentrePointY + (System.Math.Sin(GetRadian(START_ANGLE))));
      // The bar starts about 1 px from the centre, because that cosine is not scaled by a radius.
      // It ends at radius - width / 2.5, which is 17 px for a 170-px gauge, along START_ANGLE.
      point.X = (float)(fltCentrePointX + ((fltRadius - (fltWidth / 2.5)) * System.Math.Cos(GetRadian(START_ANGLE))));
      point.Y = (float)(fltCentrePointY + ((fltRadius - (fltWidth / 2.5)) * System.Math.Sin(GetRadian(START_ANGLE))));

      penNeedleColor = new Pen(cBorder, fltDrawRatio * 0.5f);
      Gr.DrawLine(penNeedleColor, point, arrow);
    }

    /// <summary>
    /// Draws the MaxOutOfRange Pointer
    /// </summary>
    /// <param name="Gr">Gr reference</param>
    private void DrawMaxOutOfRange(Graphics Gr) // <Mantis Id : 0004064>
    {
      PointF arrow = new PointF(0f, 0f);
      PointF point = new PointF(0f, 0f);

      // This mirrors the minimum arrow, using 30 and 80 degrees with the arrowhead at 80. The bar
      // below uses 45 degrees, which is END_ANGLE (405) wrapped once.
      arrow.X = (float)(fltCentrePointX + ((fltRadius - (fltWidth / 2.8)) * System.Math.Cos(GetRadian(30))));
      arrow.Y = (float)(fltCentrePointY + ((fltRadius - (fltWidth / 2.8)) * System.Math.Sin(GetRadian(30))));
      point.X = (float)(fltCentrePointX + ((fltRadius - (fltWidth / 2.8)) * System.Math.Cos(GetRadian(80))));
      point.Y = (float)(fltCentrePointY + ((fltRadius - (fltWidth / 2.8)) * System.Math.Sin(GetRadian(80))));

      Pen penNeedleColor = new Pen(cBorder, fltDrawRatio * 3);

      // Draw reference needle
      penNeedleColor.EndCap = LineCap.Flat;
      penNeedleColor.StartCap = LineCap.ArrowAnchor;
      Gr.DrawLine(penNeedleColor, point, arrow);

      // Draw Max bar perpendicular to pointer
      arrow.X = (float)(fltCentrePointX + (System.Math.Cos(GetRadian(45))));
      arrow.Y = (float)(fltCentrePointY + (System.Math.Sin(GetRadian(45))));
      point.X = (float)(fltCentrePointX + ((fltRadius - (fltWidth / 2.5)) * System.Math.Cos(GetRadian(45))));
      point.Y = (float)(fltCentrePointY + ((fltRadius - (fltWidth / 2.5)) * System.Math.Sin(GetRadian(45))));

      penNeedleColor = new Pen(cBorder, fltDrawRatio * 0.5f);
      Gr.DrawLine(penNeedleColor, point, arrow);
    }

    /// <summary>
    /// Calculatess the ValuePosition and size
    /// </summary>
    /// <param name="value">gets the value</param>
    private void CalculateValuePositionAndSize(string value)
    {
      // The inward offset grows with label length in multiples of SIZE_FACTOR. A 4-character label
      // such as "12.5" ends at 13, and the caller scales this by fltDrawRatio.
      if (value.Length >= 9)
      {
        fltValuesSizeX = SIZE_FACTOR * 38;
      }

      if (value.Length >= 7)
      {
        fltValuesSizeX = SIZE_FACTOR * 34;
      }

      if (value.Length >= 6)
      {
        fltValuesSizeX = SIZE_FACTOR * 32;
      }
      else if (value.Length >= 5)
      {
        fltValuesSizeX = SIZE_FACTOR * 30;
      }
      else if (value.Length >= 4)
      {
        fltValuesSizeX = SIZE_FACTOR * 26;
      }
      else
      {
        fltValuesSizeX = SIZE_FACTOR * 22;
      }
    }

    /// <summary>
    /// Calculates the Zoom
    /// </summary>
    private void CalculateZoom()
    {
      // Keeps the current range before the zoom values replace it.
      dblTempMaxRange = dblMaxRange;            // Hold UR and LR untill Zoom box closed
      dblTempMinRange = dblMinRange;

      if (fZoom != null)
      {
        // An empty dialog field leaves the previous zoom value in place; text that fails to parse
        // sets it to 0.
        if (!string.IsNullOrEmpty(fZoom.UpperRange))
        {
          double.TryParse(fZoom.UpperRange, NumberStyles.Any, objClass.objCurrentCultureInfo.NumberFormat, out dblZoomMaxRange);
        }

        if (!string.IsNullOrEmpty(fZoom.LowerRange))
        {
          double.TryParse(fZoom.LowerRange, NumberStyles.Any, objClass.objCurrentCultureInfo.NumberFormat, out dblZoomMinRange);
        }

        // Stored as strings in the current culture so UpdateValues parses them back with the same
        // culture. Each setter also repaints.
        ZoomMaxValue = dblZoomMaxRange.ToString(objClass.objCurrentCultureInfo.NumberFormat);
        ZoomMinValue = dblZoomMinRange.ToString(objClass.objCurrentCultureInfo.NumberFormat);
      }
    }

    /// <summary>
    /// Asigns range values for the Analog
    /// </summary>
    internal void AssignRangeValues()
    {
      double valueDevMin;
      double valueDevMax;
      double valueLoLoLim;
      double valueLoLim;
      double valueHiLim;
      double valueHiHiLim;

      // Assigning Dev Min Value to the Analog
      if (double.TryParse(strObjectNameMin, NumberStyles.Any, objEngCulture.NumberFormat, out valueDevMin))
      {
        // Tag text is parsed as US English and rewritten in the current culture, which is the
        // culture UpdateValues parses with. Text that does not parse keeps the previous value.
        // Nothing repaints here.
        strDevMinValue = valueDevMin.ToString(objClass.objCurrentCultureInfo);
      }

      // Assinging Dev Max Value to the Analog
      if (double.TryParse(strObjectNameMax, NumberStyles.Any, objEngCulture.NumberFormat, out valueDevMax))
      {
        strDevMaxValue = valueDevMax.ToString(objClass.objCurrentCultureInfo);
      }

      // Assinging Lo Lo Value to the Analog
      if (double.TryParse(strObjectNameLoLoLim, NumberStyles.Any, objEngCulture.NumberFormat, out valueLoLoLim))
      {
        strLoLoValue = valueLoLoLim.ToString(objClass.objCurrentCultureInfo);
      }

      // Assinging Lo Value to the Analog
      if (double.TryParse(strObjectNameLoLim, NumberStyles.Any, objEngCulture.NumberFormat, out valueLoLim))
      {
        strLoValue = valueLoLim.ToString(objClass.objCurrentCultureInfo);
      }

      // Assinging Hi Value to the Analog
      if (double.TryParse(strObjectNameHILim, NumberStyles.Any, objEngCulture.NumberFormat, out valueHiLim))
      {
        strHiValue = valueHiLim.ToString(objClass.objCurrentCultureInfo);
      }

      // Assinging Hi Hi Value to the Analog
      if (double.TryParse(strObjectNameHiHiLim, NumberStyles.Any, objEngCulture.NumberFormat, out valueHiHiLim))
      {
        strHiHiValue = valueHiHiLim.ToString(objClass.objCurrentCultureInfo);
      }
    }

    /// <summary>
    /// Loads  Strings
    /// </summary>
    internal void LoadStrings()
    {
      if (fZoom != null)
      {
        // Captions come from resources by ID; without a parent they stay empty.
        fZoom.Text = LoadResString(ZOOM_CAPTION);
        fZoom.lblHiScale.Text = LoadResString(ZOOM_UPPER_RANGE);
        fZoom.lblLoScale.Text = LoadResString(ZOOM_LOWER_RANGE);
        fZoom.cmdOK.Text = LoadResString(ZOOM_OK);
        fZoom.cmdCancel.Text = LoadResString(ZOOM_CANCEL);
      }
    }
    #endregion

    #region Events

    /// <summary>
    /// Draws a  circle with a given Rectangle Area
    /// </summary>
    /// <param name="sender">The object which has invoke the event</param>
    /// <param name="e">PaintEventArgs</param>
    [SuppressMessage("Microsoft.Security", "CA2102:CatchNonClsCompliantExceptionsInGeneralHandlers")]
    private void DTGAnalog_Paint(object sender, PaintEventArgs e)
    {
      try
      {
        e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
        // Order matters here. CalculateDimensions sets rectMain and the needle centre. DrawBody
        // stores rectInner, which DrawNeedle uses for its length. DrawLimitsAndDivisions runs
        // UpdateValues and sets the range, the value, fltRadius and fltWidth, which DrawNeedle,
        // the out-of-range arrows and DrawPercentValues read afterwards.
        CalculateDimensions();
        DrawBody(e.Graphics, rectMain);
        DrawLimitsAndDivisions(e.Graphics, rectMain);
        DrawNeedle(e.Graphics, rectInner);
        if (blZoomState)
        {
          DrawPercentValues(e.Graphics);
        }
      }
      catch (NullReferenceException nullRefException)
      {
        // Any of these exceptions ends the paint with whatever was drawn so far and is only
        // traced.
        DTGAnalogBase.objDebugger.DTGTraceMessage(this.Name, Severity.Debug, nullRefException.Message + nullRefException.StackTrace);
      }
      catch (DivideByZeroException exp)
      {
        DTGAnalogBase.objDebugger.DTGTraceMessage(this.Name, Severity.Debug, exp.Message + exp.StackTrace);
      }
      catch (IndexOutOfRangeException exp)
      {
        DTGAnalogBase.objDebugger.DTGTraceMessage(this.Name, Severity.Debug, exp.Message + exp.StackTrace);
      }
      catch (OutOfMemoryException objex)
      {
        DTGAnalogBase.objDebugger.DTGTraceMessage(this.Name, Severity.Debug, objex.Message + objex.StackTrace);
      }
      catch (InvalidCastException exp)
      {
        DTGAnalogBase.objDebugger.DTGTraceMessage(this.Name, Severity.Debug, exp.Message + exp.StackTrace);
      }
    }

    /// <summary>
    /// Called when [resize the control]
    /// </summary>
    /// <param name="sender">The object which has invoke the event</param>
    /// <param name="e">EventArgs</param>
    private void DTGAnalog_Resize(object sender, EventArgs e)
    {
      // Height is then forced to Width, which raises Resize once more; the second pass finds them
      // equal.
      CalculateDimensions();
      // Redraw the control
      this.Height = this.Width;
      // The zoom icons are a 6.6th of the control, so 200 px gives 30 px. They sit 5 px from the
      // top at the right edge, and visibility decides which one shows.
      this.picZoomOff.Size = new Size(Convert.ToInt32(this.Width / 6.6), Convert.ToInt32(this.Height / 6.6));
      this.picZoomOff.Location = new Point(this.Width - this.picZoomOff.Width, 5);
      this.picZoomOn.Size = new Size(Convert.ToInt32(this.Width / 6.6), Convert.ToInt32(this.Height / 6.6));
      this.picZoomOn.Location = new Point(this.Width - this.picZoomOn.Width, 5);
      this.Invalidate();
    }

    /// <summary>
    /// Handles the MouseEnter event of the control
    /// </summary>
    /// <param name="sender">The control object which raises the event</param>
    /// <param name="e">Holds the event information</param>
    private void DTGAnalog_MouseEnter(object sender, EventArgs e)
    {
      // Raises MouseHover at once so the tooltip text is set on entry.
      this.OnMouseHover(e);
    }

    /// <summary>
    /// Handles the ZoomOff click event
    /// </summary>
    /// <param name="sender">The control object raising the event</param>
    /// <param name="e">Holds the event arguments</param>
    private void picZoomOff_Click(object sender, EventArgs e)
    {
      fZoom.Close();
      // Leaving zoom makes UpdateValues read the device range again on the refresh below.
      this.ZoomState = false;
      picZoomOn.Visible = true;
      picZoomOff.Visible = false;
      this.Refresh();
    }

    /// <summary>
    /// Handles the ZoomOn click event
    /// </summary>
    /// <param name="sender">The control object raising the event</param>
    /// <param name="e">Holds the event arguments</param>
    private void picZoomOn_Click(object sender, EventArgs e)
    {
      if (fZoom != null)
      {
        fZoom.Close();
      }

      // A new dialog is made each time, and LoadStrings has to follow this line because it writes
      // into fZoom.
      fZoom = new FormZoom();

      // Set the zoom values
      LoadStrings();
      fZoom.SetControlRef = this;
      // Prefilled with the range currently shown, which is the zoom range when already zoomed.
      fZoom.txtHiScale.Text = Convert.ToString(dblMaxRange, objClass.objCurrentCultureInfo);
      fZoom.txtLoScale.Text = Convert.ToString(dblMinRange, objClass.objCurrentCultureInfo);

      // Modal, so the gauge waits until the dialog closes.
      fZoom.ShowDialog();
    }

    /// <summary>
    /// Mouse hover
    /// </summary>
    /// <param name="sender">The object which has invoke the event</param>
    /// <param name="e">EventArgs</param>
    private void DTGAnalog_MouseHover(object sender, EventArgs e)
    {
      toolTip.SetToolTip((Control)sender, LoadResString(this.strToolTipTextID));
    }

    /// <summary>
    /// Mouse hover
    /// </summary>
    /// <param name="sender">The object which has invoke the event</param>
    /// <param name="e">EventArgs</param>
    private void picZoomOff_MouseHover(object sender, EventArgs e)
    {
      toolTip.SetToolTip((Control)sender, LoadResString("ZoomOff"));
    }

    /// <summary>
    /// Mouse hover
    /// </summary>
    /// <param name="sender">The object which has invoke the event</param>
    /// <param name="e">EventArgs</param>
    private void picZoomOn_MouseHover(object sender, EventArgs e)
    {
      toolTip.SetToolTip((Control)sender, LoadResString("ZoomOn"));
    }
    /// <summary>
    /// Releases the unmanaged resources used by the Control and its child controls and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DTGAnalogBase));
      this.picZoomOff = new System.Windows.Forms.PictureBox();
      this.picZoomOn = new System.Windows.Forms.PictureBox();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.picZoomOff)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picZoomOn)).BeginInit();
      this.SuspendLayout();
      //
      // picZoomOff
      //
      this.picZoomOff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.picZoomOff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.picZoomOff.Image = ((System.Drawing.Image)(resources.GetObject("picZoomOff.Image")));
      this.picZoomOff.Location = new System.Drawing.Point(167, 3);
      this.picZoomOff.Name = "picZoomOff";
      this.picZoomOff.Size = new System.Drawing.Size(30, 30);
      this.picZoomOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.picZoomOff.TabIndex = 4;
      this.picZoomOff.TabStop = false;
      this.picZoomOff.Click += new System.EventHandler(this.picZoomOff_Click);
      this.picZoomOff.MouseHover += new System.EventHandler(this.picZoomOff_MouseHover);
      //
      // picZoomOn
      //
      this.picZoomOn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.picZoomOn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.picZoomOn.Image = ((System.Drawing.Image)(resources.GetObject("picZoomOn.Image")));
      this.picZoomOn.Location = new System.Drawing.Point(167, 3);
      this.picZoomOn.Name = "picZoomOn";
      this.picZoomOn.Size = new System.Drawing.Size(30, 30);
      this.picZoomOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.picZoomOn.TabIndex = 5;
      this.picZoomOn.TabStop = false;
      this.picZoomOn.Click += new System.EventHandler(this.picZoomOn_Click);
      this.picZoomOn.MouseHover += new System.EventHandler(this.picZoomOn_MouseHover);
      //
      // DTGAnalogBase
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.picZoomOn);
      this.Controls.Add(this.picZoomOff);
      this.Name = "DTGAnalogBase";
      this.Size = new System.Drawing.Size(200, 200);
      this.Resize += new System.EventHandler(this.DTGAnalog_Resize);
      this.MouseEnter += new System.EventHandler(this.DTGAnalog_MouseEnter);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.DTGAnalog_Paint);
      this.MouseHover += new System.EventHandler(this.DTGAnalog_MouseHover);
      ((System.ComponentModel.ISupportInitialize)(this.picZoomOff)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picZoomOn)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
