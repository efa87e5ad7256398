/*
 * Extends GuidIdSyncHeader with a ProjectId and a NoteId, both serialized as data members, and
 * gives the header value equality. Unlike NoteToProject it neither declares IEquatable nor uses
 * Item or Field attributes, but it follows the same pattern. The typed Equals combines base.Equals
 * with both ids, Equals(object) requires the exact runtime type, the == and != overloads reduce to
 * Equals, and GetHashCode mixes the same values.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [Serializable]
	[DataContract]
    public class NoteToProjectSyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public Guid ProjectId
        {
            get;
            set;
        }

        [DataMember]
        public Guid NoteId
        {
            get;
            set;
        }


        public bool Equals(NoteToProjectSyncHeader other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // ProjectId is compared before NoteId here, the reverse of NoteToProject; the result
            // is the same either way, since both must match.
            return this.ProjectId == other.ProjectId &&
                this.NoteId == other.NoteId;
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
            // An exact type match is required, so a subclass of NoteToProjectSyncHeader never
            // equals a plain header holding the same ids.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            NoteToProjectSyncHeader o = (NoteToProjectSyncHeader)obj;
            return this.Equals(o);
        }

        public static bool operator ==(NoteToProjectSyncHeader obj1, NoteToProjectSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToProjectSyncHeader obj1, NoteToProjectSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToProjectSyncHeader obj1, object obj2)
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

        public static bool operator !=(NoteToProjectSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToProjectSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToProjectSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // ProjectId enters the hash first, so with base hash 1, ProjectId hash 2 and NoteId
            // hash 3 the result is 158400, while a NoteToProject with the same base hash and ids
            // yields 158004.
            return (base.GetHashCode() * 397 ^ this.ProjectId.GetHashCode()) * 397 ^ this.NoteId.GetHashCode();
        }
    }
}
