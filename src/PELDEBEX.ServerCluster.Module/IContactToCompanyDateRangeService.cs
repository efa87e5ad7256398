/*
 * Declares async access to contact-to-company date ranges: ranges can be loaded by contact id or
 * by company id, and one contact-company pair's ranges are updated from a supplied list.
 */
using PELDEBEX.ServerCluster.Object;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IContactToCompanyDateRangeService : IObjectService<ContactToCompanyDateRange>
    {
        Task<IList<ContactToCompanyDateRange>> LoadAllByContactId(Guid contactId);
        Task<IList<ContactToCompanyDateRange>> LoadAllByCompanyId(Guid companyId);
        System.Threading.Tasks.Task UpdateDateRange(Guid contactId, Guid companyId, IList<ContactToCompanyDateRange> dateRanges);
    }
}
