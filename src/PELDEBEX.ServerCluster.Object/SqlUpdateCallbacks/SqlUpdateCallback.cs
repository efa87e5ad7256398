/*
 * Runs one native SQL statement through the session after the template's write check and returns
 * the affected-row count. RunSQLQuery uses it.
 */
using Spring.Data.NHibernate.Generic;
using NHibernate.Type;
using NHibernate;
using NHibernate.Param;
using PELDEBEX.Utils.Common;

namespace SqlUpdateCallbacks
{
    internal class SqlUpdateCallback : IHibernateCallback<int>
    {
        private readonly HibernateTemplate m_template;
        private readonly string m_sqlQuery;

        public SqlUpdateCallback(HibernateTemplate template, string sqlQuery)
        {
            m_template = template;
            m_sqlQuery = sqlQuery;
        }
        public int DoInHibernate(ISession session)
        {
            // Throws before any SQL is sent when writes are refused.
            m_template.ClassicHibernateTemplate.CheckWriteOperationAllowed(session);
            return session.CreateSQLQuery(m_sqlQuery).ExecuteUpdate();
        }
    }
}
