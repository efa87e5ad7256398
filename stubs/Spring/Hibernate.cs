// Stand-in for Spring.NET's NHibernate integration (Spring.Data.NHibernate: Spring.Data.NHibernate,
// .Support, .Generic, .Generic.Support; Spring.Data, Spring.Data.Common and Spring.Data.Generic
// hold this stand-in's internal pieces), doing the work on NHibernate 5: the session factory
// object, the transaction manager, the templates and the DAO base class. A session is bound to
// the thread for the length of a transaction; outside one, each template call opens its own
// session and flushes it before closing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Event;
using Spring.Dao;
using Spring.Data;
using Spring.Data.Core;
using Spring.Data.NHibernate.Support;
using Spring.Objects.Factory;
using Spring.Transaction;
using Spring.Transaction.Interceptor;

namespace Spring.Data.NHibernate
{
    /// <summary>Builds the ISessionFactory that the definition's name stands for.</summary>
    public class LocalSessionFactoryObject : IFactoryObject, IDisposable
    {
        private ISessionFactory _sessionFactory;

        /// <summary>NHibernate settings ("dialect", "connection.connection_string_name", …).</summary>
        public IDictionary<string, string> HibernateProperties { get; set; } = new Dictionary<string, string>();

        /// <summary>Names of assemblies whose embedded *.hbm.xml mappings are added.</summary>
        public string[] MappingAssemblies { get; set; } = new string[0];

        /// <summary>Listeners by event: a listener object or a list of them.</summary>
        public IDictionary<ListenerType, object> EventListeners { get; set; } = new Dictionary<ListenerType, object>();

        public Type ObjectType => typeof(ISessionFactory);

        public object GetObject()
        {
            if (_sessionFactory == null)
            {
                var configuration = new Configuration();
                foreach (var property in Spring.Data.Common.DbProviderDefaults.Complete(HibernateProperties))
                {
                    configuration.SetProperty(property.Key, property.Value);
                }
                foreach (var assembly in MappingAssemblies)
                {
                    configuration.AddAssembly(assembly);
                }
                foreach (var listener in EventListeners)
                {
                    // NHibernate takes an array typed for the event (IPreInsertEventListener[], …).
                    var items = listener.Value is IList list ? list.Cast<object>().ToArray() : new[] { listener.Value };
                    var typed = Array.CreateInstance(typeof(EventListeners).GetProperty(listener.Key + "EventListeners").PropertyType.GetElementType(), items.Length);
                    Array.Copy(items, typed, items.Length);
                    configuration.SetListeners(listener.Key, (object[])typed);
                }
                _sessionFactory = configuration.BuildSessionFactory();
            }
            return _sessionFactory;
        }

        public void Dispose() => _sessionFactory?.Dispose();
    }

    /// <summary>Opens a session with an NHibernate transaction for each outermost [Transaction] call.</summary>
    public class HibernateTransactionManager : IPlatformTransactionManager
    {
        public ISessionFactory SessionFactory { get; set; }

        public ITransactionStatus GetTransaction(TransactionAttribute definition)
        {
            var holder = TransactionSynchronizationManager.GetResource(SessionFactory);
            if (holder?.Transaction != null)
            {
                return new TransactionStatus(false, false, holder.Session.FlushMode, holder);
            }
            bool newSession = holder == null;
            holder = holder ?? new SessionHolder(SessionFactory.OpenSession());
            var previousFlushMode = holder.Session.FlushMode;
            if (definition.ReadOnly)
            {
                holder.Session.FlushMode = FlushMode.Manual;
            }
            holder.Transaction = holder.Session.BeginTransaction(definition.IsolationLevel);
            if (newSession)
            {
                TransactionSynchronizationManager.BindResource(SessionFactory, holder);
            }
            return new TransactionStatus(true, newSession, previousFlushMode, holder);
        }

        public void Commit(ITransactionStatus status)
        {
            var txStatus = (TransactionStatus)status;
            if (!txStatus.IsNewTransaction)
            {
                return;
            }
            if (txStatus.RollbackOnly)
            {
                Rollback(status);
                return;
            }
            try
            {
                txStatus.Holder.Transaction.Commit();
            }
            catch
            {
                Rollback(status);
                throw;
            }
            CleanUp(txStatus);
        }

        public void Rollback(ITransactionStatus status)
        {
            var txStatus = (TransactionStatus)status;
            if (!txStatus.IsNewTransaction)
            {
                status.SetRollbackOnly();
                return;
            }
            try
            {
                if (txStatus.Holder.Transaction.IsActive)
                {
                    txStatus.Holder.Transaction.Rollback();
                }
                // The session's objects may hold state that never reached the database.
                txStatus.Holder.Session.Clear();
            }
            finally
            {
                CleanUp(txStatus);
            }
        }

