namespace PELDEBEX.Utils.Win32
{
    /// <summary>
    /// .NET Framework versions as DotNetUtils.IsInstalled takes them, written without dots.
    /// </summary>
    public static class DotNetVersion
    {
        public const int V48 = 48;
    }
}
