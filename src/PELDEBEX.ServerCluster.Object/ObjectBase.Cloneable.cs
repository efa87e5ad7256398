/*
 * Base for persisted entities keyed by an Id of type TId, carrying a Version and a Timestamp.
 * Every property setter goes through SetValue, so each change raises PropertyChanged. Equality and
 * hashing both use all three values, so instances that share an Id but differ in Version or
 * Timestamp are unequal.
 */
namespace PELDEBEX.ServerCluster.Object {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public abstract class ObjectBase<T, TId> : CloneableObject<T> where T : ObjectBase<T, TId> {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ObjectBase() {
            // default constructor for serialization
        }

        private TId m_id;

        [Field("Id", IsIdentity = true, IsPrimary = true)]
        [DataMember]
        public TId Id {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_id; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(ref m_id, value); }
        }

        private int m_version;

        [Field("Version")]
        [DataMember]
        public int Version {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_version; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(ref m_version, value); }
        }

        private DateTime m_timestamp;

        /// <summary>
        /// Has no DataMember attribute, so data contract serialization leaves it out, while binary
        /// cloning still copies the field.
        /// </summary>
        [Field("Timestamp")]
        public DateTime Timestamp {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_timestamp; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(ref m_timestamp, value); }
        }

        #region Equality Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(ObjectBase<T, TId> other) {
            if (other == ((object)this)) return true;
            if (other == null) return false;
            return Id.Equals(other.Id) && Version == other.Version && Timestamp == other.Timestamp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj) {
            if (obj == ((object)this)) return true;
            if (obj == null) return false;
            // Exact runtime type check, so a derived instance never equals a base instance even
            // when all three values match.
            if (obj.GetType() != GetType()) return false;
            var o = (ObjectBase<T, TId>)obj;
            return Equals(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode() {
            var hashCode = Id.GetHashCode();
            // Multiply-by-397 then XOR mixes each value in turn, wrapping on overflow; for example
            // an Id hash of 1 and a Version of 2 give 397 ^ 2 = 399.
            hashCode = (hashCode * 397) ^ Version.GetHashCode();
            hashCode = (hashCode * 397) ^ Timestamp.GetHashCode();
            return hashCode;
        }

        #endregion
    }
}
