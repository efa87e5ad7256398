/*
 * Marks a property with the admin or field label it maps to, plus a WordPressDataType; it can be
 * applied to properties only.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [AttributeUsage(AttributeTargets.Property)]
    public class WordPressMappingAttribute : Attribute
    {
        public string AdminLabel
        {
            get
            {
                return adminLabel;
            }
            // Labels are stored lowercased, so AdminLabel = "FieldName" reads back as "fieldname";
            // assigning null throws because ToLower is called on it.
            set
            {
                adminLabel = value.ToLower();
            }
        }
        
        public string FieldLabel
        {
            get
            {
                return fieldLabel;
            }
            set
            {
                fieldLabel = value.ToLower();
            }
        }

        public WordPressDataType DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
            }
        }

        #region -- Private Members --

        private string adminLabel;

        private string fieldLabel;

        private WordPressDataType dataType;

        #endregion
    }
}
