/*
 * Six object services over link records between tickets or opportunities and contacts, companies,
 * notes, projects and tasks. Each one passes its DAO to ObjectService. Three of them add one read
 * that filters links by the linked contact or company id, using a LINQ query inside a read-only
 * Spring transaction. The other three add nothing beyond the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    // The link services of tickets and opportunities that the WordPress sync's steps take and no file holds, in the form of
    // TaskToContactService: the object service over the link's DAO, with the reads by linked record that their interfaces add.

    public class TicketToContactService : ObjectService<TicketToContact>, ITicketToContactService
    {
        public TicketToContactService(ITicketToContactDao ticketToContactDao) : base(ticketToContactDao)
        {
        }

        /// <summary>
        /// Runs in a read-only Spring transaction. Like any attribute-driven interceptor, it takes
        /// effect only when the method is called through the Spring proxy, not from inside the
        /// class.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<TicketToContact> LoadAllWithContactId(Guid contactId)
        {
            // Casts m_objectDao to the Guid-keyed DAO to reach GetQuery, filters the links by
            // ContactId and materialises them with ToList inside the transaction. No match gives
            // an empty list, and a DAO of another shape makes the cast throw InvalidCastException.
            return ((IObjectDao<TicketToContact, Guid>)m_objectDao).GetQuery().Where(e => e.ContactId == contactId).ToList();
        }
    }

    public class TicketToCompanyService : ObjectService<TicketToCompany>, ITicketToCompanyService
    {
        public TicketToCompanyService(ITicketToCompanyDao ticketToCompanyDao) : base(ticketToCompanyDao)
        {
        }

        [Transaction(ReadOnly = true)]
        public IList<TicketToCompany> LoadAllWithCompanyId(Guid companyId)
        {
            return ((IObjectDao<TicketToCompany, Guid>)m_objectDao).GetQuery().Where(e => e.CompanyId == companyId).ToList();
        }
    }

    public class OpportunityToContactService : ObjectService<OpportunityToContact>, IOpportunityToContactService
    {
        public OpportunityToContactService(IOpportunityToContactDao opportunityToContactDao) : base(opportunityToContactDao)
        {
        }

        [Transaction(ReadOnly = true)]
        public IList<OpportunityToContact> LoadAllWithContactId(Guid contactId)
        {
            return ((IObjectDao<OpportunityToContact, Guid>)m_objectDao).GetQuery().Where(e => e.ContactId == contactId).ToList();
        }
    }

    /// <summary>
    /// Adds nothing to ObjectService; all reads and writes for this and the next two link kinds
    /// come from the base class.
    /// </summary>
    public class OpportunityToNoteService : ObjectService<OpportunityToNote>, IOpportunityToNoteService
    {
        public OpportunityToNoteService(IOpportunityToNoteDao opportunityToNoteDao) : base(opportunityToNoteDao)
        {
        }
    }

    public class OpportunityToProjectService : ObjectService<OpportunityToProject>, IOpportunityToProjectService
    {
        public OpportunityToProjectService(IOpportunityToProjectDao opportunityToProjectDao) : base(opportunityToProjectDao)
        {
        }
    }

    public class OpportunityToTaskService : ObjectService<OpportunityToTask>, IOpportunityToTaskService
    {
        public OpportunityToTaskService(IOpportunityToTaskDao opportunityToTaskDao) : base(opportunityToTaskDao)
        {
        }
    }
}
