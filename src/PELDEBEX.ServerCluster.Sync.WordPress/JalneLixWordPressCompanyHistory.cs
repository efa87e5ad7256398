/*
 * Extends the company record with a history identity, a Guid OriginalId and an AccessOperation,
 * and marks it as an IHistoryBase. Equality builds on the company comparison: the typed Equals
 * first calls the base typed overload, which covers the inherited entity part, the name and the
 * email list, then compares the two history fields. GetHashCode chains the base hash with the two
 * new fields in the same 397 pattern.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [DataContract]
    [Serializable]
    public class JalneLixWordPressCompanyHistory : JalneLixWordPressCompany, IHistoryBase
    {
        #region Properties
        private Guid m_originalId;
        [DataMember]
        public Guid OriginalId
        {
            get { return m_originalId; }
            set { m_originalId = value; }
        }

        private AccessOperation m_operation;
        [DataMember]
        public AccessOperation Operation
        {
            get { return m_operation; }
            set { m_operation = value; }
        }
        #endregion

        #region Equality

        /// <summary>
        /// A new overload, not an override: it is chosen only when the argument's static type is
        /// JalneLixWordPressCompanyHistory; a call through a JalneLixWordPressCompany-typed
        /// reference binds to the base overload and skips OriginalId and Operation.
        /// </summary>
        public bool Equals(JalneLixWordPressCompanyHistory other)
        {
            // base.Equals(other) resolves to the base typed overload, since the history type
            // converts to JalneLixWordPressCompany more specifically than to object.
            if (!base.Equals(other))
            {
                return false;
            }
            return
                OriginalId == other.OriginalId
                &&
                Operation == other.Operation
                ;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            { 
                return true; 
            }
            if (obj is null) 
            { 
                return false; 
            }
            // Rejects both subclasses and base instances, so the cast below cannot fail.
            if (obj.GetType() != GetType()) 
            { 
                return false; 
            }
            var other = ((JalneLixWordPressCompanyHistory) (obj));
            return Equals(other);
        }

        public static bool operator ==(JalneLixWordPressCompanyHistory obj1, JalneLixWordPressCompanyHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null
                || obj2 is null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressCompanyHistory obj1, JalneLixWordPressCompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressCompanyHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null
                || obj2 is null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressCompanyHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressCompanyHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null
                || obj2 is null)
            {
                return false;
            }

            // Swapped so the typed operand's Equals(object) override decides.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressCompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Reads the backing fields directly; they hold the same values as OriginalId and
                // Operation, so the hash stays in step with Equals.
                return ((base.GetHashCode() * 397) ^ m_originalId.GetHashCode()) * 397 ^ m_operation.GetHashCode();
            }
        }

        #endregion
    }
}
