/*
 * Binds one request value to a configured model type by passing its raw text to a supplied
 * conversion function. Binding is skipped, and the result is left unset, when the requested type
 * differs from the configured one or the value provider has nothing under the model name.
 */
using System;
using System.Threading.Tasks;
using PELDEBEX.Utils.Json;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace PELDEBEX.Utils.WebApi
{
    public class DefaultModelBinder : IModelBinder
    {
        private readonly Func<string, object> _ToModel;
        private readonly Type _ModelType;

        public DefaultModelBinder(Type modelType, Func<string, object> convertFunc)
        {
            this._ToModel = convertFunc;
            this._ModelType = modelType;
        }

        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            if (bindingContext == null)
            {
                throw new ArgumentNullException(nameof(bindingContext));
            }

            if (bindingContext.ModelType != _ModelType)
            {
                return Task.FromResult(0);
            }

            var valueProviderResult = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);
            if (valueProviderResult == ValueProviderResult.None)
            {
                return Task.CompletedTask;
            }

            // Recording the raw value first lets model state report the submitted text alongside
            // any conversion error.
            bindingContext.ModelState.SetModelValue(bindingContext.ModelName, valueProviderResult);

            try
            {
                // Only the first value is converted, so for ?id=1&id=2 the function receives "1".
                var value = valueProviderResult.FirstValue;
                var model = this._ToModel(value);
                bindingContext.Result = ModelBindingResult.Success(model);
                return Task.CompletedTask;
            }
            catch (Exception exception)
            {
                bindingContext.ModelState.TryAddModelError(bindingContext.ModelName, exception, bindingContext.ModelMetadata);
            }

            return Task.CompletedTask;
        }
    }
}
