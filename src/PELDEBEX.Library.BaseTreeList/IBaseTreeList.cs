/*
 * Declares lookup of the tree-list argument object for a given node, plus a list of argument
 * objects for the current selection.
 */
using System.Collections.Generic;

using DevExpress.XtraTreeList.Nodes;

using PELDEBEX.Client.Framework.BaseTreeList;

namespace PELDEBEX.Library.BaseTreeList
{
    public interface IBaseTreeList
    {
        IBaseTreeListArgs FindArgsEx(TreeListNode node);
        IList<IBaseTreeListArgs> SelectionArgsEx { get; }
    }
}
