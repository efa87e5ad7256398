/*
 * Adds an original Guid and an AccessOperation to the member-less header-pair type and implements
 * IHistoryBase. Its typed Equals first calls base.Equals, which reaches whatever equality
 * HeaderIdPair<long> or its bases provide, then compares the two added fields; Equals(object)
 * requires the exact runtime type before that. The ==/!= overloads settle reference identity and
 * nulls and then delegate, and GetHashCode extends the base hash with the same two fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressCalendarToCompanyHeaderPairHistory : WordPressCalendarToCompanyHeaderPair, IHistoryBase
	{
	    private Guid m_OriginalId;
	    /// <summary>
	    /// These fields carry [DataMember] only; the header-pair base adds no fields of its own.
	    /// </summary>
	    [DataMember]
        public Guid OriginalId
	    {
	        get { return this.m_OriginalId; }
	        set { this.m_OriginalId = value; }
	    }
	    private AccessOperation m_Operation;
	    [DataMember]
        public AccessOperation Operation
	    {
	        get { return this.m_Operation; }
	        set { this.m_Operation = value; }
	    }

	    #region Equals And GetHashCode Implementation
		public bool Equals(WordPressCalendarToCompanyHeaderPairHistory other)
		{
			// Everything beyond OriginalId and Operation is left to the HeaderIdPair<long> side,
			// reached here because the direct parent declares nothing.
			if (!base.Equals(other))
				return false;
			return (this.OriginalId == other.OriginalId &&
					this.Operation == other.Operation);
		}
		
		public override bool Equals(object obj)
		{
		    if (obj == (object)this)
				return true;
			if (obj == null)
				return false;
			// A plain WordPressCalendarToCompanyHeaderPair with the same pair never equals a
			// history instance through this path.
			if (obj.GetType() != this.GetType())
				return false;
				
			WordPressCalendarToCompanyHeaderPairHistory p = ((WordPressCalendarToCompanyHeaderPairHistory)(obj));
			return Equals(p);
		}
		
		static public bool operator ==(WordPressCalendarToCompanyHeaderPairHistory obj1, WordPressCalendarToCompanyHeaderPairHistory obj2)
		{
		    // Same reference or two nulls count as equal.
		    if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || ((object)obj2 == null))
				return false;
			
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(WordPressCalendarToCompanyHeaderPairHistory obj1, WordPressCalendarToCompanyHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(WordPressCalendarToCompanyHeaderPairHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || (obj2 == null))
				return false;
			
			// obj2 is only object, so this uses Equals(object) and its type check.
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(WordPressCalendarToCompanyHeaderPairHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(object obj1, WordPressCalendarToCompanyHeaderPairHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if ((obj1 == null) || ((object)obj2 == null))
				return false;
			
			// Called from obj2's side so that the typed instance's Equals(object) decides.
			return obj2.Equals(obj1);
		}
		
		static public bool operator !=(object obj1, WordPressCalendarToCompanyHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}
		
		public override int GetHashCode()
		{
			var result = base.GetHashCode();
            // With base hash B and Guid hash G the result is ((B*397)^G)*397 XOR the operation's
            // enum hash; intermediate products wrap in an unchecked context.
            result = (result * 397) ^ this.OriginalId.GetHashCode();
            result = (result * 397) ^ this.Operation.GetHashCode();

            return result;
		}
		#endregion
	}
}
