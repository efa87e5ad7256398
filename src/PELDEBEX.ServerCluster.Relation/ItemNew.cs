/*
 * A per-user record that ties a user to an item, given by an ItemType and a Guid, with an
 * ItemDirection and two flags, IsKnown and IsRead. The attributes map it to the ItemNew table and
 * to data contract serialization, and a custom binary format is written by WriteDataTo and read by
 * SetDataFrom in the same order. Unlike the relation classes, Equals and GetHashCode do not call
 * the ObjectBase versions; they compare and hash Id, Version, Timestamp and IsRemoved directly,
 * together with the six own fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Relation
{
    [Serializable]
    [Item("ItemNew", true)]
    [DataContract,]
    [BinaryClass]
    public class ItemNew : ObjectBase, IEquatable<ItemNew>, ICustomBinarySerializable
    {
        private Guid          _itemId;
        private ItemType      _itemType;
        private Guid          _userId;
        private ItemDirection _direction;
        private bool _isKnown;
        private bool _isRead;

        /// <summary>
        /// Only this constructor sets ItemType to Unknown and Direction to Surface; the
        /// six-argument constructor does not chain here and sets every field itself.
        /// </summary>
        public ItemNew()
        {
			ItemType = ItemType.Unknown;
			Direction = ItemDirection.Surface;
        }

        /// <summary>
        /// Sets every own field from its arguments; the ObjectBase values are left as ObjectBase
        /// sets them.
        /// </summary>
        public ItemNew(Guid userId, ItemType itemType, Guid itemId, ItemDirection itemDirection, bool isKnown, bool isRead) 
		{
            UserId = userId;
            ItemType = itemType;
            ItemId = itemId;
            Direction = itemDirection;
            IsKnown = isKnown;
            IsRead = isRead;
		}

        /// <summary>A new, unread item record.</summary>
        public ItemNew(Guid userId, ItemType itemType, Guid itemId, ItemDirection itemDirection, bool isKnown)
            : this(userId, itemType, itemId, itemDirection, isKnown, false)
        {
        }

        [Field("ItemId")]
        [DataMember]
        public Guid ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        [DataMember]
        [Field("ItemType", Type = typeof(ItemType))]
        public ItemType ItemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }

        [DataMember]
        [Field("UserId")]
        public Guid UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        [DataMember]
        [Field("Direction", Type = typeof(ItemDirection))]
        public ItemDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        [Field("IsKnown")]
        [DataMember]
        public bool IsKnown
        {
            get { return _isKnown; }
            set { _isKnown = value; }
        }

        [Field("IsRead")]
        [DataMember]
        public bool IsRead
        {
            get { return _isRead; }
            set { _isRead = value; }
        }




		#region Equals and GetHashCode
		/// <summary>
		/// Compares by reference first and treats null as unequal, then requires the four
		/// ObjectBase values and all six own fields to match.
		/// </summary>
		public bool Equals(ItemNew other)
		{
			if (ReferenceEquals(other, this))
				return true;

			if (ReferenceEquals(other, null))
				return false;

			return (
				Id == other.Id &&
				Version == other.Version &&
				Timestamp == other.Timestamp &&
				IsRemoved == other.IsRemoved &&

				UserId == other.UserId &&
				ItemType == other.ItemType &&
				ItemId == other.ItemId &&
				Direction == other.Direction &&
				IsKnown == other.IsKnown &&
				IsRead == other.IsRead &&
				Timestamp == other.Timestamp);
		}

		/// <summary>
		/// The exact runtime type check keeps an instance of a subclass from being equal to a plain
		/// ItemNew.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this))
				return true;

			if (ReferenceEquals(obj, null))
				return false;

			if (obj.GetType() != this.GetType())
				return false;

			ItemNew o = (ItemNew)obj;
			return Equals(o);
		}

        /// <summary>
        /// Hashes the same ten values that Equals compares, so two equal records get the same hash.
        /// Each step multiplies by 397 and XORs the next value, and the unchecked block lets
        /// overflow wrap.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
	            int result = UserId.GetHashCode();
	            result = (result*397) ^ ItemType.GetHashCode();
	            result = (result*397) ^ ItemId.GetHashCode();
	            result = (result*397) ^ Direction.GetHashCode();
	            result = (result*397) ^ IsKnown.GetHashCode();
	            result = (result*397) ^ IsRead.GetHashCode();
	            result = (result*397) ^ Id.GetHashCode();
	            result = (result*397) ^ Version.GetHashCode();
	            result = (result*397) ^ Timestamp.GetHashCode();
	            result = (result*397) ^ IsRemoved.GetHashCode();

	            return result;
            }
        }

        /// <summary>
        /// Two nulls, or the same instance, compare equal; exactly one null compares unequal;
        /// otherwise Equals decides.
        /// </summary>
        public static bool operator ==(ItemNew obj1, ItemNew obj2)
        {
	        if (ReferenceEquals(obj1, obj2))
		        return true;

	        if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
		        return false;

	        return obj1.Equals(obj2);
        }

        public static bool operator !=(ItemNew obj1, ItemNew obj2)
        {
            return (!(obj1 == obj2));
        }

        /// <summary>
        /// With obj2 typed as object, Equals(object) is chosen, so the exact type check applies.
        /// </summary>
        public static bool operator ==(ItemNew obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(ItemNew obj1, object obj2)
        {
            return (!(obj1 == obj2));
        }

        public static bool operator ==(object obj1, ItemNew obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, ItemNew obj2)
        {
            return (!(obj1 == obj2));
        }

		#endregion

	    #region ICustomBinarySerializable Members
	    /// <summary>
	    /// Order on the wire: the ObjectBase Guid, Int32, DateTime and Boolean, then ItemId, an
	    /// ItemType byte, UserId, a Direction byte, IsKnown and IsRead. The enums must fit in one
	    /// byte to round-trip.
	    /// </summary>
	    public void WriteDataTo(CustomBinaryWriter writer)
	    {
		    writer.Write(Id);
		    writer.Write(Version);
		    writer.Write(Timestamp);
		    writer.Write(IsRemoved);

		    writer.Write(ItemId);
			writer.Write((Byte)ItemType);
		    writer.Write(UserId);
			writer.Write((Byte)Direction);
			writer.Write(IsKnown);
			writer.Write(IsRead);
	    }

	    /// <summary>
	    /// Reads the values in the same order WriteDataTo writes them; a change to one method must
	    /// be made in the other, or every later field is read from the wrong position.
	    /// </summary>
	    public void SetDataFrom(CustomBinaryReader reader)
	    {
		    Id = reader.ReadGuid();
		    Version = reader.ReadInt32();
		    Timestamp = reader.ReadDateTime();
		    IsRemoved = reader.ReadBoolean();

		    ItemId = reader.ReadGuid();
		    ItemType = (ItemType)reader.ReadByte();
		    UserId = reader.ReadGuid();
		    Direction = (ItemDirection)reader.ReadByte();
		    IsKnown = reader.ReadBoolean();
		    IsRead = reader.ReadBoolean();
	    }
	    #endregion

	}
}
