/*
 * Adds to EmailAddress the EntityId of the entity that owns the address. ToEmailAddress copies the
 * shared fields into a new plain EmailAddress, and EntityId is dropped in that copy.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Entity
{
	[Item]
	public class EmailAddressProperty : EmailAddress
	{
		#region Properties
		/// <summary>
		/// EntityId field
		/// </summary>
		[Field("EntityId")]
		public Guid EntityId { get; set; }
		#endregion

		#region Functions
		public EmailAddress ToEmailAddress()
		{
			var result = new EmailAddress()
			{
				Email = Email,
				Id = Id,
				IsRemoved = IsRemoved,
				IsDefault = IsDefault,
				Label = Label,
				Timestamp = Timestamp,
				Version = Version
			};
			return result;
		}
		#endregion
	}
}
