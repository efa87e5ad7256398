// Stand-in for Spring.NET's application context and object factory contracts (Spring.Core:
// Spring.Context, Spring.Objects.Factory): only the members the project calls.
using System;
using System.Collections.Generic;

namespace Spring.Objects.Factory
{
    public interface IObjectFactory
    {
        object GetObject(string name);

        T GetObject<T>(string name);

        /// <summary>The one object assignable to T; fails when there is none or more than one.</summary>
        T GetObject<T>();
    }

    public interface IListableObjectFactory : IObjectFactory
    {
        /// <summary>Every object assignable to the type, keyed by its object name, in definition order.</summary>
        IDictionary<string, object> GetObjectsOfType(Type type);

        IDictionary<string, T> GetObjects<T>();
    }

    /// <summary>An object whose definition hands out the product of <see cref="GetObject"/> instead of itself.</summary>
    public interface IFactoryObject
    {
        object GetObject();

        Type ObjectType { get; }
    }
}

namespace Spring.Context
{
    using Spring.Objects.Factory;

    public interface IApplicationContext : IListableObjectFactory
    {
    }

    /// <summary>An object told the context that created it.</summary>
    public interface IApplicationContextAware
    {
        IApplicationContext ApplicationContext { set; }
    }
}
