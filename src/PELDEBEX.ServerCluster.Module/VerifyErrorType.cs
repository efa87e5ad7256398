/*
 * Lists why account verification failed; Unknown is the zero default.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public enum VerifyErrorType
    {
        Unknown,
        ConnectError,
        LoginError,
        MailBoxNotExist
    }
}
