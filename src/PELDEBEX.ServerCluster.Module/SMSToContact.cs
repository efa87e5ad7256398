/*
 * Link row that ties one SMS record to one contact by their Guids, with Item and Field attributes
 * naming the item and its two columns. Two links are equal only if the ObjectBase part and both
 * ids match. The == and != overloads for every mix of this type and object send their comparisons
 * through Equals.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [Item("SMSToContact")]
    [DataContract]
    public class SMSToContact : ObjectBase, IEquatable<SMSToContact>
    {
        Guid sMSId;
        Guid contactId;

        [DataMember]
        [Field("SMSId")]
        public Guid SMSId
        {
            get { return sMSId; }
            set { sMSId = value; }
        }

        [DataMember]
        [Field("ContactId")]
        public Guid ContactId
        {
            get { return contactId; }
            set { contactId = value; }
        }

        public bool Equals(SMSToContact other)
        {
            // The ObjectBase fields are compared first, and SMSId and ContactId are compared only
            // if those agree.
            if (!base.Equals((ObjectBase)other)) return false;
            return (SMSId == other.SMSId
                && ContactId == other.ContactId);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // An exact type match is required, so a derived SMSToContactHistory with the same ids
            // is never equal through this method.
            if (obj.GetType() != GetType()) return false;
            SMSToContact o = obj as SMSToContact;
            return this.Equals(o);
        }

        public static bool operator ==(SMSToContact obj1, SMSToContact obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            // This line runs only when both sides are non-null and distinct references, so Equals
            // never receives null from the operators.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSToContact obj1, SMSToContact obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(SMSToContact obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSToContact obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, SMSToContact obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, SMSToContact obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The hash uses the same fields as Equals, which keeps equal links on equal hash codes:
        /// ((base * 397) ^ SMSId) * 397 ^ ContactId, wrapping on overflow under the default
        /// unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            return ((base.GetHashCode() * 397)
                ^ SMSId.GetHashCode()) * 397
                ^ ContactId.GetHashCode();
        }
    }
}
