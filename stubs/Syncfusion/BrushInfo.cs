// Stand-in for Syncfusion's WinForms chart (a paid library that can't be had here): only the members this program calls, drawn with GDI+.
using System.Drawing;

namespace Syncfusion.Drawing
{
    public enum PatternStyle
    {
        None,
        Solid
    }

    /// <summary>A fill; the stand-in paints it with its fore colour.</summary>
    public class BrushInfo
    {
        public BrushInfo(Color color)
        {
            Color = color;
        }

        public BrushInfo(PatternStyle style, Color foreColor, Color backColor)
        {
            Color = foreColor;
        }

        internal Color Color { get; private set; }
    }
}
