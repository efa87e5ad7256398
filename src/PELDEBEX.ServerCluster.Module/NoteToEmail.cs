/*
 * Describes a serializable link between a note and an email, held as two Guid properties, NoteId
 * and EmailId, on top of ObjectBase. Equality is by value: the typed Equals compares the
 * ObjectBase part via base.Equals and then both ids, and Equals(object) first demands an identical
 * runtime type. The three == overloads each short-circuit on reference identity and null before
 * calling Equals, and GetHashCode mixes the same values.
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
	[Item("NoteToEmail", false)]
    public class NoteToEmail : ObjectBase, IEquatable<NoteToEmail>
    {
        [Field("NoteId")]
        [DataMember]
		public Guid NoteId
		{
			get;
			set;
        }

        [DataMember]
        [Field("EmailId")]
        public Guid EmailId
        {
            get;
            set;
        }
        #region Equatable members
        public bool Equals(NoteToEmail other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return this.NoteId == other.NoteId &&
                this.EmailId == other.EmailId;
        }

        public override bool Equals(object obj)
        {
            // Both sides are typed object, which declares no user-defined ==, so this is a plain
            // reference test; written as obj == this it would bind to operator ==(object,
            // NoteToEmail), which calls this.Equals(obj) again and recurses without end for any
            // distinct non-null obj.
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
            NoteToEmail o = (NoteToEmail)obj;
            return this.Equals(o);
        }

        public static bool operator ==(NoteToEmail obj1, NoteToEmail obj2)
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

        public static bool operator !=(NoteToEmail obj1, NoteToEmail obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToEmail obj1, object obj2)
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

        public static bool operator !=(NoteToEmail obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToEmail obj2)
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

        public static bool operator !=(object obj1, NoteToEmail obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Example: with base hash 1, NoteId hash 2 and EmailId hash 3, 1*397 = 397, 397^2 =
            // 399, 399*397 = 158403, and 158403^3 = 158400.
            return (base.GetHashCode() * 397 ^ this.NoteId.GetHashCode()) * 397 ^ this.EmailId.GetHashCode();
        }
        #endregion
    }
}
