/*
 * Pairs an entity with a string-keyed dictionary of extra values and a list of property names.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Entity
{
    public interface IEntityExtension<T> where T : IEntityBase
    {
        T Entity { get; set; }
        IDictionary<string, object> Extension { get; }
        IList<string> PropertyNames { get; }
    }
}
