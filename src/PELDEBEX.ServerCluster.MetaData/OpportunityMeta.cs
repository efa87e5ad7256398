/*
 * Declares the opportunity metadata entry on EntityMeta's shared fields and equality.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
    [Serializable]
    [Item("OpportunityMeta", true)]
    public class OpportunityMeta : EntityMeta<OpportunityMeta> { }
}
