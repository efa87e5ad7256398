/*
 * Serializable outcome of a check: a success flag and a message.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object
{
	[Serializable]
	[DataContract]
	public class VerifyResult
	{
		[DataMember]
		public bool Successful { get; set; }

		[DataMember]
		public string Message { get; set; }
	}
}
