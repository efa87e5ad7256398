/*
 * Carries a ContactId and an OpportunityId Guid on top of GuidIdSyncHeader, exposed only as data
 * members, and gives them value equality built on the base class. The typed Equals first requires
 * the base class to report equality and then compares both Guids. Equals(object) admits only the
 * exact runtime type. The three ==/!= pairs accept this type or object on either side, and
 * GetHashCode mixes the two Guids into the base hash, ContactId first.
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
	public class OpportunityToContactSyncHeader : GuidIdSyncHeader
	{
		private Guid _contactId;

		[DataMember]
		public Guid ContactId
		{
			get{return _contactId;}
			set{_contactId = value;}
		}

		private Guid _opportunityId;

		[DataMember]
		public Guid OpportunityId
		{
			get{return _opportunityId;}
			set{_opportunityId = value;}
		}

		public bool Equals(OpportunityToContactSyncHeader other)
		{
			// Whatever GuidIdSyncHeader compares is checked before the two Guids declared here,
			// and a mismatch there ends the comparison.
			if (!base.Equals(other))
			{
				return false;
			}
			return ContactId == other.ContactId && 
				OpportunityId == other.OpportunityId;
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
			OpportunityToContactSyncHeader p = (OpportunityToContactSyncHeader)obj;
			return Equals(p);
		}

		public static bool operator ==(OpportunityToContactSyncHeader obj1, OpportunityToContactSyncHeader obj2)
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
		public static bool operator !=(OpportunityToContactSyncHeader obj1, OpportunityToContactSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(OpportunityToContactSyncHeader obj1, object obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			// Once both sides are known to be non-null, the object-typed right operand goes to the
			// virtual Equals(object), so a value of an unrelated type yields false rather than a
			// failed cast.
			if (((object)obj1 == null) || (obj2 == null))
			{
				return false;
			}
			return obj1.Equals(obj2);
		}
		public static bool operator !=(OpportunityToContactSyncHeader obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(object obj1, OpportunityToContactSyncHeader obj2)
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
		public static bool operator !=(object obj1, OpportunityToContactSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode() 
		{
			unchecked
			{
				int result = base.GetHashCode();
				// With a base hash of 2 and Guid hashes h1 and h2, the result is ((2*397) ^ h1) *
				// 397 ^ h2, that is (794 ^ h1) * 397 ^ h2, wrapping on overflow.
				result = (result*397) ^ ContactId.GetHashCode();
				result = (result*397) ^ OpportunityId.GetHashCode();
				return result;
			}
		}
	}
}
