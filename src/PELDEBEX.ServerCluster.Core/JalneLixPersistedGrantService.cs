/*
 * Keeps IdentityServer4 persisted grants as JalneLixPersistedGrant records through the grant DAO.
 * Grants are found by key or subject, and deleted by key, by subject and client, or by subject,
 * client and type. Reads run in read-only transactions.
 */
using System.Collections.Generic;
using System.Linq;
using IdentityServer4.Models;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Core
{
    /// <summary>
    /// Keeps the token server's grants (JalneLixPersistedGrantStore) through the grant DAO.
    /// </summary>
    public class JalneLixPersistedGrantService : ObjectService<JalneLixPersistedGrant>, IJalneLixPersistedGrantService
    {
        public JalneLixPersistedGrantService(IJalneLixPersistedGrantDao jalneLixPersistedGrantDao)
            : base(jalneLixPersistedGrantDao)
        {
        }

        [Transaction]
        public void Add(PersistedGrant grant)
        {
            // Each call saves a new wrapper record, with no check for an existing key.
            m_objectDao.Save(new JalneLixPersistedGrant { PersistedGrant = grant });
        }

        [Transaction(ReadOnly = true)]
        public PersistedGrant Get(string key)
        {
            // FirstOrDefault gives null when no key matches, and ?. returns that null.
            return m_objectDao.GetQuery().FirstOrDefault(g => g.PersistedGrant.Key == key)?.PersistedGrant;
        }

        [Transaction(ReadOnly = true)]
        public IEnumerable<PersistedGrant> GetAll(string subjectId)
        {
            // The first ToList loads the matching records, so the PersistedGrant projection runs
            // in memory. An unknown subject gives an empty list.
            return m_objectDao.GetQuery().Where(g => g.PersistedGrant.SubjectId == subjectId)
                .ToList().Select(g => g.PersistedGrant).ToList();
        }

        [Transaction]
        public void Remove(string key)
        {
            DeleteAll(m_objectDao.GetQuery().Where(g => g.PersistedGrant.Key == key));
        }

        [Transaction]
        public void RemoveAll(string subjectId, string clientId)
        {
            DeleteAll(m_objectDao.GetQuery().Where(g => g.PersistedGrant.SubjectId == subjectId && g.PersistedGrant.ClientId == clientId));
        }

        [Transaction]
        public void RemoveAll(string subjectId, string clientId, string type)
        {
            DeleteAll(m_objectDao.GetQuery().Where(g => g.PersistedGrant.SubjectId == subjectId && g.PersistedGrant.ClientId == clientId && g.PersistedGrant.Type == type));
        }

        private void DeleteAll(IQueryable<JalneLixPersistedGrant> grants)
        {
            // ToList loads every match before the first delete. When nothing matches, nothing is
            // deleted.
            foreach (var grant in grants.ToList())
            {
                m_objectDao.Delete(grant);
            }
        }
    }
}
