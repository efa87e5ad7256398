using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>Data access for the opportunity custom field definitions, as the WordPress custom field steps take it.</summary>
    public interface IOpportunityMetaDao : IObjectDao<OpportunityMeta>
    {
    }

    /// <summary>
    /// Data access for the opportunity custom field definitions, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class OpportunityMetaDao : ObjectDao<OpportunityMeta>, IOpportunityMetaDao
    {
    }

    /// <summary>
    /// The opportunity custom field definitions.
    /// </summary>
    public class OpportunityMetaService : MetaService<OpportunityMeta>, IOpportunityMetaService
    {
        public OpportunityMetaService(OpportunityMetaDao opportunityMetaDao) : base(opportunityMetaDao)
        {
        }
    }
}
