// Stand-in for Spring.NET's declarative transactions (Spring.Data: Spring.Transaction,
// Spring.Transaction.Interceptor; Spring.Context.Attributes and Spring.Data.Core hold this
// stand-in's internal pieces): [Transaction] / [Transactional] mark the methods that the context's
// proxies run in a real transaction of the transaction manager, committed when the method
// returns and rolled back when it throws; an inner transactional call joins the outer one.
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Castle.DynamicProxy;
using Spring.Context.Attributes;

namespace Spring.Transaction
{
    public interface ITransactionStatus
    {
        bool IsNewTransaction { get; }

        bool RollbackOnly { get; }

        void SetRollbackOnly();
    }

    public interface IPlatformTransactionManager
    {
        /// <summary>Begins a transaction, or joins the one already running on this thread.</summary>
        ITransactionStatus GetTransaction(Spring.Transaction.Interceptor.TransactionAttribute definition);

        void Commit(ITransactionStatus status);

        void Rollback(ITransactionStatus status);
    }
}

namespace Spring.Transaction.Interceptor
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class | AttributeTargets.Interface, Inherited = true)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute()
        {
        }

        public TransactionAttribute(IsolationLevel isolationLevel)
        {
            IsolationLevel = isolationLevel;
        }

        /// <summary>Unspecified leaves the database's own level.</summary>
        public IsolationLevel IsolationLevel { get; set; } = IsolationLevel.Unspecified;

        /// <summary>A read-only transaction never flushes, and the templates refuse writes in it.</summary>
        public bool ReadOnly { get; set; }
    }

    /// <summary>On a class: every method of its interfaces runs in a transaction.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class TransactionalAttribute : TransactionAttribute
    {
    }

    /// <summary>Runs each [Transaction] method of the proxied object inside a transaction of the manager.</summary>
    public class TransactionInterceptor : IInterceptor
    {
        public IPlatformTransactionManager TransactionManager { get; set; }

        public void Intercept(IInvocation invocation)
        {
            var attribute = TransactionAttributeSource.Find(invocation.MethodInvocationTarget ?? invocation.Method, invocation.TargetType);
            if (attribute == null)
            {
                invocation.Proceed();
                return;
            }
            var status = TransactionManager.GetTransaction(attribute);
            try
            {
                invocation.Proceed();
            }
            catch
            {
                TransactionManager.Rollback(status);
                throw;
            }
            TransactionManager.Commit(status);
        }
    }
}

namespace Spring.Context.Attributes
{
    using Spring.Transaction.Interceptor;

    internal static class TransactionAttributeSource
    {
        /// <summary>The method's own [Transaction], else its class's [Transactional]; null when neither.</summary>
        public static TransactionAttribute Find(MethodInfo method, Type targetType)
        {
            return method.GetCustomAttributes(typeof(TransactionAttribute), true).OfType<TransactionAttribute>().FirstOrDefault()
                ?? (targetType ?? method.DeclaringType)?.GetCustomAttributes(typeof(TransactionalAttribute), true).OfType<TransactionAttribute>().FirstOrDefault();
        }

        public static bool IsTransactional(Type type)
        {
            return type.GetCustomAttributes(typeof(TransactionalAttribute), true).Any()
                || type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .Any(m => m.GetCustomAttributes(typeof(TransactionAttribute), true).Any());
        }
    }
}

namespace Spring.Data.Core
{
    using global::NHibernate;
    using Spring.Transaction;

    internal class TransactionStatus : ITransactionStatus
    {
        public TransactionStatus(bool isNewTransaction, bool isNewSession, FlushMode previousFlushMode, Spring.Data.NHibernate.Support.SessionHolder holder)
        {
            IsNewTransaction = isNewTransaction;
            IsNewSession = isNewSession;
            PreviousFlushMode = previousFlushMode;
            Holder = holder;
        }

        public bool IsNewTransaction { get; }

        public bool IsNewSession { get; }

        public FlushMode PreviousFlushMode { get; }

        public Spring.Data.NHibernate.Support.SessionHolder Holder { get; }

        public bool RollbackOnly => Holder.RollbackOnly;

        public void SetRollbackOnly() => Holder.RollbackOnly = true;
    }
}
