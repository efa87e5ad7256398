using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http.Formatting;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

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
        /// The member key of a JSON object: a string as its text, anything else as JSON; null when absent.
        /// </summary>
        public static string GetValueFrom(this string json, string key)
        {
            return TextOf(JObject.Parse(json)[key]);
        }

        /// <summary>
        /// The items of a JSON array, or the member values of a JSON object, each as GetValueFrom gives it.
        /// </summary>
        public static IEnumerable<string> AsValuesCollection(this string json)
        {
            var token = JToken.Parse(json);
            var values = token is JObject obj ? obj.Properties().Select(p => p.Value) : token.Children();
            return values.Select(TextOf).ToList();
        }

        private static string TextOf(JToken token)
        {
            if (token == null || token.Type == JTokenType.Null)
            {
                return null;
            }

            return token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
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
