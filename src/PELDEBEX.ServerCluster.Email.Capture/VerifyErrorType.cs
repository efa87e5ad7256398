/*
 * Verification failure causes; Unknown at 0 is the default for unset values.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public enum VerifyErrorType
    {
        Unknown = 0,
        ConnectError = 1,
        LoginError = 2,
        MailBoxNotExist = 3
    }
}
