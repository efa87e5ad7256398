/*
 * Makes a social network link into a history entry by adding OriginalId, Operation and EntityId as
 * serialized data members backed by private fields. The typed Equals needs SocialNetwork's
 * comparison to pass, then all three history values to match. Equals(object) adds an exact runtime
 * type test, and the operators settle references and nulls before delegating. GetHashCode extends
 * the SocialNetwork hash with the three history values.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Property
{
	using Object = System.Object;
	[DataContract, Serializable]
	public class SocialNetworkHistory : SocialNetwork, IHistoryBase
	{
        /// <summary>
        /// These are plain backing fields: the properties below read and write them with no checks
        /// or notifications.
        /// </summary>
        private Guid originalId;
        private AccessOperation operation;
        private Guid entityId;

        [DataMember]
        public Guid OriginalId
        {
            get
            {
                return originalId;
            }

            set
            {
                originalId = value;
            }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get
            {
                return operation;
            }

            set
            {
                operation = value;
            }
        }

        [DataMember]
        public Guid EntityId
        {
            get
            {
                return entityId;
            }

            set
            {
                entityId = value;
            }
        }


		/// <summary>
		/// base.Equals binds to SocialNetwork.Equals(SocialNetwork), so the Guid and Uri must match
		/// before OriginalId, Operation and EntityId are compared.
		/// </summary>
		public bool Equals(SocialNetworkHistory other)
		{
			if (!base.Equals(other))
				return false;

			return OriginalId == other.OriginalId &&
                   Operation == other.Operation &&
                   EntityId == other.EntityId;
        }

		public override bool Equals(object obj)
        {
			if (ReferenceEquals(obj, this))
				return true;
			if (ReferenceEquals(obj, null))
				return false;
			// The exact type match means a plain SocialNetwork never equals this history object,
			// even with identical shared values.
			if (obj.GetType() != GetType())
				return false;
			var o = obj as SocialNetworkHistory;
			return Equals(o);
		}

		public static bool operator ==(SocialNetworkHistory obj1, SocialNetworkHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(SocialNetworkHistory obj1, SocialNetworkHistory obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// An Object operand binds obj1.Equals to Equals(object), so a value of another type fails
		/// the runtime type test and yields false.
		/// </summary>
		public static bool operator ==(SocialNetworkHistory obj1, Object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(SocialNetworkHistory obj1, Object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(Object obj1, SocialNetworkHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj2.Equals(obj1);
		}

		public static bool operator !=(Object obj1, SocialNetworkHistory obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// The SocialNetwork hash, already covering SocialNetworkId and Uri, is extended by
		/// result*397 ^ hash for each history value. For example, 1 and 2 give 399.
		/// </summary>
		public override int GetHashCode()
        {
			unchecked
			{
				var result = base.GetHashCode();
				result = (result*397) ^ OriginalId.GetHashCode();
				result = (result*397) ^ Operation.GetHashCode();
				result = (result*397) ^ EntityId.GetHashCode();
				return result;
			}
		}
	}
}
