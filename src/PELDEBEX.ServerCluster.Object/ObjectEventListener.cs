/*
 * NHibernate listener that stamps a Timestamp before inserts and updates and raises Changed after
 * inserts, updates and deletes. Before a write, unless the session is in replication mode, the
 * same UTC time is written to the entity and to the persister's state array, since that array
 * holds the values NHibernate writes. After a write, IObjectBase entities inside an active
 * transaction get an AfterCommitNotifier on the session's action queue, so Changed is raised only
 * once the commit succeeds. Outside a transaction, Changed is raised at once. Subclasses customise
 * the work through the protected virtual hooks.
 */
using System;
using NHibernate;
using NHibernate.Action;
using NHibernate.Event;
using NHibernate.Impl;
using NHibernate.Persister.Entity;
using NHibernate.Type;
using Spring.Data.NHibernate;
using PELDEBEX.Utils.Common;
using System.Collections;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// 自定义的 <see cref="IObjectEventListener"/> 实现。
    /// </summary>
    public partial class ObjectEventListener : IPostInsertEventListener, IPostUpdateEventListener, IPostDeleteEventListener,
        IPreInsertEventListener, IPreUpdateEventListener, IPreDeleteEventListener, IPostLoadEventListener, IObjectEventListener
    {
        /// <summary>
        /// 日期服务。
        /// </summary>
        protected IDateTime m_dateTime;

        /// <summary>
        /// Raised with this listener as sender, both for immediate and for deferred notifications.
        /// </summary>
        public event EventHandler<ChangedEventArgs> Changed;
        protected virtual void OnChanged(ChangedEventArgs changedEventArgs)
        {
            var changed = this.Changed;
            if (changed != null)
            {
                changed(this, changedEventArgs);
            }
        }   
        
        
        
        /// <summary>
        /// 监听器类型。
        /// </summary>
        public EventListenerType ListenerType { get; set; } 

        /// <summary>
        /// 初始化。
        /// </summary>
        /// <param name="dateTime">日期服务。</param>
        public ObjectEventListener(IDateTime dateTime)
        {
            this.m_dateTime = dateTime;
        }        
        #region IPreUpdateEventListener 成员

        public bool OnPreInsert(PreInsertEvent @event)
        {
            return this.PreInsert(@event);
        }
        public bool OnPreUpdate(PreUpdateEvent @event)
        {
            return this.PreUpdate(@event);
        }
        public bool OnPreDelete(PreDeleteEvent @event)
        {
            return this.PreDelete(@event);
        }

        #endregion

        #region IPostUpdateEventListener 成员
        public void OnPostInsert(PostInsertEvent @event)
        {
            PostInsert(@event);
        }
        public void OnPostUpdate(PostUpdateEvent @event)
        {
            PostUpdate(@event);
        }
        public void OnPostDelete(PostDeleteEvent @event)
        {
            PostDelete(@event);
        }
        /// <summary>
        /// 事件前。
        /// </summary>
        /// <param name="event"></param>
        /// <returns>true=不允许修改。</returns>
        protected virtual bool PreInsert(PreInsertEvent @event)
        {
            if (@event.Session.RepliciationMode())
            {
                // Replicated rows keep the Timestamp they arrived with.
                return false;
            }
            return this.PreInsertAndPreUpdate(@event.Entity, @event.Persister, @event.State);
        }
        /// <summary>
        /// 事件前。
        /// </summary>
        /// <param name="event"></param>
        /// <returns>true=不允许修改。</returns>
        protected virtual bool PreUpdate(PreUpdateEvent @event)
        {
            if (@event.Session.RepliciationMode())
            {
                return false;
            }
            return this.PreInsertAndPreUpdate(@event.Entity, @event.Persister, @event.State);
        }

        protected virtual bool PreDelete(PreDeleteEvent @event)
        {
            // Returning false never vetoes a delete.
            return false;
        }

        #endregion

        #region IPostUpdateEventListener 成员

        protected virtual void PostInsert(PostInsertEvent @event)
        {
            var obj = @event.Entity as IObjectBase;
            this.PostInsertAndPostUpdateAndPostDelete(@event, obj, OperationType.Insert);
        }
        protected virtual void PostUpdate(PostUpdateEvent @event)
        {
            var obj = @event.Entity as IObjectBase;
            this.PostInsertAndPostUpdateAndPostDelete(@event, obj, OperationType.Update);
        }
        protected virtual void PostDelete(PostDeleteEvent @event)
        {
            var obj = @event.Entity as IObjectBase;
            this.PostInsertAndPostUpdateAndPostDelete(@event, obj, OperationType.Delete);
        }

        #endregion

        #region IPostLoadEventListener 成员

        public void OnPostLoad(PostLoadEvent @event)
        {
            PostLoad(@event);
        }

        protected virtual void PostLoad(PostLoadEvent @event)
        {
        }

        #endregion
       
        bool PreInsertAndPreUpdate(object o, IEntityPersister persister, object[] state)
        {
            var obj = o as IObjectBase;
            if (obj != null)
            {
                // One value is used for both the entity and the state array so the two agree.
                DateTime now = m_dateTime.UtcNowTrimed;
                obj.Timestamp = now;
                SetTimeStampState(persister, state, now);
            }
            else
            {
                // Covers entities held as dictionaries, whose Timestamp is a map entry rather than
                // a property.
                IDictionary<string, object> lazyData = o as IDictionary<string, object>;
                if (lazyData != null)
                {
                    DateTime now = m_dateTime.UtcNowTrimed;
                    lazyData["Timestamp"] = now;
                    SetTimeStampState(persister, state, now);
                }
            }
            // False lets NHibernate go on with the write; true would veto it.
            return false;
        }        
        
        protected static void SetTimeStampState(IEntityPersister persister, object[] state, DateTime timeStamp)
        {
            SetState(persister, state, "Timestamp", timeStamp);
        }

        protected static void SetState(IEntityPersister persister, object[] state, string propertyName, object value)
        {
            // PropertyNames lines up index by index with the state array. For example, names
            // ["Name","Timestamp"] give index 1, and a persister without that property leaves the
            // state untouched.
            int index = Array.IndexOf(persister.PropertyNames, propertyName);
            if (index == -1)
            {
                return;
            }
            state[index] = value;
        }

        void PostInsertAndPostUpdateAndPostDelete(AbstractPostDatabaseOperationEvent e, IObjectBase obj, OperationType operationType)
        {
            // Entities that are not IObjectBase raise no Changed event.
            if (obj != null)
            {
                var eventArgs = new ChangedEventArgs(operationType, obj);
                // 只有在事务中才（接受）监听 NHibernate 操作。以去掉 Initialize.Lazy 等基础操作的监听。
                if (IsTransactionActive(e))
                {
                    // 把事件触发推迟到 transaction commit 完成之后进行。
                    var notifier = new AfterCommitNotifier(eventArgs);
                    notifier.AddChangedHandler(this.HandleChanged);
                    // NHibernate calls the registered delegate after the transaction completes and
                    // passes a success flag.
                    e.Session.ActionQueue.RegisterProcess(notifier.GetCompletionDelegate());
                }
                else
                {
                    this.OnChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// Re-raises through OnChanged, so subscribers see the listener as sender rather than the
        /// notifier.
        /// </summary>
        void HandleChanged(object sender, ChangedEventArgs e)
        {
            this.OnChanged(e);
        }

        #region utilities

        bool IsTransactionActive(AbstractEvent e)
        {
            // Reads the transaction state through the concrete SessionImpl of the event's session.
            return ((SessionImpl)e.Session).Transaction.IsActive;
        }
        #endregion

        /// <summary>
        /// 在事务提交成功后触发 Changed 事件。
        /// </summary>
        sealed class AfterCommitNotifier
        {
            private readonly ChangedEventArgs m_changedEventArgs;
            private readonly AfterTransactionCompletionProcessDelegate m_completionDelegate;
            private EventHandler<ChangedEventArgs> m_changed;

            public AfterCommitNotifier(ChangedEventArgs changedEventArgs)
            {
                m_changedEventArgs = changedEventArgs;
                // The delegate is created once, so GetCompletionDelegate always hands out the same
                // instance.
                m_completionDelegate = new AfterTransactionCompletionProcessDelegate(this.OnTransactionCompleted);
            }

            public AfterTransactionCompletionProcessDelegate GetCompletionDelegate()
            {
                return m_completionDelegate;
            }

            public void AddChangedHandler(EventHandler<ChangedEventArgs> handler)
            {
                m_changed += handler;
            }

            public void RemoveChangedHandler(EventHandler<ChangedEventArgs> handler)
            {
                m_changed -= handler;
            }

            void OnTransactionCompleted(bool success)
            {
                // A rolled-back transaction raises nothing, so listeners never see changes that
                // were not committed.
                if (success)
                {
                    RaiseChanged(m_changedEventArgs);
                }
            }

            void RaiseChanged(ChangedEventArgs changedEventArgs)
            {
                // The handler list is cleared after the first raise, so a repeated callback raises
                // nothing.
                var changed = m_changed;
                if (changed != null)
                {
                    changed(this, changedEventArgs);
                }
                // 只需要激活一次。
                m_changed = null;
            }
        }
    }
 
}
