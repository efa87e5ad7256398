/*
 * Represents a serializable link between a note and a project as NoteId and ProjectId on
 * ObjectBase and gives it value equality. Equals(object) screens identity, null and exact runtime
 * type, then defers to the typed Equals, which requires base.Equals to hold and both ids to match.
 * The == overloads screen identity and null the same way before calling Equals, and GetHashCode
 * combines the base hash with both ids.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.Object;
    [Serializable]
	[DataContract]
	[Item("NoteToProject", false)]
    public class NoteToProject : ObjectBase, IEquatable<NoteToProject>
    {
        [Field("NoteId")]
        [DataMember]
		public Guid NoteId
		{
			get;
			set;
        }

        [DataMember]
        [Field("ProjectId")]
        public Guid ProjectId
        {
            get;
            set;
        }

        #region Equatable members
        public bool Equals(NoteToProject other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return this.NoteId == other.NoteId &&
                this.ProjectId == other.ProjectId;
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
            NoteToProject o = (NoteToProject)obj;
            return this.Equals(o);
        }

        public static bool operator ==(NoteToProject obj1, NoteToProject obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The (object) casts make these plain reference tests; an uncast obj1 == null would
            // select this same operator again and recurse.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToProject obj1, NoteToProject obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToProject obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToProject obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToProject obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // The NoteToProject operand calls Equals, so an obj1 of another runtime type yields
            // false through the type check in Equals(object) rather than a cast failure.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToProject obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Example: with base hash 0, NoteId hash 1 and ProjectId hash 1, 0*397 = 0, 0^1 = 1,
            // 1*397 = 397, and 397^1 = 396.
            return (base.GetHashCode() * 397 ^ this.NoteId.GetHashCode()) * 397 ^ this.ProjectId.GetHashCode();
        }
        #endregion
    }
}
