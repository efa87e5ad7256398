/*
 * Rebuilds the Segment tree in one pass. It creates a new root segment, copies the segments owned
 * by the first orphaned segment under that root, and then re-parents and re-owns segments. Run
 * first clears the log directory and then calls CreateRootSegment. Its returned id and its out
 * list of orphan ids (segments whose OwnerId matches no Personal row) drive the later loop. Each
 * read calls Query and then consumes access.Connection.ADOReader inside a using block before the
 * next call.
 */
using System.Collections.Generic;
using System.Data;
using PELDEBEX.ServerCluster.Database;


namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData56 : IUpdateData
    {
        public void Run(Database.Access access)
        {
            // The log directory is cleared before any database change.
            if (System.IO.Directory.Exists(@"C:\WTM\Log"))
                Utils.Common.Disk.DeleteAllFiles(@"C:\WTM\Log", true);

            IList<int> root;
            var rootId = CreateRootSegment(access, out root);
            // GetAllSegments returns a list that is fully read before the loop, so the updates
            // inside the loop do not change which segments are visited; the list already includes
            // the new root and the copies.
            foreach (var segment in GetAllSegments(access))
            {
                InitializeSegment(access, segment.Id, rootId);
                // For each orphan r other than this segment's owner, row r itself is rewritten to
                // sit under the root and to be owned by the current segment. Since this repeats
                // for every segment, each orphan ends up owned by the last qualifying segment the
                // loop visits.
                foreach (var r in root)
                {
                    if (r == segment.OwnerId)
                        continue;

                    LinkSegmentAndOwner(access, segment.Id, rootId, r);
                }

                // The children are queried after InitializeSegment has run for this segment, and
                // each one gets its ParentId set to this segment's Id, the value the query matched
                // on.
                foreach (var child in GetAllSegmentIdsByParentId(access, segment.Id))
                {
                    LinkItemAndSegment(access, segment.Id, child);
                }
            }
        }

        private void InitializeSegment(Database.Access access, int id, int rootId)
        {
            Parameters p = new Database.Parameters();
            p.Add("@Id", id);
            p.Add("@ParentId", rootId);
            access.ExecuteCommand("UPDATE Segment SET ParentId = @ParentId WHERE Id = @Id", p);
        }

        /// <summary>
        /// Inserts the root segment and duplicates the subtree owned by the first orphan beneath
        /// it, then returns the new root's Id; the out list holds the orphan ids found before any
        /// insert.
        /// </summary>
        private int CreateRootSegment(Database.Access access, out IList<int> root)
        {
            string q = "SELECT MAX(Id) FROM Segment";
            access.Query(q);
            int maxId;
            using (IDataReader r = access.Connection.ADOReader)
            {
                r.Read();
                // MAX over an empty table yields NULL, and the int cast then throws.
                maxId = (int) r[0];
            }

            root = new List<int>();
            q = "SELECT L.Id FROM Segment L LEFT OUTER JOIN Personal P ON L.OwnerId = P.Id";
            // The @MAX bound limits the result to rows that existed before this method inserts
            // anything.
            q += " WHERE P.Id IS NULL AND L.Id <= @MAX";
            Parameters p = new Database.Parameters();
            p.Add("@MAX", maxId);
            access.Query(q, p);
            using (IDataReader re = access.Connection.ADOReader)
            {
                while (re.Read())
                {
                    root.Add((int) re["Id"]);
                }
            }
            // Throws ArgumentOutOfRangeException when no orphan exists; which orphan comes first
            // depends on the database, since the query has no ORDER BY.
            int ownerId = root[0];

            q = "INSERT INTO Segment (Name, OwnerId) OUTPUT Inserted.Id VALUES (N'Segment root', @OwnerId)";
            p = new Database.Parameters();
            p.Add("@Id", maxId);
            p.Add("@OwnerId", ownerId);
            int id = access.InsertWithAutoIncrementId(q, p);

            q = "UPDATE Segment SET ParentId = @ParentId WHERE Id = @Id";
            p = new Database.Parameters();
            // The first orphan is hung under the new root.
            p.Add("@Id", ownerId);
            p.Add("@ParentId", id);
            access.ExecuteCommand(q, p);

            IList<SegmentRecord> segments = new List<SegmentRecord>();
            IDictionary<int, int> mapIndexSegment = new Dictionary<int, int>();
            IList<int> segmentBackupId = new List<int>();
            int index = 0;
            // Id != @Id excludes the new root, which also carries OwnerId = ownerId.
            q = "SELECT * FROM Segment WHERE OwnerId = @OwnerId AND Id != @Id";
            p = new Database.Parameters();
            p.Add("@OwnerId", ownerId);
            p.Add("@Id", id);
            access.Query(q, p);
            using (IDataReader r = access.Connection.ADOReader)
            {
                while (r.Read())
                {
                    // ParentId and Name must be non-NULL for these casts.
                    var s = new SegmentRecord
                    {
                        Id = (int) r["Id"],
                        Name = (string) r["Name"],
                        ParentId = (int) r["ParentId"]
                    };
                    segments.Add(s);
                    // Maps an original Id to its position in segments, which is also its copy's
                    // position in segmentBackupId, because both lists are appended in the same
                    // order.
                    mapIndexSegment.Add(s.Id, index++);
                }
            }

            foreach (var child in segments)
            {
                // A copy gets only its Name at insert time; its OwnerId is then pointed at the new
                // root.
                q = "INSERT INTO Segment (Name) OUTPUT Inserted.Id VALUES (@Name)";
                p = new Database.Parameters();
                p.Add("@Name", child.Name);
                int newChild = access.InsertWithAutoIncrementId(q, p);
                segmentBackupId.Add(newChild);

                q = "UPDATE Segment SET OwnerId = @OwnerId WHERE Id = @Id";
                p = new Database.Parameters();
                p.Add("@Id", newChild);
                p.Add("@OwnerId", id);
                access.ExecuteCommand(q, p);
            }

            for (int i = 0; i < segmentBackupId.Count; i++)
            {
                // Mirrors the original parent links onto the copies. For example, originals 10
                // (parent 11) and 11 (parent 11) copied to 50 and 51 give 50→51 and 51→51.
                // KeyNotFoundException is thrown if a parent is not among the selected rows.
                var anyIndex = mapIndexSegment[segments[i].ParentId];
                var childId = segmentBackupId[i];
                var parentId = segmentBackupId[anyIndex];
                q = "UPDATE Segment SET ParentId = @ParentId WHERE Id = @Id";
                p = new Database.Parameters();
                p.Add("@Id", childId);
                p.Add("@ParentId", parentId);
                access.ExecuteCommand(q, p);
            }

            // Starts at 1 because root[0] already owns the new root; every other orphan becomes
            // owned by the new root.
            for (int i = 1; i < root.Count; i++)
            {
                var anyId = root[i];
                q = "UPDATE Segment SET OwnerId = @OwnerId WHERE Id = @Id";
                p = new Database.Parameters();
                p.Add("@Id", anyId);
                p.Add("@OwnerId", id);
                access.ExecuteCommand(q, p);
            }

            return id;
        }

        /// <summary>
        /// Sets row i's ParentId to segId.
        /// </summary>
        private void LinkItemAndSegment(Database.Access access, int segId, int i)
        {
            Parameters p = new Parameters();
            p.Add("@Id", i);
            p.Add("@ParentId", segId);
            access.ExecuteCommand("UPDATE Segment SET ParentId = @ParentId WHERE Id = @Id", p);
        }

        /// <summary>
        /// Row id is placed under rootId and owned by segId.
        /// </summary>
        private void LinkSegmentAndOwner(Database.Access access, int segId, int rootId, int id)
        {
            Database.Parameters p = new Database.Parameters();
            p.Add("@Id", id);
            p.Add("@ParentId", rootId);
            p.Add("@OwnerId", segId);
            access.ExecuteCommand("UPDATE Segment SET ParentId = @ParentId, OwnerId = @OwnerId WHERE Id = @Id", p);
        }

        /// <summary>
        /// OwnerId must be non-NULL on every row, or the cast throws.
        /// </summary>
        private IEnumerable<SegmentOwner> GetAllSegments(Database.Access access)
        {
            access.Query("SELECT * FROM Segment");
            IList<SegmentOwner> segments = new List<SegmentOwner>();
            using (IDataReader r = access.Connection.ADOReader)
            {
                while (r.Read())
                {
                    SegmentOwner s = new SegmentOwner();
                    s.Id = (int) r["Id"];
                    s.OwnerId = (int) r["OwnerId"];
                    segments.Add(s);
                }
            }
            return segments;
        }

        /// <summary>
        /// Returns the Ids of the direct children of segment id.
        /// </summary>
        private IEnumerable<int> GetAllSegmentIdsByParentId(Database.Access access, int id)
        {
            Database.Parameters p = new Database.Parameters();
            p.Add("@Id", id);
            access.Query("SELECT * FROM Segment WHERE ParentId = @Id", p);
            IList<int> ids = new List<int>();
            using (IDataReader r = access.Connection.ADOReader)
            {
                while (r.Read())
                {
                    ids.Add((int) r["Id"]);
                }
            }

            return ids;
        }

        #region Nested type: SegmentRecord

        /// <summary>
        /// Row snapshot used to rebuild parent links among the copies.
        /// </summary>
        private class SegmentRecord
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

        #region Nested type: SegmentOwner

        /// <summary>
        /// Id and OwnerId pair used by the main loop.
        /// </summary>
        private class SegmentOwner
        {
            private int id;
            private int ownerId;

            public int Id
            {
                get { return id; }
                set { id = value; }
            }

            public int OwnerId
            {
                get { return ownerId; }
                set { ownerId = value; }
            }
        }

        #endregion
    }
}
