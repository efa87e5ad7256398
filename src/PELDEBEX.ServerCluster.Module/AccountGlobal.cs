/*
 * Keeps the process-wide account set in one static UpdateBag behind a lock, and provides typed
 * lookups over it. Setting Accounts raises AccountChanged. The static constructor subscribes a
 * handler to that event which rebuilds EmailAddressItems from the new set. GetEmailAddresses
 * flattens the email-capable accounts into EmailAddressItem records that can be shown or picked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class AccountGlobal
    {
        /// <summary>
        /// Lock object that guards every read and write of _accounts made through the Accounts
        /// property.
        /// </summary>
        private static readonly object syncAccounts = new object();
        private static UpdateBag<AccountBase> _accounts;
        /// <summary>
        /// A public static field; because the static constructor adds the rebuild handler first,
        /// assigning to it with = instead of += would drop that handler.
        /// </summary>
        public static EventHandler<EventArgs> AccountChanged;

        static AccountGlobal()
        {
            AccountChanged += OnAccountChanged;
        }

        public static UpdateBag<AccountBase> Accounts
        {
            get
            {
                // Only the reference read is locked; callers then enumerate the returned bag
                // outside the lock.
                using (TimedLock lk = TimedLock.Lock(syncAccounts))
                {
                    return _accounts;
                }
            }
            set
            {
                using (TimedLock lk = TimedLock.Lock(syncAccounts))
                {
                    // The event is raised while syncAccounts is still held, so subscribers run
                    // inside the lock; the built-in handler reads Accounts.ItemList, so the value
                    // assigned here must be non-null.
                    _accounts = value;

                    OnAccountChanged();
                }
            }
        }

        public static OutlookAccount OutlookSyncAccount
        {
            get
            {
                // Only the first account with the Outlook type is considered; the result is null
                // if there are no accounts, if none has that type, or if that first match is not
                // an OutlookAccount.
                var ret = Accounts?.FirstOrDefault(m => m.Type == AccountType.Outlook);

                return ret as OutlookAccount;
            }
        }

        public static QuickBooksDesktopAccount QuickBooksDesktopAccount
        {
            get
            {
                var ret = Accounts?.FirstOrDefault(m => m.Type == AccountType.QuickBooksDesktop);

                return ret as QuickBooksDesktopAccount;
            }
        }

        public static QuickBooksOnlineAccount QuickBooksOnlineAccount
        {
            get
            {
                var ret = Accounts?.FirstOrDefault(m => m.Type == AccountType.QuickBooksOnline);

                return ret as QuickBooksOnlineAccount;
            }
        }

        public static IList<EmailAddressItem> EmailAddressItems
        {
            get;
            private set;
        }

        /// <summary>
        /// Ignores sender and the event args; it always rebuilds the email list from the current
        /// Accounts.
        /// </summary>
        private static void OnAccountChanged(object sender, EventArgs e)
        {
            EmailAddressItems = GetEmailAddresses(Accounts.ItemList);
        }

        /// <summary>
        /// Raises the event with a null sender and empty args; the setter calls it after storing
        /// the new bag.
        /// </summary>
        private static void OnAccountChanged()
        {
            AccountChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Walks the accounts in order and makes one item for each EmailAccount,
        /// Microsoft365Account or GoogleAccount, skipping every other type; an empty input gives an
        /// empty list. Only EmailAccount copies IsBulkEmailAccount, so the other two types leave it
        /// false. Each matched account's SignatureServerFile is dereferenced, so it must be
        /// non-null.
        /// </summary>
        public static IList<EmailAddressItem> GetEmailAddresses(IEnumerable<AccountBase> accounts)
        {
            var emailAddresses = new List<EmailAddressItem>();

            foreach (var account in accounts)
            {
                if (account is EmailAccount emailAccount)
                {
                    var item = new EmailAddressItem
                    {
                        Address = emailAccount.EmailAddress,
                        IsBulkEmailAccount = emailAccount.IsBulkEmailAccount,
                        IsDefault = emailAccount.IsDefault,
                        Name = emailAccount.FullName,
                        SignatureFileFullName = emailAccount.SignatureServerFile.FileFullPath
                    };
                    emailAddresses.Add(item);
                }
                else if (account is Microsoft365Account emailAccountSyncByMicrosoft365)
                {
                    var item = new EmailAddressItem
                    {
                        Address = emailAccountSyncByMicrosoft365.EmailAddress,
                        IsDefault = emailAccountSyncByMicrosoft365.IsDefault,
                        Name = emailAccountSyncByMicrosoft365.FullName,
                        SignatureFileFullName = emailAccountSyncByMicrosoft365.SignatureServerFile.FileFullPath
                    };
                    emailAddresses.Add(item);
                }
                else if (account is GoogleAccount emailAccountSyncByGoogle)
                {
                    var item = new EmailAddressItem
                    {
                        Address = emailAccountSyncByGoogle.EmailAddress,
                        IsDefault = emailAccountSyncByGoogle.IsDefault,
                        Name = emailAccountSyncByGoogle.FullName,
                        SignatureFileFullName = emailAccountSyncByGoogle.SignatureServerFile.FileFullPath
                    };
                    emailAddresses.Add(item);
                }
            }

            return emailAddresses;
        }
    }

    /// <summary>
    /// Extends an address item with a Timestamp.
    /// </summary>
    public class EmailAddressCacheItem : EmailAddressItem
    {
        public DateTime Timestamp
        {
            get;
            set;
        }
    }

    public class EmailAddressItem
    {
        public string Name
        {
            get;
            set;
        }

        public string Address
        {
            get;
            set;
        }

        public bool IsDefault
        {
            get;
            set;
        }

        public bool IsBulkEmailAccount
        {
            get;
            set;
        }

        public string SignatureFileFullName
        {
            get;
            set;
        }

        public override string ToString()
        {
            if (Name != null && Name.Trim().Length > 0)
                return Name.Trim() + " <" + Address + ">";
            else
                return Address;
        }
    }
}
