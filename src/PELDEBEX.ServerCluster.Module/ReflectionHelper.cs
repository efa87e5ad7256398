using System;
using System.Linq.Expressions;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Property accessors named by a lambda, for building expression trees.
    /// </summary>
    internal static class ReflectionHelper
    {
        /// <summary>
        /// The set accessor of the property that the lambda reads, e.g. <c>e => e.Id</c>.
        /// </summary>
        internal static MethodInfo GetSetMethod<T, TProperty>(Expression<Func<T, TProperty>> property)
        {
            return ((PropertyInfo)((MemberExpression)property.Body).Member).GetSetMethod(true);
        }
    }
}
