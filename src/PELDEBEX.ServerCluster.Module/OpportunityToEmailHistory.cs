/*
 * Extends the opportunity-email pair with an OriginalId Guid and an AccessOperation value, both
 * serialized as data members. The typed Equals chains to the parent's typed Equals, covering
 * ObjectBase state and both link Guids, before comparing the new members. Equals(object) accepts
 * only this exact runtime type. GetHashCode seeds from the parent's hash and mixes in OriginalId,
 * then Operation.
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
	public class OpportunityToEmailHistory : OpportunityToEmail, IHistoryBase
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

		public bool Equals(OpportunityToEmailHistory other)
		{
			// This binds to the parent's Equals(OpportunityToEmail) overload, so the inherited
			// fields are checked before the ones declared here.
			if (!base.Equals(other))
			{
				return false;
			}
			return OriginalId == other.OriginalId && 
				Operation == other.Operation;
		}

		public override bool Equals(object obj)
		{
		   // The reference shortcut returns true for the same instance without walking the base
		   // chain.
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
			OpportunityToEmailHistory p = (OpportunityToEmailHistory)obj;
			return Equals(p);
		}

		public static bool operator ==(OpportunityToEmailHistory obj1, OpportunityToEmailHistory obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			if (((object)obj1 == null) || ((object)obj2 == null))
			{
				return false;
			}
			// Two values typed as this class bind to the history Equals overload, which checks
			// ObjectBase state, both link Guids, OriginalId and Operation.
			return obj1.Equals(obj2);
		}
		public static bool operator !=(OpportunityToEmailHistory obj1, OpportunityToEmailHistory obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(OpportunityToEmailHistory obj1, object obj2)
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
		public static bool operator !=(OpportunityToEmailHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(object obj1, OpportunityToEmailHistory obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			if ((obj1 == null) || ((object)obj2 == null))
			{
				return false;
			}
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, OpportunityToEmailHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode() 
		{
			unchecked
			{
				int result = base.GetHashCode();
				// unchecked keeps the 397 multiplies wrapping silently however large the parent's
				// hash is.
				result = (result*397) ^ OriginalId.GetHashCode();
				result = (result*397) ^ Operation.GetHashCode();
				return result;
			}
		}
	}
}
