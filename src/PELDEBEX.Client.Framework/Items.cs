using System.Collections.Generic;


namespace PELDEBEX.Client.Framework.Business
{
    /// <summary>An item of the navigator (contact, company, project…) standing for a server entity.</summary>
    public interface IEntityItem
    {
        PELDEBEX.ServerCluster.Object.Entity Entity { get; }
    }
}

namespace PELDEBEX.Client.Framework.BaseTreeList
{
    /// <summary>A row of a tree list: its unique id and whether it is shown highlighted.</summary>
    public interface IBaseTreeListArgs
    {
        string UID { get; }

        bool IfHighlight { get; set; }
    }
}

namespace PELDEBEX.Client.Framework.DragDrop
{
    public enum DragDropAction
    {
        Copy,
        Move,
        Import,
        Mail
    }

    /// <summary>What a list drags: the rows, the entity they come from, what dropping them does, and their item type.</summary>
    public class DragItem<T> : IDragItem
    {
        public DragItem(IList<T> items, PELDEBEX.ServerCluster.Object.Entity entity, DragDropAction action, PELDEBEX.ServerCluster.Object.ItemType itemType)
        {
            Items = items;
            Entity = entity;
            Action = action;
            ItemType = itemType;
        }

        public IList<T> Items { get; }

        public PELDEBEX.ServerCluster.Object.Entity Entity { get; }

        public DragDropAction Action { get; }

        public PELDEBEX.ServerCluster.Object.ItemType ItemType { get; }
    }
}
