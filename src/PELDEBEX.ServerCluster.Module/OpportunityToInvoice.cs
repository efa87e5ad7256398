/*
 * Pairs an OpportunityId Guid with an InvoiceId Guid as an ObjectBase item and gives the pair
 * value equality. The typed Equals combines ObjectBase's result with a comparison of both Guids.
 * Equals(object) filters self, null and other runtime types first. Three ==/!= pairs cover this
 * type and object on either side, and GetHashCode folds the same two Guids into the base hash so
 * that equal values hash alike.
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
	[Item("OpportunityToInvoice", false)]
	public class OpportunityToInvoice : ObjectBase, IEquatable<OpportunityToInvoice>
	{
		private Guid _opportunityId;

		/// <summary>
		/// The Field and DataMember attributes sit on the property, so data-contract serialization
		/// goes through this setter while [Serializable] formatters copy the backing field.
		/// </summary>
		[Field("OpportunityId")]
		[DataMember]
		public Guid OpportunityId
		{
			get{return _opportunityId;}
			set{_opportunityId = value;}
		}

		private Guid _invoiceId;

		[Field("InvoiceId")]
		[DataMember]
		public Guid InvoiceId
		{
			get{return _invoiceId;}
			set{_invoiceId = value;}
		}

		public bool Equals(OpportunityToInvoice other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			return OpportunityId == other.OpportunityId && 
				InvoiceId == other.InvoiceId;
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
			// The exact runtime type must match, so an instance of a derived class never passes
			// this test even with identical ids.
			if (obj.GetType() != this.GetType())
			{
				return false;
			}
			OpportunityToInvoice p = (OpportunityToInvoice)obj;
			return Equals(p);
		}

		public static bool operator ==(OpportunityToInvoice obj1, OpportunityToInvoice obj2)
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
		public static bool operator !=(OpportunityToInvoice obj1, OpportunityToInvoice obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(OpportunityToInvoice obj1, object obj2)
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
		public static bool operator !=(OpportunityToInvoice obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(object obj1, OpportunityToInvoice obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			// The operands are swapped so that the typed, non-null operand makes the virtual
			// Equals call.
			if ((obj1 == null) || ((object)obj2 == null))
			{
				return false;
			}
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, OpportunityToInvoice obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode() 
		{
			unchecked
			{
				int result = base.GetHashCode();
				// With a base hash of 5 and Guid hashes h1 and h2, the result is (1985 ^ h1) * 397
				// ^ h2.
				result = (result*397) ^ OpportunityId.GetHashCode();
				result = (result*397) ^ InvoiceId.GetHashCode();
				return result;
			}
		}
	}
}
