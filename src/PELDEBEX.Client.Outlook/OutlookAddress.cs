/*
 * Holds one postal address as up to four street lines plus city, region, zip and country, with a
 * label and a default flag.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.Client.Outlook
{
    [Serializable]
    [DataContract]
    public class OutlookAddress
    {
        [DataMember]
        public string Street1 { get; set; }

        [DataMember]
        public string Street2 { get; set; }

        [DataMember]
        public string Street3 { get; set; }

        [DataMember]
        public string Street4 { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string Zip { get; set; }

        [DataMember]
        public string Region { get; set; }

        /// <summary>
        /// Plain flag with no check here that only one address is marked default.
        /// </summary>
        [DataMember]
        public bool IsDefault { get; set; }
    }
}
