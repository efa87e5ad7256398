/*
 * Splits a script into batches at lines that contain only GO, ignoring case and surrounding
 * whitespace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PELDEBEX.ServerCluster.Personal
{
    public class SqlParser
    {
        public IList<string> GetSql(string sqlString)
        {
            var result = new List<string>();
            var sb = new StringBuilder();
            using (var sr = new StringReader(sqlString))
            {
                string s;
                while ((s = sr.ReadLine()) != null)
                {
                    // Only a whole line counts, so "GO 2" or "SELECT 1 GO" stays inside the batch.
                    // The GO line itself is dropped.
                    if (string.Compare(s.Trim(), "GO", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        var sq = sb.ToString().Trim();
                        // Blank batches are skipped, so "A\nGO\n\ngo\nB" gives two items, "A" and
                        // "B".
                        if (sq != string.Empty)
                            result.Add(sq);
                        sb.Remove(0, sb.Length);
                    }
                    else
                        sb.AppendFormat("{0}{1}", s, Environment.NewLine);
                }
            }

            // Text after the last GO, or a script with no GO at all, becomes the final batch.
            var sql = sb.ToString().Trim();
            if (sql != string.Empty)
                result.Add(sql);
            return result;
        }
    }
}
