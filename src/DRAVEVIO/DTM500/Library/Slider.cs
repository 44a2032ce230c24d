using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    [ToolboxBitmapAttribute(typeof(resBitMap), "DRAVEVIO.DTM500.Library.DTGSimulation.bmp")]
    public partial class Slider : UserControl
    {
        // vertical space to let the grid appear above the knob
        private const int Top_Space = 5;

        /// <summary>
        /// Constructor
        /// </summary>
        public Slider()
        {
            InitializeComponent();

            // Knob re-raises its button's mouse events as its own, so these handlers see
            // button-relative coordinates and pass them on with this slider as sender.
            ctlKnob.MouseUp += new MouseEventHandler(ctlKnob_MouseUp);
            ctlKnob.MouseDown += new MouseEventHandler(ctlKnob_MouseDown);
            ctlKnob.MouseMove += new MouseEventHandler(ctlKnob_MouseMove);
        }

        private void ctlKnob_MouseMove(object sender, MouseEventArgs e)
        {
            OnKnobMouseMove(e);
        }

        private void ctlKnob_MouseDown(object sender, MouseEventArgs e)
        {
            OnKnobMouseDown(e);
        }

        private void ctlKnob_MouseUp(object sender, MouseEventArgs e)
        {
            OnKnobMouseUp(e);
        }

#region Private Methods

        /// <summary>
        /// Draws guide rail.
        /// </summary>
        /// <param name="X1"></param>
        /// <param name="Y1"></param>
        /// <param name="X2"></param>
        /// <param name="Y2"></param>
        private void drawGuideRail(int X1, int Y1, int X2, int Y2)
        {
            // All rail drawing goes through CreateGraphics, straight to the screen outside the
            // paint cycle, so it must be repeated on every Paint and Resize.
            System.Drawing.Pen objPen = null;
            
            try
            {
                System.Drawing.Brush objbrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                // The black fill is inset 2 pixels from the left and top edges. With the default
                // size 487x67, the rail is (0,10)-(486,57) and the fill is 482 wide and 44 high,
                // starting at (2,12).
                using (Graphics objGraphics = CreateGraphics()) objGraphics.FillRectangle(objbrush, X1 + 2, Y1 + 2, X2 - 4, Y2 - 13);
                objbrush.Dispose();
                
                objPen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark, 1);
                using (Graphics objGraphics = CreateGraphics()) objGraphics.DrawLine(objPen, X1, Y1, X2, Y1);
                objPen.Dispose();

                objPen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark, 1);
                using (Graphics objGraphics = CreateGraphics()) objGraphics.DrawLine(objPen, X1, Y1, X1, Y2);
                objPen.Dispose();

                objPen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark, 1);
                using (Graphics objGraphics = CreateGraphics()) objGraphics.DrawLine(objPen, X1, Y2, X2, Y2);
                objPen.Dispose();

                objPen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark, 1);
                using (Graphics objGraphics = CreateGraphics()) objGraphics.DrawLine(objPen, X2, Y1, X2, Y2);
                objPen.Dispose();
            }
            catch (Exception exc)
            {
                // Only the message travels on. Callers get a plain Exception, not the original
                // exception type.
                Helper.objDebugger.DTGTraceMessage(this.Name, Severity.Error, exc.Message);
                throw new Exception(exc.Message);
            }
        }

        /// <summary>
        /// Updates all members.
        /// </summary>
        private void updateAll()
        {
            // The rail spans the full width and leaves 10 pixels free at top and bottom.
            drawGuideRail(0, 10, Width - 1, Height - 10);
        }
        #endregion

#region Public Members

        /// <summary>
        /// Refreshes control
        /// </summary>
        public new void Refresh()
        {
            // This hides Control.Refresh with 'new'. A call through a Control reference runs the
            // base Refresh, not this one. This version draws the rail without invalidating.
            updateAll();
        }

        /// <summary>
        /// Knob left
        /// </summary>
        public float KnobLeft
        {
            get { return ctlKnob.Left; }
            set
            {
                int newLeft = (int)value;
                // The value is truncated to int. Out-of-range values are silently ignored and the
                // knob stays where it is. The upper bound is the slider's width less 3.
                if (newLeft >= 0 && newLeft <= (Width - 3))
                    ctlKnob.Left = newLeft;
            }
        }

        /// <summary>
        /// Knob width
        /// </summary>
        public float KnobWidth
        {
            get { return ctlKnob.Width; }
            // Any fraction of the width is dropped.
            set { ctlKnob.Width = (int)value; }
        }

        /// <summary>
        /// Fires knobmouseup events.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnKnobMouseUp(MouseEventArgs e)
        {
            if (KnobMouseUp != null)
                KnobMouseUp(this, e);
        }

        /// <summary>
        /// Fires knobmousedown event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnKnobMouseDown(MouseEventArgs e)
        {
            if (KnobMouseDown != null)
                KnobMouseDown(this, e);
        }


        /// <summary>
        /// Fires knobmousemove event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnKnobMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (KnobMouseMove != null)
                KnobMouseMove(this, e);
        }

        /// <summary>
        /// Knob mouse up event
        /// </summary>
        public event System.Windows.Forms.MouseEventHandler KnobMouseUp;

        /// <summary>
        /// Knob mouse move event
        /// </summary>
        public event System.Windows.Forms.MouseEventHandler KnobMouseMove;

        /// <summary>
        /// Knob mouse down event
        /// </summary>
        public event System.Windows.Forms.MouseEventHandler KnobMouseDown;

        /// <summary>
        /// The designer replaces this with a ToolTip owned by 'components', so it is disposed
        /// together with the control.
        /// </summary>
        private ToolTip toolTip1 = null;
#endregion

        #region Events

        private void Slider_Paint(object sender, PaintEventArgs e)
        {
            updateAll();
        }

        private void Slider_Resize(object sender, EventArgs e)
        {
            // The knob stays Top_Space pixels shorter than the slider, for example 62 for a slider
            // 67 high.
            ctlKnob.Height = Height - Top_Space;

            updateAll();
        }
        #endregion
    }
}
