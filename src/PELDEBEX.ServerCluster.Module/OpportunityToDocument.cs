/*
 * Pairs an OpportunityId Guid with a DocumentId Guid as an ObjectBase item and gives the pair
 * value equality. Equals(object) filters self, null and other runtime types, then hands off to the
 * typed Equals. The typed Equals defers to ObjectBase before comparing the two Guids. The ==/!=
 * overloads cover this type or object on either side and end in those Equals methods, and
 * GetHashCode combines the base hash with both Guids.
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
	[Item("OpportunityToDocument", false)]
	public class OpportunityToDocument : ObjectBase, IEquatable<OpportunityToDocument>
	{
		private Guid _opportunityId;

		/// <summary>
		/// Data-contract serialization reads and writes through this property, while [Serializable]
		/// formatters copy the private backing field directly.
		/// </summary>
		[Field("OpportunityId")]
		[DataMember]
		public Guid OpportunityId
		{
			get{return _opportunityId;}
			set{_opportunityId = value;}
		}

		private Guid _documentId;

		[Field("DocumentId")]
		[DataMember]
		public Guid DocumentId
		{
			get{return _documentId;}
			set{_documentId = value;}
		}

		/// <summary>
		/// IEquatable callers and the typed operators call this directly; Equals(object) reaches it
		/// only after its null and type checks.
		/// </summary>
		public bool Equals(OpportunityToDocument other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			return OpportunityId == other.OpportunityId && 
				DocumentId == other.DocumentId;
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
			OpportunityToDocument p = (OpportunityToDocument)obj;
			return Equals(p);
		}

		public static bool operator ==(OpportunityToDocument obj1, OpportunityToDocument obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			// Both references are cast to object so that == here is the built-in reference test,
			// not a recursive call into this operator.
			if (((object)obj1 == null) || ((object)obj2 == null))
			{
				return false;
			}
			return obj1.Equals(obj2);
		}
		public static bool operator !=(OpportunityToDocument obj1, OpportunityToDocument obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(OpportunityToDocument obj1, object obj2)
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
		public static bool operator !=(OpportunityToDocument obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(object obj1, OpportunityToDocument obj2)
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
		public static bool operator !=(object obj1, OpportunityToDocument obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode() 
		{
			unchecked
			{
				int result = base.GetHashCode();
				result = (result*397) ^ OpportunityId.GetHashCode();
				result = (result*397) ^ DocumentId.GetHashCode();
				return result;
			}
		}
	}
}
