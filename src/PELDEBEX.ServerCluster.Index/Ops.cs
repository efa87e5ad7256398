using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Item relations read through the raw database access.
    /// </summary>
    public static class ItemRelationOps
    {
        /// <summary>
        /// The relations whose right side is the given item.
        /// </summary>
        public static IList<ItemRelation> LoadAll(Access access, ItemType itemType, Guid itemId)
        {
            var parameters = new Parameters();
            parameters.Add("@RightType", itemType.ToString());
            parameters.Add("@RightId", itemId);
            return EntityDao<ItemRelation>.LoadAll(access, "SELECT * FROM ItemRelation WHERE RightType = @RightType AND RightId = @RightId", parameters);
        }
    }
}

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// System users read through the raw database access.
    /// </summary>
    public static class UserOps
    {
        /// <summary>
        /// The user's names, or null when no user has that id (or only a removed one, unless
        /// includeRemoved).
        /// </summary>
        public static SystemUser UserFromUserId(Access access, Guid userId, bool includeRemoved)
        {
            var parameters = new Parameters();
            parameters.Add("@Id", userId);
            access.Query("SELECT Id, FirstName, LastName FROM SystemUser WHERE Id = @Id" + (includeRemoved ? "" : " AND IsRemoved = 0"), parameters);
            using (var reader = access.Connection.ADOReader)
            {
                if (!reader.Read())
                    return null;
                return new SystemUser { Id = userId, FirstName = reader["FirstName"] as string, LastName = reader["LastName"] as string };
            }
        }
    }
}

namespace PELDEBEX.ServerCluster.Index
{
    internal static class SearchWordExtensions
    {
        /// <summary>
        /// Splits each word so that every "other letter" (a CJK ideograph, kana, hangul…) stands
        /// alone, as the analyzer indexes them one by one; the runs between them stay whole.
        /// </summary>
        public static List<string> SplitWithOtherLetter(this IEnumerable<string> words)
        {
            var result = new List<string>();
            foreach (var word in words)
            {
                var run = new StringBuilder();
                foreach (var c in word)
                {
                    if (char.GetUnicodeCategory(c) != UnicodeCategory.OtherLetter)
                    {
                        run.Append(c);
                        continue;
                    }
                    if (run.Length > 0)
                        result.Add(run.ToString());
                    run.Clear();
                    result.Add(c.ToString());
                }
                if (run.Length > 0)
                    result.Add(run.ToString());
            }
            return result;
        }
    }
}
