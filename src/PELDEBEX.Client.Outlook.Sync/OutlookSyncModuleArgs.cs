/*
 * Plain event argument classes with settable properties and no logic. There are four account-sync
 * argument types under the default module namespace and two e-mail removal types under the e-mail
 * action namespace, where the list form wraps several single removals.
 */
namespace PELDEBEX.Client.Framework.Default.EventArgs
{
    // The account-sync events that the Outlook sync raises on the default module.

    public class AccountSyncStartArgs : System.EventArgs
    {
        public string Message { get; set; }
    }

    public class AccountSyncProgressArgs : System.EventArgs
    {
        public int Total { get; set; }
        public int Current { get; set; }
        public string Message { get; set; }
    }

    public class AccountSyncDoneArgs : System.EventArgs
    {
        public string Message { get; set; }
    }

    public class AccountSyncExceptionArgs : System.EventArgs
    {
        public string Message { get; set; }
    }
}

namespace PELDEBEX.Client.Framework.Email.Action.EventArgs
{
    using System;
    using System.Collections.Generic;

    /// <summary>The e-mail to remove by the e-mail module's RemoveEmail action.</summary>
    public class RemoveEmailEventArgs : System.EventArgs
    {
        public Guid EmailItemId { get; set; }
    }

    public class RemoveEmailEventArgsList : System.EventArgs
    {
        /// <summary>
        /// The given list is stored by reference, so later changes the caller makes to it show
        /// through Items.
        /// </summary>
        public RemoveEmailEventArgsList(IList<RemoveEmailEventArgs> items)
        {
            Items = items;
        }

        public IList<RemoveEmailEventArgs> Items { get; }
    }
}
