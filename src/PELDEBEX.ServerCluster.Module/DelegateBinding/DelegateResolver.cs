/*
 * Resolves a type from a number plus a fixed offset in this assembly's manifest module, then sets
 * each public field to a delegate of that type bound to a method.
 */
using System;
using System.Reflection;
namespace DelegateBinding
{
    internal class DelegateResolver
    {
        internal static Module ManifestModule;

        static DelegateResolver()
        {
            ManifestModule = typeof(DelegateResolver).Assembly.ManifestModule;
        }

        internal static void BindDelegates(int typemdt)
        {
          Type type = ManifestModule.ResolveType(33554432 + typemdt);
          FieldInfo[] fields = type.GetFields();
          foreach (var field in fields)
          {
            // Each field's own metadata token plus a fixed offset selects the method it is bound
            // to.
            MethodInfo method = (MethodInfo)ManifestModule.ResolveMethod(field.MetadataToken + 100663296);
            field.SetValue(null, Delegate.CreateDelegate(type, method));
          }
        }

        internal delegate void ObjectAction(object o);
    }
}
