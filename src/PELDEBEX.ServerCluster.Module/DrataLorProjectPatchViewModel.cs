/*
 * Carries an order status and an optional benefit verification error as a data contract, with
 * value equality that looks at OrderStatus alone. The typed Equals holds the comparison.
 * Equals(Object) and every == and != overload route into it. GetHashCode keys on the same single
 * property.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    using PELDEBEX.Utils.Common;
    
    [Serializable]
    [DataContract]
    public class DrataLorProjectPatchViewModel : IEquatable<DrataLorProjectPatchViewModel>
    {
    	/// <summary>
    	/// [Required] only takes effect under DataAnnotations validation, which rejects a null,
    	/// empty or whitespace-only OrderStatus.
    	/// </summary>
    	[DataMember]
        [Required]
    	public string OrderStatus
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
    	
    	/// <summary>
    	/// BenefitVerificationError takes no part here, so two instances that differ only in that
    	/// property compare equal.
    	/// </summary>
    	public Boolean Equals(DrataLorProjectPatchViewModel other)
    	{
    		if (Object.ReferenceEquals(other, this)) return true;
    		if ((Object)other == null) return false;
    		
    		return StringUtils.EqualsInvariant(OrderStatus, other.OrderStatus);
    	}
    	
    	public override Boolean Equals(Object obj)
    	{
    		if (Object.ReferenceEquals(obj, this)) return true;
    		if (obj == null) return false;
    		// The exact runtime type must match, so an instance of a derived type never equals an
    		// instance of this class.
    		if (obj.GetType() != GetType()) return false;
    		
    		DrataLorProjectPatchViewModel o = (DrataLorProjectPatchViewModel)obj;
    		return Equals(o);
    	}
    	
    	public static Boolean operator == (DrataLorProjectPatchViewModel obj1, DrataLorProjectPatchViewModel obj2)
    	{
    		// Casting both operands to Object forces a plain reference comparison. Without the
    		// casts, this line would call the operator being defined and recurse. The check
    		// returns true for the same object or for two nulls.
    		if ((Object)obj1 == (Object)obj2) return true;
    		if ((Object)obj1 == null || (Object)obj2 == null) return false;
    		return obj1.Equals(obj2);
    	}
    	
    	public static Boolean operator != (DrataLorProjectPatchViewModel obj1, DrataLorProjectPatchViewModel obj2)
    	{
    		return !(obj1 == obj2);
    	}
    
    	/// <summary>
    	/// The mixed overloads hand the Object operand to Equals(Object), which returns false
    	/// unless its runtime type is exactly this class.
    	/// </summary>
    	public static Boolean operator == (DrataLorProjectPatchViewModel obj1, Object obj2)
    	{
    		if ((Object)obj1 == (Object)obj2) return true;
    		if ((Object)obj1 == null || (Object)obj2 == null) return false;
    		return obj1.Equals(obj2);
    	}
    	
    	public static Boolean operator != (DrataLorProjectPatchViewModel obj1, Object obj2)
    	{
    		return !(obj1 == obj2);
    	}
    
    	public static Boolean operator == (Object obj1, DrataLorProjectPatchViewModel obj2)
    	{
    		if ((Object)obj1 == (Object)obj2) return true;
    		if ((Object)obj1 == null || (Object)obj2 == null) return false;
    		// The operands are swapped so that Equals is called on the typed argument, which is
    		// already known to be non-null.
    		return obj2.Equals(obj1);
    	}
    	
    	public static Boolean operator != (Object obj1, DrataLorProjectPatchViewModel obj2)
    	{
    		return !(obj1 == obj2);
    	}
    	
    	public override Int32 GetHashCode()
    	{
    		return EquatableUtils.GetObjectHashCode(OrderStatus);
    	}
    }
}
