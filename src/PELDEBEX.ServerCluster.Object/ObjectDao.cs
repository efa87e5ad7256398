/*
 * DAO that addresses NHibernate entities by entity name rather than by CLR type, so one instance
 * can serve any mapped entity. The generic parameter only types the result. Each method passes the
 * name through to the NHibernate session or Spring's HibernateTemplate. As in the typed DAO, Get
 * returns default for an empty id and Load throws for one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Type;
using NHibernate.Linq;
using Spring.Data.NHibernate;
using Spring.Data.NHibernate.Generic.Support;


namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// 业务对象的数据支持类。
    /// </summary>
    public class ObjectDao: HibernateDaoSupport, IObjectBaseDao
    {
        /// <summary>
        /// 返回可以对所有实体进行 Linq 操作的查询对象。
        /// </summary>
        /// <returns>所有实体的 Linq 操作的查询对象。</returns>
        public IQueryable<TQuery> GetQuery<TQuery>(string entityType)
        {
            // The session resolves the mapping from the entity name string, and TQuery only types
            // the returned query.
            return this.Session.Query<TQuery>(entityType);
        }
        public virtual TEntity Get<TEntity>(string entityType, Guid id) where TEntity : IObjectBase
        {
            if (id == Guid.Empty)
            {
                return default(TEntity);
            }
            return this.HibernateTemplate.Get<TEntity>(entityType, id);
        }
        public virtual TEntity Load<TEntity>(string entityType, Guid id) where TEntity : IObjectBase
        {
            if (id == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("id", "Id 不能为空。");
            }
            // Only the empty-id check happens here; anything else is left to
            // HibernateTemplate.Load.
            return this.HibernateTemplate.Load<TEntity>(entityType, id);
        }
        public IList<TEntity> LoadAll<TEntity>(string entityType) where TEntity : IObjectBase
        {
            // Runs the whole query at once and materializes every row of the entity into a list.
            return this.Session.Query<TEntity>(entityType).ToList();
        }
        /// <summary>
        /// 备份（Replicate）一个实体对象。
        /// </summary>
        /// <param name="entityType">实体类型。</param>
        /// <param name="obj">实体对象。</param>
        /// <returns>返回实体对象。</returns>
        public TEntity Replicate<TEntity>(string entityType, TEntity obj) where TEntity : IObjectBase
        {
            this.HibernateTemplate.Replicate(entityType, obj);
            return obj;
        }
        /// <summary>
        /// 保存一个实体对象。
        /// </summary>
        /// <param name="entityType">实体类型。</param>
        /// <param name="obj">实体对象。</param>
        /// <returns>返回实体对象。</returns>
        public virtual TEntity Save<TEntity>(string entityType, TEntity obj) where TEntity : IObjectBase
        {
            // Returns whatever HibernateTemplate.Save returns for the named entity.
            return this.HibernateTemplate.Save(entityType, obj);
        }
        public virtual TEntity Update<TEntity>(string entityType, TEntity obj) where TEntity : IObjectBase
        {
            return this.HibernateTemplate.Update(entityType, obj);            
        }

        public virtual void Delete<TEntity>(string entityType, TEntity obj) where TEntity : IObjectBase
        {
            this.HibernateTemplate.Delete(entityType, obj);
        }
        public virtual void Delete<TEntity>(string entityType, Guid id) where TEntity : IObjectBase
        {
            // An empty id makes Get return default, which the check below then treats as nothing
            // to delete.
            var obj = this.Get<TEntity>(entityType, id);
            // Comparing with EqualityComparer against default works whether TEntity is a reference
            // type or a value type.
            if (!EqualityComparer<TEntity>.Default.Equals(obj, default(TEntity)))
            {
                this.HibernateTemplate.Delete(entityType, obj);
            }
        }
    }
}
