/*
 * Moves call records from the old personal_call_history and personal_relation tables into
 * v2_personal_call, v2_personal_call_history and v2_personal_relation, and reshapes the old table
 * around that move before dropping it. Run sends a fixed sequence of statements through one shared
 * Access object, with MigrateCalls in the middle. MigrateCalls first reads every source row into
 * in-memory lists and dictionaries. It then walks the phone rows and appends value tuples to
 * StringBuilders that hold multi-row inserts, flushing each one when its counter passes 100 and
 * once more at the end. Rows that turn out to be removed are inserted first and deleted by id
 * afterwards.
 */
namespace PELDEBEX.ServerCluster.Personal
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Text;
  using BinaryFile;
  using Database;
  using Library;
  using Library.Utils;
  using Utils;
  using Utils.Common;
  using Utils.Mail;

  /// <summary>
  /// Keeps no fields, so all migration state lives in the locals of MigrateCalls and in the
  /// builders and tuples its helpers return.
  /// </summary>
  public class UpdateData155: IUpdateData
  {
    /// <summary>
    /// Each MeasureExecutionTime is disposed by its using block, so a step's timing ends when it
    /// returns or throws. No exception is caught, so a failing step stops every later step. The
    /// numeric prefixes are labels only: the step labelled 5 runs third.
    /// </summary>
    public void Run( Access access )
    {
      // The steps run in a fixed order. The old table's indexes are reshaped first, then the calls
      // are migrated before START_TIME is rebuilt, and the new tables are optimized before outbox cleanup and
      // the final column and table changes. Each step is timed separately under a numbered label.
      using (new MeasureExecutionTime($"1_{nameof(this.CreateCallHistoryIndexes)}"))
      {
        // Expects neither index name to exist yet, because the create statements run with no
        // existence check.
        this.CreateCallHistoryIndexes(access);
      }

      using (new MeasureExecutionTime($"2_{nameof(this.DropCallHistoryDirectionIndex)}"))
      {
        // Expects the index to exist, because the drop runs with no existence check.
        this.DropCallHistoryDirectionIndex(access);
      }

      using (new MeasureExecutionTime($"5_{nameof(this.MigrateCalls)}"))
      {
        this.MigrateCalls(access);
      }

      using (new MeasureExecutionTime($"3_{nameof(this.DropCallHistoryStartTime)}"))
      {
        // Runs after MigrateCalls, which has already read START_TIME into memory. From this point
        // the old start times exist only in v2_personal_call.
        this.DropCallHistoryStartTime(access);
      }

      using (new MeasureExecutionTime($"4_{nameof(this.RecreateCallHistoryTimeIndex)}"))
      {
        this.RecreateCallHistoryTimeIndex(access);
      }

      using (new MeasureExecutionTime($"6_{nameof(this.OptimizeTables)}"))
      {
        this.OptimizeTables(access);
      }

      using (new MeasureExecutionTime($"7_{nameof(this.DeleteCallOutboxEntries)}"))
      {
        this.DeleteCallOutboxEntries(access);
      }

      using (new MeasureExecutionTime($"8_{nameof(this.AlterCallHistoryColumns)}"))
      {
        this.AlterCallHistoryColumns(access);
      }

      using (new MeasureExecutionTime($"9_{nameof(this.DropCallHistoryTable)}"))
      {
        this.DropCallHistoryTable(access);
      }
    }

    private void CreateCallHistoryIndexes( Access e )
    {
      var m = $@"create unique index CN_PERSONAL_CALHIST_IDX_ID on PERSONAL_CALL_HISTORY (ID)";
      e.ExecuteCommand(m);

      m = $@"create index CN_PERSONAL_CALHIST_IDX_ITEM_ID on PERSONAL_CALL_HISTORY (ITEM_ID)";
      e.ExecuteCommand(m);
    }

    private void DropCallHistoryDirectionIndex( Access e )
    {
      var m = $@"drop index CN_PERSONAL_CALHIST_IDX_DIRECTION_TIMESTAMP on PERSONAL_CALL_HISTORY";
      e.ExecuteCommand(m);
    }

    private void DropCallHistoryStartTime( Access e )
    {
      // The index is dropped before the column, and the name is freed for
      // RecreateCallHistoryTimeIndex, which reuses it for END_TIME.
      var m = $@"drop index CN_PERSONAL_CALHIST_IDX_TIME on PERSONAL_CALL_HISTORY";
      e.ExecuteCommand(m);

      m = $@"alter table PERSONAL_CALL_HISTORY drop column START_TIME";
      e.ExecuteCommand(m);
    }

    private void RecreateCallHistoryTimeIndex( Access e )
    {
      var m = $@"create index CN_PERSONAL_CALHIST_IDX_TIME on PERSONAL_CALL_HISTORY (`END_TIME`)";
      e.ExecuteCommand(m);

      // Adds START_TIME back as an empty NOT NULL column. The old values are not copied back into
      // it.
      m = $@"alter table PERSONAL_CALL_HISTORY add column START_TIME datetime NOT NULL";
      e.ExecuteCommand(m);
    }

    private void DeleteCallOutboxEntries( Access e )
    {
      var m = $@"delete from outbox where type like 'us.nect.personal.call.v1.%'";
      // Uses commandTimeout 300, like OptimizeTables. The schema statements rely on
      // ExecuteCommand's default timeout instead. The LIKE pattern ends in %, so it matches every
      // type that starts with the given prefix.
      e.ExecuteCommand(m, commandParams: null, commandTimeout: 300);
    }

    private void OptimizeTables( Access e )
    {
      // Runs after MigrateCalls has bulk-inserted into these three tables and then deleted removed
      // rows from them.
      var m = $@"optimize table v2_personal_call_history, v2_personal_call, v2_personal_relation";
      e.ExecuteCommand(m, commandParams: null, commandTimeout: 300);
    }

    private void DropCallHistoryTable( Access e )
    {
      // Must stay last: AlterCallHistoryColumns runs just before it against the same table.
      var m = $@"drop table personal_call_history";
      e.ExecuteCommand(m);
    }

    private void MigrateCalls( Access e )
    {
      // All four sources are loaded in full before anything is written. Phones hold the
      // lowest-revision rows. Histories group every old row by ItemId. Relations group
      // personal_relation rows by RightId.
      var phones = this.LoadPhones(e);
      var histories = this.LoadCallHistories(e);
      var comments = this.LoadComments(e);
      var relations = this.LoadRelations(e);

      // Each counter tracks the tuples waiting in its builder. When a counter goes past 100, the
      // builder is flushed. For example, the 101st call tuple triggers the send of callSb.
      var callCount = 0;
      var callHistoryCount = 0;
      var relationCount = 0;
      var relationHistoryCount = 0;

      // The 25 columns are filled by position from the tuples built below. owner_id, created_by
      // and modified_by all receive the history entry's UserId, and created_on and modified_on
      // both receive its Timestamp.
      var callSqlCode = $@"insert into v2_personal_call(
id, start_time, end_time, duration, source_no,caller_name,caller_no,dest_no,callee_name,callee_no,status,
recording_binary_id,voicemail_binary_id,comment_id,version,timestamp,removed,has_voicemail,has_recording,
owner_id,direction,created_by,created_on,modified_by,modified_on) values";

      var callSb = new StringBuilder();
      callSb.Append(callSqlCode);

      // Holds the extra call rows made for the second and later history entries of a call. It uses
      // the same header as callSb but flushes on its own counter.
      var callHistoryWhiteBoardSb = new StringBuilder();
      callHistoryWhiteBoardSb.Append(callSqlCode);

      // BuildCallDetailValues returns seven values per tuple, and they are matched to these seven
      // columns by position.
      var callHistorySqlCode = $"insert into v2_personal_call_history(id,ref_id,item_id,direction,version,timestamp,removed) values";

      var callHistorySb = new StringBuilder();
      callHistorySb.Append(callHistorySqlCode);

      var callHistoryWhiteBoardHistorySb = new StringBuilder();
      callHistoryWhiteBoardHistorySb.Append(callHistorySqlCode);

      var relationSqlCode = $"insert into v2_personal_relation(id,version,timestamp,removed,left_type,left_id,right_type,right_id) values";

      var relationSb = new StringBuilder();
      relationSb.Append(relationSqlCode);

      // Both relation headers insert into v2_personal_relation. relationSb collects relations
      // whose LeftType is Group, and relationHistorySb collects those whose LeftType is
      // CallHistory.
      var relationHistorySqlCode = $"insert into v2_personal_relation(id,version,timestamp,removed,left_type,left_id,right_type,right_id) values";

      var relationHistorySb = new StringBuilder();
      relationHistorySb.Append(relationHistorySqlCode);

      // These two builders hold complete delete statements rather than value tuples, so they are
      // sent without header checks or trimming.
      var relationRemovedSb = new StringBuilder();
      var relationHistoryRemovedSb = new StringBuilder();

      // Collects ids of inserted call rows whose history entry is removed and that have no live
      // relation. They are deleted only after every insert has been flushed.
      IList<Guid> relationDeleteWhiteBoardList = new List<Guid>();

      foreach (var phone in phones)
      {
        // A phone with no history list keyed by its Id writes nothing. The flush checks further
        // down still run for it.
        if (histories.TryGetValue(phone.Id, out var relationHistories))
        {
          // The first entry of the list decides for the base row. LoadCallHistories has no ORDER
          // BY, so which entry comes first follows the order the database returns rows.
          if (relationHistories[0].IsRemoved)
          {
            if (!relations.TryGetValue(phone.Id, out var phoneRelations) || phoneRelations.All(x => x.IsRemoved))
            {
              relationDeleteWhiteBoardList.Add(phone.Id);
            }
          }

          // Ids of the copies made for later history entries. BuildRelationValues duplicates each
          // relation once per id listed here.
          var callHistoriesId = new List<Guid>();

          // Text fields pass through EscapeSqlText, so a value such as a'b is written as 'a''b',
          // and a null string becomes ''. Guids and DateTimes use their default ToString inside
          // quotes; DateTime follows the current culture. Bools are written bare as True or False.
          // Every tuple ends with a comma, which is trimmed at flush time.
          var callStringValue = $"('{phone.Id}','{phone.StartTime}','{phone.EndTime}',{phone.Duration},'{EscapeSqlText(phone.SourceNumber)}',"
            + "'" + EscapeSqlText(phone.CallerName)
            + "','" + EscapeSqlText(phone.CallerNumber)
            + "','" + EscapeSqlText(phone.DestinationNumber)
            + "','" + EscapeSqlText(phone.CalleeName)
            + "',"
            + $"'{EscapeSqlText(phone.CalleeNumber)}','{EscapeSqlText(phone.Status)}','{phone.RecordingBinaryFileId}','{phone.VoicemailBinaryFileId}','{phone.CommentId}',"
            + $"'{phone.Version}','{phone.Timestamp}',{phone.IsRemoved},{phone.HasVoicemail},{phone.HasRecording},"
            + $"'{relationHistories[0].UserId}','{EscapeSqlText(relationHistories[0].Direction)}','{relationHistories[0].UserId}','{relationHistories[0].Timestamp}',"
            + $"'{relationHistories[0].UserId}','{relationHistories[0].Timestamp}'),";

          callSb.Append(callStringValue);

          // Passing phone.Id means hasRelation reflects relations whose RightId is this call's id.
          var callHistoryStringValue = this.BuildCallDetailValues(phone.Id, phone, comments, relations);

          callCount++;

          callHistorySb.Append(callHistoryStringValue);

          // For example, a call with three history entries gives one row in callSb, two rows in
          // callHistoryWhiteBoardSb, and two ids in callHistoriesId.
          if (relationHistories.Count > 1)
          {
            // One clone is reused for every later entry. Each overwrite is turned into a string
            // before the next iteration changes it.
            var clonedPhone = ObjectCloneExtensions.Clone(phone);

            for (var i = 1; i < relationHistories.Count; i++)
            {
              var itemId = Guid.NewGuid();

              // Uses the same rule as the base row, and still checks relations of the original
              // phone.Id, but it lists the copy's new itemId.
              if (relationHistories[i].IsRemoved)
              {
                if (!relations.TryGetValue(phone.Id, out var itemRelations) || itemRelations.All(x => x.IsRemoved))
                {
                  relationDeleteWhiteBoardList.Add(itemId);
                }
              }

              // Same layout as the base tuple, but with the new itemId and the i-th entry's
              // UserId, Direction and Timestamp. All other fields come from the original phone.
              callStringValue = $"('{itemId}','{phone.StartTime}','{phone.EndTime}',{phone.Duration},'{EscapeSqlText(phone.SourceNumber)}',"
                + "'" + EscapeSqlText(phone.CallerName)
                + "','" + EscapeSqlText(phone.CallerNumber)
                + "','" + EscapeSqlText(phone.DestinationNumber)
                + "','" + EscapeSqlText(phone.CalleeName)
                + "',"
                + $"'{EscapeSqlText(phone.CalleeNumber)}','{EscapeSqlText(phone.Status)}','{phone.RecordingBinaryFileId}','{phone.VoicemailBinaryFileId}','{phone.CommentId}',"
                + $"'{phone.Version}','{phone.Timestamp}',{phone.IsRemoved},{phone.HasVoicemail},{phone.HasRecording},"
                + $"'{relationHistories[i].UserId}','{EscapeSqlText(relationHistories[i].Direction)}','{relationHistories[i].UserId}','{relationHistories[i].Timestamp}',"
                + $"'{relationHistories[i].UserId}','{relationHistories[i].Timestamp}'),";

              callHistoryWhiteBoardSb.Append(callStringValue);

              clonedPhone.Id = itemId;
              clonedPhone.OwnerId = relationHistories[i].UserId;
              clonedPhone.Direction = relationHistories[i].Direction;

              // The clone supplies the id written into the tuple, while phone.Id still drives the
              // relation lookup. CommentId is the same in both, so the copy gets the same comment
              // body.
              callHistoryStringValue = this.BuildCallDetailValues(phone.Id, clonedPhone, comments, relations);

              callHistoryCount++;

              callHistoryWhiteBoardHistorySb.Append(callHistoryStringValue);

              callHistoriesId.Add(clonedPhone.Id);
            }
          }

          // Item1 and Item2 are row counts. Item3 to Item6 are the Group rows, the CallHistory
          // rows, and their two sets of delete statements.
          var relationValues = this.BuildRelationValues(phone.Id, callHistoriesId, relations);

          relationCount += relationValues.Item1;
          relationHistoryCount += relationValues.Item2;

          relationSb.Append(relationValues.Item3);
          relationHistorySb.Append(relationValues.Item4);
          relationRemovedSb.Append(relationValues.Item5);
          relationHistoryRemovedSb.Append(relationValues.Item6);
        }

        // The check runs once per phone, whether or not it matched. ToString(0, Length - 1) drops
        // the trailing comma. The equality check prevents sending a header with no values. After
        // the send, each builder is cleared and reseeded with its header so the next batch starts
        // valid.
        if (callCount > 100)
        {
          using (new MeasureExecutionTime($"wfgtyj"))
          {
            if (!callSb.ToString().Equals(callSqlCode))
            {
              e.ExecuteCommand(callSb.ToString(0, callSb.Length - 1));
            }
          }

          using (new MeasureExecutionTime($"wsdffg"))
          {
            if (!callHistorySb.ToString().Equals(callHistorySqlCode))
            {
              e.ExecuteCommand(callHistorySb.ToString(0, callHistorySb.Length - 1));
            }
          }

          callSb.Clear();
          callHistorySb.Clear();

          callCount = 0;

          callSb.Append(callSqlCode);
          callHistorySb.Append(callHistorySqlCode);
        }

        // The copy builders flush on callHistoryCount alone, independently of callSb. The rows
        // they hold never depend on rows still pending in callSb.
        if (callHistoryCount > 100)
        {
          if (!callHistoryWhiteBoardSb.ToString().Equals(callSqlCode))
          {
            e.ExecuteCommand(callHistoryWhiteBoardSb.ToString(0, callHistoryWhiteBoardSb.Length - 1));
          }

          if (!callHistoryWhiteBoardHistorySb.ToString().Equals(callHistorySqlCode))
          {
            e.ExecuteCommand(callHistoryWhiteBoardHistorySb.ToString(0, callHistoryWhiteBoardHistorySb.Length - 1));
          }

          callHistoryWhiteBoardSb.Clear();
          callHistoryWhiteBoardHistorySb.Clear();

          callHistoryCount = 0;

          callHistoryWhiteBoardSb.Append(callSqlCode);
          callHistoryWhiteBoardHistorySb.Append(callHistorySqlCode);
        }

        // The delete statements are sent after the insert of the same batch. Both builders are
        // filled by the same BuildRelationValues calls and cleared together, so every delete
        // targets a row that has already been sent.
        if (relationCount > 100)
        {
          using (new MeasureExecutionTime($"wfxbgtyj"))
          {
            e.ExecuteCommand(relationSb.ToString(0, relationSb.Length - 1));
          }

          if (relationRemovedSb.Length > 0)
          {
            using (new MeasureExecutionTime($"vxgtserfds"))
            {
              e.ExecuteCommand(relationRemovedSb.ToString());
            }
          }

          relationSb.Clear();
          relationRemovedSb.Clear();

          relationCount = 0;

          relationSb.Append(relationSqlCode);
        }

        if (relationHistoryCount > 100)
        {
          using (new MeasureExecutionTime($"vdrthdfs"))
          {
            e.ExecuteCommand(relationHistorySb.ToString(0, relationHistorySb.Length - 1));
          }

          if (relationHistoryRemovedSb.Length > 0)
          {
            using (new MeasureExecutionTime($"chufgjthdfs"))
            {
              e.ExecuteCommand(relationHistoryRemovedSb.ToString());
            }
          }

          relationHistorySb.Clear();
          relationHistoryRemovedSb.Clear();

          relationHistoryCount = 0;

          relationHistorySb.Append(relationHistorySqlCode);
        }
      }

      // These are the final flushes for the partial batches left after the loop. A builder longer
      // than its header holds at least one tuple.
      if (callSb.Length > callSqlCode.Length)
      {
        e.ExecuteCommand(callSb.ToString(0, callSb.Length - 1));
      }

      if (callHistorySb.Length > callHistorySqlCode.Length)
      {
        e.ExecuteCommand(callHistorySb.ToString(0, callHistorySb.Length - 1));
      }

      if (callHistoryWhiteBoardSb.Length > callSqlCode.Length)
      {
        e.ExecuteCommand(callHistoryWhiteBoardSb.ToString(0, callHistoryWhiteBoardSb.Length - 1));
      }

      if (callHistoryWhiteBoardHistorySb.Length > callHistorySqlCode.Length)
      {
        e.ExecuteCommand(callHistoryWhiteBoardHistorySb.ToString(0, callHistoryWhiteBoardHistorySb.Length - 1));
      }

      if (relationSb.Length > relationSqlCode.Length)
      {
        e.ExecuteCommand(relationSb.ToString(0, relationSb.Length - 1));
      }

      if (relationHistorySb.Length > relationHistorySqlCode.Length)
      {
        e.ExecuteCommand(relationHistorySb.ToString(0, relationHistorySb.Length - 1));
      }

      // Sent after the last relation inserts, so the rows they name exist by now.
      if (relationRemovedSb.Length > 0)
      {
        e.ExecuteCommand(relationRemovedSb.ToString());
      }

      if (relationHistoryRemovedSb.Length > 0)
      {
        e.ExecuteCommand(relationHistoryRemovedSb.ToString());
      }

      // Runs only once every call, copy and relation row has been inserted. Both deletes use the
      // same id list.
      this.DeleteRemovedRelations(e, relationDeleteWhiteBoardList);
      this.DeleteRemovedCallHistories(e, relationDeleteWhiteBoardList);
    }

    private void DeleteRemovedRelations( Access e, IList<Guid> relationDeleteWhiteBoardList )
    {
      // One delete statement is sent per group that Split(2000) returns.
      var icaleList = relationDeleteWhiteBoardList.Split(2000);

      foreach (var removedId in icaleList)
      {
        var sb = new StringBuilder();

        sb.Append($@"delete from v2_personal_relation where id in (");

        foreach (var id in removedId)
        {
          // Formats each Guid with N, giving 32 hex digits, and UNHEX turns that into bytes for
          // comparison with id.
          sb.Append($@"UNHEX('{id:N}'),");
        }

        // Overwrites the trailing comma with the closing parenthesis. This relies on each group
        // holding at least one id.
        sb[sb.Length - 1] = ')';

        e.ExecuteCommand(sb.ToString());
      }
    }

    /// <summary>
    /// Same pattern as DeleteRemovedRelations, applied to v2_personal_call_history with the same
    /// ids.
    /// </summary>
    private void DeleteRemovedCallHistories( Access e, IList<Guid> relationDeleteWhiteBoardList )
    {
      var relationHistories = relationDeleteWhiteBoardList.Split(2000);

      foreach (var removedId in relationHistories)
      {
        var sb = new StringBuilder();

        sb.Append($@"delete from v2_personal_call_history where id in (");

        foreach (var id in removedId)
        {
          sb.Append($@"UNHEX('{id:N}'),");
        }

        sb[sb.Length - 1] = ')';

        e.ExecuteCommand(sb.ToString());
      }
    }

    /// <summary>
    /// Changes personal_call_history just before DropCallHistoryTable removes it. It runs with no
    /// existence checks, so the columns must still exist.
    /// </summary>
    private void AlterCallHistoryColumns( Access e )
    {
      var m = $@"alter table personal_call_history drop column has_recording";
      e.ExecuteCommand(m);

      m = $@"alter table personal_call_history drop column has_voicemail";
      e.ExecuteCommand(m);

      m = $@"alter table personal_call_history modify removed bit(1) NOT NULL DEFAULT b'0' COMMENT'Managed by framework.'";
      e.ExecuteCommand(m);

      m = $@"alter table personal_call_history modify timestamp datetime NOT NULL";
      e.ExecuteCommand(m);
    }

    /// <summary>
    /// Builds one seven-value tuple. hasComment is true when the comment body has any
    /// non-whitespace text. hasRelation is true when at least one relation with RightId equal to id
    /// is not removed. For example, if every such relation is removed, it writes False.
    /// </summary>
    private string BuildCallDetailValues( Guid id, Phone phone, IDictionary<Guid, Comment> comments, IDictionary<Guid, IList<Relation>> relations )
    {
      var body = this.ReadCommentBody(phone, comments);

      var hasComment = !string.IsNullOrWhiteSpace(body);

      var hasRelation = relations.TryGetValue(id, out var phoneRelations) && phoneRelations.Any(x => !x.IsRemoved);

      return $"('{phone.Id}','{phone.RecordingBinaryFileId}','{phone.VoicemailBinaryFileId}',"
        + $"{hasRelation},{hasComment},'{EscapeSqlText(body)}','{phone.Timestamp}'),";
    }

    /// <summary>
    /// Doubles each backslash and each single quote, so a\'b becomes a\\''b. A null input returns
    /// null, which string interpolation renders as empty text.
    /// </summary>
    private static string EscapeSqlText( string value )
    {
      return value?.Replace("\\", "\\\\").Replace("'", "''");
    }

    /// <summary>
    /// For each relation whose RightId is id, it writes a row that swaps sides: RightType and
    /// RightId go into left_type and left_id, and LeftType and LeftId go into the right columns.
    /// Each copy id then gets a duplicate row with a new Guid. Relations with any other LeftType
    /// are skipped. For example, one Group relation and two copies give count 3, and three delete
    /// statements if that relation is removed.
    /// </summary>
    private Tuple<int, int, StringBuilder, StringBuilder, StringBuilder, StringBuilder> BuildRelationValues( Guid id, IList<Guid> callHistoriesId, IDictionary<Guid, IList<Relation>> relations )
    {
      var count = 0;
      var revisionCount = 0;

      var sb = new StringBuilder();

      var historySb = new StringBuilder();

      var relationRemovedSb = new StringBuilder();
      var relationHistoryRemovedSb = new StringBuilder();

      if (relations.TryGetValue(id, out var relationList))
      {
        foreach (var relation in relationList)
        {
          // Reset for each relation, so the delete statements for a removed relation name only
          // that relation's own duplicates.
          var allId = new List<Guid>();

          if (StringUtils.EqualsInvariant(relation.LeftType, TypeNames.Group))
          {
            var relationStringValue = $"('{relation.Id}',{relation.Version},'{relation.Timestamp}',{relation.IsRemoved},'{EscapeSqlText(relation.RightType)}','{relation.RightId}','{EscapeSqlText(relation.LeftType)}','{relation.LeftId}'),";

            count++;

            sb.Append(relationStringValue);

            foreach (var callHistoryId in callHistoriesId)
            {
              var newId = Guid.NewGuid();

              allId.Add(newId);

              relationStringValue = $"('{newId}',{relation.Version},'{relation.Timestamp}',{relation.IsRemoved},'{EscapeSqlText(relation.RightType)}','{callHistoryId}','{EscapeSqlText(relation.LeftType)}','{relation.LeftId}'),";

              count++;

              sb.Append(relationStringValue);
            }

            if (relation.IsRemoved)
            {
              var removedStringValue = $@"delete from v2_personal_relation where id = UNHEX('{relation.Id:N}');";

              relationRemovedSb.AppendLine(removedStringValue);

              foreach (var allIds in allId)
              {
                removedStringValue = $@"delete from v2_personal_relation where id = UNHEX('{allIds:N}');";

                relationRemovedSb.AppendLine(removedStringValue);
              }
            }
          }
          else if (StringUtils.EqualsInvariant(relation.LeftType, TypeNames.CallHistory))
          {
            var relationStringValue = $"('{relation.Id}',{relation.Version},'{relation.Timestamp}',{relation.IsRemoved},'{EscapeSqlText(relation.RightType)}','{relation.RightId}','{EscapeSqlText(relation.LeftType)}','{relation.LeftId}'),";

            revisionCount++;

            historySb.Append(relationStringValue);

            foreach (var callHistoryId in callHistoriesId)
            {
              var newId = Guid.NewGuid();

              allId.Add(newId);

              relationStringValue = $"('{newId}',{relation.Version},'{relation.Timestamp}',{relation.IsRemoved},'{EscapeSqlText(relation.RightType)}','{callHistoryId}','{EscapeSqlText(relation.LeftType)}','{relation.LeftId}'),";

              revisionCount++;

              historySb.Append(relationStringValue);
            }

            if (relation.IsRemoved)
            {
              var relationHistoryRemovedStringValue = $@"delete from v2_personal_relation where id = UNHEX('{relation.Id:N}');";

              relationHistoryRemovedSb.AppendLine(relationHistoryRemovedStringValue);

              foreach (var allIds in allId)
              {
                relationHistoryRemovedStringValue = $@"delete from v2_personal_relation where id = UNHEX('{allIds:N}');";

                relationHistoryRemovedSb.AppendLine(relationHistoryRemovedStringValue);
              }
            }
          }
        }
      }

      return new Tuple<int, int, StringBuilder, StringBuilder, StringBuilder, StringBuilder>(count, revisionCount, sb, historySb, relationRemovedSb, relationHistoryRemovedSb);
    }

    /// <summary>
    /// The subquery collects the lowest revision of each id, and a row is kept when its revision is
    /// in that set. Duration is stored as text. NULL becomes 0, and non-numeric text makes
    /// Convert.ToInt32 throw.
    /// </summary>
    private IList<Phone> LoadPhones( Access e )
    {
      var m = $@"select ID, START_TIME, END_TIME, DURATION, SOURCE_NO, CALLER_NAME, CALLER_NO, DEST_NO, CALLEE_NAME,
CALLEE_NO, STATUS, RECORDING_BINARY_ID, VOICEMAIL_BINARY_ID, COMMENT_ID, VERSION, TIMESTAMP, REMOVED, HAS_VOICEMAIL,
HAS_RECORDING, USER_ID from personal_call_history where revision in (select min(revision) from personal_call_history group by id)";

      e.Query(m, commandTimeout: 30);

      IList<Phone> phones = new List<Phone>();

      // Reads the result of the Query just above through e.Connection.ADOReader. The using block
      // disposes the reader before the next load issues its own query.
      using (var reader = e.Connection.ADOReader)
      {
        while (reader.Read())
        {
          var phone = new Phone
          {
            Id = (Guid)reader["ID"],
            StartTime = (DateTime)reader["START_TIME"],
            EndTime = (DateTime)reader["END_TIME"],
            Duration = reader["DURATION"] == DBNull.Value ? 0 : Convert.ToInt32((string)reader["DURATION"]),
            SourceNumber = reader["SOURCE_NO"] == DBNull.Value ? null : (string)reader["SOURCE_NO"],
            CallerName = reader["CALLER_NAME"] == DBNull.Value ? null : (string)reader["CALLER_NAME"],
            CallerNumber = reader["CALLER_NO"] == DBNull.Value ? null : (string)reader["CALLER_NO"],
            DestinationNumber = reader["DEST_NO"] == DBNull.Value ? null : (string)reader["DEST_NO"],
            CalleeName = reader["CALLEE_NAME"] == DBNull.Value ? null : (string)reader["CALLEE_NAME"],
            CalleeNumber = reader["CALLEE_NO"] == DBNull.Value ? null : (string)reader["CALLEE_NO"],
            Status = reader["STATUS"] == DBNull.Value ? null : (string)reader["STATUS"],
            RecordingBinaryFileId = reader["RECORDING_BINARY_ID"] == DBNull.Value ? Guid.Empty : (Guid)reader["RECORDING_BINARY_ID"],
            VoicemailBinaryFileId = reader["VOICEMAIL_BINARY_ID"] == DBNull.Value ? Guid.Empty : (Guid)reader["VOICEMAIL_BINARY_ID"],
            CommentId = reader["COMMENT_ID"] == DBNull.Value ? Guid.Empty : (Guid)reader["COMMENT_ID"],
            Version = (int)reader["VERSION"],
            Timestamp = (DateTime)reader["TIMESTAMP"],
            IsRemoved = (bool)reader["REMOVED"],
            HasVoicemail = (bool)reader["HAS_VOICEMAIL"],
            HasRecording = (bool)reader["HAS_RECORDING"],
            OwnerId = (Guid)reader["USER_ID"]
          };

          phones.Add(phone);
        }
      }

      return phones;
    }

    /// <summary>
    /// The REF_ID column is read into ItemId and becomes the grouping key, while ITEM_ID is read
    /// into UserId. Rows with NULL REF_ID all share the Guid.Empty key. Each list keeps the order
    /// in which the reader returned its rows.
    /// </summary>
    private IDictionary<Guid, IList<CallHistory>> LoadCallHistories(Access e)
    {
      var m = $@"select ID, REF_ID, ITEM_ID, DIRECTION, VERSION, TIMESTAMP, REMOVED from personal_call_history";

      e.Query(m, commandTimeout: 30);

      IDictionary<Guid, IList<CallHistory>> histories = new Dictionary<Guid, IList<CallHistory>>();

      using (var reader = e.Connection.ADOReader)
      {
        while (reader.Read())
        {
          var relation = new CallHistory
          {
            Id = (Guid)reader["ID"],
            UserId = reader["ITEM_ID"] == DBNull.Value ? Guid.Empty : (Guid)reader["ITEM_ID"],
            ItemId = reader["REF_ID"] == DBNull.Value ? Guid.Empty : (Guid)reader["REF_ID"],
            Direction = (string)reader["DIRECTION"],
            IsRemoved = (bool)reader["REMOVED"],
            Version = (int)reader["VERSION"],
            Timestamp = (DateTime)reader["TIMESTAMP"]
          };

          if (histories.TryGetValue(relation.ItemId, out var localRelations))
          {
            localRelations.Add(relation);
          }
          else
          {
            histories.Add(relation.ItemId, new List<CallHistory>{ relation });
          }
        }
      }

      return histories;
    }

    /// <summary>
    /// Groups by RightId, so MigrateCalls finds a call's relations by the call's id. A NULL
    /// DIRECTION makes the string cast throw.
    /// </summary>
    private IDictionary<Guid, IList<Relation>> LoadRelations( Access e )
    {
      var m = $@"select ID, LEFT_ID, LEFT_TYPE, RIGHT_ID, RIGHT_TYPE, DIRECTION, REMOVED, VERSION, TIMESTAMP from personal_relation";

      e.Query(m, commandTimeout: 30);

      IDictionary<Guid, IList<Relation>> relations = new Dictionary<Guid, IList<Relation>>();

      using (var reader = e.Connection.ADOReader)
      {
        while (reader.Read())
        {
          var relation = new Relation
          {
            Id = (Guid)reader["ID"],
            LeftId = reader["LEFT_ID"] == DBNull.Value ? Guid.Empty : (Guid)reader["LEFT_ID"],
            LeftType = reader["LEFT_TYPE"] == DBNull.Value ? null : (string)reader["LEFT_TYPE"],
            RightId = reader["RIGHT_ID"] == DBNull.Value ? Guid.Empty : (Guid)reader["RIGHT_ID"],
            RightType = reader["RIGHT_TYPE"] == DBNull.Value ? null : (string)reader["RIGHT_TYPE"],
            Direction = (string)reader["DIRECTION"],
            IsRemoved = (bool)reader["REMOVED"],
            Version = (int)reader["VERSION"],
            Timestamp = (DateTime)reader["TIMESTAMP"],
          };

          if (relations.TryGetValue(relation.RightId, out var localRelations))
          {
            localRelations.Add(relation);
          }
          else
          {
            relations.Add(relation.RightId, new List<Relation>{ relation });
          }
        }
      }

      return relations;
    }

    /// <summary>
    /// Dictionary.Add throws if the query returns the same id twice.
    /// </summary>
    private IDictionary<Guid, Comment> LoadComments( Access e )
    {
      var m = $@"select id, object_path from ref_binaries where tag = 'comment'";

      e.Query(m, commandTimeout: 30);

      IDictionary<Guid, Comment> comments = new Dictionary<Guid, Comment>();

      using (var reader = e.Connection.ADOReader)
      {
        while (reader.Read())
        {
          var comment = new Comment
          {
            Id = (Guid)reader["ID"],
            ObjectPath = (string)reader["OBJECT_PATH"]
          };

          comments.Add(comment.Id, comment);
        }
      }

      return comments;
    }

    /// <summary>
    /// Returns null when CommentId has no matching comment, when the path is null, or when the file
    /// is missing under the depot root. Otherwise it returns the text body extracted from the MHT
    /// file.
    /// </summary>
    private string ReadCommentBody( Phone phone, IDictionary<Guid, Comment> comments )
    {
      string body = null;

      var logRootPath = FileDepotManager.GetDepotPath();

      if (comments.TryGetValue(phone.CommentId, out var comment))
      {
        var objectPath = comment.ObjectPath;

        if (objectPath != null)
        {
          var commentPath = Path.Combine(logRootPath, objectPath);

          if (File.Exists(commentPath))
          {
            body = MhtUtils.GetTextBodyFromMhtFile(commentPath);
          }
        }
      }

      return body;
    }

    /// <summary>
    /// Marked Serializable. It is the only nested type that MigrateCalls copies with
    /// ObjectCloneExtensions.Clone.
    /// </summary>
    [Serializable]
    private class Phone
    {
      public Guid Id { get; set; }

      public DateTime StartTime { get; set; }

      public DateTime EndTime { get; set; }

      public int Duration { get; set; }

      public string SourceNumber { get; set; }

      public string CallerName { get; set; }

      public string CallerNumber { get; set; }

      public string DestinationNumber { get; set; }

      public string CalleeName { get; set; }

      public string CalleeNumber { get; set; }

      public string Status { get; set; }

      public Guid RecordingBinaryFileId { get; set; }

      public Guid VoicemailBinaryFileId { get; set; }

      public Guid CommentId { get; set; }

      public int Version { get; set; }

      public DateTime Timestamp { get; set; }

      public bool IsRemoved { get; set; }

      public bool HasVoicemail { get; set; }

      public bool HasRecording { get; set; }

      public Guid OwnerId { get; set; }

      public string Direction { get; set; }

      public Guid CreatedBy { get; set; }

      public DateTime CreatedOn { get; set; }

      public Guid ModifiedBy { get; set; }

      public DateTime ModifiedOn { get; set; }
    }

    /// <summary>
    /// One personal_relation row. MigrateCalls and BuildRelationValues look relations up by
    /// RightId.
    /// </summary>
    private class Relation
    {
      public Guid Id { get; set; }

      public string LeftType { get; set; }

      public Guid LeftId { get; set; }

      public string RightType { get; set; }

      public Guid RightId { get; set; }

      public string Direction { get; set; }

      public DateTime Timestamp { get; set; }

      public int Version { get; set; }

      public bool IsRemoved { get; set; }
    }

    /// <summary>
    /// ItemId holds the REF_ID column and UserId holds the ITEM_ID column, as read in
    /// LoadCallHistories.
    /// </summary>
    private class CallHistory
    {
      public Guid Id { get; set; }

      public Guid ItemId { get; set; }

      public Guid UserId { get; set; }

      public string Direction { get; set; }

      public DateTime Timestamp { get; set; }

      public int Version { get; set; }

      public bool IsRemoved { get; set; }
    }

    /// <summary>
    /// Maps a comment id to the depot-relative path of its MHT file.
    /// </summary>
    private class Comment
    {
      public Guid Id { get; set; }

      public string ObjectPath { get; set; }
    }
  }
}
