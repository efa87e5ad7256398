/*
 * Deletes one object by entity name inside the session that HibernateTemplate.Execute hands over,
 * after asking the template whether writes are allowed. It returns the same instance that was
 * passed in, so callers can chain on it. HibernateTemplateExtension.Delete creates it.
 */
using Spring.Data.NHibernate.Generic;
using NHibernate.Type;
using NHibernate;
using NHibernate.Param;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// 删除
    /// </summary>
    /// <typeparam name="TObj">对象类型</typeparam>
    internal class DeleteCallback<TObj> : IHibernateCallback<TObj>
    {
        private readonly TObj m_object;
        private readonly HibernateTemplate m_template;
        private readonly string m_entityType;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="template">session模板</param>
        /// <param name="entityType">对象的有效标识</param>
        /// <param name="obj">要删除的对象</param>
        public DeleteCallback(HibernateTemplate template, string entityType, TObj obj)
        {
            m_template = template;
            m_entityType = entityType;
            m_object = obj;
        }


        /// <summary>
        /// 执行删除
        /// </summary>
        /// <param name="session">会话</param>
        public TObj DoInHibernate(ISession session)
        {
            ISession filteredSession = session;
            // Must come before Delete: if the template refuses writes on this session it throws
            // here, and nothing is scheduled for deletion.
            m_template.ClassicHibernateTemplate.CheckWriteOperationAllowed(filteredSession);
            filteredSession.Delete(m_entityType, m_object);

            return m_object;
        }
    }
}
