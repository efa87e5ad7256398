using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Item relations read through the raw database access.
    /// </summary>
    public static class ItemRelationOps
    {
        /// <summary>
        /// The relations whose right side is the given item.
        /// </summary>
        public static IList<ItemRelation> LoadAll(Access access, ItemType itemType, Guid itemId)
        {
            var parameters = new Parameters();
            parameters.Add("@RightType", (int)itemType);
            parameters.Add("@RightId", itemId);
            return EntityDao<ItemRelation>.LoadAll(access, "SELECT * FROM ItemRelation WHERE RightType = @RightType AND RightId = @RightId", parameters);
        }

        /// <summary>
        /// The users the item is shared with.
        /// </summary>
        public static IList<Guid> LoadAllUserIds(Access access, ItemType itemType, Guid itemId)
        {
            return Client.SharingOps.SharedUsers(access, itemType.ToString(), itemId);
        }
    }

    /// <summary>
    /// Entity relations read through the raw database access.
    /// </summary>
    public static class EntityRelationOps
    {
        /// <summary>
        /// The entities on the other side of the entity's relations of the given type.
        /// </summary>
        public static IList<Object.Entity> LoadAllEntities(Access access, EntityType entityType, Guid entityId, EntityRelationType type)
        {
            var parameters = new Parameters();
            parameters.Add("@EntityType", (int)entityType);
            parameters.Add("@EntityId", entityId);
            parameters.Add("@Type", (int)type);
            access.Query("SELECT RightType, RightId FROM EntityRelation WHERE LeftType = @EntityType AND LeftId = @EntityId AND Type = @Type AND IsRemoved = 0"
                + " UNION SELECT LeftType, LeftId FROM EntityRelation WHERE RightType = @EntityType AND RightId = @EntityId AND Type = @Type AND IsRemoved = 0", parameters);
            var entities = new List<Object.Entity>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                    entities.Add(new Object.Entity((EntityType)Convert.ToInt32(reader[0]), reader.GetGuid(1)));
            }
            return entities;
        }
    }
}

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// System users read through the raw database access.
    /// </summary>
    public static class UserOps
    {
        /// <summary>
        /// The user's names, or null when no user has that id (or only a removed one, unless
        /// includeRemoved).
        /// </summary>
        public static SystemUser UserFromUserId(Access access, Guid userId, bool includeRemoved)
        {
            var parameters = new Parameters();
            parameters.Add("@Id", userId);
            access.Query("SELECT Id, FirstName, LastName FROM SystemUser WHERE Id = @Id" + (includeRemoved ? "" : " AND IsRemoved = 0"), parameters);
            using (var reader = access.Connection.ADOReader)
            {
                if (!reader.Read())
                    return null;
                return new SystemUser { Id = userId, FirstName = reader["FirstName"] as string, LastName = reader["LastName"] as string };
            }
        }

        /// <summary>
        /// The enabled users of the administrators' role, who see every item.
        /// </summary>
        public static IList<Guid> LoadAllAdminUserIds(Access access)
        {
            var parameters = new Parameters();
            parameters.Add("@RoleId", Object.Constants.AdminRolerId);
            return Entity.IndexUpdateOps.Ids(access, "SELECT Id FROM SystemUser WHERE RoleId = @RoleId AND IsEnabled = 1 AND IsRemoved = 0", parameters);
        }
    }
}

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Categories read through the raw database access.
    /// </summary>
    public static class CategoryOps
    {
        public static IList<Guid> LoadAllRequiredDeletedCategories(Access access) => IndexUpdateOps.Ids(access, "Category", DBIndexUpdateMethod.Delete);

        /// <summary>
        /// The categories whose index flag is the given method.
        /// </summary>
        public static IList<Category> LoadAllRequiredIndexCategories(Access access, DBIndexUpdateMethod method)
        {
            var parameters = new Parameters();
            parameters.Add("@IndexUpdate", (int)method);
            return Database.EntityDao<Category>.LoadAll(access, "SELECT * FROM Category WHERE IndexUpdate = @IndexUpdate", parameters);
        }

        public static void UpdateIndexField(Access access, Guid categoryId) => IndexUpdateOps.Ready(access, "Category", categoryId);
    }

    /// <summary>
    /// Projects read through the raw database access.
    /// </summary>
    public static class ProjectOps
    {
        public static IList<Guid> LoadAllRequiredIndexProjectIds(Access access, DBIndexUpdateMethod method) => IndexUpdateOps.Ids(access, "Project", method);

        public static IList<Guid> LoadAllRequiredDeletedProjects(Access access) => IndexUpdateOps.Ids(access, "Project", DBIndexUpdateMethod.Delete);

        public static void UpdateIndexFieldToReady(Access access, Guid projectId) => IndexUpdateOps.Ready(access, "Project", projectId);
    }

    /// <summary>
    /// Companies read through the raw database access.
    /// </summary>
    public static class CompanyOps
    {
        /// <summary>
        /// The company with its e-mail, phone and post addresses, or null when no company has that id.
        /// </summary>
        public static Client.CompanyLong Read(Access access, Guid companyId)
        {
            var company = Database.EntityDao<Company>.Read(access, companyId);
            if (company == null)
                return null;
            return new Client.CompanyLong
            {
                Company = company,
                EmailAddresses = ContactOps.Properties<Property.EmailAddress>(access, EntityType.Company, companyId, PropertyType.EmailAddress),
                PhoneNumbers = ContactOps.Properties<Property.PhoneNumber>(access, EntityType.Company, companyId, PropertyType.PhoneNumber),
                PostAddresses = ContactOps.Properties<Property.PostAddress>(access, EntityType.Company, companyId, PropertyType.PostAddress)
            };
        }

        /// <summary>
        /// The names of the contacts who work for the company.
        /// </summary>
        public static IList<string> ReadRelatedContactNames(Access access, Guid companyId)
        {
            var parameters = new Parameters();
            parameters.Add("@LeftType", (int)EntityType.Contact);
            parameters.Add("@RightType", (int)EntityType.Company);
            parameters.Add("@RightId", companyId);
            parameters.Add("@Type", (int)EntityRelationType.Business);
            return Database.EntityDao<Contact>.LoadAll(access, "SELECT c.* FROM Contact c INNER JOIN EntityRelation r ON r.LeftId = c.Id WHERE r.LeftType = @LeftType"
                + " AND r.RightType = @RightType AND r.RightId = @RightId AND r.Type = @Type AND r.IsRemoved = 0", parameters).Select(c => c.ToString()).ToList();
        }

        public static IList<Guid> LoadAllRequiredIndexCompanyIds(Access access, DBIndexUpdateMethod method) => IndexUpdateOps.Ids(access, "Company", method);

        public static void UpdateIndexField(Access access, Guid companyId) => IndexUpdateOps.Ready(access, "Company", companyId);

        /// <summary>
        /// The name of the first company the contact works for, or an empty string.
        /// </summary>
        public static string ReadCompanyNameFromContactId(Access access, Guid contactId)
        {
            return ContactOps.ReadRelatedCompanyNames(access, contactId).FirstOrDefault() ?? string.Empty;
        }
    }
}

