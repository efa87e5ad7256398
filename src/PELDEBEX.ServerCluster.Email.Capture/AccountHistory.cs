/*
 * Models a history entry for an account. It inherits every Account member and adds OriginalId and
 * Operation, both serialized as data members. The typed Equals runs the base comparison first and
 * then compares the two added fields. The object override and all six operators route into that
 * typed check. GetHashCode folds the same two fields into the base hash, so equal entries hash
 * alike as long as the base Equals and GetHashCode agree.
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
    public class AccountHistory : Account, IHistoryBase
    {
        /// <summary>
        /// Backing fields are hidden from the debugger, so inspecting an entry shows only the
        /// properties.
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

        #region IClone<AccountHistory> Members

        /// <summary>
        /// Hides the base Clone with a typed result. The cast succeeds only if the base clone
        /// returns an AccountHistory at run time; otherwise it throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new AccountHistory Clone()
        {
            return (AccountHistory)base.Clone();
        }

        #endregion

        #region IEquatable<AccountHistory> Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(AccountHistory other)
        {
            // The added fields are read from other only after the base comparison returns true, so
            // a failed base check never touches them.
            bool res = base.Equals(other);

            return res ? OriginalId == other.OriginalId && Operation == other.Operation : false;
        }

        #endregion

        #region Object overrides

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            AccountHistory other;

            if (object.ReferenceEquals(obj, this)) { return true; }
            if (object.ReferenceEquals(obj, null)) { return false; }
            // Requires an exact type match, so an instance of a type derived from AccountHistory
            // never equals this one, even with identical fields.
            if (obj.GetType() != this.GetType()) { return false; }

            other = (AccountHistory)obj;
            return Equals(other);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(AccountHistory obj1, AccountHistory obj2)
        {
            // Reference equality covers both the both-null case and the same-instance case. After
            // that a single null means unequal, so Equals is only called on a non-null left
            // operand.
            if (object.ReferenceEquals(obj1, obj2)) { return true; }
            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null)) { return false; }
            return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(AccountHistory obj1, AccountHistory obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(AccountHistory obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2)) { return true; }
            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null)) { return false; }
            return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(AccountHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(object obj1, AccountHistory obj2)
        {
            // The operands are swapped so the call goes through the non-null AccountHistory. Its
            // Equals(object) override then applies the exact-type check to obj1.
            if (object.ReferenceEquals(obj1, obj2)) { return true; }
            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null)) { return false; }
            return obj2.Equals(obj1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(object obj1, AccountHistory obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            // Mixes by multiply and XOR. With base hash 2, id hash 5 and operation hash 1, the
            // steps give 2*397=794, then 794^5=799, then 799*397=317203, then 317203^1=317202. In
            // the default unchecked context, large products wrap instead of throwing.
            hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
            hashCode = (hashCode * 397) ^ Operation.GetHashCode();
            return hashCode;
        }

        #endregion 
    }
}
