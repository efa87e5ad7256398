/*
 * A link from an entity on the left, given by an EntityType and a Guid, to an item on the right,
 * given by an ItemType and a Guid, with an ItemDirection. The four end fields are marked IsPrimary
 * in their Field attributes, and Direction is not. The record is carried by data contract
 * serialization and by a custom binary format in which WriteDataTo and SetDataFrom share one field
 * order. Equality starts from ObjectBase equality and then compares each field through the EqualTo
 * extension; the hash is chained through GetObjectHashCode.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Relation {
    /// <summary>
    /// Defines the relationship between an entity and an item.  Some relationships have a left/right relationship based upon 
    /// directionality.  ItemRelations can denote these directions with the ItemDirection member.
	/// </summary>
    [Serializable]
    [Item("ItemRelation", true)]
    [DataContract]
    [BinaryClass]
    public class ItemRelation : ObjectBase, IEquatable<ItemRelation>, ICustomBinarySerializable
    {
        private EntityType    _leftType;
        private Guid          _leftId;
        private ItemType      _rightType;
        private Guid          _rightId;
        private ItemDirection _direction;

        /// <summary>
        /// Direction is Surface only through this constructor; the four-argument constructor does
        /// not chain here, so it leaves Direction at the enum's zero value.
        /// </summary>
        public ItemRelation() {
            Direction = ItemDirection.Surface;
        }

        /// <summary>A deep copy of the relation.</summary>
        public new ItemRelation Clone() => (ItemRelation)((ICloneable)this).Clone();

        /// <summary>
        /// Sets the four end fields only; Direction is not assigned.
        /// </summary>
        public ItemRelation(EntityType type1, Guid id1, ItemType type2, Guid id2) 
		{
            LeftType = type1;
            LeftId = id1;
            RightType = type2;
            RightId = id2;
		}

        /// <summary>
        /// Same as the four-argument form, plus an explicit Direction.
        /// </summary>
        public ItemRelation(EntityType type1, Guid id1, ItemType type2, Guid id2, ItemDirection direction)
        {
            LeftType = type1;
            LeftId = id1;
            RightType = type2;
            RightId = id2;
            Direction = direction;
        }


        /// <summary>
        /// IsPrimary is set on LeftType, LeftId, RightType and RightId, so the key is made of both
        /// ends; Direction is an ordinary column.
        /// </summary>
        [DataMember]
        [Field("LeftType", IsPrimary = true, Type = typeof(EntityType))]
        public EntityType LeftType
        {
            get { return _leftType; }
            set { _leftType = value; }
        }

        [DataMember]
        [Field("LeftId", IsPrimary = true)]
        public Guid LeftId
        {
            get { return _leftId; }
            set { _leftId = value; }
        }

        [DataMember]
        [Field("RightType", IsPrimary = true, Type = typeof(ItemType))]
        public ItemType RightType
        {
            get { return _rightType; }
            set { _rightType = value; }
        }

        [DataMember]
        [Field("RightId", IsPrimary = true)]
        public Guid RightId
        {
            get { return _rightId; }
            set { _rightId = value; }
        }

        [DataMember]
        [Field("Direction", Type = typeof(ItemDirection))]
        public ItemDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

	    #region ICustomBinarySerializable Members
	    /// <summary>
	    /// Unlike EntityRelation, each end is written Guid first and type byte second, followed by
	    /// one Direction byte. The enums are narrowed to a byte, so only values from 0 to 255
	    /// round-trip.
	    /// </summary>
	    public void WriteDataTo(CustomBinaryWriter writer)
	    {
		    writer.Write(Id);
		    writer.Write(Version);
		    writer.Write(Timestamp);
		    writer.Write(IsRemoved);

		    writer.Write(LeftId);
			writer.Write((Byte)LeftType);
		    writer.Write(RightId);
			writer.Write((Byte)RightType);
			writer.Write((Byte)Direction);
	    }

	    /// <summary>
	    /// Mirrors WriteDataTo read for read; the two methods must change together, or every later
	    /// field is read from the wrong position.
	    /// </summary>
	    public void SetDataFrom(CustomBinaryReader reader)
	    {
		    Id = reader.ReadGuid();
		    Version = reader.ReadInt32();
		    Timestamp = reader.ReadDateTime();
		    IsRemoved = reader.ReadBoolean();

		    LeftId = reader.ReadGuid();
		    LeftType = (EntityType)reader.ReadByte();
		    RightId = reader.ReadGuid();
		    RightType = (ItemType)reader.ReadByte();
		    Direction = (ItemDirection)reader.ReadByte();
	    }
	    #endregion

	    #region Equals and GetHashCode
	    /// <summary>
	    /// base.Equals covers the ObjectBase part; each of the five own fields must then pass the
	    /// EqualTo extension for the relations to be equal.
	    /// </summary>
	    public bool Equals(ItemRelation other)
	    {
            if (!base.Equals(other))
                return false;

            if (!this.LeftType.EqualTo(other.LeftType) ||
                !this.LeftId.EqualTo(other.LeftId) ||
                !this.RightType.EqualTo(other.RightType) ||
                !this.RightId.EqualTo(other.RightId) ||
                !this.Direction.EqualTo(other.Direction))
                return false;

            return true;
        }

		/// <summary>
		/// The exact runtime type check keeps instances of subclasses from being equal to a plain
		/// ItemRelation.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this))
				return true;

			if (ReferenceEquals(obj, null))
				return false;

			if (obj.GetType() != this.GetType())
				return false;

			ItemRelation o = (ItemRelation)obj;
			return Equals(o);
		}

		/// <summary>
		/// Two nulls, or the same instance, compare equal; exactly one null compares unequal;
		/// otherwise Equals decides.
		/// </summary>
		public static bool operator ==(ItemRelation obj1, ItemRelation obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(ItemRelation obj1, ItemRelation obj2)
		{
			return (!(obj1 == obj2));
		}

		/// <summary>
		/// With obj2 typed as object, Equals(object) is chosen, so the exact type check applies.
		/// </summary>
		public static bool operator ==(ItemRelation obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(ItemRelation obj1, object obj2)
		{
			return (!(obj1 == obj2));
		}

		public static bool operator ==(object obj1, ItemRelation obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, ItemRelation obj2)
		{
			return (!(obj1 == obj2));
		}


		/// <summary>
		/// Seeds with the ObjectBase hash and passes the running value through GetObjectHashCode
		/// for each of the five fields Equals compares, in the same order.
		/// </summary>
		public override int GetHashCode()
		{
            int hash = base.GetHashCode();
            hash = this.LeftType.GetObjectHashCode(hash);
            hash = this.LeftId.GetObjectHashCode(hash);
            hash = this.RightType.GetObjectHashCode(hash);
            hash = this.RightId.GetObjectHashCode(hash);
            hash = this.Direction.GetObjectHashCode(hash);

            return hash;
        }
		#endregion

	}
}
