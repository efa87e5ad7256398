/*
 * Declares the company metadata entry, taking all fields and equality from EntityMeta.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
    [Serializable]
    [Item("CompanyMeta", true)]
    public class CompanyMeta : EntityMeta<CompanyMeta> { }
}
