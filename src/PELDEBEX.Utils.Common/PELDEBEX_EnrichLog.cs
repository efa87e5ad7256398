namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// The names of the properties that LogProviderUtils adds to every log event.
    /// </summary>
    public enum PELDEBEX_EnrichLog
    {
        parentApp,
        parentAppVersion,
    }
}
