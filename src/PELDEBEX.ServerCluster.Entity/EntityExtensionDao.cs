/*
 * Reads and writes entities in NHibernate's map mode, where an entity is named by a string and its
 * row is a dictionary held in EntityExtension.Extension. Every public method first checks the name
 * against the session factory's class metadata, then opens a session and transaction for that call
 * alone. Unknown names throw ObjectRetrievalFailureException from Replicate, New and Save. They
 * give null or an empty list from the loads and Get, and Update and Delete ignore them silently.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Cfg;
using Spring.Dao;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// 实体类数据访问对象
    /// </summary>
    public class EntityExtensionDao : ObjectDao, IEntityExtensionDao
    {
        #region Private Methods

        /// <summary>
        /// 判断一个对象名是否有效的NHibernate对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>判断结果</returns>
        private bool IsValidNHibernateObject(string objectName)
        {
            // Reads the metadata map on each call; nothing is cached here.
            return SessionFactory.GetAllClassMetadata().ContainsKey(objectName);
        }

        /// <summary>
        /// 初始化空实体对象
        /// </summary>
        /// <param name="entityExtension">实体对象</param>
        private void InitializeEmptyModelInstance(EntityExtension entityExtension)
        {
            // Adds a null entry for each mapped property not listed in
            // ObjectExtension.BuiltInPropertyNames, so a new instance has a key for every custom
            // property; built-in keys are not touched.
            foreach (string propertyName in SessionFactory.GetAllClassMetadata()[entityExtension.EntityType].PropertyNames.Where(name => !ObjectExtension.BuiltInPropertyNames.Contains(name)))
            {
                entityExtension.Extension[propertyName] = null;
            }
        }

        #endregion

        #region IEntityExtensionDao 成员

        /// <summary>
        /// 添加或更新一个实体对象（用来数据同步）
        /// </summary>
        /// <param name="entityExtension">实体对象</param>
        /// <exception cref="Spring.Dao.ObjectRetrievalFailureException">如果对象名无效</exception>
        public void Replicate(EntityExtension entityExtension)
        {
            if (IsValidNHibernateObject(entityExtension.EntityType))
            {
                using (var session = SessionFactory.OpenSession())
                using (var tx = session.BeginTransaction())
                {
                    // LatestVersion inserts when no row has this id and overwrites an existing row
                    // only when the incoming version is newer.
                    session.Replicate(
                        entityExtension.EntityType,
                        entityExtension.Extension,
                        ReplicationMode.LatestVersion
                    );
                    tx.Commit();
                }
            }
            else
            {
                throw new ObjectRetrievalFailureException(entityExtension.EntityType, entityExtension.Id);
            }
        }

        /// <summary>
        /// 创建一个新的实体对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>新建实体对象</returns>
        /// <exception cref="Spring.Dao.ObjectRetrievalFailureException">如果对象名无效</exception>
        public EntityExtension New(string objectName)
        {
            if (IsValidNHibernateObject(objectName))
            {
                // The result holds a null value under each custom property.
                var obj = new EntityExtension(objectName);
                if (IsValidNHibernateObject(objectName))
                {
                    InitializeEmptyModelInstance(obj);
                }
                else
                {
                    obj.Extension.Clear();
                }
                return obj;
            }
            else
            {
                throw new ObjectRetrievalFailureException(objectName);
            }
        }

        /// <summary>
        /// 载入所有实体对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>对象列表</returns>
        public IList<EntityExtension> LoadAll(string objectName)
        {
            // An unknown name gives this empty list rather than an exception.
            IList<EntityExtension> list = new List<EntityExtension>();
            if (IsValidNHibernateObject(objectName))
            {
                using (var session = SessionFactory.OpenSession())
                using (var tx = session.BeginTransaction())
                {
                    // In map mode each row comes back as an IDictionary whose entries are copied
                    // one by one into a new EntityExtension; Add throws if a key is already
                    // present.
                    foreach (IDictionary dict in session.CreateCriteria(objectName).List())
                    {
                        var obj = new EntityExtension(objectName);
                        foreach (DictionaryEntry de in dict)
                        {
                            obj.Extension.Add((string)de.Key, de.Value);
                        }
                        list.Add(obj);
                    }
                    tx.Commit();
                }
            }
            return list;
        }

        /// <summary>
        /// 载入多个实体对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <param name="queryString">查询语句</param>
        /// <param name="values">对象值</param>
        /// <returns>对象列表</returns>
        public IList<EntityExtension> LoadMultiple(string objectName, string queryString, params object[] values)
        {
            IList<EntityExtension> list = new List<EntityExtension>();
            if (IsValidNHibernateObject(objectName))
            {
                using (var session = SessionFactory.OpenSession())
                using (var tx = session.BeginTransaction())
                {
                    // queryString is HQL, and values bind to positional parameters 0, 1, 2 in
                    // order. objectName only gates the call and labels the results; it is not
                    // applied to the query. The query must therefore return whole map-mode rows,
                    // or the IDictionary cast in the foreach fails.
                    var q = session.CreateQuery(queryString);
                    for (var i = 0; i < values.Length; i++)
                    {
                        q.SetParameter(i, values[i]);
                    }
                    foreach (IDictionary dict in q.List())
                    {
                        var obj = new EntityExtension(objectName);
                        foreach (DictionaryEntry de in dict)
                        {
                            obj.Extension.Add((string)de.Key, de.Value);
                        }
                        list.Add(obj);
                    }
                    tx.Commit();
                }
            }
            return list;
        }

        /// <summary>
        /// 载入实体对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <param name="id">对象主键</param>
        /// <returns>实体对象</returns>
        public EntityExtension Load(string objectName, Guid id)
        {
            if (IsValidNHibernateObject(objectName))
            {
                using (var session = SessionFactory.OpenSession())
                using (var tx = session.BeginTransaction())
                {
                    var obj = new EntityExtension(objectName);
                    // session.Get gives null for a missing id, and the method then returns null.
                    var dict = session.Get(objectName, id) as IDictionary;
                    if (dict != null)
                    {
                        foreach (DictionaryEntry de in dict)
                        {
                            // The indexer overwrites any key already present, where LoadAll and
                            // Get use Add.
                            obj.Extension[(string)de.Key] = de.Value;
                        }
                        // Returning here leaves the using blocks before Commit, so the read-only
                        // transaction is disposed rather than committed.
                        return obj;
                    }
                    tx.Commit();
                }
            }
            return null;
        }

        /// <summary>
        /// 保存一个实体对象
        /// </summary>
        /// <param name="entityExtension">实体对象</param>
        /// <returns>保存结果</returns>
        /// <exception cref="Spring.Dao.ObjectRetrievalFailureException">如果对象名无效</exception>
        public Guid Save(EntityExtension entityExtension)
        {
            if (IsValidNHibernateObject(entityExtension.EntityType))
            {
                using (var session = SessionFactory.OpenSession())
                using (var tx = session.BeginTransaction())
                {
                    session.Save(entityExtension.EntityType, entityExtension.Extension);
                    tx.Commit();
                }
                // Returns the object's own Id property; the identifier that session.Save returns
                // is not used.
                return entityExtension.Id;
            }
            else
            {
                throw new ObjectRetrievalFailureException(entityExtension.EntityType, entityExtension.Id);
            }
        }

        /// <summary>
        /// 更新一个实体对象
        /// </summary>
        /// <param name="entityExtension">实体对象</param>
        public void Update(EntityExtension entityExtension)
        {
            // An unknown name returns without error, unlike Save and Replicate; Delete below
            // behaves the same way.
            if (IsValidNHibernateObject(entityExtension.EntityType))
            {
                using (var session = SessionFactory.OpenSession())
                using (var tx = session.BeginTransaction())
                {
                    session.Update(entityExtension.EntityType, entityExtension.Extension);
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// 删除一个实体对象
        /// </summary>
        /// <param name="entityExtension">实体对象</param>
        public void Delete(EntityExtension entityExtension)
        {
            if (IsValidNHibernateObject(entityExtension.EntityType))
            {
                using (var session = SessionFactory.OpenSession())
                using (var tx = session.BeginTransaction())
                {
                    session.Delete(entityExtension.EntityType, entityExtension.Extension);
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// 取得一个实体对象
        /// </summary>
        /// <param name="objectName">对象名</param>
        /// <param name="id">对象主键</param>
        /// <returns>实体对象</returns>
        public EntityExtension Get(string objectName, Guid id)
        {
            // Unlike Load, a valid name with no row gives an empty EntityExtension, not null; null
            // comes back only for an unknown name.
            EntityExtension obj = null;

            if (IsValidNHibernateObject(objectName))
            {
                using (var session = SessionFactory.OpenSession())
                using (var tx = session.BeginTransaction())
                {
                    obj = new EntityExtension(objectName);
                    var dict = session.Get(objectName, id) as IDictionary;
                    if (dict != null)
                    {
                        foreach (DictionaryEntry de in dict)
                        {
                            obj.Extension.Add((string)de.Key, de.Value);
                        }
                    }
                    tx.Commit();
                }
            }
            return obj;
        }

        #endregion
    }
}
