namespace PELDEBEX.ServerCluster.Module
{
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Json;
	using PELDEBEX.ServerCluster.Object;
	using PELDEBEX.Utils.Common;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// contact sync header
	/// </summary>
	[Serializable]
	[DataContract]
	public class ContactSyncHeader : GuidIdSyncHeader
	{
		private string firstName;
		private string middleName;
		private string lastName;
		/// <summary>
		/// Email addresses are plain strings here, not EmailAddress objects. The list is not
		/// initialized and may be null.
		/// </summary>
		private IList<string> emailAddresses;
		private Guid ownerId;

		/// <summary>
		/// ファーストネーム
		/// </summary>
		[DataMember]
		public string FirstName
		{
			get { return this.firstName; }
			set { this.firstName = value; }
		}

		/// <summary>
		/// ミドルネーム
		/// </summary>
		[DataMember]
		public string MiddleName
		{
			get { return this.middleName; }
			set { this.middleName = value; }
		}

		/// <summary>
		/// ラストネーム
		/// </summary>
		[DataMember]
		public string LastName
		{
			get { return this.lastName; }
			set { this.lastName = value; }
		}

		/// <summary>
		/// メールアドレス
		/// </summary>
		[DataMember]
		public IList<string> EmailAddresses
		{
			get { return this.emailAddresses; }
			set { this.emailAddresses = value; }
		}

		/// <summary>
		/// オーナー
		/// </summary>
		[DataMember]
		public Guid OwnerId
		{
			get { return this.ownerId; }
			set { this.ownerId = value; }
		}

		/// <summary>
		/// Determines whether the specified <see cref="ContactSyncHeader"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="ContactSyncHeader"/> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="ContactSyncHeader"/> is equal to this instance; otherwise, <c>false</c>.</returns>
		public bool Equals(ContactSyncHeader other)
		{
			// The base sync-header fields are checked first. Name fields compare ordinal and
			// case-sensitive.
			if (!base.Equals(other))
			{
				return false;
			}

			if (this.FirstName == other.FirstName
				&& this.MiddleName == other.MiddleName
				&& this.LastName == other.LastName
				&& EquatableUtils.IsListEqual(this.EmailAddresses, other.EmailAddresses)
				&& this.OwnerId == other.OwnerId)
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

			// Runtime types must match exactly, so a subclass instance is never equal through
			// Equals(object).
			if (obj.GetType() != this.GetType())
			{
				return false;
			}

			ContactSyncHeader other = (ContactSyncHeader)obj;

			return this.Equals(other);
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator ==(ContactSyncHeader obj1, ContactSyncHeader obj2)
		{
			// The object casts make this a reference check and keep this operator from recursing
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
		public static bool operator !=(ContactSyncHeader obj1, ContactSyncHeader obj2)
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
		public static bool operator ==(ContactSyncHeader obj1, object obj2)
		{
			// This overload handles a right-hand value typed as object and relies on the type
			// check in Equals(object).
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
		public static bool operator !=(ContactSyncHeader obj1, object obj2)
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
		public static bool operator ==(object obj1, ContactSyncHeader obj2)
		{
			if (obj1 == (object)obj2)
			{
				return true;
			}
			else if (obj1 == null || (object)obj2 == null)
			{
				return false;
			}

			// Equals is called on obj2 because it is the side known to be a ContactSyncHeader.
			return obj2.Equals(obj1);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator !=(object obj1, ContactSyncHeader obj2)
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
			// This uses the same fields and order as Equals, folded with multiply-by-397 and XOR.
			// Changing any field while the header sits in a hashed collection changes its hash.
			return (((((((((base.GetHashCode()
				* 397) ^ EquatableUtils.GetObjectHashCode(this.FirstName))
				* 397) ^ EquatableUtils.GetObjectHashCode(this.MiddleName))
				* 397) ^ EquatableUtils.GetObjectHashCode(this.LastName))
				* 397) ^ EquatableUtils.GetListHashCode(this.EmailAddresses))
				* 397) ^ this.OwnerId.GetHashCode();
		}
	}
}
