/*
 * Maps a WordPressCustomFieldType property between JSON form data and lowercase text. SetValue
 * reads each listed form entry from the JSON, turns its text into an enum value through
 * GetValueConverted, and ORs that value into the property. Going the other way, both GetValues
 * overloads render the current value with GetValueAsString. One overload pairs that text with the
 * given entry names, and the other pairs it with a key found in a label dictionary.
 * m_propertyInfo, supplied through the base constructor, is the single property that every method
 * reads or writes.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

/// <summary>
/// 
/// </summary>
public class WordPressCustomFieldTypePropertyProvider : BasePropertyProvider
{
    /// <summary>
    /// 
    /// </summary>
    /// <param name="propertyInfo"></param>
    public WordPressCustomFieldTypePropertyProvider(PropertyInfo propertyInfo) : base(propertyInfo)
    {

    }

    /// <inheritdoc />
    public override void SetValue(object obj, string jsonData, IEnumerable<string> formEntryProperties)
    {
        // Entries are combined rather than replaced, so the property ends as the bitwise OR of its
        // earlier value and every converted entry.
        foreach (String formEntryProperty in formEntryProperties)
        {
            // GetValueFrom pulls this entry's text out of the JSON document.
            String stringValue = jsonData.GetValueFrom(formEntryProperty);

            // Blank entries are skipped unless the property is declared as String.
            if (!String.IsNullOrWhiteSpace(stringValue) || m_propertyInfo.PropertyType == typeof(String))
            {
                m_propertyInfo.SetValue(obj, ((WordPressCustomFieldType) m_propertyInfo.GetValue(obj)) | (WordPressCustomFieldType) GetValueConverted(stringValue));
            }
        }
    }

    /// <inheritdoc />
    protected override object GetValueConverted(String value)
    {
        // Matching ignores case because of ToLower, so "TextBox" and "textbox" both give Textbox.
        // "singleselect" gives Select, "multiselect" gives Multi_Select and "checkbox" gives
        // Hidden. Any other text throws ArgumentOutOfRangeException.
        return value.ToLower() switch
               {
                   "file"          => WordPressCustomFieldType.File,
                   "textbox"       => WordPressCustomFieldType.Textbox,
                   "singleselect"  => WordPressCustomFieldType.Select,
                   "multiselect"   => WordPressCustomFieldType.Multi_Select,
                   "number"        => WordPressCustomFieldType.Number,
                   "boolean"       => WordPressCustomFieldType.Boolean,
                   "date"          => WordPressCustomFieldType.Date,
                   "numberdecimal" => WordPressCustomFieldType.Number_Decimal,
                   "checkbox"      => WordPressCustomFieldType.Hidden,

                   _ => throw new ArgumentOutOfRangeException()
               };
    }

    /// <inheritdoc />
    public override IEnumerable<KeyValuePair<String, String>> GetValues(Object obj, IDictionary<string, string> fieldLabelDictionary)
    {
        // The result holds at most one pair.
        List<KeyValuePair<String, String>> results = new List<KeyValuePair<String, String>>();
        WordPressMappingAttribute mapping = EntityUtils.GetMappingAttribute(m_propertyInfo);
        // AdminLabel wins, and FieldLabel is used only when AdminLabel is null.
        String label = mapping.AdminLabel ?? mapping.FieldLabel;
        String value = GetValueAsString(obj);
        // The lookup key is the label, " - " and the lowercase value, so label "Type" with value
        // Select gives "Type - select".
        String dictionaryValue = label + " - " + value;

        // A key that is missing from the dictionary gives an empty result. A key that is present
        // gives the dictionary's value for that key, paired with the lowercase type text.
        if (fieldLabelDictionary.ContainsKey(dictionaryValue))
        {
            results.Add(new KeyValuePair<String, String>(fieldLabelDictionary[dictionaryValue], value));
        }

        return results;
    }

    /// <inheritdoc />
    public override IEnumerable<KeyValuePair<string, string>> GetValues(object obj, IEnumerable<string> formEntryProperties)
    {
        List<KeyValuePair<String, String>> results = new List<KeyValuePair<String, String>>();

        // Every entry name gets a pair carrying the same rendered value, because the value depends
        // only on the property and not on the entry.
        foreach (var formEntryProperty in formEntryProperties)
        {
            var value = GetValueAsString(obj);

            if (value != null)
            {
                results.Add(new KeyValuePair<string, string>(formEntryProperty, value));
            }
        }
        return results;
    }

    /// <inheritdoc />
    protected override String GetValueAsString(Object obj)
    {
        var value = (WordPressCustomFieldType) m_propertyInfo.GetValue(obj);

        // Only the nine members listed below are rendered, and any other value, such as an OR that
        // matches none of them, throws ArgumentOutOfRangeException. ToString gives the member
        // name, so Multi_Select becomes "multi_select" and Number_Decimal becomes
        // "number_decimal".
        switch (value)
        {
            case WordPressCustomFieldType.File:
            case WordPressCustomFieldType.Textbox:
            case WordPressCustomFieldType.Select:
            case WordPressCustomFieldType.Multi_Select:
            case WordPressCustomFieldType.Number:
            case WordPressCustomFieldType.Number_Decimal:
            case WordPressCustomFieldType.Boolean:
            case WordPressCustomFieldType.Date:
            case WordPressCustomFieldType.Hidden: return value.ToString().ToLower();

            default:
                throw new ArgumentOutOfRangeException();
        }
    }
}
