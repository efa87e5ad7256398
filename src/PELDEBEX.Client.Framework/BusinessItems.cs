/*
 * Gives the navigator and pickers one item type each for users, contacts, companies, projects and
 * categories, all sharing the same entity-item shape. Each item except UserItem builds its Entity
 * once in the constructor and reads Id and EntityType back from it. UserItem instead stores its Id
 * and builds a new Entity on each read. Name and ToString give the text shown for an item.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Business
{
    /// <summary>A user as the client's lists and pickers show it.</summary>
    public class UserItem : EntityItemBase, IEntityItem
    {
        public UserItem(Guid id, string name, bool isEnabled, PELDEBEX.ServerCluster.Permission.Role role = null)
        {
            // Role is never null: when no role is passed, a newly constructed Role takes its
            // place.
            Role = role ?? new PELDEBEX.ServerCluster.Permission.Role();
            Id = id;
            Name = name;
            IsEnabled = isEnabled;
        }

        public Guid Id { get; }
        public string Name { get; }
        public bool IsEnabled { get; }
        public PELDEBEX.ServerCluster.Permission.Role Role { get; }
        /// <summary>
        /// A new Entity object is made on every read rather than being stored.
        /// </summary>
        public PELDEBEX.ServerCluster.Object.Entity Entity => new PELDEBEX.ServerCluster.Object.Entity(EntityType.User, Id);
        public EntityType EntityType => EntityType.User;
        public string EmailAddress => null;
        public override string ToString() => Name;
    }

    /// <summary>A contact of the navigator.</summary>
    public class ContactItem : EntityItemBase, IEntityItem
    {
        public ContactItem(Guid id, string firstName, string lastName, string emailAddress = null)
        {
            EmailAddress = emailAddress;
            // The id lives only inside Entity, so Id and EntityType are always read from it and
            // cannot disagree with it.
            Entity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.Contact, id);
            FirstName = firstName;
            LastName = lastName;
        }

        public PELDEBEX.ServerCluster.Object.Entity Entity { get; }
        public Guid Id => Entity.Id;
        public EntityType EntityType => Entity.EntityType;
        public string Name => ToString();
        public string EmailAddress { get; }
        public string FirstName { get; }
        public string LastName { get; }
        /// <summary>The contact's mobile number, which a bulk text's Mobile tag reads by name (empty until set).</summary>
        public string Mobile { get; set; }
        /// <summary>
        /// Interpolation turns a null part into empty text, and Trim drops the leftover space. For
        /// example ("Ann", null) gives "Ann " and then "Ann", and (null, null) gives "".
        /// </summary>
        public override string ToString() => $"{FirstName} {LastName}".Trim();
    }

    /// <summary>A company of the navigator.</summary>
    public class CompanyItem : EntityItemBase, IEntityItem
    {
        public CompanyItem(Guid id, string companyName)
        {
            Entity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.Company, id);
            CompanyName = companyName;
        }

        public PELDEBEX.ServerCluster.Object.Entity Entity { get; }
        public Guid Id => Entity.Id;
        public EntityType EntityType => Entity.EntityType;
        /// <summary>
        /// Name and ToString both return CompanyName.
        /// </summary>
        public string Name => CompanyName;
        public string EmailAddress => null;
        public string CompanyName { get; }
        public Guid OwnerId { get; set; }
        /// <summary>
        /// Until they are set, these properties keep their type defaults: false, DateTime.MinValue
        /// and 0, with Guid.Empty for OwnerId.
        /// </summary>
        public bool IsPurchased { get; set; }
        public DateTime LastActivityTime { get; set; }
        public decimal Priority { get; set; }
        public override string ToString() => CompanyName;
    }
}

namespace PELDEBEX.Client.Framework.Business
{
    /// <summary>A project of the navigator.</summary>
    public class ProjectItem : EntityItemBase, IEntityItem
    {
        public ProjectItem(Guid id, string name)
        {
            // This uses the same pattern as ContactItem: Id and EntityType come from the stored
            // Entity.
            Entity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.Project, id);
            Name = name;
        }

        public PELDEBEX.ServerCluster.Object.Entity Entity { get; }
        public Guid Id => Entity.Id;
        public EntityType EntityType => Entity.EntityType;
        public string Name { get; }
        public string EmailAddress => null;
        public Guid OwnerId { get; set; }
        public bool AllowEditAll { get; set; }
        /// <summary>
        /// The default is 0, meaning no panel flag is set until a value is assigned.
        /// </summary>
        public ProjectAllowItemPanelsFlag AllowItemPanels { get; set; }
        public bool ShareItems { get; set; }
        public override string ToString() => Name;
    }

    /// <summary>The item panels that a project lets others than its owner use (the server's ItemPanel flags).</summary>
    [Flags]
    public enum ProjectAllowItemPanelsFlag
    {
        CompanyEmail = 1,
        CompanyMeeting = 2,
        CompanyImage = 4,
        CompanyNote = 8,
        CompanyTask = 16,
        /// <summary>
        /// The values are single bits and combine with OR. For example, CompanyEmail | CompanyNote
        /// is 9, and HasFlag(CompanyNote) on that value is true.
        /// </summary>
        CombinedSales = 64
    }

    /// <summary>A category of the navigator.</summary>
    public class CategoryItem : EntityItemBase, IEntityItem
    {
        public CategoryItem(Guid id, string name)
        {
            // As with the other items, the category's id is kept only in Entity.
            Entity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.Category, id);
            Name = name;
        }

        public PELDEBEX.ServerCluster.Object.Entity Entity { get; }
        public Guid Id => Entity.Id;
        public EntityType EntityType => Entity.EntityType;
        public string Name { get; }
        public string EmailAddress => null;
        public override string ToString() => Name;
    }
}
