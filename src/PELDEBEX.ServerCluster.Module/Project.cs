/*
 * Describes a project record that extends EntityBase with name, ticket, comment, allow flags,
 * progress, type, status, priority, dates and a disabled flag, and layers value equality on the
 * base entity's own. GetHashCode starts from the base hash and folds in sixteen members, including
 * IsRemoved, which this class does not declare. The typed Equals requires base.Equals to pass
 * before it compares the same sixteen members. Equals(Object) screens identity, null and exact
 * type, and the operators screen null operands, before both reach the typed Equals.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.Utils.Common;
    
    [Serializable]
    [DataContract]
    public class Project : EntityBase, IIndexItem, IEquatable<Project>
    {
    	/// <summary>
    	/// Every property declared here carries [DataMember], so all of them travel in the data
    	/// contract. No validation attributes are set on them.
    	/// </summary>
    	[DataMember]
    	public String Name
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public String TicketId
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public DBIndexUpdateMethod IndexUpdate
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public String Comment
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public ItemPanel AllowItemPanels
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public Boolean AllowEditStatus
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public Boolean AllowEditPercentComplete
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public Boolean AllowEditAll
    	{
    		get;
    		set;
    	}
    	/// <summary>
    	/// PercentComplete is an unconstrained Decimal, and nothing in this class limits its range.
    	/// </summary>
    	[DataMember]
    	public Decimal PercentComplete
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public ProjectType Type
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public ProjectStatus Status
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public ProjectPriority Priority
    	{
    		get;
    		set;
    	}
    	/// <summary>
    	/// StartDate and DueDate are DateTime values, so an unset one holds DateTime.MinValue
    	/// rather than null.
    	/// </summary>
    	[DataMember]
    	public DateTime StartDate
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public DateTime DueDate
    	{
    		get;
    		set;
    	}
    	[DataMember]
    	public Boolean IsDisabled
    	{
    		get;
    		set;
    	}
    	
    	public override Int32 GetHashCode()
    	{
    		// Seeding with base.GetHashCode() ties the hash to the base entity's state. Each
    		// member then folds into the running value in the same order that Equals compares
    		// them. All members are settable, so mutating one while the instance is a key in a
    		// hash-based collection strands it under its old hash.
    		Int32 hashCode = base.GetHashCode();
    		hashCode = EquatableUtils.GetObjectHashCode(Name, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(TicketId, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(IndexUpdate, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(Comment, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(IsRemoved, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(AllowItemPanels, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(AllowEditStatus, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(AllowEditPercentComplete, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(AllowEditAll, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(PercentComplete, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(Type, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(Status, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(Priority, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(StartDate, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(DueDate, hashCode);
    		hashCode = EquatableUtils.GetObjectHashCode(IsDisabled, hashCode);
    		 
    		return hashCode;
    	}
    	
    	public Boolean Equals(Project other)
    	{
    		// The base. prefix makes a non-virtual call, so this does not loop back into the
    		// Equals(Object) override below. There is no null check of other here; the member
    		// comparisons that read other run only after base.Equals has returned true.
    		if (!base.Equals(other)) return false;
    		
    		// IsRemoved is compared alongside the members this class declares. A new property
    		// needs a matching line here and in GetHashCode.
    		return EquatableUtils.EqualTo(Name, other.Name) &&
    			EquatableUtils.EqualTo(TicketId, other.TicketId) &&
    			EquatableUtils.EqualTo(IndexUpdate, other.IndexUpdate) &&
    			EquatableUtils.EqualTo(Comment, other.Comment) &&
    			EquatableUtils.EqualTo(IsRemoved, other.IsRemoved) &&
    			EquatableUtils.EqualTo(AllowItemPanels, other.AllowItemPanels) &&
    			EquatableUtils.EqualTo(AllowEditStatus, other.AllowEditStatus) &&
    			EquatableUtils.EqualTo(AllowEditPercentComplete, other.AllowEditPercentComplete) &&
    			EquatableUtils.EqualTo(AllowEditAll, other.AllowEditAll) &&
    			EquatableUtils.EqualTo(PercentComplete, other.PercentComplete) &&
    			EquatableUtils.EqualTo(Type, other.Type) &&
    			EquatableUtils.EqualTo(Status, other.Status) &&
    			EquatableUtils.EqualTo(Priority, other.Priority) &&
    			EquatableUtils.EqualTo(StartDate, other.StartDate) &&
    			EquatableUtils.EqualTo(DueDate, other.DueDate) &&
    			EquatableUtils.EqualTo(IsDisabled, other.IsDisabled);
    	}
    	
    	public override Boolean Equals(Object obj)
    	{
    		// Both sides are cast to Object so this is a reference test. Written as obj == this,
    		// it would bind to the (Object, Project) operator, which calls back into this method
    		// and recurses.
    		if ((Object)obj == (Object)this) return true;
    		if (obj == null) return false;
    		// An exact type match is required, so an instance of a class derived from Project
    		// never equals a plain Project.
    		if (obj.GetType() != GetType()) return false;
    		
    		Project o = (Project)obj;
    		return Equals(o);
    	}
    	
    	public static Boolean operator == (Project obj1, Project obj2)
    	{
    		// Two nulls or the same instance give true here, and exactly one null gives false, so
    		// Equals only ever receives non-null operands.
    		if ((Object)obj1 == (Object)obj2) return true;
    		if ((Object)obj1 == null || (Object)obj2 == null) return false;
    		return obj1.Equals(obj2);
    	}
    	
    	public static Boolean operator != (Project obj1, Project obj2)
    	{
    		return !(obj1 == obj2);
    	}
    
    	public static Boolean operator == (Project obj1, Object obj2)
    	{
    		if ((Object)obj1 == (Object)obj2) return true;
    		if ((Object)obj1 == null || (Object)obj2 == null) return false;
    		return obj1.Equals(obj2);
    	}
    	
    	public static Boolean operator != (Project obj1, Object obj2)
    	{
    		return !(obj1 == obj2);
    	}
    
    	public static Boolean operator == (Object obj1, Project obj2)
    	{
    		if ((Object)obj1 == (Object)obj2) return true;
    		if ((Object)obj1 == null || (Object)obj2 == null) return false;
    		// The operands are swapped so the typed, non-null Project is the receiver of Equals.
    		return obj2.Equals(obj1);
    	}
    	
    	public static Boolean operator != (Object obj1, Project obj2)
    	{
    		return !(obj1 == obj2);
    	}
    }
}
