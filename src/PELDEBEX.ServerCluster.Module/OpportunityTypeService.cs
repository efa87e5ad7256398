using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The opportunity types; a type is in use while an opportunity has it.
    /// </summary>
    public class OpportunityTypeService : PropertyObjectService<OpportunityType>, IOpportunityTypeService
    {
        private readonly IOpportunityDao _opportunityDao;

        public OpportunityTypeService(IOpportunityTypeDao opportunityTypeDao, IOpportunityDao opportunityDao) : base(opportunityTypeDao)
        {
            _opportunityDao = opportunityDao;
        }

        public override bool IsUsed(Guid id)
        {
            return id != Guid.Empty && _opportunityDao.GetQuery().Any(x => x.Type.Id == id);
        }
    }
}
