namespace PELDEBEX.ServerCluster.Module
{
	using System;
	using PELDEBEX.ServerCluster.Entity;
	using PELDEBEX.ServerCluster.Object;
	using PELDEBEX.ServerCluster.Property;
	using PELDEBEX.Utils.Common;
	using System.Runtime.Serialization;

	/// <summary>
	/// contact
	/// </summary>
	[Serializable]
	[DataContract]
	public class ContactHistory : Contact, IHistoryBase
	{
		/// <summary>
		/// OriginalId and Operation are extra members on top of every Contact field, and both take
		/// part in equality and hashing.
		/// </summary>
		private Guid originalId;
		private AccessOperation operation;

		/// <summary>
		/// 原本のID。
		/// </summary>
		[DataMember]
		public Guid OriginalId
		{
			get { return originalId; }
			set { originalId = value; }
		}

		/// <summary>
		/// アクセス種別
		/// </summary>
		[DataMember]
		public AccessOperation Operation
		{
			get { return operation; }
			set { operation = value; }
		}

		/// <summary>
		/// Determines whether the specified <see cref="ContactHistory"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="ContactHistory"/> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="ContactHistory"/> is equal to this instance; otherwise, <c>false</c>.</returns>
		public bool Equals(ContactHistory other)
		{
			// This calls Contact.Equals(Contact), so every contact field and the email list must
			// match before the history fields are checked.
			if (!base.Equals(other))
			{
				return false;
			}

			// Two snapshots of the same contact differ here when they have different OriginalId or
			// Operation values.
			if (this.OriginalId == other.OriginalId
				&& this.Operation == other.Operation)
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

			// An exact type match is required, so a ContactHistory and a Contact with the same
			// data are unequal through Equals(object).
			if (obj.GetType() != this.GetType())
			{
				return false;
			}

			ContactHistory other = (ContactHistory)obj;

			return this.Equals(other);
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator ==(ContactHistory obj1, ContactHistory obj2)
		{
			// The object casts make this a reference check and stop this operator from recursing
			// into itself.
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
		public static bool operator !=(ContactHistory obj1, ContactHistory obj2)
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
		public static bool operator ==(ContactHistory obj1, object obj2)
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
		public static bool operator !=(ContactHistory obj1, object obj2)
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
		public static bool operator ==(object obj1, ContactHistory obj2)
		{
			if (obj1 == (object)obj2)
			{
				return true;
			}
			else if (obj1 == null || (object)obj2 == null)
			{
				return false;
			}

			// Equals is called on obj2 because it is the side known to be a ContactHistory.
			return obj2.Equals(obj1);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator !=(object obj1, ContactHistory obj2)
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
			// The Contact hash is extended with the same multiply-by-397 and XOR step over the two
			// history fields. Equal histories therefore hash equal, since the same fields drive
			// Equals.
			return (((base.GetHashCode()
				* 397) ^ this.OriginalId.GetHashCode())
				* 397) ^ this.Operation.GetHashCode();
		}
	}
}
