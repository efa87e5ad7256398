/*
 * Holds a company's invoice header details: name, business number, logo id, postal address, phone,
 * email, website and signature. Each property is a DataMember over a private field, so
 * data-contract serialization carries every value. Equality is by value. Equals(object) rejects
 * other runtime types and then calls the typed Equals. The typed Equals first defers to ObjectBase
 * and then compares every field. All six == and != overloads route into Equals, and GetHashCode
 * folds in the same fields that Equals compares.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract, Serializable]
    public class InvoiceCompany : ObjectBase, IEquatable<InvoiceCompany>
    {
        private string _name;
        private string _businessNumber;
        /// <summary>
        /// Left unset, this is Guid.Empty, and Guid.Empty also takes part in equality and hashing.
        /// </summary>
        private Guid _logoId;
        private PostAddress _address;
        private string _telNumber;
        private string _emailAddress;
        private string _website;
        private string _signature;

        public InvoiceCompany()
        {
            // Gives a newly constructed company a non-null Address. DataContractSerializer does
            // not run constructors, so a deserialized instance gets Address only from the payload.
            Address = new PostAddress();
        }

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public string BusinessNumber
        {
            get { return _businessNumber; }
            set { _businessNumber = value; }
        }

        [DataMember]
        public Guid LogoId
        {
            get { return _logoId; }
            set { _logoId = value; }
        }

        [DataMember]
        public PostAddress Address
        {
            get { return _address; }
            set { _address = value; }
        }

        [DataMember]
        public string TelNumber
        {
            get { return _telNumber; }
            set { _telNumber = value; }
        }

        [DataMember]
        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }

        [DataMember]
        public string Website
        {
            get { return _website; }
            set { _website = value; }
        }

        [DataMember]
        public string Signature
        {
            get { return _signature; }
            set { _signature = value; }
        }

        #region IEquatable<InvoiceCompany> Members
        /// <summary>
        /// ObjectBase.Equals must pass first, and then each field must match. Strings compare by
        /// content with ==, and Address uses whatever == PostAddress defines.
        /// </summary>
        public bool Equals(InvoiceCompany other)
        {
            if (!base.Equals(other))
                return false;

            return Name == other.Name &&
                BusinessNumber == other.BusinessNumber &&
                LogoId == other.LogoId && 
                Address == other.Address && 
                TelNumber == other.TelNumber &&
                EmailAddress == other.EmailAddress &&
                Website == other.Website &&
                Signature == other.Signature;
        }

        public override bool Equals(object obj)
        {
            // Same reference is equal at once, which skips the field-by-field work.
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            // Requires the exact runtime type, so an InvoiceCompanyHistory never equals a plain
            // InvoiceCompany through this path, even when every shared field matches.
            if (obj.GetType() != this.GetType())
                return false;

            InvoiceCompany p = (InvoiceCompany)obj;
            return Equals(p);
        }

        public static bool operator ==(InvoiceCompany obj1, InvoiceCompany obj2)
        {
            // Two nulls, or the same reference, count as equal. After that check, exactly one null
            // operand gives false.
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            return (obj1.Equals(obj2));
        }

        public static bool operator !=(InvoiceCompany obj1, InvoiceCompany obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The mixed overloads let comparisons with an object-typed operand still use value
        /// equality. An operand of another runtime type fails the type check in Equals(object) and
        /// gives false.
        /// </summary>
        public static bool operator ==(InvoiceCompany obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || obj2 == null)
                return false;

            return (obj1.Equals(obj2));
        }

        public static bool operator !=(InvoiceCompany obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || obj2 == null)
                return false;

            return (obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, InvoiceCompany obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplies the running value by 397 and XORs in the next field's hash, in the
                // same order Equals compares them. Unchecked lets overflow wrap instead of
                // throwing. For example, with base hash 1 and a Name hash of 2, the first step
                // gives 1*397=397, and 397^2=399.
                return (int)((((((((base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name)) * 397 ^ EquatableUtils.GetObjectHashCode(BusinessNumber)) * 397 ^ LogoId.GetHashCode()) * 397 ^ EquatableUtils.GetObjectHashCode(Address)) * 397 ^ EquatableUtils.GetObjectHashCode(TelNumber)) * 397 ^ EquatableUtils.GetObjectHashCode(EmailAddress)) * 397 ^ EquatableUtils.GetObjectHashCode(Website)) * 397 ^ EquatableUtils.GetObjectHashCode(Signature));
            }
        }
    }
}
