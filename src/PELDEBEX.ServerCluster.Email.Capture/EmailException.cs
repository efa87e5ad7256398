/*
 * Defines an ApplicationException subtype for email errors, with the usual message,
 * inner-exception and serialization constructors, each passing straight to the base.
 */
using System;
using System.Runtime.CompilerServices;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    [Serializable]
    public class EmailException : ApplicationException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmailException()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmailException(string message) : base(message)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmailException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        /// <summary>
        /// The formatter calls this constructor to rebuild the Serializable exception from
        /// serialized data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmailException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
