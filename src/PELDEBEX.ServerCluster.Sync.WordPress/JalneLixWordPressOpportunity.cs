using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	using Object = System.Object;
	/// <summary>
	/// <para> This class will contain WordPress Opportunity. </para>
	/// </summary>
	[Item("JalneLixWordPressOpportunity", false)]
	[Serializable]
	[DataContract]
	public class JalneLixWordPressOpportunity : JalneLixWordPressEntity<WordPressOpportunity>
	{
	}

	/// <summary>
	/// <para> This class will contain WordPress Opportunity History. </para>
	/// </summary>
	[Serializable]
	[DataContract]
	public class JalneLixWordPressOpportunityHistory : JalneLixWordPressOpportunity, IHistoryBase
	{
		/// <summary>
		/// Together with Operation, this is what tells one history entry apart from another entry
		/// that holds the same opportunity data.
		/// </summary>
		private Guid originalId;

		/// <summary>
		/// <para> The Original Id. </para>
		/// </summary>
		[DataMember]
		public Guid OriginalId
		{
			get { return originalId; }
			set { originalId = value; }
		}

		/// <summary>
		/// Part of equality and the hash, so two snapshots with the same data but different
		/// operations are unequal.
		/// </summary>
		private AccessOperation operation;

		/// <summary>
		/// <para> The Access Operation. </para>
		/// </summary>
		[DataMember]
		public AccessOperation Operation
		{
			get { return operation; }
			set { operation = value; }
		}

		/// <summary>
		/// <para> Returns a value indicating whether this instance is equal to a specified object. </para>
		/// </summary>
		/// <param name="other"> The other object. </param>
		/// <returns> The result. </returns>
		public Boolean Equals(JalneLixWordPressOpportunityHistory other)
		{
			// Compares the inherited opportunity entity first, then the two history-only fields.
			if (!base.Equals(other))
			{
				return false;
			}

			// Guid == compares the full value. Operation is compared as an enum value.
			return OriginalId == other.OriginalId && Operation == other.Operation;
		}

		/// <summary>
		/// <para> Returns a value indicating whether this instance is equal to a specified object. </para>
		/// </summary>
		/// <param name="obj"> The object. </param>
		/// <returns> The result. </returns>
		public override Boolean Equals(Object obj)
		{
			if (ReferenceEquals(obj, this))
			{
				return true;
			}

			if (obj == null)
			{
				return false;
			}

			// Exact type match keeps a history entry from ever equaling a live
			// JalneLixWordPressOpportunity with the same contents.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			var other = (JalneLixWordPressOpportunityHistory) obj;
			return Equals(other);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(JalneLixWordPressOpportunityHistory obj1, JalneLixWordPressOpportunityHistory obj2)
		{
			// Reference-equal or both null gives true, which keeps null == null true.
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			// Only one side can be null at this point, so the result is false.
			if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null)))
			{
				return false;
			}

			return obj1.Equals(obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are not equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator !=(JalneLixWordPressOpportunityHistory obj1, JalneLixWordPressOpportunityHistory obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(JalneLixWordPressOpportunityHistory obj1, Object obj2)
		{
			// Used when the right operand is typed as Object. It applies the same null handling as
			// the typed overload.
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null)))
			{
				return false;
			}

			return obj1.Equals(obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are not equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator !=(JalneLixWordPressOpportunityHistory obj1, Object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(Object obj1, JalneLixWordPressOpportunityHistory obj2)
		{
			// Mirror of the overload above. Equals is called on the typed operand because it is
			// known to be non-null.
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null)))
			{
				return false;
			}

			return obj2.Equals(obj1);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are not equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator !=(Object obj1, JalneLixWordPressOpportunityHistory obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Serves as the default hash function. </para>
		/// </summary>
		/// <returns> The result. </returns>
		public override Int32 GetHashCode()
		{
			// Starts from the inherited hash so the entity fields still count. Each step
			// multiplies by 397 and XORs in the next field. For example, a base of 1 and a Guid
			// hash of 5 give 397 ^ 5 = 392.
			int hashCode = base.GetHashCode();
			hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
			// Operation is folded in last. Any field added to Equals must also be folded in here,
			// so that equal objects keep equal hashes.
			hashCode = (hashCode * 397) ^ Operation.GetHashCode();
			return hashCode;
		}
	}
}
