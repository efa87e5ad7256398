/*
 * Rejects a value that fails the base Required check or that the IsDefault extension reports as a
 * default. The base check runs first, so IsDefault is never reached with null.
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
            ErrorMessage = "The {0} field can not be the default value.";
        }

        public override bool IsValid(object value)
        {
            if (!base.IsValid(value))
                return false;

            return !value.IsDefault();
        }
    }
}
