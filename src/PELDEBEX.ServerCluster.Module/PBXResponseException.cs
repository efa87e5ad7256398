/*
 * Exception type for PBX response errors, deriving from ApplicationException, with every
 * constructor passing its arguments straight to the base.
 */
using System;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    public class PBXResponseException : ApplicationException
    {
        public PBXResponseException()
            : base()
        {

        }

        public PBXResponseException(string message)
            : base(message)
        {

        }

        public PBXResponseException(string message, Exception inner)
            : base(message, inner)
        {

        }

        /// <summary>
        /// Called during deserialization to rebuild the exception from SerializationInfo; without
        /// it a serialized instance could not be restored.
        /// </summary>
        public PBXResponseException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {

        }
    }
}
