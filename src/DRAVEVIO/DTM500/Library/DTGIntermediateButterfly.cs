/*
 * Draws a "butterfly" gauge from four numeric values. On each paint, the values are parsed from
 * text and scaled so the largest reaches half the frame height. Each value becomes a vertical
 * offset from the frame's horizontal midline: the two "Up" values go above it, the two "Archive"
 * values below. Two lines cross the frame and the shape they enclose is filled blue. The triangle
 * between their crossing point and the midline is then filled red or green, depending on which
 * side of the midline the crossing lies. Paint fills the shared point fields in a fixed order, and
 * every drawing helper reads them through the Graphics object stored for that paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;


namespace DRAVEVIO.DTM500.Library {
    public class DTGIntermediateButterfly : System.Windows.Forms.UserControl {

        /// <summary>
        /// Size of the value array, matching the four values read in Paint.
        /// </summary>
        private const int POINTS_TO_DRAW = 4;
		/// <summary>
		/// Left and top margin of the frame. Width minus 20 leaves the same margin on the right,
		/// and height minus 40 leaves room below for the caption.
		/// </summary>
		private const int RECT_OFFSET = 10;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblCaption;

		/// <summary>
		/// Raw values kept as text and parsed on every paint; "0" lets the first paint parse
		/// without error.
		/// </summary>
		private string strObjectNameLeftUp = "0";
        private string strObjectNameLeftArchive = "0";
        private string strObjectNameRightUp = "0";
        private string strObjectNameRightArchive = "0";
		private string strCaption = "Friction";
        private double[] dblValueCollection = new double[POINTS_TO_DRAW];
        /// <summary>
        /// Hold the parsed values, then after CalculateProportion the same fields hold pixel
        /// offsets from the midline.
        /// </summary>
        private double dblLeftUp;
        private double dblRightUp;
        private double dblLeftArchive;
        private double dblRightArchive;
        private Color colorBelowMidLine = Color.LimeGreen;
        private Color colorAboveMidLine = Color.Red;
        private Color colorButterflyArea = Color.Blue;
        /// <summary>
        /// Line endpoints set by DrawButterflyLines and read afterwards by the fill and
        /// intersection steps.
        /// </summary>
        private PointF pointBtrFlyRightUp = new PointF();
        private PointF pointBtrFlyLeftUp = new PointF();
        private PointF pointBtrFly_ArchiveLeftDown = new PointF();
        private PointF pointBtrFly_ArchiveRightDown = new PointF();
        /// <summary>
        /// Triangle corners computed by PointOfIntersectionOfTwoLines; they can be NaN or infinite
        /// when the lines are flat or parallel.
        /// </summary>
        private PointF ptInterSectionofBtrflyLines = new PointF();
        private PointF ptIntSectionMidlineandLine1 = new PointF();
        private PointF ptIntSectionMidlineandLine2 = new PointF();
        private Rectangle rectButterfly;
        /// <summary>
        /// Set at the start of each Paint; the helpers draw through this field, so they only work
        /// during a Paint call.
        /// </summary>
        private Graphics graphics;
        private Pen pen;
		private System.Globalization.CultureInfo objCurrentCulInfo = new System.Globalization.CultureInfo(1033);

        // constructing
        public DTGIntermediateButterfly() {
            InitializeComponent();

            // It's to avoid de flickering problem while doing the repaint because of ant action we do in our code.
            DoubleBuffered = true;

			// One thin black pen serves both the border and the two butterfly lines.
			SolidBrush colorBrush = new SolidBrush(Color.Black);
			Pen borderPen = new Pen(colorBrush, 0.1f);

			this.pen = borderPen;
		}

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = Color.FromArgb(240, 240, 240);
            this.lblCaption.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.ForeColor = Color.Black;
            this.lblCaption.Location = new Point(28, 113);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(96, 20);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "Friction";
            this.lblCaption.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // DTGIntermediateButterfly
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 240, 240);
            this.Controls.Add(this.lblCaption);
            this.Name = "DTGIntermediateButterfly";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DTGIntermediateButterfly_Paint);
            this.SizeChanged += new System.EventHandler(this.DTGIntermediateButterfly_SizeChanged);
            this.ResumeLayout(false);
        }

		[
		 Bindable(true),
		 Category("DTGButterfly:Value"),
		 DefaultValue("0"),
		 Description("Caption")
		 ]
		public virtual string CaptionText {
			get {
				return strCaption;
			}
			// Updates the label at once and requests a repaint.
			set {
				strCaption = value;
				lblCaption.Text = strCaption;
				this.Invalidate();
			}
		}

        // drawing
        private void DTGIntermediateButterfly_Paint(object sender, System.Windows.Forms.PaintEventArgs e) 
        {
            // Smoothing
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

			graphics = e.Graphics;

            // Parsing uses a fixed culture, so the decimal separator does not follow the machine's
            // regional settings; text that is not a number makes Convert throw out of Paint.
            dblLeftUp = Convert.ToDouble(strObjectNameLeftUp, objCurrentCulInfo);
			dblRightUp = Convert.ToDouble(strObjectNameRightUp, objCurrentCulInfo);
			dblLeftArchive = Convert.ToDouble(strObjectNameLeftArchive, objCurrentCulInfo);
			dblRightArchive = Convert.ToDouble(strObjectNameRightArchive, objCurrentCulInfo);

			dblValueCollection[0] = dblLeftUp;
			dblValueCollection[1] = dblRightUp;
			dblValueCollection[2] = dblLeftArchive;
			dblValueCollection[3] = dblRightArchive;

			// The largest of the four values sets the scale used by CalculateProportion.
			double maxVal = GetMaxVal(dblValueCollection);

			// The frame must exist before scaling because the scale uses its height; DrawMain
			// later rebuilds the same rectangle.
			rectButterfly = new Rectangle(RECT_OFFSET, RECT_OFFSET, this.Width - 20, this.Height - 40);
			CalculateProportion(maxVal);

			// draw main frame
			DrawMain(e.Graphics);
		}

		/// <summary>
		/// Repainting on resize makes the frame, lines and caption follow the new size.
		/// </summary>
		private void DTGIntermediateButterfly_SizeChanged(object sender, System.EventArgs e) {
			this.Invalidate();
		}

		#region Draw Main Frame(Rectangle)

		// draw for main rectangle
		private bool DrawMain(System.Drawing.Graphics graphics) {

			rectButterfly = new Rectangle(RECT_OFFSET, RECT_OFFSET, this.Width - 20, this.Height - 40);

			// draw outer border
			this.graphics.DrawRectangle(pen, rectButterfly);

			// Order matters: the lines set the endpoints, the blue fill uses them, the
			// intersection is computed from them, and the triangle is drawn last so it sits on top
			// of the blue.
			ResizeLabelCaption();
			DrawButterflyLines();
			FillButterflyAreaColors();
            PointOfIntersectionOfTwoLines();
            FillInterSectionColor();
			return true;
		}

        /// <summary>
        /// This method is to fill the polygon area with particular color. Polygon is made with the points ptIntSectionMidlineandLine1,ptInterSectionofBtrflyLines,ptIntSectionMidlineandLine2.
        /// </summary>
        private void FillInterSectionColor() 
        {
            SolidBrush brush;
            // Midline in control coordinates, matching the one DrawButterflyLines measures from.
            double yMidPosInRect = rectButterfly.Height / 2f;
            double  yMidPos = yMidPosInRect + rectButterfly.Top;
            PointF[] pointInterSectArea = new PointF[3];
            pointInterSectArea[0] = ptIntSectionMidlineandLine1;
            pointInterSectArea[1] = ptInterSectionofBtrflyLines;
            pointInterSectArea[2] = ptIntSectionMidlineandLine2;
            foreach (PointF pt in pointInterSectArea)
            {
                // A flat or parallel line yields NaN or infinite corners, so the triangle is
                // skipped rather than drawn.
                if (float.IsNaN(pt.X) || float.IsNaN(pt.Y) || float.IsInfinity(pt.X) || float.IsInfinity(pt.Y))
                    return;
            }
            // Screen Y grows downward, so a smaller Y means the crossing is above the midline.
            if (ptInterSectionofBtrflyLines.Y < yMidPos) 
            {
                brush = new SolidBrush(colorAboveMidLine);
            }
            else 
            {
                brush = new SolidBrush(colorBelowMidLine);
            }

            graphics.FillPolygon(brush, pointInterSectArea);
        }

        /// <summary>
        /// To find a point of intersection with two straight lines and to caluclate the points from a Mid Line 
        /// </summary>
        private void PointOfIntersectionOfTwoLines() 
        {
            double PointInterSection_X, PointInterSection_Y, PointMid1_X, PointMid1_Y, PointMid2_X, PointMid2_Y, p, q;
            // Each dx equals the frame width, so a zero-width frame gives infinite or NaN slopes.
            double btrFly1_Slope =  (float)(pointBtrFly_ArchiveRightDown.Y - pointBtrFlyLeftUp.Y) / (pointBtrFly_ArchiveRightDown.X - pointBtrFlyLeftUp.X);
            double btrFly2_Slope = (float)( pointBtrFlyRightUp.Y - pointBtrFly_ArchiveLeftDown.Y) / (pointBtrFlyRightUp.X - pointBtrFly_ArchiveLeftDown.X);
            float yMidPosInRect = rectButterfly.Height / 2f;
            double m3 = 0;
            double yMidPos = yMidPosInRect + rectButterfly.Top;
            // Intercepts q and p of y = slope·x + intercept, from each line's left endpoint.
            q = -(btrFly1_Slope * pointBtrFlyLeftUp.X) + pointBtrFlyLeftUp.Y;
            p = -btrFly2_Slope * pointBtrFly_ArchiveLeftDown.X + pointBtrFly_ArchiveLeftDown.Y;

            // Solving slope1·x + q = slope2·x + p; with frame 10..110 and slopes 0.6, -0.6, q 4, p
            // 76, x = 72/1.2 = 60 and y = 40.
            PointInterSection_X = (p - q) / (btrFly1_Slope - btrFly2_Slope);
            PointInterSection_Y = btrFly1_Slope * PointInterSection_X + q;

            // m3 is the slope of the horizontal midline; in the example, x = (60-4)/0.6 ≈ 93.3 and
            // the other line gives ≈ 26.7, and a flat line divides by zero here.
            PointMid1_X = (yMidPos - q) / (btrFly1_Slope - m3);
            PointMid1_Y = btrFly1_Slope * PointMid1_X + q;

            PointMid2_X = (yMidPos - p) / (btrFly2_Slope - m3);
            PointMid2_Y = btrFly2_Slope * PointMid2_X + p;

            ptInterSectionofBtrflyLines = new PointF((float)PointInterSection_X, (float)PointInterSection_Y);
            ptIntSectionMidlineandLine1 = new PointF((float)PointMid1_X, (float)PointMid1_Y);
            ptIntSectionMidlineandLine2 = new PointF((float)PointMid2_X, (float)PointMid2_Y);
        }

		/// <summary>
		/// Fills points
		/// </summary>
		private void FillButterflyAreaColors() 
		{
			// define area for filling
			PointF[] points = new PointF[4];
			// Left-up, left-down, right-up, right-down order makes the outline cross itself,
			// giving two triangles joined at the line intersection.
			points[0] = pointBtrFlyLeftUp;
            points[1] = pointBtrFly_ArchiveLeftDown;  
            points[2] = pointBtrFlyRightUp;
            points[3] = pointBtrFly_ArchiveRightDown; 
			graphics.FillPolygon(new SolidBrush(colorButterflyArea), points);
		}

		private static double GetMaxVal(double[] DoubleCollection) 
		{
			// Starts from the lowest double so any value wins; an empty array would return
			// double.MinValue.
			double maxVal = double.MinValue;

			foreach(double value in DoubleCollection) 
			{
				double temp = (double) value;
				if(temp > maxVal)
					maxVal = temp;
			}

			return maxVal;
		}

		// resize caption to be according with the label
		private void ResizeLabelCaption() 
		{
			lblCaption.Left = rectButterfly.Left;
			lblCaption.Width = rectButterfly.Width;
			// Places the caption 5 pixels under the frame, which works out to Height-25, inside
			// the 40 pixels reserved below.
			lblCaption.Top = RECT_OFFSET + rectButterfly.Height + 5;
		}

		private void DrawButterflyLines() 
		{
            float yMidPosInRect = rectButterfly.Height / 2f; // vertical mid position of rect

			// Example: frame top 10, height 100, scaled value 50 gives y = 10 + 50 - 50 = 10, the
			// top edge.
			float valueLeftUpY = rectButterfly.Top + yMidPosInRect - (float) dblLeftUp; // formula: top + the height/2 - my value
			pointBtrFlyLeftUp = new PointF(rectButterfly.Left, valueLeftUpY);

			float xRight = rectButterfly.Left + rectButterfly.Width;

			float yValueArchiveRight = (float) yMidPosInRect + rectButterfly.Top;
			float valueRightArchiveY = yValueArchiveRight + (float) dblRightArchive; // formula: top + the height/2 + my value
			pointBtrFly_ArchiveRightDown = new PointF(xRight, valueRightArchiveY);

			// --- draw once ---
			graphics.DrawLine(this.pen, pointBtrFlyLeftUp, pointBtrFly_ArchiveRightDown);

			// Archive values are added, so they fall below the midline just like the right archive
			// point.
			float valueLeftArchiveY = rectButterfly.Top + yMidPosInRect + (float) dblLeftArchive;
			pointBtrFly_ArchiveLeftDown = new PointF(rectButterfly.Left, valueLeftArchiveY);
			float valueRightUpY = rectButterfly.Top + yMidPosInRect - (float) dblRightUp;
			pointBtrFlyRightUp = new PointF(xRight, valueRightUpY);

			// --- draw twice ---
            graphics.DrawLine(this.pen, pointBtrFly_ArchiveLeftDown, pointBtrFlyRightUp);
		}

		private void CalculateProportion(double maxVal) 
		{
			// With a maximum of zero or less, values are used unscaled as pixel offsets.
			if(maxVal > 0) 
			{
				// Height/2 is integer division, so an odd height such as 101 scales to 50; a value
				// equal to the maximum lands exactly on the top or bottom edge.
				dblLeftUp = dblLeftUp*(rectButterfly.Height/ 2) / maxVal;
				dblRightUp = dblRightUp*(rectButterfly.Height / 2) / maxVal;
				dblLeftArchive = dblLeftArchive*(rectButterfly.Height / 2) / maxVal;
				dblRightArchive = dblRightArchive*(rectButterfly.Height / 2) / maxVal;
			}
		}
		
		#endregion
	}
}
