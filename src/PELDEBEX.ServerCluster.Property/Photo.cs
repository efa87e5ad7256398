/*
 * Describes a photo as an ObjectBase record whose only own value is BinaryFileId, the Guid of its
 * binary file, and gives it value equality. The inherited comparison runs first, then BinaryFileId
 * is compared. Equals(object) admits only the exact runtime type. The six operators settle shared
 * references and nulls before delegating to Equals. GetHashCode combines the inherited hash with
 * BinaryFileId, the same value Equals adds.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property
{
	using Object = System.Object;
	/// <summary>
	///     Photo 
	/// </summary>
    [DataContract, Serializable]
    [Item("Photo", true, new string[] { })]
    public class Photo : ObjectBase, IEquatable<Photo> 
    {
        /// <summary>
        ///     Get or set the guid of binary file
        /// </summary> 
        [Field("BinaryFileId")]
        [DataMember]
        public Guid BinaryFileId { get; set; }

        #region Methods

        // Two photos are equal only if the ObjectBase comparison agrees and both hold the same
        // binary file Guid.
        public bool Equals(Photo other)
        {
            if (!base.Equals(other))
                return false;

            return (BinaryFileId == other.BinaryFileId);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (ReferenceEquals(obj, null))
                return false;
            if (obj.GetType() != this.GetType())
                return false;
            var o = obj as Photo;
            return Equals(o);
        }

        // With a base hash of 1 and a BinaryFileId hash of 2, this yields 1*397 ^ 2 = 399. The
        // unchecked block makes the multiplication wrap instead of throwing even in a checked
        // build.
        public override int GetHashCode()
        {
            unchecked
            {
                return ((base.GetHashCode() * 397) ^ BinaryFileId.GetHashCode());
            }
        }

        // Two null references count as equal through ReferenceEquals. A single null yields false
        // without Equals ever being called on it.
        public static bool operator ==(Photo obj1, Photo obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Photo obj1, Photo obj2)
        {
            return !(obj1 == obj2);
        }

        // Because obj2 is typed Object, obj1.Equals binds to the Equals(object) override, so a
        // non-Photo operand fails its type check and yields false.
        public static bool operator ==(Photo obj1, Object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Photo obj1, Object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Object obj1, Photo obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(Object obj1, Photo obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }
}
