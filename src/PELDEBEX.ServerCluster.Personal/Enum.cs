/*
 * Declares the enumerations that the personal server cluster code uses to describe mail and
 * service accounts, connection and authentication settings, folders, category colors, reminders
 * and synchronization direction.
 */
namespace PELDEBEX.ServerCluster.Personal
{
    public enum AccountType
    {
        Custom,
        Pop3,
        Imap4,
        BulkEmail,
        Outlook,
        Exchange,
        Google,
        QuickBooksOnline,
        QuickBooksDesktop,
        WordPress
    }

    /// <summary>
    /// Each named method other than None and Auto is a distinct bit, so values can be combined with
    /// bitwise OR. Auto is 4095, which is all twelve of those bits set (1 + 2 + ... + 2048).
    /// </summary>
    public enum AuthenticationMethods
    {
        None = 0,
        Regular = 1,
        Apop = 2,
        SaslUserDefined = 4,
        SaslLogin = 8,
        SaslPlain = 16,
        SaslCramMD5 = 32,
        SaslDigestMD5 = 64,
        SaslNtlm = 128,
        SaslMsn = 256,
        SaslGssApi = 512,
        SaslOAuth = 1024,
        SaslOAuth2 = 2048,
        Auto = 4095
    }

    /// <summary>
    /// Members have no explicit values, so each takes its position counting from zero (None is 0,
    /// Red is 1, LightMaroon is 25). Inserting or reordering members changes those numbers.
    /// </summary>
    public enum CategoryColor
    {
        None,
        Red,
        Orange,
        Peach,
        Yellow,
        Green,
        Teal,
        Olive,
        Blue,
        Purple,
        Maroon,
        LightSteel,
        Steel,
        LightGray,
        Gray,
        Black,
        LightRed,
        LightOrange,
        LightPeach,
        LightYellow,
        LightGreen,
        LightTeal,
        LightOlive,
        LightBlue,
        LightPurple,
        LightMaroon
    }

    public enum EncryptedConnectionType
    {
        None,
        SSL,
        TLS
    }

    public enum FolderType
    {
        EmailIncoming,
        EmailOutgoing,
        Contact,
        Calendar
    }

    public enum MailAuthType
    {
        None,
        Auto,
        AuthLogin,
        AuthCRAM5,
        AuthNTLM,
        AuthPlain
    }

    public enum MailProtocol
    {
        Pop3,
        Imap4,
        Smtp
    }

    public enum ReminderMethod
    {
        Popup,
        Email,
        SMS
    }

    public enum ServerProviderType
    {
        Unknown,
        Gmail,
        Outlook,
        Microsoft365,
        Yahoo,
        Aol,
        Pop,
        Imap,
        Smtp
    }

    public enum SslStartupMode
    {
        Manual,
        OnConnect,
        UseStartTls,
        UseStartTlsIfSupported
    }

    public enum SyncMode
    {
        None,
        ExternalToJalneLix,
        JalneLixToExternal,
        TwoWay,
        Customized
    }
}
