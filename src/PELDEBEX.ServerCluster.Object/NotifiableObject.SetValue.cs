using System;
using System.Linq.Expressions;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// The forms of SetValue that name the property by an expression (() => this.Name) or by its
    /// setter method.
    /// </summary>
    public abstract partial class NotifiableObject
    {
        protected bool SetValue<TProperty>(ref TProperty property, TProperty value, Expression<Func<TProperty>> propertyExpression)
        {
            return SetValue(ref property, value, ((MemberExpression)propertyExpression.Body).Member.Name);
        }

        protected bool SetValue<TProperty>(ref TProperty property, TProperty value, MethodBase propertySetter)
        {
            return SetValue(ref property, value, propertySetter.Name.StartsWith("set_") ? propertySetter.Name.Substring(4) : propertySetter.Name);
        }
    }
}
