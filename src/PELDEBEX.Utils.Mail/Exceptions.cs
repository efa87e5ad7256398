namespace PELDEBEX.Utils.Mail
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// MailBeeException()
    /// </summary>
#if !SL && !CF
    [Serializable()]
#endif
    public class MailBeeException : ApplicationException
    {
        #region Public Constructors

        public MailBeeException() { }

        public MailBeeException(string message) : base(message) { }

        public MailBeeException(string message, Exception inner) : base(message, inner) { }

#if !SL && !CF
        protected MailBeeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
#endif

        #endregion //Public Constructors
    }

    /// <summary>
    /// MailBeeConnectionException()
    /// </summary>
#if !SL && !CF
    [Serializable()]
#endif
    public class MailBeeConnectionException : MailBeeException
    {
        #region Public Constructors

        public MailBeeConnectionException() { }

        public MailBeeConnectionException(string message) : base(message) { }

        public MailBeeConnectionException(string message, Exception inner) : base(message, inner) { }

#if !SL && !CF
        public MailBeeConnectionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
#endif

        #endregion //Public Constructors
    }

    /// <summary>
    /// MailBeeLoginException()
    /// </summary>
#if !SL && !CF
    [Serializable()]
#endif
    public class MailBeeLoginException : MailBeeException
    {
        #region Public Constructors

        public MailBeeLoginException() { }

        public MailBeeLoginException(string message) : base(message) { }

        public MailBeeLoginException(string message, Exception inner) : base(message, inner) { }

#if !SL && !CF
        public MailBeeLoginException(SerializationInfo info, StreamingContext context) : base(info, context) { }
#endif

        #endregion //Public Constructors
    }

    /// <summary>
    /// MailBeeIMAPMailboxNotFoundException()
    /// </summary>
#if !SL && !CF
    [Serializable()]
#endif
    public class MailBeeIMAPMailboxNotFoundException : MailBeeException
    {
        #region Public Constructors

        public MailBeeIMAPMailboxNotFoundException() { }

        public MailBeeIMAPMailboxNotFoundException(string message) : base(message) { }

        public MailBeeIMAPMailboxNotFoundException(string message, Exception inner) : base(message, inner) { }

#if !SL && !CF
        public MailBeeIMAPMailboxNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
#endif

        #endregion //Public Constructors
    }
}
