/*
 * Holds a labelled phone number.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.Client.Outlook
{
    [Serializable]
    [DataContract]
    public class OutlookPhone
    {
        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Returns only PhoneNumber, dropping Label, and null when the number is unset.
        /// </summary>
        public override string ToString()
        {
            return PhoneNumber;
        }
    }
}
