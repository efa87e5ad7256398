/*
 * Builds an ICustomMappingFieldService from four delegates: two read a FieldProperty's string
 * value from each side's object, and two write a value into each side.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface ICustomMappingFieldServiceFactory
    {
        ICustomMappingFieldService CreateCustomMappingFieldService(Func<dynamic, FieldProperty, string> getCustomFieldValueFromJalneLixObj, Func<dynamic, FieldProperty, string> getCustomFieldValueFromExternalObj, Action<dynamic, FieldProperty, dynamic> setJalneLixCustomField, Action<dynamic, FieldProperty, dynamic> setExternalCustomField);
    }
}
