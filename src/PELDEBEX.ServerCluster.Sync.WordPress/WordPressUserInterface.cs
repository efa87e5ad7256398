/*
 * Holds two shapes of website user data. The first is a sync header that adds a Username to the
 * long-id header and gives it value equality. The second is the WordPressUser record, whose
 * properties each carry a serialization marker and a mapping label. Equality on the header works
 * in three steps: Equals(object) checks the exact runtime type, the typed Equals combines the
 * inherited comparison with an ordinal Username match, and every operator overload ends up in
 * Equals after reference and null checks. GetHashCode folds the Username hash into the inherited
 * one.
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
    #region Sync Header

    [Serializable]
    [DataContract]
    public class WordPressUserSyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public string Username { get; set; }

        public bool Equals(WordPressUserSyncHeader other)
        {
            if (!base.Equals(other)) return false;
            // String == is an ordinal, case-sensitive comparison, so "Admin" and "admin" are
            // different headers. Two null usernames count as equal.
            return Username == other.Username;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Only objects of exactly this runtime type can match. Any other type, derived types
            // included, returns false.
            if (obj.GetType() != GetType()) return false;
            WordPressUserSyncHeader o = (WordPressUserSyncHeader)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressUserSyncHeader obj1, WordPressUserSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // The casts keep these null tests as reference comparisons rather than calls into this
            // operator.
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressUserSyncHeader obj1, WordPressUserSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressUserSyncHeader obj1, object obj2)
        {
            // When both sides are the same reference, or both are null, the result is true before
            // Equals is reached.
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressUserSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressUserSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            // The typed instance's Equals decides, so the answer is the same whichever side the
            // object-typed operand is on.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressUserSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // The inherited hash is multiplied by 397 before the XOR. The Username hash comes from
            // EquatableUtils so that a null name can be passed to it.
            return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Username);
        }
    }
    #endregion

    #region Record Object

    /// <summary>
    /// A flat record of the user's fields. Each property carries an AdminLabel that ties it to a
    /// named field through the mapping attribute.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressUser : WordPressEntity
    {
        [WordPressMapping(AdminLabel = "FirstName")]
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        [WordPressMapping(AdminLabel = "LastName")]
        public string LastName { get; set; }
        [WordPressMapping(AdminLabel = "WordPressUserName")]
        [DataMember]
        public string WordPressUserName { get; set; }
        [WordPressMapping(AdminLabel = "Email")]
        [DataMember]
        public string Email { get; set; }
        [WordPressMapping(AdminLabel = "Phone")]
        [DataMember]
        public string Phone { get; set; }
        /// <summary>
        /// Both password labels start with "Password." and differ only in the text after the dot.
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "Password.Enter Password")]
        public string Password { get; set; }
        [WordPressMapping(AdminLabel = "Password.Confirm Password")]
        [DataMember]
        public string ConfirmPassword { get; set; }
        [DataMember]
        [WordPressMapping(AdminLabel = "UserRole")]
        public string UserRole { get; set; }
        /// <summary>
        /// A newly built user has Enabled set to false until a value is assigned.
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "Enabled")]
        public bool Enabled { get; set; }
    }
    #endregion
}
