/*
 * Assigns an SMS number to a user and records two default flags: whether this number is the user's
 * default and whether this user is the number's default. Equality covers the ObjectBase part and
 * all four fields, and the hash mixes the same fields. The operator overloads defer to Equals
 * after the reference and null checks.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [Item("UserSMSNumber")]
    [DataContract]
    public class UserSMSNumber : ObjectBase, IEquatable<UserSMSNumber>
    {
        Guid userId;
        string sMSNumber;
        bool isDefaultForUser;
        bool isDefaultForSMSNumber;

        [DataMember]
        [Field("UserId")]
        public Guid UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        [DataMember]
        [Field("SMSNumber")]
        public string SMSNumber
        {
            get { return sMSNumber; }
            set { sMSNumber = value; }
        }

        [DataMember]
        [Field("IsDefaultForUser")]
        public bool IsDefaultForUser
        {
            get { return isDefaultForUser; }
            set { isDefaultForUser = value; }
        }

        [DataMember]
        [Field("IsDefaultForSMSNumber")]
        public bool IsDefaultForSMSNumber
        {
            get { return isDefaultForSMSNumber; }
            set { isDefaultForSMSNumber = value; }
        }

        public bool Equals(UserSMSNumber other)
        {
            if (!base.Equals((ObjectBase)other)) return false;
            // String == on SMSNumber is an ordinal, case-sensitive comparison, and two nulls count
            // as equal.
            return (UserId == other.UserId
                && SMSNumber == other.SMSNumber
                && IsDefaultForUser == other.IsDefaultForUser
                && IsDefaultForSMSNumber == other.IsDefaultForSMSNumber);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // The exact type check stops a UserSMSNumberHistory from equalling a plain
            // UserSMSNumber through this method.
            if (obj.GetType() != GetType()) return false;
            UserSMSNumber o = obj as UserSMSNumber;
            return this.Equals(o);
        }

        public static bool operator ==(UserSMSNumber obj1, UserSMSNumber obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(UserSMSNumber obj1, UserSMSNumber obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(UserSMSNumber obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(UserSMSNumber obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, UserSMSNumber obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            // Equals is called on obj2 because obj1 is known only as object, so it resolves to
            // Equals(object) with its type check.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, UserSMSNumber obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Each step multiplies the running value by 397 and XORs in the next field, so field
            // order matters. The string goes through EquatableUtils.GetObjectHashCode, and each
            // bool adds 1 for true or 0 for false. For example, with every hashed input 0, setting
            // only IsDefaultForSMSNumber to true gives 1, while setting only IsDefaultForUser to
            // true gives 397.
            return ((((base.GetHashCode() * 397)
                ^ UserId.GetHashCode()) * 397
                ^ EquatableUtils.GetObjectHashCode(SMSNumber)) * 397
                ^ IsDefaultForUser.GetHashCode()) * 397
                ^ IsDefaultForSMSNumber.GetHashCode();
        }
    }
}
