namespace PELDEBEX.Utils.DependencyInjection
{
    /// <summary>
    /// The container that a program builds at its start, for code that is not itself resolved from it.
    /// </summary>
    public static class ApplicationDependencyInjection
    {
        public static IExtendServiceProvider ServiceProvider { get; set; }
    }
}
