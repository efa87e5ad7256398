namespace PELDEBEX.ServerCluster.Module
{
	using System;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Json;
	using PELDEBEX.ServerCluster.Object;
	using PELDEBEX.Utils.Common;

	/// <summary>
	/// contact to category sync header
	/// </summary>
	[Serializable]
	[DataContract]
	public class ContactToCategorySyncHeader : GuidIdSyncHeader
	{
		/// <summary>
		/// ContactId and CategoryId together name one contact-to-category link. Both are compared
		/// in addition to the base sync-header fields.
		/// </summary>
		private Guid contactId;
		private Guid categoryId;

		/// <summary>
		/// contactId
		/// </summary>
		[DataMember]
		public Guid ContactId
		{
			get { return this.contactId; }
			set { this.contactId = value; }
		}

		/// <summary>
		/// categoryId
		/// </summary>
		[DataMember]
		public Guid CategoryId
		{
			get { return this.categoryId; }
			set { this.categoryId = value; }
		}

		/// <summary>
		/// Determines whether the specified <see cref="ContactToCategorySyncHeader"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="ContactToCategorySyncHeader"/> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="ContactToCategorySyncHeader"/> is equal to this instance; otherwise, <c>false</c>.</returns>
		public bool Equals(ContactToCategorySyncHeader other)
		{
			// The base sync-header comparison runs first. The two ids are checked only if it
			// passes.
			if (!base.Equals(other))
			{
				return false;
			}

			// Guid equality is by value. Two headers for the same link with different base data
			// are still unequal.
			if (this.ContactId == other.ContactId
				&& this.CategoryId == other.CategoryId)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Determines whether the specified <see cref="object" />, is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (obj == (object)this)
			{
				return true;
			}
			else if (obj == null)
			{
				return false;
			}

			// Runtime types must match exactly for Equals(object) to succeed.
			if (obj.GetType() != this.GetType())
			{
				return false;
			}

			ContactToCategorySyncHeader other = (ContactToCategorySyncHeader)obj;

			return this.Equals(other);
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator ==(ContactToCategorySyncHeader obj1, ContactToCategorySyncHeader obj2)
		{
			// The object casts make this a reference check and keep the overloaded operator from
			// calling itself.
			if ((object)obj1 == (object)obj2)
			{
				return true;
			}
			else if ((object)obj1 == null || (object)obj2 == null)
			{
				return false;
			}

			return obj1.Equals(obj2);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator !=(ContactToCategorySyncHeader obj1, ContactToCategorySyncHeader obj2)
		{
			// != is always the negation of ==.
			bool equals = (obj1 == obj2);
			return !equals;
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator ==(ContactToCategorySyncHeader obj1, object obj2)
		{
			if ((object)obj1 == obj2)
			{
				return true;
			}
			else if ((object)obj1 == null || obj2 == null)
			{
				return false;
			}

			return obj1.Equals(obj2);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator !=(ContactToCategorySyncHeader obj1, object obj2)
		{
			bool equals = (obj1 == obj2);
			return !equals;
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator ==(object obj1, ContactToCategorySyncHeader obj2)
		{
			if (obj1 == (object)obj2)
			{
				return true;
			}
			else if (obj1 == null || (object)obj2 == null)
			{
				return false;
			}

			// Equals is called on obj2 because it is the side known to be a
			// ContactToCategorySyncHeader.
			return obj2.Equals(obj1);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator !=(object obj1, ContactToCategorySyncHeader obj2)
		{
			bool equals = (obj1 == obj2);
			return !equals;
		}

		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			// The ids are folded in the order ContactId then CategoryId. Swapping the two values
			// gives a different hash, which matches Equals treating them as distinct.
			return (((base.GetHashCode()
				* 397) ^ this.ContactId.GetHashCode())
				* 397) ^ this.CategoryId.GetHashCode();
		}
	}
}
