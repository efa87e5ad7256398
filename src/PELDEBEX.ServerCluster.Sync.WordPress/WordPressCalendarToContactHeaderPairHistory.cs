/*
 * Adds an original Guid and an AccessOperation to the member-less contact header-pair type and
 * implements IHistoryBase. The typed Equals first calls base.Equals, reaching whatever equality
 * HeaderIdPair<long> or its bases provide, and then compares the two added fields; Equals(object)
 * checks the exact runtime type before that. The ==/!= overloads deal with identity and nulls and
 * then delegate, and GetHashCode folds the two added fields into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressCalendarToContactHeaderPairHistory : WordPressCalendarToContactHeaderPair, IHistoryBase
	{
	    private Guid m_OriginalId;
	    /// <summary>
	    /// Only [DataMember] is applied; the header-pair parent declares no fields of its own.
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
		public bool Equals(WordPressCalendarToContactHeaderPairHistory other)
		{
			// All state beyond OriginalId and Operation is compared by the HeaderIdPair<long>
			// side, since the direct parent adds nothing.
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
			// A plain WordPressCalendarToContactHeaderPair with the same pair is never equal to a
			// history instance here.
			if (obj.GetType() != this.GetType())
				return false;
				
			WordPressCalendarToContactHeaderPairHistory p = ((WordPressCalendarToContactHeaderPairHistory)(obj));
			return Equals(p);
		}
		
		static public bool operator ==(WordPressCalendarToContactHeaderPairHistory obj1, WordPressCalendarToContactHeaderPairHistory obj2)
		{
		    // Same reference or two nulls count as equal.
		    if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || ((object)obj2 == null))
				return false;
			
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(WordPressCalendarToContactHeaderPairHistory obj1, WordPressCalendarToContactHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(WordPressCalendarToContactHeaderPairHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || (obj2 == null))
				return false;
			
			// Because obj2 is object, this reaches Equals(object) and its type test.
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(WordPressCalendarToContactHeaderPairHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(object obj1, WordPressCalendarToContactHeaderPairHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if ((obj1 == null) || ((object)obj2 == null))
				return false;
			
			// Delegates from obj2's side so the typed instance's Equals(object) decides.
			return obj2.Equals(obj1);
		}
		
		static public bool operator !=(object obj1, WordPressCalendarToContactHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}
		
		public override int GetHashCode()
		{
			var result = base.GetHashCode();
            // With base hash B and Guid hash G the result is ((B*397)^G)*397 XOR the operation's
            // enum hash, wrapping on overflow in an unchecked context.
            result = (result * 397) ^ this.OriginalId.GetHashCode();
            result = (result * 397) ^ this.Operation.GetHashCode();

            return result;
		}
		#endregion
	}
}
