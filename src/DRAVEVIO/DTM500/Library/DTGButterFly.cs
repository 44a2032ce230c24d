#region NameSpaces
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
#endregion


namespace DRAVEVIO.DTM500.Library
{
    public sealed class DTGButterFly : DTGIntermediateButterfly, IRegUnregister
    {
        #region Protected Constants
        /// <summary>
        /// Used to find number of points to be drawn on the x axis.
        /// </summary>
        private const int POINTS_TO_DRAW = 4;

        /// <summary>
        /// Used while drawing rectangle for Butterfly
        /// </summary>
        private const int RECT_OFFSET = 10;

        /// <summary>
        /// Used to indicate any input to Arhive or UP value is invalid thus plotting graph for Butterfly is not possible.
        /// </summary>
        internal const string NANVALUE = "-/-";

        private const string NANREPRESENTATION1 = "NAN";

        private const string NANREPRESENTATION2 = "nan";
        #endregion
        
        private const int DEFAULT_HIGHT_WIDTH = 150;

        #region Private Variable Declarations
            /// <summary>
            /// Scaled pixel offsets from the midline, written by CalculateProportion. The Temp
            /// fields below hold the raw values as set through the properties.
            /// </summary>
            double dblLeftUp;
            double dblRightUp;
            double dblLeftArchive;
            double dblRightArchive;
            double dblLeftUpTemp;
            double dblRightUpTemp;
            double dblLeftArchiveTemp;
            double dblRightArchiveTemp;
            bool blnRegisterStatus;
            private string strObjectNameLeftUp = "0";
            private string strObjectNameLeftArchive = "0";
            private string strObjectNameRightUp = "0";
            private string strObjectNameRightArchive = "0";
            private string strTextToolTip = string.Empty;
            private string strToolTipTextID = string.Empty;
            private string strCaption = "Friction";
            Rectangle rectButterfly;
            /// <summary>
            /// Taken from the PaintEventArgs, so it is valid only while Butterfly_Paint runs. The
            /// drawing helpers must not be called outside it.
            /// </summary>
            private Graphics graphics;
            /// <summary>
            /// Sized by POINTS_TO_DRAW, which also sizes the butterfly polygon, so both need
            /// exactly four entries.
            /// </summary>
            private double[] dblValueCollection = new double[POINTS_TO_DRAW];
            private Color colorBelowMidLine = Color.LimeGreen;
            private Color colorAboveMidLine = Color.Red;
            private Color colorButterflyArea = Color.Blue;
            private Pen pen;
            private PointF pointBtrFlyRightUp = new PointF();
            private PointF pointBtrFlyLeftUp = new PointF();
            private PointF pointBtrFly_ArchiveLeftDown = new PointF();
            private PointF pointBtrFly_ArchiveRightDown = new PointF();
            private PointF ptInterSectionofBtrflyLines = new PointF();
            private PointF ptIntSectionMidlineandLine1 = new PointF();
            private PointF ptIntSectionMidlineandLine2 = new PointF();
            internal IDlg objDlg;
            internal IResource objParent;
            internal DTGButterFlyView objClsDtgButterflyView;
            private System.ComponentModel.IContainer components;
            private System.Windows.Forms.ToolTip toolTip1;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of DTGButterFly Class
        /// </summary>
        public DTGButterFly()
        {
            InitializeComponent();
            // Turn on double buffering to reduce flicker
            this.DoubleBuffered = true;

            //Create a brush and a pen.
            SolidBrush sbrush = new SolidBrush(Color.Black);
            Pen pen = new Pen(sbrush, 0.1f);
            this.pen = pen;
        }
        #endregion

