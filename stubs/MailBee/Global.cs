// Stand-in for MailBee.NET (namespaces MailBee, MailBee.Security): licence key holder, error events, authentication and SSL options,
// and the error handling the IMAP, POP3 and SMTP components share (ThrowExceptions, GetErrorDescription, ErrorOccurred).
using System;
using System.Security.Authentication;
using MailKit.Security;

namespace MailBee
{
    public static class Global
    {
        /// <summary>Kept for the callers that set it; this stand-in needs no key.</summary>
        public static string LicenseKey { get; set; }
    }

    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(bool isFinalError, Exception reason)
        {
            IsFinalError = isFinalError;
            Reason = reason;
        }

        public bool IsFinalError { get; }
        public Exception Reason { get; }
    }

    [Flags]
    public enum AuthenticationMethods
    {
        None = 0,
        Regular = 1,
        Apop = 2,
        SaslLogin = 4,
        SaslPlain = 8,
        SaslCramMD5 = 16,
        Auto = 1024
    }

    /// <summary>What a mail component shares: failures end in ErrorOccurred and either an exception or a false/null result.</summary>
    public abstract class MailComponent : IDisposable
    {
        private string lastError;

        public bool ThrowExceptions { get; set; } = true;
        public Security.SslStartupMode SslMode { get; set; } = Security.SslStartupMode.Manual;
        public Security.SecurityProtocol SslProtocol { get; set; }

        public event EventHandler<ErrorEventArgs> ErrorOccurred;

        public string GetErrorDescription() => lastError;

        protected abstract MailKit.IMailService Service { get; }

        public bool IsConnected => Service.IsConnected;

        protected SecureSocketOptions SocketOptions
        {
            get
            {
                Service.SslProtocols = SslProtocol == Security.SecurityProtocol.Auto ? SslProtocols.None
                    : (SslProtocol.HasFlag(Security.SecurityProtocol.Tls1) ? SslProtocols.Tls : 0)
                      | (SslProtocol.HasFlag(Security.SecurityProtocol.Tls11) ? SslProtocols.Tls11 : 0)
                      | (SslProtocol.HasFlag(Security.SecurityProtocol.Tls12) ? SslProtocols.Tls12 : 0);
                switch (SslMode)
                {
                    case Security.SslStartupMode.OnConnect: return SecureSocketOptions.SslOnConnect;
                    case Security.SslStartupMode.UseStartTls: return SecureSocketOptions.StartTls;
                    case Security.SslStartupMode.UseStartTlsIfSupported: return SecureSocketOptions.StartTlsWhenAvailable;
                    default: return SecureSocketOptions.None;
                }
            }
        }

        /// <summary>Runs one command; on failure records it, raises ErrorOccurred, then throws or returns the fallback.</summary>
        protected T Run<T>(Func<T> command, T fallback = default)
        {
            try
            {
                lastError = null;
                return command();
            }
            catch (Exception e)
            {
                lastError = e.Message;
                ErrorOccurred?.Invoke(this, new ErrorEventArgs(true, e));
                if (ThrowExceptions) throw;
                return fallback;
            }
        }

        public bool Disconnect() => Run(() =>
        {
            Service.Disconnect(true);
            return true;
        });

        public virtual void Dispose() => Service.Dispose();
    }
}

namespace MailBee.Security
{
    public enum SslStartupMode
    {
        Manual,
        OnConnect,
        UseStartTls,
        UseStartTlsIfSupported
    }

    [Flags]
    public enum SecurityProtocol
    {
        Auto = 0,
        Tls1 = 1,
        Tls11 = 2,
        Tls12 = 4
    }
}
