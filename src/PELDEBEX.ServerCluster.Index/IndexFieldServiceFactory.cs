/*
 * Maps each search result type to the index field service that describes its fields. Twenty field
 * services come in through the constructor and are kept in readonly fields. GetIndexFieldService
 * picks one with a switch over ResultType. The factory creates and caches nothing, so each call
 * for a given type returns the same injected instance. A ResultType without a case throws
 * ArgumentOutOfRangeException.
 */
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// A fixed lookup table; adding a result type needs a new field, a constructor parameter, an
    /// assignment and a switch arm.
    /// </summary>
    public class IndexFieldServiceFactory : IIndexFieldServiceFactory
    {
        /// <summary>
        /// One field per result type; all have the same IIndexFieldService type, so only the
        /// constructor assignment ties a field to its result type.
        /// </summary>
        readonly IIndexFieldService m_categoryIndexFieldService;
        readonly IIndexFieldService m_companyIndexFieldService;
        readonly IIndexFieldService m_contactIndexFieldService;
        readonly IIndexFieldService m_projectIndexFieldService;
        readonly IIndexFieldService m_emailIndexFieldService;
        readonly IIndexFieldService m_opportunityIndexFieldService;
        readonly IIndexFieldService m_calendarIndexFieldService;
        readonly IIndexFieldService m_noteIndexFieldService;
        readonly IIndexFieldService m_documentIndexFieldService;
        readonly IIndexFieldService m_scanIndexFieldService;
        readonly IIndexFieldService m_phoneIndexFieldService;
        readonly IIndexFieldService m_taskIndexFieldService;
        readonly IIndexFieldService m_bulkEmailIndexFieldService;
        readonly IIndexFieldService m_gatheringIndexFieldService;
        readonly IIndexFieldService m_rosterIndexFieldService;
        readonly IIndexFieldService m_rosterMemberIndexFieldService;
        readonly IIndexFieldService m_invoiceIndexFieldService;
        readonly IIndexFieldService m_waybillIndexFieldService;
        readonly IIndexFieldService m_ticketIndexFieldService;
        readonly IIndexFieldService m_smsIndexFieldService;

        /// <summary>
        /// All parameters share one type, so arguments bind by position only. The order here
        /// differs from the field order above: opportunity comes after bulk email, roster before
        /// roster member, and gathering after roster member. A caller passing services positionally
        /// must follow this parameter list, not the field list.
        /// </summary>
        public IndexFieldServiceFactory(IIndexFieldService categoryIndexFieldService,
                                        IIndexFieldService companyIndexFieldService,
                                        IIndexFieldService contactIndexFieldService,
                                        IIndexFieldService projectIndexFieldService, 
                                        IIndexFieldService emailIndexFieldService,
                                        IIndexFieldService calendarIndexFieldService,
                                        IIndexFieldService noteIndexFieldService,
                                        IIndexFieldService documentIndexFieldService,
                                        IIndexFieldService scanIndexFieldService,
                                        IIndexFieldService phoneIndexFieldService,
                                        IIndexFieldService taskIndexFieldService,
                                        IIndexFieldService bulkEmailIndexFieldService,
                                        IIndexFieldService opportunityIndexFieldService,
                                        IIndexFieldService rosterIndexFieldService,
                                        IIndexFieldService rosterMemberIndexFieldService,
                                        IIndexFieldService gatheringIndexFieldService,
                                        IIndexFieldService invoiceIndexFieldService,
                                        IIndexFieldService waybillIndexFieldService,
                                        IIndexFieldService ticketIndexFieldService,
                                        IIndexFieldService smsIndexFieldService
                                        )
        {
            // Each parameter goes to the field with the matching name; nothing is null-checked, so
            // a null argument is stored and later returned as is.
            m_categoryIndexFieldService = categoryIndexFieldService;
            m_companyIndexFieldService = companyIndexFieldService;
            m_contactIndexFieldService = contactIndexFieldService;
            m_projectIndexFieldService = projectIndexFieldService;
            m_emailIndexFieldService = emailIndexFieldService;
            m_calendarIndexFieldService = calendarIndexFieldService;
            m_noteIndexFieldService = noteIndexFieldService;
            m_documentIndexFieldService = documentIndexFieldService;
            m_scanIndexFieldService = scanIndexFieldService;
            m_phoneIndexFieldService = phoneIndexFieldService;
            m_taskIndexFieldService = taskIndexFieldService;
            m_bulkEmailIndexFieldService = bulkEmailIndexFieldService;
            m_opportunityIndexFieldService = opportunityIndexFieldService;
            // Assignments follow the parameter names rather than position, so the reordered
            // parameters still land in the right fields.
            m_rosterMemberIndexFieldService = rosterMemberIndexFieldService;
            m_rosterIndexFieldService = rosterIndexFieldService;
            m_gatheringIndexFieldService = gatheringIndexFieldService;
            m_invoiceIndexFieldService = invoiceIndexFieldService;
            m_waybillIndexFieldService = waybillIndexFieldService;
            m_ticketIndexFieldService = ticketIndexFieldService;
            m_smsIndexFieldService = smsIndexFieldService;
        }

        /// <summary>
        /// Returns the injected service for the given type without creating or caching anything.
        /// </summary>
        public IIndexFieldService GetIndexFieldService(ResultType resultType)
        {
            // Each ResultType arm returns its stored field. Any other value, including an
            // undefined integer cast to ResultType, reaches the default arm and throws
            // ArgumentOutOfRangeException naming resultType.
            IIndexFieldService dataService = resultType switch
            {
                ResultType.Category => m_categoryIndexFieldService,
                ResultType.Company => m_companyIndexFieldService,
                ResultType.Contact => m_contactIndexFieldService,
                ResultType.Project => m_projectIndexFieldService,
                ResultType.Email => m_emailIndexFieldService,
                ResultType.Calendar => m_calendarIndexFieldService,
                ResultType.Note => m_noteIndexFieldService,
                ResultType.Document => m_documentIndexFieldService,
                ResultType.Scan => m_scanIndexFieldService,
                ResultType.Phone => m_phoneIndexFieldService,
                ResultType.Task => m_taskIndexFieldService,
                ResultType.BulkEmail => m_bulkEmailIndexFieldService,
                ResultType.Opportunity => m_opportunityIndexFieldService,
                ResultType.Roster => m_rosterIndexFieldService,
                ResultType.RosterMember => m_rosterMemberIndexFieldService,
                ResultType.Gathering => m_gatheringIndexFieldService,
                ResultType.Invoice => m_invoiceIndexFieldService,
                ResultType.Waybill => m_waybillIndexFieldService,
                ResultType.Ticket => m_ticketIndexFieldService,
                ResultType.SMS => m_smsIndexFieldService,
                _ => throw new System.ArgumentOutOfRangeException(nameof(resultType)),
            };
            return dataService;
        }
    }
}
