/*
 * Holds one flat record of company, contact-channel and postal-address values behind plain get/set
 * properties, each backed by a private field. The constructor that takes a Company fills only the
 * company values and leaves the rest at their defaults. WriteDataTo and SetDataFrom move the same
 * 25 stored values through CustomBinaryWriter and CustomBinaryReader in one fixed order, so the
 * two methods must change together. Equals, the six comparison operators and GetHashCode compare
 * or hash every stored value plus the computed UserEntityType. A new field therefore has to be
 * added in four places to keep round trips intact and keep equal objects hashing alike.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Equality is by value, not identity, through IEquatable and the overridden Equals: two
    /// separately built objects with the same data are equal and land in the same hash bucket. The
    /// hash also changes whenever any property is set, so an instance must not be mutated while it
    /// is a key in a dictionary or set.
    /// </summary>
    [Serializable]
    [DataContract]
    [BinaryClass]
    [PELDEBEX.ServerCluster.Object.Item]
    public class CompanyOwner : CloneableObject<CompanyOwner>, ICustomBinarySerializable, IEquatable<CompanyOwner>
    {
        /// <summary>
        /// Each property below only passes through to one of these fields, and they are declared in
        /// the same order the binary stream uses. The fields are hidden from the debugger view, so
        /// inspect the properties instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid w;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string x;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string y;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string z;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string aa;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ab;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ac;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ad;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ae;
        /// <summary>
        /// The parameterless constructor sets this to an empty list, but the setter and SetDataFrom
        /// replace it with whatever list they are given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IList<EmailAddress> af;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid ag;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool ah;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid ai;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid aj;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ak;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string al;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string am;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string an;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ao;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool aq;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ar;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string at;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool au;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Decimal av;

        /// <summary>
        /// The Field attribute labels this value Id rather than CompanyId; it is the first value
        /// written to and read from the binary stream.
        /// </summary>
        [Field("Id")]
        [DataMember]
        public Guid CompanyId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.w;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.w = value;
            }
        }

        /// <summary>
        /// The Field attribute labels this value Name. ToString returns it as is, so a record with
        /// no name prints as null.
        /// </summary>
        [DataMember]
        [Field("Name")]
        public string CompanyName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.x;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.x = value;
            }
        }

        [DataMember]
        [Field("Skype")]
        public string Skype
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.y;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.y = value;
            }
        }

        [DataMember]
        [Field("Facebook")]
        public string Facebook
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.z;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.z = value;
            }
        }

        [DataMember]
        [Field("Twitter")]
        public string Twitter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.aa;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.aa = value;
            }
        }

        [DataMember]
        [Field("LinkedIn")]
        public string LinkedIn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ab;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ab = value;
            }
        }

        [DataMember]
        [Field("GooglePlus")]
        public string GooglePlus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ac;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ac = value;
            }
        }

        /// <summary>
        /// The Company constructor fills this from the company's Homepage.
        /// </summary>
        [DataMember]
        [Field("Website")]
        public string Website
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ad;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ad = value;
            }
        }

        /// <summary>
        /// This single string, labelled Email, is kept apart from the EmailAddresses list. The two
        /// are written, compared and hashed independently, and nothing here keeps them in
        /// agreement.
        /// </summary>
        [DataMember]
        [Field("Email")]
        public string EmailAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ae;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ae = value;
            }
        }

        /// <summary>
        /// This is the only stored member with no Field attribute, yet it still takes part in
        /// DataContract output, the binary stream, equality and the hash.
        /// </summary>
        [DataMember]
        public IList<EmailAddress> EmailAddresses
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.af;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.af = value;
            }
        }

        /// <summary>
        /// Guid.Empty here makes UserEntityType report UserListContact; any other value makes it
        /// report CompanyOwner.
        /// </summary>
        [Field("CompanySystemId")]
        [DataMember]
        public Guid CompanySystemId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ag;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ag = value;
            }
        }

        /// <summary>
        /// The Company constructor copies this flag from the company.
        /// </summary>
        [DataMember]
        [Field("IsDisabled")]
        public bool IsDisabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ah;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ah = value;
            }
        }

        [Field("OwnerId")]
        [DataMember]
        public Guid OwnerId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ai;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ai = value;
            }
        }

        /// <summary>
        /// No constructor sets this; it comes only from the setter or from SetDataFrom, so it stays
        /// Guid.Empty otherwise.
        /// </summary>
        [Field("PostAddressId")]
        [DataMember]
        public Guid PostAddressId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.aj;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.aj = value;
            }
        }

        [DataMember]
        [Field("Street")]
        public string Street
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ak = value;
            }
        }

        [DataMember]
        [Field("City")]
        public string City
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.al;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.al = value;
            }
        }

        /// <summary>
        /// The Field attribute labels this value Region rather than Province.
        /// </summary>
        [Field("Region")]
        [DataMember]
        public string Province
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.am;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.am = value;
            }
        }

        /// <summary>
        /// The Field attribute labels this value Zip rather than PostalCode.
        /// </summary>
        [DataMember]
        [Field("Zip")]
        public string PostalCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.an;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.an = value;
            }
        }

        [Field("Country")]
        [DataMember]
        public string Country
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ao;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ao = value;
            }
        }

        [Field("Label")]
        [DataMember]
        public string Label
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ap;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ap = value;
            }
        }

        [DataMember]
        [Field("IsDefault")]
        public bool IsDefault
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.aq;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.aq = value;
            }
        }

        [DataMember]
        [Field("Additional")]
        public string Additional
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ar;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ar = value;
            }
        }

        /// <summary>
        /// Nothing here builds this from Street, City and the other address values; it is stored,
        /// written and compared as its own string.
        /// </summary>
        [DataMember]
        [Field("FullAddress")]
        public string FullAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.at;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.at = value;
            }
        }

        [Field("IsPurchased")]
        [DataMember]
        public bool IsPurchased
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.au;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.au = value;
            }
        }

        /// <summary>
        /// The value is compared with decimal ==, so 1.0 and 1.00 count as equal in Equals.
        /// </summary>
        [Field("Priority")]
        [DataMember]
        public Decimal Priority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.av;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.av = value;
            }
        }

        /// <summary>
        /// This value is computed on every read and has no backing field, setter or DataMember, so
        /// it is absent from both the binary stream and DataContract output. After SetDataFrom it
        /// follows again from the CompanySystemId that was read.
        /// </summary>
        public UserEntityType UserEntityType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Example: an object built from a Company still has CompanySystemId equal to
                // Guid.Empty and so yields UserListContact here.
                return this.CompanySystemId == Guid.Empty ? UserEntityType.UserListContact : UserEntityType.CompanyOwner;
            }
        }

        /// <summary>
        /// Gives EmailAddresses an empty list so that a newly built object never hands a null list
        /// to the writer or to the list helpers. Every other value keeps its default: strings null,
        /// Guids empty, flags false and Priority zero. DataContractSerializer does not run
        /// constructors, so on that path the list comes only from the data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompanyOwner()
        {
            this.EmailAddresses = (IList<EmailAddress>)new List<EmailAddress>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the email list exists, then copies
        /// seven company values. The social channels, Email, CompanySystemId, PostAddressId and all
        /// address values keep their defaults, so the result reports UserListContact until
        /// CompanySystemId is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompanyOwner(Company company)
          : this()
        {
            this.CompanyId = company.Id;
            this.CompanyName = company.CompanyName;
            this.Website = company.Homepage;
            this.IsDisabled = company.IsDisabled;
            this.OwnerId = company.OwnerId;
            this.Priority = company.Priority;
            this.IsPurchased = company.IsPurchased;
        }

        /// <summary>
        /// Returns the raw name with no fallback, so it is null when CompanyName was never set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return this.CompanyName;
        }

        /// <summary>
        /// Writes all 25 stored values in declaration order, ending with Priority. SetDataFrom
        /// reads them back in exactly the same sequence, so adding, removing or reordering a line
        /// here without the matching change there shifts every later value into the wrong field.
        /// UserEntityType is not written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.Write(this.CompanyId);
            writer.Write(this.CompanyName);
            writer.Write(this.Skype);
            writer.Write(this.Facebook);
            writer.Write(this.Twitter);
            writer.Write(this.LinkedIn);
            writer.Write(this.GooglePlus);
            writer.Write(this.Website);
            writer.Write(this.EmailAddress);
            // IList already implements ICollection, so the cast only matches the parameter type of
            // the writer's generic collection overload.
            writer.Write<EmailAddress>((ICollection<EmailAddress>)this.EmailAddresses);
            writer.Write(this.CompanySystemId);
            writer.Write(this.IsDisabled);
            writer.Write(this.OwnerId);
            writer.Write(this.PostAddressId);
            writer.Write(this.Street);
            writer.Write(this.City);
            writer.Write(this.Province);
            writer.Write(this.PostalCode);
            writer.Write(this.Country);
            writer.Write(this.Label);
            writer.Write(this.IsDefault);
            writer.Write(this.Additional);
            writer.Write(this.FullAddress);
            writer.Write(this.IsPurchased);
            writer.Write(this.Priority);
        }

        /// <summary>
        /// Overwrites every stored field in the order WriteDataTo produced them, with one read call
        /// per value whose type matches the write. A stream written before a field was added or
        /// moved would misalign every value after that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDataFrom(CustomBinaryReader reader)
        {
            this.CompanyId = reader.ReadGuid();
            this.CompanyName = reader.ReadString();
            this.Skype = reader.ReadString();
            this.Facebook = reader.ReadString();
            this.Twitter = reader.ReadString();
            this.LinkedIn = reader.ReadString();
            this.GooglePlus = reader.ReadString();
            this.Website = reader.ReadString();
            this.EmailAddress = reader.ReadString();
            // Replaces the list made by the constructor with the one read from the stream.
            this.EmailAddresses = reader.ReadList<EmailAddress>();
            // UserEntityType is decided by this value as soon as it is assigned.
            this.CompanySystemId = reader.ReadGuid();
            this.IsDisabled = reader.ReadBoolean();
            this.OwnerId = reader.ReadGuid();
            this.PostAddressId = reader.ReadGuid();
            this.Street = reader.ReadString();
            this.City = reader.ReadString();
            this.Province = reader.ReadString();
            this.PostalCode = reader.ReadString();
            this.Country = reader.ReadString();
            this.Label = reader.ReadString();
            this.IsDefault = reader.ReadBoolean();
            this.Additional = reader.ReadString();
            this.FullAddress = reader.ReadString();
            this.IsPurchased = reader.ReadBoolean();
            this.Priority = reader.ReadDecimal();
        }

        /// <summary>
        /// Returns true at once for the same reference and false for null. Otherwise it compares
        /// values in stream order and stops at the first mismatch. String checks use ==, which is
        /// ordinal and case-sensitive and treats null and empty as different, and the email list is
        /// compared last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(CompanyOwner other)
        {
            if ((object)other == (object)this)
                return true;
            // This null test goes through the CompanyOwner == operator, which checks references
            // before calling Equals. It therefore ends without recursing: a null other is true
            // there and false here.
            if (other == (CompanyOwner)null)
                return false;
            Guid companyId = this.CompanyId;
            Guid id = other.CompanyId;
            if (!(companyId == id))
                return false;
            string companyName1 = this.CompanyName;
            string companyName2 = other.CompanyName;
            if (companyName1 != companyName2)
                return false;
            string skype1 = this.Skype;
            string skype2 = other.Skype;
            if (skype1 != skype2)
                return false;
            string facebook1 = this.Facebook;
            string facebook2 = other.Facebook;
            if (facebook1 != facebook2)
                return false;
            string twitter1 = this.Twitter;
            string twitter2 = other.Twitter;
            if (twitter1 != twitter2)
                return false;
            string lkdn1 = this.LinkedIn;
            string lkdn2 = other.LinkedIn;
            if (lkdn1 != lkdn2)
                return false;
            string googlePlus1 = this.GooglePlus;
            string googlePlus2 = other.GooglePlus;
            if (googlePlus1 != googlePlus2)
                return false;
            string website1 = this.Website;
            string website2 = other.Website;
            if (website1 != website2)
                return false;
            string emailAddress1 = this.EmailAddress;
            string emailAddress2 = other.EmailAddress;
            if (emailAddress1 != emailAddress2)
                return false;
            Guid systemId1 = this.CompanySystemId;
            Guid systemId2 = other.CompanySystemId;
            if (!(systemId1 == systemId2))
                return false;
            bool isDisabled1 = this.IsDisabled;
            bool isDisabled2 = other.IsDisabled;
            if (!(isDisabled1 == isDisabled2))
                return false;
            Guid ownerId1 = this.OwnerId;
            Guid ownerId2 = other.OwnerId;
            if (!(ownerId1 == ownerId2))
                return false;
            Guid postAddressId1 = this.PostAddressId;
            Guid postAddressId2 = other.PostAddressId;
            if (!(postAddressId1 == postAddressId2))
                return false;
            string street1 = this.Street;
            string street2 = other.Street;
            if (street1 != street2)
                return false;
            string city1 = this.City;
            string city2 = other.City;
            if (city1 != city2)
                return false;
            string province1 = this.Province;
            string province2 = other.Province;
            if (province1 != province2)
                return false;
            string postalCode1 = this.PostalCode;
            string postalCode2 = other.PostalCode;
            if (postalCode1 != postalCode2)
                return false;
            string country1 = this.Country;
            string country2 = other.Country;
            if (country1 != country2)
                return false;
            string label1 = this.Label;
            string label2 = other.Label;
            if (label1 != label2)
                return false;
            bool isDefault1 = this.IsDefault;
            bool isDefault2 = other.IsDefault;
            if (!(isDefault1 == isDefault2))
                return false;
            string additional1 = this.Additional;
            string additional2 = other.Additional;
            if (additional1 != additional2)
                return false;
            string fullAddress1 = this.FullAddress;
            string fullAddress2 = other.FullAddress;
            if (fullAddress1 != fullAddress2)
                return false;
            bool isPurchased1 = this.IsPurchased;
            bool isPurchased2 = other.IsPurchased;
            if (!(isPurchased1 == isPurchased2))
                return false;
            Decimal priority1 = this.Priority;
            Decimal priority2 = other.Priority;
            // Priority and UserEntityType are tested together; UserEntityType comes from
            // CompanySystemId, which was compared above.
            if (!(priority1 == priority2) || this.UserEntityType != other.UserEntityType)
                return false;
            // The lists are compared only after every string, Guid, flag and the decimal match,
            // and the result of IsListEqual is returned directly.
            IList<EmailAddress> emailAddresses1 = this.EmailAddresses;
            IList<EmailAddress> emailAddresses2 = other.EmailAddresses;
            return EquatableUtils.IsListEqual<EmailAddress>(emailAddresses1, emailAddresses2);
        }

        /// <summary>
        /// The runtime types must match exactly, so an instance of a derived class never equals a
        /// plain CompanyOwner even when every value is the same. A matching object is passed on to
        /// the typed Equals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;
            if (obj == null)
                return false;
            Type type1 = obj.GetType();
            Type type2 = this.GetType();
            if (!(type1 == type2))
                return false;
            CompanyOwner companyOwner = (CompanyOwner)obj;
            return this.Equals(companyOwner);
        }

        /// <summary>
        /// The first check returns true for the same instance or when both sides are null, and
        /// exactly one null side gives false. The object casts keep these checks from calling this
        /// operator again; in every other case the typed Equals decides.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(CompanyOwner obj1, CompanyOwner obj2)
        {
            if ((object)obj1 == (object)obj2)
                return true;
            if ((object)obj1 == null)
                return false;
            if ((object)obj2 == null)
                return false;
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Defined as the exact negation of the typed == above, so the pair never disagree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(CompanyOwner obj1, CompanyOwner obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Chosen when the right operand is typed as object. It defers to the virtual
        /// Equals(object), so a right operand of any other runtime type gives false through that
        /// method's type check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(CompanyOwner obj1, object obj2)
        {
            if ((object)obj1 == obj2)
                return true;
            if ((object)obj1 == null)
                return false;
            if (obj2 == null)
                return false;
            return ((object)obj1).Equals(obj2);
        }

        /// <summary>
        /// Negates the mixed operator above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(CompanyOwner obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The mirror case, with an object on the left. It calls Equals on the CompanyOwner side,
        /// so the comparison always runs through this class's type check and field comparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(object obj1, CompanyOwner obj2)
        {
            if (obj1 == (object)obj2)
                return true;
            if (obj1 == null)
                return false;
            if ((object)obj2 == null)
                return false;
            return ((object)obj2).Equals(obj1);
        }

        /// <summary>
        /// Negates the mirror operator above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(object obj1, CompanyOwner obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Folds every value that Equals compares into one int, in the same order, by multiplying
        /// by 397 and then XORing the next hash. unchecked lets the product wrap instead of
        /// throwing in a checked build. Example: if CompanyId hashed to 2 and CompanyName to 5, the
        /// second step gives 2 * 397 = 794, and 794 ^ 5 = 799.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = this.CompanyId.GetHashCode();
                // String values are hashed through EquatableUtils.GetObjectHashCode rather than by
                // calling GetHashCode on the string itself, while Guid, bool and decimal values
                // use their own GetHashCode.
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.CompanyName);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.Skype);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.Facebook);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.Twitter);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.LinkedIn);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.GooglePlus);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.Website);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.EmailAddress);
                hash = (hash * 397) ^ this.CompanySystemId.GetHashCode();
                hash = (hash * 397) ^ this.IsDisabled.GetHashCode();
                hash = (hash * 397) ^ this.OwnerId.GetHashCode();
                hash = (hash * 397) ^ this.PostAddressId.GetHashCode();
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.Street);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.City);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.Province);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.PostalCode);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.Country);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.Label);
                hash = (hash * 397) ^ this.IsDefault.GetHashCode();
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.Additional);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.FullAddress);
                hash = (hash * 397) ^ this.IsPurchased.GetHashCode();
                hash = (hash * 397) ^ this.Priority.GetHashCode();
                // UserEntityType is included because Equals compares it too.
                hash = (hash * 397) ^ this.UserEntityType.GetHashCode();
                // The list is hashed last with GetListHashCode, to match IsListEqual in Equals;
                // the two helpers must agree so that lists judged equal also hash alike.
                hash = (hash * 397) ^ EquatableUtils.GetListHashCode<EmailAddress>(this.EmailAddresses);
                return hash;
            }
        }
    }
}
