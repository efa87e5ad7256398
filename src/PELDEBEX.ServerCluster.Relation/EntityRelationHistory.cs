/*
 * Adds an OriginalId and an AccessOperation to an EntityRelation and implements IHistoryBase. It
 * carries only data contract and Serializable attributes of its own, and the WriteDataTo and
 * SetDataFrom it inherits write and read only the EntityRelation fields, not the two added here.
 * Equality extends the base comparison with the two new fields, keeping the exact type check.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation {
    [Serializable]
    [DataContract]
    public class EntityRelationHistory : EntityRelation, IHistoryBase
	{
        private Guid _originalId;
		private AccessOperation _operation;

		/// <summary>
		/// Marked for data contract serialization only; unlike the inherited properties it has no
		/// Field attribute.
		/// </summary>
		[DataMember]
        public Guid OriginalId
        {
            get { return _originalId; }
            set { _originalId = value; }
        }

        [DataMember]
		public AccessOperation Operation
		{
			get { return _operation; }
            set { _operation = value; }
		}

		#region Equals and GetHashCode
		/// <summary>
		/// base.Equals runs the full EntityRelation comparison of the ObjectBase part and the five
		/// relation fields; only after that are OriginalId and Operation compared.
		/// </summary>
		public bool Equals(EntityRelationHistory other)
		{
		    if (!base.Equals(other))
                return false;

            if ((this.OriginalId != other.OriginalId) ||
                (this.Operation != other.Operation))
                
                return false;

            return true;
		}

		/// <summary>
		/// Because the runtime types must match exactly, a history record never equals a plain
		/// EntityRelation.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this))
				return true;

			if (ReferenceEquals(obj, null))
				return false;

			if (obj.GetType() != this.GetType())
				return false;

			EntityRelationHistory o = (EntityRelationHistory)obj;
			return Equals(o);
		}

		/// <summary>
		/// Two nulls, or the same instance, compare equal; exactly one null compares unequal;
		/// otherwise Equals decides.
		/// </summary>
		public static bool operator ==(EntityRelationHistory obj1, EntityRelationHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(EntityRelationHistory obj1, EntityRelationHistory obj2)
		{
			return (!(obj1 == obj2));
		}

		public static bool operator ==(EntityRelationHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(EntityRelationHistory obj1, object obj2)
		{
			return (!(obj1 == obj2));
		}

		public static bool operator ==(object obj1, EntityRelationHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, EntityRelationHistory obj2)
		{
			return (!(obj1 == obj2));
		}


		/// <summary>
		/// Extends the EntityRelation hash with the two added fields, so records that differ only
		/// in OriginalId or Operation usually hash differently.
		/// </summary>
		public override int GetHashCode()
		{
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ OriginalId.GetHashCode();
                result = (result * 397) ^ Operation.GetHashCode();

                return result;
            }
		}
		#endregion
	}
}
