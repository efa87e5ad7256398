/*
 * Carries a calendar id and a company id on a WordPressEntity, each marked for data-contract
 * serialization and tagged with a WordPressMapping admin label ("calendarid", "companyid"). The
 * typed Equals asks WordPressEntity first and then compares both ids; Equals(object) insists on
 * the exact runtime type before calling it. The ==/!= overloads cover reference identity and
 * nulls, then delegate, and GetHashCode combines the base hash with the same two ids so equal
 * instances hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressCalendarToCompany : WordPressEntity
	{
	    private long m_CalendarId;
	    [DataMember]
	    [WordPressMapping(AdminLabel = "calendarid")]
        public long CalendarId
	    {
	        get { return this.m_CalendarId; }
	        set { this.m_CalendarId = value; }
	    }

	    private long m_CompanyId;
	    [DataMember]
	    [WordPressMapping(AdminLabel = "companyid")]
        public long CompanyId
	    {
	        get { return this.m_CompanyId; }
	        set { this.m_CompanyId = value; }
	    }
	    
	    #region Equals And GetHashCode Implementation
		/// <summary>
		/// The ids are compared only after base.Equals has accepted other; no runtime type test is
		/// made on this path.
		/// </summary>
		public bool Equals(WordPressCalendarToCompany other)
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
			// A subclass instance is never equal to a plain instance here, whatever its ids.
			if (obj.GetType() != this.GetType())
				return false;
				
			WordPressCalendarToCompany p = ((WordPressCalendarToCompany)(obj));
			return Equals(p);
		}
		
		static public bool operator ==(WordPressCalendarToCompany obj1, WordPressCalendarToCompany obj2)
		{
		    // Also treats two nulls as equal.
		    if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || ((object)obj2 == null))
				return false;
			
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(WordPressCalendarToCompany obj1, WordPressCalendarToCompany obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(WordPressCalendarToCompany obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || (obj2 == null))
				return false;
			
			// obj2 is typed object, so Equals(object) and its type test decide.
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(WordPressCalendarToCompany obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(object obj1, WordPressCalendarToCompany obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if ((obj1 == null) || ((object)obj2 == null))
				return false;
			
			// Delegates from obj2's side, the one statically known to have these overloads.
			return obj2.Equals(obj1);
		}
		
		static public bool operator !=(object obj1, WordPressCalendarToCompany obj2)
		{
			return !(obj1 == obj2);
		}
		
		public override int GetHashCode()
		{
			var result = base.GetHashCode();
            // Example: base hash 2, CalendarId 0, CompanyId 5 gives 2*397^0 = 794, then 794*397 =
            // 315218, ^5 = 315223; overflow wraps in an unchecked context.
            result = (result * 397) ^ this.CalendarId.GetHashCode();
            result = (result * 397) ^ this.CompanyId.GetHashCode();
            return result;
		}
		#endregion
	}
}
