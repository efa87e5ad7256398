/*
 * Wraps one string id, PhoneVoicemailId, in an ObjectBase with value equality. Equals(object)
 * drops null and other runtime types and then calls the typed Equals. The typed Equals requires
 * the inherited comparison to succeed and then compares the ids as strings. The == and !=
 * overloads all route through these methods, and GetHashCode combines the base hash with a hash of
 * the id taken through EquatableUtils.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [Item("PhoneVoicemailCapture")]
    [DataContract]
    public class PhoneVoicemailCapture :  ObjectBase ,IEquatable<PhoneVoicemailCapture>
    {
        private string phonevoicemailid;
        [Field("PhoneVoicemailId")]
        [DataMember]
        public string PhoneVoicemailId
        {
            get{return this.phonevoicemailid;}
            set{ this.phonevoicemailid= value;}
        }

        /// <summary>
        /// String == compares contents ordinally, so two ids match only with identical characters,
        /// case included; two null ids also count as equal.
        /// </summary>
        public bool Equals(PhoneVoicemailCapture other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return this.PhoneVoicemailId==other.PhoneVoicemailId;
        }

        /// <summary>
        /// A subclass instance fails the exact-type test even if its id matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            // if both are the same instance, return true.
            if (obj == (object)this)
            {
                return true;
            }

            // if obj is null, return false.
            if (obj == null)
            {
                return false;
            }

            //if not the same type, return false.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            // take advantage of the typed Equals method.
            var temp = (PhoneVoicemailCapture)obj;
            return Equals(temp);
        }

        /// <summary>
        /// The first check catches both-null and same-instance pairs, leaving the second to return
        /// false when exactly one side is null.
        /// </summary>
        public static bool operator ==(PhoneVoicemailCapture obj1, PhoneVoicemailCapture obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // ReSharper disable once CompareNonConstrainedGenericWithNull
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneVoicemailCapture obj1, PhoneVoicemailCapture obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(PhoneVoicemailCapture obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // ReSharper disable once CompareNonConstrainedGenericWithNull
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneVoicemailCapture obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Calls obj2.Equals(obj1), so this class's override, rather than an arbitrary object's
        /// Equals, makes the comparison.
        /// </summary>
        public static bool operator ==(object obj1, PhoneVoicemailCapture obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // ReSharper disable once CompareNonConstrainedGenericWithNull
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, PhoneVoicemailCapture obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Example: base hash 5 and an id hash of 9 give 5*397=1985, and 1985^9=1992; unchecked
        /// lets larger products wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(this.PhoneVoicemailId);
                return result;
            }
        }
    }
}
