/*
 * Extends the calendar-to-company record with an original Guid and an AccessOperation and
 * implements IHistoryBase. Equality chains downward: the typed Equals first runs the parent's
 * typed Equals (base state plus both ids) and then compares the two added fields, while
 * Equals(object) demands the exact runtime type before that. The ==/!= overloads route into these
 * the same way as in the parent, and GetHashCode extends the parent's hash with the two added
 * fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class JalneLixWordPressCalendarToCompanyHistory : JalneLixWordPressCalendarToCompany, IHistoryBase
	{
	    private Guid m_OriginalId;
	    /// <summary>
	    /// Unlike the parent's ids, these two properties carry [DataMember] but no [Field]
	    /// attribute.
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
		public bool Equals(JalneLixWordPressCalendarToCompanyHistory other)
		{
			// Resolves to the parent's typed Equals(JalneLixWordPressCalendarToCompany), so the
			// ids and base state are checked before OriginalId and Operation.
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
			// A parent-type instance with the same ids is rejected here because its type differs.
			if (obj.GetType() != this.GetType())
				return false;
				
			JalneLixWordPressCalendarToCompanyHistory p = ((JalneLixWordPressCalendarToCompanyHistory)(obj));
			return Equals(p);
		}
		
		static public bool operator ==(JalneLixWordPressCalendarToCompanyHistory obj1, JalneLixWordPressCalendarToCompanyHistory obj2)
		{
		    if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || ((object)obj2 == null))
				return false;
			
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(JalneLixWordPressCalendarToCompanyHistory obj1, JalneLixWordPressCalendarToCompanyHistory obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(JalneLixWordPressCalendarToCompanyHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if (((object)obj1 == null) || (obj2 == null))
				return false;
			
			// obj2 is only known as object, so Equals(object) with its type test is used.
			return obj1.Equals(obj2);
		}
		
		static public bool operator !=(JalneLixWordPressCalendarToCompanyHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		
		static public bool operator ==(object obj1, JalneLixWordPressCalendarToCompanyHistory  obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			//Need to cast to object or an infinite loop will happen.
			if ((obj1 == null) || ((object)obj2 == null))
				return false;
			
			return obj2.Equals(obj1);
		}
		
		static public bool operator !=(object obj1, JalneLixWordPressCalendarToCompanyHistory  obj2)
		{
			return !(obj1 == obj2);
		}
		
		public override int GetHashCode()
		{
			var result = base.GetHashCode();
            // Starts from the parent's hash, which already mixes in both ids, then applies the
            // same multiply-by-397 and XOR step for the Guid and the operation's enum hash.
            result = (result * 397) ^ this.OriginalId.GetHashCode();
            result = (result * 397) ^ this.Operation.GetHashCode();

            return result;
		}
		#endregion
	}
}
