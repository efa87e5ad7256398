/*
 * Wraps an IAccountService and raises change notifications after its writes. Save, Update and both
 * Delete overloads call the wrapped service first, then hand the account to OnCreated. For email,
 * Google or Microsoft 365 accounts only, OnCreated fires BufferedEvent and calls OnChanged on the
 * message service. Reads pass straight through. Because notification follows the call, a write
 * that throws sends no notification.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class AccountServiceProxy : ObjectServiceProxy<AccountBase, IAccountService, IObjectMessageService>, IAccountService, IBufferedEventSource
    {
        private EventHandler m_bufferedEvent;

        public AccountServiceProxy(IAccountService accountService, IObjectMessageService objectMessageService)
            : base(accountService, objectMessageService)
        {
        }

        public override AccountBase Save(AccountBase account)
        {
            AccountBase created = m_objectService.Save(account);
            // The notification uses the account passed in, not the returned one; Update does the
            // same.
            OnCreated(account);
            return created;
        }

        public override AccountBase Update(AccountBase account)
        {
            AccountBase updated = m_objectService.Update(account);
            OnCreated(account);
            return updated;
        }

        public override void Delete(Guid id)
        {
            // The account is loaded before the delete so OnCreated still has an object whose type
            // it can check. If Get returns null, OnCreated sees null and sends nothing.
            AccountBase deleted = m_objectService.Get(id);
            m_objectService.Delete(id);
            OnCreated(deleted);
        }

        public override void Delete(AccountBase account)
        {
            m_objectService.Delete(account);
            OnCreated(account);
        }

        public IList<AccountBase> LoadAll(Guid userId, bool isIncludeDisabled)
        {
            return m_objectService.LoadAll(userId, isIncludeDisabled);
        }

        public IList<TAccount> LoadAll<TAccount>(bool isIncludeDisabled) where TAccount : AccountBase
        {
            return m_objectService.LoadAll<TAccount>(isIncludeDisabled);
        }

        public IList<EmailAccount> LoadAllImapAndPopAccounts()
        {
            return m_objectService.LoadAllImapAndPopAccounts();
        }

        public bool HasAccount<TAccount>() where TAccount : AccountBase
        {
            return m_objectService.HasAccount<TAccount>();
        }

        private void OnCreated(AccountBase account)
        {
            // Accounts outside these three type hierarchies change with no event and no OnChanged.
            // The handler is copied to a local so that a concurrent unsubscribe between the null
            // check and the call cannot throw.
            if (account is EmailAccount || account is GoogleAccount || account is Microsoft365Account)
            {
                // Notify AccountMessageService I changed.
                EventHandler bufferedEvent = m_bufferedEvent;
                if (bufferedEvent != null)
                    bufferedEvent(this, EventArgs.Empty);

                // Notify account aggregate I changed.
                m_objectMessageService.OnChanged();
            }
        }

        #region IBufferedEventSource Members
        public event EventHandler BufferedEvent
        {
            add
            {
                EventHandler bufferedEventHandler;
                do
                {
                    bufferedEventHandler = m_bufferedEvent;
                    EventHandler newBufferedEventHandler = (EventHandler)Delegate.Combine(bufferedEventHandler, value);
                    // This is the same lock-free subscription as in AccountMessageService. The
                    // swap is retried until the field still holds the value it was read from, so
                    // concurrent add and remove calls are not lost.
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
