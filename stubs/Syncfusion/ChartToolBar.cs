// Stand-in for Syncfusion's WinForms chart (a paid library that can't be had here): only the members this program calls, drawn with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    /// <summary>The chart's row of buttons; a click on an item raises ItemClick with the item as sender.</summary>
    public class ChartToolBar
    {
        internal ChartToolBar()
        {
            AutoSize = true;
            BackColor = SystemColors.Control;
            Border = new ChartBorder { ForeColor = SystemColors.ControlDark };
            ButtonSize = new Size(24, 24);
            Items = new ChartToolBarItemCollection();
            Size = new Size(200, 28);
            Visible = true;
        }

        public event EventHandler ItemClick;

        public bool AutoSize { get; set; }

        public Color BackColor { get; set; }

        public ChartDockingFlags Behavior { get; set; }

        public ChartBorder Border { get; private set; }

        public Size ButtonSize { get; set; }

        public ChartToolBarItemCollection Items { get; private set; }

        public ChartToolBarItemCollection Buttons
        {
            get { return Items; }
        }

        public Point Location { get; set; }

        public bool ShowGrip { get; set; }

        public Size Size { get; set; }

        public bool Visible { get; set; }

        internal void RaiseItemClick(ChartToolBarItem item)
        {
            EventHandler handler = ItemClick;
            if (handler != null)
                handler(item, EventArgs.Empty);
        }

        /// <summary>Lays the items out from Location; returns each item's rectangle.</summary>
        internal List<KeyValuePair<ChartToolBarItem, Rectangle>> Layout(Graphics g, Font font, Point origin, out Rectangle bounds)
        {
            List<KeyValuePair<ChartToolBarItem, Rectangle>> rects = new List<KeyValuePair<ChartToolBarItem, Rectangle>>();
            int x = origin.X + Location.X + 2, y = origin.Y + Location.Y + 2;
            foreach (ChartToolBarItem item in Items.list)
            {
                int width = ButtonSize.Width;
                if (item is ChartToolBarSplitter)
                    width = 6;
                else if (item.Image == null)
                    width = Math.Max(width, (int)g.MeasureString(item.Caption, font).Width + 6);
                rects.Add(new KeyValuePair<ChartToolBarItem, Rectangle>(item, new Rectangle(x, y, width, ButtonSize.Height)));
                x += width + 1;
            }
            Size size = AutoSize ? new Size(x - origin.X - Location.X + 1, ButtonSize.Height + 4) : Size;
            bounds = new Rectangle(origin.X + Location.X, origin.Y + Location.Y, size.Width, size.Height);
            return rects;
        }
    }

    public class ChartToolBarItem
    {
        public string Name { get; set; }

        public Image Image { get; set; }

        public string ToolTip { get; set; }

        /// <summary>Text shown on an item that has no image.</summary>
        internal virtual string Caption
        {
            get { return Name ?? string.Empty; }
        }
    }

    public class ChartToolBarSaveItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Save"; } }
    }

    public class ChartToolBarCopyItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Copy"; } }
    }

    public class ChartToolBarPrintItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Print"; } }
    }

    public class ChartToolBarPrintPreviewItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Preview"; } }
    }

    public class ChartToolBarSplitter : ChartToolBarItem
    {
    }

    public class ChartToolBarPaletteItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Palette"; } }
    }

    public class ChartToolBarStyleItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Style"; } }
    }

    public class ChartToolBarTypeItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Type"; } }
    }

    public class ChartToolBarSeries3DItem : ChartToolBarItem
    {
        internal override string Caption { get { return "3D"; } }
    }

    public class ChartToolBarShowLegendItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Legend"; } }
    }

    public class ChartToolBarItemCollection
    {
        internal readonly List<ChartToolBarItem> list = new List<ChartToolBarItem>();

        public int Count
        {
            get { return list.Count; }
        }

        public ChartToolBarItem this[int index]
        {
            get { return list[index]; }
        }

        public void Add(ChartToolBarItem item)
        {
            list.Add(item);
        }

        public int IndexOf(ChartToolBarItem item)
        {
            return list.IndexOf(item);
        }

        public void Remove(ChartToolBarItem item)
        {
            list.Remove(item);
        }

        public void Clear()
        {
            list.Clear();
        }
    }
}