namespace PELDEBEX.ServerCluster.Client
{
    /// <summary>
    /// The users an entity is shared with, from the sharing map that the permission service keeps.
    /// </summary>
    public static class SharingOps
    {
        public static IList<Guid> SharedUsers(Access access, string entityType, Guid entityId)
        {
            var parameters = new Parameters();
            parameters.Add("@EntityType", entityType);
            parameters.Add("@EntityId", entityId);
            return Entity.IndexUpdateOps.Ids(access, "SELECT UserId FROM PrincipalSharingMap WHERE EntityType = @EntityType AND EntityId = @EntityId AND IsRemoved = 0", parameters);
        }
    }

    /// <summary>
    /// Projects with their related entities, read through the raw database access.
    /// </summary>
    public static class ProjectOps
    {
        /// <summary>
        /// The project with the entities it is linked to as business and as member, or null when no project has that id.
        /// </summary>
        public static ProjectLong Read(Access access, Guid projectId)
        {
            var project = Database.EntityDao<Entity.Project>.Read(access, projectId);
            if (project == null)
                return null;
            return new ProjectLong
            {
                Project = project,
                BusinessEntities = Common.EntityRelationOps.LoadAllEntities(access, EntityType.Project, projectId, EntityRelationType.Business),
                MemberEntities = Common.EntityRelationOps.LoadAllEntities(access, EntityType.Project, projectId, EntityRelationType.Member)
            };
        }
    }

    public static class ContactSharingOps
    {
        public static IList<Guid> GetContactSharedUsers(Access access, Guid contactId) => SharingOps.SharedUsers(access, "Contact", contactId);
    }

    public static class CompanySharingOps
    {
        public static IList<Guid> GetCompanySharedUsers(Access access, Guid companyId) => SharingOps.SharedUsers(access, "Company", companyId);
    }

    public static class CategorySharingOps
    {
        public static IList<Guid> GetCategorySharedUsers(Access access, Guid categoryId) => SharingOps.SharedUsers(access, "Category", categoryId);
    }

    public static class ProjectSharingOps
    {
        public static IList<Guid> GetProjectSharedToUsers(Access access, Guid projectId) => SharingOps.SharedUsers(access, "Project", projectId);
    }
}

