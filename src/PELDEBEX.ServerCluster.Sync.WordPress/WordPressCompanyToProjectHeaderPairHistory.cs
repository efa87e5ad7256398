/*
 * Records a history entry for a company-to-project header pair, keeping everything the long-keyed
 * pair holds and adding OriginalId and Operation as an IHistoryBase. The typed Equals first defers
 * to the inherited pair comparison, then checks the two history fields; Equals(object) admits only
 * the exact same runtime type before delegating. The operators route to those methods after
 * reference and null checks, and GetHashCode layers the two fields over the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [DataContract]
    [Serializable]
    public class WordPressCompanyToProjectHeaderPairHistory : WordPressCompanyToProjectHeaderPair, IHistoryBase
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
        /// Because the parent adds no members, base.Equals(other) compares only what
        /// HeaderIdPair&lt;long&gt; defines; a false there ends the check before the history fields
        /// are read.
        /// </summary>
        public bool Equals(WordPressCompanyToProjectHeaderPairHistory other)
        {
            if (!base.Equals(other)) 
            { 
	            return false; }
            return
	            this.OriginalId == other.OriginalId
	            &&
	            this.Operation == other.Operation;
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
            // Exact type check: a plain WordPressCompanyToProjectHeaderPair never equals a history
            // record, even with the same pair values.
            if ((obj.GetType() != this.GetType())) 
            { 
	            return false; 
            }
            WordPressCompanyToProjectHeaderPairHistory other = ((WordPressCompanyToProjectHeaderPairHistory)(obj));
            return this.Equals(other);
        }

        public static bool operator ==(WordPressCompanyToProjectHeaderPairHistory obj1, WordPressCompanyToProjectHeaderPairHistory obj2)
        {
            if ((ReferenceEquals(obj1, obj2))) 
            { 
	            return true; 
            }
            // The is null pattern skips the overloaded == operators, so this test cannot recurse.
            if (((obj1 is null) 
                || (obj2 is null))) 
            { 
	            return false; 
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCompanyToProjectHeaderPairHistory obj1, WordPressCompanyToProjectHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// An object right-hand operand makes obj1.Equals bind to the Equals(object) override,
        /// which applies the runtime type check.
        /// </summary>
        public static bool operator ==(WordPressCompanyToProjectHeaderPairHistory obj1, object obj2)
        {
            if ((ReferenceEquals(obj1, obj2))) 
            { 
	            return true; 
            }
            if (((obj1 is null) 
                || (obj2 is null))) 
            { 
	            return false; 
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCompanyToProjectHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressCompanyToProjectHeaderPairHistory obj2)
        {
            if ((ReferenceEquals(obj1, obj2))) 
            { 
	            return true; 
            }
            if (((obj1 is null) 
                || (obj2 is null))) 
            { 
	            return false; 
            }
            // Swapped so the history operand's own Equals(object) decides the result.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressCompanyToProjectHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked arithmetic wraps rather than throws; the backing fields read here hold
                // the same values Equals compares through the properties.
                return ((base.GetHashCode() * 397) ^ m_originalId.GetHashCode()) * 397 ^ m_operation.GetHashCode();
            }
        }
        #endregion Equality

    }
}
