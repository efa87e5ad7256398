/*
 * Encryption choices for a connection; None is 0, the default value.
 */
namespace PELDEBEX.ServerCluster.Permission
{
	public enum EncryptedConnectionType
	{
		None,
		SSL,
		TLS,
	}
}
