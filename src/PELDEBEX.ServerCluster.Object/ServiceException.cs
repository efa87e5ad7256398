/*
 * Serializable exception type built on ObjectException, whose constructors pass message, inner
 * exception and serialization data straight to the base.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object
{
	[Serializable]
	public class ServiceException : ObjectException
	{
		public ServiceException() { }
		public ServiceException(string message) : base(message) { }
		public ServiceException(string message, Exception inner) : base(message, inner) { }
		protected ServiceException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context) { }
	}
}
