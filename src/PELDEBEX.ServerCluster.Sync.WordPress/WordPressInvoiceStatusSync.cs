/*
 * Defines the serializable records used to sync WordPress invoice statuses. WordPressInvoiceStatus
 * holds the status itself (name, type, default flag, order index and colour). A JalneLix wrapper
 * over it adds a Name, and a sync header over LongIdSyncHeader also carries a Name. A header-id
 * pair and two history variants add an OriginalId and an Operation. Every type here except the
 * bare header pair overrides equality the same way: Equals(object) requires the exact runtime type
 * and then defers to a typed Equals that checks the base class first and then its own fields, and
 * each == overload funnels into those. GetHashCode starts from the base hash and folds in the same
 * fields that Equals compares.
 */
using System.Runtime.Serialization;
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Declares no members, so its ids, equality and hashing all come from
    /// HeaderIdPair&lt;Int64&gt;; the class only fixes the id type to Int64 and attaches the Item
    /// label.
    /// </summary>
    [Serializable]
    [DataContract]
    [PELDEBEX.ServerCluster.Object.Item("WordPressInvoiceStatusHeaderPair")]
    public class WordPressInvoiceStatusHeaderPair : HeaderIdPair<Int64>
    {
    }

    /// <summary>
    /// History form of the header pair: keeps the inherited pair data and adds OriginalId and
    /// Operation, which both take part in equality and hashing.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressInvoiceStatusHeaderPairHistory : WordPressInvoiceStatusHeaderPair, IHistoryBase
    {
        private Guid _originalId;
        /// <summary>
        /// Data contract serialization reads and writes this property; binary serialization under
        /// [Serializable] works on the private field above it instead.
        /// </summary>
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
        /// base.Equals settles the inherited pair data first, so OriginalId and Operation are only
        /// compared when that part already matches.
        /// </summary>
        public bool Equals(WordPressInvoiceStatusHeaderPairHistory other)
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

            // Requires the exact runtime type, so a plain WordPressInvoiceStatusHeaderPair holding
            // the same ids is never equal to a history record, whichever side the call is made on.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            // This cast cannot fail, because the type check above has already passed.
            var o = (WordPressInvoiceStatusHeaderPairHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressInvoiceStatusHeaderPairHistory obj1, WordPressInvoiceStatusHeaderPairHistory obj2)
        {
            // Covers two nulls (true) and the same instance without any field comparison.
            if (ReferenceEquals(obj1, obj2))
                return true;

            // The object casts make these plain reference null tests. Writing obj1 == null would
            // bind to one of this class's own == overloads rather than to a reference check.
            if (((object)obj1 == null) || ((object)obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceStatusHeaderPairHistory obj1, WordPressInvoiceStatusHeaderPairHistory obj2)
        {
            // Defined as the negation of == so the two operators can never disagree.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets a history record be compared with an object-typed value. The call goes through
        /// Equals(object), so comparing with, say, a string returns false instead of throwing.
        /// </summary>
        public static bool operator ==(WordPressInvoiceStatusHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            // obj2 is already typed as object, so only obj1 needs the cast to avoid calling back
            // into this operator.
            if (((object)obj1 == null) || (obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceStatusHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressInvoiceStatusHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((obj1 == null) || ((object)obj2 == null))
                return false;

            // The arguments are swapped so that the side known to be a non-null history record
            // performs the comparison.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressInvoiceStatusHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Chains from the base hash, so two records that are equal under Equals, including their
        /// inherited part, get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = base.GetHashCode();

            // Multiplying before each XOR makes the order of the fields count. For example, with a
            // base hash of 1, an OriginalId hash of 5 and an Operation hash of 2: 1*397^5 = 392,
            // then 392*397^2 = 155626. Large values wrap silently in C#'s default unchecked
            // context.
            hash = (hash * 397) ^ OriginalId.GetHashCode();
            hash = (hash * 397) ^ Operation.GetHashCode();

            return hash;
        }
    }

    /// <summary>
    /// The generic base is closed over WordPressInvoiceStatus; this class adds only Name, tagged
    /// with both Field("Name") and DataMember.
    /// </summary>
    [Serializable]
    [DataContract]
    [PELDEBEX.ServerCluster.Object.Item("JalneLixWordPressInvoiceStatus")]
    public class JalneLixWordPressInvoiceStatus : JalneLixWordPressObject<WordPressInvoiceStatus>, IEquatable<JalneLixWordPressInvoiceStatus>
    {
        private string _name;
        [Field("Name")]
        [DataMember]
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
        /// String == compares by ordinal value, so "Paid" and "paid" differ, while two null names
        /// count as equal.
        /// </summary>
        public bool Equals(JalneLixWordPressInvoiceStatus other)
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

            // Because the runtime types must match exactly, a
            // JalneLixWordPressInvoiceStatusHistory never equals a plain wrapper with the same
            // Name.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (JalneLixWordPressInvoiceStatus)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressInvoiceStatus obj1, JalneLixWordPressInvoiceStatus obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || ((object)obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressInvoiceStatus obj1, JalneLixWordPressInvoiceStatus obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressInvoiceStatus obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || (obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressInvoiceStatus obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressInvoiceStatus obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((obj1 == null) || ((object)obj2 == null))
                return false;

            // obj2 is the typed, non-null side here, so it drives Equals(object), which then
            // checks obj1's runtime type.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressInvoiceStatus obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Name is hashed through EquatableUtils.GetObjectHashCode, not by calling
        /// Name.GetHashCode(), which would throw a NullReferenceException when Name is null.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = base.GetHashCode();

            hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Name);

            return hash;
        }
    }

    /// <summary>
    /// History form of the wrapper: adds OriginalId and Operation on top of the wrapper's base data
    /// and Name.
    /// </summary>
    [Serializable]
    [DataContract]
    public class JalneLixWordPressInvoiceStatusHistory : JalneLixWordPressInvoiceStatus, IHistoryBase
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
        /// The base call already covers the wrapper's Name, so this method only adds the two
        /// history fields.
        /// </summary>
        public bool Equals(JalneLixWordPressInvoiceStatusHistory other)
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

            // Blocks any further subclass from comparing equal to a record of this type.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (JalneLixWordPressInvoiceStatusHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressInvoiceStatusHistory obj1, JalneLixWordPressInvoiceStatusHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || ((object)obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressInvoiceStatusHistory obj1, JalneLixWordPressInvoiceStatusHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressInvoiceStatusHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || (obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressInvoiceStatusHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressInvoiceStatusHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((obj1 == null) || ((object)obj2 == null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressInvoiceStatusHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Since the base hash already includes Name, the result folds in the base data, Name,
        /// OriginalId and Operation in that order.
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
    /// The status entity itself: five properties, each tagged with a WordPressMapping whose
    /// AdminLabel matches the property name, and each serialized as a DataMember.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressInvoiceStatus : WordPressEntity, IEquatable<WordPressInvoiceStatus>
    {
        private string _name;
        [WordPressMapping(AdminLabel = "Name")]
        [DataMember]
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

        private WordPressInvoiceType _type;
        [WordPressMapping(AdminLabel = "Type")]
        [DataMember]
        public WordPressInvoiceType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        private bool _isDefault;
        [WordPressMapping(AdminLabel = "IsDefault")]
        [DataMember]
        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                _isDefault = value;
            }
        }

        /// <summary>
        /// OrderIndex is a plain Int32; the code imposes no range or uniqueness on it.
        /// </summary>
        private Int32 _orderIndex;
        [WordPressMapping(AdminLabel = "OrderIndex")]
        [DataMember]
        public Int32 OrderIndex
        {
            get
            {
                return _orderIndex;
            }
            set
            {
                _orderIndex = value;
            }
        }

        /// <summary>
        /// StatusColor is stored as given; nothing here checks its format.
        /// </summary>
        private string _statusColor;
        [WordPressMapping(AdminLabel = "StatusColor")]
        [DataMember]
        public string StatusColor
        {
            get { return _statusColor; }
            set { _statusColor = value; }
        }
        
        /// <summary>
        /// All five fields must match. Because &amp;&amp; short-circuits, the later fields are only
        /// compared once the earlier ones are equal, and the two strings compare by ordinal value
        /// with null equal to null.
        /// </summary>
        public bool Equals(WordPressInvoiceStatus other)
        {
            if (!base.Equals(other))
                return false;

            return (Name == other.Name &&
                    Type == other.Type &&
                    IsDefault == other.IsDefault &&
                    OrderIndex == other.OrderIndex &&
                    StatusColor == other.StatusColor);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // The exact-type check means a subclass of WordPressInvoiceStatus never equals a base
            // instance with the same values.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WordPressInvoiceStatus)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressInvoiceStatus obj1, WordPressInvoiceStatus obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || ((object)obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceStatus obj1, WordPressInvoiceStatus obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressInvoiceStatus obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || (obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceStatus obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressInvoiceStatus obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((obj1 == null) || ((object)obj2 == null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressInvoiceStatus obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Each of the five compared fields is folded in turn. A true IsDefault hashes to 1 and
        /// false to 0, so with a running hash h, a true flag gives h*397^1.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = base.GetHashCode();

            hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Name);
            hash = (hash * 397) ^ Type.GetHashCode();
            hash = (hash * 397) ^ IsDefault.GetHashCode();
            hash = (hash * 397) ^ OrderIndex.GetHashCode();
            // StatusColor can be null, like Name, so it is hashed through EquatableUtils rather
            // than by a direct GetHashCode call.
            hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(StatusColor);

            return hash;
        }
    }

    /// <summary>
    /// Sync header over LongIdSyncHeader that adds a Name.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressInvoiceStatusSyncHeader : LongIdSyncHeader
    {
        private string _name;
        [DataMember]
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

        public bool Equals(WordPressInvoiceStatusSyncHeader other)
        {
            if (!base.Equals(other))
                return false;

            // Name is compared through EquatableUtils.IsObjectEqual rather than string ==, once
            // the base header data has matched.
            return (EquatableUtils.IsObjectEqual(Name, other.Name));
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // Only an object of exactly this type reaches the typed Equals below.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WordPressInvoiceStatusSyncHeader)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressInvoiceStatusSyncHeader obj1, WordPressInvoiceStatusSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || ((object)obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceStatusSyncHeader obj1, WordPressInvoiceStatusSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressInvoiceStatusSyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || (obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoiceStatusSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressInvoiceStatusSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((obj1 == null) || ((object)obj2 == null))
                return false;

            // The swapped call puts the non-null header on the calling side.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressInvoiceStatusSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Matches Equals: the base header hash plus Name, so headers that compare equal share a
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = base.GetHashCode();

            hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Name);

            return hash;
        }
    }
}
