/*
 * Reports whether an opportunity stage is still in use by checking opportunities and then
 * opportunity tracking records for a matching stage id. All other stage handling comes from the
 * generic property-object base, which is built on the stage DAO.
 */
using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityStageService : PropertyObjectService<OpportunityStage>, IOpportunityStageService
    {
        private readonly IOpportunityDao _opportunityDao;
        private readonly IOpportunityTrackingDao _opportunityTrackingDao;
        public OpportunityStageService(IOpportunityStageDao opportunityStageDao,
            IOpportunityDao opportunityDao,
            IOpportunityTrackingDao opportunityTrackingDao
            ) : base(opportunityStageDao)
        {
            _opportunityDao = opportunityDao;
            _opportunityTrackingDao = opportunityTrackingDao;
        }

        public override bool IsUsed(Guid id)
        {
            // An empty id can never match a stored stage, so it is reported as unused without
            // running any query.
            if (id == Guid.Empty)
                return false;
            if (_opportunityDao.GetQuery().Any(x => x.Stage.Id == id))
                return true;
            if (_opportunityTrackingDao.GetQuery().Any(x => x.Stage.Id == id))
                return true;

            return false;
        }
    }
}
