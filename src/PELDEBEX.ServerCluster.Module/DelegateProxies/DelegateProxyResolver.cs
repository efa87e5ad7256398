/*
 * Assigns each public static field of a delegate type, resolved by token from the manifest module
 * cached once at type initialization, a delegate bound to a method resolved the same way.
 */
using System;
using System.Reflection;

namespace DelegateProxies
{
    internal class DelegateProxyResolver
    {
        internal static Module manifestModule;

        static DelegateProxyResolver()
        {
            manifestModule = typeof(DelegateProxyResolver).Assembly.ManifestModule;
        }

        public DelegateProxyResolver()
        {
        }

        internal static void Resolve(int typeToken)
        {
            Type delegateType = manifestModule.ResolveType(33554432 + typeToken);
            MethodInfo targetMethod;
            foreach (FieldInfo field in delegateType.GetFields())
            {
                // The method token is the field's own token plus a fixed offset; CreateDelegate
                // throws if that method's signature does not match the delegate type.
                targetMethod = (MethodInfo)manifestModule.ResolveMethod(field.MetadataToken + 100663296);
                field.SetValue(null, (MulticastDelegate)Delegate.CreateDelegate(delegateType, targetMethod));
            }
        }

        internal delegate void ObjectAction(object o);
    }
}
