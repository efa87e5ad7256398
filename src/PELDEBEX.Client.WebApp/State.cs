/*
 * Serializable pair of a server URL and a request id, both stored as strings.
 */
using System;

namespace PELDEBEX.Client.WebApp
{
    [Serializable]
    public class State
    {
        public string ServerUrl { get; set; }

        public string RequestId { get; set; }
    }
}
