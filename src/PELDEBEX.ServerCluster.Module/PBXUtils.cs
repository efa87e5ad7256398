/*
 * Helpers for talking to the PBX and normalising its data. GetResponse posts the login credential
 * to a URL and returns the body text, and ToISOTimeString formats the timestamp used in list URLs.
 * GetCaller, GetPhoneStatus and CleanPrefix turn raw caller-id, disposition and destination
 * strings into caller fields, a status and a number without its dialing prefix. The class holds no
 * state, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Json;
using PELDEBEX.Utils.Web;

namespace PELDEBEX.ServerCluster.Module
{
    public class PBXUtils : IPBXUtils
    {
        /// <summary>
        /// Get the http response call.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="credential"></param>
        /// <returns>Json string.</returns>
        public async Task<String> GetResponse(string url, LoginCredential credential)
        {
            // The client is disposed only after the body has been read, because both awaits run
            // inside this using block.
            using (var httpClient = new HttpClient())
            {
                var jsonFormatter = JsonUtils.CreateJsonMediaTypeFormatter();
                // The credential object is sent as the JSON request body.
                var response = (await httpClient.PostAsync(url, credential, jsonFormatter));
                response.EnsureSuccessResponse();
                return await response.Content.ReadAsStringAsync();
            }
        }

        /// <summary>
        /// Format DateTime as PBX string.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public string ToISOTimeString(DateTime dateTime)
        {
            //This is as per ISO 8601 format: yyyy-MM-ddTHH:mm:ssZ
            return dateTime.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
        }

        /// <summary>
        /// Get caller object from callerIdString.
        /// </summary>
        /// <param name="callerIdString"></param>
        /// <returns></returns>
        public virtual Caller GetCaller(string callerIdString)
        {
            var caller = new Caller();
            // The match is not anchored, so it starts at the first double quote. For ""Front Desk"
            // <1234> the name group gets Front Desk and the number group gets 1234. A number may
            // hold digits, * and #, or two such runs joined by &.
            string pattern = @"\""(?:\""(?<name>.*)\"")?\s*(?:\<(?<number>[*#0-9]*&[*#0-9]*|[*#0-9]*)\>)?";
            var r = Regex.Match(callerIdString, pattern);
            // When nothing matches, both groups give empty strings, not null.
            caller.Name = r.Groups["name"].Value;
            caller.Number = r.Groups["number"].Value;
            return caller;
        }

        /// <summary>
        /// Convert disposition into PhoneStatus enum.
        /// </summary>
        /// <param name="disposition"></param>
        /// <returns></returns>
        public virtual PhoneStatus GetPhoneStatus(string disposition)
        {
            if (string.IsNullOrWhiteSpace(disposition))
            {
                return PhoneStatus.Unknown;
            }
            // Lower-casing makes the match case-insensitive, so "ANSWERED" maps to Answered.
            // Unrecognised text, like blank input, gives Unknown.
            switch (disposition.ToLowerInvariant())
            {
                case "answered":
                    return PhoneStatus.Answered;
                case "noanswer":
                    return PhoneStatus.NoAnswer;
                case "busy":
                    return PhoneStatus.Busy;
                case "canceled":
                    return PhoneStatus.Canceled;
                default:
                    return PhoneStatus.Unknown;
            }
        }

        /// <summary>
        /// Strip the first matching dialing prefix from the destination.
        /// </summary>
        /// <param name="destination"></param>
        /// <param name="dialingPatterns"></param>
        /// <returns></returns>
        public string CleanPrefix(string destination, IList<DialingPattern> dialingPatterns)
        {
            if (dialingPatterns == null)
            {
                throw new ArgumentNullException("dialingPatterns");
            }

            if (destination == null)
            {
                return null;
            }
            // List order decides the result: only the first matching prefix is removed. With
            // prefix "1", the value 15551234 becomes 5551234, and no later prefix is tried.
            foreach (var pattern in dialingPatterns)
            {
                if (pattern != default(DialingPattern))
                {
                    // Blank prefixes are skipped, because StartsWith with an empty prefix would
                    // match every destination.
                    if (!string.IsNullOrWhiteSpace(pattern.Prefix) && destination.StartsWith(pattern.Prefix))
                    {
                        return destination.Substring(pattern.Prefix.Length);
                    }
                }
                
            }
            return destination;
        }
    }
}
