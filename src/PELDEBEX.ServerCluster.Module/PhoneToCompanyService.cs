/*
 * Object service for phone-to-company link records that adds one read: loading every link that
 * points at a given company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Permission;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneToCompanyService : ObjectService<PhoneToCompany>, IPhoneToCompanyService
    {
        public PhoneToCompanyService(IPhoneToCompanyDao phoneToCompanyDao)
            : base(phoneToCompanyDao)
        {

        }

        /// <summary>
        /// Runs in a read-only transaction. ToList materialises the results, so a company id with
        /// no links yields an empty list, never null.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<PhoneToCompany> LoadAllWithCompanyId(Guid companyId)
        {
            return m_objectDao.GetQuery()
                .Where(e => e.CompanyId == companyId)
                .ToList();
        }
    }
}
