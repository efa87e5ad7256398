using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync
{
    public static partial class ItemMixHelper<TObject, TId1, TId2>
    {
        /// <summary>
        /// Works out how the stored rows change when newObj is written. The row already holding
        /// Id1 (else the one holding Id2, else a new row) takes newObj's values; another row that
        /// held Id2 gives it up. A removed side is cleared, and a row left with neither id is
        /// deleted. Returns the rows to insert, the rows to update and the ids of rows to delete.
        /// </summary>
        public static (IList<TObject> newItems, IList<TObject> updateItems, IList<Guid> removeIds) GetChangeList(
            ItemMixHelperConfig config, TObject oldById1, TObject oldById2, TObject newObj, bool isId1Removed, bool isId2Removed)
        {
            var newItems = new List<TObject>();
            var updateItems = new List<TObject>();
            var removeIds = new List<Guid>();

            if (oldById1 != null && oldById2 != null && !ReferenceEquals(oldById1, oldById2))
            {
                config.ClearId2Func(oldById2);
                AddChange(config, oldById2, false, true, updateItems, newItems, removeIds);
            }

            var target = oldById1 ?? oldById2;
            var isNew = target == null;
            if (isNew)
                target = config.CreateNewObjFunc();

            var isChanged = config.RefreshObjFunc(newObj, target);
            if (isId1Removed && !config.GetId1Func(target).IsDefault())
            {
                config.ClearId1Func(target);
                isChanged = true;
            }
            if (isId2Removed && !config.GetId2Func(target).IsDefault())
            {
                config.ClearId2Func(target);
                isChanged = true;
            }

            AddChange(config, target, isNew, isChanged, updateItems, newItems, removeIds);
            return (newItems, updateItems, removeIds);
        }

        private static void AddChange(ItemMixHelperConfig config, TObject item, bool isNew, bool isChanged,
            IList<TObject> updateItems, IList<TObject> newItems, IList<Guid> removeIds)
        {
            if (config.GetId1Func(item).IsDefault() && config.GetId2Func(item).IsDefault())
            {
                if (!isNew)
                    removeIds.Add(item.Id);
            }
            else if (isNew)
                newItems.Add(item);
            else if (isChanged)
                updateItems.Add(item);
        }
    }
}
