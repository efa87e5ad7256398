using Spring.Data.NHibernate.Generic;
using NHibernate.Type;
using NHibernate;
using NHibernate.Param;
using PELDEBEX.Utils.Common;

namespace ReplicateCallbacks
{
    /// <summary>
    /// The type replicate callback.
    /// </summary>
    /// <typeparam name="TObj">The type</typeparam>
    internal class ReplicateCallback<TObj> : IHibernateCallback<TObj>
    {
        private readonly TObj m_object;
        private readonly HibernateTemplate m_template;
        private readonly string _entityType;
        private readonly ReplicationMode m_mode;


        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="obj">The obj.</param>
        /// <param name="mode">The mode.</param>
        public ReplicateCallback(HibernateTemplate template, TObj obj, ReplicationMode mode)
        {
            m_template = template;
            m_object = obj;
            m_mode = mode;
        }


        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="entityType">The entity type</param>
        /// <param name="obj">The obj.</param>
        /// <param name="mode">The mode.</param>
        public ReplicateCallback(HibernateTemplate template, string entityType, TObj obj, ReplicationMode mode)
        {
            m_template = template;
            _entityType = entityType;
            m_object = obj;
            m_mode = mode;
        }

        /// <summary>
        /// Performs the replicate.
        /// </summary>
        /// <param name="session">Active NHibernate session.</param>
        /// <returns>The replicated object.</returns>
        public TObj DoInHibernate(ISession session)
        {
            ISession filteredSession = session;
            // Throws when the template's flush mode does not allow writes on this session, before
            // any state is copied.
            m_template.ClassicHibernateTemplate.CheckWriteOperationAllowed(filteredSession);
            // Entity name is optional; without it, NHibernate resolves the mapping from the
            // object's runtime type.
            if (string.IsNullOrWhiteSpace(_entityType))
            {
                filteredSession.Replicate(m_object, m_mode);
            }
            else
            {
                filteredSession.Replicate(_entityType, m_object, m_mode);
            }

            // The passed object is returned, not a persistent copy from the session.
            return m_object;
        }
    }
}
