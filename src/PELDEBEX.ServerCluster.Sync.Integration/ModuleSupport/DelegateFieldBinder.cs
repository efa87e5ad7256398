/*
 * Fills the static fields of a type, found by adding a fixed offset to the given number, with
 * delegates. The type is resolved in this assembly's manifest module, and each of its public
 * fields receives a delegate bound to the method whose token is that field's token plus another
 * fixed offset.
 */
using System;

namespace ModuleSupport
{
    /// <summary>
    /// 根据元数据标记为类型的字段绑定委托。
    /// </summary>
    class DelegateFieldBinder
    {
        internal static System.Reflection.Module ManifestModule;

        static DelegateFieldBinder()
        {
            ManifestModule = typeof(DelegateFieldBinder).Assembly.ManifestModule;
        }

        internal delegate void ObjectHandler(object o);

        internal static void BindDelegateFields(int typemdt)
        {
            Type type = ManifestModule.ResolveType(0x02000000 + typemdt);
            foreach (var _field in type.GetFields())
            {
                // The resolved type itself is passed as the delegate type, so it must be a
                // delegate type, and the null target given to SetValue means each field must be
                // static.
                _field.SetValue(null, Delegate.CreateDelegate(type, (System.Reflection.MethodInfo)ManifestModule.ResolveMethod(_field.MetadataToken + 0x06000000)));
            }
        }
    }
}
