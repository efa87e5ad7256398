/*
 * Holds the fixed table of index field definitions for documents and hands the same read-only
 * dictionary to every caller. The static constructor builds it once per type. Each block creates
 * an IndexFieldInfo from a key, an analysis mode, a value type and a flag, and adds it under its
 * own field name. Because Dictionary.Add throws on a repeated key, two entries with the same name
 * would fail type initialization and leave the class unusable.
 */
using System.Collections.Generic;
using RRiOUFLOYZuS95PTBC = PELDEBEX.ServerCluster.ShieldSystem.MdIUFV51KCjoYSfKNkZeZTki5AAc3YpupO34COQVkY06WqozLa5QZeKAXP0qNhDZfd1nXnDUU;
using POLtLv7LIkpnmjBbW5 = PELDEBEX.ServerCluster.ShieldSystem.CWMbbFNSvUdxvYH62vz4atyEWpePFTjYgjgoVXXgy7kDKWRKWwJyVBiS2q6JcXJAdNGNkkEsc;

using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// Instances carry no state; every instance returns the one static table.
    /// </summary>
    public class DocumentIndexFieldService : IIndexFieldService
    {
        private static readonly IReadOnlyDictionary<string, IndexFieldInfo> IndexFieldInfos;

        static DocumentIndexFieldService()
        {
            RRiOUFLOYZuS95PTBC.oiBdn0e4QgkWV2OXm9.rMn6dACzVjI14();
            var fieldInfos = new Dictionary<string, IndexFieldInfo>();

            {
                // Each brace block scopes its own fieldInfo variable, so the same name is reused
                // without clashing. This first key is also the id field key in
                // ContactIndexService.
                var fieldInfo = new IndexFieldInfo(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(600),
                    IndexType.NotAnalyzed, IndexFieldType.String, true);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                var fieldInfo = new IndexFieldInfo(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(3728), IndexType.Analyzed,
                    IndexFieldType.String, true);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                var fieldInfo = new IndexFieldInfo(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4084), IndexType.Analyzed,
                    IndexFieldType.String, true);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                var fieldInfo = new IndexFieldInfo(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4632), IndexType.Analyzed,
                    IndexFieldType.String, true);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                // The only entry typed as Long.
                var fieldInfo = new IndexFieldInfo(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1910), IndexType.Analyzed,
                    IndexFieldType.Long, true);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                // These two NotAnalyzed DateTime entries use the same keys as the created and
                // modified times in ContactIndexService.
                var fieldInfo = new IndexFieldInfo(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1004),
                    IndexType.NotAnalyzed,
                    IndexFieldType.DateTime, true);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                var fieldInfo = new IndexFieldInfo(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(980), IndexType.NotAnalyzed,
                    IndexFieldType.DateTime, true);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                // These two names come from FieldNames.DocumentFields constants, unlike the other
                // keys.
                var fieldInfo = new IndexFieldInfo(FieldNames.DocumentFields.Author, IndexType.Analyzed,
                    IndexFieldType.String, true);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                var fieldInfo = new IndexFieldInfo(FieldNames.DocumentFields.LastCheckIn, IndexType.NotAnalyzed,
                    IndexFieldType.String, true);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                var fieldInfo = new IndexFieldInfo(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1668), IndexType.Analyzed,
                    IndexFieldType.String, true);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                var fieldInfo = new IndexFieldInfo(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4650), IndexType.Analyzed,
                    IndexFieldType.String, true);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                // Only this entry and the next pass false as the last argument; their keys match
                // the relations and permission fields in ContactIndexService.
                var fieldInfo = new IndexFieldInfo(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(958), IndexType.Analyzed,
                    IndexFieldType.String,
                    false);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                var fieldInfo = new IndexFieldInfo(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(916), IndexType.Analyzed,
                    IndexFieldType.String,
                    false);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            {
                var fieldInfo = new IndexFieldInfo(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(940), IndexType.Analyzed,
                    IndexFieldType.String,
                    true);
                fieldInfos.Add(fieldInfo.FieldName, fieldInfo);
            }
            // Published only after every entry is added, so the table is complete before any
            // caller can read it.
            IndexFieldInfos = fieldInfos;
        }

        public DocumentIndexFieldService()
        {
            RRiOUFLOYZuS95PTBC.oiBdn0e4QgkWV2OXm9.rMn6dACzVjI14();
        }

        /// <summary>
        /// Returns the shared instance, not a copy, so every caller sees the same entries.
        /// </summary>
        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {
            return IndexFieldInfos;
        }
    }
}
