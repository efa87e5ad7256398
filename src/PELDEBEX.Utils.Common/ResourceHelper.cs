/*
 * Reads a manifest resource from T's assembly, named T's namespace plus a dot plus the given name,
 * as text or as bytes. For T in namespace A.B and name "x.txt", the lookup is "A.B.x.txt";
 * resource names are case-sensitive.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace PELDEBEX.Utils.Common
{
    public class ResourceHelper
    {
        public static string GetString<T>(string resourceName)
        {
            if (resourceName == null)
                throw new ArgumentNullException("resourceName");
            // Null raises ArgumentNullException; empty or whitespace raises
            // ArgumentOutOfRangeException, as does a name that matches no resource.
            if (string.IsNullOrWhiteSpace(resourceName))
                throw new ArgumentOutOfRangeException("resourceName", "Invalid resource name.");

            Assembly assembly = typeof(T).Assembly;
            string resourcePath = typeof(T).Namespace + "." + resourceName;

            using (var stream = assembly.GetManifestResourceStream(resourcePath))
            {
                if (stream == null)
                    throw new ArgumentOutOfRangeException("resourceName", "Resource " + resourceName + " is not found.");

                // StreamReader decodes as UTF-8 unless a byte order mark names another encoding.
                using (var reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }

        public static byte[] GetBytes<T>(string resourceName)
        {
            if (resourceName == null)
                throw new ArgumentNullException("resourceName");
            if (string.IsNullOrWhiteSpace(resourceName))
                throw new ArgumentOutOfRangeException("resourceName", "Invalid resource name.");

            Assembly assembly = typeof(T).Assembly;
            string resourcePath = typeof(T).Namespace + "." + resourceName;

            using (var stream = assembly.GetManifestResourceStream(resourcePath))
            {
                if (stream == null)
                    throw new ArgumentOutOfRangeException("resourceName", "Resource " + resourceName + " is not found.");

                // Copies the whole resource into memory, so the returned array is independent of
                // the resource stream, which is disposed afterwards.
                using (var mem = new MemoryStream())
                {
                    stream.CopyTo(mem);
                    return mem.ToArray();
                }
            }
        }
    }
}
