/*
 * Holds the stored sync state that pairs a JalneLix contact header, keyed by Guid, with a
 * Microsoft 365 contact header, keyed by string, and records the mailbox user name that scopes it.
 * It also defines the per-run sync info, which pairs the two header-info objects with an account
 * version. Equality and hashing extend the base state with UserName, and all six operators route
 * into the same Equals, so == and Equals agree.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    [Serializable]
    [ItemAttribute("Microsoft365ContactSyncEntityState", false, new string[] { })]
    public class Microsoft365ContactSyncEntityState :
        DefaultSyncEntityState<
            Guid,
            JalneLixContactHeader,
            string,
            Microsoft365ContactHeader>
    {
        #region Private Members

        // The FieldAttribute for this value sits on the UserName property rather than on this
        // field. Equals, GetHashCode and the entity-state service's filter all read it through
        // that property.
        private string userName;

        [FieldAttribute("JalneLixHeaderEmailAddresses")]
        private string m_jalneLixHeaderEmailAddresses;

        [FieldAttribute("ExternalHeaderEmailAddresses")]
        private string m_externalHeaderEmailAddresses;

        #endregion


        #region Properties

        [FieldAttribute("UserName")]
        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }

        #endregion


        #region Methods

        // Two states are equal only when the base comparison passes and
        // EquatableUtils.IsObjectEqual reports matching UserName values. The base check runs
        // first, so a mismatch there returns early.
        public bool Equals(Microsoft365ContactSyncEntityState other)
        {
            if (!base.Equals(other))
                return false;

            return EquatableUtils.IsObjectEqual(this.UserName, other.UserName);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj is null) return false;
            // This is an exact runtime-type check, so an instance of a derived class never equals
            // a plain one, even when every compared value matches.
            if (obj.GetType() != this.GetType()) return false;
            return this.Equals((Microsoft365ContactSyncEntityState)obj);
        }

        public static bool operator ==(Microsoft365ContactSyncEntityState obj1, Microsoft365ContactSyncEntityState obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Microsoft365ContactSyncEntityState obj1, Microsoft365ContactSyncEntityState obj2)
        {
            return !(obj1 == obj2);
        }

        // The mixed overloads with object forward to Equals(object). Comparing with any other
        // type, such as a string, therefore returns false at the GetType check instead of
        // throwing.
        public static bool operator ==(Microsoft365ContactSyncEntityState obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Microsoft365ContactSyncEntityState obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        // The arguments are swapped so that the typed operand's Equals always does the comparison.
        public static bool operator ==(object obj1, Microsoft365ContactSyncEntityState obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Microsoft365ContactSyncEntityState obj2)
        {
            return !(obj1 == obj2);
        }

        // Seeds the result with the base hash and folds in UserName, which are the same values
        // Equals compares, so equal states hash alike.
        public override int GetHashCode()
        {
            var result = base.GetHashCode();
            result = EquatableUtils.GetObjectHashCode(this.UserName, result);
            return result;
        }

        #endregion
    }

    [Serializable]
    public class Microsoft365ContactSyncHeaderInfo
    {
        #region Properties

        public string DeltaLink { get; set; }

        #endregion
    }

    [Serializable]
    public class Microsoft365ContactSyncInfo : DefaultSyncInfo<JalneLixContactSyncHeaderInfo, Microsoft365ContactSyncHeaderInfo>
    {
        #region Private Members

        private int accountVersion;

        #endregion


        #region Constructors

        /// <summary>
        /// Creates both header-info objects up front, so a freshly built instance never has a null
        /// JalneLixSyncHeaderInfo or ExternalSyncHeaderInfo.
        /// </summary>
        public Microsoft365ContactSyncInfo()
        {
            this.JalneLixSyncHeaderInfo = new JalneLixContactSyncHeaderInfo();
            this.ExternalSyncHeaderInfo = new Microsoft365ContactSyncHeaderInfo();
        }

        #endregion


        #region Properties

        /// <summary>
        /// Defaults to 0 on a new instance, and nothing in this class changes it.
        /// </summary>
        public int AccountVersion
        {
            get { return this.accountVersion; }
            set { this.accountVersion = value; }
        }

        #endregion
    }
}
