/*
 * Holds a contact's submitted details: names, email, phone, shipping address, referral page,
 * tracking id, company and two date fields kept as text. It is a data contract marked
 * [Serializable]. FirstName, LastName and EmailAddress carry [Required], which a DataAnnotations
 * validator checks, while the setters themselves accept anything. Value equality covers all eleven
 * properties: Equals(object) filters on exact runtime type, the typed Equals compares each
 * property through EquatableUtils.EqualTo, and the == and != overloads deal with references and
 * nulls before delegating.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>     
    /// This class provides methods for data encapsulation whereby it can serve as an information carriers for DrataLorContactViewModel 
    /// </summary>                                                                
     [DataContract]
     [Serializable]
    public class DrataLorContactViewModel : IEquatable<DrataLorContactViewModel>
    {
        #region Data Member properties



        /// <summary>
        /// [Required] has no effect on assignment. With its default settings, a DataAnnotations
        /// validator reports a null, empty or whitespace-only value as invalid, and only when
        /// validation is run.
        /// </summary>
        private string firstName;
        [DataMember]
        [Required]
        public string FirstName
        {
            get
            {
                return this.firstName;
            }
            set
            {
                this.firstName = value;
            }
        }

        private string lastName;
        [DataMember]
        [Required]
        public string LastName
        {
            get
            {
                return this.lastName;
            }
            set
            {
                this.lastName = value;
            }
        }

        /// <summary>
        /// Optional: there is no [Required], so a null middle name passes validation.
        /// </summary>
        private string middleName;
        [DataMember]
        public string MiddleName
        {
            get
            {
                return this.middleName;
            }
            set
            {
                this.middleName = value;
            }
        }

        /// <summary>
        /// Required like the two name properties, but the format of the address is not checked
        /// here.
        /// </summary>
        private string emailAddress;
        [DataMember]
        [Required]
        public string EmailAddress
        {
            get
            {
                return this.emailAddress;
            }
            set
            {
                this.emailAddress = value;
            }
        }

        private string mobilePhone;
        [DataMember]
        public string MobilePhone
        {
            get
            {
                return this.mobilePhone;
            }
            set
            {
                this.mobilePhone = value;
            }
        }

        /// <summary>
        /// The only non-string property; it is passed to the same EquatableUtils helpers as the
        /// strings in both Equals and GetHashCode.
        /// </summary>
        private PostAddress shippingAddress;
        [DataMember]
        public PostAddress ShippingAddress
        {
            get
            {
                return this.shippingAddress;
            }
            set
            {
                this.shippingAddress = value;
            }
        }

        private string referralPage;
        [DataMember]
        public string ReferralPage
        {
            get
            {
                return this.referralPage;
            }
            set
            {
                this.referralPage = value;
            }
        }

        /// <summary>
        /// Date of birth held as a string. No parsing or format check happens in this class, so
        /// what is stored is exactly what was set.
        /// </summary>
        private string dOBOfMother;
        [DataMember]
        public string DOBOfMother
        {
            get
            {
                return this.dOBOfMother;
            }
            set
            {
                this.dOBOfMother = value;
            }
        }

        /// <summary>
        /// Also text rather than a date type, set and compared as given.
        /// </summary>
        private string dueDate;
        [DataMember]
        public string DueDate
        {
            get
            {
                return this.dueDate;
            }
            set
            {
                this.dueDate = value;
            }
        }

        /// <summary>
        /// Optional for validation, like every property except the three marked [Required].
        /// </summary>
        private string trackingId;
        [DataMember]
        public string TrackingId
        {
            get
            {
                return this.trackingId;
            }
            set
            {
                this.trackingId = value;
            }
        }
        
        private string company;
        [DataMember]
        public string Company
        {
            get
            {
                return this.company;
            }
            set
            {
                this.company = value;
            }
        }
        
        #endregion

        #region Business Methods

        #region Equality Methods


        /// <summary>
        /// Runs the properties through EquatableUtils.GetObjectHashCode, passing the running value
        /// into each call, so every property that Equals compares also contributes to the hash.
        /// </summary>
        public override int GetHashCode()
        {
            int objHash = 0;
            objHash = EquatableUtils.GetObjectHashCode(this.FirstName);
            objHash = EquatableUtils.GetObjectHashCode(this.LastName, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.MiddleName, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.EmailAddress, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.MobilePhone, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.EmailAddress, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.MobilePhone, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.ShippingAddress, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.ReferralPage, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.DOBOfMother, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.DueDate, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.TrackingId, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.Company, objHash);
            return objHash;
        }
        
        /// <summary>
        /// Implements IEquatable&lt;DrataLorContactViewModel&gt;; generic collections using the
        /// default equality comparer call this method directly rather than Equals(object).
        /// </summary>
        public bool Equals(DrataLorContactViewModel other)
        {
            if ((object)other == this)
            {
                return true;
            }

            if ((object)other == null)
            {
                return false;
            }

            // All eleven properties must match for a true result; && stops at the first mismatch,
            // so later properties are not examined.
            return (EquatableUtils.EqualTo(this.FirstName, other.FirstName)
             && EquatableUtils.EqualTo(this.LastName, other.LastName)
             && EquatableUtils.EqualTo(this.MiddleName, other.MiddleName)
             && EquatableUtils.EqualTo(this.EmailAddress, other.EmailAddress)
             && EquatableUtils.EqualTo(this.MobilePhone, other.MobilePhone)
             && EquatableUtils.EqualTo(this.ShippingAddress, other.ShippingAddress)
             && EquatableUtils.EqualTo(this.ReferralPage, other.ReferralPage)
             && EquatableUtils.EqualTo(this.DOBOfMother, other.DOBOfMother)
             && EquatableUtils.EqualTo(this.DueDate, other.DueDate)
             && EquatableUtils.EqualTo(this.TrackingId, other.TrackingId)
             && EquatableUtils.EqualTo(this.Company, other.Company));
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
			
			// Exact type match, so a derived model with the same values is unequal through this
			// override.
			if (obj.GetType() != this.GetType())
            {
                return false;
            }

            DrataLorContactViewModel obj1 = (DrataLorContactViewModel)obj;

            return this.Equals(obj1);
        }


        #region Operator ==

        public static bool operator== (DrataLorContactViewModel obj1, DrataLorContactViewModel obj2)
        {
            // Reference test on object casts, so the overloaded operators are not re-entered; two
            // nulls count as equal.
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }

            // Reached only with distinct references; a single null side gives false.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(DrataLorContactViewModel obj1, DrataLorContactViewModel obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(DrataLorContactViewModel obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }

            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            // Because obj2 is typed object, this calls Equals(object), which applies the exact
            // type check first.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(DrataLorContactViewModel obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, DrataLorContactViewModel obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }

            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            // Operands are swapped so the typed model's Equals is the one called.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, DrataLorContactViewModel obj2)
        {
            // Always the negation of ==, so == and != agree for every pair.
            return !(obj1 == obj2);
        }


        #endregion


        #endregion

        #endregion

    }
}
