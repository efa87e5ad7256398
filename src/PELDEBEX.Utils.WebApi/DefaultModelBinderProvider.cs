/*
 * Picks a binder for a parameter by scanning the configurations in order and taking the first
 * whose model type equals the parameter's type exactly, so subtypes do not match. A configuration
 * that names a binder type gets that binder through MVC's BinderTypeModelBinder. Otherwise raw
 * values are parsed as JSON into the configured type.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Json;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Binders;

namespace PELDEBEX.Utils.WebApi
{
    public class DefaultModelBinderProvider : IModelBinderProvider
    {
        private readonly IList<ModelBinderConfiguration> _ModelBinderConfigurations;

        public DefaultModelBinderProvider(IList<ModelBinderConfiguration> modelBinderConfigurations)
        {
            this._ModelBinderConfigurations = modelBinderConfigurations;
        }

        public IModelBinder GetBinder(ModelBinderProviderContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            foreach (var modelBinderConfiguration in this._ModelBinderConfigurations)
            {
                if (context.Metadata.ModelType == modelBinderConfiguration.ModelType)
                {
                    if (modelBinderConfiguration.ModelBinderType != null)
                    {
                        return new BinderTypeModelBinder(modelBinderConfiguration.ModelBinderType);
                    }

                    // The parsing runs on each request, when the binder is invoked.
                    return new DefaultModelBinder(modelBinderConfiguration.ModelType, data => data.FromJsonToObject(modelBinderConfiguration.ModelType));
                }
            }

            // Null tells MVC to ask the next registered provider.
            return null;
        }
    }
}
