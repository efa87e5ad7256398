/*
 * Carries a calendar id and a company id on top of
 * JalneLixWordPressObject<WordPressCalendarToCompany>, mirroring the two ids of that parameter
 * type, and tags each id with a [Field] name for both [Serializable] and data-contract use.
 * Equality is layered: the typed Equals asks the base class first and then compares both ids,
 * Equals(object) adds an exact runtime-type test, and every ==/!= overload settles reference and
 * null cases before handing off to one of these. GetHashCode folds the same two ids into the base
 * hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressCalendarToCompany", false, new string[] { })]
	public class JalneLixWordPressCalendarToCompany : JalneLixWordPressObject<WordPressCalendarToCompany>, IEquatable<JalneLixWordPressCalendarToCompany>
	{
	    private long m_CalendarId;
	    [DataMember][Field("CalendarId")]
        public long CalendarId
	    {
	        get { return this.m_CalendarId; }
	        set { this.m_CalendarId = value; }
	    }
	    private long m_CompanyId;
	    [Field("CompanyId")][DataMember]
        public long CompanyId
	    {
	        get { return this.m_CompanyId; }
	        set { this.m_CompanyId = value; }
	    }

	    #region Equals And GetHashCode Implementation
		// This overload does not look at the runtime type, so a subclass instance such as the
		// history type is compared here on base state and the two ids only; the ids are read only
		// after base.Equals has accepted other.
		public bool Equals(JalneLixWordPressCalendarToCompany other)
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
			// Exact type match, so a JalneLixWordPressCalendarToCompanyHistory never equals a
			// plain instance through this path, even with the same ids.
			if (obj.GetType() != this.GetType())
				return false;
				
			JalneLixWordPressCalendarToCompany p = ((JalneLixWordPressCalendarToCompany)(obj));
			return Equals(p);
		}
		
		static public bool operator ==(JalneLixWordPressCalendarToCompany obj1, JalneLixWordPressCalendarToCompany obj2)
		{
		    // Also covers both operands being null, which counts as equal.
		    if (object.ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || ((object)obj2 == null))
				return false;
			
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(JalneLixWordPressCalendarToCompany obj1, JalneLixWordPressCalendarToCompany obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(JalneLixWordPressCalendarToCompany obj1, object obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || (obj2 == null))
				return false;
			
			// obj2 is typed object, so this goes through Equals(object) and its exact type test.
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(JalneLixWordPressCalendarToCompany obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(object obj1, JalneLixWordPressCalendarToCompany  obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if ((obj1 == null) || ((object)obj2 == null))
				return false;
			
			// The comparison is run from obj2's side so the typed instance's Equals(object)
			// decides.
			return obj2.Equals(obj1);
		}
		
		static public bool operator !=(object obj1, JalneLixWordPressCalendarToCompany  obj2)
		{
			return !(obj1 == obj2);
		}
		
		public override int GetHashCode()
		{
			var result = base.GetHashCode();
            // Each step multiplies by 397 before XOR; e.g. base hash 1, CalendarId 2, CompanyId 3
            // gives 1*397^2 = 399, then 399*397 = 158403, ^3 = 158400; overflow wraps in an
            // unchecked context.
            result = (result * 397) ^ this.CalendarId.GetHashCode();
            result = (result * 397) ^ this.CompanyId.GetHashCode();

            return result;
		}
		#endregion
	}
}
