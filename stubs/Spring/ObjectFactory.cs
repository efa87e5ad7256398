// Stand-in for Spring.NET's object factory (Spring.Core: Spring.Objects.Factory.Support): makes
// the objects of the definitions, singletons once, wiring constructor arguments and properties by
// reference, by value or by type (autowire), telling IApplicationContextAware objects their
// context and running init methods. Internal to this stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Spring.Collections;
using Spring.Context;
using Spring.Expressions;
using Spring.Objects.Factory.Config;

namespace Spring.Objects.Factory.Support
{
    /// <summary>
    /// Keeps definitions by name and alias and makes objects on request under one lock, caching
    /// singletons per definition and handing out a factory object's product in place of the factory
    /// itself. Constructor arguments, properties and autowired members are resolved recursively
    /// through GetObject, so a reference back to an object still being made throws instead of being
    /// resolved.
    /// </summary>
    internal class DefaultListableObjectFactory : IDisposable
    {
        private readonly List<ObjectDefinition> _definitions = new List<ObjectDefinition>();
        private readonly Dictionary<string, ObjectDefinition> _byName = new Dictionary<string, ObjectDefinition>();
        private readonly Dictionary<ObjectDefinition, object> _singletons = new Dictionary<ObjectDefinition, object>();
        private readonly Dictionary<ObjectDefinition, object> _factoryInstances = new Dictionary<ObjectDefinition, object>();
        private readonly HashSet<ObjectDefinition> _inCreation = new HashSet<ObjectDefinition>();
        private readonly object _lock = new object();

        public IApplicationContext Context { get; set; }

        /// <summary>Called on each new object; returns what the factory hands out (e.g. a transaction proxy).</summary>
        public Func<object, ObjectDefinition, object> PostProcess { get; set; }

        public IEnumerable<ObjectDefinition> Definitions => _definitions;

        public void Register(ObjectDefinition definition)
        {
            _definitions.Add(definition);
            foreach (var name in new[] { definition.Name }.Concat(definition.Aliases))
            {
                _byName[name] = definition;
            }
        }

        public bool Contains(string name) => _byName.ContainsKey(name);

        public object GetObject(string name)
        {
            // A name beginning with "&" is looked up as it stands in this stub, unlike Spring.NET,
            // where that prefix asks for the factory object itself rather than its product.
            if (!_byName.TryGetValue(name, out var definition))
            {
                throw new KeyNotFoundException("No object named '" + name + "' is defined.");
            }
            return GetObject(definition);
        }

        public object GetObject(ObjectDefinition definition)
        {
            lock (_lock)
            {
                if (definition.IsSingleton && _singletons.TryGetValue(definition, out var singleton))
                {
                    return singleton;
                }
                if (!_inCreation.Add(definition))
                {
                    throw new InvalidOperationException("Object '" + definition.Name + "' is currently in creation: circular reference.");
                }
                try
                {
                    var instance = CreateInstance(definition);
                    if (instance is IFactoryObject factoryObject)
                    {
                        _factoryInstances[definition] = factoryObject;
                        instance = factoryObject.GetObject();
                    }
                    // The product is cached according to the definition's singleton flag;
                    // Spring.NET also asks the factory object's own IsSingleton, which this stub's
                    // IFactoryObject does not have.
                    if (definition.IsSingleton)
                    {
                        _singletons[definition] = instance;
                    }
                    return instance;
                }
                finally
                {
                    _inCreation.Remove(definition);
                }
            }
        }

        /// <summary>The type an object of the definition is assignable to, before any proxy.</summary>
        public Type GetProductType(ObjectDefinition definition)
        {
            // A factory object still being made (its own references being resolved) is not asked.
            if (!typeof(IFactoryObject).IsAssignableFrom(definition.ObjectType) || _inCreation.Contains(definition))
            {
                return definition.ObjectType;
            }
            GetObject(definition);
            return ((IFactoryObject)_factoryInstances[definition]).ObjectType;
        }

        public IDictionary<string, object> GetObjectsOfType(Type type)
        {
            var result = new Dictionary<string, object>();
            foreach (var definition in _definitions.Where(d => type.IsAssignableFrom(GetProductType(d))).ToList())
            {
                var instance = GetObject(definition);
                if (type.IsInstanceOfType(instance))
                {
                    result[definition.Name] = instance;
                }
            }
            return result;
        }

        public void PreInstantiateSingletons()
        {
            foreach (var definition in _definitions.Where(d => d.IsSingleton && !d.IsLazyInit).ToList())
            {
                GetObject(definition);
            }
        }

        private object CreateInstance(ObjectDefinition definition)
        {
            var type = definition.ObjectType;
            object instance;
            if (definition.ConstructorArgs.Count > 0)
            {
                instance = CreateWithArguments(definition);
            }
            else if (definition.Autowire == "constructor")
            {
                instance = CreateAutowired(definition);
            }
            else
            {
                instance = Activator.CreateInstance(type, true);
            }

