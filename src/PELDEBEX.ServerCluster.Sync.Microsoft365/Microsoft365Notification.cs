/*
 * Models one change notification: change type, client state, resource path, subscription id,
 * subscription expiry and resource data. Each value is a plain get/set property over a private
 * backing field, with no validation or defaults beyond the field types.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{	
	public class Microsoft365Notification
    {
		private ChangeType _changeType;
		public ChangeType ChangeType
        {
			get { return _changeType; }
			set { _changeType = value; }
		}
		private Guid _clientState;
		public Guid ClientState
        {
			get { return _clientState; }
			set { _clientState = value; }
		}
		private string _resource;
		public string Resource
        {
			get { return _resource; }
			set { _resource = value; }
		}
		/// <summary>
		/// DateTimeOffset keeps the offset that accompanies the expiry time instead of converting
		/// it to local time.
		/// </summary>
		private DateTimeOffset _subscriptionExpirationDateTime;
		public DateTimeOffset SubscriptionExpirationDateTime
        {
			get { return _subscriptionExpirationDateTime; }
			set { _subscriptionExpirationDateTime = value; }
		}
		private Guid _subscriptionId;
		public Guid SubscriptionId
        {
			get { return _subscriptionId; }
			set { _subscriptionId = value; }
		}
		/// <summary>
		/// Nested object holding the id and the odata-annotated fields of the changed resource.
		/// </summary>
		private Microsoft365NotificationResourceData _resourceData;
		public Microsoft365NotificationResourceData ResourceData
        {
			get { return _resourceData; }
			set { _resourceData = value; }
		}
    }	
}
