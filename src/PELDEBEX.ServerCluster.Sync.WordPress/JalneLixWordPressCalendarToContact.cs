/*
 * Carries a calendar id and a contact id on top of
 * JalneLixWordPressObject<WordPressCalendarToContact>, mirroring the two ids of that parameter
 * type, each tagged with a [Field] name and [DataMember]. Equality is layered: the typed Equals
 * defers to the base class first and then compares both ids, Equals(object) adds an exact
 * runtime-type test, and each ==/!= overload handles reference identity and nulls before
 * delegating. GetHashCode folds the two ids into the base hash in the same order they are
 * compared.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressCalendarToContact", false, new string[] { })]
	public class JalneLixWordPressCalendarToContact : JalneLixWordPressObject<WordPressCalendarToContact>, IEquatable<JalneLixWordPressCalendarToContact>
	{
	    private long m_CalendarId;
	    [DataMember][Field("CalendarId")]
        public long CalendarId
	    {
	        get { return this.m_CalendarId; }
	        set { this.m_CalendarId = value; }
	    }
	    private long m_ContactId;
	    [DataMember][Field("ContactId")]
        public long ContactId
	    {
	        get { return this.m_ContactId; }
	        set { this.m_ContactId = value; }
	    }

	    #region Equals And GetHashCode Implementation
		// No runtime type test happens on this path, so a history subclass instance is compared on
		// base state and the two ids alone; other's ids are read only once base.Equals has
		// returned true.
		public bool Equals(JalneLixWordPressCalendarToContact other)
		{
			if (!base.Equals(other))
				return false;
			return (this.CalendarId == other.CalendarId &&
					this.ContactId == other.ContactId);
		}
		
		public override bool Equals(object obj)
		{
		    if (obj == (object)this)
				return true;
			if (obj == null)
				return false;
			// Exact type match, so a JalneLixWordPressCalendarToContactHistory never equals a
			// plain instance here.
			if (obj.GetType() != this.GetType())
				return false;
				
			JalneLixWordPressCalendarToContact p = ((JalneLixWordPressCalendarToContact)(obj));
			return Equals(p);
		}
		
		static public bool operator ==(JalneLixWordPressCalendarToContact obj1, JalneLixWordPressCalendarToContact obj2)
		{
		    // Two nulls, or the same reference, are equal.
		    if (object.ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || ((object)obj2 == null))
				return false;
			
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(JalneLixWordPressCalendarToContact obj1, JalneLixWordPressCalendarToContact obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(JalneLixWordPressCalendarToContact obj1, object obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || (obj2 == null))
				return false;
			
			// obj2 is typed object, so the call lands on Equals(object) and its type check.
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(JalneLixWordPressCalendarToContact obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(object obj1, JalneLixWordPressCalendarToContact  obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if ((obj1 == null) || ((object)obj2 == null))
				return false;
			
			// Delegates from the typed side so that obj2's Equals(object) decides.
			return obj2.Equals(obj1);
		}
		
		static public bool operator !=(object obj1, JalneLixWordPressCalendarToContact  obj2)
		{
			return !(obj1 == obj2);
		}
		
		public override int GetHashCode()
		{
			var result = base.GetHashCode();
            // Example: base hash 0, CalendarId 7, ContactId 1 gives 0*397^7 = 7, then 7*397 =
            // 2779, ^1 = 2778; products past int range wrap in an unchecked context.
            result = (result * 397) ^ this.CalendarId.GetHashCode();
            result = (result * 397) ^ this.ContactId.GetHashCode();

            return result;
		}
		#endregion
	}
}
