using System.Linq;
using System.Collections.Generic;


namespace PELDEBEX.Client.Framework.Business
{
    /// <summary>An item of the navigator (contact, company, project…) standing for a server entity.</summary>
    public interface IEntityItem
    {
        PELDEBEX.ServerCluster.Object.Entity Entity { get; }

        System.Guid Id { get; }

        PELDEBEX.ServerCluster.Object.EntityType EntityType { get; }

        string Name { get; }

        /// <summary>The address that mail to the item goes to, or null.</summary>
        string EmailAddress { get; }

        string Facebook { get; }
        string Twitter { get; }
        string LinkedIn { get; }
        string Website { get; }
        string PostAddress { get; }

        /// <summary>Whether the item is the system's own (the local company, a built-in category).</summary>
        bool IfSystem { get; }
    }

    /// <summary>The web and postal details that every navigator item may carry.</summary>
    public abstract class EntityItemBase
    {
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string LinkedIn { get; set; }
        public string Website { get; set; }
        public string PostAddress { get; set; }
        public bool IfSystem { get; set; }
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
    [System.Flags]
    public enum DragDropAction
    {
        Copy = 1,
        Move = 2,
        Import = 4,
        Mail = 8,
        Link = 16
    }

    /// <summary>What a list drags: the rows, the entity they come from, what dropping them does, and their item type.</summary>
    public class DragItem<T> : IDragItem
    {
        public DragItem(IList<T> listViews, PELDEBEX.ServerCluster.Object.Entity srcEntity, DragDropAction dragDropAction, PELDEBEX.ServerCluster.Object.ItemType itemType)
        {
            ListViews = listViews;
            SrcEntity = srcEntity;
            DragDropAction = dragDropAction;
            ItemType = itemType;
        }

        public IList<T> ListViews { get; }
        public PELDEBEX.ServerCluster.Object.Entity SrcEntity { get; }
        public DragDropAction DragDropAction { get; }
        public PELDEBEX.ServerCluster.Object.ItemType ItemType { get; }

        /// <summary>The ids of the dragged rows.</summary>
        public IList<System.Guid> ItemIds => ListViews.OfType<PELDEBEX.ServerCluster.Object.IId<System.Guid>>().Select(l => l.Id).ToList();
    }
}
