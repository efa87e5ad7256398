/*
 * Adds an OriginalId Guid and an AccessOperation value to the opportunity-invoice pair, both as
 * data members without Field attributes. The typed Equals first requires the parent's typed Equals
 * to pass, covering ObjectBase state, OpportunityId and InvoiceId, and then compares the new
 * members. Equals(object) admits only this exact runtime type. GetHashCode seeds from the parent's
 * hash so that all of these fields contribute.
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
	public class OpportunityToInvoiceHistory : OpportunityToInvoice, IHistoryBase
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

		public bool Equals(OpportunityToInvoiceHistory other)
		{
			// base.Equals resolves to Equals(OpportunityToInvoice) on the parent, so a mismatch in
			// the inherited Guids stops the comparison before OriginalId is read.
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
			// Because of this exact-type test, a history entry and a plain OpportunityToInvoice
			// holding the same ids are unequal under Equals(object).
			if (obj.GetType() != this.GetType())
			{
				return false;
			}
			OpportunityToInvoiceHistory p = (OpportunityToInvoiceHistory)obj;
			return Equals(p);
		}

		public static bool operator ==(OpportunityToInvoiceHistory obj1, OpportunityToInvoiceHistory obj2)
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
		public static bool operator !=(OpportunityToInvoiceHistory obj1, OpportunityToInvoiceHistory obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(OpportunityToInvoiceHistory obj1, object obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			// Once both sides are known to be non-null, the object-typed right side goes to
			// Equals(object), which returns false for any other type.
			if (((object)obj1 == null) || (obj2 == null))
			{
				return false;
			}
			return obj1.Equals(obj2);
		}
		public static bool operator !=(OpportunityToInvoiceHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(object obj1, OpportunityToInvoiceHistory obj2)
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
		public static bool operator !=(object obj1, OpportunityToInvoiceHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode() 
		{
			unchecked
			{
				int result = base.GetHashCode();
				// Each step multiplies the running value by 397 and then XORs in the next field's
				// hash.
				result = (result*397) ^ OriginalId.GetHashCode();
				result = (result*397) ^ Operation.GetHashCode();
				return result;
			}
		}
	}
}
