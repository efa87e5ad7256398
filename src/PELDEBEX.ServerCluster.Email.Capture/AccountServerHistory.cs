/*
 * Models a history entry for a mail server's settings. It inherits every AccountServer setting and
 * adds OriginalId and Operation as serialized data members. Equality is layered on the base: the
 * typed Equals requires the base comparison to pass and then matches the two added fields. The
 * object override and the operator overloads all end in that typed check. GetHashCode mixes the
 * same two fields into the inherited hash, so entries that compare equal also hash alike.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    [Serializable]
    [DataContract]
    public class AccountServerHistory : AccountServer, IHistoryBase
    {
        /// <summary>
        /// Hidden from the debugger so that only the properties show when inspecting an entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid _originalId;

        [DataMember]
        public Guid OriginalId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _originalId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _originalId = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AccessOperation _operation;

        [DataMember]
        public AccessOperation Operation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _operation;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _operation = value;
        }

        #region IClone<AccountServerHistory> Members

        /// <summary>
        /// Returns the inherited clone typed as AccountServerHistory. The cast throws
        /// InvalidCastException unless the base clone produces an instance of this runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new AccountServerHistory Clone()
        {
            return (AccountServerHistory)base.Clone();
        }

        #endregion

        #region IEquatable<AccountServerHistory> Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(AccountServerHistory other)
        {
            // OriginalId and Operation are compared only when the base comparison has already
            // returned true, so other's added fields are not read otherwise.
            bool res = base.Equals(other);

            return res ? OriginalId == other.OriginalId && Operation == other.Operation : false;
        }

        #endregion

        #region Object overrides

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            AccountServerHistory other;

            if (object.ReferenceEquals(obj, this)) { return true; }
            if (object.ReferenceEquals(obj, null)) { return false; }
            // Compares runtime types exactly, so a plain AccountServer or a further-derived entry
            // never equals this instance.
            if (obj.GetType() != this.GetType()) { return false; }

            other = (AccountServerHistory)obj;
            return Equals(other);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(AccountServerHistory obj1, AccountServerHistory obj2)
        {
            // Same-instance and both-null cases return true here. One null then returns false,
            // which guarantees obj1 is non-null when Equals runs.
            if (object.ReferenceEquals(obj1, obj2)) { return true; }
            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null)) { return false; }
            return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(AccountServerHistory obj1, AccountServerHistory obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(AccountServerHistory obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2)) { return true; }
            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null)) { return false; }
            return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(AccountServerHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(object obj1, AccountServerHistory obj2)
        {
            if (object.ReferenceEquals(obj1, obj2)) { return true; }
            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null)) { return false; }
            // The call is reversed so it runs on the AccountServerHistory operand. That instance's
            // Equals(object) override then applies the exact-type check to obj1.
            return obj2.Equals(obj1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(object obj1, AccountServerHistory obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            // With base hash 3, id hash 4 and operation hash 2, the steps give 3*397=1191, then
            // 1191^4=1187, then 1187*397=471239, then 471239^2=471237. Products that exceed int
            // range wrap in an unchecked context.
            hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
            hashCode = (hashCode * 397) ^ Operation.GetHashCode();
            return hashCode;
        }

        #endregion 
    }
}
