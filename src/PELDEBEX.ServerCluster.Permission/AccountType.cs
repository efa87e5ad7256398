/*
 * Kinds of account; values follow declaration order, so Imap is 0.
 */
namespace PELDEBEX.ServerCluster.Permission
{
	public enum AccountType
	{
		Imap,
		Pop,
		Exchange,
		Outlook,
		Google,
		Facebook,
		Twitter,
		Asana,
		Quickbooks,
	}
}
