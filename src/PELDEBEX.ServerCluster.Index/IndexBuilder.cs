/*
 * Keeps one Lucene index per ResultType, each in a folder named after the type under
 * DirectoryConstants.IndexRootDirectory, in step with the records an IIndexService reports. Start
 * copies a server setting into Constants.ShowOwnedEmailOnly and launches a background loop; while
 * RunIndex is on, each pass runs Index over a fixed list of types and then sleeps
 * IndexSleepInterval. Each Index pass loads added and updated records, deletes their old documents
 * by Id term, deletes removed ids, writes fresh documents and calls UpdateIndexFields per record.
 * Every step opens and disposes its own IndexWriter, so no two writers hold a folder at once.
 * Optimize separately merges each listed type's index to one segment.
 */
namespace PELDEBEX.ServerCluster.Index
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using Lucene.Net.Analysis.Standard;
    using Lucene.Net.Documents;
    using Lucene.Net.Index;
    using Lucene.Net.Store;
    using Lucene.Net.Util;
    using Microsoft.Extensions.Logging;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Search;
    using PELDEBEX.ServerCluster.Server.Config;
    using PELDEBEX.Utils.Common;

    public class IndexBuilder
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        /// <summary>
        /// Maps a ResultType to the IIndexService that loads its records; used once per Index call.
        /// </summary>
        private readonly IIndexServiceFactory mIndexServiceFactory;
        /// <summary>
        /// Read on every loop pass for RunIndex and IndexSleepInterval, so changes apply without a
        /// restart.
        /// </summary>
        private readonly ILocalAppSettingsDao mLocalAppSettingsDao;
        /// <summary>
        /// Read only in Start, for the indexEmail setting.
        /// </summary>
        private readonly IServerSettingDao mServerSettingDao;

        public IndexBuilder(IIndexServiceFactory indexServiceFactory, ILocalAppSettingsDao localAppSettingsDao,
            IServerSettingDao serverSettingDao)
        {
            mIndexServiceFactory = indexServiceFactory;
            mLocalAppSettingsDao = localAppSettingsDao;
            mServerSettingDao = serverSettingDao;
        }

        /// <summary>
        /// Opens a writer on IndexRootDirectory/indexPath: createNew uses CREATE, which replaces
        /// any existing index, otherwise CREATE_OR_APPEND. Each caller disposes the writer, which
        /// commits and frees the folder's write lock that the next writer needs.
        /// </summary>
        private static IndexWriter InitIndexWriter(string indexPath, bool createNew)
        {
            Lucene.Net.Store.Directory directory = FSDirectory.Open(new DirectoryInfo(Path.Combine(DirectoryConstants.IndexRootDirectory, indexPath)));
            // The access field lists user ids apart by spaces: each id stays one term, as the
            // queries match it whole.
            var analyzer = new Lucene.Net.Analysis.Miscellaneous.PerFieldAnalyzerWrapper(new StandardAnalyzer(LuceneVersion.LUCENE_48),
                new Dictionary<string, Lucene.Net.Analysis.Analyzer> { [FieldNames.IndexFields.Permission] = new Lucene.Net.Analysis.Core.WhitespaceAnalyzer(LuceneVersion.LUCENE_48) });
            return new IndexWriter(directory, new IndexWriterConfig(LuceneVersion.LUCENE_48, analyzer) { OpenMode = createNew ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND });
        }

        /// <summary>
        /// Runs one pass for a type; any exception is logged and swallowed, so the worker goes on
        /// to the next type, and the one-second sleep in finally follows every type, success or
        /// failure.
        /// </summary>
        public void Index(ResultType resultType)
        {
            try
            {
                IIndexService indexService = mIndexServiceFactory.GetIndexDao(resultType);
                // True only when the type has no folder yet; it is fixed before any writer runs,
                // so the first pass creates the index and later passes append.
                var isCreateNew = !System.IO.Directory.Exists(Path.Combine(DirectoryConstants.IndexRootDirectory, resultType.ToString()));
                IndexObject(resultType.ToString(), indexService, isCreateNew);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Index object {resultType} failed", resultType);
            }
            finally
            {
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Order matters: old documents of added and updated records are deleted by Id before fresh
        /// ones are added, otherwise every pass would add another document with the same Id.
        /// </summary>
        private void IndexObject(string resultType, IIndexService indexService, bool createNew)
        {
            IList<IndexInfo> newIndexInfos;
            using (new MeasureExecutionTime($"loadAll {resultType} with method {DBIndexUpdateMethod.Add}"))
                newIndexInfos = indexService.LoadAll(DBIndexUpdateMethod.Add);

            // Also runs for added records, so a record listed again does not end up with two
            // documents for its Id.
            using (new MeasureExecutionTime($"deleteToUpdate {resultType}..."))
                DeleteToUpdate(resultType, newIndexInfos);

            IList<IndexInfo> updateIndexInfos;
            using (new MeasureExecutionTime($"loadAll {resultType} with method {DBIndexUpdateMethod.Update}"))
                updateIndexInfos = indexService.LoadAll(DBIndexUpdateMethod.Update);

            using (new MeasureExecutionTime($"deleteToUpdate {resultType}..."))
                DeleteToUpdate(resultType, updateIndexInfos);

            IList<Guid> deleteIds;
            using (new MeasureExecutionTime($"loadAll delete data {resultType}..."))
                deleteIds = indexService.LoadAllDeleteIds();
            // Errors in the delete and write steps are logged and not rethrown, so the loop over
            // deleteIds below still runs.
            try
            {
                using (new MeasureExecutionTime($"deleteDocuments {resultType}..."))
                    DeleteDocuments(resultType, deleteIds);

                using (new MeasureExecutionTime($"indexing {resultType}..."))
                using (IndexWriter writer = InitIndexWriter(resultType, createNew))
                {
                    // Updated records are written first, then added ones; each document holds one
                    // Lucene field per IndexField of the record.
                    foreach (IndexInfo indexInfo in updateIndexInfos)
                    {
                        var newdoc = new Document();
                        foreach (IndexField field in indexInfo.Fields)
                        {
                            Field f = CreateField(field);
                            newdoc.Add(f);
                        }

                        writer.AddDocument(newdoc);
                        // UpdateIndexFields is called right after AddDocument, before this writer
                        // commits on dispose.
                        using (new MeasureExecutionTime($"Updating {resultType} {indexInfo.Id}"))
                            indexService.UpdateIndexFields(indexInfo.Id);
                    }

                    foreach (IndexInfo indexInfo in newIndexInfos)
                    {
                        var newdoc = new Document();
                        foreach (IndexField field in indexInfo.Fields)
                        {
                            Field f = CreateField(field);
                            newdoc.Add(f);
                        }

                        writer.AddDocument(newdoc);
                        using (new MeasureExecutionTime($"Updating {resultType} {indexInfo.Id}"))
                            indexService.UpdateIndexFields(indexInfo.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Indexing Failed {resultType}", resultType);
            }

            // Runs for every id from LoadAllDeleteIds, even when the deletes above failed and were
            // caught.
            foreach (Guid deleteId in deleteIds)
                indexService.UpdateIndexFields(deleteId);
        }

        /// <summary>
        /// Nothing is removed while the category has no index folder yet.
        /// </summary>
        private static void DeleteToUpdate(string resultType, IEnumerable<IndexInfo> updateIndexInfos)
        {
            if (!System.IO.Directory.Exists(Path.Combine(DirectoryConstants.IndexRootDirectory, resultType)))
                return;

            // One writer in append mode for the whole batch; disposing it commits the deletes
            // before IndexObject opens the next writer.
            using (IndexWriter writer = InitIndexWriter(resultType, false))
            {
                foreach (IndexInfo indexInfo in updateIndexInfos)
                    writer.DeleteDocuments(new Term(FieldNames.IndexFields.Id, indexInfo.Id.ToString()));
            }
        }

        private static void DeleteDocuments(string resultType, IList<Guid> deleteIds)
        {
            if (!System.IO.Directory.Exists(Path.Combine(DirectoryConstants.IndexRootDirectory, resultType)))
                return;

            // A null or empty list returns before any writer is opened, so no empty commit
            // happens.
            if (deleteIds == null || deleteIds.Count == 0) return;

            using (IndexWriter writer = InitIndexWriter(resultType, false))
            {
                foreach (Guid deleteId in deleteIds)
                    writer.DeleteDocuments(new Term(FieldNames.IndexFields.Id, deleteId.ToString()));
            }
        }

        /// <summary>
        /// Any value not listed maps to NO, so such a field is not indexed.
        /// </summary>
        private static Field.Index ToIndex(IndexType indexType)
        {
            switch (indexType)
            {
                case IndexType.No:
                    return Field.Index.NO;
                case IndexType.Analyzed:
                    return Field.Index.ANALYZED;
                case IndexType.NotAnalyzed:
                    return Field.Index.NOT_ANALYZED;
                default:
                    return Field.Index.NO;
            }
        }

        private static Field.Store ToVStore(bool store)
        {
            return store ? Field.Store.YES : Field.Store.NO;
        }

        /// <summary>
        /// Null becomes an empty string, so the field is still added with empty text. Date, Time
        /// and DateTime share millisecond resolution, giving 17 digits in yyyyMMddHHmmssfff order
        /// that sort as text in time order; the (DateTime) unboxing throws if the value is of
        /// another type.
        /// </summary>
        private string Convert(IndexFieldType indexFieldType, object fieldValue)
        {
            if (fieldValue == null) return string.Empty;

            switch (indexFieldType)
            {
                case IndexFieldType.Date:
                case IndexFieldType.Time:
                case IndexFieldType.DateTime:
                    return DateTools.DateToString((DateTime)fieldValue, DateResolution.MILLISECOND);
                case IndexFieldType.String:
                    return fieldValue.ToString();
                case IndexFieldType.Combo:
                    return fieldValue.ToString();
                default:
                    return fieldValue.ToString();
            }
        }

        private Field CreateField(IndexField indexField)
        {
            Field f;

            Field.Store store = ToVStore(indexField.IndexFieldInfo.Store);
            Field.Index index = ToIndex(indexField.IndexFieldInfo.IndexType);

            switch (indexField.IndexFieldInfo.FieldType)
            {
                case IndexFieldType.Int:
                    f = new Int32Field(indexField.IndexFieldInfo.FieldName, (int)indexField.Value, store);
                    break;
                case IndexFieldType.Long:
                    f = new Int64Field(indexField.IndexFieldInfo.FieldName, (long)indexField.Value, store);
                    break;
                case IndexFieldType.Float:
                    f = new SingleField(indexField.IndexFieldInfo.FieldName, (float)indexField.Value, store);
                    break;
                case IndexFieldType.Double:
                    f = new DoubleField(indexField.IndexFieldInfo.FieldName,
                        System.Convert.ToDouble(indexField.Value), store);
                    break;
                default:
                    string str = Convert(indexField.IndexFieldInfo.FieldType, indexField.Value);
                    // Every other type, String and Combo included, becomes a text field with the
                    // mapped store and index flags.
                    f = new Field(indexField.IndexFieldInfo.FieldName, str, store, index);
                    break;
            }

            return f;
        }

        /// <summary>
        /// Sets the email flag before the worker starts, then returns at once; IsBackground lets
        /// the process exit without waiting for the endless loop.
        /// </summary>
        public void Start()
        {
            Constants.ShowOwnedEmailOnly = mServerSettingDao.Get("indexEmail").Value.EqualsInvariant("%owner%");

            var reIndexThread = new Thread(CreateIndexThread)
            {
                Name = "ReindexWorker",
                IsBackground = true
            };
            reIndexThread.Start();
        }

        /// <summary>
        /// Types are merged one after another; each failure is logged inside Optimize(ResultType),
        /// so the rest still run.
        /// </summary>
        public void Optimize()
        {
            //push all deleted doc
            Optimize(ResultType.Contact);
            Optimize(ResultType.Config);
            Optimize(ResultType.Phone);
            Optimize(ResultType.Uploaded);
            Optimize(ResultType.Document);
            Optimize(ResultType.Order);
            Optimize(ResultType.Email);
            Optimize(ResultType.Task);
            Optimize(ResultType.IM);
            Optimize(ResultType.Opportunity);
            Optimize(ResultType.AccountTrans);
            Optimize(ResultType.Gathering);
            Optimize(ResultType.Ticket);
            Optimize(ResultType.EVENT);
            Optimize(ResultType.Waybill);
            Optimize(ResultType.Note);
            Optimize(ResultType.SMS);
            Optimize(ResultType.SVNFile);
            Optimize(ResultType.ER_DesignForm);
            Optimize(ResultType.ER_EntityGigesViewer);
        }

        private void Optimize(ResultType resultType)
        {
            try
            {
                using (new MeasureExecutionTime($"Index optimize for {resultType}"))
                {
                    // A type with no folder is skipped, so Optimize never creates an empty index.
                    if (System.IO.Directory.Exists(Path.Combine(DirectoryConstants.IndexRootDirectory, resultType.ToString())))
                    {
                        using (IndexWriter writer = InitIndexWriter(resultType.ToString(), false))
                        {
                            // Rewrites all segments into one, dropping documents marked deleted;
                            // on a large index this can take long.
                            writer.ForceMerge(1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Index object {resultType} failed", resultType);
            }
        }

        /// <summary>
        /// Loops until the thread is aborted. When RunIndex is off it only sleeps and checks again,
        /// so turning it on takes effect after at most one IndexSleepInterval.
        /// </summary>
        private void CreateIndexThread()
        {
            while (true)
            {
                try
                {
                    if (!mLocalAppSettingsDao.RunIndex)
                    {
                        Thread.Sleep(mLocalAppSettingsDao.IndexSleepInterval);
                        continue;
                    }

                    Logger.LogDebug("Index Start!");

                    // The types that the index service factory serves.
                    Index(ResultType.Contact);
                    Index(ResultType.Category);
                    Index(ResultType.Phone);
                    Index(ResultType.Company);
                    Index(ResultType.Document);
                    Index(ResultType.Project);
                    Index(ResultType.Email);
                    Index(ResultType.Task);
                    Index(ResultType.Invoice);
                    Index(ResultType.Opportunity);
                    Index(ResultType.Roster);
                    Index(ResultType.Gathering);
                    Index(ResultType.Ticket);
                    Index(ResultType.EVENT);
                    Index(ResultType.Waybill);
                    Index(ResultType.Note);
                    Index(ResultType.SMS);
                    Index(ResultType.RosterMember);
                    Index(ResultType.Scan);
                    Index(ResultType.BulkEmail);
                    Logger.LogDebug("Index End!");
                }
                catch (ThreadAbortException ex)
                {
                    // ResetAbort cancels the pending abort so break can leave the loop normally.
                    Logger.LogError(ex, "Thread Abort {Thread}", Thread.CurrentThread.Name);
                    Thread.ResetAbort();
                    break;
                }
                catch (Exception ex)
                {
                    // Index already catches its own errors, so this mostly sees failures reading
                    // settings; the loop sleeps and tries again.
                    Logger.LogError(ex, "Collection Indexes Failed");
                }

                Thread.Sleep(mLocalAppSettingsDao.IndexSleepInterval);
            }
        }
    }
}
