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
		Google,
		/// <summary>
		/// The same provider as QuickBooks: its OAuth sign-in is QuickBooks Online's.
		/// </summary>
		QuickBooksOnline = QuickBooks
	}
}
