/*
 * Update bag that manages an IsDefault flag across its items: the first item added becomes the
 * default, removing the default promotes the item at index 0, and SetAsDefault moves the flag to
 * one Id. Every item whose flag changes is sent through Update.
 */
namespace PELDEBEX.ServerCluster.Object {
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class UpdateBagWithDefault<TObjectBaseWithDefault> : UpdateBag<TObjectBaseWithDefault> where TObjectBaseWithDefault : IObjectBase, IDefault {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateBagWithDefault(IList<TObjectBaseWithDefault> items) : base(items) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Guid Add(TObjectBaseWithDefault item) {
            // First one is always the default
            if (m_items.Count == 0) item.IsDefault = true;
            return base.Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Remove(TObjectBaseWithDefault item) {
            base.Remove(item);
            // Reads the flag of the item just removed; if it was the default and items remain, the
            // first remaining item takes over.
            if (item.IsDefault && m_items.Count > 0) {
                SetAsDefault(m_items[0]);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAsDefault(TObjectBaseWithDefault item) {
            for (int i = 0; i < m_items.Count; i++) {
                var _item = m_items[i];
                // Matches by Id with == rather than by reference; Update is called only for items
                // whose flag actually flips.
                if (_item.Id == item.Id) {
                    if (!_item.IsDefault) {
                        _item.IsDefault = true;
                        Update(_item);
                    }
                } else {
                    if (_item.IsDefault) {
                        _item.IsDefault = false;
                        Update(_item);
                    }
                }
            }
        }
    }
}
