/*
 * Holds one alert record: the logged-in user's name and id, whether they were offline, and the
 * message's source, type and text.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Common
{
	[Serializable]
	[Item("SystemAlert")]
	public class SystemAlert : ObjectBase<SystemAlert>
	{
		[Field("LoginUsername")]
		public String LoginUsername { get; set; }

		[Field("LoginUserId")]
		public Guid LoginUserId { get; set; }

		[Field("IsOffline")]
		public Boolean IsOffline { get; set; }

		/// <summary>
		/// Unlike the other fields, this attribute also passes the property's enum type.
		/// </summary>
		[Field("MessageSource", Type = typeof(MessageSource))]
		public MessageSource MessageSource { get; set; }

		[Field("MessageType")]
		public String MessageType { get; set; }

		[Field("MessageText")]
		public String MessageText { get; set; }
	}
}
