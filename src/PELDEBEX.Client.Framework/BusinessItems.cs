using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Business
{
    /// <summary>A user as the client's lists and pickers show it.</summary>
    public class UserItem
    {
        public UserItem(Guid id, string name, bool isEnabled, PELDEBEX.ServerCluster.Permission.Role role = null)
        {
            Role = role ?? new PELDEBEX.ServerCluster.Permission.Role();
            Id = id;
            Name = name;
            IsEnabled = isEnabled;
        }

        public Guid Id { get; }
        public string Name { get; }
        public bool IsEnabled { get; }
        public PELDEBEX.ServerCluster.Permission.Role Role { get; }
        public override string ToString() => Name;
    }

    /// <summary>A contact of the navigator.</summary>
    public class ContactItem : IEntityItem
    {
        public ContactItem(Guid id, string firstName, string lastName, string emailAddress = null)
        {
            EmailAddress = emailAddress;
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
        public override string ToString() => $"{FirstName} {LastName}".Trim();
    }

    /// <summary>A company of the navigator.</summary>
    public class CompanyItem : IEntityItem
    {
        public CompanyItem(Guid id, string companyName)
        {
            Entity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.Company, id);
            CompanyName = companyName;
        }

        public PELDEBEX.ServerCluster.Object.Entity Entity { get; }
        public Guid Id => Entity.Id;
        public EntityType EntityType => Entity.EntityType;
        public string Name => CompanyName;
        public string EmailAddress => null;
        public string CompanyName { get; }
        public override string ToString() => CompanyName;
    }
}

namespace PELDEBEX.Client.Framework.Business
{
    /// <summary>A project of the navigator.</summary>
    public class ProjectItem : IEntityItem
    {
        public ProjectItem(Guid id, string name)
        {
            Entity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.Project, id);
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
