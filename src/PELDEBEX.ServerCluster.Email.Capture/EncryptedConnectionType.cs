/*
 * Connection encryption choices: None 0 for plain, then SSL 1 and TLS 2.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public enum EncryptedConnectionType
    {
        None = 0,
        SSL = 1,
        TLS = 2,
    }
}
