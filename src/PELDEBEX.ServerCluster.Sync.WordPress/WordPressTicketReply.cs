/*
 * Holds one reply in a ticket's Replies list as a serializable data contract; the first four
 * properties are mapped to WordPress admin labels and the rest are unmapped. Equality compares all
 * nine string properties. Equals(object) and the == overloads reach the typed Equals after
 * reference and null checks, and GetHashCode combines the same nine fields in the same order.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    ///  WordPressTicketReply class
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressTicketReply
    {
        /// <summary>
        /// Message
        /// </summary>
        [WordPressMapping(AdminLabel = "message")]
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Attachments
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "attachfile")]
        public string AttachFile { get; set; }

        /// <summary>
        /// UserName
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "username")]
        public string UserName { get; set; }

        /// <summary>
        /// Data Created
        /// </summary>
        [WordPressMapping(AdminLabel = "datacreated")]
        [DataMember]
        public string DataCreated { get; set; }

        /// <summary>
        /// Email Address
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// User Role
        /// </summary>
        [DataMember]
        public string UserRole { get; set; }

        /// <summary>
        /// FirstName
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// LastName
        /// </summary>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Date Created
        /// </summary>
        [DataMember]
        public string UnixDateCreated { get; set; }





        /// <summary>
        /// This class has no base to defer to, so the reference and null checks happen here
        /// directly. All nine fields are strings compared ordinally and case-sensitively.
        /// DataCreated and UnixDateCreated match only when their text is identical, so two replies
        /// holding the same moment written in different formats are unequal.
        /// </summary>
        public bool Equals(WordPressTicketReply other)
        {
            if (ReferenceEquals(other, this))
                return true;
            if (other is null)
                return false;
            // A property added to the class must join this chain and GetHashCode together.
            return Message == other.Message &&
                   AttachFile == other.AttachFile &&
                   UserName == other.UserName &&
                   DataCreated == other.DataCreated &&
                   Email == other.Email &&
                   UserRole == other.UserRole&&
                   FirstName==other.FirstName&&
                   LastName==other.LastName&&
                   UnixDateCreated==other.UnixDateCreated;
        }

        /// <summary>
        /// The exact runtime type must match, so an instance of a derived type never equals a plain
        /// reply.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (obj is null)
                return false;
            if (obj.GetType() != GetType())
                return false;
            // The cast cannot fail because the type check above has already passed.
            var objToCompare = (WordPressTicketReply)obj;
            return Equals(objToCompare);
        }

        /// <summary>
        /// Two nulls are equal and a single null is unequal before Equals is reached, so Equals
        /// never runs on a null left operand.
        /// </summary>
        public static bool operator ==(WordPressTicketReply obj1, WordPressTicketReply obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTicketReply obj1, WordPressTicketReply obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressTicketReply obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTicketReply obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Swapped so that Equals runs on the operand known to be a reply.
        /// </summary>
        public static bool operator ==(object obj1, WordPressTicketReply obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressTicketReply obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Starts from Message's hash, since there is no base hash. It then multiplies by 397 and
        /// XORs in each later field in declaration order. For example, if Message hashed to 2 and
        /// AttachFile to 3, the second step gives 2*397 = 794, then 794 ^ 3 = 793.
        /// </summary>
        public override int GetHashCode()
        {
            var result = Message.GetObjectHashCode();
            result = (result * 397) ^ AttachFile.GetObjectHashCode();
            result = (result * 397) ^ UserName.GetObjectHashCode();
            result = (result * 397) ^ DataCreated.GetObjectHashCode();
            result = (result * 397) ^ Email.GetObjectHashCode();
            result = (result * 397) ^ UserRole.GetObjectHashCode();
            result = (result * 397) ^ FirstName.GetObjectHashCode();
            result = (result * 397) ^ LastName.GetObjectHashCode();
            result = (result * 397) ^ UnixDateCreated.GetObjectHashCode();
            return result;
        }
    }
}
