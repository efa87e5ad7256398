/*
 * Stores per-email sync state for the Microsoft 365 source. The generic base pairs a Guid-keyed
 * JalneLix header with a string-keyed Microsoft365 header, and this class adds a UserName.
 * Equality first applies the base comparison and then also requires equal UserName. The hash code
 * folds UserName into the base hash, so equal states hash alike. Every == and != overload ends in
 * these Equals methods, so operators compare values rather than references.
 */
using System;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    [Serializable]
    [Item("Microsoft365EmailSyncEntityState",false)]
    public class Microsoft365EmailSyncEntityState : DefaultSyncEntityState<Guid, JalneLixEmailHeader, string, Microsoft365EmailHeader>
    {
        #region Public Properties

        [Field("UserName")]
        public string UserName { get; set; }

        #endregion

        #region Public Methods

        public bool Equals(Microsoft365EmailSyncEntityState other)
        {
            if (!base.Equals(other))
                return false;

            if (!EquatableUtils.IsObjectEqual(UserName, other.UserName))
                return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;

            if (ReferenceEquals(this, obj)) return true;

            // This exact type check means an instance of a subclass never equals this type, even
            // with the same fields, which keeps Equals symmetric.
            if (obj.GetType() != GetType()) return false;

            return Equals((Microsoft365EmailSyncEntityState)obj);
        }

        public static bool operator ==(
            Microsoft365EmailSyncEntityState obj1, Microsoft365EmailSyncEntityState obj2)
        {
            // Two nulls, or the same instance, compare equal, and exactly one null compares
            // unequal; only then is the value comparison run.
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(
            Microsoft365EmailSyncEntityState obj1, Microsoft365EmailSyncEntityState obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// These mixed overloads let comparison against an object-typed value use value equality;
        /// Equals(object) returns false for any other runtime type.
        /// </summary>
        public static bool operator ==(Microsoft365EmailSyncEntityState obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Microsoft365EmailSyncEntityState obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Microsoft365EmailSyncEntityState obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;

            // Equals is called on obj2 because it is the operand typed as this class.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Microsoft365EmailSyncEntityState obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            var hashCode = base.GetHashCode();

            // UserName is combined into the running base hash, which matches its role in Equals.
            hashCode = EquatableUtils.GetObjectHashCode(UserName, hashCode);

            return hashCode;
        }

        #endregion
    }
}
