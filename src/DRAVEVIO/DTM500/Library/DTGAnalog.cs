/*
 * Shows one analog reading as a user control: a group box holds a DTGAnalogBase display, a
 * DTGLabelTextUnit cycle-value field below it, and a status icon with a tooltip. Most public
 * properties pass straight through to the base display, and a few also copy their value into the
 * cycle-value field. Registration has a set order: the parent resource is stored first, then
 * tooltip strings and icons are loaded, the cycle-value field is registered, its text is pushed
 * into the base, and finally the base is registered and hooked to status updates. Status strings
 * are parsed as integers and sorted into icon groups by one of two range tables, chosen by
 * StatusType.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using System.Drawing;
using System.Globalization;

namespace DRAVEVIO.DTM500.Library
{   
    /// <summary>
    /// Display an analog value
    /// </summary>
    public sealed partial class DTGAnalog : UserControl, IRegUnregister
    {
        internal delegate void SetAnalogStringValue(string valueString);
        
        #region DEFINES

        //Constants used to define the difference of values for the control creation

        private const Int32 MIN_DIFF_LEFT_RIGHT = 10;
        /// <summary>
        /// ControlResize uses these three offsets. The top offset also serves as the horizontal
        /// trim when the cycle value is hidden. The sum 30 + 10 + 5 = 45 is the extra height added
        /// to the group box in both layouts.
        /// </summary>
        private const Int32 MIN_DIFF_TOP_BOTTOM = 20;
        private const Int32 MIN_DIFF_REF_VALUE = 30;

        #region Status Values

        /// <summary>
        /// These are resource keys, not display text; AssignToolTipValues passes each one to
        /// LoadResString.
        /// </summary>
        private const string STATUS_GOOD = "DTG_GOOD";
        private const string STATUS_GOOD_CNC = "DTG_GOOD_CNC";//Good changed due to a Configuration 
        private const string STATUS_BAD = "DTG_BAD";
        private const string STATUS_FAILURE = "DTG_FAILURE";
        private const string STATUS_UNCERTAIN = "DTG_UNCERTAIN";
        private const string STATUS_MAINT = "DTG_MAINT";
        private const string STATUS_OUT_SCOPE = "DTG_OUT_SCOPE";
        private const string STATUS_FUNC_CHECK = "DTG_FUNC_CHECK";
        /// <summary>
        /// Shown in place of the cycle value whenever the cycle-value field's text is null or
        /// empty.
        /// </summary>
        internal const string NANVALUE = "-/-";

        //entended status
        private const int EXPANDED_BAD_MIN1 = 0;	//Bad (not used or Regular activity)
        /// <summary>
        /// The Status setter checks the expanded bad set first: 0 to 39, plus the single values 43
        /// and 60.
        /// </summary>
        private const int EXPANDED_BAD_MAX1 = 39;
        private const int EXPANDED_BAD_VAL1 = 43;	//Bad: STATUSBADFAIL (Maintenance alarm)
        private const int EXPANDED_BAD_VAL2 = 60;	//Bad: STATUSBADFAIL (Maintenance alarm)

        /// <summary>
        /// A single range, 64 to 123, chosen when the value is not in the bad set.
        /// </summary>
        private const int EXPANDED_UNCERTAIN_MIN1 = 64;	//Uncertain. Maintenance alarm or Event due to acitivity changes.
        private const int EXPANDED_UNCERTAIN_MAX1 = 123;

        /// <summary>
        /// Good covers two ranges, 128 to 207 and 212 to 227. Any expanded value outside all listed
        /// sets, such as 208 or 250, hides the icon.
        /// </summary>
        private const int EXPANDED_GOOD_MIN1 = 128;	//Good: STATUSOK 
        private const int EXPANDED_GOOD_MAX1 = 207;
        private const int EXPANDED_GOOD_MIN2 = 212;
        private const int EXPANDED_GOOD_MAX2 = 227;

        //condensed status
        private const int CONDENSED_FAIL_VAL1 = 0;//Failure: STATUSBADFAIL
        /// <summary>
        /// In condensed mode, failure covers 35 to 43 plus the single values 0, 75 and 79. Note
        /// that 60 means function check here but bad in expanded mode.
        /// </summary>
        private const int CONDENSED_FAIL_VAL2 = 75;//Failure: STATUSBADFAIL
        private const int CONDENSED_FAIL_VAL3 = 79;//Failure: STATUSBADFAIL
        private const int CONDENSED_FAIL_MIN1 = 35;//Failure: STATUSBADFAIL
        private const int CONDENSED_FAIL_MAX1 = 43;//Failure: STATUSBADFAIL

        /// <summary>
        /// The condensed ranges do not overlap, so the order in which the Status setter tests them
        /// does not change the result.
        /// </summary>
        private const int CONDENSED_FUNCHK_MIN1 = 60;	//Function check: STATUSFUNCHK 
        private const int CONDENSED_FUNCHK_MAX1 = 63;
        private const int CONDENSED_FUNCHK_MIN2 = 115;	//Function check: STATUSFUNCHK 
        private const int CONDENSED_FUNCHK_MAX2 = 119;
        private const int CONDENSED_OUTOFSCOPE_MIN1 = 120;//Out of service: STATUSOUTSCOPE
        private const int CONDENSED_OUTOFSCOPE_MAX1 = 123;
        private const int CONDENSED_MAINT_MIN1 = 104;//Maintenance: STATUSMAINT
        private const int CONDENSED_MAINT_MAX1 = 107;
        private const int CONDENSED_MAINT_MIN2 = 164;//Maintenance: STATUSMAINT
        private const int CONDENSED_MAINT_MAX2 = 171;


        /// <summary>
        /// Good covers 128 to 142, 160 to 163 and 188 to 191. A condensed value such as 150 matches
        /// no range and hides the icon.
        /// </summary>
        private const int CONDENSED_GOOD_MIN1 = 128;//Good: STATUSALARM
        private const int CONDENSED_GOOD_MAX1 = 142;
        private const int CONDENSED_GOOD_MIN2 = 160;//Good: STATUSALARM
        private const int CONDENSED_GOOD_MAX2 = 163;
        private const int CONDENSED_GOOD_MIN3 = 188;//Good: STATUSALARM
        private const int CONDENSED_GOOD_MAX3 = 191;
        #endregion

        #endregion

        #region Vars

        /// <summary>
        /// Holds the CaptionId value exactly as given; it is shown as the group box title without
        /// translation.
        /// </summary>
        private string strCaption;
        /// <summary>
        /// Kept alongside intStatusType; the StatusType setter updates both, and the Status setter
        /// compares only the integer copy.
        /// </summary>
        private enmStatusType enmStatusTyp;//votes attached to the parameter are condensed or extended 
        private Int32 intStatusType;

        /// <summary>
        /// Null until Register runs, which is why UnRegister checks it before calling.
        /// </summary>
        private IRegUnregister objCycleValue;

        /// <summary>
        /// Starts true, so the constructor lays the control out with the cycle-value field shown.
        /// </summary>
        private Boolean blnCycleValue = true;
        /// <summary>
        /// Only its emptiness is used here, to decide whether the status icon is visible.
        /// </summary>
        private String strObjectNameStatus = string.Empty;
        /// <summary>
        /// Keeps the last non-empty status string, even one that fails to parse.
        /// </summary>
        private String strStatus = string.Empty;
        /// <summary>
        /// Stays -1 until a status string parses as an integer; the tooltip handler shows nothing
        /// while it is -1.
        /// </summary>
        private Int32 intStatusNum = -1;//to give tooltip properly

        #region ControlInternalWidgets

        /// <summary>
        /// Created in the constructor, not by the designer. It is therefore still null during the
        /// first ControlResize and the first EnableCycleValue call, which both check for null.
        /// </summary>
        internal System.Windows.Forms.PictureBox StatusImage;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Declared here but created in InitializeComponent. It starts empty and is filled by
        /// FillImageList during Register.
        /// </summary>
        private System.Windows.Forms.ImageList imglstIcons;

        #endregion

        #region ToolTipsValues

        /// <summary>
        /// Loaded from resources by AssignToolTipValues, at registration and again after each
        /// language refresh.
        /// </summary>
        private string strGood;
        private string strGoodCasNCas;
        private string strBad;
        private string strFailure;
        private string strUncertain;
        private string strMaintanance;
        private string strOutofScope;
        private string strFuncCheck;

        #endregion
        
        #endregion

        #region internal functions
        /// <summary>
        /// Routes library-internal updates through the Status setter, so they get the same parsing
        /// and icon selection as a public assignment.
        /// </summary>
        internal void UpdateStatus(string status)
        {
            Status = status;
        }
        /// <summary>
        /// Goes through the Unit setter, which also copies the unit into the cycle-value field.
        /// </summary>
        internal void UpdateUnit(string unit)
        {
            Unit=unit;
        }
 
        #endregion
        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because ControlResize and EnableCycleValue use the
        /// designer-created children. The status picture box is built afterwards, so those first
        /// layout passes skip it.
        /// </summary>
        public DTGAnalog()
        {
            InitializeComponent();
            ControlResize();          
            EnableCycleValue = blnCycleValue;            
            //StatusImage and tool tip part
            StatusImage = new PictureBox();
            gbAnalog.Controls.Add(StatusImage);
            // Passing the components container makes the tooltip part of it, so the Dispose
            // override in the designer file disposes it along with the container.
            toolTip = new ToolTip(components);
            // 
            // pictureBox2
            //
            StatusImage.Location = new System.Drawing.Point(MIN_DIFF_TOP_BOTTOM, 40);
            StatusImage.Name = "pictureBox2";
            StatusImage.Size = new System.Drawing.Size(24, 24);
            StatusImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            StatusImage.TabIndex = 1;
            StatusImage.TabStop = false;
            // Stays hidden until EnableCycleValue, ObjectNameStatus or a matching status value
            // makes it visible.
            StatusImage.Visible = false;
            StatusImage.MouseEnter += new System.EventHandler(pictureBox2_MouseEnter);
            // Overrides the designer widths for the text and unit parts. This happens after the
            // layout passes above, so the field's final width only affects the next ControlResize.
            dtgLTUcycleValue.TextWidth = 60;
            dtgLTUcycleValue.WidthUnit = 45;
            dtgLTUcycleValue.UseSpaceConstraint(true);
        }
        
        #endregion 

        #region Events
        /// <summary>
        /// Rebuilds the tooltip text on every hover from the last parsed status number, for example
        /// the localized "Status" text followed by " -&gt; 130".
        /// </summary>
        private void pictureBox2_MouseEnter(object sender, System.EventArgs e)
        {
            // No status has parsed yet, so any existing tooltip text is left as it is.
            if (intStatusNum == -1)
                return;

            Control senderControl = (sender as Control);
            string strToolTip = dtgAnalogBase1.LoadResString("Status") + " -> " + intStatusNum.ToString();
            toolTip.SetToolTip(senderControl, strToolTip);
        }
        /// <summary>
        /// Runs the layout again whenever the group box changes size. ControlResize also sets the
        /// group box size, so it can raise this event itself.
        /// </summary>
        private void gbAnalog_Resize(object sender, EventArgs e)
        {
            ControlResize();
        }
        /// <summary>
        /// Attached in FillImageList, not by the designer, so the base display starts following the
        /// cycle-value text only after Register. Empty text becomes "-/-".
        /// </summary>
        private void dtgLTUcycleValue_TextChanged(object sender, System.EventArgs e)
        {
            dtgAnalogBase1.Value = this.GetLabelTextValue();
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// This method applies the position and size of controls and text based on the User settings.
        /// </summary>
        private void ControlResize()
        {
            {
                // Places the base display 20 from the top and 10 from the left of the group box.
                dtgAnalogBase1.Top = MIN_DIFF_TOP_BOTTOM;
                dtgAnalogBase1.Left = MIN_DIFF_LEFT_RIGHT;
                
                if (blnCycleValue)
                {
                    // The base display is 30 narrower than the control. With the designer width of
                    // 247 it becomes 217 wide, so its Right edge is 10 + 217 = 227.
                    dtgAnalogBase1.Width = this.Width - MIN_DIFF_REF_VALUE;
                    // Right-aligns the cycle-value field with the base display. For example, a
                    // field 120 wide starts at 227 - 120 = 107, placed 5 below the base display.
                    int intValueLocLft = dtgAnalogBase1.Right - dtgLTUcycleValue.Width;
                    dtgLTUcycleValue.Location = new Point(intValueLocLft, dtgAnalogBase1.Bottom + 5);
                    if (StatusImage != null)
                    {
                        // The icon sits directly left of the field with a 5-pixel gap; a 24-wide
                        // icon at that example lands at 107 - 24 - 5 = 78.
                        intValueLocLft = intValueLocLft - StatusImage.Width - 5;
                        StatusImage.Location = new Point(intValueLocLft, dtgAnalogBase1.Bottom + 5);
                    }
                    // With the designer heights of 203 and 20, the group box becomes 203 + 20 + 45
                    // = 268 tall.
                    gbAnalog.Height = dtgAnalogBase1.Height + dtgLTUcycleValue.Height + (MIN_DIFF_REF_VALUE + MIN_DIFF_LEFT_RIGHT + 5);
                }
                else
                {
                    // Here the control's width follows the group box. The base display is 20
                    // narrower, and the control is set back to that width plus 20.
                    dtgLTUcycleValue.Visible = false;
                    dtgAnalogBase1.Width = gbAnalog.Width - MIN_DIFF_TOP_BOTTOM;
                    this.Width = dtgAnalogBase1.Width + MIN_DIFF_TOP_BOTTOM;
                    // Without the field, the height is the base display's height plus 45, which is
                    // 248 with the designer height of 203.
                    gbAnalog.Height = dtgAnalogBase1.Height + (MIN_DIFF_REF_VALUE + MIN_DIFF_LEFT_RIGHT + 5);
                }

                // The control takes the group box's height, and the group box takes the control's
                // width, so the two end up the same size.
                this.Height = this.gbAnalog.Height;
                gbAnalog.Width = this.Width;
            }
        }

        /// <summary>
        /// Shows the icon even when no image is set. The image list is empty when FillImageList
        /// skipped loading, and in that case the picture box stays visible with its previous image.
        /// </summary>
        private void SetIcon(Int32 ImageIndex)
        {
            enumStatus status = (enumStatus)ImageIndex;

            StatusImage.Visible = true;

            if (imglstIcons.Images.Count != 0)
            {
                switch (status)
                {
                    // These indices match the order in which FillImageList adds the icons: ok, off
                    // specification, under test, maintenance required, failure. That match holds
                    // only when all five icons were found.
                    case enumStatus.FailureOrBad: StatusImage.Image = imglstIcons.Images[4];
                        break;
                    case enumStatus.OutOfScopeOrUncertain: StatusImage.Image = imglstIcons.Images[1];
                        break;
                    case enumStatus.Good: StatusImage.Image = imglstIcons.Images[0];
                        break;
                    case enumStatus.FunctionCheck: StatusImage.Image = imglstIcons.Images[2];
                        break;
                    case enumStatus.Maintainance: StatusImage.Image = imglstIcons.Images[3];
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the text for callers that need a value even when the field is empty; empty text
        /// gives "-/-".
        /// </summary>
        internal string GetLabelTextValue()
        {
            if (!String.IsNullOrEmpty((this.dtgLTUcycleValue.Text)))
                return dtgLTUcycleValue.Text;
            else
                return NANVALUE;
        }
        /// <summary>
        /// Registration calls this once to seed the base display's label; after that, the
        /// TextChanged handler keeps the base Value in step.
        /// </summary>
        private void SetLabelTextValue()
        {
            if (!String.IsNullOrEmpty((this.dtgLTUcycleValue.Text)))
                dtgAnalogBase1.SetLabelTextValue(this.dtgLTUcycleValue.Text);
            else
                dtgAnalogBase1.SetLabelTextValue(NANVALUE);
        }

        /// <summary>
        /// Assigns the strings from resource file
        /// to string variables
        /// </summary>
        private void AssignToolTipValues()
        {
            // Each field gets the localized text for its status key. These are read again on
            // RefreshResourceString after the culture changes.
            this.strGood = dtgAnalogBase1.LoadResString(STATUS_GOOD);
            this.strGoodCasNCas = dtgAnalogBase1.LoadResString(STATUS_GOOD_CNC);
            this.strBad = dtgAnalogBase1.LoadResString(STATUS_BAD);
            this.strFailure = dtgAnalogBase1.LoadResString(STATUS_FAILURE);
            this.strUncertain = dtgAnalogBase1.LoadResString(STATUS_UNCERTAIN);
            this.strMaintanance = dtgAnalogBase1.LoadResString(STATUS_MAINT);
            this.strOutofScope = dtgAnalogBase1.LoadResString(STATUS_OUT_SCOPE);
            this.strFuncCheck = dtgAnalogBase1.LoadResString(STATUS_FUNC_CHECK);
        }
        /// <summary>
        /// Set the icons in Imagelist.
        /// </summary>
        private void FillImageList()
        {
            // Loads icons only once, only after Register has set the parent, and only if the
            // status icon is already visible. If ObjectNameStatus or EnableCycleValue has not made
            // it visible by then, the list stays empty and SetIcon never sets an image.
            if ((imglstIcons.Images.Count == 0) && (dtgAnalogBase1.objParent != null) && StatusImage.Visible == true)
            {
                System.Drawing.Icon iLogo;
                iLogo = dtgAnalogBase1.objParent.GetIconFromResource("device_ok");
                // A missing icon is skipped rather than added, which shifts every later icon to a
                // lower index.
                if (iLogo != null)
                    imglstIcons.Images.Add(iLogo);
                iLogo = dtgAnalogBase1.objParent.GetIconFromResource("device_off_specification");
                if (iLogo != null)
                    imglstIcons.Images.Add(iLogo);
                iLogo = dtgAnalogBase1.objParent.GetIconFromResource("device_under_test");
                if (iLogo != null)
                    imglstIcons.Images.Add(iLogo);
                iLogo = dtgAnalogBase1.objParent.GetIconFromResource("device_maintenance_required");
                if (iLogo != null)
                    imglstIcons.Images.Add(iLogo);
                iLogo = dtgAnalogBase1.objParent.GetIconFromResource("device_failure");
                if (iLogo != null)
                    imglstIcons.Images.Add(iLogo);
            }
            // This runs on every call, whether or not icons were loaded, and each call adds
            // another subscription of the same handler.
            this.dtgLTUcycleValue.TextChanged += new System.EventHandler(this.dtgLTUcycleValue_TextChanged);
        }
        #endregion 

        #region Properties

        public bool OutputCurrent
        {
            set
            {
                // Write-only; the value goes straight to the cycle-value field and the base
                // display never sees it.
                dtgLTUcycleValue.OutputCurrent = value;
            }
        }

        /// <summary>
        /// Enable/disable the display of the hi-lo bars
        /// </summary> 
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Display of the limit lines")]
        public Boolean VisibleLimit
        {
            get
            {
                return dtgAnalogBase1.VisibleLimit;
            }
            set
            {
                dtgAnalogBase1.VisibleLimit = value;
            }
        }
        /// <summary>
        /// Zoom Min Value
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Zoom Min Value")]
        public String ZoomMinValue
        {
            get
            {
                return dtgAnalogBase1.ZoomMinValue;
            }
            set
            {
                dtgAnalogBase1.ZoomMinValue = value;
            }
        }

        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Zoom Max Value")]
        public String ZoomMaxValue
        {
            get
            {
                return dtgAnalogBase1.ZoomMaxValue;
            }
            set
            {
                dtgAnalogBase1.ZoomMaxValue = value;
            }
        }
        /// <summary>
        /// Min value
        /// </summary>
        [Browsable(false)]
        [Category("DTG-Analog")]
        [Description("Min value")]
        public String DevMinValue
        {
            get
            {
                return dtgAnalogBase1.DevMinValue;
            }
            set
            {
                dtgAnalogBase1.DevMinValue = value;
            }
        }

        [Browsable(false)]
        [Category("DTG-Analog")]
        [Description("Lo value to show")]
        public String LoValue
        {
            get
            {
                return dtgAnalogBase1.LOValue;
            }
            set
            {
                dtgAnalogBase1.LOValue = value;
            }
        }

        [Browsable(false)]
        [Category("DTG-Analog")]
        [Description("Hi value to show")]
        public String HiValue
        {
            get
            {
                return dtgAnalogBase1.HIValue;
            }
            set
            {
                dtgAnalogBase1.HIValue = value;
            }
        }

        [Browsable(false)]
        [Category("DTG-Analog")]
        [Description("LoLo value to show")]
        public String LoLoValue
        {
            get
            {
                return dtgAnalogBase1.LoLoValue;
            }
            set
            {
                dtgAnalogBase1.LoLoValue = value;
            }
        }
        [Browsable(false)]
        [Category("DTG-Analog")]
        [Description("HiHi value to show")]
        public String HiHiValue
        {
            get
            {
                return dtgAnalogBase1.HiHiValue;
            }
            set
            {
                dtgAnalogBase1.HiHiValue = value;
            }
        }
        /// <summary>
        /// Unit to show
        /// </summary>
        [Browsable(false)]
        [Category("DTG-Analog")]
        [Description("Unit to show")]
        public String Unit
        {
            get
            {
                return dtgAnalogBase1.Unit;
            }
            set
            {
                dtgAnalogBase1.Unit = value;   
                // Reads the unit back from the base display rather than using the value directly,
                // so the cycle-value field shows whatever the base holds after the assignment.
                dtgLTUcycleValue.ObjectNameUnit = dtgAnalogBase1.Unit;
                dtgLTUcycleValue.CaptionUnit = dtgAnalogBase1.Unit;
            }
        }
        /// <summary>
        /// Value to show
        /// </summary>
        [Browsable(false)]
        [Category("DTG-Analog")]
        [Description("Value to show")]
        public String Value
        {
            get
            {
                return dtgAnalogBase1.Value; 
            }
            set
            {
                dtgAnalogBase1.Value = value;
            }
        }

        /// <summary>
        /// Reference to a tooltip description 
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
		[Description("Tooltip for the control")]
        public String ToolTipTextID
        {
            get
            {
                return dtgAnalogBase1.ToolTipTextID;
            }
            set
            {
                dtgAnalogBase1.ToolTipTextID = value;
            }
        }

        /// <summary>
        /// Reference to SVD object/SVD attribute string 
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Object of value")]
        public String ObjectNameValue
        {
            get
            {
                return dtgAnalogBase1.ObjectNameValue;
            }
            set
            {
                // The same object name drives both the base display and the cycle-value text
                // field.
                dtgAnalogBase1.ObjectNameValue = value;
                dtgLTUcycleValue.ObjectNameText = value;

            }
        }
        /// <summary>
        /// Reference to SVD object/SVD attribute string 
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Object of Calculated value")]
        public String ObjectNameDisplay
        {
            get
            {
                return dtgAnalogBase1.ObjectNameDisplay;
            }
            set
            {
                dtgAnalogBase1.ObjectNameDisplay = value;
                dtgLTUcycleValue.ObjectNameDispVal = value;
                // A non-empty display object sets the field's cycle time to -1 and hides the
                // status icon. Setting it back to empty restores neither.
                if (!string.IsNullOrEmpty(value))
                {
                    // CycleTimeValue also checks the display object, so the -1 holds no matter
                    // which of the two properties is set first.
                    this.dtgLTUcycleValue.CycleTimeText = -1;
                    if (StatusImage != null)
                    {
                        StatusImage.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Object of Unit 
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Object of Unit value")]
        public String ObjectNameUnit
        {
            get
            {
                return dtgAnalogBase1.ObjectNameUnit;
            }
            set
            {
                dtgAnalogBase1.ObjectNameUnit = value;

            }
        }

        /// <summary>
        /// Cycle time in number of milliseconds 
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Cycle time to read the values")]
        public Int32 CycleTimeValue
        {
            get
            {
                return dtgAnalogBase1.CycleTimeValue;
            }
            set
            {
                dtgAnalogBase1.CycleTimeValue = value;
                // In the default unchecked context, the Int16 cast wraps values above 32767; for
                // example, 40000 becomes -25536. The base display keeps the full Int32 value.
                dtgLTUcycleValue.CycleTimeText = (Int16)value;
                dtgLTUcycleValue.CycleTimeUnit = (Int16)value;
                // Must come after the two assignments above, because it overwrites the text cycle
                // time with -1 whenever a display object is set.
                if (!String.IsNullOrEmpty(dtgLTUcycleValue.ObjectNameDispVal))
                {
                    this.dtgLTUcycleValue.CycleTimeText = -1;
                }
            }
        }

        /// <summary>
        /// Reference to SVD object/SVD attribute string 
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Object of Min value")]
        public String ObjectNameMin
        {
            get
            {
                return dtgAnalogBase1.ObjectNameMin;
            }
            set
            {
                dtgAnalogBase1.ObjectNameMin = value;

            }
        }

        /// <summary>
        /// Reference to SVD object/SVD attribute string 
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Object of Max value")]
        public String ObjectNameMax
        {
            get
            {
                return dtgAnalogBase1.ObjectNameMax;
            }
            set
            {
                dtgAnalogBase1.ObjectNameMax = value;

            }
        }

        /// <summary>
        /// Reference to SVD object/SVD attribute string 
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Object of Lo limit")]
        public String ObjectNameLoLim
        {
            get
            {
                return dtgAnalogBase1.ObjectNameLoLim;
            }
            set
            {
                dtgAnalogBase1.ObjectNameLoLim = value;

            }
        }

        /// <summary>
        /// Reference to SVD object/SVD attribute string
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Object of LoLo limit")]
        public String ObjectNameLoLoLim
        {
            get
            {
                return dtgAnalogBase1.ObjectNameLoLoLim;
            }
            set
            {
                dtgAnalogBase1.ObjectNameLoLoLim = value;
            }
        }

        /// <summary>
        /// Reference to SVD object/SVD attribute string 
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Object of Hi limit")]
        public String ObjectNameHiLim
        {
            get
            {
                return dtgAnalogBase1.ObjectNameHiLim;
            }
            set
            {
                dtgAnalogBase1.ObjectNameHiLim = value;
            }
        }

        /// <summary>
        /// Reference to SVD object/SVD attribute string 
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Object of HiHi limit")]
        public String ObjectNameHiHiLim
        {
            get
            {
                return dtgAnalogBase1.ObjectNameHiHiLim;
            }
            set
            {
                dtgAnalogBase1.ObjectNameHiHiLim = value;
            }
        }

        /// <summary>
        /// Caption id that can be translated
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("CaptionId")]
        public String CaptionId
        {
            get
            {
                return strCaption;
            }
            set
            {
                strCaption = value;
                // Shown as given; nothing here looks the id up in resources.
                gbAnalog.Text = strCaption;
            }
        }

        /// <summary>
        /// Get/Set the Max limit
        /// </summary>
        [Browsable(false)]
        [Category("DTG-Analog")]
        [Description("Max limit")]
        public String DevMaxValue
        {
            get
            {
                return dtgAnalogBase1.DevMaxValue;
            }
            set
            {
                dtgAnalogBase1.DevMaxValue = value;
            }
        }

        /// <summary>
        /// Cycle Value;
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Enable Cycle Value")]
        public Boolean EnableCycleValue
        {
            get
            {
                return blnCycleValue;
            }
            set
            {
                // The icon is made visible whenever no display object is set, even if no status
                // has arrived yet; ControlResize then moves it beside the field.
                blnCycleValue = value;
                dtgLTUcycleValue.Visible = value;
                if (!string.IsNullOrEmpty(ObjectNameDisplay) && StatusImage != null)
                {
                    StatusImage.Visible = false;
                }
                else if (StatusImage != null)
                {
                    StatusImage.Visible = true;
                }
                ControlResize();
            }
        }

        /// <summary>
        /// Gets the value for the control and sets the StatusImage icon and visibility from the status code
        /// </summary>
        [Browsable(false)]
        [Category("DTG-Analog")]
        [Description("Get/set the Status value")]
        public string Status
        {
            get
            {
                return this.strStatus;
            }
            set
            {
                // Null or empty input is ignored, so the previous status string, icon and number
                // remain.
                if (!String.IsNullOrEmpty(value))
                {
                    Int32 status = 0;
                    // ToString with a format provider on a string returns that same string; the
                    // culture is used for parsing below.
                    this.strStatus = value.ToString(dtgAnalogBase1.objClass.objCurrentCultureInfo);

                    if (!String.IsNullOrEmpty(this.strStatus))
                    {
                        // NumberStyles.Any also accepts signs, separators and currency symbols
                        // under the current culture. Text that does not parse is still stored in
                        // strStatus, but it leaves intStatusNum and the icon unchanged.
                        if (Int32.TryParse(strStatus, NumberStyles.Any, dtgAnalogBase1.objClass.objCurrentCultureInfo, out status))
                        {
                            intStatusNum = status;

                            // Only the cached integer form of StatusType is compared here. Any
                            // other StatusType value leaves the icon as it is, though intStatusNum
                            // is still updated.
                            if (intStatusType == (Int32)enmStatusType.Expanded) //Extemded Status
                            {
                                // For example, an expanded value of 43 shows the failure icon, 100
                                // the uncertain icon, and 130 the good icon.
                                if (((status >= EXPANDED_BAD_MIN1) && (status <= EXPANDED_BAD_MAX1)) || (status == EXPANDED_BAD_VAL1) || (status == EXPANDED_BAD_VAL2))
                                {
                                    SetIcon((Int32)enumStatus.FailureOrBad);
                                }
                                else if ((status >= EXPANDED_UNCERTAIN_MIN1) && (status <= EXPANDED_UNCERTAIN_MAX1))
                                {
                                    SetIcon((Int32)enumStatus.OutOfScopeOrUncertain);
                                }
                                else if (((status >= EXPANDED_GOOD_MIN1) && (status <= EXPANDED_GOOD_MAX1)) || ((status >= EXPANDED_GOOD_MIN2) && (status <= EXPANDED_GOOD_MAX2)))
                                {
                                    SetIcon((Int32)enumStatus.Good);
                                }
                                else
                                {
                                    StatusImage.Visible = false;
                                }
                            }
                            else if (intStatusType == (Int32)enmStatusType.Condensed) //checking for Condensed Status
                            {
                                // For example, a condensed value of 41 shows the failure icon, 105
                                // the maintenance icon, 121 the out-of-scope icon, 62 the
                                // function-check icon, and 161 the good icon.
                                if (((status >= CONDENSED_FAIL_MIN1) && (status <= CONDENSED_FAIL_MAX1)) || (status == CONDENSED_FAIL_VAL1) || (status == CONDENSED_FAIL_VAL2) || (status == CONDENSED_FAIL_VAL3))
                                {
                                    SetIcon((Int32)enumStatus.FailureOrBad);
                                }
                                else if (((status >= CONDENSED_MAINT_MIN1) && (status <= CONDENSED_MAINT_MAX1)) || ((status >= CONDENSED_MAINT_MIN2) && (status <= CONDENSED_MAINT_MAX2)))
                                {
                                    SetIcon((Int32)enumStatus.Maintainance);
                                }
                                else if ((status >= CONDENSED_OUTOFSCOPE_MIN1) && (status <= CONDENSED_OUTOFSCOPE_MAX1))
                                {
                                    SetIcon((Int32)enumStatus.OutOfScopeOrUncertain);
                                }
                                else if (((status >= CONDENSED_FUNCHK_MIN1) && (status <= CONDENSED_FUNCHK_MAX1)) || ((status >= CONDENSED_FUNCHK_MIN2) && (status <= CONDENSED_FUNCHK_MAX2)))
                                {
                                    SetIcon((Int32)enumStatus.FunctionCheck);
                                }
                                else if (((status >= CONDENSED_GOOD_MIN1) && (status <= CONDENSED_GOOD_MAX1)) || ((status >= CONDENSED_GOOD_MIN2) && (status <= CONDENSED_GOOD_MAX2)) || (((status >= CONDENSED_GOOD_MIN3) && (status <= CONDENSED_GOOD_MAX3))))
                                {
                                    SetIcon((Int32)enumStatus.Good);
                                }
                                else
                                {
                                    StatusImage.Visible = false;
                                }
                            }
                        }
                    }

                }
            }
        }


        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Represents the Object-AppletItem from the SVD file to display the Status Value of the BarGraph")]
        public string ObjectNameStatus
        {
            get
            {
                return strObjectNameStatus;
            }
            set
            {
                // Accesses StatusImage without a null check, so this relies on the constructor
                // having created it.
                this.strObjectNameStatus = value;
                if (string.IsNullOrEmpty(strObjectNameStatus))
                {
                    this.StatusImage.Visible = false;
                }
                else
                {
                    this.StatusImage.Visible = true;
                }
            }
        }

        /// <summary>
        /// represent the selected status for the variable status image and tooltip should be displayed here
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Status type enabled")]
        public enmStatusType StatusType
        {
            get
            {
                return enmStatusTyp;
            }
            set
            {
                // Setting the type does not re-evaluate the status already held; a new Status must
                // arrive before the icon reflects the new range table.
                enmStatusTyp = value;
                intStatusType = ((Int32)enmStatusTyp);
            }
        }

        /// <summary>
        /// Set the precision of the values to show
        /// </summary>
        [Browsable(true)]
        [Category("DTG-Analog")]
        [Description("Precision of the values")]
        public Int32 Precision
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

        #region GenMethods
        /// <summary>
        /// Always succeeds: this control holds no pending edits to commit.
        /// </summary>
        bool IRegUnregister.CommitParameterChange()
        {
            return true;
        }

        /// <summary>
        /// Reports unmodified valid data on every call, whatever the displayed values are.
        /// </summary>
        DataState IRegUnregister.ControlDataChanged()
        {
            return DataState.VALID_DATA_NOT_MODIFIED;
        }

        bool IRegUnregister.DiscardParameterChange()
        {
            return true;
        }

        /// <summary>
        /// Reads the country code by handle into the shared intCountryCode. Only on S_OK is a new
        /// culture built from it, with user overrides turned off; otherwise the previous culture
        /// stays. Strings are then reloaded in both cases, and the method always returns true.
        /// </summary>
        bool IRegUnregister.RefreshResourceString()
        {
            GeneralCodes enmRetCode;
            enmRetCode = dtgAnalogBase1.objClass.objAppletRef.GetUIntValue(dtgAnalogBase1.objClass.intPrivCountryCodeHdl, ref dtgAnalogBase1.objClass.intCountryCode);
            if(enmRetCode==GeneralCodes.S_OK)
                dtgAnalogBase1.objClass.objCurrentCultureInfo = new CultureInfo(dtgAnalogBase1.objClass.intCountryCode,false);

            dtgAnalogBase1.LoadStrings();
            AssignToolTipValues();
            return true;
        }

        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
            // The parent must be stored before FillImageList, which loads icons only when
            // objParent is set.
            dtgAnalogBase1.objParent = Parent;
            this.AssignToolTipValues();
            FillImageList();
            this.objCycleValue = this.dtgLTUcycleValue;
            // The code from this call is overwritten below, so Register returns the base display's
            // result.
            GeneralCodes objRetCode = this.objCycleValue.Register(clsAppletItemManager, Parent);
            // Seeds the base display's label from the cycle-value field, now registered, or with
            // "-/-" if it has no text.
            SetLabelTextValue();

            //base register
            objRetCode = dtgAnalogBase1.Register(clsAppletItemManager);
            // Set only after the base has registered; the analog reference and status registration
            // go through the base's objClass.
            dtgAnalogBase1.objClass.SetAnalogRef = this;
            dtgAnalogBase1.objClass.RegisterItemStatus();
            return objRetCode;
        }

        GeneralCodes IRegUnregister.UnRegister()
        {
            // Skips the cycle-value field when Register never ran; the base display is
            // unregistered either way and its code is returned.
            if (this.objCycleValue != null)
            {
                this.objCycleValue.UnRegister();
            }
            GeneralCodes objRetCode = dtgAnalogBase1.UnRegister();
            return objRetCode;
        }
        #endregion

    }
}
