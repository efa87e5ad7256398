/*
 * Recomputes the Path column of every Segment row as the backslash-joined names from the top
 * ancestor down to the segment itself. Run loads all rows into a map keyed by Id once. For each
 * segment it then walks ParentId links through that map and writes the result with one UPDATE per
 * row.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData59 : IUpdateData
    {
        public void Run(Access access)
        {
            IDictionary<int, SegmentNode> id =  GetAllSegments(access);
            foreach (SegmentNode s in id.Values)
            {
                string path = GetSegmentPath(id, s);
                UpdateSegmentPath(access, s.Id, path);
            }
        }

        private void UpdateSegmentPath(Database.Access access, int id, string path)
        {
            Parameters p = new Parameters();
            p.Add("@Path", path);
            p.Add("@Id", id);
            access.ExecuteCommand("UPDATE Segment SET Path = @Path WHERE Id = @Id", p);
        }

        private string GetSegmentPath(IDictionary<int, SegmentNode> map, SegmentNode s)
        {
            StringBuilder builder = new StringBuilder();
            Stack<string> path = new Stack<string>();
            path.Push(s.Name);
            // The climb stops at a segment that is its own parent. A ParentId absent from the map
            // throws KeyNotFoundException, and a cycle that never reaches a self-parented row
            // loops forever.
            while (s.Id != s.ParentId)
            {
                s = map[s.ParentId];
                path.Push(s.Name);
            }
            // Popping returns the top ancestor first. For example, root "R" (Id 1, ParentId 1)
            // with child "A" (Id 2, ParentId 1) builds "R\A\".
            while (path.Count > 0)
            {
                builder.Append(path.Pop());
                builder.Append(@"\");
            }

            // Drops the trailing separator, so "R\A\" becomes "R\A"; at least one separator is
            // always appended, so the length is never negative.
            return builder.ToString(0, builder.Length - 1);
        }

        private IDictionary<int, SegmentNode> GetAllSegments(Database.Access access)
        {
            IDictionary<int, SegmentNode> map = new Dictionary<int, SegmentNode>();
            access.Query("SELECT Id, Name, ParentId FROM Segment");
            using (IDataReader r = access.Connection.ADOReader)
            {
                while (r.Read())
                {
                    var s = new SegmentNode
                    {
                        Id = (int)r["Id"], Name = (string)r["Name"], ParentId = (int)r["ParentId"]
                    };
                    // A duplicate Id would make Add throw.
                    map.Add(s.Id, s);
                }
            }


            return map;
        }

        #region Nested type: SegmentNode

        private class SegmentNode
        {
            private int id;
            private string name;
            private int parentId;

            public int Id
            {
                get { return id; }
                set { id = value; }
            }

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public int ParentId
            {
                get { return parentId; }
                set { parentId = value; }
            }
        }

        #endregion
    }
}
