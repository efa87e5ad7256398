/*
 * Describes an uploaded file as a required Url and an optional Folder, serializable as a data
 * contract, with value equality over both properties. GetHashCode and the typed Equals cover the
 * same two properties. Equals(Object) and the operators make their own identity and null checks
 * before funnelling into the typed Equals.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    using PELDEBEX.Utils.Common;
    
    [Serializable]
    [DataContract]
    public class DrataLorUploadFileViewModel : IEquatable<DrataLorUploadFileViewModel>
    {
    	/// <summary>
    	/// [Required] applies only under DataAnnotations validation. Data contract deserialization
    	/// of a message without Url still yields an instance whose Url is null.
    	/// </summary>
    	[DataMember]
    	[Required]
    	public string Url
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public string Folder
    	{
    		get;
    		set;
    	}
    	
    	public override Int32 GetHashCode()
    	{
    		// Url's hash seeds the result and Folder's hash is folded into it; the same two
    		// properties decide Equals.
    		Int32 hashCode = EquatableUtils.GetObjectHashCode(Url);
    		hashCode = EquatableUtils.GetObjectHashCode(Folder, hashCode);
    		 
    		return hashCode;
    	}
    	
    	public Boolean Equals(DrataLorUploadFileViewModel other)
    	{
    		if (Object.ReferenceEquals(other, this)) return true;
    		if ((Object)other == null) return false;
    		
    		// Both properties must match, so two entries with the same Url but different folders
    		// are unequal.
    		return EquatableUtils.EqualTo(Url, other.Url) &&
    			EquatableUtils.EqualTo(Folder, other.Folder);
    	}
    	
    	public override Boolean Equals(Object obj)
    	{
    		if (Object.ReferenceEquals(obj, this)) return true;
    		if (obj == null) return false;
    		// The exact type check keeps a derived-type instance from ever equalling this one.
    		if (obj.GetType() != GetType()) return false;
    		
    		DrataLorUploadFileViewModel o = (DrataLorUploadFileViewModel)obj;
    		return Equals(o);
    	}
    	
    	public static Boolean operator == (DrataLorUploadFileViewModel obj1, DrataLorUploadFileViewModel obj2)
    	{
    		if ((Object)obj1 == (Object)obj2) return true;
    		if ((Object)obj1 == null || (Object)obj2 == null) return false;
    		return obj1.Equals(obj2);
    	}
    	
    	public static Boolean operator != (DrataLorUploadFileViewModel obj1, DrataLorUploadFileViewModel obj2)
    	{
    		return !(obj1 == obj2);
    	}
    
    	public static Boolean operator == (DrataLorUploadFileViewModel obj1, Object obj2)
    	{
    		// Casting to Object keeps this a reference comparison instead of a recursive call to
    		// this operator.
    		if ((Object)obj1 == (Object)obj2) return true;
    		if ((Object)obj1 == null || (Object)obj2 == null) return false;
    		return obj1.Equals(obj2);
    	}
    	
    	public static Boolean operator != (DrataLorUploadFileViewModel obj1, Object obj2)
    	{
    		return !(obj1 == obj2);
    	}
    
    	public static Boolean operator == (Object obj1, DrataLorUploadFileViewModel obj2)
    	{
    		if ((Object)obj1 == (Object)obj2) return true;
    		if ((Object)obj1 == null || (Object)obj2 == null) return false;
    		// The operands are swapped so that Equals is called on the typed, non-null argument.
    		return obj2.Equals(obj1);
    	}
    	
    	public static Boolean operator != (Object obj1, DrataLorUploadFileViewModel obj2)
    	{
    		return !(obj1 == obj2);
    	}
    }
}
