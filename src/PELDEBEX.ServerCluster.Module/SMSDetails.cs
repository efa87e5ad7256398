/*
 * Defines an SMS detail record with value equality, plus a history variant that adds OriginalId
 * and Operation. Type and Status are stored in private string fields marked with Field and exposed
 * as enum properties marked with DataMember. Those strings are parsed on every read and formatted
 * on every write. Equality compares base state and every data field, and the 397 multiply-xor hash
 * folds in the same fields in the same order. The history class repeats the equality pattern and
 * extends both the comparison and the hash with its two extra fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [Item("SMSDetail", false, new string[] { })]
    [DataContract()]
    public class SMSDetail : ObjectBase, IEquatable<SMSDetail>
    {
        [DataMember()]
        [Field("SMSMainId")]
        public Guid SMSMainId { get; set; }

        // Holds Type as text; the Field attribute sits on this string, while the enum property
        // carries DataMember instead.
        [Field("Type")]
        private string m_type;

        [DataMember()]
        public SMSType Type
        {
            // Null or empty text yields default(SMSType), the enum's zero value. Otherwise
            // Enum.Parse converts the text case-sensitively; a name that is not a member throws
            // ArgumentException, while numeric text such as "5" parses even if no member has that
            // value.
            get { return string.IsNullOrEmpty(m_type) ? default(SMSType) : (SMSType)Enum.Parse(typeof(SMSType), m_type); }
            // ToString writes the member name, or digits for an undefined value, and both forms
            // parse back in the getter.
            set { m_type = value.ToString(); }
        }

        [DataMember()]
        [Field("IsIncoming")]
        public bool IsIncoming { get; set; }

        [DataMember()]
        [Field("Body")]
        public string Body { get; set; }

        [DataMember()]
        [Field("FailedReason")]
        public string FailedReason { get; set; }

        [DataMember()]
        [Field("IsRead")]
        public bool IsRead { get; set; }

        [DataMember()]
        [Field("IsDraft")]
        public bool IsDraft { get; set; }

        [Field("Status")]
        private string m_status;

        [DataMember()]
        public SMSStatus Status
        {
            // Same scheme as Type: empty text reads as default(SMSStatus), and anything else must
            // parse as a member name or number.
            get { return string.IsNullOrEmpty(m_status) ? default(SMSStatus) : (SMSStatus)Enum.Parse(typeof(SMSStatus), m_status); }
            set { m_status = value.ToString(); }
        }


        [DataMember()]
        [Field("SentOn")]
        public System.DateTime SentOn { get; set; }

        [DataMember()]
        [Field("UserId")]
        public Guid UserId { get; set; }


        public bool Equals(SMSDetail other)
        {
            if (!base.Equals(other))
                return false;

            // Type and Status are compared after parsing, so each call reparses the stored strings
            // of both objects. SentOn uses DateTime equality, which compares ticks and ignores
            // Kind.
            return SMSMainId == other.SMSMainId && Type == other.Type && IsIncoming == other.IsIncoming && Body == other.Body &&
                   FailedReason == other.FailedReason && IsRead == other.IsRead && IsDraft == other.IsDraft && Status == other.Status &&
                   SentOn == other.SentOn && UserId == other.UserId;
        }

        public override bool Equals(object obj)
        {
            // The object cast keeps this a reference test instead of invoking the overloaded
            // operators.
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            // Exact-type test: through this method an SMSDetail never equals an SMSDetailHistory.
            if (obj.GetType() != this.GetType())
                return false;

            SMSDetail other = (SMSDetail)obj;
            return this.Equals(other);
        }

        public static bool operator ==(SMSDetail obj1, SMSDetail obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
                return true;

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSDetail obj1, SMSDetail obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(SMSDetail obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
                return true;

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSDetail obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        // Calls Equals on the SMSDetail operand so its override decides the result whichever side
        // it is on.
        public static bool operator ==(object obj1, SMSDetail obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
                return true;

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, SMSDetail obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Folds the base hash and ten fields in as h*397 ^ fieldHash, in the same order as
            // Equals; the enum hashes again reparse the stored strings.
            return (((((((((base.GetHashCode() * 397 ^ SMSMainId.GetHashCode()) * 397 ^ Type.GetHashCode()) * 397 ^ IsIncoming.GetHashCode()) * 397 ^
                    EquatableUtils.GetObjectHashCode(Body)) * 397 ^ EquatableUtils.GetObjectHashCode(FailedReason)) * 397 ^ IsRead.GetHashCode()) * 397 ^ IsDraft.GetHashCode()) * 397 ^
                    Status.GetHashCode()) * 397 ^ SentOn.GetHashCode()) * 397 ^ UserId.GetHashCode();
        }
    }


    /// <summary>
    /// Extends SMSDetail with OriginalId and Operation, and both take part in equality and the
    /// hash.
    /// </summary>
    [Serializable]
    [DataContract()]
    public class SMSDetailHistory : SMSDetail, IHistoryBase
    {
        [DataMember()]
        public Guid OriginalId { get; set; }

        [DataMember()]
        public AccessOperation Operation { get; set; }

        public bool Equals(SMSDetailHistory other)
        {
            // Binds to Equals(SMSDetail), so all detail fields must match before the two history
            // fields are checked.
            if (!base.Equals(other))
                return false;

            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            if (obj.GetType() != this.GetType())
                return false;

            SMSDetailHistory other = (SMSDetailHistory)obj;
            return this.Equals(other);
        }

        public static bool operator ==(SMSDetailHistory obj1, SMSDetailHistory obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
                return true;

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSDetailHistory obj1, SMSDetailHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(SMSDetailHistory obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
                return true;

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSDetailHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, SMSDetailHistory obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
                return true;

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, SMSDetailHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }
}
