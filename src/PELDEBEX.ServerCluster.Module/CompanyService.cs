/*
 * Looks up companies by name and projects them into list rows. CompanyDao adds a name query to the
 * generic entity DAO. CompanyService hands its DAO, index DAO, query service and clock to the
 * generic EntityService, and keeps its own typed reference to the DAO for the name lookup.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Data access for Company rows, with the lookup by name.
    /// </summary>
    public class CompanyDao : EntityDao<Company>, ICompanyDao
    {
        /// <summary>
        /// Exact match on Name, with no IsRemoved filter and no order. When several rows share a
        /// name, which one comes back is not fixed, and null comes back when none matches.
        /// </summary>
        public Company GetByName(string name)
        {
            return GetQuery().FirstOrDefault(company => company.Name == name);
        }
    }

    /// <summary>
    /// The company service behind the company controller and the services that look companies
    /// up by name.
    /// </summary>
    public class CompanyService : EntityService<Company, CompanyListView, CompanyIndex>, ICompanyService
    {
        private readonly ICompanyDao m_companyDao;

        public CompanyService(ICompanyDao companyDao, IIndexDao indexDao, IQueryService queryService, IDateTime dateTime)
            : base(companyDao, indexDao, queryService, dateTime)
        {
            m_companyDao = companyDao;
        }

        /// <summary>
        /// An expression tree rather than a delegate, so the query provider can turn the projection
        /// into selected columns. Only these fields reach the list view.
        /// </summary>
        protected override Expression<Func<Company, CompanyListView>> EntityToListView()
        {
            return entity => new CompanyListView
            {
                Id = entity.Id,
                Version = entity.Version,
                Name = entity.Name,
                IsDisabled = entity.IsDisabled,
                LastActivityTime = entity.LastActivityTime,
                CreatedBy = entity.CreatedBy,
                CreatedOn = entity.CreatedOn,
                ModifiedBy = entity.ModifiedBy,
                ModifiedOn = entity.ModifiedOn,
                OwnerId = entity.OwnerId,
            };
        }

        [Transaction(ReadOnly = true)]
        public Company GetByName(string companyName)
        {
            // Wraps the DAO lookup in a read-only transaction.
            return m_companyDao.GetByName(companyName);
        }
    }
}
