namespace PELDEBEX.ServerCluster.Module
{
	using System;
	using PELDEBEX.ServerCluster.Object;
	using PELDEBEX.ServerCluster.Property;
	using PELDEBEX.Utils.Common;
	using System.Runtime.Serialization;

	/// <summary>
	/// contact to company date range
	/// </summary>
	[Serializable]
	[DataContract]
	public class ContactToCompanyDateRange : ObjectBase, IEquatable<ContactToCompanyDateRange>
	{
		/// <summary>
		/// The contact name is held here as well as in the contact itself. Equality depends on
		/// these copies, so they take part in every comparison.
		/// </summary>
		private Guid contactId;
		private Guid companyId;
		private string contactFirstName;
		private string contactLastName;
		/// <summary>
		/// A null StartDate or EndDate is allowed. Nothing here checks that StartDate comes before
		/// EndDate.
		/// </summary>
		private DateTime? startDate;
		private DateTime? endDate;
		private string comment;

		/// <summary>
		/// 連絡先ID
		/// </summary>
		[DataMember]
		public Guid ContactId
		{
			get { return this.contactId; }
			set { this.contactId = value; }
		}

		/// <summary>
		/// 勤務先連絡先ID
		/// </summary>
		[DataMember]
		public Guid CompanyId
		{
			get { return this.companyId; }
			set { this.companyId = value; }
		}

		/// <summary>
		/// 連絡先ファーストネーム
		/// </summary>
		[DataMember]
		public string ContactFirstName
		{
			get { return this.contactFirstName; }
			set { this.contactFirstName = value; }
		}

		/// <summary>
		/// 連絡先ラストネーム
		/// </summary>
		[DataMember]
		public string ContactLastName
		{
			get { return this.contactLastName; }
			set { this.contactLastName = value; }
		}

		/// <summary>
		/// 開始日
		/// </summary>
		[DataMember]
		public DateTime? StartDate
		{
			get { return this.startDate; }
			set { this.startDate = value; }
		}

		/// <summary>
		/// 終了日
		/// </summary>
		[DataMember]
		public DateTime? EndDate
		{
			get { return this.endDate; }
			set { this.endDate = value; }
		}

		/// <summary>
		/// コメント
		/// </summary>
		[DataMember]
		public string Comment
		{
			get { return this.comment; }
			set { this.comment = value; }
		}

		/// <summary>
		/// Determines whether the specified <see cref="ContactToCompanyDateRange"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="ContactToCompanyDateRange"/> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="ContactToCompanyDateRange"/> is equal to this instance; otherwise, <c>false</c>.</returns>
		public bool Equals(ContactToCompanyDateRange other)
		{
			// The base object comparison runs first. The date-range fields are checked only if it
			// passes.
			if (!base.Equals(other))
			{
				return false;
			}

			if (this.ContactId == other.ContactId
				&& this.CompanyId == other.CompanyId
				&& this.ContactFirstName == other.ContactFirstName
				&& this.ContactLastName == other.ContactLastName
				&& this.StartDate == other.StartDate
				&& this.EndDate == other.EndDate
				&& this.Comment == other.Comment)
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

			ContactToCompanyDateRange other = (ContactToCompanyDateRange)obj;

			return this.Equals(other);
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator ==(ContactToCompanyDateRange obj1, ContactToCompanyDateRange obj2)
		{
			// The object casts make this a reference check and prevent recursion into this
			// operator.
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
		public static bool operator !=(ContactToCompanyDateRange obj1, ContactToCompanyDateRange obj2)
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
		public static bool operator ==(ContactToCompanyDateRange obj1, object obj2)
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
		public static bool operator !=(ContactToCompanyDateRange obj1, object obj2)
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
		public static bool operator ==(object obj1, ContactToCompanyDateRange obj2)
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
			// ContactToCompanyDateRange.
			return obj2.Equals(obj1);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator !=(object obj1, ContactToCompanyDateRange obj2)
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
			// The hash covers the same seven fields as Equals, in declaration order. A null date
			// contributes 0 through Nullable.GetHashCode.
			return (((((((((((((base.GetHashCode()
				* 397) ^ this.ContactId.GetHashCode())
				* 397) ^ this.CompanyId.GetHashCode())
				* 397) ^ EquatableUtils.GetObjectHashCode(this.ContactFirstName))
				* 397) ^ EquatableUtils.GetObjectHashCode(this.ContactLastName))
				* 397) ^ this.StartDate.GetHashCode())
				* 397) ^ this.EndDate.GetHashCode())
				* 397) ^ EquatableUtils.GetObjectHashCode(this.Comment);
		}
	}
}
