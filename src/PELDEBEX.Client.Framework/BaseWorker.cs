using System.Collections.Generic;
using PELDEBEX.Client.Framework.BaseTreeList;
using PELDEBEX.Client.Framework.Business;

namespace PELDEBEX.Client.Framework.BaseWorker
{
    /// <summary>A row that a background worker handles and then shows in a tree list.</summary>
    public interface IBaseWorkerArgs : IBaseTreeListArgs
    {
        System.Guid ItemId { get; }

        /// <summary>The local copy of the item's file, once downloaded.</summary>
        string BinaryFilePath { get; set; }
    }
}

namespace PELDEBEX.Client.Framework.DragDrop
{
    /// <summary>What a list hands on when its rows are dragged or pasted.</summary>
    public interface IDragItem
    {
        PELDEBEX.ServerCluster.Object.ItemType ItemType { get; }

        System.Collections.Generic.IList<System.Guid> ItemIds { get; }

        DragDropAction DragDropAction { get; }
    }
}

namespace PELDEBEX.Client.Framework.Base
{
    /// <summary>Asks a move worker to move the rows in Args (dragged as a TDragItem) from the entity MoveFromEntity to MoveToEntity.</summary>
    public class MoveEventArgs<TDragItem, TEventArgs> : System.EventArgs
    {
        public MoveEventArgs(IEntityItem moveToEntity, PELDEBEX.ServerCluster.Object.Entity moveFromEntity, IList<TEventArgs> args)
        {
            MoveToEntity = moveToEntity;
            MoveFromEntity = moveFromEntity;
            Args = args;
        }

        public IEntityItem MoveToEntity { get; }

        public PELDEBEX.ServerCluster.Object.Entity MoveFromEntity { get; }

        public IList<TEventArgs> Args { get; }
    }
}
