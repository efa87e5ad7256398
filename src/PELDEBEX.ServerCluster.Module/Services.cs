using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IInvoiceSyncHeaderService : IEntityHeaderService<InvoiceSyncHeader>
    {
    }

    public interface IOpportunityTypeService : IPropertyObjectService<OpportunityType>
    {
    }

    /// <summary>
    /// The opportunity types, kept like the other named property lists.
    /// </summary>
    public class OpportunityTypeService : PropertyObjectService<OpportunityType>, IOpportunityTypeService
    {
        private readonly IOpportunityDao _opportunityDao;

        public OpportunityTypeService(IOpportunityTypeDao opportunityTypeDao, IOpportunityDao opportunityDao) :
                base(opportunityTypeDao)
        {
            _opportunityDao = opportunityDao;
        }

        /// <summary>
        /// A type counts as used while any opportunity still points to it.
        /// </summary>
        public override bool IsUsed(System.Guid id)
        {
            return id != System.Guid.Empty && System.Linq.Queryable.Any(_opportunityDao.GetQuery(), opportunity => opportunity.Type.Id == id);
        }
    }
}
