/*
 * Message service for account objects that tags its messages with MessageType.Account. Each time
 * OnChanged runs, it does the base handling first and then raises BufferedEvent to any
 * subscribers. Subscriptions live in one delegate field that is updated without locks: add and
 * remove retry a compare-and-swap until no other thread has changed the field in between.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class AccountMessageService : PELDEBEX.ServerCluster.Entity.ObjectMessageService, IBufferedEventSource
    {
        private EventHandler m_bufferedEvent;

        public AccountMessageService(IPermissionService permissionService)
            : base(permissionService)
        {
        }

        protected override MessageType MessageType
        {
            get { return MessageType.Account; }
        }

        #region IBufferedEventSource Members

        public override void OnChanged()
        {
            base.OnChanged();

            // Notify AggregateAccountService I changed.
            EventHandler bufferedEvent = m_bufferedEvent;
            // The field is copied to a local first, so a concurrent remove that nulls it between
            // the check and the call cannot cause a NullReferenceException.
            if (bufferedEvent != null)
                bufferedEvent(this, EventArgs.Empty);
        }

        public event EventHandler BufferedEvent
        {
            add
            {
                EventHandler bufferedEventHandler;
                do
                {
                    bufferedEventHandler = m_bufferedEvent;
                    EventHandler newBufferedEventHandler = (EventHandler)Delegate.Combine(bufferedEventHandler, value);
                    // If another thread replaced the field after it was read, CompareExchange
                    // returns that newer value and the check fails. The loop then rebuilds the
                    // delegate from the current value, so no subscription is lost.
                    if (System.Threading.Interlocked.CompareExchange(ref m_bufferedEvent, newBufferedEventHandler, bufferedEventHandler) == bufferedEventHandler)
                        break;
                }
                while (true);
            }

            remove
            {
                EventHandler bufferedEventHandler;
                do
                {
                    bufferedEventHandler = m_bufferedEvent;
                    EventHandler newBufferedEventHandler = (EventHandler)Delegate.Remove(bufferedEventHandler, value);
                    if (System.Threading.Interlocked.CompareExchange(ref m_bufferedEvent, newBufferedEventHandler, bufferedEventHandler) == bufferedEventHandler)
                        break;
                }
                while (true);
            }
        }

        #endregion
    }
}
