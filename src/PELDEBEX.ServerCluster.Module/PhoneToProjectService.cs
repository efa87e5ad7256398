/*
 * Object service for phone-to-project link records that adds one read: loading every link that
 * points at a given project.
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
    public class PhoneToProjectService : ObjectService<PhoneToProject>, IPhoneToProjectService
    {
        public PhoneToProjectService(IPhoneToProjectDao phoneToProjectDao)
            : base(phoneToProjectDao)
        {

        }

        /// <summary>
        /// Runs in a read-only transaction. ToList materialises the results, so a project id with
        /// no links yields an empty list, never null.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<PhoneToProject> LoadAllWithProjectId(Guid projectId)
        {
            return m_objectDao.GetQuery()
                .Where(e => e.ProjectId == projectId)
                .ToList();
        }
    }
}
