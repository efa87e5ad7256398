/*
 * Wraps opportunity history DAOs, plus the attachment DAO, in service classes. Each constructor
 * receives a DAO interface and hands it to a generic base, which supplies all behaviour. The
 * classes declare no state of their own.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityAssigneeHistoryService : ObjectHistoryService<OpportunityAssigneeHistory>, IOpportunityAssigneeHistoryService
    {
        /// <summary>
        /// The DAO arrives through the constructor, so whoever creates the service decides which
        /// DAO instance it uses.
        /// </summary>
        public OpportunityAssigneeHistoryService(IOpportunityAssigneeHistoryDao opportunityAssigneeHistoryDao) :
            base(opportunityAssigneeHistoryDao)
        {
        }
    }

    public class OpportunityAttachmentHistoryService : ObjectHistoryService<OpportunityAttachmentHistory>, IOpportunityAttachmentHistoryService
    {
        public OpportunityAttachmentHistoryService(IOpportunityAttachmentHistoryDao opportunityAttachmentHistoryDao) :
            base(opportunityAttachmentHistoryDao)
        {
        }
    }

    /// <summary>
    /// Unlike its neighbours, this class serves current attachment records through ObjectService
    /// rather than a history base.
    /// </summary>
    public class OpportunityAttachmentService : ObjectService<OpportunityAttachment>, IOpportunityAttachmentService
    {
        public OpportunityAttachmentService(IOpportunityAttachmentDao opportunityAttachmentDao) :
            base(opportunityAttachmentDao)
        {
        }
    }

    /// <summary>
    /// The opportunity's own history uses EntityHistoryService rather than ObjectHistoryService.
    /// </summary>
    public class OpportunityHistoryService : EntityHistoryService<OpportunityHistory>, IOpportunityHistoryService
    {
        public OpportunityHistoryService(IOpportunityHistoryDao opportunityHistoryDao) :
            base(opportunityHistoryDao)
        {
        }
    }
}
