using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    /// <summary>
    /// Works out how the stored sync states change when a state with a platform id (Id1) and an
    /// outside id (Id2) is written, for states kept in a DoubleSideKeyDictionary.
    /// </summary>
    public static class DoubleKeyItemMixHelper<TObject, TId1, TId2> where TObject : class
    {
        public class ItemMixHelperConfig
        {
            public Func<TObject, Guid> GetIdFunc { get; set; }
            public Func<TObject, Guid> GetRealIdFunc { get; set; }
            public Func<TObject, TId1> GetId1Func { get; set; }
            public Func<TObject, TId2> GetId2Func { get; set; }
            public Action<TObject> ClearId1Func { get; set; }
            public Action<TObject> ClearId2Func { get; set; }
            public Func<TObject> CreateNewObjFunc { get; set; }
            public Func<TObject, TObject> CloneFunc { get; set; }
            /// <summary>(source, target): copies the source's values onto the target; true when the target changed.</summary>
            public Func<TObject, TObject, bool> RefreshObjFunc { get; set; }
        }

        /// <summary>
        /// The state stored under Id1 (else the one under Id2, else a new one) takes newObj's values;
        /// another state that held Id2 gives it up (a related state). A removed side is cleared.
        /// A stored state left with neither id is deleted by its real id. Stored states are
        /// cloned before they change, so the cached copies stay as they were until replaced.
        /// </summary>
        public static (IList<TObject> updateItems, IList<TObject> relatedItems, IList<Guid> removeRealIds) GetChangeList(
            ItemMixHelperConfig config, TObject oldById1, TObject oldById2, TObject newObj, bool isId1Removed, bool isId2Removed)
        {
            var updateItems = new List<TObject>();
            var relatedItems = new List<TObject>();
            var removeRealIds = new List<Guid>();

            if (oldById1 != null && oldById2 != null && !ReferenceEquals(oldById1, oldById2))
            {
                var related = config.CloneFunc(oldById2);
                config.ClearId2Func(related);
                if (config.GetId1Func(related).IsDefault())
                    removeRealIds.Add(config.GetRealIdFunc(related));
                else
                    relatedItems.Add(related);
            }

            var old = oldById1 ?? oldById2;
            var target = old == null ? config.CreateNewObjFunc() : config.CloneFunc(old);
            var isChanged = config.RefreshObjFunc(newObj, target) || old == null;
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

            if (config.GetId1Func(target).IsDefault() && config.GetId2Func(target).IsDefault())
            {
                if (old != null)
                    removeRealIds.Add(config.GetRealIdFunc(target));
            }
            else if (isChanged)
                updateItems.Add(target);
            return (updateItems, relatedItems, removeRealIds);
        }
    }
}
