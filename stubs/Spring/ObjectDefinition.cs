// Stand-in for Spring.NET's object definitions (Spring.Core: Spring.Objects.Factory.Config,
// Spring.Collections, Spring.Expressions, Spring): what an <object> element says and how its
// values are turned into the types they are given to. Internal to this stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Spring.Objects.Factory.Config
{
    internal class ObjectDefinition
    {
        public string Name;
        public List<string> Aliases = new List<string>();
        public Type ObjectType;
        public bool IsSingleton = true;
        public bool IsLazyInit;
        public string Autowire = "no";
        public string InitMethod;
        /// <summary>Constructor arguments: Key is the index ("0", "1") or the parameter name.</summary>
        public List<KeyValuePair<string, object>> ConstructorArgs = new List<KeyValuePair<string, object>>();
        public List<KeyValuePair<string, object>> Properties = new List<KeyValuePair<string, object>>();
    }

    /// <summary>A value that names another object of the context.</summary>
    internal class RuntimeObjectReference
    {
        public RuntimeObjectReference(string objectName)
        {
            ObjectName = objectName;
        }

        public string ObjectName { get; }
    }
}

namespace Spring.Collections
{
    /// <summary>A &lt;list&gt; value whose items are resolved when the object is made.</summary>
    internal class ManagedList : List<object>
    {
    }

    /// <summary>A &lt;dictionary&gt; value whose entries are resolved when the object is made.</summary>
    internal class ManagedDictionary : List<KeyValuePair<object, object>>
    {
    }
}

namespace Spring
{
    internal static class TypeResolution
    {
        /// <summary>Resolves "Namespace.Type, Assembly" (or a bare type name of a loaded assembly).</summary>
        public static Type ResolveType(string typeName)
        {
            var type = Type.GetType(typeName.Trim(), false);
            if (type != null)
            {
                return type;
            }
            int comma = typeName.IndexOf(',');
            if (comma > 0)
            {
                var assembly = Assembly.Load(typeName.Substring(comma + 1).Trim());
                type = assembly.GetType(typeName.Substring(0, comma).Trim(), false);
            }
            else
            {
                type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName.Trim(), false)).FirstOrDefault(t => t != null);
            }
            return type ?? throw new TypeLoadException("Could not load type '" + typeName + "'.");
        }
    }
}

namespace Spring.Expressions
{
    /// <summary>Turns the text and collection values of a definition into the type they are set to.</summary>
    internal static class ValueConverter
    {
        public static object Convert(object value, Type targetType)
        {
            if (value == null || targetType.IsInstanceOfType(value))
            {
                return value;
            }
            var underlying = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (value is string text)
            {
                if (underlying == typeof(Type))
                {
                    return TypeResolution.ResolveType(text);
                }
                if (underlying.IsEnum)
                {
                    return Enum.Parse(underlying, text, true);
                }
                if (underlying.IsArray)
                {
                    var parts = text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => (object)p.Trim()).ToList();
                    return ToArray(parts, underlying.GetElementType());
                }
                return TypeDescriptor.GetConverter(underlying).ConvertFromString(null, CultureInfo.InvariantCulture, text);
            }
            if (value is IList list)
            {
                if (targetType.IsArray)
                {
                    return ToArray(list.Cast<object>().ToList(), targetType.GetElementType());
                }
                var itemType = targetType.IsGenericType ? targetType.GetGenericArguments()[0] : typeof(object);
                var result = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                foreach (var item in list)
                {
                    result.Add(Convert(item, itemType));
                }
                return result;
            }
            if (value is IDictionary dictionary)
            {
                var args = targetType.IsGenericType ? targetType.GetGenericArguments() : new[] { typeof(object), typeof(object) };
                var result = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(args));
                foreach (DictionaryEntry entry in dictionary)
                {
                    result[Convert(entry.Key, args[0])] = Convert(entry.Value, args[1]);
                }
                return result;
            }
            return System.Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
        }

        private static Array ToArray(IList<object> items, Type elementType)
        {
            var array = Array.CreateInstance(elementType, items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                array.SetValue(Convert(items[i], elementType), i);
            }
            return array;
        }
    }
}
