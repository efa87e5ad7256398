/*
 * Extends a gathering with two more stored values, OriginalId and an AccessOperation, and marks it
 * as IHistoryBase. All gathering fields, lists and roster included, are inherited unchanged.
 * Equality runs the whole Gathering comparison first, then compares the two added fields. Hashing
 * likewise extends the gathering hash. A history object never equals a plain Gathering through
 * Equals(object), because an exact type match is required.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[DataContract]
    public class GatheringHistory : Gathering, IHistoryBase
    {
		/// <summary>
		/// The only state added to the inherited gathering fields. It is stored as given, without
		/// checks.
		/// </summary>
		private Guid m_originalId;
		private AccessOperation m_operation;

		[DataMember]
		public Guid OriginalId
		{
			get { return m_originalId; }
			set { m_originalId = value; }
		}

		[DataMember]
		public AccessOperation Operation
		{
			get { return m_operation; }
			set { m_operation = value; }
		}

		/// <summary>
		/// base.Equals binds to Gathering.Equals(Gathering), so name, date, venue, description,
		/// both lists, index status and roster must all match before the history fields are
		/// compared.
		/// </summary>
		public bool Equals(GatheringHistory other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			return OriginalId == other.OriginalId && Operation == other.Operation;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this))
			{
				return true;
			}
			if (ReferenceEquals(obj, null))
			{
				return false;
			}
            // With this exact type check, comparing with a plain Gathering holding the same data
            // returns false.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            GatheringHistory other = obj as GatheringHistory;
            return Equals(other);
        }

        public static bool operator ==(GatheringHistory obj1, GatheringHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(GatheringHistory obj1, GatheringHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(GatheringHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(GatheringHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, GatheringHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, GatheringHistory obj2)
        {
            return !(obj1 == obj2);
        }

		/// <summary>
		/// Starts from Gathering's hash of all its fields, then folds in OriginalId and Operation
		/// with the same multiply-by-397 and XOR step.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int hashCode = base.GetHashCode();
				hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode*397) ^ Operation.GetHashCode();
				return hashCode;
			}
		}
	}
}
