/*
 * Adds contacts or companies as members of a roster, and creates a new roster that can be seeded
 * with companies. The public entry points check their arguments, load the roster, evict it from
 * the session and pass it to an overload. Each overload drops IDs that are already members of the
 * same kind and prefetches postal addresses (and, for contacts, company names) in groups from
 * Split(2000). It then builds members from entity queries, gives each one a copy of its default
 * address plus the full candidate list, and saves it through RosterMemberDao while appending it to
 * roster.Members. Progress is reported on a 0–100 scale, each overload starting from the offset it
 * is given, and the token is checked between stages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Param;
using NHibernate.SqlCommand;
using NHibernate.Transform;
using System.Data;

using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;
using Spring.Data.NHibernate.Generic;
using NHibernate.Hql.Ast;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public partial class RosterService : EntityService<Roster, RosterListView, RosterIndex>, IRosterService
    {
        #region Add Entity to Roster

        /// <summary>
        /// 添加联系人到通讯录
        /// </summary>
        /// <param name="rosterId"></param>
        /// <param name="contactIds"></param>
        /// <returns></returns>
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public Roster AddContactToRoster(Guid rosterId, IList<Guid> contactIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            // An empty Guid is reported as out of range rather than null, using the same resource
            // message as an empty ID list.
            if (rosterId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(rosterId), Resources.Common.ParameterNullOrEmpty);
            }
            if (contactIds == null)
            {
                throw new ArgumentNullException(nameof(contactIds));
            }
            if (contactIds.Count == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(contactIds), Resources.Common.ParameterNullOrEmpty);
            }

            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 0, 100, "正在初始化数据......"));
            if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();

            Roster roster = Get(rosterId, true);
            if (roster == null)
            {
                throw new ArgumentOutOfRangeException(nameof(rosterId), String.Format("ID为{0}的通讯录不存在", rosterId));
            }
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 10, 100, "正在缓存通讯录信息......"));
            if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();

            // The loaded roster is taken out of the session. Members are then saved separately
            // through RosterMemberDao and only added to the in-memory collection, so that the roster's
            // own state is not flushed along with them.
            m_objectDao.Evict(roster);    //清除Session


            // Passes 11 as the base progress because this method has already reported up to 10.
            return AddContactToRoster(roster, contactIds, 11, progress, token);
        }

        /// <summary>
        /// 添加联系人到通讯录
        /// </summary>
        /// <param name="roster"></param>
        /// <param name="collection"></param>
        /// <returns></returns>
        private Roster AddContactToRoster(Roster roster, IList<Guid> collection, int baseProgress = 0, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            // Except yields distinct IDs that are not yet contact members, so duplicates in the
            // input collapse. A company member with the same EntityId does not block the ID.
            // Example: input {A, B, B, C} with existing contact member B gives {A, C}.
            IList<Guid> addedContactIds = collection.Except(roster.Members.Where(m => m is RosterContactMember).Select(m => m.EntityId)).ToList();
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, baseProgress + 0, 100, "正在缓存地址簿信息......"));
            // Lookup keyed by contact ID and read at the address step below; an ID with no
            // addresses yields an empty sequence there.
            ILookup<Guid, PostAddress> postAddressLookup = FetchPostAddress(EntityType.Contact, addedContactIds);
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, baseProgress + 9, 100, "正在缓存地址簿地址信息......"));
            if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();

            //查询联系人的单位信息
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, baseProgress + 10, 100, "正在缓存地址簿单位信息......"));
            IDictionary<Guid, string> companyDict = new Dictionary<Guid, string>();
            // Company names are fetched for each group from Split(2000) and merged into a single
            // dictionary.
            foreach (var ids in addedContactIds.Split(2000))
            {
                var companyPersonMap = GetCompanyNames(ids);
                foreach (var kv in companyPersonMap)
                {
                    // The indexer overwrites rather than throwing, so a key returned by more than
                    // one group keeps the last value.
                    companyDict[kv.Key] = kv.Value;
                }
            }
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, baseProgress + 19, 100, "正在设置地址簿成员......"));
            if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();


            List<RosterContactMember> members = new List<RosterContactMember>();
            // Each group becomes its own Contains query. IDs with no matching contact produce no
            // member, so members can be shorter than addedContactIds.
            foreach (var currentContactIds in addedContactIds.Split(2000))
            {
                // AddRange enumerates the query at once, so each group's query runs inside this
                // loop.
                members.AddRange(
                    _contactDao.GetQuery()
                        .Where(contact => currentContactIds.Contains(contact.Id))
                        .Select(contact => new RosterContactMember
                        {
                            RosterId = roster.Id,                    //通讯录
                            Title = contact.Prefix,                  //标题永远等于联系人的称呼（例如：马先生）
                            FirstName = contact.FirstName,
                            LastName = contact.LastName,
                            MiddleName = contact.MiddleName,
                            EntityId = contact.Id                    //联系人
                        }));

            }

            int i = 0;
            foreach (var member in members)
            {
                // Progress runs from base+20 toward 100 across the members. With base 11, 100
                // added IDs and i = 50, it is 31 + 69*50/100 = 31 + 34 = 65 (integer division).
                // The divisor is the ID count, not the member count, so it can stop short of 100
                // when some IDs matched nothing.
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, baseProgress + 20 + (100 - baseProgress - 20) * i++ / addedContactIds.Count, 100, "正在设置地址簿成员地址信息......"));
                if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();

                List<PostAddress> postAddress = postAddressLookup[member.EntityId].ToList();
                // Prefers an address flagged IsDefault and otherwise falls back to the first one.
                // With no addresses, the member gets no postal address.
                PostAddress defaultAddress = postAddress.FirstOrDefault(x => x.IsDefault) ?? postAddress.FirstOrDefault();
                if (defaultAddress != null)
                {
                    // The member receives a copy of the chosen address, while the uncopied list
                    // becomes its candidates.
                    var address = CopyPostAddress(defaultAddress);
                    member.PostAddresses.Add(address);
                }
                //地址簿
                member.CandidatePostAddresses = postAddress;
                //单位
                companyDict.TryGetValue(member.EntityId, out string entityCompanyName);
                // Contacts without a company entry get a null CompanyName.
                member.CompanyName = entityCompanyName;
                // Each member is saved on its own. Because the roster was evicted, adding it to
                // roster.Members only keeps the returned object in step with what was saved.
                RosterMemberDao.Save(member);
                roster.Members.Add(member);
            }
            // The final report is 100 whether or not every ID produced a member.
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 100, 100, "设置地址簿成员成功"));
            return roster;
        }
        #endregion

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public Roster CreateCompanyRoster(string name, IList<Guid> companyIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            // Only the name is required; a null or empty companyIds is accepted here, unlike in
            // AddCompanyToRoster.
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 0, 100, "创建通讯录......"));
            if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();

            Roster roster = new Roster
            {
                Name = name,
                DisplayName = name
            };
            // The reference returned by Save replaces the local one, and its Id is used from here
            // on.
            roster = m_objectDao.Save(roster);

            // With no companies, the saved roster is returned without the notification and sharing
            // calls below.
            if (companyIds == null || companyIds.Count == 0)
            {
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 100, 100, "成功创建通讯录"));
                return roster;
            }

            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 1, 100, "成功创建通讯录"));
            if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();
            // The notification and sharing are redone for the new roster before any members exist.
            ResendNotification2SharedToUser(roster.Id, roster.SharedToUsers);   //重新发送新建通知给被分发到用户
            RecreateSharing(roster.Id, false);

            // Base progress 1 matches the last report. This roster is passed on directly, without
            // the Get and Evict done by the public AddCompanyToRoster.
            return AddCompanyToRoster(roster, companyIds, 1, progress, token);
        }

        /// <summary>
        /// 添加单位到通讯录
        /// </summary>
        /// <param name="rosterId"></param>
        /// <param name="companyIds"></param>
        /// <returns></returns>
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public Roster AddCompanyToRoster(Guid rosterId, IList<Guid> companyIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            if (rosterId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(rosterId), Resources.Common.ParameterNullOrEmpty);
            }
            if (companyIds == null)
            {
                throw new ArgumentNullException(nameof(companyIds));
            }
            if (companyIds.Count == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(companyIds), Resources.Common.ParameterNullOrEmpty);
            }

            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 0, 100, "正在初始化数据......"));
            if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();

            Roster roster = Get(rosterId, true);
            if (roster == null)
            {
                throw new ArgumentOutOfRangeException(nameof(rosterId), String.Format("ID为{0}的通讯录不存在", rosterId));
            }
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 10, 100, "正在缓存通讯录信息......"));
            if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();

            // Evicted so that members saved through RosterMemberDao and added to the in-memory
            // collection do not flush the roster's own state.
            m_objectDao.Evict(roster);    //清除Session


            // Base 11 follows the report at 10.
            return AddCompanyToRoster(roster, companyIds, 11, progress, token);
        }

        internal Roster AddCompanyToRoster(Roster roster, IList<Guid> collection, int baseProgress = 0, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            // Same rule as for contacts, but existing RosterCompanyMember entries are what filter
            // the IDs.
            IList<Guid> addedCompanyIds = collection.Except(roster.Members.Where(m => m is RosterCompanyMember).Select(m => m.EntityId)).ToList();
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, baseProgress + 0, 100, "正在缓存地址簿信息......"));
            ILookup<Guid, PostAddress> entityPostAddress = FetchPostAddress(EntityType.Company, addedCompanyIds);
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, baseProgress + 9, 100, "正在缓存地址簿地址信息......"));
            if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();

            List<RosterCompanyMember> members = new List<RosterCompanyMember>();
            // The company query is built once and narrowed per group by Contains; company IDs with
            // no matching company add no member.
            var companies = _companyDao.GetQuery();
            foreach (var currentCompanyIds in addedCompanyIds.Split(2000))
            {
                members.AddRange(
                   companies.Where(company => currentCompanyIds.Contains(company.Id))
                       .Select(company => new RosterCompanyMember
                       {
                           RosterId = roster.Id,                    //通讯录
                           CompanyName = company.Name,              //单位名称
                           CompanyDisplayName = company.Name,       //单位显示名称
                           EntityId = company.Id
                       }));
            }

            int i = 0;
            foreach (var member in members)
            {

                // Progress goes from base+10 to near 100 over the members, here divided by the
                // actual member count. From CreateCompanyRoster (base 1) with 4 members, i = 2
                // gives 11 + 89*2/4 = 11 + 44 = 55.
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, baseProgress + 10 + (100 - baseProgress - 10) * i++ / members.Count(), 100, "正在设置地址簿成员地址信息......"));
                if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();

                // Address handling matches the contact path. No separate company-name lookup is
                // needed because CompanyName comes straight from the company query.
                List<PostAddress> postAddress = entityPostAddress[member.EntityId].ToList();
                PostAddress defaultAddress = postAddress.FirstOrDefault(x => x.IsDefault) ?? postAddress.FirstOrDefault();
                if (defaultAddress != null)
                    member.PostAddresses.Add(CopyPostAddress(defaultAddress));
                member.CandidatePostAddresses = postAddress;
                RosterMemberDao.Save(member);
                roster.Members.Add(member);
            }
            // Reports completion at 100 after all members are saved.
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 100, 100, "设置地址簿成员成功"));

            return roster;
        }
    }
}
