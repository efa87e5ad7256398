/*
 * Extends the account server template with two more values, OriginalId and Operation, and gives
 * the type value equality that covers both the inherited state and those two values. The Equals
 * overloads, the three pairs of equality operators and GetHashCode all end in the typed Equals.
 * The typed Equals asks the base comparison first and then compares the two added values. The
 * operators settle the null and same-instance cases by reference before calling any Equals, so
 * they never call back into themselves.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    [Serializable]
    [DataContract]
    public class AccountServerTemplateHistory : AccountServerTemplate, IHistoryBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid _originalId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AccessOperation _operation;
        /// <summary>
        /// Serialization goes through this property via DataMember, while the backing field is only
        /// hidden from debugger views.
        /// </summary>
        [DataMember]
        public Guid OriginalId
        {
            get { return _originalId; }
            set { _originalId = value; }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountServerTemplateHistory Clone()
        {
            // Reuses the inherited copy logic and casts its result back to this type through
            // object. The cast succeeds only when the inherited clone returns an instance whose
            // runtime type is this class; otherwise it throws InvalidCastException.
            return (AccountServerTemplateHistory)(object)base.Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(AccountServerTemplateHistory other)
        {
            // Inherited state is checked first and decides the result alone on a mismatch. Only
            // when it matches are OriginalId and Operation compared, so two entries with equal
            // template data but different operations are unequal.
            bool baseResult = base.Equals((ObjectBase<AccountServerTemplate>)other);
            if (!baseResult) return false;
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            // Demands the exact runtime type, so a plain template or a further subclass never
            // equals a history entry through this overload, even when their shared values match.
            if (obj.GetType() != this.GetType()) return false;
            AccountServerTemplateHistory other = (AccountServerTemplateHistory)obj;
            return Equals(other);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(AccountServerTemplateHistory obj1, AccountServerTemplateHistory obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(AccountServerTemplateHistory obj1, AccountServerTemplateHistory obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(AccountServerTemplateHistory obj1, object obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            // obj2 is typed object here, so this goes to the overridden Equals(object), which
            // applies the exact-type check before comparing values.
            return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(AccountServerTemplateHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(object obj1, AccountServerTemplateHistory obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            // The operands are swapped so the history instance runs the comparison, through
            // Equals(object) and its exact-type check.
            return obj2.Equals(obj1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(object obj1, AccountServerTemplateHistory obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            int result = base.GetHashCode();
            // Folds each value in with a multiply-by-397-then-xor step. For example, a base hash
            // of 2 becomes 794 xor the OriginalId hash, and that result is multiplied by 397 again
            // before Operation is folded in.
            result = (result * 397) ^ OriginalId.GetHashCode();
            result = (result * 397) ^ Operation.GetHashCode();
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountServerTemplateHistory()
        {
        }
    }
}
