/*
 * Stores the link between an internal contact and a Google contact for one user: the Google id, an
 * email address, two sync times and a deletion flag. It converts with GoogleContactHeaderLong in
 * both directions. SetContactHeader copies the long form's fields in and maps its Id to ContactId,
 * and the long form's constructor does the reverse. Names and email lists exist only on the long
 * form, so they are lost when a long header passes through this type.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
	[Serializable]
	[Item("GoogleContactHeader")]
	public class GoogleContactHeader : ObjectBase<GoogleContactHeader>
	{
		string googleId;
		string emailAddress;
		Guid userId;
		Guid contactId;
		DateTime lastSync;
		DateTime lastSyncExternal;
		bool isDeleted;

		[Field("GoogleId")]
		public string GoogleId
		{
			get { return googleId; }
			set { googleId = value; }
		}
		[Field("EmailAddress")]
		public string EmailAddress
		{
			get { return emailAddress; }
			set { emailAddress = value; }
		}
		[Field("UserId")]
		public Guid UserId
		{
			get { return userId; }
			set { userId = value; }
		}
		[Field("ContactId")]
		public Guid ContactId
		{
			get { return contactId; }
			set { contactId = value; }
		}
		[Field("LastSync")]
		public DateTime LastSync
		{
			get { return lastSync; }
			set { lastSync = value; }
		}
		[Field("LastSyncExternal")]
		public DateTime LastSyncExternal
		{
			get { return lastSyncExternal; }
			set { lastSyncExternal = value; }
		}
		[Field("IsDeleted")]
		public bool IsDeleted
		{
			get { return isDeleted; }
			set { isDeleted = value; }
		}

		public GoogleContactHeader()
		{ }

		/// <summary>
		/// GoogleId and EmailAddress stay null, both sync times stay DateTime.MinValue and
		/// IsDeleted stays false.
		/// </summary>
		public GoogleContactHeader(Guid contactId, Guid userId)
		{
			ContactId = contactId;
			UserId = userId;
		}

		/// <summary>
		/// contactHeaderLong must not be null. Every stored field is overwritten, including UserId,
		/// which has no Field attribute on the long form.
		/// </summary>
		public void SetContactHeader(GoogleContactHeaderLong contactHeaderLong)
		{
			ContactId = contactHeaderLong.Id;
			UserId = contactHeaderLong.UserId;
			EmailAddress = contactHeaderLong.EmailAddress;
			GoogleId = contactHeaderLong.GoogleId;
			LastSync = contactHeaderLong.LastSync;
			LastSyncExternal = contactHeaderLong.LastSyncExternal;
			IsDeleted = contactHeaderLong.IsDeleted;
		}
	}
}
