namespace PELDEBEX.Client.WebApp {
	/// <summary>
	/// Third-party service providers.
	/// </summary>
	public enum ThirdPartyProvider
	{
		/// <summary>
		/// Values follow declaration order, so Microsoft is 0 and the default.
		/// </summary>
		Microsoft,
		QuickBooks,
		Google
	}
}
