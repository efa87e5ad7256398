/*
 * Pairs a list view of any type with an EntityMessageType so both are sent together as
 * data-contract members.
 */
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object
{
	[DataContract]
	public class BaseMessage<TListView>
	{
		public BaseMessage()
		{
		}

		public BaseMessage( TListView listView, EntityMessageType messageType )
		{
			ListView    = listView;
			MessageType = messageType;
		}

		[DataMember]
		public TListView ListView { get; set; }

		[DataMember]
		public EntityMessageType MessageType { get; set; }
	}
}
