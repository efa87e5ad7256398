/*
 * EmailAddressHistory extends EmailAddress with OriginalId, an AccessOperation and an EntityId,
 * folding all three into equality and hashing after every EmailAddress field. Equals(object)
 * requires an exact EmailAddressHistory runtime type before the typed Equals runs. The operator
 * overloads follow the same same-reference, null, then Equals pattern as the base type.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property
{
    /// <summary>
    /// WriteDataTo and SetDataFrom are inherited from EmailAddress without being overridden, so
    /// that binary form carries the EmailAddress fields; OriginalId, Operation and EntityId are not
    /// part of it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EmailAddressHistory : EmailAddress, IHistoryBase
    {
        #region Protected fields
        private Guid m_originalId;
        private AccessOperation m_operation;
        private Guid m_entityId;
        #endregion

        #region Public properties
        [DataMember]
        public Guid OriginalId
        {
            get
            {
                return m_originalId;
            }
            set
            {
                m_originalId = value;
            }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get
            {
                return m_operation;
            }
            set
            {
                m_operation = value;
            }
        }

        [DataMember]
        public Guid EntityId
        {
            get
            {
                return m_entityId;
            }
            set
            {
                m_entityId = value;
            }
        }

        #endregion

        #region Equal/Hash/ToString

        /// <summary>
        /// Because other is an EmailAddressHistory, base.Equals(other) binds to
        /// EmailAddress.Equals(EmailAddress). Address, label, flag and ObjectBase checks must all
        /// match before OriginalId, Operation and EntityId are compared.
        /// </summary>
        public bool Equals(EmailAddressHistory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return OriginalId == other.OriginalId && Operation == other.Operation && EntityId == other.EntityId;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            var other = (EmailAddressHistory)obj;

            return Equals(other);
        }

        public static bool operator ==(EmailAddressHistory obj1, EmailAddressHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(EmailAddressHistory obj1, EmailAddressHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(EmailAddressHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(EmailAddressHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Argument order is swapped so the EmailAddressHistory operand's Equals runs.
        /// </summary>
        public static bool operator ==(object obj1, EmailAddressHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, EmailAddressHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Continues the EmailAddress hash with one 397 multiply-and-XOR step for each of the three
        /// added fields, matching what Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return ((base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode()) * 397 ^ EntityId.GetHashCode();
        }

        #endregion
    }
}
