/*
 * Keeps a roster member's company name and postal addresses in step with current data. A contact's
 * company comes from a non-removed company that is linked to the contact by a non-removed Member
 * relation, with the company on the left and the contact on the right. GetCompanyNames resolves
 * many contacts in one query, and SetCompanyName applies the result to one member.
 * CheckCompanyName, CheckPostAddresses and CheckCompanyNameAndPostAddress only compare and never
 * modify the member. Two addresses match when both their Label and ToString() are equal.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public partial class RosterService : EntityService<Roster, RosterListView, RosterIndex>, IRosterService
    {
        /// <summary>
        /// Builds a map from contact id to company name, and contacts with no matching relation are
        /// left out. If a contact has several matching companies, the first name in the query
        /// result is kept, and the query sets no ordering.
        /// </summary>
        private IDictionary<Guid, string> GetCompanyNames(IList<Guid> contactIds)
        {
            var result = new Dictionary<Guid, string>();

            var entityRelations = EntityRelationDao.GetQuery();
            var query = from er in entityRelations
                        join c in _companyDao.GetQuery() on er.LeftId equals c.Id
                        where (int)er.LeftType == (int)EntityType.Company &&
                            !er.IsRemoved &&
                            !c.IsRemoved &&
                            (int)er.RightType == (int)EntityType.Contact &&
                            contactIds.Contains(er.RightId) &&
                            (int)er.Type == (int)EntityRelationType.Member // 只取工作单位
                        select new
                        {
                            ContactId = er.RightId,
                            CompanyName = c.Name
                        };

            // ToList runs the query first, so the grouping into a lookup happens in memory.
            foreach (var pair in query.ToList().ToLookup(p => p.ContactId, p => p.CompanyName))
            {
                result[pair.Key] = pair.First();
            }

            return result;
        }

        /// <summary>
        /// A contact missing from dict leaves companyName null, so the member's name is set to
        /// null. Returns true only when the value changed.
        /// </summary>
        private bool SetCompanyName(RosterMember v, IDictionary<Guid, string> dict)
        {
            var contactId = v.EntityId;
            string companyName;
            dict.TryGetValue(contactId, out companyName);
            if (!v.CompanyName.EqualsInvariant(companyName))
            {
                v.CompanyName = companyName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same filter as GetCompanyNames for a single contact. Returns true when the
        /// stored name differs, meaning an update is needed, and v is left unchanged.
        /// </summary>
        private bool CheckCompanyName(RosterMember v)
        {
            var contactId = v.EntityId;
            var entityRelations = EntityRelationDao.GetQuery();
            var query = from er in entityRelations
                        join c in _companyDao.GetQuery() on er.LeftId equals c.Id
                        where (int)er.LeftType == (int)EntityType.Company &&
                            !er.IsRemoved &&
                            !c.IsRemoved &&
                            (int)er.RightType == (int)EntityType.Contact &&
                            contactId == er.RightId &&
                            (int)er.Type == (int)EntityRelationType.Member // 只取工作单位
                        select c.Name;

            string companyName = query.FirstOrDefault();

            if (!v.CompanyName.EqualsInvariant(companyName))
            {
                return true;
            }
            return false;
        }

        private void UpdatePostAddresses(RosterMember v)
        {
            // 1. 优先确保 MembersPostAddresses ，并根据 v.PostAddresses 调整 v.PostAddresses 顺序
            var topNPostAddresses = new List<PostAddress>();
            // Each matched candidate is removed from this working copy so it cannot match twice.
            // For example, two identical addresses against one candidate keep only the first.
            var tempPostAddresses = v.CandidatePostAddresses.ToList();
            foreach (var pa in v.PostAddresses)
            {
                for (int i = 0; i < tempPostAddresses.Count; ++i)
                {
                    if (pa.Label == tempPostAddresses[i].Label &&
                        pa.ToString() == tempPostAddresses[i].ToString())
                    {
                        topNPostAddresses.Add(pa);
                        tempPostAddresses.RemoveAt(i);
                        break;
                    }
                }
            }

            // The list is rebuilt from the kept entries in their existing order, so any address
            // without a matching candidate is dropped.
            v.PostAddresses.Clear();
            foreach (var postAddress in topNPostAddresses)
            {
                v.PostAddresses.Add(postAddress);
            }

            // 2. 如果 PostAddresses 不存在，则拿 公司的默认的 MembersPostAddresses 作为默认联系地址
            if (v.PostAddresses.Count == 0)
            {
                // More than one candidate marked IsDefault makes SingleOrDefault throw. No default
                // leaves the list empty.
                var defaultAddress = v.CandidatePostAddresses.SingleOrDefault(s => s.IsDefault == true);
                // The address is added through ClonePostAddress rather than as the candidate
                // instance itself.
                if (defaultAddress != null)
                    v.PostAddresses.Add(ClonePostAddress(defaultAddress));
            }
        }

        /// <summary>
        /// Returns true when each address in PostAddresses matches its own distinct candidate.
        /// Leftover candidates do not make the result false.
        /// </summary>
        private bool CheckPostAddresses(RosterMember v)
        {
            // An empty list fails when there are candidates, for example 0 against 2. An empty
            // list with no candidates falls through to return true.
            if (v.PostAddresses.Count == 0 && v.PostAddresses.Count != v.CandidatePostAddresses.Count)
            {
                return false;
            }

            var tempPostAddresses = v.CandidatePostAddresses.ToList();
            foreach (PostAddress postAddress in v.PostAddresses)
            {
                bool found = false;

                for (int i = 0; i < tempPostAddresses.Count; ++i)
                {
                    if (tempPostAddresses[i].Label == postAddress.Label &&
                        tempPostAddresses[i].ToString() == postAddress.ToString())
                    {
                        tempPostAddresses.RemoveAt(i);
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The logic is inverse to CheckCompanyName: this returns true when the member already
        /// matches. The name is compared with != here, not EqualsInvariant.
        /// </summary>
        private bool CheckCompanyNameAndPostAddress(RosterMember v, string companyName)
        {
            if (v.CompanyName != companyName)
                return false;

            // This is the same empty-list rule and subset check as in CheckPostAddresses.
            if (v.PostAddresses.Count == 0 && v.PostAddresses.Count != v.CandidatePostAddresses.Count)
            {
                return false;
            }

            var tempPostAddresses = v.CandidatePostAddresses.ToList();
            foreach (PostAddress postAddress in v.PostAddresses)
            {
                bool found = false;

                for (int i = 0; i < tempPostAddresses.Count; ++i)
                {
                    if (tempPostAddresses[i].Label == postAddress.Label &&
                        tempPostAddresses[i].ToString() == postAddress.ToString())
                    {
                        tempPostAddresses.RemoveAt(i);
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
