// Stand-in for Spring.NET's data-access exceptions (Spring.Data: Spring.Dao) and stereotype
// attributes (Spring.Core: Spring.Stereotype): only the members the project calls.
using System;

namespace Spring.Dao
{
    public abstract class DataAccessException : Exception
    {
        protected DataAccessException(string message) : base(message)
        {
        }
    }

    /// <summary>A write or call that the data-access layer does not allow, such as a write in a read-only transaction.</summary>
    public class InvalidDataAccessApiUsageException : DataAccessException
    {
        public InvalidDataAccessApiUsageException(string message) : base(message)
        {
        }
    }

    /// <summary>An object that was asked for by name or id and is not there.</summary>
    public class ObjectRetrievalFailureException : DataAccessException
    {
        public ObjectRetrievalFailureException(string message) : base(message)
        {
        }

        public ObjectRetrievalFailureException(string persistentClassName, object identifier)
            : base("Object of class [" + persistentClassName + "] with identifier [" + identifier + "]: not found")
        {
        }
    }
}

namespace Spring.Stereotype
{
    /// <summary>Marks a class as a service of the application's object graph.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute
    {
    }

    /// <summary>Marks a class as a data-access object of the application's object graph.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RepositoryAttribute : Attribute
    {
    }
}
