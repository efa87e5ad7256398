/*
 * Static lookup from a key to a list of names: "Relationship" and "Resource" each map to a
 * one-item list holding "As2ManData".
 */
using System.Collections.Generic;

namespace KeyedLookups
{
    internal static class RelationTable
    {
        /// <summary>
        /// readonly fixes only the reference; any code in this assembly can still change the
        /// Dictionary and its Lists.
        /// </summary>
        public static readonly IDictionary<string, IList<string>> Relations =
            new Dictionary<string, IList<string>>
                {
                    {
                        "Relationship", new List<string>
                                            {
                                                "As2ManData",
                                            }
                        },
                    {
                        "Resource", new List<string>
                                        {
                                            "As2ManData"
                                        }
                        }
                };
    }
}
