/*
 * Pairs a model type with the binder type meant for it; both are fixed at construction and neither
 * is checked for null.
 */
using System;

namespace PELDEBEX.Utils.WebApi
{
    public class ModelBinderConfiguration
    {
        private readonly Type modelType;

        private readonly Type modelBinderType;

        public ModelBinderConfiguration(Type modelType, Type modelBinderType)
        {
            this.modelType = modelType;
            this.modelBinderType = modelBinderType;
        }

        public Type ModelType => modelType;

        public Type ModelBinderType => modelBinderType;
    }
}
