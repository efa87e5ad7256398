/*
 * Exception for an entity list that is still in use, with a message template to fill in.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object
{
	[Serializable]
	public class IsUsedException : ApplicationException
	{
		/// <summary>
		/// The template has one {0} placeholder, meant for string.Format with the processing
		/// instance.
		/// </summary>
		public static string MessageTemplate = "Entity list is used by following processing instance: {0}.";

		public IsUsedException()
		{
		}

		public IsUsedException( string message )
			: base( message )
		{
		}

		public IsUsedException( string message, Exception inner )
			: base( message, inner )
		{
		}

		public IsUsedException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
	}
}
