/*
 * Builds search-index documents for rosters in batches of at most 100, reading only summary
 * columns through the roster DAO given to the generic base class. Each roster with a non-blank
 * permission string becomes an IndexInfo built from the roster field table. A roster whose
 * permission is blank is not indexed; its id is passed to UpdateIndexFields instead. Failures are
 * logged per roster and skipped.
 */
namespace PELDEBEX.ServerCluster.Index
{
    using System;
    using System.Linq;
    using Microsoft.Extensions.Logging;
    using PELDEBEX.ServerCluster.Database;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.MetaData;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.Utils.Common;
    using PELDEBEX.ServerCluster.Search;

    public class RosterIndexService: IndexService<IRosterDao, RosterIndex, RosterIndexHistory>
    {
        private static readonly ILogger logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IPermissionDao dao;
        private readonly IIndexFieldService rosterIndexFieldService;

        public RosterIndexService(IRosterDao rosterDao, IIndexDao indexDao, IIndexDao indexHistoryDao, IPermissionDao permissionDao,
            IIndexFieldService rosterIndexFieldService) : base(rosterDao, indexDao, indexHistoryDao)
        {
            this.dao = permissionDao;
            this.rosterIndexFieldService = rosterIndexFieldService;
        }

        protected override ResultType Type => ResultType.Roster;

        public override System.Collections.Generic.IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            // At most 100 matching rosters are returned by one call; any further matches are not
            // part of this result.
            var pagelimit = 100;
            // Converts the update method to an IndexStatus through its name, e.g.
            // DBIndexUpdateMethod.Update is parsed as the IndexStatus member named Update.
            var requireIndexStatus = indexUpdate.ToString().ParseEnum<IndexStatus>(false);
            // The projection is part of the query, so only these columns are fetched, and ToList
            // runs the query once before the loop.
            var qs = this.m_objectDao.GetQuery().Where(p => p.IndexStatus == requireIndexStatus)
                .Select(p => new RosterListView
                {
                    Id = p.Id,
                    Version = p.Version,
                    CreatedBy = p.CreatedBy,
                    CreatedOn = p.CreatedOn,
                    ModifiedBy = p.ModifiedBy,
                    ModifiedOn = p.ModifiedOn,
                    OwnerId = p.OwnerId,
                    Name = p.Name,
                })
                .Take(pagelimit).ToList();
            
            var allFieldInfos = this.rosterIndexFieldService.GetIndexFieldInfos();
            var infos = new System.Collections.Generic.List<IndexInfo>();

            foreach(var q in qs)
            {
                try
                {
                    // The permission string is computed per roster from its id and owner.
                    var permission = this.dao.GetPermission<Roster>(q.Id, q.OwnerId);
                    if(!string.IsNullOrWhiteSpace(permission))
                    {
                        var info = new IndexInfo();
                        var assetsString = this.GetRosterAssets(q);

                        info.Fields.Add(new IndexField(allFieldInfos[RosterIndexFields.ID], q.Id));
                        info.Fields.Add(new IndexField(allFieldInfos[RosterIndexFields.Name], q.Name));
                        info.Fields.Add(new IndexField(allFieldInfos[RosterIndexFields.NameForSort], q.Name?.ToLower()));
                        info.Fields.Add(new IndexField(allFieldInfos[RosterIndexFields.CreatedOn], q.CreatedOn));
                        info.Fields.Add(new IndexField(allFieldInfos[RosterIndexFields.ModifiedOn], q.ModifiedOn));
                        // The owner is stored as IndexUtils.QualifyUserId of the id, unlike the
                        // project index, which stores a user name.
                        info.Fields.Add(new IndexField(allFieldInfos[RosterIndexFields.Owner], IndexUtils.QualifyUserId(q.OwnerId)));
                        info.Fields.Add(new IndexField(allFieldInfos[RosterIndexFields.Permission], permission));
                        // The Keyword field receives the name and both timestamps from
                        // GetRosterAssets.
                        info.Fields.Add(new IndexField(allFieldInfos[RosterIndexFields.Keyword], assetsString));
                        infos.Add(info);
                    }
                    else
                    {
                        // A blank permission leaves the roster out of the result; only
                        // UpdateIndexFields is called for its id.
                        this.UpdateIndexFields(q.Id);
                    }
                }
                catch(Exception e)
                {
                    // An exception for one roster is logged and the loop moves on to the next.
                    logger.LogError(e, "Getting Roster info");
                }
            }

            return infos;
        }

        /// <summary>
        /// Returns three lines (name, creation time and modification time); both times use the
        /// invariant culture, so the text does not depend on the server's culture settings.
        /// </summary>
        private string GetRosterAssets(RosterListView e)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendLine(e.Name);
            builder.AppendLine(e.CreatedOn.ToString(System.Globalization.CultureInfo.InvariantCulture));
            builder.AppendLine(e.ModifiedOn.ToString(System.Globalization.CultureInfo.InvariantCulture));

            return builder.ToString();
        }
    }
}
