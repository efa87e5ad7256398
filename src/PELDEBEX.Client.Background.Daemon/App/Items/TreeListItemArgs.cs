/*
 * Describes one row of the background item tree: one row per ItemType, with fixed empty ids and
 * two counters that BackgroundManager fills from the queue snapshots.
 */
using System;
using PELDEBEX.Client.Framework.BaseTreeList;
using PELDEBEX.ServerCluster.Object;

namespace App.Items
{
        internal class TreeListItemArgs : IBaseTreeListArgs, IId, IId<Guid>, ICloneable
        {

            public TreeListItemArgs(ItemType type)
            {
                Type = type;
            }

            public ItemType Type { get; private set; }

            public int ImageIndex
            {
                get { return -1; }
            }

            public string ParentID
            {
                get
                {
                    // ParentID is always the string form of Guid.Empty, so every row reports the
                    // same parent.
                    Guid id = Guid.Empty;
                    return id.ToString();
                }
            }

            public string UID
            {
                // UID is the enum name, so two args built for the same ItemType get equal UIDs.
                get { return Type.ToString(); }
            }

            public Guid Id
            {
                get { return Guid.Empty; }
            }

            public bool IfHighlight
            {
                get
                {
                    return false;
                }
                // The setter discards the value, so IfHighlight always reads false.
                set
                {
                }
            }

            /// <summary>
            /// ShowForm sets Total from QueueSnapshot.Queued and Completed from InFlight.
            /// </summary>
            public int Total;

            public int Completed;


            public object Clone()
            {
                // Copies Type and both counters into a new instance; Type is set twice to the same
                // value.
                return new TreeListItemArgs(Type)
                    {Type = Type, Total = Total, Completed = Completed};
            }
        }
}
