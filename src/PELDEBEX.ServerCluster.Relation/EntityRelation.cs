/*
 * A stored relation between two entities, each end given by an EntityType and a Guid, plus an
 * EntityRelationType saying what kind of link it is. The class attributes map it to the
 * EntityRelation table and to data contract serialization, and WriteDataTo and SetDataFrom carry
 * it in a custom binary format whose field order the two methods must share. Equality first
 * requires ObjectBase equality and then all five relation fields. The equality operators handle
 * reference and null cases, then delegate to Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Relation {
    [Serializable]
    [Item("EntityRelation", true)]
    [DataContract]
    [BinaryClass]
    public class EntityRelation : ObjectBase, ICustomBinarySerializable
    {
        private Guid _leftId;
        private EntityType _leftType;
        private Guid _rightId;
        private EntityType _rightType;
        private EntityRelationType _type;

        /// <summary>
        /// Leaves both ids as Guid.Empty and all three enum fields at their zero value until
        /// properties or SetDataFrom fill them.
        /// </summary>
        public EntityRelation() { }

        public EntityRelation(EntityType leftType, Guid leftId, EntityType rightType, Guid rightId, EntityRelationType type) 
		{
            LeftType = leftType;
            LeftId = leftId;
            RightType = rightType;
            RightId = rightId;
            Type = type;
		}

        [DataMember]
        [Field("LeftId")]
        public Guid LeftId
        {
            get { return _leftId; }
            set { _leftId = value; }
        }

        [DataMember]
        [Field("LeftType", Type = typeof(EntityType))]
        public EntityType LeftType
        {
            get { return _leftType; }
            set { _leftType = value; }
        }

        [Field("RightId")]
        [DataMember]
        public Guid RightId
        {
            get { return _rightId; }
            set { _rightId = value; }
        }

        [Field("RightType", Type = typeof(EntityType))]
        [DataMember]
        public EntityType RightType
        {
            get { return _rightType; }
            set { _rightType = value; }
        }

        [DataMember]
        [Field("Type", Type = typeof(EntityRelationType))]
        public EntityRelationType Type
        {
            get { return _type; }
            set { _type = value; }
        }

	    #region ICustomBinarySerializable Members
	    /// <summary>
	    /// Writes the four ObjectBase values, then each end as a type byte followed by its Guid,
	    /// then the relation type byte. Each enum is narrowed to one byte, so only values from 0 to
	    /// 255 come back unchanged.
	    /// </summary>
	    public void WriteDataTo(CustomBinaryWriter writer)
	    {
		    writer.Write(Id);
		    writer.Write(Version);
		    writer.Write(Timestamp);
		    writer.Write(IsRemoved);
		    writer.Write((Byte)LeftType);
		    writer.Write(LeftId);
		    writer.Write((Byte)RightType);
		    writer.Write(RightId);
		    writer.Write((Byte)Type);
	    }

	    /// <summary>
	    /// Reads Guid, Int32, DateTime and Boolean for the ObjectBase part, then byte and Guid for
	    /// each end, then one byte for Type. This must stay in step with WriteDataTo; a reordered
	    /// or added field in one method shifts every later read.
	    /// </summary>
	    public void SetDataFrom(CustomBinaryReader reader)
	    {
		    Id = reader.ReadGuid();
		    Version = reader.ReadInt32();
		    Timestamp = reader.ReadDateTime();
		    IsRemoved = reader.ReadBoolean();
		    LeftType = (EntityType)reader.ReadByte();
		    LeftId = reader.ReadGuid();
		    RightType = (EntityType) reader.ReadByte();
		    RightId = reader.ReadGuid();
		    Type = (EntityRelationType) reader.ReadByte();
		}
	    #endregion

	    #region Equals and GetHashCode
	    /// <summary>
	    /// The ObjectBase comparison runs first, so the five relation fields are only checked once
	    /// that part already matches.
	    /// </summary>
	    public bool Equals(EntityRelation other)
	    {
            if (!base.Equals(other))
                return false;

            return (this.LeftType == other.LeftType &&
                    this.LeftId == other.LeftId &&
                    this.RightType == other.RightType &&
                    this.RightId == other.RightId &&
                    this.Type == other.Type);
        }

		/// <summary>
		/// The exact runtime type check means an EntityRelationHistory never equals a plain
		/// EntityRelation, even when every shared field matches.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this))
				return true;

			if (ReferenceEquals(obj, null))
				return false;

			if (obj.GetType() != this.GetType())
				return false;

			EntityRelation o = (EntityRelation)obj;
			return Equals(o);
		}

		/// <summary>
		/// Two nulls, or the same instance, compare equal; exactly one null compares unequal;
		/// otherwise Equals decides.
		/// </summary>
		public static bool operator ==(EntityRelation obj1, EntityRelation obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(EntityRelation obj1, EntityRelation obj2)
		{
			return (!(obj1 == obj2));
		}

		/// <summary>
		/// With obj2 typed as object, Equals(object) is chosen, so the exact type check also
		/// applies here.
		/// </summary>
		public static bool operator ==(EntityRelation obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(EntityRelation obj1, object obj2)
		{
			return (!(obj1 == obj2));
		}

		/// <summary>
		/// Same as the overload above with the arguments swapped; the EntityRelation side calls
		/// Equals.
		/// </summary>
		public static bool operator ==(object obj1, EntityRelation obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, EntityRelation obj2)
		{
			return (!(obj1 == obj2));
		}


		/// <summary>
		/// Starts from the ObjectBase hash and folds in each relation field by multiplying by 397
		/// and XOR-ing. The unchecked block lets the multiplications wrap on overflow instead of
		/// throwing.
		/// </summary>
		public override int GetHashCode()
		{
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ LeftType.GetHashCode();
                result = (result * 397) ^ LeftId.GetHashCode();
                result = (result * 397) ^ RightType.GetHashCode();
                result = (result * 397) ^ RightId.GetHashCode();
                result = (result * 397) ^ Type.GetHashCode();

                return result;
            }
        }
		#endregion
	}
}
