/*
 * Extends the Google sync header with name parts, a primary email and a list of emails next to the
 * user id. Id, GoogleId, LastSync, LastSyncExternal and IsDeleted come from the
 * JalneLixGoogleSyncHeader base. GetAdditionalKeys turns the names and the email list into extra
 * match keys, and Clone casts the base clone back to this type.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
	[Serializable]
	[Item]
	public class GoogleContactHeaderLong : JalneLixGoogleSyncHeader
	{
		Guid userId;

		public Guid UserId
		{
			get { return userId; }
			set { userId = value; }
		}

		string firstName;
		[Field("FirstName")]
		public string FirstName
		{
			get { return firstName; }
			set { firstName = value; }
		}
		string lastName;
		[Field("LastName")]
		public string LastName
		{
			get { return lastName; }
			set { lastName = value; }
		}
		string middleName;

		[Field("MiddleName")]
		public string MiddleName
		{
			get { return middleName; }
			set { middleName = value; }
		}

		string emailAddress;

		[Field("EmailAddress")]
		public string EmailAddress
		{
			get { return emailAddress; }
			set { emailAddress = value; }
		}

		IList<string> emailAddresses;

		/// <summary>
		/// This list is separate from EmailAddress, and only the list feeds GetAdditionalKeys. The
		/// constructor from GoogleContactHeader leaves it null.
		/// </summary>
		public IList<string> EmailAddresses
		{
			get { return emailAddresses; }
			set { emailAddresses = value; }
		}


		public GoogleContactHeaderLong()
		{ }

		public GoogleContactHeaderLong(GoogleContactHeader contactHeader)
		{
			Id = contactHeader.ContactId;
			UserId = contactHeader.UserId;
			EmailAddress = contactHeader.EmailAddress;
			GoogleId = contactHeader.GoogleId;
			LastSync = contactHeader.LastSync;
			LastSyncExternal = contactHeader.LastSyncExternal;
			IsDeleted = contactHeader.IsDeleted;
		}

		protected override IList<string> GetAdditionalKeys()
		{
			var keys = new List<string>();
			if (!(string.IsNullOrEmpty(FirstName) && string.IsNullOrEmpty(MiddleName))
				|| !string.IsNullOrEmpty(LastName))
				keys.Add(string.Format("{0} {1} {2}",
					string.IsNullOrEmpty(FirstName) ? null : FirstName.Trim(),
					string.IsNullOrEmpty(LastName) ? null : LastName.Trim(),
					string.IsNullOrEmpty(MiddleName) ? null : MiddleName.Trim()));

			if (EmailAddresses != null)
			foreach (var email in EmailAddresses)
			{
				if (!string.IsNullOrEmpty(email))
					keys.Add(email.ToLowerInvariant().Trim());
			}
			return keys;
		}

		/// <summary>
		/// The new keyword hides the base Clone, so a call through a base-typed reference runs the
		/// base version. The cast throws if the base clone is not a GoogleContactHeaderLong.
		/// </summary>
		public new GoogleContactHeaderLong Clone()
		{
			return (GoogleContactHeaderLong)base.Clone();
		}
	}
}
