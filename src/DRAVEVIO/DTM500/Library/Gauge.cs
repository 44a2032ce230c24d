/*
 * Draws a horizontal gauge straight onto its own surface. At the top is a blue-and-black bar
 * showing CurrentValue on a 0–1000 scale, then an optional Slider child, then a green band with
 * tick marks and labels spanning ScaleValueMin to ScaleValueMax. Paint and Resize redraw
 * everything through updateAll, and several property setters redraw their own part at once.
 * Dragging the slider's knob is tracked through the Slider's forwarded knob mouse events: mouse
 * down remembers the grab point, each move shifts the knob and recomputes SliderValue, and
 * SliderChange reports it. As an IRegUnregister it keeps the parent it is registered with, so
 * hover tooltips can be looked up as resource strings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Represents slider change event
    /// </summary>
    /// <param name="SliderValue"></param>
    public delegate void SliderChangeEventHandler(float SliderValue);

    /// <summary>
    /// slider scroll event
    /// </summary>
    /// <param name="SliderValue"></param>
    public delegate void SliderScrollEventHandler(float SliderValue);

    [ToolboxBitmapAttribute(typeof(resBitMap), "DRAVEVIO.DTM500.Library.DTGSimulation.bmp")]
    public partial class Gauge : UserControl, IRegUnregister
    {
        #region Constructor
        //Creates gauge
        /// <summary>
        /// Constructor
        /// </summary>
        public Gauge()
        {
            // InitializeComponent must run first because it creates ctlSlider, which the next two
            // calls and the subscriptions below use. Gauge_Initialize sets the slider's relative
            // height before Gauge_InitProperties calls SliderPosition, which reads it.
            InitializeComponent();
            Gauge_Initialize();
            Gauge_InitProperties();

            // The Slider re-raises its knob's mouse events, so e.X arrives in the knob's own
            // coordinates.
            ctlSlider.KnobMouseDown += new MouseEventHandler(ctlSlider_KnobMouseDown);
            ctlSlider.KnobMouseUp += new MouseEventHandler(ctlSlider_KnobMouseUp);
            ctlSlider.KnobMouseMove += new MouseEventHandler(ctlSlider_KnobMouseMove);
        }
        #endregion

        /// <summary>
        /// Acts only between a knob mouse down and mouse up. Because the knob follows the pointer,
        /// e.X minus the grab point x is the pointer's shift since the last move. That shift is
        /// scaled to 0–1000 over the knob's travel, the slider width less the knob width: with a
        /// 423-pixel slider and a 64-pixel knob, a 10-pixel move adds 10 * 1000 / 359, about 27.9.
        /// </summary>
        private void ctlSlider_KnobMouseMove(object sender, MouseEventArgs e)
        {
            int deltaMove;
            if (blnDragMode)
            {
                deltaMove = e.X - x;
                sngSliderValue = sngSliderValue + deltaMove * 1000 / (ctlSlider.Width - ctlSlider.KnobWidth);

                // The value is clamped to 0–1000, while the knob moves by the raw pixel shift;
                // Slider.KnobLeft ignores positions outside its range, so at either end the knob
                // stops and the value stays clamped.
                if (sngSliderValue < 0) 
                    sngSliderValue = 0;
                else if (sngSliderValue > 1000) 
                    sngSliderValue = 1000;

                ctlSlider.KnobLeft = ctlSlider.KnobLeft + deltaMove;
                // SliderChange fires on every move during a drag, even when clamping left the
                // value unchanged.
                OnSliderChange(sngSliderValue);
            }
        }
        
        /// <summary>
        /// Ends the drag, so later moves no longer change the value.
        /// </summary>
        private void ctlSlider_KnobMouseUp(object sender, MouseEventArgs e)
        {
             blnDragMode = false;
        }

        /// <summary>
        /// Starts a drag and stores the pointer's X within the knob as the reference for later
        /// moves.
        /// </summary>
        private void ctlSlider_KnobMouseDown(object sender, MouseEventArgs e)
        {
            blnDragMode = true;
            x = e.X;
        }

        /// <summary>
        /// Updates bar.
        /// </summary>
        private void updateBar()
        {
            float penSizeX = 0;
            float penSizeY = 0;
            float penEndY = 0;
            float penEndX = 0;
            
            // The bar spans the knob's travel: the gauge width less the knob width and both
            // borders. With width 429, knob 64 and border 10, that is 345 pixels.
            penSizeX = Convert.ToSingle(Width - ctlSlider.KnobWidth) - 2 * sngBorder;
            penSizeY = Convert.ToSingle(Height);
            // Bar height is sngRelativeBarHeight of the control height, 104 pixels at the default
            // 0.5 and a height of 208.
            penEndY = (float)(Math.Round((double)(sngRelativeBarHeight * penSizeY)));
            // CurrentValue runs 0–1000, so a value of 500 fills 172.5 of the 345 pixels.
            penEndX = (float)(sngBarCurrentValue * penSizeX / 1000);

            System.Drawing.Brush BlueBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
            System.Drawing.Brush BlackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

            // Both parts start half a knob in from the border so the bar lines up with the knob's
            // center line; blue covers the filled part and black the rest. CreateGraphics draws
            // straight to the screen, so the bar shows at once even when a setter calls this
            // outside Paint.
            using (Graphics objGraphics = CreateGraphics()) objGraphics.FillRectangle(BlueBrush, sngBorder + KnobWidth / 2, 0, penEndX, penEndY);
            using (Graphics objGraphics = CreateGraphics()) objGraphics.FillRectangle(BlackBrush, penEndX + sngBorder + KnobWidth / 2, 0, penSizeX - penEndX + KnobWidth / 2, penEndY);

            BlueBrush.Dispose();
            BlackBrush.Dispose();
        }

        /// <summary>
        /// Draws zones on grid.
        /// </summary>
        private void updateZones()
        {
            float penSizeX = 0;
            float penSizeY = 0;
            float gridMinY = 0;
            float penEndX = 0;

            float divisionSize = 0;

            float divSizeRatio = 0;
            float currZoneValue = 0;
            float zoneSizeX = 0;
            float drawStart = 0;
            float gridMaxY = 0;

            // Unlike the bar, the zone band spans the full width less both borders.
            penSizeX = Convert.ToSingle(Width - 2 * sngBorder);
            penSizeY = Convert.ToSingle(Height);

            // The band starts just below the slider when it is shown and just below the bar
            // otherwise: at height 208 that is row 157 or row 105.
            if (ctlSlider.Visible)
            {
                gridMinY = (float)(Math.Round((double)((sngRelativeBarHeight +
                    sngRelativectlSliderHeigth) * penSizeY)) + 1);
            }
            else
            {
                gridMinY = (float)(Math.Round((double)(sngRelativeBarHeight * penSizeY)) + 1);
            }

            gridMaxY = (float)((penSizeY - sngTextHeight - gridMinY) / 2 + gridMinY);

            divisionSize = ScaleDivisionMajor;
            divSizeRatio = (float)(divisionSize / ScaleDivisionMinor);
            currZoneValue = ScaleValueMin;
            zoneSizeX = (float)(penSizeX * divSizeRatio / (ScaleValueMax - ScaleValueMin));
            drawStart = sngBorder;
            penEndX = (float)(sngBarCurrentValue * penSizeX / 1000);

            System.Drawing.Brush greenBrush = new System.Drawing.SolidBrush(System.Drawing.Color.LimeGreen);
            // Fills a single LimeGreen band from the grid top downward; updateScale then draws the
            // tick marks over it.
            using (Graphics objGraphics = CreateGraphics()) objGraphics.FillRectangle(greenBrush, drawStart + KnobWidth / 2, gridMinY, 
                penSizeX - KnobWidth / 2, penSizeY - sngTextHeight + 5);

            greenBrush.Dispose();
        }

        /// <summary>
        /// Draws scale.
        /// </summary>
        private void updateScale()
        {
            float penSizeX = 0;
            float penSizeY = 0;
            float gridMinY = 0;
            
            float divisionSize = 0;
            
            float divSizeRatio = 0;
            float currZoneValue = 0;
            float zoneSizeX = 0;
            float drawStart = 0;
            float gridMaxY = 0;

            System.Drawing.Pen penMarkerLine = null;
            System.Drawing.Brush zoneLegendBrush;
            System.Drawing.PointF zoneLegendPos;
            System.Drawing.Font zoneLegendFont;

            // A min equal to max would divide by zero in the tick spacing, so nothing is drawn.
            if (ScaleValueMax - ScaleValueMin == 0)
            {
                return;
            }

            try
            {
                penSizeX = Convert.ToSingle(Width - 2 * sngBorder);
                penSizeY = Convert.ToSingle(Height);

                if (ctlSlider.Visible)
                {
                    gridMinY = (float)(Math.Round((double)((sngRelativeBarHeight +
                        sngRelativectlSliderHeigth) * penSizeY)) + 1);
                }
                else
                {
                    gridMinY = (float)(Math.Round((double)(sngRelativeBarHeight * penSizeY)) + 1);
                }

                // Minor ticks end halfway between the grid top and the label band: at height 208
                // with the slider shown, (208 - 15 - 157) / 2 + 157 = 175.
                gridMaxY = (float)((penSizeY - sngTextHeight - gridMinY) / 2 + gridMinY);
                divisionSize = ScaleDivisionMajor;
                // The tick step in scale units is major divided by minor, so the defaults 10 and 5
                // give a tick every 2 units.
                divSizeRatio = (float)(divisionSize / ScaleDivisionMinor);
                currZoneValue = ScaleValueMin;
                // Pixels per tick step. A range of 0–100 with step 2 gives 51 ticks (0, 2, … 100),
                // spread over the width less half a knob.
                zoneSizeX = (float)((penSizeX - KnobWidth / 2) * divSizeRatio / (ScaleValueMax - ScaleValueMin));
                drawStart = sngBorder;

                penMarkerLine = new Pen(this.BackColor, 1);
                using (Graphics objGraphics = CreateGraphics()) objGraphics.DrawLine(penMarkerLine, 0, gridMinY, Convert.ToSingle(Width), penSizeY);

                penMarkerLine.Dispose();
               // Draw zone lines
                updateZones();

                // resize drawStart at position of center of slider knob
                drawStart = drawStart + KnobWidth / 2;

                // Draw tick marks.
                while (currZoneValue <= ScaleValueMax)
                {
                    // A tick is major when its value, rounded to 3 decimals to absorb drift from
                    // repeated float additions, is a whole multiple of ScaleDivisionMajor. With
                    // the defaults, 0, 10, … 100 are major and get a red label.
                    if (Math.Floor(Math.Round((double)currZoneValue,3) / divisionSize) ==
                        Math.Round((double)currZoneValue,3) / divisionSize)
                    {
                        // draw a major tick
                        penMarkerLine = new Pen(ForeColor, 1);
                        using (Graphics objGraphics = CreateGraphics()) objGraphics.DrawLine(penMarkerLine, drawStart, gridMinY, drawStart, penSizeY - sngTextHeight);
                        penMarkerLine.Dispose();

                        zoneLegendBrush = new SolidBrush(Color.Red);
                        // Labels sit in the text band below the grid, shifted 6 pixels left of
                        // their tick.
                        zoneLegendPos = new PointF(drawStart - 6, penSizeY - sngTextHeight);
                        zoneLegendFont = new System.Drawing.Font("Arial", 7);
                        using (Graphics objGraphics = CreateGraphics()) objGraphics.DrawString(currZoneValue.ToString(), zoneLegendFont, zoneLegendBrush, zoneLegendPos);
                    }
                    else
                    {
                        // draw a minor tick
                        penMarkerLine = new Pen(ForeColor, 1);
                        using (Graphics objGraphics = CreateGraphics()) objGraphics.DrawLine(penMarkerLine, drawStart, gridMinY, drawStart, gridMaxY);
                        penMarkerLine.Dispose();
                    }

                    // Pixel position and scale value advance together, so the loop ends after the
                    // last tick that does not pass ScaleValueMax.
                    drawStart = drawStart + zoneSizeX;
                    currZoneValue = currZoneValue + divSizeRatio;
                }
               
                // Keeps the x position just past the last tick.
                sngValue = drawStart;
            }
            catch (Exception exc)
            {
                // The error is traced with the control name and rethrown as a plain Exception that
                // carries only the message, so the original exception type and stack trace are not
                // passed on.
                Helper.objDebugger.DTGTraceMessage(this.Name, Severity.Error, exc.Message);
                throw new Exception(exc.Message);
            }

        }

        /// <summary>
        /// Initializes gauge.
        /// </summary>
        private void Gauge_Initialize()
        {
            // Sets the label band height in pixels and the slider's share of the control height;
            // SliderPosition and the drawing methods read both.
            sngTextHeight = 15;
            sngRelativectlSliderHeigth = (float)(0.25);
            objWarningZones = new WarningZone[0];
        }

        /// <summary>
        /// Initialized properties.
        /// </summary>
        private void Gauge_InitProperties()
        {
            // Backing fields are written directly, so no drawing runs here; only Zones, ShowSlider
            // and SliderPosition go through code that acts on the change.
            sngBarCurrentValue = 0;
            sngScaleValueMin = 0;
            sngScaleValueMax = 100;
            sngScaleDivisionMajor = 10;
            sngScaleDivisionMinor = 5;
            sngRelativeBarHeight = (float)(0.5);
            sngBorder = 10;
            Zones = 3;
            ShowSlider = true;
            // Lays out the slider for the designer size already set by InitializeComponent.
            SliderPosition();
        }

        /// <summary>
        /// Updates all members.
        /// </summary>
        private void updateAll()
        {
            // The order matters: the bar first, then the scale, which fills the zone band before
            // drawing ticks over it, then the slider. Because ctlSlider is typed as Slider, this
            // Refresh is Slider's own method, which redraws only its guide rail.
            updateBar();
            updateScale();
            if (ctlSlider.Visible)
            {
                ctlSlider.Refresh();
            }
        }

        /// <summary>
        /// Finds floor value of the argument.
        /// </summary>
        /// <param name="argument"></param>
        /// <returns>Floor value.</returns>
        private float floor(double argument)
        {
            return (float)Math.Floor(argument);
        }

        /// <summary>
        /// Finds ceil value for single value.
        /// </summary>
        /// <param name="argument"></param>
        /// <returns>Ceil value.</returns>
        private int ceil(double argument)
        {
            int returnValue = 0;
            float myInt = 0;

            // Values outside the int range make Convert.ToInt32 throw OverflowException. For 48.5
            // the floor 48 differs from the argument, so 49 is returned; for 49 the floor equals
            // the argument and 49 is returned unchanged.
            myInt = Convert.ToInt32(Math.Floor(argument));
            if (argument != Math.Floor((double)myInt))
            {
                returnValue = Convert.ToInt32(Math.Floor(argument + 1));
            }
            else
            {
                returnValue = (int)myInt;
            }
            return returnValue;
        } 
        #region Public Methods

        /// <summary>
        /// Width of the Knob.
        /// </summary>
        public float KnobWidth
        {
            // The knob width belongs to the slider; the bar, the scale and the slider layout are
            // all offset by half of it.
            get { return (ctlSlider.KnobWidth); }
            set { ctlSlider.KnobWidth = value; }
        }

        /// <summary>
        /// Tooltip text.
        /// </summary>
        [CategoryAttribute("Gauge Control")]
        [BrowsableAttribute(true)]
        public string ToolTipTextId
        {
            set {
                // Holds a resource name, not display text; Gauge_MouseHover looks it up through
                // the registered parent.
                strTextToolTip = value;
            }
            get {
                return strTextToolTip; }
        }

        // Read/Write Properties

        /// <summary>
        /// bar current value.
        /// </summary>
        [CategoryAttribute("Gauge Control")]
        public float CurrentValue
        {
            get { return sngBarCurrentValue; }
            // Values are clamped to 0–1000 and only the bar is redrawn, at once.
            set 
            {
                if (value < 0)
                    sngBarCurrentValue = 0;
                else if (value > 1000)
                    sngBarCurrentValue = 1000;
                 else sngBarCurrentValue = value;
                
                updateBar(); 
            }
        }

        /// <summary>
        /// Sets and retrieves slider value.
        /// </summary>
        [CategoryAttribute("Gauge Control")]
        public float SliderValue
        {
            get { return sngSliderValue; }
            // Clamps to 0–1000 and moves the knob to the matching pixel: 500 with 359 pixels of
            // travel gives 179.5, which Slider truncates to 179. Setting this does not raise
            // SliderChange.
            set 
            { 
                sngSliderValue = value;
                if (sngSliderValue < 0)
                    sngSliderValue = 0;
                if (sngSliderValue > 1000)
                    sngSliderValue = 1000;
                ctlSlider.KnobLeft = sngSliderValue * (ctlSlider.Width - ctlSlider.KnobWidth) / 1000;
            }
        }

        /// <summary>
        /// Sets and retrieves scale value min.
        /// </summary>
        [CategoryAttribute("Gauge Control")]
        public float ScaleValueMin
        {
            get { return (sngScaleValueMin); }
            // Snaps down to a multiple of the tick step (major over minor): with a step of 2, 7
            // becomes 6. The scale is then redrawn.
            set 
            {
                float newDivSize = 0;
                newDivSize = ScaleDivisionMajor / ScaleDivisionMinor;
                sngScaleValueMin = floor((value / newDivSize)) * newDivSize;
                updateScale(); 
            }
        }

        /// <summary>
        /// Sets and retrieves scale value max.
        /// </summary>
        [CategoryAttribute("Gauge Control")]
        public float ScaleValueMax
        {
            get { return (sngScaleValueMax); }
            // Snaps up to a multiple of the tick step through ceil: with a step of 2, 97 becomes
            // 49 * 2 = 98.
            set {
                float newDivSize = 0;
                newDivSize = (float)(ScaleDivisionMajor / ScaleDivisionMinor);
                sngScaleValueMax = ceil((value / newDivSize)) * newDivSize;
                updateScale(); 
            }
        }

        /// <summary>
        /// Sets and retrieves scale division major.
        /// </summary>
        [CategoryAttribute("Gauge Control")]
        public float ScaleDivisionMajor
        {
            get { return (sngScaleDivisionMajor); }
            // Redraws the scale but does not re-snap ScaleValueMin or ScaleValueMax to the new
            // step.
            set {
                sngScaleDivisionMajor = value;
                updateScale(); 
            }
        }

        /// <summary>
        /// Sets and retrieves scale division minor.
        /// </summary>
        [CategoryAttribute("Gauge Control")]
        public float ScaleDivisionMinor
        {
            get { return (sngScaleDivisionMinor); }
            set 
            {
                sngScaleDivisionMinor = value;
                updateScale(); 
            }
        }

        /// <summary>
        /// Sets and retrieves gauge border.
        /// </summary>
        [BrowsableAttribute(false)]
        public float Border
        {
            get { return sngBorder; }
            // Only stores the value; the new border shows at the next Paint or Resize.
            set { sngBorder = value; }
        }

        /// <summary>
        /// Sets and retrieves warning zones.
        /// </summary>
        [CategoryAttribute("Gauge Control")]
        public byte Zones
        {
            // The count is the array length, which is also cached in intoldZones.
            get
            {
                intoldZones = objWarningZones.Length;
                return Convert.ToByte(intoldZones);
            }
            // Replaces the array and drops any earlier zones. Only slots are allocated, so each
            // entry stays null until a WarningZone is assigned.
            set
            {
                try
                {
                    objWarningZones = new WarningZone[value];
                }
                catch (Exception exc)
                {
                    Helper.objDebugger.DTGTraceMessage(this.Name, Severity.Error, exc.Message);
                    throw new Exception(exc.Message);
                }
            }
        }

        /// <summary>
        /// Retrieves zone begin.
        /// </summary>
        /// <param name="zoneNumber"></param>
        /// <returns>Zone begin value.</returns>
        public float Get_ZoneBegin(byte zoneNumber)
        {
            // zoneNumber must be below Zones or the index throws IndexOutOfRangeException; a slot
            // that was never filled is null.
            return objWarningZones[zoneNumber].ZoneBegin;
        }

        /// <summary>
        /// Sets zone begin.
        /// </summary>
        /// <param name="zoneNumber"></param>
        /// <param name="newZoneBegin"></param>
        public void Set_ZoneBegin(byte zoneNumber, float newZoneBegin)
        {
            // After each zone change, the scale and the zone band are redrawn.
            objWarningZones[zoneNumber].ZoneBegin = newZoneBegin;
            updateScale();
            updateZones();
        }

        /// <summary>
        /// Retrieves zone color.
        /// </summary>
        /// <param name="zoneNumber"></param>
        /// <returns>Zone color.</returns>
        public System.Drawing.Color Get_ZoneColor(byte zoneNumber)
        {
            return objWarningZones[zoneNumber].ZoneColor;
        }

        /// <summary>
        /// Sets zone Color.
        /// </summary>
        /// <param name="zoneNumber"></param>
        /// <param name="newZoneColor"></param>
        public void Set_ZoneColor(byte zoneNumber, System.Drawing.Color newZoneColor)
        {
            objWarningZones[zoneNumber].ZoneColor = newZoneColor;
            updateScale();
            updateZones();
        }

        /// <summary>
        /// Retrieves zone end.
        /// </summary>
        /// <param name="zoneNumber"></param>
        /// <returns>Zone end.</returns>
        public float Get_ZoneEnd(byte zoneNumber)
        {
            return objWarningZones[zoneNumber].ZoneEnd;
        }

        /// <summary>
        /// Sets zone end.
        /// </summary>
        /// <param name="zoneNumber"></param>
        /// <param name="newZoneEnd"></param>
        public void Set_ZoneEnd(byte zoneNumber, float newZoneEnd)
        {
            objWarningZones[zoneNumber].ZoneEnd = newZoneEnd;
            updateScale();
            updateZones();
        }

        /// <summary>
        /// Sets and retrieves Show Slider
        /// </summary>
        [CategoryAttribute("Gauge Control")]
        public bool ShowSlider
        {
            // Visibility also moves the grid top, because updateScale and updateZones start below
            // the slider only when it is visible.
            get { return ctlSlider.Visible; }
            set { ctlSlider.Visible = value; }
        }

        /// <summary>
        /// Raises slider change.
        /// </summary>
        /// <param name="SliderValue"></param>
        protected virtual void OnSliderChange(float SliderValue)
        {
            if (SliderChange != null)
                SliderChange(SliderValue);
        }

        /// <summary>
        /// Raises slider scroll.
        /// </summary>
        /// <param name="SliderValue"></param>
        protected virtual void OnSliderScroll(float SliderValue)
        {
            if (SliderScroll != null)
                SliderScroll(SliderValue);
        }

        /// <summary>
        /// Raises slider change event.
        /// </summary>
        public event SliderChangeEventHandler SliderChange;

        /// <summary>
        /// Raises slider scroll event.
        /// </summary>
        public event SliderScrollEventHandler SliderScroll;

        #endregion

        #region Events

        /// <summary>
        /// The resource name is looked up on every hover; until Register supplies a parent,
        /// LoadResString returns an empty string.
        /// </summary>
        private void Gauge_MouseHover(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(strTextToolTip))
                toolTip.SetToolTip((Control)sender, LoadResString(strTextToolTip));
        }

        /// <summary>
        /// Draws through CreateGraphics inside updateAll rather than with e.Graphics.
        /// </summary>
        private void Gauge_Paint(object sender, PaintEventArgs e)
        {
            updateAll();
        }

        private void Gauge_Resize(object sender, EventArgs e)
        {
            // The slider is laid out for the new size before everything is redrawn.
            SliderPosition();
            updateAll();
        }


        /// <summary>
        /// Calculates slider position.
        /// </summary>
        private void SliderPosition()
        {
            try
            {
                float leftEdge = 0;
                float sliderHeight = 0;

                // The slider sits one pixel below the bar and takes sngRelativectlSliderHeigth of
                // the height: at height 208, Top is 105 and Height is 52.
                leftEdge = (float)(Math.Round((double)(sngRelativeBarHeight * Height)) + 1);
                sliderHeight = (float)(Math.Round((double)(sngRelativectlSliderHeigth * Height)));

                ctlSlider.Top = (int)Math.Round((double)leftEdge);
                ctlSlider.Left = (int)Math.Round(sngBorder);

                // The width adds half a knob and one pixel to the inner width: 429 - 20 + 32 + 1 =
                // 442.
                ctlSlider.Width = (Width - 2 * (int)sngBorder + (int)(KnobWidth / 2) + 1);
                ctlSlider.Height = Convert.ToInt32(sliderHeight);
            }
            catch (Exception exc)
            {
                Helper.objDebugger.DTGTraceMessage(this.Name, Severity.Error, exc.Message);
                throw new Exception(exc.Message);
            }

        }
        #endregion
        #region IRegUnregister Members

        /// <summary>
        /// Commit, discard and resource refresh have nothing to do and report success;
        /// ControlDataChanged always reports unmodified data.
        /// </summary>
        bool IRegUnregister.CommitParameterChange()
        {
                return true;
        }

        Library.DataState IRegUnregister.ControlDataChanged()
        {
            DataState retVal = DataState.VALID_DATA_NOT_MODIFIED;

            return retVal;
        }

        bool IRegUnregister.RefreshResourceString()
        {
            return true;
        }

        Library.GeneralCodes IRegUnregister.Register(Library.IAppletItemManager clsAppletItemManager, Library.IResource parent)
        {
            // The parent is kept so LoadResString can look up tooltip text.
            objParent = parent;
            RegisterItem(clsAppletItemManager);
            return GeneralCodes.S_OK;
        }

        Library.GeneralCodes IRegUnregister.UnRegister()
        {
            GeneralCodes retVal = GeneralCodes.S_OK;
            UnRegisterItem();
            return retVal;
        }

        bool IRegUnregister.DiscardParameterChange()
        {
                return true;
         }

        #endregion

        #region Inner class private methods
        private string LoadResString(string strResourceName)
        {
            string retVal = "";
            try
            {
                // Without a parent, the empty string is returned.
                if (objParent != null)
                {
                    retVal = objParent.GetTextFromResource(strResourceName);
                }
            }
            catch (Exception exc)
            {
                Helper.objDebugger.DTGTraceMessage(this.Name, Severity.Error, exc.Message);
                throw new Exception(exc.Message);
            }
            return retVal;
        }
        #endregion
        #region Designer Variables
        private ToolTip toolTip = null;
        /// <summary>
        /// Starts as an empty array so the Zones getter works before initialization runs.
        /// </summary>
        private WarningZone[] objWarningZones = new WarningZone[0];
        private bool blnDragMode = false;
        /// <summary>
        /// The pointer's X within the knob at mouse down, used as the reference for drag moves.
        /// </summary>
        private int x = 0;
#endregion

        #region Private Members

        /// <summary>
        /// Represents bar current value.
        /// </summary>
        private float sngBarCurrentValue = 0;

        /// <summary>
        /// Ranges 0–1000 and is set by dragging or by SliderValue.
        /// </summary>
        private float sngSliderValue = 0;
        private float sngScaleValueMin = 0;
        private float sngScaleValueMax = 0;
        private float sngScaleDivisionMajor = 0;
        private float sngScaleDivisionMinor = 0;
        /// <summary>
        /// A fraction of the control height, as is the slider height below.
        /// </summary>
        private float sngRelativeBarHeight = 0;
        private float sngRelativectlSliderHeigth = 0;
        /// <summary>
        /// Height in pixels of the label band at the bottom.
        /// </summary>
        private float sngTextHeight = 0;
        /// <summary>
        /// Horizontal margin in pixels on each side.
        /// </summary>
        private float sngBorder = 0;
        /// <summary>
        /// The x position just past the last tick drawn by updateScale.
        /// </summary>
        private float sngValue;
        private string strTextToolTip;
        internal IResource objParent;
        private int intoldZones;
        #endregion


   }
}
