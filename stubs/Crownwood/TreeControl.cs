// Stand-in for Crownwood.DotNetMagic (a commercial WinForms control library, not served by any registry): the tree
// control is a System.Windows.Forms.TreeView whose nodes are Crownwood-style Node objects.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    public class Node : TreeNode
    {
        public Node() { }
        public Node(string text) : base(text) { }
    }

    public class TreeControl : TreeView
    {
        /// <summary>The node on the row at this vertical position, wherever the row is clicked across.</summary>
        public Node GetNodeAt(int y)
        {
            for (var node = TopNode; node != null; node = node.NextVisibleNode)
                if (node.Bounds.Top <= y && y < node.Bounds.Bottom) return node as Node;
            return null;
        }
    }
}
