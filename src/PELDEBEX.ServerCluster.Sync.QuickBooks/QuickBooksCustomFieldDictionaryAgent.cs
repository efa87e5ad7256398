/*
 * Cloneable, serializable set of custom field values tied to an owner id and a CustomFieldRefType.
 * The string indexer gives null-tolerant access to the underlying dictionary.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [System.Serializable]
    [DataContract]
    public class QuickBooksCustomFieldDictionaryAgent : CloneableObject<QuickBooksCustomFieldDictionaryAgent>
    {
        public QuickBooksCustomFieldDictionaryAgent()
        {
            CustomFieldDictionary = new Dictionary<string, string>();
        }

        [DataMember]
        public string OwnerId { get; set; }
        [DataMember]
        public CustomFieldRefType RefType { get; set; }
        [DataMember]
        public IDictionary<string, string> CustomFieldDictionary { get; set; }

        /// <summary>
        /// The getter returns null both for a missing key and for a null dictionary, because
        /// TryGetValue leaves value at its default. The setter recreates the dictionary if the
        /// public setter left it null, then adds or overwrites the key.
        /// </summary>
        public string this[string key]
        {
            get
            {
                if (CustomFieldDictionary == null)
                {
                    return null;
                }

                CustomFieldDictionary.TryGetValue(key, out var value);
                return value;
            }
            set
            {
                if (CustomFieldDictionary == null)
                {
                    CustomFieldDictionary = new Dictionary<string, string>();
                }
                CustomFieldDictionary[key] = value;
            }
        }
    }
}
