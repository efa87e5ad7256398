/*
 * Replaces the database with lists for the DAO subclasses the services are given. Each Memory DAO
 * overrides only what its tests reach: GetQuery runs LINQ over the list, while Save and Delete add
 * or remove rows. Memory.Create builds a service by matching its constructor parameters to these
 * DAOs by type. FixedClock pins time, so date-based results can be predicted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module.Tests
{
    /// <summary>
    /// Rows kept in a list in place of the database, behind the DAOs the services are given.
    /// </summary>
    internal static class Memory
    {
        /// <summary>
        /// Gives the row a new id only when it has none, so a preset id is kept; duplicates are
        /// added without a check.
        /// </summary>
        internal static T Save<T>(List<T> rows, T row) where T : ObjectBase
        {
            if (row.Id == Guid.Empty)
            {
                row.Id = Guid.NewGuid();
            }
            rows.Add(row);
            return row;
        }

        /// <summary>
        /// The class built through its constructor, each parameter given the first of the parts
        /// that fits it, or null.
        /// </summary>
        internal static T Create<T>(params object[] parts)
        {
            // Single throws if the type has no public constructor or more than one.
            var constructor = typeof(T).GetConstructors().Single();
            // A null part never fits a parameter. When two parts fit, the first listed wins, and
            // one part may fill several parameters.
            var arguments = constructor.GetParameters()
                .Select(p => parts.FirstOrDefault(part => p.ParameterType.IsInstanceOfType(part)))
                .ToArray();
            return (T)constructor.Invoke(arguments);
        }
    }

    internal class MemoryTaskToContactDao : TaskToContactDao
    {
        public readonly List<TaskToContact> Rows = new List<TaskToContact>();
        /// <summary>
        /// AsQueryable over the live list, so each query sees the rows as they are at that moment.
        /// </summary>
        public override IQueryable<TaskToContact> GetQuery() => Rows.AsQueryable();
        public override TaskToContact Save(TaskToContact obj) => Memory.Save(Rows, obj);
        /// <summary>
        /// List.Remove drops only the first row that Equals the one given.
        /// </summary>
        public override void Delete(TaskToContact obj) => Rows.Remove(obj);
    }

    internal class MemoryInvoiceToCompanyDao : InvoiceToCompanyDao
    {
        public readonly List<InvoiceToCompany> Rows = new List<InvoiceToCompany>();
        public override IQueryable<InvoiceToCompany> GetQuery() => Rows.AsQueryable();
        public override InvoiceToCompany Save(InvoiceToCompany obj) => Memory.Save(Rows, obj);
        public override void Delete(InvoiceToCompany obj) => Rows.Remove(obj);
    }

    internal class MemoryOpportunityDao : OpportunityDao
    {
        public readonly List<Opportunity> Rows = new List<Opportunity>();
        /// <summary>
        /// Only queries are overridden; saves and deletes are left to the base DAO.
        /// </summary>
        public override IQueryable<Opportunity> GetQuery() => Rows.AsQueryable();
    }
}

namespace PELDEBEX.ServerCluster.Module.Tests
{
    internal class MemoryInvoiceBaseDao : InvoiceBaseDao
    {
        public readonly System.Collections.Generic.List<InvoiceBase> Rows = new System.Collections.Generic.List<InvoiceBase>();
        public override System.Linq.IQueryable<InvoiceBase> GetQuery() => System.Linq.Queryable.AsQueryable(Rows);
    }

    internal class FixedClock : PELDEBEX.Utils.Common.IDateTime
    {
        /// <summary>
        /// The moment is fixed, so "today", "current month" and "past due" resolve the same on
        /// every run.
        /// </summary>
        public System.DateTime UtcNow => new System.DateTime(2026, 12, 15, 10, 0, 0, System.DateTimeKind.Utc);
        /// <summary>
        /// Now returns the UTC value unconverted.
        /// </summary>
        public System.DateTime Now => UtcNow;
        public System.DateTime UtcNowTrimed => UtcNow;
    }
}

namespace PELDEBEX.ServerCluster.Module.Tests
{
    internal class MemoryRosterToCategoryDao : RosterToCategoryDao
    {
        public readonly System.Collections.Generic.List<RosterToCategory> Rows = new System.Collections.Generic.List<RosterToCategory>();
        public override System.Linq.IQueryable<RosterToCategory> GetQuery() => System.Linq.Queryable.AsQueryable(Rows);
        public override RosterToCategory Save(RosterToCategory obj) => Memory.Save(Rows, obj);
        public override void Delete(RosterToCategory obj) => Rows.Remove(obj);
    }
}

namespace PELDEBEX.ServerCluster.Module.Tests
{
    internal class MemoryPhoneDao : PhoneDao
    {
        public readonly System.Collections.Generic.List<Phone> Rows = new System.Collections.Generic.List<Phone>();
        public override System.Linq.IQueryable<Phone> GetQuery() => System.Linq.Queryable.AsQueryable(Rows);
    }

    internal class MemoryPhoneAdditionDao : PhoneAdditionDao
    {
        public readonly System.Collections.Generic.List<PhoneAddition> Rows = new System.Collections.Generic.List<PhoneAddition>();
        public override System.Linq.IQueryable<PhoneAddition> GetQuery() => System.Linq.Queryable.AsQueryable(Rows);
    }
}

namespace PELDEBEX.ServerCluster.Module.Tests
{
    internal class MemoryGatheringDao : GatheringDao
    {
        public readonly System.Collections.Generic.List<Gathering> Rows = new System.Collections.Generic.List<Gathering>();
        /// <summary>
        /// Removes every row with the deleted gathering's id, matching by id rather than by
        /// reference.
        /// </summary>
        public override void Delete(Gathering obj) => Rows.RemoveAll(row => row.Id == obj.Id);
    }

    internal class MemoryGatheringAttendeeDao : GatheringAttendeeDao
    {
        /// <summary>
        /// No attendees and no object sharing rows exist, so steps that read them find nothing.
        /// </summary>
        public override System.Linq.IQueryable<GatheringAttendee> GetQuery() => System.Linq.Enumerable.Empty<GatheringAttendee>().AsQueryable();
    }

    internal class MemoryPrincipalObjectSharingDao : Permission.PrincipalObjectSharingDao
    {
        public override System.Linq.IQueryable<Permission.PrincipalObjectSharing> GetQuery() => System.Linq.Enumerable.Empty<Permission.PrincipalObjectSharing>().AsQueryable();
    }

    internal class MemoryPrincipalSharingMapDao : Permission.PrincipalSharingMapDao
    {
        public readonly System.Collections.Generic.List<Permission.PrincipalSharingMap> Rows = new System.Collections.Generic.List<Permission.PrincipalSharingMap>();
        public override System.Linq.IQueryable<Permission.PrincipalSharingMap> GetQuery() => System.Linq.Queryable.AsQueryable(Rows);
        public override Permission.PrincipalSharingMap Save(Permission.PrincipalSharingMap obj) => Memory.Save(Rows, obj);
        public override void Delete(Permission.PrincipalSharingMap obj) => Rows.Remove(obj);
    }
}
