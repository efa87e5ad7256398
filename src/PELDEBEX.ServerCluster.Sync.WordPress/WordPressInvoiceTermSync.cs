/*
 * Defines the serializable records used to sync WordPress invoice terms, with the same structure
 * as the invoice status records. It has a header-id pair keyed by Int64, a JalneLix wrapper over
 * WordPressInvoiceTerm that adds a Name, and history variants of the pair and the wrapper carrying
 * OriginalId and Operation. Each class that overrides equality checks the exact runtime type,
 * compares base data before its own fields, and hashes the same fields it compares.
 */
using System.Runtime.Serialization;
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Empty body: identity, equality and hashing are inherited from HeaderIdPair&lt;Int64&gt;, and
    /// the Item attribute supplies its label string.
    /// </summary>
    [Serializable]
    [DataContract]
    [PELDEBEX.ServerCluster.Object.Item("WordPressInvoiceTermHeaderPair")]
    public class WordPressInvoiceTermHeaderPair : HeaderIdPair<Int64>
    {
    }

    /// <summary>
    /// Adds the history fields OriginalId and Operation to the term header pair; a record matches
    /// another only when the inherited pair data and both fields match.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressInvoiceTermHeaderPairHistory : WordPressInvoiceTermHeaderPair, IHistoryBase
    {
        private Guid _originalId;
        [DataMember]
        public Guid OriginalId
        {
            get
            {
                return _originalId;
            }
            set
            {
                _originalId = value;
            }
        }

        private AccessOperation _operation;
        [DataMember]
        public AccessOperation Operation
        {
            get
            {
                return _operation;
            }
            set
            {
                _operation = value;
            }
        }   

        /// <summary>
        /// The inherited pair data is checked first; the two history fields are compared only after
        /// it matches.
        /// </summary>
        public bool Equals(WordPressInvoiceTermHeaderPairHistory other)
        {
            if (!base.Equals(other))
                return false;

            return (OriginalId == other.OriginalId &&
                    Operation == other.Operation);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // Exact-type check: a non-history term pair with the same ids compares unequal in both
            // directions.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WordPressInvoiceTermHeaderPairHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressInvoiceTermHeaderPairHistory obj1, WordPressInvoiceTermHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            // The object casts force reference null tests; without them, the comparison would
            // resolve to this class's own == overloads.
            if (((object)obj1 == null) || ((object)obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceTermHeaderPairHistory obj1, WordPressInvoiceTermHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressInvoiceTermHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || (obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceTermHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressInvoiceTermHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((obj1 == null) || ((object)obj2 == null))
                return false;

            // The typed non-null operand performs the comparison; the object operand then goes
            // through the same exact-type rule.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressInvoiceTermHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Starts from the pair hash and folds in OriginalId, then Operation, each after
        /// multiplying by 397, so swapping the two field values changes the result.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = base.GetHashCode();

            hash = (hash * 397) ^ OriginalId.GetHashCode();
            hash = (hash * 397) ^ Operation.GetHashCode();

            return hash;
        }
    }

    /// <summary>
    /// Wrapper over WordPressInvoiceTerm that adds only a Name, tagged for both data contract
    /// serialization and the Field mapping.
    /// </summary>
    [Serializable]
    [DataContract]
    [PELDEBEX.ServerCluster.Object.Item("JalneLixWordPressInvoiceTerm")]
    public class JalneLixWordPressInvoiceTerm : JalneLixWordPressObject<WordPressInvoiceTerm>, IEquatable<JalneLixWordPressInvoiceTerm>
    {
        private string _name;
        [DataMember]
        [Field("Name")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        /// <summary>
        /// Requires the base data to match and the Name to match by ordinal value; two null names
        /// count as equal.
        /// </summary>
        public bool Equals(JalneLixWordPressInvoiceTerm other)
        {
            if (!base.Equals(other))
                return false;

            return (Name == other.Name);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // A JalneLixWordPressInvoiceTermHistory never equals a plain term wrapper, even when
            // the shared fields match.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (JalneLixWordPressInvoiceTerm)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressInvoiceTerm obj1, JalneLixWordPressInvoiceTerm obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || ((object)obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressInvoiceTerm obj1, JalneLixWordPressInvoiceTerm obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressInvoiceTerm obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || (obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressInvoiceTerm obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressInvoiceTerm obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((obj1 == null) || ((object)obj2 == null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressInvoiceTerm obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Name goes through EquatableUtils.GetObjectHashCode instead of Name.GetHashCode(), which
        /// would throw a NullReferenceException for a null Name.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = base.GetHashCode();

            hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Name);

            return hash;
        }
    }

    /// <summary>
    /// History form of the term wrapper: inherits Name and the base data, and adds OriginalId and
    /// Operation.
    /// </summary>
    [Serializable]
    [DataContract]
    public class JalneLixWordPressInvoiceTermHistory : JalneLixWordPressInvoiceTerm, IHistoryBase
    {
        private Guid _originalId;
        [DataMember]
        public Guid OriginalId
        {
            get
            {
                return _originalId;
            }
            set
            {
                _originalId = value;
            }
        }

        private AccessOperation _operation;
        [DataMember]
        public AccessOperation Operation
        {
            get
            {
                return _operation;
            }
            set
            {
                _operation = value;
            }
        }   

        /// <summary>
        /// The base call covers the base data and Name; only the history fields are compared here.
        /// </summary>
        public bool Equals(JalneLixWordPressInvoiceTermHistory other)
        {
            if (!base.Equals(other))
                return false;

            return (OriginalId == other.OriginalId &&
                    Operation == other.Operation);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // Any further subclass is kept unequal to this type by the same exact-type test.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (JalneLixWordPressInvoiceTermHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressInvoiceTermHistory obj1, JalneLixWordPressInvoiceTermHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || ((object)obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressInvoiceTermHistory obj1, JalneLixWordPressInvoiceTermHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressInvoiceTermHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || (obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressInvoiceTermHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressInvoiceTermHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((obj1 == null) || ((object)obj2 == null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressInvoiceTermHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The hash reflects the base data, Name, OriginalId and Operation, in that order.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = base.GetHashCode();

            hash = (hash * 397) ^ OriginalId.GetHashCode();
            hash = (hash * 397) ^ Operation.GetHashCode();

            return hash;
        }
    }
}
