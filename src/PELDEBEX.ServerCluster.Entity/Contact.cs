/*
 * Defines the stored contact record (name parts, job title, flags, priority and dates, each mapped
 * through Field and DataMember attributes) and gives it value-based equality. The typed Equals
 * first defers to the base class comparison, then compares the listed fields one by one.
 * Equals(object) and the three pairs of == and != operators route into that typed Equals, and
 * GetHashCode combines the same field set. LastActivityTime is stored but left out of both
 * equality and hashing, so two contacts that differ only in that value compare equal.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Entity
{
	using Object = System.Object;
	#region Partial Class
	[Serializable]
	[Item("Contact", true, new string[] { })]
	[DataContract]
	public partial class Contact : EntityBase<Contact>, IIndexItem, IOwnerEntity
	{
		/// <summary>
		/// Gets or sets Prefix
		/// </summary> 
		[DataMember]
		[Field("Prefix")]
		public string Prefix { get; set; }

		/// <summary>
		/// Gets or sets FirstName
		/// </summary> 
		[DataMember]
		[Field("FirstName")]
		public string FirstName { get; set; }

		/// <summary>
		/// Gets or sets LastName
		/// </summary> 
		[DataMember]
		[Field("LastName")]
		public string LastName { get; set; }

		/// <summary>
		/// Gets or sets MiddleName
		/// </summary> 
		[DataMember]
		[Field("MiddleName")]
		public string MiddleName { get; set; }

		/// <summary>
		/// Gets or sets JobTitle
		/// </summary> 
		[DataMember]
		[Field("JobTitle")]
		public string JobTitle { get; set; }

		/// <summary>
		/// Gets or sets Comment
		/// </summary> 
		[DataMember]
		[Field("Comment")]
		public string Comment { get; set; }

		/// <summary>
		/// Gets or sets Homepage
		/// </summary> 
		[DataMember]
		[Field("Homepage")]
		public string Homepage { get; set; }

		/// <summary>
		/// Gets or sets IsDisabled
		/// </summary> 
		[DataMember]
		[Field("IsDisabled")]
		public bool IsDisabled { get; set; }

		/// <summary>
		/// Gets or sets IsPurchased
		/// </summary> 
		[DataMember]
		[Field("IsPurchased")]
		public bool IsPurchased { get; set; }

		/// <summary>
		/// Gets or sets Prohibited
		/// </summary>
		[DataMember]
		[Field("Prohibited")]
		public bool Prohibited { get; set; }


		/// <summary>
		/// Gets or sets Priority
		/// </summary> 
		[DataMember]
		[Field("Priority")]
		public decimal Priority { get; set; }

		/// <summary>
		/// Gets or sets Birthday
		/// </summary> 
		[DataMember]
		[Field("Birthday")]
		public DateTime Birthday { get; set; }

		/// <summary>
		/// Gets or sets LastActivityTime
		/// </summary> 
		[DataMember]
		[Field("LastActivityTime")]
		public DateTime LastActivityTime { get; set; }

		/// <summary>
		/// Index Update method
		/// </summary>
		[DataMember]
		[Field("IndexUpdate", Type = typeof(DBIndexUpdateMethod))]
		public DBIndexUpdateMethod IndexUpdate { get; set; }


        // Sets IndexUpdate explicitly so that a new contact starts as Immediate rather than the
        // enum's zero value; Equals and GetHashCode both include this field.
        public Contact()
        {
            IndexUpdate = DBIndexUpdateMethod.Immediate;
        }	
	}
	#endregion

    public partial class Contact : IEquatable<Contact>
    {
        #region Public Methods
    	public override string ToString()
    	{
            // Builds a display name from the first and last name, skipping any that are null or
            // whitespace. For example, "Ann" and "Lee" give "Ann Lee", "Ann" with a blank last
            // name gives "Ann", and two blanks give an empty string.
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(FirstName))
            {
                sb.Append(FirstName);
            }
            if (!string.IsNullOrWhiteSpace(LastName))
            {
                // Adds the separating space only when a first name was already written, so a
                // contact with just a last name gets no leading space.
                if (sb.Length != 0)  
                {  
                    sb.Append(' ');  
                }  
                sb.Append(LastName); 
            }
            return sb.ToString();
        }
    	#endregion

    	#region IEquatable Members

    	public bool Equals(Contact other)
        {
            if (!base.Equals(other))
            { 
                return false; 
            }
    		
    		// String fields use ordinal value comparison, Priority compares numerically (1.0m
    		// equals 1.00m), and Birthday compares date and time values. LastActivityTime is
    		// deliberately absent, matching GetHashCode.
    		return Prefix == other.Prefix &&
    			   FirstName == other.FirstName &&
    			   LastName == other.LastName &&
    			   MiddleName == other.MiddleName &&
    			   JobTitle == other.JobTitle &&
    			   Comment == other.Comment &&
    			   Homepage == other.Homepage &&
    			   IsDisabled == other.IsDisabled &&
    			   IsPurchased == other.IsPurchased &&
    			   Prohibited == other.Prohibited &&
    			   Priority == other.Priority &&
    			   Birthday == other.Birthday &&
                   IndexUpdate == other.IndexUpdate;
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

            // Requires the exact runtime type, so an instance of a class derived from Contact is
            // never equal to a plain Contact even when every field matches.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            // The type check above guarantees this cast succeeds, so other is not null here.
            Contact other = obj as Contact;
            return Equals(other);
        }

        public static bool operator ==(Contact obj1, Contact obj2)
        {
            // Also covers both operands being null, which counts as equal; after this check,
            // exactly one null operand gives false.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
    		
            // Uses the typed Equals(Contact) overload because both operands are statically
            // Contact.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Contact obj1, Contact obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Contact obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            
            if ((object)obj1 == null || (Object)obj2 == null)
            {
                return false;
            }

            // Because obj2 is typed as object, this resolves to Equals(object), which applies the
            // exact-type check before any field comparison.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Contact obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Contact obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            
            if (obj1 == null || (Object)obj2 == null)
            {
                return false;
            }

            // Swaps the operands so the Contact side performs the comparison through
            // Equals(object).
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Contact obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

        #region Object Overrides

        public override int GetHashCode()
        {
        	unchecked
            {
                // Starts from the base hash and folds in each field by multiplying by 397 and
                // XORing. The unchecked block lets the multiplication wrap on overflow instead of
                // throwing. The fields are the same ones Equals compares, so contacts that compare
                // equal also produce equal hashes.
                int result = base.GetHashCode();
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Prefix);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(FirstName);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(LastName);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(MiddleName);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(JobTitle);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Comment);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Homepage);
                result = (result * 397) ^ IsDisabled.GetHashCode();
                result = (result * 397) ^ IsPurchased.GetHashCode();
                result = (result * 397) ^ Prohibited.GetHashCode();
                result = (result * 397) ^ Priority.GetHashCode();
                result = (result * 397) ^ Birthday.GetHashCode();
                result = (result * 397) ^ IndexUpdate.GetHashCode();
                return result;
            }
        }

        #endregion
    }
}
