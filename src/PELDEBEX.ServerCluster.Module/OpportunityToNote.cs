/*
 * Pairs an OpportunityId Guid with a NoteId Guid and gives the pair value equality on top of
 * ObjectBase. Equals(object) weeds out self, null and any differing runtime type, then calls the
 * typed Equals. The typed Equals requires ObjectBase equality plus matching Guids. The operator
 * overloads reach the same checks whichever side is object-typed, and GetHashCode combines the
 * base hash with both Guids.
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
	[Item("OpportunityToNote", false)]
	public class OpportunityToNote : ObjectBase, IEquatable<OpportunityToNote>
	{
		private Guid _opportunityId;

		[Field("OpportunityId")]
		[DataMember]
		public Guid OpportunityId
		{
			get{return _opportunityId;}
			set{_opportunityId = value;}
		}

		private Guid _noteId;

		[Field("NoteId")]
		[DataMember]
		public Guid NoteId
		{
			get{return _noteId;}
			set{_noteId = value;}
		}

		public bool Equals(OpportunityToNote other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			// Guid == compares the full 128-bit value, so each of the two ids must match exactly.
			return OpportunityId == other.OpportunityId && 
				NoteId == other.NoteId;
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
			OpportunityToNote p = (OpportunityToNote)obj;
			return Equals(p);
		}

		public static bool operator ==(OpportunityToNote obj1, OpportunityToNote obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			// The casts to object keep these null tests on the built-in reference ==, so the
			// overloaded operator never calls itself.
			if (((object)obj1 == null) || ((object)obj2 == null))
			{
				return false;
			}
			return obj1.Equals(obj2);
		}
		public static bool operator !=(OpportunityToNote obj1, OpportunityToNote obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(OpportunityToNote obj1, object obj2)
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
		public static bool operator !=(OpportunityToNote obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(object obj1, OpportunityToNote obj2)
		{
			if (object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			// The left side is tested with a plain null check because it is already object-typed.
			if ((obj1 == null) || ((object)obj2 == null))
			{
				return false;
			}
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, OpportunityToNote obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode() 
		{
			unchecked
			{
				int result = base.GetHashCode();
				// With a base hash of 10,000,000 the first multiply wraps to -324,967,296 before
				// the OpportunityId hash is XORed in.
				result = (result*397) ^ OpportunityId.GetHashCode();
				result = (result*397) ^ NoteId.GetHashCode();
				return result;
			}
		}
	}
}
