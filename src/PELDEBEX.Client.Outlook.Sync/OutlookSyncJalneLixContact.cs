/*
 * Wraps a ContactLong for sync, with three lists alongside it: company names as strings, and
 * company and category Guids.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncJalneLixContact : OutlookSyncJalneLixEntity<ContactLong>
    {
        private IList<string> newCompanies;
        private IList<Guid> existCompanies;
        private IList<Guid> categories;

        /// <summary>
        /// All three lists start empty rather than null, so callers can add to them without
        /// checking first.
        /// </summary>
        public OutlookSyncJalneLixContact()
        {
            NewCompanies = new List<string>();
            ExistCompanies = new List<Guid>();
            Categories = new List<Guid>();
        }

        public IList<string> NewCompanies { get => newCompanies; set => newCompanies = value; }
        public IList<Guid> ExistCompanies { get => existCompanies; set => existCompanies = value; }
        public IList<Guid> Categories { get => categories; set => categories = value; }
    }
}
