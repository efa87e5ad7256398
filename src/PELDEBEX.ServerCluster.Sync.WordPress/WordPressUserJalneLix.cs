/*
 * Defines the GUID-keyed side of website user sync. A header adds a Username to the GUID-id
 * header. A stored record wraps WordPressUser data and keeps Username as a separate field. A
 * history subclass of that record adds OriginalId and Operation. Each class uses the same equality
 * pattern: Equals(object) accepts only the exact runtime type and hands off to the typed Equals,
 * and that method calls the base comparison before checking its own fields. The == and !=
 * overloads reach Equals after reference and null checks. Each GetHashCode multiplies the base
 * hash by 397 and XORs in the class's own fields, so objects that compare equal hash equally.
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
    public class JalneLixUserSyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public string Username { get; set; }

        public bool Equals(JalneLixUserSyncHeader other)
        {
            if (!base.Equals(other)) return false;
            // This is an ordinal, case-sensitive string comparison, and two null usernames count
            // as equal.
            return Username == other.Username;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Because this needs the exact runtime type, a derived instance never equals a plain
            // header through this path.
            if (obj.GetType() != GetType()) return false;
            JalneLixUserSyncHeader o = (JalneLixUserSyncHeader)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixUserSyncHeader obj1, JalneLixUserSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixUserSyncHeader obj1, JalneLixUserSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixUserSyncHeader obj1, object obj2)
        {
            // These mixed-type overloads make a comparison with an object-typed operand use Equals
            // instead of plain reference identity.
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixUserSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixUserSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixUserSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // The inherited GUID-header hash is scaled by 397 before the Username hash is XORed
            // in.
            return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Username);
        }
    }
    #endregion

    #region Record Object

    /// <summary>
    /// Local copy of a website user, stored under the item name "JalneLixWordPressUser". The
    /// username is held as a field beside the wrapped WordPressUser data.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("JalneLixWordPressUser", false)]
    public class JalneLixWordPressUser : JalneLixWordPressObject<WordPressUser>, IEquatable<JalneLixWordPressUser>
    {
        /// <summary>
        /// Username is checked after the wrapped object's own comparison has already passed.
        /// </summary>
        [Field("Username")]
        [DataMember]
        public string Username { get; set; }

        public bool Equals(JalneLixWordPressUser other)
        {
            // This typed overload has no type check of its own. The exact-type check is in
            // Equals(object), which calls this method.
            if (!base.Equals(other)) return false;
            return Username == other.Username;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Since the type must match exactly, a history entry and a live user record never
            // compare equal through Equals(object), even if their fields are the same.
            if (obj.GetType() != GetType()) return false;
            JalneLixWordPressUser o = (JalneLixWordPressUser)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressUser obj1, JalneLixWordPressUser obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressUser obj1, JalneLixWordPressUser obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressUser obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressUser obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressUser obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressUser obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Username);
        }
    }

    /// <summary>
    /// A history entry is the full user record plus OriginalId and Operation. Its equality
    /// therefore covers all inherited fields and adds these two.
    /// </summary>
    [Serializable]
    [DataContract]
    public class JalneLixWordPressUserHistory : JalneLixWordPressUser, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(JalneLixWordPressUserHistory other)
        {
            if (!base.Equals(other)) return false;
            // base.Equals resolves to the user record's typed Equals, which compares the wrapped
            // data and Username. OriginalId and Operation are then compared by value.
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // The exact-type requirement keeps history entries apart from live user records that
            // hold the same data.
            if (obj.GetType() != GetType()) return false;
            JalneLixWordPressUserHistory o = (JalneLixWordPressUserHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressUserHistory obj1, JalneLixWordPressUserHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressUserHistory obj1, JalneLixWordPressUserHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressUserHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressUserHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressUserHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressUserHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Each step scales the running hash before XORing in the next field. With hashes of 2,
            // 3 and 1, the steps are 2 * 397 = 794, then 794 ^ 3 = 793, then 793 * 397 = 314821,
            // and 314821 ^ 1 = 314820.
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }
    #endregion
}
