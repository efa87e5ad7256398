using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Extension
{
    /// <summary>
    /// The extra fields of a Contact, stored under the object name "ContactExtension".
    /// </summary>
    [Serializable]
    [DataContract]
    public class ContactExtension : ObjectExtension
    {
        public ContactExtension() : base(nameof(ContactExtension))
        {
        }
    }

    /// <summary>
    /// Data access for the extra fields of Contact records.
    /// </summary>
    public interface IContactExtensionDao : IObjectExtensionDao<ContactExtension>
    {
    }

    /// <summary>
    /// The extra fields of a Project, stored under the object name "ProjectExtension".
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProjectExtension : ObjectExtension
    {
        public ProjectExtension() : base(nameof(ProjectExtension))
        {
        }
    }

    /// <summary>
    /// Data access for the extra fields of Project records.
    /// </summary>
    public interface IProjectExtensionDao : IObjectExtensionDao<ProjectExtension>
    {
    }

    /// <summary>
    /// The extra fields of a Company, stored under the object name "CompanyExtension".
    /// </summary>
    [Serializable]
    [DataContract]
    public class CompanyExtension : ObjectExtension
    {
        public CompanyExtension() : base(nameof(CompanyExtension))
        {
        }
    }

    /// <summary>
    /// Data access for the extra fields of Company records.
    /// </summary>
    public interface ICompanyExtensionDao : IObjectExtensionDao<CompanyExtension>
    {
    }

    /// <summary>
    /// The extra fields of a Opportunity, stored under the object name "OpportunityExtension".
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpportunityExtension : ObjectExtension
    {
        public OpportunityExtension() : base(nameof(OpportunityExtension))
        {
        }
    }

    /// <summary>
    /// Data access for the extra fields of Opportunity records.
    /// </summary>
    public interface IOpportunityExtensionDao : IObjectExtensionDao<OpportunityExtension>
    {
    }

    /// <summary>
    /// The extra fields of a Task, stored under the object name "TaskExtension".
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskExtension : ObjectExtension
    {
        public TaskExtension() : base(nameof(TaskExtension))
        {
        }
    }

    /// <summary>
    /// Data access for the extra fields of Task records.
    /// </summary>
    public interface ITaskExtensionDao : IObjectExtensionDao<TaskExtension>
    {
    }
}
