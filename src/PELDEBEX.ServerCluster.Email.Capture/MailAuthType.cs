/*
 * Authentication modes with implicit values, None 0 through AuthPlain 5.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public enum MailAuthType
    {
        None,
        Auto,
        AuthLogin,
        AuthCRAM5,
        AuthNTLM,
        AuthPlain,
    }
}