        /// <summary>
        /// Gets or sets Object attribute name for Left UP Value
        /// </summary>
        [Description("Left Up")]
        [Bindable(true)]
        [Category("DTGButterfly:Value")]
        [DefaultValue("0")]
        public string ObjectNameLeftUp
        {
            get
            {
                return strObjectNameLeftUp;
            }
            set
            {
                strObjectNameLeftUp = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets Object attribute name for Right UP Value
        /// </summary>
        [Description("Right Up")]
        [Bindable(true)]
        [Category("DTGButterfly:Value")]
        [DefaultValue("0")]
        public string ObjectNameRightUp
        {
            get
            {
                return strObjectNameRightUp;
            }
            set
            {
                strObjectNameRightUp = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets Object attribute name for LEFT ARCHIVE Value
        /// </summary>
        [Description("Left Archive")]
        [Bindable(true)]
        [Category("DTGButterfly:Value")]
        [DefaultValue("0")]
        public string ObjectNameLeftArchive
        {
            get
            {
                return strObjectNameLeftArchive;
            }
            set
            {
                strObjectNameLeftArchive = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets Object attribute name for RIGHT ARCHIVE Value
        /// </summary>
        [Description("Right Archive")]
        [Bindable(true)]
        [Category("DTGButterfly:Value")]
        [DefaultValue("0")]
        public string ObjectNameRightArchive
        {
            get
            {
                return strObjectNameRightArchive;
            }
            set
            {
                strObjectNameRightArchive = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets caption of DTGButterfy
        /// </summary>
        [Description("Caption")]
        [Bindable(true)]
        [Category("DTGButterfly:Value")]
        [DefaultValue("0")]
        public override string CaptionText
        {
            get
            {
                return strCaption;
            }
            set
            {
                strCaption = value;
                base.CaptionText = strCaption;
                Invalidate();
            }
        }

        /// <summary>
        ///This is first value recieved from CMS.
        /// </summary>
        [Description("Get/set the value of LeftUp value.")]
        [Category("DTGButterfly:Value")]
        [Browsable(false)]
        public double LeftUpValue
        {
            get
            {
                // sending  temporary value
                return dblLeftUpTemp;
            }
            // Only the raw value is stored here. It is scaled on the next paint, which Invalidate
            // schedules.
            set
            {
                // Storing received value
                dblLeftUpTemp = value;
                //Invoke method to redraw control
                Invalidate();
            }

        }
        /// <summary>
        ///This is first value recieved from CMS.
        /// </summary>
        [Category("DTGButterfly:Value")]
        [Description("Get/set the value of RightUp value.")]
        [Browsable(false)]
        public double RightUpValue
        {
            get
            {
                // sending  temporary value
                return dblRightUpTemp;
            }
            set
            {
                // Storing received value
                dblRightUpTemp = value;
                //Invoke method to redraw control
                Invalidate();
            }

        }
        /// <summary>
        ///This is first value recieved from CMS.
        /// </summary>
        [Category("DTGButterfly:Value")]
        [Description("Get/set the value of LeftArchive value.")]
        [Browsable(false)]
        public double LeftArchiveValue
        {
            get
            {
                // sending  temporary value
                return dblLeftArchiveTemp;
            }
            set
            {
                // Storing received value
                dblLeftArchiveTemp = value;
                //Invoke method to redraw control
                Invalidate();
            }

        }
        /// <summary>
        ///This is first value recieved from CMS.
        /// </summary>
        [Category("DTGButterfly:Value")]
        [Description("Get/set the value of RightArchive value.")]
        [Browsable(false)]
        public double RightArchiveValue
        {
            get
            {
                // sending  temporary value
                return dblRightArchiveTemp;
            }
            set
            {
                // Storing received value
                dblRightArchiveTemp = value;
                //Invoke method to redraw control
                Invalidate();
            }

        }
        /// <summary>
        /// Returns status of the object(true/false)
        /// </summary>
        [Browsable(true)]
        public bool RegisterStatus
        {
            get
            {
                return blnRegisterStatus;
            }
            set
            {
                blnRegisterStatus = value;
            }
        }

        /// <summary>
        /// Sets the string that will be shown when the cursor is in this control
        /// </summary>
        [Browsable(true)]
        [Category("DTGButterfly:Value")]
        public string ToolTipText
        {
            set
            {
                strTextToolTip = value;
            }
        }

        /// <summary>
        /// Gets or sets ID for a string in a resource file to display the ToolTipText
        /// </summary>

        [Browsable(true)]
        [Category("DTGButterfly:Value")]
        [Description("ID for a string in a resource file to display the ToolTipText")]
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
        // Color Above MidLine
        [Description("Color Above MidLine          ")]
        [Bindable(true)]
        [Category("DTGButterfly:Color")]
        [DefaultValue("0")]
        public Color ColorAboveMidLine
        {
            get
            {
                return colorAboveMidLine;
            }
            set
            {
                colorAboveMidLine = value;
                Invalidate();
            }
        }
        // Color Below MidLine
        [Description("Color Below MidLine          ")]
        [Bindable(true)]
        [Category("DTGButterfly:Color")]
        [DefaultValue("0")]
        public Color ColorBelowMidLine
        {
            get
            {
                return colorBelowMidLine;
            }
            set
            {
                colorBelowMidLine = value;
                Invalidate();
            }
        }
        // Color Butterfly Area
        [Description("Color Butterfly Area")]
        [Bindable(true)]
        [Category("DTGButterfly:Color")]
        [DefaultValue("0")]
        public Color ColorButterflyArea
        {
            get
            {
                return colorButterflyArea;
            }
            set
            {
                colorButterflyArea = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Private method to deal with the painting of the control to the screen
        /// </summary>
        private void Butterfly_Paint(object sender, PaintEventArgs e)
        {
            // Antialiasing, only possible when anti-aliased graphics
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            //store the values
            graphics = e.Graphics;

            // Raw values are copied at paint time. Only the maximum of this array is used, so the
            // order of the four entries does not matter.
            dblValueCollection[0] = dblLeftUpTemp;
            dblValueCollection[1] = dblRightUpTemp;
            dblValueCollection[2] = dblLeftArchiveTemp;
            dblValueCollection[3] = dblRightArchiveTemp;

            //get Maximum value
            double maxVal = GetMaxVal(dblValueCollection);

            //Draws the rectangle(box) on which butterfly will get drawn
            rectButterfly = new Rectangle(RECT_OFFSET, RECT_OFFSET, this.Width - (RECT_OFFSET * 2), this.Height - (RECT_OFFSET * 4));
            e.Graphics.DrawRectangle(pen, rectButterfly);

            //proportionally change data values to be accomodate within the rectangle(box) amxVal
            CalculateProportion(maxVal);
            //draw the lines and fill colors within the region.
            DrawMain();
        }

        /// <summary>
        /// Changes the size of Butterfly
        /// </summary>
        private void Butterfly_SizeChanged(object sender, EventArgs e)
        {
            // The box and all points are derived from the control size at paint time, so a resize
            // needs a full repaint.
            Invalidate();
        }

        /// <summary>
        /// Handles the Enter event of the DTGButterFly control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DTGButterFly_Enter(object sender, EventArgs e)
        {
            // Skipped when the text is null or empty, so a tooltip set earlier stays in place.
            if (!string.IsNullOrEmpty(strTextToolTip))
            {
                toolTip1.SetToolTip((Control)sender, strTextToolTip);
            }
        }

        /// <summary>
        /// Handles the MouseHover event of the DTGButterFly control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DTGButterFly_MouseHover(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(strTextToolTip))
            {
                toolTip1.SetToolTip((Control)sender, strTextToolTip);
            }
        }

        /// <summary>
        /// Private method to handle the drawing of the control
        /// </summary>
        private void DrawMain()
        {
            // DrawButterflyLines sets the four corner points that every later step reads, and
            // PointOfIntersectionOfTwoLines sets the triangle points that FillInterSectionColor
            // draws, so this order must stay. The triangle is painted last so it lies on top of
            // the butterfly area fill.
            DrawButterflyLines();
            FillButterflyAreaColors();
            PointOfIntersectionOfTwoLines();
            FillInterSectionColor();
        }
        /// <summary>
        /// Fill InterSection Color.
        /// </summary>
        private void FillInterSectionColor()
        {
            SolidBrush solidbrush;
            // Same midline as DrawButterflyLines, half the box height below its top.
            double dblMidpoint = this.rectButterfly.Height / 2f;
            double fltMidlineVertical = dblMidpoint + rectButterfly.Top;
            PointF[] pts = new PointF[3];
            pts[0] = ptIntSectionMidlineandLine1;
            pts[1] = ptInterSectionofBtrflyLines;
            pts[2] = ptIntSectionMidlineandLine2;
            // A line on the midline (both its values zero, as before data arrives) meets it
            // everywhere: its crossing is 0/0, and no triangle is left to fill.
            if (float.IsNaN(pts[0].X) || float.IsNaN(pts[2].X))
            {
                return;
            }
            // Screen Y grows downward, so a smaller Y means the crossing sits above the midline.
            // Example: with a 130 x 110 box at (10,10) the midline is y = 65. Left up 55 and right
            // archive 11 give the bottom line (10,10) to (140,76). Left archive 11 and right up 55
            // give the top line (10,76) to (140,10). They cross at (75,43), above the midline, so
            // the triangle (118.3,65), (75,43), (31.7,65) gets the above-midline colour.
            if (ptInterSectionofBtrflyLines.Y < fltMidlineVertical)
            {
                solidbrush = new SolidBrush(colorAboveMidLine);
            }
            else
            {
                solidbrush = new SolidBrush(colorBelowMidLine);
            }
            graphics.FillPolygon(solidbrush, pts);

        }
        /// <summary>
        /// Calculate Point Of Intersection of Two Lines
        /// </summary>
        private void PointOfIntersectionOfTwoLines()
        {

            double A, B, C, E, F, G, X, Y;
            // The bottom line runs from the left up corner down to the right archive corner, and
            // the top line from the left archive corner up to the right up corner. Both span the
            // full rectangle, so each X difference equals the rectangle width.
            double dblSlopebtmLine = (pointBtrFly_ArchiveRightDown.Y - pointBtrFlyLeftUp.Y) / (pointBtrFly_ArchiveRightDown.X - pointBtrFlyLeftUp.X);
            double dblSlopetopLine = (pointBtrFlyRightUp.Y - pointBtrFly_ArchiveLeftDown.Y) / (pointBtrFlyRightUp.X - pointBtrFly_ArchiveLeftDown.X);
            float fltMidpoint = this.rectButterfly.Height / 2f;
            double dblMidlineSlope = 0;
            double fltMidlineVertical = fltMidpoint + rectButterfly.Top;
            // Y and X hold the y-intercepts of the bottom and top line in screen coordinates, not
            // a point. A is the x where the two lines meet. C and F are where the bottom and top
            // line cross the horizontal midline, whose slope is zero.
            Y = -(dblSlopebtmLine * pointBtrFlyLeftUp.X) + pointBtrFlyLeftUp.Y;
            X = -(dblSlopetopLine * pointBtrFly_ArchiveLeftDown.X) + pointBtrFly_ArchiveLeftDown.Y;
            A = (X - Y) / (dblSlopebtmLine - dblSlopetopLine);
            B = (dblSlopebtmLine * A) + Y;
            C = (fltMidlineVertical - Y) / (dblSlopebtmLine - dblMidlineSlope);
            E = (dblSlopebtmLine * C) + Y;
            F = (fltMidlineVertical - X) / (dblSlopetopLine - dblMidlineSlope);
            G = (dblSlopetopLine * F) + X;
            ptInterSectionofBtrflyLines = new PointF((float)A, (float)B);
            ptIntSectionMidlineandLine1 = new PointF((float)C, (float)E);
            ptIntSectionMidlineandLine2 = new PointF((float)F, (float)G);

        }
        /// <summary>
        /// Fill the ButterflyArea with color
        /// </summary>
        private void FillButterflyAreaColors()
        {
            // The points go left up, left down, right up, right down. The polygon edges are
            // therefore the left side, the top line, the right side and the bottom line, giving
            // the crossed bowtie shape.
            PointF[] pts = new PointF[POINTS_TO_DRAW];
            pts[0] = pointBtrFlyLeftUp;
            pts[1] = pointBtrFly_ArchiveLeftDown;
            pts[2] = pointBtrFlyRightUp;
            pts[3] = pointBtrFly_ArchiveRightDown;

            graphics.FillPolygon(new SolidBrush(ColorButterflyArea), pts);

        }
        /// <summary>
        /// Get the maximum value from the value collection
        /// </summary>
        /// <param name="DoubleCollection"></param>
        /// <returns></returns>
        private static double GetMaxVal(double[] DoubleCollection)
        {
            // NaN compares false against everything, so NaN entries are skipped. If all four are
            // NaN the result stays double.MinValue and CalculateProportion lays the butterfly
            // flat.
            double dblmax = double.MinValue;
            double dblTemp;
            foreach (double dbl in DoubleCollection)
            {
                dblTemp = (double)dbl;
                if (dblTemp > dblmax)
                {
                    dblmax = dblTemp;
                }
            }
            return dblmax;
        }
        /// <summary>
        /// Draw Buttert Fly Lines.
        /// </summary>
        private void DrawButterflyLines()
        {
            float fltMidpoint = this.rectButterfly.Height / 2f;

            //Upper left line
            float fltY = rectButterfly.Top + fltMidpoint - (float)dblLeftUp;
            pointBtrFlyLeftUp = new PointF(rectButterfly.Left, fltY);

            //Down right line
            float fltX = rectButterfly.Left + rectButterfly.Width;
            float fltY1 = (float)(fltMidpoint + rectButterfly.Top);
            float fltY2 = fltY1 + (float)dblRightArchive;
            pointBtrFly_ArchiveRightDown = new PointF(fltX, fltY2);

            graphics.DrawLine(pen, pointBtrFlyLeftUp, pointBtrFly_ArchiveRightDown);

            //Down left line
            float fltY12 = rectButterfly.Top + fltMidpoint + (float)dblLeftArchive;
            pointBtrFly_ArchiveLeftDown = new PointF(rectButterfly.Left, fltY12);


            //Up right line
            float fltY21 = rectButterfly.Top + fltMidpoint - (float)dblRightUp;
            pointBtrFlyRightUp = new PointF(fltX, fltY21);

            graphics.DrawLine(pen, pointBtrFly_ArchiveLeftDown, pointBtrFlyRightUp);
        }

        /// <summary>
        /// This method will calculate the Butterfly points , both up and down , taking into consideration the control rectangle height and the maximum value of the data points .
        /// </summary>
        /// <param name="maxVal"></param>
        private void CalculateProportion(double maxVal)
        {
            // When the largest value is zero or negative there is nothing to scale by, and the
            // butterfly lies flat on the midline.
            if (maxVal > 0)
            {
                // Each value is scaled so the largest of the four reaches exactly half the box
                // height from the midline. Example: height 110, maxVal 5 and a raw value of 1 give
                // 1 * 55 / 5 = 11 pixels. The division by 2 is integer division, so an odd height
                // such as 111 still scales to 55 while the drawn midline sits at 55.5.
                dblLeftUp = (dblLeftUpTemp) * (rectButterfly.Height / 2) / maxVal;
                dblRightUp = (dblRightUpTemp) * (rectButterfly.Height / 2) / maxVal;
                dblLeftArchive = (dblLeftArchiveTemp) * (rectButterfly.Height / 2) / maxVal;
                dblRightArchive = (dblRightArchiveTemp) * (rectButterfly.Height / 2) / maxVal;
            }
            else
            {
                dblLeftUp = dblRightUp = dblLeftArchive = dblRightArchive = 0;
            }

        }
        /// <summary>
        /// Registers the UserInterfaceItem against the specified AppletItemManager instance.
        /// </summary>
        /// <param name="clsAppletItemManager">Instance of AppletItemManager that contains a valid link.</param>
        private GeneralCodes Register(IAppletItemManager clsAppletItemManager)
        {
            try
            {
                GeneralCodes result = GeneralCodes.E_FAIL;
                // An existing view is unregistered first, so registering twice does not leave the
                // earlier view registered.
                if (objClsDtgButterflyView != null)
                {
                    UnRegister();
                }
                // Reached through IRegUnregister.Register, objDlg is already set here.
                if (objDlg == null)
                {
                    objDlg = Dlg.GetInstance;
                }
                objDlg.AppletItemMngRef = clsAppletItemManager;
                objClsDtgButterflyView = new DTGButterFlyView();
                objClsDtgButterflyView.SetControlRef = this;
                result = objClsDtgButterflyView.RegisterControlItem(clsAppletItemManager);
                // Tooltip text is loaded after registering. It needs objParent, which
                // IRegUnregister.Register sets before calling this. A null or empty result means
                // the Enter and hover handlers set no tooltip.
                strTextToolTip = TextFromResource(strToolTipTextID);
                if (result != GeneralCodes.S_OK)
                {
                    objDlg.DTGErrorMsg(base.Name, SeverityLevel.Error, "Butterfly Control is not registered");
                }
                else
                {
                    objDlg.DTGErrorMsg(base.Name, SeverityLevel.Notice, "Butterfly Control is registered sucessfully");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    throw ex.InnerException;
                throw;
            }
        }

         /// <summary>
        /// Used to unregister the control.
        /// </summary>
        private GeneralCodes UnRegister()
        {
            GeneralCodes result = GeneralCodes.E_FAIL;
            if (objClsDtgButterflyView != null)
            {
                result = objClsDtgButterflyView.UnRegisterControlItem();
                objClsDtgButterflyView = null;
            }
            // The status is cleared even when no view was registered, and the result then stays
            // INIT_FAILURE.
            blnRegisterStatus = false;
            return result;
        }

        /// <summary>
        /// Method used to Fetch the string value from Resource
        /// </summary>
        /// <param name="resourceId">resource Id</param>
        /// <returns>string will be returned for the resource in respective laguage</returns>
        public string TextFromResource(string resourceId)
        {
            string strTempText = string.Empty;
            try
            {
                // Without a parent the empty string is returned. A NullReferenceException gives
                // null instead.
                if (objParent != null)
                {
                    strTempText = objParent.GetTextFromResource(resourceId);
                }
            }
            catch (NullReferenceException nullReference)
            {
                objDlg.DTGErrorMsg(base.Name, SeverityLevel.Error, nullReference.Message);
                return null;
            }
            return strTempText;
        }
        #region IRegUnregister Members

        /// <summary>
        /// To Commit Changes - if Two Stage Commit
        /// </summary>
        /// <returns></returns>
        bool IRegUnregister.CommitParameterChange()
        {
            // The control holds no staged parameters, so commit and discard always succeed.
            return true;
        }

        /// <summary>
        /// Called when Control Data Changed.
        /// </summary>
        /// <returns></returns>
        DataState IRegUnregister.ControlDataChanged()
        {
            // The control never reports a data change of its own.
            var blnState = DataState.VALID_DATA_NOT_MODIFIED;
            return blnState;
        }

        /// <summary>
        /// Refreshes the translated strings showing in the user interface
        /// </summary>
        bool IRegUnregister.RefreshResourceString()
        {
            try
            {
                // Reads the country code into the view's field by reference, and it is then used
                // as a culture identifier. If the control is not registered the view is null, and
                // the catch below makes this return false.
                GeneralCodes generalCodesresult = objClsDtgButterflyView.objMyAppletRef.fncGetUIntValue(objClsDtgButterflyView.intPrivCountryCodeHdl, ref objClsDtgButterflyView.dblCountryCode);
                if (generalCodesresult == GeneralCodes.S_OK)
                {
                    // Passing false ignores the user's overrides from the Windows settings, so the
                    // culture uses the default formats for that identifier.
                    objClsDtgButterflyView.objCurrentCultureInfo = new CultureInfo((int)objClsDtgButterflyView.dblCountryCode, false);
                    objDlg.DTGErrorMsg(base.Name, SeverityLevel.Notice, "Registeration to                            CountryCode-appletItem done");
                }
                else
                {
                    objDlg.DTGErrorMsg(base.Name, SeverityLevel.Notice, "Error in getting value                      from CountryCode-appletItem.");
                }
                // The tooltip text is reloaded so it follows the new language.
                strTextToolTip = TextFromResource(strToolTipTextID);
                return true;
            }
            catch (NullReferenceException nullReference)
            {
                objDlg.DTGErrorMsg(base.Name, SeverityLevel.Error, nullReference.Message);
                return false;
            }
        }

        /// <summary>
        /// Registers the UserInterfaceItem against the specified AppletItemManager instance.
        /// </summary>
        /// <param name="clsAppletItemManager">Instance of AppletItemManager that contains a valid link.</param>
        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
            // objDlg and objParent are set before the private Register, which needs both for
            // logging and for the tooltip text.
            if (objDlg == null)
            {
                objDlg = new Dlg();
            }
            objDlg.AppletItemMngRef = clsAppletItemManager;
            objParent = Parent;
            // Object names that no host page set come from the description's GENERAL entry of this
            // control: <DTGButterFly ObjectNameLeftUp="..." ObjectNameRightUp="..." ObjectNameLeftArchive="..." ObjectNameRightArchive="..."/>.
            string strName;
            IDDManager objDDM = clsAppletItemManager.DDManagInst;
            if (strObjectNameLeftUp == "0" && objDDM.GetGeneralString("DTGButterFly_ObjectNameLeftUp", out strName) == GeneralCodes.S_OK) ObjectNameLeftUp = strName;
            if (strObjectNameRightUp == "0" && objDDM.GetGeneralString("DTGButterFly_ObjectNameRightUp", out strName) == GeneralCodes.S_OK) ObjectNameRightUp = strName;
            if (strObjectNameLeftArchive == "0" && objDDM.GetGeneralString("DTGButterFly_ObjectNameLeftArchive", out strName) == GeneralCodes.S_OK) ObjectNameLeftArchive = strName;
            if (strObjectNameRightArchive == "0" && objDDM.GetGeneralString("DTGButterFly_ObjectNameRightArchive", out strName) == GeneralCodes.S_OK) ObjectNameRightArchive = strName;
            GeneralCodes result = Register(clsAppletItemManager);
            return result;
        }

        /// <summary>
        /// To Discard Changes - if Two Stage Commit
        /// </summary>
        /// <returns></returns>
        bool IRegUnregister.DiscardParameterChange()
        {
            return true;
        }

        /// <summary>
        /// To Unregister Control
        /// </summary>
        /// <returns></returns>
        GeneralCodes IRegUnregister.UnRegister()
        {
            return UnRegister();
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            
           
            // components owns toolTip1, so disposing it also disposes the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            
        }

       
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // DTGButterFly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DTGButterFly";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Butterfly_Paint);
            this.Enter += new System.EventHandler(this.DTGButterFly_Enter);
            this.MouseHover += new System.EventHandler(this.DTGButterFly_MouseHover);
            this.SizeChanged += new System.EventHandler(this.Butterfly_SizeChanged);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
