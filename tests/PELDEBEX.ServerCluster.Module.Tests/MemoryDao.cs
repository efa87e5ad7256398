using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module.Tests
{
    /// <summary>
    /// Rows kept in a list in place of the database, behind the DAOs the services are given.
    /// </summary>
    internal static class Memory
    {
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
        /// The service without its constructor, with the given fields set.
        /// </summary>
        internal static T Service<T>(params (string Field, object Value)[] fields)
        {
            var service = (T)FormatterServices.GetUninitializedObject(typeof(T));
            foreach (var (name, value) in fields)
            {
                var type = typeof(T);
                System.Reflection.FieldInfo field = null;
                while (field == null && type != null)
                {
                    field = type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                    type = type.BaseType;
                }
                field.SetValue(service, value);
            }
            return service;
        }
    }

    internal class MemoryTaskToContactDao : TaskToContactDao
    {
        public readonly List<TaskToContact> Rows = new List<TaskToContact>();
        public override IQueryable<TaskToContact> GetQuery() => Rows.AsQueryable();
        public override TaskToContact Save(TaskToContact obj) => Memory.Save(Rows, obj);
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
        public override IQueryable<Opportunity> GetQuery() => Rows.AsQueryable();
    }
}