        private void CleanUp(TransactionStatus status)
        {
            status.Holder.Transaction.Dispose();
            status.Holder.Transaction = null;
            status.Holder.RollbackOnly = false;
            if (status.IsNewSession)
            {
                TransactionSynchronizationManager.UnbindResource(SessionFactory);
                status.Holder.Session.Dispose();
            }
            else
            {
                status.Holder.Session.FlushMode = status.PreviousFlushMode;
            }
        }
    }

    /// <summary>Runs work on the thread's session (or a session of its own) for the generic template.</summary>
    public class HibernateTemplate
    {
        public HibernateTemplate(ISessionFactory sessionFactory)
        {
            SessionFactory = sessionFactory;
        }

        public ISessionFactory SessionFactory { get; set; }

        /// <summary>Whether a call outside a transaction may open a session of its own.</summary>
        public bool AllowCreate { get; set; } = true;

        public T Execute<T>(Func<ISession, T> action)
        {
            return Spring.Data.Generic.SessionCallbackExecutor.Execute(SessionFactory, AllowCreate, action);
        }

        /// <summary>Refuses writes on a read-only session (one whose flush mode is Manual).</summary>
        public void CheckWriteOperationAllowed(ISession session)
        {
            if (session.FlushMode == FlushMode.Manual)
            {
                throw new InvalidDataAccessApiUsageException(
                    "Write operations are not allowed in read-only mode (FlushMode.Manual): turn the session into FlushMode.Auto or remove 'ReadOnly' from the transaction definition.");
            }
        }

        /// <summary>
        /// Applies the template's query settings to a criteria; this stand-in's template holds none
        /// (no query cache, no result limit), so the criteria is left as it is.
        /// </summary>
        public void PrepareCriteria(ICriteria criteria)
        {
        }
    }

    public class HibernateObjectRetrievalFailureException : ObjectRetrievalFailureException
    {
        public HibernateObjectRetrievalFailureException(string message) : base(message)
        {
        }
    }
}

namespace Spring.Data.NHibernate.Support
{
    internal class SessionHolder
    {
        public SessionHolder(ISession session)
        {
            Session = session;
        }

        public ISession Session { get; }

        public ITransaction Transaction { get; set; }

        public bool RollbackOnly { get; set; }
    }
}

namespace Spring.Data
{
    /// <summary>The sessions bound to the current thread, one per session factory.</summary>
    internal static class TransactionSynchronizationManager
    {
        [ThreadStatic]
        private static Dictionary<ISessionFactory, SessionHolder> _resources;

        public static SessionHolder GetResource(ISessionFactory sessionFactory)
        {
            return _resources != null && _resources.TryGetValue(sessionFactory, out var holder) ? holder : null;
        }

        public static void BindResource(ISessionFactory sessionFactory, SessionHolder holder)
        {
            (_resources = _resources ?? new Dictionary<ISessionFactory, SessionHolder>()).Add(sessionFactory, holder);
        }

        public static void UnbindResource(ISessionFactory sessionFactory)
        {
            _resources?.Remove(sessionFactory);
        }
    }
}

namespace Spring.Data.Common
{
    /// <summary>MariaDB through MySql.Data with the InnoDB MySQL dialect that the project names (MySQL5InnoDBDialect in NHibernate 5), unless the settings say otherwise.</summary>
    internal static class DbProviderDefaults
    {
        public static IDictionary<string, string> Complete(IDictionary<string, string> properties)
        {
            var result = new Dictionary<string, string>(properties);
            if (!result.ContainsKey("dialect"))
            {
                result["dialect"] = "NHibernate.Dialect.MySQL5InnoDBDialect";
            }
            if (!result.ContainsKey("connection.driver_class"))
            {
                result["connection.driver_class"] = "NHibernate.Driver.MySqlDataDriver";
            }
            if (!result.ContainsKey("query.linq_provider_class"))
            {
                result["query.linq_provider_class"] = typeof(SessionHoldingQueryProvider).AssemblyQualifiedName;
            }
            return result;
        }
    }

    /// <summary>
    /// NHibernate's LINQ provider, holding its session strongly: a DAO's session outside a transaction has no
    /// other owner, and NHibernate's own provider keeps only a weak reference to it.
    /// </summary>
    public class SessionHoldingQueryProvider : global::NHibernate.Linq.DefaultQueryProvider
    {
        private readonly global::NHibernate.Engine.ISessionImplementor _session;

        public SessionHoldingQueryProvider(global::NHibernate.Engine.ISessionImplementor session)
            : this(session, null)
        {
        }

        public SessionHoldingQueryProvider(global::NHibernate.Engine.ISessionImplementor session, object collection)
            : base(session, collection)
        {
            _session = session;
        }

        protected SessionHoldingQueryProvider(global::NHibernate.Engine.ISessionImplementor session, object collection, global::NHibernate.Linq.NhQueryableOptions options)
            : base(session, collection, options)
        {
            _session = session;
        }

