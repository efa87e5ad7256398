/*
 * Validation attribute that fails wherever the plain required check fails, and also wherever
 * IsDefault reports true for the value, using a fixed error message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.WebApi
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public class NotDefaultRequiredAttribute : RequiredAttribute
    {
        public NotDefaultRequiredAttribute()
        {
            ErrorMessage = "Property is required!";
        }

        public override bool IsValid(object value)
        {
            if (!base.IsValid(value))
            {
                return false;
            }
            // The base check has already rejected null, so value is non-null when IsDefault is
            // called.
            return !value.IsDefault();
        }
    }
}
