namespace PELDEBEX.Utils.WebApi
{
    public static class HeaderAuthenticationDefaults
    {
        /// <summary>
        /// The scheme that AddHeaderAuthentication registers and makes the default.
        /// </summary>
        public const string SchemeName = "Header";
    }
}
