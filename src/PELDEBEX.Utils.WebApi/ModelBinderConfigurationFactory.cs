/*
 * Holds the model binder configurations in the list it is given, and lets callers read or add to
 * it.
 */
using System.Collections.Generic;

namespace PELDEBEX.Utils.WebApi
{
    public class ModelBinderConfigurationFactory : IModelBinderConfigurationFactory
    {
        private readonly IList<ModelBinderConfiguration> _modelBinderConfigurations;
        public ModelBinderConfigurationFactory(IList<ModelBinderConfiguration> binderConfigurations)
        {
            this._modelBinderConfigurations = binderConfigurations;
        }

        public IEnumerable<ModelBinderConfiguration> LoadAllModelBinderConfigurations()
        {
            // Returns the stored list itself, so configurations added later are also seen by
            // anyone who enumerates it again.
            return this._modelBinderConfigurations;
        }

        public void AddModelBinderConfigurations(ModelBinderConfiguration modelBinderConfiguration)
        {
            // Adds to the list given to the constructor, so the caller's list changes too, and a
            // read-only list throws here.
            this._modelBinderConfigurations.Add(modelBinderConfiguration);
        }
    }
}
