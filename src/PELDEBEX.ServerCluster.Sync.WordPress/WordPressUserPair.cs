/*
 * Declares the stored pairing record for user headers and its history form. The pairing class adds
 * no members: everything, including equality, comes from HeaderIdPair<long>, and only the item
 * name given by the attribute is new. The history class adds OriginalId and Operation. Its
 * Equals(object) checks the exact runtime type and passes to the typed Equals, which runs the pair
 * comparison first. The operator overloads all reach Equals after reference and null checks.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Concurrent;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Interface;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region Record Object

    /// <summary>
    /// All state and equality come from HeaderIdPair&lt;long&gt;. This class only supplies the item
    /// name.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("WordPressUserHeaderPair", false)]
    public class WordPressUserHeaderPair : HeaderIdPair<long>
    { }

    [Serializable]
    [DataContract]
    public class WordPressUserHeaderPairHistory : WordPressUserHeaderPair, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(WordPressUserHeaderPairHistory other)
        {
            if (!base.Equals(other)) return false;
            // Guid and enum values are compared by value here, and this happens only after the
            // inherited pair fields match.
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Only an exact WordPressUserHeaderPairHistory can match, so a plain pair never equals
            // its history entry.
            if (obj.GetType() != GetType()) return false;
            WordPressUserHeaderPairHistory o = (WordPressUserHeaderPairHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressUserHeaderPairHistory obj1, WordPressUserHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // The object casts keep the null checks as reference tests and avoid calling this
            // operator again.
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressUserHeaderPairHistory obj1, WordPressUserHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressUserHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressUserHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressUserHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressUserHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Multiplication binds before XOR, so the inherited hash and OriginalId's hash are
            // each multiplied by 397 and then XORed together with Operation's hash. With hashes of
            // 2, 3 and 1 this gives 794 ^ 1191 ^ 1 = 1980. If the first two hashes are equal,
            // their products cancel and only Operation's hash is left.
            return base.GetHashCode() * 397 ^ OriginalId.GetHashCode() * 397 ^ Operation.GetHashCode();
        }
    }
    #endregion
}
