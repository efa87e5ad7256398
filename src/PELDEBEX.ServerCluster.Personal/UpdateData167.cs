/*
 * Runs one data update: it empties five cached report and form folders, then cleans four table
 * columns in turn. For each column it drops the named index and rewrites every value that SQL
 * Server's ISNUMERIC accepts. It then deletes rows that repeat an earlier row's BranchId and Code
 * pair, and drops a temp table named after the table. The Access passed to Run carries every
 * command and query.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
	public class UpdateData167 : IUpdateData
	{
		/// <summary>
		/// Set in the constructor; used only to log a row that CreateDupGroup could not read.
		/// </summary>
		private readonly ILogger logger;

		public void Run( Access access )
		{
			//Delete cached report files

			if( Directory.Exists( Constant.BaseLTRFormReport ) )
			{
				// Each folder is checked first, so a folder that does not exist is skipped instead
				// of being passed to Disk.DeleteAllFiles.
				Disk.DeleteAllFiles( Constant.BaseLTRFormReport, true );
			}
			if( Directory.Exists( Constant.BaseMMTFormReport ) )
			{
				Disk.DeleteAllFiles( Constant.BaseMMTFormReport, true );
			}
			if( Directory.Exists( Constant.BaseResumeFormReport ) )
			{
				Disk.DeleteAllFiles( Constant.BaseResumeFormReport, true );
			}
			if( Directory.Exists( Constant.BaseVoucherTypes ) )
			{
				Disk.DeleteAllFiles( Constant.BaseVoucherTypes, true );
			}
			if( Directory.Exists( Constant.BaseUserFormInvoice ) )
			{
				Disk.DeleteAllFiles( Constant.BaseUserFormInvoice, true );
			}

			// cleanup
			CleanupInvoiceSoldToContact( access );
			CleanupMaterialImportReference( access );
			CleanupVoucherCode( access );
			CleanupInvoiceDeliveryAttention( access );
		}

		private void CleanupInvoiceDeliveryAttention( Access access )
		{
			var tableName = "InvoiceDelivery";
			var fieldName = "AttentionContactId";
			var indexName = "idx_invoicedelivery_attentioncontactid";

			// Contact and attention ids pass true, so their numeric values become NULL.
			RemoveInValueAndInt( access, tableName, fieldName, indexName, true );
			CreateDupGroup( access, tableName );
			Dedup( access, tableName );
		}

		private void CleanupVoucherCode( Access access )
		{
			var tableName = "Voucher";
			var fieldName = "Code";
			var indexName = "idx_voucher_code";

			RemoveInValueAndInt( access, tableName, fieldName, indexName, true );
			CreateDupGroup( access, tableName );
			Dedup( access, tableName );
		}

		private void CleanupMaterialImportReference( Access access )
		{
			var tableName = "Material";
			var fieldName = "ImportReference";
			var indexName = "idx_material_importreference";

			// ImportReference passes false, so each numeric value is replaced by a fresh NEWID()
			// instead of NULL.
			RemoveInValueAndInt( access, tableName, fieldName, indexName, false );
			CreateDupGroup( access, tableName );
			Dedup( access, tableName );
		}

		private void CleanupInvoiceSoldToContact( Access access )
		{
			var tableName = "Invoice";
			var fieldName = "SoldToContactId";
			var indexName = "idx_invoice_soldtocontactid";

			RemoveInValueAndInt( access, tableName, fieldName, indexName, true );
			CreateDupGroup( access, tableName );
			Dedup( access, tableName );
		}

		private void RemoveInValueAndInt( Access e, string tableName, string fieldName, string indexName, bool canNull = true )
		{
			// The index drop and the UPDATE go out as one batch, with table, field and index names
			// pasted in as text.
			var sql = $"DROP INDEX [{tableName}].[{indexName}]; UPDATE [{tableName}]";

			if ( canNull )
			{
				sql += $" SET {fieldName} = NULL";
			}
			else
			{
				sql += $" SET {fieldName} = NEWID()";
			}

			// For Invoice this yields "DROP INDEX [Invoice].[idx_invoice_soldtocontactid]; UPDATE
			// [Invoice] SET SoldToContactId = NULL WHERE ISNUMERIC(SoldToContactId) = 1".
			sql += $" WHERE ISNUMERIC({fieldName}) = 1";
			e.ExecuteCommand( sql, null, 300 );
		}

		private void CreateDupGroup( Access e, string groupName )
		{
			var sql = "SELECT * FROM [" + groupName + "]";

			// Query leaves its result on e.Connection.ADOReader, which is read and disposed below.
			e.Query( sql, null, 300 );
			var pkSet = new HashSet<Guid>();
			var codeSet = new HashSet<string>();
			var dupPkList = new List<Guid>();
			var pairSet = new HashSet<(Guid, string)>();

			using ( var reader = e.Connection.ADOReader )
			{
				while ( reader.Read() )
				{
					try
					{
						// A row whose Id or BranchId does not cast to Guid goes to the catch, is
						// logged, and is neither kept nor marked.
						var id = (Guid) reader[ "Id" ];
						var code = reader[ "Code" ] as string;
						var branchId = (Guid) reader[ "BranchId" ];

						// The first row seen for a BranchId and Code pair is kept; any later row
						// repeating the same pair is deleted. Rows come in whatever order the SELECT
						// returns, so which row survives is not fixed. A null Code counts as a
						// value, so a second null Code in the same branch is also marked.
						if ( !pairSet.Add( ( branchId, code ) ) )
							dupPkList.Add( id );

						codeSet.Add( code );
						pkSet.Add( branchId );
					}
					catch ( Exception ex )
					{
						logger.LogError( ex, "Failed to clean dup record for " + groupName );
					}
				}
			}

			// Duplicate ids are deleted in batches of up to 2000, one DELETE per batch.
			foreach ( var idList in dupPkList.Split( 2000 ) )
			{
				// An empty batch is skipped because ToString(0, Length - 1) on an empty builder
				// would ask for a length of -1.
				if ( idList.Count == 0 ) continue;

				var idText = new StringBuilder();

				foreach ( var id in idList )
				{
					idText.Append( "'" );
					idText.Append( id );
					idText.Append( "'," );
				}

				// The trailing comma is cut off, so two ids give "WHERE [Id] IN('id1','id2')".
				sql = " DELETE FROM [" + groupName + "]" + " WHERE [Id] IN(" + idText.ToString(0, idText.Length - 1) + ")";

				var parameters = new Parameters();
				e.ExecuteCommand( sql, parameters, 30 );
			}
		}

		private void Dedup( Access e, string tableName )
		{
			var sql = "DROP TABLE #TEMP" + tableName;
			e.ExecuteCommand( sql );
		}

		public UpdateData167()
		{
			// The logger is named after the declaring type, UpdateData167.
			logger = AppLogger.CreateLogger( MethodBase.GetCurrentMethod()?.DeclaringType );
		}
	}
}
