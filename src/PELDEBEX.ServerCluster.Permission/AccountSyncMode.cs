namespace PELDEBEX.ServerCluster.Permission
{
	/// <summary>
	/// Values follow declaration order; OtherToJalneLix is 0, the default.
	/// </summary>
	public enum AccountSyncMode
	{
		OtherToJalneLix,
		JalneLixToOther,
		TwoWay,
		User,
	}
}
