/*
 * Groups EntityView lists for contacts, companies and projects, plus a getter-only RelatedEntities
 * sequence.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Entity
{
    public interface IRelatedEntities
    {
        IList<EntityView> Contacts { get; set; }
        IList<EntityView> Companies { get; set; }
        IList<EntityView> Projects { get; set; }

        IEnumerable<EntityView> RelatedEntities { get; }
    }
}
