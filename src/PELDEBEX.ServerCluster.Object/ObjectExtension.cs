/*
 * Represents a record as a loose property bag in which Id, Version, Timestamp and IsRemoved are
 * stored as named entries of the Extension dictionary, each with a default when its entry is
 * missing. PropertyNames lists the remaining keys. The constructor either adopts a caller's
 * generic dictionary as is, or builds a case-insensitive one, seeds it with default Id, Version
 * and Timestamp, and fills it from the given non-generic dictionary.
 */
namespace PELDEBEX.ServerCluster.Object
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    public class ObjectExtension : IObjectExtension
    {
        public static readonly IList<string> BuiltInPropertyNames;

        static ObjectExtension()
        {
            BuiltInPropertyNames = new List<string>
            {
                "Id", "Version", "Timestamp", "EntityType"
            };
        }
        
        public ObjectExtension(string entityType, IDictionary extension = null)
        {
            EntityType = entityType;

            if (extension is IDictionary<string, object> dictionary)
            {
                // The caller's dictionary object itself is kept, with its own key comparer, and no
                // defaults are written into it.
                Extension = dictionary;
            }
            else
            {
                Extension = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                Id = Guid.Empty;
                Version = 0;
                Timestamp = DateTime.MinValue;
                
                if (extension != null)
                {
                    foreach (DictionaryEntry entry in extension)
                    {
                        // Copied entries can overwrite the seeded defaults, and every key must be
                        // a string or the cast throws.
                        Extension[(string)entry.Key] = entry.Value;
                    }
                }
            }
        }
        
        public string EntityType { get; private set; }

        /// <summary>
        /// Example: keys Id, Name and IsRemoved yield [Name, IsRemoved], since IsRemoved is not in
        /// the built-in list; this list match is case-sensitive.
        /// </summary>
        public IList<string> PropertyNames => Extension.Keys.Where(e => !BuiltInPropertyNames.Contains(e)).ToList();
        
        public IDictionary<string, object> Extension { get; private set; }

        public Guid Id
        {
            // The stored entry must be exactly a Guid; an entry of any other type makes the
            // unboxing cast throw instead of falling back to Guid.Empty.
            get => Extension.TryGetValue("Id", out var value) ? (Guid)value : Guid.Empty;
            set => Extension["Id"] = value;
        }

        public int Version
        {
            get => Extension.TryGetValue("Version", out var value) ? (int)value : 0;
            set => Extension["Version"] = value;
        }

        public DateTime Timestamp
        {
            get => Extension.TryGetValue("Timestamp", out var value) ? (DateTime)value : DateTime.MinValue;
            set => Extension["Timestamp"] = value;
        }

        public bool IsRemoved
        {
            get => Extension.TryGetValue("IsRemoved", out var value) && (bool)value;
            set => Extension["IsRemoved"] = value;
        }
    }
}
