/*
 * Extracts field values from text by turning a template into a capture pattern, and substitutes
 * values back into text. Placeholders in the template are found with one regex and replaced by a
 * capturing regex to build the data pattern. The groups of that pattern's first match in the data
 * are then paired in order with the placeholder texts. GetContrastString goes the other way,
 * applying each dictionary pair as a regex replacement.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PELDEBEX.Utils.Common
{
    public class RegexUtils
    {
        /// <summary>
        /// 针对文本进行属性配置
        /// </summary>
        /// <param name="propertyRegexString">属性获取内容文本的表达式</param>
        /// <param name="propertyPatternString">属性获取的表达式</param>
        /// <param name="dataRegexString">内容文本获取属性值的表达式</param>
        /// <param name="dataValue">属性值的内容文本</param>
        /// <returns></returns>
        public static IDictionary<string, string> GetDataUsingRegex(string propertyRegexString, string propertyPatternString, string dataRegexString, string dataValue)
        {
            if (propertyRegexString == null)
            {
                throw new ArgumentNullException("propertyRegexString");
            }
            if (dataRegexString == null)
            {
                throw new ArgumentNullException("dataRegexString");
            }

            if (propertyPatternString == null)
                return new Dictionary<string, string>();

            if (dataValue == null)
                dataValue = "";

            /* 解析属性表达式 */
            IList<string> properties = RegexUtils.AnalyzePatternString(propertyPatternString, propertyRegexString);
            /* 生成属性值表达式 */
            string dataPatternString = Regex.Replace(propertyPatternString, propertyRegexString, dataRegexString);

            // A null template yields an empty dictionary before any matching is done.
            return GetDataUsingRegex(properties, dataPatternString, dataValue);
        }


        public static IDictionary<string, string> GetDataUsingRegex(IList<string> properties, string dataPatternString, string dataValue)
        {
            if (properties == null)
                return new Dictionary<string, string>();

            if (dataPatternString == null)
                return new Dictionary<string, string>();

            if (dataValue == null)
                dataValue = "";

            /* 解析属性值表达式 */
            IList<string> change = RegexUtils.AnalyzePatternGroupString(dataPatternString, dataValue, true);
            // No match gives an empty group list, so this throws whenever there are placeholders;
            // it also throws if the capture regex adds other than one group per placeholder.
            if (properties.Count != change.Count)
                throw new ArgumentException("Value " + dataValue + " does not match pattern " + dataPatternString + ".");

            /* 生成对应关系 */
            IDictionary<string, string> data = new Dictionary<string, string>();
            for (int i = 0; i < properties.Count; i++)
            {
                // A placeholder that occurs twice keeps the value of its last group.
                data[properties[i]] = change[i];
            }

            return data;
        }

        /// <summary>
        /// 分解表达式，用的是分组规则
        /// </summary>
        /// <param name="regexString"></param>
        /// <param name="dataString"></param>
        /// <returns></returns>
        public static IList<string> AnalyzePatternGroupString(string regexString, string dataString, bool ignoreFirst = false)
        {
            if (regexString == null)
                return new List<string>();

            if (dataString == null)
                dataString = "";

            Match match = Regex.Match(dataString, regexString);
            if (!match.Success)
                return new List<string>();

            IList<string> list = new List<string>();
            for (int i = 0; i < match.Groups.Count; i++)
            {
                if (ignoreFirst && i == 0)
                    continue;
                list.Add(match.Groups[i].Value);
            }
            return list;
        }

        /// <summary>
        /// 分解表达式，用的是表达式规则
        /// </summary>
        /// <param name="dataString"></param>
        /// <param name="patternString"></param>
        /// <returns></returns>
        public static IList<string> AnalyzePatternString(string dataString, string patternString)
        {
            IList<string> list = new List<string>();
            if (patternString == null)
                return list;

            if (dataString == null)
                dataString = "";

            Match match = Regex.Match(dataString, patternString);
            while (match.Success)
            {
                list.Add(match.Value);
                match = match.NextMatch();
            }
            return list;
        }

        /// <summary>
        /// Each key is a regex and each value a replacement string, so $ in a value is substitution
        /// syntax. Pairs apply in the dictionary's enumeration order, and later keys also see text
        /// inserted by earlier ones.
        /// </summary>
        public static string GetContrastString(string valueString, IDictionary<string, string> fieldValues)
        {
            if (valueString == null)
                return "";

            if (fieldValues == null)
                fieldValues = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> dataValue in fieldValues)
            {
                String key = dataValue.Key ?? "";
                String value = dataValue.Value ?? "";
                valueString = Regex.Replace(valueString, key, value);
            }
            return valueString;
        }
    }
}