namespace PELDEBEX.ServerCluster.Index
{
    internal static class SearchWordExtensions
    {
        /// <summary>
        /// Splits each word so that every "other letter" (a CJK ideograph, kana, hangul…) stands
        /// alone, as the analyzer indexes them one by one; the runs between them stay whole.
        /// </summary>
        public static List<string> SplitWithOtherLetter(this IEnumerable<string> words)
        {
            var result = new List<string>();
            foreach (var word in words)
            {
                var run = new StringBuilder();
                foreach (var c in word)
                {
                    if (char.GetUnicodeCategory(c) != UnicodeCategory.OtherLetter)
                    {
                        run.Append(c);
                        continue;
                    }
                    if (run.Length > 0)
                        result.Add(run.ToString());
                    run.Clear();
                    result.Add(c.ToString());
                }
                if (run.Length > 0)
                    result.Add(run.ToString());
            }
            return result;
        }
    }
}

namespace PELDEBEX.ServerCluster.Database
{
    /// <summary>
    /// The client id that the server's own reads open their database access under (Connect doesn't read it).
    /// </summary>
    public static class ClusterOps
    {
        public const string Options = "Cluster";
    }
}

namespace PELDEBEX.ServerCluster.Calendar
{
    using PELDEBEX.Utils.Common;

    /// <summary>
    /// An appointment as the search index reads it, with its body file and participants (appointments store no
    /// attachment file, so BinaryFileDepotId stays empty).
    /// </summary>
    [Item]
    public class CalendarIndex
    {
        [Field("Id")] public Guid Id { get; set; }
        [Field("OwnerId")] public Guid OwnerId { get; set; }
        [Field("CalendarType")] public CalendarType CalendarType { get; set; }
        [Field("Subject")] public string Subject { get; set; }
        [Field("Location")] public string Location { get; set; }
        [Field("AllDay")] public bool AllDay { get; set; }
        [Field("StartTime")] public DateTime StartTime { get; set; }
        [Field("EndTime")] public DateTime EndTime { get; set; }
        [Field("CreatedOn")] public DateTime CreatedOn { get; set; }
        [Field("ModifiedOn")] public DateTime ModifiedOn { get; set; }
        [Field("Organizer")] public string Organizer { get; set; }
        [Field("MeetingStatus")] public MeetingStatus MeetingStatus { get; set; }
        [Field("VisualLabelId")] public Guid VisualLabelId { get; set; }
        [Field("CommentDepotId")] public Guid CommentDepotId { get; set; }
        [Field("CommentPath")] public string CommentPath { get; set; }
        public Guid BinaryFileDepotId { get; set; }
        public string BinaryFilePath { get; set; }
        public IList<Participant> Participants { get; } = new List<Participant>();
    }

    /// <summary>
    /// Appointments read through the raw database access; their index flag is the IndexStatus that the entity
    /// event listener sets on each update.
    /// </summary>
    public static class CalendarOps
    {
        /// <summary>
        /// The live appointments whose flag is the given method (matched by name), with their participants.
        /// </summary>
        public static IList<CalendarIndex> GetCalendarsForIndex(Access access, DBIndexUpdateMethod indexUpdate)
        {
            var parameters = new Parameters();
            parameters.Add("@IndexStatus", (int)indexUpdate.ToString().ParseEnum<Entity.IndexStatus>());
            var calendars = EntityDao.LoadAll<CalendarIndex>(access, "SELECT c.*, b.DepotId AS CommentDepotId, b.ObjectPath AS CommentPath FROM Calendar c"
                + " LEFT JOIN BinaryFile b ON b.Id = c.BodyBinaryFileId WHERE c.IndexStatus = @IndexStatus AND c.IsRemoved = 0", parameters);
            foreach (var calendar in calendars)
            {
                var calendarId = new Parameters();
                calendarId.Add("@CalendarId", calendar.Id);
                access.Query("SELECT Email, Name, Status FROM CalendarParticipant WHERE CalendarId = @CalendarId ORDER BY OrderIndex", calendarId);
                using (var reader = access.Connection.ADOReader)
                {
                    while (reader.Read())
                        calendar.Participants.Add(new Participant { Email = reader["Email"] as string, Name = reader["Name"] as string, Status = (ParticipantStatus)Convert.ToInt32(reader["Status"]) });
                }
            }
            return calendars;
        }

        public static IList<Guid> GetAllRequireIndexCalendarIds(Access access) => Entity.IndexUpdateOps.Ids(access, "SELECT Id FROM Calendar WHERE IsRemoved = 0", new Parameters());

        public static void UpdateIndexField(Access access, Guid calendarId)
        {
            var parameters = new Parameters();
            parameters.Add("@IndexStatus", (int)Entity.IndexStatus.Ready);
            parameters.Add("@Id", calendarId);
            access.Update("UPDATE Calendar SET IndexStatus = @IndexStatus WHERE Id = @Id", parameters);
        }
    }
}