            foreach (var property in definition.Properties)
            {
                var info = type.GetProperty(property.Key, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    ?? throw new MissingMemberException(type.FullName, property.Key);
                info.SetValue(instance, ValueConverter.Convert(Resolve(property.Value), info.PropertyType));
            }
            if (definition.Autowire == "byType")
            {
                foreach (var info in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanWrite && p.GetSetMethod() != null && !IsSimple(p.PropertyType) && definition.Properties.All(e => e.Key != p.Name)))
                {
                    var candidate = FindCandidate(info.PropertyType, info.Name, definition, false);
                    if (candidate != null)
                    {
                        info.SetValue(instance, GetObject(candidate));
                    }
                }
            }
            if (instance is IApplicationContextAware aware)
            {
                aware.ApplicationContext = Context;
            }
            if (!string.IsNullOrEmpty(definition.InitMethod))
            {
                type.GetMethod(definition.InitMethod, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null)
                    .Invoke(instance, null);
            }
            return PostProcess == null || instance is IFactoryObject ? instance : PostProcess(instance, definition);
        }

        private object CreateWithArguments(ObjectDefinition definition)
        {
            var args = definition.ConstructorArgs;
            foreach (var ctor in definition.ObjectType.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(c => c.GetParameters().Length == args.Count))
            {
                var parameters = ctor.GetParameters();
                var values = new object[parameters.Length];
                bool matches = true;
                for (int i = 0; i < args.Count && matches; i++)
                {
                    var key = args[i].Key;
                    int index = key == null ? i : int.TryParse(key, out var n) ? n : Array.FindIndex(parameters, p => p.Name == key);
                    matches = index >= 0 && index < parameters.Length;
                    if (matches)
                    {
                        var value = Resolve(args[i].Value);
                        if (!(value is string) && value != null && !(value is IEnumerable) && !parameters[index].ParameterType.IsInstanceOfType(value))
                        {
                            matches = false;
                        }
                        else
                        {
                            values[index] = ValueConverter.Convert(value, parameters[index].ParameterType);
                        }
                    }
                }
                if (matches)
                {
                    return ctor.Invoke(values);
                }
            }
            throw new MissingMethodException("No constructor of " + definition.ObjectType.FullName + " takes the " + args.Count + " arguments of object '" + definition.Name + "'.");
        }

        private object CreateAutowired(ObjectDefinition definition)
        {
            foreach (var ctor in definition.ObjectType.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = ctor.GetParameters();
                var candidates = parameters.Select(p => FindCandidate(p.ParameterType, p.Name, definition, true)).ToList();
                if (candidates.All(c => c != null))
                {
                    return ctor.Invoke(candidates.Select(GetObject).ToArray());
                }
            }
            throw new MissingMethodException("No constructor of " + definition.ObjectType.FullName + " can be autowired for object '" + definition.Name + "'.");
        }

        /// <summary>
        /// The one other definition assignable to the type; among several, the one named like the
        /// parameter or property; else the one whose name ends in "Impl"; else null (a constructor
        /// fails with ambiguity).
        /// </summary>
        private ObjectDefinition FindCandidate(Type type, string name, ObjectDefinition self, bool throwOnAmbiguity)
        {
            if (IsSimple(type))
            {
                return null;
            }
            var candidates = _definitions.Where(d => d != self && type.IsAssignableFrom(GetProductType(d))).ToList();
            if (candidates.Count <= 1)
            {
                return candidates.FirstOrDefault();
            }
            // Choosing by parameter name or an "Impl" suffix among several candidates is this
            // stub's own rule; in Spring.NET, autowiring by type fails when more than one object
            // matches.
            var chosen = candidates.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? candidates.SingleOrDefault(d => d.Name.EndsWith("Impl"));
            if (chosen == null && throwOnAmbiguity)
            {
                throw new InvalidOperationException("Several objects of type " + type.FullName + " can fill '" + name + "' of object '" + self.Name + "': "
                    + string.Join(", ", candidates.Select(c => c.Name)));
            }
            return chosen;
        }

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(Type)
                || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(TimeSpan) || type == typeof(object)
                || Nullable.GetUnderlyingType(type) != null;
        }

        private object Resolve(object value)
        {
            switch (value)
            {
                case RuntimeObjectReference reference:
                    return GetObject(reference.ObjectName);
                case ObjectDefinition inner:
                    return GetObject(inner);
                case ManagedList list:
                    return list.Select(Resolve).ToList();
                case ManagedDictionary dictionary:
                    var result = new Dictionary<object, object>();
                    foreach (var entry in dictionary)
                    {
                        result[Resolve(entry.Key)] = Resolve(entry.Value);
                    }
                    return result;
                default:
                    return value;
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                foreach (var instance in _singletons.Values.Concat(_factoryInstances.Values).Reverse().OfType<IDisposable>().Distinct())
                {
                    instance.Dispose();
                }
                _singletons.Clear();
                _factoryInstances.Clear();
            }
        }
    }
}
