/*
 * Extends the opportunity-contact pair with an OriginalId Guid and an AccessOperation value,
 * serialized as data members but carrying no Field attribute. Equality is layered: the typed
 * Equals first runs the parent's typed Equals over ObjectBase state and the two inherited Guids,
 * then compares OriginalId and Operation. Equals(object) demands the exact runtime type, so a
 * history entry never equals a plain OpportunityToContact through it. GetHashCode extends the
 * parent's hash with the two new fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS0414

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[DataContract]
	public class OpportunityToContactHistory : OpportunityToContact, IHistoryBase
	{
		private Guid _originalId;

		[DataMember]
		public Guid OriginalId
		{
			get{return _originalId;}
			set{_originalId = value;}
		}

		private AccessOperation _operation;

		[DataMember]
		public AccessOperation Operation
		{
			get{return _operation;}
			set{_operation = value;}
		}

		public bool Equals(OpportunityToContactHistory other)
		{
			// base.Equals binds to the parent's Equals(OpportunityToContact) overload, so the
			// inherited Guids are checked before the fields declared here.
			if (!base.Equals(other))
			{
				return false;
			}
			return OriginalId == other.OriginalId && 
				Operation == other.Operation;
		}

		public override bool Equals(object obj)
		{
		   if (obj == (object)this)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (obj.GetType() != this.GetType())
			{
				return false;
			}
			OpportunityToContactHistory p = (OpportunityToContactHistory)obj;
			return Equals(p);
		}

		public static bool operator ==(OpportunityToContactHistory obj1, OpportunityToContactHistory obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			if (((object)obj1 == null) || ((object)obj2 == null))
			{
				return false;
			}
			return obj1.Equals(obj2);
		}
		public static bool operator !=(OpportunityToContactHistory obj1, OpportunityToContactHistory obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(OpportunityToContactHistory obj1, object obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			if (((object)obj1 == null) || (obj2 == null))
			{
				return false;
			}
			return obj1.Equals(obj2);
		}
		public static bool operator !=(OpportunityToContactHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(object obj1, OpportunityToContactHistory obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			if ((obj1 == null) || ((object)obj2 == null))
			{
				return false;
			}
			// The typed, non-null operand makes the call, so the virtual exact-type check still
			// runs when the history instance is on the right.
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, OpportunityToContactHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode() 
		{
			unchecked
			{
				int result = base.GetHashCode();
				// Seeding with base.GetHashCode() keeps the parent's Guids in the result, and each
				// multiply by 397 spreads the bits before the next XOR.
				result = (result*397) ^ OriginalId.GetHashCode();
				result = (result*397) ^ Operation.GetHashCode();
				return result;
			}
		}
	}
}
