/*
 * Pairs an OpportunityId Guid with an EmailId Guid and gives the pair value equality on top of
 * ObjectBase. Equals(object) rejects null and foreign runtime types before delegating to the typed
 * Equals. The typed Equals requires ObjectBase equality and then compares both Guids. The operator
 * overloads route through these methods, and GetHashCode mixes both Guids into the base hash.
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
	[Item("OpportunityToEmail", false)]
	public class OpportunityToEmail : ObjectBase, IEquatable<OpportunityToEmail>
	{
		private Guid _opportunityId;

		[Field("OpportunityId")]
		[DataMember]
		public Guid OpportunityId
		{
			get{return _opportunityId;}
			set{_opportunityId = value;}
		}

		private Guid _emailId;

		[Field("EmailId")]
		[DataMember]
		public Guid EmailId
		{
			get{return _emailId;}
			set{_emailId = value;}
		}

		/// <summary>
		/// The base check runs first and short-circuits, so the Guids are compared only when
		/// ObjectBase already reports a match.
		/// </summary>
		public bool Equals(OpportunityToEmail other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			return OpportunityId == other.OpportunityId && 
				EmailId == other.EmailId;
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
			OpportunityToEmail p = (OpportunityToEmail)obj;
			return Equals(p);
		}

		public static bool operator ==(OpportunityToEmail obj1, OpportunityToEmail obj2)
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
		public static bool operator !=(OpportunityToEmail obj1, OpportunityToEmail obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Without these mixed overloads, comparing an instance with an object-typed variable would
		/// resolve to the built-in reference ==, so two distinct but equal instances would compare
		/// unequal.
		/// </summary>
		public static bool operator ==(OpportunityToEmail obj1, object obj2)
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
		public static bool operator !=(OpportunityToEmail obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(object obj1, OpportunityToEmail obj2)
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
		public static bool operator !=(object obj1, OpportunityToEmail obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode() 
		{
			unchecked
			{
				int result = base.GetHashCode();
				// OpportunityId is mixed in before EmailId; with a base hash of 1 the first step
				// gives 397 XOR the OpportunityId hash.
				result = (result*397) ^ OpportunityId.GetHashCode();
				result = (result*397) ^ EmailId.GetHashCode();
				return result;
			}
		}
	}
}
