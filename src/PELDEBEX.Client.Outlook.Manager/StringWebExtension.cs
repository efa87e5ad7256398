namespace PELDEBEX.Utils.Web
{
    internal static class StringWebExtension
    {
        /// <summary>The path with one '/' at its end.</summary>
        public static string AppendSlash(this string path) => path.EndsWith("/") ? path : path + "/";
    }
}
