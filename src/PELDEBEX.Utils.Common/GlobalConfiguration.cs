using Microsoft.Extensions.Configuration;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// The program's settings, read at its start by GlobalConfigurationUtils.InitConfiguration; empty until then.
    /// </summary>
    public static class GlobalConfiguration
    {
        public static IConfiguration Configuration { get; set; } = new ConfigurationBuilder().Build();
    }
}
