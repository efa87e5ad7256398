/*
 * Rebuilds the sync schema of the "wordpress" database from scratch and then clears a local temp
 * folder. InitializeTable first drops nine tables, then recreates them, each on its own Access
 * connection. Every statement runs inside its own try block, so one failed statement is logged and
 * the loop moves on to the next. The call is destructive: any rows already in these tables are
 * lost. It must therefore run only when a full reset of the synced data is wanted.
 */
using PELDEBEX.ServerCluster.Database;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Reflection;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Static-only class holding the schema reset routine. It has no instance state; its single
    /// shared member is the logger.
    /// </summary>
    public class WordPressInitializer
    {
        /// <summary>
        /// In a static field initializer, GetCurrentMethod returns the type initializer, whose
        /// DeclaringType is this class, so log entries are categorised under WordPressInitializer.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Drops, recreates, then empties the temp folder, strictly in that order. Exceptions from
        /// SQL statements are caught and logged, but an exception from Access.NewAccess or
        /// Disk.DeleteAllFiles is not caught and propagates to the caller.
        /// </summary>
        public static void InitializeTable()
        {
            // The drop list names the same nine tables as the create list, in a different order.
            // None of the shown DDL declares foreign keys, so the drop order does not matter
            // between them. Adding a table here also requires adding its CREATE statement below.
            IList<string> dropTables = new List<string>()
            {
                "DROP TABLE IF EXISTS wordpress_syncinfo_flo",
                "DROP TABLE IF EXISTS wordpress_tag_flo",
                "DROP TABLE IF EXISTS wordpress_post_flo",
                "DROP TABLE IF EXISTS wordpress_user_relation_flo",
                "DROP TABLE IF EXISTS wordpress_wp_user_relation_flo",
                "DROP TABLE IF EXISTS wordpress_user_flo",
                "DROP TABLE IF EXISTS wordpress_comment_flo",
                "DROP TABLE IF EXISTS wordpress_category_flo",
                "DROP TABLE IF EXISTS wordpress_page_flo",
            };

            // The drop phase gets its own connection, which the using block disposes before the
            // create phase opens a new one.
            using (Access access = Access.NewAccess("wordpress"))
            {
                // Each table is handled independently. For example, if the third DROP throws, it
                // is logged and the fourth through ninth still run.
                foreach (string dropTable in dropTables)
                {
                    try //luôn Drop table không để bị lỗi khi test hoặc dev
                    {
                        // Each statement is bracketed by its own Start Transaction and Commit,
                        // sent as plain SQL commands through the same connection.
                        access.ExecuteCommand("Start Transaction");

                        // IF EXISTS makes the drop succeed when the table is absent, as on a first
                        // run against an empty database.
                        access.ExecuteCommand(dropTable);

                        // Commit is reached only if the DROP did not throw. On an exception,
                        // control jumps straight to the catch block.
                        access.ExecuteCommand("Commit");
                    }
                    catch (Exception ex)
                    {
                        // The failing SQL text is appended to the message, so the log shows which
                        // table could not be dropped.
                        Logger.LogError(ex, "WordPress DropTable Exception: " + dropTable);
                    }
                }
            }

            // All nine tables share one column layout. The layout has a VARCHAR(255) id primary
            // key, a user_id column with a secondary index, and audit columns whose timestamps
            // default to CURRENT_TIMESTAMP. wordpress_user_flo is the only table whose user_id
            // allows NULL. Index names repeat across tables, which is allowed because index names
            // only need to be unique within a table.
            IList<string> createTables = new List<string>()
            {
                @"CREATE TABLE `wordpress_post_flo` (
	                `id` VARCHAR(255) NOT NULL,
	                `user_id` VARCHAR(255) NOT NULL,
	                `extension_id` VARCHAR(255) NULL DEFAULT '25165844f94846f3b6bc671e1fa1c5bb',
	                `access_type` INT(11) NULL DEFAULT '0',
	                `company_id` VARCHAR(255) NULL DEFAULT NULL,
	                `department_id` VARCHAR(255) NULL DEFAULT NULL,
	                `record_owner_id` VARCHAR(255) NULL DEFAULT NULL,
	                `is_deleted` TINYINT(1) NULL DEFAULT '0',
	                `due_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `created_by` VARCHAR(255) NULL DEFAULT NULL,
	                `created_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `modified_by` VARCHAR(255) NULL DEFAULT NULL,
	                `modified_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                PRIMARY KEY (`id`),
	                INDEX `idx_wordpress_user_relation_flo` (`user_id`)
                )
                COLLATE='latin1_swedish_ci'
                ENGINE=InnoDB;",
                @"CREATE TABLE `wordpress_tag_flo` (
                        `id` VARCHAR(255) NOT NULL,
                        `user_id` VARCHAR(255) NOT NULL,
                        `extension_id` VARCHAR(255) NULL DEFAULT '25165844f94846f3b6bc671e1fa1c5bb',
                        `access_type` INT(11) NULL DEFAULT '0',
                        `company_id` VARCHAR(255) NULL DEFAULT NULL,
                        `department_id` VARCHAR(255) NULL DEFAULT NULL,
                        `record_owner_id` VARCHAR(255) NULL DEFAULT NULL,
                        `is_deleted` TINYINT(1) NULL DEFAULT '0',
                        `due_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
                        `created_by` VARCHAR(255) NULL DEFAULT NULL,
                        `created_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
                        `modified_by` VARCHAR(255) NULL DEFAULT NULL,
                        `modified_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
                        PRIMARY KEY (`id`),
                        INDEX `idx_wordpress_user_relation_flo` (`user_id`)
                    )
                COLLATE='latin1_swedish_ci'
                ENGINE=InnoDB;",
                @"CREATE TABLE `wordpress_user_relation_flo` (
	                `id` VARCHAR(255) NOT NULL,
	                `user_id` VARCHAR(255) NOT NULL,
	                `extension_id` VARCHAR(255) NULL DEFAULT '25165844f94846f3b6bc671e1fa1c5bb',
	                `access_type` INT(11) NULL DEFAULT '0',
	                `company_id` VARCHAR(255) NULL DEFAULT NULL,
	                `department_id` VARCHAR(255) NULL DEFAULT NULL,
	                `record_owner_id` VARCHAR(255) NULL DEFAULT NULL,
	                `is_deleted` TINYINT(1) NULL DEFAULT '0',
	                `due_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `created_by` VARCHAR(255) NULL DEFAULT NULL,
	                `created_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `modified_by` VARCHAR(255) NULL DEFAULT NULL,
	                `modified_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                PRIMARY KEY (`id`),
	                INDEX `idx_wordpress_user_relation_flo` (`user_id`)
                )
                COLLATE='latin1_swedish_ci'
                ENGINE=InnoDB;",
                @"CREATE TABLE `wordpress_wp_user_relation_flo` (
	                `id` VARCHAR(255) NOT NULL,
	                `user_id` VARCHAR(255) NOT NULL,
	                `extension_id` VARCHAR(255) NULL DEFAULT '25165844f94846f3b6bc671e1fa1c5bb',
	                `access_type` INT(11) NULL DEFAULT '0',
	                `company_id` VARCHAR(255) NULL DEFAULT NULL,
	                `department_id` VARCHAR(255) NULL DEFAULT NULL,
	                `record_owner_id` VARCHAR(255) NULL DEFAULT NULL,
	                `is_deleted` TINYINT(1) NULL DEFAULT '0',
	                `due_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `created_by` VARCHAR(255) NULL DEFAULT NULL,
	                `created_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `modified_by` VARCHAR(255) NULL DEFAULT NULL,
	                `modified_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                PRIMARY KEY (`id`),
	                INDEX `idx_wordpress_user_relation_flo` (`user_id`)
                )
                COLLATE='latin1_swedish_ci'
                ENGINE=InnoDB;",
                @"CREATE TABLE `wordpress_user_flo` (
	                `id` VARCHAR(255) NOT NULL,
	                `user_id` VARCHAR(255) NULL DEFAULT NULL,
	                `extension_id` VARCHAR(255) NULL DEFAULT '25165844f94846f3b6bc671e1fa1c5bb',
	                `access_type` INT(11) NULL DEFAULT '0',
	                `company_id` VARCHAR(255) NULL DEFAULT NULL,
	                `department_id` VARCHAR(255) NULL DEFAULT NULL,
	                `record_owner_id` VARCHAR(255) NULL DEFAULT NULL,
	                `is_deleted` TINYINT(1) NULL DEFAULT '0',
	                `due_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `created_by` VARCHAR(255) NULL DEFAULT NULL,
	                `created_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `modified_by` VARCHAR(255) NULL DEFAULT NULL,
	                `modified_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                PRIMARY KEY (`id`),
                    INDEX `idx_wordpress_syncinfo_flo_user_id` (`user_id`)
                )
                COLLATE='latin1_swedish_ci'
                ENGINE=InnoDB;",
                @"CREATE TABLE `wordpress_comment_flo` (
	                `id` VARCHAR(255) NOT NULL,
	                `user_id` VARCHAR(255) NOT NULL,
	                `extension_id` VARCHAR(255) NULL DEFAULT '25165844f94846f3b6bc671e1fa1c5bb',
	                `access_type` INT(11) NULL DEFAULT '0',
	                `company_id` VARCHAR(255) NULL DEFAULT NULL,
	                `department_id` VARCHAR(255) NULL DEFAULT NULL,
	                `record_owner_id` VARCHAR(255) NULL DEFAULT NULL,
	                `is_deleted` TINYINT(1) NULL DEFAULT '0',
	                `due_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `created_by` VARCHAR(255) NULL DEFAULT NULL,
	                `created_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `modified_by` VARCHAR(255) NULL DEFAULT NULL,
	                `modified_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                PRIMARY KEY (`id`),
                    INDEX `idx_wordpress_syncinfo_flo_user_id` (`user_id`)
                )
                COLLATE='latin1_swedish_ci'
                ENGINE=InnoDB;",
                @"CREATE TABLE `wordpress_category_flo` (
	                `id` VARCHAR(255) NOT NULL,
	                `user_id` VARCHAR(255) NOT NULL,
	                `extension_id` VARCHAR(255) NULL DEFAULT '25165844f94846f3b6bc671e1fa1c5bb',
	                `access_type` INT(11) NULL DEFAULT '0',
	                `company_id` VARCHAR(255) NULL DEFAULT NULL,
	                `department_id` VARCHAR(255) NULL DEFAULT NULL,
	                `record_owner_id` VARCHAR(255) NULL DEFAULT NULL,
	                `is_deleted` TINYINT(1) NULL DEFAULT '0',
	                `due_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `created_by` VARCHAR(255) NULL DEFAULT NULL,
	                `created_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `modified_by` VARCHAR(255) NULL DEFAULT NULL,
	                `modified_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                PRIMARY KEY (`id`),
                    INDEX `idx_wordpress_syncinfo_flo_user_id` (`user_id`)
                )
                COLLATE='latin1_swedish_ci'
                ENGINE=InnoDB;",
                @"CREATE TABLE `wordpress_page_flo` (
	                `id` VARCHAR(255) NOT NULL,
	                `user_id` VARCHAR(255) NOT NULL,
	                `extension_id` VARCHAR(255) NULL DEFAULT '25165844f94846f3b6bc671e1fa1c5bb',
	                `access_type` INT(11) NULL DEFAULT '0',
	                `company_id` VARCHAR(255) NULL DEFAULT NULL,
	                `department_id` VARCHAR(255) NULL DEFAULT NULL,
	                `record_owner_id` VARCHAR(255) NULL DEFAULT NULL,
	                `is_deleted` TINYINT(1) NULL DEFAULT '0',
	                `due_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `created_by` VARCHAR(255) NULL DEFAULT NULL,
	                `created_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `modified_by` VARCHAR(255) NULL DEFAULT NULL,
	                `modified_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                PRIMARY KEY (`id`),
                    INDEX `idx_wordpress_syncinfo_flo_user_id` (`user_id`)
                )
                COLLATE='latin1_swedish_ci'
                ENGINE=InnoDB;",
                @"CREATE TABLE `wordpress_syncinfo_flo` (
	                `id` VARCHAR(255) NOT NULL,
	                `user_id` VARCHAR(255) NOT NULL,
	                `extension_id` VARCHAR(255) NULL DEFAULT '25165844f94846f3b6bc671e1fa1c5bb',
	                `access_type` INT(11) NULL DEFAULT '0',
	                `company_id` VARCHAR(255) NULL DEFAULT NULL,
	                `department_id` VARCHAR(255) NULL DEFAULT NULL,
	                `record_owner_id` VARCHAR(255) NULL DEFAULT NULL,
	                `is_deleted` TINYINT(1) NULL DEFAULT '0',
	                `due_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `created_by` VARCHAR(255) NULL DEFAULT NULL,
	                `created_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                `modified_by` VARCHAR(255) NULL DEFAULT NULL,
	                `modified_date` TIMESTAMP NULL DEFAULT CURRENT_TIMESTAMP,
	                PRIMARY KEY (`id`),
	                INDEX `idx_wordpress_syncinfo_flo_user_id` (`user_id`)
                )
                COLLATE='latin1_swedish_ci'
                ENGINE=InnoDB;",
            };

            // A fresh connection is opened for the create phase. It is disposed when the loop
            // ends, even if statements inside it failed.
            using (Access access = Access.NewAccess("wordpress"))
            {
                // The CREATE statements carry no IF NOT EXISTS clause, so they rely on the drop
                // phase having removed the table. If a table's drop failed and the table still
                // exists, its create also fails and is logged here.
                foreach (string createTable in createTables)
                {
                    // As in the drop phase, a failure is contained to one table. For example, if
                    // the create for wordpress_user_relation_flo fails, the remaining six creates
                    // after it still run.
                    try
                    {
                        access.ExecuteCommand("Start Transaction");

                        // The statement text is sent exactly as written, including its COLLATE and
                        // ENGINE=InnoDB clauses, so every table gets the same collation and
                        // storage engine.
                        access.ExecuteCommand(createTable);

                        access.ExecuteCommand("Commit");
                    }
                    catch (Exception ex)
                    {
                        // The whole CREATE statement is logged with the exception, which makes the
                        // log entry long but shows exactly which definition failed.
                        Logger.LogError(ex, "WordPress CreateTable Exception: " + createTable);
                    }
                }
            }

            // This runs after both phases whatever their outcome, because every SQL failure has
            // already been caught above. The folder path is a fixed absolute Windows path, so this
            // step depends on that directory layout on the host.
            Disk.DeleteAllFiles(@"C:\Sync\Temp\", false);
        }
    }
}
