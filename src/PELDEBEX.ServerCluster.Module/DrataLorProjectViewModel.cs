/*
 * Holds one project record as string fields, with validation rules on the name, email address,
 * upgrade opt-in and error message, and value equality over all fourteen properties. GetHashCode
 * folds each property into a running hash in declaration order. The typed Equals compares the same
 * fourteen properties in a short-circuit chain. Equals(Object) checks identity, null and exact
 * type before delegating. The == and != overloads settle null operands themselves before reaching
 * Equals.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    using PELDEBEX.Utils.Common;
    
    [Serializable]
    [DataContract]
    public class DrataLorProjectViewModel : IEquatable<DrataLorProjectViewModel>
    {
    	/// <summary>
    	/// Name and EmailAddress carry [Required], so DataAnnotations validation fails on null,
    	/// empty or whitespace-only values. The other strings are optional.
    	/// </summary>
    	[DataMember]
        [Required]
    	public string Name
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public string OrderStatus
    	{
    		get;
    		set;
    	}
    	/// <summary>
    	/// EntryDate and DueDate are plain strings, so this class enforces no date format on them.
    	/// </summary>
    	[DataMember]
    	public string EntryDate
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public string InsuranceProvider
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public string Company
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public string POS
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public string DueDate
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public string PolicyNumber
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	[Required]
    	public string EmailAddress
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public string WillowFlangeSize
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public string County
    	{
    		get;
    		set;
    	}
    	/// <summary>
    	/// Validation accepts only Yes or No in any letter case, so "yes" and "NO" pass, while "Y"
    	/// or "Yes " with a trailing space fail. The pattern check lets null or empty through, and
    	/// [Required] then rejects them.
    	/// </summary>
    	[DataMember]
    	[Required]
        [RegularExpression("(?i)^(Yes|No)$", ErrorMessage = "Please set value to Yes or No.")]
    	public string OptedInForUpgrade
    	{
    		get;
    		set;
    	}
    	/// <summary>
    	/// Validation fails for an AuthorizeErrorMessage longer than 256 characters; exactly 256
    	/// passes.
    	/// </summary>
    	[DataMember]
    	[MaxLength(256)]
    	public string AuthorizeErrorMessage
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public string BenefitVerificationError
    	{
    		get;
    		set;
    	}
    	
    	public override Int32 GetHashCode()
    	{
    		// Name's hash seeds the fold, and each later call takes the previous result, so the
    		// final value depends on property order. Every property is settable, so changing one
    		// while the instance is a key in a hash-based collection leaves it filed under its old
    		// hash.
    		Int32 hashCode = EquatableUtils.GetObjectHashCode(Name);
    		hashCode = EquatableUtils.GetObjectHashCode(OrderStatus, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(EntryDate, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(InsuranceProvider, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(Company, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(POS, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(DueDate, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(PolicyNumber, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(EmailAddress, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(WillowFlangeSize, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(County, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(OptedInForUpgrade, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(AuthorizeErrorMessage, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(BenefitVerificationError, hashCode);
    		 
    		return hashCode;
    	}
    	
    	public Boolean Equals(DrataLorProjectViewModel other)
    	{
    		if (Object.ReferenceEquals(other, this)) return true;
    		if ((Object)other == null) return false;
    		
    		// The && chain stops at the first property that differs. A property added to the class
    		// needs a line here and in GetHashCode to keep the two in step.
    		return EquatableUtils.EqualTo(Name, other.Name) &&
    			EquatableUtils.EqualTo(OrderStatus, other.OrderStatus) &&
    			EquatableUtils.EqualTo(EntryDate, other.EntryDate) &&
    			EquatableUtils.EqualTo(InsuranceProvider, other.InsuranceProvider) &&
    			EquatableUtils.EqualTo(Company, other.Company) &&
    			EquatableUtils.EqualTo(POS, other.POS) &&
    			EquatableUtils.EqualTo(DueDate, other.DueDate) &&
    			EquatableUtils.EqualTo(PolicyNumber, other.PolicyNumber) &&
    			EquatableUtils.EqualTo(EmailAddress, other.EmailAddress) &&
    			EquatableUtils.EqualTo(WillowFlangeSize, other.WillowFlangeSize) &&
    			EquatableUtils.EqualTo(County, other.County) &&
    			EquatableUtils.EqualTo(OptedInForUpgrade, other.OptedInForUpgrade) &&
    			EquatableUtils.EqualTo(AuthorizeErrorMessage, other.AuthorizeErrorMessage) &&
    			EquatableUtils.EqualTo(BenefitVerificationError, other.BenefitVerificationError);
    	}
    	
    	public override Boolean Equals(Object obj)
    	{
    		if (Object.ReferenceEquals(obj, this)) return true;
    		if (obj == null) return false;
    		// Comparing GetType rather than using is means a derived-type instance never equals
    		// this one, even when every property matches.
    		if (obj.GetType() != GetType()) return false;
    		
    		DrataLorProjectViewModel o = (DrataLorProjectViewModel)obj;
    		return Equals(o);
    	}
    	
    	public static Boolean operator == (DrataLorProjectViewModel obj1, DrataLorProjectViewModel obj2)
    	{
    		// This is a reference check on Object. It returns true for the same instance or for
    		// two nulls. A single null gives false without calling Equals.
    		if ((Object)obj1 == (Object)obj2) return true;
    		if ((Object)obj1 == null || (Object)obj2 == null) return false;
    		return obj1.Equals(obj2);
    	}
    	
    	public static Boolean operator != (DrataLorProjectViewModel obj1, DrataLorProjectViewModel obj2)
    	{
    		return !(obj1 == obj2);
    	}
    
    	public static Boolean operator == (DrataLorProjectViewModel obj1, Object obj2)
    	{
    		if ((Object)obj1 == (Object)obj2) return true;
    		if ((Object)obj1 == null || (Object)obj2 == null) return false;
    		return obj1.Equals(obj2);
    	}
    	
    	public static Boolean operator != (DrataLorProjectViewModel obj1, Object obj2)
    	{
    		return !(obj1 == obj2);
    	}
    
    	public static Boolean operator == (Object obj1, DrataLorProjectViewModel obj2)
    	{
    		if ((Object)obj1 == (Object)obj2) return true;
    		if ((Object)obj1 == null || (Object)obj2 == null) return false;
    		// The operands are swapped so that Equals runs on the typed, non-null argument.
    		return obj2.Equals(obj1);
    	}
    	
    	public static Boolean operator != (Object obj1, DrataLorProjectViewModel obj2)
    	{
    		return !(obj1 == obj2);
    	}
    }
}
