/*
 * Adds an OriginalId Guid and an AccessOperation value to the opportunity-document pair. Both new
 * members are data members without Field attributes. Equality first runs the parent's typed
 * Equals, which covers ObjectBase state, OpportunityId and DocumentId, and then compares the two
 * new members. The exact-type test in Equals(object) keeps a history entry from equalling a plain
 * OpportunityToDocument there. GetHashCode builds on the parent's hash the same way the parent
 * builds on ObjectBase's.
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
	public class OpportunityToDocumentHistory : OpportunityToDocument, IHistoryBase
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

		public bool Equals(OpportunityToDocumentHistory other)
		{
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
			// GetType() is used rather than an is test, so a plain OpportunityToDocument with
			// matching ids returns false here.
			if (obj.GetType() != this.GetType())
			{
				return false;
			}
			OpportunityToDocumentHistory p = (OpportunityToDocumentHistory)obj;
			return Equals(p);
		}

		public static bool operator ==(OpportunityToDocumentHistory obj1, OpportunityToDocumentHistory obj2)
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
		public static bool operator !=(OpportunityToDocumentHistory obj1, OpportunityToDocumentHistory obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Lets an instance be compared with any object-typed value; the right side then goes
		/// through the virtual Equals(object).
		/// </summary>
		public static bool operator ==(OpportunityToDocumentHistory obj1, object obj2)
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
		public static bool operator !=(OpportunityToDocumentHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(object obj1, OpportunityToDocumentHistory obj2)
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
		public static bool operator !=(object obj1, OpportunityToDocumentHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode() 
		{
			unchecked
			{
				// With a parent hash of 3 and hashes h1 and h2 for the new fields, the result is
				// (1191 ^ h1) * 397 ^ h2.
				int result = base.GetHashCode();
				result = (result*397) ^ OriginalId.GetHashCode();
				result = (result*397) ^ Operation.GetHashCode();
				return result;
			}
		}
	}
}
