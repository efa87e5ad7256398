/*
 * Stores items that can be found by either of two ids, as for one record known on two sides of a
 * sync. Each entry sits in a linked list that keeps insertion order, and two dictionaries map each
 * id to that entry's node. Lookups and removals by either id are therefore dictionary lookups, and
 * both indexes point to the same node. An id for which IsDefault holds is never indexed.
 * SaveOrUpdate validates with CheckData, then removes any entry held under either id before
 * appending the new one.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync
{
    public class DoubleSideKeyDictionary<T, TId1, TId2> where T : class
    {
        private readonly LinkedList<DoubleSideKeyItem<T, TId1, TId2>> items;

        private readonly IDictionary<TId1, LinkedListNode<DoubleSideKeyItem<T, TId1, TId2>>> dicId1;

        private readonly IDictionary<TId2, LinkedListNode<DoubleSideKeyItem<T, TId1, TId2>>> dicId2;

        /// <summary>
        /// When false, every entry must have both ids set. When true, an entry may carry only one
        /// of them.
        /// </summary>
        private readonly bool isAllowNullKey;

        public DoubleSideKeyDictionary(bool isAllowNullKey = true)
        {
            this.isAllowNullKey = isAllowNullKey;
            items = new LinkedList<DoubleSideKeyItem<T, TId1, TId2>>();
            dicId1 = new Dictionary<TId1, LinkedListNode<DoubleSideKeyItem<T, TId1, TId2>>>();
            dicId2 = new Dictionary<TId2, LinkedListNode<DoubleSideKeyItem<T, TId1, TId2>>>();
        }


        /// <summary>
        ///     Finds the information using this key. It will return null if no match is found.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public T GetDataById1(TId1 id)
        {
            var data = GetLinkedListNodeById1(id);

            return data?.Value?.Item;
        }


        /// <summary>
        ///     Finds the information using this key. It will return null if no match is found.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public T GetDataById2(TId2 id)
        {
            var data = GetLinkedListNodeById2(id);

            return data?.Value?.Item;
        }


        /// <summary>
        ///     Returns a collection of all the values stored in this dictionary
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> GetAll()
        {
            // Returns a copy in insertion order, so later changes to the dictionary don't alter
            // the result. Null items are kept.
            IList<T> listData = new List<T>(items.Count);

            foreach (var doubleSideKeyItem in items)
            {
                listData.Add(doubleSideKeyItem?.Item);
            }

            return listData;
        }


        public bool CheckData(DoubleSideKeyItem<T, TId1, TId2> data)
        {
            if (data == null) return true;

            return CheckData(data.Id1, data.Id2);
        }

        public bool CheckData(TId1 id1, TId2 id2)
        {
            // An entry with neither id could never be found again, so it is always rejected.
            if (id1.IsDefault() && id2.IsDefault())
            {
                return false;
            }

            if (!isAllowNullKey)
            {
                if (id1.IsDefault() || id2.IsDefault())
                {
                    return false;
                }
            }

            var data1 = GetLinkedListNodeById1(id1);
            var data2 = GetLinkedListNodeById2(id2);

            // The nodes are the same when neither id is in use, or when both ids already point at
            // the same entry, which is then replaced.
            if (ReferenceEquals(data1, data2))
            {
                return true;
            }

            // The new pair may replace an entry found by one id only if that entry isn't linked on
            // its other side. Example: with (1, x) stored, saving (1, y) finds the entry by 1,
            // sees x still indexed and returns false. With (1, default) stored, the same save
            // returns true.
            if (isAllowNullKey)
            {
                if (data1 != null)
                {
                    if (GetDataById2(data1.Value.Id2) != null) return false;
                }

                if (data2 != null)
                {
                    if (GetDataById1(data2.Value.Id1) != null) return false;
                }


                return true;
            }

            return false;
        }


        public void SaveOrUpdate(DoubleSideKeyItem<T, TId1, TId2> data)
        {
            if (!CheckData(data))
            {
                throw new ApplicationException("Duplicated!");
            }

            var id1 = data.Id1;
            var id2 = data.Id2;

            if (id1.IsDefault() && id2.IsDefault())
            {
                throw new ApplicationException("Both ID1 and ID2 are not default!");
            }

            // Removing by both ids first drops every old entry that either id points to, so no
            // stale node stays in the list. An updated entry moves to the end of the order.
            DeleteDataById1(id1);
            DeleteDataById2(id2);


            var lln = items.AddLast(data);

            if (!id1.IsDefault())
            {
                dicId1[id1] = lln;
            }

            if (!id2.IsDefault())
            {
                dicId2[id2] = lln;
            }
        }


        public void DeleteDataById1(TId1 id1)
        {
            var lln = GetLinkedListNodeById1(id1);

            if (lln == null) return;

            // Both keys of the found node are removed so that the two indexes stay in step with
            // the list.
            if (!id1.IsDefault() && dicId1.ContainsKey(id1)) dicId1.Remove(id1);

            var id2 = lln.Value.Id2;

            if (!id2.IsDefault() && dicId2.ContainsKey(id2)) dicId2.Remove(id2);

            items.Remove(lln);
        }


        public void DeleteDataById2(TId2 id2)
        {
            var lln = GetLinkedListNodeById2(id2);

            if (lln == null) return;

            if (!id2.IsDefault() && dicId2.ContainsKey(id2)) dicId2.Remove(id2);

            var id1 = lln.Value.Id1;

            if (!id1.IsDefault() && dicId1.ContainsKey(id1)) dicId1.Remove(id1);

            items.Remove(lln);
        }


        private LinkedListNode<DoubleSideKeyItem<T, TId1, TId2>> GetLinkedListNodeById1(TId1 id1)
        {
            // A default id returns null without a lookup, which also keeps a null key away from
            // Dictionary, where it would throw.
            if (id1.IsDefault()) return null;

            dicId1.TryGetValue(id1, out var data);

            return data;
        }

        private LinkedListNode<DoubleSideKeyItem<T, TId1, TId2>> GetLinkedListNodeById2(TId2 id2)
        {
            if (id2.IsDefault()) return null;

            dicId2.TryGetValue(id2, out var data);

            return data;
        }
    }

    /// <summary>
    /// Holds an item and its two ids, none of which can change after construction, so changing a
    /// key means saving a new item.
    /// </summary>
    public class DoubleSideKeyItem<T, TId1, TId2>
    {
        public DoubleSideKeyItem(T item, TId1 id1, TId2 id2)
        {
            Item = item;
            Id1 = id1;
            Id2 = id2;
        }

        public T Item { get; }

        public TId1 Id1 { get; }

        public TId2 Id2 { get; }
    }
}
