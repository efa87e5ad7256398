/*
 * Defines an ApplicationException subclass for email capture errors, with the usual message and
 * inner-exception constructors.
 */
namespace PELDEBEX.ServerCluster.Email.Capture {
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class EmailCaptureException : ApplicationException {
        public EmailCaptureException() {
        }

        public EmailCaptureException(string message) : base(message) {
        }

        public EmailCaptureException(string message, System.Exception inner) : base(message, inner) {
        }

        /// <summary>
        /// Deserialization of Exception subclasses looks up this constructor to rebuild the
        /// exception from stored data.
        /// </summary>
        protected EmailCaptureException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
