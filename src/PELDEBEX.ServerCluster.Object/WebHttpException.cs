/*
 * Serializable snapshot of an exception's short type name, message and source. The values are
 * copied once in the constructor and can only be set privately afterwards.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object
{
	[Serializable]
	[DataContract]
	public class WebHttpException
	{
		[DataMember]
		public string Type { get; private set; }
		[DataMember]
		public string Message { get; private set; }
		[DataMember]
		public string Source { get; private set; }

		public WebHttpException(Exception ex)
		{
			Type = ex.GetType().Name;
			Message = ex.Message;
			Source = ex.Source;
		}
	}
}
