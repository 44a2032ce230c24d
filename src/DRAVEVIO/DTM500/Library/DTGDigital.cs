namespace DRAVEVIO.DTM500.Library
{
    #region Namespaces
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Globalization;
    #endregion

    /// <summary>
    /// This DTG component is a Bargraph.
    /// The component displays the underlying SVD value and the basic information in a bar.
    /// The resource-ID will convert the value string - defined in the SVD - into a text and a unit.
    /// In addition the textbox shows limits, max/min value.
    /// </summary>
    public sealed class DTGDigital : UserControl, IRegUnregister
    {
        #region Resource reference string

        /// <summary>
        /// Resource reference string of MINGTMAX.
        /// </summary>
        private const string RES_MINGTMAX = "MINGTMAX";

        /// <summary>
        /// Resource reference string of MINEQMAX.
        /// </summary>
        private const string RES_MINEQMAX = "MINEQMAX";

        /// <summary>
        /// Blank value of the dropdown
        /// </summary>
        private const string RES_BLANK = "Blank";

        /// <summary>
        /// Resource Id for Device is off specification icon.
        /// </summary>
        private const string RES_DEV_OFF_SPEC = "device_off_specification";

        /// <summary>
        /// Resource Id for Device is under test icon.
        /// </summary>
        private const string RES_DEV_UNDER_TEST = "device_under_test";

        /// <summary>
        /// Resource Id for Device mnt required icon.
        /// </summary>
        private const string RES_DEV_MNT_REQ = "device_maintenance_required";

        /// <summary>
        /// Resource Id for Device failure icon.
        /// </summary>
        private const string RES_DEV_FAIL = "device_failure";

        /// <summary>
        /// Resource Id for good ToolTipText
        /// </summary>
        private const string RES_GOOD = "DTG_GOOD";

        /// <summary>
        /// Resource Id for GoodCNCAS ToolTipText
        /// </summary>
        private const string RES_GOOD_CNC = "DTG_GOOD_CNC";

        /// <summary>
        /// Resource Id for BAD ToolTipText
        /// </summary>
        private const string RES_BAD = "DTG_BAD";

        /// <summary>
        /// Resource Id for FAILURE ToolTipText
        /// </summary>
        private const string RES_FAILURE = "DTG_FAILURE";

        /// <summary>
        /// Resource Id for Uncertain ToolTipText
        /// </summary>
        private const string RES_UNCERTAIN = "DTG_UNCERTAIN";

        /// <summary>
        /// Resource Id for Maintenance ToolTipText
        /// </summary>
        private const string RES_MAINT = "DTG_MAINT";

        /// <summary>
        /// Resource Id for Out of Scope ToolTipText
        /// </summary>
        private const string RES_OUT_SCOPE = "DTG_OUT_SCOPE";

        /// <summary>
        /// Resource Id for Function Check ToolTipText
        /// </summary>
        private const string RES_FUNC_CHECK = "DTG_FUNC_CHECK";
        #endregion

        #region Constants

        /// <summary>
        /// Value of Percent.
        /// </summary>
        private const int PERCENT = 100;

        /// <summary>
        /// Value of border indicating dividing factor.
        /// </summary>
        private const int BORDERINDDIVFACTOR = 9;

        /// <summary>
        /// string assigned when data is absent
        /// </summary>
        private const string INVALIDNUM = "?";

        /// <summary>
        /// Half value
        /// </summary>
        private const int HALF_VALUE = 2;

        /// <summary>
        /// PictureBox main multiplication factor
        /// </summary>
        private const double PBXMAIN_MUL_FACTOR = 0.9;

        /// <summary>
        /// Quarter value
        /// </summary>
        private const int QUARTER_VALUE = 4;

        /// <summary>
        /// NAN display text
        /// </summary>
        internal const string NANVALUE = "-/-";

        /// <summary>
        /// NAN representation one
        /// </summary>
        private const string NANREPRESENTATION1 = "NAN";

        /// <summary>
        /// NAN representation two
        /// </summary>
        private const string NANREPRESENTATION2 = "nan";

        /// <summary>
        /// LTU location factor
        /// </summary>
        private const int LTU_LOCATION_FACTOR = 25;

        #region ExpandedBargraph
        /// <summary>
        /// Expanded bad minimum value1
        /// </summary>
        private const int EXPANDED_BAD_MIN1 = 0;

        /// <summary>
        /// Expanded bad maximum value1
        /// </summary>
        private const int EXPANDED_BAD_MAX1 = 39;

        /// <summary>
        /// Expanded bad value1
        /// </summary>
        private const int EXPANDED_BAD_VAL1 = 43;

        /// <summary>
        /// Expanded bad value2
        /// </summary>
        private const int EXPANDED_BAD_VAL2 = 60;

        /// <summary>
        /// Expanded uncertain minimum value1
        /// </summary>
        private const int EXPANDED_UNCERTAIN_MIN1 = 64;

        /// <summary>
        /// Expanded uncertain maximum value1
        /// </summary>
        private const int EXPANDED_UNCERTAIN_MAX1 = 123;

        /// <summary>
        /// Expanded good minimum value1
        /// </summary>
        private const int EXPANDED_GOOD_MIN1 = 128;

        /// <summary>
        /// Expanded good maximum value1
        /// </summary>
        private const int EXPANDED_GOOD_MAX1 = 207;

        /// <summary>
        /// Expanded good minimum value2
        /// </summary>
        private const int EXPANDED_GOOD_MIN2 = 212;

        /// <summary>
        /// Expanded good maximum value2
        /// </summary>
        private const int EXPANDED_GOOD_MAX2 = 227;
        #endregion

        #region CondensedBargraph
        /// <summary>
        /// Condensed fail value1
        /// </summary>
        private const int CONDENSED_FAIL_VAL1 = 0;

        /// <summary>
        /// Condensed fail value2
        /// </summary>
        private const int CONDENSED_FAIL_VAL2 = 75;

        /// <summary>
        /// Condensed fail value3
        /// </summary>
        private const int CONDENSED_FAIL_VAL3 = 79;

        /// <summary>
        /// Condensed fail minimum value1
        /// </summary>
        private const int CONDENSED_FAIL_MIN1 = 35;

        /// <summary>
        /// Condensed fail maximum value1
        /// </summary>
        private const int CONDENSED_FAIL_MAX1 = 43;

        /// <summary>
        /// Condensed funchk minimum value1
        /// </summary>
        private const int CONDENSED_FUNCHK_MIN1 = 60;

        /// <summary>
        /// Condensed funchk maximum value1
        /// </summary>
        private const int CONDENSED_FUNCHK_MAX1 = 63;


        /// <summary>
        /// Condensed funchk minimum value2
        /// </summary>
        private const int CONDENSED_FUNCHK_MIN2 = 115;

        /// <summary>
        /// Condensed funchk maximum value2
        /// </summary>
        private const int CONDENSED_FUNCHK_MAX2 = 119;

        /// <summary>
        /// Condensed out of scope minimum value1
        /// </summary>
        private const int CONDENSED_OUTOFSCOPE_MIN1 = 120;

        /// <summary>
        /// Condensed out of scope maximum value1
        /// </summary>
        private const int CONDENSED_OUTOFSCOPE_MAX1 = 123;


        /// <summary>
        /// Condensed maintainance minimum value1
        /// </summary>
        private const int CONDENSED_MAINT_MIN1 = 104;

        /// <summary>
        /// Condensed maintainance maximum value1
        /// </summary>
        private const int CONDENSED_MAINT_MAX1 = 107;


        /// <summary>
        /// Condensed maintainance minimum value2
        /// </summary>
        private const int CONDENSED_MAINT_MIN2 = 164;

        /// <summary>
        /// Condensed maintainance maximum value2
        /// </summary>
        private const int CONDENSED_MAINT_MAX2 = 171;


        /// <summary>
        /// Condensed good minimum value1
        /// </summary>
        private const int CONDENSED_GOOD_MIN1 = 128;

        /// <summary>
        /// Condensed good maximum value1
        /// </summary>
        private const int CONDENSED_GOOD_MAX1 = 142;


        /// <summary>
        /// Condensed good minimum value2
        /// </summary>
        private const int CONDENSED_GOOD_MIN2 = 160;

        /// <summary>
        /// Condensed good maximum value2
        /// </summary>
        private const int CONDENSED_GOOD_MAX2 = 163;


        /// <summary>
        /// Condensed good minimum value3
        /// </summary>
        private const int CONDENSED_GOOD_MIN3 = 188;

        /// <summary>
        /// Condensed good maximum value3
        /// </summary>
        private const int CONDENSED_GOOD_MAX3 = 191;
        #endregion
        #endregion

        #region Fields

        /// <summary>
        /// Global Debugger
        /// </summary>
        internal static DTGDebuggerHelper objDebugger = DTGDebuggerHelper.GetInstance;

        /// <summary>
        /// Current Culture Instance
        /// </summary>
        internal CultureInfo objCurrentCulInfo = new CultureInfo(1033);

        /// <summary>
        /// Resource server of the applet
        /// </summary>
        internal IResource objReServer;

        /// <summary>
        /// Dialog instance
        /// </summary>
        internal IDlg objDlg;
        #endregion

        #region Private fields

        /// <summary>
        /// Drawing area of the digital bar
        /// </summary>
        private Rectangle rectDigital;

        /// <summary>
        /// Status type of the status value
        /// </summary>
        private enmStatusType enmStatusTyp;

        /// <summary>
        /// Cyclic value control as registration object
        /// </summary>
        private IRegUnregister objCycleValue;

        /// <summary>
        /// Registration class of the Digital
        /// </summary>
        private ClsDTGDigital objClass;

        /// <summary>
        /// Actual value
        /// </summary>
        private double dblValue;

        /// <summary>
        /// Min value
        /// </summary>
        private double dblMinValue;

        /// <summary>
        /// Lo limit
        /// </summary>
        private double dblLoLim;

        /// <summary>
        /// LoLo limit
        /// </summary>
        private double dblLoLoLim;

        /// <summary>
        /// HiHi limit
        /// </summary>
        private double dblHiHiLim;

        /// <summary>
        /// Hi limit
        /// </summary>
        private double dblHiLim;

        /// <summary>
        /// Warning alarm limits are valid
        /// </summary>
        private bool blnWarningAlarm;

        /// <summary>
        /// Trip alarm limits are valid
        /// </summary>
        private bool blnTripAlarm;

        /// <summary>
        /// Factor to convert a value into pixels
        /// </summary>
        private double dblMultiplicationFactor;

        #region Resource fields

        /// <summary>
        /// Good tooltip text
        /// </summary>
        private string strGood;

        /// <summary>
        /// Good cascade / non cascade tooltip text
        /// </summary>
        private string strGoodCasNCas;

        /// <summary>
        /// Bad tooltip text
        /// </summary>
        private string strBad;

        /// <summary>
        /// Failure tooltip text
        /// </summary>
        private string strFailure;

        /// <summary>
        /// Uncertain tooltip text
        /// </summary>
        private string strUncertain;

        /// <summary>
        /// Maintenance tooltip text
        /// </summary>
        private string strMaintanance;

        /// <summary>
        /// Out of scope tooltip text
        /// </summary>
        private string strOutofScope;

        /// <summary>
        /// Function check tooltip text
        /// </summary>
        private string strFuncCheck;
        #endregion

        /// <summary>
        /// Image index
        /// </summary>
        private int intImageIndex;

        /// <summary>
        /// Value is not a number
        /// </summary>
        private bool blnNaNValue;

        /// <summary>
        /// Min value is greater than or equal to max value
        /// </summary>
        private bool blnMinGTMax;

        /// <summary>
        /// Range error message
        /// </summary>
        private string strMinGTMax;

        /// <summary>
        /// Min and max are validated
        /// </summary>
        private bool blnValidateMinMax;

        /// <summary>
        /// Cycle time value
        /// </summary>
        private short shCycleTimeValue;

        /// <summary>
        /// Value is an output variable
        /// </summary>
        private bool blnOutputVariable;

        /// <summary>
        /// Object name of the value
        /// </summary>
        private string strObjectNameValue;

        /// <summary>
        /// Object name of the min value
        /// </summary>
        private string strObjectNameMin;

        /// <summary>
        /// Object name of the Lo limit
        /// </summary>
        private string strObjectNameLoLim;

        /// <summary>
        /// Object name of the LoLo limit
        /// </summary>
        private string strObjectNameLoLoLim;

        /// <summary>
        /// Object name of the HiHi limit
        /// </summary>
        private string strObjectNameHiHiLim;

        /// <summary>
        /// Object name of the Hi limit
        /// </summary>
        private string strObjectNameHiLim;

        /// <summary>
        /// Object name of the unit
        /// </summary>
        private string strObjectNameUnit;

        /// <summary>
        /// Resource id of the tooltip text
        /// </summary>
        private string strToolTipTextID;

        /// <summary>
        /// Status type as number
        /// </summary>
        private int intStatusType;

        /// <summary>
        /// Registration status
        /// </summary>
        private bool blRegisterStatus;

        /// <summary>
        /// Resource id of the caption
        /// </summary>
        private string strCaptionID;

        /// <summary>
        /// Lo limit value
        /// </summary>
        private string strLoValue;

        /// <summary>
        /// Unit text
        /// </summary>
        private string strUnit;

        /// <summary>
        /// Hi limit value
        /// </summary>
        private string strHiValue;

        /// <summary>
        /// LoLo limit value
        /// </summary>
        private string strLoLoValue;

        /// <summary>
        /// HiHi limit value
        /// </summary>
        private string strHiHiValue;
        #endregion

        #region Instance variables

        /// <summary>
        /// CycleValue status
        /// </summary>
        private string strStatus = string.Empty;

        /// <summary>
        /// Status Number 
        /// </summary>
        private int intStatusNum = -1;

        /// <summary>
        /// StrObjectName
        /// </summary>
        private string strObjectNameStatus = string.Empty;

        /// <summary>
        /// Tooltip text
        /// </summary>
        private string strTextToolTip = string.Empty;

        /// <summary>
        /// Max value
        /// </summary>
        private double dblMaxValue = 100.0;

        /// <summary>
        /// StrObjectName
        /// </summary>
        private string strObjectNameMax = "100";

        /// <summary>
        /// Stores the cyclic value variable status
        /// </summary>
        private bool blnCyclicValue = true;

        /// <summary>
        /// Holds display object name
        /// </summary>
        private string strObjectNameDisplay = string.Empty;

        /// <summary>
        /// Actual value as string
        /// </summary>
        private string strValue = string.Empty;

        /// <summary>
        /// Device min value
        /// </summary>
        private string strDevMinValue = "0";

        /// <summary>
        /// Device max value
        /// </summary>
        private string strDevMaxValue = "100";

        #endregion

        #region Instance properties

        /// <summary>
        /// Gets or sets a value indicating whether OutputCurrent
        /// </summary>
        public bool OutputCurrent
        {
            set
            {
                // Also passed to the LTU and to FormatCyclicValue, so text and bar format output
                // variables the same way.
                this.blnOutputVariable = value;
                this.dtgLTUcyclicValue.OutputCurrent = value;
            }
        }

        #region  Category "DTG-Digital"

        /// <summary>
        /// This property get/set the tooltip text to display
        /// </summary>
        [Category("DTG-Digital")]
        [Browsable(true)]
        public string ToolTipText
        {
            set
            {
                this.strTextToolTip = value;
            }
        }

        /// <summary>
        /// Represents the Object-AppletItem from the SVD file to display
        /// the Status Value of the BarGraph.
        /// </summary>
        /// <value>A string value.</value>
        /// <remarks>
        /// The property is Read-Write.
        /// </remarks>
        [Category("DTG-Digital")]
        [Description("Represents the Object-AppletItem from the SVD file to display the Status Value of the BarGraph")]
        [Browsable(true)]
        public string ObjectNameStatus
        {
            get
            {
                return this.strObjectNameStatus;
            }

            set
            {
                this.strObjectNameStatus = value;
                // The icon is shown only when a status object is named. EnableCycleValue and
                // ObjectNameDisplay also set this visibility, so the setter that runs last
                // decides.
                if (string.IsNullOrEmpty(this.strObjectNameStatus))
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
        /// Regulate the update time of the value of the Digital.
        /// </summary>
        /// <value>A <see cref="Int16">Integer</see> value.</value>
        [Description("Regulate the update time of the value of the Digital.")]
        [Category("DTG-Digital")]
        [Browsable(true)]
        public short CycleTimeValue
        {
            get
            {
                return this.shCycleTimeValue;
            }
            set
            {
                // A cycle time of zero or below is not stored but is still passed on to the LTU.
                if (value > 0)
                {
                    this.shCycleTimeValue = value;
                }
                this.dtgLTUcyclicValue.CycleTimeText = value;
                this.dtgLTUcyclicValue.CycleTimeUnit = value;
                // When a display object is set, the text cycle time must be forced to -1 after the
                // assignment above, or the value just passed would stay in effect.
                if (!string.IsNullOrEmpty(this.dtgLTUcyclicValue.ObjectNameDispVal))
                {
                    this.dtgLTUcyclicValue.CycleTimeText = -1;
                }
            }
        }


        /// <summary>
        /// Represents the name of the Value-Object in the SVD file for the Digital
        /// </summary>
        /// <value>A <see cref="String">string</see> value.</value>
        /// <remarks>
        /// The property is Read-Write.
        /// </remarks>
        [Description("Value to be plotted")]
        [DefaultValue("")]
        [Bindable(true)]
        [Category("DTG-Digital")]
        public string ObjectNameValue
        {
            get
            {
                return this.strObjectNameValue;
            }

            set
            {
                this.strObjectNameValue = value;
                // The LTU reads the value under the same object name.
                this.dtgLTUcyclicValue.ObjectNameText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Represents the name of the Object in the SVD file for the Minimum
        /// </summary>
        /// <value>A <see cref="String">string</see> value.</value>
        /// <remarks>
        /// The property is Read-Write.
        /// </remarks>
        [Description("Scale Minimum")]
        [Category("DTG-Digital")]
        [Bindable(true)]
        [DefaultValue("")]
        public string ObjectNameMin
        {
            get
            {
                return this.strObjectNameMin;
            }

            set
            {
                this.strObjectNameMin = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Represents the name of the Object in the SVD file for the Maximum
        /// </summary>
        /// <value>A <see cref="String">string</see> value.</value>
        /// <remarks>
        /// The property is Read-Write.
        /// </remarks>
        [Bindable(true)]
        [Description("Scale Maximum")]
        [Category("DTG-Digital")]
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
        /// Represents the name of the Object in the SVD file to limit display
        /// </summary>
        /// <value>A <see cref="String">string</see> value.</value>
        /// <remarks>
        /// The property is Read-Write.
        /// </remarks>
        [DefaultValue("")]
        [Category("DTG-Digital")]
        [Bindable(true)]
        [Description("Lo Limit")]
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
        /// Represents the name of the Object in the SVD file to limit display
        /// </summary>
        /// <value>A <see cref="String">string</see> value.</value>
        /// <remarks>
        /// The property is Read-Write.
        /// </remarks>
        [DefaultValue(0)]
        [Description("LoLo Limit")]
        [Category("DTG-Digital")]
        [Bindable(true)]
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
        /// Represents the name of the Object in the SVD file to limit display
        /// </summary>
        /// <value>A <see cref="String">string</see> value.</value>
        /// <remarks>
        /// The property is Read-Write.
        /// </remarks>
        [Bindable(true)]
        [Description("HiHi Limit")]
        [Category("DTG-Digital")]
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
        /// Represents the name of the Object in the SVD file to limit display
        /// </summary>
        /// <value>A <see cref="String">string</see> value.</value>
        /// <remarks>
        /// The property is Read-Write.
        /// </remarks>
        [DefaultValue(0)]
        [Bindable(true)]
        [Description("Hi Limit")]
        [Category("DTG-Digital")]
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
        /// This property is used to set the unit for the displayed value. (SVD format)
        /// </summary>
        /// <value>This holds the SVD object for unit of the primary value.</value>
        [DefaultValue("")]
        [Bindable(true)]
        [Category("DTG-Digital")]
        [Description("Unit for the value")]
        public string ObjectNameUnit
        {
            get
            {
                return this.strObjectNameUnit;
            }

            set
            {
                this.strObjectNameUnit = value;
                this.dtgLTUcyclicValue.ObjectNameUnit = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// This property get/set the tooltip text to display
        /// </summary>
        [Browsable(true)]
        [Description("ID for a string in a resource file to display the ToolTipText")]
        [Category("DTG-Digital")]
        public string ToolTipTextID
        {
            get
            {
                return this.strToolTipTextID;
            }

            set
            {
                this.strToolTipTextID = value;
            }
        }

        /// <summary>
        /// This property enable or disable the CyclicValue
        /// </summary>
        [Description("This property enable or disable the CyclicValue")]
        [Browsable(true)]
        [Category("DTG-Digital")]
        public bool EnableCycleValue
        {
            get
            {
                return this.blnCyclicValue;
            }

            set
            {
                this.blnCyclicValue = value;
                this.dtgLTUcyclicValue.Visible = this.blnCyclicValue;
                // Whenever a display object is set, the status icon stays hidden regardless of the
                // new value.
                if (!string.IsNullOrEmpty(this.strObjectNameDisplay))
                {
                    this.pbxStatus.Visible = false;
                }
                else
                {
                    this.pbxStatus.Visible = value;
                }

                // The height of pbxMain depends on whether the LTU is shown, so the layout is
                // recalculated.
                this.ResizeControl();
            }
        }

        /// <summary>
        /// Display Value to be plotted
        /// </summary>
        [Category("DTG-Digital")]
        [Description("Display Value to be plotted. The property ObjectNameValue also must be set to use this")]
        [DefaultValue("")]
        [Bindable(true)]
        public string ObjectNameDisplay
        {
            get
            {
                return this.strObjectNameDisplay;
            }

            set
            {
                this.strObjectNameDisplay = value;
                this.dtgLTUcyclicValue.ObjectNameDispVal = value;
                // Setting a display object name forces the text cycle time to -1 and hides the
                // status icon. Clearing the name again restores neither.
                if (!string.IsNullOrEmpty(value))
                {
                    this.dtgLTUcyclicValue.CycleTimeText = -1;
                    this.pbxStatus.Visible = false;
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// This property sets the Status Type
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Digital")]
        [Description("This property sets the Status Type ")]
        public enmStatusType StatusType
        {
            get 
            {  
                return this.enmStatusTyp;
            }
  
            set
            {
                // Must be set before status values arrive, because Status decodes each value only
                // at the moment it is set.
                this.enmStatusTyp = value;
                this.intStatusType = (int)this.enmStatusTyp;
            }
        }
        #endregion

        #region Category DTG-Digital-Set

        /// <summary>
        /// Get/set the Status value of the actual position
        /// </summary>
        [Description("Get/set the Status value of the actual position")]
        [Category("DTG-Digital")]
        [Browsable(false)]
        public string Status
        {
            set
            {
                // An empty status, or one containing "NAN", "nan" or "-/-", is ignored, and the
                // previous icon and number stay. A text that does not parse as an int also changes
                // nothing.
                if (!string.IsNullOrEmpty(value) && !IsNAN(value.ToString()))
                {
                    if (value == null) 
                    {  
                        return; 
                    }

                    this.strStatus = value;
                    int intSvdStatusFormat;
                    if (!string.IsNullOrEmpty(this.strStatus) &&
                        int.TryParse(this.strStatus, NumberStyles.Any, this.objCurrentCulInfo, out intSvdStatusFormat))
                    {
                        // The number is stored before classification, so the hover tooltip shows
                        // it even when the code hides the icon. With any StatusType other than
                        // Expanded or Condensed, only this number changes.
                        this.intStatusNum = intSvdStatusFormat;
                        // The ranges are checked at the moment the status arrives, using the
                        // StatusType in force then, and are not checked again later. Expanded:
                        // 0–39, 43 and 60 give FAILURE, 64–123 give UNCERTAIN, and 128–207 and
                        // 212–227 give GOOD. Any other code, such as 40 or 124, hides the icon.
                        if (this.intStatusType == (int)enmStatusType.Expanded)
                        {
                            if (intSvdStatusFormat >= EXPANDED_BAD_MIN1 && intSvdStatusFormat <= EXPANDED_BAD_MAX1 ||
                                intSvdStatusFormat == EXPANDED_BAD_VAL1 || intSvdStatusFormat == EXPANDED_BAD_VAL2)
                            {
                                this.SetIcon((int)enumStatus.FailureOrBad);
                            }
                            else if (intSvdStatusFormat >= EXPANDED_UNCERTAIN_MIN1 && intSvdStatusFormat <= EXPANDED_UNCERTAIN_MAX1)
                            {
                                this.SetIcon((int)enumStatus.OutOfScopeOrUncertain);
                            }
                            else if (((intSvdStatusFormat >= EXPANDED_GOOD_MIN1) && (intSvdStatusFormat <= EXPANDED_GOOD_MAX1)) ||
                                ((intSvdStatusFormat >= EXPANDED_GOOD_MIN2) && (intSvdStatusFormat <= EXPANDED_GOOD_MAX2)))
                            {
                                this.SetIcon((int)enumStatus.Good);
                            }
                            else
                            {
                                this.pbxStatus.Visible = false;
                            }
                        }
                        else if (this.intStatusType == (int)enmStatusType.Condensed)
                        {
                            // Condensed: 0, 75, 79 and 35–43 give FAILURE, 104–107 and 164–171 give
                            // MAINT_REQD, 120–123 give UNCERTAIN, 60–63 and 115–119 give OUT_SPEC,
                            // and 128–142, 160–163 and 188–191 give GOOD. None of these ranges
                            // overlap, so the order of the tests does not change the result. Any
                            // other code hides the icon.
                            if ((intSvdStatusFormat >= CONDENSED_FAIL_MIN1 && intSvdStatusFormat <= CONDENSED_FAIL_MAX1) ||
                                intSvdStatusFormat == CONDENSED_FAIL_VAL1 || intSvdStatusFormat == CONDENSED_FAIL_VAL2 || intSvdStatusFormat == CONDENSED_FAIL_VAL3)
                            {
                                this.SetIcon((int)enumStatus.FailureOrBad);
                            }
                            else if ((intSvdStatusFormat >= CONDENSED_MAINT_MIN1 && intSvdStatusFormat <= CONDENSED_MAINT_MAX1) ||
                                    (intSvdStatusFormat >= CONDENSED_MAINT_MIN2 && intSvdStatusFormat <= CONDENSED_MAINT_MAX2))
                            {
                                this.SetIcon((int)enumStatus.Maintainance);
                            }
                            else if (intSvdStatusFormat >= CONDENSED_OUTOFSCOPE_MIN1 && intSvdStatusFormat <= CONDENSED_OUTOFSCOPE_MAX1)
                            {
                                this.SetIcon((int)enumStatus.OutOfScopeOrUncertain);
                            }
                            else if ((intSvdStatusFormat >= CONDENSED_FUNCHK_MIN1 && intSvdStatusFormat <= CONDENSED_FUNCHK_MAX1) ||
                                ((intSvdStatusFormat >= CONDENSED_FUNCHK_MIN2) && (intSvdStatusFormat <= CONDENSED_FUNCHK_MAX2)))
                            {
                                this.SetIcon((int)enumStatus.FunctionCheck);
                            }
                            else if (((intSvdStatusFormat >= CONDENSED_GOOD_MIN1) && (intSvdStatusFormat <= CONDENSED_GOOD_MAX1)) ||
                                ((intSvdStatusFormat >= CONDENSED_GOOD_MIN2) && (intSvdStatusFormat <= CONDENSED_GOOD_MAX2)) ||
                                ((intSvdStatusFormat >= CONDENSED_GOOD_MIN3) && (intSvdStatusFormat <= CONDENSED_GOOD_MAX3)))
                            {
                                this.SetIcon((int)enumStatus.Good);
                            }
                            else
                            {
                                this.pbxStatus.Visible = false;
                            }
                        }
                    }
                }
            }

            get
            {
                return this.strStatus;
            }
        }

        /// <summary>
        /// Display the successful registration for the BarGraph.
        /// </summary>
        /// <value>Value is <see cref="Boolean.TrueString">True</see> 
        /// if registration was successful, otherwise <see cref="Boolean.FalseString">false</see>.</value>
        /// <remarks> The property is read-write.</remarks>
        [Description("Display the successful registration for the BarGraph.")]
        [Browsable(false)]
        [Category("DTG-Digital")]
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
        #endregion

        #region Category DTG-Digital-View

        /// <summary>
        /// This property get/set the actual caption of the Digital.
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Digital")]
        [Description("This property get/set the actual caption of the Digital.")]
        public string DigitalCaption
        {
            get
            {
                return this.gbxMain.Text;
            }
            set
            {
                this.gbxMain.Text = value;
            }
        }


        /// <summary>
        /// ID for a string in a resource file to display the caption of the Digital.
        /// </summary>
        [Description(
           "ID for a string in a resource file to display the caption of the Digital")]
        [Browsable(true)]
        [Category("DTG-Digital")]
        public string CaptionID
        {
            set
            {
                this.strCaptionID = value;
            }

            get
            {
                return this.strCaptionID;
            }
        }
        #endregion

        #region Category DTG-Digital-Do

        /// <summary>
        /// Get/set the value of the actual position of the Digital.
        /// </summary>
        [Browsable(false)]
        [Category("DTG-Digital")]
        [Description("Get/set the value of the actual position of the Digital.")]
        public string Value
        {
            set
            {
                if (this.objClass != null)
                {
                    // The registered culture is taken over before parsing, so numbers from the
                    // device are read with the device's decimal separator.
                    this.objCurrentCulInfo = this.objClass.objCurrentCulInfo;
                }

                this.strValue = value;
                this.ValidateValue();
                // Refresh repaints at once, so every value update redraws the bar synchronously.
                this.Refresh();
            }

            get
            {
                return this.strValue;
            }
        }
        #endregion

        #region Category DTG-Digital-Limits
        /// <summary>
        /// Get/set the value of the limit marker LoLim.
        /// </summary>
        [Browsable(false)]
        [Category("DTG-Digital")]
        [Description("Get/set the value of the limit marker LoLim.")]
        public string LoValue
        {
            set
            {
                // An empty limit is ignored, so the previous limit stays and a limit cannot be
                // cleared through this setter.
                if (string.IsNullOrEmpty(value)) 
                {
                    return; 
                }

                this.strLoValue = value;
                this.Refresh();
            }

            get
            {
                return this.strLoValue;
            }
        }
        #endregion

        #region Category DTG-Digital-Unit
        /// <summary>
        /// Get/set the string of the unit display.
        /// </summary>
        [Category("DTG-Digital")]
        [Description("Get/set the string of the unit display.")]
        [Browsable(false)]
        public string Unit
        {
            set
            {
                this.strUnit = value;
                // The value must not be null. Trailing and leading NUL characters from the device
                // are removed. A non-empty unit is treated as a resource id, which needs
                // objReServer from Register. An empty unit blanks the bar's unit text but leaves
                // the LTU's unit caption as it was.
                this.strUnit = this.strUnit.Trim(new char[] { '\0' });
                if (!string.IsNullOrEmpty(this.strUnit))
                {
                    this.strUnit = this.objReServer.GetTextFromResource(this.strUnit);
                    this.dtgLTUcyclicValue.CaptionUnit = strUnit;
                }
                this.Invalidate();
            }

            get
            {
                return this.strUnit;
            }
        }
        #endregion

        #region Category DTG-Digital-Limits
        /// <summary>
        /// Get/set the value of the limit marker HiLim.
        /// </summary>
        [Description("Get/set the value of the limit marker HiLim.")]
        [Browsable(false)]
        [Category("DTG-Digital")]
        public string HiValue
        {
            set
            {
                if (string.IsNullOrEmpty(value)) 
                {  
                    return; 
                }

                this.strHiValue = value;
                this.Refresh();
            }

            get
            {
                return this.strHiValue;
            }
        }

        /// <summary>
        /// Get/set the value of the limit marker LoLoLim.
        /// </summary>
        [Browsable(false)]
        [Category("DTG-Digital")]
        [Description("Get/set the value of the limit marker LoLoLim.")]
        public string LoLoValue
        {
            set
            {
                if (string.IsNullOrEmpty(value)) 
                { 
                    return; 
                }

                this.strLoLoValue = value;
                this.Refresh();
            }

            get
            {
                return this.strLoLoValue;
            }
        }

        /// <summary>
        /// This is the min value (left) for the BarGraph. It is changeable in runtime.
        /// </summary>
        [Description("This is the min value (left) for the BarGraph. It is changeable in runtime.")]
        [Browsable(false)]
        [Category("DTG-Digital")]
        public string DevMinValue
        {
            set
            {
                if (string.IsNullOrEmpty(value)) 
                {  
                    return; 
                }

                this.strDevMinValue = value;
                // The first call of either DevMinValue or DevMaxValue only arms validation, and
                // checking starts with the second call. For example, min "50" followed by max "10"
                // is reported as an error on the max call. If only one side ever arrives, it is
                // never checked against the default partner.
                if (this.blnValidateMinMax)
                {
                    this.ValidateMinMax();
                }
                else
                {
                    this.blnValidateMinMax = true;
                }

                this.Invalidate();
            }

            get
            {
                return this.strDevMinValue;
            }
        }

        /// <summary>
        /// Get/set the value of the limit marker HiHiLim.
        /// </summary>
        [Category("DTG-Digital")]
        [Description("Get/set the value of the limit marker HiHiLim.")]
        [Browsable(false)]
        public string HiHiValue
        {
            set
            {
                if (string.IsNullOrEmpty(value)) 
                {  
                    return; 
                }

                this.strHiHiValue = value;
                this.Refresh();
            }

            get
            {
                return this.strHiHiValue;
            }
        }

        /// <summary>
        /// This is the max value (right) for the BarGraph. It is changeable in runtime.
        /// </summary>
        [Category("DTG-Digital")]
        [Browsable(false)]
        [Description("This is the max value (right) for the BarGraph. It is changeable in runtime.")]
        public string DevMaxValue
        {
            set
            {
                if (string.IsNullOrEmpty(value)) 
                {  
                    return; 
                }

                this.strDevMaxValue = value;
                // Shares blnValidateMinMax with DevMinValue, so whichever of the two setters runs
                // first skips validation.
                if (this.blnValidateMinMax)
                {
                    this.ValidateMinMax();
                }
                else
                {
                    this.blnValidateMinMax = true;
                }

                this.Invalidate();
            }

            get
            {
                return this.strDevMaxValue;
            }
        }

        /// <summary>
        /// SVD format of the USERHANDLE_VALUE returns the delivery
        /// </summary>
        [Description("SVD format of the USERHANDLE_VALUE returns the delivery")]
        [Category("DTG-Digital")]
        [Browsable(false)]
        internal string SVDFormatValue
        {
            get { return string.Empty; }

            set { }
        }
        #endregion

        #region Category DTG-Digital-Visual

        /// <summary>
        /// Precision for the scale
        /// </summary>
        [Category("DTG-Digital")]
        [Browsable(true)]
        [Description("Precision for the scale")]
        public int Precision
        {
            get { return 0; }

            set { }
        }

        /// <summary>
        /// This property get/set the format of the displayed value and unit. _
        /// The format describes the visual width and the underlying type of the value to display.
        /// </summary>
        [Description("This property get/set the format of the displayed value and unit. _")]
        [Browsable(true)]
        [Category("DTG-Digital")]
        public string FormatValue
        {
            get { return string.Empty; }

            set { }
        }


        /// <summary>
        /// The color change-over into the statusConnect is made by describing an object of the BG
        /// </summary>
        [Description("The color change-over into the statusConnect is made by describing an object of the BG")]
        [Browsable(false)]
        [Category("DTG-Digital")]
        internal bool ConnectStatus
        {
            get { return true; }

            set { }
        }


        /// <summary>
        /// This property enable or disable the display of the limit items.
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Digital")]
        [Description("This property enable or disable the display of the limit items.")]
        public bool VisibleLimit
        {
            get { return true; }

            set { }
        }

        #endregion

        internal void UpdateLoValue(string loValue)
        {
            LoValue = loValue;
        }
        internal void UpdateLoLoValue(string loloValue)
        {
            LoLoValue = loloValue;
        }
        internal void UpdateHiValue(string hiValue)
        {
            HiValue = hiValue;
        }
        internal void UpdateHiHiValue(string hihiValue)
        {
            HiHiValue = hihiValue;
        }
        internal void UpdateRegisterStatus(bool registerStatus)
        {
            RegisterStatus = registerStatus;
        }
        internal void UpdateValue(string value)
        {
            Value = value;
        }
        internal void UpdateStatus(string status)
        {
            Status = status;
        }
        internal void UpdateDevMinValue(string devMinValue)
        {
            DevMinValue = devMinValue;
        }
        internal void UpdateDevMaxValue(string devMaxValue)
        {
            DevMaxValue = devMaxValue;
        }
        internal void UpdateUnit(string unit)
        {
            Unit = unit;
        }
        internal void UpdateSVDFormatValue(string formatValue)
        {
            SVDFormatValue = formatValue;
        }
        #endregion

        #region Instance handling

        /// <summary>
        /// Public Constructor of the DTGBargraph class.
        /// </summary>
        /// <value>An instance of a <see cref="DTGDigital"> DTGBargraph</see>.</value>
        public DTGDigital()
        {
            InitializeComponent();
            // The same grey as the child controls in the designer, so the picture boxes blend into
            // the panel.
            Color formelementbackgroundcolour = Color.FromArgb(240, 240, 240);
            this.BackColor = formelementbackgroundcolour;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.PictureBox pbxMain;
        /// <summary>
        /// Shows the cyclic value as text with its unit. Its TextChanged drives Value after
        /// Register.
        /// </summary>
        private DTGLabelTextUnit dtgLTUcyclicValue;
        /// <summary>
        /// Device-health icon. It auto-sizes to the image, which SetImageLTU accounts for when
        /// placing it.
        /// </summary>
        private System.Windows.Forms.PictureBox pbxStatus;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imglstIcons;
        private System.Windows.Forms.GroupBox gbxMain;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip and the image list. Child controls are disposed by the
            // base class through Controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbxMain = new System.Windows.Forms.PictureBox();
            this.dtgLTUcyclicValue = new DTGLabelTextUnit();
            this.pbxStatus = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imglstIcons = new System.Windows.Forms.ImageList(this.components);
            this.gbxMain = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStatus)).BeginInit();
            this.gbxMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbxMain
            // 
            this.pbxMain.BackColor = Color.FromArgb(240, 240, 240);
            this.pbxMain.Location = new Point(6, 14);
            this.pbxMain.Name = "pbxMain";
            this.pbxMain.Size = new Size(512, 89);
            this.pbxMain.TabIndex = 4;
            this.pbxMain.TabStop = false;
            this.pbxMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pbxMain_Paint);
            // 
            // dtgLTUcyclicValue
            // 
            this.dtgLTUcyclicValue.AcceptsReturn = false;
            this.dtgLTUcyclicValue.AlignmentLabel = ContentAlignment.MiddleLeft;
            this.dtgLTUcyclicValue.AlignmentUnit = ContentAlignment.MiddleLeft;
            this.dtgLTUcyclicValue.AutoCompleteMode = AutoCompleteMode.None;
            this.dtgLTUcyclicValue.AutoCompleteSource = AutoCompleteSource.None;
            this.dtgLTUcyclicValue.AutoSize = true;
            this.dtgLTUcyclicValue.BackColor = Color.FromArgb(240, 240, 240);
            this.dtgLTUcyclicValue.BackColorControl = SystemColors.Window;
            this.dtgLTUcyclicValue.BorderStyle = BorderStyle.Fixed3D;
            this.dtgLTUcyclicValue.CaptionLabel = null;
            this.dtgLTUcyclicValue.CaptionUnit = null;
            this.dtgLTUcyclicValue.CharacterCasing = CharacterCasing.Normal;
            this.dtgLTUcyclicValue.CycleTimeText = 0;
            this.dtgLTUcyclicValue.CycleTimeUnit = 0;
            this.dtgLTUcyclicValue.HideSelection = true;
            this.dtgLTUcyclicValue.LabelTextId = "";
            this.dtgLTUcyclicValue.LeftLabel = 0;
            this.dtgLTUcyclicValue.LeftText = 24;
            this.dtgLTUcyclicValue.LeftUnit = 331;
            this.dtgLTUcyclicValue.Lines = new string[0];
            this.dtgLTUcyclicValue.Location = new Point(6, 109);
            this.dtgLTUcyclicValue.MaxLength = 32767;
            this.dtgLTUcyclicValue.MaxLimt = "";
            this.dtgLTUcyclicValue.MinLimt = "";
            this.dtgLTUcyclicValue.Multiline = false;
            this.dtgLTUcyclicValue.Name = "dtgLTUcyclicValue";
            this.dtgLTUcyclicValue.ObjectNameDispVal = "";
            this.dtgLTUcyclicValue.ObjectNameText = "";
            this.dtgLTUcyclicValue.ObjectNameUnit = "";
            this.dtgLTUcyclicValue.PasswordChar = '\0';
            this.dtgLTUcyclicValue.ReadOnly = true;
            this.dtgLTUcyclicValue.RegisterStatusText = false;
            this.dtgLTUcyclicValue.RegisterStatusUnit = false;
            this.dtgLTUcyclicValue.ScrollBars = ScrollBars.None;
            this.dtgLTUcyclicValue.SetIcon = (ParameterIcon)4;
            this.dtgLTUcyclicValue.SetPrecision = 0;
            this.dtgLTUcyclicValue.ShowIcon = true;
            this.dtgLTUcyclicValue.Size = new Size(377, 20);
            this.dtgLTUcyclicValue.SuppressResize = true;
            this.dtgLTUcyclicValue.TabIndex = 2;
            this.dtgLTUcyclicValue.TextAlign = HorizontalAlignment.Right;
            this.dtgLTUcyclicValue.TextWidth = 301;
            this.dtgLTUcyclicValue.ToolTipIcon = null;
            this.dtgLTUcyclicValue.ToolTipText = "";
            this.dtgLTUcyclicValue.UnitTextId = "";
            this.dtgLTUcyclicValue.UseSystemPasswordChar = false;
            this.dtgLTUcyclicValue.VisibleLabel = false;
            this.dtgLTUcyclicValue.VisibleUnit = true;
            this.dtgLTUcyclicValue.WidthLabel = 102;
            this.dtgLTUcyclicValue.WidthUnit = 45;
            this.dtgLTUcyclicValue.WordWrap = true;
            // 
            // pbxStatus
            // 
            this.pbxStatus.BackColor = Color.FromArgb(240, 240, 240);
            this.pbxStatus.Location = new Point(465, 109);
            this.pbxStatus.Name = "pbxStatus";
            this.pbxStatus.Size = new Size(24, 24);
            this.pbxStatus.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbxStatus.TabIndex = 5;
            this.pbxStatus.TabStop = false;
            this.pbxStatus.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            // 
            // imglstIcons
            // 
            this.imglstIcons.ColorDepth = ColorDepth.Depth8Bit;
            this.imglstIcons.ImageSize = new Size(16, 16);
            this.imglstIcons.TransparentColor = Color.Transparent;
            // 
            // gbxMain
            // 
            this.gbxMain.Controls.Add(this.pbxStatus);
            this.gbxMain.Controls.Add(this.dtgLTUcyclicValue);
            this.gbxMain.Controls.Add(this.pbxMain);
            this.gbxMain.Dock = DockStyle.Fill;
            this.gbxMain.Location = new Point(0, 0);
            this.gbxMain.Name = "gbxMain";
            this.gbxMain.Size = new Size(534, 150);
            this.gbxMain.TabIndex = 9;
            this.gbxMain.TabStop = false;
            // 
            // DTGDigital
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbxMain);
            this.Name = "DTGDigital";
            this.Size = new Size(534, 150);
            this.Enter += new System.EventHandler(this.DTGDigital_Enter);
            this.Load += new System.EventHandler(this.DTGDigital_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DTGDigital_Paint);
            this.MouseHover += new System.EventHandler(this.DTGDigital_MouseHover);
            this.SizeChanged += new System.EventHandler(this.DTGDigital_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pbxMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStatus)).EndInit();
            this.gbxMain.ResumeLayout(false);
            this.gbxMain.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// Loads the DTGDigital
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">An EventArgs containing event data.</param>

        private void DTGDigital_Load(object sender, EventArgs e)
        {
            // Positions pbxMain before the first paint.
            this.SetMainDrawArea();
        }

        /// <summary>
        /// Paints the DTGDigital
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">A PaintEventArgs containing event data.</param>

        private void DTGDigital_Paint(object sender, PaintEventArgs e)
        {
            // Repainting the control also repaints the bar at once, so Invalidate on the control
            // is enough to redraw everything.
            this.pbxMain.Refresh();
        }

        /// <summary>
        /// Resize events of DTG Digital 
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">An EventArgs containing event data.</param>

        private void DTGDigital_SizeChanged(object sender, EventArgs e)
        {
            // Moves the picture box and the LTU to the new size.
            this.ResizeControl();
        }

        /// <summary>
        /// When Mouse enter DTG Digital
        /// This event is designed to display the message of tooltip
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">An EventArgs containing event data.</param>
        private void DTGDigital_Enter(object sender, EventArgs e)
        {
            // The tooltip is set only when there is text, so an empty resource leaves any earlier
            // tooltip in place.
            if (!string.IsNullOrEmpty(this.strTextToolTip))
            {
                this.toolTip1.SetToolTip((Control)sender, this.strTextToolTip);
            }
        }

        /// <summary>
        /// When Mouse Hovered DTG Digital
        /// This event is designed to display the message of tooltip
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">An EventArgs containing event data.</param>
        private void DTGDigital_MouseHover(object sender, EventArgs e)
        {
            // Same rule as on Enter: a tooltip is set only when there is text.
            if (!string.IsNullOrEmpty(this.strTextToolTip))
            {
                this.toolTip1.SetToolTip((Control)sender, this.strTextToolTip);
            }
        }

        /// <summary>
        /// Painting of the DTG DigitaL
        /// </summary>
        /// <param name="sender">This parameter specifies the source object for the event.</param>
        /// <param name="e">Paint Event data.</param>
        private void pbxMain_Paint(object sender, PaintEventArgs e)
        {
            // HighQuality smoothing is for the triangles and arrows. Only the listed exception
            // types are traced and swallowed; any other exception leaves this handler.
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                this.DrawMain(e.Graphics);
            }
            catch (NullReferenceException excNull)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excNull.Message + excNull.StackTrace);
            }
            catch (DivideByZeroException excDivideByZero)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excDivideByZero.Message + excDivideByZero.StackTrace);
            }
            catch (IndexOutOfRangeException excIndexOutOfRange)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excIndexOutOfRange.Message + excIndexOutOfRange.StackTrace);
            }
            catch (OutOfMemoryException excOutOfMemory)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excOutOfMemory.Message + excOutOfMemory.StackTrace);
            }
            catch (InvalidCastException excInvalidCast)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excInvalidCast.Message + excInvalidCast.StackTrace);
            }
        }

        /// <summary>
        /// When ltu text changed
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">An EventArgs containing event data.</param>
        private void dtgLTUcyclicValue_TextChanged(object sender, EventArgs e)
        {
            string strNewValue = this.GetLabelTextValue();
            // The text is compared with the stored normalised string, so repeating the same text
            // does not cause a reparse or a repaint. An empty LTU text arrives as "-/-" and sets
            // the NaN state.
            if (!strNewValue.Equals(this.strValue))
            {
                this.strValue = strNewValue;
                this.ValidateValue();
                this.Refresh();
            }
        }

        /// <summary>
        /// On the mouse over, it will display the status number through tooltip. (For debugging)
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">An EventArgs containing event data.</param>
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            // -1 means no status has parsed yet, so no tooltip is set. Otherwise the tooltip is
            // the resource text for "Status" followed by " -> " and the number, for example " ->
            // 128".
            if (this.intStatusNum == -1)
            {
                return;
            }

            Control c = sender as Control;
            string strEntireToolTip = this.TextFromResource("Status") + " -> " + this.intStatusNum.ToString();
            this.toolTip1.SetToolTip(c, strEntireToolTip);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Validate value
        /// </summary>
        private void ValidateValue()
        {
            // A parsed value is written back in the current culture's form, so "12.50" becomes
            // "12.5" under en-US. Text that does not parse is shown as "-/-" with the value set to
            // 0 and the NaN flag set, which makes the bar show "?" and skips the coloured band.
            if (double.TryParse(this.strValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblValue))
            {
                this.strValue = this.dblValue.ToString(this.objCurrentCulInfo);
                this.blnNaNValue = false;
                return;
            }

            this.strValue = DTGDigital.NANVALUE;
            this.dblValue = 0;
            this.blnNaNValue = true;
        }

        /// <summary>
        /// This method will resize the the control, and do the coordinates calculation again.
        /// </summary>
        private void ResizeControl()
        {
            this.SetMainDrawArea();
            if (this.blnCyclicValue)
            {
                this.SetImageLTU();
            }

            this.Invalidate();
        }

        /// <summary>
        /// This function formats the display of numbers between different scales
        /// </summary>
        /// <param name="value">value for which decimal has to be appended</param>
        /// <returns>value which is returned after appending decimals</returns>
        private string FormatDisplayValue(double value)
        {
            string displayText = string.Empty;
            double dblAbsValue = Math.Abs(value);
            if (dblAbsValue == 0)
            {
                displayText = value.ToString("0.0000", this.objCurrentCulInfo.NumberFormat);
            }
            else if (dblAbsValue >= 10000 || dblAbsValue <= 0.0001)
            {
                displayText = value.ToString("0.00E+00", this.objCurrentCulInfo.NumberFormat);
            }
            else if (this.blnOutputVariable)
            {
                displayText = value.ToString("000.00", this.objCurrentCulInfo.NumberFormat);
            }
            else if (dblAbsValue < 10)
            {
                displayText = value.ToString("0.0000", this.objCurrentCulInfo.NumberFormat);
            }
            else if (dblAbsValue < 100)
            {
                displayText = value.ToString("00.000", this.objCurrentCulInfo.NumberFormat);
            }
            else if (dblAbsValue < 1000)
            {
                displayText = value.ToString("000.00", this.objCurrentCulInfo.NumberFormat);
            }
            else if (dblAbsValue < 10000)
            {
                displayText = value.ToString("0000.0", this.objCurrentCulInfo.NumberFormat);
            }

            if (this.blnOutputVariable)
            {
                displayText = value.ToString("00.000", this.objCurrentCulInfo.NumberFormat);
            }

            return displayText;
        }

        /// <summary>
        /// Determines whether NAN
        /// </summary>
        /// <param name="value">The value to validate the NAN</param>
        private static bool IsNAN(string value)
        {
            // These are case-sensitive substring tests. Any text containing "NAN", "nan" or "-/-"
            // counts, while "NaN" does not.
            if (value.Contains(DTGDigital.NANREPRESENTATION1) ||
                value.Contains(DTGDigital.NANREPRESENTATION2) ||
                value.Contains(DTGDigital.NANVALUE))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///  This Method will load all icons into the imglstIcons object.
        /// </summary>
        private void FillImageList()
        {
            // Icons are loaded once, and only when the list is empty, a resource server is set and
            // the status box is visible. If ObjectNameStatus or EnableCycleValue has hidden the
            // box before Register, the list stays empty and the icon never changes. Load order:
            // device_ok, off specification, under test, maintenance required, failure. An icon
            // that is not found is skipped.
            if (this.imglstIcons.Images.Count == 0 && (null != objReServer) && this.pbxStatus.Visible)
            {
                Icon ico = this.objReServer.GetIconFromResource("device_ok");
                if (null != ico)
                {
                    this.imglstIcons.Images.Add(ico);
                }

                ico = this.objReServer.GetIconFromResource(RES_DEV_OFF_SPEC);
                if (null != ico)
                {
                    this.imglstIcons.Images.Add(ico);
                }

                ico = this.objReServer.GetIconFromResource(RES_DEV_UNDER_TEST);
                if (null != ico)
                {
                    this.imglstIcons.Images.Add(ico);
                }

                ico = this.objReServer.GetIconFromResource(RES_DEV_MNT_REQ);
                if (null != ico)
                {
                    this.imglstIcons.Images.Add(ico);
                }

                ico = this.objReServer.GetIconFromResource(RES_DEV_FAIL);
                if (null != ico)
                {
                    this.imglstIcons.Images.Add(ico);
                }
            }

            // Attached on every call, outside the icon check, so that from the first Register on
            // the displayed value follows the text of the LTU.
            this.dtgLTUcyclicValue.TextChanged += new EventHandler(this.dtgLTUcyclicValue_TextChanged);
        }

        /// <summary>
        /// This Method will set the private variable imageIndex with the
        /// value that has been transmitted.  Pass zero for no image
        /// </summary>
        /// <param name="imageIndex">Number of the icon in the imglstIcons ImageList.</param>
        private void SetIcon(int imageIndex)
        {
            // The box is made visible even when no icons are loaded, in which case it keeps its
            // previous image. The indices are positions in imglstIcons as FillImageList filled it,
            // so they only match if the enumStatus values follow that load order. Each icon that
            // could not be loaded moves every later one down by one position.
            this.pbxStatus.Visible = true;
            enumStatus imageIndexEnum = (enumStatus)imageIndex;
            if (this.imglstIcons.Images.Count != 0)
            {
                switch (imageIndexEnum)
                {
                    case enumStatus.FailureOrBad:
                        this.pbxStatus.Image = this.imglstIcons.Images[(int)enumStatus.FailureOrBad];
                        break;
                    // An OUT_SPEC request shows the image at the UNCERTAIN position.
                    case enumStatus.FunctionCheck:
                        this.pbxStatus.Image = this.imglstIcons.Images[(int)enumStatus.OutOfScopeOrUncertain];
                        break;
                    case enumStatus.Good:
                        this.pbxStatus.Image = this.imglstIcons.Images[(int)enumStatus.Good];
                        break;
                    // An UNCERTAIN request shows the image at the OUT_SPEC position.
                    case enumStatus.OutOfScopeOrUncertain:
                        this.pbxStatus.Image = this.imglstIcons.Images[(int)enumStatus.FunctionCheck];
                        break;
                    case enumStatus.Maintainance:
                        this.pbxStatus.Image = this.imglstIcons.Images[(int)enumStatus.Maintainance];
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Set the value of the property imageIndex. imageIndex determine how 
        /// the default image behaves
        /// </summary>
        /// <param name="imageIndex">Icon index.</param>
        private void SetImageIndex(int imageIndex)
        {
            this.intImageIndex = imageIndex;
        }

        /// <summary>
        /// This method will request the value of a resource id, that
        /// has been added to the Resource file via LoadResString of interface
        /// IResource.
        /// </summary>
        /// <param name="ResourceId"> Id of resource string.</param>
        /// <returns>The text from the resource table.</returns>
        internal string TextFromResource(string ResourceId)
        {
            // Returns an empty string when no id is given or Register has not yet supplied a
            // resource server. Captions and tooltips read that early therefore come out empty.
            string strResourceString = string.Empty;
            if (!string.IsNullOrEmpty(ResourceId) && (null != this.objReServer))
            {
                strResourceString = this.objReServer.GetTextFromResource(ResourceId);
            }

            return strResourceString;
        }

        /// <summary>
        /// This method gets the Label text value from the dtgLTU.
        /// </summary>
        /// <returns>The value displayed in the dtgLTU</returns>
        internal string GetLabelTextValue()
        {
            // An empty LTU text is reported as "-/-", which ValidateValue treats as not a number.
            if (!string.IsNullOrEmpty(this.dtgLTUcyclicValue.DigitalText))
            {
                return this.dtgLTUcyclicValue.DigitalText;
            }

            return DTGDigital.NANVALUE;
        }

        /// <summary>
        /// Sets the Main DrawArea
        /// </summary>
        private void SetMainDrawArea()
        {
            // gbxMain is docked at (0, 0), so pbxMain sits at (2, 13). A 534 x 150 group box gives
            // a picture box 514 px wide and 125 px high, or 140 px high without the LTU.
            this.pbxMain.Location = new Point(this.gbxMain.Left + 2, this.gbxMain.Top + 13);
            this.pbxMain.Width = this.gbxMain.Width - 20;
            // if cyclicvalue is true the LTU component will appear, 
            // therefore we have to decrease the size of the picture box.
            if (this.blnCyclicValue)
            {
                this.pbxMain.Height = this.gbxMain.Height - DTGDigital.LTU_LOCATION_FACTOR;
            }
            else
            {
                this.pbxMain.Height = this.gbxMain.Height - 10;
            }
        }

        /// <summary>
        /// This method sets the LTU the optimal position.
        /// </summary>
        private void SetImageLTU()
        {
            int _DistRectDigitalToPbxMain = (this.gbxMain.Width - this.rectDigital.Right) / 24;
            int _DistRectDigitalToPbxMainMin = (int)(this.rectDigital.Height * 0.6);
            if (_DistRectDigitalToPbxMain < _DistRectDigitalToPbxMainMin)
            {
                _DistRectDigitalToPbxMain = _DistRectDigitalToPbxMainMin;
            }

            this.dtgLTUcyclicValue.Width = 136;
            this.dtgLTUcyclicValue.TextWidth = 60;
            this.dtgLTUcyclicValue.WidthUnit = 45;
            this.dtgLTUcyclicValue.UseSpaceConstraint(true);

            // The LTU is right-aligned with pbxMain and placed 25 px above its bottom. For
            // example, Right 516 and Bottom 138 put it at (380, 113). The status icon goes 10 px
            // to its left, at x 346 with the 24 px design width. pbxStatus auto-sizes to its
            // image, so this position depends on the image shown.
            int _X_LTU = this.pbxMain.Right - this.dtgLTUcyclicValue.Width;
            this.dtgLTUcyclicValue.Location = new Point(_X_LTU, this.pbxMain.Bottom - LTU_LOCATION_FACTOR);
            _X_LTU = _X_LTU - this.pbxStatus.Width - 10;
            this.pbxStatus.Location = new Point(_X_LTU, this.pbxMain.Bottom - LTU_LOCATION_FACTOR);
        }

        /// <summary>
        /// This method draws the BarGraph.
        /// </summary>
        /// <param name="currentGraphics"> Graphics Object</param>
        private void DrawMain(Graphics currentGraphics)
        {
            try
            {
                // Like Value, this takes the registered culture, so a culture change shows on the
                // next paint.
                if (this.objClass != null)
                {
                    this.objCurrentCulInfo = this.objClass.objCurrentCulInfo;
                }

                // One brush is passed through all draw helpers, and each helper sets its Color
                // before filling. A new fill that does not set the colour inherits whatever the
                // previous helper left.
                SolidBrush subBrush = new SolidBrush(Color.FromArgb(150, Color.Black));
                Pen borderPen = new Pen(subBrush, 2);
                Color formelementbackgroundcolour = Color.FromArgb(221, 221, 221);
                // Bar geometry. With pbxMain at 514 x 125, rectDigital is (30, 10, 454, 62), so
                // Right is 484 and Bottom is 72. The 30 px margins leave room for the limit
                // triangles and the out-of-range arrows.
                this.rectDigital = new Rectangle(30, 10, this.pbxMain.Width - 60, (int)(this.pbxMain.Height * 0.5));
                currentGraphics.DrawRectangle(borderPen, this.rectDigital);

                // The LTU and the status icon are repositioned on every paint, so they follow size
                // changes without a separate layout pass.
                if (this.blnCyclicValue)
                {
                    this.SetImageLTU();
                }

                // The upper strip carries the limit colour and the lower strip carries the value
                // bar. With a 62 px bar, the upper strip is (31, 11, 452, 6). The lower strip
                // outline is (31, 18, 452, 8), using Height/7, while the fills below use Height/9
                // for both strips.
                Rectangle rectBorderIndicationUp = new Rectangle(
                    this.rectDigital.X + 1,
                    this.rectDigital.Y + 1,
                    this.rectDigital.Width - 2,
                    this.rectDigital.Height / 9);
                currentGraphics.DrawRectangle(borderPen, rectBorderIndicationUp);

                Rectangle rectBorderIndicationDn = new Rectangle(
                    this.rectDigital.X + 1,
                    rectBorderIndicationUp.Bottom + 1,
                    this.rectDigital.Width - 2,
                    this.rectDigital.Height / 7);
                currentGraphics.DrawRectangle(borderPen, rectBorderIndicationDn);

                SolidBrush subBrushIndicatorColor = new SolidBrush(formelementbackgroundcolour);
                RectangleF rectangle1 = new RectangleF(
                    this.rectDigital.X + 1,
                    this.rectDigital.Y + 1,
                    this.rectDigital.Width - 2,
                    this.rectDigital.Height / 9);
                currentGraphics.FillRectangle(subBrushIndicatorColor, rectangle1);

                RectangleF rectangle2 = new RectangleF(
                    this.rectDigital.X + 1,
                    rectBorderIndicationUp.Bottom + 1,
                    this.rectDigital.Width - 2,
                    this.rectDigital.Height / 9);
                currentGraphics.FillRectangle(subBrushIndicatorColor, rectangle2);

                // The range and the limits are parsed again on every paint, so they may arrive in
                // any order. The pixel factor below is rectDigital.Width / (max - min). For
                // example, 454 px over 0..100 gives 4.54 px per unit, so a value of 25 sits 113.5
                // px from the left edge. If max equals min, this double division yields infinity
                // or NaN rather than throwing.
                this.UpdateValues();

                // factor to convert %Value into pixel
                // so this.maxValue is equal to this.rectDigital.Width
                this.dblMultiplicationFactor = (this.rectDigital.Width) / (this.dblMaxValue - this.dblMinValue);

                // Check the Limit values
                if (!this.blnMinGTMax)
                {
                    this.blnTripAlarm = false;
                    this.blnWarningAlarm = false;
                    // The limits must be strictly increasing for a band to count. Both bands need
                    // min < LoLo < Lo < Hi < HiHi < max. Trip alone needs min < LoLo < HiHi < max,
                    // and warning alone needs min < Lo < Hi < max. A limit that was never set or
                    // does not parse reads as 0, so with the default min of 0 the test 0 < 0 fails
                    // and that band stays off.
                    if ((this.dblMinValue < this.dblLoLoLim) && (this.dblLoLoLim < this.dblLoLim) && (this.dblLoLim < this.dblHiLim) && (this.dblHiLim < this.dblHiHiLim) && (this.dblHiHiLim < this.dblMaxValue))
                    {
                        this.blnTripAlarm = true;
                        this.blnWarningAlarm = true;
                    }
                    else if ((this.dblMinValue < this.dblLoLoLim) && (this.dblLoLoLim < this.dblHiHiLim) && (this.dblHiHiLim < this.dblMaxValue))
                    {
                        this.blnTripAlarm = true;
                    }
                    else if ((this.dblMinValue < this.dblLoLim) && (this.dblLoLim < this.dblHiLim) && (this.dblHiLim < this.dblMaxValue))
                    {
                        this.blnWarningAlarm = true;
                    }

                    // Show the best found color
                    if ((this.dblValue >= this.dblMinValue) && (this.dblValue <= this.dblMaxValue) && !this.blnNaNValue)
                    {
                        // The coloured band is drawn only for an in-range numeric value. The
                        // triangles below are drawn whatever the value is.
                        if ((this.blnTripAlarm || this.blnWarningAlarm))
                        {
                            this.DrawLimitIndicator(currentGraphics, subBrushIndicatorColor);
                        }
                    }

                    // Show the limit indicators
                    if (this.blnWarningAlarm && this.blnTripAlarm)
                    {
                        // Red triangles mark the trip limits (LoLo, HiHi) and orange triangles
                        // mark the warning limits (Lo, Hi).
                        Color iconLoLoHiHi = Color.FromArgb(255, 0, 0);
                        this.DrawLimitIcon(currentGraphics, subBrushIndicatorColor, iconLoLoHiHi, this.dblLoLoLim);
                        this.DrawLimitIcon(currentGraphics, subBrushIndicatorColor, iconLoLoHiHi, this.dblHiHiLim);
                        Color iconLoHi = Color.FromArgb(255, 153, 0);
                        this.DrawLimitIcon(currentGraphics, subBrushIndicatorColor, iconLoHi, this.dblLoLim);
                        this.DrawLimitIcon(currentGraphics, subBrushIndicatorColor, iconLoHi, this.dblHiLim);
                    }
                    else if (this.blnWarningAlarm)
                    {
                        Color iconLoHi = Color.FromArgb(255, 153, 0);
                        this.DrawLimitIcon(currentGraphics, subBrushIndicatorColor, iconLoHi, this.dblLoLim);
                        this.DrawLimitIcon(currentGraphics, subBrushIndicatorColor, iconLoHi, this.dblHiLim);
                    }
                    else if (this.blnTripAlarm)
                    {
                        Color iconLoLoHiHi = Color.FromArgb(255, 0, 0);
                        this.DrawLimitIcon(currentGraphics, subBrushIndicatorColor, iconLoLoHiHi, this.dblLoLoLim);
                        this.DrawLimitIcon(currentGraphics, subBrushIndicatorColor, iconLoLoHiHi, this.dblHiHiLim);
                    }
                }
                else
                {
                    // Draw the error message when the limits are invalid
                    this.DrawRangeError(currentGraphics, subBrushIndicatorColor);
                }

                // Draw the number of the %-Value
                this.PlotValue(currentGraphics, subBrushIndicatorColor, rectBorderIndicationDn);

                // Write the unit
                this.DrawUnit(currentGraphics, subBrushIndicatorColor);
            }
            catch (NullReferenceException excNull)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excNull.Message + excNull.StackTrace);
            }
        }

        /// <summary>
        /// This method draws the limit indicator.
        /// </summary>
        /// <param name="currentGraphics">The current graphics.</param>
        /// <param name="brush">The brush.</param>
        private void DrawLimitIndicator(Graphics currentGraphics, SolidBrush brush)
        {
            try
            {
                RectangleF rectangle = new RectangleF();
                float rectWidth = 0;
                float rectWdthInPxl = 0;
                float rectCordinate = 0;
                // The branches are tried in order and exactly one colours the section of the upper
                // strip that holds the value: red beyond a trip limit, orange between a trip and a
                // warning limit or beyond a warning limit when only warnings apply, green inside
                // the warning or trip band. With min 0, max 100, LoLo 10, Lo 20, Hi 80, HiHi 90
                // and a 454 px bar (4.54 px per unit), a value of 5 gives red from X+1 that is
                // 44.4 px wide, 15 gives orange at X+45.4 that is 45.4 px wide, 50 gives green at
                // X+90.8 that is 272.4 px wide, 85 gives orange at X+363.2, and 95 gives red at
                // X+408.6. A value exactly on LoLo or HiHi counts as red, and a value exactly on
                // Lo or Hi counts as orange.
                if (this.blnTripAlarm && (this.dblValue <= this.dblLoLoLim))
                {
                    brush.Color = Color.FromArgb(255, 0, 0);
                    rectWidth = (float)((this.dblLoLoLim - this.dblMinValue) * this.dblMultiplicationFactor);
                    rectangle = new RectangleF(
                        this.rectDigital.X + 1,
                        this.rectDigital.Y + 1,
                        rectWidth - 1,
                        this.rectDigital.Height / 9);
                    // Clips the band at the bar's right edge. This matters when the limits and the
                    // range disagree after the min/max swap.
                    if (rectangle.Right > this.rectDigital.Right)
                    {
                        rectangle.Width = this.rectDigital.Width - (rectangle.X - this.rectDigital.X);
                    }

                    currentGraphics.FillRectangle(brush, rectangle);
                }
                else if (this.blnTripAlarm && this.blnWarningAlarm && (this.dblValue > this.dblLoLoLim) && (this.dblValue <= this.dblLoLim))
                {
                    brush.Color = Color.FromArgb(255, 153, 0);
                    rectWdthInPxl = (float)((this.dblLoLoLim - this.dblMinValue) * this.dblMultiplicationFactor);
                    rectWidth = (float)(((this.dblLoLim - this.dblMinValue) * this.dblMultiplicationFactor) - rectWdthInPxl);
                    // The start is clamped to the bar's left edge; the width is left as computed.
                    rectCordinate = (rectWdthInPxl < 0 ? 0 : rectWdthInPxl);
                    rectangle = new RectangleF(
                        this.rectDigital.X + rectCordinate,
                        this.rectDigital.Y + 1,
                        rectWidth,
                        this.rectDigital.Height / 9);
                    if (rectangle.Right > this.rectDigital.Right)
                    {
                        rectangle.Width = this.rectDigital.Width - (rectangle.X - this.rectDigital.X);
                    }

                    currentGraphics.FillRectangle(brush, rectangle);
                }
                else if (this.blnWarningAlarm && (this.dblValue > this.dblLoLim) && (this.dblValue < this.dblHiLim))
                {
                    brush.Color = Color.FromArgb(0, 255, 0);
                    rectWdthInPxl = (float)((this.dblLoLim - this.dblMinValue) * this.dblMultiplicationFactor);
                    rectWidth = (float)(((this.dblHiLim - this.dblMinValue) * this.dblMultiplicationFactor) - rectWdthInPxl);
                    rectCordinate = (rectWdthInPxl < 0 ? 0 : rectWdthInPxl);
                    rectangle = new RectangleF(
                        this.rectDigital.X + rectCordinate,
                        this.rectDigital.Y + 1,
                        rectWidth,
                        this.rectDigital.Height / 9);
                    if (rectangle.Right > this.rectDigital.Right)
                    {
                        rectangle.Width = this.rectDigital.Width - (rectangle.X - this.rectDigital.X);
                    }

                    currentGraphics.FillRectangle(brush, rectangle);
                }
                else if (this.blnWarningAlarm && this.blnTripAlarm && (this.dblValue >= this.dblHiLim) && (this.dblValue < this.dblHiHiLim))
                {
                    brush.Color = Color.FromArgb(255, 153, 0);
                    rectWdthInPxl = (float)((this.dblHiLim - this.dblMinValue) * this.dblMultiplicationFactor);
                    rectWidth = (float)(((this.dblHiHiLim - this.dblMinValue) * this.dblMultiplicationFactor) - rectWdthInPxl);
                    rectCordinate = (rectWdthInPxl < 0 ? 0 : rectWdthInPxl);
                    rectangle = new RectangleF(
                        this.rectDigital.X + rectCordinate,
                        this.rectDigital.Y + 1,
                        rectWidth,
                        this.rectDigital.Height / 9);
                    if (rectangle.Right > this.rectDigital.Right)
                    {
                        rectangle.Width = this.rectDigital.Width - (rectangle.X - this.rectDigital.X);
                    }

                    currentGraphics.FillRectangle(brush, rectangle);
                }
                else if (this.blnTripAlarm && (this.dblValue >= this.dblHiHiLim))
                {
                    brush.Color = Color.FromArgb(255, 0, 0);
                    rectWdthInPxl = (float)((this.dblHiHiLim - this.dblMinValue) * this.dblMultiplicationFactor);
                    rectWidth = (float)(((this.dblMaxValue - this.dblMinValue) * this.dblMultiplicationFactor) - rectWdthInPxl);
                    rectCordinate = (rectWdthInPxl < 0 ? 0 : rectWdthInPxl);
                    rectangle = new RectangleF(
                        this.rectDigital.X + rectCordinate,
                        this.rectDigital.Y + 1,
                        rectWidth,
                        this.rectDigital.Height / 9);
                    if (rectangle.Right > this.rectDigital.Right)
                    {
                        rectangle.Width = this.rectDigital.Width - (rectangle.X - this.rectDigital.X);
                    }

                    currentGraphics.FillRectangle(brush, rectangle);
                }
                else if (!this.blnWarningAlarm && this.blnTripAlarm && (this.dblValue > this.dblLoLoLim) && (this.dblValue < this.dblHiHiLim))
                {
                    brush.Color = Color.FromArgb(0, 255, 0);
                    rectWdthInPxl = (float)((this.dblLoLoLim - this.dblMinValue) * this.dblMultiplicationFactor);
                    rectWidth = (float)(((this.dblHiHiLim - this.dblMinValue) * this.dblMultiplicationFactor) - rectWdthInPxl);
                    rectCordinate = (rectWdthInPxl < 0 ? 0 : rectWdthInPxl);
                    rectangle = new RectangleF(
                        this.rectDigital.X + rectCordinate,
                        this.rectDigital.Y + 1,
                        rectWidth,
                        this.rectDigital.Height / 9);
                    if (rectangle.Right > this.rectDigital.Right)
                    {
                        rectangle.Width = this.rectDigital.Width - (rectangle.X - this.rectDigital.X);
                    }

                    currentGraphics.FillRectangle(brush, rectangle);
                }
                else if (!this.blnTripAlarm && this.blnWarningAlarm && (this.dblValue <= this.dblLoLim))
                {
                    brush.Color = Color.FromArgb(255, 153, 0);
                    rectWidth = (float)((this.dblLoLim - this.dblMinValue) * this.dblMultiplicationFactor);
                    rectangle = new RectangleF(
                        this.rectDigital.X + 1,
                        this.rectDigital.Y + 1,
                        rectWidth - 1,
                        this.rectDigital.Height / 9);
                    if (rectangle.Right > this.rectDigital.Right)
                    {
                        rectangle.Width = this.rectDigital.Width - (rectangle.X - this.rectDigital.X);
                    }

                    currentGraphics.FillRectangle(brush, rectangle);
                }
                else if (!this.blnTripAlarm && this.blnWarningAlarm && (this.dblValue >= this.dblHiLim))
                {
                    brush.Color = Color.FromArgb(255, 153, 0);
                    rectWdthInPxl = (float)((this.dblHiLim - this.dblMinValue) * this.dblMultiplicationFactor);
                    rectWidth = (float)(((this.dblMaxValue - this.dblMinValue) * this.dblMultiplicationFactor) - rectWdthInPxl);
                    rectCordinate = (rectWdthInPxl < 0 ? 0 : rectWdthInPxl);
                    rectangle = new RectangleF(
                        this.rectDigital.X + rectCordinate,
                        this.rectDigital.Y + 1,
                        rectWidth,
                        this.rectDigital.Height / 9);
                    if (rectangle.Right > this.rectDigital.Right)
                    {
                        rectangle.Width = this.rectDigital.Width - (rectangle.X - this.rectDigital.X);
                    }

                    currentGraphics.FillRectangle(brush, rectangle);
                }
            }
            catch (NullReferenceException excNull)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excNull.Message + excNull.StackTrace);
            }
        }

        /// <summary>
        /// This method draws the max/min value unit indicators.
        /// </summary>
        /// <param name="currentGraphics"> Graphics Object</param>
        /// <param name="brush">The brush.</param>
        private void DrawUnit(Graphics currentGraphics, SolidBrush brush)
        {
            try
            {
                brush.Color = Color.FromArgb(51, 51, 51);
                // pbxMain.Height / 50 is integer division, so the size moves in steps of 4 pt.
                // Both 125 px and 149 px give 8 pt. A string argument ignores the "D" specifier
                // and alignment 0 pads nothing, so the unit text is drawn as it is. With the 150
                // px group box the text top is 72 + (150 - 72) / 8 = 81. Below 50 px the size
                // would be 0, so no unit is drawn.
                if (this.pbxMain.Height < 50)
                {
                    return;
                }

                Font userFont = new Font(this.Font.FontFamily, 4 * (this.pbxMain.Height / 50));

                // Writes the Unit.
                string strUnit = string.Format(this.objCurrentCulInfo, "{0,0:D}", this.strUnit);
                SizeF size = currentGraphics.MeasureString(strUnit, userFont);
                currentGraphics.DrawString(
                    strUnit,
                    userFont,
                    brush,
                    (this.pbxMain.Width / 2) - (size.Width / 2),
                    this.rectDigital.Bottom + ((this.gbxMain.Bottom - this.rectDigital.Bottom) / 8));
            }
            catch (NullReferenceException excNull)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excNull.Message + excNull.StackTrace);
            }
        }

        /// <summary>
        /// This method displays an error in the Digital.
        /// </summary>
        /// <param name="currentGraphics"> Current Graphics Object</param>
        /// <param name="brush">The brush.</param>
        private void DrawRangeError(Graphics currentGraphics, SolidBrush brush)
        {
            try
            {
                // Drawn 25 px right of the bar's left edge and 10 px below it. With a 125 px
                // picture box the font is 3 * (125 / 40) = 9 pt.
                brush.Color = Color.FromArgb(255, 0, 0);
                if (this.pbxMain.Height < 40)
                {
                    return;
                }

                Font userFont = new Font(this.Font.FontFamily, 3 * (this.pbxMain.Height / 40));

                // Writes the error message.
                string strLblUnit = string.Format(this.objCurrentCulInfo, "{0,0:D}", this.strMinGTMax);
                currentGraphics.DrawString(
                    strLblUnit,
                    userFont,
                    brush,
                    this.rectDigital.X + DTGDigital.LTU_LOCATION_FACTOR,
                    this.rectDigital.Bottom + 10);
            }
            catch (NullReferenceException excNull)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excNull.Message + excNull.StackTrace);
            }
        }

        /// <summary>
        /// This method draws the main primary value indicator.
        /// </summary>
        /// <param name="currentGraphics"> Graphics Object</param>
        /// <param name="brush">The brush.</param>
        /// <param name="rectBorderIndicationDn">The rectangle bottom indicator border.</param>
        private void PlotValue(Graphics currentGraphics, SolidBrush brush, Rectangle rectBorderIndicationDn)
        {
            try
            {
                brush.Color = Color.FromArgb(51, 51, 51);
                // The font and text position use integer division. With a 62 px bar the size is 4
                // * (62 / 9) = 24 pt, and the text top is 26 + (72 - 26) / 9 = 31. Below 9 px the
                // size would be 0, so nothing is drawn.
                if (this.rectDigital.Height < 9)
                {
                    return;
                }

                Font userFont = new Font(this.Font.FontFamily, 4 * (this.rectDigital.Height / 9));
                float height = rectBorderIndicationDn.Bottom + ((this.rectDigital.Bottom - rectBorderIndicationDn.Bottom) / 9);
                if (!this.blnNaNValue)
                {
                    string strTextLimitvalue = string.Empty;
                    // Only when the registration reports a non-integer value is the string
                    // reformatted. A "-/-" result is shown as "?".
                    if ((null != this.objClass) && this.objClass.IsNonIntegerValue)
                    {
                        strTextLimitvalue = DTGHelper.FormatCyclicValue(
                            this.strValue,
                            this.objCurrentCulInfo,
                            this.blnOutputVariable);
                        if (strTextLimitvalue.Equals(DTGDigital.NANVALUE))
                        {
                            strTextLimitvalue = DTGDigital.INVALIDNUM;
                        }
                    }
                    else
                    {
                        strTextLimitvalue = this.strValue;
                    }

                    // Writes the value.
                    SizeF size = currentGraphics.MeasureString(strTextLimitvalue, userFont);
                    currentGraphics.DrawString(
                        strTextLimitvalue,
                        userFont,
                        brush,
                        this.rectDigital.Left + ((this.rectDigital.Width / 2) - (size.Width / 2)),
                        height);

                    // Show the value
                    if (this.dblValue >= this.dblMinValue && this.dblValue <= this.dblMaxValue)
                    {
                        // The value bar fills the lower strip from the left edge. For example, a
                        // value of 25 on 0..100 over 454 px gives a bar 113.5 px wide and 7 px
                        // high at y 19.
                        float ind = (float)((this.dblValue - this.dblMinValue) * this.dblMultiplicationFactor);
                        RectangleF rectangle = new RectangleF(
                            this.rectDigital.X,
                            rectBorderIndicationDn.Y + 1,
                            ind,
                            (this.rectDigital.Height / 9) + 1);
                        currentGraphics.FillRectangle(brush, rectangle);
                    }
                    else
                    {
                        this.DrawValueOutOfRange(currentGraphics, rectBorderIndicationDn);
                    }
                }
                else
                {
                    // Writes the invalid value marker.
                    string strLblUnit = string.Format(this.objCurrentCulInfo, "{0,0:D}", DTGDigital.INVALIDNUM);
                    SizeF size = currentGraphics.MeasureString(strLblUnit, userFont);
                    currentGraphics.DrawString(
                        strLblUnit,
                        userFont,
                        brush,
                        this.rectDigital.Left + ((this.rectDigital.Width / 2) - (size.Width / 2)),
                        height);
                }
            }
            catch (NullReferenceException excNull)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excNull.Message + excNull.StackTrace);
            }
        }

        /// <summary>
        /// This method draws the limit indicator icons .
        /// </summary>
        /// <param name="currentGraphics"> Graphics Object</param>
        /// <param name="brush">The brush.</param>
        /// <param name="iconColor">The color of the icon.</param>
        /// <param name="limitValue">limitValue to indicate.</param>
        private void DrawLimitIcon(Graphics currentGraphics, SolidBrush brush, Color iconColor, double limitValue)
        {
            try
            {
                // The apex sits on the limit's pixel, 2 px above the bar, with a 12 px base 10 px
                // above the bar. For example, LoLo 10 on a 0..100 range over 454 px puts the apex
                // at x 75.4 and the base from 69.4 to 81.4 at y 0. A position outside the bar is
                // not drawn.
                float wRectDigital = (float)((limitValue - this.dblMinValue) * this.dblMultiplicationFactor);
                float pixelPosValue = (float)(this.rectDigital.X + wRectDigital);
                pixelPosValue = pixelPosValue < 0 ? 0 : pixelPosValue;
                if (pixelPosValue <= this.rectDigital.Right && pixelPosValue >= this.rectDigital.Left)
                {
                    PointF pnt1 = new PointF(pixelPosValue - 6, this.rectDigital.Top - 10);
                    PointF pnt2 = new PointF(pixelPosValue, this.rectDigital.Top - 2);
                    PointF pnt3 = new PointF(pixelPosValue + 6, this.rectDigital.Top - 10);
                    PointF[] limitIconPoints = { pnt1, pnt2, pnt3 };
                    brush.Color = iconColor;
                    currentGraphics.DrawPolygon(new Pen(Color.Black), limitIconPoints);
                    currentGraphics.FillPolygon(brush, limitIconPoints);
                }
            }
            catch (NullReferenceException excNull)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excNull.Message + excNull.StackTrace);
            }
        }

        /// <summary>
        /// This method draws the indicator illustrating the value is out of the max or the min range.
        /// </summary>
        /// <param name="currentGraphics">Graphics Object</param>
        /// <param name="rectBorderIndicationDn"> The bottom border indicator rectangle</param>
        private void DrawValueOutOfRange(Graphics currentGraphics, Rectangle rectBorderIndicationDn)
        {
            try
            {
                // With a 62 px bar and the lower strip ending at 26, the pen is (62 - 26) / 4 = 9
                // px wide and the arrow runs at y 26 - (26 - 72) / 2 = 49.
                float arrowHeight = (this.rectDigital.Height - rectBorderIndicationDn.Bottom) / 4;
                Pen outOfRangePen = new Pen(Color.Black, arrowHeight);
                float heightCordinate = rectBorderIndicationDn.Bottom - ((rectBorderIndicationDn.Bottom - this.rectDigital.Bottom) / 2);
                PointF pixelStartPoint = new PointF();
                PointF pixelEndPoint = new PointF();
                outOfRangePen.StartCap = LineCap.Flat;
                outOfRangePen.EndCap = LineCap.ArrowAnchor; // Define arrow shape
                // The arrow points toward its end point. Below min it runs from x 78 to x 50,
                // pointing left. Above max it runs from x 421 to x 454, pointing right. Both
                // examples use a 454 px bar.
                if (this.dblValue < this.dblMinValue)
                {
                    pixelStartPoint = new PointF((this.rectDigital.X + (this.rectDigital.Width / 4)) - 65, heightCordinate);
                    pixelEndPoint = new PointF(this.rectDigital.X + 20, heightCordinate);
                }
                else if (this.dblValue > this.dblMaxValue)
                {
                    pixelStartPoint = new PointF((this.rectDigital.Width - (this.rectDigital.Width / 4)) + 80, heightCordinate);
                    pixelEndPoint = new PointF(this.rectDigital.Width, heightCordinate);
                }

                currentGraphics.DrawLine(outOfRangePen, pixelStartPoint, pixelEndPoint);
            }
            catch (NullReferenceException excNull)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excNull.Message + excNull.StackTrace);
            }
        }

        /// <summary>
        /// This method will be called to register the Instance of the Digital
        /// </summary>
        /// <param name="clsAppletItemManager">Manager object</param>
        /// <returns>The GeneralCodes value</returns>
        private GeneralCodes Register(IAppletItemManager clsAppletItemManager)
        {
            GeneralCodes err = 0;
            err = GeneralCodes.E_FAIL;

            try
            {
                // A previous registration is released first, so registering again replaces the
                // registration instead of adding to it.
                if (this.objClass != null)
                {
                    this.UnRegister();
                }

                this.objClass = new ClsDTGDigital();
                // The control reference is handed over before RegisterControlItem, which may
                // deliver values back through the Update methods during that call.
                this.objClass.SetControlRef = this;
                err = this.objClass.RegisterControlItem(clsAppletItemManager);

                // Tooltip and caption are read only after registration, because the resource
                // server is needed for them.
                this.strTextToolTip = this.TextFromResource(this.strToolTipTextID);
                // blnRegisterStatus is read after RegisterControlItem, so a status set during that
                // call decides whether the caption is replaced with the resource text.
                if (this.blRegisterStatus)
                {
                    this.gbxMain.Text = this.TextFromResource(this.strCaptionID);
                }

                return err;
            }
            catch (NullReferenceException excNull)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excNull.Message + excNull.StackTrace);
            }

            return GeneralCodes.E_FAIL;
        }

        /// <summary>
        /// This method will be called to unregister the Instance of the Bargraph.
        /// </summary>
        /// <returns>GeneralCodes error code</returns>
        private GeneralCodes UnRegister()
        {
            GeneralCodes generalCodesReturned = GeneralCodes.E_FAIL;
            // RegisterStatus is cleared even when nothing was registered.
            if (this.objClass != null)
            {
                generalCodesReturned = this.objClass.UnRegisterControlItem();
                this.objClass = null;
            }

            this.RegisterStatus = false;
            return generalCodesReturned;
        }

        /// <summary>
        /// Set the tooltips on the switch by getting the text from the resources
        /// </summary>
        private void SetToolTip()
        {
            this.strGood = this.TextFromResource(DTGDigital.RES_GOOD);
            this.strGoodCasNCas = this.TextFromResource(DTGDigital.RES_GOOD_CNC);
            this.strBad = this.TextFromResource(DTGDigital.RES_BAD);
            this.strFailure = this.TextFromResource(DTGDigital.RES_FAILURE);
            this.strUncertain = this.TextFromResource(DTGDigital.RES_UNCERTAIN);
            this.strMaintanance = this.TextFromResource(DTGDigital.RES_MAINT);
            this.strOutofScope = this.TextFromResource(DTGDigital.RES_OUT_SCOPE);
            this.strFuncCheck = this.TextFromResource(DTGDigital.RES_FUNC_CHECK);
        }

        /// <summary>
        /// Updates the values
        /// </summary>
        private void UpdateValues()
        {
            // The return values are ignored. A failed parse, or a string that was never set,
            // leaves the field at 0 because TryParse writes 0 to its out argument. The value
            // string is already normalised by ValidateValue, or it is "-/-", which parses to 0.
            double.TryParse(this.strLoLoValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblLoLoLim);
            double.TryParse(this.strLoValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblLoLim);
            double.TryParse(this.strHiValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblHiLim);
            double.TryParse(this.strHiHiValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblHiHiLim);
            double.TryParse(this.strValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblValue);
            double.TryParse(this.strDevMaxValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblMaxValue);
            double.TryParse(this.strDevMinValue, NumberStyles.Any, this.objCurrentCulInfo, out this.dblMinValue);
            //// Calculate new Min and Max, if Min > Max
            //// Switch Min and Max
            if (this.dblMaxValue < this.dblMinValue)
            {
                // Min and max are swapped only for drawing, which keeps the pixel factor positive.
                // blnMinGTMax, set by ValidateMinMax, still decides whether the range error is
                // shown.
                double temp = this.dblMaxValue;
                this.dblMaxValue = this.dblMinValue;
                this.dblMinValue = temp;
            }
        }

        /// <summary>
        /// Validates the Min-Max
        /// </summary>
        private void ValidateMinMax()
        {
            double devMax = 0, devMin = 0;
            double.TryParse(this.strDevMaxValue, NumberStyles.Any, this.objCurrentCulInfo, out devMax);
            double.TryParse(this.strDevMinValue, NumberStyles.Any, this.objCurrentCulInfo, out devMin);

            // Both values are read from the stored strings, so a text that does not parse compares
            // as 0. For example, min "abc" and max "0" produce the MINEQMAX message. Either error
            // sets blnMinGTMax, and DrawMain then shows the message in place of the limit bands
            // and triangles.
            if (devMin > devMax)
            {
                this.blnMinGTMax = true;
                this.strMinGTMax = this.TextFromResource(RES_MINGTMAX);
            }
            else if (devMin == devMax)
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
        #endregion

        #region IRegUnregister Members
        /// <summary>
        /// public method to commit pending changes on the control.
        /// </summary>
        /// <returns>true if successful</returns>
        bool IRegUnregister.CommitParameterChange()
        {
            return true;
        }

        /// <summary>
        /// public method which states the different cases where the parameters is changed
        /// from the parameter control.
        /// </summary>
        /// <returns>DataState value</returns>
        DataState IRegUnregister.ControlDataChanged()
        {
            // The control only displays values, so it never reports changed data.
            DataState dataState = DataState.VALID_DATA_NOT_MODIFIED;
            return dataState;
        }

        /// <summary>
        /// public method to request textstring, identified by ResourceId
        /// </summary>
        /// <returns>true if successful</returns>
        bool IRegUnregister.RefreshResourceString()
        {
            try
            {
                // objClass must exist. Before Register, the NullReferenceException is caught and
                // false is returned. The country code is read back by ref and used as an LCID, and
                // the culture is replaced only when the read returns OK. useUserOverride false
                // ignores the user's regional overrides.
                GeneralCodes errorCode = this.objClass.objMyAppletRef.GetUIntValue(
                    this.objClass.intPrivCountryCodeHdl,
                    ref this.objClass.intCountryCode);
                if (errorCode == GeneralCodes.S_OK)
                {
                    // The new culture takes effect on the next Value set or paint, because both
                    // copy objClass.objCurrentCulInfo.
                    this.objClass.objCurrentCulInfo = new CultureInfo(this.objClass.intCountryCode, false);
                }

                if (this.blRegisterStatus)
                {
                    this.gbxMain.Text = this.TextFromResource(this.strCaptionID);
                }

                this.strTextToolTip = this.TextFromResource(this.strToolTipTextID);
                this.SetToolTip();
                return true;
            }
            catch (NullReferenceException excNull)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, excNull.Message + excNull.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// This public method unregister the DTG Digital instance object.
        /// </summary>
        /// <returns>A GeneralCodes value.</returns>

        GeneralCodes IRegUnregister.UnRegister()
        {
            // The LTU is released before this control. The code returned is this control's own,
            // which is E_FAIL when it was never registered.
            if (this.objCycleValue != null)
            {
                this.objCycleValue.UnRegister();
            }

            return this.UnRegister();
        }

        /// <summary>
        /// This public method register the DTG Digital instance object.
        /// </summary>
        /// <param name="clsAppletItemManager">Manager object containing the 
        /// SvdItemlist of the Applet.</param>
        /// <param name="Parent">IResource object needed to requests textstring, identified by ResourceId.</param>
        /// <returns>A GeneralCodes value.</returns>
        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
            // The dialog instance is fetched once. Its item manager reference is replaced on every
            // Register with the latest one.
            if (this.objDlg == null)
            {
                this.objDlg = Dlg.GetInstance;
            }

            objDlg.AppletItemMngRef = clsAppletItemManager;
            // The resource server must be stored before SetToolTip and FillImageList, because both
            // read it.
            this.objReServer = Parent;
            this.SetToolTip();
            this.FillImageList();

            this.objCycleValue = this.dtgLTUcyclicValue;

            // The LTU is registered before this control. Its result is overwritten, so the code
            // returned reflects only this control's own registration.
            GeneralCodes errorCode = this.objCycleValue.Register(clsAppletItemManager, Parent);
            errorCode = this.Register(clsAppletItemManager);
            return errorCode;
        }

        /// <summary>
        /// public method to commit pending changes on the control.
        /// </summary>
        /// <returns>true if successful</returns>
        bool IRegUnregister.DiscardParameterChange()
        {
            return true;
        }



        /// <summary>
        /// Deligate to use the property from another thread.
        /// Redmine ID :24618
        /// </summary>
        /// <param name="value">Returns the value of requested object.</param>
        internal delegate void SetDigitalBoolValue(bool value);

        /// <summary>
        /// Deligate to use the property from another thread.
        /// Redmine ID :24618
        /// </summary>
        /// <param name="value">Returns the value of requested object.</param>
        internal delegate void SetDigitalStringValue(string value);
        #endregion
    }
}
