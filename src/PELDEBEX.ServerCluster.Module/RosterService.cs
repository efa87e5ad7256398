/*
 * Loads and creates rosters on top of the generic entity service. The read methods add the ids of
 * principals the roster is shared with, taken from sharing rows tagged "Gathering.Roster". They
 * also attach candidate post addresses to each member, fetched in one batch for contacts and one
 * for companies. The two-argument Get does this only on request, and it reorders members every
 * time. CreateContactRoster saves an empty roster, runs the sharing steps, then passes the contact
 * ids on, reporting progress and checking cancellation between stages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using System.Threading;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Module
{
    public partial class RosterService : EntityService<Roster, RosterListView, RosterIndex>, IRosterService
    {
        private readonly ILogger _logger;
        private readonly IRosterMemberDao RosterMemberDao;
        private readonly IContactDao _contactDao;
        private readonly ICompanyDao _companyDao;
        private readonly IPropertyRelationDao PropertyRelationDao;
        private readonly IPostAddressDao PostAddressDao;
        private readonly IEntityRelationDao EntityRelationDao;
        private readonly IRosterToCategoryDao RosterToCategoryDao;
        private readonly IPrincipalSharingMapDao PrincipalSharingMapDao;
        private readonly IPrincipalObjectSharingDao PrincipalObjectSharingDao;

        /// <summary>
        /// The roster, index and query dependencies go to the base service; the remaining
        /// data-access objects are kept in fields for the member, address and sharing work below.
        /// </summary>
        public RosterService(IQueryService queryService, IRosterDao rosterDao, IRosterMemberDao rosterMemberDao, IIndexDao indexDao, IContactDao contactDao, ICompanyDao companyDao,
            IPropertyRelationDao propertyRelationDao, IPostAddressDao postAddressDao, IEntityRelationDao entityRelationDao, IRosterToCategoryDao rosterToCategoryDao,
            IPrincipalSharingMapDao principalSharingMapDao, IPrincipalObjectSharingDao principalObjectSharingDao)
            : base(rosterDao, indexDao, queryService)
        {
            // The declaring type of the running constructor is RosterService, so log entries are
            // categorised under this class.
            _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

            RosterMemberDao = rosterMemberDao;
            _contactDao = contactDao;
            _companyDao = companyDao;
            PropertyRelationDao = propertyRelationDao;
            PostAddressDao = postAddressDao;
            EntityRelationDao = entityRelationDao;
            RosterToCategoryDao = rosterToCategoryDao;
            PrincipalSharingMapDao = principalSharingMapDao;
            PrincipalObjectSharingDao = principalObjectSharingDao;
        }

        protected override System.Linq.Expressions.Expression<Func<Roster, RosterListView>> EntityToListView()
        {
            // This is an expression tree, not a delegate, so the projection can run inside the
            // query. SharedToUsers is not set here; GetListView fills it afterwards.
            return q => new RosterListView()
            {
                Id = q.Id,
                Version = q.Version,
                CreatedBy = q.CreatedBy,
                CreatedOn = q.CreatedOn,
                ModifiedBy = q.ModifiedBy,
                ModifiedOn = q.ModifiedOn,
                OwnerId = q.OwnerId,
                Name = q.Name
            };
        }

        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public override RosterListView GetListView(Guid id)
        {
            var result = base.GetListView(id);

            // Base returns null when no roster has this id; the sharing query is skipped and null
            // is passed through.
            if(result != null)
            {
                // Sharing rows are matched on both the roster id and the literal type string, so
                // rows for other entity types that share the Guid are ignored.
                result.SharedToUsers = PrincipalObjectSharingDao.GetQuery().Where(m => m.EntityId == id && m.EntityType == "Gathering.Roster").Select(m => m.PrincipalId).ToList();
            }
                
            return result;
        }

        public override Roster Get(Guid id)
        {
            var result = base.Get(id);

            if (result == null)
            {
                return null;
            }

            // Splitting member ids by type lets addresses be fetched with two batched calls
            // instead of one call per member.
            var contactIds = result.Members.Where(x => x.EntityType == EntityType.Contact).Select(x => x.EntityId).ToList();
            var companyIds = result.Members.Where(x => x.EntityType == EntityType.Company).Select(x => x.EntityId).ToList();

            ILookup<Guid, PostAddress> contactAddresses;
            using (new MeasureExecutionTime($"Building contact addresses for roster {result.Name}"))
            {
                contactAddresses = GetPostAddressCandidates(EntityType.Contact, contactIds);
            }

            ILookup<Guid, PostAddress> companyAddresses;
            using (new MeasureExecutionTime($"Building company addresses for roster {result.Name}"))
            {
                companyAddresses = GetPostAddressCandidates(EntityType.Company, companyIds);
            }

            foreach(var rosterMember in result.Members)
            {
                // An ILookup indexer returns an empty sequence for a missing key, so a member
                // without addresses gets an empty list rather than an exception. Any member that
                // is not a Contact is looked up in the company lookup.
                var addresses = rosterMember.EntityType == EntityType.Contact ? contactAddresses[rosterMember.EntityId].ToList() : companyAddresses[rosterMember.EntityId].ToList();
                
                rosterMember.CandidatePostAddresses = addresses;
            }

            // This override always loads sharing and addresses; the overload below makes both
            // optional.
            result.SharedToUsers = PrincipalObjectSharingDao.GetQuery().Where(m => m.EntityId == id && m.EntityType == "Gathering.Roster").Select(m => m.PrincipalId).ToList();
            
            return result;
        }

        /// <summary>
        /// Gets a Roster and optionally loads additional data (candidate post addresses for members and roster-level shares)
        /// </summary>
        /// <param name="id">Roster Id to retrieve</param>
        /// <param name="loadExtraFields">If true we load candidate post addresses for members and roster-level users</param>
        /// <returns>Loaded Roster or null</returns>
        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public Roster Get(Guid id, bool loadExtraFields)
        {
             _logger.LogDebug("Getting Roster {RosterId} with loadExtraFields", id);

            Roster result;
            using (new MeasureExecutionTime($"Get Roster {id}"))
            {
                result = base.Get(id);
            }

            if (result == null)
            {
                return null;
            }

            // When false, CandidatePostAddresses and SharedToUsers stay as base.Get returned them.
            if (loadExtraFields)
            {
                var contactIds = result.Members.Where(x => x.EntityType == EntityType.Contact).Select(x => x.EntityId).ToList();
                var companyIds = result.Members.Where(x => x.EntityType == EntityType.Company).Select(x => x.EntityId).ToList();

                ILookup<Guid, PostAddress> contactAddresses;
                using (new MeasureExecutionTime($"Building contact addresses for roster {result.Name}"))
                {
                    contactAddresses = GetPostAddressCandidates(EntityType.Contact, contactIds);
                }

                ILookup<Guid, PostAddress> companyAddresses;
                using (new MeasureExecutionTime($"Building company addresses for roster {result.Name}"))
                {
                    companyAddresses = GetPostAddressCandidates(EntityType.Company, companyIds);
                }

                foreach (var rosterMember in result.Members)
                {
                    var addresses = rosterMember.EntityType == EntityType.Contact ? contactAddresses[rosterMember.EntityId].ToList() : companyAddresses[rosterMember.EntityId].ToList();

                    rosterMember.CandidatePostAddresses = addresses;
                }

                result.SharedToUsers = PrincipalObjectSharingDao.GetQuery().Where(m => m.EntityId == id && m.EntityType == "Gathering.Roster").Select(m => m.PrincipalId).ToList();
            }

            // Right after this, members are sorted by the enum name as text, then by Guid text, in
            // both branches. For example, "Company" sorts before "Contact", so all company members
            // come first.
            _logger.LogDebug("Loaded Roster {RosterId}", id);

            // Sort members for a stable ordering
            result.Members = result.Members.OrderBy(m => m.EntityType.ToString()).ThenBy(m => m.EntityId.ToString()).ToList();

            return result;
        }

        // Creates a roster from contact ids
        [Spring.Transaction.Interceptor.Transaction(IsolationLevel.RepeatableRead)]
        public Roster CreateContactRoster(string name, IList<Guid> contactIds, IProgress<PELDEBEX.Utils.Common.AsyncRequestProgress> progress = null, CancellationToken token = default)
        {
            // Only null is rejected, and before anything is saved; an empty name is accepted.
            if (name == null) throw new ArgumentNullException(nameof(name));

            // Progress uses a 0 to 100 scale, starting at 0.
            progress?.Report(new PELDEBEX.Utils.Common.AsyncRequestProgress(PELDEBEX.Utils.Common.AsyncRequestStatus.Processing, 0, 100, "Creating roster"));

            // Checking here means a token that is already cancelled stops the call before any
            // roster is saved.
            if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();

            // DisplayName starts equal to Name.
            var roster = new Roster { Name = name, DisplayName = name };
            // The returned saved instance supplies the Id used by both sharing steps. Its
            // SharedToUsers is whatever Save returned, since nothing is assigned to it here.
            var savedRoster = m_objectDao.Save(roster);

            // Share roster with users
            ProcessSharedToUsers(savedRoster.Id, savedRoster.SharedToUsers);

            // Recreate sharing principal mapping for the roster
            RecreateSharing(savedRoster.Id, false);

            // A null or empty id list ends with progress 100 of 100. The roster, already saved and
            // shared, is returned without members.
            if (contactIds == null || contactIds.Count == 0)
            {
                progress?.Report(new PELDEBEX.Utils.Common.AsyncRequestProgress(PELDEBEX.Utils.Common.AsyncRequestStatus.Processing, 100, 100, "No members to add"));
                return savedRoster;
            }

            // Progress moves to 1 of 100 before the member work. That same value 1 is passed on as
            // the starting point below.
            progress?.Report(new PELDEBEX.Utils.Common.AsyncRequestProgress(PELDEBEX.Utils.Common.AsyncRequestStatus.Processing, 1, 100, "No members to add"));

            // A cancellation seen here throws after the save and the sharing steps have already
            // run in this transaction.
            if (token.IsCancellationRequested) token.ThrowIfCancellationRequested();

            // The saved roster, the unchanged id list, the starting progress value, the reporter
            // and the token all go to the member-adding step, and its result is returned.
            return CreateContactRosterSynchronously(savedRoster, contactIds, 1, progress, token);
        }
    }
}
