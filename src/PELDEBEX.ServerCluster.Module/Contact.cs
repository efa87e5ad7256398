namespace PELDEBEX.ServerCluster.Module
{
	using System;
	using System.Collections.Generic;
	using PELDEBEX.ServerCluster.Entity;
	using PELDEBEX.ServerCluster.Object;
	using PELDEBEX.ServerCluster.Property;
	using PELDEBEX.Utils.Common;
	using System.Text;
	using System.Runtime.Serialization;

	/// <summary>
	/// contact
	/// </summary>
	[Serializable]
	[DataContract]
	public class Contact : EntityBase, IEquatable<Contact>
	{
		/// <summary>
		/// The Contact constructor is not run when DataContractSerializer rebuilds an instance, so
		/// every field starts at its default (null or false) until a member sets it.
		/// </summary>
		private DBIndexUpdateMethod indexUpdate;
		private string prefix;
		private string firstName;
		private string lastName;
		private string middleName;
		private string jobTitle;
		private string comment;
		private string homepage;
		private bool isDisabled;
		private bool isPurchased;
		private bool prohibited;
		private decimal priority;
		private DateTime? birthday;
		private DateTime? lastActivityTime;
		/// <summary>
		/// This is set to an empty list in the constructor, but a deserialized or externally
		/// assigned value can still be null.
		/// </summary>
		private IList<EmailAddress> emailAddresses;

		/// <summary>
		/// 添字の所属先集計更新方法
		/// </summary>
		[DataMember]
		public DBIndexUpdateMethod IndexUpdate
		{
			get { return this.indexUpdate; }
			set { this.indexUpdate = value; }
		}

		/// <summary>
		/// 敬称
		/// </summary>
		[DataMember]
		public string Prefix
		{
			get { return this.prefix; }
			set { this.prefix = value; }
		}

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
		/// ラストネーム
		/// </summary>
		[DataMember]
		public string LastName
		{
			get { return this.lastName; }
			set { this.lastName = value; }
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
		/// 会社・組織
		/// </summary>
		[DataMember]
		public string JobTitle
		{
			get { return this.jobTitle; }
			set { this.jobTitle = value; }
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
		/// ホームページ
		/// </summary>
		[DataMember]
		public string Homepage
		{
			get { return this.homepage; }
			set { this.homepage = value; }
		}

		/// <summary>
		/// 配信停止フラグ
		/// </summary>
		[DataMember]
		public bool IsDisabled
		{
			get { return this.isDisabled; }
			set { this.isDisabled = value; }
		}

		/// <summary>
		/// お客様フラグ
		/// </summary>
		[DataMember]
		public bool IsPurchased
		{
			get { return this.isPurchased; }
			set { this.isPurchased = value; }
		}

		/// <summary>
		/// 普通は立ち入り禁止
		/// </summary>
		[DataMember]
		public bool Prohibited
		{
			get { return this.prohibited; }
			set { this.prohibited = value; }
		}

		/// <summary>
		/// 優先度
		/// </summary>
		[DataMember]
		public decimal Priority
		{
			get { return priority; }
			set { this.priority = value; }
		}

		/// <summary>
		/// お誕生日
		/// </summary>
		[DataMember]
		public DateTime? Birthday
		{
			get { return this.birthday; }
			set { this.birthday = value; }
		}

		/// <summary>
		/// 最終アクティビティー
		/// </summary>
		[DataMember]
		public DateTime? LastActivityTime
		{
			get { return this.lastActivityTime; }
			set { this.lastActivityTime = value; }
		}

		/// <summary>
		/// メールアドレス
		/// </summary>
		[DataMember]
		public IList<EmailAddress> EmailAddresses
		{
			get { return this.emailAddresses; }
			set { this.emailAddresses = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Contact"/> class.
		/// </summary>
		public Contact()
		{
			// New instances start with an empty list, so a fresh Contact compares equal to another
			// fresh Contact with the same scalars, and the hash has a list to work from.
			this.EmailAddresses = new List<EmailAddress>();
		}

		/// <summary>
		/// ToString
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			// The result is "FirstName LastName", skipping any part that is null, empty or
			// whitespace. For example, "Ann" and "Lee" give "Ann Lee", "Ann" and "  " give "Ann",
			// and two blanks give "". Prefix and MiddleName are never included.
			StringBuilder result = new StringBuilder();

			if (!string.IsNullOrWhiteSpace(this.FirstName))
			{
				result.Append(this.FirstName);
			}

			if (!string.IsNullOrWhiteSpace(this.LastName))
			{
				// The separator is added only when a first name was written, so a lone last name
				// has no leading space.
				if (result.Length != 0)
				{
					result.Append(' ');
				}

				result.Append(this.LastName);
			}

			return result.ToString();
		}

		/// <summary>
		/// Determines whether the specified <see cref="Contact"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="Contact"/> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="Contact"/> is equal to this instance; otherwise, <c>false</c>.</returns>
		public bool Equals(Contact other)
		{
			// The base comparison runs first, so entity-level differences reject the match before
			// any field here is read.
			if (!base.Equals(other))
			{
				return false;
			}

			// Strings compare ordinal and case-sensitive, so "a" and "A" differ. Two null Birthday
			// or LastActivityTime values are equal, but null and a set date are not. Any field
			// added to the class must appear here and in GetHashCode.
			if (this.IndexUpdate == other.IndexUpdate
				&& this.Prefix == other.Prefix
				&& this.FirstName == other.FirstName
				&& this.LastName == other.LastName
				&& this.MiddleName == other.MiddleName
				&& this.JobTitle == other.JobTitle
				&& this.IsDisabled == other.IsDisabled
				&& this.IsPurchased == other.IsPurchased
				&& this.Priority == other.Priority
				&& this.Prohibited == other.Prohibited
				&& this.Birthday == other.Birthday
				&& this.Homepage == other.Homepage
				&& this.Comment == other.Comment
				&& this.LastActivityTime == other.LastActivityTime
				&& EquatableUtils.IsListEqual(this.EmailAddresses, other.EmailAddresses))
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
			// A reference match returns true straight away. The object cast keeps this from
			// calling the overloaded == operators below.
			if (obj == (object)this)
			{
				return true;
			}
			else if (obj == null)
			{
				return false;
			}

			// Runtime types must match exactly, so a ContactHistory passed as object never equals
			// a plain Contact here, even with identical contact fields.
			if (obj.GetType() != this.GetType())
			{
				return false;
			}

			Contact other = (Contact)obj;

			return this.Equals(other);
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator ==(Contact obj1, Contact obj2)
		{
			// Both sides are cast to object so this test is a reference comparison. Using the
			// overloaded == here would call this operator again without end.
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
		public static bool operator !=(Contact obj1, Contact obj2)
		{
			// != is defined as the negation of ==, so the two can never disagree.
			bool equals = (obj1 == obj2);
			return !equals;
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator ==(Contact obj1, object obj2)
		{
			// This overload covers comparisons against a value typed as object. It falls through
			// to the type-checked Equals(object).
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
		public static bool operator !=(Contact obj1, object obj2)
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
		public static bool operator ==(object obj1, Contact obj2)
		{
			if (obj1 == (object)obj2)
			{
				return true;
			}
			else if (obj1 == null || (object)obj2 == null)
			{
				return false;
			}

			// Equals is called on obj2, the side known to be a Contact, because obj1 may be any
			// type.
			return obj2.Equals(obj1);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="obj1">The obj1.</param>
		/// <param name="obj2">The obj2.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator !=(object obj1, Contact obj2)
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
			// Each step multiplies the running value by 397 and XORs in the next field, so field
			// order changes the result. The fields match those used by Equals, which keeps equal
			// contacts at equal hashes. Every field is mutable, so changing one after the contact
			// is stored in a hash set or dictionary moves its hash.
			return (((((((((((((((((((((((((((((base.GetHashCode() * 397) ^ this.IndexUpdate.GetHashCode())
				* 397) ^ EquatableUtils.GetObjectHashCode(this.Prefix))
				* 397) ^ EquatableUtils.GetObjectHashCode(this.FirstName))
				* 397) ^ EquatableUtils.GetObjectHashCode(this.LastName))
				* 397) ^ EquatableUtils.GetObjectHashCode(this.MiddleName))
				* 397) ^ EquatableUtils.GetObjectHashCode(this.JobTitle))
				* 397) ^ EquatableUtils.GetObjectHashCode(this.Comment))
				* 397) ^ EquatableUtils.GetObjectHashCode(this.Homepage))
				* 397) ^ this.IsDisabled.GetHashCode())
				* 397) ^ this.IsPurchased.GetHashCode())
				* 397) ^ this.Prohibited.GetHashCode())
				* 397) ^ this.Priority.GetHashCode())
				* 397) ^ this.Birthday.GetHashCode())
				* 397) ^ (!this.LastActivityTime.HasValue ? 0 : this.LastActivityTime.GetHashCode()))
				* 397) ^ EquatableUtils.GetListHashCode(this.EmailAddresses);
		}
	}
}
