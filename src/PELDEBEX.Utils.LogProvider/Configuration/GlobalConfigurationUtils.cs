using System.IO;
using System.Reflection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Configuration
{
    public static class GlobalConfigurationUtils
    {
        /// <summary>
        /// Reads the settings file fileName into GlobalConfiguration.Configuration: first the copy embedded in
        /// assembly under resourcePrefix (when one is given), then the file of that name beside the assembly,
        /// whose values win. A name without extension means a .yml file; .yml/.yaml are read as YAML, .json
        /// as JSON, any other (such as .config) as XML. A missing file leaves its part empty.
        /// </summary>
        public static IConfiguration InitConfiguration(Assembly assembly, string resourcePrefix, string fileName)
        {
            if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
            {
                fileName += ".yml";
            }

            var builder = new ConfigurationBuilder();
            if (resourcePrefix != null)
            {
                AddFile(builder, new EmbeddedFileProvider(assembly, resourcePrefix), fileName);
            }

            AddFile(builder, new PhysicalFileProvider(Path.GetDirectoryName(Path.GetFullPath(assembly.Location))), fileName);
            GlobalConfiguration.Configuration = builder.Build();
            return GlobalConfiguration.Configuration;
        }

        private static void AddFile(IConfigurationBuilder builder, IFileProvider provider, string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".yml":
                case ".yaml":
                    builder.AddYamlFile(provider, fileName, true, false);
                    break;
                case ".json":
                    builder.AddJsonFile(provider, fileName, true, false);
                    break;
                default:
                    builder.AddXmlFile(provider, fileName, true, false);
                    break;
            }
        }
    }
}
