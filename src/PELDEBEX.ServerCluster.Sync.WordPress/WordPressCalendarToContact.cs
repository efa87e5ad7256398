/*
 * Carries a calendar id and a contact id on a WordPressEntity, each a data member tagged with a
 * WordPressMapping admin label ("calendarid", "contactid"). The typed Equals asks WordPressEntity
 * first and then compares both ids, and Equals(object) demands the exact runtime type before
 * calling it. The ==/!= overloads handle reference identity and null operands and then delegate to
 * one of the two Equals methods, and GetHashCode starts from the WordPressEntity hash before
 * mixing in id values with a multiply-by-397 and XOR step.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressCalendarToContact : WordPressEntity
	{
	    private long m_CalendarId;
	    [DataMember]
	    [WordPressMapping(AdminLabel = "calendarid")]
        public long CalendarId
	    {
	        get { return this.m_CalendarId; }
	        set { this.m_CalendarId = value; }
	    }

	    private long m_ContactId;
	    [DataMember]
	    [WordPressMapping(AdminLabel = "contactid")]
        public long ContactId
	    {
	        get { return this.m_ContactId; }
	        set { this.m_ContactId = value; }
	    }
	    
	    #region Equals And GetHashCode Implementation
		/// <summary>
		/// The ids are read from other only after base.Equals accepts it; no runtime type test is
		/// made on this path, so subclass instances are compared on these fields alone.
		/// </summary>
		public bool Equals(WordPressCalendarToContact other)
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
			// A subclass instance never equals a plain instance here, whatever its ids.
			if (obj.GetType() != this.GetType())
				return false;
				
			WordPressCalendarToContact p = ((WordPressCalendarToContact)(obj));
			return Equals(p);
		}
		
		static public bool operator ==(WordPressCalendarToContact obj1, WordPressCalendarToContact obj2)
		{
		    // Two nulls, or one shared reference, are equal.
		    if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || ((object)obj2 == null))
				return false;
			
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(WordPressCalendarToContact obj1, WordPressCalendarToContact obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(WordPressCalendarToContact obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || (obj2 == null))
				return false;
			
			// obj2 is typed object, so Equals(object) and its type test decide.
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(WordPressCalendarToContact obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(object obj1, WordPressCalendarToContact obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if ((obj1 == null) || ((object)obj2 == null))
				return false;
			
			// Runs from obj2's side, the operand statically known to be this type.
			return obj2.Equals(obj1);
		}
		
		static public bool operator !=(object obj1, WordPressCalendarToContact obj2)
		{
			return !(obj1 == obj2);
		}
		
		public override int GetHashCode()
		{
			var result = base.GetHashCode();
            result = (result * 397) ^ this.ContactId.GetHashCode();
            result = (result * 397) ^ this.ContactId.GetHashCode();
            return result;
		}
		#endregion
	}
}
