/*
 * Saves one entity inside a HibernateTemplate callback. DoInHibernate checks that the supplied
 * session allows writes, then calls Save with the stored entity name. It returns the entity it was
 * constructed with.
 */
using NHibernate;
using Spring.Data.NHibernate.Generic;

namespace App.Persistence.SaveCallbacks
{
    internal class SaveCallback<TEntity> : IHibernateCallback<TEntity>
    {
        private readonly TEntity m_entity;
        private readonly HibernateTemplate m_hibernateTemplate;
        private readonly string m_entityName;

        public SaveCallback(HibernateTemplate hibernateTemplate, string entityName, TEntity entity)
        {
            this.m_hibernateTemplate = hibernateTemplate;
            this.m_entityName = entityName;
            this.m_entity = entity;
        }

        public TEntity DoInHibernate(ISession session)
        {
            // The check runs first, so a session that refuses writes fails before Save is reached.
            m_hibernateTemplate.ClassicHibernateTemplate.CheckWriteOperationAllowed(session);
            session.Save(m_entityName, m_entity);
            return m_entity;
        }
    }
}
