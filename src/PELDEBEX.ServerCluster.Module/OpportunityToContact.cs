/*
 * Pairs an OpportunityId Guid with a ContactId Guid and gives the pair value equality on top of
 * ObjectBase. Equals(object) screens out self, null and any other runtime type before calling the
 * typed Equals. The typed Equals asks ObjectBase first and then compares both Guids. All ==/!=
 * overloads route to those methods, and GetHashCode folds the same two Guids into the base hash so
 * that equal pairs hash alike.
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
	[Item("OpportunityToContact", false)]
	public class OpportunityToContact : ObjectBase, IEquatable<OpportunityToContact>
	{
		private Guid _opportunityId;

		[Field("OpportunityId")]
		[DataMember]
		public Guid OpportunityId
		{
			get{return _opportunityId;}
			set{_opportunityId = value;}
		}

		private Guid _contactId;

		[Field("ContactId")]
		[DataMember]
		public Guid ContactId
		{
			get{return _contactId;}
			set{_contactId = value;}
		}

		public bool Equals(OpportunityToContact other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			return OpportunityId == other.OpportunityId && 
				ContactId == other.ContactId;
		}

		public override bool Equals(object obj)
		{
		   // Casting this to object makes this a plain reference check rather than a call back
		   // into the overloaded operators.
		   if (obj == (object)this)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Only the exact runtime type passes, so a subclass instance carrying the same ids is
			// not equal to an instance of this class.
			if (obj.GetType() != this.GetType())
			{
				return false;
			}
			OpportunityToContact p = (OpportunityToContact)obj;
			return Equals(p);
		}

		public static bool operator ==(OpportunityToContact obj1, OpportunityToContact obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			// The object casts keep these null tests from re-entering this same operator;
			// ReferenceEquals above has already returned true when both are null.
			if (((object)obj1 == null) || ((object)obj2 == null))
			{
				return false;
			}
			return obj1.Equals(obj2);
		}
		public static bool operator !=(OpportunityToContact obj1, OpportunityToContact obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(OpportunityToContact obj1, object obj2)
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
		public static bool operator !=(OpportunityToContact obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(object obj1, OpportunityToContact obj2)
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
		public static bool operator !=(object obj1, OpportunityToContact obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode() 
		{
			unchecked
			{
				int result = base.GetHashCode();
				// unchecked lets the multiply wrap instead of throwing: a running value of
				// 10,000,000 times 397 becomes -324,967,296.
				result = (result*397) ^ OpportunityId.GetHashCode();
				result = (result*397) ^ ContactId.GetHashCode();
				return result;
			}
		}
	}
}
