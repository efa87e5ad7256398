/*
 * Holds a short form of a contact: id, first and last name, a system user id and a disabled flag,
 * marked for data-contract serialization and for field mapping. Building it from a full Contact
 * copies the id, names and disabled flag but leaves ContactSystemId at Guid.Empty, so
 * UserEntityType reports None until that id is set. ToString joins the non-empty name parts with
 * one space.
 */
using System;
using System.Runtime.Serialization;
using System.Linq;
using System.Text;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
	[Serializable]
	[DataContract]
	[Item]
	public class ContactShort : CloneableObject<ContactShort>
	{
		Guid contactId;
		string firstName;
		string lastName;
		Guid systemUserId;

		bool isDisabled;
		#region Properties

		/// <summary>
		/// ContactId field
		/// </summary>
		[DataMember]
		[Field("Id")]
		public Guid ContactId
		{
			get { return contactId; }
			set { contactId = value; }
		}

		/// <summary>
		/// FirstName field
		/// </summary>
		[DataMember]
		[Field("FirstName")]
		public string FirstName
		{
			get { return firstName; }
			set { firstName = value; }
		}

		/// <summary>
		/// LastName field
		/// </summary>
		[DataMember]
		[Field("LastName")]
		public string LastName
		{
			get { return lastName; }
			set { lastName = value; }
		}

		/// <summary>
		/// Unlike the name and id properties, this one carries no Field attribute, so that
		/// attribute maps no column for it.
		/// </summary>
		[DataMember]
		public Guid ContactSystemId
		{
			get { return systemUserId; }
			set { systemUserId = value; }
		}

		[DataMember]
		public bool IsDisabled
		{
			get { return isDisabled; }
			set { isDisabled = value; }
		}

		public UserEntityType UserEntityType
		{
			// Any non-empty system id counts as KiteUser, and Guid.Empty gives None.
			get { return ContactSystemId == Guid.Empty ? UserEntityType.None : UserEntityType.KiteUser; }
		}
		#endregion

		#region Constructors
		public ContactShort()
		{ }

		/// <summary>
		/// contact is dereferenced, so it must not be null.
		/// </summary>
		public ContactShort(Contact contact)
		{
			ContactId = contact.Id;
			FirstName = contact.FirstName;
			LastName = contact.LastName;
			IsDisabled = contact.IsDisabled;
		}
		#endregion

		#region Functions
		/// <summary>
		/// Example: FirstName "Ann" with a null LastName gives "Ann", both set gives "Ann Lee", and
		/// both empty gives an empty string.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			if (!string.IsNullOrEmpty(FirstName))
				sb.Append(FirstName);
			if (!string.IsNullOrEmpty(LastName))
			{
				// The space is added only after a first name, so a contact with only a last name
				// gets no leading space.
				if (sb.Length > 0)
					sb.Append(' ');
				sb.Append(LastName);
			}
			return sb.ToString();
		}
		#endregion
	}
}
