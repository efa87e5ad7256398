/*
 * Fills static delegate fields at runtime by resolving metadata tokens in this assembly's manifest
 * module. BindDelegateFields takes a type token and resolves the delegate type. For each public
 * field of that type, it resolves a method from the field's own token plus a fixed offset and
 * stores a delegate to that method in the field.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RuntimeBinding
{
    internal class DelegateResolver
    {
        internal static Module ManifestModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindDelegateFields(int typeToken)
        {
            Type delegateType = DelegateResolver.ManifestModule.ResolveType(33554432 + typeToken);
            FieldInfo[] fields = delegateType.GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                MethodInfo target = (MethodInfo)DelegateResolver.ManifestModule.ResolveMethod(fields[i].MetadataToken + 100663296);
                fields[i].SetValue(null, Delegate.CreateDelegate(delegateType, target));
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateResolver()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateResolver()
        {
            // Set once in the static constructor, so ManifestModule is ready before the first
            // BindDelegateFields call.
            DelegateResolver.ManifestModule = typeof(DelegateResolver).Assembly.ManifestModule;
        }
        internal delegate void ObjectHandler(object o);
    }
}
