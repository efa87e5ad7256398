/*
 * Adds OriginalId and Operation to WordPressProjectTypeHeaderPair and implements IHistoryBase with
 * value equality. The typed Equals depends on the HeaderIdPair<long> comparison passing and then
 * checks the two added fields. Equals(object) accepts only the exact runtime type, the operator
 * pairs handle identity and nulls themselves, and GetHashCode folds the same fields with a
 * multiplier of 397.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressProjectTypeHeaderPairHistory : WordPressProjectTypeHeaderPair, IHistoryBase
    {
        /// <summary>
        /// Both fields back DataMember properties and are serialized with the inherited pair data.
        /// </summary>
        private Guid originalId;

        private AccessOperation operation;



        [DataMember]
        public Guid OriginalId
        {
            get
            {
                return this.originalId;
            }
            set
            {
                this.originalId = value;
            }
        }



        [DataMember]
        public AccessOperation Operation
        {
            get
            {
                return this.operation;
            }
            set
            {
                this.operation = value;
            }
        }



        /// <summary>
        /// Since WordPressProjectTypeHeaderPair declares no Equals, base.Equals reaches whatever
        /// HeaderIdPair&lt;long&gt; provides, and only a passing result leads to the OriginalId and
        /// Operation checks.
        /// </summary>
        public bool Equals(WordPressProjectTypeHeaderPairHistory other)
        {
            bool result;
            if (!base.Equals(other))
            {
                result = false;
            }
            else
            {
                // Two entries for the same pair differ when either the Guid or the Operation
                // differs.
                result = (this.OriginalId == other.OriginalId && this.Operation == other.Operation);
            }
            return result;
        }



        public override bool Equals(object obj)
        {
            bool result;
            if (obj == (object)this)
            {
                result = true;
            }
            else
            {
                if (obj == null)
                {
                    result = false;
                }
                else
                {
                    // Only objects of exactly this runtime type pass, so a plain
                    // WordPressProjectTypeHeaderPair returns false.
                    if (obj.GetType() != base.GetType())
                    {
                        result = false;
                    }
                    else
                    {
                        WordPressProjectTypeHeaderPairHistory o = (WordPressProjectTypeHeaderPairHistory)obj;
                        result = this.Equals(o);
                    }
                }
            }
            return result;
        }



        public static bool operator ==(WordPressProjectTypeHeaderPairHistory obj1, WordPressProjectTypeHeaderPairHistory obj2)
        {
            bool result;
            if ((object)obj1 == (object)obj2)
            {
                result = true;
            }
            else
            {
                if ((object)obj1 == null || (object)obj2 == null)
                {
                    result = false;
                }
                else
                {
                    // Static typing selects the typed Equals here, skipping the runtime type
                    // check.
                    result = obj1.Equals(obj2);
                }
            }
            return result;
        }



        public static bool operator !=(WordPressProjectTypeHeaderPairHistory obj1, WordPressProjectTypeHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }



        public static bool operator ==(WordPressProjectTypeHeaderPairHistory obj1, object obj2)
        {
            bool result;
            if ((object)obj1 == obj2)
            {
                result = true;
            }
            else
            {
                if ((object)obj1 == null || obj2 == null)
                {
                    result = false;
                }
                else
                {
                    // An object-typed right operand routes through Equals(object) and its
                    // exact-type test.
                    result = obj1.Equals(obj2);
                }
            }
            return result;
        }



        public static bool operator !=(WordPressProjectTypeHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }



        public static bool operator ==(object obj1, WordPressProjectTypeHeaderPairHistory obj2)
        {
            bool result;
            if (obj1 == (object)obj2)
            {
                result = true;
            }
            else
            {
                if (obj1 == null || (object)obj2 == null)
                {
                    result = false;
                }
                else
                {
                    // The typed operand's override decides the result.
                    result = obj2.Equals(obj1);
                }
            }
            return result;
        }



        public static bool operator !=(object obj1, WordPressProjectTypeHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }



        public override int GetHashCode()
        {
            // The inherited pair hash is multiplied by 397 and XOR-ed with OriginalId's hash, and
            // that result is multiplied by 397 and XOR-ed with Operation's hash, matching the
            // fields Equals compares.
            return (base.GetHashCode() * 397 ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }
    }
}
