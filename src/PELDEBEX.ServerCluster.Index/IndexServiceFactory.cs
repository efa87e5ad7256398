/*
 * Holds one index service per searchable record kind and hands back the matching one for a
 * ResultType. All twenty services arrive through the constructor, which only stores them in
 * read-only fields. GetIndexDao then picks a field with a switch and returns that same stored
 * instance on every call, so nothing is built per request and all callers share the instances.
 * Adding a record kind needs a new field, a constructor parameter, an assignment and a switch
 * case, or lookups for it fall through to the throwing default.
 */
using System;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// Field names end in Dao while the constructor parameters end in Service; each parameter is
    /// copied into the field with the matching prefix.
    /// </summary>
    public class IndexServiceFactory : IIndexServiceFactory
    {
        private readonly IIndexService calendarIndexDao;
        private readonly IIndexService categoryIndexDao;
        private readonly IIndexService companyIndexDao;
        private readonly IIndexService contactIndexDao;
        private readonly IIndexService projectIndexDao;
        private readonly IIndexService emailIndexDao;
        private readonly IIndexService noteIndexDao;
        private readonly IIndexService documentIndexDao;
        private readonly IIndexService scanIndexDao;
        private readonly IIndexService phoneIndexDao;
        private readonly IIndexService taskIndexDao;
        private readonly IIndexService bulkEmailIndexDao;
        private readonly IIndexService opportunityIndexDao;
        private readonly IIndexService rosterIndexDao;
        private readonly IIndexService rosterMemberIndexDao;
        private readonly IIndexService gatheringIndexDao;
        private readonly IIndexService invoiceIndexDao;
        private readonly IIndexService waybillIndexDao;
        private readonly IIndexService ticketIndexDao;
        private readonly IIndexService smsIndexDao;

        /// <summary>
        /// The first five parameters are typed as the concrete IndexService and the rest as
        /// IIndexService, so category, company, contact, project and email must be IndexService
        /// instances. Parameter order differs from field order, but each assignment pairs a
        /// parameter with its field by name, so reordering is harmless as long as those pairings
        /// hold. No argument is checked for null, so a null here is stored and later returned by
        /// GetIndexDao without error.
        /// </summary>
        public IndexServiceFactory(IndexService categoryIndexService,
                                    IndexService companyIndexService,
                                    IndexService contactIndexService,
                                    IndexService projectIndexService,
                                    IndexService emailIndexService,
                                    IIndexService calendarIndexService,
                                    IIndexService noteIndexService,
                                    IIndexService documentIndexService,
                                    IIndexService scanIndexService,
                                    IIndexService phoneIndexService,
                                    IIndexService taskIndexService,
                                    IIndexService bulkEmailIndexService,
                                    IIndexService opportunityIndexService,
                                    IIndexService rosterIndexService,
                                    IIndexService rosterMemberIndexService,
                                    IIndexService gatheringIndexService,
                                    IIndexService invoiceIndexService,
                                    IIndexService waybillIndexService,
                                    IIndexService ticketIndexService,
                                    IIndexService smsIndexService)
        {
            categoryIndexDao = categoryIndexService;
            companyIndexDao = companyIndexService;
            contactIndexDao = contactIndexService;
            projectIndexDao = projectIndexService;
            emailIndexDao = emailIndexService;
            calendarIndexDao = calendarIndexService;
            noteIndexDao = noteIndexService;
            documentIndexDao = documentIndexService;
            scanIndexDao = scanIndexService;
            phoneIndexDao = phoneIndexService;
            taskIndexDao = taskIndexService;
            bulkEmailIndexDao = bulkEmailIndexService;
            opportunityIndexDao = opportunityIndexService;
            // Roster member and roster are assigned in the opposite order to their parameters,
            // which has no effect because each line writes a different field.
            rosterMemberIndexDao = rosterMemberIndexService;
            rosterIndexDao = rosterIndexService;
            gatheringIndexDao = gatheringIndexService;
            invoiceIndexDao = invoiceIndexService;
            waybillIndexDao = waybillIndexService;
            ticketIndexDao = ticketIndexService;
            smsIndexDao = smsIndexService;
        }

        /// <summary>
        /// Returns the stored service for the given kind. For example, ResultType.EVENT yields the
        /// calendar service and ResultType.INVOICE the invoice service. Each call is a switch over
        /// stored fields with no allocation.
        /// </summary>
        public IIndexService GetIndexDao(ResultType resultType)
        {
            IIndexService indexDao;
            switch (resultType)
            {
                case ResultType.CATEGORY:
                    indexDao = categoryIndexDao;
                    break;
                case ResultType.COMPANY:
                    indexDao = companyIndexDao;
                    break;
                case ResultType.CONTACT:
                    indexDao = contactIndexDao;
                    break;
                case ResultType.PROJECT:
                    indexDao = projectIndexDao;
                    break;
                // EVENT is the one case whose name differs from its field, because events are
                // served by the calendar index.
                case ResultType.EVENT:
                    indexDao = calendarIndexDao;
                    break;
                case ResultType.DOCUMENT:
                    indexDao = documentIndexDao;
                    break;
                case ResultType.EMAIL:
                    indexDao = emailIndexDao;
                    break;
                case ResultType.NOTE:
                    indexDao = noteIndexDao;
                    break;
                case ResultType.PHONE:
                    indexDao = phoneIndexDao;
                    break;
                case ResultType.SCAN:
                    indexDao = scanIndexDao;
                    break;
                case ResultType.TASK:
                    indexDao = taskIndexDao;
                    break;
                case ResultType.BULK_EMAIL:
                    indexDao = bulkEmailIndexDao;
                    break;
                case ResultType.OPPORTUNITY:
                    indexDao = opportunityIndexDao;
                    break;
                // ROSTER_MEMBER and ROSTER are separate kinds with separate services, so swapping
                // these two cases would send member lookups to the roster index.
                case ResultType.ROSTER_MEMBER:
                    indexDao = rosterMemberIndexDao;
                    break;
                case ResultType.ROSTER:
                    indexDao = rosterIndexDao;
                    break;
                case ResultType.GATHERING:
                    indexDao = gatheringIndexDao;
                    break;
                case ResultType.INVOICE:
                    indexDao = invoiceIndexDao;
                    break;
                case ResultType.WAYBILL:
                    indexDao = waybillIndexDao;
                    break;
                case ResultType.TICKET:
                    indexDao = ticketIndexDao;
                    break;
                case ResultType.SMS:
                    indexDao = smsIndexDao;
                    break;
                // Any ResultType value without a case, including a newly added enum member or an
                // integer cast to the enum, ends here and throws instead of returning null.
                default:
                    throw new ArgumentOutOfRangeException("Unssupported indexDao type: " + resultType);
            }
            // Reached only through one of the cases above, so indexDao is always assigned here,
            // though it is null if the constructor was given null.
            return indexDao;
        }


    }
}
