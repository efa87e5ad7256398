/*
 * Migrates a module's data from older dbo tables into the atg leadership schema, then rebuilds the
 * dbo.isOutsourceClient function, all through the one Access broker passed to Run. Run calls the
 * private steps in a fixed order: contacts, icons, creation of atg.leadership_relations,
 * occupations, creation of atg.leadership_departments, user groups, members, orphan removal, two
 * maintenance procedures, and the function. Each migration step first reads a query result into a
 * list of a small private row class. Only then does it issue per-row or batched commands on the
 * same broker. Later steps read or write tables that earlier steps create or fill, so the call
 * order cannot be reshuffled freely.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>Класс выполняющий инициализацию базы данных модуля.</summary>
    public class UpdateData148 : IUpdateData
    {
        #region Public methods

        /// <summary>Выполняет инициализацию модуля на заданном брокере БД.</summary>
        /// <param name="access">Брокер БД.</param>
        public void Run(Access access)
        {
            // Contacts and icons come first because they touch neither atg.leadership_relations
            // nor atg.leadership_departments, which are created further down.
            Logger.LogDebug("Удаление старых индексов.");
            MigratePersonsContacts(access);
            Logger.LogDebug("Создание таблицы persons_contacts.");

            Logger.LogDebug("Перенос справочника иконок.");
            MigrateIcons(access);
            Logger.LogDebug("Справочник иконок перенесён.");

            Logger.LogDebug("Создание таблицы содержания информации.");
            // atg.leadership_relations must exist before this point: MigrateOccupations counts and
            // updates rows in it, and MigrateMembers inserts into it.
            CreateLeadershipRelationsTable(access);
            Logger.LogDebug("Таблица содержания информации создана.");

            Logger.LogDebug("Создание таблицы leadership_relations.");
            // This runs after the relations table exists but before MigrateMembers fills it. Its
            // dependent count for removed occupations therefore sees only relation rows that were
            // already present.
            MigrateOccupations(access);
            Logger.LogDebug("Справочник органов-исполнителей перенесён.");

            Logger.LogDebug("Создание таблицы leadership_departments");
            // atg.leadership_departments must exist before MigrateMembers inserts into it and
            // RemoveOrphanLeaders deletes from it.
            CreateLeadershipDepartmentsTable(access);
            Logger.LogDebug("Таблица leadership_departments создана.");

            Logger.LogDebug("Создание таблицы leadership_departmentgroup");
            MigrateUserGroups(access);
            Logger.LogDebug("Таблица leadership_departmentgroup заполнена.");

            Logger.LogDebug("Создание представлений dbo.v_personal_administrative&system_administrators.");
            MigrateMembers(access);
            Logger.LogDebug("Создание таблицы leadership_positions.");

            Logger.LogDebug("Создание типа таблицы leadership_occupations_tt.");
            // Orphan removal runs after user groups and members are migrated, so the rows it
            // deletes by leading_id include ones inserted just above.
            RemoveOrphanLeaders(access);
            Logger.LogDebug("Создание типа таблицы leadership_positions_tt.");

            Logger.LogDebug("Актуализация leadership_positions.");
            UpdateLeadershipPositions(access);
            Logger.LogDebug("Переименование таблицы документированной информации.");

            Logger.LogDebug("Обновления представлений.");
            // The function is rebuilt last, after every table and procedure step has finished.
            RecreateOutsourceClientFunction(access);
            Logger.LogDebug("Обновление данных модуля успешно завершено.");
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Rebuilds dbo.isOutsourceClient as an inline table function returning one row with two
        /// bit columns, is_base_project and is_outsource_client. Both values are computed here and
        /// written into the function text as literals.
        /// </summary>
        private void RecreateOutsourceClientFunction(Access e)
        {
            // This returns the lowercased current database name once for each sys.objects row
            // named isOutsourceClient, so the list is empty when no such object exists. In that
            // case isOutsourceClient stays false whatever the database is called.
            String sql = "select lower(DB_NAME()) from sys.objects where name = 'isOutsourceClient'";
            e.Query(sql, null, 30);
            // The list is loaded from the result of the Query just issued on e.
            IList<String> dbNames = DataBroker.LoadList<String>(e);
            Boolean isOutsourceClient = false;
            if (0 < dbNames.Count)
            {
                // Only the first returned row is compared with "outsource_client".
                isOutsourceClient = StringUtils.EqualsInvariant(dbNames[0], "outsource_client");
                sql = @"if object_id('dbo.isOutsourceClient') is not null
                                    drop function dbo.isOutsourceClient;";
                e.ExecuteCommand(sql); // Это обязательно надо выполнить, иначе не получится удалить представление, которому нужен isOutcourceClient
            }
            // Если мы не на 4-ом кусте, то создадим isOutsourceClient, и бразды управления снова перейдут в руки base_project
            sql = "select ashb.name from atg.system_built_in_personal ashb INNER JOIN identification_4gr i4 ON (ashb.value = i4.outsource_client_id)";
            // The join yields names from atg.system_built_in_personal whose value matches an
            // outsource_client_id in identification_4gr. base_project becomes true only when the
            // first name returned is "outsource_client".
            e.Query(sql, null, 30);
            IList<String> systemNames = DataBroker.LoadList<String>(e);
            Boolean base_project = false;
            if (0 < systemNames.Count)
            {
                base_project = StringUtils.EqualsInvariant(systemNames[0], "outsource_client");
                // Guarded by object_id, this does nothing if the earlier branch already dropped
                // the function.
                sql = @"if object_id('dbo.isOutsourceClient') is not null
                                    drop function dbo.isOutsourceClient;";
                e.ExecuteCommand(sql); // Это обязательно надо выполнить, иначе не получится удалить представление, которому нужен isOutcourceClient
            }
            // Boolean.ToString gives "True" or "False"; lowercased and cast to bit, SQL Server
            // turns 'true' into 1 and 'false' into 0. Example: base_project false and
            // isOutsourceClient true produce the row (0, 1).
            sql = @"create function dbo.isOutsourceClient()
                        returns table
                        as
                        return (select cast('" + base_project.ToString().ToLower() + @"' as bit) as is_base_project,
                                       cast('" + isOutsourceClient.ToString().ToLower() + @"' as bit) as is_outsource_client)";
            e.ExecuteCommand(sql);
        }

        /// <summary>
        /// Runs two stored procedures in sequence, refreshing positions before enforcing
        /// constraints. Both calls pass 300 as the last argument, where the other statements in
        /// this class pass 30.
        /// </summary>
        private void UpdateLeadershipPositions(Access e)
        {
            String sql;
            sql = @"exec dbo.update_leadership_positions";
            e.ExecuteCommand(sql, null, 300);
            sql = @"exec dbo.leadership_enforce_constraints";
            e.ExecuteCommand(sql, null, 300);
        }

        /// <summary>
        /// Deletes atg.leadership rows that have bit 1 of empl_functions set and a non-null
        /// amdinistrative_code but whose id is in neither atg.[functions] nor atg.responsibilities.
        /// Rows in four other tables keyed to the same id are deleted with them.
        /// </summary>
        private void RemoveOrphanLeaders(Access e)
        {
            String sql = @"select id from atg.leadership
                        where empl_functions & 1 = 1 and amdinistrative_code is not null";
            // "& 1 = 1" tests the lowest bit of empl_functions. Example: a value of 3 passes, 2
            // does not.
            e.Query(sql, null, 30);
            IList<Guid> leaderPositionIDs = DataBroker.LoadList<Guid>(e);
            sql = @"select id from atg.[functions]";
            e.Query(sql, null, 30);
            // Both id lists become hash sets, so each per-leader membership test is a lookup
            // rather than a scan of the list.
            HashSet<Guid> pids = new HashSet<Guid>(DataBroker.LoadList<Guid>(e));
            sql = @"select id from atg.responsibilities";
            e.Query(sql, null, 30);
            HashSet<Guid> responsibilitiesIDs = new HashSet<Guid>(DataBroker.LoadList<Guid>(e));
            // With no candidate leaders nothing is deleted; both id sets have already been loaded
            // by this point.
            if (0 == leaderPositionIDs.Count) { return; }


            foreach (Guid id in leaderPositionIDs)
            {
                // A leader found in either set is kept. Example: an id present only in
                // atg.responsibilities is not deleted.
                if (!pids.Contains(id) && !responsibilitiesIDs.Contains(id))
                {
                    // Rows pointing at the leader through leading_id, and its
                    // atg.leadership_positions row, are removed before the atg.leadership row
                    // itself. Each statement gets a fresh Parameters object holding the same id.
                    sql = @"delete from atg.leadership_departmentgroup where leading_id = @id";
                    Parameters prms = new Parameters();
                    prms.Add("id", id);
                    e.ExecuteCommand(sql, prms, 30);
                    sql = @"delete from atg.leadership_departments where leading_id = @id";
                    prms = new Parameters();
                    prms.Add("id", id);
                    e.ExecuteCommand(sql, prms, 30);
                    sql = @"delete from atg.leadership_relations where leading_id = @id";
                    prms = new Parameters();
                    prms.Add("id", id);
                    e.ExecuteCommand(sql, prms, 30);
                    sql = @"delete from atg.leadership_positions where id=@id";
                    prms = new Parameters();
                    prms.Add("id", id);
                    e.ExecuteCommand(sql, prms, 30);
                    sql = @"delete from atg.leadership where id=@id";
                    prms = new Parameters();
                    prms.Add("id", id);
                    e.ExecuteCommand(sql, prms, 30);
                }
            }
        }

        /// <summary>
        /// Copies dbo.leading_members into atg.leadership_relations or atg.leadership_departments,
        /// picking the table from leading_position_type. Rows go in as multi-row INSERT ... VALUES
        /// batches built as text, and the copies of members flagged removed are then deleted by id.
        /// </summary>
        private void MigrateMembers(Access e)
        {
            Logger.LogDebug("Выполняем запрос:");
            String jbMembrsSql = @"select  id,
		                                        lm.leading_position_id,
		                                        lm.leading_position_type,
		                                        lm.leading_item_id,
		                                        lm.leading_item_type,
                                                 --
		                                        lm.object_type,
		                                        lm.object_param,
                                                 --
		                                        removed, timestamp
                                        from dbo.leading_members lm
                                        order by lm.leading_item_type";
            // Rows arrive ordered by leading_item_type. The routing below looks only at
            // leading_position_type, so this order decides which rows share a batch, not where
            // they go.
            e.Query(jbMembrsSql, null, 30);

            Logger.LogDebug("Готовим данные.");
            Logger.LogDebug("Читаем данные.");
            // Выгружаем результат в оперативку, чтобы не прибивать коннекшн.
            List<JurisdictionMembers> jMembrs = new List<JurisdictionMembers>();

            // Direct casts throw InvalidCastException when a column holds NULL, so a NULL in any
            // of these seven columns aborts the migration. The reader is disposed when the loop
            // ends.
            using (IDataReader reader = e.Connection.ADOReader)
                while (reader.Read())
                {
                    var member = new JurisdictionMembers
                    {
                        Id = (Guid)reader["id"],
                        LeftId = (Guid)reader["leading_position_id"],
                        LeftType = (String)reader["leading_position_type"],
                        RightId = (Guid)reader["leading_item_id"],
                        RightType = (String)reader["leading_item_type"],
                        IsRemoved = (Boolean)reader["removed"],
                        Timestamp = (DateTime)reader["timestamp"]
                    };
                    jMembrs.Add(member);
                }

            Logger.LogDebug("Данные загружены в оперативку.");
            Logger.LogDebug("Сохраняем данные.");


            // There are four builder sets, one per source type. position and position_group feed
            // atg.leadership_relations; executive and executive_group feed
            // atg.leadership_departments. Each set has an INSERT builder, a "DELETE ... IN ("
            // builder and a row counter. Comparing a builder's length with its prefix's length
            // shows whether anything was appended.
            String insertRequestPrefix = @"INSERT INTO atg.leadership_relations
                                     (id, leading_id, dependent_id, timestamp)
                                     values ";
            int insertTopicGroupCounter = 0;
            String removeIDsSelectsPrefixTopicGroup = @"DELETE FROM  atg.leadership_relations WHERE id IN (";
            StringBuilder insertTopicGroupCommandBuilder = new StringBuilder();
            insertTopicGroupCommandBuilder.Append(insertRequestPrefix);
            StringBuilder removeTGSelectIDsCmdBldr = new StringBuilder();
            removeTGSelectIDsCmdBldr.Append(removeIDsSelectsPrefixTopicGroup);

            String insertRequestPrefixTopic = @"INSERT INTO atg.leadership_departments
                                    (id, leading_id, dependent_id, timestamp)
                                    values ";
            int insertTopicCounter = 0;
            String removeIDsSelectsPrefixTopic = @"DELETE FROM  atg.leadership_departments WHERE id IN (";
            StringBuilder insertTopicCommandBuilder = new StringBuilder();
            insertTopicCommandBuilder.Append(insertRequestPrefixTopic);
            StringBuilder removeTSelectIDsCmdBldr = new StringBuilder();
            removeTSelectIDsCmdBldr.Append(removeIDsSelectsPrefixTopic);

            String insertRequestPrefixPosition = @"INSERT INTO  atg.leadership_relations
                                    (id, leading_id, dependent_id, timestamp)
                                    values ";
            int insertPositionCounter = 0;
            String removeIDsSelectsPrefixPosition = @"DELETE FROM  atg.leadership_relations WHERE id IN (";
            StringBuilder insertPositionCommandBuilder = new StringBuilder();
            insertPositionCommandBuilder.Append(insertRequestPrefixPosition);
            StringBuilder removePSelectIDsCmdBldr = new StringBuilder();
            removePSelectIDsCmdBldr.Append(removeIDsSelectsPrefixPosition);

            String insertRequestPrefixExecutive = @"INSERT INTO atg.leadership_departments
                                    (id, leading_id, dependent_id, timestamp)
                                    values ";
            int insertExecutiveCounter = 0;
            String removeIDsSelectsPrefixExecutive = @"DELETE FROM  atg.leadership_departments WHERE id IN (";
            StringBuilder insertExecutiveCommandBuilder = new StringBuilder();
            insertExecutiveCommandBuilder.Append(insertRequestPrefixExecutive);
            StringBuilder removeESelectIDsCmdBldr = new StringBuilder();
            removeESelectIDsCmdBldr.Append(removeIDsSelectsPrefixExecutive);

            //строки для вставки и удаления, id для удаления
            foreach (JurisdictionMembers oldJurisdiction in jMembrs)
            {
                // Members whose leading_position_type matches none of the four strings are not
                // copied. RightId (leading_item_id) becomes leading_id and LeftId
                // (leading_position_id) becomes dependent_id.
                if (StringUtils.EqualsInvariant(oldJurisdiction.LeftType, "position"))
                {
                    // The timestamp is embedded as a quoted literal with millisecond precision.
                    String ts = oldJurisdiction.Timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff");//округление
                    // Each value tuple ends with a comma, so the last one must be trimmed before
                    // the statement is sent.
                    String insertRow = string.Format(" ('{0}', '{1}', '{2}', '{3}'),",
                                                                oldJurisdiction.Id,
                                                                oldJurisdiction.RightId,
                                                                oldJurisdiction.LeftId,
                                                                ts);
                    insertTopicGroupCommandBuilder.Append(insertRow);

                    if (oldJurisdiction.IsRemoved)
                    {

                        // A removed member is still inserted. Its id is queued for the DELETE that
                        // runs right after the INSERT of the same batch, so the row does not
                        // remain in the target table.
                        String removeRow = String.Format(" '{0}',", oldJurisdiction.Id);
                        removeTGSelectIDsCmdBldr.Append(removeRow);
                    }
                    insertTopicGroupCounter++;
                    // This holds when the counter's remainder is 99, so the first flush comes
                    // after 99 rows and later ones every 100 rows. Example: 250 position rows
                    // flush at 99 and 199, and the last 51 are sent after the loop.
                    if (100 == (insertTopicGroupCounter % 100 + 1))
                    {
                        // MeasureExecutionTime sits in a using block, so it is disposed when the
                        // INSERT and the optional DELETE finish, even if one of them throws.
                        using (var me = new MeasureExecutionTime(@"Эта команда выполняется после последней строки в блоке, удаление и вставка"))
                        {
                            //Удаляем последнюю запятую
                            insertTopicGroupCommandBuilder.Length--;
                            // With the trailing comma gone, the VALUES list is well formed. The
                            // builder is then reset to its prefix for the next batch.
                            e.ExecuteCommand(insertTopicGroupCommandBuilder.ToString());
                            insertTopicGroupCommandBuilder.Clear();
                            insertTopicGroupCommandBuilder.Append(insertRequestPrefix);

                            // The DELETE is sent only when at least one id was queued, and always
                            // after its INSERT, so the ids refer to rows already present.
                            if (removeTGSelectIDsCmdBldr.Length > removeIDsSelectsPrefixTopicGroup.Length)
                            {
                                //Удаляем последнюю запятую и закрываем скобку
                                removeTGSelectIDsCmdBldr[removeTGSelectIDsCmdBldr.Length - 1] = ')';
                                // Overwriting the last character turns the trailing comma into the
                                // closing parenthesis, giving text such as "... IN ( 'a', 'b')".
                                e.ExecuteCommand(removeTGSelectIDsCmdBldr.ToString());
                                removeTGSelectIDsCmdBldr.Clear();
                                removeTGSelectIDsCmdBldr.Append(removeIDsSelectsPrefixTopicGroup);
                            }
                        }
                    }
                }
                else if (StringUtils.EqualsInvariant(oldJurisdiction.LeftType, "executive"))
                {
                    // Same batching as the position branch, but into atg.leadership_departments
                    // with its own counter and builders.
                    String ts = oldJurisdiction.Timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff");//округление
                    String insertRow = string.Format(" ('{0}', '{1}', '{2}', '{3}'),",
                                                                oldJurisdiction.Id,
                                                                oldJurisdiction.RightId,
                                                                oldJurisdiction.LeftId,
                                                                ts);
                    insertTopicCommandBuilder.Append(insertRow);

                    if (oldJurisdiction.IsRemoved)
                    {

                        String removeRow = String.Format(@" '{0}',", oldJurisdiction.Id);
                        removeTSelectIDsCmdBldr.Append(removeRow);
                    }
                    insertTopicCounter++;
                    if (100 == (insertTopicCounter % 100 + 1))
                    {
                        using (var me = new MeasureExecutionTime(@"Эта команда выполняется после последней строки в блоке, удаление и вставка"))
                        {
                            //Удаляем последнюю запятую
                            insertTopicCommandBuilder.Length--;
                            e.ExecuteCommand(insertTopicCommandBuilder.ToString());
                            insertTopicCommandBuilder.Clear();
                            insertTopicCommandBuilder.Append(insertRequestPrefixTopic);

                            if (removeTSelectIDsCmdBldr.Length > removeIDsSelectsPrefixTopic.Length)
                            {
                                //Удаляем последнюю запятую и закрываем скобку
                                removeTSelectIDsCmdBldr[removeTSelectIDsCmdBldr.Length - 1] = ')';
                                e.ExecuteCommand(removeTSelectIDsCmdBldr.ToString());
                                removeTSelectIDsCmdBldr.Clear();
                                removeTSelectIDsCmdBldr.Append(removeIDsSelectsPrefixTopic);
                            }
                        }
                    }
                }
                else if (StringUtils.EqualsInvariant(oldJurisdiction.LeftType, "position_group"))
                {
                    // Same pattern again, with separate builders and counter, although the target
                    // table is atg.leadership_relations as for position.
                    String ts = oldJurisdiction.Timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff");//округление
                    String insertRow = string.Format(" ('{0}', '{1}', '{2}', '{3}'),",
                                                                oldJurisdiction.Id,
                                                                oldJurisdiction.RightId,
                                                                oldJurisdiction.LeftId,
                                                                ts);
                    insertPositionCommandBuilder.Append(insertRow);

                    if (oldJurisdiction.IsRemoved)
                    {

                        String removeRow = String.Format(@" '{0}',", oldJurisdiction.Id);
                        removePSelectIDsCmdBldr.Append(removeRow);
                    }
                    insertPositionCounter++;
                    if (100 == (insertPositionCounter % 100 + 1))
                    {
                        using (var me = new MeasureExecutionTime(@"Эта команда выполняется после последней строки в блоке, удаление и вставка"))
                        {
                            //Удаляем последнюю запятую
                            insertPositionCommandBuilder.Length--;
                            e.ExecuteCommand(insertPositionCommandBuilder.ToString());
                            insertPositionCommandBuilder.Clear();
                            insertPositionCommandBuilder.Append(insertRequestPrefixPosition);

                            if (removePSelectIDsCmdBldr.Length > removeIDsSelectsPrefixPosition.Length)
                            {
                                //Удаляем последнюю запятую и закрываем скобку
                                removePSelectIDsCmdBldr[removePSelectIDsCmdBldr.Length - 1] = ')';
                                e.ExecuteCommand(removePSelectIDsCmdBldr.ToString());
                                removePSelectIDsCmdBldr.Clear();
                                removePSelectIDsCmdBldr.Append(removeIDsSelectsPrefixPosition);
                            }
                        }
                    }
                }
                else if (StringUtils.EqualsInvariant(oldJurisdiction.LeftType, "executive_group"))
                {
                    // Same pattern, into atg.leadership_departments, with builders separate from
                    // the executive branch.
                    String ts = oldJurisdiction.Timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff");//округление
                    String insertRow = string.Format(" ('{0}', '{1}', '{2}', '{3}'),",
                                                                oldJurisdiction.Id,
                                                                oldJurisdiction.RightId,
                                                                oldJurisdiction.LeftId,
                                                                ts);
                    insertExecutiveCommandBuilder.Append(insertRow);

                    if (oldJurisdiction.IsRemoved)
                    {

                        String removeRow = String.Format(@" '{0}',", oldJurisdiction.Id);
                        removeESelectIDsCmdBldr.Append(removeRow);
                    }
                    insertExecutiveCounter++;
                    if (100 == (insertExecutiveCounter % 100 + 1))
                    {
                        using (var me = new MeasureExecutionTime(@"Эта команда выполняется после последней строки в блоке, удаление и вставка"))
                        {

                            //Удаляем последнюю запятую
                            insertExecutiveCommandBuilder.Length--;
                            e.ExecuteCommand(insertExecutiveCommandBuilder.ToString());
                            insertExecutiveCommandBuilder.Clear();
                            insertExecutiveCommandBuilder.Append(insertRequestPrefixExecutive);

                            if (removeESelectIDsCmdBldr.Length > removeIDsSelectsPrefixExecutive.Length)
                            {
                                //Удаляем последнюю запятую и закрываем скобку
                                removeESelectIDsCmdBldr[removeESelectIDsCmdBldr.Length - 1] = ')';
                                e.ExecuteCommand(removeESelectIDsCmdBldr.ToString());
                                removeESelectIDsCmdBldr.Clear();
                                removeESelectIDsCmdBldr.Append(removeIDsSelectsPrefixExecutive);
                            }
                        }
                    }
                }
            }
            // After the loop, each builder still holding rows is flushed. ToString(0, Length - 1)
            // drops the trailing comma without changing the builder, and each INSERT is sent
            // before its matching DELETE.
            if (insertTopicGroupCommandBuilder.Length > insertRequestPrefix.Length)
            {
                e.ExecuteCommand(insertTopicGroupCommandBuilder.ToString(0, insertTopicGroupCommandBuilder.Length - 1));
            }
            if (removeTGSelectIDsCmdBldr.Length > removeIDsSelectsPrefixTopicGroup.Length)
            {
                //Удаляем последнюю запятую и закрываем скобку
                removeTGSelectIDsCmdBldr.Replace(',', ')', removeTGSelectIDsCmdBldr.Length - 1, 1);
                // Limiting Replace to the last character swaps only the trailing comma for ')',
                // leaving the commas between ids intact.
                e.ExecuteCommand(removeTGSelectIDsCmdBldr.ToString());
            }
            if (insertTopicCommandBuilder.Length > insertRequestPrefixTopic.Length)
            {
                e.ExecuteCommand(insertTopicCommandBuilder.ToString(0, insertTopicCommandBuilder.Length - 1));
            }
            if (removeTSelectIDsCmdBldr.Length > removeIDsSelectsPrefixTopic.Length)
            {
                //Удаляем последнюю запятую и закрываем скобку
                removeTSelectIDsCmdBldr.Replace(',', ')', removeTSelectIDsCmdBldr.Length - 1, 1);
                e.ExecuteCommand(removeTSelectIDsCmdBldr.ToString());
            }
            if (insertPositionCommandBuilder.Length > insertRequestPrefixPosition.Length)
            {
                e.ExecuteCommand(insertPositionCommandBuilder.ToString(0, insertPositionCommandBuilder.Length - 1));
            }
            if (removePSelectIDsCmdBldr.Length > removeIDsSelectsPrefixPosition.Length)
            {
                //Удаляем последнюю запятую и закрываем скобку
                removePSelectIDsCmdBldr.Replace(',', ')', removePSelectIDsCmdBldr.Length - 1, 1);
                e.ExecuteCommand(removePSelectIDsCmdBldr.ToString());
            }
            if (insertExecutiveCommandBuilder.Length > insertRequestPrefixExecutive.Length)
            {
                e.ExecuteCommand(insertExecutiveCommandBuilder.ToString(0, insertExecutiveCommandBuilder.Length - 1));
            }
            if (removeESelectIDsCmdBldr.Length > removeIDsSelectsPrefixExecutive.Length)
            {
                //Удаляем последнюю запятую и закрываем скобку
                removeESelectIDsCmdBldr.Replace(',', ')', removeESelectIDsCmdBldr.Length - 1, 1);
                e.ExecuteCommand(removeESelectIDsCmdBldr.ToString());
            }
            Logger.LogDebug("Выполнено.");
        }

        /// <summary>
        /// Copies each atg.user_groups row into atg.leadership_departmentgroup, keeping its id,
        /// with user_id as leading_id and owner_id as dependent_id. The insert time comes from
        /// GETUTCDATE().
        /// </summary>
        private void MigrateUserGroups(Access e)
        {
            String dgMembrsSql = @"select id, owner_id, user_id from atg.user_groups";
            e.Query(dgMembrsSql, null, 30);

            List<SubgroupsMembers> sgMembrs = new List<SubgroupsMembers>();
            // Rows are buffered before any insert because the inserts go through the same broker
            // whose connection supplies this reader.
            using (IDataReader reader = e.Connection.ADOReader)
                while (reader.Read())
                {
                    var member = new SubgroupsMembers
                    {
                        Id = (Guid)reader["id"],
                        OwnerId = (Guid)reader["owner_id"],
                        UserId = (Guid)reader["user_id"]
                    };
                    sgMembrs.Add(member);
                }

            foreach (SubgroupsMembers sGM in sgMembrs)
            {
                // Each row is a separate parameterised round trip; nothing batches these inserts.
                var sql = @"INSERT INTO atg.leadership_departmentgroup
                        (id, leading_id, dependent_id, timestamp)
                        values ( @id, @leading_id, @dependent_id, GETUTCDATE() ) ";
                Parameters prms = new Parameters();
                prms.Add("id", sGM.Id);
                prms.Add("leading_id", sGM.UserId);
                prms.Add("dependent_id", sGM.OwnerId);
                e.ExecuteCommand(sql, prms, 30);
            }
        }

        /// <summary>
        /// Creates atg.leadership_departments only when OBJECT_ID finds nothing, so an existing
        /// table is left as it is whatever its columns. The newid() default on id is not relied on
        /// here, since every insert in this class supplies an id.
        /// </summary>
        private void CreateLeadershipDepartmentsTable(Access e)
        {
            String sql;
            sql = @"if OBJECT_ID('atg.leadership_departments') is null
				                create table atg.leadership_departments
				                (
					                id				uniqueidentifier    not null	default (newid()),
					                leading_id		uniqueidentifier	not null,
					                dependent_id	uniqueidentifier	not null,
					                timestamp		datetime			not null
				                , constraint [PK_leadership_departments] primary key clustered ([id])    

				                )";
            e.ExecuteCommand(sql);
        }

        /// <summary>
        /// Moves employee-type rows of dbo.leading_items into atg.leadership_occupations through
        /// dbo.update_leadership_occupations, choosing a single default along the way. It then
        /// deletes removed occupations that nothing references and, if possible, leaves one live
        /// default.
        /// </summary>
        private void MigrateOccupations(Access e)
        {
            // "select *" means every column read below must exist in dbo.leading_items; the reader
            // looks them up by name.
            String sql = @"select * from dbo.leading_items where leading_item_type = 'employee'";
            e.Query(sql, null, 30);

            Boolean foundDefault = false;
            List<JurisdictionsData> data = new List<JurisdictionsData>();
            List<Guid> externalIdsToDelete = new List<Guid>();
            using (IDataReader reader = e.Connection.ADOReader)
                while (reader.Read())
                {
                    // Rows without external_id are not migrated. Their ids are collected and
                    // deleted from dbo.leading_occupations at the end.
                    if (reader["external_id"] == DBNull.Value)
                    {
                        externalIdsToDelete.Add((Guid)reader["id"]);
                        continue;
                    }
                    // external_id becomes the occupation name. object_default, object_order,
                    // timestamp and removed must be non-null or the casts throw.
                    var dataRow = new JurisdictionsData
                    {
                        Id = (Guid)reader["id"],
                        Name = (String)reader["external_id"],
                        IsDefault = (Boolean)reader["object_default"],
                        OrderIndex = (Int32)reader["object_order"],
                        Timestamp = (DateTime)reader["timestamp"],
                        IsRemoved = (Boolean)reader["removed"]
                    };
                    data.Add(dataRow);

                    // Only the first default among live rows read so far keeps its flag, and later
                    // defaults are cleared. A removed row keeps its flag but does not count.
                    // Example: flags (removed default, live default, live default) end as (true,
                    // true, false).
                    if (foundDefault && dataRow.IsDefault)
                        dataRow.IsDefault = false;

                    if (!dataRow.IsRemoved) foundDefault |= dataRow.IsDefault;
                }
            foreach (var datum in data)
            {
                // When no live default was read, the first row in read order becomes the default
                // even if it is removed; foundDefault then stops any further promotion.
                if (!foundDefault)
                {
                    datum.IsDefault = true;
                    foundDefault = true;
                }

                // Every row, removed or not, goes through the procedure first, and removed ones
                // are handled right after.
                sql = @"EXEC dbo.update_leadership_occupations
                                @id, @name, @is_default, @order_index, @timestamp";
                Parameters param = new Parameters();
                param.Add("id", datum.Id);
                param.Add("name", datum.Name);
                param.Add("is_default", datum.IsDefault);
                param.Add("order_index", datum.OrderIndex);
                param.Add("timestamp", datum.Timestamp);
                e.ExecuteCommand(sql, param, 30);

                if (datum.IsRemoved)
                {
                    // COUNT always returns one row, so depNums[0] exists. A removed occupation
                    // still used as dependent_id in atg.leadership_relations is kept but loses its
                    // default flag; an unreferenced one is deleted.
                    sql = @"select  count(lr.id) 
                                    from atg.leadership_relations lr 
                                    where lr.dependent_id = @id";
                    param = new Parameters();
                    param.Add("id", datum.Id);
                    e.Query(sql, param, 30);
                    IList<Int32> depNums = DataBroker.LoadList<Int32>(e);
                    if (depNums[0] == 0)
                    {
                        sql = @"delete from atg.leadership_occupations where id = @id";
                        param = new Parameters();
                        param.Add("id", datum.Id);
                        e.ExecuteCommand(sql, param, 30);
                    }
                    else
                    {
                        if (datum.IsDefault)
                        {
                            sql = @"update atg.leadership_occupations
                                            set is_default=0
                                            where id=@id";
                            param = new Parameters();
                            param.Add("id", datum.Id);
                            e.ExecuteCommand(sql, param, 30);
                        }
                    }
                }
            }
            // Таблица может быть и пустой.
            if (0 == data.Count)
            {
                // With no migrated occupations, a placeholder default occupation is created under
                // a fixed GUID. Then, in four tables, every dependent_id that points at a
                // dbo.leading_positions row with all three executive columns null is repointed to
                // it.
                String fakeEOKA = "2A5E9F98-ECB3-411C-8AB1-C352A92CE1E2";
                sql = @"EXEC dbo.update_leadership_occupations
                                @id, N'Фейковый орган-исполнитель', 1, 0, @timestamp";
                Parameters prms = new Parameters();
                prms.Add("id", new Guid(fakeEOKA));
                // The same GUID is also passed as the string ekoaId, which the UPDATE statements
                // cast back to uniqueidentifier. One Parameters object serves the procedure call
                // and all four updates.
                prms.Add("ekoaId", fakeEOKA);
                prms.Add("timestamp", DateTime.UtcNow);
                e.ExecuteCommand(sql, prms, 30);

                sql = @"update atg.leadership_relations
                            set dependent_id = cast(@ekoaId as uniqueidentifier)
                            where dependent_id in (
	                            select id from dbo.leading_positions 
		                            where executive is null and employee_executive is null and division_executive is null)";
                e.ExecuteCommand(sql, prms, 30);

                sql = @"update atg.leadership_departments
                                set dependent_id = cast(@ekoaId as uniqueidentifier)
                                where dependent_id in (
                                    select id from dbo.leading_positions 
                                        where executive is null and employee_executive is null and division_executive is null)";
                e.ExecuteCommand(sql, prms, 30);

                sql = @"update atg.leadership_departmentgroup
                                set dependent_id = cast(@ekoaId as uniqueidentifier)
                                where dependent_id in (
	                                select id from dbo.leading_positions 
		                                where executive is null and employee_executive is null and division_executive is null)";
                e.ExecuteCommand(sql, prms, 30);

                sql = @"update atg.leadership_positions
                                set dependent_id = cast(@ekoaId as uniqueidentifier)
                                where dependent_id in (
	                                select id from dbo.leading_positions 
		                                where executive is null and employee_executive is null and division_executive is null)";
                e.ExecuteCommand(sql, prms, 30);
            }

            // Final guard: if no live default exists, the live occupation with the lowest
            // order_index becomes the default. With no live rows, the UPDATE changes nothing.
            sql = @"select count(id) from atg.leadership_occupations where is_default = 1 and removed = 0";
            e.Query(sql, null, 30);
            if (DataBroker.LoadList<Int32>(e)[0] == 0)
            {
                sql = @"update atg.leadership_occupations
                                set is_default = 1
                                where id in (
                                    select top 1 id from atg.leadership_occupations
                                        where removed = 0 order by order_index asc)";
                e.ExecuteCommand(sql);
            }

            // Deletes by id the rows skipped earlier for having no external_id.
            foreach (Guid leadingOccupation in externalIdsToDelete)
            {
                sql = @"delete from dbo.leading_occupations where id = @id";
                Parameters prms = new Parameters();
                prms.Add("id", leadingOccupation);
                e.ExecuteCommand(sql, prms, 30);
            }
        }

        /// <summary>
        /// Moves icon-type rows of dbo.leading_items into atg.leadership_icons through
        /// dbo.update_leadership_icons, renumbering order and choosing the default as it goes.
        /// Removed icons are deleted right after they are written.
        /// </summary>
        private void MigrateIcons(Access e)
        {
            String sql = @"select * from dbo.leading_items where leading_item_type = 'icon'";
            e.Query(sql, null, 30);

            List<JurisdictionsDataIcos> data = new List<JurisdictionsDataIcos>();
            using (IDataReader reader = e.Connection.ADOReader)
                while (reader.Read())
                {
                    // external_id may be NULL here and is passed on as a null name. object_icon,
                    // timestamp and removed must be non-null or the casts throw.
                    var dataRow = new JurisdictionsDataIcos
                    {
                        Id = (Guid)reader["id"],
                        Name = (reader["external_id"] == DBNull.Value) ? null : (String)reader["external_id"],
                        IconIndex = (Int32)reader["object_icon"],
                        Timestamp = (DateTime)reader["timestamp"],
                        IsRemoved = (Boolean)reader["removed"]
                    };
                    data.Add(dataRow);
                }

            // Первая неудалённая запись становится записью по умолчанию.
            Boolean isDefault = true;
            // orderIndex counts only live rows. Example: rows (removed A, B, C) are sent as A
            // (default, 0) and then deleted, B (default, 0), and C (not default, 1).
            Int32 orderIndex = 0;
            foreach (var datum in data)
            {
                sql = @"EXEC dbo.update_leadership_icons
                                @id, @name, @icon_index, @is_default, @order_index, @timestamp";
                Parameters param = new Parameters();
                param.Add("id", datum.Id);
                param.Add("name", datum.Name);
                param.Add("icon_index", datum.IconIndex);
                param.Add("is_default", isDefault);
                param.Add("order_index", orderIndex);
                param.Add("timestamp", datum.Timestamp);
                e.ExecuteCommand(sql, param, 30);

                // A removed icon is written by the procedure and then deleted. It neither uses up
                // an order index nor ends the search for the default.
                if (datum.IsRemoved)
                {
                    sql = @"delete from atg.leadership_icons where id = @id";
                    param = new Parameters();
                    param.Add("id", datum.Id);
                    e.ExecuteCommand(sql, param, 30);
                }
                else
                {
                    isDefault = false;
                    orderIndex++;
                }
            }
        }

        /// <summary>
        /// Creates atg.leadership_relations, with the same columns as atg.leadership_departments,
        /// only when it does not exist yet. Run calls this before MigrateOccupations and
        /// MigrateMembers, which both use the table.
        /// </summary>
        private void CreateLeadershipRelationsTable(Access e)
        {
            // Делаем на всякий случай.
            String sql;
            sql = @"if OBJECT_ID('atg.leadership_relations') is null
				                create table atg.leadership_relations
				                (
					                id				uniqueidentifier    not null	default (newid()),
					                leading_id			uniqueidentifier	not null,
					                dependent_id	uniqueidentifier	not null,
					                timestamp		datetime			not null
				                , constraint [PK_leadership_relations] primary key clustered ([id])   

				                )";
            e.ExecuteCommand(sql);
        }

        /// <summary>
        /// Copies id, names and email from atg.personal_data through dbo.update_persons_contacts,
        /// adding a description built by PersonsContactsData.ToString.
        /// </summary>
        private void MigratePersonsContacts(Access e)
        {
            // Получаем старые данные.
            String sql = @"select id, first_name, last_name, middle_name, email from atg.personal_data";
            e.Query(sql, null, 30);
            List<PersonsContactsData> pData = new List<PersonsContactsData>();

            // NULL columns become null strings, so the procedure parameters carry nulls rather
            // than DBNull casts failing.
            using (IDataReader reader = e.Connection.ADOReader)
                while (reader.Read())
                {
                    var dataRow = new PersonsContactsData
                    {
                        Id = (Guid)reader["id"],
                        FirstName = (reader["first_name"] == DBNull.Value) ? null : (String)reader["first_name"],
                        LastName = (reader["last_name"] == DBNull.Value) ? null : (String)reader["last_name"],
                        MiddleName = (reader["middle_name"] == DBNull.Value) ? null : (String)reader["middle_name"],
                        Email = (reader["email"] == DBNull.Value) ? null : (String)reader["email"]
                    };
                    pData.Add(dataRow);
                }

            // Записываем в новую таблицу с новыми данными.
            foreach (PersonsContactsData contact in pData)
            {                
                sql = @"EXEC dbo.update_persons_contacts
                    @id, @first_name, @last_name, @middle_name, @email, @descr";
                Parameters param = new Parameters();
                param.Add("id", contact.Id);
                param.Add("first_name", contact.FirstName);
                param.Add("last_name", contact.LastName);
                param.Add("middle_name", contact.MiddleName);
                param.Add("email", contact.Email);
                // descr holds the first and last name joined by a space; the middle name and email
                // are not part of it.
                param.Add("descr", contact.ToString());
                e.ExecuteCommand(sql, param, 30);
            }
        }
        #endregion
        #region Private properties

        /// <summary>
        /// GetCurrentMethod inside a static field initializer returns the type initializer, whose
        /// DeclaringType is UpdateData148, so the logger is named after this class.
        /// </summary>
        private static readonly Microsoft.Extensions.Logging.ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);

        #endregion
        #region Private nested classes

        /// <summary>
        /// One dbo.leading_members row: the Left properties hold the leading_position columns and
        /// the Right properties the leading_item columns. MigrateMembers routes each row on
        /// LeftType.
        /// </summary>
        private class JurisdictionMembers
        {
            public Guid Id { get; set; }
            public String LeftType { get; set; }
            public Guid LeftId { get; set; }
            public String RightType { get; set; }
            public Guid RightId { get; set; }
            public Boolean IsRemoved { get; set; }
            // Дата и время удаления-модификации записи. 
            public DateTime Timestamp { get; set; }
        }

        /// <summary>
        /// One atg.user_groups row as read by MigrateUserGroups before the inserts start.
        /// </summary>
        private class SubgroupsMembers
        {
            public Guid Id { get; set; }
            public Guid OwnerId { get; set; }
            public Guid UserId { get; set; }
        }

        /// <summary>
        /// An employee row from dbo.leading_items. IsDefault is settable because MigrateOccupations
        /// rewrites it while choosing a single default.
        /// </summary>
        private class JurisdictionsData
        {
            public Guid Id { get; set; }
            public String Name { get; set; }
            public Boolean IsDefault { get; set; }
            public Int32 OrderIndex { get; set; }
            public DateTime Timestamp { get; set; }
            public Boolean IsRemoved { get; set; }
        }

        /// <summary>
        /// An icon row whose Name may be null. It has no default or order fields because
        /// MigrateIcons computes both while writing.
        /// </summary>
        private class JurisdictionsDataIcos
        {
            public Guid Id { get; set; }
            public String Name { get; set; }
            public Int32 IconIndex { get; set; }
            public DateTime Timestamp { get; set; }
            public Boolean IsRemoved { get; set; }
        }

        /// <summary>
        /// One atg.personal_data row; any of its string properties may be null.
        /// </summary>
        private class PersonsContactsData
        {
            public Guid Id { get; set; }
            public String FirstName { get; set; }
            public String LastName { get; set; }
            public String MiddleName { get; set; }
            public String Email { get; set; }


            /// <summary>
            /// Joins a non-blank FirstName and LastName with one space. Example: first "X" with a
            /// blank last name gives "X", and both blank give an empty string.
            /// </summary>
            public override String ToString()
            {
                var builder = new StringBuilder();

                if (!String.IsNullOrWhiteSpace(FirstName))
                    builder.Append(FirstName);

                if (!String.IsNullOrWhiteSpace(LastName))
                {
                    if (0 != builder.Length)
                        builder.Append(' ');
                    builder.Append(LastName);
                }
                return builder.ToString();
            }
        }

        #endregion
    }
}
