/*
 * Saves one entity as a Spring HibernateTemplate callback. The template supplies the session, and
 * DoInHibernate saves the entity under the given entity name. It then returns the same instance it
 * was given.
 */
using NHibernate;
using Spring.Data.NHibernate.Generic;

namespace App.Persistence.EntitySaveCallbacks
{
    internal class EntitySaveCallback<TEntity> : IHibernateCallback<TEntity>
    {
        private readonly TEntity m_entity;
        private readonly HibernateTemplate m_hibernateTemplate;
        private readonly string m_entityName;

        public EntitySaveCallback(HibernateTemplate hibernateTemplate, string entityName, TEntity entity)
        {
            this.m_hibernateTemplate = hibernateTemplate;
            this.m_entityName = entityName;
            this.m_entity = entity;
        }

        public TEntity DoInHibernate(ISession session)
        {
            // The write check runs before Save, so a session that may not write throws before
            // anything is queued.
            m_hibernateTemplate.ClassicHibernateTemplate.CheckWriteOperationAllowed(session);
            session.Save(m_entityName, m_entity);
            return m_entity;
        }
    }
}
