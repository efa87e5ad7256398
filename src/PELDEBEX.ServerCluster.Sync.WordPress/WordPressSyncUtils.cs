/*
 * Converts email addresses, post addresses, phone numbers and custom field definitions between the
 * WordPress types and the EmailAddress, PostAddress, PhoneNumber and EntityMeta types, and posts
 * data to WordPress endpoints over HTTP. Each conversion fills the target passed in, or a new one
 * labelled "Default", copies the fields across and returns that target, so an existing record can
 * be updated in place. On the WordPress side the strings "Yes" and "No" carry the IsDefault flag.
 * The custom field converters map data types in both directions and throw ApplicationException on
 * null input. An unmapped type or an unusable name is logged through LOG before it is thrown.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;

using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using ILogger = Microsoft.Extensions.Logging.ILogger;

/// <summary>
/// 
/// </summary>
public static partial class WordPressSyncUtils
{
    /// <summary>
    /// A single logger serves the whole static class and is named after the declaring type, found
    /// by reflection. The custom field converters write their errors to it.
    /// </summary>
    private static readonly ILogger LOG = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    /// <summary>
    /// 
    /// </summary>
    /// <param name="wordPressEmailAddress"></param>
    /// <param name="emailAddress"></param>
    /// <returns></returns>
    public static EmailAddress ToJalneLixEmailAddress(this WordPressEmailAddress wordPressEmailAddress, EmailAddress emailAddress = null)
    {
        // A passed-in target keeps its own label, except that a null or empty label becomes
        // "Default". A non-blank WordPress label then overrides either case.
        if (emailAddress == null)
        {
            emailAddress = new EmailAddress() { Label = "Default" };
        }
        else if (String.IsNullOrEmpty(emailAddress.Label))
        {
            emailAddress.Label = "Default";
        }

        // Only the exact, case-sensitive string "Yes" sets the flag, so "yes", "No" or null all
        // give false.
        emailAddress.IsDefault = wordPressEmailAddress.IsDefault == "Yes";

        if (!String.IsNullOrWhiteSpace(wordPressEmailAddress.Label))
        {
            emailAddress.Label = wordPressEmailAddress.Label;
        }

        // Email is always overwritten, so a null WordPress address clears an existing email.
        emailAddress.Email = wordPressEmailAddress.Address;

        return emailAddress;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="emailAddress"></param>
    /// <param name="wordPressEmailAddress"></param>
    /// <returns></returns>
    public static WordPressEmailAddress ToWordPressEmailAddress(this EmailAddress emailAddress, WordPressEmailAddress wordPressEmailAddress = null)
    {
        // Unlike the reverse conversion, an existing target with an empty label keeps that label
        // when the source label is blank.
        if (wordPressEmailAddress == null)
        {
            wordPressEmailAddress = new WordPressEmailAddress() { Label = "Default" };
        }

        // "Yes" or "No" is what ToJalneLixEmailAddress reads back, so the flag survives a round
        // trip.
        wordPressEmailAddress.IsDefault = emailAddress.IsDefault ? "Yes" : "No";

        if (!String.IsNullOrWhiteSpace(emailAddress.Label))
        {
            wordPressEmailAddress.Label = emailAddress.Label;
        }

        wordPressEmailAddress.Address = emailAddress.Email;

        return wordPressEmailAddress;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="street1"></param>
    /// <param name="street2"></param>
    /// <param name="street3"></param>
    /// <param name="street4"></param>
    /// <param name="city"></param>
    /// <param name="region"></param>
    /// <param name="zip"></param>
    /// <param name="country"></param>
    /// <param name="label"></param>
    /// <param name="isDefault"></param>
    /// <param name="postAddress"></param>
    /// <returns></returns>
    public static PostAddress ToJalneLixPostAddress(
        String street1,
        String street2,
        String street3,
        String street4,
        String city,
        String region,
        String zip,
        String country,
        String label = null,
        Boolean isDefault = false,
        PostAddress postAddress = null)
    {
        // This overload takes loose fields instead of a WordPress object, but it applies the same
        // label rules as the extension overload below.
        if (postAddress == null)
        {
            postAddress = new PostAddress() { Label = "Default" };
        }
        else if (String.IsNullOrWhiteSpace(postAddress.Label))
        {
            postAddress.Label = "Default";
        }

        // Only the label is protected from blank input.
        if (!String.IsNullOrWhiteSpace(label))
        {
            postAddress.Label = label;
        }

        // Every street, city, region, zip and country field is overwritten, even with null, and
        // IsDefault becomes false whenever the caller omits it.
        postAddress.Street1 = street1;
        postAddress.Street2 = street2;
        postAddress.Street3 = street3;
        postAddress.Street4 = street4;
        postAddress.City = city;
        postAddress.Region = region;
        postAddress.Zip = zip;
        postAddress.Country = country;
        postAddress.IsDefault = isDefault;

        return postAddress;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="wordPressPostAddress"></param>
    /// <returns></returns>
    public static PostAddress ToJalneLixPostAddress(this WordPressPostAddress wordPressPostAddress, PostAddress postAddress = null)
    {
        if (postAddress == null)
        {
            postAddress = new PostAddress() { Label = "Default" };
        }
        else if (String.IsNullOrWhiteSpace(postAddress.Label))
        {
            postAddress.Label = "Default";
        }

        if (!String.IsNullOrWhiteSpace(wordPressPostAddress.Label))
        {
            postAddress.Label = wordPressPostAddress.Label;
        }

        postAddress.Country = wordPressPostAddress.Country;
        // WordPress State becomes Region, and every other field keeps its name.
        postAddress.Region = wordPressPostAddress.State;
        postAddress.City = wordPressPostAddress.City;
        postAddress.Street1 = wordPressPostAddress.Street1;
        postAddress.Street2 = wordPressPostAddress.Street2;
        postAddress.Street3 = wordPressPostAddress.Street3;
        postAddress.Street4 = wordPressPostAddress.Street4;
        postAddress.Zip = wordPressPostAddress.Zip;
        // As with email, only the exact string "Yes" makes the address the default.
        postAddress.IsDefault = wordPressPostAddress.IsDefault == "Yes";

        return postAddress;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="postAddress"></param>
    /// <param name="wordPressPostAddress"></param>
    /// <returns></returns>
    public static WordPressPostAddress ToWordPressPostAddress(this PostAddress postAddress, WordPressPostAddress wordPressPostAddress = null)
    {
        if (wordPressPostAddress == null)
        {
            wordPressPostAddress = new WordPressPostAddress() { Label = "Default" };
        }

        if (!String.IsNullOrWhiteSpace(postAddress.Label))
        {
            wordPressPostAddress.Label = postAddress.Label;
        }

        wordPressPostAddress.Country = postAddress.Country;
        // Region goes back out as State, which mirrors ToJalneLixPostAddress.
        wordPressPostAddress.State = postAddress.Region;
        wordPressPostAddress.City = postAddress.City;
        wordPressPostAddress.Street1 = postAddress.Street1;
        wordPressPostAddress.Street2 = postAddress.Street2;
        wordPressPostAddress.Street3 = postAddress.Street3;
        wordPressPostAddress.Street4 = postAddress.Street4;
        wordPressPostAddress.Zip = postAddress.Zip;
        wordPressPostAddress.IsDefault = postAddress.IsDefault ? "Yes" : "No";

        return wordPressPostAddress;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="wordPressPhoneNumber"></param>
    /// <param name="phoneNumber"></param>
    /// <returns></returns>
    public static PhoneNumber ToJalneLixPhoneNumber(this WordPressPhoneNumber wordPressPhoneNumber, PhoneNumber phoneNumber = null)
    {
        // The flag is captured before phoneNumber may be replaced. Because of this, SMS support is
        // worked out only for a newly created number, and an existing number keeps its
        // IsSupportSMS.
        var isNewEntity = phoneNumber == null;

        if (phoneNumber == null)
        {
            phoneNumber = new PhoneNumber() { Label = "Default" };
        }
        else if (String.IsNullOrEmpty(phoneNumber.Label))
        {
            phoneNumber.Label = "Default";
        }

        if (!String.IsNullOrWhiteSpace(wordPressPhoneNumber.Label))
        {
            phoneNumber.Label = wordPressPhoneNumber.Label;
        }

        // Country becomes CountryCode, Area becomes AreaCode and Number becomes LocalNumber.
        phoneNumber.CountryCode = wordPressPhoneNumber.Country;
        phoneNumber.AreaCode = wordPressPhoneNumber.Area;
        phoneNumber.LocalNumber = wordPressPhoneNumber.Number;
        phoneNumber.Extension = wordPressPhoneNumber.Extension;
        phoneNumber.IsDefault = wordPressPhoneNumber.IsDefault == "Yes";

        if (isNewEntity)
        {
            // The check runs after the label step, so it judges a non-blank WordPress label rather
            // than "Default".
            phoneNumber.IsSupportSMS = PhoneNumberUtil.IsSupportSMS(phoneNumber.Label);
        }

        return phoneNumber;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="phoneNumber"></param>
    /// <param name="wordPressPhoneNumber"></param>
    /// <returns></returns>
    public static WordPressPhoneNumber ToWordPressPhoneNumber(this PhoneNumber phoneNumber, WordPressPhoneNumber wordPressPhoneNumber = null)
    {
        if (wordPressPhoneNumber == null)
        {
            wordPressPhoneNumber = new WordPressPhoneNumber() { Label = "Default" };
        }

        if (!String.IsNullOrWhiteSpace(phoneNumber.Label))
        {
            wordPressPhoneNumber.Label = phoneNumber.Label;
        }

        // This reverses the field mapping of ToJalneLixPhoneNumber. IsSupportSMS has no WordPress
        // counterpart and is not sent.
        wordPressPhoneNumber.Country = phoneNumber.CountryCode;
        wordPressPhoneNumber.Area = phoneNumber.AreaCode;
        wordPressPhoneNumber.Number = phoneNumber.LocalNumber;
        wordPressPhoneNumber.Extension = phoneNumber.Extension;
        wordPressPhoneNumber.IsDefault = phoneNumber.IsDefault ? "Yes" : "No";

        return wordPressPhoneNumber;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="phoneNumber"></param>
    /// <param name="wpPhoneNumber"></param>
    /// <returns></returns>
    public static Boolean ComparePhoneNumber(PhoneNumber phoneNumber, String wpPhoneNumber)
    {
        (var countryCode, var areaCode, var localNumber, var extension) = PhoneNumberUtil.Parse(wpPhoneNumber, "");

        // PhoneNumberUtil.Parse splits the WordPress string into country, area, local and
        // extension parts. The numbers match only when all four parts are equal, so a different
        // extension alone gives false.
        return phoneNumber.CountryCode == countryCode &&
               phoneNumber.AreaCode == areaCode &&
               phoneNumber.LocalNumber == localNumber &&
               phoneNumber.Extension == extension;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="contactMeta"></param>
    /// <param name="externalEntity"></param>
    /// <typeparam name="TEntity"></typeparam>
    /// <returns></returns>
    public static WordPressCustomField ConvertEntityMetaToWordPressCustomField<TEntity>(TEntity contactMeta, WordPressCustomField externalEntity = null)
        where TEntity : EntityMeta<TEntity>
    {
        // Null input throws before anything is written to the target.
        if (contactMeta == null)
        {
            throw new ApplicationException("Error: Entity parameter is null!");
        }

        if (externalEntity == null)
        {
            // A new field starts Active, and an existing field keeps its status.
            externalEntity = new WordPressCustomField() { Status = WordPressStatus.Active };
        }

        // The WordPress field name comes from the meta's Description, not from its Name.
        externalEntity.FieldName = contactMeta.Description;
        externalEntity.AllowMultipleSelect = contactMeta.AllowMultipleSelect;

        // Long and Double are mapped to Number; String is mapped to Textbox with the text types.
        if (contactMeta.DataType == DataType.Long || contactMeta.DataType == DataType.Double)
        {
            externalEntity.DataType = WordPressCustomFieldType.Number;
        }
        else if (contactMeta.DataType == DataType.Bool || contactMeta.DataType == DataType.Boolean)
        {
            externalEntity.DataType = WordPressCustomFieldType.Boolean;
        }
        else if (contactMeta.DataType == DataType.DateTime)
        {
            externalEntity.DataType = WordPressCustomFieldType.Date;
        }
        else if (contactMeta.DataType == DataType.File)
        {
            externalEntity.DataType = WordPressCustomFieldType.File;
        }
        else if (contactMeta.DataType == DataType.SingleSelect)
        {
            // Select is the only type whose choices are carried across, serialised as a JSON list
            // of strings. A null list is sent as an empty list, and for every other type an
            // existing DataValues is left untouched.
            externalEntity.DataType = WordPressCustomFieldType.Select;

            externalEntity.DataValues = (contactMeta.DataValues ?? new List<String>()).ToJson();
        }
        else if (contactMeta.DataType == DataType.ListSingleItem || contactMeta.DataType == DataType.ListMultiItem)
        {
            // Both list types become Multi_Select, and Multi_Select comes back as ListSingleItem,
            // so a ListMultiItem meta reads back as ListSingleItem.
            externalEntity.DataType = WordPressCustomFieldType.Multi_Select;
        }
        else if (contactMeta.DataType == DataType.Text || contactMeta.DataType == DataType.TextLong || contactMeta.DataType == DataType.TextArea || contactMeta.DataType == DataType.String)
        {
            externalEntity.DataType = WordPressCustomFieldType.Textbox;
        }
        else if (contactMeta.DataType == DataType.Reference)
        {
            // Reference becomes Hidden, which the reverse mapping turns back into Reference.
            externalEntity.DataType = WordPressCustomFieldType.Hidden;
        }
        else if (contactMeta.DataType == DataType.Currency)
        {
            externalEntity.DataType = WordPressCustomFieldType.Number_Decimal;
        }
        else
        {
            // Any DataType not handled above is logged and then thrown as ApplicationException.
            var error = $"Unknown DataType: {contactMeta.DataType}";

            LOG.LogError("{Error}", error);

            throw new ApplicationException(error);
        }

        // Timestamp is stamped with the current UTC time on every successful conversion.
        externalEntity.Timestamp = DateTime.UtcNow;

        return externalEntity;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="externalEntity"></param>
    /// <param name="entityMeta"></param>
    /// <typeparam name="TMeta"></typeparam>
    /// <returns></returns>
    public static TMeta ConvertWordPressCustomFieldToEntityMeta<TMeta>(WordPressCustomField externalEntity, TMeta entityMeta = default)
        where TMeta : EntityMeta<TMeta>, new()
    {
        if (externalEntity == null)
        {
            throw new ApplicationException("Error: WordPress entity is null!");
        }

        // Blank names are rejected before trimming, which gives them a message of their own.
        if (String.IsNullOrWhiteSpace(externalEntity.FieldName))
        {
            throw new ApplicationException("Error: WordPress Field Name is null or empty!");
        }

        // "Shoe Size!" gives the Name "ShoeSize". A name made only of symbols, such as "%%", trims
        // to empty and is rejected below.
        var name = TrimDescription<TMeta>(externalEntity.FieldName);

        if (String.IsNullOrWhiteSpace(name))
        {
            var error = $"{externalEntity.FieldName} cannot be empty after removing special characters";

            LOG.LogError("{Error}", error);

            throw new ApplicationException(error);
        }

        // Name, ColumnName, ColumnLength 256 and Printable are set only on a new meta. An existing
        // meta keeps them, so renaming the WordPress field changes only Description.
        if (entityMeta == null)
        {
            entityMeta = new TMeta()
            {
                Name = name,
                ColumnName = AddColumnPrefix<TMeta>(externalEntity.FieldName),
                ColumnLength = 256,
                Printable = true
            };
        }

        entityMeta.Description = externalEntity.FieldName;
        entityMeta.AllowMultipleSelect = externalEntity.AllowMultipleSelect;

        // Textbox comes back as TextLong and Number as Double. As a result, a Text, String or Long
        // meta sent out and read back returns as TextLong or Double, and Double goes back out as
        // Number.
        switch (externalEntity.DataType)
        {
            case WordPressCustomFieldType.Textbox:
                entityMeta.DataType = DataType.TextLong;
                break;

            case WordPressCustomFieldType.Number:
                entityMeta.DataType = DataType.Double;
                break;

            case WordPressCustomFieldType.Multi_Select:
                entityMeta.DataType = DataType.ListSingleItem;
                break;

            case WordPressCustomFieldType.File:
                entityMeta.DataType = DataType.File;
                break;

            case WordPressCustomFieldType.Date:
                entityMeta.DataType = DataType.DateTime;
                break;

            case WordPressCustomFieldType.Number_Decimal:
                entityMeta.DataType = DataType.Currency;
                break;

            case WordPressCustomFieldType.Boolean:
                entityMeta.DataType = DataType.Bool;
                break;

            case WordPressCustomFieldType.Hidden:
                entityMeta.DataType = DataType.Reference;
                break;

            case WordPressCustomFieldType.Select:
                entityMeta.DataType = DataType.SingleSelect;

                // Blank DataValues give an empty list. Otherwise the text is parsed as a JSON list
                // of strings, which is the form ConvertEntityMetaToWordPressCustomField writes.
                entityMeta.DataValues = String.IsNullOrWhiteSpace(externalEntity.DataValues) ? new List<String>() : externalEntity.DataValues.FromJson<IList<String>>();
                break;

                
            // Any value without a case above is logged and then thrown as ApplicationException.
            default:
            {
                var error = $"Unknown DataType: {externalEntity.DataType}";

                LOG.LogError("{Error}", error);

                throw new ApplicationException(error);
            }
        }

        // Timestamp is set only after the type has been mapped, so a throw above leaves it
        // unchanged.
        entityMeta.Timestamp = DateTime.UtcNow;

        return entityMeta;
    }

    /// <summary>
    /// This is a WordPress custom made endpoint.  You must set the password and user id fields
    /// </summary>
    /// <param name="url"></param>
    public static void PostWithPassword(String url)
    {
        // The password and user_id travel as form fields through Post.
        var dictionary = new Dictionary<String, String>() { ["password"] = "YOUR_PASSWORD_HERE", ["user_id"] = "1" };

        Post(url, dictionary);
    }

    /// <summary>
    /// This is a WordPress custom made endpoint.  You must POST a JSON structure with the password and user id
    /// </summary>
    /// <param name="url"></param>
    public static void PostWithPasswordInJsonFormat(String url)
    {
        // These are the same two fields as PostWithPassword, sent instead as a UTF-8 JSON body.
        var dictionary = new Dictionary<String, String>() { ["password"] = "YOUR_PASSWORD_HERE", ["user_id"] = "1" };

        using (var client = new HttpClient())
        {
            // Build request
            var content = new StringContent(dictionary.ToJson(), Encoding.UTF8, "application/json");

            // Call external system
            client.PostAsync(url, content).GetAwaiter().GetResult().EnsureSuccessStatusCode();
        }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="url"></param>
    /// <param name="dictionary"></param>
    public static void Post(String url, IDictionary<String, String> dictionary)
    {
        // Each call creates and disposes its own HttpClient. The dictionary goes out as
        // application/x-www-form-urlencoded, the call blocks until the response arrives, and a
        // non-success status throws HttpRequestException.
        using (var client = new HttpClient())
        {
            // Build request
            var content = new FormUrlEncodedContent(dictionary);

            // Call external system
            client.PostAsync(url, content).GetAwaiter().GetResult().EnsureSuccessStatusCode();
        }
    }
}
