/*
 * Holds a contact's owner, message type and optional category as a serializable value, with
 * equality and hashing that treat two records as equal when they hold the same owner instance,
 * message type and category. The constructors chain down to the parameterless one, so CategoryId
 * starts as Guid.Empty and is replaced only when a category is passed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Client
{
	[Serializable]
	[DataContract]
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
	public class ContactClientRecord
	{
		[DataMember]
		public ContactOwner ContactOwner { get; set; }

		[DataMember]
		public ContactMessageType MessageType { get; set; }

		[DataMember]
		public Guid CategoryId { get; set; }

		public ContactClientRecord()
		{
			CategoryId = Guid.Empty;
		}

		public ContactClientRecord(ContactOwner contactOwner, ContactMessageType messageType) : this()
		{
			ContactOwner = contactOwner;
			MessageType = messageType;
		}

		public ContactClientRecord(ContactOwner contactOwner, ContactMessageType messageType, Guid categoryId) : this(contactOwner, messageType)
		{
			CategoryId = categoryId;
		}

		public bool Equals(ContactClientRecord other)
		{
			if (ReferenceEquals(other, this))
				return true;
			if (ReferenceEquals(other, null))
				return false;
			// ContactOwner must be the very same instance in both records (ReferenceEquals), while
			// MessageType and CategoryId are compared by value.
			return ReferenceEquals(ContactOwner, other.ContactOwner) && MessageType == other.MessageType && Equals(CategoryId, other.CategoryId);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this))
				return true;
			if (ReferenceEquals(obj, null))
				return false;
			// The runtime types must match exactly, so a record never equals an instance of a
			// derived type.
			if (obj.GetType() != GetType())
				return false;
			var other = (ContactClientRecord)obj;
			return Equals(other);
		}

		public static bool operator ==(ContactClientRecord obj1, ContactClientRecord obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(ContactClientRecord obj1, ContactClientRecord obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// These overloads let a record be compared with an untyped value; they end in
		/// Equals(object), so an argument that is not a ContactClientRecord yields false.
		/// </summary>
		public static bool operator ==(ContactClientRecord obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(ContactClientRecord obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, ContactClientRecord obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, ContactClientRecord obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// unchecked lets the multiply-by-397-and-XOR mixing wrap on overflow instead of
			// throwing; the same three members that Equals checks feed the hash.
			unchecked
			{
				var hashResult = EquatableUtils.GetObjectHashCode(ContactOwner);
				hashResult = (hashResult * 397) ^ MessageType.GetHashCode();
				hashResult = (hashResult * 397) ^ CategoryId.GetHashCode();
				return hashResult;
			}
		}
	}
}
