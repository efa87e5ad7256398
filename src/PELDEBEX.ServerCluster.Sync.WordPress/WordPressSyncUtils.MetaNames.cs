/*
 * Builds meta names from a WordPress field description by keeping only its letters and digits.
 * TrimDescription returns that bare text, while AddColumnPrefix puts "col_" in front of it, so
 * "Shoe Size (EU)" gives "ShoeSizeEU" and "col_ShoeSizeEU".
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;

using System;
using System.Text;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.Utils.Json;

/// <summary>
/// 
/// </summary>
public static partial class WordPressSyncUtils
{
    internal static string TrimDescription<TMeta>(string description)
        where TMeta : EntityMeta<TMeta>, new()
    {
        StringBuilder finalMetaName = new StringBuilder();

        foreach (var character in description)
        {
            // Char.IsLetterOrDigit accepts Unicode letters and digits, so accented letters survive
            // while spaces and punctuation are dropped.
            if (Char.IsLetterOrDigit(character))
            {
                finalMetaName.Append(character);
            }
        }

        return finalMetaName.ToString();
    }

    internal static string AddColumnPrefix<TMeta>(string description)
        where TMeta : EntityMeta<TMeta>, new()
    {
        StringBuilder columnName = new StringBuilder();

        columnName.Append("col_");

        foreach (var character in description)
        {
            if (Char.IsLetterOrDigit(character))
            {
                columnName.Append(character);
            }
        }

        return columnName.ToString();
    }
}
