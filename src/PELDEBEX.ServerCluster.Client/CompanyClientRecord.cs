/*
 * Pairs a company owner with a message type and, optionally, an entity relation or a category id,
 * as a serializable data contract record. Each three-argument constructor fills only one of the
 * two optional parts, so the other stays null for Relation or Guid.Empty for CategoryId. Equality
 * is value based over all four properties. The mixed operator overloads let a record be compared
 * against a plain object, which matches only an instance of exactly the same runtime type.
 */
using System;

using System.Diagnostics;

using System.Runtime.Serialization;

using JetBrains.Annotations;

using PELDEBEX.ServerCluster.Entity;

using PELDEBEX.ServerCluster.Relation;

using PELDEBEX.ServerCluster.Object;

using PELDEBEX.Utils.Common;



namespace PELDEBEX.ServerCluster.Client
{
    [DataContract, Serializable]
    public class CompanyClientRecord : IEquatable<CompanyClientRecord>
    {
        [CanBeNull]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CompanyOwner _company;
        [NotNull]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CompanyMessageType _messageType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EntityRelation _er;

        [NotNull]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid _categoryId;

        public CompanyClientRecord()
        {
            _categoryId = Guid.Empty;
        }

        public CompanyClientRecord([NotNull] CompanyOwner companyOwner, CompanyMessageType messageType)
        {
            _categoryId = Guid.Empty;
            CompanyOwner = companyOwner;
            MessageType = messageType;
        }

        public CompanyClientRecord([NotNull] CompanyOwner companyOwner, CompanyMessageType messageType, EntityRelation er)
        {
            _categoryId = Guid.Empty;
            CompanyOwner = companyOwner;
            MessageType = messageType;
            Relation = er;
        }

        /// <summary>
        /// CategoryId is set after the Empty default, so passing Guid.Empty gives a record equal to
        /// one built with the two-argument constructor.
        /// </summary>
        public CompanyClientRecord([NotNull] CompanyOwner companyOwner, CompanyMessageType messageType, Guid categoryId)
        {
            _categoryId = Guid.Empty;
            CompanyOwner = companyOwner;
            MessageType = messageType;
            CategoryId = categoryId;
        }



        [DataMember]
        public CompanyOwner CompanyOwner
        {
            get => _company;
            set => _company = value;
        }

        [DataMember, NotNull]
        public CompanyMessageType MessageType
        {
            get => _messageType;
            set => _messageType = value;
        }

        [DataMember]
        public EntityRelation Relation
        {
            get => _er;
            set => _er = value;
        }

        [DataMember, NotNull]
        public Guid CategoryId
        {
            get => _categoryId;
            set => _categoryId = value;
        }

        /// <summary>
        /// The null test resolves to the record-typed == operator, which checks references before
        /// anything else, so it never calls back into this method. Owner, message type and relation
        /// are compared with whatever == their types provide, and CategoryId by Guid value.
        /// </summary>
        public bool Equals(CompanyClientRecord other)
        {
            if (ReferenceEquals(other, this))
                return true;
            if (other == null)
                return false;
            return CompanyOwner == other.CompanyOwner
                   && MessageType == other.MessageType
                   && Relation == other.Relation
                   && CategoryId == other.CategoryId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (obj == null)
                return false;
            // Requires the exact runtime type, so a derived instance never equals a base instance
            // even when all properties match.
            if (obj.GetType() != GetType())
                return false;
            CompanyClientRecord o = (CompanyClientRecord)obj;
            return Equals(o);
        }

        public static bool operator ==(CompanyClientRecord obj1, CompanyClientRecord obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if ((object)obj1 == null || (object)obj2 == null)
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(CompanyClientRecord obj1, CompanyClientRecord obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets a record be compared with an object-typed value; the call goes to Equals(object),
        /// so any object that is not a record yields false.
        /// </summary>
        public static bool operator ==(CompanyClientRecord obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if ((object)obj1 == null || obj2 == null)
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(CompanyClientRecord obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirrors the overload above with the operands swapped and dispatches through the record's
        /// Equals(object), so both operand orders agree.
        /// </summary>
        public static bool operator ==(object obj1, CompanyClientRecord obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (obj1 == null || (object)obj2 == null)
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, CompanyClientRecord obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Folds the four property hashes with multiply-by-397 and XOR. For example, owner hash 1
        /// and message type hash 2 give 1*397 ^ 2 = 399 before the relation hash is folded in. The
        /// result follows the current property values, so a record must not be changed while it is
        /// a key in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = EquatableUtils.GetObjectHashCode(CompanyOwner);
            hashCode = (hashCode * 397) ^ MessageType.GetHashCode();
            hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Relation);
            hashCode = (hashCode * 397) ^ CategoryId.GetHashCode();
            return hashCode;
        }
    }
}
