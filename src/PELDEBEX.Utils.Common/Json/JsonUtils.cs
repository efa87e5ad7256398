using System;
using System.IO;
using System.Net.Http.Formatting;
using System.Text;
using Newtonsoft.Json;

namespace PELDEBEX.Utils.Json
{
    /// <summary>
    /// JSON text and files through Newtonsoft.Json; null settings mean Json.NET's defaults.
    /// </summary>
    public static class JsonUtils
    {
        public static string ToJson<T>(this T obj, JsonSerializerSettings settings = null)
        {
            return JsonConvert.SerializeObject(obj, settings);
        }

        public static T FromJson<T>(this string json, JsonSerializerSettings settings = null)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }

        public static object FromJsonToObject(this string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }

        /// <summary>
        /// Writes obj to file as UTF-8 JSON, replacing what the file held.
        /// </summary>
        public static void ToJsonFile<T>(this T obj, string file, JsonSerializerSettings settings = null, bool indented = false)
        {
            var json = JsonConvert.SerializeObject(obj, indented ? Formatting.Indented : Formatting.None, settings);
            File.WriteAllText(file, json, Encoding.UTF8);
        }

        public static T FromJsonFile<T>(this string file, JsonSerializerSettings settings = null)
        {
            return File.ReadAllText(file, Encoding.UTF8).FromJson<T>(settings);
        }

        /// <summary>
        /// A formatter for HttpClient that writes and reads JSON with the same defaults as ToJson and FromJson.
        /// </summary>
        public static JsonMediaTypeFormatter CreateJsonMediaTypeFormatter()
        {
            return new JsonMediaTypeFormatter();
        }
    }
}
