/*
 * Extends the calendar-to-contact record with an original Guid and an AccessOperation and
 * implements IHistoryBase. The typed Equals first runs the parent's typed Equals, covering base
 * state and both ids, then compares the two added fields; Equals(object) requires the exact
 * runtime type before getting there. The ==/!= overloads resolve reference and null cases and then
 * call one of these, and GetHashCode mixes the two added fields into the parent's hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class JalneLixWordPressCalendarToContactHistory : JalneLixWordPressCalendarToContact, IHistoryBase
	{
	    private Guid m_OriginalId;
	    /// <summary>
	    /// These two properties carry [DataMember] only, without the [Field] attribute the parent's
	    /// ids use.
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
		public bool Equals(JalneLixWordPressCalendarToContactHistory other)
		{
			// Binds to the parent's typed Equals(JalneLixWordPressCalendarToContact), so base
			// state and ids are compared before the history fields.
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
			// A parent-type instance with matching ids fails here because its type differs.
			if (obj.GetType() != this.GetType())
				return false;
				
			JalneLixWordPressCalendarToContactHistory p = ((JalneLixWordPressCalendarToContactHistory)(obj));
			return Equals(p);
		}
		
		static public bool operator ==(JalneLixWordPressCalendarToContactHistory obj1, JalneLixWordPressCalendarToContactHistory obj2)
		{
		    if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || ((object)obj2 == null))
				return false;
			
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(JalneLixWordPressCalendarToContactHistory obj1, JalneLixWordPressCalendarToContactHistory obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(JalneLixWordPressCalendarToContactHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || (obj2 == null))
				return false;
			
			// Because obj2 is object, this reaches Equals(object) and its exact type check.
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(JalneLixWordPressCalendarToContactHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(object obj1, JalneLixWordPressCalendarToContactHistory  obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if ((obj1 == null) || ((object)obj2 == null))
				return false;
			
			return obj2.Equals(obj1);
		}
		
		static public bool operator !=(object obj1, JalneLixWordPressCalendarToContactHistory  obj2)
		{
			return !(obj1 == obj2);
		}
		
		public override int GetHashCode()
		{
			var result = base.GetHashCode();
            // Builds on the parent hash, which already includes both ids, using the same
            // multiply-by-397 and XOR step for the Guid and the enum's hash.
            result = (result * 397) ^ this.OriginalId.GetHashCode();
            result = (result * 397) ^ this.Operation.GetHashCode();

            return result;
		}
		#endregion
	}
}
