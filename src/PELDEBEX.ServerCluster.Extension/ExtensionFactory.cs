using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.Utils.Json;
using Spring.Data.NHibernate.Generic.Support;

namespace PELDEBEX.ServerCluster.Extension
{
    /// <summary>
    /// The extension DAOs of the record types, on one session factory, and the field descriptions
    /// of each type's extra fields as the last schema update gave them.
    /// </summary>
    public class ExtensionFactory : IExtensionFactory
    {
        private readonly IDictionary<Type, object> _metas = new Dictionary<Type, object>();

        public ExtensionFactory(NHibernate.ISessionFactory sessionFactory)
        {
            ContactExtensionDao = new ContactExtensionDao { SessionFactory = sessionFactory };
            ProjectExtensionDao = new ProjectExtensionDao { SessionFactory = sessionFactory };
            CompanyExtensionDao = new CompanyExtensionDao { SessionFactory = sessionFactory };
            OpportunityExtensionDao = new OpportunityExtensionDao { SessionFactory = sessionFactory };
            TaskExtensionDao = new TaskExtensionDao { SessionFactory = sessionFactory };
            ExtensionDaoFactory.Factory = this;
        }

        public IContactExtensionDao ContactExtensionDao { get; }

        public IProjectExtensionDao ProjectExtensionDao { get; }

        public ICompanyExtensionDao CompanyExtensionDao { get; }

        public IOpportunityExtensionDao OpportunityExtensionDao { get; }

        public ITaskExtensionDao TaskExtensionDao { get; }

        public IList<ContactMeta> ContactMetas => Metas<ContactMeta>();

        public IList<CompanyMeta> CompanyMetas => Metas<CompanyMeta>();

        public IList<ProjectMeta> ProjectMetas => Metas<ProjectMeta>();

        public IList<OpportunityMeta> OpportunityMetas => Metas<OpportunityMeta>();

        public IList<TaskMeta> TaskMetas => Metas<TaskMeta>();

        public void UpdateExtensionSchema<TEntity>(IList<TEntity> metas) where TEntity : EntityMeta<TEntity>
        {
            lock (_metas)
            {
                _metas[typeof(TEntity)] = metas.ToList();
            }
        }

        private IList<T> Metas<T>()
        {
            lock (_metas)
            {
                return _metas.TryGetValue(typeof(T), out var metas) ? ((List<T>)metas).ToList() : new List<T>();
            }
        }
    }

    /// <summary>
    /// Keeps the extra fields of one record type as rows of the table ObjectExtension: the record's id, the
    /// extension's object name, and the fields as JSON.
    /// </summary>
    public class ObjectExtensionDao<T> : HibernateDaoSupport, IObjectExtensionDao<T> where T : ObjectExtension, new()
    {
        private readonly string _objectName = new T().ObjectName;

        public T New() => new T();

        public IList<T> LoadAll()
        {
            return Session.CreateSQLQuery("SELECT Id, Data FROM ObjectExtension WHERE ObjectName = :name")
                .AddScalar("Id", NHibernateUtil.Guid).AddScalar("Data", NHibernateUtil.String)
                .SetParameter("name", _objectName).List<object[]>().Select(row => Read((Guid)row[0], (string)row[1])).ToList();
        }

        /// <summary>
        /// The stored extension of the record, or an empty one with its id when none is stored; it holds each field defined
        /// for its kind (the kind's meta table, ContactMeta for ContactExtension, its fields not deleted), empty where unset.
        /// </summary>
        public T Load(Guid id)
        {
            var data = Session.CreateSQLQuery("SELECT Data FROM ObjectExtension WHERE ObjectName = :name AND Id = :id")
                .SetParameter("name", _objectName).SetParameter("id", id).List<string>().FirstOrDefault();
            var extension = data == null ? new T { Id = id } : Read(id, data);
            foreach (var name in Session.CreateSQLQuery($"SELECT Name FROM {_objectName.Replace("Extension", "Meta")} WHERE IsDeleted = 0")
                .List<string>().Where(name => !extension.Extensions.ContainsKey(name)))
            {
                extension.Extensions[name] = null;
            }
            return extension;
        }

        public Guid Save(T objectExtension)
        {
            SaveOrUpdate(objectExtension);
            return objectExtension.Id;
        }

        public void SaveOrUpdate(T objectExtension)
        {
            Replicate(objectExtension);
        }

        public void Delete(Guid id)
        {
            Session.CreateSQLQuery("DELETE FROM ObjectExtension WHERE ObjectName = :name AND Id = :id")
                .SetParameter("name", _objectName).SetParameter("id", id).ExecuteUpdate();
        }

        /// <summary>Stores the extension as it is, replacing the one stored for the same record.</summary>
        public void Replicate(T objectExtension)
        {
            Session.CreateSQLQuery("REPLACE INTO ObjectExtension (Id, ObjectName, Data) VALUES (:id, :name, :data)")
                .SetParameter("id", objectExtension.Id).SetParameter("name", _objectName)
                .SetParameter("data", objectExtension.Extensions.ToJson()).ExecuteUpdate();
        }

        private static T Read(Guid id, string data)
        {
            var extension = new T { Id = id };
            foreach (var pair in data.FromJson<Dictionary<string, object>>())
            {
                extension.Extensions[pair.Key] = pair.Value;
            }
            return extension;
        }
    }

    public class ContactExtensionDao : ObjectExtensionDao<ContactExtension>, IContactExtensionDao
    {
    }

    public class ProjectExtensionDao : ObjectExtensionDao<ProjectExtension>, IProjectExtensionDao
    {
    }

    public class CompanyExtensionDao : ObjectExtensionDao<CompanyExtension>, ICompanyExtensionDao
    {
    }

    public class OpportunityExtensionDao : ObjectExtensionDao<OpportunityExtension>, IOpportunityExtensionDao
    {
    }

    public class TaskExtensionDao : ObjectExtensionDao<TaskExtension>, ITaskExtensionDao
    {
    }
}
