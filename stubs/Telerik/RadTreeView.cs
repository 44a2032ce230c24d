// Stand-in for Telerik's RadTreeView (a paid library that can't be had here): only the members this program calls, on top of WinForms' TreeView.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadTreeView : TreeView, ISupportInitialize
    {
        public delegate void TreeViewEventHandler(object sender, RadTreeViewEventArgs e);
        public delegate void TreeViewMouseEventHandler(object sender, RadTreeViewEventArgs e);

        public event TreeViewMouseEventHandler NodeMouseUp;
        public new event TreeViewEventHandler NodeMouseHover;
        public event TreeViewEventHandler NodeMouseLeave;

        private RadTreeNode hoveredNode;

        public RadTreeView()
        {
            // The program gives the tree a transparent back colour.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Nodes = new RadTreeNodeCollection(base.Nodes);
        }

        /// <summary>
        /// Only stored here; in Telerik a true value lets the tree show its built-in context menu
        /// on right-click.
        /// </summary>
        public bool AllowDefaultContextMenu { get; set; }

        public bool EnableKeyMap { get; set; }

        /// <summary>
        /// Only stored here, so no theme is applied; Telerik's controls draw themselves with the
        /// named theme.
        /// </summary>
        public string ThemeName { get; set; }

        public string TreeViewStructure { get; set; }

        public new RadTreeNodeCollection Nodes { get; }

        /// <summary>
        /// Read-only in this stub; Telerik's RadTreeView also lets the selected node be set.
        /// </summary>
        public new RadTreeNode SelectedNode => (RadTreeNode)base.SelectedNode;

        public void InvalidateLayout()
        {
            Invalidate(true);
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            if (e.Node is RadTreeNode node && !node.Enabled)
                e.Cancel = true;
            base.OnBeforeSelect(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (GetNodeAt(e.Location) is RadTreeNode node && node.Enabled)
                NodeMouseUp?.Invoke(this, new RadTreeViewEventArgs(node));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            RadTreeNode node = GetNodeAt(e.Location) as RadTreeNode;
            if (node == hoveredNode)
                return;
            LeaveHoveredNode();
            hoveredNode = node;
            if (node != null)
                NodeMouseHover?.Invoke(this, new RadTreeViewEventArgs(node));
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            LeaveHoveredNode();
        }

        private void LeaveHoveredNode()
        {
            RadTreeNode node = hoveredNode;
            hoveredNode = null;
            if (node != null)
                NodeMouseLeave?.Invoke(this, new RadTreeViewEventArgs(node));
        }
    }

    public class RadTreeNode : TreeNode
    {
        private bool enabled = true;
        private Font font;

        public RadTreeNode()
        {
            Nodes = new RadTreeNodeCollection(base.Nodes);
        }

        public RadTreeNode(string text) : this()
        {
            Text = text;
        }

        public new RadTreeNodeCollection Nodes { get; }

        public new RadTreeNode Parent => (RadTreeNode)base.Parent;

        /// <summary>The node's own font; null while it uses the tree's.</summary>
        public Font Font
        {
            get { return font; }
            set { font = value; NodeFont = value; }
        }

        /// <summary>A disabled node is greyed and can be neither selected nor clicked.</summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                ForeColor = value ? Color.Empty : SystemColors.GrayText;
            }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                    Expand();
                else
                    Collapse();
            }
        }
    }

    public class RadTreeNodeCollection : IEnumerable<RadTreeNode>
    {
        private readonly TreeNodeCollection nodes;

        internal RadTreeNodeCollection(TreeNodeCollection nodes)
        {
            this.nodes = nodes;
        }

        public int Count => nodes.Count;

        public void Add(RadTreeNode node)
        {
            nodes.Add(node);
        }

        public void AddRange(RadTreeNode[] nodes)
        {
            this.nodes.AddRange(nodes);
        }

        public IEnumerator<RadTreeNode> GetEnumerator()
        {
            foreach (TreeNode node in nodes)
                yield return (RadTreeNode)node;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class RadTreeViewEventArgs : System.EventArgs
    {
        public RadTreeViewEventArgs(RadTreeNode node)
        {
            Node = node;
        }

        public RadTreeNode Node { get; }
    }
}
