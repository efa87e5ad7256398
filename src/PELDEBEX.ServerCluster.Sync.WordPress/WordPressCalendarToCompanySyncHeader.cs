/*
 * Extends LongIdSyncHeader with a calendar id and a company id, both plain data members without
 * mapping or [Field] attributes. The typed Equals defers to LongIdSyncHeader first and compares
 * both ids only when that passes, while Equals(object) also requires the exact runtime type. Each
 * ==/!= overload resolves identity and null operands and then calls one of the Equals methods, and
 * GetHashCode adds the two ids to the base hash with a multiply-by-397 and XOR step.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressCalendarToCompanySyncHeader : LongIdSyncHeader
	{
	    private long m_CalendarId;
	    [DataMember]
        public long CalendarId
	    {
	        get { return this.m_CalendarId; }
	        set { this.m_CalendarId = value; }
	    }
	    private long m_CompanyId;
	    [DataMember]
        public long CompanyId
	    {
	        get { return this.m_CompanyId; }
	        set { this.m_CompanyId = value; }
	    }

	    #region Equals And GetHashCode Implementation
		/// <summary>
		/// No runtime type test here, so a subclass instance is compared on the LongIdSyncHeader
		/// state and the two ids only.
		/// </summary>
		public bool Equals(WordPressCalendarToCompanySyncHeader other)
		{
			if (!base.Equals(other))
				return false;
			return (this.CalendarId == other.CalendarId &&
					this.CompanyId == other.CompanyId);
		}
		
		public override bool Equals(object obj)
		{
		    if (obj == (object)this)
				return true;
			if (obj == null)
				return false;
			// Instances of different runtime types are never equal through this path.
			if (obj.GetType() != this.GetType())
				return false;
				
			WordPressCalendarToCompanySyncHeader p = ((WordPressCalendarToCompanySyncHeader)(obj));
			return Equals(p);
		}
		
		static public bool operator ==(WordPressCalendarToCompanySyncHeader obj1, WordPressCalendarToCompanySyncHeader obj2)
		{
		    // Also returns true when both operands are null.
		    if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || ((object)obj2 == null))
				return false;
			
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(WordPressCalendarToCompanySyncHeader obj1, WordPressCalendarToCompanySyncHeader obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(WordPressCalendarToCompanySyncHeader obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || (obj2 == null))
				return false;
			
			// obj2 is typed object, so Equals(object) with its type check is used.
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(WordPressCalendarToCompanySyncHeader obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(object obj1, WordPressCalendarToCompanySyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if ((obj1 == null) || ((object)obj2 == null))
				return false;
			
			// Delegates from obj2's side, where the typed overloads live.
			return obj2.Equals(obj1);
		}
		
		static public bool operator !=(object obj1, WordPressCalendarToCompanySyncHeader obj2)
		{
			return !(obj1 == obj2);
		}
		
		public override int GetHashCode()
		{
			var result = base.GetHashCode();
            // Example: base hash 10, CalendarId 1, CompanyId 0 gives 10*397^1 = 3971, then
            // 3971*397 = 1576487, ^0 = 1576487; products beyond int range wrap in an unchecked
            // context.
            result = (result * 397) ^ this.CalendarId.GetHashCode();
            result = (result * 397) ^ this.CompanyId.GetHashCode();

            return result;
		}
		#endregion
	}
}
