using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#if REPEATED_CLASS // built from src/resBitMap.cs
/// <summary>
/// This empty type only anchors the ToolboxBitmap lookup, which resolves the bitmap name in this
/// type's assembly.
/// </summary>
internal class resBitMap
{
}
#endif

namespace DRAVEVIO.DTM500.Library
{
    [ToolboxBitmapAttribute(typeof(resBitMap), "DRAVEVIO.DTM500.Library.DTGSimulation.bmp")]
    public partial class Knob : UserControl
    {
        public Knob()
        {
            InitializeComponent();

            // The button fills the whole knob. Its mouse events are raised again as the knob's
            // own, because Slider subscribes to the knob, not to the button.
            btnKnob.MouseDown += new MouseEventHandler(Knob_MouseDown);
            btnKnob.MouseUp += new MouseEventHandler(btnKnob_MouseUp);
            btnKnob.MouseMove += new MouseEventHandler(btnKnob_MouseMove);
        }

        private void btnKnob_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        private void btnKnob_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }



        private void Knob_MouseDown(object sender,System.Windows.Forms.MouseEventArgs e)
        {
          this.OnMouseDown(e);
        }
        

#region Private Members

        /// <summary>
        /// Draws knob.
        /// </summary>
        private void drawKnob(System.Drawing.Graphics objGraphics)
        {

            float lineEndX = 0;
            float lineEndY = 0;
            System.Drawing.Pen objPen = null;
            
            // The button docks to fill, so the knob's size is also the button's drawing size.
            lineEndX = Width - 1;
            lineEndY = Height - 1;
            try
            {
                // Bevel order matters because later lines overdraw earlier ones: light top and
                // left, dark bottom and right, then an inner highlight and shadow, then a red
                // center line. Width 64 puts the center at x 31.5.
                objPen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlLight, 4);
                objGraphics.DrawLine(objPen, 0, 0, lineEndX, 0);
                objPen.Dispose();

                objPen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlLight, 4);
                objGraphics.DrawLine(objPen, 0, 0, 0, lineEndY);
                objPen.Dispose();

                objPen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark, 4);
                objGraphics.DrawLine(objPen, 0, lineEndY, lineEndX + 1, lineEndY);
                objPen.Dispose();

                objPen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark, 4);
                objGraphics.DrawLine(objPen, lineEndX, 0, lineEndX, lineEndY);
                objPen.Dispose();

                objPen = new Pen(System.Drawing.SystemColors.Highlight, 4);
                objGraphics.DrawLine(objPen, 1, 1, lineEndX - 1, 1);
                objPen.Dispose();

                objPen = new Pen(System.Drawing.SystemColors.Highlight, 4);
                objGraphics.DrawLine(objPen, 1, 1, 1, lineEndY - 1);
                objPen.Dispose();

                objPen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark, 4);
                objGraphics.DrawLine(objPen, 1, lineEndY - 1, lineEndX, lineEndY - 1);
                objPen.Dispose();

                objPen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark, 4);
                objGraphics.DrawLine(objPen, lineEndX - 1, 1, lineEndX - 1, lineEndY - 1);
                objPen.Dispose();

                objPen = new System.Drawing.Pen(System.Drawing.Color.Red, 2);
                objGraphics.DrawLine(objPen, lineEndX / 2, 2, (float)(lineEndX / (double)2), lineEndY - 2);
                objPen.Dispose();

                objPen = new System.Drawing.Pen(System.Drawing.SystemColors.Highlight, 1);
                objGraphics.DrawLine(objPen, lineEndX / 2 + 1, 3, (float)(lineEndX / (double)2 + 1), lineEndY - 1);
                objPen.Dispose();
            }
            catch (Exception exc)
            {
                Helper.objDebugger.DTGTraceMessage(this.Name, Severity.Error, exc.Message);
                throw new Exception(exc.Message);
            }
        }

        /// <summary>
        /// Paint draws the bevel, then the center line again in ControlLightLight rather than red.
        /// </summary>
        private void btnKnob_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics graph = e.Graphics;
            drawKnob(graph);
            float lineEndX = 0;
            float lineEndY = 0;
            System.Drawing.Pen objPen = null;

            lineEndX = Width - 1;
            lineEndY = Height - 1;
            objPen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlLightLight, 2);
            graph.DrawLine(objPen, lineEndX / 2, 2, (float)(lineEndX / (double)2), lineEndY - 2);
            objPen.Dispose();

            objPen = new System.Drawing.Pen(System.Drawing.SystemColors.Highlight, 1);
            graph.DrawLine(objPen, lineEndX / 2 + 1, 3, (float)(lineEndX / (double)2 + 1), lineEndY - 1);
            objPen.Dispose();
        }

        /// <summary>
        /// The full bevel is drawn here, when the button changes size, and on every Paint.
        /// </summary>
        private void btnKnob_Resize(object sender, System.EventArgs e)
        {
            using (System.Drawing.Graphics objGraphics = btnKnob.CreateGraphics()) drawKnob(objGraphics);
        }  

        #endregion

#region Designer Variables

        private ToolTip toolTip1 = null;
#endregion

    }
}
