using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.Library.ClientLibrary
{
    /// <summary>Orders custom-field metadata by its OrderIndex, the order the custom-field screens show the fields in.</summary>
    public class EntityMetaComparer : IComparer<IEntityMeta>
    {
        public int Compare(IEntityMeta x, IEntityMeta y) => (x?.OrderIndex ?? 0).CompareTo(y?.OrderIndex ?? 0);
    }
}
