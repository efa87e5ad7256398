/*
 * Wraps one user's list of Account objects in an UpdateBagWithDefault and ties each account added
 * later to that user by stamping the bag's UserId onto it.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using System.Runtime.CompilerServices;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    [Serializable]
    public class UserAccount : UpdateBagWithDefault<Account>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Guid _userId;

        public static readonly string OutlookSyncEmailAddress = "IDP Sync Engine";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserAccount(Guid userId, IList<Account> emailAccounts) : base(emailAccounts)
        {
            UserId = userId;
        }

        public Guid UserId 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _userId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _userId = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Guid Add(Account emailAccount)
        {
            // Overwrites any UserId the account already had before handing it to the base Add, and
            // returns that call's Guid. A null account throws NullReferenceException at this line.
            emailAccount.UserId = UserId;
            return base.Add(emailAccount);
        }
    }
}
