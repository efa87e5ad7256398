/*
 * Translates between form JSON from the WordPress API and entity objects whose properties carry
 * mapping attributes. GetWordPressPropertyDictionary turns a form definition into a
 * case-insensitive map from lower-cased field labels, or label.inputLabel for multi-input fields,
 * to field ids. That map is passed to BuildEntityFromJson or BuildWordPressProperties. For each
 * mapped property, LookupProperty resolves the attribute's label against the map, and GetProvider
 * picks, by the property's type, the provider that reads or writes the value. A failure on one
 * property is logged and does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using PELDEBEX.ServerCluster.Sync.Interface.SyncConfigs;
using PELDEBEX.ServerCluster.Sync.WordPress.Helpers.PropertyProviders;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressApiAnalyzerService : IWordPressApiAnalyzerService
    {
        /// <summary>
        /// One logger shared by all instances; it records the per-property failures caught in both
        /// build directions.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Resolves a property's label to the names its provider should use, or null when neither
        /// label is set. A dotted label names one input and yields that key's id when the map has
        /// it, else the label itself. A plain label yields the ids of every key whose part before
        /// the first dot equals it, an exact plain key included; e.g. with name.first→1.3 and
        /// name.last→1.6, label name yields 1.3 and 1.6. With no match the label itself is
        /// returned.
        /// </summary>
        private IEnumerable<string> LookupProperty(WordPressMappingAttribute attribute, IDictionary<string, string> wordPressPropertyDictionary)
        {
            var label = String.IsNullOrWhiteSpace(attribute.AdminLabel) ? attribute.FieldLabel : attribute.AdminLabel;

            if (label == null)
            {
                return null;
            }

            IEnumerable<string> result;
            if (label.Contains('.'))
            {
                // ContainsKey goes through the map's own comparer, which is case-insensitive for
                // maps built by GetWordPressPropertyDictionary, unlike the Equals used in the
                // plain-label branch.
                result = wordPressPropertyDictionary.ContainsKey(label) ? new List<string> {wordPressPropertyDictionary[label]} : new List<string> { label };
            }
            else
            {
                // The prefix comparison here is case-sensitive; the mapping attribute lower-cases
                // its labels, as the dictionary's keys are.
                result = !wordPressPropertyDictionary.Keys.Any(key => key.Split('.').First().Equals(label))
                    ? new List<string> { label }
                    : wordPressPropertyDictionary.Where(d => d.Key.Split('.').First().Equals(label)).Select(d => d.Value);
            }

            // The multi-match result is a deferred query over the map; BuildWordPressProperties
            // materializes it with ToList, while BuildEntityFromJson hands it to the provider as
            // is.
            return result;
        }

        /// <summary>
        /// Tests the declared type for exact equality in order and returns the first match, so a
        /// property declared as List&lt;int&gt; rather than IList&lt;int&gt; falls through to
        /// BasePropertyProvider. Only the two address providers receive this service and formId,
        /// and only ExtensionProvider receives customList. A new provider is created on every call.
        /// </summary>
        private BasePropertyProvider GetProvider(PropertyInfo propertyInfoDiag, int formId, IList<WordPressCustomField> customList = null)
        {
            if (propertyInfoDiag.PropertyType == typeof(string))
            {
                return new StringPropertyProvider(propertyInfoDiag);
            }

            if (propertyInfoDiag.PropertyType == typeof(bool))
            {
                return new BooleanPropertyProvider(propertyInfoDiag);
            }

            if (propertyInfoDiag.PropertyType == typeof(decimal))
            {
                // A decimal becomes a currency value only when it is tagged Currency. Otherwise
                // it, or an untagged one, is handled as a plain decimal.
                var wpMapping = (WordPressMappingAttribute)propertyInfoDiag.GetCustomAttribute(typeof(WordPressMappingAttribute));
                if (wpMapping?.DataType == WordPressDataType.Currency)
                {
                    return new CurrencyPropertyProvider(propertyInfoDiag);
                }

                return new DecimalPropertyProvider(propertyInfoDiag);
            }

            if (propertyInfoDiag.PropertyType == typeof(Guid))
            {
                return new GuidPropertyProvider(propertyInfoDiag);
            }

            // For DateTime and DateTime? the attribute's DataType chooses the format; an untagged
            // property or any other DataType gets DateTimePropertyProvider.
            if (propertyInfoDiag.PropertyType == typeof(DateTime) || propertyInfoDiag.PropertyType == typeof(DateTime?))
            {
                var targetProperty = ( WordPressMappingAttribute ) propertyInfoDiag.GetCustomAttribute ( typeof ( WordPressMappingAttribute ) );

                if ( targetProperty != null )
                {
                    if ( targetProperty.DataType == WordPressDataType.DateTimeWithoutSecond )
                    {
                        return new DateTimeWithoutSecondPropertyProvider ( propertyInfoDiag );
                    }

                    if ( targetProperty.DataType == WordPressDataType.Date )
                    {
                        return new DatePropertyProvider ( propertyInfoDiag );
                    }

                    // NullableDate selects the nullable provider whether the property is DateTime
                    // or DateTime?; the same holds for NullableTimeWithoutSecond24 below.
                    if ( targetProperty.DataType == WordPressDataType.NullableDate
                         || ( propertyInfoDiag.PropertyType == typeof ( DateTime? ) && targetProperty.DataType == WordPressDataType.NullableDate ) )
                    {
                        return new NullableDatePropertyProvider ( propertyInfoDiag );
                    }

                    if ( targetProperty.DataType == WordPressDataType.Time )
                    {
                        return new TimePropertyProvider ( propertyInfoDiag );
                    }

                    if ( targetProperty.DataType == WordPressDataType.TimeWithoutSecond12 )
                    {
                        return new TimeWithoutSecond12PropertyProvider ( propertyInfoDiag );
                    }

                    if ( targetProperty.DataType == WordPressDataType.TimeWithoutSecond24 )
                    {
                        return new TimeWithoutSecond24PropertyProvider ( propertyInfoDiag );
                    }

                    if ( targetProperty.DataType == WordPressDataType.NullableTimeWithoutSecond24
                         || ( propertyInfoDiag.PropertyType == typeof ( DateTime? ) && targetProperty.DataType == WordPressDataType.NullableTimeWithoutSecond24 ) )
                    {
                        return new NullableTimeWithoutSecond24PropertyProvider ( propertyInfoDiag );
                    }
                }

                return new DateTimePropertyProvider(propertyInfoDiag);
            }

            if (propertyInfoDiag.PropertyType == typeof(WordPressInvoiceDiscount))
            {
                return new InvoiceDiscountPropertyProvider(propertyInfoDiag);
            }
            if (propertyInfoDiag.PropertyType == typeof(IList<WordPressInvoiceItem>))
            {
                return new InvoiceItemListPropertyProvider(propertyInfoDiag);
            }

            if (propertyInfoDiag.PropertyType == typeof(WordPressStatus))
            {
                return new StatusPropertyProvider(propertyInfoDiag);
            }

            if (propertyInfoDiag.PropertyType == typeof(IList<int>))
            {
                return new IntegerListPropertyProvider(propertyInfoDiag);
            }

            if (propertyInfoDiag.PropertyType == typeof(IList<long>))
            {
                return new LongListPropertyProvider(propertyInfoDiag);
            }

            if (propertyInfoDiag.PropertyType == typeof(IList<string>))
            {
                return new Helpers.PropertyProviders.StringListPropertyProvider(propertyInfoDiag);
            }

            if (propertyInfoDiag.PropertyType == typeof(IList<WordPressPhoneNumber>))
            {
                return new PhoneNumberListPropertyProvider(propertyInfoDiag);
            }

            if (propertyInfoDiag.PropertyType == typeof(IList<WordPressEmailAddress>))
            {
                return new EmailListPropertyProvider(propertyInfoDiag);
            }

            if (propertyInfoDiag.PropertyType == typeof(WordPressPostAddress))
            {
                return new PostAddressPropertyProvider(this, propertyInfoDiag, formId);
            }

            if (propertyInfoDiag.PropertyType == typeof(IList<WordPressPostAddress>))
            {
                return new PostAddressListPropertyProvider(this, propertyInfoDiag, formId);
            }

            if (propertyInfoDiag.PropertyType == typeof(IDictionary<string, object>))
            {
                return new ExtensionProvider(propertyInfoDiag, customList);
            }

            if (propertyInfoDiag.PropertyType == typeof(WordPressCustomFieldType))
            {
                return new WordPressCustomFieldTypePropertyProvider(propertyInfoDiag);
            }
            
            return new BasePropertyProvider(propertyInfoDiag);
        }

        /// <summary>
        /// Reads the form.fields array. Each field's label is its adminLabel when set, else its
        /// label, lower-cased, and fields whose result is blank are dropped. Fields without inputs,
        /// and time fields even when they have inputs, map that label to the field id; other fields
        /// map label.inputLabel to each input's id. E.g. label Name with inputs First (1.3) and
        /// Last (1.6) gives name.First→1.3 and name.Last→1.6, since input labels keep their case.
        /// </summary>
        public IDictionary<string, string> GetWordPressPropertyDictionary(string formJsonString)
        {
            var p = formJsonString.GetValueFrom("form").GetValueFrom("fields").AsValuesCollection()
                .Select(x => new
                {
                    Label = string.IsNullOrWhiteSpace(x.GetValueFrom("adminLabel"))
                        ? x.GetValueFrom("label").ToLower()
                        : x.GetValueFrom("adminLabel").ToLower(),
                    Inputs = string.IsNullOrWhiteSpace(x.GetValueFrom("inputs")) ? null : x.GetValueFrom("inputs").AsValuesCollection(),
                    Id = x.GetValueFrom("id"),
                    Time = x.GetValueFrom("type") == "time"
                })
                .Where(x => !string.IsNullOrWhiteSpace(x.Label)).ToList();


            var final = p.Where ( d => d.Inputs == null || d.Time ).Select ( d => new KeyValuePair < string , string > ( d.Label , d.Id ) ).ToList ();

            final.AddRange ( p.Where ( d => d.Time == false && d.Inputs != null ).Select ( d => new
            {
                d.Label ,
                d.Inputs
            } ).SelectMany (
                d => d.Inputs.Select ( i => new KeyValuePair < string , string > ( d.Label + "." + i.GetValueFrom ( "label" ) , i.GetValueFrom ( "id" ) ) ) ) );

            // Keys compare ignoring case, so name.first and Name.First count as one; any
            // duplicate, including a plain label equal to an expanded key, aborts the whole build
            // instead of keeping either entry.
            var result = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var e in final)
            {
                if (result.ContainsKey(e.Key))
                {
                    throw new ApplicationException("Invalid form configuration, element \"" + e.Key + "\" is not unique.");
                }
                result.Add ( e.Key , e.Value );
            }

            return result;
        }

        /// <summary>
        /// Creates TEntity through its parameterless constructor and fills each mapped property
        /// from the entry JSON. A property whose label resolves to null gets the whole map, so its
        /// provider must find its own keys; otherwise it gets the resolved names. A provider that
        /// throws is logged with the JSON and skipped, leaving that property at its default, so the
        /// entity may come back partly filled. Lookup runs outside the try, so its errors
        /// propagate.
        /// </summary>
        public TEntity BuildEntityFromJson<TEntity>(IDictionary<string, string> wordPressPropertyDictionary, string entityJsonString, int formId, IList<WordPressCustomField> customList = null)
        {
            var entity = (TEntity)Activator.CreateInstance(typeof(TEntity));
            foreach (var propertyInfo in EntityUtils.GetMappedProperties(typeof(TEntity)))
            {
                var attribute = EntityUtils.GetMappingAttribute(propertyInfo);
                var propertyNames = LookupProperty(attribute, wordPressPropertyDictionary);
                try
                {
                    if (propertyNames == null)
                    {
                        GetProvider ( propertyInfo , formId , customList ).SetValue ( entity , entityJsonString , wordPressPropertyDictionary );
                    }
                    else
                    {
                        GetProvider ( propertyInfo , formId , customList ).SetValue ( entity , entityJsonString , propertyNames );
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError(e, "Error building entity {EntityName} property {PropertyName} from json {Json}", typeof(TEntity).Name, propertyInfo.Name, entityJsonString);
                }
            }

            return entity;
        }

        /// <summary>
        /// A key appearing twice among the pairs, such as a provider also emitting form_id, makes
        /// ToDictionary throw.
        /// </summary>
        public string BuildJsonFromEntity(IDictionary<string, string> wordPressPropertyDictionary, object entityObj, int formId, IList<WordPressCustomField> customList = null)
        {
            return JsonConvert.SerializeObject(BuildWordPressProperties(wordPressPropertyDictionary, entityObj, formId, customList).ToDictionary(x => x.Key, x => x.Value));
        }

        /// <summary>
        /// Produces field-id/value pairs for an entity, always starting with form_id. Unlike
        /// BuildEntityFromJson, the whole map goes to the provider when the label matched several
        /// keys, as for a multi-input field, rather than when it matched none. A failing property
        /// adds no pairs, while pairs from earlier properties stay.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> BuildWordPressProperties(IDictionary<string, string> wordPressPropertyDictionary, object entityObj, int formId, IList<WordPressCustomField> customList = null)
        {
            var properties = new List < KeyValuePair < string , string > > { new KeyValuePair < string , string > ( "form_id" , formId.ToString () ) };
            foreach (var propertyInfo in EntityUtils.GetMappedProperties(entityObj.GetType()))
            {
                var attribute = EntityUtils.GetMappingAttribute(propertyInfo);
                // The lookup returns null for a property with no label; such a property is skipped.
                var propertyNames = LookupProperty(attribute, wordPressPropertyDictionary)?.ToList();
                if (propertyNames == null)
                {
                    continue;
                }
                try
                {
                    // A single name, or a dotted label missing from the map, reaches the provider
                    // as a one-item list.
                    var p = propertyNames.Count > 1 ? GetProvider(propertyInfo, formId, customList).GetValues(entityObj, wordPressPropertyDictionary) : GetProvider(propertyInfo, formId, customList).GetValues(entityObj, propertyNames);

                    properties.AddRange(p);
                }
                catch (Exception e)
                {
                    Logger.LogError(e, "Error building WP property dictionary for entity {EntityName} property {PropertyName}", entityObj.GetType().Name, propertyInfo.Name);
                }
            }

            return properties;
        }
    }
}
