/*
 * Contract for adding model binder configurations one at a time and for loading the full set back.
 */
using System.Collections.Generic;

namespace PELDEBEX.Utils.WebApi
{
    public interface IModelBinderConfigurationFactory
    {
        IEnumerable<ModelBinderConfiguration> LoadAllModelBinderConfigurations();
        void AddModelBinderConfigurations(ModelBinderConfiguration modelBinderConfiguration);
    }
}
