using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>A user as the pickers show it: id and name.</summary>
    public class UserView
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public override string ToString() => Name;
    }

    /// <summary>A named group of users, by id.</summary>
    public class UserGroup
    {
        public string Name { get; set; }

        public IList<Guid> UserIds { get; set; } = new List<Guid>();
    }
}
