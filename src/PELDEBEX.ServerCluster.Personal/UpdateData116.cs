/*
 * Clears a local viewer directory, then repairs note attachments and trims recording events. Each
 * attachment row gets a binaryFileId looked up from the file store its fileStoreId points at, and
 * these writes go inside one repeatable-read transaction. Afterwards the Event table's named
 * default constraints are dropped and recreated. Then every class type 15 event except the 470
 * with the latest start is deleted.
 */
using System;
using IO = System.IO;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData116 : IUpdateData
    {        
        public void Run(Access access)
        {
            if (IO.Directory.Exists(@"LocalPath\\WebcastViewer"))
                Disk.DeleteAllFiles(@"LocalPath\\WebcastViewer", true);

            UpdateBinaryFileId(access);
            CleanRecording(access);
        }

        /// <summary>
        /// Both lookups are loaded fully into dictionaries before the transaction starts.
        /// Dictionary.Add throws ArgumentException if a query returns the same id twice.
        /// </summary>
        internal void UpdateBinaryFileId(Access access)
        {
            string fileStoreQuery = @"
SELECT	a.id,
		a.binaryFileId
FROM	dbo.FileStore	a";
            access.Query(fileStoreQuery);

            Dictionary<Guid, Guid> fileStores = new Dictionary<Guid, Guid>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    Guid id = (Guid)reader["id"];
                    Guid binaryFileId = (Guid)reader["binaryFileId"];
                    fileStores.Add(id, (binaryFileId));
                }
            }

            // The query aliases fileStoreId as binaryFileId, so the reader below reads the file
            // store id under that name. Rows with a NULL fileStoreId and the one fixed id are
            // excluded.
            string attachmentQuery = @"
SELECT	a.Id,
		a.fileStoreId AS binaryFileId
FROM	dbo.NoteAttachment a WITH (NOLOCK)
WHERE	a.Id != '0B027440-756B-44C8-8430-9FDFB1CF9FEF'
		AND a.fileStoreId IS NOT NULL";
            access.Query(attachmentQuery);

            Dictionary<Guid, Guid> noteAttachments = new Dictionary<Guid, Guid>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    Guid id = (Guid)reader["id"];
                    Guid fileStoreId = (Guid)reader["binaryFileId"];
                    noteAttachments.Add(id, (fileStoreId));
                }
            }

            // All attachment updates share the transaction opened here with RepeatableRead. If any
            // ExecuteCommand throws, CommitTransaction is not reached.
            access.BeginTransaction(IsolationLevel.RepeatableRead);
            foreach (var na in noteAttachments)
            {
                Guid binaryFileId;
                // When the attachment's file store id is not a key in fileStores, TryGetValue
                // leaves binaryFileId at the default Guid value, and that value is still written.
                fileStores.TryGetValue(na.Value, out binaryFileId);
                Parameters parameters = new Parameters();
                parameters.Add("0", binaryFileId);
                parameters.Add("1", na.Key);
                access.ExecuteCommand("UPDATE dbo.NoteAttachment SET binaryFileId=@0 WHERE id=@1", parameters);
            }
            access.CommitTransaction();
        }


        internal void CleanRecording(Access access)
        {
            // SQL Server allows one default constraint per column and requires unique constraint
            // names in a schema, so these drops must run before the matching adds. Any constraint
            // named here that does not exist makes SQL Server raise an error.
            string query = @"
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_isArchived]
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_bufferState]
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_hasData]
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_errorFlag]
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_hasScreenShots]
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_hasAlternativeAudio]
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_concurrentDataSessions]
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_hasWhiteboard]
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_hasApplicationShare]
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_hasScreenShareImages]
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_hasSpeakerDeckImages]
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_visibleToHost]
ALTER TABLE [dbo].[Event] DROP CONSTRAINT [df_Event_playbackRequired]
";
            access.ExecuteCommand(query, new Parameters(), 300);
  

            // Recreates each dropped constraint under the same name, with a default of 'false' for
            // its column.
            query = @"
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_isArchived]  DEFAULT ('false') FOR [isArchived]
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_bufferState]  DEFAULT ('false') FOR [bufferState]
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_hasData]  DEFAULT ('false') FOR [hasData]
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_errorFlag]  DEFAULT ('false') FOR [errorFlag]
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_hasScreenShots]  DEFAULT ('false') FOR [hasScreenShots]
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_hasAlternativeAudio]  DEFAULT ('false') FOR [hasAlternativeAudio]
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_concurrentDataSessions]  DEFAULT ('false') FOR [concurrentDataSessions]
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_hasWhiteboard]  DEFAULT ('false') FOR [hasWhiteboard]
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_hasApplicationShare]  DEFAULT ('false') FOR [hasApplicationShare]
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_hasScreenShareImages]  DEFAULT ('false') FOR [hasScreenShareImages]
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_hasSpeakerDeckImages]  DEFAULT ('false') FOR [hasSpeakerDeckImages]
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_visibleToHost]  DEFAULT ('false') FOR [visibleToHost]
ALTER TABLE [dbo].[Event] ADD  CONSTRAINT [df_Event_playbackRequired]  DEFAULT ('false') FOR [playbackRequired]
";
            access.ExecuteCommand(query, new Parameters(), 300);

            // Copies the ids of the 470 class type 15 events with the latest start into #keeps,
            // then deletes every other class type 15 event. With 500 such events the 30 oldest go;
            // with 470 or fewer, none are deleted.
            query = @"
WITH cte_keep 
AS
(
	SELECT	TOP(470)
			a.id
	FROM	event a WITH (NOLOCK)
	WHERE	a.clsType = 15
	ORDER BY a.start DESC
)
SELECT	id
INTO	#keeps
FROM	cte_keep
OPTION	(RECOMPILE);

DELETE	a
FROM	Event a WITH (NOLOCK)
		LEFT JOIN #keeps b WITH (NOLOCK)
			ON a.id = b.id
WHERE	b.id IS NULL
		AND a.clsType = 15
OPTION	(RECOMPILE);";
            access.ExecuteCommand(query, new Parameters(), 300);
        }

    }
}
