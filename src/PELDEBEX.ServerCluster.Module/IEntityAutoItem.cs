/*
 * Describes an auto item entry: its own Id, plus a named item of some ItemType identified by
 * ItemId, with its attached meta types.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IEntityAutoItem
    {
        Guid Id { get; set; }

        string ItemName { get; set; }
        ItemType ItemType { get; set; }
        Guid ItemId { get; set; }

        IList<MetaType> MetaTypes { get; set; }
    }
}
