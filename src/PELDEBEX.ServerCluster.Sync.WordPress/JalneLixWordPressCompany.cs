/*
 * Holds a company record for sync, a name and a list of email address strings layered on the
 * generic JalneLixWordPressEntity<WordPressCompany> base, and gives it value equality.
 * Equals(object) first demands the exact same runtime type, then hands off to the typed Equals,
 * which checks the inherited part before the name and the list. The six operators each end in one
 * of these Equals methods after reference and null checks, and GetHashCode mixes the same three
 * parts that Equals compares.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [DataContract]
    [Serializable]
    [Item("JalneLixWordPressCompany", false, new string[] { })]
    public class JalneLixWordPressCompany : JalneLixWordPressEntity<WordPressCompany>, IEquatable<JalneLixWordPressCompany>
    {
        // Starts EmailAddresses as an empty list, so a new instance compares and hashes against an
        // empty list instead of null.
        public JalneLixWordPressCompany()
        {
            EmailAddresses = new List<string>();
        }

        private string m_companyName;
        [Field("CompanyName")]
        [DataMember]
        public string CompanyName
        {
            get { return m_companyName; }
            set { m_companyName = value; }
        }

        // The Field mapping sits on this private string, not on the EmailAddresses list; the two
        // are separate storage and nothing in this class copies between them.
        [Field("EmailAddresses")]
        private string m_emailAddresses;

        private IList<string> m_emailAddressList;
        [DataMember]
        public IList<string> EmailAddresses
        {
            get { return m_emailAddressList; }
            set { m_emailAddressList = value; }
        }

        #region Equality

        // The inherited part is compared first, so the name and list are only examined when it
        // matches; the list comparison is left to EquatableUtils.IsListEqual.
        public bool Equals(JalneLixWordPressCompany other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return
                CompanyName == other.CompanyName
                && EquatableUtils.IsListEqual(EmailAddresses, other.EmailAddresses)
                ;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // Exact type match: a JalneLixWordPressCompanyHistory with identical company fields
            // still returns false here, which keeps this overload symmetric with the history
            // class's override.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            var other = (JalneLixWordPressCompany) obj;
            return Equals(other);
        }

        public static bool operator ==(JalneLixWordPressCompany obj1, JalneLixWordPressCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // The is null pattern never calls a user-defined ==, so these checks cannot recurse
            // into this operator.
            if (obj1 is null
                || obj2 is null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressCompany obj1, JalneLixWordPressCompany obj2)
        {
            return !(obj1 == obj2);
        }

        // With an object right-hand side, obj1.Equals(obj2) binds to the Equals(object) override,
        // so the exact type check applies.
        public static bool operator ==(JalneLixWordPressCompany obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null
                || obj2 is null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressCompany obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null
                || obj2 is null)
            {
                return false;
            }

            // The operands are swapped so the typed instance's Equals(object) runs, giving the
            // same result as the other mixed overload.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressCompany obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked lets the multiplications wrap on overflow. Example: if the base hashes
                // to 1 and the other two parts hash to 0, the result is (1*397)*397 = 157609. All
                // three inputs are settable, so changing one after the object is stored as a
                // dictionary key or set member changes its hash.
                return ((base.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode(CompanyName)) * 397 ^
                       EquatableUtils.GetListHashCode(EmailAddresses);
            }
        }

        #endregion

    }
}