        public override global::NHibernate.Engine.ISessionImplementor Session => _session;

        protected override System.Linq.IQueryProvider CreateWithOptions(global::NHibernate.Linq.NhQueryableOptions options)
        {
            return new SessionHoldingQueryProvider(_session, Collection, options);
        }
    }
}

namespace Spring.Data.Generic
{
    internal static class SessionCallbackExecutor
    {
        /// <summary>
        /// Runs the action on the session bound to the thread; else, when allowed, on a new session
        /// that is flushed and closed afterwards.
        /// </summary>
        public static T Execute<T>(ISessionFactory sessionFactory, bool allowCreate, Func<ISession, T> action)
        {
            var holder = TransactionSynchronizationManager.GetResource(sessionFactory);
            if (holder != null)
            {
                return action(holder.Session);
            }
            if (!allowCreate)
            {
                throw new InvalidOperationException("No NHibernate session is bound to the thread, and this template may not open one.");
            }
            using (var session = sessionFactory.OpenSession())
            {
                var result = action(session);
                session.Flush();
                return result;
            }
        }

        public static ISession GetSession(ISessionFactory sessionFactory, bool allowCreate)
        {
            var holder = TransactionSynchronizationManager.GetResource(sessionFactory);
            if (holder != null)
            {
                return holder.Session;
            }
            if (!allowCreate)
            {
                throw new InvalidOperationException("No NHibernate session is bound to the thread, and this template may not open one.");
            }
            return sessionFactory.OpenSession();
        }
    }
}

namespace Spring.Data.NHibernate.Generic
{
    public interface IHibernateCallback<T>
    {
        T DoInHibernate(ISession session);
    }

    public interface IFindHibernateCallback<T>
    {
        IList<T> DoInHibernate(ISession session);
    }

    public class HibernateTemplate
    {
        public HibernateTemplate(ISessionFactory sessionFactory)
        {
            ClassicHibernateTemplate = new Spring.Data.NHibernate.HibernateTemplate(sessionFactory);
        }

        public Spring.Data.NHibernate.HibernateTemplate ClassicHibernateTemplate { get; }

        public ISessionFactory SessionFactory => ClassicHibernateTemplate.SessionFactory;

        /// <summary>The callback always gets the native session in this stand-in.</summary>
        public T Execute<T>(IHibernateCallback<T> action, bool exposeNativeSession)
        {
            return ClassicHibernateTemplate.Execute(action.DoInHibernate);
        }

        public IList<T> ExecuteFind<T>(IFindHibernateCallback<T> action, bool exposeNativeSession)
        {
            return ClassicHibernateTemplate.Execute(action.DoInHibernate);
        }

        public T Get<T>(object id)
        {
            return ClassicHibernateTemplate.Execute(session => session.Get<T>(id));
        }

        public T Load<T>(object id)
        {
            return ClassicHibernateTemplate.Execute(session => session.Load<T>(id));
        }

        public IList<T> LoadAll<T>()
        {
            return ClassicHibernateTemplate.Execute(session =>
            {
                var criteria = session.CreateCriteria(typeof(T));
                PrepareCriteria(criteria);
                return criteria.List<T>();
            });
        }

        public object Save(object entity)
        {
            return ClassicHibernateTemplate.Execute(session =>
            {
                ClassicHibernateTemplate.CheckWriteOperationAllowed(session);
                return session.Save(entity);
            });
        }

        public void Update(object entity)
        {
            Write(session => session.Update(entity));
        }

        public void SaveOrUpdate(object entity)
        {
            Write(session => session.SaveOrUpdate(entity));
        }

        public void Delete(object entity)
        {
            Write(session => session.Delete(entity));
        }

        public void PrepareCriteria(ICriteria criteria)
        {
            ClassicHibernateTemplate.PrepareCriteria(criteria);
        }

        private void Write(Action<ISession> action)
        {
            ClassicHibernateTemplate.Execute(session =>
            {
                ClassicHibernateTemplate.CheckWriteOperationAllowed(session);
                action(session);
                return true;
            });
        }
    }
}

namespace Spring.Data.NHibernate.Generic.Support
{
    using Spring.Data.NHibernate.Generic;

    /// <summary>Base of the DAOs: the session factory the context sets, the template over it and the thread's session.</summary>
    public abstract class HibernateDaoSupport
    {
        public ISessionFactory SessionFactory
        {
            get => HibernateTemplate?.SessionFactory;
            set => HibernateTemplate = value == null ? null : new HibernateTemplate(value);
        }

        public HibernateTemplate HibernateTemplate { get; set; }

        /// <summary>The session of the running transaction; outside one, a new session that the caller owns.</summary>
        protected ISession Session => Spring.Data.Generic.SessionCallbackExecutor.GetSession(SessionFactory, HibernateTemplate.ClassicHibernateTemplate.AllowCreate);
    }
}
