/*
 * Table and column name strings for the relation stores. Each top-level constant names one table,
 * and the nested class with the matching name lists that table's columns. The column strings are
 * the same literals used in the Field attributes of the record classes, so renaming a column here
 * without changing the attribute, or the reverse, makes the two differ.
 */
namespace PELDEBEX.ServerCluster.Relation
{
    public static class Constants
    {
        public const string ItemNewTable = "ItemNew";
        public const string ItemRelationTable = "ItemRelation";
        public const string PropertyRelationTable = "PropertyRelation";
        /// <summary>
        /// The value is "ItemLink", which matches the nested class below, not the constant's own
        /// name.
        /// </summary>
        public const string LinkedItemTable = "ItemLink";
        public const string EntityRelationTable = "EntityRelation";

        /// <summary>
        /// Columns of the ItemNew table, one for each Field-mapped property on ItemNew.
        /// </summary>
        public class ItemNew
        {
            public const string Direction = "Direction";
            public const string IsKnown = "IsKnown";
            public const string IsRead = "IsRead";
            public const string ItemId = "ItemId";
            public const string ItemType = "ItemType";
            public const string UserId = "UserId";
        }

        public class ItemRelation
        {
            public const string Direction = "Direction";
            public const string LeftId = "LeftId";
            public const string LeftType = "LeftType";
            public const string RightId = "RightId";
            public const string RightType = "RightType";
        }

        public class PropertyRelation
        {
            public const string LeftId = "LeftId";
            public const string LeftType = "LeftType";
            public const string RightId = "RightId";
            public const string RightType = "RightType";
        }

        public class ItemLink
        {
            /// <summary>
            /// ItemLink names its two ends Primary and Secondary, where the other tables use Left
            /// and Right.
            /// </summary>
            public const string PrimaryId = "PrimaryId";
            public const string PrimaryType = "PrimaryType";
            public const string SecondaryId = "SecondaryId";
            public const string SecondaryType = "SecondaryType";
        }

        public class EntityRelation
        {
            public const string LeftId = "LeftId";
            public const string LeftType = "LeftType";
            public const string RightId = "RightId";
            public const string RightType = "RightType";
            /// <summary>
            /// Type appears only in this table and holds the kind of relation between the two
            /// entities.
            /// </summary>
            public const string Type = "Type";
        }
    }
}
