using System.Collections.Generic;
using PELDEBEX.Client.Framework.BaseTreeList;
using PELDEBEX.Library.BaseTreeList;

namespace PELDEBEX.Library.BaseWorker
{
    /// <summary>Shows the rows that a worker has finished in its tree list.</summary>
    public class TreeListHandler<T> where T : IBaseTreeListArgs
    {
        private readonly CtrlBaseTreeList<T> treeList;

        public TreeListHandler(CtrlBaseTreeList<T> treeList)
        {
            this.treeList = treeList;
        }

        public void Add(IList<T> argsList) => treeList.AddArgsRange(argsList);
    }
}
