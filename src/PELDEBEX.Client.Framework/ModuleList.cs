/*
 * Holds module instances in insertion order behind a small list API. Methods that change the list
 * lock the inner list's SyncRoot, while the indexer, Count, Contains and IndexOf read without
 * locking. Bad indexes, duplicates in AddItem and missing items in RemoveItem are reported by
 * throwing a plain Exception with a message, not the usual argument exceptions.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.Client.Framework
{
    public partial class ModuleList
    {
        private readonly IList<IModule> mItems;

        public ModuleList()
        {
            mItems = new List<IModule>();
        }

        public IModule this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count - 1; with 3 items, index 3 or -1 throws.
                if (index >= 0 && index < mItems.Count)
                {
                    return mItems[index];
                }

                throw new Exception("Index out of range.");
            }
        }

        public int Count => mItems.Count;

        public void AddItem(IModule item)
        {
            lock (((System.Collections.IList)mItems).SyncRoot)
            {
                // An item the list already contains is rejected, so the same instance cannot be
                // added twice through AddItem.
                if (!mItems.Contains(item))
                {
                    mItems.Add(item);
                }
                else
                {
                    throw new Exception("DuplicatedFoundInCollection");
                }
            }
        }

        public void AddRange(ModuleList list)
        {
            lock (((System.Collections.IList)mItems).SyncRoot)
            {
                // Items are appended without AddItem's duplicate check, so AddRange can put the
                // same instance in twice.
                for (int i = 0; i < list.Count; i++)
                {
                    mItems.Add(list[i]);
                }
            }
        }

        public void RemoveRange(ModuleList list)
        {
            lock (((System.Collections.IList)mItems).SyncRoot)
            {
                // Removes the first occurrence of each item; items that are not present are
                // skipped silently, unlike in RemoveItem.
                for (int i = 0; i < list.Count; i++)
                {
                    mItems.Remove(list[i]);
                }
            }
        }

        public bool Contains(IModule item)
        {
            return mItems.Contains(item);
        }

        public int IndexOf(IModule item)
        {
            // Compares by reference with ==, whereas Contains and the remove methods use List's
            // default equality, which can differ if an implementation overrides Equals. Returns -1
            // when the item is absent.
            for (int i = 0; i < mItems.Count; i++)
            {
                if (mItems[i] == item)
                {
                    return i;
                }
            }

            return -1;
        }

        public void RemoveItem(int index)
        {
            lock (((System.Collections.IList)mItems).SyncRoot)
            {
                if (index >= 0 && index < mItems.Count)
                {
                    mItems.RemoveAt(index);
                }
                else
                {
                    throw new Exception("Index out of range.");
                }
            }
        }

        public void RemoveItem(IModule item)
        {
            lock (((System.Collections.IList)mItems).SyncRoot)
            {
                if (mItems.Contains(item))
                {
                    mItems.Remove(item);
                }
                else
                {
                    throw new Exception("NotFoundInCollection");
                }
            }
        }

        public void SetItem(IModule item, int index)
        {
            lock (((System.Collections.IList)mItems).SyncRoot)
            {
                if (index >= 0 && index < mItems.Count)
                {
                    // Replaces the item in place with no duplicate check.
                    mItems[index] = item;
                }
                else
                {
                    throw new Exception("Index out of range.");
                }
            }
        }

        public void Clear()
        {
            lock (((System.Collections.IList)mItems).SyncRoot)
            {
                mItems.Clear();
            }
        }
    }

}
