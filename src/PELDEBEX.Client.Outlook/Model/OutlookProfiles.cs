/*
 * Holds a list of profile names and the name of the default profile, both settable and serialized;
 * nothing checks that DefaultProfile appears in Profiles.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PELDEBEX.Client.Outlook.Model
{
    [Serializable]
    [DataContract]
    public class OutlookProfiles
    {
        private IList<string> eg;

        [DataMember]
        public IList<string> Profiles
        {
            get { return eg; }
            set { eg = value; }
        }

        private string eh;

        [DataMember]
        public string DefaultProfile
        {
            get { return eh; }
            set { eh = value; }
        }
        /// <summary>
        /// Both properties stay null until set.
        /// </summary>
        public OutlookProfiles()
        {
        }
    }
}
