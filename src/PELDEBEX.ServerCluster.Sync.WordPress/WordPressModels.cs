/*
 * Models for exchanging currencies, custom-field entities, contacts and Gravity Forms data with
 * WordPress. The serializable classes extend WordPressEntity, HeaderIdPair<long> or
 * LongIdSyncHeader and tag their properties with DataMember, and some also carry WordPressMapping
 * labels. Each equatable class checks base.Equals first and only then compares its own fields. Its
 * hash code starts from the base hash and folds in each of those fields by multiplying by 397 and
 * XORing. The plain classes at the end hold form entries, task requests, sync settings and Gravity
 * Forms responses, whose fields nest recursively.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Currency record mapped to WordPress; every property's WordPressMapping AdminLabel is exactly
    /// its own property name, and each is also a DataMember for data-contract serialization.
    /// </summary>
    [DataContract, Serializable]
    public class WordPressCurrency : WordPressEntity, IEquatable<WordPressCurrency>
    {
        private string _country;
        private string _currencyName;
        private string _code;
        private string _symbol;
        private bool _isShow;
        private bool _isDefault;
        private int _orderIndex;

        [DataMember, WordPressMapping(AdminLabel = "Country")]
        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }

        [DataMember, WordPressMapping(AdminLabel = "CurrencyName")]
        public string CurrencyName
        {
            get { return _currencyName; }
            set { _currencyName = value; }
        }

        [DataMember, WordPressMapping(AdminLabel = "Code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        [DataMember, WordPressMapping(AdminLabel = "Symbol")]
        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        [DataMember, WordPressMapping(AdminLabel = "IsShow")]
        public bool IsShow
        {
            get { return _isShow; }
            set { _isShow = value; }
        }

        [DataMember, WordPressMapping(AdminLabel = "IsDefault")]
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        [DataMember, WordPressMapping(AdminLabel = "OrderIndex")]
        public int OrderIndex
        {
            get { return _orderIndex; }
            set { _orderIndex = value; }
        }

        /// <summary>
        /// Returns Code, or an empty string when Code is null, so callers formatting a currency
        /// never get null back.
        /// </summary>
        public override string ToString()
        {
            return Code ?? "";
        }

        #region equality

        /// <summary>
        /// Shared WordPressEntity state is judged by base.Equals, and the seven currency fields are
        /// compared only after it passes. String == in C# is ordinal and case-sensitive, so codes
        /// that differ only in case are unequal.
        /// </summary>
        public bool Equals(WordPressCurrency other)
        {
            if (!base.Equals(other))
                return false;
            return Country == other.Country && CurrencyName == other.CurrencyName && Code == other.Code && Symbol == other.Symbol && IsShow == other.IsShow && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex;
        }

        /// <summary>
        /// Requires the exact runtime type, so a subclass instance with identical fields never
        /// equals a plain WordPressCurrency; this keeps a.Equals(b) and b.Equals(a) in agreement.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            if (obj.GetType() != GetType()) return false;

            var o = (WordPressCurrency)obj;
            return Equals(o);
        }

        /// <summary>
        /// Two null references compare equal through ReferenceEquals, and exactly one null compares
        /// unequal, so the typed Equals is reached only when both sides are non-null.
        /// </summary>
        public static bool operator ==(WordPressCurrency obj1, WordPressCurrency obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCurrency obj1, WordPressCurrency obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// When the right side is typed as object, the call goes through the virtual
        /// Equals(object), so the exact-type check applies before any fields are compared.
        /// </summary>
        public static bool operator ==(WordPressCurrency obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCurrency obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirror of the previous overload with the currency on the right; it calls
        /// obj2.Equals(obj1), so the comparison always runs on the WordPressCurrency side.
        /// </summary>
        public static bool operator ==(object obj1, WordPressCurrency obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressCurrency obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Folds the fields in the same order that Equals compares them, so records that Equals
        /// calls equal also hash equally. Example: a base hash of 1 and a Country hash of 5 give 1
        /// * 397 = 397, and 397 ^ 5 = 392. unchecked lets the repeated multiplication wrap on
        /// overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            unchecked
            {
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Country);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(CurrencyName);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Code);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Symbol);
                hash = (hash * 397) ^ IsShow.GetHashCode();
                hash = (hash * 397) ^ IsDefault.GetHashCode();
                hash = (hash * 397) ^ OrderIndex.GetHashCode();
            }
            return hash;
        }

        #endregion
    }

    /// <summary>
    /// Named subtype of HeaderIdPair&lt;long&gt; that adds no members; it exists so the Item
    /// attribute can register it under its own name.
    /// </summary>
    [Serializable, DataContract, Item("WordPressCurrencyHeaderPair", false, new string[] { })]
    public class WordPressCurrencyHeaderPair : HeaderIdPair<long>
    {

    }

    /// <summary>
    /// History entry for a currency header pair: OriginalId and Operation are stored alongside the
    /// inherited pair data through IHistoryBase.
    /// </summary>
    [Serializable, DataContract]
    public class WordPressCurrencyHeaderPairHistory : WordPressCurrencyHeaderPair, IHistoryBase
    {
        private Guid _originalId;
        private AccessOperation _operation;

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

        /// <summary>
        /// Inherited pair equality is checked first, then OriginalId (a Guid) and Operation (an
        /// AccessOperation) are compared by value.
        /// </summary>
        public bool Equals(WordPressCurrencyHeaderPairHistory other)
        {
            if (!base.Equals(other))
                return false;
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        /// <summary>
        /// As with the currency class, an exact runtime type match is needed, so a plain header
        /// pair never equals a history entry.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            if (obj.GetType() != this.GetType()) return false;

            var o = (WordPressCurrencyHeaderPairHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressCurrencyHeaderPairHistory obj1, WordPressCurrencyHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCurrencyHeaderPairHistory obj1, WordPressCurrencyHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressCurrencyHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCurrencyHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressCurrencyHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressCurrencyHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Because * binds tighter than ^, this evaluates as (((hash * 397) ^ OriginalId hash) *
        /// 397) ^ Operation hash. That is the same 397 folding used elsewhere, written as one
        /// expression.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            unchecked
            {
                return ((hash * 397) ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
            }
        }

    }

    /// <summary>
    /// Sync header with long ids that also carries the currency Code; Code takes part in both
    /// equality and hashing.
    /// </summary>
    [Serializable, DataContract]
    public class WordPressCurrencySyncHeader : LongIdSyncHeader
    {
        private string _code;

        [DataMember]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Code is compared with ordinal, case-sensitive string ==, and only after base.Equals
        /// succeeds.
        /// </summary>
        public bool Equals(WordPressCurrencySyncHeader other)
        {
            if (!base.Equals(other))
                return false;
            return Code == other.Code;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            if (obj.GetType() != this.GetType()) return false;

            var o = (WordPressCurrencySyncHeader)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressCurrencySyncHeader obj1, WordPressCurrencySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCurrencySyncHeader obj1, WordPressCurrencySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressCurrencySyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCurrencySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressCurrencySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressCurrencySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixes the Code hash into the inherited header hash with one 397 multiply-and-XOR step,
        /// in unchecked context so overflow wraps.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            unchecked
            {
                return (hash * 397) ^ EquatableUtils.GetObjectHashCode(Code);
            }
        }

    }

    /// <summary>
    /// WordPress entity that carries arbitrary extra values in Extensions; the WordPressMapping
    /// FieldLabel maps this dictionary to CustomFields.
    /// </summary>
    [DataContract, Serializable]
    public class WordPressEntityWithExtension : WordPressEntity, IEquatable<WordPressEntityWithExtension>
    {
        private IDictionary<string, object> _extensions;

        /// <summary>
        /// Starts each instance with an empty Dictionary, so a new entity has a usable Extensions
        /// map. The public setter can still replace it with another instance or null.
        /// </summary>
        public WordPressEntityWithExtension()
        {
            Extensions = new Dictionary<string, object>();
        }

        [DataMember]
        [WordPressMapping(FieldLabel = "CustomFields")]
        public IDictionary<string, object> Extensions
        {
            get
            {
                return _extensions;
            }
            set
            {
                _extensions = value;
            }
        }

        #region equality

        /// <summary>
        /// Extensions is compared through EquatableUtils.IsDictionaryEqual after base.Equals
        /// passes. That rule, and GetDictionaryHashCode in GetHashCode, decide how two maps with
        /// the same keys and values compare.
        /// </summary>
        public bool Equals(WordPressEntityWithExtension other)
        {
            if (!base.Equals(other))
                return false;
            return EquatableUtils.IsDictionaryEqual(Extensions, other.Extensions);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            if (obj.GetType() != this.GetType()) return false;

            var o = (WordPressEntityWithExtension)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressEntityWithExtension obj1, WordPressEntityWithExtension obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressEntityWithExtension obj1, WordPressEntityWithExtension obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressEntityWithExtension obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressEntityWithExtension obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressEntityWithExtension obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressEntityWithExtension obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The dictionary hash is mixed in with one 397 step so it matches the dictionary
        /// comparison in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            unchecked
            {
                return (hash * 397) ^ EquatableUtils.GetDictionaryHashCode<string, object>(Extensions);
            }
        }

        #endregion
    }

    /// <summary>
    /// ContactLong extended with values taken from a form entry; unlike the WordPress models, these
    /// properties carry no DataMember or mapping attributes.
    /// </summary>
    public class ContactLongExtension : ContactLong
    {
        public DateTime StartTime { get; set; }

        #region Form Field

        /// <summary>
        /// EntryId is an int, the same type as FormSyncConfig.LastEntryId.
        /// </summary>
        public int EntryId { get; set; }
        public EmailAddress EmailAddress { get; set; }
        public PostAddress PostAddress { get; set; }
        public PhoneNumber PhoneNumber { get; set; }
        /// <summary>
        /// MobileNumber reuses the PhoneNumber type and is kept separate from PhoneNumber.
        /// </summary>
        public PhoneNumber MobileNumber { get; set; }
        public Guid ProjectId { get; set; }
        public string EnquiryType { get; set; }
        public string ToolModel { get; set; }
        public string ToolSerialNumber { get; set; }
        public string FileUrl { get; set; }

        #endregion


    }

    /// <summary>
    /// Input for creating a task: the ContactId and ProjectId Guids plus the enquiry text fields,
    /// several of which share names with ContactLongExtension properties.
    /// </summary>
    public class TaskCreateRequest
    {
        public Guid ContactId { get; set; }
        public Guid ProjectId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EnquiryType { get; set; }
        public string ToolModel { get; set; }
        public string ToolSerialNumber { get; set; }
        public string Comment { get; set; }
        public string FileUrl { get; set; }
    }

    /// <summary>
    /// Sync settings for a form: an Id, a StartTime and LastEntryId, whose int type matches
    /// ContactLongExtension.EntryId.
    /// </summary>
    public class FormSyncConfig
    {
        public Guid Id { get; set; }
        public DateTime StartTime { get; set; }
        public int LastEntryId { get; set; }
    }

    /// <summary>
    /// Response wrapper: Status holds an int code and Response holds the decoded form.
    /// </summary>
    [Serializable]
    public class GravityFormResponse
    {
        public int Status { get; set; }
        public GravityForm Response { get; set; }
    }
    /// <summary>
    /// Same wrapper shape as GravityFormResponse, but the payload is a page of entries.
    /// </summary>
    [Serializable]
    public class GravityFormEntryResponse
    {
        public int Status { get; set; }
        public GravityFormEntry Response { get; set; }
    }

    [Serializable]
    public class GravityFormEntry
    {
        /// <summary>
        /// Total_Count is typed as a string, so it must be parsed before being used as a number.
        /// Each entry in Entries is a string-to-string dictionary, so every field value arrives as
        /// text.
        /// </summary>
        public String Total_Count { get; set; }
        public IList<IDictionary<string, string>> Entries { get; set; }
    }

    [Serializable]
    public class GravityForm
    {
        public int Id { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Fields lists the form's fields in the order the response supplies them.
        /// </summary>
        public IList<GravityField> Fields { get; set; }
    }
    [Serializable]
    public class GravityField
    {
        public string Type { get; set; }
        /// <summary>
        /// Id is a float, so non-integer identifiers can be held. Inputs nests further GravityField
        /// objects, so a field can contain sub-inputs of the same shape.
        /// </summary>
        public float Id { get; set; }
        public string Label { get; set; }
        public string AdminLabel { get; set; }
        public IList<GravityField> Inputs { get; set; }
    }

    /// <summary>
    /// Pairs a file's path with its name; both are plain strings set by the caller.
    /// </summary>
    public class DownloadFileInfo
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
    }
}
