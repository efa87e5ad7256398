namespace PELDEBEX.Utils.Web
{
    /// <summary>
    /// Names of the headers of a call's context.
    /// </summary>
    public static class HttpHeaderNames
    {
        /// <summary>The user on whose behalf the call is made.</summary>
        public const string RequesterId = "Requester-Id";
    }
}
