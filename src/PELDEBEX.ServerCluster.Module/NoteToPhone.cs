/*
 * Models a serializable note-to-phone link as two Guid properties on top of ObjectBase, NoteId and
 * PhoneId, each marked for data-contract serialization and carrying a Field attribute with its own
 * name. Instances compare by value. The typed Equals does the comparison, Equals(object) and the
 * == and != overloads reduce to it after reference and null screening, and GetHashCode mixes the
 * same values.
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
	[Item("NoteToPhone", false)]
    public class NoteToPhone : ObjectBase, IEquatable<NoteToPhone>
    {
        [DataMember]
        [Field("NoteId")]
        public Guid NoteId
		{
			get;
			set;
        }

        [DataMember]
        [Field("PhoneId")]
        public Guid PhoneId
        {
            get;
            set;
        }
        #region Equatable members
        public bool Equals(NoteToPhone other)
        {
            // ObjectBase equality is consulted first; only when it holds are NoteId and PhoneId
            // compared.
            if (!base.Equals(other))
            {
                return false;
            }
            return this.NoteId == other.NoteId &&
                this.PhoneId == other.PhoneId;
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
            NoteToPhone o = (NoteToPhone)obj;
            return this.Equals(o);
        }

        /// <summary>
        /// With a NoteToPhone on the left and null on the right, this overload is chosen over the
        /// object-typed ones as the most specific, and it returns true only when the left operand
        /// is also null.
        /// </summary>
        public static bool operator ==(NoteToPhone obj1, NoteToPhone obj2)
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

        public static bool operator !=(NoteToPhone obj1, NoteToPhone obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToPhone obj1, object obj2)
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

        public static bool operator !=(NoteToPhone obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToPhone obj2)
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

        public static bool operator !=(object obj1, NoteToPhone obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // NoteId and PhoneId are settable and feed this hash, so changing them while an
            // instance is a Dictionary key or a HashSet member leaves it stored under its old
            // hash.
            return (base.GetHashCode() * 397 ^ this.NoteId.GetHashCode()) * 397 ^ this.PhoneId.GetHashCode();
        }
        #endregion
    }
}
